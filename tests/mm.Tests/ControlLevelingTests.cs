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

        /// <summary>
        /// Types a value in a field of a dialog and leaves the field, which validates it.
        /// </summary>
        private static void SetText(Form dialog, string name, string text)
        {
            Control box = Get<Control>(dialog, name);
            box.Text = text;
            Call(dialog, "Value_Validating", box, new CancelEventArgs());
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

        private static void AssertPoint(double x, double y, double z, gPoint point)
        {
            Assert.Equal(x, point.x, 3);
            Assert.Equal(y, point.y, 3);
            Assert.Equal(z, point.z, 3);
        }

        /// <summary>
        /// Four selected points turn on the fourth pair; the solve shows zero residuals and the
        /// scale, and OK turns, scales and moves the whole drawing and the attached building model
        /// in one undo step.
        /// </summary>
        [Fact]
        public void Helmert3dTransformsTheDrawingAndTheModel()
        {
            string ifc = System.IO.Path.Combine(Host.Dir, "malli.ifc");
            System.IO.File.WriteAllLines(ifc, new[] { "ISO-10303-21;", "HEADER;", "FILE_SCHEMA(('IFC4'));", "ENDSEC;", "DATA;",
                "#1=IFCSIUNIT(*,.LENGTHUNIT.,$,.METRE.);", "#2=IFCUNITASSIGNMENT((#1));", "ENDSEC;", "END-ISO-10303-21;" });
            var shown = new List<string>();
            Host.Run(master =>
            {
                vdDocument doc = master.Document;
                master.XBimModel = new XBimModel(master, ifc);
                var line = new vdLine(doc, new gPoint(0, 0, 0), new gPoint(1000, 0, 0));
                doc.ActiveLayOut.Entities.AddItem(line);
                master.Selection.AddItem(AddPoint(master, "1", 1000, 2000, 100));
                master.Selection.AddItem(AddPoint(master, "2", 5000, 2000, 300));
                master.Selection.AddItem(AddPoint(master, "3", 1000, 7000, 200));
                master.Selection.AddItem(AddPoint(master, "4", 4000, 6000, 1000));
                Host.Type(master, "PrepareHelmert3d");

                // Twice the size, a quarter turn to the left and 10, 20, 1 m further.
                List<vdInsert> points = Points(master);
                AssertPoint(6000, 22000, 1200, points[0].InsertionPoint);
                AssertPoint(6000, 30000, 1600, points[1].InsertionPoint);
                AssertPoint(-4000, 22000, 1400, points[2].InsertionPoint);
                AssertPoint(-2000, 28000, 3000, points[3].InsertionPoint);
                AssertPoint(10000, 20000, 1000, line.StartPoint);
                AssertPoint(10000, 22000, 1000, line.EndPoint);
                var helmert = (Xbim.Common.Geometry.XbimMatrix3D)typeof(XBimModel).GetField("helmert", Private).GetValue(master.XBimModel);
                Xbim.Common.Geometry.XbimPoint3D moved = helmert.Transform(new Xbim.Common.Geometry.XbimPoint3D(4, 6, 1));
                Assert.Equal(new[] { -2.0, 28.0, 3.0 }, new[] { Math.Round(moved.X, 6), Math.Round(moved.Y, 6), Math.Round(moved.Z, 6) });
                Assert.Equal(22000.0, Utility.PropertyGet(doc.Layers.FindName("0"), "MM_HLM3DB1N", 0.0), 6);

                doc.CommandAction.Undo(null);
                AssertPoint(1000, 2000, 100, points[0].InsertionPoint);
                AssertPoint(1000, 0, 0, line.EndPoint);
                master.XBimModel = null;
            }, Later(dialog =>
            {
                shown.Add(Get<Control>(dialog, "A4E").Text + " " + Get<Control>(dialog, "B4N").Enabled);
                SetText(dialog, "B1N", "22"); SetText(dialog, "B1E", "6"); SetText(dialog, "B1Z", "1.2");
                SetText(dialog, "B2N", "30"); SetText(dialog, "B2E", "6"); SetText(dialog, "B2Z", "1.6");
                SetText(dialog, "B3N", "22"); SetText(dialog, "B3E", "-4"); SetText(dialog, "B3Z", "1.4");
                SetText(dialog, "B4N", "28"); SetText(dialog, "B4E", "-2"); SetText(dialog, "B4Z", "3");
                Call(dialog, "Value_Validating", null, new CancelEventArgs());
                shown.Add(Get<Control>(dialog, "E1").Text + " " + Get<Control>(dialog, "E4").Text + " " + Get<Control>(dialog, "ScaleFactor").Text);
                Get<Button>(dialog, "OKButton").PerformClick();
            }));
            Assert.Equal(new[] { "4.000 True", "0.000 0.000 2.000000" }, shown);
        }

        /// <summary>
        /// A set is saved under a name, exported to an .ini file, deleted, imported back and
        /// loaded again from the list.
        /// </summary>
        [Fact]
        public void Helmert3dNamedSetsGoThroughAnIniFile()
        {
            string ini = System.IO.Path.Combine(Host.Dir, "helmert3d.ini");
            System.IO.File.Delete(ini);
            var messages = new List<string>();
            var shown = new List<string>();
            Host.Run(master =>
            {
                master.Selection.AddItem(AddPoint(master, "1", 1000, 2000, 100));
                master.Selection.AddItem(AddPoint(master, "2", 5000, 2000, 300));
                master.Selection.AddItem(AddPoint(master, "3", 1000, 7000, 200));
                Host.Type(master, "PrepareHelmert3d");
            }, Later(dialog =>
            {
                var list = Get<ComboBox>(dialog, "SaveList");
                SetText(dialog, "B1N", "21.000"); SetText(dialog, "B2N", "25.000"); SetText(dialog, "B3N", "21.000");
                list.Text = "Siirto";
                Call(dialog, "SaveList_TextUpdate", list, EventArgs.Empty);
                Log("click Save");
                Click(dialog, "Save");
                Log("click Export");
                Click(dialog, "Export");
                Log("click Delete");
                Click(dialog, "Delete");
                shown.Add(string.Join("|", Items(list)));
                Log("click Import");
                Click(dialog, "Import");
                shown.Add(string.Join("|", Items(list)));
                Log("click Clear");
                Click(dialog, "Clear");
                shown.Add(Get<Control>(dialog, "B2N").Text);
                Log("select"); list.SelectedItem = "Siirto";
                shown.Add(Get<Control>(dialog, "A2E").Text + " " + Get<Control>(dialog, "B2N").Text);
                Log("click Delete");
                Click(dialog, "Delete");
                Log("click Delete");
                Click(dialog, "Delete");
                shown.Add(string.Join("|", Items(list)));
                Get<Button>(dialog, "CloseButton").PerformClick();
            }), Message(messages, DialogResult.Yes), FileAnswer(ini, 1), Message(messages), Message(messages, DialogResult.Yes),
                FileAnswer(ini, 1), Message(messages), Message(messages, DialogResult.Yes), Message(messages, DialogResult.No),
                Message(messages, DialogResult.Yes));
            Assert.Equal(new[] { "Tallenna nimellä Siirto?", "Viety 1 3D-Helmert- tallennetta.", "Poistetaanko Siirto ?",
                "Tuotu 1 3D-Helmert- tallennetta.", "Ylikirjoitetaanko nykyiset?", "Poistetaanko Siirto ?", "Poistetaanko Siirto ?" }, messages);
            Assert.Equal(new[] { "", "Siirto", "0.000", "5.000 25.000", "" }, shown);
            Assert.Contains("Siirto=2.000,1.000,0.100,2.000,5.000,0.300,7.000,1.000,0.200,0.000,0.000,0.000,0.000,0.000,0.000,"
                + "21.000,0.000,0.000,25.000,0.000,0.000,21.000,0.000,0.000,0.000,0.000,0.000,0.000,0.000,0.000", System.IO.File.ReadAllLines(ini));
            Assert.Equal("", Utility.SettingRead("Helmert3d", "Siirto", ""));
        }

        /// <summary>
        /// A bad number blocks OK and Save, a picked point counts as a change to save, and an
        /// export that cannot be written says so.
        /// </summary>
        [Fact]
        public void Helmert3dChecksEntriesPicksAndExport()
        {
            string blocked = System.IO.Path.Combine(Host.Dir, "tiedosto.txt");
            System.IO.File.WriteAllText(blocked, "");
            var messages = new List<string>();
            var shown = new List<string>();
            Host.Run(master =>
            {
                master.Selection.AddItem(AddPoint(master, "1", 1000, 2000, 100));
                master.Selection.AddItem(AddPoint(master, "2", 5000, 2000, 300));
                master.Selection.AddItem(AddPoint(master, "3", 1000, 7000, 200));
                Host.Type(master, "PrepareHelmert3d");
            }, Later(dialog =>
            {
                SetText(dialog, "B1N", "21"); SetText(dialog, "B2N", "25"); SetText(dialog, "B3N", "21");
                var list = Get<ComboBox>(dialog, "SaveList");
                list.Text = "Tarkistus";
                Call(dialog, "SaveList_TextUpdate", list, EventArgs.Empty);
                Click(dialog, "Save");
                shown.Add("saved " + Get<Control>(dialog, "Save").Enabled);
                Click(dialog, "A1Pick");
            }), Message(messages, DialogResult.Yes), new gPoint(3000, 4000, 500), Later(dialog =>
            {
                shown.Add("picked " + Get<Control>(dialog, "A1N").Text + " " + Get<Control>(dialog, "Save").Enabled);
                SetText(dialog, "B2E", "1,2x");
                shown.Add("bad " + Get<Control>(dialog, "E1").Text + " " + Get<Control>(dialog, "OKButton").Enabled + " " + Get<Control>(dialog, "Save").Enabled);
                SetText(dialog, "B2E", "1,2");
                shown.Add("good " + Get<Control>(dialog, "B2E").Text + " " + Get<Control>(dialog, "OKButton").Enabled);
                Click(dialog, "Export");
                Get<Button>(dialog, "CloseButton").PerformClick();
            }), FileAnswer(System.IO.Path.Combine(blocked, "helmert3d.ini"), 1), Message(messages));
            Assert.Equal(new[] { "saved False", "picked 4.000 True", "bad  False False", "good 1.200 True" }, shown);
            Assert.Equal(new[] { "Tallenna nimellä Tarkistus?", "Tiedostoa " + System.IO.Path.Combine(blocked, "helmert3d.ini") + " ei voi tallentaa." }, messages);
        }

        private static List<string> Items(ComboBox list)
        {
            var items = new List<string>();
            foreach (object item in list.Items)
            {
                if (!Utility.StringEmpty(item as string))
                {
                    items.Add((string)item);
                }
            }
            return items;
        }

        /// <summary>
        /// Handles a dialog after the answer returns, so that the dialogs it opens in turn get
        /// their answers too.
        /// </summary>
        private static Action<Form> Later(Action<Form> handle)
        {
            return form => form.BeginInvoke((Action)(() => handle(form)));
        }

        /// <summary>
        /// Answers a file dialog: picks the filter (1-based), types the path and presses Open or Save.
        /// </summary>
        private static Action<Form> FileAnswer(string path, int filterIndex)
        {
            return form =>
            {
                object dialog = form.GetType().GetField("owner", Private).GetValue(form);
                FileField<ComboBox>(dialog, "fileTypeComboBox").SelectedIndex = filterIndex - 1;
                FileField<ComboBox>(dialog, "fileNameComboBox").Text = path;
                FileField<Button>(dialog, "openSaveButton").PerformClick();
            };
        }

        private static T FileField<T>(object dialog, string name)
        {
            return (T)typeof(FileDialog).GetField(name, Private).GetValue(dialog);
        }

        /// <summary>
        /// Answers a message box with the given button and keeps its text.
        /// </summary>
        private static Action<Form> Message(List<string> messages, DialogResult result = DialogResult.OK)
        {
            return form =>
            {
                messages.Add(Get<string>(form, "msgbox_text"));
                Log("message " + messages[messages.Count - 1]);
                form.DialogResult = result;
            };
        }

        private static void Dump(Control c, string indent)
        {
            Log(indent + c.GetType().FullName + " '" + c.Text + "' " + c.Name + " " + (c is Button b ? b.DialogResult.ToString() : ""));
            foreach (Control child in c.Controls) Dump(child, indent + "  ");
        }
    }
}
