/*
 * Finds the curve parameter of the point on a curve closest to BasePoint and exposes it as
 * Selected. Evaluate runs the readiness check, which throws NotInitializedYetExeption for a
 * negative Distance, among other cases. It then opens the curve in a transaction on the working
 * database, projects BasePoint onto it and stores the parameter.
 */
using ZwSoft.ZwCAD.DatabaseServices;
using ZwSoft.ZwCAD.Geometry;

namespace IxlaBex
{
    internal class DistOnCurveCalculator
    {
        public double Distance { get; set; }
        public Point3d BasePoint { get; set; } = new Point3d();
        public Point3d Reference { get; set; } = new Point3d();
        public ObjectId Curve { get; set; } = new ObjectId();
        public double Selected { get { return _baseParam; } }
        double _baseParam = 0;

        internal void Evaluate()
        {
            if (!isInitialized())
            {
                throw new NotInitializedYetExeption();
            }

            var tm = ZwSoft.ZwCAD.DatabaseServices.HostApplicationServices.WorkingDatabase.TransactionManager;
            using (var tr = tm.StartTransaction())
            {
                // The direct cast throws if Curve refers to an object that is not a Curve.
                var curve = (ZwSoft.ZwCAD.DatabaseServices.Curve)tr.GetObject(Curve, OpenMode.ForRead);
                if (curve != null)
                {
                    // Passing false keeps the projection on the curve itself rather than on its
                    // extension.
                    var snapped_point = curve.GetClosestPointTo(BasePoint, false);

                    _baseParam = curve.GetParameterAtPoint(snapped_point);
                }
                // If the object came back null, Selected keeps its previous value, which starts at
                // 0.
                tr.Commit();
            }
        }

        private bool isInitialized()
        {
            if (Reference == null) { return false; }
            if (BasePoint == null) { return false; }
            if (Curve == null) { return false; }
            if (Distance < 0) { return false; }
            return true;
        }
    }
}
