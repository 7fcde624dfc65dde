/*
 * Moves an existing notch instead of inserting a new one. Evaluate locks the active document,
 * moves the block reference to the base class's insertion point and releases the lock in finally.
 * Its readiness check needs Notch, BaseCurve and a positive Distance; Size and Template are not
 * checked.
 */
using ZwSoft.ZwCAD.ApplicationServices;
using ZwSoft.ZwCAD.DatabaseServices;
using ZwSoft.ZwCAD.Geometry;

using ZWLibrary;
using Application = ZwSoft.ZwCAD.ApplicationServices.Core.Application;
namespace IxlaBex {
  public class NotchMover : NotchInserter {
    private DocumentLock _locking;
    public NotchMover(Transaction tr) : base(tr) { }
    /// <summary>
    /// Gives the point at Distance from the curve's start. Each read commits the shared
    /// transaction.
    /// </summary>
    public Point3d newPosition {
      get {
        var point = ((ZwSoft.ZwCAD.DatabaseServices.Curve)_tr.GetObject(BaseCurve, OpenMode.ForRead)).GetPointAtDist(Distance);
        _tr.Commit();
        return point;
      }
    }

    internal override void Evaluate() {
      if (!isInitialized()) {
        return;
      }
      var doc = Application.DocumentManager.MdiActiveDocument;
      _locking = doc.LockDocument();
      try {
        ((BlockReference)_tr.GetObject(Notch, OpenMode.ForWrite)).Move(insertionPoint);
      } catch (ZwSoft.ZwCAD.Runtime.Exception e) {
        // A stale handle is skipped without printing; every other error is printed.
        if (e.ErrorStatus != ZwSoft.ZwCAD.Runtime.ErrorStatus.UnknownHandle) {
          ZWPrinter.Print(e);
        }
      } catch (System.Exception e) {
        ZWPrinter.Print(e);
      } finally {
        _locking.Dispose();
      }
    }
    public override bool isInitialized() {
      if (Notch == ObjectId.Null)
        return false;
      if (BaseCurve == ObjectId.Null)
        return false;
      if (Distance <= 0.0)
        return false;
      return true;
    }
  }
}
