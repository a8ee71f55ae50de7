/*
 * Drives the ground-modelling menu commands of MasterForm end to end and checks the geometry,
 * volumes, colours and remembered settings they leave in the drawing. Each test builds surfaces,
 * polylines or point clouds in millimetres, selects them and runs a command inside Host.Run. The
 * handlers and points after the test body answer, in the order the tests rely on, the dialogs,
 * message boxes and picks the command opens. Helpers read the results back: live polyfaces by
 * extended property or layer, heights by triangle interpolation, face colours and centres, block
 * contents and cloud colours. Values are asserted in metres.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdPrimaries;
using Xunit;
using static mm.Tests.Host;

namespace mm.Tests
{
    /// <summary>
    /// Every test runs inside Host.Run, so the drawing starts from the millimetre template. The
    /// test body builds input, selects it and calls MenuCommand. The trailing handlers fill in the
    /// window that opens and press OK.
    /// </summary>
    public class GroundDialogsTests
    {
        /// <summary>
        /// Millimetres in a metre: a new drawing (the template) is in millimetres.
        /// </summary>
        private const double M = 1000;

        /// <summary>
        /// A triangulated surface over the square (from, from)-(from + size, from + size) m of
        /// n × n cells with the heights z(x, y) in metres (a cell with a NaN corner is left out),
        /// made and tagged as TriangulateDialog makes one, on ground layer 1, selected.
        /// </summary>
        private static vdPolyface Surface(MasterForm master, int n, Func<double, double, double> z, double from = 0, double size = 10)
        {
            // Each grid cell becomes two triangles split along its (i, j)-(i + 1, j + 1) diagonal,
            // so n = 5 gives 50 triangles over 25 cells.
            var triangles = new gTriangles();
            double step = size / n;
            // Plan and height are both scaled by M. For size 10 and n = 5 the step is 2 m, so
            // at(1, 0) lies at (2000, 0) mm.
            Func<int, int, gPoint> at = (i, j) => new gPoint((from + i * step) * M, (from + j * step) * M, z(from + i * step, from + j * step) * M);
            for (int i = 0; i < n; i++)
            {
                for (int j = 0; j < n; j++)
                {
                    // Adding the four corner heights gives NaN if any one of them is NaN, so a
                    // single missing corner drops the whole cell.
                    if (double.IsNaN(at(i, j).z + at(i + 1, j).z + at(i + 1, j + 1).z + at(i, j + 1).z))
                    {
                        continue;
                    }
                    triangles.Add(new gTriangle(at(i, j), at(i + 1, j), at(i + 1, j + 1)));
                    triangles.Add(new gTriangle(at(i, j), at(i + 1, j + 1), at(i, j + 1)));
                }
            }
            var surface = new vdPolyface();
            surface.MergeTriangles(triangles);
            // The surface is tagged MM_TRI, put on ground layer 1 and selected. Commands that act
            // on the current selection therefore see it without further clicks.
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
        /// The live polyfaces of the drawing with the given extended property (null: those
        /// without MM_TRI), in drawing order.
        /// </summary>
        private static List<vdPolyface> Polyfaces(MasterForm master, string property)
        {
            var found = new List<vdPolyface>();
            foreach (vdFigure figure in master.Document.Model.Entities)
            {
                // With a null property, polyfaces that lack MM_TRI are returned, such as the
                // visualisation grids. Otherwise polyfaces carrying the named property are
                // returned. Deleted figures are skipped in both cases.
                if (!figure.Deleted && figure is vdPolyface face &&
                    (property == null ? face.XProperties.FindName("MM_TRI") == null : face.XProperties.FindName(property) != null))
                {
                    found.Add(face);
                }
            }
            return found;
        }

        /// <summary>
        /// The height in metres of a surface at (x, y) m in plan.
        /// </summary>
        private static double HeightAt(vdPolyface surface, double x, double y)
        {
            var point = new gPoint(x * M, y * M);
            // The first triangle containing the point wins. Neighbouring triangles share their
            // edge heights, so a point on a shared edge gives the same value either way.
            foreach (gTriangle triangle in surface.GetTriangles())
            {
                if (Globals.PointInTriangle(point, triangle.P1, triangle.P2, triangle.P3))
                {
                    // The interpolated height is in millimetres and is divided by M to give
                    // metres.
                    return Globals.InterpolatePointInTriangle(point.Point2d, triangle.P1, triangle.P2, triangle.P3) / M;
                }
            }
            // NaN marks a plan point outside every triangle, such as one in a gap or beyond the
            // surface.
            return double.NaN;
        }

        /// <summary>
        /// The live figures of the given type on the named layer, in drawing order.
        /// </summary>
        private static List<T> OnLayer<T>(MasterForm master, string layer) where T : vdFigure
        {
            var found = new List<T>();
            foreach (vdFigure figure in master.Document.Model.Entities)
            {
                // The layer is matched by exact name, and only figures of type T are kept.
                if (!figure.Deleted && figure is T item && figure.Layer.Name == layer)
                {
                    found.Add(item);
                }
            }
            return found;
        }

        /// <summary>
        /// A handler that keeps the texts of the next window (the volumes of InfoDialog) and closes it.
        /// </summary>
        private static Action<Form> Info(List<string> texts)
        {
            // This handler serves one window, so a test that runs two volume commands passes
            // Info(texts) twice. Both calls append to the same list, in order.
            return dialog =>
            {
                texts.AddRange(Texts(dialog));
                dialog.Close();
            };
        }

        /// <summary>
        /// At x = 4 m the height is exactly 10 m. Over 0 to 10 m it runs from 9.2 m to 11.2 m.
        /// </summary>
        private static readonly Func<double, double, double> Rising = (x, y) => 10 + 0.2 * (x - 4);

        /// <summary>
        /// Before: flat at 10 m. After: rising 0.2 m a metre along x, at 10 m at x = 4 m, so the
        /// cut is 0.2 × 4² / 2 × 10 = 16 m3 and the fill 0.2 × 6² / 2 × 10 = 36 m3.
        /// </summary>
        private static void BeforeAndAfter(MasterForm master)
        {
            // Both surfaces are selected, with the flat one first in drawing order. The combine
            // tests then treat the second as the surface after the work.
            Surface(master, 5, (x, y) => 10);
            Surface(master, 5, Rising);
        }

        /// <summary>
        /// Colour bands at 9, 9.5, 10, 10.5 and 11 m on palette colours 5, 4, 3, 2 and 1, as
        /// the visualize dialog remembers them in the drawing.
        /// </summary>
        private static void Bands(MasterForm master)
        {
            vdLayer layer0 = master.Document.Layers.FindName("0");
            // The keys run from index 0 for 11 m down to index 4 for 9 m. So MM_TRICLRNGH0 holds
            // the top band, which takes palette colour 1.
            string[] heights = { "11", "10.5", "10", "9.5", "9" };
            for (int i = 0; i < 5; i++)
            {
                Utility.PropertySet(layer0, "MM_TRICLRNGH" + i, heights[i]);
            }
        }

        /// <summary>
        /// The entities of the blocks of the live inserts on the named layer, one list an insert.
        /// </summary>
        private static List<List<vdFigure>> Blocks(MasterForm master, string layer)
        {
            var blocks = new List<List<vdFigure>>();
            foreach (vdInsert insert in OnLayer<vdInsert>(master, layer))
            {
                // Each insert's block entities are copied into their own list, so the tests can
                // index the entities of one insert.
                blocks.Add(new List<vdFigure>(insert.Block.Entities));
            }
            return blocks;
        }

        /// <summary>
        /// The colour and the plan centre (in metres) of each face of a polyface.
        /// </summary>
        private static List<Tuple<int, double, double>> Faces(vdPolyface face)
        {
            var faces = new List<Tuple<int, double, double>>();
            // FaceList is read in groups of five. Entries k to k + 2 are one-based vertex indices
            // with their sign dropped by Math.Abs, entry k + 3 is not read, and entry k + 4 is
            // taken as the colour.
            for (int k = 0; k + 4 < face.FaceList.Count; k += 5)
            {
                double x = 0, y = 0;
                for (int j = 0; j < 3; j++)
                {
                    // The centre is the mean of the first three vertices. Each coordinate is
                    // divided by 3 and by M, so it comes out in metres.
                    x += face.VertexList[Math.Abs(face.FaceList[k + j]) - 1].x / 3 / M;
                    y += face.VertexList[Math.Abs(face.FaceList[k + j]) - 1].y / 3 / M;
                }
                faces.Add(Tuple.Create(face.FaceList[k + 4], x, y));
            }
            return faces;
        }

        /// <summary>
        /// Compares a millimetre point with metre values to six decimal places.
        /// </summary>
        private static void AssertPoint(double x, double y, double z, gPoint p)
        {
            Assert.Equal(x, p.x / M, 6);
            Assert.Equal(y, p.y / M, 6);
            Assert.Equal(z, p.z / M, 6);
        }

        /// <summary>
        /// Types a text in a field of the dialog and presses Enter.
        /// </summary>
        private static void Enter(Form dialog, string name, string text)
        {
            var box = Get<TextBox>(dialog, name);
            box.Text = text;
            // OnKeyDown is protected, so it is called through reflection. This raises the KeyDown
            // handlers of the box as a real Enter key press would.
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { new KeyEventArgs(Keys.Return) });
        }

        [Fact]
        public void TriangulationCopyCopiesTheSurfaceOneMetreUpToAnotherLayer()
        {
            Host.Run(master =>
            {
                // A 2 × 2 surface of 5 m cells rising 0.1 m a metre along x, so its height at (5,
                // 5) m is 10.5 m.
                Surface(master, 2, (x, y) => 10 + 0.1 * x);
                master.MenuUpdate();
                Assert.True(master.TriangulationCopy.Enabled);
                master.MenuCommand(master.TriangulationCopy);
                // The copy and the original both carry MM_TRI. The original comes first in drawing
                // order, and the copy is 1 m higher at 11.5 m.
                List<vdPolyface> surfaces = Polyfaces(master, "MM_TRI");
                Assert.Equal(2, surfaces.Count);
                Assert.Equal(10.5, HeightAt(surfaces[0], 5, 5), 9);
                Assert.Equal(11.5, HeightAt(surfaces[1], 5, 5), 9);
                Assert.Equal("_MAASTOTASO 2", surfaces[1].Layer.Name);
                // The height entered in the dialog is remembered on layer 0 as text with three
                // decimals.
                Assert.Equal("1.000", Utility.PropertyGet(master.Document.Layers.FindName("0"), "MM_TRIHGT", ""));
            }, (Action<Form>)(dialog =>
            {
                // The handler picks the height option and types 1 m. Layer list index 1 puts the
                // copy on "_MAASTOTASO 2".
                Click(dialog, "Height");
                Enter(dialog, "HeightValue", "1");
                Get<ComboBox>(dialog, "LayerBox").SelectedIndex = 1;
                Get<Button>(dialog, "OKButton").PerformClick();
            }));
        }

        [Fact]
        public void TriangulationCopyMovesTheSurfaceDownToANewLayerOfAFreeName()
        {
            string message = null;
            int width = 0;
            Host.Run(master =>
            {
                // A flat surface at 10 m that the move should lower to 9.5 m without making a
                // copy.
                vdPolyface surface = Surface(master, 2, (x, y) => 10);
                master.MenuCommand(master.TriangulationCopy);
                Assert.Single(Polyfaces(master, "MM_TRI"));
                Assert.Equal(9.5, HeightAt(surface, 5, 5), 9);
                Assert.Equal("Pinta B", surface.Layer.Name);
                // The new layer name is also registered among the user ground layer names of the
                // document.
                Assert.Contains("Pinta B", Utility.UserGroundLayerNames(master.Document));
            }, (Action<Form>)(dialog =>
            {
                Click(dialog, "Move");
                Click(dialog, "Height");
                Enter(dialog, "HeightValue", "-0.5");
                Click(dialog, "LayerNew");
                // The message about a taken name opens after this handler, so that the next one
                // can answer it.
                dialog.BeginInvoke((Action)(() =>
                {
                    // The width is read before any typing. This holds the size of the new-name box
                    // as it appears on screen.
                    width = Get<TextBox>(dialog, "LayerNewName").Width;
                    // A taken name raises the message box answered by the last handler. The second
                    // name, "Pinta B", is free and is accepted.
                    Enter(dialog, "LayerNewName", "_MAASTOTASO 1");
                    Enter(dialog, "LayerNewName", "Pinta B");
                    Get<Button>(dialog, "OKButton").PerformClick();
                }));
            }), (Action<Form>)(box =>
            {
                message = box.Text;
                box.Close();
            }));
            // The message box title is stored by the last handler, and the test checks it here
            // once Host.Run has returned.
            Assert.Equal("Nimi", message);
            // The name box shown takes the cell of the layer list, where the user clicks it.
            Assert.True(width > 150, width + " pixels");
        }

        [Fact]
        public void ModifyCutFillDigsAPitWithSlopedSidesInsideAPolyline()
        {
            Host.Run(master =>
            {
                // A 4 × 4 flat surface at 10 m with 2.5 m cells. The boundary square from 3 to 7 m
                // has its corners at 8 m.
                vdPolyface surface = Surface(master, 4, (x, y) => 10);
                var corners = new Vertexes();
                corners.Add(new gPoint(3 * M, 3 * M, 8 * M));
                corners.Add(new gPoint(7 * M, 3 * M, 8 * M));
                corners.Add(new gPoint(7 * M, 7 * M, 8 * M));
                corners.Add(new gPoint(3 * M, 7 * M, 8 * M));
                var boundary = new vdPolyline(master.Document, corners);
                master.Document.Model.Entities.AddItem(boundary);
                master.Selection.AddItem(boundary);
                master.MenuUpdate();
                Assert.True(master.ModifyCutFill.Enabled);
                master.MenuCommand(master.ModifyCutFill);
                // Inside the square the ground drops to the 8 m of the polyline. With a 1:1 slope
                // it rises 1 m per metre outwards: 8.5 m at 0.5 m out, and 9 m at 1 m out (y = 8).
                Assert.Equal(8, HeightAt(surface, 5, 5), 6);
                Assert.Equal(8, HeightAt(surface, 3.5, 6.5), 6);
                Assert.Equal(8.5, HeightAt(surface, 2.5, 5), 6);
                Assert.Equal(9, HeightAt(surface, 5, 8), 6);
                // The slope meets the 10 m ground 2 m outside the square, at x = 1 m and 9 m.
                // Points beyond that keep their height.
                Assert.Equal(10, HeightAt(surface, 0.5, 0.5), 6);
                Assert.Equal(10, HeightAt(surface, 9.5, 5), 6);
                // The slope text is remembered on layer 0 exactly as typed.
                Assert.Equal("1:1", Utility.PropertyGet(master.Document.Layers.FindName("0"), "MM_TRISLP", ""));
            }, (Action<Form>)(dialog =>
            {
                Enter(dialog, "Slope", "1:1");
                Click(dialog, "Cut");
                Get<Button>(dialog, "OKButton").PerformClick();
            }));
        }

        [Fact]
        public void ModifyCutFillRaisesAMoundOnATaggedSurfaceAndRefusesABadSlope()
        {
            bool refused = false;
            Host.Run(master =>
            {
                // The 10 m surface and a second 1 × 1 surface at 12 m over 3 to 7 m are both
                // selected. No boundary polyline is selected in this test.
                vdPolyface surface = Surface(master, 4, (x, y) => 10);
                Surface(master, 1, (x, y) => 12, 3, 4);
                master.MenuCommand(master.ModifyCutFill);
                // A 2:1 slope falls from 12 m at the edge of the top to 10 m one metre out.
                Assert.Equal(12, HeightAt(surface, 5, 5), 6);
                // At 0.5 m outside the top edge, a 2:1 slope gives 12 − 2 × 0.5 = 11 m. At y = 1.5
                // m, 1.5 m out, the slope would reach 9 m, so the ground stays at 10 m.
                Assert.Equal(11, HeightAt(surface, 2.5, 5), 6);
                Assert.Equal(10, HeightAt(surface, 5, 1.5), 6);
                Assert.Equal("2", Utility.PropertyGet(master.Document.Layers.FindName("0"), "MM_TRISLP", ""));
            }, (Action<Form>)(dialog =>
            {
                // With "2:x" the OK button is disabled. A plain "2" enables it again and is stored
                // as typed.
                Enter(dialog, "Slope", "2:x");
                refused = !Get<Button>(dialog, "OKButton").Enabled;
                Enter(dialog, "Slope", "2");
                Click(dialog, "Fill");
                Get<Button>(dialog, "OKButton").PerformClick();
            }));
            Assert.True(refused);
        }

        [Fact]
        public void CombineDialogKeepsTheUpperAndTheLowerOfTwoSurfaces()
        {
            int width = 0;
            Host.Run(master =>
            {
                // First run: the flat and the rising surfaces are combined with layer index 2, and
                // the upper one is kept on "_MAASTOTASO 3".
                BeforeAndAfter(master);
                master.MenuUpdate();
                Assert.True(master.CombineDialog.Enabled);
                master.MenuCommand(master.CombineDialog);
                // Second run: two fresh surfaces are added, and the second handler keeps the lower
                // one on a new layer named "Alin".
                BeforeAndAfter(master);
                master.MenuCommand(master.CombineDialog);
                vdPolyface upper = OnLayer<vdPolyface>(master, "_MAASTOTASO 3")[0];
                vdPolyface lower = OnLayer<vdPolyface>(master, "Alin")[0];
                Assert.NotNull(upper.XProperties.FindName("MM_TRI"));
                // Upper takes the higher of 10 m and Rising. At x = 2 m that is 10 m, and at x = 8
                // m it is 10.8 m.
                Assert.Equal(10, HeightAt(upper, 2, 5), 6);
                Assert.Equal(10.8, HeightAt(upper, 8, 5), 6);
                // Lower takes the smaller value. At x = 2 m Rising gives 9.6 m, and at x = 8 m the
                // flat 10 m is lower.
                Assert.Equal(9.6, HeightAt(lower, 2, 5), 6);
                Assert.Equal(10, HeightAt(lower, 8, 5), 6);
            }, (Action<Form>)(dialog =>
            {
                Get<ComboBox>(dialog, "LayerBox").SelectedIndex = 2;
                Get<Button>(dialog, "OKButton").PerformClick();
            }), (Action<Form>)(dialog =>
            {
                Click(dialog, "Lower");
                Click(dialog, "LayerNew");
                // The width is read right after the new-name box appears, before a name is typed.
                width = Get<TextBox>(dialog, "LayerNewName").Width;
                Enter(dialog, "LayerNewName", "Alin");
                Get<Button>(dialog, "OKButton").PerformClick();
            }));
            // The name box shown takes the cell of the layer list, where the user clicks it.
            Assert.True(width > 150, width + " pixels");
        }

        /// <summary>
        /// A triangle that both surfaces have is kept once in the combined surface.
        /// </summary>
        [Fact]
        public void CombinedSurfacesKeepACommonTriangleOnce()
        {
            // Both surfaces hold the same triangle, in plain drawing units without the M scaling.
            Func<gTriangles> surface = () => new gTriangles { new gTriangle(new gPoint(0, 0, 10), new gPoint(10, 0, 10), new gPoint(0, 10, 10)) };
            Assert.Single(GroundModeling.TrianglesCombine(surface(), surface(), true));
        }

        [Fact]
        public void CombineDialogVolumesByTrianglesOfAKnownCutAndFill()
        {
            var texts = new List<string>();
            Host.Run(master =>
            {
                BeforeAndAfter(master);
                master.MenuCommand(master.CombineDialog);
                // The volumes are stored on the result polyfaces in cubic millimetres. Dividing by
                // M³ gives cubic metres: 16 for the cut and 36 for the fill, as worked out for
                // BeforeAndAfter.
                double cut = Utility.PropertyGet(OnLayer<vdPolyface>(master, "_KAIVUU")[0], "MM_TRICUT", 0.0);
                double fill = Utility.PropertyGet(OnLayer<vdPolyface>(master, "_TÄYTTÖ")[0], "MM_TRIFIL", 0.0);
                Assert.Equal(16, cut / (M * M * M), 6);
                Assert.Equal(36, fill / (M * M * M), 6);
            }, (Action<Form>)(dialog =>
            {
                Click(dialog, "Volume");
                Get<Button>(dialog, "OKButton").PerformClick();
            }), Info(texts));
            // The volume window lists pairs of label and value, each value with three decimals.
            Assert.Equal(new[] { "Kaivuu (m3)", "16.000", "Täyttö (m3)", "36.000" }, texts);
        }

        [Fact]
        public void CombineDialogVolumesOnAGridWithAndWithoutAreaCutting()
        {
            var texts = new List<string>();
            Host.Run(master =>
            {
                BeforeAndAfter(master);
                master.MenuCommand(master.CombineDialog);
                // Cell centres at 0.5, 1.5 ... m sample the planes exactly.
                Assert.Equal(16, Utility.PropertyGet(OnLayer<vdPolyface>(master, "_KAIVUU")[0], "MM_TRICUT", 0.0) / (M * M * M), 6);
                Assert.Equal(36, Utility.PropertyGet(OnLayer<vdPolyface>(master, "_TÄYTTÖ")[0], "MM_TRIFIL", 0.0) / (M * M * M), 6);
                BeforeAndAfter(master);
                master.MenuCommand(master.CombineDialog);
                // Cells cut 0.1 and 0.3 m deep (two columns of ten) are area cutting, 20 m2; the
                // cells 0.5 and 0.7 m deep remain, 12 m3.
                List<vdPolyface> cuts = OnLayer<vdPolyface>(master, "_KAIVUU");
                // Cut depths at centres x = 0.5 to 3.5 m are 0.7, 0.5, 0.3 and 0.1 m. Below 0.4 m,
                // the 0.1 and 0.3 columns give 2 × 10 × 1 m² = 20 m². The 0.5 and 0.7 columns give
                // (0.5 + 0.7) × 10 = 12 m³.
                Assert.Equal(12, Utility.PropertyGet(cuts[cuts.Count - 2], "MM_TRICUT", 0.0) / (M * M * M), 6);
                // Of the two latest polyfaces on "_KAIVUU", the second to last holds the volume
                // (MM_TRICUT) and the last holds the area (MM_TRICUA), in square millimetres.
                Assert.Equal(20, Utility.PropertyGet(cuts[cuts.Count - 1], "MM_TRICUA", 0.0) / (M * M), 6);
                // The area-cutting depth is remembered on layer 0.
                Assert.Equal("0.400", Utility.PropertyGet(master.Document.Layers.FindName("0"), "MM_TRICUA", ""));
            }, (Action<Form>)(dialog =>
            {
                Click(dialog, "VolumeGrid");
                Enter(dialog, "Grid", "1");
                Get<Button>(dialog, "OKButton").PerformClick();
            }), Info(texts), (Action<Form>)(dialog =>
            {
                Click(dialog, "VolumeGrid");
                Click(dialog, "AreaCutting");
                Enter(dialog, "Depth", "0.4");
                Get<Button>(dialog, "OKButton").PerformClick();
            }), Info(texts));
            // The second window adds the area-cutting line, and the fill is unchanged at 36.000.
            Assert.Equal(new[] { "Kaivuu (m3)", "16.000", "Täyttö (m3)", "36.000",
                "Kaivuu (m3)", "12.000", "Neliökaivuu (m2)", "20.000", "Täyttö (m3)", "36.000" }, texts);
        }

        [Fact]
        public void CombineDialogGridVolumeRefusesAZeroGridAndOneLargerThanTheSurfaces()
        {
            bool refused = false;
            string message = null;
            Host.Run(master =>
            {
                BeforeAndAfter(master);
                master.MenuCommand(master.CombineDialog);
                // Neither attempt produces any cut or fill polyface.
                Assert.Empty(OnLayer<vdPolyface>(master, "_KAIVUU"));
                Assert.Empty(OnLayer<vdPolyface>(master, "_TÄYTTÖ"));
            }, (Action<Form>)(dialog =>
            {
                Click(dialog, "VolumeGrid");
                Enter(dialog, "Grid", "0");
                Get<Button>(dialog, "OKButton").PerformClick();
                // After OK with a zero grid the dialog is still visible, which is how the refusal
                // is detected. The grid of 20 m is larger than the 10 m surfaces and brings up the
                // message box titled "Massat".
                refused = dialog.Visible;
                Enter(dialog, "Grid", "20");
                Get<Button>(dialog, "OKButton").PerformClick();
            }), (Action<Form>)(box =>
            {
                message = box.Text;
                box.Close();
            }));
            Assert.True(refused);
            Assert.Equal("Massat", message);
        }

        [Fact]
        public void VisualizeDialogGridOfOneMetreCellsPlainAndColoured()
        {
            Host.Run(master =>
            {
                Bands(master);
                // The surface is selected again before the second command, so both commands act on
                // it.
                vdPolyface surface = Surface(master, 5, Rising);
                master.MenuUpdate();
                Assert.True(master.VisualizeDialog.Enabled);
                master.MenuCommand(master.VisualizeDialog);
                master.Selection.AddItem(surface);
                master.MenuCommand(master.VisualizeDialog);
                // The grids lack MM_TRI, which tells them apart from the surface. The first, plain
                // grid comes before the coloured one.
                List<vdPolyface> grids = Polyfaces(master, null);
                Assert.Equal(2, grids.Count);
                List<Tuple<int, double, double>> plain = Faces(grids[0]);
                List<Tuple<int, double, double>> coloured = Faces(grids[1]);
                // With 1 m cells over a 10 m square there are 10 × 10 = 100 faces. Every plain
                // face has colour −1.
                Assert.Equal(100, plain.Count);
                Assert.All(plain, face => Assert.Equal(-1, face.Item1));
                // A cell takes the palette colour nearest to its mean height on the gradient of
                // the bands: the last cells, 11.1 m, are above the top band.
                Assert.Equal(100, coloured.Count);
                // Faces centred past x = 9 m have a mean height of 10 + 0.2 × 5.5 = 11.1 m. That
                // is above the 11 m top band, so they take colour 1.
                Assert.All(coloured.FindAll(face => face.Item2 > 9), face => Assert.Equal(1, face.Item1));
                Assert.True(new HashSet<int>(coloured.ConvertAll(face => face.Item1)).Count > 3);
                // The grid size is remembered on layer 0 as "1.000".
                Assert.Equal("1.000", Utility.PropertyGet(master.Document.Layers.FindName("0"), "MM_TRIGRD", ""));
            }, (Action<Form>)(dialog =>
            {
                Enter(dialog, "GridSize", "1");
                Get<Button>(dialog, "OKButton").PerformClick();
            }), (Action<Form>)(dialog =>
            {
                Click(dialog, "GridColoring");
                Get<Button>(dialog, "OKButton").PerformClick();
            }));
        }

        [Fact]
        public void VisualizeDialogContoursEveryHalfMetre()
        {
            Host.Run(master =>
            {
                Surface(master, 5, Rising);
                master.MenuCommand(master.VisualizeDialog);
                // All contours come in one insert on "_KORKEUSKÄYRÄT". The block holds one
                // polyline per level from 9.5 to 11 m, since the surface spans 9.2 to 11.2 m.
                List<List<vdFigure>> blocks = Blocks(master, "_KORKEUSKÄYRÄT");
                Assert.Single(blocks);
                double[] heights = { 9.5, 10, 10.5, 11 };
                Assert.Equal(heights.Length, blocks[0].Count);
                for (int i = 0; i < heights.Length; i++)
                {
                    var contour = (vdPolyline)blocks[0][i];
                    // A contour of Rising is a straight line at x = 4 + (h − 10) / 0.2. For
                    // example, 9.5 m lies at 1.5 m and 11 m lies at 9 m.
                    double x = 4 + (heights[i] - 10) / 0.2;
                    gPoint first = contour.VertexList[0];
                    gPoint last = contour.VertexList[contour.VertexList.Count - 1];
                    // The direction of each polyline is not fixed, so the expected ends at y = 0
                    // and 10 m are swapped to match.
                    AssertPoint(x, first.y < last.y ? 0 : 10, heights[i], first);
                    AssertPoint(x, first.y < last.y ? 10 : 0, heights[i], last);
                }
            }, (Action<Form>)(dialog =>
            {
                Click(dialog, "Contour");
                Enter(dialog, "ContourHeight", "0.5");
                Get<Button>(dialog, "OKButton").PerformClick();
            }));
        }

        [Fact]
        public void VisualizeDialogCrossSectionsAlongAFreeLine()
        {
            // A narrow relief for its height: 10 to 12 m.
            Func<double, double, double> rising = (x, y) => 10 + 0.2 * x;
            Host.Run(master =>
            {
                Surface(master, 5, rising);
                master.MenuCommand(master.VisualizeDialog);
                // Three sections placed on the line and the column of all three placed at the click.
                List<List<vdFigure>> blocks = Blocks(master, "_POIKKILEIKKAUKSET");
                // The three section blocks come first and are checked by index 0 to 2. Block 3 is
                // the column, with three entities.
                Assert.Equal(4, blocks.Count);
                double[] stations = { 1, 3, 5 };
                for (int i = 0; i < stations.Length; i++)
                {
                    var section = (vdPolyline)blocks[i][0];
                    // Sections at stations 1, 3 and 5 m along the line from (0, 5) cross it at
                    // those x values. They span 5 m about y = 5, so from 2.5 to 7.5 m, at 10.2,
                    // 10.6 and 11 m.
                    double z = rising(stations[i], 5);
                    AssertPoint(stations[i], 2.5, z, section.VertexList[0]);
                    AssertPoint(stations[i], 7.5, z, section.VertexList[section.VertexList.Count - 1]);
                }
                // The height scale of this narrow relief: distinct lines with texts that can be read.
                var levels = new HashSet<double>();
                foreach (vdFigure figure in blocks[0].GetRange(1, blocks[0].Count - 1))
                {
                    // A two-vertex polyline with equal z at both ends counts as a line of the
                    // height scale. Entity 0, the section itself, is skipped by GetRange.
                    if (figure is vdPolyline line && line.VertexList.Count == 2 && line.VertexList[0].z == line.VertexList[1].z)
                    {
                        levels.Add(line.VertexList[0].z);
                    }
                    Assert.True(!(figure is vdText text) || text.BoundingBox.Height > 0);
                }
                Assert.True(levels.Count > 1);
                Assert.Equal(3, blocks[3].Count);
                // The section spacing is remembered on layer 0 as "2.000".
                Assert.Equal("2.000", Utility.PropertyGet(master.Document.Layers.FindName("0"), "MM_TRISLCSZ", ""));
            }, (Action<Form>)(dialog =>
            {
                // The first handler chooses to pick the line. The two points that follow are the
                // picked line ends, and (20, 0) m is the placement click.
                Click(dialog, "Slice");
                Click(dialog, "SlicePickLine");
            }), new gPoint(0, 5 * M), new gPoint(10 * M, 5 * M), (Action<Form>)(dialog =>
            {
                Enter(dialog, "SliceStart", "1");
                Enter(dialog, "SliceSize", "2");
                Enter(dialog, "SliceWidth", "5");
                Enter(dialog, "SliceAmount", "3");
                Get<Button>(dialog, "OKButton").PerformClick();
            }), new gPoint(20 * M, 0));
        }

        [Fact]
        public void VisualizeDialogLongSectionAlongAFreeLine()
        {
            Host.Run(master =>
            {
                Surface(master, 5, Rising);
                master.MenuCommand(master.VisualizeDialog);
                List<List<vdFigure>> blocks = Blocks(master, "_POIKKILEIKKAUKSET");
                Assert.Single(blocks);
                // Distance along the line against height; the 0.3 m step does not divide the 10 m.
                var profile = (vdPolyline)blocks[0][0];
                // The profile plots distance along the line as x and height as y. It starts at 0 m
                // with the height 9.2 m of Rising at x = 0.
                Assert.Equal(0, profile.VertexList[0].x, 6);
                Assert.Equal(9.2, profile.VertexList[0].y / M, 6);
                gPoint end = profile.VertexList[profile.VertexList.Count - 1];
                // The end still reaches the full 10 m and 11.2 m, although 0.3 m steps stop at 9.9
                // m.
                Assert.Equal(10, end.x / M, 6);
                Assert.Equal(11.2, end.y / M, 6);
            }, (Action<Form>)(dialog =>
            {
                Click(dialog, "SliceLong");
                Click(dialog, "SliceLongPickLine");
            }), new gPoint(0, 5 * M), new gPoint(10 * M, 5 * M), (Action<Form>)(dialog =>
            {
                Enter(dialog, "SliceLongResolution", "0.3");
                Get<Button>(dialog, "OKButton").PerformClick();
            }), new gPoint(0, -20 * M));
        }

        [Fact]
        public void VisualizeDialogCrossSectionBeyondAGapInTheSurface()
        {
            Host.Run(master =>
            {
                // No surface between y = 4 and 6 m: the section at x = 5 m cuts two pieces, and
                // only the one beyond the gap lies within the 3 m width about y = 8 m.
                Surface(master, 5, (x, y) => y > 4 && y < 6 ? double.NaN : Rising(x, y));
                master.MenuCommand(master.VisualizeDialog);
                var section = (vdPolyline)Blocks(master, "_POIKKILEIKKAUKSET")[0][0];
                // The section at x = 5 m has a height of 10 + 0.2 × 1 = 10.2 m. A 3 m width about
                // y = 8 m runs from 6.5 to 9.5 m.
                AssertPoint(5, 6.5, 10.2, section.VertexList[0]);
                AssertPoint(5, 9.5, 10.2, section.VertexList[section.VertexList.Count - 1]);
            }, (Action<Form>)(dialog =>
            {
                Click(dialog, "Slice");
                Click(dialog, "SlicePickLine");
            }), new gPoint(0, 8 * M), new gPoint(10 * M, 8 * M), (Action<Form>)(dialog =>
            {
                Enter(dialog, "SliceStart", "5");
                Enter(dialog, "SliceWidth", "3");
                Enter(dialog, "SliceAmount", "1");
                Get<Button>(dialog, "OKButton").PerformClick();
            }), new gPoint(20 * M, 0));
        }

        [Fact]
        public void VisualizeDialogRefusesTooDenseContoursAndALongSectionStartingPastTheEnd()
        {
            var messages = new List<string>();
            // Records the title of each message box and closes it, so both refusals can be checked
            // in order.
            Action<Form> close = box =>
            {
                messages.Add(box.Text);
                box.Close();
            };
            Host.Run(master =>
            {
                vdPolyface surface = Surface(master, 5, Rising);
                master.MenuCommand(master.VisualizeDialog);
                master.Selection.AddItem(surface);
                master.MenuCommand(master.VisualizeDialog);
                // Neither command leaves a contour or section insert behind.
                Assert.Empty(Blocks(master, "_KORKEUSKÄYRÄT"));
                Assert.Empty(Blocks(master, "_POIKKILEIKKAUKSET"));
            }, (Action<Form>)(dialog =>
            {
                // 2 m of height at 1 mm intervals would be 2000 contours.
                Click(dialog, "Contour");
                Enter(dialog, "ContourHeight", "0.001");
                Get<Button>(dialog, "OKButton").PerformClick();
            }), close, (Action<Form>)(dialog =>
            {
                Click(dialog, "SliceLong");
                Click(dialog, "SliceLongPickLine");
            }), new gPoint(0, 5 * M), new gPoint(10 * M, 5 * M), (Action<Form>)(dialog =>
            {
                // A start of 20 m lies beyond the 10 m picked line, which brings up the second
                // message box.
                Enter(dialog, "SliceLongStart", "20");
                Get<Button>(dialog, "OKButton").PerformClick();
            }), close);
            Assert.Equal(new[] { "Korkeuskäyrät", "Pituusleikkaukset" }, messages);
        }

        [Fact]
        public void VisualizeDialogColoursTheSurfaceInHeightBands()
        {
            Host.Run(master =>
            {
                Bands(master);
                Surface(master, 5, Rising);
                master.MenuCommand(master.VisualizeDialog);
                List<Tuple<int, double, double>> faces = Faces(OnLayer<vdPolyface>(master, "_VÄRITYS")[0]);
                // The bands 9-9.5, 9.5-10, 10-10.5 and above 10.5 m begin at x = 1.5, 4 and 6.5 m.
                Assert.All(faces, face => Assert.Equal(face.Item2 < 1.5 ? 4 : face.Item2 < 4 ? 3 : face.Item2 < 6.5 ? 2 : 1, face.Item1));
                // Exactly four colours appear, since no face lies below 9 m.
                Assert.Equal(4, new HashSet<int>(faces.ConvertAll(face => face.Item1)).Count);
            }, (Action<Form>)(dialog =>
            {
                Click(dialog, "Coloring");
                Get<Button>(dialog, "OKButton").PerformClick();
            }));
        }

        [Fact]
        public void ElevationColoringColoursAPointCloudByHeightAboveAPlane()
        {
            bool drawn = false;
            Host.Run(master =>
            {
                // Three point markers and two surfaces selected before the cloud.
                for (int i = 0; i < 3; i++)
                {
                    // The command must pick the cloud out of a selection that also holds points
                    // and surfaces.
                    master.Selection.AddItem(AddPoint(master, "P" + i, i * M, 0, 0));
                }
                Surface(master, 5, (x, y) => 0);
                Surface(master, 5, (x, y) => 0);
                var cloud = new vdPointCloud(master.Document);
                var points = new gPoints();
                double[] above = { -50, -20, 0, 10, 50 };
                for (int i = 0; i < above.Length; i++)
                {
                    // Heights of 10 m plus −50, −20, 0, 10 and 50 mm, so −0.05 to 0.05 m about the
                    // plane.
                    points.Add(new gPoint(i * M, 0, 10 * M + above[i]));
                }
                cloud.points = points;
                master.Document.Model.Entities.AddItem(cloud);
                master.Selection.AddItem(cloud);
                master.MenuUpdate();
                Assert.True(master.ElevationColoring.Enabled);
                Host.Type(master, "ElevationColoring");
                // The original cloud is deleted, and a coloured one is added on the same layer.
                Assert.True(cloud.Deleted);
                vdPointCloud coloured = OnLayer<vdPointCloud>(master, cloud.Layer.Name).Find(c => !c.Deleted);
                Assert.Equal(5, coloured.points.Count);
                // The default bands -0.04 ... 0.04 m on palette colours 5 ... 1, with sliding colours.
                Assert.Equal(new[] { Rgb(5), Rgb(4), Rgb(3), Halfway(3, 2), Rgb(1) }, ColorsOf(coloured));
                // The plane height is remembered in millimetres, so 10 m reads as 10000.
                Assert.Equal(10 * M, Utility.PropertyGet(master.Document.Layers.FindName("0"), "MM_PTCHGT", 0.0), 6);
            }, (Action<Form>)(dialog =>
            {
                // With a bad colour value a click on a button does nothing.
                TextBox band = Get<TextBox[]>(Get<object>(dialog, "LevelingColors"), "heightboxes")[1];
                string value = band.Text;
                band.Text = "0,0x";
                // Focus is moved to the check box before the click, as a mouse click would move
                // it.
                dialog.ActiveControl = Get<Control>(dialog, "DrawPlane");
                Click(dialog, "DrawPlane");
                drawn = ((CheckBox)Get<Control>(dialog, "DrawPlane")).Checked;
                // The original band value is restored before the plane height is set and OK is
                // pressed.
                band.Text = value;
                Click(dialog, "PlaneHeight");
                Enter(dialog, "Height", "10");
                Get<Button>(dialog, "OKButton").PerformClick();
            }));
            Assert.True(drawn);
        }

        [Fact]
        public void ElevationColoringColoursAPointCloudByHeightAboveASelectedSurface()
        {
            Host.Run(master =>
            {
                Surface(master, 5, Rising);
                var cloud = new vdPointCloud(master.Document);
                var points = new gPoints();
                double[] above = { -50, -20, 0, 10, 50 };
                for (int i = 0; i < above.Length; i++)
                {
                    // Points at x = 1, 3, 5, 7 and 9 m on the middle line lie at the same offsets
                    // as in the plane test, but measured from Rising.
                    points.Add(new gPoint((1 + 2 * i) * M, 5 * M, Rising(1 + 2 * i, 5) * M + above[i]));
                }
                // Outside the surface: no height difference, the colour of the top band.
                points.Add(new gPoint(20 * M, 5 * M, 0));
                cloud.points = points;
                master.Document.Model.Entities.AddItem(cloud);
                master.Selection.AddItem(cloud);
                Host.Type(master, "ElevationColoring");
                vdPointCloud coloured = OnLayer<vdPointCloud>(master, cloud.Layer.Name).Find(c => !c.Deleted);
                // The sixth point, with no surface below it, takes colour 1 like the point 50 mm
                // above.
                Assert.Equal(new[] { Rgb(5), Rgb(4), Rgb(3), Halfway(3, 2), Rgb(1), Rgb(1) }, ColorsOf(coloured));
            }, (Action<Form>)(dialog =>
            {
                // The surface option is already checked when a surface is in the selection, so OK
                // alone is enough.
                Assert.True(Get<CheckBox>(dialog, "PlaneSurface2D").Checked);
                Get<Button>(dialog, "OKButton").PerformClick();
            }));
        }

        /// <summary>
        /// A palette colour as the point cloud keeps it, 0xRRGGBB.
        /// </summary>
        private static int Rgb(int index)
        {
            // Masking with 0xFFFFFF drops the alpha byte, leaving 0xRRGGBB.
            return GroundVisual.PaletteColor(index).ToArgb() & 0xFFFFFF;
        }

        /// <summary>
        /// The colour halfway between two palette colours, channel by channel.
        /// </summary>
        private static int Halfway(int lower, int upper)
        {
            System.Drawing.Color a = GroundVisual.PaletteColor(lower), b = GroundVisual.PaletteColor(upper);
            // Each channel is the midpoint, truncated by the byte cast: 255 and 0 give 127. The
            // channels are then packed as red, green and blue.
            return (byte)(a.R + (b.R - a.R) * 0.5) << 16 | (byte)(a.G + (b.G - a.G) * 0.5) << 8 | (byte)(a.B + (b.B - a.B) * 0.5);
        }

        private static int[] ColorsOf(vdPointCloud cloud)
        {
            // The colours are copied into an int array, so Assert.Equal can compare them with the
            // expected array element by element.
            int[] colors = new int[cloud.Colors.Count];
            for (int i = 0; i < colors.Length; i++)
            {
                colors[i] = cloud.Colors[i];
            }
            return colors;
        }
    }
}
