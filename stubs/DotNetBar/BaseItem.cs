// Stand-in for the DotNetBar ribbon library: BaseItem, the base of every ribbon item.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    /// <summary>
    /// A ribbon item: a named entry with text, visibility, enabled state and sub-items. On a ribbon
    /// bar it shows as a Windows Forms control (<see cref="View"/>); as a sub-item it shows as an
    /// entry of its parent's drop-down menu.
    /// </summary>
    public class BaseItem : Component
    {
        private string text = "";
        private bool visible = true;
        private bool enabled = true;
        private Control view;

        public BaseItem()
        {
            SubItems = new SubItemsCollection(OnSubItemAdded);
        }

        public string Name { get; set; }

        public object Tag { get; set; }

        public string Text
        {
            get { return text; }
            set { text = value ?? ""; UpdateView(); }
        }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; UpdateView(); }
        }

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; UpdateView(); }
        }

        public SubItemsCollection SubItems { get; }

        public event EventHandler Click;

        /// <summary>
        /// The control that shows the item on a ribbon bar, made on first use.
        /// </summary>
        internal Control View
        {
            get
            {
                if (view == null)
                {
                    view = CreateView();
                    UpdateView(view);
                }
                return view;
            }
        }

        /// <summary>
        /// Runs the item's Click handlers, as a click by the user does.
        /// </summary>
        public void RaiseClick()
        {
            OnClick(EventArgs.Empty);
        }

        protected virtual void OnClick(EventArgs e)
        {
            Click?.Invoke(this, e);
        }

        protected virtual Control CreateView()
        {
            return new Label { AutoSize = true };
        }

        /// <summary>
        /// Copies the item's state to its control, once the control exists.
        /// </summary>
        protected void UpdateView()
        {
            if (view != null)
            {
                UpdateView(view);
            }
        }

        protected virtual void UpdateView(Control view)
        {
            view.Text = text;
            view.Visible = visible;
            view.Enabled = enabled;
        }

        protected virtual void OnSubItemAdded(BaseItem item)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && view != null)
            {
                view.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
