using System;
using System.Collections.Generic;
using System.Drawing;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;

namespace mm
{
    /// <summary>
    /// Coloured views of a surface: a height grid and a colouring by height bands, with the colour
    /// helpers they share.
    /// </summary>
    internal static class GroundVisual
    {
        // The palette colours by index, read once from the CAD engine.
        private static Color[] palette;

        /// <summary>
        /// A grid of square cells over the surface, with corners on multiples of cellSize and
        /// heights interpolated from its triangles. Only cells whose four corners lie on the surface
        /// are made. With heights and colors each cell gets the palette colour nearest to the
        /// gradient colour of its mean height; without them the cells have no colour (-1).
        /// </summary>
        public static vdPolyface CreateGrid(MasterForm master, vdPolyface tin, double cellSize, List<double> heights, List<Color> colors)
        {
            Box box = tin.BoundingBox;
            double left = Math.Floor(box.Left / cellSize) * cellSize;
            double bottom = Math.Floor(box.Bottom / cellSize) * cellSize;
            int nx = (int)Math.Ceiling((box.Right - left) / cellSize) + 1;
            int ny = (int)Math.Ceiling((box.Top - bottom) / cellSize) + 1;
            double[,] z = new double[nx, ny];
            for (int i = 0; i < nx; i++)
            {
                for (int j = 0; j < ny; j++)
                {
                    z[i, j] = double.NaN;
                }
            }
            // Each triangle sets the corners that fall inside it, so only the corners near it are tested.
            foreach (gTriangle triangle in tin.GetTriangles())
            {
                gPoint p1 = triangle.P1;
                gPoint p2 = triangle.P2;
                gPoint p3 = triangle.P3;
                double area = (p2.x - p1.x) * (p3.y - p1.y) - (p2.y - p1.y) * (p3.x - p1.x);
                if (area == 0.0)
                {
                    continue;
                }
                int i0 = Math.Max(0, (int)Math.Floor((Math.Min(p1.x, Math.Min(p2.x, p3.x)) - left) / cellSize));
                int i1 = Math.Min(nx - 1, (int)Math.Ceiling((Math.Max(p1.x, Math.Max(p2.x, p3.x)) - left) / cellSize));
                int j0 = Math.Max(0, (int)Math.Floor((Math.Min(p1.y, Math.Min(p2.y, p3.y)) - bottom) / cellSize));
                int j1 = Math.Min(ny - 1, (int)Math.Ceiling((Math.Max(p1.y, Math.Max(p2.y, p3.y)) - bottom) / cellSize));
                for (int i = i0; i <= i1; i++)
                {
                    for (int j = j0; j <= j1; j++)
                    {
                        double x = left + i * cellSize;
                        double y = bottom + j * cellSize;
                        // Barycentric weights; a small negative margin keeps corners on shared edges.
                        double w1 = ((p2.x - x) * (p3.y - y) - (p2.y - y) * (p3.x - x)) / area;
                        double w2 = ((p3.x - x) * (p1.y - y) - (p3.y - y) * (p1.x - x)) / area;
                        double w3 = 1.0 - w1 - w2;
                        if (double.IsNaN(z[i, j]) && w1 >= -1e-9 && w2 >= -1e-9 && w3 >= -1e-9)
                        {
                            z[i, j] = w1 * p1.z + w2 * p2.z + w3 * p3.z;
                        }
                    }
                }
            }

            bool colored = heights != null && colors != null && heights.Count > 0;
            double[] h = colored ? heights.ToArray() : null;
            Color[] c = colored ? colors.ToArray() : null;
            FaceBuilder builder = new FaceBuilder();
            for (int i = 0; i + 1 < nx; i++)
            {
                for (int j = 0; j + 1 < ny; j++)
                {
                    double z1 = z[i, j];
                    double z2 = z[i + 1, j];
                    double z3 = z[i + 1, j + 1];
                    double z4 = z[i, j + 1];
                    if (double.IsNaN(z1) || double.IsNaN(z2) || double.IsNaN(z3) || double.IsNaN(z4))
                    {
                        continue;
                    }
                    double x = left + i * cellSize;
                    double y = bottom + j * cellSize;
                    int color = colored ? GetNearestPaletteIndex(master, GradientColor(h, c, (z1 + z2 + z3 + z4) / 4.0)) : -1;
                    builder.Add(new gPoint(x, y, z1), new gPoint(x + cellSize, y, z2), new gPoint(x + cellSize, y + cellSize, z3), new gPoint(x, y + cellSize, z4), color);
                }
            }
            return builder.ToPolyface(master.Document);
        }

