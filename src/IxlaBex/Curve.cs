/*
 * Wraps a drawing curve by object id so its end points and size can be read through a transaction.
 * It also finds the single curve joining two numbered size points. Ids of types that IsValidType
 * rejects become ObjectId.Null, and every member then returns an empty, origin or NullSizePoint
 * value instead of opening the object. P1 and P2 map the curve's ends to the nearest size points
 * of the curve's own size.
 */
using System;
using ZWLibrary;
using ZwSoft.ZwCAD.DatabaseServices;
using ZwSoft.ZwCAD.Geometry;

namespace IxlaBex
{
    public class Curve
    {
        public ObjectId Id { get; set; }
        public string Size
        {
            get
            {
                if(this.Id == ObjectId.Null)
                {
                    return "";
                }
                return Size_Layer.GetSizeNameByLayerName(((ZwSoft.ZwCAD.DatabaseServices.Curve)this._tr.GetObject(Id, OpenMode.ForRead)).Layer);
            }
        }
        public Point3d startPoint
        {
            get
            {
                if(this.Id == ObjectId.Null)
                {
                    return Point3d.Origin;
                }
                return ((ZwSoft.ZwCAD.DatabaseServices.Curve)this._tr.GetObject(Id, OpenMode.ForRead)).StartPoint;
            }
        }

        public Point3d endPoint
        {
            get
            {
                if(this.Id == ObjectId.Null)
                {
                    return Point3d.Origin;
                }
                return ((ZwSoft.ZwCAD.DatabaseServices.Curve)this._tr.GetObject(Id, OpenMode.ForRead)).EndPoint;
            }
        }

        /// <summary>
        /// Set only for accepted ids. The Id checks in each getter keep it from being used when it
        /// stays unset.
        /// </summary>
        Transaction _tr;
        public Curve(ObjectId id, Transaction tr)
        {
            if (!IsValidType(id))
            {
                this.Id = ObjectId.Null;
                return;
            }
            this.Id = id;
            this._tr = tr;
        }

        public static bool IsValidType(ObjectId id)
        {
            return IsValidType(id.ObjectClass.Name);
        }

        /// <summary>
        /// Block references are rejected first. Splines, lines and arcs need an exact class name,
        /// while polyline and circle names only need to contain the text, so any class name that
        /// embeds AcDbPolyline passes.
        /// </summary>
        public static bool IsValidType(string entitytype)
        {
            if (entitytype.Contains("AcDbBlockReference"))
            {
                return false;
            }
            if (entitytype.Equals("AcDbSpline"))
            {
                return true;
            }

            if (entitytype.Equals("AcDbLine"))
            {
                return true;
            }

            if (entitytype.Contains("AcDbPolyline"))
            {
                return true;
            }

            if (entitytype.Equals("AcDbArc"))
            {
                return true;
            }

            if (entitytype.Contains("AcDbCircle"))
            {
                return true;
            }


            return false;
        }

        public SizePoint P1
        {
            get
            {
                if(this.Id == ObjectId.Null)
                {
                    return SizePoint.NullSizePoint;
                }
                return SizePointFactory.Select(startPoint, this.Size, _tr);
            }
        }
        public SizePoint P2
        {
            get
            {
                if(this.Id == ObjectId.Null)
                {
                    return SizePoint.NullSizePoint;
                }
                return SizePointFactory.Select(endPoint, this.Size, _tr);
            }
        }
        /// <summary>
        /// Looks up the size points numbered p1 and p2 on sizeName, takes the curves crossing a
        /// tiny box around each, and keeps what Common yields for both sets. Exactly one shared
        /// curve is returned. None throws CurveSelectionExeption, and two or more throw
        /// FormOverlaingCurvesExeption.
        /// </summary>
        internal static Curve Select(int p1, int p2, string sizeName, Transaction tr)
        {
            SizePoint sp1 = SizePointFactory.Select(p1, sizeName, tr);
            SizePoint sp2 = SizePointFactory.Select(p2, sizeName, tr);

            ObjectIdCollection sp1Curve = sp1.GetCrossing();
            ObjectIdCollection sp2Curve = sp2.GetCrossing();
            ObjectIdCollection commonCurve;
            sp1Curve.Common(sp2Curve, out commonCurve);
            if (commonCurve.Count == 1)
            {
                return new Curve(commonCurve[0], tr);
            }
            if(commonCurve.Count == 0)
            {
                throw new CurveSelectionExeption();
            }

            throw new FormOverlaingCurvesExeption();
        }
    }


}
