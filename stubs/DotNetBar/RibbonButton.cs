// Stand-in for the DotNetBar ribbon library: the control that shows a ButtonItem.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    /// <summary>
    /// A flat push button that shows its checked state in its back colour and never takes the
    /// focus, so that a click leaves the focus (and any pending edit) where it was.
    /// </summary>
    internal class RibbonButton : CheckBox
    {
        public RibbonButton()
        {
            SetStyle(ControlStyles.Selectable, false);
            Appearance = Appearance.Button;
            AutoCheck = false;
            FlatStyle = FlatStyle.Flat;
            FlatAppearance.BorderColor = Rendering.RibbonColors.Border;
            TextImageRelation = TextImageRelation.ImageBeforeText;
        }

        protected override void OnCheckedChanged(EventArgs e)
        {
            base.OnCheckedChanged(e);
            // Mono draws no checked look on a button-like check box.
            BackColor = Checked ? Rendering.RibbonColors.Checked : Color.Empty;
        }
    }
}
