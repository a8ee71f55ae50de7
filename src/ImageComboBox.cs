/*
 * Draws each item with the same-index image from ImageList at its left and the item's text after
 * it. OnMeasureItem sizes rows to fit the taller of the font and the image, and OnDrawItem places
 * the text beside the image slot.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace mm
{
    /// <summary>
    /// A combo box that draws item i with image i of its ImageList before the item's text.
    /// </summary>
    internal class ImageComboBox : ComboBox
    {
        public ImageList ImageList { get; set; }

        protected override void OnMeasureItem(MeasureItemEventArgs e)
        {
            // Adds a 2-pixel margin to the taller of font and image; for example, a 13-pixel font
            // and 16-pixel images give 18.
            e.ItemHeight = ImageList != null ? Math.Max(Font.Height, ImageList.ImageSize.Height) + 2 : Font.Height + 2;
            base.OnMeasureItem(e);
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            // An index of -1 means there is no item to draw, so only the background and the focus
            // rectangle are painted.
            if (e.Index >= 0)
            {
                Rectangle text = e.Bounds;
                if (ImageList != null)
                {
                    Size size = ImageList.ImageSize;
                    if (e.Index < ImageList.Images.Count)
                        ImageList.Draw(e.Graphics, e.Bounds.Left + 1, e.Bounds.Top + (e.Bounds.Height - size.Height) / 2, e.Index);
                    // The text is shifted past the image slot even when this index has no image,
                    // so all texts line up.
                    text = Rectangle.FromLTRB(e.Bounds.Left + size.Width + 4, e.Bounds.Top, e.Bounds.Right, e.Bounds.Bottom);
                }
                TextRenderer.DrawText(e.Graphics, GetItemText(Items[e.Index]), e.Font, text, e.ForeColor,
                    TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPrefix | TextFormatFlags.EndEllipsis);
            }
            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }
    }
}
