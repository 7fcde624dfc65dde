/*
 * Produces a random uppercase hex string whose value lies between 1 and Max−1, zero-padded to
 * floor(log10(Max)) digits; for Max 4095 that is three digits.
 */
using System;

namespace Library
{
    public class Randomize
    {
        public static string calHex(int Max)
        {
            int temp = new Random().Next(1, Max);
            int digits = Convert.ToInt32(Math.Floor(Math.Log10(Max)));
            return UIMath.DecToHex(temp, digits); 
        }
    }
}
