/*
 * Copies or moves the selected polyface surfaces of a VectorDraw document onto a chosen layer,
 * with an optional vertical shift. Execute fills the layer list, shows the form modally and, on
 * OK, applies the change inside an undo block, regenerates the drawing and saves the height text
 * on layer "0". Value_Validating parses the height field, stores the number in heightvalue and
 * enables or disables OK. The toggle handlers run CheckValidation first, so an invalid height
 * blocks any other change. LayerNewName_Validating rejects new layer names that already exist in
 * the layer table.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Geometry;

namespace mm
{
    /// <summary>
    /// Modal form driven by the static Execute method, which assigns master before any validation
    /// runs.
    /// </summary>
    internal class TriangulationCopyDialog : Form
    {
        /// <summary>
        /// Host form that supplies the document, selection and progress bar; the handlers read its
        /// Document, so it must be set before the form is shown.
        /// </summary>
        MasterForm master;
        /// <summary>
        /// Height shift in metres. It is written only when the height text validates with
        /// HeightValue as the sender, and Execute reads it after the form closes to build the Z
        /// translation.
        /// </summary>
        private double heightvalue;

        private IContainer components;
        private Button CloseButton;
        private Button OKButton;
        private TextComboBox LayerBox;
        private GroupBox LayerGroup;
        private TableLayoutPanel LayerPanel;
        private TableLayoutPanel ActionPanel;
        private ToolButton Move;
        private ToolButton Copy;
        private ToolButton Height;
        private TextBox HeightValue;
        private TextBox LayerNewName;
        private ToolButton LayerNew;
        private GroupBox ActionBox;

        public TriangulationCopyDialog()
        {
            InitializeComponent();
        }

        // Suorittaa dialogin
        public static bool Execute(GroundCommands groundcom)
        {
            // Luodaan dialogi
            var dialog = new TriangulationCopyDialog();
            dialog.master = groundcom.Master;

            // Paluuarvo
            bool retval = false;

            // Tarkastetaan dokumentti
            vdDocument doc = (vdDocument)dialog.master.Document;
            // Layer "0" holds the last used height shift as property MM_TRIHGT; it prefills the
            // field here and is written back after OK.
            vdLayer layer0 = doc.Layers.FindName("0");

            // Tarkastetaan valintajoukko
            vdSelection selection = dialog.master.Selection;
            // Only the first selected entity decides whether the dialog opens; when it is a
            // polyface, all polyfaces in the selection are gathered and other entity types are
            // skipped. Otherwise nothing is shown and the method returns false.
            if (selection.Count > 0 && selection[0] is vdPolyface)
            {
                // Luetellaan valitut pinnat
                var polyfaces = new List<vdPolyface>();
                foreach (vdFigure ent in selection)
                {
                    if (ent is vdPolyface) { polyfaces.Add(ent as vdPolyface); }
                }

                // Alustetaan pintataso - 24 maastotasoa
                int groundlayernamelistcount = 24;
                dialog.LayerBox.BeginUpdate();
                // The first 24 items map list index i to ground number GroundNumber(i), and user
                // layers follow them. The OK branch relies on this order to tell the two kinds
                // apart by SelectedIndex alone.
                for (int i = 0; i < groundlayernamelistcount; i++)
                {
                    string value = Utility.GroundNumber(i);
                    string text = Utility.GroundLayerName(doc,value);
                    dialog.LayerBox.Items.Add(text);
                }
                dialog.LayerBox.Items.AddRange(Utility.UserGroundLayerNames(doc));
                dialog.LayerBox.SelectedIndex = 0;
                dialog.LayerBox.EndUpdate();

                // Käyttöliittymä
                dialog.Copy.Checked = true;
                // Copy and Move are kept opposite here and in CopyMove_Click: clicking either one
                // toggles it and sets the other to the reverse.
                dialog.Move.Checked = !dialog.Copy.Checked;
                dialog.Height.Checked = false;
                dialog.HeightValue.Enabled = dialog.Height.Checked;
                dialog.HeightValue.Text = Utility.PropertyGet(layer0, "MM_TRIHGT", "0");
                // Tag keeps the last accepted text, which Escape in Value_KeyDown restores.
                dialog.HeightValue.Tag = dialog.HeightValue.Text;
                // Validates as if the call came from the field, so the stored text is reformatted
                // and heightvalue gets its number without the user editing anything.
                dialog.Value_Validating(dialog.HeightValue, new CancelEventArgs());
                // LayerNewName moves into cell (0,0), the cell LayerBox already holds;
                // LayerNew_Click keeps exactly one of the two visible.
                dialog.LayerPanel.Controls.Add(dialog.LayerNewName, 0, 0);
                dialog.LayerNewName.Dock = DockStyle.Fill;
                dialog.LayerNewName.Visible = false;
                dialog.LayerNew.Checked = false;
                // A null sender checks the height only to set the OK button; it does not reformat
                // the text or move focus.
                dialog.Value_Validating(null, new CancelEventArgs());

                // Näytetään dialogi
                retval = (dialog.ShowDialog(dialog.master) == DialogResult.OK);
                if (retval)
                {
                    Utility.SelectNone(dialog.master.Selection);

                    // Pintataso
                    vdLayer groundlayer = null;
                    if (!dialog.LayerNew.Checked)
                    {
                        int value_i = dialog.LayerBox.SelectedIndex;
                        // Example: index 3 is below 24, so GroundLayerEnsure receives
                        // GroundNumber(3); index 24 or higher is a user layer found by its
                        // displayed name.
                        if (value_i < groundlayernamelistcount) { groundlayer = Utility.GroundLayerEnsure(doc, Utility.GroundNumber(value_i));} // Maastotasot
                        else { groundlayer = doc.Layers.FindName(dialog.LayerBox.SelectedItem.ToString()); } // Käyttäjän kerrokset
                    }
                    else { groundlayer = Utility.UserGroundLayerCreate(doc, dialog.LayerNewName.Text); } // Käyttäjän uusi kerros

                    // Pinnan matriisi
                    var matrix = new Matrix();
                    // Translation along Z only. It is applied only when Height is checked;
                    // otherwise heightvalue has no effect. The changes below sit between UndoBegin
                    // and UndoEnd, so they can be undone together.
                    matrix.TranslateMatrix(0, 0, dialog.heightvalue);

                    // Kumoaminen
                    var inundo = Utility.UndoBegin(doc);

                    // Suoritetaan
                    if (dialog.Copy.Checked)
                    {
                        // Copy mode adds new entities to the model and leaves the originals
                        // untouched on their old layer.
                        foreach (vdPolyface polyface in polyfaces)
                        {
                            // Kopioinnin määritykset
                            vdPolyface clone = (vdPolyface)polyface.Clone(doc);
                            clone.SetUnRegisterDocument(doc);
                            clone.setDocumentDefaults();
                            // Only the clone takes the target layer; it is given the layer before
                            // it is added to the model.
                            clone.Layer = groundlayer;

                            // Korkomuutos
                            if (dialog.Height.Checked)
                            {
                                // Muutetaan aiheutetut muutokset
                                clone.Invalidate();
                                // Kappaleen korkomuutos
                                clone.Transformby(matrix);
                            }

                            // Viedään piirustukseen
                            doc.Model.Entities.AddItem(clone);
                            // Pinnan päivitys
                            clone.Update();
                            // Muutetaan aiheutetut muutokset
                            clone.Invalidate();
                        }
                    }
                    else
                    {
                        // Move mode changes the originals in place: their layer and, if chosen,
                        // their height.
                        foreach (vdPolyface polyface in polyfaces)
                        {
                            // Siirron määritykset
                            polyface.Layer = groundlayer;

                            // Korkomuutos
                            if (dialog.Height.Checked)
                            {
                                // Muutetaan aiheutetut muutokset
                                polyface.Invalidate();
                                // Kappaleen korkomuutos
                                polyface.Transformby(matrix);
                            }

                            // Pinnan päivitys
                            polyface.Update();
                            // Muutetaan aiheutetut muutokset
                            polyface.Invalidate();
                        }
                    }

                    // Uudelleenpiirrä
                    doc.CommandAction.RegenAll();

                    // Tallennetaan asetukset
                    Utility.PropertySet(layer0, "MM_TRIHGT", dialog.HeightValue.Text);

                    // Kumoamisen lopetus
                    Utility.UndoEnd(doc, false, inundo);
                }

                // Edistyminen ohi
                dialog.master.Progress.Percent(0);
            }

            // Suoritus valmis poistutaan
            dialog.Dispose();
            // True only when a polyface selection existed and the user accepted; the form is
            // disposed on every path, including when it was never shown.
            return retval;
        }

        // Validoidaan
        void Value_Validating(object sender, CancelEventArgs e)
        {
            // control is null when sender is null; the focus step at the end tests sender first.
            Control control = sender as Control;
            vdDocument doc = master.Document;

            // Peruutetaan validoitu
            e.Cancel = false;

            // Tarkastetaan korkomuutoksen arvo
            double value;
            // The height text is parsed whatever the sender, so the OK button follows its validity
            // even when another control triggers validation. Focus and beep happen only when the
            // height field itself fails.
            bool heightvalid = Utility.NumberValidate(doc, HeightValue.Text, out value, double.NaN, Utility.NumberUnit.m, false);

            // Korkomuutoksen on mentävä läpi
            if (sender == null || sender == HeightValue) { e.Cancel = (e.Cancel || !heightvalid); }

            // Tallennetaan teksti
            if (heightvalid && sender == HeightValue) { HeightValue.Text = Utility.NumberFormat(master, value, Utility.NumberUnit.m); HeightValue.Tag = HeightValue.Text; heightvalue = value; }

            // Paluuarvon aktivointi
            OKButton.Enabled = (heightvalid);

            // Lopetetaan validointi
            if (e.Cancel && sender != null) { (control as TextBox).Focus(); (control as TextBox).SelectAll(); Utility.Beep(); }
        }

        // Validoidaan tekstilaatikosta
        private void Value_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Antokelpoisuuden tutkinta
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Escape) { e.IsInputKey = true; }
        }

        // Validoidaan tekstilaatikosta
        private void Value_KeyDown(object sender, KeyEventArgs e)
        {
            // The PreviewKeyDown handlers mark Return and Escape as input keys, so they reach this
            // handler instead of firing the form's AcceptButton or CancelButton. Return validates
            // in place; Escape restores the last accepted text and revalidates.
            TextBox textbox = sender as TextBox;

            // Arvon muutoksen tarkastus
            if (e.KeyCode == Keys.Return) { Value_Validating(sender, new CancelEventArgs(false)); e.SuppressKeyPress = true; }
            else if (e.KeyCode == Keys.Escape) { textbox.Text = textbox.Tag as string; e.SuppressKeyPress = true; Value_Validating(sender, new CancelEventArgs()); }
        }

        // Tarkastetaan validointi
        bool CheckValidation()
        {
            // Validoidaan aktiivinen kontrolli
            if (ActiveControl != null) { CancelEventArgs e = new CancelEventArgs(); Value_Validating(ActiveControl, e); return (!e.Cancel); } else { return true; }
        }

        // Pintatason valinta
        void LayerNew_Click(object sender, EventArgs e)
        {
            // Tarkastetaan arvot
            if (!CheckValidation()) { return; }

            // Lyödään arvo
            LayerNew.Checked = !LayerNew.Checked;
            // The click is ignored while the active control fails validation; otherwise the layer
            // source switches between the list and a new name.
            bool check = LayerNew.Checked;
            // The two controls share one cell, and only the one in use is visible.
            LayerBox.Visible = !check;
            LayerNewName.Visible = check;
            // The shown one goes first, so that it gets the cell also where a hidden control keeps one (Mono).
            LayerPanel.Controls.SetChildIndex(check ? LayerNewName : LayerBox, 0);

            // Arvon tarkastus
            if (check)
            {
                string name = "Uusi"; int index = 0;
                // Example: if layers Uusi and Uusi1 exist, the loop tries Uusi, then Uusi1, and
                // settles on Uusi2.
                while (master.Document.Layers.FindName(name) != null) { name = "Uusi" + (++index).ToString(); }
                LayerNewName.Text = name;
                // Escape in LayerNewName_KeyDown restores this default until a typed name is
                // accepted.
                LayerNewName.Tag = name;
            }

            // Tarkastetaan validointi
            CheckValidation();
        }

        // Validoidaan tekstilaatikosta
        private void LayerNewName_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Antokelpoisuuden tutkinta
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Escape) { e.IsInputKey = true; }
        }

        // Validoidaan tekstilaatikosta
        private void LayerNewName_KeyDown(object sender, KeyEventArgs e)
        {
            TextBox textbox = sender as TextBox;

            // Arvon muutoksen tarkastus
            if (e.KeyCode == Keys.Return) { LayerNewName_Validating(sender, new CancelEventArgs(false)); e.SuppressKeyPress = true; }
            else if (e.KeyCode == Keys.Escape) { textbox.Text = textbox.Tag as string; e.SuppressKeyPress = true; }
        }

        // Validoidaan
        void LayerNewName_Validating(object sender, CancelEventArgs e)
        {
            // Dialogi. Mono validates every field, hidden ones too, as the form closes: no check then.
            if (!Visible || DialogResult != DialogResult.None) { return; }

            // Nimi kerrokselle
            if (sender == LayerNewName)
            {
                // Trimmed, so a name with padding is compared the same way as without it.
                string name = LayerNewName.Text.Trim();
                vdLayer newlayer = master.Document.Layers.FindName(name);
                // A name is accepted only if it is not blank and FindName does not find it; Tag
                // then records it for Escape.
                if (newlayer == null && !string.IsNullOrWhiteSpace(name)) { LayerNewName.Tag = name; }
                else
                {
                    // Kuittaus
                    e.Cancel = true; LayerNewName.SelectAll(); Utility.Beep();
                    // e.Cancel keeps focus in the field, and the user is told the name is taken.
                    MessageBox.Show(master, "Nimi on jo varattu toiselle (ehkä poistetulle) kuvatasolle", "Nimi", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        // Hyväksymisnäppäimen toiminta
        void OKButton_Click(object sender, EventArgs e)
        {
            // Validoidaan
            if (CheckValidation()) { DialogResult = DialogResult.OK; Close(); }
        }

        // Korkomuutokset
        private void Height_Click(object sender, EventArgs e)
        {
            // Tarkastetaan arvot
            if (!CheckValidation()) { return; }

            // Lyödään arvo
            Height.Checked = !Height.Checked;
            // The height field is editable only while the shift is enabled; its text and
            // heightvalue stay as they were when it is turned off.
            HeightValue.Enabled = Height.Checked;
        }

        // Kopiointi tai siirto
        private void CopyMove_Click(object sender, EventArgs e)
        {
            // Tarkastetaan arvot
            if (!CheckValidation()) { return; }

            // Yhden Pintavalinnat
            if (sender == Copy) { Copy.Checked = !Copy.Checked; Move.Checked = !Copy.Checked; }
            else if (sender == Move) { Move.Checked = !Move.Checked; Copy.Checked = !Move.Checked; }
        }

        // Vapautetaan resurssit
        protected override void Dispose(bool disposing)
        {
            // Releases the designer container when there is one, then lets Form dispose its
            // controls.
            if (disposing && components != null) { components.Dispose(); }
            base.Dispose(disposing);
        }

        // Dialogin asettelu
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(TriangulationCopyDialog));
            CloseButton = new Button();
            OKButton = new Button();
            LayerGroup = new GroupBox();
            LayerPanel = new TableLayoutPanel();
            ActionPanel = new TableLayoutPanel();
            HeightValue = new TextBox();
            LayerNewName = new TextBox();
            ActionBox = new GroupBox();
            Height = new ToolButton();
            Move = new ToolButton();
            Copy = new ToolButton();
            LayerNew = new ToolButton();
            LayerBox = new TextComboBox();
            LayerGroup.SuspendLayout();
            LayerPanel.SuspendLayout();
            ActionPanel.SuspendLayout();
            ActionBox.SuspendLayout();
            SuspendLayout();

            // CloseButton
            CloseButton.DialogResult = DialogResult.Cancel;
            CloseButton.FlatStyle = FlatStyle.System;
            CloseButton.Location = new Point(230, 169);
            CloseButton.Name = "CloseButton";
            CloseButton.Size = new Size(78, 25);
            CloseButton.TabIndex = 1;
            CloseButton.Text = "&Peruuta";
            CloseButton.UseVisualStyleBackColor = true;

            // OKButton
            OKButton.FlatStyle = FlatStyle.System;
            OKButton.Location = new Point(143, 169);
            OKButton.Name = "OKButton";
            OKButton.Size = new Size(78, 25);
            OKButton.TabIndex = 0;
            OKButton.Text = "OK";
            OKButton.UseVisualStyleBackColor = true;
            OKButton.Click += new EventHandler(OKButton_Click);

            // LayerGroup
            LayerGroup.Controls.Add(LayerPanel);
            LayerGroup.ForeColor = SystemColors.GrayText;
            LayerGroup.Location = new Point(16, 101);
            LayerGroup.Name = "LayerGroup";
            LayerGroup.Size = new Size(291, 54);
            LayerGroup.TabIndex = 32;
            LayerGroup.TabStop = false;
            LayerGroup.Text = "Pintataso";

            // LayerPanel
            LayerPanel.ColumnCount = 4;
            LayerPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 200F));
            LayerPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 1F));
            LayerPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 72F));
            LayerPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 6F));
            LayerPanel.Controls.Add(LayerNew, 2, 0);
            LayerPanel.Controls.Add(LayerBox, 0, 0);
            LayerPanel.Location = new Point(9, 20);
            LayerPanel.Name = "LayerPanel";
            LayerPanel.RowCount = 2;
            LayerPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 23F));
            LayerPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 6F));
            LayerPanel.Size = new Size(279, 27);
            LayerPanel.TabIndex = 0;

            // ActionPanel
            ActionPanel.ColumnCount = 4;
            ActionPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 136F));
            ActionPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 1F));
            ActionPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 136F));
            ActionPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 6F));
            ActionPanel.Controls.Add(HeightValue, 2, 2);
            ActionPanel.Controls.Add(Height, 0, 2);
            ActionPanel.Controls.Add(Move, 2, 0);
            ActionPanel.Controls.Add(Copy, 0, 0);
            ActionPanel.Location = new Point(9, 20);
            ActionPanel.Name = "ActionPanel";
            ActionPanel.RowCount = 4;
            ActionPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 23F));
            ActionPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 6F));
            ActionPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 23F));
            ActionPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 4F));
            ActionPanel.Size = new Size(279, 56);
            ActionPanel.TabIndex = 33;

            // HeightValue
            HeightValue.Dock = DockStyle.Fill;
            HeightValue.Location = new Point(137, 29);
            HeightValue.Margin = new Padding(0);
            HeightValue.MinimumSize = new Size(4, 21);
            HeightValue.Name = "HeightValue";
            HeightValue.Size = new Size(136, 23);
            HeightValue.TabIndex = 36;
            HeightValue.WordWrap = false;
            HeightValue.KeyDown += new KeyEventHandler(Value_KeyDown);
            HeightValue.PreviewKeyDown += new PreviewKeyDownEventHandler(Value_PreviewKeyDown);
            HeightValue.Validating += new CancelEventHandler(Value_Validating);

            // LayerNewName
            LayerNewName.Location = new Point(9, 170);
            LayerNewName.Margin = new Padding(0);
            LayerNewName.MinimumSize = new Size(4, 21);
            LayerNewName.Name = "LayerNewName";
            LayerNewName.Size = new Size(117, 23);
            LayerNewName.TabIndex = 35;
            LayerNewName.WordWrap = false;
            LayerNewName.KeyDown += new KeyEventHandler(LayerNewName_KeyDown);
            LayerNewName.PreviewKeyDown += new PreviewKeyDownEventHandler(LayerNewName_PreviewKeyDown);
            LayerNewName.Validating += new CancelEventHandler(LayerNewName_Validating);

            // ActionBox
            ActionBox.Controls.Add(ActionPanel);
            ActionBox.ForeColor = SystemColors.GrayText;
            ActionBox.Location = new Point(16, 13);
            ActionBox.Name = "ActionBox";
            ActionBox.Size = new Size(291, 83);
            ActionBox.TabIndex = 36;
            ActionBox.TabStop = false;
            ActionBox.Text = "Kopio / siirto";

            // Height
            Height.Appearance = Appearance.Button;
            Height.AutoCheck = false;
            Height.Checked = true;
            Height.CheckState = CheckState.Checked;
            Height.Dock = DockStyle.Fill;
            Height.FlatAppearance.BorderSize = 0;
            Height.FlatAppearance.CheckedBackColor = Color.FromArgb(190, 205, 225);
            Height.FlatAppearance.MouseDownBackColor = Color.FromArgb(190, 205, 225);
            Height.FlatAppearance.MouseOverBackColor = Color.FromArgb(205, 220, 240);
            Height.FlatStyle = FlatStyle.Flat;
            Height.ForeColor = SystemColors.ControlText;
            Height.ImageAlign = ContentAlignment.MiddleLeft;
            Height.Location = new Point(0, 29);
            Height.Margin = new Padding(0);
            Height.Name = "Height";
            Height.Size = new Size(136, 23);
            Height.TabIndex = 36;
            Height.TabStop = false;
            Height.Text = "Korkomuutos (m)";
            Height.TextAlign = ContentAlignment.MiddleRight;
            Height.Click += new EventHandler(Height_Click);

            // Move
            Move.Appearance = Appearance.Button;
            Move.AutoCheck = false;
            Move.Dock = DockStyle.Fill;
            Move.FlatAppearance.BorderSize = 0;
            Move.FlatAppearance.CheckedBackColor = Color.FromArgb(190, 205, 225);
            Move.FlatAppearance.MouseDownBackColor = Color.FromArgb(190, 205, 225);
            Move.FlatAppearance.MouseOverBackColor = Color.FromArgb(205, 220, 240);
            Move.FlatStyle = FlatStyle.Flat;
            Move.ForeColor = SystemColors.ControlText;
            Move.ImageAlign = ContentAlignment.MiddleLeft;
            Move.Location = new Point(137, 0);
            Move.Margin = new Padding(0);
            Move.Name = "Move";
            Move.Size = new Size(136, 23);
            Move.TabIndex = 36;
            Move.TabStop = false;
            Move.Text = "Siirrä pintaa";
            Move.TextAlign = ContentAlignment.MiddleCenter;
            Move.Click += new EventHandler(CopyMove_Click);

            // Copy
            Copy.Appearance = Appearance.Button;
            Copy.AutoCheck = false;
            Copy.Checked = true;
            Copy.CheckState = CheckState.Checked;
            Copy.Dock = DockStyle.Fill;
            Copy.FlatAppearance.BorderSize = 0;
            Copy.FlatAppearance.CheckedBackColor = Color.FromArgb(190, 205, 225);
            Copy.FlatAppearance.MouseDownBackColor = Color.FromArgb(190, 205, 225);
            Copy.FlatAppearance.MouseOverBackColor = Color.FromArgb(205, 220, 240);
            Copy.FlatStyle = FlatStyle.Flat;
            Copy.ForeColor = SystemColors.ControlText;
            Copy.ImageAlign = ContentAlignment.MiddleLeft;
            Copy.Location = new Point(0, 0);
            Copy.Margin = new Padding(0);
            Copy.Name = "Copy";
            Copy.Size = new Size(136, 23);
            Copy.TabIndex = 35;
            Copy.TabStop = false;
            Copy.Text = "Kopioi pinta";
            Copy.TextAlign = ContentAlignment.MiddleCenter;
            Copy.Click += new EventHandler(CopyMove_Click);

            // LayerNew
            LayerNew.Appearance = Appearance.Button;
            LayerNew.AutoCheck = false;
            LayerNew.Dock = DockStyle.Fill;
            LayerNew.FlatAppearance.BorderSize = 0;
            LayerNew.FlatAppearance.CheckedBackColor = Color.FromArgb(190, 205, 225);
            LayerNew.FlatAppearance.MouseDownBackColor = Color.FromArgb(190, 205, 225);
            LayerNew.FlatAppearance.MouseOverBackColor = Color.FromArgb(205, 220, 240);
            LayerNew.FlatStyle = FlatStyle.Flat;
            LayerNew.ForeColor = SystemColors.ControlText;
            LayerNew.Image = (Image)resources.GetObject("LayerNew.Image");
            LayerNew.ImageAlign = ContentAlignment.MiddleLeft;
            LayerNew.Location = new Point(201, 0);
            LayerNew.Margin = new Padding(0);
            LayerNew.Name = "LayerNew";
            LayerNew.Size = new Size(72, 23);
            LayerNew.TabIndex = 36;
            LayerNew.TabStop = false;
            LayerNew.Text = "      Uusi";
            LayerNew.Click += new EventHandler(LayerNew_Click);

            // LayerBox
            LayerBox.Dock = DockStyle.Fill;
            LayerBox.DropDownStyle = ComboBoxStyle.DropDownList;
            LayerBox.FormattingEnabled = true;
            LayerBox.Location = new Point(0, 0);
            LayerBox.Margin = new Padding(0);
            LayerBox.Name = "LayerBox";
            LayerBox.Size = new Size(200, 23);
            LayerBox.TabIndex = 31;

            // TriangulationCopyDialog
            AcceptButton = OKButton;
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            CancelButton = CloseButton;
            ClientSize = new Size(323, 209);
            Controls.Add(ActionBox);
            Controls.Add(LayerNewName);
            Controls.Add(LayerGroup);
            Controls.Add(CloseButton);
            Controls.Add(OKButton);
            Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "TriangulationCopyDialog";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Kopioi / siirrä pinta";
            LayerGroup.ResumeLayout(false);
            LayerPanel.ResumeLayout(false);
            ActionPanel.ResumeLayout(false);
            ActionPanel.PerformLayout();
            ActionBox.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
