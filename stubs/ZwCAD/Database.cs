// Stand-in for the CAD host's drawing database (ZwSoft.ZwCAD.DatabaseServices): an in-memory
// drawing with the members the plug-in calls. Objects are live: changes apply at once.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using ZwSoft.ZwCAD.Geometry;
using ZwSoft.ZwCAD.Runtime;

namespace ZwSoft.ZwCAD.DatabaseServices
{
    public enum OpenMode { ForRead = 0, ForWrite = 1, ForNotify = 2 }
    public enum FileOpenMode { OpenForReadAndReadShare = 1, OpenForReadAndWriteNoShare = 2, OpenForReadAndAllShare = 3, OpenTryForReadShare = 4 }
    public enum DxfCode { Start = 0, LayerName = 8 }

    public struct Handle
    {
        public Handle(long value) { Value = value; }
        public long Value { get; }
        public override string ToString() => Value.ToString("X");
    }

    public class RXClass
    {
        internal RXClass(string name) { Name = name; }
        public string Name { get; }
    }

    public struct ObjectId
    {
        internal DBObject Object;
        internal ObjectId(DBObject o) { Object = o; }
        public static ObjectId Null => new ObjectId();
        public bool IsNull => Object == null;
        public bool IsValid => Object != null;
        public Handle Handle => Object == null ? new Handle(0) : Object.Handle;
        public RXClass ObjectClass => new RXClass(Object == null ? "" : Object.ClassName);
        public Database Database => Object?.Database;
        public DBObject GetObject(OpenMode mode)
        {
            if (Object == null) throw new Runtime.Exception(ErrorStatus.InvalidInput);
            return Object;
        }
        public static bool operator ==(ObjectId a, ObjectId b) => a.Object == b.Object;
        public static bool operator !=(ObjectId a, ObjectId b) => a.Object != b.Object;
        public override bool Equals(object o) => o is ObjectId id && id.Object == Object;
        public override int GetHashCode() => Object == null ? 0 : Object.GetHashCode();
        public override string ToString() => "(" + Handle + ")";
    }

    public class ObjectIdCollection : IEnumerable
    {
        readonly List<ObjectId> _ids = new List<ObjectId>();
        public ObjectIdCollection() { }
        public ObjectIdCollection(ObjectId[] ids) { _ids.AddRange(ids); }
        public int Count => _ids.Count;
        public ObjectId this[int i] => _ids[i];
        public int Add(ObjectId id) { _ids.Add(id); return _ids.Count - 1; }
        public bool Contains(ObjectId id) => _ids.Contains(id);
        public IEnumerator GetEnumerator() => _ids.GetEnumerator();
    }

    public abstract class DBObject : IDisposable
    {
        internal long HandleValue;
        public Database Database { get; internal set; }
        public ObjectId ObjectId => Database == null ? ObjectId.Null : new ObjectId(this);
        public Handle Handle => new Handle(HandleValue);
        internal abstract string ClassName { get; }
        public void UpgradeOpen() { }
        public virtual object Clone() { var o = (DBObject)MemberwiseClone(); o.Database = null; o.HandleValue = 0; return o; }
        public void Dispose() { }
    }

    public abstract class Entity : DBObject
    {
        public string Layer { get; set; } = "0";
        public int ColorIndex { get; set; } = 256;
        internal BlockTableRecord Owner;
        public abstract Extents3d GeometricExtents { get; }
        /// <summary>Distance from a point to the entity, used to pick it.</summary>
        internal abstract double DistanceTo(Point3d p);
        /// <summary>Whether the entity crosses or lies in the box.</summary>
        internal virtual bool Crosses(Point3d min, Point3d max)
        {
            var e = GeometricExtents;
            return e.MinPoint.X <= max.X && e.MaxPoint.X >= min.X && e.MinPoint.Y <= max.Y && e.MaxPoint.Y >= min.Y;
        }
        internal abstract string DxfName { get; }
    }

