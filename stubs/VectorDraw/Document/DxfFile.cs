// Stand-in for the VectorDraw CAD engine: plain ASCII DXF (R12 layout) for the figure kinds the
// stand-in holds: LINE, POLYLINE (chains, and polyface meshes for surfaces), LWPOLYLINE (read
// only), CIRCLE, ARC, POINT, TEXT, ATTDEF, INSERT with ATTRIB, 3DFACE; layers, line types and
// blocks; extended properties as XDATA of the application VDXPROPS (name, type, value).
// Characters beyond ASCII are written as \U+XXXX. The file is turned into the drawing XML of
// DrawingFile and back, so both formats share one reader and writer of figures.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;

namespace VectorDraw
{
    /// <summary>
    /// Write builds the drawing XML with DrawingFile.ToXml and then writes it out through one
    /// shared pair action, which puts each group code right-aligned in three characters on one line
    /// and its value on the next, in the order HEADER, TABLES, BLOCKS, ENTITIES. Block origins are
    /// gathered while the blocks are written, so each INSERT's attributes can be placed in world
    /// coordinates. Read splits the lines into Records, starting a new one at each group 0, and
    /// walks them while tracking the current section and a target element: the model inside
    /// ENTITIES, or the current block between BLOCK and ENDBLK. ReadEntity also takes the VERTEX,
    /// ATTRIB and SEQEND records that follow an entity and returns the index to resume from. The
    /// finished XML then goes to DrawingFile.FromXml, and angles are converted between radians in
    /// the XML and degrees in DXF.
    /// </summary>
    internal static class DxfFile
    {
        private const string App = "VDXPROPS";
        private static readonly CultureInfo C = CultureInfo.InvariantCulture;

        // ----- Writing -----

        public static void Write(vdDocument doc, string path)
        {
            XElement root = DrawingFile.ToXml(doc);
            StringBuilder dxf = new StringBuilder();
            Action<int, object> pair = (code, value) => dxf.Append(code.ToString().PadLeft(3)).Append("\r\n").Append(Text(value)).Append("\r\n");
            pair(0, "SECTION");
            pair(2, "HEADER");
            pair(9, "$ACADVER");
            pair(1, "AC1009");
            pair(9, "$INSUNITS");
            pair(70, XmlIO.Str(root, "units", "mm") == "m" ? 6 : 4);
            pair(0, "ENDSEC");
            pair(0, "SECTION");
            pair(2, "TABLES");
            WriteTable(pair, "LTYPE", root.Element("linetypes").Elements().ToList(), e =>
            {
                pair(70, 0);
                pair(3, "");
                pair(72, 65);
                pair(73, 0);
                pair(40, 0.0);
            });
            WriteTable(pair, "LAYER", root.Element("layers").Elements().ToList(), e =>
            {
                int color = ColorIndex(e, 7);
                pair(70, (XmlIO.Bool(e, "frozen", false) ? 1 : 0) | (XmlIO.Bool(e, "lock", false) ? 4 : 0));
                pair(62, XmlIO.Bool(e, "on", true) ? color : -color);
                pair(6, XmlIO.Str(e, "linetype", "CONTINUOUS"));
                WriteXData(pair, e);
            });
            WriteTable(pair, "STYLE", new List<XElement> { new XElement("style", new XAttribute("name", "STANDARD")) }, e =>
            {
                pair(70, 0);
                pair(40, 0.0);
                pair(41, 1.0);
                pair(3, "txt");
            });
            WriteTable(pair, "APPID", new List<XElement> { new XElement("appid", new XAttribute("name", App)) }, e => pair(70, 0));
            pair(0, "ENDSEC");
            Dictionary<string, gPoint> origins = new Dictionary<string, gPoint>(StringComparer.OrdinalIgnoreCase);
            pair(0, "SECTION");
            pair(2, "BLOCKS");
            foreach (XElement block in root.Element("blocks").Elements())
            {
                string name = XmlIO.Str(block, "name", "");
                origins[name] = XmlIO.Pt(block, "origin");
                pair(0, "BLOCK");
                pair(8, "0");
                pair(2, name);
                pair(70, block.Elements("attribdef").Any() ? 2 : 0);
                Point(pair, 10, origins[name]);
                pair(3, name);
                WriteXData(pair, block);
                foreach (XElement figure in block.Elements())
                {
                    WriteEntity(pair, figure, origins);
                }
                pair(0, "ENDBLK");
                pair(8, "0");
            }
            pair(0, "ENDSEC");
            pair(0, "SECTION");
            pair(2, "ENTITIES");
            foreach (XElement figure in root.Element("model").Elements())
            {
                WriteEntity(pair, figure, origins);
            }
            pair(0, "ENDSEC");
            pair(0, "EOF");
            File.WriteAllText(path, dxf.ToString(), Encoding.ASCII);
        }

