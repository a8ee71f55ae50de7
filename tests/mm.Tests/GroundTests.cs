using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using VectorDraw.Geometry;
using VectorDraw.Professional.Constants;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdPrimaries;
using Xunit;
using static mm.Tests.Host;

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
        /// The height in metres of a surface at (x, y) m in plan; NaN outside it. The unit is the
        /// drawing's: M in millimetres, 1 in metres.
        /// </summary>
        private static double HeightAt(vdPolyface surface, double x, double y, double unit = M)
        {
            var point = new gPoint(x * unit, y * unit);
            foreach (gTriangle triangle in surface.GetTriangles())
            {
                if (Globals.PointInTriangle(point, triangle.P1, triangle.P2, triangle.P3))
                {
                    return Globals.InterpolatePointInTriangle(point.Point2d, triangle.P1, triangle.P2, triangle.P3) / unit;
                }
            }
            return double.NaN;
        }

        /// <summary>
        /// The plan area of a surface in square metres.
        /// </summary>
        private static double Area(vdPolyface surface, double unit = M)
        {
            double area = 0;
            foreach (gTriangle t in surface.GetTriangles())
            {
                area += Math.Abs((t.P2.x - t.P1.x) * (t.P3.y - t.P1.y) - (t.P2.y - t.P1.y) * (t.P3.x - t.P1.x)) / 2 / unit / unit;
            }
            return area;
        }

        /// <summary>
        /// A surface as the triangulate commands make one, of the triangles whose corners (x, y, z in
        /// metres) follow in threes, on ground layer 1, added to the selection.
        /// </summary>
        private static vdPolyface Surface(MasterForm master, params double[] corners)
        {
            var triangles = new gTriangles();
            for (int i = 0; i + 8 < corners.Length; i += 9)
            {
                triangles.Add(new gTriangle(At(corners[i], corners[i + 1], corners[i + 2]),
                    At(corners[i + 3], corners[i + 4], corners[i + 5]), At(corners[i + 6], corners[i + 7], corners[i + 8])));
            }
            var surface = new vdPolyface();
            surface.MergeTriangles(triangles);
            surface.ClearVerticies();
            Utility.PropertySet(surface, "MM_TRI", 1);
            surface.SetUnRegisterDocument(master.Document);
            surface.setDocumentDefaults();
            surface.Layer = Utility.GroundLayerEnsure(master.Document, "1");
            master.Document.Model.Entities.AddItem(surface);
            master.Selection.AddItem(surface);
            return surface;
        }

        /// <summary>
        /// The 20 × 20 m square as two triangles split along its south-west to north-east diagonal,
        /// at 10 m but for the north-east corner at 14 m, so the surface is 12 m high at its centre.
        /// </summary>
        private static vdPolyface Square(MasterForm master)
        {
            return Surface(master, 0, 0, 10, 20, 0, 10, 20, 20, 14, 0, 0, 10, 20, 20, 14, 0, 20, 10);
        }

        /// <summary>
        /// The live figures of the given type in the drawing, in drawing order.
        /// </summary>
        private static List<T> Figures<T>(MasterForm master) where T : vdFigure
        {
            var found = new List<T>();
            foreach (vdFigure figure in master.Document.Model.Entities)
            {
                if (!figure.Deleted && figure is T item)
                {
                    found.Add(item);
                }
            }
            return found;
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
            // Map coordinates in metres: the program opens the GT file as a metre drawing, its points
            // as CAD points and its breakline as a polyline.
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
            int width = 0;
            Host.Run(master =>
            {
                MenuCommands.FileRemember(file);
                master.MenuUpdate();
                master.MenuCommand(master.FileRecent1);
                master.MenuCommand(master.TriangulatePoints);
                vdPolyface surface = Assert.Single(Surfaces(master));
                Assert.Equal("Pohja", surface.Layer.Name);
                Assert.Equal(600, Area(surface, 1), 6);
                for (int i = 0; i < Site.GetLength(0); i++)
                {
                    Assert.Equal(Site[i, 2], HeightAt(surface, E + Site[i, 0], N + Site[i, 1], 1), 6);
                }
                Assert.Equal(9.25, HeightAt(surface, E + 8.5, N + 6, 1), 6);
                Assert.Equal(9.75, HeightAt(surface, E + 21.5, N + 13, 1), 6);
            }, (Action<Form>)(dialog =>
            {
                Assert.True(Get<CheckBox>(dialog, "CadPoints").Checked);
                Click(dialog, "BreaklinesAll");
                Click(dialog, "LayerNew");
                width = Get<TextBox>(dialog, "LayerNewName").Width;
                Get<TextBox>(dialog, "LayerNewName").Text = "Pohja";
                Click(dialog, "OKButton");
            }));
            // The name box shown takes the cell of the layer list, where the user clicks it.
            Assert.True(width > 150, width + " pixels");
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
                Get<TextBox>(dialog, "PointsFile").Tag = file;
                Get<TextBox>(dialog, "PointsFile").Text = Path.GetFileName(file);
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
                Get<ComboBox>(dialog, "LayerBox").SelectedIndex = 2;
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
                List<vdInsert> points = Figures<vdInsert>(master);
                List<gPoint> before = points.ConvertAll(point => new gPoint(point.InsertionPoint));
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
                for (int i = 0; i < points.Count; i++)
                {
                    Assert.True(before[i].AreEqual(points[i].InsertionPoint, 0));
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

        [Fact]
        public void TriangulatePolyFillsAClosedPolylineWithTriangles()
        {
            // An L-shaped area on a plane rising 0.1 m a metre eastwards, drawn with RegionDraw.
            Host.Run(master =>
            {
                master.MenuCommand(master.RegionDraw);
                vdPolyline outline = Assert.Single(Figures<vdPolyline>(master));
                master.Selection.AddItem(outline);
                master.MenuUpdate();
                Assert.True(master.TriangulatePoly.Enabled);
                master.MenuCommand(master.TriangulatePoly);
                vdPolyface surface = Assert.Single(Surfaces(master));
                Assert.Equal("_MAASTO", surface.Layer.Name);
                Assert.Equal(300, Area(surface), 6);
                Assert.Equal(5.5, HeightAt(surface, 5, 5), 6);
                Assert.Equal(6.5, HeightAt(surface, 15, 5), 6);
                Assert.Equal(double.NaN, HeightAt(surface, 15, 15));
            }, At(0, 0, 5), At(20, 0, 7), At(20, 10, 7), At(10, 10, 6), At(10, 20, 6), At(0, 20, 5), "Sulje");
            // An outline that is not flat gives no surface.
            Host.Run(master =>
            {
                master.MenuCommand(master.RegionDraw);
                master.Selection.AddItem(Assert.Single(Figures<vdPolyline>(master)));
                master.MenuCommand(master.TriangulatePoly);
                Assert.Empty(Surfaces(master));
            }, At(0, 0, 5), At(20, 0, 5), At(20, 20, 9), At(0, 20, 5), "Sulje");
        }

        [Fact]
        public void RegionDrawLevelsDrawsAPolylineWithTheTypedHeights()
        {
            // Heights are typed in drawing units (mm); Enter keeps the picked height, a word that
            // is no number is asked again, Peruuta drops the point just picked.
            Host.Run(master =>
            {
                master.MenuCommand(master.RegionDrawLevels);
                vdPolyline line = Assert.Single(Figures<vdPolyline>(master));
                Assert.Equal(3, line.VertexList.Count);
                Assert.True(line.VertexList[0].AreEqual(At(0, 0, 5), 1e-9));
                Assert.True(line.VertexList[1].AreEqual(At(10, 0, 6), 1e-9));
                Assert.True(line.VertexList[2].AreEqual(At(10, 10, 7), 1e-9));
                Assert.Equal(VdConstPlineFlag.PlFlagCLOSE, line.Flag);
            }, At(0, 0, 0), "5000", At(10, 0, 0), "kuusi", "6000", At(20, 0, 0), "Peruuta", At(10, 10, 7), "", "Sulje");
        }

        [Fact]
        public void TriangulateUnionJoinsSurfacesIntoOne()
        {
            Host.Run(master =>
            {
                vdPolyface west = Square(master);
                vdPolyface east = Surface(master, 20, 0, 10, 30, 0, 11, 20, 20, 14, 30, 0, 11, 30, 20, 11, 20, 20, 14);
                master.MenuUpdate();
                Assert.True(master.TriangulateUnion.Enabled);
                master.MenuCommand(master.TriangulateUnion);
                Assert.True(west.Deleted && east.Deleted);
                vdPolyface surface = Assert.Single(Surfaces(master));
                Assert.Equal("_MAASTO", surface.Layer.Name);
                Assert.Equal(4, surface.GetTriangles().Count);
                Assert.Equal(6, surface.VertexList.Count);
                Assert.Equal(600, Area(surface), 6);
                Assert.Equal(12, HeightAt(surface, 10, 10), 6);
                Assert.Equal(11.9, HeightAt(surface, 27, 15), 6);
            });
        }

        [Fact]
        public void TriangulateBoundaryCropsASurfaceToAPolyline()
        {
            Host.Run(master =>
            {
                master.MenuCommand(master.RegionDraw);
                vdPolyface surface = Square(master);
                master.Selection.AddItem(Assert.Single(Figures<vdPolyline>(master)));
                master.MenuUpdate();
                Assert.True(master.TriangulateBoundary.Enabled);
                master.MenuCommand(master.TriangulateBoundary);
                Assert.Same(surface, Assert.Single(Surfaces(master)));
                Assert.Equal(100, Area(surface), 6);
                Assert.Equal(12, HeightAt(surface, 10, 10), 6);
                Assert.Equal(double.NaN, HeightAt(surface, 3, 3));
            }, At(5, 5, 0), At(15, 5, 0), At(15, 15, 0), At(5, 15, 0), "Sulje");
            // An outline that crosses itself is refused.
            var messages = new List<string>();
            Host.Run(master =>
            {
                master.MenuCommand(master.RegionDraw);
                vdPolyface surface = Square(master);
                master.Selection.AddItem(Assert.Single(Figures<vdPolyline>(master)));
                master.MenuCommand(master.TriangulateBoundary);
                Assert.Equal(400, Area(surface), 6);
            }, At(5, 5, 0), At(15, 15, 0), At(15, 5, 0), At(5, 15, 0), "Sulje", Keep(messages));
            Assert.Contains("Kuvio ei saa leikata itseään.\n", messages);
        }

        [Fact]
        public void TriangulateConstraintMakesThePolylineEdgesOfTheSurface()
        {
            // A ditch at 9 m across the square: the surface is split along it and takes its height.
            Host.Run(master =>
            {
                master.MenuCommand(master.RegionDraw);
                vdPolyface surface = Square(master);
                master.Selection.AddItem(Assert.Single(Figures<vdPolyline>(master)));
                master.MenuUpdate();
                Assert.True(master.TriangulateConstraint.Enabled);
                master.MenuCommand(master.TriangulateConstraint);
                Assert.Same(surface, Assert.Single(Surfaces(master)));
                Assert.Equal(400, Area(surface), 6);
                Assert.Equal(9, HeightAt(surface, 4, 16), 6);
                Assert.Equal(9, HeightAt(surface, 10, 10), 6);
                Assert.Equal(9, HeightAt(surface, 16, 4), 6);
            }, At(2, 18, 9), At(18, 2, 9), Host.Esc);
            // A line between two corners of the surface, at their heights, turns its diagonal.
            Host.Run(master =>
            {
                master.MenuCommand(master.RegionDraw);
                vdPolyface surface = Square(master);
                master.Selection.AddItem(Assert.Single(Figures<vdPolyline>(master)));
                master.MenuCommand(master.TriangulateConstraint);
                Assert.Equal(2, surface.GetTriangles().Count);
                Assert.Equal(10, HeightAt(surface, 10, 10), 6);
                Assert.Equal(10, HeightAt(surface, 6, 4), 6);
                Assert.Equal(12, HeightAt(surface, 15, 15), 6);
            }, At(0, 20, 10), At(20, 0, 10), Host.Esc);
        }

        [Fact]
        public void TrianglesSwapTurnsThePickedEdge()
        {
            // A pick on an outer edge, which has one triangle only, changes nothing.
            Host.Run(master =>
            {
                vdPolyface surface = Square(master);
                master.MenuUpdate();
                Assert.True(master.TrianglesSwap.Enabled);
                master.MenuCommand(master.TrianglesSwap);
                Assert.Equal(2, surface.GetTriangles().Count);
                Assert.Equal(400, Area(surface), 6);
                Assert.Equal(10, HeightAt(surface, 10, 10), 6);
                Assert.Equal(10, HeightAt(surface, 6, 4), 6);
                Assert.Equal(12, HeightAt(surface, 15, 15), 6);
            }, At(10, 0, 0), At(10, 10, 0), Host.Esc);
        }

        [Fact]
        public void TrianglesAddAddsATriangleOfThreePicks()
        {
            Host.Run(master =>
            {
                vdPolyface surface = Square(master);
                master.MenuCommand(master.TrianglesAdd);
                Assert.Equal(3, surface.GetTriangles().Count);
                Assert.Equal(500, Area(surface), 6);
                Assert.Equal(11.5, HeightAt(surface, 25, 5), 6);
                Assert.Equal(12, HeightAt(surface, 10, 10), 6);
            }, At(20, 0, 10), At(30, 0, 11), At(20, 20, 14), Host.Esc);
        }

        [Fact]
        public void TrianglesRemoveRemovesThePickedTriangle()
        {
            // A pick outside the surface removes nothing.
            Host.Run(master =>
            {
                vdPolyface surface = Square(master);
                master.MenuCommand(master.TrianglesRemove);
                Assert.Single(surface.GetTriangles());
                Assert.Equal(200, Area(surface), 6);
                Assert.Equal(double.NaN, HeightAt(surface, 15, 5));
                Assert.Equal(11, HeightAt(surface, 5, 15), 6);
            }, At(30, 30, 0), At(15, 5, 0), Host.Esc);
        }

        [Fact]
        public void QueryPointElevationTellsTheHeightOfAPickAboveTheSurface()
        {
            var texts = new List<string>();
            Host.Run(master =>
            {
                Square(master);
                master.MenuUpdate();
                Assert.True(master.QueryPointElevation.Enabled);
                master.MenuCommand(master.QueryPointElevation);
            }, At(15, 5, 13), Keep(texts));
            Assert.Contains("Korkeus pinnasta (m)", texts);
            Assert.Contains("2.000", texts);
        }

        [Fact]
        public void RegionLevelMovesTheSelectedFiguresToAHeight()
        {
            // The height typed is kept and offered the next time.
            Host.Run(master =>
            {
                master.MenuCommand(master.RegionDraw);
                vdPolyline line = Assert.Single(Figures<vdPolyline>(master));
                master.Selection.AddItem(line);
                master.MenuUpdate();
                Assert.True(master.RegionLevel.Enabled);
                master.MenuCommand(master.RegionLevel);
                Assert.True(line.VertexList[0].AreEqual(At(30, 0, 12), 1e-9));
                Assert.True(line.VertexList[1].AreEqual(At(40, 0, 14), 1e-9));
                vdPolyface surface = Square(master);
                master.MenuCommand(master.RegionLevel);
                Assert.Equal(14, HeightAt(surface, 10, 10), 6);
            }, At(30, 0, 3), At(40, 0, 5), Host.Esc, "12000", "");
        }

        [Fact]
        public void RegionLevelPointSetsTheHeightOfPickedVertices()
        {
            // A vertex of a polyline, then one of a surface; Peruuta takes the last one back.
            Host.Run(master =>
            {
                master.MenuCommand(master.RegionDraw);
                vdPolyline line = Assert.Single(Figures<vdPolyline>(master));
                vdPolyface surface = Square(master);
                master.Document.CommandAction.Zoom("E", null, null);
                master.MenuCommand(master.RegionLevelPoint);
                Assert.True(line.VertexList[1].AreEqual(At(40, 0, 7), 1e-9));
                Assert.Equal(12, HeightAt(surface, 10, 10), 6);
            }, At(30, 0, 3), At(40, 0, 5), Host.Esc, At(40, 0, 0), "7000", At(20, 20, 0), "15000", "Peruuta", Host.Esc);
        }

        /// <summary>
        /// The square's contours every half metre, made with the visualize dialog, selected.
        /// </summary>
        private static vdInsert Contours(MasterForm master)
        {
            Square(master);
            master.MenuCommand(master.VisualizeDialog);
            Utility.SelectNone(master.Selection);
            vdInsert contours = Figures<vdInsert>(master).Find(insert => insert.Block.Name.StartsWith("MMCONTOUR_"));
            master.Selection.AddItem(contours);
            return contours;
        }

        private static readonly Action<Form> HalfMetreContours = dialog =>
        {
            Click(dialog, "Contour");
            var box = Get<TextBox>(dialog, "ContourHeight");
            box.Text = "0.5";
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { new KeyEventArgs(Keys.Return) });
            Get<Button>(dialog, "OKButton").PerformClick();
        };

        /// <summary>
        /// The texts of a block, in order.
        /// </summary>
        private static List<vdText> BlockTexts(vdInsert insert)
        {
            var texts = new List<vdText>();
            foreach (vdFigure figure in insert.Block.Entities)
            {
                if (figure is vdText text)
                {
                    texts.Add(text);
                }
            }
            return texts;
        }

        /// <summary>
        /// Where a text stands (the stand-in keeps the property to itself).
        /// </summary>
        private static gPoint Position(vdText text)
        {
            return (gPoint)typeof(vdText).GetProperty("InsertionPoint", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(text);
        }

        [Fact]
        public void ContourInfoMinMaxLabelsTheEndsOfEachContour()
        {
            Host.Run(master =>
            {
                vdInsert contours = Contours(master);
                int before = BlockTexts(contours).Count;
                Host.Type(master, "ContourInfoMinMax");
                List<vdText> texts = BlockTexts(contours);
                texts.RemoveRange(0, before);
                // Two texts a contour: its height at its southernmost and its northernmost vertex.
                int lines = 0;
                foreach (vdFigure figure in contours.Block.Entities)
                {
                    if (figure is vdPolyline contour)
                    {
                        string height = (contour.VertexList[0].z / M).ToString("F3", CultureInfo.InvariantCulture);
                        Assert.Equal(height, texts[2 * lines].TextString);
                        Assert.Equal(height, texts[2 * lines + 1].TextString);
                        Assert.Equal(contour.VertexList.Min(vertex => vertex.y), Position(texts[2 * lines]).y, 6);
                        Assert.Equal(contour.VertexList.Max(vertex => vertex.y), Position(texts[2 * lines + 1]).y, 6);
                        lines++;
                    }
                }
                Assert.Equal(7, lines);
                Assert.Equal(2 * lines, texts.Count);
            }, HalfMetreContours);
        }

        [Fact]
        public void ContourTextLineLabelsTheContoursARulerCrosses()
        {
            // A second ruler is taken back with Peruuta.
            Host.Run(master =>
            {
                vdInsert contours = Contours(master);
                int before = BlockTexts(contours).Count;
                master.MenuUpdate();
                Assert.True(master.ContourTextLine.Enabled);
                master.MenuCommand(master.ContourTextLine);
                List<vdText> texts = BlockTexts(contours);
                texts.RemoveRange(0, before);
                Assert.Equal(new[] { "10.500", "11.000", "11.500", "12.000", "12.500" }, texts.ConvertAll(text => text.TextString).ToArray());
                Assert.True(Position(texts[0]).AreEqual(At(2.5, 15, 10.5), 1e-6));
                Assert.Equal(-Math.PI / 2, texts[0].Rotation, 9);
            }, HalfMetreContours, At(1, 15, 0), At(14, 15, 0), At(1, 5, 0), At(4, 5, 0), "Peruuta", Host.Esc);
        }
    }
}
