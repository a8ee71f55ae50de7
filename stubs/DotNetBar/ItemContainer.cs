// Stand-in for the DotNetBar ribbon library: ItemContainer, a row of items on a ribbon bar.
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    /// <summary>
    /// Lays its sub-items out side by side, as one row of a ribbon bar.
    /// </summary>
    public class ItemContainer : BaseItem
    {
        protected override Control CreateView()
        {
            return new FlowLayoutPanel
            {
                AutoSize = true,
                AutoSizeMode = AutoSizeMode.GrowAndShrink,
                WrapContents = false,
                Margin = new Padding(0),
                Padding = new Padding(0),
            };
        }

        protected override void OnSubItemAdded(BaseItem item)
        {
            View.Controls.Add(item.View);
        }
    }
}
