/*
 * Execute constructs the dialog, fills the list once and shows it modally. Every button action
 * goes through XrefCommand, which wraps the engine call in a wait cursor and an undo step and then
 * refills the list, so the list shows the document as it stands after each command. Selecting in
 * the list only decides whether Detach is enabled.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using VectorDraw.Professional.vdObjects;

namespace mm
{
    /// <summary>
    /// The drawing's external references (File menu "Liitetiedostot"): a list of their names and
    /// paths, with attaching a drawing as a reference, detaching one and reloading them all,
    /// through the CAD engine's CmdXref ("A" attach a file, "D" detach by file name) and
    /// ReloadExternalReferences. Its one caller asks for the references (xrefs true).
    /// </summary>
    internal class BlockDialog : Form
    {
        /// <summary>
        /// Set by Execute before Fill runs, since Fill reads master.Document.
        /// </summary>
        private MasterForm master;

        private ListView XrefList;
        private ColumnHeader NameColumn;
        private ColumnHeader InfoColumn;
        private Button Attach;
        private Button Detach;
        private Button Reload;
        private Button CloseButton;

        public BlockDialog()
        {
            InitializeComponent();
        }

        public static void Execute(MasterForm master, bool xrefs)
        {
            var dialog = new BlockDialog();
            dialog.master = master;
            dialog.Fill();
            dialog.ShowDialog(master);
            dialog.Dispose();
        }

        private void Fill()
        {
            vdDocument doc = master.Document;
            XrefList.BeginUpdate();
            XrefList.Items.Clear();
            foreach (vdDocument xref in doc.GetExternalReferences())
            {
                // The name column shows the bare file name; the full path goes into the second
                // column and into Tag, which Detach_Click reads back.
                var item = new ListViewItem(Path.GetFileNameWithoutExtension(xref.FileName));
                item.SubItems.Add(xref.FileName);
                item.Tag = xref.FileName;
                XrefList.Items.Add(item);
            }
            XrefList.EndUpdate();
            // After refilling, nothing is selected, so Detach waits for a new selection.
            Detach.Enabled = false;
        }

        /// <summary>
        /// Runs one reference command in its own undo step and shows the list again. A refused
        /// or failing command shows the file name.
        /// </summary>
        private void XrefCommand(string title, Func<vdDocument, bool> command, string file)
        {
            vdDocument doc = master.Document;
            master.Progress.Wait(true);
            int undo = Utility.UndoBegin(doc);
            bool ok;
            try
            {
                ok = command(doc);
            }
            catch
            {
                ok = false;
            }
            // The undo step is closed with a flag set when the command failed, and the wait cursor
            // ends before any error box appears.
            Utility.UndoEnd(doc, !ok, undo);
            master.Progress.Wait(false);
            if (!ok)
            {
                MessageBox.Show(this, "Liitetiedostoa " + file + " ei voi käsitellä.", title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // The list is refilled even after a failure, so it always matches the document.
            Fill();
        }

        private void Attach_Click(object sender, EventArgs e)
        {
            var open = new OpenFileDialog();
            open.Filter = "Piirustukset (*.vdml;*.vdcl;*.dwg;*.dxf)|*.vdml;*.vdcl;*.dwg;*.dxf";
            open.Title = "Liitä";
            if (open.ShowDialog(this) == DialogResult.OK)
            {
                string file = open.FileName;
                XrefCommand("Liitä", doc => doc.CommandAction.CmdXref("A", file), file);
            }
            open.Dispose();
        }

        private void Detach_Click(object sender, EventArgs e)
        {
            // Detach is enabled only while exactly one item is selected, so SelectedItems[0]
            // exists here.
            string file = XrefList.SelectedItems[0].Tag as string;
            if (MessageBox.Show(this, "Irrotetaanko " + Path.GetFileName(file) + "?", "Irrota", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                XrefCommand("Irrota", doc => doc.CommandAction.CmdXref("D", file), file);
            }
        }

        private void Reload_Click(object sender, EventArgs e)
        {
            // Reload counts as successful unless it throws; the file name shown in the error
            // message is then empty.
            XrefCommand("Lataa", doc => { doc.ReloadExternalReferences(); return true; }, "");
        }

        private void XrefList_SelectedIndexChanged(object sender, EventArgs e)
        {
            Detach.Enabled = XrefList.SelectedItems.Count == 1;
        }

        private Button NewButton(string name, string text, int y)
        {
            var button = new Button();
            button.FlatStyle = FlatStyle.System;
            // The buttons form a column to the right of the list; Execute's three action buttons
            // sit 31 pixels apart from y 16.
            button.Location = new Point(436, y);
            button.Name = name;
            button.Size = new Size(110, 25);
            button.Text = text;
            return button;
        }

        private void InitializeComponent()
        {
            SuspendLayout();

            // XrefList
            NameColumn = new ColumnHeader();
            NameColumn.Text = "Nimi";
            NameColumn.Width = 140;
            InfoColumn = new ColumnHeader();
            InfoColumn.Text = "Polku";
            InfoColumn.Width = 260;
            XrefList = new ListView();
            XrefList.Columns.AddRange(new ColumnHeader[] { NameColumn, InfoColumn });
            XrefList.FullRowSelect = true;
            XrefList.HideSelection = false;
            XrefList.Location = new Point(16, 16);
            XrefList.MultiSelect = false;
            XrefList.Name = "XrefList";
            XrefList.Size = new Size(408, 240);
            XrefList.View = View.Details;
            XrefList.SelectedIndexChanged += new EventHandler(XrefList_SelectedIndexChanged);

            // Buttons
            Attach = NewButton("Attach", "Liitä ...", 16);
            Attach.Click += new EventHandler(Attach_Click);
            Detach = NewButton("Detach", "Irrota", 47);
            Detach.Click += new EventHandler(Detach_Click);
            Reload = NewButton("Reload", "Lataa uudelleen", 78);
            Reload.Click += new EventHandler(Reload_Click);
            CloseButton = NewButton("CloseButton", "Sulje", 231);
            CloseButton.DialogResult = DialogResult.Cancel;

            // BlockDialog
            Utility.DialogStyle(this, null, CloseButton);
            ClientSize = new Size(562, 272);
            Controls.Add(XrefList);
            Controls.Add(Attach);
            Controls.Add(Detach);
            Controls.Add(Reload);
            Controls.Add(CloseButton);
            Name = "BlockDialog";
            Text = "Liitetiedostot";
            ResumeLayout(false);
        }
    }
}
