using System;
using System.Collections.Generic;
using System.Drawing;
using VectorDraw.Geometry;
using VectorDraw.Professional.Constants;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;

namespace mm
{
    /// <summary>
    /// Quantity calculation of the figures tagged MM_CLC. A tagged figure counts as one piece with
    /// its length (lines, arcs, circles, polylines) and plan area (circles, closed polylines). The
    /// value of MM_CLC is the piece's height in drawing units, so its wall area is length × height
    /// and its volume area × height.
    /// </summary>
    internal class CalcCommands : Commands
    {
        /// <summary>
        /// One row of the calculation list. Color is an index into the RTF colour table that the
        /// first row's Name holds; a null Name is a blank line. Lengths, areas and volumes are in
        /// drawing units.
        /// </summary>
        public class Calculation
        {
            public string Name;
            public int Color;
            public double Pcs, Length, Area, Height, Wall, Volume;
        }

        public CalcCommands(MasterForm master) : base(master)
        {
            Master.AddNonRepeatAction("CalcList");
        }

        public override void MenuUpdate()
        {
            bool exists = false;
            foreach (vdFigure figure in Master.Document.ActiveLayOut.Entities)
            {
                if (!figure.Deleted && figure.XProperties.FindName("MM_CLC") != null)
                {
                    exists = true;
                    break;
                }
            }
            Utility.MenuEnable(Master.CalcList, Master.Idle && exists);
        }

        public void CalcList()
        {
            ListDialog.Execute(this);
        }

        /// <summary>
        /// Reads the tagged figures of the selection, or of the whole layout, layer by layer in
        /// name order. grouped gives one total row a layer; otherwise each layer's total row is
        /// followed by its pieces and a blank line. list[0] is not a row: its Name is the RTF
        /// colour table, one colour a layer, so that row colour i is the colour of layer i.
        /// </summary>
        public static void ReadList(MasterForm master, bool selected, bool grouped, out Calculation[] list)
        {
            vdDocument doc = master.Document;
            var figures = new List<vdFigure>();
            if (selected)
            {
                foreach (vdFigure figure in master.Selection) { figures.Add(figure); }
            }
            else
            {
                foreach (vdFigure figure in doc.ActiveLayOut.Entities) { figures.Add(figure); }
            }

            var layers = new SortedDictionary<string, List<Calculation>>(StringComparer.CurrentCultureIgnoreCase);
            foreach (vdFigure figure in figures)
            {
                if (figure.Deleted || figure.Layer.Frozen || figure.XProperties.FindName("MM_CLC") == null)
                {
                    continue;
                }
                var item = new Calculation();
                item.Name = "   " + KindName(figure);
                item.Pcs = 1;
                Measure(figure, out item.Length, out item.Area);
                item.Height = Utility.PropertyGet(figure, "MM_CLC", 0.0);
                item.Wall = item.Length * item.Height;
                item.Volume = item.Area * item.Height;
                if (!layers.TryGetValue(figure.Layer.Name, out List<Calculation> rows))
                {
                    rows = new List<Calculation>();
                    layers.Add(figure.Layer.Name, rows);
                }
                rows.Add(item);
            }

            var result = new List<Calculation>();
            string table = @"{\colortbl ;";
            int index = 0;
            foreach (KeyValuePair<string, List<Calculation>> layer in layers)
            {
                index++;
                Color color = doc.Layers.FindName(layer.Key).PenColor.SystemColor;
                // A white or nearly white layer would vanish on paper, so it is listed black.
                if (color.GetBrightness() > 0.9f)
                {
                    color = Color.Black;
                }
                table += @"\red" + color.R.ToString() + @"\green" + color.G.ToString() + @"\blue" + color.B.ToString() + ";";

                // The total's height is the pieces' common height, or NaN (shown empty) if they differ.
                var total = new Calculation { Name = RtfText(layer.Key), Color = index, Height = layer.Value[0].Height };
                foreach (Calculation item in layer.Value)
                {
                    item.Color = index;
                    total.Pcs += item.Pcs;
                    total.Length += item.Length;
                    total.Area += item.Area;
                    total.Wall += item.Wall;
                    total.Volume += item.Volume;
                    if (item.Height != total.Height)
                    {
                        total.Height = double.NaN;
                    }
                }
                result.Add(total);
                if (!grouped)
                {
                    result.AddRange(layer.Value);
                    result.Add(new Calculation());
                }
            }
            result.Insert(0, new Calculation { Name = table + "}" });
            list = result.ToArray();
        }

        private static string KindName(vdFigure figure)
        {
            if (figure is vdLine) { return "Viiva"; }
            if (figure is vdArc) { return "Kaari"; }
            if (figure is vdCircle) { return "Ympyrä"; }
            if (figure is vdPolyline) { return "Murtoviiva"; }
            if (figure is vdInsert insert) { return "Lohko " + RtfText(insert.Block.Name); }
            return "Kuvio";
        }

        /// <summary>
        /// Length and plan area in drawing units; figures without a length or an area give 0.
        /// </summary>
        private static void Measure(vdFigure figure, out double length, out double area)
        {
            length = 0.0;
            area = 0.0;
            if (figure is vdLine line)
            {
                length = line.Length();
            }
            else if (figure is vdArc arc)
            {
                length = arc.Length();
            }
            else if (figure is vdCircle circle)
            {
                length = 2.0 * Math.PI * circle.Radius;
                area = Math.PI * circle.Radius * circle.Radius;
            }
            else if (figure is vdPolyline polyline)
            {
                length = polyline.Length();
                if (polyline.Flag == VdConstPlineFlag.PlFlagCLOSE || polyline.VertexList.IsClosed(0.0))
                {
                    gPoints outline = polyline.GetSamplePoints(40, 0.0);
                    area = Math.Abs(outline.Area());
                }
            }
        }

        /// <summary>
        /// The list is RTF, so the characters that RTF reserves are escaped.
        /// </summary>
        private static string RtfText(string text)
        {
            return text.Replace(@"\", @"\\").Replace("{", @"\{").Replace("}", @"\}");
        }
    }
}
