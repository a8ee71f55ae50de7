/*
 * Runs the commands that create, open, recover, save, export, purge and close CAD drawings for the
 * MasterForm passed to the constructor. MenuUpdate enables their menu items from Master.Idle.
 * Opening picks a reader by file extension: IFC, GT/PIH, GEO and PDF each have their own path, and
 * other files go to the document's own Open. The missing field collects the names of attached
 * files that could not be found, both from the NoFileFind event and from the lookup of an attached
 * IFC model. Successful opens and saves clear the undo history, update the caption and move the
 * path to the top of a ten-slot recent-file list kept in settings section "Tiedostot".
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.Utilities;
using VectorDraw.Geometry;
using vdxFcnv;
using VectorDraw.Professional.Control;
using VectorDraw.Professional.CommandActions;


namespace mm
{
    /// <summary>
    /// Holds the file commands; each one reads and changes the document and selection reached
    /// through Master, which the base class receives from the constructor.
    /// </summary>
    class MenuCommands : Commands
    {
        /// <summary>
        /// Text listing attached files found missing during the current read. It is empty when none
        /// are missing; otherwise it holds a header line and then one " - NAME" line per file in
        /// upper case. FileOpen and FileSaveBackgroundModel reset it before reading, and
        /// FileOpen_NoFileFind and the IFC-model lookup add to it without duplicates.
        /// </summary>
        String missing = "";

        public MenuCommands(MasterForm master) : base(master)
        {
            // Both handlers stay attached until the finalizer removes them.
            Master.CAD.NoFileFind += FileOpen_NoFileFind;
            Master.CAD.GetOpenFileFilterFormat += FileOpen_GetOpenFileFilterFormat;

            // Each command name below goes to AddNonRepeatAction. The names match the public
            // command methods of this class and the menu items handled in MenuUpdate.
            Master.AddNonRepeatAction("FileNew");
            Master.AddNonRepeatAction("FileOpen");
            Master.AddNonRepeatAction("FileRecover");
            Master.AddNonRepeatAction("FileRecent");
            Master.AddNonRepeatAction("FileRecent1");
            Master.AddNonRepeatAction("FileRecent2");
            Master.AddNonRepeatAction("FileRecent3");
            Master.AddNonRepeatAction("FileRecent4");
            Master.AddNonRepeatAction("FileRecent5");
            Master.AddNonRepeatAction("FileRecent6");
            Master.AddNonRepeatAction("FileRecent7");
            Master.AddNonRepeatAction("FileRecent8");
            Master.AddNonRepeatAction("FileRecent9");
            Master.AddNonRepeatAction("FileRecent10");
            Master.AddNonRepeatAction("FileSave");
            Master.AddNonRepeatAction("FileSaveAs");
            Master.AddNonRepeatAction("FileSaveBackground");
            Master.AddNonRepeatAction("FileSaveBackgrounds");
            Master.AddNonRepeatAction("FileSaveBackgroundModel");
            Master.AddNonRepeatAction("FilePrint");
            Master.AddNonRepeatAction("FilePurge");
            Master.AddNonRepeatAction("FileDeleteXProps");
            Master.AddNonRepeatAction("FileXRefs");
            Master.AddNonRepeatAction("FileSettings");
            Master.AddNonRepeatAction("FileHelp");
            Master.AddNonRepeatAction("FileAbout");
            Master.AddNonRepeatAction("FileClose");
        }
        
        /// <summary>
        /// Removes the two document event handlers added by the constructor; this runs only when
        /// the object is finalized.
        /// </summary>
        ~MenuCommands()
        {
            Master.CAD.NoFileFind -= FileOpen_NoFileFind;
            Master.CAD.GetOpenFileFilterFormat -= FileOpen_GetOpenFileFilterFormat;
        }

        /// <summary>
        /// Refreshes the recent-file submenu and the enabled state of every command item each time
        /// it is called. Nearly every item depends only on Master.Idle, so all of them are disabled
        /// while Idle is false.
        /// </summary>
        public override void MenuUpdate()
        {
            vdDocument doc = Master.Document;
            vdSelection sel = Master.Selection;
            bool idle = Master.Idle;
            bool active = (sel.Count != 0);

            Utility.MenuEnable(Master.FileNew, idle);
            Utility.MenuEnable(Master.FileOpen, idle);
            Utility.MenuEnable(Master.FileRecover, idle);
            // The ten submenu items are filled from setting keys "1" to "10" in section
            // "Tiedostot"; key i goes to SubItems[i - 1].
            int nrecent = 0;
            for (int i = 1; i <= 10; i++)
            {
                DevComponents.DotNetBar.BaseItem item = Master.FileRecent.SubItems[i - 1];
                item.Text = Utility.SettingRead("Tiedostot", i.ToString(), "");
                // An empty setting hides its item. With three remembered files, only the first
                // three items show and nrecent ends at 3.
                item.Visible = !Utility.StringEmpty(item.Text);
                if (item.Visible)
                    nrecent++;
            }
            // The parent recent-file item is enabled only when at least one entry is shown and the
            // form is idle.
            Utility.MenuEnable(Master.FileRecent, nrecent > 0 && idle);
            Utility.MenuEnable(Master.FileRecent1, idle);
            Utility.MenuEnable(Master.FileRecent2, idle);
            Utility.MenuEnable(Master.FileRecent3, idle);
            Utility.MenuEnable(Master.FileRecent4, idle);
            Utility.MenuEnable(Master.FileRecent5, idle);
            Utility.MenuEnable(Master.FileRecent6, idle);
            Utility.MenuEnable(Master.FileRecent7, idle);
            Utility.MenuEnable(Master.FileRecent8, idle);
            Utility.MenuEnable(Master.FileRecent9, idle);
            Utility.MenuEnable(Master.FileRecent10, idle);
            Utility.MenuEnable(Master.FileSave, idle);
            Utility.MenuEnable(Master.FileSaveAs, idle);
            Utility.MenuEnable(Master.FileSaveBackground, idle);
            Utility.MenuEnable(Master.FileSaveBackgrounds, idle);
            // Saving the background model needs an attached building model, so this item also
            // needs XBimModel to be set.
            Utility.MenuEnable(Master.FileSaveBackgroundModel, idle && Master.XBimModel!=null);
            Utility.MenuEnable(Master.FilePrint, idle);
            Utility.MenuEnable(Master.FilePurge, idle);
            Utility.MenuEnable(Master.FileDeleteXProps, idle);
            Utility.MenuEnable(Master.FileXRefs, idle);
            Utility.MenuEnable(Master.FileSettings, idle);
            Utility.MenuEnable(Master.FileHelp, idle);
            Utility.MenuEnable(Master.FileAbout, idle);
            Utility.MenuEnable(Master.FileClose, idle);
        }

        public void FileNew()
        {
            IntPtr handle = Master.Handle;
            String arg = "@" + handle.ToInt64().ToString();
            Process proc = new Process();

            proc.StartInfo.WorkingDirectory = Application.StartupPath;
            proc.StartInfo.FileName = Application.ExecutablePath;
            proc.StartInfo.Arguments = arg;
            // The new process is not waited on and runs on its own.
            proc.Start();
        }

        /// <summary>
        /// Shared open routine for FileOpen, FileRecover and FileRecent. An empty filename shows
        /// the document's open dialog. recover sets raw-read flags for this call only, and they are
        /// reset to 0 at the end whichever branch ran.
        /// </summary>
        private void FileOpen(String filename, bool recover)
        {
            vdDocument doc = Master.Document;
            DialogResult result = DialogResult.OK;

            // These flags stay set for every read attempt below, including the fallback doc.Open.
            if (recover)
                doc.Openflags = vdDocument.OpenFlagsEnum.vdRAWRead |
                                vdDocument.OpenFlagsEnum.vdRAWEntitiesRead |
                                vdDocument.OpenFlagsEnum.vdRAWHeaderRead |
                                vdDocument.OpenFlagsEnum.vdRAWObjectsRead |
                                vdDocument.OpenFlagsEnum.vdVDMLsaveHeaderCheckOwner;

            // A non-empty undo stack counts as unsaved changes. Yes saves first, No drops the
            // changes, and Cancel stops the open.
            if (doc.UndoHistory.UndoStackLength != 0)
            {
                result = MessageBox.Show(Master, "Tallennetaanko muutokset nykyiseen tiedostoon ?",
                                         "Uusi",
                                         MessageBoxButtons.YesNoCancel,
                                         MessageBoxIcon.Warning);
                if (result == DialogResult.Yes)
                {
                    FileSave();

                    // FileSave clears the undo history only when it succeeds. A stack that is
                    // still non-empty means the save failed or its Save As dialog was cancelled,
                    // so the open is abandoned.
                    if (doc.UndoHistory.UndoStackLength != 0)
                        result = DialogResult.Cancel;
                }
            }

            if (result != DialogResult.Cancel)
            {
                // filename is empty for FileOpen and FileRecover. Cancelling the dialog leaves it
                // empty, and nothing is opened.
                if (Utility.StringEmpty(filename))
                    filename = (String)doc.GetOpenFileNameDlg(0, "", 0);

                if (!Utility.StringEmpty(filename))
                {
                    // Resetting missing here makes the notice at the end list only files that were
                    // absent during this open.
                    Master.Progress.Wait(true);
                    missing = "";
                    // Groups are ignored and redraw is off while loading; redraw is turned back on
                    // after the read, whatever its result.
                    doc.Groups.IgnoreGroups = true;
                    doc.DisableRedraw = true;
                    bool success = false;
                    try
                    {
                        // Makes the file's folder the process's current directory. If that throws,
                        // success stays false, no reader runs and the "cannot open" message is
                        // shown.
                        Directory.SetCurrentDirectory(Path.GetDirectoryName(filename));
                        success = true;
                    }
                    catch
                    {}
                    if (success)
                    {
                        success = false;
                        // The extension decides the reader and is compared without regard to case,
                        // so "plan.Ifc" counts as IFC. IFC is kept in its own flag because a
                        // failed IFC read must not fall through to doc.Open below.
                        bool IFC = Path.GetExtension(filename).Equals(".IFC", StringComparison.InvariantCultureIgnoreCase) ||
                                   Path.GetExtension(filename).Equals(".IFCXML", StringComparison.InvariantCultureIgnoreCase) ||
                                   Path.GetExtension(filename).Equals(".IFCZIP", StringComparison.InvariantCultureIgnoreCase);
                        if (IFC)
                        {
                            // The IFC reader can add absent attached files to missing through the
                            // ref argument; doc.FileName is set only when it succeeds.
                            success = BuildingModel.ModelRead(Master, doc, filename, ref missing);
                            if (success)
                                doc.FileName = filename;
                        }
                        else if (Path.GetExtension(filename).Equals(".GT", StringComparison.InvariantCultureIgnoreCase) ||
                                 Path.GetExtension(filename).Equals(".PIH", StringComparison.InvariantCultureIgnoreCase))
                        {
                            // GT and PIH share one reader, and the name is stored only on success.
                            success = GT.ModelRead(Master, doc, filename);
                            if (success)
                                doc.FileName = filename;
                        }
                        else if (Path.GetExtension(filename).Equals(".GEO", StringComparison.InvariantCultureIgnoreCase))
                        {
                            // GEO files have their own reader with the same rule for the file
                            // name.
                            success = SBGGeo.ModelRead(Master, doc, filename);
                            if (success)
                                doc.FileName = filename;
                        }
                        else if (Path.GetExtension(filename).Equals(".PDF", StringComparison.InvariantCultureIgnoreCase))
                        {
                            // A PDF with more than one page is attached page by page into a fresh
                            // document started from the New.vdcl template. A single page, or an
                            // exception while attaching, leaves success false, so doc.Open reads
                            // the PDF directly.
                            int pages = ConversionUtilities.PDFGetPageCount(doc, filename);
                            if (pages>1)
                            {
                                try
                                {
                                    doc.ActionScaleMode = ActionGetTranfromSelection.ScaleModeFlag.vdActionScale;
                                    doc.EnableAutoGripOn = true;
                                    doc.TryOpen(Application.StartupPath + "\\New.vdcl");

                                    Application.UseWaitCursor = true;
                                    success = doc.CommandAction.cmdAttachAllPDFPages(filename, new gPoint(), 2, true, true, "All");
                                    Application.UseWaitCursor = false;
                                }
                                catch 
                                {
                                    success = false;
                                }   
                            }
                            if (!success)
                            {
                                success = doc.Open(filename);
                            }
                            // When both attempts fail, the document is reset to the New.vdcl
                            // template with an untitled caption and settings are refreshed.
                            if (!success)
                            {
                                Master.Progress.Percent(0);
                                doc.ClearAll();
                                doc.TryOpen(Application.StartupPath + "\\New.vdcl");
                                Master.Settings.Update(false, true, false);
                                Master.Text = Program.Caption + " - Nimetön";
                            }
                            else
                            {
                                // Zooms with the "E" option and redraws, so the imported result is
                                // on screen.
                                doc.CommandAction.Zoom("E", null, null);
                                doc.Update();
                                doc.Invalidate();

                                // The document is renamed to the same folder and base name with a
                                // .vdml extension and VDML version, so a later FileSave writes
                                // C:\Plans\site.vdml instead of the source C:\Plans\site.pdf.
                                doc.FileName = Path.GetDirectoryName(filename) + "\\" + Path.GetFileNameWithoutExtension(filename) + ".vdml";
                                doc.Version = "VDML";

                                // Each of the four layers named by the PDF import is renamed to
                                // its local name, but only when no layer with that target name
                                // already exists, so layer names stay unique.
                                vdLayer layer = doc.Layers.FindName("PDF_Geometry");
                                if (layer != null)
                                {
                                    String name = "PDF_Viivat";
                                    vdLayer check = doc.Layers.FindName(name);
                                    if (check == null) 
                                        layer.Name = name;
                                }
                                layer = doc.Layers.FindName("PDF_Solid Fills");
                                if (layer != null)
                                {
                                    String name = "PDF_Täytöt";
                                    vdLayer check = doc.Layers.FindName(name);
                                    if (check == null)
                                        layer.Name = name;
                                }
                                layer = doc.Layers.FindName("PDF_Text");
                                if (layer != null)
                                {
                                    String name = "PDF_Tekstit";
                                    vdLayer check = doc.Layers.FindName(name);
                                    if (check == null)
                                        layer.Name = name;
                                }
                                layer = doc.Layers.FindName("PDF_Images");
                                if (layer != null)
                                {
                                    String name = "PDF_Kuvat";
                                    vdLayer check = doc.Layers.FindName(name);
                                    if (check == null)
                                        layer.Name = name;
                                }

                            }
                        }
                        // Every other extension, and any non-IFC reader that failed, is handled by
                        // the document's own Open with the flags set above.
                        if (!success && !IFC)
                        {
                            success = doc.Open(filename);
                        }
                    }
                    if (success)
                    {
                        // Adjustments for DWG and DXF input. The test only looks at the end of the
                        // upper-cased name.
                        if (filename.ToUpper().EndsWith("DWG") || filename.ToUpper().EndsWith("DXF"))
                        {
                            // Fonttitiedot
                            foreach (vdTextstyle style in doc.TextStyles)
                            {
                                try
                                {
                                    // The result is thrown away. The call only tests whether
                                    // FontFile is something Path.GetFileName accepts, and a style
                                    // whose path makes it throw falls back to the Arial font.
                                    Path.GetFileName(style.FontFile);
                                }
                                catch
                                {
                                    style.FontFile = "Arial";
                                }
                            }
                            // Dimstylet
                            doc.DimStyles.ModifyDimTextHeight();

                            foreach (vdDimstyle style in doc.DimStyles)
                            {
                                // Fixed-length extension lines are turned off in every dimension
                                // style.
                                style.EnableExtLineFixedLength = false;
                            }
                            // Block-dimensiot
                            foreach (vdFigure dimension in doc.Model.Entities)
                            {
                                // Deleted entities are skipped. Both the model and every layout
                                // are visited, so dimensions in layouts lose their UserBlock as
                                // well.
                                if (!dimension.Deleted && dimension is vdDimension)
                                {
                                    (dimension as vdDimension).UserBlock = null;
                                }
                            }

                            foreach (vdLayout layout in doc.LayOuts)
                            {
                                foreach (vdFigure dimension in layout.Entities)
                                {
                                    if (!dimension.Deleted && dimension is vdDimension)
                                    {
                                        (dimension as vdDimension).UserBlock = null;
                                    }
                                }
                            }
                            // Layers that were off become frozen and then every layer is switched
                            // on, so from here on hiding is expressed only through the frozen
                            // flag. Layers carrying the MM_GROUNDLEVEL extended property get pen
                            // alpha 127, about half of 255.
                            foreach (vdLayer layer in doc.Layers)
                            {
                                if (!layer.On)
                                    layer.Frozen = true;
                                layer.On = true;
                                if (layer.XProperties.FindName("MM_GROUNDLEVEL") != null)
                                    layer.PenColor.AlphaBlending = 127;
                            }
                        }
                        // Settings are refreshed and the undo history cleared after every
                        // successful read, so the new drawing starts with no unsaved changes as
                        // judged by the prompt above.
                        Master.Settings.Update(false, true, false);

                        doc.UndoHistory.Clear();
                    }
                    // Redraw is restored after failed reads too.
                    doc.DisableRedraw = false;

                    doc.Invalidate();

                    if (success)
                    {
                        // Moves the opened path to the top of the recent list.
                        FileRemember(filename);
                        Master.Text = Program.Caption + " - " + Path.GetFileName(filename);
                        Master.Refresh();

                        // Any building model already attached is disposed before looking up the
                        // one referenced by the newly opened drawing.
                        if (Master.XBimModel != null)
                        {
                            Master.XBimModel.Dispose();
                            Master.XBimModel = null;
                        }
                        
                        vdLayer layer_0 = Master.Document.Layers.FindName("0");

                        // Layer "0" may carry MMIFC_FILE with the path of an attached IFC model.
                        // The stored path is tried first. If XBimModel leaves Filename null, the
                        // same file name is tried in the opened drawing's folder, and if that also
                        // fails the name is added to missing.
                        String ifc_file = Utility.PropertyGet(layer_0, "MMIFC_FILE", "");
                        if (!String.IsNullOrEmpty(ifc_file))
                        {
                            String ifc_filename = Path.GetFileName(ifc_file);
                            XBimModel model = new XBimModel(Master, ifc_file);
                            if (model.Filename==null)
                            {
                                String path = Path.GetDirectoryName(filename);
                                model = new XBimModel(Master, Path.Combine(path, ifc_filename));
                            }
                            if (model.Filename != null)
                                Master.XBimModel = model;
                            else
                            {
                                if (Utility.StringEmpty(missing))
                                    missing = "Liitetiedostoja puuttuu:\n";
                                // The " - NAME\n" check lists each file once in upper case, in the
                                // same form as FileOpen_NoFileFind.
                                if (!missing.Contains(" - " + ifc_filename.ToUpper() + "\n"))
                                    missing += " - " + ifc_filename.ToUpper() + "\n";
                            }
                        }

                        // Forces a collection and runs pending finalizers after the load; the same
                        // pair follows each successful save below.
                        GC.Collect();
                        GC.WaitForPendingFinalizers();
                    }
                    Master.Progress.Wait(false);
                    // A failure shows a single error naming the file. Success shows the
                    // missing-file notice if it has content, then the start dialog when setting
                    // "Aloitus" in section "Käyttö" is non-zero.
                    if (!success)
                        MessageBox.Show(Master, "Tiedostoa " + filename + " ei pysty avamaan.\n",
                                        "Avaa",
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Error);
                    else
                    {
                        if (!Utility.StringEmpty(missing))
                            MessageBox.Show(Master, missing,
                                            "Avaa",
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Information);

                        if (Utility.SettingRead("Käyttö", "Aloitus", 0) != 0)
                            StartActionsDialog.Execute(Master, false);
                    }
                }
            }

            // Puts the open flags back to 0 so later opens are not raw reads; this also runs when
            // the user cancelled.
            if (recover)
                doc.Openflags = 0;
        }

        /// <summary>
        /// Handler for the document's NoFileFind event. It only records the base name of the
        /// missing file and leaves fileName and success unchanged. "C:\x\logo.png" adds the line "
        /// - LOGO.PNG", and a second report of the same name adds nothing.
        /// </summary>
        void FileOpen_NoFileFind(object sender, ref String fileName, ref bool success)
        {
            String name = Path.GetFileName(fileName);
            if (Utility.StringEmpty(missing))
                missing = "Liitetiedostoja puuttuu:\n";
            if (!missing.Contains(" - " + name.ToUpper() + "\n"))
                missing += " - " + name.ToUpper() + "\n";
        }

        /// <summary>
        /// Replaces the filter string used by the document's open dialog. Entries are
        /// description|pattern pairs: the first combines every extension listed in the later
        /// entries, and the last matches any file.
        /// </summary>
        void FileOpen_GetOpenFileFilterFormat(ref String openFilter)
        {
            openFilter = "Kaikki tuetut tiedostot|*.vdml;*.vdcl;*.vdf;*.dwg;*.dxf;*.ifc;*.ifcxml;*.ifczip;*.gt;*.pih;*.geo;*.dgn;*.pdf;*.emf;*.wmf;*.bmp;*.gif;*.jpg;*.tif;*.png;*.skp|" +
                         "mMies/mMestari (*.vdml;*.vdcl;*.vdf)|*.vdml;*.vdcl;*.vdf|" +
                         "AutoCAD (*.dwg;*.dxf)|*.dwg;*.dxf|" +
                         "Tietomallit (*.ifc;*.ifcxml;*.ifczip)|*.ifc;*.ifcxml;*.ifczip|" +
                         "Infra maastomalli (*.gt;*.pih)|*.gt;*.pih|" +
                         "SBG Geo Professional (*.geo)|*.geo|" +
                         "MicroStation (*.dgn)|*.dgn|" +
                         "Adobe PDF (*.pdf)|*.pdf|" +
                         "Trimble/Google SketchUp (*.skp)|*.skp|" +
                         "Kuvatiedostot (*.wmf;*.emf;*.bmp;*.gif;*.jpg;*.tif;*.png)|*.wmf;*.emf;*.bmp;*.gif;*.jpg;*.tif;*.png|" +
                         "Kaikki tiedostot|*.*||";
            return;
        }

        /// <summary>
        /// Plain open: asks for a file name and uses normal read flags.
        /// </summary>
        public void FileOpen()
        {
            FileOpen("", false);
        }

        /// <summary>
        /// Same as FileOpen but with the raw-read recovery flags.
        /// </summary>
        public void FileRecover()
        {
            FileOpen("", true);
        }

        /// <summary>
        /// parameter is the path taken from a recent-file item. An empty string would show the open
        /// dialog as FileOpen does.
        /// </summary>
        public void FileRecent(String parameter)
        {
            FileOpen(parameter, false);
        }

        /// <summary>
        /// Keeps ten slots under keys "1" to "10". An existing entry moves to the front; a new one
        /// drops the tenth slot and goes first. With A, B, C in slots 1 to 3, recording C gives C,
        /// A, B, and then recording a new D gives D, C, A, B. The list always holds ten strings,
        /// empties included, so all ten keys are rewritten.
        /// </summary>
        public static void FileRemember(String filename)
        {
            List<String> recent = new List<string>(10);
            for (int i = 1; i <= 10; i++)
                recent.Add(Utility.SettingRead("Tiedostot", i.ToString(), ""));
            int last = 9;
            // Contains and IndexOf compare exactly and with case, so the same path in different
            // letter case takes a new slot.
            if (recent.Contains(filename))
                last = recent.IndexOf(filename);
            recent.RemoveAt(last);
            recent.Insert(0, filename);
            for (int i = 1; i <= 10; i++)
                Utility.SettingWrite("Tiedostot", i.ToString(), recent[i - 1]);
        }

        /// <summary>
        /// Saves to the current name with the current Version. An unnamed document, or a save that
        /// fails, goes to FileSaveAs instead. The undo clear on success is what FileOpen and
        /// FileSaveBackgroundModel check to see that a save completed.
        /// </summary>
        public void FileSave()
        {
            vdDocument doc = Master.Document;
            if (Utility.StringEmpty(doc.FileName))
                FileSaveAs();
            else
            {
                Master.Progress.Wait(true);
                // Dimension text heights are adjusted before writing a DWG or DXF name, as they
                // are after reading one in FileOpen.
                if (doc.FileName.ToUpper().EndsWith("DWG") || doc.FileName.ToUpper().EndsWith("DXF"))
                {
                    doc.DimStyles.ModifyDimTextHeight();
                }
                bool success = doc.SaveAs(doc.FileName);
                if (success)
                {
                    Utility.SelectNone(Master.Selection);
                    doc.UndoHistory.Clear();
                    GC.Collect();
                    GC.WaitForPendingFinalizers();
                }
                Master.Progress.Wait(false);
                if (!success)
                    FileSaveAs();
            }
        }

        /// <summary>
        /// Asks for a target file and format and writes it. GT and PIH names go through
        /// GT.ModelWrite, with an optional reread. Every other name is written by doc.SaveAs, with
        /// doc.Version taken from the chosen filter.
        /// </summary>
        public void FileSaveAs()
        {
            vdDocument doc = Master.Document;
            bool result = true;
            String path = doc.FileName;
            String version = doc.Version;
            // formatString has 25 description|pattern pairs and valueStrings has 25 version tags
            // in the same order, so filter index n (1-based) maps to valueStrings[n - 1]. Both
            // lists must change together.
            String formatString = "mMies/mMestari VDML|*.vdml|" +
                                  "mMies/mMestari VDCL|*.vdcl|" +
                                  "mMies/mMestari VDF|*.vdf|" +
                                  "Autocad 2018 DWG|*.dwg|" +
                                  "Autocad 2013 DWG|*.dwg|" +
                                  "Autocad 2010 DWG|*.dwg|" +
                                  "Autocad 2007 DWG|*.dwg|" +
                                  "Autocad 2004 DWG|*.dwg|" +
                                  "Autocad 2000 DWG|*.dwg|" +
                                  "Autocad R14 DWG|*.dwg|" +
                                  "Autocad R12 DWG|*.dwg|" +
                                  "Autocad 2018 DXF|*.dxf|" +
                                  "Autocad 2013 DXF|*.dxf|" +
                                  "Autocad 2010 DXF|*.dxf|" +
                                  "Autocad 2007 DXF|*.dxf|" +
                                  "Autocad 2004 DXF|*.dxf|" +
                                  "Autocad 2000 DXF|*.dxf|" +
                                  "Autocad R14 DXF|*.dxf|" +
                                  "Autocad R12 DXF|*.dxf|" +
                                  "Autocad DWF|*.dwf|" +
                                  "Microstation DGN|*.dgn|" +
                                  "Windows WMF|*.wmf|" +
                                  "Adobe PDF|*.pdf|" +
                                  "Infra maastomalli GT|*.gt|" +
                                  "Infra maastomalli PIH|*.pih";
            String[] valueStrings = new String[]
                              { "VDML",
                                "VDCL",
                                "VDF500",
                                "DWG2018",
                                "DWG2013",
                                "DWG2010",
                                "DWG2007",
                                "DWG2004",
                                "DWG2000",
                                "DWG14",
                                "DWG12",
                                "DXF2018",
                                "DXF2013",
                                "DXF2010",
                                "DXF2007",
                                "DXF2004",
                                "DXF2000",
                                "DXF14",
                                "DXF12",
                                "DWF",
                                "DGN",
                                "WMF",
                                "PDF",
                                "GT",
                                "PIH"};
            // Saving below stores DWG choices as the DXF tag of the same release, so a .dwg
            // document can carry a DXF tag. Turning it back selects the DWG entry in the dialog:
            // "DXF2013" becomes "DWG2013", index 4, filter 5.
            if (path.ToUpper().EndsWith("DWG") && version.ToUpper().StartsWith("DXF"))
                version = version.Replace("DXF", "DWG");

            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.RestoreDirectory = true;
            saveFileDialog.InitialDirectory = vdGlobals.GetDirectoryName(path);
            saveFileDialog.FileName = vdGlobals.GetFileNameWithoutExtension(path);
            saveFileDialog.Filter = formatString;
            // An unknown version gives IndexOf -1, which is clamped to 0, so the first (VDML)
            // entry is preselected.
            saveFileDialog.FilterIndex = Math.Max(Array.IndexOf(valueStrings, version), 0) + 1;
            saveFileDialog.Title = "Tallenna nimellä";
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // Reading FileName can throw for a name that is too long. The placeholder text
                    // then appears in the error message and nothing is written.
                    path = saveFileDialog.FileName;
                }
                catch
                {
                    path = "[Liian pitkä tiedosto/hakemistonimi]";
                    result = false;
                }
                if (result)
                {
                    // The typed name's ending decides this branch, not the selected filter, so a
                    // name ending in GT or PIH uses the GT writer whichever entry was chosen.
                    if (path.ToUpper().EndsWith("GT") || path.ToUpper().EndsWith("PIH"))
                    {
                        Master.Progress.Wait(true);
                        result = GT.ModelWrite(Master, doc, path);
                        if (result)
                        {
                            bool alt_open = MessageBox.Show(Master, "Avataanko tallennettu tiedosto nykyisen tilalle?\n",
                                                                    "Tallenna",
                                                                    MessageBoxButtons.YesNo,
                                                                    MessageBoxIcon.Information) == DialogResult.Yes;
                            if (alt_open)
                            {
                                // On Yes, the current document is replaced by reading back the
                                // file just written.
                                doc.Groups.IgnoreGroups = true;
                                doc.DisableRedraw = true;

                                result = GT.ModelRead(Master, doc, path);
                                if (result)
                                {
                                    FileRemember(path);
                                    Master.Text = Program.Caption + " - " + Path.GetFileName(path);
                                    Master.Ribbon.Refresh();
                                    // The name is cleared, so the next FileSave goes to FileSaveAs
                                    // instead of writing back to the GT file.
                                    doc.FileName = "";
                                    try
                                    {
                                        Directory.SetCurrentDirectory(Path.GetDirectoryName(doc.FileName));
                                    }
                                    catch
                                    { }
                                    Master.Settings.Update(false, true, false);
                                    Utility.SelectNone(Master.Selection);
                                    doc.UndoHistory.Clear();
                                    GC.Collect();
                                    GC.WaitForPendingFinalizers();
                                }
                                doc.DisableRedraw = false;
                                doc.Invalidate();
                            }
                        }
                        Master.Progress.Wait(false);
                    }
                    else
                    {
                        // The tag comes from the selected filter. DWG tags are stored as the DXF
                        // tag of the same release, so "DWG2010" becomes "DXF2010", while the path
                        // keeps its .dwg ending.
                        version = valueStrings[saveFileDialog.FilterIndex - 1];
                        if (version.ToUpper().StartsWith("DWG"))
                            version = version.Replace("DWG", "DXF");
                        Master.Progress.Wait(true);
                        doc.Version = version;
                        // This check looks at the document's existing name, not at the new path.
                        if (doc.FileName.ToUpper().EndsWith("DWG") || doc.FileName.ToUpper().EndsWith("DXF"))
                        {
                            doc.DimStyles.ModifyDimTextHeight();
                        }
                        result = doc.SaveAs(path);
                        if (result)
                        {
                            Utility.SelectNone(Master.Selection);
                            doc.UndoHistory.Clear();
                            FileRemember(path);
                            Master.Text = Program.Caption + " - " + Path.GetFileName(path);
                            Master.Ribbon.Refresh();
                            try
                            {
                                // Takes the folder from doc.FileName after the save; any exception
                                // is ignored.
                                Directory.SetCurrentDirectory(Path.GetDirectoryName(doc.FileName));
                            }
                            catch
                            { }
                            GC.Collect();
                            GC.WaitForPendingFinalizers();
                        }
                        Master.Progress.Wait(false);
                    }
                }
                // One message covers a name that is too long, a failed GT write or reread, and a
                // failed SaveAs.
                if (!result)
                    MessageBox.Show(Master, "Tiedostoa " + path + " ei pysty tallentamaan.\n",
                                    "Tallenna",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Exports the active layout as an R14 or R12 DXF for use as a background drawing. With
        /// layers true it also writes one DXF per non-frozen layer. The drawing is changed in place
        /// between UndoBegin and UndoEnd: entities are exploded and scaled, the files are written
        /// with CmdWriteBlock, and the written main file is then opened in place of the current
        /// document.
        /// </summary>
        private void FileSaveBackground(bool layers)
        {
            vdDocument doc = Master.Document;
            bool result = true;
            String path = doc.FileName;
            String version = doc.Version;
            List<String> failures = new List<string>();
            Box box;
            // Setting "Taustakuva" in section "Mittaus", default 1, decides whether rectangles,
            // polylines and dimensions are exploded.
            bool explode = Utility.SettingRead("Mittaus", "Taustakuva", 1) != 0;

            String formatString = "Autocad R14 DXF|*.dxf|" +
                                  "Autocad R12 DXF|*.dxf";
            String[] valueStrings = new String[]
                              {
                                "DXF14",
                                "DXF12"};

            version = "DXF14";

            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.RestoreDirectory = true;
            saveFileDialog.InitialDirectory = vdGlobals.GetDirectoryName(path);
            saveFileDialog.FileName = vdGlobals.GetFileNameWithoutExtension(path);
            saveFileDialog.Filter = formatString;
            saveFileDialog.FilterIndex = 1;
            saveFileDialog.Title = layers ? "Tallenna taustakuvat" : "Tallenna taustakuvaksi";
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                Master.Progress.Wait(true);

                path = saveFileDialog.FileName;
                // Filter 1 gives DXF14 and filter 2 gives DXF12.
                version = valueStrings[saveFileDialog.FilterIndex - 1];
                int undo = Utility.UndoBegin(doc);
                Utility.SelectNone(Master.Selection);
                // The layer lock method is saved, replaced by the combination below for the
                // export, and restored after writing.
                vdDocument.LockLayerMethodEnum method = doc.LockLayerMethod;
                doc.LockLayerMethod = vdDocument.LockLayerMethodEnum.LockedSelectable |
                                      vdDocument.LockLayerMethodEnum.LockedColor |
                                      vdDocument.LockLayerMethodEnum.LockedGrayscale |
                                      vdDocument.LockLayerMethodEnum.LockedNoPlot |
                                      vdDocument.LockLayerMethodEnum.LockedIso |
                                      vdDocument.LockLayerMethodEnum.LockedObjectType |
                                      vdDocument.LockLayerMethodEnum.LockedObjects;
                vdSelection selection = Master.Selection;

                // Viivoittaa
                if (explode)
                {
                    // Live rectangles are exploded in a first pass. Live polylines and dimensions
                    // are then collected from the layout as it stands and exploded in a second
                    // pass.
                    foreach (vdFigure figure in doc.ActiveLayOut.Entities)
                    {
                        if (!figure.Deleted && figure is vdRect)
                        {
                            selection.Add(figure);
                        }
                    }
                    Master.Document.CommandAction.CmdExplode(selection);
                    Utility.SelectNone(selection);
                    foreach (vdFigure figure in doc.ActiveLayOut.Entities)
                    {
                        if (!figure.Deleted)
                        {
                            if (figure is vdPolyline ||
                                figure is vdDimension)
                            {
                                selection.Add(figure);
                            }
                        }
                    }
                    Master.Document.CommandAction.CmdExplode(selection);
                    Utility.SelectNone(selection);
                }

                // Ja skaalaa oikeiden yksikköjen
                if (doc.InsUnits != vdDocument.InsUnitsEnum.Meters)
                {
                    // When the units are not meters, every entity of the active layout is scaled
                    // by 0.001 about the world origin, so a 5000-unit line becomes 5 long, and the
                    // units are then set to meters. BeginWCS and UpdateUCS wrap the scaling.
                    Utility.BeginWCS(Master);
                    Utility.SelectNone(selection);
                    selection.AddRange(doc.ActiveLayOut.Entities);
                    doc.CommandAction.CmdScale(selection, new gPoint(0, 0, 0), 0.001, true);
                    Utility.SelectNone(selection);
                    Utility.UpdateUCS(Master);

                    if (explode)
                    {
                        // After exploding and scaling, every live line gets the _JATKUVA line
                        // type. If the drawing lacks it, it is created from a clone of the default
                        // document's solid line type.
                        vdLineType line_type = doc.LineTypes.FindName("_JATKUVA");
                        if (line_type == null)
                        {
                            line_type = (vdLineType)Program.Defaults.Document.LineTypes.Solid.Clone(doc);
                            line_type.Name = "_JATKUVA";
                            doc.LineTypes.AddItem(line_type);
                        }
                        foreach (vdFigure figure in doc.ActiveLayOut.Entities)
                        {
                            if (!figure.Deleted)
                            {
                                if (figure is vdLine)
                                    figure.LineType = line_type;
                            }
                        }
                    }

                    doc.InsUnits = vdDocument.InsUnitsEnum.Meters;
                }

                // doc.Version is set to the chosen DXF tag before any block is written.
                doc.Version = version;
                if (layers)
                {
                    List<String> layer_names = new List<String>();
                    // Drops the last four characters of the path, which is the ".dxf" ending for
                    // names from this dialog. So plan.dxf gives per-layer files such as
                    // plan_Walls.dxf.
                    String path_base = path.Substring(0, path.Length - 4);
                    foreach (vdLayer layer in doc.Layers)
                    {
                        if (!layer.Frozen)
                        {
                            Utility.SelectNone(selection);
                            String name = layer.Name;
                            // Characters that are not allowed in file names are removed from the
                            // layer name.
                            foreach (char c in Path.GetInvalidFileNameChars())
                                name = name.Replace(c.ToString(), "");
                            bool ok = true;
                            // Repeats until the name differs, ignoring case, from every name
                            // already used in this export. Each clash passes the name to
                            // PointData.NumberNext with 1 and checks again.
                            while (ok)
                            {
                                ok = false;
                                foreach (String other in layer_names)
                                {
                                    if (other.Equals(name, StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        ok = true;
                                        name = PointData.NumberNext(name, 1);
                                        break;
                                    }
                                }
                            }
                            layer_names.Add(name);
                            // Collects the live entities of the active layout on this layer. A
                            // layer with none produces no file and no failure.
                            foreach (vdFigure figure in doc.ActiveLayOut.Entities)
                            {
                                if (!figure.Deleted && figure.Layer == layer)
                                {
                                    selection.AddItem(figure);
                                }
                            }
                            if (selection.Count > 0)
                            {
                                // The insertion base is the lower-left corner of the bounding box
                                // at its minimum Z.
                                box = selection.GetBoundingBox();
                                String tied_path = path_base + "_" + name + ".dxf";
                                bool save;
                                try
                                {
                                    save = doc.CommandAction.CmdWriteBlock(selection, 
                                                        new gPoint(box.Left, box.Bottom, box.ZMin), tied_path);
                                }
                                catch
                                {
                                    save = false;
                                }
                                // A false result or an exception records only the file name, and
                                // the loop goes on with the next layer.
                                if (!save)
                                {
                                    failures.Add(Path.GetFileName(tied_path));
                                }
                            }
                            Utility.SelectNone(selection);
                        }
                    }
                }

                Utility.SelectNone(selection);
                // The main file holds every live entity on a non-frozen layer and uses the same
                // lower-left base point.
                foreach (vdFigure figure in doc.ActiveLayOut.Entities)
                {
                    if (!figure.Deleted && !figure.Layer.Frozen)
                    {
                        selection.AddItem(figure);
                    }
                }
                box = selection.GetBoundingBox();
                try
                {
                    result = doc.CommandAction.CmdWriteBlock(selection,
                                                        new gPoint(box.Left, box.Bottom, box.ZMin), path);
                }
                catch
                {
                    result = false;
                }
                // The lock method, selection and undo group are restored before the written file
                // is opened.
                doc.LockLayerMethod = method;
                Utility.SelectNone(selection);
                Utility.UndoEnd(doc, false, undo);
                if (result)
                {
                    doc.DisableRedraw = true;
                    // The current document is replaced by the DXF just written. Its limits come
                    // from the model's bounding box, and its units are set to meters.
                    result &= doc.Open(path);
                    if (result)
                    {
                        doc.Limits = doc.Model.Entities.GetBoundingBox(false, true);
                        doc.CommandAction.Zoom("A", null, null);
                        doc.InsUnits = vdDocument.InsUnitsEnum.Meters;
                        doc.Invalidate();
                    }
                    doc.DisableRedraw = false;
                    Utility.SelectNone(Master.Selection);
                    // These steps run whenever writing succeeded, even if reopening failed.
                    doc.UndoHistory.Clear();
                    FileRemember(path);
                    Master.Text = Program.Caption + " - " + Path.GetFileName(path);
                    Master.Ribbon.Refresh();
                    try
                    {
                        Directory.SetCurrentDirectory(Path.GetDirectoryName(doc.FileName));
                    }
                    catch
                    { }
                    GC.Collect();
                    GC.WaitForPendingFinalizers();
                }
                Master.Settings.Update(false, true, false);
                Master.Progress.Wait(false);
                // With layers, one message lists in upper case every file that failed, starting
                // with the main file when that one failed. Without layers, the plain single-file
                // error is shown.
                if (!result || failures.Count>0)
                {
                    if (layers)
                    {
                        String errors = result?"":" - " + path.ToUpper() + "\n";
                        foreach (String fail in failures)
                        {
                            errors += " - " + fail.ToUpper() + "\n";
                        }

                        MessageBox.Show(Master, "Kaikkia tiedostoja ei pysty tallentamaan:\n" + errors,
                                        "Tallenna",
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Error);
                    }
                    else
                        MessageBox.Show(Master, "Tiedostoa " + path + " ei pysty tallentamaan.\n",
                                        "Tallenna",
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Single-file background export.
        /// </summary>
        public void FileSaveBackground()
        {
            FileSaveBackground(false);
        }

        /// <summary>
        /// Background export that also writes one file per layer.
        /// </summary>
        public void FileSaveBackgrounds()
        {
            FileSaveBackground(true);
        }

        /// <summary>
        /// Saves the attached building model as IFC, IFCXML or IFCZIP. Only when the model's
        /// Helmert scale is within 1e-5 of 1 are the three plain entries offered; with any other
        /// scale only the three "lisäyksin" entries remain, and the save always converts.
        /// </summary>
        public void FileSaveBackgroundModel()
        {
            vdDocument doc = Master.Document;
            XBimModel model = Master.XBimModel;
            if (model != null)
            {
                double scale = model.GetHelmertMatrixScale();
                // A scale of 1.000004 counts as unit scale; 1.0001 does not.
                bool unit_scale = Math.Abs(scale-1) < Math.Pow(10, -5);
                int cad_changes = model.CADChangesMade;
                DialogResult result = System.Windows.Forms.DialogResult.OK;
                // Same unsaved-changes check as in FileOpen: a save that leaves the undo stack
                // non-empty becomes Cancel.
                if (doc.UndoHistory.UndoStackLength != 0)
                {
                    result = MessageBox.Show(Master, "Tallennetaanko muutokset nykyiseen CAD-tiedostoon?", "Uusi", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
                    if (result == DialogResult.Yes)
                    {
                        FileSave();

                        if (doc.UndoHistory.UndoStackLength != 0)
                            result = System.Windows.Forms.DialogResult.Cancel;
                    }
                }

                if (result != DialogResult.Cancel && model != null)
                {
                    String path = doc.FileName;
                    String filename = model.Filename;
                    String formatString = (unit_scale ? "Tietomalli IFC|*.ifc|" +
                                                        "Tietomalli IFCXML|*.ifcxml|" +
                                                        "Tietomalli IFCZIP|*.ifczip|" : "");
                    formatString += "Tietomalli lisäyksin IFC|*.ifc|" +
                                    "Tietomalli lisäyksin IFCXML|*.ifcxml|" +
                                    "Tietomalli lisäyksin IFCZIP|*.ifczip";

                    SaveFileDialog saveFileDialog = new SaveFileDialog();
                    saveFileDialog.RestoreDirectory = true;
                    // An unnamed drawing takes its folder and base name from the model's own file;
                    // otherwise they come from the drawing.
                    saveFileDialog.InitialDirectory = Utility.StringEmpty(path) ? vdGlobals.GetDirectoryName(filename) : vdGlobals.GetDirectoryName(path);
                    saveFileDialog.FileName = Utility.StringEmpty(path) ? vdGlobals.GetFileNameWithoutExtension(filename) : vdGlobals.GetFileNameWithoutExtension(path);
                    saveFileDialog.Filter = formatString;
                    saveFileDialog.FilterIndex = 1;
                    saveFileDialog.Title = "Tallenna taustamalli";
                    if (saveFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        Master.Progress.Wait(true);

                        String units = model.GetFullUnitName();

                        // With unit scale the list has six entries and indexes 4 to 6 convert;
                        // without it there are three entries and convert is already true. With
                        // unit scale, filter 2 gives false and filter 5 gives true.
                        bool convert = !unit_scale || saveFileDialog.FilterIndex > 3;
                        filename = saveFileDialog.FileName;
                        Utility.SelectNone(Master.Selection);
                        // The question about CAD changes is asked only for a save that does not
                        // convert and only when CADChangesMade is non-zero. A Yes is passed on to
                        // SaveBackground.
                        bool save_changes = !convert && cad_changes != 0 &&
                                            DialogResult.Yes == MessageBox.Show(Master,
                                                "Kuvassa on " + cad_changes.ToString() + " kpl IFC-kappaleita, joiden geometria saattaa erota tallennuksen jälkeen. Jätetäänkö kyseiset kappaleet tallentamatta?\n", "Tallenna",
                                                MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);

                        bool success = model.SaveBackground(filename, convert, save_changes);

                        if (success)
                        {
                            // Deleted entities are removed from the active layout from the last
                            // index down, so RemoveAt does not shift entries still to be visited.
                            int last = doc.ActiveLayOut.Entities.Count;
                            for (int i = last - 1; i >= 0; i--)
                            {
                                vdFigure figure = doc.ActiveLayOut.Entities[i];
                                if (figure.Deleted)
                                    doc.ActiveLayOut.Entities.RemoveAt(i);

                            }
                            doc.CommandAction.RegenAll();
                            doc.UndoHistory.Clear();
                            FileRemember(filename);
                            Master.Text = Program.Caption + " - " + Path.GetFileName(filename);
                            Master.Ribbon.Refresh();
                            // Clearing the name makes the next FileSave ask for a CAD file name
                            // instead of using the IFC file.
                            doc.FileName = "";

                            try
                            {
                                Directory.SetCurrentDirectory(Path.GetDirectoryName(model.Filename));
                            }
                            catch
                            { }
                            
                            GC.Collect();
                            GC.WaitForPendingFinalizers();
                        }

                        Master.Settings.Update(false, true, false);
                        Master.Progress.Wait(false);

                        if (!success)
                        {
                            MessageBox.Show(Master, "Tiedostoa " + filename + " ei pysty tallentamaan.\n",
                                            "Tallenna",
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Error);
                            // A failed save returns here and leaves Master.XBimModel unchanged.
                            return;
                        }

                        // A converted save is always reopened without asking; short-circuit
                        // evaluation skips the question.
                        bool alt_open = convert || 
                                        MessageBox.Show(Master, "Avataanko tallennettu tiedosto nykyisen tilalle?\n",
                                                                "Tallenna",
                                                                MessageBoxButtons.YesNo,
                                                                MessageBoxIcon.Information) == DialogResult.Yes;
                        if (alt_open)
                        {
                            doc.Groups.IgnoreGroups = true;
                            doc.DisableRedraw = true;
                            missing = "";
                            // The saved model is read back into the document; missing was reset
                            // first, so the notice lists only this read.
                            success = BuildingModel.ModelRead(Master, doc, filename, ref missing);
                            if (success)
                            {
                                doc.FileName = "";
                                if (!Utility.StringEmpty(missing))
                                    MessageBox.Show(Master, missing,
                                                    "Avaa",
                                                    MessageBoxButtons.OK,
                                                    MessageBoxIcon.Information);

                                Master.Settings.Update(false, true, false);
                                doc.UndoHistory.Clear();
                            }
                            doc.DisableRedraw = false;
                            doc.Invalidate();
                        }
                        // Whether or not the file was reopened, the attached model is replaced by
                        // a new XBimModel on the saved file.
                        Master.XBimModel.Dispose();
                        Master.XBimModel = new XBimModel(Master, filename);
                    }
                }
            }
        }

        public void FilePrint()
        {
            PrintDialog.Execute(Master);
        }

        /// <summary>
        /// Calls doc.Purge until a pass removes nothing and sums the counts, since one pass can be
        /// followed by another that finds more. Passes returning 5, 2 and 0 give 7.
        /// </summary>
        public static int Purge(vdDocument doc)
        {
            int val = 0;
            bool OK = false;
            while (!OK)
            {
                int last = doc.Purge();
                OK = (last == 0);
                val += last;
            }
            return val;
        }

        public void FilePurge()
        {
            vdDocument doc = Master.Document;
            Master.Progress.Wait(true);
            // The message reports the total over all passes.
            int val = Purge(doc);
            Master.Progress.Wait(false);
            MessageBox.Show(Master, "Siivottu " + val.ToString() + " käyttämätöntä määritystä.",
                            "Siivoa määrittelyt",
                            MessageBoxButtons.OK);
        }

        /// <summary>
        /// Marks as deleted every live extended property whose name does not start with MM_ or VD_,
        /// keeping also MMIFC_FILE, the attached building model's path on layer "0".
        /// The prefix test is case-sensitive. Returns the count marked.
        /// </summary>
        private static int DeleteXProps(vdXProperties xprops)
        {
            // Counts only properties marked here; ones already deleted are skipped and not
            // counted.
            int val = 0;
            foreach (vdXProperty xprop in xprops)
            {
                if (!xprop.Deleted && 
                    !xprop.Name.StartsWith("MM_") &&
                    !xprop.Name.StartsWith("VD_") &&
                    xprop.Name != "MMIFC_FILE")
                {
                    xprop.Deleted = true;
                    val++;
                }
            }
            return val;
        }

        /// <summary>
        /// Applies the per-collection cleanup across the document: the model and every layout,
        /// their live entities, layers, blocks and their live entities, and the dimension, text,
        /// line-type, multiline, image and hatch tables. Returns the total marked.
        /// </summary>
        public static int DeleteXProps(vdDocument doc)
        {
            int val = 0;
            int last = doc.LayOuts.Count;
            vdEntities entities = doc.Model.Entities;
            vdXProperties xprops = doc.Model.XProperties;
            val += DeleteXProps(xprops);
            // Runs Count + 1 times. Pass i cleans the entities loaded by the previous pass,
            // starting with the model's, then loads layout i. With two layouts: pass 0 handles the
            // model entities and loads layout 0, pass 1 handles layout 0 and loads layout 1, and
            // pass 2 handles layout 1 and stops.
            for (int i = 0; i <= last; i++)
            {
                foreach (vdFigure entity in entities)
                {
                    if (!entity.Deleted)
                    {
                        xprops = entity.XProperties;
                        val += DeleteXProps(xprops);
                    }
                }
                if (i<last)
                {
                    entities = doc.LayOuts[i].Entities;
                    xprops = doc.LayOuts[i].XProperties;
                    val += DeleteXProps(xprops);
                }
            }
            // Layers, blocks and table entries are cleaned whatever their Deleted flag; only
            // entities are filtered by Deleted.
            foreach (vdLayer layer in doc.Layers)
            {
                xprops = layer.XProperties;
                val += DeleteXProps(xprops);
            }
            foreach (vdBlock block in doc.Blocks)
            {
                xprops = block.XProperties;
                val += DeleteXProps(xprops);
                entities = block.Entities;
                foreach (vdFigure entity in entities)
                {
                    if (!entity.Deleted)
                    {
                        xprops = entity.XProperties;
                        val += DeleteXProps(xprops);
                    }
                }
            }
            foreach (vdDimstyle style in doc.DimStyles)
            {
                xprops = style.XProperties;
                val += DeleteXProps(xprops);
            }
            foreach (vdTextstyle style in doc.TextStyles)
            {
                xprops = style.XProperties;
                val += DeleteXProps(xprops);
            }
            foreach (vdLineType style in doc.LineTypes)
            {
                xprops = style.XProperties;
                val += DeleteXProps(xprops);
            }
            foreach (vdMultilineStyle style in doc.MultilineStyles)
            {
                xprops = style.XProperties;
                val += DeleteXProps(xprops);
            }
            foreach (vdImageDef def in doc.Images)
            {
                xprops = def.XProperties;
                val += DeleteXProps(xprops);
            }
            foreach (vdHatchPattern style in doc.HatchPatterns)
            {
                xprops = style.XProperties;
                val += DeleteXProps(xprops);
            }

            return val;
        }

        public void FileDeleteXProps()
        {
            vdDocument doc = Master.Document;
            Master.Progress.Wait(true);
            // The message reports how many properties were marked deleted.
            int val = DeleteXProps(doc);
            Master.Progress.Wait(false);
            MessageBox.Show(Master, "Siivottu " + val.ToString() + " sovellustietoa.",
                            "Siivoa sovellustiedot",
                            MessageBoxButtons.OK);
        }

        public void FileXRefs()
        {
            BlockDialog.Execute(Master, true);
        }

        public void FileSettings()
        {
            SettingsDialog.Execute(Master);
        }

        /// <summary>
        /// Opens the help PDF in the startup folder with its associated program. Any exception,
        /// such as when the file is absent, is ignored.
        /// </summary>
        public void FileHelp()
        {
            String path = Application.StartupPath + "\\mMies Ohje.pdf";
            try
            {
                Process.Start(path);
            }
            catch
            {}
        }

        public void FileAbout()
        {
            AboutDialog.Execute(Master);
        }

        /// <summary>
        /// Closing goes through the form itself; this method does not check the undo history.
        /// </summary>
        public void FileClose()
        {
            Master.Close();
        }
    }
}
