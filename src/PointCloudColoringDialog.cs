/*
 * Recolors a selected point cloud by each point's height, or by its distance to a reference: a
 * constant height, a plane through three points, a midline, or a selected triangulated surface
 * measured in plan (2D) or along triangle normals (3D). Execute builds the modal dialog, seeds it
 * from the selection and from properties stored on layer "0", and shows it in a loop: each pick
 * button closes the dialog, the pick runs in the drawing, and the dialog opens again with the
 * result. Value_Validating parses every text box into the shared numeric fields, rebuilds the
 * translucent plane preview that Doc_OnDraw paints, and enables OK. After OK, GetNewColors turns
 * each point into an elevation, GradientColor turns that into an RGB value, and PointCloudColorize
 * swaps in a recolored copy of the cloud inside an undo group.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using VectorDraw.Actions;
using VectorDraw.Geometry;
using VectorDraw.Professional.Constants;
using VectorDraw.Professional.dSettingStructs;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Render;

/*

Colors the selected point cloud points on a color slide by height or by the distance from the 3D plane, inclined plane or 2D surface.
Very usefull when interpretating LIDAR point cluds or the other height data on finding possible distress points like potholes.

Selection priority:
1. If vdSelection has point markers, then they are the three points of the plane, in that order. Three inserts labeled "MM_PNT" are plane points.
   It is woth of noticing that 3D plane is created when using point markers and when they are not in the same line.
2. If vdSelection has only a vdPolyface between other objects, then it is 2D surface on which the distance is calculated.
   The vdPolyface does not have to be triangular but it easiest to achieve with triangular mesh from MS Terrain Model or VD Mesh.

*/

namespace mm
{
    internal class PointCloudColoringDialog : System.Windows.Forms.Form
    {
        /// <summary>
        /// Owning application window; gives access to the document, the selection and the progress
        /// display.
        /// </summary>
        private MasterForm master;
        /// <summary>
        /// Pending point pick requested from the dialog: 1–3 pick plane point P1–P3, 4 picks the
        /// constant height, 5 picks a triangle of a surface, 0 means none. Execute reads it after
        /// ShowDialog returns and then resets it to 0.
        /// </summary>
        private int pick = 0;
        /// <summary>
        /// Set by the LevelingColors height-pick event; Execute then asks the user for a height
        /// point and hands it back to the control.
        /// </summary>
        private bool pickheight = false;
        /// <summary>
        /// Set by SliceLongPick; Execute then asks the user to pick an existing polyline or line as
        /// the midline.
        /// </summary>
        private bool pickpoly = false;
        /// <summary>
        /// Set by SliceLongPickLine; Execute then asks for two points and builds a two-vertex
        /// midline from them.
        /// </summary>
        private bool pickline = false;
        /// <summary>
        /// Midline used in MidLine mode. It stays null until a pick succeeds, and SliceLineOK keeps
        /// OK disabled in that mode while it is null.
        /// </summary>
        private vdPolyline sliceline = null;
        /// <summary>
        /// The one polyface found in the selection. It stays null if there was none, and is kept as
        /// the first one when several were selected.
        /// </summary>
        private vdPolyface surfacecandidate = null;
        /// <summary>
        /// Triangles of the surface candidate. Execute replaces the empty list with the real
        /// triangles only when exactly one polyface was selected.
        /// </summary>
        private gTriangles surfacecandidatetriangles = null;
        /// <summary>
        /// Constant reference height parsed from the Height box by Value_Validating, in metres;
        /// subtracted from each point's z in PlaneHeight mode and stored back on layer "0" after
        /// OK.
        /// </summary>
        private double height;
        /// <summary>
        /// Parsed plane point coordinates written by Value_Validating. N is the y coordinate and E
        /// the x coordinate, so a point is rebuilt as (E, N, Z).
        /// </summary>
        private double p1n, p1e, p1z, p2n, p2e, p2z, p3n, p3e, p3z;
        /// <summary>
        /// True only when exactly one polyface was selected; it enables both surface modes.
        /// </summary>
        private bool surface;
        /// <summary>
        /// Translucent disc previewing the three-point plane. It is rebuilt by Value_Validating,
        /// set to null when the points do not define a plane, and painted by Doc_OnDraw.
        /// </summary>
        private vdPolyhatch temphatch = null;
        /// <summary>
        /// Layer "0" of the document; its properties hold the settings that persist between runs.
        /// </summary>
        private vdLayer l0;
        /// <summary>
        /// Plane points used by GetNewColors. They are filled from the parsed fields only in
        /// PlanePoints mode and stay null otherwise.
        /// </summary>
        private gPoint planept1 = null, planept2 = null, planept3 = null;
        /// <summary>
        /// Normal of the three-point plane. It is computed once after OK and is null unless
        /// PlanePoints mode is checked.
        /// </summary>
        Vector planenormal = null;

        /// <summary>
        /// Designer container; Dispose releases it when it exists.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button CloseButton;
        private System.Windows.Forms.Button OKButton;
        private System.Windows.Forms.Label P1Label;
        private System.Windows.Forms.Label P1NLabel;
        private System.Windows.Forms.TextBox P1N;
        private System.Windows.Forms.Label P2Label;
        private System.Windows.Forms.Label P2NLabel;
        private System.Windows.Forms.TextBox P2N;
        private mm.ToolButton P1Pick;
        private System.Windows.Forms.TextBox P2E;
        private System.Windows.Forms.Label P1ELabel;
        private System.Windows.Forms.TextBox P1E;
        private System.Windows.Forms.Label P2ELabel;
        private System.Windows.Forms.Label P3NLabel;
        private System.Windows.Forms.Label P2ZLabel;
        private System.Windows.Forms.Label P1ZLabel;
        private System.Windows.Forms.Label P3ELabel;
        private System.Windows.Forms.Label P3ZLabel;
        private System.Windows.Forms.Label P3Label;
        private System.Windows.Forms.TextBox P2Z;
        private System.Windows.Forms.TextBox P1Z;
        private mm.ToolButton P3Pick;
        private mm.ToolButton P2Pick;
        private System.Windows.Forms.TextBox P3Z;
        private System.Windows.Forms.TextBox P3E;
        private System.Windows.Forms.TextBox P3N;
        private ToolButton DrawPlane;
        private ToolButton PlanePoints;
        private ToolButton PlaneSurface2D;
        private ToolButton FlipPlane;
        private GroupBox PlaneGroup;
        private GroupBox ColorsGroup;
        private System.Windows.Forms.TableLayoutPanel PlanePanel;
        private System.Windows.Forms.TableLayoutPanel ColorsPanel;
        private LevelingColorsControl LevelingColors;
        private ToolButton ColorSlide;
        private ToolButton FillPlane;
        private ToolButton PlaneHeight;
        private TextBox Height;
        private Label HeightLabel;
        private ToolButton HeightPick;
        private ToolButton TrianglePick;
        private ToolButton MidLine;
        private ToolButton ByHeight;
        private ToolButton SliceLongPick;
        private Label SliceLongPickSelectedLabel;
        private ToolButton SliceLongPickLine;
        private ToolButton PlaneSurface3D;

