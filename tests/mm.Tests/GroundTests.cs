using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdPrimaries;
using Xunit;

namespace mm.Tests
{
    public class GroundTests
    {
        /// <summary>
        /// Millimetres in a metre: a new drawing (the template) is in millimetres.
        /// </summary>
        private const double M = 1000;

        /// <summary>
        /// Twelve survey points on a 30 × 20 m site, heights 10 to 14 m.
        /// </summary>
        private static readonly double[,] Site =
        {
            { 0, 0, 10 }, { 10, 0, 11 }, { 20, 0, 12 }, { 30, 0, 11.5 },
            { 0, 10, 10.5 }, { 10, 10, 13 }, { 20, 10, 12.5 }, { 30, 10, 12 },
            { 0, 20, 11 }, { 10, 20, 12 }, { 20, 20, 14 }, { 30, 20, 13 },
        };

        private static gPoint At(double x, double y, double z)
        {
            return new gPoint(x * M, y * M, z * M);
        }

        /// <summary>
        /// The clicks that insert the site's survey points, ended by Esc.
        /// </summary>
        private static List<object> SitePoints()
        {
            var clicks = new List<object>();
            for (int i = 0; i < Site.GetLength(0); i++)
            {
                clicks.Add(At(Site[i, 0], Site[i, 1], Site[i, 2]));
            }
            clicks.Add(Host.Esc);
            return clicks;
        }

        /// <summary>
        /// The live surfaces (polyfaces tagged MM_TRI) of the drawing, in drawing order.
        /// </summary>
        private static List<vdPolyface> Surfaces(MasterForm master)
        {
            var found = new List<vdPolyface>();
            foreach (vdFigure figure in master.Document.Model.Entities)
            {
                if (!figure.Deleted && figure is vdPolyface face && face.XProperties.FindName("MM_TRI") != null)
                {
                    found.Add(face);
                }
            }
            return found;
        }

        /// <summary>
        /// The height in metres of a surface at (x, y) m in plan; NaN outside it.
        /// </summary>
        private static double HeightAt(vdPolyface surface, double x, double y)
        {
            var point = new gPoint(x * M, y * M);
            foreach (gTriangle triangle in surface.GetTriangles())
            {
                if (Globals.PointInTriangle(point, triangle.P1, triangle.P2, triangle.P3))
                {
                    return Globals.InterpolatePointInTriangle(point.Point2d, triangle.P1, triangle.P2, triangle.P3) / M;
                }
            }
            return double.NaN;
        }

        /// <summary>
        /// The plan area of a surface in square metres.
        /// </summary>
        private static double Area(vdPolyface surface)
        {
            double area = 0;
            foreach (gTriangle t in surface.GetTriangles())
            {
                area += Math.Abs((t.P2.x - t.P1.x) * (t.P3.y - t.P1.y) - (t.P2.y - t.P1.y) * (t.P3.x - t.P1.x)) / 2 / M / M;
            }
            return area;
        }

        private static T Field<T>(Form dialog, string name)
        {
            return (T)dialog.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
        }

        /// <summary>
        /// Clicks a control of the dialog, as the user does.
        /// </summary>
        private static void Click(Form dialog, string name)
        {
            Control control = Field<Control>(dialog, name);
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
        }

        /// <summary>
        /// The texts of the labels in a window, in order.
        /// </summary>
        private static List<string> Texts(Control parent)
        {
            var texts = new List<string>();
            foreach (Control control in parent.Controls)
            {
                if (control is Label)
                {
                    texts.Add(control.Text);
                }
                texts.AddRange(Texts(control));
            }
            return texts;
        }

        /// <summary>
        /// A handler that keeps the texts of the next window (the message of a message box) and
        /// closes it.
        /// </summary>
        private static Action<Form> Keep(List<string> texts)
        {
            return dialog =>
            {
                FieldInfo message = dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                if (message != null)
                {
                    texts.Add((string)message.GetValue(dialog));
                }
                texts.AddRange(Texts(dialog));
                dialog.Close();
            };
        }

        [Fact]
        public void TriangulatePointsMakesASurfaceOfSurveyPointsWithABreakline()
        {
            List<object> answers = SitePoints();
            // The breakline, a ditch lower than the ground around it, drawn with RegionDraw.
            answers.AddRange(new object[] { At(2, 3, 9), At(15, 9, 9.5), At(28, 17, 10), Host.Esc });
            answers.Add((Action<Form>)(dialog =>
            {
                Click(dialog, "BreaklinesAll");
                Click(dialog, "OKButton");
            }));
            Host.Run(master =>
            {
                master.MenuCommand(master.PointInsert);
                master.MenuCommand(master.RegionDraw);
                master.MenuCommand(master.TriangulatePoints);
                vdPolyface surface = Assert.Single(Surfaces(master));
                Assert.Equal("_MAASTOTASO 1", surface.Layer.Name);
                Assert.Equal(600, Area(surface), 6);
                for (int i = 0; i < Site.GetLength(0); i++)
                {
                    Assert.Equal(Site[i, 2], HeightAt(surface, Site[i, 0], Site[i, 1]), 6);
                }
                // Along the breakline the surface follows the line, not the points around it.
                Assert.Equal(9.25, HeightAt(surface, 8.5, 6), 6);
                Assert.Equal(9.75, HeightAt(surface, 21.5, 13), 6);
            }, answers.ToArray());
        }

