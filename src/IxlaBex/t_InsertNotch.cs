/*
 * Test case for NotchInserter. Initialize opens a fixed drawing under a document lock, makes it
 * the working database and imports the N1 notch block from a template drawing. Evaluate inserts a
 * notch 15 units along the curve with a fixed handle, then checks the block's name, position
 * within 0.01, layer and group membership. CleanUp releases the lock and closes the drawing
 * without saving.
 */
using System;

using ZwSoft.ZwCAD.ApplicationServices;
using ZwSoft.ZwCAD.DatabaseServices;
using ZwSoft.ZwCAD.EditorInput;
using ZwSoft.ZwCAD.Geometry;

using ZWLibrary;

namespace IxlaBex
{
    public class t_InsertNotch : ZWTestCase
    {
        string _path;
        Document _doc;
        /// <summary>
        /// Used both as the template file name and as the expected block name.
        /// </summary>
        string _notchname = "N1";
        DocumentLock _locking;

        public override bool Initialize()
        {
            base.Initialize();
            _path = @"b:\IxlaBex\2023\testy\Testowe\20.03.2023\LMN_G_20_DXFSTANDARD.dwg";
            var documentManager = Application.DocumentManager;
            _doc = documentManager.Open(_path);
            // The lock stays held until CleanUp disposes it.
            _locking = _doc.LockDocument();
            // The transaction started in Evaluate runs on this drawing because it becomes the
            // working database here.
            HostApplicationServices.WorkingDatabase = _doc.Database;
            var importer = new ZWLibrary.BlockImporter(@"c:\Szansa\IxlaBex\2023\Full\PL\Templates\Notch\" + _notchname + ".dwg");
            var result = importer.Evaluate();
            // A failed block import makes Initialize return false.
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
                        // NotchInserter runs inside this transaction, and the id in its Notch
                        // property is read back in the same transaction.
                        var cmd = new NotchInserter(tr);
                        cmd.BaseCurve = ZWLibrary.ObjectIdExtender.fromHandle("426");
                        cmd.Distance = 15.0;
                        cmd.Template = _notchname;

                        cmd.Evaluate();


                        var notch = (BlockReference)tr.GetObject(cmd.Notch, OpenMode.ForRead);

                        // Each failed check sets result to false and overwrites ErrorMessage, so
                        // only the message from the last failing check remains.
                        if (!ZWAssert.Assert(notch.Name, _notchname))
                        {
                            result = false;
                            ErrorMessage = "Invalid notch name ! ";
                        }

                        if (!ZWAssert.Assert(notch.Position, new Point3d(1665.775, 912.127, 0), 0.01))
                        {
                            result = false;
                            ErrorMessage = "Invalid notch insertion point! ";
                        }

                        if (!ZWAssert.Assert(notch.Layer, "2~"))
                        {
                            result = false;
                            ErrorMessage = "notch layer is invalid! ";
                        }

                        if (!GroupExtender.ByName("przód|2").Has(notch))
                        {
                            result = false;
                            ErrorMessage = "notch layer is invalid! ";
                        }
                        // The transaction is committed on both the success path and the exception
                        // path. Whatever was inserted stays in the drawing until CleanUp discards
                        // it.
                        tr.Commit();
                        return result;
                    }
                    catch (System.Exception ex)
                    {
                        ZWPrinter.Print(ex);
                        tr.Commit();
                        return false;
                    }
                }
            }
            catch (System.Exception ex)
            {
                ZWPrinter.Print(ex);
            }
            // Reached only when the outer try catches an exception, for example from starting the
            // transaction.
            return false;
        }
        public override void CleanUp()
        {
            _locking.Dispose();
            _doc.CloseAndDiscard();
        }
    }
}
