/*
 * Drives the application's Helmert, point-control and leveling dialogs and checks what they leave
 * in the drawing. Each test hands Run a body acting on the main form, then scripted steps listed
 * in the order the command reaches them: dialog callbacks wrapped in Later, message answers, file
 * answers and picked points. Fields are filled through SetText, which sets the text and then calls
 * the dialog's private validation handler by reflection. Results are read back from survey-point
 * and symbol inserts, figures on named layers, stored layer properties and settings, and the
 * building model's private Helmert matrix. Most tests undo once to show the command made a single
 * undo step.
 */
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
using static mm.Tests.Host;

namespace mm.Tests
{
    public class ControlLevelingTests
    {
        /// <summary>
        /// Only non-public instance members match these flags, so Call and Moved reach private
        /// handlers and fields; a public or static member of that name would not be found.
        /// </summary>
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        /// <summary>
        /// Invokes a private instance method by name and returns its result, or null for a void
        /// handler; a name with several overloads would make GetMethod throw, and a name that
        /// matches nothing fails at the Invoke.
        /// </summary>
        private static object Call(object owner, string name, params object[] args)
        {
            return owner.GetType().GetMethod(name, Private).Invoke(owner, args);
        }

        /// <summary>
        /// Types a value in a field of a dialog and leaves the field, which validates it.
        /// </summary>
        private static void SetText(Form dialog, string name, string text)
        {
            Control box = Get<Control>(dialog, name);
            box.Text = text;
            // The box is passed as the sender so the handler knows which field to check; without
            // this call the new text would sit in the box unvalidated, as if the user had never
            // left it.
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
                // Deleted figures are skipped because the entity collection can still hold them,
                // and only inserts carrying the MM_PNT property count as survey points, so lines,
                // surfaces and symbols stay out of the indices the tests use.
                if (!figure.Deleted && figure is vdInsert insert && figure.XProperties.FindName("MM_PNT") != null)
                {
                    points.Add(insert);
                }
            }
            return points;
        }

        /// <summary>
        /// Adds and selects the survey points 1, 2 and 3 that the Helmert 3D tests start from.
        /// </summary>
        private static void SelectThreePoints(MasterForm master)
        {
            // Drawing units are millimetres with x east and y north: point 1 at (1000, 2000, 100)
            // appears in the dialog as N 2.000, E 1.000, Z 0.100 metres.
            master.Selection.AddItem(AddPoint(master, "1", 1000, 2000, 100));
            master.Selection.AddItem(AddPoint(master, "2", 5000, 2000, 300));
            master.Selection.AddItem(AddPoint(master, "3", 1000, 7000, 200));
        }

        /// <summary>
        /// A building model in metres attached to the drawing.
        /// </summary>
        private static XBimModel Model(MasterForm master)
        {
            string ifc = System.IO.Path.Combine(Host.Dir, "malli.ifc");
            // The file declares the metre as its length unit and holds no geometry, which is
            // enough for the model to be attached and to gather Helmert moves.
            System.IO.File.WriteAllLines(ifc, new[] { "ISO-10303-21;", "HEADER;", "FILE_SCHEMA(('IFC4'));", "ENDSEC;", "DATA;",
                "#1=IFCSIUNIT(*,.LENGTHUNIT.,$,.METRE.);", "#2=IFCUNITASSIGNMENT((#1));", "ENDSEC;", "END-ISO-10303-21;" });
            return new XBimModel(master, ifc);
        }

        /// <summary>
        /// Where the Helmert moves gathered by the model take a model point.
        /// </summary>
        private static double[] Moved(XBimModel model, double x, double y, double z)
        {
            // The private helmert matrix holds the moves the model has gathered; it is read by
            // reflection and applied to a model point given in metres.
            var helmert = (Xbim.Common.Geometry.XbimMatrix3D)typeof(XBimModel).GetField("helmert", Private).GetValue(model);
            Xbim.Common.Geometry.XbimPoint3D moved = helmert.Transform(new Xbim.Common.Geometry.XbimPoint3D(x, y, z));
            // Rounding to six decimals lets the callers compare with exact arrays despite the sine
            // and cosine of the quarter turn not being exact.
            return new[] { Math.Round(moved.X, 6), Math.Round(moved.Y, 6), Math.Round(moved.Z, 6) };
        }

