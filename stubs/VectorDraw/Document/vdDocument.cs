// Stand-in for the VectorDraw CAD engine: vdDocument, a drawing: its tables (layers, blocks, line
// types, styles, layouts), the model, the undo history, the commands and user input, the view
// state that the control draws from, and opening and saving files.
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using VectorDraw.Actions;
using VectorDraw.Geometry;
using VectorDraw.Professional.CommandActions;
using VectorDraw.Professional.Control;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Render;

namespace VectorDraw.Professional.vdObjects
{
    public class vdDocument
    {
        private vdLayer activeLayer;
        private gPoint viewCenter = new gPoint();
        private string version = "VDML";
        private InsUnitsEnum insUnits = InsUnitsEnum.Millimeters;
        private readonly List<vdDocument> externalReferences = new List<vdDocument>();
        private VectorDraw.Professional.vdCollections.vdSelection selection;

        public delegate void DrawEventHandler(object sender, vdRender render, ref bool cancel);

        public delegate void ScrollEventHandler(object sender, ref double cx, ref double cy, ref bool cancel);

        /// <summary>
        /// Drawing units; the values are those of the DXF header.
        /// </summary>
        public enum InsUnitsEnum
        {
            Millimeters = 4,
            Meters = 6
        }

        [Flags]
        public enum LockLayerMethodEnum
        {
            LockedSelectable = 1,
            LockedColor = 2,
            LockedGrayscale = 4,
            LockedNoPlot = 8,
            LockedIso = 16,
            LockedObjectType = 32,
            LockedObjects = 64,
            EnableAll = 127
        }

        [Flags]
        public enum OpenFlagsEnum
        {
            vdRAWRead = 1,
            vdRAWEntitiesRead = 2,
            vdRAWHeaderRead = 4,
            vdRAWObjectsRead = 8,
            vdVDMLsaveHeaderCheckOwner = 16
        }

        /// <summary>
        /// An empty drawing: layer "0", the line type CONTINUOUS, the Standard styles and the model.
        /// It needs no control.
        /// </summary>
        public vdDocument()
        {
            UndoHistory = new vdUndoHistory(this);
            CommandAction = new vdCommandAction(this);
            ActionUtility = new vdActionUtility(this);
            ActiveRender = new vdRender(this);
            Layers = new vdLayers(this);
            Blocks = new vdBlocks(this);
            LineTypes = new vdLineTypes(this);
            LayOuts = new vdLayouts(this);
            TextStyles = new vdTextStyles(this);
            DimStyles = new vdDimStyles(this);
            MultilineStyles = new vdTable<vdMultilineStyle>(this);
            Images = new vdTable<vdImageDef>(this);
            HatchPatterns = new vdTable<vdHatchPattern>(this);
            Model = new vdLayout();
            Reset();
        }

        /// <summary>
        /// Empties the drawing back to the state of a new document.
        /// </summary>
        private void Reset()
        {
            UndoHistory.Clear();
            UndoHistory.PushEnable(false);
            Layers.Clear();
            Blocks.Clear();
            LineTypes.Clear();
            LayOuts.Clear();
            TextStyles.Clear();
            DimStyles.Clear();
            MultilineStyles.Clear();
            Images.Clear();
            HatchPatterns.Clear();
            Model.Entities.Clear();
            Model.SetUnRegisterDocument(this);
            Model.Name = "Model";
            Model.XProperties.Load(new System.Xml.Linq.XElement("x"));
            Model.Owner = this;
            LineTypes.AddItem(new vdLineType { Name = "CONTINUOUS" });
            activeLayer = Layers.Add("0");
            TextStyles.AddItem(new vdTextstyle { Name = "Standard" });
            DimStyles.AddItem(new vdDimstyle { Name = "Standard" });
            externalReferences.Clear();
            insUnits = InsUnitsEnum.Millimeters;
            FileName = "";
            viewCenter = new gPoint();
            ViewSize = 100;
            UndoHistory.PopEnable();
        }

        public vdUndoHistory UndoHistory { get; }

        public vdCommandAction CommandAction { get; }

        public vdActionUtility ActionUtility { get; }

        public vdLayers Layers { get; }

        public vdBlocks Blocks { get; }

        public vdLineTypes LineTypes { get; }

        public vdLayouts LayOuts { get; }

        public vdTextStyles TextStyles { get; }

        public vdDimStyles DimStyles { get; }

        public vdTable<vdMultilineStyle> MultilineStyles { get; }

        public vdTable<vdImageDef> Images { get; }

