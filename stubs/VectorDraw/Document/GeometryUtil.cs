// Stand-in for the VectorDraw CAD engine: plain plan and space maths that the figures share
// (distances to segments, affine maps of lengths and angles, arc sampling, window tests).
using System;
using System.Collections.Generic;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdPrimaries;

namespace VectorDraw
{
    internal static class GeometryUtil
    {
        public static double Dist3D(gPoint a, gPoint b)
        {
            return Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
        }

        /// <summary>
        /// The point at fraction <paramref name="t"/> from a to b.
        /// </summary>
        public static gPoint Lerp(gPoint a, gPoint b, double t)
        {
            return new gPoint(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }

        public static double SegmentDistance2D(gPoint p, gPoint a, gPoint b)
        {
            double dx = b.x - a.x, dy = b.y - a.y;
            double len2 = dx * dx + dy * dy;
            double t = len2 == 0 ? 0 : Math.Max(0, Math.Min(1, ((p.x - a.x) * dx + (p.y - a.y) * dy) / len2));
            return Math.Sqrt(Math.Pow(a.x + t * dx - p.x, 2) + Math.Pow(a.y + t * dy - p.y, 2));
        }

        /// <summary>
        /// The length that <paramref name="length"/> along direction <paramref name="angle"/> (plan,
        /// radians) at <paramref name="at"/> takes under the affine map <paramref name="f"/>.
        /// </summary>
        public static double MapLength(Func<gPoint, gPoint> f, gPoint at, double length, double angle)
        {
            gPoint a = f(at);
            gPoint b = f(new gPoint(at.x + Math.Cos(angle), at.y + Math.Sin(angle), at.z));
            return length * Dist3D(a, b);
        }

        /// <summary>
        /// The plan direction that <paramref name="angle"/> at <paramref name="at"/> takes under
        /// <paramref name="f"/>.
        /// </summary>
        public static double MapAngle(Func<gPoint, gPoint> f, gPoint at, double angle)
        {
            gPoint a = f(at);
            gPoint b = f(new gPoint(at.x + Math.Cos(angle), at.y + Math.Sin(angle), at.z));
            return Math.Atan2(b.y - a.y, b.x - a.x);
        }

        /// <summary>
        /// True when <paramref name="f"/> mirrors the plan (a negative determinant).
        /// </summary>
        public static bool Mirrors(Func<gPoint, gPoint> f)
        {
            gPoint o = f(new gPoint(0, 0, 0)), u = f(new gPoint(1, 0, 0)), v = f(new gPoint(0, 1, 0));
            return (u.x - o.x) * (v.y - o.y) - (u.y - o.y) * (v.x - o.x) < 0;
        }

        /// <summary>
        /// Points on a plan arc from <paramref name="start"/> running counter-clockwise through
        /// <paramref name="sweep"/> radians, in <paramref name="segments"/> steps.
        /// </summary>
        public static gPoint[] ArcPoints(gPoint center, double radius, double start, double sweep, int segments)
        {
            gPoint[] points = new gPoint[segments + 1];
            for (int i = 0; i <= segments; i++)
            {
                double a = start + sweep * i / segments;
                points[i] = new gPoint(center.x + radius * Math.Cos(a), center.y + radius * Math.Sin(a), center.z);
            }
            return points;
        }

        /// <summary>
        /// The plan intersection point of segments a1-a2 and b1-b2, or null when they do not meet.
        /// </summary>
        public static gPoint SegmentIntersection2D(gPoint a1, gPoint a2, gPoint b1, gPoint b2)
        {
            double d = (a2.x - a1.x) * (b2.y - b1.y) - (a2.y - a1.y) * (b2.x - b1.x);
            if (Math.Abs(d) < 1e-15)
            {
                return null;
            }
            double t = ((b1.x - a1.x) * (b2.y - b1.y) - (b1.y - a1.y) * (b2.x - b1.x)) / d;
            double u = ((b1.x - a1.x) * (a2.y - a1.y) - (b1.y - a1.y) * (a2.x - a1.x)) / d;
            const double eps = 1e-12;
            return t < -eps || t > 1 + eps || u < -eps || u > 1 + eps ? null : Lerp(a1, a2, t);
        }

        /// <summary>
        /// True when a wire of the figure lies in or crosses the plan rectangle.
        /// </summary>
        public static bool WiresCrossRectangle(vdFigure figure, double x0, double y0, double x1, double y1)
        {
            List<gPoint[]> wires = new List<gPoint[]>();
            figure.AddWires(wires);
            gPoint[] corners = { new gPoint(x0, y0), new gPoint(x1, y0), new gPoint(x1, y1), new gPoint(x0, y1) };
            foreach (gPoint[] wire in wires)
            {
                foreach (gPoint p in wire)
                {
                    if (p.x >= x0 && p.x <= x1 && p.y >= y0 && p.y <= y1)
                    {
                        return true;
                    }
                }
                for (int i = 0; i + 1 < wire.Length; i++)
                {
                    for (int k = 0; k < 4; k++)
                    {
                        if (SegmentIntersection2D(wire[i], wire[i + 1], corners[k], corners[(k + 1) % 4]) != null)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }
    }
}