    /// <summary>Curves made of straight segments through their vertices.</summary>
    public abstract class Curve : Entity
    {
        internal abstract Point3d[] Vertices { get; }
        /// <summary>Parameter at a segment and the fraction along it.</summary>
        internal abstract double ParamOf(int seg, double t);
        internal abstract void Locate(double param, out int seg, out double t);

        double segLength(int i) => Vertices[i].DistanceTo(Vertices[i + 1]);
        Point3d at(int seg, double t) => Vertices[seg] + (Vertices[seg + 1] - Vertices[seg]) * t;
        double distAt(int seg, double t)
        {
            double d = 0;
            for (int i = 0; i < seg; i++) d += segLength(i);
            return d + t * segLength(seg);
        }
        void check(double value, double max)
        {
            if (value < -1e-9 || value > max + 1e-9) throw new Runtime.Exception(ErrorStatus.InvalidInput);
        }

        public Point3d StartPoint => Vertices[0];
        public Point3d EndPoint => Vertices[Vertices.Length - 1];
        public double StartParam => 0;
        public double EndParam => ParamOf(Vertices.Length - 2, 1);
        public Point3d GetPointAtParameter(double param)
        {
            check(param, EndParam);
            Locate(param, out int seg, out double t);
            return at(seg, t);
        }
        public double GetDistanceAtParameter(double param)
        {
            check(param, EndParam);
            Locate(param, out int seg, out double t);
            return distAt(seg, t);
        }
        public double GetParameterAtDistance(double dist)
        {
            double length = distAt(Vertices.Length - 2, 1);
            check(dist, length);
            for (int i = 0; i < Vertices.Length - 1; i++)
            {
                double l = segLength(i);
                if (dist <= l || i == Vertices.Length - 2)
                    return ParamOf(i, l == 0 ? 0 : Math.Min(1, dist / l));
                dist -= l;
            }
            return EndParam;
        }
        public Point3d GetPointAtDist(double dist) => GetPointAtParameter(GetParameterAtDistance(dist));
        public double GetParameterAtPoint(Point3d p)
        {
            closest(p, out int seg, out double t);
            if (at(seg, t).DistanceTo(p) > 1e-6) throw new Runtime.Exception(ErrorStatus.InvalidInput);
            return ParamOf(seg, t);
        }
        public Point3d GetClosestPointTo(Point3d p, bool extend)
        {
            closest(p, out int seg, out double t);
            return at(seg, t);
        }
        void closest(Point3d p, out int seg, out double t)
        {
            seg = 0; t = 0;
            double best = double.MaxValue;
            for (int i = 0; i < Vertices.Length - 1; i++)
            {
                Vector3d d = Vertices[i + 1] - Vertices[i];
                double len2 = d.DotProduct(d);
                double f = len2 == 0 ? 0 : Math.Max(0, Math.Min(1, (p - Vertices[i]).DotProduct(d) / len2));
                double dist = at(i, f).DistanceTo(p);
                if (dist < best) { best = dist; seg = i; t = f; }
            }
        }
        public override Extents3d GeometricExtents
        {
            get
            {
                var e = new Extents3d(Vertices[0], Vertices[0]);
                foreach (var v in Vertices) e.AddPoint(v);
                return e;
            }
        }
        internal override double DistanceTo(Point3d p) => GetClosestPointTo(p, false).DistanceTo(p);
        internal override bool Crosses(Point3d min, Point3d max)
        {
            for (int i = 0; i < Vertices.Length - 1; i++)
            {
                // Clips the segment to the box (Liang-Barsky); any part left means it crosses.
                double t0 = 0, t1 = 1;
                Vector3d d = Vertices[i + 1] - Vertices[i];
                double[] p = { -d.X, d.X, -d.Y, d.Y };
                double[] q = { Vertices[i].X - min.X, max.X - Vertices[i].X, Vertices[i].Y - min.Y, max.Y - Vertices[i].Y };
                bool inside = true;
                for (int k = 0; k < 4 && inside; k++)
                {
                    if (p[k] == 0) { inside = q[k] >= 0; continue; }
                    double r = q[k] / p[k];
                    if (p[k] < 0) t0 = Math.Max(t0, r); else t1 = Math.Min(t1, r);
                    inside = t0 <= t1;
                }
                if (inside) return true;
            }
            return false;
        }
    }

