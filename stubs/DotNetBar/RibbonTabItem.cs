// Stand-in for the DotNetBar ribbon library: RibbonTabItem, one tab of the ribbon.
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    /// <summary>
    /// A ribbon tab; its <see cref="Panel"/> holds the tab's ribbon bars side by side.
    /// </summary>
    public class RibbonTabItem : BaseItem
    {
        public RibbonTabItem(string text)
        {
            Text = text;
        }

        public FlowLayoutPanel Panel { get; } = new FlowLayoutPanel
        {
            Dock = DockStyle.Fill,
            WrapContents = false,
            BackColor = Rendering.RibbonColors.Back,
        };

        protected override Control CreateView()
        {
            var page = new TabPage();
            page.Controls.Add(Panel);
            return page;
        }

        protected override void UpdateView(Control view)
        {
            view.Text = Text;
        }
    }
}
