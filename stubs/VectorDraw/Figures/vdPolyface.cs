// Stand-in for the VectorDraw CAD engine: vdPolyface, the triangulated surface (TIN) of the ground
// module: a vertex list and a face list of five numbers per face (four 1-based vertex indices,
// negative for a hidden edge, then a colour), and vd3DFace, a single face of up to four corners.
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdObjects;

namespace VectorDraw.Professional.vdFigures
{
    public class vdPolyface : vdEntity
    {
        private gPoints vertexList = new gPoints();
        private Int32Array faceList = new Int32Array();

        /// <summary>
        /// The vertices. Setting stores a copy of the list and its points.
        /// </summary>
        public gPoints VertexList
        {
            get { return vertexList; }
            set { Touch(); vertexList = value == null ? new gPoints() : (gPoints)value.Clone(); }
        }

        /// <summary>
        /// Five numbers per face: four 1-based vertex indices (negative: the edge from that vertex
        /// is hidden; a triangle repeats its first vertex or gives 0) and the colour (-1 = by the
        /// figure). Setting stores a copy.
        /// </summary>
        public Int32Array FaceList
        {
            get { return faceList; }
            set
            {
                Touch();
                faceList = new Int32Array();
                if (value != null)
                {
                    faceList.AddRange(value);
                }
            }
        }

        /// <summary>
        /// Display only: the stand-in draws the surface as its edges.
        /// </summary>
        public ElevatedGradientColors GradientColors { get; set; }

        public void AddFaceItem(int v1, int v2, int v3, int v4, int color)
        {
            Touch();
            AddFace(v1, v2, v3, v4, color);
        }

        private void AddFace(int v1, int v2, int v3, int v4, int color)
        {
            faceList.AddItem(v1);
            faceList.AddItem(v2);
            faceList.AddItem(v3);
            faceList.AddItem(v4);
            faceList.AddItem(color);
        }

        /// <summary>
        /// The 0-based vertex indices of each face's corners (three for a triangle, four for a
        /// quadrilateral); faces naming a missing vertex are left out.
        /// </summary>
        private IEnumerable<int[]> Faces()
        {
            for (int k = 0; k + 4 < faceList.Count; k += 5)
            {
                List<int> corners = new List<int>(4);
                for (int j = 0; j < 4; j++)
                {
                    int index = Math.Abs(faceList[k + j]) - 1;
                    if (index >= 0 && !corners.Contains(index))
                    {
                        corners.Add(index);
                    }
                }
                if (corners.Count >= 3 && corners.TrueForAll(i => i < vertexList.Count))
                {
                    yield return corners.ToArray();
                }
            }
        }

        /// <summary>
        /// The faces as triangles (a quadrilateral gives two). The corners are copies of the
        /// vertices, shared by the triangles that meet at a vertex.
        /// </summary>
        public gTriangles GetTriangles()
        {
            gPoints points = (gPoints)vertexList.Clone();
            gTriangles triangles = new gTriangles();
            foreach (int[] f in Faces())
            {
                triangles.AddItem(new gTriangle(points[f[0]], points[f[1]], points[f[2]]));
                if (f.Length == 4)
                {
                    triangles.AddItem(new gTriangle(points[f[0]], points[f[2]], points[f[3]]));
                }
            }
            return triangles;
        }

        /// <summary>
        /// Adds the triangles as faces, reusing a vertex wherever one with the same coordinates is
        /// already in the list.
        /// </summary>
        public void MergeTriangles(gTriangles triangles)
        {
            Touch();
            Dictionary<(double, double, double), int> index = new Dictionary<(double, double, double), int>();
            for (int i = 0; i < vertexList.Count; i++)
            {
                index[Key(vertexList[i])] = i + 1;
            }
            foreach (gTriangle t in triangles)
            {
                int[] corners = new int[3];
                gPoint[] points = { t.P1, t.P2, t.P3 };
                for (int j = 0; j < 3; j++)
                {
                    var key = Key(points[j]);
                    if (!index.TryGetValue(key, out corners[j]))
                    {
                        vertexList.Add(new gPoint(points[j]));
                        corners[j] = index[key] = vertexList.Count;
                    }
                }
                AddFace(corners[0], corners[1], corners[2], corners[0], -1);
            }
        }

        private static (double, double, double) Key(gPoint p)
        {
            return (p.x, p.y, p.z);
        }

        /// <summary>
        /// Merges vertices with the same coordinates and drops the vertices no face uses.
        /// </summary>
        public void ClearVerticies()
        {
            Renumber(true);
        }

        /// <summary>
        /// Drops the vertices no face uses.
        /// </summary>
        public void ClearUnusedVerticies()
        {
            Renumber(false);
        }

