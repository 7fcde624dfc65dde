using ZWLibrary;
using ZwSoft.ZwCAD.DatabaseServices;

namespace IxlaBex
{
    /// <summary>
    /// Resolves a part from the name of the group its entity belongs to.
    /// </summary>
    public class ByEntityFormSelector : IFormSelector
    {
        private Entity _ent;
        public ByEntityFormSelector(Entity ent)
        {
            this._ent = ent;
        }

        public Forma Form()
        {
            // An entity in no group, or in one whose name lacks the separator, belongs to no part.
            Group g = _ent.ByEntity();
            FormGroup fg = g == null ? null : FormGroup.ByGroupName(g.Name);
            if (fg == null)
            {
                return new NullForm();
            }
            return new Forma(fg.Name, fg.Size);
        }
    }
}
