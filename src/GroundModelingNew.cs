using System;
using System.Collections.Generic;
using VectorDraw.Geometry;

namespace mm
{
    /// <summary>
    /// Embeds breaklines into a triangulated surface: each two-point segment is made into triangle
    /// edges by flipping the edges it crosses, and by splitting edges where flipping cannot do it.
    /// </summary>
    internal static class GroundModelingNew
    {
        /// <summary>
        /// How much of a segment RegionEmbed2New made into triangle edges.
        /// </summary>
        public enum FlipResult
        {
            None,
            Some,
            All
        }

        /// <summary>One millimetre in drawing units, set by UpdateEpsilon.</summary>
        public static double Millimeter = 0.001;

        /// <summary>The geometric tolerance in drawing units, a thousandth of a millimetre.</summary>
        public static double Epsilon = 0.000001;

        // Breakline edges already embedded in the triangle set fixedOwner, keyed by their end
        // coordinates. A later segment that crosses one splits it instead of flipping it away.
        private static gTriangles fixedOwner;
        private static HashSet<Tuple<double, double, double, double>> fixedEdges = new HashSet<Tuple<double, double, double, double>>();

        /// <summary>
        /// Sets Millimeter and Epsilon from the drawing units. GroundModeling.Epsilon gets the same
        /// tolerance as GroundModeling.Begin would give it, since its predicates are used here.
        /// </summary>
        public static void UpdateEpsilon(MasterForm master)
        {
            Millimeter = Utility.UnitIsMM(master.Document) ? 1.0 : 0.001;
            Epsilon = Millimeter * 0.001;
            GroundModeling.Epsilon = Epsilon;
        }

        /// <summary>
        /// True when the triangle runs clockwise in plan (x, y).
        /// </summary>
        public static bool IsCW(gTriangle triangle)
        {
            return Cross(triangle.P1, triangle.P2, triangle.P3) < 0.0;
        }

        /// <summary>
        /// Makes the segment segment[0]-segment[1] into triangle edges, changing the triangles in
        /// place. Segment ends within a millimetre of a vertex use that vertex; other ends are added
        /// as new vertices. Edges the segment crosses are flipped; an edge of an earlier breakline,
        /// or one that flipping cannot remove, is split where the segment crosses it. New vertices
        /// take the segment's height unless crop is set, in which case they keep the surface height.
        /// Returns All when the whole segment is made of edges, Some when only part of it is (it
        /// leaves the triangulation), None when nothing is. master is not used: the caller reports
        /// the progress per segment.
        /// </summary>
        public static FlipResult RegionEmbed2New(gTriangles triangles, gPoints segment, bool crop, MasterForm master)
        {
            if (triangles == null || segment == null || segment.Count < 2)
            {
                return FlipResult.None;
            }
            if (!ReferenceEquals(triangles, fixedOwner))
            {
                fixedOwner = triangles;
                fixedEdges.Clear();
            }
            gPoint a = segment[0];
            gPoint b = segment[1];
            Mesh mesh = new Mesh(triangles);
            int s = EndVertex(mesh, a, crop);
            int t = EndVertex(mesh, b, crop);
            if (s < 0 || t < 0)
            {
                return FlipResult.None;
            }

            int embedded = 0;
            List<int[]> crossed = new List<int[]>();
            // Every pass either finishes a piece of the segment or splits one edge, so the guard is
            // only a safety net.
            for (int guard = 4 * mesh.Faces.Count + 100; s != t && guard > 0; guard--)
            {
                int r = Walk(mesh, s, t, crossed);
                if (r < 0)
                {
                    break;
                }
                int split = crossed.FindIndex(e => fixedEdges.Contains(Key(mesh.Points[e[0]], mesh.Points[e[1]])));
                if (split < 0 && crossed.Count > 0 && !Flip(mesh, s, r, crossed))
                {
                    // The flips changed the edges, so they are collected again before a split.
                    Walk(mesh, s, t, crossed);
                    split = crossed.Count > 0 ? 0 : -1;
                }
                if (split >= 0)
                {
                    // The crossing point becomes a vertex; the next walk stops at it.
                    int[] e = crossed[split];
                    bool isfixed = fixedEdges.Contains(Key(mesh.Points[e[0]], mesh.Points[e[1]]));
                    gPoint x = Crossing(mesh.Points[e[0]], mesh.Points[e[1]], mesh.Points[s], mesh.Points[r]);
                    if (!crop)
                    {
                        double z = LineZ(a, b, x);
                        x.z = isfixed ? Math.Max(x.z, z) : z;
                    }
                    mesh.SplitEdge(e[0], e[1], x);
                    continue;
                }
                fixedEdges.Add(Key(mesh.Points[s], mesh.Points[r]));
                embedded++;
                s = r;
            }
            if (mesh.Changed)
            {
                mesh.CopyTo(triangles);
            }
            return s == t ? FlipResult.All : (embedded > 0 ? FlipResult.Some : FlipResult.None);
        }

