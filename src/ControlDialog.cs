/*
 * Runs a modal WinForms dialog that compares measured control points against planned points in a
 * drawing and marks each match with two block inserts. Execute loads the last-used choices from
 * custom properties on layer "0", shows the dialog, and on OK reads both point sets, pairs each
 * control point with one plan point, and draws a plan marker and a deviation marker. It then
 * writes the choices back to the layer. While the dialog is open, the validation, key and click
 * handlers keep the three numeric fields, the toggle-button groups, the chosen files and formats,
 * and the OK button's enabled state consistent.
 */
using System;
using System.Windows.Forms;
using PointData = mm.PointData;
using UnknownSurveyPointFormatSettings = mm.UnknownSurveyPointFormatSettings;
using Utility = mm.Utility;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using System.Collections.Generic;


namespace mm
{
    internal class ControlDialog : System.Windows.Forms.Form
        {
            /// <summary>
            /// Owning main form; it supplies the drawing document, progress display and point size,
            /// and must be set before any validation runs.
            /// </summary>
            private MasterForm master;
            /// <summary>
            /// Point file format and parser settings for the plan file; Open_Click replaces them
            /// when a file is chosen, and Execute reads and saves them.
            /// </summary>
            private mm.PointData.Formats planformat;
            private mm.PointData.Formats controlformat;
            private mm.UnknownSurveyPointFormatSettings planformatsettings;
            private mm.UnknownSurveyPointFormatSettings controlformatsettings;

            private System.ComponentModel.IContainer components;
            private System.Windows.Forms.Button CloseButton;
            private System.Windows.Forms.Button OKButton;
            private System.Windows.Forms.TextBox JoinDistance;
            private System.Windows.Forms.TextBox TolHeight;
            private System.Windows.Forms.TextBox TolPlane;
            private System.Windows.Forms.TextBox ControlFile;
            private System.Windows.Forms.GroupBox ChartGroup;
            private ToolButton PlanImport;
            private ToolButton PlanCurrent;
            private ToolButton PlanOpen;
            private ToolButton ControlOpen;
            private ToolButton JoinNumber;
            private ToolButton JoinNearest;
            private System.Windows.Forms.Label JoinLabel;
            private System.Windows.Forms.Label PlaneLabel;
            private System.Windows.Forms.Label HeightLabel;
            private System.Windows.Forms.TableLayoutPanel PlanPanel;
            private ToolButton ControlLabelButton;
            private System.Windows.Forms.TableLayoutPanel JoinPanel;
            private System.Windows.Forms.TextBox PlanFile;
            private System.Windows.Forms.TableLayoutPanel ControlPanel;
            private System.Windows.Forms.TableLayoutPanel ChartPanel;
            private System.Windows.Forms.GroupBox ShowGroup;
            private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
            private ToolButton ShowByNEPlane;
            private ToolButton ShowByCoordinates;
            private ToolButton ShowByZ;

            /// <summary>
            /// Builds the controls only; Execute fills every value afterwards.
            /// </summary>
            public ControlDialog() : base() => this.InitializeComponent();
            // Actions