        public vdTable<vdHatchPattern> HatchPatterns { get; }

        /// <summary>
        /// The model space, whose figures are the drawing.
        /// </summary>
        public vdLayout Model { get; }

        /// <summary>
        /// The layout the user works in: the stand-in has only the model space.
        /// </summary>
        public vdLayout ActiveLayOut
        {
            get { return Model; }
        }

        /// <summary>
        /// The layer new figures go on.
        /// </summary>
        public vdLayer ActiveLayer
        {
            get { return activeLayer; }
            set { activeLayer = value ?? Layers.FindName("0"); }
        }

        public string FileName { get; set; }

        /// <summary>
        /// The save format: "VDML", "VDCL" or a DXF/DWG code such as "DXF14".
        /// </summary>
        public string Version
        {
            get { return version; }
            set
            {
                if (version != value)
                {
                    UndoHistory.RecordAction(Restore(version, v => version = v));
                    version = value;
                }
            }
        }

        public InsUnitsEnum InsUnits
        {
            get { return insUnits; }
            set
            {
                if (insUnits != value)
                {
                    UndoHistory.RecordAction(Restore(insUnits, v => insUnits = v));
                    insUnits = value;
                }
            }
        }

        private static Action Restore<T>(T old, Action<T> set)
        {
            return () => set(old);
        }

        /// <summary>
        /// The drawing limits (kept and saved; not drawn).
        /// </summary>
        public Box Limits { get; set; } = new Box();

        public LockLayerMethodEnum LockLayerMethod { get; set; } = LockLayerMethodEnum.LockedSelectable;

        public OpenFlagsEnum Openflags { get; set; }

        public vdGroups Groups { get; } = new vdGroups();

        public vdFlagStack FreezeModifyEvents { get; } = new vdFlagStack();

        public vdHatchProperties ActiveHatchProperties { get; } = new vdHatchProperties();

        public vdRenderProperties GlobalRenderProperties { get; } = new vdRenderProperties();

        public ActionGetTranfromSelection.ScaleModeFlag ActionScaleMode { get; set; }

        public OsnapMode osnapMode { get; set; } = OsnapMode.NONE;

        public bool GridMode { get; set; }

        public bool OrthoMode { get; set; }

        public bool SnapMode { get; set; }

        public bool EnableAutoGripOn { get; set; }

        public bool DisableRedraw { get; set; }

        /// <summary>
        /// The stand-in draws in plan, as wire lines.
        /// </summary>
        public vdRender.Mode RenderMode
        {
            get { return vdRender.Mode.Wire2d; }
        }

        /// <summary>
        /// The render of the view; it exists also without a control.
        /// </summary>
        public vdRender ActiveRender { get; }

        /// <summary>
        /// The control that shows the drawing, when there is one.
        /// </summary>
        internal VectorDrawBaseControl Control { get; set; }

        // ----- Prompt, input and drawing events -----

        /// <summary>
        /// Raised by <see cref="Prompt"/> with the text to show in the prompt line (null clears it).
        /// </summary>
        public event Action<string> OnPrompt;

        public event DrawEventHandler OnDraw;

        public event ScrollEventHandler OnScroll;

        /// <summary>
        /// Raised when the drawing needs to be drawn again.
        /// </summary>
        public event EventHandler Invalidated;

        public void Prompt(string text)
        {
            OnPrompt?.Invoke(text);
        }

        /// <summary>
        /// The actions waiting for input, the newest last; input goes to the newest.
        /// </summary>
        internal List<BaseAction> Actions { get; } = new List<BaseAction>();

        /// <summary>
        /// The action that receives the next input, or null.
        /// </summary>
        public BaseAction ActiveAction
        {
            get { return Actions.Count == 0 ? null : Actions[Actions.Count - 1]; }
        }

        /// <summary>
        /// Starts an action: from now on it receives the clicks and typed text, until it finishes.
        /// </summary>
        public void ActionAdd(BaseAction action)
        {
            action.Start(this);
        }

        /// <summary>
        /// Answers the waiting action with typed text (x,y[,z], a number, a keyword, or " " to end).
        /// Does nothing when no action waits.
        /// </summary>
        public void PostCommandActionString(object control, string text)
        {
            ActiveAction?.TypedText(text);
        }

        /// <summary>
        /// Answers the waiting action with a point picked in the view (world coordinates).
        /// </summary>
        public void PostCommandActionPoint(gPoint world)
        {
            ActiveAction?.PickedPoint(world, MouseButtons.Left);
        }

