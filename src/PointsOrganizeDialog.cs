/*
 * Shows a modal dialog that organizes measurement points in the active drawing (vdInsert blocks
 * that carry an MM_PNT extended property): it removes near-duplicates, renumbers the points, joins
 * them with a polyline and moves them to layers named after their codes. Execute builds the
 * dialog, fills its controls from properties stored on layer "0" and from the point code list,
 * then shows it in a loop, because the pick button closes the dialog so the user can click a point
 * and then reopens it. After OK, the chosen points go into one list that each enabled step works
 * on in a fixed order: removal, renumbering, polyline, layers. Value_Validating parses the numeric
 * text boxes into the tol and dist fields; the field events, CheckValidation and Execute all call
 * it. All drawing changes sit between one undo begin/end pair, and a message box then reports the
 * counts.
 */
using System;
using System.Collections.Generic;
using Microsoft.VisualBasic;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Geometry;
using System.Windows.Forms;
using System.Drawing;

namespace mm
{
    // ---------------------------------------- Järjestä pisteitä ----------------------------------------

    class PointsOrganizeDialog : Form
    {

        /// <summary>
        /// Owning main form; Execute sets it before any other dialog method runs, because
        /// validation and point lookup read its Document and Selection.
        /// </summary>
        private MasterForm master;
        private bool changed = true;
        /// <summary>
        /// Set by the pick button just before it closes the dialog; Execute reads it to tell a pick
        /// request from a real cancel, then clears it.
        /// </summary>
        private bool pickcode;
        /// <summary>
        /// Parsed tolerance and text search distance, rewritten by every Value_Validating call
        /// whether or not the text is valid.
        /// </summary>
        private double tol;
        private double dist;
        /// <summary>
        /// True when the current selection holds at least one undeleted point insert; this decides
        /// whether the "selected only" option can be used.
        /// </summary>
        private bool pointselected;
        private bool pointexist;

        #region " Windows Form Designer generated code "

        /// <summary>
        /// Only builds the controls; Execute fills every field and control state before the dialog
        /// is shown.
        /// </summary>
        public PointsOrganizeDialog()
        {

            // This call is required by the Windows Form Designer.
            InitializeComponent();

        }

        // ---------------------------------------- EXECUTE

