/*
 * Runs the notch command. It asks once for a notch template and imports its block, then loops:
 * each pass asks for a base curve, a point and a distance, and inserts one notch for every active
 * size on that size's copy of the curve. The user then rotates all of the pass's notches together,
 * and the notches are handed to the dialog handler while it is locked. The loop ends as soon as
 * any prompt returns a status other than OK.
 */
using System;
using ZwSoft.ZwCAD.DatabaseServices;
using ZwSoft.ZwCAD.EditorInput;
using ZwSoft.ZwCAD.Runtime;

using ZWLibrary;

namespace IxlaBex {
 public class NotchInsert_cmd : SymbolInsert_cmd {
    private CurveSelector _curveselector;
    private DistanceSelector _distSelector;
    private Rotate_cmd _rotator;
    private NotchInserters _notches;
    private DistOnCurveCalculator _calc;

    /// <summary>
    /// Entry point. If Initialize does not return OK, the command stops before any prompt is shown.
    /// </summary>
    [CommandMethod("IxlaBex:Notch")]
    public static void InsertNotch_Start() {
      var cmd = new NotchInsert_cmd();
      if (cmd.Initialize() != ErrorStatus.OK)
        return;
      cmd.Evaluate();
    }

    /// <summary>
    /// The static mem is passed in so the selector starts with the template and size chosen the
    /// last time the command ran. ActiveSizes is refreshed here so the loop works with the
    /// drawing's current sizes.
    /// </summary>
    private NotchInsert_cmd() : 
      base(new NotchTemplateSelector(Label.Get("IDS_NotchInsert_AskForNotchName_Prompt"), mem),
           new PointSelector(Label.Get("IDS_NotchInsert_PickThePoint_Prompt"))
           ) {
      ActiveSizes.Refresh();
      _curveselector = new CurveSelector(Label.Get("IDS_NotchAskForBaseLine"), Label.Get("IDS_Not_a_curve"));
      _distSelector = new DistanceSelector(Label.Get("IDS_NotchInsert_distance_Prompt"));
      _rotator = new Rotate_cmd();

      _calc = new DistOnCurveCalculator();
      IxlaBex_dlg_handler.Initialize();
    }

    protected override void Evaluate() {
      _templateSelector.Evaluate();
      var importer = new BlockImporter(_templateSelector.Selected);
      if (importer.Evaluate() != ErrorStatus.OK)
        return;

      // One pass per set of answers. The transaction of each pass is committed in the finally
      // block, so notches already inserted are kept even when a later step throws.
      while (true) {
        try {
          if (askForParams() != ErrorStatus.OK)
            break;
          startTransaction();
          _notches = new NotchInserters();
          _notches.SetTemplate(importer.BlockName);
          insertNotches();
          var handler = new IxlaBex_dlg_handler();
          handler.Lockhandler();
          foreach (var notch in _notches) {
            handler.Set(notch);
          }
          handler.UnLockhandler();
        } catch (System.Exception e) {
          // A cancelled prompt ends the pass without printing anything; any other exception is
          // printed and the loop goes on.
          if (!(e is CommandCanceledException))
            ZWPrinter.Print(e);
        } finally {
          commit();
        }
      }
    }
    /// <summary>
    /// The prompts run in a fixed order: curve, then point, then distance. The first status that is
    /// not OK is returned at once, so the later prompts are skipped.
    /// </summary>
    ErrorStatus askForParams() {
      var status = _curveselector.Evaluate();
      if (status != ErrorStatus.OK)
        return status;

      status = _pointselector.Evaluate();
      if (status != ErrorStatus.OK)
        return status;

      status = _distSelector.Evaluate();
      if (status != ErrorStatus.OK)
        return status;
      return ErrorStatus.OK;
    }

    /// <summary>
    /// The calculator turns the picked point and the distance into a single parameter on the
    /// selected curve. That same parameter is given to every size's corresponding curve, so the
    /// notches sit at matching places across sizes.
    /// </summary>
    private void insertNotches() {
      _calc.Curve = _curveselector.Selected;
      _calc.BasePoint = _pointselector.Selected;
      _calc.Reference = _curveselector.PickedPoint;
      _calc.Distance = _distSelector.Selected;
      _calc.Evaluate();

      for (int i = 0; i < ActiveSizes.Length(); i++) {
        var size = ActiveSizes.Get(i);
        var notch = new NotchInserter(size.Name, _tr);
        notch.BaseCurve = _curveselector.Selected.GetCorespondingOnSize(size.Name, _tr);
        notch.BaseParam = _calc.Selected;
        notch.ReferencePoint = _curveselector.PickedPoint;
        notch.MarkSize = _templateSelector.MarkSize;
        _notches.Add(notch);
      }
      // The distance and the template are set only after the loop, because these setters change
      // only the inserters already in the list.
      _notches.SetDistance(_distSelector.Selected);
      _notches.SetTemplate(_templateSelector.BlockName);
      _notches.Evaluate();

      // Only the notch on the size of the picked curve's own layer is dragged by the user. The
      // angle the jig ends with is then copied to every notch.
      try {
        var curve = _tr.GetObject(_curveselector.Selected, OpenMode.ForRead) as Entity;
        if (curve == null)
          return;
        // The layer name is stripped of its markers to find the size, so "^M~" maps to "M".
        var curveSize = Size_Layer.GetSizeNameByLayerName(curve.Layer);
        var notch = _notches.GetAtSize(curveSize);
        if (notch == null)
          return;
        if (notch.Notch.IsNull)
          return;

        var brNotch = _tr.GetObject(notch.Notch, OpenMode.ForWrite) as BlockReference;
        if (brNotch == null)
          return;

        var jigRot = new NotchesJigRotator(brNotch);
        jigRot.Evaluate();
        _notches.SetAngle(jigRot.Angle);
      } catch (System.Exception e) {
        ZWPrinter.Print(e);
      }
    }

    /// <summary>
    /// Keeps the current selector settings in the static mem, so the next run of the command starts
    /// with them. The first run starts with size 1.0 and an empty selection.
    /// </summary>
    protected override void saveMem() => mem = _templateSelector.Params;
    static TemplateSelectorSelectedParams mem = new TemplateSelectorSelectedParams() { Size = 1.0, Selected = "" };
  }
}
