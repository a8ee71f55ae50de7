namespace mm
{
    partial class TriangulationModifyDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button CloseButton;
        private System.Windows.Forms.Button OKButton;
        private mm.ToolButton Cut;
        private System.Windows.Forms.TableLayoutPanel PointsPanel;
        private System.Windows.Forms.TextBox Slope;
        private mm.ToolButton Fill;
        private System.Windows.Forms.Label SlopeLabel;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            this.PointsPanel = new System.Windows.Forms.TableLayoutPanel();
            this.Slope = new System.Windows.Forms.TextBox();
            this.Cut = new mm.ToolButton();
            this.SlopeLabel = new System.Windows.Forms.Label();
            this.Fill = new mm.ToolButton();
            this.CloseButton = new System.Windows.Forms.Button();
            this.OKButton = new System.Windows.Forms.Button();
            this.PointsPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // PointsPanel
            // 
            this.PointsPanel.ColumnCount = 4;
            this.PointsPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            this.PointsPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.PointsPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            this.PointsPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 14F));
            this.PointsPanel.Controls.Add(this.Slope, 2, 2);
            this.PointsPanel.Controls.Add(this.Cut, 0, 0);
            this.PointsPanel.Controls.Add(this.SlopeLabel, 0, 2);
            this.PointsPanel.Controls.Add(this.Fill, 2, 0);
            this.PointsPanel.Location = new System.Drawing.Point(16, 16);
            this.PointsPanel.Name = "PointsPanel";
            this.PointsPanel.RowCount = 4;
            this.PointsPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.PointsPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.PointsPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.PointsPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.PointsPanel.Size = new System.Drawing.Size(235, 63);
            this.PointsPanel.TabIndex = 30;
            // 
            // Slope
            // 
            this.Slope.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Slope.Location = new System.Drawing.Point(111, 29);
            this.Slope.Margin = new System.Windows.Forms.Padding(0);
            this.Slope.MinimumSize = new System.Drawing.Size(4, 21);
            this.Slope.Name = "Slope";
            this.Slope.Size = new System.Drawing.Size(110, 23);
            this.Slope.TabIndex = 32;
            this.Slope.WordWrap = false;
            this.Slope.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Value_KeyDown);
            this.Slope.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.Value_PreviewKeyDown);
            this.Slope.Validating += new System.ComponentModel.CancelEventHandler(this.Value_Validating);
            // 
            // Cut
            // 
            this.Cut.Appearance = System.Windows.Forms.Appearance.Button;
            this.Cut.AutoCheck = false;
            this.Cut.Dock = System.Windows.Forms.DockStyle.Left;
            this.Cut.FlatAppearance.BorderSize = 0;
            this.Cut.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
            this.Cut.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
            this.Cut.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(220)))), ((int)(((byte)(240)))));
            this.Cut.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Cut.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Cut.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.Cut.Location = new System.Drawing.Point(0, 0);
            this.Cut.Margin = new System.Windows.Forms.Padding(0);
            this.Cut.Name = "Cut";
            this.Cut.Size = new System.Drawing.Size(110, 23);
            this.Cut.TabIndex = 3;
            this.Cut.TabStop = false;
            this.Cut.Text = "      Kaivuu";
            this.Cut.Click += new System.EventHandler(this.ModifyButtons_Click);
            // 
            // SlopeLabel
            // 
            this.SlopeLabel.AutoSize = true;
            this.SlopeLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SlopeLabel.ForeColor = System.Drawing.SystemColors.GrayText;
            this.SlopeLabel.Location = new System.Drawing.Point(0, 29);
            this.SlopeLabel.Margin = new System.Windows.Forms.Padding(0);
            this.SlopeLabel.Name = "SlopeLabel";
            this.SlopeLabel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.SlopeLabel.Size = new System.Drawing.Size(110, 23);
            this.SlopeLabel.TabIndex = 33;
            this.SlopeLabel.Text = "Luiskan kaltevuus";
            this.SlopeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // Fill
            // 
            this.Fill.Appearance = System.Windows.Forms.Appearance.Button;
            this.Fill.AutoCheck = false;
            this.Fill.Dock = System.Windows.Forms.DockStyle.Left;
            this.Fill.FlatAppearance.BorderSize = 0;
            this.Fill.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
            this.Fill.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
            this.Fill.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(220)))), ((int)(((byte)(240)))));
            this.Fill.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Fill.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Fill.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.Fill.Location = new System.Drawing.Point(111, 0);
            this.Fill.Margin = new System.Windows.Forms.Padding(0);
            this.Fill.Name = "Fill";
            this.Fill.Size = new System.Drawing.Size(110, 23);
            this.Fill.TabIndex = 27;
            this.Fill.TabStop = false;
            this.Fill.Text = "      Täyttö";
            this.Fill.Click += new System.EventHandler(this.ModifyButtons_Click);
            // 
            // CloseButton
            // 
            this.CloseButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CloseButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.CloseButton.Location = new System.Drawing.Point(160, 84);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new System.Drawing.Size(78, 25);
            this.CloseButton.TabIndex = 1;
            this.CloseButton.Text = "&Peruuta";
            this.CloseButton.UseVisualStyleBackColor = true;
            // 
            // OKButton
            // 
            this.OKButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.OKButton.Location = new System.Drawing.Point(76, 84);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(78, 25);
            this.OKButton.TabIndex = 0;
            this.OKButton.Text = "OK";
            this.OKButton.UseVisualStyleBackColor = true;
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // TriangulationModifyDialog
            // 
            this.AcceptButton = this.OKButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.CloseButton;
            this.ClientSize = new System.Drawing.Size(254, 124);
            this.Controls.Add(this.PointsPanel);
            this.Controls.Add(this.CloseButton);
            this.Controls.Add(this.OKButton);
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TriangulationModifyDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Kaivuu / täyttö";
            this.PointsPanel.ResumeLayout(false);
            this.PointsPanel.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
