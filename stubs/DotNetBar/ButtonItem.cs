// Stand-in for the DotNetBar ribbon library: ButtonItem, a ribbon button.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    /// <summary>
    /// A button that can show a checked state and an image. A button with sub-items opens them as a
    /// drop-down menu when clicked, instead of raising Click.
    /// </summary>
    public class ButtonItem : BaseItem
    {
        private Image image;
        private bool check;
        private Size fixedSize;
        private ContextMenuStrip menu;

        public ButtonItem(string text)
        {
            Text = text;
        }

        public Image Image
        {
            get { return image; }
            set { image = value; UpdateView(); }
        }

        public bool Checked
        {
            get { return check; }
            set { check = value; UpdateView(); }
        }

        /// <summary>
        /// The button's size; empty sizes the button to its text and image.
        /// </summary>
        public Size FixedSize
        {
            get { return fixedSize; }
            set { fixedSize = value; UpdateView(); }
        }

        protected override Control CreateView()
        {
            var box = new RibbonButton
            {
                MinimumSize = new Size(0, 22),
                Margin = new Padding(1),
            };
            box.Click += Box_Click;
            return box;
        }

        protected override void UpdateView(Control view)
        {
            base.UpdateView(view);
            var box = (CheckBox)view;
            box.Image = image;
            box.Checked = check;
            box.AutoSize = fixedSize.IsEmpty;
            if (!fixedSize.IsEmpty)
            {
                box.Size = fixedSize;
                // A fixed-size button with an image is too small for its text.
                if (image != null)
                {
                    box.Text = "";
                }
            }
        }

        private void Box_Click(object sender, EventArgs e)
        {
            if (SubItems.Count == 0)
            {
                RaiseClick();
                return;
            }
            if (menu == null)
            {
                menu = new ContextMenuStrip();
            }
            menu.Items.Clear();
            foreach (BaseItem sub in SubItems)
            {
                var entry = new ToolStripMenuItem(sub.Text)
                {
                    Available = sub.Visible,
                    Enabled = sub.Enabled,
                    Checked = sub is ButtonItem && ((ButtonItem)sub).Checked,
                };
                entry.Click += (s, a) => sub.RaiseClick();
                menu.Items.Add(entry);
            }
            menu.Show(View, new Point(0, View.Height));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && menu != null)
            {
                menu.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
