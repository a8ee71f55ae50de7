/*
 * Handles the buttons of a dialog that holds five point pairs, an A set and a B set, each point
 * with N, E and Z text fields. Save and Delete keep named sets under the "Helmert3d" settings
 * section as 30 comma-joined values, and Import and Export copy that whole section to or from an
 * .ini file through the Win32 profile-string calls. Clear, Revert, ZeroHeights and
 * FromCoordinateSystem rewrite the fields, copy each new Text into its Tag, set changed and rerun
 * Value_Validating. Most handlers first call CheckValidation and do nothing if it fails, and
 * SaveListUpdate refreshes the name list after stored sets change.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Actions;

using VectorDraw.Generics;

namespace mm
{
    internal partial class Helmert3dDialog : Form
    {
        /// <summary>
        /// Stores the current fields under the name typed in SaveList, after a Yes/No confirmation;
        /// an empty name or a No answer only refreshes the list.
        /// </summary>
        private void Save_Click(object sender, EventArgs e)
        {
            if (!CheckValidation())
                return;

            string saveas = this.SaveList.Text;

            if (!Utility.StringEmpty(saveas))
            {
                if (MessageBox.Show(this.master, "Tallenna nimellä " + saveas + "?", "Tallenna", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    vdDocument document = this.master.Document;

                    // Field order is A1 to A5, then B1 to B5, each as N, E, Z, which gives 30
                    // values; Delete_Click treats exactly 30 comma-separated parts as a valid
                    // stored set, so the order and count must stay in step with it.
                    string list = this.A1N.Text + "," + this.A1E.Text + "," + this.A1Z.Text + "," +
                        this.A2N.Text + "," + this.A2E.Text + "," + this.A2Z.Text + "," +
                        this.A3N.Text + "," + this.A3E.Text + "," + this.A3Z.Text + "," +
                        this.A4N.Text + "," + this.A4E.Text + "," + this.A4Z.Text + "," +
                        this.A5N.Text + "," + this.A5E.Text + "," + this.A5Z.Text + "," +
                        this.B1N.Text + "," + this.B1E.Text + "," + this.B1Z.Text + "," +
                        this.B2N.Text + "," + this.B2E.Text + "," + this.B2Z.Text + "," +
                        this.B3N.Text + "," + this.B3E.Text + "," + this.B3Z.Text + "," +
                        this.B4N.Text + "," + this.B4E.Text + "," + this.B4Z.Text + "," +
                        this.B5N.Text + "," + this.B5E.Text + "," + this.B5Z.Text;

                    Utility.SettingWrite("Helmert3d", saveas, list);
                    // The saved name is kept in the list's Tag and changed is cleared, since the
                    // fields now match what is stored.
                    this.SaveList.Tag = saveas;
                    this.changed = false;

                    SaveListUpdate(saveas);
                }
                else
                    SaveListUpdate(null);
            }
            else
                SaveListUpdate(null);
        }

        /// <summary>
        /// Removes a stored set after confirmation, but only if its stored value exists and splits
        /// into exactly 30 parts; otherwise it beeps and shows the "no saved set" message.
        /// </summary>
        private void Delete_Click(object sender, EventArgs e)
        {
            if (!CheckValidation())
                return;
            
            // A selected list item takes priority over the typed text, so the entry highlighted in
            // the list is the one deleted.
            string saved = (this.SaveList.SelectedItem == null ? this.SaveList.Text : this.SaveList.SelectedItem.ToString());

            if (!Utility.StringEmpty(saved))
            {
                string[] split = null;

                // A null default means a missing name gives an empty result and fails the flag
                // check below.
                string list = Utility.SettingRead("Helmert3d", saved, null);

                bool flag = !Utility.StringEmpty(list);

                // Answering No leaves the set as it is, without the "no saved set" message.
                if (flag && MessageBox.Show(this.master, "Poistetaanko " + saved + " ?", "Poisto", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    return;

                if (flag)
                {
                    split = list.Split(new char[] { ',' });
                    // A value with any other number of fields, for example 29 from a hand-edited
                    // entry, is not deleted and falls to the message branch.
                    flag = (split.Length == 30);
                }

                if (flag)
                {
                    // Writes null for the name and then refreshes the list, so the deleted name no
                    // longer shows.
                    Utility.SettingWrite("Helmert3d", saved, null);
                    SaveListUpdate(null);

                    // The dialog counts as changed after a delete, unlike after a save.
                    this.changed = true;
                }
                else
                {
                    Utility.Beep();
                    MessageBox.Show(this.master, "Ei tallennettua Helmert-muunnosta.", "Poista", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else
                MessageBox.Show(this.master, "Ei tallennettua Helmert-muunnosta.", "Poista", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Copies every key of the "Helmert3d" section in a chosen .ini file into the program's
        /// settings, overwriting same-named sets, and reports how many were copied.
        /// </summary>
        private void Import_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();

            openFileDialog.Filter = "Asetustiedosto|*.ini";
            openFileDialog.FilterIndex = 1;
            openFileDialog.Title = "Tuo";

            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                this.master.Progress.Wait(true);

                int count = 0;
                string[] saved = null;
                string setting = null;

                char[] returned = new char[2048];
                // With a null key name GetPrivateProfileString returns all key names of the
                // section, each ended by a null character, in the 2048-character buffer; size is
                // the count of characters copied, not counting the final terminator.
                int size = NativeMethods.GetPrivateProfileString("Helmert3d", null, "", returned, (uint)2048, openFileDialog.FileName);
                setting = new String(returned, 0, size);

                // Splitting on the null character gives one name per entry; the empty piece after
                // the last separator is skipped by the empty check in the loop.
                if (!Utility.StringEmpty(setting))
                    saved = setting.Split(new char[] { Convert.ToChar(0) });

                if (saved != null)
                {
                    foreach (String saveas in saved)
                    {
                        if (!Utility.StringEmpty(saveas))
                        {
                            returned = new char[2048];
                            // Each value is read with an empty default and written through
                            // unchanged, with no check that it has 30 fields; a broken entry is
                            // only caught later by Delete_Click.
                            size = NativeMethods.GetPrivateProfileString("Helmert3d", saveas, "", returned, (uint)2048, openFileDialog.FileName);
                            setting = new String(returned, 0, size);

                            Utility.SettingWrite("Helmert3d", saveas, setting);

                            // The count includes every non-empty name, whatever its value, so the
                            // message reports names read rather than valid sets.
                            count++;
                        }
                    }
                }

                MessageBox.Show(this.master, "Tuotu " + count.ToString() + " 3D-Helmert- tallennetta.", "Tuo", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                // The progress indicator is reset and the wait state ended only when a file was
                // chosen, matching the Wait(true) above.
                this.master.Progress.Percent(0);
                this.master.Progress.Wait(false);
            }
            openFileDialog.Dispose();

            // The list is refreshed even when the file dialog was cancelled.
            SaveListUpdate(null);
        }

        /// <summary>
        /// Writes every stored "Helmert3d" set into the "Helmert3d" section of a chosen .ini file
        /// and reports either the number written or a failure message.
        /// </summary>
        private void Export_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();

            saveFileDialog.Filter = "Asetustiedosto|*.ini";
            saveFileDialog.FilterIndex = 1;
            saveFileDialog.Title = "Vie";

            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                int count = 0;
                bool success = true;

                this.master.Progress.Wait(true);

                // A null name is used to read the list of stored names, which is split on the null
                // character just like the key list in Import_Click.
                string list = Utility.SettingRead("Helmert3d", null, null);

                if (!Utility.StringEmpty(list))
                {
                    String[] split = list.Split(new char[] { Convert.ToChar(0) });

                    foreach (String saveas in split)
                    {
                        if (!Utility.StringEmpty(saveas))
                        {
                            string setting = Utility.SettingRead("Helmert3d", saveas, null);
                            // Each write result is ANDed into success, so one failed write turns
                            // the final message into the failure text while the loop still tries
                            // the remaining names; count grows on every attempt, not only on
                            // successful ones.
                            success &= NativeMethods.WritePrivateProfileString("Helmert3d", saveas, setting, saveFileDialog.FileName);
                            count++;
                        }
                    }
                }

                this.master.Progress.Percent(0);

                if (success)
                    MessageBox.Show(this.master, "Viety " + count.ToString() + " 3D-Helmert- tallennetta.", "Vie", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                else
                    MessageBox.Show(this.master, "Tiedostoa " + saveFileDialog.FileName + " ei voi tallentaa.", "Vie", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                this.master.Progress.Wait(false);
            }
            saveFileDialog.Dispose();
        }
            
        /// <summary>
        /// Sets all 30 coordinate fields to zero, formatted in metres through NumberFormat, and
        /// then revalidates.
        /// </summary>
        private void Clear_Click(object sender, EventArgs e)
        {
            if (!CheckValidation())
                return;
            
            vdDocument document = this.master.Document;

            this.A1N.Text = Utility.NumberFormat(this.master, 0.0, Utility.NumberUnit.m);
            this.A1E.Text = Utility.NumberFormat(this.master, 0.0, Utility.NumberUnit.m);
            this.A1Z.Text = Utility.NumberFormat(this.master, 0.0, Utility.NumberUnit.m);
            this.B1N.Text = Utility.NumberFormat(this.master, 0.0, Utility.NumberUnit.m);
            this.B1E.Text = Utility.NumberFormat(this.master, 0.0, Utility.NumberUnit.m);
            this.B1Z.Text = Utility.NumberFormat(this.master, 0.0, Utility.NumberUnit.m);

            this.A2N.Text = Utility.NumberFormat(this.master, 0.0, Utility.NumberUnit.m);
            this.A2E.Text = Utility.NumberFormat(this.master, 0.0, Utility.NumberUnit.m);
            this.A2Z.Text = Utility.NumberFormat(this.master, 0.0, Utility.NumberUnit.m);
            this.B2N.Text = Utility.NumberFormat(this.master, 0.0, Utility.NumberUnit.m);
            this.B2E.Text = Utility.NumberFormat(this.master, 0.0, Utility.NumberUnit.m);
            this.B2Z.Text = Utility.NumberFormat(this.master, 0.0, Utility.NumberUnit.m);

            this.A3N.Text = Utility.NumberFormat(this.master, 0.0, Utility.NumberUnit.m);
            this.A3E.Text = Utility.NumberFormat(this.master, 0.0, Utility.NumberUnit.m);
            this.A3Z.Text = Utility.NumberFormat(this.master, 0.0, Utility.NumberUnit.m);
            this.B3N.Text = Utility.NumberFormat(this.master, 0.0, Utility.NumberUnit.m);
            this.B3E.Text = Utility.NumberFormat(this.master, 0.0, Utility.NumberUnit.m);
            this.B3Z.Text = Utility.NumberFormat(this.master, 0.0, Utility.NumberUnit.m);

            this.A4N.Text = Utility.NumberFormat(this.master, 0.0, Utility.NumberUnit.m);
            this.A4E.Text = Utility.NumberFormat(this.master, 0.0, Utility.NumberUnit.m);
            this.A4Z.Text = Utility.NumberFormat(this.master, 0.0, Utility.NumberUnit.m);
            this.B4N.Text = Utility.NumberFormat(this.master, 0.0, Utility.NumberUnit.m);
            this.B4E.Text = Utility.NumberFormat(this.master, 0.0, Utility.NumberUnit.m);
            this.B4Z.Text = Utility.NumberFormat(this.master, 0.0, Utility.NumberUnit.m);

            this.A5N.Text = Utility.NumberFormat(this.master, 0.0, Utility.NumberUnit.m);
            this.A5E.Text = Utility.NumberFormat(this.master, 0.0, Utility.NumberUnit.m);
            this.A5Z.Text = Utility.NumberFormat(this.master, 0.0, Utility.NumberUnit.m);
            this.B5N.Text = Utility.NumberFormat(this.master, 0.0, Utility.NumberUnit.m);
            this.B5E.Text = Utility.NumberFormat(this.master, 0.0, Utility.NumberUnit.m);
            this.B5Z.Text = Utility.NumberFormat(this.master, 0.0, Utility.NumberUnit.m);

            // After the Text changes, each Tag is set to the same string as its Text; Revert_Click
            // and ZeroHeights_Click do the same for the fields they change.
            this.A1N.Tag = this.A1N.Text; this.A1E.Tag = this.A1E.Text; this.A1Z.Tag = this.A1Z.Text;
            this.B1N.Tag = this.B1N.Text; this.B1E.Tag = this.B1E.Text; this.B1Z.Tag = this.B1Z.Text;

            this.A2N.Tag = this.A2N.Text; this.A2E.Tag = this.A2E.Text; this.A2Z.Tag = this.A2Z.Text;
            this.B2N.Tag = this.B2N.Text; this.B2E.Tag = this.B2E.Text; this.B2Z.Tag = this.B2Z.Text;

            this.A3N.Tag = this.A3N.Text; this.A3E.Tag = this.A3E.Text; this.A3Z.Tag = this.A3Z.Text;
            this.B3N.Tag = this.B3N.Text; this.B3E.Tag = this.B3E.Text; this.B3Z.Tag = this.B3Z.Text;

            this.A4N.Tag = this.A4N.Text; this.A4E.Tag = this.A4E.Text; this.A4Z.Tag = this.A4Z.Text;
            this.B4N.Tag = this.B4N.Text; this.B4E.Tag = this.B4E.Text; this.B4Z.Tag = this.B4Z.Text;

            this.A5N.Tag = this.A5N.Text; this.A5E.Tag = this.A5E.Text; this.A5Z.Tag = this.A5Z.Text;
            this.B5N.Tag = this.B5N.Text; this.B5E.Tag = this.B5E.Text; this.B5Z.Tag = this.B5Z.Text;
            
            this.changed = true;

            // Validation is run directly with a null sender and a fresh CancelEventArgs, because
            // setting Text in code does not raise a Validating event.
            Value_Validating(null, new CancelEventArgs());
        }

        /// <summary>
        /// Swaps the A and B values of each point, so the two sets trade places; for example A1N
        /// "100" and B1N "200" become A1N "200" and B1N "100".
        /// </summary>
        private void Revert_Click(object sender, EventArgs e)
        {
            if (!CheckValidation())
                return;

            // Each swap goes through tmp, because assigning B to A first would lose the A value.
            string tmp = "";

            tmp = A1N.Text;
            A1N.Text = B1N.Text;
            B1N.Text = tmp;

            tmp = A1E.Text;
            A1E.Text = B1E.Text;
            B1E.Text = tmp;

            tmp = A1Z.Text;
            A1Z.Text = B1Z.Text;
            B1Z.Text = tmp;

            tmp = A2N.Text;
            A2N.Text = B2N.Text;
            B2N.Text = tmp;

            tmp = A2E.Text;
            A2E.Text = B2E.Text;
            B2E.Text = tmp;

            tmp = A2Z.Text;
            A2Z.Text = B2Z.Text;
            B2Z.Text = tmp;

            tmp = A3N.Text;
            A3N.Text = B3N.Text;
            B3N.Text = tmp;

            tmp = A3E.Text;
            A3E.Text = B3E.Text;
            B3E.Text = tmp;

            tmp = A3Z.Text;
            A3Z.Text = B3Z.Text;
            B3Z.Text = tmp;

            tmp = A4N.Text;
            A4N.Text = B4N.Text;
            B4N.Text = tmp;

            tmp = A4E.Text;
            A4E.Text = B4E.Text;
            B4E.Text = tmp;

            tmp = A4Z.Text;
            A4Z.Text = B4Z.Text;
            B4Z.Text = tmp;

            tmp = A5N.Text;
            A5N.Text = B5N.Text;
            B5N.Text = tmp;

            tmp = A5E.Text;
            A5E.Text = B5E.Text;
            B5E.Text = tmp;

            tmp = A5Z.Text;
            A5Z.Text = B5Z.Text;
            B5Z.Text = tmp;

            // Tags are updated only after all 15 swaps, so they match the swapped texts.
            this.A1N.Tag = this.A1N.Text; this.A1E.Tag = this.A1E.Text; this.A1Z.Tag = this.A1Z.Text;
            this.B1N.Tag = this.B1N.Text; this.B1E.Tag = this.B1E.Text; this.B1Z.Tag = this.B1Z.Text;

            this.A2N.Tag = this.A2N.Text; this.A2E.Tag = this.A2E.Text; this.A2Z.Tag = this.A2Z.Text;
            this.B2N.Tag = this.B2N.Text; this.B2E.Tag = this.B2E.Text; this.B2Z.Tag = this.B2Z.Text;

            this.A3N.Tag = this.A3N.Text; this.A3E.Tag = this.A3E.Text; this.A3Z.Tag = this.A3Z.Text;
            this.B3N.Tag = this.B3N.Text; this.B3E.Tag = this.B3E.Text; this.B3Z.Tag = this.B3Z.Text;

            this.A4N.Tag = this.A4N.Text; this.A4E.Tag = this.A4E.Text; this.A4Z.Tag = this.A4Z.Text;
            this.B4N.Tag = this.B4N.Text; this.B4E.Tag = this.B4E.Text; this.B4Z.Tag = this.B4Z.Text;

            this.A5N.Tag = this.A5N.Text; this.A5E.Tag = this.A5E.Text; this.A5Z.Tag = this.A5Z.Text;
            this.B5N.Tag = this.B5N.Text; this.B5E.Tag = this.B5E.Text; this.B5Z.Tag = this.B5Z.Text;

            this.changed = true;

            Value_Validating(null, new CancelEventArgs());
        }

        /// <summary>
        /// Zeroes only the ten Z fields of both sets and leaves every N and E value as it is.
        /// </summary>
        private void ZeroHeights_Click(object sender, EventArgs e)
        {
            if (!CheckValidation())
                return;

            this.A1Z.Text = Utility.NumberFormat(this.master, 0.0, Utility.NumberUnit.m);
            this.B1Z.Text = Utility.NumberFormat(this.master, 0.0, Utility.NumberUnit.m);

            this.A2Z.Text = Utility.NumberFormat(this.master, 0.0, Utility.NumberUnit.m);
            this.B2Z.Text = Utility.NumberFormat(this.master, 0.0, Utility.NumberUnit.m);

            this.A3Z.Text = Utility.NumberFormat(this.master, 0.0, Utility.NumberUnit.m);
            this.B3Z.Text = Utility.NumberFormat(this.master, 0.0, Utility.NumberUnit.m);

            this.A4Z.Text = Utility.NumberFormat(this.master, 0.0, Utility.NumberUnit.m);
            this.B4Z.Text = Utility.NumberFormat(this.master, 0.0, Utility.NumberUnit.m);

            this.A5Z.Text = Utility.NumberFormat(this.master, 0.0, Utility.NumberUnit.m);
            this.B5Z.Text = Utility.NumberFormat(this.master, 0.0, Utility.NumberUnit.m);

            this.A1Z.Tag = this.A1Z.Text;
            this.B1Z.Tag = this.B1Z.Text;

            this.A2Z.Tag = this.A2Z.Text;
            this.B2Z.Tag = this.B2Z.Text;

            this.A3Z.Tag = this.A3Z.Text;
            this.B3Z.Tag = this.B3Z.Text;

            this.A4Z.Tag = this.A4Z.Text;
            this.B4Z.Tag = this.B4Z.Text;

            this.A5Z.Tag = this.A5Z.Text;
            this.B5Z.Tag = this.B5Z.Text;

            this.changed = true;

            Value_Validating(null, new CancelEventArgs());
        }

        /// <summary>
        /// Passes the pointsa points to PointsImportExportDialog and writes the points it returns
        /// into the B fields; unlike the other edit buttons it does not call CheckValidation first.
        /// </summary>
        private void FromCoordinateSystem_Click(object sender, EventArgs e)
        {
            // In millimetre drawings, coordinates are divided by 1000 before the dialog and
            // multiplied back afterwards, so the dialog always works in metres; for example y =
            // 2500000 becomes N = 2500.
            bool isMm = Utility.UnitIsMM(this.master.Document);

            // The array has one slot per active point; a slot whose pointsa entry is null stays
            // null.
            PointData.Point[] output = new PointData.Point[this.points];

            for (int i = 0; i < this.points; i++)
            {
                if (this.pointsa[i] != null)
                {
                    output[i] = new PointData.Point();
                    // N is taken from y and E from x, so the drawing's x/y axes are turned into
                    // east/north order here.
                    output[i].N = isMm ? this.pointsa[i].y / 1000.0 : this.pointsa[i].y;
                    output[i].E = isMm ? this.pointsa[i].x / 1000.0 : this.pointsa[i].x;
                    output[i].Z = isMm ? this.pointsa[i].z / 1000.0 : this.pointsa[i].z;
                }
            }

            // The array is passed by ref, so Execute may replace it; output.Length is used below
            // rather than this.points.
            PointsImportExportDialog.Execute(this.survey, ref output);
            
            if (isMm)
            {
                for (int i = 0; i < output.Length; i++)
                {
                    output[i].N *= 1000.0;
                    output[i].E *= 1000.0;
                    output[i].Z *= 1000.0;
                }
            }

            // A NaN coordinate is written as 0.0; the first two points are read without checking
            // this.points.
            this.B1N.Text = Utility.NumberFormat(this.master, Double.IsNaN(output[0].N) ? 0.0 : output[0].N, Utility.NumberUnit.m);
            this.B1E.Text = Utility.NumberFormat(this.master, Double.IsNaN(output[0].E) ? 0.0 : output[0].E, Utility.NumberUnit.m);
            this.B1Z.Text = Utility.NumberFormat(this.master, Double.IsNaN(output[0].Z) ? 0.0 : output[0].Z, Utility.NumberUnit.m);

            this.B2N.Text = Utility.NumberFormat(this.master, Double.IsNaN(output[1].N) ? 0.0 : output[1].N, Utility.NumberUnit.m);
            this.B2E.Text = Utility.NumberFormat(this.master, Double.IsNaN(output[1].E) ? 0.0 : output[1].E, Utility.NumberUnit.m);
            this.B2Z.Text = Utility.NumberFormat(this.master, Double.IsNaN(output[1].Z) ? 0.0 : output[1].Z, Utility.NumberUnit.m);

            // Points three to five are read only when this.points is at least that number;
            // otherwise their B fields are set to 0.0.
            this.B3N.Text = Utility.NumberFormat(this.master, this.points >= 3 && !Double.IsNaN(output[2].N) ? output[2].N : 0.0, Utility.NumberUnit.m);
            this.B3E.Text = Utility.NumberFormat(this.master, this.points >= 3 && !Double.IsNaN(output[2].E) ? output[2].E : 0.0, Utility.NumberUnit.m);
            this.B3Z.Text = Utility.NumberFormat(this.master, this.points >= 3 && !Double.IsNaN(output[2].Z) ? output[2].Z : 0.0, Utility.NumberUnit.m);

            this.B4N.Text = Utility.NumberFormat(this.master, this.points >= 4 && !Double.IsNaN(output[3].N) ? output[3].N : 0.0, Utility.NumberUnit.m);
            this.B4E.Text = Utility.NumberFormat(this.master, this.points >= 4 && !Double.IsNaN(output[3].E) ? output[3].E : 0.0, Utility.NumberUnit.m);
            this.B4Z.Text = Utility.NumberFormat(this.master, this.points >= 4 && !Double.IsNaN(output[3].Z) ? output[3].Z : 0.0, Utility.NumberUnit.m);

            this.B5N.Text = Utility.NumberFormat(this.master, this.points >= 5 && !Double.IsNaN(output[4].N) ? output[4].N : 0.0, Utility.NumberUnit.m);
            this.B5E.Text = Utility.NumberFormat(this.master, this.points >= 5 && !Double.IsNaN(output[4].E) ? output[4].E : 0.0, Utility.NumberUnit.m);
            this.B5Z.Text = Utility.NumberFormat(this.master, this.points >= 5 && !Double.IsNaN(output[4].Z) ? output[4].Z : 0.0, Utility.NumberUnit.m);

            // Only the B fields change, and they are marked changed and revalidated, with no Tag
            // update unlike the other fill buttons.
            this.changed = true;

            Value_Validating(null, new CancelEventArgs());
        }

        /// <summary>
        /// Closes with an OK result only when CheckValidation passes, so invalid fields keep the
        /// dialog open.
        /// </summary>
        private void OKButton_Click(object sender, EventArgs e)
        {
            if (!CheckValidation())
                return;

            this.DialogResult = DialogResult.OK;

            Close();
        }

        /// <summary>
        /// Disposes the components container, when there is one, before the base form releases its
        /// own resources; it does so only when disposing is true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
