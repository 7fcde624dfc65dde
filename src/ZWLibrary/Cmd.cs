/*
 * Base for commands, plus helpers that run commands in the active drawing. Init registers a help
 * topic for the command. Execute and ExecuteSynchronously start a command, either as a queued
 * string or as a result buffer, and then keep sending pause tokens until CmdNames.Has returns
 * false for its name.
 */
using System;
using System.Runtime.InteropServices;
using ZwSoft.ZwCAD.DatabaseServices;
using ZwSoft.ZwCAD.Runtime;
using ZwSoft.ZwCAD.ApplicationServices;

namespace ZWLibrary
{
    public abstract class Cmd
    {
        public const int RTREAL = 5001;
        public const int RTSTR = 5005;
        public const int RT3DPOINT = 5009;
        /// <summary>
        /// Set by startTransaction; nothing here commits or disposes it.
        /// </summary>
        protected Transaction tr;

        [DllImport("zwcad.exe", EntryPoint = "zcedSetFunHelp", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        protected static extern int acedSetFunHelp(string functionName, string helpFile, string helpTopic, int cmd);
        [DllImport("ZWCAD.exe", EntryPoint = "zcedCmd", CallingConvention = CallingConvention.Cdecl)]
        private static extern int acedCmd(System.IntPtr pResbuf);

        public abstract string helpID();
        public abstract string helppath();
        public abstract string cmdname();

        public virtual ErrorStatus Init()
        {
            string helptopic = helpID();
            // The "C:" prefix is the form under which a command can also be called as a LISP
            // function.
            acedSetFunHelp("C:" + cmdname(), helppath(), helptopic, 0);
            return ErrorStatus.OK;
        }

        private static unsafe int Command(ResultBuffer args)
        {
            // zcedCmd is called only outside application context; inside it, Command returns 0
            // without running anything.
            if (Application.DocumentManager.IsApplicationContext == false)
            {
                return acedCmd((System.IntPtr)args.UnmanagedObject.ToPointer());
            }
            return 0;
        }

        protected void startTransaction()
        {
            ZwSoft.ZwCAD.DatabaseServices.TransactionManager tm = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager;
            tr = tm.StartTransaction();
        }

        public static void Execute(string p)
        {
            try
            {
                // Queues the string to the active document with echo on; a trailing space or
                // newline in p is what submits it.
                Application.DocumentManager.MdiActiveDocument.SendStringToExecute(p, true, false, true);
                waitToTheEnd(p);

            }
            catch (System.Exception e)
            {
                // Failures are printed together with the command text and are not rethrown.
                ZWPrinter.Print(e);
                ZWPrinter.NewLine();
                ZWPrinter.Print(p);
            }

        }

        private static void waitToTheEnd(string p)
        {
            // Each pass sends a lone backslash, which in a command call means a pause for user
            // input, so the loop keeps yielding to the user until the command is gone.
            while (CmdNames.Has(p))
            {
                ResultBuffer cmd = new ResultBuffer();
                cmd.Add(new TypedValue(RTSTR, "\\"));
                acedCmd(cmd.UnmanagedObject);
                cmd.Dispose();
            }
        }

        public static void ExecuteSynchronously(ResultBuffer cmd)
        {
            // The first TypedValue must be the command name, because that is what waitToTheEnd
            // polls for.
            ResultBufferEnumerator i = cmd.GetEnumerator();
            i.MoveNext();
            string p = i.Current.Value.ToString();

            Command(cmd);
            waitToTheEnd(p);
        }
    }

    /// <summary>
    /// Carries no data and signals cancellation by its type alone.
    /// </summary>
    class CommandCanceledException : System.Exception { };

}
