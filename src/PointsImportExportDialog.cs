/*
 * Runs a modal dialog that converts survey points between coordinate systems and can also move
 * them between the drawing and point files. Execute builds and preloads the dialog and shows it.
 * After OK it reads the points, converts each with ConvertSystems or ConvertCustom, writes them
 * out and stores the custom parameters on layer 0. While the dialog is open, Value_Validating is
 * the hub: the key, focus, list and button handlers call it directly or through CheckValidation.
 * It parses every parameter box into the aa…hh fields, tracks unsaved edits and enables Save and
 * OK. Named parameter sets live in application settings and can be saved, loaded, deleted and
 * copied to or from INI files.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using VectorDraw.Actions;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdDocumentAccess;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;

namespace mm
{
    internal partial class PointsImportExportDialog : Form
    {
        /// <summary>
        /// Host window. It gives access to the document, the selection, the progress indicator and
        /// the screen scale, and it owns the message boxes.
        /// </summary>
        MasterForm master;
        /// <summary>
        /// Conversion engine used by ConvertSystems and ConvertCustom. Execute creates it before
        /// the dialog is shown.
        /// </summary>
        CoordinateSystems coordinatesystems;
        /// <summary>
        /// Affine parameters parsed by Value_Validating from AffineA…AffineF and AffineHeight.
        /// ConvertCustom uses them, and Execute stores them on layer 0 after OK, so they hold
        /// whatever the last validation pass parsed.
        /// </summary>
        double aa, ab, ac, ad, ae, af, ah;
        /// <summary>
        /// Helmert parameters parsed from HelmertA…HelmertD and HelmertHeight. They are used and
        /// stored the same way as the affine ones.
        /// </summary>
        double ha, hb, hc, hd, hh;
        /// <summary>
        /// ptselected is true when the selection holds at least one live point insert; ptexist is
        /// true when such an insert exists in the selection or in the active layout. Together they
        /// decide which source buttons start checked and enabled.
        /// </summary>
        bool ptexist, ptselected;
        /// <summary>
        /// Point file formats picked in FromOpen_Click and ToOpen_Click. Each is read only when the
        /// matching file source or target is checked on OK.
        /// </summary>
        PointData.Formats fromformat, toformat;
        /// <summary>
        /// Format settings returned for the chosen source file. They are passed to PointsRead
        /// together with fromformat.
        /// </summary>
        UnknownSurveyPointFormatSettings fromformatsettings;
        /// <summary>
        /// Full paths of the chosen files; the boxes show shortened text, so these fields and the
        /// box Tags hold the real paths. Value_Validating keeps OK disabled while a checked file
        /// side has an empty path.
        /// </summary>
        string fromfilename, tofilename;
        /// <summary>
        /// True when Execute receives reference points. The dialog then only converts those points
        /// in place: it hides the source and target groups and skips the output and the summary
        /// message.
        /// </summary>
        bool refcall;
        /// <summary>
        /// Marks the affine boxes or the save name as edited since the last load or save. It gates
        /// AffineSave and triggers the overwrite question in SaveListSelect, and it starts true so
        /// a fresh set can be saved at once.
        /// </summary>
        private bool affinechanged = true;
        /// <summary>
        /// Same tracking for the Helmert parameter set and HelmertSave.
        /// </summary>
        private bool helmertchanged = true;

        /// <summary>
        /// Only builds the controls; all remaining setup, including master and coordinatesystems,
        /// happens in Execute.
        /// </summary>
        public PointsImportExportDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the dialog and, on OK, performs the conversion as one undoable step. refpoints may
        /// be empty for normal import and export, or hold points to convert in place; its Length is
        /// read, so the array itself has to exist.
        /// </summary>
        public static bool Execute(SurveyCommands survey, ref PointData.Point[] refpoints)
        {
            bool progop = false;
            // The survey command supplies the host window; the document is used for layers,
            // entities, undo and redraw.
            MasterForm master = survey.Master;
            vdDocument doc = master.Document;

            PointsImportExportDialog dialog = new PointsImportExportDialog();
            dialog.master = master;
            dialog.coordinatesystems = new CoordinateSystems();
            // Fills both saved-set lists from the settings, leaving their text empty; the sender
            // only picks which list is rebuilt.
            dialog.SaveListUpdate(dialog.AffineSave, null);
            dialog.SaveListUpdate(dialog.HelmertSave, null);
            // Any reference point switches the dialog to conversion-only mode.
            dialog.refcall = refpoints.Length > 0;

            vdSelection ss = master.Selection;
            // Layer 0 holds the stored transform parameters read below and written back after OK.
            vdLayer layer0 = doc.Layers.FindName("0");
            PointData.Point[] points = null;

            // First looks only at the current selection. A deleted figure, or an insert without
            // the MM_PNT extended property, does not count as a point.
            int i, n = ss.Count;
            dialog.ptselected = false;
            for (i = 0; i < n; i++)
            {
                vdFigure fig = ss[i];
                if ((fig.Deleted == false) && (fig is vdInsert) && (fig.XProperties.FindName("MM_PNT") != null))
                {
                    dialog.ptselected = true;
                    break;
                }
            }
            // A selected point implies that a point exists, so the layout scan runs only when the
            // selection had none. Both scans stop at the first match.
            dialog.ptexist = dialog.ptselected;
            if (dialog.ptexist == false)
            {
                n = doc.ActiveLayOut.Entities.Count;
                if (n != 0)
                {
                    vdEntities ents = doc.ActiveLayOut.Entities;
                    for (i = 0; i < n; i++)
                    {
                        vdFigure fig = ents[i];
                        if ((fig.Deleted == false) && (fig is vdInsert) && (fig.XProperties.FindName("MM_PNT") != null))
                        {
                            dialog.ptexist = true;
                            break;
                        }
                    }
                }
            }

            // The drawing source is on by default when any point exists; otherwise it is disabled
            // and the file source is checked instead.
            dialog.FromCad.Checked = dialog.ptexist;
            dialog.FromCad.Enabled = dialog.ptexist;

            // Selected-only starts on, and is enabled only, when a point was selected.
            dialog.FromSelected.Checked = dialog.ptselected;
            dialog.FromSelected.Enabled = dialog.ptselected;

            // Exactly one of FromCad and FromFile ends up checked. The file name box and the
            // browse button follow FromFile.
            dialog.FromFile.Checked = (dialog.FromCad.Checked == false);
            dialog.FromFileName.Enabled = dialog.FromFile.Checked;
            dialog.FromOpen.Enabled = dialog.FromFile.Checked;

            // The target defaults to the drawing, so ToFile starts unchecked and its browse button
            // disabled.
            dialog.ToCad.Checked = true;

            dialog.ToRemove.Checked = false;
            // Removing the source points is offered only when points both come from the drawing
            // and go back to it.
            dialog.ToRemove.Enabled = (dialog.FromCad.Checked && dialog.ToCad.Checked);

            dialog.ToFile.Checked = (dialog.ToCad.Checked == false);
            dialog.ToFileName.Enabled = dialog.ToFile.Checked;
            dialog.ToOpen.Enabled = false;

            // The designer places the Helmert and system panels outside the group box. Here they
            // are moved into it and stacked on the affine panels' positions, so Tab_Click can swap
            // them by visibility alone.
            dialog.ConversionBox.Controls.Add(dialog.HelmertSavePanel);
            dialog.ConversionBox.Controls.Add(dialog.HelmertPanel);
            dialog.ConversionBox.Controls.Add(dialog.SystemPanel);
            dialog.HelmertSavePanel.Location = dialog.AffineSavePanel.Location;
            dialog.HelmertPanel.Location = dialog.AffinePanel.Location;
            dialog.SystemPanel.Location = dialog.AffinePanel.Location;

            // System conversion is the initial mode, and its panel is the only one visible.
            dialog.ConvertSystem.Checked = true;
            dialog.ConvertCustomAffine.Checked = false;
            dialog.ConvertCustomHelmert.Checked = false;

            dialog.SystemPanel.Visible = true;
            dialog.AffinePanel.Visible = false;
            dialog.AffineSavePanel.Visible = false;
            dialog.HelmertPanel.Visible = false;
            dialog.HelmertSavePanel.Visible = false;

            // Conversion-only layout. The source and target groups are hidden and no-conversion
            // cannot be chosen. The conversion box moves up to where the source group was, and the
            // buttons follow 16 scaled pixels below it.
            if (dialog.refcall == true)
            {
                dialog.Text = "Koordinaatistomuunnos";
                dialog.FromGroup.Visible = false;
                dialog.ToGroup.Visible = false;
                dialog.ConvertNone.Enabled = false;
                dialog.ConversionBox.Location = dialog.FromGroup.Location;
                // Example at ScreenScale 1: the box moves to y 13 with height 202, so the buttons
                // land at 13 + 202 + 16 = 231.
                int y = dialog.ConversionBox.Location.Y + dialog.ConversionBox.Height + (int)(master.ScreenScale * 16);
                dialog.OKButton.Location = new Point(dialog.OKButton.Location.X, y);
                dialog.CloseButton.Location = new Point(dialog.CloseButton.Location.X, y);
            }

            // The form height is derived from the buttons' final position plus 54 scaled pixels,
            // so the form shrinks in conversion-only mode. Example at scale 1 in normal mode: 407
            // + 25 + 54 = 486.
            dialog.Height = dialog.OKButton.Location.Y + dialog.OKButton.Height + (int)(master.ScreenScale * 54);

            // Both lists are sorted controls, so index 0 below selects the alphabetically first
            // entry in each, and both lists start on the same system. Each entry text is mapped by
            // a case in ConvertSystems; text without a case falls to the default there.
            dialog.ConvertFrom.Items.AddRange(new object[] {
                "ETRS_GK19",
                "ETRS_GK20",
                "ETRS_GK21",
                "ETRS_GK22",
                "ETRS_GK23",
                "ETRS_GK24",
                "ETRS_GK25",
                "ETRS_GK26",
                "ETRS_GK27",
                "ETRS_GK28",
                "ETRS_GK29",
                "ETRS_GK30",
                "ETRS_GK31",
                "ETRS_TM34",
                "ETRS_TM35FIN",
                "ETRS_TM36",
                "KKJ0",
                "KKJ1",
                "KKJ2",
                "KKJ3 / YKJ",
                "KKJ4",
                "KKJ5" });
            dialog.ConvertTo.Items.AddRange(new object[] {
                "ETRS_GK19",
                "ETRS_GK20",
                "ETRS_GK21",
                "ETRS_GK22",
                "ETRS_GK23",
                "ETRS_GK24",
                "ETRS_GK25",
                "ETRS_GK26",
                "ETRS_GK27",
                "ETRS_GK28",
                "ETRS_GK29",
                "ETRS_GK30",
                "ETRS_GK31",
                "ETRS_TM34",
                "ETRS_TM35FIN",
                "ETRS_TM36",
                "KKJ0",
                "KKJ1",
                "KKJ2",
                "KKJ3 / YKJ",
                "KKJ4",
                "KKJ5" });
            dialog.ConvertFrom.SelectedIndex = 0;
            dialog.ConvertTo.SelectedIndex = 0;
            // The empty entry means no height system and maps to HeightSystem.None in
            // ConvertSystems; index 0 selects it in both lists.
            dialog.ConvertFromH.Items.AddRange(new object[] {
                "",
                "N2000",
                "N60",
                "N43" });
            dialog.ConvertToH.Items.AddRange(new object[] {
                "",
                "N2000",
                "N60",
                "N43" });
            dialog.ConvertFromH.SelectedIndex = 0;
            dialog.ConvertToH.SelectedIndex = 0;

            // Each box starts from the value stored on layer 0, defaulting to an identity
            // transform. With A = B = D = E = 0 and C = F = 1, the labels read N = 0 + 1·N0 + 0·E0
            // and E = 0 + 0·N0 + 1·E0. Tag keeps the accepted text, so Escape can restore it and
            // Value_Validating can detect edits.
            dialog.AffineA.Text = Utility.NumberFormat(master, Utility.PropertyGet(layer0, "MM_CRDAA", 0.0), Utility.NumberUnit.Neutral);
            dialog.AffineA.Tag = dialog.AffineA.Text;
            dialog.AffineB.Text = Utility.NumberFormat(master, Utility.PropertyGet(layer0, "MM_CRDAB", 0.0), Utility.NumberUnit.Neutral);
            dialog.AffineB.Tag = dialog.AffineB.Text;
            dialog.AffineC.Text = Utility.NumberFormat(master, Utility.PropertyGet(layer0, "MM_CRDAC", 1.0), Utility.NumberUnit.Neutral);
            dialog.AffineC.Tag = dialog.AffineC.Text;
            dialog.AffineD.Text = Utility.NumberFormat(master, Utility.PropertyGet(layer0, "MM_CRDAD", 0.0), Utility.NumberUnit.Neutral);
            dialog.AffineD.Tag = dialog.AffineD.Text;
            dialog.AffineE.Text = Utility.NumberFormat(master, Utility.PropertyGet(layer0, "MM_CRDAE", 0.0), Utility.NumberUnit.Neutral);
            dialog.AffineE.Tag = dialog.AffineE.Text;
            dialog.AffineF.Text = Utility.NumberFormat(master, Utility.PropertyGet(layer0, "MM_CRDAF", 1.0), Utility.NumberUnit.Neutral);
            dialog.AffineF.Tag = dialog.AffineF.Text;
            // The height shift is formatted in metres; the other parameters are formatted as plain
            // numbers.
            dialog.AffineHeight.Text = Utility.NumberFormat(master, Utility.PropertyGet(layer0, "MM_CRDAH", 0.0), Utility.NumberUnit.m);
            dialog.AffineHeight.Tag = dialog.AffineHeight.Text;

            // The Helmert boxes load the same way, with C = 1 and D = 0 as the identity defaults.
            dialog.HelmertA.Text = Utility.NumberFormat(master, Utility.PropertyGet(layer0, "MM_CRDHA", 0.0), Utility.NumberUnit.Neutral);
            dialog.HelmertA.Tag = dialog.HelmertA.Text;
            dialog.HelmertB.Text = Utility.NumberFormat(master, Utility.PropertyGet(layer0, "MM_CRDHB", 0.0), Utility.NumberUnit.Neutral);
            dialog.HelmertB.Tag = dialog.HelmertB.Text;
            dialog.HelmertC.Text = Utility.NumberFormat(master, Utility.PropertyGet(layer0, "MM_CRDHC", 1.0), Utility.NumberUnit.Neutral);
            dialog.HelmertC.Tag = dialog.HelmertC.Text;
            dialog.HelmertD.Text = Utility.NumberFormat(master, Utility.PropertyGet(layer0, "MM_CRDHD", 0.0), Utility.NumberUnit.Neutral);
            dialog.HelmertD.Tag = dialog.HelmertD.Text;
            // C2 and D2 are disabled mirrors of C and D for the second equation line, filled from
            // the same stored values.
            dialog.HelmertC2.Text = Utility.NumberFormat(master, Utility.PropertyGet(layer0, "MM_CRDHC", 1.0), Utility.NumberUnit.Neutral);
            dialog.HelmertD2.Text = Utility.NumberFormat(master, Utility.PropertyGet(layer0, "MM_CRDHD", 0.0), Utility.NumberUnit.Neutral);
            dialog.HelmertHeight.Text = Utility.NumberFormat(master, Utility.PropertyGet(layer0, "MM_CRDHH", 0.0), Utility.NumberUnit.m);
            dialog.HelmertHeight.Tag = dialog.HelmertHeight.Text;

            // Focus starts on the source system list, so CheckValidation has an active control
            // from the first click onward.
            dialog.ActiveControl = dialog.ConvertFrom;
            // Everything below runs only after OK, which OKButton_Click allows only when the
            // focused field validates.
            if (dialog.ShowDialog(master) == DialogResult.OK)
            {
                // The whole operation forms one undo step. Redraw is paused and every layer is
                // made editable so inserts and deletions go through; the previous lock method is
                // restored afterwards.
                int undono = Utility.UndoBegin(doc);
                master.Progress.Wait(true);
                doc.DisableRedraw = true;
                vdDocument.LockLayerMethodEnum lockmethod = doc.LockLayerMethod;
                doc.LockLayerMethod = vdDocument.LockLayerMethodEnum.EnableAll;
                int ptsn, ptno;
                string errorr;
                // Point source, in priority order: the reference points, then the drawing (all
                // points or only the selected ones), then the chosen file.
                if (dialog.refcall == true)
                {
                    points = refpoints;
                }
                else if (dialog.FromCad.Checked == true)
                {
                    // Reads the drawing's points, limited to the selection when FromSelected is
                    // checked.
                    PointData.Points(master, dialog.FromSelected.Checked, out points);
                }
                else if (dialog.FromFile.Checked == true)
                {
                    // A file that can't be read gives no points.
                    if (PointData.PointsRead(master, dialog.fromfilename, dialog.fromformat, dialog.fromformatsettings, out points, out errorr) == false)
                    {
                        points = new PointData.Point[0];
                    }
                }
                // ptsn counts processed points for the summary, and ptno counts conversions that
                // returned false. A point whose conversion failed is still written out unchanged.
                ptsn = points.Length;
                ptno = 0;
                // Only the checked mode's transform runs; with ConvertNone checked the points pass
                // through untouched. Points are updated in place through ref, so in
                // conversion-only mode the caller's refpoints array receives the results.
                if (dialog.ConvertSystem.Checked == true)
                {
                    for (i = 0; i < ptsn; i++)
                    {
                        if (dialog.ConvertSystems(ref points[i]) == false)
                        {
                            ptno++;
                        }
                    }
                }
                else if (dialog.ConvertCustomAffine.Checked == true)
                {
                    for (i = 0; i < ptsn; i++)
                    {
                        // true selects the affine parameters aa…ah.
                        if (dialog.ConvertCustom(true, ref points[i]) == false)
                        {
                            ptno++;
                        }
                    }
                }
                else if (dialog.ConvertCustomHelmert.Checked == true)
                {
                    for (i = 0; i < ptsn; i++)
                    {
                        // false selects the Helmert parameters ha…hh.
                        if (dialog.ConvertCustom(false, ref points[i]) == false)
                        {
                            ptno++;
                        }
                    }
                }
                if (dialog.refcall == false)
                {
                    if (dialog.ToCad.Checked == true)
                    {
                        // Each point is inserted first; its source insert is then marked deleted,
                        // but only when ToRemove is checked and the point carries an Insert.
                        foreach (PointData.Point p in points)
                        {
                            survey.Insert(p, false, null);
                            if ((dialog.ToRemove.Checked == true) && (p.Insert != null))
                            {
                                p.Insert.Deleted = true;
                            }
                        }
                    }
                    else if (dialog.ToFile.Checked == true)
                    {
                        // A failed write makes the summary report zero processed points.
                        bool flg = PointData.PointsWrite(master, dialog.tofilename, dialog.toformat, points);
                        if (flg == false)
                        {
                            ptsn = 0;
                        }
                    }
                }
                Utility.BeginWCS(master);
                // Zoom "E" fits the view to the drawing extents so the new points are in sight;
                // the selection is cleared afterwards.
                doc.CommandAction.Zoom("E", null, null);
                Utility.UpdateUCS(master);
                Utility.SelectNone(ss);
                // Restores the lock method captured above before redraw is re-enabled.
                doc.LockLayerMethod = lockmethod;
                doc.DisableRedraw = false;
                doc.Invalidate();
                // The last parsed parameters are written back to layer 0 after every OK, even when
                // another mode was used, so the next Execute starts from them.
                Utility.PropertySet(layer0, "MM_CRDAA", dialog.aa);
                Utility.PropertySet(layer0, "MM_CRDAB", dialog.ab);
                Utility.PropertySet(layer0, "MM_CRDAC", dialog.ac);
                Utility.PropertySet(layer0, "MM_CRDAD", dialog.ad);
                Utility.PropertySet(layer0, "MM_CRDAE", dialog.ae);
                Utility.PropertySet(layer0, "MM_CRDAF", dialog.af);
                Utility.PropertySet(layer0, "MM_CRDAH", dialog.ah);
                Utility.PropertySet(layer0, "MM_CRDHA", dialog.ha);
                Utility.PropertySet(layer0, "MM_CRDHB", dialog.hb);
                Utility.PropertySet(layer0, "MM_CRDHC", dialog.hc);
                Utility.PropertySet(layer0, "MM_CRDHD", dialog.hd);
                Utility.PropertySet(layer0, "MM_CRDHH", dialog.hh);
                master.Progress.Wait(false);
                // Example: 120 points with 3 failed conversions give the processed count 120 plus
                // a second line with the error count 3.
                string mbtext = "Käsitelty " + ptsn.ToString() + " mittapistettä.";
                if (ptno > 0)
                {
                    mbtext += "\nVirheitä " + ptno.ToString() + " kappaletta.";
                }
                // Conversion-only callers get no message box; they read the results from their
                // array.
                if (dialog.refcall == false)
                {
                    MessageBox.Show(master, mbtext, "Muunnos", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                // Closes the undo group opened after OK.
                Utility.UndoEnd(doc, false, undono);
            }
            dialog.Dispose();
            return progop;
        }
        #region dialogs

        /// <summary>
        /// Validates the parameter boxes and refreshes the button states. Each call parses every
        /// box into aa…hh, but only the sender's result can cancel; with a null sender every box
        /// counts. Only the sender's text is reformatted and compared with its Tag to mark an edit.
        /// It is reached from the Validating event, Enter and Escape, the list and system handlers,
        /// and CheckValidation.
        /// </summary>
        private void Value_Validating(object sender, CancelEventArgs e)
        {
            Control Cont = sender as Control;
            vdDocument Doc = master.Document;
            bool flg;

            double[] t = new double[5] { double.NaN, double.NaN, double.NaN, double.NaN, double.NaN };

            // Each block parses one box. A failure cancels when this box is the sender or in a
            // full check, and on success the sender's text is normalised. If the normalised text
            // differs from the Tag the set is marked changed; matching text keeps the flag as it
            // was.
            flg = Utility.NumberValidate(Doc, AffineA.Text, out aa, double.NaN, Utility.NumberUnit.Neutral, false);
            if ((sender == null) || (sender == AffineA))
            {
                e.Cancel |= !flg;
            }
            if (flg && (sender == AffineA))
            {
                AffineA.Text = Utility.NumberFormat(master, aa, Utility.NumberUnit.Neutral);
                // Example: if the typed value formats back to exactly the Tag text, affinechanged
                // keeps its value; a different value makes it true, and the Tag takes the new
                // text.
                affinechanged = Utility.StringEqual(AffineA.Tag.ToString(), AffineA.Text) ? affinechanged : true;
                AffineA.Tag = AffineA.Text;
            }
            flg = Utility.NumberValidate(Doc, AffineB.Text, out ab, double.NaN, Utility.NumberUnit.Neutral, false);
            if ((sender == null) || (sender == AffineB))
            {
                e.Cancel |= !flg;
            }
            if (flg && (sender == AffineB))
            {
                AffineB.Text = Utility.NumberFormat(master, ab, Utility.NumberUnit.Neutral);
                affinechanged = Utility.StringEqual(AffineB.Tag.ToString(), AffineB.Text) ? affinechanged : true;
                AffineB.Tag = AffineB.Text;
            }
            flg = Utility.NumberValidate(Doc, AffineC.Text, out ac, double.NaN, Utility.NumberUnit.Neutral, false);
            if ((sender == null) || (sender == AffineC))
            {
                e.Cancel |= !flg;
            }
            if (flg && (sender == AffineC))
            {
                AffineC.Text = Utility.NumberFormat(master, ac, Utility.NumberUnit.Neutral);
                affinechanged = Utility.StringEqual(AffineC.Tag.ToString(), AffineC.Text) ? affinechanged : true;
                AffineC.Tag = AffineC.Text;
            }
            flg = Utility.NumberValidate(Doc, AffineD.Text, out ad, double.NaN, Utility.NumberUnit.Neutral, false);
            if ((sender == null) || (sender == AffineD))
            {
                e.Cancel |= !flg;
            }
            if (flg && (sender == AffineD))
            {
                AffineD.Text = Utility.NumberFormat(master, ad, Utility.NumberUnit.Neutral);
                affinechanged = Utility.StringEqual(AffineD.Tag.ToString(), AffineD.Text) ? affinechanged : true;
                AffineD.Tag = AffineD.Text;
            }
            flg = Utility.NumberValidate(Doc, AffineE.Text, out ae, double.NaN, Utility.NumberUnit.Neutral, false);
            if ((sender == null) || (sender == AffineE))
            {
                e.Cancel |= !flg;
            }
            if (flg && (sender == AffineE))
            {
                AffineE.Text = Utility.NumberFormat(master, ae, Utility.NumberUnit.Neutral);
                affinechanged = Utility.StringEqual(AffineE.Tag.ToString(), AffineE.Text) ? affinechanged : true;
                AffineE.Tag = AffineE.Text;
            }
            flg = Utility.NumberValidate(Doc, AffineF.Text, out af, double.NaN, Utility.NumberUnit.Neutral, false);
            if ((sender == null) || (sender == AffineF))
            {
                e.Cancel |= !flg;
            }
            if (flg && (sender == AffineF))
            {
                AffineF.Text = Utility.NumberFormat(master, af, Utility.NumberUnit.Neutral);
                affinechanged = Utility.StringEqual(AffineF.Tag.ToString(), AffineF.Text) ? affinechanged : true;
                AffineF.Tag = AffineF.Text;
            }
            // The height shift parses with the metre unit, matching how Execute formats it.
            flg = Utility.NumberValidate(Doc, AffineHeight.Text, out ah, double.NaN, Utility.NumberUnit.m, false);
            if ((sender == null) || (sender == AffineHeight))
            {
                e.Cancel |= !flg;
            }
            if (flg && (sender == AffineHeight))
            {
                AffineHeight.Text = Utility.NumberFormat(master, ah, Utility.NumberUnit.m);
                affinechanged = Utility.StringEqual(AffineHeight.Tag.ToString(), AffineHeight.Text) ? affinechanged : true;
                AffineHeight.Tag = AffineHeight.Text;
            }
            flg = Utility.NumberValidate(Doc, HelmertA.Text, out ha, double.NaN, Utility.NumberUnit.Neutral, false);
            if ((sender == null) || (sender == HelmertA))
            {
                e.Cancel |= !flg;
            }
            if (flg && (sender == HelmertA))
            {
                HelmertA.Text = Utility.NumberFormat(master, ha, Utility.NumberUnit.Neutral);
                helmertchanged = Utility.StringEqual(HelmertA.Tag.ToString(), HelmertA.Text) ? helmertchanged : true;
                HelmertA.Tag = HelmertA.Text;
            }
            flg = Utility.NumberValidate(Doc, HelmertB.Text, out hb, double.NaN, Utility.NumberUnit.Neutral, false);
            if ((sender == null) || (sender == HelmertB))
            {
                e.Cancel |= !flg;
            }
            if (flg && (sender == HelmertB))
            {
                HelmertB.Text = Utility.NumberFormat(master, hb, Utility.NumberUnit.Neutral);
                helmertchanged = Utility.StringEqual(HelmertB.Tag.ToString(), HelmertB.Text) ? helmertchanged : true;
                HelmertB.Tag = HelmertB.Text;
            }
            flg = Utility.NumberValidate(Doc, HelmertC.Text, out hc, double.NaN, Utility.NumberUnit.Neutral, false);
            if ((sender == null) || (sender == HelmertC))
            {
                e.Cancel |= !flg;
            }
            if (flg && (sender == HelmertC))
            {
                HelmertC.Text = Utility.NumberFormat(master, hc, Utility.NumberUnit.Neutral);
                helmertchanged = Utility.StringEqual(HelmertC.Tag.ToString(), HelmertC.Text) ? helmertchanged : true;
                HelmertC.Tag = HelmertC.Text;
                // Keeping C2 and D2 equal to C and D shows the shared coefficients in the second
                // equation line, and their Tags follow.
                HelmertC2.Text = HelmertC.Text;
                HelmertC2.Tag = HelmertC2.Text;
            }
            flg = Utility.NumberValidate(Doc, HelmertD.Text, out hd, double.NaN, Utility.NumberUnit.Neutral, false);
            if ((sender == null) || (sender == HelmertD))
            {
                e.Cancel |= !flg;
            }
            if (flg && (sender == HelmertD))
            {
                HelmertD.Text = Utility.NumberFormat(master, hd, Utility.NumberUnit.Neutral);
                helmertchanged = Utility.StringEqual(HelmertD.Tag.ToString(), HelmertD.Text) ? helmertchanged : true;
                HelmertD.Tag = HelmertD.Text;
                HelmertD2.Text = HelmertD.Text;
                HelmertD2.Tag = HelmertD2.Text;
            }
            flg = Utility.NumberValidate(Doc, HelmertHeight.Text, out hh, double.NaN, Utility.NumberUnit.m, false);
            if ((sender == null) || (sender == HelmertHeight))
            {
                e.Cancel |= !flg;
            }
            if (flg && (sender == HelmertHeight))
            {
                HelmertHeight.Text = Utility.NumberFormat(master, hh, Utility.NumberUnit.m);
                helmertchanged = Utility.StringEqual(HelmertHeight.Tag.ToString(), HelmertHeight.Text) ? helmertchanged : true;
                HelmertHeight.Tag = HelmertHeight.Text;
            }
            // OK is allowed in conversion-only mode, or when both sides are ready: each side is
            // either the drawing or a file with a chosen path. Example: FromFile checked with no
            // file picked yet leaves OK disabled.
            flg = (refcall == true) || ((
                (FromCad.Checked == true) || ((FromFile.Checked == true) && (Utility.StringEmpty(fromfilename) == false))) && (
                (ToCad.Checked == true) || ((ToFile.Checked == true) && (Utility.StringEmpty(tofilename) == false))));
            // e.Cancel can become true only when the sender is one of the parameter boxes or null,
            // so the cast finds a TextBox here. Its text is selected for retyping.
            if ((e.Cancel == true) && (sender != null))
            {
                ((Cont as TextBox)).SelectAll();
                Utility.Beep();
            }
            // Saving needs a clean validation, an unsaved edit and a non-empty name in the list
            // text.
            AffineSave.Enabled = (e.Cancel == false) && (affinechanged == true) && (Utility.StringEmpty(AffineSaveList.Text) == false);
            AffineDelete.Enabled = true;
            HelmertSave.Enabled = (e.Cancel == false) && (helmertchanged == true) && (Utility.StringEmpty(HelmertSaveList.Text) == false);
            HelmertDelete.Enabled = true;
            OKButton.Enabled = flg;

        }

        /// <summary>
        /// Validates the focused control before a button acts and returns false when that control's
        /// value is invalid; with no active control there is nothing to check. Because
        /// Value_Validating parses all boxes, a passing check also refreshes every parameter field.
        /// </summary>
        private bool CheckValidation()
        {
            if (ActiveControl != null)
            {
                CancelEventArgs e = new CancelEventArgs();
                Value_Validating(ActiveControl, e);
                return !e.Cancel;
            }
            return true;
        }

        /// <summary>
        /// Return and Escape are marked as input keys, so the box receives them in KeyDown instead
        /// of the form using them for its accept and cancel buttons.
        /// </summary>
        private void Value_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if ((e.KeyCode == Keys.Return) || (e.KeyCode == Keys.Escape))
            {
                e.IsInputKey = true;
            }
        }

        /// <summary>
        /// Return commits the value in place. Escape puts back the last accepted text from Tag and
        /// revalidates. SuppressKeyPress keeps the key from reaching the box as a character.
        /// </summary>
        private void Value_KeyDown(object sender, KeyEventArgs e)
        {
            Control Cont = sender as Control;
            if (e.KeyCode == Keys.Return)
            {
                Value_Validating(sender, new CancelEventArgs(false));
                e.SuppressKeyPress = true;
            }
            else if (e.KeyCode == Keys.Escape)
            {
                Cont.Text = (string)Cont.Tag;
                e.SuppressKeyPress = true;
                Value_Validating(sender, new CancelEventArgs());
            }
        }

        /// <summary>
        /// Rebuilds one saved-set list from the application settings. The sender decides which
        /// list: the affine or Helmert save, delete or import button; any other sender changes
        /// nothing. A name in value becomes the list text, while null clears both the selection and
        /// the text.
        /// </summary>
        private void SaveListUpdate(object sender, string value)
        {
            if ((sender == AffineSave) || (sender == AffineDelete) || (sender == AffineImport))
            {
                AffineSaveList.BeginUpdate();
                AffineSaveList.Items.Clear();
                string[] dt = null;
                // Reading the section with a null key yields the stored entry names separated by
                // null characters.
                string settext = Utility.SettingRead("Affiiniparametrit", null, null);
                if (Utility.StringEmpty(settext) == false)
                {
                    dt = settext.Split(new char[] { '\0' });
                    AffineSaveList.Items.AddRange(dt);
                }
                if (value != null)
                {
                    AffineSaveList.Text = value;
                }
                else
                {
                    AffineSaveList.SelectedIndex = -1;
                    AffineSaveList.Text = "";
                }
                AffineSaveList.EndUpdate();
            }
            else if ((sender == HelmertSave) || (sender == HelmertDelete) || (sender == HelmertImport))
            {
                HelmertSaveList.BeginUpdate();
                HelmertSaveList.Items.Clear();
                string[] dt = null;
                string settext = Utility.SettingRead("Helmertparametrit", null, null);
                if (Utility.StringEmpty(settext) == false)
                {
                    dt = settext.Split(new char[] { '\0' });
                    HelmertSaveList.Items.AddRange(dt);
                }
                if (value != null)
                {
                    HelmertSaveList.Text = value;
                }
                else
                {
                    HelmertSaveList.SelectedIndex = -1;
                    HelmertSaveList.Text = "";
                }
                HelmertSaveList.EndUpdate();
            }
        }

        /// <summary>
        /// Loads a saved set chosen in either list. Entries are stored as comma-separated text:
        /// seven fields for affine (A, B, C, D, E, F, height) and five for Helmert (A, B, C, D,
        /// height). Before overwriting, the user is asked whether the chosen entry differs from the
        /// last one loaded or any box differs from it.
        /// </summary>
        private void SaveListSelect(object sender, EventArgs e)
        {
            bool flg;

            // Leaves the boxes alone while the focused value is invalid.
            if (CheckValidation() == false)
            {
                return;
            }
            else if (sender == AffineSaveList)
            {
                // The selected item's text is the entry name; an empty name does nothing.
                string item = AffineSaveList.SelectedItem.ToString();
                if (Utility.StringEmpty(item) == false)
                {
                    string[] dt = null;
                    // Reading with the name as key returns that entry's stored text.
                    string settext = Utility.SettingRead("Affiiniparametrit", item, null);
                    flg = (Utility.StringEmpty(item) == false);
                    if (flg == true)
                    {
                        // Example: "0,0,1,0,0,1,0" splits into seven fields and passes; a stored
                        // text with another field count is refused with a beep.
                        dt = settext.Split(',');
                        flg = (dt.Length == 7);
                    }
                    if (flg == true)
                    {
                        // An entry other than the last one loaded, or any box differing from the
                        // stored text, counts as unsaved work.
                        if ((AffineSaveList.Tag == null) ||
                            (Utility.StringEqual(AffineSaveList.Tag.ToString(), item) == false))
                        {
                            affinechanged = true;
                        }
                        else if (Utility.StringEqual(AffineA.Text, dt[0]) == false)
                        {
                            affinechanged = true;
                        }
                        else if (Utility.StringEqual(AffineB.Text, dt[1]) == false)
                        {
                            affinechanged = true;
                        }
                        else if (Utility.StringEqual(AffineC.Text, dt[2]) == false)
                        {
                            affinechanged = true;
                        }
                        else if (Utility.StringEqual(AffineD.Text, dt[3]) == false)
                        {
                            affinechanged = true;
                        }
                        else if (Utility.StringEqual(AffineE.Text, dt[4]) == false)
                        {
                            affinechanged = true;
                        }
                        else if (Utility.StringEqual(AffineF.Text, dt[5]) == false)
                        {
                            affinechanged = true;
                        }
                        else if (Utility.StringEqual(AffineHeight.Text, dt[6]) == false)
                        {
                            affinechanged = true;
                        }
                        // affinechanged may also still be true from earlier edits, in which case
                        // the question is asked even when the boxes match.
                        if (affinechanged == true)
                        {
                            flg = (MessageBox.Show(master, "Ylikirjoitetaanko nykyiset?", "Avaus", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes);
                        }
                    }
                    if (flg == true)
                    {
                        // The stored texts go straight into the boxes and become their Tags; a
                        // full validation pass then parses them into aa…ah.
                        AffineA.Text = dt[0];
                        AffineB.Text = dt[1];
                        AffineC.Text = dt[2];
                        AffineD.Text = dt[3];
                        AffineE.Text = dt[4];
                        AffineF.Text = dt[5];
                        AffineHeight.Text = dt[6];
                        AffineA.Tag = AffineA.Text;
                        AffineB.Tag = AffineB.Text;
                        AffineC.Tag = AffineC.Text;
                        AffineD.Tag = AffineD.Text;
                        AffineE.Tag = AffineE.Text;
                        AffineF.Tag = AffineF.Text;
                        AffineHeight.Tag = AffineHeight.Text;
                        // The list Tag remembers which entry is loaded; SaveList_TextUpdate and
                        // the next selection compare against it.
                        AffineSaveList.Tag = item;
                        affinechanged = false;
                        Value_Validating(null, new CancelEventArgs());
                    }
                    else
                    {
                        Utility.Beep();
                    }
                }
                // After a clean load, Save stays off until something changes.
                AffineSave.Enabled = (affinechanged == true) && (Utility.StringEmpty(AffineSaveList.Text) == false);
            }
            else if (sender == HelmertSaveList)
            {
                // Same flow for the Helmert list; the five stored fields fill A, B, C, D and the
                // height, and C2 and D2 take the C and D fields.
                string item = HelmertSaveList.SelectedItem.ToString();
                if (Utility.StringEmpty(item) == false)
                {
                    string[] dt = null;
                    string settext = Utility.SettingRead("Helmertparametrit", item, null);
                    flg = (Utility.StringEmpty(item) == false);
                    if (flg == true)
                    {
                        dt = settext.Split(',');
                        flg = (dt.Length == 5);
                    }
                    if (flg == true)
                    {
                        if ((HelmertSaveList.Tag == null) ||
                            (Utility.StringEqual(HelmertSaveList.Tag.ToString(), item) == false))
                        {
                            helmertchanged = true;
                        }
                        else if (Utility.StringEqual(HelmertA.Text, dt[0]) == false)
                        {
                            helmertchanged = true;
                        }
                        else if (Utility.StringEqual(HelmertB.Text, dt[1]) == false)
                        {
                            helmertchanged = true;
                        }
                        else if (Utility.StringEqual(HelmertC.Text, dt[2]) == false)
                        {
                            helmertchanged = true;
                        }
                        else if (Utility.StringEqual(HelmertD.Text, dt[3]) == false)
                        {
                            helmertchanged = true;
                        }
                        else if (Utility.StringEqual(HelmertHeight.Text, dt[4]) == false)
                        {
                            helmertchanged = true;
                        }
                        if (helmertchanged == true)
                        {
                            flg = (MessageBox.Show(master, "Ylikirjoitetaanko nykyiset?", "Avaus", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes);
                        }
                    }
                    if (flg == true)
                    {
                        HelmertA.Text = dt[0];
                        HelmertB.Text = dt[1];
                        HelmertC.Text = dt[2];
                        HelmertD.Text = dt[3];
                        HelmertHeight.Text = dt[4];
                        HelmertC2.Text = dt[2];
                        HelmertD2.Text = dt[3];
                        HelmertA.Tag = HelmertA.Text;
                        HelmertB.Tag = HelmertB.Text;
                        HelmertC.Tag = HelmertC.Text;
                        HelmertD.Tag = HelmertD.Text;
                        HelmertHeight.Tag = HelmertHeight.Text;
                        HelmertC2.Tag = HelmertC.Text;
                        HelmertD.Tag = HelmertD2.Text;
                        HelmertSaveList.Tag = item;
                        helmertchanged = false;
                        Value_Validating(null, new CancelEventArgs());
                    }
                    else
                    {
                        Utility.Beep();
                    }
                }
                // After a clean load, HelmertSave stays off until something changes.
                HelmertSave.Enabled = (helmertchanged == true) && (Utility.StringEmpty(HelmertSaveList.Text) == false);
            }
        }

        /// <summary>
        /// Typing a name other than the loaded entry marks the set as changed, so Save can store
        /// the current boxes under the new name. The combo is passed as the sender and never
        /// cancels, so the call only refreshes the buttons.
        /// </summary>
        private void SaveList_TextUpdate(object sender, EventArgs e)
        {
            if (sender == AffineSaveList)
            {
                if ((AffineSaveList.Text == null) ||
                    (AffineSaveList.Tag == null) ||
                    (Utility.StringEqual(AffineSaveList.Text, (string)AffineSaveList.Tag) == false))
                {
                    affinechanged = true;
                }
            }
            else if (sender == HelmertSaveList)
            {
                if ((HelmertSaveList.Text == null) ||
                    (HelmertSaveList.Tag == null) ||
                    (Utility.StringEqual(HelmertSaveList.Text, (string)HelmertSaveList.Tag) == false))
                {
                    helmertchanged = true;
                }
            }
            Value_Validating(sender, new CancelEventArgs());
        }

        /// <summary>
        /// Stores the current box texts under the name typed or chosen in the list, after
        /// confirmation. The texts are joined with commas in the order SaveListSelect expects. On
        /// Yes the list is rebuilt showing the saved name; on No, or with an empty name, it is
        /// rebuilt with no selection.
        /// </summary>
        private void Save_Click(object sender, EventArgs e)
        {
            bool flg = false;

            if (CheckValidation() == false)
            {
                return;
            }
            else if (sender == AffineSave)
            {
                string nam = AffineSaveList.Text;
                if (Utility.StringEmpty(nam) == false)
                {
                    flg = (MessageBox.Show(master, "Tallenna nimellä " + nam + "?", "Tallenna", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes);
                }
                if (flg == true)
                {
                    vdDocument doc = master.Document;
                    string settext = AffineA.Text + "," +
                        AffineB.Text + "," +
                        AffineC.Text + "," +
                        AffineD.Text + "," +
                        AffineE.Text + "," +
                        AffineF.Text + "," +
                        AffineHeight.Text;
                    Utility.SettingWrite("Affiiniparametrit", nam, settext);
                    // The saved name becomes the loaded entry, and the set counts as unchanged.
                    AffineSaveList.Tag = nam;
                    affinechanged = false;
                    SaveListUpdate(sender, nam);
                }
                else
                {
                    SaveListUpdate(sender, null);
                }
            }
            else if (sender == HelmertSave)
            {
                string nam = HelmertSaveList.Text;
                if (Utility.StringEmpty(nam) == false)
                {
                    flg = (MessageBox.Show(master, "Tallenna nimellä " + nam + "?", "Tallenna", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes);
                }
                if (flg == true)
                {
                    vdDocument doc = master.Document;
                    // Five fields in the order SaveListSelect reads them back: A, B, C, D, height.
                    string settext = HelmertA.Text + "," +
                        HelmertB.Text + "," +
                        HelmertC.Text + "," +
                        HelmertD.Text + "," +
                        HelmertHeight.Text;
                    Utility.SettingWrite("Helmertparametrit", nam, settext);
                    HelmertSaveList.Tag = nam;
                    helmertchanged = false;
                    SaveListUpdate(sender, nam);
                }
                else
                {
                    SaveListUpdate(sender, null);
                }
            }
        }

        private void System_SelectedIndexChanged(object sender, EventArgs e)
        {
            Value_Validating(sender, new CancelEventArgs());
        }

        /// <summary>
        /// Deletes the named entry from the settings after confirmation. The name comes from the
        /// selected item, or from the typed text when nothing is selected. Writing null as the
        /// value removes the entry; the list is then rebuilt empty and the set marked changed.
        /// </summary>
        private void Delete_Click(object sender, EventArgs e)
        {
            bool flg;

            if (CheckValidation() == false)
            {
                return;
            }
            if (sender == AffineDelete)
            {
                string nam = AffineSaveList.SelectedItem == null ? AffineSaveList.Text : AffineSaveList.SelectedItem.ToString();
                if (Utility.StringEmpty(nam) == false)
                {
                    string[] dt = null;
                    string settext = Utility.SettingRead("Affiiniparametrit", nam, null);
                    // Nothing stored under the name, a No answer, or a stored text with the wrong
                    // field count all end in a beep and the no-saved-parameters message.
                    flg = (Utility.StringEmpty(settext) == false);
                    if (flg)
                    {
                        flg = (MessageBox.Show(master, "Poistetaanko " + nam + " ?", "Poisto", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes);
                    }
                    if (flg)
                    {
                        dt = settext.Split(',');
                        flg = (dt.Length == 7);
                    }
                    if (flg == true)
                    {
                        Utility.SettingWrite("Affiiniparametrit", nam, null);
                        SaveListUpdate(sender, null);
                        affinechanged = true;
                    }
                    else
                    {
                        Utility.Beep();
                        MessageBox.Show(master, "Ei tallennettuja affiiniparametreja.", "Poista", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else
                {
                    MessageBox.Show(master, "Ei tallennettuja affiiniparametreja.", "Poista", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else if (sender == HelmertDelete)
            {
                // Same flow for Helmert entries, which must have five fields.
                string nam = HelmertSaveList.SelectedItem == null ? HelmertSaveList.Text : HelmertSaveList.SelectedItem.ToString();
                if (Utility.StringEmpty(nam) == false)
                {
                    string[] dt = null;
                    string settext = Utility.SettingRead("Helmertparametrit", nam, null);
                    flg = (Utility.StringEmpty(settext) == false);
                    if (flg)
                    {
                        flg = (MessageBox.Show(master, "Poistetaanko " + nam + " ?", "Poisto", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes);
                    }
                    if (flg)
                    {
                        dt = settext.Split(',');
                        flg = (dt.Length == 5);
                    }
                    if (flg == true)
                    {
                        Utility.SettingWrite("Helmertparametrit", nam, null);
                        SaveListUpdate(sender, null);
                        helmertchanged = true;
                    }
                    else
                    {
                        Utility.Beep();
                        MessageBox.Show(master, "Ei tallennettuja Helmertparametreja.", "Poista", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else
                {
                    MessageBox.Show(master, "Ei tallennettuja Helmertparametreja.", "Poista", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// Copies every entry of the matching section from a chosen INI file into the application
        /// settings under the same names, then rebuilds that list with no selection.
        /// </summary>
        private void Import_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "Asetustiedosto|*.ini";
            dialog.FilterIndex = 1;
            dialog.Title = "Tuo";
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                master.Progress.Wait(true);
                int n = 0;
                char[] t;
                string[] keys = null;
                string settext = null;

                if (sender == AffineImport)
                {
                    // GetPrivateProfileString with a null key fills the buffer with the section's
                    // key names, each ending in a null character, and returns the number of
                    // characters copied. Anything beyond the 2048-character buffer is cut off.
                    t = new char[2048];
                    var l = NativeMethods.GetPrivateProfileString(
                        "Affiiniparametrit", null, "", t, 2048, dialog.FileName);
                    settext = new string(t, 0, l);
                    if (Utility.StringEmpty(settext) == false)
                    {
                        // Splitting leaves empty pieces at the end; the empty check in the loop
                        // skips them.
                        keys = settext.Split(new char[] { '\0' });
                    }
                    if (keys != null)
                    {
                        foreach (string k in keys)
                        {
                            if (Utility.StringEmpty(k) == false)
                            {
                                t = new char[2048];
                                // Each value is read into a fresh 2048-character buffer and stored
                                // unchanged under the same key.
                                l = NativeMethods.GetPrivateProfileString(
                                    "Affiiniparametrit", k, "", t, 2048, dialog.FileName);
                                settext = new string(t, 0, l);
                                Utility.SettingWrite("Affiiniparametrit", k, settext);
                                n++;
                            }
                        }
                    }
                    // n counts the non-empty keys copied and is shown in the summary.
                    MessageBox.Show(master, "Tuotu " + n.ToString() + " Affiiniparametri- tallennetta.",
                        "Tuo", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else if (sender == HelmertImport)
                {
                    t = new char[2048];
                    // Same two-step read for the Helmert section.
                    var l = NativeMethods.GetPrivateProfileString(
                        "Helmertparametrit", null, "", t, 2048, dialog.FileName);
                    settext = new string(t, 0, l);
                    if (Utility.StringEmpty(settext) == false)
                    {
                        keys = settext.Split(new char[] { '\0' });
                    }
                    if (keys != null)
                    {
                        foreach (string k in keys)
                        {
                            if (Utility.StringEmpty(k) == false)
                            {
                                t = new char[2048];
                                l = NativeMethods.GetPrivateProfileString(
                                    "Helmertparametrit", k, "", t, 2048, dialog.FileName);
                                settext = new string(t, 0, l);
                                Utility.SettingWrite("Helmertparametrit", k, settext);
                                n++;
                            }
                        }
                    }
                    MessageBox.Show(master, "Tuotu " + n.ToString() + " Helmertparametri- tallennetta.",
                        "Tuo", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                SaveListUpdate(sender, null);
                master.Progress.Percent(0);
                master.Progress.Wait(false);
            }
            dialog.Dispose();
        }

        /// <summary>
        /// Writes every saved entry of the matching section to the chosen INI file, one key per
        /// entry. WritePrivateProfileString creates the file and section as needed and keeps other
        /// keys already in an existing file.
        /// </summary>
        private void Export_Click(object sender, EventArgs e)
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = "Asetustiedosto|*.ini";
            dialog.FilterIndex = 1;
            dialog.Title = "Vie";
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                int n = 0;
                master.Progress.Wait(true);
                if (sender == AffineExport)
                {
                    // A null key returns the stored names separated by null characters, as in
                    // SaveListUpdate.
                    string keys = Utility.SettingRead("Affiiniparametrit", null, null);
                    bool flg;
                    if (Utility.StringEmpty(keys) == false)
                    {
                        string[] keylist = keys.Split(new char[] { '\0' });
                        foreach (string k in keylist)
                        {
                            if (Utility.StringEmpty(k) == false)
                            {
                                string val = Utility.SettingRead("Affiiniparametrit", k, null);
                                NativeMethods.WritePrivateProfileString(
                                    "Affiiniparametrit", k, val, dialog.FileName);
                                n++;
                            }
                        }
                    }
                    flg = true;
                    master.Progress.Percent(0);
                    if (flg == true)
                    {
                        MessageBox.Show(master, "Viety " + n.ToString() + " Affiiniparametrit- tallennetta.",
                            "Vie", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        MessageBox.Show(master, "Tiedostoa " + dialog.FileName + " ei voi tallentaa.",
                            "Vie", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                else if (sender == HelmertExport)
                {
                    // Same export for the Helmert section.
                    string keys = Utility.SettingRead("Helmertparametrit", null, null);
                    bool flg;
                    if (Utility.StringEmpty(keys) == false)
                    {
                        string[] keylist = keys.Split(new char[] { '\0' });
                        foreach (string k in keylist)
                        {
                            if (Utility.StringEmpty(k) == false)
                            {
                                string val = Utility.SettingRead("Helmertparametrit", k, null);
                                NativeMethods.WritePrivateProfileString(
                                    "Helmertparametrit", k, val, dialog.FileName);
                                n++;
                            }
                        }
                    }
                    flg = true;
                    master.Progress.Percent(0);
                    if (flg == true)
                    {
                        MessageBox.Show(master, "Viety " + n.ToString() + " Helmertparametrit- tallennetta.",
                            "Vie", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        MessageBox.Show(master, "Tiedostoa " + dialog.FileName + " ei voi tallentaa.",
                            "Vie", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                master.Progress.Percent(0);
                master.Progress.Wait(false);
            }
            dialog.Dispose();
        }

        /// <summary>
        /// Switches the conversion mode. The tool buttons have AutoCheck off, so this handler
        /// checks the clicked one, clears the rest and shows only that mode's panels; ConvertNone
        /// shows none. Execute converts with whichever button is checked on OK.
        /// </summary>
        private void Tab_Click(object sender, EventArgs e)
        {
            if (CheckValidation() == false)
            {
                return;
            }
            bool none = (sender == ConvertNone);
            bool system = (sender == ConvertSystem);
            bool affine = (sender == ConvertCustomAffine);
            bool helmert = (sender == ConvertCustomHelmert);
            ConvertNone.Checked = none;
            ConvertSystem.Checked = system;
            ConvertCustomAffine.Checked = affine;
            ConvertCustomHelmert.Checked = helmert;
            SystemPanel.Visible = system;
            AffinePanel.Visible = affine;
            AffineSavePanel.Visible = affine;
            HelmertPanel.Visible = helmert;
            HelmertSavePanel.Visible = helmert;
        }

        /// <summary>
        /// Handles the source and target buttons. FromSelected and ToRemove toggle, and the other
        /// four act as two exclusive pairs. Enabling then follows the checked states, and the final
        /// CheckValidation recomputes OK, which depends on these choices and on the chosen file
        /// paths.
        /// </summary>
        private void FromTo_Click(object sender, EventArgs e)
        {
            if (CheckValidation() == false)
            {
                return;
            }
            bool fromcad = (sender == FromCad);
            bool fromfile = (sender == FromFile);
            bool fromsel = (sender == FromSelected);
            bool tocad = (sender == ToCad);
            bool tofile = (sender == ToFile);
            bool toremove = (sender == ToRemove);
            if (fromsel == true)
            {
                FromSelected.Checked = !FromSelected.Checked;
            }
            else if (toremove == true)
            {
                ToRemove.Checked = !ToRemove.Checked;
            }
            else
            {
                if ((fromcad == true) || (fromfile == true))
                {
                    FromCad.Checked = fromcad;
                    FromFile.Checked = fromfile;
                }
                else if ((tocad == true) || (tofile == true))
                {
                    ToCad.Checked = tocad;
                    ToFile.Checked = tofile;
                }
                // Example: choosing FromFile disables selected-only and ToRemove, and enables the
                // source file name and the browse button.
                FromSelected.Enabled = FromCad.Checked;
                ToRemove.Enabled = (FromCad.Checked && ToCad.Checked);
                FromFileName.Enabled = FromFile.Checked;
                FromOpen.Enabled = FromFile.Checked;
                ToFileName.Enabled = ToFile.Checked;
                ToOpen.Enabled = ToFile.Checked;
            }
            CheckValidation();
        }

        /// <summary>
        /// Picks the source point file and its format. The filter lists the built-in formats in
        /// default order, followed by the user formats. FilterIndex is 1-based, so an index past
        /// the built-in count selects a user format. The file is accepted only for a built-in
        /// format other than Unknown, or when its format settings are valid.
        /// </summary>
        private void FromOpen_Click(object sender, EventArgs e)
        {
            if (CheckValidation() == false)
            {
                return;
            }
            TextBox txtbox = FromFileName;
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Title = "Lähtöpisteet";
            List<PointData.Formats> fmtlist = PointData.GetDefaultFormatOrder(true);
            string filter = PointData.GetPointFilter(fmtlist);
            List<string> formats;
            string errors;
            PointData.ReadUserFormats(out formats, out errors);
            if (string.IsNullOrEmpty(errors) == false)
            {
                filter += errors;
            }
            dialog.Filter = filter;
            // The last used format from the settings preselects its filter; a format missing from
            // the list falls back to the first filter.
            PointData.Formats format = PointData.FormatFromValue(Utility.SettingRead("Mittaus", "Muoto", 0));
            int idx = fmtlist.IndexOf(format);
            dialog.FilterIndex = (idx == -1) ? 1 : idx + 1;
            dialog.FileName = (string)txtbox.Tag;
            DialogResult res = dialog.ShowDialog();
            bool flg = (res == DialogResult.OK);
            if (flg == true)
            {
                string filename = dialog.FileName;
                int fidx = dialog.FilterIndex;
                // Example: with 6 built-in formats, filter 8 gives user index 8 − 6 − 1 = 1, the
                // second user format.
                format = (fidx > fmtlist.Count) ? PointData.Formats.User : fmtlist[fidx - 1];
                int user = -1;
                if (format == PointData.Formats.User)
                {
                    user = fidx - fmtlist.Count - 1;
                }
                string userformat = (format == PointData.Formats.User) ? formats[user] : null;
                UnknownSurveyPointFormatSettings fmtset;
                bool existset;
                fmtset = PointData.GetUnknownPointFormatSettings(master, format, filename, userformat, out existset);
                bool[] errs;
                flg = (format != PointData.Formats.Unknown) && (format != PointData.Formats.User);
                if (flg == false)
                {
                    flg = (fmtset != null) && (fmtset.IsValid(out errs) == true);
                }
                if (flg)
                {
                    // The full path goes to Tag and fromfilename; the box shows a shortened form
                    // that fits its width.
                    txtbox.Tag = dialog.FileName;
                    txtbox.Text = Utility.EllipsisText(dialog.FileName, txtbox.Font, FromFileName.ClientSize);
                    fromformat = format;
                    fromformatsettings = fmtset;
                    fromfilename = dialog.FileName;
                }
            }
            dialog.Dispose();
            // Revalidates so OK reflects the new path, whether or not a file was accepted.
            CheckValidation();
        }

        /// <summary>
        /// Picks the target file. Only built-in formats are offered, so the 1-based FilterIndex
        /// minus one indexes fmtlist directly.
        /// </summary>
        private void ToOpen_Click(object sender, EventArgs e)
        {
            if (CheckValidation() == false)
            {
                return;
            }
            TextBox txtbox = ToFileName;
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Title = "Tulostiedosto";
            List<PointData.Formats> fmtlist = PointData.GetDefaultFormatOrder(false);
            dialog.Filter = PointData.GetPointFilter(fmtlist);
            PointData.Formats format = PointData.FormatFromValue(Utility.SettingRead("Mittaus", "Muoto", 0));
            int idx = fmtlist.IndexOf(format);
            dialog.FilterIndex = (idx == -1) ? 1 : idx + 1;
            dialog.FileName = (string)txtbox.Tag;
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                txtbox.Tag = dialog.FileName;
                txtbox.Text = Utility.EllipsisText(dialog.FileName, txtbox.Font, txtbox.ClientSize);
                idx = dialog.FilterIndex - 1;
                toformat = fmtlist[idx];
                tofilename = dialog.FileName;
            }
            dialog.Dispose();
            CheckValidation();
        }

        /// <summary>
        /// Reads an attribute of a block insert by tag name. A missing attribute gives an empty
        /// value and show false.
        /// </summary>
        private void AttribGet(vdInsert ins, string name, out string value, out bool show)
        {
            vdAttrib attrib = ins.Attributes.FindTagName(name);
            if (attrib != null)
            {
                value = attrib.ValueString;
                show = (attrib.visibility == vdFigure.VisibilityEnum.Visible);
            }
            else
            {
                value = "";
                show = false;
            }
        }

        /// <summary>
        /// Sets an attribute's value and visibility when the tag exists; a missing tag is ignored.
        /// Invalidating before and after the update repaints both the old and the new appearance.
        /// </summary>
        private void AttribSet(vdInsert ins, string name, string value, bool show)
        {
            vdAttrib attrib = ins.Attributes.FindTagName(name);
            if (attrib != null)
            {
                attrib.Invalidate();
                attrib.ValueString = value;
                attrib.visibility = show ? vdFigure.VisibilityEnum.Visible : vdFigure.VisibilityEnum.Invisible;
                attrib.Update();
                attrib.Invalidate();
            }
        }

        #endregion

        #region convert

        /// <summary>
        /// Converts one point using the system and height choices in the four lists. Each list text
        /// is mapped to an enum value: "KKJ3 / YKJ" maps to YKJ, and unrecognised text falls back
        /// to ETRS_TM35FIN. Returns false, leaving the point as it was, when the plane conversion
        /// returns null.
        /// </summary>
        private bool ConvertSystems(ref PointData.Point point)
        {
            CoordinateSystems.CoordSystem fromk, tok;
            CoordinateSystems.HeightSystem fromh, toh;
            string s = ConvertFrom.SelectedItem.ToString();
            switch (s)
            {
                case "EUREF_FIN_GRS80": fromk = CoordinateSystems.CoordSystem.EUREF_FIN_GRS80; break;
                case "EUREF_FIN_GRS80h": fromk = CoordinateSystems.CoordSystem.EUREF_FIN_GRS80h; break;
                case "EUREF_FIN_XYZ": fromk = CoordinateSystems.CoordSystem.EUREF_FIN_XYZ; break;
                case "ETRS_TM35FIN": fromk = CoordinateSystems.CoordSystem.ETRS_TM35FIN; break;
                case "ETRS_TMn": fromk = CoordinateSystems.CoordSystem.ETRS_TMn; break;
                case "ETRS_TM34": fromk = CoordinateSystems.CoordSystem.ETRS_TM34; break;
                case "ETRS_TM35": fromk = CoordinateSystems.CoordSystem.ETRS_TM35; break;
                case "ETRS_TM36": fromk = CoordinateSystems.CoordSystem.ETRS_TM36; break;
                case "ETRS_GKn": fromk = CoordinateSystems.CoordSystem.ETRS_GKn; break;
                case "ETRS_GK19": fromk = CoordinateSystems.CoordSystem.ETRS_GK19; break;
                case "ETRS_GK20": fromk = CoordinateSystems.CoordSystem.ETRS_GK20; break;
                case "ETRS_GK21": fromk = CoordinateSystems.CoordSystem.ETRS_GK21; break;
                case "ETRS_GK22": fromk = CoordinateSystems.CoordSystem.ETRS_GK22; break;
                case "ETRS_GK23": fromk = CoordinateSystems.CoordSystem.ETRS_GK23; break;
                case "ETRS_GK24": fromk = CoordinateSystems.CoordSystem.ETRS_GK24; break;
                case "ETRS_GK25": fromk = CoordinateSystems.CoordSystem.ETRS_GK25; break;
                case "ETRS_GK26": fromk = CoordinateSystems.CoordSystem.ETRS_GK26; break;
                case "ETRS_GK27": fromk = CoordinateSystems.CoordSystem.ETRS_GK27; break;
                case "ETRS_GK28": fromk = CoordinateSystems.CoordSystem.ETRS_GK28; break;
                case "ETRS_GK29": fromk = CoordinateSystems.CoordSystem.ETRS_GK29; break;
                case "ETRS_GK30": fromk = CoordinateSystems.CoordSystem.ETRS_GK30; break;
                case "ETRS_GK31": fromk = CoordinateSystems.CoordSystem.ETRS_GK31; break;
                case "YKJ": fromk = CoordinateSystems.CoordSystem.YKJ; break;
                case "KKJn": fromk = CoordinateSystems.CoordSystem.KKJn; break;
                case "KKJ0": fromk = CoordinateSystems.CoordSystem.KKJ0; break;
                case "KKJ1": fromk = CoordinateSystems.CoordSystem.KKJ1; break;
                case "KKJ2": fromk = CoordinateSystems.CoordSystem.KKJ2; break;
                case "KKJ3": fromk = CoordinateSystems.CoordSystem.KKJ3; break;
                case "KKJ3 / YKJ": fromk = CoordinateSystems.CoordSystem.YKJ; break;
                case "KKJ4": fromk = CoordinateSystems.CoordSystem.KKJ4; break;
                case "KKJ5": fromk = CoordinateSystems.CoordSystem.KKJ5; break;
                case "KKJ_Hayford": fromk = CoordinateSystems.CoordSystem.KKJ_Hayford; break;
                case "KKJ_Hayford_h": fromk = CoordinateSystems.CoordSystem.KKJ_Hayford_h; break;
                case "KKJ_XYZ": fromk = CoordinateSystems.CoordSystem.KKJ_XYZ; break;
                default: fromk = CoordinateSystems.CoordSystem.ETRS_TM35FIN; break;
            }
            s = ConvertTo.SelectedItem.ToString();
            switch (s)
            {
                case "EUREF_FIN_GRS80": tok = CoordinateSystems.CoordSystem.EUREF_FIN_GRS80; break;
                case "EUREF_FIN_GRS80h": tok = CoordinateSystems.CoordSystem.EUREF_FIN_GRS80h; break;
                case "EUREF_FIN_XYZ": tok = CoordinateSystems.CoordSystem.EUREF_FIN_XYZ; break;
                case "ETRS_TM35FIN": tok = CoordinateSystems.CoordSystem.ETRS_TM35FIN; break;
                case "ETRS_TMn": tok = CoordinateSystems.CoordSystem.ETRS_TMn; break;
                case "ETRS_TM34": tok = CoordinateSystems.CoordSystem.ETRS_TM34; break;
                case "ETRS_TM35": tok = CoordinateSystems.CoordSystem.ETRS_TM35; break;
                case "ETRS_TM36": tok = CoordinateSystems.CoordSystem.ETRS_TM36; break;
                case "ETRS_GKn": tok = CoordinateSystems.CoordSystem.ETRS_GKn; break;
                case "ETRS_GK19": tok = CoordinateSystems.CoordSystem.ETRS_GK19; break;
                case "ETRS_GK20": tok = CoordinateSystems.CoordSystem.ETRS_GK20; break;
                case "ETRS_GK21": tok = CoordinateSystems.CoordSystem.ETRS_GK21; break;
                case "ETRS_GK22": tok = CoordinateSystems.CoordSystem.ETRS_GK22; break;
                case "ETRS_GK23": tok = CoordinateSystems.CoordSystem.ETRS_GK23; break;
                case "ETRS_GK24": tok = CoordinateSystems.CoordSystem.ETRS_GK24; break;
                case "ETRS_GK25": tok = CoordinateSystems.CoordSystem.ETRS_GK25; break;
                case "ETRS_GK26": tok = CoordinateSystems.CoordSystem.ETRS_GK26; break;
                case "ETRS_GK27": tok = CoordinateSystems.CoordSystem.ETRS_GK27; break;
                case "ETRS_GK28": tok = CoordinateSystems.CoordSystem.ETRS_GK28; break;
                case "ETRS_GK29": tok = CoordinateSystems.CoordSystem.ETRS_GK29; break;
                case "ETRS_GK30": tok = CoordinateSystems.CoordSystem.ETRS_GK30; break;
                case "ETRS_GK31": tok = CoordinateSystems.CoordSystem.ETRS_GK31; break;
                case "YKJ": tok = CoordinateSystems.CoordSystem.YKJ; break;
                case "KKJn": tok = CoordinateSystems.CoordSystem.KKJn; break;
                case "KKJ0": tok = CoordinateSystems.CoordSystem.KKJ0; break;
                case "KKJ1": tok = CoordinateSystems.CoordSystem.KKJ1; break;
                case "KKJ2": tok = CoordinateSystems.CoordSystem.KKJ2; break;
                case "KKJ3": tok = CoordinateSystems.CoordSystem.KKJ3; break;
                case "KKJ3 / YKJ": tok = CoordinateSystems.CoordSystem.YKJ; break;
                case "KKJ4": tok = CoordinateSystems.CoordSystem.KKJ4; break;
                case "KKJ5": tok = CoordinateSystems.CoordSystem.KKJ5; break;
                case "KKJ_Hayford": tok = CoordinateSystems.CoordSystem.KKJ_Hayford; break;
                case "KKJ_Hayford_h": tok = CoordinateSystems.CoordSystem.KKJ_Hayford_h; break;
                case "KKJ_XYZ": tok = CoordinateSystems.CoordSystem.KKJ_XYZ; break;
                default: tok = CoordinateSystems.CoordSystem.ETRS_TM35FIN; break;
            }
            // The empty height entry, like any other unmatched text, maps to None.
            s = ConvertFromH.SelectedItem.ToString();
            switch (s)
            {
                case "N43": fromh = CoordinateSystems.HeightSystem.N43; break;
                case "N60": fromh = CoordinateSystems.HeightSystem.N60; break;
                case "N2000": fromh = CoordinateSystems.HeightSystem.N2000; break;
                default: fromh = CoordinateSystems.HeightSystem.None; break;
            }
            s = ConvertToH.SelectedItem.ToString();
            switch (s)
            {
                case "N43": toh = CoordinateSystems.HeightSystem.N43; break;
                case "N60": toh = CoordinateSystems.HeightSystem.N60; break;
                case "N2000": toh = CoordinateSystems.HeightSystem.N2000; break;
                default: toh = CoordinateSystems.HeightSystem.None; break;
            }
            // gPoint takes easting as x and northing as y, and the results are mapped back the
            // same way.
            var gpt0 = new gPoint(point.E, point.N, point.Z);
            var gpt1 = coordinatesystems.Convert(gpt0, fromk, tok);
            if (gpt1 != null)
            {
                // The height correction is computed from the unconverted point and the source
                // system, then added to the converted z.
                gpt1.z += coordinatesystems.ConvertHeight(gpt0, fromk, fromh, toh);
                point.N = gpt1.y;
                point.E = gpt1.x;
                point.Z = gpt1.z;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Applies the custom affine or Helmert parameters from the last validation. The height
        /// shift ah or hh, kept in drawing units, is added in metres to z after the plane
        /// transform. Returns false and leaves the point unchanged when the transform fails.
        /// </summary>
        private bool ConvertCustom(bool affine, ref PointData.Point point)
        {
            // Example: in a millimetre drawing a height shift of 500 adds 500 × 0.001 = 0.5 to z;
            // in other units it is added unscaled.
            double unit = Utility.UnitIsMM(master.Document) ? 0.001 : 1.0;
            if (affine == true)
            {
                var gpt0 = new gPoint(point.E, point.N, point.Z);
                // The six parameters go to CustomAffine in box order A…F. The labels lay them out
                // as N = A + C·N0 + D·E0 and E = B + E·N0 + F·E0.
                var gpt1 = coordinatesystems.CustomAffine(gpt0, aa, ab, ac, ad, ae, af);
                if (gpt1 != null)
                {
                    gpt1.z += ah * unit;
                    point.N = gpt1.y;
                    point.E = gpt1.x;
                    point.Z = gpt1.z;
                    return true;
                }
                return false;
            }
            else
            {
                var gpt0 = new gPoint(point.E, point.N, point.Z);
                // Four parameters; the labels read N = A + C·N0 − D·E0 and E = B + D·N0 + C·E0,
                // with C2 and D2 mirroring C and D.
                var gpt1 = coordinatesystems.CustomHelmert(gpt0, ha, hb, hc, hd);
                if (gpt1 != null)
                {
                    gpt1.z += hh * unit;
                    point.N = gpt1.y;
                    point.E = gpt1.x;
                    point.Z = gpt1.z;
                    return true;
                }
                return false;
            }
        }

        #endregion

        #region dialog buttons

        /// <summary>
        /// Closes with OK only when the focused value validates. That check also refreshes aa…hh,
        /// which Execute then uses and stores. The button has no DialogResult of its own, so
        /// setting it here is what ends ShowDialog with OK.
        /// </summary>
        private void OKButton_Click(object sender, EventArgs e)
        {
            if (CheckValidation() == false)
            {
                return;
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        #endregion
    }
}
