// Stand-in for the CAD host program: `mono zwcad.exe <plug-in.dll> <drawing.dwg>` opens the drawing,
// loads the plug-in's [CommandMethod] commands and runs the commands typed at "Command:". When
// input ends it writes the drawing back to its file.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using ZwSoft.ZwCAD.ApplicationServices;
using ZwSoft.ZwCAD.Runtime;

namespace ZwSoft.ZwCAD
{
    static class Host
    {
        [STAThread]
        static int Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.Error.WriteLine("usage: mono zwcad.exe <plug-in.dll> <drawing.dwg>");
                return 2;
            }
            var doc = Application.DocumentManager.Open(args[1]);
            var commands = new Dictionary<string, MethodInfo>(StringComparer.OrdinalIgnoreCase);
            foreach (var type in types(Assembly.LoadFrom(args[0])))
                foreach (var method in type.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static))
                    foreach (CommandMethodAttribute attribute in method.GetCustomAttributes(typeof(CommandMethodAttribute), false))
                        commands[attribute.GlobalName] = method;

            var ed = doc.Editor;
            while (true)
            {
                ed.WriteMessage("\nCommand: ");
                string line = Input.ReadLine();
                if (line == null) break;
                string name = line.Trim().TrimStart('_');
                if (name.Length == 0) continue;
                if (!commands.TryGetValue(name, out MethodInfo command))
                {
                    ed.WriteMessage("\nUnknown command \"" + name.ToUpperInvariant() + "\".");
                    continue;
                }
                Application.SetSystemVariable("CMDNAMES", name.ToUpperInvariant());
                try
                {
                    command.Invoke(null, null);
                }
                catch (TargetInvocationException e)
                {
                    ed.WriteMessage("\n" + e.InnerException);
                }
                finally
                {
                    Application.SetSystemVariable("CMDNAMES", "");
                }
            }
            doc.Database.SaveAs(args[1]);
            Console.WriteLine();
            return 0;
        }

        static IEnumerable<Type> types(Assembly assembly)
        {
            try { return assembly.GetTypes(); }
            catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null); }
        }
    }
}
