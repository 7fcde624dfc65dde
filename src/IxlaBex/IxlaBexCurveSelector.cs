/*
 * Given a curve, finds the matching curve drawn for another size of the same form.
 * GetCorespondingOnSize reads the source's form name and builds a Forma for the target size. It
 * takes candidate curves from a seams reader or a cuts reader, then matches them by the numbers of
 * their end SizePoints. getDistances measures the gaps from a base curve's ends to a second curve.
 */
using System.Linq.Expressions;
using ZwSoft.ZwCAD.DatabaseServices;
using ZwSoft.ZwCAD.EditorInput;
using ZwSoft.ZwCAD.Geometry;
using ZWLibrary;

namespace IxlaBex
{
    public static class IxlaBexCurveSelector
    {
        /// <summary>
        /// Returns ObjectId.Null when the entity is neither a valid seam nor a valid cut, or when
        /// no candidate matches. All reads use the caller's transaction tr.
        /// </summary>
        internal static ObjectId GetCorespondingOnSize(this ObjectId objectId, string size, Transaction tr)
        {
            ZwSoft.ZwCAD.DatabaseServices.Curve entity = (ZwSoft.ZwCAD.DatabaseServices.Curve)tr.GetObject(objectId, OpenMode.ForRead);
            Forma forminfo = new Forma(new ByEntityFormSelector(entity).Form().Name, size);

            var seamsreader = new SeamsReader(forminfo, tr);
            var cutsreader = new CutsReader(forminfo, tr);
            ZwSoft.ZwCAD.DatabaseServices.ObjectIdCollection curves = null;
            // Seams are tried first, and the cuts reader is consulted only when the entity is not
            // a valid seam.
            if (seamsreader.IsValid(entity))
            {
                curves = seamsreader.Curves();
            }
            else if (cutsreader.IsValid(entity))
            {
                curves = cutsreader.Curves();
            }
            if (curves == null) return ObjectId.Null;

            // This Curve type is built from an id and a transaction and gives end SizePoints P1
            // and P2. It is separate from the database Curve class written out in full above.
            Curve origin = new Curve(objectId, tr);
            SizePoint origin_start = origin.P1;
            SizePoint origin_end = origin.P2;
            foreach (ObjectId curveId in curves)
            {
                SizePoint start = new Curve(curveId, tr).P1;
                SizePoint end = new Curve(curveId, tr).P2;
                // Candidates with either end missing are skipped.
                if (start != SizePoint.NullSizePoint
                    && end != SizePoint.NullSizePoint)
                {
                    // Direction does not matter: origin points numbered 3 and 7 match a candidate
                    // running 3 to 7 or 7 to 3. The first match in collection order is returned.
                    if (origin_start.Number == start.Number
                        && origin_end.Number == end.Number)
                    {
                        return curveId;
                    }
                    if (origin_start.Number == end.Number
                        && origin_end.Number == start.Number)
                    {
                        return curveId;
                    }
                }
            }
            return ObjectId.Null;
        }

        /// <summary>
        /// Sets startGap and endGap to the distances from baseCurve's start and end to their
        /// nearest points on the curve id. If the object is null or any exception occurs, both are
        /// 0 and the method returns false.
        /// </summary>
        private static bool getDistances(ObjectId id, ZwSoft.ZwCAD.DatabaseServices.Curve baseCurve, Transaction tr, out double startGap, out double endGap)
        {
            var correspondingCurve = (ZwSoft.ZwCAD.DatabaseServices.Curve)tr.GetObject(id, OpenMode.ForRead);

            if (correspondingCurve == null)
            {
                startGap = 0;
                endGap = 0;
                return false;
            }


            try
            {
                Point3d start = baseCurve.StartPoint;
                Point3d end = baseCurve.EndPoint;
                Point3d closestToStart = correspondingCurve.GetClosestPointTo(start, false);
                Point3d closestToEnd = correspondingCurve.GetClosestPointTo(end, false);
                startGap = closestToStart.DistanceTo(start);
                endGap = closestToEnd.DistanceTo(end);
                return true;
            }
            catch
            {
                startGap = 0;
                endGap = 0;
                return false;
            }
        }
    }
}
