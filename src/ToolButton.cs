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
    }
}
