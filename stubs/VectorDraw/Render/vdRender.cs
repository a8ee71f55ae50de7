// Stand-in for the VectorDraw CAD engine: vdRender, the drawing surface of a view. It converts
// between view and pixel coordinates and draws plain lines on the control's Graphics while the
// control paints; pen styles set the line colour and dashes, highlighted (selected) figures are
// drawn dashed, and the render switches keep their values.
using System;
using System.Collections.Generic;
using System.Drawing;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdPrimaries;

namespace VectorDraw.Render
{
    public class vdRender
    {
        private readonly vdDocument document;
        private readonly Stack<vdGdiPenStyle> penStyles = new Stack<vdGdiPenStyle>();
        private readonly Dictionary<string, bool> switches = new Dictionary<string, bool>();

        public enum ColorDisplay
        {
            device,
            TrueColor
        }

        public enum HatchingMethod
        {
            CurveToClip,
            Solid
        }

        public enum Mode
        {
            Wire2d
        }

        internal vdRender(vdDocument document)
        {
            this.document = document;
        }

        public ColorDisplay ColorPalette { get; set; } = ColorDisplay.TrueColor;

        public vdRenderProperties GlobalProperties
        {
            get { return document.GlobalRenderProperties; }
        }

        /// <summary>
        /// The Graphics of the control while it paints; null otherwise.
        /// </summary>
        public Graphics graphics { get; internal set; }

        /// <summary>
        /// The colour lines are drawn in when no pen style is pushed.
        /// </summary>
        internal Color DefaultColor { get; } = Color.White;

        public bool IsOpenGLRender
        {
            get { return false; }
        }

        /// <summary>
        /// There is no OpenGL surface in the stand-in.
        /// </summary>
        public vdOpenGLRender OpenGLRender
        {
            get { return null; }
        }

        /// <summary>
        /// World (view) units per pixel.
        /// </summary>
        public double PixelSize
        {
            get { return document.PixelSize; }
        }

        public void Lock()
        {
        }

        public void UnLock()
        {
        }

        public void Invalidate()
        {
            document.Invalidate();
        }

        /// <summary>
        /// Draws again what is drawn over the figures in a part of the view.
        /// </summary>
        public void Invalidate(Rectangle rectangle, bool unused)
        {
            document.Control?.InvalidateOverlay(rectangle);
        }

        public bool EnableBufferId(bool enable)
        {
            return Switch("BufferId", enable);
        }

        public bool EnableColorBuffer(bool enable)
        {
            return Switch("ColorBuffer", enable);
        }

        public bool EnableCoordCorrection(bool enable)
        {
            return Switch("CoordCorrection", enable);
        }

        public bool EnableDepthBuffer(bool enable)
        {
            return Switch("DepthBuffer", enable);
        }

        public bool EnableLighting(bool enable)
        {
            return Switch("Lighting", enable);
        }

        /// <summary>
        /// Sets a render switch and returns its previous value (all start on).
        /// </summary>
        private bool Switch(string name, bool enable)
        {
            bool previous = !switches.TryGetValue(name, out bool value) || value;
            switches[name] = enable;
            return previous;
        }

        public void PushPenstyle(vdGdiPenStyle style)
        {
            penStyles.Push(style);
        }

        public void PopPenstyle()
        {
            if (penStyles.Count > 0)
            {
                penStyles.Pop();
            }
        }

        /// <summary>
        /// The pixel where a point given in view coordinates shows.
        /// </summary>
        public Point View2PixelI(gPoint view)
        {
            gPoint p = document.View2PixelMatrix.Transform(view);
            return new Point((int)System.Math.Round(p.x), (int)System.Math.Round(p.y));
        }

        /// <summary>
        /// Draws a line between two world points in the current pen colour.
        /// </summary>
        public void DrawLine(object unused, gPoint from, gPoint to)
        {
            DrawWire(new[] { from, to }, CurrentColor);
        }

        public void DrawPLine(object unused, gPoints points)
        {
            DrawWire(points.ToArray(), CurrentColor);
        }

        private Color CurrentColor
        {
            get { return penStyles.Count > 0 ? penStyles.Peek().Color : DefaultColor; }
        }

        /// <summary>
        /// True while a highlighted (selected) figure is drawn.
        /// </summary>
        private bool dashed;

        /// <summary>
        /// Maps world points to the pixels of the surface drawn on.
        /// </summary>
        private Func<gPoint, gPoint> toPixel;

        /// <summary>
        /// True while drawing on paper: white lines are drawn black.
        /// </summary>
        private bool paper;

        /// <summary>
        /// Draws the visible figures of the active layout on <paramref name="surface"/>, mapping
        /// world points to its pixels with <paramref name="map"/>.
        /// </summary>
        internal void DrawFigures(Graphics surface, Func<gPoint, gPoint> map, bool onPaper)
        {
            graphics = surface;
            toPixel = map;
            paper = onPaper;
            try
            {
                foreach (vdFigure figure in document.ActiveLayOut.Entities)
                {
                    if (!figure.Deleted && figure.visibility == vdFigure.VisibilityEnum.Visible && !(figure.Layer != null && (figure.Layer.Frozen || !figure.Layer.On)))
                    {
                        DrawFigure(figure);
                    }
                }
            }
            finally
            {
                graphics = null;
                toPixel = null;
                paper = false;
            }
        }

