/*
 * Checks surveyed control points against a reference and marks each point in the drawing with its
 * signed distance from it. The reference is a constant height, a plane through three points, or
 * one selected triangulated surface. Execute fills the form from the current selection and from
 * settings stored as properties on layer "0", then shows it modally in a loop. Pick buttons close
 * the form with a pick code, so that Execute can take a point or triangle from the drawing and
 * show the form again. Value_Validating parses the text boxes into the coordinate fields and
 * builds a translucent disc that previews the three-point plane, which Doc_OnDraw paints while the
 * form is open. After OK, Execute reads the point file, adds a distance marker per point, can draw
 * or fill the plane outline and build a coloured heat map, and writes the settings back to layer
 * "0".
 */
namespace mm
{
  using System;
  using System.Collections.Generic;
  using System.Drawing;
  using System.Windows.Forms;
  using VectorDraw.Actions;
  using VectorDraw.Geometry;
  using VectorDraw.Professional.Constants;
  using VectorDraw.Professional.vdCollections;
  using VectorDraw.Professional.vdFigures;
  using VectorDraw.Professional.vdObjects;
  using VectorDraw.Professional.vdPrimaries;
  using VectorDraw.Render;

  /// <summary>
  /// The form's controls only collect choices. The static Execute does the work and owns the
  /// document draw hook and the pick loop around ShowDialog.
  /// </summary>
  internal class LevelingDialog : Form
  {
    /// <summary>
    /// Main window that supplies the document, selection, number formatting and progress bar.
    /// Execute sets it right after construction, before anything reads it.
    /// </summary>
    private MasterForm master;
    /// <summary>
    /// Format of the control point file. It is restored from layer "0" and replaced when Open_Click
    /// accepts a file.
    /// </summary>
    private PointData.Formats controlformat;
    /// <summary>
    /// Extra parse settings for unknown or user formats. It may be null, in which case an empty
    /// string is stored.
    /// </summary>
    private UnknownSurveyPointFormatSettings controlformatsettings;
    /// <summary>
    /// A pick button sets this just before it closes the form. The Execute loop acts on it and
    /// resets it to 0, and Doc_OnDraw hides the plane preview while it is non-zero.
    /// </summary>
    private int pick; // Pick point mode: 0=none, 1=p1, 2=p2, 3=p3, 4=height, 5=triangle
    /// <summary>
    /// Constant reference height. Value_Validating parses it from the Height box, and Execute saves
    /// it back as MM_LVLHGT.
    /// </summary>
    private double height;
    /// <summary>
    /// Parsed coordinates of P1..P3: n is the drawing y, e the drawing x and z the height, matching
    /// how picked points fill the boxes. Value_Validating refreshes all nine on every call, so they
    /// hold the values of the last validation pass.
    /// </summary>
    private double p1n;
    private double p1e;
    private double p1z;
    private double p2n;
    private double p2e;
    private double p2z;
    private double p3n;
    private double p3e;
    private double p3z;
    /// <summary>
    /// True when exactly one live polyface was found in the selection. Only then can the surface
    /// mode be chosen.
    /// </summary>
    private bool surface;
    /// <summary>
    /// Preview disc for the three-point plane. Value_Validating rebuilds it and Doc_OnDraw draws
    /// it. It is null when the points do not form a valid plane or another mode is active.
    /// </summary>
    private vdPolyhatch temphatch;
    /// <summary>
    /// Layer "0": its properties keep all settings of this dialog between runs.
    /// </summary>
    private vdLayer l0;
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Button CloseButton;
    private System.Windows.Forms.Button OKButton;
    private System.Windows.Forms.TextBox ControlFile;
    private ToolButton ControlOpen;
    private ToolButton ControlLabelButton;
    private System.Windows.Forms.TableLayoutPanel ControlPanel;
    private System.Windows.Forms.Label P1Label;
    private System.Windows.Forms.Label P1NLabel;
    private System.Windows.Forms.TextBox P1N;
    private System.Windows.Forms.Label P2Label;
    private System.Windows.Forms.Label P2NLabel;
    private System.Windows.Forms.TextBox P2N;
    private ToolButton P1Pick;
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
    private ToolButton P3Pick;
    private ToolButton P2Pick;
    private System.Windows.Forms.TextBox P3Z;
    private System.Windows.Forms.TextBox P3E;
    private System.Windows.Forms.TextBox P3N;
    private ToolButton DrawPlane;
    private ToolButton DrawLines;
    private ToolButton PlanePoints;
    private ToolButton PlaneSurface;
    private ToolButton FlipPlane;
    private System.Windows.Forms.TableLayoutPanel PlanePanel;
    private System.Windows.Forms.TableLayoutPanel DrawPanel;
    private ToolButton FillPlane;
    private ToolButton PlaneHeight;
    /// <summary>
    /// Hides Form.Height, so inside this class Height means the height text box, not the form size.
    /// </summary>
    private new System.Windows.Forms.TextBox Height;
    private System.Windows.Forms.Label HeightLabel;
    private ToolButton HeightPick;
    private ToolButton TrianglePick;
    private LevelingColorsControl LevelingColors;
    private ToolButton Heatmap;
    private ToolButton HeatmapGrid;
    private ToolButton HeatmapColorSlide;
    private ToolButton HeatmapFlat;
    private ToolButton HeatmapLegend;

    public LevelingDialog()
    {
      this.InitializeComponent();
    }