        // Dialogi suoritetaan ja suoritus palauttaa True hyväksytty False peruutettu
        public static bool Execute(MasterForm master)
        {

            // Stays false unless the user confirms with OK, so a cancel or an empty layout returns
            // false and changes nothing.
            bool ret = false;
            VectorDraw.Professional.vdObjects.vdDocument doc = master.Document;

            // An active layout with no entities skips the dialog and only beeps.
            if (doc.ActiveLayOut.Entities.Count != 0)
            {

                PointsOrganizeDialog dialog = new PointsOrganizeDialog();
                dialog.master = master;
                dialog.pointselected = dialog.PointSelected();
                dialog.pointexist = dialog.pointselected || dialog.PointExist();
                VectorDraw.Professional.vdCollections.vdSelection selection = master.Selection;
                // Selection size taken before the dialog opens; the "selected only" branch walks
                // exactly this many items.
                int cnt = selection.Count;

                VectorDraw.Professional.vdPrimaries.vdLayer zero = doc.Layers.FindName("0");
                // Counters for the final report: removed duplicates, renumbered points, polyline
                // vertices and points moved to another layer.
                int removed = 0;
                int num = 0;
                int pol = 0;
                int lay = 0;

                dialog.RenumberStart.Text = "1";

                // The duplicate tolerance is kept as the MM_RMTOL property on layer "0",
                // defaulting to "1", and is written back there only when removal runs.
                dialog.RemoveTolerance.Text = Utility.PropertyGet(zero, "MM_RMTOL", "1");

                dialog.PolyCodeValue.Items.Clear();
                {
                    string[] list = SurveyCommands.GetAllPointCodes(doc);
                    // With no codes in the drawing, one blank item is added so the drop-down list
                    // still has an entry.
                    if (list.Length > 0) dialog.PolyCodeValue.Items.AddRange(list);
                    else dialog.PolyCodeValue.Items.Add("");
                }
                dialog.PolyCodeValue.Text = "";

                // Each Tag holds the last accepted text; pressing Escape in a field restores it
                // from here.
                dialog.RenumberStart.Tag = dialog.RenumberStart.Text;
                dialog.RemoveTolerance.Tag = dialog.RemoveTolerance.Text;
                dialog.PolyCodeValue.Tag = dialog.PolyCodeValue.Text;

                dialog.PointsSelected.Enabled = dialog.pointselected;
                dialog.PointsSelected.Checked = dialog.pointselected;
                dialog.PointsAll.Checked = !dialog.PointsSelected.Checked;
                dialog.RemoveSame.Checked = false;
                dialog.RemoveToleranceLabel.Enabled = false;
                dialog.RemoveTolerance.Enabled = false;
                dialog.Renumber.Checked = true;
                dialog.RenumberOrder.Checked = true;
                dialog.RenumberXY.Checked = false;
                dialog.RenumberYX.Checked = false;
                dialog.RenumberNearestText.Checked = false;
                dialog.RenumberTextDist.Enabled = false;
                // The text search distance is read from MM_ORGDST on layer "0"; the default is
                // 1000 when the document unit is millimetres, otherwise 1.
                dialog.dist = Utility.PropertyGet(zero, "MM_ORGDST", Utility.UnitIsMM(doc) ? 1000.0 : 1.0);
                dialog.RenumberTextDist.Text = Utility.NumberFormat(dialog.master, dialog.dist, Utility.NumberUnit.mm);
                dialog.RenumberTextDist.Tag = dialog.RenumberTextDist.Text;
                dialog.Poly.Checked = false;
                dialog.PolyCode.Enabled = false;
                dialog.PolyCode.Checked = false;
                dialog.PolyCodeValue.Enabled = false;
                dialog.PolyCodePick.Enabled = false;
                dialog.PolyCurved.Enabled = false;
                dialog.PolyCurved.Checked = false;
                dialog.Layers.Enabled = true;
                dialog.Layers.Checked = false;

                // Focus starts in the start number box, so Value_KeyDown and validation apply
                // there first.
                dialog.ActiveControl = dialog.RenumberStart;

                bool done = false;

                // ShowDialog closes both on Cancel and on the pick button; only a pending pick
                // reopens the dialog, any other non-OK result ends the loop.
                while (!done)
                {

                    // With a null sender the tolerance and distance texts are re-parsed into tol
                    // and dist before each showing, so the fields match what the dialog shows.
                    dialog.Value_Validating(null, new System.ComponentModel.CancelEventArgs());
                    if (dialog.ShowDialog(master) == DialogResult.OK)
                    {

                        // EXECUTE
                        done = true;
                        ret = true;

                    }
                    else
                    {
                        if (dialog.pickcode)
                        {
                            doc.Prompt("Osoita mittapiste, jonka koodi valitaan.");
                            VectorDraw.Geometry.gPoint cpt;
                            VectorDraw.Professional.vdPrimaries.vdFigure fig;
                            VectorDraw.Actions.StatusCode status = doc.ActionUtility.getUserEntity(out fig, out cpt);
                            doc.Prompt(null);
                            // Only a picked insert carrying MM_PNT is accepted; on a cancel or any
                            // other entity the code box keeps its current value.
                            if (status != VectorDraw.Actions.StatusCode.Cancel && fig != null && fig is VectorDraw.Professional.vdFigures.vdInsert && fig.XProperties.FindName("MM_PNT") != null)
                            {
                                string value;
                                bool show;
                                AttribGet(fig as VectorDraw.Professional.vdFigures.vdInsert, "MM_CD", out value, out show);
                                dialog.PolyCodeValue.Text = value;
                                // Updating the Tag too makes the picked code the value Escape goes
                                // back to.
                                dialog.PolyCodeValue.Tag = dialog.PolyCodeValue.Text;
                            }
                        }
                        else done = true;
                        dialog.pickcode = false;
                    }

                }

                // EXECUTE
                if (ret)
                {

                    // The undo group started here is closed by UndoEnd at the end of this block,
                    // so every deletion, renumbering, new polyline and layer change can be undone
                    // as one step.
                    int undonum = Utility.UndoBegin(doc);
                    master.Progress.Wait(true);
                    doc.DisableRedraw = true;

                    vdSelection points = new vdSelection();

                    // valitaan

                    System.Collections.Generic.List<VectorDraw.Professional.vdFigures.vdInsert> lst = new System.Collections.Generic.List<VectorDraw.Professional.vdFigures.vdInsert>();

                    // "All" takes undeleted point inserts from the active layout that are not on
                    // frozen layers; "selected only" takes them from the captured selection
                    // without checking for frozen layers.
                    if (dialog.PointsAll.Checked)
                    {
                        foreach (VectorDraw.Professional.vdPrimaries.vdFigure figure in master.Document.ActiveLayOut.Entities)
                        {
                            if (!figure.Deleted && !figure.Layer.Frozen && figure is VectorDraw.Professional.vdFigures.vdInsert && figure.XProperties.FindName("MM_PNT") != null) lst.Add(figure as VectorDraw.Professional.vdFigures.vdInsert);
                        }
                    }
                    else if (dialog.PointsSelected.Checked && cnt > 0)
                    {

                        for (int i = 0; i < cnt; i++)
                        {

                            VectorDraw.Professional.vdPrimaries.vdFigure figure = master.Selection[i];

                            if (!figure.Deleted && figure is VectorDraw.Professional.vdFigures.vdInsert && figure.XProperties.FindName("MM_PNT") != null) lst.Add(figure as VectorDraw.Professional.vdFigures.vdInsert);

                        }

                    }

                    // tarpeettomat pois

                    if (dialog.RemoveSame.Checked)
                    {

                        // The tolerance is parsed again from the text here, with mm as the unit,
                        // instead of using the tol field.
                        double tolerance = Utility.NumberValue(doc, dialog.RemoveTolerance.Text, Utility.NumberUnit.mm);

                        removed = 0;
                        // cnt2 is the last valid index; an empty list gives -1 and a single point
                        // gives 0, and in both cases the loop does nothing.
                        int cnt2 = lst.Count - 1;
                        if (cnt2 != 0)
                        {
                            // Each point is compared only with the points after it, and the
                            // earlier point of a close pair is the one kept. With a tolerance of 1
                            // and x = 0, 0.5, 3: i=0 removes x=0.5, cnt2 drops from 2 to 1 and j
                            // steps back so x=3 is tested next and kept; then i=1 is not below
                            // cnt2 and the loop ends.
                            for (int i = 0; i < cnt2; i++)
                            {
                                dialog.master.Progress.Percent(Utility.Percent(i, cnt2));
                                VectorDraw.Geometry.gPoint thispoint = lst[i].InsertionPoint;
                                for (int j = i + 1; j < cnt2 + 1; j++)
                                {
                                    VectorDraw.Geometry.gPoint otherpoint = lst[j].InsertionPoint;
                                    // Distances are measured to point i itself, not along a chain:
                                    // with x = 0, 0.8, 1.6 and a tolerance of 1, only 0.8 is
                                    // removed, because 1.6 is 1.6 away from 0.
                                    if (thispoint.Distance3D(otherpoint) < tolerance)
                                    {
                                        // The duplicate is marked deleted in the drawing and also
                                        // taken out of lst, so the later steps never see it.
                                        lst[j].Deleted = true;
                                        // After RemoveAt the next item moves into slot j, so j is
                                        // decremented and cnt2 shrinks to keep both the inner and
                                        // outer bounds on the shorter list.
                                        lst.RemoveAt(j);
                                        removed += 1;
                                        cnt2 -= 1;
                                        j -= 1;
                                    }
                                }
                            }
                        }

                        Utility.PropertySet(zero, "MM_RMTOL", dialog.RemoveTolerance.Text);

                    }

                    // numerointi

                    if (dialog.Renumber.Checked)
                    {

                        // järjestys
                        if (dialog.RenumberXY.Checked) lst.Sort(new Comparison<VectorDraw.Professional.vdFigures.vdInsert>(CompareXY));
                        else if (dialog.RenumberYX.Checked) lst.Sort(new Comparison<VectorDraw.Professional.vdFigures.vdInsert>(CompareYX));

                        // aloitusnumero
                        string number = dialog.RenumberStart.Text;

                        // teksti
                        System.Collections.Generic.List<VectorDraw.Professional.vdFigures.vdText> nearestList = null;
                        // All texts are gathered once here, not once for each point.
                        if (dialog.RenumberNearestText.Checked) nearestList = SurveyCommands.GetAllTexts(doc);

                        foreach (VectorDraw.Professional.vdFigures.vdInsert item in lst)
                        {
                            if (dialog.RenumberNearestText.Checked)
                            {

                                VectorDraw.Geometry.gPoint p = item.InsertionPoint;
                                // A text found within dist of the point replaces the running
                                // number, and later points continue from it; with no text nearby
                                // the point gets the next number in the sequence.
                                string txt = SurveyCommands.NearestText(doc, p, dialog.dist, nearestList);
                                if (txt != null)
                                {
                                    number = PointData.NumberModifyValid(txt);
                                }
                            }

                            // The number is written both into the visible MM_NR attribute and into
                            // the MM_NR extended property.
                            AttribSet(item, "MM_NR", number, true);
                            Utility.PropertySet(item, "MM_NR", number);

                            // seuraava
                            number = PointData.NumberNext(number, 1);

                        }

                        num = lst.Count;

                    }

                    // yhdistäminen
                    if (dialog.Poly.Checked)
                    {

                        // järjestys
                        if (!dialog.Renumber.Checked) lst.Sort(new Comparison<VectorDraw.Professional.vdFigures.vdInsert>(CompareNumber));

                        string pid = dialog.PolyCodeValue.Text;

                        VectorDraw.Professional.vdFigures.vdPolyline polyline = new VectorDraw.Professional.vdFigures.vdPolyline();
                        foreach (VectorDraw.Professional.vdFigures.vdInsert item in lst)
                        {
                            string value;
                            bool show;
                            AttribGet(item, "MM_CD", out value, out show);
                            // With the code filter on, only points whose MM_CD attribute matches
                            // the chosen code text become vertices; with it off, every listed
                            // point does.
                            if (!dialog.PolyCode.Checked || (dialog.PolyCode.Checked && Utility.StringEqual(pid, value))) polyline.VertexList.Add(item.InsertionPoint);
                        }

                        // A polyline needs at least two vertices; with fewer nothing is added and
                        // pol stays 0.
                        if (polyline.VertexList.Count > 1)
                        {

                            if (dialog.PolyCurved.Checked) polyline.SPlineFlag = VectorDraw.Professional.Constants.VdConstSplineFlag.SFlagFITTING;

                            // The new polyline gets the document and its defaults before its layer
                            // is set, and is then added to the model's entities, not to the active
                            // layout's.
                            polyline.SetUnRegisterDocument(doc);
                            polyline.setDocumentDefaults();
                            polyline.Layer = Utility.LayerEnsure(doc, "_MERKINNÄT");
                            doc.Model.Entities.AddItem(polyline);
                            polyline.Update();
                            polyline.Invalidate();

                            pol = polyline.VertexList.Count;

                        }

                    }

                    // kuvatasot
                    if (dialog.Layers.Checked)
                    {


                        foreach (VectorDraw.Professional.vdFigures.vdInsert item in lst)
                        {

                            // The target layer name comes from the MM_CD extended property (not
                            // the attribute), so a point without it goes to "_MITTAPISTEET_".
                            string lname = "_MITTAPISTEET_" + Utility.PropertyGet(item, "MM_CD", "");

                            if (item.Layer.Name != lname)
                            {

                                VectorDraw.Professional.vdPrimaries.vdLayer layer = doc.Layers.FindName(lname);
                                // A missing layer is created, and a deleted one is restored; in
                                // both cases line type, weight and colour are copied from the
                                // "_MITTAPISTEET" layer of the program's defaults document.
                                if (layer == null || layer.Deleted)
                                {
                                    if (layer == null) layer = doc.Layers.Add(lname);
                                    VectorDraw.Professional.vdPrimaries.vdLayer d = Program.Defaults.Document.Layers.FindName("_MITTAPISTEET");
                                    layer.Deleted = false;
                                    layer.LineType = Utility.LineTypeEnsure(doc, d.LineType);
                                    layer.LineWeight = d.LineWeight;
                                    layer.PenColor = d.PenColor;
                                }

                                Utility.LayerEnable(layer);
                                item.Layer = layer;

                                // Only points that actually change layer are counted.
                                lay += 1;

                            }

                        }

                    }

                    // Clears the selection, turns redraw back on, regenerates the view and then
                    // closes the undo group opened at the start.
                    Utility.SelectNone(selection);
                    doc.DisableRedraw = false;
                    doc.Invalidate();
                    Utility.UpdateUCS(master);
                    master.Document.CommandAction.RegenAll();
                    master.Progress.Wait(false);
                    Utility.UndoEnd(doc, false, undonum);

                }

                if (ret)
                {
                    // The report shows removed and renumbered counts, and, as the joined count,
                    // the number of polyline vertices.
                    MessageBox.Show(dialog.master, "Uudelleen numeroitu: " + num.ToString() + ", poistettu: " + removed.ToString() + " ja yhdistetty: " + pol.ToString() + " mittapistettä.\n" + lay.ToString() + " mittapisteen kuvataso muutettu.", "Järjestä mittapisteitä", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

                // The dialog is disposed here on both OK and cancel.
                dialog.Dispose();

            }
            else Utility.Beep();

            return ret;
        }

        // ---------------------------------------- VALIDATING

        private void Value_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {

            // sender is null when Execute calls this to refresh tol and dist; the control
            // reference is used only when sender is not null.
            Control control = sender as Control;

            VectorDraw.Professional.vdObjects.vdDocument doc = master.Document;

            // The start number is checked only when its own box is the sender, so a null-sender
            // call never rejects it.
            if (sender == RenumberStart)
            {

                string number = RenumberStart.Text;
                bool ok = PointData.NumberValid(number);

                e.Cancel = !ok;

            }

            // The tolerance is parsed on every call so tol stays current, but it can cancel only
            // when it is the sender or when sender is null. Valid text is reformatted and stored
            // as the new Tag.
            bool ok1 = Utility.NumberValidate(doc, RemoveTolerance.Text, out tol, double.NaN, Utility.NumberUnit.mm, false);
            if (sender == null || sender == RemoveTolerance) e.Cancel = e.Cancel || !ok1;
            if (ok1 && sender == RemoveTolerance)
            {
                RemoveTolerance.Text = Utility.NumberFormat(master, tol, Utility.NumberUnit.mm);
                changed = Utility.StringEqual(RemoveTolerance.Tag.ToString(), RemoveTolerance.Text) ? changed : true;
                RemoveTolerance.Tag = RemoveTolerance.Text;
            }

            // The text distance follows the same rule and also updates the dist field read during
            // renumbering.
            bool ok2 = Utility.NumberValidate(doc, RenumberTextDist.Text, out dist, double.NaN, Utility.NumberUnit.mm, false);
            if (sender == null || sender == RenumberTextDist) e.Cancel = e.Cancel || !ok2;
            if (ok2 && sender == RenumberTextDist)
            {
                RenumberTextDist.Text = Utility.NumberFormat(master, dist, Utility.NumberUnit.mm);
                RenumberTextDist.Tag = RenumberTextDist.Text;
            }

            // A rejected field keeps focus with its text selected, and the user hears a beep.
            if (e.Cancel && sender != null)
            {

                (control as TextBox).SelectAll();
                Utility.Beep();

            }

        }

        /// <summary>
        /// Runs the same validation on the focused control that leaving it would run; with nothing
        /// focused the check passes.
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
        /// Marking Enter and Escape as input keys sends them to Value_KeyDown in the field, not to
        /// the form's accept and cancel buttons.
        /// </summary>
        private void Value_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Escape)
            {
                e.IsInputKey = true;
            }
        }