        private static string Text(object value)
        {
            if (value is double d)
            {
                return d.ToString("R", C);
            }
            StringBuilder text = new StringBuilder();
            foreach (char c in Convert.ToString(value, C))
            {
                text.Append(c < 128 ? c.ToString() : "\\U+" + ((int)c).ToString("X4"));
            }
            return text.ToString();
        }

        private static void WriteTable(Action<int, object> pair, string type, List<XElement> items, Action<XElement> body)
        {
            pair(0, "TABLE");
            pair(2, type);
            pair(70, items.Count);
            foreach (XElement e in items)
            {
                pair(0, type);
                pair(2, XmlIO.Str(e, "name", ""));
                body(e);
            }
            pair(0, "ENDTAB");
        }

        private static void Point(Action<int, object> pair, int code, gPoint p)
        {
            pair(code, p.x);
            pair(code + 10, p.y);
            pair(code + 20, p.z);
        }

        /// <summary>
        /// The start of a VERTEX of a POLYLINE on the layer of <paramref name="e"/>.
        /// </summary>
        private static void Vertex(Action<int, object> pair, XElement e, gPoint p)
        {
            pair(0, "VERTEX");
            pair(8, XmlIO.Str(e, "layer", "0"));
            Point(pair, 10, p);
        }

        /// <summary>
        /// The palette index of a colour attribute ("7", "256", "#RRGGBB/alpha"); a true colour is
        /// written by layer.
        /// </summary>
        private static int ColorIndex(XElement e, int def)
        {
            string text = XmlIO.Str(e, "color", null)?.Split('/')[0];
            return text == null || text.StartsWith("#") ? def : int.Parse(text, C);
        }

        private static void WriteXData(Action<int, object> pair, XElement e)
        {
            List<XElement> xps = e.Elements("xp").ToList();
            if (xps.Count > 0)
            {
                pair(1001, App);
                foreach (XElement xp in xps)
                {
                    pair(1000, XmlIO.Str(xp, "name", ""));
                    pair(1000, XmlIO.Str(xp, "type", "string"));
                    pair(1000, xp.Value);
                }
            }
        }

        private static void Start(Action<int, object> pair, string type, XElement e)
        {
            pair(0, type);
            pair(8, XmlIO.Str(e, "layer", "0"));
            if (e.Attribute("linetype") != null)
            {
                pair(6, XmlIO.Str(e, "linetype", ""));
            }
            int color = ColorIndex(e, 256);
            if (color != 256)
            {
                pair(62, color);
            }
        }

        private static void WriteText(Action<int, object> pair, XElement e, gPoint position, double height, double rotation)
        {
            string h = XmlIO.Str(e, "hjust", "left"), v = XmlIO.Str(e, "vjust", "baseline");
            Point(pair, 10, position);
            pair(40, height);
            pair(1, XmlIO.Str(e, "text", ""));
            pair(50, rotation * 180 / Math.PI);
            pair(72, h == "center" ? 1 : h == "right" ? 2 : 0);
            if (h != "left" || v != "baseline")
            {
                Point(pair, 11, position);
            }
        }

