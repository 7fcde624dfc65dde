using System;
using System.Linq;
using System.Windows.Forms;
using IxlaBex;
using Xunit;
using ZwSoft.ZwCAD.DatabaseServices;
using ZwSoft.ZwCAD.Geometry;

namespace OblaTro.Tests
{
    public class NotchTests
    {
        /// <summary>
        /// The notch command on front.dwg: curve picked at (50,0), base point (30,0), distance 10,
        /// rotation dragged to (50,10).
        /// </summary>
        static BlockReference[] placeNotch()
        {
            Drawing.Open("front.dwg");
            var cmd = Drawing.Create<NotchInsert_cmd>();
            Drawing.ChooseTemplate("N1");
            Drawing.Run(cmd, "50,0", "30,0", "10", "50,10");
            var notches = Drawing.Inserts("N1");
            Assert.Equal(2, notches.Length);
            // Single throws unless each layer holds exactly one notch, so a second notch for a
            // size fails here.
            return new[] { notches.Single(n => n.Layer == "38~"), notches.Single(n => n.Layer == "^40~") };
        }

        static DataGridViewRow[] paletteRows()
        {
            var grid = (DataGridView)Drawing.Field(Drawing.Field(typeof(IxlaBex_dlg), "notchSpace"), "Grid");
            // The grid's placeholder row for a new entry has no notch and is left out.
            return grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).ToArray();
        }

        [Fact]
        public void NotchGoesOnEverySizesMatchingCurveTurnedAsDragged()
        {
            var notches = placeNotch();

            // The distance 10 from base point (30,0) gives (40,0).
            Drawing.AssertAt(new Point3d(40, 0, 0), notches[0].Position);
            Drawing.AssertAt(new Point3d(35, -5, 0), notches[1].Position);
            Assert.True(notches[0].InGroup("Front|38"));
            Assert.True(notches[1].InGroup("Front|40"));
            // The drag point (50,10) seen from (40,0) lies at 45 degrees, which is π/4, checked to
            // 9 decimals.
            Assert.All(notches, n => Assert.Equal(Math.PI / 4, n.Rotation, 9));
            var listed = paletteRows().ToDictionary(r => r.Cells["IDS_SizeColumnHeader"].Value, r => r.Cells["IDS_Notch"].Value);
            Assert.Equal(notches[0].Handle.ToString(), listed["38"]);
            Assert.Equal(notches[1].Handle.ToString(), listed["40"]);
        }

        [Fact]
        public void CurveOfNoPieceGetsNoNotchAndNoError()
        {
            Drawing.Open("front.dwg");
            var cmd = Drawing.Create<NotchInsert_cmd>();
            Drawing.ChooseTemplate("N1");
            string printed = Drawing.Run(cmd, "50,200", "30,200", "10", "50,210");

            Assert.Empty(Drawing.Inserts("N1"));
            // The host prints a NullReferenceException's "Object reference" message, so a curve
            // that hits no piece must pass quietly.
            Assert.DoesNotContain("Object reference", printed);
        }

        [Fact]
        public void PaletteMovesOnlyThatSizesNotchToTheTypedDistance()
        {
            var notches = placeNotch();

            // Only the cell value is set, with no user edit, so the move must follow from the
            // value change alone.
            paletteRows().Single(r => r.Cells["IDS_SizeColumnHeader"].Value.Equals("38")).Cells["IDS_SizeDisplacement"].Value = "20";

            // Displacement 20 from base point (30,0) gives (50,0), while size 40 keeps (35,-5).
            Drawing.AssertAt(new Point3d(50, 0, 0), notches[0].Position);
            Drawing.AssertAt(new Point3d(35, -5, 0), notches[1].Position);
        }
    }
}
