/*
 * Lets the user rotate a block reference by dragging. Each sample takes a point measured from the
 * block's position, and Update sets the rotation to the angle from the position to that point,
 * against the X axis in the current UCS. Angle holds the last angle applied. A drag that does not
 * end with OK restores the rotation the block had before.
 */
using ZwSoft.ZwCAD.ApplicationServices;
using ZwSoft.ZwCAD.DatabaseServices;
using ZwSoft.ZwCAD.EditorInput;
using ZwSoft.ZwCAD.Geometry;
using Library;
using Application = ZwSoft.ZwCAD.ApplicationServices.Core.Application;

namespace IxlaBex {
  internal class NotchesJigRotator : EntityJig {
    public double Angle { get; set; } 
    Point3d m_tempPoint;

    /// <summary>
    /// Captured in Evaluate before the drag starts and read by Update for every sample.
    /// </summary>
    static Matrix3d ucs;

    public NotchesJigRotator(Entity ent) : base(ent) {
    }

    internal void Evaluate() {
      Document doc = Application.DocumentManager.MdiActiveDocument;
      Editor ed = doc.Editor;
      ucs = ed.CurrentUserCoordinateSystem;
      var br = (BlockReference)Entity;
      double rotation = br.Rotation;
      PromptResult res =
        ed.Drag(this);
      // A cancelled drag puts the notch back as it was, and Angle gives that rotation.
      if (res.Status != PromptStatus.OK) {
        Angle = rotation;
        br.Rotation = rotation;
      }
    }

    protected override SamplerStatus Sampler(JigPrompts prompts) {
      var br = (BlockReference)Entity;
      // Sets LASTPOINT so that relative point input starts from the block's insertion point.
      Application.SetSystemVariable("LASTPOINT", br.Position);

      var ppo = new JigPromptPointOptions();
      ppo.BasePoint = br.Position;
      ppo.UseBasePoint = true;
      ppo.Message =
        "Wskaż kąt obrotu";
      ppo.UserInputControls = UserInputControls.GovernedByOrthoMode | UserInputControls.NullResponseAccepted | UserInputControls.Accept3dCoordinates | UserInputControls.AnyBlankTerminatesInput | UserInputControls.InitialBlankTerminatesInput | UserInputControls.GovernedByUCSDetect | UserInputControls.UseBasePointElevation;
      var res = prompts.AcquirePoint(ppo);

      if (res.Status == PromptStatus.OK) {
        // If the same point comes back, the result is NoChange, so Update is not called again.
        if (m_tempPoint == res.Value)
          return SamplerStatus.NoChange;

        m_tempPoint = res.Value;
        return SamplerStatus.OK;
      }

      // Any status other than OK ends the drag.
      return SamplerStatus.Cancel;
    }

    protected override bool Update() {
      var br = Entity as BlockReference;
      Angle = UIMath.ComputeAngle(br.Position, m_tempPoint, Vector3d.XAxis, ucs);
      br.Rotation = Angle;
      return true;
    }

    public Entity GetEntity() => Entity;
  }
}