        /// <summary>
        /// A copy of the surface coloured by height. With gradient, every triangle gets the palette
        /// colour nearest to the gradient colour of its mean height, and the polyface carries the
        /// height-colour pairs as GradientColors. Without it, the triangles are cut at the band
        /// limits and each piece gets its band's palette index: a height up to heights[0] takes
        /// palette[0], one above heights[c - 1] and up to heights[c] takes palette[c], and one above
        /// the second-last height takes the last colour.
        /// </summary>
        public static vdPolyface CreateColoring(MasterForm master, vdPolyface tin, List<double> heights, List<int> palette, List<Color> colors, bool gradient)
        {
            FaceBuilder builder = new FaceBuilder();
            double[] h = heights.ToArray();
            Color[] c = colors.ToArray();
            int n = h.Length;
            foreach (gTriangle triangle in tin.GetTriangles())
            {
                List<gPoint> polygon = new List<gPoint> { triangle.P1, triangle.P2, triangle.P3 };
                if (gradient || n == 0)
                {
                    double mean = (triangle.P1.z + triangle.P2.z + triangle.P3.z) / 3.0;
                    builder.Add(triangle.P1, triangle.P2, triangle.P3, triangle.P1, n > 0 ? GetNearestPaletteIndex(master, GradientColor(h, c, mean)) : -1);
                    continue;
                }
                for (int band = 0; band < n; band++)
                {
                    List<gPoint> piece = polygon;
                    if (band > 0)
                    {
                        piece = ClipHeight(piece, h[band - 1], true);
                    }
                    if (band < n - 1)
                    {
                        piece = ClipHeight(piece, h[band], false);
                    }
                    for (int k = 1; k + 1 < piece.Count; k++)
                    {
                        gPoint a = piece[0];
                        gPoint b = piece[k];
                        gPoint d = piece[k + 1];
                        if ((b.x - a.x) * (d.y - a.y) - (b.y - a.y) * (d.x - a.x) != 0.0)
                        {
                            builder.Add(a, b, d, a, palette[band]);
                        }
                    }
                }
            }
            vdPolyface polyface = builder.ToPolyface(master.Document);
            if (gradient)
            {
                ElevatedGradientColors keys = new ElevatedGradientColors();
                for (int i = 0; i < n; i++)
                {
                    ElevatedGradientColors.vdElevatedGradientColorKeyValuePair pair = new ElevatedGradientColors.vdElevatedGradientColorKeyValuePair();
                    pair.Key = h[i];
                    pair.Value = c[i];
                    keys.Add(pair);
                }
                polyface.GradientColors = keys;
            }
            return polyface;
        }

        /// <summary>
        /// The colour at value on a gradient through the colours at the ascending heights: linear
        /// between neighbouring heights, the end colour outside them.
        /// </summary>
        public static Color GradientColor(double[] heights, Color[] colors, double value)
        {
            int last = heights.Length - 1;
            if (last < 0)
            {
                return Color.Empty;
            }
            if (value <= heights[0])
            {
                return colors[0];
            }
            if (value >= heights[last])
            {
                return colors[last];
            }
            int i = 0;
            while (value > heights[i + 1])
            {
                i++;
            }
            double k = (value - heights[i]) / (heights[i + 1] - heights[i]);
            Color c0 = colors[i];
            Color c1 = colors[i + 1];
            return Color.FromArgb((int)Math.Round(c0.R + k * (c1.R - c0.R)), (int)Math.Round(c0.G + k * (c1.G - c0.G)), (int)Math.Round(c0.B + k * (c1.B - c0.B)));
        }

