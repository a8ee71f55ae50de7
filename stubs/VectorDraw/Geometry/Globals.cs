// Stand-in for the VectorDraw CAD engine: the geometry helper functions (VectorDraw.Geometry.Globals).
namespace VectorDraw.Geometry
{
    using System;

    /// <summary>
    /// Distances, intersections and plane tests. "Plan" means the x-y projection.
    /// </summary>
    public static class Globals
    {
        /// <summary>Length below which two coordinates count as equal where no tolerance is passed.</summary>
        internal const double Tolerance = 1e-9;

        /// <summary>Relative size of a cross product below which two directions count as parallel.</summary>
        private const double Parallel = 1e-12;

        public static bool AreEqual(double a, double b, double tol)
        {
            return Math.Abs(a - b) <= tol;
        }

        public static bool AreEqualPoint(gPoint a, gPoint b)
        {
            return a.AreEqual(b, Tolerance);
        }

        /// <summary>
        /// 3-D distance from p to the segment a-b (segment true) or to the infinite line through them.
        /// </summary>
        public static double distPointFromLine(gPoint p, gPoint a, gPoint b, bool segment)
        {
            return p.Distance3D(LineNearestTo(a, b, p, segment));
        }

        /// <summary>
        /// Signed distance of p from the plane through onPlane with the given normal, positive on the
        /// side the normal points to.
        /// </summary>
        public static double DistancePointToPlane(gPoint p, Vector normal, gPoint onPlane)
        {
            return new Vector(onPlane, p).Dot(normal) / normal.Length();
        }

        /// <summary>
        /// Sets p.z to the height of the line a-b at the plan position of p (projected onto the line).
        /// </summary>
        public static void getLineZatXY(gPoint a, gPoint b, gPoint p)
        {
            double dx = b.x - a.x, dy = b.y - a.y;
            double len2 = dx * dx + dy * dy;
            double t = len2 == 0.0 ? 0.0 : ((p.x - a.x) * dx + (p.y - a.y) * dy) / len2;
            p.z = a.z + t * (b.z - a.z);
        }

        /// <summary>
        /// Height at the plan point p of the plane through a, b and c; NaN when that plane is vertical.
        /// </summary>
        public static double InterpolatePointInTriangle(Point2d p, gPoint a, gPoint b, gPoint c)
        {
            Vector n = Vector.CrossProduct(new Vector(a, b), new Vector(a, c));
            if (Math.Abs(n.z) <= Parallel * n.Length())
                return double.NaN;
            return a.z - (n.x * (p.x - a.x) + n.y * (p.y - a.y)) / n.z;
        }

        /// <summary>
        /// Intersection of the segment a-b with the plane through onPlane with the given normal.
        /// Returns 1 and the point when the segment reaches the plane (ends included), else 0 and null;
        /// a segment parallel to the plane gives 0.
        /// </summary>
        public static int Intersection3DSegmentPlane(gPoint a, gPoint b, Vector normal, gPoint onPlane, out gPoint point)
        {
            point = null;
            double da = new Vector(onPlane, a).Dot(normal);
            double db = new Vector(onPlane, b).Dot(normal);
            if (da == db || (da > 0.0 && db > 0.0) || (da < 0.0 && db < 0.0))
                return 0;
            double t = da / (da - db);
            point = new gPoint(a.x + t * (b.x - a.x), a.y + t * (b.y - a.y), a.z + t * (b.z - a.z));
            return 1;
        }

        /// <summary>
        /// Cut of the triangle a-b-c by a plane. Returns 1 with the two ends of the cut when the plane
        /// crosses the triangle along a segment, else 0 (no cut, a single touching vertex, or the
        /// triangle lying in the plane). A corner on the plane counts as lying on its positive side,
        /// so an edge in the plane is cut once, by the triangle on its negative side, and the cuts of
        /// a surface join into unbroken lines.
        /// </summary>
        public static int Intersection3DTrianglePlane(gPoint a, gPoint b, gPoint c, Vector normal, gPoint onPlane,
            out gPoint point1, out gPoint point2)
        {
            point1 = null;
            point2 = null;
            gPoint[] corners = { a, b, c };
            double len = normal.Length();
            double[] d = new double[3];
            for (int i = 0; i < 3; i++)
            {
                d[i] = new Vector(onPlane, corners[i]).Dot(normal) / len;
                if (Math.Abs(d[i]) <= Tolerance)
                    d[i] = 0.0;
            }
            gPoints cut = new gPoints(3);
            for (int i = 0; i < 3; i++)
            {
                int j = (i + 1) % 3;
                if ((d[i] >= 0.0) != (d[j] >= 0.0))
                {
                    double t = d[i] / (d[i] - d[j]);
                    gPoint p = corners[i], q = corners[j];
                    cut.Add(new gPoint(p.x + t * (q.x - p.x), p.y + t * (q.y - p.y), p.z + t * (q.z - p.z)));
                }
            }
            if (cut.Count != 2 || AreEqualPoint(cut[0], cut[1]))
                return 0;
            point1 = cut[0];
            point2 = cut[1];
            return 1;
        }

