using System;
using System.Drawing;
using System.Windows.Forms;

namespace mm
{
    /// <summary>
    /// A flat tool button that stays pressed while checked and can show a third, indeterminate
    /// state. The form decides when it changes state (AutoCheck is off), and a click does not take
    /// the focus from the field being edited.
    /// </summary>
    internal class ToolButton : CheckBox
    {
        public ToolButton()
        {
            Appearance = Appearance.Button;
            AutoCheck = false;
            FlatStyle = FlatStyle.Flat;
            SetStyle(ControlStyles.Selectable, false);
        }

        /// <summary>
        /// Mono draws a checked flat button like an unchecked one, so a checked button shows its
        /// checked back colour as its back colour.
        /// </summary>
        protected override void OnCheckedChanged(EventArgs e)
        {
            base.OnCheckedChanged(e);
            BackColor = Checked ? FlatAppearance.CheckedBackColor : Color.Empty;
        }
    }
}
