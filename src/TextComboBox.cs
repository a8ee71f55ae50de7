using System.Drawing;
using System.Windows.Forms;

namespace mm
{
    /// <summary>
    /// A combo box that draws its own text items, one line each, in the box's font and the
    /// colours of the item's state.
    /// </summary>
    internal class TextComboBox : ComboBox
    {
        protected override void OnMeasureItem(MeasureItemEventArgs e)
        {
            e.ItemHeight = Font.Height + 2;
            base.OnMeasureItem(e);
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0)
                TextRenderer.DrawText(e.Graphics, GetItemText(Items[e.Index]), e.Font, e.Bounds, e.ForeColor,
                    TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPrefix | TextFormatFlags.EndEllipsis);
            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }
    }
}
