/*
 * Drives the survey-point import, export and conversion commands end to end through Host.Run,
 * answering their file dialogs, message boxes and own dialogs in the order they open, then checks
 * the messages, the points left in the drawing and the files written. Each Host.Run opens a fresh
 * drawing, but the settings file under Host.Dir lasts for the whole test run, so a layout or
 * parameter set saved in one run is still listed in the next. Points reads drawing points back as
 * whole millimetres with x holding E and y holding N, which makes the comparisons exact text
 * matches.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.vdObjects;
using Xunit;
using static mm.Tests.Host;

namespace mm.Tests
{
    public class PointFilesTests
    {
        // Two points, 101 KIVI and A-102 PUU, written by hand in each format's layout.
        private static readonly object[][] Files =
        {
            new object[] { 2, "gdm", 0, new[] { "5=101", "4=KIVI", "37=6672345.678", "38=385432.100", "39=12.345",
                "5=A-102", "4=PUU", "37=6672350.500", "38=385440.250", "39=13.000" } },
            new object[] { 3, "csv", 0, new[] { "101,6672345.678,385432.100,12.345,KIVI", "A-102,6672350.500,385440.250,13.000,PUU" } },
            new object[] { 5, "gsi", 0, new[] {
                "*110000+0000000000000101 71....+000000000000KIVI 81..10+0000000385432100 82..10+0000006672345678 83..10+0000000000012345 ",
                "*110001+00000000000A-102 71....+0000000000000PUU 81..10+0000000385440250 82..10+0000006672350500 83..10+0000000000013000 " } },
            new object[] { 7, "sdr", 2, new[] { "00NMSDR33  TEST-SDR33  01-01-24 10:00  211111", "10NMpisteet         121111",
                "08CO101             6672345.678     385432.100      12.345          KIVI            ",
                "08COA-102           6672350.500     385440.250      13.000          PUU             " } },
            new object[] { 9, "xyz", 0, new[] { "101,385432.100,6672345.678,12.345,KIVI", "A-102,385440.250,6672350.500,13.000,PUU" } },
            new object[] { 10, "odb", 0, new[] { "P=101\tC=KIVI\t6672345.678\t385432.100\t12.345\t0", "P=A-102\tC=PUU\t6672350.500\t385440.250\t13.000\t0" } },
            new object[] { 11, "gt", 0, new[] { "       0       0    KIVI     101   6672345.678    385432.100        12.345",
                "       0       0     PUU   A-102   6672350.500    385440.250        13.000" } },
            new object[] { 12, "csv", 0, new[] { "101,KIVI,6672345.678,385432.100,12.345", "A-102,PUU,6672350.500,385440.250,13.000" } },
            new object[] { 14, "kof", 0, new[] { " 05 101        KIVI      6672345.678  385432.100   12.345", " 05 A-102      PUU       6672350.500  385440.250   13.000" } },
            new object[] { 16, "geo", 4, new[] { "FileHeader \"SBG Object Text v2.01\",\"Coordinate Document\"", "begin", "  FileInfo \"Application\",\"test\"", "end",
                "PointList", "begin", "  Point \"101\",6672345.678,385432.100,12.345,\"KIVI\",,", "  Point \"A-102\",6672350.500,385440.250,13.000,\"PUU\",,", "end" } },
            new object[] { 17, "pih", 0, new[] { "       0        0     KIVI      101    6672345.678     385432.100         12.345 ",
                "       0        0      PUU    A-102    6672350.500     385440.250         13.000 " } },
        };

        [Fact]
        public void ImportReadsEachFormatAndExportWritesItBack()
        {
            // Each row holds the 1-based import filter, the extension, the count of leading lines
            // left out of the comparison, and the lines. Every row holds the same two points, so
            // one expected message pair and one drawing list serve all formats.
            foreach (object[] format in Files)
            {
                int filter = (int)format[0];
                string[] lines = (string[])format[3];
                // Files are named by filter number as well, since an extension alone repeats: csv
                // is both filter 3 and filter 12.
                string input = Path.Combine(Host.Dir, "in" + filter + "." + format[1]);
                string output = Path.Combine(Host.Dir, "out" + filter + "." + format[1]);
                File.WriteAllLines(input, lines);
                // Deleting the output first means the comparison below can only read what this
                // export wrote.
                File.Delete(output);
                var messages = new List<string>();
                List<string> points = null;
                // The answers are used in order: the import's open dialog, its count message, the
                // export's save dialog, where the same format sits at filter - 1, and the export's
                // count message.
                Host.Run(master =>
                {
                    master.MenuCommand(master.PointsImport);
                    points = Points(master);
                    master.MenuCommand(master.PointsExport);
                }, FileAnswer(input, filter), Message(messages), FileAnswer(output, filter - 1), Message(messages));
                Assert.Equal(new[] { "Tuotu 2 mittapistettä.", "Viety 2 mittapistettä." }, messages);
                // E 385432.100 m becomes x 385432100 and N 6672345.678 m becomes y 6672345678,
                // whichever order the file uses, as the xyz row with E first shows.
                Assert.Equal(new[] { "101 KIVI 385432100 6672345678 12345", "A-102 PUU 385440250 6672350500 13000" }, points);
                int header = (int)format[2];
                // Only the point lines are compared for sdr, which skips two header lines, and for
                // geo, which skips four; every other row compares the whole file.
                Assert.Equal(lines.Skip(header), File.ReadAllLines(output).Skip(header));
            }
        }

        [Fact]
        public void ReadersKeepWholeNumbersAndWritersTakePointsWithoutCodes()
        {
            string gsi8 = Path.Combine(Host.Dir, "id8.gsi"), gsi16 = Path.Combine(Host.Dir, "id16.gsi");
            string gdm = Path.Combine(Host.Dir, "nocode.gdm"), csv = Path.Combine(Host.Dir, "header.csv"), output = Path.Combine(Host.Dir, "nocode.gsi");
            // An 8-character GSI line without the leading asterisk; its 83 word carries a minus
            // sign.
            File.WriteAllLines(gsi8, new[] { "110001+ABCDEFGH 71....+0000KIVI 81..10+00432100 82..10+00345678 83..10-00012345 " });
            // A 16-character number that mixes letters, a hyphen and digits must come back whole.
            File.WriteAllLines(gsi16, new[] { "*110001+RAJAPYYKKI-10002 71....+000000000000KIVI 81..10+0000000385432100 82..10+0000006672345678 83..10+0000000000012345 " });
            File.WriteAllLines(gdm, new[] { "5=101", "37=6672345.678", "38=385432.100", "39=12.345" });
            // A header row, then a point with no fifth (code) column.
            File.WriteAllLines(csv, new[] { "Nimi,N,E,Z,Koodi", "101,6672345.678,385432.100,12.345" });
            var read = new List<string>();
            bool written = false;
            Host.Run(master =>
            {
                foreach (var file in new[] { Tuple.Create(gsi8, PointData.Formats.Leica8), Tuple.Create(gsi16, PointData.Formats.Leica16),
                    Tuple.Create(gdm, PointData.Formats.Geodimeter), Tuple.Create(csv, PointData.Formats.Trimble) })
                {
                    // The csv's header row must not come out as a point, since points[0] is
                    // expected to be 101.
                    Assert.True(PointData.PointsRead(master, file.Item1, file.Item2, null, out PointData.Point[] points, out string message));
                    // The doubles are printed as they are, so trailing zeros drop: 385432.100
                    // shows as 385432.1.
                    read.Add(points[0].Number + " " + points[0].Code + " " + points[0].N + " " + points[0].E + " " + points[0].Z);
                    if (file.Item1 == gdm)
                    {
                        // Only the gdm points, which have no code, are written out.
                        written = PointData.PointsWrite(master, output, PointData.Formats.Leica16, points);
                    }
                }
            });
            // Worked: 82..10+00345678 and 81..10+00432100 give N 345.678 and E 432.1, and
            // 83..10-00012345 gives Z -12.345; both code-less files leave the code empty, hence
            // the double space.
            Assert.Equal(new[] { "ABCDEFGH KIVI 345.678 432.1 -12.345", "RAJAPYYKKI-10002 KIVI 6672345.678 385432.1 12.345",
                "101  6672345.678 385432.1 12.345", "101  6672345.678 385432.1 12.345" }, read);
            Assert.True(written);
            // The missing code becomes an all-zero 71 word, and 101 is padded to 16 characters, as
            // in the Files row for filter 5.
            Assert.Equal(new[] { "*110000+0000000000000101 71....+0000000000000000 81..10+0000000385432100 82..10+0000006672345678 83..10+0000000000012345 " },
                File.ReadAllLines(output));
        }

        [Fact]
        public void UnknownFormatDialogDefinesSavesAndExchangesAUserLayout()
        {
            // Semicolons, decimal commas and a header row; opened with filter 1, the file brings
            // up the dialog that the Later answer handles.
            string input = Path.Combine(Host.Dir, "oma.txt"), second = Path.Combine(Host.Dir, "oma2.txt"), ini = Path.Combine(Host.Dir, "muodot.ini");
            File.WriteAllLines(input, new[] { "Numero;Koodi;N;E;Z", "101;KIVI;6672345,678;385432,100;12,345", "A-102;PUU;6672350,5;385440,25;13" });
            File.WriteAllLines(second, new[] { "7;RAJA;6672360,25;385450;14,5" });
            // Deleting it means the export further down writes the file anew.
            File.Delete(ini);
            var messages = new List<string>();
            var saveEnabled = new List<bool>();
            var preview = new List<string>();
            var names = new List<string>();
            List<string> points = null;
            string property = null;
            Host.Run(master =>
            {
                master.MenuCommand(master.PointsImport);
                // Read between the two imports, this shows the layout the first import left on
                // layer 0 of the drawing.
                property = Utility.PropertyGet(master.Document.Layers.FindName("0"), "MM_UNKNWNSRVFRMT", "");
                // With filter 18, the header-less second file is read by the saved layout, as the
                // third expected point shows, and only its count message needs an answer.
                master.MenuCommand(master.PointsImport);
                points = Points(master);
            }, FileAnswer(input, 1), Later(form =>
            {
                // Semicolons and decimal commas; the default roles (number, code, N, E, Z) stay.
                Get<ComboBox>(form, "ColumnSeparator").SelectedItem = "Puolipiste";
                Get<ComboBox>(form, "DecimalSeparator").SelectedItem = "Pilkku";
                // The preview, which a background worker fills on this thread, shows the file's
                // first lines; the check waits for it between the worker's calls.
                var table = Get<ListView>(form, "PointsTable");
                // Up to 3000 tries of 10 ms, about 30 seconds; after that the rows are taken as
                // they stand, and the asserts report the difference.
                int tries = 0;
                void Check()
                {
                    // Check posts itself again instead of looping, so the UI thread returns to its
                    // message loop between tries; a plain loop would keep busy the thread that
                    // fills the table.
                    if (tries++ < 3000 && Row(table, 2) != "A-102 PUU 6672350.500 385440.250 13.000")
                    {
                        System.Threading.Thread.Sleep(10);
                        form.BeginInvoke((Action)Check);
                        return;
                    }
                    // Row 0 is the file's header line, which the preview shows even though only
                    // two points are imported.
                    preview.AddRange(new[] { Row(table, 0), Row(table, 1), Row(table, 2) });
                    // TypeName raises the update the dialog reacts to; FormatSave is read after
                    // each name, giving false for " A-" and true for "Oma".
                    TypeName(form, " A-");
                    saveEnabled.Add(Get<Control>(form, "FormatSave").Enabled);
                    TypeName(form, "Oma");
                    saveEnabled.Add(Get<Control>(form, "FormatSave").Enabled);
                    // Saving opens "Tallenna nimellä Oma?", and while this handler waits in that
                    // box, the Yes answer after this Later confirms it.
                    Click(form, "FormatSave");
                    // OK closes the dialog and the import continues, ending with the count
                    // message.
                    Get<Button>(form, "OKButton").PerformClick();
                }
                Check();
            }), Message(messages, DialogResult.Yes), Message(messages), FileAnswer(second, 18), Message(messages));
            Assert.Equal(new[] { "Tallenna nimellä Oma?", "Tuotu 2 mittapistettä.", "Tuotu 1 mittapistettä." }, messages);
            Assert.Equal(new[] { "Numero Koodi N E Z", "101 KIVI 6672345.678 385432.100 12.345", "A-102 PUU 6672350.500 385440.250 13.000" }, preview);
            Assert.Equal(new[] { false, true }, saveEnabled);
            Assert.Equal("1,2,3,4,0,1,2,2,0", property);
            Assert.Equal("1,2,3,4,0,1,2,2,0", Utility.SettingRead("Mittapistemuoto", "Oma", null));
            // The third point comes from the second file: E 385450 gives x 385450000, and N
            // 6672360,25 gives y 6672360250.
            Assert.Equal(new[] { "101 KIVI 385432100 6672345678 12345", "A-102 PUU 385440250 6672350500 13000", "7 RAJA 385450000 6672360250 14500" }, points);

            // Export the saved layouts to an .ini file, delete the layout, import it back, cancel.
            messages.Clear();
            Host.Run(master =>
            {
                // The dialog is opened again only for its saved-layout buttons; CloseButton leaves
                // without importing, so no count message follows.
                master.MenuCommand(master.PointsImport);
            }, FileAnswer(input, 1), Later(form =>
            {
                var list = Get<ComboBox>(form, "FormatSaveList");
                names.Add(string.Join("|", list.Items.Cast<string>()));
                // The export asks for a file, answered with the ini path, then reports how many
                // layouts it wrote.
                Click(form, "FormatExport");
                // "Ylikirjoitetaanko nykyiset?" appears after this selection and is answered Yes
                // before the delete question.
                list.SelectedItem = "Oma";
                Click(form, "FormatDelete");
                names.Add(string.Join("|", list.Items.Cast<string>()));
                // Importing the same ini puts Oma back in the list, and the settings value matches
                // the one saved earlier.
                Click(form, "FormatImport");
                names.Add(string.Join("|", list.Items.Cast<string>()));
                Get<Button>(form, "CloseButton").PerformClick();
            }), FileAnswer(ini, 1), Message(messages), Message(messages, DialogResult.Yes), Message(messages, DialogResult.Yes), FileAnswer(ini, 1), Message(messages));
            Assert.Equal(new[] { "Viety 1 mittapisteiden tiedostomuotoa", "Ylikirjoitetaanko nykyiset?", "Poistetaanko Oma ?", "Tuotu 1 mittapisteiden tiedostomuotoa" }, messages);
            Assert.Equal(new[] { "Oma", "", "Oma" }, names);
            Assert.Contains("Oma=1,2,3,4,0,1,2,2,0", File.ReadAllLines(ini));
            Assert.Equal("1,2,3,4,0,1,2,2,0", Utility.SettingRead("Mittapistemuoto", "Oma", null));
        }

        [Fact]
        public void ImportExportConvertsFileToFileAndDrawingToDrawing()
        {
            // YKJ (KKJ zone 3) to ETRS-TM35FIN by EPSG transformation 10098; the expected values
            // are PROJ's for EPSG:2393 -> EPSG:3067, which uses the same transformation.
            string input = Path.Combine(Host.Dir, "ykj.gdm"), output = Path.Combine(Host.Dir, "tm35.csv");
            // Point 2 has no code line and comes out with an empty code field.
            File.WriteAllLines(input, new[] { "5=1", "4=KIVI", "37=6700000.000", "38=3500000.000", "39=100.000",
                "5=2", "37=6672345.678", "38=3385432.100", "39=12.345" });
            File.Delete(output);
            var messages = new List<string>();
            List<string> points = null;
            Host.Run(master =>
            {
                // The first command converts file to file, and the second reads that output into
                // the drawing; each opens a dialog answered by the next Later in the list.
                master.MenuCommand(master.PointsImportExport);
                master.MenuCommand(master.PointsImportExport);
                points = Points(master);
            }, Later(form =>
            {
                // Each Open button opens a file dialog, answered in click order by the FileAnswer
                // entries after this handler: the gdm input with filter 2, then the csv output
                // with filter 11, the export-side index of the row-12 layout.
                Click(form, "FromFile");
                Click(form, "FromOpen");
                Click(form, "ToFile");
                Click(form, "ToOpen");
                Get<ComboBox>(form, "ConvertFrom").SelectedItem = "KKJ3 / YKJ";
                Get<ComboBox>(form, "ConvertTo").SelectedItem = "ETRS_TM35FIN";
                Get<ComboBox>(form, "ConvertFromH").SelectedItem = "N60";
                Get<ComboBox>(form, "ConvertToH").SelectedItem = "N2000";
                Get<Button>(form, "OKButton").PerformClick();
            }), FileAnswer(input, 2), FileAnswer(output, 11), Message(messages), Later(form =>
            {
                // From the file to the drawing with a Helmert rotation of 90 degrees and a height
                // shift of 1.5 m: N = 100 - E0, E = 200 + N0 (drawing x = E, y = N, in mm).
                Click(form, "FromFile");
                Click(form, "FromOpen");
                Click(form, "ConvertCustomHelmert");
                Get<TextBox>(form, "HelmertA").Text = "100";
                Get<TextBox>(form, "HelmertB").Text = "200";
                Get<TextBox>(form, "HelmertC").Text = "0";
                Get<TextBox>(form, "HelmertD").Text = "1";
                Get<TextBox>(form, "HelmertHeight").Text = "1.5";
                Get<Button>(form, "OKButton").PerformClick();
            }), FileAnswer(output, 12), Message(messages));
            Assert.Equal(new[] { "Käsitelty 2 mittapistettä.", "Käsitelty 2 mittapistettä." }, messages);
            string[] lines = File.ReadAllLines(output);
            Assert.Equal(2, lines.Length);
            // AssertPoint compares to three decimal places, which is one millimetre.
            AssertPoint(lines[0], "1", "KIVI", 6697188.4814, 499830.4290, 100.0);
            AssertPoint(lines[1], "2", "", 6669544.7209, 385308.7473, 12.345);
            // For point 1: N = 100 - 499830.4290 = -499730.429 and E = 200 + 6697188.4814 =
            // 6697388.4814, so x is 6697388481 and y is -499730429; Z is 100 + 1.5, giving 101500.
            Assert.Equal(new[] { "1 KIVI 6697388481 -499730429 101500", "2  6669744721 -385208747 13845" }, points);
        }

        [Fact]
        public void ImportExportReportsFilesThatCanNotBeReadOrWritten()
        {
            string input = Path.Combine(Host.Dir, "gone.gdm"), folder = Path.Combine(Host.Dir, "gone"), output = Path.Combine(folder, "out.csv");
            var messages = new List<string>();
            int count = -1;
            Host.Run(master =>
            {
                // Both files are made inside the body, on the thread that runs the commands.
                File.WriteAllLines(input, new[] { "5=1", "37=10", "38=20", "39=30" });
                Directory.CreateDirectory(folder);
                master.MenuCommand(master.PointsImportExport);
                // Nothing from the vanished file reaches the drawing.
                count = Points(master).Count;
                master.MenuCommand(master.PointsImportExport);
            }, Later(form =>
            {
                Click(form, "FromFile");
                Click(form, "FromOpen");
                // The file disappears after it was picked, so the read fails at OK; the command
                // still reports 0 points instead of throwing into Host.Run.
                File.Delete(input);
                Get<Button>(form, "OKButton").PerformClick();
            }), FileAnswer(input, 2), Message(messages), Later(form =>
            {
                // The input is restored so that only the output side fails this time.
                File.WriteAllLines(input, new[] { "5=1", "37=10", "38=20", "39=30" });
                Click(form, "FromFile");
                Click(form, "FromOpen");
                Click(form, "ToFile");
                Click(form, "ToOpen");
                // Removing the folder after the save path was chosen makes the write fail, which
                // is again reported as 0 points.
                Directory.Delete(folder);
                Get<Button>(form, "OKButton").PerformClick();
            }), FileAnswer(input, 2), FileAnswer(output, 11), Message(messages));
            Assert.Equal(0, count);
            Assert.Equal(new[] { "Käsitelty 0 mittapistettä.", "Käsitelty 0 mittapistettä." }, messages);
        }

        [Fact]
        public void ImportExportSavesLoadsDeletesAndExchangesParameterSets()
        {
            string ini = Path.Combine(Host.Dir, "parametrit.ini");
            File.Delete(ini);
            var messages = new List<string>();
            var values = new List<string>();
            Host.Run(master =>
            {
                master.MenuCommand(master.PointsImportExport);
            }, Later(form =>
            {
                var list = Get<ComboBox>(form, "AffineSaveList");
                // ConvertCustomAffine comes first so that the A, B and height boxes filled next
                // are the ones saved.
                Click(form, "ConvertCustomAffine");
                Get<TextBox>(form, "AffineA").Text = "10";
                Get<TextBox>(form, "AffineB").Text = "-5";
                Get<TextBox>(form, "AffineHeight").Text = "0.25";
                list.Text = "Siirto1";
                // Each save asks "Tallenna nimellä ...?", confirmed by the next Yes in the
                // answers.
                Click(form, "AffineSave");
                // Only A changes for Siirto2, so B and height stay -5 and 0.25 in both sets, as
                // the ini shows.
                Get<TextBox>(form, "AffineA").Text = "20";
                list.Text = "Siirto2";
                Click(form, "AffineSave");
                Click(form, "AffineExport");
                // After the overwrite question is confirmed, Siirto1's values replace the 20 still
                // typed in A, so the boxes read 10 -5 0.25.
                list.SelectedItem = "Siirto1";
                values.Add(Get<TextBox>(form, "AffineA").Text + " " + Get<TextBox>(form, "AffineB").Text + " " + Get<TextBox>(form, "AffineHeight").Text);
                // Deleting asks "Poistetaanko Siirto1 ?" and leaves Siirto2 alone in the list.
                Click(form, "AffineDelete");
                values.Add(string.Join("|", list.Items.Cast<string>()));
                // Importing the ini brings both sets back, reported as 2.
                Click(form, "AffineImport");
                values.Add(string.Join("|", list.Items.Cast<string>()));
                Get<Button>(form, "CloseButton").PerformClick();
            }), Message(messages, DialogResult.Yes), Message(messages, DialogResult.Yes), FileAnswer(ini, 1), Message(messages),
                Message(messages, DialogResult.Yes), Message(messages, DialogResult.Yes), FileAnswer(ini, 1), Message(messages));
            Assert.Equal(new[] { "Tallenna nimellä Siirto1?", "Tallenna nimellä Siirto2?", "Viety 2 Affiiniparametrit- tallennetta.",
                "Ylikirjoitetaanko nykyiset?", "Poistetaanko Siirto1 ?", "Tuotu 2 Affiiniparametri- tallennetta." }, messages);
            Assert.Equal(new[] { "10 -5 0.25", "Siirto2", "Siirto1|Siirto2" }, values);
            // On each line A comes first, B second and the height last, as they were typed.
            Assert.Equal(new[] { "[Affiiniparametrit]", "Siirto1=10,-5,1,0,0,1,0.25", "Siirto2=20,-5,1,0,0,1,0.25" }, File.ReadAllLines(ini));
        }

        [Fact]
        public void EureffinTabulatesLatitudeAndLongitudeOfAPublishedPoint()
        {
            // The published example of EPSG Guidance Note 7-2 for the Transverse Mercator (South
            // Orientated) method, Hartebeesthoek94 / Lo29: westing 71984.49 m and southing
            // 2847342.74 m are latitude 25°43'55.302"S and longitude 28°16'57.479"E. On the same
            // meridian 29°E with scale 1, that is ETRS-GK29 E = 29 428 015.51, N = -2 847 342.74
            // (GRS80 and WGS 84 differ here by far less than a millimetre).
            string input = Path.Combine(Host.Dir, "lo29.csv");
            // Written in the filter-12 layout: number, code, N, E, Z.
            File.WriteAllLines(input, new[] { "REF,TMSO,-2847342.740,29428015.510,0.000" });
            var messages = new List<string>();
            var texts = new List<string>();
            Host.Run(master =>
            {
                master.MenuCommand(master.PointsImport);
                Utility.SelectNone(master.Selection);
                // The last answer, the point 0,0,0, is used only once the command waits for a
                // point after its dialog has closed.
                Host.Type(master, "PointsEureffin");
                // The output is read from the blocks named MMINFO_, casting each entity to vdText
                // in order: a title, four headings, then number, code, latitude and longitude.
                foreach (vdBlock block in master.Document.Blocks)
                {
                    if (block.Name.StartsWith("MMINFO_"))
                    {
                        foreach (vdFigure figure in block.Entities)
                        {
                            texts.Add(((vdText)figure).TextString);
                        }
                    }
                }
            }, FileAnswer(input, 12), Message(messages), Later(form =>
            {
                Get<ComboBox>(form, "ConvertFrom").SelectedItem = "ETRS_GK29";
                Click(form, "FormatDMS");
                Get<Button>(form, "OKButton").PerformClick();
            }), new VectorDraw.Geometry.gPoint(0, 0, 0));
            Assert.Equal(new[] { "Tuotu 1 mittapistettä." }, messages);
            Assert.Equal(new[] { "EUREF-FIN-GRS80 -koordinaatit", "Numero", "Koodi", "N", "E", "REF", "TMSO" }, texts.Take(7));
            // Within the published 0.001" and the 1 cm of the published grid values.
            Assert.Matches("^-25° 43' \\d\\d\\.\\d{4}\"$", texts[7]);
            // Seconds returns a signed total, so adding the published 92635.302 s (25*3600 + 43*60
            // + 55.302) must give nearly zero.
            Assert.InRange(Seconds(texts[7]) + (25 * 3600 + 43 * 60 + 55.302), -0.0005, 0.0005);
            Assert.InRange(Seconds(texts[8]) - (28 * 3600 + 16 * 60 + 57.479), -0.0005, 0.0005);
        }

        /// <summary>
        /// The survey points of the drawing as "number code x y z", in millimetres.
        /// </summary>
        private static List<string> Points(MasterForm master)
        {
            var list = new List<string>();
            foreach (vdFigure figure in master.Document.ActiveLayOut.Entities)
            {
                // Only inserts tagged MM_PNT count, and figures flagged Deleted are left out.
                if (!figure.Deleted && figure is vdInsert insert && insert.XProperties.FindName("MM_PNT") != null)
                {
                    // Coordinates are rounded to whole millimetres, so 385432.1 m compares as
                    // 385432100; a missing MM_CD gives an empty code.
                    list.Add(Utility.PropertyGet(insert, "MM_NR", "") + " " + Utility.PropertyGet(insert, "MM_CD", "") + " " +
                        Math.Round(insert.InsertionPoint.x) + " " + Math.Round(insert.InsertionPoint.y) + " " + Math.Round(insert.InsertionPoint.z));
                }
            }
            return list;
        }

        /// <summary>
        /// The first five columns of a row of the unknown format dialog's preview.
        /// </summary>
        private static string Row(ListView table, int row)
        {
            // SubItems[0] is the item's own text, so columns 1 to 5 are taken; a row not filled
            // yet gives "", which Check treats as not ready.
            return table.Items.Count <= row ? "" : string.Join(" ", Enumerable.Range(1, 5).Select(c => table.Items[row].SubItems[c].Text));
        }

        /// <summary>
        /// Types a name in the saved-layout box of the unknown format dialog.
        /// </summary>
        private static void TypeName(Form form, string name)
        {
            var list = Get<ComboBox>(form, "FormatSaveList");
            list.Text = name;
            // Setting Text from code does not raise TextUpdate, which WinForms raises for user
            // edits, so OnTextUpdate is called by reflection to make the dialog react as it would
            // to typing.
            typeof(ComboBox).GetMethod("OnTextUpdate", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(list, new object[] { EventArgs.Empty });
        }

        private static void AssertPoint(string line, string number, string code, double n, double e, double z)
        {
            string[] values = line.Split(',');
            Assert.Equal(number, values[0]);
            Assert.Equal(code, values[1]);
            // Precision 3 rounds both values to three decimal places before comparing.
            Assert.Equal(n, double.Parse(values[2], System.Globalization.CultureInfo.InvariantCulture), 3);
            Assert.Equal(e, double.Parse(values[3], System.Globalization.CultureInfo.InvariantCulture), 3);
            Assert.Equal(z, double.Parse(values[4], System.Globalization.CultureInfo.InvariantCulture), 3);
        }

        /// <summary>
        /// An angle written as degrees, minutes and seconds, in seconds.
        /// </summary>
        private static double Seconds(string dms)
        {
            // Splitting on the degree, minute and second signs and on spaces leaves three numbers:
            // -25° 43' 55.3020" gives -25, 43 and 55.3020.
            string[] parts = dms.Split(new[] { '°', '\'', '"', ' ' }, StringSplitOptions.RemoveEmptyEntries);
            double seconds = Math.Abs(double.Parse(parts[0])) * 3600 + double.Parse(parts[1]) * 60 +
                double.Parse(parts[2], System.Globalization.CultureInfo.InvariantCulture);
            // The sign comes from the text, not from parts[0], so an angle like -0° 10' still
            // comes out negative.
            return dms.StartsWith("-") ? -seconds : seconds;
        }

    }
}
