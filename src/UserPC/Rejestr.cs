/*
 * Thin helpers for string values under HKEY_LOCAL_MACHINE, used by LicenseReader to read license
 * data.
 */
using System.Collections.Generic;
using Microsoft.Win32;

namespace UserPC
{
    class Rejestr
    {
        private Rejestr() { }

        public static string Read(string path, string val)
        {
            RegistryKey rk = Registry.LocalMachine.OpenSubKey(path);

            // A missing key throws KeyNotFoundException; a missing value returns null instead, and
            // a non-string value fails the cast.
            if (rk == null)
                throw new KeyNotFoundException(path);

            return (string)rk.GetValue(val);
        }
         
        public static void Save(string path, string key, string val)
        {
            // Opens the key for writing, which needs write access to that part of the machine
            // registry.
            RegistryKey rk = Registry.LocalMachine.OpenSubKey(path, true);

            if (rk == null)
                    throw new KeyNotFoundException(path); 

            rk.SetValue(key, val);
            rk.Close();
        }

        public static void Append(string path, string key, string val)
        {
            // A missing value reads as null, which concatenates as empty, so Append then stores
            // just val.
            string old = Read(path, key);
            string newString = old + val;
            Save(path, key, newString);
        }
    }


}
