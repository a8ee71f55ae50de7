/*
 * Shows a dialog for a slope and a choice of cut or fill, then reshapes the first selected
 * triangulated surface against each further selected boundary. Execute seeds the slope text from
 * the default layer, parses it once through Value_Validating, and shows the dialog. On OK it turns
 * each boundary into a closed clockwise path and offsets it into a sloped wall. It clips that wall
 * to the surface and merges the two sets of triangles back into the surface, all inside one undo
 * group. SlopeParse writes the shared slopestring and slopevalue fields, which Execute reads after
 * the dialog closes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using VectorDraw.Generics;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdPrimaries;

namespace mm
{
    internal partial class TriangulationModifyDialog : Form
    {
        /// <summary>
        /// Set by Execute before the dialog is shown; Value_Validating reads master.Document, so
        /// validation cannot run before this is assigned.
        /// </summary>
        private MasterForm master;
        //
        private string slopestring;
        /// <summary>
        /// Ratio from the last successful parse; "1:2" gives 0.5, and the empty case gives 0.
        /// </summary>
        private double slopevalue;
        //
        public TriangulationModifyDialog()
        {
            InitializeComponent();
        }
        public static bool Execute(GroundCommands groundcommands)
        {
            TriangulationModifyDialog dialog = new TriangulationModifyDialog();
            //
            dialog.master = groundcommands.Master;
            vdDocument document = dialog.master.Document;
            bool result = false;
            vdLayer defaultlayer = document.Layers.FindName("0");
            //
            vdSelection Selection = dialog.master.Selection;
            // Needs at least two selected figures with a polyface first; otherwise no dialog
            // appears, and the method disposes the dialog and returns false.
            if (Selection.Count > 1 && Selection[0] is vdPolyface)
            {
                vdPolyface polyface = (vdPolyface)Selection[0];
                List<vdFigure> selected = new List<vdFigure>();
                // Collects polylines and polyfaces carrying the MM_TRI property, in selection
                // order; the loop below starts at index 1, so selected[0] is never used as a
                // boundary.
                foreach (vdFigure figure in Selection)
                {
                    if (figure is vdPolyline || (figure is vdPolyface &&
                       ((vdPrimary)figure).XProperties.FindName("MM_TRI") != null))
                    {
                        selected.Add(figure);
                    }
                }
                dialog.slopestring = Utility.PropertyGet(defaultlayer, "MM_TRISLP", "0");
                dialog.Slope.Text = dialog.slopestring;
                dialog.Cut.Checked = true;
                dialog.Fill.Checked = false;
                // A null sender parses the stored text and sets whether OK is enabled, without
                // focusing the box or beeping.
                dialog.Value_Validating(null, new CancelEventArgs());
                result = dialog.ShowDialog(dialog.master) == DialogResult.OK;
                //
                if (result)
                {
                    bool cut = dialog.Cut.Checked;
                    Utility.SelectNone(Selection);
                    dialog.master.Progress.Wait(true);
                    int undonumber = Utility.UndoBegin(document);
                    // All figures are rotated together here and must be passed to
                    // GroundModeling.End with this same transform after the loop.
                    Matrix transform = GroundModeling.Begin(selected.ToArray()); //rotate to ground plane
                    bool accept;
                    for (int i = 1; i < selected.Count; i++)
                    {
                        vdFigure boundary = selected[i];
                        double slope = dialog.slopevalue;
                        double modify = 0, expand = 0, expanded = 0;
                        accept = false;
                        vdPolyline polyline = boundary as vdPolyline;
                        vdPolyface polyface1 = boundary as vdPolyface;
                        // A polyface boundary is traced from its triangles' outline; a polyline is
                        // sampled along its curve.
                        gPoints path = polyface1 != null ? GroundModeling.TrianglesBoundary(polyface1.GetTriangles()) :
                            ((vdCurve)polyline).GetSamplePoints(1, 0.0);
                        path.RemoveEqualPoints(GroundModeling.Epsilon);
                        // Fewer than three distinct points cannot enclose a region, so such a
                        // boundary is skipped.
                        if (path.Count > 2)
                        {
                            if (!path.IsClosed())
                            {
                                path.Add(path[0]);
                            }
                            if (!GroundModeling.RegionIsSelfIntersecting(path))
                            {
                                // A polyline must lie in a plane, while a polyface boundary is
                                // accepted without that check.
                                if ((polyline != null && GroundModeling.RegionIsPlanar(path)) || polyface1 != null)
                                {
                                    if (!path.IsClockWise())
                                    {
                                        path.Reverse();
                                    }
                                    accept = true;
                                    //
                                    if (modify != 0 || expand != 0)
                                    {
                                        path = GroundModeling.RegionOffset(path, modify, expand); //expand boundary
                                        accept = path != null;
                                    }
                                }
                            }
                        }
                        if (accept)
                        {
                            accept = false;
                            // The wall starts at the boundary's lowest Z.
                            double baseline = polyline != null ? polyline.BoundingBox.ZMin : polyface1.BoundingBox.ZMin;
                            // Cut reaches upward to the surface top and fill reaches downward to
                            // its bottom, with 20% margin. With surface ZMax 10 and baseline 4, a
                            // cut gives run = 6 × 1.2 = 7.2.
                            double run = cut ? Math.Abs(polyface.BoundingBox.ZMax - baseline - expanded) * 1.2 :
                                -Math.Abs(baseline + expanded - polyface.BoundingBox.ZMin) * 1.2;
                            // Horizontal spread is run divided by the slope ratio. With run 7.2
                            // and slope 0.5 (1:2), rise = 14.4. A slope of 0 gives a vertical
                            // wall.
                            double rise = slope == 0 ? 0 : (Math.Abs(run) * (1 / slope));
                            gPoints cutpoly = GroundModeling.RegionOffset(path, rise, run);
                            if (cutpoly != null)
                            {
                                // The boundary's own face, either the polyface's triangles or a
                                // triangulation of the path, becomes the floor of the new wall
                                // set.
                                gTriangles sideTriList = polyface1 != null ? polyface1.GetTriangles() :
                                    GroundModeling.RegionTriangulation(path);
                                // Each path edge j→j1 is joined to the matching offset edge by two
                                // triangles, forming a strip around the region.
                                for (int j = 0; j < path.Count; j++)
                                {
                                    int j1 = (j + 1) % path.Count;
                                    sideTriList.AddItem(new gTriangle(cutpoly[j], cutpoly[(j1)], path[j]));
                                    sideTriList.AddItem(new gTriangle(path[j], cutpoly[(j1)], path[(j1)]));
                                }
                                gTriangles TriList2 = polyface.GetTriangles();
                                gPoints path2 = GroundModeling.TrianglesBoundary(TriList2);
                                // The surface outline is embedded into the wall triangles, and the
                                // triangles outside it are dropped, so the wall ends where the
                                // surface ends.
                                GroundModeling.RegionEmbed(sideTriList, path2, true, null);
                                sideTriList.RemoveOutsideTriangles(path2);
                                // The surface is rewritten only when the wall actually meets it;
                                // otherwise this boundary leaves it unchanged.
                                if (GroundModeling.TrianglesClash(sideTriList, TriList2, null))
                                {
                                    // The third argument is the inverse of the cut flag, so cut
                                    // and fill combine the two triangle sets differently.
                                    gTriangles finalTriList = GroundModeling.TrianglesCombine(sideTriList, TriList2, !cut);
                                    GroundModeling.TrianglesClean(finalTriList, dialog.master);
                                    // Face and vertex lists are emptied first, so the merge
                                    // replaces the old geometry instead of adding to it.
                                    polyface.FaceList = new Int32Array();
                                    polyface.VertexList = new gPoints();
                                    polyface.MergeTriangles(finalTriList);
                                    polyface.ClearVerticies();
                                    //update default properties
                                    Utility.PropertySet(defaultlayer, "MM_TRISLP", dialog.slopestring);
                                    accept = true;
                                }
                            }
                        }
                    }
                    GroundModeling.End(selected.ToArray(), transform);
                    // accept is forced to true here, so UndoEnd always receives false, whatever
                    // the outcome for each boundary.
                    accept = true;
                    Utility.UndoEnd(document, !accept, undonumber);
                    dialog.master.Progress.Wait(false);
                    Utility.UpdateUCS(dialog.master);
                    dialog.master.Document.CommandAction.RegenAll();
                }
            }
            dialog.Dispose();
            return result;
        }
        //
        private void Value_Validating(object sender, CancelEventArgs e)
        {
            Control c = sender as Control;
            vdDocument document = master.Document;
            e.Cancel = false;
            bool parse = SlopeParse(Slope.Text);
            // A null sender comes from Execute, and the Slope box is the only input, so either
            // case can cancel.
            if (sender == null || sender == Slope)
            {
                e.Cancel = e.Cancel || (!parse);
            }
            if (parse && sender == Slope)
            {
                // After a good parse from the box, its text is normalized, for example " 1 : 2 "
                // becomes "1:2". Tag keeps that text so Escape can restore it.
                Slope.Text = slopestring;
                Slope.Tag = Slope.Text;
            }
            e.Cancel = !parse;
            // OK stays disabled until the slope parses and one mode is checked.
            OKButton.Enabled = parse && (Cut.Checked || Fill.Checked);
            // Focus and beep only for real user input, never for the initial call from Execute.
            if (e.Cancel && sender != null)
            {
                (c as TextBox).Focus();
                (c as TextBox).SelectAll();
                Utility.Beep();
            }
        }
        //
        private void Value_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Escape)
            {
                // Marking Enter and Escape as input keys lets the box's KeyDown receive them,
                // instead of the form handling them as its Accept and Cancel buttons.
                e.IsInputKey = true;
            }
        }
        //
        private void Value_KeyDown(object sender, KeyEventArgs e)
        {
            Control c = sender as Control;
            if (e.KeyCode == Keys.Enter)
            {
                Value_Validating(sender, new CancelEventArgs(false));
                // Suppressing the key stops the TextBox from also acting on Enter.
                e.SuppressKeyPress = true;
            }
            else if (e.KeyCode == Keys.Escape)
            {
                // Restores the last accepted text from Tag and then revalidates it.
                c.Text = c.Tag as string;
                e.SuppressKeyPress = true;
                Value_Validating(sender, new CancelEventArgs());
            }
        }
        /// <summary>
        /// Validates whichever control has focus; with no active control it reports success.
        /// </summary>
        private bool CheckValidation()
        {
            if (this.ActiveControl != null)
            {
                CancelEventArgs args = new CancelEventArgs();
                Value_Validating(this.ActiveControl, args);
                return !args.Cancel;
            }
            return true;
        }
        /// <summary>
        /// Accepts "a:b" or a plain decimal, both in invariant culture. AllowDecimalPoint rejects
        /// signs, so "-1" fails, and "1,5" fails both parses.
        /// </summary>
        private bool SlopeParse(string parseString)
        {
            bool parsed = false;
            //
            if (string.IsNullOrEmpty(parseString))
            {
                // Empty input falls back to the last accepted string.
                parseString = slopestring;
            }
            if (string.IsNullOrEmpty(parseString)) //null and not inherited
            {
                // Reached only when both the input and the stored string are empty; slopevalue
                // then becomes 0 and the empty text is accepted.
                if (!double.TryParse(slopestring, out slopevalue))
                {
                    slopevalue = 0;
                }
                parsed = true; //accept ""
            }
            else if (parseString.Contains(":"))
            {
                // Anything but exactly two parts, such as "1:2:3", is rejected.
                string[] numbers = parseString.Split(':');
                double a, b;
                if (numbers.Length == 2 &&
                    double.TryParse(numbers[0].Trim(), System.Globalization.NumberStyles.AllowDecimalPoint,
                    System.Globalization.CultureInfo.InvariantCulture, out a) &&
                    double.TryParse(numbers[1].Trim(), System.Globalization.NumberStyles.AllowDecimalPoint,
                    System.Globalization.CultureInfo.InvariantCulture, out b))
                {
                    slopevalue = a / b;
                    //
                    slopestring = a.ToString(System.Globalization.CultureInfo.InvariantCulture) + ":" +
                               b.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    parsed = true;
                }
            }
            else if (double.TryParse(parseString, System.Globalization.NumberStyles.AllowDecimalPoint,
                    System.Globalization.CultureInfo.InvariantCulture, out slopevalue))
            {
                slopestring = slopevalue.ToString(System.Globalization.CultureInfo.InvariantCulture);
                parsed = true;
            }
            return parsed;
        }
        /// <summary>
        /// Cut and Fill have AutoCheck off, so this handler makes them act as an either-or pair. It
        /// checks the slope first and checks it again afterwards to refresh whether OK is enabled.
        /// </summary>
        private void ModifyButtons_Click(object sender, EventArgs e)
        {
            if (!CheckValidation()) { return; }
            Fill.Checked = sender == Fill;
            Cut.Checked = sender == Cut;
            CheckValidation();
        }
        /// <summary>
        /// OKButton has no DialogResult of its own, so the dialog closes with OK only after
        /// validation passes.
        /// </summary>
        private void OKButton_Click(object sender, EventArgs e)
        {
            if (CheckValidation())
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }
    }
}
