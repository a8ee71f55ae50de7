/*
 * Shows a modal dialog of toggle buttons for drawing preparation steps, then either stores the
 * toggle states as settings or runs the checked steps on the master form's document. Execute
 * builds the dialog, loads each toggle from the "Aloitus" settings section through
 * SetDefaultSettings and refreshes the icons with MenuUpdate. After OK, the steps run in a fixed
 * order, from model layout and unit through reference binding, cleanup, Helmert transform and VDML
 * save to snaps, aids and summary. Each step appends a line to one summary text. The whole call
 * sits inside one undo group opened before the dialog and closed after it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using VectorDraw.Professional.vdObjects;
using mm.Properties;
using Xbim.Common;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Geometry;
using Xbim.Common.Geometry;

namespace mm
{
	class StartActionsDialog : System.Windows.Forms.Form
	{

		#region Designer
		private MasterForm master;
		private vdDocument doc;
		private bool updating;

		private IContainer components = null;
		private Button CancelButton;
		private Button OKButton;
		private ImageList Images;
		private TableLayoutPanel LayerPanel;
		private Label BlocksBindLabel;
		private Label DeleteXPropsLabel;
		private Label PurgeLabel;
		private ToolButton BlocksBind;
		private ToolButton DeleteXProps;
		private ToolButton Purge;
		private ToolButton PrepareBlocks;
		private Label PrepareBlocksLabel;
		private TextComboBox HelmertSaveList;
		private TableLayoutPanel tableLayoutPanel1;
		private Label HelmertLabel;
		private ToolButton Helmert;
		private TableLayoutPanel tableLayoutPanel2;
		private Label ModelLayoutLabel;
		private ToolButton ModelLayout;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private ToolButton SelectAll;
        private ToolButton SelectNone;
        private ToolButton SelectSettings;
        private ToolButton ViewHome;
        private System.Windows.Forms.Label ViewHomeLabel;
        private ToolButton Aids;
        private ToolButton OSnap;
        private System.Windows.Forms.Label OSnapLabel;
        private System.Windows.Forms.Label AidsLabel;
        private ToolButton Unit;
        private System.Windows.Forms.Label UnitLabel;
        private ToolButton UnitMM;
        private ToolButton UnitM;
        private ToolButton Save;
        private System.Windows.Forms.Label SaveLabel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private ToolButton Message;
        private System.Windows.Forms.Label MessageLabel;
        private System.Windows.Forms.Label PrepareOverkillLabel;
        private ToolButton PrepareOverkill;

        public StartActionsDialog()
			{
				InitializeComponent();                                     // Designerin tekemä rutiini
			}

		protected override void Dispose(bool disposing)
			{
			if (disposing && components != null)
				{
				components.Dispose();
				}
			base.Dispose(disposing);
			}

		/// <summary>
		/// Each group box holds a table panel whose 23-pixel rows put a toggle button in column 0
		/// and its label in column 2, with 1-pixel spacer rows and columns between. The toggles
		/// have AutoCheck off, so only the click handlers change Checked. OK and Cancel carry
		/// DialogResult values, so ShowDialog returns with that result without any handler.
		/// </summary>
		private void InitializeComponent()
			{
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.GroupBox LayerGroup;
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StartActionsDialog));
			this.LayerPanel = new System.Windows.Forms.TableLayoutPanel();
			this.PrepareOverkillLabel = new System.Windows.Forms.Label();
			this.PrepareOverkill = new ToolButton();
			this.BlocksBind = new ToolButton();
			this.BlocksBindLabel = new System.Windows.Forms.Label();
			this.PrepareBlocks = new ToolButton();
			this.PrepareBlocksLabel = new System.Windows.Forms.Label();
			this.DeleteXProps = new ToolButton();
			this.DeleteXPropsLabel = new System.Windows.Forms.Label();
			this.PurgeLabel = new System.Windows.Forms.Label();
			this.Purge = new ToolButton();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.HelmertLabel = new System.Windows.Forms.Label();
			this.Helmert = new ToolButton();
			this.HelmertSaveList = new TextComboBox();
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			this.ModelLayoutLabel = new System.Windows.Forms.Label();
			this.ModelLayout = new ToolButton();
			this.Unit = new ToolButton();
			this.UnitLabel = new System.Windows.Forms.Label();
			this.UnitMM = new ToolButton();
			this.UnitM = new ToolButton();
			this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
			this.ViewHomeLabel = new System.Windows.Forms.Label();
			this.Save = new ToolButton();
			this.ViewHome = new ToolButton();
			this.Aids = new ToolButton();
			this.AidsLabel = new System.Windows.Forms.Label();
			this.SaveLabel = new System.Windows.Forms.Label();
			this.OSnap = new ToolButton();
			this.OSnapLabel = new System.Windows.Forms.Label();
			this.Message = new ToolButton();
			this.MessageLabel = new System.Windows.Forms.Label();
			this.CancelButton = new System.Windows.Forms.Button();
			this.OKButton = new System.Windows.Forms.Button();
			this.Images = new System.Windows.Forms.ImageList(this.components);
			this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
			this.SelectAll = new ToolButton();
			this.SelectNone = new ToolButton();
			this.SelectSettings = new ToolButton();
			LayerGroup = new System.Windows.Forms.GroupBox();
			System.Windows.Forms.GroupBox groupBox1 = new System.Windows.Forms.GroupBox();
			System.Windows.Forms.GroupBox groupBox2 = new System.Windows.Forms.GroupBox();
			System.Windows.Forms.GroupBox groupBox3 = new System.Windows.Forms.GroupBox();
			LayerGroup.SuspendLayout();
			this.LayerPanel.SuspendLayout();
			groupBox1.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			groupBox2.SuspendLayout();
			this.tableLayoutPanel2.SuspendLayout();
			groupBox3.SuspendLayout();
			this.tableLayoutPanel4.SuspendLayout();
			this.tableLayoutPanel3.SuspendLayout();
			this.SuspendLayout();
			//
			// LayerGroup
			//
			LayerGroup.Controls.Add(this.LayerPanel);
			LayerGroup.ForeColor = System.Drawing.SystemColors.GrayText;
			LayerGroup.Location = new System.Drawing.Point(16, 97);
			LayerGroup.Margin = new System.Windows.Forms.Padding(0);
			LayerGroup.Name = "LayerGroup";
			LayerGroup.Padding = new System.Windows.Forms.Padding(0);
			LayerGroup.Size = new System.Drawing.Size(343, 149);
			LayerGroup.TabIndex = 109;
			LayerGroup.TabStop = false;
			LayerGroup.Text = "Siivous";
			//
			// LayerPanel
			//
			this.LayerPanel.ColumnCount = 4;
			this.LayerPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 23F));
			this.LayerPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 1F));
			this.LayerPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 250F));
			this.LayerPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 65F));
			this.LayerPanel.Controls.Add(this.PrepareOverkillLabel, 2, 4);
			this.LayerPanel.Controls.Add(this.PrepareOverkill, 0, 4);
			this.LayerPanel.Controls.Add(this.BlocksBind, 0, 0);
			this.LayerPanel.Controls.Add(this.BlocksBindLabel, 2, 0);
			this.LayerPanel.Controls.Add(this.PrepareBlocks, 0, 2);
			this.LayerPanel.Controls.Add(this.PrepareBlocksLabel, 2, 2);
			this.LayerPanel.Controls.Add(this.DeleteXProps, 0, 8);
			this.LayerPanel.Controls.Add(this.DeleteXPropsLabel, 2, 8);
			this.LayerPanel.Controls.Add(this.PurgeLabel, 2, 6);
			this.LayerPanel.Controls.Add(this.Purge, 0, 6);
			this.LayerPanel.Location = new System.Drawing.Point(8, 20);
			this.LayerPanel.Name = "LayerPanel";
			this.LayerPanel.RowCount = 10;
			this.LayerPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
			this.LayerPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
			this.LayerPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
			this.LayerPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
			this.LayerPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
			this.LayerPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
			this.LayerPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
			this.LayerPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
			this.LayerPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
			this.LayerPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
			this.LayerPanel.Size = new System.Drawing.Size(333, 126);
			this.LayerPanel.TabIndex = 119;
			//
			// PrepareOverkillLabel
			//
			this.PrepareOverkillLabel.AutoSize = true;
			this.PrepareOverkillLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.PrepareOverkillLabel.ForeColor = System.Drawing.SystemColors.GrayText;
			this.PrepareOverkillLabel.Location = new System.Drawing.Point(24, 48);
			this.PrepareOverkillLabel.Margin = new System.Windows.Forms.Padding(0);
			this.PrepareOverkillLabel.Name = "PrepareOverkillLabel";
			this.PrepareOverkillLabel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
			this.PrepareOverkillLabel.Size = new System.Drawing.Size(250, 23);
			this.PrepareOverkillLabel.TabIndex = 135;
			this.PrepareOverkillLabel.Text = "Poista päällekkäisiä viivoja";
			this.PrepareOverkillLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			// PrepareOverkill
			//
			this.PrepareOverkill.Appearance = System.Windows.Forms.Appearance.Button;
			this.PrepareOverkill.AutoCheck = false;
			this.PrepareOverkill.Dock = System.Windows.Forms.DockStyle.Fill;
			this.PrepareOverkill.FlatAppearance.BorderSize = 0;
			this.PrepareOverkill.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(190, 205, 225);
			this.PrepareOverkill.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(190, 205, 225);
			this.PrepareOverkill.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(205, 220, 240);
			this.PrepareOverkill.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.PrepareOverkill.Image = (System.Drawing.Image)resources.GetObject("PrepareOverkill.Image");
			this.PrepareOverkill.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.PrepareOverkill.Location = new System.Drawing.Point(0, 48);
			this.PrepareOverkill.Margin = new System.Windows.Forms.Padding(0);
			this.PrepareOverkill.Name = "PrepareOverkill";
			this.PrepareOverkill.Size = new System.Drawing.Size(23, 23);
			this.PrepareOverkill.TabIndex = 135;
			this.PrepareOverkill.TabStop = false;
			this.PrepareOverkill.Click += new System.EventHandler(this.Visible_Click);
			//
			// BlocksBind
			//
			this.BlocksBind.Appearance = System.Windows.Forms.Appearance.Button;
			this.BlocksBind.AutoCheck = false;
			this.BlocksBind.Dock = System.Windows.Forms.DockStyle.Fill;
			this.BlocksBind.FlatAppearance.BorderSize = 0;
			this.BlocksBind.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(190, 205, 225);
			this.BlocksBind.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(190, 205, 225);
			this.BlocksBind.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(205, 220, 240);
			this.BlocksBind.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.BlocksBind.Image = (System.Drawing.Image)resources.GetObject("BlocksBind.Image");
			this.BlocksBind.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.BlocksBind.Location = new System.Drawing.Point(0, 0);
			this.BlocksBind.Margin = new System.Windows.Forms.Padding(0);
			this.BlocksBind.Name = "BlocksBind";
			this.BlocksBind.Size = new System.Drawing.Size(23, 23);
			this.BlocksBind.TabIndex = 120;
			this.BlocksBind.TabStop = false;
			this.BlocksBind.Click += new System.EventHandler(this.Visible_Click);
			//
			// BlocksBindLabel
			//
			this.BlocksBindLabel.AutoSize = true;
			this.BlocksBindLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.BlocksBindLabel.ForeColor = System.Drawing.SystemColors.GrayText;
			this.BlocksBindLabel.Location = new System.Drawing.Point(24, 0);
			this.BlocksBindLabel.Margin = new System.Windows.Forms.Padding(0);
			this.BlocksBindLabel.Name = "BlocksBindLabel";
			this.BlocksBindLabel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
			this.BlocksBindLabel.Size = new System.Drawing.Size(250, 23);
			this.BlocksBindLabel.TabIndex = 120;
			this.BlocksBindLabel.Text = "Yhdistä liitetiedostot kuvaan";
			this.BlocksBindLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			// PrepareBlocks
			//
			this.PrepareBlocks.Appearance = System.Windows.Forms.Appearance.Button;
			this.PrepareBlocks.AutoCheck = false;
			this.PrepareBlocks.Dock = System.Windows.Forms.DockStyle.Fill;
			this.PrepareBlocks.FlatAppearance.BorderSize = 0;
			this.PrepareBlocks.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(190, 205, 225);
			this.PrepareBlocks.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(190, 205, 225);
			this.PrepareBlocks.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(205, 220, 240);
			this.PrepareBlocks.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.PrepareBlocks.Image = (System.Drawing.Image)resources.GetObject("PrepareBlocks.Image");
			this.PrepareBlocks.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.PrepareBlocks.Location = new System.Drawing.Point(0, 24);
			this.PrepareBlocks.Margin = new System.Windows.Forms.Padding(0);
			this.PrepareBlocks.Name = "PrepareBlocks";
			this.PrepareBlocks.Size = new System.Drawing.Size(23, 23);
			this.PrepareBlocks.TabIndex = 120;
			this.PrepareBlocks.TabStop = false;
			this.PrepareBlocks.Click += new System.EventHandler(this.Visible_Click);
			//
			// PrepareBlocksLabel
			//
			this.PrepareBlocksLabel.AutoSize = true;
			this.PrepareBlocksLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.PrepareBlocksLabel.ForeColor = System.Drawing.SystemColors.GrayText;
			this.PrepareBlocksLabel.Location = new System.Drawing.Point(24, 24);
			this.PrepareBlocksLabel.Margin = new System.Windows.Forms.Padding(0);
			this.PrepareBlocksLabel.Name = "PrepareBlocksLabel";
			this.PrepareBlocksLabel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
			this.PrepareBlocksLabel.Size = new System.Drawing.Size(250, 23);
			this.PrepareBlocksLabel.TabIndex = 120;
			this.PrepareBlocksLabel.Text = "Pura yksittäiset ja olemattomat";
			this.PrepareBlocksLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			// DeleteXProps
			//
			this.DeleteXProps.Appearance = System.Windows.Forms.Appearance.Button;
			this.DeleteXProps.AutoCheck = false;
			this.DeleteXProps.Dock = System.Windows.Forms.DockStyle.Fill;
			this.DeleteXProps.FlatAppearance.BorderSize = 0;
			this.DeleteXProps.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(190, 205, 225);
			this.DeleteXProps.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(190, 205, 225);
			this.DeleteXProps.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(205, 220, 240);
			this.DeleteXProps.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.DeleteXProps.Image = (System.Drawing.Image)resources.GetObject("DeleteXProps.Image");
			this.DeleteXProps.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.DeleteXProps.Location = new System.Drawing.Point(0, 96);
			this.DeleteXProps.Margin = new System.Windows.Forms.Padding(0);
			this.DeleteXProps.Name = "DeleteXProps";
			this.DeleteXProps.Size = new System.Drawing.Size(23, 23);
			this.DeleteXProps.TabIndex = 120;
			this.DeleteXProps.TabStop = false;
			this.DeleteXProps.Click += new System.EventHandler(this.Visible_Click);
			//
			// DeleteXPropsLabel
			//
			this.DeleteXPropsLabel.AutoSize = true;
			this.DeleteXPropsLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.DeleteXPropsLabel.ForeColor = System.Drawing.SystemColors.GrayText;
			this.DeleteXPropsLabel.Location = new System.Drawing.Point(24, 96);
			this.DeleteXPropsLabel.Margin = new System.Windows.Forms.Padding(0);
			this.DeleteXPropsLabel.Name = "DeleteXPropsLabel";
			this.DeleteXPropsLabel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
			this.DeleteXPropsLabel.Size = new System.Drawing.Size(250, 23);
			this.DeleteXPropsLabel.TabIndex = 120;
			this.DeleteXPropsLabel.Text = "Siivoa sovellustiedot";
			this.DeleteXPropsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			// PurgeLabel
			//
			this.PurgeLabel.AutoSize = true;
			this.PurgeLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.PurgeLabel.ForeColor = System.Drawing.SystemColors.GrayText;
			this.PurgeLabel.Location = new System.Drawing.Point(24, 72);
			this.PurgeLabel.Margin = new System.Windows.Forms.Padding(0);
			this.PurgeLabel.Name = "PurgeLabel";
			this.PurgeLabel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
			this.PurgeLabel.Size = new System.Drawing.Size(250, 23);
			this.PurgeLabel.TabIndex = 120;
			this.PurgeLabel.Text = "Siivoa määrittelyt";
			this.PurgeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			// Purge
			//
			this.Purge.Appearance = System.Windows.Forms.Appearance.Button;
			this.Purge.AutoCheck = false;
			this.Purge.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Purge.FlatAppearance.BorderSize = 0;
			this.Purge.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(190, 205, 225);
			this.Purge.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(190, 205, 225);
			this.Purge.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(205, 220, 240);
			this.Purge.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.Purge.Image = (System.Drawing.Image)resources.GetObject("Purge.Image");
			this.Purge.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.Purge.Location = new System.Drawing.Point(0, 72);
			this.Purge.Margin = new System.Windows.Forms.Padding(0);
			this.Purge.Name = "Purge";
			this.Purge.Size = new System.Drawing.Size(23, 23);
			this.Purge.TabIndex = 120;
			this.Purge.TabStop = false;
			this.Purge.Click += new System.EventHandler(this.Visible_Click);
			//
			// groupBox1
			//
			groupBox1.Controls.Add(this.tableLayoutPanel1);
			groupBox1.ForeColor = System.Drawing.SystemColors.GrayText;
			groupBox1.Location = new System.Drawing.Point(16, 253);
			groupBox1.Margin = new System.Windows.Forms.Padding(0);
			groupBox1.Name = "groupBox1";
			groupBox1.Padding = new System.Windows.Forms.Padding(0);
			groupBox1.Size = new System.Drawing.Size(343, 52);
			groupBox1.TabIndex = 121;
			groupBox1.TabStop = false;
			groupBox1.Text = "Muokkaus";
			//
			// tableLayoutPanel1
			//
			this.tableLayoutPanel1.ColumnCount = 5;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 23F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 1F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 201F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
			this.tableLayoutPanel1.Controls.Add(this.HelmertLabel, 2, 0);
			this.tableLayoutPanel1.Controls.Add(this.Helmert, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.HelmertSaveList, 3, 0);
			this.tableLayoutPanel1.Location = new System.Drawing.Point(8, 19);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 3;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(333, 28);
			this.tableLayoutPanel1.TabIndex = 119;
			//
			// HelmertLabel
			//
			this.HelmertLabel.AutoSize = true;
			this.HelmertLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.HelmertLabel.ForeColor = System.Drawing.SystemColors.GrayText;
			this.HelmertLabel.Location = new System.Drawing.Point(24, 0);
			this.HelmertLabel.Margin = new System.Windows.Forms.Padding(0);
			this.HelmertLabel.Name = "HelmertLabel";
			this.HelmertLabel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
			this.HelmertLabel.Size = new System.Drawing.Size(100, 23);
			this.HelmertLabel.TabIndex = 120;
			this.HelmertLabel.Text = "Helmertointi";
			this.HelmertLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			// Helmert
			//
			this.Helmert.Appearance = System.Windows.Forms.Appearance.Button;
			this.Helmert.AutoCheck = false;
			this.Helmert.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Helmert.FlatAppearance.BorderSize = 0;
			this.Helmert.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(190, 205, 225);
			this.Helmert.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(190, 205, 225);
			this.Helmert.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(205, 220, 240);
			this.Helmert.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.Helmert.Image = (System.Drawing.Image)resources.GetObject("Helmert.Image");
			this.Helmert.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.Helmert.Location = new System.Drawing.Point(0, 0);
			this.Helmert.Margin = new System.Windows.Forms.Padding(0);
			this.Helmert.Name = "Helmert";
			this.Helmert.Size = new System.Drawing.Size(23, 23);
			this.Helmert.TabIndex = 120;
			this.Helmert.TabStop = false;
			this.Helmert.Click += new System.EventHandler(this.Visible_Click);
			//
			// HelmertSaveList
			//
			this.HelmertSaveList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.HelmertSaveList.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this.HelmertSaveList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.HelmertSaveList.DropDownWidth = 359;
			this.HelmertSaveList.FormattingEnabled = true;
			this.HelmertSaveList.Location = new System.Drawing.Point(124, 0);
			this.HelmertSaveList.Margin = new System.Windows.Forms.Padding(0);
			this.HelmertSaveList.Name = "HelmertSaveList";
			this.HelmertSaveList.Size = new System.Drawing.Size(201, 24);
			this.HelmertSaveList.Sorted = true;
			this.HelmertSaveList.TabIndex = 120;
			//
			// groupBox2
			//
			groupBox2.Controls.Add(this.tableLayoutPanel2);
			groupBox2.ForeColor = System.Drawing.SystemColors.GrayText;
			groupBox2.Location = new System.Drawing.Point(16, 13);
			groupBox2.Margin = new System.Windows.Forms.Padding(0);
			groupBox2.Name = "groupBox2";
			groupBox2.Padding = new System.Windows.Forms.Padding(0);
			groupBox2.Size = new System.Drawing.Size(343, 77);
			groupBox2.TabIndex = 124;
			groupBox2.TabStop = false;
			groupBox2.Text = "Aloitustoimet";
			//
			// tableLayoutPanel2
			//
			this.tableLayoutPanel2.ColumnCount = 7;
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 23F));
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 1F));
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 170F));
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 65F));
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 1F));
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 65F));
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
			this.tableLayoutPanel2.Controls.Add(this.ModelLayoutLabel, 2, 0);
			this.tableLayoutPanel2.Controls.Add(this.ModelLayout, 0, 0);
			this.tableLayoutPanel2.Controls.Add(this.Unit, 0, 2);
			this.tableLayoutPanel2.Controls.Add(this.UnitLabel, 2, 2);
			this.tableLayoutPanel2.Controls.Add(this.UnitMM, 3, 2);
			this.tableLayoutPanel2.Controls.Add(this.UnitM, 5, 2);
			this.tableLayoutPanel2.Location = new System.Drawing.Point(8, 20);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			this.tableLayoutPanel2.RowCount = 4;
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
			this.tableLayoutPanel2.Size = new System.Drawing.Size(333, 53);
			this.tableLayoutPanel2.TabIndex = 119;
			//
			// ModelLayoutLabel
			//
			this.ModelLayoutLabel.AutoSize = true;
			this.ModelLayoutLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ModelLayoutLabel.ForeColor = System.Drawing.SystemColors.GrayText;
			this.ModelLayoutLabel.Location = new System.Drawing.Point(24, 0);
			this.ModelLayoutLabel.Margin = new System.Windows.Forms.Padding(0);
			this.ModelLayoutLabel.Name = "ModelLayoutLabel";
			this.ModelLayoutLabel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
			this.ModelLayoutLabel.Size = new System.Drawing.Size(170, 23);
			this.ModelLayoutLabel.TabIndex = 120;
			this.ModelLayoutLabel.Text = "Mallinnustila päälle";
			this.ModelLayoutLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			// ModelLayout
			//
			this.ModelLayout.Appearance = System.Windows.Forms.Appearance.Button;
			this.ModelLayout.AutoCheck = false;
			this.ModelLayout.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ModelLayout.FlatAppearance.BorderSize = 0;
			this.ModelLayout.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(190, 205, 225);
			this.ModelLayout.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(190, 205, 225);
			this.ModelLayout.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(205, 220, 240);
			this.ModelLayout.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ModelLayout.Image = (System.Drawing.Image)resources.GetObject("ModelLayout.Image");
			this.ModelLayout.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.ModelLayout.Location = new System.Drawing.Point(0, 0);
			this.ModelLayout.Margin = new System.Windows.Forms.Padding(0);
			this.ModelLayout.Name = "ModelLayout";
			this.ModelLayout.Size = new System.Drawing.Size(23, 23);
			this.ModelLayout.TabIndex = 120;
			this.ModelLayout.TabStop = false;
			this.ModelLayout.Click += new System.EventHandler(this.Visible_Click);
			//
			// Unit
			//
			this.Unit.Appearance = System.Windows.Forms.Appearance.Button;
			this.Unit.AutoCheck = false;
			this.Unit.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Unit.FlatAppearance.BorderSize = 0;
			this.Unit.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(190, 205, 225);
			this.Unit.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(190, 205, 225);
			this.Unit.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(205, 220, 240);
			this.Unit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.Unit.Image = (System.Drawing.Image)resources.GetObject("Unit.Image");
			this.Unit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.Unit.Location = new System.Drawing.Point(0, 24);
			this.Unit.Margin = new System.Windows.Forms.Padding(0);
			this.Unit.Name = "Unit";
			this.Unit.Size = new System.Drawing.Size(23, 23);
			this.Unit.TabIndex = 126;
			this.Unit.TabStop = false;
			this.Unit.Click += new System.EventHandler(this.Visible_Click);
			//
			// UnitLabel
			//
			this.UnitLabel.AutoSize = true;
			this.UnitLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.UnitLabel.ForeColor = System.Drawing.SystemColors.GrayText;
			this.UnitLabel.Location = new System.Drawing.Point(24, 24);
			this.UnitLabel.Margin = new System.Windows.Forms.Padding(0);
			this.UnitLabel.Name = "UnitLabel";
			this.UnitLabel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
			this.UnitLabel.Size = new System.Drawing.Size(170, 23);
			this.UnitLabel.TabIndex = 127;
			this.UnitLabel.Text = "Aseta yksikkö";
			this.UnitLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			// UnitMM
			//
			this.UnitMM.Appearance = System.Windows.Forms.Appearance.Button;
			this.UnitMM.AutoCheck = false;
			this.UnitMM.Dock = System.Windows.Forms.DockStyle.Fill;
			this.UnitMM.FlatAppearance.BorderSize = 0;
			this.UnitMM.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(190, 205, 225);
			this.UnitMM.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(190, 205, 225);
			this.UnitMM.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(205, 220, 240);
			this.UnitMM.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.UnitMM.ForeColor = System.Drawing.SystemColors.ControlText;
			this.UnitMM.Location = new System.Drawing.Point(194, 24);
			this.UnitMM.Margin = new System.Windows.Forms.Padding(0);
			this.UnitMM.Name = "UnitMM";
			this.UnitMM.Size = new System.Drawing.Size(65, 23);
			this.UnitMM.TabIndex = 128;
			this.UnitMM.TabStop = false;
			this.UnitMM.Text = "mm";
			this.UnitMM.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.UnitMM.Click += new System.EventHandler(this.Unit_Click);
			//
			// UnitM
			//
			this.UnitM.Appearance = System.Windows.Forms.Appearance.Button;
			this.UnitM.AutoCheck = false;
			this.UnitM.Dock = System.Windows.Forms.DockStyle.Fill;
			this.UnitM.FlatAppearance.BorderSize = 0;
			this.UnitM.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(190, 205, 225);
			this.UnitM.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(190, 205, 225);
			this.UnitM.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(205, 220, 240);
			this.UnitM.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.UnitM.ForeColor = System.Drawing.SystemColors.ControlText;
			this.UnitM.Location = new System.Drawing.Point(260, 24);
			this.UnitM.Margin = new System.Windows.Forms.Padding(0);
			this.UnitM.Name = "UnitM";
			this.UnitM.Size = new System.Drawing.Size(65, 23);
			this.UnitM.TabIndex = 129;
			this.UnitM.TabStop = false;
			this.UnitM.Text = "m";
			this.UnitM.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.UnitM.Click += new System.EventHandler(this.Unit_Click);
			//
			// groupBox3
			//
			groupBox3.Controls.Add(this.tableLayoutPanel4);
			groupBox3.ForeColor = System.Drawing.SystemColors.GrayText;
			groupBox3.Location = new System.Drawing.Point(16, 313);
			groupBox3.Margin = new System.Windows.Forms.Padding(0);
			groupBox3.Name = "groupBox3";
			groupBox3.Padding = new System.Windows.Forms.Padding(0);
			groupBox3.Size = new System.Drawing.Size(343, 149);
			groupBox3.TabIndex = 134;
			groupBox3.TabStop = false;
			groupBox3.Text = "Lopetustoimet";
			//
			// tableLayoutPanel4
			//
			this.tableLayoutPanel4.ColumnCount = 4;
			this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 23F));
			this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 1F));
			this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 250F));
			this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 65F));
			this.tableLayoutPanel4.Controls.Add(this.ViewHomeLabel, 2, 0);
			this.tableLayoutPanel4.Controls.Add(this.Save, 0, 2);
			this.tableLayoutPanel4.Controls.Add(this.ViewHome, 0, 0);
			this.tableLayoutPanel4.Controls.Add(this.Aids, 0, 6);
			this.tableLayoutPanel4.Controls.Add(this.AidsLabel, 2, 6);
			this.tableLayoutPanel4.Controls.Add(this.SaveLabel, 2, 2);
			this.tableLayoutPanel4.Controls.Add(this.OSnap, 0, 4);
			this.tableLayoutPanel4.Controls.Add(this.OSnapLabel, 2, 4);
			this.tableLayoutPanel4.Controls.Add(this.Message, 0, 8);
			this.tableLayoutPanel4.Controls.Add(this.MessageLabel, 2, 8);
			this.tableLayoutPanel4.Location = new System.Drawing.Point(8, 20);
			this.tableLayoutPanel4.Name = "tableLayoutPanel4";
			this.tableLayoutPanel4.RowCount = 10;
			this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
			this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
			this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
			this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
			this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
			this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
			this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
			this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
			this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
			this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
			this.tableLayoutPanel4.Size = new System.Drawing.Size(333, 122);
			this.tableLayoutPanel4.TabIndex = 119;
			//
			// ViewHomeLabel
			//
			this.ViewHomeLabel.AutoSize = true;
			this.ViewHomeLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ViewHomeLabel.ForeColor = System.Drawing.SystemColors.GrayText;
			this.ViewHomeLabel.Location = new System.Drawing.Point(24, 0);
			this.ViewHomeLabel.Margin = new System.Windows.Forms.Padding(0);
			this.ViewHomeLabel.Name = "ViewHomeLabel";
			this.ViewHomeLabel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
			this.ViewHomeLabel.Size = new System.Drawing.Size(250, 23);
			this.ViewHomeLabel.TabIndex = 126;
			this.ViewHomeLabel.Text = "Tasokuva";
			this.ViewHomeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			// Save
			//
			this.Save.Appearance = System.Windows.Forms.Appearance.Button;
			this.Save.AutoCheck = false;
			this.Save.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Save.FlatAppearance.BorderSize = 0;
			this.Save.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(190, 205, 225);
			this.Save.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(190, 205, 225);
			this.Save.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(205, 220, 240);
			this.Save.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.Save.Image = (System.Drawing.Image)resources.GetObject("Save.Image");
			this.Save.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.Save.Location = new System.Drawing.Point(0, 24);
			this.Save.Margin = new System.Windows.Forms.Padding(0);
			this.Save.Name = "Save";
			this.Save.Size = new System.Drawing.Size(23, 23);
			this.Save.TabIndex = 132;
			this.Save.TabStop = false;
			this.Save.Click += new System.EventHandler(this.Visible_Click);
			//
			// ViewHome
			//
			this.ViewHome.Appearance = System.Windows.Forms.Appearance.Button;
			this.ViewHome.AutoCheck = false;
			this.ViewHome.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ViewHome.FlatAppearance.BorderSize = 0;
			this.ViewHome.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(190, 205, 225);
			this.ViewHome.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(190, 205, 225);
			this.ViewHome.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(205, 220, 240);
			this.ViewHome.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ViewHome.Image = (System.Drawing.Image)resources.GetObject("ViewHome.Image");
			this.ViewHome.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.ViewHome.Location = new System.Drawing.Point(0, 0);
			this.ViewHome.Margin = new System.Windows.Forms.Padding(0);
			this.ViewHome.Name = "ViewHome";
			this.ViewHome.Size = new System.Drawing.Size(23, 23);
			this.ViewHome.TabIndex = 126;
			this.ViewHome.TabStop = false;
			this.ViewHome.Click += new System.EventHandler(this.Visible_Click);
			//
			// Aids
			//
			this.Aids.Appearance = System.Windows.Forms.Appearance.Button;
			this.Aids.AutoCheck = false;
			this.Aids.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Aids.FlatAppearance.BorderSize = 0;
			this.Aids.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(190, 205, 225);
			this.Aids.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(190, 205, 225);
			this.Aids.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(205, 220, 240);
			this.Aids.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.Aids.Image = (System.Drawing.Image)resources.GetObject("Aids.Image");
			this.Aids.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.Aids.Location = new System.Drawing.Point(0, 72);
			this.Aids.Margin = new System.Windows.Forms.Padding(0);
			this.Aids.Name = "Aids";
			this.Aids.Size = new System.Drawing.Size(23, 23);
			this.Aids.TabIndex = 126;
			this.Aids.TabStop = false;
			this.Aids.Click += new System.EventHandler(this.Visible_Click);
			//
			// AidsLabel
			//
			this.AidsLabel.AutoSize = true;
			this.AidsLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.AidsLabel.ForeColor = System.Drawing.SystemColors.GrayText;
			this.AidsLabel.Location = new System.Drawing.Point(24, 72);
			this.AidsLabel.Margin = new System.Windows.Forms.Padding(0);
			this.AidsLabel.Name = "AidsLabel";
			this.AidsLabel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
			this.AidsLabel.Size = new System.Drawing.Size(250, 23);
			this.AidsLabel.TabIndex = 126;
			this.AidsLabel.Text = "Apuvälineet pois";
			this.AidsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			// SaveLabel
			//
			this.SaveLabel.AutoSize = true;
			this.SaveLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.SaveLabel.ForeColor = System.Drawing.SystemColors.GrayText;
			this.SaveLabel.Location = new System.Drawing.Point(24, 24);
			this.SaveLabel.Margin = new System.Windows.Forms.Padding(0);
			this.SaveLabel.Name = "SaveLabel";
			this.SaveLabel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
			this.SaveLabel.Size = new System.Drawing.Size(250, 23);
			this.SaveLabel.TabIndex = 133;
			this.SaveLabel.Text = "Tallenna VDML";
			this.SaveLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			// OSnap
			//
			this.OSnap.Appearance = System.Windows.Forms.Appearance.Button;
			this.OSnap.AutoCheck = false;
			this.OSnap.Dock = System.Windows.Forms.DockStyle.Fill;
			this.OSnap.FlatAppearance.BorderSize = 0;
			this.OSnap.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(190, 205, 225);
			this.OSnap.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(190, 205, 225);
			this.OSnap.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(205, 220, 240);
			this.OSnap.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.OSnap.Image = (System.Drawing.Image)resources.GetObject("OSnap.Image");
			this.OSnap.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.OSnap.Location = new System.Drawing.Point(0, 48);
			this.OSnap.Margin = new System.Windows.Forms.Padding(0);
			this.OSnap.Name = "OSnap";
			this.OSnap.Size = new System.Drawing.Size(23, 23);
			this.OSnap.TabIndex = 126;
			this.OSnap.TabStop = false;
			this.OSnap.Click += new System.EventHandler(this.Visible_Click);
			//
			// OSnapLabel
			//
			this.OSnapLabel.AutoSize = true;
			this.OSnapLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.OSnapLabel.ForeColor = System.Drawing.SystemColors.GrayText;
			this.OSnapLabel.Location = new System.Drawing.Point(24, 48);
			this.OSnapLabel.Margin = new System.Windows.Forms.Padding(0);
			this.OSnapLabel.Name = "OSnapLabel";
			this.OSnapLabel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
			this.OSnapLabel.Size = new System.Drawing.Size(250, 23);
			this.OSnapLabel.TabIndex = 126;
			this.OSnapLabel.Text = "Yleisimmät tartunnat päälle";
			this.OSnapLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			// Message
			//
			this.Message.Appearance = System.Windows.Forms.Appearance.Button;
			this.Message.AutoCheck = false;
			this.Message.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Message.FlatAppearance.BorderSize = 0;
			this.Message.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(190, 205, 225);
			this.Message.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(190, 205, 225);
			this.Message.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(205, 220, 240);
			this.Message.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.Message.Image = (System.Drawing.Image)resources.GetObject("Message.Image");
			this.Message.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.Message.Location = new System.Drawing.Point(0, 96);
			this.Message.Margin = new System.Windows.Forms.Padding(0);
			this.Message.Name = "Message";
			this.Message.Size = new System.Drawing.Size(23, 23);
			this.Message.TabIndex = 135;
			this.Message.TabStop = false;
			this.Message.Click += new System.EventHandler(this.Visible_Click);
			//
			// MessageLabel
			//
			this.MessageLabel.AutoSize = true;
			this.MessageLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.MessageLabel.ForeColor = System.Drawing.SystemColors.GrayText;
			this.MessageLabel.Location = new System.Drawing.Point(24, 96);
			this.MessageLabel.Margin = new System.Windows.Forms.Padding(0);
			this.MessageLabel.Name = "MessageLabel";
			this.MessageLabel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
			this.MessageLabel.Size = new System.Drawing.Size(250, 23);
			this.MessageLabel.TabIndex = 135;
			this.MessageLabel.Text = "Näytä yhteenveto";
			this.MessageLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			// CancelButton
			//
			this.CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CancelButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.CancelButton.Location = new System.Drawing.Point(274, 476);
			this.CancelButton.Name = "CancelButton";
			this.CancelButton.Size = new System.Drawing.Size(86, 25);
			this.CancelButton.TabIndex = 113;
			this.CancelButton.Text = "&Peruuta";
			this.CancelButton.UseVisualStyleBackColor = true;
			//
			// OKButton
			//
			this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.OKButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.OKButton.Location = new System.Drawing.Point(190, 476);
			this.OKButton.Name = "OKButton";
			this.OKButton.Size = new System.Drawing.Size(78, 25);
			this.OKButton.TabIndex = 112;
			this.OKButton.Text = "OK";
			this.OKButton.UseVisualStyleBackColor = true;
			//
			// Images
			//
			this.Images.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.Images.ImageSize = new System.Drawing.Size(13, 16);
			this.Images.TransparentColor = System.Drawing.Color.Transparent;
			//
			// tableLayoutPanel3
			//
			this.tableLayoutPanel3.ColumnCount = 6;
			this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 23F));
			this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 1F));
			this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 23F));
			this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 1F));
			this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 67F));
			this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 77F));
			this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanel3.Controls.Add(this.SelectAll, 0, 0);
			this.tableLayoutPanel3.Controls.Add(this.SelectNone, 2, 0);
			this.tableLayoutPanel3.Controls.Add(this.SelectSettings, 4, 0);
			this.tableLayoutPanel3.Location = new System.Drawing.Point(16, 476);
			this.tableLayoutPanel3.Name = "tableLayoutPanel3";
			this.tableLayoutPanel3.RowCount = 2;
			this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
			this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
			this.tableLayoutPanel3.Size = new System.Drawing.Size(134, 33);
			this.tableLayoutPanel3.TabIndex = 125;
			//
			// SelectAll
			//
			this.SelectAll.Appearance = System.Windows.Forms.Appearance.Button;
			this.SelectAll.AutoCheck = false;
			this.SelectAll.Dock = System.Windows.Forms.DockStyle.Fill;
			this.SelectAll.FlatAppearance.BorderSize = 0;
			this.SelectAll.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(190, 205, 225);
			this.SelectAll.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(190, 205, 225);
			this.SelectAll.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(205, 220, 240);
			this.SelectAll.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.SelectAll.Image = (System.Drawing.Image)resources.GetObject("SelectAll.Image");
			this.SelectAll.Location = new System.Drawing.Point(0, 0);
			this.SelectAll.Margin = new System.Windows.Forms.Padding(0);
			this.SelectAll.Name = "SelectAll";
			this.SelectAll.Size = new System.Drawing.Size(23, 23);
			this.SelectAll.TabIndex = 117;
			this.SelectAll.TabStop = false;
			this.SelectAll.Click += new System.EventHandler(this.VisibleToggle_Click);
			//
			// SelectNone
			//
			this.SelectNone.Appearance = System.Windows.Forms.Appearance.Button;
			this.SelectNone.AutoCheck = false;
			this.SelectNone.Dock = System.Windows.Forms.DockStyle.Fill;
			this.SelectNone.FlatAppearance.BorderSize = 0;
			this.SelectNone.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(190, 205, 225);
			this.SelectNone.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(190, 205, 225);
			this.SelectNone.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(205, 220, 240);
			this.SelectNone.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.SelectNone.Image = (System.Drawing.Image)resources.GetObject("SelectNone.Image");
			this.SelectNone.Location = new System.Drawing.Point(24, 0);
			this.SelectNone.Margin = new System.Windows.Forms.Padding(0);
			this.SelectNone.Name = "SelectNone";
			this.SelectNone.Size = new System.Drawing.Size(23, 23);
			this.SelectNone.TabIndex = 118;
			this.SelectNone.TabStop = false;
			this.SelectNone.Click += new System.EventHandler(this.VisibleToggle_Click);
			//
			// SelectSettings
			//
			this.SelectSettings.Appearance = System.Windows.Forms.Appearance.Button;
			this.SelectSettings.AutoCheck = false;
			this.SelectSettings.Dock = System.Windows.Forms.DockStyle.Fill;
			this.SelectSettings.FlatAppearance.BorderSize = 0;
			this.SelectSettings.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(190, 205, 225);
			this.SelectSettings.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(190, 205, 225);
			this.SelectSettings.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(205, 220, 240);
			this.SelectSettings.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.SelectSettings.Image = (System.Drawing.Image)resources.GetObject("SelectSettings.Image");
			this.SelectSettings.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.SelectSettings.Location = new System.Drawing.Point(48, 0);
			this.SelectSettings.Margin = new System.Windows.Forms.Padding(0);
			this.SelectSettings.Name = "SelectSettings";
			this.SelectSettings.Size = new System.Drawing.Size(67, 23);
			this.SelectSettings.TabIndex = 5;
			this.SelectSettings.TabStop = false;
			this.SelectSettings.Text = "Aloitus";
			this.SelectSettings.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.SelectSettings.Click += new System.EventHandler(this.VisibleToggle_Click);
			//
			// StartActionsDialog
			//
			this.AcceptButton = this.OKButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(375, 516);
			this.Controls.Add(groupBox3);
			this.Controls.Add(this.tableLayoutPanel3);
			this.Controls.Add(groupBox2);
			this.Controls.Add(groupBox1);
			this.Controls.Add(this.CancelButton);
			this.Controls.Add(this.OKButton);
			this.Controls.Add(LayerGroup);
			this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "StartActionsDialog";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Aloitustoimenpiteet";
			LayerGroup.ResumeLayout(false);
			this.LayerPanel.ResumeLayout(false);
			this.LayerPanel.PerformLayout();
			groupBox1.ResumeLayout(false);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			groupBox2.ResumeLayout(false);
			this.tableLayoutPanel2.ResumeLayout(false);
			this.tableLayoutPanel2.PerformLayout();
			groupBox3.ResumeLayout(false);
			this.tableLayoutPanel4.ResumeLayout(false);
			this.tableLayoutPanel4.PerformLayout();
			this.tableLayoutPanel3.ResumeLayout(false);
			this.ResumeLayout(false);
			}
		#endregion

		#region Global

		/// <summary>
		/// Returns true only when the user pressed OK. With settings true nothing in the document
		/// is touched and only the toggle states are written; with settings false the checked steps
		/// are applied in the order below.
		/// </summary>
		public static bool Execute(MasterForm master, bool settings)
		{
			// The undo group opens before the dialog and is closed at the end on every path,
			// including Cancel, so all document changes made by the steps form one group.
			int iUndo = Utility.UndoBegin(master.Document);
			StartActionsDialog dialog = new StartActionsDialog();
			dialog.master = master;
			dialog.doc = master.Document;
			dialog.Text = settings ? "Aseta aloitustoimenpiteet" : "Suorita aloitustoimenpiteet";
			// Loading must come before MenuUpdate, because MenuUpdate picks each icon from the
			// Checked state that SetDefaultSettings has just set.
			dialog.SetDefaultSettings();
			dialog.MenuUpdate();
			bool bOK = dialog.ShowDialog(master) == DialogResult.OK;
			if (bOK)
				{
				if (settings)
					{
					// Each toggle is stored as 1 or 0 under the same key that SetDefaultSettings
					// reads back, so renaming a key here also needs the matching change there.
					Utility.SettingWrite("Aloitus", "Malli", dialog.ModelLayout.Checked ? 1 : 0);
                    Utility.SettingWrite("Aloitus", "Yksikkö", dialog.Unit.Checked ? 1 : 0);
                    Utility.SettingWrite("Aloitus", "YksikköM", dialog.UnitM.Checked ? 1 : 0);
                    Utility.SettingWrite("Aloitus", "Yhdistä liitteet", dialog.BlocksBind.Checked ? 1 : 0);
					Utility.SettingWrite("Aloitus", "Purku", dialog.PrepareBlocks.Checked ? 1 : 0);
					Utility.SettingWrite("Aloitus", "Päällekkäiset", dialog.PrepareOverkill.Checked ? 1 : 0);
					Utility.SettingWrite("Aloitus", "Määrittelyt", dialog.Purge.Checked ? 1 : 0);
					Utility.SettingWrite("Aloitus", "Sovellustiedot", dialog.DeleteXProps.Checked ? 1 : 0);
					Utility.SettingWrite("Aloitus", "Helmert", dialog.Helmert.Checked ? 1 : 0);
					// The Helmert entry is stored as the combo's text, and SetDefaultSettings
					// passes it back to HelmertSaveListUpdate.
					Utility.SettingWrite("Aloitus", "Helmert-tallenne", dialog.HelmertSaveList.Text);
                    Utility.SettingWrite("Aloitus", "Tasokuva", dialog.ViewHome.Checked ? 1 : 0);
                    Utility.SettingWrite("Aloitus", "Tallenna", dialog.Save.Checked ? 1 : 0);
                    Utility.SettingWrite("Aloitus", "Oletustartunnat", dialog.OSnap.Checked ? 1 : 0);
                    Utility.SettingWrite("Aloitus", "Apuvälineet", dialog.Aids.Checked ? 1 : 0);
                    Utility.SettingWrite("Aloitus", "Yhteenveto", dialog.Message.Checked ? 1 : 0);
                    }
				else
					{
					vdSelection sel = master.Selection;
					Utility.SelectNone(sel);
					string sText = "";
					//
					// Mallinnustila
					//
					if (dialog.ModelLayout.Checked)
						{
						master.MenuCommand(master.LayoutModel);
						sText += "Mallinnustila asetettu päälle\n\n";
						}
					//
					// Mittayksikkö
					//
					if (dialog.Unit.Checked)
						{
						// The unit command runs only when the document's unit differs from the
						// chosen one. For example, a drawing in millimetres with m chosen gives
						// isM false, so UnitM && !isM is true and ContentUnit runs; a drawing
						// already in metres with m chosen is left alone.
						bool isM = dialog.doc.InsUnits == vdDocument.InsUnitsEnum.Meters;
						if (dialog.UnitM.Checked && !isM || dialog.UnitMM.Checked && isM)
							{

							master.MenuCommand(master.ContentUnit);
							// The unit is read again after the command, so the summary reports the
							// resulting unit rather than the requested one.
							isM = dialog.doc.InsUnits == vdDocument.InsUnitsEnum.Meters;
							sText += "Mittayksikkö asetettu " + (isM ? "metriksi" : "millimetriksi") + ".\n\n";
							}
						}
					//
					// Liitteet kuvaan
					//
					if (dialog.BlocksBind.Checked)
						{
						// ok and sOk add up over every pass, but probl and sProbl are reset at the
						// start of each pass. The failure count in the summary therefore covers
						// only the last pass.
						int probl = 0;
						int ok = 0;
						string sProbl = "";
						string sOk = "";
						while (dialog.doc.ExternalReferences.Count > 0)     // XRefiä pilkottaessa sisempiä lisää
							{
							// last stays true when a pass binds nothing, which ends the loop even
							// though references that cannot be bound remain. Example: two
							// references, one fails; pass one binds the other and reloads, pass
							// two binds nothing, so ok is 1, probl is 1 and the loop stops.
							bool last = true;
							sProbl = "";
							probl = 0;
							vdDocument[] refs = dialog.doc.GetExternalReferences();
							foreach (vdDocument xdoc in refs)
								{
								string n = System.IO.Path.GetFileName(xdoc.FileName).ToUpper();
								try
									{
									// A false result and a thrown exception are both counted as a
									// failed bind under the upper-cased file name.
									if (!master.Document.CommandAction.CmdXref("B", xdoc.FileName))
										{
										probl++;
										sProbl += "-" + n + "\n";
										}
									else
										{
										ok++;
										sOk += "-" + n + "\n";
										last = false;
										}
									}
								catch
									{
									probl++;
									sProbl += "-" + n + "\n";
									}
								}

							if (last)
								break;

							dialog.doc.ReloadExternalReferences();              // Xref-lista on rungettava uusiksi !
							}
						sText += "Yhdistetty " + ok.ToString() + " liitetiedostoa \n " + sOk + "ja " + probl.ToString() + " liitetiedoston yhdistäminen epäonnistui.\n" + sProbl + "\n";
						}
					//
					// Purku
					//
					if (dialog.PrepareBlocks.Checked)
						{
						// The busy indicator is cleared and the progress reset to 0 after the
						// block breakup.
						dialog.master.Progress.Wait(true);

						int iXD;
						int iMissing;
						// iXD and iMissing come back as counts and are used only in the summary
						// line.
						CheckCommands.PrepareAllBlocks(dialog.master, out iXD, out iMissing);
						dialog.master.Progress.Wait(false);
						dialog.master.Progress.Percent(0);

						sText += "Purettu " + iXD.ToString() + " yksittäislohko(a)? ja poistettu " + iMissing.ToString() + " olematonta lohko(a)?\n\n";
						}
					//
					// Overkill
					//
					if (dialog.PrepareOverkill.Checked)                                // Purku pitää tehdä ennen siivousta
						{
						dialog.master.Progress.Wait(true);

						int iCount;
						CheckCommands.PrepareAllOverkill(dialog.master, out iCount);
						dialog.master.Progress.Wait(false);
						dialog.master.Progress.Percent(0);

						sText += "Poistettu " + iCount.ToString() + " kuvio(ta)?\n\n";
						}
					//
					// Siivous
					//
					if (dialog.Purge.Checked)                                // Purku pitää tehdä ennen siivousta
						{
						// The purge returns the number of removed definitions, which goes into the
						// summary.
						int iCount = MenuCommands.Purge(dialog.doc);
						sText += "Siivottu " + iCount.ToString() + " käyttämätöntä määritystä.\n\n";
						}

					//
					// Sovellustietojen poisto
					//
					if (dialog.DeleteXProps.Checked)
						{
						int iCount = MenuCommands.DeleteXProps(dialog.doc);
						sText += "Siivottu " + iCount.ToString() + " sovellustietoa.\n\n";
						}
					//
					// Helmert
					//
					if (dialog.Helmert.Checked)
						{
						// The Helmert step uses the selected item, not the combo text. With
						// nothing selected, sSettings is null, ok is false and the step reports
						// failure.
						string sSettings = dialog.HelmertSaveList.SelectedItem != null ? dialog.HelmertSaveList.SelectedItem.ToString() : null;
						bool ok = !Utility.StringEmpty(sSettings);
						if (ok)
							{
							bool helmert = true;
							// helmert is fixed to true, so the values always come from the
							// "Helmert" section, keyed by the saved name, as one comma-separated
							// string.
							string sValues = Utility.SettingRead(helmert ? "Helmert" : "Helmert3d", sSettings, null);  // vdml:stä
							ok = !Utility.StringEmpty(sValues);
							if (ok)
								{
								// Every entity in the active layout that is not flagged deleted is
								// selected, so the move and rotate commands below act on the whole
								// layout.
								Utility.SelectNone(sel);
								foreach (vdFigure fig in dialog.doc.ActiveLayOut.Entities)
									{
									if (!fig.Deleted)
										sel.AddItem(fig);
									}

								string[] arr = sValues.Split(',');
								double y = double.NaN;
								double x = double.NaN;
								double z = double.NaN;
								double yb = double.NaN;
								double xb = double.NaN;
								double zb = double.NaN;
								double asb = double.NaN;
								double aab = double.NaN;
								double zaa = double.NaN;
								// The transform needs exactly nine fields. The && chain stops
								// parsing at the first field that fails to validate, and the
								// fields fill y, x, xb, yb, z, zb, asb, aab and zaa in that order.
								if (helmert && arr.Length == 9)
									{
									ok = ok && Utility.NumberValidate(dialog.doc, arr[0], out y, double.NaN, Utility.NumberUnit.m);
									ok = ok && Utility.NumberValidate(dialog.doc, arr[1], out x, double.NaN, Utility.NumberUnit.m);
									ok = ok && Utility.NumberValidate(dialog.doc, arr[2], out xb, double.NaN, Utility.NumberUnit.m);
									ok = ok && Utility.NumberValidate(dialog.doc, arr[3], out yb, double.NaN, Utility.NumberUnit.m);
									ok = ok && Utility.NumberValidate(dialog.doc, arr[4], out z, double.NaN, Utility.NumberUnit.m);
									ok = ok && Utility.NumberValidate(dialog.doc, arr[5], out zb, double.NaN, Utility.NumberUnit.m);
									ok = ok && Utility.NumberValidate(dialog.doc, arr[6], out asb, double.NaN, Utility.NumberUnit.m);
									ok = ok && Utility.NumberValidate(dialog.doc, arr[7], out aab, double.NaN, Utility.NumberUnit.m);
									ok = ok && Utility.NumberValidate(dialog.doc, arr[8], out zaa, double.NaN, Utility.NumberUnit.m);
									if (ok)
										{
										// yx is built from fields 1 and 0 and ybxb from fields 5,
										// 4 and 8. deg is the difference between two GetAngle
										// results, one for (aab, asb) against ybxb and one for
										// (yb, xb) against yx.
										gPoint yx = new gPoint(x, y);
										gPoint ybxb = new gPoint(zb, z, zaa);
										gPoint nola = new gPoint(0, 0, 0);
										double deg = new gPoint(aab, asb).GetAngle(ybxb) - new gPoint(yb, xb).GetAngle(yx);  // Orientaation ero

										// The IFC model gets a matrix with the same mapping, p →
										// R(p − uus1) + uus2, with rotation R by deg. The offset
										// is R applied to −uus1, plus uus2.
										if (master.XBimModel != null)
											{
											bool ifcM = master.XBimModel.UnitIsMM();
											bool dwgM = Utility.UnitIsMM(dialog.doc);

											XbimMatrix3D xbimMatrix = new XbimMatrix3D();
											xbimMatrix.RotateAroundZAxis(deg);

											// Coordinates are scaled only when the IFC unit and
											// the drawing unit differ. For example, an IFC model
											// in mm with a drawing in m turns yx.x = 2.5 into
											// 2500; the reverse case multiplies by 0.001.
											XbimPoint3D uus1 = new XbimPoint3D((ifcM == dwgM ? yx.x : yx.x * (ifcM ? 1000 : 0.001)), (ifcM == dwgM ? yx.y : yx.y * (ifcM ? 1000 : 0.001)), (ifcM == dwgM ? yx.z : yx.z * (ifcM ? 1000 : 0.001)));
											XbimPoint3D uus2 = new XbimPoint3D((ifcM == dwgM ? ybxb.x : ybxb.x * (ifcM ? 1000 : 0.001)), (ifcM == dwgM ? ybxb.y : ybxb.y * (ifcM ? 1000 : 0.001)), (ifcM == dwgM ? ybxb.z : ybxb.z * (ifcM ? 1000 : 0.001)));

											XbimPoint3D temp = new XbimPoint3D(-uus1.X, -uus1.Y, -uus1.Z);

											temp = xbimMatrix.Transform(temp);
											xbimMatrix.OffsetX = temp.X + uus2.X;
											xbimMatrix.OffsetY = temp.Y + uus2.Y;
											xbimMatrix.OffsetZ = temp.Z + uus2.Z;

											master.XBimModel.TransformHelmertMatrix(xbimMatrix);
											}

										if (master.XBimModel != null)
											master.XBimModel.HelmertExecuting = true;                           // Lastauksen yhteydessä

										// The move, rotate and move sequence applies the same
										// mapping as the IFC matrix: yx goes to the origin, the
										// selection turns by deg about the origin, and then the
										// origin goes to ybxb. BeginWCS and UpdateUCS bracket the
										// sequence.
										Utility.BeginWCS(master);
										dialog.doc.CommandAction.CmdMove(sel, yx, nola);                // Nurkkaan      - Dwg-yksiköin
										dialog.doc.CommandAction.CmdRotate(sel, nola, deg);             // Mallin asennon korjaus
										dialog.doc.CommandAction.CmdMove(sel, nola, ybxb);              // Periaatekohtaan kohdaan      - Dwg-yksiköin
										Utility.UpdateUCS(master);

										if (master.XBimModel != null)
											master.XBimModel.HelmertExecuting = false;
										}
									}
								// The zoom to extents and the selection clearing run whenever
								// saved values were found, even if parsing failed.
								dialog.doc.CommandAction.Zoom("E");
								Utility.SelectNone(sel);
								}
							}
						sText += ok ? "Helmertointi suoritettu.\n\n" : "Helmertointi epäonnistui.\n\n";
						}

                    //
                    // Tasokuva
                    //
                    if (dialog.ViewHome.Checked)
                    {
                        master.MenuCommand(master.ViewHome);
                        sText += "Asetettu tasokuvaksi.\n\n";
                    }

                    //
                    // Tallenna VDML
                    //
                    if (dialog.Save.Checked) 
                    { 

                        // The target path keeps the document's folder and base name and swaps in
                        // the .vdml extension, so plan.dwg becomes plan.vdml in the same folder.
                        string sVdml = System.IO.Path.GetDirectoryName(dialog.doc.FileName) + "\\" + System.IO.Path.GetFileNameWithoutExtension(dialog.doc.FileName) + ".vdml";

                        dialog.master.Progress.Wait(true);
                        // The version is set before SaveAs. Dimension text heights are adjusted
                        // only when the current file name ends in DWG or DXF, compared in upper
                        // case.
                        dialog.doc.Version = "VDML";
                        if (dialog.doc.FileName.ToUpper().EndsWith("DWG") || dialog.doc.FileName.ToUpper().EndsWith("DXF")) dialog.doc.DimStyles.ModifyDimTextHeight();

                        // Only a successful save clears the undo history, remembers the new file,
                        // retitles the main window and refreshes the ribbon.
                        bool bSaved = dialog.doc.SaveAs(sVdml);
                        if (bSaved)
                        {
                            Utility.SelectNone(dialog.master.Selection);
                            dialog.doc.UndoHistory.Clear();
                            MenuCommands.FileRemember(sVdml);
                            dialog.master.Text = Program.Caption + " - " + System.IO.Path.GetFileName(sVdml);
                            dialog.master.Ribbon.Refresh();

                            try
                            {
                                // A failure to change the working directory is ignored, so the
                                // save still counts as done.
                                System.IO.Directory.SetCurrentDirectory(System.IO.Path.GetDirectoryName(dialog.doc.FileName));      // Revit-mallien luku tarvitsee
                            }
                            catch
                            {
                            }


                            System.GC.Collect();
                            System.GC.WaitForPendingFinalizers();
                        }
                        // The busy indicator is cleared whether or not the save succeeded.
                        dialog.master.Progress.Wait(false);

                        sText += bSaved ? "Tiedosto tallennettu nimellä " + sVdml + "\n\n" : "Tiedostoa ei saatu tallennettua VDML -muotoon.\n\n";
                    }

                    //
                    // Tartunnat
                    //
                    if (dialog.OSnap.Checked)
                    {
                        master.MenuCommand(master.SnapCommon);
                        sText += "Yleisimmät tartunnat asetettu.\n\n";
                    }

                    //
                    // Apuvälineet
                    //
                    if (dialog.Aids.Checked)
                    {
                        master.MenuCommand(master.AidNone);
                        sText += "Apuvälineet poistettu käytöstä.\n\n";
                    }

                    //
                    // Yhteenveto
                    //
                    if (dialog.Message.Checked)
                    {
                        // The summary box is shown only when its toggle is checked. If no step was
                        // checked, the text is empty.
                        MessageBox.Show(dialog.master, sText, "Aloitustoimenpiteet suoritettu", MessageBoxButtons.OK);
                    }
                }
            }

			// The dialog is disposed only here, because the steps above still read its controls
			// after ShowDialog returns.
			dialog.Dispose();
			Utility.UndoEnd(master.Document, false, iUndo);

			return bOK;
			}

		#endregion

		#region Methods

		/// <summary>
		/// Each toggle is read with its own default when the key is missing. Model layout, block
		/// breakup, purge, application data, plan view, snaps, aids and summary default on; unit,
		/// m, bind, duplicates, Helmert and save default off.
		/// </summary>
		private void SetDefaultSettings()
			{
			ModelLayout.Checked = Utility.SettingRead("Aloitus", "Malli", 1) != 0;
            Unit.Checked = Utility.SettingRead("Aloitus", "Yksikkö", 0) != 0;
            UnitM.Checked = Utility.SettingRead("Aloitus", "YksikköM", 0) != 0;
            // UnitMM is the inverse of UnitM, so exactly one of mm and m is checked after loading.
            UnitMM.Checked = !UnitM.Checked;
            BlocksBind.Checked = Utility.SettingRead("Aloitus", "Yhdistä liitteet", 0) != 0;
			PrepareBlocks.Checked = Utility.SettingRead("Aloitus", "Purku", 1) != 0;
			PrepareOverkill.Checked = Utility.SettingRead("Aloitus", "Päällekkäiset", 0) != 0;
			Purge.Checked = Utility.SettingRead("Aloitus", "Määrittelyt", 1) != 0;
			DeleteXProps.Checked = Utility.SettingRead("Aloitus", "Sovellustiedot", 1) != 0;
			Helmert.Checked = Utility.SettingRead("Aloitus", "Helmert", 0) != 0;
			// The default here is an empty string, so the stored name always takes the non-null
			// branch of HelmertSaveListUpdate.
			HelmertSaveListUpdate(Utility.SettingRead("Aloitus", "Helmert-tallenne", ""));

            ViewHome.Checked = Utility.SettingRead("Aloitus", "Tasokuva", 1) != 0;
            Save.Checked = Utility.SettingRead("Aloitus", "Tallenna", 0) != 0;
            OSnap.Checked = Utility.SettingRead("Aloitus", "Oletustartunnat", 1) != 0;
            Aids.Checked = Utility.SettingRead("Aloitus", "Apuvälineet", 1) != 0;
            Message.Checked = Utility.SettingRead("Aloitus", "Yhteenveto", 1) != 0;

        }

        /// <summary>
        /// Sets each toggle's icon to the visible or not-visible bitmap by its Checked state. The
        /// mm/m buttons are enabled only while Unit is checked, and the save list only while
        /// Helmert is checked.
        /// </summary>
        private void MenuUpdate()
			{
			updating = true;

			Bitmap Vis1 = Resources.Visible;
			Bitmap Vis0 = Resources.VisibleNot;
			ModelLayout.Image = ModelLayout.Checked ? Vis1 : Vis0;
            Unit.Image = Unit.Checked ? Vis1 : Vis0;
            UnitM.Enabled = Unit.Checked;
            UnitMM.Enabled = Unit.Checked;
            BlocksBind.Image = BlocksBind.Checked ? Vis1 : Vis0;
            PrepareBlocks.Image = PrepareBlocks.Checked ? Vis1 : Vis0;
			PrepareOverkill.Image = PrepareOverkill.Checked ? Vis1 : Vis0;
			Purge.Image = Purge.Checked ? Vis1 : Vis0;
			DeleteXProps.Image = DeleteXProps.Checked ? Vis1 : Vis0;
			Helmert.Image = Helmert.Checked ? Vis1 : Vis0;
			HelmertSaveList.Enabled = Helmert.Checked;

            ViewHome.Image = ViewHome.Checked ? Vis1 : Vis0;
            Save.Image = Save.Checked ? Vis1 : Vis0;
            OSnap.Image = OSnap.Checked ? Vis1 : Vis0;
            Aids.Image = Aids.Checked ? Vis1 : Vis0;
            Message.Image = Message.Checked ? Vis1 : Vis0;

			updating = false;

			}
		#endregion

		#region Helmert

		/// <summary>
		/// Refills the list with the saved Helmert names and then puts value in the combo text.
		/// Passing null instead clears both the selection and the text.
		/// </summary>
		private void HelmertSaveListUpdate(string value)
			{
			bool helmert = true;
			HelmertSaveList.BeginUpdate();
			HelmertSaveList.Items.Clear();             // SelectedIndexChange !

			string[] arr;
			string sValues = Utility.SettingRead(helmert ? "Helmert" : "Helmert3d", null, null);
			if (!Utility.StringEmpty(sValues))
				{
				arr = sValues.Split('\u0000');
				HelmertSaveList.Items.AddRange(arr);
				}

			if (value != null)
				{
				HelmertSaveList.Text = value;          // Tyhjä on myös mahdollinen, et löy ehkä löydy
				}
			else
				{
				HelmertSaveList.SelectedIndex = -1;
				HelmertSaveList.Text = "";           // Sisältöhän on eri asia kuin SelectedIndex, tyhjä on myös mahdollinen, et löy ehkä löydy
				}

			// The drop-down width is recalculated after the refill so it fits the current items.
			HelmertSaveList.DropDownWidth = Utility.ListWidth(HelmertSaveList);
			HelmertSaveList.EndUpdate();
			}
		#endregion

		#region Events

		#region Menu

		/// <summary>
		/// AutoCheck is off on these toggles, so this handler flips Checked itself and then calls
		/// MenuUpdate to redraw the icons.
		/// </summary>
		private void Visible_Click(object sender, EventArgs e)
			{
			if (sender != null)
				{
				ToolButton button = sender as ToolButton;
				button.Checked = !button.Checked;
				MenuUpdate();
				}
			}

        /// <summary>
        /// SelectAll sets every step on, SelectNone sets every step off, and SelectSettings reloads
        /// the stored states. All and None leave the mm/m choice alone and change only the Unit
        /// toggle.
        /// </summary>
        private void VisibleToggle_Click(object sender, EventArgs e)
        {
            bool On = sender == SelectAll;
            bool Settings = sender == SelectSettings;

            if (Settings) SetDefaultSettings();
            else
            {
                ModelLayout.Checked = On;
                Unit.Checked = On;
                BlocksBind.Checked = On;
                PrepareBlocks.Checked = On;
                PrepareOverkill.Checked = On;
                Purge.Checked = On;
                DeleteXProps.Checked = On;
                Helmert.Checked = On;
                ViewHome.Checked = On;
                Save.Checked = On;
                OSnap.Checked = On;
                Aids.Checked = On;
                Message.Checked = On;
            }

            MenuUpdate();
        }

        /// <summary>
        /// Works like a radio pair: the clicked button becomes checked and the other is cleared. No
        /// MenuUpdate call follows, because these two buttons show text, not icons.
        /// </summary>
        private void Unit_Click(object sender, EventArgs e)
        {
            UnitM.Checked = sender == UnitM;
            UnitMM.Checked = sender == UnitMM;
        }


        #endregion

        #endregion

    }
}
