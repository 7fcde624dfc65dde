using System;
using ZwSoft.ZwCAD.DatabaseServices;
using ZwSoft.ZwCAD.Geometry;

namespace ZWLibrary
{
    public static class ObjectIdExtender
    {
        /// <summary>
        /// The object of that hex handle in the working drawing.
        /// </summary>
        public static ObjectId fromHandle(this string handle)
        {
            var db = HostApplicationServices.WorkingDatabase;
            return db.GetObjectId(false, new Handle(Convert.ToInt64(handle, 16)), 0);
        }

        /// <summary>
        /// The ids found in both collections.
        /// </summary>
        public static void Common(this ObjectIdCollection ids, ObjectIdCollection others, out ObjectIdCollection common)
        {
            common = new ObjectIdCollection();
            foreach (ObjectId id in ids)
            {
                if (others.Contains(id) && !common.Contains(id))
                    common.Add(id);
            }
        }

        /// <summary>
        /// The joined extents of the entities, or null when there are none.
        /// </summary>
        public static Extents3d? GeometricExtents(this ObjectIdCollection ids, Transaction tr)
        {
            Extents3d? extents = null;
            foreach (ObjectId id in ids)
            {
                var entity = tr.GetObject(id, OpenMode.ForRead) as Entity;
                if (entity == null)
                    continue;
                Extents3d ext = entity.GeometricExtents;
                if (extents.HasValue)
                    ext.AddExtents(extents.Value);
                extents = ext;
            }
            return extents;
        }

        public static bool Contains(this Extents3d extents, Point3d point)
        {
            return point.X >= extents.MinPoint.X && point.X <= extents.MaxPoint.X
                && point.Y >= extents.MinPoint.Y && point.Y <= extents.MaxPoint.Y
                && point.Z >= extents.MinPoint.Z && point.Z <= extents.MaxPoint.Z;
        }
    }
}
