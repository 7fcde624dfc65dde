/*
 * Places one notch on one size's curve. The block is inserted only when the form derived from the
 * base curve is valid; it goes in at MarkSize, at a point Distance along the curve from BaseParam,
 * and is then appended to that form. The inserted block's id is kept in Notch, and Rotation reads
 * or writes the rotation of that block reference through the shared transaction.
 */
using ZwSoft.ZwCAD.DatabaseServices;
using ZwSoft.ZwCAD.Geometry;

using ZWLibrary;
namespace IxlaBex {
  public class NotchInserter {
    protected Transaction _tr;
    public ObjectId BaseCurve { get; set; }
    public Point3d ReferencePoint { get; set; }
    public ObjectId Notch { get; set; }
    public double BaseParam { get; set; }
    public double Distance { get; set; }
    public string Size { get; set; }
    public string Template { get; set; }

    public NotchInserter(string size, Transaction tr) : this(tr) {
      Size = size;
    }
    public NotchInserter(Transaction tr) { _tr = tr; }

    /// <summary>
    /// Does nothing until every field required by isInitialized is set. Errors are printed and not
    /// rethrown, so Notch stays null after a failure and callers check IsNull.
    /// </summary>
    internal virtual void Evaluate() {
      if (!isInitialized()) {
        return;
      }

      try {
        var curve = (ZwSoft.ZwCAD.DatabaseServices.Curve)_tr.GetObject(BaseCurve, OpenMode.ForRead);
        if (curve != null) {
          var form = new ByEntityFormSelector(curve).Form();
          if (form.IsValid()) {
            var appender = new FormTechAppender(form, _tr);
            BlockExtender.Insert(Template, insertionPoint, MarkSize, _tr, out ObjectId notch);
            Notch = notch;
            appender.Append(Notch);
          }
        }
      } catch (System.Exception e) {
        ZWPrinter.Print(e);
      }
    }

    /// <summary>
    /// Size and Template are read through Length, so both must be assigned before this is called.
    /// The template block must also exist in the drawing.
    /// </summary>
    public virtual bool isInitialized() {
      if (Size.Length == 0)
        return false;
      if (BaseCurve == ObjectId.Null)
        return false;
      if (Template.Length == 0)
        return false;

      if (!definition.IsValid)
        return false;
      return true;
    }

    /// <summary>
    /// Returns a default Point3d when the curve object comes back null. Otherwise it returns the
    /// point at the parameter found by recalculatedParam.
    /// </summary>
    protected Point3d insertionPoint {
      get {
        ZwSoft.ZwCAD.DatabaseServices.Curve curve = (ZwSoft.ZwCAD.DatabaseServices.Curve)_tr.GetObject(BaseCurve, OpenMode.ForRead);
        if (curve == null)
          return new Point3d();
        
        double param = recalculatedParam(curve);
        return curve.GetPointAtParameter(param);
      }
    }

    /// <summary>
    /// Example for a curve 100 long with Distance 5. A negative distance, or a distance longer than
    /// the curve, gives parameter 0. A BaseParam before the start gives the point at 5; one past
    /// the end gives the point at 95. A base at 3 goes forward to 8. A base in the middle, such as
    /// 50, leads to the choice between 55 and 45 made below.
    /// </summary>
    private double recalculatedParam(ZwSoft.ZwCAD.DatabaseServices.Curve crv) {
      try {
        var startParam = crv.StartParam;
        var endParam = crv.EndParam;

        var length = crv.GetDistanceAtParameter(crv.EndParam);
        if (Distance < 0)
          return 0;
        if (length < Distance)
          return 0;

        if (BaseParam < startParam)
          return crv.GetParameterAtDistance(Distance);

        if (BaseParam > endParam)
          return crv.GetParameterAtDistance(length - Distance);

        var baseDist = crv.GetDistanceAtParameter(BaseParam);
        if (baseDist < Distance)
          return crv.GetParameterAtDistance(baseDist + Distance);
        // Too close to the end to go forward, so the notch goes back: base 98 and distance 5 give
        // 93.
        if (baseDist + Distance > length)
          return crv.GetParameterAtDistance(baseDist - Distance);

        double paramForward = crv.GetParameterAtDistance(baseDist + Distance);
        double paramBack = crv.GetParameterAtDistance(baseDist - Distance);
        double distForward = baseDist + Distance;
        double distBack = baseDist - Distance;

        if (distForward >= 0 && distBack < 0) {
          return paramForward;
        }
        if (distForward < 0 && distBack >= 0) {
          return paramBack;
        }
        if (distForward < length && distBack >= length) {
          return paramForward;
        }
        // When going forward lands exactly on the end, the back point is used: a base at 95 with
        // Distance 5 gives 90.
        if (distBack < length && distForward >= length) {
          return paramBack;
        }
        // The candidate closer to ReferencePoint wins. On a tie the back point is taken.
        var forward = crv.GetPointAtParameter(paramForward);
        var back = crv.GetPointAtParameter(paramBack);
        if (forward.DistanceTo(ReferencePoint) < back.DistanceTo(ReferencePoint)) {
          return paramForward;
        } else {
          return paramBack;
        }
      } catch (System.SystemException e) {
        ZWPrinter.Print(e);
        return 0;
      }

    }

    /// <summary>
    /// The id of the template block, looked up by its name within this transaction.
    /// </summary>
    protected ObjectId definition => Blocks.Get(Template, _tr);

    /// <summary>
    /// Gives 0, and ignores any value set, while no block has been inserted. The block reference is
    /// opened for write even when only reading.
    /// </summary>
    public double Rotation {
      get {
        if (Notch.IsNull)
          return 0;
        return (_tr.GetObject(Notch, OpenMode.ForWrite) as BlockReference).Rotation;
      }
      set {
        if (Notch.IsNull)
          return;
        (_tr.GetObject(Notch, OpenMode.ForWrite) as BlockReference).Rotation = value;
      }
    }

    public double MarkSize { get; set; }
  }
}