        [Fact]
        public void TriangulatePointsMakesASurfaceOfCadPointsOfAGtFileOnANewLayer()
        {
            // Map coordinates in metres: the GT file's points and breakline become CAD points and a
            // polyline when the program opens it.
            const double E = 2500000, N = 6700000;
            var lines = new List<string>();
            double[,] breakline = { { 2, 3, 9 }, { 15, 9, 9.5 }, { 28, 17, 10 } };
            for (int i = 0; i < 3; i++)
            {
                lines.Add(string.Format(CultureInfo.InvariantCulture, "{0,8}{1,8}{2,8}{3,8}{4,14:F3}{5,14:F3}{6,14:F3}",
                    1, 5, "OJA", 100 + i, N + breakline[i, 1], E + breakline[i, 0], breakline[i, 2]));
            }
            for (int i = 0; i < Site.GetLength(0); i++)
            {
                lines.Add(string.Format(CultureInfo.InvariantCulture, "{0,8}{1,8}{2,8}{3,8}{4,14:F3}{5,14:F3}{6,14:F3}",
                    1, 0, "MAA", 1 + i, N + Site[i, 1], E + Site[i, 0], Site[i, 2]));
            }
            string file = Path.Combine(Host.Dir, "site.gt");
            File.WriteAllLines(file, lines);
            Host.Run(master =>
            {
                MenuCommands.FileRemember(file);
                master.MenuUpdate();
                master.MenuCommand(master.FileRecent1);
                master.MenuCommand(master.TriangulatePoints);
                vdPolyface surface = Assert.Single(Surfaces(master));
                Assert.Equal("Pohja", surface.Layer.Name);
                Assert.Equal(600, Area(surface) * M * M, 6);
                for (int i = 0; i < Site.GetLength(0); i++)
                {
                    Assert.Equal(Site[i, 2], HeightAt(surface, (E + Site[i, 0]) / M, (N + Site[i, 1]) / M) * M, 6);
                }
                Assert.Equal(9.25, HeightAt(surface, (E + 8.5) / M, (N + 6) / M) * M, 6);
                Assert.Equal(9.75, HeightAt(surface, (E + 21.5) / M, (N + 13) / M) * M, 6);
            }, (Action<Form>)(dialog =>
            {
                Assert.True(Field<CheckBox>(dialog, "CadPoints").Checked);
                Click(dialog, "BreaklinesAll");
                Click(dialog, "LayerNew");
                Field<TextBox>(dialog, "LayerNewName").Text = "Pohja";
                Click(dialog, "OKButton");
            }));
        }

