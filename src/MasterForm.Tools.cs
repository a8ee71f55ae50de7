using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using VectorDraw.Actions;
using VectorDraw.Geometry;
using VectorDraw.Professional.Constants;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;

namespace mm
{
    /// <summary>
    /// The window's own commands (snaps, drawing aids, view, drawing unit and the polyline
    /// command), the user's picking of figures, and the tool buttons over the drawing.
    /// </summary>
    internal partial class MasterForm
    {
        /// <summary>
        /// The snap items and their modes. The CAD stand-in names only OsnapMode.NONE, so the
        /// modes are the flags 1, 2, 4, ... in this order.
        /// </summary>
        private readonly Dictionary<ButtonItem, OsnapMode> snaps = new Dictionary<ButtonItem, OsnapMode>();
        private readonly ViewTools viewTools = new ViewTools();
        private readonly ContextMenuStrip snapMenu = new ContextMenuStrip();

        private void AddOwnCommands()
        {
            ButtonItem[] kinds = { SnapEnd, SnapMiddle, SnapCenter, SnapInsert, SnapIntersection, SnapNearest, SnapPerpendicular };
            OsnapMode all = OsnapMode.NONE;
            for (int i = 0; i < kinds.Length; i++)
            {
                OsnapMode mode = (OsnapMode)(1 << i);
                snaps.Add(kinds[i], mode);
                all |= mode;
                Own(kinds[i], () => Document.osnapMode ^= mode);
            }
            OsnapMode common = snaps[SnapEnd] | snaps[SnapMiddle] | snaps[SnapCenter] | snaps[SnapInsert] | snaps[SnapIntersection];
            Own(SnapCommon, () => Document.osnapMode = common);
            Own(SnapAll, () => Document.osnapMode = all);
            Own(SnapNone, () => Document.osnapMode = OsnapMode.NONE);
            Own(SnapFlat, () => Flat = !Flat);
            Own(AidGrid, () => Document.GridMode = !Document.GridMode);
            Own(AidOrtho, () => Document.OrthoMode = !Document.OrthoMode);
            Own(AidSnap, () => Document.SnapMode = !Document.SnapMode);
            Own(AidNone, () => Document.GridMode = Document.OrthoMode = Document.SnapMode = false);
            Own(ViewHome, () => Document.CommandAction.Zoom("E"));
            // The stand-in drawing has only the model space, which is always the active layout.
            Own(LayoutModel, () => Document.Redraw(true));
            Own(ContentUnit, ContentUnitToggle);
            commands.Add(InsertPoly.Name, InsertPolyDraw);
        }

        private void Own(ButtonItem item, Action command)
        {
            commands.Add(item.Name, command);
            nonRepeat.Add(item.Name);
        }

        /// <summary>
        /// Checks the snap and aid items, here and in the snap tool's menu, and names the unit.
        /// </summary>
        private void UpdateOwnItems()
        {
            vdDocument doc = Document;
            foreach (KeyValuePair<ButtonItem, OsnapMode> snap in snaps)
            {
                Utility.MenuCheck(snap.Key, (doc.osnapMode & snap.Value) != 0);
            }
            Utility.MenuCheck(SnapFlat, Flat);
            Utility.MenuCheck(AidGrid, doc.GridMode);
            Utility.MenuCheck(AidOrtho, doc.OrthoMode);
            Utility.MenuCheck(AidSnap, doc.SnapMode);
            foreach (ToolStripMenuItem entry in snapMenu.Items)
            {
                entry.Checked = ((ButtonItem)entry.Tag).Checked;
            }
            ContentUnit.Text = Utility.UnitIsMM(doc) ? "Yksikkö mm" : "Yksikkö m";
            Utility.MenuEnable(ContentUnit, Idle);
            Utility.MenuEnable(LayoutModel, Idle);
            bool drawing = Action(InsertPoly.Name);
            Utility.MenuEnable(InsertPoly, Idle || drawing);
            Utility.MenuCheck(InsertPoly, drawing);
        }

        /// <summary>
        /// Switches the drawing between millimetres and metres: the figures are scaled by 1000
        /// (or 1/1000) about the origin, as one undo step.
        /// </summary>
        private void ContentUnitToggle()
        {
            vdDocument doc = Document;
            bool mm = Utility.UnitIsMM(doc);
            int undo = Utility.UndoBegin(doc);
            Utility.BeginWCS(this);
            var all = new vdSelection { Document = doc };
            all.AddRange(doc.ActiveLayOut.Entities);
            doc.CommandAction.CmdScale(all, new gPoint(0, 0, 0), mm ? 0.001 : 1000, true);
            doc.InsUnits = mm ? vdDocument.InsUnitsEnum.Meters : vdDocument.InsUnitsEnum.Millimeters;
            Utility.UpdateUCS(this);
            Utility.UndoEnd(doc, false, undo);
            doc.CommandAction.Zoom("E");
        }

