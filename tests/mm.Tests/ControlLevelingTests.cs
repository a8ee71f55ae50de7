using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using Xunit;

namespace mm.Tests
{
    public class ControlLevelingTests
    {
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        private static void Log(string text) { System.IO.File.AppendAllText("/tmp/SURVEY-CTRL/dbg.txt", text + "\n"); }

        private static T Get<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, Private).GetValue(owner);
        }

        private static object Call(object owner, string name, params object[] args)
        {
            return owner.GetType().GetMethod(name, Private).Invoke(owner, args);
        }

        /// <summary>
        /// Clicks a button or tool button of a dialog as the user does.
        /// </summary>
        private static void Click(Form dialog, string name)
        {
            Control button = Get<Control>(dialog, name);
            typeof(Control).GetMethod("OnClick", Private).Invoke(button, new object[] { EventArgs.Empty });
        }

        private static void SetText(Form dialog, string name, string text)
        {
            Get<Control>(dialog, name).Text = text;
        }

        /// <summary>
        /// The live survey points of the drawing, in drawing order.
        /// </summary>
        private static List<vdInsert> Points(MasterForm master)
        {
            var points = new List<vdInsert>();
            foreach (vdFigure figure in master.Document.ActiveLayOut.Entities)
            {
                if (!figure.Deleted && figure is vdInsert insert && figure.XProperties.FindName("MM_PNT") != null)
                {
                    points.Add(insert);
                }
            }
            return points;
        }

        /// <summary>
        /// A survey point as the drawing keeps it: an MM_PT insert carrying MM_PNT and its number.
        /// </summary>
        private static vdInsert AddPoint(MasterForm master, string number, double x, double y, double z)
        {
            vdDocument doc = master.Document;
            vdBlock block = doc.Blocks.FindName("MM_PT") ?? doc.Blocks.InsertCopyOf(Program.Defaults.Document.Blocks.FindName("MM_PT"));
            var insert = new vdInsert(doc, block, new gPoint(x, y, z));
            insert.CreateDefaultAttributes();
            Utility.PropertySet(insert, "MM_PNT", 1);
            Utility.PropertySet(insert, "MM_NR", number);
            doc.ActiveLayOut.Entities.AddItem(insert);
            return insert;
        }

        [Fact]
        public void Helmert3dMovesTheDrawingInOneUndoStep()
        {
            Host.Run(master =>
            {
                AddPoint(master, "1", 1000, 2000, 100);
                AddPoint(master, "2", 5000, 2000, 300);
                AddPoint(master, "3", 1000, 7000, 200);
                List<vdInsert> points = Points(master);
                Log("DBG " + points.Count + " " + points[0].InsertionPoint);
                foreach (vdInsert point in points)
                {
                    master.Selection.AddItem(point);
                }
                Host.Type(master, "PrepareHelmert3d");
                Log("DBG " + points[0].InsertionPoint + " " + points[1].InsertionPoint + " " + points[2].InsertionPoint);
            }, (Action<Form>)(dialog =>
            {
                Log("DBG dialog " + dialog.GetType().Name + " " + Get<Control>(dialog, "A1N").Text + " " + Get<Control>(dialog, "A2E").Text);
                // Turned a quarter to the left about the origin, then moved by (10, 20, 1) m.
                SetText(dialog, "B1N", "21"); SetText(dialog, "B1E", "8"); SetText(dialog, "B1Z", "1.1");
                SetText(dialog, "B2N", "25"); SetText(dialog, "B2E", "8"); SetText(dialog, "B2Z", "1.3");
                SetText(dialog, "B3N", "21"); SetText(dialog, "B3E", "3"); SetText(dialog, "B3Z", "1.2");
                Call(dialog, "Value_Validating", null, new CancelEventArgs());
                Get<ComboBox>(dialog, "SaveList").Text = "Siirto";
                Call(dialog, "SaveList_TextUpdate", null, EventArgs.Empty);
                Log("save enabled " + Get<Control>(dialog, "Save").Enabled);
                Click(dialog, "Save");
                Log("after save: " + Utility.SettingRead("Helmert3d", "Siirto", "none"));
                Click(dialog, "Export");
                Log("DBG " + Get<Control>(dialog, "E1").Text + " " + Get<Control>(dialog, "ScaleFactor").Text + " " + Get<Button>(dialog, "OKButton").Enabled);
                Get<Button>(dialog, "OKButton").PerformClick();
            }), (Action<Form>)(box => { Dump(box, ""); box.DialogResult = DialogResult.Yes; }),
            (Action<Form>)(box => { Dump(box, ""); box.DialogResult = DialogResult.Cancel; }));
        }

        private static void Dump(Control c, string indent)
        {
            Log(indent + c.GetType().FullName + " '" + c.Text + "' " + c.Name + " " + (c is Button b ? b.DialogResult.ToString() : ""));
            foreach (Control child in c.Controls) Dump(child, indent + "  ");
        }
    }
}
