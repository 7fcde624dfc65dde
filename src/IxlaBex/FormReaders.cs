/*
 * Readers that list the ids in a form's group, filtered either by layer role through a subclass
 * layer test or by curve class. The group's ids are captured once at construction, so later
 * additions to the group are not seen. The transaction given must stay open while Items runs,
 * because each id is opened from it.
 */
using ZwSoft.ZwCAD.DatabaseServices;

namespace IxlaBex
{
    public abstract class CurvesByRoleReader
    {
        protected ObjectIdCollection _AllItems;
        protected Transaction _tr;

        public CurvesByRoleReader(Forma formOnSize, Transaction tr)
        {
            _AllItems = formOnSize.GetElements();
            _tr = tr;
        }
        /// <summary>
        /// Keeps only ids that open as entities and whose layer passes the subclass's
        /// isValid(string).
        /// </summary>
        public ObjectIdCollection Items()
        {
            ObjectIdCollection items = new ObjectIdCollection();
            if (this._AllItems == null)
            {
                return items;
            }
            for (int i = 0; i < this._AllItems.Count; i++)
            {
                if (this.isValid(this._AllItems[i]))
                {
                    items.Add(this._AllItems[i]);
                }
            }

            return items;
        }

        /// <summary>
        /// Filters by entity class only, through Curve.IsValidType, without opening objects or
        /// looking at layers.
        /// </summary>
        public ObjectIdCollection Curves()
        {
            ObjectIdCollection items = new ObjectIdCollection();
            if (this._AllItems == null)
            {
                return items;
            }
            for (int i = 0; i < this._AllItems.Count; i++)
            {
                if (Curve.IsValidType(this._AllItems[i]))
                {
                    items.Add(this._AllItems[i]);
                }
            }

            return items;
        }

        bool isValid(ObjectId id)
        {
            Entity entity = _tr.GetObject(id, OpenMode.ForRead) as Entity;
            if (entity == null)
            {
                return false;
            }

            if (!this.isValid(entity.Layer))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Lets callers test an entity they already hold open without another transaction lookup.
        /// </summary>
        public bool IsValid(Entity entity)
        {
            return this.isValid(entity.Layer);
        }

        protected abstract bool isValid(string layer);
    }

    /// <summary>
    /// Cut and seam readers differ only in which Size_Layer test picks the layers.
    /// </summary>
    public class CutsReader : CurvesByRoleReader
    {
        public CutsReader(Forma form, Transaction tr)
            : base(form, tr)
        {
        }

        protected override bool isValid(string layer)
        {
            return Size_Layer.IsCutLayer(layer);
        }
    }

    internal class SeamsReader : CurvesByRoleReader
    {
        public SeamsReader(Forma form, Transaction tr)
            : base(form, tr)
        {
        }

        protected override bool isValid(string layer)
        {
            return Size_Layer.IsSeamLayer(layer);
        }
    }
}
