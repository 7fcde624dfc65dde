// Stand-in for the CAD host's editor (ZwSoft.ZwCAD.EditorInput): prompts take their answers as
// typed lines; a blank line is Esc, and at end of input every prompt cancels.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using ZwSoft.ZwCAD.ApplicationServices;
using ZwSoft.ZwCAD.DatabaseServices;
using ZwSoft.ZwCAD.Geometry;

namespace ZwSoft.ZwCAD.EditorInput
{
    public enum PromptStatus { None = 5000, OK = 5100, Keyword = -5005, Cancel = -5002, Error = -5001 }
    public enum SamplerStatus { OK = 0, NoChange = 1, Cancel = 2 }

    [Flags]
    public enum UserInputControls
    {
        Default = 0, NoZeroResponseAccepted = 2, NoNegativeResponseAccepted = 4, Accept3dCoordinates = 0x80,
        AnyBlankTerminatesInput = 0x100, InitialBlankTerminatesInput = 0x200, NullResponseAccepted = 0x400,
        GovernedByOrthoMode = 0x1000, UseBasePointElevation = 0x4000, GovernedByUCSDetect = 0x10000,
    }

    public abstract class PromptOptions
    {
        protected PromptOptions(string message) { Message = message; }
        public string Message { get; set; }
    }
    public class PromptPointOptions : PromptOptions { public PromptPointOptions(string message) : base(message) { } }
    public class PromptDistanceOptions : PromptOptions { public PromptDistanceOptions(string message) : base(message) { } }
    public class PromptStringOptions : PromptOptions { public PromptStringOptions(string message) : base(message) { } }
    public class PromptEntityOptions : PromptOptions
    {
        internal string RejectMessage = "";
        internal List<Type> Allowed = new List<Type>();
        public PromptEntityOptions(string message) : base(message) { }
        public void SetRejectMessage(string message) { RejectMessage = message; }
        /// <summary>
        /// exactMatch is ignored and subclasses always match here, while the host given exactMatch
        /// true accepts only that exact class.
        /// </summary>
        public void AddAllowedClass(Type type, bool exactMatch) { Allowed.Add(type); }
    }
    public class JigPromptPointOptions : PromptOptions
    {
        public JigPromptPointOptions() : base("") { }
        public Point3d BasePoint { get; set; }
        public bool UseBasePoint { get; set; }
        public UserInputControls UserInputControls { get; set; }
    }

    public class PromptResult
    {
        internal PromptResult(PromptStatus status, string text = "") { Status = status; StringResult = text; }
        public PromptStatus Status { get; }
        public string StringResult { get; }
    }
    public class PromptPointResult : PromptResult
    {
        internal PromptPointResult(PromptStatus status, Point3d value = new Point3d()) : base(status) { Value = value; }
        public Point3d Value { get; }
    }
    public class PromptDoubleResult : PromptResult
    {
        internal PromptDoubleResult(PromptStatus status, double value = 0) : base(status) { Value = value; }
        public double Value { get; }
    }
    public class PromptEntityResult : PromptResult
    {
        internal PromptEntityResult(PromptStatus status, ObjectId id = new ObjectId(), Point3d picked = new Point3d()) : base(status) { ObjectId = id; PickedPoint = picked; }
        public ObjectId ObjectId { get; }
        public Point3d PickedPoint { get; }
    }
    public class SelectionSet
    {
        readonly ObjectId[] _ids;
        internal SelectionSet(ObjectId[] ids) { _ids = ids; }
        public int Count => _ids.Length;
        public ObjectId[] GetObjectIds() => _ids;
    }
    public class PromptSelectionResult : PromptResult
    {
        internal PromptSelectionResult(SelectionSet value) : base(value.Count > 0 ? PromptStatus.OK : PromptStatus.Error) { Value = value; }
        public SelectionSet Value { get; }
    }

    /// <summary>Filters on DXF name (DxfCode.Start) and layer (DxfCode.LayerName): comma lists, any case.</summary>
    public class SelectionFilter
    {
        readonly TypedValue[] _values;
        public SelectionFilter(TypedValue[] values) { _values = values; }
        internal bool Accepts(Entity e)
        {
            foreach (var v in _values)
            {
                string[] names = Convert.ToString(v.Value).Split(',');
                string actual = v.TypeCode == (int)DxfCode.Start ? e.DxfName : v.TypeCode == (int)DxfCode.LayerName ? e.Layer : null;
                if (actual != null && !names.Any(n => string.Equals(n.Trim(), actual, StringComparison.OrdinalIgnoreCase)))
                    return false;
            }
            return true;
        }
    }