        /// <summary>
        /// The palette index (1-255) of the drawing colour nearest to color.
        /// </summary>
        public static short GetNearestPaletteIndex(MasterForm master, Color color)
        {
            short nearest = 7;
            int distance = int.MaxValue;
            for (short i = 1; i <= 255; i++)
            {
                Color p = PaletteColor(i);
                int dr = p.R - color.R;
                int dg = p.G - color.G;
                int db = p.B - color.B;
                int d = dr * dr + dg * dg + db * db;
                if (d < distance)
                {
                    nearest = i;
                    distance = d;
                }
            }
            return nearest;
        }

        /// <summary>
        /// The screen colour of a palette index (1-255).
        /// </summary>
        internal static Color PaletteColor(int index)
        {
            if (palette == null)
            {
                palette = new Color[256];
                for (short i = 1; i <= 255; i++)
                {
                    vdColor color = new vdColor();
                    color.ColorIndex = i;
                    palette[i] = color.SystemColor;
                }
            }
            return palette[index];
        }

        /// <summary>
        /// The part of a convex polygon above (or below) the height limit.
        /// </summary>
        private static List<gPoint> ClipHeight(List<gPoint> polygon, double limit, bool above)
        {
            List<gPoint> result = new List<gPoint>();
            for (int i = 0; i < polygon.Count; i++)
            {
                gPoint a = polygon[i];
                gPoint b = polygon[(i + 1) % polygon.Count];
                bool ina = above ? a.z >= limit : a.z <= limit;
                bool inb = above ? b.z >= limit : b.z <= limit;
                if (ina)
                {
                    result.Add(a);
                }
                if (ina != inb && a.z != b.z)
                {
                    // Computed from the lower end, so both triangles of an edge get the same point.
                    gPoint lo = a.z < b.z ? a : b;
                    gPoint hi = a.z < b.z ? b : a;
                    double k = (limit - lo.z) / (hi.z - lo.z);
                    result.Add(new gPoint(lo.x + k * (hi.x - lo.x), lo.y + k * (hi.y - lo.y), limit));
                }
            }
            return result;
        }

        /// <summary>
        /// Collects faces with shared vertices into a polyface.
        /// </summary>
        private class FaceBuilder
        {
            private gPoints vertices = new gPoints();
            private Int32Array faces = new Int32Array();
            private Dictionary<Tuple<double, double, double>, int> index = new Dictionary<Tuple<double, double, double>, int>();

            /// <summary>Adds a face of four corners (a triangle repeats its first corner) and its colour.</summary>
            public void Add(gPoint p1, gPoint p2, gPoint p3, gPoint p4, int color)
            {
                faces.Add(Vertex(p1));
                faces.Add(Vertex(p2));
                faces.Add(Vertex(p3));
                faces.Add(Vertex(p4));
                faces.Add(color);
            }

            /// <summary>The 1-based number of the vertex.</summary>
            private int Vertex(gPoint p)
            {
                Tuple<double, double, double> key = Tuple.Create(p.x, p.y, p.z);
                int i;
                if (!index.TryGetValue(key, out i))
                {
                    vertices.Add(new gPoint(p));
                    i = vertices.Count;
                    index.Add(key, i);
                }
                return i;
            }

            public vdPolyface ToPolyface(vdDocument document)
            {
                vdPolyface polyface = new vdPolyface();
                polyface.SetUnRegisterDocument(document);
                polyface.setDocumentDefaults();
                polyface.VertexList = vertices;
                polyface.FaceList = faces;
                polyface.Update();
                return polyface;
            }
        }
    }
}