        /// <summary>
        /// Draws a polyline on the active layer point by point; "Sulje" closes it, "Peruuta" (or
        /// Ctrl+Z) takes back the last point, and Enter or Esc ends it.
        /// </summary>
        private void InsertPolyDraw()
        {
            vdDocument doc = Document;
            Utility.SelectNone(Selection);
            gPoint pt;
            doc.Prompt("Murtoviivan alkupiste:");
            StatusCode status = doc.ActionUtility.getUserPoint(out pt);
            doc.Prompt(null);
            if (status != StatusCode.Success)
            {
                return;
            }
            int undo = Utility.UndoBegin(doc);
            var vertexes = new Vertexes();
            vertexes.Add(new Vertex(doc.User2WorldMatrix.Transform(pt)));
            var polyline = new vdPolyline(doc, vertexes);
            polyline.Layer = doc.ActiveLayer;
            doc.ActiveLayOut.Entities.AddItem(polyline);
            while (true)
            {
                doc.Prompt("Murtoviivan seuraava piste tai Sulje tai Peruuta:");
                doc.ActionUtility.SetAcceptedStringValues(new string[] { "Sulje", "Peruuta;P;p" }, null);
                SetUndoCommand("P");
                object value = doc.ActionUtility.getUserRefPoint(doc.World2UserMatrix.Transform(vertexes[vertexes.Count - 1]));
                SetUndoCommand(null);
                doc.Prompt(null);
                if (value is gPoint)
                {
                    vertexes.Add(new Vertex(doc.User2WorldMatrix.Transform((gPoint)value)));
                }
                else if (Utility.StringEqual(value as string, "Peruuta"))
                {
                    if (vertexes.Count > 1)
                    {
                        vertexes.RemoveAt(vertexes.Count - 1);
                    }
                }
                else
                {
                    if (Utility.StringEqual(value as string, "Sulje") && vertexes.Count > 2)
                    {
                        polyline.Flag = VdConstPlineFlag.PlFlagCLOSE;
                    }
                    break;
                }
                polyline.VertexList = vertexes;
                polyline.Update();
                polyline.Invalidate();
            }
            bool keep = vertexes.Count > 1;
            polyline.Deleted = !keep;
            polyline.Update();
            polyline.Invalidate();
            Utility.UndoEnd(doc, !keep, undo);
        }

        /// <summary>
        /// A click in the drawing while no command waits for a point selects the figure under
        /// it; with Shift or Ctrl it adds the figure to the selection or takes it off.
        /// </summary>
        private void CAD_vdMouseDown(MouseEventArgs e, ref bool cancel)
        {
            vdDocument doc = Document;
            if (!cancel && e.Button == MouseButtons.Right && UserActionStarted)
            {
                // The control cancels the waiting input with a right click.
                UserActionCanceled = true;
            }
            if (cancel || e.Button != MouseButtons.Left || doc.ActiveAction != null)
            {
                return;
            }
            vdFigure figure = doc.ActiveLayOut.GetEntityFromPoint(e.Location, doc.GlobalRenderProperties.PickSize, false);
            bool add = (ModifierKeys & (Keys.Shift | Keys.Control)) != 0;
            if (!add)
            {
                Utility.SelectNone(Selection);
            }
            if (figure != null)
            {
                if (Selection.FindItem(figure))
                {
                    figure.HighLight = false;
                    Selection.RemoveItem(figure);
                }
                else
                {
                    figure.HighLight = true;
                    Selection.AddItem(figure);
                }
            }
            doc.Invalidate();
            Selection_Changed();
        }

        /// <summary>
        /// Puts the tool buttons (the plan view, and the snaps and aids as one button's menu) in
        /// the top left corner of the drawing.
        /// </summary>
        private void CreateViewTools()
        {
            PerformLayout();
            foreach (ButtonItem item in new[] { SnapCommon, SnapAll, SnapNone, SnapEnd, SnapMiddle, SnapCenter, SnapInsert, SnapIntersection,
                SnapNearest, SnapPerpendicular, SnapFlat, AidGrid, AidOrtho, AidSnap, AidNone })
            {
                var entry = new ToolStripMenuItem(item.Text) { Tag = item };
                entry.Click += (sender, e) => MenuCommand(item);
                snapMenu.Items.Add(entry);
            }
            var home = new ViewToolButton { Image = Glyph("H") };
            home.Click += (sender, e) => MenuCommand(ViewHome);
            var snap = new ViewToolButton { Image = Glyph("T"), Menu = snapMenu };
            ViewToolButton[] tools = { home, snap };
            for (int i = 0; i < tools.Length; i++)
            {
                tools[i].Bounds = new Rectangle(CAD.Left + 4 + i * 28, CAD.Top + 4, 26, 26);
                Controls.Add(tools[i]);
                tools[i].BringToFront();
                tools[i].Controller = viewTools;
            }
            viewTools.Initialize(this);
        }

        /// <summary>
        /// A tool button's image: a letter.
        /// </summary>
        private static Bitmap Glyph(string letter)
        {
            var image = new Bitmap(16, 16);
            using (Graphics g = Graphics.FromImage(image))
            using (var font = new Font(FontFamily.GenericSansSerif, 9, FontStyle.Bold))
            {
                TextRenderer.DrawText(g, letter, font, new Rectangle(0, 0, 16, 16), Color.DodgerBlue,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }
            return image;
        }
    }
}