        /// <summary>
        /// Plan cross product (b - a) x (c - a): positive when c is left of a-b.
        /// </summary>
        private static double Cross(gPoint a, gPoint b, gPoint c)
        {
            return (b.x - a.x) * (c.y - a.y) - (b.y - a.y) * (c.x - a.x);
        }

        private static Tuple<double, double, double, double> Key(gPoint p, gPoint q)
        {
            if (p.x > q.x || (p.x == q.x && p.y > q.y))
            {
                gPoint swap = p;
                p = q;
                q = swap;
            }
            return Tuple.Create(p.x, p.y, q.x, q.y);
        }

        /// <summary>
        /// Where the line s-t crosses the edge p-q, with the height of the edge there.
        /// </summary>
        private static gPoint Crossing(gPoint p, gPoint q, gPoint s, gPoint t)
        {
            double cp = Cross(s, t, p);
            double cq = Cross(s, t, q);
            double k = cp / (cp - cq);
            return new gPoint(p.x + k * (q.x - p.x), p.y + k * (q.y - p.y), p.z + k * (q.z - p.z));
        }

        /// <summary>
        /// The height of the line a-b at the plan position of x.
        /// </summary>
        private static double LineZ(gPoint a, gPoint b, gPoint x)
        {
            double dx = b.x - a.x;
            double dy = b.y - a.y;
            double length2 = dx * dx + dy * dy;
            double k = length2 > 0.0 ? ((x.x - a.x) * dx + (x.y - a.y) * dy) / length2 : 0.0;
            return a.z + Math.Max(0.0, Math.Min(1.0, k)) * (b.z - a.z);
        }

        /// <summary>
        /// The vertex for a segment end: the nearest vertex within a millimetre, or a new vertex on
        /// the edge or inside the triangle that holds the point. -1 when the point is outside.
        /// </summary>
        private static int EndVertex(Mesh mesh, gPoint point, bool crop)
        {
            int nearest = -1;
            double distance = Millimeter;
            for (int i = 0; i < mesh.Points.Count; i++)
            {
                double d = point.Distance2D(mesh.Points[i]);
                if (d <= distance)
                {
                    nearest = i;
                    distance = d;
                }
            }
            if (nearest >= 0)
            {
                return nearest;
            }
            for (int f = 0; f < mesh.Faces.Count; f++)
            {
                int[] face = mesh.Faces[f];
                gTriangle triangle = new gTriangle(mesh.Points[face[0]], mesh.Points[face[1]], mesh.Points[face[2]]);
                if (GroundModeling.PointOnTriangle2D(triangle, point))
                {
                    gPoint x = new gPoint(point);
                    if (crop)
                    {
                        triangle.GetInterpolationPoint(x);
                    }
                    for (int j = 0; j < 3; j++)
                    {
                        int u = face[j];
                        int v = face[(j + 1) % 3];
                        if (GroundModeling.PointOnLine2D(mesh.Points[u], mesh.Points[v], x))
                        {
                            return mesh.SplitEdge(u, v, x);
                        }
                    }
                    return mesh.SplitFace(f, x);
                }
            }
            return -1;
        }