        public PointCloudColoringDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs the whole command and returns true only when the user accepted with OK. The dialog
        /// is modal and is reopened after each pick, so pick results reach the drawing and the text
        /// boxes while the dialog is hidden.
        /// </summary>
        public static bool Execute(ModelCommands modelcommands)
        {
            PointCloudColoringDialog dialog = new PointCloudColoringDialog();
            dialog.master = modelcommands.Master;
            vdDocument doc = dialog.master.Document;
            // Hooks the document redraw so the plane preview is drawn over the model while the
            // dialog is open; the handler is removed again before coloring.
            doc.OnDraw += new vdDocument.DrawEventHandler(dialog.Doc_OnDraw);
            doc.Invalidate();

            // Layer "0" is used as the store for this command's persistent settings; each value
            // below falls back to the given default when the property is missing.
            dialog.l0 = doc.Layers.FindName("0");
            bool ok = false;

            LevelingColorsControl.Settings settings = new LevelingColorsControl.Settings();
            settings.ColorOn0 = Utility.PropertyGet(dialog.l0, "MM_PTCCLRNGHON0", 1);
            settings.ColorOn1 = Utility.PropertyGet(dialog.l0, "MM_PTCCLRNGHON1", 1);
            settings.ColorOn2 = Utility.PropertyGet(dialog.l0, "MM_PTCCLRNGHON2", 1);
            settings.ColorOn3 = Utility.PropertyGet(dialog.l0, "MM_PTCCLRNGHON3", 1);
            settings.ColorOn4 = Utility.PropertyGet(dialog.l0, "MM_PTCCLRNGHON4", 1);
            // Color heights are stored as formatted strings. The defaults give a symmetric scale
            // of ±0.040 m in 0.020 m steps around zero.
            settings.ColorHeight0 = Utility.PropertyGet(dialog.l0, "MM_PTCCLRNGH0", "0.040");
            settings.ColorHeight1 = Utility.PropertyGet(dialog.l0, "MM_PTCCLRNGH1", "0.020");
            settings.ColorHeight2 = Utility.PropertyGet(dialog.l0, "MM_PTCCLRNGH2", "0.000");
            settings.ColorHeight3 = Utility.PropertyGet(dialog.l0, "MM_PTCCLRNGH3", "-0.020");
            settings.ColorHeight4 = Utility.PropertyGet(dialog.l0, "MM_PTCCLRNGH4", "-0.040");
            settings.ColorIndex0 = Utility.PropertyGet(dialog.l0, "MM_PTCCLRNGCI0", 0);
            settings.ColorIndex1 = Utility.PropertyGet(dialog.l0, "MM_PTCCLRNGCI1", 1);
            settings.ColorIndex2 = Utility.PropertyGet(dialog.l0, "MM_PTCCLRNGCI2", 2);
            settings.ColorIndex3 = Utility.PropertyGet(dialog.l0, "MM_PTCCLRNGCI3", 3);
            settings.ColorIndex4 = Utility.PropertyGet(dialog.l0, "MM_PTCCLRNGCI4", 4);
            // The control starts in Height mode to match ByHeight being the default mode;
            // Plane_Click switches it between Height and Distance later.
            dialog.LevelingColors.Execute(dialog.master, settings, LevelingColorsControl.Modes.Height);
            // The control can request a picked height point and can report state changes; both are
            // handled by this dialog.
            dialog.LevelingColors.HeightPicking += dialog.LevelingColors_HeightPicking;
            dialog.LevelingColors.StateChanged += dialog.LevelingColors_StateChanged;

            // An empty list keeps the field non-null even when no usable surface was selected.
            dialog.surfacecandidatetriangles = new gTriangles();
            vdSelection selection = dialog.master.Selection;
            int count = selection.Count;
            int entities = 0;
            vdPointCloud pointcloud = null;
            bool multiplesurfaces = false;
            // Scans the selection once. The first three labelled inserts become P1, P2 and P3 in
            // selection order, the first polyface becomes the surface candidate, and the first
            // point cloud is the one that gets colored.
            for (int i = 0; i < count; i++)
            {
                vdFigure figure = selection[i];
                // Only inserts that carry the "MM_PNT" extended property count as plane points;
                // any further ones after the third are ignored.
                if (!figure.Deleted && figure is vdInsert && figure.XProperties.FindName("MM_PNT") != null)
                {
                    gPoint p = (figure as vdInsert).InsertionPoint;
                    if (entities == 0)
                    {
                        // Northing shows y and easting shows x. Each Tag keeps the last accepted
                        // text so Escape in Value_KeyDown can restore it.
                        dialog.P1N.Text = Utility.NumberFormat(dialog.master, p.y, Utility.NumberUnit.m);
                        dialog.P1E.Text = Utility.NumberFormat(dialog.master, p.x, Utility.NumberUnit.m);
                        dialog.P1Z.Text = Utility.NumberFormat(dialog.master, p.z, Utility.NumberUnit.m);
                        dialog.Height.Text = dialog.P1Z.Text;
                        dialog.P1N.Tag = dialog.P1N.Text;
                        dialog.P1E.Tag = dialog.P1E.Text;
                        dialog.P1Z.Tag = dialog.P1Z.Text;
                        dialog.Height.Tag = dialog.Height.Text;
                        entities++;
                    }
                    else if (entities == 1)
                    {
                        dialog.P2N.Text = Utility.NumberFormat(dialog.master, p.y, Utility.NumberUnit.m);
                        dialog.P2E.Text = Utility.NumberFormat(dialog.master, p.x, Utility.NumberUnit.m);
                        dialog.P2Z.Text = Utility.NumberFormat(dialog.master, p.z, Utility.NumberUnit.m);
                        dialog.P2N.Tag = dialog.P2N.Text;
                        dialog.P2E.Tag = dialog.P2E.Text;
                        dialog.P2Z.Tag = dialog.P2Z.Text;
                        entities++;
                    }
                    else if (entities == 2)
                    {
                        dialog.P3N.Text = Utility.NumberFormat(dialog.master, p.y, Utility.NumberUnit.m);
                        dialog.P3E.Text = Utility.NumberFormat(dialog.master, p.x, Utility.NumberUnit.m);
                        dialog.P3Z.Text = Utility.NumberFormat(dialog.master, p.z, Utility.NumberUnit.m);
                        dialog.P3N.Tag = dialog.P3N.Text;
                        dialog.P3E.Tag = dialog.P3E.Text;
                        dialog.P3Z.Tag = dialog.P3Z.Text;
                        entities++;
                    }
                }
                else if (!figure.Deleted && figure is vdPolyface)
                {
                    // A second polyface only raises the flag, which disables both surface modes.
                    if (dialog.surfacecandidate == null) dialog.surfacecandidate = figure as vdPolyface;
                    else multiplesurfaces = true;
                }
                else if (!figure.Deleted && figure is vdPointCloud)
                {
                    // Later point clouds in the selection are ignored.
                    if (pointcloud == null) pointcloud = figure as vdPointCloud;
                }
                // The scan can stop early once the outcome is fixed: several surfaces are already
                // found, all three points are filled and a point cloud is found.
                if (multiplesurfaces && entities > 2 && pointcloud != null) break;
            }

            // A surface is usable only when exactly one polyface was selected; with zero or
            // several, both surface buttons are disabled.
            dialog.surface = !multiplesurfaces && dialog.surfacecandidate != null;
            if (dialog.surface)
            {
                // Triangulating once here lets GetNewColors loop over the triangles for every
                // point without recomputing them.
                dialog.surfacecandidatetriangles = dialog.surfacecandidate.GetTriangles();
            }

            // Mode priority: a single surface selects 2D surface mode, else three labelled points
            // select the plane mode, else it falls back to coloring by height.
            dialog.PlaneSurface2D.Checked = dialog.surface;
            dialog.PlaneSurface2D.Enabled = dialog.surface;
            dialog.PlaneSurface3D.Enabled = dialog.surface;
            dialog.PlanePoints.Checked = !dialog.surface && entities > 2;
            dialog.PlanePoints.Enabled = true;
            dialog.ByHeight.Checked = !dialog.PlaneSurface2D.Checked && !dialog.PlanePoints.Checked;
            dialog.ByHeight.Enabled = true;
            dialog.PlaneHeight.Checked = false;
            dialog.PlaneHeight.Enabled = true;
            string planetext = "Valitun maastomallin pintakolmiointi ";
            // The 2D surface button's caption gets one of three suffixes: none when a surface is
            // usable, one text for several polyfaces and another for none.
            dialog.PlaneSurface2D.Text = dialog.surface ? planetext : (multiplesurfaces ? planetext + "(Useita valittuna)" : planetext + "(Ei valittuja)");

            dialog.ColorSlide.Checked = true;
            dialog.DrawPlane.Checked = true;
            dialog.FillPlane.Checked = false;
            // Point fields not filled from the selection are set to 0 so that parsing them never
            // fails. With fewer than three points the plane check in Value_Validating fails, and
            // OK stays off in PlanePoints mode.
            if (entities < 1)
            {
                dialog.P1N.Text = Utility.NumberFormat(dialog.master, 0, Utility.NumberUnit.m);
                dialog.P1E.Text = Utility.NumberFormat(dialog.master, 0, Utility.NumberUnit.m);
                dialog.P1Z.Text = Utility.NumberFormat(dialog.master, 0, Utility.NumberUnit.m);
                dialog.Height.Text = Utility.NumberFormat(dialog.master, 0, Utility.NumberUnit.m);
                dialog.P1N.Tag = dialog.P1N.Text;
                dialog.P1E.Tag = dialog.P1E.Text;
                dialog.P1Z.Tag = dialog.P1Z.Text;
                dialog.Height.Tag = dialog.Height.Text;
            }
            if (entities < 2)
            {
                dialog.P2N.Text = Utility.NumberFormat(dialog.master, 0, Utility.NumberUnit.m);
                dialog.P2E.Text = Utility.NumberFormat(dialog.master, 0, Utility.NumberUnit.m);
                dialog.P2Z.Text = Utility.NumberFormat(dialog.master, 0, Utility.NumberUnit.m);
                dialog.P2N.Tag = dialog.P2N.Text;
                dialog.P2E.Tag = dialog.P2E.Text;
                dialog.P2Z.Tag = dialog.P2Z.Text;
            }
            if (entities < 3)
            {
                dialog.P3N.Text = Utility.NumberFormat(dialog.master, 0, Utility.NumberUnit.m);
                dialog.P3E.Text = Utility.NumberFormat(dialog.master, 0, Utility.NumberUnit.m);
                dialog.P3Z.Text = Utility.NumberFormat(dialog.master, 0, Utility.NumberUnit.m);
                dialog.P3N.Tag = dialog.P3N.Text;
                dialog.P3E.Tag = dialog.P3E.Text;
                dialog.P3Z.Tag = dialog.P3Z.Text;
            }
            // The constant height always starts from the value stored by the previous accepted
            // run, 0 when none is stored.
            dialog.Height.Text = Utility.NumberFormat(dialog.master, Utility.PropertyGet(dialog.l0, "MM_PTCHGT", 0.0), Utility.NumberUnit.m);
            // Enables only the inputs of the mode chosen above.
            dialog.UpdateControls();

            bool exit = false;
            // Each pass shows the dialog once. A close without OK either carries a pick request,
            // which is carried out before the next pass, or is a real cancel, which ends the loop.
            while (!exit)
            {
                // A null sender makes every field's parse result count, so OK and the preview
                // reflect the current state before the dialog appears.
                dialog.Value_Validating(null, new System.ComponentModel.CancelEventArgs());
                // The pick handlers call Close without setting a result, so ShowDialog returns
                // Cancel for them just as for the Cancel button; the pick flags tell the cases
                // apart.
                DialogResult dialogResult = dialog.ShowDialog(dialog.master);
                if (dialogResult == DialogResult.OK)
                {
                    exit = true;
                    ok = true;
                }
                else
                {
                    if (dialog.pick == 1)
                    {
                        doc.Prompt("Pisteen P1 sijainti");
                        gPoint worldpoint;
                        // The point comes back in user coordinates and is converted to world
                        // coordinates before it is shown. Cancelling leaves the fields unchanged.
                        StatusCode sc = doc.ActionUtility.getUserPoint(out worldpoint);
                        doc.Prompt(null);
                        if (sc != StatusCode.Cancel)
                        {
                            worldpoint = doc.User2WorldMatrix.Transform(worldpoint);
                            dialog.P1N.Text = Utility.NumberFormat(dialog.master, worldpoint.y, Utility.NumberUnit.m);
                            dialog.P1E.Text = Utility.NumberFormat(dialog.master, worldpoint.x, Utility.NumberUnit.m);
                            dialog.P1Z.Text = Utility.NumberFormat(dialog.master, worldpoint.z, Utility.NumberUnit.m);
                            dialog.P1N.Tag = dialog.P1N.Text;
                            dialog.P1E.Tag = dialog.P1E.Text;
                            dialog.P1Z.Tag = dialog.P1Z.Text;
                        }
                    }
                    else if (dialog.pick == 2)
                    {
                        doc.Prompt("Pisteen P2 sijainti");
                        gPoint worldpoint;
                        StatusCode sc = doc.ActionUtility.getUserPoint(out worldpoint);
                        doc.Prompt(null);
                        if (sc != StatusCode.Cancel)
                        {
                            worldpoint = doc.User2WorldMatrix.Transform(worldpoint);
                            dialog.P2N.Text = Utility.NumberFormat(dialog.master, worldpoint.y, Utility.NumberUnit.m);
                            dialog.P2E.Text = Utility.NumberFormat(dialog.master, worldpoint.x, Utility.NumberUnit.m);
                            dialog.P2Z.Text = Utility.NumberFormat(dialog.master, worldpoint.z, Utility.NumberUnit.m);
                            dialog.P2N.Tag = dialog.P2N.Text;
                            dialog.P2E.Tag = dialog.P2E.Text;
                            dialog.P2Z.Tag = dialog.P2Z.Text;
                        }
                    }
                    else if (dialog.pick == 3)
                    {
                        doc.Prompt("Pisteen P3 sijainti");
                        gPoint worldpoint;
                        StatusCode sc = doc.ActionUtility.getUserPoint(out worldpoint);
                        doc.Prompt(null);
                        if (sc != StatusCode.Cancel)
                        {
                            worldpoint = doc.User2WorldMatrix.Transform(worldpoint);
                            dialog.P3N.Text = Utility.NumberFormat(dialog.master, worldpoint.y, Utility.NumberUnit.m);
                            dialog.P3E.Text = Utility.NumberFormat(dialog.master, worldpoint.x, Utility.NumberUnit.m);
                            dialog.P3Z.Text = Utility.NumberFormat(dialog.master, worldpoint.z, Utility.NumberUnit.m);
                            dialog.P3N.Tag = dialog.P3N.Text;
                            dialog.P3E.Tag = dialog.P3E.Text;
                            dialog.P3Z.Tag = dialog.P3Z.Text;
                        }
                    }
                    else if (dialog.pick == 4)
                    {
                        // Only the z of the picked point is used as the constant height.
                        doc.Prompt("Tason korko");
                        gPoint worldpoint;
                        StatusCode sc = doc.ActionUtility.getUserPoint(out worldpoint);
                        doc.Prompt(null);
                        if (sc != StatusCode.Cancel)
                        {
                            worldpoint = doc.User2WorldMatrix.Transform(worldpoint);
                            dialog.Height.Text = Utility.NumberFormat(dialog.master, worldpoint.z, Utility.NumberUnit.m);
                            dialog.Height.Tag = dialog.Height.Text;
                        }
                    }
                    else if (dialog.pick == 5)
                    {
                        // Valitun maastomallin korkopisteen poiminta.
                        doc.Prompt("Valittava taso");
                        // The world-to-view matrix is read before the pick so that the surface
                        // triangles can be compared with the picked point in view coordinates.
                        Matrix worldtoview = doc.World2ViewMatrix;
                        vdFigure pickedfigure;
                        gPoint pickedpoint;
                        // Any picked entity other than a polyface is ignored, and so is any status
                        // other than Success.
                        StatusCode returncode = doc.ActionUtility.getUserEntity(out pickedfigure, out pickedpoint);
                        if (returncode == StatusCode.Success)
                        {
                            vdPolyface polyface = pickedfigure as vdPolyface;
                            if (polyface != null)
                            {
                                // Each triangle is moved into view coordinates and tested in 2D
                                // against the picked point. Where several overlap under the
                                // cursor, the one with the largest interpolated view z wins, and
                                // its world vertices become P1–P3.
                                gTriangles triangles = polyface.GetTriangles();
                                // Despite its name, this flag means "some triangle was hit"; while
                                // it is false the first hit is always taken.
                                bool first = false;
                                double maxh = double.NaN;
                                gPoint p1, p2, p3;
                                gPoint p1w = null, p2w = null, p3w = null;
                                for (int i = 0; i < triangles.Count; i++)
                                {
                                    p1 = new gPoint(triangles[i].P1);
                                    p2 = new gPoint(triangles[i].P2);
                                    p3 = new gPoint(triangles[i].P3);
                                    worldtoview.TransformRefPt(ref p1);
                                    worldtoview.TransformRefPt(ref p2);
                                    worldtoview.TransformRefPt(ref p3);
                                    gTriangle viewtriangle = new gTriangle(p1, p2, p3);
                                    if (GroundModeling.PointOnTriangle2D(viewtriangle, pickedpoint))
                                    {
                                        double interpolatedinz = viewtriangle.InterpolatePoint(pickedpoint);
                                        if (!first || interpolatedinz > maxh)
                                        {
                                            maxh = interpolatedinz;
                                            p1w = new gPoint(triangles[i].P1);
                                            p2w = new gPoint(triangles[i].P2);
                                            p3w = new gPoint(triangles[i].P3);
                                        }
                                        first = true;
                                    }
                                }
                                // With no triangle under the cursor, the plane points keep their
                                // previous values.
                                if (first)
                                {
                                    dialog.P1N.Text = Utility.NumberFormat(dialog.master, p1w.y, Utility.NumberUnit.m);
                                    dialog.P1E.Text = Utility.NumberFormat(dialog.master, p1w.x, Utility.NumberUnit.m);
                                    dialog.P1Z.Text = Utility.NumberFormat(dialog.master, p1w.z, Utility.NumberUnit.m);
                                    dialog.P1N.Tag = dialog.P1N.Text;
                                    dialog.P1E.Tag = dialog.P1E.Text;
                                    dialog.P1Z.Tag = dialog.P1Z.Text;
                                    dialog.P2N.Text = Utility.NumberFormat(dialog.master, p2w.y, Utility.NumberUnit.m);
                                    dialog.P2E.Text = Utility.NumberFormat(dialog.master, p2w.x, Utility.NumberUnit.m);
                                    dialog.P2Z.Text = Utility.NumberFormat(dialog.master, p2w.z, Utility.NumberUnit.m);
                                    dialog.P2N.Tag = dialog.P2N.Text;
                                    dialog.P2E.Tag = dialog.P2E.Text;
                                    dialog.P2Z.Tag = dialog.P2Z.Text;
                                    dialog.P3N.Text = Utility.NumberFormat(dialog.master, p3w.y, Utility.NumberUnit.m);
                                    dialog.P3E.Text = Utility.NumberFormat(dialog.master, p3w.x, Utility.NumberUnit.m);
                                    dialog.P3Z.Text = Utility.NumberFormat(dialog.master, p3w.z, Utility.NumberUnit.m);
                                    dialog.P3N.Tag = dialog.P3N.Text;
                                    dialog.P3E.Tag = dialog.P3E.Text;
                                    dialog.P3Z.Tag = dialog.P3Z.Text;
                                }
                            }
                        }
                        // The prompt is cleared on every path through this branch, including a
                        // failed pick.
                        doc.Prompt(null);
                    }
                    else if (dialog.pickheight)
                    {
                        doc.Prompt("Osoita korkopiste.");
                        gPoint worldpoint;
                        // The status is not checked here; a cancelled pick is handled by testing
                        // the returned point for null.
                        doc.ActionUtility.getUserPoint(out worldpoint);
                        doc.Prompt(null);
                        if (worldpoint != null)
                        {
                            worldpoint = doc.User2WorldMatrix.Transform(worldpoint);
                        }
                        // The control receives the world point, or null when the pick gave none.
                        dialog.LevelingColors.SetHeightWorldPoint(worldpoint);
                    }
                    else if (dialog.pickpoly)
                    {
                        doc.Prompt("Osoita keskilinjaviiva.");
                        vdFigure pickedfigure;
                        gPoint pickedpoint;
                        doc.ActionUtility.getUserEntity(out pickedfigure, out pickedpoint);
                        doc.Prompt(null);
                        // A polyline is used as it is; a plain line becomes a new two-vertex
                        // polyline that is not added to the document. Any other entity leaves the
                        // previous midline in place.
                        if (pickedfigure != null && pickedfigure is vdPolyline)
                        {
                            dialog.sliceline = pickedfigure as vdPolyline;
                        }
                        else if (pickedfigure != null)
                        {
                            vdLine vdline = pickedfigure as vdLine;
                            if (vdline != null)
                            {
                                dialog.sliceline = new vdPolyline();
                                dialog.sliceline.VertexList.Add(vdline.StartPoint);
                                dialog.sliceline.VertexList.Add(vdline.EndPoint);
                            }
                        }
                    }
                    else if (dialog.pickline)
                    {
                        doc.Prompt("Osoita keskilinjaviivan alkupiste.");
                        // The result is an object; anything other than a point, such as a cancel,
                        // skips building the line.
                        object userpointstart = doc.ActionUtility.getUserPoint();
                        doc.Prompt(null);
                        if (userpointstart is gPoint)
                        {
                            gPoint startpt = userpointstart as gPoint;
                            doc.Prompt("Osoita keskilinjaviivan loppupiste.");
                            // The end point is picked with the start point as reference.
                            object userpointend = doc.ActionUtility.getUserRefPoint(startpt);
                            doc.Prompt(null);
                            if (userpointend is gPoint)
                            {
                                Vertexes vertexes = new Vertexes();
                                vertexes.Add(startpt);
                                vertexes.Add(userpointend as gPoint);
                                // Both vertices are converted from user to world coordinates in
                                // place before the polyline is built.
                                doc.User2WorldMatrix.Transform(vertexes);
                                dialog.sliceline = new vdPolyline(doc, vertexes);
                            }
                        }
                    }
                    else
                    {
                        // No pick was requested, so the close came from Cancel or the window's
                        // close box and the command ends.
                        exit = true;
                    }
                    // All pick requests are cleared so that the next close is judged fresh.
                    dialog.pick = 0;
                    dialog.pickheight = false;
                    dialog.pickline = false;
                    dialog.pickpoly = false;
                }
            }
            // The preview is dropped and the view redrawn before the handler is removed, so the
            // disc does not stay on screen.
            dialog.temphatch = null;
            doc.Invalidate();
            // Removal with a new delegate works because delegates compare equal when their target
            // and method are the same.
            doc.OnDraw -= new vdDocument.DrawEventHandler(dialog.Doc_OnDraw);

            if (ok)
            {
                // The selection is emptied before the original cloud is replaced, and the whole
                // change is wrapped in one undo group.
                Utility.SelectNone(selection);
                int undo = Utility.UndoBegin(doc);
                dialog.master.Progress.Wait(true);

                dialog.planept1 = null;
                dialog.planept2 = null;
                dialog.planept3 = null;
                // The plane points come from the numbers Value_Validating parsed last, not from
                // the text boxes directly.
                if (dialog.PlanePoints.Checked)
                {
                    dialog.planept1 = new gPoint(dialog.p1e, dialog.p1n, dialog.p1z);
                    dialog.planept2 = new gPoint(dialog.p2e, dialog.p2n, dialog.p2z);
                    dialog.planept3 = new gPoint(dialog.p3e, dialog.p3n, dialog.p3z);
                }
                // The normal is computed once here so that GetNewColors does not recompute it for
                // each point.
                dialog.planenormal = dialog.PlanePoints.Checked ? Vector.NormalVector(dialog.planept1, dialog.planept2, dialog.planept3) : null;
                // Without a point cloud in the selection nothing is colored, but the settings
                // below are still saved.
                if (pointcloud != null) dialog.PointCloudColorize(pointcloud);

                // The height and color settings are written back to layer "0" so the next run
                // starts from them.
                Utility.PropertySet(dialog.l0, "MM_PTCHGT", dialog.height);
                settings = dialog.LevelingColors.GetSettings();
                dialog.ColoringPropertiesSet(settings);
                dialog.master.Progress.Wait(false);
                dialog.master.Progress.Percent(0);
                Utility.UndoEnd(doc, false, undo);
            }

            dialog.Dispose();

            return ok;
        }

