// Stand-in for the DotNetBar ribbon library: LabelItem, a text on a ribbon bar.
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    /// <summary>
    /// A label; it sizes itself to its text until a Width is given.
    /// </summary>
    public class LabelItem : BaseItem
    {
        public LabelItem(string text)
        {
            Text = text;
        }

        public int Width
        {
            get { return View.Width; }
            set { View.AutoSize = false; View.Width = value; }
        }

        public int PaddingTop
        {
            get { return View.Padding.Top; }
        }

        protected override Control CreateView()
        {
            return new Label
            {
                AutoSize = true,
                MinimumSize = new Size(0, 22),
                Height = 22,
                TextAlign = ContentAlignment.MiddleLeft,
                Margin = new Padding(0, 1, 0, 1),
            };
        }
    }
}
