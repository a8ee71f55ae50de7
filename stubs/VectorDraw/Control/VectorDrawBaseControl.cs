// Stand-in for the VectorDraw CAD engine: VectorDrawBaseControl, the view that the main window
// hosts. It draws the figures of the active layout plainly in a top view (kept as an image, so
// that a rubber band or preview following the cursor draws only itself again), pans with the
// middle button, zooms with the wheel, and passes clicks, cursor moves and Esc to the action
// waiting for input. Selecting by click is left to the host's vdMouseDown handler.
using System;
using System.Drawing;
using System.Windows.Forms;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Render;

namespace VectorDraw.Professional.Control
{
    public class VectorDrawBaseControl : System.Windows.Forms.Control
    {
        private vdDocument document;
        private Point? panFrom;
        private Bitmap figures;
        private bool figuresStale = true;
        private bool overlayOnly;

        public delegate void NoFileFindEventHandler(object sender, ref string fileName, ref bool success);

        public delegate void GetOpenFileFilterFormatEventHandler(ref string openFilter);

        public delegate void MouseDownEventHandler(MouseEventArgs e, ref bool cancel);

        public delegate void DrawOverAllEventHandler(object sender, vdRender render, ref bool cancel);

        public VectorDrawBaseControl()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            BackColor = Color.Black;
            Cursor = Cursors.Cross;
            ActiveDocument = new vdDocument();
        }

        /// <summary>
        /// A file the drawing refers to is missing; a handler may give another name.
        /// </summary>
        public event NoFileFindEventHandler NoFileFind;

        /// <summary>
        /// Lets the program set the filter of the open dialog.
        /// </summary>
        public event GetOpenFileFilterFormatEventHandler GetOpenFileFilterFormat;

        /// <summary>
        /// A button went down in the view; a handler may take the click.
        /// </summary>
        public event MouseDownEventHandler vdMouseDown;

        /// <summary>
        /// Raised after everything is drawn, for drawing over the view.
        /// </summary>
        public event DrawOverAllEventHandler DrawOverAll;

        /// <summary>
        /// The drawing shown; the control makes an empty one at start.
        /// </summary>
        public vdDocument ActiveDocument
        {
            get { return document; }
            set
            {
                if (document != null)
                {
                    document.Invalidated -= Document_Invalidated;
                    document.Control = null;
                }
                document = value;
                if (document != null)
                {
                    document.Control = this;
                    document.Invalidated += Document_Invalidated;
                    document.ViewWidthPixels = Math.Max(ClientSize.Width, 1);
                    document.ViewHeightPixels = Math.Max(ClientSize.Height, 1);
                }
                figuresStale = true;
                Invalidate();
            }
        }

        private void Document_Invalidated(object sender, EventArgs e)
        {
            figuresStale = true;
            Invalidate();
        }

        /// <summary>
        /// Draws again only what lies over the figures (rubber band, previews, OnDraw and
        /// DrawOverAll), in <paramref name="rectangle"/> or the whole view.
        /// </summary>
        internal void InvalidateOverlay(Rectangle? rectangle)
        {
            overlayOnly = true;
            if (rectangle.HasValue)
            {
                Invalidate(rectangle.Value);
            }
            else
            {
                Invalidate();
            }
        }

        internal bool RaiseNoFileFind(ref string fileName)
        {
            bool success = false;
            NoFileFind?.Invoke(this, ref fileName, ref success);
            return success;
        }

        internal void RaiseGetOpenFileFilterFormat(ref string filter)
        {
            GetOpenFileFilterFormat?.Invoke(ref filter);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (document != null)
            {
                document.ViewWidthPixels = Math.Max(ClientSize.Width, 1);
                document.ViewHeightPixels = Math.Max(ClientSize.Height, 1);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (document == null)
            {
                return;
            }
            vdRender render = document.ActiveRender;
            Size size = new Size(Math.Max(ClientSize.Width, 1), Math.Max(ClientSize.Height, 1));
            if (figures == null || figures.Size != size || figuresStale || !overlayOnly)
            {
                if (figures == null || figures.Size != size)
                {
                    figures?.Dispose();
                    figures = new Bitmap(size.Width, size.Height);
                }
                using (Graphics g = Graphics.FromImage(figures))
                {
                    g.Clear(BackColor);
                    render.DrawFigures(g, document.WorldToPixel, false);
                }
            }
            figuresStale = false;
            overlayOnly = false;
            e.Graphics.DrawImageUnscaled(figures, 0, 0);
            render.graphics = e.Graphics;
            try
            {
                document.RaiseOnDraw(render);
                document.ActiveAction?.Draw();
                bool cancel = false;
                DrawOverAll?.Invoke(this, render, ref cancel);
            }
            finally
            {
                render.graphics = null;
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            bool cancel = false;
            vdMouseDown?.Invoke(e, ref cancel);
            if (cancel || document == null)
            {
                return;
            }
            if (e.Button == MouseButtons.Middle)
            {
                panFrom = e.Location;
            }
            else if (e.Button == MouseButtons.Left)
            {
                document.PostCommandActionPoint(document.PixelToWorld(e.X, e.Y));
            }
            else if (e.Button == MouseButtons.Right)
            {
                document.CancelInput(this);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            panFrom = null;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (document == null)
            {
                return;
            }
            if (panFrom.HasValue)
            {
                double cx = -(e.X - panFrom.Value.X) * document.PixelSize;
                double cy = (e.Y - panFrom.Value.Y) * document.PixelSize;
                panFrom = e.Location;
                if (document.RaiseOnScroll(document.ActiveRender, ref cx, ref cy))
                {
                    document.ViewCenter = new gPoint(document.ViewCenter.x + cx, document.ViewCenter.y + cy);
                }
            }
            document.PostCommandActionPosition(document.PixelToWorld(e.X, e.Y));
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            if (document == null)
            {
                return;
            }
            gPoint before = document.PixelToWorld(e.X, e.Y);
            document.ViewSize *= e.Delta > 0 ? 0.8 : 1.25;
            gPoint after = document.PixelToWorld(e.X, e.Y);
            document.ViewCenter = new gPoint(document.ViewCenter.x + before.x - after.x, document.ViewCenter.y + before.y - after.y);
        }

        /// <summary>
        /// When the view goes away, the waiting inputs are cancelled so that their commands end.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            base.OnHandleDestroyed(e);
            if (!RecreatingHandle && document != null)
            {
                for (int i = document.Actions.Count; i > 0 && document.ActiveAction != null; i--)
                {
                    document.CancelInput(this);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                figures?.Dispose();
                figures = null;
            }
            base.Dispose(disposing);
        }

        protected override bool IsInputKey(Keys keyData)
        {
            return keyData == Keys.Escape || base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Escape)
            {
                document?.CancelInput(this);
            }
        }
    }
}