        /// <summary>
        /// Walks from vertex s toward vertex t and collects the edges the line crosses, each as
        /// {right vertex, left vertex}. Returns where the walk stops: t, or the first vertex lying
        /// on the line before it. Returns -1 when the line leaves the triangulation.
        /// </summary>
        private static int Walk(Mesh mesh, int s, int t, List<int[]> crossed)
        {
            crossed.Clear();
            gPoint S = mesh.Points[s];
            gPoint T = mesh.Points[t];
            int p = -1;
            int q = -1;
            foreach (int[] face in mesh.Faces)
            {
                int i = Array.IndexOf(face, s);
                if (i < 0)
                {
                    continue;
                }
                // The face is (s, a, b) counter-clockwise.
                int a = face[(i + 1) % 3];
                int b = face[(i + 2) % 3];
                if (a == t || GroundModeling.PointOnLine2D(S, T, mesh.Points[a]))
                {
                    return a;
                }
                if (b == t || GroundModeling.PointOnLine2D(S, T, mesh.Points[b]))
                {
                    return b;
                }
                if (Cross(S, mesh.Points[a], T) >= 0.0 && Cross(S, mesh.Points[b], T) <= 0.0)
                {
                    p = a;
                    q = b;
                    break;
                }
            }
            if (p < 0)
            {
                return -1;
            }
            while (true)
            {
                crossed.Add(new int[] { p, q });
                int f = mesh.FaceOf(q, p);
                if (f < 0)
                {
                    return -1;
                }
                int r = mesh.Third(f, q, p);
                if (r == t || GroundModeling.PointOnLine2D(S, T, mesh.Points[r]))
                {
                    return r;
                }
                if (Cross(S, T, mesh.Points[r]) < 0.0)
                {
                    p = r;
                }
                else
                {
                    q = r;
                }
            }
        }

