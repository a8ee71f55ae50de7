using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace mm
{
    partial class UnknownFormatDialog
    {
        /// <summary>
        /// Obligatorisk konstruktorvariabel.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Frigör alla använda resurser.
        /// </summary>
        /// <param name="disposing">sant om hanterade resurser ska frigöras, annars falskt.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Komponent Designer-genererad kod

        /// <summary>
        /// Metoden krävs för designern. Använd inte kodredigeraren till att ändra
        /// innehållet i denna metod.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UnknownFormatDialog));
            this.FileGroup = new System.Windows.Forms.GroupBox();
            this.FilePanel = new System.Windows.Forms.TableLayoutPanel();
            this.FromFileName = new System.Windows.Forms.TextBox();
            this.FileRawLinesPanel = new System.Windows.Forms.Panel();
            this.FileRawLines = new mm.FileRichTextBox();
            this.ColumnSeparatorLabel = new System.Windows.Forms.Label();
            this.DecimalSeparatorLabel = new System.Windows.Forms.Label();
            this.PointsGroup = new System.Windows.Forms.GroupBox();
            this.PointsPanel = new System.Windows.Forms.TableLayoutPanel();
            this.Column9Header = new mm.TextComboBox();
            this.Column8Header = new mm.TextComboBox();
            this.Column7Header = new mm.TextComboBox();
            this.Column6Header = new mm.TextComboBox();
            this.Column5Header = new mm.TextComboBox();
            this.Column4Header = new mm.TextComboBox();
            this.Column3Header = new mm.TextComboBox();
            this.Column2Header = new mm.TextComboBox();
            this.Column1Header = new mm.TextComboBox();
            this.Column0Header = new mm.TextComboBox();
            this.PointsTable = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader11 = new System.Windows.Forms.ColumnHeader();
            this.CloseButton = new System.Windows.Forms.Button();
            this.OKButton = new System.Windows.Forms.Button();
            this.Tooltip = new System.Windows.Forms.ToolTip(this.components);
            this.FormatExport = new mm.ToolButton();
            this.FormatImport = new mm.ToolButton();
            this.ColumnWidthsPick = new mm.ToolButton();
            this.FormatSave = new mm.ToolButton();
            this.FormatDelete = new mm.ToolButton();
            this.FormatGroup = new System.Windows.Forms.GroupBox();
            this.FormatPanel = new System.Windows.Forms.TableLayoutPanel();
            this.ColumnWidthsLabel = new System.Windows.Forms.Label();
            this.FormatSaveList = new mm.TextComboBox();
            this.ColumnSeparator = new mm.TextComboBox();
            this.DecimalSeparator = new mm.TextComboBox();
            this.ColumnWidths = new System.Windows.Forms.TextBox();
            this.BgWorker = new System.ComponentModel.BackgroundWorker();
            this.FileGroup.SuspendLayout();
            this.FilePanel.SuspendLayout();
            this.FileRawLinesPanel.SuspendLayout();
            this.PointsGroup.SuspendLayout();
            this.PointsPanel.SuspendLayout();
            this.FormatGroup.SuspendLayout();
            this.FormatPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // FileGroup
            // 
            this.FileGroup.Controls.Add(this.FilePanel);
            this.FileGroup.ForeColor = System.Drawing.SystemColors.GrayText;
            this.FileGroup.Location = new System.Drawing.Point(16, 121);
            this.FileGroup.Name = "FileGroup";
            this.FileGroup.Size = new System.Drawing.Size(918, 232);
            this.FileGroup.TabIndex = 51;
            this.FileGroup.TabStop = false;
            this.FileGroup.Text = "Tiedosto";
            // 
            // FilePanel
            // 
            this.FilePanel.ColumnCount = 3;
            this.FilePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 300F));
            this.FilePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 600F));
            this.FilePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.FilePanel.Controls.Add(this.FromFileName, 0, 0);
            this.FilePanel.Controls.Add(this.FileRawLinesPanel, 0, 2);
            this.FilePanel.Location = new System.Drawing.Point(9, 20);
            this.FilePanel.Name = "FilePanel";
            this.FilePanel.RowCount = 4;
            this.FilePanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.FilePanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 4F));
            this.FilePanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 170F));
            this.FilePanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 4F));
            this.FilePanel.Size = new System.Drawing.Size(906, 203);
            this.FilePanel.TabIndex = 30;
            // 
            // FromFileName
            // 
            this.FromFileName.Location = new System.Drawing.Point(0, 0);
            this.FromFileName.Margin = new System.Windows.Forms.Padding(0);
            this.FromFileName.MinimumSize = new System.Drawing.Size(4, 21);
            this.FromFileName.Name = "FromFileName";
            this.FromFileName.ReadOnly = true;
            this.FromFileName.Size = new System.Drawing.Size(300, 23);
            this.FromFileName.TabIndex = 40;
            this.FromFileName.WordWrap = false;
            // 
            // FileRawLinesPanel
            // 
            this.FileRawLinesPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FilePanel.SetColumnSpan(this.FileRawLinesPanel, 2);
            this.FileRawLinesPanel.Controls.Add(this.FileRawLines);
            this.FileRawLinesPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FileRawLinesPanel.Location = new System.Drawing.Point(0, 27);
            this.FileRawLinesPanel.Margin = new System.Windows.Forms.Padding(0);
            this.FileRawLinesPanel.Name = "FileRawLinesPanel";
            this.FileRawLinesPanel.Size = new System.Drawing.Size(900, 170);
            this.FileRawLinesPanel.TabIndex = 59;
            // 
            // FileRawLines
            // 
            this.FileRawLines.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.FileRawLines.DetectUrls = false;
            this.FileRawLines.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FileRawLines.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FileRawLines.Location = new System.Drawing.Point(0, 0);
            this.FileRawLines.Margin = new System.Windows.Forms.Padding(0);
            this.FileRawLines.Name = "FileRawLines";
            this.FileRawLines.ReadOnly = true;
            this.FileRawLines.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
            this.FileRawLines.Size = new System.Drawing.Size(898, 168);
            this.FileRawLines.TabIndex = 41;
            this.FileRawLines.Text = "";
            this.FileRawLines.WordWrap = false;
            // 
            // ColumnSeparatorLabel
            // 
            this.ColumnSeparatorLabel.AutoSize = true;
            this.ColumnSeparatorLabel.Dock = System.Windows.Forms.DockStyle.Right;
            this.ColumnSeparatorLabel.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ColumnSeparatorLabel.Location = new System.Drawing.Point(23, 39);
            this.ColumnSeparatorLabel.Margin = new System.Windows.Forms.Padding(0);
            this.ColumnSeparatorLabel.Name = "ColumnSeparatorLabel";
            this.ColumnSeparatorLabel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.ColumnSeparatorLabel.Size = new System.Drawing.Size(77, 23);
            this.ColumnSeparatorLabel.TabIndex = 32;
            this.ColumnSeparatorLabel.Text = "Sarake-erotin";
            this.ColumnSeparatorLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // DecimalSeparatorLabel
            // 
            this.DecimalSeparatorLabel.AutoSize = true;
            this.DecimalSeparatorLabel.Dock = System.Windows.Forms.DockStyle.Right;
            this.DecimalSeparatorLabel.ForeColor = System.Drawing.SystemColors.GrayText;
            this.DecimalSeparatorLabel.Location = new System.Drawing.Point(676, 39);
            this.DecimalSeparatorLabel.Margin = new System.Windows.Forms.Padding(0);
            this.DecimalSeparatorLabel.Name = "DecimalSeparatorLabel";
            this.DecimalSeparatorLabel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.DecimalSeparatorLabel.Size = new System.Drawing.Size(89, 23);
            this.DecimalSeparatorLabel.TabIndex = 37;
            this.DecimalSeparatorLabel.Text = "Desimaalierotin";
            this.DecimalSeparatorLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // PointsGroup
            // 
            this.PointsGroup.Controls.Add(this.PointsPanel);
            this.PointsGroup.ForeColor = System.Drawing.SystemColors.GrayText;
            this.PointsGroup.Location = new System.Drawing.Point(16, 359);
            this.PointsGroup.Name = "PointsGroup";
            this.PointsGroup.Size = new System.Drawing.Size(918, 282);
            this.PointsGroup.TabIndex = 52;
            this.PointsGroup.TabStop = false;
            this.PointsGroup.Text = "Pisteet";
            // 
            // PointsPanel
            // 
            this.PointsPanel.ColumnCount = 11;
            this.PointsPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.PointsPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.PointsPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.PointsPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.PointsPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.PointsPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.PointsPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.PointsPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.PointsPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.PointsPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.PointsPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.PointsPanel.Controls.Add(this.Column9Header, 9, 0);
            this.PointsPanel.Controls.Add(this.Column8Header, 8, 0);
            this.PointsPanel.Controls.Add(this.Column7Header, 7, 0);
            this.PointsPanel.Controls.Add(this.Column6Header, 6, 0);
            this.PointsPanel.Controls.Add(this.Column5Header, 5, 0);
            this.PointsPanel.Controls.Add(this.Column4Header, 4, 0);
            this.PointsPanel.Controls.Add(this.Column3Header, 3, 0);
            this.PointsPanel.Controls.Add(this.Column2Header, 2, 0);
            this.PointsPanel.Controls.Add(this.Column1Header, 1, 0);
            this.PointsPanel.Controls.Add(this.Column0Header, 0, 0);
            this.PointsPanel.Controls.Add(this.PointsTable, 0, 2);
            this.PointsPanel.Location = new System.Drawing.Point(9, 20);
            this.PointsPanel.Name = "PointsPanel";
            this.PointsPanel.RowCount = 4;
            this.PointsPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.PointsPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.PointsPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 230F));
            this.PointsPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 3F));
            this.PointsPanel.Size = new System.Drawing.Size(906, 256);
            this.PointsPanel.TabIndex = 30;
            // 
            // Column9Header
            // 
            this.Column9Header.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Column9Header.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.Column9Header.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Column9Header.FormattingEnabled = true;
            this.Column9Header.Location = new System.Drawing.Point(810, 0);
            this.Column9Header.Margin = new System.Windows.Forms.Padding(0);
            this.Column9Header.Name = "Column9Header";
            this.Column9Header.Size = new System.Drawing.Size(90, 24);
            this.Column9Header.TabIndex = 59;
            // 
            // Column8Header
            // 
            this.Column8Header.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Column8Header.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.Column8Header.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Column8Header.FormattingEnabled = true;
            this.Column8Header.Location = new System.Drawing.Point(720, 0);
            this.Column8Header.Margin = new System.Windows.Forms.Padding(0);
            this.Column8Header.Name = "Column8Header";
            this.Column8Header.Size = new System.Drawing.Size(90, 24);
            this.Column8Header.TabIndex = 58;
            // 
            // Column7Header
            // 
            this.Column7Header.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Column7Header.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.Column7Header.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Column7Header.FormattingEnabled = true;
            this.Column7Header.Location = new System.Drawing.Point(630, 0);
            this.Column7Header.Margin = new System.Windows.Forms.Padding(0);
            this.Column7Header.Name = "Column7Header";
            this.Column7Header.Size = new System.Drawing.Size(90, 24);
            this.Column7Header.TabIndex = 57;
            // 
            // Column6Header
            // 
            this.Column6Header.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Column6Header.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.Column6Header.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Column6Header.FormattingEnabled = true;
            this.Column6Header.Location = new System.Drawing.Point(540, 0);
            this.Column6Header.Margin = new System.Windows.Forms.Padding(0);
            this.Column6Header.Name = "Column6Header";
            this.Column6Header.Size = new System.Drawing.Size(90, 24);
            this.Column6Header.TabIndex = 56;
            // 
            // Column5Header
            // 
            this.Column5Header.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Column5Header.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.Column5Header.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Column5Header.FormattingEnabled = true;
            this.Column5Header.Location = new System.Drawing.Point(450, 0);
            this.Column5Header.Margin = new System.Windows.Forms.Padding(0);
            this.Column5Header.Name = "Column5Header";
            this.Column5Header.Size = new System.Drawing.Size(90, 24);
            this.Column5Header.TabIndex = 55;
            // 
            // Column4Header
            // 
            this.Column4Header.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Column4Header.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.Column4Header.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Column4Header.FormattingEnabled = true;
            this.Column4Header.Location = new System.Drawing.Point(360, 0);
            this.Column4Header.Margin = new System.Windows.Forms.Padding(0);
            this.Column4Header.Name = "Column4Header";
            this.Column4Header.Size = new System.Drawing.Size(90, 24);
            this.Column4Header.TabIndex = 54;
            // 
            // Column3Header
            // 
            this.Column3Header.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Column3Header.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.Column3Header.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Column3Header.FormattingEnabled = true;
            this.Column3Header.Location = new System.Drawing.Point(270, 0);
            this.Column3Header.Margin = new System.Windows.Forms.Padding(0);
            this.Column3Header.Name = "Column3Header";
            this.Column3Header.Size = new System.Drawing.Size(90, 24);
            this.Column3Header.TabIndex = 53;
            // 
            // Column2Header
            // 
            this.Column2Header.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Column2Header.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.Column2Header.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Column2Header.FormattingEnabled = true;
            this.Column2Header.Location = new System.Drawing.Point(180, 0);
            this.Column2Header.Margin = new System.Windows.Forms.Padding(0);
            this.Column2Header.Name = "Column2Header";
            this.Column2Header.Size = new System.Drawing.Size(90, 24);
            this.Column2Header.TabIndex = 52;
            // 
            // Column1Header
            // 
            this.Column1Header.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Column1Header.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.Column1Header.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Column1Header.FormattingEnabled = true;
            this.Column1Header.Location = new System.Drawing.Point(90, 0);
            this.Column1Header.Margin = new System.Windows.Forms.Padding(0);
            this.Column1Header.Name = "Column1Header";
            this.Column1Header.Size = new System.Drawing.Size(90, 24);
            this.Column1Header.TabIndex = 51;
            // 
            // Column0Header
            // 
            this.Column0Header.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Column0Header.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.Column0Header.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Column0Header.FormattingEnabled = true;
            this.Column0Header.Location = new System.Drawing.Point(0, 0);
            this.Column0Header.Margin = new System.Windows.Forms.Padding(0);
            this.Column0Header.Name = "Column0Header";
            this.Column0Header.Size = new System.Drawing.Size(90, 24);
            this.Column0Header.TabIndex = 50;
            // 
            // PointsTable
            // 
            this.PointsTable.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PointsTable.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader5,
            this.columnHeader6,
            this.columnHeader7,
            this.columnHeader8,
            this.columnHeader9,
            this.columnHeader10,
            this.columnHeader11});
            this.PointsPanel.SetColumnSpan(this.PointsTable, 10);
            this.PointsTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PointsTable.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.PointsTable.GridLines = true;
            this.PointsTable.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.PointsTable.HideSelection = false;
            this.PointsTable.Location = new System.Drawing.Point(0, 24);
            this.PointsTable.Margin = new System.Windows.Forms.Padding(0);
            this.PointsTable.Name = "PointsTable";
            this.PointsTable.Scrollable = false;
            this.PointsTable.Size = new System.Drawing.Size(900, 230);
            this.PointsTable.TabIndex = 60;
            this.PointsTable.TabStop = false;
            this.PointsTable.UseCompatibleStateImageBehavior = false;
            this.PointsTable.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Width = 0;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "ColumnHeader";
            this.columnHeader2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeader2.Width = 88;
            // 
            // columnHeader3
            // 
            this.columnHeader3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeader3.Width = 90;
            // 
            // columnHeader4
            // 
            this.columnHeader4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeader4.Width = 90;
            // 
            // columnHeader5
            // 
            this.columnHeader5.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeader5.Width = 90;
            // 
            // columnHeader6
            // 
            this.columnHeader6.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeader6.Width = 90;
            // 
            // columnHeader7
            // 
            this.columnHeader7.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeader7.Width = 90;
            // 
            // columnHeader8
            // 
            this.columnHeader8.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeader8.Width = 90;
            // 
            // columnHeader9
            // 
            this.columnHeader9.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeader9.Width = 90;
            // 
            // columnHeader10
            // 
            this.columnHeader10.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeader10.Width = 90;
            // 
            // columnHeader11
            // 
            this.columnHeader11.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeader11.Width = 90;
            // 
            // CloseButton
            // 
            this.CloseButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CloseButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.CloseButton.Location = new System.Drawing.Point(857, 655);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new System.Drawing.Size(78, 25);
            this.CloseButton.TabIndex = 1;
            this.CloseButton.Text = "&Peruuta";
            this.CloseButton.UseVisualStyleBackColor = true;
            // 
            // OKButton
            // 
            this.OKButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.OKButton.Location = new System.Drawing.Point(773, 655);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(78, 25);
            this.OKButton.TabIndex = 0;
            this.OKButton.Text = "OK";
            this.OKButton.UseVisualStyleBackColor = true;
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // FormatExport
            // 
            this.FormatExport.Appearance = System.Windows.Forms.Appearance.Button;
            this.FormatExport.AutoCheck = false;
            this.FormatExport.FlatAppearance.BorderSize = 0;
            this.FormatExport.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
            this.FormatExport.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
            this.FormatExport.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(220)))), ((int)(((byte)(240)))));
            this.FormatExport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.FormatExport.Image = ((System.Drawing.Image)(resources.GetObject("FormatExport.Image")));
            this.FormatExport.Location = new System.Drawing.Point(304, 0);
            this.FormatExport.Margin = new System.Windows.Forms.Padding(0);
            this.FormatExport.Name = "FormatExport";
            this.FormatExport.Size = new System.Drawing.Size(23, 23);
            this.FormatExport.TabIndex = 14;
            this.FormatExport.TabStop = false;
            this.Tooltip.SetToolTip(this.FormatExport, "Vie");
            this.FormatExport.Click += new System.EventHandler(this.Export_Click);
            // 
            // FormatImport
            // 
            this.FormatImport.Appearance = System.Windows.Forms.Appearance.Button;
            this.FormatImport.AutoCheck = false;
            this.FormatImport.FlatAppearance.BorderSize = 0;
            this.FormatImport.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
            this.FormatImport.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
            this.FormatImport.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(220)))), ((int)(((byte)(240)))));
            this.FormatImport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.FormatImport.Image = ((System.Drawing.Image)(resources.GetObject("FormatImport.Image")));
            this.FormatImport.Location = new System.Drawing.Point(280, 0);
            this.FormatImport.Margin = new System.Windows.Forms.Padding(0);
            this.FormatImport.Name = "FormatImport";
            this.FormatImport.Size = new System.Drawing.Size(23, 23);
            this.FormatImport.TabIndex = 13;
            this.FormatImport.TabStop = false;
            this.Tooltip.SetToolTip(this.FormatImport, "Tuo");
            this.FormatImport.Click += new System.EventHandler(this.Import_Click);
            // 
            // ColumnWidthsPick
            // 
            this.ColumnWidthsPick.Appearance = System.Windows.Forms.Appearance.Button;
            this.ColumnWidthsPick.AutoCheck = false;
            this.ColumnWidthsPick.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ColumnWidthsPick.FlatAppearance.BorderSize = 0;
            this.ColumnWidthsPick.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
            this.ColumnWidthsPick.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
            this.ColumnWidthsPick.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(220)))), ((int)(((byte)(240)))));
            this.ColumnWidthsPick.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ColumnWidthsPick.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ColumnWidthsPick.Image = ((System.Drawing.Image)(resources.GetObject("ColumnWidthsPick.Image")));
            this.ColumnWidthsPick.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ColumnWidthsPick.Location = new System.Drawing.Point(542, 39);
            this.ColumnWidthsPick.Margin = new System.Windows.Forms.Padding(0);
            this.ColumnWidthsPick.Name = "ColumnWidthsPick";
            this.ColumnWidthsPick.Size = new System.Drawing.Size(23, 23);
            this.ColumnWidthsPick.TabIndex = 22;
            this.ColumnWidthsPick.TabStop = false;
            this.Tooltip.SetToolTip(this.ColumnWidthsPick, "Poimi");
            this.ColumnWidthsPick.Click += new System.EventHandler(this.ColumnWidthsPick_Click);
            // 
            // FormatSave
            // 
            this.FormatSave.Appearance = System.Windows.Forms.Appearance.Button;
            this.FormatSave.AutoCheck = false;
            this.FormatSave.FlatAppearance.BorderSize = 0;
            this.FormatSave.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
            this.FormatSave.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
            this.FormatSave.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(220)))), ((int)(((byte)(240)))));
            this.FormatSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.FormatSave.Image = ((System.Drawing.Image)(resources.GetObject("FormatSave.Image")));
            this.FormatSave.Location = new System.Drawing.Point(232, 0);
            this.FormatSave.Margin = new System.Windows.Forms.Padding(0);
            this.FormatSave.Name = "FormatSave";
            this.FormatSave.Size = new System.Drawing.Size(23, 23);
            this.FormatSave.TabIndex = 11;
            this.FormatSave.TabStop = false;
            this.Tooltip.SetToolTip(this.FormatSave, "Tallenna");
            this.FormatSave.Click += new System.EventHandler(this.Save_Click);
            // 
            // FormatDelete
            // 
            this.FormatDelete.Appearance = System.Windows.Forms.Appearance.Button;
            this.FormatDelete.AutoCheck = false;
            this.FormatDelete.FlatAppearance.BorderSize = 0;
            this.FormatDelete.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
            this.FormatDelete.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
            this.FormatDelete.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(220)))), ((int)(((byte)(240)))));
            this.FormatDelete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.FormatDelete.Image = ((System.Drawing.Image)(resources.GetObject("FormatDelete.Image")));
            this.FormatDelete.Location = new System.Drawing.Point(256, 0);
            this.FormatDelete.Margin = new System.Windows.Forms.Padding(0);
            this.FormatDelete.Name = "FormatDelete";
            this.FormatDelete.Size = new System.Drawing.Size(23, 23);
            this.FormatDelete.TabIndex = 12;
            this.FormatDelete.TabStop = false;
            this.Tooltip.SetToolTip(this.FormatDelete, "Poista");
            this.FormatDelete.Click += new System.EventHandler(this.Delete_Click);
            // 
            // FormatGroup
            // 
            this.FormatGroup.Controls.Add(this.FormatPanel);
            this.FormatGroup.ForeColor = System.Drawing.SystemColors.GrayText;
            this.FormatGroup.Location = new System.Drawing.Point(16, 13);
            this.FormatGroup.Name = "FormatGroup";
            this.FormatGroup.Size = new System.Drawing.Size(918, 102);
            this.FormatGroup.TabIndex = 55;
            this.FormatGroup.TabStop = false;
            this.FormatGroup.Text = "Muoto";
            // 
            // FormatPanel
            // 
            this.FormatPanel.ColumnCount = 20;
            this.FormatPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.FormatPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.FormatPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 130F));
            this.FormatPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.FormatPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.FormatPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.FormatPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.FormatPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.FormatPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.FormatPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.FormatPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.FormatPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 3F));
            this.FormatPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 81F));
            this.FormatPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 130F));
            this.FormatPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.FormatPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.FormatPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.FormatPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.FormatPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 135F));
            this.FormatPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.FormatPanel.Controls.Add(this.ColumnWidthsLabel, 10, 2);
            this.FormatPanel.Controls.Add(this.FormatExport, 10, 0);
            this.FormatPanel.Controls.Add(this.FormatImport, 8, 0);
            this.FormatPanel.Controls.Add(this.FormatSaveList, 0, 0);
            this.FormatPanel.Controls.Add(this.ColumnWidthsPick, 15, 2);
            this.FormatPanel.Controls.Add(this.FormatSave, 4, 0);
            this.FormatPanel.Controls.Add(this.FormatDelete, 6, 0);
            this.FormatPanel.Controls.Add(this.DecimalSeparatorLabel, 17, 2);
            this.FormatPanel.Controls.Add(this.ColumnSeparator, 2, 2);
            this.FormatPanel.Controls.Add(this.DecimalSeparator, 18, 2);
            this.FormatPanel.Controls.Add(this.ColumnSeparatorLabel, 0, 2);
            this.FormatPanel.Controls.Add(this.ColumnWidths, 13, 2);
            this.FormatPanel.Location = new System.Drawing.Point(9, 20);
            this.FormatPanel.Name = "FormatPanel";
            this.FormatPanel.RowCount = 4;
            this.FormatPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.FormatPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 16F));
            this.FormatPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.FormatPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 4F));
            this.FormatPanel.Size = new System.Drawing.Size(906, 72);
            this.FormatPanel.TabIndex = 30;
            // 
            // ColumnWidthsLabel
            // 
            this.ColumnWidthsLabel.AutoSize = true;
            this.FormatPanel.SetColumnSpan(this.ColumnWidthsLabel, 3);
            this.ColumnWidthsLabel.Dock = System.Windows.Forms.DockStyle.Right;
            this.ColumnWidthsLabel.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ColumnWidthsLabel.Location = new System.Drawing.Point(326, 39);
            this.ColumnWidthsLabel.Margin = new System.Windows.Forms.Padding(0);
            this.ColumnWidthsLabel.Name = "ColumnWidthsLabel";
            this.ColumnWidthsLabel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.ColumnWidthsLabel.Size = new System.Drawing.Size(85, 23);
            this.ColumnWidthsLabel.TabIndex = 34;
            this.ColumnWidthsLabel.Text = "Sarakeleveydet";
            this.ColumnWidthsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // FormatSaveList
            // 
            this.FormatPanel.SetColumnSpan(this.FormatSaveList, 3);
            this.FormatSaveList.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.FormatSaveList.DropDownWidth = 359;
            this.FormatSaveList.FormattingEnabled = true;
            this.FormatSaveList.Location = new System.Drawing.Point(0, 0);
            this.FormatSaveList.Margin = new System.Windows.Forms.Padding(0);
            this.FormatSaveList.Name = "FormatSaveList";
            this.FormatSaveList.Size = new System.Drawing.Size(231, 24);
            this.FormatSaveList.Sorted = true;
            this.FormatSaveList.TabIndex = 10;
            this.FormatSaveList.TextUpdate += new System.EventHandler(this.SaveList_TextUpdate);
            this.FormatSaveList.SelectedValueChanged += new System.EventHandler(this.SaveListSelect);
            // 
            // ColumnSeparator
            // 
            this.ColumnSeparator.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ColumnSeparator.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.ColumnSeparator.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ColumnSeparator.FormattingEnabled = true;
            this.ColumnSeparator.Location = new System.Drawing.Point(101, 39);
            this.ColumnSeparator.Margin = new System.Windows.Forms.Padding(0);
            this.ColumnSeparator.Name = "ColumnSeparator";
            this.ColumnSeparator.Size = new System.Drawing.Size(130, 24);
            this.ColumnSeparator.TabIndex = 20;
            // 
            // DecimalSeparator
            // 
            this.DecimalSeparator.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DecimalSeparator.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.DecimalSeparator.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DecimalSeparator.FormattingEnabled = true;
            this.DecimalSeparator.Location = new System.Drawing.Point(765, 39);
            this.DecimalSeparator.Margin = new System.Windows.Forms.Padding(0);
            this.DecimalSeparator.Name = "DecimalSeparator";
            this.DecimalSeparator.Size = new System.Drawing.Size(135, 24);
            this.DecimalSeparator.TabIndex = 23;
            // 
            // ColumnWidths
            // 
            this.ColumnWidths.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ColumnWidths.Location = new System.Drawing.Point(411, 39);
            this.ColumnWidths.Margin = new System.Windows.Forms.Padding(0);
            this.ColumnWidths.MinimumSize = new System.Drawing.Size(4, 21);
            this.ColumnWidths.Name = "ColumnWidths";
            this.ColumnWidths.Size = new System.Drawing.Size(130, 23);
            this.ColumnWidths.TabIndex = 21;
            this.ColumnWidths.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ColumnWidths.WordWrap = false;
            this.ColumnWidths.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Value_KeyDown);
            this.ColumnWidths.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.Value_PreviewKeyDown);
            this.ColumnWidths.Validating += new System.ComponentModel.CancelEventHandler(this.Value_Validating);
            // 
            // BgWorker
            // 
            this.BgWorker.WorkerSupportsCancellation = true;
            // 
            // UnknownFormatDialog
            // 
            this.AcceptButton = this.OKButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.CloseButton;
            this.ClientSize = new System.Drawing.Size(950, 695);
            this.Controls.Add(this.FormatGroup);
            this.Controls.Add(this.PointsGroup);
            this.Controls.Add(this.FileGroup);
            this.Controls.Add(this.CloseButton);
            this.Controls.Add(this.OKButton);
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UnknownFormatDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Tuo mittapisteitä";
            this.FileGroup.ResumeLayout(false);
            this.FilePanel.ResumeLayout(false);
            this.FilePanel.PerformLayout();
            this.FileRawLinesPanel.ResumeLayout(false);
            this.PointsGroup.ResumeLayout(false);
            this.PointsPanel.ResumeLayout(false);
            this.FormatGroup.ResumeLayout(false);
            this.FormatPanel.ResumeLayout(false);
            this.FormatPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button CloseButton;
        private System.Windows.Forms.Button OKButton;
        private System.Windows.Forms.ToolTip Tooltip;
        private System.Windows.Forms.TableLayoutPanel FilePanel;
        private System.Windows.Forms.TextBox FromFileName;
        private System.Windows.Forms.TableLayoutPanel PointsPanel;
        private System.Windows.Forms.GroupBox FileGroup;
        private System.Windows.Forms.GroupBox PointsGroup;
        private TextComboBox Column0Header;
        private TextComboBox Column6Header;
        private TextComboBox Column5Header;
        private TextComboBox Column4Header;
        private TextComboBox Column3Header;
        private TextComboBox Column2Header;
        private TextComboBox Column1Header;
        private TextComboBox DecimalSeparator;
        private TextComboBox ColumnSeparator;
        private System.Windows.Forms.Label ColumnSeparatorLabel;
        private System.Windows.Forms.Label DecimalSeparatorLabel;
        private System.Windows.Forms.ListView PointsTable;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.ColumnHeader columnHeader7;
        private System.Windows.Forms.ColumnHeader columnHeader8;
        private System.Windows.Forms.GroupBox FormatGroup;
        private System.Windows.Forms.TableLayoutPanel FormatPanel;
        private TextComboBox Column9Header;
        private TextComboBox Column8Header;
        private TextComboBox Column7Header;
        private System.Windows.Forms.ColumnHeader columnHeader9;
        private System.Windows.Forms.ColumnHeader columnHeader10;
        private System.Windows.Forms.ColumnHeader columnHeader11;
        private System.Windows.Forms.TextBox ColumnWidths;
        private ToolButton ColumnWidthsPick;
        private System.Windows.Forms.Panel FileRawLinesPanel;
        private TextComboBox FormatSaveList;
        private ToolButton FormatSave;
        private ToolButton FormatDelete;
        private FileRichTextBox FileRawLines;
        public System.ComponentModel.BackgroundWorker BgWorker;

        private ToolButton FormatExport;
        private ToolButton FormatImport;
        private System.Windows.Forms.Label ColumnWidthsLabel;
    }
}
