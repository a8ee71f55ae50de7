using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdObjects;

namespace mm
{
    /// <summary>
    /// Prints the drawing (File menu "Tulosta") on one page: the visible figures of the active
    /// layout, centred on the page's margins, either fitted to the page or at a scale 1:n of
    /// real-world metres to paper. The printer and the page orientation are chosen here.
    /// </summary>
    internal class PrintDialog : Form
    {
        private MasterForm master;
        /// <summary>
        /// The extents of the visible figures, in drawing units.
        /// </summary>
        private Box extents;
        private double scale = 500.0;

        private ComboBox Printer;
        private RadioButton Portrait;
        private RadioButton Landscape;
        private RadioButton Fit;
        private RadioButton Scaled;
        private TextBox ScaleValue;
        private Button OKButton;
        private Button CloseButton;

        public PrintDialog()
        {
            InitializeComponent();
        }

        public static bool Execute(MasterForm master)
        {
            vdDocument doc = master.Document;
            if (doc.ActiveLayOut.Entities.Count == 0)
            {
                Utility.Beep();
                return false;
            }
            if (PrinterSettings.InstalledPrinters.Count == 0)
            {
                MessageBox.Show(master, "Tulostimia ei ole asennettu.", "Tulosta", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }

            var dialog = new PrintDialog();
            dialog.master = master;
            dialog.extents = doc.ActiveLayOut.Entities.GetBoundingBox(true, true);
            foreach (string name in PrinterSettings.InstalledPrinters)
            {
                dialog.Printer.Items.Add(name);
            }
            dialog.Printer.SelectedItem = new PrinterSettings().PrinterName;
            if (dialog.Printer.SelectedIndex < 0)
            {
                dialog.Printer.SelectedIndex = 0;
            }
            dialog.Landscape.Checked = dialog.extents.Width > dialog.extents.Height;
            dialog.Portrait.Checked = !dialog.Landscape.Checked;
            dialog.Fit.Checked = true;
            dialog.ScaleValue.Text = "500";
            dialog.ScaleValue.Tag = dialog.ScaleValue.Text;

            bool ok = dialog.ShowDialog(master) == DialogResult.OK;
            if (ok)
            {
                var document = new PrintDocument();
                document.DocumentName = master.Text;
                document.PrinterSettings.PrinterName = dialog.Printer.SelectedItem as string;
                document.DefaultPageSettings.Landscape = dialog.Landscape.Checked;
                document.PrintPage += new PrintPageEventHandler(dialog.Document_PrintPage);
                try
                {
                    document.Print();
                }
                catch (Exception exception)
                {
                    ok = false;
                    MessageBox.Show(master, "Tulostus epäonnistui.\n" + exception.Message, "Tulosta", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                document.Dispose();
            }
            dialog.Dispose();
            return ok;
        }

        private void Document_PrintPage(object sender, PrintPageEventArgs e)
        {
            DrawPage(e.Graphics, e.MarginBounds);
            e.HasMorePages = false;
        }

        /// <summary>
        /// Draws the drawing into the page rectangle (in the Graphics' page units, hundredths of
        /// an inch on a printer), centre on centre, with y turned upwards. At a scale 1:n one
        /// metre of the world is 1000 / n mm on paper; what falls outside the page is cut off.
        /// </summary>
        private void DrawPage(Graphics graphics, Rectangle page)
        {
            double factor;
            if (Fit.Checked)
            {
                double width = Math.Max(extents.Width, 1e-9), height = Math.Max(extents.Height, 1e-9);
                factor = Math.Min(page.Width / width, page.Height / height);
            }
            else
            {
                double metres = Utility.UnitIsMM(master.Document) ? 0.001 : 1.0;
                factor = metres / scale * 1000.0 / 25.4 * 100.0;
            }
            gPoint centre = extents.MidPoint;
            var world2page = new Matrix();
            world2page.A00 = factor;
            world2page.A11 = -factor;
            world2page.A03 = page.Left + page.Width / 2.0 - centre.x * factor;
            world2page.A13 = page.Top + page.Height / 2.0 + centre.y * factor;
            graphics.SetClip(page);
            master.Document.DrawToGraphics(graphics, world2page);
        }

        private void ScaleValue_Validating(object sender, CancelEventArgs e)
        {
            // The scale is a plain positive number n of 1:n; an invalid entry is put back.
            if (double.TryParse(ScaleValue.Text, out double value) && value > 0)
            {
                scale = value;
                ScaleValue.Tag = ScaleValue.Text;
            }
            else
            {
                Utility.Beep();
                ScaleValue.Text = ScaleValue.Tag as string;
            }
        }

        private void Fit_CheckedChanged(object sender, EventArgs e)
        {
            ScaleValue.Enabled = Scaled.Checked;
        }

        private RadioButton NewRadio(string text, int x, int y)
        {
            var radio = new RadioButton();
            radio.Location = new Point(x, y);
            radio.Size = new Size(130, 22);
            radio.Text = text;
            return radio;
        }

        private void InitializeComponent()
        {
            SuspendLayout();

            // Printer
            var printerlabel = new Label();
            printerlabel.Location = new Point(16, 19);
            printerlabel.Size = new Size(70, 20);
            printerlabel.Text = "Tulostin";
            Printer = new ComboBox();
            Printer.DropDownStyle = ComboBoxStyle.DropDownList;
            Printer.Location = new Point(90, 16);
            Printer.Name = "Printer";
            Printer.Size = new Size(218, 23);

            // Orientation
            var orientation = new GroupBox();
            orientation.Location = new Point(16, 50);
            orientation.Size = new Size(292, 50);
            orientation.Text = "Suunta";
            Portrait = NewRadio("Pysty", 12, 20);
            Landscape = NewRadio("Vaaka", 150, 20);
            orientation.Controls.Add(Portrait);
            orientation.Controls.Add(Landscape);

            // Scale
            var scalebox = new GroupBox();
            scalebox.Location = new Point(16, 108);
            scalebox.Size = new Size(292, 76);
            scalebox.Text = "Mittakaava";
            Fit = NewRadio("Sovita sivulle", 12, 20);
            Fit.CheckedChanged += new EventHandler(Fit_CheckedChanged);
            Scaled = NewRadio("Mittakaava 1 :", 12, 46);
            ScaleValue = new TextBox();
            ScaleValue.Enabled = false;
            ScaleValue.Location = new Point(150, 45);
            ScaleValue.Name = "ScaleValue";
            ScaleValue.Size = new Size(100, 23);
            ScaleValue.TextAlign = HorizontalAlignment.Right;
            ScaleValue.Validating += new CancelEventHandler(ScaleValue_Validating);
            scalebox.Controls.Add(Fit);
            scalebox.Controls.Add(Scaled);
            scalebox.Controls.Add(ScaleValue);

            // OKButton, CloseButton
            OKButton = Utility.DialogButton("OKButton", "Tulosta", 143, 198, DialogResult.OK);
            CloseButton = Utility.DialogButton("CloseButton", "&Peruuta", 230, 198, DialogResult.Cancel);

            // PrintDialog
            Utility.DialogStyle(this, OKButton, CloseButton);
            ClientSize = new Size(324, 238);
            Controls.Add(printerlabel);
            Controls.Add(Printer);
            Controls.Add(orientation);
            Controls.Add(scalebox);
            Controls.Add(OKButton);
            Controls.Add(CloseButton);
            Name = "PrintDialog";
            Text = "Tulosta";
            ResumeLayout(false);
        }
    }
}