        /// <summary>
        /// The control raises this event with a command string; only "GetHeightWorldPoint" is
        /// handled. It closes the dialog so Execute can run the height pick and reopen.
        /// </summary>
        private void LevelingColors_HeightPicking(string obj)
        {
            if (obj == "GetHeightWorldPoint")
            {
                pickheight = true;
                this.Close();
            }
        }

        /// <summary>
        /// Revalidates with the color control as the sender. No text box matches it, so field parse
        /// failures do not cancel, but the control's own ValidatingOK still does.
        /// </summary>
        private void LevelingColors_StateChanged(string obj)
        {
            Value_Validating(LevelingColors, new System.ComponentModel.CancelEventArgs());
        }

        /// <summary>
        /// Sets an attribute by tag name and does nothing when the insert has no such tag.
        /// Invalidating both before and after the update repaints the area of the old text and the
        /// new text.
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

        /// <summary>
        /// Shared validator for every text box, the key handlers and the mode buttons. Every call
        /// parses all ten fields into the numeric fields. Only the sender's parse result decides
        /// cancellation, or every field's result when the sender is null, and only the sender is
        /// reformatted. It then rebuilds the plane preview and enables or disables OK.
        /// </summary>
        private void Value_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            Control control = sender as Control;
            vdDocument doc = master.Document;
            e.Cancel = false;

            // NaN is passed to the parser as a default, and the parse result decides whether the
            // field blocks validation.
            bool check = Utility.NumberValidate(doc, Height.Text, out height, double.NaN, Utility.NumberUnit.m);
            if (sender == null || sender == Height) e.Cancel = e.Cancel || !check;
            // Reformatting and updating Tag only for the sender leaves text the user is still
            // editing in other fields untouched.
            if (check && sender == Height)
            {
                Height.Text = Utility.NumberFormat(master, height, Utility.NumberUnit.m);
                Height.Tag = Height.Text;
            }

            check = Utility.NumberValidate(doc, P1N.Text, out p1n, double.NaN, Utility.NumberUnit.m);
            if (sender == null || sender == P1N) e.Cancel = e.Cancel || !check;
            if (check && sender == P1N)
            {
                P1N.Text = Utility.NumberFormat(master, p1n, Utility.NumberUnit.m);
                P1N.Tag = P1N.Text;
            }

            check = Utility.NumberValidate(doc, P1E.Text, out p1e, double.NaN, Utility.NumberUnit.m);
            if (sender == null || sender == P1E) e.Cancel = e.Cancel || !check;
            if (check && sender == P1E)
            {
                P1E.Text = Utility.NumberFormat(master, p1e, Utility.NumberUnit.m);
                P1E.Tag = P1E.Text;
            }

            check = Utility.NumberValidate(doc, P1Z.Text, out p1z, double.NaN, Utility.NumberUnit.m);
            if (sender == null || sender == P1Z) e.Cancel = e.Cancel || !check;
            if (check && sender == P1Z)
            {
                P1Z.Text = Utility.NumberFormat(master, p1z, Utility.NumberUnit.m);
                P1Z.Tag = P1Z.Text;
            }

            check = Utility.NumberValidate(doc, P2N.Text, out p2n, double.NaN, Utility.NumberUnit.m);
            if (sender == null || sender == P2N) e.Cancel = e.Cancel || !check;
            if (check && sender == P2N)
            {
                P2N.Text = Utility.NumberFormat(master, p2n, Utility.NumberUnit.m);
                P2N.Tag = P2N.Text;
            }

            check = Utility.NumberValidate(doc, P2E.Text, out p2e, double.NaN, Utility.NumberUnit.m);
            if (sender == null || sender == P2E) e.Cancel = e.Cancel || !check;
            if (check && sender == P2E)
            {
                P2E.Text = Utility.NumberFormat(master, p2e, Utility.NumberUnit.m);
                P2E.Tag = P2E.Text;
            }

            check = Utility.NumberValidate(doc, P2Z.Text, out p2z, double.NaN, Utility.NumberUnit.m);
            if (sender == null || sender == P2Z) e.Cancel = e.Cancel || !check;
            if (check && sender == P2Z)
            {
                P2Z.Text = Utility.NumberFormat(master, p2z, Utility.NumberUnit.m);
                P2Z.Tag = P2Z.Text;
            }

            check = Utility.NumberValidate(doc, P3N.Text, out p3n, double.NaN, Utility.NumberUnit.m);
            if (sender == null || sender == P3N) e.Cancel = e.Cancel || !check;
            if (check && sender == P3N)
            {
                P3N.Text = Utility.NumberFormat(master, p3n, Utility.NumberUnit.m);
                P3N.Tag = P3N.Text;
            }

            check = Utility.NumberValidate(doc, P3E.Text, out p3e, double.NaN, Utility.NumberUnit.m);
            if (sender == null || sender == P3E) e.Cancel = e.Cancel || !check;
            if (check && sender == P3E)
            {
                P3E.Text = Utility.NumberFormat(master, p3e, Utility.NumberUnit.m);
                P3E.Tag = P3E.Text;
            }

            check = Utility.NumberValidate(doc, P3Z.Text, out p3z, double.NaN, Utility.NumberUnit.m);
            if (sender == null || sender == P3Z) e.Cancel = e.Cancel || !check;
            if (check && sender == P3Z)
            {
                P3Z.Text = Utility.NumberFormat(master, p3z, Utility.NumberUnit.m);
                P3Z.Tag = P3Z.Text;
            }

            // Rebuilds the three plane points as (E, N, Z), that is (x, y, z).
            gPoint pt1 = new gPoint(p1e, p1n, p1z);
            gPoint pt2 = new gPoint(p2e, p2n, p2z);
            gPoint pt3 = new gPoint(p3e, p3n, p3z);
            double MinimumDistance = 0.001;
            // The points define a plane only if P1 and P2 are more than 1 mm apart and P3 lies
            // more than 1 mm from the line through them. For example, (0,0,0), (1,0,0) and
            // (2,0,0.0005) fail because P3 is 0.5 mm off the line.
            check = !pt1.AreEqual(pt2, MinimumDistance) && pt3.DistanceFromLine(pt1, pt2) > MinimumDistance;
            if (check && PlanePoints.Checked)
            {
                // The preview disc is centered at the triangle's center point. Its radius is the
                // largest distance from the center to a vertex, so every plane point lies inside
                // it.
                gTriangle triangle = new gTriangle(pt1, pt2, pt3);
                gPoint center = triangle.CenterPoint();
                double dist1 = center.Distance3D(pt1);
                double dist2 = center.Distance3D(pt2);
                double dist3 = center.Distance3D(pt3);
                double radius = Math.Max(Math.Max(dist1, dist2), dist3);
                // The cross product of the center-to-P1 and center-to-P2 vectors is normal to the
                // plane and becomes the circle's extrusion, which tilts the disc into the plane.
                Vector radiusvector1 = new Vector(center, pt1);
                Vector radiusvector2 = new Vector(center, pt2);
                Vector normal = new Vector(radiusvector1);
                normal.Cross(radiusvector2);

                temphatch = new vdPolyhatch(master.Document);
                vdCircle circle = new vdCircle();
                circle.Center = center;
                // The radius is enlarged by half so the disc reaches past all three points.
                circle.Radius = radius * 1.5;
                circle.ExtrusionVector = normal;
                circle.Update();
                mmCircle3D mmcircle = vdGeometry.ToMmCircle3D(circle);
                // The circle is sampled into 20 points, which become the boundary of a solid
                // hatch.
                List<mmPoint3D> pts = mmcircle.GetSamplePoints(20);
                gPoints pts2 = vdGeometry.FromMmPoint3DList(pts);
                VectorDraw.Professional.vdFigures.vdPolyline polyline = new VectorDraw.Professional.vdFigures.vdPolyline(master.Document, pts2);
                VectorDraw.Professional.vdCollections.vdCurves curves = new vdCurves();
                curves.AddItem(polyline);
                temphatch.PolyCurves.AddItem(curves);
                temphatch.PenColor.ByColorIndex = true;
                temphatch.PenColor.ColorIndex = 8;
                temphatch.HatchProperties = new VectorDraw.Professional.vdObjects.vdHatchProperties();
                temphatch.HatchProperties.CopyFrom(master.Document.ActiveHatchProperties);
                temphatch.HatchProperties.FillMode = VdConstFill.VdFillModeSolid;
                // Gray, half-transparent and without a boundary line, so the model stays visible
                // under the preview.
                temphatch.HatchProperties.Solid2dTransparency = 128;
                temphatch.HatchProperties.DrawBoundary = false;
                temphatch.HatchProperties.HatchMode = vdRender.HatchingMethod.Solid;

                // Forces a redraw so Doc_OnDraw paints the new preview at once.
                master.Document.Invalidate();
            }
            else
            {
                // No valid plane or another mode is active, so no preview is drawn.
                temphatch = null;
            }
            LevelingColors.Enabled = true;
            // Validation also fails when the color control reports that it is not valid.
            e.Cancel = e.Cancel || !LevelingColors.ValidatingOK;
            // OK is enabled when the active mode has what it needs, namely three valid plane
            // points, a picked midline, or a mode with no extra input, and when the color values
            // are valid. Because of short-circuiting, SliceLineOK runs only in MidLine mode.
            OKButton.Enabled = (PlanePoints.Checked & check || (MidLine.Checked && SliceLineOK() || (PlaneSurface2D.Checked || PlaneSurface3D.Checked || PlaneHeight.Checked || ByHeight.Checked)))
                && (!LevelingColors.Enabled || (LevelingColors.Enabled && LevelingColors.ValuesOK));

