/*
 * Shows a modal dialog that writes the current selection to an XML file through
 * InfraModel.WriteXML, after the user picks a coordinate system, a height system and a target
 * file. Execute fills both combo lists, restores earlier choices from properties on layer "0" and
 * shows the dialog. On OK it maps the chosen strings to CoordinateSystems enum values, sorts the
 * selected figures into grid surfaces, TIN surfaces and plan curves, writes them and reports the
 * counts, then stores the choices back on the layer. File.Tag holds the full path while File.Text
 * shows only a shortened copy, and the OK button stays disabled while that path is empty.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using VectorDraw.Geometry;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;

namespace mm
{
  /// <summary>
  /// Export options form; callers are expected to go through Execute, which fills and reads the
  /// controls.
  /// </summary>
  internal class IM4ExportDialog : Form
  {
    private MasterForm master;
    private System.ComponentModel.IContainer components;
    private Button CloseButton;
    private Button OKButton;
    private ToolTip Tooltip;
    private TableLayoutPanel CoordinateSystemPanel;
    private TextComboBox CoordSystem;
    private TextComboBox HeightSystem;
    private TableLayoutPanel FilePanel;
    private TextBox File;
    private ToolButton FileOpen;
    private Label HeightSystemLabel;
    private Label CoordSystemLabel;

    public IM4ExportDialog()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Runs the whole export. The dialog only collects settings, and all figure conversion and
    /// writing happens here after ShowDialog returns OK.
    /// </summary>
    public static bool Execute(MasterForm master)
    {
      bool canceled = false;
      IM4ExportDialog d = new IM4ExportDialog();
      d.master = master;
      // Layer "0" serves as the store for the dialog's remembered settings, read here and written
      // back after an export.
      vdLayer layer = master.Document.Layers.FindName("0");
      // The selection is captured before the dialog opens and is what gets exported.
      vdSelection s = master.Selection;

      // Initialize
      d.CoordSystem.Items.AddRange(new object[] { "Ei mitään",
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
      // Index 0 ("Ei mitään") in both lists falls to the default branch of the later switches and
      // maps to None.
      d.HeightSystem.Items.AddRange(new object[] { "Ei mitään",
                                                   "N43",
                                                   "N60",
                                                   "N2000" });
      // - Restore from the document
      string v = Utility.PropertyGet(layer, "MM_IM4CRD", "");
      // FindStringExact returns -1 for an unknown or empty stored value, as on first use, so the
      // list falls back to index 0.
      int index = d.CoordSystem.FindStringExact(v);
      if (index == -1)
        index = 0;
      d.CoordSystem.SelectedIndex = index;
      v = Utility.PropertyGet(layer, "MM_IM4HGT", "");
      index = d.HeightSystem.FindStringExact(v);
      if (index == -1)
        index = 0;
      d.HeightSystem.SelectedIndex = index;
      // The full path lives in Tag because Text is cut with an ellipsis to fit the box and cannot
      // be read back as a path.
      d.File.Tag = Utility.PropertyGet(layer, "MM_IM4FIL", "");
      d.File.Text = Utility.EllipsisText(((string)d.File.Tag), d.File.Font, d.File.Size);
      d.ActiveControl = d.CoordSystem;
      // A null sender skips the select-and-beep step and only sets the OK button's state, so an
      // empty stored path leaves OK disabled until a file is chosen.
      d.Value_Validating(null, new System.ComponentModel.CancelEventArgs());

      // User chooses alternative
      if (d.ShowDialog(master) == DialogResult.OK) {
        int surfCount = 0, curveCount = 0;
        master.Progress.Wait(true);
        bool success = false;

        // With no selected figures nothing is written, success stays false and the "cannot save"
        // message is shown.
        if ((s != null) && (s.Count > 0)) {
          InfraModel.IMData data = new InfraModel.IMData();

          // The displayed list text is matched literally, so any change to the strings added above
          // must be mirrored in these cases or the choice falls to None.
          string item = d.CoordSystem.SelectedItem.ToString();
          CoordinateSystems.CoordSystem coordSys;
          switch (item) {
          case "ETRS_TM35FIN":
            coordSys = CoordinateSystems.CoordSystem.ETRS_TM35FIN; break;
          case "ETRS_TM34":
            coordSys = CoordinateSystems.CoordSystem.ETRS_TM34; break;
          case "ETRS_TM35":
            coordSys = CoordinateSystems.CoordSystem.ETRS_TM35; break;
          case "ETRS_TM36":
            coordSys = CoordinateSystems.CoordSystem.ETRS_TM36; break;
          case "ETRS_GKn":
            coordSys = CoordinateSystems.CoordSystem.ETRS_GKn; break;
          case "ETRS_GK19":
            coordSys = CoordinateSystems.CoordSystem.ETRS_GK19; break;
          case "ETRS_GK20":
            coordSys = CoordinateSystems.CoordSystem.ETRS_GK20; break;
          case "ETRS_GK21":
            coordSys = CoordinateSystems.CoordSystem.ETRS_GK21; break;
          case "ETRS_GK22":
            coordSys = CoordinateSystems.CoordSystem.ETRS_GK22; break;
          case "ETRS_GK23":
            coordSys = CoordinateSystems.CoordSystem.ETRS_GK23; break;
          case "ETRS_GK24":
            coordSys = CoordinateSystems.CoordSystem.ETRS_GK24; break;
          case "ETRS_GK25":
            coordSys = CoordinateSystems.CoordSystem.ETRS_GK25; break;
          case "ETRS_GK26":
            coordSys = CoordinateSystems.CoordSystem.ETRS_GK26; break;
          case "ETRS_GK27":
            coordSys = CoordinateSystems.CoordSystem.ETRS_GK27; break;
          case "ETRS_GK28":
            coordSys = CoordinateSystems.CoordSystem.ETRS_GK28; break;
          case "ETRS_GK29":
            coordSys = CoordinateSystems.CoordSystem.ETRS_GK29; break;
          case "ETRS_GK30":
            coordSys = CoordinateSystems.CoordSystem.ETRS_GK30; break;
          case "ETRS_GK31":
            coordSys = CoordinateSystems.CoordSystem.ETRS_GK31; break;
          case "YKJ":
            coordSys = CoordinateSystems.CoordSystem.YKJ; break;
          case "KKJn":
            coordSys = CoordinateSystems.CoordSystem.KKJn; break;
          case "KKJ0":
            coordSys = CoordinateSystems.CoordSystem.KKJ0; break;
          case "KKJ1":
            coordSys = CoordinateSystems.CoordSystem.KKJ1; break;
          case "KKJ2":
            coordSys = CoordinateSystems.CoordSystem.KKJ2; break;
          case "KKJ3":
            coordSys = CoordinateSystems.CoordSystem.KKJ3; break;
          case "KKJ3 / YKJ":
            // The combined list entry "KKJ3 / YKJ" exports as the YKJ value, not KKJ3.
            coordSys = CoordinateSystems.CoordSystem.YKJ; break;
          case "KKJ4":
            coordSys = CoordinateSystems.CoordSystem.KKJ4; break;
          case "KKJ5":
            coordSys = CoordinateSystems.CoordSystem.KKJ5; break;
          default:
            coordSys = CoordinateSystems.CoordSystem.None; break;
          }
          data.CoordSystem = coordSys;

          item = d.HeightSystem.SelectedItem.ToString();
          CoordinateSystems.HeightSystem heightSys;
          switch (item) {
          case "N43":
            heightSys = CoordinateSystems.HeightSystem.N43; break;
          case "N60":
            heightSys = CoordinateSystems.HeightSystem.N60; break;
          case "N2000":
            heightSys = CoordinateSystems.HeightSystem.N2000; break;
          default:
            heightSys = CoordinateSystems.HeightSystem.None; break;
          }
          data.HeightSystem = heightSys;

          // Order matters: a polyface carrying the MM_GRD extended property must be tested first,
          // or it would land in the TIN branch. Figures of any other type are skipped and not
          // counted.
          foreach (vdFigure fig in s) {
            if ((fig is vdPolyface) && (fig.XProperties.FindName("MM_GRD") != null)) {
              data.Surfaces_grid.Add(fig as vdPolyface);
              surfCount++;
            }
            else if (fig is vdPolyface) {
              data.Surfaces_TIN.Add(fig as vdPolyface);
              surfCount++;
            }
            else if (fig is vdPolyline) {
              // The polyline is resampled with GetSamplePoints(40, 0) into a new polyline, so the
              // exported copy holds sampled points and the drawing's figure is left unchanged.
              gPoints samples = ((vdCurve)(fig as vdPolyline)).GetSamplePoints(40, 0);
              vdPolyline newCurve = new vdPolyline();
              newCurve.VertexList = new Vertexes(samples);
              data.PlanFeatures.Add(newCurve);
              curveCount++;
            }
            else if (fig is vdLine) {
              // A straight line becomes a two-vertex polyline so plan features hold only
              // polylines.
              vdLine line = fig as vdLine;
              gPoints samples = new gPoints();
              samples.Add(line.StartPoint);
              samples.Add(line.EndPoint);
              vdPolyline newCurve = new vdPolyline();
              newCurve.VertexList = new Vertexes(samples);
              data.PlanFeatures.Add(newCurve);
              curveCount++;
            }
          }

          // If HasData is false, WriteXML is not called and the export is reported as failed.
          if (data.HasData)
            success = InfraModel.WriteXML(master, data, ((string)d.File.Tag));
        }

        // The selection is cleared whether or not the write succeeded.
        Utility.SelectNone(master.Selection);
        master.Progress.Percent(0);
        if (success)
          MessageBox.Show(master, "Viety " + surfCount.ToString() + " pinta(a) ja " + curveCount.ToString() + " viiva(a).", "Vie", MessageBoxButtons.OK, MessageBoxIcon.Information);
        else
          MessageBox.Show(master,  "Tiedostoa " + ((string)d.File.Tag) + " ei voi tallentaa.", "Tuo", MessageBoxButtons.OK, MessageBoxIcon.Information);

        // Remember settings
        Utility.PropertySet(layer, "MM_IM4CRD", d.CoordSystem.Text);
        // Settings are saved even after a failed write. With DropDownList combos, Text equals the
        // selected item, so FindStringExact finds it again on the next run.
        Utility.PropertySet(layer, "MM_IM4HGT", d.HeightSystem.Text);
        Utility.PropertySet(layer, "MM_IM4FIL", ((string)d.File.Tag));

        // Ends the wait state started before the export.
        master.Progress.Wait(false);
      }

      // A form shown with ShowDialog is not disposed on close, so it is released here.
      d.Dispose();

      return canceled;
    }

    #region Event handlers

    /// <summary>
    /// Validity depends only on a non-empty file path in File.Tag. The coordinate and height
    /// choices always hold some list item.
    /// </summary>
    private void Value_Validating(object sender, System.ComponentModel.CancelEventArgs e)
    {
      Control sndr = sender as Control;

      // Check that all is ok
      bool valid = !Utility.StringEmpty((string)File.Tag);

      // The select-and-beep step runs only when the caller has already set e.Cancel and passed a
      // sender, and it casts that sender to TextBox.
      if (e.Cancel && (sender != null)) {
        (sndr as TextBox).SelectAll();
        Utility.Beep();
      }

      OKButton.Enabled = valid;
    }

    /// <summary>
    /// Validates against the focused control and reports whether validation passed, or true when no
    /// control has focus.
    /// </summary>
    private bool CheckValidation()
    {
      if (this.ActiveControl != null) {
        System.ComponentModel.CancelEventArgs e = new System.ComponentModel.CancelEventArgs();
        Value_Validating(this.ActiveControl, e);
        return !e.Cancel;
      }
      return true;
    }

    /// <summary>
    /// Both combo boxes share this handler so a change re-evaluates the OK button state.
    /// </summary>
    private void System_SelectedIndexChanged(object sender, EventArgs e)
    {
      Value_Validating(sender, new System.ComponentModel.CancelEventArgs());
    }

    /// <summary>
    /// Opens a save dialog prefilled with the current full path. On OK it replaces both the stored
    /// path and its shortened display.
    /// </summary>
    private void Open_Click(object sender, EventArgs e)
    {
      if (!CheckValidation())
        return;

      var d = new SaveFileDialog();
      d.Filter = "XML (*.xml)|*.xml";
      d.FilterIndex = 1;
      d.Title = "Vie";
      d.FileName = ((string)File.Tag);

      if (d.ShowDialog() == DialogResult.OK) {
        File.Tag = d.FileName;
        File.Text = Utility.EllipsisText(d.FileName, File.Font, File.ClientSize);
      }
      // SaveFileDialog holds native resources, so it is disposed here right after use.
      d.Dispose();

      // Re-validates so a newly chosen path enables the OK button.
      CheckValidation();
    }

    /// <summary>
    /// Sets DialogResult.OK before closing so ShowDialog in Execute returns OK. Cancel comes from
    /// CloseButton's DialogResult and the form's CancelButton.
    /// </summary>
    private void OKButton_Click(object sender, EventArgs e)
    {
      if (!CheckValidation())
        return;

      DialogResult = DialogResult.OK;
      Close();
    }
    #endregion

    #region Windows Form Designer generated code

    /// <summary>
    /// Releases designer components such as the tooltip along with the form.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Designer layout. The two group boxes are locals, owned through the form's Controls
    /// collection and disposed with it.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      GroupBox CoordinateSystemGroup;
      GroupBox FileGroup;
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IM4ExportDialog));
      this.CoordinateSystemPanel = new TableLayoutPanel();
      this.HeightSystemLabel = new Label();
      this.CoordSystemLabel = new Label();
      this.HeightSystem = new TextComboBox();
      this.CoordSystem = new TextComboBox();
      this.FilePanel = new TableLayoutPanel();
      this.File = new TextBox();
      this.FileOpen = new ToolButton();
      this.CloseButton = new Button();
      this.OKButton = new Button();
      this.Tooltip = new ToolTip(this.components);
      CoordinateSystemGroup = new GroupBox();
      FileGroup = new GroupBox();
      CoordinateSystemGroup.SuspendLayout();
      this.CoordinateSystemPanel.SuspendLayout();
      FileGroup.SuspendLayout();
      this.FilePanel.SuspendLayout();
      this.SuspendLayout();
      //
      // CoordinateSystemGroup
      //
      CoordinateSystemGroup.Controls.Add(this.CoordinateSystemPanel);
      CoordinateSystemGroup.ForeColor = SystemColors.GrayText;
      CoordinateSystemGroup.Location = new Point(16, 13);
      CoordinateSystemGroup.Name = "CoordinateSystemGroup";
      CoordinateSystemGroup.Size = new Size(338, 80);
      CoordinateSystemGroup.TabIndex = 51;
      CoordinateSystemGroup.TabStop = false;
      CoordinateSystemGroup.Text = "Koordinaattijärjestelmä";
      //
      // CoordinateSystemPanel
      //
      this.CoordinateSystemPanel.ColumnCount = 3;
      this.CoordinateSystemPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 160F));
      this.CoordinateSystemPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 160F));
      this.CoordinateSystemPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 10F));
      this.CoordinateSystemPanel.Controls.Add(this.HeightSystemLabel, 0, 2);
      this.CoordinateSystemPanel.Controls.Add(this.CoordSystemLabel, 0, 0);
      this.CoordinateSystemPanel.Controls.Add(this.HeightSystem, 1, 2);
      this.CoordinateSystemPanel.Controls.Add(this.CoordSystem, 1, 0);
      this.CoordinateSystemPanel.Location = new Point(9, 20);
      this.CoordinateSystemPanel.Name = "CoordinateSystemPanel";
      this.CoordinateSystemPanel.RowCount = 4;
      this.CoordinateSystemPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 23F));
      this.CoordinateSystemPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 3F));
      this.CoordinateSystemPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 23F));
      this.CoordinateSystemPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 4F));
      this.CoordinateSystemPanel.Size = new Size(325, 52);
      this.CoordinateSystemPanel.TabIndex = 17;
      //
      // HeightSystemLabel
      //
      this.HeightSystemLabel.AutoSize = true;
      this.HeightSystemLabel.Dock = DockStyle.Fill;
      this.HeightSystemLabel.ForeColor = SystemColors.GrayText;
      this.HeightSystemLabel.Location = new Point(0, 26);
      this.HeightSystemLabel.Margin = new Padding(0);
      this.HeightSystemLabel.Name = "HeightSystemLabel";
      this.HeightSystemLabel.Padding = new Padding(0, 0, 0, 3);
      this.HeightSystemLabel.Size = new Size(160, 23);
      this.HeightSystemLabel.TabIndex = 55;
      this.HeightSystemLabel.Text = "Korkeusjärjestelmä";
      this.HeightSystemLabel.TextAlign = ContentAlignment.MiddleRight;
      //
      // CoordSystemLabel
      //
      this.CoordSystemLabel.AutoSize = true;
      this.CoordSystemLabel.Dock = DockStyle.Fill;
      this.CoordSystemLabel.ForeColor = SystemColors.GrayText;
      this.CoordSystemLabel.Location = new Point(0, 0);
      this.CoordSystemLabel.Margin = new Padding(0);
      this.CoordSystemLabel.Name = "CoordSystemLabel";
      this.CoordSystemLabel.Padding = new Padding(0, 0, 0, 3);
      this.CoordSystemLabel.Size = new Size(160, 23);
      this.CoordSystemLabel.TabIndex = 54;
      this.CoordSystemLabel.Text = "Koordinaattijärjestelmä";
      this.CoordSystemLabel.TextAlign = ContentAlignment.MiddleRight;
      //
      // HeightSystem
      //
      this.HeightSystem.Dock = DockStyle.Fill;
      this.HeightSystem.DrawMode = DrawMode.OwnerDrawVariable;
      this.HeightSystem.DropDownStyle = ComboBoxStyle.DropDownList;
      this.HeightSystem.FormattingEnabled = true;
      this.HeightSystem.Location = new Point(160, 26);
      this.HeightSystem.Margin = new Padding(0);
      this.HeightSystem.Name = "HeightSystem";
      this.HeightSystem.Size = new Size(160, 24);
      this.HeightSystem.TabIndex = 53;
      this.HeightSystem.SelectedIndexChanged += new EventHandler(this.System_SelectedIndexChanged);
      //
      // CoordSystem
      //
      this.CoordSystem.Dock = DockStyle.Fill;
      this.CoordSystem.DrawMode = DrawMode.OwnerDrawVariable;
      this.CoordSystem.DropDownStyle = ComboBoxStyle.DropDownList;
      this.CoordSystem.FormattingEnabled = true;
      this.CoordSystem.Location = new Point(160, 0);
      this.CoordSystem.Margin = new Padding(0);
      this.CoordSystem.Name = "CoordSystem";
      this.CoordSystem.Size = new Size(160, 24);
      this.CoordSystem.TabIndex = 18;
      this.CoordSystem.SelectedIndexChanged += new EventHandler(this.System_SelectedIndexChanged);
      //
      // FileGroup
      //
      FileGroup.Controls.Add(this.FilePanel);
      FileGroup.ForeColor = SystemColors.GrayText;
      FileGroup.Location = new Point(16, 100);
      FileGroup.Name = "FileGroup";
      FileGroup.Size = new Size(338, 53);
      FileGroup.TabIndex = 53;
      FileGroup.TabStop = false;
      FileGroup.Text = "Tiedosto";
      //
      // FilePanel
      //
      this.FilePanel.ColumnCount = 4;
      this.FilePanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 247F));
      this.FilePanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 1F));
      this.FilePanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 72F));
      this.FilePanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 10F));
      this.FilePanel.Controls.Add(this.File, 0, 0);
      this.FilePanel.Controls.Add(this.FileOpen, 2, 0);
      this.FilePanel.Location = new Point(9, 20);
      this.FilePanel.Name = "FilePanel";
      this.FilePanel.RowCount = 2;
      this.FilePanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 23F));
      this.FilePanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 5F));
      this.FilePanel.Size = new Size(325, 29);
      this.FilePanel.TabIndex = 30;
      //
      // File
      //
      this.File.Dock = DockStyle.Fill;
      this.File.Location = new Point(0, 0);
      this.File.Margin = new Padding(0);
      this.File.MinimumSize = new Size(4, 21);
      this.File.Name = "File";
      this.File.ReadOnly = true;
      this.File.Size = new Size(247, 23);
      this.File.TabIndex = 66;
      this.File.WordWrap = false;
      //
      // FileOpen
      //
      this.FileOpen.Appearance = Appearance.Button;
      this.FileOpen.AutoCheck = false;
      this.FileOpen.Dock = DockStyle.Fill;
      this.FileOpen.FlatAppearance.BorderSize = 0;
      this.FileOpen.FlatAppearance.CheckedBackColor = Color.FromArgb(190, 205, 225);
      this.FileOpen.FlatAppearance.MouseDownBackColor = Color.FromArgb(190, 205, 225);
      this.FileOpen.FlatAppearance.MouseOverBackColor = Color.FromArgb(205, 220, 240);
      this.FileOpen.FlatStyle = FlatStyle.Flat;
      this.FileOpen.ForeColor = SystemColors.ControlText;
      this.FileOpen.Image = ((Image)(resources.GetObject("FileOpen.Image")));
      this.FileOpen.ImageAlign = ContentAlignment.MiddleLeft;
      this.FileOpen.Location = new Point(248, 0);
      this.FileOpen.Margin = new Padding(0);
      this.FileOpen.Name = "FileOpen";
      this.FileOpen.Size = new Size(72, 23);
      this.FileOpen.TabIndex = 5;
      this.FileOpen.TabStop = false;
      this.FileOpen.Text = "      Avaa…";
      this.FileOpen.Click += new EventHandler(this.Open_Click);
      //
      // CloseButton
      //
      this.CloseButton.DialogResult = DialogResult.Cancel;
      this.CloseButton.FlatStyle = FlatStyle.System;
      this.CloseButton.Location = new Point(277, 167);
      this.CloseButton.Name = "CloseButton";
      this.CloseButton.Size = new Size(78, 25);
      this.CloseButton.TabIndex = 1;
      this.CloseButton.Text = "&Peruuta";
      this.CloseButton.UseVisualStyleBackColor = true;
      //
      // OKButton
      //
      this.OKButton.FlatStyle = FlatStyle.System;
      this.OKButton.Location = new Point(193, 167);
      this.OKButton.Name = "OKButton";
      this.OKButton.Size = new Size(78, 25);
      this.OKButton.TabIndex = 0;
      this.OKButton.Text = "OK";
      this.OKButton.UseVisualStyleBackColor = true;
      this.OKButton.Click += new EventHandler(this.OKButton_Click);
      //
      // IM4ExportDialog
      //
      this.AcceptButton = this.OKButton;
      this.AutoScaleDimensions = new SizeF(96F, 96F);
      this.AutoScaleMode = AutoScaleMode.Dpi;
      this.CancelButton = this.CloseButton;
      this.ClientSize = new Size(370, 207);
      this.Controls.Add(FileGroup);
      this.Controls.Add(CoordinateSystemGroup);
      this.Controls.Add(this.CloseButton);
      this.Controls.Add(this.OKButton);
      this.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this.FormBorderStyle = FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "IM4ExportDialog";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.StartPosition = FormStartPosition.CenterScreen;
      this.Text = "IM4 vienti";
      CoordinateSystemGroup.ResumeLayout(false);
      this.CoordinateSystemPanel.ResumeLayout(false);
      this.CoordinateSystemPanel.PerformLayout();
      FileGroup.ResumeLayout(false);
      this.FilePanel.ResumeLayout(false);
      this.FilePanel.PerformLayout();
      this.ResumeLayout(false);
    }

    #endregion
  }
}