        private void Value_KeyDown(object sender, KeyEventArgs e)
        {

            Control control = sender as Control;

            // Enter validates and reformats the field in place without closing the dialog.
            if (e.KeyCode == Keys.Enter)
            {
                Value_Validating(sender, new System.ComponentModel.CancelEventArgs(false));
                e.SuppressKeyPress = true;
                return;
            }
            else if (e.KeyCode == Keys.Escape)
            {
                // Escape puts back the last accepted text from Tag and then validates it.
                control.Text = control.Tag as string;
                e.SuppressKeyPress = true;
                Value_Validating(sender, new System.ComponentModel.CancelEventArgs());
                return;
            }

        }

        /// <summary>
        /// Stops at the first undeleted point insert it finds in the main form's selection.
        /// </summary>
        private bool PointSelected()
        {

            bool ret = false;
            int cnt = master.Selection.Count;
            if (cnt > 0)
            {

                for (int i = 0; i < cnt; i++)
                {

                    VectorDraw.Professional.vdPrimaries.vdFigure figure = master.Selection[i];

                    if (!figure.Deleted && figure is VectorDraw.Professional.vdFigures.vdInsert && figure.XProperties.FindName("MM_PNT") != null)
                    {

                        ret = true;
                        break;

                    }

                }

            }

            return ret;
        }

        /// <summary>
        /// Uses the same test as the "All" collection in Execute, so it is true only if that
        /// collection would find at least one point.
        /// </summary>
        private bool PointExist()
        {
            foreach (VectorDraw.Professional.vdPrimaries.vdFigure figure in master.Document.ActiveLayOut.Entities)
            {
                if (!figure.Deleted && !figure.Layer.Frozen && figure is VectorDraw.Professional.vdFigures.vdInsert && figure.XProperties.FindName("MM_PNT") != null) return true;
            }
            return false;
        }

        /// <summary>
        /// Closing with no DialogResult makes ShowDialog return a non-OK result; pickcode tells
        /// Execute to let the user pick a point and reopen the dialog.
        /// </summary>
        private void A1Pick_Click(object sender, EventArgs e)
        {
            if (!CheckValidation()) return;
            pickcode = true;
            Close();
        }

        /// <summary>
        /// The toggle buttons have AutoCheck off, so this handler sets their Checked state itself.
        /// Points All/Selected and the four order options act as radio groups, and the other
        /// options toggle and enable their dependent controls. Every click first re-checks the
        /// focused field and does nothing if it is invalid.
        /// </summary>
        private void Button_Click(object sender, System.EventArgs e)
        {
            if (!CheckValidation()) return;
            if (sender == PointsAll || sender == PointsSelected)
            {
                PointsAll.Checked = (sender == PointsAll);
                PointsSelected.Checked = (sender == PointsSelected);
            }
            else if (sender == RemoveSame)
            {
                RemoveSame.Checked = !RemoveSame.Checked;
                RemoveToleranceLabel.Enabled = RemoveSame.Checked;
                RemoveTolerance.Enabled = RemoveSame.Checked;
            }
            else if (sender == Renumber)
            {
                Renumber.Checked = !Renumber.Checked;
                RenumberOrder.Enabled = Renumber.Checked;
                RenumberXY.Enabled = Renumber.Checked;
                RenumberYX.Enabled = Renumber.Checked;
                RenumberStartLabel.Enabled = Renumber.Checked;
                RenumberStart.Enabled = Renumber.Checked;
                RenumberNearestText.Enabled = Renumber.Checked;
                RenumberTextDist.Enabled = Renumber.Checked;
            }
            else if (sender == RenumberOrder || sender == RenumberXY || sender == RenumberYX || sender == RenumberNearestText)
            {
                RenumberOrder.Checked = (sender == RenumberOrder);
                RenumberXY.Checked = (sender == RenumberXY);
                RenumberYX.Checked = (sender == RenumberYX);
                RenumberNearestText.Checked = (sender == RenumberNearestText);
                RenumberTextDist.Enabled = RenumberNearestText.Checked;
            }
            else if (sender == Poly)
            {
                Poly.Checked = !Poly.Checked;
                PolyCode.Enabled = Poly.Checked;
                // The code box and pick button are enabled only while both joining and the code
                // filter are on.
                PolyCodeValue.Enabled = (Poly.Checked && PolyCode.Checked);
                PolyCodePick.Enabled = (Poly.Checked && PolyCode.Checked);
                PolyCurved.Enabled = Poly.Checked;
            }
            else if (sender == PolyCode)
            {
                PolyCode.Checked = !PolyCode.Checked;
                PolyCodeValue.Enabled = PolyCode.Checked;
                PolyCodePick.Enabled = PolyCode.Checked;
            }
            else if (sender == PolyCurved)
            {
                PolyCurved.Checked = !PolyCurved.Checked;
            }
            else if (sender == Layers)
            {
                Layers.Checked = !Layers.Checked;
            }
        }

