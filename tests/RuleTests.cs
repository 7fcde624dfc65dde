using System;
using IxlaBex;
using Library;
using Xunit;
using ZWLibrary;
using ZwSoft.ZwCAD.DatabaseServices;
using ZwSoft.ZwCAD.Geometry;

namespace OblaTro.Tests
{
    public class RuleTests
    {
        /// <summary>
        /// A notch on the bottom seam of size 38 (handle 101, from (0,0) to (100,0), parameter =
        /// distance), reference point given.
        /// </summary>
        [Theory]
        [InlineData(3, 5, 0, 8)]      // too near the start: forward
        [InlineData(98, 5, 0, 93)]    // too near the end: back from the base point
        [InlineData(50, 10, 0, 40)]   // both sides fit: the side nearer the reference (0,0)
        [InlineData(50, 10, 100, 60)] // both sides fit: the side nearer the reference (100,0)
        [InlineData(30, 150, 0, 0)]   // longer than the curve: at the start
        public void NotchPlacementAlongTheCurve(double baseParam, double distance, double referenceX, double expectedX)
        {
            Drawing.Open("front.dwg");
            new BlockImporter(System.IO.Path.Combine(Drawing.Install, "Templates", "Notch", "N1.dwg")).Evaluate();
            ActiveSizes.Refresh();
            using (var tr = HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction())
            {
                var notch = new NotchInserter("38", tr) { BaseCurve = "101".fromHandle(), BaseParam = baseParam, Distance = distance, Template = "N1", ReferencePoint = new Point3d(referenceX, 0, 0), MarkSize = 1 };
                notch.Evaluate();
                Drawing.AssertAt(new Point3d(expectedX, 0, 0), ((BlockReference)tr.GetObject(notch.Notch, OpenMode.ForRead)).Position);
            }
        }

        [Fact]
        public void CurvesMatchAcrossSizesByTheirEndPoints()
        {
            Drawing.Open("front.dwg");
            ActiveSizes.Refresh();
            using (var tr = HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction())
            {
                // 38's left edge runs from point 4 to 1, 40's from 1 to 4
                Assert.Equal("204".fromHandle(), "104".fromHandle().GetCorespondingOnSize("40", tr));

                // the curve through size points 1 and 2
                Assert.Equal("101".fromHandle(), IxlaBex.Curve.Select(1, 2, "38", tr).Id);

                // the dart is on size 38 only
                var dart = new NotchInserter("40", tr) { BaseCurve = "105".fromHandle().GetCorespondingOnSize("40", tr), Distance = 1, Template = "N1" };
                Assert.Equal(ObjectId.Null, dart.BaseCurve);
                dart.Evaluate();
                Assert.True(dart.Notch.IsNull);
            }
        }

        [Fact]
        public void RotationDraggedStraightUpIsAQuarterTurn()
        {
            Assert.Equal(Math.PI / 2, UIMath.ComputeAngle(new Point3d(10, 10, 0), new Point3d(10, 30, 0), Vector3d.XAxis, Matrix3d.Identity), 9);
            Assert.Equal(-Math.PI / 2, UIMath.ComputeAngle(new Point3d(10, 10, 0), new Point3d(10, -30, 0), Vector3d.XAxis, Matrix3d.Identity), 9);
        }
    }
}
