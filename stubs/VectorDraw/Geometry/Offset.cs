// Stand-in for the VectorDraw CAD engine: polygon offset (VectorDraw.Geometry.Offset) and its result list (VectorDraw.Generics).
namespace VectorDraw.Generics
{
    using System.Collections.Generic;

    /// <summary>
    /// A generic list.
    /// </summary>
    public class vdArray<T> : List<T>
    {
    }
}

namespace VectorDraw.Geometry.Offset
{
    using System;
    using VectorDraw.Generics;

    /// <summary>
    /// Offsets of closed polylines.
    /// </summary>
    public static class OffsetStatic
    {
        /// <summary>
        /// Offsets the closed loop by dist in plan, to the left of the direction of travel (outward for
        /// a clockwise loop, inward for a counter-clockwise one; a negative dist goes the other way).
        /// Each vertex moves to the meeting point of its two offset edges (z kept), so the result has
        /// the same vertices in the same order, including a repeated closing vertex. Returns one loop,
        /// or null when the offset is not a single simple loop (an edge collapses or turns over, or the
        /// loop crosses itself) or the input has fewer than three distinct corners.
        /// </summary>
        public static vdArray<Vertexes> Offset(Vertexes loop, double dist)
        {
            int count = loop.Count;
            if (count > 1 && gPoint.Distance2D(loop[0], loop[count - 1]) <= Globals.Tolerance)
                count--;
            if (count < 3)
                return null;

            Vertexes result = new Vertexes();
            for (int i = 0; i < count; i++)
            {
                gPoint p = loop[i];
                gPoint prev = Neighbour(loop, count, i, -1);
                gPoint next = Neighbour(loop, count, i, 1);
                if (prev == null || next == null)
                    return null;
                // Left normals of the incoming and outgoing edges; the corner moves along their sum.
                double n1x, n1y, n2x, n2y;
                LeftNormal(prev, p, out n1x, out n1y);
                LeftNormal(p, next, out n2x, out n2y);
                double cos = n1x * n2x + n1y * n2y;
                if (1.0 + cos < 1e-9)
                    return null;
                double k = dist / (1.0 + cos);
                result.Add(new gPoint(p.x + k * (n1x + n2x), p.y + k * (n1y + n2y), p.z));
            }

            // Every offset edge must keep the direction of its source edge, and no two may cross.
            for (int i = 0; i < count; i++)
            {
                int j = (i + 1) % count;
                double dx = loop[j].x - loop[i].x, dy = loop[j].y - loop[i].y;
                if (dx * dx + dy * dy <= Globals.Tolerance * Globals.Tolerance)
                    continue;
                if ((result[j].x - result[i].x) * dx + (result[j].y - result[i].y) * dy <= 0.0)
                    return null;
            }
            for (int i = 0; i < count; i++)
            {
                for (int j = i + 2; j < count; j++)
                {
                    if (i == 0 && j == count - 1)
                        continue;
                    if (SegmentsCross(result[i], result[(i + 1) % count], result[j], result[(j + 1) % count]))
                        return null;
                }
            }

            if (count < loop.Count)
                result.Add(new gPoint(result[0]));
            vdArray<Vertexes> loops = new vdArray<Vertexes>();
            loops.Add(result);
            return loops;
        }

        /// <summary>
        /// The nearest vertex before (step -1) or after (step 1) vertex i that differs from it in plan,
        /// going round the loop; null when all coincide.
        /// </summary>
        private static gPoint Neighbour(Vertexes loop, int count, int i, int step)
        {
            for (int k = 1; k < count; k++)
            {
                gPoint q = loop[((i + step * k) % count + count) % count];
                if (gPoint.Distance2D(q, loop[i]) > Globals.Tolerance)
                    return q;
            }
            return null;
        }

        private static void LeftNormal(gPoint a, gPoint b, out double nx, out double ny)
        {
            double dx = b.x - a.x, dy = b.y - a.y;
            double len = Math.Sqrt(dx * dx + dy * dy);
            nx = -dy / len;
            ny = dx / len;
        }

        /// <summary>
        /// True when the plan segments a-b and c-d touch or cross.
        /// </summary>
        private static bool SegmentsCross(gPoint a, gPoint b, gPoint c, gPoint d)
        {
            double d1 = Globals.Orient(c, d, a), d2 = Globals.Orient(c, d, b);
            double d3 = Globals.Orient(a, b, c), d4 = Globals.Orient(a, b, d);
            return ((d1 > 0.0) != (d2 > 0.0) || d1 == 0.0 || d2 == 0.0)
                && ((d3 > 0.0) != (d4 > 0.0) || d3 == 0.0 || d4 == 0.0)
                && Math.Max(Math.Min(a.x, b.x), Math.Min(c.x, d.x)) <= Math.Min(Math.Max(a.x, b.x), Math.Max(c.x, d.x))
                && Math.Max(Math.Min(a.y, b.y), Math.Min(c.y, d.y)) <= Math.Min(Math.Max(a.y, b.y), Math.Max(c.y, d.y));
        }
    }
}
