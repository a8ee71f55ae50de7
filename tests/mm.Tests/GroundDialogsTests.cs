using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdPrimaries;
using Xunit;

namespace mm.Tests
{
    public class GroundDialogsTests
    {
        /// <summary>
        /// Millimetres in a metre: a new drawing (the template) is in millimetres.
        /// </summary>
        private const double M = 1000;

        /// <summary>
        /// A triangulated surface over the square (0,0)-(10,10) m of n × n cells with the heights
        /// z(x, y) in metres, made and tagged as TriangulateDialog makes one, on ground layer 1,
        /// selected.
        /// </summary>
        private static vdPolyface Surface(MasterForm master, int n, Func<double, double, double> z)
        {
            var triangles = new gTriangles();
            double step = 10.0 / n;
            Func<int, int, gPoint> at = (i, j) => new gPoint(i * step * M, j * step * M, z(i * step, j * step) * M);
            for (int i = 0; i < n; i++)
            {
                for (int j = 0; j < n; j++)
                {
                    triangles.Add(new gTriangle(at(i, j), at(i + 1, j), at(i + 1, j + 1)));
                    triangles.Add(new gTriangle(at(i, j), at(i + 1, j + 1), at(i, j + 1)));
                }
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
        /// The live polyfaces of the drawing with the given extended property, in drawing order.
        /// </summary>
        private static List<vdPolyface> Polyfaces(MasterForm master, string property)
        {
            var found = new List<vdPolyface>();
            foreach (vdFigure figure in master.Document.Model.Entities)
            {
                if (!figure.Deleted && figure is vdPolyface face && face.XProperties.FindName(property) != null)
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
            foreach (gTriangle triangle in surface.GetTriangles())
            {
                if (GroundModeling.PointOnTriangle2D(triangle, point))
                {
                    return Globals.InterpolatePointInTriangle(point.Point2d, triangle.P1, triangle.P2, triangle.P3) / M;
                }
            }
            return double.NaN;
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
        /// Types a text in a field of the dialog and presses Enter.
        /// </summary>
        private static void Enter(Form dialog, string name, string text)
        {
            var box = Field<TextBox>(dialog, name);
            box.Text = text;
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { new KeyEventArgs(Keys.Return) });
        }

        [Fact]
        public void TriangulationCopyCopiesTheSurfaceOneMetreUpToAnotherLayer()
        {
            Host.Run(master =>
            {
                vdPolyface surface = Surface(master, 2, (x, y) => 10 + 0.1 * x);
                master.MenuUpdate();
                Assert.True(master.TriangulationCopy.Enabled);
                master.MenuCommand(master.TriangulationCopy);
                List<vdPolyface> surfaces = Polyfaces(master, "MM_TRI");
                Assert.Equal(2, surfaces.Count);
                Assert.Equal(10, HeightAt(surfaces[0], 5, 5) - 0.5, 9);
                Assert.Equal(11.5, HeightAt(surfaces[1], 5, 5), 9);
                Assert.Equal("_MAASTOTASO 2", surfaces[1].Layer.Name);
                Assert.Equal("1.000", Utility.PropertyGet(master.Document.Layers.FindName("0"), "MM_TRIHGT", ""));
            }, (Action<Form>)(dialog =>
            {
                Click(dialog, "Height");
                Enter(dialog, "HeightValue", "1");
                Field<ComboBox>(dialog, "LayerBox").SelectedIndex = 1;
                Field<Button>(dialog, "OKButton").PerformClick();
            }));
        }

        [Fact]
        public void ModifyCutFillDigsAPitWithSlopedSidesInsideAPolyline()
        {
            Host.Run(master =>
            {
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
                Assert.Equal(8, HeightAt(surface, 5, 5), 6);
                Assert.Equal(8, HeightAt(surface, 3.5, 6.5), 6);
                Assert.Equal(8.5, HeightAt(surface, 2.5, 5), 6);
                Assert.Equal(9, HeightAt(surface, 5, 8), 6);
                Assert.Equal(10, HeightAt(surface, 0.5, 0.5), 6);
                Assert.Equal(10, HeightAt(surface, 9.5, 5), 6);
                Assert.Equal("1:1", Utility.PropertyGet(master.Document.Layers.FindName("0"), "MM_TRISLP", ""));
            }, (Action<Form>)(dialog =>
            {
                Enter(dialog, "Slope", "1:1");
                Click(dialog, "Cut");
                Field<Button>(dialog, "OKButton").PerformClick();
            }));
        }
    }
}