        public static bool Execute(SurveyCommands survey)
        {


            // Entry point: shows the dialog and returns true only when it was closed with OK.
            ControlDialog dialog = new ControlDialog();
            dialog.master = survey.Master;
            vdDocument doc = dialog.master.Document;

        
        

            // Layer "0" holds all dialog settings as custom properties between runs.
            vdLayer layer = doc.Layers.FindName("0");
            // MM_CTLIMP equal to 0, which is also the default, selects the drawing's current
            // points as the plan source.
            dialog.PlanCurrent.Checked = Utility.PropertyGet(layer, "MM_CTLIMP", 0) == 0;
            // Without existing points the current-points option cannot work, so it is unchecked
            // and disabled, which forces file import.
            if (!survey.PointsExists())
            {
                dialog.PlanCurrent.Checked = false;
                dialog.PlanCurrent.Enabled = false;
            }
            dialog.PlanImport.Checked = !dialog.PlanCurrent.Checked;
            dialog.PlanOpen.Enabled = dialog.PlanImport.Checked;
            dialog.PlanFile.Enabled = dialog.PlanImport.Checked;
            // Tag holds the full path and Text holds a shortened version that fits the box; later
            // code always reads the path from Tag.
            dialog.PlanFile.Tag = Utility.PropertyGet(layer, "MM_CTLFILA", "");
            dialog.PlanFile.Text = Utility.EllipsisText((string)dialog.PlanFile.Tag, dialog.PlanFile.Font, dialog.PlanFile.Size);
            // The stored format is used when present, otherwise the application's global
            // point-format setting.
            dialog.planformat = PointData.FormatFromValue(Utility.PropertyGet(layer, "MM_CTLFMTA", Utility.SettingRead("Mittaus", "Muoto", 0)));
  
            UnknownSurveyPointFormatSettings tsettings;
            bool tvalid;
            // Parser settings are stored as a string; they may come back null, which is why saving
            // writes an empty string in that case.
            UnknownSurveyPointFormatSettings.TryGetUnknownSurveyPointFormatSettings(Utility.PropertyGet(layer, "MM_CTLSTGA", ""), out tsettings, out tvalid);
            dialog.planformatsettings = tsettings;


            dialog.ControlFile.Tag = Utility.PropertyGet(layer, "MM_CTLFILB", "");
            dialog.ControlFile.Text = Utility.EllipsisText((string)dialog.ControlFile.Tag, dialog.ControlFile.Font, dialog.ControlFile.Size);
            dialog.controlformat = PointData.FormatFromValue(Utility.PropertyGet(layer, "MM_CTLFMTB", Utility.SettingRead("Mittaus", "Muoto", 0)));

            UnknownSurveyPointFormatSettings.TryGetUnknownSurveyPointFormatSettings(Utility.PropertyGet(layer, "MM_CTLSTGB", ""), out tsettings, out tvalid);
            dialog.controlformatsettings = tsettings;


            // MM_CTLNUM equal to 1, the default, selects pairing by point number; any other value
            // selects nearest-distance pairing.
            dialog.JoinNumber.Checked = Utility.PropertyGet(layer, "MM_CTLNUM", 1) == 1;
            dialog.JoinNearest.Checked = !dialog.JoinNumber.Checked;
            // Default maximum join distance is 100 in millimetre documents and 0.1 otherwise,
            // shown in the standard number format.
            dialog.JoinDistance.Text = Utility.NumberFormat(dialog.master, Utility.PropertyGet(layer, "MM_CTLDST", Utility.UnitIsMM(doc) ? 100.0 : 0.1), Utility.NumberUnit.mm);
            // Tag keeps the last accepted text so Escape can restore it.
            dialog.JoinDistance.Tag = dialog.JoinDistance.Text;
            dialog.JoinDistance.Enabled = dialog.JoinNearest.Checked;
            dialog.TolPlane.Text = Utility.NumberFormat(dialog.master, Utility.PropertyGet(layer, "MM_CTLPLN", 0.0), Utility.NumberUnit.mm);
            dialog.TolHeight.Text = Utility.NumberFormat(dialog.master, Utility.PropertyGet(layer, "MM_CTLHGT", 0.0), Utility.NumberUnit.mm);
            dialog.TolPlane.Tag = dialog.TolPlane.Text;
            dialog.TolHeight.Tag = dialog.TolHeight.Text;
            
            // MM_CTLCRD 1 is per-coordinate display and 0 is plane display; any other value falls
            // through to height-only display, matching the 2 written on save.
            int mode = Utility.PropertyGet(layer, "MM_CTLCRD", 1);
            dialog.ShowByCoordinates.Checked = mode == 1;
            dialog.ShowByNEPlane.Checked = mode == 0;
            dialog.ShowByZ.Checked = !dialog.ShowByCoordinates.Checked && !dialog.ShowByNEPlane.Checked;

            // A null sender validates all three fields at once and sets the initial OK state;
            // master must already be assigned because the handler reads master.Document.
            dialog.Value_Validating(null, new System.ComponentModel.CancelEventArgs());

            // Nothing below runs on Cancel; in that case the stored settings are left unchanged.
            bool retVal = dialog.ShowDialog(dialog.master) == DialogResult.OK;
            if (retVal)
            {
                // Piirtäminen

                int undo = Utility.UndoBegin(doc);
                int count = 0;

                dialog.master.Progress.Wait(true);

                // Ladataan suunnitelmapisteet ja tarkepisteet
                bool valid1, valid2;
                string info;
                PointData.Point[] suunnitelmapisteet;
                PointData.Point[] tarkepisteet = null;

                valid1 = false;
                valid2 = false;

                // The plan points come either from the chosen file, parsed with its format and
                // settings, or from the points already in the drawing.
                if (dialog.PlanImport.Checked)
                {
                    valid1 = PointData.PointsRead(dialog.master, (string)dialog.PlanFile.Tag, dialog.planformat, dialog.planformatsettings, out suunnitelmapisteet, out info);
                }
                else
                {
                    valid1 = SurveyCommands.ReadList(dialog.master, false, false, out suunnitelmapisteet);
                }

                if (!valid1)
                {
                    MessageBox.Show(dialog.master, "Pistetiedostoa " + (string)dialog.PlanFile.Tag + " ei voitu avata.", "Tarkkeet", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    // The control file is read only after the plan points loaded successfully, so
                    // at most one warning is shown.
                    valid2 = PointData.PointsRead(dialog.master, (string)dialog.ControlFile.Tag, dialog.controlformat, dialog.controlformatsettings, out tarkepisteet, out info);
                    if (!valid2)
                    {
                        MessageBox.Show(dialog.master, "Pistetiedostoa " + (string)dialog.ControlFile.Tag + " ei voitu avata.", "Tarkkeet", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }

                // Both point sets are required; otherwise nothing is drawn, but the settings are
                // still saved below.
                if (valid1 && valid2)
                {
                    int controlCount = tarkepisteet.Length, suunnitelmaCount = suunnitelmapisteet.Length;
                    // True when nearest-distance pairing is selected, false for pairing by number.
                    bool num = dialog.JoinNearest.Checked;
                    bool ne = dialog.ShowByNEPlane.Checked;
                    bool z = dialog.ShowByZ.Checked;
                    double dist = Utility.NumberValue(doc, dialog.JoinDistance.Text, Utility.NumberUnit.mm);
                    double plane = Utility.NumberValue(doc, dialog.TolPlane.Text, Utility.NumberUnit.mm);
                    double height = Utility.NumberValue(doc, dialog.TolHeight.Text, Utility.NumberUnit.mm);
                    // The main form's point size sets the X, Y and Z scale of every marker insert.
                    double scale = Utility.NumberValue(doc, dialog.master.PointSize.Text, Utility.NumberUnit.mm);
                    vdLayer layer1, layer2;
                    vdBlock block_mm_plan;
                    layer1 = null;
                    layer2 = null;
                    block_mm_plan = null;
                    // 22.5° and 45° in radians, used to sort the plan-to-control direction into
                    // eight compass sectors.
                    double c22d5 = Math.PI / 8.0;
                    double c45d = Math.PI / 4.0;

                    for (int j = 0; j < controlCount; j++)
                    {
                        dialog.master.Progress.Percent(Utility.Percent(j, controlCount));
                        gPoint pt = PointData.ToDrawingPoint(doc, tarkepisteet[j]);
                        // In nearest mode the search radius starts at the join distance, so only
                        // plan points strictly closer than it can match.
                        double level = dist;
                        bool found = false;
                        int nearest = 0;
                        for (int i = 0; i < suunnitelmaCount; i++)
                        {
                            // Plan points already paired with an earlier control point are
                            // skipped, so each plan point is used at most once. A control point
                            // whose best candidate is taken may pair with a farther one or stay
                            // unmatched.
                            if (suunnitelmapisteet[i].flag)
                                continue;
                            if (num)
                            {
                                // Distance is measured in the XY plane only; on an equal distance
                                // the earlier plan point is kept, because the test is strict.
                                double d = pt.Distance2D(PointData.ToDrawingPoint(doc, suunnitelmapisteet[i]));
                                if (d < level)
                                {
                                    nearest = i;
                                    level = d;
                                    found = true;
                                }
                            }
                            else if (Utility.StringEqual(suunnitelmapisteet[i].Number, tarkepisteet[j].Number))
                            {
                                nearest = i;
                                found = true;
                                break;
                            }
                        }
                        if (found)
                        {
                            suunnitelmapisteet[nearest].flag = true;
                            // Layers and the plan block are set up only when the first match is
                            // found, so a run with no matches creates none of them.
                            if (count == 0)
                            {
                                // Luodaan tasot ja muottipiste tarvittaessa ja asetetaan ne käyttöön

                                string name;

                                name = "_TARKE_SUUNNITELTU";
                                layer1 = doc.Layers.FindName(name);
                                // A missing or deleted layer is created or restored and given the
                                // line type, weight and colour of the same-named layer in the
                                // defaults document.
                                if (layer1 == null || layer1.Deleted)
                                {
                                    if (layer1 == null)
                                        layer1 = doc.Layers.Add(name);
                                    vdLayer rlayer = Program.Defaults.Document.Layers.FindName(name);
                                    layer1.Deleted = false;
                                    layer1.LineType = rlayer.LineType;
                                    layer1.LineWeight = rlayer.LineWeight;
                                    layer1.PenColor = rlayer.PenColor;
                                }
                                // The layer is thawed and unlocked so the new inserts can be added
                                // and are visible.
                                if (layer1.Frozen)
                                {
                                    layer1.Frozen = false;
                                    layer1.Update();
                                    layer1.Invalidate();
                                }
                                layer1.Lock = false;

                                name = "_TARKE_TOTEUTUNUT";
                                layer2 = doc.Layers.FindName(name);
                                if (layer2 == null || layer2.Deleted)
                                {
                                    if (layer2 == null)
                                        layer2 = doc.Layers.Add(name);
                                    vdLayer rlayer = Program.Defaults.Document.Layers.FindName(name);
                                    layer2.Deleted = false;
                                    layer2.LineType = rlayer.LineType;
                                    layer2.LineWeight = rlayer.LineWeight;
                                    layer2.PenColor = rlayer.PenColor;
                                }
                                if (layer2.Frozen)
                                {
                                    layer2.Frozen = false;
                                    layer2.Update();
                                    layer2.Invalidate();
                                }
                                layer2.Lock = false;

                                name = "MM_PLAN";
                                // The plan-marker block is copied from the defaults document if
                                // this drawing lacks it, and tagged MM_PLN.
                                block_mm_plan = doc.Blocks.FindName(name);
                                if (block_mm_plan == null)
                                {
                                    block_mm_plan = Program.Defaults.Document.Blocks.FindName(name);
                                    block_mm_plan = doc.Blocks.InsertCopyOf(block_mm_plan);
                                    Utility.PropertySet(block_mm_plan, "MM_PLN", 1);
                                }
                            }

                            // Poistetaan vanha tarkepiste
                            if (suunnitelmapisteet[nearest].Insert != null)
                            {
                                suunnitelmapisteet[nearest].Insert.Invalidate();
                                suunnitelmapisteet[nearest].Insert.Deleted = true;
                                suunnitelmapisteet[nearest].Insert.Update();
                                suunnitelmapisteet[nearest].Insert.Invalidate();
                            }

                            // Merkitään suunnitelmapiste
                            gPoint ipt = PointData.ToDrawingPoint(doc, suunnitelmapisteet[nearest]);
                            // The block is assigned before CreateDefaultAttributes so the insert
                            // gets that block's attribute tags.
                            vdInsert ins1 = new vdInsert();
                            ins1.SetUnRegisterDocument(doc);
                            ins1.setDocumentDefaults();
                            ins1.Layer = layer1;
                            ins1.Block = block_mm_plan;
                            ins1.CreateDefaultAttributes();
                            ins1.InsertionPoint = ipt;
                            ins1.Xscale = scale;
                            ins1.Yscale = scale;
                            ins1.Zscale = scale;
                            Utility.PropertySet(ins1, "MM_PLN", 1);
                            doc.ActiveLayOut.Entities.AddItem(ins1);
                            ins1.Update();
                            ins1.Invalidate();

                            // Lasketaan ohjearvot
                            string bname = "MM_REAL";
                            // Deviation texts default to "0" and are only replaced when the
                            // matching component is reported.
                            string mn = "0", me = "0", mne = "0", mz = "0";

                            // The plane and height-only display modes use blocks whose names begin
                            // with "MM_REAL_"; the per-coordinate mode uses "MM_REAL" followed
                            // directly by sign suffixes.
                            if (ne || z)
                                bname += "_";
                            // Deviations are control minus plan; an absolute value under 0.0001 is
                            // snapped to exactly zero so rounding noise does not count as a
                            // deviation.
                            double val_z = pt.z - ipt.z;
                            if (Math.Abs(val_z) < 0.0001)
                                val_z = 0.0;
                            double val_ne = Math.Abs(pt.Distance2D(ipt));
                            if (Math.Abs(val_ne) < 0.0001)
                                val_ne = 0.0;

                            // A plane deviation is reported only when the XY distance exceeds the
                            // plane tolerance; with a tolerance of 0, any non-zero distance is
                            // reported.
                            bool en = val_ne > plane;
                            bool nonzn = false;
                            bool nonze = false;
                            bool nonzne = false;
                            // Height is always reported in height-only mode; otherwise only when
                            // its absolute value exceeds the height tolerance.
                            bool nonzz = z || Math.Abs(val_z) > height;

                            if (en)
                            {
                                // North is the Y difference and east is the X difference. For
                                // example, N = -0.005 and E = 0.003 in per-coordinate mode give
                                // the block name "MM_REAL-N+E".
                                double val_n = pt.y - ipt.y;
                                double val_e = pt.x - ipt.x;
                                mn = Utility.NumberFormat(dialog.master, val_n, Utility.NumberUnit.mm);
                                me = Utility.NumberFormat(dialog.master, val_e, Utility.NumberUnit.mm);
                                nonzn = val_n != 0.0;
                                nonze = val_e != 0.0;

                                if (ne)
                                {
                                    mne = Utility.NumberFormat(dialog.master, val_ne, Utility.NumberUnit.mm);
                                    nonzne = val_ne != 0.0;

                                    // The direction from the plan point to the control point is
                                    // sorted into 45° sectors centred on E, NE, N and so on,
                                    // counter-clockwise. For example, 1.0 rad lies between π/8
                                    // (about 0.39) and 3π/8 (about 1.18), which gives "NE". Angles
                                    // from 15π/8 upward fall back to "E".
                                    Vector v = ipt.Direction(pt);
                                    double a = v.Angle2DDirection();
                                    if (a < c22d5)
                                        bname += "E";
                                    else if (a < c22d5 + c45d)
                                        bname += "NE";
                                    else if (a < c22d5 + 2.0 * c45d)
                                        bname += "N";
                                    else if (a < c22d5 + 3.0 * c45d)
                                        bname += "NW";
                                    else if (a < c22d5 + 4.0 * c45d)
                                        bname += "W";
                                    else if (a < c22d5 + 5.0 * c45d)
                                        bname += "SW";
                                    else if (a < c22d5 + 6.0 * c45d)
                                        bname += "S";
                                    else if (a < c22d5 + 7.0 * c45d)
                                        bname += "SE";
                                    else
                                        bname += "E";
                                }
                                else if (!z)
                                {
                                    // Only non-zero components add a suffix, so a purely northward
                                    // deviation gives "MM_REAL+N".
                                    if (nonzn)
                                        bname += val_n < 0.0 ? "-N" : "+N";
                                    if (nonze)
                                        bname += val_e < 0.0 ? "-E" : "+E";
                                }
                            }

                            // In plane mode this block always runs, so the height text is
                            // formatted even when it is within tolerance. If the plane deviation
                            // is also within tolerance, no direction is appended and the name
                            // stays "MM_REAL_".
                            if (nonzz || ne)
                            {
                                mz = Utility.NumberFormat(dialog.master, val_z, Utility.NumberUnit.mm);
                                // The flag is recomputed from the exact value, so a height past
                                // the tolerance check still needs a non-zero value to add a
                                // suffix.
                                nonzz = z || val_z != 0.0;
                                // In per-coordinate mode the height sign is appended, so the
                                // earlier example with a height of +0.002 above tolerance becomes
                                // "MM_REAL-N+E+Z".
                                if (!ne && !z && nonzz)
                                    bname += val_z < 0.0 ? "-Z" : "+Z";
                                else if (z)
                                {
                                    bname += "LEVEL";
                                }

                                // In plane and height-only modes the height text carries an
                                // explicit "+" when positive or "±" when zero; negative values
                                // keep the formatted text unchanged.
                                if (ne || z)
                                {
                                    if (val_z > 0.0)
                                        mz = "+" + mz;
                                    else if (val_z == 0.0)
                                        mz = "±" + mz;
                                }
                            }

                            // Merkitään tarkepiste
                            vdBlock block_mm_real = doc.Blocks.FindName(bname);
                            // The deviation block is copied from the defaults document the first
                            // time a given name is needed, and tagged MM_CTL.
                            if (block_mm_real == null)
                            {
                                block_mm_real = Program.Defaults.Document.Blocks.FindName(bname);
                                block_mm_real = doc.Blocks.InsertCopyOf(block_mm_real);
                                Utility.PropertySet(block_mm_real, "MM_CTL", 1);
                            }
                            vdInsert ins2 = new vdInsert();
                            ins2.SetUnRegisterDocument(doc);
                            ins2.setDocumentDefaults();
                            ins2.Layer = layer2;
                            ins2.Block = block_mm_real;
                            ins2.CreateDefaultAttributes();
                            ins2.InsertionPoint = pt;
                            ins2.Xscale = scale;
                            ins2.Yscale = scale;
                            ins2.Zscale = scale;
                            // Only the components flagged above are written; other attributes keep
                            // the values that CreateDefaultAttributes gave them.
                            if (nonzn)
                                AttribSet(ins2, "MM_DN", mn);
                            if (nonze)
                                AttribSet(ins2, "MM_DE", me);
                            if (nonzne)
                                AttribSet(ins2, "MM_DNE", mne);
                            // Height-only mode writes the height to MM_D; other modes write it to
                            // MM_DZ when it is reported.
                            if (z)
                                AttribSet(ins2, "MM_D", mz);
                            else if (nonzz || ne)
                                AttribSet(ins2, "MM_DZ", mz);
                            // The label shows the plan point's number, which in nearest mode may
                            // differ from the control point's own number.
                            AttribSet(ins2, "MM_NR", suunnitelmapisteet[nearest].Number);
                            Utility.PropertySet(ins2, "MM_CTL", 1);
                            doc.ActiveLayOut.Entities.AddItem(ins2);
                            ins2.Update();
                            ins2.Invalidate();

                            // Counts matched pairs; it drives the one-time layer setup and the
                            // final message.
                            count++;
                        }
                    }
                }

                // Luodaan asetukset

                Utility.PropertySet(layer, "MM_CTLIMP", dialog.PlanImport.Checked ? 1 : 0);
                // Settings are written back on every OK, even when reading a file failed, so the
                // next run starts from these choices.
                Utility.PropertySet(layer, "MM_CTLFILA", (string)dialog.PlanFile.Tag);
                Utility.PropertySet(layer, "MM_CTLFILB", (string)dialog.ControlFile.Tag);
                Utility.PropertySet(layer, "MM_CTLFMTA", (int)dialog.planformat);
                Utility.PropertySet(layer, "MM_CTLFMTB", (int)dialog.controlformat);
                Utility.PropertySet(layer, "MM_CTLSTGA", dialog.planformatsettings != null ? dialog.planformatsettings.GetSettingsValueString() : "");
                Utility.PropertySet(layer, "MM_CTLSTGB", dialog.controlformatsettings != null ? dialog.controlformatsettings.GetSettingsValueString() : "");
                Utility.PropertySet(layer, "MM_CTLNUM", dialog.JoinNumber.Checked ? 1 : 0);
                Utility.PropertySet(layer, "MM_CTLDST", Utility.NumberValue(doc, dialog.JoinDistance.Text, Utility.NumberUnit.mm));
                Utility.PropertySet(layer, "MM_CTLPLN", Utility.NumberValue(doc, dialog.TolPlane.Text, Utility.NumberUnit.mm));
                Utility.PropertySet(layer, "MM_CTLHGT", Utility.NumberValue(doc, dialog.TolHeight.Text, Utility.NumberUnit.mm));
                // Written as 1, 0 or 2 to match how Execute decodes MM_CTLCRD.
                Utility.PropertySet(layer, "MM_CTLCRD", dialog.ShowByCoordinates.Checked ? 1 : dialog.ShowByNEPlane.Checked ? 0 : 2);

                dialog.master.Progress.Wait(false);
                dialog.master.Progress.Percent(0);
                // Closes the undo step opened before drawing began.
                Utility.UndoEnd(doc, false, undo);

                System.Windows.Forms.MessageBox.Show(dialog.master,
                    "Tarkelaskettu " + count.ToString() + " mittapistettä.", "Tarkkeet",
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
            }

            // The dialog is created once per call and released here whether or not OK was pressed.
            dialog.Dispose();

            return retVal;
        }

        /// <summary>
        /// Sets an attribute's text by tag on an insert; if the block has no such tag, nothing
        /// happens.
        /// </summary>
        private static void AttribSet(vdInsert ins, string name, string value)
        {
            vdAttrib attrib = ins.Attributes.FindTagName(name);
            if (attrib != null)
            {
                attrib.Invalidate();
                attrib.ValueString = value;
                attrib.Update();
                attrib.Invalidate();
            }
        }

        // Validations

        private void Value_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Null when called to validate everything; otherwise the control being checked, which
            // Value_KeyDown, CheckValidation and the Validating event supply.
            Control control = sender as Control;

            // Values
            vdDocument doc = master.Document;
            e.Cancel = false;
            // OK is available only when a plan source exists, either a chosen file or current
            // points, and a control file has been chosen; numeric errors are caught separately by
            // CheckValidation.
            OKButton.Enabled = (!mm.Utility.StringEmpty((string)PlanFile.Tag) || PlanCurrent.Checked)
                && !mm.Utility.StringEmpty((string)ControlFile.Tag);

            bool valid;
            double value;
            // Each field is parsed in mm units, but only the field named by sender, or all fields
            // when sender is null, can cancel validation.
            valid = mm.Utility.NumberValidate(doc, JoinDistance.Text, out value, double.NaN, mm.Utility.NumberUnit.mm, false);
            if ((sender == null) || (sender == JoinDistance))
                e.Cancel |= !valid;
            // An accepted value is rewritten in the standard number format, so what is shown
            // matches what is later parsed, and kept in Tag for Escape.
            if (valid && (sender == JoinDistance))
                JoinDistance.Tag = JoinDistance.Text = mm.Utility.NumberFormat(master, value, mm.Utility.NumberUnit.mm);

            // Same parse, cancel and reformat rule for the plane tolerance.
            valid = mm.Utility.NumberValidate(doc, TolPlane.Text, out value, double.NaN, mm.Utility.NumberUnit.mm, false);
            if ((sender == null) || (sender == TolPlane))
                e.Cancel |= !valid;
            if (valid && (sender == TolPlane))
                TolPlane.Tag = TolPlane.Text = mm.Utility.NumberFormat(master, value, mm.Utility.NumberUnit.mm);

            // Same parse, cancel and reformat rule for the height tolerance.
            valid = mm.Utility.NumberValidate(doc, TolHeight.Text, out value, double.NaN, mm.Utility.NumberUnit.mm, false);
            if ((sender == null) || (sender == TolHeight))
                e.Cancel |= !valid;
            if (valid && (sender == TolHeight))
                TolHeight.Tag = TolHeight.Text = mm.Utility.NumberFormat(master, value, mm.Utility.NumberUnit.mm);
            
            // Update
            if (e.Cancel && (sender != null))
            {
                (control as TextBox).Focus();
                (control as TextBox).SelectAll();
                // Focus goes back to the rejected field with its text selected, but only for a
                // single-field check; the initial all-field call stays silent.
                mm.Utility.Beep();
            }
        }

        /// <summary>
        /// Treating Return and Escape as input keys sends them to the text box's KeyDown instead of
        /// triggering the form's OK or Cancel button.
        /// </summary>
        private void Value_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if ((e.KeyCode == Keys.Return) || (e.KeyCode == Keys.Escape))
                e.IsInputKey = true;
        }

        private void Value_KeyDown(object sender, KeyEventArgs e)
        {
            // Jokin näppäin painettu
            Control control = sender as Control;
            // Return commits the field by validating it in place without closing the dialog;
            // suppressing the key press stops it from also reaching the text box.
            if (e.KeyCode == Keys.Return)
            {
                Value_Validating(sender, new System.ComponentModel.CancelEventArgs(false));
                e.SuppressKeyPress = true;
            }
            else if (e.KeyCode == Keys.Escape)
            {
                // Escape restores the last accepted text from Tag and then validates it again.
                control.Text = control.Tag as string;
                e.SuppressKeyPress = true;
                Value_Validating(sender, new System.ComponentModel.CancelEventArgs());
            }
        }

        /// <summary>
        /// Validates whichever control has focus and returns false if its value is rejected; for a
        /// focused control that is not one of the three fields, it only refreshes the OK state.
        /// </summary>
        private bool CheckValidation()
        {
            if (ActiveControl != null)
            {
                System.ComponentModel.CancelEventArgs e = new System.ComponentModel.CancelEventArgs();
                Value_Validating(ActiveControl, e);
                return !e.Cancel;
            }
            return true;
        }

        /// <summary>
        /// The plan-source buttons have AutoCheck off, so this handler sets both states and enables
        /// the file controls only for import.
        /// </summary>
        private void PlanButtons_Click(object sender, System.EventArgs e)
        {
            // An invalid focused value blocks the switch until it is corrected.
            if (!CheckValidation())
                return;
            PlanImport.Checked = sender == PlanImport;
            PlanCurrent.Checked = !PlanImport.Checked;
            PlanFile.Enabled = PlanImport.Checked;
            PlanOpen.Enabled = PlanImport.Checked;
            // Runs again because changing the plan source can change whether OK is available.
            CheckValidation();
        }

        private void JoinButtons_Click(object sender, System.EventArgs e)
        {
            if (!CheckValidation())
                return;
            JoinNumber.Checked = sender == JoinNumber;
            JoinNearest.Checked = !JoinNumber.Checked;
            JoinDistance.Enabled = JoinNearest.Checked;
        }

        /// <summary>
        /// Exactly one display mode stays checked: the one that was clicked.
        /// </summary>
        private void ShowButtons_Click(object sender, System.EventArgs e)
        {
            if (!CheckValidation())
                return;
            ShowByCoordinates.Checked = sender == ShowByCoordinates;
            ShowByNEPlane.Checked = sender == ShowByNEPlane;
            ShowByZ.Checked = sender == ShowByZ;
        }

        /// <summary>
        /// Shared by both Open buttons; the sender decides whether the plan or control file, format
        /// and settings are updated.
        /// </summary>
        private void Open_Click(object sender, System.EventArgs e)
        {
            if (!CheckValidation())
                return;

            // Avataan pistetiedosto
            bool import = sender == PlanOpen;
            TextBox tbox = import ? PlanFile : ControlFile;
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Title = import ? "Suunnitelmapisteet" : "Tarkepisteet";
            // Create filter from supported point file types
            List<mm.PointData.Formats> formats = mm.PointData.GetDefaultFormatOrder(true);
            string filter = mm.PointData.GetPointFilter(formats);
            // Read user point formats and add to the filter string
            List<string> userPointFormats;
            string error;
            PointData.ReadUserFormats(out userPointFormats, out error);
            if (!string.IsNullOrEmpty(error))
                filter += error;

            dialog.Filter = filter;
            // The global default format is preselected; FilterIndex is 1-based, so list position p
            // becomes p + 1, and an unlisted format falls back to the first entry.
            mm.PointData.Formats format = mm.PointData.FormatFromValue(mm.Utility.SettingRead("Mittaus", "Muoto", 0));
            int ind = formats.IndexOf(format);
            dialog.FilterIndex = ind == -1 ? 1 : ind + 1;
            dialog.FileName = (string)tbox.Tag;

            bool valid = dialog.ShowDialog() == DialogResult.OK;
            if (valid)
            {
                string fileName = dialog.FileName;
                int index = dialog.FilterIndex;
                // Filter entries past the built-in list are user formats. For example, with 5
                // built-in formats, index 7 gives user format 7 - 5 - 1 = 1, the second one.
                format = index > formats.Count ? mm.PointData.Formats.User : formats[index - 1];

                int formatIndex = -1;
                if (format == PointData.Formats.User)
                {
                    formatIndex = index - formats.Count - 1;
                }
                string userFormat = format == PointData.Formats.User ? userPointFormats[formatIndex] : null;
                UnknownSurveyPointFormatSettings settings;
                bool cancel;

                settings = mm.PointData.GetUnknownPointFormatSettings(master, format, fileName, userFormat, out cancel);
                bool[] required;

                // A known built-in format is accepted as is; an unknown or user format is accepted
                // only with valid parser settings. If it is rejected, the previous file and format
                // stay.
                valid = format != mm.PointData.Formats.Unknown && format != mm.PointData.Formats.User || (settings != null && settings.IsValid(out required));
                if (valid)
                {
                    tbox.Tag = dialog.FileName;
                    tbox.Text = mm.Utility.EllipsisText(dialog.FileName, tbox.Font, PlanFile.ClientSize);
                    if (import)
                    {
                        planformat = format;
                        planformatsettings = settings;
                    }
                    else
                    {
                        controlformat = format;
                        controlformatsettings = settings;
                    }
                }
            }
            dialog.Dispose();
            // Refreshes OK now that a file may have been set.
            CheckValidation();
        }

        /// <summary>
        /// The dialog closes with OK only if the focused field's value is acceptable.
        /// </summary>
        private void OKButton_Click(object sender, System.EventArgs e)
        {
            if (CheckValidation())
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out five group boxes of table panels. Only the three numeric text boxes get the key
        /// and Validating handlers. The toggle buttons have AutoCheck off, so their click handlers
        /// decide which one is checked, and OK and Cancel are the form's accept and cancel buttons.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.GroupBox joinGroup;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ControlDialog));
            this.JoinPanel = new System.Windows.Forms.TableLayoutPanel();
            this.JoinDistance = new System.Windows.Forms.TextBox();
            this.JoinNumber = new ToolButton();
            this.JoinLabel = new System.Windows.Forms.Label();
            this.JoinNearest = new ToolButton();
            this.PlanPanel = new System.Windows.Forms.TableLayoutPanel();
            this.PlanFile = new System.Windows.Forms.TextBox();
            this.PlanOpen = new ToolButton();
            this.PlanCurrent = new ToolButton();
            this.PlanImport = new ToolButton();
            this.ControlPanel = new System.Windows.Forms.TableLayoutPanel();
            this.ControlOpen = new ToolButton();
            this.ControlFile = new System.Windows.Forms.TextBox();
            this.ControlLabelButton = new ToolButton();
            this.ChartGroup = new System.Windows.Forms.GroupBox();
            this.ChartPanel = new System.Windows.Forms.TableLayoutPanel();
            this.TolHeight = new System.Windows.Forms.TextBox();
            this.HeightLabel = new System.Windows.Forms.Label();
            this.PlaneLabel = new System.Windows.Forms.Label();
            this.TolPlane = new System.Windows.Forms.TextBox();
            this.CloseButton = new System.Windows.Forms.Button();
            this.OKButton = new System.Windows.Forms.Button();
            this.ShowGroup = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.ShowByZ = new ToolButton();
            this.ShowByNEPlane = new ToolButton();
            this.ShowByCoordinates = new ToolButton();
            joinGroup = new System.Windows.Forms.GroupBox();
            System.Windows.Forms.GroupBox planGroup = new System.Windows.Forms.GroupBox();
            System.Windows.Forms.GroupBox controlGroup = new System.Windows.Forms.GroupBox();
            joinGroup.SuspendLayout();
            this.JoinPanel.SuspendLayout();
            planGroup.SuspendLayout();
            this.PlanPanel.SuspendLayout();
            controlGroup.SuspendLayout();
            this.ControlPanel.SuspendLayout();
            this.ChartGroup.SuspendLayout();
            this.ChartPanel.SuspendLayout();
            this.ShowGroup.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // JoinGroup
            // 
            joinGroup.Controls.Add(this.JoinPanel);
            joinGroup.ForeColor = System.Drawing.SystemColors.GrayText;
            joinGroup.Location = new System.Drawing.Point(16, 162);
            joinGroup.Name = "JoinGroup";
            joinGroup.Size = new System.Drawing.Size(440, 82);
            joinGroup.TabIndex = 28;
            joinGroup.TabStop = false;
            joinGroup.Text = "Yhdistä pisteet";
            // 
            // JoinPanel
            // 
            this.JoinPanel.ColumnCount = 7;
            this.JoinPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 125F));
            this.JoinPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.JoinPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 72F));
            this.JoinPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            this.JoinPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.JoinPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 72F));
            this.JoinPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.JoinPanel.Controls.Add(this.JoinDistance, 5, 2);
            this.JoinPanel.Controls.Add(this.JoinNumber, 0, 0);
            this.JoinPanel.Controls.Add(this.JoinLabel, 3, 2);
            this.JoinPanel.Controls.Add(this.JoinNearest, 0, 2);
            this.JoinPanel.Location = new System.Drawing.Point(9, 20);
            this.JoinPanel.Name = "JoinPanel";
            this.JoinPanel.RowCount = 4;
            this.JoinPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.JoinPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.JoinPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.JoinPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.JoinPanel.Size = new System.Drawing.Size(426, 59);
            this.JoinPanel.TabIndex = 31;
            // 
            // JoinDistance
            // 
            this.JoinDistance.Dock = System.Windows.Forms.DockStyle.Fill;
            this.JoinDistance.Location = new System.Drawing.Point(349, 29);
            this.JoinDistance.Margin = new System.Windows.Forms.Padding(0);
            this.JoinDistance.MinimumSize = new System.Drawing.Size(4, 21);
            this.JoinDistance.Name = "JoinDistance";
            this.JoinDistance.Size = new System.Drawing.Size(72, 23);
            this.JoinDistance.TabIndex = 15;
            this.JoinDistance.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.JoinDistance.WordWrap = false;
            this.JoinDistance.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Value_KeyDown);
            this.JoinDistance.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.Value_PreviewKeyDown);
            this.JoinDistance.Validating += new System.ComponentModel.CancelEventHandler(this.Value_Validating);
            // 
            // JoinNumber
            // 
            this.JoinNumber.Appearance = System.Windows.Forms.Appearance.Button;
            this.JoinNumber.AutoCheck = false;
            this.JoinPanel.SetColumnSpan(this.JoinNumber, 3);
            this.JoinNumber.Dock = System.Windows.Forms.DockStyle.Left;
            this.JoinNumber.FlatAppearance.BorderSize = 0;
            this.JoinNumber.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(190, 205, 225);
            this.JoinNumber.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(190, 205, 225);
            this.JoinNumber.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(205, 220, 240);
            this.JoinNumber.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.JoinNumber.ForeColor = System.Drawing.SystemColors.ControlText;
            this.JoinNumber.Image = ((System.Drawing.Image)(resources.GetObject("JoinNumber.Image")));
            this.JoinNumber.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.JoinNumber.Location = new System.Drawing.Point(0, 0);
            this.JoinNumber.Margin = new System.Windows.Forms.Padding(0);
            this.JoinNumber.Name = "JoinNumber";
            this.JoinNumber.Size = new System.Drawing.Size(161, 23);
            this.JoinNumber.TabIndex = 12;
            this.JoinNumber.TabStop = false;
            this.JoinNumber.Text = "      Samalla pistenumerolla";
            this.JoinNumber.Click += new System.EventHandler(this.JoinButtons_Click);
            // 
            // JoinLabel
            // 
            this.JoinLabel.AutoSize = true;
            this.JoinLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.JoinLabel.ForeColor = System.Drawing.SystemColors.GrayText;
            this.JoinLabel.Location = new System.Drawing.Point(198, 29);
            this.JoinLabel.Margin = new System.Windows.Forms.Padding(0);
            this.JoinLabel.Name = "JoinLabel";
            this.JoinLabel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.JoinLabel.Size = new System.Drawing.Size(150, 23);
            this.JoinLabel.TabIndex = 14;
            this.JoinLabel.Text = "Enimmäisetäisyys (mm)";
            this.JoinLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // JoinNearest
            // 
            this.JoinNearest.Appearance = System.Windows.Forms.Appearance.Button;
            this.JoinNearest.AutoCheck = false;
            this.JoinPanel.SetColumnSpan(this.JoinNearest, 3);
            this.JoinNearest.Dock = System.Windows.Forms.DockStyle.Left;
            this.JoinNearest.FlatAppearance.BorderSize = 0;
            this.JoinNearest.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(190, 205, 225);
            this.JoinNearest.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(190, 205, 225);
            this.JoinNearest.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(205, 220, 240);
            this.JoinNearest.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.JoinNearest.ForeColor = System.Drawing.SystemColors.ControlText;
            this.JoinNearest.Image = ((System.Drawing.Image)(resources.GetObject("JoinNearest.Image")));
            this.JoinNearest.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.JoinNearest.Location = new System.Drawing.Point(0, 29);
            this.JoinNearest.Margin = new System.Windows.Forms.Padding(0);
            this.JoinNearest.Name = "JoinNearest";
            this.JoinNearest.Size = new System.Drawing.Size(159, 23);
            this.JoinNearest.TabIndex = 13;
            this.JoinNearest.TabStop = false;
            this.JoinNearest.Text = "      Lyhimmällä etäisyydellä";
            this.JoinNearest.Click += new System.EventHandler(this.JoinButtons_Click);
            // 
            // PlanGroup
            // 
            planGroup.Controls.Add(this.PlanPanel);
            planGroup.ForeColor = System.Drawing.SystemColors.GrayText;
            planGroup.Location = new System.Drawing.Point(16, 13);
            planGroup.Name = "PlanGroup";
            planGroup.Size = new System.Drawing.Size(440, 82);
            planGroup.TabIndex = 26;
            planGroup.TabStop = false;
            planGroup.Text = "Suunnitelmapisteet";
            // 
            // PlanPanel
            // 
            this.PlanPanel.ColumnCount = 7;
            this.PlanPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 125F));
            this.PlanPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.PlanPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 72F));
            this.PlanPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            this.PlanPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.PlanPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 72F));
            this.PlanPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.PlanPanel.Controls.Add(this.PlanFile, 2, 2);
            this.PlanPanel.Controls.Add(this.PlanOpen, 5, 2);
            this.PlanPanel.Controls.Add(this.PlanCurrent, 0, 0);
            this.PlanPanel.Controls.Add(this.PlanImport, 0, 2);
            this.PlanPanel.Location = new System.Drawing.Point(9, 20);
            this.PlanPanel.Name = "PlanPanel";
            this.PlanPanel.RowCount = 4;
            this.PlanPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.PlanPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.PlanPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.PlanPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.PlanPanel.Size = new System.Drawing.Size(426, 58);
            this.PlanPanel.TabIndex = 30;
            // 
            // PlanFile
            // 
            this.PlanPanel.SetColumnSpan(this.PlanFile, 2);
            this.PlanFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PlanFile.Location = new System.Drawing.Point(126, 29);
            this.PlanFile.Margin = new System.Windows.Forms.Padding(0);
            this.PlanFile.MinimumSize = new System.Drawing.Size(4, 21);
            this.PlanFile.Name = "PlanFile";
            this.PlanFile.ReadOnly = true;
            this.PlanFile.Size = new System.Drawing.Size(222, 23);
            this.PlanFile.TabIndex = 32;
            this.PlanFile.WordWrap = false;
            // 
            // PlanOpen
            // 
            this.PlanOpen.Appearance = System.Windows.Forms.Appearance.Button;
            this.PlanOpen.AutoCheck = false;
            this.PlanOpen.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PlanOpen.FlatAppearance.BorderSize = 0;
            this.PlanOpen.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(190, 205, 225);
            this.PlanOpen.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(190, 205, 225);
            this.PlanOpen.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(205, 220, 240);
            this.PlanOpen.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.PlanOpen.ForeColor = System.Drawing.SystemColors.ControlText;
            this.PlanOpen.Image = ((System.Drawing.Image)(resources.GetObject("PlanOpen.Image")));
            this.PlanOpen.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.PlanOpen.Location = new System.Drawing.Point(349, 29);
            this.PlanOpen.Margin = new System.Windows.Forms.Padding(0);
            this.PlanOpen.Name = "PlanOpen";
            this.PlanOpen.Size = new System.Drawing.Size(72, 23);
            this.PlanOpen.TabIndex = 5;
            this.PlanOpen.TabStop = false;
            this.PlanOpen.Text = "      Avaa…";
            this.PlanOpen.Click += new System.EventHandler(this.Open_Click);
            // 
            // PlanCurrent
            // 
            this.PlanCurrent.Appearance = System.Windows.Forms.Appearance.Button;
            this.PlanCurrent.AutoCheck = false;
            this.PlanPanel.SetColumnSpan(this.PlanCurrent, 3);
            this.PlanCurrent.Dock = System.Windows.Forms.DockStyle.Left;
            this.PlanCurrent.FlatAppearance.BorderSize = 0;
            this.PlanCurrent.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(190, 205, 225);
            this.PlanCurrent.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(190, 205, 225);
            this.PlanCurrent.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(205, 220, 240);
            this.PlanCurrent.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.PlanCurrent.ForeColor = System.Drawing.SystemColors.ControlText;
            this.PlanCurrent.Image = ((System.Drawing.Image)(resources.GetObject("PlanCurrent.Image")));
            this.PlanCurrent.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.PlanCurrent.Location = new System.Drawing.Point(0, 0);
            this.PlanCurrent.Margin = new System.Windows.Forms.Padding(0);
            this.PlanCurrent.Name = "PlanCurrent";
            this.PlanCurrent.Size = new System.Drawing.Size(150, 23);
            this.PlanCurrent.TabIndex = 3;
            this.PlanCurrent.TabStop = false;
            this.PlanCurrent.Text = "      Käytä nykyisiä pisteitä";
            this.PlanCurrent.Click += new System.EventHandler(this.PlanButtons_Click);
            // 
            // PlanImport
            // 
            this.PlanImport.Appearance = System.Windows.Forms.Appearance.Button;
            this.PlanImport.AutoCheck = false;
            this.PlanImport.Dock = System.Windows.Forms.DockStyle.Left;
            this.PlanImport.FlatAppearance.BorderSize = 0;
            this.PlanImport.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(190, 205, 225);
            this.PlanImport.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(190, 205, 225);
            this.PlanImport.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(205, 220, 240);
            this.PlanImport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.PlanImport.ForeColor = System.Drawing.SystemColors.ControlText;
            this.PlanImport.Image = ((System.Drawing.Image)(resources.GetObject("PlanImport.Image")));
            this.PlanImport.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.PlanImport.Location = new System.Drawing.Point(0, 29);
            this.PlanImport.Margin = new System.Windows.Forms.Padding(0);
            this.PlanImport.Name = "PlanImport";
            this.PlanImport.Size = new System.Drawing.Size(115, 23);
            this.PlanImport.TabIndex = 2;
            this.PlanImport.TabStop = false;
            this.PlanImport.Text = "      Tuo tiedostosta";
            this.PlanImport.Click += new System.EventHandler(this.PlanButtons_Click);
            // 
            // ControlGroup
            // 
            controlGroup.Controls.Add(this.ControlPanel);
            controlGroup.ForeColor = System.Drawing.SystemColors.GrayText;
            controlGroup.Location = new System.Drawing.Point(16, 102);
            controlGroup.Name = "ControlGroup";
            controlGroup.Size = new System.Drawing.Size(440, 53);
            controlGroup.TabIndex = 27;
            controlGroup.TabStop = false;
            controlGroup.Text = "Tarkepisteet";
            // 
            // ControlPanel
            // 
            this.ControlPanel.ColumnCount = 7;
            this.ControlPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 125F));
            this.ControlPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.ControlPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 72F));
            this.ControlPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            this.ControlPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.ControlPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 72F));
            this.ControlPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.ControlPanel.Controls.Add(this.ControlOpen, 5, 0);
            this.ControlPanel.Controls.Add(this.ControlFile, 2, 0);
            this.ControlPanel.Controls.Add(this.ControlLabelButton, 0, 0);
            this.ControlPanel.Location = new System.Drawing.Point(9, 20);
            this.ControlPanel.Name = "ControlPanel";
            this.ControlPanel.RowCount = 2;
            this.ControlPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.ControlPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.ControlPanel.Size = new System.Drawing.Size(426, 30);
            this.ControlPanel.TabIndex = 32;
            // 
            // ControlOpen
            // 
            this.ControlOpen.Appearance = System.Windows.Forms.Appearance.Button;
            this.ControlOpen.AutoCheck = false;
            this.ControlOpen.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ControlOpen.FlatAppearance.BorderSize = 0;
            this.ControlOpen.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(190, 205, 225);
            this.ControlOpen.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(190, 205, 225);
            this.ControlOpen.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(205, 220, 240);
            this.ControlOpen.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ControlOpen.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ControlOpen.Image = ((System.Drawing.Image)(resources.GetObject("ControlOpen.Image")));
            this.ControlOpen.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ControlOpen.Location = new System.Drawing.Point(349, 0);
            this.ControlOpen.Margin = new System.Windows.Forms.Padding(0);
            this.ControlOpen.Name = "ControlOpen";
            this.ControlOpen.Size = new System.Drawing.Size(72, 23);
            this.ControlOpen.TabIndex = 11;
            this.ControlOpen.TabStop = false;
            this.ControlOpen.Text = "      Avaa…";
            this.ControlOpen.Click += new System.EventHandler(this.Open_Click);
            // 
            // ControlFile
            // 
            this.ControlPanel.SetColumnSpan(this.ControlFile, 2);
            this.ControlFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ControlFile.Location = new System.Drawing.Point(126, 0);
            this.ControlFile.Margin = new System.Windows.Forms.Padding(0);
            this.ControlFile.MinimumSize = new System.Drawing.Size(4, 21);
            this.ControlFile.Name = "ControlFile";
            this.ControlFile.ReadOnly = true;
            this.ControlFile.Size = new System.Drawing.Size(222, 23);
            this.ControlFile.TabIndex = 10;
            this.ControlFile.WordWrap = false;
            // 
            // ControlLabelButton
            // 
            this.ControlLabelButton.Appearance = System.Windows.Forms.Appearance.Button;
            this.ControlLabelButton.AutoCheck = false;
            this.ControlLabelButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ControlLabelButton.Enabled = false;
            this.ControlLabelButton.FlatAppearance.BorderSize = 0;
            this.ControlLabelButton.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(190, 205, 225);
            this.ControlLabelButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(190, 205, 225);
            this.ControlLabelButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(205, 220, 240);
            this.ControlLabelButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ControlLabelButton.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ControlLabelButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ControlLabelButton.Location = new System.Drawing.Point(0, 0);
            this.ControlLabelButton.Margin = new System.Windows.Forms.Padding(0);
            this.ControlLabelButton.Name = "ControlLabelButton";
            this.ControlLabelButton.Size = new System.Drawing.Size(125, 23);
            this.ControlLabelButton.TabIndex = 31;
            this.ControlLabelButton.TabStop = false;
            this.ControlLabelButton.Text = "      Tuo tiedostosta";
            // 
            // ChartGroup
            // 
            this.ChartGroup.Controls.Add(this.ChartPanel);
            this.ChartGroup.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ChartGroup.Location = new System.Drawing.Point(16, 251);
            this.ChartGroup.Name = "ChartGroup";
            this.ChartGroup.Size = new System.Drawing.Size(440, 53);
            this.ChartGroup.TabIndex = 29;
            this.ChartGroup.TabStop = false;
            this.ChartGroup.Text = "Merkitse poikkeamat";
            // 
            // ChartPanel
            // 
            this.ChartPanel.ColumnCount = 7;
            this.ChartPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 125F));
            this.ChartPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.ChartPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 72F));
            this.ChartPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            this.ChartPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.ChartPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 72F));
            this.ChartPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.ChartPanel.Controls.Add(this.TolHeight, 5, 0);
            this.ChartPanel.Controls.Add(this.HeightLabel, 3, 0);
            this.ChartPanel.Controls.Add(this.PlaneLabel, 0, 0);
            this.ChartPanel.Controls.Add(this.TolPlane, 2, 0);
            this.ChartPanel.Location = new System.Drawing.Point(9, 20);
            this.ChartPanel.Name = "ChartPanel";
            this.ChartPanel.RowCount = 2;
            this.ChartPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.ChartPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.ChartPanel.Size = new System.Drawing.Size(426, 30);
            this.ChartPanel.TabIndex = 32;
            // 
            // TolHeight
            // 
            this.TolHeight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TolHeight.Location = new System.Drawing.Point(349, 0);
            this.TolHeight.Margin = new System.Windows.Forms.Padding(0);
            this.TolHeight.MinimumSize = new System.Drawing.Size(4, 21);
            this.TolHeight.Name = "TolHeight";
            this.TolHeight.Size = new System.Drawing.Size(72, 23);
            this.TolHeight.TabIndex = 25;
            this.TolHeight.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.TolHeight.WordWrap = false;
            this.TolHeight.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Value_KeyDown);
            this.TolHeight.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.Value_PreviewKeyDown);
            this.TolHeight.Validating += new System.ComponentModel.CancelEventHandler(this.Value_Validating);
            // 
            // HeightLabel
            // 
            this.HeightLabel.AutoSize = true;
            this.HeightLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.HeightLabel.ForeColor = System.Drawing.SystemColors.GrayText;
            this.HeightLabel.Location = new System.Drawing.Point(198, 0);
            this.HeightLabel.Margin = new System.Windows.Forms.Padding(0);
            this.HeightLabel.Name = "HeightLabel";
            this.HeightLabel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.HeightLabel.Size = new System.Drawing.Size(150, 23);
            this.HeightLabel.TabIndex = 21;
            this.HeightLabel.Text = "Korkotoleranssi (mm)";
            this.HeightLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // PlaneLabel
            // 
            this.PlaneLabel.AutoSize = true;
            this.PlaneLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PlaneLabel.ForeColor = System.Drawing.SystemColors.GrayText;
            this.PlaneLabel.Location = new System.Drawing.Point(0, 0);
            this.PlaneLabel.Margin = new System.Windows.Forms.Padding(0);
            this.PlaneLabel.Name = "PlaneLabel";
            this.PlaneLabel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.PlaneLabel.Size = new System.Drawing.Size(125, 23);
            this.PlaneLabel.TabIndex = 16;
            this.PlaneLabel.Text = "Tasotoleranssi (mm)";
            this.PlaneLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // TolPlane
            // 
            this.TolPlane.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TolPlane.Location = new System.Drawing.Point(126, 0);
            this.TolPlane.Margin = new System.Windows.Forms.Padding(0);
            this.TolPlane.MinimumSize = new System.Drawing.Size(4, 21);
            this.TolPlane.Name = "TolPlane";
            this.TolPlane.Size = new System.Drawing.Size(72, 23);
            this.TolPlane.TabIndex = 20;
            this.TolPlane.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.TolPlane.WordWrap = false;
            this.TolPlane.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Value_KeyDown);
            this.TolPlane.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.Value_PreviewKeyDown);
            this.TolPlane.Validating += new System.ComponentModel.CancelEventHandler(this.Value_Validating);
            // 
            // CloseButton
            // 
            this.CloseButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CloseButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.CloseButton.Location = new System.Drawing.Point(379, 436);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new System.Drawing.Size(78, 25);
            this.CloseButton.TabIndex = 1;
            this.CloseButton.Text = "&Peruuta";
            this.CloseButton.UseVisualStyleBackColor = true;
            // 
            // OKButton
            // 
            this.OKButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.OKButton.Location = new System.Drawing.Point(295, 436);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(78, 25);
            this.OKButton.TabIndex = 0;
            this.OKButton.Text = "OK";
            this.OKButton.UseVisualStyleBackColor = true;
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // ShowGroup
            // 
            this.ShowGroup.Controls.Add(this.tableLayoutPanel1);
            this.ShowGroup.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ShowGroup.Location = new System.Drawing.Point(16, 311);
            this.ShowGroup.Name = "ShowGroup";
            this.ShowGroup.Size = new System.Drawing.Size(440, 111);
            this.ShowGroup.TabIndex = 30;
            this.ShowGroup.TabStop = false;
            this.ShowGroup.Text = "Esitystapa";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 198F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 149F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.tableLayoutPanel1.Controls.Add(this.ShowByZ, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.ShowByCoordinates, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.ShowByNEPlane, 0, 2);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(9, 19);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 6;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(425, 86);
            this.tableLayoutPanel1.TabIndex = 31;
            // 
            // ShowByZ
            // 
            this.ShowByZ.Appearance = System.Windows.Forms.Appearance.Button;
            this.ShowByZ.AutoCheck = false;
            this.ShowByZ.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ShowByZ.FlatAppearance.BorderSize = 0;
            this.ShowByZ.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(190, 205, 225);
            this.ShowByZ.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(190, 205, 225);
            this.ShowByZ.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(205, 220, 240);
            this.ShowByZ.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ShowByZ.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ShowByZ.Image = ((System.Drawing.Image)(resources.GetObject("ShowByZ.Image")));
            this.ShowByZ.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ShowByZ.Location = new System.Drawing.Point(0, 58);
            this.ShowByZ.Margin = new System.Windows.Forms.Padding(0);
            this.ShowByZ.Name = "ShowByZ";
            this.ShowByZ.Size = new System.Drawing.Size(198, 23);
            this.ShowByZ.TabIndex = 32;
            this.ShowByZ.TabStop = false;
            this.ShowByZ.Text = "      Ainoastaan korkopoikkeamat";
            this.ShowByZ.Click += new System.EventHandler(this.ShowButtons_Click);
            // 
            // ShowByNEPlane
            // 
            this.ShowByNEPlane.Appearance = System.Windows.Forms.Appearance.Button;
            this.ShowByNEPlane.AutoCheck = false;
            this.ShowByNEPlane.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ShowByNEPlane.FlatAppearance.BorderSize = 0;
            this.ShowByNEPlane.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(190, 205, 225);
            this.ShowByNEPlane.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(190, 205, 225);
            this.ShowByNEPlane.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(205, 220, 240);
            this.ShowByNEPlane.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ShowByNEPlane.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ShowByNEPlane.Image = ((System.Drawing.Image)(resources.GetObject("ShowByNEPlane.Image")));
            this.ShowByNEPlane.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ShowByNEPlane.Location = new System.Drawing.Point(0, 29);
            this.ShowByNEPlane.Margin = new System.Windows.Forms.Padding(0);
            this.ShowByNEPlane.Name = "ShowByNEPlane";
            this.ShowByNEPlane.Size = new System.Drawing.Size(198, 23);
            this.ShowByNEPlane.TabIndex = 32;
            this.ShowByNEPlane.TabStop = false;
            this.ShowByNEPlane.Text = "      Poikkeamat tasossa";
            this.ShowByNEPlane.Click += new System.EventHandler(this.ShowButtons_Click);
            // 
            // ShowByCoordinates
            // 
            this.ShowByCoordinates.Appearance = System.Windows.Forms.Appearance.Button;
            this.ShowByCoordinates.AutoCheck = false;
            this.ShowByCoordinates.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ShowByCoordinates.FlatAppearance.BorderSize = 0;
            this.ShowByCoordinates.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(190, 205, 225);
            this.ShowByCoordinates.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(190, 205, 225);
            this.ShowByCoordinates.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(205, 220, 240);
            this.ShowByCoordinates.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ShowByCoordinates.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ShowByCoordinates.Image = ((System.Drawing.Image)(resources.GetObject("ShowByCoordinates.Image")));
            this.ShowByCoordinates.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ShowByCoordinates.Location = new System.Drawing.Point(0, 0);
            this.ShowByCoordinates.Margin = new System.Windows.Forms.Padding(0);
            this.ShowByCoordinates.Name = "ShowByCoordinates";
            this.ShowByCoordinates.Size = new System.Drawing.Size(198, 23);
            this.ShowByCoordinates.TabIndex = 31;
            this.ShowByCoordinates.TabStop = false;
            this.ShowByCoordinates.Text = "      Poikkeamat koordinaateittain";
            this.ShowByCoordinates.Click += new System.EventHandler(this.ShowButtons_Click);
            // 
            // ControlDialog
            // 
            this.AcceptButton = this.OKButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.CloseButton;
            this.ClientSize = new System.Drawing.Size(472, 476);
            this.Controls.Add(this.ShowGroup);
            this.Controls.Add(this.ChartGroup);
            this.Controls.Add(joinGroup);
            this.Controls.Add(controlGroup);
            this.Controls.Add(planGroup);
            this.Controls.Add(this.CloseButton);
            this.Controls.Add(this.OKButton);
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ControlDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Tarkkeet";
            joinGroup.ResumeLayout(false);
            this.JoinPanel.ResumeLayout(false);
            this.JoinPanel.PerformLayout();
            planGroup.ResumeLayout(false);
            this.PlanPanel.ResumeLayout(false);
            this.PlanPanel.PerformLayout();
            controlGroup.ResumeLayout(false);
            this.ControlPanel.ResumeLayout(false);
            this.ControlPanel.PerformLayout();
            this.ChartGroup.ResumeLayout(false);
            this.ChartPanel.ResumeLayout(false);
            this.ChartPanel.PerformLayout();
            this.ShowGroup.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
