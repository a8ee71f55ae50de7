// Stand-in for the DotNetBar ribbon library: RibbonControl, the ribbon itself.
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    /// <summary>
    /// The ribbon: a tab strip whose pages are the <see cref="RibbonTabItem"/>s in <see cref="Items"/>.
    /// </summary>
    public class RibbonControl : TabControl
    {
        public RibbonControl()
        {
            Items = new SubItemsCollection(item => TabPages.Add((TabPage)item.View));
            Height = 24 + 3 + RibbonBar.ContentHeight + 16 + 8;
        }

        public SubItemsCollection Items { get; }

        public RibbonTabItem SelectedRibbonTabItem
        {
            get
            {
                foreach (BaseItem item in Items)
                {
                    if (item.View == SelectedTab)
                    {
                        return item as RibbonTabItem;
                    }
                }
                return null;
            }
            set
            {
                SelectedTab = (TabPage)value.View;
            }
        }
    }
}