    /// <summary>A line's parameter is the distance from its start.</summary>
    public class Line : Curve
    {
        Point3d[] _pts;
        public Line(Point3d start, Point3d end) { _pts = new[] { start, end }; }
        internal override Point3d[] Vertices => _pts;
        internal override double ParamOf(int seg, double t) => t * _pts[0].DistanceTo(_pts[1]);
        internal override void Locate(double param, out int seg, out double t)
        {
            double l = _pts[0].DistanceTo(_pts[1]);
            seg = 0; t = l == 0 ? 0 : param / l;
        }
        internal override string ClassName => "AcDbLine";
        internal override string DxfName => "LINE";
    }

    /// <summary>A polyline's parameter is the vertex index plus the fraction of the segment.</summary>
    public class Polyline : Curve
    {
        internal List<Point3d> Points = new List<Point3d>();
        public override object Clone() { var p = (Polyline)base.Clone(); p.Points = new List<Point3d>(Points); return p; }
        internal override Point3d[] Vertices => Points.ToArray();
        internal override double ParamOf(int seg, double t) => seg + t;
        internal override void Locate(double param, out int seg, out double t)
        {
            seg = Math.Min((int)Math.Floor(param), Points.Count - 2);
            t = param - seg;
        }
        internal override string ClassName => "AcDbPolyline";
        internal override string DxfName => "LWPOLYLINE";
    }

    public class AttributeReference : Entity
    {
        public string Tag { get; set; }
        public string TextString { get; set; }
        public Point3d Position { get; set; }
        public override Extents3d GeometricExtents => new Extents3d(Position, Position);
        internal override double DistanceTo(Point3d p) => Position.DistanceTo(p);
        internal override string ClassName => "AcDbAttribute";
        internal override string DxfName => "ATTRIB";
    }

    public class AttributeCollection : IEnumerable
    {
        internal List<AttributeReference> Items = new List<AttributeReference>();
        public IEnumerator GetEnumerator() => Items.Select(a => a.ObjectId).GetEnumerator();
    }

    public class BlockReference : Entity
    {
        public BlockReference(Point3d position, ObjectId blockTableRecord)
        {
            Position = position;
            BlockTableRecord = blockTableRecord;
        }
        public Point3d Position { get; set; }
        public double Rotation { get; set; }
        public Scale3d ScaleFactors { get; set; } = new Scale3d(1);
        public ObjectId BlockTableRecord { get; }
        public string Name => ((BlockTableRecord)BlockTableRecord.Object)?.Name ?? "";
        public AttributeCollection AttributeCollection { get; private set; } = new AttributeCollection();
        public override object Clone()
        {
            var br = (BlockReference)base.Clone();
            br.AttributeCollection = new AttributeCollection();
            foreach (var a in AttributeCollection.Items) br.AttributeCollection.Items.Add((AttributeReference)a.Clone());
            return br;
        }
        public override Extents3d GeometricExtents => new Extents3d(Position, Position);
        internal override double DistanceTo(Point3d p) => Position.DistanceTo(p);
        internal override string ClassName => "AcDbBlockReference";
        internal override string DxfName => "INSERT";
    }

    public class BlockTableRecord : DBObject, IEnumerable
    {
        public const string ModelSpace = "*Model_Space";
        public string Name { get; set; }
        internal List<Entity> Entities = new List<Entity>();
        internal override string ClassName => "AcDbBlockTableRecord";
        public ObjectId AppendEntity(Entity entity)
        {
            if (entity.Database != Database) Database.Add(entity);
            entity.Owner = this;
            Entities.Add(entity);
            if (entity is BlockReference br)
                foreach (var a in br.AttributeCollection.Items) if (a.Database != Database) Database.Add(a);
            return entity.ObjectId;
        }
        public IEnumerator GetEnumerator() => Entities.Select(e => e.ObjectId).GetEnumerator();
    }

    public class LayerTableRecord : DBObject
    {
        public string Name { get; set; }
        internal override string ClassName => "AcDbLayerTableRecord";
    }