        /// <summary>
        /// Draws a figure's wires in its colour (the layer's when by layer).
        /// </summary>
        internal void DrawFigure(vdFigure figure)
        {
            List<gPoint[]> wires = new List<gPoint[]>();
            Color color = FigureColor(figure);
            dashed = figure.HighLight && !paper;
            if (figure is vdText text)
            {
                DrawText(text, color);
                if (dashed)
                {
                    gPoint[] c = text.Corners();
                    DrawWire(new[] { c[0], c[1], c[2], c[3], c[0] }, color);
                }
                dashed = false;
                return;
            }
            if (figure is vdInsert insert)
            {
                insert.AddBlockWires(wires);
                foreach (vdAttrib attrib in insert.Attributes)
                {
                    if (attrib.visibility == vdFigure.VisibilityEnum.Visible && !attrib.Deleted)
                    {
                        DrawText(attrib, FigureColor(attrib));
                    }
                }
            }
            else
            {
                figure.AddWires(wires);
            }
            foreach (gPoint[] wire in wires)
            {
                DrawWire(wire, color);
            }
            dashed = false;
        }

        private static Color FigureColor(vdFigure figure)
        {
            return figure.PenColor.ByLayer && figure.Layer != null ? figure.Layer.PenColor.SystemColor : figure.PenColor.SystemColor;
        }

        /// <summary>
        /// Writes a text along its base line, sized in the surface's units (pixels, or page units
        /// when printing); a text under 4 units high is drawn as its box.
        /// </summary>
        private void DrawText(vdText text, Color color)
        {
            if (graphics == null || string.IsNullOrEmpty(text.TextString))
            {
                return;
            }
            gPoint[] corners = text.Corners();
            gPoint origin = (toPixel ?? document.WorldToPixel)(corners[3]);
            gPoint right = (toPixel ?? document.WorldToPixel)(corners[2]);
            gPoint bottom = (toPixel ?? document.WorldToPixel)(corners[0]);
            float height = (float)Math.Sqrt(Math.Pow(bottom.x - origin.x, 2) + Math.Pow(bottom.y - origin.y, 2));
            if (height < 4)
            {
                DrawWire(new[] { corners[0], corners[1], corners[2], corners[3], corners[0] }, color);
                return;
            }
            if (paper && color.R > 200 && color.G > 200 && color.B > 200)
            {
                color = Color.Black;
            }
            System.Drawing.Drawing2D.GraphicsState state = graphics.Save();
            graphics.TranslateTransform((float)origin.x, (float)origin.y);
            graphics.RotateTransform((float)(Math.Atan2(right.y - origin.y, right.x - origin.x) * 180 / Math.PI));
            using (Font font = new Font(FontFamily.GenericSansSerif, height, GraphicsUnit.World))
            using (Brush brush = new SolidBrush(color))
            {
                graphics.DrawString(text.TextString, font, brush, 0, 0);
            }
            graphics.Restore(state);
        }

        /// <summary>
        /// Draws a chain of world points as pixels; a single point is drawn as a small cross.
        /// </summary>
        internal void DrawWire(gPoint[] wire, Color color)
        {
            if (graphics == null || wire.Length == 0)
            {
                return;
            }
            if (paper && color.R > 200 && color.G > 200 && color.B > 200)
            {
                color = Color.Black;
            }
            using (Pen pen = new Pen(color))
            {
                if (dashed || penStyles.Count > 0 && penStyles.Peek().LineType == LineType.DPI_Hidden)
                {
                    pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                }
                PointF[] pixels = new PointF[wire.Length];
                for (int i = 0; i < wire.Length; i++)
                {
                    gPoint p = (toPixel ?? document.WorldToPixel)(wire[i]);
                    pixels[i] = new PointF((float)p.x, (float)p.y);
                }
                if (pixels.Length == 1)
                {
                    graphics.DrawLine(pen, pixels[0].X - 2, pixels[0].Y, pixels[0].X + 2, pixels[0].Y);
                    graphics.DrawLine(pen, pixels[0].X, pixels[0].Y - 2, pixels[0].X, pixels[0].Y + 2);
                }
                else
                {
                    graphics.DrawLines(pen, pixels);
                }
            }
        }
    }

    /// <summary>
    /// The render of a view with several viewports; the stand-in never makes one.
    /// </summary>
    public class VportMultiRender : vdRender
    {
        internal VportMultiRender(vdDocument document)
            : base(document)
        {
        }
    }

    /// <summary>
    /// An OpenGL drawing surface; the stand-in has none, so this is never returned.
    /// </summary>
    public class vdOpenGLRender
    {
        public void Flush(int unused)
        {
        }

        public void LockTovdRender()
        {
        }

        public void UnlockTovdRender()
        {
        }
    }

    public enum LineType
    {
        DPI_Solid,
        DPI_Hidden
    }

    /// <summary>
    /// A pen for drawing on a render; only its colour is used.
    /// </summary>
    public class vdGdiPenStyle
    {
        public vdGdiPenStyle(Color color, int alpha, bool unused, double width)
        {
            Color = Color.FromArgb(alpha, color);
        }

        internal Color Color { get; }

        public LineType LineType { get; set; }
    }
}

namespace VectorDraw.Render.RenderSelect
{
    public class RenderSelect
    {
        public enum SelectingMode
        {
            CrossingWindowRectangle
        }
    }
}