        /// <summary>
        /// Cancels the waiting action (Esc).
        /// </summary>
        public void CancelInput(object control)
        {
            ActiveAction?.Cancel();
        }

        /// <summary>
        /// Tells the waiting action where the cursor is (world coordinates).
        /// </summary>
        public void PostCommandActionPosition(gPoint world)
        {
            ActiveAction?.MovedTo(world);
        }

        public void Invalidate()
        {
            if (!DisableRedraw)
            {
                Invalidated?.Invoke(this, EventArgs.Empty);
            }
        }

        public void Invalidate(Box box, double margin)
        {
            Invalidate();
        }

        public void Update()
        {
            Invalidate();
        }

        /// <summary>
        /// Draws the drawing again (the stand-in keeps no cached display to regenerate).
        /// </summary>
        public void Redraw(bool regenerate)
        {
            Invalidate();
        }

        /// <summary>
        /// Draws the visible figures of the active layout on a page (printing), through the
        /// world-to-page matrix; white lines come out black.
        /// </summary>
        public void DrawToGraphics(System.Drawing.Graphics graphics, Matrix worldToPage)
        {
            ActiveRender.DrawFigures(graphics, worldToPage.Transform, true);
        }

        /// <summary>
        /// The user's current selection in this drawing.
        /// </summary>
        public VectorDraw.Professional.vdCollections.vdSelection Selection
        {
            get { return selection ?? (selection = new VectorDraw.Professional.vdCollections.vdSelection { Document = this }); }
        }

        /// <summary>
        /// Raises <see cref="OnDraw"/> after the figures are drawn; returns true when a handler
        /// cancelled.
        /// </summary>
        internal bool RaiseOnDraw(vdRender render)
        {
            bool cancel = false;
            OnDraw?.Invoke(this, render, ref cancel);
            return cancel;
        }

        /// <summary>
        /// Raises <see cref="OnScroll"/> for a pan of (cx, cy) world units; returns false when a
        /// handler cancelled, and the shift as the handlers left it.
        /// </summary>
        internal bool RaiseOnScroll(object sender, ref double cx, ref double cy)
        {
            bool cancel = false;
            OnScroll?.Invoke(sender, ref cx, ref cy, ref cancel);
            return !cancel;
        }

        // ----- View state -----

        /// <summary>
        /// The world point at the middle of the view.
        /// </summary>
        public gPoint ViewCenter
        {
            get { return viewCenter; }
            set { viewCenter = new gPoint(value.x, value.y, 0); Invalidate(); }
        }

        /// <summary>
        /// The world height the view shows.
        /// </summary>
        public double ViewSize { get; set; }

        /// <summary>
        /// The size of the view in pixels, set by the control (800 × 600 without one).
        /// </summary>
        public int ViewWidthPixels { get; set; } = 800;

        public int ViewHeightPixels { get; set; } = 600;

        /// <summary>
        /// World units per pixel.
        /// </summary>
        internal double PixelSize
        {
            get { return ViewSize / Math.Max(ViewHeightPixels, 1); }
        }

        /// <summary>
        /// The world point under a pixel of the view.
        /// </summary>
        public gPoint PixelToWorld(double px, double py)
        {
            return new gPoint(viewCenter.x + (px - ViewWidthPixels / 2.0) * PixelSize, viewCenter.y - (py - ViewHeightPixels / 2.0) * PixelSize, 0);
        }

        /// <summary>
        /// The pixel of the view where a world point shows (z kept as it is).
        /// </summary>
        public gPoint WorldToPixel(gPoint p)
        {
            return new gPoint(ViewWidthPixels / 2.0 + (p.x - viewCenter.x) / PixelSize, ViewHeightPixels / 2.0 - (p.y - viewCenter.y) / PixelSize, p.z);
        }

        /// <summary>
        /// The user coordinate system is the world system, so this is the identity.
        /// </summary>
        public Matrix User2WorldMatrix
        {
            get { return new Matrix(); }
        }

        public Matrix World2UserMatrix
        {
            get { return new Matrix(); }
        }

        /// <summary>
        /// World to view: the view's origin is the view centre, its axes those of the world.
        /// </summary>
        public Matrix World2ViewMatrix
        {
            get { return MatrixUtil.FromMap(p => new gPoint(p.x - viewCenter.x, p.y - viewCenter.y, p.z)); }
        }

        public Matrix View2WorldMatrix
        {
            get { return MatrixUtil.FromMap(p => new gPoint(p.x + viewCenter.x, p.y + viewCenter.y, p.z)); }
        }