    public class JigPrompts
    {
        readonly Editor _ed;
        internal JigPrompts(Editor ed) { _ed = ed; }
        /// <summary>
        /// The base point and input controls are ignored here; the host uses them for the
        /// rubber-band line and input rules.
        /// </summary>
        public PromptPointResult AcquirePoint(JigPromptPointOptions options) => _ed.GetPoint(new PromptPointOptions(options.Message));
    }

    public abstract class Jig
    {
        protected internal abstract SamplerStatus Sampler(JigPrompts prompts);
        protected internal abstract bool Update();
    }

    public abstract class EntityJig : Jig
    {
        protected EntityJig(Entity entity) { Entity = entity; }
        protected Entity Entity { get; }
    }

    public class Editor
    {
        internal Editor(Document doc) { Document = doc; }
        public Document Document { get; }
        public Matrix3d CurrentUserCoordinateSystem { get; set; } = Matrix3d.Identity;

        public void WriteMessage(string message) { Console.Write(message); }
        /// <summary>
        /// Does nothing here; the host redraws the screen.
        /// </summary>
        public void UpdateScreen() { }

        /// <summary>Prints the prompt and reads the answer; null for Esc (a blank line or end of input).</summary>
        string ask(string message)
        {
            WriteMessage("\n" + message + ": ");
            string line = Input.ReadLine();
            return string.IsNullOrWhiteSpace(line) ? null : line.Trim();
        }

        public PromptPointResult GetPoint(PromptPointOptions options)
        {
            while (true)
            {
                string line = ask(options.Message);
                if (line == null) return new PromptPointResult(PromptStatus.Cancel);
                try { return new PromptPointResult(PromptStatus.OK, DwgFile.ParsePoint(line)); }
                catch (FormatException) { WriteMessage("\nPoint or option keyword required."); }
            }
        }

        public PromptDoubleResult GetDistance(PromptDistanceOptions options)
        {
            while (true)
            {
                string line = ask(options.Message);
                if (line == null) return new PromptDoubleResult(PromptStatus.Cancel);
                if (double.TryParse(line, NumberStyles.Float, CultureInfo.InvariantCulture, out double d))
                    return new PromptDoubleResult(PromptStatus.OK, d);
                WriteMessage("\nRequires numeric distance or two points.");
            }
        }

        public PromptResult GetString(PromptStringOptions options)
        {
            string line = ask(options.Message);
            return line == null ? new PromptResult(PromptStatus.Cancel) : new PromptResult(PromptStatus.OK, line);
        }

        /// <summary>Takes the allowed entity nearest the typed point, within 1 unit.</summary>
        public PromptEntityResult GetEntity(PromptEntityOptions options)
        {
            var p = GetPoint(new PromptPointOptions(options.Message));
            if (p.Status != PromptStatus.OK) return new PromptEntityResult(p.Status);
            Entity best = modelSpace()
                .Where(e => options.Allowed.Count == 0 || options.Allowed.Any(t => t.IsInstanceOfType(e)))
                .Where(e => e.DistanceTo(p.Value) <= 1)
                .OrderBy(e => e.DistanceTo(p.Value))
                .FirstOrDefault();
            if (best == null)
            {
                WriteMessage("\n" + options.RejectMessage);
                return new PromptEntityResult(PromptStatus.Error);
            }
            return new PromptEntityResult(PromptStatus.OK, best.ObjectId, p.Value);
        }

        IEnumerable<Entity> modelSpace() => Document.Database.ModelSpace.Entities;

        public PromptSelectionResult SelectAll(SelectionFilter filter) =>
            new PromptSelectionResult(new SelectionSet(modelSpace().Where(filter.Accepts).Select(e => e.ObjectId).ToArray()));

        public PromptSelectionResult SelectCrossingWindow(Point3d p1, Point3d p2, SelectionFilter filter)
        {
            var min = new Point3d(Math.Min(p1.X, p2.X), Math.Min(p1.Y, p2.Y), 0);
            var max = new Point3d(Math.Max(p1.X, p2.X), Math.Max(p1.Y, p2.Y), 0);
            return new PromptSelectionResult(new SelectionSet(modelSpace().Where(e => filter.Accepts(e) && e.Crosses(min, max)).Select(e => e.ObjectId).ToArray()));
        }

        /// <summary>One typed point: the jig's Sampler acquires it, then Update runs.</summary>
        public PromptResult Drag(Jig jig)
        {
            // The host calls Sampler and Update again and again while the cursor moves; here each
            // runs once.
            var status = jig.Sampler(new JigPrompts(this));
            if (status == SamplerStatus.Cancel) return new PromptResult(PromptStatus.Cancel);
            if (status == SamplerStatus.OK) jig.Update();
            return new PromptResult(PromptStatus.OK);
        }
    }
}
