/*
 * Tests the survey point commands by driving the main form the way a user would: each test calls
 * Host.Run with a body and then the answers (typed strings, clicked gPoints, Host.Esc, dialog
 * handlers and message catchers) that the commands use in order. The helpers find the live point
 * inserts, read their attributes and the defaults kept on layer "0", raise protected control
 * events by reflection, and add figures straight into the active layout. Point positions are
 * checked in drawing mm, while the N, E and Z texts are in m with three decimals, so y = 20000
 * reads "20.000".
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using VectorDraw.Geometry;
using VectorDraw.Professional.Constants;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using Xunit;
using static mm.Tests.Host;

namespace mm.Tests
{
    /// <summary>
    /// The survey tab's point jobs (SurveyCommands) on the template drawing, whose unit is mm:
    /// typed and clicked points are in mm, the N, E and Z texts in m.
    /// </summary>
    public class SurveyPointsTests
    {
        /// <summary>
        /// The live survey points of the drawing, in drawing order.
        /// </summary>
        private static List<vdInsert> Points(MasterForm master)
        {
            // Only live inserts that carry the MM_PNT extended property count as points, so helper
            // lines, tables and other blocks are skipped.
            var points = new List<vdInsert>();
            foreach (vdFigure figure in master.Document.ActiveLayOut.Entities)
            {
                // Deleted figures stay in Entities with Deleted set, so they must be filtered out
                // here or removed points would still be counted.
                if (!figure.Deleted && figure is vdInsert insert && figure.XProperties.FindName("MM_PNT") != null)
                {
                    points.Add(insert);
                }
            }
            return points;
        }

        private static string Attrib(vdInsert insert, string tag)
        {
            // Expects the tag to exist on the insert; FindTagName is used as if it always returns
            // an attribute.
            return insert.Attributes.FindTagName(tag).ValueString;
        }

        private static bool Shown(vdInsert insert, string tag)
        {
            // A tag counts as shown only when its visibility is exactly Visible.
            return insert.Attributes.FindTagName(tag).visibility == vdFigure.VisibilityEnum.Visible;
        }

        private static string Default(MasterForm master, string name)
        {
            // The ribbon defaults (next number, step, code) are kept as properties of layer "0",
            // which is why they can be read with no point selected.
            return Utility.PropertyGet(master.Document.Layers.FindName("0"), name, "");
        }

        private static void AssertAt(double x, double y, double z, vdInsert insert)
        {
            // Compares to six decimals, so a position that is off by more than about 1e-6 mm
            // fails.
            Assert.Equal(x, insert.InsertionPoint.x, 6);
            Assert.Equal(y, insert.InsertionPoint.y, 6);
            Assert.Equal(z, insert.InsertionPoint.z, 6);
        }

        /// <summary>
        /// Calls an event method of a control (OnClick, OnKeyDown, OnMouseUp ...), as the user's
        /// input does.
        /// </summary>
        private static void Raise(Control control, string method, EventArgs e)
        {
            // Looks up the protected On* method whose single parameter is the runtime type of e,
            // e.g. KeyEventArgs finds OnKeyDown(KeyEventArgs); if no method matches, GetMethod
            // gives null and Invoke throws.
            typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { e.GetType() }, null).Invoke(control, new object[] { e });
        }

        /// <summary>
        /// Types text in a ribbon field and presses Enter.
        /// </summary>
        private static void Edit(Control field, string text)
        {
            // The text has to be set before Enter is raised, because the field applies its own
            // Text when Enter arrives.
            field.Text = text;
            Raise(field, "OnKeyDown", new KeyEventArgs(Keys.Enter));
        }

        /// <summary>
        /// The user's selection, seen from a dialog of the program.
        /// </summary>
        private static VectorDraw.Professional.vdCollections.vdSelection SelectionOf(Form dialog)
        {
            // Reads the dialog's private "master" field, so the selection is the one the dialog
            // itself changes.
            return Get<MasterForm>(dialog, "master").Selection;
        }

        private static void Select(MasterForm master, params vdFigure[] figures)
        {
            // Clears the old selection first so only the given figures end up selected; MenuUpdate
            // then refreshes the ribbon fields, e.g. PointCode shows a code that all selected
            // points share and PointNumber stays empty when their numbers differ.
            Utility.SelectNone(master.Selection);
            foreach (vdFigure figure in figures)
            {
                master.Selection.AddItem(figure);
            }
            master.MenuUpdate();
        }

        /// <summary>
        /// The texts of all labels of a form, in order.
        /// </summary>
        private static List<string> Labels(Control control, List<string> texts = null)
        {
            // One list is passed down the recursion so all labels gather in a single depth-first
            // order, each label before the labels inside it; PrepareCheck relies on a value label
            // directly following its caption.
            texts = texts ?? new List<string>();
            foreach (Control child in control.Controls)
            {
                if (child is Label)
                {
                    texts.Add(child.Text);
                }
                Labels(child, texts);
            }
            return texts;
        }

        private static T Add<T>(MasterForm master, T figure) where T : vdFigure
        {
            // The figure is tied to the document and given its defaults before it is added to the
            // active layout, as the commands expect of drawn figures.
            figure.SetUnRegisterDocument(master.Document);
            figure.setDocumentDefaults();
            master.Document.ActiveLayOut.Entities.AddItem(figure);
            return figure;
        }

        private static vdPolyline Square(MasterForm master, double x, double y, double half)
        {
            var polyline = new vdPolyline(master.Document);
            // Corners run counter-clockwise from lower-left: Square(master, 5000, 5000, 1000)
            // gives (4000,4000), (6000,4000), (6000,6000), (4000,6000).
            polyline.VertexList.Add(new gPoint(x - half, y - half));
            polyline.VertexList.Add(new gPoint(x + half, y - half));
            polyline.VertexList.Add(new gPoint(x + half, y + half));
            polyline.VertexList.Add(new gPoint(x - half, y + half));
            // Closed, so the fourth corner links back to the first and the shape forms a polygon.
            polyline.Flag = VdConstPlineFlag.PlFlagCLOSE;
            return Add(master, polyline);
        }

        private static void Survey(MasterForm master)
        {
            // The survey tab must be the selected tab, and MenuUpdate must run after it, before
            // the ribbon's point fields and commands are used.
            master.Ribbon.SelectedRibbonTabItem = master.SurveyTab;
            master.MenuUpdate();
        }

        [Fact]
        public void PointInsertPutsNumberedPointsAtTheClicksAndTakesOneBack()
        {
            Host.Run(master =>
            {
                Survey(master);
                Host.Type(master, "PointInsert");
                List<vdInsert> points = Points(master);
                Assert.Equal(2, points.Count);
                // The first point was typed with Z 5000, so its texts read N 20.000 (y), E 10.000
                // (x) and Z 5.000; the click at (30000,40000) was taken back by "P", which leaves
                // the click at (50000,60000) as point 2 with Z 0.
                AssertAt(10000, 20000, 5000, points[0]);
                AssertAt(50000, 60000, 0, points[1]);
                Assert.Equal(new[] { "1", "20.000", "10.000", "5.000" }, new[] { Attrib(points[0], "MM_NR"), Attrib(points[0], "MM_N"), Attrib(points[0], "MM_E"), Attrib(points[0], "MM_Z") });
                Assert.Equal("2", Attrib(points[1], "MM_NR"));
                Assert.Equal("MM_POINT", points[1].Block.Name);
                Assert.Equal("_MITTAPISTEET", points[1].Layer.Name);
                // After numbers 1 and 2 are used, the next default number is 3.
                Assert.Equal("3", Default(master, "MM_NR"));
            }, "10000,20000,5000", new gPoint(30000, 40000, 0), "P", new gPoint(50000, 60000, 0), Host.Esc);
        }

        [Fact]
        public void FieldsSetTheDefaultsWithoutASelectionAndEditTheSelectedPoints()
        {
            Host.Run(master =>
            {
                Survey(master);
                Edit(master.PointNumber, "100");
                Edit(master.PointStep, "5");
                Edit(master.PointCode, "KAIVO");
                Assert.Equal(new[] { "100", "5", "KAIVO" }, new[] { Default(master, "MM_NR"), Default(master, "MM_STEP"), Default(master, "MM_CD") });
                // A step of 0 is refused.
                Edit(master.PointStep, "0");
                Assert.Equal("5", Default(master, "MM_STEP"));

                master.MenuCommand(master.PointInsert);
                List<vdInsert> points = Points(master);
                // From 100 with a step of 5, the two inserted points get 100 and 105, and the
                // default moves on to 110.
                Assert.Equal(new[] { "100", "105" }, new[] { Attrib(points[0], "MM_NR"), Attrib(points[1], "MM_NR") });
                Assert.Equal("KAIVO", Attrib(points[1], "MM_CD"));

                Select(master, points[0], points[1]);
                Assert.Equal("KAIVO", master.PointCode.Text);
                Assert.Equal("", master.PointNumber.Text);
                Edit(master.PointNumber, "10");
                Edit(master.PointZOff, "500");
                Edit(master.PointN, "50");
                master.MenuCommand(master.ZShow);
                // With both points selected, number 10 gives 10 and 15 (step 5).
                Assert.Equal(new[] { "10", "15" }, new[] { Attrib(points[0], "MM_NR"), Attrib(points[1], "MM_NR") });
                // Z offset 500 is added to each point's own Z (1000 to 1500, 0 to 500), N 50 m
                // moves both to y = 50000, and each X is kept.
                AssertAt(1000, 50000, 1500, points[0]);
                AssertAt(3000, 50000, 500, points[1]);
                Assert.Equal("1.500", Attrib(points[0], "MM_Z"));
                Assert.True(Shown(points[0], "MM_Z") && Shown(points[1], "MM_Z"));
                // The number labels stay shown.
                Assert.True(Shown(points[0], "MM_NR") && Shown(points[1], "MM_NR"));
                // The defaults are left as they were.
                Assert.Equal("110", Default(master, "MM_NR"));
            }, "1000,2000,1000", "3000,4000,0", Host.Esc);
        }

        [Fact]
        public void PointInsertLLPutsAPointAtTheCrossingOfTwoLines()
        {
            Host.Run(master =>
            {
                Survey(master);
                Host.Type(master, "PointInsertLL");
                List<vdInsert> points = Points(master);
                Assert.Single(points);
                // Lines (0,0)-(10000,10000) and (0,10000)-(10000,0) cross at (5000,5000).
                AssertAt(5000, 5000, 0, points[0]);
                Assert.Equal("1", Attrib(points[0], "MM_NR"));
                // The helper line is gone.
                foreach (vdFigure figure in master.Document.ActiveLayOut.Entities)
                {
                    // Any figure left live after the command must be an insert.
                    Assert.True(figure.Deleted || figure is vdInsert);
                }
            }, "0,0", "10000,10000", "0,10000", "10000,0");
        }

        [Fact]
        public void PointInsertPLPutsAPointWhereALineMeetsAPlane()
        {
            Host.Run(master =>
            {
                Survey(master);
                Host.Type(master, "PointInsertPL");
                // The plane through the first three points lies at Z 1000, so the vertical line at
                // (2000,3000) meets it at (2000,3000,1000).
                AssertAt(2000, 3000, 1000, Points(master)[0]);
                // A line along the plane gives no point.
                Host.Type(master, "PointInsertPL");
                // The second plane lies at Z 0 and the line from (0,0,0) to (1000,1000,0) lies
                // inside it, so no point is added and the count stays one.
                Assert.Single(Points(master));
            }, "0,0,1000", "10000,0,1000", "0,10000,1000", "2000,3000,0", "2000,3000,5000",
               "0,0,0", "10000,0,0", "0,10000,0", "0,0,0", "1000,1000,0");
        }

        [Fact]
        public void PointInsertCPutsAPointAtTheCentreOfACircleThroughThreePoints()
        {
            Host.Run(master =>
            {
                Survey(master);
                Host.Type(master, "PointInsertC");
                List<vdInsert> points = Points(master);
                Assert.Single(points);
                // All three picks are 1000 from (5000,5000), so the centre is there.
                AssertAt(5000, 5000, 0, points[0]);
            }, "6000,5000", "5000,6000", "4000,5000");
        }

        [Fact]
        public void PointInsertAskNumberRefusesAUsedNumberAndSuggestsAFreeOne()
        {
            Host.Run(master =>
            {
                Survey(master);
                Host.Type(master, "PointInsertAskNumber");
                List<vdInsert> points = Points(master);
                Assert.Equal(3, points.Count);
                // An empty answer accepts the suggested number (1, then 8 after 7); "1" is already
                // used and "x y" is not taken either, so the second point gets the 7 typed after
                // them.
                Assert.Equal(new[] { "1", "7", "8" }, new[] { Attrib(points[0], "MM_NR"), Attrib(points[1], "MM_NR"), Attrib(points[2], "MM_NR") });
                AssertAt(3000, 3000, 0, points[2]);
            }, "1000,1000", "", "2000,2000", "1", "x y", "7", "3000,3000", "", Host.Esc);
        }

        [Fact]
        public void PointInsertPolygonCenterPutsPointsAtTheCentresOfAPolylineAndOfALineLoop()
        {
            Host.Run(master =>
            {
                Survey(master);
                // A square centred at (5000,5000) as one closed polyline, and a 2000 by 2000 loop
                // of four separate lines centred at (21000,1000).
                Square(master, 5000, 5000, 1000);
                gPoint[] corners = { new gPoint(20000, 0), new gPoint(22000, 0), new gPoint(22000, 2000), new gPoint(20000, 2000) };
                for (int i = 0; i < 4; i++)
                {
                    Add(master, new vdLine(master.Document, corners[i], corners[(i + 1) % 4]));
                }
                // Zooms to the drawing so the clicks at (6000,5000) on the square's edge and
                // (21000,0) on the loop's bottom line hit the figures.
                master.MenuCommand(master.ViewHome);
                Host.Type(master, "PointInsertPolygonCenter");
                List<vdInsert> points = Points(master);
                Assert.Equal(2, points.Count);
                AssertAt(5000, 5000, 0, points[0]);
                AssertAt(21000, 1000, 0, points[1]);
                // The second centre gets the next number, 2.
                Assert.Equal("2", Attrib(points[1], "MM_NR"));
            }, new gPoint(6000, 5000), "", new gPoint(21000, 0), "", Host.Esc);
        }

        [Fact]
        public void PointNumberAndCodePickTakeTextsFromTheDrawing()
        {
            Host.Run(master =>
            {
                Survey(master);
                Add(master, new vdText(master.Document, "P12", new gPoint(10000, 10000), 1000));
                Add(master, new vdText(master.Document, "PUU", new gPoint(20000, 10000), 1000));
                // The texts are picked by their pixels.
                master.MenuCommand(master.ViewHome);
                master.MenuCommand(master.PointNumberPick);
                // The click at (10500,10400) falls inside the text "P12" (placed at 10000,10000
                // with height 1000), and its text becomes the next default number.
                Assert.Equal("P12", Default(master, "MM_NR"));
                master.MenuCommand(master.PointInsert);
                vdInsert point = Points(master)[0];
                Assert.Equal("P12", Attrib(point, "MM_NR"));
                Select(master, point);
                master.MenuCommand(master.PointCodePick);
                Assert.Equal("PUU", Attrib(point, "MM_CD"));
                // The picked code is written both into the MM_CD attribute and into the insert's
                // MM_CD property.
                Assert.Equal("PUU", Utility.PropertyGet(point, "MM_CD", ""));
            }, new gPoint(10500, 10400), "0,0", Host.Esc, new gPoint(20500, 10400));
        }

        [Fact]
        public void PointNumberPickTakesTheNumberOfAPointOverASurface()
        {
            // The same click object is in the answers list; its coordinates are filled in during
            // the test body, before PointNumberPick reads the click.
            var click = new gPoint();
            Host.Run(master =>
            {
                Survey(master);
                master.MenuCommand(master.PointInsert);
                var surface = new vdPolyface();
                // One large triangle under the point, so the pick has to choose the number label
                // over the surface beneath it.
                surface.MergeTriangles(new gTriangles { new gTriangle(new gPoint(0, 0, 0), new gPoint(50000, 0, 0), new gPoint(0, 50000, 0)) });
                Add(master, surface);
                master.MenuCommand(master.ViewHome);
                // The click goes to the centre of the MM_NR label's box, which is known only after
                // the zoom.
                gPoint label = Points(master)[0].Attributes.FindTagName("MM_NR").BoundingBox.MidPoint;
                click.x = label.x;
                click.y = label.y;
                master.MenuCommand(master.PointNumberPick);
                Assert.Equal("1", Default(master, "MM_NR"));
            }, "10000,10000,0", Host.Esc, click);
        }

        [Fact]
        public void PointsSelectAllAndAreaSelectOnlyThePointsInside()
        {
            var messages = new List<string>();
            Host.Run(master =>
            {
                Survey(master);
                master.MenuCommand(master.PointInsert);
                Add(master, new vdLine(master.Document, new gPoint(0, 0), new gPoint(1000, 1000)));
                master.MenuCommand(master.PointsSelectAll);
                // The three points are selected and the added line is not.
                Assert.Equal(3, master.Selection.Count);
                Utility.SelectNone(master.Selection);
                master.MenuCommand(master.PointsSelectArea);
                // The area from (0,0) to (5000,5000) holds the points at 1000 and 2000; the one at
                // (9000,9000) stays out.
                Assert.Equal(2, master.Selection.Count);
                Assert.DoesNotContain(Points(master)[2], master.Selection);
            }, "1000,1000", "2000,2000", "9000,9000", Host.Esc, Message(messages),
               new gPoint(0, 0), new gPoint(5000, 5000), Message(messages));
            // Each Message(messages) answer catches the text of one message box, in order.
            Assert.Contains("Valittuna 3 mittapistettä.", messages[0]);
            Assert.Contains("Valittuna 2 mittapistettä.", messages[1]);
        }

        [Fact]
        public void PointsSelectAddsRemovesAndFiltersByConditions()
        {
            var counts = new List<int>();
            Host.Run(master =>
            {
                Survey(master);
                master.MenuCommand(master.PointInsert);
                List<vdInsert> points = Points(master);
                // Gives code B to the second and fourth points only.
                Select(master, points[1], points[3]);
                Edit(master.PointCode, "B");
                Utility.SelectNone(master.Selection);
                Host.Type(master, "PointsSelect");
                // Counts after each step: numbers of 2 and up select 3 points; releasing the code
                // B ones leaves 1; no conditions select all 4; filtering E of 2.5 m and up keeps
                // the points at x 3000 and 4000, so 2.
                Assert.Equal(new[] { 3, 1, 4, 2 }, counts);
                Assert.Equal(new[] { points[2], points[3] }, new[] { master.Selection[0], master.Selection[1] });
            }, "1000,1000", "2000,2000", "3000,3000", "4000,4000", Host.Esc, (Action<Form>)(dialog =>
            {
                // Minimum number "2" keeps points 2, 3 and 4.
                Get<TextBox>(dialog, "NumberMin").Text = "2";
                Click(dialog, "SelectButton");
                counts.Add(SelectionOf(dialog).Count);
                Click(dialog, "EmptyConditions");
                Click(dialog, "CodeToggle");
                Get<ComboBox>(dialog, "Code").SelectedItem = "B";
                Click(dialog, "ReleaseButton");
                counts.Add(SelectionOf(dialog).Count);
                Click(dialog, "EmptyConditions");
                Click(dialog, "SelectButton");
                counts.Add(SelectionOf(dialog).Count);
                // E is given in m, so 2.5 compares with x = 2500 mm.
                Get<TextBox>(dialog, "EMin").Text = "2.5";
                Click(dialog, "FilterButton");
                counts.Add(SelectionOf(dialog).Count);
                Get<Button>(dialog, "CloseButton").PerformClick();
            }));
        }

        [Fact]
        public void PointsUpdateRewritesTheCoordinateTextsOfMovedPoints()
        {
            Host.Run(master =>
            {
                Survey(master);
                master.MenuCommand(master.PointInsert);
                vdInsert point = Points(master)[0];
                // Moves the point without touching its texts, so PointsUpdate has to rewrite them
                // from the insertion point.
                point.InsertionPoint = new gPoint(7000, 8000, 9000);
                master.MenuCommand(master.PointsUpdate);
                // y 8000 gives N 8.000, x 7000 gives E 7.000 and z 9000 gives Z 9.000; the N text
                // stays hidden.
                Assert.Equal(new[] { "8.000", "7.000", "9.000" }, new[] { Attrib(point, "MM_N"), Attrib(point, "MM_E"), Attrib(point, "MM_Z") });
                Assert.False(Shown(point, "MM_N"));
            }, "1000,2000,3000", Host.Esc);
        }

        [Fact]
        public void PointsOrganizeRemovesDuplicatesRenumbersJoinsAndSortsToLayers()
        {
            var messages = new List<string>();
            Host.Run(master =>
            {
                Survey(master);
                master.MenuCommand(master.PointInsert);
                List<vdInsert> points = Points(master);
                // The first two points get code REUNA and the other two have none.
                Select(master, points[0], points[1]);
                Edit(master.PointCode, "REUNA");
                Utility.SelectNone(master.Selection);
                master.MenuUpdate();
                master.MenuCommand(master.PointsOrganize);
                points = Points(master);
                // The third point lies 0.5 mm from the second and is removed as a duplicate,
                // leaving 3.
                Assert.Equal(3, points.Count);
                Assert.Equal(new[] { "10", "11", "12" }, new[] { Attrib(points[0], "MM_NR"), Attrib(points[1], "MM_NR"), Attrib(points[2], "MM_NR") });
                Assert.Equal("11", Utility.PropertyGet(points[1], "MM_NR", ""));
                // Each point goes to a layer named _MITTAPISTEET_ followed by its code, so the
                // point with no code goes to "_MITTAPISTEET_".
                Assert.Equal(new[] { "_MITTAPISTEET_REUNA", "_MITTAPISTEET_REUNA", "_MITTAPISTEET_" }, new[] { points[0].Layer.Name, points[1].Layer.Name, points[2].Layer.Name });
                vdPolyline line = null;
                foreach (vdFigure figure in master.Document.ActiveLayOut.Entities)
                {
                    // Keeps the last polyline found in Entities.
                    line = figure as vdPolyline ?? line;
                }
                // The two REUNA points are joined into one polyline with a vertex at each.
                Assert.Equal(2, line.VertexList.Count);
                Assert.Equal("_MERKINNÄT", line.Layer.Name);
            }, "1000,1000", "5000,1000", "5000,1000.5", "9000,1000", Host.Esc, (Action<Form>)(dialog =>
            {
                Click(dialog, "RemoveSame");
                Get<TextBox>(dialog, "RenumberStart").Text = "10";
                Click(dialog, "Poly");
                Click(dialog, "PolyCode");
                Get<ComboBox>(dialog, "PolyCodeValue").Text = "REUNA";
                Click(dialog, "Layers");
                Get<Button>(dialog, "OKButton").PerformClick();
            }), Message(messages));
            // The message gives the counts from this data: 3 renumbered, 1 removed, 2 joined and 3
            // points given a new layer.
            Assert.Equal("Uudelleen numeroitu: 3, poistettu: 1 ja yhdistetty: 2 mittapistettä.\n3 mittapisteen kuvataso muutettu.", messages[0]);
        }

        [Fact]
        public void PrepareCheckShowsDistanceBearingAndSlopeBetweenTwoPicks()
        {
            List<string> labels = null;
            string title = null;
            Host.Run(master =>
            {
                Survey(master);
                master.MenuCommand(master.PrepareCheck);
            }, "1000,1000,0", "4000,5000,1000", (Action<Form>)(dialog =>
            {
                title = dialog.Text;
                labels = Labels(dialog);
                dialog.Close();
            }));
            // The value label follows its caption label, given the order Labels collects them in.
            string Value(string label) => labels[labels.IndexOf(label) + 1];
            Assert.Equal("Mitoitustarkistus", title);
            // From (1000,1000,0) to (4000,5000,1000): dy 4000 mm gives N of point 2 as 5.000 m and
            // dx 3000 gives a horizontal distance of 5.000 m.
            Assert.Equal("5.000", Value("2. piste N (m)"));
            Assert.Equal("5.000", Value("Etäisyys (m)"));
            // With a rise of 1000, sqrt(5000² + 1000²) ≈ 5099 mm, i.e. 5.099.
            Assert.Equal("5.099", Value("Vinoetäisyys (m)"));
            Assert.Equal("1.000", Value("Korkeusero (m)"));
            // The bearing is taken from N toward E: atan(3000/4000) = 36.87°, and 36.87 × 400 /
            // 360 gives 40.9666 gon.
            Assert.Equal("40.9666", Value("Suuntakulma (gon)"));
            // A rise of 1000 over 5000 is 20 %, 1 : 5, and atan(0.2) = 11.3099°.
            Assert.Equal("20.0000", Value("Kaato (%)"));
            Assert.Equal("1 : 5.0000", Value("Kaltevuus (suhdeluku)"));
            Assert.Equal("11.3099", Value("Nousukulma (aste)"));
        }

        [Fact]
        public void PointAutoMakesNumberedPointsAtTheCornersOfTheSelectedFigures()
        {
            var messages = new List<string>();
            Host.Run(master =>
            {
                Survey(master);
                Edit(master.PointNumber, "20");
                vdPolyline square = Square(master, 5000, 5000, 1000);
                vdLine line = Add(master, new vdLine(master.Document, new gPoint(4000, 4000), new gPoint(9000, 4000)));
                Select(master, square, line);
                Assert.True(master.PointAuto.Enabled);
                master.MenuCommand(master.PointAuto);
                List<vdInsert> points = Points(master);
                // The square's four corners plus the line's two ends give six places, but the line
                // starts on the corner (4000,4000), so only 5 points are made.
                Assert.Equal(5, points.Count);
                AssertAt(6000, 4000, 0, points[1]);
                AssertAt(9000, 4000, 0, points[4]);
                // Numbered from 20 in order, 20 to 24, and the next default becomes 25.
                Assert.Equal(new[] { "20", "24" }, new[] { Attrib(points[0], "MM_NR"), Attrib(points[4], "MM_NR") });
                Assert.Equal("25", Default(master, "MM_NR"));
                Utility.SelectNone(master.Selection);
                master.MenuUpdate();
                // With nothing selected the command is disabled.
                Assert.False(master.PointAuto.Enabled);
            }, (Action<Form>)(dialog => Get<Button>(dialog, "OKButton").PerformClick()), Message(messages));
            Assert.Equal("Lisätty 5 mittapistettä.", messages[0]);
        }

        [Fact]
        public void PointsListListsThePointsAndInsertsTheTable()
        {
            string text = null;
            Host.Run(master =>
            {
                Survey(master);
                Edit(master.PointCode, "KÄYTÄVÄ");
                master.MenuCommand(master.PointInsert);
                master.MenuCommand(master.PointsList);
                vdInsert table = null;
                foreach (vdFigure figure in master.Document.ActiveLayOut.Entities)
                {
                    // Keeps the last insert whose block name starts with MMINFO_, which is the
                    // inserted list table.
                    table = figure is vdInsert insert && insert.Block.Name.StartsWith("MMINFO_") ? insert : table;
                }
                // The table is placed at the click given after the dialog, (0,50000,0).
                AssertAt(0, 50000, 0, table);
                var texts = new List<string>();
                foreach (vdFigure figure in table.Block.Entities)
                {
                    // Figures in the block that are not texts add null, which the Contains checks
                    // ignore.
                    texts.Add((figure as vdText)?.TextString);
                }
                Assert.Contains("PISTELISTA", texts);
                Assert.Contains("KÄYTÄVÄ", texts);
                Assert.Contains("20.000", texts);
            }, "10000,20000,3000", "30000,1000,0", Host.Esc, (Action<Form>)(dialog =>
            {
                text = Get<RichTextBox>(dialog, "ListText").Text;
                Click(dialog, "ListInsert");
            }), new gPoint(0, 50000, 0));
            string[] rows = text.Split('\n');
            Assert.StartsWith("PISTELISTA\t", rows[0]);
            Assert.Equal("Numero\tKoodi\tN\tE\tZ", rows[1].Trim());
            // Each row holds number, code, N = y/1000, E = x/1000 and Z in m: (10000,20000,3000)
            // becomes 20.000, 10.000, 3.000.
            Assert.Equal("1\tKÄYTÄVÄ\t20.000\t10.000\t3.000", rows[2]);
            Assert.Equal("2\tKÄYTÄVÄ\t1.000\t30.000\t0.000", rows[3]);
        }

        [Fact]
        public void PointsListOfEightyPointsPrintsOnTheNextPagesToo()
        {
            var answers = new List<object>();
            for (int i = 0; i < 80; i++)
            {
                // 80 points along x, 1000 mm apart.
                answers.Add(i * 1000 + ",0,0");
            }
            answers.Add(Host.Esc);
            answers.Add(Later(dialog => Click(dialog, "ListPrint")));
            // Presses the accept button of the print dialog through its "owner" field.
            answers.Add((Action<Form>)(print => Get<Button>(Get<object>(print, "owner"), "accept_button").PerformClick()));
            answers.Add((Action<Form>)(dialog => dialog.Close()));
            // The whole run is wrapped so that PrintedPages can report how many pages were
            // printed.
            int pages = Host.PrintedPages(() => Host.Run(master =>
            {
                Survey(master);
                master.MenuCommand(master.PointInsert);
                master.MenuCommand(master.PointsList);
            }, answers.ToArray()));
            Assert.True(pages >= 2, pages + " pages");
        }

        [Fact]
        public void LocksTakeTheCoordinatesFromTheFields()
        {
            Host.Run(master =>
            {
                Survey(master);
                master.MenuCommand(master.ZLock);
                Edit(master.PointZ, "7.5");
                master.MenuCommand(master.PointInsert);
                // With Z locked to 7.5 m, the typed Z of 3000 is replaced by 7500.
                AssertAt(1000, 2000, 7500, Points(master)[0]);
                master.MenuCommand(master.ZLock);
                master.MenuCommand(master.NEZLock);
                Edit(master.PointN, "30");
                Edit(master.PointE, "40");
                master.MenuCommand(master.PointInsert);
                // Under the NEZ lock, E 40 gives x 40000 and N 30 gives y 30000, and Z keeps the
                // 7.5 left in its field.
                AssertAt(40000, 30000, 7500, Points(master)[1]);
                // The locks stay for the next tests otherwise.
                master.MenuCommand(master.NEZLock);
            }, "1000,2000,3000", Host.Esc);
        }

        [Fact]
        public void EditsOfASelectionKeepEachPointsOwnLabelsAndNumbersFromAPick()
        {
            Host.Run(master =>
            {
                Survey(master);
                Add(master, new vdText(master.Document, "20", new gPoint(10000, 10000), 1000));
                master.MenuCommand(master.ViewHome);
                master.MenuCommand(master.PointInsert);
                List<vdInsert> points = Points(master);
                Select(master, points[0]);
                master.MenuCommand(master.NumberShow);
                // Hides the number of the first point only.
                Assert.False(Shown(points[0], "MM_NR"));
                Select(master, points[0], points[1]);
                Edit(master.PointSize, "800");
                // Size 800 is applied as the insert scale of every selected point.
                Assert.Equal(800, points[1].Xscale);
                // Editing the size does not change the shown or hidden state of each point's own
                // number label.
                Assert.False(Shown(points[0], "MM_NR"));
                Assert.True(Shown(points[1], "MM_NR"));
                master.MenuCommand(master.PointNumberPick);
                // The picked text "20" numbers the selected points in turn, 20 then 21.
                Assert.Equal(new[] { "20", "21" }, new[] { Attrib(points[0], "MM_NR"), Attrib(points[1], "MM_NR") });
            }, "1000,1000", "2000,2000", Host.Esc, new gPoint(10300, 10400));
        }

        [Fact]
        public void ViewToolsZoomHomeAndKeepTheSnapMenuOpenForSeveralToggles()
        {
            Host.Run(master =>
            {
                var tools = new List<ViewToolButton>();
                foreach (Control control in master.Controls)
                {
                    if (control is ViewToolButton tool)
                    {
                        tools.Add(tool);
                    }
                }
                // The home tool is the one without a menu; the snap tool carries its menu.
                ViewToolButton home = tools.Find(tool => tool.Menu == null);
                ViewToolButton snap = tools.Find(tool => tool.Menu != null);
                Add(master, new vdLine(master.Document, new gPoint(90000, 90000), new gPoint(110000, 110000)));
                Raise(home, "OnClick", EventArgs.Empty);
                // Home zooms to the drawing extents, so the view centres on the line's middle, x =
                // 100000.
                Assert.Equal(100000, master.Document.ViewCenter.x, 3);

                // Snaps start from none so that the result is only the two toggles made below.
                master.Document.osnapMode = VectorDraw.Actions.OsnapMode.NONE;
                Raise(snap, "OnClick", EventArgs.Empty);
                ContextMenuStrip menu = snap.Menu;
                Assert.True(menu.Visible);
                foreach (string text in new[] { "Päätepiste", "Keskus" })
                {
                    ToolStripItem item = null;
                    foreach (ToolStripItem entry in menu.Items)
                    {
                        // Keeps the last menu item whose text matches.
                        item = entry.Text == text ? entry : item;
                    }
                    // A click of the mouse on the item, as Mono handles it.
                    var at = new MouseEventArgs(MouseButtons.Left, 1, item.Bounds.X + 10, item.Bounds.Y + item.Bounds.Height / 2, 0);
                    // Move, down and up together make a full click at the item's left side,
                    // vertical middle.
                    Raise(menu, "OnMouseMove", at);
                    Raise(menu, "OnMouseDown", at);
                    Raise(menu, "OnMouseUp", at);
                    for (int i = 0; i < 10; i++)
                    {
                        // Lets queued window messages run so a menu that closes after the click
                        // would already be hidden here.
                        Application.DoEvents();
                    }
                    Assert.True(menu.Visible);
                }
                // Both toggles are on together, combining their flags to 1 | 4.
                Assert.Equal((VectorDraw.Actions.OsnapMode)(1 | 4), master.Document.osnapMode);
                menu.Close();
                Application.DoEvents();
                Assert.False(menu.Visible);
            });
        }


        [Fact]
        public void PointsListGivesTheLineListOfTheSelectionAndTheControlList()
        {
            var lists = new List<string>();
            Host.Run(master =>
            {
                Survey(master);
                master.MenuCommand(master.PointInsert);
                vdDocument doc = master.Document;
                // A control point of block MM_REAL+N at (1000,2000,3000), marked with MM_CTL so
                // the control list picks it up.
                var control = new vdInsert(doc, doc.Blocks.FindName("MM_REAL+N"), new gPoint(1000, 2000, 3000));
                control.CreateDefaultAttributes();
                control.Attributes.FindTagName("MM_NR").ValueString = "K1";
                control.Attributes.FindTagName("MM_DN").ValueString = "+12";
                Utility.PropertySet(control, "MM_CTL", 1);
                doc.ActiveLayOut.Entities.AddItem(control);
                List<vdInsert> points = Points(master);
                // The line runs from the first selected point to the second.
                Select(master, points[1], points[0], points[2]);
                master.MenuCommand(master.PointsList);
            }, "0,10000", "0,0", "3000,4000", "-3000,-4000", Host.Esc, (Action<Form>)(dialog =>
            {
                Click(dialog, "PointRelative");
                lists.Add(Get<RichTextBox>(dialog, "ListText").Text);
                Click(dialog, "ListAll");
                Click(dialog, "PointControl");
                lists.Add(Get<RichTextBox>(dialog, "ListText").Text);
                dialog.Close();
            }));
            string[] rows = lists[0].Split('\n');
            // The line runs from point 2 at (0,0) to point 1 at (0,10000).
            Assert.StartsWith("LINJALISTA 2 -> 1\t", rows[0]);
            Assert.Equal("1\t10000\t0\t0.0000\t10.000", rows[2]);
            Assert.Equal("2\t0\t0\t0.0000\t0.000", rows[3]);
            // Point 3 at (3000,4000) lies 4000 along the line and 3000 to its side, with a bearing
            // of 40.9666 gon and 5.000 m from the line's start.
            Assert.Equal("3\t4000\t3000\t40.9666\t5.000", rows[4]);
            // Title, header and three rows; an empty piece after a final newline is not counted.
            Assert.Equal(5, rows.Length - (rows[rows.Length - 1].Length == 0 ? 1 : 0));
            rows = lists[1].Split('\n');
            Assert.StartsWith("TARKELISTA\t", rows[0]);
            // The control point's N is y = 2000 mm and its E is x = 1000 mm, so it lists 2.000 and
            // 1.000, with Z 3.000 and its MM_DN text +12.
            Assert.Equal("K1\t2.000\t1.000\t3.000\t+12\t0\t    \t0", rows[2]);
        }
    }
}
