/*
 * Carries a single origin point and has no behaviour of its own.
 */
using ZwSoft.ZwCAD.Geometry;

namespace IxlaBex {
  class RotationSelector {
    public Point3d Origin { get; set; }
  }
}
