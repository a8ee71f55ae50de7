/*
 * Compares or merges the first two items of the current selection, which are read as polyface
 * surfaces, and stores the results as new polyfaces in the model. One mode merges the two surfaces
 * into a single surface on a chosen or newly named layer, keeping either the upper or the lower
 * one. The other two modes compute cut and fill volumes, either triangle by triangle or over a
 * square grid, and show the totals in an InfoDialog. Execute loads the last grid size and depth
 * from layer "0", shows the form, and then runs the chosen operation while the form's controls can
 * still be read. Each operation clears the selection and wraps its edits between
 * Utility.UndoBegin/UndoEnd and GroundModeling.Begin/End. Value_Validating keeps gridvalue and
 * depthvalue in step with the text fields, and GridVolume reads those fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using VectorDraw.Actions.ActionItems;
using VectorDraw.Geometry;
using VectorDraw.Render;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Serialize;

namespace mm
{
    /// <summary>
    /// The form outlives ShowDialog on purpose: Execute reads the checked mode, the layer choice
    /// and the cached values after the dialog closes, and only then disposes it.
    /// </summary>
    internal class TriangulationCombineDialog : Form
    {
        #region Fields

        /// <summary>
        /// Supplies the document, the selection and the progress display, and owns every dialog and
        /// message box shown here; Execute sets it before the form is shown.
        /// </summary>
        private MasterForm master;

        /// <summary>
        /// Cell edge length in metres, parsed from Grid. It is set in Execute and again whenever
        /// Grid passes validation. GridVolume uses it as the grid spacing, so it must be positive
        /// there.
        /// </summary>
        private double gridvalue;
        /// <summary>
        /// Threshold in metres, parsed from Depth: in GridVolume, a cut cell no deeper than this
        /// counts as area cutting rather than volume.
        /// </summary>
        private double depthvalue;
        /// <summary>
        /// Layer found by the name "0"; its MM_TRIGRD and MM_TRICUA properties carry the grid and
        /// depth texts from one run of GridVolume to the next Execute.
        /// </summary>
        VectorDraw.Professional.vdPrimaries.vdLayer l0;
        /// <summary>
        /// Count of numbered ground layers listed first in LayerBox. CombineTriangulation compares
        /// SelectedIndex with it to tell numbered layers from the user layers appended after them.
        /// For example, index 25 is the second user layer and is looked up by its text.
        /// </summary>
        private static int grounds = 24;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button CloseButton;
        private System.Windows.Forms.Button OKButton;
        /// <summary>
        /// Upper, Lower, Volume and VolumeGrid form one exclusive mode group through Button_Click.
        /// AreaCutting and LayerNew toggle independently. All of them have AutoCheck off, so only
        /// the handlers change Checked.
        /// </summary>
        private ToolButton Upper;
        private System.Windows.Forms.TableLayoutPanel PointsPanel;
        private ToolButton Lower;
        private System.Windows.Forms.Label GridLabel;
        /// <summary>
        /// Grid.Tag, like Depth.Tag and LayerNewName.Tag, holds the last accepted text, which
        /// Escape restores.
        /// </summary>
        private System.Windows.Forms.TextBox Grid;
        private ToolButton Volume;
        private ToolButton VolumeGrid;
        private System.Windows.Forms.TextBox Depth;
        private System.Windows.Forms.Label DepthLabel;
        private ToolButton AreaCutting;
        private TextComboBox LayerBox;
        private System.Windows.Forms.GroupBox CombineBox;
        private System.Windows.Forms.TableLayoutPanel CombinePanel;
        private System.Windows.Forms.Label LayerLabel;
        private System.Windows.Forms.GroupBox VolumeBox;
        private ToolButton LayerNew;
        private System.Windows.Forms.TextBox LayerNewName;

        #endregion Fields

        #region Constructor

        /// <summary>
        /// Only builds the controls; Value_Validating dereferences master.Document, so master has
        /// to be assigned, as Execute does, before any validation can fire.
        /// </summary>
        public TriangulationCombineDialog()
        {
            InitializeComponent();
        }

        #endregion Constructor

        #region Properties

        /// <summary>
        /// Returns true only when the dialog was closed with OK, and the chosen operation runs
        /// inside this call after ShowDialog returns. The selection must hold at least two items,
        /// because every operation reads items 0 and 1 as vdPolyface.
        /// </summary>
        public static bool Execute(GroundCommands groundcommands)
        {
            TriangulationCombineDialog dialog = new TriangulationCombineDialog();

            dialog.master = groundcommands.Master;
            vdDocument document = dialog.master.Document;
            bool ret = false;

            dialog.l0 = document.Layers.FindName("0");
            vdSelection selection = dialog.master.Selection;
            vdPolyface polyface = selection[0] as vdPolyface;

            // Falls back to the "1.000" text when layer "0" carries no stored value; the same text
            // is kept in Tag as the Escape target.
            dialog.Grid.Text = Utility.PropertyGet(dialog.l0, "MM_TRIGRD", "1.000");
            dialog.Grid.Tag = dialog.Grid.Text;
            {
                double value;

                // The parsed number is cached without rewriting the text, unlike the Grid branch
                // of Value_Validating, which also reformats it.
                Utility.NumberValidate(document, dialog.Grid.Text, out value, double.NaN, Utility.NumberUnit.m, false);
                dialog.gridvalue = value; // maybe it is "pretty" value instead of exact and the there can not be visible
            }

            dialog.Depth.Text = Utility.PropertyGet(dialog.l0, "MM_TRICUA", "1.000");
            dialog.Depth.Tag = dialog.Depth.Text;
            {
                double value;

                Utility.NumberValidate(document, dialog.Depth.Text, out value, double.NaN, Utility.NumberUnit.m, false);
                dialog.depthvalue = value; // maybe it is "pretty" value instead of exact and the there can not be visible
            }

            // The dialog opens in upper-combine mode, so the grid-only inputs start disabled,
            // matching what Button_Click would set for Upper.
            dialog.Upper.Checked = true;
            dialog.Lower.Checked = false;
            dialog.Volume.Checked = false;
            dialog.VolumeGrid.Checked = false;

            dialog.Grid.Enabled = false;
            dialog.AreaCutting.Enabled = false;
            dialog.Depth.Enabled = false;

            // Order matters: entries 0 to grounds-1 are the numbered ground layers by index, and
            // user ground layers follow. CombineTriangulation relies on this to map SelectedIndex
            // back to a layer. With grounds at 24, the list is never empty, so SelectedIndex 0 is
            // valid.
            dialog.LayerBox.BeginUpdate();
            for (int i = 0; i < grounds; ++i)
            {
                string name = Utility.GroundNumber(i);
                string layername = Utility.GroundLayerName(document, name);

                dialog.LayerBox.Items.Add(layername);
            }
            dialog.LayerBox.Items.AddRange(Utility.UserGroundLayerNames(document));
            dialog.LayerBox.SelectedIndex = 0;
            dialog.LayerBox.EndUpdate();

            // LayerNewName is created on the form by the designer and moved here into LayerBox's
            // cell (column 1, row 2) with the same three-column span. LayerNew_Click then shows
            // one of the two controls at a time.
            dialog.CombinePanel.Controls.Add(dialog.LayerNewName, 1, 2);
            dialog.CombinePanel.SetColumnSpan(dialog.LayerNewName, 3);
            dialog.LayerNewName.Dock = DockStyle.Fill;
            dialog.LayerNewName.Visible = false;
            dialog.LayerNew.Checked = false;

            // A null sender checks both fields without reformatting either, and sets
            // OKButton.Enabled before the form appears; the cancel flag is not used here.
            dialog.Value_Validating(null, new CancelEventArgs());
            ret = dialog.ShowDialog(dialog.master) == DialogResult.OK;
            // Button_Click keeps exactly one mode toggle checked, so exactly one branch runs; the
            // else-if order would only decide between ties.
            if (ret)
            {
                if (dialog.Upper.Checked)
                {
                    dialog.CombineTriangulation(true);
                }
                else if (dialog.Lower.Checked)
                {
                    dialog.CombineTriangulation(false);
                }
                else if (dialog.Volume.Checked)
                {
                    dialog.CombineVolume();
                }
                else if (dialog.VolumeGrid.Checked)
                {
                    if (dialog.AreaCutting.Checked)
                    {
                        dialog.GridVolume(true);
                    }
                    else
                    {
                        dialog.GridVolume(false);
                    }
                }
            }

            // Disposed only after the operation, because the operations read Checked states,
            // LayerBox and LayerNewName from this form.
            dialog.Dispose();
            return ret;
        }

        /// <summary>
        /// Merges both selected surfaces into one new polyface. TrianglesClash runs on both
        /// triangle sets first, and TrianglesCombine then picks the upper or lower parts according
        /// to the argument. The result carries MM_TRI = 1, goes onto the layer chosen in the
        /// dialog, and is passed to GroundModeling.End together with the two sources.
        /// </summary>
        private void CombineTriangulation(bool upper)
        {
            vdSelection selection = master.Selection;
            vdPolyface polyface = selection[0] as vdPolyface;
            // Both items are read before SelectNone below empties the selection.
            vdPolyface polyface2 = selection[1] as vdPolyface;

            Utility.SelectNone(selection);

            vdDocument document = master.Document;

            master.Progress.Wait(true);

            // The entry returned here is handed to UndoEnd, so all model changes in this method
            // form one undo step.
            int entry = Utility.UndoBegin(document);
            // Begin takes the two source figures and returns a matrix; End receives that matrix
            // with the same figures plus the result, and all triangle work happens between the two
            // calls.
            Matrix matrix = GroundModeling.Begin(new vdFigure[] { polyface, polyface2 });

            gTriangles triangles = polyface.GetTriangles();
            gTriangles triangles2 = polyface2.GetTriangles();

            // Both sets are clashed before combining; master is passed here, while CombineVolume
            // passes null at the same step.
            GroundModeling.TrianglesClash(triangles, triangles2, master);

            vdPolyface Resultpolyface = new vdPolyface();

            Utility.PropertySet(Resultpolyface, "MM_TRI", 1);
            // Each new polyface here gets the same setup: property, unregister-document, document
            // defaults, layer, then addition to the model, before any faces are merged in.
            Resultpolyface.SetUnRegisterDocument(document);
            Resultpolyface.setDocumentDefaults();

            vdLayer layer = null;
            // Index below grounds: the numbered layer is ensured from its ground number. Higher
            // indexes: the existing layer is found by its displayed name. With LayerNew on, a user
            // ground layer is created from the typed text, which LayerNewName_Validating has
            // checked against existing names.
            if (!LayerNew.Checked)
            {
                int index = LayerBox.SelectedIndex;

                if (index < grounds)
                {
                    layer = Utility.GroundLayerEnsure(document, Utility.GroundNumber(index));
                }
                else
                {
                    layer = document.Layers.FindName(LayerBox.SelectedItem.ToString());
                }
            }
            else
            {
                layer = Utility.UserGroundLayerCreate(document, LayerNewName.Text);
            }

            Resultpolyface.Layer = layer;
            // The polyface is added to the model before MergeTriangles fills it.
            document.Model.Entities.AddItem(Resultpolyface);

            Resultpolyface.MergeTriangles(GroundModeling.TrianglesCombine(triangles, triangles2, upper));
            Resultpolyface.ClearVerticies();

            GroundModeling.End(new vdFigure[] { polyface, polyface2, Resultpolyface }, matrix);

            Utility.UndoEnd(document, false, entry);

            master.Progress.Wait(false);
        }

        /// <summary>
        /// Computes cut and fill volumes by comparing the two surfaces triangle by triangle. Each
        /// surface is first cut along the other's outline, and both are then clashed. Each triangle
        /// is classified by comparing heights at its centre, and the classes are paired up and
        /// summed with TriangleVolume. Cut triangles go to "_KAIVUU" and fill triangles to
        /// "_TÄYTTÖ", each with its total stored as a property.
        /// </summary>
        private void CombineVolume()
        {
            vdSelection selection = master.Selection;
            vdPolyface polyface = selection[0] as vdPolyface;
            vdPolyface polyface2 = selection[1] as vdPolyface;

            Utility.SelectNone(selection);

            vdDocument document = master.Document;

            master.Progress.Wait(true);

            int entry = Utility.UndoBegin(document);
            Matrix matrix = GroundModeling.Begin(new vdFigure[] { polyface, polyface2 });

            gTriangles triangles = polyface.GetTriangles();
            gTriangles triangles2 = polyface2.GetTriangles();

            // Münchausen :-)
            gPoints points1 = GroundModeling.TrianglesBoundary(triangles);
            gPoints points2 = GroundModeling.TrianglesBoundary(triangles2);

            // Both outlines are taken before either RegionEmbed call, so each surface is embedded
            // with the other's outline as it was before any embedding.
            GroundModeling.RegionEmbed(triangles, points2, true, master);
            GroundModeling.RegionEmbed(triangles2, points1, true, master);

            // A single counter spans both classification loops, so the progress percentage runs
            // from 0 to 100 once over count steps.
            int count = triangles.Count + triangles2.Count;
            int counter = 0;

            GroundModeling.TrianglesClash(triangles, triangles2, null);

            gTriangles removetriangles1 = new gTriangles();
            gTriangles inserttriangles1 = new gTriangles();
            gTriangles removetriangles2 = new gTriangles();
            gTriangles inserttriangles2 = new gTriangles();

            // For each triangle of the first surface, point gets the triangle's own centre height,
            // and point2 is the height from the second surface found by TriangleTally; when
            // nothing is found (null), the triangle is skipped. Example: own z 10.2 and other z
            // 10.5 puts the triangle in inserttriangles1, while 10.5 against 10.2 puts it in
            // removetriangles1. A difference within Epsilon puts it in neither list.
            foreach (gTriangle triangle in triangles)
            {
                master.Progress.Percent(Utility.Percent(counter++, count));

                gPoint point = new gPoint(GroundModeling.TriangleCenter(triangle));

                triangle.GetInterpolationPoint(point);

                gPoint point2 = GroundModeling.TriangleTally(triangle, point, triangles2, true);
                if (point2 != null)
                {
                    if (Math.Abs(point.z - point2.z) > GroundModeling.Epsilon)
                    {
                        if (point.z < point2.z)
                        {
                            GroundModeling.TrianglesAddUnique(inserttriangles1, triangle);
                        }
                        else
                        {
                            GroundModeling.TrianglesAddUnique(removetriangles1, triangle);
                        }
                    }
                    else
                    {
                        // Not to be removed/inserted
                    }
                }
            }

            // This loop mirrors the first with the roles swapped: point is on the second surface
            // and point2 on the first. The insert lists therefore always hold places where the
            // second surface is above the first, and the remove lists places where it is below, on
            // both surfaces.
            foreach (gTriangle triangle in triangles2)
            {
                master.Progress.Percent(Utility.Percent(counter++, count));

                gPoint point = new gPoint(GroundModeling.TriangleCenter(triangle));

                triangle.GetInterpolationPoint(point);

                gPoint point2 = GroundModeling.TriangleTally(triangle, point, triangles, true);
                if (point2 != null)
                {
                    if (Math.Abs(point.z - point2.z) > GroundModeling.Epsilon)
                    {
                        if (point2.z < point.z)
                        {
                            GroundModeling.TrianglesAddUnique(inserttriangles2, triangle);
                        }
                        else
                        {
                            GroundModeling.TrianglesAddUnique(removetriangles2, triangle);
                        }
                    }
                    else
                    {
                        // Not to be removed/inserted
                    }
                }
            }

            // Keeps only triangles that have a partner in the opposite surface's list of the same
            // class. The order is fixed: removetriangles1 is checked against the unfiltered
            // removetriangles2, then removetriangles2 against the filtered removetriangles1. The
            // same holds for inserttriangles2 against inserttriangles1, then the reverse.
            // triangles3 is a fresh list for each pass.
            gTriangles triangles3 = new gTriangles();

            // Remove triangles that have no match
            foreach (gTriangle triangle in removetriangles1)
            {
                if (GroundModeling.TriangleTally(triangle, GroundModeling.TriangleCenter(triangle), removetriangles2, true) != null)
                {
                    triangles3.Add(triangle);
                }
            }
            removetriangles1 = triangles3;
            triangles3 = new gTriangles();
            foreach (gTriangle triangle in removetriangles2)
            {
                if (GroundModeling.TriangleTally(triangle, GroundModeling.TriangleCenter(triangle), removetriangles1, true) != null)
                {
                    triangles3.Add(triangle);
                }
            }
            removetriangles2 = triangles3;
            triangles3 = new gTriangles();
            foreach (gTriangle triangle in inserttriangles2)
            {
                if (GroundModeling.TriangleTally(triangle, GroundModeling.TriangleCenter(triangle), inserttriangles1, true) != null)
                {
                    triangles3.Add(triangle);
                }
            }
            inserttriangles2 = triangles3;
            triangles3 = new gTriangles();
            foreach (gTriangle triangle in inserttriangles1)
            {
                if (GroundModeling.TriangleTally(triangle, GroundModeling.TriangleCenter(triangle), inserttriangles2, true) != null)
                {
                    triangles3.Add(triangle);
                }
            }
            inserttriangles1 = triangles3;

            // The cut volume is the difference between the TriangleVolume sums of the two
            // surfaces' remove sets, taken as a magnitude. Example: 120.0 minus 80.0 gives 40.0,
            // and 80.0 minus 120.0 also gives 40.0 after Math.Abs.
            double difvolume = 0;

            foreach (gTriangle triangle in removetriangles1)
            {
                difvolume += GroundModeling.TriangleVolume(triangle);
            }
            foreach (gTriangle triangle in removetriangles2)
            {
                difvolume -= GroundModeling.TriangleVolume(triangle);
            }
            difvolume = Math.Abs(difvolume);

            // The fill volume is built the same way from the insert sets, with the second
            // surface's sum first; the sign is dropped at the end.
            double absvolume = 0;

            foreach (gTriangle triangle in inserttriangles2)
            {
                absvolume += GroundModeling.TriangleVolume(triangle);
            }
            foreach (gTriangle triangle in inserttriangles1)
            {
                absvolume -= GroundModeling.TriangleVolume(triangle);
            }
            absvolume = Math.Abs(absvolume);

            // The cut result holds both remove sets and stores its volume in MM_TRICUT; the fill
            // result below holds both insert sets and stores MM_TRIFIL.
            vdPolyface difpolyface = new vdPolyface();

            Utility.PropertySet(difpolyface, "MM_TRICUT", difvolume);
            difpolyface.SetUnRegisterDocument(document);
            difpolyface.setDocumentDefaults();
            difpolyface.Layer = Utility.LayerEnsure(document, "_KAIVUU");

            document.Model.Entities.AddItem(difpolyface);
            difpolyface.MergeTriangles(removetriangles1);
            difpolyface.MergeTriangles(removetriangles2);

            vdPolyface absoluteppolyface = new vdPolyface();

            Utility.PropertySet(absoluteppolyface, "MM_TRIFIL", absvolume);
            absoluteppolyface.SetUnRegisterDocument(document);
            absoluteppolyface.setDocumentDefaults();
            absoluteppolyface.Layer = Utility.LayerEnsure(document, "_TÄYTTÖ");

            document.Model.Entities.AddItem(absoluteppolyface);
            absoluteppolyface.MergeTriangles(inserttriangles2);
            absoluteppolyface.MergeTriangles(inserttriangles1);

            // The progress bar is reset before End, so no stale percentage remains after the work.
            master.Progress.Percent(0);

            GroundModeling.End(new vdFigure[] { polyface, polyface2, difpolyface, absoluteppolyface }, matrix);

            Utility.UndoEnd(document, false, entry);

            master.Progress.Wait(false);

            // The totals are shown only after the undo step is closed and the wait state is ended,
            // and they are formatted in cubic metres.
            InfoDialog info = new InfoDialog(document, "Massat");

            info.Add("Kaivuu (m3)", Utility.NumberFormat(master, difvolume, Utility.NumberUnit.m3), true);
            info.Add("Täyttö (m3)", Utility.NumberFormat(master, absvolume, Utility.NumberUnit.m3), true);
            info.Execute(master);
            info.Dispose();
        }

        /// <summary>
        /// State of one grid cell. x and y are its lower-left corner; zbefore and zafter are the
        /// heights of the first and second surface at the cell centre. used is true only when both
        /// surfaces cover the centre and differ by more than Epsilon. fill means the second surface
        /// is higher.
        /// </summary>
        private struct GridInfo
        {
            public bool used;
            public bool fill;
            public double x;
            public double y;
            public double zbefore;
            public double zafter;
        };

        /// <summary>
        /// Samples both surfaces at cell centres over their combined bounding box, then sums the
        /// volumes and builds a box of quads per cell. Fill cells, shallow cuts (area cutting) and
        /// deeper cuts each go into their own polyface. With areacutting false, cuttingdepth is 0,
        /// so a cut cell lands in the area set only if its height difference is at most 0.
        /// </summary>
        private void GridVolume(bool areacutting)
        {
            vdDocument document = master.Document;
            vdSelection selection = master.Selection;
            vdPolyface polyface = selection[0] as vdPolyface;
            vdPolyface polyface2 = selection[1] as vdPolyface;

            Utility.SelectNone(selection);

            double massat = 0;
            double fill = 0;
            double areacut = 0;
            double grid = gridvalue;
            double cuttingdepth = (areacutting) ? depthvalue : 0;
            bool ok = true;

            if (ok)
            {
                master.Progress.Wait(true);

                int entry = Utility.UndoBegin(document);
                Matrix matrix = GroundModeling.Begin(new vdFigure[] { polyface, polyface2 });
                // The bounding boxes are read after Begin, so the grid is laid out in the same
                // coordinates the triangles are read in.
                double xmin = Math.Min(polyface.BoundingBox.Left, polyface2.BoundingBox.Left);
                double xmax = Math.Max(polyface.BoundingBox.Right, polyface2.BoundingBox.Right);
                double ymin = Math.Min(polyface.BoundingBox.Bottom, polyface2.BoundingBox.Bottom);
                double ymax = Math.Max(polyface.BoundingBox.Top, polyface2.BoundingBox.Top);
                double half = grid / 2;
                // Floor drops any partial cell. Example: width 10.5 with grid 1.0 gives xgrids 10,
                // so the last 0.5 strip on that side is never sampled.
                int xgrids = (int)Math.Floor((xmax - xmin) / grid);
                int ygrids = (int)Math.Floor((ymax - ymin) / grid);
                int totalgrids = 0;

                // Each extent must exceed one cell, and each count must stay under 10000. Checking
                // the counts before multiplying keeps xgrids*ygrids below 10^8, inside int range.
                // Example: 400 by 300 m with grid 1 gives 120000 cells, which is rejected; with
                // grid 2 it gives 30000, which is accepted.
                ok = (xmax - xmin) > grid && (ymax - ymin) > grid && xgrids < 10000 && ygrids < 10000;

                if (ok)
                {
                    totalgrids = xgrids * ygrids;
                }

                ok = ok && totalgrids < 100000;

                // The three polyfaces exist even when the grid is rejected, because End below
                // always receives them; they are only added to the model when ok.
                vdPolyface excavationpolyface = new vdPolyface();
                vdPolyface excavationareapolyface = new vdPolyface();
                vdPolyface fillpolyface = new vdPolyface();

                if (ok)
                {
                    gTriangles triangles = polyface.GetTriangles();
                    gTriangles triangles2 = polyface2.GetTriangles();
                    GridInfo[,] grids = new GridInfo[xgrids, ygrids];

                    // The first pass fills every cell before any geometry is built, because the
                    // walls compare each cell with all four neighbours. The progress index is
                    // ygrids*lx+ly out of totalgrids: with 4 by 3 cells, cell (2,1) is step 7 of
                    // 12.
                    for (int lx = 0; lx < xgrids; ++lx)
                    {
                        for (int ly = 0; ly < ygrids; ++ly)
                        {
                            master.Progress.Percent(Utility.Percent((ygrids * lx + ly), totalgrids));

                            // GridInfo is a struct, so info is a copy; the edits take effect only
                            // through the write-back to grids[lx, ly] after the sampling.
                            GridInfo info = grids[lx, ly];

                            info.used = false;
                            info.x = xmin + lx * grid;
                            info.y = ymin + ly * grid;
                            // The first triangle containing the centre gives the height:
                            // GetInterpolationPoint sets middlepoint.z, which is then read. Each
                            // cell scans the triangle lists linearly, so the cost grows with cells
                            // times triangles.
                            gPoint middlepoint = new gPoint(info.x + half, info.y + half, 0);

                            foreach (gTriangle triangle in triangles)
                            {
                                if (triangle.IsPointInThis(middlepoint))
                                {
                                    triangle.GetInterpolationPoint(middlepoint);
                                    info.zbefore = middlepoint.z;
                                    info.used = true;
                                    break;
                                }
                            }

                            // The second surface is searched only when the first one covers the
                            // centre, and used is cleared first, so it ends true only when both
                            // surfaces cover the point.
                            if (info.used)
                            {
                                info.used = false;
                                foreach (gTriangle triangle in triangles2)
                                {
                                    if (triangle.IsPointInThis(middlepoint))
                                    {
                                        triangle.GetInterpolationPoint(middlepoint);
                                        info.zafter = middlepoint.z;
                                        info.used = true;
                                        break;
                                    }
                                }
                            }

                            info.used = info.used && Math.Abs(info.zbefore - info.zafter) > GroundModeling.Epsilon;
                            // fill is set even for unused cells, but it is only ever read for
                            // cells whose used flag is true.
                            info.fill = info.zbefore < info.zafter;

                            grids[lx, ly] = info;
                        }
                    }

                    for (int lx = 0; lx < xgrids; ++lx)
                    {
                        for (int ly = 0; ly < ygrids; ++ly)
                        {
                            GridInfo info = grids[lx, ly];

                            if (info.used)
                            {
                                // Fill cells add difdepth*grid² to fill. Cut cells no deeper than
                                // cuttingdepth add only grid² to areacut; deeper cut cells add
                                // difdepth*grid² to massat. Example: grid 2 with heights 10.0 and
                                // 9.4 gives difdepth 0.6. With cuttingdepth 0.5 that adds 2.4 m³
                                // to massat; with 1.0 it adds 4 m² to areacut.
                                double difdepth = Math.Abs(info.zbefore - info.zafter);
                                vdPolyface difpolyface;

                                if (info.fill)
                                {
                                    difpolyface = fillpolyface;
                                    fill += difdepth * grid * grid;
                                }
                                else
                                {
                                    if (difdepth <= cuttingdepth)
                                    {
                                        difpolyface = excavationareapolyface;
                                        areacut += grid * grid;
                                    }
                                    else
                                    {
                                        difpolyface = excavationpolyface;
                                        massat += difdepth * grid * grid;
                                    }
                                }

                                // Above
                                double height = Math.Max(info.zbefore, info.zafter);
                                // num is the vertex count before the four new corners, and the
                                // face refers to them as num+1 to num+4, so face indexes are
                                // one-based. Every quad gets four vertices of its own, and none
                                // are shared between faces.
                                int num = difpolyface.VertexList.Count;

                                difpolyface.VertexList.Add(new gPoint(info.x, info.y, height));
                                difpolyface.VertexList.Add(new gPoint(info.x, info.y + grid, height));
                                difpolyface.VertexList.Add(new gPoint(info.x + grid, info.y + grid, height));
                                difpolyface.VertexList.Add(new gPoint(info.x + grid, info.y, height));
                                difpolyface.AddFaceItem(num + 1, num + 2, num + 3, num + 4, -1);

                                // Bottom
                                double depth = Math.Min(info.zbefore, info.zafter);
                                num = difpolyface.VertexList.Count;

                                difpolyface.VertexList.Add(new gPoint(info.x, info.y, depth));
                                difpolyface.VertexList.Add(new gPoint(info.x, info.y + grid, depth));
                                difpolyface.VertexList.Add(new gPoint(info.x + grid, info.y + grid, depth));
                                difpolyface.VertexList.Add(new gPoint(info.x + grid, info.y, depth));
                                difpolyface.AddFaceItem(num + 1, num + 2, num + 3, num + 4, -1);

                                // Each of the four sides uses the same rule. If the neighbour
                                // exists, is used and has the same fill flag, only the height
                                // steps are walled: from the neighbour's top up to a higher own
                                // top, and from a lower own bottom up to the neighbour's bottom.
                                // Otherwise one full wall from bottom to top closes the side. Cut
                                // cells match each other whether they went to the area or the
                                // volume polyface.
                                bool done = false;

                                // Left
                                if (lx > 0)
                                {
                                    GridInfo prevx = grids[lx - 1, ly];

                                    if (prevx.used && info.fill == prevx.fill)
                                    {
                                        double prevheight = Math.Max(prevx.zbefore, prevx.zafter);
                                        // Example: this cell spans 10.0 to 12.0 and the left
                                        // neighbour spans 10.2 to 11.5. This adds a 11.5–12.0 wall
                                        // and a 10.0–10.2 wall; the neighbour adds none on this
                                        // edge, since its top is lower and its bottom is higher.
                                        if (height > prevheight)
                                        {
                                            // Add a higher wall
                                            num = difpolyface.VertexList.Count;
                                            difpolyface.VertexList.Add(new gPoint(info.x, info.y, height));
                                            difpolyface.VertexList.Add(new gPoint(info.x, info.y, prevheight));
                                            difpolyface.VertexList.Add(new gPoint(info.x, info.y + grid, prevheight));
                                            difpolyface.VertexList.Add(new gPoint(info.x, info.y + grid, height));
                                            difpolyface.AddFaceItem(num + 1, num + 2, num + 3, num + 4, -1);
                                        }

                                        double prevdepth = Math.Min(prevx.zbefore, prevx.zafter);
                                        if (depth < prevdepth)
                                        {
                                            // Add a deeper wall
                                            num = difpolyface.VertexList.Count;
                                            difpolyface.VertexList.Add(new gPoint(info.x, info.y, depth));
                                            difpolyface.VertexList.Add(new gPoint(info.x, info.y, prevdepth));
                                            difpolyface.VertexList.Add(new gPoint(info.x, info.y + grid, prevdepth));
                                            difpolyface.VertexList.Add(new gPoint(info.x, info.y + grid, depth));
                                            difpolyface.AddFaceItem(num + 1, num + 2, num + 3, num + 4, -1);
                                        }

                                        done = true;
                                    }
                                }

                                if (!done) // else we have migrated to there ending walls which has created ok yet overlapping walls with next area
                                {
                                    // One wall to left
                                    num = difpolyface.VertexList.Count;
                                    difpolyface.VertexList.Add(new gPoint(info.x, info.y, height));
                                    difpolyface.VertexList.Add(new gPoint(info.x, info.y, depth));
                                    difpolyface.VertexList.Add(new gPoint(info.x, info.y + grid, depth));
                                    difpolyface.VertexList.Add(new gPoint(info.x, info.y + grid, height));
                                    difpolyface.AddFaceItem(num + 1, num + 2, num + 3, num + 4, -1);
                                }

                                done = false;

                                // Right
                                if (lx < xgrids - 1)
                                {
                                    // The right side is the edge at x+grid; the bounds check above
                                    // guarantees that lx+1 exists before the neighbour is read.
                                    GridInfo nextx = grids[lx + 1, ly];

                                    if (nextx.used && info.fill == nextx.fill)
                                    {
                                        double nextheight = Math.Max(nextx.zbefore, nextx.zafter);
                                        if (height > nextheight)
                                        {
                                            // Add a higher wall
                                            num = difpolyface.VertexList.Count;
                                            difpolyface.VertexList.Add(new gPoint(info.x + grid, info.y, height));
                                            difpolyface.VertexList.Add(new gPoint(info.x + grid, info.y, nextheight));
                                            difpolyface.VertexList.Add(new gPoint(info.x + grid, info.y + grid, nextheight));
                                            difpolyface.VertexList.Add(new gPoint(info.x + grid, info.y + grid, height));
                                            difpolyface.AddFaceItem(num + 1, num + 2, num + 3, num + 4, -1);
                                        }

                                        double nextdepth = Math.Min(nextx.zbefore, nextx.zafter);
                                        if (depth < nextdepth)
                                        {
                                            // Add a deeper wall
                                            num = difpolyface.VertexList.Count;
                                            difpolyface.VertexList.Add(new gPoint(info.x + grid, info.y, depth));
                                            difpolyface.VertexList.Add(new gPoint(info.x + grid, info.y, nextdepth));
                                            difpolyface.VertexList.Add(new gPoint(info.x + grid, info.y + grid, nextdepth));
                                            difpolyface.VertexList.Add(new gPoint(info.x + grid, info.y + grid, depth));
                                            difpolyface.AddFaceItem(num + 1, num + 2, num + 3, num + 4, -1);
                                        }

                                        done = true;
                                    }
                                }

                                if (!done) // else we have migrated to there ending walls which has created ok yet overlapping walls with next area
                                {
                                    // One wall to right
                                    num = difpolyface.VertexList.Count;
                                    difpolyface.VertexList.Add(new gPoint(info.x + grid, info.y, height));
                                    difpolyface.VertexList.Add(new gPoint(info.x + grid, info.y, depth));
                                    difpolyface.VertexList.Add(new gPoint(info.x + grid, info.y + grid, depth));
                                    difpolyface.VertexList.Add(new gPoint(info.x + grid, info.y + grid, height));
                                    difpolyface.AddFaceItem(num + 1, num + 2, num + 3, num + 4, -1);
                                }
                                done = false;

                                // Down
                                if (ly > 0)
                                {
                                    // The lower side is the edge at y, walled from x to x+grid,
                                    // against the neighbour at ly-1.
                                    GridInfo prevy = grids[lx, ly - 1];

                                    if (prevy.used && info.fill == prevy.fill)
                                    {
                                        double prevheight = Math.Max(prevy.zbefore, prevy.zafter);
                                        if (height > prevheight)
                                        {
                                            // Add a higher wall
                                            num = difpolyface.VertexList.Count;
                                            difpolyface.VertexList.Add(new gPoint(info.x, info.y, height));
                                            difpolyface.VertexList.Add(new gPoint(info.x, info.y, prevheight));
                                            difpolyface.VertexList.Add(new gPoint(info.x + grid, info.y, prevheight));
                                            difpolyface.VertexList.Add(new gPoint(info.x + grid, info.y, height));
                                            difpolyface.AddFaceItem(num + 1, num + 2, num + 3, num + 4, -1);
                                        }

                                        double prevdepth = Math.Min(prevy.zbefore, prevy.zafter);
                                        if (depth < prevdepth)
                                        {
                                            // Add a deeper wall
                                            num = difpolyface.VertexList.Count;
                                            difpolyface.VertexList.Add(new gPoint(info.x, info.y, depth));
                                            difpolyface.VertexList.Add(new gPoint(info.x, info.y, prevdepth));
                                            difpolyface.VertexList.Add(new gPoint(info.x + grid, info.y, prevdepth));
                                            difpolyface.VertexList.Add(new gPoint(info.x + grid, info.y, depth));
                                            difpolyface.AddFaceItem(num + 1, num + 2, num + 3, num + 4, -1);
                                        }

                                        done = true;
                                    }
                                }

                                if (!done) // else we have migrated to there ending walls which has created ok yet overlapping walls with next area
                                {
                                    // One wall down
                                    num = difpolyface.VertexList.Count;
                                    difpolyface.VertexList.Add(new gPoint(info.x, info.y, height));
                                    difpolyface.VertexList.Add(new gPoint(info.x, info.y, depth));
                                    difpolyface.VertexList.Add(new gPoint(info.x + grid, info.y, depth));
                                    difpolyface.VertexList.Add(new gPoint(info.x + grid, info.y, height));
                                    difpolyface.AddFaceItem(num + 1, num + 2, num + 3, num + 4, -1);
                                }

                                done = false;

                                // Up
                                if (ly < ygrids - 1)
                                {
                                    // The upper side is the edge at y+grid, against the neighbour
                                    // at ly+1.
                                    GridInfo nexty = grids[lx, ly + 1];

                                    if (nexty.used && info.fill == nexty.fill)
                                    {
                                        double nextheight = Math.Max(nexty.zbefore, nexty.zafter);
                                        if (height > nextheight)
                                        {
                                            // Add a higher wall
                                            num = difpolyface.VertexList.Count;
                                            difpolyface.VertexList.Add(new gPoint(info.x, info.y + grid, height));
                                            difpolyface.VertexList.Add(new gPoint(info.x, info.y + grid, nextheight));
                                            difpolyface.VertexList.Add(new gPoint(info.x + grid, info.y + grid, nextheight));
                                            difpolyface.VertexList.Add(new gPoint(info.x + grid, info.y + grid, height));
                                            difpolyface.AddFaceItem(num + 1, num + 2, num + 3, num + 4, -1);
                                        }

                                        double nextdepth = Math.Min(nexty.zbefore, nexty.zafter);
                                        if (depth < nextdepth)
                                        {
                                            // Add a deeper wall
                                            num = difpolyface.VertexList.Count;
                                            difpolyface.VertexList.Add(new gPoint(info.x, info.y + grid, depth));
                                            difpolyface.VertexList.Add(new gPoint(info.x, info.y + grid, nextdepth));
                                            difpolyface.VertexList.Add(new gPoint(info.x + grid, info.y + grid, nextdepth));
                                            difpolyface.VertexList.Add(new gPoint(info.x + grid, info.y + grid, depth));
                                            difpolyface.AddFaceItem(num + 1, num + 2, num + 3, num + 4, -1);
                                        }

                                        done = true;
                                    }
                                }

                                if (!done) // else we have migrated to there ending walls which has created ok yet overlapping walls with next area
                                {
                                    // One wall up
                                    num = difpolyface.VertexList.Count;
                                    difpolyface.VertexList.Add(new gPoint(info.x, info.y + grid, height));
                                    difpolyface.VertexList.Add(new gPoint(info.x, info.y + grid, depth));
                                    difpolyface.VertexList.Add(new gPoint(info.x + grid, info.y + grid, depth));
                                    difpolyface.VertexList.Add(new gPoint(info.x + grid, info.y + grid, height));
                                    difpolyface.AddFaceItem(num + 1, num + 2, num + 3, num + 4, -1);
                                }
                            }
                        }
                    }

                    // Each result stores its total, goes onto its layer and is added to the model,
                    // and is then flagged Deleted when it received no faces, for example the fill
                    // polyface when no cell had the second surface higher.
                    Utility.PropertySet(excavationpolyface, "MM_TRICUT", massat);
                    excavationpolyface.SetUnRegisterDocument(document);
                    excavationpolyface.setDocumentDefaults();
                    excavationpolyface.Layer = Utility.LayerEnsure(document, "_KAIVUU");
                    document.Model.Entities.AddItem(excavationpolyface);
                    excavationpolyface.Deleted = excavationpolyface.FaceList.Count == 0;

                    Utility.PropertySet(excavationareapolyface, "MM_TRICUA", areacut);
                    excavationareapolyface.SetUnRegisterDocument(document);
                    excavationareapolyface.setDocumentDefaults();
                    excavationareapolyface.Layer = Utility.LayerEnsure(document, "_KAIVUU");
                    document.Model.Entities.AddItem(excavationareapolyface);
                    excavationareapolyface.Deleted = excavationareapolyface.FaceList.Count == 0;

                    Utility.PropertySet(fillpolyface, "MM_TRIFIL", fill);
                    fillpolyface.SetUnRegisterDocument(document);
                    fillpolyface.setDocumentDefaults();
                    fillpolyface.Layer = Utility.LayerEnsure(document, "_TÄYTTÖ");
                    document.Model.Entities.AddItem(fillpolyface);
                    fillpolyface.Deleted = fillpolyface.FaceList.Count == 0;

                    master.Progress.Percent(0);
                }

                // ok can only be false here because of the grid-size checks; the second argument
                // to UndoEnd is true exactly in that case, when no result was added.
                GroundModeling.End(new vdFigure[] { polyface, polyface2, excavationpolyface, excavationareapolyface, fillpolyface }, matrix);

                Utility.UndoEnd(document, !ok, entry);

                master.Progress.Wait(false);
            }
            
            // The area line appears only when area cutting was on. After that, the grid size and
            // cuttingdepth are stored as formatted text on layer "0" for the next Execute, so a
            // run without area cutting stores a depth of 0.
            if (ok)
            {

                InfoDialog info = new InfoDialog(document, "Massat");

                info.Add("Kaivuu (m3)", Utility.NumberFormat(master, massat, Utility.NumberUnit.m3), true);
                if (areacutting)
                {
                    info.Add("Neliökaivuu (m2)", Utility.NumberFormat(master, areacut, Utility.NumberUnit.m2), true);
                }
                info.Add("Täyttö (m3)", Utility.NumberFormat(master, fill, Utility.NumberUnit.m3), true);
                info.Execute(master);
                info.Dispose();

                Utility.PropertySet(l0, "MM_TRIGRD", Utility.NumberFormat(master, grid, Utility.NumberUnit.m));
                Utility.PropertySet(l0, "MM_TRICUA", Utility.NumberFormat(master, cuttingdepth, Utility.NumberUnit.m));
            }
            else
            {
                MessageBox.Show(master, "Ruudukko on liian suuri tai pieni.\n", "Massat", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion Properties

        #region Methods

        /// <summary>
        /// Both fields are checked on every call, and sender decides which failure cancels and
        /// which field is reformatted. A null sender lets either field cancel and reformats
        /// neither. Grid must be above 0 and Depth at least 0. Another sender, such as a button or
        /// LayerBox from CheckValidation, cancels nothing.
        /// </summary>
        private void Value_Validating(object sender, CancelEventArgs e)
        {
            System.Windows.Forms.Control control = sender as System.Windows.Forms.Control;
            vdDocument document = master.Document;

            e.Cancel = false;
            {
                double value;
                bool valid = Utility.NumberValidate(document, Grid.Text, out value, double.NaN, Utility.NumberUnit.m, false);
                valid = valid && value > 0;

                if (sender == null || sender == Grid)
                    e.Cancel = e.Cancel || !valid;

                if (valid && sender == Grid)
                {
                    // The accepted number is written back in the program's own format, becomes the
                    // new Escape target and replaces the cached value.
                    Grid.Text = Utility.NumberFormat(master, value, Utility.NumberUnit.m);
                    Grid.Tag = Grid.Text;
                    gridvalue = value; // maybe it is "pretty" value instead of exact and the there can not be visible
                }
            }
            {
                double value;
                bool valid = Utility.NumberValidate(document, Depth.Text, out value, double.NaN, Utility.NumberUnit.m, false);
                valid = valid && value >= 0;

                if (sender == null || sender == Depth)
                    e.Cancel = e.Cancel || !valid;
                if (valid && sender == Depth)
                {
                    Depth.Text = Utility.NumberFormat(master, value, Utility.NumberUnit.m);
                    Depth.Tag = Depth.Text;
                    depthvalue = value; // maybe it is "pretty" value instead of exact and the there can not be visible
                }
                OKButton.Enabled = valid;
            }
            // Cancelling keeps focus in the offending field, with its text selected for retyping.
            if (e.Cancel && sender != null)
            {
                (control as TextBox).Focus();
                (control as TextBox).SelectAll();
                Utility.Beep();
            }
        }

        /// <summary>
        /// Marking Return and Escape as input keys makes them reach Value_KeyDown instead of
        /// triggering the form's AcceptButton (OK) or CancelButton.
        /// </summary>
        private void Value_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Escape)
                e.IsInputKey = true;
        }

        /// <summary>
        /// Return validates and reformats the field in place without closing the dialog. Escape
        /// first restores the last accepted text from Tag and then validates it. SuppressKeyPress
        /// keeps both keys from reaching the text box.
        /// </summary>
        private void Value_KeyDown(object sender, KeyEventArgs e)
        {
            Control control = sender as Control;

            if (e.KeyCode == Keys.Return)
            {
                Value_Validating(sender, new CancelEventArgs(false));
                e.SuppressKeyPress = true;
            }
            else if (e.KeyCode == Keys.Escape)
            {
                control.Text = control.Tag as string;
                e.SuppressKeyPress = true;
                Value_Validating(sender, new CancelEventArgs());
            }
        }

        /// <summary>
        /// Runs Value_Validating for the focused control and reports whether it passed. Only Grid
        /// or Depth can fail, because any other sender leaves Cancel false. With no focused
        /// control, it returns true.
        /// </summary>
        private bool CheckValidation()
        {
            if (ActiveControl != null)
            {
                CancelEventArgs args = new CancelEventArgs();

                Value_Validating(ActiveControl, args);

                return !args.Cancel;
            }
            return true;
        }

        /// <summary>
        /// Each mode toggle ends up checked only when it was the one clicked. LayerBox is enabled
        /// for the two merge modes, and Grid and AreaCutting for the grid mode. AreaCutting keeps
        /// its own state across mode changes, so returning to grid mode with it on enables Depth at
        /// once. The last CheckValidation refreshes the state after the enabled flags change.
        /// </summary>
        private void Button_Click(object sender, System.EventArgs e)
        {
            if (!CheckValidation())
                return;
            Lower.Checked = sender == Lower;
            Upper.Checked = sender == Upper;
            LayerBox.Enabled = Lower.Checked || Upper.Checked;
            Volume.Checked = sender == Volume;
            VolumeGrid.Checked = sender == VolumeGrid;
            Grid.Enabled = VolumeGrid.Checked;
            AreaCutting.Enabled = Grid.Enabled;
            Depth.Enabled = AreaCutting.Enabled && AreaCutting.Checked;
            CheckValidation();
        }

        private void AreaCutting_Click(object sender, System.EventArgs e)
        {
            if (!CheckValidation())
                return;

            // AutoCheck is off, so the flip happens here; Depth becomes editable only while area
            // cutting is on.
            AreaCutting.Checked = !AreaCutting.Checked;
            Depth.Enabled = AreaCutting.Checked;

            CheckValidation();
        }

        /// <summary>
        /// Switches the layer cell between the existing-layer list and a new-name box. The proposed
        /// name is the first free one among "Uusi", "Uusi1", "Uusi2" and so on: if "Uusi" and
        /// "Uusi1" exist, it proposes "Uusi2". The proposal also becomes the Escape target.
        /// </summary>
        private void LayerNew_Click(object sender, System.EventArgs e)
        {
            if (!CheckValidation())
                return;

            LayerNew.Checked = !LayerNew.Checked;

            bool state = LayerNew.Checked;

            LayerBox.Visible = !state;
            LayerNewName.Visible = state;
            // The shown one goes first, so that it gets the cell also where a hidden control keeps one (Mono).
            CombinePanel.Controls.SetChildIndex(state ? LayerNewName : LayerBox, 0);
            if (state)
            {
                string name = "Uusi";
                int index = 0;

                while (master.Document.Layers.FindName(name) != null)
                    name = "Uusi" + (++index);

                LayerNewName.Text = name;
                LayerNewName.Tag = name;
            }
            CheckValidation();
        }

        /// <summary>
        /// Marks Return and Escape as input keys for the name box, as Value_PreviewKeyDown does for
        /// the number fields.
        /// </summary>
        private void LayerNewName_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Escape)
                e.IsInputKey = true;
        }

        /// <summary>
        /// Return checks the name without closing the dialog, and Escape restores the last accepted
        /// name without checking it again.
        /// </summary>
        private void LayerNewName_KeyDown(object sender, KeyEventArgs e)
        {
            Control control = sender as Control;

            if (e.KeyCode == Keys.Return)
            {
                LayerNewName_Validating(sender, new CancelEventArgs(false));
                e.SuppressKeyPress = true;
            }
            else if (e.KeyCode == Keys.Escape)
            {
                control.Text = control.Tag as string;
                e.SuppressKeyPress = true;
            }
        }

        private void LayerNewName_Validating(object sender, CancelEventArgs e)
        {
            // Mono validates every field, hidden ones too, as the form closes: no check then.
            if (!Visible || DialogResult != DialogResult.None)
                return;

            if (sender == LayerNewName)
            {
                string name = LayerNewName.Text.Trim();
                vdLayer layer = master.Document.Layers.FindName(name);

                // A name passes only if it is not blank and no layer of the document, deleted ones
                // included per the message, already uses it. Tag receives the trimmed name, while
                // Text keeps what was typed.
                if (layer == null && !string.IsNullOrWhiteSpace(name))
                {
                    LayerNewName.Tag = name;
                    return;
                }
                e.Cancel = true;
                LayerNewName.SelectAll();
                Utility.Beep();
                MessageBox.Show(master, "Nimi on jo varattu toiselle (ehkä poistetulle) kuvatasolle", "Nimi", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// OKButton has no DialogResult of its own, so the form closes only once the focused field
        /// has passed validation.
        /// </summary>
        private void OKButton_Click(object sender, System.EventArgs e)
        {
            if (CheckValidation())
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }
        #endregion Methods

        #region Designer

        /// <summary>
        /// InitializeComponent never assigns components, so base.Dispose disposes the child
        /// controls, including LayerNewName after it is moved into CombinePanel.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds two groups. CombineBox holds Upper and Lower in row 0 and the label, LayerBox and
        /// LayerNew in row 2. VolumeBox holds Volume, VolumeGrid, the Grid row, AreaCutting and the
        /// Depth row in even rows, with odd rows as fixed-height spacers. LayerNewName starts on
        /// the form itself until Execute moves it. Grid and Depth share the Value_* handlers, and
        /// the four mode toggles share Button_Click.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TriangulationCombineDialog));
            this.PointsPanel = new System.Windows.Forms.TableLayoutPanel();
            this.DepthLabel = new System.Windows.Forms.Label();
            this.Volume = new ToolButton();
            this.GridLabel = new System.Windows.Forms.Label();
            this.Grid = new System.Windows.Forms.TextBox();
            this.AreaCutting = new ToolButton();
            this.VolumeGrid = new ToolButton();
            this.Depth = new System.Windows.Forms.TextBox();
            this.CloseButton = new System.Windows.Forms.Button();
            this.OKButton = new System.Windows.Forms.Button();
            this.CombineBox = new System.Windows.Forms.GroupBox();
            this.CombinePanel = new System.Windows.Forms.TableLayoutPanel();
            this.LayerNew = new ToolButton();
            this.LayerLabel = new System.Windows.Forms.Label();
            this.Upper = new ToolButton();
            this.Lower = new ToolButton();
            this.LayerBox = new TextComboBox();
            this.VolumeBox = new System.Windows.Forms.GroupBox();
            this.LayerNewName = new System.Windows.Forms.TextBox();
            this.PointsPanel.SuspendLayout();
            this.CombineBox.SuspendLayout();
            this.CombinePanel.SuspendLayout();
            this.VolumeBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // PointsPanel
            // 
            this.PointsPanel.ColumnCount = 4;
            this.PointsPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 130F));
            this.PointsPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.PointsPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 124F));
            this.PointsPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.PointsPanel.Controls.Add(this.DepthLabel, 0, 8);
            this.PointsPanel.Controls.Add(this.Volume, 0, 0);
            this.PointsPanel.Controls.Add(this.GridLabel, 0, 4);
            this.PointsPanel.Controls.Add(this.Grid, 2, 4);
            this.PointsPanel.Controls.Add(this.AreaCutting, 0, 6);
            this.PointsPanel.Controls.Add(this.VolumeGrid, 0, 2);
            this.PointsPanel.Controls.Add(this.Depth, 2, 8);
            this.PointsPanel.Location = new System.Drawing.Point(9, 20);
            this.PointsPanel.Name = "PointsPanel";
            this.PointsPanel.RowCount = 10;
            this.PointsPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.PointsPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.PointsPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.PointsPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 4F));
            this.PointsPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.PointsPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 4F));
            this.PointsPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.PointsPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 4F));
            this.PointsPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.PointsPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.PointsPanel.Size = new System.Drawing.Size(260, 142);
            this.PointsPanel.TabIndex = 30;
            // 
            // DepthLabel
            // 
            this.DepthLabel.AutoSize = true;
            this.DepthLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DepthLabel.ForeColor = System.Drawing.SystemColors.GrayText;
            this.DepthLabel.Location = new System.Drawing.Point(0, 114);
            this.DepthLabel.Margin = new System.Windows.Forms.Padding(0);
            this.DepthLabel.Name = "DepthLabel";
            this.DepthLabel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.DepthLabel.Size = new System.Drawing.Size(130, 23);
            this.DepthLabel.TabIndex = 34;
            this.DepthLabel.Text = "Syvyys (m)";
            this.DepthLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // Volume
            // 
            this.Volume.Appearance = System.Windows.Forms.Appearance.Button;
            this.Volume.AutoCheck = false;
            this.Volume.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Volume.FlatAppearance.BorderSize = 0;
            this.Volume.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(190, 205, 225);
            this.Volume.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(190, 205, 225);
            this.Volume.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(205, 220, 240);
            this.Volume.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Volume.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Volume.Image = ((System.Drawing.Image)(resources.GetObject("Volume.Image")));
            this.Volume.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.Volume.Location = new System.Drawing.Point(0, 0);
            this.Volume.Margin = new System.Windows.Forms.Padding(0);
            this.Volume.Name = "Volume";
            this.Volume.Size = new System.Drawing.Size(130, 23);
            this.Volume.TabIndex = 31;
            this.Volume.TabStop = false;
            this.Volume.Text = "      Massat";
            this.Volume.Click += new System.EventHandler(this.Button_Click);
            // 
            // GridLabel
            // 
            this.GridLabel.AutoSize = true;
            this.GridLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GridLabel.ForeColor = System.Drawing.SystemColors.GrayText;
            this.GridLabel.Location = new System.Drawing.Point(0, 60);
            this.GridLabel.Margin = new System.Windows.Forms.Padding(0);
            this.GridLabel.Name = "GridLabel";
            this.GridLabel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.GridLabel.Size = new System.Drawing.Size(130, 23);
            this.GridLabel.TabIndex = 33;
            this.GridLabel.Text = "Ruututiheys (m)";
            this.GridLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // Grid
            // 
            this.Grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Grid.Location = new System.Drawing.Point(131, 60);
            this.Grid.Margin = new System.Windows.Forms.Padding(0);
            this.Grid.MinimumSize = new System.Drawing.Size(4, 21);
            this.Grid.Name = "Grid";
            this.Grid.Size = new System.Drawing.Size(124, 23);
            this.Grid.TabIndex = 35;
            this.Grid.WordWrap = false;
            this.Grid.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Value_KeyDown);
            this.Grid.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.Value_PreviewKeyDown);
            this.Grid.Validating += new System.ComponentModel.CancelEventHandler(this.Value_Validating);
            // 
            // AreaCutting
            // 
            this.AreaCutting.Appearance = System.Windows.Forms.Appearance.Button;
            this.AreaCutting.AutoCheck = false;
            this.AreaCutting.Dock = System.Windows.Forms.DockStyle.Fill;
            this.AreaCutting.FlatAppearance.BorderSize = 0;
            this.AreaCutting.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(190, 205, 225);
            this.AreaCutting.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(190, 205, 225);
            this.AreaCutting.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(205, 220, 240);
            this.AreaCutting.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.AreaCutting.ForeColor = System.Drawing.SystemColors.ControlText;
            this.AreaCutting.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.AreaCutting.Location = new System.Drawing.Point(0, 87);
            this.AreaCutting.Margin = new System.Windows.Forms.Padding(0);
            this.AreaCutting.Name = "AreaCutting";
            this.AreaCutting.Size = new System.Drawing.Size(130, 23);
            this.AreaCutting.TabIndex = 37;
            this.AreaCutting.TabStop = false;
            this.AreaCutting.Text = "      Neliökaivuu";
            this.AreaCutting.Click += new System.EventHandler(this.AreaCutting_Click);
            // 
            // VolumeGrid
            // 
            this.VolumeGrid.Appearance = System.Windows.Forms.Appearance.Button;
            this.VolumeGrid.AutoCheck = false;
            this.VolumeGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.VolumeGrid.FlatAppearance.BorderSize = 0;
            this.VolumeGrid.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(190, 205, 225);
            this.VolumeGrid.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(190, 205, 225);
            this.VolumeGrid.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(205, 220, 240);
            this.VolumeGrid.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.VolumeGrid.ForeColor = System.Drawing.SystemColors.ControlText;
            this.VolumeGrid.Image = ((System.Drawing.Image)(resources.GetObject("VolumeGrid.Image")));
            this.VolumeGrid.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.VolumeGrid.Location = new System.Drawing.Point(0, 33);
            this.VolumeGrid.Margin = new System.Windows.Forms.Padding(0);
            this.VolumeGrid.Name = "VolumeGrid";
            this.VolumeGrid.Size = new System.Drawing.Size(130, 23);
            this.VolumeGrid.TabIndex = 36;
            this.VolumeGrid.TabStop = false;
            this.VolumeGrid.Text = "      Massat ruudukolla";
            this.VolumeGrid.Click += new System.EventHandler(this.Button_Click);
            // 
            // Depth
            // 
            this.Depth.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Depth.Location = new System.Drawing.Point(131, 114);
            this.Depth.Margin = new System.Windows.Forms.Padding(0);
            this.Depth.MinimumSize = new System.Drawing.Size(4, 21);
            this.Depth.Name = "Depth";
            this.Depth.Size = new System.Drawing.Size(124, 23);
            this.Depth.TabIndex = 36;
            this.Depth.WordWrap = false;
            this.Depth.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Value_KeyDown);
            this.Depth.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.Value_PreviewKeyDown);
            this.Depth.Validating += new System.ComponentModel.CancelEventHandler(this.Value_Validating);
            // 
            // CloseButton
            // 
            this.CloseButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CloseButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.CloseButton.Location = new System.Drawing.Point(212, 291);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new System.Drawing.Size(78, 25);
            this.CloseButton.TabIndex = 1;
            this.CloseButton.Text = "&Peruuta";
            this.CloseButton.UseVisualStyleBackColor = true;
            // 
            // OKButton
            // 
            this.OKButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.OKButton.Location = new System.Drawing.Point(128, 291);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(78, 25);
            this.OKButton.TabIndex = 0;
            this.OKButton.Text = "OK";
            this.OKButton.UseVisualStyleBackColor = true;
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // CombineBox
            // 
            this.CombineBox.Controls.Add(this.CombinePanel);
            this.CombineBox.ForeColor = System.Drawing.SystemColors.GrayText;
            this.CombineBox.Location = new System.Drawing.Point(16, 13);
            this.CombineBox.Name = "CombineBox";
            this.CombineBox.Size = new System.Drawing.Size(273, 84);
            this.CombineBox.TabIndex = 31;
            this.CombineBox.TabStop = false;
            this.CombineBox.Text = "Yhdiste";
            // 
            // CombinePanel
            // 
            this.CombinePanel.ColumnCount = 6;
            this.CombinePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.CombinePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 97F));
            this.CombinePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.CombinePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 102F));
            this.CombinePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.CombinePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.CombinePanel.Controls.Add(this.LayerNew, 4, 2);
            this.CombinePanel.Controls.Add(this.LayerLabel, 0, 2);
            this.CombinePanel.Controls.Add(this.Upper, 0, 0);
            this.CombinePanel.Controls.Add(this.Lower, 3, 0);
            this.CombinePanel.Controls.Add(this.LayerBox, 1, 2);
            this.CombinePanel.Location = new System.Drawing.Point(9, 20);
            this.CombinePanel.Name = "CombinePanel";
            this.CombinePanel.RowCount = 4;
            this.CombinePanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.CombinePanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.CombinePanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.CombinePanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 4F));
            this.CombinePanel.Size = new System.Drawing.Size(255, 59);
            this.CombinePanel.TabIndex = 0;
            // 
            // LayerNew
            // 
            this.LayerNew.Appearance = System.Windows.Forms.Appearance.Button;
            this.LayerNew.AutoCheck = false;
            this.LayerNew.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LayerNew.FlatAppearance.BorderSize = 0;
            this.LayerNew.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(190, 205, 225);
            this.LayerNew.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(190, 205, 225);
            this.LayerNew.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(205, 220, 240);
            this.LayerNew.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.LayerNew.ForeColor = System.Drawing.SystemColors.ControlText;
            this.LayerNew.Image = ((System.Drawing.Image)(resources.GetObject("LayerNew.Image")));
            this.LayerNew.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LayerNew.Location = new System.Drawing.Point(232, 31);
            this.LayerNew.Margin = new System.Windows.Forms.Padding(0);
            this.LayerNew.Name = "LayerNew";
            this.LayerNew.Size = new System.Drawing.Size(23, 23);
            this.LayerNew.TabIndex = 37;
            this.LayerNew.TabStop = false;
            this.LayerNew.Text = "      ";
            this.LayerNew.Click += new System.EventHandler(this.LayerNew_Click);
            // 
            // LayerLabel
            // 
            this.LayerLabel.AutoSize = true;
            this.LayerLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LayerLabel.ForeColor = System.Drawing.SystemColors.GrayText;
            this.LayerLabel.Location = new System.Drawing.Point(0, 31);
            this.LayerLabel.Margin = new System.Windows.Forms.Padding(0);
            this.LayerLabel.Name = "LayerLabel";
            this.LayerLabel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.LayerLabel.Size = new System.Drawing.Size(32, 23);
            this.LayerLabel.TabIndex = 34;
            this.LayerLabel.Text = "Taso";
            this.LayerLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // Upper
            // 
            this.Upper.Appearance = System.Windows.Forms.Appearance.Button;
            this.Upper.AutoCheck = false;
            this.CombinePanel.SetColumnSpan(this.Upper, 2);
            this.Upper.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Upper.FlatAppearance.BorderSize = 0;
            this.Upper.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(190, 205, 225);
            this.Upper.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(190, 205, 225);
            this.Upper.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(205, 220, 240);
            this.Upper.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Upper.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Upper.Image = ((System.Drawing.Image)(resources.GetObject("Upper.Image")));
            this.Upper.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.Upper.Location = new System.Drawing.Point(0, 0);
            this.Upper.Margin = new System.Windows.Forms.Padding(0);
            this.Upper.Name = "Upper";
            this.Upper.Size = new System.Drawing.Size(129, 23);
            this.Upper.TabIndex = 3;
            this.Upper.TabStop = false;
            this.Upper.Text = "      Ylin";
            this.Upper.Click += new System.EventHandler(this.Button_Click);
            // 
            // Lower
            // 
            this.Lower.Appearance = System.Windows.Forms.Appearance.Button;
            this.Lower.AutoCheck = false;
            this.CombinePanel.SetColumnSpan(this.Lower, 2);
            this.Lower.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Lower.FlatAppearance.BorderSize = 0;
            this.Lower.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(190, 205, 225);
            this.Lower.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(190, 205, 225);
            this.Lower.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(205, 220, 240);
            this.Lower.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Lower.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Lower.Image = ((System.Drawing.Image)(resources.GetObject("Lower.Image")));
            this.Lower.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.Lower.Location = new System.Drawing.Point(130, 0);
            this.Lower.Margin = new System.Windows.Forms.Padding(0);
            this.Lower.Name = "Lower";
            this.Lower.Size = new System.Drawing.Size(125, 23);
            this.Lower.TabIndex = 27;
            this.Lower.TabStop = false;
            this.Lower.Text = "      Alin";
            this.Lower.Click += new System.EventHandler(this.Button_Click);
            // 
            // LayerBox
            // 
            this.CombinePanel.SetColumnSpan(this.LayerBox, 3);
            this.LayerBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LayerBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.LayerBox.FormattingEnabled = true;
            this.LayerBox.Location = new System.Drawing.Point(32, 31);
            this.LayerBox.Margin = new System.Windows.Forms.Padding(0);
            this.LayerBox.Name = "LayerBox";
            this.LayerBox.Size = new System.Drawing.Size(200, 23);
            this.LayerBox.TabIndex = 32;
            // 
            // VolumeBox
            // 
            this.VolumeBox.Controls.Add(this.PointsPanel);
            this.VolumeBox.ForeColor = System.Drawing.SystemColors.GrayText;
            this.VolumeBox.Location = new System.Drawing.Point(16, 107);
            this.VolumeBox.Name = "VolumeBox";
            this.VolumeBox.Size = new System.Drawing.Size(273, 170);
            this.VolumeBox.TabIndex = 32;
            this.VolumeBox.TabStop = false;
            this.VolumeBox.Text = "Massat";
            // 
            // LayerNewName
            // 
            this.LayerNewName.Location = new System.Drawing.Point(8, 293);
            this.LayerNewName.Margin = new System.Windows.Forms.Padding(0);
            this.LayerNewName.MinimumSize = new System.Drawing.Size(4, 21);
            this.LayerNewName.Name = "LayerNewName";
            this.LayerNewName.Size = new System.Drawing.Size(100, 23);
            this.LayerNewName.TabIndex = 33;
            this.LayerNewName.WordWrap = false;
            this.LayerNewName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.LayerNewName_KeyDown);
            this.LayerNewName.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.LayerNewName_PreviewKeyDown);
            this.LayerNewName.Validating += new System.ComponentModel.CancelEventHandler(this.LayerNewName_Validating);
            // 
            // TriangulationCombineDialog
            // 
            this.AcceptButton = this.OKButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.CloseButton;
            this.ClientSize = new System.Drawing.Size(305, 331);
            this.Controls.Add(this.LayerNewName);
            this.Controls.Add(this.VolumeBox);
            this.Controls.Add(this.CombineBox);
            this.Controls.Add(this.CloseButton);
            this.Controls.Add(this.OKButton);
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TriangulationCombineDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Yhdistä pinnat";
            this.PointsPanel.ResumeLayout(false);
            this.PointsPanel.PerformLayout();
            this.CombineBox.ResumeLayout(false);
            this.CombinePanel.ResumeLayout(false);
            this.CombinePanel.PerformLayout();
            this.VolumeBox.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion Designer
    }
}
