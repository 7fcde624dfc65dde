// Stand-in for the CAD host's application services (ZwSoft.ZwCAD.ApplicationServices): documents,
// system variables and the typed input that the prompts and the command line read.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using ZwSoft.ZwCAD.DatabaseServices;
using ZwSoft.ZwCAD.EditorInput;
using ZwSoft.ZwCAD.Runtime;

namespace ZwSoft.ZwCAD.ApplicationServices
{
    /// <summary>Typed lines: those sent by SendStringToExecute first, then standard input.</summary>
    internal static class Input
    {
        static readonly Queue<string> _sent = new Queue<string>();

        internal static void Send(string text)
        {
            foreach (string line in text.Split('\n')) _sent.Enqueue(line.TrimEnd());
        }

        /// <summary>Null at end of input. The host's windows stay responsive while it waits.</summary>
        internal static string ReadLine()
        {
            string line = _sent.Count > 0 ? _sent.Dequeue() : read(Console.In);
            // Typed lines that the terminal did not show are echoed, so the command line reads whole.
            if (line != null && Console.IsInputRedirected) Console.WriteLine(line);
            return line;
        }

        static string read(TextReader reader)
        {
            if (System.Windows.Forms.Application.OpenForms.Count == 0) return reader.ReadLine();
            var line = Task.Run(() => reader.ReadLine());
            while (!line.Wait(20)) System.Windows.Forms.Application.DoEvents();
            return line.Result;
        }
    }

    public sealed class DocumentLock : IDisposable
    {
        public void Dispose() { }
    }

    public class Document
    {
        internal Document(Database db, string name)
        {
            Database = db;
            Name = name;
            Editor = new Editor(this);
        }
        public Database Database { get; }
        public Editor Editor { get; }
        public string Name { get; }
        public DocumentLock LockDocument() => new DocumentLock();
        public void CloseAndDiscard() { Core.Application.DocumentManager.Close(this); }
        public void SendStringToExecute(string command, bool activate, bool wrapUpInactiveDoc, bool echoCommand) { Input.Send(command); }
    }

    public class DocumentCollection
    {
        readonly List<Document> _docs = new List<Document>();
        public Document MdiActiveDocument { get; set; }
        public bool IsApplicationContext => false;

        /// <summary>Reads the drawing and makes it the active document and the working database.</summary>
        public Document Open(string fileName)
        {
            if (!File.Exists(fileName)) throw new Runtime.Exception(ErrorStatus.FileNotFound);
            var db = new Database(false, true);
            db.ReadDwgFile(fileName, FileShare.Read, true, "");
            var doc = new Document(db, fileName);
            _docs.Add(doc);
            MdiActiveDocument = doc;
            HostApplicationServices.WorkingDatabase = db;
            return doc;
        }

        internal void Close(Document doc)
        {
            _docs.Remove(doc);
            if (MdiActiveDocument != doc) return;
            MdiActiveDocument = _docs.LastOrDefault();
            HostApplicationServices.WorkingDatabase = MdiActiveDocument?.Database;
        }
    }

    public class Application
    {
        public static DocumentCollection DocumentManager => Core.Application.DocumentManager;
        public static object GetSystemVariable(string name) => Core.Application.GetSystemVariable(name);
        public static void SetSystemVariable(string name, object value) { Core.Application.SetSystemVariable(name, value); }
    }
}

namespace ZwSoft.ZwCAD.ApplicationServices.Core
{
    public class Application
    {
        static readonly Dictionary<string, object> _variables = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase) { { "CMDNAMES", "" } };
        public static DocumentCollection DocumentManager { get; } = new DocumentCollection();
        public static object GetSystemVariable(string name) => _variables.TryGetValue(name, out object v) ? v : null;
        public static void SetSystemVariable(string name, object value) { _variables[name] = value; }
    }
}
