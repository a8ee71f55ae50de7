/*
 * Lets the user describe how a point text file is laid out, then returns that description as a
 * settings string. Each of ten column combos is given a role (N, E, Z, plus number and code for
 * survey points, or RGB on a 0-255 or 0-1 scale for point clouds). The user also picks a column
 * separator and a decimal separator, and gives fixed widths either typed in or picked by clicking
 * in the raw text view. Execute creates the dialog, and InitControls fills the choices, applies
 * the parsed settings string, loads the file into FileRawLines and starts BgWorker. Event handlers
 * only update the column index fields and raise settingschanged. The worker polls that flag and
 * Scrolled, then marshals onto the UI thread to read the visible raw text and refresh the
 * twelve-row preview in PointsTable. Named formats are saved, loaded, deleted, imported from and
 * exported to ini files under a section whose name depends on pointcloudimport.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;
using System.Globalization;
using System.IO;

namespace mm
{
    partial class UnknownFormatDialog : Form
    {
        /// <summary>
        /// Owner window, passed to message boxes; it also supplies Progress and
        /// Settings.PrecisionM, which sets the number of decimals in the preview.
        /// </summary>
        private MasterForm master;
        private string fromfilename;
        private bool pointcloudimport;

        /// <summary>
        /// While true, the worker's next UI pass reads the visible character range of FileRawLines
        /// again. It starts true, so the first pass reads the real range instead of the initial
        /// 0..100 guess.
        /// </summary>
        public bool Scrolled { get; set; } = true;
        /// <summary>
        /// Set once by the worker when its loop ends. Execute waits on it after CancelAsync, so the
        /// stream is closed only after the worker has stopped scheduling UI passes.
        /// </summary>
        private AutoResetEvent resetevent = new AutoResetEvent(false);
        /// <summary>
        /// Reader on fromfilename, or null if the file could not be opened. Its base stream feeds
        /// FileRawLines, and Execute closes it.
        /// </summary>
        private StreamReader streamrdr;
        /// <summary>
        /// Client size of FileRawLines taken during InitControls. Its bottom-right corner gives the
        /// last visible character index.
        /// </summary>
        private Size rawtextsize;
        /// <summary>
        /// Raised by every change to the format; the worker clears it when it starts a pass. It
        /// starts true so the preview is filled once without any user action.
        /// </summary>
        private bool settingschanged = true;

        /// <summary>
        /// Pick mode for fixed widths. While it is true, UpdateForm disables the other format
        /// controls and FileRawLines_MouseDown is attached.
        /// </summary>
        private bool columnwidthpick = false;

        /// <summary>
        /// The ten role combos in file-column order: entry i is column i of a line. The array is
        /// assigned in InitControls before SetUnknownFormatsSettings indexes it.
        /// </summary>
        private TextComboBox[] columnheaders;
        /// <summary>
        /// Guard against re-entry. Setting SelectedItem from code raises SelectedIndexChanged
        /// again, and while this is true Header_SelectedIndexChanged returns at once.
        /// </summary>
        private bool headerselectionchangestarted;
        /// <summary>
        /// Last applied separator texts. Handlers compare against them, so selecting the same item
        /// again raises no refresh.
        /// </summary>
        private string selectedcolumnseparator;
        private string selecteddecimalseparator;

        /// <summary>
        /// Column index per role. The value is -1 when the role is unassigned, otherwise an index
        /// 0..9 into columnheaders. At most one column holds each role.
        /// </summary>
        private int ncolumn = -1;
        private int ecolumn = -1;
        private int zcolumn = -1;
        private int numbercolumn = -1;
        private int codecolumn = -1;

        /// <summary>
        /// Colour channel columns. Header_SelectedIndexChanged keeps the 0-255 set and the 0-1 set
        /// mutually exclusive.
        /// </summary>
        private int r256column = -1;
        private int g256column = -1;
        private int b256column = -1;
        private int r1column = -1;
        private int g1column = -1;
        private int b1column = -1;

        /// <summary>
        /// Combo item texts that double as role identities. Roles are recognised by comparing the
        /// selected item with these strings, so every text must be distinct.
        /// </summary>
        private readonly string ignoreitem = "Sivuuta";
        private readonly string numberitem = "Numero";
        private readonly string codeitem = "Koodi";
        private readonly string nitem = "N (m)";
        private readonly string eitem = "E (m)";
        private readonly string zitem = "Z (m)";

        private readonly string r256item = "R (0-255)";
        private readonly string g256item = "G (0-255)";
        private readonly string b256item = "B (0-255)";
        private readonly string r1item = "R (0-1)";
        private readonly string g1item = "G (0-1)";
        private readonly string b1item = "B (0-1)";
 
        /// <summary>
        /// Separator item texts from SeparatorString. The comma text appears in both the column and
        /// the decimal combo, and each combo is mapped on its own.
        /// </summary>
        private readonly string commaseparatoritem = UnknownPointFormatSettings.SeparatorString(UnknownPointFormatSettings.DecimalSeparators.Comma);
        private readonly string dotseparatoritem = UnknownPointFormatSettings.SeparatorString(UnknownPointFormatSettings.DecimalSeparators.Dot);
        private readonly string semicolonseparatoritem = UnknownPointFormatSettings.SeparatorString(UnknownPointFormatSettings.ColumnSeparators.Semicolon);
        private readonly string emptyseparatoritem = UnknownPointFormatSettings.SeparatorString(UnknownPointFormatSettings.ColumnSeparators.Empty);
        private readonly string fixedwidthseparatoritem = UnknownPointFormatSettings.SeparatorString(UnknownPointFormatSettings.ColumnSeparators.FixedWidth);
        private readonly string tabseparatoritem = UnknownPointFormatSettings.SeparatorString(UnknownPointFormatSettings.ColumnSeparators.Tab);

        /// <summary>
        /// Builds the controls, wires all ten header combos to one shared handler, and attaches the
        /// worker body. InitControls must still run before the dialog is usable.
        /// </summary>
        public UnknownFormatDialog()
        {
            InitializeComponent();

            Column0Header.SelectedIndexChanged += Header_SelectedIndexChanged;
            Column1Header.SelectedIndexChanged += Header_SelectedIndexChanged;
            Column2Header.SelectedIndexChanged += Header_SelectedIndexChanged;
            Column3Header.SelectedIndexChanged += Header_SelectedIndexChanged;
            Column4Header.SelectedIndexChanged += Header_SelectedIndexChanged;
            Column5Header.SelectedIndexChanged += Header_SelectedIndexChanged;
            Column6Header.SelectedIndexChanged += Header_SelectedIndexChanged;
            Column7Header.SelectedIndexChanged += Header_SelectedIndexChanged;
            Column8Header.SelectedIndexChanged += Header_SelectedIndexChanged;
            Column9Header.SelectedIndexChanged += Header_SelectedIndexChanged;
            ColumnSeparator.SelectedIndexChanged += ColumnSeparator_SelectedIndexChanged;
            DecimalSeparator.SelectedIndexChanged += DecimalSeparator_SelectedIndexChanged;

            BgWorker.DoWork += BgWorker_DoWork;
        }

        /// <summary>
        /// Follows selectedcolumnseparator, not the combo itself. It is true only while the
        /// fixed-width item is the applied separator.
        /// </summary>
        public bool FixedWidth => selectedcolumnseparator == fixedwidthseparatoritem;
        /// <summary>
        /// Cumulative end positions of the fixed columns, not widths. For example, widths 5,10,8
        /// are stored as 5,15,23. The value is null when no widths have been set.
        /// </summary>
        public List<int> FixedIndicies { get; set; }

        /// <summary>
        /// True when there is no name text, no loaded or saved name in Tag, the typed name differs
        /// from that name, or the current settings string differs from the stored baseline. It
        /// controls whether Save is enabled and whether loading a format asks before overwriting.
        /// </summary>
        private bool SaveListChanged =>
             FormatSaveList.Text == null || FormatSaveList.Tag == null || !Utility.StringEqual(FormatSaveList.Text.Trim(), FormatSaveList.Tag.ToString()) ||
            !Utility.StringEqual( GetUnknownFormatSettings().GetSettingsValueString(), lastsettingsstr);

        private string lastsettingsstr; // to detect changed user format

        /// <summary>
        /// Shows the dialog modally and blocks until it closes. settingsstr is replaced only on OK:
        /// with the new string when the format is valid, or with null otherwise. On cancel it is
        /// left unchanged. The return value is true only in the valid OK case.
        /// </summary>
        public static bool Execute(MasterForm master, string filename, bool pointcloud, ref string settingsstr)
        {
            bool okik = false;
            using (UnknownFormatDialog dlg = new UnknownFormatDialog())
            {
                dlg.master = master;
                dlg.fromfilename = filename;
                dlg.pointcloudimport = pointcloud;

                InitControls(dlg, settingsstr);
                DialogResult ds = dlg.ShowDialog(master);

                // The worker is stopped and awaited before the reader is closed, so no pending
                // pass can run against a closed stream.
                dlg.BgWorker.CancelAsync();
                dlg.resetevent.WaitOne();
                if (dlg.streamrdr != null)
                {
                    dlg.streamrdr.Close();
                }

                if (ds == DialogResult.OK)
                {
                    UnknownPointFormatSettings settings = dlg.GetUnknownFormatSettings();
                    // Validity is checked again here, because OK only guarantees that the format
                    // was valid at the last UpdateForm.
                    if(settings.IsValid(out var _))
                    {
                        settingsstr = settings.GetSettingsValueString();
                        okik = true;
                    }
                    else
                    {
                        settingsstr = null;
                        okik = false;
                    }
                }
            }

            return okik;
        }

        /// <summary>
        /// Fills the controls in a fixed order. Items must exist before SetUnknownFormatsSettings
        /// selects them, and columnheaders must be assigned before it is indexed. The file is
        /// loaded and the worker started last.
        /// </summary>
        private static void InitControls(UnknownFormatDialog frm, string settingsstr)
        {
            frm.FromFileName.Text = Utility.EllipsisText(frm.fromfilename, frm.FromFileName.Font, frm.FromFileName.Size);

            frm.Text = frm.pointcloudimport ? "Pistepilvitiedostomuoto" : "Pistetiedostomuoto";

            // Starts with the saved-format list loaded but with no name selected or typed.
            frm.SaveListUpdate(null);

            frm.ColumnSeparator.Enabled = true;
            frm.DecimalSeparator.Enabled = frm.ColumnSeparator.Enabled;

            frm.PointsTable.Scrollable = false;

            // Role items depend on the import kind: N, E and Z always, then number and code for
            // survey points or six colour channels for clouds.
            frm.columnheaders = new TextComboBox[] { frm.Column0Header, frm.Column1Header, frm.Column2Header, frm.Column3Header, frm.Column4Header, frm.Column5Header, frm.Column6Header, frm.Column7Header, frm.Column8Header, frm.Column9Header };
            for (int i = 0; i < frm.columnheaders.Length; ++i)
            {
                TextComboBox cb = frm.columnheaders[i];
                cb.Items.Add(frm.ignoreitem);
                cb.Items.Add(frm.nitem);
                cb.Items.Add(frm.eitem);
                cb.Items.Add(frm.zitem);
                if (!frm.pointcloudimport)
                {
                    cb.Items.Add(frm.numberitem);
                    cb.Items.Add(frm.codeitem);
                }
                else
                {
                    cb.Items.Add(frm.r256item);
                    cb.Items.Add(frm.g256item);
                    cb.Items.Add(frm.b256item);
                    cb.Items.Add(frm.r1item);
                    cb.Items.Add(frm.g1item);
                    cb.Items.Add(frm.b1item);
                }
                cb.Enabled = true;
            }
            // PointsTable columns 1..10 are given the 90-pixel width of the header panel columns,
            // so each preview column lines up under its combo. Column 0 keeps width 0 and stays
            // hidden.
            int w = (int)frm.PointsPanel.ColumnStyles[0].Width;
            for (int i = 1; i <= frm.columnheaders.Length; ++i)
            {
                frm.PointsTable.Columns[i].Width = w;
            }

            // Item order here only sets the display order; mapping to settings goes by text.
            frm.ColumnSeparator.Items.Add(frm.emptyseparatoritem);
            frm.ColumnSeparator.Items.Add(frm.tabseparatoritem);
            frm.ColumnSeparator.Items.Add(frm.commaseparatoritem);
            frm.ColumnSeparator.Items.Add(frm.semicolonseparatoritem);
            frm.ColumnSeparator.Items.Add(frm.fixedwidthseparatoritem);
            frm.DecimalSeparator.Items.Add(frm.dotseparatoritem);
            frm.DecimalSeparator.Items.Add(frm.commaseparatoritem);

            UnknownPointFormatSettings settings = null;
            if(frm.pointcloudimport)
            {
                // If the incoming string cannot be parsed, settings fall back to an object
                // constructed with true, so the dialog always opens with some format.
                if(UnknownCloudPointFormatSettings.TryGetUnknownCloudPointFormatSettings(settingsstr, out UnknownCloudPointFormatSettings ss, out string _))
                {
                    settings = ss;
                }
                else
                {
                    settings = new UnknownCloudPointFormatSettings(true);
                }
            }
            else
            {
                if (UnknownSurveyPointFormatSettings.TryGetUnknownSurveyPointFormatSettings(settingsstr, out UnknownSurveyPointFormatSettings ss, out bool _))
                {
                    settings = ss;
                }
                else
                {
                    settings = new UnknownSurveyPointFormatSettings(true);
                }
            }
            frm.SetUnknownFormatsSettings(settings);

            // Captured before the dialog is shown. The worker uses this size to find the last
            // visible character.
            frm.rawtextsize = frm.FileRawLines.ClientSize;
            frm.FileRawLines.DialogHandle = frm.Handle;
            frm.UpdateForm();
            frm.OpenUnknownFormatStream();

            // The visible text is read again once the dialog shows: before that the text box may
            // have no layout yet, and the preview would show the wrong lines.
            frm.Shown += (sender, e) => frm.Scrolled = true;
            frm.BgWorker.RunWorkerAsync();
        }

        private UnknownPointFormatSettings GetUnknownFormatSettings()
        {
            UnknownPointFormatSettings settings;
            if(pointcloudimport)
            {
                settings = new UnknownCloudPointFormatSettings(false);
            }
            else
            {
                settings = new UnknownSurveyPointFormatSettings(false);
            }

            // Maps the selected text back to the enum. If no text matches, the value the
            // constructor set is kept.
            if ((string)ColumnSeparator.SelectedItem == fixedwidthseparatoritem) { settings.ColumnSeparator = UnknownPointFormatSettings.ColumnSeparators.FixedWidth; }
            else if ((string)ColumnSeparator.SelectedItem == commaseparatoritem) { settings.ColumnSeparator = UnknownPointFormatSettings.ColumnSeparators.Comma; }
            else if ((string)ColumnSeparator.SelectedItem == semicolonseparatoritem) { settings.ColumnSeparator = UnknownPointFormatSettings.ColumnSeparators.Semicolon; }
            else if ((string)ColumnSeparator.SelectedItem == emptyseparatoritem) { settings.ColumnSeparator = UnknownPointFormatSettings.ColumnSeparators.Empty; }
            else if ((string)ColumnSeparator.SelectedItem == tabseparatoritem) { settings.ColumnSeparator = UnknownPointFormatSettings.ColumnSeparators.Tab; }

            if ((string)DecimalSeparator.SelectedItem == commaseparatoritem) { settings.DecimalSeparator = UnknownPointFormatSettings.DecimalSeparators.Comma; }
            else if ((string)DecimalSeparator.SelectedItem == dotseparatoritem) { settings.DecimalSeparator = UnknownPointFormatSettings.DecimalSeparators.Dot; }

            List<int> list = new List<int>();
            // Turns cumulative positions back into widths. For positions 5,15,23 the loop yields
            // 5, 15-5=10 and 23-15=8. When the separator is not fixed width the list stays empty.
            if(FixedWidth && FixedIndicies != null)
            {
                int lastindex = 0;
                foreach (int ix in FixedIndicies)
                {
                    list.Add(ix - lastindex);
                    lastindex = ix;
                }
            }
            settings.FixedWidths = list.ToArray();

            // Role columns are copied as stored, -1 included. Only one subclass's extra columns
            // are set, matching pointcloudimport.
            settings.NColumn = ncolumn;
            settings.EColumn = ecolumn;
            settings.ZColumn = zcolumn;

            if (pointcloudimport)
            {
                ((settings as UnknownCloudPointFormatSettings)).R256Column = r256column;
                ((settings as UnknownCloudPointFormatSettings)).G256Column = g256column;
                ((settings as UnknownCloudPointFormatSettings)).B256Column = b256column;
                ((settings as UnknownCloudPointFormatSettings)).R1Column = r1column;
                ((settings as UnknownCloudPointFormatSettings)).G1Column = g1column;
                ((settings as UnknownCloudPointFormatSettings)).B1Column = b1column;
            }
            else
            {
                ((settings as UnknownSurveyPointFormatSettings)).NumberColumn = numbercolumn;
                ((settings as UnknownSurveyPointFormatSettings)).CodeColumn = codecolumn;
            }

            return settings;
        }
        /// <summary>
        /// Pushes a settings object into the fields and controls. With null, defaults apply: survey
        /// number 0, code 1, N 2, E 3, Z 4; cloud N 0, E 1, Z 2 and R, G, B (0-255) at 3, 4 and 5.
        /// The column separator then defaults to the empty item and the decimal separator to dot.
        /// </summary>
        private void SetUnknownFormatsSettings(UnknownPointFormatSettings settings)
        {
            if (settings != null)
            {
                ncolumn = settings.NColumn;
                ecolumn = settings.EColumn;
                zcolumn = settings.ZColumn;

                if (pointcloudimport)
                {
                    r256column = (settings as UnknownCloudPointFormatSettings).R256Column;
                    g256column = (settings as UnknownCloudPointFormatSettings).G256Column;
                    b256column = (settings as UnknownCloudPointFormatSettings).B256Column;
                    r1column = (settings as UnknownCloudPointFormatSettings).R1Column;
                    g1column = (settings as UnknownCloudPointFormatSettings).G1Column;
                    b1column = (settings as UnknownCloudPointFormatSettings).B1Column;
                }
                else
                {
                    numbercolumn = (settings as UnknownSurveyPointFormatSettings).NumberColumn;
                    codecolumn = (settings as UnknownSurveyPointFormatSettings).CodeColumn;
                }
            }
            else
            {
                numbercolumn = pointcloudimport ? -1 : 0;
                codecolumn = pointcloudimport ? -1 : 1;
                ncolumn = pointcloudimport ? 0 : 2;
                ecolumn = pointcloudimport ? 1 : 3;
                zcolumn = pointcloudimport ? 2 : 4;

                r256column = pointcloudimport ? 3 : -1;
                g256column = pointcloudimport ? 4 : -1;
                b256column = pointcloudimport ? 5 : -1;
                r1column = pointcloudimport ?  -1 : -1;
                g1column = pointcloudimport ?  -1 : -1;
                b1column = pointcloudimport ?  -1 : -1;
            }

            // The guard stays up while all combos are first reset to ignore and then set from the
            // fields. Without it, each assignment would run the role-swapping handler.
            headerselectionchangestarted = true;
            foreach(TextComboBox tcb in columnheaders)
            {
                tcb.SelectedItem = ignoreitem;
            }
            if(ncolumn != -1)
            {
                columnheaders[ncolumn].SelectedItem = nitem;
            }
            if (ecolumn != -1)
            {
                columnheaders[ecolumn].SelectedItem = eitem;
            }
            if (zcolumn != -1)
            {
                columnheaders[zcolumn].SelectedItem = zitem;
            }
            if (numbercolumn != -1)
            {
                columnheaders[numbercolumn].SelectedItem = numberitem;
            }
            if (codecolumn != -1)
            {
                columnheaders[codecolumn].SelectedItem = codeitem;
            }
            if (r256column != -1)
            {
                columnheaders[r256column].SelectedItem = r256item;
            }
            if (g256column != -1)
            {
                columnheaders[g256column].SelectedItem = g256item;
            }
            if (b256column != -1)
            {
                columnheaders[b256column].SelectedItem = b256item;
            }
            if (r1column != -1)
            {
                columnheaders[r1column].SelectedItem = r1item;
            }
            if (g1column != -1)
            {
                columnheaders[g1column].SelectedItem = g1item;
            }
            if (b1column != -1)
            {
                columnheaders[b1column].SelectedItem = b1item;
            }
            headerselectionchangestarted = false;

            string sep = emptyseparatoritem;
            if (settings != null)
            {
                if (settings.ColumnSeparator == UnknownPointFormatSettings.ColumnSeparators.FixedWidth) { sep = fixedwidthseparatoritem; }
                else if (settings.ColumnSeparator == UnknownPointFormatSettings.ColumnSeparators.Comma) { sep = commaseparatoritem; }
                else if (settings.ColumnSeparator == UnknownPointFormatSettings.ColumnSeparators.Semicolon) { sep = semicolonseparatoritem; }
                else if (settings.ColumnSeparator == UnknownPointFormatSettings.ColumnSeparators.Empty) { sep = emptyseparatoritem; }
                else if (settings.ColumnSeparator == UnknownPointFormatSettings.ColumnSeparators.Tab) { sep = tabseparatoritem; }
            }
            // selectedcolumnseparator is set directly because the change handler may not fire when
            // the item is already selected, and FixedWidth reads this field.
            ColumnSeparator.SelectedItem = sep;
            selectedcolumnseparator = (string)ColumnSeparator.SelectedItem;
            UpdateSeparatorState();

            sep = dotseparatoritem;
            if (settings != null)
            {
                if (settings.DecimalSeparator == UnknownPointFormatSettings.DecimalSeparators.Dot) { sep = dotseparatoritem; }
                else if (settings.DecimalSeparator == UnknownPointFormatSettings.DecimalSeparators.Comma) { sep = commaseparatoritem; }
            }
            DecimalSeparator.SelectedItem = sep;
            selecteddecimalseparator = (string)DecimalSeparator.SelectedItem;

            FixedIndicies = null;
            // Widths are summed into positions and joined with commas. For example, 5,10,8 gives
            // positions 5,15,23 and the text "5,10,8".
            if (FixedWidth && settings != null && settings.FixedWidths != null)
            {
                FixedIndicies = new List<int>();
                string newwidthstext = "";
                int fixceindex = 0;
                bool firstindex = true;
                foreach(int cw in settings.FixedWidths)
                {
                    fixceindex += cw;
                    FixedIndicies.Add(fixceindex);
                    if (!firstindex) { newwidthstext += ","; }
                    newwidthstext += cw.ToString();
                    firstindex = false;
                }
                ColumnWidths.Text = newwidthstext;
            }
            else
            {
                ColumnWidths.Text = "";
            }
            // Tag holds the last accepted widths text. Escape restores it, and Value_Validating
            // compares against it to decide whether anything changed.
            ColumnWidths.Tag = ColumnWidths.Text;
            // Validates the new text as if the user had entered it, which rebuilds FixedIndicies
            // and refreshes the form state.
            Value_Validating(ColumnWidths, new CancelEventArgs(false));

            settingschanged = true;
        }

        /// <summary>
        /// Runs on the UI thread from the worker pass. It parses txt with the current settings into
        /// twelve preview rows and colours each cell by its role and by whether its value parsed.
        /// </summary>
        public void UpdatePointsTable(string txt)
        {
            UnknownPointFormatSettings settings = GetUnknownFormatSettings();
            Color blackfore = SystemColors.ControlText;
            Color grayfore = SystemColors.GrayText;
            Color red = Color.Red;
            Color back = Color.White;
            // The darker grey marks cells of lines whose coordinates failed; the lighter grey
            // marks unused columns on lines that parsed.
            Color lightyellowback = Color.FromArgb(255, 247, 247, 247);
            Color yellowback = Color.FromArgb(255, 239, 239, 239);

            bool settingsok = settings.IsValid(out bool[] columnuseds);

            PointsTable.BeginUpdate();

            // The preview always shows exactly twelve rows; their ListView items are created once
            // and reused.
            int rows = 12;

            if (PointsTable.Items.Count < 1)
            {
                string[] rowpresentation = new string[this.columnheaders.Length + 1];
                for (int i = 0; i < this.columnheaders.Length; ++i)
                {
                    rowpresentation[i + 1] = "";
                }
                for (int r = 0; r < rows; ++r)
                {
                    ListViewItem lvi = new ListViewItem(rowpresentation);
                    PointsTable.Items.Add(lvi);
                    // Needed so that the per-cell colours set below take effect instead of the
                    // item's colours.
                    lvi.UseItemStyleForSubItems = false;
                }
            }
            List<UnknownPointFormatSettings.LineValues> lv = settings.TextToSeparatedValues(txt, rows);
            for (int r = 0; r < rows; ++r)
            {
                ListViewItem lvi = PointsTable.Items[r];
                UnknownPointFormatSettings.LineValues linevalues = lv[r];
                // A line is flagged as a whole when N or E did not parse, or when Z did not parse.
                // For survey points Z counts only when a Z column is assigned; clouds always
                // require Z.
                bool wholeline = (pointcloudimport && (!linevalues.Nok || !linevalues.Eok || !linevalues.Zok)) || (!pointcloudimport && (!linevalues.Nok || !linevalues.Eok || (zcolumn >= 0 && !linevalues.Zok)));
                // Raw cell texts are shown only up to the number of columns the format uses or the
                // line has, whichever is smaller.
                int len = linevalues.Line == null ? 0 : Math.Min(columnuseds.Length, linevalues.Line.Length);
                for (int column = 0; column < this.columnheaders.Length; ++column)
                {
                    ListViewItem.ListViewSubItem lvisi = lvi.SubItems[column + 1];
                    lvisi.Text = column < len ? linevalues.Line[column] : "";

                    if (column < columnuseds.Length)
                    {
                        // Unused columns keep their raw text but are greyed.
                        if (!columnuseds[column])
                        {
                            lvisi.BackColor = wholeline ? yellowback : lightyellowback;
                            lvisi.ForeColor = grayfore;
                        }
                        else if (column == ncolumn)
                        {
                            // Parsed coordinates replace the raw text, formatted with invariant
                            // culture. With PrecisionM 3 the format is "0.000", so 12.3456 shows
                            // as "12.346". Cells that fail stay raw and turn red.
                            if (linevalues.Nok)
                                lvisi.Text = linevalues.N.ToString("0." + new string('0', (int)master.Settings.PrecisionM), CultureInfo.InvariantCulture);
                            lvisi.BackColor = wholeline ? yellowback : back;
                            lvisi.ForeColor = linevalues.Nok ? blackfore : red;
                        }
                        else if (column == ecolumn)
                        {
                            if (linevalues.Eok)
                                lvisi.Text = linevalues.E.ToString("0." + new string('0', (int)master.Settings.PrecisionM), CultureInfo.InvariantCulture);
                            lvisi.BackColor = wholeline ? yellowback : back;
                            lvisi.ForeColor = linevalues.Eok ? blackfore : red;
                        }
                        else if (column == zcolumn)
                        {
                            if (linevalues.Zok)
                                lvisi.Text = linevalues.Z.ToString("0." + new string('0', (int)master.Settings.PrecisionM), CultureInfo.InvariantCulture);
                            lvisi.BackColor = wholeline ? yellowback : back;
                            lvisi.ForeColor = linevalues.Zok ? blackfore : red;
                        }
                        else if (column == numbercolumn)
                        {
                            // Number and code cells show the values TextToSeparatedValues
                            // extracted, not the raw split text.
                            lvisi.Text = linevalues.Number;
                            lvisi.BackColor = wholeline ? yellowback : back;
                            lvisi.ForeColor = blackfore;
                        }
                        else if (column == codecolumn)
                        {
                            lvisi.Text = linevalues.Code;
                            lvisi.BackColor = wholeline ? yellowback : back;
                            lvisi.ForeColor = blackfore;
                        }
                    }
                    else
                    {
                        // Columns beyond those the format uses are greyed the same way as unused
                        // ones.
                        lvisi.BackColor = wholeline ? yellowback : lightyellowback;
                        lvisi.ForeColor = grayfore;
                    }
                }
            }
            PointsTable.EndUpdate();
        }

        /// <summary>
        /// Runs the width check on whatever control has focus. Only ColumnWidths can cancel, so the
        /// result is false only while its text is invalid. Actions that read the format call this
        /// first.
        /// </summary>
        private bool CheckValidation()
        {
            if (this.ActiveControl != null)
            {
                CancelEventArgs c = new CancelEventArgs();
                Value_Validating(this.ActiveControl, c);
                return !c.Cancel;
            }
            return true;
        }

        /// <summary>
        /// Marks Return and Escape as input keys, so the widths box gets them in KeyDown instead of
        /// the form's AcceptButton and CancelButton closing the dialog.
        /// </summary>
        private void Value_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if ((e.KeyCode == Keys.Return) || (e.KeyCode == Keys.Escape))
            {
                e.IsInputKey = true;
            }
        }
        /// <summary>
        /// Return applies the typed widths; Escape puts back the last accepted text from Tag and
        /// re-applies it. Both suppress the key so nothing else reacts.
        /// </summary>
        private void Value_KeyDown(object sender, KeyEventArgs e)
        {
            TextBox txtBox = (sender as TextBox);
            switch (e.KeyCode)
            {
                case Keys.Return:
                    Value_Validating(sender, new CancelEventArgs(false));
                    e.SuppressKeyPress = true;
                    break;
                case Keys.Escape:
                    txtBox.Text = txtBox.Tag as string;
                    e.SuppressKeyPress = true;
                    Value_Validating(sender, new CancelEventArgs());
                    break;
            }
        }

        /// <summary>
        /// Runs from the Validating event and is also called directly. Only ColumnWidths or a null
        /// sender can cancel. A valid widths text is normalised, for example " 5, 10" becomes
        /// "5,10", and FixedIndicies is rebuilt as running sums. settingschanged rises only when
        /// the text differs from Tag. On cancel the text is selected and a beep sounds.
        /// </summary>
        private void Value_Validating(object sender, CancelEventArgs e)
        {
            Control txt = sender as Control;
            bool indiciesok = ColumnWidthsValid(out string widthstext, out List<int> indicies);
            if (sender == null || sender == ColumnWidths)
            {
                // An earlier Cancel is kept; this only adds a cancel for invalid widths.
                e.Cancel = e.Cancel || !indiciesok;
            }

            if (indiciesok && sender == ColumnWidths)
            {
                ColumnWidths.Text = widthstext;
                var widthstextsame = Utility.StringEqual((string)ColumnWidths.Tag, ColumnWidths.Text);
                ColumnWidths.Tag = ColumnWidths.Text;
                FixedIndicies = new List<int>();
                int ix = 0;
                foreach(int index in indicies)
                {
                    ix += index;
                    FixedIndicies.Add(ix);
                }
                if (!widthstextsame) { settingschanged = true; }
            }

            if (e.Cancel && sender != null)
            {
                TextBox t = txt as TextBox;
                t.SelectAll();
                Utility.Beep();
            }

            // The raw view and the enabled state are refreshed for every sender, since the widths
            // and the name both affect them.
            FileRawLines.Invalidate();
            UpdateForm();
        }

        /// <summary>
        /// Empty or whitespace text is valid and gives no widths. Otherwise every comma-separated
        /// part must parse as an integer above zero ("5,0" and "5,x" fail), and there may be at
        /// most ten parts.
        /// </summary>
        private bool ColumnWidthsValid(out string modifiedtext, out List<int> widthslist)
        {
            bool ok = true;
            modifiedtext = "";
            widthslist = new List<int>();

            if (!string.IsNullOrWhiteSpace(ColumnWidths.Text))
            {
                string[] splittedlist = ColumnWidths.Text.Split(',');
                bool first = true;
                foreach (string widthstring in splittedlist)
                {
                    ok = int.TryParse(widthstring, out int width) && width > 0;
                    if (!ok) { break; }
                    widthslist.Add(width);
                    if (first) { first = false; } else { modifiedtext += ","; }
                    modifiedtext += width.ToString();
                }
            }
            ok = ok && widthslist.Count <= columnheaders.Length;

            return ok;
        }

        /// <summary>
        /// Recomputes which controls are enabled. In pick mode everything except the pick button is
        /// locked, so the user can still leave that mode.
        /// </summary>
        private void UpdateForm()
        {
            FormatSaveList.Enabled = !columnwidthpick;
            FormatDelete.Enabled = !columnwidthpick;
            FormatImport.Enabled = !columnwidthpick;
            FormatExport.Enabled = !columnwidthpick;

            ColumnSeparator.Enabled = !columnwidthpick;
            DecimalSeparator.Enabled = !columnwidthpick;
            ColumnWidths.Enabled = FixedWidth && !columnwidthpick;
            ColumnWidthsPick.Enabled = FixedWidth;

            UnknownPointFormatSettings settings = GetUnknownFormatSettings();
            bool formatok = settings.IsValid(out bool[] columnuseds);

            // Header combos past the columns the current format uses are disabled, so only columns
            // that can hold a value take a role.
            int columnsvisibles = columnuseds.Length;

            bool enablecolumns = !columnwidthpick;
            if (columnheaders != null)
            {
                for (int column = 0; column < columnheaders.Length; ++column)
                {
                    columnheaders[column].Enabled = enablecolumns && column < columnsvisibles;
                }
            }

            bool enablewidgetsbelow = !columnwidthpick && formatok;
            // Save also needs a valid format name and a difference from the loaded or saved state.
            FormatSave.Enabled = enablewidgetsbelow && PointData.UserFormatNameValid(FormatSaveList.Text) && SaveListChanged;
            OKButton.Enabled = enablewidgetsbelow;
        }

        /// <summary>
        /// Reloads the saved format names. With a value, that text is put back in the box; with
        /// null, both the selection and the text are cleared.
        /// </summary>
        private void SaveListUpdate(string value)
        {
            FormatSaveList.BeginUpdate();
            FormatSaveList.Items.Clear();
            PointData.ReadUserFormats(out List<string> names, out string defaultname);
            FormatSaveList.Items.AddRange(names.ToArray());
            if (value != null)
            {
                FormatSaveList.Text = value;
            }
            else
            {
                FormatSaveList.SelectedIndex = -1;
                FormatSaveList.Text = "";
            }
            FormatSaveList.EndUpdate();
        }

        /// <summary>
        /// Loads the chosen saved format. If the current state differs from the loaded one, the
        /// user is asked first. On success the format is applied, and Tag and lastsettingsstr are
        /// reset so SaveListChanged reads false. The final validation pass refreshes the raw view
        /// and the buttons.
        /// </summary>
        private void SaveListSelect(object sender, EventArgs e)
        {
            if (!CheckValidation()) { return; }
            string name = FormatSaveList.SelectedItem.ToString();
            if (!Utility.StringEmpty(name))
            {
                // The settings section name depends on pointcloudimport, and the same choice is
                // made in Save, Delete, Import and Export.
                string text = Utility.SettingRead(pointcloudimport ? "Pistepilvimuoto" : "Mittapistemuoto", name, null);
                bool ok = !Utility.StringEmpty(name);
                bool invalidformat = true;

                UnknownPointFormatSettings settings = null;
                if (ok)
                {
                    if (pointcloudimport)
                    {
                        if (UnknownCloudPointFormatSettings.TryGetUnknownCloudPointFormatSettings(text, out UnknownCloudPointFormatSettings ss, out string _))
                        {
                            settings = ss;
                        }
                    }
                    else
                    {
                        if (UnknownSurveyPointFormatSettings.TryGetUnknownSurveyPointFormatSettings(text, out UnknownSurveyPointFormatSettings ss, out bool _))
                        {
                            settings = ss;
                        }
                    }
                    ok = settings != null;
                    invalidformat = ok;
                }

                if (ok && SaveListChanged)
                {
                    ok = MessageBox.Show(master, "Ylikirjoitetaanko nykyiset?", "Avaus", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
                }
                if (ok)
                {
                    SetUnknownFormatsSettings(settings);
                    FormatSaveList.Tag = name;
                    lastsettingsstr = GetUnknownFormatSettings().GetSettingsValueString();
                    // A null sender cannot cancel here, but it still triggers the refresh steps at
                    // the end of Value_Validating.
                    Value_Validating(null, new CancelEventArgs());
                }
                else
                {
                    Utility.Beep();
                    if (!invalidformat)
                    {
                        MessageBox.Show(master, "Pistemuoto ei luettavissa.", "Poista", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
            }
            UpdateForm();
        }
        /// <summary>
        /// Typing a name re-runs validation only for its final UpdateForm, which re-enables or
        /// disables Save.
        /// </summary>
        private void SaveList_TextUpdate(object sender, EventArgs e)
        {
            Value_Validating(sender, new CancelEventArgs());
        }

        /// <summary>
        /// After confirmation, writes the current settings string under the typed name and makes it
        /// the new baseline. If the user declines, or the name is empty, the name box is cleared.
        /// </summary>
        private void Save_Click(object sender, EventArgs e)
        {
            if (!CheckValidation()) { return; }
            string name = FormatSaveList.Text;
            if (!Utility.StringEmpty(name) && MessageBox.Show(master, "Tallenna nimellä " + name + "?", "Tallenna", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                string settings = GetUnknownFormatSettings().GetSettingsValueString();
                Utility.SettingWrite(pointcloudimport ? "Pistepilvimuoto" : "Mittapistemuoto", name, settings);
                FormatSaveList.Tag = name;
                lastsettingsstr = settings;
                // The list is reloaded so a new name appears, and the typed name stays in the box.
                SaveListUpdate(name);
            }
            else
            {
                SaveListUpdate(null);
            }
        }

        /// <summary>
        /// Deletes the selected name, or the typed text when nothing is selected. The stored value
        /// must exist, be confirmed, and split into more than one comma-separated part; otherwise a
        /// message is shown instead.
        /// </summary>
        private void Delete_Click(object sender, EventArgs e)
        {
            if (!CheckValidation()) { return; }
            string name = (FormatSaveList.SelectedItem == null) ? FormatSaveList.Text : FormatSaveList.SelectedItem.ToString();

            if (!Utility.StringEmpty(name))
            {
                string text = Utility.SettingRead(pointcloudimport ? "Pistepilvimuoto" : "Mittapistemuoto", name, null);
                bool ok = !Utility.StringEmpty(text);
                if (ok)
                {
                    ok = MessageBox.Show(master, "Poistetaanko " + name + " ?", "Poisto", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
                }

                if (ok)
                {
                    string[] a = text.Split(',');
                    ok = a.Length > 1;
                }

                if (ok)
                {
                    // Writes null under the name and then clears the list selection and text.
                    Utility.SettingWrite(pointcloudimport ? "Pistepilvimuoto" : "Mittapistemuoto", name, null);
                    SaveListUpdate(null);
                }
                else
                {
                    Utility.Beep();
                    MessageBox.Show(master, "Ei tallennettua pistemuotoa.", "Poista", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else
            {
                MessageBox.Show(master, "Ei tallennettua pistemuotoa.", "Poista", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Copies every key of the format section from the chosen ini file into the application
        /// settings and reports how many were copied. The progress wait state is on while it runs.
        /// </summary>
        private void Import_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "Asetustiedosto|*.ini";
            openFileDialog.FilterIndex = 1;
            openFileDialog.Title = "Tuo";

            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                master.Progress.Wait(true);
                int counter = 0;
                string[] sa = null;
                char[] chars = new char[2048];
                // With a null key name, GetPrivateProfileString returns all key names of the
                // section, each ending in a NUL character, in a buffer of 2048 characters.
                int ret = NativeMethods.GetPrivateProfileString(pointcloudimport ? "Pistepilvimuoto" : "Mittapistemuoto", null, "", chars, 2048, openFileDialog.FileName);
                string s = new string(chars, 0, ret);
                if (!Utility.StringEmpty(s))
                {
                    // Splitting on NUL gives the key names plus empty entries from the
                    // terminators, which the loop skips.
                    sa = s.Split((char)(0));
                }
                if (sa != null)
                {
                    foreach (string s2 in sa)
                    {
                        if (!Utility.StringEmpty(s2))
                        {
                            // A fresh buffer is used for each value; ret gives how many characters
                            // are valid.
                            chars = new char[2048];
                            ret = NativeMethods.GetPrivateProfileString(pointcloudimport ? "Pistepilvimuoto" : "Mittapistemuoto", s2, "", chars, 2048, openFileDialog.FileName);
                            s = new string(chars, 0, ret);
                            Utility.SettingWrite(pointcloudimport ? "Pistepilvimuoto" : "Mittapistemuoto", s2, s);
                            ++counter;
                        }
                    }
                }
                MessageBox.Show(master, "Tuotu " + counter.ToString() + (pointcloudimport ? " pistepilvien tiedostomuotoa." : " mittapisteiden tiedostomuotoa"), "Tuo", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                master.Progress.Percent(0);
                master.Progress.Wait(false);
            }
            openFileDialog.Dispose();
            SaveListUpdate(null);
        }
        /// <summary>
        /// Writes every key of the format section from the application settings into the chosen ini
        /// file with WritePrivateProfileString, then reports the count.
        /// </summary>
        private void Export_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "Asetustiedosto|*.ini";
            saveFileDialog.FilterIndex = 1;
            saveFileDialog.Title = "Vie";

            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                int counter = 0;
                master.Progress.Wait(true);
                // The result is split on NUL below and each piece is treated as a key name.
                string sections = Utility.SettingRead(pointcloudimport ? "Pistepilvimuoto" : "Mittapistemuoto", null, null);
                if (!Utility.StringEmpty(sections))
                {
                    string[] sa = sections.Split((char)(0));
                    foreach (string key in sa)
                    {
                        if (!Utility.StringEmpty(key))
                        {
                            string value = Utility.SettingRead(pointcloudimport ? "Pistepilvimuoto" : "Mittapistemuoto", key, null);
                            NativeMethods.WritePrivateProfileString(pointcloudimport ? "Pistepilvimuoto" : "Mittapistemuoto", key, value, saveFileDialog.FileName);
                            ++counter;
                        }
                    }
                }
                bool ok = true;
                master.Progress.Percent(0);
                if (ok)
                {
                    MessageBox.Show(master, "Viety " + counter.ToString() + (pointcloudimport ? " pistepilvien tiedostomuotoa" : " mittapisteiden tiedostomuotoa"), "Vie", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    MessageBox.Show(master, "Tiedostoa " + saveFileDialog.FileName + " ei voi tallentaa.", "Vie", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                master.Progress.Wait(false);
            }
            saveFileDialog.Dispose();
        }

        /// <summary>
        /// Reopens fromfilename and loads it as plain text into FileRawLines. If opening fails,
        /// streamrdr stays null and the view keeps its earlier contents. The wait cursor and
        /// progress wait cover the load.
        /// </summary>
        private void OpenUnknownFormatStream()
        {
            master.Progress.Wait(true);
            Cursor = Cursors.WaitCursor;

            // Any previous reader is closed first, so only one handle on the file is kept.
            if (streamrdr != null)
                streamrdr.Close();

            streamrdr = null;

            try
            {
                streamrdr = new StreamReader(fromfilename);
            }
            catch
            {
            }

            if (streamrdr != null)
            {
                FileRawLines.LoadFile(streamrdr.BaseStream, RichTextBoxStreamType.PlainText);
                FileRawLines.Update();
            }

            Cursor = Cursors.Default;

            master.Progress.Wait(false);
            // The preview must be rebuilt against the newly loaded text.
            settingschanged = true;
        }

        /// <summary>
        /// The width label, box and pick button are enabled only for fixed width. Invalidate
        /// redraws the raw view, whose drawing may depend on the separator.
        /// </summary>
        private void UpdateSeparatorState()
        {
            ColumnWidthsLabel.Enabled = FixedWidth;
            ColumnWidths.Enabled = FixedWidth;
            ColumnWidthsPick.Enabled = FixedWidth;
            FileRawLines.Invalidate();
        }

        /// <summary>
        /// Applies one role change and keeps every role on at most one column. First the role this
        /// column held is cleared. Then the new role moves here, taking it from whatever column had
        /// it. For example, with E on column 3 and N on column 2, choosing N on column 3 makes
        /// ncolumn 3 and ecolumn -1, and column 2 resets to ignore.
        /// </summary>
        private void Header_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Returns at once while code is setting items, so redrawing the combos below does not
            // re-enter.
            if (headerselectionchangestarted) { return; }
            headerselectionchangestarted = true;

            TextComboBox tcb = sender as TextComboBox;

            string tcbtext = (string)tcb.SelectedItem;

            // The index is found by reference identity of the combo.
            int tcbindex = -1;
            for(int ix =0; ix < columnheaders.Length; ++ix)
            {
                if((object)columnheaders[ix] == (object)tcb) { tcbindex = ix;break; }
            }

            // Only the first matching role is cleared; at most one can match while roles stay
            // unique.
            if (tcbindex == numbercolumn) { numbercolumn = -1; }
            else if (tcbindex == codecolumn) { codecolumn = -1; }
            else if (tcbindex == ncolumn) { ncolumn = -1; }
            else if (tcbindex == ecolumn) { ecolumn = -1; }
            else if (tcbindex == zcolumn) { zcolumn = -1; }
            else if (tcbindex == r256column) { r256column = -1; }
            else if (tcbindex == g256column) { g256column = -1; }
            else if (tcbindex == b256column) { b256column = -1; }
            else if (tcbindex == r1column) { r1column = -1; }
            else if (tcbindex == g1column) { g1column = -1; }
            else if (tcbindex == b1column) { b1column = -1; }

            // Picking any 0-255 channel drops all 0-1 channels, and the reverse, so a cloud format
            // never mixes the two scales.
            if (tcbtext == numberitem) { numbercolumn = tcbindex; }
            else if (tcbtext == codeitem) { codecolumn = tcbindex; }
            else if (tcbtext == nitem) { ncolumn = tcbindex; }
            else if (tcbtext == eitem) { ecolumn = tcbindex; }
            else if (tcbtext == zitem) { zcolumn = tcbindex; }
            else if (tcbtext == r256item) { r256column = tcbindex; r1column = -1; g1column = -1; b1column = -1; }
            else if (tcbtext == g256item) { g256column = tcbindex; r1column = -1; g1column = -1; b1column = -1; }
            else if (tcbtext == b256item) { b256column = tcbindex; r1column = -1; g1column = -1; b1column = -1; }
            else if (tcbtext == r1item) { r1column = tcbindex; r256column = -1; g256column = -1; b256column = -1; }
            else if (tcbtext == g1item) { g1column = tcbindex; r256column = -1; g256column = -1; b256column = -1; }
            else if (tcbtext == b1item) { b1column = tcbindex; r256column = -1; g256column = -1; b256column = -1; }

            // Every combo is redrawn from the fields, which shows the role that moved away from
            // another column.
            for (int column = 0; column < this.columnheaders.Length; ++column)
            {
                columnheaders[column].SelectedItem = ignoreitem;
            }
            if(numbercolumn != -1)
            {
                columnheaders[numbercolumn].SelectedItem = numberitem;
            }
            if (codecolumn != -1)
            {
                columnheaders[codecolumn].SelectedItem = codeitem;
            }
            if (ncolumn != -1)
            {
                columnheaders[ncolumn].SelectedItem = nitem;
            }
            if (ecolumn != -1)
            {
                columnheaders[ecolumn].SelectedItem = eitem;
            }
            if (zcolumn != -1)
            {
                columnheaders[zcolumn].SelectedItem = zitem;
            }
            if (r256column != -1)
            {
                columnheaders[r256column].SelectedItem = r256item;
            }
            if (g256column != -1)
            {
                columnheaders[g256column].SelectedItem = g256item;
            }
            if (b256column != -1)
            {
                columnheaders[b256column].SelectedItem = b256item;
            }
            if (r1column != -1)
            {
                columnheaders[r1column].SelectedItem = r1item;
            }
            if (g1column != -1)
            {
                columnheaders[g1column].SelectedItem = g1item;
            }
            if (b1column != -1)
            {
                columnheaders[b1column].SelectedItem = b1item;
            }
            headerselectionchangestarted = false;
            settingschanged = true;
        }
        /// <summary>
        /// Reacts only when the chosen separator really changes. It then updates the width controls
        /// and asks the worker to refresh.
        /// </summary>
        private void ColumnSeparator_SelectedIndexChanged(object sender, EventArgs e)
        {
            TextComboBox tcb = sender as TextComboBox;
            if(tcb != null)
            {
                string s = (string)tcb.SelectedItem;
                if(s != selectedcolumnseparator)
                {
                    selectedcolumnseparator = s;
                    UpdateSeparatorState();
                    settingschanged = true;
                }
            }
        }
        /// <summary>
        /// Same as the column separator handler, without the width controls.
        /// </summary>
        private void DecimalSeparator_SelectedIndexChanged(object sender, EventArgs e)
        {
            TextComboBox tcb = sender as TextComboBox;
            if (tcb != null)
            {
                string s = (string)tcb.SelectedItem;
                if (s != selecteddecimalseparator)
                {
                    selecteddecimalseparator = s;
                    settingschanged = true;
                }
            }
        }

        /// <summary>
        /// Toggles pick mode. It is also called with null arguments from a right click in the raw
        /// view to leave that mode. The MouseDown handler is attached only while picking.
        /// </summary>
        private void ColumnWidthsPick_Click(object sender, EventArgs e)
        {
            columnwidthpick = !columnwidthpick;
            ColumnWidthsPick.Checked = columnwidthpick;
            UpdateForm();
            if (columnwidthpick)
            {
                FileRawLines.MouseDown += FileRawLines_MouseDown;
            }
            else
            {
                FileRawLines.MouseDown -= FileRawLines_MouseDown;
            }
        }

        /// <summary>
        /// A left single click turns the x position into a boundary index; a right single click
        /// ends pick mode.
        /// </summary>
        private void FileRawLines_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Clicks == 1 && e.Button == MouseButtons.Left)
            {
                int mx = e.X;
                int fw = FileRawLines.W1;
                int tw = FileRawLines.W;
                int h = fw / 2;

                // With h half of W1: x below h gives 0, x below W1 gives 1, otherwise 2 plus (x -
                // W1) / W in integer division. With W1 = 10 and W = 8: x = 4 gives 0, x = 7 gives
                // 1, x = 30 gives 2 + 20 / 8 = 4.
                int index = mx < h ? 0 : (mx < fw ? 1 : 2 + (mx - fw) / tw);

                AddNewFixedIndex(index);
                settingschanged = true;
            }
            else if (e.Clicks == 1 && e.Button == MouseButtons.Right)
            {
                ColumnWidthsPick_Click(null, null);
            }
        }

        /// <summary>
        /// Index 0 clears all boundaries. Any other index first drops every stored boundary at or
        /// past it and is then appended if fewer than ten remain, so the list stays ascending. For
        /// example, [5,15,23] and index 12 give [5,12]. The widths text is rebuilt from the
        /// positions.
        /// </summary>
        private void AddNewFixedIndex(int index)
        {
            if(FixedIndicies == null)
            {
                FixedIndicies = new List<int>();
            }
            if(index == 0)
            {
                FixedIndicies.Clear();
            }
            else
            {
                if(FixedIndicies.Count > 0)
                {
                    // Removal starts from the end and stops at the first smaller position, because
                    // the list is ascending.
                    for(int ix = FixedIndicies.Count - 1; ix >= 0; --ix) {
                        if (FixedIndicies[ix] < index) { break; }
                        FixedIndicies.RemoveAt(ix);
                    }
                    
                }
                if(FixedIndicies.Count < columnheaders.Length)
                {
                    FixedIndicies.Add(index);
                }
            }
            string columnwidthstext = "";
            int lastindex = FixedIndicies.Count - 1;
            for (int ix = 0; ix < FixedIndicies.Count; ++ix)
            {
                int l = ix == 0 ? FixedIndicies[0] : FixedIndicies[ix] - FixedIndicies[ix - 1];
                // Widths are differences of successive positions. [5,12] gives "5,7 ", with a
                // space after the last width instead of a comma.
                columnwidthstext += l.ToString() + (ix == lastindex ? " " : ",");
            }
            ColumnWidths.Text = columnwidthstext;
            FileRawLines.Invalidate();
        }

        /// <summary>
        /// Closes with OK only when the widths text passes validation; otherwise the dialog stays
        /// open with the text selected.
        /// </summary>
        private void OKButton_Click(object sender, EventArgs e)
        {
            if (!CheckValidation()) { return; }
            this.DialogResult = DialogResult.OK;
            Close();
        }

        #region BGWorker

        /// <summary>
        /// Worker loop that runs until cancelled. When settingschanged or Scrolled is up, it
        /// snapshots and clears the flag and schedules one pass on the UI thread; otherwise it
        /// sleeps 50 ms. Any error in a pass ends the loop with Cancel. resetevent is set after
        /// every exit so Execute can go on.
        /// </summary>
        private void BgWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            int index = 0;
            // index and limit are the character range the preview was last built from. Starting
            // values only matter until the first read of the visible range.
            int limit = 100;
            string s = "";
            while (true)
            {
                if (worker.CancellationPending)
                {
                    e.Cancel = true;
                    break;
                }

                if (settingschanged || Scrolled)
                {
                    try
                    {
                        // These locals shadow the fields and hold the flags as they were when the
                        // pass was scheduled; this.settingschanged inside the delegate is the live
                        // field.
                        bool settingschanged = this.settingschanged;
                        bool scrolled = this.Scrolled;
                        // Cleared before the pass, so a change made while the pass runs raises the
                        // flag again and is picked up next round.
                        this.settingschanged = false;
                        int newindex = index;
                        int newend = limit;

                        // The controls are read and updated on the UI thread; the wait for that
                        // pass ends early when cancellation is requested.
                        Exception uierror = null;
                        IAsyncResult ar = BeginInvoke((MethodInvoker)delegate
                        {
                            try
                            {
                                // The visible range runs from the character at the top-left corner
                                // to the one at the bottom-right corner of the captured client
                                // size.
                                if (Scrolled)
                                {
                                    newindex = FileRawLines.GetCharIndexFromPosition(new System.Drawing.Point(0, 0));
                                    newend = FileRawLines.GetCharIndexFromPosition(new System.Drawing.Point(rawtextsize.Width, rawtextsize.Height));
                                    Scrolled = false;
                                }
                                bool rangechanged = newindex != index || newend != limit;

                                // The pass is skipped if a newer change or scroll arrived
                                // meanwhile; the next loop handles the latest state.
                                if (!this.settingschanged && !Scrolled)
                                {
                                    if (rangechanged)
                                    {
                                        // The visible text is taken through the selection, and the
                                        // caret is then collapsed back to the range start.
                                        FileRawLines.Select(newindex, newend - newindex);
                                        string gettedrawtext = FileRawLines.SelectedText;
                                        FileRawLines.Select(newindex, 0);
                                        s = gettedrawtext;
                                    }
                                    if (!this.settingschanged && !Scrolled)
                                    {
                                        // The table is rebuilt on a settings change, or after a
                                        // scroll that moved the range. index and limit advance
                                        // only when the table really shows that range.
                                        if (settingschanged || (scrolled && rangechanged))
                                        {
                                            UpdatePointsTable(s);
                                            index = newindex;
                                            limit = newend;
                                        }
                                        if (settingschanged)
                                        {
                                            UpdateForm();
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                uierror = ex;
                            }
                        });
                        // Polls every 10 ms rather than blocking on the result.
                        while (!ar.IsCompleted && !worker.CancellationPending)
                        {
                            System.Threading.Thread.Sleep(10);
                        }
                        // A failure inside the UI pass is carried back here and rethrown, so the
                        // catch below stops the worker.
                        if (uierror != null) { throw uierror; }
                    }
                    catch
                    {
                        e.Cancel = true;
                        break;
                    }
                }
                else
                {
                    System.Threading.Thread.Sleep(50);
                }

            }
            // Reached on every exit path, because both cancellation and errors leave the loop with
            // break.
            resetevent.Set();
        }

        /// <summary>
        /// Shows the message of an error the worker reported on completion.
        /// </summary>
        private void BgWorker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message);
            }
        }
        /// <summary>
        /// Counts the lines of the open file on a pool thread. The result is -1 when there is no
        /// reader, and the count reached so far if reading fails.
        /// </summary>
        private async Task<int> GetFileLineCountAsync()
        {
            int lines = -1;

            await Task.Run(() => {
                if (streamrdr != null)
                {
                    lines = 0;

                    try
                    {
                        // The buffered data is discarded and the stream rewound so counting starts
                        // at the first line, whatever was read before.
                        streamrdr.DiscardBufferedData();
                        streamrdr.BaseStream.Position = 0;
                        while (!streamrdr.EndOfStream)
                        {
                            streamrdr.ReadLine();
                            ++lines;
                        }
                    }
                    catch
                    {

                    }
                }
            });

            return lines;
        }
        #endregion
    }
}
