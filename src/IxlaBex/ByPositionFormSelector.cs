/*
 * Finds the part lying under a picked point and pairs it with the base active size.
 */
using ZwSoft.ZwCAD.DatabaseServices;
using ZwSoft.ZwCAD.Geometry;

namespace IxlaBex
{
    public class ByPositionFormSelector : IFormSelector
    {
        public Point3d Position;
        private Transaction _tr;
        public ByPositionFormSelector(Point3d position, Transaction tr)
        {
            this._tr = tr;
            this.Position = position;
        }

        public Forma Form()
        {
            var actsizes = new ActiveSizes();
            IxlaBexSize size = actsizes.Base();
            // The first part, in AllParts order, that PartReader.Contains accepts wins. The size
            // name comes from ActiveSizes.Base, not from the part's group. No match gives a
            // NullForm.
            foreach (Part part in AllParts.Parts())
            {
                if (PartReader.Contains(part, this.Position, _tr))
                {
                    return new Forma(part.Name, size.Name);
                }
            }
            return new NullForm();
        }
    }
}