            // Focus is returned only to a text box sender. Calls from LevelingColors, a button or
            // with a null sender never cast.
            if (e.Cancel && sender is TextBox)
            {
                (sender as TextBox).Focus();
                (sender as TextBox).SelectAll();
                Utility.Beep();
            }
        }

        /// <summary>
        /// Reports whether a midline has been picked, and as a side effect updates the status label
        /// text and turns it red when none is picked.
        /// </summary>
        private bool SliceLineOK()
        {
            bool ok = sliceline != null;
            SliceLongPickSelectedLabel.Text = ok ? "Valittu" : "Ei valittu";
            SliceLongPickSelectedLabel.ForeColor = ok ? Color.Black : Color.Red;
            return ok;
        }

        /// <summary>
        /// Marks Return and Escape as input keys for the text boxes so Value_KeyDown receives them,
        /// rather than the form treating them as its OK and Cancel keys.
        /// </summary>
        private void Value_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Escape)
            {
                e.IsInputKey = true;
            }
        }

        /// <summary>
        /// Return commits the field through validation without closing the dialog. Escape puts back
        /// the text saved in Tag at the last successful commit and then revalidates.
        /// </summary>
        private void Value_KeyDown(object sender, KeyEventArgs e)
        {
            Control control = sender as Control;
            if (e.KeyCode == Keys.Return)
            {
                Value_Validating(sender, new System.ComponentModel.CancelEventArgs(false));
                e.SuppressKeyPress = true;
            }
            else if (e.KeyCode == Keys.Escape)
            {
                control.Text = control.Tag as string;
                e.SuppressKeyPress = true;
                Value_Validating(sender, new System.ComponentModel.CancelEventArgs());
            }
        }

        /// <summary>
        /// Validates the control that has focus before a button acts. It returns false when that
        /// control's value is rejected, in which case the button's action is skipped.
        /// </summary>
        private bool CheckValidation()
        {
            if (ActiveControl != null)
            {
                System.ComponentModel.CancelEventArgs cancelvalidation = new System.ComponentModel.CancelEventArgs();
                Value_Validating(ActiveControl, cancelvalidation);
                return !cancelvalidation.Cancel;
            }
            return true;
        }

        private void DrawPlane_Click(object sender, EventArgs e)
        {
            if (!CheckValidation()) return;
            // The toggle only flips its own checked state; nothing else here reads it.
            DrawPlane.Checked = !DrawPlane.Checked;
        }

        private void FillPlane_Click(object sender, EventArgs e)
        {
            if (!CheckValidation()) return;
            FillPlane.Checked = !FillPlane.Checked;
        }

        private void HeatmapColorSlide_Click(object sender, EventArgs e)
        {
            if (!CheckValidation()) return;
            // Flipping the gradient option decides whether GradientColor blends between the color
            // stops or uses the lower stop of each interval.
            ColorSlide.Checked = !ColorSlide.Checked;
            UpdateControls();
        }

        /// <summary>
        /// Shared by all six mode buttons, so exactly one mode is checked after a click. Height
        /// mode colors by absolute z; every other mode colors by distance, so the color control
        /// switches its mode to match.
        /// </summary>
        private void Plane_Click(object sender, EventArgs e)
        {
            if (!CheckValidation()) return;
            ByHeight.Checked = sender == ByHeight;
            PlaneSurface2D.Checked = sender == PlaneSurface2D;
            PlaneSurface3D.Checked = sender == PlaneSurface3D;
            PlanePoints.Checked = sender == PlanePoints;
            PlaneHeight.Checked = sender == PlaneHeight;
            MidLine.Checked = sender == MidLine;
            LevelingColors.Mode = ByHeight.Checked ? LevelingColorsControl.Modes.Height : LevelingColorsControl.Modes.Distance;
            UpdateControls();
            Value_Validating(null, new System.ComponentModel.CancelEventArgs());
        }

        /// <summary>
        /// Enables the height inputs only in PlaneHeight mode and the point inputs and pick buttons
        /// only in PlanePoints mode.
        /// </summary>
        private void UpdateControls()
        {
            Height.Enabled = PlaneHeight.Checked;
            HeightPick.Enabled = PlaneHeight.Checked;
            TrianglePick.Enabled = PlanePoints.Checked;
            P1Pick.Enabled = PlanePoints.Checked;
            P1N.Enabled = PlanePoints.Checked;
            P1E.Enabled = PlanePoints.Checked;
            P1Z.Enabled = PlanePoints.Checked;
            P2Pick.Enabled = PlanePoints.Checked;
            P2N.Enabled = PlanePoints.Checked;
            P2E.Enabled = PlanePoints.Checked;
            P2Z.Enabled = PlanePoints.Checked;
            P3Pick.Enabled = PlanePoints.Checked;
            P3N.Enabled = PlanePoints.Checked;
            P3E.Enabled = PlanePoints.Checked;
            P3Z.Enabled = PlanePoints.Checked;
            FlipPlane.Enabled = PlanePoints.Checked;
            // The plane drawing toggles are disabled only in 2D surface mode.
            DrawPlane.Enabled = !PlaneSurface2D.Checked;
            FillPlane.Enabled = !PlaneSurface2D.Checked;
            LevelingColors.Enabled = true;
            ColorSlide.Enabled = true;
        }

        /// <summary>
        /// Swaps P1 and P3, including their saved Tags. This reverses the order of the points the
        /// plane normal is built from, so distances measured in PlanePoints mode change sign.
        /// </summary>
        private void FlipPlane_Click(object sender, EventArgs e)
        {
            if (!CheckValidation()) return;
            string T;
            T = P1N.Text; P1N.Text = P3N.Text; P3N.Text = T;
            T = P1E.Text; P1E.Text = P3E.Text; P3E.Text = T;
            T = P1Z.Text; P1Z.Text = P3Z.Text; P3Z.Text = T;
            P1N.Tag = P1N.Text;
            P1E.Tag = P1E.Text;
            P1Z.Tag = P1Z.Text;
            P3N.Tag = P3N.Text;
            P3E.Tag = P3E.Text;
            P3Z.Tag = P3Z.Text;
            Value_Validating(null, new System.ComponentModel.CancelEventArgs());
        }

        private void P1Pick_Click(object sender, EventArgs e)
        {
            // Each pick handler first commits the focused field, then records the request and
            // closes the dialog so Execute can run the pick.
            if (!CheckValidation()) return;
            pick = 1;
            Close();
        }

        private void P2Pick_Click(object sender, EventArgs e)
        {
            if (!CheckValidation()) return;
            pick = 2;
            Close();
        }

        private void P3Pick_Click(object sender, EventArgs e)
        {
            if (!CheckValidation()) return;
            pick = 3;
            Close();
        }

        private void HeightPick_Click(object sender, EventArgs e)
        {
            if (!CheckValidation()) return;
            pick = 4;
            Close();
        }

        private void TrianglePick_Click(object sender, EventArgs e)
        {
            if (!CheckValidation()) return;
            pick = 5;
            Close();
        }

        /// <summary>
        /// One handler serves both midline buttons, and the sender decides which kind of pick
        /// Execute runs.
        /// </summary>
        private void SlicePick_Click(object sender, EventArgs e)
        {
            if (!CheckValidation()) return;
            if (sender == SliceLongPick) pickpoly = true;
            else if (sender == SliceLongPickLine) pickline = true;

            Close();
        }

        private void OKButton_Click(object sender, EventArgs e)
        {
            // The result is set to OK only after the focused field validates, so an invalid entry
            // keeps the dialog open.
            if (CheckValidation())
            {
                this.DialogResult = DialogResult.OK;
                Close();
            }
        }

        /// <summary>
        /// Calculates the distance between a point and a plane made of three points.
        /// Returns also the cross point within the plane.
        /// </summary>
        private static bool PlaneAndPoint(gPoint planept1, gPoint planept2, gPoint planept3, gPoint point, bool ortho, ref gPoint resultpt, ref double distance)
        {
            // Gets the plane normal from the three points and fails when they give none. A normal
            // whose z is below 0.001 in size marks a vertical plane. In ortho mode the
            // perpendicular distance is delegated to the normal-based overload. Otherwise the
            // distance is the vertical gap between the point and the plane interpolated at the
            // point's x and y, which a vertical plane cannot give, so that case returns false.
            Vector denominator = new Vector();
            if (Vector.NormalVector(planept1, planept2, planept3, ref denominator))
            {
                bool virtical = Math.Abs(denominator.z) < 0.001;
                if (ortho)
                {
                    return PlaneAndPoint(denominator, planept1, point, true, ref resultpt, ref distance);
                }
                else if (!virtical)
                {
                    // Example: for a plane through (0,0,0), (1,0,0) and (0,1,1), the point
                    // (0,0.5,2) interpolates to z 0.5, so distance is 1.5 and the result point is
                    // (0,0.5,0.5).
                    double z = Globals.InterpolatePointInTriangle(point.Point2d, planept1, planept2, planept3);
                    distance = point.z - z;
                    resultpt = new gPoint(point.Point2d, z);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Signed distance is the point's projection on the normal minus the plane point's
        /// projection. The result point is the input point moved back along the normal by that
        /// distance. Only ortho mode is handled, and anything else returns false.
        /// </summary>
        private static bool PlaneAndPoint(Vector planenormal, gPoint planept, gPoint point, bool ortho, ref gPoint resultpt, ref double distance)
        {
            if (ortho)
            {
                distance = new Vector(point).Dot(planenormal) - new Vector(planept).Dot(planenormal);
                resultpt = point - (gPoint)(planenormal * distance);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Coloring the point cloud points and replacing it
        /// </summary>
        private void PointCloudColorize(vdPointCloud pointcloud)
        {
            // The cloud is replaced only when a color was produced for every point. The new cloud
            // copies the points, layer and ECS matrix, takes the new colors, and is added to the
            // active layout, and the original is marked deleted. It has its own undo group inside
            // the one opened by Execute.
            Int32Array colors = GetNewColors(pointcloud);
            if (colors.Count == pointcloud.points.Count)
            {
                vdDocument doc = master.Document;
                int undo = Utility.UndoBegin(doc);
                vdPointCloud replacementpointcloud = new vdPointCloud(doc);
                // Point size and digit quality are set to fixed values rather than copied from the
                // original cloud.
                replacementpointcloud.PointSize = 1;
                replacementpointcloud.digitQuality = 0;
                replacementpointcloud.Layer = pointcloud.Layer;
                gPoints points = new gPoints();
                points.AddRange(pointcloud.points);
                replacementpointcloud.points = points;
                replacementpointcloud.Colors = colors;
                replacementpointcloud.ECSMatrix = new Matrix(pointcloud.ECSMatrix);
                replacementpointcloud.Update();
                doc.ActiveLayOut.Entities.Add(replacementpointcloud);
                pointcloud.Invalidate();
                // Invalidating before and after the delete repaints the area the old cloud
                // covered.
                pointcloud.Deleted = true;
                pointcloud.Invalidate();
                Utility.UndoEnd(doc, false, undo);
            }
        }

        /// <summary>
        /// Gives a new range of colors which replaces the original colors of the point cloud.
        /// </summary>
        private Int32Array GetNewColors(vdPointCloud pointcloud)
        {
            // Get heights and colors
            LevelingColors.GetHeightsAndColors(out var heights, out var indexes, out var colors);
            // The first and last color stops bound the scale, and H is its full span. H is also
            // the margin added around the surface's bounding box, so points farther outside it
            // than the scale can show are not measured.
            double h0 = heights[0];
            double h4 = heights[heights.Count - 1];
            double H = h4 - h0;

            // In the surface modes only points near the surface bounding box are measured
            Box offsbb = null;
            if (PlaneSurface2D.Checked || PlaneSurface3D.Checked)
            {
                offsbb = new Box(surfacecandidate.BoundingBox);
                offsbb.AddWidth(H);
            }

            // Creates list of colors
            Int32Array pcolors = new Int32Array();
            // Progress is reported about every 1001 points. The counter passes 1000, adds to the
            // running total and restarts, so after 2002 points the total is 2002.
            int total = pointcloud.points.Count;
            int progress = 0;
            int count = 0;
            gPoint interpoint = null;
            foreach (gPoint point in pointcloud.points)
            {
                count++;
                if (count > 1000)
                {
                    progress += count;
                    count = 0;
                    master.Progress.Percent(Utility.Percent(progress, total));
                }

                // Points are stored in the cloud's entity coordinates and are moved to world
                // coordinates before being measured.
                gPoint p = pointcloud.ECSMatrix.Transform(point);
                // Starting from the last stop means a point that no mode can measure gets the
                // color at that end of the scale.
                double elev = h4;
                if (ByHeight.Checked)
                {
                    elev = p.z;
                }
                else if (PlaneHeight.Checked)
                {
                    // Example: with a height of 10.000 a point at z 10.015 gets 0.015 and one at z
                    // 9.980 gets -0.020.
                    elev = p.z - height;
                }
                else if (PlanePoints.Checked)
                {
                    elev = Globals.DistancePointToPlane(p, planenormal, planept1);
                }
                else if (MidLine.Checked)
                {
                    // Takes the smallest distance to any segment of the midline, capped at the
                    // last stop. For example, with a last stop of 0.040 and segment distances
                    // 0.500 and 0.030, the result is 0.030.
                    for (int i = 0; i < sliceline.VertexList.Count - 1; i++)
                    {
                        double elevi = Globals.distPointFromLine(p, (gPoint)sliceline.VertexList[i], (gPoint)sliceline.VertexList[i + 1], false);
                        elev = Math.Min(elev, elevi);
                    }
                }
                else if (PlaneSurface2D.Checked)
                {
                    // Points outside the widened plan box keep the default elevation and skip the
                    // triangle loop.
                    if (offsbb.PointInBox(p))
                    {
                        // The 3D distance to the first triangle vertex is only a starting bound.
                        // Among the triangles that contain the point in plan, the vertical gap
                        // with the smallest absolute value replaces it, with its sign kept. If no
                        // triangle contains the point, the positive starting distance remains.
                        elev = surfacecandidatetriangles[0].P1.Distance3D(p);
                        double abselev = Math.Abs(elev);
                        foreach (gTriangle triangle in surfacecandidatetriangles)
                        {
                            if (GroundModeling.PointOnTriangle2D(triangle, p))
                            {
                                gPoint triheight = new gPoint(p);
                                if (triangle.GetInterpolationPoint(triheight))
                                {
                                    double elevi = p.z - triheight.z;
                                    double absi = Math.Abs(elevi);
                                    if (absi < abselev)
                                    {
                                        elev = elevi;
                                        abselev = absi;
                                    }
                                }
                            }
                        }
                    }
                }
                else if (PlaneSurface3D.Checked)
                {
                    // Like the 2D case but tested against the box in 3D. The distance is measured
                    // along each triangle's own normal, built as the cross product of its two
                    // edges from P3.
                    if (offsbb.PointInBox3D(p))
                    {
                        elev = surfacecandidatetriangles[0].P1.Distance3D(p);
                        double absvalue = Math.Abs(elev);
                        foreach (gTriangle triangle in surfacecandidatetriangles)
                        {
                            Vector ab = new Vector(triangle.P3, triangle.P1);
                            Vector ac = new Vector(triangle.P3, triangle.P2);
                            ab.Cross(ac);
                            // A triangle counts only when the line through the point along its
                            // normal hits its plane at a point inside the triangle; the distance
                            // to that plane is then signed by the normal.
                            if (triangle.IntersectWithVector(p, ab, ref interpoint) == 1 && triangle.IsPointInThis(interpoint))
                            {
                                double elevi = Globals.DistancePointToPlane(p, ab, interpoint);
                                double absi = Math.Abs(elevi);
                                if (absi < absvalue)
                                {
                                    elev = elevi;
                                    absvalue = absi;
                                }
                            }
                        }
                    }
                }
                // The color is chosen with or without blending depending on the gradient toggle.
                pcolors.AddItem(GradientColor(heights, colors, elev, ColorSlide.Checked));
            }
            return pcolors;
        }

        /// <summary>
        /// Returns the color of the elevation, with linear interpolation when gradient is on
        /// </summary>
        private int GradientColor(List<double> heights, List<Color> colors, double elevation, bool gradient)
        {
            // Returns a packed 0xRRGGBB value. Elevations at or beyond either end stop take that
            // end color unchanged. Between stops, it finds the interval that contains the
            // elevation and blends each channel linearly, or uses the interval's lower color when
            // gradient is off.
            int last = heights.Count - 1;
            if (elevation <= heights[0])
            {
                return colors[0].R << 16 | colors[0].G << 8 | colors[0].B;
            }

            if (elevation >= heights[last])
            {
                return colors[last].R << 16 | colors[last].G << 8 | colors[last].B;
            }

            // Get the correct interval
            double h0 = heights[0];
            double h1 = heights[1];
            Color color0 = colors[0];
            Color color1 = colors[1];
            // The first interval that contains the elevation wins, so a value that sits exactly on
            // an inner stop uses the interval below it.
            for (int i = 0; i < last; i++)
            {
                if (elevation >= heights[i] && elevation <= heights[i + 1])
                {
                    h0 = heights[i];
                    h1 = heights[i + 1];
                    color0 = colors[i];
                    color1 = colors[i + 1];
                    break;
                }
            }

            // Example: stops 0.000 and 0.020 with red 0 and 255 and an elevation of 0.010 give
            // ratio 0.5, and red becomes 127 because the byte cast truncates 127.5.
            double ratio = gradient ? (elevation - h0) / (h1 - h0) : 0;

            byte color0red = color0.R;
            byte color1red = color1.R;
            byte red = ((byte)(color0red + ((color1red - color0red) * ratio)));

            byte color0green = color0.G;
            byte color1green = color1.G;
            byte green = ((byte)(color0green + ((color1green - color0green) * ratio)));

            byte color0blue = color0.B;
            byte color1blue = color1.B;
            byte blue = ((byte)(color0blue + ((color1blue - color0blue) * ratio)));

            // Red goes to bits 16–23, green to bits 8–15 and blue to bits 0–7; for example, red
            // 255 with green and blue 0 packs to 16711680.
            return red << 16 | green << 8 | blue;
        }

        /// <summary>
        /// Maps a world point into entity coordinates by applying the inverse of a copy of the ECS
        /// matrix, so the caller's matrix is left unchanged.
        /// </summary>
        private static gPoint TransformToECS(gPoint pt, Matrix ecsmatrix)
        {
            Matrix ecsinvert = new Matrix(ecsmatrix);
            ecsinvert.Invert();
            return ecsinvert.Transform(pt);
        }

        /// <summary>
        /// Does the same for a direction vector. The input vector and the matrix are both copied
        /// first, so neither argument is changed.
        /// </summary>
        private static Vector TransformToECS(Vector v, Matrix ecsmatrix)
        {
            Matrix ecsinvert = new Matrix(ecsmatrix);
            ecsinvert.Invert();
            Vector v2 = new Vector(v);
            ecsinvert.TransformVector(v2, true);
            return v2;
        }

        /// <summary>
        /// Writes the color settings to layer "0" under the same keys that Execute reads at
        /// startup, so the next run begins with these values.
        /// </summary>
        private void ColoringPropertiesSet(LevelingColorsControl.Settings settings)
        {
            Utility.PropertySet(l0, "MM_PTCCLRNGH0", settings.ColorHeight0);
            Utility.PropertySet(l0, "MM_PTCCLRNGH1", settings.ColorHeight1);
            Utility.PropertySet(l0, "MM_PTCCLRNGH2", settings.ColorHeight2);
            Utility.PropertySet(l0, "MM_PTCCLRNGH3", settings.ColorHeight3);
            Utility.PropertySet(l0, "MM_PTCCLRNGH4", settings.ColorHeight4);
            Utility.PropertySet(l0, "MM_PTCCLRNGHON0", settings.ColorOn0);
            Utility.PropertySet(l0, "MM_PTCCLRNGHON1", settings.ColorOn1);
            Utility.PropertySet(l0, "MM_PTCCLRNGHON2", settings.ColorOn2);
            Utility.PropertySet(l0, "MM_PTCCLRNGHON3", settings.ColorOn3);
            Utility.PropertySet(l0, "MM_PTCCLRNGHON4", settings.ColorOn4);
            Utility.PropertySet(l0, "MM_PTCCLRNGCI0", settings.ColorIndex0);
            Utility.PropertySet(l0, "MM_PTCCLRNGCI1", settings.ColorIndex1);
            Utility.PropertySet(l0, "MM_PTCCLRNGCI2", settings.ColorIndex2);
            Utility.PropertySet(l0, "MM_PTCCLRNGCI3", settings.ColorIndex3);
            Utility.PropertySet(l0, "MM_PTCCLRNGCI4", settings.ColorIndex4);
        }

        private void Doc_OnDraw(object sender, vdRender render, ref bool cancel)
        {
            // The preview is painted only when a preview exists, a render is given, and no point
            // pick (codes 1–5) is in progress.
            if (pick == 0 && temphatch != null && render != null) temphatch.Draw(render);
        }

        /// <summary>
        /// Releases the designer container and then the form itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PointCloudColoringDialog));
            PlaneGroup = new GroupBox();
            PlanePanel = new TableLayoutPanel();
            SliceLongPickLine = new mm.ToolButton();
            SliceLongPickSelectedLabel = new Label();
            MidLine = new mm.ToolButton();
            TrianglePick = new mm.ToolButton();
            ByHeight = new mm.ToolButton();
            SliceLongPick = new mm.ToolButton();
            HeightPick = new mm.ToolButton();
            P3Z = new TextBox();
            P3E = new TextBox();
            PlanePoints = new mm.ToolButton();
            P3N = new TextBox();
            P2Z = new TextBox();
            P1Z = new TextBox();
            P3Pick = new mm.ToolButton();
            P2Pick = new mm.ToolButton();
            P3Label = new Label();
            P3NLabel = new Label();
            P2ZLabel = new Label();
            P1Label = new Label();
            P1NLabel = new Label();
            P1N = new TextBox();
            P2Label = new Label();
            P2NLabel = new Label();
            P2N = new TextBox();
            P1Pick = new mm.ToolButton();
            P2E = new TextBox();
            P1ELabel = new Label();
            P1E = new TextBox();
            P2ELabel = new Label();
            P3ELabel = new Label();
            P3ZLabel = new Label();
            FlipPlane = new mm.ToolButton();
            P1ZLabel = new Label();
            PlaneHeight = new mm.ToolButton();
            HeightLabel = new Label();
            Height = new TextBox();
            PlaneSurface2D = new mm.ToolButton();
            ColorsGroup = new GroupBox();
            ColorsPanel = new TableLayoutPanel();
            LevelingColors = new LevelingColorsControl();
            ColorSlide = new mm.ToolButton();
            FillPlane = new mm.ToolButton();
            DrawPlane = new mm.ToolButton();
            CloseButton = new System.Windows.Forms.Button();
            OKButton = new System.Windows.Forms.Button();
            PlaneSurface3D = new mm.ToolButton();
            PlaneGroup.SuspendLayout();
            PlanePanel.SuspendLayout();
            ColorsGroup.SuspendLayout();
            ColorsPanel.SuspendLayout();
            SuspendLayout();
            // 
            // PlaneGroup
            // 
            PlaneGroup.Controls.Add(PlanePanel);
            PlaneGroup.ForeColor = SystemColors.GrayText;
            PlaneGroup.Location = new Point(16, 13);
            PlaneGroup.Name = "PlaneGroup";
            PlaneGroup.Size = new Size(468, 333);
            PlaneGroup.TabIndex = 127;
            PlaneGroup.TabStop = false;
            PlaneGroup.Text = "Vertailu";
            // 
            // PlanePanel
            // 
            PlanePanel.ColumnCount = 10;
            PlanePanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 30F));
            PlanePanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 21F));
            PlanePanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 99F));
            PlanePanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 30F));
            PlanePanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 21F));
            PlanePanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 99F));
            PlanePanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 30F));
            PlanePanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 21F));
            PlanePanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 99F));
            PlanePanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 6F));
            PlanePanel.Controls.Add(PlaneSurface3D, 0, 18);
            PlanePanel.Controls.Add(SliceLongPickLine, 7, 14);
            PlanePanel.Controls.Add(SliceLongPickSelectedLabel, 5, 14);
            PlanePanel.Controls.Add(MidLine, 0, 14);
            PlanePanel.Controls.Add(TrianglePick, 6, 4);
            PlanePanel.Controls.Add(ByHeight, 0, 0);
            PlanePanel.Controls.Add(SliceLongPick, 6, 14);
            PlanePanel.Controls.Add(HeightPick, 6, 2);
            PlanePanel.Controls.Add(P3Z, 8, 10);
            PlanePanel.Controls.Add(P3E, 8, 8);
            PlanePanel.Controls.Add(PlanePoints, 0, 4);
            PlanePanel.Controls.Add(P3N, 8, 6);
            PlanePanel.Controls.Add(P2Z, 5, 10);
            PlanePanel.Controls.Add(P1Z, 2, 10);
            PlanePanel.Controls.Add(P3Pick, 6, 8);
            PlanePanel.Controls.Add(P2Pick, 3, 8);
            PlanePanel.Controls.Add(P3Label, 6, 6);
            PlanePanel.Controls.Add(P3NLabel, 7, 6);
            PlanePanel.Controls.Add(P2ZLabel, 4, 10);
            PlanePanel.Controls.Add(P1Label, 0, 6);
            PlanePanel.Controls.Add(P1NLabel, 1, 6);
            PlanePanel.Controls.Add(P1N, 2, 6);
            PlanePanel.Controls.Add(P2Label, 3, 6);
            PlanePanel.Controls.Add(P2NLabel, 4, 6);
            PlanePanel.Controls.Add(P2N, 5, 6);
            PlanePanel.Controls.Add(P1Pick, 0, 8);
            PlanePanel.Controls.Add(P2E, 5, 8);
            PlanePanel.Controls.Add(P1ELabel, 1, 8);
            PlanePanel.Controls.Add(P1E, 2, 8);
            PlanePanel.Controls.Add(P2ELabel, 4, 8);
            PlanePanel.Controls.Add(P3ELabel, 7, 8);
            PlanePanel.Controls.Add(P3ZLabel, 7, 10);
            PlanePanel.Controls.Add(FlipPlane, 7, 12);
            PlanePanel.Controls.Add(P1ZLabel, 0, 10);
            PlanePanel.Controls.Add(PlaneHeight, 0, 2);
            PlanePanel.Controls.Add(HeightLabel, 3, 2);
            PlanePanel.Controls.Add(Height, 5, 2);
            PlanePanel.Controls.Add(PlaneSurface2D, 0, 16);
            PlanePanel.Location = new Point(9, 20);
            PlanePanel.Margin = new Padding(22);
            PlanePanel.Name = "PlanePanel";
            PlanePanel.RowCount = 20;
            PlanePanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 23F));
            PlanePanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 8F));
            PlanePanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 23F));
            PlanePanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 8F));
            PlanePanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 23F));
            PlanePanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 3F));
            PlanePanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 23F));
            PlanePanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 2F));
            PlanePanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 23F));
            PlanePanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 2F));
            PlanePanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 23F));
            PlanePanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 2F));
            PlanePanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 23F));
            PlanePanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 8F));
            PlanePanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 23F));
            PlanePanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 8F));
            PlanePanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 23F));
            PlanePanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 8F));
            PlanePanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 23F));
            PlanePanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 5F));
            PlanePanel.Size = new Size(455, 301);
            PlanePanel.TabIndex = 28;
            // 
            // SliceLongPickLine
            // 
            SliceLongPickLine.Appearance = Appearance.Button;
            SliceLongPickLine.AutoCheck = false;
            SliceLongPickLine.FlatAppearance.BorderSize = 0;
            SliceLongPickLine.FlatAppearance.CheckedBackColor = Color.FromArgb(190, 205, 225);
            SliceLongPickLine.FlatAppearance.MouseDownBackColor = Color.FromArgb(190, 205, 225);
            SliceLongPickLine.FlatAppearance.MouseOverBackColor = Color.FromArgb(205, 220, 240);
            SliceLongPickLine.FlatStyle = FlatStyle.Flat;
            SliceLongPickLine.Image = (Image)resources.GetObject("SliceLongPickLine.Image");
            SliceLongPickLine.Location = new Point(330, 194);
            SliceLongPickLine.Margin = new Padding(0);
            SliceLongPickLine.Name = "SliceLongPickLine";
            SliceLongPickLine.Padding = new Padding(0, 0, 0, 3);
            SliceLongPickLine.Size = new Size(21, 23);
            SliceLongPickLine.TabIndex = 36;
            SliceLongPickLine.TabStop = false;
            SliceLongPickLine.Click += SlicePick_Click;
            // 
            // SliceLongPickSelectedLabel
            // 
            SliceLongPickSelectedLabel.AutoSize = true;
            SliceLongPickSelectedLabel.ForeColor = SystemColors.GrayText;
            SliceLongPickSelectedLabel.Location = new Point(201, 194);
            SliceLongPickSelectedLabel.Margin = new Padding(0);
            SliceLongPickSelectedLabel.Name = "SliceLongPickSelectedLabel";
            SliceLongPickSelectedLabel.Padding = new Padding(0, 0, 0, 3);
            SliceLongPickSelectedLabel.Size = new Size(52, 18);
            SliceLongPickSelectedLabel.TabIndex = 42;
            SliceLongPickSelectedLabel.Text = "Ei valittu";
            SliceLongPickSelectedLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // MidLine
            // 
            MidLine.Appearance = Appearance.Button;
            MidLine.AutoCheck = false;
            PlanePanel.SetColumnSpan(MidLine, 3);
            MidLine.FlatAppearance.BorderSize = 0;
            MidLine.FlatAppearance.CheckedBackColor = Color.FromArgb(190, 205, 225);
            MidLine.FlatAppearance.MouseDownBackColor = Color.FromArgb(190, 205, 225);
            MidLine.FlatAppearance.MouseOverBackColor = Color.FromArgb(205, 220, 240);
            MidLine.FlatStyle = FlatStyle.Flat;
            MidLine.ForeColor = SystemColors.ControlText;
            MidLine.ImageAlign = ContentAlignment.MiddleLeft;
            MidLine.Location = new Point(0, 194);
            MidLine.Margin = new Padding(0);
            MidLine.Name = "MidLine";
            MidLine.Size = new Size(150, 23);
            MidLine.TabIndex = 131;
            MidLine.TabStop = false;
            MidLine.Text = "Keskilinja";
            MidLine.UseVisualStyleBackColor = true;
            MidLine.Click += Plane_Click;
            // 
            // TrianglePick
            // 
            TrianglePick.Appearance = Appearance.Button;
            TrianglePick.AutoCheck = false;
            TrianglePick.FlatAppearance.BorderSize = 0;
            TrianglePick.FlatAppearance.CheckedBackColor = Color.FromArgb(190, 205, 225);
            TrianglePick.FlatAppearance.MouseDownBackColor = Color.FromArgb(190, 205, 225);
            TrianglePick.FlatAppearance.MouseOverBackColor = Color.FromArgb(205, 220, 240);
            TrianglePick.FlatStyle = FlatStyle.Flat;
            TrianglePick.Image = mm.Properties.Resources.Select;
            TrianglePick.ImageAlign = ContentAlignment.MiddleLeft;
            TrianglePick.Location = new Point(300, 62);
            TrianglePick.Margin = new Padding(0);
            TrianglePick.Name = "TrianglePick";
            TrianglePick.Padding = new Padding(0, 0, 0, 3);
            TrianglePick.Size = new Size(30, 23);
            TrianglePick.TabIndex = 130;
            TrianglePick.TabStop = false;
            TrianglePick.Click += TrianglePick_Click;
            // 
            // ByHeight
            // 
            ByHeight.Appearance = Appearance.Button;
            ByHeight.AutoCheck = false;
            PlanePanel.SetColumnSpan(ByHeight, 3);
            ByHeight.Dock = DockStyle.Fill;
            ByHeight.FlatAppearance.BorderSize = 0;
            ByHeight.FlatAppearance.CheckedBackColor = Color.FromArgb(190, 205, 225);
            ByHeight.FlatAppearance.MouseDownBackColor = Color.FromArgb(190, 205, 225);
            ByHeight.FlatAppearance.MouseOverBackColor = Color.FromArgb(205, 220, 240);
            ByHeight.FlatStyle = FlatStyle.Flat;
            ByHeight.ForeColor = SystemColors.ControlText;
            ByHeight.ImageAlign = ContentAlignment.MiddleLeft;
            ByHeight.Location = new Point(0, 0);
            ByHeight.Margin = new Padding(0);
            ByHeight.Name = "ByHeight";
            ByHeight.Size = new Size(150, 23);
            ByHeight.TabIndex = 130;
            ByHeight.TabStop = false;
            ByHeight.Text = "Koron mukaan";
            ByHeight.UseVisualStyleBackColor = true;
            ByHeight.Click += Plane_Click;
            // 
            // SliceLongPick
            // 
            SliceLongPick.Appearance = Appearance.Button;
            SliceLongPick.AutoCheck = false;
            SliceLongPick.FlatAppearance.BorderSize = 0;
            SliceLongPick.FlatAppearance.CheckedBackColor = Color.FromArgb(190, 205, 225);
            SliceLongPick.FlatAppearance.MouseDownBackColor = Color.FromArgb(190, 205, 225);
            SliceLongPick.FlatAppearance.MouseOverBackColor = Color.FromArgb(205, 220, 240);
            SliceLongPick.FlatStyle = FlatStyle.Flat;
            SliceLongPick.Image = (Image)resources.GetObject("SliceLongPick.Image");
            SliceLongPick.Location = new Point(300, 194);
            SliceLongPick.Margin = new Padding(0);
            SliceLongPick.Name = "SliceLongPick";
            SliceLongPick.Padding = new Padding(0, 0, 0, 3);
            SliceLongPick.Size = new Size(23, 23);
            SliceLongPick.TabIndex = 21;
            SliceLongPick.TabStop = false;
            SliceLongPick.Click += SlicePick_Click;
            // 
            // HeightPick
            // 
            HeightPick.Appearance = Appearance.Button;
            HeightPick.AutoCheck = false;
            HeightPick.Dock = DockStyle.Fill;
            HeightPick.FlatAppearance.BorderSize = 0;
            HeightPick.FlatAppearance.CheckedBackColor = Color.FromArgb(190, 205, 225);
            HeightPick.FlatAppearance.MouseDownBackColor = Color.FromArgb(190, 205, 225);
            HeightPick.FlatAppearance.MouseOverBackColor = Color.FromArgb(205, 220, 240);
            HeightPick.FlatStyle = FlatStyle.Flat;
            HeightPick.Image = mm.Properties.Resources.Select;
            HeightPick.ImageAlign = ContentAlignment.MiddleLeft;
            HeightPick.Location = new Point(300, 31);
            HeightPick.Margin = new Padding(0);
            HeightPick.Name = "HeightPick";
            HeightPick.Padding = new Padding(0, 0, 0, 3);
            HeightPick.Size = new Size(30, 23);
            HeightPick.TabIndex = 129;
            HeightPick.TabStop = false;
            HeightPick.Click += HeightPick_Click;
            // 
            // P3Z
            // 
            P3Z.Dock = DockStyle.Fill;
            P3Z.Location = new Point(351, 138);
            P3Z.Margin = new Padding(0);
            P3Z.MinimumSize = new Size(4, 21);
            P3Z.Name = "P3Z";
            P3Z.Size = new Size(99, 23);
            P3Z.TabIndex = 12;
            P3Z.TextAlign = HorizontalAlignment.Right;
            P3Z.WordWrap = false;
            P3Z.KeyDown += Value_KeyDown;
            P3Z.PreviewKeyDown += Value_PreviewKeyDown;
            P3Z.Validating += Value_Validating;
            // 
            // P3E
            // 
            P3E.Dock = DockStyle.Fill;
            P3E.Location = new Point(351, 113);
            P3E.Margin = new Padding(0);
            P3E.MinimumSize = new Size(4, 21);
            P3E.Name = "P3E";
            P3E.Size = new Size(99, 23);
            P3E.TabIndex = 11;
            P3E.TextAlign = HorizontalAlignment.Right;
            P3E.WordWrap = false;
            P3E.KeyDown += Value_KeyDown;
            P3E.PreviewKeyDown += Value_PreviewKeyDown;
            P3E.Validating += Value_Validating;
            // 
            // PlanePoints
            // 
            PlanePoints.Appearance = Appearance.Button;
            PlanePoints.AutoCheck = false;
            PlanePanel.SetColumnSpan(PlanePoints, 5);
            PlanePoints.Dock = DockStyle.Fill;
            PlanePoints.FlatAppearance.BorderSize = 0;
            PlanePoints.FlatAppearance.CheckedBackColor = Color.FromArgb(190, 205, 225);
            PlanePoints.FlatAppearance.MouseDownBackColor = Color.FromArgb(190, 205, 225);
            PlanePoints.FlatAppearance.MouseOverBackColor = Color.FromArgb(205, 220, 240);
            PlanePoints.FlatStyle = FlatStyle.Flat;
            PlanePoints.ForeColor = SystemColors.ControlText;
            PlanePoints.ImageAlign = ContentAlignment.MiddleLeft;
            PlanePoints.Location = new Point(0, 62);
            PlanePoints.Margin = new Padding(0);
            PlanePoints.Name = "PlanePoints";
            PlanePoints.Size = new Size(201, 23);
            PlanePoints.TabIndex = 123;
            PlanePoints.TabStop = false;
            PlanePoints.Text = "Kolmen pisteen kautta kulkeva taso";
            PlanePoints.UseVisualStyleBackColor = true;
            PlanePoints.Click += Plane_Click;
            // 
            // P3N
            // 
            P3N.Dock = DockStyle.Fill;
            P3N.Location = new Point(351, 88);
            P3N.Margin = new Padding(0);
            P3N.MinimumSize = new Size(4, 21);
            P3N.Name = "P3N";
            P3N.Size = new Size(99, 23);
            P3N.TabIndex = 10;
            P3N.TextAlign = HorizontalAlignment.Right;
            P3N.WordWrap = false;
            P3N.KeyDown += Value_KeyDown;
            P3N.PreviewKeyDown += Value_PreviewKeyDown;
            P3N.Validating += Value_Validating;
            // 
            // P2Z
            // 
            P2Z.Dock = DockStyle.Fill;
            P2Z.Location = new Point(201, 138);
            P2Z.Margin = new Padding(0);
            P2Z.MinimumSize = new Size(4, 21);
            P2Z.Name = "P2Z";
            P2Z.Size = new Size(99, 23);
            P2Z.TabIndex = 9;
            P2Z.TextAlign = HorizontalAlignment.Right;
            P2Z.WordWrap = false;
            P2Z.KeyDown += Value_KeyDown;
            P2Z.PreviewKeyDown += Value_PreviewKeyDown;
            P2Z.Validating += Value_Validating;
            // 
            // P1Z
            // 
            P1Z.Dock = DockStyle.Fill;
            P1Z.Location = new Point(51, 138);
            P1Z.Margin = new Padding(0);
            P1Z.MinimumSize = new Size(4, 21);
            P1Z.Name = "P1Z";
            P1Z.Size = new Size(99, 23);
            P1Z.TabIndex = 6;
            P1Z.TextAlign = HorizontalAlignment.Right;
            P1Z.WordWrap = false;
            P1Z.KeyDown += Value_KeyDown;
            P1Z.PreviewKeyDown += Value_PreviewKeyDown;
            P1Z.Validating += Value_Validating;
            // 
            // P3Pick
            // 
            P3Pick.Appearance = Appearance.Button;
            P3Pick.AutoCheck = false;
            P3Pick.Dock = DockStyle.Fill;
            P3Pick.FlatAppearance.BorderSize = 0;
            P3Pick.FlatAppearance.CheckedBackColor = Color.FromArgb(190, 205, 225);
            P3Pick.FlatAppearance.MouseDownBackColor = Color.FromArgb(190, 205, 225);
            P3Pick.FlatAppearance.MouseOverBackColor = Color.FromArgb(205, 220, 240);
            P3Pick.FlatStyle = FlatStyle.Flat;
            P3Pick.Image = mm.Properties.Resources.Select;
            P3Pick.ImageAlign = ContentAlignment.MiddleRight;
            P3Pick.Location = new Point(300, 113);
            P3Pick.Margin = new Padding(0);
            P3Pick.Name = "P3Pick";
            P3Pick.Padding = new Padding(0, 0, 0, 3);
            P3Pick.Size = new Size(30, 23);
            P3Pick.TabIndex = 29;
            P3Pick.TabStop = false;
            P3Pick.Click += P3Pick_Click;
            // 
            // P2Pick
            // 
            P2Pick.Appearance = Appearance.Button;
            P2Pick.AutoCheck = false;
            P2Pick.Dock = DockStyle.Fill;
            P2Pick.FlatAppearance.BorderSize = 0;
            P2Pick.FlatAppearance.CheckedBackColor = Color.FromArgb(190, 205, 225);
            P2Pick.FlatAppearance.MouseDownBackColor = Color.FromArgb(190, 205, 225);
            P2Pick.FlatAppearance.MouseOverBackColor = Color.FromArgb(205, 220, 240);
            P2Pick.FlatStyle = FlatStyle.Flat;
            P2Pick.Image = mm.Properties.Resources.Select;
            P2Pick.ImageAlign = ContentAlignment.MiddleRight;
            P2Pick.Location = new Point(150, 113);
            P2Pick.Margin = new Padding(0);
            P2Pick.Name = "P2Pick";
            P2Pick.Padding = new Padding(0, 0, 0, 3);
            P2Pick.Size = new Size(30, 23);
            P2Pick.TabIndex = 29;
            P2Pick.TabStop = false;
            P2Pick.Click += P2Pick_Click;
            // 
            // P3Label
            // 
            P3Label.AutoSize = true;
            P3Label.Dock = DockStyle.Fill;
            P3Label.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point);
            P3Label.ForeColor = SystemColors.GrayText;
            P3Label.Location = new Point(300, 88);
            P3Label.Margin = new Padding(0);
            P3Label.Name = "P3Label";
            P3Label.Padding = new Padding(0, 0, 0, 3);
            P3Label.Size = new Size(30, 23);
            P3Label.TabIndex = 29;
            P3Label.Text = "P3";
            P3Label.TextAlign = ContentAlignment.MiddleRight;
            // 
            // P3NLabel
            // 
            P3NLabel.AutoSize = true;
            P3NLabel.Dock = DockStyle.Fill;
            P3NLabel.ForeColor = SystemColors.GrayText;
            P3NLabel.Location = new Point(330, 88);
            P3NLabel.Margin = new Padding(0);
            P3NLabel.Name = "P3NLabel";
            P3NLabel.Padding = new Padding(0, 0, 0, 3);
            P3NLabel.Size = new Size(21, 23);
            P3NLabel.TabIndex = 30;
            P3NLabel.Text = "N";
            P3NLabel.TextAlign = ContentAlignment.MiddleRight;
            // 
            // P2ZLabel
            // 
            P2ZLabel.AutoSize = true;
            P2ZLabel.Dock = DockStyle.Fill;
            P2ZLabel.ForeColor = SystemColors.GrayText;
            P2ZLabel.Location = new Point(180, 138);
            P2ZLabel.Margin = new Padding(0);
            P2ZLabel.Name = "P2ZLabel";
            P2ZLabel.Padding = new Padding(0, 0, 0, 3);
            P2ZLabel.Size = new Size(21, 23);
            P2ZLabel.TabIndex = 29;
            P2ZLabel.Text = "Z";
            P2ZLabel.TextAlign = ContentAlignment.MiddleRight;
            // 
            // P1Label
            // 
            P1Label.AutoSize = true;
            P1Label.Dock = DockStyle.Fill;
            P1Label.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point);
            P1Label.ForeColor = SystemColors.GrayText;
            P1Label.Location = new Point(0, 88);
            P1Label.Margin = new Padding(0);
            P1Label.Name = "P1Label";
            P1Label.Padding = new Padding(0, 0, 0, 3);
            P1Label.Size = new Size(30, 23);
            P1Label.TabIndex = 4;
            P1Label.Text = "P1";
            P1Label.TextAlign = ContentAlignment.MiddleRight;
            // 
            // P1NLabel
            // 
            P1NLabel.AutoSize = true;
            P1NLabel.Dock = DockStyle.Fill;
            P1NLabel.ForeColor = SystemColors.GrayText;
            P1NLabel.Location = new Point(30, 88);
            P1NLabel.Margin = new Padding(0);
            P1NLabel.Name = "P1NLabel";
            P1NLabel.Padding = new Padding(0, 0, 0, 3);
            P1NLabel.Size = new Size(21, 23);
            P1NLabel.TabIndex = 4;
            P1NLabel.Text = "N";
            P1NLabel.TextAlign = ContentAlignment.MiddleRight;
            // 
            // P1N
            // 
            P1N.Dock = DockStyle.Fill;
            P1N.Location = new Point(51, 88);
            P1N.Margin = new Padding(0);
            P1N.MinimumSize = new Size(4, 21);
            P1N.Name = "P1N";
            P1N.Size = new Size(99, 23);
            P1N.TabIndex = 4;
            P1N.TextAlign = HorizontalAlignment.Right;
            P1N.WordWrap = false;
            P1N.KeyDown += Value_KeyDown;
            P1N.PreviewKeyDown += Value_PreviewKeyDown;
            P1N.Validating += Value_Validating;
            // 
            // P2Label
            // 
            P2Label.AutoSize = true;
            P2Label.Dock = DockStyle.Fill;
            P2Label.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point);
            P2Label.ForeColor = SystemColors.GrayText;
            P2Label.Location = new Point(150, 88);
            P2Label.Margin = new Padding(0);
            P2Label.Name = "P2Label";
            P2Label.Padding = new Padding(0, 0, 0, 3);
            P2Label.Size = new Size(30, 23);
            P2Label.TabIndex = 4;
            P2Label.Text = "P2";
            P2Label.TextAlign = ContentAlignment.MiddleRight;
            // 
            // P2NLabel
            // 
            P2NLabel.AutoSize = true;
            P2NLabel.Dock = DockStyle.Fill;
            P2NLabel.ForeColor = SystemColors.GrayText;
            P2NLabel.Location = new Point(180, 88);
            P2NLabel.Margin = new Padding(0);
            P2NLabel.Name = "P2NLabel";
            P2NLabel.Padding = new Padding(0, 0, 0, 3);
            P2NLabel.Size = new Size(21, 23);
            P2NLabel.TabIndex = 4;
            P2NLabel.Text = "N";
            P2NLabel.TextAlign = ContentAlignment.MiddleRight;
            // 
            // P2N
            // 
            P2N.Dock = DockStyle.Fill;
            P2N.Location = new Point(201, 88);
            P2N.Margin = new Padding(0);
            P2N.MinimumSize = new Size(4, 21);
            P2N.Name = "P2N";
            P2N.Size = new Size(99, 23);
            P2N.TabIndex = 7;
            P2N.TextAlign = HorizontalAlignment.Right;
            P2N.WordWrap = false;
            P2N.KeyDown += Value_KeyDown;
            P2N.PreviewKeyDown += Value_PreviewKeyDown;
            P2N.Validating += Value_Validating;
            // 
            // P1Pick
            // 
            P1Pick.Appearance = Appearance.Button;
            P1Pick.AutoCheck = false;
            P1Pick.Dock = DockStyle.Fill;
            P1Pick.FlatAppearance.BorderSize = 0;
            P1Pick.FlatAppearance.CheckedBackColor = Color.FromArgb(190, 205, 225);
            P1Pick.FlatAppearance.MouseDownBackColor = Color.FromArgb(190, 205, 225);
            P1Pick.FlatAppearance.MouseOverBackColor = Color.FromArgb(205, 220, 240);
            P1Pick.FlatStyle = FlatStyle.Flat;
            P1Pick.Image = mm.Properties.Resources.Select;
            P1Pick.ImageAlign = ContentAlignment.MiddleRight;
            P1Pick.Location = new Point(0, 113);
            P1Pick.Margin = new Padding(0);
            P1Pick.Name = "P1Pick";
            P1Pick.Padding = new Padding(0, 0, 0, 3);
            P1Pick.Size = new Size(30, 23);
            P1Pick.TabIndex = 3;
            P1Pick.TabStop = false;
            P1Pick.Click += P1Pick_Click;
            // 
            // P2E
            // 
            P2E.Dock = DockStyle.Fill;
            P2E.Location = new Point(201, 113);
            P2E.Margin = new Padding(0);
            P2E.MinimumSize = new Size(4, 21);
            P2E.Name = "P2E";
            P2E.Size = new Size(99, 23);
            P2E.TabIndex = 8;
            P2E.TextAlign = HorizontalAlignment.Right;
            P2E.WordWrap = false;
            P2E.KeyDown += Value_KeyDown;
            P2E.PreviewKeyDown += Value_PreviewKeyDown;
            P2E.Validating += Value_Validating;
            // 
            // P1ELabel
            // 
            P1ELabel.AutoSize = true;
            P1ELabel.Dock = DockStyle.Fill;
            P1ELabel.ForeColor = SystemColors.GrayText;
            P1ELabel.Location = new Point(30, 113);
            P1ELabel.Margin = new Padding(0);
            P1ELabel.Name = "P1ELabel";
            P1ELabel.Padding = new Padding(0, 0, 0, 3);
            P1ELabel.Size = new Size(21, 23);
            P1ELabel.TabIndex = 4;
            P1ELabel.Text = "E";
            P1ELabel.TextAlign = ContentAlignment.MiddleRight;
            // 
            // P1E
            // 
            P1E.Dock = DockStyle.Fill;
            P1E.Location = new Point(51, 113);
            P1E.Margin = new Padding(0);
            P1E.MinimumSize = new Size(4, 21);
            P1E.Name = "P1E";
            P1E.Size = new Size(99, 23);
            P1E.TabIndex = 5;
            P1E.TextAlign = HorizontalAlignment.Right;
            P1E.WordWrap = false;
            P1E.KeyDown += Value_KeyDown;
            P1E.PreviewKeyDown += Value_PreviewKeyDown;
            P1E.Validating += Value_Validating;
            // 
            // P2ELabel
            // 
            P2ELabel.AutoSize = true;
            P2ELabel.Dock = DockStyle.Fill;
            P2ELabel.ForeColor = SystemColors.GrayText;
            P2ELabel.Location = new Point(180, 113);
            P2ELabel.Margin = new Padding(0);
            P2ELabel.Name = "P2ELabel";
            P2ELabel.Padding = new Padding(0, 0, 0, 3);
            P2ELabel.Size = new Size(21, 23);
            P2ELabel.TabIndex = 4;
            P2ELabel.Text = "E";
            P2ELabel.TextAlign = ContentAlignment.MiddleRight;
            // 
            // P3ELabel
            // 
            P3ELabel.AutoSize = true;
            P3ELabel.Dock = DockStyle.Fill;
            P3ELabel.ForeColor = SystemColors.GrayText;
            P3ELabel.Location = new Point(330, 113);
            P3ELabel.Margin = new Padding(0);
            P3ELabel.Name = "P3ELabel";
            P3ELabel.Padding = new Padding(0, 0, 0, 3);
            P3ELabel.Size = new Size(21, 23);
            P3ELabel.TabIndex = 31;
            P3ELabel.Text = "E";
            P3ELabel.TextAlign = ContentAlignment.MiddleRight;
            // 
            // P3ZLabel
            // 
            P3ZLabel.AutoSize = true;
            P3ZLabel.Dock = DockStyle.Fill;
            P3ZLabel.ForeColor = SystemColors.GrayText;
            P3ZLabel.Location = new Point(330, 138);
            P3ZLabel.Margin = new Padding(0);
            P3ZLabel.Name = "P3ZLabel";
            P3ZLabel.Padding = new Padding(0, 0, 0, 3);
            P3ZLabel.Size = new Size(21, 23);
            P3ZLabel.TabIndex = 32;
            P3ZLabel.Text = "Z";
            P3ZLabel.TextAlign = ContentAlignment.MiddleRight;
            // 
            // FlipPlane
            // 
            FlipPlane.Appearance = Appearance.Button;
            FlipPlane.AutoCheck = false;
            PlanePanel.SetColumnSpan(FlipPlane, 2);
            FlipPlane.Dock = DockStyle.Fill;
            FlipPlane.FlatAppearance.BorderSize = 0;
            FlipPlane.FlatAppearance.CheckedBackColor = Color.FromArgb(190, 205, 225);
            FlipPlane.FlatAppearance.MouseDownBackColor = Color.FromArgb(190, 205, 225);
            FlipPlane.FlatAppearance.MouseOverBackColor = Color.FromArgb(205, 220, 240);
            FlipPlane.FlatStyle = FlatStyle.Flat;
            FlipPlane.ForeColor = SystemColors.ControlText;
            FlipPlane.Image = (Image)resources.GetObject("FlipPlane.Image");
            FlipPlane.ImageAlign = ContentAlignment.MiddleLeft;
            FlipPlane.Location = new Point(330, 163);
            FlipPlane.Margin = new Padding(0);
            FlipPlane.Name = "FlipPlane";
            FlipPlane.Size = new Size(120, 23);
            FlipPlane.TabIndex = 126;
            FlipPlane.TabStop = false;
            FlipPlane.Text = "      Käännä suunta";
            FlipPlane.UseVisualStyleBackColor = true;
            FlipPlane.Click += FlipPlane_Click;
            // 
            // P1ZLabel
            // 
            P1ZLabel.AutoSize = true;
            PlanePanel.SetColumnSpan(P1ZLabel, 2);
            P1ZLabel.Dock = DockStyle.Fill;
            P1ZLabel.ForeColor = SystemColors.GrayText;
            P1ZLabel.Location = new Point(0, 138);
            P1ZLabel.Margin = new Padding(0);
            P1ZLabel.Name = "P1ZLabel";
            P1ZLabel.Padding = new Padding(0, 0, 0, 3);
            P1ZLabel.Size = new Size(51, 23);
            P1ZLabel.TabIndex = 29;
            P1ZLabel.Text = "Z";
            P1ZLabel.TextAlign = ContentAlignment.MiddleRight;
            // 
            // PlaneHeight
            // 
            PlaneHeight.Appearance = Appearance.Button;
            PlaneHeight.AutoCheck = false;
            PlanePanel.SetColumnSpan(PlaneHeight, 3);
            PlaneHeight.FlatAppearance.BorderSize = 0;
            PlaneHeight.FlatAppearance.CheckedBackColor = Color.FromArgb(190, 205, 225);
            PlaneHeight.FlatAppearance.MouseDownBackColor = Color.FromArgb(190, 205, 225);
            PlaneHeight.FlatAppearance.MouseOverBackColor = Color.FromArgb(205, 220, 240);
            PlaneHeight.FlatStyle = FlatStyle.Flat;
            PlaneHeight.ForeColor = SystemColors.ControlText;
            PlaneHeight.ImageAlign = ContentAlignment.MiddleLeft;
            PlaneHeight.Location = new Point(0, 31);
            PlaneHeight.Margin = new Padding(0);
            PlaneHeight.Name = "PlaneHeight";
            PlaneHeight.Size = new Size(150, 23);
            PlaneHeight.TabIndex = 129;
            PlaneHeight.TabStop = false;
            PlaneHeight.Text = "Vakiokorko";
            PlaneHeight.UseVisualStyleBackColor = true;
            PlaneHeight.Click += Plane_Click;
            // 
            // HeightLabel
            // 
            HeightLabel.AutoSize = true;
            PlanePanel.SetColumnSpan(HeightLabel, 2);
            HeightLabel.Dock = DockStyle.Fill;
            HeightLabel.ForeColor = SystemColors.GrayText;
            HeightLabel.Location = new Point(150, 31);
            HeightLabel.Margin = new Padding(0);
            HeightLabel.Name = "HeightLabel";
            HeightLabel.Padding = new Padding(0, 0, 0, 3);
            HeightLabel.Size = new Size(51, 23);
            HeightLabel.TabIndex = 30;
            HeightLabel.Text = "Korko";
            HeightLabel.TextAlign = ContentAlignment.MiddleRight;
            // 
            // Height
            // 
            Height.Dock = DockStyle.Fill;
            Height.Location = new Point(201, 31);
            Height.Margin = new Padding(0);
            Height.MinimumSize = new Size(4, 21);
            Height.Name = "Height";
            Height.Size = new Size(99, 23);
            Height.TabIndex = 3;
            Height.TextAlign = HorizontalAlignment.Right;
            Height.WordWrap = false;
            Height.KeyDown += Value_KeyDown;
            Height.PreviewKeyDown += Value_PreviewKeyDown;
            Height.Validating += Value_Validating;
            // 
            // PlaneSurface2D
            // 
            PlaneSurface2D.Appearance = Appearance.Button;
            PlaneSurface2D.AutoCheck = false;
            PlanePanel.SetColumnSpan(PlaneSurface2D, 3);
            PlaneSurface2D.Dock = DockStyle.Fill;
            PlaneSurface2D.FlatAppearance.BorderSize = 0;
            PlaneSurface2D.FlatAppearance.CheckedBackColor = Color.FromArgb(190, 205, 225);
            PlaneSurface2D.FlatAppearance.MouseDownBackColor = Color.FromArgb(190, 205, 225);
            PlaneSurface2D.FlatAppearance.MouseOverBackColor = Color.FromArgb(205, 220, 240);
            PlaneSurface2D.FlatStyle = FlatStyle.Flat;
            PlaneSurface2D.ForeColor = SystemColors.ControlText;
            PlaneSurface2D.ImageAlign = ContentAlignment.MiddleLeft;
            PlaneSurface2D.Location = new Point(0, 225);
            PlaneSurface2D.Margin = new Padding(0);
            PlaneSurface2D.Name = "PlaneSurface2D";
            PlaneSurface2D.Size = new Size(150, 23);
            PlaneSurface2D.TabIndex = 124;
            PlaneSurface2D.TabStop = false;
            PlaneSurface2D.Text = "Valittu pintakolmiointi 2D";
            PlaneSurface2D.UseVisualStyleBackColor = true;
            PlaneSurface2D.Click += Plane_Click;
            // 
            // ColorsGroup
            // 
            ColorsGroup.Controls.Add(ColorsPanel);
            ColorsGroup.ForeColor = SystemColors.GrayText;
            ColorsGroup.Location = new Point(16, 352);
            ColorsGroup.Name = "ColorsGroup";
            ColorsGroup.Size = new Size(468, 218);
            ColorsGroup.TabIndex = 128;
            ColorsGroup.TabStop = false;
            ColorsGroup.Text = "Värit";
            // 
            // ColorsPanel
            // 
            ColorsPanel.ColumnCount = 6;
            ColorsPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 183F));
            ColorsPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 1F));
            ColorsPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 130F));
            ColorsPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 1F));
            ColorsPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 135F));
            ColorsPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 5F));
            ColorsPanel.Controls.Add(LevelingColors, 0, 0);
            ColorsPanel.Controls.Add(ColorSlide, 4, 5);
            ColorsPanel.Location = new Point(9, 20);
            ColorsPanel.Name = "ColorsPanel";
            ColorsPanel.RowCount = 7;
            ColorsPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 115F));
            ColorsPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 23F));
            ColorsPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 1F));
            ColorsPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 23F));
            ColorsPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 1F));
            ColorsPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 23F));
            ColorsPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 4F));
            ColorsPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            ColorsPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            ColorsPanel.Size = new Size(455, 191);
            ColorsPanel.TabIndex = 32;
            // 
            // LevelingColors
            // 
            ColorsPanel.SetColumnSpan(LevelingColors, 3);
            LevelingColors.Dock = DockStyle.Fill;
            LevelingColors.Font = new Font("Segoe UI", 9F);
            LevelingColors.Location = new Point(4, 3);
            LevelingColors.Margin = new Padding(4, 3, 4, 3);
            LevelingColors.Mode = LevelingColorsControl.Modes.Height;
            LevelingColors.Name = "LevelingColors";
            ColorsPanel.SetRowSpan(LevelingColors, 6);
            LevelingColors.Size = new Size(306, 180);
            LevelingColors.TabIndex = 129;
            // 
            // ColorSlide
            // 
            ColorSlide.Appearance = Appearance.Button;
            ColorSlide.AutoCheck = false;
            ColorSlide.FlatAppearance.BorderSize = 0;
            ColorSlide.FlatAppearance.CheckedBackColor = Color.FromArgb(190, 205, 225);
            ColorSlide.FlatAppearance.MouseDownBackColor = Color.FromArgb(190, 205, 225);
            ColorSlide.FlatAppearance.MouseOverBackColor = Color.FromArgb(205, 220, 240);
            ColorSlide.FlatStyle = FlatStyle.Flat;
            ColorSlide.ForeColor = SystemColors.ControlText;
            ColorSlide.ImageAlign = ContentAlignment.MiddleLeft;
            ColorSlide.Location = new Point(315, 163);
            ColorSlide.Margin = new Padding(0);
            ColorSlide.Name = "ColorSlide";
            ColorSlide.Size = new Size(135, 23);
            ColorSlide.TabIndex = 132;
            ColorSlide.TabStop = false;
            ColorSlide.Text = "Liukuväri";
            ColorSlide.TextAlign = ContentAlignment.MiddleCenter;
            ColorSlide.UseVisualStyleBackColor = true;
            ColorSlide.Click += HeatmapColorSlide_Click;
            // 
            // FillPlane
            // 
            FillPlane.Appearance = Appearance.Button;
            FillPlane.AutoCheck = false;
            FillPlane.FlatAppearance.BorderSize = 0;
            FillPlane.FlatAppearance.CheckedBackColor = Color.FromArgb(190, 205, 225);
            FillPlane.FlatAppearance.MouseDownBackColor = Color.FromArgb(190, 205, 225);
            FillPlane.FlatAppearance.MouseOverBackColor = Color.FromArgb(205, 220, 240);
            FillPlane.FlatStyle = FlatStyle.Flat;
            FillPlane.ForeColor = SystemColors.ControlText;
            FillPlane.ImageAlign = ContentAlignment.MiddleLeft;
            FillPlane.Location = new Point(538, 487);
            FillPlane.Margin = new Padding(0);
            FillPlane.Name = "FillPlane";
            FillPlane.Size = new Size(135, 23);
            FillPlane.TabIndex = 129;
            FillPlane.TabStop = false;
            FillPlane.Text = "Täytä tason ääriviivat";
            FillPlane.TextAlign = ContentAlignment.MiddleCenter;
            FillPlane.UseVisualStyleBackColor = true;
            FillPlane.Click += FillPlane_Click;
            // 
            // DrawPlane
            // 
            DrawPlane.Appearance = Appearance.Button;
            DrawPlane.AutoCheck = false;
            DrawPlane.FlatAppearance.BorderSize = 0;
            DrawPlane.FlatAppearance.CheckedBackColor = Color.FromArgb(190, 205, 225);
            DrawPlane.FlatAppearance.MouseDownBackColor = Color.FromArgb(190, 205, 225);
            DrawPlane.FlatAppearance.MouseOverBackColor = Color.FromArgb(205, 220, 240);
            DrawPlane.FlatStyle = FlatStyle.Flat;
            DrawPlane.ForeColor = SystemColors.ControlText;
            DrawPlane.ImageAlign = ContentAlignment.MiddleLeft;
            DrawPlane.Location = new Point(538, 464);
            DrawPlane.Margin = new Padding(0);
            DrawPlane.Name = "DrawPlane";
            DrawPlane.Size = new Size(130, 23);
            DrawPlane.TabIndex = 121;
            DrawPlane.TabStop = false;
            DrawPlane.Text = "Piirrä tason ääriviivat";
            DrawPlane.TextAlign = ContentAlignment.MiddleCenter;
            DrawPlane.UseVisualStyleBackColor = true;
            DrawPlane.Click += DrawPlane_Click;
            // 
            // CloseButton
            // 
            CloseButton.DialogResult = DialogResult.Cancel;
            CloseButton.FlatStyle = FlatStyle.System;
            CloseButton.Location = new Point(407, 576);
            CloseButton.Name = "CloseButton";
            CloseButton.Size = new Size(78, 25);
            CloseButton.TabIndex = 1;
            CloseButton.Text = "&Peruuta";
            CloseButton.UseVisualStyleBackColor = true;
            // 
            // OKButton
            // 
            OKButton.FlatStyle = FlatStyle.System;
            OKButton.Location = new Point(323, 576);
            OKButton.Name = "OKButton";
            OKButton.Size = new Size(78, 25);
            OKButton.TabIndex = 0;
            OKButton.Text = "OK";
            OKButton.UseVisualStyleBackColor = true;
            OKButton.Click += OKButton_Click;
            // 
            // PlaneSurface3D
            // 
            PlaneSurface3D.Appearance = Appearance.Button;
            PlaneSurface3D.AutoCheck = false;
            PlanePanel.SetColumnSpan(PlaneSurface3D, 3);
            PlaneSurface3D.FlatAppearance.BorderSize = 0;
            PlaneSurface3D.FlatAppearance.CheckedBackColor = Color.FromArgb(190, 205, 225);
            PlaneSurface3D.FlatAppearance.MouseDownBackColor = Color.FromArgb(190, 205, 225);
            PlaneSurface3D.FlatAppearance.MouseOverBackColor = Color.FromArgb(205, 220, 240);
            PlaneSurface3D.FlatStyle = FlatStyle.Flat;
            PlaneSurface3D.ForeColor = SystemColors.ControlText;
            PlaneSurface3D.ImageAlign = ContentAlignment.MiddleLeft;
            PlaneSurface3D.Location = new Point(0, 256);
            PlaneSurface3D.Margin = new Padding(0);
            PlaneSurface3D.Name = "PlaneSurface3D";
            PlaneSurface3D.Size = new Size(150, 23);
            PlaneSurface3D.TabIndex = 130;
            PlaneSurface3D.TabStop = false;
            PlaneSurface3D.Text = "Valittu pintakolmiointi 3D";
            PlaneSurface3D.UseVisualStyleBackColor = true;
            PlaneSurface3D.Click += Plane_Click;
            // 
            // PointCloudColoringDialog
            // 
            AcceptButton = OKButton;
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            CancelButton = CloseButton;
            ClientSize = new Size(817, 616);
            Controls.Add(FillPlane);
            Controls.Add(DrawPlane);
            Controls.Add(ColorsGroup);
            Controls.Add(PlaneGroup);
            Controls.Add(CloseButton);
            Controls.Add(OKButton);
            Font = new Font("Segoe UI", 9F);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "PointCloudColoringDialog";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Väritys";
            PlaneGroup.ResumeLayout(false);
            PlanePanel.ResumeLayout(false);
            PlanePanel.PerformLayout();
            ColorsGroup.ResumeLayout(false);
            ColorsPanel.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
    }
}
