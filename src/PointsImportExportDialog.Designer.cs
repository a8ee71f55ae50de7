namespace mm
{
    partial class PointsImportExportDialog
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PointsImportExportDialog));
            this.FromGroup = new System.Windows.Forms.GroupBox();
            this.FromPanel = new System.Windows.Forms.TableLayoutPanel();
            this.FromFileName = new System.Windows.Forms.TextBox();
            this.FromOpen = new mm.ToolButton();
            this.FromFile = new mm.ToolButton();
            this.FromCad = new mm.ToolButton();
            this.FromSelected = new mm.ToolButton();
            this.ToGroup = new System.Windows.Forms.GroupBox();
            this.ToPanel = new System.Windows.Forms.TableLayoutPanel();
            this.ToFileName = new System.Windows.Forms.TextBox();
            this.ToOpen = new mm.ToolButton();
            this.ToFile = new mm.ToolButton();
            this.ToCad = new mm.ToolButton();
            this.ToRemove = new mm.ToolButton();
            this.CloseButton = new System.Windows.Forms.Button();
            this.OKButton = new System.Windows.Forms.Button();
            this.Tooltip = new System.Windows.Forms.ToolTip(this.components);
            this.AffineExport = new mm.ToolButton();
            this.AffineImport = new mm.ToolButton();
            this.AffineSave = new mm.ToolButton();
            this.AffineDelete = new mm.ToolButton();
            this.HelmertExport = new mm.ToolButton();
            this.HelmertImport = new mm.ToolButton();
            this.HelmertSave = new mm.ToolButton();
            this.HelmertDelete = new mm.ToolButton();
            this.AffineSavePanel = new System.Windows.Forms.TableLayoutPanel();
            this.AffineSaveList = new mm.TextComboBox();
            this.SystemPanel = new System.Windows.Forms.TableLayoutPanel();
            this.ConvertFromH = new mm.TextComboBox();
            this.ConvertFrom = new mm.TextComboBox();
            this.ConvertFromLabel = new System.Windows.Forms.Label();
            this.ConvertToLabel = new System.Windows.Forms.Label();
            this.ConvertTo = new mm.TextComboBox();
            this.ConvertToH = new mm.TextComboBox();
            this.AffineA = new System.Windows.Forms.TextBox();
            this.AffineB = new System.Windows.Forms.TextBox();
            this.AffineC = new System.Windows.Forms.TextBox();
            this.AffineD = new System.Windows.Forms.TextBox();
            this.AffineE = new System.Windows.Forms.TextBox();
            this.AffineF = new System.Windows.Forms.TextBox();
            this.AffinePanel = new System.Windows.Forms.TableLayoutPanel();
            this.AffineLabel8 = new System.Windows.Forms.Label();
            this.AffineLabel7 = new System.Windows.Forms.Label();
            this.AffineHeightLabel = new System.Windows.Forms.Label();
            this.AffineLabel6 = new System.Windows.Forms.Label();
            this.AffineHeight = new System.Windows.Forms.TextBox();
            this.AffineLabel5 = new System.Windows.Forms.Label();
            this.AffineLabel4 = new System.Windows.Forms.Label();
            this.AffineLabel3 = new System.Windows.Forms.Label();
            this.AffineLabel2 = new System.Windows.Forms.Label();
            this.AffineLabel1 = new System.Windows.Forms.Label();
            this.HelmertPanel = new System.Windows.Forms.TableLayoutPanel();
            this.HelmertHeightLabel = new System.Windows.Forms.Label();
            this.HelmertHeight = new System.Windows.Forms.TextBox();
            this.HelmertLabel8 = new System.Windows.Forms.Label();
            this.HelmertLabel7 = new System.Windows.Forms.Label();
            this.HelmertLabel6 = new System.Windows.Forms.Label();
            this.HelmertLabel5 = new System.Windows.Forms.Label();
            this.HelmertLabel4 = new System.Windows.Forms.Label();
            this.HelmertLabel3 = new System.Windows.Forms.Label();
            this.HelmertC2 = new System.Windows.Forms.TextBox();
            this.HelmertLabel2 = new System.Windows.Forms.Label();
            this.HelmertD2 = new System.Windows.Forms.TextBox();
            this.HelmertLabel1 = new System.Windows.Forms.Label();
            this.HelmertD = new System.Windows.Forms.TextBox();
            this.HelmertA = new System.Windows.Forms.TextBox();
            this.HelmertC = new System.Windows.Forms.TextBox();
            this.HelmertB = new System.Windows.Forms.TextBox();
            this.TabPanel = new System.Windows.Forms.TableLayoutPanel();
            this.ConvertNone = new mm.ToolButton();
            this.ConvertSystem = new mm.ToolButton();
            this.ConvertCustomAffine = new mm.ToolButton();
            this.ConvertCustomHelmert = new mm.ToolButton();
            this.HelmertSavePanel = new System.Windows.Forms.TableLayoutPanel();
            this.HelmertSaveList = new mm.TextComboBox();
            this.ConversionBox = new System.Windows.Forms.GroupBox();
            this.FromGroup.SuspendLayout();
            this.FromPanel.SuspendLayout();
            this.ToGroup.SuspendLayout();
            this.ToPanel.SuspendLayout();
            this.AffineSavePanel.SuspendLayout();
            this.SystemPanel.SuspendLayout();
            this.AffinePanel.SuspendLayout();
            this.HelmertPanel.SuspendLayout();
            this.TabPanel.SuspendLayout();
            this.HelmertSavePanel.SuspendLayout();
            this.ConversionBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // FromGroup
            // 
            this.FromGroup.Controls.Add(this.FromPanel);
            this.FromGroup.ForeColor = System.Drawing.SystemColors.GrayText;
            this.FromGroup.Location = new System.Drawing.Point(16, 13);
            this.FromGroup.Name = "FromGroup";
            this.FromGroup.Size = new System.Drawing.Size(445, 82);
            this.FromGroup.TabIndex = 51;
            this.FromGroup.TabStop = false;
            this.FromGroup.Text = "Lähtöpisteet";
            // 
            // FromPanel
            // 
            this.FromPanel.ColumnCount = 8;
            this.FromPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.FromPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.FromPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 160F));
            this.FromPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.FromPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 91F));
            this.FromPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.FromPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 72F));
            this.FromPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.FromPanel.Controls.Add(this.FromFileName, 2, 2);
            this.FromPanel.Controls.Add(this.FromOpen, 6, 2);
            this.FromPanel.Controls.Add(this.FromFile, 0, 2);
            this.FromPanel.Controls.Add(this.FromCad, 0, 0);
            this.FromPanel.Controls.Add(this.FromSelected, 2, 0);
            this.FromPanel.Location = new System.Drawing.Point(9, 20);
            this.FromPanel.Name = "FromPanel";
            this.FromPanel.RowCount = 4;
            this.FromPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.FromPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.FromPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.FromPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.FromPanel.Size = new System.Drawing.Size(431, 58);
            this.FromPanel.TabIndex = 30;
            // 
            // FromFileName
            // 
            this.FromPanel.SetColumnSpan(this.FromFileName, 3);
            this.FromFileName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FromFileName.Location = new System.Drawing.Point(101, 29);
            this.FromFileName.Margin = new System.Windows.Forms.Padding(0);
            this.FromFileName.MinimumSize = new System.Drawing.Size(4, 21);
            this.FromFileName.Name = "FromFileName";
            this.FromFileName.ReadOnly = true;
            this.FromFileName.Size = new System.Drawing.Size(252, 23);
            this.FromFileName.TabIndex = 32;
            this.FromFileName.WordWrap = false;
            // 
            // FromOpen
            // 
            this.FromOpen.Appearance = System.Windows.Forms.Appearance.Button;
            this.FromOpen.AutoCheck = false;
            this.FromOpen.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FromOpen.FlatAppearance.BorderSize = 0;
            this.FromOpen.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
            this.FromOpen.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
            this.FromOpen.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(220)))), ((int)(((byte)(240)))));
            this.FromOpen.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.FromOpen.ForeColor = System.Drawing.SystemColors.ControlText;
            this.FromOpen.Image = ((System.Drawing.Image)(resources.GetObject("FromOpen.Image")));
            this.FromOpen.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.FromOpen.Location = new System.Drawing.Point(354, 29);
            this.FromOpen.Margin = new System.Windows.Forms.Padding(0);
            this.FromOpen.Name = "FromOpen";
            this.FromOpen.Size = new System.Drawing.Size(72, 23);
            this.FromOpen.TabIndex = 5;
            this.FromOpen.TabStop = false;
            this.FromOpen.Text = "      Avaa…";
            this.FromOpen.Click += new System.EventHandler(this.FromOpen_Click);
            // 
            // FromFile
            // 
            this.FromFile.Appearance = System.Windows.Forms.Appearance.Button;
            this.FromFile.AutoCheck = false;
            this.FromFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FromFile.FlatAppearance.BorderSize = 0;
            this.FromFile.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
            this.FromFile.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
            this.FromFile.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(220)))), ((int)(((byte)(240)))));
            this.FromFile.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.FromFile.ForeColor = System.Drawing.SystemColors.ControlText;
            this.FromFile.Image = ((System.Drawing.Image)(resources.GetObject("FromFile.Image")));
            this.FromFile.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.FromFile.Location = new System.Drawing.Point(0, 29);
            this.FromFile.Margin = new System.Windows.Forms.Padding(0);
            this.FromFile.Name = "FromFile";
            this.FromFile.Size = new System.Drawing.Size(100, 23);
            this.FromFile.TabIndex = 2;
            this.FromFile.TabStop = false;
            this.FromFile.Text = "      Tiedosto";
            this.FromFile.Click += new System.EventHandler(this.FromTo_Click);
            // 
            // FromCad
            // 
            this.FromCad.Appearance = System.Windows.Forms.Appearance.Button;
            this.FromCad.AutoCheck = false;
            this.FromCad.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FromCad.FlatAppearance.BorderSize = 0;
            this.FromCad.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
            this.FromCad.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
            this.FromCad.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(220)))), ((int)(((byte)(240)))));
            this.FromCad.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.FromCad.ForeColor = System.Drawing.SystemColors.ControlText;
            this.FromCad.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.FromCad.Location = new System.Drawing.Point(0, 0);
            this.FromCad.Margin = new System.Windows.Forms.Padding(0);
            this.FromCad.Name = "FromCad";
            this.FromCad.Size = new System.Drawing.Size(100, 23);
            this.FromCad.TabIndex = 3;
            this.FromCad.TabStop = false;
            this.FromCad.Text = "      Kuva";
            this.FromCad.Click += new System.EventHandler(this.FromTo_Click);
            // 
            // FromSelected
            // 
            this.FromSelected.Appearance = System.Windows.Forms.Appearance.Button;
            this.FromSelected.AutoCheck = false;
            this.FromSelected.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FromSelected.FlatAppearance.BorderSize = 0;
            this.FromSelected.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
            this.FromSelected.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
            this.FromSelected.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(220)))), ((int)(((byte)(240)))));
            this.FromSelected.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.FromSelected.ForeColor = System.Drawing.SystemColors.ControlText;
            this.FromSelected.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.FromSelected.Location = new System.Drawing.Point(101, 0);
            this.FromSelected.Margin = new System.Windows.Forms.Padding(0);
            this.FromSelected.Name = "FromSelected";
            this.FromSelected.Size = new System.Drawing.Size(160, 23);
            this.FromSelected.TabIndex = 52;
            this.FromSelected.TabStop = false;
            this.FromSelected.Text = "      Vain valitut mittapisteet";
            this.FromSelected.Click += new System.EventHandler(this.FromTo_Click);
            // 
            // ToGroup
            // 
            this.ToGroup.Controls.Add(this.ToPanel);
            this.ToGroup.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ToGroup.Location = new System.Drawing.Point(16, 311);
            this.ToGroup.Name = "ToGroup";
            this.ToGroup.Size = new System.Drawing.Size(445, 82);
            this.ToGroup.TabIndex = 52;
            this.ToGroup.TabStop = false;
            this.ToGroup.Text = "Tulospisteet";
            // 
            // ToPanel
            // 
            this.ToPanel.ColumnCount = 8;
            this.ToPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.ToPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.ToPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 143F));
            this.ToPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.ToPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 108F));
            this.ToPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.ToPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 72F));
            this.ToPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 4F));
            this.ToPanel.Controls.Add(this.ToFileName, 2, 2);
            this.ToPanel.Controls.Add(this.ToOpen, 6, 2);
            this.ToPanel.Controls.Add(this.ToFile, 0, 2);
            this.ToPanel.Controls.Add(this.ToCad, 0, 0);
            this.ToPanel.Controls.Add(this.ToRemove, 2, 0);
            this.ToPanel.Location = new System.Drawing.Point(12, 20);
            this.ToPanel.Name = "ToPanel";
            this.ToPanel.RowCount = 4;
            this.ToPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.ToPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.ToPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.ToPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.ToPanel.Size = new System.Drawing.Size(430, 58);
            this.ToPanel.TabIndex = 30;
            // 
            // ToFileName
            // 
            this.ToPanel.SetColumnSpan(this.ToFileName, 3);
            this.ToFileName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ToFileName.Location = new System.Drawing.Point(101, 29);
            this.ToFileName.Margin = new System.Windows.Forms.Padding(0);
            this.ToFileName.MinimumSize = new System.Drawing.Size(4, 21);
            this.ToFileName.Name = "ToFileName";
            this.ToFileName.ReadOnly = true;
            this.ToFileName.Size = new System.Drawing.Size(252, 23);
            this.ToFileName.TabIndex = 32;
            this.ToFileName.WordWrap = false;
            // 
            // ToOpen
            // 
            this.ToOpen.Appearance = System.Windows.Forms.Appearance.Button;
            this.ToOpen.AutoCheck = false;
            this.ToOpen.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ToOpen.FlatAppearance.BorderSize = 0;
            this.ToOpen.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
            this.ToOpen.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
            this.ToOpen.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(220)))), ((int)(((byte)(240)))));
            this.ToOpen.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ToOpen.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ToOpen.Image = ((System.Drawing.Image)(resources.GetObject("ToOpen.Image")));
            this.ToOpen.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ToOpen.Location = new System.Drawing.Point(354, 29);
            this.ToOpen.Margin = new System.Windows.Forms.Padding(0);
            this.ToOpen.Name = "ToOpen";
            this.ToOpen.Size = new System.Drawing.Size(72, 23);
            this.ToOpen.TabIndex = 5;
            this.ToOpen.TabStop = false;
            this.ToOpen.Text = "      Avaa…";
            this.ToOpen.Click += new System.EventHandler(this.ToOpen_Click);
            // 
            // ToFile
            // 
            this.ToFile.Appearance = System.Windows.Forms.Appearance.Button;
            this.ToFile.AutoCheck = false;
            this.ToFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ToFile.FlatAppearance.BorderSize = 0;
            this.ToFile.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
            this.ToFile.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
            this.ToFile.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(220)))), ((int)(((byte)(240)))));
            this.ToFile.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ToFile.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ToFile.Image = ((System.Drawing.Image)(resources.GetObject("ToFile.Image")));
            this.ToFile.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ToFile.Location = new System.Drawing.Point(0, 29);
            this.ToFile.Margin = new System.Windows.Forms.Padding(0);
            this.ToFile.Name = "ToFile";
            this.ToFile.Size = new System.Drawing.Size(100, 23);
            this.ToFile.TabIndex = 2;
            this.ToFile.TabStop = false;
            this.ToFile.Text = "      Tiedosto";
            this.ToFile.Click += new System.EventHandler(this.FromTo_Click);
            // 
            // ToCad
            // 
            this.ToCad.Appearance = System.Windows.Forms.Appearance.Button;
            this.ToCad.AutoCheck = false;
            this.ToCad.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ToCad.FlatAppearance.BorderSize = 0;
            this.ToCad.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
            this.ToCad.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
            this.ToCad.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(220)))), ((int)(((byte)(240)))));
            this.ToCad.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ToCad.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ToCad.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ToCad.Location = new System.Drawing.Point(0, 0);
            this.ToCad.Margin = new System.Windows.Forms.Padding(0);
            this.ToCad.Name = "ToCad";
            this.ToCad.Size = new System.Drawing.Size(100, 23);
            this.ToCad.TabIndex = 3;
            this.ToCad.TabStop = false;
            this.ToCad.Text = "      Kuva";
            this.ToCad.Click += new System.EventHandler(this.FromTo_Click);
            // 
            // ToRemove
            // 
            this.ToRemove.Appearance = System.Windows.Forms.Appearance.Button;
            this.ToRemove.AutoCheck = false;
            this.ToRemove.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ToRemove.FlatAppearance.BorderSize = 0;
            this.ToRemove.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
            this.ToRemove.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
            this.ToRemove.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(220)))), ((int)(((byte)(240)))));
            this.ToRemove.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ToRemove.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ToRemove.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ToRemove.Location = new System.Drawing.Point(101, 0);
            this.ToRemove.Margin = new System.Windows.Forms.Padding(0);
            this.ToRemove.Name = "ToRemove";
            this.ToRemove.Size = new System.Drawing.Size(143, 23);
            this.ToRemove.TabIndex = 52;
            this.ToRemove.TabStop = false;
            this.ToRemove.Text = "      Poista lähtöpisteet";
            this.ToRemove.Click += new System.EventHandler(this.FromTo_Click);
            // 
            // CloseButton
            // 
            this.CloseButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CloseButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.CloseButton.Location = new System.Drawing.Point(384, 407);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new System.Drawing.Size(78, 25);
            this.CloseButton.TabIndex = 1;
            this.CloseButton.Text = "&Peruuta";
            this.CloseButton.UseVisualStyleBackColor = true;
            // 
            // OKButton
            // 
            this.OKButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.OKButton.Location = new System.Drawing.Point(300, 407);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(78, 25);
            this.OKButton.TabIndex = 0;
            this.OKButton.Text = "OK";
            this.OKButton.UseVisualStyleBackColor = true;
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // AffineExport
            // 
            this.AffineExport.Appearance = System.Windows.Forms.Appearance.Button;
            this.AffineExport.AutoCheck = false;
            this.AffineExport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.AffineExport.FlatAppearance.BorderSize = 0;
            this.AffineExport.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
            this.AffineExport.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
            this.AffineExport.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(220)))), ((int)(((byte)(240)))));
            this.AffineExport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.AffineExport.Image = ((System.Drawing.Image)(resources.GetObject("AffineExport.Image")));
            this.AffineExport.Location = new System.Drawing.Point(378, 0);
            this.AffineExport.Margin = new System.Windows.Forms.Padding(0);
            this.AffineExport.Name = "AffineExport";
            this.AffineExport.Size = new System.Drawing.Size(23, 23);
            this.AffineExport.TabIndex = 17;
            this.AffineExport.TabStop = false;
            this.Tooltip.SetToolTip(this.AffineExport, "Vie");
            this.AffineExport.Click += new System.EventHandler(this.Export_Click);
            // 
            // AffineImport
            // 
            this.AffineImport.Appearance = System.Windows.Forms.Appearance.Button;
            this.AffineImport.AutoCheck = false;
            this.AffineImport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.AffineImport.FlatAppearance.BorderSize = 0;
            this.AffineImport.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
            this.AffineImport.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
            this.AffineImport.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(220)))), ((int)(((byte)(240)))));
            this.AffineImport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.AffineImport.Image = ((System.Drawing.Image)(resources.GetObject("AffineImport.Image")));
            this.AffineImport.Location = new System.Drawing.Point(354, 0);
            this.AffineImport.Margin = new System.Windows.Forms.Padding(0);
            this.AffineImport.Name = "AffineImport";
            this.AffineImport.Size = new System.Drawing.Size(23, 23);
            this.AffineImport.TabIndex = 17;
            this.AffineImport.TabStop = false;
            this.Tooltip.SetToolTip(this.AffineImport, "Tuo");
            this.AffineImport.Click += new System.EventHandler(this.Import_Click);
            // 
            // AffineSave
            // 
            this.AffineSave.Appearance = System.Windows.Forms.Appearance.Button;
            this.AffineSave.AutoCheck = false;
            this.AffineSave.Dock = System.Windows.Forms.DockStyle.Fill;
            this.AffineSave.FlatAppearance.BorderSize = 0;
            this.AffineSave.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
            this.AffineSave.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
            this.AffineSave.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(220)))), ((int)(((byte)(240)))));
            this.AffineSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.AffineSave.Image = ((System.Drawing.Image)(resources.GetObject("AffineSave.Image")));
            this.AffineSave.Location = new System.Drawing.Point(256, 0);
            this.AffineSave.Margin = new System.Windows.Forms.Padding(0);
            this.AffineSave.Name = "AffineSave";
            this.AffineSave.Size = new System.Drawing.Size(23, 23);
            this.AffineSave.TabIndex = 3;
            this.AffineSave.TabStop = false;
            this.Tooltip.SetToolTip(this.AffineSave, "Tallenna");
            this.AffineSave.Click += new System.EventHandler(this.Save_Click);
            // 
            // AffineDelete
            // 
            this.AffineDelete.Appearance = System.Windows.Forms.Appearance.Button;
            this.AffineDelete.AutoCheck = false;
            this.AffineDelete.Dock = System.Windows.Forms.DockStyle.Fill;
            this.AffineDelete.FlatAppearance.BorderSize = 0;
            this.AffineDelete.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
            this.AffineDelete.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
            this.AffineDelete.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(220)))), ((int)(((byte)(240)))));
            this.AffineDelete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.AffineDelete.Image = ((System.Drawing.Image)(resources.GetObject("AffineDelete.Image")));
            this.AffineDelete.Location = new System.Drawing.Point(280, 0);
            this.AffineDelete.Margin = new System.Windows.Forms.Padding(0);
            this.AffineDelete.Name = "AffineDelete";
            this.AffineDelete.Size = new System.Drawing.Size(23, 23);
            this.AffineDelete.TabIndex = 3;
            this.AffineDelete.TabStop = false;
            this.Tooltip.SetToolTip(this.AffineDelete, "Poista");
            this.AffineDelete.Click += new System.EventHandler(this.Delete_Click);
            // 
            // HelmertExport
            // 
            this.HelmertExport.Appearance = System.Windows.Forms.Appearance.Button;
            this.HelmertExport.AutoCheck = false;
            this.HelmertExport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.HelmertExport.FlatAppearance.BorderSize = 0;
            this.HelmertExport.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
            this.HelmertExport.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
            this.HelmertExport.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(220)))), ((int)(((byte)(240)))));
            this.HelmertExport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.HelmertExport.Image = ((System.Drawing.Image)(resources.GetObject("HelmertExport.Image")));
            this.HelmertExport.Location = new System.Drawing.Point(378, 0);
            this.HelmertExport.Margin = new System.Windows.Forms.Padding(0);
            this.HelmertExport.Name = "HelmertExport";
            this.HelmertExport.Size = new System.Drawing.Size(23, 23);
            this.HelmertExport.TabIndex = 17;
            this.HelmertExport.TabStop = false;
            this.Tooltip.SetToolTip(this.HelmertExport, "Vie");
            this.HelmertExport.Click += new System.EventHandler(this.Export_Click);
            // 
            // HelmertImport
            // 
            this.HelmertImport.Appearance = System.Windows.Forms.Appearance.Button;
            this.HelmertImport.AutoCheck = false;
            this.HelmertImport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.HelmertImport.FlatAppearance.BorderSize = 0;
            this.HelmertImport.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
            this.HelmertImport.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
            this.HelmertImport.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(220)))), ((int)(((byte)(240)))));
            this.HelmertImport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.HelmertImport.Image = ((System.Drawing.Image)(resources.GetObject("HelmertImport.Image")));
            this.HelmertImport.Location = new System.Drawing.Point(354, 0);
            this.HelmertImport.Margin = new System.Windows.Forms.Padding(0);
            this.HelmertImport.Name = "HelmertImport";
            this.HelmertImport.Size = new System.Drawing.Size(23, 23);
            this.HelmertImport.TabIndex = 17;
            this.HelmertImport.TabStop = false;
            this.Tooltip.SetToolTip(this.HelmertImport, "Tuo");
            this.HelmertImport.Click += new System.EventHandler(this.Import_Click);
            // 
            // HelmertSave
            // 
            this.HelmertSave.Appearance = System.Windows.Forms.Appearance.Button;
            this.HelmertSave.AutoCheck = false;
            this.HelmertSave.Dock = System.Windows.Forms.DockStyle.Fill;
            this.HelmertSave.FlatAppearance.BorderSize = 0;
            this.HelmertSave.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
            this.HelmertSave.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
            this.HelmertSave.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(220)))), ((int)(((byte)(240)))));
            this.HelmertSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.HelmertSave.Image = ((System.Drawing.Image)(resources.GetObject("HelmertSave.Image")));
            this.HelmertSave.Location = new System.Drawing.Point(256, 0);
            this.HelmertSave.Margin = new System.Windows.Forms.Padding(0);
            this.HelmertSave.Name = "HelmertSave";
            this.HelmertSave.Size = new System.Drawing.Size(23, 23);
            this.HelmertSave.TabIndex = 3;
            this.HelmertSave.TabStop = false;
            this.Tooltip.SetToolTip(this.HelmertSave, "Tallenna");
            this.HelmertSave.Click += new System.EventHandler(this.Save_Click);
            // 
            // HelmertDelete
            // 
            this.HelmertDelete.Appearance = System.Windows.Forms.Appearance.Button;
            this.HelmertDelete.AutoCheck = false;
            this.HelmertDelete.Dock = System.Windows.Forms.DockStyle.Fill;
            this.HelmertDelete.FlatAppearance.BorderSize = 0;
            this.HelmertDelete.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
            this.HelmertDelete.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
            this.HelmertDelete.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(220)))), ((int)(((byte)(240)))));
            this.HelmertDelete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.HelmertDelete.Image = ((System.Drawing.Image)(resources.GetObject("HelmertDelete.Image")));
            this.HelmertDelete.Location = new System.Drawing.Point(280, 0);
            this.HelmertDelete.Margin = new System.Windows.Forms.Padding(0);
            this.HelmertDelete.Name = "HelmertDelete";
            this.HelmertDelete.Size = new System.Drawing.Size(23, 23);
            this.HelmertDelete.TabIndex = 3;
            this.HelmertDelete.TabStop = false;
            this.Tooltip.SetToolTip(this.HelmertDelete, "Poista");
            this.HelmertDelete.Click += new System.EventHandler(this.Delete_Click);
            // 
            // AffineSavePanel
            // 
            this.AffineSavePanel.ColumnCount = 11;
            this.AffineSavePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.AffineSavePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 225F));
            this.AffineSavePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.AffineSavePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.AffineSavePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.AffineSavePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.AffineSavePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 51F));
            this.AffineSavePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.AffineSavePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.AffineSavePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.AffineSavePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 62F));
            this.AffineSavePanel.Controls.Add(this.AffineExport, 9, 0);
            this.AffineSavePanel.Controls.Add(this.AffineImport, 7, 0);
            this.AffineSavePanel.Controls.Add(this.AffineSaveList, 1, 0);
            this.AffineSavePanel.Controls.Add(this.AffineSave, 3, 0);
            this.AffineSavePanel.Controls.Add(this.AffineDelete, 5, 0);
            this.AffineSavePanel.Location = new System.Drawing.Point(6, 60);
            this.AffineSavePanel.Name = "AffineSavePanel";
            this.AffineSavePanel.RowCount = 2;
            this.AffineSavePanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.AffineSavePanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 4F));
            this.AffineSavePanel.Size = new System.Drawing.Size(437, 28);
            this.AffineSavePanel.TabIndex = 16;
            // 
            // AffineSaveList
            // 
            this.AffineSaveList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.AffineSaveList.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.AffineSaveList.FormattingEnabled = true;
            this.AffineSaveList.Location = new System.Drawing.Point(30, 0);
            this.AffineSaveList.Margin = new System.Windows.Forms.Padding(0);
            this.AffineSaveList.Name = "AffineSaveList";
            this.AffineSaveList.Size = new System.Drawing.Size(225, 24);
            this.AffineSaveList.Sorted = true;
            this.AffineSaveList.TabIndex = 17;
            this.AffineSaveList.TextUpdate += new System.EventHandler(this.SaveList_TextUpdate);
            this.AffineSaveList.SelectedValueChanged += new System.EventHandler(this.SaveListSelect);
            // 
            // SystemPanel
            // 
            this.SystemPanel.ColumnCount = 5;
            this.SystemPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.SystemPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 135F));
            this.SystemPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.SystemPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.SystemPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 37F));
            this.SystemPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.SystemPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.SystemPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.SystemPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.SystemPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.SystemPanel.Controls.Add(this.ConvertFromH, 3, 0);
            this.SystemPanel.Controls.Add(this.ConvertFrom, 1, 0);
            this.SystemPanel.Controls.Add(this.ConvertFromLabel, 0, 0);
            this.SystemPanel.Controls.Add(this.ConvertToLabel, 0, 2);
            this.SystemPanel.Controls.Add(this.ConvertTo, 1, 2);
            this.SystemPanel.Controls.Add(this.ConvertToH, 3, 2);
            this.SystemPanel.Location = new System.Drawing.Point(16, 621);
            this.SystemPanel.Name = "SystemPanel";
            this.SystemPanel.RowCount = 4;
            this.SystemPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.SystemPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 4F));
            this.SystemPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.SystemPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.SystemPanel.Size = new System.Drawing.Size(303, 60);
            this.SystemPanel.TabIndex = 17;
            // 
            // ConvertFromH
            // 
            this.ConvertFromH.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ConvertFromH.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.ConvertFromH.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ConvertFromH.FormattingEnabled = true;
            this.ConvertFromH.Location = new System.Drawing.Point(186, 0);
            this.ConvertFromH.Margin = new System.Windows.Forms.Padding(0);
            this.ConvertFromH.Name = "ConvertFromH";
            this.ConvertFromH.Size = new System.Drawing.Size(80, 24);
            this.ConvertFromH.TabIndex = 19;
            this.ConvertFromH.SelectedIndexChanged += new System.EventHandler(this.System_SelectedIndexChanged);
            // 
            // ConvertFrom
            // 
            this.ConvertFrom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ConvertFrom.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.ConvertFrom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ConvertFrom.FormattingEnabled = true;
            this.ConvertFrom.Location = new System.Drawing.Point(50, 0);
            this.ConvertFrom.Margin = new System.Windows.Forms.Padding(0);
            this.ConvertFrom.Name = "ConvertFrom";
            this.ConvertFrom.Size = new System.Drawing.Size(135, 24);
            this.ConvertFrom.Sorted = true;
            this.ConvertFrom.TabIndex = 18;
            this.ConvertFrom.SelectedIndexChanged += new System.EventHandler(this.System_SelectedIndexChanged);
            // 
            // ConvertFromLabel
            // 
            this.ConvertFromLabel.AutoSize = true;
            this.ConvertFromLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ConvertFromLabel.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ConvertFromLabel.Location = new System.Drawing.Point(0, 0);
            this.ConvertFromLabel.Margin = new System.Windows.Forms.Padding(0);
            this.ConvertFromLabel.Name = "ConvertFromLabel";
            this.ConvertFromLabel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.ConvertFromLabel.Size = new System.Drawing.Size(50, 23);
            this.ConvertFromLabel.TabIndex = 39;
            this.ConvertFromLabel.Text = "Mistä";
            this.ConvertFromLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ConvertToLabel
            // 
            this.ConvertToLabel.AutoSize = true;
            this.ConvertToLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ConvertToLabel.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ConvertToLabel.Location = new System.Drawing.Point(0, 27);
            this.ConvertToLabel.Margin = new System.Windows.Forms.Padding(0);
            this.ConvertToLabel.Name = "ConvertToLabel";
            this.ConvertToLabel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.ConvertToLabel.Size = new System.Drawing.Size(50, 23);
            this.ConvertToLabel.TabIndex = 41;
            this.ConvertToLabel.Text = "Mihin";
            this.ConvertToLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ConvertTo
            // 
            this.ConvertTo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ConvertTo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.ConvertTo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ConvertTo.FormattingEnabled = true;
            this.ConvertTo.Location = new System.Drawing.Point(50, 27);
            this.ConvertTo.Margin = new System.Windows.Forms.Padding(0);
            this.ConvertTo.Name = "ConvertTo";
            this.ConvertTo.Size = new System.Drawing.Size(135, 24);
            this.ConvertTo.Sorted = true;
            this.ConvertTo.TabIndex = 19;
            this.ConvertTo.SelectedIndexChanged += new System.EventHandler(this.System_SelectedIndexChanged);
            // 
            // ConvertToH
            // 
            this.ConvertToH.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ConvertToH.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.ConvertToH.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ConvertToH.FormattingEnabled = true;
            this.ConvertToH.Location = new System.Drawing.Point(186, 27);
            this.ConvertToH.Margin = new System.Windows.Forms.Padding(0);
            this.ConvertToH.Name = "ConvertToH";
            this.ConvertToH.Size = new System.Drawing.Size(80, 24);
            this.ConvertToH.TabIndex = 19;
            this.ConvertToH.SelectedIndexChanged += new System.EventHandler(this.System_SelectedIndexChanged);
            // 
            // AffineA
            // 
            this.AffineA.Dock = System.Windows.Forms.DockStyle.Fill;
            this.AffineA.Location = new System.Drawing.Point(30, 0);
            this.AffineA.Margin = new System.Windows.Forms.Padding(0);
            this.AffineA.MinimumSize = new System.Drawing.Size(4, 21);
            this.AffineA.Name = "AffineA";
            this.AffineA.Size = new System.Drawing.Size(97, 23);
            this.AffineA.TabIndex = 31;
            this.AffineA.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.AffineA.WordWrap = false;
            this.AffineA.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Value_KeyDown);
            this.AffineA.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.Value_PreviewKeyDown);
            this.AffineA.Validating += new System.ComponentModel.CancelEventHandler(this.Value_Validating);
            // 
            // AffineB
            // 
            this.AffineB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.AffineB.Location = new System.Drawing.Point(30, 27);
            this.AffineB.Margin = new System.Windows.Forms.Padding(0);
            this.AffineB.MinimumSize = new System.Drawing.Size(4, 21);
            this.AffineB.Name = "AffineB";
            this.AffineB.Size = new System.Drawing.Size(97, 23);
            this.AffineB.TabIndex = 35;
            this.AffineB.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.AffineB.WordWrap = false;
            this.AffineB.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Value_KeyDown);
            this.AffineB.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.Value_PreviewKeyDown);
            this.AffineB.Validating += new System.ComponentModel.CancelEventHandler(this.Value_Validating);
            // 
            // AffineC
            // 
            this.AffineC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.AffineC.Location = new System.Drawing.Point(152, 0);
            this.AffineC.Margin = new System.Windows.Forms.Padding(0);
            this.AffineC.MinimumSize = new System.Drawing.Size(4, 21);
            this.AffineC.Name = "AffineC";
            this.AffineC.Size = new System.Drawing.Size(97, 23);
            this.AffineC.TabIndex = 33;
            this.AffineC.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.AffineC.WordWrap = false;
            this.AffineC.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Value_KeyDown);
            this.AffineC.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.Value_PreviewKeyDown);
            this.AffineC.Validating += new System.ComponentModel.CancelEventHandler(this.Value_Validating);
            // 
            // AffineD
            // 
            this.AffineD.Dock = System.Windows.Forms.DockStyle.Fill;
            this.AffineD.Location = new System.Drawing.Point(299, 0);
            this.AffineD.Margin = new System.Windows.Forms.Padding(0);
            this.AffineD.MinimumSize = new System.Drawing.Size(4, 21);
            this.AffineD.Name = "AffineD";
            this.AffineD.Size = new System.Drawing.Size(97, 23);
            this.AffineD.TabIndex = 34;
            this.AffineD.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.AffineD.WordWrap = false;
            this.AffineD.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Value_KeyDown);
            this.AffineD.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.Value_PreviewKeyDown);
            this.AffineD.Validating += new System.ComponentModel.CancelEventHandler(this.Value_Validating);
            // 
            // AffineE
            // 
            this.AffineE.Dock = System.Windows.Forms.DockStyle.Fill;
            this.AffineE.Location = new System.Drawing.Point(152, 27);
            this.AffineE.Margin = new System.Windows.Forms.Padding(0);
            this.AffineE.MinimumSize = new System.Drawing.Size(4, 21);
            this.AffineE.Name = "AffineE";
            this.AffineE.Size = new System.Drawing.Size(97, 23);
            this.AffineE.TabIndex = 36;
            this.AffineE.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.AffineE.WordWrap = false;
            this.AffineE.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Value_KeyDown);
            this.AffineE.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.Value_PreviewKeyDown);
            this.AffineE.Validating += new System.ComponentModel.CancelEventHandler(this.Value_Validating);
            // 
            // AffineF
            // 
            this.AffineF.Dock = System.Windows.Forms.DockStyle.Fill;
            this.AffineF.Location = new System.Drawing.Point(299, 27);
            this.AffineF.Margin = new System.Windows.Forms.Padding(0);
            this.AffineF.MinimumSize = new System.Drawing.Size(4, 21);
            this.AffineF.Name = "AffineF";
            this.AffineF.Size = new System.Drawing.Size(97, 23);
            this.AffineF.TabIndex = 37;
            this.AffineF.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.AffineF.WordWrap = false;
            this.AffineF.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Value_KeyDown);
            this.AffineF.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.Value_PreviewKeyDown);
            this.AffineF.Validating += new System.ComponentModel.CancelEventHandler(this.Value_Validating);
            // 
            // AffinePanel
            // 
            this.AffinePanel.ColumnCount = 8;
            this.AffinePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.AffinePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 97F));
            this.AffinePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.AffinePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 97F));
            this.AffinePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.AffinePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 97F));
            this.AffinePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            this.AffinePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.AffinePanel.Controls.Add(this.AffineLabel8, 6, 2);
            this.AffinePanel.Controls.Add(this.AffineLabel7, 4, 2);
            this.AffinePanel.Controls.Add(this.AffineHeightLabel, 3, 4);
            this.AffinePanel.Controls.Add(this.AffineLabel6, 2, 2);
            this.AffinePanel.Controls.Add(this.AffineHeight, 5, 4);
            this.AffinePanel.Controls.Add(this.AffineLabel5, 0, 2);
            this.AffinePanel.Controls.Add(this.AffineLabel4, 6, 0);
            this.AffinePanel.Controls.Add(this.AffineLabel3, 4, 0);
            this.AffinePanel.Controls.Add(this.AffineF, 5, 2);
            this.AffinePanel.Controls.Add(this.AffineLabel2, 2, 0);
            this.AffinePanel.Controls.Add(this.AffineE, 3, 2);
            this.AffinePanel.Controls.Add(this.AffineLabel1, 0, 0);
            this.AffinePanel.Controls.Add(this.AffineD, 5, 0);
            this.AffinePanel.Controls.Add(this.AffineA, 1, 0);
            this.AffinePanel.Controls.Add(this.AffineC, 3, 0);
            this.AffinePanel.Controls.Add(this.AffineB, 1, 2);
            this.AffinePanel.Location = new System.Drawing.Point(6, 100);
            this.AffinePanel.Name = "AffinePanel";
            this.AffinePanel.RowCount = 6;
            this.AffinePanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.AffinePanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 4F));
            this.AffinePanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.AffinePanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.AffinePanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.AffinePanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.AffinePanel.Size = new System.Drawing.Size(437, 96);
            this.AffinePanel.TabIndex = 42;
            // 
            // AffineLabel8
            // 
            this.AffineLabel8.AutoSize = true;
            this.AffineLabel8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.AffineLabel8.ForeColor = System.Drawing.SystemColors.GrayText;
            this.AffineLabel8.Location = new System.Drawing.Point(396, 27);
            this.AffineLabel8.Margin = new System.Windows.Forms.Padding(0);
            this.AffineLabel8.Name = "AffineLabel8";
            this.AffineLabel8.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.AffineLabel8.Size = new System.Drawing.Size(36, 23);
            this.AffineLabel8.TabIndex = 47;
            this.AffineLabel8.Text = " * E0";
            this.AffineLabel8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // AffineLabel7
            // 
            this.AffineLabel7.AutoSize = true;
            this.AffineLabel7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.AffineLabel7.ForeColor = System.Drawing.SystemColors.GrayText;
            this.AffineLabel7.Location = new System.Drawing.Point(249, 27);
            this.AffineLabel7.Margin = new System.Windows.Forms.Padding(0);
            this.AffineLabel7.Name = "AffineLabel7";
            this.AffineLabel7.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.AffineLabel7.Size = new System.Drawing.Size(50, 23);
            this.AffineLabel7.TabIndex = 46;
            this.AffineLabel7.Text = " * N0 + ";
            this.AffineLabel7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // AffineHeightLabel
            // 
            this.AffineHeightLabel.AutoSize = true;
            this.AffinePanel.SetColumnSpan(this.AffineHeightLabel, 2);
            this.AffineHeightLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.AffineHeightLabel.ForeColor = System.Drawing.SystemColors.GrayText;
            this.AffineHeightLabel.Location = new System.Drawing.Point(152, 60);
            this.AffineHeightLabel.Margin = new System.Windows.Forms.Padding(0);
            this.AffineHeightLabel.Name = "AffineHeightLabel";
            this.AffineHeightLabel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.AffineHeightLabel.Size = new System.Drawing.Size(147, 23);
            this.AffineHeightLabel.TabIndex = 45;
            this.AffineHeightLabel.Text = "Korkeusmuutos (m)";
            this.AffineHeightLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // AffineLabel6
            // 
            this.AffineLabel6.AutoSize = true;
            this.AffineLabel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.AffineLabel6.ForeColor = System.Drawing.SystemColors.GrayText;
            this.AffineLabel6.Location = new System.Drawing.Point(127, 27);
            this.AffineLabel6.Margin = new System.Windows.Forms.Padding(0);
            this.AffineLabel6.Name = "AffineLabel6";
            this.AffineLabel6.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.AffineLabel6.Size = new System.Drawing.Size(25, 23);
            this.AffineLabel6.TabIndex = 45;
            this.AffineLabel6.Text = " + ";
            this.AffineLabel6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // AffineHeight
            // 
            this.AffineHeight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.AffineHeight.Location = new System.Drawing.Point(299, 60);
            this.AffineHeight.Margin = new System.Windows.Forms.Padding(0);
            this.AffineHeight.MinimumSize = new System.Drawing.Size(4, 21);
            this.AffineHeight.Name = "AffineHeight";
            this.AffineHeight.Size = new System.Drawing.Size(97, 23);
            this.AffineHeight.TabIndex = 38;
            this.AffineHeight.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.AffineHeight.WordWrap = false;
            this.AffineHeight.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Value_KeyDown);
            this.AffineHeight.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.Value_PreviewKeyDown);
            this.AffineHeight.Validating += new System.ComponentModel.CancelEventHandler(this.Value_Validating);
            // 
            // AffineLabel5
            // 
            this.AffineLabel5.AutoSize = true;
            this.AffineLabel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.AffineLabel5.ForeColor = System.Drawing.SystemColors.GrayText;
            this.AffineLabel5.Location = new System.Drawing.Point(0, 27);
            this.AffineLabel5.Margin = new System.Windows.Forms.Padding(0);
            this.AffineLabel5.Name = "AffineLabel5";
            this.AffineLabel5.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.AffineLabel5.Size = new System.Drawing.Size(30, 23);
            this.AffineLabel5.TabIndex = 44;
            this.AffineLabel5.Text = "E = ";
            this.AffineLabel5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // AffineLabel4
            // 
            this.AffineLabel4.AutoSize = true;
            this.AffineLabel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.AffineLabel4.ForeColor = System.Drawing.SystemColors.GrayText;
            this.AffineLabel4.Location = new System.Drawing.Point(396, 0);
            this.AffineLabel4.Margin = new System.Windows.Forms.Padding(0);
            this.AffineLabel4.Name = "AffineLabel4";
            this.AffineLabel4.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.AffineLabel4.Size = new System.Drawing.Size(36, 23);
            this.AffineLabel4.TabIndex = 46;
            this.AffineLabel4.Text = " * E0";
            this.AffineLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // AffineLabel3
            // 
            this.AffineLabel3.AutoSize = true;
            this.AffineLabel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.AffineLabel3.ForeColor = System.Drawing.SystemColors.GrayText;
            this.AffineLabel3.Location = new System.Drawing.Point(249, 0);
            this.AffineLabel3.Margin = new System.Windows.Forms.Padding(0);
            this.AffineLabel3.Name = "AffineLabel3";
            this.AffineLabel3.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.AffineLabel3.Size = new System.Drawing.Size(50, 23);
            this.AffineLabel3.TabIndex = 45;
            this.AffineLabel3.Text = " * N0 + ";
            this.AffineLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // AffineLabel2
            // 
            this.AffineLabel2.AutoSize = true;
            this.AffineLabel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.AffineLabel2.ForeColor = System.Drawing.SystemColors.GrayText;
            this.AffineLabel2.Location = new System.Drawing.Point(127, 0);
            this.AffineLabel2.Margin = new System.Windows.Forms.Padding(0);
            this.AffineLabel2.Name = "AffineLabel2";
            this.AffineLabel2.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.AffineLabel2.Size = new System.Drawing.Size(25, 23);
            this.AffineLabel2.TabIndex = 44;
            this.AffineLabel2.Text = " + ";
            this.AffineLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // AffineLabel1
            // 
            this.AffineLabel1.AutoSize = true;
            this.AffineLabel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.AffineLabel1.ForeColor = System.Drawing.SystemColors.GrayText;
            this.AffineLabel1.Location = new System.Drawing.Point(0, 0);
            this.AffineLabel1.Margin = new System.Windows.Forms.Padding(0);
            this.AffineLabel1.Name = "AffineLabel1";
            this.AffineLabel1.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.AffineLabel1.Size = new System.Drawing.Size(30, 23);
            this.AffineLabel1.TabIndex = 43;
            this.AffineLabel1.Text = "N = ";
            this.AffineLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // HelmertPanel
            // 
            this.HelmertPanel.ColumnCount = 8;
            this.HelmertPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.HelmertPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 97F));
            this.HelmertPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.HelmertPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 97F));
            this.HelmertPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.HelmertPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 97F));
            this.HelmertPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            this.HelmertPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.HelmertPanel.Controls.Add(this.HelmertHeightLabel, 3, 4);
            this.HelmertPanel.Controls.Add(this.HelmertHeight, 5, 4);
            this.HelmertPanel.Controls.Add(this.HelmertLabel8, 6, 2);
            this.HelmertPanel.Controls.Add(this.HelmertLabel7, 4, 2);
            this.HelmertPanel.Controls.Add(this.HelmertLabel6, 2, 2);
            this.HelmertPanel.Controls.Add(this.HelmertLabel5, 0, 2);
            this.HelmertPanel.Controls.Add(this.HelmertLabel4, 6, 0);
            this.HelmertPanel.Controls.Add(this.HelmertLabel3, 4, 0);
            this.HelmertPanel.Controls.Add(this.HelmertC2, 5, 2);
            this.HelmertPanel.Controls.Add(this.HelmertLabel2, 2, 0);
            this.HelmertPanel.Controls.Add(this.HelmertD2, 3, 2);
            this.HelmertPanel.Controls.Add(this.HelmertLabel1, 0, 0);
            this.HelmertPanel.Controls.Add(this.HelmertD, 5, 0);
            this.HelmertPanel.Controls.Add(this.HelmertA, 1, 0);
            this.HelmertPanel.Controls.Add(this.HelmertC, 3, 0);
            this.HelmertPanel.Controls.Add(this.HelmertB, 1, 2);
            this.HelmertPanel.Location = new System.Drawing.Point(15, 518);
            this.HelmertPanel.Name = "HelmertPanel";
            this.HelmertPanel.RowCount = 6;
            this.HelmertPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.HelmertPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 4F));
            this.HelmertPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.HelmertPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.HelmertPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.HelmertPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.HelmertPanel.Size = new System.Drawing.Size(437, 97);
            this.HelmertPanel.TabIndex = 43;
            // 
            // HelmertHeightLabel
            // 
            this.HelmertHeightLabel.AutoSize = true;
            this.HelmertPanel.SetColumnSpan(this.HelmertHeightLabel, 2);
            this.HelmertHeightLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.HelmertHeightLabel.ForeColor = System.Drawing.SystemColors.GrayText;
            this.HelmertHeightLabel.Location = new System.Drawing.Point(152, 60);
            this.HelmertHeightLabel.Margin = new System.Windows.Forms.Padding(0);
            this.HelmertHeightLabel.Name = "HelmertHeightLabel";
            this.HelmertHeightLabel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.HelmertHeightLabel.Size = new System.Drawing.Size(147, 23);
            this.HelmertHeightLabel.TabIndex = 48;
            this.HelmertHeightLabel.Text = "Korkeusmuutos (m)";
            this.HelmertHeightLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // HelmertHeight
            // 
            this.HelmertHeight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.HelmertHeight.Location = new System.Drawing.Point(299, 60);
            this.HelmertHeight.Margin = new System.Windows.Forms.Padding(0);
            this.HelmertHeight.MinimumSize = new System.Drawing.Size(4, 21);
            this.HelmertHeight.Name = "HelmertHeight";
            this.HelmertHeight.Size = new System.Drawing.Size(97, 23);
            this.HelmertHeight.TabIndex = 47;
            this.HelmertHeight.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.HelmertHeight.WordWrap = false;
            this.HelmertHeight.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Value_KeyDown);
            this.HelmertHeight.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.Value_PreviewKeyDown);
            this.HelmertHeight.Validating += new System.ComponentModel.CancelEventHandler(this.Value_Validating);
            // 
            // HelmertLabel8
            // 
            this.HelmertLabel8.AutoSize = true;
            this.HelmertLabel8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.HelmertLabel8.ForeColor = System.Drawing.SystemColors.GrayText;
            this.HelmertLabel8.Location = new System.Drawing.Point(396, 27);
            this.HelmertLabel8.Margin = new System.Windows.Forms.Padding(0);
            this.HelmertLabel8.Name = "HelmertLabel8";
            this.HelmertLabel8.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.HelmertLabel8.Size = new System.Drawing.Size(36, 23);
            this.HelmertLabel8.TabIndex = 47;
            this.HelmertLabel8.Text = " * E0";
            this.HelmertLabel8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // HelmertLabel7
            // 
            this.HelmertLabel7.AutoSize = true;
            this.HelmertLabel7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.HelmertLabel7.ForeColor = System.Drawing.SystemColors.GrayText;
            this.HelmertLabel7.Location = new System.Drawing.Point(249, 27);
            this.HelmertLabel7.Margin = new System.Windows.Forms.Padding(0);
            this.HelmertLabel7.Name = "HelmertLabel7";
            this.HelmertLabel7.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.HelmertLabel7.Size = new System.Drawing.Size(50, 23);
            this.HelmertLabel7.TabIndex = 46;
            this.HelmertLabel7.Text = " * N0 + ";
            this.HelmertLabel7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // HelmertLabel6
            // 
            this.HelmertLabel6.AutoSize = true;
            this.HelmertLabel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.HelmertLabel6.ForeColor = System.Drawing.SystemColors.GrayText;
            this.HelmertLabel6.Location = new System.Drawing.Point(127, 27);
            this.HelmertLabel6.Margin = new System.Windows.Forms.Padding(0);
            this.HelmertLabel6.Name = "HelmertLabel6";
            this.HelmertLabel6.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.HelmertLabel6.Size = new System.Drawing.Size(25, 23);
            this.HelmertLabel6.TabIndex = 45;
            this.HelmertLabel6.Text = " + ";
            this.HelmertLabel6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // HelmertLabel5
            // 
            this.HelmertLabel5.AutoSize = true;
            this.HelmertLabel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.HelmertLabel5.ForeColor = System.Drawing.SystemColors.GrayText;
            this.HelmertLabel5.Location = new System.Drawing.Point(0, 27);
            this.HelmertLabel5.Margin = new System.Windows.Forms.Padding(0);
            this.HelmertLabel5.Name = "HelmertLabel5";
            this.HelmertLabel5.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.HelmertLabel5.Size = new System.Drawing.Size(30, 23);
            this.HelmertLabel5.TabIndex = 44;
            this.HelmertLabel5.Text = "E = ";
            this.HelmertLabel5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // HelmertLabel4
            // 
            this.HelmertLabel4.AutoSize = true;
            this.HelmertLabel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.HelmertLabel4.ForeColor = System.Drawing.SystemColors.GrayText;
            this.HelmertLabel4.Location = new System.Drawing.Point(396, 0);
            this.HelmertLabel4.Margin = new System.Windows.Forms.Padding(0);
            this.HelmertLabel4.Name = "HelmertLabel4";
            this.HelmertLabel4.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.HelmertLabel4.Size = new System.Drawing.Size(36, 23);
            this.HelmertLabel4.TabIndex = 46;
            this.HelmertLabel4.Text = " * E0";
            this.HelmertLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // HelmertLabel3
            // 
            this.HelmertLabel3.AutoSize = true;
            this.HelmertLabel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.HelmertLabel3.ForeColor = System.Drawing.SystemColors.GrayText;
            this.HelmertLabel3.Location = new System.Drawing.Point(249, 0);
            this.HelmertLabel3.Margin = new System.Windows.Forms.Padding(0);
            this.HelmertLabel3.Name = "HelmertLabel3";
            this.HelmertLabel3.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.HelmertLabel3.Size = new System.Drawing.Size(50, 23);
            this.HelmertLabel3.TabIndex = 45;
            this.HelmertLabel3.Text = " * N0 - ";
            this.HelmertLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // HelmertC2
            // 
            this.HelmertC2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.HelmertC2.Enabled = false;
            this.HelmertC2.Location = new System.Drawing.Point(299, 27);
            this.HelmertC2.Margin = new System.Windows.Forms.Padding(0);
            this.HelmertC2.MinimumSize = new System.Drawing.Size(4, 21);
            this.HelmertC2.Name = "HelmertC2";
            this.HelmertC2.Size = new System.Drawing.Size(97, 23);
            this.HelmertC2.TabIndex = 46;
            this.HelmertC2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.HelmertC2.WordWrap = false;
            this.HelmertC2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Value_KeyDown);
            this.HelmertC2.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.Value_PreviewKeyDown);
            this.HelmertC2.Validating += new System.ComponentModel.CancelEventHandler(this.Value_Validating);
            // 
            // HelmertLabel2
            // 
            this.HelmertLabel2.AutoSize = true;
            this.HelmertLabel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.HelmertLabel2.ForeColor = System.Drawing.SystemColors.GrayText;
            this.HelmertLabel2.Location = new System.Drawing.Point(127, 0);
            this.HelmertLabel2.Margin = new System.Windows.Forms.Padding(0);
            this.HelmertLabel2.Name = "HelmertLabel2";
            this.HelmertLabel2.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.HelmertLabel2.Size = new System.Drawing.Size(25, 23);
            this.HelmertLabel2.TabIndex = 44;
            this.HelmertLabel2.Text = " + ";
            this.HelmertLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // HelmertD2
            // 
            this.HelmertD2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.HelmertD2.Enabled = false;
            this.HelmertD2.Location = new System.Drawing.Point(152, 27);
            this.HelmertD2.Margin = new System.Windows.Forms.Padding(0);
            this.HelmertD2.MinimumSize = new System.Drawing.Size(4, 21);
            this.HelmertD2.Name = "HelmertD2";
            this.HelmertD2.Size = new System.Drawing.Size(97, 23);
            this.HelmertD2.TabIndex = 45;
            this.HelmertD2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.HelmertD2.WordWrap = false;
            this.HelmertD2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Value_KeyDown);
            this.HelmertD2.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.Value_PreviewKeyDown);
            this.HelmertD2.Validating += new System.ComponentModel.CancelEventHandler(this.Value_Validating);
            // 
            // HelmertLabel1
            // 
            this.HelmertLabel1.AutoSize = true;
            this.HelmertLabel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.HelmertLabel1.ForeColor = System.Drawing.SystemColors.GrayText;
            this.HelmertLabel1.Location = new System.Drawing.Point(0, 0);
            this.HelmertLabel1.Margin = new System.Windows.Forms.Padding(0);
            this.HelmertLabel1.Name = "HelmertLabel1";
            this.HelmertLabel1.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.HelmertLabel1.Size = new System.Drawing.Size(30, 23);
            this.HelmertLabel1.TabIndex = 43;
            this.HelmertLabel1.Text = "N = ";
            this.HelmertLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // HelmertD
            // 
            this.HelmertD.Dock = System.Windows.Forms.DockStyle.Fill;
            this.HelmertD.Location = new System.Drawing.Point(299, 0);
            this.HelmertD.Margin = new System.Windows.Forms.Padding(0);
            this.HelmertD.MinimumSize = new System.Drawing.Size(4, 21);
            this.HelmertD.Name = "HelmertD";
            this.HelmertD.Size = new System.Drawing.Size(97, 23);
            this.HelmertD.TabIndex = 43;
            this.HelmertD.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.HelmertD.WordWrap = false;
            this.HelmertD.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Value_KeyDown);
            this.HelmertD.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.Value_PreviewKeyDown);
            this.HelmertD.Validating += new System.ComponentModel.CancelEventHandler(this.Value_Validating);
            // 
            // HelmertA
            // 
            this.HelmertA.Dock = System.Windows.Forms.DockStyle.Fill;
            this.HelmertA.Location = new System.Drawing.Point(30, 0);
            this.HelmertA.Margin = new System.Windows.Forms.Padding(0);
            this.HelmertA.MinimumSize = new System.Drawing.Size(4, 21);
            this.HelmertA.Name = "HelmertA";
            this.HelmertA.Size = new System.Drawing.Size(97, 23);
            this.HelmertA.TabIndex = 41;
            this.HelmertA.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.HelmertA.WordWrap = false;
            this.HelmertA.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Value_KeyDown);
            this.HelmertA.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.Value_PreviewKeyDown);
            this.HelmertA.Validating += new System.ComponentModel.CancelEventHandler(this.Value_Validating);
            // 
            // HelmertC
            // 
            this.HelmertC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.HelmertC.Location = new System.Drawing.Point(152, 0);
            this.HelmertC.Margin = new System.Windows.Forms.Padding(0);
            this.HelmertC.MinimumSize = new System.Drawing.Size(4, 21);
            this.HelmertC.Name = "HelmertC";
            this.HelmertC.Size = new System.Drawing.Size(97, 23);
            this.HelmertC.TabIndex = 42;
            this.HelmertC.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.HelmertC.WordWrap = false;
            this.HelmertC.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Value_KeyDown);
            this.HelmertC.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.Value_PreviewKeyDown);
            this.HelmertC.Validating += new System.ComponentModel.CancelEventHandler(this.Value_Validating);
            // 
            // HelmertB
            // 
            this.HelmertB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.HelmertB.Location = new System.Drawing.Point(30, 27);
            this.HelmertB.Margin = new System.Windows.Forms.Padding(0);
            this.HelmertB.MinimumSize = new System.Drawing.Size(4, 21);
            this.HelmertB.Name = "HelmertB";
            this.HelmertB.Size = new System.Drawing.Size(97, 23);
            this.HelmertB.TabIndex = 44;
            this.HelmertB.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.HelmertB.WordWrap = false;
            this.HelmertB.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Value_KeyDown);
            this.HelmertB.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.Value_PreviewKeyDown);
            this.HelmertB.Validating += new System.ComponentModel.CancelEventHandler(this.Value_Validating);
            // 
            // TabPanel
            // 
            this.TabPanel.ColumnCount = 8;
            this.TabPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.TabPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.TabPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 124F));
            this.TabPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.TabPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 102F));
            this.TabPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.TabPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 112F));
            this.TabPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.TabPanel.Controls.Add(this.ConvertNone, 0, 0);
            this.TabPanel.Controls.Add(this.ConvertSystem, 2, 0);
            this.TabPanel.Controls.Add(this.ConvertCustomAffine, 4, 0);
            this.TabPanel.Controls.Add(this.ConvertCustomHelmert, 6, 0);
            this.TabPanel.Location = new System.Drawing.Point(6, 20);
            this.TabPanel.Name = "TabPanel";
            this.TabPanel.RowCount = 2;
            this.TabPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.TabPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.TabPanel.Size = new System.Drawing.Size(437, 32);
            this.TabPanel.TabIndex = 47;
            // 
            // ConvertNone
            // 
            this.ConvertNone.Appearance = System.Windows.Forms.Appearance.Button;
            this.ConvertNone.AutoCheck = false;
            this.ConvertNone.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ConvertNone.FlatAppearance.BorderSize = 0;
            this.ConvertNone.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
            this.ConvertNone.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
            this.ConvertNone.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(220)))), ((int)(((byte)(240)))));
            this.ConvertNone.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ConvertNone.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ConvertNone.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ConvertNone.Location = new System.Drawing.Point(0, 0);
            this.ConvertNone.Margin = new System.Windows.Forms.Padding(0);
            this.ConvertNone.Name = "ConvertNone";
            this.ConvertNone.Size = new System.Drawing.Size(90, 23);
            this.ConvertNone.TabIndex = 50;
            this.ConvertNone.TabStop = false;
            this.ConvertNone.Text = "Ei muunnosta";
            this.ConvertNone.UseVisualStyleBackColor = true;
            this.ConvertNone.Click += new System.EventHandler(this.Tab_Click);
            // 
            // ConvertSystem
            // 
            this.ConvertSystem.Appearance = System.Windows.Forms.Appearance.Button;
            this.ConvertSystem.AutoCheck = false;
            this.ConvertSystem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ConvertSystem.FlatAppearance.BorderSize = 0;
            this.ConvertSystem.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
            this.ConvertSystem.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
            this.ConvertSystem.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(220)))), ((int)(((byte)(240)))));
            this.ConvertSystem.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ConvertSystem.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ConvertSystem.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ConvertSystem.Location = new System.Drawing.Point(91, 0);
            this.ConvertSystem.Margin = new System.Windows.Forms.Padding(0);
            this.ConvertSystem.Name = "ConvertSystem";
            this.ConvertSystem.Size = new System.Drawing.Size(124, 23);
            this.ConvertSystem.TabIndex = 30;
            this.ConvertSystem.TabStop = false;
            this.ConvertSystem.Text = "Järjestelmämuunnos";
            this.ConvertSystem.UseVisualStyleBackColor = true;
            this.ConvertSystem.Click += new System.EventHandler(this.Tab_Click);
            // 
            // ConvertCustomAffine
            // 
            this.ConvertCustomAffine.Appearance = System.Windows.Forms.Appearance.Button;
            this.ConvertCustomAffine.AutoCheck = false;
            this.ConvertCustomAffine.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ConvertCustomAffine.FlatAppearance.BorderSize = 0;
            this.ConvertCustomAffine.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
            this.ConvertCustomAffine.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
            this.ConvertCustomAffine.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(220)))), ((int)(((byte)(240)))));
            this.ConvertCustomAffine.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ConvertCustomAffine.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ConvertCustomAffine.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ConvertCustomAffine.Location = new System.Drawing.Point(216, 0);
            this.ConvertCustomAffine.Margin = new System.Windows.Forms.Padding(0);
            this.ConvertCustomAffine.Name = "ConvertCustomAffine";
            this.ConvertCustomAffine.Size = new System.Drawing.Size(102, 23);
            this.ConvertCustomAffine.TabIndex = 37;
            this.ConvertCustomAffine.TabStop = false;
            this.ConvertCustomAffine.Text = "Affiinimuunnos";
            this.ConvertCustomAffine.UseVisualStyleBackColor = true;
            this.ConvertCustomAffine.Click += new System.EventHandler(this.Tab_Click);
            // 
            // ConvertCustomHelmert
            // 
            this.ConvertCustomHelmert.Appearance = System.Windows.Forms.Appearance.Button;
            this.ConvertCustomHelmert.AutoCheck = false;
            this.ConvertCustomHelmert.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ConvertCustomHelmert.FlatAppearance.BorderSize = 0;
            this.ConvertCustomHelmert.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
            this.ConvertCustomHelmert.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
            this.ConvertCustomHelmert.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(220)))), ((int)(((byte)(240)))));
            this.ConvertCustomHelmert.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ConvertCustomHelmert.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ConvertCustomHelmert.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ConvertCustomHelmert.Location = new System.Drawing.Point(319, 0);
            this.ConvertCustomHelmert.Margin = new System.Windows.Forms.Padding(0);
            this.ConvertCustomHelmert.Name = "ConvertCustomHelmert";
            this.ConvertCustomHelmert.Size = new System.Drawing.Size(112, 23);
            this.ConvertCustomHelmert.TabIndex = 38;
            this.ConvertCustomHelmert.TabStop = false;
            this.ConvertCustomHelmert.Text = "Helmertmuunnos";
            this.ConvertCustomHelmert.UseVisualStyleBackColor = true;
            this.ConvertCustomHelmert.Click += new System.EventHandler(this.Tab_Click);
            // 
            // HelmertSavePanel
            // 
            this.HelmertSavePanel.ColumnCount = 11;
            this.HelmertSavePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.HelmertSavePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 225F));
            this.HelmertSavePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.HelmertSavePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.HelmertSavePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.HelmertSavePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.HelmertSavePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 51F));
            this.HelmertSavePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.HelmertSavePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.HelmertSavePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.HelmertSavePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 62F));
            this.HelmertSavePanel.Controls.Add(this.HelmertExport, 9, 0);
            this.HelmertSavePanel.Controls.Add(this.HelmertImport, 7, 0);
            this.HelmertSavePanel.Controls.Add(this.HelmertSaveList, 1, 0);
            this.HelmertSavePanel.Controls.Add(this.HelmertSave, 3, 0);
            this.HelmertSavePanel.Controls.Add(this.HelmertDelete, 5, 0);
            this.HelmertSavePanel.Location = new System.Drawing.Point(15, 473);
            this.HelmertSavePanel.Name = "HelmertSavePanel";
            this.HelmertSavePanel.RowCount = 2;
            this.HelmertSavePanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.HelmertSavePanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 4F));
            this.HelmertSavePanel.Size = new System.Drawing.Size(437, 28);
            this.HelmertSavePanel.TabIndex = 48;
            // 
            // HelmertSaveList
            // 
            this.HelmertSaveList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.HelmertSaveList.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.HelmertSaveList.FormattingEnabled = true;
            this.HelmertSaveList.Location = new System.Drawing.Point(30, 0);
            this.HelmertSaveList.Margin = new System.Windows.Forms.Padding(0);
            this.HelmertSaveList.Name = "HelmertSaveList";
            this.HelmertSaveList.Size = new System.Drawing.Size(225, 24);
            this.HelmertSaveList.Sorted = true;
            this.HelmertSaveList.TabIndex = 17;
            this.HelmertSaveList.TextUpdate += new System.EventHandler(this.SaveList_TextUpdate);
            this.HelmertSaveList.SelectedValueChanged += new System.EventHandler(this.SaveListSelect);
            // 
            // ConversionBox
            // 
            this.ConversionBox.Controls.Add(this.TabPanel);
            this.ConversionBox.Controls.Add(this.AffineSavePanel);
            this.ConversionBox.Controls.Add(this.AffinePanel);
            this.ConversionBox.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ConversionBox.Location = new System.Drawing.Point(16, 102);
            this.ConversionBox.Name = "ConversionBox";
            this.ConversionBox.Size = new System.Drawing.Size(445, 202);
            this.ConversionBox.TabIndex = 49;
            this.ConversionBox.TabStop = false;
            this.ConversionBox.Text = "Koordinaattimuunnos pisteille";
            // 
            // PointsImportExportDialog
            // 
            this.AcceptButton = this.OKButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.CloseButton;
            this.ClientSize = new System.Drawing.Size(477, 693);
            this.Controls.Add(this.ToGroup);
            this.Controls.Add(this.FromGroup);
            this.Controls.Add(this.ConversionBox);
            this.Controls.Add(this.HelmertSavePanel);
            this.Controls.Add(this.HelmertPanel);
            this.Controls.Add(this.SystemPanel);
            this.Controls.Add(this.CloseButton);
            this.Controls.Add(this.OKButton);
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PointsImportExportDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Tuo / vie mittapisteitä";
            this.FromGroup.ResumeLayout(false);
            this.FromPanel.ResumeLayout(false);
            this.FromPanel.PerformLayout();
            this.ToGroup.ResumeLayout(false);
            this.ToPanel.ResumeLayout(false);
            this.ToPanel.PerformLayout();
            this.AffineSavePanel.ResumeLayout(false);
            this.SystemPanel.ResumeLayout(false);
            this.SystemPanel.PerformLayout();
            this.AffinePanel.ResumeLayout(false);
            this.AffinePanel.PerformLayout();
            this.HelmertPanel.ResumeLayout(false);
            this.HelmertPanel.PerformLayout();
            this.TabPanel.ResumeLayout(false);
            this.HelmertSavePanel.ResumeLayout(false);
            this.ConversionBox.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox FromGroup;
        private System.Windows.Forms.TableLayoutPanel FromPanel;
        private System.Windows.Forms.TextBox FromFileName;
        private ToolButton FromOpen;
        private ToolButton FromCad;
        private ToolButton FromFile;
        private ToolButton FromSelected;
        private System.Windows.Forms.GroupBox ToGroup;
        private System.Windows.Forms.TableLayoutPanel ToPanel;
        private System.Windows.Forms.TextBox ToFileName;
        private ToolButton ToOpen;
        private ToolButton ToCad;
        private ToolButton ToRemove;
        private System.Windows.Forms.Button OKButton;
        private System.Windows.Forms.Button CloseButton;
        private System.Windows.Forms.ToolTip Tooltip;
        private ToolButton AffineSave;
        private ToolButton AffineDelete;
        private System.Windows.Forms.TableLayoutPanel AffineSavePanel;
        private TextComboBox AffineSaveList;
        private ToolButton AffineExport;
        private ToolButton AffineImport;
        private System.Windows.Forms.TableLayoutPanel SystemPanel;
        private ToolButton ConvertSystem;
        private ToolButton ToFile;
        private System.Windows.Forms.Label ConvertToLabel;
        private System.Windows.Forms.Label ConvertFromLabel;
        private TextComboBox ConvertToH;
        private TextComboBox ConvertTo;
        private TextComboBox ConvertFromH;
        private TextComboBox ConvertFrom;
        private System.Windows.Forms.TextBox AffineA;
        private System.Windows.Forms.TextBox AffineB;
        private System.Windows.Forms.TextBox AffineC;
        private System.Windows.Forms.TextBox AffineD;
        private System.Windows.Forms.TextBox AffineE;
        private System.Windows.Forms.TextBox AffineF;
        private ToolButton ConvertCustomAffine;
        private ToolButton ConvertCustomHelmert;
        private System.Windows.Forms.TableLayoutPanel AffinePanel;
        private System.Windows.Forms.Label AffineLabel8;
        private System.Windows.Forms.Label AffineLabel7;
        private System.Windows.Forms.Label AffineLabel6;
        private System.Windows.Forms.Label AffineLabel5;
        private System.Windows.Forms.Label AffineLabel4;
        private System.Windows.Forms.Label AffineLabel3;
        private System.Windows.Forms.Label AffineLabel2;
        private System.Windows.Forms.Label AffineLabel1;
        private System.Windows.Forms.TableLayoutPanel HelmertPanel;
        private System.Windows.Forms.Label HelmertLabel8;
        private System.Windows.Forms.Label HelmertLabel7;
        private System.Windows.Forms.Label HelmertLabel6;
        private System.Windows.Forms.Label HelmertLabel5;
        private System.Windows.Forms.Label HelmertLabel4;
        private System.Windows.Forms.Label HelmertLabel3;
        private System.Windows.Forms.TextBox HelmertC2;
        private System.Windows.Forms.Label HelmertLabel2;
        private System.Windows.Forms.TextBox HelmertD2;
        private System.Windows.Forms.Label HelmertLabel1;
        private System.Windows.Forms.TextBox HelmertD;
        private System.Windows.Forms.TextBox HelmertA;
        private System.Windows.Forms.TextBox HelmertC;
        private System.Windows.Forms.TextBox HelmertB;
        private System.Windows.Forms.Label AffineHeightLabel;
        private System.Windows.Forms.TextBox AffineHeight;
        private System.Windows.Forms.TableLayoutPanel TabPanel;
        private System.Windows.Forms.Label HelmertHeightLabel;
        private System.Windows.Forms.TextBox HelmertHeight;
        private System.Windows.Forms.TableLayoutPanel HelmertSavePanel;
        private ToolButton HelmertExport;
        private ToolButton HelmertImport;
        private TextComboBox HelmertSaveList;
        private ToolButton HelmertSave;
        private ToolButton HelmertDelete;
        private System.Windows.Forms.GroupBox ConversionBox;
        private ToolButton ConvertNone;
    }
}
