/*
 * Puts entities onto the tech layer of a form's size and into the form's group, either as given or
 * as fresh clones.
 */
using ZWLibrary;
using ZwSoft.ZwCAD.DatabaseServices;
using ZwSoft.ZwCAD.Runtime;

namespace IxlaBex
{
    public class FormTechAppender
    {
        Forma _form;
        Transaction _tr;
        public FormTechAppender(Forma form, Transaction tr)
        {
            this._form = form;
            this._tr = tr;
        }

        internal void Append(ObjectId id)
        {
            format(id);
        }

        internal ErrorStatus Clone(ObjectId id, out ObjectId cloneId)
        {
            return Clone(_tr.GetObject(id, OpenMode.ForRead) as Entity, out cloneId);
        }

        /// <summary>
        /// For an invalid form, such as a NullForm with its empty name, nothing is cloned. cloneId
        /// is then ObjectId.Null and the status is still OK, so callers must check cloneId.
        /// </summary>
        internal ErrorStatus Clone(Entity entity, out ObjectId cloneId)
        {
            if (!this._form.IsValid())
            {
                cloneId = ObjectId.Null;
                return ErrorStatus.OK;
            }
            ErrorStatus es = ZWDrawer.Clone(entity, out cloneId, this._tr);
            if (es != ErrorStatus.OK)
            {
                return es;
            }
            format(cloneId);

            return ErrorStatus.OK;
        }

        void format(ObjectId id)
        {
            if(id.IsNull)
            {
                return;
            }
            // The layer comes from TechLine.Layer for the active size whose name equals the form's
            // size.
            string layerName = TechLine.Layer(new ActiveSizes().GetWith0().Get(_form.Size));
            (_tr.GetObject(id, OpenMode.ForWrite) as Entity).Layer = layerName;
            this._form.append(id);
        }
    }
}
