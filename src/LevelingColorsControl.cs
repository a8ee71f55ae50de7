using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using VectorDraw.Actions;
using VectorDraw.Geometry;
using VectorDraw.Professional.Constants;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;

namespace mm
{
    /// <summary>
    /// Five colour bands, each with an on/off box, a height (or distance) and a palette colour. In
    /// height mode each band also has a button that asks the host to pick its height from the drawing.
    /// </summary>
    internal class LevelingColorsControl : UserControl
    {
        /// <summary>
        /// The band settings as the hosts store them: ColorOn 1/0, the height text and the colour
        /// choice, which is the palette index minus one (0 = red, 1 = yellow, ...).
        /// </summary>
        public class Settings
        {
            internal int[] On = new int[BandCount];
            internal string[] Height = new string[BandCount];
            internal int[] Index = new int[BandCount];

            public int ColorOn0 { get { return On[0]; } set { On[0] = value; } }
            public int ColorOn1 { get { return On[1]; } set { On[1] = value; } }
            public int ColorOn2 { get { return On[2]; } set { On[2] = value; } }
            public int ColorOn3 { get { return On[3]; } set { On[3] = value; } }
            public int ColorOn4 { get { return On[4]; } set { On[4] = value; } }
            public string ColorHeight0 { get { return Height[0]; } set { Height[0] = value; } }
            public string ColorHeight1 { get { return Height[1]; } set { Height[1] = value; } }
            public string ColorHeight2 { get { return Height[2]; } set { Height[2] = value; } }
            public string ColorHeight3 { get { return Height[3]; } set { Height[3] = value; } }
            public string ColorHeight4 { get { return Height[4]; } set { Height[4] = value; } }
            public int ColorIndex0 { get { return Index[0]; } set { Index[0] = value; } }
            public int ColorIndex1 { get { return Index[1]; } set { Index[1] = value; } }
            public int ColorIndex2 { get { return Index[2]; } set { Index[2] = value; } }
            public int ColorIndex3 { get { return Index[3]; } set { Index[3] = value; } }
            public int ColorIndex4 { get { return Index[4]; } set { Index[4] = value; } }
        }

        public enum Modes
        {
            Height,
            Distance
        }

        /// <summary>Raised with "Height", "On" or "Color" when a band changes.</summary>
        public event Action<string> StateChanged;

        /// <summary>Raised with "GetHeightWorldPoint" when a band asks for a height pick.</summary>
        public event Action<string> HeightPicking;

        private const int BandCount = 5;
        private MasterForm master;
        private Modes mode = Modes.Height;
        private int picking = -1;
        private Label heightlabel = new Label();
        private CheckBox[] ons = new CheckBox[BandCount];
        private TextBox[] heightboxes = new TextBox[BandCount];
        private Button[] picks = new Button[BandCount];
        private ComboBox[] colorboxes = new ComboBox[BandCount];

