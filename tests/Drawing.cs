using System;
using System.IO;
using Microsoft.Win32;
using ZwSoft.ZwCAD.ApplicationServices;
using ZwSoft.ZwCAD.DatabaseServices;

namespace OblaTro.Tests
{
    /// <summary>
    /// Installs the module as its installer would (the registry's Path names the repository's
    /// install folder, in a machine registry of the tests' own) and opens test drawings.
    /// </summary>
    static class Drawing
    {
        public static readonly string Data = Path.Combine(Path.GetDirectoryName(typeof(Drawing).Assembly.Location), "data");

        static Drawing()
        {
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Path.GetTempPath(), "oblatro-tests-registry-" + Guid.NewGuid()));
            string install = Path.GetFullPath(Path.Combine(Data, "..", "..", "..", "..", "..", "install"));
            using (var key = Registry.LocalMachine.CreateSubKey("SOFTWARE\\SZANSA\\IxlaBex\\2027"))
                key.SetValue("Path", install);
        }

        /// <summary>Opens a copy of the test drawing as the active document.</summary>
        public static Document Open(string name)
        {
            string copy = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".dwg");
            File.Copy(Path.Combine(Data, name), copy);
            while (Application.DocumentManager.MdiActiveDocument != null)
                Application.DocumentManager.MdiActiveDocument.CloseAndDiscard();
            return Application.DocumentManager.Open(copy);
        }
    }
}
