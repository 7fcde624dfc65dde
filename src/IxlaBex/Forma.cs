using ZWLibrary;
using ZwSoft.ZwCAD.DatabaseServices;

namespace IxlaBex
{
    /// <summary>
    /// A pattern piece at one size; its entities are stored in a group named "name|size".
    /// </summary>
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

        public void append(ObjectId id)
        {
            addToGroup(id);
        }

        private void addToGroup(ObjectId id)
        {
            // Throws when the group does not exist, since ByName can return null there.
            Group g = this.GetGroupName().ByName();
            g.UpgradeOpen();
            g.Append(id);
        }

        public ObjectIdCollection GetElements()
        {
            Group g = this.GetGroupName().ByName();
            if (g == null)
            {
                return new ObjectIdCollection();
            }

            // An absent group yields an empty collection rather than null.
            return new ObjectIdCollection(g.GetAllEntityIds());
        }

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
