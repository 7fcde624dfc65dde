using System;
using ZwSoft.ZwCAD.ApplicationServices;

namespace ZWLibrary
{
    /// <summary>
    /// The running commands, as the CMDNAMES system variable lists them (separated by apostrophes).
    /// </summary>
    public class CmdNames
    {
        public static bool Has(string command)
        {
            string name = command.Trim().TrimStart('_').Trim();
            string running = Application.GetSystemVariable("CMDNAMES") as string;
            if (string.IsNullOrEmpty(running))
                return false;
            foreach (string item in running.Split('\''))
            {
                if (item.Trim().TrimStart('_').Equals(name, StringComparison.OrdinalIgnoreCase))
                    return true;
            }
            return false;
        }
    }
}
