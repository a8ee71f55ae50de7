using System;
using System.Collections.Generic;
using System.Windows.Forms;
using VectorDraw.Geometry;
using VectorDraw.Professional.CommandActions;
using VectorDraw.Professional.Constants;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;

namespace mm
{
    /// <summary>
    /// A window of label and value rows (a measurement, volumes of a surface and so on). Its
    /// Merkintä button puts the rows marked for it into the drawing as a table.
    /// </summary>
    internal class InfoDialog : Form
    {
        private readonly vdDocument document;
        private readonly TableLayoutPanel rows;
        private readonly Button insertButton;
        private readonly List<string[]> table = new List<string[]>();
        private bool insert;

        public InfoDialog(vdDocument document, string title)
        {
            this.document = document;
            Text = title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;

            rows = new TableLayoutPanel { ColumnCount = 2, AutoSize = true, Dock = DockStyle.Fill, Padding = new Padding(8) };
            var closeButton = new Button { Text = "Sulje", DialogResult = DialogResult.Cancel };
            insertButton = new Button { Text = "Merkintä", Enabled = false };
            insertButton.Click += (sender, e) =>
            {
                insert = true;
                Close();
            };
            var buttons = new FlowLayoutPanel { FlowDirection = FlowDirection.RightToLeft, AutoSize = true, Dock = DockStyle.Fill };
            buttons.Controls.Add(closeButton);
            buttons.Controls.Add(insertButton);
            var layout = new TableLayoutPanel { ColumnCount = 1, RowCount = 2, AutoSize = true, Dock = DockStyle.Fill };
            layout.Controls.Add(rows, 0, 0);
            layout.Controls.Add(buttons, 0, 1);
            Controls.Add(layout);
            AcceptButton = closeButton;
            CancelButton = closeButton;
        }

        /// <summary>
        /// Adds a row; a null label and value give a blank row. With insert set, the row is also
        /// a row of the table that Merkintä puts into the drawing.
        /// </summary>
        public void Add(string label, string value, bool insert)
        {
            int row = rows.RowCount++;
            rows.Controls.Add(new Label { Text = label ?? "", AutoSize = true, Margin = new Padding(3, 3, 24, 3) }, 0, row);
            rows.Controls.Add(new Label { Text = value ?? "", AutoSize = true, Anchor = AnchorStyles.Right }, 1, row);
            if (insert)
            {
                table.Add(new[] { label, value });
                insertButton.Enabled = true;
            }
        }

        /// <summary>
        /// Shows the window; after Merkintä the table of the marked rows is inserted.
        /// </summary>
        public void Execute(MasterForm master)
        {
            ShowDialog(master);
            if (insert)
            {
                string[,] cells = new string[table.Count, 2];
                for (int i = 0; i < table.Count; i++)
                {
                    cells[i, 0] = table[i][0];
                    cells[i, 1] = table[i][1];
                }
                InsertInfoBlock(document, Text, cells, new sbyte[] { -1, 1 });
            }
        }

        /// <summary>
        /// Makes a block of the title and the table's texts and lets the user place it. The text
        /// height is the mark size of the settings (Kuva/Merkki, in mm). Column c is aligned by
        /// hjust[c]: -1 left, 0 centre, 1 right; null cells stay empty.
        /// </summary>
        public static void InsertInfoBlock(vdDocument doc, string title, string[,] cells, sbyte[] hjust)
        {
            double height = Utility.NumberValue(doc, Utility.SettingRead("Kuva", "Merkki", "500"), Utility.NumberUnit.mm);
            // The widths follow the length of the texts at about 0.8 × height per character.
            double charWidth = 0.8 * height;
            double pitch = 1.5 * height;
            int rowCount = cells.GetLength(0);
            int columnCount = cells.GetLength(1);
            double[] left = new double[columnCount];
            double[] width = new double[columnCount];
            for (int c = 0; c < columnCount; c++)
            {
                for (int r = 0; r < rowCount; r++)
                    width[c] = Math.Max(width[c], (cells[r, c] ?? "").Length * charWidth);
                if (c > 0)
                    left[c] = left[c - 1] + width[c - 1] + 2 * height;
            }

            var block = new vdBlock();
            block.SetUnRegisterDocument(doc);
            block.InitializeProperties();
            block.setDocumentDefaults();
            block.Entities.AddItem(new vdText(doc, title ?? "", new gPoint(0, -height), height));
            for (int r = 0; r < rowCount; r++)
            {
                for (int c = 0; c < columnCount; c++)
                {
                    if (string.IsNullOrEmpty(cells[r, c]))
                        continue;
                    int align = c < hjust.Length ? hjust[c] : -1;
                    double x = align > 0 ? left[c] + width[c] : align == 0 ? left[c] + width[c] / 2 : left[c];
                    var text = new vdText(doc, cells[r, c], new gPoint(x, -height - (r + 2) * pitch), height);
                    text.HorJustify = align > 0 ? VdConstHorJust.VdTextHorRight : align == 0 ? VdConstHorJust.VdTextHorCenter : VdConstHorJust.VdTextHorLeft;
                    block.Entities.AddItem(text);
                }
            }
            block.Origin = new gPoint(0, 0);
            block.Name = Utility.UniqueBlockName(doc, "MMINFO_");
            block.Update();
            doc.Blocks.AddItem(block);
            // The user places the table's upper left corner.
            doc.CommandAction.CmdInsert(block.Name, null, FollowMode.NoFollow, null, 1.0, 1.0, 1.0, 0.0);
        }
    }
}
