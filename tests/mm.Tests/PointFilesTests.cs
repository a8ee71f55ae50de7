using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdPrimaries;
using Xunit;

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
            foreach (object[] format in Files)
            {
                int filter = (int)format[0];
                string[] lines = (string[])format[3];
                string input = Path.Combine(Host.Dir, "in" + filter + "." + format[1]);
                string output = Path.Combine(Host.Dir, "out" + filter + "." + format[1]);
                File.WriteAllLines(input, lines);
                File.Delete(output);
                var messages = new List<string>();
                List<string> points = null;
                Host.Run(master =>
                {
                    master.MenuCommand(master.PointsImport);
                    points = Points(master);
                    master.MenuCommand(master.PointsExport);
                }, FileAnswer(input, filter), Message(messages), FileAnswer(output, filter - 1), Message(messages));
                Assert.Equal(new[] { "Tuotu 2 mittapistettä.", "Viety 2 mittapistettä." }, messages);
                Assert.Equal(new[] { "101 KIVI 385432100 6672345678 12345", "A-102 PUU 385440250 6672350500 13000" }, points);
                int header = (int)format[2];
                Assert.Equal(lines.Skip(header), File.ReadAllLines(output).Skip(header));
            }
        }

        [Fact]
        public void ProbeSlips()
        {
            string gsi = Path.Combine(Host.Dir, "long.gsi"), gdm = Path.Combine(Host.Dir, "nocode.gdm"), csv = Path.Combine(Host.Dir, "header.csv");
            File.WriteAllLines(gsi, new[] { "*110000+RAJAPYYKKI-10002 71....+000000000000KIVI 81..10+0000000385432100 82..10+0000006672345678 83..10+0000000000012345 " });
            File.WriteAllLines(gdm, new[] { "5=101", "37=6672345.678", "38=385432.100", "39=12.345" });
            File.WriteAllLines(csv, new[] { "Nimi,N,E,Z,Koodi", "101,6672345.678,385432.100,12.345" });
            var r = new List<string>();
            Host.Run(master =>
            {
                PointData.PointsRead(master, gsi, PointData.Formats.Leica16, null, out PointData.Point[] a, out string m);
                r.Add(a[0].Number);
                PointData.PointsRead(master, gdm, PointData.Formats.Geodimeter, null, out a, out m);
                r.Add(PointData.PointsWrite(master, Path.Combine(Host.Dir, "x.gsi"), PointData.Formats.Leica16, a).ToString());
                PointData.PointsRead(master, csv, PointData.Formats.Trimble, null, out a, out m);
                r.Add(a[0].Code);
            });
            Assert.Equal(new[] { "x" }, r);
        }

        [Fact]
        public void ImportExportConvertsFileToFileAndDrawingToDrawing()
        {
            // YKJ (KKJ zone 3) to ETRS-TM35FIN by EPSG transformation 10098; the expected values
            // are PROJ's for EPSG:2393 -> EPSG:3067, which uses the same transformation.
            string input = Path.Combine(Host.Dir, "ykj.gdm"), output = Path.Combine(Host.Dir, "tm35.csv");
            File.WriteAllLines(input, new[] { "5=1", "4=KIVI", "37=6700000.000", "38=3500000.000", "39=100.000",
                "5=2", "37=6672345.678", "38=3385432.100", "39=12.345" });
            File.Delete(output);
            var messages = new List<string>();
            List<string> points = null;
            Host.Run(master =>
            {
                master.MenuCommand(master.PointsImportExport);
                master.MenuCommand(master.PointsImportExport);
                points = Points(master);
            }, (Action<Form>)(form =>
            {
                Click(form, "FromFile");
                Click(form, "FromOpen");
                Click(form, "ToFile");
                Click(form, "ToOpen");
                Get<ComboBox>(form, "ConvertFrom").SelectedItem = "KKJ3 / YKJ";
                Get<ComboBox>(form, "ConvertTo").SelectedItem = "ETRS_TM35FIN";
                Get<ComboBox>(form, "ConvertFromH").SelectedItem = "N60";
                Get<ComboBox>(form, "ConvertToH").SelectedItem = "N2000";
                Get<Button>(form, "OKButton").PerformClick();
            }), FileAnswer(input, 2), FileAnswer(output, 11), Message(messages), (Action<Form>)(form =>
            {
                // From the file to the drawing with a Helmert rotation of 90 degrees and a height
                // shift of 1.5 m: N = 100 - E0, E = 200 + N0.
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
            AssertPoint(lines[0], "1", "KIVI", 6697188.4814, 499830.4290, 100.0);
            AssertPoint(lines[1], "2", "", 6669544.7209, 385308.7473, 12.345);
            Assert.Equal(new[] { "1 KIVI -299630429 -6595088481 101500", "2  -285108747 -6567344721 13845" }, points);
        }

        private static void AssertPoint(string line, string number, string code, double n, double e, double z)
        {
            string[] values = line.Split(',');
            Assert.Equal(number, values[0]);
            Assert.Equal(code, values[1]);
            Assert.Equal(n, double.Parse(values[2], System.Globalization.CultureInfo.InvariantCulture), 3);
            Assert.Equal(e, double.Parse(values[3], System.Globalization.CultureInfo.InvariantCulture), 3);
            Assert.Equal(z, double.Parse(values[4], System.Globalization.CultureInfo.InvariantCulture), 3);
        }

        private static T Get<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>
        /// Clicks a control of a dialog by name, as the user does.
        /// </summary>
        private static void Click(Form form, string name)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Get<Control>(form, name), new object[] { EventArgs.Empty });
        }

        /// <summary>
        /// The survey points of the drawing as "number code x y z", in millimetres.
        /// </summary>
        private static List<string> Points(MasterForm master)
        {
            var list = new List<string>();
            foreach (vdFigure figure in master.Document.ActiveLayOut.Entities)
            {
                if (!figure.Deleted && figure is vdInsert insert && insert.XProperties.FindName("MM_PNT") != null)
                {
                    list.Add(Utility.PropertyGet(insert, "MM_NR", "") + " " + Utility.PropertyGet(insert, "MM_CD", "") + " " +
                        Math.Round(insert.InsertionPoint.x) + " " + Math.Round(insert.InsertionPoint.y) + " " + Math.Round(insert.InsertionPoint.z));
                }
            }
            return list;
        }

        /// <summary>
        /// Answers a file dialog: picks the filter (1-based), types the path and presses Open or Save.
        /// </summary>
        private static Action<Form> FileAnswer(string path, int filterIndex)
        {
            return form =>
            {
                object dialog = form.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                Field<ComboBox>(dialog, "fileTypeComboBox").SelectedIndex = filterIndex - 1;
                Field<ComboBox>(dialog, "fileNameComboBox").Text = path;
                Field<Button>(dialog, "openSaveButton").PerformClick();
            };
        }

        /// <summary>
        /// Answers a message box with its default button and keeps its text.
        /// </summary>
        private static Action<Form> Message(List<string> messages, DialogResult result = DialogResult.OK)
        {
            return form =>
            {
                messages.Add((string)form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form));
                form.DialogResult = result;
            };
        }

        private static T Field<T>(object owner, string name)
        {
            return (T)typeof(FileDialog).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }
    }
}
