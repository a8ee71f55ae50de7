// Stand-in for the DotNetBar ribbon library: ControlContainerItem, a Windows Forms control on a ribbon bar.
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    /// <summary>
    /// Hosts a Windows Forms control (a text box, a combo box) among the ribbon items. The control
    /// keeps its own text and enabled state; the item only shows or hides it.
    /// </summary>
    public class ControlContainerItem : BaseItem
    {
        public ControlContainerItem(string name, Control control)
        {
            Name = name;
            Control = control;
            control.Margin = new Padding(0, 1, 0, 1);
        }

        public Control Control { get; }

        protected override Control CreateView()
        {
            return Control;
        }

        protected override void UpdateView(Control view)
        {
            view.Visible = Visible;
        }
    }
}
