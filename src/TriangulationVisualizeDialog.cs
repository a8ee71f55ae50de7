/*
 * Builds visualisations of the triangulated surfaces (vdPolyface) in the current selection: a
 * grid, contour lines, cross sections along a line, a long-section profile, or a height colouring.
 * Execute creates the dialog, loads the last-used settings from custom properties on layer "0",
 * and shows the dialog modally in a loop. A pick button closes the dialog, Execute then performs
 * the pick in the drawing and shows the dialog again. On OK, exactly one of the Create methods
 * runs inside an undo group and writes its settings back to layer "0". Value_Validating turns the
 * text boxes into the numeric fields those methods read, and enables or disables OK.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.Constants;
using VectorDraw.Professional.CommandActions;
using VectorDraw.Geometry;
using VectorDraw.Render;

namespace mm
{
  /// <summary>
  /// Modal form; Execute is the only entry point and owns the form's lifetime from creation to
  /// Dispose.
  /// </summary>
  internal class TriangulationVisualizeDialog : Form
  {
    /// <summary>
    /// Host window that supplies the document, selection, progress indicator, number formatting and
    /// screen scale.
    /// </summary>
    private MasterForm master;

    /// <summary>
    /// Last accepted numeric values of the text boxes. Value_Validating sets each one only when
    /// that box is the sender, after it has parsed the box and passed the range check; the Create
    /// methods read these fields, not the box text.
    /// </summary>
    private double gridvalue;
    private double contourvalue;
    private double slicesizevalue;
    private double slicestartvalue;
    private double slicewidthvalue;
    /// <summary>
    /// Slice count, truncated to an integer from the parsed value, so an entry of 5.7 gives 5
    /// slices.
    /// </summary>
    private int sliceamountvalue;

    /// <summary>
    /// Long-section start, end, length and sampling step, in the same units as the other fields;
    /// end and length are alternatives chosen by SliceLongEndButton and SliceLongLengthButton.
    /// </summary>
    private double slicelongstartvalue;
    private double slicelongendvalue;
    private double slicelonglengthvalue;
    private double slicelongresolutionvalue;

    /// <summary>
    /// Pick requests. A handler sets one of these flags just before closing the dialog, and Execute
    /// reads and then clears all three after each pass so the next close is not taken for the same
    /// request.
    /// </summary>
    private bool pickpoly;
    private bool pickline;
    private bool pickheight;

    /// <summary>
    /// Line the slice modes cut along. It stays null until the user picks a polyline or draws two
    /// points, and while it is null OK cannot be enabled for the slice modes.
    /// </summary>
    private vdPolyline sliceline;
    /// <summary>
    /// Polyfaces taken from the selection when the dialog opens. Every Create method loops over
    /// this list.
    /// </summary>
    private List<vdPolyface> triangulations;
    /// <summary>
    /// Layer "0". It stores the dialog settings as custom properties and is the layer given to the
    /// entities placed inside the generated blocks.
    /// </summary>
    private vdLayer l0;

    #region Form settings

    /// <summary>
    /// Designer container; Dispose releases it together with the form.
    /// </summary>
    private IContainer components;
    private Button CloseButton;
    private Button OKButton;
    private ToolButton Grid;
    private TextBox GridSize;
    private ToolButton GridColoring;
    private Label GridSizeLabel;
    private ToolButton Contour;
    private TextBox SliceSize;
    private Label SliceSizeLabel;
    private TextBox ContourHeight;
    private Label ContourHeightLabel;
    private ToolButton Slice;
    private ToolButton ContourInfo;
    private ToolButton ContourColor;
    private ToolButton SlicePick;
    private TextBox SliceStart;
    private Label SliceStartLabel;
    private TextBox SliceWidth;
    private Label SliceWidthLabel;
    private TextBox SliceAmount;
    private Label SliceAmountLabel;
    private ToolButton SliceToLine;
    private TableLayoutPanel SelectionPanel;
    private TableLayoutPanel GridPanel;
    private TableLayoutPanel ContourPanel;
    private TableLayoutPanel SlicePanel;
    private Label SlicePickLabel;
    private GroupBox SettingsBox;
    private Label SliceToLineLabel;
    private Label GridColoringLabel;
    private Label ContourInfoLabel;
    private Label ContourColorLabel;
    private ToolTip Tooltip;
    private ToolButton SlicePickLine;
    private TableLayoutPanel SliceLongPanel;
    private ToolButton SliceLongPickLine;
    private Label SliceLongPickLabel;
    private ToolButton SliceLongPick;
    private Label SliceLongStartLabel;
    private TextBox SliceLongResolution;
    private TextBox SliceLongStart;
    private Label SliceLongResolutionLabel;
    private TextBox SliceLongLength;
    private ToolButton SliceLong;
    private TextBox SliceLongEnd;
    private ToolButton SliceLongLengthButton;
    private ToolButton SliceLongEndButton;
    private ToolButton Coloring;
    private ToolButton ColoringGradient;
    private Label ColoringGradientLabel;
    private TableLayoutPanel ColoringPanel;
    private Label SlicePickSelectedLabel;
    private Label SliceLongPickSelectedLabel;
    private GroupBox ColorBox;
    private LevelingColorsControl LevelingColors;
    private ToolButton GridLegend;
    private Label GridLegendLabel;
    private Label ContourLegendLabel;
    private ToolButton ContourLegend;
    private Label ColoringLegendLabel;
    private ToolButton ColoringLegend;

    /// <summary>
    /// All layout comes from InitializeComponent; Execute fills in values, state and placement
    /// afterwards.
    /// </summary>
    public TriangulationVisualizeDialog()
    {
      InitializeComponent();
    }

    #endregion

    /// <summary>
    /// Returns true only when the user confirmed with OK and a Create method ran. A cancel, or
    /// closing without a pick request, returns false and changes nothing in the drawing.
    /// </summary>
    public static bool Execute(GroundCommands groundcommands)
    {
      // The fields below are set straight on the new instance before it is shown, so no event
      // handler runs with master still null.
      TriangulationVisualizeDialog f = new TriangulationVisualizeDialog();
      f.master = groundcommands.Master;
      vdDocument doc = f.master.Document;
      bool ok = false;

      // Every saved setting is read from this layer with a default, so a document that has never
      // used the dialog starts from those defaults.
      f.l0 = doc.Layers.FindName("0");

      // Fifteen colour settings are restored: five on/off flags, five heights kept as text and
      // five palette indexes. ColoringPropertiesSet writes the same keys back.
      LevelingColorsControl.Settings lcsettings = new LevelingColorsControl.Settings();
      lcsettings.ColorOn0 = Utility.PropertyGet(f.l0, "MM_TRICLRNGHON0", 1);
      lcsettings.ColorOn1 = Utility.PropertyGet(f.l0, "MM_TRICLRNGHON1", 1);
      lcsettings.ColorOn2 = Utility.PropertyGet(f.l0, "MM_TRICLRNGHON2", 1);
      lcsettings.ColorOn3 = Utility.PropertyGet(f.l0, "MM_TRICLRNGHON3", 1);
      lcsettings.ColorOn4 = Utility.PropertyGet(f.l0, "MM_TRICLRNGHON4", 1);
      lcsettings.ColorHeight0 = Utility.PropertyGet(f.l0, "MM_TRICLRNGH0", "4");
      lcsettings.ColorHeight1 = Utility.PropertyGet(f.l0, "MM_TRICLRNGH1", "3");
      lcsettings.ColorHeight2 = Utility.PropertyGet(f.l0, "MM_TRICLRNGH2", "2");
      lcsettings.ColorHeight3 = Utility.PropertyGet(f.l0, "MM_TRICLRNGH3", "1");
      lcsettings.ColorHeight4 = Utility.PropertyGet(f.l0, "MM_TRICLRNGH4", "0");
      lcsettings.ColorIndex0 = Utility.PropertyGet(f.l0, "MM_TRICLRNGCI0", 0);
      lcsettings.ColorIndex1 = Utility.PropertyGet(f.l0, "MM_TRICLRNGCI1", 1);
      lcsettings.ColorIndex2 = Utility.PropertyGet(f.l0, "MM_TRICLRNGCI2", 2);
      lcsettings.ColorIndex3 = Utility.PropertyGet(f.l0, "MM_TRICLRNGCI3", 3);
      lcsettings.ColorIndex4 = Utility.PropertyGet(f.l0, "MM_TRICLRNGCI4", 4);
      // The colour control is initialised before the handlers are attached, so loading its
      // settings does not trigger a revalidation.
      f.LevelingColors.Execute(f.master, lcsettings, LevelingColorsControl.Modes.Height);
      // A height pick requested in the colour control closes this dialog through
      // LevelingColors_HeightPicking, and Execute then asks for the point.
      f.LevelingColors.HeightPicking += f.LevelingColors_HeightPicking;
      f.LevelingColors.StateChanged += f.LevelingColors_StateChanged;

      // Only vdPolyface members of the selection are kept; any other selected figure is ignored.
      vdSelection sel = f.master.Selection;
      f.triangulations = new List<vdPolyface>();
      bool first = true;
      Box bb = null;

      foreach (vdFigure f0 in sel)
      {
        if (f0 is vdPolyface)
        {
          // The first polyface supplies the starting box and each later one grows it with AddBox.
          if (first) bb = f0.BoundingBox;
          else bb.AddBox(f0.BoundingBox);
          first = false;
          f.triangulations.Add(f0 as vdPolyface);
        }
      }

      // Each box gets its saved text, Tag keeps that text as the value Escape returns to, and
      // validating with the box as sender copies the parsed number into its field.
      f.GridSize.Text = Utility.PropertyGet(f.l0, "MM_TRIGRD", "1");
      f.GridSize.Tag = f.GridSize.Text;
      // The sender here is the box itself, so only this box updates gridvalue; the other checks in
      // Value_Validating merely add to Cancel.
      f.Value_Validating(f.GridSize, new CancelEventArgs());
      f.Grid.Checked = true;
      f.GridColoring.Checked = false;
      f.GridColoring.Enabled = true;
      f.GridLegend.Checked = false;
      f.GridLegend.Enabled = f.GridColoring.Enabled && f.GridColoring.Checked;
      f.GridPanel.Visible = true;
      // Each settings panel is moved into SettingsBox at the same offset, so they all share one
      // spot and ModifyButtons_Click shows only the panel of the current mode.
      f.GridPanel.Location = new Point(6, 17);
      // Grid is the starting mode, so its panel is the only one left visible.
      f.SettingsBox.Controls.Add(f.GridPanel);

      f.ContourHeight.Text = Utility.PropertyGet(f.l0, "MM_TRICNTR", "1");
      f.ContourHeight.Tag = f.ContourHeight.Text;
      f.Value_Validating(f.ContourHeight, new CancelEventArgs());
      f.Contour.Checked = false;
      f.Contour.Enabled = true;
      f.ContourHeight.Enabled = false;
      f.ContourColor.Checked = false;
      f.ContourColor.Enabled = false;
      f.ContourLegend.Checked = false;
      f.ContourLegend.Enabled = f.ContourColor.Enabled && f.ContourColor.Checked;
      f.ContourInfo.Checked = false;
      f.ContourInfo.Enabled = false;
      f.ContourPanel.Visible = false;
      f.ContourPanel.Location = new Point(6, 17);
      f.SettingsBox.Controls.Add(f.ContourPanel);

      f.SliceSize.Text = Utility.PropertyGet(f.l0, "MM_TRISLCSZ", "10");
      f.SliceSize.Tag = f.SliceSize.Text;
      f.Value_Validating(f.SliceSize, new CancelEventArgs());
      f.SliceStart.Text = Utility.PropertyGet(f.l0, "MM_TRISLCST", "0");
      f.SliceStart.Tag = f.SliceStart.Text;
      f.Value_Validating(f.SliceStart, new CancelEventArgs());
      f.SliceWidth.Text = Utility.PropertyGet(f.l0, "MM_TRISLCWD", "20");
      f.SliceWidth.Tag = f.SliceWidth.Text;
      f.Value_Validating(f.SliceWidth, new CancelEventArgs());
      f.SliceAmount.Text = Utility.PropertyGet(f.l0, "MM_TRISLCAM", "5");
      f.SliceAmount.Tag = f.SliceAmount.Text;
      f.Value_Validating(f.SliceAmount, new CancelEventArgs());
      f.Slice.Checked = false;
      f.Slice.Enabled = true;
      f.SlicePick.Enabled = false;
      f.SlicePickLine.Enabled = false;
      f.SliceSize.Enabled = false;
      f.SliceStart.Enabled = false;
      f.SliceWidth.Enabled = false;
      f.SliceAmount.Enabled = false;
      f.SliceToLine.Checked = true;
      f.SliceToLine.Enabled = false;
      f.SlicePanel.Visible = false;
      f.SlicePanel.Location = new Point(6, 17);
      f.SettingsBox.Controls.Add(f.SlicePanel);

      f.SliceLongStart.Text = Utility.PropertyGet(f.l0, "MM_TRISLCLGST", "0");
      f.SliceLongStart.Tag = f.SliceLongStart.Text;
      f.Value_Validating(f.SliceLongStart, new CancelEventArgs());
      f.SliceLongEnd.Text = Utility.PropertyGet(f.l0, "MM_TRISLCLGEND", "100");
      f.SliceLongEnd.Tag = f.SliceLongEnd.Text;
      f.Value_Validating(f.SliceLongEnd, new CancelEventArgs());
      f.SliceLongLength.Text = Utility.PropertyGet(f.l0, "MM_TRISLCLGLN", "20");
      f.SliceLongLength.Tag = f.SliceLongLength.Text;
      f.Value_Validating(f.SliceLongLength, new CancelEventArgs());
      f.SliceLongResolution.Text = Utility.PropertyGet(f.l0, "MM_TRISLCLGRES", "0.1");
      f.SliceLongResolution.Tag = f.SliceLongResolution.Text;
      f.Value_Validating(f.SliceLongResolution, new CancelEventArgs());
      f.SliceLong.Checked = false;
      f.SliceLong.Enabled = true;
      f.SliceLongPick.Enabled = false;
      f.SliceLongPickLine.Enabled = false;
      f.SliceLongStart.Enabled = false;
      f.SliceLongEndButton.Checked = true;
      f.SliceLongEndButton.Enabled = false;
      f.SliceLongEnd.Enabled = false;
      f.SliceLongLengthButton.Checked = false;
      f.SliceLongLengthButton.Enabled = false;
      f.SliceLongLength.Enabled = false;
      f.SliceLongResolution.Enabled = false;
      f.SliceLongPanel.Visible = false;
      f.SliceLongPanel.Location = new Point(6, 17);
      f.SettingsBox.Controls.Add(f.SliceLongPanel);

      f.Coloring.Checked = false;
      f.Coloring.Enabled = true;
      f.ColoringGradient.Checked = false;
      f.ColoringLegend.Checked = false;
      f.ColoringPanel.Visible = false;
      f.ColoringPanel.Location = new Point(6, 17);
      f.SettingsBox.Controls.Add(f.ColoringPanel);

      // The colour box starts disabled; Value_Validating enables it for the modes that use
      // colours.
      f.ColorBox.Enabled = false;
      
      // The width ends at the colour box's right edge plus a margin scaled by the screen scale.
      // This cuts off the wide designer client area where the spare panels were laid out before
      // they were moved.
      f.Width = f.ColorBox.Location.X + f.ColorBox.Width + (int) (f.master.ScreenScale * 32);
      // A null sender checks every field without changing any of them and sets the OK button's
      // state before the first show.
      f.Value_Validating(null, new CancelEventArgs());

      bool third = false;
      // Each pass either ends the loop (OK, or a plain cancel) or performs one pick in the drawing
      // and shows the dialog again, keeping all values entered so far.
      while(!third)
      {
        f.Value_Validating(null, new CancelEventArgs());
        // A pick button closes the form without setting DialogResult, so those closes come back
        // here as a non-OK result just like Cancel, and the pick flags tell them apart.
        if (f.ShowDialog(f.master) == DialogResult.OK)
        {
          third = true;
          ok = true;
        }
        else
        {
          // The prompt wording depends on whether the cross-section mode is active; any other mode
          // gets the second word.
          string leikkausviiva = f.Slice.Checked ? "poikki" : "pituus";

          // Pick an existing entity: only a vdPolyline is accepted, and anything else leaves
          // sliceline unchanged.
          if (f.pickpoly)
          {
            doc.Prompt("Osoita " + leikkausviiva + "leikkausviiva.");

            vdFigure pf; gPoint pp;
            // The prompt is cleared right after the pick so it does not stay on screen while the
            // dialog is back.
            doc.ActionUtility.getUserEntity(out pf, out pp);

            doc.Prompt(null);

            if (pf != null && pf is vdPolyline)
            {
              f.sliceline = pf as vdPolyline;

              // A picked line's full length becomes the long-section end, both as text and in the
              // field, so the default profile covers the whole line.
              double pl = f.sliceline.Length();
              f.SliceLongEnd.Text = Utility.NumberFormat(f.master, pl, Utility.NumberUnit.m);
              f.SliceLongEnd.Tag = f.SliceLongEnd.Text;
              f.slicelongendvalue = pl;
            }
          }
          else if (f.pickline)
          {
            // Draw a free line: a start point, then an end point tracked from the start; stopping
            // at either step leaves sliceline unchanged.
            doc.Prompt("Osoita " + leikkausviiva + "leikkausviivan alkupiste.");

            object o = doc.ActionUtility.getUserPoint();

            doc.Prompt(null);

            if (o is gPoint)
            {
              gPoint p1 = o as gPoint;
              doc.Prompt("Osoita " + leikkausviiva + "leikkausviivan loppupiste.");

              o = doc.ActionUtility.getUserRefPoint(p1);

              doc.Prompt(null);

              if (o is gPoint)
              {
                Vertexes vl = new Vertexes();
                vl.Add(p1);
                vl.Add(o as gPoint);

                // The picked points are in user coordinates and are turned into world coordinates
                // before they form the two-vertex polyline.
                doc.User2WorldMatrix.Transform(vl);
                f.sliceline = new vdPolyline(doc, vl);
                double pl = f.sliceline.Length();
                f.SliceLongEnd.Text = Utility.NumberFormat(f.master, pl, Utility.NumberUnit.m);
                f.SliceLongEnd.Tag = f.SliceLongEnd.Text;
                f.slicelongendvalue = pl;
              }
            }
          }
          else if (f.pickheight)
          {
            // Height pick requested by the colour control; the chosen point goes back to the
            // control in world coordinates.
            doc.Prompt("Osoita korkopiste.");

            gPoint p;
            doc.ActionUtility.getUserPoint(out p);

            doc.Prompt(null);

            // A cancelled pick leaves p null, and null is passed on to the control without
            // transforming it.
            if (p != null) p = doc.User2WorldMatrix.Transform(p);

            // Whatever the result, the loop goes round and shows the dialog again.
            f.LevelingColors.SetHeightWorldPoint(p);
          }
          else third = true;

          // The flags are cleared after each pass so a later plain cancel is not taken for a
          // repeated pick.
          f.pickpoly = false;
          f.pickline = false;
          f.pickheight = false;
        }
      }

      // The modes are exclusive (ModifyButtons_Click), so the first checked one in this chain is
      // the only one checked.
      if (ok)
      {
        if (f.Grid.Checked) f.GridCreate();
        else if (f.Contour.Checked) f.ContourCreate();
        else if (f.Slice.Checked) f.SliceCreate();
        else if (f.SliceLong.Checked) f.SliceLongCreate();
        else if (f.Coloring.Checked) f.ColoringCreate();

        // Once the result is created the selection is emptied, the user coordinate system
        // refreshed and the drawing regenerated.
        Utility.SelectNone(f.master.Selection);
        Utility.UpdateUCS(f.master);
        f.master.Document.CommandAction.RegenAll();
      }
      
      // The form is disposed here on every path, because Execute is its only owner.
      f.Dispose();
      return ok;
    }

    /// <summary>
    /// Adds one grid polyface per triangulation, built by GroundVisual.CreateGrid, to the model
    /// entities, after checking that no triangulation would give too many cells.
    /// </summary>
    private void GridCreate()
    {
      // A wait indicator is shown for the whole run and is turned off at the end on both the valid
      // and the invalid path.
      master.Progress.Wait();

      // The returned handle closes the undo group in UndoEnd, so all added entities undo as one
      // step.
      int undo = Utility.UndoBegin(master.Document);
      
      double gsize = gridvalue;

      bool valid = true;

      // The cell count is estimated from the plan bounding box as (height / size) × (width /
      // size). A 500 × 400 area with size 1 gives 200,000 cells and passes; with size 0.1 it gives
      // 20,000,000 and the whole run is rejected.
      foreach (vdPolyface tr in triangulations)
        valid = valid && (tr.BoundingBox.Height / gsize * (tr.BoundingBox.Width / gsize)) < 1000000;

      if (valid)
      {
        List<double> heights;
        List<Color> colors;
        List<int> colorindexes;
        // Heights and colours are always read, even without colouring, because the legend below
        // takes them too.
        LevelingColors.GetHeightsAndColors(out heights, out colorindexes, out colors);

        foreach (vdPolyface tr in triangulations)
        {
          // Without colouring the grid gets no heights or colours, as LevelingDialog makes its plain grid.
          vdPolyface gridpolyface = GroundVisual.CreateGrid(master, tr, gsize, GridColoring.Checked ? heights : null, GridColoring.Checked ? colors : null);
          master.Document.Model.Entities.AddItem(gridpolyface);
        }

        // The grid size is stored only after a successful run, as the text that was in the box.
        Utility.PropertySet(l0, "MM_TRIGRD", GridSize.Text);

        // The colour settings are saved even when grid colouring was off.
        ColoringPropertiesSet();

        // The wait indicator is switched off while the legend block is created, then switched on
        // again.
        if (GridLegend.Enabled && GridLegend.Checked)
        {
          master.Progress.Wait(false);
          LevelingColorsControl.CreateLegendBlock(master, heights.ToArray(), colors.ToArray(), true);
          master.Progress.Wait();
        }

        master.Document.Update();
        master.Document.Invalidate();
      }

      // The second argument is whether the size check failed, so a rejected run closes its undo
      // group with that flag set.
      Utility.UndoEnd(master.Document, !valid, undo);
      master.Progress.Wait(false);
      // The message comes only after the undo group is closed and the wait indicator is off.
      if (!valid) MessageBox.Show(master, "Ruudukko on liian suuri tai pieni.\n", "Ruutuverkko", MessageBoxButtons.OK, MessageBoxIcon.Error);
    }

    /// <summary>
    /// Draws contour lines by cutting each triangulation with horizontal planes spaced by
    /// contourvalue. The lines of one triangulation, with optional height labels, go into their own
    /// block, which is inserted on the contour layer.
    /// </summary>
    private void ContourCreate()
    {
      master.Progress.Wait();

      int undo = Utility.UndoBegin(master.Document);

      double csize = contourvalue;

      bool valid = true;

      // Limits each triangulation to fewer than 1000 contour levels. A height range of 25 with an
      // interval of 0.5 gives 50 levels; an interval of 0.01 would give 2500 and rejects the run.
      foreach (vdPolyface tr in triangulations)
        valid = valid && (tr.BoundingBox.ZMax - tr.BoundingBox.ZMin) / csize < 1000;

      if (valid)
      {
        // Creates the layer if it does not exist yet; the inserts go on this layer and it becomes
        // the active layer at the end.
        vdLayer l = Utility.LayerEnsure(master.Document, "_KORKEUSKÄYRÄT");
        l.PenColor.AlphaBlending = 255;

        List<double> heights = new List<double>();
        List<Color> colors = new List<Color>();

        // Without contour colouring the height and colour lists stay empty, so the gradient step
        // below is skipped and the layer's pen colour is used.
        if (ContourColor.Checked)
        {
          List<int> colorindexes;
          LevelingColors.GetHeightsAndColors(out heights, out colorindexes, out colors);
        }

        foreach (vdPolyface tr in triangulations)
        {
          vdBlock blockcontour = new vdBlock();
          blockcontour.SetUnRegisterDocument(master.Document);
          blockcontour.InitializeProperties();
          blockcontour.setDocumentDefaults();
          
          // The first level is the corner's z rounded up to a multiple of the interval: 12.3 with
          // an interval of 0.5 gives 12.5.
          gPoint tlp = tr.BoundingBox.LowerRight;
          tlp.z = Math.Ceiling(tlp.z / csize) * csize;
          
          double heightdif = tr.BoundingBox.ZMax - tr.BoundingBox.ZMin;
          // Level count is the height range divided by the interval, rounded up: a range of 25
          // with 0.5 gives 50 planes at z, z+0.5, and so on.
          int amount = (int) Math.Ceiling(heightdif / csize);
          
          for (int n = 0; n < amount; n++)
          {
            gPoint p = new gPoint(tlp);
            // Each level keeps the corner's x and y and only its z moves, because a horizontal
            // plane depends only on its height.
            p.z = tlp.z + n * csize;

            // Default palette index, replaced below when at least two colour heights exist.
            short ci = 6;
            // The colour at this height comes from the gradient, and the nearest palette index to
            // that colour is stored.
            if (heights.Count > 1)
            {
              Color color = GroundVisual.GradientColor(heights.ToArray(), colors.ToArray(), p.z);
              ci = GroundVisual.GetNearestPaletteIndex(master, color);
            }

            vdPolyCurves tsections = null;
            // A point on the plane and the z unit vector as its normal give a horizontal cut at
            // height p.z.
            CalculateSlices(tr, p, Vector.v001, ref tsections);

            foreach (vdCurves ts in tsections)
            {
              foreach (vdCurve tscurve in ts)
              {
                // Only polylines with at least two vertices become contours; the empty polyline
                // CalculateSlices returns for a missed plane is skipped here.
                if (tscurve is vdPolyline && (tscurve as vdPolyline).VertexList.Count > 1)
                {
                  vdPolyline tsresult = new vdPolyline(master.Document, (tscurve as vdPolyline).VertexList);
                  // Drops intermediate vertices lying on a straight run, so the contour keeps only
                  // its corners.
                  PolylineClean(tsresult);
                  tsresult.Layer = l0;

                  // Label anchors: the contour's vertex with the lowest y and the one with the
                  // highest y.
                  gPoint txlow = null, txhi = null;
                  vdColor cc;
                  // Contours take the triangulation layer's pen colour unless colouring is on,
                  // when they take the palette index chosen for this height; both are made fully
                  // opaque.
                  if (!ContourColor.Checked)
                  {
                    cc = tr.Layer.PenColor;
                    cc.AlphaBlending = 255;
                  }
                  else
                  {
                    cc = new vdColor();
                    cc.ByColorIndex = true;
                    cc.ColorIndex = ci;
                    cc.AlphaBlending = 255;
                  }

                  // Height labels use a text size read from the program settings as millimetres,
                  // with a default when the setting is missing.
                  if (ContourInfo.Checked)
                  {
                    double textheight = Utility.NumberValue(master.Document, Utility.SettingRead("Kuva", "Merkki", "500"), Utility.NumberUnit.mm);
                    foreach (gPoint pt in tsresult.VertexList)
                    {
                      if (txlow == null)
                      {
                        txlow = pt;
                        txhi = pt;
                      }
                      else
                      {
                        // A vertex can replace only one anchor per step; the first vertex starts
                        // as both.
                        if (pt.y < txlow.y) txlow = pt;
                        else if (pt.y > txhi.y) txhi = pt;
                      }
                    }

                    // One label at the lowest point, aligned on its bottom line.
                    if (txlow != null)
                    {
                      vdText txt = new vdText(master.Document, Utility.NumberFormat(master, p.z, Utility.NumberUnit.m), txlow, textheight);
                      txt.Layer = l0;
                      txt.PenColor = cc;
                      txt.VerJustify = VdConstVerJust.VdTextVerBottom;
                      blockcontour.Entities.AddItem(txt);
                    }

                    // A second label is added only when the two anchors are more than twice the
                    // interval apart in plan, so short contours get a single label.
                    if (txhi != null && txlow.Distance2D(txhi) > 2 * csize)
                    {
                      vdText txt = new vdText(master.Document, Utility.NumberFormat(master, p.z, Utility.NumberUnit.m), txhi, textheight);
                      txt.Layer = l0;
                      txt.PenColor = cc;
                      blockcontour.Entities.AddItem(txt);
                    }
                  }

                  tsresult.PenColor = cc;
                  // Each contour polyline is tagged with a custom property, and the insert is
                  // tagged below in the same way.
                  Utility.PropertySet(tsresult, "MM_TRICNTR", 1);
                  blockcontour.Entities.AddItem(tsresult);
                }
              }
            }
          }

          // The origin is set to the lower-left corner of the block contents, and the insert is
          // placed at that same point, so the contours keep their world position.
          blockcontour.Update();
          // The block must be updated first so its bounding box includes the entities added above.
          blockcontour.Origin = new gPoint(blockcontour.BoundingBox().Left, blockcontour.BoundingBox().Bottom);
          blockcontour.Name = Utility.UniqueBlockName(master.Document, "MMCONTOUR_");
          master.Document.Blocks.AddItem(blockcontour);
          // One insert per triangulation goes into the active layout, not the model entities used
          // by GridCreate.
          vdInsert tsins = new vdInsert(master.Document, blockcontour, blockcontour.Origin); 
          tsins.Layer = l;
          Utility.PropertySet(tsins, "MM_TRICNTR", 1);
          tsins.Update();
          master.Document.ActiveLayOut.Entities.AddItem(tsins);
        }
        
        // The interval is saved only after a valid run; the colour settings only when contour
        // colouring was on.
        master.Document.ActiveLayer = l;

        Utility.PropertySet(l0, "MM_TRICNTR", ContourHeight.Text);

        if (ContourLegend.Enabled && ContourLegend.Checked)
        {
          master.Progress.Wait(false);
          LevelingColorsControl.CreateLegendBlock(master, heights.ToArray(), colors.ToArray(), true);
          master.Progress.Wait();
        }

        // Colour settings are saved only when colouring was used, so a plain run leaves the stored
        // ones untouched.
        if (ContourColor.Checked) ColoringPropertiesSet();

        master.Document.Update();
        master.Document.Invalidate();
      }

      // Closed with false whether or not the check passed, because a rejected run added nothing.
      Utility.UndoEnd(master.Document, false, undo);
      master.Progress.Wait(false);
      if (!valid) MessageBox.Show(master, "Käyräväli on liian suuri tai pieni.\n", "Korkeuskäyrät", MessageBoxButtons.OK, MessageBoxIcon.Error);
    }

    /// <summary>
    /// Builds cross sections at regular stations along sliceline. Each one goes into its own block,
    /// and all of them are stacked in one parent block that is handed to the insert command for
    /// placing. With SliceToLine on, a copy of each section is also inserted standing on the line
    /// at its station.
    /// </summary>
    private void SliceCreate()
    {
      master.Progress.Wait();

      int undo = Utility.UndoBegin(master.Document);
      master.Progress.Percent(0);

      vdBlock block = new vdBlock();
      block.SetUnRegisterDocument(master.Document);
      block.InitializeProperties();
      block.setDocumentDefaults();

      gPoint oripoint = new gPoint();

      // Only counts from 1 to 999 are accepted; otherwise nothing is built and an error message
      // follows.
      bool valid = sliceamountvalue > 0 && sliceamountvalue < 1000;
      if (valid)
      {
        vdLayer l = Utility.LayerEnsure(master.Document, "_POIKKILEIKKAUKSET");
        bool toline = SliceToLine.Checked;

        for (int slicenr = 0; slicenr < sliceamountvalue; slicenr++)
        {
          // Progress is the share of the requested count, even when the line ends before every
          // slice is made.
          master.Progress.Percent(Utility.Percent(slicenr, sliceamountvalue));

          // Stations are start + n × interval along the line. With start 0, interval 10, count 5
          // and a 35-long line, slices are made at 0, 10, 20 and 30, and 40 ends the loop.
          if (slicestartvalue + slicenr * slicesizevalue > sliceline.Length()) break;

          vdBlock blockslice = new vdBlock();
          blockslice.SetUnRegisterDocument(master.Document);
          blockslice.InitializeProperties();
          blockslice.setDocumentDefaults();

          vdBlock blockslicetoline = new vdBlock();
          blockslicetoline.SetUnRegisterDocument(master.Document);
          blockslicetoline.InitializeProperties();
          blockslicetoline.setDocumentDefaults();

          vdPolyline slicepoly = new vdPolyline();
          // A working copy of the line is made so that trimming and closing it below leaves the
          // picked entity unchanged.
          slicepoly.JoinEntity(sliceline, master.Settings.Tolerance);
          // For a closed line the repeated last vertex is removed, so getSubPoly measures along an
          // open path.
          if (Globals.AreEqualPoint(slicepoly.VertexList[0], slicepoly.VertexList.Last())) slicepoly.VertexList.RemoveAt(slicepoly.VertexList.Count - 1);
          // The part of the line from the station to its end; its start point is the station point
          // sp.
          vdPolyline polyslice = slicepoly.getSubPoly(slicestartvalue + slicenr * slicesizevalue, sliceline.Length());

          //Määritellään keskuspiste
          gPoint sp = new gPoint(polyslice.getStartPoint());

          //Määritellään uuden viivan suunta
          Vector dirvec;
          // The direction of the line at the station comes from the segment at sp: an arc gives
          // its tangent, a straight segment its first edge.
          vdCurve tmpcurve = polyslice.GetSegmentAtPoint(sp);
          if (tmpcurve is vdArc)
          {
            vdArc tmparc = tmpcurve as vdArc;
            dirvec = new Vector(tmparc.Center.x - sp.x, tmparc.Center.y - sp.y, 0);
            // The radius vector crossed with the z axis gives a horizontal tangent; its sign is
            // checked just below.
            dirvec.Cross(Vector.v001);
            dirvec.Normalize();
            gPoint tmppoint = tmparc.getPointAtDist(tmparc.Length() / 100);

            Vector dirvec2 = new Vector(tmppoint.x - sp.x, tmppoint.y - sp.y, 0);
            // The tangent is compared with the direction towards a point one hundredth of the arc
            // length along the arc and is flipped when they differ by more than 0.1 radians.
            if (Math.Abs(dirvec.Angle2DDirection() - dirvec2.Angle2DDirection()) > 0.1) dirvec *= -1;
          }
          else
          {
            // Straight case: the plan direction of the first edge of the trimmed line.
            dirvec = new Vector(((gPoint)polyslice.VertexList[1]).x - ((gPoint)polyslice.VertexList[0]).x, ((gPoint)polyslice.VertexList[1]).y - ((gPoint)polyslice.VertexList[0]).y, 0);
            dirvec.Normalize();
          }
          //Määritellään uuden viivan alku- ja loppupiste
          Vector dircrossvec = new Vector(dirvec);
          // Horizontal perpendicular to the line direction; the section runs along it.
          dircrossvec.Cross(Vector.v001);
          dircrossvec.Normalize();

          gPoint st = new gPoint(sp);
          // st and et lie half the section width on either side of sp; a width of 20 puts each end
          // 10 from the line.
          st += (gPoint)(dircrossvec * slicewidthvalue / 2);
          gPoint et = new gPoint(sp);
          et -= (gPoint)(dircrossvec * slicewidthvalue / 2);

          //leikkaukset
          double maxz = master.Document.ActiveLayOut.Entities.GetBoundingBox(true, true).ZMax;
          double minz = master.Document.ActiveLayOut.Entities.GetBoundingBox(true, true).ZMin;
          // maxz is pushed down to the lowest ZMin and minz up to the highest ZMax, so from here
          // on maxz is the bottom of the section frame and minz its top.
          foreach (vdPolyface tr in triangulations)
          {
            maxz = Math.Min(maxz, tr.BoundingBox.ZMin);
            minz = Math.Max(minz, tr.BoundingBox.ZMax);

            vdPolyCurves tsections = null;
            // A vertical plane through the station, with the line direction as its normal, cuts
            // across the surface.
            CalculateSlices(tr, sp, dirvec, ref tsections);

            foreach (vdCurves ts in tsections)
            {
              foreach (vdCurve tscurve in ts)
              {
                if (tscurve is vdPolyline && (tscurve as vdPolyline).VertexList.Count > 1)
                {
                  vdPolyline tsresult = tscurve as vdPolyline;

                  // Chord of the cut from its first to its last vertex in plan, compared below
                  // with the st to et direction.
                  Vector line1 = new Vector(((gPoint)tsresult.VertexList[tsresult.VertexList.Count - 1]).x - ((gPoint)tsresult.VertexList[0]).x, ((gPoint)tsresult.VertexList[tsresult.VertexList.Count - 1]).y - ((gPoint)tsresult.VertexList[0]).y, 0);
                  Vector line2 = new Vector(et.x - st.x, et.y - st.y, 0);
                  // Cuts running the other way are reversed, so every cut runs from the st side to
                  // the et side before clipping.
                  if (Math.Abs(line1.Angle2DDirection() - line2.Angle2DDirection()) > 0.1) tsresult.Reverse();

                  // Each flag is true when that end of the section lies outside the cut's plan
                  // extent: the cut then starts (or ends) inside the width and needs no clipping
                  // at that end.
                  bool sinitems = !GroundModeling.PointOnLine2D(tsresult.VertexList[0], tsresult.VertexList[tsresult.VertexList.Count - 1], st);
                  bool einitems = !GroundModeling.PointOnLine2D(tsresult.VertexList[0], tsresult.VertexList[tsresult.VertexList.Count - 1], et);

                  // A cut that lies wholly outside the section width is skipped.
                  if (sinitems && einitems && !GroundModeling.PointOnLine2D(st, et, tsresult.VertexList[0])) continue;

                  // Receives the part of the cut that lies between st and et.
                  vdPolyline pltmp = new vdPolyline();
                  pltmp.SetUnRegisterDocument(master.Document);
                  pltmp.setDocumentDefaults();

                  // Set once the end has been added, which stops the walk.
                  bool belowdone = false;
                  // Walks the cut segment by segment. Example: vertices at 0, 5, 15 and 30 along
                  // the section with st at 2 and et at 20 give st, 5, 15, et; the z values of st
                  // and et come from the segments they fall on.
                  for (int n = 0; n < tsresult.VertexList.Count - 1; n++)
                  {
                    bool sbelow = GroundModeling.PointOnLine2D((gPoint)tsresult.VertexList[n], (gPoint)tsresult.VertexList[n + 1], st);
                    bool ebelow = GroundModeling.PointOnLine2D((gPoint)tsresult.VertexList[n], (gPoint)tsresult.VertexList[n + 1], et);

                    // The segment containing st: st gets its height by interpolation on that
                    // segment and becomes the first vertex; if et is on the same segment, the clip
                    // ends there.
                    if (!sinitems && sbelow)
                    {
                      Globals.getLineZatXY((gPoint)tsresult.VertexList[n], (gPoint)tsresult.VertexList[n + 1], st);
                      pltmp.VertexList.Add(st);
                      sinitems = true;

                      if (ebelow)
                      {
                        Globals.getLineZatXY((gPoint)tsresult.VertexList[n], (gPoint)tsresult.VertexList[n + 1], et);
                        pltmp.VertexList.Add(et);
                        einitems = true;
                        belowdone = true;
                      }
                      else if (n == tsresult.VertexList.Count - 2)
                      {
                        pltmp.VertexList.Add(tsresult.VertexList[n + 1]);
                        belowdone = true;
                      }
                    }
                    else if (sinitems)
                    {
                      pltmp.VertexList.Add(tsresult.VertexList[n]);
                      if (ebelow)
                      {
                        Globals.getLineZatXY((gPoint)tsresult.VertexList[n], (gPoint)tsresult.VertexList[n + 1], et);
                        pltmp.VertexList.Add(et);
                        einitems = true;
                        belowdone = true;
                      }
                      else if (!belowdone && n == tsresult.VertexList.Count - 2)
                      {
                        pltmp.VertexList.Add(tsresult.VertexList[n + 1]);
                        belowdone = true;
                      }
                    }
                    // Once belowdone is set the rest of the cut is ignored.
                    if (belowdone) break;
                  }

                  pltmp.Layer = l0;
                  // Each clipped cut takes its triangulation layer's pen colour, fully opaque.
                  pltmp.PenColor = tr.Layer.PenColor;
                  pltmp.PenColor.AlphaBlending = 255;
                  blockslice.Entities.AddItem(pltmp);

                  // The copy for the on-line block is a clone, so the two blocks do not share
                  // entities.
                  if (toline) blockslicetoline.Entities.AddItem(pltmp.Clone(master.Document) as vdEntity);
                }
              }
            }
          }

          //korkeudet pystyakseliin
          int pow = (int) Math.Max(Math.Ceiling(Math.Log10(Math.Abs(maxz) + .1)), Math.Ceiling(Math.Log10(Math.Abs(minz) + .1))) - 1;
          // The vertical axis is scaled to a power of ten. For bottom 42.3 and top 57.8, pow is 1,
          // hi 4.2 and lo 5.8, the step is 4 and the ticks are at 42, 46, 50, 54 and 58.
          double hi = Math.Round((maxz / Math.Pow(10, pow)), 1);
          double lo = Math.Round((minz / Math.Pow(10, pow)), 1);
          int counter = 0;
          // While a quarter of the rounded range rounds to a zero step the scale is refined one
          // decade at a time, at most about ten times, so a flat model cannot loop forever.
          while (Math.Round((lo - hi) / 4, 1) == 0)
          {
            pow--;
            hi = Math.Round((maxz / Math.Pow(10, pow)), 1);
            lo = Math.Round((minz / Math.Pow(10, pow)), 1);
            counter++;
            if (counter > 10) break;
          }
          // Four steps span the rounded range, and the tick loop runs five times.
          double delta = lo - hi;
          double step = Math.Round((delta / 4), 1) * Math.Pow(10, pow);
          double lowz = hi * Math.Pow(10, pow);
          // Ticks below the bottom are skipped and the first tick above the top stops the loop; in
          // the example 46, 50 and 54 are drawn.
          for (int i = 0; i < 5; i++)
          {
            double z = lowz + i * step;
            // maxz is the bottom here and minz the top, as set in the triangulation loop.
            if (z < maxz) continue;
            if (z > minz) break;
            vdPolyline plz = new vdPolyline(master.Document);
            plz.VertexList.Add(new gPoint(st.x, st.y, z));
            plz.VertexList.Add(new gPoint(et.x, et.y, z));
            plz.Update();
            plz.Layer = l0;
            blockslice.Entities.AddItem(plz);
            if (toline) blockslicetoline.Entities.AddItem(plz.Clone(master.Document) as vdEntity);

            vdText txtz = new vdText(master.Document, Utility.NumberFormat(master, z, Utility.NumberUnit.m), new gPoint(et.x, et.y, z), step / 4);
            // Extruding along the reversed line direction lays the text in the section plane,
            // facing the same way as the view used when stacking.
            txtz.ExtrusionVector = dirvec * (-1);
            txtz.HorJustify = VdConstHorJust.VdTextHorRight;
            txtz.VerJustify = VdConstVerJust.VdTextVerTop;
            txtz.Layer = l0;
            txtz.Update();
            blockslice.Entities.AddItem(txtz);
            if (toline) blockslicetoline.Entities.AddItem(txtz.Clone(master.Document) as vdEntity);
          }

          //pystyviiva 0 paikalle
          vdPolyline zerohei = new vdPolyline(master.Document);
          // Vertical line at the station, the zero of the horizontal section axis.
          zerohei.VertexList.Add(new gPoint(sp.x, sp.y, maxz));
          zerohei.VertexList.Add(new gPoint(sp.x, sp.y, minz));
          zerohei.Update();
          zerohei.Layer = l0;
          blockslice.Entities.AddItem(zerohei);
          if (toline) blockslicetoline.Entities.AddItem(zerohei.Clone(master.Document) as vdEntity);

          // Labels sit a tenth of a step below the bottom; their height is a quarter of the step.
          vdText zerotxt = new vdText(master.Document, "0", new gPoint(sp.x, sp.y, maxz - step / 10), step / 4);
          zerotxt.ExtrusionVector = dirvec * (-1);
          zerotxt.VerJustify = VdConstVerJust.VdTextVerBottom;
          zerotxt.HorJustify = VdConstHorJust.VdTextHorCenter;
          zerotxt.Layer = l0;
          zerotxt.Update();
          blockslice.Entities.AddItem(zerotxt);
          if (toline) blockslicetoline.Entities.AddItem(zerotxt.Clone(master.Document) as vdEntity);

          // The et end is labelled with the negative half width and the st end with the positive
          // one.
          vdText widthleft = new vdText(master.Document, "-" + Utility.NumberFormat(master, slicewidthvalue / 2, Utility.NumberUnit.m), new gPoint(et.x, et.y, maxz - step / 10), step / 4);
          widthleft.ExtrusionVector = dirvec * (-1);
          widthleft.VerJustify = VdConstVerJust.VdTextVerBottom;
          widthleft.HorJustify = VdConstHorJust.VdTextHorCenter;
          widthleft.Layer = l0;
          widthleft.Update();
          blockslice.Entities.AddItem(widthleft);
          if (toline) blockslicetoline.Entities.AddItem(widthleft.Clone(master.Document) as vdEntity);

          vdText widthright = new vdText(master.Document, Utility.NumberFormat(master, slicewidthvalue / 2, Utility.NumberUnit.m), new gPoint(st.x, st.y, maxz - step / 10), step / 4);
          widthright.ExtrusionVector = dirvec * (-1);
          widthright.VerJustify = VdConstVerJust.VdTextVerBottom;
          widthright.HorJustify = VdConstHorJust.VdTextHorCenter;
          widthright.Layer = l0;
          widthright.Update();
          blockslice.Entities.AddItem(widthright);
          if (toline) blockslicetoline.Entities.AddItem(widthright.Clone(master.Document) as vdEntity);

          // The station label goes into the on-line block lying flat, rotated to the section
          // direction. A second copy standing in the section plane goes into the section block.
          vdText distancetxt = new vdText(master.Document, Utility.NumberFormat(master, slicestartvalue + slicenr * slicesizevalue, Utility.NumberUnit.m), new gPoint(sp.x, sp.y, minz), step / 3);
          distancetxt.ExtrusionVector = Vector.v001;
          distancetxt.Rotation = dircrossvec.Angle2DDirection();
          distancetxt.HorJustify = VdConstHorJust.VdTextHorCenter;
          distancetxt.Layer = l0;
          distancetxt.Update();
          if (toline) blockslicetoline.Entities.AddItem(distancetxt.Clone(master.Document) as vdEntity);

          distancetxt = new vdText(master.Document, Utility.NumberFormat(master, slicestartvalue + slicenr * slicesizevalue, Utility.NumberUnit.m), new gPoint(sp.x, sp.y, minz), step / 3);
          distancetxt.ExtrusionVector = dirvec * (-1);
          distancetxt.HorJustify = VdConstHorJust.VdTextHorCenter;
          distancetxt.Layer = l0;
          distancetxt.Update();
          blockslice.Entities.AddItem(distancetxt);

          //ympäröivä laatikko
          vdPolyline pl = new vdPolyline(master.Document);
          // Closed frame through both ends of the section from bottom to top.
          pl.VertexList.Add(new gPoint(st.x, st.y, maxz));
          pl.VertexList.Add(new gPoint(st.x, st.y, minz));
          pl.VertexList.Add(new gPoint(et.x, et.y, minz));
          pl.VertexList.Add(new gPoint(et.x, et.y, maxz));
          pl.VertexList.Add(new gPoint(st.x, st.y, maxz));
          pl.Layer = l0;
          pl.Update();
          blockslice.Entities.AddItem(pl);
          if (toline) blockslicetoline.Entities.AddItem(pl.Clone(master.Document) as vdEntity);

          blockslice.Update();
          // Both blocks take their origin at the et end on the bottom line.
          blockslice.Origin = new gPoint(et.x, et.y, maxz);
          blockslice.Name = Utility.UniqueBlockName(master.Document, "MMSLICE_");
          master.Document.Blocks.AddItem(blockslice);

          if (toline)
          {
            blockslicetoline.Update();
            blockslicetoline.Origin = new gPoint(et.x, et.y, maxz);
            blockslicetoline.Name = Utility.UniqueBlockName(master.Document, "MMSLICE_");
            master.Document.Blocks.AddItem(blockslicetoline);
          }

          if (SliceToLine.Checked)
          {
            // The on-line copy is inserted at its own origin on the cross-section layer, so it
            // stands at its world station.
            vdInsert slicetoline = new vdInsert(master.Document, blockslicetoline, blockslicetoline.Origin);
            slicetoline.Layer = l;
            slicetoline.Update();
            master.Document.ActiveLayOut.Entities.AddItem(slicetoline);
          }

          // The section block goes into the parent block at the origin first; the matrix then
          // views it along the reversed line direction so the vertical section lies flat.
          vdInsert slicenrmInsert = new vdInsert(master.Document, blockslice, new gPoint());
          slicenrmInsert.Layer = l0;
          Matrix matrix = new Matrix();
          matrix.SetToViewDirection(dirvec * (-1), 0);
          slicenrmInsert.Transformby(matrix);
          // Sections are stacked by 1.3 times the frame height per slice number; with bottom 42.3
          // and top 57.8 that is 20.15 per slice.
          double yadjust = -(maxz - minz) * 1.3 * slicenr;
          slicenrmInsert.InsertionPoint = new gPoint(0, yadjust, 0);
          slicenrmInsert.Update();
          block.Entities.AddItem(slicenrmInsert);
          // The parent block's origin becomes the insertion point of the last section placed.
          oripoint = slicenrmInsert.InsertionPoint;
        }

        block.Update();
        // The parent block is only added to the block table; the insert command at the end places
        // it.
        block.Origin = oripoint;
        block.Name = Utility.UniqueBlockName(master.Document, "MMSLICE_");
        master.Document.Blocks.AddItem(block);

        master.Document.ActiveLayer = l;
        // Cross-section settings are saved only after a valid run.
        Utility.PropertySet(l0, "MM_TRISLCSZ", SliceSize.Text);
        Utility.PropertySet(l0, "MM_TRISLCST", SliceStart.Text);
        Utility.PropertySet(l0, "MM_TRISLCWD", SliceWidth.Text);
        Utility.PropertySet(l0, "MM_TRISLCAM", SliceAmount.Text);
        master.Document.Invalidate();
      }

      master.Progress.Percent(100);
      master.Progress.Wait(false);

      // A rejected run shows a message; a valid one hands the parent block to the insert command,
      // with scale 1 and no rotation, for placing.
      if (!valid) MessageBox.Show(master, "Poikkileikkausväli on liian suuri tai pieni.\n", "Poikkileikkaukset", MessageBoxButtons.OK, MessageBoxIcon.Error);
      else master.Document.CommandAction.CmdInsert(block.Name, null, FollowMode.NoFollow, null, 1.0, 1.0, 1.0, 0.0);

      // The undo group closes last, after the insert command has been called.
      Utility.UndoEnd(master.Document, false, undo);
    }

    /// <summary>
    /// Builds a long-section profile: heights sampled along sliceline from each triangulation,
    /// drawn as distance against height with height and station axes and a frame, in one block
    /// handed to the insert command.
    /// </summary>
    private void SliceLongCreate()
    {
      master.Progress.Wait();

      int undo = Utility.UndoBegin(master.Document);
      master.Progress.Percent(0);

      vdBlock block = new vdBlock();
      block.SetUnRegisterDocument(master.Document);
      block.InitializeProperties();
      block.setDocumentDefaults();
      
      vdLayer l = Utility.LayerEnsure(master.Document, "_POIKKILEIKKAUKSET");

      // The profile end is clipped to the line length, whether it comes from the end value or from
      // start plus length.
      double slicepolylength = sliceline.Length();
      double lineend = SliceLongEndButton.Checked ? Math.Min(slicepolylength, slicelongendvalue) : Math.Min(slicepolylength, slicelongstartvalue + slicelonglengthvalue);
      // Rejects a start beyond the end and a zero step, which would never advance the sampling
      // loop.
      bool valid = slicelongstartvalue >= 0 && slicelongstartvalue < lineend && slicelongresolutionvalue > 0;

      if (valid)
      {
        double maxz = master.Document.ActiveLayOut.Entities.GetBoundingBox(true, true).ZMax;
        double minz = master.Document.ActiveLayOut.Entities.GetBoundingBox(true, true).ZMin;

        List<gPoint> points = new List<gPoint>();

        // Samples run from the start in steps of the resolution, and the end point is always added
        // last. Start 0, end 1.05, step 0.5 gives samples at 0, 0.5, 1.0 and 1.05.
        double tp = slicelongstartvalue;
        while (tp < lineend)
        {
          points.Add(sliceline.getPointAtDist(tp));
          tp += slicelongresolutionvalue;
          // The step that passes the end is replaced by the end itself, so the last sample lands
          // exactly on the end.
          if (tp >= lineend)
          {
            tp = lineend;
            points.Add(sliceline.getPointAtDist(tp));
            break;
          }
        }

        //kerätään pisteet triangulaatioista
        foreach (vdPolyface tr in triangulations)
        {
          gTriangles trs = tr.GetTriangles();

          maxz = Math.Min(maxz, tr.BoundingBox.ZMin);
          minz = Math.Max(minz, tr.BoundingBox.ZMax);

          vdPolyline polyline = new vdPolyline();
          polyline.SetUnRegisterDocument(master.Document);
          polyline.setDocumentDefaults();

          // Each triangulation gets its own polyline, coloured by the triangulation's layer.
          for (int n = 0; n < points.Count; n++)
          {
            gPoint p = points[n];

            double zl = double.NaN;
            // The first triangle containing the point in plan gives the height by interpolation;
            // later triangles are not tested.
            foreach (gTriangle t in trs)
            {
              if (Globals.PointInTriangle(p, t.P1, t.P2, t.P3))
              {
                zl = Globals.InterpolatePointInTriangle(p.Point2d, t.P1, t.P2, t.P3);
                break;
              }
            }

            // Points outside every triangle are dropped. x is the sample's distance from the
            // start: the sample index times the resolution, the end sample at the end.
            if (!double.IsNaN(zl)) polyline.VertexList.Add(new gPoint(Math.Min(n * slicelongresolutionvalue, lineend - slicelongstartvalue), zl, 0));
          }

          // Collinear samples are removed, which thins long straight runs of the profile.
          PolylineClean(polyline);
          polyline.Layer = l0;
          polyline.PenColor = tr.Layer.PenColor;
          polyline.PenColor.AlphaBlending = 255;
          block.Entities.AddItem(polyline);
        }

        // The frame height comes from the profile block itself, whose y values are heights.
        minz = block.BoundingBox().Min.y;
        maxz = block.BoundingBox().Max.y;

        // 20 percent of the height range is added above and below: heights 10 to 20 give a frame
        // from 8 to 22.
        double pad = (maxz - minz) * 0.2;
        minz -= pad;
        maxz += pad;

        //korkeudet pystyakseliin
        int pow = (int) Math.Max(Math.Ceiling(Math.Log10(Math.Abs(minz) + .1)), Math.Ceiling(Math.Log10(Math.Abs(maxz) + .1))) - 1;
        // Same power-of-ten tick scheme as in SliceCreate, but here minz is the bottom and maxz
        // the top.
        double hi = Math.Round((minz / Math.Pow(10, pow)), 1);
        double lo = Math.Round((maxz / Math.Pow(10, pow)), 1);
        int counter = 0;
        while (Math.Round((lo - hi) / 4, 1) == 0)
        {
          pow--;
          hi = Math.Round((minz / Math.Pow(10, pow)), 1);
          lo = Math.Round((maxz / Math.Pow(10, pow)), 1);
          counter++;
          if (counter > 10) break;
        }
        // With the padded range 8 to 22: pow is 1, hi 0.8, lo 2.2, the step is 3.5 and the ticks
        // are at 8, 11.5, 15, 18.5 and 22.
        double delta = lo - hi;
        double step = Math.Round((delta / 4), 1) * Math.Pow(10, pow);
        double lowz = hi * Math.Pow(10, pow);
        Vector zeroextrusion = new Vector();
        for (int i = 0; i < 5; i++)
        {
          double z = lowz + i * step;
          if (z < minz) continue;
          if (z > maxz) break;
          // Horizontal height lines across the whole profile, from x = 0 to the profile length.
          vdLine plz = new vdLine(master.Document);
          plz.StartPoint = new gPoint(0, z);
          plz.EndPoint = new gPoint(lineend - slicelongstartvalue, z);
          plz.Update();
          plz.Layer = l0;
          block.Entities.AddItem(plz);

          // Height labels at the left edge, right-aligned and hanging below their line.
          vdText txtz = new vdText(master.Document, Utility.NumberFormat(master, z, Utility.NumberUnit.m), new gPoint(0, z), step / 4);
          txtz.ExtrusionVector = zeroextrusion;
          txtz.HorJustify = VdConstHorJust.VdTextHorRight;
          txtz.VerJustify = VdConstVerJust.VdTextVerTop;
          txtz.Layer = l0;
          txtz.Update();
          block.Entities.AddItem(txtz);
        }

        // pituuskorkeudet
        vdText lengthtxt = new vdText(master.Document, Utility.NumberFormat(master, slicelongstartvalue, Utility.NumberUnit.m), new gPoint(0, minz - step / 10), step / 4);
        lengthtxt.VerJustify = VdConstVerJust.VdTextVerBottom;
        lengthtxt.HorJustify = VdConstHorJust.VdTextHorCenter;
        lengthtxt.Layer = l0;
        lengthtxt.Update();
        block.Entities.AddItem(lengthtxt);

        // The station spacing must be larger than the height step and than one twentieth of the
        // profile length.
        double h = step;
        double nn = (lineend - slicelongstartvalue) / 20;
        // In millimetre documents both values are converted to metres before picking from the
        // list, and the result is converted back.
        if (Utility.UnitIsMM(master.Document))
        {
          h = h / 1000;
          nn = nn / 1000;
        }

        // Picks the first spacing above both values. A step of 2 and a length of 300 give 2 and
        // 15, so the spacing is 20; if none fits, 1000 is kept.
        double[] steps = {5, 10, 20, 50, 100, 200, 500, 1000};
        double hs = 1000;

        foreach (double st in steps)
        {
          if (h < st && nn < st)
          {
            hs = st;
            break;
          }
        }

        if (Utility.UnitIsMM(master.Document)) hs *= 1000;

        // Vertical lines and station labels at each multiple of the spacing that lies strictly
        // inside the profile; labels show start + offset.
        double length = hs;
        while (length < lineend - slicelongstartvalue)
        {
          vdLine ll = new vdLine(master.Document);
          ll.StartPoint = new gPoint(length, minz);
          ll.EndPoint = new gPoint(length, maxz);
          ll.Update();
          ll.Layer = l0;
          block.Entities.AddItem(ll);

          lengthtxt = new vdText(master.Document, Utility.NumberFormat(master, slicelongstartvalue + length, Utility.NumberUnit.m), new gPoint(length, minz - step / 10), step / 4);
          lengthtxt.VerJustify = VdConstVerJust.VdTextVerBottom;
          lengthtxt.HorJustify = VdConstHorJust.VdTextHorCenter;
          lengthtxt.Layer = l0;
          lengthtxt.Update();
          block.Entities.AddItem(lengthtxt);

          length += hs;
        }

        // The end is labelled only if it lies at least half a spacing past the last tick. Length
        // 295 with spacing 20 ends ticks at 280 and gets an end label; length 285 does not.
        if (length < (lineend - slicelongstartvalue) + hs / 2)
        {
          lengthtxt = new vdText(master.Document, Utility.NumberFormat(master, lineend, Utility.NumberUnit.m), new gPoint(lineend - slicelongstartvalue, minz - step / 10), step / 4);
          lengthtxt.VerJustify = VdConstVerJust.VdTextVerBottom;
          lengthtxt.HorJustify = VdConstHorJust.VdTextHorCenter;
          lengthtxt.Layer = l0;
          lengthtxt.Update();
          block.Entities.AddItem(lengthtxt);
        }

        // Frame around the whole profile, from the bottom left corner.
        vdPolyline pltmp = new vdPolyline(master.Document);
        pltmp.VertexList.Add(new gPoint(0, minz));
        pltmp.VertexList.Add(new gPoint(0, maxz));
        pltmp.VertexList.Add(new gPoint(lineend - slicelongstartvalue, maxz));
        pltmp.VertexList.Add(new gPoint(lineend - slicelongstartvalue, minz));
        pltmp.VertexList.Add(new gPoint(0, minz));
        pltmp.Layer = l0;
        pltmp.Update();
        block.Entities.AddItem(pltmp);

        block.Update();
        // Origin at the bottom of the zero station, the frame's lower-left corner.
        block.Origin = new gPoint(0, minz);
        block.Name = Utility.UniqueBlockName(master.Document, "MMSLICE_");
        master.Document.Blocks.AddItem(block);

        master.Document.ActiveLayer = l;
        
        Utility.PropertySet(l0, "MM_TRISLCLGST", SliceLongStart.Text);
        Utility.PropertySet(l0, "MM_TRISLCLGEND", SliceLongEnd.Text);
        Utility.PropertySet(l0, "MM_TRISLCLGLN", SliceLongLength.Text);
        Utility.PropertySet(l0, "MM_TRISLCLGRES", SliceLongResolution.Text);
      }

      master.Document.Invalidate();

      master.Progress.Percent(100);
      master.Progress.Wait(false);

      // A rejected run shows a message; a valid one hands the block to the insert command for
      // placing.
      if (!valid) MessageBox.Show(master, "Pituusleikkausta ei voi laskea.\n", "Pituusleikkaukset", MessageBoxButtons.OK, MessageBoxIcon.Error);
      else master.Document.CommandAction.CmdInsert(block.Name, null, FollowMode.NoFollow, null, 1.0, 1.0, 1.0, 0.0);

      Utility.UndoEnd(master.Document, false, undo);
    }

    /// <summary>
    /// Cuts every triangle of the triangulation with the plane given by a point and a normal, then
    /// joins the cut segments into polylines. It appends one vdCurves group holding those polylines
    /// to result, creating result if it is null.
    /// </summary>
    private void CalculateSlices(vdPolyface triangulation, gPoint planepoint, Vector planenormal, ref vdPolyCurves result)
    {
      // A null result is replaced with a new collection; callers pass null and get the new one
      // back through ref.
      if (result == null) result = new vdPolyCurves();

      vdSelection sectionposes = new vdSelection();
      sectionposes.FreezeEvents = true;
      foreach (gTriangle tr in triangulation.GetTriangles())
      {
        gPoint p1, p2;
        // Only status 1 results become a segment; any other result adds nothing.
        int status = Globals.Intersection3DTrianglePlane(tr.mp1, tr.mp2, tr.mp3, planenormal, planepoint, out p1, out p2);
        if (status == 1) sectionposes.AddItem(new vdLine(p1, p2));
      }

      // When no triangle is cut, the loop below still adds one empty polyline, which the callers
      // skip because it has fewer than two vertices.
      vdCurves sections = new vdCurves();
      bool more = true;
      // Each pass joins as many remaining segments as possible into one polyline, removes the
      // joined segments and repeats until one pass uses all that remain.
      while (more)
      {
        vdPolyline pltmp = new vdPolyline();
        // Segment ends within 1e-6 of each other are treated as connected.
        vdEntities retlist = pltmp.JoinEntities(sectionposes, 1e-6);
        // The loop stops when the pass joined every remaining segment.
        if (retlist.Count == sectionposes.Count) more = false;
        sections.AddItem(pltmp);
        pltmp.SetUnRegisterDocument(master.Document);
        pltmp.setDocumentDefaults();
        pltmp.LineWeight = VdConstLineWeight.LW_BYBLOCK;

        // Only the segments used in this pass are removed before the next pass.
        if (more) foreach (vdFigure f in retlist) sectionposes.RemoveItem(f);
      }

      // All polylines from one call are added as a single group, which is why callers loop over
      // groups and then curves.
      result.AddItem(sections);
    }

    /// <summary>
    /// Removes vertices that lie on a straight run, in place. A, B, C on one line followed by a
    /// turn to D becomes A, C, D; a two-vertex line keeps both ends.
    /// </summary>
    private void PolylineClean(vdPolyline pl)
    {
      // With fewer than two vertices there is no direction to compare, so the line is left as it
      // is.
      if (pl.VertexList.Count < 2) return;

      vdPolyline result = new vdPolyline();
      int cur = 0;
      int cnt = pl.VertexList.Count;

      result.VertexList.Add(pl.VertexList[0]);
      int i = 2;
      // Direction from the current kept vertex to the next one, as a unit vector.
      Vector v1 = new Vector(pl.VertexList[cur] as gPoint, pl.VertexList[cur + 1] as gPoint);
      v1.Normalize();
      // Vertices further along are tested one at a time against the direction from the current
      // kept vertex.
      while (cur + i < cnt)
      {
        Vector v2 = new Vector(pl.VertexList[cur] as gPoint, pl.VertexList[cur + i] as gPoint);
        v2.Normalize();
        // Same unit direction within 1e-6, so the in-between vertex is dropped and the next one is
        // tested.
        if (v1.AreEqual(v2, 1e-6)) i++;
        else
        {
          // Direction changed: the last vertex that still lay on the run is kept, and the run
          // starts again from it.
          result.VertexList.Add(pl.VertexList[cur + i - 1]);
          cur += i - 1;
          i = 2;
          v1 = new Vector(pl.VertexList[cur] as gPoint, pl.VertexList[cur + 1] as gPoint);
          v1.Normalize();
        }
      }
      // The last vertex is always kept.
      result.VertexList.Add(pl.VertexList[cnt - 1]);
      // The cleaned vertex list replaces the original on the same polyline, so callers keep their
      // reference.
      pl.VertexList = result.VertexList;
    }

    /// <summary>
    /// Adds one coloured copy of each triangulation, built by GroundVisual.CreateColoring from the
    /// colour control's heights and colours, on the colouring layer, with an optional legend.
    /// </summary>
    private void ColoringCreate()
    {
      master.Progress.Wait();

      int undo = Utility.UndoBegin(master.Document);

      // Creates the layer if missing; it also becomes the active layer afterwards.
      vdLayer l = Utility.LayerEnsure(master.Document, "_VÄRITYS");
      l.PenColor.AlphaBlending = 255;

      List<double> heights;
      List<int> colorindexes;
      List<Color> colors;
      // The control returns parallel lists: a height, its palette index and its colour share the
      // same position.
      LevelingColors.GetHeightsAndColors(out heights, out colorindexes, out colors);

      ElevatedGradientColors ec = new ElevatedGradientColors();
      ElevatedGradientColors.vdElevatedGradientColorKeyValuePair vp = new ElevatedGradientColors.vdElevatedGradientColorKeyValuePair();
      for (int n = 0; n < heights.Count; n++)
      {
        vp.Key = heights[n];
        vp.Value = colors[n];
        ec.Add(vp);
      }

      // Each triangulation gets a separate coloured polyface; the gradient button decides whether
      // colours blend between heights.
      foreach (vdPolyface tr in triangulations)
      {
        // The colouring polyface goes on the colouring layer and into the active layout.
        vdPolyface coloringpolyface = GroundVisual.CreateColoring(master, tr, heights, colorindexes, colors, ColoringGradient.Checked);
        coloringpolyface.Layer = l;
        master.Document.ActiveLayOut.Entities.AddItem(coloringpolyface);
      }

      master.Document.ActiveLayer = l;

      // The legend uses the same gradient setting as the colouring.
      if (ColoringLegend.Enabled && ColoringLegend.Checked)
      {
        master.Progress.Wait(false);
        LevelingColorsControl.CreateLegendBlock(master, heights.ToArray(), colors.ToArray(), ColoringGradient.Checked);
        master.Progress.Wait();
      }

      // The colour settings are saved after each colouring run.
      ColoringPropertiesSet();
      
      master.Document.Update();
      master.Document.Invalidate();

      // Closed with false, since this mode has no validity check.
      Utility.UndoEnd(master.Document, false, undo);
      
      master.Progress.Wait(false);
    }

    /// <summary>
    /// Writes the colour control's fifteen settings to layer "0" under the keys Execute reads when
    /// the dialog opens.
    /// </summary>
    private void ColoringPropertiesSet()
    {
      LevelingColorsControl.Settings settings = LevelingColors.GetSettings();
      Utility.PropertySet(l0, "MM_TRICLRNGH0", settings.ColorHeight0);
      Utility.PropertySet(l0, "MM_TRICLRNGH1", settings.ColorHeight1);
      Utility.PropertySet(l0, "MM_TRICLRNGH2", settings.ColorHeight2);
      Utility.PropertySet(l0, "MM_TRICLRNGH3", settings.ColorHeight3);
      Utility.PropertySet(l0, "MM_TRICLRNGH4", settings.ColorHeight4);
      Utility.PropertySet(l0, "MM_TRICLRNGHON0", settings.ColorOn0);
      Utility.PropertySet(l0, "MM_TRICLRNGHON1", settings.ColorOn1);
      Utility.PropertySet(l0, "MM_TRICLRNGHON2", settings.ColorOn2);
      Utility.PropertySet(l0, "MM_TRICLRNGHON3", settings.ColorOn3);
      Utility.PropertySet(l0, "MM_TRICLRNGHON4", settings.ColorOn4);
      Utility.PropertySet(l0, "MM_TRICLRNGCI0", settings.ColorIndex0);
      Utility.PropertySet(l0, "MM_TRICLRNGCI1", settings.ColorIndex1);
      Utility.PropertySet(l0, "MM_TRICLRNGCI2", settings.ColorIndex2);
      Utility.PropertySet(l0, "MM_TRICLRNGCI3", settings.ColorIndex3);
      Utility.PropertySet(l0, "MM_TRICLRNGCI4", settings.ColorIndex4);
    }

    /// <summary>
    /// The colour control asks for a height point; the dialog closes and Execute performs the pick.
    /// </summary>
    private void LevelingColors_HeightPicking(string obj)
    {
      if (obj == "GetHeightWorldPoint")
      {
        pickheight = true;
        Close();
      }
    }

    /// <summary>
    /// The colour control is the sender, so no text box is reformatted; only the colour box and OK
    /// button states are recomputed.
    /// </summary>
    private void LevelingColors_StateChanged(string obj)
    {
      Value_Validating(LevelingColors, new CancelEventArgs());
    }

    /// <summary>
    /// Checks every text box in one pass. Only the sender's box is reformatted and stored in its
    /// field. A null sender makes every box count towards Cancel, and a box sender makes only
    /// itself count.
    /// </summary>
    private void Value_Validating(object sender, CancelEventArgs e)
    {
      // Null for a null sender or a sender that is not a Control; used only for focusing a text
      // box at the end.
      Control control = sender as Control;
      vdDocument doc = master.Document;
      // Cancel is reset first, so a value passed in by the caller has no effect.
      e.Cancel = false;

      double value;

      // Each value must parse as a number in the given unit and be positive, or zero where zero is
      // allowed.
      bool ok = Utility.NumberValidate(doc, GridSize.Text, out value, double.NaN, Utility.NumberUnit.m, false);
      ok = ok && value > 0;
      // The sender's own box is the only one that can cancel, apart from a null sender which lets
      // every box cancel.
      if (sender == null || sender == GridSize) e.Cancel = e.Cancel || !ok; ;
      // Only a valid sender box is rewritten in the standard format; that text becomes the new
      // Escape value and the number goes into its field.
      if (ok && sender == GridSize)
      {
        GridSize.Text = Utility.NumberFormat(master, value, Utility.NumberUnit.m);
        GridSize.Tag = GridSize.Text;
        gridvalue = value;
      }

      ok = Utility.NumberValidate(doc, ContourHeight.Text, out value, double.NaN, Utility.NumberUnit.m, false);
      ok = ok && value > 0;
      if (sender == null || sender == ContourHeight) e.Cancel = e.Cancel || !ok;
      if (ok && sender == ContourHeight)
      {
        ContourHeight.Text = Utility.NumberFormat(master, value, Utility.NumberUnit.m);
        ContourHeight.Tag = ContourHeight.Text;
        contourvalue = value;
      }

      ok = Utility.NumberValidate(doc, SliceSize.Text, out value, double.NaN, Utility.NumberUnit.m, false);
      ok = ok && value > 0;
      if (sender == null || sender == SliceSize) e.Cancel = e.Cancel || !ok;
      if (ok && sender == SliceSize)
      {
        SliceSize.Text = Utility.NumberFormat(master, value, Utility.NumberUnit.m);
        SliceSize.Tag = SliceSize.Text;
        slicesizevalue = value;
      }

      ok = Utility.NumberValidate(doc, SliceStart.Text, out value, double.NaN, Utility.NumberUnit.m, false);
      ok = ok && value >= 0;
      if (sender == null || sender == SliceStart) e.Cancel = e.Cancel || !ok;
      if (ok && sender == SliceStart)
      {
        SliceStart.Text = Utility.NumberFormat(master, value, Utility.NumberUnit.m);
        SliceStart.Tag = SliceStart.Text;
        slicestartvalue = value;
      }

      ok = Utility.NumberValidate(doc, SliceWidth.Text, out value, double.NaN, Utility.NumberUnit.m, false);
      ok = ok && value > 0;
      if (sender == null || sender == SliceWidth) e.Cancel = e.Cancel || !ok;
      if (ok && sender == SliceWidth)
      {
        SliceWidth.Text = Utility.NumberFormat(master, value, Utility.NumberUnit.m);
        SliceWidth.Tag = SliceWidth.Text;
        slicewidthvalue = value;
      }

      // The slice count is parsed as a piece count, not a length.
      ok = Utility.NumberValidate(doc, SliceAmount.Text, out value, double.NaN, Utility.NumberUnit.Pcs, false);
      ok = ok && value > 0;
      if (sender == null || sender == SliceAmount) e.Cancel = e.Cancel || !ok;
      if (ok && sender == SliceAmount)
      {
        SliceAmount.Text = Utility.NumberFormat(master, value, Utility.NumberUnit.Pcs);
        SliceAmount.Tag = SliceAmount.Text;
        // The cast truncates, so 5.7 is stored as 5.
        sliceamountvalue = (int) value;
      }

      ok = Utility.NumberValidate(doc, SliceLongStart.Text, out value, double.NaN, Utility.NumberUnit.m, false);
      ok = ok && value >= 0;
      if (sender == null || sender == SliceLongStart) e.Cancel = e.Cancel || !ok;
      if (ok && sender == SliceLongStart)
      {
        SliceLongStart.Text = Utility.NumberFormat(master, value, Utility.NumberUnit.m);
        SliceLongStart.Tag = SliceLongStart.Text;
        slicelongstartvalue = value;
      }

      ok = Utility.NumberValidate(doc, SliceLongEnd.Text, out value, double.NaN, Utility.NumberUnit.m, false);
      ok = ok && value >= 0;
      if (sender == null || sender == SliceLongEnd) e.Cancel = e.Cancel || !ok;
      if (ok && sender == SliceLongEnd)
      {
        SliceLongEnd.Text = Utility.NumberFormat(master, value, Utility.NumberUnit.m);
        SliceLongEnd.Tag = SliceLongEnd.Text;
        slicelongendvalue = value;
      }

      ok = Utility.NumberValidate(doc, SliceLongLength.Text, out value, double.NaN, Utility.NumberUnit.m, false);
      ok = ok && value >= 0;
      if (sender == null || sender == SliceLongLength) e.Cancel = e.Cancel || !ok;
      if (ok && sender == SliceLongLength)
      {
        SliceLongLength.Text = Utility.NumberFormat(master, value, Utility.NumberUnit.m);
        SliceLongLength.Tag = SliceLongLength.Text;
        slicelonglengthvalue = value;
      }

      ok = Utility.NumberValidate(doc, SliceLongResolution.Text, out value, double.NaN, Utility.NumberUnit.m, false);
      ok = ok && value >= 0;
      if (sender == null || sender == SliceLongResolution) e.Cancel = e.Cancel || !ok;
      if (ok && sender == SliceLongResolution)
      {
        SliceLongResolution.Text = Utility.NumberFormat(master, value, Utility.NumberUnit.m);
        SliceLongResolution.Tag = SliceLongResolution.Text;
        slicelongresolutionvalue = value;
      }

      // The colour box is enabled only for the three cases that use colours: grid with colouring
      // (and no failed check), contour with colouring, and colouring.
      ColorBox.Enabled = (!e.Cancel && Grid.Checked && GridColoring.Checked) || (Contour.Checked && ContourColor.Checked) || Coloring.Checked;

      // An invalid entry in the colour control also cancels.
      e.Cancel = e.Cancel || !LevelingColors.ValidatingOK;

      // Slice modes need a chosen line; grid and contour without colouring need nothing more;
      // every coloured case needs valid colour values.
      OKButton.Enabled = ok && 
                         (((Slice.Checked || SliceLong.Checked) && SliceLineOK()) ||
                          (Grid.Checked && !GridColoring.Checked) ||
                          (Grid.Checked && GridColoring.Checked && LevelingColors.ValuesOK) ||
                          (Contour.Checked && !ContourColor.Checked) ||
                          (Contour.Checked && ContourColor.Checked && LevelingColors.ValuesOK) ||
                          (Coloring.Checked && LevelingColors.ValuesOK));

      // An invalid text box keeps the focus with its text selected, and a beep sounds.
      if (e.Cancel && sender is TextBox)
      {
        (control as TextBox).Focus();
        (control as TextBox).SelectAll();
        Utility.Beep();
      }
    }

    /// <summary>
    /// Besides the check, both slice panels' status labels are updated in text and colour.
    /// </summary>
    private bool SliceLineOK()
    {
      bool ok = sliceline != null;
      SlicePickSelectedLabel.Text = ok ? "Valittu" : "Ei valittu";
      SliceLongPickSelectedLabel.Text = ok ? "Valittu" : "Ei valittu";
      SlicePickSelectedLabel.ForeColor = ok ? Color.Black : Color.Red;
      SliceLongPickSelectedLabel.ForeColor = ok ? Color.Black : Color.Red;

      return ok;
    }

    /// <summary>
    /// Marks Return and Escape as input keys, so the text box gets them in KeyDown rather than the
    /// form's accept and cancel buttons.
    /// </summary>
    private void Value_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
    {
      if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Escape) e.IsInputKey = true;
    }

    /// <summary>
    /// Return validates and reformats the box; Escape restores the last accepted text kept in Tag.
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
        // After restoring the Tag text, validation runs again so the field and OK state match that
        // text.
        control.Text = control.Tag as string;
        e.SuppressKeyPress = true;
        Value_Validating(sender, new CancelEventArgs());
      }
    }

    /// <summary>
    /// Validates the focused control before any button acts. A focused control that is not one of
    /// the text boxes only brings in the colour control's check.
    /// </summary>
    private bool CheckValidation()
    {
      // With no focused control there is nothing to check and the result is valid.
      if (ActiveControl != null)
      {
        CancelEventArgs ev = new CancelEventArgs();
        Value_Validating(ActiveControl, ev);
        return !ev.Cancel;
      }

      return true;
    }

    /// <summary>
    /// Handles every toggle and mode button. Option buttons flip their own state and its image and
    /// text; the two long-section end buttons act as a pair; any other sender selects a mode.
    /// </summary>
    private void ModifyButtons_Click(object sender, EventArgs e)
    {
      // An invalid entry in the focused box blocks the click, so the box keeps its focus.
      if (!CheckValidation()) return;

      // The legend can only be used while grid colouring is on.
      if (sender == GridColoring)
      {
        GridColoring.Checked = !GridColoring.Checked;
        GridColoring.Image = GridColoring.Checked ? Properties.Resources.Visible : Properties.Resources.VisibleNot;
        GridColoring.Text = GridColoring.Checked ? "      Päällä" : "      Pois";
        GridLegend.Enabled = Grid.Checked && GridColoring.Checked;
      }
      else if (sender == GridLegend)
      {
        GridLegend.Checked = !GridLegend.Checked;
        GridLegend.Image = GridLegend.Checked ? Properties.Resources.Visible : Properties.Resources.VisibleNot;
        GridLegend.Text = GridLegend.Checked ? "      Päällä" : "      Pois";
      }
      else if (sender == ContourColor)
      {
        ContourColor.Checked = !ContourColor.Checked;
        ContourColor.Image = ContourColor.Checked ? Properties.Resources.Visible : Properties.Resources.VisibleNot;
        ContourColor.Text = ContourColor.Checked ? "      Päällä" : "      Pois";
        ContourLegend.Enabled = Contour.Checked && ContourColor.Checked;
      }
      else if (sender == ContourLegend)
      {
        ContourLegend.Checked = !ContourLegend.Checked;
        ContourLegend.Image = ContourLegend.Checked ? Properties.Resources.Visible : Properties.Resources.VisibleNot;
        ContourLegend.Text = ContourLegend.Checked ? "      Päällä" : "      Pois";
      }
      else if (sender == ContourInfo)
      {
        ContourInfo.Checked = !ContourInfo.Checked;
        ContourInfo.Image = ContourInfo.Checked ? Properties.Resources.Visible : Properties.Resources.VisibleNot;
        ContourInfo.Text = ContourInfo.Checked ? "      Päällä" : "      Pois";
      }
      else if (sender == SliceToLine)
      {
        SliceToLine.Checked = !SliceToLine.Checked;
        SliceToLine.Image = SliceToLine.Checked ? Properties.Resources.Visible : Properties.Resources.VisibleNot;
        SliceToLine.Text = SliceToLine.Checked ? "      Päällä" : "      Pois";
      }
      else if (sender == ColoringGradient)
      {
        ColoringGradient.Checked = !ColoringGradient.Checked;
        ColoringGradient.Image = ColoringGradient.Checked ? Properties.Resources.Visible : Properties.Resources.VisibleNot;
        ColoringGradient.Text = ColoringGradient.Checked ? "      Päällä" : "      Pois";
      }
      else if (sender == ColoringLegend)
      {
        ColoringLegend.Checked = !ColoringLegend.Checked;
        ColoringLegend.Image = ColoringLegend.Checked ? Properties.Resources.Visible : Properties.Resources.VisibleNot;
        ColoringLegend.Text = ColoringLegend.Checked ? "      Päällä" : "      Pois";
      }
      else if (sender == SliceLongEndButton)
      {
        // End and length are exclusive: choosing one enables only its box, and only while the
        // long-section mode is active.
        SliceLongEndButton.Checked = true;
        SliceLongLengthButton.Checked = false;
        SliceLongEnd.Enabled = SliceLong.Checked && SliceLongEndButton.Checked;
        SliceLongLength.Enabled = SliceLong.Checked && SliceLongLengthButton.Checked;
      }
      else if (sender == SliceLongLengthButton)
      {
        SliceLongEndButton.Checked = false;
        SliceLongLengthButton.Checked = true;
        SliceLongEnd.Enabled = SliceLong.Checked && SliceLongEndButton.Checked;
        SliceLongLength.Enabled = SliceLong.Checked && SliceLongLengthButton.Checked;
      }
      else
      {
        // Mode selection: each mode is checked only when it is the sender, and its controls are
        // enabled and its panel shown, so one mode and panel are active at a time.
        Grid.Checked = sender == Grid;
        GridSize.Enabled = Grid.Checked;
        GridColoring.Enabled = Grid.Checked;
        GridLegend.Enabled = Grid.Checked && GridColoring.Checked;
        GridPanel.Visible = Grid.Checked;

        Contour.Checked = sender == Contour;
        ContourHeight.Enabled = Contour.Checked;
        ContourColor.Enabled = Contour.Checked;
        ContourLegend.Enabled = Contour.Checked && ContourColor.Checked;
        ContourInfo.Enabled = Contour.Checked;
        ContourPanel.Visible = Contour.Checked;
        
        Slice.Checked = sender == Slice;
        SlicePick.Enabled = Slice.Checked;
        SlicePickLine.Enabled = Slice.Checked;
        SliceSize.Enabled = Slice.Checked;
        SliceStart.Enabled = Slice.Checked;
        SliceWidth.Enabled = Slice.Checked;
        SliceAmount.Enabled = Slice.Checked;
        SliceToLine.Enabled = Slice.Checked;
        SlicePanel.Visible = Slice.Checked;

        SliceLong.Checked = sender == SliceLong;
        SliceLongPick.Enabled = SliceLong.Checked;
        SliceLongPickLine.Enabled = SliceLong.Checked;
        SliceLongStart.Enabled = SliceLong.Checked;
        SliceLongEndButton.Enabled = SliceLong.Checked;
        SliceLongEnd.Enabled = SliceLong.Checked && SliceLongEndButton.Checked;
        SliceLongLengthButton.Enabled = SliceLong.Checked;
        SliceLongLength.Enabled = SliceLong.Checked && SliceLongLengthButton.Checked;
        SliceLongResolution.Enabled = SliceLong.Checked;
        SliceLongPanel.Visible = SliceLong.Checked;

        Coloring.Checked = sender == Coloring;
        ColoringGradient.Enabled = Coloring.Checked;
        ColoringLegend.Enabled = Coloring.Checked;
        ColoringPanel.Visible = Coloring.Checked;
      }
      // Revalidates after every change, so the colour box and the OK button follow the new state.
      CheckValidation();
    }

    /// <summary>
    /// Requests a line pick, either an existing polyline or a line drawn by two points, and closes
    /// the dialog so the pick can happen in the drawing.
    /// </summary>
    private void SlicePick_Click(object sender, EventArgs e)
    {
      if (!CheckValidation()) return;

      // The cross-section and long-section buttons lead to the same pick, because both modes share
      // sliceline.
      if (sender == SlicePick || sender == SliceLongPick) pickpoly = true;
      else if (sender == SlicePickLine || sender == SliceLongPickLine) pickline = true;
      // Closing without a DialogResult returns a non-OK result to Execute, which then reads the
      // flag.
      Close();
    }

    /// <summary>
    /// OK closes the dialog only when the focused control passes validation.
    /// </summary>
    private void OKButton_Click(object sender, EventArgs e)
    {
      if (CheckValidation())
      {
        DialogResult = DialogResult.OK;
        Close();
      }
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Releases the designer container before the form's own resources.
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
    /// Designer layout. The mode buttons have AutoCheck off, so their checked state changes only in
    /// code. The settings panels are laid out side by side to the right and are moved into
    /// SettingsBox by Execute. OKButton is the accept button, and CloseButton is the cancel button
    /// with a Cancel result.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TriangulationVisualizeDialog));
      this.SliceAmount = new System.Windows.Forms.TextBox();
      this.SliceAmountLabel = new System.Windows.Forms.Label();
      this.SliceWidth = new System.Windows.Forms.TextBox();
      this.SliceWidthLabel = new System.Windows.Forms.Label();
      this.SliceStart = new System.Windows.Forms.TextBox();
      this.SliceStartLabel = new System.Windows.Forms.Label();
      this.SliceSize = new System.Windows.Forms.TextBox();
      this.SliceSizeLabel = new System.Windows.Forms.Label();
      this.ContourHeight = new System.Windows.Forms.TextBox();
      this.ContourHeightLabel = new System.Windows.Forms.Label();
      this.GridSize = new System.Windows.Forms.TextBox();
      this.GridSizeLabel = new System.Windows.Forms.Label();
      this.CloseButton = new System.Windows.Forms.Button();
      this.OKButton = new System.Windows.Forms.Button();
      this.SelectionPanel = new System.Windows.Forms.TableLayoutPanel();
      this.Coloring = new mm.ToolButton();
      this.Grid = new mm.ToolButton();
      this.Contour = new mm.ToolButton();
      this.Slice = new mm.ToolButton();
      this.SliceLong = new mm.ToolButton();
      this.GridPanel = new System.Windows.Forms.TableLayoutPanel();
      this.GridColoringLabel = new System.Windows.Forms.Label();
      this.GridColoring = new mm.ToolButton();
      this.ContourPanel = new System.Windows.Forms.TableLayoutPanel();
      this.ContourColorLabel = new System.Windows.Forms.Label();
      this.ContourColor = new mm.ToolButton();
      this.ContourInfoLabel = new System.Windows.Forms.Label();
      this.ContourInfo = new mm.ToolButton();
      this.SlicePanel = new System.Windows.Forms.TableLayoutPanel();
      this.SlicePickLine = new mm.ToolButton();
      this.SliceToLineLabel = new System.Windows.Forms.Label();
      this.SlicePickLabel = new System.Windows.Forms.Label();
      this.SlicePickSelectedLabel = new System.Windows.Forms.Label();
      this.SlicePick = new mm.ToolButton();
      this.SliceToLine = new mm.ToolButton();
      this.SettingsBox = new System.Windows.Forms.GroupBox();
      this.Tooltip = new System.Windows.Forms.ToolTip(this.components);
      this.SliceLongPickLine = new mm.ToolButton();
      this.SliceLongPick = new mm.ToolButton();
      this.SliceLongPanel = new System.Windows.Forms.TableLayoutPanel();
      this.SliceLongPickSelectedLabel = new System.Windows.Forms.Label();
      this.SliceLongLengthButton = new mm.ToolButton();
      this.SliceLongEndButton = new mm.ToolButton();
      this.SliceLongEnd = new System.Windows.Forms.TextBox();
      this.SliceLongPickLabel = new System.Windows.Forms.Label();
      this.SliceLongStartLabel = new System.Windows.Forms.Label();
      this.SliceLongStart = new System.Windows.Forms.TextBox();
      this.SliceLongResolutionLabel = new System.Windows.Forms.Label();
      this.SliceLongResolution = new System.Windows.Forms.TextBox();
      this.SliceLongLength = new System.Windows.Forms.TextBox();
      this.ColoringGradientLabel = new System.Windows.Forms.Label();
      this.ColoringGradient = new mm.ToolButton();
      this.ColoringPanel = new System.Windows.Forms.TableLayoutPanel();
      this.ColorBox = new System.Windows.Forms.GroupBox();
      this.LevelingColors = new mm.LevelingColorsControl();
      this.GridLegendLabel = new System.Windows.Forms.Label();
      this.ContourLegendLabel = new System.Windows.Forms.Label();
      this.ColoringLegendLabel = new System.Windows.Forms.Label();
      this.GridLegend = new mm.ToolButton();
      this.ContourLegend = new mm.ToolButton();
      this.ColoringLegend = new mm.ToolButton();
      this.SelectionPanel.SuspendLayout();
      this.GridPanel.SuspendLayout();
      this.ContourPanel.SuspendLayout();
      this.SlicePanel.SuspendLayout();
      this.SettingsBox.SuspendLayout();
      this.SliceLongPanel.SuspendLayout();
      this.ColoringPanel.SuspendLayout();
      this.ColorBox.SuspendLayout();
      this.SuspendLayout();
      // 
      // SliceAmount
      // 
      this.SlicePanel.SetColumnSpan(this.SliceAmount, 5);
      this.SliceAmount.Dock = System.Windows.Forms.DockStyle.Fill;
      this.SliceAmount.Location = new System.Drawing.Point(131, 104);
      this.SliceAmount.Margin = new System.Windows.Forms.Padding(0);
      this.SliceAmount.MinimumSize = new System.Drawing.Size(4, 21);
      this.SliceAmount.Name = "SliceAmount";
      this.SliceAmount.Size = new System.Drawing.Size(116, 23);
      this.SliceAmount.TabIndex = 13;
      this.SliceAmount.WordWrap = false;
      this.SliceAmount.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Value_KeyDown);
      this.SliceAmount.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.Value_PreviewKeyDown);
      this.SliceAmount.Validating += new System.ComponentModel.CancelEventHandler(this.Value_Validating);
      // 
      // SliceAmountLabel
      // 
      this.SliceAmountLabel.AutoSize = true;
      this.SliceAmountLabel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.SliceAmountLabel.ForeColor = System.Drawing.SystemColors.GrayText;
      this.SliceAmountLabel.Location = new System.Drawing.Point(0, 104);
      this.SliceAmountLabel.Margin = new System.Windows.Forms.Padding(0);
      this.SliceAmountLabel.Name = "SliceAmountLabel";
      this.SliceAmountLabel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
      this.SliceAmountLabel.Size = new System.Drawing.Size(130, 23);
      this.SliceAmountLabel.TabIndex = 28;
      this.SliceAmountLabel.Text = "Lukumäärä";
      this.SliceAmountLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // SliceWidth
      // 
      this.SlicePanel.SetColumnSpan(this.SliceWidth, 5);
      this.SliceWidth.Dock = System.Windows.Forms.DockStyle.Fill;
      this.SliceWidth.Location = new System.Drawing.Point(131, 78);
      this.SliceWidth.Margin = new System.Windows.Forms.Padding(0);
      this.SliceWidth.MinimumSize = new System.Drawing.Size(4, 21);
      this.SliceWidth.Name = "SliceWidth";
      this.SliceWidth.Size = new System.Drawing.Size(116, 23);
      this.SliceWidth.TabIndex = 12;
      this.SliceWidth.WordWrap = false;
      this.SliceWidth.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Value_KeyDown);
      this.SliceWidth.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.Value_PreviewKeyDown);
      this.SliceWidth.Validating += new System.ComponentModel.CancelEventHandler(this.Value_Validating);
      // 
      // SliceWidthLabel
      // 
      this.SliceWidthLabel.AutoSize = true;
      this.SliceWidthLabel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.SliceWidthLabel.ForeColor = System.Drawing.SystemColors.GrayText;
      this.SliceWidthLabel.Location = new System.Drawing.Point(0, 78);
      this.SliceWidthLabel.Margin = new System.Windows.Forms.Padding(0);
      this.SliceWidthLabel.Name = "SliceWidthLabel";
      this.SliceWidthLabel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
      this.SliceWidthLabel.Size = new System.Drawing.Size(130, 23);
      this.SliceWidthLabel.TabIndex = 26;
      this.SliceWidthLabel.Text = "Leveys (m)";
      this.SliceWidthLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // SliceStart
      // 
      this.SlicePanel.SetColumnSpan(this.SliceStart, 5);
      this.SliceStart.Dock = System.Windows.Forms.DockStyle.Fill;
      this.SliceStart.Location = new System.Drawing.Point(131, 26);
      this.SliceStart.Margin = new System.Windows.Forms.Padding(0);
      this.SliceStart.MinimumSize = new System.Drawing.Size(4, 21);
      this.SliceStart.Name = "SliceStart";
      this.SliceStart.Size = new System.Drawing.Size(116, 23);
      this.SliceStart.TabIndex = 10;
      this.SliceStart.WordWrap = false;
      this.SliceStart.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Value_KeyDown);
      this.SliceStart.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.Value_PreviewKeyDown);
      this.SliceStart.Validating += new System.ComponentModel.CancelEventHandler(this.Value_Validating);
      // 
      // SliceStartLabel
      // 
      this.SliceStartLabel.AutoSize = true;
      this.SliceStartLabel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.SliceStartLabel.ForeColor = System.Drawing.SystemColors.GrayText;
      this.SliceStartLabel.Location = new System.Drawing.Point(0, 26);
      this.SliceStartLabel.Margin = new System.Windows.Forms.Padding(0);
      this.SliceStartLabel.Name = "SliceStartLabel";
      this.SliceStartLabel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
      this.SliceStartLabel.Size = new System.Drawing.Size(130, 23);
      this.SliceStartLabel.TabIndex = 22;
      this.SliceStartLabel.Text = "Aloitus (m)";
      this.SliceStartLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // SliceSize
      // 
      this.SlicePanel.SetColumnSpan(this.SliceSize, 5);
      this.SliceSize.Dock = System.Windows.Forms.DockStyle.Fill;
      this.SliceSize.Location = new System.Drawing.Point(131, 52);
      this.SliceSize.Margin = new System.Windows.Forms.Padding(0);
      this.SliceSize.MinimumSize = new System.Drawing.Size(4, 21);
      this.SliceSize.Name = "SliceSize";
      this.SliceSize.Size = new System.Drawing.Size(116, 23);
      this.SliceSize.TabIndex = 11;
      this.SliceSize.WordWrap = false;
      this.SliceSize.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Value_KeyDown);
      this.SliceSize.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.Value_PreviewKeyDown);
      this.SliceSize.Validating += new System.ComponentModel.CancelEventHandler(this.Value_Validating);
      // 
      // SliceSizeLabel
      // 
      this.SliceSizeLabel.AutoSize = true;
      this.SliceSizeLabel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.SliceSizeLabel.ForeColor = System.Drawing.SystemColors.GrayText;
      this.SliceSizeLabel.Location = new System.Drawing.Point(0, 52);
      this.SliceSizeLabel.Margin = new System.Windows.Forms.Padding(0);
      this.SliceSizeLabel.Name = "SliceSizeLabel";
      this.SliceSizeLabel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
      this.SliceSizeLabel.Size = new System.Drawing.Size(130, 23);
      this.SliceSizeLabel.TabIndex = 24;
      this.SliceSizeLabel.Text = "Leikkausväli (m)";
      this.SliceSizeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // ContourHeight
      // 
      this.ContourHeight.Dock = System.Windows.Forms.DockStyle.Fill;
      this.ContourHeight.Location = new System.Drawing.Point(131, 0);
      this.ContourHeight.Margin = new System.Windows.Forms.Padding(0);
      this.ContourHeight.MinimumSize = new System.Drawing.Size(4, 21);
      this.ContourHeight.Name = "ContourHeight";
      this.ContourHeight.Size = new System.Drawing.Size(116, 23);
      this.ContourHeight.TabIndex = 5;
      this.ContourHeight.WordWrap = false;
      this.ContourHeight.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Value_KeyDown);
      this.ContourHeight.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.Value_PreviewKeyDown);
      this.ContourHeight.Validating += new System.ComponentModel.CancelEventHandler(this.Value_Validating);
      // 
      // ContourHeightLabel
      // 
      this.ContourHeightLabel.AutoSize = true;
      this.ContourHeightLabel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.ContourHeightLabel.ForeColor = System.Drawing.SystemColors.GrayText;
      this.ContourHeightLabel.Location = new System.Drawing.Point(0, 0);
      this.ContourHeightLabel.Margin = new System.Windows.Forms.Padding(0);
      this.ContourHeightLabel.Name = "ContourHeightLabel";
      this.ContourHeightLabel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
      this.ContourHeightLabel.Size = new System.Drawing.Size(130, 23);
      this.ContourHeightLabel.TabIndex = 11;
      this.ContourHeightLabel.Text = "Korkeusväli (m)";
      this.ContourHeightLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // GridSize
      // 
      this.GridSize.Dock = System.Windows.Forms.DockStyle.Fill;
      this.GridSize.Location = new System.Drawing.Point(131, 0);
      this.GridSize.Margin = new System.Windows.Forms.Padding(0);
      this.GridSize.MinimumSize = new System.Drawing.Size(4, 21);
      this.GridSize.Name = "GridSize";
      this.GridSize.Size = new System.Drawing.Size(116, 23);
      this.GridSize.TabIndex = 2;
      this.GridSize.WordWrap = false;
      this.GridSize.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Value_KeyDown);
      this.GridSize.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.Value_PreviewKeyDown);
      this.GridSize.Validating += new System.ComponentModel.CancelEventHandler(this.Value_Validating);
      // 
      // GridSizeLabel
      // 
      this.GridSizeLabel.AutoSize = true;
      this.GridSizeLabel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.GridSizeLabel.ForeColor = System.Drawing.SystemColors.GrayText;
      this.GridSizeLabel.Location = new System.Drawing.Point(0, 0);
      this.GridSizeLabel.Margin = new System.Windows.Forms.Padding(0);
      this.GridSizeLabel.Name = "GridSizeLabel";
      this.GridSizeLabel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
      this.GridSizeLabel.Size = new System.Drawing.Size(130, 23);
      this.GridSizeLabel.TabIndex = 4;
      this.GridSizeLabel.Text = "Ruututiheys (m)";
      this.GridSizeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // CloseButton
      // 
      this.CloseButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.CloseButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.CloseButton.Location = new System.Drawing.Point(530, 268);
      this.CloseButton.Name = "CloseButton";
      this.CloseButton.Size = new System.Drawing.Size(78, 25);
      this.CloseButton.TabIndex = 1;
      this.CloseButton.Text = "&Peruuta";
      this.CloseButton.UseVisualStyleBackColor = true;
      // 
      // OKButton
      // 
      this.OKButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.OKButton.Location = new System.Drawing.Point(446, 268);
      this.OKButton.Name = "OKButton";
      this.OKButton.Size = new System.Drawing.Size(78, 25);
      this.OKButton.TabIndex = 0;
      this.OKButton.Text = "OK";
      this.OKButton.UseVisualStyleBackColor = true;
      this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
      // 
      // SelectionPanel
      // 
      this.SelectionPanel.ColumnCount = 10;
      this.SelectionPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 117F));
      this.SelectionPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 1F));
      this.SelectionPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 117F));
      this.SelectionPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 1F));
      this.SelectionPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 117F));
      this.SelectionPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 1F));
      this.SelectionPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 117F));
      this.SelectionPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 1F));
      this.SelectionPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 118F));
      this.SelectionPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 12F));
      this.SelectionPanel.Controls.Add(this.Coloring, 4, 0);
      this.SelectionPanel.Controls.Add(this.Grid, 0, 0);
      this.SelectionPanel.Controls.Add(this.Contour, 2, 0);
      this.SelectionPanel.Controls.Add(this.Slice, 6, 0);
      this.SelectionPanel.Controls.Add(this.SliceLong, 8, 0);
      this.SelectionPanel.Location = new System.Drawing.Point(16, 16);
      this.SelectionPanel.Name = "SelectionPanel";
      this.SelectionPanel.RowCount = 2;
      this.SelectionPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
      this.SelectionPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
      this.SelectionPanel.Size = new System.Drawing.Size(602, 26);
      this.SelectionPanel.TabIndex = 31;
      // 
      // Coloring
      // 
      this.Coloring.Appearance = System.Windows.Forms.Appearance.Button;
      this.Coloring.AutoCheck = false;
      this.Coloring.Dock = System.Windows.Forms.DockStyle.Fill;
      this.Coloring.FlatAppearance.BorderSize = 0;
      this.Coloring.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int) (((byte) (190)))), ((int) (((byte) (205)))), ((int) (((byte) (225)))));
      this.Coloring.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int) (((byte) (190)))), ((int) (((byte) (205)))), ((int) (((byte) (225)))));
      this.Coloring.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int) (((byte) (205)))), ((int) (((byte) (220)))), ((int) (((byte) (240)))));
      this.Coloring.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.Coloring.ForeColor = System.Drawing.SystemColors.ControlText;
      this.Coloring.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.Coloring.Location = new System.Drawing.Point(236, 0);
      this.Coloring.Margin = new System.Windows.Forms.Padding(0);
      this.Coloring.Name = "Coloring";
      this.Coloring.Size = new System.Drawing.Size(117, 23);
      this.Coloring.TabIndex = 38;
      this.Coloring.TabStop = false;
      this.Coloring.Text = "Väritys";
      this.Coloring.Click += new System.EventHandler(this.ModifyButtons_Click);
      // 
      // Grid
      // 
      this.Grid.Appearance = System.Windows.Forms.Appearance.Button;
      this.Grid.AutoCheck = false;
      this.Grid.Dock = System.Windows.Forms.DockStyle.Fill;
      this.Grid.FlatAppearance.BorderSize = 0;
      this.Grid.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int) (((byte) (190)))), ((int) (((byte) (205)))), ((int) (((byte) (225)))));
      this.Grid.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int) (((byte) (190)))), ((int) (((byte) (205)))), ((int) (((byte) (225)))));
      this.Grid.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int) (((byte) (205)))), ((int) (((byte) (220)))), ((int) (((byte) (240)))));
      this.Grid.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.Grid.ForeColor = System.Drawing.SystemColors.ControlText;
      this.Grid.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.Grid.Location = new System.Drawing.Point(0, 0);
      this.Grid.Margin = new System.Windows.Forms.Padding(0);
      this.Grid.Name = "Grid";
      this.Grid.Size = new System.Drawing.Size(117, 23);
      this.Grid.TabIndex = 3;
      this.Grid.TabStop = false;
      this.Grid.Text = "Ruudutus";
      this.Grid.Click += new System.EventHandler(this.ModifyButtons_Click);
      // 
      // Contour
      // 
      this.Contour.Appearance = System.Windows.Forms.Appearance.Button;
      this.Contour.AutoCheck = false;
      this.Contour.Dock = System.Windows.Forms.DockStyle.Fill;
      this.Contour.FlatAppearance.BorderSize = 0;
      this.Contour.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int) (((byte) (190)))), ((int) (((byte) (205)))), ((int) (((byte) (225)))));
      this.Contour.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int) (((byte) (190)))), ((int) (((byte) (205)))), ((int) (((byte) (225)))));
      this.Contour.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int) (((byte) (205)))), ((int) (((byte) (220)))), ((int) (((byte) (240)))));
      this.Contour.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.Contour.ForeColor = System.Drawing.SystemColors.ControlText;
      this.Contour.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.Contour.Location = new System.Drawing.Point(118, 0);
      this.Contour.Margin = new System.Windows.Forms.Padding(0);
      this.Contour.Name = "Contour";
      this.Contour.Size = new System.Drawing.Size(117, 23);
      this.Contour.TabIndex = 10;
      this.Contour.TabStop = false;
      this.Contour.Text = "Korkeuskäyrät";
      this.Contour.Click += new System.EventHandler(this.ModifyButtons_Click);
      // 
      // Slice
      // 
      this.Slice.Appearance = System.Windows.Forms.Appearance.Button;
      this.Slice.AutoCheck = false;
      this.Slice.Dock = System.Windows.Forms.DockStyle.Fill;
      this.Slice.FlatAppearance.BorderSize = 0;
      this.Slice.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int) (((byte) (190)))), ((int) (((byte) (205)))), ((int) (((byte) (225)))));
      this.Slice.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int) (((byte) (190)))), ((int) (((byte) (205)))), ((int) (((byte) (225)))));
      this.Slice.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int) (((byte) (205)))), ((int) (((byte) (220)))), ((int) (((byte) (240)))));
      this.Slice.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.Slice.ForeColor = System.Drawing.SystemColors.ControlText;
      this.Slice.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.Slice.Location = new System.Drawing.Point(354, 0);
      this.Slice.Margin = new System.Windows.Forms.Padding(0);
      this.Slice.Name = "Slice";
      this.Slice.Size = new System.Drawing.Size(117, 23);
      this.Slice.TabIndex = 20;
      this.Slice.TabStop = false;
      this.Slice.Text = "Poikkileikkaus";
      this.Slice.Click += new System.EventHandler(this.ModifyButtons_Click);
      // 
      // SliceLong
      // 
      this.SliceLong.Appearance = System.Windows.Forms.Appearance.Button;
      this.SliceLong.AutoCheck = false;
      this.SliceLong.Dock = System.Windows.Forms.DockStyle.Fill;
      this.SliceLong.FlatAppearance.BorderSize = 0;
      this.SliceLong.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int) (((byte) (190)))), ((int) (((byte) (205)))), ((int) (((byte) (225)))));
      this.SliceLong.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int) (((byte) (190)))), ((int) (((byte) (205)))), ((int) (((byte) (225)))));
      this.SliceLong.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int) (((byte) (205)))), ((int) (((byte) (220)))), ((int) (((byte) (240)))));
      this.SliceLong.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.SliceLong.ForeColor = System.Drawing.SystemColors.ControlText;
      this.SliceLong.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.SliceLong.Location = new System.Drawing.Point(472, 0);
      this.SliceLong.Margin = new System.Windows.Forms.Padding(0);
      this.SliceLong.Name = "SliceLong";
      this.SliceLong.Size = new System.Drawing.Size(118, 23);
      this.SliceLong.TabIndex = 37;
      this.SliceLong.TabStop = false;
      this.SliceLong.Text = "Pituusleikkaus";
      this.SliceLong.Click += new System.EventHandler(this.ModifyButtons_Click);
      // 
      // GridPanel
      // 
      this.GridPanel.ColumnCount = 4;
      this.GridPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 130F));
      this.GridPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 1F));
      this.GridPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 116F));
      this.GridPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 3F));
      this.GridPanel.Controls.Add(this.GridLegend, 2, 4);
      this.GridPanel.Controls.Add(this.GridLegendLabel, 0, 4);
      this.GridPanel.Controls.Add(this.GridColoringLabel, 0, 2);
      this.GridPanel.Controls.Add(this.GridSize, 2, 0);
      this.GridPanel.Controls.Add(this.GridSizeLabel, 0, 0);
      this.GridPanel.Controls.Add(this.GridColoring, 2, 2);
      this.GridPanel.Location = new System.Drawing.Point(6, 19);
      this.GridPanel.Name = "GridPanel";
      this.GridPanel.RowCount = 12;
      this.GridPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
      this.GridPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 3F));
      this.GridPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
      this.GridPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 3F));
      this.GridPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
      this.GridPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 3F));
      this.GridPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
      this.GridPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 3F));
      this.GridPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
      this.GridPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 3F));
      this.GridPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
      this.GridPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 2F));
      this.GridPanel.Size = new System.Drawing.Size(250, 158);
      this.GridPanel.TabIndex = 32;
      // 
      // GridColoringLabel
      // 
      this.GridColoringLabel.AutoSize = true;
      this.GridColoringLabel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.GridColoringLabel.ForeColor = System.Drawing.SystemColors.GrayText;
      this.GridColoringLabel.Location = new System.Drawing.Point(0, 26);
      this.GridColoringLabel.Margin = new System.Windows.Forms.Padding(0);
      this.GridColoringLabel.Name = "GridColoringLabel";
      this.GridColoringLabel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
      this.GridColoringLabel.Size = new System.Drawing.Size(130, 23);
      this.GridColoringLabel.TabIndex = 36;
      this.GridColoringLabel.Text = "Väritys";
      this.GridColoringLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // GridColoring
      // 
      this.GridColoring.Appearance = System.Windows.Forms.Appearance.Button;
      this.GridColoring.AutoCheck = false;
      this.GridColoring.Dock = System.Windows.Forms.DockStyle.Fill;
      this.GridColoring.FlatAppearance.BorderSize = 0;
      this.GridColoring.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int) (((byte) (190)))), ((int) (((byte) (205)))), ((int) (((byte) (225)))));
      this.GridColoring.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int) (((byte) (190)))), ((int) (((byte) (205)))), ((int) (((byte) (225)))));
      this.GridColoring.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int) (((byte) (205)))), ((int) (((byte) (220)))), ((int) (((byte) (240)))));
      this.GridColoring.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.GridColoring.ForeColor = System.Drawing.SystemColors.ControlText;
      this.GridColoring.Image = global::mm.Properties.Resources.VisibleNot;
      this.GridColoring.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.GridColoring.Location = new System.Drawing.Point(131, 26);
      this.GridColoring.Margin = new System.Windows.Forms.Padding(0);
      this.GridColoring.Name = "GridColoring";
      this.GridColoring.Size = new System.Drawing.Size(116, 23);
      this.GridColoring.TabIndex = 6;
      this.GridColoring.TabStop = false;
      this.GridColoring.Text = "      Pois";
      this.GridColoring.Click += new System.EventHandler(this.ModifyButtons_Click);
      // 
      // ContourPanel
      // 
      this.ContourPanel.ColumnCount = 4;
      this.ContourPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 130F));
      this.ContourPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 1F));
      this.ContourPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 116F));
      this.ContourPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 3F));
      this.ContourPanel.Controls.Add(this.ContourLegendLabel, 0, 4);
      this.ContourPanel.Controls.Add(this.ContourLegend, 2, 4);
      this.ContourPanel.Controls.Add(this.ContourColorLabel, 0, 2);
      this.ContourPanel.Controls.Add(this.ContourHeightLabel, 0, 0);
      this.ContourPanel.Controls.Add(this.ContourHeight, 2, 0);
      this.ContourPanel.Controls.Add(this.ContourColor, 2, 2);
      this.ContourPanel.Controls.Add(this.ContourInfoLabel, 0, 6);
      this.ContourPanel.Controls.Add(this.ContourInfo, 2, 6);
      this.ContourPanel.Location = new System.Drawing.Point(879, 65);
      this.ContourPanel.Name = "ContourPanel";
      this.ContourPanel.RowCount = 12;
      this.ContourPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
      this.ContourPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 3F));
      this.ContourPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
      this.ContourPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 3F));
      this.ContourPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
      this.ContourPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 3F));
      this.ContourPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
      this.ContourPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 3F));
      this.ContourPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
      this.ContourPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 3F));
      this.ContourPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
      this.ContourPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
      this.ContourPanel.Size = new System.Drawing.Size(250, 158);
      this.ContourPanel.TabIndex = 33;
      // 
      // ContourColorLabel
      // 
      this.ContourColorLabel.AutoSize = true;
      this.ContourColorLabel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.ContourColorLabel.ForeColor = System.Drawing.SystemColors.GrayText;
      this.ContourColorLabel.Location = new System.Drawing.Point(0, 26);
      this.ContourColorLabel.Margin = new System.Windows.Forms.Padding(0);
      this.ContourColorLabel.Name = "ContourColorLabel";
      this.ContourColorLabel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
      this.ContourColorLabel.Size = new System.Drawing.Size(130, 23);
      this.ContourColorLabel.TabIndex = 37;
      this.ContourColorLabel.Text = "Väritys";
      this.ContourColorLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // ContourColor
      // 
      this.ContourColor.Appearance = System.Windows.Forms.Appearance.Button;
      this.ContourColor.AutoCheck = false;
      this.ContourColor.Dock = System.Windows.Forms.DockStyle.Fill;
      this.ContourColor.FlatAppearance.BorderSize = 0;
      this.ContourColor.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int) (((byte) (190)))), ((int) (((byte) (205)))), ((int) (((byte) (225)))));
      this.ContourColor.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int) (((byte) (190)))), ((int) (((byte) (205)))), ((int) (((byte) (225)))));
      this.ContourColor.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int) (((byte) (205)))), ((int) (((byte) (220)))), ((int) (((byte) (240)))));
      this.ContourColor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.ContourColor.ForeColor = System.Drawing.SystemColors.ControlText;
      this.ContourColor.Image = ((System.Drawing.Image) (resources.GetObject("ContourColor.Image")));
      this.ContourColor.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.ContourColor.Location = new System.Drawing.Point(131, 26);
      this.ContourColor.Margin = new System.Windows.Forms.Padding(0);
      this.ContourColor.Name = "ContourColor";
      this.ContourColor.Size = new System.Drawing.Size(116, 23);
      this.ContourColor.TabIndex = 13;
      this.ContourColor.TabStop = false;
      this.ContourColor.Text = "      Pois";
      this.ContourColor.Click += new System.EventHandler(this.ModifyButtons_Click);
      // 
      // ContourInfoLabel
      // 
      this.ContourInfoLabel.AutoSize = true;
      this.ContourInfoLabel.ForeColor = System.Drawing.SystemColors.GrayText;
      this.ContourInfoLabel.Location = new System.Drawing.Point(0, 78);
      this.ContourInfoLabel.Margin = new System.Windows.Forms.Padding(0);
      this.ContourInfoLabel.Name = "ContourInfoLabel";
      this.ContourInfoLabel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
      this.ContourInfoLabel.Size = new System.Drawing.Size(35, 18);
      this.ContourInfoLabel.TabIndex = 37;
      this.ContourInfoLabel.Text = "Selite";
      this.ContourInfoLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // ContourInfo
      // 
      this.ContourInfo.Appearance = System.Windows.Forms.Appearance.Button;
      this.ContourInfo.AutoCheck = false;
      this.ContourInfo.FlatAppearance.BorderSize = 0;
      this.ContourInfo.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int) (((byte) (190)))), ((int) (((byte) (205)))), ((int) (((byte) (225)))));
      this.ContourInfo.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int) (((byte) (190)))), ((int) (((byte) (205)))), ((int) (((byte) (225)))));
      this.ContourInfo.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int) (((byte) (205)))), ((int) (((byte) (220)))), ((int) (((byte) (240)))));
      this.ContourInfo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.ContourInfo.ForeColor = System.Drawing.SystemColors.ControlText;
      this.ContourInfo.Image = ((System.Drawing.Image) (resources.GetObject("ContourInfo.Image")));
      this.ContourInfo.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.ContourInfo.Location = new System.Drawing.Point(131, 78);
      this.ContourInfo.Margin = new System.Windows.Forms.Padding(0);
      this.ContourInfo.Name = "ContourInfo";
      this.ContourInfo.Size = new System.Drawing.Size(116, 23);
      this.ContourInfo.TabIndex = 15;
      this.ContourInfo.TabStop = false;
      this.ContourInfo.Text = "      Pois";
      this.ContourInfo.Click += new System.EventHandler(this.ModifyButtons_Click);
      // 
      // SlicePanel
      // 
      this.SlicePanel.ColumnCount = 8;
      this.SlicePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 130F));
      this.SlicePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 1F));
      this.SlicePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 68F));
      this.SlicePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 1F));
      this.SlicePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 23F));
      this.SlicePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 1F));
      this.SlicePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 23F));
      this.SlicePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 3F));
      this.SlicePanel.Controls.Add(this.SlicePickLine, 6, 0);
      this.SlicePanel.Controls.Add(this.SliceToLineLabel, 0, 10);
      this.SlicePanel.Controls.Add(this.SlicePickLabel, 0, 0);
      this.SlicePanel.Controls.Add(this.SlicePickSelectedLabel, 2, 0);
      this.SlicePanel.Controls.Add(this.SliceAmount, 2, 8);
      this.SlicePanel.Controls.Add(this.SlicePick, 4, 0);
      this.SlicePanel.Controls.Add(this.SliceAmountLabel, 0, 8);
      this.SlicePanel.Controls.Add(this.SliceStartLabel, 0, 2);
      this.SlicePanel.Controls.Add(this.SliceWidth, 2, 6);
      this.SlicePanel.Controls.Add(this.SliceStart, 2, 2);
      this.SlicePanel.Controls.Add(this.SliceWidthLabel, 0, 6);
      this.SlicePanel.Controls.Add(this.SliceSizeLabel, 0, 4);
      this.SlicePanel.Controls.Add(this.SliceSize, 2, 4);
      this.SlicePanel.Controls.Add(this.SliceToLine, 2, 10);
      this.SlicePanel.Location = new System.Drawing.Point(1135, 65);
      this.SlicePanel.Name = "SlicePanel";
      this.SlicePanel.RowCount = 12;
      this.SlicePanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
      this.SlicePanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 3F));
      this.SlicePanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
      this.SlicePanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 3F));
      this.SlicePanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
      this.SlicePanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 3F));
      this.SlicePanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
      this.SlicePanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 3F));
      this.SlicePanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
      this.SlicePanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 3F));
      this.SlicePanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
      this.SlicePanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
      this.SlicePanel.Size = new System.Drawing.Size(250, 158);
      this.SlicePanel.TabIndex = 34;
      // 
      // SlicePickLine
      // 
      this.SlicePickLine.Appearance = System.Windows.Forms.Appearance.Button;
      this.SlicePickLine.AutoCheck = false;
      this.SlicePickLine.Dock = System.Windows.Forms.DockStyle.Fill;
      this.SlicePickLine.FlatAppearance.BorderSize = 0;
      this.SlicePickLine.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int) (((byte) (190)))), ((int) (((byte) (205)))), ((int) (((byte) (225)))));
      this.SlicePickLine.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int) (((byte) (190)))), ((int) (((byte) (205)))), ((int) (((byte) (225)))));
      this.SlicePickLine.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int) (((byte) (205)))), ((int) (((byte) (220)))), ((int) (((byte) (240)))));
      this.SlicePickLine.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.SlicePickLine.Image = ((System.Drawing.Image) (resources.GetObject("SlicePickLine.Image")));
      this.SlicePickLine.Location = new System.Drawing.Point(224, 0);
      this.SlicePickLine.Margin = new System.Windows.Forms.Padding(0);
      this.SlicePickLine.Name = "SlicePickLine";
      this.SlicePickLine.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
      this.SlicePickLine.Size = new System.Drawing.Size(23, 23);
      this.SlicePickLine.TabIndex = 36;
      this.SlicePickLine.TabStop = false;
      this.Tooltip.SetToolTip(this.SlicePickLine, "Vapaa viiva");
      this.SlicePickLine.Click += new System.EventHandler(this.SlicePick_Click);
      // 
      // SliceToLineLabel
      // 
      this.SliceToLineLabel.AutoSize = true;
      this.SliceToLineLabel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.SliceToLineLabel.ForeColor = System.Drawing.SystemColors.GrayText;
      this.SliceToLineLabel.Location = new System.Drawing.Point(0, 130);
      this.SliceToLineLabel.Margin = new System.Windows.Forms.Padding(0);
      this.SliceToLineLabel.Name = "SliceToLineLabel";
      this.SliceToLineLabel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
      this.SliceToLineLabel.Size = new System.Drawing.Size(130, 23);
      this.SliceToLineLabel.TabIndex = 37;
      this.SliceToLineLabel.Text = "Aseta myös linjalle";
      this.SliceToLineLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // SlicePickLabel
      // 
      this.SlicePickLabel.AutoSize = true;
      this.SlicePickLabel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.SlicePickLabel.ForeColor = System.Drawing.SystemColors.GrayText;
      this.SlicePickLabel.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.SlicePickLabel.Location = new System.Drawing.Point(0, 0);
      this.SlicePickLabel.Margin = new System.Windows.Forms.Padding(0);
      this.SlicePickLabel.Name = "SlicePickLabel";
      this.SlicePickLabel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
      this.SlicePickLabel.Size = new System.Drawing.Size(130, 23);
      this.SlicePickLabel.TabIndex = 35;
      this.SlicePickLabel.Text = "Valitse linja";
      this.SlicePickLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // SlicePickSelectedLabel
      // 
      this.SlicePickSelectedLabel.AutoSize = true;
      this.SlicePickSelectedLabel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.SlicePickSelectedLabel.ForeColor = System.Drawing.SystemColors.GrayText;
      this.SlicePickSelectedLabel.Location = new System.Drawing.Point(131, 0);
      this.SlicePickSelectedLabel.Margin = new System.Windows.Forms.Padding(0);
      this.SlicePickSelectedLabel.Name = "SlicePickSelectedLabel";
      this.SlicePickSelectedLabel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
      this.SlicePickSelectedLabel.Size = new System.Drawing.Size(68, 23);
      this.SlicePickSelectedLabel.TabIndex = 41;
      this.SlicePickSelectedLabel.Text = "Ei valittu";
      this.SlicePickSelectedLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // SlicePick
      // 
      this.SlicePick.Appearance = System.Windows.Forms.Appearance.Button;
      this.SlicePick.AutoCheck = false;
      this.SlicePick.Dock = System.Windows.Forms.DockStyle.Fill;
      this.SlicePick.FlatAppearance.BorderSize = 0;
      this.SlicePick.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int) (((byte) (190)))), ((int) (((byte) (205)))), ((int) (((byte) (225)))));
      this.SlicePick.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int) (((byte) (190)))), ((int) (((byte) (205)))), ((int) (((byte) (225)))));
      this.SlicePick.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int) (((byte) (205)))), ((int) (((byte) (220)))), ((int) (((byte) (240)))));
      this.SlicePick.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.SlicePick.Image = ((System.Drawing.Image) (resources.GetObject("SlicePick.Image")));
      this.SlicePick.Location = new System.Drawing.Point(200, 0);
      this.SlicePick.Margin = new System.Windows.Forms.Padding(0);
      this.SlicePick.Name = "SlicePick";
      this.SlicePick.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
      this.SlicePick.Size = new System.Drawing.Size(23, 23);
      this.SlicePick.TabIndex = 21;
      this.SlicePick.TabStop = false;
      this.Tooltip.SetToolTip(this.SlicePick, "Poimi");
      this.SlicePick.Click += new System.EventHandler(this.SlicePick_Click);
      // 
      // SliceToLine
      // 
      this.SliceToLine.Appearance = System.Windows.Forms.Appearance.Button;
      this.SliceToLine.AutoCheck = false;
      this.SlicePanel.SetColumnSpan(this.SliceToLine, 5);
      this.SliceToLine.Dock = System.Windows.Forms.DockStyle.Fill;
      this.SliceToLine.FlatAppearance.BorderSize = 0;
      this.SliceToLine.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int) (((byte) (190)))), ((int) (((byte) (205)))), ((int) (((byte) (225)))));
      this.SliceToLine.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int) (((byte) (190)))), ((int) (((byte) (205)))), ((int) (((byte) (225)))));
      this.SliceToLine.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int) (((byte) (205)))), ((int) (((byte) (220)))), ((int) (((byte) (240)))));
      this.SliceToLine.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.SliceToLine.ForeColor = System.Drawing.SystemColors.ControlText;
      this.SliceToLine.Image = global::mm.Properties.Resources.Visible;
      this.SliceToLine.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.SliceToLine.Location = new System.Drawing.Point(131, 130);
      this.SliceToLine.Margin = new System.Windows.Forms.Padding(0);
      this.SliceToLine.Name = "SliceToLine";
      this.SliceToLine.Size = new System.Drawing.Size(116, 23);
      this.SliceToLine.TabIndex = 31;
      this.SliceToLine.TabStop = false;
      this.SliceToLine.Text = "      Päällä";
      this.SliceToLine.Click += new System.EventHandler(this.ModifyButtons_Click);
      // 
      // SettingsBox
      // 
      this.SettingsBox.Controls.Add(this.GridPanel);
      this.SettingsBox.Location = new System.Drawing.Point(16, 48);
      this.SettingsBox.Name = "SettingsBox";
      this.SettingsBox.Size = new System.Drawing.Size(262, 206);
      this.SettingsBox.TabIndex = 35;
      this.SettingsBox.TabStop = false;
      // 
      // SliceLongPickLine
      // 
      this.SliceLongPickLine.Appearance = System.Windows.Forms.Appearance.Button;
      this.SliceLongPickLine.AutoCheck = false;
      this.SliceLongPickLine.Dock = System.Windows.Forms.DockStyle.Fill;
      this.SliceLongPickLine.FlatAppearance.BorderSize = 0;
      this.SliceLongPickLine.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int) (((byte) (190)))), ((int) (((byte) (205)))), ((int) (((byte) (225)))));
      this.SliceLongPickLine.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int) (((byte) (190)))), ((int) (((byte) (205)))), ((int) (((byte) (225)))));
      this.SliceLongPickLine.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int) (((byte) (205)))), ((int) (((byte) (220)))), ((int) (((byte) (240)))));
      this.SliceLongPickLine.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.SliceLongPickLine.Image = ((System.Drawing.Image) (resources.GetObject("SliceLongPickLine.Image")));
      this.SliceLongPickLine.Location = new System.Drawing.Point(224, 0);
      this.SliceLongPickLine.Margin = new System.Windows.Forms.Padding(0);
      this.SliceLongPickLine.Name = "SliceLongPickLine";
      this.SliceLongPickLine.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
      this.SliceLongPickLine.Size = new System.Drawing.Size(23, 23);
      this.SliceLongPickLine.TabIndex = 36;
      this.SliceLongPickLine.TabStop = false;
      this.Tooltip.SetToolTip(this.SliceLongPickLine, "Vapaa viiva");
      this.SliceLongPickLine.Click += new System.EventHandler(this.SlicePick_Click);
      // 
      // SliceLongPick
      // 
      this.SliceLongPick.Appearance = System.Windows.Forms.Appearance.Button;
      this.SliceLongPick.AutoCheck = false;
      this.SliceLongPick.Dock = System.Windows.Forms.DockStyle.Fill;
      this.SliceLongPick.FlatAppearance.BorderSize = 0;
      this.SliceLongPick.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int) (((byte) (190)))), ((int) (((byte) (205)))), ((int) (((byte) (225)))));
      this.SliceLongPick.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int) (((byte) (190)))), ((int) (((byte) (205)))), ((int) (((byte) (225)))));
      this.SliceLongPick.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int) (((byte) (205)))), ((int) (((byte) (220)))), ((int) (((byte) (240)))));
      this.SliceLongPick.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.SliceLongPick.Image = ((System.Drawing.Image) (resources.GetObject("SliceLongPick.Image")));
      this.SliceLongPick.Location = new System.Drawing.Point(200, 0);
      this.SliceLongPick.Margin = new System.Windows.Forms.Padding(0);
      this.SliceLongPick.Name = "SliceLongPick";
      this.SliceLongPick.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
      this.SliceLongPick.Size = new System.Drawing.Size(23, 23);
      this.SliceLongPick.TabIndex = 21;
      this.SliceLongPick.TabStop = false;
      this.Tooltip.SetToolTip(this.SliceLongPick, "Poimi");
      this.SliceLongPick.Click += new System.EventHandler(this.SlicePick_Click);
      // 
      // SliceLongPanel
      // 
      this.SliceLongPanel.ColumnCount = 8;
      this.SliceLongPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 130F));
      this.SliceLongPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 1F));
      this.SliceLongPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 68F));
      this.SliceLongPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 1F));
      this.SliceLongPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 23F));
      this.SliceLongPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 1F));
      this.SliceLongPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 23F));
      this.SliceLongPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 3F));
      this.SliceLongPanel.Controls.Add(this.SliceLongPickSelectedLabel, 2, 0);
      this.SliceLongPanel.Controls.Add(this.SliceLongLengthButton, 0, 6);
      this.SliceLongPanel.Controls.Add(this.SliceLongPickLine, 6, 0);
      this.SliceLongPanel.Controls.Add(this.SliceLongEndButton, 0, 4);
      this.SliceLongPanel.Controls.Add(this.SliceLongEnd, 2, 4);
      this.SliceLongPanel.Controls.Add(this.SliceLongPickLabel, 0, 0);
      this.SliceLongPanel.Controls.Add(this.SliceLongPick, 4, 0);
      this.SliceLongPanel.Controls.Add(this.SliceLongStartLabel, 0, 2);
      this.SliceLongPanel.Controls.Add(this.SliceLongStart, 2, 2);
      this.SliceLongPanel.Controls.Add(this.SliceLongResolutionLabel, 0, 8);
      this.SliceLongPanel.Controls.Add(this.SliceLongResolution, 2, 8);
      this.SliceLongPanel.Controls.Add(this.SliceLongLength, 2, 6);
      this.SliceLongPanel.Location = new System.Drawing.Point(623, 65);
      this.SliceLongPanel.Name = "SliceLongPanel";
      this.SliceLongPanel.RowCount = 12;
      this.SliceLongPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
      this.SliceLongPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 3F));
      this.SliceLongPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
      this.SliceLongPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 3F));
      this.SliceLongPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
      this.SliceLongPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 3F));
      this.SliceLongPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
      this.SliceLongPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 3F));
      this.SliceLongPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
      this.SliceLongPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 3F));
      this.SliceLongPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
      this.SliceLongPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
      this.SliceLongPanel.Size = new System.Drawing.Size(250, 158);
      this.SliceLongPanel.TabIndex = 36;
      // 
      // SliceLongPickSelectedLabel
      // 
      this.SliceLongPickSelectedLabel.AutoSize = true;
      this.SliceLongPickSelectedLabel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.SliceLongPickSelectedLabel.ForeColor = System.Drawing.SystemColors.GrayText;
      this.SliceLongPickSelectedLabel.Location = new System.Drawing.Point(131, 0);
      this.SliceLongPickSelectedLabel.Margin = new System.Windows.Forms.Padding(0);
      this.SliceLongPickSelectedLabel.Name = "SliceLongPickSelectedLabel";
      this.SliceLongPickSelectedLabel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
      this.SliceLongPickSelectedLabel.Size = new System.Drawing.Size(68, 23);
      this.SliceLongPickSelectedLabel.TabIndex = 42;
      this.SliceLongPickSelectedLabel.Text = "Ei valittu";
      this.SliceLongPickSelectedLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // SliceLongLengthButton
      // 
      this.SliceLongLengthButton.Appearance = System.Windows.Forms.Appearance.Button;
      this.SliceLongLengthButton.AutoCheck = false;
      this.SliceLongLengthButton.Dock = System.Windows.Forms.DockStyle.Fill;
      this.SliceLongLengthButton.FlatAppearance.BorderSize = 0;
      this.SliceLongLengthButton.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int) (((byte) (190)))), ((int) (((byte) (205)))), ((int) (((byte) (225)))));
      this.SliceLongLengthButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int) (((byte) (190)))), ((int) (((byte) (205)))), ((int) (((byte) (225)))));
      this.SliceLongLengthButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int) (((byte) (205)))), ((int) (((byte) (220)))), ((int) (((byte) (240)))));
      this.SliceLongLengthButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.SliceLongLengthButton.ForeColor = System.Drawing.SystemColors.ControlText;
      this.SliceLongLengthButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.SliceLongLengthButton.Location = new System.Drawing.Point(0, 78);
      this.SliceLongLengthButton.Margin = new System.Windows.Forms.Padding(0);
      this.SliceLongLengthButton.Name = "SliceLongLengthButton";
      this.SliceLongLengthButton.Size = new System.Drawing.Size(130, 23);
      this.SliceLongLengthButton.TabIndex = 38;
      this.SliceLongLengthButton.TabStop = false;
      this.SliceLongLengthButton.Text = "Pituus (m)";
      this.SliceLongLengthButton.Click += new System.EventHandler(this.ModifyButtons_Click);
      // 
      // SliceLongEndButton
      // 
      this.SliceLongEndButton.Appearance = System.Windows.Forms.Appearance.Button;
      this.SliceLongEndButton.AutoCheck = false;
      this.SliceLongEndButton.Dock = System.Windows.Forms.DockStyle.Fill;
      this.SliceLongEndButton.FlatAppearance.BorderSize = 0;
      this.SliceLongEndButton.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int) (((byte) (190)))), ((int) (((byte) (205)))), ((int) (((byte) (225)))));
      this.SliceLongEndButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int) (((byte) (190)))), ((int) (((byte) (205)))), ((int) (((byte) (225)))));
      this.SliceLongEndButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int) (((byte) (205)))), ((int) (((byte) (220)))), ((int) (((byte) (240)))));
      this.SliceLongEndButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.SliceLongEndButton.ForeColor = System.Drawing.SystemColors.ControlText;
      this.SliceLongEndButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.SliceLongEndButton.Location = new System.Drawing.Point(0, 52);
      this.SliceLongEndButton.Margin = new System.Windows.Forms.Padding(0);
      this.SliceLongEndButton.Name = "SliceLongEndButton";
      this.SliceLongEndButton.Size = new System.Drawing.Size(130, 23);
      this.SliceLongEndButton.TabIndex = 37;
      this.SliceLongEndButton.TabStop = false;
      this.SliceLongEndButton.Text = "Loppu (m)";
      this.SliceLongEndButton.Click += new System.EventHandler(this.ModifyButtons_Click);
      // 
      // SliceLongEnd
      // 
      this.SliceLongPanel.SetColumnSpan(this.SliceLongEnd, 5);
      this.SliceLongEnd.Dock = System.Windows.Forms.DockStyle.Fill;
      this.SliceLongEnd.Location = new System.Drawing.Point(131, 52);
      this.SliceLongEnd.Margin = new System.Windows.Forms.Padding(0);
      this.SliceLongEnd.MinimumSize = new System.Drawing.Size(4, 21);
      this.SliceLongEnd.Name = "SliceLongEnd";
      this.SliceLongEnd.Size = new System.Drawing.Size(116, 23);
      this.SliceLongEnd.TabIndex = 16;
      this.SliceLongEnd.WordWrap = false;
      this.SliceLongEnd.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Value_KeyDown);
      this.SliceLongEnd.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.Value_PreviewKeyDown);
      this.SliceLongEnd.Validating += new System.ComponentModel.CancelEventHandler(this.Value_Validating);
      // 
      // SliceLongPickLabel
      // 
      this.SliceLongPickLabel.AutoSize = true;
      this.SliceLongPickLabel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.SliceLongPickLabel.ForeColor = System.Drawing.SystemColors.GrayText;
      this.SliceLongPickLabel.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.SliceLongPickLabel.Location = new System.Drawing.Point(0, 0);
      this.SliceLongPickLabel.Margin = new System.Windows.Forms.Padding(0);
      this.SliceLongPickLabel.Name = "SliceLongPickLabel";
      this.SliceLongPickLabel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
      this.SliceLongPickLabel.Size = new System.Drawing.Size(130, 23);
      this.SliceLongPickLabel.TabIndex = 35;
      this.SliceLongPickLabel.Text = "Valitse linja";
      this.SliceLongPickLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // SliceLongStartLabel
      // 
      this.SliceLongStartLabel.AutoSize = true;
      this.SliceLongStartLabel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.SliceLongStartLabel.ForeColor = System.Drawing.SystemColors.GrayText;
      this.SliceLongStartLabel.Location = new System.Drawing.Point(0, 26);
      this.SliceLongStartLabel.Margin = new System.Windows.Forms.Padding(0);
      this.SliceLongStartLabel.Name = "SliceLongStartLabel";
      this.SliceLongStartLabel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
      this.SliceLongStartLabel.Size = new System.Drawing.Size(130, 23);
      this.SliceLongStartLabel.TabIndex = 22;
      this.SliceLongStartLabel.Text = "Alku (m)";
      this.SliceLongStartLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // SliceLongStart
      // 
      this.SliceLongPanel.SetColumnSpan(this.SliceLongStart, 5);
      this.SliceLongStart.Dock = System.Windows.Forms.DockStyle.Fill;
      this.SliceLongStart.Location = new System.Drawing.Point(131, 26);
      this.SliceLongStart.Margin = new System.Windows.Forms.Padding(0);
      this.SliceLongStart.MinimumSize = new System.Drawing.Size(4, 21);
      this.SliceLongStart.Name = "SliceLongStart";
      this.SliceLongStart.Size = new System.Drawing.Size(116, 23);
      this.SliceLongStart.TabIndex = 15;
      this.SliceLongStart.WordWrap = false;
      this.SliceLongStart.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Value_KeyDown);
      this.SliceLongStart.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.Value_PreviewKeyDown);
      this.SliceLongStart.Validating += new System.ComponentModel.CancelEventHandler(this.Value_Validating);
      // 
      // SliceLongResolutionLabel
      // 
      this.SliceLongResolutionLabel.AutoSize = true;
      this.SliceLongResolutionLabel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.SliceLongResolutionLabel.ForeColor = System.Drawing.SystemColors.GrayText;
      this.SliceLongResolutionLabel.Location = new System.Drawing.Point(0, 104);
      this.SliceLongResolutionLabel.Margin = new System.Windows.Forms.Padding(0);
      this.SliceLongResolutionLabel.Name = "SliceLongResolutionLabel";
      this.SliceLongResolutionLabel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
      this.SliceLongResolutionLabel.Size = new System.Drawing.Size(130, 23);
      this.SliceLongResolutionLabel.TabIndex = 26;
      this.SliceLongResolutionLabel.Text = "Resoluutio (m)";
      this.SliceLongResolutionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // SliceLongResolution
      // 
      this.SliceLongPanel.SetColumnSpan(this.SliceLongResolution, 5);
      this.SliceLongResolution.Dock = System.Windows.Forms.DockStyle.Fill;
      this.SliceLongResolution.Location = new System.Drawing.Point(131, 104);
      this.SliceLongResolution.Margin = new System.Windows.Forms.Padding(0);
      this.SliceLongResolution.MinimumSize = new System.Drawing.Size(4, 21);
      this.SliceLongResolution.Name = "SliceLongResolution";
      this.SliceLongResolution.Size = new System.Drawing.Size(116, 23);
      this.SliceLongResolution.TabIndex = 18;
      this.SliceLongResolution.WordWrap = false;
      this.SliceLongResolution.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Value_KeyDown);
      this.SliceLongResolution.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.Value_PreviewKeyDown);
      this.SliceLongResolution.Validating += new System.ComponentModel.CancelEventHandler(this.Value_Validating);
      // 
      // SliceLongLength
      // 
      this.SliceLongPanel.SetColumnSpan(this.SliceLongLength, 5);
      this.SliceLongLength.Dock = System.Windows.Forms.DockStyle.Fill;
      this.SliceLongLength.Location = new System.Drawing.Point(131, 78);
      this.SliceLongLength.Margin = new System.Windows.Forms.Padding(0);
      this.SliceLongLength.MinimumSize = new System.Drawing.Size(4, 21);
      this.SliceLongLength.Name = "SliceLongLength";
      this.SliceLongLength.Size = new System.Drawing.Size(116, 23);
      this.SliceLongLength.TabIndex = 17;
      this.SliceLongLength.WordWrap = false;
      this.SliceLongLength.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Value_KeyDown);
      this.SliceLongLength.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.Value_PreviewKeyDown);
      this.SliceLongLength.Validating += new System.ComponentModel.CancelEventHandler(this.Value_Validating);
      // 
      // ColoringGradientLabel
      // 
      this.ColoringGradientLabel.AutoSize = true;
      this.ColoringGradientLabel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.ColoringGradientLabel.ForeColor = System.Drawing.SystemColors.GrayText;
      this.ColoringGradientLabel.Location = new System.Drawing.Point(0, 0);
      this.ColoringGradientLabel.Margin = new System.Windows.Forms.Padding(0);
      this.ColoringGradientLabel.Name = "ColoringGradientLabel";
      this.ColoringGradientLabel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
      this.ColoringGradientLabel.Size = new System.Drawing.Size(130, 23);
      this.ColoringGradientLabel.TabIndex = 40;
      this.ColoringGradientLabel.Text = "Liukuväri";
      this.ColoringGradientLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // ColoringGradient
      // 
      this.ColoringGradient.Appearance = System.Windows.Forms.Appearance.Button;
      this.ColoringGradient.AutoCheck = false;
      this.ColoringGradient.Dock = System.Windows.Forms.DockStyle.Fill;
      this.ColoringGradient.FlatAppearance.BorderSize = 0;
      this.ColoringGradient.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int) (((byte) (190)))), ((int) (((byte) (205)))), ((int) (((byte) (225)))));
      this.ColoringGradient.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int) (((byte) (190)))), ((int) (((byte) (205)))), ((int) (((byte) (225)))));
      this.ColoringGradient.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int) (((byte) (205)))), ((int) (((byte) (220)))), ((int) (((byte) (240)))));
      this.ColoringGradient.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.ColoringGradient.ForeColor = System.Drawing.SystemColors.ControlText;
      this.ColoringGradient.Image = global::mm.Properties.Resources.VisibleNot;
      this.ColoringGradient.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.ColoringGradient.Location = new System.Drawing.Point(131, 0);
      this.ColoringGradient.Margin = new System.Windows.Forms.Padding(0);
      this.ColoringGradient.Name = "ColoringGradient";
      this.ColoringGradient.Size = new System.Drawing.Size(116, 23);
      this.ColoringGradient.TabIndex = 40;
      this.ColoringGradient.TabStop = false;
      this.ColoringGradient.Text = "      Pois";
      this.ColoringGradient.Click += new System.EventHandler(this.ModifyButtons_Click);
      // 
      // ColoringPanel
      // 
      this.ColoringPanel.ColumnCount = 4;
      this.ColoringPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 130F));
      this.ColoringPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 1F));
      this.ColoringPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 116F));
      this.ColoringPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 3F));
      this.ColoringPanel.Controls.Add(this.ColoringLegendLabel, 0, 2);
      this.ColoringPanel.Controls.Add(this.ColoringLegend, 2, 2);
      this.ColoringPanel.Controls.Add(this.ColoringGradientLabel, 0, 0);
      this.ColoringPanel.Controls.Add(this.ColoringGradient, 2, 0);
      this.ColoringPanel.Location = new System.Drawing.Point(1391, 65);
      this.ColoringPanel.Name = "ColoringPanel";
      this.ColoringPanel.RowCount = 12;
      this.ColoringPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
      this.ColoringPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 3F));
      this.ColoringPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
      this.ColoringPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 3F));
      this.ColoringPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
      this.ColoringPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 3F));
      this.ColoringPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
      this.ColoringPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 3F));
      this.ColoringPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
      this.ColoringPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 3F));
      this.ColoringPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
      this.ColoringPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 2F));
      this.ColoringPanel.Size = new System.Drawing.Size(250, 158);
      this.ColoringPanel.TabIndex = 38;
      // 
      // ColorBox
      // 
      this.ColorBox.Controls.Add(this.LevelingColors);
      this.ColorBox.ForeColor = System.Drawing.SystemColors.ControlDark;
      this.ColorBox.Location = new System.Drawing.Point(294, 48);
      this.ColorBox.Name = "ColorBox";
      this.ColorBox.Size = new System.Drawing.Size(313, 206);
      this.ColorBox.TabIndex = 39;
      this.ColorBox.TabStop = false;
      this.ColorBox.Text = "Väritys";
      // 
      // LevelingColors
      // 
      this.LevelingColors.Font = new System.Drawing.Font("Segoe UI", 9F);
      this.LevelingColors.Location = new System.Drawing.Point(9, 17);
      this.LevelingColors.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
      this.LevelingColors.Mode = mm.LevelingColorsControl.Modes.Height;
      this.LevelingColors.Name = "LevelingColors";
      this.LevelingColors.Size = new System.Drawing.Size(301, 184);
      this.LevelingColors.TabIndex = 40;
      // 
      // GridLegendLabel
      // 
      this.GridLegendLabel.AutoSize = true;
      this.GridLegendLabel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.GridLegendLabel.ForeColor = System.Drawing.SystemColors.GrayText;
      this.GridLegendLabel.Location = new System.Drawing.Point(0, 52);
      this.GridLegendLabel.Margin = new System.Windows.Forms.Padding(0);
      this.GridLegendLabel.Name = "GridLegendLabel";
      this.GridLegendLabel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
      this.GridLegendLabel.Size = new System.Drawing.Size(130, 23);
      this.GridLegendLabel.TabIndex = 40;
      this.GridLegendLabel.Text = "Väriselite";
      this.GridLegendLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // ContourLegendLabel
      // 
      this.ContourLegendLabel.AutoSize = true;
      this.ContourLegendLabel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.ContourLegendLabel.ForeColor = System.Drawing.SystemColors.GrayText;
      this.ContourLegendLabel.Location = new System.Drawing.Point(0, 52);
      this.ContourLegendLabel.Margin = new System.Windows.Forms.Padding(0);
      this.ContourLegendLabel.Name = "ContourLegendLabel";
      this.ContourLegendLabel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
      this.ContourLegendLabel.Size = new System.Drawing.Size(130, 23);
      this.ContourLegendLabel.TabIndex = 41;
      this.ContourLegendLabel.Text = "Väriselite";
      this.ContourLegendLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // ColoringLegendLabel
      // 
      this.ColoringLegendLabel.AutoSize = true;
      this.ColoringLegendLabel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.ColoringLegendLabel.ForeColor = System.Drawing.SystemColors.GrayText;
      this.ColoringLegendLabel.Location = new System.Drawing.Point(0, 26);
      this.ColoringLegendLabel.Margin = new System.Windows.Forms.Padding(0);
      this.ColoringLegendLabel.Name = "ColoringLegendLabel";
      this.ColoringLegendLabel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
      this.ColoringLegendLabel.Size = new System.Drawing.Size(130, 23);
      this.ColoringLegendLabel.TabIndex = 42;
      this.ColoringLegendLabel.Text = "Väriselite";
      this.ColoringLegendLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // GridLegend
      // 
      this.GridLegend.Appearance = System.Windows.Forms.Appearance.Button;
      this.GridLegend.AutoCheck = false;
      this.GridLegend.Dock = System.Windows.Forms.DockStyle.Fill;
      this.GridLegend.FlatAppearance.BorderSize = 0;
      this.GridLegend.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int) (((byte) (190)))), ((int) (((byte) (205)))), ((int) (((byte) (225)))));
      this.GridLegend.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int) (((byte) (190)))), ((int) (((byte) (205)))), ((int) (((byte) (225)))));
      this.GridLegend.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int) (((byte) (205)))), ((int) (((byte) (220)))), ((int) (((byte) (240)))));
      this.GridLegend.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.GridLegend.ForeColor = System.Drawing.SystemColors.ControlText;
      this.GridLegend.Image = ((System.Drawing.Image) (resources.GetObject("GridLegend.Image")));
      this.GridLegend.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.GridLegend.Location = new System.Drawing.Point(131, 52);
      this.GridLegend.Margin = new System.Windows.Forms.Padding(0);
      this.GridLegend.Name = "GridLegend";
      this.GridLegend.Size = new System.Drawing.Size(116, 23);
      this.GridLegend.TabIndex = 43;
      this.GridLegend.TabStop = false;
      this.GridLegend.Text = "      Pois";
      this.GridLegend.Click += new System.EventHandler(this.ModifyButtons_Click);
      // 
      // ContourLegend
      // 
      this.ContourLegend.Appearance = System.Windows.Forms.Appearance.Button;
      this.ContourLegend.AutoCheck = false;
      this.ContourLegend.Dock = System.Windows.Forms.DockStyle.Fill;
      this.ContourLegend.FlatAppearance.BorderSize = 0;
      this.ContourLegend.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int) (((byte) (190)))), ((int) (((byte) (205)))), ((int) (((byte) (225)))));
      this.ContourLegend.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int) (((byte) (190)))), ((int) (((byte) (205)))), ((int) (((byte) (225)))));
      this.ContourLegend.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int) (((byte) (205)))), ((int) (((byte) (220)))), ((int) (((byte) (240)))));
      this.ContourLegend.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.ContourLegend.ForeColor = System.Drawing.SystemColors.ControlText;
      this.ContourLegend.Image = ((System.Drawing.Image) (resources.GetObject("ContourLegend.Image")));
      this.ContourLegend.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.ContourLegend.Location = new System.Drawing.Point(131, 52);
      this.ContourLegend.Margin = new System.Windows.Forms.Padding(0);
      this.ContourLegend.Name = "ContourLegend";
      this.ContourLegend.Size = new System.Drawing.Size(116, 23);
      this.ContourLegend.TabIndex = 43;
      this.ContourLegend.TabStop = false;
      this.ContourLegend.Text = "      Pois";
      this.ContourLegend.Click += new System.EventHandler(this.ModifyButtons_Click);
      // 
      // ColoringLegend
      // 
      this.ColoringLegend.Appearance = System.Windows.Forms.Appearance.Button;
      this.ColoringLegend.AutoCheck = false;
      this.ColoringLegend.Dock = System.Windows.Forms.DockStyle.Fill;
      this.ColoringLegend.FlatAppearance.BorderSize = 0;
      this.ColoringLegend.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int) (((byte) (190)))), ((int) (((byte) (205)))), ((int) (((byte) (225)))));
      this.ColoringLegend.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int) (((byte) (190)))), ((int) (((byte) (205)))), ((int) (((byte) (225)))));
      this.ColoringLegend.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int) (((byte) (205)))), ((int) (((byte) (220)))), ((int) (((byte) (240)))));
      this.ColoringLegend.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.ColoringLegend.ForeColor = System.Drawing.SystemColors.ControlText;
      this.ColoringLegend.Image = ((System.Drawing.Image) (resources.GetObject("ColoringLegend.Image")));
      this.ColoringLegend.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.ColoringLegend.Location = new System.Drawing.Point(131, 26);
      this.ColoringLegend.Margin = new System.Windows.Forms.Padding(0);
      this.ColoringLegend.Name = "ColoringLegend";
      this.ColoringLegend.Size = new System.Drawing.Size(116, 23);
      this.ColoringLegend.TabIndex = 43;
      this.ColoringLegend.TabStop = false;
      this.ColoringLegend.Text = "      Pois";
      this.ColoringLegend.Click += new System.EventHandler(this.ModifyButtons_Click);
      // 
      // TriangulationVisualizeDialog
      // 
      this.AcceptButton = this.OKButton;
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.CancelButton = this.CloseButton;
      this.ClientSize = new System.Drawing.Size(1704, 308);
      this.Controls.Add(this.ColorBox);
      this.Controls.Add(this.ColoringPanel);
      this.Controls.Add(this.SliceLongPanel);
      this.Controls.Add(this.SettingsBox);
      this.Controls.Add(this.SlicePanel);
      this.Controls.Add(this.ContourPanel);
      this.Controls.Add(this.SelectionPanel);
      this.Controls.Add(this.CloseButton);
      this.Controls.Add(this.OKButton);
      this.Font = new System.Drawing.Font("Segoe UI", 9F);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "TriangulationVisualizeDialog";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "Visualisointi";
      this.SelectionPanel.ResumeLayout(false);
      this.GridPanel.ResumeLayout(false);
      this.GridPanel.PerformLayout();
      this.ContourPanel.ResumeLayout(false);
      this.ContourPanel.PerformLayout();
      this.SlicePanel.ResumeLayout(false);
      this.SlicePanel.PerformLayout();
      this.SettingsBox.ResumeLayout(false);
      this.SliceLongPanel.ResumeLayout(false);
      this.SliceLongPanel.PerformLayout();
      this.ColoringPanel.ResumeLayout(false);
      this.ColoringPanel.PerformLayout();
      this.ColorBox.ResumeLayout(false);
      this.ResumeLayout(false);
    }

    #endregion
  }
}