        /// <summary>
        /// OK closes only when the focused field passes validation.
        /// </summary>
        private void OKButton_Click(object sender, EventArgs e)
        {
            if (!CheckValidation()) return;
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Sorts by insertion point x, then y, ascending; points with equal x and y compare as 0,
        /// and List.Sort is not stable, so their order may change.
        /// </summary>
        private static int CompareXY(object thisObj, object otherObj)
        {
            VectorDraw.Professional.vdFigures.vdInsert thisInsert = thisObj as VectorDraw.Professional.vdFigures.vdInsert;
            VectorDraw.Professional.vdFigures.vdInsert otherInsert = otherObj as VectorDraw.Professional.vdFigures.vdInsert;
            double thisx = thisInsert.InsertionPoint.x;
            double thisy = thisInsert.InsertionPoint.y;
            double otherx = otherInsert.InsertionPoint.x;
            double othery = otherInsert.InsertionPoint.y;
            int i = thisx.CompareTo(otherx);
            if (i == 0) i = thisy.CompareTo(othery);
            return i;
        }

        /// <summary>
        /// Same as CompareXY with y as the first key and x as the second.
        /// </summary>
        private static int CompareYX(object thisObj, object otherObj)
        {
            VectorDraw.Professional.vdFigures.vdInsert thisInsert = thisObj as VectorDraw.Professional.vdFigures.vdInsert;
            VectorDraw.Professional.vdFigures.vdInsert otherInsert = otherObj as VectorDraw.Professional.vdFigures.vdInsert;
            double thisx = thisInsert.InsertionPoint.x;
            double thisy = thisInsert.InsertionPoint.y;
            double otherx = otherInsert.InsertionPoint.x;
            double othery = otherInsert.InsertionPoint.y;
            int i = thisy.CompareTo(othery);
            if (i == 0) i = thisx.CompareTo(otherx);
            return i;
        }

        /// <summary>
        /// Orders by the MM_NR attribute text using PointData.NumberCompare; a point without the
        /// attribute compares as an empty string.
        /// </summary>
        private static int CompareNumber(object thisObj, object otherObj)
        {
            VectorDraw.Professional.vdFigures.vdInsert thisInsert = thisObj as VectorDraw.Professional.vdFigures.vdInsert;
            VectorDraw.Professional.vdFigures.vdInsert otherInsert = otherObj as VectorDraw.Professional.vdFigures.vdInsert;
            string thisNumber;
            string otherNumber;
            int i;
            bool show;
            AttribGet(thisInsert, "MM_NR", out thisNumber, out show);
            AttribGet(otherInsert, "MM_NR", out otherNumber, out show);
            i = PointData.NumberCompare(thisNumber, otherNumber);
            return i;
        }

        /// <summary>
        /// Does nothing when the insert has no attribute with that tag. The attribute is
        /// invalidated before and after the change so both its old and new areas are redrawn.
        /// </summary>
        private static void AttribSet(VectorDraw.Professional.vdFigures.vdInsert ins, string name, string value, bool show)
        {
            VectorDraw.Professional.vdFigures.vdAttrib att = ins.Attributes.FindTagName(name);
            if (att != null)
            {
                att.Invalidate();
                att.ValueString = value;
                att.visibility = show ? VectorDraw.Professional.vdPrimaries.vdFigure.VisibilityEnum.Visible : VectorDraw.Professional.vdPrimaries.vdFigure.VisibilityEnum.Invisible;
                att.Update();
                att.Invalidate();
            }
        }

        /// <summary>
        /// A missing attribute gives an empty value and show false, so callers need no null check.
        /// </summary>
        private static void AttribGet(VectorDraw.Professional.vdFigures.vdInsert ins, string name, out string value, out bool show)
        {
            VectorDraw.Professional.vdFigures.vdAttrib att = ins.Attributes.FindTagName(name);
            if (att != null)
            {
                value = att.ValueString;
                show = (att.visibility == VectorDraw.Professional.vdPrimaries.vdFigure.VisibilityEnum.Visible);
            }
            else
            {
                value = "";
                show = false;
            }
        }

        // Form overrides dispose to clean up the component list.
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private System.Windows.Forms.TextBox RenumberStart;
        private System.Windows.Forms.Button CloseButton;
        private System.Windows.Forms.Button OKButton;
        private System.Windows.Forms.ToolTip Tooltip;
        private ToolButton PolyCodePick;
        private System.Windows.Forms.Label RenumberStartLabel;
        /// <summary>
        /// These ToolButtons act as toggle buttons whose Checked state is set only by Button_Click
        /// and Execute.
        /// </summary>
        private ToolButton PointsSelected;
        private ToolButton PointsAll;
        private ToolButton Renumber;
        private ToolButton RenumberOrder;
        private ToolButton RenumberXY;
        private ToolButton RenumberYX;
        private ToolButton RemoveSame;
        private System.Windows.Forms.Label RemoveToleranceLabel;
        private System.Windows.Forms.TextBox RemoveTolerance;
        private ToolButton Poly;
        private TextComboBox PolyCodeValue;
        private ToolButton PolyCurved;
        private ToolButton PolyCode;
        private System.Windows.Forms.GroupBox PointsGroup;
        private System.Windows.Forms.TableLayoutPanel PointsPanel;
        private System.Windows.Forms.GroupBox RenumberGroup;
        private System.Windows.Forms.TableLayoutPanel RenumberPanel;
        private System.Windows.Forms.GroupBox RemoveGroup;
        private System.Windows.Forms.TableLayoutPanel RemovePanel;
        private System.Windows.Forms.GroupBox PolyGroup;
        private System.Windows.Forms.TableLayoutPanel PolyPanel;
        private ToolButton RenumberNearestText;
        private System.Windows.Forms.TextBox RenumberTextDist;
        private System.Windows.Forms.Label RenumberTextDistLabel;
        private System.Windows.Forms.GroupBox LayersGroup;
        private System.Windows.Forms.TableLayoutPanel LayersPanel;
        private ToolButton Layers;

        //Required by the Windows Form Designer
        private System.ComponentModel.IContainer components;

        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.RenumberStart = new TextBox();
            this.CloseButton = new Button();
            this.OKButton = new Button();
            this.Tooltip = new ToolTip(this.components);
            this.PolyCodePick = new ToolButton();
            this.RenumberStartLabel = new Label();
            this.RemoveToleranceLabel = new Label();
            this.RemoveTolerance = new TextBox();
            this.PolyCodeValue = new TextComboBox();
            this.PointsGroup = new GroupBox();
            this.PointsPanel = new TableLayoutPanel();
            this.PointsAll = new ToolButton();
            this.PointsSelected = new ToolButton();
            this.RenumberGroup = new GroupBox();
            this.RenumberPanel = new TableLayoutPanel();
            this.Renumber = new ToolButton();
            this.RenumberOrder = new ToolButton();
            this.RenumberXY = new ToolButton();
            this.RenumberYX = new ToolButton();
            this.RenumberNearestText = new ToolButton();
            this.RenumberTextDistLabel = new System.Windows.Forms.Label();
            this.RenumberTextDist = new TextBox();
            this.RemoveGroup = new GroupBox();
            this.RemovePanel = new TableLayoutPanel();
            this.RemoveSame = new ToolButton();
            this.PolyGroup = new GroupBox();
            this.PolyPanel = new TableLayoutPanel();
            this.Poly = new ToolButton();
            this.PolyCode = new ToolButton();
            this.PolyCurved = new ToolButton();
            this.LayersGroup = new GroupBox();
            this.LayersPanel = new TableLayoutPanel();
            this.Layers = new ToolButton();
            this.PointsGroup.SuspendLayout();
            this.PointsPanel.SuspendLayout();
            this.RenumberGroup.SuspendLayout();
            this.RenumberPanel.SuspendLayout();
            this.RemoveGroup.SuspendLayout();
            this.RemovePanel.SuspendLayout();
            this.PolyGroup.SuspendLayout();
            this.PolyPanel.SuspendLayout();
            this.LayersGroup.SuspendLayout();
            this.LayersPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // RenumberStart
            // 
            this.RenumberStart.Dock = DockStyle.Fill;
            this.RenumberStart.Location = new System.Drawing.Point(171, 151);
            this.RenumberStart.Margin = new Padding(0);
            this.RenumberStart.MinimumSize = new Size(4, 21);
            this.RenumberStart.Name = "RenumberStart";
            this.RenumberStart.Size = new System.Drawing.Size(99, 23);
            this.RenumberStart.TabIndex = 20;
            this.RenumberStart.TextAlign = HorizontalAlignment.Right;
            this.RenumberStart.WordWrap = false;
            this.RenumberStart.KeyDown += new KeyEventHandler(Value_KeyDown);
            this.RenumberStart.PreviewKeyDown += new PreviewKeyDownEventHandler(Value_PreviewKeyDown);
            this.RenumberStart.Validating += new System.ComponentModel.CancelEventHandler(Value_Validating);
            // 
            // CloseButton
            // 
            this.CloseButton.DialogResult = DialogResult.Cancel;
            this.CloseButton.FlatStyle = FlatStyle.System;
            this.CloseButton.Location = new System.Drawing.Point(252, 561);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new System.Drawing.Size(78, 25);
            this.CloseButton.TabIndex = 1;
            this.CloseButton.Text = "&Peruuta";
            this.CloseButton.UseVisualStyleBackColor = true;
            // 
            // OKButton
            // 
            this.OKButton.FlatStyle = FlatStyle.System;
            this.OKButton.Location = new System.Drawing.Point(168, 561);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(78, 25);
            this.OKButton.TabIndex = 0;
            this.OKButton.Text = "OK";
            this.OKButton.UseVisualStyleBackColor = true;
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // PolyCodePick
            // 
            this.PolyCodePick.Appearance = Appearance.Button;
            this.PolyCodePick.AutoCheck = false;
            this.PolyCodePick.Dock = DockStyle.Fill;
            this.PolyCodePick.FlatAppearance.BorderSize = 0;
            this.PolyCodePick.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(190, 205, 225);
            this.PolyCodePick.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(190, 205, 225);
            this.PolyCodePick.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(205, 220, 240);
            this.PolyCodePick.FlatStyle = FlatStyle.Flat;
            this.PolyCodePick.Image = global::mm.Properties.Resources.Select;
            this.PolyCodePick.Location = new System.Drawing.Point(271, 31);
            this.PolyCodePick.Margin = new Padding(0);
            this.PolyCodePick.Name = "PolyCodePick";
            this.PolyCodePick.Padding = new Padding(0, 0, 0, 3);
            this.PolyCodePick.Size = new System.Drawing.Size(23, 23);
            this.PolyCodePick.TabIndex = 3;
            this.PolyCodePick.TabStop = false;
            this.Tooltip.SetToolTip(this.PolyCodePick, "Poimi");
            this.PolyCodePick.Click += new EventHandler(this.A1Pick_Click);
            // 
            // RenumberStartLabel
            // 
            this.RenumberStartLabel.AutoSize = true;
            this.RenumberStartLabel.Dock = DockStyle.Fill;
            this.RenumberStartLabel.ForeColor = System.Drawing.SystemColors.GrayText;
            this.RenumberStartLabel.Location = new System.Drawing.Point(20, 151);
            this.RenumberStartLabel.Margin = new Padding(0);
            this.RenumberStartLabel.Name = "RenumberStartLabel";
            this.RenumberStartLabel.Padding = new Padding(0, 0, 0, 3);
            this.RenumberStartLabel.Size = new System.Drawing.Size(150, 23);
            this.RenumberStartLabel.TabIndex = 4;
            this.RenumberStartLabel.Text = "Aloitusnumero";
            this.RenumberStartLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // RemoveToleranceLabel
            // 
            this.RemoveToleranceLabel.AutoSize = true;
            this.RemoveToleranceLabel.Dock = DockStyle.Fill;
            this.RemoveToleranceLabel.ForeColor = System.Drawing.SystemColors.GrayText;
            this.RemoveToleranceLabel.Location = new System.Drawing.Point(20, 31);
            this.RemoveToleranceLabel.Margin = new Padding(0);
            this.RemoveToleranceLabel.Name = "RemoveToleranceLabel";
            this.RemoveToleranceLabel.Padding = new Padding(0, 0, 0, 3);
            this.RemoveToleranceLabel.Size = new System.Drawing.Size(150, 23);
            this.RemoveToleranceLabel.TabIndex = 22;
            this.RemoveToleranceLabel.Text = "Toleranssi (mm)";
            this.RemoveToleranceLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // RemoveTolerance
            // 
            this.RemoveTolerance.Dock = DockStyle.Fill;
            this.RemoveTolerance.Location = new System.Drawing.Point(171, 31);
            this.RemoveTolerance.Margin = new Padding(0);
            this.RemoveTolerance.MinimumSize = new Size(4, 21);
            this.RemoveTolerance.Name = "RemoveTolerance";
            this.RemoveTolerance.Size = new System.Drawing.Size(99, 23);
            this.RemoveTolerance.TabIndex = 10;
            this.RemoveTolerance.TextAlign = HorizontalAlignment.Right;
            this.RemoveTolerance.WordWrap = false;
            this.RemoveTolerance.KeyDown += new KeyEventHandler(Value_KeyDown);
            this.RemoveTolerance.PreviewKeyDown += new PreviewKeyDownEventHandler(Value_PreviewKeyDown);
            this.RemoveTolerance.Validating += new System.ComponentModel.CancelEventHandler(Value_Validating);
            // 
            // PolyCodeValue
            // 
            this.PolyCodeValue.Dock = DockStyle.Fill;
            this.PolyCodeValue.DropDownStyle = ComboBoxStyle.DropDownList;
            this.PolyCodeValue.Location = new System.Drawing.Point(171, 31);
            this.PolyCodeValue.Margin = new Padding(0);
            this.PolyCodeValue.MinimumSize = new Size(4, 0);
            this.PolyCodeValue.Name = "PolyCodeValue";
            this.PolyCodeValue.Size = new System.Drawing.Size(99, 23);
            this.PolyCodeValue.TabIndex = 30;
            this.PolyCodeValue.KeyDown += new KeyEventHandler(Value_KeyDown);
            this.PolyCodeValue.PreviewKeyDown += new PreviewKeyDownEventHandler(Value_PreviewKeyDown);
            this.PolyCodeValue.Validating += new System.ComponentModel.CancelEventHandler(Value_Validating);
            // 
            // PointsGroup
            // 
            this.PointsGroup.Controls.Add(this.PointsPanel);
            this.PointsGroup.ForeColor = System.Drawing.SystemColors.GrayText;
            this.PointsGroup.Location = new System.Drawing.Point(16, 13);
            this.PointsGroup.Name = "PointsGroup";
            this.PointsGroup.Size = new System.Drawing.Size(313, 54);
            this.PointsGroup.TabIndex = 29;
            this.PointsGroup.TabStop = false;
            this.PointsGroup.Text = "Mittapisteet";
            // 
            // PointsPanel
            // 
            this.PointsPanel.ColumnCount = 4;
            this.PointsPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 146.0F));
            this.PointsPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 1.0F));
            this.PointsPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 147.0F));
            this.PointsPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 6.0F));
            this.PointsPanel.Controls.Add(this.PointsAll, 0, 0);
            this.PointsPanel.Controls.Add(this.PointsSelected, 2, 0);
            this.PointsPanel.Location = new System.Drawing.Point(9, 20);
            this.PointsPanel.Name = "PointsPanel";
            this.PointsPanel.RowCount = 2;
            this.PointsPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 23.0F));
            this.PointsPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 5.0F));
            this.PointsPanel.Size = new System.Drawing.Size(300, 29);
            this.PointsPanel.TabIndex = 30;
            // 
            // PointsAll
            // 
            this.PointsAll.Appearance = Appearance.Button;
            this.PointsAll.AutoCheck = false;
            this.PointsAll.Dock = DockStyle.Fill;
            this.PointsAll.FlatAppearance.BorderSize = 0;
            this.PointsAll.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(190, 205, 225);
            this.PointsAll.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(190, 205, 225);
            this.PointsAll.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(205, 220, 240);
            this.PointsAll.FlatStyle = FlatStyle.Flat;
            this.PointsAll.ForeColor = System.Drawing.SystemColors.ControlText;
            this.PointsAll.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.PointsAll.Location = new System.Drawing.Point(0, 0);
            this.PointsAll.Margin = new Padding(0);
            this.PointsAll.Name = "PointsAll";
            this.PointsAll.Size = new System.Drawing.Size(146, 23);
            this.PointsAll.TabIndex = 16;
            this.PointsAll.TabStop = false;
            this.PointsAll.Text = "      Kaikki";
            this.PointsAll.Click += new System.EventHandler(this.Button_Click);
            // 
            // PointsSelected
            // 
            this.PointsSelected.Appearance = Appearance.Button;
            this.PointsSelected.AutoCheck = false;
            this.PointsSelected.Dock = DockStyle.Fill;
            this.PointsSelected.FlatAppearance.BorderSize = 0;
            this.PointsSelected.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(190, 205, 225);
            this.PointsSelected.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(190, 205, 225);
            this.PointsSelected.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(205, 220, 240);
            this.PointsSelected.FlatStyle = FlatStyle.Flat;
            this.PointsSelected.ForeColor = System.Drawing.SystemColors.ControlText;
            this.PointsSelected.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.PointsSelected.Location = new System.Drawing.Point(147, 0);
            this.PointsSelected.Margin = new Padding(0);
            this.PointsSelected.Name = "PointsSelected";
            this.PointsSelected.Size = new System.Drawing.Size(147, 23);
            this.PointsSelected.TabIndex = 15;
            this.PointsSelected.TabStop = false;
            this.PointsSelected.Text = "      Vain valitut";
            this.PointsSelected.Click += new System.EventHandler(this.Button_Click);
            // 
            // RenumberGroup
            // 
            this.RenumberGroup.Controls.Add(this.RenumberPanel);
            this.RenumberGroup.ForeColor = System.Drawing.SystemColors.GrayText;
            this.RenumberGroup.Location = new System.Drawing.Point(16, 165);
            this.RenumberGroup.Name = "RenumberGroup";
            this.RenumberGroup.Size = new System.Drawing.Size(313, 205);
            this.RenumberGroup.TabIndex = 30;
            this.RenumberGroup.TabStop = false;
            this.RenumberGroup.Text = "Numerointi";
            // 
            // RenumberPanel
            // 
            this.RenumberPanel.ColumnCount = 7;
            this.RenumberPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20.0F));
            this.RenumberPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 150.0F));
            this.RenumberPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 1.0F));
            this.RenumberPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 99.0F));
            this.RenumberPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 1.0F));
            this.RenumberPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 23.0F));
            this.RenumberPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 6.0F));
            this.RenumberPanel.Controls.Add(this.Renumber, 0, 0);
            this.RenumberPanel.Controls.Add(this.RenumberOrder, 1, 2);
            this.RenumberPanel.Controls.Add(this.RenumberXY, 1, 4);
            this.RenumberPanel.Controls.Add(this.RenumberYX, 1, 6);
            this.RenumberPanel.Controls.Add(this.RenumberNearestText, 1, 8);
            this.RenumberPanel.Controls.Add(this.RenumberTextDistLabel, 1, 10);
            this.RenumberPanel.Controls.Add(this.RenumberStart, 3, 12);
            this.RenumberPanel.Controls.Add(this.RenumberStartLabel, 1, 12);
            this.RenumberPanel.Controls.Add(this.RenumberTextDist, 3, 10);
            this.RenumberPanel.Location = new System.Drawing.Point(9, 20);
            this.RenumberPanel.Name = "RenumberPanel";
            this.RenumberPanel.RowCount = 14;
            this.RenumberPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 23.0F));
            this.RenumberPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 8.0F));
            this.RenumberPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 23.0F));
            this.RenumberPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 1.0F));
            this.RenumberPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 23.0F));
            this.RenumberPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 1.0F));
            this.RenumberPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 23.0F));
            this.RenumberPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 1.0F));
            this.RenumberPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 23.0F));
            this.RenumberPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 1.0F));
            this.RenumberPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 23.0F));
            this.RenumberPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 1.0F));
            this.RenumberPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 23.0F));
            this.RenumberPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 5.0F));
            this.RenumberPanel.Size = new System.Drawing.Size(300, 174);
            this.RenumberPanel.TabIndex = 30;
            // 
            // Renumber
            // 
            this.Renumber.Appearance = Appearance.Button;
            this.Renumber.AutoCheck = false;
            this.RenumberPanel.SetColumnSpan(this.Renumber, 3);
            this.Renumber.Dock = DockStyle.Fill;
            this.Renumber.FlatAppearance.BorderSize = 0;
            this.Renumber.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(190, 205, 225);
            this.Renumber.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(190, 205, 225);
            this.Renumber.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(205, 220, 240);
            this.Renumber.FlatStyle = FlatStyle.Flat;
            this.Renumber.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Renumber.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.Renumber.Location = new System.Drawing.Point(0, 0);
            this.Renumber.Margin = new Padding(0);
            this.Renumber.Name = "Renumber";
            this.Renumber.Size = new System.Drawing.Size(171, 23);
            this.Renumber.TabIndex = 17;
            this.Renumber.TabStop = false;
            this.Renumber.Text = "Numeroi pisteet uudelleen";
            this.Renumber.Click += new System.EventHandler(this.Button_Click);
            // 
            // RenumberOrder
            // 
            this.RenumberOrder.Appearance = Appearance.Button;
            this.RenumberOrder.AutoCheck = false;
            this.RenumberOrder.Dock = DockStyle.Fill;
            this.RenumberOrder.FlatAppearance.BorderSize = 0;
            this.RenumberOrder.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(190, 205, 225);
            this.RenumberOrder.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(190, 205, 225);
            this.RenumberOrder.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(205, 220, 240);
            this.RenumberOrder.FlatStyle = FlatStyle.Flat;
            this.RenumberOrder.ForeColor = System.Drawing.SystemColors.ControlText;
            this.RenumberOrder.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.RenumberOrder.Location = new System.Drawing.Point(20, 31);
            this.RenumberOrder.Margin = new Padding(0);
            this.RenumberOrder.Name = "RenumberOrder";
            this.RenumberOrder.Size = new System.Drawing.Size(150, 23);
            this.RenumberOrder.TabIndex = 18;
            this.RenumberOrder.TabStop = false;
            this.RenumberOrder.Text = "Luonti / valinta järjestys";
            this.RenumberOrder.Click += new System.EventHandler(this.Button_Click);
            // 
            // RenumberXY
            // 
            this.RenumberXY.Appearance = Appearance.Button;
            this.RenumberXY.AutoCheck = false;
            this.RenumberXY.Dock = DockStyle.Fill;
            this.RenumberXY.FlatAppearance.BorderSize = 0;
            this.RenumberXY.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(190, 205, 225);
            this.RenumberXY.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(190, 205, 225);
            this.RenumberXY.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(205, 220, 240);
            this.RenumberXY.FlatStyle = FlatStyle.Flat;
            this.RenumberXY.ForeColor = System.Drawing.SystemColors.ControlText;
            this.RenumberXY.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.RenumberXY.Location = new System.Drawing.Point(20, 55);
            this.RenumberXY.Margin = new Padding(0);
            this.RenumberXY.Name = "RenumberXY";
            this.RenumberXY.Size = new System.Drawing.Size(150, 23);
            this.RenumberXY.TabIndex = 19;
            this.RenumberXY.TabStop = false;
            this.RenumberXY.Text = "Lajittele X,Y";
            this.RenumberXY.Click += new System.EventHandler(this.Button_Click);
            // 
            // RenumberYX
            // 
            this.RenumberYX.Appearance = Appearance.Button;
            this.RenumberYX.AutoCheck = false;
            this.RenumberYX.Dock = DockStyle.Fill;
            this.RenumberYX.FlatAppearance.BorderSize = 0;
            this.RenumberYX.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(190, 205, 225);
            this.RenumberYX.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(190, 205, 225);
            this.RenumberYX.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(205, 220, 240);
            this.RenumberYX.FlatStyle = FlatStyle.Flat;
            this.RenumberYX.ForeColor = System.Drawing.SystemColors.ControlText;
            this.RenumberYX.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.RenumberYX.Location = new System.Drawing.Point(20, 79);
            this.RenumberYX.Margin = new Padding(0);
            this.RenumberYX.Name = "RenumberYX";
            this.RenumberYX.Size = new System.Drawing.Size(150, 23);
            this.RenumberYX.TabIndex = 20;
            this.RenumberYX.TabStop = false;
            this.RenumberYX.Text = "Lajittele Y,X";
            this.RenumberYX.Click += new System.EventHandler(this.Button_Click);
            // 
            // RenumberNearestText
            // 
            this.RenumberNearestText.Appearance = Appearance.Button;
            this.RenumberNearestText.AutoCheck = false;
            this.RenumberNearestText.Dock = DockStyle.Fill;
            this.RenumberNearestText.FlatAppearance.BorderSize = 0;
            this.RenumberNearestText.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(190, 205, 225);
            this.RenumberNearestText.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(190, 205, 225);
            this.RenumberNearestText.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(205, 220, 240);
            this.RenumberNearestText.FlatStyle = FlatStyle.Flat;
            this.RenumberNearestText.ForeColor = System.Drawing.SystemColors.ControlText;
            this.RenumberNearestText.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.RenumberNearestText.Location = new System.Drawing.Point(20, 103);
            this.RenumberNearestText.Margin = new Padding(0);
            this.RenumberNearestText.Name = "RenumberNearestText";
            this.RenumberNearestText.Size = new System.Drawing.Size(150, 23);
            this.RenumberNearestText.TabIndex = 33;
            this.RenumberNearestText.TabStop = false;
            this.RenumberNearestText.Text = "Lähin teksti";
            this.RenumberNearestText.Click += new System.EventHandler(this.Button_Click);
            // 
            // RenumberTextDistLabel
            // 
            this.RenumberTextDistLabel.AutoSize = true;
            this.RenumberTextDistLabel.Dock = DockStyle.Fill;
            this.RenumberTextDistLabel.ForeColor = System.Drawing.SystemColors.GrayText;
            this.RenumberTextDistLabel.Location = new System.Drawing.Point(20, 127);
            this.RenumberTextDistLabel.Margin = new Padding(0);
            this.RenumberTextDistLabel.Name = "RenumberTextDistLabel";
            this.RenumberTextDistLabel.Padding = new Padding(0, 0, 0, 3);
            this.RenumberTextDistLabel.Size = new System.Drawing.Size(150, 23);
            this.RenumberTextDistLabel.TabIndex = 33;
            this.RenumberTextDistLabel.Text = "Tekstin etäisyys (mm)";
            this.RenumberTextDistLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // RenumberTextDist
            // 
            this.RenumberTextDist.Dock = DockStyle.Fill;
            this.RenumberTextDist.Location = new System.Drawing.Point(171, 127);
            this.RenumberTextDist.Margin = new Padding(0);
            this.RenumberTextDist.MinimumSize = new Size(4, 21);
            this.RenumberTextDist.Name = "RenumberTextDist";
            this.RenumberTextDist.Size = new System.Drawing.Size(99, 23);
            this.RenumberTextDist.TabIndex = 33;
            this.RenumberTextDist.TextAlign = HorizontalAlignment.Right;
            this.RenumberTextDist.WordWrap = false;
            this.RenumberTextDist.KeyDown += new KeyEventHandler(Value_KeyDown);
            this.RenumberTextDist.PreviewKeyDown += new PreviewKeyDownEventHandler(Value_PreviewKeyDown);
            this.RenumberTextDist.Validating += new System.ComponentModel.CancelEventHandler(Value_Validating);
            // 
            // RemoveGroup
            // 
            this.RemoveGroup.Controls.Add(this.RemovePanel);
            this.RemoveGroup.ForeColor = System.Drawing.SystemColors.GrayText;
            this.RemoveGroup.Location = new System.Drawing.Point(16, 73);
            this.RemoveGroup.Name = "RemoveGroup";
            this.RemoveGroup.Size = new System.Drawing.Size(313, 85);
            this.RemoveGroup.TabIndex = 31;
            this.RemoveGroup.TabStop = false;
            this.RemoveGroup.Text = "Poisto";
            // 
            // RemovePanel
            // 
            this.RemovePanel.ColumnCount = 7;
            this.RemovePanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20.0F));
            this.RemovePanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 150.0F));
            this.RemovePanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 1.0F));
            this.RemovePanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 99.0F));
            this.RemovePanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 1.0F));
            this.RemovePanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 23.0F));
            this.RemovePanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 8.0F));
            this.RemovePanel.Controls.Add(this.RemoveTolerance, 3, 2);
            this.RemovePanel.Controls.Add(this.RemoveToleranceLabel, 1, 2);
            this.RemovePanel.Controls.Add(this.RemoveSame, 0, 0);
            this.RemovePanel.Location = new System.Drawing.Point(9, 20);
            this.RemovePanel.Name = "RemovePanel";
            this.RemovePanel.RowCount = 4;
            this.RemovePanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 23.0F));
            this.RemovePanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 8.0F));
            this.RemovePanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 23.0F));
            this.RemovePanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 5.0F));
            this.RemovePanel.Size = new System.Drawing.Size(300, 60);
            this.RemovePanel.TabIndex = 30;
            // 
            // RemoveSame
            // 
            this.RemoveSame.Appearance = Appearance.Button;
            this.RemoveSame.AutoCheck = false;
            this.RemovePanel.SetColumnSpan(this.RemoveSame, 3);
            this.RemoveSame.Dock = DockStyle.Fill;
            this.RemoveSame.FlatAppearance.BorderSize = 0;
            this.RemoveSame.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(190, 205, 225);
            this.RemoveSame.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(190, 205, 225);
            this.RemoveSame.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(205, 220, 240);
            this.RemoveSame.FlatStyle = FlatStyle.Flat;
            this.RemoveSame.ForeColor = System.Drawing.SystemColors.ControlText;
            this.RemoveSame.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.RemoveSame.Location = new System.Drawing.Point(0, 0);
            this.RemoveSame.Margin = new Padding(0);
            this.RemoveSame.Name = "RemoveSame";
            this.RemoveSame.Size = new System.Drawing.Size(171, 23);
            this.RemoveSame.TabIndex = 21;
            this.RemoveSame.TabStop = false;
            this.RemoveSame.Text = "Poista päällekkäiset pisteet";
            this.RemoveSame.Click += new System.EventHandler(this.Button_Click);
            // 
            // PolyGroup
            // 
            this.PolyGroup.Controls.Add(this.PolyPanel);
            this.PolyGroup.ForeColor = System.Drawing.SystemColors.GrayText;
            this.PolyGroup.Location = new System.Drawing.Point(16, 377);
            this.PolyGroup.Name = "PolyGroup";
            this.PolyGroup.Size = new System.Drawing.Size(313, 109);
            this.PolyGroup.TabIndex = 32;
            this.PolyGroup.TabStop = false;
            this.PolyGroup.Text = "Yhdistäminen";
            // 
            // PolyPanel
            // 
            this.PolyPanel.ColumnCount = 7;
            this.PolyPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20.0F));
            this.PolyPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 150.0F));
            this.PolyPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 1.0F));
            this.PolyPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 99.0F));
            this.PolyPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 1.0F));
            this.PolyPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 23.0F));
            this.PolyPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 8.0F));
            this.PolyPanel.Controls.Add(this.Poly, 0, 0);
            this.PolyPanel.Controls.Add(this.PolyCode, 1, 2);
            this.PolyPanel.Controls.Add(this.PolyCodeValue, 3, 2);
            this.PolyPanel.Controls.Add(this.PolyCodePick, 5, 2);
            this.PolyPanel.Controls.Add(this.PolyCurved, 1, 4);
            this.PolyPanel.Location = new System.Drawing.Point(9, 20);
            this.PolyPanel.Name = "PolyPanel";
            this.PolyPanel.RowCount = 6;
            this.PolyPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 23.0F));
            this.PolyPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 8.0F));
            this.PolyPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 23.0F));
            this.PolyPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 1.0F));
            this.PolyPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 23.0F));
            this.PolyPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 5.0F));
            this.PolyPanel.Size = new System.Drawing.Size(300, 82);
            this.PolyPanel.TabIndex = 30;
            // 
            // Poly
            // 
            this.Poly.Appearance = Appearance.Button;
            this.Poly.AutoCheck = false;
            this.PolyPanel.SetColumnSpan(this.Poly, 2);
            this.Poly.Dock = DockStyle.Fill;
            this.Poly.FlatAppearance.BorderSize = 0;
            this.Poly.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(190, 205, 225);
            this.Poly.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(190, 205, 225);
            this.Poly.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(205, 220, 240);
            this.Poly.FlatStyle = FlatStyle.Flat;
            this.Poly.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Poly.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.Poly.Location = new System.Drawing.Point(0, 0);
            this.Poly.Margin = new Padding(0);
            this.Poly.Name = "Poly";
            this.Poly.Size = new System.Drawing.Size(170, 23);
            this.Poly.TabIndex = 24;
            this.Poly.TabStop = false;
            this.Poly.Text = "Yhdistä pisteet murtoviivalla";
            this.Poly.Click += new System.EventHandler(this.Button_Click);
            // 
            // PolyCode
            // 
            this.PolyCode.Appearance = Appearance.Button;
            this.PolyCode.AutoCheck = false;
            this.PolyCode.Dock = DockStyle.Fill;
            this.PolyCode.FlatAppearance.BorderSize = 0;
            this.PolyCode.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(190, 205, 225);
            this.PolyCode.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(190, 205, 225);
            this.PolyCode.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(205, 220, 240);
            this.PolyCode.FlatStyle = FlatStyle.Flat;
            this.PolyCode.ForeColor = System.Drawing.SystemColors.ControlText;
            this.PolyCode.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.PolyCode.Location = new System.Drawing.Point(20, 31);
            this.PolyCode.Margin = new Padding(0);
            this.PolyCode.Name = "PolyCode";
            this.PolyCode.Size = new System.Drawing.Size(150, 23);
            this.PolyCode.TabIndex = 28;
            this.PolyCode.TabStop = false;
            this.PolyCode.Text = "Koodi";
            this.PolyCode.Click += new System.EventHandler(this.Button_Click);
            // 
            // PolyCurved
            // 
            this.PolyCurved.Appearance = Appearance.Button;
            this.PolyCurved.AutoCheck = false;
            this.PolyCurved.Dock = DockStyle.Fill;
            this.PolyCurved.FlatAppearance.BorderSize = 0;
            this.PolyCurved.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(190, 205, 225);
            this.PolyCurved.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(190, 205, 225);
            this.PolyCurved.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(205, 220, 240);
            this.PolyCurved.FlatStyle = FlatStyle.Flat;
            this.PolyCurved.ForeColor = System.Drawing.SystemColors.ControlText;
            this.PolyCurved.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.PolyCurved.Location = new System.Drawing.Point(20, 55);
            this.PolyCurved.Margin = new Padding(0);
            this.PolyCurved.Name = "PolyCurved";
            this.PolyCurved.Size = new System.Drawing.Size(150, 23);
            this.PolyCurved.TabIndex = 27;
            this.PolyCurved.TabStop = false;
            this.PolyCurved.Text = "Kaartuva viiva";
            this.PolyCurved.Click += new System.EventHandler(this.Button_Click);
            // 
            // LayersGroup
            // 
            this.LayersGroup.Controls.Add(this.LayersPanel);
            this.LayersGroup.ForeColor = System.Drawing.SystemColors.GrayText;
            this.LayersGroup.Location = new System.Drawing.Point(16, 493);
            this.LayersGroup.Name = "LayersGroup";
            this.LayersGroup.Size = new System.Drawing.Size(313, 54);
            this.LayersGroup.TabIndex = 33;
            this.LayersGroup.TabStop = false;
            this.LayersGroup.Text = "Kuvatasot";
            // 
            // LayersPanel
            // 
            this.LayersPanel.ColumnCount = 2;
            this.LayersPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 294.0F));
            this.LayersPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 6.0F));
            this.LayersPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20.0F));
            this.LayersPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20.0F));
            this.LayersPanel.Controls.Add(this.Layers, 0, 0);
            this.LayersPanel.Location = new System.Drawing.Point(9, 20);
            this.LayersPanel.Name = "LayersPanel";
            this.LayersPanel.RowCount = 2;
            this.LayersPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 23.0F));
            this.LayersPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 5.0F));
            this.LayersPanel.Size = new System.Drawing.Size(300, 29);
            this.LayersPanel.TabIndex = 30;
            // 
            // Layers
            // 
            this.Layers.Appearance = Appearance.Button;
            this.Layers.AutoCheck = false;
            this.Layers.Dock = DockStyle.Fill;
            this.Layers.FlatAppearance.BorderSize = 0;
            this.Layers.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(190, 205, 225);
            this.Layers.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(190, 205, 225);
            this.Layers.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(205, 220, 240);
            this.Layers.FlatStyle = FlatStyle.Flat;
            this.Layers.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Layers.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.Layers.Location = new System.Drawing.Point(0, 0);
            this.Layers.Margin = new Padding(0);
            this.Layers.Name = "Layers";
            this.Layers.Size = new System.Drawing.Size(294, 23);
            this.Layers.TabIndex = 16;
            this.Layers.TabStop = false;
            this.Layers.Text = "      Siirrä pisteet koodin mukaisille kuvatasoille";
            this.Layers.Click += new System.EventHandler(this.Button_Click);
            // 
            // PointsOrganizeDialog
            // 
            this.AcceptButton = this.OKButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.CancelButton = this.CloseButton;
            this.ClientSize = new System.Drawing.Size(345, 601);
            this.Controls.Add(this.LayersGroup);
            this.Controls.Add(this.PolyGroup);
            this.Controls.Add(this.RemoveGroup);
            this.Controls.Add(this.RenumberGroup);
            this.Controls.Add(this.PointsGroup);
            this.Controls.Add(this.CloseButton);
            this.Controls.Add(this.OKButton);
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PointsOrganizeDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Järjestä pisteitä";
            this.PointsGroup.ResumeLayout(false);
            this.PointsPanel.ResumeLayout(false);
            this.RenumberGroup.ResumeLayout(false);
            this.RenumberPanel.ResumeLayout(false);
            this.RenumberPanel.PerformLayout();
            this.RemoveGroup.ResumeLayout(false);
            this.RemovePanel.ResumeLayout(false);
            this.RemovePanel.PerformLayout();
            this.PolyGroup.ResumeLayout(false);
            this.PolyPanel.ResumeLayout(false);
            this.PolyPanel.PerformLayout();
            this.LayersGroup.ResumeLayout(false);
            this.LayersPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

    }


}
