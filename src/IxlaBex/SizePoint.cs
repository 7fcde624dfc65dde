/*
 * Size points are numbered block references on a size's seam, cut or tech layer, and Curve uses
 * them to find the curves joining them. SizePointFactory reads one from a block reference and
 * finds them by number or by nearness. GetCrossing picks the curves passing through a point.
 */
using ZWLibrary;
using ZwSoft.ZwCAD.DatabaseServices;
using ZwSoft.ZwCAD.Geometry;

namespace IxlaBex
{
    public class SizePoint
    {
        /// <summary>
        /// One shared instance whose settable members are public, so a change to it shows in every
        /// later use.
        /// </summary>
        static readonly SizePoint _nullSizePoint = new SizePoint("", 0, Point3d.Origin);
        public static SizePoint NullSizePoint
        {
            get
            {
                return SizePoint._nullSizePoint;
            }
        }
        public int Number { get; set; }
        public string Size { get; set; }
        public Point3d Position;
        /// <summary>
        /// Half-width of the selection box around Position, so the box spans 2e-5 on each axis.
        /// </summary>
        const double POINT_SELECTION_PRECISION = 1e-5;
        public SizePoint(string sizeName, int nr, Point3d position)
        {
            this.Size = sizeName;
            this.Number = nr;
            this.Position = position;
        }

        internal ObjectIdCollection GetCrossing()
        {
            return SSGet.GetCurves(this.Position, POINT_SELECTION_PRECISION);
        }
    }

    public class SizePointFactory
    {
        /// <summary>
        /// The size comes from the block's layer and the number from the attribute under
        /// BaseSettings.SizePointAttributeTag. Text that does not parse as an integer gives number
        /// 0, and missing or empty text gives NullSizePoint.
        /// </summary>
        public static SizePoint Create(ObjectId id, Transaction tr)
        {
            BlockReference br = (BlockReference)tr.GetObject(id, OpenMode.ForRead);
            if (br == null)
            {
                return SizePoint.NullSizePoint;
            }
            string sn = Size_Layer.GetSizeNameByLayerName(br.Layer);
            Point3d pos = br.Position;


            int tag_value = 0;
            var atrText = br.GetAttributeText(BaseSettings.SizePointAttributeTag, tr);
            if (!string.IsNullOrEmpty(atrText))
            {
                int.TryParse(atrText, out tag_value);
                return new SizePoint(sn, tag_value, pos);
            }
            return SizePoint.NullSizePoint;
        }

        /// <summary>
        /// Scans every size point on the size's layers and returns the first whose number and size
        /// match, or NullSizePoint.
        /// </summary>
        public static SizePoint Select(int number, string sizeName, Transaction tr)
        {
            foreach (ObjectId id in SelectAllSizePoints(sizeName))
            {
                SizePoint sp = SizePointFactory.Create(id, tr);

                if (sp.Number == number && sp.Size == sizeName)
                {
                    return sp;
                }
            }


            return SizePoint.NullSizePoint;


        }

        /// <summary>
        /// The first point found is taken as nearest without comparison. A later one replaces it
        /// only when strictly closer, so ties keep the earlier one. With no size points the result
        /// is null.
        /// </summary>
        public static SizePoint Select(Point3d endPoint, string sizeName, Transaction tr)
        {
            ObjectIdCollection allSizePoints = SelectAllSizePoints(sizeName);
            SizePoint nearestSizePoint = null;
            foreach (ObjectId id in allSizePoints)
            {
                if (nearestSizePoint == null)
                {
                    nearestSizePoint = SizePointFactory.Create(id, tr);
                    continue;
                }
                double distByCurrId = ((BlockReference)tr.GetObject(id, OpenMode.ForRead)).Position.DistanceTo(endPoint);


                double distByNearest = nearestSizePoint.Position.DistanceTo(endPoint);

                if (distByCurrId < distByNearest)
                {
                    nearestSizePoint = SizePointFactory.Create(id, tr);
                }

            }
            return nearestSizePoint;
        }

        /// <summary>
        /// The comma-joined list selects inserts on any of the three layers. The seam layer equals
        /// the size layer because its marker is empty.
        /// </summary>
        static ObjectIdCollection SelectAllSizePoints(string sizeName)
        {
            var layerTech = TechLine.Layer(ActiveSizes.Get(sizeName));
            var layerSeam = SeamLine.Layer(ActiveSizes.Get(sizeName));
            var layerCut = CutLine.Layer(ActiveSizes.Get(sizeName));
            var layers = layerSeam + "," + layerCut + "," + layerTech;
            return SSGet.ByFilter(new ZwSoft.ZwCAD.EditorInput.SelectionFilter(new TypedValue[] { 
                                    new TypedValue((int)DxfCode.Start,"INSERT"),
                                    new TypedValue((int)DxfCode.LayerName, layers)
                                }));
        }
    }
}