    /// <summary>A symbol table: records found by name, any case.</summary>
    public abstract class SymbolTable<T> : DBObject, IEnumerable where T : DBObject
    {
        internal List<T> Records = new List<T>();
        internal abstract string NameOf(T record);
        public bool Has(string name) => Records.Any(r => string.Equals(NameOf(r), name, StringComparison.OrdinalIgnoreCase));
        public ObjectId this[string name]
        {
            get
            {
                var r = Records.FirstOrDefault(x => string.Equals(NameOf(x), name, StringComparison.OrdinalIgnoreCase));
                if (r == null) throw new Runtime.Exception(ErrorStatus.InvalidInput);
                return r.ObjectId;
            }
        }
        public ObjectId Add(T record) { if (record.Database != Database) Database.Add(record); Records.Add(record); return record.ObjectId; }
        public IEnumerator GetEnumerator() => Records.Select(r => r.ObjectId).GetEnumerator();
    }

    public class BlockTable : SymbolTable<BlockTableRecord>
    {
        internal override string NameOf(BlockTableRecord r) => r.Name;
        internal override string ClassName => "AcDbBlockTable";
    }

    public class LayerTable : SymbolTable<LayerTableRecord>
    {
        internal override string NameOf(LayerTableRecord r) => r.Name;
        internal override string ClassName => "AcDbLayerTable";
    }

    public class Group : DBObject
    {
        public string Name { get; internal set; }
        internal List<ObjectId> Ids = new List<ObjectId>();
        internal override string ClassName => "AcDbGroup";
        public ObjectId[] GetAllEntityIds() => Ids.ToArray();
        public void Append(ObjectId id) { if (!Ids.Contains(id)) Ids.Add(id); }
        public bool Has(Entity entity) => Ids.Contains(entity.ObjectId);
    }

    public struct DBDictionaryEntry
    {
        internal DBDictionaryEntry(string key, ObjectId value) { Key = key; Value = value; }
        public string Key { get; }
        public ObjectId Value { get; }
    }

    /// <summary>The group dictionary: groups by name, any case.</summary>
    public class DBDictionary : DBObject, IEnumerable
    {
        internal List<Group> Groups = new List<Group>();
        internal override string ClassName => "AcDbDictionary";
        Group find(string key) => Groups.FirstOrDefault(g => string.Equals(g.Name, key, StringComparison.OrdinalIgnoreCase));
        public bool Contains(string key) => find(key) != null;
        public ObjectId GetAt(string key)
        {
            var g = find(key);
            if (g == null) throw new Runtime.Exception(ErrorStatus.InvalidInput);
            return g.ObjectId;
        }
        public ObjectId SetAt(string key, Group group) { group.Name = key; Database.Add(group); Groups.Add(group); return group.ObjectId; }
        public IEnumerator GetEnumerator() => Groups.Select(g => new DBDictionaryEntry(g.Name, g.ObjectId)).GetEnumerator();
    }

    public class TypedValue
    {
        public TypedValue(int typeCode, object value) { TypeCode = (short)typeCode; Value = value; }
        public short TypeCode { get; }
        public object Value { get; }
    }

    public class ResultBuffer : IEnumerable, IDisposable
    {
        readonly List<TypedValue> _values = new List<TypedValue>();
        public void Add(TypedValue value) { _values.Add(value); }
        /// <summary>The host's native buffer: the stand-in has none.</summary>
        public IntPtr UnmanagedObject => IntPtr.Zero;
        public ResultBufferEnumerator GetEnumerator() => new ResultBufferEnumerator(_values);
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
        public void Dispose() { }
    }

    public class ResultBufferEnumerator : IEnumerator
    {
        readonly List<TypedValue> _values;
        int _i = -1;
        internal ResultBufferEnumerator(List<TypedValue> values) { _values = values; }
        public TypedValue Current => _values[_i];
        object IEnumerator.Current => Current;
        public bool MoveNext() => ++_i < _values.Count;
        public void Reset() { _i = -1; }
    }

