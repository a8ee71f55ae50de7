// Stand-in for the DotNetBar ribbon library: RibbonBar, a captioned group of items on a ribbon tab.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    /// <summary>
    /// A group of items with its caption underneath. The items stack in columns of up to
    /// <see cref="ContentHeight"/> pixels, left to right, and the bar is as wide as its columns.
    /// </summary>
    public class RibbonBar : Control
    {
        public const int ContentHeight = 72;
        private const int CaptionHeight = 16;
        private const int Gap = 3;

        public RibbonBar(string text)
        {
            Text = text;
            Items = new SubItemsCollection(item => Controls.Add(item.View));
            Height = Gap + ContentHeight + CaptionHeight;
            Margin = new Padding(0);
        }

        public SubItemsCollection Items { get; }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            int x = Gap, y = Gap, column = 0;
            foreach (BaseItem item in Items)
            {
                if (!item.Visible)
                {
                    continue;
                }
                Control view = item.View;
                if (y > Gap && y + view.Height > Gap + ContentHeight)
                {
                    x += column + Gap;
                    y = Gap;
                    column = 0;
                }
                view.Location = new Point(x, y);
                y += view.Height;
                column = Math.Max(column, view.Width);
            }
            int width = Math.Max(x + column + Gap, TextRenderer.MeasureText(Text, Font).Width + 2 * Gap);
            if (Width != width)
            {
                Width = width;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var caption = new Rectangle(0, Height - CaptionHeight, Width, CaptionHeight);
            TextRenderer.DrawText(e.Graphics, Text, Font, caption, Rendering.RibbonColors.Caption,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            using (var pen = new Pen(Rendering.RibbonColors.Border))
            {
                e.Graphics.DrawLine(pen, Width - 1, Gap, Width - 1, Height - Gap);
            }
        }
    }
}