        /// <summary>
        /// View to pixel: pixels run right and down from the view's top-left corner.
        /// </summary>
        public Matrix View2PixelMatrix
        {
            get { return MatrixUtil.FromMap(p => WorldToPixel(new gPoint(p.x + viewCenter.x, p.y + viewCenter.y, p.z))); }
        }

        public Matrix Pixel2ViewMatrix
        {
            get
            {
                double s = PixelSize;
                return MatrixUtil.FromMap(p => new gPoint((p.x - ViewWidthPixels / 2.0) * s, -(p.y - ViewHeightPixels / 2.0) * s, p.z * s));
            }
        }

        public Matrix World2PixelMatrix
        {
            get { return MatrixUtil.FromMap(WorldToPixel); }
        }

        /// <summary>
        /// Shows the whole box, with a small margin.
        /// </summary>
        internal void ZoomTo(Box box)
        {
            if (box == null || box.IsEmpty)
            {
                return;
            }
            double aspect = (double)Math.Max(ViewWidthPixels, 1) / Math.Max(ViewHeightPixels, 1);
            ViewSize = Math.Max(Math.Max(box.Height, box.Width / aspect) * 1.1, 1e-6);
            ViewCenter = box.MidPoint;
        }

        // ----- Files -----

        /// <summary>
        /// Reads a drawing (.vdml, .vdcl or .dxf) in place of this one. Other formats are refused
        /// and leave the drawing as it was.
        /// </summary>
        public bool Open(string fileName)
        {
            return Read(fileName, true);
        }

        /// <summary>
        /// Starts a new drawing from a template file; the drawing gets no file name.
        /// </summary>
        public bool TryOpen(string fileName)
        {
            bool ok = Read(fileName, false);
            if (!ok)
            {
                ClearAll();
            }
            FileName = "";
            return ok;
        }

        private bool Read(string fileName, bool notify)
        {
            string path = FindFile(fileName);
            if (path == null)
            {
                bool found = false;
                if (notify && Control != null)
                {
                    found = Control.RaiseNoFileFind(ref fileName);
                }
                path = found ? FindFile(fileName) : null;
                if (path == null)
                {
                    return false;
                }
            }
            string extension = Path.GetExtension(path).ToLowerInvariant();
            if (extension != ".vdml" && extension != ".vdcl" && extension != ".dxf")
            {
                return false;
            }
            vdDocument read = new vdDocument { Control = Control };
            try
            {
                if (extension == ".dxf")
                {
                    DxfFile.Read(read, path);
                    read.version = "DXF14";
                }
                else
                {
                    DrawingFile.Read(read, path);
                    read.version = extension == ".vdcl" ? "VDCL" : "VDML";
                }
            }
            catch (Exception)
            {
                return false;
            }
            TakeOver(read);
            FileName = fileName;
            return true;
        }

        /// <summary>
        /// The path of an existing file, trying the name also with '/' for '\'.
        /// </summary>
        private static string FindFile(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                return null;
            }
            if (File.Exists(fileName))
            {
                return fileName;
            }
            string other = fileName.Replace('\\', Path.DirectorySeparatorChar);
            return File.Exists(other) ? other : null;
        }

        /// <summary>
        /// Replaces this drawing's contents with those of a drawing just read, keeping this object
        /// (the program and its control hold it).
        /// </summary>
        private void TakeOver(vdDocument read)
        {
            Reset();
            UndoHistory.PushEnable(false);
            Layers.TakeOver(read.Layers);
            Blocks.TakeOver(read.Blocks);
            LineTypes.TakeOver(read.LineTypes);
            LayOuts.TakeOver(read.LayOuts);
            TextStyles.TakeOver(read.TextStyles);
            DimStyles.TakeOver(read.DimStyles);
            Model.Load(read.Model.Snapshot());
            foreach (vdFigure figure in read.Model.Entities)
            {
                figure.Rebind(this);
                Model.Entities.AddItem(figure);
            }
            foreach (vdLayout layout in LayOuts)
            {
                foreach (vdFigure figure in layout.Entities)
                {
                    figure.Rebind(this);
                }
            }
            foreach (vdBlock block in Blocks)
            {
                foreach (vdFigure figure in block.Entities)
                {
                    figure.Rebind(this);
                }
            }
            activeLayer = Layers.FindName(read.activeLayer?.Name ?? "0") ?? Layers.FindName("0");
            insUnits = read.insUnits;
            version = read.version;
            Limits = read.Limits;
            viewCenter = read.viewCenter;
            ViewSize = read.ViewSize;
            externalReferences.AddRange(read.externalReferences);
            UndoHistory.PopEnable();
            UndoHistory.Clear();
            Selection.RemoveAll();
            Invalidate();
        }

