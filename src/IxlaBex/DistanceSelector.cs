/*
 * Wraps editor interactions on the active document: prompting for a distance, and selecting entity
 * ids by filter, optionally inside a crossing window. Any non-OK selection status, such as an
 * empty selection, returns an empty ObjectIdCollection instead of throwing.
 */
using ZwSoft.ZwCAD.DatabaseServices;
using ZwSoft.ZwCAD.EditorInput;
using ZwSoft.ZwCAD.Runtime;

namespace IxlaBex
{
    public class DistanceSelector
    {
        private PromptDoubleResult _result;
        private PromptDistanceOptions _opts;

        public DistanceSelector(string msg)
        {
            this._opts = new PromptDistanceOptions(msg);
        }

        /// <summary>
        /// Only a cancel maps to UserBreak; other non-OK statuses still return OK.
        /// </summary>
        internal ErrorStatus Evaluate()
        {
            var acDocmanger = ZwSoft.ZwCAD.ApplicationServices.Core.Application.DocumentManager;
            var doc = acDocmanger.MdiActiveDocument;
            _result = doc.Editor.GetDistance(this._opts);
            if (_result.Status == PromptStatus.Cancel)
            {
                return ErrorStatus.UserBreak;
            }
            return ErrorStatus.OK;
        }

        /// <summary>
        /// Valid only after Evaluate, which sets _result; reading it before then throws a
        /// NullReferenceException.
        /// </summary>
        public double Selected
        {
            get
            {
                return this._result.Value;
            }
        }
    }

    public class SSGet
    {
        /// <summary>
        /// Builds a cube of half-width precision around Position and selects curves crossing or
        /// inside it. For example, precision 1e-5 at (10,20,0) spans (9.99999,19.99999,-0.00001) to
        /// (10.00001,20.00001,0.00001).
        /// </summary>
        internal static ObjectIdCollection GetCurves(ZwSoft.ZwCAD.Geometry.Point3d Position, double precision)
        {
            var offset = new ZwSoft.ZwCAD.Geometry.Vector3d(1, 1, 1) * precision;
            ZwSoft.ZwCAD.Geometry.Point3d p1 = Position - offset;
            ZwSoft.ZwCAD.Geometry.Point3d p2 = Position + offset;
            return GetCurves(p1, p2);
        }

        internal static ObjectIdCollection GetCurves(ZwSoft.ZwCAD.Geometry.Point3d p1, ZwSoft.ZwCAD.Geometry.Point3d p2)
        {
            // The start filter takes the DXF names of the curve types that Curve accepts.
            TypedValue[] filList = new TypedValue[1] {
                        new TypedValue((int)DxfCode.Start, "LINE,LWPOLYLINE,SPLINE,ARC,CIRCLE")
                    };

            SelectionFilter acSelFtr = new SelectionFilter(filList);
            return WindowByFilter(p1, p2, acSelFtr);
        }

        /// <summary>
        /// A crossing window includes entities that lie partly inside the box as well as those
        /// wholly inside it.
        /// </summary>
        internal static ObjectIdCollection WindowByFilter(ZwSoft.ZwCAD.Geometry.Point3d p1, ZwSoft.ZwCAD.Geometry.Point3d p2, SelectionFilter filter)
        {
            var acDocmanger = ZwSoft.ZwCAD.ApplicationServices.Core.Application.DocumentManager;
            var doc = acDocmanger.MdiActiveDocument;

            var pPtRes = doc.Editor.SelectCrossingWindow(p1, p2, filter);
            if (pPtRes.Status == PromptStatus.OK)
            {
                return new ObjectIdCollection(pPtRes.Value.GetObjectIds());
            }
            return new ObjectIdCollection();
        }
        /// <summary>
        /// SelectAll scans the whole drawing with the filter and needs no pick from the user.
        /// </summary>
        internal static ObjectIdCollection ByFilter(SelectionFilter filter)
        {
            var acDocmanger = ZwSoft.ZwCAD.ApplicationServices.Core.Application.DocumentManager;
            var doc = acDocmanger.MdiActiveDocument;

            var pPtRes = doc.Editor.SelectAll(filter);
            if (pPtRes.Status == PromptStatus.OK)
            {
                return new ObjectIdCollection(pPtRes.Value.GetObjectIds());
            }
            return new ObjectIdCollection();
        }
    }
}
