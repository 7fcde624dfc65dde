/*
 * Tests whether a point lies inside the bounding box of all entities in a form's group.
 */
using ZWLibrary;
using ZwSoft.ZwCAD.DatabaseServices;
using ZwSoft.ZwCAD.Geometry;

namespace IxlaBex
{
    internal static class FormPositionReader
    {
        public static bool Contains(this Forma f, Point3d px, Transaction tr)
        {
            // A missing group, or extents without a value, gives false. Only the axis-aligned box
            // is tested, not the outline.
            Group g = f.GetGroupName().ByName();
            if (g == null)
            {
                return false;
            }
            Extents3d? ext = new ObjectIdCollection(g.GetAllEntityIds()).GeometricExtents(tr);
            if (!ext.HasValue)
            {
                return false;
            }

            return ext.Value.Contains(px);
        }
    }
}
