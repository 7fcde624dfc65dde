// Stand-in for the CAD host's drawing files: the stand-in reads and writes drawings as UTF-8 text,
// one object a line (see README, "The drawing file").
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using ZwSoft.ZwCAD.Geometry;

namespace ZwSoft.ZwCAD.DatabaseServices
{
    internal static class DwgFile
    {
        static readonly CultureInfo inv = CultureInfo.InvariantCulture;

        internal static Point3d ParsePoint(string text)
        {
            string[] xy = text.Split(',');
            if (xy.Length < 2 || xy.Length > 3) throw new FormatException("not a point: " + text);
            return new Point3d(double.Parse(xy[0], inv), double.Parse(xy[1], inv), xy.Length == 3 ? double.Parse(xy[2], inv) : 0);
        }

        static string num(double v) => v.ToString("G15", inv);
        static string point(Point3d p) => num(p.X) + "," + num(p.Y);
        static long handle(string h) => long.Parse(h, NumberStyles.HexNumber);

        internal static void Read(Database db, string path)
        {
            BlockTableRecord owner = db.ModelSpace;
            var groups = new List<string[]>();
            int lineNo = 0;
            string[][] lines = File.ReadAllLines(path, Encoding.UTF8).Select(l => l.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries)).ToArray();
            // New objects (attributes) take handles above every handle in the file.
            foreach (string[] t in lines)
            {
                if (t.Length > 1 && (t[0] == "LINE" || t[0] == "PLINE" || t[0] == "INSERT") && long.TryParse(t[1], NumberStyles.HexNumber, inv, out long h))
                    db.Reserve(h);
            }
            foreach (string[] t in lines)
            {
                lineNo++;
                if (t.Length == 0 || t[0].StartsWith("#")) continue;
                try
                {
                    switch (t[0])
                    {
                        case "LAYER":
                            if (!db.Layers.Has(t[1])) db.Layers.Add(new LayerTableRecord { Name = t[1] });
                            break;
                        case "BLOCK":
                            owner = block(db, t[1]);
                            break;
                        case "ENDBLOCK":
                            owner = db.ModelSpace;
                            break;
                        case "GROUP":
                            groups.Add(t);
                            break;
                        case "LINE":
                            append(db, owner, t, new Line(ParsePoint(t[3]), ParsePoint(t[4])));
                            break;
                        case "PLINE":
                            var pl = new Polyline();
                            pl.Points.AddRange(t.Skip(3).Select(ParsePoint));
                            if (pl.Points.Count < 2) throw new FormatException("a polyline needs two points");
                            append(db, owner, t, pl);
                            break;
                        case "INSERT":
                            var br = new BlockReference(ParsePoint(t[4]), block(db, t[3]).ObjectId);
                            foreach (string opt in t.Skip(5))
                            {
                                if (opt.StartsWith("rotation=")) br.Rotation = double.Parse(opt.Substring(9), inv);
                                else if (opt.StartsWith("scale=")) br.ScaleFactors = new Scale3d(double.Parse(opt.Substring(6), inv));
                                else if (opt.StartsWith("@") && opt.Contains("="))
                                {
                                    int eq = opt.IndexOf('=');
                                    br.AttributeCollection.Items.Add(new AttributeReference { Tag = opt.Substring(1, eq - 1), TextString = opt.Substring(eq + 1), Position = br.Position, Layer = t[2] });
                                }
                                else throw new FormatException("unknown option " + opt);
                            }
                            append(db, owner, t, br);
                            break;
                        default:
                            throw new FormatException("unknown object " + t[0]);
                    }
                }
                catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is OverflowException)
                {
                    throw new FormatException(path + ":" + lineNo + ": " + e.Message, e);
                }
            }
            foreach (string[] g in groups)
            {
                var group = new Group();
                db.Groups.SetAt(g[1], group);
                foreach (string h in g.Skip(2)) group.Append(db.GetObjectId(false, new Handle(handle(h)), 0));
            }
        }

        static BlockTableRecord block(Database db, string name)
        {
            if (db.Blocks.Has(name)) return (BlockTableRecord)db.Blocks[name].Object;
            var btr = new BlockTableRecord { Name = name };
            db.Blocks.Add(btr);
            return btr;
        }

        static void append(Database db, BlockTableRecord owner, string[] t, Entity e)
        {
            e.Layer = t[2];
            db.Add(e, handle(t[1]));
            owner.AppendEntity(e);
        }

        internal static void Write(Database db, string path)
        {
            var sb = new StringBuilder();
            foreach (var l in db.Layers.Records.Where(r => r.Name != "0")) sb.AppendLine("LAYER " + l.Name);
            foreach (var b in db.Blocks.Records.Skip(1))
            {
                sb.AppendLine("BLOCK " + b.Name);
                foreach (var e in b.Entities) sb.AppendLine("  " + line(e));
                sb.AppendLine("ENDBLOCK");
            }
            foreach (var e in db.ModelSpace.Entities) sb.AppendLine(line(e));
            foreach (var g in db.Groups.Groups)
                sb.AppendLine(string.Join(" ", new[] { "GROUP", g.Name }.Concat(g.GetAllEntityIds().Select(i => i.Handle.ToString()))));
            File.WriteAllText(path, sb.ToString(), new UTF8Encoding(false));
        }

        static string line(Entity e)
        {
            string head = e.Handle + " " + e.Layer + " ";
            switch (e)
            {
                case Line l: return "LINE " + head + point(l.StartPoint) + " " + point(l.EndPoint);
                case Polyline p: return "PLINE " + head + string.Join(" ", p.Points.Select(point));
                case BlockReference br:
                    var s = "INSERT " + head + br.Name + " " + point(br.Position);
                    if (br.Rotation != 0) s += " rotation=" + num(br.Rotation);
                    if (br.ScaleFactors.X != 1) s += " scale=" + num(br.ScaleFactors.X);
                    foreach (var a in br.AttributeCollection.Items) s += " @" + a.Tag + "=" + a.TextString;
                    return s;
                default: throw new NotSupportedException(e.GetType().Name);
            }
        }
    }
}