        private static void AssertPoint(double x, double y, double z, gPoint point)
        {
            // Coordinates are compared to three decimal places of a drawing unit, well inside a
            // millimetre.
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
            var shown = new List<string>();
            Run(master =>
            {
                vdDocument doc = master.Document;
                // The model is attached before the command so that the same Helmert move reaches
                // it as well as the drawing.
                master.XBimModel = Model(master);
                var line = new vdLine(doc, new gPoint(0, 0, 0), new gPoint(1000, 0, 0));
                doc.ActiveLayOut.Entities.AddItem(line);
                SelectThreePoints(master);
                master.Selection.AddItem(AddPoint(master, "4", 4000, 6000, 1000));
                // The dialog callback below runs while this command is open; the asserts that
                // follow read the drawing after OK has closed it.
                Host.Type(master, "PrepareHelmert3d");

                // Twice the size, a quarter turn to the left and 10, 20, 1 m further.
                List<vdInsert> points = Points(master);
                // Point 1 at (1, 2, 0.1) m scaled by 2 is (2, 4, 0.2), turned a quarter left (x,
                // y) → (−y, x) is (−4, 2, 0.2), and moved by (10, 20, 1) lands at (6, 22, 1.2) m.
                AssertPoint(6000, 22000, 1200, points[0].InsertionPoint);
                AssertPoint(6000, 30000, 1600, points[1].InsertionPoint);
                AssertPoint(-4000, 22000, 1400, points[2].InsertionPoint);
                AssertPoint(-2000, 28000, 3000, points[3].InsertionPoint);
                // The line from (0, 0, 0) to (1, 0, 0) m goes the same way: its start only moves
                // to (10, 20, 1), and its end becomes (2, 0, 0), then (0, 2, 0), then (10, 22, 1).
                AssertPoint(10000, 20000, 1000, line.StartPoint);
                AssertPoint(10000, 22000, 1000, line.EndPoint);
                // The model point (4, 6, 1) m follows the same path as survey point 4: (8, 12, 2),
                // then (−12, 8, 2), then (−2, 28, 3), which matches that point's drawing position
                // in millimetres.
                Assert.Equal(new[] { -2.0, 28.0, 3.0 }, Moved(master.XBimModel, 4, 6, 1));
                // The target N of pair 1, typed as 22 m, is kept on layer 0 in drawing units as
                // 22000.
                Assert.Equal(22000.0, Utility.PropertyGet(doc.Layers.FindName("0"), "MM_HLM3DB1N", 0.0), 6);

                // One undo returns both the points and the line to their first places, so the
                // whole transform was one undo step.
                doc.CommandAction.Undo(null);
                AssertPoint(1000, 2000, 100, points[0].InsertionPoint);
                AssertPoint(1000, 0, 0, line.EndPoint);
                master.XBimModel = null;
            }, Later(dialog =>
            {
                // A4E shows point 4's east 4000 mm as 4.000 m, and the B4N target field is enabled
                // because a fourth point was selected.
                shown.Add(Get<Control>(dialog, "A4E").Text + " " + Get<Control>(dialog, "B4N").Enabled);
                // Each target is typed as N, E, Z in metres, matching the drawing positions the
                // master body asserts after OK.
                SetText(dialog, "B1N", "22"); SetText(dialog, "B1E", "6"); SetText(dialog, "B1Z", "1.2");
                SetText(dialog, "B2N", "30"); SetText(dialog, "B2E", "6"); SetText(dialog, "B2Z", "1.6");
                SetText(dialog, "B3N", "22"); SetText(dialog, "B3E", "-4"); SetText(dialog, "B3Z", "1.4");
                SetText(dialog, "B4N", "28"); SetText(dialog, "B4E", "-2"); SetText(dialog, "B4Z", "3");
                Call(dialog, "Value_Validating", null, new CancelEventArgs());
                // The targets fit the sources exactly, so the residuals of pairs 1 and 4 read
                // 0.000 and the scale reads 2.000000, with six decimals.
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
            // A fresh run starts without the export file, so the import can only bring back what
            // this test exported.
            System.IO.File.Delete(ini);
            var messages = new List<string>();
            var shown = new List<string>();
            Run(master =>
            {
                SelectThreePoints(master);
                Host.Type(master, "PrepareHelmert3d");
            }, Later(dialog =>
            {
                var list = Get<ComboBox>(dialog, "SaveList");
                SetText(dialog, "B1N", "21.000"); SetText(dialog, "B2N", "25.000"); SetText(dialog, "B3N", "21.000");
                // Setting Text in code does not raise the combo box's TextUpdate event, so the
                // handler is called by hand to let the dialog see the typed name.
                list.Text = "Siirto";
                Call(dialog, "SaveList_TextUpdate", list, EventArgs.Empty);
                // Save asks to confirm the name, answered Yes by the first Message step; Export
                // then takes the file answer and reports the count through the next Message step.
                Click(dialog, "Save");
                Click(dialog, "Export");
                // Delete is confirmed Yes, so the list is empty when read next and joins to an
                // empty string.
                Click(dialog, "Delete");
                shown.Add(string.Join("|", Items(list)));
                Click(dialog, "Import");
                shown.Add(string.Join("|", Items(list)));
                // Clear empties the target fields, which is why B2N reads 0.000 before the saved
                // set is loaded back.
                Click(dialog, "Clear");
                shown.Add(Get<Control>(dialog, "B2N").Text);
                // Selecting the imported name loads the set: A2E shows point 2's east 5.000 and
                // B2N its saved target 25.000; the overwrite question this raises is answered Yes.
                list.SelectedItem = "Siirto";
                shown.Add(Get<Control>(dialog, "A2E").Text + " " + Get<Control>(dialog, "B2N").Text);
                // The first deletion is refused with No and the second accepted with Yes, so only
                // then does the list become empty.
                Click(dialog, "Delete");
                Click(dialog, "Delete");
                shown.Add(string.Join("|", Items(list)));
                Get<Button>(dialog, "CloseButton").PerformClick();
            }), Message(messages, DialogResult.Yes), FileAnswer(ini, 1), Message(messages), Message(messages, DialogResult.Yes),
                FileAnswer(ini, 1), Message(messages), Message(messages, DialogResult.Yes), Message(messages, DialogResult.No),
                Message(messages, DialogResult.Yes));
            // The messages arrive in exactly the order the Message steps are consumed, which also
            // pins that each file step is followed by its count report.
            Assert.Equal(new[] { "Tallenna nimellä Siirto?", "Viety 1 3D-Helmert- tallennetta.", "Poistetaanko Siirto ?",
                "Tuotu 1 3D-Helmert- tallennetta.", "Ylikirjoitetaanko nykyiset?", "Poistetaanko Siirto ?", "Poistetaanko Siirto ?" }, messages);
            Assert.Equal(new[] { "", "Siirto", "0.000", "5.000 25.000", "" }, shown);
            // The exported line holds N, E, Z in metres for the five source points and then for
            // the five targets; point 1 gives 2.000,1.000,0.100, unused pairs 4 and 5 give zeros,
            // and only the three N targets typed are non-zero.
            Assert.Contains("Siirto=2.000,1.000,0.100,2.000,5.000,0.300,7.000,1.000,0.200,0.000,0.000,0.000,0.000,0.000,0.000,"
                + "21.000,0.000,0.000,25.000,0.000,0.000,21.000,0.000,0.000,0.000,0.000,0.000,0.000,0.000,0.000", System.IO.File.ReadAllLines(ini));
            // After the final deletion nothing is left for the name in the stored settings either,
            // so deleting from the list also clears the setting.
            Assert.Equal("", Utility.SettingRead("Helmert3d", "Siirto", ""));
        }

        /// <summary>
        /// A bad number blocks OK and Save, a picked point counts as a change to save, the fifth
        /// pair brings the fourth with it, and an export that cannot be written says so.
        /// </summary>
        [Fact]
        public void Helmert3dChecksEntriesPicksAndExport()
        {
            string blocked = System.IO.Path.Combine(Host.Dir, "tiedosto.txt");
            // An existing file is used as a folder name below, which gives an export path that
            // cannot be written.
            System.IO.File.WriteAllText(blocked, "");
            var messages = new List<string>();
            var shown = new List<string>();
            Run(master =>
            {
                SelectThreePoints(master);
                Host.Type(master, "PrepareHelmert3d");
            }, Later(dialog =>
            {
                SetText(dialog, "B1N", "21"); SetText(dialog, "B2N", "25"); SetText(dialog, "B3N", "21");
                var list = Get<ComboBox>(dialog, "SaveList");
                list.Text = "Tarkistus";
                Call(dialog, "SaveList_TextUpdate", list, EventArgs.Empty);
                Click(dialog, "Save");
                // Right after a save the Save button is disabled, as there is nothing new to save.
                shown.Add("saved " + Get<Control>(dialog, "Save").Enabled);
                // The pick takes the next scripted point, (3000, 4000, 500), as source point 1.
                Click(dialog, "A1Pick");
            }), Message(messages, DialogResult.Yes), new gPoint(3000, 4000, 500), Later(dialog =>
            {
                // The picked y of 4000 mm shows as A1N 4.000, and Save is enabled again, so a pick
                // counts as an unsaved change.
                shown.Add("picked " + Get<Control>(dialog, "A1N").Text + " " + Get<Control>(dialog, "Save").Enabled);
                // A value that is not a number clears the residual E1 and disables both OK and
                // Save until it is corrected.
                SetText(dialog, "B2E", "1,2x");
                shown.Add("bad " + Get<Control>(dialog, "E1").Text + " " + Get<Control>(dialog, "OKButton").Enabled + " " + Get<Control>(dialog, "Save").Enabled);
                // A comma is accepted as the decimal separator and the value is shown back as
                // 1.200 with a point and three decimals.
                SetText(dialog, "B2E", "1,2");
                shown.Add("good " + Get<Control>(dialog, "B2E").Text + " " + Get<Control>(dialog, "OKButton").Enabled);
                // With only three points selected the fourth pair starts disabled; showing the
                // fifth pair enables B4N too and gives the fifth pair a residual.
                Click(dialog, "Show5");
                shown.Add("five " + Get<Control>(dialog, "B4N").Enabled + " " + (Get<Control>(dialog, "E5").Text != ""));
                // The file answer points inside the plain file created above, so the dialog
                // reports that it cannot save there instead of writing.
                Click(dialog, "Export");
                Get<Button>(dialog, "CloseButton").PerformClick();
            }), FileAnswer(System.IO.Path.Combine(blocked, "helmert3d.ini"), 1), Message(messages));
            Assert.Equal(new[] { "saved False", "picked 4.000 True", "bad  False False", "good 1.200 True", "five True True" }, shown);
            Assert.Equal(new[] { "Tallenna nimellä Tarkistus?", "Tiedostoa " + System.IO.Path.Combine(blocked, "helmert3d.ini") + " ei voi tallentaa." }, messages);
        }

        /// <summary>
        /// The target points come from converting the current ones, here by a plane Helmert
        /// shift of 10 m north, 20 m east and 1 m up.
        /// </summary>
        [Fact]
        public void Helmert3dTakesTheTargetsFromAConversion()
        {
            var shown = new List<string>();
            Run(master =>
            {
                SelectThreePoints(master);
                Host.Type(master, "PrepareHelmert3d");
            }, Later(dialog =>
            {
                // Opens a second dialog, scripted by the next Later step, whose result fills the
                // target fields before the reads below run.
                Click(dialog, "FromCoordinateSystem");
                foreach (string box in new[] { "B1N", "B1E", "B1Z", "B3N", "B3E", "B3Z" })
                {
                    shown.Add(Get<Control>(dialog, box).Text);
                }
                shown.Add(Get<Control>(dialog, "E1").Text + " " + Get<Control>(dialog, "ScaleFactor").Text);
                Get<Button>(dialog, "CloseButton").PerformClick();
            }), Later(dialog =>
            {
                // A = 10 and B = 20 shift the points 10 m north and 20 m east, and the height
                // entry adds 1 m, as the target fields below show.
                Click(dialog, "ConvertCustomHelmert");
                SetText(dialog, "HelmertA", "10");
                SetText(dialog, "HelmertB", "20");
                SetText(dialog, "HelmertC", "1");
                SetText(dialog, "HelmertD", "0");
                SetText(dialog, "HelmertHeight", "1");
                Get<Button>(dialog, "OKButton").PerformClick();
            }));
            // Point 1 (N 2, E 1, Z 0.1) becomes 12, 21, 1.1 and point 3 (N 7, E 1, Z 0.2) becomes
            // 17, 21, 1.2; a pure shift fits exactly, so E1 is 0.000 and the scale 1.000000.
            Assert.Equal(new[] { "12.000", "21.000", "1.100", "17.000", "21.000", "1.200", "0.000 1.000000" }, shown);
        }

        /// <summary>
        /// Two point pairs move and turn the drawing in one undo step; the set saved under a name
        /// gives the start actions' Helmert step the same move.
        /// </summary>
        [Fact]
        public void HelmertMovesAndTurnsTheDrawingAsTheStartActionsDo()
        {
            var messages = new List<string>();
            var shown = new List<string>();
            var moved = new List<string>();
            Run(master =>
            {
                vdDocument doc = master.Document;
                var line = new vdLine(doc, new gPoint(0, 0, 0), new gPoint(1000, 0, 0));
                doc.ActiveLayOut.Entities.AddItem(line);
                master.Selection.AddItem(AddPoint(master, "1", 1000, 2000, 100));
                master.Selection.AddItem(AddPoint(master, "2", 5000, 2000, 300));
                master.XBimModel = Model(master);
                // The two-point Helmert dialog is scripted by the first Later step; its Save
                // confirmation is the Message step after it.
                Host.Type(master, "PrepareHelmert");
                // The pairs describe a quarter turn left and a move of (10, 20) m with 1 m up:
                // model point (5, 2, 0.3) turns to (−2, 5), moves to (8, 25) and rises to 1.3.
                Assert.Equal(new[] { 8.0, 25.0, 1.3 }, Moved(master.XBimModel, 5, 2, 0.3));
                master.XBimModel = null;
                List<vdInsert> points = Points(master);
                // Point 1 (E 1, N 2) turns to (−2, 1) and moves to (8, 21) m, and its height rises
                // from 0.1 to 1.1 m.
                AssertPoint(8000, 21000, 1100, points[0].InsertionPoint);
                AssertPoint(8000, 25000, 1300, points[1].InsertionPoint);
                AssertPoint(10000, 20000, 1000, line.StartPoint);
                // The line end (1, 0, 0) m turns to (0, 1) and moves to (10, 21), and the line
                // rises by the 1 m height change.
                AssertPoint(10000, 21000, 1000, line.EndPoint);
                // After undoing the command, the start actions below must reproduce the same move
                // from the saved set alone.
                doc.CommandAction.Undo(null);
                AssertPoint(1000, 2000, 100, points[0].InsertionPoint);
                AssertPoint(1000, 0, 0, line.EndPoint);

                // The start actions dialog is answered by the last Later step, which runs only the
                // Helmert action with the set saved above.
                StartActionsDialog.Execute(master, false);
                foreach (vdFigure figure in doc.ActiveLayOut.Entities)
                {
                    if (figure is vdInsert insert)
                    {
                        // Every insert is recorded, here just the two survey points, so the list
                        // shows the start actions moved them like the command did.
                        moved.Add(Math.Round(insert.InsertionPoint.x) + " " + Math.Round(insert.InsertionPoint.y) + " " + Math.Round(insert.InsertionPoint.z));
                    }
                }
                AssertPoint(10000, 21000, 1000, line.EndPoint);
            }, Later(dialog =>
            {
                SetText(dialog, "B1N", "21"); SetText(dialog, "B1E", "8");
                SetText(dialog, "B2N", "25"); SetText(dialog, "B2E", "8");
                SetText(dialog, "HeightChange", "1");
                // Point 2's east of 5000 mm shows as 5.000, and two pairs at equal spacing give
                // the scale 1.000000.
                shown.Add(Get<Control>(dialog, "A2E").Text + " " + Get<Control>(dialog, "ScaleFactor").Text);
                var list = Get<ComboBox>(dialog, "SaveList");
                list.Text = "Siirto2D";
                Call(dialog, "SaveList_TextUpdate", list, EventArgs.Empty);
                Click(dialog, "Save");
                Get<Button>(dialog, "OKButton").PerformClick();
            }), Message(messages, DialogResult.Yes), Later(dialog =>
            {
                Click(dialog, "SelectNone");
                Click(dialog, "Helmert");
                Get<ComboBox>(dialog, "HelmertSaveList").SelectedItem = "Siirto2D";
                Get<Button>(dialog, "OKButton").PerformClick();
            }));
            Assert.Equal(new[] { "5.000 1.000000" }, shown);
            Assert.Equal(new[] { "Tallenna nimellä Siirto2D?" }, messages);
            // The saved setting lists N and E in metres of source points 1 and 2, then of their
            // targets, then the height change: 2,1 and 2,5, then 21,8 and 25,8, then 1.
            Assert.Equal("2.000,1.000,2.000,5.000,21.000,8.000,25.000,8.000,1.000", Utility.SettingRead("Helmert", "Siirto2D", null));
            Assert.Equal(new[] { "8000 21000 1100", "8000 25000 1300" }, moved);
        }

        /// <summary>
        /// The control symbols of the drawing as "block layer attributes", in drawing order.
        /// </summary>
        private static List<string> Symbols(MasterForm master, string property)
        {
            var symbols = new List<string>();
            foreach (vdFigure figure in master.Document.ActiveLayOut.Entities)
            {
                if (!figure.Deleted && figure is vdInsert insert && figure.XProperties.FindName(property) != null)
                {
                    // Each symbol is described by its block and layer names followed by the
                    // attributes that hold a value, so the asserts can compare whole strings.
                    string text = insert.Block.Name + " " + insert.Layer.Name;
                    // The tags are always read in this fixed order, whatever order the insert
                    // stores them in.
                    foreach (string tag in new[] { "MM_DN", "MM_DE", "MM_DNE", "MM_DZ", "MM_D", "MM_NR" })
                    {
                        // A missing tag reads as null through the null-conditional access and is
                        // skipped like an empty one.
                        string value = insert.Attributes.FindTagName(tag)?.ValueString;
                        if (!Utility.StringEmpty(value))
                        {
                            text += " " + tag + "=" + value;
                        }
                    }
                    symbols.Add(text);
                }
            }
            return symbols;
        }

        /// <summary>
        /// The plan points (Trimble CSV, metres) and the measured points (Geodimeter) of the
        /// control tests: 1 is 3 mm north, 4 mm west and 10 mm up, 2 about a millimetre off, 3 is
        /// 10 mm south and 2 mm down, and 9 has no plan point.
        /// </summary>
        private static void ControlFiles(out string plan, out string control)
        {
            plan = System.IO.Path.Combine(Host.Dir, "suunnitelma.csv");
            control = System.IO.Path.Combine(Host.Dir, "toteuma.gdm");
            // Columns are number, N, E and Z in metres; point 4 has no measured counterpart below,
            // so it is never paired.
            System.IO.File.WriteAllLines(plan, new[] { "1,100.000,200.000,10.000,KAIVO", "2,110.000,200.000,10.500,KAIVO",
                "3,110.000,210.000,11.000,KAIVO", "4,100.000,210.000,9.000,KAIVO" });
            // Against the plan, point 1's values differ by +0.003, −0.004 and +0.010 in the order
            // written, point 2's by about 0.001 each, point 3's by −0.010, 0 and −0.002, and point
            // 9 matches no plan number.
            System.IO.File.WriteAllLines(control, new[] { "50=TOTEUMA", "5=1", "37=100.003", "38=199.996", "39=10.010",
                "5=2", "37=110.001", "38=200.001", "39=10.501", "5=3", "37=109.990", "38=210.000", "39=10.998",
                "5=9", "37=120.000", "38=220.000", "39=0.000" });
        }

        /// <summary>
        /// Plan points from a file are paired with the measured ones by number and marked by the
        /// deviation in coordinates beyond the tolerances, in one undo step; a second run, with
        /// the files and choices kept from the first, marks only the height deviations.
        /// </summary>
        [Fact]
        public void PointsControlPairsByNumberAndMarksTheDeviations()
        {
            ControlFiles(out string plan, out string control);
            var messages = new List<string>();
            List<string> coordinates = null, heights = null, plans = null;
            Run(master =>
            {
                // A stored fixed-width plan file layout that lost its widths is not used.
                Utility.PropertySet(master.Document.Layers.FindName("0"), "MM_CTLSTGA", "1,2,3,4,0,1,2,9,0");
                // The first run is answered by the first Later step, whose file choices and
                // settings are then kept for the second run.
                Host.Type(master, "PointsControl");
                coordinates = Symbols(master, "MM_CTL");
                plans = Symbols(master, "MM_PLN");
                Host.Type(master, "PointsControl");
                // The second run adds its symbols after the first run's three, so indices 3 to 5
                // hold the height markers.
                heights = Symbols(master, "MM_CTL").GetRange(3, 3);
                // One undo removes only the second run, leaving exactly the first run's symbols.
                master.Document.CommandAction.Undo(null);
                Assert.Equal(coordinates, Symbols(master, "MM_CTL"));
            }, Later(dialog =>
            {
                Click(dialog, "PlanImport");
                Click(dialog, "PlanOpen");
                Click(dialog, "ControlOpen");
                Click(dialog, "JoinNumber");
                SetText(dialog, "TolPlane", "2");
                // With 2 mm in plan and 5 mm in height, point 1 exceeds in N (3), E (−4) and Z
                // (10), point 2 exceeds nothing, and point 3 exceeds only in N (−10).
                SetText(dialog, "TolHeight", "5");
                Click(dialog, "ShowByCoordinates");
                Get<Button>(dialog, "OKButton").PerformClick();
            }), FileAnswer(plan, 3), FileAnswer(control, 2), Message(messages), Later(dialog =>
            {
                Click(dialog, "ShowByZ");
                Get<Button>(dialog, "OKButton").PerformClick();
            }), Message(messages));
            // Each run reports three measured points, since point 9 has no plan point to pair
            // with.
            Assert.Equal(new[] { "Tarkelaskettu 3 mittapistettä.", "Tarkelaskettu 3 mittapistettä." }, messages);
            Assert.Equal(new[] { "MM_REAL+N-E+Z _TARKE_TOTEUTUNUT MM_DN=3 MM_DE=-4 MM_DZ=10 MM_NR=1", "MM_REAL _TARKE_TOTEUTUNUT MM_NR=2",
                "MM_REAL-N _TARKE_TOTEUTUNUT MM_DN=-10 MM_NR=3" }, coordinates);
            // Only the three paired plan points get a plan symbol; plan point 4 has no measured
            // point and gets none.
            Assert.Equal(new[] { "MM_PLAN _TARKE_SUUNNITELTU", "MM_PLAN _TARKE_SUUNNITELTU", "MM_PLAN _TARKE_SUUNNITELTU" }, plans);
            // By height the signed deviations are +10, +1 and −2 mm, each with its sign written
            // out, whatever the tolerance.
            Assert.Equal(new[] { "MM_REAL_LEVEL _TARKE_TOTEUTUNUT MM_D=+10 MM_NR=1", "MM_REAL_LEVEL _TARKE_TOTEUTUNUT MM_D=+1 MM_NR=2",
                "MM_REAL_LEVEL _TARKE_TOTEUTUNUT MM_D=-2 MM_NR=3" }, heights);
        }

        /// <summary>
        /// The drawing's own survey points as plan points, paired with the measured ones by the
        /// nearest within the join distance, marked by the deviation in plan with its compass
        /// direction and the signed height. Escape in a field brings back its last accepted value.
        /// </summary>
        [Fact]
        public void PointsControlPairsTheNearestAndMarksThePlaneDeviations()
        {
            ControlFiles(out string plan, out string control);
            var messages = new List<string>();
            var shown = new List<string>();
            List<string> symbols = null;
            Run(master =>
            {
                AddPoint(master, "A1", 200000, 100000, 10000);
                AddPoint(master, "A2", 200000, 110000, 10500);
                AddPoint(master, "A3", 210000, 110000, 11000);
                AddPoint(master, "A4", 210000, 100000, 9000);
                // The menu update lets the command see the four survey points just added before it
                // runs.
                master.MenuUpdate();
                Host.Type(master, "PointsControl");
                symbols = Symbols(master, "MM_CTL");
            }, Later(dialog =>
            {
                Click(dialog, "PlanCurrent");
                Click(dialog, "ControlOpen");
                Click(dialog, "JoinNearest");
                // Pairing is by nearest position here, so plan points named A1..A4 pair with
                // measured points 1..3, and point 9, about 28 m away, lies outside the join
                // distance.
                SetText(dialog, "JoinDistance", "50");
                SetText(dialog, "TolPlane", "2");
                SetText(dialog, "TolHeight", "7");
                foreach (string name in new[] { "TolHeight", "JoinDistance" })
                {
                    Control box = Get<Control>(dialog, name);
                    box.Text = "5";
                    // Escape brings back the last accepted value, 7 and 50, even though 5 was
                    // typed in each field.
                    Call(dialog, "Value_KeyDown", box, new KeyEventArgs(Keys.Escape));
                    shown.Add(box.Text);
                }
                Click(dialog, "ShowByNEPlane");
                Get<Button>(dialog, "OKButton").PerformClick();
            }), FileAnswer(control, 2), Message(messages));
            Assert.Equal(new[] { "7", "50" }, shown);
            Assert.Equal(new[] { "Tarkelaskettu 3 mittapistettä." }, messages);
            // Point 1 is 3 mm north and 4 mm west, so its plan deviation is √(3² + 4²) = 5 mm
            // towards NW; point 2's √2 ≈ 1.4 mm is inside the 2 mm tolerance, so it has no
            // direction or plan value; point 3 is 10 mm south.
            Assert.Equal(new[] { "MM_REAL_NW _TARKE_TOTEUTUNUT MM_DNE=5 MM_DZ=+10 MM_NR=A1", "MM_REAL_ _TARKE_TOTEUTUNUT MM_DZ=+1 MM_NR=A2",
                "MM_REAL_S _TARKE_TOTEUTUNUT MM_DNE=10 MM_DZ=-2 MM_NR=A3" }, symbols);
        }

        /// <summary>
        /// Writes measured points (Trimble CSV, metres: number, N, E, Z) for the leveling tests.
        /// </summary>
        private static string LevelingFile(params string[] lines)
        {
            // The same file name is rewritten by each leveling test, so a file only holds the
            // lines of the test that wrote it.
            string file = System.IO.Path.Combine(Host.Dir, "vaaitus.csv");
            System.IO.File.WriteAllLines(file, lines);
            return file;
        }

        private static List<T> Figures<T>(MasterForm master, string layer) where T : vdFigure
        {
            var figures = new List<T>();
            foreach (vdFigure figure in master.Document.ActiveLayOut.Entities)
            {
                // Both the type and the layer must match, and deleted figures are skipped, so the
                // counts below only see what the last command drew.
                if (!figure.Deleted && figure is T found && figure.Layer.Name == layer)
                {
                    figures.Add(found);
                }
            }
            return figures;
        }

        private static SortedSet<int> FaceColors(vdPolyface polyface)
        {
            var colors = new SortedSet<int>();
            // Face entries come in groups of five; the fifth of each group, starting at index 4,
            // is read as that face's colour, and the set keeps each colour once.
            for (int k = 4; k < polyface.FaceList.Count; k += 5)
            {
                colors.Add(polyface.FaceList[k]);
            }
            return colors;
        }

        /// <summary>
        /// Against a constant height: a marker with the signed deviation and a line down to the
        /// level at each point, the level's outline over the points' extent, a heat map coloured
        /// by the deviation bands and its legend, all in one undo step.
        /// </summary>
        [Fact]
        public void PointsLevelingAgainstAConstantHeight()
        {
            // Against the 10 m level, the heights give deviations of +45, −20, 0, +20 and −45 mm.
            string file = LevelingFile("1,100.000,200.000,10.045", "2,110.000,200.000,9.980", "3,110.000,210.000,10.000",
                "4,100.000,210.000,10.020", "5,105.000,205.000,9.955");
            var messages = new List<string>();
            List<string> markers = null;
            List<vdLine> lines = null;
            List<vdPolyline> outline = null;
            List<vdPolyface> maps = null;
            List<vdInsert> legends = null;
            Run(master =>
            {
                Host.Type(master, "PointsLeveling");
                markers = Symbols(master, "MM_CTL");
                lines = Figures<vdLine>(master, "_VAAITUS");
                outline = Figures<vdPolyline>(master, "_VAAITUS");
                maps = Figures<vdPolyface>(master, "_VÄRITYS");
                legends = Figures<vdInsert>(master, "0");
                // The level typed as 10 m is kept on layer 0 in drawing units as 10000 for the
                // next run.
                Assert.Equal(10000.0, Utility.PropertyGet(master.Document.Layers.FindName("0"), "MM_LVLHGT", 0.0));
                // Undo removes every marker, showing that the markers, lines, outline, map and
                // legend came in one undo step.
                master.Document.CommandAction.Undo(null);
                Assert.Empty(Symbols(master, "MM_CTL"));
            }, Later(dialog =>
            {
                Click(dialog, "PlaneHeight");
                SetText(dialog, "Height", "10");
                Click(dialog, "ControlOpen");
                Click(dialog, "DrawLines");
                Click(dialog, "Heatmap");
                Click(dialog, "HeatmapLegend");
                Get<Button>(dialog, "OKButton").PerformClick();
            }), FileAnswer(file, 3), new gPoint(215000, 100000, 0), Message(messages));
            Assert.Equal(new[] { "Tarkelaskettu 5 mittapistettä." }, messages);
            Assert.Equal(new[] { "MM_REAL_LEVEL _VAAITUS MM_D=+45 MM_NR=1", "MM_REAL_LEVEL _VAAITUS MM_D=-20 MM_NR=2", "MM_REAL_LEVEL _VAAITUS MM_D=+0 MM_NR=3",
                "MM_REAL_LEVEL _VAAITUS MM_D=+20 MM_NR=4", "MM_REAL_LEVEL _VAAITUS MM_D=-45 MM_NR=5" }, markers);
            Assert.Equal(5, lines.Count);
            // Each line runs from the measured point at its own height down to the level, here
            // from 10045 to 10000.
            AssertPoint(200000, 100000, 10045, lines[0].StartPoint);
            AssertPoint(200000, 100000, 10000, lines[0].EndPoint);
            Assert.Single(outline);
            // The points span 200..210 m east and 100..110 m north, and the outline lies at the
            // level, reaching 1 m beyond each side.
            Assert.Equal(new[] { "199000 99000 10000", "199000 111000 10000", "211000 111000 10000", "211000 99000 10000", "199000 99000 10000" },
                Corners(outline[0]));
            // Above 40 mm red, to 20 mm yellow, to 0 green, to -20 cyan, below blue.
            Assert.Single(maps);
            // The five deviations fall one in each band, so the map uses all five colours.
            Assert.Equal(new SortedSet<int> { 1, 2, 3, 4, 5 }, FaceColors(maps[0]));
            Assert.Single(legends);
            // The legend is an insert on layer 0 placed at the picked point.
            AssertPoint(215000, 100000, 0, legends[0].InsertionPoint);
        }

        /// <summary>
        /// Against the plane of three selected points, flipped: the orthogonal deviations change
        /// sign, the heat map takes the colours of those deviations, and the plane's outline and
        /// fill lie in the plane.
        /// </summary>
        [Fact]
        public void PointsLevelingAgainstAFlippedPlaneOfThreePoints()
        {
            // The plane rises 1 m for each metre north; the points are 0.1 m above it, 71 mm across it.
            string file = LevelingFile("1,100.000,200.000,10.100", "2,100.000,210.000,10.100", "3,110.000,210.000,20.100",
                "4,110.000,200.000,20.100", "5,105.000,205.000,15.100");
            var messages = new List<string>();
            var shown = new List<string>();
            List<string> markers = null;
            List<vdPolyline> outline = null;
            List<vdPolyhatch> fill = null;
            List<vdPolyface> maps = null;
            Run(master =>
            {
                master.Selection.AddItem(AddPoint(master, "P1", 200000, 100000, 10000));
                master.Selection.AddItem(AddPoint(master, "P2", 210000, 100000, 10000));
                master.Selection.AddItem(AddPoint(master, "P3", 200000, 110000, 20000));
                Host.Type(master, "PointsLeveling");
                markers = Symbols(master, "MM_CTL");
                outline = Figures<vdPolyline>(master, "_VAAITUS");
                fill = Figures<vdPolyhatch>(master, "_VAAITUS");
                maps = Figures<vdPolyface>(master, "_VÄRITYS");
            }, Later(dialog =>
            {
                // Three selected points turn on the plane by points, and P3's height field shows
                // its 20 m.
                shown.Add(((CheckBox)Get<Control>(dialog, "PlanePoints")).Checked + " " + Get<Control>(dialog, "P3Z").Text);
                Click(dialog, "FlipPlane");
                // FlipPlane reorders the plane's points, so P1's height now reads 20.000 and P3's
                // 10.000, while the outline below still lies in the same plane.
                shown.Add(Get<Control>(dialog, "P1Z").Text + " " + Get<Control>(dialog, "P3Z").Text);
                Click(dialog, "ControlOpen");
                Click(dialog, "FillPlane");
                Click(dialog, "Heatmap");
                Get<Button>(dialog, "OKButton").PerformClick();
            }), FileAnswer(file, 3), Message(messages));
            Assert.Equal(new[] { "True 20.000", "20.000 10.000" }, shown);
            Assert.Equal(new[] { "Tarkelaskettu 5 mittapistettä." }, messages);
            // The points stand 100 mm above a plane sloping 45°, which is 100 · cos 45° ≈ 71 mm
            // across it; after the flip every deviation reads −71.
            Assert.All(markers, marker => Assert.StartsWith("MM_REAL_LEVEL _VAAITUS MM_D=-71 MM_NR=", marker));
            Assert.Single(maps);
            // All deviations fall in the lowest band, the one that took −45 mm in the
            // constant-height test.
            Assert.Equal(new SortedSet<int> { 5 }, FaceColors(maps[0]));
            Assert.Single(outline);
            Assert.Single(fill);
            Assert.Equal(5, outline[0].VertexList.Count);
            foreach (gPoint corner in outline[0].VertexList)
            {
                // Every outline corner satisfies z = 10000 + (y − 100000), so the outline lies in
                // the plane through P1, P2 and P3.
                Assert.Equal(10000 + corner.y - 100000, corner.z, 3);
            }
        }

        /// <summary>
        /// Against a vertical plane of three selected points: the outline stands in the plane over
        /// the points, a tenth longer and higher than their extent.
        /// </summary>
        [Fact]
        public void PointsLevelingAgainstAVerticalPlane()
        {
            string file = LevelingFile("1,100.000,202.000,12.000", "2,100.000,208.000,18.000");
            List<vdPolyline> outline = null;
            Run(master =>
            {
                // All three plane points lie at y = 100000, so the plane stands vertical along the
                // east axis.
                master.Selection.AddItem(AddPoint(master, "P1", 200000, 100000, 10000));
                master.Selection.AddItem(AddPoint(master, "P2", 210000, 100000, 10000));
                master.Selection.AddItem(AddPoint(master, "P3", 200000, 100000, 20000));
                Host.Type(master, "PointsLeveling");
                outline = Figures<vdPolyline>(master, "_VAAITUS");
            }, Later(dialog =>
            {
                Click(dialog, "ControlOpen");
                Get<Button>(dialog, "OKButton").PerformClick();
            }), FileAnswer(file, 3), Message(new List<string>()));
            // Every corner keeps y = 100000, so the outline stands in the vertical plane; it spans
            // 199.5..210.5 m east and 9..21 m in height.
            Assert.Equal(new[] { "199500 100000 9000", "199500 100000 21000", "210500 100000 21000", "210500 100000 9000", "199500 100000 9000" },
                Corners(Assert.Single(outline)));
        }

        /// <summary>
        /// A selected surface rising 0.1 m a metre east, over 200..210 m east and 100..110 m north.
        /// </summary>
        private static vdPolyface AddSurface(MasterForm master)
        {
            var points = new gPoints();
            // A 3 × 3 grid at 5 m spacing is triangulated, with each point rising 100 mm for each
            // metre east.
            for (int e = 0; e <= 10; e += 5)
            {
                for (int n = 0; n <= 10; n += 5)
                {
                    points.Add(new gPoint(200000 + e * 1000, 100000 + n * 1000, 10000 + e * 100));
                }
            }
            vdPolyface surface = GroundModeling.Triangulation(points);
            // The surface is tied to the document and given its default properties before it is
            // added and selected.
            surface.SetUnRegisterDocument(master.Document);
            surface.setDocumentDefaults();
            master.Document.ActiveLayOut.Entities.AddItem(surface);
            master.Selection.AddItem(surface);
            return surface;
        }

        /// <summary>
        /// Against a selected surface: the vertical deviation of each point over it, none for a
        /// point beside it, and a heat map only over the surface.
        /// </summary>
        [Fact]
        public void PointsLevelingAgainstASelectedSurface()
        {
            // The surface at 202 m east is 10.2 m high, so point 1 at 10.230 is +30 mm; at 207 m
            // east it is 10.7 m, so point 2 is −15 mm; point 3 lies beyond the surface and gets no
            // marker.
            string file = LevelingFile("1,102.000,202.000,10.230", "2,108.000,207.000,10.685", "3,120.000,230.000,12.000");
            var messages = new List<string>();
            var shown = new List<string>();
            List<string> markers = null;
            List<vdPolyface> maps = null;
            Run(master =>
            {
                AddSurface(master);
                Host.Type(master, "PointsLeveling");
                markers = Symbols(master, "MM_CTL");
                maps = Figures<vdPolyface>(master, "_VÄRITYS");
            }, Later(dialog =>
            {
                // A selected surface turns on the surface mode and disables drawing a plane, which
                // has nothing to draw against a surface.
                shown.Add(((CheckBox)Get<Control>(dialog, "PlaneSurface")).Checked + " " + Get<Control>(dialog, "DrawPlane").Enabled);
                Click(dialog, "ControlOpen");
                Click(dialog, "Heatmap");
                Get<Button>(dialog, "OKButton").PerformClick();
            }), FileAnswer(file, 3), Message(messages));
            Assert.Equal(new[] { "True False" }, shown);
            Assert.Equal(new[] { "Tarkelaskettu 2 mittapistettä." }, messages);
            Assert.Equal(new[] { "MM_REAL_LEVEL _VAAITUS MM_D=+30 MM_NR=1", "MM_REAL_LEVEL _VAAITUS MM_D=-15 MM_NR=2" }, markers);
            Assert.Single(maps);
            Assert.NotEmpty(FaceColors(maps[0]));
            // Heat map vertices stay within 0.2 m of the surface's north and east edges, so the
            // map covers only the surface.
            Assert.All(maps[0].VertexList, p => Assert.True(p.x <= 210200 && p.y <= 110200, p.x + " " + p.y));
        }

        /// <summary>
        /// The plane's points are taken from the surface triangle under a pick; Escape in the
        /// height brings back the stored height; and with a bad colour value a click does nothing.
        /// </summary>
        [Fact]
        public void PointsLevelingPicksATriangleAndChecksEntries()
        {
            var shown = new List<string>();
            Run(master =>
            {
                // The stored level of 12000 drawing units shows in the dialog as 12.000 m.
                Utility.PropertySet(master.Document.Layers.FindName("0"), "MM_LVLHGT", 12000.0);
                AddSurface(master);
                master.Selection.AddItem(AddPoint(master, "1", 0, 0, 5000));
                master.Document.CommandAction.Zoom("E", null, null);
                Host.Type(master, "PointsLeveling");
            }, Later(dialog =>
            {
                Control height = Get<Control>(dialog, "Height");
                shown.Add(height.Text);
                height.Text = "13";
                // Escape replaces the typed 13 with the stored 12.000.
                Call(dialog, "Value_KeyDown", height, new KeyEventArgs(Keys.Escape));
                shown.Add(height.Text);
                Click(dialog, "PlanePoints");
                // The pick takes the next scripted point, (203000, 101000), which lies in the
                // surface triangle with corners at 200/100, 205/100 and 205/105 m.
                Click(dialog, "TrianglePick");
            }), new gPoint(203000, 101000, 0), Later(dialog =>
            {
                var corners = new List<string>();
                foreach (string p in new[] { "P1", "P2", "P3" })
                {
                    corners.Add(Get<Control>(dialog, p + "E").Text + " " + Get<Control>(dialog, p + "N").Text + " " + Get<Control>(dialog, p + "Z").Text);
                }
                // The corners are sorted because the order in which the triangle's points fill
                // P1..P3 is not asserted; their heights 10.0 and 10.5 follow the surface slope.
                corners.Sort();
                shown.Add(string.Join(", ", corners));
                Click(dialog, "Heatmap");
                object colors = Get<object>(dialog, "LevelingColors");
                // The second colour band box gets a value that is not a number.
                Get<TextBox[]>(colors, "heightboxes")[1].Text = "0,0x";
                dialog.ActiveControl = Get<Control>(dialog, "DrawLines");
                Click(dialog, "DrawLines");
                // With that bad colour value the click leaves DrawLines unchecked and OK disabled.
                shown.Add(((CheckBox)Get<Control>(dialog, "DrawLines")).Checked + " " + Get<Control>(dialog, "OKButton").Enabled);
                Get<Button>(dialog, "CloseButton").PerformClick();
            }));
            Assert.Equal(new[] { "12.000", "12.000", "200.000 100.000 10.000, 205.000 100.000 10.500, 205.000 105.000 10.500", "False False" }, shown);
        }

        private static List<string> Corners(vdPolyline polyline)
        {
            var corners = new List<string>();
            foreach (gPoint p in polyline.VertexList)
            {
                // Rounding to whole drawing units lets corners be compared as exact strings.
                corners.Add(Math.Round(p.x) + " " + Math.Round(p.y) + " " + Math.Round(p.z));
            }
            return corners;
        }

        private static List<string> Items(ComboBox list)
        {
            var items = new List<string>();
            foreach (object item in list.Items)
            {
                // Blank entries are dropped, so a list with no saved sets joins to an empty
                // string.
                if (!Utility.StringEmpty(item as string))
                {
                    items.Add((string)item);
                }
            }
            return items;
        }
    }
}
