// Stand-in for the VectorDraw CAD engine: small helpers that read and write numbers, points and
// point lists in the drawing XML (.vdml/.vdcl). Numbers use the invariant culture; a point is
// written "x y z".
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml.Linq;
using VectorDraw.Geometry;

namespace VectorDraw
{
    internal static class XmlIO
    {
        private static readonly CultureInfo C = CultureInfo.InvariantCulture;

        public static string Num(double d)
        {
            return d.ToString("R", C);
        }

        public static string Pt(gPoint p)
        {
            return Num(p.x) + " " + Num(p.y) + " " + Num(p.z);
        }

        public static gPoint Pt(string s)
        {
            string[] f = s.Split(new[] { ' ', ',', '\t', '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries);
            return new gPoint(double.Parse(f[0], C), double.Parse(f[1], C), f.Length > 2 ? double.Parse(f[2], C) : 0.0);
        }

        public static void Set(XElement e, string name, double value)
        {
            e.SetAttributeValue(name, Num(value));
        }

        public static void Set(XElement e, string name, gPoint value)
        {
            e.SetAttributeValue(name, Pt(value));
        }

        public static double Num(XElement e, string name, double def)
        {
            XAttribute a = e.Attribute(name);
            return a == null ? def : double.Parse(a.Value, C);
        }

        public static int Int(XElement e, string name, int def)
        {
            XAttribute a = e.Attribute(name);
            return a == null ? def : int.Parse(a.Value, C);
        }

        public static bool Bool(XElement e, string name, bool def)
        {
            XAttribute a = e.Attribute(name);
            return a == null ? def : a.Value == "1" || a.Value.Equals("true", StringComparison.OrdinalIgnoreCase);
        }

        public static string Str(XElement e, string name, string def)
        {
            XAttribute a = e.Attribute(name);
            return a == null ? def : a.Value;
        }

        /// <summary>
        /// The point in attribute <paramref name="name"/>, or (0,0,0) when it is missing.
        /// </summary>
        public static gPoint Pt(XElement e, string name)
        {
            XAttribute a = e.Attribute(name);
            return a == null ? new gPoint() : Pt(a.Value);
        }

        /// <summary>
        /// Writes each point as a child &lt;p&gt;x y z&lt;/p&gt;.
        /// </summary>
        public static void AddPoints(XElement e, IEnumerable<gPoint> points)
        {
            foreach (gPoint p in points)
            {
                e.Add(new XElement("p", Pt(p)));
            }
        }

        public static List<gPoint> Points(XElement e)
        {
            List<gPoint> list = new List<gPoint>();
            foreach (XElement p in e.Elements("p"))
            {
                list.Add(Pt(p.Value));
            }
            return list;
        }
    }
}
