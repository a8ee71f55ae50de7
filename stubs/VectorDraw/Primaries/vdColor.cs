// Stand-in for the VectorDraw CAD engine: vdColor, the pen colour of a figure or layer: a palette
// index (256 = by layer, 0 = by block) or a true colour. Two colours are equal when they show the
// same (SurveyCommands follows only lines of the first line's colour).
using System;
using System.Drawing;
using System.Xml.Linq;

namespace VectorDraw.Professional.vdPrimaries
{
    public class vdColor
    {
        private short colorIndex = 256;
        private Color trueColor = Color.Empty;

        public enum ColorType
        {
            Jade
        }

        public vdColor()
        {
        }

        public vdColor(ColorType type)
        {
            trueColor = Color.FromArgb(0, 168, 107);
            colorIndex = -1;
        }

        public int AlphaBlending { get; set; } = 255;

        public bool ByColorIndex
        {
            get { return colorIndex >= 0; }
            set
            {
                if (value && colorIndex < 0)
                {
                    colorIndex = 7;
                }
            }
        }

        public short ColorIndex
        {
            get { return colorIndex; }
            set { colorIndex = value; }
        }

        /// <summary>
        /// The screen colour: the palette colour of the index, or the true colour.
        /// </summary>
        public Color SystemColor
        {
            get { return colorIndex >= 1 && colorIndex <= 255 ? Palette(colorIndex) : colorIndex < 0 ? trueColor : Color.White; }
        }

        /// <summary>
        /// True for "by layer" and "by block": the figure shows in its layer's colour.
        /// </summary>
        internal bool ByLayer
        {
            get { return colorIndex == 256 || colorIndex == 0; }
        }

        /// <summary>
        /// The 255 standard CAD palette colours: 1-9 the named ones, 10-249 hue rings in steps of
        /// 15 degrees with five shades each, 250-255 greys.
        /// </summary>
        internal static Color Palette(int index)
        {
            switch (index)
            {
                case 1: return Color.FromArgb(255, 0, 0);
                case 2: return Color.FromArgb(255, 255, 0);
                case 3: return Color.FromArgb(0, 255, 0);
                case 4: return Color.FromArgb(0, 255, 255);
                case 5: return Color.FromArgb(0, 0, 255);
                case 6: return Color.FromArgb(255, 0, 255);
                case 7: return Color.FromArgb(255, 255, 255);
                case 8: return Color.FromArgb(128, 128, 128);
                case 9: return Color.FromArgb(192, 192, 192);
            }
            if (index >= 250)
            {
                int g = 51 + (index - 250) * 40;
                return Color.FromArgb(g, g, g);
            }
            double hue = (index / 10 - 1) * 15.0;
            int shade = index % 10;
            double value = new[] { 1.0, 1.0, 0.8, 0.8, 0.6, 0.6, 0.5, 0.5, 0.3, 0.3 }[shade];
            double saturation = shade % 2 == 0 ? 1.0 : 0.5;
            int sector = (int)(hue / 60) % 6;
            double f = hue / 60 - Math.Floor(hue / 60);
            double p = value * (1 - saturation), q = value * (1 - f * saturation), t = value * (1 - (1 - f) * saturation);
            double[] rgb = sector == 0 ? new[] { value, t, p } : sector == 1 ? new[] { q, value, p } : sector == 2 ? new[] { p, value, t }
                : sector == 3 ? new[] { p, q, value } : sector == 4 ? new[] { t, p, value } : new[] { value, p, q };
            return Color.FromArgb((int)(rgb[0] * 255), (int)(rgb[1] * 255), (int)(rgb[2] * 255));
        }

        internal vdColor Copy()
        {
            return new vdColor { colorIndex = colorIndex, trueColor = trueColor, AlphaBlending = AlphaBlending };
        }

        /// <summary>
        /// Written as "256" (an index) or "#RRGGBB", with "/alpha" when not opaque.
        /// </summary>
        internal void Save(XElement e, string name)
        {
            string text = colorIndex >= 0 ? colorIndex.ToString() : "#" + (trueColor.ToArgb() & 0xFFFFFF).ToString("X6");
            if (AlphaBlending != 255)
            {
                text += "/" + AlphaBlending;
            }
            e.SetAttributeValue(name, text);
        }

        internal static vdColor Load(XElement e, string name, short defaultIndex)
        {
            vdColor c = new vdColor { colorIndex = defaultIndex };
            string text = XmlIO.Str(e, name, null);
            if (text != null)
            {
                string[] parts = text.Split('/');
                if (parts[0].StartsWith("#"))
                {
                    c.colorIndex = -1;
                    c.trueColor = Color.FromArgb(255, Color.FromArgb(Convert.ToInt32(parts[0].Substring(1), 16)));
                }
                else
                {
                    c.colorIndex = short.Parse(parts[0]);
                }
                if (parts.Length > 1)
                {
                    c.AlphaBlending = int.Parse(parts[1]);
                }
            }
            return c;
        }

        public static bool operator ==(vdColor a, vdColor b)
        {
            if (ReferenceEquals(a, b))
            {
                return true;
            }
            if (a is null || b is null)
            {
                return false;
            }
            return a.colorIndex == b.colorIndex && a.trueColor.ToArgb() == b.trueColor.ToArgb() && a.AlphaBlending == b.AlphaBlending;
        }

        public static bool operator !=(vdColor a, vdColor b)
        {
            return !(a == b);
        }

        public override bool Equals(object obj)
        {
            return this == obj as vdColor;
        }

        public override int GetHashCode()
        {
            return colorIndex ^ trueColor.ToArgb();
        }
    }
}
