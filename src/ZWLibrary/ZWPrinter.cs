using System;
using ZwSoft.ZwCAD.ApplicationServices;

namespace ZWLibrary
{
    /// <summary>
    /// Writes to the active document's command line.
    /// </summary>
    public class ZWPrinter
    {
        public static void Print(string message)
        {
            Application.DocumentManager.MdiActiveDocument.Editor.WriteMessage("\n" + message);
        }

        public static void Print(Exception e)
        {
            Print(e.Message);
        }

        public static void NewLine()
        {
            Application.DocumentManager.MdiActiveDocument.Editor.WriteMessage("\n");
        }
    }
}
