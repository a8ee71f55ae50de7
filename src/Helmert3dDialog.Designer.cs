using System;
using System.ComponentModel;
using System.Drawing;
using System.Web;
using System.Windows.Forms;
using VectorDraw.Actions;
using VectorDraw.Geometry;
using VectorDraw.Professional.ActionUtilities;
using VectorDraw.Professional.Control;
using VectorDraw.Professional.ConstantCollection;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Serialize;

namespace mm
{
	internal partial class Helmert3dDialog : Form
	{
		/// <summary>
		/// Pairs 4 and 5 start disabled; OK has no DialogResult, so closing is left to
		/// OKButton_Click.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Helmert3dDialog));
			this.E1 = new System.Windows.Forms.TextBox();
			this.A1N = new System.Windows.Forms.TextBox();
			this.B1E = new System.Windows.Forms.TextBox();
			this.A1E = new System.Windows.Forms.TextBox();
			this.B1N = new System.Windows.Forms.TextBox();
			this.A2N = new System.Windows.Forms.TextBox();
			this.B2E = new System.Windows.Forms.TextBox();
			this.A2E = new System.Windows.Forms.TextBox();
			this.B2N = new System.Windows.Forms.TextBox();
			this.CloseButton = new System.Windows.Forms.Button();
			this.OKButton = new System.Windows.Forms.Button();
			this.A1NLabel = new System.Windows.Forms.Label();
			this.A1Label = new System.Windows.Forms.Label();
			this.A1ELabel = new System.Windows.Forms.Label();
			this.A2ELabel = new System.Windows.Forms.Label();
			this.A2Label = new System.Windows.Forms.Label();
			this.B1NLabel = new System.Windows.Forms.Label();
			this.B1ELabel = new System.Windows.Forms.Label();
			this.B2NLabel = new System.Windows.Forms.Label();
			this.B1Label = new System.Windows.Forms.Label();
			this.B2ELabel = new System.Windows.Forms.Label();
			this.B2Label = new System.Windows.Forms.Label();
			this.Tooltip = new System.Windows.Forms.ToolTip(this.components);
			this.E1Label = new System.Windows.Forms.Label();
			this.A2NLabel = new System.Windows.Forms.Label();
			this.HelmertPanel = new System.Windows.Forms.TableLayoutPanel();
			this.B2Z = new System.Windows.Forms.TextBox();
			this.A1Z = new System.Windows.Forms.TextBox();
			this.B1Z = new System.Windows.Forms.TextBox();
			this.B1ZLabel = new System.Windows.Forms.Label();
			this.B2ZLabel = new System.Windows.Forms.Label();
			this.A1ZLabel = new System.Windows.Forms.Label();
			this.A2ZLabel = new System.Windows.Forms.Label();
			this.A2Z = new System.Windows.Forms.TextBox();
			this.A3Label = new System.Windows.Forms.Label();
			this.A3NLabel = new System.Windows.Forms.Label();
			this.A3ELabel = new System.Windows.Forms.Label();
			this.A3ZLabel = new System.Windows.Forms.Label();
			this.A3N = new System.Windows.Forms.TextBox();
			this.A3E = new System.Windows.Forms.TextBox();
			this.A3Z = new System.Windows.Forms.TextBox();
			this.B3Label = new System.Windows.Forms.Label();
			this.B3NLabel = new System.Windows.Forms.Label();
			this.B3ELabel = new System.Windows.Forms.Label();
			this.B3ZLabel = new System.Windows.Forms.Label();
			this.B3N = new System.Windows.Forms.TextBox();
			this.B3E = new System.Windows.Forms.TextBox();
			this.B3Z = new System.Windows.Forms.TextBox();
			this.A4Label = new System.Windows.Forms.Label();
			this.A4NLabel = new System.Windows.Forms.Label();
			this.A4ELabel = new System.Windows.Forms.Label();
			this.A4ZLabel = new System.Windows.Forms.Label();
			this.A4N = new System.Windows.Forms.TextBox();
			this.A4E = new System.Windows.Forms.TextBox();
			this.A4Z = new System.Windows.Forms.TextBox();
			this.B4Label = new System.Windows.Forms.Label();
			this.B4NLabel = new System.Windows.Forms.Label();
			this.B4ELabel = new System.Windows.Forms.Label();
			this.B4ZLabel = new System.Windows.Forms.Label();
			this.B4N = new System.Windows.Forms.TextBox();
			this.B4E = new System.Windows.Forms.TextBox();
			this.B4Z = new System.Windows.Forms.TextBox();
			this.E2Label = new System.Windows.Forms.Label();
			this.E3Label = new System.Windows.Forms.Label();
			this.E4Label = new System.Windows.Forms.Label();
			this.E2 = new System.Windows.Forms.TextBox();
			this.E3 = new System.Windows.Forms.TextBox();
			this.E4 = new System.Windows.Forms.TextBox();
			this.A5Label = new System.Windows.Forms.Label();
			this.B5Label = new System.Windows.Forms.Label();
			this.A5NLabel = new System.Windows.Forms.Label();
			this.A5ELabel = new System.Windows.Forms.Label();
			this.A5ZLabel = new System.Windows.Forms.Label();
			this.B5NLabel = new System.Windows.Forms.Label();
			this.B5ELabel = new System.Windows.Forms.Label();
			this.B5ZLabel = new System.Windows.Forms.Label();
			this.A5N = new System.Windows.Forms.TextBox();
			this.A5E = new System.Windows.Forms.TextBox();
			this.A5Z = new System.Windows.Forms.TextBox();
			this.B5N = new System.Windows.Forms.TextBox();
			this.B5E = new System.Windows.Forms.TextBox();
			this.B5Z = new System.Windows.Forms.TextBox();
			this.E5Label = new System.Windows.Forms.Label();
			this.E5 = new System.Windows.Forms.TextBox();
			this.BottomPanel = new System.Windows.Forms.TableLayoutPanel();
			this.SavePanel = new System.Windows.Forms.TableLayoutPanel();
			this.ScaleFactor = new System.Windows.Forms.TextBox();
			this.ScaleFactorLabel = new System.Windows.Forms.Label();
			this.Export = new ToolButton();
			this.Import = new ToolButton();
			this.SaveList = new TextComboBox();
			this.Save = new ToolButton();
			this.Delete = new ToolButton();
			this.FromCoordinateSystem = new ToolButton();
			this.ZeroHeights = new ToolButton();
			this.Clear = new ToolButton();
			this.Revert = new ToolButton();
			this.Show4 = new ToolButton();
			this.A1Pick = new ToolButton();
			this.A2Pick = new ToolButton();
			this.A3Pick = new ToolButton();
			this.A4Pick = new ToolButton();
			this.A5Pick = new ToolButton();
			this.Show5 = new ToolButton();
			this.HelmertPanel.SuspendLayout();
			this.BottomPanel.SuspendLayout();
			this.SavePanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// E1
			// 
			this.E1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.E1.Location = new System.Drawing.Point(40, 194);
			this.E1.Margin = new System.Windows.Forms.Padding(0);
			this.E1.MinimumSize = new System.Drawing.Size(4, 21);
			this.E1.Name = "E1";
			this.E1.ReadOnly = true;
			this.E1.Size = new System.Drawing.Size(99, 23);
			this.E1.TabIndex = 50;
			this.E1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.E1.WordWrap = false;
			// 
			// A1N
			// 
			this.A1N.Dock = System.Windows.Forms.DockStyle.Fill;
			this.A1N.Location = new System.Drawing.Point(40, 28);
			this.A1N.Margin = new System.Windows.Forms.Padding(0);
			this.A1N.MinimumSize = new System.Drawing.Size(4, 21);
			this.A1N.Name = "A1N";
			this.A1N.Size = new System.Drawing.Size(99, 23);
			this.A1N.TabIndex = 4;
			this.A1N.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.A1N.WordWrap = false;
			this.A1N.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Value_KeyDown);
			this.A1N.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.Value_PreviewKeyDown);
			this.A1N.Validating += new System.ComponentModel.CancelEventHandler(this.Value_Validating);
			// 
			// B1E
			// 
			this.B1E.Dock = System.Windows.Forms.DockStyle.Fill;
			this.B1E.Location = new System.Drawing.Point(40, 136);
			this.B1E.Margin = new System.Windows.Forms.Padding(0);
			this.B1E.MinimumSize = new System.Drawing.Size(4, 21);
			this.B1E.Name = "B1E";
			this.B1E.Size = new System.Drawing.Size(99, 23);
			this.B1E.TabIndex = 31;
			this.B1E.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.B1E.WordWrap = false;
			this.B1E.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Value_KeyDown);
			this.B1E.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.Value_PreviewKeyDown);
			this.B1E.Validating += new System.ComponentModel.CancelEventHandler(this.Value_Validating);
			// 
			// A1E
			// 
			this.A1E.Dock = System.Windows.Forms.DockStyle.Fill;
			this.A1E.Location = new System.Drawing.Point(40, 53);
			this.A1E.Margin = new System.Windows.Forms.Padding(0);
			this.A1E.MinimumSize = new System.Drawing.Size(4, 21);
			this.A1E.Name = "A1E";
			this.A1E.Size = new System.Drawing.Size(99, 23);
			this.A1E.TabIndex = 5;
			this.A1E.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.A1E.WordWrap = false;
			this.A1E.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Value_KeyDown);
			this.A1E.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.Value_PreviewKeyDown);
			this.A1E.Validating += new System.ComponentModel.CancelEventHandler(this.Value_Validating);
			// 
			// B1N
			// 
			this.B1N.Dock = System.Windows.Forms.DockStyle.Fill;
			this.B1N.Location = new System.Drawing.Point(40, 111);
			this.B1N.Margin = new System.Windows.Forms.Padding(0);
			this.B1N.MinimumSize = new System.Drawing.Size(4, 21);
			this.B1N.Name = "B1N";
			this.B1N.Size = new System.Drawing.Size(99, 23);
			this.B1N.TabIndex = 30;
			this.B1N.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.B1N.WordWrap = false;
			this.B1N.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Value_KeyDown);
			this.B1N.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.Value_PreviewKeyDown);
			this.B1N.Validating += new System.ComponentModel.CancelEventHandler(this.Value_Validating);
			// 
			// A2N
			// 
			this.A2N.Dock = System.Windows.Forms.DockStyle.Fill;
			this.A2N.Location = new System.Drawing.Point(189, 28);
			this.A2N.Margin = new System.Windows.Forms.Padding(0);
			this.A2N.MinimumSize = new System.Drawing.Size(4, 21);
			this.A2N.Name = "A2N";
			this.A2N.Size = new System.Drawing.Size(99, 23);
			this.A2N.TabIndex = 7;
			this.A2N.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.A2N.WordWrap = false;
			this.A2N.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Value_KeyDown);
			this.A2N.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.Value_PreviewKeyDown);
			this.A2N.Validating += new System.ComponentModel.CancelEventHandler(this.Value_Validating);
			// 
			// B2E
			// 
			this.B2E.Dock = System.Windows.Forms.DockStyle.Fill;
			this.B2E.Location = new System.Drawing.Point(189, 136);
			this.B2E.Margin = new System.Windows.Forms.Padding(0);
			this.B2E.MinimumSize = new System.Drawing.Size(4, 21);
			this.B2E.Name = "B2E";
			this.B2E.Size = new System.Drawing.Size(99, 23);
			this.B2E.TabIndex = 34;
			this.B2E.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.B2E.WordWrap = false;
			this.B2E.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Value_KeyDown);
			this.B2E.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.Value_PreviewKeyDown);
			this.B2E.Validating += new System.ComponentModel.CancelEventHandler(this.Value_Validating);
			// 
			// A2E
			// 
			this.A2E.Dock = System.Windows.Forms.DockStyle.Fill;
			this.A2E.Location = new System.Drawing.Point(189, 53);
			this.A2E.Margin = new System.Windows.Forms.Padding(0);
			this.A2E.MinimumSize = new System.Drawing.Size(4, 21);
			this.A2E.Name = "A2E";
			this.A2E.Size = new System.Drawing.Size(99, 23);
			this.A2E.TabIndex = 8;
			this.A2E.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.A2E.WordWrap = false;
			this.A2E.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Value_KeyDown);
			this.A2E.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.Value_PreviewKeyDown);
			this.A2E.Validating += new System.ComponentModel.CancelEventHandler(this.Value_Validating);
			// 
			// B2N
			// 
			this.B2N.Dock = System.Windows.Forms.DockStyle.Fill;
			this.B2N.Location = new System.Drawing.Point(189, 111);
			this.B2N.Margin = new System.Windows.Forms.Padding(0);
			this.B2N.MinimumSize = new System.Drawing.Size(4, 21);
			this.B2N.Name = "B2N";
			this.B2N.Size = new System.Drawing.Size(99, 23);
			this.B2N.TabIndex = 33;
			this.B2N.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.B2N.WordWrap = false;
			this.B2N.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Value_KeyDown);
			this.B2N.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.Value_PreviewKeyDown);
			this.B2N.Validating += new System.ComponentModel.CancelEventHandler(this.Value_Validating);
			// 
			// CloseButton
			// 
			this.CloseButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CloseButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.CloseButton.Location = new System.Drawing.Point(674, 311);
			this.CloseButton.Name = "CloseButton";
			this.CloseButton.Size = new System.Drawing.Size(78, 25);
			this.CloseButton.TabIndex = 1;
			this.CloseButton.Text = "&Peruuta";
			this.CloseButton.UseVisualStyleBackColor = true;
			// 
			// OKButton
			// 
			this.OKButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.OKButton.Location = new System.Drawing.Point(590, 311);
			this.OKButton.Name = "OKButton";
			this.OKButton.Size = new System.Drawing.Size(78, 25);
			this.OKButton.TabIndex = 0;
			this.OKButton.Text = "OK";
			this.OKButton.UseVisualStyleBackColor = true;
			this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
			// 
			// A1NLabel
			// 
			this.A1NLabel.AutoSize = true;
			this.A1NLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.A1NLabel.ForeColor = System.Drawing.SystemColors.GrayText;
			this.A1NLabel.Location = new System.Drawing.Point(24, 28);
			this.A1NLabel.Margin = new System.Windows.Forms.Padding(0);
			this.A1NLabel.Name = "A1NLabel";
			this.A1NLabel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
			this.A1NLabel.Size = new System.Drawing.Size(16, 23);
			this.A1NLabel.TabIndex = 4;
			this.A1NLabel.Text = "N";
			this.A1NLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// A1Label
			// 
			this.A1Label.AutoSize = true;
			this.A1Label.Dock = System.Windows.Forms.DockStyle.Fill;
			this.A1Label.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.A1Label.ForeColor = System.Drawing.SystemColors.GrayText;
			this.A1Label.Location = new System.Drawing.Point(0, 28);
			this.A1Label.Margin = new System.Windows.Forms.Padding(0);
			this.A1Label.Name = "A1Label";
			this.A1Label.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
			this.A1Label.Size = new System.Drawing.Size(24, 23);
			this.A1Label.TabIndex = 4;
			this.A1Label.Text = "A1";
			this.A1Label.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// A1ELabel
			// 
			this.A1ELabel.AutoSize = true;
			this.A1ELabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.A1ELabel.ForeColor = System.Drawing.SystemColors.GrayText;
			this.A1ELabel.Location = new System.Drawing.Point(24, 53);
			this.A1ELabel.Margin = new System.Windows.Forms.Padding(0);
			this.A1ELabel.Name = "A1ELabel";
			this.A1ELabel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
			this.A1ELabel.Size = new System.Drawing.Size(16, 23);
			this.A1ELabel.TabIndex = 4;
			this.A1ELabel.Text = "E";
			this.A1ELabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// A2ELabel
			// 
			this.A2ELabel.AutoSize = true;
			this.A2ELabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.A2ELabel.ForeColor = System.Drawing.SystemColors.GrayText;
			this.A2ELabel.Location = new System.Drawing.Point(173, 53);
			this.A2ELabel.Margin = new System.Windows.Forms.Padding(0);
			this.A2ELabel.Name = "A2ELabel";
			this.A2ELabel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
			this.A2ELabel.Size = new System.Drawing.Size(16, 23);
			this.A2ELabel.TabIndex = 4;
			this.A2ELabel.Text = "E";
			this.A2ELabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// A2Label
			// 
			this.A2Label.AutoSize = true;
			this.A2Label.Dock = System.Windows.Forms.DockStyle.Fill;
			this.A2Label.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.A2Label.ForeColor = System.Drawing.SystemColors.GrayText;
			this.A2Label.Location = new System.Drawing.Point(149, 28);
			this.A2Label.Margin = new System.Windows.Forms.Padding(0);
			this.A2Label.Name = "A2Label";
			this.A2Label.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
			this.A2Label.Size = new System.Drawing.Size(24, 23);
			this.A2Label.TabIndex = 4;
			this.A2Label.Text = "A2";
			this.A2Label.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// B1NLabel
			// 
			this.B1NLabel.AutoSize = true;
			this.B1NLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.B1NLabel.ForeColor = System.Drawing.SystemColors.GrayText;
			this.B1NLabel.Location = new System.Drawing.Point(24, 111);
			this.B1NLabel.Margin = new System.Windows.Forms.Padding(0);
			this.B1NLabel.Name = "B1NLabel";
			this.B1NLabel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
			this.B1NLabel.Size = new System.Drawing.Size(16, 23);
			this.B1NLabel.TabIndex = 4;
			this.B1NLabel.Text = "N";
			this.B1NLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// B1ELabel
			// 
			this.B1ELabel.AutoSize = true;
			this.B1ELabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.B1ELabel.ForeColor = System.Drawing.SystemColors.GrayText;
			this.B1ELabel.Location = new System.Drawing.Point(24, 136);
			this.B1ELabel.Margin = new System.Windows.Forms.Padding(0);
			this.B1ELabel.Name = "B1ELabel";
			this.B1ELabel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
			this.B1ELabel.Size = new System.Drawing.Size(16, 23);
			this.B1ELabel.TabIndex = 4;
			this.B1ELabel.Text = "E";
			this.B1ELabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// B2NLabel
			// 
			this.B2NLabel.AutoSize = true;
			this.B2NLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.B2NLabel.ForeColor = System.Drawing.SystemColors.GrayText;
			this.B2NLabel.Location = new System.Drawing.Point(173, 111);
			this.B2NLabel.Margin = new System.Windows.Forms.Padding(0);
			this.B2NLabel.Name = "B2NLabel";
			this.B2NLabel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
			this.B2NLabel.Size = new System.Drawing.Size(16, 23);
			this.B2NLabel.TabIndex = 4;
			this.B2NLabel.Text = "N";
			this.B2NLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// B1Label
			// 
			this.B1Label.AutoSize = true;
			this.B1Label.Dock = System.Windows.Forms.DockStyle.Fill;
			this.B1Label.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.B1Label.ForeColor = System.Drawing.SystemColors.GrayText;
			this.B1Label.Location = new System.Drawing.Point(0, 111);
			this.B1Label.Margin = new System.Windows.Forms.Padding(0);
			this.B1Label.Name = "B1Label";
			this.B1Label.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
			this.B1Label.Size = new System.Drawing.Size(24, 23);
			this.B1Label.TabIndex = 4;
			this.B1Label.Text = "B1";
			this.B1Label.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// B2ELabel
			// 
			this.B2ELabel.AutoSize = true;
			this.B2ELabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.B2ELabel.ForeColor = System.Drawing.SystemColors.GrayText;
			this.B2ELabel.Location = new System.Drawing.Point(173, 136);
			this.B2ELabel.Margin = new System.Windows.Forms.Padding(0);
			this.B2ELabel.Name = "B2ELabel";
			this.B2ELabel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
			this.B2ELabel.Size = new System.Drawing.Size(16, 23);
			this.B2ELabel.TabIndex = 4;
			this.B2ELabel.Text = "E";
			this.B2ELabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// B2Label
			// 
			this.B2Label.AutoSize = true;
			this.B2Label.Dock = System.Windows.Forms.DockStyle.Fill;
			this.B2Label.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.B2Label.ForeColor = System.Drawing.SystemColors.GrayText;
			this.B2Label.Location = new System.Drawing.Point(149, 111);
			this.B2Label.Margin = new System.Windows.Forms.Padding(0);
			this.B2Label.Name = "B2Label";
			this.B2Label.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
			this.B2Label.Size = new System.Drawing.Size(24, 23);
			this.B2Label.TabIndex = 4;
			this.B2Label.Text = "B2";
			this.B2Label.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// E1Label
			// 
			this.E1Label.AutoSize = true;
			this.HelmertPanel.SetColumnSpan(this.E1Label, 2);
			this.E1Label.Dock = System.Windows.Forms.DockStyle.Fill;
			this.E1Label.ForeColor = System.Drawing.SystemColors.GrayText;
			this.E1Label.Location = new System.Drawing.Point(0, 194);
			this.E1Label.Margin = new System.Windows.Forms.Padding(0);
			this.E1Label.Name = "E1Label";
			this.E1Label.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
			this.E1Label.Size = new System.Drawing.Size(40, 23);
			this.E1Label.TabIndex = 4;
			this.E1Label.Text = "Virhe";
			this.E1Label.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// A2NLabel
			// 
			this.A2NLabel.AutoSize = true;
			this.A2NLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.A2NLabel.ForeColor = System.Drawing.SystemColors.GrayText;
			this.A2NLabel.Location = new System.Drawing.Point(173, 28);
			this.A2NLabel.Margin = new System.Windows.Forms.Padding(0);
			this.A2NLabel.Name = "A2NLabel";
			this.A2NLabel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
			this.A2NLabel.Size = new System.Drawing.Size(16, 23);
			this.A2NLabel.TabIndex = 4;
			this.A2NLabel.Text = "N";
			this.A2NLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// HelmertPanel
			// 
			this.HelmertPanel.ColumnCount = 20;
			this.HelmertPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 24F));
			this.HelmertPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 16F));
			this.HelmertPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 99F));
			this.HelmertPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
			this.HelmertPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 24F));
			this.HelmertPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 16F));
			this.HelmertPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 99F));
			this.HelmertPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
			this.HelmertPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 24F));
			this.HelmertPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 16F));
			this.HelmertPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 99F));
			this.HelmertPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
			this.HelmertPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 24F));
			this.HelmertPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 16F));
			this.HelmertPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 99F));
			this.HelmertPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
			this.HelmertPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 24F));
			this.HelmertPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 16F));
			this.HelmertPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 99F));
			this.HelmertPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 44F));
			this.HelmertPanel.Controls.Add(this.ScaleFactorLabel, 2, 16);
			this.HelmertPanel.Controls.Add(this.Show4, 14, 0);
			this.HelmertPanel.Controls.Add(this.ScaleFactor, 6, 16);
			this.HelmertPanel.Controls.Add(this.B2Z, 6, 12);
			this.HelmertPanel.Controls.Add(this.A1Z, 2, 6);
			this.HelmertPanel.Controls.Add(this.B1Z, 2, 12);
			this.HelmertPanel.Controls.Add(this.B1E, 2, 10);
			this.HelmertPanel.Controls.Add(this.B1N, 2, 8);
			this.HelmertPanel.Controls.Add(this.B1ZLabel, 1, 12);
			this.HelmertPanel.Controls.Add(this.E1, 2, 14);
			this.HelmertPanel.Controls.Add(this.B1ELabel, 1, 10);
			this.HelmertPanel.Controls.Add(this.B1NLabel, 1, 8);
			this.HelmertPanel.Controls.Add(this.B1Label, 0, 8);
			this.HelmertPanel.Controls.Add(this.B2ZLabel, 5, 12);
			this.HelmertPanel.Controls.Add(this.A1ZLabel, 1, 6);
			this.HelmertPanel.Controls.Add(this.A1Label, 0, 2);
			this.HelmertPanel.Controls.Add(this.A1NLabel, 1, 2);
			this.HelmertPanel.Controls.Add(this.A1N, 2, 2);
			this.HelmertPanel.Controls.Add(this.B2Label, 4, 8);
			this.HelmertPanel.Controls.Add(this.B2ELabel, 5, 10);
			this.HelmertPanel.Controls.Add(this.A1Pick, 0, 4);
			this.HelmertPanel.Controls.Add(this.A1ELabel, 1, 4);
			this.HelmertPanel.Controls.Add(this.B2E, 6, 10);
			this.HelmertPanel.Controls.Add(this.A1E, 2, 4);
			this.HelmertPanel.Controls.Add(this.B2NLabel, 5, 8);
			this.HelmertPanel.Controls.Add(this.B2N, 6, 8);
			this.HelmertPanel.Controls.Add(this.A2Label, 4, 2);
			this.HelmertPanel.Controls.Add(this.A2NLabel, 5, 2);
			this.HelmertPanel.Controls.Add(this.A2ELabel, 5, 4);
			this.HelmertPanel.Controls.Add(this.A2ZLabel, 5, 6);
			this.HelmertPanel.Controls.Add(this.A2Pick, 4, 4);
			this.HelmertPanel.Controls.Add(this.A2N, 6, 2);
			this.HelmertPanel.Controls.Add(this.A2E, 6, 4);
			this.HelmertPanel.Controls.Add(this.A2Z, 6, 6);
			this.HelmertPanel.Controls.Add(this.A3Label, 8, 2);
			this.HelmertPanel.Controls.Add(this.A3NLabel, 9, 2);
			this.HelmertPanel.Controls.Add(this.A3Pick, 8, 4);
			this.HelmertPanel.Controls.Add(this.A3ELabel, 9, 4);
			this.HelmertPanel.Controls.Add(this.A3ZLabel, 9, 6);
			this.HelmertPanel.Controls.Add(this.A3N, 10, 2);
			this.HelmertPanel.Controls.Add(this.A3E, 10, 4);
			this.HelmertPanel.Controls.Add(this.A3Z, 10, 6);
			this.HelmertPanel.Controls.Add(this.B3Label, 8, 8);
			this.HelmertPanel.Controls.Add(this.B3NLabel, 9, 8);
			this.HelmertPanel.Controls.Add(this.B3ELabel, 9, 10);
			this.HelmertPanel.Controls.Add(this.B3ZLabel, 9, 12);
			this.HelmertPanel.Controls.Add(this.B3N, 10, 8);
			this.HelmertPanel.Controls.Add(this.B3E, 10, 10);
			this.HelmertPanel.Controls.Add(this.B3Z, 10, 12);
			this.HelmertPanel.Controls.Add(this.A4Label, 12, 2);
			this.HelmertPanel.Controls.Add(this.A4NLabel, 13, 2);
			this.HelmertPanel.Controls.Add(this.A4ELabel, 13, 4);
			this.HelmertPanel.Controls.Add(this.A4ZLabel, 13, 6);
			this.HelmertPanel.Controls.Add(this.A4N, 14, 2);
			this.HelmertPanel.Controls.Add(this.A4E, 14, 4);
			this.HelmertPanel.Controls.Add(this.A4Z, 14, 6);
			this.HelmertPanel.Controls.Add(this.B4Label, 12, 8);
			this.HelmertPanel.Controls.Add(this.B4NLabel, 13, 8);
			this.HelmertPanel.Controls.Add(this.B4ELabel, 13, 10);
			this.HelmertPanel.Controls.Add(this.B4ZLabel, 13, 12);
			this.HelmertPanel.Controls.Add(this.B4N, 14, 8);
			this.HelmertPanel.Controls.Add(this.B4E, 14, 10);
			this.HelmertPanel.Controls.Add(this.B4Z, 14, 12);
			this.HelmertPanel.Controls.Add(this.E1Label, 0, 14);
			this.HelmertPanel.Controls.Add(this.E2Label, 4, 14);
			this.HelmertPanel.Controls.Add(this.E3Label, 8, 14);
			this.HelmertPanel.Controls.Add(this.E4Label, 12, 14);
			this.HelmertPanel.Controls.Add(this.E2, 6, 14);
			this.HelmertPanel.Controls.Add(this.E3, 10, 14);
			this.HelmertPanel.Controls.Add(this.E4, 14, 14);
			this.HelmertPanel.Controls.Add(this.A4Pick, 12, 4);
			this.HelmertPanel.Controls.Add(this.A5Label, 16, 2);
			this.HelmertPanel.Controls.Add(this.B5Label, 16, 8);
			this.HelmertPanel.Controls.Add(this.A5Pick, 16, 4);
			this.HelmertPanel.Controls.Add(this.A5NLabel, 17, 2);
			this.HelmertPanel.Controls.Add(this.A5ELabel, 17, 4);
			this.HelmertPanel.Controls.Add(this.A5ZLabel, 17, 6);
			this.HelmertPanel.Controls.Add(this.B5NLabel, 17, 8);
			this.HelmertPanel.Controls.Add(this.B5ELabel, 17, 10);
			this.HelmertPanel.Controls.Add(this.B5ZLabel, 17, 12);
			this.HelmertPanel.Controls.Add(this.A5N, 18, 2);
			this.HelmertPanel.Controls.Add(this.A5E, 18, 4);
			this.HelmertPanel.Controls.Add(this.A5Z, 18, 6);
			this.HelmertPanel.Controls.Add(this.B5N, 18, 8);
			this.HelmertPanel.Controls.Add(this.B5E, 18, 10);
			this.HelmertPanel.Controls.Add(this.B5Z, 18, 12);
			this.HelmertPanel.Controls.Add(this.E5Label, 16, 14);
			this.HelmertPanel.Controls.Add(this.E5, 18, 14);
			this.HelmertPanel.Controls.Add(this.Show5, 18, 0);
			this.HelmertPanel.Location = new System.Drawing.Point(16, 46);
			this.HelmertPanel.Margin = new System.Windows.Forms.Padding(22);
			this.HelmertPanel.Name = "HelmertPanel";
			this.HelmertPanel.RowCount = 18;
			this.HelmertPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
			this.HelmertPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
			this.HelmertPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
			this.HelmertPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 2F));
			this.HelmertPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
			this.HelmertPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 2F));
			this.HelmertPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
			this.HelmertPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
			this.HelmertPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
			this.HelmertPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 2F));
			this.HelmertPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
			this.HelmertPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 2F));
			this.HelmertPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
			this.HelmertPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
			this.HelmertPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
			this.HelmertPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
			this.HelmertPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
			this.HelmertPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
			this.HelmertPanel.Size = new System.Drawing.Size(743, 260);
			this.HelmertPanel.TabIndex = 14;
			// 
			// B2Z
			// 
			this.B2Z.Dock = System.Windows.Forms.DockStyle.Fill;
			this.B2Z.Location = new System.Drawing.Point(189, 161);
			this.B2Z.Margin = new System.Windows.Forms.Padding(0);
			this.B2Z.MinimumSize = new System.Drawing.Size(4, 21);
			this.B2Z.Name = "B2Z";
			this.B2Z.Size = new System.Drawing.Size(99, 23);
			this.B2Z.TabIndex = 35;
			this.B2Z.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.B2Z.WordWrap = false;
			this.B2Z.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Value_KeyDown);
			this.B2Z.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.Value_PreviewKeyDown);
			this.B2Z.Validating += new System.ComponentModel.CancelEventHandler(this.Value_Validating);
			// 
			// A1Z
			// 
			this.A1Z.Dock = System.Windows.Forms.DockStyle.Fill;
			this.A1Z.Location = new System.Drawing.Point(40, 78);
			this.A1Z.Margin = new System.Windows.Forms.Padding(0);
			this.A1Z.MinimumSize = new System.Drawing.Size(4, 21);
			this.A1Z.Name = "A1Z";
			this.A1Z.Size = new System.Drawing.Size(99, 23);
			this.A1Z.TabIndex = 6;
			this.A1Z.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.A1Z.WordWrap = false;
			this.A1Z.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Value_KeyDown);
			this.A1Z.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.Value_PreviewKeyDown);
			this.A1Z.Validating += new System.ComponentModel.CancelEventHandler(this.Value_Validating);
			// 
			// B1Z
			// 
			this.B1Z.Dock = System.Windows.Forms.DockStyle.Fill;
			this.B1Z.Location = new System.Drawing.Point(40, 161);
			this.B1Z.Margin = new System.Windows.Forms.Padding(0);
			this.B1Z.MinimumSize = new System.Drawing.Size(4, 21);
			this.B1Z.Name = "B1Z";
			this.B1Z.Size = new System.Drawing.Size(99, 23);
			this.B1Z.TabIndex = 32;
			this.B1Z.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.B1Z.WordWrap = false;
			this.B1Z.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Value_KeyDown);
			this.B1Z.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.Value_PreviewKeyDown);
			this.B1Z.Validating += new System.ComponentModel.CancelEventHandler(this.Value_Validating);
			// 
			// B1ZLabel
			// 
			this.B1ZLabel.AutoSize = true;
			this.B1ZLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.B1ZLabel.ForeColor = System.Drawing.SystemColors.GrayText;
			this.B1ZLabel.Location = new System.Drawing.Point(24, 161);
			this.B1ZLabel.Margin = new System.Windows.Forms.Padding(0);
			this.B1ZLabel.Name = "B1ZLabel";
			this.B1ZLabel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
			this.B1ZLabel.Size = new System.Drawing.Size(16, 23);
			this.B1ZLabel.TabIndex = 17;
			this.B1ZLabel.Text = "Z";
			this.B1ZLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// B2ZLabel
			// 
			this.B2ZLabel.AutoSize = true;
			this.B2ZLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.B2ZLabel.ForeColor = System.Drawing.SystemColors.GrayText;
			this.B2ZLabel.Location = new System.Drawing.Point(173, 161);
			this.B2ZLabel.Margin = new System.Windows.Forms.Padding(0);
			this.B2ZLabel.Name = "B2ZLabel";
			this.B2ZLabel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
			this.B2ZLabel.Size = new System.Drawing.Size(16, 23);
			this.B2ZLabel.TabIndex = 17;
			this.B2ZLabel.Text = "Z";
			this.B2ZLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// A1ZLabel
			// 
			this.A1ZLabel.AutoSize = true;
			this.A1ZLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.A1ZLabel.ForeColor = System.Drawing.SystemColors.GrayText;
			this.A1ZLabel.Location = new System.Drawing.Point(24, 78);
			this.A1ZLabel.Margin = new System.Windows.Forms.Padding(0);
			this.A1ZLabel.Name = "A1ZLabel";
			this.A1ZLabel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
			this.A1ZLabel.Size = new System.Drawing.Size(16, 23);
			this.A1ZLabel.TabIndex = 17;
			this.A1ZLabel.Text = "Z";
			this.A1ZLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// A2ZLabel
			// 
			this.A2ZLabel.AutoSize = true;
			this.A2ZLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.A2ZLabel.ForeColor = System.Drawing.SystemColors.GrayText;
			this.A2ZLabel.Location = new System.Drawing.Point(173, 78);
			this.A2ZLabel.Margin = new System.Windows.Forms.Padding(0);
			this.A2ZLabel.Name = "A2ZLabel";
			this.A2ZLabel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
			this.A2ZLabel.Size = new System.Drawing.Size(16, 23);
			this.A2ZLabel.TabIndex = 17;
			this.A2ZLabel.Text = "Z";
			this.A2ZLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// A2Z
			// 
			this.A2Z.Dock = System.Windows.Forms.DockStyle.Fill;
			this.A2Z.Location = new System.Drawing.Point(189, 78);
			this.A2Z.Margin = new System.Windows.Forms.Padding(0);
			this.A2Z.MinimumSize = new System.Drawing.Size(4, 21);
			this.A2Z.Name = "A2Z";
			this.A2Z.Size = new System.Drawing.Size(99, 23);
			this.A2Z.TabIndex = 9;
			this.A2Z.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.A2Z.WordWrap = false;
			this.A2Z.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Value_KeyDown);
			this.A2Z.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.Value_PreviewKeyDown);
			this.A2Z.Validating += new System.ComponentModel.CancelEventHandler(this.Value_Validating);
			// 
			// A3Label
			// 
			this.A3Label.AutoSize = true;
			this.A3Label.Dock = System.Windows.Forms.DockStyle.Fill;
			this.A3Label.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.A3Label.ForeColor = System.Drawing.SystemColors.GrayText;
			this.A3Label.Location = new System.Drawing.Point(298, 28);
			this.A3Label.Margin = new System.Windows.Forms.Padding(0);
			this.A3Label.Name = "A3Label";
			this.A3Label.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
			this.A3Label.Size = new System.Drawing.Size(24, 23);
			this.A3Label.TabIndex = 14;
			this.A3Label.Text = "A3";
			this.A3Label.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// A3NLabel
			// 
			this.A3NLabel.AutoSize = true;
			this.A3NLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.A3NLabel.ForeColor = System.Drawing.SystemColors.GrayText;
			this.A3NLabel.Location = new System.Drawing.Point(322, 28);
			this.A3NLabel.Margin = new System.Windows.Forms.Padding(0);
			this.A3NLabel.Name = "A3NLabel";
			this.A3NLabel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
			this.A3NLabel.Size = new System.Drawing.Size(16, 23);
			this.A3NLabel.TabIndex = 16;
			this.A3NLabel.Text = "N";
			this.A3NLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// A3ELabel
			// 
			this.A3ELabel.AutoSize = true;
			this.A3ELabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.A3ELabel.ForeColor = System.Drawing.SystemColors.GrayText;
			this.A3ELabel.Location = new System.Drawing.Point(322, 53);
			this.A3ELabel.Margin = new System.Windows.Forms.Padding(0);
			this.A3ELabel.Name = "A3ELabel";
			this.A3ELabel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
			this.A3ELabel.Size = new System.Drawing.Size(16, 23);
			this.A3ELabel.TabIndex = 17;
			this.A3ELabel.Text = "E";
			this.A3ELabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// A3ZLabel
			// 
			this.A3ZLabel.AutoSize = true;
			this.A3ZLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.A3ZLabel.ForeColor = System.Drawing.SystemColors.GrayText;
			this.A3ZLabel.Location = new System.Drawing.Point(322, 78);
			this.A3ZLabel.Margin = new System.Windows.Forms.Padding(0);
			this.A3ZLabel.Name = "A3ZLabel";
			this.A3ZLabel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
			this.A3ZLabel.Size = new System.Drawing.Size(16, 23);
			this.A3ZLabel.TabIndex = 17;
			this.A3ZLabel.Text = "Z";
			this.A3ZLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// A3N
			// 
			this.A3N.Dock = System.Windows.Forms.DockStyle.Fill;
			this.A3N.Location = new System.Drawing.Point(338, 28);
			this.A3N.Margin = new System.Windows.Forms.Padding(0);
			this.A3N.MinimumSize = new System.Drawing.Size(4, 21);
			this.A3N.Name = "A3N";
			this.A3N.Size = new System.Drawing.Size(99, 23);
			this.A3N.TabIndex = 10;
			this.A3N.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.A3N.WordWrap = false;
			this.A3N.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Value_KeyDown);
			this.A3N.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.Value_PreviewKeyDown);
			this.A3N.Validating += new System.ComponentModel.CancelEventHandler(this.Value_Validating);
			// 
			// A3E
			// 
			this.A3E.Dock = System.Windows.Forms.DockStyle.Fill;
			this.A3E.Location = new System.Drawing.Point(338, 53);
			this.A3E.Margin = new System.Windows.Forms.Padding(0);
			this.A3E.MinimumSize = new System.Drawing.Size(4, 21);
			this.A3E.Name = "A3E";
			this.A3E.Size = new System.Drawing.Size(99, 23);
			this.A3E.TabIndex = 11;
			this.A3E.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.A3E.WordWrap = false;
			this.A3E.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Value_KeyDown);
			this.A3E.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.Value_PreviewKeyDown);
			this.A3E.Validating += new System.ComponentModel.CancelEventHandler(this.Value_Validating);
			// 
			// A3Z
			// 
			this.A3Z.Dock = System.Windows.Forms.DockStyle.Fill;
			this.A3Z.Location = new System.Drawing.Point(338, 78);
			this.A3Z.Margin = new System.Windows.Forms.Padding(0);
			this.A3Z.MinimumSize = new System.Drawing.Size(4, 21);
			this.A3Z.Name = "A3Z";
			this.A3Z.Size = new System.Drawing.Size(99, 23);
			this.A3Z.TabIndex = 12;
			this.A3Z.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.A3Z.WordWrap = false;
			this.A3Z.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Value_KeyDown);
			this.A3Z.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.Value_PreviewKeyDown);
			this.A3Z.Validating += new System.ComponentModel.CancelEventHandler(this.Value_Validating);
			// 
			// B3Label
			// 
			this.B3Label.AutoSize = true;
			this.B3Label.Dock = System.Windows.Forms.DockStyle.Fill;
			this.B3Label.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.B3Label.ForeColor = System.Drawing.SystemColors.GrayText;
			this.B3Label.Location = new System.Drawing.Point(298, 111);
			this.B3Label.Margin = new System.Windows.Forms.Padding(0);
			this.B3Label.Name = "B3Label";
			this.B3Label.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
			this.B3Label.Size = new System.Drawing.Size(24, 23);
			this.B3Label.TabIndex = 16;
			this.B3Label.Text = "B3";
			this.B3Label.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// B3NLabel
			// 
			this.B3NLabel.AutoSize = true;
			this.B3NLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.B3NLabel.ForeColor = System.Drawing.SystemColors.GrayText;
			this.B3NLabel.Location = new System.Drawing.Point(322, 111);
			this.B3NLabel.Margin = new System.Windows.Forms.Padding(0);
			this.B3NLabel.Name = "B3NLabel";
			this.B3NLabel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
			this.B3NLabel.Size = new System.Drawing.Size(16, 23);
			this.B3NLabel.TabIndex = 17;
			this.B3NLabel.Text = "N";
			this.B3NLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// B3ELabel
			// 
			this.B3ELabel.AutoSize = true;
			this.B3ELabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.B3ELabel.ForeColor = System.Drawing.SystemColors.GrayText;
			this.B3ELabel.Location = new System.Drawing.Point(322, 136);
			this.B3ELabel.Margin = new System.Windows.Forms.Padding(0);
			this.B3ELabel.Name = "B3ELabel";
			this.B3ELabel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
			this.B3ELabel.Size = new System.Drawing.Size(16, 23);
			this.B3ELabel.TabIndex = 18;
			this.B3ELabel.Text = "E";
			this.B3ELabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// B3ZLabel
			// 
			this.B3ZLabel.AutoSize = true;
			this.B3ZLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.B3ZLabel.ForeColor = System.Drawing.SystemColors.GrayText;
			this.B3ZLabel.Location = new System.Drawing.Point(322, 161);
			this.B3ZLabel.Margin = new System.Windows.Forms.Padding(0);
			this.B3ZLabel.Name = "B3ZLabel";
			this.B3ZLabel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
			this.B3ZLabel.Size = new System.Drawing.Size(16, 23);
			this.B3ZLabel.TabIndex = 16;
			this.B3ZLabel.Text = "Z";
			this.B3ZLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// B3N
			// 
			this.B3N.Dock = System.Windows.Forms.DockStyle.Fill;
			this.B3N.Location = new System.Drawing.Point(338, 111);
			this.B3N.Margin = new System.Windows.Forms.Padding(0);
			this.B3N.MinimumSize = new System.Drawing.Size(4, 21);
			this.B3N.Name = "B3N";
			this.B3N.Size = new System.Drawing.Size(99, 23);
			this.B3N.TabIndex = 36;
			this.B3N.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.B3N.WordWrap = false;
			this.B3N.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Value_KeyDown);
			this.B3N.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.Value_PreviewKeyDown);
			this.B3N.Validating += new System.ComponentModel.CancelEventHandler(this.Value_Validating);
			// 
			// B3E
			// 
			this.B3E.Dock = System.Windows.Forms.DockStyle.Fill;
			this.B3E.Location = new System.Drawing.Point(338, 136);
			this.B3E.Margin = new System.Windows.Forms.Padding(0);
			this.B3E.MinimumSize = new System.Drawing.Size(4, 21);
			this.B3E.Name = "B3E";
			this.B3E.Size = new System.Drawing.Size(99, 23);
			this.B3E.TabIndex = 37;
			this.B3E.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.B3E.WordWrap = false;
			this.B3E.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Value_KeyDown);
			this.B3E.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.Value_PreviewKeyDown);
			this.B3E.Validating += new System.ComponentModel.CancelEventHandler(this.Value_Validating);
			// 
			// B3Z
			// 
			this.B3Z.Dock = System.Windows.Forms.DockStyle.Fill;
			this.B3Z.Location = new System.Drawing.Point(338, 161);
			this.B3Z.Margin = new System.Windows.Forms.Padding(0);
			this.B3Z.MinimumSize = new System.Drawing.Size(4, 21);
			this.B3Z.Name = "B3Z";
			this.B3Z.Size = new System.Drawing.Size(99, 23);
			this.B3Z.TabIndex = 37;
			this.B3Z.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.B3Z.WordWrap = false;
			this.B3Z.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Value_KeyDown);
			this.B3Z.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.Value_PreviewKeyDown);
			this.B3Z.Validating += new System.ComponentModel.CancelEventHandler(this.Value_Validating);
			// 
			// A4Label
			// 
			this.A4Label.AutoSize = true;
			this.A4Label.Dock = System.Windows.Forms.DockStyle.Fill;
			this.A4Label.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.A4Label.ForeColor = System.Drawing.SystemColors.GrayText;
			this.A4Label.Location = new System.Drawing.Point(447, 28);
			this.A4Label.Margin = new System.Windows.Forms.Padding(0);
			this.A4Label.Name = "A4Label";
			this.A4Label.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
			this.A4Label.Size = new System.Drawing.Size(24, 23);
			this.A4Label.TabIndex = 24;
			this.A4Label.Text = "A4";
			this.A4Label.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// A4NLabel
			// 
			this.A4NLabel.AutoSize = true;
			this.A4NLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.A4NLabel.ForeColor = System.Drawing.SystemColors.GrayText;
			this.A4NLabel.Location = new System.Drawing.Point(471, 28);
			this.A4NLabel.Margin = new System.Windows.Forms.Padding(0);
			this.A4NLabel.Name = "A4NLabel";
			this.A4NLabel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
			this.A4NLabel.Size = new System.Drawing.Size(16, 23);
			this.A4NLabel.TabIndex = 25;
			this.A4NLabel.Text = "N";
			this.A4NLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// A4ELabel
			// 
			this.A4ELabel.AutoSize = true;
			this.A4ELabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.A4ELabel.ForeColor = System.Drawing.SystemColors.GrayText;
			this.A4ELabel.Location = new System.Drawing.Point(471, 53);
			this.A4ELabel.Margin = new System.Windows.Forms.Padding(0);
			this.A4ELabel.Name = "A4ELabel";
			this.A4ELabel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
			this.A4ELabel.Size = new System.Drawing.Size(16, 23);
			this.A4ELabel.TabIndex = 26;
			this.A4ELabel.Text = "E";
			this.A4ELabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// A4ZLabel
			// 
			this.A4ZLabel.AutoSize = true;
			this.A4ZLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.A4ZLabel.ForeColor = System.Drawing.SystemColors.GrayText;
			this.A4ZLabel.Location = new System.Drawing.Point(471, 78);
			this.A4ZLabel.Margin = new System.Windows.Forms.Padding(0);
			this.A4ZLabel.Name = "A4ZLabel";
			this.A4ZLabel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
			this.A4ZLabel.Size = new System.Drawing.Size(16, 23);
			this.A4ZLabel.TabIndex = 27;
			this.A4ZLabel.Text = "Z";
			this.A4ZLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// A4N
			// 
			this.A4N.Dock = System.Windows.Forms.DockStyle.Fill;
			this.A4N.Enabled = false;
			this.A4N.Location = new System.Drawing.Point(487, 28);
			this.A4N.Margin = new System.Windows.Forms.Padding(0);
			this.A4N.MinimumSize = new System.Drawing.Size(4, 21);
			this.A4N.Name = "A4N";
			this.A4N.Size = new System.Drawing.Size(99, 23);
			this.A4N.TabIndex = 13;
			this.A4N.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.A4N.WordWrap = false;
			this.A4N.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Value_KeyDown);
			this.A4N.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.Value_PreviewKeyDown);
			this.A4N.Validating += new System.ComponentModel.CancelEventHandler(this.Value_Validating);
			// 
			// A4E
			// 
			this.A4E.Dock = System.Windows.Forms.DockStyle.Fill;
			this.A4E.Enabled = false;
			this.A4E.Location = new System.Drawing.Point(487, 53);
			this.A4E.Margin = new System.Windows.Forms.Padding(0);
			this.A4E.MinimumSize = new System.Drawing.Size(4, 21);
			this.A4E.Name = "A4E";
			this.A4E.Size = new System.Drawing.Size(99, 23);
			this.A4E.TabIndex = 14;
			this.A4E.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.A4E.WordWrap = false;
			this.A4E.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Value_KeyDown);
			this.A4E.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.Value_PreviewKeyDown);
			this.A4E.Validating += new System.ComponentModel.CancelEventHandler(this.Value_Validating);
			// 
			// A4Z
			// 
			this.A4Z.Dock = System.Windows.Forms.DockStyle.Fill;
			this.A4Z.Enabled = false;
			this.A4Z.Location = new System.Drawing.Point(487, 78);
			this.A4Z.Margin = new System.Windows.Forms.Padding(0);
			this.A4Z.MinimumSize = new System.Drawing.Size(4, 21);
			this.A4Z.Name = "A4Z";
			this.A4Z.Size = new System.Drawing.Size(99, 23);
			this.A4Z.TabIndex = 15;
			this.A4Z.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.A4Z.WordWrap = false;
			this.A4Z.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Value_KeyDown);
			this.A4Z.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.Value_PreviewKeyDown);
			this.A4Z.Validating += new System.ComponentModel.CancelEventHandler(this.Value_Validating);
			// 
			// B4Label
			// 
			this.B4Label.AutoSize = true;
			this.B4Label.Dock = System.Windows.Forms.DockStyle.Fill;
			this.B4Label.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.B4Label.ForeColor = System.Drawing.SystemColors.GrayText;
			this.B4Label.Location = new System.Drawing.Point(447, 111);
			this.B4Label.Margin = new System.Windows.Forms.Padding(0);
			this.B4Label.Name = "B4Label";
			this.B4Label.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
			this.B4Label.Size = new System.Drawing.Size(24, 23);
			this.B4Label.TabIndex = 31;
			this.B4Label.Text = "B4";
			this.B4Label.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// B4NLabel
			// 
			this.B4NLabel.AutoSize = true;
			this.B4NLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.B4NLabel.ForeColor = System.Drawing.SystemColors.GrayText;
			this.B4NLabel.Location = new System.Drawing.Point(471, 111);
			this.B4NLabel.Margin = new System.Windows.Forms.Padding(0);
			this.B4NLabel.Name = "B4NLabel";
			this.B4NLabel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
			this.B4NLabel.Size = new System.Drawing.Size(16, 23);
			this.B4NLabel.TabIndex = 32;
			this.B4NLabel.Text = "N";
			this.B4NLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// B4ELabel
			// 
			this.B4ELabel.AutoSize = true;
			this.B4ELabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.B4ELabel.ForeColor = System.Drawing.SystemColors.GrayText;
			this.B4ELabel.Location = new System.Drawing.Point(471, 136);
			this.B4ELabel.Margin = new System.Windows.Forms.Padding(0);
			this.B4ELabel.Name = "B4ELabel";
			this.B4ELabel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
			this.B4ELabel.Size = new System.Drawing.Size(16, 23);
			this.B4ELabel.TabIndex = 33;
			this.B4ELabel.Text = "E";
			this.B4ELabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// B4ZLabel
			// 
			this.B4ZLabel.AutoSize = true;
			this.B4ZLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.B4ZLabel.ForeColor = System.Drawing.SystemColors.GrayText;
			this.B4ZLabel.Location = new System.Drawing.Point(471, 161);
			this.B4ZLabel.Margin = new System.Windows.Forms.Padding(0);
			this.B4ZLabel.Name = "B4ZLabel";
			this.B4ZLabel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
			this.B4ZLabel.Size = new System.Drawing.Size(16, 23);
			this.B4ZLabel.TabIndex = 34;
			this.B4ZLabel.Text = "Z";
			this.B4ZLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// B4N
			// 
			this.B4N.Dock = System.Windows.Forms.DockStyle.Fill;
			this.B4N.Enabled = false;
			this.B4N.Location = new System.Drawing.Point(487, 111);
			this.B4N.Margin = new System.Windows.Forms.Padding(0);
			this.B4N.MinimumSize = new System.Drawing.Size(4, 21);
			this.B4N.Name = "B4N";
			this.B4N.Size = new System.Drawing.Size(99, 23);
			this.B4N.TabIndex = 38;
			this.B4N.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.B4N.WordWrap = false;
			this.B4N.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Value_KeyDown);
			this.B4N.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.Value_PreviewKeyDown);
			this.B4N.Validating += new System.ComponentModel.CancelEventHandler(this.Value_Validating);
			// 
			// B4E
			// 
			this.B4E.Dock = System.Windows.Forms.DockStyle.Fill;
			this.B4E.Enabled = false;
			this.B4E.Location = new System.Drawing.Point(487, 136);
			this.B4E.Margin = new System.Windows.Forms.Padding(0);
			this.B4E.MinimumSize = new System.Drawing.Size(4, 21);
			this.B4E.Name = "B4E";
			this.B4E.Size = new System.Drawing.Size(99, 23);
			this.B4E.TabIndex = 39;
			this.B4E.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.B4E.WordWrap = false;
			this.B4E.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Value_KeyDown);
			this.B4E.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.Value_PreviewKeyDown);
			this.B4E.Validating += new System.ComponentModel.CancelEventHandler(this.Value_Validating);
			// 
			// B4Z
			// 
			this.B4Z.Dock = System.Windows.Forms.DockStyle.Fill;
			this.B4Z.Enabled = false;
			this.B4Z.Location = new System.Drawing.Point(487, 161);
			this.B4Z.Margin = new System.Windows.Forms.Padding(0);
			this.B4Z.MinimumSize = new System.Drawing.Size(4, 21);
			this.B4Z.Name = "B4Z";
			this.B4Z.Size = new System.Drawing.Size(99, 23);
			this.B4Z.TabIndex = 40;
			this.B4Z.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.B4Z.WordWrap = false;
			this.B4Z.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Value_KeyDown);
			this.B4Z.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.Value_PreviewKeyDown);
			this.B4Z.Validating += new System.ComponentModel.CancelEventHandler(this.Value_Validating);
			// 
			// E2Label
			// 
			this.E2Label.AutoSize = true;
			this.HelmertPanel.SetColumnSpan(this.E2Label, 2);
			this.E2Label.Dock = System.Windows.Forms.DockStyle.Fill;
			this.E2Label.ForeColor = System.Drawing.SystemColors.GrayText;
			this.E2Label.Location = new System.Drawing.Point(149, 194);
			this.E2Label.Margin = new System.Windows.Forms.Padding(0);
			this.E2Label.Name = "E2Label";
			this.E2Label.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
			this.E2Label.Size = new System.Drawing.Size(40, 23);
			this.E2Label.TabIndex = 38;
			this.E2Label.Text = "Virhe";
			this.E2Label.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// E3Label
			// 
			this.E3Label.AutoSize = true;
			this.HelmertPanel.SetColumnSpan(this.E3Label, 2);
			this.E3Label.Dock = System.Windows.Forms.DockStyle.Fill;
			this.E3Label.ForeColor = System.Drawing.SystemColors.GrayText;
			this.E3Label.Location = new System.Drawing.Point(298, 194);
			this.E3Label.Margin = new System.Windows.Forms.Padding(0);
			this.E3Label.Name = "E3Label";
			this.E3Label.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
			this.E3Label.Size = new System.Drawing.Size(40, 23);
			this.E3Label.TabIndex = 39;
			this.E3Label.Text = "Virhe";
			this.E3Label.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// E4Label
			// 
			this.E4Label.AutoSize = true;
			this.HelmertPanel.SetColumnSpan(this.E4Label, 2);
			this.E4Label.Dock = System.Windows.Forms.DockStyle.Fill;
			this.E4Label.ForeColor = System.Drawing.SystemColors.GrayText;
			this.E4Label.Location = new System.Drawing.Point(447, 194);
			this.E4Label.Margin = new System.Windows.Forms.Padding(0);
			this.E4Label.Name = "E4Label";
			this.E4Label.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
			this.E4Label.Size = new System.Drawing.Size(40, 23);
			this.E4Label.TabIndex = 40;
			this.E4Label.Text = "Virhe";
			this.E4Label.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// E2
			// 
			this.E2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.E2.Location = new System.Drawing.Point(189, 194);
			this.E2.Margin = new System.Windows.Forms.Padding(0);
			this.E2.MinimumSize = new System.Drawing.Size(4, 21);
			this.E2.Name = "E2";
			this.E2.ReadOnly = true;
			this.E2.Size = new System.Drawing.Size(99, 23);
			this.E2.TabIndex = 51;
			this.E2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.E2.WordWrap = false;
			// 
			// E3
			// 
			this.E3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.E3.Location = new System.Drawing.Point(338, 194);
			this.E3.Margin = new System.Windows.Forms.Padding(0);
			this.E3.MinimumSize = new System.Drawing.Size(4, 21);
			this.E3.Name = "E3";
			this.E3.ReadOnly = true;
			this.E3.Size = new System.Drawing.Size(99, 23);
			this.E3.TabIndex = 52;
			this.E3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.E3.WordWrap = false;
			// 
			// E4
			// 
			this.E4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.E4.Location = new System.Drawing.Point(487, 194);
			this.E4.Margin = new System.Windows.Forms.Padding(0);
			this.E4.MinimumSize = new System.Drawing.Size(4, 21);
			this.E4.Name = "E4";
			this.E4.ReadOnly = true;
			this.E4.Size = new System.Drawing.Size(99, 23);
			this.E4.TabIndex = 53;
			this.E4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.E4.WordWrap = false;
			// 
			// A5Label
			// 
			this.A5Label.AutoSize = true;
			this.A5Label.Dock = System.Windows.Forms.DockStyle.Fill;
			this.A5Label.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.A5Label.ForeColor = System.Drawing.SystemColors.GrayText;
			this.A5Label.Location = new System.Drawing.Point(596, 28);
			this.A5Label.Margin = new System.Windows.Forms.Padding(0);
			this.A5Label.Name = "A5Label";
			this.A5Label.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
			this.A5Label.Size = new System.Drawing.Size(24, 23);
			this.A5Label.TabIndex = 45;
			this.A5Label.Text = "A5";
			this.A5Label.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// B5Label
			// 
			this.B5Label.AutoSize = true;
			this.B5Label.Dock = System.Windows.Forms.DockStyle.Fill;
			this.B5Label.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.B5Label.ForeColor = System.Drawing.SystemColors.GrayText;
			this.B5Label.Location = new System.Drawing.Point(596, 111);
			this.B5Label.Margin = new System.Windows.Forms.Padding(0);
			this.B5Label.Name = "B5Label";
			this.B5Label.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
			this.B5Label.Size = new System.Drawing.Size(24, 23);
			this.B5Label.TabIndex = 46;
			this.B5Label.Text = "B5";
			this.B5Label.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// A5NLabel
			// 
			this.A5NLabel.AutoSize = true;
			this.A5NLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.A5NLabel.ForeColor = System.Drawing.SystemColors.GrayText;
			this.A5NLabel.Location = new System.Drawing.Point(620, 28);
			this.A5NLabel.Margin = new System.Windows.Forms.Padding(0);
			this.A5NLabel.Name = "A5NLabel";
			this.A5NLabel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
			this.A5NLabel.Size = new System.Drawing.Size(16, 23);
			this.A5NLabel.TabIndex = 48;
			this.A5NLabel.Text = "N";
			this.A5NLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// A5ELabel
			// 
			this.A5ELabel.AutoSize = true;
			this.A5ELabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.A5ELabel.ForeColor = System.Drawing.SystemColors.GrayText;
			this.A5ELabel.Location = new System.Drawing.Point(620, 53);
			this.A5ELabel.Margin = new System.Windows.Forms.Padding(0);
			this.A5ELabel.Name = "A5ELabel";
			this.A5ELabel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
			this.A5ELabel.Size = new System.Drawing.Size(16, 23);
			this.A5ELabel.TabIndex = 49;
			this.A5ELabel.Text = "E";
			this.A5ELabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// A5ZLabel
			// 
			this.A5ZLabel.AutoSize = true;
			this.A5ZLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.A5ZLabel.ForeColor = System.Drawing.SystemColors.GrayText;
			this.A5ZLabel.Location = new System.Drawing.Point(620, 78);
			this.A5ZLabel.Margin = new System.Windows.Forms.Padding(0);
			this.A5ZLabel.Name = "A5ZLabel";
			this.A5ZLabel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
			this.A5ZLabel.Size = new System.Drawing.Size(16, 23);
			this.A5ZLabel.TabIndex = 50;
			this.A5ZLabel.Text = "Z";
			this.A5ZLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// B5NLabel
			// 
			this.B5NLabel.AutoSize = true;
			this.B5NLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.B5NLabel.ForeColor = System.Drawing.SystemColors.GrayText;
			this.B5NLabel.Location = new System.Drawing.Point(620, 111);
			this.B5NLabel.Margin = new System.Windows.Forms.Padding(0);
			this.B5NLabel.Name = "B5NLabel";
			this.B5NLabel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
			this.B5NLabel.Size = new System.Drawing.Size(16, 23);
			this.B5NLabel.TabIndex = 51;
			this.B5NLabel.Text = "N";
			this.B5NLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// B5ELabel
			// 
			this.B5ELabel.AutoSize = true;
			this.B5ELabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.B5ELabel.ForeColor = System.Drawing.SystemColors.GrayText;
			this.B5ELabel.Location = new System.Drawing.Point(620, 136);
			this.B5ELabel.Margin = new System.Windows.Forms.Padding(0);
			this.B5ELabel.Name = "B5ELabel";
			this.B5ELabel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
			this.B5ELabel.Size = new System.Drawing.Size(16, 23);
			this.B5ELabel.TabIndex = 52;
			this.B5ELabel.Text = "E";
			this.B5ELabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// B5ZLabel
			// 
			this.B5ZLabel.AutoSize = true;
			this.B5ZLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.B5ZLabel.ForeColor = System.Drawing.SystemColors.GrayText;
			this.B5ZLabel.Location = new System.Drawing.Point(620, 161);
			this.B5ZLabel.Margin = new System.Windows.Forms.Padding(0);
			this.B5ZLabel.Name = "B5ZLabel";
			this.B5ZLabel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
			this.B5ZLabel.Size = new System.Drawing.Size(16, 23);
			this.B5ZLabel.TabIndex = 53;
			this.B5ZLabel.Text = "Z";
			this.B5ZLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// A5N
			// 
			this.A5N.Dock = System.Windows.Forms.DockStyle.Fill;
			this.A5N.Enabled = false;
			this.A5N.Location = new System.Drawing.Point(636, 28);
			this.A5N.Margin = new System.Windows.Forms.Padding(0);
			this.A5N.MinimumSize = new System.Drawing.Size(4, 21);
			this.A5N.Name = "A5N";
			this.A5N.Size = new System.Drawing.Size(99, 23);
			this.A5N.TabIndex = 16;
			this.A5N.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.A5N.WordWrap = false;
			this.A5N.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Value_KeyDown);
			this.A5N.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.Value_PreviewKeyDown);
			this.A5N.Validating += new System.ComponentModel.CancelEventHandler(this.Value_Validating);
			// 
			// A5E
			// 
			this.A5E.Dock = System.Windows.Forms.DockStyle.Fill;
			this.A5E.Enabled = false;
			this.A5E.Location = new System.Drawing.Point(636, 53);
			this.A5E.Margin = new System.Windows.Forms.Padding(0);
			this.A5E.MinimumSize = new System.Drawing.Size(4, 21);
			this.A5E.Name = "A5E";
			this.A5E.Size = new System.Drawing.Size(99, 23);
			this.A5E.TabIndex = 17;
			this.A5E.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.A5E.WordWrap = false;
			this.A5E.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Value_KeyDown);
			this.A5E.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.Value_PreviewKeyDown);
			this.A5E.Validating += new System.ComponentModel.CancelEventHandler(this.Value_Validating);
			// 
			// A5Z
			// 
			this.A5Z.Dock = System.Windows.Forms.DockStyle.Fill;
			this.A5Z.Enabled = false;
			this.A5Z.Location = new System.Drawing.Point(636, 78);
			this.A5Z.Margin = new System.Windows.Forms.Padding(0);
			this.A5Z.MinimumSize = new System.Drawing.Size(4, 21);
			this.A5Z.Name = "A5Z";
			this.A5Z.Size = new System.Drawing.Size(99, 23);
			this.A5Z.TabIndex = 18;
			this.A5Z.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.A5Z.WordWrap = false;
			this.A5Z.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Value_KeyDown);
			this.A5Z.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.Value_PreviewKeyDown);
			this.A5Z.Validating += new System.ComponentModel.CancelEventHandler(this.Value_Validating);
			// 
			// B5N
			// 
			this.B5N.Dock = System.Windows.Forms.DockStyle.Fill;
			this.B5N.Enabled = false;
			this.B5N.Location = new System.Drawing.Point(636, 111);
			this.B5N.Margin = new System.Windows.Forms.Padding(0);
			this.B5N.MinimumSize = new System.Drawing.Size(4, 21);
			this.B5N.Name = "B5N";
			this.B5N.Size = new System.Drawing.Size(99, 23);
			this.B5N.TabIndex = 41;
			this.B5N.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.B5N.WordWrap = false;
			this.B5N.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Value_KeyDown);
			this.B5N.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.Value_PreviewKeyDown);
			this.B5N.Validating += new System.ComponentModel.CancelEventHandler(this.Value_Validating);
			// 
			// B5E
			// 
			this.B5E.Dock = System.Windows.Forms.DockStyle.Fill;
			this.B5E.Enabled = false;
			this.B5E.Location = new System.Drawing.Point(636, 136);
			this.B5E.Margin = new System.Windows.Forms.Padding(0);
			this.B5E.MinimumSize = new System.Drawing.Size(4, 21);
			this.B5E.Name = "B5E";
			this.B5E.Size = new System.Drawing.Size(99, 23);
			this.B5E.TabIndex = 42;
			this.B5E.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.B5E.WordWrap = false;
			this.B5E.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Value_KeyDown);
			this.B5E.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.Value_PreviewKeyDown);
			this.B5E.Validating += new System.ComponentModel.CancelEventHandler(this.Value_Validating);
			// 
			// B5Z
			// 
			this.B5Z.Dock = System.Windows.Forms.DockStyle.Fill;
			this.B5Z.Enabled = false;
			this.B5Z.Location = new System.Drawing.Point(636, 161);
			this.B5Z.Margin = new System.Windows.Forms.Padding(0);
			this.B5Z.MinimumSize = new System.Drawing.Size(4, 21);
			this.B5Z.Name = "B5Z";
			this.B5Z.Size = new System.Drawing.Size(99, 23);
			this.B5Z.TabIndex = 43;
			this.B5Z.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.B5Z.WordWrap = false;
			this.B5Z.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Value_KeyDown);
			this.B5Z.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.Value_PreviewKeyDown);
			this.B5Z.Validating += new System.ComponentModel.CancelEventHandler(this.Value_Validating);
			// 
			// E5Label
			// 
			this.E5Label.AutoSize = true;
			this.HelmertPanel.SetColumnSpan(this.E5Label, 2);
			this.E5Label.Dock = System.Windows.Forms.DockStyle.Fill;
			this.E5Label.ForeColor = System.Drawing.SystemColors.GrayText;
			this.E5Label.Location = new System.Drawing.Point(596, 194);
			this.E5Label.Margin = new System.Windows.Forms.Padding(0);
			this.E5Label.Name = "E5Label";
			this.E5Label.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
			this.E5Label.Size = new System.Drawing.Size(40, 23);
			this.E5Label.TabIndex = 60;
			this.E5Label.Text = "Virhe";
			this.E5Label.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// E5
			// 
			this.E5.Dock = System.Windows.Forms.DockStyle.Fill;
			this.E5.Location = new System.Drawing.Point(636, 194);
			this.E5.Margin = new System.Windows.Forms.Padding(0);
			this.E5.MinimumSize = new System.Drawing.Size(4, 21);
			this.E5.Name = "E5";
			this.E5.ReadOnly = true;
			this.E5.Size = new System.Drawing.Size(99, 23);
			this.E5.TabIndex = 54;
			this.E5.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.E5.WordWrap = false;
			// 
			// BottomPanel
			// 
			this.BottomPanel.ColumnCount = 8;
			this.BottomPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 23F));
			this.BottomPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 1F));
			this.BottomPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 23F));
			this.BottomPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 1F));
			this.BottomPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 23F));
			this.BottomPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 1F));
			this.BottomPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 23F));
			this.BottomPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 171F));
			this.BottomPanel.Controls.Add(this.FromCoordinateSystem, 6, 0);
			this.BottomPanel.Controls.Add(this.ZeroHeights, 4, 0);
			this.BottomPanel.Controls.Add(this.Clear, 0, 0);
			this.BottomPanel.Controls.Add(this.Revert, 2, 0);
			this.BottomPanel.Location = new System.Drawing.Point(16, 312);
			this.BottomPanel.Name = "BottomPanel";
			this.BottomPanel.RowCount = 2;
			this.BottomPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
			this.BottomPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
			this.BottomPanel.Size = new System.Drawing.Size(266, 32);
			this.BottomPanel.TabIndex = 15;
			// 
			// SavePanel
			// 
			this.SavePanel.ColumnCount = 11;
			this.SavePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 288F));
			this.SavePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 1F));
			this.SavePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 23F));
			this.SavePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 1F));
			this.SavePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 23F));
			this.SavePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 1F));
			this.SavePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 23F));
			this.SavePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 1F));
			this.SavePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 23F));
			this.SavePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 1F));
			this.SavePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 91F));
			this.SavePanel.Controls.Add(this.Export, 8, 0);
			this.SavePanel.Controls.Add(this.Import, 6, 0);
			this.SavePanel.Controls.Add(this.SaveList, 0, 0);
			this.SavePanel.Controls.Add(this.Save, 2, 0);
			this.SavePanel.Controls.Add(this.Delete, 4, 0);
			this.SavePanel.Location = new System.Drawing.Point(16, 16);
			this.SavePanel.Name = "SavePanel";
			this.SavePanel.RowCount = 2;
			this.SavePanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
			this.SavePanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 4F));
			this.SavePanel.Size = new System.Drawing.Size(437, 28);
			this.SavePanel.TabIndex = 16;
			// 
			// ScaleFactor
			// 
			this.ScaleFactor.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ScaleFactor.Location = new System.Drawing.Point(189, 227);
			this.ScaleFactor.Margin = new System.Windows.Forms.Padding(0);
			this.ScaleFactor.MinimumSize = new System.Drawing.Size(4, 21);
			this.ScaleFactor.Name = "ScaleFactor";
			this.ScaleFactor.ReadOnly = true;
			this.ScaleFactor.Size = new System.Drawing.Size(99, 23);
			this.ScaleFactor.TabIndex = 55;
			this.ScaleFactor.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.ScaleFactor.WordWrap = false;
			// 
			// ScaleFactorLabel
			// 
			this.ScaleFactorLabel.AutoSize = true;
			this.HelmertPanel.SetColumnSpan(this.ScaleFactorLabel, 4);
			this.ScaleFactorLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ScaleFactorLabel.ForeColor = System.Drawing.SystemColors.GrayText;
			this.ScaleFactorLabel.Location = new System.Drawing.Point(40, 227);
			this.ScaleFactorLabel.Margin = new System.Windows.Forms.Padding(0);
			this.ScaleFactorLabel.Name = "ScaleFactorLabel";
			this.ScaleFactorLabel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
			this.ScaleFactorLabel.Size = new System.Drawing.Size(149, 23);
			this.ScaleFactorLabel.TabIndex = 54;
			this.ScaleFactorLabel.Text = "Skaalauskerroin";
			this.ScaleFactorLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// Export
			// 
			this.Export.Appearance = System.Windows.Forms.Appearance.Button;
			this.Export.AutoCheck = false;
			this.Export.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Export.FlatAppearance.BorderSize = 0;
			this.Export.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
			this.Export.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
			this.Export.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(220)))), ((int)(((byte)(240)))));
			this.Export.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.Export.Image = ((System.Drawing.Image)(resources.GetObject("Export.Image")));
			this.Export.Location = new System.Drawing.Point(361, 0);
			this.Export.Margin = new System.Windows.Forms.Padding(0);
			this.Export.Name = "Export";
			this.Export.Size = new System.Drawing.Size(23, 23);
			this.Export.TabIndex = 17;
			this.Export.TabStop = false;
			this.Tooltip.SetToolTip(this.Export, "Vie");
			this.Export.Click += new System.EventHandler(this.Export_Click);
			// 
			// Import
			// 
			this.Import.Appearance = System.Windows.Forms.Appearance.Button;
			this.Import.AutoCheck = false;
			this.Import.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Import.FlatAppearance.BorderSize = 0;
			this.Import.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
			this.Import.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
			this.Import.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(220)))), ((int)(((byte)(240)))));
			this.Import.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.Import.Image = ((System.Drawing.Image)(resources.GetObject("Import.Image")));
			this.Import.Location = new System.Drawing.Point(337, 0);
			this.Import.Margin = new System.Windows.Forms.Padding(0);
			this.Import.Name = "Import";
			this.Import.Size = new System.Drawing.Size(23, 23);
			this.Import.TabIndex = 17;
			this.Import.TabStop = false;
			this.Tooltip.SetToolTip(this.Import, "Tuo");
			this.Import.Click += new System.EventHandler(this.Import_Click);
			// 
			// SaveList
			// 
			this.SaveList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.SaveList.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this.SaveList.DropDownWidth = 384;
			this.SaveList.FormattingEnabled = true;
			this.SaveList.Location = new System.Drawing.Point(0, 0);
			this.SaveList.Margin = new System.Windows.Forms.Padding(0);
			this.SaveList.Name = "SaveList";
			this.SaveList.Size = new System.Drawing.Size(288, 24);
			this.SaveList.Sorted = true;
			this.SaveList.TabIndex = 17;
			this.SaveList.TextUpdate += new System.EventHandler(this.SaveList_TextUpdate);
			this.SaveList.SelectedValueChanged += new System.EventHandler(this.SaveListSelect);
			// 
			// Save
			// 
			this.Save.Appearance = System.Windows.Forms.Appearance.Button;
			this.Save.AutoCheck = false;
			this.Save.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Save.FlatAppearance.BorderSize = 0;
			this.Save.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
			this.Save.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
			this.Save.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(220)))), ((int)(((byte)(240)))));
			this.Save.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.Save.Image = ((System.Drawing.Image)(resources.GetObject("Save.Image")));
			this.Save.Location = new System.Drawing.Point(289, 0);
			this.Save.Margin = new System.Windows.Forms.Padding(0);
			this.Save.Name = "Save";
			this.Save.Size = new System.Drawing.Size(23, 23);
			this.Save.TabIndex = 3;
			this.Save.TabStop = false;
			this.Tooltip.SetToolTip(this.Save, "Tallenna");
			this.Save.Click += new System.EventHandler(this.Save_Click);
			// 
			// Delete
			// 
			this.Delete.Appearance = System.Windows.Forms.Appearance.Button;
			this.Delete.AutoCheck = false;
			this.Delete.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Delete.FlatAppearance.BorderSize = 0;
			this.Delete.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
			this.Delete.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
			this.Delete.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(220)))), ((int)(((byte)(240)))));
			this.Delete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.Delete.Image = ((System.Drawing.Image)(resources.GetObject("Delete.Image")));
			this.Delete.Location = new System.Drawing.Point(313, 0);
			this.Delete.Margin = new System.Windows.Forms.Padding(0);
			this.Delete.Name = "Delete";
			this.Delete.Size = new System.Drawing.Size(23, 23);
			this.Delete.TabIndex = 3;
			this.Delete.TabStop = false;
			this.Tooltip.SetToolTip(this.Delete, "Poista");
			this.Delete.Click += new System.EventHandler(this.Delete_Click);
			// 
			// FromCoordinateSystem
			// 
			this.FromCoordinateSystem.Appearance = System.Windows.Forms.Appearance.Button;
			this.FromCoordinateSystem.AutoCheck = false;
			this.FromCoordinateSystem.Dock = System.Windows.Forms.DockStyle.Fill;
			this.FromCoordinateSystem.FlatAppearance.BorderSize = 0;
			this.FromCoordinateSystem.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
			this.FromCoordinateSystem.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
			this.FromCoordinateSystem.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(220)))), ((int)(((byte)(240)))));
			this.FromCoordinateSystem.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.FromCoordinateSystem.Image = ((System.Drawing.Image)(resources.GetObject("FromCoordinateSystem.Image")));
			this.FromCoordinateSystem.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.FromCoordinateSystem.Location = new System.Drawing.Point(72, 0);
			this.FromCoordinateSystem.Margin = new System.Windows.Forms.Padding(0);
			this.FromCoordinateSystem.Name = "FromCoordinateSystem";
			this.FromCoordinateSystem.Size = new System.Drawing.Size(23, 23);
			this.FromCoordinateSystem.TabIndex = 54;
			this.FromCoordinateSystem.TabStop = false;
			this.Tooltip.SetToolTip(this.FromCoordinateSystem, "Koordinaatistomuunnos");
			this.FromCoordinateSystem.Click += new System.EventHandler(this.FromCoordinateSystem_Click);
			// 
			// ZeroHeights
			// 
			this.ZeroHeights.Appearance = System.Windows.Forms.Appearance.Button;
			this.ZeroHeights.AutoCheck = false;
			this.ZeroHeights.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ZeroHeights.FlatAppearance.BorderSize = 0;
			this.ZeroHeights.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
			this.ZeroHeights.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
			this.ZeroHeights.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(220)))), ((int)(((byte)(240)))));
			this.ZeroHeights.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ZeroHeights.Image = ((System.Drawing.Image)(resources.GetObject("ZeroHeights.Image")));
			this.ZeroHeights.Location = new System.Drawing.Point(48, 0);
			this.ZeroHeights.Margin = new System.Windows.Forms.Padding(0);
			this.ZeroHeights.Name = "ZeroHeights";
			this.ZeroHeights.Size = new System.Drawing.Size(23, 23);
			this.ZeroHeights.TabIndex = 16;
			this.ZeroHeights.TabStop = false;
			this.Tooltip.SetToolTip(this.ZeroHeights, "Nollaa korot");
			this.ZeroHeights.Click += new System.EventHandler(this.ZeroHeights_Click);
			// 
			// Clear
			// 
			this.Clear.Appearance = System.Windows.Forms.Appearance.Button;
			this.Clear.AutoCheck = false;
			this.Clear.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Clear.FlatAppearance.BorderSize = 0;
			this.Clear.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
			this.Clear.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
			this.Clear.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(220)))), ((int)(((byte)(240)))));
			this.Clear.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.Clear.Image = ((System.Drawing.Image)(resources.GetObject("Clear.Image")));
			this.Clear.Location = new System.Drawing.Point(0, 0);
			this.Clear.Margin = new System.Windows.Forms.Padding(0);
			this.Clear.Name = "Clear";
			this.Clear.Size = new System.Drawing.Size(23, 23);
			this.Clear.TabIndex = 3;
			this.Clear.TabStop = false;
			this.Tooltip.SetToolTip(this.Clear, "Tyhjennä");
			this.Clear.Click += new System.EventHandler(this.Clear_Click);
			// 
			// Revert
			// 
			this.Revert.Appearance = System.Windows.Forms.Appearance.Button;
			this.Revert.AutoCheck = false;
			this.Revert.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Revert.FlatAppearance.BorderSize = 0;
			this.Revert.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
			this.Revert.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
			this.Revert.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(220)))), ((int)(((byte)(240)))));
			this.Revert.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.Revert.Image = ((System.Drawing.Image)(resources.GetObject("Revert.Image")));
			this.Revert.Location = new System.Drawing.Point(24, 0);
			this.Revert.Margin = new System.Windows.Forms.Padding(0);
			this.Revert.Name = "Revert";
			this.Revert.Size = new System.Drawing.Size(23, 23);
			this.Revert.TabIndex = 3;
			this.Revert.TabStop = false;
			this.Tooltip.SetToolTip(this.Revert, "Käännä");
			this.Revert.Click += new System.EventHandler(this.Revert_Click);
			// 
			// Show4
			// 
			this.Show4.Appearance = System.Windows.Forms.Appearance.Button;
			this.Show4.AutoCheck = false;
			this.Show4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Show4.FlatAppearance.BorderSize = 0;
			this.Show4.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
			this.Show4.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
			this.Show4.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(220)))), ((int)(((byte)(240)))));
			this.Show4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.Show4.ForeColor = System.Drawing.SystemColors.ControlText;
			this.Show4.Image = global::mm.Properties.Resources.VisibleNot;
			this.Show4.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.Show4.Location = new System.Drawing.Point(487, 0);
			this.Show4.Margin = new System.Windows.Forms.Padding(0);
			this.Show4.Name = "Show4";
			this.Show4.Size = new System.Drawing.Size(99, 23);
			this.Show4.TabIndex = 29;
			this.Show4.TabStop = false;
			this.Show4.Text = "      Pois";
			this.Show4.UseVisualStyleBackColor = true;
			this.Show4.Click += new System.EventHandler(this.Show4_Click);
			// 
			// A1Pick
			// 
			this.A1Pick.Appearance = System.Windows.Forms.Appearance.Button;
			this.A1Pick.AutoCheck = false;
			this.A1Pick.Dock = System.Windows.Forms.DockStyle.Fill;
			this.A1Pick.FlatAppearance.BorderSize = 0;
			this.A1Pick.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
			this.A1Pick.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
			this.A1Pick.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(220)))), ((int)(((byte)(240)))));
			this.A1Pick.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.A1Pick.Image = global::mm.Properties.Resources.Select;
			this.A1Pick.Location = new System.Drawing.Point(0, 53);
			this.A1Pick.Margin = new System.Windows.Forms.Padding(0);
			this.A1Pick.Name = "A1Pick";
			this.A1Pick.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
			this.A1Pick.Size = new System.Drawing.Size(24, 23);
			this.A1Pick.TabIndex = 3;
			this.A1Pick.TabStop = false;
			this.Tooltip.SetToolTip(this.A1Pick, "Poimi");
			this.A1Pick.Click += new System.EventHandler(this.A1Pick_Click);
			// 
			// A2Pick
			// 
			this.A2Pick.Appearance = System.Windows.Forms.Appearance.Button;
			this.A2Pick.AutoCheck = false;
			this.A2Pick.Dock = System.Windows.Forms.DockStyle.Fill;
			this.A2Pick.FlatAppearance.BorderSize = 0;
			this.A2Pick.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
			this.A2Pick.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
			this.A2Pick.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(220)))), ((int)(((byte)(240)))));
			this.A2Pick.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.A2Pick.Image = global::mm.Properties.Resources.Select;
			this.A2Pick.Location = new System.Drawing.Point(149, 53);
			this.A2Pick.Margin = new System.Windows.Forms.Padding(0);
			this.A2Pick.Name = "A2Pick";
			this.A2Pick.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
			this.A2Pick.Size = new System.Drawing.Size(24, 23);
			this.A2Pick.TabIndex = 3;
			this.A2Pick.TabStop = false;
			this.Tooltip.SetToolTip(this.A2Pick, "Poimi");
			this.A2Pick.Click += new System.EventHandler(this.A2Pick_Click);
			// 
			// A3Pick
			// 
			this.A3Pick.Appearance = System.Windows.Forms.Appearance.Button;
			this.A3Pick.AutoCheck = false;
			this.A3Pick.Dock = System.Windows.Forms.DockStyle.Fill;
			this.A3Pick.FlatAppearance.BorderSize = 0;
			this.A3Pick.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
			this.A3Pick.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
			this.A3Pick.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(220)))), ((int)(((byte)(240)))));
			this.A3Pick.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.A3Pick.Image = global::mm.Properties.Resources.Select;
			this.A3Pick.Location = new System.Drawing.Point(298, 53);
			this.A3Pick.Margin = new System.Windows.Forms.Padding(0);
			this.A3Pick.Name = "A3Pick";
			this.A3Pick.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
			this.A3Pick.Size = new System.Drawing.Size(24, 23);
			this.A3Pick.TabIndex = 16;
			this.A3Pick.TabStop = false;
			this.Tooltip.SetToolTip(this.A3Pick, "Poimi");
			this.A3Pick.Click += new System.EventHandler(this.A3Pick_Click);
			// 
			// A4Pick
			// 
			this.A4Pick.Appearance = System.Windows.Forms.Appearance.Button;
			this.A4Pick.AutoCheck = false;
			this.A4Pick.Dock = System.Windows.Forms.DockStyle.Fill;
			this.A4Pick.Enabled = false;
			this.A4Pick.FlatAppearance.BorderSize = 0;
			this.A4Pick.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
			this.A4Pick.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
			this.A4Pick.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(220)))), ((int)(((byte)(240)))));
			this.A4Pick.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.A4Pick.Image = global::mm.Properties.Resources.Select;
			this.A4Pick.Location = new System.Drawing.Point(447, 53);
			this.A4Pick.Margin = new System.Windows.Forms.Padding(0);
			this.A4Pick.Name = "A4Pick";
			this.A4Pick.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
			this.A4Pick.Size = new System.Drawing.Size(24, 23);
			this.A4Pick.TabIndex = 44;
			this.A4Pick.TabStop = false;
			this.Tooltip.SetToolTip(this.A4Pick, "Poimi");
			this.A4Pick.Click += new System.EventHandler(this.A4Pick_Click);
			// 
			// A5Pick
			// 
			this.A5Pick.Appearance = System.Windows.Forms.Appearance.Button;
			this.A5Pick.AutoCheck = false;
			this.A5Pick.Dock = System.Windows.Forms.DockStyle.Fill;
			this.A5Pick.Enabled = false;
			this.A5Pick.FlatAppearance.BorderSize = 0;
			this.A5Pick.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
			this.A5Pick.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
			this.A5Pick.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(220)))), ((int)(((byte)(240)))));
			this.A5Pick.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.A5Pick.Image = global::mm.Properties.Resources.Select;
			this.A5Pick.Location = new System.Drawing.Point(596, 53);
			this.A5Pick.Margin = new System.Windows.Forms.Padding(0);
			this.A5Pick.Name = "A5Pick";
			this.A5Pick.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
			this.A5Pick.Size = new System.Drawing.Size(24, 23);
			this.A5Pick.TabIndex = 47;
			this.A5Pick.TabStop = false;
			this.Tooltip.SetToolTip(this.A5Pick, "Poimi");
			this.A5Pick.Click += new System.EventHandler(this.A5Pick_Click);
			// 
			// Show5
			// 
			this.Show5.Appearance = System.Windows.Forms.Appearance.Button;
			this.Show5.AutoCheck = false;
			this.Show5.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Show5.FlatAppearance.BorderSize = 0;
			this.Show5.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
			this.Show5.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
			this.Show5.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(220)))), ((int)(((byte)(240)))));
			this.Show5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.Show5.ForeColor = System.Drawing.SystemColors.ControlText;
			this.Show5.Image = global::mm.Properties.Resources.VisibleNot;
			this.Show5.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.Show5.Location = new System.Drawing.Point(636, 0);
			this.Show5.Margin = new System.Windows.Forms.Padding(0);
			this.Show5.Name = "Show5";
			this.Show5.Size = new System.Drawing.Size(99, 23);
			this.Show5.TabIndex = 62;
			this.Show5.TabStop = false;
			this.Show5.Text = "      Pois";
			this.Show5.UseVisualStyleBackColor = true;
			this.Show5.Click += new System.EventHandler(this.Show5_Click);
			// 
			// Helmert3dDialog
			// 
			this.AcceptButton = this.OKButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.CancelButton = this.CloseButton;
			this.ClientSize = new System.Drawing.Size(767, 351);
			this.Controls.Add(this.SavePanel);
			this.Controls.Add(this.BottomPanel);
			this.Controls.Add(this.HelmertPanel);
			this.Controls.Add(this.CloseButton);
			this.Controls.Add(this.OKButton);
			this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Helmert3dDialog";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "3D Helmert -koordinaatistomuunnos";
			this.HelmertPanel.ResumeLayout(false);
			this.HelmertPanel.PerformLayout();
			this.BottomPanel.ResumeLayout(false);
			this.SavePanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