        /// <summary>
        /// Writes the drawing: .vdml and .vdcl in the stand-in's XML, .dxf as ASCII DXF. Other
        /// formats are refused.
        /// </summary>
        public bool SaveAs(string fileName)
        {
            string extension = Path.GetExtension(fileName ?? "").ToLowerInvariant();
            try
            {
                string path = fileName.Replace('\\', Path.DirectorySeparatorChar);
                if (extension == ".vdml" || extension == ".vdcl")
                {
                    DrawingFile.Write(this, path);
                }
                else if (extension == ".dxf")
                {
                    DxfFile.Write(this, path);
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
            FileName = fileName;
            return true;
        }

        /// <summary>
        /// Shows the open dialog with the control's filter; returns the chosen file name or null.
        /// </summary>
        public object GetOpenFileNameDlg(int flags, string fileName, int unused)
        {
            string filter = "Piirustukset (*.vdml;*.vdcl;*.dxf)|*.vdml;*.vdcl;*.dxf|Kaikki tiedostot (*.*)|*.*";
            Control?.RaiseGetOpenFileFilterFormat(ref filter);
            using (OpenFileDialog dialog = new OpenFileDialog { Filter = filter, FileName = fileName ?? "" })
            {
                return dialog.ShowDialog() == DialogResult.OK ? dialog.FileName : null;
            }
        }

        /// <summary>
        /// Empties the drawing to a new document, with no file name and no undo history.
        /// </summary>
        public void ClearAll()
        {
            Reset();
            Invalidate();
        }

        /// <summary>
        /// Removes the blocks that no insert uses, the layers no figure uses (but "0" and the
        /// active layer) and the line types nothing uses. Returns the number removed.
        /// </summary>
        public int Purge()
        {
            HashSet<vdBlock> usedBlocks = new HashSet<vdBlock>();
            HashSet<vdLayer> usedLayers = new HashSet<vdLayer> { Layers.FindName("0"), activeLayer };
            HashSet<vdLineType> usedTypes = new HashSet<vdLineType>();
            List<VectorDraw.Professional.vdCollections.vdEntities> lists = new List<VectorDraw.Professional.vdCollections.vdEntities> { Model.Entities };
            foreach (vdLayout layout in LayOuts)
            {
                lists.Add(layout.Entities);
            }
            foreach (vdBlock block in Blocks)
            {
                lists.Add(block.Entities);
            }
            foreach (var list in lists)
            {
                foreach (vdFigure figure in list)
                {
                    if (!figure.Deleted)
                    {
                        usedLayers.Add(figure.Layer);
                        usedTypes.Add(figure.LineType);
                        if (figure is VectorDraw.Professional.vdFigures.vdInsert insert)
                        {
                            usedBlocks.Add(insert.Block);
                            foreach (var attrib in insert.Attributes)
                            {
                                usedLayers.Add(attrib.Layer);
                            }
                        }
                    }
                }
            }
            foreach (vdLayer layer in Layers)
            {
                usedTypes.Add(layer.LineType);
            }
            usedTypes.Add(LineTypes.Solid);
            return Blocks.RemoveUnused(usedBlocks) + Layers.RemoveUnused(usedLayers) + LineTypes.RemoveUnused(usedTypes);
        }

        // ----- External references -----

        /// <summary>
        /// The drawings attached as external references.
        /// </summary>
        public IReadOnlyCollection<vdDocument> ExternalReferences
        {
            get { return externalReferences; }
        }

        public vdDocument[] GetExternalReferences()
        {
            return externalReferences.ToArray();
        }

        /// <summary>
        /// The list is kept up to date as references are bound, so nothing is to be done.
        /// </summary>
        public void ReloadExternalReferences()
        {
        }

        /// <summary>
        /// Attaches the drawing in <paramref name="fileName"/> as an external reference; false
        /// when it cannot be read.
        /// </summary>
        internal bool AttachExternalReference(string fileName)
        {
            vdDocument xref = new vdDocument();
            if (!xref.Open(fileName))
            {
                string name = fileName;
                if (Control == null || !Control.RaiseNoFileFind(ref name) || !xref.Open(name))
                {
                    return false;
                }
            }
            externalReferences.Add(xref);
            return true;
        }

        internal List<vdDocument> ExternalReferenceList
        {
            get { return externalReferences; }
        }
    }
}
