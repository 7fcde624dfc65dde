/*
 * Test case run by TTex. It opens a fixed drawing under a lock, imports the N1 notch block, and
 * checks that GetCorespondingOnSize maps a curve with a fixed handle to the expected curve in size
 * 158. The found curve is recolored to index 40 before its handle is compared. CleanUp only
 * releases the document lock.
 */
using System;

using ZwSoft.ZwCAD.ApplicationServices;
using ZwSoft.ZwCAD.DatabaseServices;
using ZwSoft.ZwCAD.EditorInput;

using ZWLibrary;
namespace IxlaBex.tests
{
    public class t_InsertNotchesOnEverySize : ZWTestCase
    {
        string _path;
        Document _doc;
        string _notchname = "N1";
        DocumentLock _locking;

        public override bool Initialize()
        {
            base.Initialize();
            _path = @"b:\IxlaBex\2023\testy\Testowe\20.03.2023\LMN_G_20_DXFSTANDARD.dwg";
            var documentManager = Application.DocumentManager;
            _doc = documentManager.Open(_path);
            _locking = _doc.LockDocument();
            HostApplicationServices.WorkingDatabase = _doc.Database;
            var importer = new ZWLibrary.BlockImporter(@"c:\Szansa\IxlaBex\2023\Full\PL\Templates\Notch\" + _notchname + ".dwg");
            var result = importer.Evaluate();
            if (result != ZwSoft.ZwCAD.Runtime.ErrorStatus.OK)
            {
                return false;
            }

            return true;
        }
        public override bool Evaluate()
        {
            try
            {

                var tm = HostApplicationServices.WorkingDatabase.TransactionManager;
                using (var tr = tm.StartTransaction()) // Start the transaction
                {
                    try
                    {
                        // If no match is found, the next line throws, and the catch below reports
                        // it as a failure.
                        ObjectId id = IxlaBexCurveSelector.GetCorespondingOnSize(
                            ZWLibrary.ObjectIdExtender.fromHandle("29C8"), "158", tr);

                        (tr.GetObject(id, OpenMode.ForWrite) as Entity).ColorIndex = 40;
                        // Passes only when the found curve's handle string equals the expected
                        // one.
                        return ZWAssert.Assert(id.Handle.ToString(), "29C0");
                    }
                    catch (Exception ex)
                    {
                        ZWPrinter.Print(ex);
                        return false;
                    }
                    finally
                    {
                        // finally commits even after a return, so the color change stays in the
                        // drawing's database.
                        tr.Commit();
                    }
                }
            }
            catch (System.Exception ex)
            {
                ZWPrinter.Print(ex);
            }
            return false;
        }
        public override void CleanUp()
        {
            _locking.Dispose();
        }
    }
}