        private static void WriteEntity(Action<int, object> pair, XElement e, Dictionary<string, gPoint> origins)
        {
            List<gPoint> points = XmlIO.Points(e);
            string vjust = XmlIO.Str(e, "vjust", "baseline");
            int vcode = vjust == "top" ? 3 : vjust == "bottom" ? 1 : 0;
            switch (e.Name.LocalName)
            {
                case "line":
                    Start(pair, "LINE", e);
                    Point(pair, 10, XmlIO.Pt(e, "start"));
                    Point(pair, 11, XmlIO.Pt(e, "end"));
                    WriteXData(pair, e);
                    break;
                case "polyline":
                case "rect":
                    Start(pair, "POLYLINE", e);
                    pair(66, 1);
                    Point(pair, 10, new gPoint());
                    pair(70, (XmlIO.Bool(e, "closed", e.Name == "rect") ? 1 : 0) | 8);
                    WriteXData(pair, e);
                    foreach (gPoint p in points)
                    {
                        Vertex(pair, e, p);
                        pair(70, 32);
                    }
                    pair(0, "SEQEND");
                    pair(8, XmlIO.Str(e, "layer", "0"));
                    break;
                case "polyface":
                    List<XElement> faces = e.Elements("f").ToList();
                    Start(pair, "POLYLINE", e);
                    pair(66, 1);
                    Point(pair, 10, new gPoint());
                    pair(70, 64);
                    pair(71, points.Count);
                    pair(72, faces.Count);
                    WriteXData(pair, e);
                    foreach (gPoint p in points)
                    {
                        Vertex(pair, e, p);
                        pair(70, 192);
                    }
                    foreach (XElement f in faces)
                    {
                        int[] n = f.Value.Split(new[] { ' ', '\t', ',' }, StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToArray();
                        Vertex(pair, e, new gPoint());
                        if (n.Length > 4 && n[4] > 0)
                        {
                            pair(62, n[4]);
                        }
                        pair(70, 128);
                        for (int j = 0; j < 4 && j < n.Length; j++)
                        {
                            pair(71 + j, n[j]);
                        }
                    }
                    pair(0, "SEQEND");
                    pair(8, XmlIO.Str(e, "layer", "0"));
                    break;
                case "circle":
                case "arc":
                    Start(pair, e.Name == "arc" ? "ARC" : "CIRCLE", e);
                    Point(pair, 10, XmlIO.Pt(e, "center"));
                    pair(40, XmlIO.Num(e, "radius", 0));
                    if (e.Name == "arc")
                    {
                        pair(50, XmlIO.Num(e, "start", 0) * 180 / Math.PI);
                        pair(51, XmlIO.Num(e, "end", 0) * 180 / Math.PI);
                    }
                    WriteXData(pair, e);
                    break;
                case "point":
                    Start(pair, "POINT", e);
                    Point(pair, 10, XmlIO.Pt(e, "position"));
                    WriteXData(pair, e);
                    break;
                case "text":
                    Start(pair, "TEXT", e);
                    WriteText(pair, e, XmlIO.Pt(e, "position"), XmlIO.Num(e, "height", 1), XmlIO.Num(e, "rotation", 0));
                    pair(73, vcode);
                    WriteXData(pair, e);
                    break;
                case "attribdef":
                    Start(pair, "ATTDEF", e);
                    WriteText(pair, e, XmlIO.Pt(e, "position"), XmlIO.Num(e, "height", 1), XmlIO.Num(e, "rotation", 0));
                    pair(3, XmlIO.Str(e, "tag", ""));
                    pair(2, XmlIO.Str(e, "tag", ""));
                    pair(70, XmlIO.Bool(e, "visible", true) ? 0 : 1);
                    pair(74, vcode);
                    WriteXData(pair, e);
                    break;
                case "face3d":
                    Start(pair, "3DFACE", e);
                    for (int i = 0; i < 4; i++)
                    {
                        Point(pair, 10 + i, points.Count == 0 ? new gPoint() : points[Math.Min(i, points.Count - 1)]);
                    }
                    WriteXData(pair, e);
                    break;
                case "insert":
                    WriteInsert(pair, e, origins);
                    break;
            }
        }

        private static void WriteInsert(Action<int, object> pair, XElement e, Dictionary<string, gPoint> origins)
        {
            string block = XmlIO.Str(e, "block", "");
            gPoint position = XmlIO.Pt(e, "position");
            gPoint scale = e.Attribute("scale") == null ? new gPoint(1, 1, 1) : XmlIO.Pt(e, "scale");
            double rotation = XmlIO.Num(e, "rotation", 0);
            List<XElement> attribs = e.Elements("attrib").ToList();
            Start(pair, "INSERT", e);
            if (attribs.Count > 0)
            {
                pair(66, 1);
            }
            pair(2, block);
            Point(pair, 10, position);
            pair(41, scale.x);
            pair(42, scale.y);
            pair(43, scale.z);
            pair(50, rotation * 180 / Math.PI);
            WriteXData(pair, e);
            if (attribs.Count == 0)
            {
                return;
            }
            gPoint origin = origins.TryGetValue(block, out gPoint o) ? o : new gPoint();
            foreach (XElement a in attribs)
            {
                gPoint local = XmlIO.Pt(a, "position");
                double dx = (local.x - origin.x) * scale.x, dy = (local.y - origin.y) * scale.y;
                gPoint world = new gPoint(position.x + dx * Math.Cos(rotation) - dy * Math.Sin(rotation),
                    position.y + dx * Math.Sin(rotation) + dy * Math.Cos(rotation), position.z + (local.z - origin.z) * scale.z);
                string vjust = XmlIO.Str(a, "vjust", "baseline");
                Start(pair, "ATTRIB", a);
                WriteText(pair, a, world, XmlIO.Num(a, "height", 1) * Math.Abs(scale.y), XmlIO.Num(a, "rotation", 0) + rotation);
                pair(2, XmlIO.Str(a, "tag", ""));
                pair(70, XmlIO.Bool(a, "visible", true) ? 0 : 1);
                pair(74, vjust == "top" ? 3 : vjust == "bottom" ? 1 : 0);
            }
            pair(0, "SEQEND");
            pair(8, XmlIO.Str(e, "layer", "0"));
        }

        // ----- Reading -----

        /// <summary>
        /// One DXF object: its type (the value of group 0) and its groups in order.
        /// </summary>
        private class Record
        {
            public string Type;
            public readonly List<KeyValuePair<int, string>> Groups = new List<KeyValuePair<int, string>>();

            public string Get(int code, string def = null)
            {
                foreach (var g in Groups)
                {
                    if (g.Key == code)
                    {
                        return g.Value;
                    }
                }
                return def;
            }

            public double Num(int code, double def = 0)
            {
                string v = Get(code);
                return v == null ? def : double.Parse(v, C);
            }

            public int Int(int code, int def = 0)
            {
                string v = Get(code);
                return v == null ? def : (int)double.Parse(v, C);
            }

            public gPoint Pt(int code)
            {
                return new gPoint(Num(code), Num(code + 10), Num(code + 20));
            }
        }

        public static void Read(vdDocument doc, string path)
        {
            List<Record> records = new List<Record>();
            string[] lines = File.ReadAllLines(path, Encoding.Default);
            for (int i = 0; i + 1 < lines.Length; i += 2)
            {
                int code = int.Parse(lines[i].Trim(), C);
                string value = Unescape(lines[i + 1].Trim());
                if (code == 0)
                {
                    records.Add(new Record { Type = value });
                }
                else if (records.Count > 0)
                {
                    records[records.Count - 1].Groups.Add(new KeyValuePair<int, string>(code, value));
                }
            }
            XElement root = new XElement("drawing", new XElement("linetypes"), new XElement("layers"), new XElement("blocks"), new XElement("model"));
            Dictionary<string, gPoint> origins = new Dictionary<string, gPoint>(StringComparer.OrdinalIgnoreCase);
            string section = null;
            XElement target = null;
            for (int i = 0; i < records.Count; i++)
            {
                Record r = records[i];
                switch (r.Type)
                {
                    case "SECTION":
                        section = r.Get(2);
                        target = section == "ENTITIES" ? root.Element("model") : null;
                        if (section == "HEADER")
                        {
                            int at = r.Groups.FindIndex(g => g.Key == 9 && g.Value == "$INSUNITS");
                            if (at >= 0 && at + 1 < r.Groups.Count && r.Groups[at + 1].Value == "6")
                            {
                                root.SetAttributeValue("units", "m");
                            }
                        }
                        break;
                    case "LAYER":
                        if (section == "TABLES")
                        {
                            int color = r.Int(62, 7);
                            XElement layer = new XElement("layer", new XAttribute("name", r.Get(2, "0")), new XAttribute("color", Math.Abs(color)));
                            layer.SetAttributeValue("frozen", (r.Int(70) & 1) != 0 ? "true" : null);
                            layer.SetAttributeValue("lock", (r.Int(70) & 4) != 0 ? "true" : null);
                            layer.SetAttributeValue("on", color < 0 ? "false" : null);
                            layer.SetAttributeValue("linetype", r.Get(6));
                            ReadXData(r, layer);
                            root.Element("layers").Add(layer);
                        }
                        break;
                    case "LTYPE":
                        if (section == "TABLES")
                        {
                            root.Element("linetypes").Add(new XElement("linetype", new XAttribute("name", r.Get(2, ""))));
                        }
                        break;
                    case "BLOCK":
                        target = new XElement("block", new XAttribute("name", r.Get(2, "")));
                        origins[r.Get(2, "")] = r.Pt(10);
                        XmlIO.Set(target, "origin", r.Pt(10));
                        ReadXData(r, target);
                        root.Element("blocks").Add(target);
                        break;
                    case "ENDBLK":
                        target = null;
                        break;
                    default:
                        if (target != null)
                        {
                            i = ReadEntity(records, i, target, origins);
                        }
                        break;
                }
            }
            // Line types the layers name but the file lacks are added, so every name resolves.
            foreach (XElement layer in root.Element("layers").Elements())
            {
                string type = XmlIO.Str(layer, "linetype", null);
                if (type != null && !root.Element("linetypes").Elements().Any(t => string.Equals(XmlIO.Str(t, "name", ""), type, StringComparison.OrdinalIgnoreCase)))
                {
                    root.Element("linetypes").Add(new XElement("linetype", new XAttribute("name", type)));
                }
            }
            DrawingFile.FromXml(doc, root);
        }

        private static string Unescape(string value)
        {
            StringBuilder text = new StringBuilder();
            for (int i = 0; i < value.Length; i++)
            {
                if (i + 7 <= value.Length && string.Compare(value, i, "\\U+", 0, 3, StringComparison.OrdinalIgnoreCase) == 0
                    && int.TryParse(value.Substring(i + 3, 4), NumberStyles.HexNumber, C, out int code))
                {
                    text.Append((char)code);
                    i += 6;
                }
                else
                {
                    text.Append(value[i]);
                }
            }
            return text.ToString();
        }

        private static void ReadXData(Record r, XElement e)
        {
            int at = r.Groups.FindIndex(g => g.Key == 1001 && g.Value == App);
            for (int i = at + 1; at >= 0 && i + 2 < r.Groups.Count && r.Groups[i].Key == 1000; i += 3)
            {
                e.Add(new XElement("xp", new XAttribute("name", r.Groups[i].Value), new XAttribute("type", r.Groups[i + 1].Value), r.Groups[i + 2].Value));
            }
        }

        private static XElement Common(string name, Record r)
        {
            XElement e = new XElement(name, new XAttribute("layer", r.Get(8, "0")));
            e.SetAttributeValue("linetype", r.Get(6));
            int color = r.Int(62, 256);
            if (color != 256)
            {
                e.SetAttributeValue("color", color);
            }
            ReadXData(r, e);
            return e;
        }

        private static void ReadText(Record r, XElement e, gPoint position, int vcode)
        {
            int h = r.Int(72);
            if (h != 0 || vcode != 0)
            {
                position = r.Pt(11);
            }
            XmlIO.Set(e, "position", position);
            XmlIO.Set(e, "height", r.Num(40, 1));
            XmlIO.Set(e, "rotation", r.Num(50) * Math.PI / 180);
            e.SetAttributeValue("text", r.Get(1, ""));
            e.SetAttributeValue("hjust", h == 1 || h == 4 ? "center" : h == 2 ? "right" : null);
            e.SetAttributeValue("vjust", vcode == 3 ? "top" : vcode == 1 ? "bottom" : null);
        }

        /// <summary>
        /// Adds the figure that starts at record <paramref name="i"/> (with its vertices or
        /// attributes) to <paramref name="target"/>; returns the index of its last record.
        /// </summary>
        private static int ReadEntity(List<Record> records, int i, XElement target, Dictionary<string, gPoint> origins)
        {
            Record r = records[i];
            XElement e = null;
            switch (r.Type)
            {
                case "LINE":
                    e = Common("line", r);
                    XmlIO.Set(e, "start", r.Pt(10));
                    XmlIO.Set(e, "end", r.Pt(11));
                    break;
                case "LWPOLYLINE":
                    e = Common("polyline", r);
                    e.SetAttributeValue("closed", (r.Int(70) & 1) != 0 ? "true" : null);
                    List<double> xs = r.Groups.Where(g => g.Key == 10).Select(g => double.Parse(g.Value, C)).ToList();
                    List<double> ys = r.Groups.Where(g => g.Key == 20).Select(g => double.Parse(g.Value, C)).ToList();
                    for (int k = 0; k < xs.Count && k < ys.Count; k++)
                    {
                        e.Add(new XElement("p", XmlIO.Pt(new gPoint(xs[k], ys[k], r.Num(38)))));
                    }
                    break;
                case "POLYLINE":
                    bool mesh = (r.Int(70) & 64) != 0;
                    e = Common(mesh ? "polyface" : "polyline", r);
                    if (!mesh)
                    {
                        e.SetAttributeValue("closed", (r.Int(70) & 1) != 0 ? "true" : null);
                    }
                    double elevation = r.Num(30);
                    List<XElement> faces = new List<XElement>();
                    while (i + 1 < records.Count && records[i + 1].Type == "VERTEX")
                    {
                        Record v = records[++i];
                        int flags = v.Int(70);
                        if (mesh && (flags & 128) != 0 && (flags & 64) == 0)
                        {
                            faces.Add(new XElement("f", v.Int(71) + " " + v.Int(72) + " " + v.Int(73) + " " + v.Int(74) + " " + v.Int(62, -1)));
                        }
                        else
                        {
                            gPoint p = v.Pt(10);
                            if ((r.Int(70) & 8) == 0 && !mesh)
                            {
                                p.z = elevation;
                            }
                            e.Add(new XElement("p", XmlIO.Pt(p)));
                        }
                    }
                    faces.ForEach(f => e.Add(f));
                    if (i + 1 < records.Count && records[i + 1].Type == "SEQEND")
                    {
                        i++;
                    }
                    break;
                case "CIRCLE":
                case "ARC":
                    e = Common(r.Type == "ARC" ? "arc" : "circle", r);
                    XmlIO.Set(e, "center", r.Pt(10));
                    XmlIO.Set(e, "radius", r.Num(40));
                    if (r.Type == "ARC")
                    {
                        XmlIO.Set(e, "start", r.Num(50) * Math.PI / 180);
                        XmlIO.Set(e, "end", r.Num(51) * Math.PI / 180);
                    }
                    break;
                case "POINT":
                    e = Common("point", r);
                    XmlIO.Set(e, "position", r.Pt(10));
                    break;
                case "TEXT":
                    e = Common("text", r);
                    ReadText(r, e, r.Pt(10), r.Int(73));
                    break;
                case "ATTDEF":
                    e = Common("attribdef", r);
                    ReadText(r, e, r.Pt(10), r.Int(74));
                    e.SetAttributeValue("tag", r.Get(2, ""));
                    e.SetAttributeValue("visible", (r.Int(70) & 1) != 0 ? "false" : null);
                    break;
                case "3DFACE":
                    e = Common("face3d", r);
                    List<gPoint> corners = new List<gPoint> { r.Pt(10), r.Pt(11), r.Pt(12), r.Pt(13) };
                    if (corners[3].AreEqual(corners[2], 0))
                    {
                        corners.RemoveAt(3);
                    }
                    XmlIO.AddPoints(e, corners);
                    break;
                case "INSERT":
                    e = Common("insert", r);
                    string block = r.Get(2, "");
                    gPoint position = r.Pt(10);
                    gPoint scale = new gPoint(r.Num(41, 1), r.Num(42, 1), r.Num(43, 1));
                    double rotation = r.Num(50) * Math.PI / 180;
                    e.SetAttributeValue("block", block);
                    XmlIO.Set(e, "position", position);
                    e.SetAttributeValue("scale", XmlIO.Pt(scale));
                    XmlIO.Set(e, "rotation", rotation);
                    gPoint origin = origins.TryGetValue(block, out gPoint o) ? o : new gPoint();
                    while (i + 1 < records.Count && records[i + 1].Type == "ATTRIB")
                    {
                        Record a = records[++i];
                        XElement attrib = Common("attrib", a);
                        ReadText(a, attrib, a.Pt(10), a.Int(74));
                        attrib.SetAttributeValue("position", XmlIO.Pt(vdInsert.ToBlock(XmlIO.Pt(attrib, "position"), origin, position, scale, rotation)));
                        XmlIO.Set(attrib, "height", XmlIO.Num(attrib, "height", 1) / Math.Max(Math.Abs(scale.y), 1e-12));
                        XmlIO.Set(attrib, "rotation", XmlIO.Num(attrib, "rotation", 0) - rotation);
                        attrib.SetAttributeValue("tag", a.Get(2, ""));
                        attrib.SetAttributeValue("visible", (a.Int(70) & 1) != 0 ? "false" : null);
                        e.Add(attrib);
                    }
                    if (i + 1 < records.Count && records[i + 1].Type == "SEQEND")
                    {
                        i++;
                    }
                    break;
            }
            if (e != null)
            {
                target.Add(e);
            }
            return i;
        }
    }
}
