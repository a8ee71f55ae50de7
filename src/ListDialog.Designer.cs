namespace mm
{
    partial class ListDialog
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button CloseButton;
        private System.Windows.Forms.RichTextBox ListText;
        private System.Drawing.Printing.PrintDocument ListPrinting;
        private ToolButton ListPrint;
        private ToolButton ListSave;
        private ToolButton ListExcel;
        private ToolButton ListInsert;
        private ToolButton ListAll;
        private ToolButton ListSelected;
        private ToolButton CalcGroup;
        private ToolButton CalcDetail;
        private ToolButton PointPlan;
        private ToolButton PointControl;
        private ToolButton PointRelative;
        private System.Windows.Forms.TableLayoutPanel BottomPanel;
        private System.Windows.Forms.TableLayoutPanel TopPanel;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.Windows.Forms.Panel listPanel;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ListDialog));
            this.ListText = new System.Windows.Forms.RichTextBox();
            this.CloseButton = new System.Windows.Forms.Button();
            this.ListPrinting = new System.Drawing.Printing.PrintDocument();
            this.CalcGroup = new ToolButton();
            this.PointRelative = new ToolButton();
            this.CalcDetail = new ToolButton();
            this.PointPlan = new ToolButton();
            this.ListInsert = new ToolButton();
            this.ListExcel = new ToolButton();
            this.PointControl = new ToolButton();
            this.ListSelected = new ToolButton();
            this.ListSave = new ToolButton();
            this.ListAll = new ToolButton();
            this.ListPrint = new ToolButton();
            this.BottomPanel = new System.Windows.Forms.TableLayoutPanel();
            this.TopPanel = new System.Windows.Forms.TableLayoutPanel();
            listPanel = new System.Windows.Forms.Panel();
            listPanel.SuspendLayout();
            this.BottomPanel.SuspendLayout();
            this.TopPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // ListPanel
            // 
            listPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            listPanel.Controls.Add(this.ListText);
            listPanel.Location = new System.Drawing.Point(16, 47);
            listPanel.Name = "ListPanel";
            listPanel.Size = new System.Drawing.Size(616, 354);
            listPanel.TabIndex = 6;
            // 
            // ListText
            // 
            this.ListText.BackColor = System.Drawing.SystemColors.Window;
            this.ListText.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ListText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ListText.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ListText.Location = new System.Drawing.Point(0, 0);
            this.ListText.Margin = new System.Windows.Forms.Padding(16);
            this.ListText.Name = "ListText";
            this.ListText.ReadOnly = true;
            this.ListText.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.ForcedVertical;
            this.ListText.Size = new System.Drawing.Size(614, 352);
            this.ListText.TabIndex = 5;
            this.ListText.Text = "";
            this.ListText.WordWrap = false;
            // 
            // CloseButton
            // 
            this.CloseButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.CloseButton.Location = new System.Drawing.Point(555, 416);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new System.Drawing.Size(78, 25);
            this.CloseButton.TabIndex = 1;
            this.CloseButton.Text = "Sulje";
            this.CloseButton.UseVisualStyleBackColor = true;
            // 
            // ListPrinting
            // 
            this.ListPrinting.DocumentName = "";
            this.ListPrinting.EndPrint += new System.Drawing.Printing.PrintEventHandler(this.ListPrinting_EndPrint);
            this.ListPrinting.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.ListPrinting_PrintPage);
            // 
            // CalcGroup
            // 
            this.CalcGroup.Appearance = System.Windows.Forms.Appearance.Button;
            this.CalcGroup.AutoCheck = false;
            this.CalcGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CalcGroup.FlatAppearance.BorderSize = 0;
            this.CalcGroup.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(190, 205, 225);
            this.CalcGroup.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(190, 205, 225);
            this.CalcGroup.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(205, 220, 240);
            this.CalcGroup.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.CalcGroup.Image = ((System.Drawing.Image)(resources.GetObject("CalcGroup.Image")));
            this.CalcGroup.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.CalcGroup.Location = new System.Drawing.Point(149, 0);
            this.CalcGroup.Margin = new System.Windows.Forms.Padding(0);
            this.CalcGroup.Name = "CalcGroup";
            this.CalcGroup.Size = new System.Drawing.Size(71, 23);
            this.CalcGroup.TabIndex = 116;
            this.CalcGroup.TabStop = false;
            this.CalcGroup.Text = "      Tasot";
            this.CalcGroup.UseVisualStyleBackColor = true;
            this.CalcGroup.Click += new System.EventHandler(this.ListCalc_Click);
            // 
            // PointRelative
            // 
            this.PointRelative.Appearance = System.Windows.Forms.Appearance.Button;
            this.PointRelative.AutoCheck = false;
            this.PointRelative.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PointRelative.FlatAppearance.BorderSize = 0;
            this.PointRelative.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(190, 205, 225);
            this.PointRelative.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(190, 205, 225);
            this.PointRelative.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(205, 220, 240);
            this.PointRelative.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.PointRelative.Image = ((System.Drawing.Image)(resources.GetObject("PointRelative.Image")));
            this.PointRelative.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.PointRelative.Location = new System.Drawing.Point(321, 0);
            this.PointRelative.Margin = new System.Windows.Forms.Padding(0);
            this.PointRelative.Name = "PointRelative";
            this.PointRelative.Size = new System.Drawing.Size(101, 23);
            this.PointRelative.TabIndex = 120;
            this.PointRelative.TabStop = false;
            this.PointRelative.Text = "      Suhteellinen";
            this.PointRelative.UseVisualStyleBackColor = true;
            this.PointRelative.Click += new System.EventHandler(this.ListPoint_Click);
            // 
            // CalcDetail
            // 
            this.CalcDetail.Appearance = System.Windows.Forms.Appearance.Button;
            this.CalcDetail.AutoCheck = false;
            this.CalcDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CalcDetail.FlatAppearance.BorderSize = 0;
            this.CalcDetail.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(190, 205, 225);
            this.CalcDetail.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(190, 205, 225);
            this.CalcDetail.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(205, 220, 240);
            this.CalcDetail.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.CalcDetail.Image = ((System.Drawing.Image)(resources.GetObject("CalcDetail.Image")));
            this.CalcDetail.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.CalcDetail.Location = new System.Drawing.Point(223, 0);
            this.CalcDetail.Margin = new System.Windows.Forms.Padding(0);
            this.CalcDetail.Name = "CalcDetail";
            this.CalcDetail.Size = new System.Drawing.Size(95, 23);
            this.CalcDetail.TabIndex = 117;
            this.CalcDetail.TabStop = false;
            this.CalcDetail.Text = "      Kappaleet";
            this.CalcDetail.UseVisualStyleBackColor = true;
            this.CalcDetail.Click += new System.EventHandler(this.ListCalc_Click);
            // 
            // PointPlan
            // 
            this.PointPlan.Appearance = System.Windows.Forms.Appearance.Button;
            this.PointPlan.AutoCheck = false;
            this.PointPlan.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PointPlan.FlatAppearance.BorderSize = 0;
            this.PointPlan.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(190, 205, 225);
            this.PointPlan.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(190, 205, 225);
            this.PointPlan.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(205, 220, 240);
            this.PointPlan.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.PointPlan.Image = ((System.Drawing.Image)(resources.GetObject("PointPlan.Image")));
            this.PointPlan.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.PointPlan.Location = new System.Drawing.Point(220, 0);
            this.PointPlan.Margin = new System.Windows.Forms.Padding(0);
            this.PointPlan.Name = "PointPlan";
            this.PointPlan.Size = new System.Drawing.Size(3, 23);
            this.PointPlan.TabIndex = 118;
            this.PointPlan.TabStop = false;
            this.PointPlan.Text = "      Pisteet";
            this.PointPlan.UseVisualStyleBackColor = true;
            this.PointPlan.Click += new System.EventHandler(this.ListPoint_Click);
            // 
            // ListInsert
            // 
            this.ListInsert.Appearance = System.Windows.Forms.Appearance.Button;
            this.ListInsert.AutoCheck = false;
            this.ListInsert.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ListInsert.FlatAppearance.BorderSize = 0;
            this.ListInsert.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(190, 205, 225);
            this.ListInsert.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(190, 205, 225);
            this.ListInsert.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(205, 220, 240);
            this.ListInsert.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ListInsert.Image = ((System.Drawing.Image)(resources.GetObject("ListInsert.Image")));
            this.ListInsert.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ListInsert.Location = new System.Drawing.Point(265, 0);
            this.ListInsert.Margin = new System.Windows.Forms.Padding(0);
            this.ListInsert.Name = "ListInsert";
            this.ListInsert.Size = new System.Drawing.Size(82, 23);
            this.ListInsert.TabIndex = 113;
            this.ListInsert.TabStop = false;
            this.ListInsert.Text = "Merkintä";
            this.ListInsert.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ListInsert.UseVisualStyleBackColor = true;
            this.ListInsert.Click += new System.EventHandler(this.ListInsert_Click);
            // 
            // ListExcel
            // 
            this.ListExcel.Appearance = System.Windows.Forms.Appearance.Button;
            this.ListExcel.AutoCheck = false;
            this.ListExcel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ListExcel.FlatAppearance.BorderSize = 0;
            this.ListExcel.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(190, 205, 225);
            this.ListExcel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(190, 205, 225);
            this.ListExcel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(205, 220, 240);
            this.ListExcel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ListExcel.Image = ((System.Drawing.Image)(resources.GetObject("ListExcel.Image")));
            this.ListExcel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ListExcel.Location = new System.Drawing.Point(187, 0);
            this.ListExcel.Margin = new System.Windows.Forms.Padding(0);
            this.ListExcel.Name = "ListExcel";
            this.ListExcel.Size = new System.Drawing.Size(75, 23);
            this.ListExcel.TabIndex = 113;
            this.ListExcel.TabStop = false;
            this.ListExcel.Text = "Excel ...";
            this.ListExcel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ListExcel.UseVisualStyleBackColor = true;
            this.ListExcel.Click += new System.EventHandler(this.ListExcel_Click);
            // 
            // PointControl
            // 
            this.PointControl.Appearance = System.Windows.Forms.Appearance.Button;
            this.PointControl.AutoCheck = false;
            this.PointControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PointControl.FlatAppearance.BorderSize = 0;
            this.PointControl.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(190, 205, 225);
            this.PointControl.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(190, 205, 225);
            this.PointControl.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(205, 220, 240);
            this.PointControl.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.PointControl.Image = ((System.Drawing.Image)(resources.GetObject("PointControl.Image")));
            this.PointControl.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.PointControl.Location = new System.Drawing.Point(318, 0);
            this.PointControl.Margin = new System.Windows.Forms.Padding(0);
            this.PointControl.Name = "PointControl";
            this.PointControl.Size = new System.Drawing.Size(3, 23);
            this.PointControl.TabIndex = 119;
            this.PointControl.TabStop = false;
            this.PointControl.Text = "      Tarkkeet";
            this.PointControl.UseVisualStyleBackColor = true;
            this.PointControl.Click += new System.EventHandler(this.ListPoint_Click);
            // 
            // ListSelected
            // 
            this.ListSelected.Appearance = System.Windows.Forms.Appearance.Button;
            this.ListSelected.AutoCheck = false;
            this.ListSelected.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ListSelected.FlatAppearance.BorderSize = 0;
            this.ListSelected.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(190, 205, 225);
            this.ListSelected.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(190, 205, 225);
            this.ListSelected.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(205, 220, 240);
            this.ListSelected.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ListSelected.Image = ((System.Drawing.Image)(resources.GetObject("ListSelected.Image")));
            this.ListSelected.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ListSelected.Location = new System.Drawing.Point(71, 0);
            this.ListSelected.Margin = new System.Windows.Forms.Padding(0);
            this.ListSelected.Name = "ListSelected";
            this.ListSelected.Size = new System.Drawing.Size(75, 23);
            this.ListSelected.TabIndex = 115;
            this.ListSelected.TabStop = false;
            this.ListSelected.Text = "      Valitut";
            this.ListSelected.UseVisualStyleBackColor = true;
            this.ListSelected.Click += new System.EventHandler(this.ListScope_Click);
            // 
            // ListSave
            // 
            this.ListSave.Appearance = System.Windows.Forms.Appearance.Button;
            this.ListSave.AutoCheck = false;
            this.ListSave.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ListSave.FlatAppearance.BorderSize = 0;
            this.ListSave.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(190, 205, 225);
            this.ListSave.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(190, 205, 225);
            this.ListSave.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(205, 220, 240);
            this.ListSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ListSave.Image = ((System.Drawing.Image)(resources.GetObject("ListSave.Image")));
            this.ListSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ListSave.Location = new System.Drawing.Point(92, 0);
            this.ListSave.Margin = new System.Windows.Forms.Padding(0);
            this.ListSave.Name = "ListSave";
            this.ListSave.Size = new System.Drawing.Size(92, 23);
            this.ListSave.TabIndex = 113;
            this.ListSave.TabStop = false;
            this.ListSave.Text = "Tallenna ...";
            this.ListSave.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ListSave.UseVisualStyleBackColor = true;
            this.ListSave.Click += new System.EventHandler(this.ListSave_Click);
            // 
            // ListAll
            // 
            this.ListAll.Appearance = System.Windows.Forms.Appearance.Button;
            this.ListAll.AutoCheck = false;
            this.ListAll.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ListAll.FlatAppearance.BorderSize = 0;
            this.ListAll.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(190, 205, 225);
            this.ListAll.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(190, 205, 225);
            this.ListAll.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(205, 220, 240);
            this.ListAll.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ListAll.Image = ((System.Drawing.Image)(resources.GetObject("ListAll.Image")));
            this.ListAll.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ListAll.Location = new System.Drawing.Point(0, 0);
            this.ListAll.Margin = new System.Windows.Forms.Padding(0);
            this.ListAll.Name = "ListAll";
            this.ListAll.Size = new System.Drawing.Size(68, 23);
            this.ListAll.TabIndex = 114;
            this.ListAll.TabStop = false;
            this.ListAll.Text = "      Kaikki";
            this.ListAll.UseVisualStyleBackColor = true;
            this.ListAll.Click += new System.EventHandler(this.ListScope_Click);
            // 
            // ListPrint
            // 
            this.ListPrint.Appearance = System.Windows.Forms.Appearance.Button;
            this.ListPrint.AutoCheck = false;
            this.ListPrint.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ListPrint.FlatAppearance.BorderSize = 0;
            this.ListPrint.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(190, 205, 225);
            this.ListPrint.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(190, 205, 225);
            this.ListPrint.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(205, 220, 240);
            this.ListPrint.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ListPrint.Image = ((System.Drawing.Image)(resources.GetObject("ListPrint.Image")));
            this.ListPrint.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ListPrint.Location = new System.Drawing.Point(0, 0);
            this.ListPrint.Margin = new System.Windows.Forms.Padding(0);
            this.ListPrint.Name = "ListPrint";
            this.ListPrint.Size = new System.Drawing.Size(89, 23);
            this.ListPrint.TabIndex = 113;
            this.ListPrint.TabStop = false;
            this.ListPrint.Text = "Tulosta ...";
            this.ListPrint.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ListPrint.UseVisualStyleBackColor = true;
            this.ListPrint.Click += new System.EventHandler(this.ListPrint_Click);
            // 
            // BottomPanel
            // 
            this.BottomPanel.ColumnCount = 8;
            this.BottomPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 89F));
            this.BottomPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 3F));
            this.BottomPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 92F));
            this.BottomPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 3F));
            this.BottomPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 75F));
            this.BottomPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 3F));
            this.BottomPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 82F));
            this.BottomPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.BottomPanel.Controls.Add(this.ListPrint, 0, 0);
            this.BottomPanel.Controls.Add(this.ListSave, 2, 0);
            this.BottomPanel.Controls.Add(this.ListExcel, 4, 0);
            this.BottomPanel.Controls.Add(this.ListInsert, 6, 0);
            this.BottomPanel.Location = new System.Drawing.Point(16, 417);
            this.BottomPanel.Name = "BottomPanel";
            this.BottomPanel.RowCount = 2;
            this.BottomPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.BottomPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.BottomPanel.Size = new System.Drawing.Size(357, 29);
            this.BottomPanel.TabIndex = 121;
            // 
            // TopPanel
            // 
            this.TopPanel.ColumnCount = 10;
            this.TopPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 68F));
            this.TopPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 3F));
            this.TopPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 75F));
            this.TopPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 3F));
            this.TopPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 71F));
            this.TopPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 3F));
            this.TopPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 95F));
            this.TopPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 3F));
            this.TopPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 101F));
            this.TopPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.TopPanel.Controls.Add(this.ListAll, 0, 0);
            this.TopPanel.Controls.Add(this.ListSelected, 2, 0);
            this.TopPanel.Controls.Add(this.PointControl, 6, 0);
            this.TopPanel.Controls.Add(this.PointPlan, 4, 0);
            this.TopPanel.Controls.Add(this.PointRelative, 8, 0);
            this.TopPanel.Controls.Add(this.CalcGroup, 4, 0);
            this.TopPanel.Controls.Add(this.CalcDetail, 6, 0);
            this.TopPanel.Location = new System.Drawing.Point(16, 16);
            this.TopPanel.Name = "TopPanel";
            this.TopPanel.RowCount = 2;
            this.TopPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.TopPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.TopPanel.Size = new System.Drawing.Size(466, 28);
            this.TopPanel.TabIndex = 122;
            // 
            // ListDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.CloseButton;
            this.ClientSize = new System.Drawing.Size(648, 456);
            this.Controls.Add(this.TopPanel);
            this.Controls.Add(this.BottomPanel);
            this.Controls.Add(listPanel);
            this.Controls.Add(this.CloseButton);
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ListDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Lista";
            this.Load += new System.EventHandler(this.ListForm_Load);
            listPanel.ResumeLayout(false);
            this.BottomPanel.ResumeLayout(false);
            this.TopPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
