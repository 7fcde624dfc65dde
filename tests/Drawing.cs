using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using ZwSoft.ZwCAD.DatabaseServices;
using ZwSoft.ZwCAD.EditorInput;
using ZwSoft.ZwCAD.Geometry;
using ZWLibrary;
using CadApplication = ZwSoft.ZwCAD.ApplicationServices.Application;
using Document = ZwSoft.ZwCAD.ApplicationServices.Document;

namespace OblaTro.Tests
{
    /// <summary>
    /// Installs the module as its installer would (the registry's Path names the repository's
    /// install folder, in a machine registry of the tests' own), opens test drawings and plays the
    /// user: typed lines and the template dialog.
    /// </summary>
    static class Drawing
    {
        public static readonly string Data = Path.Combine(Path.GetDirectoryName(typeof(Drawing).Assembly.Location), "data");
        public static readonly string Install = Path.GetFullPath(Path.Combine(Data, "..", "..", "..", "..", "..", "install"));

        static Drawing()
        {
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Path.GetTempPath(), "oblatro-tests-registry-" + Guid.NewGuid()));
            using (var key = Registry.LocalMachine.CreateSubKey("SOFTWARE\\SZANSA\\IxlaBex\\2027"))
                key.SetValue("Path", Install);
        }

        /// <summary>Opens a copy of the test drawing as the active document.</summary>
        public static Document Open(string name)
        {
            string copy = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".dwg");
            File.Copy(Path.Combine(Data, name), copy);
            while (CadApplication.DocumentManager.MdiActiveDocument != null)
                CadApplication.DocumentManager.MdiActiveDocument.CloseAndDiscard();
            return CadApplication.DocumentManager.Open(copy);
        }

        /// <summary>Runs the command's body (behind its licence gate) with the lines typed; gives what it printed.</summary>
        public static string Run(object command, params string[] typed)
        {
            return Type(() => Call(command, "Evaluate"), typed);
        }

        /// <summary>Calls the command's protected method.</summary>
        public static object Call(object command, string method)
        {
            return command.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(command, null);
        }

        public static string Type(Action action, params string[] typed)
        {
            var output = new StringWriter();
            TextWriter stdout = Console.Out;
            Console.SetIn(new StringReader(string.Join("\n", typed) + "\n"));
            Console.SetOut(output);
            try { action(); }
            finally { Console.SetOut(stdout); }
            return output.ToString();
        }

        public static T Create<T>(params object[] args)
        {
            return (T)Activator.CreateInstance(typeof(T), BindingFlags.Instance | BindingFlags.NonPublic, null, args, null);
        }

        public static object Field(object owner, string name)
        {
            var type = owner as Type ?? owner.GetType();
            return type.GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic).GetValue(owner is Type ? null : owner);
        }

        /// <summary>When the template dialog opens, selects the item (none for null) and presses OK.</summary>
        public static Timer ChooseTemplate(string item)
        {
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                var dlg = Application.OpenForms.OfType<IxlaBex.TemplateSelector_dlg>().FirstOrDefault(f => f.Visible);
                if (dlg == null) return;
                timer.Dispose();
                if (item != null)
                    ((ListView)Field(dlg, "Previews_list")).Items.Cast<ListViewItem>().First(i => i.Text == item).Selected = true;
                ((Button)Field(dlg, "OK")).PerformClick();
            };
            timer.Start();
            return timer;
        }

        /// <summary>The block references of that block in model space.</summary>
        public static BlockReference[] Inserts(string block)
        {
            return CadApplication.DocumentManager.MdiActiveDocument.Editor
                .SelectAll(new SelectionFilter(new[] { new TypedValue((int)DxfCode.Start, "INSERT") })).Value.GetObjectIds()
                .Select(id => (BlockReference)id.GetObject(OpenMode.ForRead)).Where(b => b.Name == block).ToArray();
        }

        public static int Entities()
        {
            return CadApplication.DocumentManager.MdiActiveDocument.Editor.SelectAll(new SelectionFilter(new TypedValue[0])).Value.Count;
        }

        public static bool InGroup(this Entity entity, string group)
        {
            return group.ByName().Has(entity);
        }

        public static void AssertAt(Point3d expected, Point3d actual)
        {
            Xunit.Assert.True(expected.DistanceTo(actual) < 1e-9, "expected " + expected + ", was " + actual);
        }
    }
}
