/*
 * Runs a dialog for moving and turning the whole drawing by two point pairs, shown again after
 * each on-screen point pick, and then applies the transformation. Execute drives a loop. A pick
 * button validates the focused box, stores which point to pick in pick and closes the form.
 * Execute then asks for that point, writes it into its row and shows the form again.
 * Value_Validating is the only place that parses the nine boxes into north, east and height, which
 * Transform later reads. Each box's Tag holds its last accepted text, which Escape puts back.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using VectorDraw.Actions;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;

namespace mm
{
    /// <summary>
    /// 2D Helmert transformation of the whole drawing by two point pairs: current points A1, A2
    /// and their new places B1, B2. The drawing is moved so that A1 lands on B1, raised by the
    /// height change, and turned about B1 so that the direction A1→A2 becomes B1→B2. The scale
    /// |B1B2| / |A1A2| is shown for checking only; the drawing is not scaled.
    /// Named sets are kept under the settings section "Helmert", each as nine comma-separated
    /// numbers A1N, A1E, A2N, A2E, B1N, B1E, B2N, B2E, height change, the layout that the start
    /// actions (StartActionsDialog) read back. The last values used are kept on layer "0".
    /// </summary>
    internal class HelmertDialog : Form
    {
        /// <summary>
        /// The order is the row index shared by northboxes, eastboxes, pickbuttons and pick - 1;
        /// the names also prefix the control names and the pick prompt.
        /// </summary>
        private static readonly string[] names = { "A1", "A2", "B1", "B2" };
        private MasterForm master;
        /// <summary>
        /// 0 when no pick is asked, otherwise 1 + the index of the point to pick (A1, A2, B1, B2).
        /// </summary>
        private int pick = 0;
        /// <summary>
        /// Parsed coordinates per row (0 A1, 1 A2, 2 B1, 3 B2), written only by Value_Validating.
        /// </summary>
        private readonly double[] north = new double[4];
        private readonly double[] east = new double[4];
        /// <summary>
        /// The parsed height change, used as B1's z in Transform.
        /// </summary>
        private double height;

        private TextBox[] northboxes;
        private TextBox[] eastboxes;
        private ToolButton[] pickbuttons;
        private TextBox HeightChange;
        private TextBox ScaleFactor;
        private TextComboBox SaveList;
        private Button Save;
        private Button Delete;
        private Button OKButton;
        private Button CloseButton;

        public HelmertDialog()
        {
            InitializeComponent();
        }

        public static bool Execute(MasterForm master, bool settings)
        {
            vdDocument doc = master.Document;
            // An empty active layout beeps and returns false without opening the dialog.
            if (doc.ActiveLayOut.Entities.Count == 0)
            {
                Utility.Beep();
                return false;
            }
            var dialog = new HelmertDialog();
            dialog.master = master;
            dialog.SaveListUpdate(null);

            // The last values used, or zeros; then the first two selected survey points as A1, A2.
            vdLayer layer0 = doc.Layers.FindName("0");
            // The last-used set is kept as a layer "0" property; any text that does not split into
            // exactly nine parts falls back to nine formatted zeros.
            string[] values = Utility.PropertyGet(layer0, "MM_HLM", "").Split(',');
            string zero = Utility.NumberFormat(master, 0.0, Utility.NumberUnit.m);
            dialog.Record(values.Length == 9 ? values : new string[] { zero, zero, zero, zero, zero, zero, zero, zero, zero });
            int index = 0;
            // Only inserts carrying the MM_PNT property count, in selection order: the first fills
            // A1, the second A2, and later ones are ignored.
            foreach (vdFigure figure in master.Selection)
            {
                if (index < 2 && !figure.Deleted && figure is vdInsert insert && figure.XProperties.FindName("MM_PNT") != null)
                {
                    dialog.SetPoint(index++, insert.InsertionPoint);
                }
            }

            bool ok = false;
            for (bool done = false; !done;)
            {
                // Reparses every box before each showing, so the fields, the scale and the OK
                // state match the texts, including a point just picked; pick is reset so a plain
                // cancel is not taken for a pick.
                dialog.Value_Validating(null, new CancelEventArgs());
                dialog.pick = 0;
                if (dialog.ShowDialog(master) == DialogResult.OK)
                {
                    ok = done = true;
                }
                else if (dialog.pick != 0)
                {
                    doc.Prompt("Pisteen " + names[dialog.pick - 1] + " sijainti");
                    // The picked point comes in user coordinates and is turned into world
                    // coordinates before it is stored; a cancelled pick leaves the row as it was
                    // and the dialog reopens.
                    StatusCode status = doc.ActionUtility.getUserPoint(out gPoint point);
                    doc.Prompt(null);
                    if (status != StatusCode.Cancel)
                    {
                        dialog.SetPoint(dialog.pick - 1, doc.User2WorldMatrix.Transform(point));
                    }
                }
                else
                {
                    // Cancel or closing without a pick ends the loop with ok false.
                    done = true;
                }
            }

            if (ok)
            {
                dialog.Transform();
            }
            // Disposed only after Transform, which reads the box texts through Record.
            dialog.Dispose();
            return ok;
        }

        /// <summary>
        /// Moves and turns every live figure of the active layout, and an attached building model
        /// with it, in one undo step, the same way as the start actions' Helmert step.
        /// </summary>
        private void Transform()
        {
            vdDocument doc = master.Document;
            // Everything up to UndoEnd, the last call, becomes one undo step.
            int undo = Utility.UndoBegin(doc);
            master.Progress.Wait(true);
            vdDocument.LockLayerMethodEnum lockmethod = doc.LockLayerMethod;
            // The lock-layer method is switched to EnableAll for the commands below and restored
            // at the end.
            doc.LockLayerMethod = vdDocument.LockLayerMethodEnum.EnableAll;
            vdSelection selection = master.Selection;
            // The commands act on the selection, so it is cleared, filled with every live figure
            // and cleared again afterwards.
            Utility.SelectNone(selection);
            foreach (vdFigure figure in doc.ActiveLayOut.Entities)
            {
                if (!figure.Deleted)
                {
                    selection.AddItem(figure);
                }
            }

            // East is x and north is y. A1 and A2 lie at z 0 while B1 carries the height, so
            // moving A1 to the origin and then the origin to B1 raises the drawing by the height
            // change.
            var a1 = new gPoint(east[0], north[0]);
            var a2 = new gPoint(east[1], north[1]);
            var b1 = new gPoint(east[2], north[2], height);
            var b2 = new gPoint(east[3], north[3]);
            var origin = new gPoint(0, 0, 0);
            // The turn is the difference of the two directions; for example A1→A2 pointing east
            // and B1→B2 pointing north give a quarter turn. Both directions use the same GetAngle
            // call, so the difference does not depend on which end it measures from.
            double angle = b2.GetAngle(b1) - a2.GetAngle(a1);

            // The building model gets the same move as one matrix, in its own unit:
            // offset = rotate(−A1) + B1.
            if (master.XBimModel != null)
            {
                bool modelmm = master.XBimModel.UnitIsMM();
                // The factor is 1 when the model and the drawing agree on millimetres. It is 1000
                // when only the model uses millimetres and 0.001 when only the drawing does.
                double unit = modelmm == Utility.UnitIsMM(doc) ? 1.0 : (modelmm ? 1000.0 : 0.001);
                var matrix = new Xbim.Common.Geometry.XbimMatrix3D();
                matrix.RotateAroundZAxis(angle);
                // With R the rotation, R·A1 + R(−A1) + B1 = B1, so this offset carries A1 onto B1
                // just like the three drawing commands.
                Xbim.Common.Geometry.XbimPoint3D offset = matrix.Transform(new Xbim.Common.Geometry.XbimPoint3D(-a1.x * unit, -a1.y * unit, -a1.z * unit));
                matrix.OffsetX = offset.X + b1.x * unit;
                matrix.OffsetY = offset.Y + b1.y * unit;
                matrix.OffsetZ = offset.Z + b1.z * unit;
                master.XBimModel.TransformHelmertMatrix(matrix);
                master.XBimModel.HelmertExecuting = true;
            }

            Utility.BeginWCS(master);
            // Moving A1 to the origin, turning about the origin and moving the origin to B1 is a
            // turn about B1 after A1 lands on B1.
            doc.CommandAction.CmdMove(selection, a1, origin);
            doc.CommandAction.CmdRotate(selection, origin, angle);
            doc.CommandAction.CmdMove(selection, origin, b1);
            doc.CommandAction.Zoom("E", null, null);
            Utility.UpdateUCS(master);
            if (master.XBimModel != null)
            {
                master.XBimModel.HelmertExecuting = false;
            }

            Utility.SelectNone(selection);
            doc.LockLayerMethod = lockmethod;
            // The box texts are stored as the last-used set only after the transformation has been
            // applied.
            Utility.PropertySet(doc.Layers.FindName("0"), "MM_HLM", string.Join(",", Record()));
            master.Progress.Wait(false);
            Utility.UndoEnd(doc, false, undo);
        }

        private void SetPoint(int index, gPoint point)
        {
            // The Tag is set as well, so Escape returns to the picked value rather than to older
            // text.
            northboxes[index].Text = Utility.NumberFormat(master, point.y, Utility.NumberUnit.m);
            eastboxes[index].Text = Utility.NumberFormat(master, point.x, Utility.NumberUnit.m);
            northboxes[index].Tag = northboxes[index].Text;
            eastboxes[index].Tag = eastboxes[index].Text;
        }

        /// <summary>
        /// The nine box texts in the order of a saved set.
        /// </summary>
        private string[] Record()
        {
            // N and E for A1, A2, B1 and B2, then the height: the layout shared by saved sets and
            // the last-used property.
            return new string[] { northboxes[0].Text, eastboxes[0].Text, northboxes[1].Text, eastboxes[1].Text,
                                  northboxes[2].Text, eastboxes[2].Text, northboxes[3].Text, eastboxes[3].Text, HeightChange.Text };
        }

        /// <summary>
        /// Expects at least nine values; both callers pass only arrays of exactly nine.
        /// </summary>
        private void Record(string[] values)
        {
            for (int i = 0; i < 4; i++)
            {
                northboxes[i].Text = values[2 * i];
                eastboxes[i].Text = values[2 * i + 1];
                northboxes[i].Tag = northboxes[i].Text;
                eastboxes[i].Tag = eastboxes[i].Text;
            }
            HeightChange.Text = values[8];
            HeightChange.Tag = HeightChange.Text;
        }

        /// <summary>
        /// Parses every box; only the sender's box (or every box, with a null sender) can cancel
        /// and is reformatted. Then the scale is shown, and OK needs two distinct points in each
        /// pair.
        /// </summary>
        private void Value_Validating(object sender, CancelEventArgs e)
        {
            vdDocument doc = master.Document;
            bool valid = true;
            // Indexes 0–3 are north boxes, 4–7 east boxes and 8 the height box. Every box is
            // parsed on every call, so the fields stay current even for boxes that are not being
            // validated.
            for (int i = 0; i < 9; i++)
            {
                TextBox box = i < 4 ? northboxes[i] : (i < 8 ? eastboxes[i - 4] : HeightChange);
                bool success = Utility.NumberValidate(doc, box.Text, out double value, double.NaN, Utility.NumberUnit.m, false);
                if (i < 4) { north[i] = value; } else if (i < 8) { east[i - 4] = value; } else { height = value; }
                valid &= success;
                // Failures in other boxes only disable OK; they never cancel the focus change away
                // from the sender.
                if (sender == null || sender == box)
                {
                    e.Cancel |= !success;
                }
                // Only the sender is reformatted, so text being typed elsewhere is not
                // overwritten.
                if (success && sender == box)
                {
                    box.Text = Utility.NumberFormat(master, value, Utility.NumberUnit.m);
                    box.Tag = box.Text;
                }
            }

            // For example, A1 (0, 0) and A2 (3, 4) give from = 5, and a B pair 5.005 apart shows
            // 1.001000. A zero length has no direction, so it disables OK.
            double from = Math.Sqrt(Math.Pow(north[1] - north[0], 2) + Math.Pow(east[1] - east[0], 2));
            double to = Math.Sqrt(Math.Pow(north[3] - north[2], 2) + Math.Pow(east[3] - east[2], 2));
            valid = valid && from > 0 && to > 0;
            ScaleFactor.Text = valid ? (to / from).ToString("0.000000") : "";
            OKButton.Enabled = valid;
            // Save also needs a name in the list box.
            Save.Enabled = valid && !Utility.StringEmpty(SaveList.Text);

            if (e.Cancel && sender is TextBox textbox)
            {
                textbox.SelectAll();
                Utility.Beep();
            }
        }

        private bool CheckValidation()
        {
            // With no focused control there is nothing to validate, so the check passes.
            if (ActiveControl == null)
            {
                return true;
            }
            var e = new CancelEventArgs();
            Value_Validating(ActiveControl, e);
            return !e.Cancel;
        }

        private void Value_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Marking Return and Escape as input keys lets the box's KeyDown handle them instead
            // of the dialog treating them as dialog keys.
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Escape)
            {
                e.IsInputKey = true;
            }
        }

        /// <summary>
        /// Enter validates in place; Escape puts back the last accepted text.
        /// </summary>
        private void Value_KeyDown(object sender, KeyEventArgs e)
        {
            var box = sender as TextBox;
            if (e.KeyCode == Keys.Return)
            {
                Value_Validating(sender, new CancelEventArgs());
                e.SuppressKeyPress = true;
            }
            else if (e.KeyCode == Keys.Escape)
            {
                // The last accepted text is put back and then validated, so the fields and the
                // scale follow it.
                box.Text = box.Tag as string;
                e.SuppressKeyPress = true;
                Value_Validating(sender, new CancelEventArgs());
            }
        }

        private void Pick_Click(object sender, EventArgs e)
        {
            if (CheckValidation())
            {
                // The row of the pressed button plus one; closing without OK makes Execute see a
                // nonzero pick and ask for the point.
                pick = Array.IndexOf(pickbuttons, sender) + 1;
                Close();
            }
        }

        private void SaveListUpdate(string name)
        {
            SaveList.BeginUpdate();
            SaveList.Items.Clear();
            // The names under "Helmert" come back as one string separated by '\0'; empty entries
            // are dropped.
            string keys = Utility.SettingRead("Helmert", null, null);
            if (!Utility.StringEmpty(keys))
            {
                SaveList.Items.AddRange(keys.Split(new[] { '\0' }, StringSplitOptions.RemoveEmptyEntries));
            }
            // A null name leaves the text empty.
            SaveList.Text = name ?? "";
            SaveList.EndUpdate();
        }

        /// <summary>
        /// Choosing a name from the list loads its set; a set without nine values beeps.
        /// </summary>
        private void SaveList_SelectionChangeCommitted(object sender, EventArgs e)
        {
            string name = SaveList.SelectedItem as string;
            if (name == null)
            {
                return;
            }
            // A set that does not split into nine parts beeps and leaves the boxes unchanged; the
            // following revalidation updates the scale and the buttons either way.
            string[] values = Utility.SettingRead("Helmert", name, "").Split(',');
            if (values.Length == 9)
            {
                Record(values);
                SaveList.Text = name;
            }
            else
            {
                Utility.Beep();
            }
            Value_Validating(null, new CancelEventArgs());
        }

        private void SaveList_TextUpdate(object sender, EventArgs e)
        {
            // The sender is the combo box, which is none of the nine boxes, so this call cannot
            // cancel or reformat anything; it only updates the Save state as the name changes.
            Value_Validating(sender, new CancelEventArgs());
        }

        private void Save_Click(object sender, EventArgs e)
        {
            string name = SaveList.Text.Trim();
            if (CheckValidation() && !Utility.StringEmpty(name) &&
                MessageBox.Show(this, "Tallenna nimellä " + name + "?", "Tallenna", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // Stores the nine texts under the trimmed name and reloads the list, keeping the
                // name shown.
                Utility.SettingWrite("Helmert", name, string.Join(",", Record()));
                SaveListUpdate(name);
            }
        }

        private void Delete_Click(object sender, EventArgs e)
        {
            string name = SaveList.Text.Trim();
            // Deletion needs a name that has a non-empty stored set.
            if (Utility.StringEmpty(name) || Utility.StringEmpty(Utility.SettingRead("Helmert", name, "")))
            {
                MessageBox.Show(this, "Ei tallennettua Helmert-muunnosta.", "Poista", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else if (MessageBox.Show(this, "Poistetaanko " + name + "?", "Poista", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // Writes null under the name, then reloads the list with an empty name.
                Utility.SettingWrite("Helmert", name, null);
                SaveListUpdate(null);
            }
            Value_Validating(null, new CancelEventArgs());
        }

        /// <summary>
        /// Every value box gets the same three handlers, so the nine boxes share validation, Enter
        /// and Escape handling.
        /// </summary>
        private TextBox NewBox(string name, int x, int y)
        {
            var box = new TextBox();
            box.Location = new Point(x, y);
            box.Name = name;
            box.Size = new Size(120, 23);
            box.TextAlign = HorizontalAlignment.Right;
            box.KeyDown += new KeyEventHandler(Value_KeyDown);
            box.PreviewKeyDown += new PreviewKeyDownEventHandler(Value_PreviewKeyDown);
            box.Validating += new CancelEventHandler(Value_Validating);
            return box;
        }

        private Label NewLabel(string text, int x, int y, int width)
        {
            var label = new Label();
            label.Location = new Point(x, y + 3);
            label.Size = new Size(width, 20);
            label.Text = text;
            return label;
        }

        /// <summary>
        /// Rows are built in the order of names, so the box and button arrays line up with north,
        /// east and pick.
        /// </summary>
        private void InitializeComponent()
        {
            northboxes = new TextBox[4];
            eastboxes = new TextBox[4];
            pickbuttons = new ToolButton[4];
            var pointgroups = new GroupBox[] { new GroupBox(), new GroupBox() };
            SuspendLayout();

            // The point rows: label, N, E and a pick button, two rows in each group.
            for (int i = 0; i < 4; i++)
            {
                GroupBox group = pointgroups[i / 2];
                int y = 40 + (i % 2) * 29;
                northboxes[i] = NewBox(names[i] + "N", 40, y);
                eastboxes[i] = NewBox(names[i] + "E", 170, y);
                var pickbutton = new ToolButton();
                pickbutton.Appearance = Appearance.Button;
                pickbutton.AutoCheck = false;
                pickbutton.FlatAppearance.BorderSize = 0;
                pickbutton.FlatAppearance.MouseDownBackColor = Color.FromArgb(190, 205, 225);
                pickbutton.FlatAppearance.MouseOverBackColor = Color.FromArgb(205, 220, 240);
                pickbutton.FlatStyle = FlatStyle.Flat;
                pickbutton.ForeColor = SystemColors.ControlText;
                pickbutton.Location = new Point(300, y);
                pickbutton.Name = names[i] + "Pick";
                pickbutton.Size = new Size(72, 23);
                pickbutton.TabStop = false;
                pickbutton.Text = "Osoita";
                pickbutton.Click += new EventHandler(Pick_Click);
                pickbuttons[i] = pickbutton;
                group.Controls.Add(NewLabel(names[i], 9, y, 30));
                group.Controls.Add(northboxes[i]);
                group.Controls.Add(eastboxes[i]);
                group.Controls.Add(pickbutton);
            }
            for (int g = 0; g < 2; g++)
            {
                pointgroups[g].Controls.Add(NewLabel("N (m)", 40, 17, 120));
                pointgroups[g].Controls.Add(NewLabel("E (m)", 170, 17, 120));
                pointgroups[g].ForeColor = SystemColors.GrayText;
                pointgroups[g].Location = new Point(16, 13 + g * 112);
                pointgroups[g].Size = new Size(384, 104);
                pointgroups[g].Text = g == 0 ? "Nykyiset pisteet" : "Uudet pisteet";
            }

            // Height change and scale
            HeightChange = NewBox("HeightChange", 40, 262);
            ScaleFactor = new TextBox();
            ScaleFactor.Location = new Point(186, 262);
            ScaleFactor.Name = "ScaleFactor";
            ScaleFactor.ReadOnly = true;
            ScaleFactor.Size = new Size(104, 23);
            ScaleFactor.TabStop = false;
            ScaleFactor.TextAlign = HorizontalAlignment.Right;
            Controls.Add(NewLabel("Korkomuutos (m)", 40, 239, 130));
            Controls.Add(NewLabel("Mittakaava", 186, 239, 104));
            Controls.Add(HeightChange);
            Controls.Add(ScaleFactor);

            // Saved sets
            SaveList = new TextComboBox();
            SaveList.DropDownStyle = ComboBoxStyle.DropDown;
            SaveList.FormattingEnabled = true;
            SaveList.Location = new Point(16, 306);
            SaveList.Name = "SaveList";
            SaveList.Size = new Size(214, 23);
            SaveList.Sorted = true;
            SaveList.SelectionChangeCommitted += new EventHandler(SaveList_SelectionChangeCommitted);
            SaveList.TextUpdate += new EventHandler(SaveList_TextUpdate);
            Save = Utility.DialogButton("Save", "Tallenna", 238, 305, DialogResult.None);
            Save.Click += new EventHandler(Save_Click);
            Delete = Utility.DialogButton("Delete", "Poista", 322, 305, DialogResult.None);
            Delete.Click += new EventHandler(Delete_Click);
            Controls.Add(SaveList);
            Controls.Add(Save);
            Controls.Add(Delete);

            // OKButton, CloseButton
            OKButton = Utility.DialogButton("OKButton", "OK", 238, 347, DialogResult.OK);
            CloseButton = Utility.DialogButton("CloseButton", "&Peruuta", 322, 347, DialogResult.Cancel);
            Controls.Add(OKButton);
            Controls.Add(CloseButton);

            // HelmertDialog
            Utility.DialogStyle(this, OKButton, CloseButton);
            ClientSize = new Size(416, 387);
            Controls.Add(pointgroups[0]);
            Controls.Add(pointgroups[1]);
            Name = "HelmertDialog";
            Text = "Helmert-muunnos";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
