/*
 * Converts survey points in the drawing from a chosen Finnish projected system to EUREF-FIN-GRS80
 * geographic coordinates and writes them into an info block in the document. Execute builds the
 * dialog, scans the selection and then the active layout for point inserts, and offers "all" or
 * "selected" points. After OK it fetches the points, runs ConvertSystems on each, formats latitude
 * and longitude in the chosen degree style, and passes the table to InfoDialog.InsertInfoBlock.
 * All document changes sit between UndoBegin and UndoEnd, and redraw and layer locking are
 * suspended in between.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Geometry;

namespace mm
{
  /// <summary>
  /// Modal dialog whose Execute method both shows the UI and carries out the conversion once the
  /// user confirms.
  /// </summary>
  internal class PointsEureffinDialog : Form
  {
    private MasterForm master;
    /// <summary>
    /// Converter created fresh in Execute; it does the projection math and the radian and degree
    /// formatting.
    /// </summary>
    private CoordinateSystems coordinatesystems;
    /// <summary>
    /// Set when a usable point exists either in the selection or in the active layout.
    /// </summary>
    private bool ptexist;
    /// <summary>
    /// Set when the current selection holds at least one non-deleted vdInsert carrying the "MM_PNT"
    /// extended property; it decides whether the "selected" choice is offered.
    /// </summary>
    private bool ptselected;

    private System.ComponentModel.IContainer components;
    private Button CloseButton;
    private Button OKButton;
    private ToolTip Tooltip;
    private TableLayoutPanel FromPanel;
    private TextComboBox ConvertFrom;
    private GroupBox ResultBox;
    private Label FormatDLabel;
    private Label FormatDMSLabel;
    private Label FormatDMLabel;
    private TableLayoutPanel ResultPanel;
    private ToolButton FormatDMS;
    private ToolButton FormatDM;
    private ToolButton FormatD;
    private GroupBox PointsBox;
    private TableLayoutPanel PointsPanel;
    private ToolButton PointsSelected;
    private ToolButton PointsAll;

    public PointsEureffinDialog()
    {
      this.InitializeComponent();
    }

    public static bool Execute(MasterForm master)
    {
      bool ret = false;

      vdDocument document = master.Document;

      PointsEureffinDialog dlg = new PointsEureffinDialog();
      dlg.master = master;
      dlg.coordinatesystems = new CoordinateSystems();

      vdSelection selecteds = master.Selection;

      vdLayer unitLayer = document.Layers.FindName("0");

      PointData.Point[] points;

      // Selected points
      int count = selecteds.Count;
      dlg.ptselected = false;
      // Stops at the first match, since one point is enough to enable the "selected" option.
      for (int i = 0; i < count; i++)
      {
        vdFigure fig = selecteds[i];
        if (!fig.Deleted && fig is vdInsert && fig.XProperties.FindName("MM_PNT") != null)
        {
          dlg.ptselected = true;
          break;
        }
      }

      dlg.ptexist = false;
      // A selected point implies a point exists, so the layout scan runs only when nothing
      // suitable is selected.
      if (dlg.ptselected)
      {
        dlg.ptexist = true;
      }
      else
      {
        // Points
        count = document.ActiveLayOut.Entities.Count;
        if (count != 0)
        {
          vdEntities entities = document.ActiveLayOut.Entities;
          for (int i = 0; i < count; i++)
          {
            vdFigure fig = entities[i];
            if (!fig.Deleted && fig is vdInsert && fig.XProperties.FindName("MM_PNT") != null)
            {
              dlg.ptexist = true;
              break;
            }
          }
        }
      }

      // Init COMBOS

      ComboBox.ObjectCollection items = dlg.ConvertFrom.Items;
      // ConvertFrom has Sorted set, so these entries are shown and indexed alphabetically, not in
      // this order.
      items.AddRange(new string[] { "ETRS_GK19", "ETRS_GK20", "ETRS_GK21", "ETRS_GK22", "ETRS_GK23", "ETRS_GK24", "ETRS_GK25", "ETRS_GK26", "ETRS_GK27", "ETRS_GK28", "ETRS_GK29", "ETRS_GK30", "ETRS_GK31", "ETRS_TM34", "ETRS_TM35FIN", "ETRS_TM36", "KKJ0", "KKJ1", "KKJ2", "KKJ3 / YKJ", "KKJ4", "KKJ5" });

      // After sorting, index 0 is "ETRS_GK19". Setting it raises SelectedIndexChanged, which
      // enables OKButton through Value_Validating.
      dlg.ConvertFrom.SelectedIndex = 0;

      // With no point in the selection the "selected" button is unchecked and disabled, so "all"
      // becomes the default.
      dlg.PointsSelected.Checked = dlg.ptselected;
      dlg.PointsSelected.Enabled = dlg.ptselected;
      dlg.PointsAll.Checked = !dlg.PointsSelected.Checked;

      dlg.ActiveControl = dlg.ConvertFrom;

      if (dlg.ShowDialog(master) == DialogResult.OK)
      {
        // Opens an undo group so the inserted info block can be undone in one step; it is closed
        // by UndoEnd below.
        int id = Utility.UndoBegin(document);
        master.Progress.Wait(true);

        document.DisableRedraw = true;
        // The current lock method is kept so it can be restored after the work; 0x7F is applied
        // only for the duration.
        vdDocument.LockLayerMethodEnum lockLayerMethod = document.LockLayerMethod;
        document.LockLayerMethod = (vdDocument.LockLayerMethodEnum)0x7F;

        // The flag passed to PointData.Points chooses between the selected points and all points.
        if (dlg.PointsSelected.Checked)
        {
          PointData.Points(master, true, out points);
        }
        else
        {
          PointData.Points(master, false, out points);
        }

        int c = points.Length;
        int failed = 0;

        sbyte[] Xorg = { -1, -1, 1, 1 };

        string Osoite = "EUREF-FIN-GRS80 -koordinaatit";

        // Row 0 holds the headers, and row i+1 holds point i. For example, 3 points give a 4 by 4
        // table. A point that fails conversion leaves its row null.
        string[,] Infot = new string[c + 1, 4];

        Infot[0, 0] = "Numero";
        Infot[0, 1] = "Koodi";
        Infot[0, 2] = "N";
        Infot[0, 3] = "E";

        for (int i = 0; i < c; i++)
        {
          // tocad is false, so ConvertSystems applies no millimetre scaling here. The N and E it
          // returns are then turned from radians into degrees.
          if (dlg.ConvertSystems(ref points[i], true, false))
          {
            double Neito = dlg.coordinatesystems.Rad2Deg(points[i].N);
            double Eneito = dlg.coordinatesystems.Rad2Deg(points[i].E);

            string NLat = "";
            string PLat = "";

            // Format_Click keeps exactly one format button checked. If none were checked, both
            // strings would stay empty.
            if (dlg.FormatD.Checked)
            {
              NLat = dlg.coordinatesystems.Deg2D(Neito);
              PLat = dlg.coordinatesystems.Deg2D(Eneito);
            }
            else if (dlg.FormatDM.Checked)
            {
              NLat = dlg.coordinatesystems.Deg2DM(Neito);
              PLat = dlg.coordinatesystems.Deg2DM(Eneito);
            }
            else if (dlg.FormatDMS.Checked)
            {
              NLat = dlg.coordinatesystems.Deg2DMS(Neito);
              PLat = dlg.coordinatesystems.Deg2DMS(Eneito);
            }

            Infot[i + 1, 0] = points[i].Number;
            Infot[i + 1, 1] = points[i].Code;
            Infot[i + 1, 2] = NLat;
            Infot[i + 1, 3] = PLat;
          }
          else
          {
            failed++;
          }

        }

        // Redraw and the lock method are restored before the block is inserted, and the block goes
        // in before UndoEnd so it belongs to the same undo step.
        Utility.SelectNone(selecteds);

        document.LockLayerMethod = lockLayerMethod;
        document.DisableRedraw = false;
        document.Invalidate();

        master.Progress.Wait(false);

        InfoDialog.InsertInfoBlock(dlg.master.Document, Osoite, Infot, Xorg);

        Utility.UndoEnd(document, false, id);


      }

      dlg.Dispose();

      return ret;
    }

    /// <summary>
    /// flag is never cleared, so every call re-enables OKButton. When the passed arguments are
    /// already cancelled, the sender's text is selected and a beep sounds.
    /// </summary>
    private void Value_Validating(object sender, CancelEventArgs e)
    {
      Control control = sender as Control;
      vdDocument document = master.Document;
      bool flag = true;

      if (e.Cancel && sender != null)
      {
        (control as TextBox).SelectAll();
        Utility.Beep();
      }

      OKButton.Enabled = flag;
    }

    /// <summary>
    /// Runs the validator on the focused control with new arguments and reports success when it did
    /// not cancel them. With no active control it returns true.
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
    /// Changing the source system re-runs validation, which keeps OKButton enabled.
    /// </summary>
    private void System_SelectedIndexChanged(object sender, EventArgs e)
    {
      Value_Validating(sender, new CancelEventArgs() { });
    }

    /// <summary>
    /// Converts one point in place from the system picked in ConvertFrom to EUREF_FIN_GRS80 and
    /// returns whether the converter produced a result.
    /// </summary>
    private bool ConvertSystems(ref PointData.Point point, bool fromcad, bool tocad)
    {
      gPoint pte;
      gPoint ptout;

      CoordinateSystems.CoordSystem fromref;

      // Maps the combo's display text to an enum value. Only the entries added in Execute can
      // actually be selected.
      switch (this.ConvertFrom.SelectedItem.ToString())
      {
        case "EUREF_FIN_GRS80":
          fromref = CoordinateSystems.CoordSystem.EUREF_FIN_GRS80;
          break;
        case "EUREF_FIN_GRS80h":
          fromref = CoordinateSystems.CoordSystem.EUREF_FIN_GRS80h;
          break;
        case "EUREF_FIN_XYZ":
          fromref = CoordinateSystems.CoordSystem.EUREF_FIN_XYZ;
          break;
        case "ETRS_TM35FIN":
          fromref = CoordinateSystems.CoordSystem.ETRS_TM35FIN;
          break;
        case "ETRS_TMn":
          fromref = CoordinateSystems.CoordSystem.ETRS_TMn;
          break;
        case "ETRS_TM34":
          fromref = CoordinateSystems.CoordSystem.ETRS_TM34;
          break;
        case "ETRS_TM35":
          fromref = CoordinateSystems.CoordSystem.ETRS_TM35;
          break;
        case "ETRS_TM36":
          fromref = CoordinateSystems.CoordSystem.ETRS_TM36;
          break;
        case "ETRS_GKn":
          fromref = CoordinateSystems.CoordSystem.ETRS_GKn;
          break;
        case "ETRS_GK19":
          fromref = CoordinateSystems.CoordSystem.ETRS_GK19;
          break;
        case "ETRS_GK20":
          fromref = CoordinateSystems.CoordSystem.ETRS_GK20;
          break;
        case "ETRS_GK21":
          fromref = CoordinateSystems.CoordSystem.ETRS_GK21;
          break;
        case "ETRS_GK22":
          fromref = CoordinateSystems.CoordSystem.ETRS_GK22;
          break;
        case "ETRS_GK23":
          fromref = CoordinateSystems.CoordSystem.ETRS_GK23;
          break;
        case "ETRS_GK24":
          fromref = CoordinateSystems.CoordSystem.ETRS_GK24;
          break;
        case "ETRS_GK25":
          fromref = CoordinateSystems.CoordSystem.ETRS_GK25;
          break;
        case "ETRS_GK26":
          fromref = CoordinateSystems.CoordSystem.ETRS_GK26;
          break;
        case "ETRS_GK27":
          fromref = CoordinateSystems.CoordSystem.ETRS_GK27;
          break;
        case "ETRS_GK28":
          fromref = CoordinateSystems.CoordSystem.ETRS_GK28;
          break;
        case "ETRS_GK29":
          fromref = CoordinateSystems.CoordSystem.ETRS_GK29;
          break;
        case "ETRS_GK30":
          fromref = CoordinateSystems.CoordSystem.ETRS_GK30;
          break;
        case "ETRS_GK31":
          fromref = CoordinateSystems.CoordSystem.ETRS_GK31;
          break;
        case "YKJ":
          fromref = CoordinateSystems.CoordSystem.YKJ;
          break;
        case "KKJn":
          fromref = CoordinateSystems.CoordSystem.KKJn;
          break;
        case "KKJ0":
          fromref = CoordinateSystems.CoordSystem.KKJ0;
          break;
        case "KKJ1":
          fromref = CoordinateSystems.CoordSystem.KKJ1;
          break;
        case "KKJ2":
          fromref = CoordinateSystems.CoordSystem.KKJ2;
          break;
        case "KKJ3":
          fromref = CoordinateSystems.CoordSystem.KKJ3;
          break;
        // The combined label "KKJ3 / YKJ" resolves to YKJ, not KKJ3.
        case "KKJ3 / YKJ":
          fromref = CoordinateSystems.CoordSystem.YKJ;
          break;
        case "KKJ4":
          fromref = CoordinateSystems.CoordSystem.KKJ4;
          break;
        case "KKJ5":
          fromref = CoordinateSystems.CoordSystem.KKJ5;
          break;
        case "KKJ_Hayford":
          fromref = CoordinateSystems.CoordSystem.KKJ_Hayford;
          break;
        case "KKJ_Hayford_h":
          fromref = CoordinateSystems.CoordSystem.KKJ_Hayford_h;
          break;
        case "KKJ_XYZ":
          fromref = CoordinateSystems.CoordSystem.KKJ_XYZ;
          break;
        // Any text not listed here falls back to ETRS_TM35FIN.
        default:
          fromref = CoordinateSystems.CoordSystem.ETRS_TM35FIN;
          break;
      }

      { 
        bool unitmm = Utility.UnitIsMM(master.Document);
        // The gPoint uses x for easting and y for northing, which is why N and E are swapped when
        // read back below.
        pte = new gPoint(point.E, point.N, point.Z);
        ptout = coordinatesystems.Convert(pte, fromref, CoordinateSystems.CoordSystem.EUREF_FIN_GRS80);

        // On a null result the point is left untouched and false is returned.
        if (ptout != null)
        {
          // Scales to millimetres only when the caller targets the drawing and the document unit
          // is mm, for example 1.5 becomes 1500.
          if (tocad & unitmm) { PointM2MM(ptout); }
          point.N = ptout.y;
          point.E = ptout.x;
          point.Z = ptout.z;
          return true;
        }
      }

      return false;
    }

    /// <summary>
    /// Divides each axis by 1000 in place, for example 2500 becomes 2.5.
    /// </summary>
    private void PointMM2M(gPoint pt)
    {
      pt.x = pt.x / 1000;
      pt.y = pt.y / 1000;
      pt.z = pt.z / 1000;
    }
    /// <summary>
    /// Multiplies each axis by 1000 in place.
    /// </summary>
    private void PointM2MM(gPoint pt)
    {
      pt.x = pt.x * 1000;
      pt.y = pt.y * 1000;
      pt.z = pt.z * 1000;
    }

    /// <summary>
    /// Because AutoCheck is off, the three format buttons act as a radio group here. Only the
    /// clicked one is checked, and its icon changes to the visible image.
    /// </summary>
    private void Format_Click(object sender, EventArgs e)
    {
      FormatD.Checked = (sender == FormatD);
      FormatD.Image = FormatD.Checked ? Properties.Resources.Visible : Properties.Resources.VisibleNot;
      FormatDM.Checked = (sender == FormatDM);
      FormatDM.Image = FormatDM.Checked ? Properties.Resources.Visible : Properties.Resources.VisibleNot;
      FormatDMS.Checked = (sender == FormatDMS);
      FormatDMS.Image = FormatDMS.Checked ? Properties.Resources.Visible : Properties.Resources.VisibleNot;
    }
    /// <summary>
    /// Same radio behaviour for the point scope buttons. A disabled "selected" button cannot raise
    /// this event.
    /// </summary>
    private void Points_Click(object sender, EventArgs e)
    {
      PointsAll.Checked = (sender == PointsAll);
      PointsSelected.Checked = (sender == PointsSelected);
    }

    /// <summary>
    /// Closes with OK only when validation passes, so Execute's conversion branch runs only after
    /// this check.
    /// </summary>
    private void OKButton_Click(object sender, EventArgs e)
    {
      if (!CheckValidation())
      {
        return;
      }
      DialogResult = DialogResult.OK;
      Close();
    }

    /// <summary>
    /// Releases the designer container, which owns the tooltip.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the layout. ConvertFrom is a sorted drop-down list, FormatD starts checked, and the
    /// OK and Cancel buttons serve as the form's Accept and Cancel buttons.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      GroupBox FromGroup;

      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PointsEureffinDialog));

      this.FromPanel = new System.Windows.Forms.TableLayoutPanel();
      this.ConvertFrom = new TextComboBox();

      this.CloseButton = new System.Windows.Forms.Button();
      this.OKButton = new System.Windows.Forms.Button();
      this.Tooltip = new System.Windows.Forms.ToolTip(this.components);
      this.ResultBox = new GroupBox();
      this.ResultPanel = new System.Windows.Forms.TableLayoutPanel();
      this.FormatDMS = new mm.ToolButton();
      this.FormatDM = new mm.ToolButton();
      this.FormatD = new mm.ToolButton();
      this.FormatDLabel = new System.Windows.Forms.Label();
      this.FormatDMSLabel = new System.Windows.Forms.Label();
      this.FormatDMLabel = new System.Windows.Forms.Label();
      this.PointsBox = new GroupBox();
      this.PointsPanel = new System.Windows.Forms.TableLayoutPanel();
      this.PointsSelected = new mm.ToolButton();
      this.PointsAll = new mm.ToolButton();

      FromGroup = new GroupBox();
      FromGroup.SuspendLayout();
      this.FromPanel.SuspendLayout();

      this.ResultBox.SuspendLayout();
      this.ResultPanel.SuspendLayout();
      this.PointsBox.SuspendLayout();
      this.PointsPanel.SuspendLayout();

      this.SuspendLayout();

      FromGroup.Controls.Add(this.FromPanel);
      FromGroup.ForeColor = SystemColors.GrayText;
      FromGroup.Location = new Point(16, 13);
      FromGroup.Name = "FromGroup";
      FromGroup.Size = new Size(178, 54);
      FromGroup.TabIndex = 51;
      FromGroup.TabStop = false;
      FromGroup.Text = "Nykyinen järjestelmä";

      this.FromPanel.ColumnCount = 2;
      this.FromPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 160f));
      this.FromPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 4f));
      this.FromPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20f));
      this.FromPanel.Controls.Add(this.ConvertFrom, 0, 0);

      this.FromPanel.Location = new Point(9, 20);
      this.FromPanel.Name = "FromPanel";
      this.FromPanel.RowCount = 2;
      this.FromPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 23f));
      this.FromPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 3f));
      this.FromPanel.Size = new Size(164, 28);
      this.FromPanel.TabIndex = 17;

      this.ConvertFrom.Dock = DockStyle.Fill;
      this.ConvertFrom.DrawMode = DrawMode.OwnerDrawVariable;
      this.ConvertFrom.DropDownStyle = ComboBoxStyle.DropDownList;
      this.ConvertFrom.FormattingEnabled = true;
      this.ConvertFrom.Location = new Point(0, 0);
      this.ConvertFrom.Margin = new Padding(0, 0, 0, 0);
      this.ConvertFrom.Name = "ConvertFrom";
      this.ConvertFrom.Size = new Size(160, 24);
      this.ConvertFrom.Sorted = true;
      this.ConvertFrom.TabIndex = 18;
      this.ConvertFrom.SelectedIndexChanged += new EventHandler(this.System_SelectedIndexChanged);

      this.CloseButton.DialogResult = DialogResult.Cancel;
      this.CloseButton.FlatStyle = FlatStyle.System;
      this.CloseButton.Location = new Point(117, 255);
      this.CloseButton.Name = "CloseButton";
      this.CloseButton.Size = new Size(78, 25);
      this.CloseButton.TabIndex = 1;
      this.CloseButton.Text = "&Peruuta";
      this.CloseButton.UseVisualStyleBackColor = true;

      this.OKButton.FlatStyle = FlatStyle.System;
      this.OKButton.Location = new Point(33, 255);
      this.OKButton.Name = "OKButton";
      this.OKButton.Size = new Size(78, 25);
      this.OKButton.TabIndex = 0;
      this.OKButton.Text = "OK";
      this.OKButton.UseVisualStyleBackColor = true;
      if (this.OKButton != null)
      {
        this.OKButton.Click += new EventHandler(this.OKButton_Click);
      }

      this.ResultBox.Controls.Add(this.ResultPanel);
      this.ResultBox.ForeColor = SystemColors.GrayText;
      this.ResultBox.Location = new Point(16, 135);
      this.ResultBox.Name = "ResultBox";
      this.ResultBox.Size = new Size(178, 106);
      this.ResultBox.TabIndex = 49;
      this.ResultBox.TabStop = false;
      this.ResultBox.Text = "Muoto";

      this.ResultPanel.ColumnCount = 4;
      this.ResultPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 23f));
      this.ResultPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 1f));
      this.ResultPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 135f));
      this.ResultPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 5f));
      this.ResultPanel.Controls.Add(this.FormatDMS, 0, 4);
      this.ResultPanel.Controls.Add(this.FormatDM, 0, 2);
      this.ResultPanel.Controls.Add(this.FormatD, 0, 0);
      this.ResultPanel.Controls.Add(this.FormatDLabel, 2, 0);
      this.ResultPanel.Controls.Add(this.FormatDMSLabel, 2, 4);
      this.ResultPanel.Controls.Add(this.FormatDMLabel, 2, 2);
      this.ResultPanel.Location = new Point(9, 20);
      this.ResultPanel.Name = "ResultPanel";
      this.ResultPanel.RowCount = 6;
      this.ResultPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 23f));
      this.ResultPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 1f));
      this.ResultPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 23f));
      this.ResultPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 1f));
      this.ResultPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 23f));
      this.ResultPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 5f));
      this.ResultPanel.Size = new Size(161, 76);
      this.ResultPanel.TabIndex = 55;

      this.FormatDMS.Appearance = Appearance.Button;
      this.FormatDMS.AutoCheck = false;
      this.FormatDMS.Dock = DockStyle.Fill;
      this.FormatDMS.FlatAppearance.BorderSize = 0;
      this.FormatDMS.FlatAppearance.CheckedBackColor = Color.FromArgb(190, 205, 225);
      this.FormatDMS.FlatAppearance.MouseDownBackColor = Color.FromArgb(190, 205, 225);
      this.FormatDMS.FlatAppearance.MouseOverBackColor = Color.FromArgb(205, 220, 240);
      this.FormatDMS.FlatStyle = FlatStyle.Flat;
      this.FormatDMS.ForeColor = SystemColors.ControlText;
      this.FormatDMS.Image = Properties.Resources.VisibleNot;
      this.FormatDMS.Location = new Point(0, 48);
      this.FormatDMS.Margin = new Padding(0, 0, 0, 0);
      this.FormatDMS.Name = "FormatDMS";
      this.FormatDMS.Size = new Size(23, 23);
      this.FormatDMS.TabIndex = 53;
      this.FormatDMS.TabStop = false;
      if (this.FormatDMS != null)
      {
        this.FormatDMS.Click += new EventHandler(this.Format_Click);
      }

      this.FormatDM.Appearance = Appearance.Button;
      this.FormatDM.AutoCheck = false;
      this.FormatDM.Dock = DockStyle.Fill;
      this.FormatDM.FlatAppearance.BorderSize = 0;
      this.FormatDM.FlatAppearance.CheckedBackColor = Color.FromArgb(190, 205, 225);
      this.FormatDM.FlatAppearance.MouseDownBackColor = Color.FromArgb(190, 205, 225);
      this.FormatDM.FlatAppearance.MouseOverBackColor = Color.FromArgb(205, 220, 240);
      this.FormatDM.FlatStyle = FlatStyle.Flat;
      this.FormatDM.ForeColor = SystemColors.ControlText;
      this.FormatDM.Image = Properties.Resources.VisibleNot;
      this.FormatDM.Location = new Point(0, 24);
      this.FormatDM.Margin = new Padding(0, 0, 0, 0);
      this.FormatDM.Name = "FormatDM";
      this.FormatDM.Size = new Size(23, 23);
      this.FormatDM.TabIndex = 54;
      this.FormatDM.TabStop = false;
      if (this.FormatDM != null)
      {
        this.FormatDM.Click += new EventHandler(this.Format_Click);
      }

      this.FormatD.Appearance = Appearance.Button;
      this.FormatD.AutoCheck = false;
      this.FormatD.Checked = true;
      this.FormatD.CheckState = CheckState.Checked;
      this.FormatD.Dock = DockStyle.Fill;
      this.FormatD.FlatAppearance.BorderSize = 0;
      this.FormatD.FlatAppearance.CheckedBackColor = Color.FromArgb(190, 205, 225);
      this.FormatD.FlatAppearance.MouseDownBackColor = Color.FromArgb(190, 205, 225);
      this.FormatD.FlatAppearance.MouseOverBackColor = Color.FromArgb(205, 220, 240);
      this.FormatD.FlatStyle = FlatStyle.Flat;
      this.FormatD.ForeColor = SystemColors.ControlText;
      this.FormatD.Image = ((Image)(resources.GetObject("FormatD.Image")));
      this.FormatD.Location = new Point(0, 0);
      this.FormatD.Margin = new Padding(0, 0, 0, 0);
      this.FormatD.Name = "FormatD";
      this.FormatD.Size = new Size(23, 23);
      this.FormatD.TabIndex = 52;
      this.FormatD.TabStop = false;
      if (this.FormatD != null)
      {
        this.FormatD.Click += new EventHandler(this.Format_Click);
      }

      this.FormatDLabel.AutoSize = true;
      this.FormatDLabel.Dock = DockStyle.Fill;
      this.FormatDLabel.ForeColor = SystemColors.GrayText;
      this.FormatDLabel.Location = new Point(24, 0);
      this.FormatDLabel.Margin = new Padding(0, 0, 0, 0);
      this.FormatDLabel.Name = "FormatDLabel";
      this.FormatDLabel.Padding = new Padding(0, 0, 0, 3);
      this.FormatDLabel.Size = new Size(135, 23);
      this.FormatDLabel.TabIndex = 52;
      this.FormatDLabel.Text = "DD.ddddddddd°";
      this.FormatDLabel.TextAlign = ContentAlignment.MiddleLeft;

      this.FormatDMSLabel.AutoSize = true;
      this.FormatDMSLabel.Dock = DockStyle.Fill;
      this.FormatDMSLabel.ForeColor = SystemColors.GrayText;
      this.FormatDMSLabel.Location = new Point(24, 48);
      this.FormatDMSLabel.Margin = new Padding(0, 0, 0, 0);
      this.FormatDMSLabel.Name = "FormatDMSLabel";
      this.FormatDMSLabel.Padding = new Padding(0, 0, 0, 3);
      this.FormatDMSLabel.Size = new Size(135, 23);
      this.FormatDMSLabel.TabIndex = 54;
      this.FormatDMSLabel.Text = "DD° MM' SS.ssss\"";
      this.FormatDMSLabel.TextAlign = ContentAlignment.MiddleLeft;

      this.FormatDMLabel.AutoSize = true;
      this.FormatDMLabel.Dock = DockStyle.Fill;
      this.FormatDMLabel.ForeColor = SystemColors.GrayText;
      this.FormatDMLabel.Location = new Point(24, 24);
      this.FormatDMLabel.Margin = new Padding(0, 0, 0, 0);
      this.FormatDMLabel.Name = "FormatDMLabel";
      this.FormatDMLabel.Padding = new Padding(0, 0, 0, 3);
      this.FormatDMLabel.Size = new Size(135, 23);
      this.FormatDMLabel.TabIndex = 53;
      this.FormatDMLabel.Text = "DD° MM.mmmmmm'";
      this.FormatDMLabel.TextAlign = ContentAlignment.MiddleLeft;

      this.PointsBox.Controls.Add(this.PointsPanel);
      this.PointsBox.ForeColor = SystemColors.GrayText;
      this.PointsBox.Location = new Point(16, 74);
      this.PointsBox.Name = "PointsBox";
      this.PointsBox.Size = new Size(178, 54);
      this.PointsBox.TabIndex = 52;
      this.PointsBox.TabStop = false;
      this.PointsBox.Text = "Mittapisteet";

      this.PointsPanel.ColumnCount = 4;
      this.PointsPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 79f));
      this.PointsPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 1f));
      this.PointsPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 79f));
      this.PointsPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 4f));
      this.PointsPanel.Controls.Add(this.PointsSelected, 2, 0);
      this.PointsPanel.Controls.Add(this.PointsAll, 0, 0);
      this.PointsPanel.Location = new Point(9, 20);
      this.PointsPanel.Name = "PointsPanel";
      this.PointsPanel.RowCount = 2;
      this.PointsPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 23f));
      this.PointsPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 4f));
      this.PointsPanel.Size = new Size(161, 27);
      this.PointsPanel.TabIndex = 53;

      this.PointsSelected.Appearance = Appearance.Button;
      this.PointsSelected.AutoCheck = false;
      this.PointsSelected.Dock = DockStyle.Fill;
      this.PointsSelected.FlatAppearance.BorderSize = 0;
      this.PointsSelected.FlatAppearance.CheckedBackColor = Color.FromArgb(190, 205, 225);
      this.PointsSelected.FlatAppearance.MouseDownBackColor = Color.FromArgb(190, 205, 225);
      this.PointsSelected.FlatAppearance.MouseOverBackColor = Color.FromArgb(205, 220, 240);
      this.PointsSelected.FlatStyle = FlatStyle.Flat;
      this.PointsSelected.ForeColor = SystemColors.ControlText;
      this.PointsSelected.ImageAlign = ContentAlignment.MiddleLeft;
      this.PointsSelected.Location = new Point(80, 0);
      this.PointsSelected.Margin = new Padding(0, 0, 0, 0);
      this.PointsSelected.Name = "PointsSelected";
      this.PointsSelected.Size = new Size(79, 23);
      this.PointsSelected.TabIndex = 56;
      this.PointsSelected.TabStop = false;
      this.PointsSelected.Text = "      Valitut";
      if (this.PointsSelected != null)
      {
        this.PointsSelected.Click += new EventHandler(this.Points_Click);
      }

      this.PointsAll.Appearance = Appearance.Button;
      this.PointsAll.AutoCheck = false;
      this.PointsAll.Dock = DockStyle.Fill;
      this.PointsAll.FlatAppearance.BorderSize = 0;
      this.PointsAll.FlatAppearance.CheckedBackColor = Color.FromArgb(190, 205, 225);
      this.PointsAll.FlatAppearance.MouseDownBackColor = Color.FromArgb(190, 205, 225);
      this.PointsAll.FlatAppearance.MouseOverBackColor = Color.FromArgb(205, 220, 240);
      this.PointsAll.FlatStyle = FlatStyle.Flat;
      this.PointsAll.ForeColor = SystemColors.ControlText;
      this.PointsAll.ImageAlign = ContentAlignment.MiddleLeft;
      this.PointsAll.Location = new Point(0, 0);
      this.PointsAll.Margin = new Padding(0, 0, 0, 0);
      this.PointsAll.Name = "PointsAll";
      this.PointsAll.Size = new Size(79, 23);
      this.PointsAll.TabIndex = 55;
      this.PointsAll.TabStop = false;
      this.PointsAll.Text = "      Kaikki";
      if (this.PointsAll != null)
      {
        this.PointsAll.Click += new EventHandler(this.Points_Click);
      }

      this.AcceptButton = OKButton;
      this.AutoScaleDimensions = new SizeF(96f, 96f);
      this.AutoScaleMode = AutoScaleMode.Dpi;
      this.CancelButton = CloseButton;
      this.ClientSize = new Size(210, 295);
      this.Controls.Add(this.PointsBox);
      this.Controls.Add(FromGroup);
      this.Controls.Add(this.ResultBox);
      this.Controls.Add(this.CloseButton);
      this.Controls.Add(this.OKButton);
      this.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
      this.FormBorderStyle = FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "PointsEureffinDialog";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.StartPosition = FormStartPosition.CenterScreen;
      this.Text = "EUREF-FIN-GRS80";

      FromGroup.ResumeLayout(false);
      this.FromPanel.ResumeLayout(false);
      this.ResultBox.ResumeLayout(false);
      this.ResultPanel.ResumeLayout(false);
      this.ResultPanel.PerformLayout();
      this.PointsBox.ResumeLayout(false);
      this.PointsPanel.ResumeLayout(false);
      this.ResumeLayout(false);
    }
  }
}
