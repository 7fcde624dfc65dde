using System.Linq;
using IxlaBex;
using IxlaBex.commands;
using Xunit;
using ZWLibrary;
using ZwSoft.ZwCAD.DatabaseServices;
using ZwSoft.ZwCAD.Geometry;
using ZwSoft.ZwCAD.Runtime;

namespace OblaTro.Tests
{
    public class SymbolTests
    {
        [Fact]
        public void SymbolInsidePieceGoesOnEverySizeAndSize0AndOutsideJoinsNoGroup()
        {
            Drawing.Open("front.dwg");
            var cmd = Drawing.Create<TechnologicalNodes_cmd>();
            Drawing.ChooseTemplate("T1");
            Drawing.Run(cmd, "50,60", "500,500", "440,50");

            // Three inserts share the point inside the piece, one per size layer ("38~", "^40~",
            // "0~"), and each must be in the matching Front group.
            var inside = Drawing.Inserts("T1").Where(n => n.Position == new Point3d(50, 60, 0)).ToArray();
            Assert.True(inside.Single(n => n.Layer == "38~").InGroup("Front|38"));
            Assert.True(inside.Single(n => n.Layer == "^40~").InGroup("Front|40"));
            Assert.True(inside.Single(n => n.Layer == "0~").InGroup("Front|0"));
            var outside = Drawing.Inserts("T1").Single(n => n.Position == new Point3d(500, 500, 0));
            // The point outside the piece gets an insert, but it must join no size group.
            Assert.False(outside.InGroup("Front|38") || outside.InGroup("Front|40"));

            // Back is drawn at size 38 only: its other sizes' groups are made
            var back = Drawing.Inserts("T1").Where(n => n.Position == new Point3d(440, 50, 0)).ToArray();
            Assert.True(back.Single(n => n.Layer == "^40~").InGroup("Back|40"));
            Assert.True(back.Single(n => n.Layer == "0~").InGroup("Back|0"));
        }

        [Fact]
        public void CloneOfAnEntityIsAddedToTheFormsSizeLayerAndGroup()
        {
            Drawing.Open("front.dwg");
            ActiveSizes.Refresh();
            using (var tr = HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction())
            {
                Assert.Equal(ErrorStatus.OK, new FormTechAppender(new Forma("Front", "40"), tr).Clone("111".fromHandle(), out ObjectId clone));
                var copy = (BlockReference)tr.GetObject(clone, OpenMode.ForRead);
                Assert.Equal("^40~", copy.Layer);
                Assert.True(copy.InGroup("Front|40"));
            }
        }

        [Fact]
        public void WithoutLicenceCommandSaysSoAndInsertsNothing()
        {
            Drawing.Open("front.dwg");
            var cmd = Drawing.Create<WashingSymbols_cmd>();
            // Initialize must fail when no licence is active. The rest of the test relies on this.
            Assert.NotEqual(ErrorStatus.OK, (ErrorStatus)Drawing.Call(cmd, "Initialize"));

            // The count is taken after Initialize, so only the command itself could change it.
            int before = Drawing.Entities();
            string printed;
            // The template choice lasts only for this one command call.
            using (Drawing.ChooseTemplate("W1"))
                printed = Drawing.Type(WashingSymbols_cmd.InsertWashingSymbols_Start, "50,60");
            Assert.Contains("licence is not active", printed);
            Assert.Equal(before, Drawing.Entities());
        }

        [Fact]
        public void TemplateDialogClosedWithNothingSelectedInsertsNothing()
        {
            Drawing.Open("front.dwg");
            int before = Drawing.Entities();
            var cmd = Drawing.Create<NotchInsert_cmd>();
            // A null template stands for the dialog being closed with nothing selected. The points
            // are still supplied, so the command must stop before it inserts anything.
            Drawing.ChooseTemplate(null);
            Drawing.Run(cmd, "50,0", "30,0", "10", "50,10");

            Assert.Equal(before, Drawing.Entities());
        }
    }
}
