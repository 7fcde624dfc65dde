/*
 * Refreshes the display, either with an editor screen update or by running the REGEN command
 * through Cmd.Execute.
 */
using ZwSoft.ZwCAD.ApplicationServices;

namespace ZWLibrary
{
    public class Regen
    {
        /// <summary>
        /// The trailing space submits the command.
        /// </summary>
        private static string _NAME = "_REGEN "; 
        public static void UpdateScreen()
        {
            Application.DocumentManager.MdiActiveDocument.Editor.UpdateScreen();
        }

        public static void Run()
        {
            Cmd.Execute(_NAME);
        }
    }
}