        /// <summary>
        /// Plan intersection of the infinite lines a1-a2 and b1-b2. Returns 1 and fills result (z taken
        /// along a1-a2) when they cross, 0 when they are parallel or a line has no length.
        /// </summary>
        public static int IntersectionLL2D(gPoint a1, gPoint a2, gPoint b1, gPoint b2, gPoint result)
        {
            double d1x = a2.x - a1.x, d1y = a2.y - a1.y;
            double d2x = b2.x - b1.x, d2y = b2.y - b1.y;
            double denom = d1x * d2y - d1y * d2x;
            double scale = Math.Sqrt((d1x * d1x + d1y * d1y) * (d2x * d2x + d2y * d2y));
            if (scale == 0.0 || Math.Abs(denom) <= Parallel * scale)
                return 0;
            double t = ((b1.x - a1.x) * d2y - (b1.y - a1.y) * d2x) / denom;
            result.x = a1.x + t * d1x;
            result.y = a1.y + t * d1y;
            result.z = a1.z + t * (a2.z - a1.z);
            return 1;
        }

        /// <summary>
        /// 3-D intersection of the infinite lines a1-a2 and b1-b2. Returns 0 when they are parallel or a
        /// line has no length; otherwise 1, with result at the midpoint of the shortest link between
        /// the lines (their crossing point when they meet).
        /// </summary>
        public static int IntersectionLL3D(gPoint a1, gPoint a2, gPoint b1, gPoint b2, gPoint result)
        {
            Vector d1 = new Vector(a1, a2);
            Vector d2 = new Vector(b1, b2);
            Vector w = new Vector(b1, a1);
            double a = d1.Dot(d1), b = d1.Dot(d2), c = d2.Dot(d2), d = d1.Dot(w), e = d2.Dot(w);
            double denom = a * c - b * b;
            if (a == 0.0 || c == 0.0 || denom <= Parallel * a * c)
                return 0;
            double s = (b * e - c * d) / denom;
            double t = (a * e - b * d) / denom;
            result.x = (a1.x + s * d1.x + b1.x + t * d2.x) / 2.0;
            result.y = (a1.y + s * d1.y + b1.y + t * d2.y) / 2.0;
            result.z = (a1.z + s * d1.z + b1.z + t * d2.z) / 2.0;
            return 1;
        }

        /// <summary>
        /// The point of the line a-b nearest to p in 3-D; kept between a and b when segment is true.
        /// </summary>
        public static gPoint LineNearestTo(gPoint a, gPoint b, gPoint p, bool segment)
        {
            Vector d = new Vector(a, b);
            double len2 = d.Dot(d);
            double t = len2 == 0.0 ? 0.0 : new Vector(a, p).Dot(d) / len2;
            if (segment)
                t = Math.Max(0.0, Math.Min(1.0, t));
            return new gPoint(a.x + t * d.x, a.y + t * d.y, a.z + t * d.z);
        }

        /// <summary>
        /// As LineNearestTo(a, b, p, segment); when plan is true the nearest point is found in plan and
        /// its z is taken along the line.
        /// </summary>
        public static gPoint LineNearestTo(gPoint a, gPoint b, gPoint p, bool segment, bool plan)
        {
            if (!plan)
                return LineNearestTo(a, b, p, segment);
            double dx = b.x - a.x, dy = b.y - a.y;
            double len2 = dx * dx + dy * dy;
            double t = len2 == 0.0 ? 0.0 : ((p.x - a.x) * dx + (p.y - a.y) * dy) / len2;
            if (segment)
                t = Math.Max(0.0, Math.Min(1.0, t));
            return new gPoint(a.x + t * dx, a.y + t * dy, a.z + t * (b.z - a.z));
        }

        /// <summary>
        /// True when p lies in the triangle a-b-c in plan, edges included.
        /// </summary>
        public static bool PointInTriangle(gPoint p, gPoint a, gPoint b, gPoint c)
        {
            double area = Orient(a, b, c);
            if (area == 0.0)
                return false;
            double l1 = Orient(p, b, c) / area;
            double l2 = Orient(a, p, c) / area;
            double l3 = 1.0 - l1 - l2;
            return l1 >= -Tolerance && l2 >= -Tolerance && l3 >= -Tolerance;
        }

        /// <summary>
        /// True when p lies on the segment a-b in plan.
        /// </summary>
        public static bool PointOnLine(gPoint a, gPoint b, gPoint p)
        {
            return gPoint.Distance2D(LineNearestTo(a, b, p, true, true), p) <= Tolerance;
        }

        /// <summary>
        /// Twice the signed plan area of a-b-c, positive when counter-clockwise.
        /// </summary>
        internal static double Orient(gPoint a, gPoint b, gPoint c)
        {
            return (b.x - a.x) * (c.y - a.y) - (b.y - a.y) * (c.x - a.x);
        }
    }
}
