/*
 * Exercises the main form's File menu and the terrain, Inframodel and IFC exchange commands end to
 * end through Host.Run. Host.Run takes the test body and then handlers for the dialogs and message
 * boxes that the body's commands bring up. Each test builds figures with the Line, Polyline and
 * Surface helpers and fires commands through MenuCommand. It then compares the drawing, as text
 * from Dump, or the written files against fixed expectations. Paths come from New, which removes
 * the file first, so any file checked must come from the run itself. Settings a test changes are
 * put back afterwards, either in a finally block or by writing the old value.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using Xunit;
using static mm.Tests.Host;

namespace mm.Tests
{
    /// <summary>
    /// The File menu, the terrain exchange formats (GT, PIH, GEO, Inframodel, IFC), the start
    /// actions and the calculation list.
    /// </summary>
    public class FileExchangeTests
    {
        /// <summary>
        /// The live figures of the drawing, one line each: kind, layer, points (3 decimals) and
        /// extended properties.
        /// </summary>
        private static List<string> Dump(vdDocument doc)
        {
            var lines = new List<string>();
            foreach (vdFigure figure in doc.Model.Entities)
            {
                if (figure.Deleted)
                {
                    continue;
                }
                // Figures of other kinds still get a line, with nothing after the colon except
                // their extended properties.
                IEnumerable<gPoint> points = new gPoint[0];
                if (figure is vdLine line)
                {
                    points = new[] { line.StartPoint, line.EndPoint };
                }
                else if (figure is vdPolyline polyline)
                {
                    points = polyline.VertexList;
                }
                else if (figure is vdPoint point)
                {
                    points = new[] { point.InsertionPoint };
                }
                else if (figure is vdPolyface face)
                {
                    points = face.VertexList;
                }
                // For example, a vdLine on layer Reuna from (100,200) to (300,400) gives "vdLine
                // Reuna: (100 200 0) (300 400 0)". The 0.### format drops trailing zeros, and the
                // invariant culture keeps a decimal point under any current culture.
                string text = figure.GetType().Name + " " + figure.Layer.Name + ":";
                foreach (gPoint p in points)
                {
                    text += string.Format(CultureInfo.InvariantCulture, " ({0:0.###} {1:0.###} {2:0.###})", p.x, p.y, p.z);
                }
                // Deleted properties add nothing, so a property removed by a clean-up drops out of
                // the line, while live ones follow as name=value.
                foreach (vdXProperty property in figure.XProperties)
                {
                    text += property.Deleted ? "" : " " + property.Name + "=" + property.PropValue;
                }
                lines.Add(text);
            }
            return lines;
        }

        private static vdLine Line(vdDocument doc, string layer, double x1, double y1, double x2, double y2)
        {
            // Always flat: both ends get height 0, and the layer is whatever Utility.LayerEnsure
            // returns for the name.
            var line = new vdLine(doc, new gPoint(x1, y1, 0), new gPoint(x2, y2, 0));
            line.Layer = Utility.LayerEnsure(doc, layer);
            doc.Model.Entities.AddItem(line);
            return line;
        }

        private static vdPolyline Polyline(vdDocument doc, string layer, params double[] xyz)
        {
            var points = new gPoints();
            // xyz is read as x, y, z triples. A length that is not a multiple of three throws
            // IndexOutOfRangeException on the last partial triple.
            for (int i = 0; i < xyz.Length; i += 3)
            {
                points.Add(new gPoint(xyz[i], xyz[i + 1], xyz[i + 2]));
            }
            var polyline = new vdPolyline(doc, points);
            polyline.Layer = Utility.LayerEnsure(doc, layer);
            doc.Model.Entities.AddItem(polyline);
            return polyline;
        }

        /// <summary>
        /// A surface of two triangles over the square (x0, y0)-(x0 + 10, y0 + 10), tagged and placed
        /// as the triangulation makes one, selected.
        /// </summary>
        private static vdPolyface Surface(MasterForm master, vdLayer layer, double x0, double y0)
        {
            // With x0 100 and y0 200 the corners are (100,200,10), (110,200,11), (110,210,12) and
            // (100,210,13), and the two triangles share the diagonal a-c.
            var a = new gPoint(x0, y0, 10);
            var b = new gPoint(x0 + 10, y0, 11);
            var c = new gPoint(x0 + 10, y0 + 10, 12);
            var d = new gPoint(x0, y0 + 10, 13);
            var surface = new vdPolyface();
            surface.MergeTriangles(new gTriangles { new gTriangle(a, b, c), new gTriangle(a, c, d) });
            surface.ClearVerticies();
            // MM_TRI=1 is the same tag the import test expects on surfaces read from a file.
            Utility.PropertySet(surface, "MM_TRI", 1);
            surface.SetUnRegisterDocument(master.Document);
            surface.setDocumentDefaults();
            surface.Layer = layer;
            master.Document.Model.Entities.AddItem(surface);
            // The Inframodel export test adds its Reuna polyline to this same selection, and the
            // export reports both surfaces and that line.
            master.Selection.AddItem(surface);
            return surface;
        }

        private static string New(string name)
        {
            string path = Path.Combine(Host.Dir, name);
            // Clearing the file first means a leftover from an earlier run cannot satisfy the
            // asserts. File.Delete does nothing when the file is missing.
            File.Delete(path);
            return path;
        }

        /// <summary>
        /// Keeps the dialog for the test to look at, then closes it with the result.
        /// </summary>
        private static Action<Form> Dialog(Action<Form> look, DialogResult result)
        {
            // Setting DialogResult on a modal form closes it and makes ShowDialog return that
            // value, so look must read what it needs before that.
            return form =>
            {
                look(form);
                form.DialogResult = result;
            };
        }

        /// <summary>
        /// The single FileAnswer supplies the Save As path. FileSave later has no answer left, so
        /// it must write without asking.
        /// </summary>
        [Fact]
        public void SavedDrawingIsReopenedTheSameFromTheRecentList()
        {
            string path = New("piirros.vdml");
            List<string> saved = null;
            Host.Run(master =>
            {
                vdDocument doc = master.Document;
                Polyline(doc, "Tie", 0, 0, 1, 5000, 0, 2, 5000, 4000, 3);
                Line(doc, "Reuna", 100, 200, 300, 400);
                var point = new vdPoint(doc, new gPoint(7, 8, 9));
                doc.Model.Entities.AddItem(point);
                Utility.PropertySet(point, "MM_GTNR", "12");
                // The expected text is taken before saving, so the reopened drawing must match the
                // figures as they were built.
                saved = Dump(doc);
                master.MenuCommand(master.FileSaveAs);
                // Save As leaves no undo entries, and the caption ends with the file name after
                // the program caption.
                Assert.Equal(0, doc.UndoHistory.UndoStackLength);
                Assert.Equal(Program.Caption + " - piirros.vdml", master.Text);

                // A new drawing in its place, then the file from the top of the recent list.
                doc.TryOpen(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "New.vdcl"));
                // MenuUpdate refreshes the recent entries so FileRecent1 shows the path just
                // saved.
                master.MenuUpdate();
                Assert.Equal(path, master.FileRecent1.Text);
                master.MenuCommand(master.FileRecent1);
                Assert.Equal(saved, Dump(doc));

                // Save writes an edit into the same file without asking.
                Line(doc, "Reuna", 0, 0, 10, 0);
                master.MenuCommand(master.FileSave);
                doc.TryOpen(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "New.vdcl"));
                master.MenuCommand(master.FileRecent1);
                // Reopening the saved file shows exactly one figure more than the first save, the
                // line added before FileSave.
                Assert.Equal(saved.Count + 1, Dump(doc).Count);
            }, FileAnswer(path, 1));
        }

        [Fact]
        public void RecentListMovesAReopenedFileToTheTopAndKeepsTen()
        {
            // After f1 to f11, the ten slots hold f11 down to f2 and f1 has fallen off.
            // Remembering f5 again moves it to the top instead of adding a second copy, so f6 and
            // f4 close the gap it left.
            for (int i = 1; i <= 11; i++)
            {
                MenuCommands.FileRemember("f" + i);
            }
            MenuCommands.FileRemember("f5");
            // The slots are read from section Tiedostot under keys 1 to 10, with an empty string
            // for a missing key.
            var recent = Enumerable.Range(1, 10).Select(i => Utility.SettingRead("Tiedostot", i.ToString(), "")).ToArray();
            Assert.Equal(new[] { "f5", "f11", "f10", "f9", "f8", "f7", "f6", "f4", "f3", "f2" }, recent);
        }

        [Fact]
        public void OpenAsksToSaveEditsAndRefusesAFormatItCannotRead()
        {
            string drawing = New("avaa.vdml");
            string dwg = New("avaa.dwg");
            // Plain text under a .dwg name, so the open fails on the file's content rather than on
            // the choice of file.
            File.WriteAllText(dwg, "not a drawing");
            var messages = new List<string>();
            Host.Run(master =>
            {
                vdDocument doc = master.Document;
                // UndoBegin and UndoEnd wrap the added line as one step, leaving exactly one undo
                // entry, which the open below treats as unsaved edits.
                int undo = Utility.UndoBegin(doc);
                Line(doc, "0", 0, 0, 1, 1);
                Utility.UndoEnd(doc, false, undo);
                doc.SaveAs(drawing);
                // Cancel at the save question keeps the drawing and its edits.
                master.MenuCommand(master.FileOpen);
                // Cancel at the save question leaves the single undo entry in place and opens
                // nothing.
                Assert.Equal(1, doc.UndoHistory.UndoStackLength);
                // With the history empty, FileRecover and the second FileOpen go straight to their
                // file answers without a save question.
                doc.UndoHistory.Clear();
                master.MenuCommand(master.FileRecover);
                Assert.Equal(Program.Caption + " - avaa.vdml", master.Text);
                // Recover leaves avaa.vdml as the current file with no open flags set.
                Assert.Equal((vdDocument.OpenFlagsEnum)0, doc.Openflags);
                master.MenuCommand(master.FileOpen);
            }, Message(messages, DialogResult.Cancel), FileAnswer(drawing, 2), FileAnswer(dwg, 3), Message(messages));
            // The messages come in the order the two Message handlers were used: the save
            // question, then the failed open, whose text ends in a newline.
            Assert.Equal(new[] { "Tallennetaanko muutokset nykyiseen tiedostoon ?", "Tiedostoa " + dwg + " ei pysty avamaan.\n" }, messages);
        }

        [Fact]
        public void GtAndPihFilesOpenWithBreakLinesAndSaveBackThatWay()
        {
            // Rows sharing a nonzero value in the second column join into one break line, and rows
            // with 0 stay single points. A row starting with ! is added to the code of the row
            // before it.
            string gt = New("maasto.gt");
            File.WriteAllLines(gt, new[]
            {
                "       1       5   TAITE       1   6700002.000   2500002.000        10.500",
                "       1       5   TAITE       2   6700008.000   2500008.000        11.500",
                "       1       0    KIVI       3   6700000.000   2500000.000        10.000",
                "!LISAKOODI",
                "       1       0    KIVI       4   6700010.000   2500000.000        11.000",
                "       1       0    KIVI       5   6700000.000   2500010.000        12.000",
            });
            // Same fields separated by single spaces. The three rows with 7 join into one line
            // even though a KIVI row comes first, and point 6 follows point 2 in file order.
            string pih = New("maasto.pih");
            File.WriteAllLines(pih, new[]
            {
                "2 0 KIVI 3 6700000.000 2500000.000 10.000",
                "2 7 TAITE 1 6700002.000 2500002.000 10.500",
                "2 7 TAITE 2 6700005.000 2500005.000 11.000",
                "2 7 TAITE 6 6700008.000 2500008.000 11.500",
                "2 0 KIVI 4 6700010.000 2500000.000 11.000",
            });
            string saved = New("tallennettu.gt");
            string savedPih = New("tallennettu.pih");
            Host.Run(master =>
            {
                vdDocument doc = master.Document;
                MenuCommands.FileRemember(gt);
                master.MenuUpdate();
                master.MenuCommand(master.FileRecent1);
                // Northing and easting become y and x, so N 6700002, E 2500002 becomes (2500002
                // 6700002). The break line comes first. Point 3 carries KIVILISAKOODI, its code
                // joined with the ! row.
                Assert.Equal(new[]
                {
                    "vdPolyline _MAASTOTASO 1: (2500002 6700002 10.5) (2500008 6700008 11.5) MM_GTCD=TAITE",
                    "vdPoint _MAASTOTASO 1: (2500000 6700000 10) MM_GTCD=KIVILISAKOODI MM_GTNR=3",
                    "vdPoint _MAASTOTASO 1: (2500000 6700010 11) MM_GTCD=KIVI MM_GTNR=4",
                    "vdPoint _MAASTOTASO 1: (2500010 6700000 12) MM_GTCD=KIVI MM_GTNR=5",
                }, Dump(doc));
                // Opening a terrain file sets the drawing units to metres.
                Assert.Equal(vdDocument.InsUnitsEnum.Meters, doc.InsUnits);

                // A break line after regular points keeps all its vertices once each.
                Polyline(doc, "Oja", 2500000, 6700000, 9, 2500001, 6700001, 9.5, 2500003, 6700002, 9.25);
                master.MenuCommand(master.FileSaveAs);
                // Row index 5, the sixth row, is the Oja line's first vertex. It follows the two
                // TAITE vertex rows and the three points, so it is numbered 6, and the layer name
                // Oja is its code.
                Assert.Equal("       9       2     Oja       6   6700000.000   2500000.000         9.000", File.ReadAllLines(saved)[5]);
                // After the save, both break lines are on _MAASTOTASO 9. The TAITE line now
                // carries _MAASTOT, its layer name cut to eight characters, and the three Oja
                // vertices appear once each.
                Assert.Equal(new[]
                {
                    "vdPolyline _MAASTOTASO 9: (2500002 6700002 10.5) (2500008 6700008 11.5) MM_GTCD=_MAASTOT",
                    "vdPolyline _MAASTOTASO 9: (2500000 6700000 9) (2500001 6700001 9.5) (2500003 6700002 9.25) MM_GTCD=Oja",
                }, Dump(doc).Where(s => s.StartsWith("vdPolyline")));

                MenuCommands.FileRemember(pih);
                master.MenuUpdate();
                master.MenuCommand(master.FileRecent1);
                // The two KIVI rows around the break line still become points, and the 7 rows make
                // one three-vertex line with MM_PIHCD codes.
                Assert.Equal(new[]
                {
                    "vdPolyline _MAASTOTASO 2: (2500002 6700002 10.5) (2500005 6700005 11) (2500008 6700008 11.5) MM_PIHCD=TAITE",
                    "vdPoint _MAASTOTASO 2: (2500000 6700000 10) MM_PIHCD=KIVI MM_PIHNR=3",
                    "vdPoint _MAASTOTASO 2: (2500000 6700010 11) MM_PIHCD=KIVI MM_PIHNR=4",
                }, Dump(doc));
                master.MenuCommand(master.FileSaveAs);
                // The PIH row has wider columns than the GT row and the same eight-character code.
                // Five rows mean one per vertex or point: three for the line and two points.
                Assert.Equal("       9        1 _MAASTOT        1    6700002.000    2500002.000         10.500", File.ReadAllLines(savedPih)[0]);
                Assert.Equal(5, File.ReadAllLines(savedPih).Length);

                // A break line that follows another keeps the description line of its first point.
                File.WriteAllLines(gt, new[]
                {
                    "       1       5   TAITE       1   6700002.000   2500002.000        10.500",
                    "       1       5   TAITE       2   6700008.000   2500008.000        11.500",
                    "       1       6   REUNA       3   6700000.000   2500000.000        10.000",
                    "!LISAKOODI",
                    "       1       6   REUNA       4   6700010.000   2500000.000        11.000",
                });
                MenuCommands.FileRemember(gt);
                master.MenuUpdate();
                master.MenuCommand(master.FileRecent1);
                // Point 3 starts the REUNA line, so the ! row after it extends that line's code to
                // REUNALISAKOODI. The line is the second figure, after the TAITE line.
                Assert.Equal("vdPolyline _MAASTOTASO 1: (2500000 6700000 10) (2500000 6700010 11) MM_GTCD=REUNALISAKOODI", Dump(doc)[1]);
            }, FileAnswer(saved, 24), Message(new List<string>(), DialogResult.Yes), FileAnswer(savedPih, 25), Message(new List<string>(), DialogResult.No));
        }

        [Fact]
        public void GeoFileOpensItsPointsAndLines()
        {
            string geo = New("maasto.geo");
            // Point rows give number, N, E, height and code. Each Line carries its own point list
            // between begin and end.
            File.WriteAllLines(geo, new[]
            {
                "FileHeader \"SBG Object Text v2.01\",\"Coordinate Document\"",
                "begin",
                "  FileInfo \"Application\",\"test\"",
                "end",
                "PointList",
                "begin",
                "  Point \"1\",6700000.000,2500000.000,10.000,\"KIVI\",,",
                "  Point \"2\",6700010.000,2500000.000,11.000,\"\",,",
                "end",
                "LineList",
                "begin",
                "  Line \"L1\",0,\"TAITE\"",
                "  begin",
                "    PointList",
                "    begin",
                "      Point \"4\",6700002.000,2500002.000,10.500,\"TAITE\",,",
                "      Point \"5\",6700008.000,2500008.000,11.500,\"TAITE\",,",
                "    end",
                "  end",
                "  Line \"L2\",0,\"OJA\"",
                "  begin",
                "    PointList",
                "    begin",
                "    end",
                "  end",
                "end",
            });
            Host.Run(master =>
            {
                master.MenuCommand(master.FileOpen);
                // Lines come before points. L2 has an empty point list but still yields a polyline
                // with no vertices and an empty code. Point 2, with an empty code, keeps an empty
                // MM_SBGCD.
                Assert.Equal(new[]
                {
                    "vdPolyline _MAASTOTASO 3: (2500002 6700002 10.5) (2500008 6700008 11.5) MM_SBGCD=TAITE",
                    "vdPolyline _MAASTOTASO 3: MM_SBGCD=",
                    "vdPoint _MAASTOTASO 3: (2500000 6700000 10) MM_SBGCD=KIVI MM_SBGNR=1",
                    "vdPoint _MAASTOTASO 3: (2500000 6700010 11) MM_SBGCD= MM_SBGNR=2",
                }, Dump(master.Document));
                // The opened GEO file becomes the document's file name.
                Assert.Equal(geo, master.Document.FileName);
            }, FileAnswer(geo, 6));
        }

        [Fact]
        public void BackgroundsAreWrittenInMetresInPlaceOnePerLayer()
        {
            string path = New("tausta.dxf");
            string single = New("yksi.dxf");
            // Per-layer files from an earlier run are removed as well, since their presence is
            // asserted below.
            foreach (string name in new[] { "tausta_Tie.dxf", "tausta_Oja.dxf", "tausta_0.dxf" })
            {
                File.Delete(Path.Combine(Host.Dir, name));
            }
            Host.Run(master =>
            {
                vdDocument doc = master.Document;
                Line(doc, "Tie", 1000, 2000, 3000, 4000);
                Polyline(doc, "Oja", 5000, 5000, 0, 6000, 5000, 0, 6000, 7000, 1000);
                // The line on the frozen Piilo layer does not appear in the drawing's dump after
                // the save.
                Line(doc, "Piilo", 0, 0, 1, 1).Layer.Frozen = true;
                master.MenuCommand(master.FileSaveBackgrounds);
                Assert.Equal(vdDocument.InsUnitsEnum.Meters, doc.InsUnits);
                Assert.Equal(path, doc.FileName);
                // Converting to metres divides by 1000, so (1000,2000)-(3000,4000) becomes
                // (1,2)-(3,4). The three-vertex Oja polyline comes back as two vdLine segments,
                // with its last height 1000 becoming 1.
                Assert.Equal(new[]
                {
                    "vdLine Tie: (1 2 0) (3 4 0)",
                    "vdLine Oja: (5 5 0) (6 5 0)",
                    "vdLine Oja: (6 5 0) (6 7 1)",
                }, Dump(doc));
                // Each layer with figures is written to a file named after the main file plus an
                // underscore and the layer name. Layer 0 has no figures and gets no file.
                var layer = new vdDocument();
                Assert.True(layer.Open(Path.Combine(Host.Dir, "tausta_Tie.dxf")));
                Assert.Equal(new[] { "vdLine Tie: (1 2 0) (3 4 0)" }, Dump(layer));
                Assert.True(layer.Open(Path.Combine(Host.Dir, "tausta_Oja.dxf")));
                Assert.Equal(2, Dump(layer).Count);
                Assert.False(File.Exists(Path.Combine(Host.Dir, "tausta_0.dxf")));

                // A drawing already in metres is not scaled again.
                master.MenuCommand(master.FileSaveBackground);
                // The drawing is already in metres, so the first line stays (1,2)-(3,4) instead of
                // being divided by 1000 again.
                Assert.Equal("vdLine Tie: (1 2 0) (3 4 0)", Dump(doc)[0]);
            }, FileAnswer(path, 1), FileAnswer(single, 1));
        }

        [Fact]
        public void PurgeAndDeleteXPropsCleanTheDrawingAndKeepTheModelLink()
        {
            var messages = new List<string>();
            Host.Run(master =>
            {
                vdDocument doc = master.Document;
                vdLine line = Line(doc, "Käytössä", 0, 0, 1, 1);
                Utility.LayerEnsure(doc, "Tyhjä");
                Utility.PropertySet(line, "MUU", "x");
                Utility.PropertySet(line, "MM_PNT", 1);
                vdLayer layer0 = doc.Layers.FindName("0");
                Utility.PropertySet(layer0, "MMIFC_FILE", "/malli.ifc");
                Utility.PropertySet(layer0, "VD_X", "y");
                // Purge removes the unused layer Tyhjä and keeps Käyttö, which holds the line.
                master.MenuCommand(master.FilePurge);
                Assert.Null(doc.Layers.FindName("Tyhjä"));
                Assert.NotNull(doc.Layers.FindName("Käytössä"));
                master.MenuCommand(master.FileDeleteXProps);
                // DeleteXProps drops MUU from the line but keeps MM_PNT. Its message counts one
                // removed item.
                Assert.Equal(new[] { "vdLine Käytössä: (0 0 0) (1 1 0) MM_PNT=1" }, Dump(doc));
                // Layer 0 keeps both MMIFC_FILE and VD_X through the clean-up.
                Assert.Equal("/malli.ifc", Utility.PropertyGet(layer0, "MMIFC_FILE", ""));
                Assert.Equal("y", Utility.PropertyGet(layer0, "VD_X", ""));
            }, Message(messages), Message(messages));
            Assert.StartsWith("Siivottu ", messages[0]);
            Assert.Equal("Siivottu 1 sovellustietoa.", messages[1]);
        }

        [Fact]
        public void DialogJobsShowTheirSettingsReferencesAndVersion()
        {
            string xref = New("viite.vdml");
            string about = null;
            var names = new List<string>();
            Host.Run(master =>
            {
                var other = new vdDocument();
                other.Model.Entities.AddItem(new vdLine(other, new gPoint(), new gPoint(1, 1, 0)));
                other.SaveAs(xref);
                master.MenuCommand(master.FileAbout);
                // The current size, 500 if unset, is read first and written back after the check,
                // so the 750 set through the dialog does not outlast the test.
                string size = Utility.SettingRead("Kuva", "Merkki", "500");
                master.MenuCommand(master.FileSettings);
                Assert.Equal("750", Utility.SettingRead("Kuva", "Merkki", ""));
                Utility.SettingWrite("Kuva", "Merkki", size);
                // The handler posts the Attach click with BeginInvoke, so the click runs from the
                // form's message loop after the handler has returned. Attach takes its file from
                // the FileAnswer, and a later handler reads the list and cancels.
                master.MenuCommand(master.FileXRefs);
                Assert.Equal(new[] { xref }, master.Document.GetExternalReferences().Select(d => d.FileName));
                // This time item 0 is selected and Detach is posted. The Yes answer confirms it,
                // and the final handler records the list's item count.
                master.MenuCommand(master.FileXRefs);
                Assert.Empty(master.Document.GetExternalReferences());
                master.MenuCommand(master.FileHelp);
            }, Dialog(form => about = Get<Label>(form, "NameLabel").Text + " " + Get<Label>(form, "VersionLabel").Text, DialogResult.OK),
               (Action<Form>)(form =>
               {
                   Get<TextBox>(form, "SymbolSize").Text = "750";
                   Get<Button>(form, "OKButton").PerformClick();
               }),
               (Action<Form>)(form => form.BeginInvoke((Action)Get<Button>(form, "Attach").PerformClick)),
               FileAnswer(xref, 1),
               Dialog(form => names.AddRange(Get<ListView>(form, "XrefList").Items.Cast<ListViewItem>().Select(i => i.Text)), DialogResult.Cancel),
               (Action<Form>)(form =>
               {
                   Get<ListView>(form, "XrefList").Items[0].Selected = true;
                   form.BeginInvoke((Action)Get<Button>(form, "Detach").PerformClick);
               }),
               Message(new List<string>(), DialogResult.Yes),
               Dialog(form => names.Add(Get<ListView>(form, "XrefList").Items.Count.ToString()), DialogResult.Cancel));
            // The About dialog shows the program name, then "Versio" and the version.
            Assert.Equal(Program.Name + " Versio " + Program.Version, about);
            // viite is the entry listed for viite.vdml, and 0 is the count left after detaching.
            Assert.Equal(new[] { "viite", "0" }, names);
        }

        [Fact]
        public void PrintPrintsTheDrawingOnThePrinter()
        {
            // PrintedPages wraps the whole run and returns the number of pages sent to the
            // printer. The print dialog's printer combo must show PDF.
            int pages = Host.PrintedPages(() => Host.Run(master =>
            {
                Line(master.Document, "0", 0, 0, 100, 100);
                master.MenuCommand(master.FilePrint);
            }, Dialog(form => Assert.Equal("PDF", Get<ComboBox>(form, "Printer").SelectedItem), DialogResult.OK)));
            Assert.Equal(1, pages);
        }

        [Fact]
        public void CloseEndsTheWindow()
        {
            Host.Run(master =>
            {
                // A second form is shown and closed, so the host's own form keeps running.
                var other = new MasterForm();
                other.Show();
                other.MenuCommand(other.FileClose);
                Assert.True(other.IsDisposed);
            });
        }

        [Fact]
        public void StartActionsRunTheCheckedStepsAfterAnOpen()
        {
            string path = New("aloitus.dxf");
            string vdml = New("aloitus.vdml");
            // Each start step is switched on by its own setting under Aloitus. Only Yhdistä
            // liitteet is off.
            var settings = new Dictionary<string, int>
            {
                { "Malli", 1 }, { "Yksikkö", 1 }, { "YksikköM", 1 }, { "Yhdistä liitteet", 0 }, { "Purku", 1 },
                { "Päällekkäiset", 1 }, { "Määrittelyt", 1 }, { "Sovellustiedot", 1 }, { "Helmert", 1 }, { "Tasokuva", 1 },
                { "Tallenna", 1 }, { "Oletustartunnat", 1 }, { "Apuvälineet", 1 }, { "Yhteenveto", 1 },
            };
            foreach (KeyValuePair<string, int> setting in settings)
            {
                Utility.SettingWrite("Aloitus", setting.Key, setting.Value);
            }
            // Source A (N 0, E 0) and B (N 0, E 10) onto target A (N 200, E 100) and B (N 210, E 100).
            Utility.SettingWrite("Helmert", "Aloitustesti", "0,0,0,10,200,100,210,100,0");
            // The saved transform is named Aloitustesti, and the start actions take it from
            // Aloitus/Helmert-tallenne. With easting as x, source (0,0)-(10,0) maps to
            // (100,200)-(100,210): a quarter turn anticlockwise, scale 1 and a shift of (100,200).
            Utility.SettingWrite("Aloitus", "Helmert-tallenne", "Aloitustesti");
            var messages = new List<string>();
            Host.Run(master =>
            {
                vdDocument doc = master.Document;
                Line(doc, "Seinä", 0, 0, 10000, 0);
                // A second, identical line, which the duplicate step removes and reports as
                // Poistettu 1 kuvio.
                Line(doc, "Seinä", 0, 0, 10000, 0);
                Utility.PropertySet(doc.Layers.FindName("Seinä"), "MUU", "x");
                // A block used once is exploded into its figures.
                var block = new vdBlock();
                block.SetUnRegisterDocument(doc);
                block.Name = "Kaivo";
                doc.Blocks.AddItem(block);
                block.Entities.AddItem(new vdLine(doc, new gPoint(0, 0, 0), new gPoint(0, 5000, 0)) { Layer = doc.Layers.FindName("Seinä") });
                doc.Model.Entities.AddItem(new vdInsert(doc, block, new gPoint(0, 0, 0)) { Layer = doc.Layers.FindName("Seinä") });
                // An empty layer for the purge step to remove.
                Utility.LayerEnsure(doc, "Tyhjä");
                doc.SaveAs(path);
                doc.UndoHistory.Clear();
                // Grid on, so the test can see the start actions turn it off.
                doc.GridMode = true;
                // The start actions run only while Käyttö/Aloitus is 1. The finally block sets it
                // back to 0 even if the open throws.
                Utility.SettingWrite("Käyttö", "Aloitus", 1);
                try
                {
                    master.MenuCommand(master.FileOpen);
                }
                finally
                {
                    Utility.SettingWrite("Käyttö", "Aloitus", 0);
                }
                Assert.Equal(vdDocument.InsUnitsEnum.Meters, doc.InsUnits);
                // The wall (0,0)-(10000,0) in millimetres becomes (0,0)-(10,0) in metres, and the
                // transform turns it into (100,200)-(100,210). The exploded block line
                // (0,0)-(0,5000) becomes (0,0)-(0,5), is turned to (-5,0) and is shifted to
                // (95,200).
                Assert.Equal(new[] { "vdLine Seinä: (100 200 0) (100 210 0)", "vdLine Seinä: (100 200 0) (95 200 0)" }, Dump(doc));
                Assert.Null(doc.Layers.FindName("Tyhjä"));
                Assert.Null(doc.Blocks.FindName("Kaivo"));
                Assert.False(doc.GridMode);
                Assert.NotEqual(VectorDraw.Actions.OsnapMode.NONE, doc.osnapMode);
                doc.osnapMode = VectorDraw.Actions.OsnapMode.NONE;
                // The save step wrote aloitus.vdml, and reopening it must give the same figures as
                // the drawing.
                var saved = new vdDocument();
                Assert.True(saved.Open(vdml));
                Assert.Equal(Dump(doc), Dump(saved));
            }, FileAnswer(path, 3), (Action<Form>)(form => Get<Button>(form, "OKButton").PerformClick()), Message(messages));
            // All step reports arrive in one message, so each is checked as a part of messages[0].
            Assert.Contains("Mittayksikkö asetettu metriksi.", messages[0]);
            Assert.Contains("Purettu 1 yksittäislohko", messages[0]);
            Assert.Contains("Poistettu 1 kuvio", messages[0]);
            Assert.Contains("Siivottu 1 sovellustietoa.", messages[0]);
            Assert.Contains("Helmertointi suoritettu.", messages[0]);
            Assert.Contains("Tiedosto tallennettu nimellä ", messages[0]);
        }

        [Fact]
        public void InframodelExportIsImportedBackIntoTheSameLayers()
        {
            string path = New("inframalli.xml");
            var messages = new List<string>();
            List<string> surfaces = null;
            Host.Run(master =>
            {
                vdDocument doc = master.Document;
                // The drawing is already in metres, so the export writes coordinates unscaled.
                doc.InsUnits = vdDocument.InsUnitsEnum.Meters;
                Surface(master, Utility.GroundLayerEnsure(doc, "1"), 100, 200);
                Surface(master, Utility.LayerEnsure(doc, "Pinta"), 300, 200);
                master.Selection.AddItem(Polyline(doc, "Reuna", 100, 200, 10, 110, 200, 11));
                // Only the two surfaces are taken, since import brings back surfaces and not
                // lines.
                surfaces = Dump(doc).Take(2).ToList();
                master.MenuUpdate();
                // A decimal comma culture, as on a Finnish desktop: the file keeps decimal points.
                CultureInfo culture = CultureInfo.CurrentCulture;
                CultureInfo.CurrentCulture = new CultureInfo("fi-FI");
                try
                {
                    master.MenuCommand(master.ExportIM4);
                }
                finally
                {
                    // Restored in finally, so a failing export does not leave fi-FI in place for
                    // the import and asserts.
                    CultureInfo.CurrentCulture = culture;
                }
                master.MenuCommand(master.ImportIM4);
                List<string> all = Dump(doc);
                // Three figures before and two imported surfaces, with the last two equal to the
                // originals.
                Assert.Equal(5, all.Count);
                Assert.Equal(surfaces, all.Skip(3));
                // Import puts the surface back into the existing Pinta layer instead of adding a
                // second layer with that name.
                Assert.Single(doc.Layers.Cast<vdLayer>(), layer => layer.Name == "Pinta");
            }, Dialog(form => Get<TextBox>(form, "File").Tag = path, DialogResult.OK), Message(messages), FileAnswer(path, 1), Message(messages));
            Assert.Equal(new[] { "Viety 2 pinta(a) ja 1 viiva(a).", "Tuotu 2 pinta(a)." }, messages);

            var xml = new XmlDocument();
            xml.Load(path);
            var ns = new XmlNamespaceManager(xml.NameTable);
            ns.AddNamespace("i", "http://www.inframodel.fi/inframodel");
            // The first point is written northing first: corner (100,200,10) becomes 200.000
            // 100.000 10.000, with decimal points despite fi-FI.
            Assert.Equal("200.000 100.000 10.000", xml.SelectSingleNode("//i:Surface[1]//i:P[@id='1']", ns).InnerText);
            // The surface on ground layer 1 gets surfaceCoding 1. The one on Pinta gets no Feature
            // element at all.
            Assert.Equal("1", xml.SelectSingleNode("//i:Surface[1]/i:Feature/i:Property[@label='surfaceCoding']/@value", ns).Value);
            Assert.Null(xml.SelectSingleNode("//i:Surface[2]/i:Feature", ns));
            Assert.Equal(1, xml.SelectNodes("//i:PlanFeature/i:CoordGeom/i:Line", ns).Count);
            // The Reuna polyline from (100,200) to (110,200) becomes one Line whose length, 10, is
            // written with five decimals.
            Assert.Equal("10.00000", xml.SelectSingleNode("//i:PlanFeature/i:CoordGeom/i:Line/@length", ns).Value);
            // "Ei mitään" as the coordinate system names none.
            Assert.Null(xml.SelectSingleNode("//i:CoordinateSystem/@epsgCode", ns));
        }

        [Fact]
        public void InframodelImportReadsTinAndGridAndRejectsOtherFiles()
        {
            string good = New("pinnat.xml");
            // linearUnit millimeter means every value is divided by 1000 into the metre drawing.
            File.WriteAllText(good, @"<?xml version=""1.0"" encoding=""utf-8""?>
<LandXML xmlns=""http://www.inframodel.fi/inframodel"" version=""1.2"">
  <Units><Metric linearUnit=""millimeter""/></Units>
  <Surfaces name=""test"">
    <Surface name=""Testipinta"" OID=""1"">
      <Definition surfType=""TIN"">
        <Pnts><P id=""1"">100000 200000 10000</P><P id=""2"">100000 210000 11000</P><P id=""3"">110000 210000 12000</P></Pnts>
        <Faces><F>1 2 3</F></Faces>
      </Definition>
    </Surface>
    <Surface name=""Ruudukko"" OID=""2"">
      <Definition surfType=""grid"">
        <Pnts><P id=""10"">0 0 1000</P><P id=""11"">0 5000 1000</P><P id=""12"">5000 5000 2000</P><P id=""13"">5000 0 2000</P></Pnts>
        <Faces><F>10 11 12 13</F></Faces>
      </Definition>
      <Feature code=""IM_coding"" source=""inframodel"">
        <Property label=""surfaceCoding"" value=""98""/><Property label=""huom""/>
        <Property label=""surfaceCoding"" value=""99""/><Property label=""surfaceCodingDesc"" value=""Oma""/>
      </Feature>
    </Surface>
  </Surfaces>
</LandXML>");
            string spaced = New("tyhja.xml");
            // The same file with a space after the opening tag of points 1 and 10. Import reports
            // no surfaces in it and adds nothing.
            File.WriteAllText(spaced, File.ReadAllText(good).Replace("<P id=\"1\">", "<P id=\"1\"> ").Replace("<P id=\"10\">", "<P id=\"10\"> "));
            string other = New("muu.xml");
            // A prefixed LandXML root with no content, which the import reports it cannot open.
            File.WriteAllText(other, "<lx:LandXML xmlns:lx=\"http://www.inframodel.fi/inframodel\"/>");
            var messages = new List<string>();
            Host.Run(master =>
            {
                vdDocument doc = master.Document;
                doc.InsUnits = vdDocument.InsUnitsEnum.Meters;
                master.MenuCommand(master.ImportIM4);
                var faces = doc.Model.Entities.Cast<vdFigure>().OfType<vdPolyface>().ToList();
                // P 1 (N 100000, E 200000, height 10000) becomes (200 100 10). The grid surface's
                // layer name joins the last surfaceCoding value, 99, with the description Oma.
                Assert.Equal(new[]
                {
                    "vdPolyface Testipinta: (200 100 10) (210 100 11) (210 110 12) MM_TRI=1",
                    "vdPolyface 99 Oma: (0 0 1) (5 0 1) (5 5 2) (0 5 2) MM_TRI=1",
                }, Dump(doc));
                // The quad 10-11-12-13 is stored as two faces of five entries each, 1,2,3,1,-1 and
                // 3,4,1,3,-1, covering triangles 1-2-3 and 3-4-1 by vertex position.
                Assert.Equal(new[] { 1, 2, 3, 1, -1, 3, 4, 1, 3, -1 }, faces[1].FaceList);
                master.MenuCommand(master.ImportIM4);
                master.MenuCommand(master.ImportIM4);
                // The spaced file and the foreign file add nothing, so only the two first surfaces
                // remain.
                Assert.Equal(2, Dump(doc).Count);
            }, FileAnswer(good, 1), Message(messages), FileAnswer(spaced, 1), Message(messages), FileAnswer(other, 1), Message(messages));
            Assert.Equal(new[] { "Tuotu 2 pinta(a).", "Ei pintoja tiedostossa " + spaced + " .", "Tiedostoa " + other + " ei voi avata." }, messages);
        }

        [Fact]
        public void IfcExportOpensAsTheModelAndSavesAsBackgroundModel()
        {
            string ifc = New("pinta.ifc");
            string vdml = New("pinta.vdml");
            string background = New("tausta.ifc");
            var messages = new List<string>();
            Host.Run(master =>
            {
                vdDocument doc = master.Document;
                doc.InsUnits = vdDocument.InsUnitsEnum.Meters;
                Surface(master, Utility.GroundLayerEnsure(doc, "1"), 100, 200);
                string surface = Dump(doc)[0];
                master.MenuUpdate();
                master.MenuCommand(master.ExportIFC);
                // A fresh drawing from the template, so the FileOpen below fills an empty model.
                doc.TryOpen(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "New.vdcl"));
                master.MenuCommand(master.FileOpen);
                // The reopened surface must match the exported one up to its MM_IFC property,
                // which is cut off before the comparison.
                Assert.Equal(new[] { surface }, Dump(doc).Select(s => s.Substring(0, s.IndexOf(" MM_IFC="))));
                Assert.Equal(ifc, master.XBimModel.Filename);

                // The link to the model outlives the clean-up and a save.
                master.MenuCommand(master.FileDeleteXProps);
                master.MenuCommand(master.FileSaveAs);
                // The model is cleared so that only reopening the saved drawing can link it again.
                master.XBimModel = null;
                master.MenuCommand(master.FileRecent1);
                // Reopening the saved drawing finds its way back to pinta.ifc.
                Assert.Equal(ifc, master.XBimModel?.Filename);

                master.MenuUpdate();
                // With a model linked, the background-model save is enabled.
                Assert.True(master.FileSaveBackgroundModel.Enabled);
                master.MenuCommand(master.FileSaveBackgroundModel);
                // Saving as a background model moves the link to tausta.ifc, and the drawing keeps
                // the same surface.
                Assert.Equal(background, master.XBimModel.Filename);
                Assert.Equal(new[] { surface }, Dump(doc).Select(s => s.Substring(0, s.IndexOf(" MM_IFC="))));
                // The model is disposed and unlinked before the run ends.
                master.XBimModel.Dispose();
                master.XBimModel = null;
            }, FileAnswer(ifc, 1), Message(messages), FileAnswer(ifc, 4), Message(messages), FileAnswer(vdml, 1), FileAnswer(background, 1), Message(messages, DialogResult.Yes));
            Assert.Equal("Viety 1 pintaa.", messages[0]);
            // The clean-up removed nothing, since the MM_IFC link is kept.
            Assert.Equal("Siivottu 0 sovellustietoa.", messages[1]);
        }

        [Fact]
        public void CalculationListSumsTheTaggedFiguresByLayer()
        {
            string text = null, detail = null, widths = null;
            Host.Run(master =>
            {
                vdDocument doc = master.Document;
                doc.InsUnits = vdDocument.InsUnitsEnum.Meters;
                Utility.PropertySet(Line(doc, "Seinä", 0, 0, 10, 0), "MM_CLC", 2.5);
                Utility.PropertySet(Line(doc, "Seinä", 0, 0, 0, 6), "MM_CLC", 2.5);
                vdPolyline slab = Polyline(doc, "Laatta", 0, 0, 0, 4, 0, 0, 4, 4, 0, 0, 4, 0);
                // Closing the four-point square makes it a 4 by 4 area with a perimeter of 16.
                slab.Flag = VectorDraw.Professional.Constants.VdConstPlineFlag.PlFlagCLOSE;
                Utility.PropertySet(slab, "MM_CLC", 0.2);
                // An untagged line, left out of the sums, so Seinä still counts two figures of
                // total length 16.
                Line(doc, "Seinä", 0, 0, 100, 0);
                master.MenuUpdate();
                master.MenuCommand(master.CalcList);
            }, Dialog(form =>
            {
                // The layer summary is read before the click switches the same box to the
                // per-figure view.
                text = Get<RichTextBox>(form, "ListText").Text;
                // The per-figure view's button takes its cell, where the user clicks it.
                widths = Get<Control>(form, "CalcGroup").Width + " " + Get<Control>(form, "CalcDetail").Width;
                Click(form, "CalcDetail");
                detail = Get<RichTextBox>(form, "ListText").Text;
            }, DialogResult.Cancel));
            string[] rows = text.Split('\n');
            // Laatta is one figure with perimeter 16 and area 16 for the 4 by 4 square, and factor
            // 0.2 gives 16 × 0.2 = 3.2 for both.
            Assert.Contains("Laatta\t1\t16.000\t16.000\t0.200\t3.200\t3.200", rows);
            // Seinä has two tagged lines of 10 and 6, summing to 16 with no area, and 16 × 2.5 =
            // 40.
            Assert.Contains("Seinä\t2\t16.000\t0.000\t2.500\t40.000\t0.000", rows);
            // The group button is 71 wide and the per-figure button 95.
            Assert.Equal("71 95", widths);
            // The per-figure view lists the 10-long line on its own row, indented: 10 × 2.5 = 25.
            Assert.Contains("   Viiva\t1\t10.000\t0.000\t2.500\t25.000\t0.000", detail.Split('\n'));
        }
    }
}
