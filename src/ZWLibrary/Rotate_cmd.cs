/*
 * Holds an origin point and a growing set of entity ids collected through AddItem.
 */
using ZwSoft.ZwCAD.DatabaseServices;
using ZwSoft.ZwCAD.Geometry;
using ZwSoft.ZwCAD.ApplicationServices;

namespace ZWLibrary
{
    public class Rotate_cmd
    {
        private ObjectIdCollection _entities;
        public Point3d Origin { get; set; }

        internal void Evaluate()
        {
            Document doc = Application.DocumentManager.MdiActiveDocument;
        }

        internal void AddItem(ObjectId objectId)
        {
            // The collection is created on the first AddItem, so it is null until then.
            if(_entities == null)
                _entities = new ObjectIdCollection();
            _entities.Add(objectId);
        }
    }

}
