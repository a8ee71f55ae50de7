using System.Drawing;
using System.Resources;

namespace mm.Properties
{
    /// <summary>
    /// The program's own images, read from Properties/Resources.resx (embedded as
    /// mm.Properties.Resources.resources).
    /// </summary>
    internal static class Resources
    {
        private static readonly ResourceManager manager = new ResourceManager("mm.Properties.Resources", typeof(Resources).Assembly);

        /// <summary>Toggle image: shown.</summary>
        internal static Bitmap Visible => (Bitmap)manager.GetObject("Visible");

        /// <summary>Toggle image: hidden.</summary>
        internal static Bitmap VisibleNot => (Bitmap)manager.GetObject("VisibleNot");

        /// <summary>Toggle image: mixed (some shown, some hidden).</summary>
        internal static Bitmap VisibleInd => (Bitmap)manager.GetObject("VisibleInd");

        /// <summary>Pick-from-drawing image.</summary>
        internal static Bitmap Select => (Bitmap)manager.GetObject("Select");

        /// <summary>Lock image: locked.</summary>
        internal static Bitmap Lock => (Bitmap)manager.GetObject("Lock");

        /// <summary>Lock image: unlocked.</summary>
        internal static Bitmap LockNot => (Bitmap)manager.GetObject("LockNot");
    }
}
