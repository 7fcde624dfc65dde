/*
 * A part on one size, known by name and size, whose drawing group named name|size holds its
 * entities. NullForm stands for no part.
 */
using ZWLibrary;
using ZwSoft.ZwCAD.DatabaseServices;

namespace IxlaBex
{
    public class Forma
    {
        string _name;
        public string Name
        {
            get
            {
                return this._name;
            }
        }
        string _size;
        public string Size
        {
            get
            {
                return this._size;
            }
        }
        public Forma(string name, string size)
        {
            this._name = name;
            this._size = size;
        }

        public string GetGroupName()
        {
            FormGroup fg = new FormGroup(this.Name, this.Size);
            return fg.GroupName();
        }

        /// <summary>
        /// Needs an active transaction on the working database, since the group dictionary is
        /// opened through GetObject and a new group is added to the top transaction.
        /// </summary>
        public void append(ObjectId id)
        {
            addToGroup(id);
        }

        private void addToGroup(ObjectId id)
        {
            // A size whose group is not in the drawing yet gets its group here.
            Group g = this.GetGroupName().ByName();
            if (g == null)
            {
                var db = HostApplicationServices.WorkingDatabase;
                g = new Group();
                ((DBDictionary)db.GroupDictionaryId.GetObject(OpenMode.ForWrite)).SetAt(this.GetGroupName(), g);
                db.TransactionManager.AddNewlyCreatedDBObject(g, true);
            }
            g.UpgradeOpen();
            g.Append(id);
        }

        /// <summary>
        /// Returns an empty collection, not null, when the group does not exist yet.
        /// </summary>
        public ObjectIdCollection GetElements()
        {
            Group g = this.GetGroupName().ByName();
            if (g == null)
            {
                return new ObjectIdCollection();
            }

            return new ObjectIdCollection(g.GetAllEntityIds());
        }

        /// <summary>
        /// Only the name is checked; any size, including an empty one, is accepted. NullForm has an
        /// empty name and so is never valid.
        /// </summary>
        public virtual bool IsValid()
        {
            if (string.IsNullOrEmpty(this.Name))
            {
                return false;
            }

            return true;
        }
    }

    public class NullForm : Forma
    {
        public NullForm()
            : base("", "0")
        {
        }
    }
}
