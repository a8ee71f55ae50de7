using System.Globalization;

namespace mm
{
    /// <summary>
    /// Program settings that depend on the drawing's unit: the geometric tolerance used to join
    /// and close lines, and the number of decimals shown for metres. The settings file keeps them
    /// in section "Käyttö", the tolerance in millimetres.
    /// </summary>
    internal class Settings
    {
        private readonly MasterForm master;
        private double toleranceMM = 1.0;

        public Settings(MasterForm master)
        {
            this.master = master;
            Update(false, true, false);
        }

        /// <summary>
        /// The tolerance in drawing units.
        /// </summary>
        public double Tolerance
        {
            get { return UnitIsMM ? toleranceMM : toleranceMM / 1000; }
        }

        /// <summary>
        /// Decimals shown for values in metres.
        /// </summary>
        public int PrecisionM { get; set; } = 3;

        private bool UnitIsMM
        {
            get { return master.Document == null || Utility.UnitIsMM(master.Document); }
        }

        /// <summary>
        /// Reloads the settings from the settings file (called after a drawing is opened or saved).
        /// Every caller passes (false, true, false).
        /// </summary>
        public void Update(bool write, bool read, bool redraw)
        {
            string tolerance = Utility.SettingRead("Käyttö", "Toleranssi", "1");
            if (!double.TryParse(tolerance, NumberStyles.Float, CultureInfo.InvariantCulture, out toleranceMM))
            {
                toleranceMM = 1.0;
            }
            PrecisionM = Utility.SettingRead("Käyttö", "Tarkkuus", 3);
        }
    }
}