        public LevelingColorsControl()
        {
            TableLayoutPanel panel = new TableLayoutPanel();
            panel.Dock = DockStyle.Fill;
            panel.ColumnCount = 4;
            panel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 24F));
            panel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            panel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 30F));
            panel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 90F));
            panel.RowCount = BandCount + 1;
            panel.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            heightlabel.AutoSize = true;
            heightlabel.Text = "Korkeus";
            panel.Controls.Add(heightlabel, 1, 0);
            Label colorlabel = new Label();
            colorlabel.AutoSize = true;
            colorlabel.Text = "Väri";
            panel.Controls.Add(colorlabel, 3, 0);
            for (int i = 0; i < BandCount; i++)
            {
                int band = i;
                panel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F / BandCount));
                ons[i] = new CheckBox();
                ons[i].Dock = DockStyle.Fill;
                ons[i].CheckedChanged += (sender, e) => Changed("On");
                heightboxes[i] = new TextBox();
                heightboxes[i].Dock = DockStyle.Fill;
                heightboxes[i].TextChanged += (sender, e) => Changed("Height");
                heightboxes[i].Validated += (sender, e) => HeightFormat(band);
                picks[i] = new Button();
                picks[i].Dock = DockStyle.Fill;
                picks[i].Text = "...";
                picks[i].Click += (sender, e) => Pick(band);
                colorboxes[i] = new ComboBox();
                colorboxes[i].Dock = DockStyle.Fill;
                colorboxes[i].DropDownStyle = ComboBoxStyle.DropDownList;
                colorboxes[i].DrawMode = DrawMode.OwnerDrawFixed;
                for (int index = 1; index <= 255; index++)
                {
                    colorboxes[i].Items.Add(index);
                }
                colorboxes[i].DrawItem += ColorDrawItem;
                colorboxes[i].SelectedIndexChanged += (sender, e) => Changed("Color");
                panel.Controls.Add(ons[i], 0, i + 1);
                panel.Controls.Add(heightboxes[i], 1, i + 1);
                panel.Controls.Add(picks[i], 2, i + 1);
                panel.Controls.Add(colorboxes[i], 3, i + 1);
            }
            Controls.Add(panel);
        }

        /// <summary>
        /// Height mode labels the values as heights and offers the pick buttons; distance mode
        /// labels them as distances and hides the buttons.
        /// </summary>
        public Modes Mode
        {
            get { return mode; }
            set
            {
                mode = value;
                heightlabel.Text = mode == Modes.Height ? "Korkeus" : "Etäisyys";
                foreach (Button pick in picks)
                {
                    pick.Visible = mode == Modes.Height;
                }
            }
        }

        /// <summary>
        /// True when the value of every band that is on is a number.
        /// </summary>
        public bool ValidatingOK
        {
            get
            {
                double value;
                for (int i = 0; i < BandCount; i++)
                {
                    if (ons[i].Checked && !HeightValue(i, out value))
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// True when the bands make a usable scale: all values valid, at least two bands on, and
        /// no two of them at the same height.
        /// </summary>
        public bool ValuesOK
        {
            get
            {
                List<double> values;
                List<int> palette;
                List<Color> colorlist;
                GetHeightsAndColors(out values, out palette, out colorlist);
                return ValidatingOK && values.Count >= 2 && values.Distinct().Count() == values.Count;
            }
        }

        public void Execute(MasterForm master, Settings settings, Modes mode)
        {
            this.master = master;
            for (int i = 0; i < BandCount; i++)
            {
                ons[i].Checked = settings.On[i] != 0;
                heightboxes[i].Text = settings.Height[i];
                colorboxes[i].SelectedIndex = Math.Max(0, Math.Min(254, settings.Index[i]));
            }
            Mode = mode;
        }

        public Settings GetSettings()
        {
            Settings settings = new Settings();
            for (int i = 0; i < BandCount; i++)
            {
                settings.On[i] = ons[i].Checked ? 1 : 0;
                settings.Height[i] = heightboxes[i].Text.Trim();
                settings.Index[i] = colorboxes[i].SelectedIndex;
            }
            return settings;
        }

        /// <summary>
        /// The bands that are on and have a valid value, in ascending order of height, with their
        /// palette indexes and colours.
        /// </summary>
        public void GetHeightsAndColors(out List<double> heights, out List<int> palette, out List<Color> colors)
        {
            List<int> bands = new List<int>();
            List<double> values = new List<double>();
            for (int i = 0; i < BandCount; i++)
            {
                double value;
                if (ons[i].Checked && HeightValue(i, out value))
                {
                    bands.Add(i);
                    values.Add(value);
                }
            }
            List<int> order = Enumerable.Range(0, bands.Count).OrderBy(k => values[k]).ToList();
            heights = order.Select(k => values[k]).ToList();
            palette = order.Select(k => colorboxes[bands[k]].SelectedIndex + 1).ToList();
            colors = palette.Select(index => GroundVisual.PaletteColor(index)).ToList();
        }

        /// <summary>
        /// Gives the band whose pick button was pressed the height of the picked point. A null
        /// point (a cancelled pick) leaves it unchanged.
        /// </summary>
        public void SetHeightWorldPoint(gPoint point)
        {
            if (point != null && picking >= 0)
            {
                heightboxes[picking].Text = Utility.NumberFormat(master, point.z, Utility.NumberUnit.m);
            }
            picking = -1;
        }

        /// <summary>
        /// Asks for the legend's place in the drawing and inserts there a block of coloured boxes
        /// with the heights, the lowest at the bottom. A gradient legend shades each step between
        /// two heights and labels the heights at the box edges; a banded one has one box per height.
        /// </summary>
        public static void CreateLegendBlock(MasterForm master, double[] heights, Color[] colors, bool gradient)
        {
            vdDocument document = master.Document;
            if (heights.Length == 0)
            {
                return;
            }
            document.Prompt("Osoita väriselitteen paikka.");
            gPoint point;
            StatusCode status = document.ActionUtility.getUserPoint(out point);
            document.Prompt(null);
            if (status == StatusCode.Cancel || point == null)
            {
                return;
            }
            point = document.User2WorldMatrix.Transform(point);
            double size = Utility.NumberValue(document, Utility.SettingRead("Kuva", "Merkki", "500"), Utility.NumberUnit.mm);

            vdBlock block = new vdBlock();
            block.SetUnRegisterDocument(document);
            block.InitializeProperties();
            block.setDocumentDefaults();
            block.Name = Utility.UniqueBlockName(document, "MMLEGEND_");
            block.Origin = new gPoint(0, 0, 0);
            double width = 2.0 * size;
            double top = 0.0;
            if (gradient && heights.Length > 1)
            {
                // Eight shades per step; each height is written at its box edge.
                const int steps = 8;
                double step = 1.5 * size / steps;
                for (int i = 0; i < heights.Length; i++)
                {
                    LegendText(block, document, master, heights[i], width + 0.5 * size, top - 0.5 * size, size);
                    if (i == heights.Length - 1)
                    {
                        break;
                    }
                    for (int k = 0; k < steps; k++)
                    {
                        double value = heights[i] + (heights[i + 1] - heights[i]) * (k + 0.5) / steps;
                        LegendBox(block, document, top, width, step, GroundVisual.GetNearestPaletteIndex(master, GroundVisual.GradientColor(heights, colors, value)));
                        top += step;
                    }
                }
            }
            else
            {
                for (int i = 0; i < heights.Length; i++)
                {
                    LegendBox(block, document, top, width, 1.5 * size, GroundVisual.GetNearestPaletteIndex(master, colors[i]));
                    LegendText(block, document, master, heights[i], width + 0.5 * size, top + 0.25 * size, size);
                    top += 1.5 * size;
                }
            }
            vdPolyline frame = new vdPolyline(document, LegendOutline(0.0, width, top));
            block.Entities.AddItem(frame);
            block.Update();
            document.Blocks.AddItem(block);

            vdInsert insert = new vdInsert(document, block, point);
            insert.Update();
            document.ActiveLayOut.Entities.AddItem(insert);
            document.Invalidate();
        }

        private static gPoints LegendOutline(double bottom, double width, double top)
        {
            gPoints corners = new gPoints();
            corners.Add(new gPoint(0.0, bottom, 0.0));
            corners.Add(new gPoint(width, bottom, 0.0));
            corners.Add(new gPoint(width, top, 0.0));
            corners.Add(new gPoint(0.0, top, 0.0));
            corners.Add(new gPoint(0.0, bottom, 0.0));
            return corners;
        }

        /// <summary>A solid box of the palette colour from bottom up to bottom + height.</summary>
        private static void LegendBox(vdBlock block, vdDocument document, double bottom, double width, double height, short color)
        {
            vdPolyhatch hatch = new vdPolyhatch(document);
            vdCurves curves = new vdCurves();
            curves.AddItem(new vdPolyline(document, LegendOutline(bottom, width, bottom + height)));
            hatch.PolyCurves.AddItem(curves);
            hatch.HatchProperties = new vdHatchProperties();
            hatch.HatchProperties.FillMode = VdConstFill.VdFillModeSolid;
            hatch.PenColor = new vdColor();
            hatch.PenColor.ByColorIndex = true;
            hatch.PenColor.ColorIndex = color;
            block.Entities.AddItem(hatch);
        }

        private static void LegendText(vdBlock block, vdDocument document, MasterForm master, double value, double x, double y, double size)
        {
            vdText text = new vdText(document, Utility.NumberFormat(master, value, Utility.NumberUnit.m), new gPoint(x, y, 0.0), size);
            block.Entities.AddItem(text);
        }

        private bool HeightValue(int band, out double value)
        {
            return Utility.NumberValidate(master.Document, heightboxes[band].Text, out value, double.NaN, Utility.NumberUnit.m, false);
        }

        /// <summary>A valid value is written back in the program's number format.</summary>
        private void HeightFormat(int band)
        {
            double value;
            if (master != null && HeightValue(band, out value))
            {
                heightboxes[band].Text = Utility.NumberFormat(master, value, Utility.NumberUnit.m);
            }
        }

        private void Changed(string what)
        {
            StateChanged?.Invoke(what);
        }

        private void Pick(int band)
        {
            picking = band;
            HeightPicking?.Invoke("GetHeightWorldPoint");
        }

        /// <summary>Draws a colour choice as a swatch with its palette number.</summary>
        private void ColorDrawItem(object sender, DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0)
            {
                Rectangle swatch = new Rectangle(e.Bounds.X + 2, e.Bounds.Y + 2, 24, e.Bounds.Height - 4);
                using (SolidBrush brush = new SolidBrush(GroundVisual.PaletteColor(e.Index + 1)))
                {
                    e.Graphics.FillRectangle(brush, swatch);
                }
                e.Graphics.DrawRectangle(Pens.Black, swatch);
                TextRenderer.DrawText(e.Graphics, (e.Index + 1).ToString(), e.Font, new Point(swatch.Right + 4, e.Bounds.Y + 1), e.ForeColor);
            }
            e.DrawFocusRectangle();
        }
    }
}
