// Stand-in for the VectorDraw CAD engine: points, vectors and point lists (VectorDraw.Geometry).
// Angles are in radians, counter-clockwise from the +x axis. The types are classes, compared by
// reference: the callers write through returned points and test triangles for identity.
namespace VectorDraw.Geometry
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// A 3-D point.
    /// </summary>
    public class gPoint
    {
        public double x;
        public double y;
        public double z;

        public gPoint()
        {
        }

        public gPoint(double x, double y)
        {
            this.x = x;
            this.y = y;
        }

        public gPoint(double x, double y, double z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        /// <summary>
        /// Copy of a point (also of a Vector or Vertex).
        /// </summary>
        public gPoint(gPoint p)
        {
            x = p.x;
            y = p.y;
            z = p.z;
        }

        public gPoint(Point2d p, double z)
        {
            x = p.x;
            y = p.y;
            this.z = z;
        }

        /// <summary>
        /// The plan coordinates of the point.
        /// </summary>
        public Point2d Point2d
        {
            get { return new Point2d(x, y); }
        }

        /// <summary>
        /// True when every coordinate differs by at most tol.
        /// </summary>
        public bool AreEqual(gPoint p, double tol)
        {
            return Math.Abs(x - p.x) <= tol && Math.Abs(y - p.y) <= tol && Math.Abs(z - p.z) <= tol;
        }

        /// <summary>
        /// Overwrites this point with the coordinates of p.
        /// </summary>
        public void CopyFrom(gPoint p)
        {
            x = p.x;
            y = p.y;
            z = p.z;
        }

        /// <summary>
        /// Unit vector from this point toward the given point (zero when they coincide).
        /// </summary>
        public Vector Direction(gPoint to)
        {
            Vector v = new Vector(this, to);
            v.Normalize();
            return v;
        }

        public double Distance2D(gPoint p)
        {
            return Distance2D(this, p);
        }

        public static double Distance2D(gPoint a, gPoint b)
        {
            double dx = b.x - a.x;
            double dy = b.y - a.y;
            return Math.Sqrt(dx * dx + dy * dy);
        }

        public double Distance3D(gPoint p)
        {
            return Distance3D(this, p);
        }

        public static double Distance3D(gPoint a, gPoint b)
        {
            double dx = b.x - a.x;
            double dy = b.y - a.y;
            double dz = b.z - a.z;
            return Math.Sqrt(dx * dx + dy * dy + dz * dz);
        }

        /// <summary>
        /// 3-D distance from this point to the infinite line through a and b.
        /// </summary>
        public double DistanceFromLine(gPoint a, gPoint b)
        {
            return Globals.distPointFromLine(this, a, b, false);
        }

        /// <summary>
        /// Plan angle of the direction from this point to p, in radians in [0, 2π).
        /// </summary>
        public double GetAngle(gPoint p)
        {
            return new Vector(p.x - x, p.y - y, 0.0).Angle2DDirection();
        }

        public static gPoint MidPoint(gPoint a, gPoint b)
        {
            return new gPoint((a.x + b.x) / 2.0, (a.y + b.y) / 2.0, (a.z + b.z) / 2.0);
        }

        public static gPoint operator +(gPoint a, gPoint b)
        {
            return new gPoint(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static gPoint operator -(gPoint a, gPoint b)
        {
            return new gPoint(a.x - b.x, a.y - b.y, a.z - b.z);
        }
    }

    /// <summary>
    /// A plan point, passed between the geometry helpers.
    /// </summary>
    public class Point2d
    {
        public double x;
        public double y;

        public Point2d(double x, double y)
        {
            this.x = x;
            this.y = y;
        }
    }

    /// <summary>
    /// A 3-D vector. It is a gPoint, so it goes wherever a point is expected.
    /// </summary>
    public class Vector : gPoint
    {
        public Vector()
        {
        }

        public Vector(double x, double y, double z) : base(x, y, z)
        {
        }

        public Vector(gPoint p) : base(p)
        {
        }

        /// <summary>
        /// The vector from one point to another.
        /// </summary>
        public Vector(gPoint from, gPoint to) : base(to.x - from.x, to.y - from.y, to.z - from.z)
        {
        }

        /// <summary>
        /// A new +Z unit vector on every call.
        /// </summary>
        public static Vector v001
        {
            get { return new Vector(0.0, 0.0, 1.0); }
        }

        internal double Length()
        {
            return Math.Sqrt(x * x + y * y + z * z);
        }

        /// <summary>
        /// Plan angle of the vector, in radians in [0, 2π).
        /// </summary>
        public double Angle2DDirection()
        {
            double a = Math.Atan2(y, x);
            return a < 0.0 ? a + 2.0 * Math.PI : a;
        }

        /// <summary>
        /// Replaces this vector by this × v.
        /// </summary>
        public void Cross(Vector v)
        {
            Vector c = CrossProduct(this, v);
            CopyFrom(c);
        }

        public static Vector CrossProduct(Vector a, Vector b)
        {
            return new Vector(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
        }

        public double Dot(Vector v)
        {
            return x * v.x + y * v.y + z * v.z;
        }

        /// <summary>
        /// True for the +Z unit vector.
        /// </summary>
        public bool Is001()
        {
            return AreEqual(v001, Globals.Tolerance);
        }

        /// <summary>
        /// Scales this vector to unit length; a zero vector stays zero.
        /// </summary>
        public void Normalize()
        {
            double len = Length();
            if (len > 0.0)
            {
                x /= len;
                y /= len;
                z /= len;
            }
        }

        /// <summary>
        /// Unit normal of the plane through three points, (b − a) × (c − a); zero when they are collinear.
        /// </summary>
        public static Vector NormalVector(gPoint a, gPoint b, gPoint c)
        {
            Vector n = CrossProduct(new Vector(a, b), new Vector(a, c));
            n.Normalize();
            return n;
        }

        /// <summary>
        /// As NormalVector(a, b, c); false when the points are collinear.
        /// </summary>
        public static bool NormalVector(gPoint a, gPoint b, gPoint c, ref Vector normal)
        {
            normal = NormalVector(a, b, c);
            return normal.Length() > 0.0;
        }

        public static void CalculateNormal3P(gPoint a, gPoint b, gPoint c, out Vector normal)
        {
            normal = NormalVector(a, b, c);
        }

        public static Vector operator +(Vector a, Vector b)
        {
            return new Vector(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector operator *(Vector v, double d)
        {
            return new Vector(v.x * d, v.y * d, v.z * d);
        }

        public static Vector operator /(Vector v, double d)
        {
            return new Vector(v.x / d, v.y / d, v.z / d);
        }
    }

    /// <summary>
    /// A polyline vertex.
    /// </summary>
    public class Vertex : gPoint
    {
        public Vertex(gPoint p) : base(p)
        {
        }

        /// <summary>
        /// A copy of the vertex position.
        /// </summary>
        public gPoint VertexPoint
        {
            get { return new gPoint(this); }
        }
    }

    /// <summary>
    /// A list of points. Add keeps the reference; Clone copies the points.
    /// </summary>
    public class gPoints : List<gPoint>
    {
        public gPoints()
        {
        }

        public gPoints(int capacity) : base(capacity)
        {
        }

        public gPoints(IEnumerable<gPoint> points) : base(points)
        {
        }

        /// <summary>
        /// The plane of a point list, as returned by GetPlane.
        /// </summary>
        public class Plane
        {
            /// <summary>Unit normal of the plane.</summary>
            public Vector Zdir;
        }

        public void Add(double x, double y, double z)
        {
            Add(new gPoint(x, y, z));
        }

        /// <summary>
        /// Adds p (the object itself) unless a point equal within tol is already in the list.
        /// </summary>
        public void AddUnique(gPoint p, double tol)
        {
            foreach (gPoint item in this)
            {
                if (item.AreEqual(p, tol))
                    return;
            }
            Add(p);
        }

        public void AddRangeUnique(gPoints points, double tol)
        {
            foreach (gPoint p in points)
                AddUnique(p, tol);
        }

        /// <summary>
        /// Signed plan area of the polygon (closed implicitly), positive when counter-clockwise.
        /// </summary>
        public double Area()
        {
            double sum = 0.0;
            for (int i = 1; i + 1 < Count; i++)
                sum += Globals.Orient(this[0], this[i], this[i + 1]);
            return sum / 2.0;
        }

        /// <summary>
        /// Plan centroid of the polygon area (z is the mean z); the mean point when the area is zero.
        /// Null for an empty list.
        /// </summary>
        public gPoint Centroid()
        {
            if (Count == 0)
                return null;
            double sx = 0.0, sy = 0.0, sz = 0.0, a2 = 0.0;
            gPoint o = this[0];
            for (int i = 0; i < Count; i++)
            {
                gPoint a = this[i];
                gPoint b = this[(i + 1) % Count];
                // Relative to the first point, so large coordinates keep their precision.
                double ax = a.x - o.x, ay = a.y - o.y, bx = b.x - o.x, by = b.y - o.y;
                double cross = ax * by - bx * ay;
                a2 += cross;
                sx += (ax + bx) * cross;
                sy += (ay + by) * cross;
                sz += a.z;
            }
            gPoint mean = new gPoint(0.0, 0.0, sz / Count);
            foreach (gPoint p in this)
            {
                mean.x += p.x / Count;
                mean.y += p.y / Count;
            }
            if (Math.Abs(a2) <= Globals.Tolerance * Globals.Tolerance)
                return mean;
            return new gPoint(o.x + sx / (3.0 * a2), o.y + sy / (3.0 * a2), mean.z);
        }

        /// <summary>
        /// A copy of the list with copies of the points.
        /// </summary>
        public object Clone()
        {
            gPoints copy = new gPoints(Count);
            foreach (gPoint p in this)
                copy.Add(new gPoint(p));
            return copy;
        }

        /// <summary>
        /// The stored point nearest to p, in plan when plan is true, else in 3-D; null for an empty list.
        /// </summary>
        public gPoint FindClosest(gPoint p, bool plan)
        {
            gPoint best = null;
            double bestDist = double.MaxValue;
            foreach (gPoint item in this)
            {
                double d = plan ? item.Distance2D(p) : item.Distance3D(p);
                if (d < bestDist)
                {
                    bestDist = d;
                    best = item;
                }
            }
            return best;
        }

        /// <summary>
        /// The best-fit plane of the points (Newell's method); +Z when they span no plane.
        /// </summary>
        public Plane GetPlane()
        {
            Vector n = new Vector();
            for (int i = 0; i < Count; i++)
            {
                gPoint a = this[i];
                gPoint b = this[(i + 1) % Count];
                n.x += (a.y - b.y) * (a.z + b.z);
                n.y += (a.z - b.z) * (a.x + b.x);
                n.z += (a.x - b.x) * (a.y + b.y);
            }
            n.Normalize();
            if (n.Length() == 0.0)
                n = Vector.v001;
            return new Plane { Zdir = n };
        }

        /// <summary>
        /// True when every point lies within tol of the plane through the first point with the given normal.
        /// </summary>
        public bool Is2D(double tol, Vector normal)
        {
            if (Count == 0)
                return true;
            foreach (gPoint p in this)
            {
                if (Math.Abs(Globals.DistancePointToPlane(p, normal, this[0])) > tol)
                    return false;
            }
            return true;
        }

        public bool IsClockWise()
        {
            return Area() < 0.0;
        }

        /// <summary>
        /// True when the last point repeats the first.
        /// </summary>
        public bool IsClosed()
        {
            return Count > 1 && Globals.AreEqualPoint(this[0], this[Count - 1]);
        }

        /// <summary>
        /// Appends a copy of the first point unless the list is already closed.
        /// </summary>
        public void makeClosed()
        {
            if (Count > 1 && !IsClosed())
                Add(new gPoint(this[0]));
        }

        public void RemoveLast()
        {
            if (Count > 0)
                RemoveAt(Count - 1);
        }

        /// <summary>
        /// Removes each point equal within tol (3-D) to the point before it.
        /// </summary>
        public void RemoveEqualPoints(double tol)
        {
            for (int i = Count - 1; i > 0; i--)
            {
                if (this[i].AreEqual(this[i - 1], tol))
                    RemoveAt(i);
            }
        }

        /// <summary>
        /// Removes each point equal within tol in plan to the point before it.
        /// </summary>
        public void RemoveEqualPoints2d(double tol)
        {
            for (int i = Count - 1; i > 0; i--)
            {
                if (Math.Abs(this[i].x - this[i - 1].x) <= tol && Math.Abs(this[i].y - this[i - 1].y) <= tol)
                    RemoveAt(i);
            }
        }
    }

    /// <summary>
    /// The vertex list of a polyline.
    /// </summary>
    public class Vertexes : List<Vertex>
    {
        public Vertexes()
        {
        }

        /// <summary>
        /// New vertices at the given points.
        /// </summary>
        public Vertexes(gPoints points)
        {
            foreach (gPoint p in points)
                Add(p);
        }

        /// <summary>
        /// A copy with copies of the vertices.
        /// </summary>
        public Vertexes(Vertexes vertexes)
        {
            foreach (Vertex v in vertexes)
                Add(new Vertex(v));
        }

        /// <summary>
        /// Adds the vertex object itself.
        /// </summary>
        public new void Add(Vertex v)
        {
            base.Add(v);
        }

        /// <summary>
        /// Adds a new vertex at p.
        /// </summary>
        public void Add(gPoint p)
        {
            base.Add(new Vertex(p));
        }

        /// <summary>
        /// Copies of the vertex positions (the stand-in's polylines have straight segments only).
        /// </summary>
        public gPoints GetSamplePoints(int segments, double distance)
        {
            gPoints points = new gPoints(Count);
            foreach (Vertex v in this)
                points.Add(new gPoint(v));
            return points;
        }

        /// <summary>
        /// True when the last vertex repeats the first within tol.
        /// </summary>
        public bool IsClosed(double tol)
        {
            return Count > 1 && this[0].AreEqual(this[Count - 1], tol);
        }

        /// <summary>
        /// 3-D length of the vertex chain.
        /// </summary>
        public double Length()
        {
            double length = 0.0;
            for (int i = 1; i < Count; i++)
                length += this[i - 1].Distance3D(this[i]);
            return length;
        }
    }

    /// <summary>
    /// A list of integers (polyface face lists).
    /// </summary>
    public class Int32Array : List<int>
    {
        public void AddItem(int value)
        {
            Add(value);
        }
    }

    /// <summary>
    /// Linear units, passed to an action's Parse.
    /// </summary>
    public class LUnits
    {
    }

    /// <summary>
    /// Angular units, passed to an action's Parse.
    /// </summary>
    public class AUnits
    {
    }
}