        /// <summary>
        /// A handler for the triangulate dialog that reads the points of a file in the given format,
        /// as its Open button leaves them, and presses OK.
        /// </summary>
        private static Action<Form> Import(string file, PointData.Formats format)
        {
            return dialog =>
            {
                Click(dialog, "PointsImport");
                Field<TextBox>(dialog, "PointsFile").Tag = file;
                Field<TextBox>(dialog, "PointsFile").Text = Path.GetFileName(file);
                dialog.GetType().GetField("format", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(dialog, format);
                Click(dialog, "OKButton");
            };
        }

        [Fact]
        public void TriangulatePointsMakesASurfaceOfAPointsFileOnAChosenGroundLayer()
        {
            // Geodimeter: map coordinates in metres, read into the millimetre drawing.
            const double E = 385000, N = 6672000;
            var lines = new List<string>();
            for (int i = 0; i < Site.GetLength(0); i++)
            {
                lines.Add("5=" + (101 + i));
                lines.Add("4=MAA");
                lines.Add(string.Format(CultureInfo.InvariantCulture, "37={0:F3}", N + Site[i, 1]));
                lines.Add(string.Format(CultureInfo.InvariantCulture, "38={0:F3}", E + Site[i, 0]));
                lines.Add(string.Format(CultureInfo.InvariantCulture, "39={0:F3}", Site[i, 2]));
            }
            string file = Path.Combine(Host.Dir, "site.gdm");
            File.WriteAllLines(file, lines);
            Action<Form> import = Import(file, PointData.Formats.Geodimeter);
            Host.Run(master =>
            {
                master.MenuCommand(master.TriangulatePoints);
                vdPolyface surface = Assert.Single(Surfaces(master));
                Assert.Equal("_MAASTOTASO 3", surface.Layer.Name);
                Assert.Equal(600, Area(surface), 6);
                for (int i = 0; i < Site.GetLength(0); i++)
                {
                    Assert.Equal(Site[i, 2], HeightAt(surface, E + Site[i, 0], N + Site[i, 1]), 6);
                }
            }, (Action<Form>)(dialog =>
            {
                Field<ComboBox>(dialog, "LayerBox").SelectedIndex = 2;
                import(dialog);
            }));
        }

        [Fact]
        public void TriangulatePointsMergesPointsWithinAMillimetreAndLeavesTheSurveyPointsInPlace()
        {
            List<object> answers = SitePoints();
            // A second shot 0.4 mm from the point at (10, 10), 0.15 m higher.
            answers.Insert(12, "10000.4,10000,13150");
            // A breakline through the point at (20, 10), 0.3 m above it. Two more: a level one at 9 m,
            // crossed by one rising from 8 m to 0.3 mm from the point at (10, 20), which is 12 m high.
            answers.AddRange(new object[] { "2000,3000,9000", "20000,10000,12800", "28000,17000,10000", Host.Esc });
            answers.AddRange(new object[] { "6000,14000,9000", "6000,19000,9000", Host.Esc });
            answers.AddRange(new object[] { "2000,16000,8000", "10000.3,20000,8000", Host.Esc });
            answers.Add((Action<Form>)(dialog =>
            {
                Click(dialog, "BreaklinesAll");
                Click(dialog, "OKButton");
            }));
            Host.Run(master =>
            {
                master.MenuCommand(master.PointInsert);
                master.MenuCommand(master.RegionDraw);
                master.MenuCommand(master.RegionDraw);
                master.MenuCommand(master.RegionDraw);
                var before = new List<gPoint>();
                foreach (vdFigure figure in master.Document.Model.Entities)
                {
                    if (figure is vdInsert insert)
                    {
                        before.Add(new gPoint(insert.InsertionPoint));
                    }
                }
                Assert.Equal(13, before.Count);
                master.MenuCommand(master.TriangulatePoints);
                vdPolyface surface = Assert.Single(Surfaces(master));
                // The two shots are one vertex at the higher one, a breakline's vertex on a point
                // is raised to the higher of the two; where breaklines cross a vertex is added.
                Assert.Equal(12 + 2 + 2 + 1 + 1, surface.VertexList.Count);
                Assert.Equal(13.15, HeightAt(surface, 10.0004, 10), 6);
                Assert.Equal(12.8, HeightAt(surface, 20, 10), 6);
                // The rising breakline ends at the point's 12 m, so it is 10 m high where it
                // crosses the level one.
                Assert.Equal(10, HeightAt(surface, 6, 18), 3);
                int i = 0;
                foreach (vdFigure figure in master.Document.Model.Entities)
                {
                    if (figure is vdInsert insert)
                    {
                        Assert.True(before[i++].AreEqual(insert.InsertionPoint, 0));
                    }
                }
            }, answers.ToArray());
        }

        [Fact]
        public void TriangulatePointsRefusesTooFewPointsAndAFileItCannotReadAndSkipsAnEmptyBreakline()
        {
            string file = Path.Combine(Host.Dir, "two.gdm");
            File.WriteAllLines(file, new[] { "5=1", "37=0", "38=0", "39=10", "5=2", "37=10", "38=0", "39=11" });
            var messages = new List<string>();
            Host.Run(master =>
            {
                master.MenuCommand(master.TriangulatePoints);
                master.MenuCommand(master.TriangulatePoints);
                Assert.Empty(Surfaces(master));
            }, Import(file, PointData.Formats.Geodimeter), Keep(messages),
                Import(Path.Combine(Host.Dir, "none.gdm"), PointData.Formats.Geodimeter), Keep(messages));
            Assert.Contains("Kolmiointi edellyttää vähintään 3 pistettä.", messages);
            Assert.Contains("Pistetiedostoa " + Path.Combine(Host.Dir, "none.gdm") + " ei voitu avata.", messages);
            // A breakline shorter than a millimetre is no breakline: the points still make the surface.
            List<object> answers = SitePoints();
            answers.AddRange(new object[] { At(5, 5, 10), At(5, 5, 10), Host.Esc });
            answers.Add((Action<Form>)(dialog =>
            {
                Click(dialog, "BreaklinesAll");
                Click(dialog, "OKButton");
            }));
            Host.Run(master =>
            {
                master.MenuCommand(master.PointInsert);
                master.MenuCommand(master.RegionDraw);
                master.MenuCommand(master.TriangulatePoints);
                Assert.Equal(600, Area(Assert.Single(Surfaces(master))), 6);
            }, answers.ToArray());
        }
    }
}
