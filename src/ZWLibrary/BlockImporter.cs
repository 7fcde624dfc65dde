/*
 * Imports a drawing file as a block definition into the active document, naming the block after
 * the file name without its extension. Evaluate locks the document and runs import inside a
 * transaction, and the resulting definition id is kept for Definition.
 */
using System.IO;
using ZwSoft.ZwCAD.ApplicationServices;
using ZwSoft.ZwCAD.DatabaseServices;
using ZwSoft.ZwCAD.Runtime;

namespace ZWLibrary
{
    public class BlockImporter
    {
        public string _path;
        public string BlockName { get; set; }

        private ObjectId _definition;

        public BlockImporter(string path)
        {
            this._path = path;
            this.BlockName = Path.GetFileNameWithoutExtension(path);
        }

        private ErrorStatus import(string FileName, Database dwgdb, Transaction tr, out ObjectId id)
        {
            using (Database db = new Database(false, true))
            {
                // An existing block with this name is reused as it is, and the file is not read.
                BlockTable bt = (BlockTable)tr.GetObject(dwgdb.BlockTableId, OpenMode.ForRead, false);
                if (bt.Has(BlockName))
                { id = bt[BlockName]; return ErrorStatus.OK; }
                if (!File.Exists(FileName))
                { id = ObjectId.Null; return ErrorStatus.FileNotFound; }

                // The file is read into a side database and inserted as a block; the side database
                // is disposed when the using block ends.
                db.ReadDwgFile(FileName, FileShare.Read, true, "");
                id = dwgdb.Insert(BlockName, db, true);
            }
            return ErrorStatus.OK;
        }

        public ErrorStatus Evaluate()
        {
            Document doc = Application.DocumentManager.MdiActiveDocument;
            Database database = doc.Editor.Document.Database;

            using (doc.LockDocument())
            using (Transaction tr = database.TransactionManager.StartTransaction())
            {
                ErrorStatus res = import(_path, database, tr, out _definition);
                // The transaction is committed even when the file was missing, in which case
                // Definition is ObjectId.Null.
                tr.Commit();
                return res;
            }
        }

        public ObjectId Definition { get { return _definition; } }
    }
}
