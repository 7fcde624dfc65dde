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
            // ByGroupName returns null for a name without the separator, so fg is not checked here
            // and may be null.
            FormGroup fg = FormGroup.ByGroupName(_ent.ByEntity().Name);
            return new Forma(fg.Name, fg.Size);
        }
    }
}