    /// <summary>
    /// Runs the whole command. It returns true when the user confirmed with OK, even if the point
    /// file then could not be read.
    /// </summary>
    public static bool Execute(SurveyCommands survey)
    {
      LevelingDialog dialog = new LevelingDialog();
      dialog.master = survey.Master;
      vdDocument document = dialog.master.Document;
      // Hooks the preview painter. It is removed again after the loop, before any entity is added
      // to the drawing.
      document.OnDraw += new vdDocument.DrawEventHandler(dialog.Doc_OnDraw);
      document.Invalidate();
      // Settings are read from and written to this layer's properties. The defaults given in each
      // call apply when a property is missing.
      dialog.l0 = document.Layers.FindName("0");
      // Initializing
      bool result = false;
      // Five colour bands, each with an on flag, a height limit and a palette index. The default
      // limits run from 0.040 down to -0.040 in steps of 0.020.
      LevelingColorsControl.Settings colorssettings = new LevelingColorsControl.Settings();
      colorssettings.ColorOn0 = Utility.PropertyGet(dialog.l0, "MM_CTLCLRNGHON0", 1);
      colorssettings.ColorOn1 = Utility.PropertyGet(dialog.l0, "MM_CTLCLRNGHON1", 1);
      colorssettings.ColorOn2 = Utility.PropertyGet(dialog.l0, "MM_CTLCLRNGHON2", 1);
      colorssettings.ColorOn3 = Utility.PropertyGet(dialog.l0, "MM_CTLCLRNGHON3", 1);
      colorssettings.ColorOn4 = Utility.PropertyGet(dialog.l0, "MM_CTLCLRNGHON4", 1);
      colorssettings.ColorHeight0 = Utility.PropertyGet(dialog.l0, "MM_CTLCLRNGH0", "0.040");
      colorssettings.ColorHeight1 = Utility.PropertyGet(dialog.l0, "MM_CTLCLRNGH1", "0.020");
      colorssettings.ColorHeight2 = Utility.PropertyGet(dialog.l0, "MM_CTLCLRNGH2", "0.000");
      colorssettings.ColorHeight3 = Utility.PropertyGet(dialog.l0, "MM_CTLCLRNGH3", "-0.020");
      colorssettings.ColorHeight4 = Utility.PropertyGet(dialog.l0, "MM_CTLCLRNGH4", "-0.040");
      colorssettings.ColorIndex0 = Utility.PropertyGet(dialog.l0, "MM_CTLCLRNGCI0", 0);
      colorssettings.ColorIndex1 = Utility.PropertyGet(dialog.l0, "MM_CTLCLRNGCI1", 1);
      colorssettings.ColorIndex2 = Utility.PropertyGet(dialog.l0, "MM_CTLCLRNGCI2", 2);
      colorssettings.ColorIndex3 = Utility.PropertyGet(dialog.l0, "MM_CTLCLRNGCI3", 3);
      colorssettings.ColorIndex4 = Utility.PropertyGet(dialog.l0, "MM_CTLCLRNGCI4", 4);
      // Hands the stored bands to the colour editor. Its StateChanged event re-runs validation, so
      // the OK button follows edits made there.
      dialog.LevelingColors.Execute(dialog.master, colorssettings, LevelingColorsControl.Modes.Distance);
      dialog.LevelingColors.StateChanged += dialog.LevelingColors_StateChanged;
      // Stays empty unless exactly one surface was selected. Only the surface-mode branches
      // iterate it.
      gTriangles triangles = new gTriangles(); // Samples from surface
      vdSelection selection = dialog.master.Selection;
      int n = selection.Count;
      int points = 0;
      vdPolyface surface = null;
      bool multisurface = false;
      string s;
      // Scans the selection. The first three live inserts with an MM_PNT property become P1, P2
      // and P3 in selection order, and further ones are ignored. Live polyfaces are counted as
      // surface candidates.
      for (int i = 0; i < n; i++)
      {
        vdFigure f = selection[i];
        if (!f.Deleted && f is vdInsert && ((vdInsert)f).XProperties.FindName("MM_PNT") != null)
        { // Sample point
          gPoint p = ((vdInsert)f).InsertionPoint;
          if (points == 0)
          {
            dialog.P1N.Text = Utility.NumberFormat(dialog.master, p.y, Utility.NumberUnit.m);
            dialog.P1E.Text = Utility.NumberFormat(dialog.master, p.x, Utility.NumberUnit.m);
            dialog.P1Z.Text = Utility.NumberFormat(dialog.master, p.z, Utility.NumberUnit.m);
            dialog.Height.Text = dialog.P1Z.Text;
            // Each text is also copied into Tag, which Escape in Value_KeyDown brings back.
            dialog.P1N.Tag = dialog.P1N.Text;
            dialog.P1E.Tag = dialog.P1E.Text;
            dialog.P1Z.Tag = dialog.P1Z.Text;
            dialog.Height.Tag = dialog.Height.Text;
            points++;
          }
          else if (points == 1)
          {
            dialog.P2N.Text = Utility.NumberFormat(dialog.master, p.y, Utility.NumberUnit.m);
            dialog.P2E.Text = Utility.NumberFormat(dialog.master, p.x, Utility.NumberUnit.m);
            dialog.P2Z.Text = Utility.NumberFormat(dialog.master, p.z, Utility.NumberUnit.m);
            dialog.P2N.Tag = dialog.P2N.Text;
            dialog.P2E.Tag = dialog.P2E.Text;
            dialog.P2Z.Tag = dialog.P2Z.Text;
            points++;
          }
          else if (points == 2)
          {
            dialog.P3N.Text = Utility.NumberFormat(dialog.master, p.y, Utility.NumberUnit.m);
            dialog.P3E.Text = Utility.NumberFormat(dialog.master, p.x, Utility.NumberUnit.m);
            dialog.P3Z.Text = Utility.NumberFormat(dialog.master, p.z, Utility.NumberUnit.m);
            dialog.P3N.Tag = dialog.P3N.Text;
            dialog.P3E.Tag = dialog.P3E.Text;
            dialog.P3Z.Tag = dialog.P3Z.Text;
            points++;
          }
        }
        else if (!f.Deleted && f is vdPolyface)
        { // Maybe surface
          if (surface == null)
          { // First surface
            surface = f as vdPolyface;
          }
          else
          { // Second surface
            multisurface = true;
          }
        }
        // Once a second surface and three points are known, nothing further can change the
        // outcome, so the scan stops early.
        if (multisurface && points > 2) break;
      }
      // Expand triangle surface
      dialog.surface = (!multisurface && surface != null);
      // Expands the single polyface into separate triangles, which the distance and heat map code
      // later search point by point.
      if (dialog.surface) triangles = surface.GetTriangles();
      // Initial states
      dialog.PlaneSurface.Checked = dialog.surface;
      dialog.PlaneSurface.Enabled = dialog.surface;
      dialog.PlanePoints.Checked = (!dialog.surface && points > 2);
      dialog.PlanePoints.Enabled = true;
      dialog.PlaneHeight.Checked = (!dialog.PlaneSurface.Checked && !dialog.PlanePoints.Checked);
      dialog.PlaneHeight.Enabled = true;
      s = "Valitun maastomallin pintakolmiointi ";
      // The surface button text tells whether none or several surfaces were selected.
      dialog.PlaneSurface.Text = dialog.surface ? s : (multisurface ? s + "(Useita valittuna)" : s + "(Ei valittuja)");
      dialog.DrawLines.Checked = false; // Ei oletusarvoinen
      dialog.DrawPlane.Checked = true;
      dialog.FillPlane.Checked = false; // Ei oletusarvoinen
      dialog.Heatmap.Checked = false; // Ei oletusarvoinen
      // Point boxes that the selection did not fill start at 0. Three zero points fail the plane
      // check, so in three-point mode the OK button stays off until real points are given.
      if (points < 1)
      { // Initialize coordinates
        dialog.P1N.Text = Utility.NumberFormat(dialog.master, 0, Utility.NumberUnit.m);
        dialog.P1E.Text = Utility.NumberFormat(dialog.master, 0, Utility.NumberUnit.m);
        dialog.P1Z.Text = Utility.NumberFormat(dialog.master, 0, Utility.NumberUnit.m);
        dialog.Height.Text = Utility.NumberFormat(dialog.master, 0, Utility.NumberUnit.m);
        dialog.P1N.Tag = dialog.P1N.Text;
        dialog.P1E.Tag = dialog.P1E.Text;
        dialog.P1Z.Tag = dialog.P1Z.Text;
        dialog.Height.Tag = dialog.Height.Text;
      }
      if (points < 2)
      { // Initialize coordinates
        dialog.P2N.Text = Utility.NumberFormat(dialog.master, 0, Utility.NumberUnit.m);
        dialog.P2E.Text = Utility.NumberFormat(dialog.master, 0, Utility.NumberUnit.m);
        dialog.P2Z.Text = Utility.NumberFormat(dialog.master, 0, Utility.NumberUnit.m);
        dialog.P2N.Tag = dialog.P2N.Text;
        dialog.P2E.Tag = dialog.P2E.Text;
        dialog.P2Z.Tag = dialog.P2Z.Text;
      }
      if (points < 3)
      { // Initialize coordinates
        dialog.P3N.Text = Utility.NumberFormat(dialog.master, 0, Utility.NumberUnit.m);
        dialog.P3E.Text = Utility.NumberFormat(dialog.master, 0, Utility.NumberUnit.m);
        dialog.P3Z.Text = Utility.NumberFormat(dialog.master, 0, Utility.NumberUnit.m);
        dialog.P3N.Tag = dialog.P3N.Text;
        dialog.P3E.Tag = dialog.P3E.Text;
        dialog.P3Z.Tag = dialog.P3Z.Text;
      }
      // The full stored path lives in Tag, and Text only shows it shortened to fit the box. All
      // later code reads Tag.
      dialog.ControlFile.Tag = Utility.PropertyGet(dialog.l0, "MM_CTLFILC", "");
      dialog.ControlFile.Text = Utility.EllipsisText((string)dialog.ControlFile.Tag, dialog.ControlFile.Font, dialog.ControlFile.Size);
      // Without a stored format, the general measurement format setting supplies the default.
      dialog.controlformat = PointData.FormatFromValue(Utility.PropertyGet(dialog.l0, "MM_CTLFMTC", Utility.SettingRead("Mittaus", "Muoto", 0)));
      UnknownSurveyPointFormatSettings usg;
      bool simple;
      // Rebuilds the unknown-format settings from their stored string. The simple flag is not used
      // here.
      UnknownSurveyPointFormatSettings.TryGetUnknownSurveyPointFormatSettings(Utility.PropertyGet(dialog.l0, "MM_CTLSTGC", ""), out usg, out simple);
      dialog.controlformatsettings = usg;
      // This replaces the height taken from P1 above, and its Tag that Escape brings back, so the
      // constant height always starts from the stored value (0 when none is stored).
      dialog.Height.Text = Utility.NumberFormat(dialog.master, Utility.PropertyGet(dialog.l0, "MM_LVLHGT", 0.0), Utility.NumberUnit.m);
      dialog.Height.Tag = dialog.Height.Text;
      // Enables the fields of the chosen mode before the first validation.
      dialog.UpdateControls();
      {
        // OK ends the loop. Any other close either runs the pick requested through pick and
        // reopens the form, or, with pick 0, cancels.
        bool done = false;
        while (!done)
        {
          // A null sender checks every box, so the numeric fields and the preview match the boxes
          // again after a pick has changed them.
          dialog.Value_Validating(null, new System.ComponentModel.CancelEventArgs());
          if (dialog.ShowDialog(dialog.master) == DialogResult.OK)
          { // Execute
            done = true;
            result = true;
          }
          else
          { // Cancel
            if (dialog.pick == 1)
            {
              document.Prompt("Pisteen P1 sijainti");
              gPoint p;
              // A cancelled pick leaves the boxes unchanged and the form just reopens. A picked
              // point is converted with User2WorldMatrix before it fills the boxes and their Tags.
              StatusCode status = document.ActionUtility.getUserPoint(out p);
              document.Prompt(null);
              if (status != StatusCode.Cancel)
              {
                p = document.User2WorldMatrix.Transform(p);
                dialog.P1N.Text = Utility.NumberFormat(dialog.master, p.y, Utility.NumberUnit.m);
                dialog.P1E.Text = Utility.NumberFormat(dialog.master, p.x, Utility.NumberUnit.m);
                dialog.P1Z.Text = Utility.NumberFormat(dialog.master, p.z, Utility.NumberUnit.m);
                dialog.P1N.Tag = dialog.P1N.Text;
                dialog.P1E.Tag = dialog.P1E.Text;
                dialog.P1Z.Tag = dialog.P1Z.Text;
              }
            }
            else if (dialog.pick == 2)
            {
              document.Prompt("Pisteen P2 sijainti");
              gPoint p;
              StatusCode status = document.ActionUtility.getUserPoint(out p);
              document.Prompt(null);
              if (status != StatusCode.Cancel)
              {
                p = document.User2WorldMatrix.Transform(p);
                dialog.P2N.Text = Utility.NumberFormat(dialog.master, p.y, Utility.NumberUnit.m);
                dialog.P2E.Text = Utility.NumberFormat(dialog.master, p.x, Utility.NumberUnit.m);
                dialog.P2Z.Text = Utility.NumberFormat(dialog.master, p.z, Utility.NumberUnit.m);
                dialog.P2N.Tag = dialog.P2N.Text;
                dialog.P2E.Tag = dialog.P2E.Text;
                dialog.P2Z.Tag = dialog.P2Z.Text;
              }
            }
            else if (dialog.pick == 3)
            {
              document.Prompt("Pisteen P3 sijainti");
              gPoint p;
              StatusCode status = document.ActionUtility.getUserPoint(out p);
              document.Prompt(null);
              if (status != StatusCode.Cancel)
              {
                p = document.User2WorldMatrix.Transform(p);
                dialog.P3N.Text = Utility.NumberFormat(dialog.master, p.y, Utility.NumberUnit.m);
                dialog.P3E.Text = Utility.NumberFormat(dialog.master, p.x, Utility.NumberUnit.m);
                dialog.P3Z.Text = Utility.NumberFormat(dialog.master, p.z, Utility.NumberUnit.m);
                dialog.P3N.Tag = dialog.P3N.Text;
                dialog.P3E.Tag = dialog.P3E.Text;
                dialog.P3Z.Tag = dialog.P3Z.Text;
              }
            }
            else if (dialog.pick == 4)
            {
              // Only the z of the picked point is used as the constant height.
              document.Prompt("Tason korko");
              gPoint p;
              StatusCode status = document.ActionUtility.getUserPoint(out p);
              document.Prompt(null);
              if (status != StatusCode.Cancel)
              {
                p = document.User2WorldMatrix.Transform(p);
                dialog.Height.Text = Utility.NumberFormat(dialog.master, p.z, Utility.NumberUnit.m);
                dialog.Height.Tag = dialog.Height.Text;
              }
            }
            else if (dialog.pick == 5)
            {
              // Triangle pick: the user clicks a polyface, and the triangle under the click that
              // lies highest supplies all three points.
              document.Prompt("Valittava taso");
              // Get world-to-view-matrix and inverse (for z)
              Matrix worldtoview = document.World2ViewMatrix;
              Matrix viewtoworld = document.View2WorldMatrix;
              vdFigure fig;
              gPoint pt;
              // The triangles are moved into view space before the 2D containment test against pt,
              // so the test follows what is seen on screen.
              if (document.ActionUtility.getUserEntity(out fig, out pt) == StatusCode.Success)
              {
                vdPolyface pfc = fig as vdPolyface;
                if (pfc != null)
                {
                  gTriangles triangles3 = pfc.GetTriangles();
                  bool ans = false;
                  double highest = double.NaN;
                  gPoint hp1 = null;
                  gPoint hp2 = null;
                  gPoint hp3 = null;
                  for (int i = 0; i < triangles3.Count; i++)
                  {
                    gPoint pp1 = new gPoint(triangles3[i].P1);
                    gPoint pp2 = new gPoint(triangles3[i].P2);
                    gPoint pp3 = new gPoint(triangles3[i].P3);
                    // Transform to world view
                    worldtoview.TransformRefPt(ref pp1);
                    worldtoview.TransformRefPt(ref pp2);
                    worldtoview.TransformRefPt(ref pp3);
                    gTriangle triangle = new gTriangle(pp1, pp2, pp3);
                    if (GroundModeling.PointOnTriangle2D(triangle, pt))
                    {
                      double z = triangle.InterpolatePoint(pt);
                      // Where triangles overlap under the click, the largest interpolated view z
                      // wins. The stored corners are the untransformed originals from triangles3,
                      // so P1..P3 stay in drawing coordinates.
                      if (!ans || (z > highest))
                      {
                        highest = z;
                        hp1 = new gPoint(triangles3[i].P1);
                        hp2 = new gPoint(triangles3[i].P2);
                        hp3 = new gPoint(triangles3[i].P3);
                      }
                      ans = true;
                    }
                  }
                  // If the click hits no triangle, the boxes keep their values.
                  if (ans)
                  {
                    dialog.P1N.Text = Utility.NumberFormat(dialog.master, hp1.y, Utility.NumberUnit.m);
                    dialog.P1E.Text = Utility.NumberFormat(dialog.master, hp1.x, Utility.NumberUnit.m);
                    dialog.P1Z.Text = Utility.NumberFormat(dialog.master, hp1.z, Utility.NumberUnit.m);
                    dialog.P1N.Tag = dialog.P1N.Text;
                    dialog.P1E.Tag = dialog.P1E.Text;
                    dialog.P1Z.Tag = dialog.P1Z.Text;
                    dialog.P2N.Text = Utility.NumberFormat(dialog.master, hp2.y, Utility.NumberUnit.m);
                    dialog.P2E.Text = Utility.NumberFormat(dialog.master, hp2.x, Utility.NumberUnit.m);
                    dialog.P2Z.Text = Utility.NumberFormat(dialog.master, hp2.z, Utility.NumberUnit.m);
                    dialog.P2N.Tag = dialog.P2N.Text;
                    dialog.P2E.Tag = dialog.P2E.Text;
                    dialog.P2Z.Tag = dialog.P2Z.Text;
                    dialog.P3N.Text = Utility.NumberFormat(dialog.master, hp3.y, Utility.NumberUnit.m);
                    dialog.P3E.Text = Utility.NumberFormat(dialog.master, hp3.x, Utility.NumberUnit.m);
                    dialog.P3Z.Text = Utility.NumberFormat(dialog.master, hp3.z, Utility.NumberUnit.m);
                    dialog.P3N.Tag = dialog.P3N.Text;
                    dialog.P3E.Tag = dialog.P3E.Text;
                    dialog.P3Z.Tag = dialog.P3Z.Text;
                  }
                }
              }
              document.Prompt(null);
            }
            else
            {
              done = true; // cancel
            }
            // Clearing pick lets Doc_OnDraw show the preview again when the form reopens.
            dialog.pick = 0;
          }
        }
      }
      // The preview is dropped and the hook removed before the drawing is edited, so the preview
      // is not painted over the results.
      dialog.temphatch = null;
      document.Invalidate();
      document.OnDraw -= dialog.Doc_OnDraw;
      if (result)
      { // Execute
        // Deselect all
        Utility.SelectNone(selection);
        // Update drawing
        int undo = Utility.UndoBegin(document);
        int points2 = 0;
        dialog.master.Progress.Wait(true);
        // Reading points
        PointData.Point[] point;
        bool ok;
        string warn;
        // A read failure or an empty file shows a warning and skips all drawing. The settings are
        // still saved and the result stays true.
        ok = PointData.PointsRead(dialog.master, (string)dialog.ControlFile.Tag, dialog.controlformat, dialog.controlformatsettings, out point, out warn);
        ok = ok && point.Length != 0;
        if (!ok)
        {
          MessageBox.Show(dialog.master, "Pistetiedostoa " + (string)dialog.ControlFile.Tag + " ei voitu avata.", "Tarkkeet", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
        if (ok)
        {
          // Converts every file point to drawing coordinates once. pbox collects their extents and
          // ebox the extents the plane outline must cover.
          int np1 = point.Length;
          gPoint[] pps = new gPoint[np1];
          vdLayer layer = null;
          double distance = 0.0;
          // p2, p3 and p4 hold dialog points P1, P2 and P3. This shift in numbering runs through
          // the rest of this method.
          gPoint p2 = null, p3 = null, p4 = null;
          Box pbox = new Box();
          Box ebox = new Box();
          for (int i = 0; i < np1; i++)
          {
            gPoint p5 = PointData.ToDrawingPoint(document, point[i]);
            pps[i] = p5;
            pbox.AddPoint(p5);
          }
          if (dialog.PlanePoints.Checked)
          {
            p2 = new gPoint(dialog.p1e, dialog.p1n, dialog.p1z);
            p3 = new gPoint(dialog.p2e, dialog.p2n, dialog.p2z);
            p4 = new gPoint(dialog.p3e, dialog.p3n, dialog.p3z);
            ebox.AddPoint(p2);
            ebox.AddPoint(p3);
            ebox.AddPoint(p4);
          }
          // psisxy marks a plane whose normal has |z| below 0.001, that is a vertical plane. It
          // can only be true in three-point mode, because pnv is null otherwise.
          Vector pnv = (dialog.PlanePoints.Checked) ? Vector.NormalVector(p2, p3, p4) : null; // Normal vector for plane defined with 3 points
          bool psisxy = pnv != null && Math.Abs(pnv.z) < 0.001; // Does not intersect with xy-plane
          // For each control point, pres becomes its point on the reference and distance the
          // signed offset written on its marker.
          for (int i = 0; i < np1; i++)
          {
            dialog.master.Progress.Percent(Utility.Percent(i, np1));
            gPoint p = pps[i];
            gPoint pres = new gPoint();
            bool ressaf = false;
            if (dialog.PlanePoints.Checked)
            { // Plane from three points
              // Distance is measured along the plane normal, not vertically, and pres is the point
              // moved back along the normal by that distance.
              LevelingDialog.PlaneAndPoint(pnv, p2, p, true, ref pres, ref distance);
              ressaf = true;
            }
            else if (dialog.PlaneHeight.Checked)
            { // Constant height
              // Positive distance means the point lies above the height. For example, z 10.025
              // against a height of 10.000 gives +0.025.
              pres.x = p.x;
              pres.y = p.y;
              pres.z = dialog.height;
              distance = p.z - dialog.height;
              ressaf = true;
            }
            else if (dialog.PlaneSurface.Checked)
            { // Selected surface
              // Where triangles overlap in plan, the one with the smallest absolute vertical
              // distance is kept. A point outside every triangle gets no marker.
              gPoint bpres = null;
              double bdist = double.NaN;
              foreach (gTriangle triangle in triangles)
              {
                if (Globals.PointInTriangle(p, triangle.P1, triangle.P2, triangle.P3))
                {
                  LevelingDialog.PlaneAndPoint(triangle.P1, triangle.P2, triangle.P3, p, false, ref pres, ref distance);
                  ressaf = true;
                  if (bpres == null || Math.Abs(bdist) > Math.Abs(distance))
                  {
                    // A copy is kept so that later PlaneAndPoint calls cannot change the chosen
                    // result.
                    bpres = new gPoint(pres);
                    bdist = distance;
                  }
                }
              }
              if (ressaf)
              {
                pres = new gPoint(bpres);
                distance = bdist;
              }
            }
            // Calculate box
            if ((dialog.PlaneHeight.Checked || dialog.PlanePoints.Checked))
            {
              if (dialog.DrawPlane.Checked || dialog.FillPlane.Checked)
              {
                ebox.AddPoint(pres);
              }
            }
            if (ressaf)
            {
              // Layer
              if (points2 == 0)
              {
                string ln = "_VAAITUS";
                layer = document.Layers.FindName(ln);
                if (layer == null || layer.Deleted)
                {
                  if (layer == null)
                  {
                    layer = document.Layers.Add(ln);
                  }
                  var lr = Program.Defaults.Document.Layers.FindName(ln);
                  layer.Deleted = false;
                  layer.LineType = lr.LineType;
                  layer.LineWeight = lr.LineWeight;
                  layer.PenColor = lr.PenColor;
                }
                if (layer.Frozen)
                {
                  layer.Frozen = false;
                  layer.Update();
                  layer.Invalidate();
                }
                layer.Lock = false;
              }
              // The line runs from the measured point to pres. That is vertical for the height and
              // surface modes and along the normal in three-point mode.
              if (dialog.DrawLines.Checked)
              { // Draw vertical line
                vdLine line = new VectorDraw.Professional.vdFigures.vdLine();
                line.SetUnRegisterDocument(document);
                line.InitializeProperties();
                line.setDocumentDefaults();
                line.StartPoint = p;
                line.EndPoint = pres;
                line.Layer = layer;
                document.ActiveLayOut.Entities.AddItem(line);
                line.Update();
                line.Invalidate();
              }
              // Block
              string bname = "MM_REAL_LEVEL";
              // The point size text is read as a millimetre value and used as the uniform scale of
              // each marker.
              double r = Utility.NumberValue(document, dialog.master.PointSize.Text, Utility.NumberUnit.mm);
              vdBlock bb = document.Blocks.FindName(bname);
              if (bb == null)
              {
                bb = Program.Defaults.Document.Blocks.FindName(bname);
                bb = document.Blocks.InsertCopyOf(bb);
                Utility.PropertySet(bb, "MM_CTL", 1);
              }
              vdInsert ins = new vdInsert();
              ins.SetUnRegisterDocument(document);
              ins.setDocumentDefaults();
              ins.Layer = layer;
              ins.Block = bb;
              ins.CreateDefaultAttributes();
              ins.InsertionPoint = p;
              ins.Xscale = r;
              ins.Yscale = r;
              ins.Zscale = r;
              // Non-negative distances get an explicit plus sign, so an exact hit shows with +.
              string distancetext = Utility.NumberFormat(dialog.master, distance, Utility.NumberUnit.mm);
              if (distance >= 0.0)
              {
                distancetext = "+" + distancetext;
              }
              LevelingDialog.AttribSet(ins, "MM_D", distancetext);
              // Point numbers are written only while the MM_NRSHOW property on layer "0" is 1,
              // which is its default.
              if (Utility.PropertyGet(dialog.l0, "MM_NRSHOW", 1) == 1)
              {
                LevelingDialog.AttribSet(ins, "MM_NR", point[i].Number);
              }
              Utility.PropertySet(ins, "MM_CTL", 1);
              document.ActiveLayOut.Entities.AddItem(ins);
              ins.Update();
              ins.Invalidate();
              points2++;
            }
          }
          // The surface mode draws no outline, because the selected surface is itself the
          // reference.
          if (!dialog.PlaneSurface.Checked)
          {
            if (dialog.DrawPlane.Checked || dialog.FillPlane.Checked)
            { // Draw plane
              gPoints pp2 = new gPoints(); // Polyline points
                                           // Calculate 4 points
              if (!psisxy)
              { // Plane not parallel to xy-plane
                double dy = Math.Abs(ebox.Max.x - ebox.Min.x) * 0.1;
                double dx = Math.Abs(ebox.Max.y - ebox.Min.y) * 0.1;
                if (dialog.PlanePoints.Checked)
                { // Plane from three points
                  gPoint bp = new gPoint(ebox.Min.x - dy, ebox.Min.y - dx, 0);
                  gPoint pres = new gPoint();
                  // Each corner starts at z 0 and takes the plane height straight above or below
                  // it, so the outline lies in the plane.
                  LevelingDialog.PlaneAndPoint(p2, p3, p4, bp, false, ref pres, ref distance);
                  pp2.Add(pres);
                  bp = new gPoint(ebox.Min.x - dy, ebox.Max.y + dx, 0);
                  pres = new gPoint();
                  LevelingDialog.PlaneAndPoint(p2, p3, p4, bp, false, ref pres, ref distance);
                  pp2.Add(pres);
                  bp = new gPoint(ebox.Max.x + dy, ebox.Max.y + dx, 0);
                  pres = new gPoint();
                  LevelingDialog.PlaneAndPoint(p2, p3, p4, bp, false, ref pres, ref distance);
                  pp2.Add(pres);
                  bp = new gPoint(ebox.Max.x + dy, ebox.Min.y - dx, 0);
                  pres = new gPoint();
                  LevelingDialog.PlaneAndPoint(p2, p3, p4, bp, false, ref pres, ref distance);
                  pp2.Add(pres);
                }
                else if (dialog.PlaneHeight.Checked)
                { // Constant height from points
                  pp2.Add(new gPoint(ebox.Min.x - dy, ebox.Min.y - dx, dialog.height));
                  pp2.Add(new gPoint(ebox.Min.x - dy, ebox.Max.y + dx, dialog.height));
                  pp2.Add(new gPoint(ebox.Max.x + dy, ebox.Max.y + dx, dialog.height));
                  pp2.Add(new gPoint(ebox.Max.x + dy, ebox.Min.y - dx, dialog.height));
                }
              }
              else
              { // Plane parallel to xy-plane
                double dz = Math.Abs(ebox.Max.z - ebox.Min.z) * 0.1;
                double bmin = ebox.Min.z - dz;
                double bmax = ebox.Max.z + dz;
                // Calculate extreme points of plane
                gPoint p5 = new VectorDraw.Geometry.gPoint(p2);
                gPoint p6 = new VectorDraw.Geometry.gPoint(p3);
                double d12 = gPoint.Distance2D(p2, p3);
                double d13 = gPoint.Distance2D(p2, p4);
                double d23 = gPoint.Distance2D(p3, p4);
                // Starts with the P1-P2 pair and switches to P1-P3 or P2-P3 when that pair is at
                // least as far apart.
                if (d13 >= d12 && d13 >= d23)
                { // p1, p3 farthest away from each other
                  p6 = new VectorDraw.Geometry.gPoint(p4);
                }
                else if (d23 >= d12 && d23 >= d13)
                { // p2, p3 farthest
                  p5 = new VectorDraw.Geometry.gPoint(p4);
                }
                // Check points
                p5.z = 0;
                p6.z = 0;
                double bdist = Math.Sqrt(ebox.Width * ebox.Width + ebox.Height * ebox.Height);
                // The half-length is 0.55 times the larger of the box diagonal and the pair
                // distance. Example: a 30 by 40 box (diagonal 50) and a pair distance of 20 give
                // 27.5 each way, an outline 55 long.
                bdist = Math.Max(bdist, gPoint.Distance2D(p5, p6)) * 0.55;
                gPoint c = ebox.MidPoint;
                Vector v = new Vector(p5, p6);
                v.Normalize();
                v *= bdist;
                p5 = c - v;
                p6 = c + v;
                // Create plane
                pp2.Add(new gPoint(p5.x, p5.y, bmin));
                pp2.Add(new gPoint(p5.x, p5.y, bmax));
                pp2.Add(new gPoint(p6.x, p6.y, bmax));
                pp2.Add(new gPoint(p6.x, p6.y, bmin));
              }
              // The four corners are closed into a loop used both as the hatch boundary and as the
              // outline.
              if (pp2.Count == 4)
              {
                pp2.makeClosed();
              }
              // The fill is a solid hatch at transparency 64 with no boundary of its own. Undo
              // recording is paused while its properties are set.
              if (dialog.FillPlane.Checked)
              { // Fill plane
                vdPolyline line = new vdPolyline(document, pp2);
                vdCurves vps = new vdCurves();
                vps.AddItem(line);
                vdPolyhatch vph = new vdPolyhatch();
                vph.SetUnRegisterDocument(document);
                vph.setDocumentDefaults();
                document.ActiveLayOut.Entities.AddItem(vph);
                vph.Layer = layer;
                vph.PolyCurves.AddItem(vps);
                document.UndoHistory.PushEnable(false);
                vph.HatchProperties = new VectorDraw.Professional.vdObjects.vdHatchProperties();
                vph.HatchProperties.CopyFrom(document.ActiveHatchProperties);
                vph.HatchProperties.FillMode = VectorDraw.Professional.Constants.VdConstFill.VdFillModeSolid;
                vph.HatchProperties.Solid2dTransparency = 64;
                vph.HatchProperties.DrawBoundary = false;
                vph.HatchProperties.HatchMode = VectorDraw.Render.vdRender.HatchingMethod.CurveToClip;
                document.UndoHistory.PopEnable();
                vph.Update();
                vph.Invalidate();
              }
              if (dialog.DrawPlane.Checked)
              { // Draw plane
                vdPolyline line = new vdPolyline(document, pp2);
                line.SetUnRegisterDocument(document);
                line.setDocumentDefaults();
                document.ActiveLayOut.Entities.AddItem(line);
                line.Layer = layer;
                line.Update();
                line.Invalidate();
              }
            }
          }
          // The heat map colours the distance field: the control points are triangulated with
          // their distances as z, a coloured mesh is built, and it is placed back at the
          // reference.
          if (dialog.Heatmap.Checked)
          { // Create heatmap
            List<double> heights;
            List<Color> colors;
            List<int> palette;
            dialog.LevelingColors.GetHeightsAndColors(out heights, out palette, out colors);
            vdPolyface tpf = null;
            vdPolyface vpf = null;
            // In the plane modes each point is first moved so that its z becomes its signed
            // distance from the reference.
            if (dialog.PlaneHeight.Checked || dialog.PlanePoints.Checked)
            { // Points as source
              gPoints triangulationpoints = new gPoints();
              gPoint zero = new gPoint(0, 0, 0);
              gPoint basepoint = null;
              gPoint rotatepoint = null;
              Matrix transformmatrix = null;
              double[] captesianfitscale;
              // Builds a rigid transform that puts P1 at the origin, P3 on the +x axis at distance
              // |P1P3|, and P2 in the xy plane on the -y side, so that the plane's normal
              // (P2 - P1) x (P3 - P1) becomes +z. After it, the z of each point is its signed
              // distance from the plane, as on the markers. a is the cosine of the angle at P1.
              // Example: |P1P2| = 10 and cos = 0.6 give P2 at (6, -8, 0).
              if (dialog.PlanePoints.Checked)
              { // Transformation from three points to Y-axis with 0 height
                gPoint[] start = new gPoint[3];
                start[0] = p2;
                start[1] = p3;
                start[2] = p4;
                double sl1 = p2.Distance3D(p3);
                double sl2 = p2.Distance3D(p4);
                Vector v12 = new VectorDraw.Geometry.Vector(p3.x - p2.x, p3.y - p2.y, p3.z - p2.z);
                Vector v13 = new VectorDraw.Geometry.Vector(p4.x - p2.x, p4.y - p2.y, p4.z - p2.z);
                double a = v12.Dot(v13) / (sl1 * sl2);
                double x = a * sl1;
                // y is the distance of P2 from the P1-P3 line. It would be 0 for collinear points,
                // which validation rejects by requiring P3 to lie more than 0.001 from the line
                // through P1 and P2.
                double y = Math.Sqrt(sl1 * sl1 - x * x);
                gPoint[] final = new gPoint[3];
                final[0] = new gPoint(0, 0, 0); // p1
                final[1] = new gPoint(x, -y, 0); // p2
                final[2] = new gPoint(sl2, 0, 0); // p3
                // Helmert3DMatrix fits the transform from the three start points to the three
                // final ones. basepoint is subtracted before the matrix and rotatepoint added
                // after it, as the loop below does.
                CoordinateSystems.Helmert3DMatrix(start, final, out basepoint, out rotatepoint, out transformmatrix, out captesianfitscale);
              }
              foreach (gPoint p in pps)
              { // For all points
                gPoint pt = new gPoint(p);
                if (dialog.PlaneHeight.Checked)
                { // Height from plane
                  // Constant height: the distance is simply z minus the height.
                  pt.z -= dialog.height;
                }
                else if (dialog.PlanePoints.Checked)
                { // Transformation from three points to Y-axis with 0 height
                  pt -= basepoint;
                  transformmatrix.TransformRefPt(ref pt);
                  pt += rotatepoint;
                }
                triangulationpoints.Add(pt);
              }
              // The mesh is triangulated in distance space, so its colours follow the distance
              // bands.
              tpf = GroundModeling.Triangulation(triangulationpoints);
              if (dialog.HeatmapGrid.Checked)
              { // Triangles/grid
                // The grid cell size is 1/200 of the larger mesh extent, so a 100 m wide area
                // gives 0.5 m cells.
                double b = Math.Max(tpf.BoundingBox.Height, tpf.BoundingBox.Width) / 200.0;
                vpf = GroundVisual.CreateGrid(dialog.master, tpf, b, heights, colors);
              }
              else
              { // Coloring
                // Colour-key shifting applies only in constant-height mode. There the gradient
                // keys are raised by the height to match the vertices, which are lifted by the
                // same height below.
                bool slide = dialog.PlaneHeight.Checked && dialog.HeatmapColorSlide.Checked;
                vpf = GroundVisual.CreateColoring(dialog.master, tpf, heights, palette, colors, slide);
                if (slide)
                { // Shift colors by plane height
                  ElevatedGradientColors cols2 = new ElevatedGradientColors();
                  foreach (ElevatedGradientColors.vdElevatedGradientColorKeyValuePair pair in vpf.GradientColors)
                  {
                    ElevatedGradientColors.vdElevatedGradientColorKeyValuePair pair2 = new ElevatedGradientColors.vdElevatedGradientColorKeyValuePair();
                    pair2.Key = pair.Key + dialog.height;
                    pair2.Value = pair.Value;
                    cols2.Add(pair2);
                  }
                  vpf.GradientColors = cols2;
                }
              }
              // Inverting the matrix lets the same offsets undo the forward transform: subtract
              // rotatepoint, apply the inverse, then add basepoint.
              if (transformmatrix != null)
              {
                transformmatrix.Invert();
              }
              // Transform triangle vertexes
              gPoints tpp = new gPoints();
              foreach (gPoint p in vpf.VertexList)
              {
                gPoint pt = new gPoint(p);
                // Flat mode drops the distance relief before the vertices are restored. The map
                // then lies at the reference height or in the three-point plane.
                if (dialog.HeatmapFlat.Checked)
                { // Remove height
                  pt.z = 0;
                }
                if (dialog.PlaneHeight.Checked)
                { // Height from plane
                  pt.z += dialog.height;
                }
                else if (dialog.PlanePoints.Checked)
                { // Transformation from three points to Y-axis with 0 height
                  pt -= rotatepoint;
                  transformmatrix.TransformRefPt(ref pt);
                  pt += basepoint;
                }
                tpp.Add(pt);
              }
              vpf.VertexList = tpp;
              vpf.Update();
            }
            else if (dialog.PlaneSurface.Checked)
            { // Surface as source
              // Surface mode triangulates the control points as measured. Each grid cell is then
              // coloured by the vertical distance of its centre from the selected surface.
              gPoints tripoints = new gPoints();
              foreach (gPoint p in pps)
              { // Check all points
                foreach (gTriangle triangle in triangles)
                { // Check all triangles
                  if (Globals.PointInTriangle(p, triangle.P1, triangle.P2, triangle.P3))
                  {
                    tripoints.Add(new gPoint(p));
                    break;
                  }
                }
              }
              tpf = GroundModeling.Triangulation(new gPoints(pps));
              double b = Math.Max(tpf.BoundingBox.Height, tpf.BoundingBox.Width) / 200.0;
              vpf = GroundVisual.CreateGrid(dialog.master, tpf, b, null, null);
              Int32Array faces = new Int32Array(); // Faces on the surface
              // FaceList holds five entries per face: four vertex numbers, which count from 1 and
              // may be negative, and a colour. Math.Abs(...) - 1 turns each number into a
              // VertexList index.
              for (int k = 0; k < vpf.FaceList.Count - 4; k += 5)
              { // Color each grid face by its distance from the surface
                int i1 = Math.Abs(vpf.FaceList[k]) - 1;
                int i2 = Math.Abs(vpf.FaceList[k + 1]) - 1;
                int i3 = Math.Abs(vpf.FaceList[k + 2]) - 1;
                int i4 = Math.Abs(vpf.FaceList[k + 3]) - 1;
                gPoint q1 = vpf.VertexList[i1];
                gPoint q2 = vpf.VertexList[i2];
                gPoint q3 = vpf.VertexList[i3];
                gPoint q4 = vpf.VertexList[i4];
                // The cell centre is the midpoint of one diagonal, with z the mean of the four
                // corners.
                gPoint mid = gPoint.MidPoint(q1, q3);
                mid.z = (q1.z + q2.z + q3.z + q4.z) / 4.0;
                bool found = false;
                gPoint mres = new gPoint();
                double mdist = double.NaN;
                foreach (gTriangle triangle in triangles)
                {
                  if (Globals.PointInTriangle(mid, triangle.P1, triangle.P2, triangle.P3))
                  {
                    double tdist = double.NaN;
                    // The non-short-circuit | calls PlaneAndPoint for every containing triangle,
                    // and the smallest absolute distance among them is kept.
                    found = LevelingDialog.PlaneAndPoint(triangle.P1, triangle.P2, triangle.P3, mid, false, ref mres, ref tdist) | found;
                    if (found && double.IsNaN(mdist))
                    {
                      mdist = tdist;
                    }
                    else if (found && Math.Abs(tdist) < Math.Abs(mdist))
                    {
                      mdist = tdist;
                    }
                  }
                }
                // Cells with no triangle under their centre keep colour index 6 but are dropped
                // below.
                int color = 6;
                if (found && !double.IsNaN(mdist))
                {
                  // Banded colouring takes the first limit the distance does not exceed, else the
                  // last palette entry. Example: with limits -0.02, 0, 0.02, a distance of 0.01
                  // gives palette[2], and 0.05 exceeds all limits and also gets the last entry.
                  if (!dialog.HeatmapColorSlide.Checked)
                  { // Palette color by height limits
                    color = palette[palette.Count - 1];
                    for (int c = 0; c < palette.Count; c++)
                    {
                      if (mdist <= heights[c])
                      {
                        color = palette[c];
                        break;
                      }
                    }
                  }
                  else
                  { // Gradient color
                    // With colour slide, the distance is mapped onto the gradient and snapped to
                    // the nearest palette index, because a face stores a colour index.
                    Color gradient = GroundVisual.GradientColor(heights.ToArray(), colors.ToArray(), mdist);
                    color = GroundVisual.GetNearestPaletteIndex(dialog.master, gradient);
                  }
                }
                vpf.FaceList[k + 4] = color;
                // Only cells over the surface are kept. ClearUnusedVerticies then removes vertices
                // that no kept face uses.
                if (found)
                {
                  faces.AddItem(vpf.FaceList[k]);
                  faces.AddItem(vpf.FaceList[k + 1]);
                  faces.AddItem(vpf.FaceList[k + 2]);
                  faces.AddItem(vpf.FaceList[k + 3]);
                  faces.AddItem(vpf.FaceList[k + 4]);
                }
              }
              vpf.FaceList = faces;
              vpf.ClearUnusedVerticies();
              vpf.Update();
            }
            // An empty mesh is not added to the drawing.
            if (vpf != null && vpf.FaceList != null && vpf.FaceList.Count > 0)
            { // Add to drawing
              vdLayer lr = Utility.LayerEnsure(document, "_VÄRITYS");
              lr.PenColor.AlphaBlending = 255;
              vpf.Layer = lr;
              document.ActiveLayOut.Entities.Add(vpf);
              document.Invalidate();
              // The legend is created with the progress wait turned off, and the wait is turned on
              // again afterwards.
              if (dialog.HeatmapLegend.Enabled && dialog.HeatmapLegend.Checked)
              {
                dialog.master.Progress.Wait(false);
                LevelingColorsControl.CreateLegendBlock(dialog.master, (heights.ToArray()), colors.ToArray(), dialog.HeatmapColorSlide.Enabled && dialog.HeatmapColorSlide.Checked);
                dialog.master.Progress.Wait(true);
              }
            }
          }
        }
        // Settings are stored even when the point file failed, so the next run starts from these
        // choices.
        Utility.PropertySet(dialog.l0, "MM_CTLFILC", (string)dialog.ControlFile.Tag);
        Utility.PropertySet(dialog.l0, "MM_CTLFMTC", (int)dialog.controlformat);
        // A missing settings object is stored as an empty string.
        // TryGetUnknownSurveyPointFormatSettings receives that string on the next run.
        Utility.PropertySet(dialog.l0, "MM_CTLSTGC", dialog.controlformatsettings != null ? dialog.controlformatsettings.GetSettingsValueString() : "");
        Utility.PropertySet(dialog.l0, "MM_LVLHGT", dialog.height);
        colorssettings = dialog.LevelingColors.GetSettings();
        dialog.ColoringPropertiesSet(colorssettings);
        dialog.master.Progress.Wait(false);
        dialog.master.Progress.Percent(0);
        Utility.UndoEnd(document, false, undo);
        // points2 counts only points that got a marker, so points outside a selected surface are
        // left out.
        MessageBox.Show(dialog.master, "Tarkelaskettu " + points2.ToString() + " mittapistettä.", "Tasovaaitus", MessageBoxButtons.OK, MessageBoxIcon.Information);
      }
      dialog.Dispose();
      return result;
    }

    /// <summary>
    /// With the colour control as sender, no text box can fail the check, so only the colour
    /// editor's own state can cancel. The OK button then follows its edits.
    /// </summary>
    private void LevelingColors_StateChanged(string obj)
    {
      this.Value_Validating(this.LevelingColors, new System.ComponentModel.CancelEventArgs());
    }

    /// <summary>
    /// Sets an attribute by tag when the block defines it, and silently ignores a missing tag.
    /// Invalidating before and after the change repaints both the old and the new text.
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
    /// Shared validator for all text boxes, the colour control and Execute. It always re-parses all
    /// ten boxes into the numeric fields, but only a failure of the sender counts toward e.Cancel,
    /// or of every box when sender is null. Only the sender's text is reformatted and stored in Tag
    /// as the Escape value.
    /// </summary>
    private void Value_Validating(object sender, System.ComponentModel.CancelEventArgs e)
    {
      // Control
      Control control = sender as Control;
      // Document
      vdDocument document = this.master.Document;
      e.Cancel = false;
      // Height
      bool ok = Utility.NumberValidate(document, this.Height.Text, out this.height, double.NaN, Utility.NumberUnit.m, false);
      if (sender == null || sender == this.Height)
      {
        e.Cancel = e.Cancel || !ok;
      }
      // Set text
      if (ok && sender == this.Height)
      {
        this.Height.Text = Utility.NumberFormat(this.master, this.height, Utility.NumberUnit.m);
        this.Height.Tag = this.Height.Text;
      }
      // P1N
      ok = Utility.NumberValidate(document, this.P1N.Text, out this.p1n, double.NaN, Utility.NumberUnit.m, false);
      if (sender == null || sender == this.P1N)
      {
        e.Cancel = e.Cancel || !ok;
      }
      if (ok && sender == this.P1N)
      {
        this.P1N.Text = Utility.NumberFormat(this.master, this.p1n, Utility.NumberUnit.m);
        this.P1N.Tag = this.P1N.Text;
      }
      // P1E
      ok = Utility.NumberValidate(document, this.P1E.Text, out this.p1e, double.NaN, Utility.NumberUnit.m, false);
      if (sender == null || sender == this.P1E)
      {
        e.Cancel = e.Cancel || !ok;
      }
      if (ok && sender == this.P1E)
      {
        this.P1E.Text = Utility.NumberFormat(this.master, this.p1e, Utility.NumberUnit.m);
        this.P1E.Tag = this.P1E.Text;
      }
      // P1Z
      ok = Utility.NumberValidate(document, this.P1Z.Text, out this.p1z, double.NaN, Utility.NumberUnit.m, false);
      if (sender == null || sender == this.P1Z)
      {
        e.Cancel = e.Cancel || !ok;
      }
      if (ok && sender == this.P1Z)
      {
        this.P1Z.Text = Utility.NumberFormat(this.master, this.p1z, Utility.NumberUnit.m);
        this.P1Z.Tag = this.P1Z.Text;
      }
      // P2N
      ok = Utility.NumberValidate(document, this.P2N.Text, out this.p2n, double.NaN, Utility.NumberUnit.m, false);
      if (sender == null || sender == this.P2N)
      {
        e.Cancel = e.Cancel || !ok;
      }
      if (ok && sender == this.P2N)
      {
        this.P2N.Text = Utility.NumberFormat(this.master, this.p2n, Utility.NumberUnit.m);
        this.P2N.Tag = this.P2N.Text;
      }
      // P2E
      ok = Utility.NumberValidate(document, this.P2E.Text, out this.p2e, double.NaN, Utility.NumberUnit.m, false);
      if (sender == null || sender == this.P2E)
      {
        e.Cancel = e.Cancel || !ok;
      }
      if (ok && sender == this.P2E)
      {
        this.P2E.Text = Utility.NumberFormat(this.master, this.p2e, Utility.NumberUnit.m);
        this.P2E.Tag = this.P2E.Text;
      }
      // P2Z
      ok = Utility.NumberValidate(document, this.P2Z.Text, out this.p2z, double.NaN, Utility.NumberUnit.m, false);
      if (sender == null || sender == this.P2Z)
      {
        e.Cancel = e.Cancel || !ok;
      }
      if (ok && sender == this.P2Z)
      {
        this.P2Z.Text = Utility.NumberFormat(this.master, this.p2z, Utility.NumberUnit.m);
        this.P2Z.Tag = this.P2Z.Text;
      }
      // P3N
      ok = Utility.NumberValidate(document, this.P3N.Text, out this.p3n, double.NaN, Utility.NumberUnit.m, false);
      if (sender == null || sender == this.P3N)
      {
        e.Cancel = e.Cancel || !ok;
      }
      if (ok && sender == this.P3N)
      {
        this.P3N.Text = Utility.NumberFormat(this.master, this.p3n, Utility.NumberUnit.m);
        this.P3N.Tag = this.P3N.Text;
      }
      // P3E
      ok = Utility.NumberValidate(document, this.P3E.Text, out this.p3e, double.NaN, Utility.NumberUnit.m, false);
      if (sender == null || sender == this.P3E)
      {
        e.Cancel = e.Cancel || !ok;
      }
      if (ok && sender == this.P3E)
      {
        this.P3E.Text = Utility.NumberFormat(this.master, this.p3e, Utility.NumberUnit.m);
        this.P3E.Tag = this.P3E.Text;
      }
      // P3Z
      ok = Utility.NumberValidate(document, this.P3Z.Text, out this.p3z, double.NaN, Utility.NumberUnit.m, false);
      if (sender == null || sender == this.P3Z)
      {
        e.Cancel = e.Cancel || !ok;
      }
      if (ok && sender == this.P3Z)
      {
        this.P3Z.Text = Utility.NumberFormat(this.master, this.p3z, Utility.NumberUnit.m);
        this.P3Z.Tag = this.P3Z.Text;
      }
      // Plane defined by points
      gPoint p1 = new gPoint(this.p1e, this.p1n, this.p1z);
      gPoint p2 = new gPoint(this.p2e, this.p2n, this.p2z);
      gPoint p3 = new gPoint(this.p3e, this.p3n, this.p3z);
      double planetolerance = 0.001;
      ok = !p1.AreEqual(p2, planetolerance) && p3.DistanceFromLine(p1, p2) > planetolerance; // same points or colinear
      if (ok && this.PlanePoints.Checked)
      {
        // The preview is a disc in the plane, centred on the triangle centre, with a radius 1.5
        // times the farthest corner distance. Example: corners 10 from the centre give a radius of
        // 15.
        gTriangle triangle = new gTriangle(p1, p2, p3);
        gPoint pc = triangle.CenterPoint();
        double d1 = pc.Distance3D(p1);
        double d2 = pc.Distance3D(p2);
        double d3 = pc.Distance3D(p3);
        double dm = Math.Max(Math.Max(d1, d2), d3);
        Vector v1 = new Vector(pc, p1);
        Vector v2 = new Vector(pc, p2);
        Vector v12 = new Vector(v1);
        // v1 × v2 is perpendicular to both spokes from the centre. As the extrusion vector it
        // tilts the circle into the plane.
        v12.Cross(v2);
        Vector v123 = new Vector(v12);
        v12.Cross(v1);
        v12.Normalize();
        vdCircle c = new vdCircle();
        c.Center = pc;
        c.Radius = dm * 1.5;
        c.ExtrusionVector = v123;
        c.Update();
        mmCircle3D c3d = vdGeometry.ToMmCircle3D(c);
        // The circle is sampled at 20 points to form the hatch boundary.
        List<mmPoint3D> cp = c3d.GetSamplePoints(20);
        gPoints pp = vdGeometry.FromMmPoint3DList(cp);
        vdPolyline line = new vdPolyline(document, pp);
        vdCurves vps = new vdCurves();
        vps.AddItem(line);
        this.temphatch = new vdPolyhatch(document);
        this.temphatch.PolyCurves.AddItem(vps);
        this.temphatch.PenColor.ByColorIndex = true;
        this.temphatch.PenColor.ColorIndex = 8;
        this.temphatch.HatchProperties = new VectorDraw.Professional.vdObjects.vdHatchProperties();
        this.temphatch.HatchProperties.CopyFrom(document.ActiveHatchProperties);
        this.temphatch.HatchProperties.FillMode = VectorDraw.Professional.Constants.VdConstFill.VdFillModeSolid;
        this.temphatch.HatchProperties.Solid2dTransparency = 128;
        this.temphatch.HatchProperties.DrawBoundary = false;
        this.temphatch.HatchProperties.HatchMode = VectorDraw.Render.vdRender.HatchingMethod.CurveToClip;
        document.Invalidate();
      }
      else
      {
        this.temphatch = null;
      }
      // Heatmap colors
      this.LevelingColors.Enabled = this.Heatmap.Checked && !e.Cancel;
      e.Cancel = e.Cancel || !this.LevelingColors.ValidatingOK;
      // OK
      this.OKButton.Enabled = ((this.PlanePoints.Checked && ok) || this.PlaneSurface.Checked || this.PlaneHeight.Checked)
        && !Utility.StringEmpty((string)this.ControlFile.Tag)
        && (this.LevelingColors.Enabled ? this.LevelingColors.ValuesOK : true);
      // Only a text box takes the focus back (a bad colour value also cancels when a button
      // asks).
      if (e.Cancel && sender is TextBox)
      {
        (sender as TextBox).Focus();
        (sender as TextBox).SelectAll();
        Utility.Beep();
      }
    }

    private void Value_PreviewKeyDown(object sender, System.Windows.Forms.PreviewKeyDownEventArgs e)
    {
      // Marking Return and Escape as input keys keeps them in the text box. Value_KeyDown then
      // sees them instead of the form's accept and cancel buttons.
      if (e.KeyCode == Keys.Return ||
        e.KeyCode == Keys.Escape)
      {
        e.IsInputKey = true;
      }
    }

    private void Value_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {
      Control control = sender as Control;
      // Return validates the box in place. SuppressKeyPress stops any further handling of the key.
      if (e.KeyCode == Keys.Return)
      {
        this.Value_Validating(sender, new System.ComponentModel.CancelEventArgs(false));
        e.SuppressKeyPress = true;
      }
      else if (e.KeyCode == Keys.Escape)
      {
        // Escape brings back the last accepted text from Tag and validates it again, which also
        // refreshes the preview.
        control.Text = control.Tag as string;
        e.SuppressKeyPress = true;
        this.Value_Validating(sender, new System.ComponentModel.CancelEventArgs());
      }
    }

    /// <summary>
    /// Validates the focused control before a button acts. When a text box fails, the caller
    /// returns and the toggle or pick is not done. With no focused control it reports success.
    /// </summary>
    private bool CheckValidation()
    {
      if (this.ActiveControl != null)
      {
        var e = new System.ComponentModel.CancelEventArgs();
        this.Value_Validating(this.ActiveControl, e);
        return !e.Cancel;
      }
      else
      {
        return true;
      }
    }

    /// <summary>
    /// The toggle buttons have AutoCheck off, so each click handler flips Checked itself, and only
    /// after validation passes.
    /// </summary>
    private void DrawPlane_Click(object sender, System.EventArgs e)
    {
      if (!this.CheckValidation()) return;
      this.DrawPlane.Checked = !this.DrawPlane.Checked;
    }

    private void FillPlane_Click(object sender, System.EventArgs e)
    {
      if (!this.CheckValidation()) return;
      this.FillPlane.Checked = !this.FillPlane.Checked;
    }

    private void DrawLines_Click(object sender, System.EventArgs e)
    {
      if (!this.CheckValidation()) return;
      this.DrawLines.Checked = !this.DrawLines.Checked;
    }

    /// <summary>
    /// The second validation after UpdateControls recomputes the colour editor state and the OK
    /// button for the new heat map setting.
    /// </summary>
    private void Heatmap_Click(object sender, System.EventArgs e)
    {
      if (!this.CheckValidation()) return;
      this.Heatmap.Checked = !this.Heatmap.Checked;
      this.UpdateControls();
      this.CheckValidation();
    }

    /// <summary>
    /// The grid choice decides whether colour slide is available in three-point mode.
    /// </summary>
    private void HeatmapGrid_Click(object sender, System.EventArgs e)
    {
      if (!this.CheckValidation()) return;
      this.HeatmapGrid.Checked = !this.HeatmapGrid.Checked;
      this.UpdateControls();
    }

    private void HeatmapColorSlide_Click(object sender, System.EventArgs e)
    {
      if (!this.CheckValidation()) return;
      this.HeatmapColorSlide.Checked = !this.HeatmapColorSlide.Checked;
      this.UpdateControls();
    }

    private void HeatmapFlat_Click(object sender, System.EventArgs e)
    {
      if (!this.CheckValidation()) return;
      this.HeatmapFlat.Checked = !this.HeatmapFlat.Checked;
      this.UpdateControls();
    }

    private void HeatmapLegend_Click(object sender, EventArgs e)
    {
      if (!this.CheckValidation()) return;
      this.HeatmapLegend.Checked = !this.HeatmapLegend.Checked;
      this.UpdateControls();
    }

    /// <summary>
    /// The three reference buttons act as a radio group: the clicked one is checked and the other
    /// two cleared. A full validation then rebuilds or removes the preview.
    /// </summary>
    private void Plane_Click(object sender, System.EventArgs e)
    {
      if (!this.CheckValidation()) return;
      this.PlaneSurface.Checked = (sender == this.PlaneSurface);
      this.PlanePoints.Checked = (sender == this.PlanePoints);
      this.PlaneHeight.Checked = (sender == this.PlaneHeight);
      this.UpdateControls();
      this.Value_Validating(null, new System.ComponentModel.CancelEventArgs());
    }

    /// <summary>
    /// Enables only the inputs of the current reference mode, and turns off outline drawing in
    /// surface mode.
    /// </summary>
    private void UpdateControls()
    {
      this.Height.Enabled = this.PlaneHeight.Checked;
      this.HeightPick.Enabled = this.PlaneHeight.Checked;
      this.TrianglePick.Enabled = this.PlanePoints.Checked;
      this.P1Pick.Enabled = this.PlanePoints.Checked;
      this.P1N.Enabled = this.PlanePoints.Checked;
      this.P1E.Enabled = this.PlanePoints.Checked;
      this.P1Z.Enabled = this.PlanePoints.Checked;
      this.P2Pick.Enabled = this.PlanePoints.Checked;
      this.P2N.Enabled = this.PlanePoints.Checked;
      this.P2E.Enabled = this.PlanePoints.Checked;
      this.P2Z.Enabled = this.PlanePoints.Checked;
      this.P3Pick.Enabled = this.PlanePoints.Checked;
      this.P3N.Enabled = this.PlanePoints.Checked;
      this.P3E.Enabled = this.PlanePoints.Checked;
      this.P3Z.Enabled = this.PlanePoints.Checked;
      this.FlipPlane.Enabled = this.PlanePoints.Checked;
      this.DrawLines.Enabled = true;
      this.DrawPlane.Enabled = !this.PlaneSurface.Checked;
      this.FillPlane.Enabled = !this.PlaneSurface.Checked;
      this.Heatmap.Enabled = true;
      this.LevelingColors.Enabled = this.Heatmap.Checked;
      // The surface heat map is always a grid, so the grid and flat choices are off in surface
      // mode.
      this.HeatmapGrid.Enabled = this.Heatmap.Checked && !this.PlaneSurface.Checked;
      // In three-point mode, colour slide is available only together with the grid.
      this.HeatmapColorSlide.Enabled = this.Heatmap.Checked && (!this.PlanePoints.Checked || (this.PlanePoints.Checked && this.HeatmapGrid.Enabled && this.HeatmapGrid.Checked));
      this.HeatmapFlat.Enabled = this.Heatmap.Checked && !this.PlaneSurface.Checked;
      this.HeatmapLegend.Enabled = this.Heatmap.Checked;
    }

    /// <summary>
    /// Swaps P1 and P3, together with their Tags, reversing the order of the three points. For the
    /// heat map, the Helmert setup places P2 on the -y side of P1→P3, so this order decides which
    /// side of the plane counts as positive.
    /// </summary>
    private void FlipPlane_Click(object sender, System.EventArgs e)
    {
      if (!this.CheckValidation()) return;
      var s = this.P1N.Text;
      var t = this.P1E.Text;
      var u = this.P1Z.Text;
      this.P1N.Text = this.P3N.Text;
      this.P1E.Text = this.P3E.Text;
      this.P1Z.Text = this.P3Z.Text;
      this.P3N.Text = s;
      this.P3E.Text = t;
      this.P3Z.Text = u;
      this.P1N.Tag = this.P1N.Text;
      this.P1E.Tag = this.P1E.Text;
      this.P1Z.Tag = this.P1Z.Text;
      this.P3N.Tag = this.P3N.Text;
      this.P3E.Tag = this.P3E.Text;
      this.P3Z.Tag = this.P3Z.Text;
      this.Value_Validating(null, new System.ComponentModel.CancelEventArgs());
    }

    /// <summary>
    /// Each pick button stores a code and closes the form. The modal result is then not OK, so the
    /// Execute loop performs the pick and shows the form again.
    /// </summary>
    private void P1Pick_Click(object sender, EventArgs e)
    {
      if (!this.CheckValidation()) return;
      this.pick = 1;
      this.Close();
    }

    private void P2Pick_Click(object sender, EventArgs e)
    {
      if (!this.CheckValidation()) return;
      this.pick = 2;
      this.Close();
    }

    private void P3Pick_Click(object sender, EventArgs e)
    {
      if (!this.CheckValidation()) return;
      this.pick = 3;
      this.Close();
    }

    private void HeightPick_Click(object sender, EventArgs e)
    {
      if (!this.CheckValidation()) return;
      this.pick = 4;
      this.Close();
    }

    /// <summary>
    /// Code 5 asks Execute for a polyface triangle that fills all three points at once.
    /// </summary>
    private void TrianglePick_Click(object sender, EventArgs e)
    {
      if (!this.CheckValidation()) return;
      this.pick = 5;
      this.Close();
    }

    /// <summary>
    /// Chooses the control point file. The filter lists the built-in formats in
    /// GetDefaultFormatOrder order, then any user formats, and FilterIndex counts from 1.
    /// </summary>
    private void Open_Click(object sender, System.EventArgs e)
    {
      if (!this.CheckValidation()) return;
      TextBox text = this.ControlFile;
      OpenFileDialog dialog = new OpenFileDialog();
      dialog.Title = "Tarkepisteet";
      List<PointData.Formats> formatorder = PointData.GetDefaultFormatOrder(true);
      string filter = PointData.GetPointFilter(formatorder);
      List<string> userformats;
      string config;
      PointData.ReadUserFormats(out userformats, out config);
      if (!string.IsNullOrEmpty(config))
      {
        filter += config;
      }
      dialog.Filter = filter;
      // The preselected filter follows the general measurement format setting. An undefined value
      // falls back to 0, and a format missing from the list falls back to the first filter.
      int f = Utility.SettingRead("Mittaus", "Muoto", 0);
      if (!Enum.IsDefined(typeof(PointData.Formats), f)) f = 0;
      PointData.Formats format = (PointData.Formats)f;
      int index = formatorder.IndexOf(format);
      dialog.FilterIndex = (index == -1) ? 1 : index + 1;
      dialog.FileName = (string)text.Tag;
      bool ok = dialog.ShowDialog() == DialogResult.OK;
      if (ok)
      {
        string name = dialog.FileName;
        int filterindex = dialog.FilterIndex;
        // Indexes past the built-in list select user formats. Example: with 6 built-in formats,
        // filter 8 gives user format index 1, the second one.
        if (filterindex <= formatorder.Count)
        {
          format = formatorder[filterindex - 1];
        }
        else
        {
          format = PointData.Formats.User;
        }
        int userformatindex = -1;
        if (format == PointData.Formats.User)
        {
          userformatindex = filterindex - formatorder.Count - 1;
        }
        string userformat = format == PointData.Formats.User ? userformats[userformatindex] : null;
        bool simple;
        UnknownSurveyPointFormatSettings usg = PointData.GetUnknownPointFormatSettings(this.master, format, name, userformat, out simple);
        bool[] flags;
        // Known formats are accepted directly, while unknown and user formats need settings that
        // pass IsValid. A rejected file leaves the previous choice unchanged.
        ok = (format != PointData.Formats.Unknown && format != PointData.Formats.User) || (usg != null && usg.IsValid(out flags));
        if (ok)
        {
          text.Tag = dialog.FileName;
          text.Text = Utility.EllipsisText(dialog.FileName, text.Font, this.ControlFile.ClientSize);
          this.controlformat = format;
          this.controlformatsettings = usg;
        }
      }
      dialog.Dispose();
      // Revalidates so that the OK button reflects the new file path.
      this.CheckValidation();
    }

    /// <summary>
    /// OKButton has no DialogResult of its own. A click, or Enter through AcceptButton, closes the
    /// form only after the focused field validates.
    /// </summary>
    private void OKButton_Click(object sender, EventArgs e)
    {
      if (this.CheckValidation())
      {
        this.DialogResult = DialogResult.OK;
        this.Close();
      }
    }

    // This method computes the height of a plane defined with three points at a specified location
    private static bool PlaneAndPoint(gPoint planept1, gPoint planept2, gPoint planept3, gPoint point, bool ortho, ref gPoint resultpt, ref double distance)
    {
      Vector planenormal = new Vector();
      if (Vector.NormalVector(planept1, planept2, planept3, ref planenormal))
      {
        bool zIsZero = Math.Abs(planenormal.z) < 0.001;
        if (ortho)
        { // Ortho
          return LevelingDialog.PlaneAndPoint(planenormal, planept1, point, true, ref resultpt, ref distance);
        }
        else if (!zIsZero)
        {
          double intheight = Globals.InterpolatePointInTriangle(point.Point2d, planept1, planept2, planept3);
          distance = point.z - intheight;
          resultpt = new gPoint(point.Point2d, intheight);
          return true;
        }
      }
      return false;
    }

    // This method computes the height of a plane defined with a normal vector and point at a specified location
    private static bool PlaneAndPoint(Vector planenormal, gPoint planept, gPoint point, bool ortho, ref gPoint resultpt, ref double distance)
    {
      if (ortho)
      { // Ortho
        distance = (new Vector(point)).Dot(planenormal) - (new Vector(planept)).Dot(planenormal);
        resultpt = point - (gPoint)(planenormal * distance);
        return true;
      }
      return false;
    }

    /// <summary>
    /// Writes the colour bands back under the same property names Execute reads at start.
    /// </summary>
    private void ColoringPropertiesSet(LevelingColorsControl.Settings settings)
    {
      Utility.PropertySet(l0, "MM_CTLCLRNGH0", settings.ColorHeight0);
      Utility.PropertySet(l0, "MM_CTLCLRNGH1", settings.ColorHeight1);
      Utility.PropertySet(l0, "MM_CTLCLRNGH2", settings.ColorHeight2);
      Utility.PropertySet(l0, "MM_CTLCLRNGH3", settings.ColorHeight3);
      Utility.PropertySet(l0, "MM_CTLCLRNGH4", settings.ColorHeight4);
      Utility.PropertySet(l0, "MM_CTLCLRNGHON0", settings.ColorOn0);
      Utility.PropertySet(l0, "MM_CTLCLRNGHON1", settings.ColorOn1);
      Utility.PropertySet(l0, "MM_CTLCLRNGHON2", settings.ColorOn2);
      Utility.PropertySet(l0, "MM_CTLCLRNGHON3", settings.ColorOn3);
      Utility.PropertySet(l0, "MM_CTLCLRNGHON4", settings.ColorOn4);
      Utility.PropertySet(l0, "MM_CTLCLRNGCI0", settings.ColorIndex0);
      Utility.PropertySet(l0, "MM_CTLCLRNGCI1", settings.ColorIndex1);
      Utility.PropertySet(l0, "MM_CTLCLRNGCI2", settings.ColorIndex2);
      Utility.PropertySet(l0, "MM_CTLCLRNGCI3", settings.ColorIndex3);
      Utility.PropertySet(l0, "MM_CTLCLRNGCI4", settings.ColorIndex4);
    }

    /// <summary>
    /// Paints the plane preview into each document redraw while the form is open and no pick is in
    /// progress.
    /// </summary>
    private void Doc_OnDraw(object sender, vdRender render, ref bool cancel)
    {
      if (this.pick == 0 && this.temphatch != null && render != null)
      {
        this.temphatch.Draw(render);
      }
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        this.components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Designer layout with three groups: reference plane, control file and marking options, each
    /// built from a table panel. The numeric boxes share the Value_* handlers, the toggle buttons
    /// leave checking to their click handlers, and the close button is the CancelButton with result
    /// Cancel.
    /// </summary>
    private void InitializeComponent()
    {
      System.Windows.Forms.GroupBox MM_ControlGroup;
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LevelingDialog));
      this.ControlPanel = new System.Windows.Forms.TableLayoutPanel();
      this.ControlOpen = new mm.ToolButton();
      this.ControlFile = new System.Windows.Forms.TextBox();
      this.ControlLabelButton = new mm.ToolButton();
      System.Windows.Forms.GroupBox MM_PlaneGroup;
      this.PlanePanel = new System.Windows.Forms.TableLayoutPanel();
      this.TrianglePick = new mm.ToolButton();
      this.HeightPick = new mm.ToolButton();
      this.P3Z = new System.Windows.Forms.TextBox();
      this.P3E = new System.Windows.Forms.TextBox();
      this.PlanePoints = new mm.ToolButton();
      this.P3N = new System.Windows.Forms.TextBox();
      this.P2Z = new System.Windows.Forms.TextBox();
      this.P1Z = new System.Windows.Forms.TextBox();
      this.P3Pick = new mm.ToolButton();
      this.P2Pick = new mm.ToolButton();
      this.P3Label = new System.Windows.Forms.Label();
      this.P3NLabel = new System.Windows.Forms.Label();
      this.P2ZLabel = new System.Windows.Forms.Label();
      this.P1Label = new System.Windows.Forms.Label();
      this.P1NLabel = new System.Windows.Forms.Label();
      this.P1N = new System.Windows.Forms.TextBox();
      this.P2Label = new System.Windows.Forms.Label();
      this.P2NLabel = new System.Windows.Forms.Label();
      this.P2N = new System.Windows.Forms.TextBox();
      this.P1Pick = new mm.ToolButton();
      this.P2E = new System.Windows.Forms.TextBox();
      this.P1ELabel = new System.Windows.Forms.Label();
      this.P1E = new System.Windows.Forms.TextBox();
      this.P2ELabel = new System.Windows.Forms.Label();
      this.P3ELabel = new System.Windows.Forms.Label();
      this.P3ZLabel = new System.Windows.Forms.Label();
      this.FlipPlane = new mm.ToolButton();
      this.P1ZLabel = new System.Windows.Forms.Label();
      this.PlaneHeight = new mm.ToolButton();
      this.HeightLabel = new System.Windows.Forms.Label();
      this.Height = new System.Windows.Forms.TextBox();
      this.PlaneSurface = new mm.ToolButton();
      System.Windows.Forms.GroupBox MM_DrawGroup;
      this.DrawPanel = new System.Windows.Forms.TableLayoutPanel();
      this.HeatmapLegend = new mm.ToolButton();
      this.FillPlane = new mm.ToolButton();
      this.DrawPlane = new mm.ToolButton();
      this.DrawLines = new mm.ToolButton();
      this.Heatmap = new mm.ToolButton();
      this.LevelingColors = new mm.LevelingColorsControl();
      this.HeatmapGrid = new mm.ToolButton();
      this.HeatmapColorSlide = new mm.ToolButton();
      this.HeatmapFlat = new mm.ToolButton();
      this.CloseButton = new System.Windows.Forms.Button();
      this.OKButton = new System.Windows.Forms.Button();
      MM_ControlGroup = new System.Windows.Forms.GroupBox();
      MM_PlaneGroup = new System.Windows.Forms.GroupBox();
      MM_DrawGroup = new System.Windows.Forms.GroupBox();
      MM_ControlGroup.SuspendLayout();
      this.ControlPanel.SuspendLayout();
      MM_PlaneGroup.SuspendLayout();
      this.PlanePanel.SuspendLayout();
      MM_DrawGroup.SuspendLayout();
      this.DrawPanel.SuspendLayout();
      this.SuspendLayout();
      // 
      // MM_ControlGroup
      // 
      MM_ControlGroup.Controls.Add(this.ControlPanel);
      MM_ControlGroup.ForeColor = System.Drawing.SystemColors.GrayText;
      MM_ControlGroup.Location = new System.Drawing.Point(16, 237);
      MM_ControlGroup.Name = "ControlGroup";
      MM_ControlGroup.Size = new System.Drawing.Size(468, 53);
      MM_ControlGroup.TabIndex = 27;
      MM_ControlGroup.TabStop = false;
      MM_ControlGroup.Text = "Tarkepisteet";
      // 
      // ControlPanel
      // 
      this.ControlPanel.ColumnCount = 7;
      this.ControlPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
      this.ControlPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 1F));
      this.ControlPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 92F));
      this.ControlPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 179F));
      this.ControlPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 1F));
      this.ControlPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 77F));
      this.ControlPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 5F));
      this.ControlPanel.Controls.Add(this.ControlOpen, 5, 0);
      this.ControlPanel.Controls.Add(this.ControlFile, 2, 0);
      this.ControlPanel.Controls.Add(this.ControlLabelButton, 0, 0);
      this.ControlPanel.Location = new System.Drawing.Point(9, 20);
      this.ControlPanel.Name = "ControlPanel";
      this.ControlPanel.RowCount = 2;
      this.ControlPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
      this.ControlPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
      this.ControlPanel.Size = new System.Drawing.Size(455, 30);
      this.ControlPanel.TabIndex = 32;
      // 
      // ControlOpen
      // 
      this.ControlOpen.Appearance = System.Windows.Forms.Appearance.Button;
      this.ControlOpen.AutoCheck = false;
      this.ControlOpen.Dock = System.Windows.Forms.DockStyle.Fill;
      this.ControlOpen.FlatAppearance.BorderSize = 0;
      this.ControlOpen.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
      this.ControlOpen.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
      this.ControlOpen.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(220)))), ((int)(((byte)(240)))));
      this.ControlOpen.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.ControlOpen.ForeColor = System.Drawing.SystemColors.ControlText;
      this.ControlOpen.Image = ((System.Drawing.Image)(resources.GetObject("ControlOpen.Image")));
      this.ControlOpen.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.ControlOpen.Location = new System.Drawing.Point(373, 0);
      this.ControlOpen.Margin = new System.Windows.Forms.Padding(0);
      this.ControlOpen.Name = "ControlOpen";
      this.ControlOpen.Size = new System.Drawing.Size(77, 23);
      this.ControlOpen.TabIndex = 16;
      this.ControlOpen.TabStop = false;
      this.ControlOpen.Text = "      Avaa…";
      this.ControlOpen.Click += new System.EventHandler(this.Open_Click);
      // 
      // ControlFile
      // 
      this.ControlPanel.SetColumnSpan(this.ControlFile, 2);
      this.ControlFile.Dock = System.Windows.Forms.DockStyle.Fill;
      this.ControlFile.Location = new System.Drawing.Point(101, 0);
      this.ControlFile.Margin = new System.Windows.Forms.Padding(0);
      this.ControlFile.MinimumSize = new System.Drawing.Size(4, 21);
      this.ControlFile.Name = "ControlFile";
      this.ControlFile.ReadOnly = true;
      this.ControlFile.Size = new System.Drawing.Size(271, 23);
      this.ControlFile.TabIndex = 15;
      this.ControlFile.WordWrap = false;
      // 
      // ControlLabelButton
      // 
      this.ControlLabelButton.Appearance = System.Windows.Forms.Appearance.Button;
      this.ControlLabelButton.AutoCheck = false;
      this.ControlLabelButton.Dock = System.Windows.Forms.DockStyle.Fill;
      this.ControlLabelButton.Enabled = false;
      this.ControlLabelButton.FlatAppearance.BorderSize = 0;
      this.ControlLabelButton.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
      this.ControlLabelButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
      this.ControlLabelButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(220)))), ((int)(((byte)(240)))));
      this.ControlLabelButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.ControlLabelButton.ForeColor = System.Drawing.SystemColors.GrayText;
      this.ControlLabelButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.ControlLabelButton.Location = new System.Drawing.Point(0, 0);
      this.ControlLabelButton.Margin = new System.Windows.Forms.Padding(0);
      this.ControlLabelButton.Name = "ControlLabelButton";
      this.ControlLabelButton.Size = new System.Drawing.Size(100, 23);
      this.ControlLabelButton.TabIndex = 31;
      this.ControlLabelButton.TabStop = false;
      this.ControlLabelButton.Text = "Tuo tiedostosta";
      // 
      // MM_PlaneGroup
      // 
      MM_PlaneGroup.Controls.Add(this.PlanePanel);
      MM_PlaneGroup.ForeColor = System.Drawing.SystemColors.GrayText;
      MM_PlaneGroup.Location = new System.Drawing.Point(16, 13);
      MM_PlaneGroup.Name = "PlaneGroup";
      MM_PlaneGroup.Size = new System.Drawing.Size(468, 217);
      MM_PlaneGroup.TabIndex = 127;
      MM_PlaneGroup.TabStop = false;
      MM_PlaneGroup.Text = "Vertailutaso";
      // 
      // PlanePanel
      // 
      this.PlanePanel.ColumnCount = 10;
      this.PlanePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
      this.PlanePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 21F));
      this.PlanePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 99F));
      this.PlanePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
      this.PlanePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 21F));
      this.PlanePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 99F));
      this.PlanePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
      this.PlanePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 21F));
      this.PlanePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 99F));
      this.PlanePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 6F));
      this.PlanePanel.Controls.Add(this.TrianglePick, 6, 2);
      this.PlanePanel.Controls.Add(this.HeightPick, 6, 0);
      this.PlanePanel.Controls.Add(this.P3Z, 8, 8);
      this.PlanePanel.Controls.Add(this.P3E, 8, 6);
      this.PlanePanel.Controls.Add(this.PlanePoints, 0, 2);
      this.PlanePanel.Controls.Add(this.P3N, 8, 4);
      this.PlanePanel.Controls.Add(this.P2Z, 5, 8);
      this.PlanePanel.Controls.Add(this.P1Z, 2, 8);
      this.PlanePanel.Controls.Add(this.P3Pick, 6, 6);
      this.PlanePanel.Controls.Add(this.P2Pick, 3, 6);
      this.PlanePanel.Controls.Add(this.P3Label, 6, 4);
      this.PlanePanel.Controls.Add(this.P3NLabel, 7, 4);
      this.PlanePanel.Controls.Add(this.P2ZLabel, 4, 8);
      this.PlanePanel.Controls.Add(this.P1Label, 0, 4);
      this.PlanePanel.Controls.Add(this.P1NLabel, 1, 4);
      this.PlanePanel.Controls.Add(this.P1N, 2, 4);
      this.PlanePanel.Controls.Add(this.P2Label, 3, 4);
      this.PlanePanel.Controls.Add(this.P2NLabel, 4, 4);
      this.PlanePanel.Controls.Add(this.P2N, 5, 4);
      this.PlanePanel.Controls.Add(this.P1Pick, 0, 6);
      this.PlanePanel.Controls.Add(this.P2E, 5, 6);
      this.PlanePanel.Controls.Add(this.P1ELabel, 1, 6);
      this.PlanePanel.Controls.Add(this.P1E, 2, 6);
      this.PlanePanel.Controls.Add(this.P2ELabel, 4, 6);
      this.PlanePanel.Controls.Add(this.P3ELabel, 7, 6);
      this.PlanePanel.Controls.Add(this.P3ZLabel, 7, 8);
      this.PlanePanel.Controls.Add(this.FlipPlane, 7, 10);
      this.PlanePanel.Controls.Add(this.P1ZLabel, 0, 8);
      this.PlanePanel.Controls.Add(this.PlaneHeight, 0, 0);
      this.PlanePanel.Controls.Add(this.HeightLabel, 3, 0);
      this.PlanePanel.Controls.Add(this.Height, 5, 0);
      this.PlanePanel.Controls.Add(this.PlaneSurface, 0, 12);
      this.PlanePanel.Location = new System.Drawing.Point(9, 20);
      this.PlanePanel.Margin = new System.Windows.Forms.Padding(22);
      this.PlanePanel.Name = "PlanePanel";
      this.PlanePanel.RowCount = 14;
      this.PlanePanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
      this.PlanePanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
      this.PlanePanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
      this.PlanePanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 3F));
      this.PlanePanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
      this.PlanePanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 2F));
      this.PlanePanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
      this.PlanePanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 2F));
      this.PlanePanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
      this.PlanePanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 2F));
      this.PlanePanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
      this.PlanePanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
      this.PlanePanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
      this.PlanePanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
      this.PlanePanel.Size = new System.Drawing.Size(455, 192);
      this.PlanePanel.TabIndex = 28;
      // 
      // TrianglePick
      // 
      this.TrianglePick.Appearance = System.Windows.Forms.Appearance.Button;
      this.TrianglePick.AutoCheck = false;
      this.TrianglePick.FlatAppearance.BorderSize = 0;
      this.TrianglePick.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
      this.TrianglePick.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
      this.TrianglePick.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(220)))), ((int)(((byte)(240)))));
      this.TrianglePick.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.TrianglePick.Image = global::mm.Properties.Resources.Select;
      this.TrianglePick.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.TrianglePick.Location = new System.Drawing.Point(300, 31);
      this.TrianglePick.Margin = new System.Windows.Forms.Padding(0);
      this.TrianglePick.Name = "TrianglePick";
      this.TrianglePick.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
      this.TrianglePick.Size = new System.Drawing.Size(30, 23);
      this.TrianglePick.TabIndex = 130;
      this.TrianglePick.TabStop = false;
      this.TrianglePick.Click += new System.EventHandler(this.TrianglePick_Click);
      // 
      // HeightPick
      // 
      this.HeightPick.Appearance = System.Windows.Forms.Appearance.Button;
      this.HeightPick.AutoCheck = false;
      this.HeightPick.Dock = System.Windows.Forms.DockStyle.Fill;
      this.HeightPick.FlatAppearance.BorderSize = 0;
      this.HeightPick.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
      this.HeightPick.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
      this.HeightPick.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(220)))), ((int)(((byte)(240)))));
      this.HeightPick.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.HeightPick.Image = global::mm.Properties.Resources.Select;
      this.HeightPick.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.HeightPick.Location = new System.Drawing.Point(300, 0);
      this.HeightPick.Margin = new System.Windows.Forms.Padding(0);
      this.HeightPick.Name = "HeightPick";
      this.HeightPick.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
      this.HeightPick.Size = new System.Drawing.Size(30, 23);
      this.HeightPick.TabIndex = 129;
      this.HeightPick.TabStop = false;
      this.HeightPick.Click += new System.EventHandler(this.HeightPick_Click);
      // 
      // P3Z
      // 
      this.P3Z.Dock = System.Windows.Forms.DockStyle.Fill;
      this.P3Z.Location = new System.Drawing.Point(351, 107);
      this.P3Z.Margin = new System.Windows.Forms.Padding(0);
      this.P3Z.MinimumSize = new System.Drawing.Size(4, 21);
      this.P3Z.Name = "P3Z";
      this.P3Z.Size = new System.Drawing.Size(99, 23);
      this.P3Z.TabIndex = 12;
      this.P3Z.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.P3Z.WordWrap = false;
      this.P3Z.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Value_KeyDown);
      this.P3Z.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.Value_PreviewKeyDown);
      this.P3Z.Validating += new System.ComponentModel.CancelEventHandler(this.Value_Validating);
      // 
      // P3E
      // 
      this.P3E.Dock = System.Windows.Forms.DockStyle.Fill;
      this.P3E.Location = new System.Drawing.Point(351, 82);
      this.P3E.Margin = new System.Windows.Forms.Padding(0);
      this.P3E.MinimumSize = new System.Drawing.Size(4, 21);
      this.P3E.Name = "P3E";
      this.P3E.Size = new System.Drawing.Size(99, 23);
      this.P3E.TabIndex = 11;
      this.P3E.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.P3E.WordWrap = false;
      this.P3E.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Value_KeyDown);
      this.P3E.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.Value_PreviewKeyDown);
      this.P3E.Validating += new System.ComponentModel.CancelEventHandler(this.Value_Validating);
      // 
      // PlanePoints
      // 
      this.PlanePoints.Appearance = System.Windows.Forms.Appearance.Button;
      this.PlanePoints.AutoCheck = false;
      this.PlanePanel.SetColumnSpan(this.PlanePoints, 5);
      this.PlanePoints.Dock = System.Windows.Forms.DockStyle.Fill;
      this.PlanePoints.FlatAppearance.BorderSize = 0;
      this.PlanePoints.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
      this.PlanePoints.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
      this.PlanePoints.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(220)))), ((int)(((byte)(240)))));
      this.PlanePoints.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.PlanePoints.ForeColor = System.Drawing.SystemColors.ControlText;
      this.PlanePoints.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.PlanePoints.Location = new System.Drawing.Point(0, 31);
      this.PlanePoints.Margin = new System.Windows.Forms.Padding(0);
      this.PlanePoints.Name = "PlanePoints";
      this.PlanePoints.Size = new System.Drawing.Size(201, 23);
      this.PlanePoints.TabIndex = 123;
      this.PlanePoints.TabStop = false;
      this.PlanePoints.Text = "Kolmen pisteen kautta kulkeva taso";
      this.PlanePoints.UseVisualStyleBackColor = true;
      this.PlanePoints.Click += new System.EventHandler(this.Plane_Click);
      // 
      // P3N
      // 
      this.P3N.Dock = System.Windows.Forms.DockStyle.Fill;
      this.P3N.Location = new System.Drawing.Point(351, 57);
      this.P3N.Margin = new System.Windows.Forms.Padding(0);
      this.P3N.MinimumSize = new System.Drawing.Size(4, 21);
      this.P3N.Name = "P3N";
      this.P3N.Size = new System.Drawing.Size(99, 23);
      this.P3N.TabIndex = 10;
      this.P3N.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.P3N.WordWrap = false;
      this.P3N.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Value_KeyDown);
      this.P3N.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.Value_PreviewKeyDown);
      this.P3N.Validating += new System.ComponentModel.CancelEventHandler(this.Value_Validating);
      // 
      // P2Z
      // 
      this.P2Z.Dock = System.Windows.Forms.DockStyle.Fill;
      this.P2Z.Location = new System.Drawing.Point(201, 107);
      this.P2Z.Margin = new System.Windows.Forms.Padding(0);
      this.P2Z.MinimumSize = new System.Drawing.Size(4, 21);
      this.P2Z.Name = "P2Z";
      this.P2Z.Size = new System.Drawing.Size(99, 23);
      this.P2Z.TabIndex = 9;
      this.P2Z.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.P2Z.WordWrap = false;
      this.P2Z.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Value_KeyDown);
      this.P2Z.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.Value_PreviewKeyDown);
      this.P2Z.Validating += new System.ComponentModel.CancelEventHandler(this.Value_Validating);
      // 
      // P1Z
      // 
      this.P1Z.Dock = System.Windows.Forms.DockStyle.Fill;
      this.P1Z.Location = new System.Drawing.Point(51, 107);
      this.P1Z.Margin = new System.Windows.Forms.Padding(0);
      this.P1Z.MinimumSize = new System.Drawing.Size(4, 21);
      this.P1Z.Name = "P1Z";
      this.P1Z.Size = new System.Drawing.Size(99, 23);
      this.P1Z.TabIndex = 6;
      this.P1Z.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.P1Z.WordWrap = false;
      this.P1Z.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Value_KeyDown);
      this.P1Z.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.Value_PreviewKeyDown);
      this.P1Z.Validating += new System.ComponentModel.CancelEventHandler(this.Value_Validating);
      // 
      // P3Pick
      // 
      this.P3Pick.Appearance = System.Windows.Forms.Appearance.Button;
      this.P3Pick.AutoCheck = false;
      this.P3Pick.Dock = System.Windows.Forms.DockStyle.Fill;
      this.P3Pick.FlatAppearance.BorderSize = 0;
      this.P3Pick.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
      this.P3Pick.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
      this.P3Pick.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(220)))), ((int)(((byte)(240)))));
      this.P3Pick.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.P3Pick.Image = global::mm.Properties.Resources.Select;
      this.P3Pick.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.P3Pick.Location = new System.Drawing.Point(300, 82);
      this.P3Pick.Margin = new System.Windows.Forms.Padding(0);
      this.P3Pick.Name = "P3Pick";
      this.P3Pick.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
      this.P3Pick.Size = new System.Drawing.Size(30, 23);
      this.P3Pick.TabIndex = 29;
      this.P3Pick.TabStop = false;
      this.P3Pick.Click += new System.EventHandler(this.P3Pick_Click);
      // 
      // P2Pick
      // 
      this.P2Pick.Appearance = System.Windows.Forms.Appearance.Button;
      this.P2Pick.AutoCheck = false;
      this.P2Pick.Dock = System.Windows.Forms.DockStyle.Fill;
      this.P2Pick.FlatAppearance.BorderSize = 0;
      this.P2Pick.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
      this.P2Pick.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
      this.P2Pick.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(220)))), ((int)(((byte)(240)))));
      this.P2Pick.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.P2Pick.Image = global::mm.Properties.Resources.Select;
      this.P2Pick.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.P2Pick.Location = new System.Drawing.Point(150, 82);
      this.P2Pick.Margin = new System.Windows.Forms.Padding(0);
      this.P2Pick.Name = "P2Pick";
      this.P2Pick.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
      this.P2Pick.Size = new System.Drawing.Size(30, 23);
      this.P2Pick.TabIndex = 29;
      this.P2Pick.TabStop = false;
      this.P2Pick.Click += new System.EventHandler(this.P2Pick_Click);
      // 
      // P3Label
      // 
      this.P3Label.AutoSize = true;
      this.P3Label.Dock = System.Windows.Forms.DockStyle.Fill;
      this.P3Label.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.P3Label.ForeColor = System.Drawing.SystemColors.GrayText;
      this.P3Label.Location = new System.Drawing.Point(300, 57);
      this.P3Label.Margin = new System.Windows.Forms.Padding(0);
      this.P3Label.Name = "P3Label";
      this.P3Label.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
      this.P3Label.Size = new System.Drawing.Size(30, 23);
      this.P3Label.TabIndex = 29;
      this.P3Label.Text = "P3";
      this.P3Label.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // P3NLabel
      // 
      this.P3NLabel.AutoSize = true;
      this.P3NLabel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.P3NLabel.ForeColor = System.Drawing.SystemColors.GrayText;
      this.P3NLabel.Location = new System.Drawing.Point(330, 57);
      this.P3NLabel.Margin = new System.Windows.Forms.Padding(0);
      this.P3NLabel.Name = "P3NLabel";
      this.P3NLabel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
      this.P3NLabel.Size = new System.Drawing.Size(21, 23);
      this.P3NLabel.TabIndex = 30;
      this.P3NLabel.Text = "N";
      this.P3NLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // P2ZLabel
      // 
      this.P2ZLabel.AutoSize = true;
      this.P2ZLabel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.P2ZLabel.ForeColor = System.Drawing.SystemColors.GrayText;
      this.P2ZLabel.Location = new System.Drawing.Point(180, 107);
      this.P2ZLabel.Margin = new System.Windows.Forms.Padding(0);
      this.P2ZLabel.Name = "P2ZLabel";
      this.P2ZLabel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
      this.P2ZLabel.Size = new System.Drawing.Size(21, 23);
      this.P2ZLabel.TabIndex = 29;
      this.P2ZLabel.Text = "Z";
      this.P2ZLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // P1Label
      // 
      this.P1Label.AutoSize = true;
      this.P1Label.Dock = System.Windows.Forms.DockStyle.Fill;
      this.P1Label.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.P1Label.ForeColor = System.Drawing.SystemColors.GrayText;
      this.P1Label.Location = new System.Drawing.Point(0, 57);
      this.P1Label.Margin = new System.Windows.Forms.Padding(0);
      this.P1Label.Name = "P1Label";
      this.P1Label.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
      this.P1Label.Size = new System.Drawing.Size(30, 23);
      this.P1Label.TabIndex = 4;
      this.P1Label.Text = "P1";
      this.P1Label.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // P1NLabel
      // 
      this.P1NLabel.AutoSize = true;
      this.P1NLabel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.P1NLabel.ForeColor = System.Drawing.SystemColors.GrayText;
      this.P1NLabel.Location = new System.Drawing.Point(30, 57);
      this.P1NLabel.Margin = new System.Windows.Forms.Padding(0);
      this.P1NLabel.Name = "P1NLabel";
      this.P1NLabel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
      this.P1NLabel.Size = new System.Drawing.Size(21, 23);
      this.P1NLabel.TabIndex = 4;
      this.P1NLabel.Text = "N";
      this.P1NLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // P1N
      // 
      this.P1N.Dock = System.Windows.Forms.DockStyle.Fill;
      this.P1N.Location = new System.Drawing.Point(51, 57);
      this.P1N.Margin = new System.Windows.Forms.Padding(0);
      this.P1N.MinimumSize = new System.Drawing.Size(4, 21);
      this.P1N.Name = "P1N";
      this.P1N.Size = new System.Drawing.Size(99, 23);
      this.P1N.TabIndex = 4;
      this.P1N.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.P1N.WordWrap = false;
      this.P1N.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Value_KeyDown);
      this.P1N.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.Value_PreviewKeyDown);
      this.P1N.Validating += new System.ComponentModel.CancelEventHandler(this.Value_Validating);
      // 
      // P2Label
      // 
      this.P2Label.AutoSize = true;
      this.P2Label.Dock = System.Windows.Forms.DockStyle.Fill;
      this.P2Label.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.P2Label.ForeColor = System.Drawing.SystemColors.GrayText;
      this.P2Label.Location = new System.Drawing.Point(150, 57);
      this.P2Label.Margin = new System.Windows.Forms.Padding(0);
      this.P2Label.Name = "P2Label";
      this.P2Label.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
      this.P2Label.Size = new System.Drawing.Size(30, 23);
      this.P2Label.TabIndex = 4;
      this.P2Label.Text = "P2";
      this.P2Label.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // P2NLabel
      // 
      this.P2NLabel.AutoSize = true;
      this.P2NLabel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.P2NLabel.ForeColor = System.Drawing.SystemColors.GrayText;
      this.P2NLabel.Location = new System.Drawing.Point(180, 57);
      this.P2NLabel.Margin = new System.Windows.Forms.Padding(0);
      this.P2NLabel.Name = "P2NLabel";
      this.P2NLabel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
      this.P2NLabel.Size = new System.Drawing.Size(21, 23);
      this.P2NLabel.TabIndex = 4;
      this.P2NLabel.Text = "N";
      this.P2NLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // P2N
      // 
      this.P2N.Dock = System.Windows.Forms.DockStyle.Fill;
      this.P2N.Location = new System.Drawing.Point(201, 57);
      this.P2N.Margin = new System.Windows.Forms.Padding(0);
      this.P2N.MinimumSize = new System.Drawing.Size(4, 21);
      this.P2N.Name = "P2N";
      this.P2N.Size = new System.Drawing.Size(99, 23);
      this.P2N.TabIndex = 7;
      this.P2N.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.P2N.WordWrap = false;
      this.P2N.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Value_KeyDown);
      this.P2N.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.Value_PreviewKeyDown);
      this.P2N.Validating += new System.ComponentModel.CancelEventHandler(this.Value_Validating);
      // 
      // P1Pick
      // 
      this.P1Pick.Appearance = System.Windows.Forms.Appearance.Button;
      this.P1Pick.AutoCheck = false;
      this.P1Pick.Dock = System.Windows.Forms.DockStyle.Fill;
      this.P1Pick.FlatAppearance.BorderSize = 0;
      this.P1Pick.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
      this.P1Pick.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
      this.P1Pick.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(220)))), ((int)(((byte)(240)))));
      this.P1Pick.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.P1Pick.Image = global::mm.Properties.Resources.Select;
      this.P1Pick.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.P1Pick.Location = new System.Drawing.Point(0, 82);
      this.P1Pick.Margin = new System.Windows.Forms.Padding(0);
      this.P1Pick.Name = "P1Pick";
      this.P1Pick.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
      this.P1Pick.Size = new System.Drawing.Size(30, 23);
      this.P1Pick.TabIndex = 3;
      this.P1Pick.TabStop = false;
      this.P1Pick.Click += new System.EventHandler(this.P1Pick_Click);
      // 
      // P2E
      // 
      this.P2E.Dock = System.Windows.Forms.DockStyle.Fill;
      this.P2E.Location = new System.Drawing.Point(201, 82);
      this.P2E.Margin = new System.Windows.Forms.Padding(0);
      this.P2E.MinimumSize = new System.Drawing.Size(4, 21);
      this.P2E.Name = "P2E";
      this.P2E.Size = new System.Drawing.Size(99, 23);
      this.P2E.TabIndex = 8;
      this.P2E.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.P2E.WordWrap = false;
      this.P2E.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Value_KeyDown);
      this.P2E.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.Value_PreviewKeyDown);
      this.P2E.Validating += new System.ComponentModel.CancelEventHandler(this.Value_Validating);
      // 
      // P1ELabel
      // 
      this.P1ELabel.AutoSize = true;
      this.P1ELabel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.P1ELabel.ForeColor = System.Drawing.SystemColors.GrayText;
      this.P1ELabel.Location = new System.Drawing.Point(30, 82);
      this.P1ELabel.Margin = new System.Windows.Forms.Padding(0);
      this.P1ELabel.Name = "P1ELabel";
      this.P1ELabel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
      this.P1ELabel.Size = new System.Drawing.Size(21, 23);
      this.P1ELabel.TabIndex = 4;
      this.P1ELabel.Text = "E";
      this.P1ELabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // P1E
      // 
      this.P1E.Dock = System.Windows.Forms.DockStyle.Fill;
      this.P1E.Location = new System.Drawing.Point(51, 82);
      this.P1E.Margin = new System.Windows.Forms.Padding(0);
      this.P1E.MinimumSize = new System.Drawing.Size(4, 21);
      this.P1E.Name = "P1E";
      this.P1E.Size = new System.Drawing.Size(99, 23);
      this.P1E.TabIndex = 5;
      this.P1E.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.P1E.WordWrap = false;
      this.P1E.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Value_KeyDown);
      this.P1E.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.Value_PreviewKeyDown);
      this.P1E.Validating += new System.ComponentModel.CancelEventHandler(this.Value_Validating);
      // 
      // P2ELabel
      // 
      this.P2ELabel.AutoSize = true;
      this.P2ELabel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.P2ELabel.ForeColor = System.Drawing.SystemColors.GrayText;
      this.P2ELabel.Location = new System.Drawing.Point(180, 82);
      this.P2ELabel.Margin = new System.Windows.Forms.Padding(0);
      this.P2ELabel.Name = "P2ELabel";
      this.P2ELabel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
      this.P2ELabel.Size = new System.Drawing.Size(21, 23);
      this.P2ELabel.TabIndex = 4;
      this.P2ELabel.Text = "E";
      this.P2ELabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // P3ELabel
      // 
      this.P3ELabel.AutoSize = true;
      this.P3ELabel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.P3ELabel.ForeColor = System.Drawing.SystemColors.GrayText;
      this.P3ELabel.Location = new System.Drawing.Point(330, 82);
      this.P3ELabel.Margin = new System.Windows.Forms.Padding(0);
      this.P3ELabel.Name = "P3ELabel";
      this.P3ELabel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
      this.P3ELabel.Size = new System.Drawing.Size(21, 23);
      this.P3ELabel.TabIndex = 31;
      this.P3ELabel.Text = "E";
      this.P3ELabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // P3ZLabel
      // 
      this.P3ZLabel.AutoSize = true;
      this.P3ZLabel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.P3ZLabel.ForeColor = System.Drawing.SystemColors.GrayText;
      this.P3ZLabel.Location = new System.Drawing.Point(330, 107);
      this.P3ZLabel.Margin = new System.Windows.Forms.Padding(0);
      this.P3ZLabel.Name = "P3ZLabel";
      this.P3ZLabel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
      this.P3ZLabel.Size = new System.Drawing.Size(21, 23);
      this.P3ZLabel.TabIndex = 32;
      this.P3ZLabel.Text = "Z";
      this.P3ZLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // FlipPlane
      // 
      this.FlipPlane.Appearance = System.Windows.Forms.Appearance.Button;
      this.FlipPlane.AutoCheck = false;
      this.PlanePanel.SetColumnSpan(this.FlipPlane, 2);
      this.FlipPlane.Dock = System.Windows.Forms.DockStyle.Fill;
      this.FlipPlane.FlatAppearance.BorderSize = 0;
      this.FlipPlane.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
      this.FlipPlane.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
      this.FlipPlane.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(220)))), ((int)(((byte)(240)))));
      this.FlipPlane.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.FlipPlane.ForeColor = System.Drawing.SystemColors.ControlText;
      this.FlipPlane.Image = ((System.Drawing.Image)(resources.GetObject("FlipPlane.Image")));
      this.FlipPlane.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.FlipPlane.Location = new System.Drawing.Point(330, 132);
      this.FlipPlane.Margin = new System.Windows.Forms.Padding(0);
      this.FlipPlane.Name = "FlipPlane";
      this.FlipPlane.Size = new System.Drawing.Size(120, 23);
      this.FlipPlane.TabIndex = 126;
      this.FlipPlane.TabStop = false;
      this.FlipPlane.Text = "      Käännä suunta";
      this.FlipPlane.UseVisualStyleBackColor = true;
      this.FlipPlane.Click += new System.EventHandler(this.FlipPlane_Click);
      // 
      // P1ZLabel
      // 
      this.P1ZLabel.AutoSize = true;
      this.PlanePanel.SetColumnSpan(this.P1ZLabel, 2);
      this.P1ZLabel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.P1ZLabel.ForeColor = System.Drawing.SystemColors.GrayText;
      this.P1ZLabel.Location = new System.Drawing.Point(0, 107);
      this.P1ZLabel.Margin = new System.Windows.Forms.Padding(0);
      this.P1ZLabel.Name = "P1ZLabel";
      this.P1ZLabel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
      this.P1ZLabel.Size = new System.Drawing.Size(51, 23);
      this.P1ZLabel.TabIndex = 29;
      this.P1ZLabel.Text = "Z";
      this.P1ZLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // PlaneHeight
      // 
      this.PlaneHeight.Appearance = System.Windows.Forms.Appearance.Button;
      this.PlaneHeight.AutoCheck = false;
      this.PlanePanel.SetColumnSpan(this.PlaneHeight, 3);
      this.PlaneHeight.FlatAppearance.BorderSize = 0;
      this.PlaneHeight.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
      this.PlaneHeight.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
      this.PlaneHeight.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(220)))), ((int)(((byte)(240)))));
      this.PlaneHeight.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.PlaneHeight.ForeColor = System.Drawing.SystemColors.ControlText;
      this.PlaneHeight.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.PlaneHeight.Location = new System.Drawing.Point(0, 0);
      this.PlaneHeight.Margin = new System.Windows.Forms.Padding(0);
      this.PlaneHeight.Name = "PlaneHeight";
      this.PlaneHeight.Size = new System.Drawing.Size(150, 23);
      this.PlaneHeight.TabIndex = 129;
      this.PlaneHeight.TabStop = false;
      this.PlaneHeight.Text = "Vakiokorko";
      this.PlaneHeight.UseVisualStyleBackColor = true;
      this.PlaneHeight.Click += new System.EventHandler(this.Plane_Click);
      // 
      // HeightLabel
      // 
      this.HeightLabel.AutoSize = true;
      this.PlanePanel.SetColumnSpan(this.HeightLabel, 2);
      this.HeightLabel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.HeightLabel.ForeColor = System.Drawing.SystemColors.GrayText;
      this.HeightLabel.Location = new System.Drawing.Point(150, 0);
      this.HeightLabel.Margin = new System.Windows.Forms.Padding(0);
      this.HeightLabel.Name = "HeightLabel";
      this.HeightLabel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
      this.HeightLabel.Size = new System.Drawing.Size(51, 23);
      this.HeightLabel.TabIndex = 30;
      this.HeightLabel.Text = "Korko";
      this.HeightLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // Height
      // 
      this.Height.Dock = System.Windows.Forms.DockStyle.Fill;
      this.Height.Location = new System.Drawing.Point(201, 0);
      this.Height.Margin = new System.Windows.Forms.Padding(0);
      this.Height.MinimumSize = new System.Drawing.Size(4, 21);
      this.Height.Name = "Height";
      this.Height.Size = new System.Drawing.Size(99, 23);
      this.Height.TabIndex = 3;
      this.Height.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.Height.WordWrap = false;
      this.Height.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Value_KeyDown);
      this.Height.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.Value_PreviewKeyDown);
      this.Height.Validating += new System.ComponentModel.CancelEventHandler(this.Value_Validating);
      // 
      // PlaneSurface
      // 
      this.PlaneSurface.Appearance = System.Windows.Forms.Appearance.Button;
      this.PlaneSurface.AutoCheck = false;
      this.PlanePanel.SetColumnSpan(this.PlaneSurface, 7);
      this.PlaneSurface.Dock = System.Windows.Forms.DockStyle.Fill;
      this.PlaneSurface.FlatAppearance.BorderSize = 0;
      this.PlaneSurface.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
      this.PlaneSurface.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
      this.PlaneSurface.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(220)))), ((int)(((byte)(240)))));
      this.PlaneSurface.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.PlaneSurface.ForeColor = System.Drawing.SystemColors.ControlText;
      this.PlaneSurface.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.PlaneSurface.Location = new System.Drawing.Point(0, 163);
      this.PlaneSurface.Margin = new System.Windows.Forms.Padding(0);
      this.PlaneSurface.Name = "PlaneSurface";
      this.PlaneSurface.Size = new System.Drawing.Size(330, 23);
      this.PlaneSurface.TabIndex = 124;
      this.PlaneSurface.TabStop = false;
      this.PlaneSurface.Text = "Valittu pintakolmiointi";
      this.PlaneSurface.UseVisualStyleBackColor = true;
      this.PlaneSurface.Click += new System.EventHandler(this.Plane_Click);
      // 
      // MM_DrawGroup
      // 
      MM_DrawGroup.Controls.Add(this.DrawPanel);
      MM_DrawGroup.ForeColor = System.Drawing.SystemColors.GrayText;
      MM_DrawGroup.Location = new System.Drawing.Point(16, 297);
      MM_DrawGroup.Name = "DrawGroup";
      MM_DrawGroup.Size = new System.Drawing.Size(468, 265);
      MM_DrawGroup.TabIndex = 128;
      MM_DrawGroup.TabStop = false;
      MM_DrawGroup.Text = "Merkintätapa";
      // 
      // DrawPanel
      // 
      this.DrawPanel.ColumnCount = 6;
      this.DrawPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 183F));
      this.DrawPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 1F));
      this.DrawPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 130F));
      this.DrawPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 1F));
      this.DrawPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 135F));
      this.DrawPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 5F));
      this.DrawPanel.Controls.Add(this.HeatmapLegend, 4, 11);
      this.DrawPanel.Controls.Add(this.FillPlane, 4, 0);
      this.DrawPanel.Controls.Add(this.DrawPlane, 2, 0);
      this.DrawPanel.Controls.Add(this.DrawLines, 0, 0);
      this.DrawPanel.Controls.Add(this.Heatmap, 0, 2);
      this.DrawPanel.Controls.Add(this.LevelingColors, 0, 4);
      this.DrawPanel.Controls.Add(this.HeatmapGrid, 4, 5);
      this.DrawPanel.Controls.Add(this.HeatmapColorSlide, 4, 7);
      this.DrawPanel.Controls.Add(this.HeatmapFlat, 4, 9);
      this.DrawPanel.Location = new System.Drawing.Point(9, 20);
      this.DrawPanel.Name = "DrawPanel";
      this.DrawPanel.RowCount = 13;
      this.DrawPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
      this.DrawPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
      this.DrawPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
      this.DrawPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
      this.DrawPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 91F));
      this.DrawPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
      this.DrawPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
      this.DrawPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
      this.DrawPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
      this.DrawPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
      this.DrawPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
      this.DrawPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
      this.DrawPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 4F));
      this.DrawPanel.Size = new System.Drawing.Size(455, 239);
      this.DrawPanel.TabIndex = 32;
      // 
      // HeatmapLegend
      // 
      this.HeatmapLegend.Appearance = System.Windows.Forms.Appearance.Button;
      this.HeatmapLegend.AutoCheck = false;
      this.HeatmapLegend.Dock = System.Windows.Forms.DockStyle.Fill;
      this.HeatmapLegend.FlatAppearance.BorderSize = 0;
      this.HeatmapLegend.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
      this.HeatmapLegend.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
      this.HeatmapLegend.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(220)))), ((int)(((byte)(240)))));
      this.HeatmapLegend.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.HeatmapLegend.ForeColor = System.Drawing.SystemColors.ControlText;
      this.HeatmapLegend.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.HeatmapLegend.Location = new System.Drawing.Point(315, 211);
      this.HeatmapLegend.Margin = new System.Windows.Forms.Padding(0);
      this.HeatmapLegend.Name = "HeatmapLegend";
      this.HeatmapLegend.Size = new System.Drawing.Size(135, 23);
      this.HeatmapLegend.TabIndex = 134;
      this.HeatmapLegend.TabStop = false;
      this.HeatmapLegend.Text = "Väriselite";
      this.HeatmapLegend.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.HeatmapLegend.UseVisualStyleBackColor = true;
      this.HeatmapLegend.Click += new System.EventHandler(this.HeatmapLegend_Click);
      // 
      // FillPlane
      // 
      this.FillPlane.Appearance = System.Windows.Forms.Appearance.Button;
      this.FillPlane.AutoCheck = false;
      this.FillPlane.Dock = System.Windows.Forms.DockStyle.Fill;
      this.FillPlane.FlatAppearance.BorderSize = 0;
      this.FillPlane.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
      this.FillPlane.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
      this.FillPlane.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(220)))), ((int)(((byte)(240)))));
      this.FillPlane.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.FillPlane.ForeColor = System.Drawing.SystemColors.ControlText;
      this.FillPlane.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.FillPlane.Location = new System.Drawing.Point(315, 0);
      this.FillPlane.Margin = new System.Windows.Forms.Padding(0);
      this.FillPlane.Name = "FillPlane";
      this.FillPlane.Size = new System.Drawing.Size(135, 23);
      this.FillPlane.TabIndex = 129;
      this.FillPlane.TabStop = false;
      this.FillPlane.Text = "Täytä tason ääriviivat";
      this.FillPlane.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.FillPlane.UseVisualStyleBackColor = true;
      this.FillPlane.Click += new System.EventHandler(this.FillPlane_Click);
      // 
      // DrawPlane
      // 
      this.DrawPlane.Appearance = System.Windows.Forms.Appearance.Button;
      this.DrawPlane.AutoCheck = false;
      this.DrawPlane.Dock = System.Windows.Forms.DockStyle.Fill;
      this.DrawPlane.FlatAppearance.BorderSize = 0;
      this.DrawPlane.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
      this.DrawPlane.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
      this.DrawPlane.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(220)))), ((int)(((byte)(240)))));
      this.DrawPlane.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.DrawPlane.ForeColor = System.Drawing.SystemColors.ControlText;
      this.DrawPlane.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.DrawPlane.Location = new System.Drawing.Point(184, 0);
      this.DrawPlane.Margin = new System.Windows.Forms.Padding(0);
      this.DrawPlane.Name = "DrawPlane";
      this.DrawPlane.Size = new System.Drawing.Size(130, 23);
      this.DrawPlane.TabIndex = 121;
      this.DrawPlane.TabStop = false;
      this.DrawPlane.Text = "Piirrä tason ääriviivat";
      this.DrawPlane.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.DrawPlane.UseVisualStyleBackColor = true;
      this.DrawPlane.Click += new System.EventHandler(this.DrawPlane_Click);
      // 
      // DrawLines
      // 
      this.DrawLines.Appearance = System.Windows.Forms.Appearance.Button;
      this.DrawLines.AutoCheck = false;
      this.DrawLines.Dock = System.Windows.Forms.DockStyle.Fill;
      this.DrawLines.FlatAppearance.BorderSize = 0;
      this.DrawLines.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
      this.DrawLines.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
      this.DrawLines.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(220)))), ((int)(((byte)(240)))));
      this.DrawLines.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.DrawLines.ForeColor = System.Drawing.SystemColors.ControlText;
      this.DrawLines.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.DrawLines.Location = new System.Drawing.Point(0, 0);
      this.DrawLines.Margin = new System.Windows.Forms.Padding(0);
      this.DrawLines.Name = "DrawLines";
      this.DrawLines.Size = new System.Drawing.Size(183, 23);
      this.DrawLines.TabIndex = 122;
      this.DrawLines.TabStop = false;
      this.DrawLines.Text = "Piirrä etäisyyttä kuvaavat viivat";
      this.DrawLines.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.DrawLines.UseVisualStyleBackColor = true;
      this.DrawLines.Click += new System.EventHandler(this.DrawLines_Click);
      // 
      // Heatmap
      // 
      this.Heatmap.Appearance = System.Windows.Forms.Appearance.Button;
      this.Heatmap.AutoCheck = false;
      this.Heatmap.FlatAppearance.BorderSize = 0;
      this.Heatmap.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
      this.Heatmap.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
      this.Heatmap.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(220)))), ((int)(((byte)(240)))));
      this.Heatmap.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.Heatmap.ForeColor = System.Drawing.SystemColors.ControlText;
      this.Heatmap.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.Heatmap.Location = new System.Drawing.Point(0, 24);
      this.Heatmap.Margin = new System.Windows.Forms.Padding(0);
      this.Heatmap.Name = "Heatmap";
      this.Heatmap.Size = new System.Drawing.Size(159, 23);
      this.Heatmap.TabIndex = 130;
      this.Heatmap.TabStop = false;
      this.Heatmap.Text = "Luo vaaituskartta";
      this.Heatmap.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.Heatmap.UseVisualStyleBackColor = true;
      this.Heatmap.Click += new System.EventHandler(this.Heatmap_Click);
      // 
      // LevelingColors
      // 
      this.DrawPanel.SetColumnSpan(this.LevelingColors, 3);
      this.LevelingColors.Dock = System.Windows.Forms.DockStyle.Fill;
      this.LevelingColors.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.LevelingColors.Location = new System.Drawing.Point(4, 51);
      this.LevelingColors.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
      this.LevelingColors.Mode = mm.LevelingColorsControl.Modes.Height;
      this.LevelingColors.Name = "LevelingColors";
      this.DrawPanel.SetRowSpan(this.LevelingColors, 8);
      this.LevelingColors.Size = new System.Drawing.Size(306, 180);
      this.LevelingColors.TabIndex = 129;
      // 
      // HeatmapGrid
      // 
      this.HeatmapGrid.Appearance = System.Windows.Forms.Appearance.Button;
      this.HeatmapGrid.AutoCheck = false;
      this.HeatmapGrid.Dock = System.Windows.Forms.DockStyle.Fill;
      this.HeatmapGrid.FlatAppearance.BorderSize = 0;
      this.HeatmapGrid.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
      this.HeatmapGrid.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
      this.HeatmapGrid.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(220)))), ((int)(((byte)(240)))));
      this.HeatmapGrid.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.HeatmapGrid.ForeColor = System.Drawing.SystemColors.ControlText;
      this.HeatmapGrid.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.HeatmapGrid.Location = new System.Drawing.Point(315, 139);
      this.HeatmapGrid.Margin = new System.Windows.Forms.Padding(0);
      this.HeatmapGrid.Name = "HeatmapGrid";
      this.HeatmapGrid.Size = new System.Drawing.Size(135, 23);
      this.HeatmapGrid.TabIndex = 131;
      this.HeatmapGrid.TabStop = false;
      this.HeatmapGrid.Text = "Ruudutus";
      this.HeatmapGrid.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.HeatmapGrid.UseVisualStyleBackColor = true;
      this.HeatmapGrid.Click += new System.EventHandler(this.HeatmapGrid_Click);
      // 
      // HeatmapColorSlide
      // 
      this.HeatmapColorSlide.Appearance = System.Windows.Forms.Appearance.Button;
      this.HeatmapColorSlide.AutoCheck = false;
      this.HeatmapColorSlide.Dock = System.Windows.Forms.DockStyle.Fill;
      this.HeatmapColorSlide.FlatAppearance.BorderSize = 0;
      this.HeatmapColorSlide.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
      this.HeatmapColorSlide.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
      this.HeatmapColorSlide.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(220)))), ((int)(((byte)(240)))));
      this.HeatmapColorSlide.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.HeatmapColorSlide.ForeColor = System.Drawing.SystemColors.ControlText;
      this.HeatmapColorSlide.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.HeatmapColorSlide.Location = new System.Drawing.Point(315, 163);
      this.HeatmapColorSlide.Margin = new System.Windows.Forms.Padding(0);
      this.HeatmapColorSlide.Name = "HeatmapColorSlide";
      this.HeatmapColorSlide.Size = new System.Drawing.Size(135, 23);
      this.HeatmapColorSlide.TabIndex = 132;
      this.HeatmapColorSlide.TabStop = false;
      this.HeatmapColorSlide.Text = "Liukuväri";
      this.HeatmapColorSlide.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.HeatmapColorSlide.UseVisualStyleBackColor = true;
      this.HeatmapColorSlide.Click += new System.EventHandler(this.HeatmapColorSlide_Click);
      // 
      // HeatmapFlat
      // 
      this.HeatmapFlat.Appearance = System.Windows.Forms.Appearance.Button;
      this.HeatmapFlat.AutoCheck = false;
      this.HeatmapFlat.Dock = System.Windows.Forms.DockStyle.Fill;
      this.HeatmapFlat.FlatAppearance.BorderSize = 0;
      this.HeatmapFlat.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
      this.HeatmapFlat.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
      this.HeatmapFlat.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(220)))), ((int)(((byte)(240)))));
      this.HeatmapFlat.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.HeatmapFlat.ForeColor = System.Drawing.SystemColors.ControlText;
      this.HeatmapFlat.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.HeatmapFlat.Location = new System.Drawing.Point(315, 187);
      this.HeatmapFlat.Margin = new System.Windows.Forms.Padding(0);
      this.HeatmapFlat.Name = "HeatmapFlat";
      this.HeatmapFlat.Size = new System.Drawing.Size(135, 23);
      this.HeatmapFlat.TabIndex = 133;
      this.HeatmapFlat.TabStop = false;
      this.HeatmapFlat.Text = "Litistys";
      this.HeatmapFlat.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.HeatmapFlat.UseVisualStyleBackColor = true;
      this.HeatmapFlat.Click += new System.EventHandler(this.HeatmapFlat_Click);
      // 
      // CloseButton
      // 
      this.CloseButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.CloseButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.CloseButton.Location = new System.Drawing.Point(407, 576);
      this.CloseButton.Name = "CloseButton";
      this.CloseButton.Size = new System.Drawing.Size(78, 25);
      this.CloseButton.TabIndex = 1;
      this.CloseButton.Text = "&Peruuta";
      this.CloseButton.UseVisualStyleBackColor = true;
      // 
      // OKButton
      // 
      this.OKButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.OKButton.Location = new System.Drawing.Point(323, 576);
      this.OKButton.Name = "OKButton";
      this.OKButton.Size = new System.Drawing.Size(78, 25);
      this.OKButton.TabIndex = 0;
      this.OKButton.Text = "OK";
      this.OKButton.UseVisualStyleBackColor = true;
      this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
      // 
      // LevelingDialog
      // 
      this.AcceptButton = this.OKButton;
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.CancelButton = this.CloseButton;
      this.ClientSize = new System.Drawing.Size(500, 616);
      this.Controls.Add(MM_DrawGroup);
      this.Controls.Add(MM_PlaneGroup);
      this.Controls.Add(MM_ControlGroup);
      this.Controls.Add(this.CloseButton);
      this.Controls.Add(this.OKButton);
      this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "LevelingDialog";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "Tasovaaitus";
      MM_ControlGroup.ResumeLayout(false);
      this.ControlPanel.ResumeLayout(false);
      this.ControlPanel.PerformLayout();
      MM_PlaneGroup.ResumeLayout(false);
      this.PlanePanel.ResumeLayout(false);
      this.PlanePanel.PerformLayout();
      MM_DrawGroup.ResumeLayout(false);
      this.DrawPanel.ResumeLayout(false);
      this.ResumeLayout(false);
    }
  }
}