    /// <summary>Hands out the drawing's objects; changes apply at once, and a closed transaction hands out none.</summary>
    public class Transaction : IDisposable
    {
        bool _closed;
        public DBObject GetObject(ObjectId id, OpenMode mode) => GetObject(id, mode, false);
        public DBObject GetObject(ObjectId id, OpenMode mode, bool openErased)
        {
            if (_closed) throw new Runtime.Exception(ErrorStatus.NotApplicable);
            if (id.IsNull) throw new Runtime.Exception(ErrorStatus.InvalidInput);
            return id.Object;
        }
        public void AddNewlyCreatedDBObject(DBObject obj, bool add) { }
        public void Commit() { _closed = true; }
        public void Dispose() { _closed = true; }
    }

    public class TransactionManager
    {
        public Transaction StartTransaction() => new Transaction();
        public void AddNewlyCreatedDBObject(DBObject obj, bool add) { }
    }

    public static class HostApplicationServices
    {
        public static Database WorkingDatabase { get; set; }
    }

    public class Database : IDisposable
    {
        readonly Dictionary<long, DBObject> _byHandle = new Dictionary<long, DBObject>();
        long _nextHandle = 1;
        readonly BlockTable _blocks = new BlockTable();
        readonly LayerTable _layers = new LayerTable();
        readonly DBDictionary _groups = new DBDictionary();

        public Database(bool buildDefaultDrawing, bool noDocument)
        {
            // The drawing's own tables take no handle, leaving every handle to the drawing's objects.
            var model = new BlockTableRecord { Name = BlockTableRecord.ModelSpace, Database = this };
            var layer0 = new LayerTableRecord { Name = "0", Database = this };
            _blocks.Database = _layers.Database = _groups.Database = this;
            _blocks.Add(model);
            _layers.Add(layer0);
        }

        public ObjectId BlockTableId => _blocks.ObjectId;
        public ObjectId LayerTableId => _layers.ObjectId;
        public ObjectId GroupDictionaryId => _groups.ObjectId;
        public TransactionManager TransactionManager { get; } = new TransactionManager();
        /// <summary>The template art is missing, so every drawing's preview is blank.</summary>
        public Bitmap ThumbnailBitmap => new Bitmap(64, 64);
        internal BlockTableRecord ModelSpace => _blocks.Records[0];
        internal BlockTable Blocks => _blocks;
        internal LayerTable Layers => _layers;
        internal DBDictionary Groups => _groups;

        /// <summary>Gives the object a handle: its own when it has one not yet taken, else a new one above the highest.</summary>
        internal void Add(DBObject obj, long handle = 0)
        {
            if (handle == 0 || _byHandle.ContainsKey(handle)) handle = _nextHandle;
            obj.HandleValue = handle;
            obj.Database = this;
            _byHandle[handle] = obj;
            _nextHandle = Math.Max(_nextHandle, handle + 1);
        }

        internal void Reserve(long handle) { _nextHandle = Math.Max(_nextHandle, handle + 1); }

        public ObjectId GetObjectId(bool createIfNotFound, Handle handle, int identifier)
        {
            if (_byHandle.TryGetValue(handle.Value, out DBObject o)) return o.ObjectId;
            throw new Runtime.Exception(ErrorStatus.UnknownHandle);
        }

        public void ReadDwgFile(string fileName, FileShare share, bool allowCPConversion, string password)
        {
            DwgFile.Read(this, fileName);
        }

        public void ReadDwgFile(string fileName, FileOpenMode mode, bool allowCPConversion, string password)
        {
            ReadDwgFile(fileName, FileShare.Read, allowCPConversion, password);
        }

        /// <summary>Makes a block definition of the source drawing's model space.</summary>
        public ObjectId Insert(string blockName, Database source, bool preserveSourceDatabase)
        {
            var btr = new BlockTableRecord { Name = blockName };
            _blocks.Add(btr);
            foreach (var e in source.ModelSpace.Entities) btr.AppendEntity((Entity)e.Clone());
            return btr.ObjectId;
        }

        public void SaveAs(string fileName) { DwgFile.Write(this, fileName); }

        public void Dispose() { }
    }
}
