/*
 * Drives the survey-point tools of a VectorDraw editor. It keeps the ribbon's number, code, N/E/Z,
 * offset, symbol and size fields in step with the current selection. Field edits are written into
 * the selected point inserts or, when none is selected, into default values stored as XProperties
 * on layer "0". MenuUpdate merges the selection into cached field strings, and the field event
 * handlers validate an edit and pass the changed control as sender to DataUpdate, which both edits
 * existing inserts and builds new ones. The insertion commands loop on interactive picks and share
 * the inserting and adjusting fields, so a field edited mid-loop is replayed by posting a space
 * command; each wraps its work in an undo group. The remaining methods read point lists, select
 * points, import and export them, and compute helper geometry such as line intersections, polygon
 * centres and a centre line through three parallel lines.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using VectorDraw.Geometry;
using VectorDraw.Professional.Constants;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.CommandActions;
using VectorDraw.Actions;
using VectorDraw.Render;
using VectorDraw.Render.RenderSelect;
using DevComponents.DotNetBar;

namespace mm
{
    /// <summary>
    /// Holds the ribbon field values as cached strings between refreshes. A null string or an
    /// Indeterminate CheckState means the selected points disagree on that field, and MenuUpdate
    /// writes these caches back into the controls every time it runs.
    /// </summary>
    internal class SurveyCommands : Commands
    {
        /// <summary>
        /// Symbol block names, indexed in the same order as the items of the PointSymbol combo box.
        /// MenuUpdate maps a block name to a combo index with Array.IndexOf, and DataUpdate and the
        /// insertion loops map the selected index back to a name, so reordering this array without
        /// the combo breaks both directions.
        /// </summary>
        private readonly string[] symbolnames = new string[] { "MM_PT", "MM_POINT", "MM_ARROW_UL", "MM_ARROW_UR", "MM_ARROW_LR", "MM_ARROW_LL", "MM_LEVEL", "MM_PT_C+P", "MM_PT_P", "MM_PT_C", "MM_PT_P2" };

        /// <summary>
        /// Set for the whole of MenuUpdate. Value_Validating and Value_Selected return at once
        /// while it is true, so the refresh's own writes to the controls are never applied back to
        /// the drawing.
        /// </summary>
        private bool updating = false;
        /// <summary>
        /// Becomes true once any survey point (an insert carrying the MM_PNT XProperty) has been
        /// seen in the selection or in the active layout. It gates the update, organize, export and
        /// select commands and is what PointsExists returns.
        /// </summary>
        private bool ptexist = false;
        /// <summary>
        /// Set by MenuUpdate when at least one selected entity is a survey point; it decides
        /// whether DataUpdate edits the selection or only the layer "0" defaults.
        /// </summary>
        private bool ptselected = false;
        /// <summary>
        /// True when the first two selected entities are survey points more than 1 mm apart in
        /// plan. With ABLock checked it turns the N/E/Z fields into A/B/C coordinates in the frame
        /// from pa to pb.
        /// </summary>
        private bool abselected = false;
        private bool ctlexist = false;
        /// <summary>
        /// True when the selection contains an MM_CTL or MM_PLN insert. Such inserts only accept a
        /// size change, so MenuUpdate disables the number, code, symbol and coordinate fields while
        /// it is set.
        /// </summary>
        private bool ctlselected = false;
        /// <summary>
        /// True while PointInsert, PointInsertAskNumber or PointInsertPolygonCenter run their pick
        /// loop. Field edits are then not applied directly but handed to the loop through
        /// adjusting.
        /// </summary>
        private bool inserting = false;
        private bool insertingwithsomeoptions = false;
        /// <summary>
        /// The control whose edit Value_Validating or Value_Selected stored during an insertion
        /// loop. The loop passes it to DataUpdate as sender when the posted space command wakes it
        /// up.
        /// </summary>
        private object adjusting = null;
        /// <summary>
        /// When true, MenuUpdate rebuilds the cached field values from the selection;
        /// SelectionChanged sets it.
        /// </summary>
        private bool selectionupdate = true;
        /// <summary>
        /// Cached text of the ribbon fields; after merging, null stands for mixed values among the
        /// selected points. The three offset caches start at "0" because offsets are relative
        /// moves, not stored coordinates.
        /// </summary>
        private string number = "";
        private string step = "";
        private string code = "";
        private string n = "";
        private string noff = "0";
        private string e = "";
        private string eoff = "0";
        private string z = "";
        private string zoff = "0";
        private string symbol = "";
        private string size = "";
        /// <summary>
        /// Cached visibility states of the NR, CD, N, E and Z attributes, merged the same way as
        /// the strings: Indeterminate when the selected points differ.
        /// </summary>
        private CheckState nrshow = CheckState.Unchecked;
        private CheckState cdshow = CheckState.Unchecked;
        private CheckState nshow = CheckState.Unchecked;
        private CheckState eshow = CheckState.Unchecked;
        private CheckState zshow = CheckState.Unchecked;

        /// <summary>
        /// World insertion points of the first two selected survey points when they form a valid
        /// A/B pair, otherwise null. CalcABCoordinates measures A, B and C from these.
        /// </summary>
        private gPoint pa;
        private gPoint pb;
        private gPoint actionworldpt;

        /// <summary>
        /// Sizes the ribbon labels and buttons for the screen scale, subscribes the field and
        /// button handlers that feed DataUpdate, and registers the listed action names through
        /// AddNonRepeatAction.
        /// </summary>
        public SurveyCommands(MasterForm master)
            : base(master)
        {

            // Pixel sizes are multiplied by the screen scale and truncated: at a scale of 1.5 the
            // 56-pixel labels become 84 pixels and the 21-pixel buttons become 31 by 31.
            double f = master.ScreenScale;
            master.PointNumberLabel.Width = (int)(56 * f);
            master.PointCodeLabel.Width = (int)(56 * f);
            master.PointSymbolLabel.Width = (int)(56 * f);
            master.PointStepLabel.Width = (int)(12 * f);
            master.PointSizeLabel.Width = (int)(12 * f);
            // The code field is made as wide as the number field, the step label with its top
            // padding counted twice, and the step field together, so it lines up under that row.
            master.PointCode.Width = master.PointNumber.Width + master.PointStepLabel.Width + master.PointStepLabel.PaddingTop * 2 + master.PointStep.Width;
            master.NumberShow.FixedSize = new Size((int)(21 * f), (int)(21 * f));
            master.CodeShow.FixedSize = new Size((int)(21 * f), (int)(21 * f));
            master.PointNumberPick.FixedSize = new Size((int)(21 * f), (int)(21 * f));
            master.PointCodePick.FixedSize = new Size((int)(21 * f), (int)(21 * f));

            // The sensor control is only shown when the stored setting is non-zero; a missing
            // setting reads as 0 and hides it.
            Master.SurveySensor.Visible = (Utility.SettingRead("Mittaus", "Ohjaus", 0) != 0);
            // Each text field gets both Validating, which fires when focus leaves, and KeyDown,
            // which lets Enter apply and Escape revert without leaving the field.
            Master.PointNumber.Validating += new System.ComponentModel.CancelEventHandler(Value_Validating);
            Master.PointNumber.KeyDown += new KeyEventHandler(Value_KeyDown);
            Master.PointStep.Validating += new System.ComponentModel.CancelEventHandler(Value_Validating);
            Master.PointStep.KeyDown += new KeyEventHandler(Value_KeyDown);
            Master.NumberShow.Click += new EventHandler(Show_Click);
            Master.PointCode.Validating += new System.ComponentModel.CancelEventHandler(Value_Validating);
            Master.PointCode.KeyDown += new KeyEventHandler(Value_KeyDown);
            Master.PointCode.DropDown += new EventHandler(PointCode_DropDown);
            Master.CodeShow.Click += new EventHandler(Show_Click);
            // The symbol combo uses SelectionChangeCommitted, which WinForms raises only for a
            // user choice, so MenuUpdate setting SelectedIndex does not trigger a write.
            Master.PointSymbol.SelectionChangeCommitted += new EventHandler(Value_Selected);
            Master.PointSize.Validating += new System.ComponentModel.CancelEventHandler(Value_Validating);
            Master.PointSize.KeyDown += new KeyEventHandler(Value_KeyDown);
            Master.PointN.Validating += new System.ComponentModel.CancelEventHandler(Value_Validating);
            Master.PointN.KeyDown += new KeyEventHandler(Value_KeyDown);
            Master.PointNOff.Validating += new System.ComponentModel.CancelEventHandler(Value_Validating);
            Master.PointNOff.KeyDown += new KeyEventHandler(Value_KeyDown);
            Master.NShow.Click += new EventHandler(Show_Click);
            Master.PointE.Validating += new System.ComponentModel.CancelEventHandler(Value_Validating);
            Master.PointE.KeyDown += new KeyEventHandler(Value_KeyDown);
            Master.PointEOff.Validating += new System.ComponentModel.CancelEventHandler(Value_Validating);
            Master.PointEOff.KeyDown += new KeyEventHandler(Value_KeyDown);
            Master.EShow.Click += new EventHandler(Show_Click);
            Master.PointZ.Validating += new System.ComponentModel.CancelEventHandler(Value_Validating);
            Master.PointZ.KeyDown += new KeyEventHandler(Value_KeyDown);
            Master.PointZOff.Validating += new System.ComponentModel.CancelEventHandler(Value_Validating);
            Master.PointZOff.KeyDown += new KeyEventHandler(Value_KeyDown);
            Master.ZShow.Click += new EventHandler(Show_Click);
            Master.NEZLock.Click += new EventHandler(Lock_Click);
            Master.ZLock.Click += new EventHandler(Lock_Click);
            Master.AddNonRepeatAction("PrepareHelmert");
            Master.AddNonRepeatAction("PrepareHelmert3d");
            Master.AddNonRepeatAction("PointAuto");
            Master.AddNonRepeatAction("PointsOrganize");
            Master.AddNonRepeatAction("PointsSelect");
            Master.AddNonRepeatAction("ABLock");
            Master.AddNonRepeatAction("PointsImport");
            Master.AddNonRepeatAction("PointsExport");
            Master.AddNonRepeatAction("PointsImportExport");
            Master.AddNonRepeatAction("PointsEureffin");
            Master.AddNonRepeatAction("PointsControl");
            Master.AddNonRepeatAction("PointsLeveling");
            Master.AddNonRepeatAction("PointsList");
            Master.AddNonRepeatAction("Sensor");
        }

        /// <summary>
        /// Unsubscribes the handlers wired in the constructor. Removal works with freshly created
        /// delegates because delegates compare equal when their target and method match.
        /// </summary>
        ~SurveyCommands()
        {
            Master.PointNumber.Validating -= new System.ComponentModel.CancelEventHandler(Value_Validating);
            Master.PointNumber.KeyDown -= new KeyEventHandler(Value_KeyDown);
            Master.NumberShow.Click -= new EventHandler(Show_Click);
            Master.PointCode.Validating -= new System.ComponentModel.CancelEventHandler(Value_Validating);
            Master.PointCode.KeyDown -= new KeyEventHandler(Value_KeyDown);
            Master.PointCode.DropDown -= new EventHandler(PointCode_DropDown);
            Master.CodeShow.Click -= new EventHandler(Show_Click);
            Master.PointSymbol.SelectionChangeCommitted -= new EventHandler(Value_Selected);
            Master.PointSize.Validating -= new System.ComponentModel.CancelEventHandler(Value_Validating);
            Master.PointSize.KeyDown -= new KeyEventHandler(Value_KeyDown);
            Master.PointN.Validating -= new System.ComponentModel.CancelEventHandler(Value_Validating);
            Master.PointN.KeyDown -= new KeyEventHandler(Value_KeyDown);
            Master.PointNOff.Validating -= new System.ComponentModel.CancelEventHandler(Value_Validating);
            Master.PointNOff.KeyDown -= new KeyEventHandler(Value_KeyDown);
            Master.NShow.Click -= new EventHandler(Show_Click);
            Master.PointE.Validating -= new System.ComponentModel.CancelEventHandler(Value_Validating);
            Master.PointE.KeyDown -= new KeyEventHandler(Value_KeyDown);
            Master.PointEOff.Validating -= new System.ComponentModel.CancelEventHandler(Value_Validating);
            Master.PointEOff.KeyDown -= new KeyEventHandler(Value_KeyDown);
            Master.EShow.Click -= new EventHandler(Show_Click);
            Master.PointZ.Validating -= new System.ComponentModel.CancelEventHandler(Value_Validating);
            Master.PointZ.KeyDown -= new KeyEventHandler(Value_KeyDown);
            Master.PointZOff.Validating -= new System.ComponentModel.CancelEventHandler(Value_Validating);
            Master.PointZOff.KeyDown -= new KeyEventHandler(Value_KeyDown);
            Master.ZShow.Click -= new EventHandler(Show_Click);
            Master.NEZLock.Click -= new EventHandler(Lock_Click);
            Master.ZLock.Click -= new EventHandler(Lock_Click);
        }

        /// <summary>
        /// Refreshes the survey ribbon. When selectionupdate is set, it merges the selected survey
        /// points into the cached field values, or loads the layer "0" defaults when nothing
        /// mergeable is selected. It then writes every cache into its control, stores the same text
        /// in the control's Tag as the committed value, and sets the enabled and checked state of
        /// each survey command.
        /// </summary>
        public override void MenuUpdate()
        {
            updating = true;
            vdDocument doc = Master.Document;
            vdSelection sel = Master.Selection;
            bool idle = Master.Idle;
            // selex, ablock and idle feed most enable rules below; many of them switch on ablock
            // && abselected, the A/B mode with a valid pair.
            bool selex = sel.Count != 0;
            bool ablock = Master.ABLock.Checked;
            bool check = Master.Action("PrepareCheck");
            // PrepareCheck stays enabled while its own action runs, so its button can show the
            // checked state.
            Utility.MenuEnable(Master.PrepareCheck, idle | check);
            Utility.MenuCheck(Master.PrepareCheck, check);
            Utility.MenuEnable(Master.PrepareHelmert, idle && doc.ActiveLayOut.Entities.Count != 0);
            Utility.MenuEnable(Master.PrepareHelmert3d, idle && doc.ActiveLayOut.Entities.Count != 0);
            // Every cache is reset first, so a field that no selected point supplies ends up empty
            // or unchecked rather than keeping an old value.
            if (selectionupdate)
            {
                number = "";
                step = "";
                code = "";
                n = "";
                noff = "0";
                e = "";
                eoff = "0";
                z = "";
                zoff = "0";
                symbol = "";
                size = "";
                nrshow = CheckState.Unchecked;
                cdshow = CheckState.Unchecked;
                nshow = CheckState.Unchecked;
                eshow = CheckState.Unchecked;
                zshow = CheckState.Unchecked;
                int cnt = sel.Count;
                ptselected = false;
                ctlexist = false;
                ctlselected = false;
                abselected = false;
                pa = null;
                pb = null;
                if (selex)
                {
                    vdFigure fig = sel[0];
                    // A/B pair detection only looks at the first two entries of the selection;
                    // both must be live survey point inserts.
                    if (sel.Count > 1 && !fig.Deleted && fig is vdInsert && fig.XProperties.FindName("MM_PNT") != null)
                    {
                        pa = (fig as vdInsert).InsertionPoint;

                        fig = sel[1];
                        if (!fig.Deleted && fig is vdInsert && fig.XProperties.FindName("MM_PNT") != null)
                        {
                            pb = (fig as vdInsert).InsertionPoint;
                            // The threshold is 1 mm in either unit: 1.0 in a millimetre drawing,
                            // 0.001 in a metre drawing. Two points 0.4 mm apart in plan are
                            // therefore not accepted as an A/B pair.
                            double tol = Utility.UnitIsMM(doc) ? 1.0 : 0.001; // 1 mm
                            abselected = pa.Distance2D(pb) > tol;
                        }

                        // A failed pair clears pa and pb so no stale pair from the first entry is
                        // kept.
                        if (!abselected)
                        {
                            pa = null;
                            pb = null;
                        }
                   }
                    // With A/B mode active the selected points are not merged; the fields then
                    // show the layer defaults loaded further down.
                    if (!ablock || !abselected)
                    {
                        for (int i = 0; i < cnt; i++)
                        {
                            fig = sel[i];
                            if (!fig.Deleted && fig is vdInsert)
                            {
                                if (fig.XProperties.FindName("MM_PNT") != null)
                                {
                                    vdInsert ins = (vdInsert)fig;
                                    string attrnr;
                                    bool attrnrshow;
                                    // AttribGet is called here for its visibility flags. The
                                    // number and code text is then taken from the insert's
                                    // XProperties, and the coordinates from the insertion point,
                                    // which the following lines write over the attribute values.
                                    AttribGet(ins, "MM_NR", out attrnr, out attrnrshow);
                                    string attrcd;
                                    bool attrcdshow;
                                    AttribGet(ins, "MM_CD", out attrcd, out attrcdshow);
                                    attrnr = Utility.PropertyGet(ins, "MM_NR", "");
                                    attrcd = Utility.PropertyGet(ins, "MM_CD", "");
                                    string attrn;
                                    bool attrnshow;
                                    AttribGet(ins, "MM_N", out attrn, out attrnshow);
                                    string attre;
                                    bool attreshow;
                                    AttribGet(ins, "MM_E", out attre, out attreshow);
                                    string attrz;
                                    bool attrzshow;
                                    AttribGet(ins, "MM_Z", out attrz, out attrzshow);
                                    // N is the drawing y, E is x and Z is z, formatted in metres;
                                    // the same mapping is used throughout this class.
                                    attrn = Utility.NumberFormat(Master, ins.InsertionPoint.y, Utility.NumberUnit.m);
                                    attre = Utility.NumberFormat(Master, ins.InsertionPoint.x, Utility.NumberUnit.m);
                                    attrz = Utility.NumberFormat(Master, ins.InsertionPoint.z, Utility.NumberUnit.m);
                                    string attrsymbol = ins.Block.Name;
                                    // Size is the mean of the X and Y scale factors, formatted as
                                    // millimetres; DataUpdate always writes one size to all three
                                    // scales.
                                    string attrsize = Utility.NumberFormat(Master, (ins.Xscale + ins.Yscale) / 2, Utility.NumberUnit.mm);
                                    // The first survey point fills the caches. If a control insert
                                    // was met earlier, only its size is compared, because the
                                    // control insert left the other caches empty.
                                    if (!ptselected)
                                    {
                                        if (!ctlselected)
                                        {
                                            number = attrnr;
                                            nrshow = attrnrshow ? CheckState.Checked : CheckState.Unchecked;
                                            code = attrcd;
                                            cdshow = attrcdshow ? CheckState.Checked : CheckState.Unchecked;
                                            n = attrn;
                                            nshow = attrnshow ? CheckState.Checked : CheckState.Unchecked;
                                            e = attre;
                                            eshow = attreshow ? CheckState.Checked : CheckState.Unchecked;
                                            z = attrz;
                                            zshow = attrzshow ? CheckState.Checked : CheckState.Unchecked;
                                            symbol = attrsymbol;
                                            size = attrsize;
                                        }
                                        else
                                        {
                                            // The point's size differs from the control insert's
                                            // size, so size becomes mixed.
                                            if (size != attrsize)
                                            {
                                                size = null;
                                            }
                                        }
                                        ptselected = true;
                                    }
                                    else
                                    {
                                        // Each later point blanks out any field that differs from
                                        // the cache. For codes "A" and "B" the code becomes null
                                        // and the field shows empty; a shown and a hidden number
                                        // attribute give Indeterminate.
                                        if (!Utility.StringEqual(number, attrnr))
                                        {
                                            number = null;
                                        }
                                        if (nrshow != (attrnrshow ? CheckState.Checked : CheckState.Unchecked))
                                        {
                                            nrshow = CheckState.Indeterminate;
                                        }
                                        if (!Utility.StringEqual(code, attrcd))
                                        {
                                            code = null;
                                        }
                                        if (cdshow != (attrcdshow ? CheckState.Checked : CheckState.Unchecked))
                                        {
                                            cdshow = CheckState.Indeterminate;
                                        }
                                        if (!Utility.StringEqual(n, attrn))
                                        {
                                            n = null;
                                        }
                                        if (nshow != (attrnshow ? CheckState.Checked : CheckState.Unchecked))
                                        {
                                            nshow = CheckState.Indeterminate;
                                        }
                                        if (!Utility.StringEqual(e, attre))
                                        {
                                            e = null;
                                        }
                                        if (eshow != (attreshow ? CheckState.Checked : CheckState.Unchecked))
                                        {
                                            eshow = CheckState.Indeterminate;
                                        }
                                        if (!Utility.StringEqual(z, attrz))
                                        {
                                            z = null;
                                        }
                                        if (zshow != (attrzshow ? CheckState.Checked : CheckState.Unchecked))
                                        {
                                            zshow = CheckState.Indeterminate;
                                        }
                                        if (symbol != attrsymbol)
                                        {
                                            symbol = null;
                                        }
                                        if (size != attrsize)
                                        {
                                            size = null;
                                        }
                                    }
                                }
                                else if (fig.XProperties.FindName("MM_CTL") != null || fig.XProperties.FindName("MM_PLN") != null)
                                {
                                    // Control and plan inserts contribute only their size to the
                                    // merge, compared against any survey point seen before.
                                    vdInsert ins = (vdInsert)fig;
                                    string attrsize = Utility.NumberFormat(Master, (ins.Xscale + ins.Yscale) / 2, Utility.NumberUnit.mm);
                                    if (!ctlselected)
                                    {
                                        if (!ptselected)
                                        {
                                            size = attrsize;
                                        }
                                        else
                                        {
                                            if (size != attrsize)
                                            {
                                                size = null;
                                            }
                                        }
                                        ctlselected = true;
                                    }
                                    else
                                    {
                                        if (size != attrsize)
                                        {
                                            size = null;
                                        }
                                    }
                                }
                                else if (!ctlexist)
                                {
                                    if (fig.XProperties.FindName("MM_CTL") != null || fig.XProperties.FindName("MM_PLN") != null)
                                    {
                                        ctlexist = true;
                                    }
                                }
                            }
                        }
                    }
                }
                // With no point selected, the whole layout is scanned until both a survey point
                // and a control or plan insert have been found.
                if (ptselected)
                {
                    ptexist = true;
                }
                else
                {
                    cnt = doc.ActiveLayOut.Entities.Count;
                    if (cnt != 0)
                    {
                        vdEntities ents = doc.ActiveLayOut.Entities;
                        for (int i = 0; i < cnt; i++)
                        {
                            vdFigure fig = ents[i];
                            if (!fig.Deleted && fig is vdInsert)
                            {
                                if (!ptexist && fig.XProperties.FindName("MM_PNT") != null)
                                {
                                    ptexist = true;
                                }
                                if (!ctlexist)
                                {
                                    if (fig.XProperties.FindName("MM_CTL") != null || fig.XProperties.FindName("MM_PLN") != null)
                                    {
                                        ctlexist = true;
                                    }
                                }
                                if (ptexist && ctlexist)
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
                // Layer "0" holds the defaults for new points as XProperties. The step is always
                // read from it, even with points selected.
                vdLayer lay = doc.Layers.FindName("0");
                step = Utility.PropertyGet(lay, "MM_STEP", "1");
                // Parsed as (!ptselected && !ctlselected) || (ablock && abselected). The size
                // default falls back to the stored program setting, and that setting itself to
                // "500".
                if (!ptselected && !ctlselected || ablock && abselected)
                {
                    number = Utility.PropertyGet(lay, "MM_NR", "1");
                    nrshow = (CheckState)Utility.PropertyGet(lay, "MM_NRSHOW", (int)CheckState.Checked);
                    code = Utility.PropertyGet(lay, "MM_CD", "");
                    cdshow = (CheckState)Utility.PropertyGet(lay, "MM_CDSHOW", (int)CheckState.Checked);
                    n = Utility.PropertyGet(lay, "MM_N", Utility.NumberFormat(Master, 0, Utility.NumberUnit.m));
                    noff = Utility.PropertyGet(lay, "MM_NOFF", Utility.NumberFormat(Master, 0, Utility.NumberUnit.mm));
                    nshow = (CheckState)Utility.PropertyGet(lay, "MM_NSHOW", (int)CheckState.Unchecked);
                    e = Utility.PropertyGet(lay, "MM_E", Utility.NumberFormat(Master, 0, Utility.NumberUnit.m));
                    eoff = Utility.PropertyGet(lay, "MM_EOFF", Utility.NumberFormat(Master, 0, Utility.NumberUnit.mm));
                    eshow = (CheckState)Utility.PropertyGet(lay, "MM_ESHOW", (int)CheckState.Unchecked);
                    z = Utility.PropertyGet(lay, "MM_Z", Utility.NumberFormat(Master, 0, Utility.NumberUnit.m));
                    zoff = Utility.PropertyGet(lay, "MM_ZOFF", Utility.NumberFormat(Master, 0, Utility.NumberUnit.mm));
                    zshow = (CheckState)Utility.PropertyGet(lay, "MM_ZSHOW", (int)CheckState.Unchecked);
                    symbol = Utility.PropertyGet(lay, "MM_SYMBOL", "MM_POINT");
                    size = Utility.PropertyGet(lay, "MM_SIZE", Utility.SettingRead("Kuva", "Merkki", "500"));
                }
            }
            // Tag keeps the text as last committed. Value_Validating treats Text equal to Tag as
            // no change and Escape restores Tag, so Text and Tag are always set in pairs here.
            Master.PointNumber.Text = number;
            Master.PointNumber.Tag = Master.PointNumber.Text;
            Master.PointStep.Text = step;
            Master.PointStep.Tag = Master.PointStep.Text;
            StateSet(Master.NumberShow, nrshow);
            Master.PointCode.Text = code;
            Master.PointCode.Tag = Master.PointCode.Text;
            StateSet(Master.CodeShow, cdshow);
            Master.PointN.Text = n;
            Master.PointN.Tag = Master.PointN.Text;
            Master.PointNOff.Text = noff;
            Master.PointNOff.Tag = Master.PointNOff.Text;
            StateSet(Master.NShow, nshow);
            Master.PointE.Text = e;
            Master.PointE.Tag = Master.PointE.Text;
            Master.PointEOff.Text = eoff;
            Master.PointEOff.Tag = Master.PointEOff.Text;
            StateSet(Master.EShow, eshow);
            Master.PointZ.Text = z;
            Master.PointZ.Tag = Master.PointZ.Text;
            Master.PointZOff.Text = zoff;
            Master.PointZOff.Tag = Master.PointZOff.Text;
            StateSet(Master.ZShow, zshow);
            // A symbol not in symbolnames, including a null from mixed symbols, gives index -1 and
            // leaves the combo without a selection.
            Master.PointSymbol.SelectedIndex = Array.IndexOf(symbolnames, symbol);
            Master.PointSize.Text = size;
            Master.PointSize.Tag = Master.PointSize.Text;
            // Number, step, code, symbol and coordinate fields are disabled while a control or
            // plan insert is selected, since DataUpdate only changes size on those.
            Utility.MenuEnable(Master.PointNumberLabel, idle && !ctlselected);
            Utility.MenuEnable(Master.PointNumber, idle && !ctlselected);
            Utility.MenuEnable(Master.PointStepLabel, idle && !ctlselected);
            Utility.MenuEnable(Master.PointStep, idle && !ctlselected);
            Utility.MenuEnable(Master.NumberShow, idle && !ctlselected);
            bool picknumber = Master.Action("PointNumberPick");
            // C# binds | tighter than &&, so this reads (idle | picknumber) && !ctlselected. The
            // pick button stays enabled while its own action runs, but never with a control insert
            // selected.
            Utility.MenuEnable(Master.PointNumberPick, idle | picknumber && !ctlselected);
            Utility.MenuCheck(Master.PointNumberPick, picknumber);
            // Code and symbol stay usable during an insertion loop so they can be changed between
            // picks; the loops re-read the symbol on each pass.
            Utility.MenuEnable(Master.PointCodeLabel, (idle || inserting) && !ctlselected);
            Utility.MenuEnable(Master.PointCode, (idle || inserting) && !ctlselected);
            Utility.MenuEnable(Master.CodeShow, idle && !ctlselected);
            bool pickcode = Master.Action("PointCodePick");
            Utility.MenuEnable(Master.PointCodePick, idle | pickcode && !ctlselected);
            Utility.MenuCheck(Master.PointCodePick, pickcode);
            Utility.MenuEnable(Master.PointSymbolLabel, (idle || inserting) && !ctlselected);
            Utility.MenuEnable(Master.PointSymbol, (idle || inserting) && !ctlselected);
            Utility.MenuEnable(Master.PointSizeLabel, idle);
            Utility.MenuEnable(Master.PointSize, idle);
            // The N/E/Z lock is only offered with nothing selected. With it on, PointInsert places
            // a point straight from the typed N, E and Z instead of a pick.
            Utility.MenuEnable(Master.NEZLock, idle && !ptselected && !ctlselected && (!ablock || !abselected));
            Utility.MenuEnable(Master.ABLock, idle && abselected);
            bool lockn = StateGet(Master.NEZLock);
            // N and E are editable when the lock is on (values for a new point) or when points are
            // selected (values to move them to).
            bool ena = idle && (lockn || ptselected);
            Utility.MenuEnable(Master.PointNLabel, idle && !ctlselected);
            // In A/B mode the labels switch to A, B and C, the coordinate fields stay enabled and
            // the offset fields are disabled, matching what CalcABCoordinates uses.
            Master.PointNLabel.Text = ablock && abselected ? "A" : "N";
            Utility.MenuEnable(Master.PointN, ena && !ctlselected || ablock && abselected);
            Utility.MenuEnable(Master.PointNOffLabel, idle && !ctlselected && (!ablock || !abselected));
            Utility.MenuEnable(Master.PointNOff, idle && !ctlselected && (!ablock || !abselected));
            Utility.MenuEnable(Master.NShow, idle && !ctlselected);
            Utility.MenuEnable(Master.PointELabel, idle && !ctlselected);
            Master.PointELabel.Text = ablock && abselected ? "B" : "E";
            Utility.MenuEnable(Master.PointE, ena && !ctlselected || ablock && abselected);
            Utility.MenuEnable(Master.PointEOffLabel, idle && !ctlselected && (!ablock || !abselected));
            Utility.MenuEnable(Master.PointEOff, idle && !ctlselected && (!ablock || !abselected));
            Utility.MenuEnable(Master.EShow, idle && !ctlselected);
            // The Z lock is offered only while the N/E/Z lock is off, as the N/E/Z lock already
            // takes Z from the field.
            Utility.MenuEnable(Master.ZLock, idle && !lockn && !ptselected && !ctlselected && (!ablock || !abselected));
            bool lockz = StateGet(Master.ZLock);
            // Parsed as (lockz | lockn) || ptselected.
            bool enaz = idle && (lockz | lockn || ptselected);
            Utility.MenuEnable(Master.PointZLabel, idle && !ctlselected);
            string ptzatext = pa != null ? Utility.NumberFormat(Master, pa.z, Utility.NumberUnit.m) : null;
            string ptzbtext = pb != null ? Utility.NumberFormat(Master, pb.z, Utility.NumberUnit.m) : null;
            // The third label is C only when A and B differ in height at display precision.
            // CalcABCoordinates makes the same text comparison and then measures C along a tilted
            // normal instead of as an absolute Z.
            Master.PointZLabel.Text = ablock && abselected && ptzatext != ptzbtext ? "C" : "Z";
            Utility.MenuEnable(Master.PointZ, enaz && !ctlselected || ablock && abselected);
            Utility.MenuEnable(Master.PointZOffLabel, idle && !ctlselected && (!ablock || !abselected));
            Utility.MenuEnable(Master.PointZOff, idle && !ctlselected && (!ablock || !abselected));
            Utility.MenuEnable(Master.ZShow, idle && !ctlselected);
            // insert is true while any of the six placement actions is running. Every placement
            // button is then enabled and shown checked, so each one reflects the running command.
            bool insert = Master.Action("PointInsert") || Master.Action("PointInsertLL") || Master.Action("PointInsertPL") || Master.Action("PointInsertC")
                || Master.Action("PointInsertAskNumber") || Master.Action("PointInsertPolygonCenter");
            // PointInsert is also allowed with points selected in A/B mode, where it places a
            // point in the A/B frame; the other placement commands need no point selected.
            Utility.MenuEnable(Master.PointInsert, idle && (!ptselected || ablock && abselected) || insert);
            Utility.MenuCheck(Master.PointInsert, insert, true);
            Utility.MenuEnable(Master.PointInsertLL, (idle && !ptselected && (!ablock || !abselected)) || insert);
            Utility.MenuCheck(Master.PointInsertLL, insert, true);
            Utility.MenuEnable(Master.PointInsertPL, (idle && !ptselected && (!ablock || !abselected)) || insert);
            Utility.MenuCheck(Master.PointInsertPL, insert, true);
            Utility.MenuEnable(Master.PointInsertC, (idle && !ptselected && (!ablock || !abselected)) || insert);
            Utility.MenuCheck(Master.PointInsertC, insert, true);
            Utility.MenuEnable(Master.PointInsertAskNumber, (idle && !ptselected && (!ablock || !abselected)) || insert);
            Utility.MenuCheck(Master.PointInsertAskNumber, insert, true);
            Utility.MenuEnable(Master.PointInsertPolygonCenter, (idle && !ptselected && (!ablock || !abselected)) || insert);
            Utility.MenuCheck(Master.PointInsertPolygonCenter, insert, true);
            Utility.MenuEnable(Master.PointsUpdate, idle && ptexist);
            Utility.MenuEnable(Master.PointAuto, idle & selex);
            Utility.MenuEnable(Master.PointsOrganize, idle && ptexist);
            bool selectarea = Master.Action("PointsSelectArea");
            Utility.MenuEnable(Master.PointsSelectAll, (idle && ptexist) | selectarea);
            Utility.MenuCheck(Master.PointsSelectAll, selectarea, true);
            Utility.MenuEnable(Master.PointsSelectArea, (idle && ptexist) | selectarea);
            Utility.MenuCheck(Master.PointsSelectArea, selectarea, true);
            Utility.MenuEnable(Master.PointsImport, idle);
            Utility.MenuEnable(Master.PointsExport, idle && ptexist);
            Utility.MenuEnable(Master.PointsImportExport, idle);
            Utility.MenuEnable(Master.PointsEureffin, idle && ptexist);
            Utility.MenuEnable(Master.PointsControl, idle);
            Utility.MenuEnable(Master.PointsLeveling, idle);
            Utility.MenuEnable(Master.PointsList, idle);
            Utility.MenuEnable(Master.Sensor, idle);
            updating = false;
        }

        /// <summary>
        /// Marks the cached field values as stale; the next MenuUpdate rebuilds them from the new
        /// selection.
        /// </summary>
        public override void SelectionChanged()
        {
            selectionupdate = true;
        }

        /// <summary>
        /// Reads an attribute by tag from the insert. A missing attribute yields an empty string
        /// and false, so callers never get null back from it.
        /// </summary>
        private static void AttribGet(vdInsert ins, string name, out string value, out bool show)
        {
            vdAttrib att = ins.Attributes.FindTagName(name);
            if (att != null)
            {
                value = att.ValueString;
                show = att.visibility == vdFigure.VisibilityEnum.Visible;
            }
            else
            {
                value = "";
                show = false;
            }
        }

        /// <summary>
        /// Writes value and visibility into an existing attribute; if the insert has no attribute
        /// with that tag, nothing happens. Invalidating before and after the change redraws both
        /// the old and the new extent.
        /// </summary>
        private static void AttribSet(vdInsert ins, string name, string value, bool show)
        {
            vdAttrib att = ins.Attributes.FindTagName(name);
            if (att != null)
            {
                att.Invalidate();
                att.ValueString = value;
                att.visibility = show ? vdFigure.VisibilityEnum.Visible : vdFigure.VisibilityEnum.Invisible;
                att.Update();
                att.Invalidate();
            }
        }

        /// <summary>
        /// A show or lock button's state lives in its Tag as a bool. An Indeterminate button has a
        /// null Tag and reads as false.
        /// </summary>
        private bool StateGet(ButtonItem btn)
        {
            return btn.Tag != null && (bool)btn.Tag;
        }

        /// <summary>
        /// Shows the three-way visibility state on a button by its image and stores it in Tag as
        /// true, false or null.
        /// </summary>
        private void StateSet(ButtonItem btn, CheckState state)
        {
            if (state == CheckState.Indeterminate)
            {
                btn.Image = Properties.Resources.VisibleInd;
                btn.Tag = null;
            }
            else if (state == CheckState.Checked)
            {
                btn.Image = Properties.Resources.Visible;
                btn.Tag = true;
            }
            else
            {
                btn.Image = Properties.Resources.VisibleNot;
                btn.Tag = false;
            }
        }

        /// <summary>
        /// Reports the ptexist flag as last computed by MenuUpdate.
        /// </summary>
        public bool PointsExists()
        {
            return ptexist;
        }

        /// <summary>
        /// Adds one survey point from point data. PointData.ToDrawing converts the point in place
        /// to drawing coordinates, DataUpdate with a null sender creates the insert on
        /// _MITTAPISTEET, and a given layer other than that one replaces it. forceCode true keeps
        /// the point's code out of the layer "0" default.
        /// </summary>
        public vdInsert Insert(PointData.Point point, bool forceCode, vdLayer layer = null)
        {
            PointData.ToDrawing(Master.Document, ref point);
            var ins = DataUpdate(null, point, forceCode);
            if (layer != null && layer.Name != "_MITTAPISTEET")
            {
                ins.Layer = layer;
            }
            return ins;
        }

        /// <summary>
        /// Collects survey points, or MM_CTL inserts when control is set, either from the selection
        /// or from every live entity of the active layout. Returns false when none is found; points
        /// is then an empty array.
        /// </summary>
        public static bool ReadList(MasterForm master, bool selected, bool control, out PointData.Point[] points)
        {
            points = null;
            List<PointData.Point> pointlist = new List<PointData.Point>();
            vdDocument doc = master.Document;
            // For the whole layout a fresh vdSelection is filled, so the same loop serves both
            // cases.
            vdSelection sel = selected ? master.Selection : new vdSelection();
            if (!selected)
            {
                foreach (vdFigure fig in doc.ActiveLayOut.Entities)
                {
                    if (!fig.Deleted)
                    {
                        sel.AddItem(fig);
                    }
                }
            }
            string attrname = control ? "MM_CTL" : "MM_PNT";
            int cnt = sel.Count;
            for (int i = 0; i < cnt; i++)
            {
                master.Progress.Percent(Utility.Percent(i, cnt));
                vdFigure fig = sel[i];
                if (!fig.Deleted && fig is vdInsert && fig.XProperties.FindName(attrname) != null)
                {
                    vdInsert ins = (vdInsert)fig;
                    bool show;
                    PointData.Point point = PointData.FromDrawingPoint(doc, ins.InsertionPoint);
                    // Control inserts store their number only as an attribute, survey points in
                    // the MM_NR and MM_CD XProperties.
                    if (control)
                    {
                        AttribGet(ins, "MM_NR", out point.Number, out show);
                    }
                    else
                    {
                        point.Number = Utility.PropertyGet(ins, "MM_NR", "");
                        point.Code = Utility.PropertyGet(ins, "MM_CD", "");
                    }
                    point.Insert = ins;
                    if (control)
                    {
                        // A missing or empty deviation attribute reads as "0", so every control
                        // point carries four numeric strings.
                        AttribGet(ins, "MM_DN", out point.dN, out show);
                        if (Utility.StringEmpty(point.dN))
                        {
                            point.dN = "0";
                        }
                        AttribGet(ins, "MM_DE", out point.dE, out show);
                        if (Utility.StringEmpty(point.dE))
                        {
                            point.dE = "0";
                        }
                        AttribGet(ins, "MM_DNE", out point.dNE, out show);
                        if (Utility.StringEmpty(point.dNE))
                        {
                            point.dNE = "0";
                        }
                        AttribGet(ins, "MM_DZ", out point.dZ, out show);
                        if (Utility.StringEmpty(point.dZ))
                        {
                            point.dZ = "0";
                        }
                        // For an MM_REAL_LEVEL block the MM_D attribute replaces dZ, again with
                        // "0" for empty.
                        if (ins.Block.Name == "MM_REAL_LEVEL")
                        {
                            AttribGet(ins, "MM_D", out point.dZ, out show);
                            if (Utility.StringEmpty(point.dZ))
                            {
                                point.dZ = "0";
                            }
                        }
                    }
                    pointlist.Add(point);
                }
            }
            // The progress bar is reset whether or not points were found.
            master.Progress.Percent(0);
            points = pointlist.ToArray();
            return pointlist.Count != 0;
        }

        /// <summary>
        /// Shows a dimension check between two points: the first two selected survey points, or
        /// picks for whichever is missing. The dialog lists both coordinates, plan, slope and
        /// height distances, the bearing and vertical angle in gon, and the gradient when both
        /// distances are non-zero.
        /// </summary>
        public void PrepareCheck()
        {
            vdFigure fig;
            gPoint pt1 = null;
            gPoint pt2 = null;
            vdSelection sel = Master.Selection;
            int cnt = sel.Count;
            for (int i = 0; i < cnt; i++)
            {
                // The loop stops at the second survey point found, so further selected points are
                // ignored.
                fig = (vdFigure)sel[i];
                if (!fig.Deleted && fig is vdInsert && fig.XProperties.FindName("MM_PNT") != null)
                {
                    if (pt1 == null)
                    {
                        pt1 = (fig as vdInsert).InsertionPoint;
                    }
                    else
                    {
                        pt2 = (fig as vdInsert).InsertionPoint;
                        break;
                    }
                }
            }
            var doc = Master.Document;
            if (pt1 == null || pt2 == null)
            {
                // A selected point is in world coordinates. The picks are in user coordinates, so a
                // selected first point is taken to them as the second pick's reference point.
                if (pt1 == null)
                {
                    doc.Prompt("Osoita ensimmäinen piste");
                    doc.ActionUtility.getUserPoint(out pt1);
                    doc.Prompt(null);
                }
                else
                {
                    pt1 = doc.World2UserMatrix.Transform(pt1);
                }
                if (pt1 != null)
                {
                    doc.Prompt("Osoita toinen piste");
                    doc.ActionUtility.getUserRefPoint(pt1, out pt2);
                    doc.Prompt(null);
                    // Both points are now in user coordinates, a selected first point too, and
                    // both are transformed back to world.
                    if (pt2 != null)
                    {
                        pt1 = doc.User2WorldMatrix.Transform(pt1);
                        pt2 = doc.User2WorldMatrix.Transform(pt2);
                    }
                }
            }
            if (pt1 != null && pt2 != null)
            {
                var dlg = new InfoDialog(doc, "Mitoitustarkistus");
                dlg.Add("1. piste N (m)", Utility.NumberFormat(Master, pt1.y, Utility.NumberUnit.m), true);
                dlg.Add("1. piste E (m)", Utility.NumberFormat(Master, pt1.x, Utility.NumberUnit.m), true);
                dlg.Add("1. piste Z (m)", Utility.NumberFormat(Master, pt1.z, Utility.NumberUnit.m), true);
                dlg.Add(null, null, false);
                dlg.Add("2. piste N (m)", Utility.NumberFormat(Master, pt2.y, Utility.NumberUnit.m), true);
                dlg.Add("2. piste E (m)", Utility.NumberFormat(Master, pt2.x, Utility.NumberUnit.m), true);
                dlg.Add("2. piste Z (m)", Utility.NumberFormat(Master, pt2.z, Utility.NumberUnit.m), true);
                dlg.Add(null, null, false);
                // d is the plan distance; the two single-axis rows that follow are |Δy| and |Δx|.
                double d = gPoint.Distance2D(pt1, pt2);
                dlg.Add("Etäisyys (m)", Utility.NumberFormat(Master, d, Utility.NumberUnit.m), true);
                dlg.Add("Vinoetäisyys (m)", Utility.NumberFormat(Master, gPoint.Distance3D(pt1, pt2), Utility.NumberUnit.m), true);
                dlg.Add("Pystyetäisyys (m)", Utility.NumberFormat(Master, System.Math.Abs(pt2.y - pt1.y), Utility.NumberUnit.m), true);
                dlg.Add("Vaakaetäisyys (m)", Utility.NumberFormat(Master, System.Math.Abs(pt2.x - pt1.x), Utility.NumberUnit.m), true);
                double dz = System.Math.Abs(pt2.z - pt1.z);
                dlg.Add("Korkeusero (m)", Utility.NumberFormat(Master, dz, Utility.NumberUnit.m), true);
                // Bearing in gon (400 per turn), measured from the N axis towards E;
                // double.Epsilon in the denominator keeps Δy = 0 from dividing by zero. Atan only
                // covers a half turn, so the rules below fix the quadrant: for Δx = 1 and Δy = −1
                // it gives −50 gon, which the SE rule turns into 200 − 50 = 150 gon.
                double a = System.Math.Atan((pt2.x - pt1.x) / (pt2.y - pt1.y + double.Epsilon)) * 200 / Math.PI;
                // Exact axis directions are set outright: due N gives 0, due E 100, due S 200 and
                // due W 300 gon.
                if (pt1.x == pt2.x && pt2.y > pt1.y) { a = 0; }
                if (pt1.y == pt2.y && pt2.x > pt1.x) { a = 100; }
                if (pt1.x == pt2.x && pt1.y > pt2.y) { a = 200; }
                if (pt1.y == pt2.y && pt1.x > pt2.x) { a = 300; }
                // Remaining quadrants: SE gives 200 − |a|, SW 200 + |a|, NW 400 − |a|; NE keeps
                // the atan value. For Δx = −1, Δy = 1 that is 400 − 50 = 350 gon.
                if (pt1.y > pt2.y && pt1.x < pt2.x) { a = 200 - System.Math.Abs(a); }
                if (pt1.y > pt2.y && pt1.x > pt2.x) { a = 200 + System.Math.Abs(a); }
                if (pt1.y < pt2.y && pt1.x > pt2.x) { a = 400 - System.Math.Abs(a); }
                // A bearing that rounds to 400 at five decimals is shown as 0, and coincident
                // points give 0.
                if (System.Math.Round(a * 100000 + 0.5) / 100000 == 400) { a = 0; }
                if (pt1.x == pt2.x && pt1.y == pt2.y) { a = 0; }
                dlg.Add("Suuntakulma (gon)", Utility.NumberFormat(Master, a, Utility.NumberUnit.Scale), true);
                // a is reused for the vertical angle in radians, atan2 of height difference over
                // plan distance, then given in gon and, further down, in degrees. For d = 10 and
                // dz = 1 this is 6.35 gon or 5.71°, and the gradient rows show 10 % and 1 : 10.
                a = System.Math.Atan2(dz, d);
                double gon = a * 200 / Math.PI;
                dlg.Add("Pystykulma (gon)", Utility.NumberFormat(Master, gon, Utility.NumberUnit.Scale), true);
                dlg.Add(null, null, false);
                // The gradient rows need both distances above double.Epsilon, so a vertical or
                // level pair skips them instead of dividing by zero.
                if (d > double.Epsilon && dz > double.Epsilon)
                {
                    dlg.Add("Kaato (%)", Utility.NumberFormat(Master, dz / d * 100, Utility.NumberUnit.Scale), true);
                    dlg.Add("Kaltevuus (suhdeluku)", "1 : " + Utility.NumberFormat(Master, d / dz, Utility.NumberUnit.Scale), true);
                }
                double deg = a * 180 / Math.PI;
                dlg.Add("Nousukulma (aste)", Utility.NumberFormat(Master, deg, Utility.NumberUnit.Scale), true);
                dlg.Execute(Master);
                dlg.Dispose();
            }
        }

        public void PrepareHelmert()
        {
            HelmertDialog.Execute(Master, false);
        }

        public void PrepareHelmert3d()
        {
            Helmert3dDialog.Execute(this);
        }

        /// <summary>
        /// Master.Validate first commits or rejects the focused field, and the lock is toggled only
        /// if that succeeds. The state is kept in Tag and shown by the lock image, and MenuUpdate
        /// re-evaluates which coordinate fields are enabled.
        /// </summary>
        private void Lock_Click(object sender, EventArgs e)
        {
            if (Master.Validate())
            {
                ButtonItem btn = (ButtonItem)sender;
                bool state = !StateGet(btn);
                btn.Image = state ? Properties.Resources.Lock : Properties.Resources.LockNot;
                btn.Tag = state;
                MenuUpdate();
            }
        }

        /// <summary>
        /// Toggles a show button after committing the focused field, then applies it through
        /// DataUpdate with the button as sender, so only that attribute's visibility is written, to
        /// the selected points or to the layer defaults. An Indeterminate button reads as false, so
        /// the first click makes it Checked.
        /// </summary>
        private void Show_Click(object sender, EventArgs e)
        {
            if (Master.Validate())
            {
                ButtonItem btn = (ButtonItem)sender;
                bool state = !StateGet(btn);
                StateSet(btn, state ? CheckState.Checked : CheckState.Unchecked);
                DataUpdate(sender, default(PointData.Point), false);
            }
        }

        public void PointNumberPick()
        {
            PickNumberCode(true);
        }

        public void PointCodePick()
        {
            PickNumberCode(false);
        }

        /// <summary>
        /// Lets the user pick a text in the drawing and copies it into the number or code field,
        /// then validates it as a typed edit.
        /// </summary>
        private void PickNumberCode(bool number)
        {
            vdDocument doc = Master.Document;
            vdFigure fig = null;

            doc.Prompt("Osoita teksti");
            object rv = doc.ActionUtility.getUserPoint();
            doc.Prompt(null);

            if (rv != null && rv is gPoint)
            {
                gPoint pt = rv as gPoint;
                // Outside a UCS view the picked point is taken to view coordinates before being
                // turned into a pixel for the entity hit test.
                if (!Master.UCSView)
                {
                    pt = doc.World2ViewMatrix.Transform(pt);
                }
                System.Drawing.Point pixel = doc.ActiveRender.View2PixelI(pt);
                int picksize = doc.GlobalRenderProperties.PickSize;
                // The hit test goes from pixel plus pick aperture to an entity. When the hit is a
                // block insert, or nothing at the top level, the inner-entity search is used so
                // texts inside blocks can be picked; a top-level miss whose inner search returns a
                // null bpick counts as nothing.
                fig = doc.ActiveLayOut.GetEntityFromPoint(pixel, picksize, false, (vdDocument.LockLayerMethodEnum)127);
                vdFigure bpick;
                Matrix mat;
                if (fig == null)
                {
                    fig = doc.ActiveLayOut.GetInnerEntityFromPoint(out mat, out bpick, pixel, picksize, false);
                    if (bpick == null)
                    {
                        fig = null;
                    }
                }
                else if (fig is vdInsert)
                {
                    fig = doc.ActiveLayOut.GetInnerEntityFromPoint(out mat, out bpick, pixel, picksize, false);
                }
            }

            if (fig == null)
            {
                return;
            }

            // Only a vdText or a type derived from it is accepted; any other entity, or an empty
            // string, ends the pick without changes.
            vdText txt = fig as vdText;
            if (txt == null)
            {
                return;
            }

            string s = txt.TextString;
            if (string.IsNullOrEmpty(s))
            {
                return;
            }

            if (number)
            {
                // The number is first passed through PointData.NumberModifyValid; the code is
                // copied as it is.
                Master.PointNumber.Text = PointData.NumberModifyValid(s);
                // Validated as a typed edit, which applies it once through DataUpdate.
                this.Value_Validating(Master.PointNumber, new System.ComponentModel.CancelEventArgs());
            }
            else
            {
                Master.PointCode.Text = s;
                this.Value_Validating(Master.PointCode, new System.ComponentModel.CancelEventArgs());
            }
            // The refresh then shows the fields as committed after the edit has been applied.
            MenuUpdate();
        }

        /// <summary>
        /// Returns the distinct MM_CD attribute values of all live inserts whose MM_PNT XProperty
        /// is 1, sorted. A point without the attribute contributes an empty string, so codes "B",
        /// "A", "B" plus one such point give "", "A", "B".
        /// </summary>
        public static string[] GetAllPointCodes(vdDocument doc)
        {
            var codes = new List<string>();
            foreach (vdFigure fig in doc.ActiveLayOut.Entities)
            {
                if (!fig.Deleted)
                {
                    vdInsert ins = fig as vdInsert;
                    if (ins != null && Utility.PropertyGet(ins, "MM_PNT", 0) == 1)
                    {
                        string code;
                        bool show;
                        AttribGet(ins, "MM_CD", out code, out show);
                        if (code != null && !codes.Exists(c => c == code))
                        {
                            codes.Add(code);
                        }
                    }
                }
            }
            codes.Sort();
            return codes.ToArray();
        }

        /// <summary>
        /// Same scan for MM_NR attribute values, unsorted and in entity order; the numbering
        /// commands use it as the set of numbers already taken.
        /// </summary>
        public static List<string> GetAllPointNumbers(vdDocument doc)
        {
            var numbers = new List<string>();
            foreach (vdFigure fig in doc.ActiveLayOut.Entities)
            {
                if (!fig.Deleted)
                {
                    vdInsert ins = fig as vdInsert;
                    if (ins != null && Utility.PropertyGet(ins, "MM_PNT", 0) == 1)
                    {
                        string number;
                        bool show;
                        AttribGet(ins, "MM_NR", out number, out show);
                        if (number != null && !numbers.Exists(c => c == number))
                        {
                            numbers.Add(number);
                        }
                    }
                }
            }
            return numbers;
        }

        /// <summary>
        /// Enter applies the field at once through Value_Validating without moving focus; Escape
        /// puts back the committed text kept in Tag. SuppressKeyPress keeps either key from
        /// reaching the control.
        /// </summary>
        private void Value_KeyDown(object sender, KeyEventArgs e)
        {
            Control ctl = sender as Control;
            if (e.KeyCode == Keys.Enter)
            {
                Value_Validating(sender, new System.ComponentModel.CancelEventArgs(false));
                e.SuppressKeyPress = true;
            }
            else if (e.KeyCode == Keys.Escape)
            {
                ctl.Text = ctl.Tag as string;
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// Checks an edited field and applies it. A refresh in progress or unchanged text returns
        /// at once, an edit made while another ribbon tab is shown is reverted, invalid input
        /// cancels with a beep and keeps the text selected, and a valid change goes either to a
        /// running insertion loop or straight to DataUpdate.
        /// </summary>
        private void Value_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (updating)
            {
                return;
            }
            Control ctl = sender as Control;
            // Unchanged text is not an edit. After an apply, MenuUpdate sets Tag to the new text,
            // so Enter followed by focus loss applies the change only once.
            if (Utility.StringEqual(ctl.Text, ctl.Tag as string))
            {
                return;
            }
            // Edits only count on the survey tab; elsewhere the field is reset to its committed
            // text.
            if (Master.Ribbon.SelectedRibbonTabItem != Master.SurveyTab)
            {
                ctl.Text = ctl.Tag as string;
                return;
            }
            vdDocument doc = Master.Document;
            vdSelection sel = Master.Selection;
            bool selex = sel.Count != 0;
            double v = 0;
            bool ablock = Master.ABLock.Checked;
            if (sender == (object)Master.PointNumber)
            {
                string s = Master.PointNumber.Text;
                // An empty number is accepted only with a selection; any other number must pass
                // PointData.NumberValid.
                bool ok = Utility.StringEmpty(s) ? selex : PointData.NumberValid(s);
                e.Cancel = !ok;
            }
            else if (sender == (object)Master.PointStep)
            {
                bool ok = Utility.NumberValidate(doc, Master.PointStep.Text, out v, double.NaN, Utility.NumberUnit.Pcs, selex);
                // The step must parse and be greater than zero, so 0 or −1 are refused.
                ok = ok && v > 0;
                e.Cancel = !ok;
            }
            else if (sender == (object)Master.PointN)
            {
                // For N, E and Z the last argument is the selection flag, forced to false in A/B
                // mode; the offset and size fields pass the plain selection flag.
                e.Cancel = !Utility.NumberValidate(doc, Master.PointN.Text, out v, double.NaN, Utility.NumberUnit.m, selex && (!ablock || !abselected));
            }
            else if (sender == (object)Master.PointNOff)
            {
                e.Cancel = !Utility.NumberValidate(doc, Master.PointNOff.Text, out v, double.NaN, Utility.NumberUnit.mm, selex);
            }
            else if (sender == (object)Master.PointE)
            {
                e.Cancel = !Utility.NumberValidate(doc, Master.PointE.Text, out v, double.NaN, Utility.NumberUnit.m, selex && (!ablock || !abselected));
            }
            else if (sender == (object)Master.PointEOff)
            {
                e.Cancel = !Utility.NumberValidate(doc, Master.PointEOff.Text, out v, double.NaN, Utility.NumberUnit.mm, selex);
            }
            else if (sender == (object)Master.PointZ)
            {
                e.Cancel = !Utility.NumberValidate(doc, Master.PointZ.Text, out v, double.NaN, Utility.NumberUnit.m, selex && (!ablock || !abselected));
            }
            else if (sender == (object)Master.PointZOff)
            {
                e.Cancel = !Utility.NumberValidate(doc, Master.PointZOff.Text, out v, double.NaN, Utility.NumberUnit.mm, selex);
            }
            else if (sender == (object)Master.PointSize)
            {
                e.Cancel = !Utility.NumberValidate(doc, Master.PointSize.Text, out v, double.NaN, Utility.NumberUnit.mm, selex);
            }
            // Cancelling Validating keeps focus in the field, so the user fixes the text in place.
            if (e.Cancel)
            {
                if (ctl is TextBox)
                {
                    (ctl as TextBox).SelectAll();
                }
                if (ctl is ComboBox)
                {
                    (ctl as ComboBox).SelectAll();
                }
                Utility.Beep();
            }
            else
            {
                if (!Utility.StringEqual(ctl.Text, ctl.Tag as string))
                {
                    // An empty text is valid but not applied, except in the code field, where
                    // clearing the code is a real edit.
                    if ((!Utility.StringEmpty(ctl.Text) || ctl == Master.PointCode))
                    {
                        // During an insertion loop the edit is not applied here. The sender is
                        // stored and a space is posted as a command string, which the loop's
                        // waiting action accepts as a value and replays through DataUpdate.
                        if (inserting)
                        {
                            adjusting = sender;
                            Master.Document.PostCommandActionString(Master.CAD, " ");
                            return;
                        }
                        // The sender tells DataUpdate which single field changed; MenuUpdate then
                        // re-reads the result into all fields.
                        DataUpdate(sender, default(PointData.Point), false);
                        MenuUpdate();
                    }
                }
            }
        }

        /// <summary>
        /// Applies a symbol choice the same way as a validated text edit, including handing it to a
        /// running insertion loop.
        /// </summary>
        private void Value_Selected(object sender, EventArgs e)
        {
            if (updating)
            {
                return;
            }
            if (inserting)
            {
                adjusting = sender;
                Master.Document.PostCommandActionString(Master.CAD, " ");
                return;
            }
            DataUpdate(sender, default(PointData.Point), false);
            MenuUpdate();
        }

        /// <summary>
        /// Rebuilds the code list from the drawing each time it opens; with no codes, a single
        /// empty item is added instead.
        /// </summary>
        private void PointCode_DropDown(object sender, EventArgs e)
        {
            Master.PointCode.Items.Clear();
            string[] codes = GetAllPointCodes(Master.Document);
            if (codes.Length != 0)
            {
                Master.PointCode.Items.AddRange(codes);
            }
            else
            {
                Master.PointCode.Items.Add("");
            }
        }

        /// <summary>
        /// Central write path: sender names the control that changed, so only its values are
        /// written. A null sender means a new point from point data, and PointInsert as sender a
        /// new point from the fields and picked position. With no point or control selected and A/B
        /// mode off, a field edit only updates the layer "0" defaults; otherwise each selected
        /// point is edited or the new insert is built and added, in one undo group. The new insert
        /// is returned only when one was made.
        /// </summary>
        private vdInsert DataUpdate(object sender, PointData.Point point, bool forceCode)
        {
            vdInsert ins = null;
            vdDocument doc = Master.Document;
            vdSelection sel = Master.Selection;
            int cnt = sel.Count;
            vdLayer lay = doc.Layers.FindName("0");
            // addnew is true only for Insert. edit covers both ways of creating a point and makes
            // every update flag true, so a new point receives every field.
            bool addnew = sender == null;
            bool edit = sender == Master.PointInsert | addnew;

            bool ablock = Master.ABLock.Checked;

            bool updatenr = edit || sender == Master.PointNumber;
            string attrnr = Master.PointNumber.Text;
            if (addnew)
            {
                // A new point without a number or code uses the layer "0" default instead of the
                // field text.
                attrnr = point.Number == null ? Utility.PropertyGet(lay, "MM_NR", "1") : point.Number;
            }

            bool updatestep = edit || sender == Master.PointStep;
            // The step is truncated to an int, so 2.7 becomes 2.
            int attrstep = (int)Utility.NumberValue(doc, Master.PointStep.Text, Utility.NumberUnit.Pcs);

            bool updatenrshow = edit || sender == Master.NumberShow;
            bool showmm_nr = StateGet(Master.NumberShow);

            bool updatecd = edit || sender == Master.PointCode;
            string attrcd = Master.PointCode.Text;
            if (addnew)
            {
                attrcd = point.Code == null ? Utility.PropertyGet(lay, "MM_CD", "") : point.Code;
            }

            bool updatecdshow = edit || sender == Master.CodeShow;
            bool showmm_cd = StateGet(Master.CodeShow);

            bool updaten = edit || sender == Master.PointN;
            double attrn = Utility.NumberValue(doc, Master.PointN.Text, Utility.NumberUnit.m);

            bool updatenoff = edit || sender == Master.PointNOff;
            double attrnoff = Utility.NumberValue(doc, Master.PointNOff.Text, Utility.NumberUnit.mm);

            bool updatenshow = edit || sender == Master.NShow;
            bool showmm_n = StateGet(Master.NShow);

            bool updatee = edit || sender == Master.PointE;
            double attre = Utility.NumberValue(doc, Master.PointE.Text, Utility.NumberUnit.m);

            bool updateeoff = edit || sender == Master.PointEOff;
            double attreoff = Utility.NumberValue(doc, Master.PointEOff.Text, Utility.NumberUnit.mm);

            bool updateeshow = edit || sender == Master.EShow;
            bool showmm_e = StateGet(Master.EShow);

            bool updatez = edit || sender == Master.PointZ;
            double attrz = Utility.NumberValue(doc, Master.PointZ.Text, Utility.NumberUnit.m);

            bool updatezoff = edit || sender == Master.PointZOff;
            double attrzoff = Utility.NumberValue(doc, Master.PointZOff.Text, Utility.NumberUnit.mm);

            bool updatezshow = edit || sender == Master.ZShow;
            bool showmm_z = StateGet(Master.ZShow);

            bool updatesymbol = edit || sender == Master.PointSymbol;
            // The symbol comes from the combo; with no combo selection it falls back to the layer
            // default, then to MM_POINT. It stays null when the symbol is not being updated.
            string symb = updatesymbol ? (Master.PointSymbol.SelectedIndex != -1 ? symbolnames[Master.PointSymbol.SelectedIndex] : Utility.PropertyGet(lay, "MM_SYMBOL", "MM_POINT")) : null;

            bool updatesize = edit || sender == Master.PointSize;
            double size = Utility.NumberValue(doc, Master.PointSize.Text, Utility.NumberUnit.mm);

            int undo = Utility.UndoBegin(doc);
            // Parsed as !(ptselected || ctlselected) || (ablock && abselected). In that case, and
            // when no point is being created, the changed fields are stored on layer "0" as
            // defaults for the next point and nothing in the drawing changes.
            if (!(ptselected || ctlselected) || ablock && abselected)
            {
                if (!edit)
                {
                    if (updatenr)
                    {
                        Utility.PropertySet(lay, "MM_NR", attrnr);
                    }
                    if (updatestep)
                    {
                        Utility.PropertySet(lay, "MM_STEP", attrstep.ToString());
                    }
                    if (updatenrshow)
                    {
                        Utility.PropertySet(lay, "MM_NRSHOW", showmm_nr ? 1 : 0);
                    }
                    if (updatecd)
                    {
                        Utility.PropertySet(lay, "MM_CD", attrcd);
                    }
                    if (updatecdshow)
                    {
                        Utility.PropertySet(lay, "MM_CDSHOW", showmm_cd ? 1 : 0);
                    }
                    if (updaten)
                    {
                        Utility.PropertySet(lay, "MM_N", Utility.NumberFormat(Master, attrn, Utility.NumberUnit.m));
                    }
                    if (updatenoff)
                    {
                        Utility.PropertySet(lay, "MM_NOFF", Utility.NumberFormat(Master, attrnoff, Utility.NumberUnit.mm));
                    }
                    if (updatenshow)
                    {
                        Utility.PropertySet(lay, "MM_NSHOW", showmm_n ? 1 : 0);
                    }
                    if (updatee)
                    {
                        Utility.PropertySet(lay, "MM_E", Utility.NumberFormat(Master, attre, Utility.NumberUnit.m));
                    }
                    if (updateeoff)
                    {
                        Utility.PropertySet(lay, "MM_EOFF", Utility.NumberFormat(Master, attreoff, Utility.NumberUnit.mm));
                    }
                    if (updateeshow)
                    {
                        Utility.PropertySet(lay, "MM_ESHOW", showmm_e ? 1 : 0);
                    }
                    if (updatez)
                    {
                        Utility.PropertySet(lay, "MM_Z", Utility.NumberFormat(Master, attrz, Utility.NumberUnit.m));
                    }
                    if (updatezoff)
                    {
                        Utility.PropertySet(lay, "MM_ZOFF", Utility.NumberFormat(Master, attrzoff, Utility.NumberUnit.mm));
                    }
                    if (updatezshow)
                    {
                        Utility.PropertySet(lay, "MM_ZSHOW", showmm_z ? 1 : 0);
                    }
                    if (updatesymbol)
                    {
                        Utility.PropertySet(lay, "MM_SYMBOL", symb);
                    }
                    if (updatesize)
                    {
                        Utility.PropertySet(lay, "MM_SIZE", Utility.NumberFormat(Master, size, Utility.NumberUnit.mm));
                    }
                    Utility.UndoEnd(doc, false, undo);
                    return ins;
                }
            }
            if (edit)
            {
                vdLayer pointlayer = Utility.LayerEnsure(doc, "_MITTAPISTEET");
                // The flags say where the coordinates come from: lockn true takes N and E from
                // point, lockz true takes Z from it. With both locks off all three come from
                // point; with the Z lock on, Z comes from the field; with the N/E/Z lock on all
                // three come from the fields, since lockz also needs lockn. addnew always uses the
                // point's coordinates.
                bool lockn = !StateGet(Master.NEZLock) | addnew;
                bool lockz = !StateGet(Master.ZLock) & lockn | addnew;
                gPoint p;
                // In A/B mode the fields hold A, B and C, and the position is computed in the
                // frame of the selected pair.
                if (ablock && abselected && !addnew)
                {
                    p = CalcABCoordinates(pa, pb, attrn, attre, attrz);
                }
                else
                {
                    if (lockn)
                    {
                        attrn = point.N;
                        attre = point.E;
                    }
                    if (lockz)
                    {
                        attrz = point.Z;
                    }
                    p = new gPoint(attre, attrn, attrz);
                }
                // The new insert is put alone in a private selection with events frozen, so the
                // loop below treats it like one selected point while the user's selection is
                // untouched.
                sel = new vdSelection();
                sel.FreezeEvents = true;
                ins = new vdInsert();
                ins.SetUnRegisterDocument(doc);
                ins.setDocumentDefaults();
                ins.Layer = pointlayer;
                ins.InsertionPoint = p;
                sel.AddItem(ins, false);
                cnt = 1;
            }
            for (int i = 0; i < cnt; i++)
            {
                // Progress is only shown for multi-point edits.
                if (cnt > 1)
                {
                    Master.Progress.Percent(Utility.Percent(i, cnt));
                }
                vdFigure fig = sel[i];
                // The bitwise | lets a freshly built insert pass even though it does not carry
                // MM_PNT yet.
                if ((!fig.Deleted && fig is vdInsert && fig.XProperties.FindName("MM_PNT") != null) | edit)
                {
                    ins = (vdInsert)sel[i];
                    ins.Invalidate();
                    string value;
                    if (updatesymbol)
                    {
                        var blk = EnsureSymbol(symb);
                        // When an existing point changes block, its number, code and visibility
                        // flags are saved, the old attributes removed and the new block's default
                        // attributes created, then the saved values restored. The coordinate
                        // attributes are restored empty and refilled from the insertion point
                        // further down.
                        bool changed = !edit && blk != ins.Block;
                        if (changed)
                        {
                            AttribGet(ins, "MM_NR", out attrnr, out showmm_nr);
                            AttribGet(ins, "MM_CD", out attrcd, out showmm_cd);
                            AttribGet(ins, "MM_N", out value, out showmm_n);
                            AttribGet(ins, "MM_E", out value, out showmm_e);
                            AttribGet(ins, "MM_Z", out value, out showmm_z);
                            ins.Attributes.RemoveAll();
                        }
                        ins.Block = blk;
                        ins.CreateDefaultAttributes();
                        if (changed)
                        {
                            AttribSet(ins, "MM_NR", attrnr, showmm_nr);
                            AttribSet(ins, "MM_CD", attrcd, showmm_cd);
                            AttribSet(ins, "MM_N", "", showmm_n);
                            AttribSet(ins, "MM_E", "", showmm_e);
                            AttribSet(ins, "MM_Z", "", showmm_z);
                        }
                    }
                    if (updatesize)
                    {
                        ins.Xscale = size;
                        ins.Yscale = size;
                        ins.Zscale = size;
                    }
                    if (updatenr)
                    {
                        Utility.PropertySet(ins, "MM_NR", attrnr);
                        // Each edited point takes the current number, then the number is advanced
                        // by the step for the next one, so a multi-point edit numbers the points
                        // in selection order. For a new point the advanced number is written to
                        // layer "0" below as the next default.
                        attrnr = PointData.NumberNext(attrnr, attrstep);
                    }
                    if (updatecd)
                    {
                        Utility.PropertySet(ins, "MM_CD", attrcd);
                    }
                    // Precedence makes this !edit && (updaten | updatee | updatez). The typed
                    // value is an absolute target: a point at y = 100 with N set to 105 is moved
                    // by +5, one translation per changed axis, so all selected points land on the
                    // typed coordinate in that axis.
                    if (!edit && updaten | updatee | updatez)
                    {
                        Matrix m = new Matrix();
                        if (updaten)
                        {
                            m.TranslateMatrix(0, attrn - ins.InsertionPoint.y, 0);
                        }
                        if (updatee)
                        {
                            m.TranslateMatrix(attre - ins.InsertionPoint.x, 0, 0);
                        }
                        if (updatez)
                        {
                            m.TranslateMatrix(0, 0, attrz - ins.InsertionPoint.z);
                        }
                        ins.Transformby(m);
                    }
                    // Parsed as !addnew && (any offset updated). Offsets are relative: each time
                    // an offset field is applied the selected points move by it again, and a new
                    // point from the fields is shifted from its picked position. Zero offsets add
                    // no translation, and A/B mode ignores offsets.
                    if (!addnew && updatenoff | updateeoff | updatezoff)
                    {
                        if (!ablock || !abselected)
                        {
                            Matrix m = new Matrix();
                            if (updatenoff && attrnoff != 0)
                            {
                                m.TranslateMatrix(0, attrnoff, 0);
                            }
                            if (updateeoff && attreoff != 0)
                            {
                                m.TranslateMatrix(attreoff, 0, 0);
                            }
                            if (updatezoff && attrzoff != 0)
                            {
                                m.TranslateMatrix(0, 0, attrzoff);
                            }
                            ins.Transformby(m);
                        }
                    }
                    // A new insert updates the layer defaults (next number, code unless forceCode,
                    // its N, E and Z) before it is added to the layout.
                    if (edit)
                    {
                        Utility.PropertySet(lay, "MM_NR", attrnr);
                        if (!forceCode)
                            Utility.PropertySet(lay, "MM_CD", attrcd);
                        Utility.PropertySet(lay, "MM_N", Utility.NumberFormat(Master, attrn, Utility.NumberUnit.m));
                        Utility.PropertySet(lay, "MM_E", Utility.NumberFormat(Master, attre, Utility.NumberUnit.m));
                        Utility.PropertySet(lay, "MM_Z", Utility.NumberFormat(Master, attrz, Utility.NumberUnit.m));
                        doc.ActiveLayOut.Entities.AddItem(ins);
                    }
                    // Marks the insert as a survey point; MenuUpdate, ReadList, PointUpdate and
                    // the select commands recognise points by this XProperty.
                    Utility.PropertySet(ins, "MM_PNT", 1);
                    // When this call does not change a visibility, the attribute's current
                    // visibility is read back so the value refresh keeps it. Number and code
                    // attributes are filled from the XProperties, coordinate attributes from the
                    // final insertion point.
                    if (!updatenrshow)
                    {
                        AttribGet(ins, "MM_NR", out value, out showmm_nr);
                    }
                    AttribSet(ins, "MM_NR", Utility.PropertyGet(ins, "MM_NR", attrnr), showmm_nr);
                    if (!updatecdshow)
                    {
                        AttribGet(ins, "MM_CD", out value, out showmm_cd);
                    }
                    AttribSet(ins, "MM_CD", Utility.PropertyGet(ins, "MM_CD", attrcd), showmm_cd);
                    if (!updatenshow)
                    {
                        AttribGet(ins, "MM_N", out value, out showmm_n);
                    }
                    AttribSet(ins, "MM_N", Utility.NumberFormat(Master, ins.InsertionPoint.y, Utility.NumberUnit.m), showmm_n);
                    if (!updateeshow)
                    {
                        AttribGet(ins, "MM_E", out value, out showmm_e);
                    }
                    AttribSet(ins, "MM_E", Utility.NumberFormat(Master, ins.InsertionPoint.x, Utility.NumberUnit.m), showmm_e);
                    if (!updatezshow)
                    {
                        AttribGet(ins, "MM_Z", out value, out showmm_z);
                    }
                    AttribSet(ins, "MM_Z", Utility.NumberFormat(Master, ins.InsertionPoint.z, Utility.NumberUnit.m), showmm_z);
                    // Whether the point turns with the view is taken from a stored setting that
                    // defaults to on.
                    ins.AlignToView = Utility.SettingRead("Mittaus", "Kääntö", 1) != 0;
                    ins.Update();
                    ins.Invalidate();
                }
                else if ((!fig.Deleted && fig is vdInsert && fig.XProperties.FindName("MM_CTL") != null) || fig.XProperties.FindName("MM_PLN") != null)
                {
                    // Control and plan inserts only take a new size; all three scales get the same
                    // value.
                    vdInsert ctl = (vdInsert)sel[i];
                    ctl.Invalidate();
                    if (updatesize)
                    {
                        ctl.Xscale = size;
                        ctl.Yscale = size;
                        ctl.Zscale = size;
                    }
                    ctl.Update();
                    ctl.Invalidate();
                }
            }
            if (cnt > 1)
            {
                Master.Progress.Percent(0);
            }
            // The private selection built for a new point is disposed; the insert itself stays in
            // the layout.
            if (edit)
            {
                sel.Dispose();
            }
            Utility.UndoEnd(doc, false, undo);
            return edit ? ins : null;
        }

        /// <summary>
        /// Returns the named symbol block of the document. A missing block is copied from the
        /// program's default document, and an existing block with no entities is refilled from
        /// there; the block is then marked MM_PNT.
        /// </summary>
        private vdBlock EnsureSymbol(string symbol)
        {
            vdDocument doc = Master.Document;
            vdBlock blk = doc.Blocks.FindName(symbol);
            if (blk == null)
            {
                blk = Program.Defaults.Document.Blocks.FindName(symbol);
                blk = doc.Blocks.InsertCopyOf(blk);
            }
            else if (blk.Entities.Count == 0)
            {
                vdBlock src = Program.Defaults.Document.Blocks.FindName(symbol);
                foreach (vdFigure fig in src.Entities)
                {
                    blk.Entities.AddItem((vdFigure)fig.Clone(doc));
                }
            }
            Utility.PropertySet(blk, "MM_PNT", 1);
            return blk;
        }

        /// <summary>
        /// Places survey points by dragging the chosen symbol and clicking, repeating until the
        /// user cancels. Each click becomes a new point through DataUpdate, the Peruuta keyword
        /// undoes the last one, and a space string posted by a field edit replays that edit. The
        /// session is one undo group.
        /// </summary>
        public void PointInsert()
        {
            // If another placement command is paused, this button cancels it instead of starting.
            if(Master.ActionPaused("PointInsertLL") || Master.ActionPaused("PointInsertPL") || Master.ActionPaused("PointInsertC") ||
                Master.ActionPaused("PointInsertAskNumber") || Master.ActionPaused("PointInsertPolygonCenter")){
                Master.CancelAction();
                return;
            }
            vdDocument doc = Master.Document;
            bool ablock = Master.ABLock.Checked;
            // The selection is cleared, except in A/B mode, where the selected pair is the
            // reference frame.
            if (!ablock || !abselected)
            {
                Utility.SelectNone(Master.Selection);
            }
            // With the N/E/Z lock on or in A/B mode, one point is made from the typed fields with
            // no pick.
            if (StateGet(Master.NEZLock) || ablock && abselected)
            {
                DataUpdate(Master.PointInsert, default(PointData.Point), false);
                return;
            }
            int undo = Utility.UndoBegin(doc);
            int cnt = 0;
            bool exit = false;
            object rv = null;
            // A temporary insert outside the document's entity list serves as the drag preview; it
            // is deleted when the loop ends.
            vdInsert ins = new vdInsert();
            ins.SetUnRegisterDocument(doc);
            ins.setDocumentDefaults();
            ins.InsertionPoint = new gPoint();
            ins.Transformby(doc.User2WorldMatrix);

            vdSelection sel = new vdSelection();
            sel.FreezeEvents = true;
            sel.AddItem(ins, false);
            // inserting lets MenuUpdate keep code and symbol enabled and makes field edits come
            // back to this loop.
            inserting = true;
            Master.MenuUpdate();
            while (!exit)
            {
                // Undo recording is off while the preview's block and scale are set and the pick
                // runs, so preview changes do not land in the undo history.
                doc.UndoHistory.PushEnable(false);
                ins.Block = EnsureSymbol(symbolnames[Master.PointSymbol.SelectedIndex]);
                double size = Utility.NumberValue(doc, Master.PointSize.Text, Utility.NumberUnit.mm);
                ins.Xscale = size;
                ins.Yscale = size;
                ins.Zscale = size;
                ins.Rotation = 0;
                ins.Update();
                // The action drags the selection holding the preview by its insertion point. Its
                // value is the picked point or an accepted string; any other outcome gives null,
                // which ends the loop.
                ActionGetTranfromSelection act = new ActionGetTranfromSelection(new gPoint(), doc.ActiveLayOut, sel, ActionTransformParameter.Insertion);
                act.ValueTypeProp = BaseAction.valueType.Point;
                doc.Prompt(cnt == 0 ? "Mittapisteen sijainti" : "Mittapisteen sijainti tai Peruuta");
                // Accepted strings are the keyword "Peruuta" (also P or p) and a single space, the
                // space being what Value_Validating posts after a field edit.
                act.SetAcceptedStringValues(new string[] { "Peruuta;P;p", " " }, null);
                // The undo keyword is offered only after a point has been placed.
                Master.SetUndoCommand(cnt == 0 ? null : "P");
                doc.ActionAdd(act);
                rv = act.WaitToFinish() == StatusCode.Success ? act.Value : null;
                doc.Prompt(null);
                Master.SetUndoCommand(null);
                doc.UndoHistory.PopEnable();
                if (rv is gPoint)
                {
                    gPoint pt = new gPoint((gPoint)rv);
                    pt = doc.User2WorldMatrix.Transform(pt);
                    PointData.Point point = new PointData.Point();
                    point.N = pt.y;
                    point.E = pt.x;
                    // In a flat top-down 2D wireframe view the picked height is dropped and Z is
                    // 0.
                    point.Z = (Master.Flat && doc.RenderMode == vdRender.Mode.Wire2d && doc.ActiveLayOut.ViewDir.Is001()) ? 0 : pt.z;
                    // PointInsert as sender makes DataUpdate create a point from the picked N, E
                    // and Z and the field values.
                    DataUpdate(Master.PointInsert, point, false);
                    MenuUpdate();
                    cnt++;
                }
                else if (rv is String)
                {
                    if (Utility.StringEqual((String)rv, "Peruuta"))
                    {
                        // Undo removes the last placed point and lowers cnt; cnt == 0 at the end
                        // is the flag passed to UndoEnd.
                        doc.CommandAction.Undo(null);
                        MenuUpdate();
                        cnt--;
                    }
                    else if (adjusting != null)
                    {
                        // The stored edit is replayed through DataUpdate; it raises cnt as a
                        // placement does.
                        DataUpdate(adjusting, default(PointData.Point), false);
                        MenuUpdate();
                        cnt++;
                    }
                }
                else
                {
                    exit = true;
                }
            }
            // The flag is cleared, the preview removed from its selection and deleted, and the
            // undo group closed with cnt == 0 as its flag.
            inserting = false;
            sel.RemoveAll();
            ins.Deleted = true;
            Utility.UndoEnd(doc, cnt == 0, undo);
        }

        /// <summary>
        /// Places one survey point at the intersection of two lines, each given by two picks. A
        /// preview of the first line is drawn once it is complete and deleted at the end, and the
        /// intersection is passed to Insert in metres.
        /// </summary>
        public void PointInsertLL()
        {
            vdDocument doc = Master.Document;
            Utility.SelectNone(Master.Selection);
            int undo = Utility.UndoBegin(doc);
            Master.MenuUpdate();
            bool exit = false;
            bool interrupted = false;
            vdLine line = new vdLine();
            gPoint pt0 = null;
            gPoint pt1 = null;
            gPoint pt2 = null;
            gPoint pt3 = null;
            gPoint ptr = null;
            while (!exit)
            {
                StatusCode rv;
                // The loop is a small state machine: each pass asks for the first point still
                // null, and a cancel at any step ends it.
                if (pt0 == null)
                {
                    doc.Prompt("Ensimmäisen viivan alkupiste");
                    rv = doc.ActionUtility.getUserPoint(out pt0);
                    doc.Prompt(null);
                    if (rv == StatusCode.Cancel)
                    {
                        exit = true;
                    }
                }
                else if (pt1 == null)
                {
                    doc.Prompt("Ensimmäisen viivan loppupiste");
                    rv = doc.ActionUtility.getUserRefPoint(pt0, out pt1);
                    doc.Prompt(null);
                    if (rv != StatusCode.Cancel)
                    {
                        // Picks are in user coordinates and are taken to world once each line is
                        // complete; the end-point pick still needs the start in user coordinates
                        // as its reference.
                        pt0 = doc.User2WorldMatrix.Transform(pt0);
                        pt1 = doc.User2WorldMatrix.Transform(pt1);
                        line = new vdLine(doc, pt0, pt1);
                        line.PenColor.ColorIndex = 7;
                        doc.ActiveLayOut.Entities.Add(line);
                        line.Update();
                        line.Invalidate();
                    }
                    else
                    {
                        exit = true;
                    }
                }
                else if (pt2 == null)
                {
                    doc.Prompt("Toisen viivan alkupiste");
                    rv = doc.ActionUtility.getUserPoint(out pt2);
                    doc.Prompt(null);
                    if (rv == StatusCode.Cancel)
                    {
                        exit = true;
                    }
                }
                else if (pt3 == null)
                {
                    doc.Prompt("Toisen viivan loppupiste");
                    rv = doc.ActionUtility.getUserRefPoint(pt2, out pt3);
                    doc.Prompt(null);
                    if (rv != StatusCode.Cancel)
                    {
                        pt2 = doc.User2WorldMatrix.Transform(pt2);
                        pt3 = doc.User2WorldMatrix.Transform(pt3);
                    }
                    else
                    {
                        exit = true;
                    }
                }
                else
                {
                    // All four points are known: ptr is created to receive the intersection, and
                    // interrupted marks a complete input.
                    ptr = new gPoint();
                    exit = true;
                    interrupted = true;
                }
            }
            line.Deleted = true;
            // IntersectionLL3D must return 1 for the point to be used; otherwise interrupted is
            // cleared and UndoEnd gets true.
            if (interrupted && Globals.IntersectionLL3D(pt0, pt1, pt2, pt3, ptr) == 1)
            {
                PointData.Point point = new PointData.Point();
                // Insert sends the point through PointData.ToDrawing, so coordinates are handed
                // over in metres: in a millimetre drawing, y = 12500 becomes N = 12.5.
                point.N = Utility.UnitIsMM(doc) ? ptr.y / 1000 : ptr.y;
                point.E = Utility.UnitIsMM(doc) ? ptr.x / 1000 : ptr.x;
                // Without the Z lock the intersection's own height is used; with it, the typed Z
                // field.
                bool lockz = !StateGet(Master.ZLock);
                if (lockz)
                {
                    point.Z = Utility.UnitIsMM(doc) ? ptr.z / 1000 : ptr.z;
                }
                else
                {
                    double z = Utility.NumberValue(doc, Master.PointZ.Text, Utility.NumberUnit.m);
                    point.Z = Utility.UnitIsMM(doc) ? z / 1000 : z;
                }
                // forceCode true keeps this point's code from replacing the layer default code.
                Insert(point, true);
            }
            else
            {
                interrupted = false;
            }
            Utility.UndoEnd(doc, !interrupted, undo);
        }

        /// <summary>
        /// Places one survey point where a line given by two picks meets a plane given by three
        /// picks. The plane is previewed as a closed triangle polyline, which is deleted at the
        /// end.
        /// </summary>
        public void PointInsertPL()
        {
            vdDocument doc = Master.Document;
            Utility.SelectNone(Master.Selection);
            int undo = Utility.UndoBegin(doc);
            Master.MenuUpdate();
            bool exit = false;
            bool inserted = false;
            vdPolyline pline = new vdPolyline();
            gPoint pt0 = null;
            gPoint pt1 = null;
            gPoint pt2 = null;
            gPoint pt3 = null;
            gPoint pt4 = null;
            Vector vec = null;
            while (!exit)
            {
                StatusCode rv;
                if (pt0 == null)
                {
                    doc.Prompt("Tason ensimmäinen piste");
                    rv = doc.ActionUtility.getUserPoint(out pt0);
                    doc.Prompt(null);
                    if (rv == StatusCode.Cancel)
                    {
                        exit = true;
                    }
                }
                else if (pt1 == null)
                {
                    doc.Prompt("Tason toinen piste");
                    rv = doc.ActionUtility.getUserRefPoint(pt0, out pt1);
                    doc.Prompt(null);
                    if (rv != StatusCode.Cancel)
                    {
                        pline = new vdPolyline(doc);
                        pline.VertexList.Add(doc.User2WorldMatrix.Transform(pt0));
                        pline.VertexList.Add(doc.User2WorldMatrix.Transform(pt1));
                        pline.PenColor.ColorIndex = 7;
                        doc.ActiveLayOut.Entities.Add(pline);
                        pline.Update();
                        pline.Invalidate();
                    }
                    else
                    {
                        exit = true;
                    }
                }
                else if (pt2 == null)
                {
                    doc.Prompt("Tason kolmas piste");
                    rv = doc.ActionUtility.getUserRefPoint(pt1, out pt2);
                    doc.Prompt(null);
                    if (rv != StatusCode.Cancel)
                    {
                        pline.VertexList.Add(doc.User2WorldMatrix.Transform(pt2));
                        // Adding pt0 again closes the preview triangle.
                        pline.VertexList.Add(doc.User2WorldMatrix.Transform(pt0));
                        pline.Update();
                        pline.Invalidate();
                    }
                    else
                    {
                        exit = true;
                    }
                }
                else if (pt3 == null)
                {
                    doc.Prompt("Viivan alkupiste");
                    rv = doc.ActionUtility.getUserPoint(out pt3);
                    doc.Prompt(null);
                    if (rv == StatusCode.Cancel)
                    {
                        exit = true;
                    }
                }
                else if (pt4 == null)
                {
                    doc.Prompt("Viivan loppupiste");
                    rv = doc.ActionUtility.getUserRefPoint(pt3, out pt4);
                    doc.Prompt(null);
                    if (rv == StatusCode.Cancel)
                    {
                        exit = true;
                    }
                }
                else
                {
                    // All five picks are taken to world together once the line is complete.
                    pt0 = doc.User2WorldMatrix.Transform(pt0);
                    pt1 = doc.User2WorldMatrix.Transform(pt1);
                    pt2 = doc.User2WorldMatrix.Transform(pt2);
                    pt3 = doc.User2WorldMatrix.Transform(pt3);
                    pt4 = doc.User2WorldMatrix.Transform(pt4);
                    vec = new Vector();
                    exit = true;
                    inserted = true;
                }
            }
            pline.Deleted = true;
            if (inserted)
            {
                // Plane normal nv = (p1 − p0) × (p2 − p0), normalised; along the line p3 + t·(p4 −
                // p3), t = (nv·p0 − nv·p3) / (nv·(p4 − p3)). For the plane through (0,0,2),
                // (1,0,2), (0,1,2) and a line from (5,5,0) to (5,5,1): nv = (0,0,1), t = 2, giving
                // (5,5,2).
                Vector nv = new Vector(pt0, pt1);
                nv.Cross(new Vector(pt0, pt2));
                nv.Normalize();
                Vector vec67 = new Vector(pt3, pt4);
                Vector vec0 = new Vector(pt0);
                Vector vec7 = new Vector(pt3);
                // A line whose direction has a dot product below 0.00001 with the unit normal
                // counts as parallel to the plane and sets inserted to false.
                if (System.Math.Abs(nv.Dot(vec67)) < 0.00001)
                {
                    inserted = false;
                }
                else
                {
                    double v = (nv.Dot(vec0) - nv.Dot(vec7)) / nv.Dot(vec67);
                    vec = vec7 + vec67 * v;
                }
                PointData.Point point = new PointData.Point();
                point.N = Utility.UnitIsMM(doc) ? vec.y / 1000 : vec.y;
                point.E = Utility.UnitIsMM(doc) ? vec.x / 1000 : vec.x;
                bool lockz = !StateGet(Master.ZLock);
                if (lockz)
                {
                    point.Z = Utility.UnitIsMM(doc) ? vec.z / 1000 : vec.z;
                }
                else
                {
                    double z = Utility.NumberValue(doc, Master.PointZ.Text, Utility.NumberUnit.m);
                    point.Z = Utility.UnitIsMM(doc) ? z / 1000 : z;
                }
                Insert(point, true);
            }
            Utility.UndoEnd(doc, !inserted, undo);
        }

        /// <summary>
        /// Places one survey point at the centre of a three-point circle drawn with the library's
        /// circle command. The circle is deleted and only its centre is kept.
        /// </summary>
        public void PointInsertC()
        {
            vdDocument doc = Master.Document;
            Utility.SelectNone(Master.Selection);
            int undo = Utility.UndoBegin(doc);
            Master.MenuUpdate();
            bool suitable = false;
            gPoint center = null;
            suitable = doc.CommandAction.CmdCircle("3P", null);
            if (suitable)
            {
                // The new circle is read as the last entity of the layout; its centre, in drawing
                // units, is converted to metres for Insert.
                vdCircle circ = doc.ActiveLayOut.Entities.Last as vdCircle;
                center = circ.Center;
                circ.Deleted = true;
                PointData.Point point = new PointData.Point();
                point.N = Utility.UnitIsMM(doc) ? center.y / 1000 : center.y;
                point.E = Utility.UnitIsMM(doc) ? center.x / 1000 : center.x;
                bool lockz = !StateGet(Master.ZLock);
                if (lockz)
                {
                    point.Z = Utility.UnitIsMM(doc) ? center.z / 1000 : center.z;
                }
                else
                {
                    double z = Utility.NumberValue(doc, Master.PointZ.Text, Utility.NumberUnit.m);
                    point.Z = Utility.UnitIsMM(doc) ? z / 1000 : z;
                }
                Insert(point, true);
            }
            Utility.UndoEnd(doc, !suitable, undo);
        }

        /// <summary>
        /// Like PointInsert, but after each position pick the user types or picks the point number
        /// through AskNumber, and numbers already in the drawing are refused. The list of used
        /// numbers grows with each point and is rebuilt from the drawing after an undo.
        /// </summary>
        public void PointInsertAskNumber()
        {
            vdDocument doc = Master.Document;
            Utility.SelectNone(Master.Selection);
            int undo = Utility.UndoBegin(doc);
            int cnt = 0;
            bool exit = false;
            List<string> usednumbers = GetAllPointNumbers(doc);
            vdInsert tempinsert = new vdInsert();
            tempinsert.SetUnRegisterDocument(doc);
            tempinsert.setDocumentDefaults();
            tempinsert.Transformby(doc.User2WorldMatrix);
            vdSelection sel = new vdSelection();
            sel.FreezeEvents = true;
            sel.AddItem(tempinsert, false);
            inserting = true;
            Master.MenuUpdate();
            while (!exit)
            {
                doc.UndoHistory.PushEnable(false);
                tempinsert.Block = EnsureSymbol(symbolnames[Master.PointSymbol.SelectedIndex]);
                double size = Utility.NumberValue(doc, Master.PointSize.Text, Utility.NumberUnit.mm);
                tempinsert.Xscale = size;
                tempinsert.Yscale = size;
                tempinsert.Zscale = size;
                tempinsert.Rotation = 0;
                tempinsert.Update();
                doc.Prompt(cnt == 0 ? "Mittapisteen sijainti" : "Mittapisteen sijainti tai Peruuta");
                ActionGetTranfromSelection act = new ActionGetTranfromSelection(new gPoint(), doc.ActiveLayOut, sel, ActionTransformParameter.Insertion);
                act.ValueTypeProp = BaseAction.valueType.Point;
                act.SetAcceptedStringValues(new string[] { "Peruuta;P;p", " " }, null);
                Master.SetUndoCommand(cnt == 0 ? null : "P");
                doc.ActionAdd(act);
                object rv = act.WaitToFinish() == StatusCode.Success ? act.Value : null;
                doc.Prompt(null);
                Master.SetUndoCommand(null);
                doc.UndoHistory.PopEnable();
                if (rv is gPoint)
                {
                    string numberString;
                    // A null number means AskNumber was cancelled; nothing is placed and the loop
                    // asks for the next position.
                    AskNumber(doc, (gPoint)rv, tempinsert, usednumbers, out numberString);
                    if (numberString != null)
                    {
                        // The chosen number is put into the field, which DataUpdate reads for the
                        // new point.
                        Master.PointNumber.Text = numberString;
                        gPoint pt = new gPoint((gPoint)rv);
                        pt = doc.User2WorldMatrix.Transform(pt);
                        PointData.Point point = new PointData.Point();
                        point.N = pt.y;
                        point.E = pt.x;
                        point.Z = (Master.Flat && doc.RenderMode == vdRender.Mode.Wire2d && doc.ActiveLayOut.ViewDir.Is001()) ? 0 : pt.z;
                        vdInsert vinsert = DataUpdate(Master.PointInsert, point, false);
                        MenuUpdate();
                        cnt++;
                        usednumbers.Add(numberString);
                    }
                }
                else if (rv is string)
                {
                    if (Utility.StringEqual((string)rv, "Peruuta"))
                    {
                        doc.CommandAction.Undo(null);
                        MenuUpdate();
                        cnt--;
                        // After an undo the removed number must become free again, so the list is
                        // rebuilt.
                        usednumbers = GetAllPointNumbers(doc);
                    }
                    else if (adjusting != null)
                    {
                        DataUpdate(adjusting, default(PointData.Point), false);
                        MenuUpdate();
                        cnt++;
                    }
                }
                else
                {
                    exit = true;
                }
            }
            inserting = false;
            sel.RemoveAll();
            tempinsert.Deleted = true;
            Utility.UndoEnd(doc, cnt == 0, undo);
        }

        /// <summary>
        /// Same loop as PointInsertAskNumber, but the position comes from
        /// ActionSurveyPolygonCenter, which is given the preview insert and the layout and returns
        /// a point; here the preview is not placed in a selection.
        /// </summary>
        public void PointInsertPolygonCenter()
        {
            vdDocument doc = Master.Document;
            Utility.SelectNone(Master.Selection);
            int undo = Utility.UndoBegin(doc);
            int cnt = 0;
            inserting = true;
            Master.MenuUpdate();

            List<string> usednumbers = GetAllPointNumbers(doc);
            vdInsert tempinsert = new vdInsert();
            tempinsert.SetUnRegisterDocument(doc);
            tempinsert.setDocumentDefaults();
            tempinsert.Transformby(doc.User2WorldMatrix);
            bool exit = false;
            while (!exit)
            {
                doc.UndoHistory.PushEnable(false);
                tempinsert.Block = EnsureSymbol(symbolnames[Master.PointSymbol.SelectedIndex]);
                double size = Utility.NumberValue(doc, Master.PointSize.Text, Utility.NumberUnit.mm);
                tempinsert.Xscale = size;
                tempinsert.Yscale = size;
                tempinsert.Zscale = size;
                tempinsert.Rotation = 0;
                tempinsert.Update();
                doc.Prompt((cnt == 0 ? "Osoita monikulmio" : "Osoita monikulmio tai Peruuta"));
                ActionSurveyPolygonCenter act = new ActionSurveyPolygonCenter(Master, tempinsert, doc.ActiveLayOut);
                act.SetAcceptedStringValues(new string[] { "Peruuta;P;p", " " }, null);
                Master.SetUndoCommand(cnt == 0 ? null : "P");
                doc.ActionAdd(act);
                object rv = act.WaitToFinish() == StatusCode.Success ? act.Value : null;
                doc.Prompt(null);
                Master.SetUndoCommand(null);
                doc.UndoHistory.PopEnable();
                if (rv is gPoint)
                {
                    string numberString;
                    AskNumber(doc, (gPoint)rv, tempinsert, usednumbers, out numberString);
                    if (numberString != null)
                    {
                        Master.PointNumber.Text = numberString;
                        gPoint pt = new gPoint((gPoint)rv);
                        pt = doc.User2WorldMatrix.Transform(pt);
                        PointData.Point point = new PointData.Point();
                        point.N = pt.y;
                        point.E = pt.x;
                        point.Z = (Master.Flat && doc.RenderMode == vdRender.Mode.Wire2d && doc.ActiveLayOut.ViewDir.Is001()) ? 0 : pt.z;
                        vdInsert vinsert = DataUpdate(Master.PointInsert, point, false);
                        MenuUpdate();
                        cnt++;
                        usednumbers.Add(numberString);
                    }
                }
                else if (rv is String)
                {
                    if (Utility.StringEqual((String)rv, "Peruuta"))
                    {

                        doc.CommandAction.Undo(null);
                        MenuUpdate();
                        cnt--;
                        usednumbers = GetAllPointNumbers(doc);
                    }
                    else if (adjusting != null)
                    {
                        DataUpdate(adjusting, default(PointData.Point), false);
                        MenuUpdate();
                        cnt++;
                    }
                }
                else
                {
                    exit = true;
                }
            }
            inserting = false;
            Utility.UndoEnd(doc, cnt == 0, undo);
        }

        /// <summary>
        /// Asks for the number of a point at pt, with a second preview insert there, until the user
        /// gives a valid unused number or cancels. The suggestion is the layer "0" default advanced
        /// past every used number; a blank reply takes the suggestion, and a click on a text takes
        /// its string. Returns true with the number in num, or false with num null.
        /// </summary>
        private bool AskNumber(vdDocument doc, gPoint pt, vdInsert tempinsert, List<string> usednumbers, out string num)
        {
            num = null;
            vdLayer lay = doc.Layers.FindName("0");
            vdInsert tempnr = new vdInsert();
            tempnr.SetUnRegisterDocument(doc);
            tempnr.setDocumentDefaults();
            tempnr.Transformby(doc.User2WorldMatrix);
            bool used = false, wrongforn = false, exit = false;
            while (!exit)
            {
                string suggestednr = Utility.PropertyGet(lay, "MM_NR", "1");
                // If the default is "5" and "5" and "6" are taken, the loop steps with NumberNext
                // and increment 1 until it reaches a number not in the list.
                while (usednumbers.Contains(suggestednr))
                {
                    suggestednr = PointData.NumberNext(suggestednr, 1);
                }
                doc.UndoHistory.PushEnable(false);
                gPoint newpt = new gPoint(pt);
                tempnr.Block = tempinsert.Block;
                tempnr.Xscale = tempinsert.Xscale;
                tempnr.Yscale = tempinsert.Yscale;
                tempnr.Zscale = tempinsert.Zscale;
                tempnr.Rotation = 0;
                tempnr.InsertionPoint = newpt;
                tempnr.Update();

                // Object snap, ortho, grid and snap are switched off and their ribbon buttons
                // disabled while the number is asked, so a click lands where the user points at a
                // text. All of them, and the code and symbol fields, are restored after the action
                // returns, whatever its result.
                OsnapMode origsnapmode = doc.osnapMode;
                doc.osnapMode = OsnapMode.NONE;
                bool origotmodeonoff = doc.OrthoMode;
                doc.OrthoMode = false;
                bool origgridmodeonoff = doc.GridMode;
                doc.GridMode = false;
                bool origsnapmodeonoff = doc.SnapMode;
                doc.SnapMode = false;
                
                Utility.MenuEnable(Master.SnapCommon, false);
                Utility.MenuEnable(Master.SnapAll, false);
                Utility.MenuEnable(Master.SnapNone, false);
                Utility.MenuEnable(Master.SnapCenter, false);
                Utility.MenuEnable(Master.SnapEnd, false);
                Utility.MenuEnable(Master.SnapInsert, false);
                Utility.MenuEnable(Master.SnapIntersection, false);
                Utility.MenuEnable(Master.SnapMiddle, false);
                Utility.MenuEnable(Master.SnapNearest, false);
                Utility.MenuEnable(Master.SnapNone, false);
                Utility.MenuEnable(Master.SnapPerpendicular, false);
                Utility.MenuEnable(Master.SnapFlat, false);
                Utility.MenuEnable(Master.AidGrid, false);
                Utility.MenuEnable(Master.AidOrtho, false);
                Utility.MenuEnable(Master.AidSnap, false);
                Utility.MenuEnable(Master.AidNone, false);
                bool origcodeenabled = Master.PointCode.Enabled;
                Master.PointCode.Enabled = false;
                bool origsymbolenabled = Master.PointSymbol.Enabled;
                Master.PointSymbol.Enabled = false;

                // The prompt tells why the previous answer was refused; both flags are cleared on
                // the next successful reply.
                string extraprompt = "";
                if (used)
                {
                    extraprompt = "Annettu pistenumero oli jo käytössä. ";
                }else if (wrongforn)
                {
                    extraprompt = "Annettu pistenumero oli sopimaton. ";
                }
                doc.Prompt(extraprompt + "Anna numero tai osoita numeroteksti (" + suggestednr + ")");
                ActionSurveyNumber act = new ActionSurveyNumber(tempnr, newpt, doc.ActiveLayOut);
                doc.ActionAdd(act);
                StatusCode sc = act.WaitToFinish();
                doc.Prompt(null);
                Master.SetUndoCommand(null);                
                
                Utility.MenuEnable(Master.SnapCommon, true);
                Utility.MenuEnable(Master.SnapAll, true);
                Utility.MenuEnable(Master.SnapNone, true);
                Utility.MenuEnable(Master.SnapCenter, true);
                Utility.MenuEnable(Master.SnapEnd, true);
                Utility.MenuEnable(Master.SnapInsert, true);
                Utility.MenuEnable(Master.SnapIntersection, true);
                Utility.MenuEnable(Master.SnapMiddle, true);
                Utility.MenuEnable(Master.SnapNearest, true);
                Utility.MenuEnable(Master.SnapNone, true);
                Utility.MenuEnable(Master.SnapPerpendicular, true);
                Utility.MenuEnable(Master.SnapFlat, true);
                Utility.MenuEnable(Master.AidGrid, true);
                Utility.MenuEnable(Master.AidOrtho, true);
                Utility.MenuEnable(Master.AidSnap, true);
                Utility.MenuEnable(Master.AidNone, true);
                doc.osnapMode = origsnapmode;
                doc.OrthoMode = origotmodeonoff;
                doc.GridMode = origgridmodeonoff;
                doc.SnapMode = origsnapmodeonoff;
                Master.PointCode.Enabled = origcodeenabled;
                Master.PointSymbol.Enabled = origsymbolenabled;

                doc.UndoHistory.PopEnable();

                // A cancel leaves num null and ends the loop.
                if (sc == StatusCode.Cancel)
                {
                    exit = true;
                }else if (sc == StatusCode.Success)
                {
                    used = false;
                    wrongforn = false;
                    object rv = act.Value;
                    gPoint tpt;
                    tpt = rv as gPoint;
                    if (tpt != null)
                    {
                        // A clicked point is taken from user to world to pixels and hit-tested as
                        // in PickNumberCode, so texts inside blocks count too.
                        tpt = doc.User2WorldMatrix.Transform(tpt);
                        tpt = doc.World2PixelMatrix.Transform(tpt);
                        System.Drawing.Point tptConv = new System.Drawing.Point((int)tpt.x, (int)tpt.y);
                        int PickSize = doc.GlobalRenderProperties.PickSize;
                        vdFigure fig = doc.ActiveLayOut.GetEntityFromPoint(tptConv, PickSize, false, (vdDocument.LockLayerMethodEnum)127);
                        if (fig == null)
                        {
                            vdFigure bpick;
                            Matrix matriksc;
                            fig = doc.ActiveLayOut.GetInnerEntityFromPoint(out matriksc, out bpick, tptConv, PickSize, false);
                            if (bpick == null)
                            {
                                fig = null;
                            }
                        }
                        else if (fig is vdInsert)
                        {
                            vdFigure bpick;
                            Matrix matriksc;
                            fig = doc.ActiveLayOut.GetInnerEntityFromPoint(out matriksc, out bpick, tptConv, PickSize, false);
                        }
                        vdText txt = fig as vdText;
                        if (txt != null)
                        {
                            string s = txt.TextString;
                            // A blank text under the cursor gives no number, and the loop asks
                            // again without a message.
                            if (!string.IsNullOrWhiteSpace((string)s))
                            {
                                num = s;
                            }
                        }
                    }
                    else
                    {
                        string s;
                        s = rv as string;
                        if (s != null)
                        {
                            // A blank typed reply accepts the suggested number.
                            num = string.IsNullOrWhiteSpace((string)s) ? suggestednr : s;
                        }
                    }
                    if (num != null)
                    {
                        // A used number, or one failing NumberValid, is refused with a beep and
                        // the loop repeats with the matching message.
                        if (usednumbers.Contains(num))
                        {
                            used = true;
                            num = null;
                            Utility.Beep();
                        }
                        else if (!PointData.NumberValid(num))
                        {
                            wrongforn = true;
                            num = null;
                            Utility.Beep();
                        }
                        if (num != null)
                        {
                            exit = true;
                        }
                    }
                }
            }
            // The number preview is deleted however the loop ended.
            tempnr.Deleted = true;
            return num != null;
        }

        /// <summary>
        /// Finds the lines connected to the searched line (colour and layer have to be the same). Lines whose start or end point
        /// touches the start or end point of an already found line are collected recursively. The connections are filled into
        /// <c>connections</c> as indexes to the returned list; they are two-way. The line with the index 0 is the one that was searched for.
        /// Returns null if fewer than three lines were found.
        /// </summary>
        /// <param name="line">Line the surroundings are searched for.</param>
        /// <param name="userpoint">Userpoint where the line was selected. This is used to control the initial search range. 20 * <c>line</c> length.</param>
        /// <param name="connections">List to fill the connections in.</param>
        private static List<vdLine> FindClosestLines(MasterForm master, vdLine line, gPoint userpoint, out List<List<int>> connections)
        {
            connections = null;
            double tol = master.Settings.Tolerance;
            double z = line.StartPoint.z;
            // Only lines level in z within the tolerance are searched. The box spans 2 × searchR
            // in plan and only 2 × tol in z: a 2 m line gives an 80 m square, and every collected
            // line lies at that level.
            if(System.Math.Abs(line.EndPoint.z - z) < master.Settings.Tolerance)
            {
                vdLayer lay = line.Layer;
                vdColor col = line.PenColor;

                int capacity = 128;
                List<vdLine> lines = new List<vdLine>(capacity);
                connections = new List<List<int>>(capacity);
                double searchR = line.Length() * 20.0;
                gPoint p = new gPoint(userpoint);
                p = master.Document.User2WorldMatrix.Transform(p);
                Box searchBox = new Box(new gPoint(p.x - searchR, p.y - searchR, z - tol), new gPoint(p.x + searchR, p.y + searchR, z + tol));
                vdSelection sel = master.Selection;
                // The recursion counter is static and reset here; the main selection is used as a
                // scratch search tool and cleared afterwards.
                findclosestlinesreccallcount = 0;
                bool inter;
                FindClosestLinesRec(master, sel, line, lay, col, searchBox, ref lines, ref connections, out inter);
                Utility.SelectNone(sel);
                int lc = lines.Count;
                if (lc > 2)
                {
                    return lines;
                }
            }
            return null;
        }
        /// <summary>
        /// Counts FindClosestLinesRec calls since the last FindClosestLines; more than 500 cancels
        /// the search.
        /// </summary>
        private static int findclosestlinesreccallcount;

        /// <summary>
        /// Recursive step of <see cref="FindClosestLines"/>.
        /// </summary>
        /// <param name="limits_w">World coordinates</param>
        private static void FindClosestLinesRec(MasterForm master, vdSelection sel, vdLine line, vdLayer layer, vdColor color, Box limits_w,
                                                ref List<vdLine> lines, ref List<List<int>> connections, out bool cancel)
        {
            cancel = false;
            // The call limit and the list capacity of 128 cap the search; either one sets cancel,
            // which unwinds every level.
            findclosestlinesreccallcount++;
            if(findclosestlinesreccallcount > 500)
            {
                cancel = true;
                return;
            }

            // A line already collected, or on another layer or with another pen colour, is
            // skipped; so is one with an end outside the search box.
            if (lines.Contains(line) || line.Layer != layer || line.PenColor != color)
            {
                return;
            }
            gPoint sp = line.StartPoint;
            gPoint ep = line.EndPoint;
            if(!(limits_w.PointInBox3D(sp) && limits_w.PointInBox3D(ep)))
            {
                return;
            }

            lines.Add(line);
            connections.Add(new List<int>());
            int linecount, i;
            // The new line gets the last index and two-way links to every earlier line sharing an
            // end point within tolerance.
            for (linecount = lines.Count - 1, i = 0; i < linecount; i++)
            {
                if (Connected(master, line, lines[i]))
                {
                    connections[i].Add(linecount);
                    connections[linecount].Add(i);
                }
            }

            // The list was created with capacity 128 and has not grown past it here, so reaching
            // 128 lines cancels.
            if (lines.Count == lines.Capacity)
            {
                cancel = true;
                return;
            }

            // Neighbours are found with a crossing window 0.02 units square in user coordinates
            // around each end, which selects the lines meeting at that end.
            double sensitivity = 0.01;

            gPoint start = new gPoint(sp);
            start = master.Document.World2UserMatrix.Transform(start);
            gPoints pts = new gPoints();
            pts.Add(new gPoint(start.x - sensitivity, start.y - sensitivity));
            pts.Add(new gPoint(start.x + sensitivity, start.y + sensitivity));
            Utility.SelectNone(sel);
            sel.Select(RenderSelect.SelectingMode.CrossingWindowRectangle, pts);
            foreach (vdFigure el in new List<vdFigure>(sel))
            {
                vdLine l = el as vdLine;
                if (l != null)
                {
                    // The recursion clears and reselects sel, so this walks a copy of it.
                    FindClosestLinesRec(master, sel, l, layer, color, limits_w, ref lines, ref connections, out cancel);
                    if (cancel)
                    {
                        return;
                    }
                }
            }

            gPoint end = new gPoint(ep);
            end = master.Document.World2UserMatrix.Transform(end);
            pts = new gPoints();
            pts.Add(new gPoint(end.x - sensitivity, end.y - sensitivity));
            pts.Add(new gPoint(end.x + sensitivity, end.y + sensitivity));
            Utility.SelectNone(sel);
            sel.Select(RenderSelect.SelectingMode.CrossingWindowRectangle, pts);
            foreach (vdFigure el in new List<vdFigure>(sel))
            {
                vdLine l = el as vdLine;
                if (l != null)
                {
                    FindClosestLinesRec(master, sel, l, layer, color, limits_w, ref lines, ref connections, out cancel);
                    if (cancel)
                    {
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Counts DfsRec calls since TryGetCentroidWithLine reset it; more than 5000 cancels the
        /// search.
        /// </summary>
        private static int dsfreccallcount;

        /// <summary>
        /// Depth-first search for a closed path back to line 0.
        /// </summary>
        /// <param name="path">a path to line 0 in the form of indexes in <c>lines</c> and <c>connections</c>.</param>
        private static bool DfsRec(MasterForm master, List<vdLine> lines, List<List<int>> connections, bool[] visited, int index, List<int> path,
            out List<int> resultpath, out gPoint centroid, out bool cancel)
        {
            resultpath = null;
            centroid = null;
            cancel = false;
            dsfreccallcount++;
            if(dsfreccallcount > 5000)
            {
                cancel = true;
                return false;
            }
            // Each level works on copies of visited and path, so backtracking needs no undo of
            // them.
            bool[] visited2 = (bool[])visited.Clone();
            visited2[index] = true;
            List<int> path2 = new List<int>(path);
            path2.Add(index);
            foreach (int next in connections[index])
            {
                if (next == 0)
                {
                    bool valid = true;
                    vdPolyline polyline = new vdPolyline();
                    for (int i = 0; i < path2.Count; i++)
                    {
                        if(!polyline.JoinEntity((vdCurve)lines[path2[i]], master.Settings.Tolerance))
                        {
                            valid = false;
                            break;
                        }
                    }
                    if (valid)
                    {
                        gPoints pts = polyline.SelfIntersectPoints();
                        if (pts != null && pts.Count > 0)
                        {
                            valid = false;
                        }
                    }
                    if(!valid || !TryGetPLineCentroid(master, polyline, out centroid))
                    {
                        continue;
                    }
                    resultpath = path2;
                    return true;
                }
                else if (!visited[next] && connections[next].Count > 0)
                {
                    // Only unvisited lines with at least one connection are followed; a cancel
                    // deeper down returns at once.
                    if (DfsRec(master, lines, connections, visited2, next, path2, out resultpath, out centroid, out cancel))
                    {
                        return true;
                    }
                    else if (cancel)
                    {
                        return false;
                    }

                }
            }
            return false;
        }

        /// <summary>
        /// Two lines touch when any end of one equals any end of the other within the tolerance.
        /// </summary>
        private static bool Connected(MasterForm master, vdLine l0, vdLine l1)
        {
            double tol = master.Settings.Tolerance;
            if (l0.StartPoint.AreEqual(l1.StartPoint, tol) || l0.StartPoint.AreEqual(l1.EndPoint, tol) || l0.EndPoint.AreEqual(l1.StartPoint, tol) || l0.EndPoint.AreEqual(l1.EndPoint, tol))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Starting from a level line picked at userpoint, finds a closed loop of same-layer,
        /// same-colour lines through it whose corners are equidistant from their centroid. Returns
        /// that centroid and the loop's segments as start and end point pairs.
        /// </summary>
        public static bool TryGetCentroidWithLine(MasterForm master, vdLine line, gPoint userpoint, out List<gPoint[]> connectedlines, out gPoint centroid)
        {            
            connectedlines = null;
            centroid = null;
            double z = line.StartPoint.z;
            if (System.Math.Abs(line.EndPoint.z - z) < master.Settings.Tolerance)
            {                
                List<List<int>> connections;
                List<vdLine> lines = FindClosestLines(master, line, userpoint, out connections);
                if (lines != null && lines.Count > 2)
                {
                    // Find a complete path from 0 -> end -> 0
                    List<int> path = new List<int>(connections.Count);
                    bool[] visited = new bool[lines.Count];
                    // The search starts at index 0, the picked line, and looks for a path back to
                    // it.
                    dsfreccallcount = 0;
                    bool inter;
                    List<int> resultpath;
                    if (DfsRec(master, lines, connections, visited, 0, path, out resultpath, out centroid, out inter))
                    {
                        connectedlines = new List<gPoint[]>(resultpath.Count);
                        foreach (int l in resultpath)
                        {
                            connectedlines.Add(new[] { lines[l].StartPoint, lines[l].EndPoint });
                        }
                    }
                }                
            }
            // Success is judged by the centroid alone: a cancelled or failed search leaves it
            // null.
            return centroid != null;
        }

        /// <summary>
        /// Accepts a closed, flat polyline without bulges only if every vertex is the same distance
        /// from the centroid of gPoints.Centroid within tolerance, i.e. the vertices lie on one
        /// circle around it. A 4 × 2 rectangle from (0,0) passes with centroid (2,1) and all
        /// corners √5 away; a shape with one vertex pulled outward fails.
        /// </summary>
        public static bool TryGetPLineCentroid(MasterForm master, vdPolyline pline, out gPoint centroid)
        {
            centroid = null;
            bool pc0 = pline.VertexList.IsClosed(master.Settings.Tolerance);
            bool isclosed = pline.Flag == VdConstPlineFlag.PlFlagCLOSE;
            if(pline.Is2D() && !pline.HasBulges() && (pc0 || isclosed))
            {
                // A polyline closed by repeating its first vertex, without the closed flag, has
                // that last duplicate dropped, so a triangle stored as 4 vertices counts as 3. At
                // least 3 must remain.
                int vc = pc0 && !isclosed ? pline.VertexList.Count - 1 : pline.VertexList.Count;
                if (vc > 2)
                {
                    gPoints pts = new gPoints(vc);
                    for (int j = 0; j < vc; j++)
                    {
                        pts.Add((gPoint)pline.VertexList[j]);
                    }
                    gPoint vc0 = pts.Centroid();
                    if (vc0 != null)
                    {
                        double d0 = vc0.Distance2D(pts[0]);
                        for (int i = 1; i < pts.Count; i++)
                        {
                            double d = vc0.Distance2D(pts[i]);
                            if (System.Math.Abs(d0 - d) > master.Settings.Tolerance)
                            {
                                return false;
                            }
                        }
                        centroid = vc0;
                        return true;
                    }
                }
            }
            
            return false;
        }

        /// <summary>
        /// Takes two picks on one line and one pick each on two further lines, all three taken as
        /// parallel to the first. It draws a line through the centres of the circles through
        /// corresponding points at each end. With upper set, the line is moved by the circle
        /// radius.
        /// </summary>
        public void DrawPipeCenterLine(bool upper)
        {
            vdDocument doc = Master.Document;
            Utility.SelectNone(Master.Selection);
            int undo = Utility.UndoBegin(doc);
            bool exit = false;
            bool inserted = false;
            vdPolyline pline = new vdPolyline();
            gPoint pt0 = null;
            gPoint pt1 = null;
            gPoint pt2 = null;
            gPoint pt3 = null;
            gPoint pt4 = null;
            gPoint pt5 = null;
            Vector vec = null;
            while (!exit)
            {
                StatusCode rv;
                if (pt0 == null)
                {
                    doc.Prompt("Ensimmäisen suoran ensimmäinen piste");
                    rv = doc.ActionUtility.getUserPoint(out pt0);
                    doc.Prompt(null);
                    if (rv == StatusCode.Cancel)
                    {
                        exit = true;
                    }
                }
                else if (pt1 == null)
                {
                    doc.Prompt("Ensimmäisen suoran toinen piste");
                    rv = doc.ActionUtility.getUserPoint(out pt1);
                    doc.Prompt(null);
                    if (rv != StatusCode.Cancel)
                    {
                        pline = new vdPolyline(doc);
                        pline.VertexList.Add(doc.User2WorldMatrix.Transform(pt0));
                        pline.VertexList.Add(doc.User2WorldMatrix.Transform(pt1));
                        pline.PenColor.ColorIndex = 7;
                        doc.ActiveLayOut.Entities.Add(pline);
                        pline.Update();
                        pline.Invalidate();
                    }
                    else
                    {
                        exit = true;
                    }
                }
                else if (pt2 == null)
                {
                    doc.Prompt("Kolmas piste");
                    rv = doc.ActionUtility.getUserPoint(out pt2);
                    doc.Prompt(null);
                    if (rv != StatusCode.Cancel)
                    {
                        pline.VertexList.Add(doc.User2WorldMatrix.Transform(pt2));
                        pline.VertexList.Add(doc.User2WorldMatrix.Transform(pt0));
                        pline.Update();
                        pline.Invalidate();
                    }
                    else
                    {
                        exit = true;
                    }
                }
                else if (pt3 == null)
                {
                    doc.Prompt("Neljäs piste");
                    rv = doc.ActionUtility.getUserPoint(out pt3);
                    doc.Prompt(null);
                    if (rv == StatusCode.Cancel)
                    {
                        exit = true;
                    }
                }
                else
                {
                    pt0 = doc.User2WorldMatrix.Transform(pt0);
                    pt1 = doc.User2WorldMatrix.Transform(pt1);
                    pt2 = doc.User2WorldMatrix.Transform(pt2);
                    pt3 = doc.User2WorldMatrix.Transform(pt3);
                    vec = new Vector();
                    exit = true;
                    inserted = true;
                }
            }
            pline.Deleted = true;
            if (inserted)
            {
                vdLine centerline = new vdLine(doc);
                // The second and third lines run through pt2 and pt3 in the direction pt0 → pt1.
                // ip0 and ip2 are the points on them nearest pt0, ip1 and ip3 those nearest pt1.
                vec = new Vector(pt0, pt1);

                gPoint mp0 = pt2 + vec;
                gPoint mp1 = pt3 + vec;
                gPoint ip0 = Globals.LineNearestTo(pt2, mp0, pt0, false);
                gPoint ip1 = Globals.LineNearestTo(pt2, mp0, pt1, false);
                gPoint ip2 = Globals.LineNearestTo(pt3, mp1, pt0, false);
                gPoint ip3 = Globals.LineNearestTo(pt3, mp1, pt1, false);

                // Each centre is where two perpendicular bisectors meet in the plane of the three
                // points; the plane normal crossed with a half-chord gives the bisector direction.
                // i0 is the circumcentre of pt0, ip0 and ip2, and i1 that of pt1, ip1 and ip3.
                gPoint mid0 = gPoint.MidPoint(pt0, ip0);
                gPoint mid1 = gPoint.MidPoint(ip0, ip2);
                Vector nv = Vector.NormalVector(pt0, ip0, ip2);
                nv.Cross(new Vector(mid0, pt0));
                Vector nv1 = Vector.NormalVector(pt0, ip0, ip2);
                nv1.Cross(new Vector(mid1, ip0));

                vdLine l0 = new vdLine(mid0, mid0 + nv);
                vdLine l1 = new vdLine(mid1, mid1 + nv1);

                gPoint i0 = new gPoint();
                Globals.IntersectionLL3D(l0.StartPoint, l0.EndPoint, l1.StartPoint, l1.EndPoint, i0);

                mid0 = gPoint.MidPoint(pt1, ip1);
                mid1 = gPoint.MidPoint(ip1, ip3);
                nv = Vector.NormalVector(pt1, ip1, ip3);
                nv.Cross(new Vector(mid0, pt1));
                nv1 = Vector.NormalVector(pt1, ip1, ip3);
                nv1.Cross(new Vector(mid1, ip1));

                l0 = new vdLine(mid0, mid0 + nv);
                l1 = new vdLine(mid1, mid1 + nv1);

                gPoint i1 = new gPoint();
                Globals.IntersectionLL3D(l0.StartPoint, l0.EndPoint, l1.StartPoint, l1.EndPoint, i1);

                double dz = 0;
                if(upper)
                {
                    // The shift is the distance from i0 to pt0, the radius. For a horizontal axis
                    // it is added to z; otherwise it goes along the axis crossed with its
                    // horizontal perpendicular, a unit vector perpendicular to the axis in its
                    // vertical plane, turned to point upward.
                    dz = i0.Distance3D(pt0);

                    Vector v = new Vector(i0, i1);
                    if(v.z == 0)
                    {
                        i0.z += dz;
                        i1.z += dz;
                    }
                    else
                    {
                        v.Cross(new Vector(v.y, -v.x, 0));
                        v.Normalize();
                        v.z = System.Math.Abs(v.z);
                        i0 += v * dz;
                        i1 += v * dz;
                    }
                }

                centerline.StartPoint = i0;
                centerline.EndPoint = i1;
                doc.ActiveLayOut.Entities.Add(centerline);
                centerline.Update();
                centerline.Invalidate();
            }
            Utility.UndoEnd(doc, !inserted, undo);
        }

        /// <summary>
        /// Toggles A/B mode; MenuUpdate reads the checked state.
        /// </summary>
        public void ABLock()
        {
            Master.ABLock.Checked = !Master.ABLock.Checked;
        }
        
        /// <summary>
        /// Converts A, B and C into a world point in a frame set by the pair pa → pb: A along the
        /// pair, B across it in plan, C up. When both heights read the same at display precision
        /// the frame is flat and C is an absolute height; otherwise C is measured along the upward
        /// normal to AB in its vertical plane.
        /// </summary>
        private gPoint CalcABCoordinates(gPoint pa, gPoint pb, double a, double b, double c)
        {
            string aaprec = Utility.NumberFormat(Master, pa.z, Utility.NumberUnit.m);
            string bbprec = Utility.NumberFormat(Master, pb.z, Utility.NumberUnit.m);
            bool samez = aaprec == bbprec;
            Vector vab = new Vector(pa, pb);
            Vector vec;
            if (samez)
            {
                vab.z = 0;
                vec = new Vector(0, 0, 1);
            }
            else
            {
                // e makes vec = (x, y, e) perpendicular to vab, since x·x + y·y + e·z = 0; vec is
                // then flipped to point up. For vab = (3, 0, 4), e = −2.25, vec becomes (−3, 0,
                // 2.25), normalised (−0.8, 0, 0.6).
                double e = -(vab.x * vab.x + vab.y * vab.y) / vab.z;
                vec = new Vector(vab.x, vab.y, e);
                if (e < 0)
                {
                    vec *= -1;
                }
            }
            // vcr = vab × vec is horizontal and points to the right of A → B. For pa = (0,0,5) and
            // pb = (10,0,5) it is (0,−1,0), so A = 3, B = 2, C = 7 gives (3, −2, 7).
            Vector vcr = Vector.CrossProduct(vab, vec);
            vab.Normalize();
            vcr.Normalize();
            vec.Normalize();
            gPoint ptr = pa + vab * a + vcr * b;
            if (samez)
            {
                ptr.z = c;
            }
            else
            {
                ptr += vec * c;
            }
            return ptr;
        }

        /// <summary>
        /// Returns the string of the text whose bounding-box midpoint is nearest to p in plan,
        /// among texts whose box grown by maxdistance contains p and whose midpoint is closer than
        /// maxdistance; null if none. Empty strings are skipped. Passing deftexts lets a caller
        /// reuse one text list for many points.
        /// </summary>
        public static string NearestText(vdDocument doc, gPoint p, double maxdistance, List<vdText> deftexts = null)
        {
            gPoint tp;
            string rt = null;
            // Squared distances are compared, so a maxdistance of 10 is compared as 100 and no
            // square root is needed.
            double minsq = maxdistance * maxdistance;
            double sqdist;
            List<vdText> texts;
            if(deftexts != null)
            {
                texts = deftexts;
            } else
            {
                texts = GetAllTexts(doc);
            }
            foreach(vdText fig in texts)
            {
                Box b = fig.BoundingBox;
                Box bb = new Box(b);
                bb.AddWidth(maxdistance);
                if (bb.PointInBox(p))
                {
                    tp = b.MidPoint;
                    sqdist = System.Math.Pow(p.x - tp.x, 2) + System.Math.Pow(p.y - tp.y, 2);
                    if (sqdist < minsq)
                    {
                        string s;
                        // Attributes and attribute definitions are tested before plain text
                        // because their displayed content is ValueString.
                        if (fig is vdAttrib){
                            s = (fig as vdAttrib).ValueString;
                        } else if (fig is vdAttribDef)
                        {
                            s = (fig as vdAttribDef).ValueString;
                        }
                        else
                        {
                            s = fig.TextString;
                        }
                        if (!string.IsNullOrEmpty(s))
                        {
                            minsq = sqdist;
                            rt = s;
                        }
                    }
                }
            }
            return rt;
        }
        
        /// <summary>
        /// Gathers the texts of the active layout that are not deleted or on frozen layers: visible
        /// attribute definitions and attributes, all plain texts, and, through
        /// GetAllTextsFromInsert, the texts inside inserts that are not survey points.
        /// </summary>
        public static List<vdText> GetAllTexts(vdDocument doc)
        {
            List<vdText> texts = new List<vdText>();
            foreach (VectorDraw.Professional.vdPrimaries.vdFigure fig in doc.ActiveLayOut.Entities)
            {
                if (!fig.Deleted && !fig.Layer.Frozen)
                {
                    // Attribute types are matched before vdText, as which they are also accepted,
                    // so hidden attributes are dropped instead of being added as plain text.
                    vdAttribDef ttxt = fig as vdAttribDef;
                    if (ttxt != null)
                    {
                        if (ttxt.visibility == VectorDraw.Professional.vdPrimaries.vdFigure.VisibilityEnum.Visible)
                        {
                            texts.Add(ttxt);
                        }
                        continue;
                    }
                    vdAttrib txt = fig as vdAttrib;
                    if (txt != null)
                    {
                        if (txt.visibility == VectorDraw.Professional.vdPrimaries.vdFigure.VisibilityEnum.Visible)
                        {
                            texts.Add(txt);
                        }
                        continue;
                    }
                    vdText text = fig as vdText;
                    if (text != null)
                    {
                        texts.Add(text);
                        continue;
                    }
                    vdInsert ins = fig as vdInsert;
                    // Survey point inserts are skipped, so a point's own number does not count as
                    // a nearby text.
                    if (ins != null && Utility.PropertyGet(ins, "MM_PNT", 0) == 0)
                    {
                        texts.AddRange(GetAllTextsFromInsert(ins));
                    }
                }
            }
            return texts;
        }
        
        /// <summary>
        /// Explodes an insert into its entities and applies the same filter, recursing into nested
        /// inserts that are not survey points.
        /// </summary>
        public static List<vdText> GetAllTextsFromInsert(vdInsert insert)
        {
            List<vdText> texts = new List<vdText>();
            List<vdInsert> subinserts = new List<vdInsert>();
            vdEntities expins = insert.Explode();
            if(expins != null)
            {
                foreach (vdFigure fig in expins)
                {
                    if (!fig.Deleted && !fig.Layer.Frozen)
                    {
                        vdAttribDef ttxt = fig as vdAttribDef;
                        if (ttxt != null)
                        {
                            if(ttxt.visibility == VectorDraw.Professional.vdPrimaries.vdFigure.VisibilityEnum.Visible)
                            {
                                texts.Add(ttxt);
                            }
                            continue;
                        }
                        vdAttrib txt = fig as vdAttrib;
                        if (txt != null)
                        {
                            if(txt.visibility == VectorDraw.Professional.vdPrimaries.vdFigure.VisibilityEnum.Visible)
                            {
                                texts.Add(txt);
                            }
                            continue;
                        }
                        vdText text = fig as vdText;
                        if (text != null)
                        {
                            texts.Add(text);
                            continue;
                        }
                        vdInsert ins = fig as vdInsert;
                        if (ins != null && Utility.PropertyGet(ins, "MM_PNT", 0) == 0)
                        {
                            texts.AddRange(GetAllTextsFromInsert(ins));
                            continue;
                        }
                    }
                }
            }
            return texts;
        }

        /// <summary>
        /// Renumbers the selected survey points from the nearest text within a distance the user
        /// enters. The default distance is stored on layer "0" (10000 in millimetre drawings, else
        /// 10), and the value used is saved back. Each found text goes through NumberModifyValid
        /// and is written to both the MM_NR attribute, keeping its visibility, and the MM_NR
        /// XProperty.
        /// </summary>
        public void PointsNumbersNearest()
        {
            vdDocument doc = Master.Document;
            vdLayer lay = doc.Layers.FindName("0");
            double defdst = Utility.PropertyGet(lay, "MM_MXTXTDST", Utility.UnitIsMM(doc) ? 10000.0 : 10.0);
            doc.Prompt("Tekstin maksimietäisyys (" + Utility.NumberFormat(Master, defdst, Utility.NumberUnit.Neutral) + ")");
            doc.ActionUtility.SetAcceptedStringValues((string[])null, defdst);
            // UserActionStarted and UserActionCanceled are set around the distance prompt; a
            // cancel reported through them turns the result into null.
            Master.UserActionStarted = true;
            Master.UserActionCanceled = false;
            object rv = doc.ActionUtility.getUserDist((gPoint)null);
            if (Master.UserActionCanceled)
            {
                rv = null;
                Master.UserActionCanceled = false;
            }
            Master.UserActionStarted = false;
            doc.Prompt(null);
            Master.Progress.Wait(true);
            PointData.Point[] points;
            // Only selected points are renumbered; a cancelled prompt or an empty selection does
            // nothing.
            if (rv is double && ReadList(Master, true, false, out points))
            {
                double maxdist = (double)rv;
                int cnt = points.Length;
                // The text list is built once and reused for every point.
                List<vdText> doctexts = GetAllTexts(doc);
                int undo = Utility.UndoBegin(Master.Document);
                for (int i = 0; i < cnt; i++)
                {
                    Master.Progress.Percent(Utility.Percent(i, cnt));
                    PointData.Point pt = points[i];
                    string searchretrievedstr = NearestText(doc, pt.Insert.InsertionPoint, maxdist, doctexts);
                    if (searchretrievedstr != null)
                    {
                        string s = PointData.NumberModifyValid(searchretrievedstr);
                        if (!string.IsNullOrEmpty(s))
                        {
                            bool show;
                            string value;
                            AttribGet(pt.Insert, "MM_NR", out value, out show);
                            AttribSet(pt.Insert, "MM_NR", s, show);
                            Utility.PropertySet(pt.Insert, "MM_NR", s);
                        }
                    }
                }
                Utility.PropertySet(lay, "MM_MXTXTDST", maxdist);
                Master.Progress.Percent(0);
                Utility.UndoEnd(Master.Document, false, undo);
            }
            Master.Progress.Wait(false);
        }

        public void PointAuto()
        {
            AutoDialog.Execute(this);
        }

        public void PointsOrganize()
        {
            PointsOrganizeDialog.Execute(Master);
        }

        /// <summary>
        /// Rewrites the N, E and Z attributes of every survey point from its insertion point, in
        /// one undo group.
        /// </summary>
        public void PointsUpdate()
        {
            vdEntities ents = Master.Document.ActiveLayOut.Entities;
            int numents = ents.Count;

            int undo = Utility.UndoBegin(Master.Document);
            for (int i = 0; i < numents; i++)
            {
                Master.Progress.Percent(Utility.Percent(i, numents));
                vdFigure fig = ents[i];
                PointUpdate(Master, fig);
            }
            Master.Progress.Percent(0);
            Utility.UndoEnd(Master.Document, false, undo);

        }
        /// <summary>
        /// Refreshes one insert's coordinate attributes if it is a live survey point, keeping each
        /// attribute's visibility; anything else is left alone.
        /// </summary>
        public static void PointUpdate(MasterForm master, VectorDraw.Professional.vdPrimaries.vdFigure fig)
        {
            if (!fig.Deleted)
            {
                vdInsert ins = fig as vdInsert;
                if (ins != null && ins.XProperties.FindName("MM_PNT") != null)
                {
                    ins.Invalidate();
                    string value;
                    bool show;
                    // AttribGet here only supplies the visibility; the value is replaced by the
                    // formatted coordinate.
                    AttribGet(ins, "MM_N", out value, out show);

                    value = Utility.NumberFormat(master, ins.InsertionPoint.y, Utility.NumberUnit.m);
                    AttribSet(ins, "MM_N", value, show);
                    AttribGet(ins, "MM_E", out value, out show);
                    value = Utility.NumberFormat(master, ins.InsertionPoint.x, Utility.NumberUnit.m);
                    AttribSet(ins, "MM_E", value, show);
                    AttribGet(ins, "MM_Z", out value, out show);
                    value = Utility.NumberFormat(master, ins.InsertionPoint.z, Utility.NumberUnit.m);
                    AttribSet(ins, "MM_Z", value, show);
                    ins.Update();
                    ins.Invalidate();
                }
            }
        }

        public void PointsSelect()
        {
            SelectPointsDialog.Execute(this);
        }

        /// <summary>
        /// Valitsee kaikki piirustuksen mittapisteet (piilotetut sivuutetaan).
        /// </summary>
        public void PointsSelectAll()
        {
            // Pressed while an area selection is paused, this button ends that action instead.
            if(Master.ActionPaused("PointsSelectArea"))
            {
                Master.CancelAction();
                return;
            }
            vdSelection sel = Master.Selection;
            Utility.SelectNone(sel);
            vdEntities ents = Master.Document.ActiveLayOut.Entities;
            // Selection events are frozen and undo recording is off while entities are added, then
            // both are restored before the count is shown.
            sel.FreezeEvents = true;
            sel.Document.UndoHistory.PushEnable(false);
            int cnt = ents.Count;
            int found = 0;
            for (int i = 0; i < cnt; i++)
            {
                Master.Progress.Percent(Utility.Percent(i, cnt));
                vdFigure fig = ents[i];
                // Points on frozen or locked layers are skipped; each added point is highlighted
                // with grips.
                if (!fig.Deleted && !fig.Layer.Frozen && !fig.Layer.Lock && !sel.FindItem(fig) && (fig is vdInsert) && fig.XProperties.FindName("MM_PNT") != null)
                {
                    fig.Invalidate();
                    sel.AddItem(fig, false);
                    fig.HighLight = true;
                    fig.ShowGrips = true;
                    fig.Invalidate();
                    found++;
                }
            }
            Master.Progress.Percent(0);
            sel.Document.UndoHistory.PopEnable();
            sel.FreezeEvents = false;
            MessageBox.Show(Master, "Valittuna " + found.ToString() + " mittapistettä.", "Valitse kaikki", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Valitsee kaikki mittapisteet valitusta alueesta (piilotetut sivuutetaan). Jos mittapiste on valittu ennestään se poistetaan valinnasta, jos 'Shift' painettu.
        /// </summary>
        public void PointsSelectArea()
        {
            vdDocument doc = Master.Document;
            doc.Prompt("Ensimmäinen nurkka");
            object rv = doc.ActionUtility.getUserPoint();
            // Shift is read right after the first corner pick, so it must be held at that moment
            // to remove points.
            bool removealso = Control.ModifierKeys == Keys.Shift;
            doc.Prompt(null);
            if (rv != null && rv is gPoint)
            {
                gPoint vptFirst = (gPoint)rv;
                if (!Master.UCSView)
                {
                    vptFirst = doc.World2ViewMatrix.Transform(vptFirst);
                }
                doc.Prompt("Toinen nurkka");
                Box area = null;
                // The rectangle comes back in view coordinates; each point's insertion point is
                // taken to view coordinates for the test.
                StatusCode rv2 = doc.ActionUtility.getUserRectViewCS(vptFirst, out area);
                doc.Prompt(null);
                if(rv2 == StatusCode.Success)
                {
                    vdSelection sel = Master.Selection;
                    vdEntities ents = Master.Document.ActiveLayOut.Entities;
                    sel.FreezeEvents = true;
                    sel.Document.UndoHistory.PushEnable(false);
                    int cnt = ents.Count;
                    for (int i = 0; i < cnt; i++)
                    {
                        Master.Progress.Percent(Utility.Percent(i, cnt));
                        vdFigure fig = ents[i];
                        if (!fig.Deleted && !fig.Layer.Frozen && !fig.Layer.Lock)
                        {
                            if (!sel.FindItem(fig) && (fig is vdInsert) && fig.XProperties.FindName("MM_PNT") != null)
                            {
                                gPoint p = (fig as vdInsert).InsertionPoint;
                                p = doc.World2ViewMatrix.Transform(p);
                                if (area.PointInBox(p))
                                {
                                    fig.Invalidate();
                                    sel.AddItem(fig, false);
                                    fig.HighLight = true;
                                    fig.ShowGrips = true;
                                    fig.Invalidate();
                                }
                            }
                            else if (sel.FindItem(fig) && (fig is vdInsert) && fig.XProperties.FindName("MM_PNT") != null)
                            {
                                // With Shift held, selected points inside the rectangle are
                                // deselected.
                                if (removealso)
                                {
                                    gPoint p = (fig as vdInsert).InsertionPoint;
                                    p = doc.World2ViewMatrix.Transform(p);
                                    if (area.PointInBox(p))
                                    {
                                        sel.RemoveItem(fig);
                                        fig.Invalidate();
                                        fig.HighLight = false;
                                        fig.ShowGrips = false;
                                        fig.Invalidate();
                                    }
                                }
                            }
                            else if (sel.FindItem(fig))
                            {
                                // Any selected entity that is not a survey point, on a layer
                                // neither frozen nor locked, is deselected regardless of the
                                // rectangle.
                                if (!(fig is vdInsert) || (fig is vdInsert && fig.XProperties.FindName("MM_PNT") == null))
                                {
                                    sel.RemoveItem(fig);
                                    fig.Invalidate();
                                    fig.HighLight = false;
                                    fig.ShowGrips = false;
                                    fig.Invalidate();
                                }
                            }
                        }
                    }
                    Master.Progress.Percent(0);
                    sel.Document.UndoHistory.PopEnable();
                    sel.FreezeEvents = false;
                    // The count shown is the whole selection, including points selected earlier.
                    MessageBox.Show(Master, "Valittuna " + sel.Count.ToString() + " mittapistettä.", "Valitse alue",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// Valitsee kaikki piirustuksen mittapisteet joilla on samat mittapistenumerot (piilotetut sivuutetaan).
        /// </summary>
        public void PointsSelectSameNumbers()
        {
            vdSelection sel = Master.Selection;
            Utility.SelectNone(sel);
            vdEntities ents = Master.Document.ActiveLayOut.Entities;
            sel.FreezeEvents = true;
            sel.Document.UndoHistory.PushEnable(false);
            int cnt = ents.Count;
            int found = 0;
            // Points are grouped by their MM_NR XProperty, and every group with more than one
            // member is selected: numbers 1, 2, 2, 3, 3, 3 select five points. Points without a
            // number share the empty key and are selected too when there are two or more.
            Dictionary<string, List<vdInsert>> numbers = new Dictionary<string, List<vdInsert>>();
            for (int i = 0; i < cnt; i++)
            {
                Master.Progress.Percent(Utility.Percent(i, cnt));
                vdFigure fig = ents[i];
                if (!fig.Deleted && !fig.Layer.Frozen && !fig.Layer.Lock && !sel.FindItem(fig) && (fig is vdInsert) && fig.XProperties.FindName("MM_PNT") != null)
                {
                    vdInsert ins = fig as vdInsert;
                    if (ins != null)
                    {
                        string n = Utility.PropertyGet(ins, "MM_NR", "");
                        if (numbers.ContainsKey(n))
                        {
                            numbers[n].Add(ins);
                        }
                        else
                        {
                            numbers[n] = new List<vdInsert>() { ins };
                        }
                    }
                }
            }
            cnt = numbers.Count;
            int j = 0;
            foreach (List<vdInsert> lst in numbers.Values)
            {
                j++;
                Master.Progress.Percent(Utility.Percent(j, cnt));
                if (lst.Count > 1)
                {
                    foreach (vdInsert ins in lst)
                    {
                        ins.Invalidate();
                        sel.AddItem(ins, false);
                        ins.HighLight = true;
                        ins.ShowGrips = true;
                        ins.Invalidate();
                        found++;
                    }
                }
            }
            Master.Progress.Percent(0);
            sel.Document.UndoHistory.PopEnable();
            sel.FreezeEvents = false;
            MessageBox.Show(Master, "Valittuna " + found.ToString() + " mittapistettä.", "Valitse päällekkäiset pistenumerot", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Imports points from a file chosen in an open dialog whose filter lists the built-in
        /// formats followed by any user formats. Each read point becomes a survey point through
        /// Insert and is added to the selection; the import is one undo group and the view is
        /// zoomed to extents.
        /// </summary>
        public void PointsImport()
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Title = "Tuo";

            List<PointData.Formats> formats = PointData.GetDefaultFormatOrder(true);
            string filter = PointData.GetPointFilter(formats);

            List<string> userformatnames;
            string userformatfilter;
            PointData.ReadUserFormats(out userformatnames, out userformatfilter);
            if (!string.IsNullOrEmpty(userformatfilter))
            {
                filter += userformatfilter;
            }

            dlg.Filter = filter;

            PointData.Formats format = PointData.FormatFromValue(Utility.SettingRead("Mittaus", "Muoto", 0));
            int i = formats.IndexOf(format);
            // FilterIndex is 1-based; a stored format not in the list falls back to the first
            // filter.
            dlg.FilterIndex = i == -1 ? 1 : i + 1;
            bool ok = dlg.ShowDialog() == DialogResult.OK;
            if (ok)
            {
                string filename = dlg.FileName;
                int index = dlg.FilterIndex;

                string msg = null;

                // Indexes past the built-in formats are user formats: with 5 built-in formats,
                // filter 7 is user format index 1.
                format = index > formats.Count ? PointData.Formats.User : formats[index - 1];

                int userformatindex = -1;
                if (format == PointData.Formats.User)
                {
                    userformatindex = index - formats.Count - 1;
                }

                string userformat = format == PointData.Formats.User ? userformatnames[userformatindex] : null;

                bool versionisnew;
                UnknownSurveyPointFormatSettings settings = PointData.GetUnknownPointFormatSettings(Master, format, filename, userformat, out versionisnew);
                bool[] uniquecolumns;
                // Known built-in formats need no settings; unknown and user formats need settings
                // that pass IsValid.
                ok = (format != PointData.Formats.Unknown && format != PointData.Formats.User) || (settings != null && settings.IsValid(out uniquecolumns));
                if (ok)
                {
                    PointData.Point[] points = null;
                    vdDocument doc = Master.Document;
                    int cnt = 0;
                    Utility.SelectNone(Master.Selection);
                    Master.Progress.Wait(true);
                    int undo = Utility.UndoBegin(doc);
                    ok = PointData.PointsRead(Master, filename, format, settings, out points, out msg);
                    
                    if (ok)
                    {
                        int pcount = points.Length;

                        vdSelection sel = Master.Selection;
                        sel.FreezeEvents = true;
                        sel.Document.UndoHistory.PushEnable(false);
                        for (int p = 0; p < pcount; p++)
                        {

                            Master.Progress.Percent(Utility.Percent(p, pcount));
                            const bool forceCode = false;
                            // Insert is called with forceCode false, so each point's code also
                            // becomes the layer default.
                            vdInsert ins = Insert(points[p], forceCode);
                            ins.Invalidate();
                            sel.AddItem(ins, false);
                            ins.HighLight = true;
                            ins.ShowGrips = true;
                            ins.Invalidate();
                            cnt++;
                        }
                        sel.Document.UndoHistory.PopEnable();
                        sel.FreezeEvents = false;
                    }
                    Utility.UndoEnd(doc, cnt == 0, undo);
                    doc.CommandAction.Zoom("E", null, null);
                    Master.Progress.Percent(0);
                    Master.Progress.Wait(false);
                    if (ok)
                    {
                        // When the stored format was found in the list, the message is the count
                        // of imported points; otherwise the message from PointsRead is shown.
                        if (i != -1)
                        {
                            msg = "Tuotu " + cnt.ToString() + " mittapistettä.";
                        }
                        MessageBox.Show(Master, msg, "Tuo", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show(Master, "Tiedostoa " + filename + " ei voi avata.", "Tuo", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else if (!versionisnew)
                {
                    // When the settings were rejected, this message is only shown when
                    // versionisnew is false.
                    MessageBox.Show(Master, "Tiedostomuodon versio liian uusi.", "Tuo", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            dlg.Dispose();
        }

        /// <summary>
        /// Writes the selected survey points, or all of them when nothing is selected, in the
        /// format of the chosen filter.
        /// </summary>
        public void PointsExport()
        {
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Title = "Vie";

            List<PointData.Formats> formats = PointData.GetDefaultFormatOrder(false);
            dlg.Filter = PointData.GetPointFilter(formats);
            PointData.Formats format = PointData.FormatFromValue(Utility.SettingRead("Mittaus", "Muoto", 0));
            // A stored format missing from the list gives FilterIndex 0.
            dlg.FilterIndex = formats.IndexOf(format) + 1;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                vdDocument doc = Master.Document;
                PointData.Point[] points;
                int cnt = 0;
                Master.Progress.Wait(true);
                bool ok = false;
                // An empty point list or a failed write both lead to the failure message.
                if (ReadList(Master, Master.Selection.Count != 0, false, out points))
                {
                    ok = PointData.PointsWrite(Master, dlg.FileName, formats[dlg.FilterIndex - 1], points);
                    if (ok)
                    {
                        cnt = points.Length;
                    }
                }
                Master.Progress.Percent(0);
                if (ok)
                {
                    MessageBox.Show(Master, "Viety " + cnt.ToString() + " mittapistettä.", "Vie", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show(Master, "Tiedostoa " + dlg.FileName + " ei voi tallentaa.", "Tuo", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                Master.Progress.Wait(false);
            }
            dlg.Dispose();
        }

        /// <summary>
        /// Opens the combined import and export dialog with an empty point array.
        /// </summary>
        public void PointsImportExport()
        {
            PointData.Point[] points = new PointData.Point[0];
            PointsImportExportDialog.Execute(this, ref points);
        }

        public void PointsEureffin()
        {
            PointsEureffinDialog.Execute(Master);
        }

        public void PointsControl()
        {
            ControlDialog.Execute(this);
        }
        public void PointsLeveling()
        {
            LevelingDialog.Execute(this);
        }

        public void PointsList()
        {
            ListDialog.Execute(this);
        }
        public void Sensor()
        {
        }
    }
}
