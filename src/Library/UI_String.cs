/*
 * String extension helpers for splitting into fixed-length chunks, testing for emptiness and
 * reversing.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Library
{
    public static class UI_String
    {
        public static IEnumerable<string> Split(this string str, int length)
        {
            // The chunk count is ceil(len/length): "ABCDEFG" with 3 gives "ABC", "DEF", "G"; an
            // empty string gives no chunks, and a length of 0 divides by zero.
            return Enumerable.Range(0, (str.Length + length - 1) / length).Select(i => str.Substring(i * length, Math.Min(length, str.Length - i * length)));
        }

        public static bool IsEmpty(this string str)
        {
            if (str.Length == 0)
                return true;
            return false;
        }

        public static string Reverse(this string str)
        {
            // Reverses UTF-16 code units, which is enough for the plain hex text that
            // encodeInstalationDate passes in.
            char[] chars = str.ToCharArray();
            Array.Reverse(chars);
            return new string(chars);
        }
    }
}
