using System;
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
        [Fact]
        public void Explore()
        {
            Host.Run(master =>
            {
                Console.WriteLine("SP " + Application.StartupPath + " " + master.Document.Blocks.Count + " " + Program.Defaults.Document.Blocks.Count);
                master.MenuCommand(master.PointInsert);
                master.MenuCommand(master.InsertPoly);
                master.MenuUpdate();
                master.MenuCommand(master.TriangulatePoints);
                foreach (vdFigure f in master.Document.Model.Entities)
                {
                    Console.WriteLine(f.GetType().Name + " " + f.Layer.Name + " " + f.Deleted);
                    if (f is vdPolyface pf)
                    {
                        foreach (gTriangle t in pf.GetTriangles())
                            Console.WriteLine("  " + t.P1 + " | " + t.P2 + " | " + t.P3);
                    }
                }
            },
            new gPoint(0, 0, 10), new gPoint(10, 0, 11), new gPoint(20, 0, 12), new gPoint(0, 10, 10.5),
            new gPoint(10, 10, 13), new gPoint(20, 10, 12.5), new gPoint(0, 20, 11), new gPoint(10, 20, 12),
            new gPoint(20, 20, 14), new gPoint(5, 15, 12.2), new gPoint(15, 5, 11.8), Host.Esc,
            new gPoint(2, 7, 9), new gPoint(18, 13, 9), Host.Esc,
            (Action<Form>)(dialog =>
            {
                Console.WriteLine("dialog " + dialog.GetType().Name + " " + dialog.Text);
                var t = dialog.GetType();
                MethodInfo click = t.GetMethod("BreaklinesButtons_Click", BindingFlags.NonPublic | BindingFlags.Instance);
                click.Invoke(dialog, new object[] { t.GetField("BreaklinesAll", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog), EventArgs.Empty });
                ((Button)t.GetField("OKButton", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog)).PerformClick();
            }));
        }
    }
}
