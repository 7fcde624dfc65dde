/*
 * Loads key=value lines from Construction.ini in the module's config folder into a static
 * Hashtable on the first lookup. It exposes two of those values as string properties.
 */
using System;
using System.Collections;
using System.Linq;
using System.IO;
using System.Text;

namespace IxlaBex
{
    internal class BaseSettings
    {
        static Hashtable _settings = new Hashtable();
        static public string Form_Validation { get { return getAsString("Form_Validator_Marker_LayerName"); } }
        static public string SizePointAttributeTag { get { return getAsString("GradePointNumber"); } }
        static private string getAsString(string tag)
        {
            // Loading is triggered by an empty table, so if the file is missing or has no valid
            // lines, every lookup tries the read again.
            if (_settings.Count == 0) { initialize(); }

            var value = _settings[tag];
            // Unknown keys give an empty string rather than null.
            if (value==null) { return ""; }

            return value.ToString();
        }

        private static void initialize()
        {
            var module = new Base_Module();
            string path = module.ConfigPath+"Construction.ini";
            if (!File.Exists(path)) { return; }


            string[] lines = File.ReadAllLines(path, Encoding.UTF8);

            lines.ToList().ForEach(n =>
            {
                // Lines that do not split into exactly two non-empty parts are skipped; for
                // example, "a=b=c" gives three parts and "=b" gives one.
                string[] _params = n.Split("=".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                if (_params.Count() == 2)
                {
                    // Keys and values are trimmed, and a later duplicate key overwrites an earlier
                    // one.
                    _settings[_params[0].Trim()] = _params[1].Trim();
                }
            });
        }
    }
}
