/*
 * Shows either a calculation list or a survey point list for the active drawing as read-only RTF
 * in a RichTextBox. The static Execute overloads create the dialog and scan the active layout and
 * the selection to see which scopes and list kinds can be offered. After that, MenuUpdate settles
 * the button states and ListUpdate rebuilds the text, and every toolbar click repeats those two
 * calls in that order. The text can be saved as RTF, printed page by page through the rich edit
 * control, or copied into Excel. It can also be parsed back into a table and inserted into the
 * drawing as an info block once the dialog has closed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using vdPrimaries = VectorDraw.Professional.vdPrimaries;

using VectorDraw.Render;
using VectorDraw.Geometry;
using System.Reflection;

#pragma warning disable IDE1006
namespace mm
{
    partial class ListDialog : Form
    {
        /// <summary>
        /// Exactly one of calc and survey is non-null, set from the argument given to
        /// InternalExecute, and iscalc records which one it is.
        /// </summary>
        private CalcCommands calc;
        private SurveyCommands survey;
        /// <summary>
        /// Owner window and source of the document, selection, caption text and number formatting
        /// used by every list.
        /// </summary>
        private MasterForm master;
        /// <summary>
        /// True when the selected scope can be offered; in survey mode it is cleared again if the
        /// selection holds no point or control inserts.
        /// </summary>
        private bool selection;
        private bool calcall;
        /// <summary>
        /// plan and control record whether any undeleted insert in the whole layout carries MM_PNT
        /// or MM_CTL, and they enable the matching buttons in the All scope.
        /// </summary>
        private bool plan;
        /// <summary>
        /// The same flags as plan and control, but counted over the selection; selrelative becomes
        /// true only when a second MM_PNT insert is found there, because a relative list needs two
        /// points to define its line.
        /// </summary>
        private bool selplan;
        private bool selrelative;
        private bool control;
        private bool selcontrol;
        /// <summary>
        /// Set by ListInsert_Click; InternalExecute reads it after ShowDialog returns and then
        /// inserts the info block.
        /// </summary>
        private bool info;
        /// <summary>
        /// Index of the next character to print. It is static, so it outlives a single page event;
        /// ListPrinting_EndPrint resets it to zero.
        /// </summary>
        private static IntPtr printpos = IntPtr.Zero;
        private bool iscalc = true;
        /// <summary>
        /// hjust and title are written by each ListUpdate for the list currently shown and are used
        /// only when the list is inserted as an info block.
        /// </summary>
        private sbyte[] hjust;
        private string title;

        public ListDialog()
        {
            InitializeComponent();
        }

        private void ListForm_Load(object sender, EventArgs e)
        {
            NativeMethods.SendMessage(ListText.Handle, 1226, new IntPtr(1), new IntPtr(1));
        }

        /// <summary>
        /// Calculation list dialog
        /// </summary>
        public static bool Execute(CalcCommands calc)
        {
            return InternalExecute(calc);
        }

        /// <summary>
        /// Survey point list dialog
        /// </summary>
        public static bool Execute(SurveyCommands survey)
        {
            return InternalExecute(survey);
        }

        /// <summary>
        /// Takes the caller as object so that both overloads share one path. The argument is
        /// expected to be a Commands so that Master can be read from it.
        /// </summary>
        private static bool InternalExecute(object master)
        {
            bool execute = false;
            ListDialog dialog = new ListDialog();
            dialog.calc = master as CalcCommands;
            dialog.survey = master as SurveyCommands;
            dialog.master = (master as Commands).Master;
            dialog.iscalc = dialog.calc is not null;
            if (dialog.iscalc)
            {
                // In calculation mode the three point buttons are hidden and the list starts with
                // Group checked.
                dialog.PointPlan.Visible = false;
                dialog.PointControl.Visible = false;
                dialog.PointRelative.Visible = false;
                // The shown buttons go first, so that they get the cells also where a hidden control keeps one (Mono).
                dialog.TopPanel.Controls.SetChildIndex(dialog.CalcGroup, 0);
                dialog.TopPanel.Controls.SetChildIndex(dialog.CalcDetail, 0);
                vdSelection selection = dialog.master.Selection;
                dialog.selection = selection.Count != 0;
                vdEntities ents = dialog.master.Document.ActiveLayOut.Entities;
                for (int i = 0; i < ents.Count; i = checked(i + 1))
                {
                    vdFigure ent = ents[i];
                    if (!ent.Deleted && ent.XProperties.FindName("MM_CLC") is not null)
                    {
                        dialog.calcall = true;
                        break;
                    }
                }
                dialog.CalcGroup.Checked = true;
            }
            else
            {
                dialog.CalcGroup.Visible = false;
                dialog.CalcDetail.Visible = false;
                vdDocument vdoc = dialog.master.Document;
                vdEntities ents = dialog.master.Document.ActiveLayOut.Entities;
                // Stops early once both point kinds have been found, because neither flag can
                // change after that.
                for (int i = 0; i < ents.Count; i = checked(i + 1))
                {
                    vdFigure ent = ents[i];
                    if (ent.Deleted)
                    {
                        continue;
                    }
                    else if (ent is vdInsert insert)
                    {
                        if (insert.XProperties.FindName("MM_PNT") is not null)
                        {
                            dialog.plan = true;
                        }
                        else if (insert.XProperties.FindName("MM_CTL") is not null)
                        {
                            dialog.control = true;
                        }
                        if (dialog.plan && dialog.control)
                        {
                            break;
                        }
                    }
                }
                vdSelection selection = dialog.master.Selection;
                dialog.selection = selection.Count != 0;
                if (dialog.selection)
                {
                    for (int i = 0; i < selection.Count; i = checked(i + 1))
                    {
                        vdFigure ent = selection[i];
                        if (ent.Deleted)
                        {
                            continue;
                        }
                        else if (ent is vdInsert insert)
                        {
                            if (insert.XProperties.FindName("MM_PNT") is not null)
                            {
                                // The first MM_PNT insert in the selection enables Plan, and any
                                // further one enables Relative.
                                if (dialog.selplan)
                                {
                                    dialog.selrelative = true;
                                }
                                else
                                {
                                    dialog.selplan = true;
                                }
                            }
                            else if (insert.XProperties.FindName("MM_CTL") is not null)
                            {
                                dialog.selcontrol = true;
                            }
                        }
                    }
                    // A selection without point or control inserts would give an empty list, so
                    // the Selected scope is disabled.
                    if (!dialog.selplan && !dialog.selrelative && !dialog.selcontrol)
                    {
                        dialog.selection = false;
                    }
                }
                dialog.PointPlan.Checked = true;
            }
            dialog.ListSelected.Enabled = dialog.selection;
            // The list starts on the selection whenever one can be used, and on the whole drawing
            // otherwise.
            dialog.ListSelected.Checked = dialog.ListSelected.Enabled;
            dialog.MenuUpdate();
            dialog.ListUpdate();
            // CloseButton returns OK, while ListInsert_Click closes the form without setting a
            // result; the info block below is inserted whatever the result is.
            execute = dialog.ShowDialog(dialog.master) == DialogResult.OK;
            if (dialog.info)
            {
                // Rebuilds a table from the plain text. rows[0] is the title line and is skipped,
                // and rows[1] is the column header, which fixes the column count pcs. For example,
                // the point list header "Numero\tKoodi\tN\tE\tZ" gives 5 columns, and each
                // following row fills one table row. Empty lines become rows of empty strings; any
                // other line is expected to split into at least pcs tab-separated fields.
                string[] rows = dialog.ListText.Text.Split('\n');
                int pcs = rows[1].Split('\t').Length;
                string[,] data = new string[checked(unchecked(rows.Length) - 1), pcs];
                for (int i = 1; i < rows.Length; i = checked(i + 1))
                {
                    string[] data1 = new string[pcs];
                    if (rows[i] == "")
                    {
                        for (int j = 0; j < data1.Length; j = checked(j + 1))
                        {
                            data1[j] = "";
                        }
                    }
                    else
                    {
                        data1 = rows[i].Split('\t');
                    }
                    for (int j = 0; j < pcs; j = checked(j + 1))
                    {
                        data[checked(i - 1), j] = data1[j];
                    }
                }
                InfoDialog.InsertInfoBlock(dialog.master.Document, dialog.title, data, dialog.hjust);
            }
            dialog.Dispose();
            return execute;
        }

        /// <summary>
        /// Keeps each group of toolbar buttons acting like radio buttons, since AutoCheck is off.
        /// It also moves the point-list check to an enabled button when a scope change disables the
        /// one that was checked.
        /// </summary>
        private void MenuUpdate()
        {
            ListAll.Checked = !ListSelected.Checked;
            if (iscalc)
            {
                CalcDetail.Checked = !CalcGroup.Checked;
            }
            else
            {
                if (ListSelected.Checked)
                {
                    PointPlan.Enabled = selplan;
                    PointControl.Enabled = selcontrol;
                    PointRelative.Enabled = selrelative;
                }
                else
                {
                    PointPlan.Enabled = plan;
                    PointControl.Enabled = control;
                    // Relative is never offered for the whole drawing, so switching from Selected
                    // to All while Relative is checked moves the check to Plan.
                    PointRelative.Enabled = false;
                }
                if (PointPlan.Checked && !PointPlan.Enabled)
                {
                    PointPlan.Checked = false;
                    PointControl.Checked = true;
                }
                if (PointControl.Checked && !PointControl.Enabled)
                {
                    PointControl.Checked = false;
                    PointPlan.Checked = true;
                }
                if (PointRelative.Checked && !PointRelative.Enabled)
                {
                    PointRelative.Checked = false;
                    PointPlan.Checked = true;
                }
            }
        }

        /// <summary>
        /// Builds the RTF from scratch on every call. A bold title sits on the first line, with a
        /// right tab at 8931 twips that pushes master.Text to the right edge. \pard then starts new
        /// tab stops for the columns. Right tabs (\tqr) go with hjust entry 1 and left tabs go with
        /// -1, so hjust mirrors the alignment of each column.
        /// </summary>
        private void ListUpdate()
        {
            vdDocument vdoc = master.Document;
            string rtf = @"{\rtf\ansi";
            if (iscalc)
            {
                // group[0] is not a list row: its Name is spliced straight into the RTF header
                // before any text, so the row loop starts at index 1.
                CalcCommands.ReadList(master, ListSelected.Checked, CalcGroup.Checked, out CalcCommands.Calculation[] group);
                rtf += group[0].Name;
                rtf = rtf + @"\tqr\tx8931\b LASKENTALISTA\b0\tab " + master.Text + @"\par\pard\tqr\tx3261\tqr\tx4395\tqr\tx5529\tqr\tx6663\tqr\tx7797\tqr\tx8931\b Nimi\tab Kpl\tab Pit.\tab Ala\tab Kork.\tab Seinä\tab Tilav.\b0\par ";
                hjust = new sbyte[] { -1, 1, 1, 1, 1, 1, 1 };
                title = "LASKENTALISTA";
                for (int i = 1; i < group.Length; i = checked(i + 1))
                {
                    // A row with a null Name becomes an empty paragraph in the detail view and is
                    // left out in the group view.
                    if (!CalcGroup.Checked && group[i].Name == null)
                    {
                        rtf += @"\par ";
                    }
                    else if (group[i].Name is not null)
                    {
                        // Each name is coloured through \cf with the row's Color as the index,
                        // then reset to \cf0 before the numeric columns.
                        rtf = rtf + @"\cf" + group[i].Color.ToString() + " " + group[i].Name + @"\cf0\tab " + Utility.NumberFormat(master, group[i].Pcs, Utility.NumberUnit.Pcs) + @"\tab " + Utility.NumberFormat(master, group[i].Length, Utility.NumberUnit.m) + @"\tab " + Utility.NumberFormat(master, group[i].Area, Utility.NumberUnit.m2) + @"\tab " + Utility.NumberFormat(master, group[i].Height, Utility.NumberUnit.m) + @"\tab " + Utility.NumberFormat(master, group[i].Wall, Utility.NumberUnit.m2) + @"\tab " + Utility.NumberFormat(master, group[i].Volume, Utility.NumberUnit.m3) + @"\par ";
                    }
                }
            }
            else
            {
                bool control = PointControl.Checked;
                bool relative = PointRelative.Checked;
                SurveyCommands.ReadList(master, ListSelected.Checked, control, out PointData.Point[] list);
                if (control)
                {
                    rtf = rtf + @"\tqr\tx8931\b TARKELISTA\b0\tab " + master.Text + @"\par\pard\tqr\tx2410\tqr\tx3969\tqr\tx5528\tqr\tx6379\tqr\tx7230\tqr\tx8080\tqr\tx8931\b Numero\tab N\tab E\tab Z\tab dN\tab dE\tab dNE\tab dZ\b0\par ";
                    hjust = new sbyte[] { -1, 1, 1, 1, 1, 1, 1, 1 };
                    title = "TARKELISTA";
                }
                else if (relative)
                {
                    // The line for the relative list runs from the first to the second point as
                    // ReadList returns them, before PointSort reorders the list, so at least two
                    // points are needed.
                    PointData.Point p0 = list[0];
                    PointData.Point p1 = list[1];
                    rtf = rtf + @"\tqr\tx8931\b LINJALISTA " + p0.Number + " -> " + p1.Number + @"\b0\tab " + master.Text + @"\par\pard\tqr\tx3828\tqr\tx5529\tqr\tx7230\tqr\tx8931\b Numero\tab A-Mitta\tab B-Mitta\tab Kulma\tab Matka\b0\par ";
                    hjust = new sbyte[] { -1, 1, 1, 1, 1 };
                    title = "LINJALISTA " + p0.Number + " -> " + p1.Number;
                }
                else
                {
                    rtf = rtf + @"\tqr\tx8931\b PISTELISTA\b0\tab " + master.Text + @"\par\pard\tx1843\tqr\tx5529\tqr\tx7230\tqr\tx8931 \b Numero\tab Koodi\tab N\tab E\tab Z\b0\par ";
                    hjust = new sbyte[] { -1, -1, 1, 1, 1 };
                    title = "PISTELISTA";
                }
                if (relative)
                {
                    PointData.Point p0 = list[0];
                    PointData.Point p1 = list[1];
                    for (int i = 0; i < list.Length; i = checked(i + 1))
                    {
                        // B first holds the length of p0->p1, with double.Epsilon keeping the
                        // divisor non-zero for coincident points. The next line reuses B for the
                        // signed perpendicular offset of the point from that line.
                        list[i].B = Math.Sqrt((p0.E - p1.E) * (p0.E - p1.E) + (p1.N - p0.N) * (p1.N - p0.N) + double.Epsilon);
                        // The signed offset is the cross product divided by the line length. With
                        // p0=(N0,E0)=(0,0) and p1=(10,0), the point (N4,E2) gives (0*4 + 10*2 +
                        // 0)/10 = 2, and points with smaller E come out negative.
                        list[i].B = ((p0.E - p1.E) * list[i].N + (p1.N - p0.N) * list[i].E + (p0.N * p1.E - p1.N * p0.E)) / list[i].B;
                        // D is the distance from p0, d1 the distance from p1 and d2 the length of
                        // the line. Pythagoras on each with B gives the distance measured along
                        // the line from p0 (A) and from p1 (a1).
                        list[i].D = Math.Sqrt((list[i].N - p0.N) * (list[i].N - p0.N) + (list[i].E - p0.E) * (list[i].E - p0.E) + double.Epsilon);
                        double d1 = Math.Sqrt((list[i].N - p1.N) * (list[i].N - p1.N) + (list[i].E - p1.E) * (list[i].E - p1.E) + double.Epsilon);
                        double d2 = Math.Sqrt((p1.N - p0.N) * (p1.N - p0.N) + (p1.E - p0.E) * (p1.E - p0.E) + double.Epsilon);
                        list[i].A = Math.Sqrt(Math.Abs(list[i].D * list[i].D - list[i].B * list[i].B));
                        double a1 = Math.Sqrt(Math.Abs(d1 * d1 - list[i].B * list[i].B));
                        // When a point lies further along the line from p1 than from p0, and also
                        // further than the line is long, it lies behind p0, so A becomes negative.
                        // For example, (N-3,E0) gives A=3, a1=13 and d2=10, so A becomes -3.
                        if (a1 > list[i].A && a1 - Math.Sqrt(double.Epsilon) > d2)
                        {
                            list[i].A = -list[i].A;
                        }
                        // atan(x/sqrt(1-x^2)) is the arcsine of B/D, the angle at p0 between the
                        // line and the point. Multiplying by 200/pi converts it to gon, with 400
                        // gon to a full turn. For (N4,E2), B/D = 2/4.472 gives about 29.52 gon.
                        list[i].H = list[i].B / (list[i].D + double.Epsilon);
                        list[i].H = Math.Atan(list[i].H / (Math.Sqrt(-list[i].H * list[i].H + 1.0) + double.Epsilon));
                        list[i].H = Math.Abs(list[i].H) * 200.0 / 3.1415926535898;
                        // The signs of A and B pick the quadrant. For example, (N-4,E-2) has A=-4
                        // and B=-2 and ends up at 200 + 29.52 = 229.52.
                        if (list[i].A < 0.0 && list[i].B > 0.0)
                        {
                            list[i].H = 200.0 - list[i].H;
                        }
                        if (list[i].A < 0.0 && list[i].B < 0.0)
                        {
                            list[i].H = 200.0 + list[i].H;
                        }
                        if (list[i].A > 0.0 && list[i].B < 0.0)
                        {
                            list[i].H = 400.0 - list[i].H;
                        }
                        // A value that rounds to 400 at five decimals, or that reaches 400, wraps
                        // to the range 0 to 400.
                        if (Math.Round(100000.0 * list[i].H + 0.5) / 100000.0 == 400.0)
                        {
                            list[i].H = 0.0;
                        }
                        if (list[i].H >= 400.0)
                        {
                            list[i].H -= 400.0;
                        }
                    }
                }
                PointData.PointSort(list);
                for (int i = 0; i < list.Length; i = checked(i + 1))
                {
                    PointData.ToDrawing(vdoc, ref list[i]);
                    if (control)
                    {
                        rtf = rtf + list[i].Number + @"\tab " + Utility.NumberFormat(master, list[i].N, Utility.NumberUnit.m) + @"\tab " + Utility.NumberFormat(master, list[i].E, Utility.NumberUnit.m) + @"\tab " + Utility.NumberFormat(master, list[i].Z, Utility.NumberUnit.m) + @"\tab ";
                        string name = list[i].Insert.Block.Name;
                        // The "+" and "±" signs are removed from dZ before it is shown.
                        string dz = list[i].dZ.Replace("+", "").Replace("±", "");
                        // The block name decides which deviations a control point has:
                        // MM_REAL_LEVEL shows only dZ, other MM_REAL_ blocks show dNE and dZ, and
                        // the rest show dN, dE and dZ. Empty columns are filled with spaces so
                        // every row keeps the same tab count that the info-block parser and Excel
                        // export rely on.
                        if (name == "MM_REAL_LEVEL")
                        {
                            rtf = rtf + @"    \tab     \tab     \tab " + dz + @"\par ";
                        }
                        else if (name.StartsWith("MM_REAL_"))
                        {
                            rtf = rtf + @"    \tab     \tab " + list[i].dNE + @"\tab " + dz + @"\par ";
                        }
                        else
                        {
                            rtf = rtf + list[i].dN + @"\tab " + list[i].dE + @"\tab     \tab " + dz + @"\par ";
                        }
                    }
                    else if (relative)
                    {
                        rtf = rtf + list[i].Number + @"\tab " + Utility.NumberFormat(master, list[i].A, Utility.NumberUnit.mm) + @"\tab " + Utility.NumberFormat(master, list[i].B, Utility.NumberUnit.mm) + @"\tab " + Utility.NumberFormat(master, list[i].H, Utility.NumberUnit.Scale) + @"\tab " + Utility.NumberFormat(master, list[i].D, Utility.NumberUnit.m) + @"\par ";
                    }
                    else
                    {
                        rtf = rtf + list[i].Number + @"\tab " + list[i].Code + @"\tab " + Utility.NumberFormat(master, list[i].N, Utility.NumberUnit.m) + @"\tab " + Utility.NumberFormat(master, list[i].E, Utility.NumberUnit.m) + @"\tab " + Utility.NumberFormat(master, list[i].Z, Utility.NumberUnit.m) + @"\par ";
                    }
                }
            }
            rtf += "}";
            // RTF is 7-bit: letters such as ä and ö go as \uN? escapes, else Mono's reader shows them as '?'.
            ListText.Rtf = System.Text.RegularExpressions.Regex.Replace(rtf, "[^\x00-\x7F]", m => @"\u" + ((int)m.Value[0]).ToString() + "?");
        }

        /// <summary>
        /// ListCalc_Click, ListPoint_Click and ListScope_Click work the same way. A click on the
        /// button that is already checked does nothing; any other click moves the check within its
        /// group and rebuilds the list.
        /// </summary>
        private void ListCalc_Click(object sender, EventArgs e)
        {
            if (!(sender as ToolButton).Checked)
            {
                CalcGroup.Checked = sender == CalcGroup;
                CalcDetail.Checked = sender == CalcDetail;
                MenuUpdate();
                ListUpdate();
            }
        }

        private void ListPoint_Click(object sender, EventArgs e)
        {
            if (!(sender as ToolButton).Checked)
            {
                PointPlan.Checked = sender == PointPlan;
                PointControl.Checked = sender == PointControl;
                PointRelative.Checked = sender == PointRelative;
                MenuUpdate();
                ListUpdate();
            }
        }

        private void ListScope_Click(object sender, EventArgs e)
        {
            if (!(sender as ToolButton).Checked)
            {
                ListAll.Checked = sender == ListAll;
                ListSelected.Checked = sender == ListSelected;
                MenuUpdate();
                ListUpdate();
            }
        }

        private void ListSave_Click(object sender, EventArgs e)
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = "RTF -tiedosto (*.rtf)|*.rtf";
            dialog.FilterIndex = 1;
            dialog.Title = "Tallenna";
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // SaveFile with only a path writes the RichTextBox content in RTF format.
                ListText.SaveFile(dialog.FileName);
            }
            dialog.Dispose();
        }

        private void ListExcel_Click(object sender, EventArgs e)
        {
            try
            {
                // The clipboard gets the RTF with every '.' replaced by ','. The sheet cells below
                // are filled from the plain text, which keeps its decimal points.
                Clipboard.SetDataObject(new DataObject(DataFormats.Rtf, ListText.Rtf.Replace('.', ',')));
                // Excel is driven by late-bound COM through reflection, so no interop assembly is
                // referenced. Any failure in these calls, including a missing ProgID, ends in the
                // message box.
                object excel = Activator.CreateInstance(Type.GetTypeFromProgID("Excel.Application"));
                excel.GetType().InvokeMember("Visible", BindingFlags.SetProperty, null, excel, new object[] { true });
                object workbooks = excel.GetType().InvokeMember("Workbooks", BindingFlags.GetProperty, null, excel, null);
                object workbook = workbooks.GetType().InvokeMember("Add", BindingFlags.InvokeMethod, null, workbooks, new object[] { System.Reflection.Missing.Value });
                object worksheet = workbook.GetType().InvokeMember("Worksheets", BindingFlags.GetProperty, null, workbook, new object[] { 1 });
                string[] rows = ListText.Text.Split('\n');
                int y = 0;
                foreach (string row in rows)
                {
                    string[] columns = row.Split('\t');
                    int x = 0;
                    // Excel cells are 1-based. y is increased before each row and x inside the
                    // Cells argument, so the first field of the first line goes to Cells(1,1), and
                    // the line "Nimi\tKpl" as the second line fills (2,1) and (2,2).
                    y = checked(y + 1);
                    foreach (string column in columns)
                    {
                        object cell = worksheet.GetType().InvokeMember("Cells", BindingFlags.GetProperty, null, worksheet, new object[] { y, x = checked(x + 1) });
                        cell.GetType().InvokeMember("Value", BindingFlags.SetProperty, null, cell, new object[] { column });
                    }
                }
            }
            catch
            {
                MessageBox.Show(master, "Microsoft Excel ei vastaa.");
            }
        }

        private void ListInsert_Click(object sender, EventArgs e)
        {
            // Only sets the flag and closes the form; the insert happens in InternalExecute after
            // ShowDialog returns.
            info = true;
            Close();
        }

        private void ListPrint_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.PrintDialog dialog = new System.Windows.Forms.PrintDialog();
            dialog.AllowPrintToFile = false;
            dialog.AllowCurrentPage = false;
            dialog.AllowSomePages = false;
            dialog.ShowHelp = false;
            dialog.PrintToFile = false;
            dialog.UseEXDialog = true;
            // The print settings chosen are stored back on ListPrinting, so the next print from
            // this dialog starts with them.
            dialog.PrinterSettings = ListPrinting.PrinterSettings;
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                ListPrinting.PrinterSettings = dialog.PrinterSettings;
                ListPrinting.Print();
            }
            dialog.Dispose();
        }

        /// <summary>
        /// Renders one page of the rich text from printpos onward and stores the returned index of
        /// the first character that did not fit. HasMorePages is set while that index is below
        /// TextLength, so each page starts where the last one stopped.
        /// </summary>
        private void ListPrinting_PrintPage(object sender, PrintPageEventArgs e)
        {
            NativeMethods.CHARRANGE range;
            range.cpMin = ((IntPtr)printpos).ToInt32();
            range.cpMax = ListText.TextLength;
            NativeMethods.RECT rect;
            // Page and margin bounds arrive in hundredths of an inch, while the FORMATRANGE
            // rectangles use twips (1440 per inch), so every value is multiplied by 14.4; for
            // example, 100 becomes 1440.
            rect.top = checked((int)(e.MarginBounds.Top * 14.4));
            rect.bottom = checked((int)(e.MarginBounds.Bottom * 14.4));
            rect.left = checked((int)(e.MarginBounds.Left * 14.4));
            rect.right = checked((int)(e.MarginBounds.Right * 14.4));
            NativeMethods.RECT pagerect;
            pagerect.top = checked((int)(e.PageBounds.Top * 14.4));
            pagerect.bottom = checked((int)(e.PageBounds.Bottom * 14.4));
            pagerect.left = checked((int)(e.PageBounds.Left * 14.4));
            pagerect.right = checked((int)(e.PageBounds.Right * 14.4));
            IntPtr hdc = e.Graphics.GetHdc();
            NativeMethods.FORMATRANGE formatrange;
            formatrange.chrg = range;
            formatrange.hdc = hdc;
            formatrange.hdcTarget = hdc;
            formatrange.rc = rect;
            formatrange.rcPage = pagerect;
            // The structure is copied into unmanaged memory for the message and freed right after
            // the call. The device context is released only after the control has drawn into it.
            IntPtr lParam = Marshal.AllocCoTaskMem(Marshal.SizeOf(formatrange));
            Marshal.StructureToPtr(formatrange, lParam, false);
            printpos = NativeMethods.SendMessage(ListText.Handle, 1081, new IntPtr(1), lParam);
            Marshal.FreeCoTaskMem(lParam);
            e.Graphics.ReleaseHdc(hdc);
            e.HasMorePages = ((IntPtr)printpos).ToInt32() < ListText.TextLength;
        }

        /// <summary>
        /// Resets printpos so that the next print job starts at the first character again.
        /// </summary>
        private void ListPrinting_EndPrint(object sender, PrintEventArgs e)
        {
            printpos = IntPtr.Zero;
            NativeMethods.SendMessage(ListText.Handle, 1081, new IntPtr(0), new IntPtr(0));
        }
    }
}