        /// <summary>
        /// Flips the crossed edges until none crosses the line s-t, so that s-t becomes an edge.
        /// An edge whose quadrilateral is not convex waits for its neighbours to be flipped first.
        /// False when that does not finish within the iteration limit.
        /// </summary>
        private static bool Flip(Mesh mesh, int s, int t, List<int[]> crossed)
        {
            gPoint S = mesh.Points[s];
            gPoint T = mesh.Points[t];
            Queue<int[]> queue = new Queue<int[]>(crossed);
            int limit = 10 * (crossed.Count + 1) * (crossed.Count + 1);
            while (queue.Count > 0)
            {
                if (limit-- < 0)
                {
                    return false;
                }
                int[] e = queue.Dequeue();
                int u = e[0];
                int v = e[1];
                int f1 = mesh.FaceOf(u, v);
                int f2 = mesh.FaceOf(v, u);
                if (f1 < 0 || f2 < 0)
                {
                    return false;
                }
                int w1 = mesh.Third(f1, u, v);
                int w2 = mesh.Third(f2, v, u);
                double cu = Cross(mesh.Points[w1], mesh.Points[w2], mesh.Points[u]);
                double cv = Cross(mesh.Points[w1], mesh.Points[w2], mesh.Points[v]);
                if (!((cu > 0.0 && cv < 0.0) || (cu < 0.0 && cv > 0.0)))
                {
                    queue.Enqueue(e);
                    continue;
                }
                mesh.SetFace(f1, u, w2, w1);
                mesh.SetFace(f2, w2, v, w1);
                if (w1 != s && w1 != t && w2 != s && w2 != t)
                {
                    double c1 = Cross(S, T, mesh.Points[w1]);
                    double c2 = Cross(S, T, mesh.Points[w2]);
                    if (c1 < 0.0 && c2 > 0.0)
                    {
                        queue.Enqueue(new int[] { w1, w2 });
                    }
                    else if (c1 > 0.0 && c2 < 0.0)
                    {
                        queue.Enqueue(new int[] { w2, w1 });
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// The triangles as shared vertices and counter-clockwise faces, with a map from each
        /// directed edge to its face.
        /// </summary>
        private class Mesh
        {
            public List<gPoint> Points = new List<gPoint>();
            public List<int[]> Faces = new List<int[]>();
            public bool Changed;
            private Dictionary<long, int> edges = new Dictionary<long, int>();
            // The input winding, kept when the triangles are written back.
            private bool clockwise;

            public Mesh(gTriangles triangles)
            {
                Dictionary<Tuple<double, double>, int> index = new Dictionary<Tuple<double, double>, int>();
                int cw = 0;
                foreach (gTriangle triangle in triangles)
                {
                    int a = Vertex(index, triangle.P1);
                    int b = Vertex(index, triangle.P2);
                    int c = Vertex(index, triangle.P3);
                    if (a != b && b != c && c != a)
                    {
                        cw += IsCW(triangle) ? 1 : -1;
                        Faces.Add(null);
                        SetFace(Faces.Count - 1, a, b, c);
                    }
                }
                clockwise = cw > 0;
                Changed = false;
            }

            private int Vertex(Dictionary<Tuple<double, double>, int> index, gPoint point)
            {
                Tuple<double, double> key = Tuple.Create(point.x, point.y);
                int i;
                if (!index.TryGetValue(key, out i))
                {
                    i = Points.Count;
                    Points.Add(point);
                    index.Add(key, i);
                }
                return i;
            }

            private static long EdgeKey(int u, int v)
            {
                return ((long)u << 32) | (uint)v;
            }

            /// <summary>The face holding the directed edge u-v, or -1.</summary>
            public int FaceOf(int u, int v)
            {
                int f;
                return edges.TryGetValue(EdgeKey(u, v), out f) ? f : -1;
            }

            /// <summary>The vertex of face f that is neither u nor v.</summary>
            public int Third(int f, int u, int v)
            {
                foreach (int i in Faces[f])
                {
                    if (i != u && i != v)
                    {
                        return i;
                    }
                }
                return -1;
            }

            /// <summary>Replaces face f, turning it counter-clockwise.</summary>
            public void SetFace(int f, int a, int b, int c)
            {
                if (Faces[f] != null)
                {
                    // An edge already taken over by the other face of a flip stays with it.
                    for (int j = 0; j < 3; j++)
                    {
                        long key = EdgeKey(Faces[f][j], Faces[f][(j + 1) % 3]);
                        if (FaceOf(Faces[f][j], Faces[f][(j + 1) % 3]) == f)
                        {
                            edges.Remove(key);
                        }
                    }
                }
                if (Cross(Points[a], Points[b], Points[c]) < 0.0)
                {
                    int swap = b;
                    b = c;
                    c = swap;
                }
                Faces[f] = new int[] { a, b, c };
                edges[EdgeKey(a, b)] = f;
                edges[EdgeKey(b, c)] = f;
                edges[EdgeKey(c, a)] = f;
                Changed = true;
            }

            private void AddFace(int a, int b, int c)
            {
                Faces.Add(null);
                SetFace(Faces.Count - 1, a, b, c);
            }

            /// <summary>Adds x on the edge u-v, splitting the faces on both sides of it.</summary>
            public int SplitEdge(int u, int v, gPoint x)
            {
                int xi = Points.Count;
                Points.Add(x);
                int f1 = FaceOf(u, v);
                int f2 = FaceOf(v, u);
                if (f1 >= 0)
                {
                    int w = Third(f1, u, v);
                    SetFace(f1, u, xi, w);
                    AddFace(xi, v, w);
                }
                if (f2 >= 0)
                {
                    int w = Third(f2, v, u);
                    SetFace(f2, v, xi, w);
                    AddFace(xi, u, w);
                }
                // A split breakline edge stays a breakline in its two halves.
                if (fixedEdges.Remove(Key(Points[u], Points[v])))
                {
                    fixedEdges.Add(Key(Points[u], x));
                    fixedEdges.Add(Key(x, Points[v]));
                }
                return xi;
            }

            /// <summary>Adds x inside face f, splitting it into three.</summary>
            public int SplitFace(int f, gPoint x)
            {
                int xi = Points.Count;
                Points.Add(x);
                int[] face = Faces[f];
                SetFace(f, face[0], face[1], xi);
                AddFace(face[1], face[2], xi);
                AddFace(face[2], face[0], xi);
                return xi;
            }

            /// <summary>Replaces the content of triangles with the faces, in the input winding.</summary>
            public void CopyTo(gTriangles triangles)
            {
                triangles.RemoveAll();
                foreach (int[] face in Faces)
                {
                    if (clockwise)
                    {
                        triangles.Add(new gTriangle(Points[face[0]], Points[face[2]], Points[face[1]]));
                    }
                    else
                    {
                        triangles.Add(new gTriangle(Points[face[0]], Points[face[1]], Points[face[2]]));
                    }
                }
            }
        }
    }
}
