/*
 * Finds the install folder in the registry and builds folder paths from it.
 */
using License;

namespace IxlaBex
{
    public class Base_Module
    {
        public string Path
        {
            get
            {
                Apka apka = new Apka(new License.IxlaBex(), new Ver2027(), new OblaTro());
                // The key is a fixed SOFTWARE subkey followed by the app and version of a new
                // Apka. A null value falls back to the same key's Full subkey. Nothing is cached,
                // so every access reads the registry again.
                string tempPath = UserPC.Rejestr.Read("SOFTWARE\\SZANSA\\" + apka.GetApp().ToString()+ "\\" + apka.GetVersion().ToString(), "Path");
                if (tempPath != null)
                {
                    return tempPath;
                }

                return UserPC.Rejestr.Read("SOFTWARE\\SZANSA\\" + apka.GetApp().ToString() + "\\" + apka.GetVersion().ToString() + "\\Full", "Path");
            }
        }

        /// <summary>
        /// The folder that holds Construction.ini: the install folder with a trailing backslash.
        /// </summary>
        public string ConfigPath
        {
            get
            {
                return this.Path + "\\";
            }
        }

        public string Templates
        {
            get
            {
                // If Path is null, concatenation treats it as empty and this yields only
                // \Templates.
                return this.Path + "\\Templates";
            }
        }
    }
}
