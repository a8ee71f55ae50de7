using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace mm
{
    /// <summary>
    /// The program settings that the commands read from the settings store: start actions after
    /// opening a file (Käyttö/Aloitus; the actions themselves are StartActionsDialog's own
    /// "Aloitus" keys), the join tolerance in mm and the decimals of metres (Käyttö/Toleranssi,
    /// Tarkkuus, read back through Settings.Update), the survey settings (Mittaus/Muoto default point file format, Kääntö
    /// symbols turned to the view, Ohjaus instrument control group, Taustakuva lines exploded in
    /// a background save) and the default symbol size (Kuva/Merkki, mm).
    /// </summary>
    internal class SettingsDialog : Form
    {
        private MasterForm master;
        private readonly List<PointData.Formats> formats = PointData.GetDefaultFormatOrder();

        private CheckBox StartActions;
        private Button StartActionsSet;
        private TextBox Tolerance;
        private ComboBox Precision;
        private ComboBox Format;
        private CheckBox AlignToView;
        private CheckBox Sensor;
        private CheckBox Background;
        private TextBox SymbolSize;
        private Button OKButton;
        private Button CloseButton;

        public SettingsDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the dialog modally and writes every setting back only when OK is pressed; Cancel
        /// leaves the store untouched. Returns whether OK was pressed.
        /// </summary>
        public static bool Execute(MasterForm master)
        {
            var dialog = new SettingsDialog();
            dialog.master = master;
            dialog.StartActions.Checked = Utility.SettingRead("Käyttö", "Aloitus", 0) != 0;
            dialog.Tolerance.Text = Utility.SettingRead("Käyttö", "Toleranssi", "1");
            // Tag keeps the last valid text so that Tolerance_Validating can put it back after an
            // invalid entry.
            dialog.Tolerance.Tag = dialog.Tolerance.Text;
            // The stored value is clamped to 0–6 because Precision lists exactly seven entries,
            // and an index outside that range would throw.
            dialog.Precision.SelectedIndex = Math.Max(0, Math.Min(6, Utility.SettingRead("Käyttö", "Tarkkuus", 3)));
            foreach (PointData.Formats format in dialog.formats)
            {
                dialog.Format.Items.Add(PointData.FilterDescString(format));
            }
            // IndexOf gives -1 for a stored format that is not in the list, and Max turns that
            // into the first entry.
            dialog.Format.SelectedIndex = Math.Max(0, dialog.formats.IndexOf(PointData.FormatFromValue(Utility.SettingRead("Mittaus", "Muoto", 0))));
            dialog.AlignToView.Checked = Utility.SettingRead("Mittaus", "Kääntö", 1) != 0;
            dialog.Sensor.Checked = Utility.SettingRead("Mittaus", "Ohjaus", 0) != 0;
            dialog.Background.Checked = Utility.SettingRead("Mittaus", "Taustakuva", 1) != 0;
            dialog.SymbolSize.Text = Utility.SettingRead("Kuva", "Merkki", "500");
            dialog.SymbolSize.Tag = dialog.SymbolSize.Text;

            bool ok = dialog.ShowDialog(master) == DialogResult.OK;
            if (ok)
            {
                Utility.SettingWrite("Käyttö", "Aloitus", dialog.StartActions.Checked ? 1 : 0);
                Utility.SettingWrite("Käyttö", "Toleranssi", dialog.Tolerance.Text);
                Utility.SettingWrite("Käyttö", "Tarkkuus", dialog.Precision.SelectedIndex);
                // The enum value is stored, not the list index, so the setting does not depend on
                // the order of the list. It is read back through FormatFromValue.
                Utility.SettingWrite("Mittaus", "Muoto", (int)dialog.formats[dialog.Format.SelectedIndex]);
                Utility.SettingWrite("Mittaus", "Kääntö", dialog.AlignToView.Checked ? 1 : 0);
                Utility.SettingWrite("Mittaus", "Ohjaus", dialog.Sensor.Checked ? 1 : 0);
                Utility.SettingWrite("Mittaus", "Taustakuva", dialog.Background.Checked ? 1 : 0);
                Utility.SettingWrite("Kuva", "Merkki", dialog.SymbolSize.Text);
                // The sensor control's visibility changes at once, without a restart.
                master.SurveySensor.Visible = dialog.Sensor.Checked;
                master.Settings.Update(false, true, false);
            }
            // ShowDialog does not dispose the form, so it is disposed here, after all controls
            // have been read.
            dialog.Dispose();
            return ok;
        }

        /// <summary>
        /// The symbol size must be a positive number of millimetres; it is stored as shown. An
        /// invalid entry beeps and is put back to the last valid one.
        /// </summary>
        private void SymbolSize_Validating(object sender, CancelEventArgs e)
        {
            // Zero and negative sizes are rejected. e.Cancel is never set, so focus moves on and
            // the field gets a valid value either way.
            if (Utility.NumberValidate(master.Document, SymbolSize.Text, out double size, double.NaN, Utility.NumberUnit.mm) && size > 0)
            {
                // The valid entry is reformatted, so the stored text is always in NumberFormat's
                // form.
                SymbolSize.Text = Utility.NumberFormat(master, size, Utility.NumberUnit.mm);
                SymbolSize.Tag = SymbolSize.Text;
            }
            else
            {
                Utility.Beep();
                SymbolSize.Text = SymbolSize.Tag as string;
            }
        }

        /// <summary>
        /// The tolerance is a positive number of millimetres, stored with a decimal point as
        /// Settings reads it. An invalid entry beeps and is put back.
        /// </summary>
        private void Tolerance_Validating(object sender, CancelEventArgs e)
        {
            // A comma is taken as a decimal point, so "1,5" is stored as "1.5" and parses under
            // the invariant culture.
            string text = Tolerance.Text.Trim().Replace(',', '.');
            if (double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out double value) && value > 0)
            {
                Tolerance.Text = text;
                Tolerance.Tag = text;
            }
            else
            {
                Utility.Beep();
                Tolerance.Text = Tolerance.Tag as string;
            }
        }

        private void StartActionsSet_Click(object sender, EventArgs e)
        {
            StartActionsDialog.Execute(master, true);
        }

        private CheckBox NewCheck(string text, int y)
        {
            var check = new CheckBox();
            check.Location = new Point(12, y);
            check.Size = new Size(330, 22);
            check.Text = text;
            return check;
        }

        private Label NewLabel(string text, int y)
        {
            var label = new Label();
            label.Location = new Point(12, y);
            label.Size = new Size(140, 20);
            label.Text = text;
            return label;
        }

        private GroupBox NewGroup(string text, int y, int height)
        {
            var group = new GroupBox();
            group.Location = new Point(16, y);
            group.Size = new Size(356, height);
            group.Text = text;
            return group;
        }

        private void InitializeComponent()
        {
            SuspendLayout();

            // Käyttö
            GroupBox use = NewGroup("Käyttö", 13, 140);
            StartActions = NewCheck("Aloitustoimenpiteet tiedostoa avattaessa", 20);
            StartActionsSet = new Button();
            StartActionsSet.FlatStyle = FlatStyle.System;
            StartActionsSet.Location = new Point(12, 46);
            StartActionsSet.Name = "StartActionsSet";
            StartActionsSet.Size = new Size(180, 25);
            StartActionsSet.Text = "Aloitustoimenpiteet ...";
            StartActionsSet.Click += new EventHandler(StartActionsSet_Click);
            Label tolerancelabel = NewLabel("Toleranssi (mm)", 85);
            Tolerance = new TextBox();
            Tolerance.Location = new Point(160, 82);
            Tolerance.Name = "Tolerance";
            Tolerance.Size = new Size(100, 23);
            Tolerance.TextAlign = HorizontalAlignment.Right;
            Tolerance.Validating += new CancelEventHandler(Tolerance_Validating);
            Label precisionlabel = NewLabel("Metrien desimaalit", 113);
            Precision = new ComboBox();
            Precision.DropDownStyle = ComboBoxStyle.DropDownList;
            Precision.Items.AddRange(new object[] { "0", "1", "2", "3", "4", "5", "6" });
            Precision.Location = new Point(160, 110);
            Precision.Name = "Precision";
            Precision.Size = new Size(100, 23);
            use.Controls.Add(StartActions);
            use.Controls.Add(StartActionsSet);
            use.Controls.Add(tolerancelabel);
            use.Controls.Add(Tolerance);
            use.Controls.Add(precisionlabel);
            use.Controls.Add(Precision);

            // Mittaus
            GroupBox survey = NewGroup("Mittaus", 161, 132);
            Label formatlabel = NewLabel("Mittapisteiden tiedosto", 23);
            Format = new ComboBox();
            Format.DropDownStyle = ComboBoxStyle.DropDownList;
            Format.Location = new Point(160, 20);
            Format.Name = "Format";
            Format.Size = new Size(182, 23);
            AlignToView = NewCheck("Mittapisteiden merkit näkymän suuntaan", 50);
            Sensor = NewCheck("Mittalaitteen ohjaus", 76);
            Background = NewCheck("Taustakuvan viivat ja mitat puretaan", 102);
            survey.Controls.Add(formatlabel);
            survey.Controls.Add(Format);
            survey.Controls.Add(AlignToView);
            survey.Controls.Add(Sensor);
            survey.Controls.Add(Background);

            // Kuva
            GroupBox drawing = NewGroup("Kuva", 301, 56);
            Label sizelabel = NewLabel("Merkin koko (mm)", 23);
            SymbolSize = new TextBox();
            SymbolSize.Location = new Point(160, 20);
            SymbolSize.Name = "SymbolSize";
            SymbolSize.Size = new Size(100, 23);
            SymbolSize.TextAlign = HorizontalAlignment.Right;
            SymbolSize.Validating += new CancelEventHandler(SymbolSize_Validating);
            drawing.Controls.Add(sizelabel);
            drawing.Controls.Add(SymbolSize);

            // OKButton, CloseButton
            OKButton = Utility.DialogButton("OKButton", "OK", 210, 371, DialogResult.OK);
            CloseButton = Utility.DialogButton("CloseButton", "&Peruuta", 294, 371, DialogResult.Cancel);

            // SettingsDialog
            Utility.DialogStyle(this, OKButton, CloseButton);
            ClientSize = new Size(388, 410);
            Controls.Add(use);
            Controls.Add(survey);
            Controls.Add(drawing);
            Controls.Add(OKButton);
            Controls.Add(CloseButton);
            Name = "SettingsDialog";
            Text = "Asetukset";
            ResumeLayout(false);
        }
    }
}
