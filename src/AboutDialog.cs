/*
 * Execute fills the two labels from Program's name and version after construction, shows the
 * dialog modally over the master form and disposes it once it closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace mm
{
    /// <summary>
    /// The File menu's "Tietoja" dialog: the program's name and version.
    /// </summary>
    internal class AboutDialog : Form
    {
        private Label NameLabel;
        private Label VersionLabel;
        private Button OKButton;

        public AboutDialog()
        {
            InitializeComponent();
        }

        public static void Execute(MasterForm master)
        {
            var dialog = new AboutDialog();
            dialog.NameLabel.Text = Program.Name;
            dialog.VersionLabel.Text = "Versio " + Program.Version;
            dialog.ShowDialog(master);
            dialog.Dispose();
        }

        private void InitializeComponent()
        {
            NameLabel = new Label();
            VersionLabel = new Label();
            OKButton = Utility.DialogButton("OKButton", "OK", 107, 86, DialogResult.OK);
            SuspendLayout();

            // NameLabel
            NameLabel.Font = new Font("Segoe UI", 14F, FontStyle.Bold, GraphicsUnit.Point, 0);
            NameLabel.Location = new Point(16, 16);
            NameLabel.Name = "NameLabel";
            NameLabel.Size = new Size(260, 30);
            NameLabel.TextAlign = ContentAlignment.MiddleCenter;

            // VersionLabel
            VersionLabel.Location = new Point(16, 50);
            VersionLabel.Name = "VersionLabel";
            VersionLabel.Size = new Size(260, 20);
            VersionLabel.TextAlign = ContentAlignment.MiddleCenter;

            // AboutDialog
            Utility.DialogStyle(this, OKButton, OKButton);
            ClientSize = new Size(292, 125);
            Controls.Add(NameLabel);
            Controls.Add(VersionLabel);
            Controls.Add(OKButton);
            Name = "AboutDialog";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Tietoja";
            ResumeLayout(false);
        }
    }
}
