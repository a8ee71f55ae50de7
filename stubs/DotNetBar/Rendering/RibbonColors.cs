// Stand-in for the DotNetBar ribbon library: the colours the ribbon stand-in paints with.
using System.Drawing;

namespace DevComponents.DotNetBar.Rendering
{
    /// <summary>
    /// Colours of the ribbon: tab background, borders, checked buttons and bar captions.
    /// </summary>
    public static class RibbonColors
    {
        public static readonly Color Back = SystemColors.Control;
        public static readonly Color Border = SystemColors.ControlDark;
        public static readonly Color Checked = Color.FromArgb(255, 220, 150);
        public static readonly Color Caption = SystemColors.GrayText;
    }
}