        private void Renumber(bool mergeEqual)
        {
            Touch();
            gPoints kept = new gPoints();
            Dictionary<int, int> map = new Dictionary<int, int>();
            Dictionary<(double, double, double), int> byPlace = new Dictionary<(double, double, double), int>();
            for (int k = 0; k + 4 < faceList.Count; k += 5)
            {
                for (int j = 0; j < 4; j++)
                {
                    int old = Math.Abs(faceList[k + j]);
                    if (old == 0 || old > vertexList.Count || map.ContainsKey(old))
                    {
                        continue;
                    }
                    var key = mergeEqual ? Key(vertexList[old - 1]) : (old, 0.0, double.NaN);
                    if (!byPlace.TryGetValue(key, out int now))
                    {
                        kept.Add(vertexList[old - 1]);
                        now = byPlace[key] = kept.Count;
                    }
                    map[old] = now;
                }
            }
            for (int k = 0; k + 4 < faceList.Count; k += 5)
            {
                for (int j = 0; j < 4; j++)
                {
                    int old = faceList[k + j];
                    if (old != 0 && map.TryGetValue(Math.Abs(old), out int now))
                    {
                        faceList[k + j] = old < 0 ? -now : now;
                    }
                }
            }
            vertexList = kept;
        }

        public override Box BoundingBox
        {
            get
            {
                Box box = new Box();
                foreach (gPoint p in vertexList)
                {
                    box.AddPoint(p);
                }
                return box;
            }
        }

        /// <summary>
        /// The visible edges of each face.
        /// </summary>
        internal override void AddWires(List<gPoint[]> wires)
        {
            for (int k = 0; k + 4 < faceList.Count; k += 5)
            {
                for (int j = 0; j < 4; j++)
                {
                    int a = faceList[k + j], b = faceList[k + (j + 1) % 4];
                    if (a > 0 && b != 0 && a <= vertexList.Count && Math.Abs(b) <= vertexList.Count && a != Math.Abs(b))
                    {
                        wires.Add(new[] { vertexList[a - 1], vertexList[Math.Abs(b) - 1] });
                    }
                }
            }
        }

        /// <summary>
        /// Zero on the surface (in plan), otherwise the distance to the nearest edge.
        /// </summary>
        internal override double PickDistance(gPoint p)
        {
            foreach (int[] f in Faces())
            {
                for (int t = 1; t + 1 < f.Length; t++)
                {
                    if (InTriangle(p, vertexList[f[0]], vertexList[f[t]], vertexList[f[t + 1]]))
                    {
                        return 0;
                    }
                }
            }
            return base.PickDistance(p);
        }

        private static bool InTriangle(gPoint p, gPoint a, gPoint b, gPoint c)
        {
            double d1 = (b.x - a.x) * (p.y - a.y) - (b.y - a.y) * (p.x - a.x);
            double d2 = (c.x - b.x) * (p.y - b.y) - (c.y - b.y) * (p.x - b.x);
            double d3 = (a.x - c.x) * (p.y - c.y) - (a.y - c.y) * (p.x - c.x);
            return (d1 >= 0 && d2 >= 0 && d3 >= 0) || (d1 <= 0 && d2 <= 0 && d3 <= 0);
        }

        internal override void Transform(Func<gPoint, gPoint> f)
        {
            vertexList = new gPoints(vertexList.ConvertAll(p => f(p)));
        }

        internal override string XmlName
        {
            get { return "polyface"; }
        }

        /// <summary>
        /// Vertices as &lt;p&gt;x y z&lt;/p&gt;, faces as &lt;f&gt;i1 i2 i3 i4 colour&lt;/f&gt;.
        /// </summary>
        internal override void Save(XElement e)
        {
            base.Save(e);
            XmlIO.AddPoints(e, vertexList);
            for (int k = 0; k + 4 < faceList.Count; k += 5)
            {
                e.Add(new XElement("f", faceList[k] + " " + faceList[k + 1] + " " + faceList[k + 2] + " " + faceList[k + 3] + " " + faceList[k + 4]));
            }
        }

        internal override void Load(XElement e)
        {
            base.Load(e);
            vertexList = new gPoints(XmlIO.Points(e));
            faceList = new Int32Array();
            foreach (XElement f in e.Elements("f"))
            {
                string[] numbers = f.Value.Split(new[] { ' ', '\t', ',' }, StringSplitOptions.RemoveEmptyEntries);
                for (int j = 0; j < 5; j++)
                {
                    faceList.AddItem(j < numbers.Length ? int.Parse(numbers[j]) : j == 4 ? -1 : 0);
                }
            }
        }
    }

    /// <summary>
    /// A single face of three or four corners.
    /// </summary>
    public class vd3DFace : vdEntity
    {
        private gPoints vertexList = new gPoints();

        public gPoints VertexList
        {
            get { return vertexList; }
        }

        internal override void AddWires(List<gPoint[]> wires)
        {
            if (vertexList.Count > 0)
            {
                gPoints wire = new gPoints(vertexList);
                wire.Add(vertexList[0]);
                wires.Add(wire.ToArray());
            }
        }

        internal override void Transform(Func<gPoint, gPoint> f)
        {
            vertexList = new gPoints(vertexList.ConvertAll(p => f(p)));
        }

        internal override string XmlName
        {
            get { return "face3d"; }
        }

        internal override void Save(XElement e)
        {
            base.Save(e);
            XmlIO.AddPoints(e, vertexList);
        }

        internal override void Load(XElement e)
        {
            base.Load(e);
            vertexList = new gPoints(XmlIO.Points(e));
        }
    }
}
