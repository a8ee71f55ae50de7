/*
 * Execute gathers every candidate position from the selection into four per-kind lists and the
 * positions of existing survey points from the active layout, then shows the dialog. While it is
 * open, each kind toggle or number edit calls CountUpdate, which reruns NewPositions to refresh
 * the count and the OK button. On OK the final positions are numbered and inserted inside one undo
 * step, and the new points then become the selection. The lists, the tolerance and the master form
 * are fields set by Execute, which is the only place that fills them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;

namespace mm
{
    /// <summary>
    /// Makes survey points from the selected figures: at polyline vertices, at the ends of lines
    /// and arcs, at the centres of circles and arcs, and at CAD points. A position that already
    /// holds a survey point (within 1 mm in plan) gets no new one. The points are numbered on
    /// from the number field, past the numbers already in use, and inserted through
    /// SurveyCommands.Insert with the current symbol, size and visibility defaults.
    /// </summary>
    internal class AutoDialog : Form
    {
        /// <summary>
        /// Set by Execute right after construction; nothing reads it before that.
        /// </summary>
        private MasterForm master;
        /// <summary>
        /// The candidate positions of each kind, in the order of the kind check boxes.
        /// </summary>
        private readonly List<gPoint>[] positions = { new List<gPoint>(), new List<gPoint>(), new List<gPoint>(), new List<gPoint>() };
        /// <summary>
        /// Insertion points of the survey points already in the active layout; NewPositions seeds
        /// its duplicate check with them.
        /// </summary>
        private readonly List<gPoint> existing = new List<gPoint>();
        /// <summary>
        /// The plan distance under which two positions count as the same, in drawing units: 1 in a
        /// millimetre drawing and 0.001 otherwise.
        /// </summary>
        private double tolerance;

        private CheckBox Vertices;
        private CheckBox Ends;
        private CheckBox Centers;
        private CheckBox CadPoints;
        /// <summary>
        /// Built in InitializeComponent in the same order as positions, so kinds[i] switches
        /// positions[i] on and off; Execute and NewPositions rely on this pairing.
        /// </summary>
        private CheckBox[] kinds;
        private GroupBox KindBox;
        private GroupBox NumberBox;
        private Label NumberLabel;
        private TextBox Number;
        private Label CodeLabel;
        private TextBox Code;
        private Label CountLabel;
        private Button OKButton;
        private Button CloseButton;

        public AutoDialog()
        {
            InitializeComponent();
        }

        public static bool Execute(SurveyCommands survey)
        {
            var dialog = new AutoDialog();
            dialog.master = survey.Master;
            vdDocument doc = dialog.master.Document;
            vdLayer layer0 = doc.Layers.FindName("0");
            dialog.tolerance = Utility.UnitIsMM(doc) ? 1.0 : 0.001;

            // Deleted figures in the selection give no candidates.
            foreach (vdFigure figure in dialog.master.Selection)
            {
                if (!figure.Deleted)
                {
                    dialog.AddPositions(figure);
                }
            }
            // This scans the whole active layout, not only the selection, so a survey point
            // anywhere blocks a new one at its position.
            foreach (vdFigure figure in doc.ActiveLayOut.Entities)
            {
                if (!figure.Deleted && figure is vdInsert insert && figure.XProperties.FindName("MM_PNT") != null)
                {
                    dialog.existing.Add(insert.InsertionPoint);
                }
            }

            string[] names = { "Taitepisteet", "Päätepisteet", "Keskipisteet", "Pisteet" };
            for (int i = 0; i < 4; i++)
            {
                // Two selected lines, for example, give "Päätepisteet (4)". A kind with no
                // candidates is unchecked and disabled.
                dialog.kinds[i].Text = names[i] + " (" + dialog.positions[i].Count.ToString() + ")";
                dialog.kinds[i].Checked = dialog.positions[i].Count != 0;
                dialog.kinds[i].Enabled = dialog.positions[i].Count != 0;
            }
            // The handler is attached only after the initial Checked values are set, so setting
            // them does not call CountUpdate four times.
            foreach (CheckBox check in dialog.kinds)
            {
                check.CheckedChanged += new EventHandler(dialog.Kind_CheckedChanged);
            }
            dialog.Number.Text = Utility.PropertyGet(layer0, "MM_NR", "1");
            // Tag keeps the last accepted number, which Number_Validating restores after invalid
            // input.
            dialog.Number.Tag = dialog.Number.Text;
            dialog.Code.Text = Utility.PropertyGet(layer0, "MM_CD", "");
            dialog.CountUpdate();

            bool ok = dialog.ShowDialog(dialog.master) == DialogResult.OK;
            if (ok)
            {
                // Recomputed here so that the check boxes' final state decides which positions are
                // inserted.
                List<gPoint> news = dialog.NewPositions();
                var used = SurveyCommands.GetAllPointNumbers(doc);
                int step;
                // A missing or non-numeric MM_STEP on layer "0", or any value below 1, falls back
                // to a step of 1.
                if (!int.TryParse(Utility.PropertyGet(layer0, "MM_STEP", "1"), out step) || step < 1)
                {
                    step = 1;
                }
                string number = dialog.Number.Text;

                dialog.master.Progress.Wait(true);
                int undo = Utility.UndoBegin(doc);
                var inserts = new List<vdInsert>();
                for (int i = 0; i < news.Count; i++)
                {
                    dialog.master.Progress.Percent(Utility.Percent(i, news.Count));
                    // Numbers already in the drawing, or taken earlier in this loop, are skipped
                    // by advancing with the step until a free one is found.
                    while (used.Contains(number))
                    {
                        number = PointData.NumberNext(number, step);
                    }
                    // Recording the number here keeps later iterations from reusing it.
                    used.Add(number);
                    PointData.Point point = PointData.FromDrawingPoint(doc, news[i]);
                    point.Number = number;
                    point.Code = dialog.Code.Text;
                    inserts.Add(survey.Insert(point, false));
                    number = PointData.NumberNext(number, step);
                }
                Utility.UndoEnd(doc, inserts.Count == 0, undo);

                // The new points replace the selection, so the ribbon shows them at once.
                vdSelection selection = dialog.master.Selection;
                Utility.SelectNone(selection);
                // The selection is rebuilt with its events frozen and with undo recording switched
                // off; both settings are restored in reverse order after the loop.
                selection.FreezeEvents = true;
                doc.UndoHistory.PushEnable(false);
                foreach (vdInsert insert in inserts)
                {
                    selection.AddItem(insert, false);
                    insert.HighLight = true;
                    insert.ShowGrips = true;
                    insert.Invalidate();
                }
                doc.UndoHistory.PopEnable();
                selection.FreezeEvents = false;
                // The progress display is reset before the summary message appears.
                dialog.master.Progress.Percent(0);
                dialog.master.Progress.Wait(false);
                MessageBox.Show(dialog.master, "Lisätty " + inserts.Count.ToString() + " mittapistettä.", "Automaattiset pisteet", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            dialog.Dispose();
            return ok;
        }

        /// <summary>
        /// Adds the positions of one selected figure to its kinds. Polyline vertices are taken
        /// through the polyline's own coordinate system into world coordinates.
        /// </summary>
        private void AddPositions(vdFigure figure)
        {
            if (figure is vdPolyline polyline)
            {
                foreach (gPoint vertex in polyline.VertexList)
                {
                    positions[0].Add(polyline.ECSMatrix.Transform(vertex));
                }
            }
            else if (figure is vdLine line)
            {
                positions[1].Add(line.StartPoint);
                positions[1].Add(line.EndPoint);
            }
            else if (figure is vdArc arc)
            {
                positions[1].Add(arc.getStartPoint());
                positions[1].Add(arc.getEndPoint());
                positions[2].Add(arc.Center);
            }
            else if (figure is vdCircle circle)
            {
                positions[2].Add(circle.Center);
            }
            else if (figure is vdPoint point)
            {
                positions[3].Add(point.InsertionPoint);
            }
        }

        /// <summary>
        /// The positions of the checked kinds, each once, leaving out those within the tolerance
        /// in plan of a survey point or of a position taken before it.
        /// </summary>
        private List<gPoint> NewPositions()
        {
            // The duplicate check works on a copy of existing, because CountUpdate calls this
            // method repeatedly and it must leave the fields unchanged.
            var taken = new List<gPoint>(existing);
            var news = new List<gPoint>();
            for (int i = 0; i < 4; i++)
            {
                if (!kinds[i].Checked)
                {
                    continue;
                }
                foreach (gPoint p in positions[i])
                {
                    // Only the plan distance counts. With a tolerance of 1, a line end at (0,0,0)
                    // and an arc start at (0.5,0,10) give one point. Kinds are visited in
                    // check-box order, so a vertex wins over an end at the same spot.
                    if (!taken.Exists(t => t.Distance2D(p) <= tolerance))
                    {
                        taken.Add(p);
                        news.Add(p);
                    }
                }
            }
            return news;
        }

        private void CountUpdate()
        {
            // Each call does a full pass over every checked candidate against every position kept
            // so far.
            int count = NewPositions().Count;
            CountLabel.Text = "Uusia pisteitä " + count.ToString();
            // OK needs at least one new position and a valid start number.
            OKButton.Enabled = count != 0 && PointData.NumberValid(Number.Text);
        }

        private void Kind_CheckedChanged(object sender, EventArgs e)
        {
            CountUpdate();
        }

        /// <summary>
        /// This runs when focus leaves the number box.
        /// </summary>
        private void Number_Validating(object sender, CancelEventArgs e)
        {
            // An invalid number is put back to the last valid one.
            if (PointData.NumberValid(Number.Text))
            {
                Number.Tag = Number.Text;
            }
            else
            {
                Utility.Beep();
                Number.Text = Number.Tag as string;
            }
            CountUpdate();
        }

        private static CheckBox NewCheck(string name, int row)
        {
            var check = new CheckBox();
            check.ForeColor = SystemColors.ControlText;
            // Rows are 25 pixels apart, so the fourth box (row 3) sits at y 95 inside the group
            // box.
            check.Location = new Point(12, 20 + row * 25);
            check.Name = name;
            check.Size = new Size(270, 22);
            return check;
        }

        private void InitializeComponent()
        {
            Vertices = NewCheck("Vertices", 0);
            Ends = NewCheck("Ends", 1);
            Centers = NewCheck("Centers", 2);
            CadPoints = NewCheck("CadPoints", 3);
            kinds = new CheckBox[] { Vertices, Ends, Centers, CadPoints };
            KindBox = new GroupBox();
            NumberBox = new GroupBox();
            NumberLabel = new Label();
            Number = new TextBox();
            CodeLabel = new Label();
            Code = new TextBox();
            CountLabel = new Label();
            OKButton = Utility.DialogButton("OKButton", "OK", 143, 236, DialogResult.OK);
            CloseButton = Utility.DialogButton("CloseButton", "&Peruuta", 230, 236, DialogResult.Cancel);
            KindBox.SuspendLayout();
            NumberBox.SuspendLayout();
            SuspendLayout();

            // KindBox
            foreach (CheckBox check in kinds)
            {
                KindBox.Controls.Add(check);
            }
            KindBox.ForeColor = SystemColors.GrayText;
            KindBox.Location = new Point(16, 13);
            KindBox.Name = "KindBox";
            KindBox.Size = new Size(291, 124);
            KindBox.TabStop = false;
            KindBox.Text = "Pisteet valituista kuvioista";

            // NumberLabel, Number, CodeLabel, Code
            NumberLabel.ForeColor = SystemColors.ControlText;
            NumberLabel.Location = new Point(9, 23);
            NumberLabel.Name = "NumberLabel";
            NumberLabel.Size = new Size(110, 20);
            NumberLabel.Text = "Alkunumero";
            Number.Location = new Point(131, 20);
            Number.Name = "Number";
            Number.Size = new Size(150, 23);
            Number.TabIndex = 0;
            Number.Validating += new CancelEventHandler(Number_Validating);
            CodeLabel.ForeColor = SystemColors.ControlText;
            CodeLabel.Location = new Point(9, 52);
            CodeLabel.Name = "CodeLabel";
            CodeLabel.Size = new Size(110, 20);
            CodeLabel.Text = "Koodi";
            Code.Location = new Point(131, 49);
            Code.Name = "Code";
            Code.Size = new Size(150, 23);
            Code.TabIndex = 1;

            // NumberBox
            NumberBox.Controls.Add(NumberLabel);
            NumberBox.Controls.Add(Number);
            NumberBox.Controls.Add(CodeLabel);
            NumberBox.Controls.Add(Code);
            NumberBox.ForeColor = SystemColors.GrayText;
            NumberBox.Location = new Point(16, 145);
            NumberBox.Name = "NumberBox";
            NumberBox.Size = new Size(291, 82);
            NumberBox.TabStop = false;
            NumberBox.Text = "Numerointi";

            // CountLabel
            CountLabel.Location = new Point(16, 240);
            CountLabel.Name = "CountLabel";
            CountLabel.Size = new Size(124, 20);

            // AutoDialog
            Utility.DialogStyle(this, OKButton, CloseButton);
            ClientSize = new Size(323, 276);
            Controls.Add(KindBox);
            Controls.Add(NumberBox);
            Controls.Add(CountLabel);
            Controls.Add(OKButton);
            Controls.Add(CloseButton);
            Name = "AutoDialog";
            Text = "Automaattiset mittapisteet";
            KindBox.ResumeLayout(false);
            NumberBox.ResumeLayout(false);
            NumberBox.PerformLayout();
            ResumeLayout(false);
        }
    }
}
