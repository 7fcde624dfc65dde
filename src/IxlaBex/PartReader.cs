/*
 * Tells whether a point lies inside a part's form on any active size. It returns true at the first
 * size whose form contains the point, and false when no size does or no sizes are active.
 */
using ZwSoft.ZwCAD.DatabaseServices;
using ZwSoft.ZwCAD.Geometry;

namespace IxlaBex {
  static class PartReader {
    public static bool Contains(this Part part, Point3d px, Transaction tr) {
      for (int i = 0; i < ActiveSizes.Length(); i++) {
        var size = ActiveSizes.Get(i);
        if (new Forma(part.Name, size.Name).Contains(px, tr)) {
          return true;
        }
      }
      return false;
    }
  }
}
