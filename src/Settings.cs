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
        /// Re-syncs the settings: write stores the current values in the settings file, read
        /// reloads them from it (called after a drawing is opened or saved), redraw redraws the
        /// drawing with them.
        /// </summary>
        public void Update(bool write, bool read, bool redraw)
        {
            if (write)
            {
                Utility.SettingWrite("Käyttö", "Toleranssi", toleranceMM.ToString(CultureInfo.InvariantCulture));
                Utility.SettingWrite("Käyttö", "Tarkkuus", PrecisionM.ToString(CultureInfo.InvariantCulture));
            }
            if (read)
            {
                string tolerance = Utility.SettingRead("Käyttö", "Toleranssi", "1");
                if (!double.TryParse(tolerance, NumberStyles.Float, CultureInfo.InvariantCulture, out toleranceMM))
                {
                    toleranceMM = 1.0;
                }
                PrecisionM = Utility.SettingRead("Käyttö", "Tarkkuus", 3);
            }
            if (redraw && master.Document != null)
            {
                master.Document.Redraw(true);
            }
        }
    }
}
