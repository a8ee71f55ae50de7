/*
 * Implements the ground-surface commands of the drawing editor: building triangulated surfaces,
 * editing their triangles, setting elevations of lines, polylines and surface vertices, labelling
 * contour blocks, querying heights, and importing or exporting surfaces. Each public method is a
 * command run on the master form's document and selection. Most of them follow the same pattern:
 * read the selection, clear it, open an undo group, change the geometry, and close the group,
 * discarding it when nothing changed. MenuUpdate decides which commands are enabled from the same
 * selection tests the commands rely on. The actionworldpt field is the only state shared between
 * methods: RegionLevelPoint sets it and Doc_OnDraw draws a marker at it while an elevation is
 * being typed.
 */
using DevComponents.DotNetBar;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using VectorDraw.Actions;
using VectorDraw.Geometry;
using VectorDraw.Professional.CommandActions;
using VectorDraw.Professional.Actions;
using VectorDraw.Professional.Constants;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Render;

namespace mm
{
    internal class GroundCommands : Commands
    {
        /// <summary>
        /// World point of the vertex currently highlighted by RegionLevelPoint; Doc_OnDraw draws a
        /// red square here while it is non-null, and RegionLevelPoint resets it to null before
        /// unhooking the draw handler.
        /// </summary>
        private gPoint actionworldpt;
        /// <summary>
        /// Receives the master form, which supplies the document, selection, menus and progress
        /// display, and registers the dialog-style and import/export command names below through
        /// AddNonRepeatAction.
        /// </summary>
        public GroundCommands(MasterForm master) : base(master)
        {
            Master.AddNonRepeatAction("TriangulatePoints");
            Master.AddNonRepeatAction("TriangulationCopy");
            Master.AddNonRepeatAction("ModifyCutFill");
            Master.AddNonRepeatAction("CombineDialog");
            Master.AddNonRepeatAction("VisualizeDialog");
            Master.AddNonRepeatAction("ElevationColoring");
            Master.AddNonRepeatAction("ExportIFC");
            Master.AddNonRepeatAction("ExportIM4");
            Master.AddNonRepeatAction("ImportIM4");
        }
        //
        #region "Menu"
        public override void MenuUpdate()
        {
            // Derives selection predicates once and reuses them for every menu item. Surfaces are
            // told apart by XProperties: MM_TRI marks a triangulated surface, MM_GRD marks a
            // ground polyface, and MM_TRICNTR marks a contour insert. Only the first one or two
            // selected entities are inspected.
            var document = Master.Document;
            var selection = Master.Selection;
            bool isIdle = Master.Idle;
            bool isSelected = selection.Count != 0;
            bool isFirstPoly = selection.Count > 0 && selection[0] is vdPolyline;
            bool isSecondPoly = selection.Count > 1 && selection[1] is vdPolyline;
            bool isFirstLine = selection.Count > 0 && selection[0] is vdLine;
            bool isFirstPolyface = selection.Count > 0 && selection[0] is vdPolyface;
            // The cast to vdPrimary is only evaluated after isFirstPolyface is true, because &&
            // short-circuits, so a non-primary first entity never reaches the cast.
            bool isFirstTings = isFirstPolyface && (((vdPrimary)selection[0]).XProperties.FindName("MM_TRI") != null);
            bool isSecondTings = selection.Count > 1 && selection[1] is vdPolyface && (((vdPrimary)selection[1]).XProperties.FindName("MM_TRI") != null);
            bool isFirstGround = isFirstPolyface && (((vdPrimary)selection[0]).XProperties.FindName("MM_GRD") != null);
            // True when one of the first two entities is a MM_TRI surface and the other is a
            // polyline, in either order; TriangulateEmbed accepts the same two orderings.
            bool isFirstAndSecondTings = (isFirstTings && isSecondPoly) || (isSecondTings && isFirstPoly);
            bool isFirstContours = selection.Count > 0 && selection[0] is vdInsert && (((vdPrimary)selection[0]).XProperties.FindName("MM_TRICNTR") != null);
            // search
            Utility.MenuEnable(Master.TriangulatePoints, isIdle);
            // TriangulatePoly reads selection[0] as a polyline, so the menu only enables it when
            // the first selected entity is one.
            Utility.MenuEnable(Master.TriangulatePoly, isIdle && isFirstPoly);
            // Matches the entry test inside TriangulateUnion; only the first entity's type is
            // checked, and the rest of the selection may be anything.
            Utility.MenuEnable(Master.TriangulateUnion, isIdle && selection.Count > 0 &&
                (selection[0] is vdPolyface || selection[0] is vd3DFace));
            Utility.MenuEnable(Master.TriangulateConstraint, isIdle && isFirstAndSecondTings);
            Utility.MenuEnable(Master.TriangulateBoundary, isIdle && isFirstAndSecondTings);
            // edit
            bool isWorkingTrianglesSwap = Master.Action("TrianglesSwap");
            // && binds tighter than ||, so this reads (isIdle && isFirstTings) ||
            // isWorkingTrianglesSwap: the item stays enabled while its interactive action is
            // running, so it can be picked again, and the check mark shows that it is active.
            // TrianglesAdd and TrianglesRemove below use the same pattern.
            Utility.MenuEnable(Master.TrianglesSwap, isIdle && isFirstTings || isWorkingTrianglesSwap);
            Utility.MenuCheck(Master.TrianglesSwap, isWorkingTrianglesSwap);
            bool isWorkingTrianglesAdd = Master.Action("TrianglesAdd");
            Utility.MenuEnable(Master.TrianglesAdd, isIdle && isFirstTings || isWorkingTrianglesAdd);
            Utility.MenuCheck(Master.TrianglesAdd, isWorkingTrianglesAdd);
            bool isWorkingTrianglesRemove = Master.Action("TrianglesRemove");
            Utility.MenuEnable(Master.TrianglesRemove, isIdle && isFirstTings || isWorkingTrianglesRemove);
            Utility.MenuCheck(Master.TrianglesRemove, isWorkingTrianglesRemove);

            // RegionDraw serves as the toggle for both polyline drawing modes, so it counts as
            // working while either InsertPoly or RegionDrawLevels is running.
            bool isWorkingRegionDraw = Master.Action("InsertPoly") || Master.Action("RegionDrawLevels");
            Utility.MenuEnable(Master.RegionDraw, isIdle || isWorkingRegionDraw);
            Utility.MenuCheck(Master.RegionDraw, isWorkingRegionDraw);
            bool isWorkingRegionDrawLevels = Master.Action("RegionDrawLevels");
            Utility.MenuEnable(Master.RegionDrawLevels, isIdle || isWorkingRegionDrawLevels);
            Utility.MenuCheck(Master.RegionDrawLevels, isWorkingRegionDrawLevels);
            Utility.MenuEnable(Master.RegionLevel, isIdle && isSelected);
            bool isWorkingRegionLevelPoint = Master.Action("RegionLevelPoint");
            Utility.MenuEnable(Master.RegionLevelPoint, isIdle || isWorkingRegionLevelPoint);
            Utility.MenuCheck(Master.RegionLevelPoint, isWorkingRegionLevelPoint);

            Utility.MenuEnable(Master.TriangulationCopy, isIdle && isFirstTings);
            // Cut/fill needs a MM_TRI surface first and either a polyline or a second MM_TRI
            // surface second.
            Utility.MenuEnable(Master.ModifyCutFill, isIdle && isFirstTings && (isSecondPoly || isSecondTings));
            Utility.MenuEnable(Master.CombineDialog, isIdle && isFirstTings && isSecondTings);
            Utility.MenuEnable(Master.VisualizeDialog, isIdle && isFirstPolyface);
            // info
            bool isWorkingContourTextLine = Master.Action("ContourTextLine");
            // Same precedence as the triangle edit items: enabled for an idle MM_TRICNTR insert,
            // or while ContourTextLine is already running.
            Utility.MenuEnable(Master.ContourTextLine, isIdle && isFirstContours || isWorkingContourTextLine);
            Utility.MenuCheck(Master.ContourTextLine, isWorkingContourTextLine);
            Utility.MenuEnable(Master.QueryPointElevation, isIdle && isFirstTings);
            // import export
            Utility.MenuEnable(Master.ExportIFC, isIdle && (isFirstTings || isFirstGround));
            // IM4 export accepts a wider range of first entities than IFC export, including plain
            // polylines and lines.
            Utility.MenuEnable(Master.ExportIM4, isIdle && (isFirstTings || isFirstGround || isFirstPoly || isFirstLine));
            Utility.MenuEnable(Master.ImportIM4, isIdle);
        }
        #endregion
        //
        #region "Triangle handling"

        //
        // "TriangulatePoints"
        public void TriangulatePoints()
        {
            // Delegates to TriangulateDialog, passing this command object.
            TriangulateDialog.Execute(this);
        }
        //
        // "TriangulatePoly"
        public void TriangulatePoly()
        {
            // Triangulates the first selected polyline. The selection is cleared before the undo
            // group opens, so selection changes stay outside the undo record.
            var document = Master.Document;
            var selection = Master.Selection;
            var selectGeometry = selection[0] as vdPolyline;
            Utility.SelectNone(selection);
            int undoId = Utility.UndoBegin(document);
            bool isChanged = false;
            // A null result means GroundModeling produced no surface; the undo group is then
            // discarded.
            var triangles = GroundModeling.Triangulation(selectGeometry);
            if (triangles != null)
            {
                // Tags the new polyface with MM_TRI = 1 so MenuUpdate and the other commands
                // recognize it as a triangulated surface. It is placed on the _MAASTO layer, which
                // LayerEnsure supplies.
                Utility.PropertySet(triangles, "MM_TRI", 1);
                triangles.SetUnRegisterDocument(document);
                triangles.setDocumentDefaults();
                triangles.Layer = Utility.LayerEnsure(document, "_MAASTO");
                document.Model.Entities.AddItem(triangles);
                isChanged = true;
            }
            // The second argument is true when nothing was added, which discards the empty undo
            // group.
            Utility.UndoEnd(document, !isChanged, undoId);
        }
        //
        // "TriangulateUnion"
        public void TriangulateUnion()
        {
            // Merges every selected 3D face and polyface into one new MM_TRI polyface, marks the
            // sources deleted, and cleans the merged triangles before storing them.
            var document = Master.Document;
            var selection = Master.Selection;
            if (selection.Count > 0)
            {
                if (selection[0] is vdPolyface || selection[0] is vd3DFace)
                {
                    int undoId = Utility.UndoBegin(document);
                    var triangulatedModel = new vdPolyface();
                    Utility.PropertySet(triangulatedModel, "MM_TRI", 1);
                    //
                    foreach (vdFigure figure in selection)
                    {
                        gTriangles triangles = null;
                        vd3DFace meshFigure = figure as vd3DFace;
                        if (meshFigure != null)
                        {
                            triangles = new gTriangles();
                            // A 3D face becomes triangle (0,1,2), plus triangle (2,3,0) when it
                            // has a fourth vertex. For example, the quad A,B,C,D splits along the
                            // C–A diagonal into (A,B,C) and (C,D,A).
                            triangles.Add(new gTriangle(meshFigure.VertexList[0], meshFigure.VertexList[1], meshFigure.VertexList[2]));
                            if (meshFigure.VertexList.Count > 3)
                                triangles.Add(new gTriangle(meshFigure.VertexList[2], meshFigure.VertexList[3], meshFigure.VertexList[0]));
                        }
                        // Polyfaces contribute their existing triangles. Any other figure leaves
                        // triangles null and is neither merged nor deleted.
                        vdPolyface polyFace = figure as vdPolyface;
                        if (polyFace != null)
                        {
                            triangles = polyFace.GetTriangles();
                        }
                        if (triangles != null)
                        {
                            // A source is marked deleted only after its triangles have been
                            // merged, so each deleted entity is represented in the union.
                            triangulatedModel.MergeTriangles(triangles);
                            figure.Deleted = true;
                            figure.Update();
                            figure.Invalidate();
                        }
                    }
                    // Reads the merged triangles back, cleans them with TrianglesClean, then
                    // empties FaceList and VertexList and merges the cleaned set, so the stored
                    // mesh holds only the cleaned triangles.
                    var trianglesNew = triangulatedModel.GetTriangles();
                    GroundModeling.TrianglesClean(trianglesNew, Master);
                    triangulatedModel.FaceList = new Int32Array();
                    triangulatedModel.VertexList = new gPoints();
                    triangulatedModel.MergeTriangles(trianglesNew);
                    // Document registration and defaults are applied before the layer is set and
                    // the entity is added to the model, which is the same order TriangulatePoly
                    // uses.
                    triangulatedModel.SetUnRegisterDocument(document);
                    triangulatedModel.setDocumentDefaults();
                    triangulatedModel.Layer = Utility.LayerEnsure(document, "_MAASTO");
                    triangulatedModel.Update();
                    triangulatedModel.Invalidate();
                    document.Model.Entities.AddItem(triangulatedModel);
                    Utility.SelectNone(Master.Selection);
                    // The undo group is always kept here, because entering this branch guarantees
                    // at least one selected polyface or 3D face. The progress bar is reset last.
                    Utility.UndoEnd(document, false, undoId);
                    Master.Progress.Percent(0);
                }
            }
        }
        //
        // "TriangulateEmbed"
        private void TriangulateEmbed(bool crop)
        {
            // Shared worker for TriangulateConstraint (crop false) and TriangulateBoundary (crop
            // true). It needs a polyface and a polyline among the first two selected entities, in
            // either order; the next lines sort them into target and embed.
            var selection = Master.Selection;
            if (selection.Count > 1)
            {
                if (selection[0] is vdPolyface && selection[1] is vdPolyline ||
                    selection[1] is vdPolyface && selection[0] is vdPolyline)
                {
                    // target
                    var target = selection[0] as vdPolyface;
                    var embed = selection[1] as vdPolyline;
                    if (selection[0] is vdPolyline)
                    {
                        target = selection[1] as vdPolyface;
                        embed = selection[0] as vdPolyline;
                    }
                    //
                    Utility.SelectNone(selection);
                    var document = Master.Document;
                    Master.Progress.Wait(true);
                    int undoId = Utility.UndoBegin(document);
                    // embed ground
                    var moves = GroundModeling.Begin(new vdFigure[] { target, embed });
                    bool isValidRegion = true;
                    // Samples the polyline into region points. In crop mode the region is first
                    // tested for self-intersection and only then closed by appending its first
                    // point, so the test sees the open sample list.
                    var region = embed.GetSamplePoints(1, 0.0);
                    if (crop)
                    {
                        isValidRegion = !GroundModeling.RegionIsSelfIntersecting(region);
                        region.Add(region[0]);
                    }
                    if (isValidRegion)
                    {
                        // crop original triangles
                        var triangles = target.GetTriangles();
                        // Cropping embeds the closed region and then removes triangles outside it.
                        // Constraint mode uses RegionEmbed2 and keeps the whole surface.
                        if (crop)
                        {
                            GroundModeling.RegionEmbed(triangles, region, crop, Master);
                            triangles.RemoveOutsideTriangles(region);
                        }
                        else
                        {
                            GroundModeling.RegionEmbed2(triangles, region, crop, Master);
                        }
                        // The target's face and vertex lists are rebuilt from the edited triangle
                        // set rather than patched in place.
                        target.FaceList = new Int32Array();
                        target.VertexList = new gPoints();
                        target.MergeTriangles(triangles);
                        target.Update();
                        target.Invalidate();
                    }
                    GroundModeling.End(new vdFigure[] { target, embed }, moves);
                    //
                    Utility.UndoEnd(document, !isValidRegion, undoId);
                    Master.Progress.Wait(false);
                    if (!isValidRegion)
                    {
                        MessageBox.Show(Master, "Kuvio ei saa leikata itseään.\n", (crop) ? "Rajaa" : "Taite",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }
        //
        // "TriangulateConstraint"
        public void TriangulateConstraint()
        {
            // Embeds the polyline into the surface as breaklines without removing any triangles.
            TriangulateEmbed(false);
        }
        //
        // "TriangulateBoundary"
        public void TriangulateBoundary()
        {
            // Embeds the polyline as a closed boundary and removes the triangles outside it.
            TriangulateEmbed(true);
        }
        //
        // "TrianglesSwap"
        public void TrianglesSwap()
        {
            // Interactive edge flip. Each click in device coordinates picks the nearest triangle
            // edge; if exactly two triangles share that edge and the quadrilateral they form
            // allows it, the shared diagonal is replaced by the other one. The loop runs until the
            // point request stops returning Success.
            if (Master.Selection.Count > 0 &&
                Master.Selection[0] is vdPolyface)
            {
                var selectedFigure = Master.Selection[0] as vdPolyface;
                Utility.SelectNone(Master.Selection);
                // The menu is refreshed after the selection is cleared, so the checked state of
                // TrianglesSwap reflects the running action.
                Master.MenuUpdate();
                var document = Master.Document;
                int undoId = Utility.UndoBegin(document);
                bool isChanged = false;
                document.Prompt("Osoita käännettävä sivu.");
                // The triangle list is read once and edited in place across all clicks. Each
                // accepted flip rebuilds the polyface from this list.
                var selectTriangles = selectedFigure.GetTriangles();
                var world = document.World2ViewMatrix;
                // Pick tolerance in view units: the pick aperture in pixels times the size of one
                // pixel. It is used both as the maximum edge distance and as the tolerance for the
                // between-endpoints test.
                var limitSize = document.ActiveRender.GlobalProperties.PickSize * document.ActiveRender.PixelSize;
                var pickPoint = new gPoint();
                while (document.ActionUtility.getUserPointDCS(out pickPoint) == StatusCode.Success)
                {
                    // Any accepted click marks the undo group as changed, even when no edge is
                    // found or the flip is refused.
                    isChanged = true;
                    //
                    bool isValidSelect = false;
                    double test;
                    double minDist = limitSize;
                    gPoint sidePoint1 = null;
                    gPoint sidePoint2 = null;
                    // find nearest
                    for (int i1 = 0; i1 < selectTriangles.Count; i1++)
                    {
                        var P1 = new gPoint(selectTriangles[i1].P1);
                        var P2 = new gPoint(selectTriangles[i1].P2);
                        world.TransformRefPt(ref P1);
                        world.TransformRefPt(ref P2);
                        //
                        test = pickPoint.Distance2D(Globals.LineNearestTo(P1, P2, pickPoint, true, true));
                        if (test < minDist &&
                            Globals.AreEqual(pickPoint.Distance2D(P1) + pickPoint.Distance2D(P2), P1.Distance2D(P2), limitSize)
                            )
                        {
                            minDist = test;
                            // The winning edge is stored in world coordinates, the triangle's own
                            // points, so the shared-edge search below compares unprojected
                            // geometry.
                            sidePoint1 = selectTriangles[i1].P1;
                            sidePoint2 = selectTriangles[i1].P2;
                        }
                        //
                        var P3 = new gPoint(selectTriangles[i1].P2);
                        var P4 = new gPoint(selectTriangles[i1].P3);
                        world.TransformRefPt(ref P3);
                        world.TransformRefPt(ref P4);
                        //
                        test = pickPoint.Distance2D(Globals.LineNearestTo(P3, P4, pickPoint, true, true));
                        if (test < minDist &&
                            Globals.AreEqual(pickPoint.Distance2D(P3) + pickPoint.Distance2D(P4), P3.Distance2D(P4), limitSize)
                            )
                        {
                            minDist = test;
                            sidePoint1 = selectTriangles[i1].P2;
                            sidePoint2 = selectTriangles[i1].P3;
                        }
                        //
                        var P5 = new gPoint(selectTriangles[i1].P3);
                        var P6 = new gPoint(selectTriangles[i1].P1);
                        world.TransformRefPt(ref P5);
                        world.TransformRefPt(ref P6);
                        //
                        test = pickPoint.Distance2D(Globals.LineNearestTo(P5, P6, pickPoint, true, true));
                        if (test < minDist &&
                            Globals.AreEqual(pickPoint.Distance2D(P5) + pickPoint.Distance2D(P6), P5.Distance2D(P6), limitSize)
                            )
                        {
                            minDist = test;
                            sidePoint1 = selectTriangles[i1].P3;
                            sidePoint2 = selectTriangles[i1].P1;
                        }
                    }
                    isValidSelect = sidePoint1 != null && sidePoint2 != null;
                    // find triangles
                    gTriangles validTriangles = new gTriangles();
                    if (isValidSelect)
                    {
                        // Finds the triangles containing the chosen edge. Each match is rewritten
                        // in rotated vertex order so that the shared edge becomes P1–P2 and the
                        // opposite vertex becomes P3, and it replaces the original entry in
                        // selectTriangles. Editing validTriangles therefore edits the list that is
                        // merged back. The search stops at two matches.
                        for (int i1 = 0; i1 < selectTriangles.Count; i1++)
                        {
                            if (GroundModeling.SameEdge(selectTriangles[i1].P1, selectTriangles[i1].P2, sidePoint1, sidePoint2))
                            {
                                validTriangles.Add(new gTriangle(selectTriangles[i1].P1,
                                    selectTriangles[i1].P2, selectTriangles[i1].P3));
                                selectTriangles[i1] = validTriangles[validTriangles.Count - 1];
                                if (validTriangles.Count == 2)
                                    break;
                            }
                            else if (GroundModeling.SameEdge(selectTriangles[i1].P2, selectTriangles[i1].P3, sidePoint1, sidePoint2))
                            {
                                validTriangles.Add(new gTriangle(selectTriangles[i1].P2,
                                    selectTriangles[i1].P3, selectTriangles[i1].P1));
                                selectTriangles[i1] = validTriangles[validTriangles.Count - 1];
                                if (validTriangles.Count == 2)
                                    break;
                            }
                            else if (GroundModeling.SameEdge(selectTriangles[i1].P3, selectTriangles[i1].P1, sidePoint1, sidePoint2))
                            {
                                validTriangles.Add(new gTriangle(selectTriangles[i1].P3,
                                    selectTriangles[i1].P1, selectTriangles[i1].P2));
                                selectTriangles[i1] = validTriangles[validTriangles.Count - 1];
                                if (validTriangles.Count == 2)
                                    break;
                            }
                        }
                        // A boundary edge has only one triangle, so it yields a count of 1 and no
                        // flip.
                        isValidSelect = validTriangles.Count == 2;
                    }
                    if (isValidSelect)
                    {
                        gPoint cross = new gPoint();
                        // With triangles (A,B,C) and (B,A,D), the P2 points are B and A, and the
                        // P3 points are C and D. The flip is allowed only if the line A–B meets
                        // the new diagonal C–D at a point lying in both triangles, and if C–D
                        // passes through neither vertex of the first triangle's shared edge. This
                        // rejects quadrilaterals where the new diagonal would fall outside.
                        if (Globals.IntersectionLL2D(validTriangles[0].P2, validTriangles[1].P2,
                            validTriangles[0].P3, validTriangles[1].P3, cross) != 0 &&
                            validTriangles[0].IsPointInThis(cross) && validTriangles[1].IsPointInThis(cross) &&
                            !Globals.PointOnLine(validTriangles[0].P3, validTriangles[1].P3, validTriangles[0].P1) &&
                            !Globals.PointOnLine(validTriangles[0].P3, validTriangles[1].P3, validTriangles[0].P2)
                            )
                        {
                            // swap
                            validTriangles[0].P2.CopyFrom(validTriangles[1].P3);
                            validTriangles[1].P2.CopyFrom(validTriangles[0].P3);
                            selectedFigure.FaceList = new Int32Array();
                            selectedFigure.VertexList = new gPoints();
                            selectedFigure.MergeTriangles(selectTriangles);
                            // Redraw is limited to the combined bounding box of the two changed
                            // triangles, widened by the pick tolerance.
                            selectedFigure.ClearVerticies();
                            //
                            var min1 = new gPoint(Math.Min(validTriangles[0].P1.x, Math.Min(validTriangles[0].P2.x, validTriangles[0].P3.x)),
                                Math.Min(validTriangles[0].P1.y, Math.Min(validTriangles[0].P2.y, validTriangles[0].P3.y)),
                                Math.Min(validTriangles[0].P1.z, Math.Min(validTriangles[0].P2.z, validTriangles[0].P3.z)));
                            var max1 = new gPoint(Math.Max(validTriangles[0].P1.x, Math.Max(validTriangles[0].P2.x, validTriangles[0].P3.x)),
                                Math.Max(validTriangles[0].P1.y, Math.Max(validTriangles[0].P2.y, validTriangles[0].P3.y)),
                                Math.Max(validTriangles[0].P1.z, Math.Max(validTriangles[0].P2.z, validTriangles[0].P3.z)));
                            var min2 = new gPoint(Math.Min(validTriangles[1].P1.x, Math.Min(validTriangles[1].P2.x, validTriangles[1].P3.x)),
                                Math.Min(validTriangles[1].P1.y, Math.Min(validTriangles[1].P2.y, validTriangles[1].P3.y)),
                                Math.Min(validTriangles[1].P1.z, Math.Min(validTriangles[1].P2.z, validTriangles[1].P3.z)));
                            var max2 = new gPoint(Math.Max(validTriangles[1].P1.x, Math.Max(validTriangles[1].P2.x, validTriangles[1].P3.x)),
                                Math.Max(validTriangles[1].P1.y, Math.Max(validTriangles[1].P2.y, validTriangles[1].P3.y)),
                                Math.Max(validTriangles[1].P1.z, Math.Max(validTriangles[1].P2.z, validTriangles[1].P3.z)));
                            var box = new Box(new gPoint(Math.Min(min1.x, min2.x), Math.Min(min1.y, min2.y), Math.Min(min1.z, min2.z)),
                                new gPoint(Math.Max(max1.x, max2.x), Math.Max(max1.y, max2.y), Math.Max(max1.z, max2.z)));
                            document.Invalidate(box, limitSize);
                            selectedFigure.Update();
                        }
                    }
                    //
                }
                // After the loop the prompt is cleared and the figure redrawn. The undo group is
                // discarded only if no click was accepted.
                document.Prompt(null);
                //
                selectedFigure.Update();
                selectedFigure.Invalidate();
                Utility.UndoEnd(document, !isChanged, undoId);
            }
        }
        //
        // "TrianglesAdd"
        public void TrianglesAdd()
        {
            // Interactive triangle creation. Each round asks for three points, using rubber-band
            // 3D-face actions for the second and third points, and appends the finished triangle
            // to the selected polyface. A cancel at any step ends the loop, and a partly drawn
            // triangle is not added.
            if (Master.Selection.Count > 0 &&
                Master.Selection[0] is vdPolyface)
            {
                var selectedFigure = Master.Selection[0] as vdPolyface;
                Utility.SelectNone(Master.Selection);
                Master.MenuUpdate();
                var document = Master.Document;
                int undoId = Utility.UndoBegin(document);
                // User-to-world matrix, applied to the three picked points just before they are
                // stored, so triangles are saved in world coordinates.
                Matrix dr2dn = document.User2WorldMatrix;
                bool isChanged = false;
                bool addMore = true;
                while (addMore)
                {
                    addMore = false;
                    gPoint pt1 = new gPoint();
                    gPoint pt2 = null;
                    gPoint pt3 = null;
                    document.Prompt("Kolmion ensimmäinen piste");
                    if (document.ActionUtility.getUserPoint(out pt1) == StatusCode.Success)
                    {
                        document.Prompt(null);
                        document.Prompt("Kolmion toinen piste");
                        // The integer 2 or 3 passed to Action3dFace is the index of the point
                        // being placed. The preview is drawn in jade.
                        Action3dFace line1 = new Action3dFace(pt1, pt2, pt3, null, 2, document.ActiveLayOut);
                        line1.Entity.PenColor = new vdColor(vdColor.ColorType.Jade);
                        document.ActionAdd(line1);
                        if (line1.WaitToFinish() == StatusCode.Success)
                        {
                            document.Prompt(null);
                            pt2 = line1.Value as gPoint;
                            document.Prompt("Kolmion kolmas piste");
                            Action3dFace line2 = new Action3dFace(pt1, pt2, pt3, null, 3, document.ActiveLayOut);
                            line2.Entity.PenColor = new vdColor(vdColor.ColorType.Jade);
                            document.ActionAdd(line2);
                            if (line2.WaitToFinish() == StatusCode.Success)
                            {
                                pt3 = line2.Value as gPoint;
                                addMore = true;
                            }
                        }
                    }
                    document.Prompt(null);
                    //
                    if (addMore)
                    {
                        // The new triangle is appended to copies of the existing vertex and face
                        // lists, and both lists are then assigned back to the polyface.
                        dr2dn.TransformRefPt(ref pt1);
                        dr2dn.TransformRefPt(ref pt2);
                        dr2dn.TransformRefPt(ref pt3);
                        gPoints verticies = new gPoints();
                        verticies.AddRange(selectedFigure.VertexList);
                        Int32Array faces = new Int32Array();
                        faces.AddRange(selectedFigure.FaceList);
                        verticies.Add(pt1);
                        // Face indices are read from Count right after each Add, so each index is
                        // the 1-based position of the vertex just added. With 10 existing vertices
                        // the face entries become 11, 12, 13, 11, -1: the three new vertices, the
                        // first repeated as fourth, then -1.
                        int indexBeg = verticies.Count;
                        faces.AddItem(indexBeg);
                        verticies.Add(pt2);
                        faces.AddItem(verticies.Count);
                        verticies.Add(pt3);
                        faces.AddItem(verticies.Count);
                        faces.AddItem(indexBeg);
                        faces.AddItem(-1);
                        selectedFigure.VertexList = verticies;
                        selectedFigure.FaceList = faces;
                        var box = new Box(new gPoint(Math.Min(pt1.x, Math.Min(pt2.x, pt3.x)), Math.Min(pt1.y, Math.Min(pt2.y, pt3.y)), Math.Min(pt1.z, Math.Min(pt2.z, pt3.z))),
                            new gPoint(Math.Max(pt1.x, Math.Max(pt2.x, pt3.x)), Math.Max(pt1.y, Math.Max(pt2.y, pt3.y))));
                        // Redraws only the new triangle's bounding box, padded by one pixel size,
                        // before the entity is updated.
                        document.Invalidate(box, document.ActiveRender.PixelSize);
                        selectedFigure.Update();
                        isChanged = true;
                    }
                    //
                }
                selectedFigure.Update();
                selectedFigure.Invalidate();
                Utility.UndoEnd(document, !isChanged, undoId);
            }
        }
        //
        // "TrianglesRemove"
        public void TrianglesRemove()
        {
            // Interactive triangle removal. Each click in device coordinates removes the first
            // triangle whose view-projected outline contains the pick, then rebuilds the polyface
            // from the remaining list.
            if (Master.Selection.Count > 0 &&
                Master.Selection[0] is vdPolyface)
            {
                var selectedFigure = Master.Selection[0] as vdPolyface;
                Utility.SelectNone(Master.Selection);
                Master.MenuUpdate();
                var document = Master.Document;
                int undoId = Utility.UndoBegin(document);
                bool isChanged = false;
                document.Prompt("Osoita poistettava kolmio.");
                // The triangle list is read once and shrinks as triangles are removed. Later
                // clicks are tested against the reduced list.
                var selectTriangles = selectedFigure.GetTriangles();
                var world = document.World2ViewMatrix;
                var pickPoint = new gPoint();
                while (document.ActionUtility.getUserPointDCS(out pickPoint) == StatusCode.Success)
                {
                    //
                    document.Prompt(null);
                    isChanged = true;
                    for (int i1 = 0; i1 < selectTriangles.Count; i1++)
                    {
                        var P1 = new gPoint(selectTriangles[i1].P1);
                        var P2 = new gPoint(selectTriangles[i1].P2);
                        var P3 = new gPoint(selectTriangles[i1].P3);
                        world.TransformRefPt(ref P1);
                        world.TransformRefPt(ref P2);
                        world.TransformRefPt(ref P3);
                        var ptCollect = new gTriangle(P1, P2, P3);
                        // Triangles are compared in view space because pickPoint comes from
                        // getUserPointDCS. The break after a removal keeps the loop index valid
                        // after RemoveAt, and limits each click to at most one triangle.
                        if (GroundModeling.PointOnTriangle2D(ptCollect, pickPoint))
                        {
                            selectTriangles.RemoveAt(i1);
                            selectedFigure.FaceList = new Int32Array();
                            selectedFigure.VertexList = new gPoints();
                            selectedFigure.MergeTriangles(selectTriangles);
                            selectedFigure.ClearVerticies();
                            // The invalidation box uses the projected view-space corners of the
                            // removed triangle.
                            var box = new Box(new gPoint(Math.Min(ptCollect.P1.x, Math.Min(ptCollect.P2.x, ptCollect.P3.x)),
                                          Math.Min(ptCollect.P1.y, Math.Min(ptCollect.P2.y, ptCollect.P3.y)),
                                          Math.Min(ptCollect.P1.z, Math.Min(ptCollect.P2.z, ptCollect.P3.z))),
                                      new gPoint(Math.Max(ptCollect.P1.x, Math.Max(ptCollect.P2.x, ptCollect.P3.x)),
                                      Math.Max(ptCollect.P1.y, Math.Max(ptCollect.P2.y, ptCollect.P3.y))));
                            document.Invalidate(box, document.ActiveRender.PixelSize);
                            selectedFigure.Update();
                            break;
                        }
                    }
                    document.Prompt("Osoita poistettava kolmio.");
                }
                document.Prompt(null);
                //
                selectedFigure.Update();
                selectedFigure.Invalidate();
                Utility.UndoEnd(document, !isChanged, undoId);
            }
        }

        #endregion
        //
        #region "Levels for triangulation"
        // "RegionDraw"
        public void RegionDraw()
        {
            // Acts as a toggle: if either polyline drawing action is paused in progress, invoking
            // the command again cancels it; otherwise it starts the InsertPoly menu command.
            if (Master.ActionPaused("InsertPoly") || Master.ActionPaused("RegionDrawLevels"))
            {
                Master.CancelAction();
                return;
            }
            Master.MenuCommand(Master.InsertPoly);
        }
        // "RegionDrawLevels"
        public void RegionDrawLevels()
        {
            // Draws a polyline point by point and asks for an elevation after each vertex. The
            // polyline is added to the layout before the first point, so each Update and
            // Invalidate shows its progress. Keywords close the polyline or take back the last
            // vertex.
            var document = Master.Document;
            Utility.SelectNone(Master.Selection);
            int undoId = Utility.UndoBegin(document);
            //
            gPoint pt1, pt2;
            Vertexes vertexes = new Vertexes();
            var polyline = new vdPolyline(document);
            polyline.Layer = document.ActiveLayer;
            document.ActiveLayOut.Entities.AddItem(polyline);
            bool loopExit = false;
            bool loopInc;
            while (loopExit == false)
            {
                loopInc = true;
                // With no vertices yet, only a start point is requested, and Cancel ends the
                // command. Once vertices exist, the next point is requested with a rubber band
                // from the last vertex, converted to user coordinates.
                if (vertexes.Count == 0)
                {
                    document.Prompt("Murtoviivan aloituspiste:");
                    loopExit = document.ActionUtility.getUserPoint(out pt2) == StatusCode.Cancel;
                    document.Prompt(null);
                }
                else
                {
                    pt1 = document.World2UserMatrix.Transform(vertexes[vertexes.Count - 1]);
                    document.Prompt("Murtoviivan taitepiste tai Sulje tai Peruuta:");
                    // Offers the close and take-back keywords. The second is listed with its short
                    // forms, but the returned string is compared to the full name below.
                    document.ActionUtility.SetAcceptedStringValues(new string[] { "Sulje", "Peruuta;P;p" }, null);
                    Master.SetUndoCommand(null);
                    var color = document.GlobalRenderProperties.RubberBandColor;
                    // The rubber band is drawn temporarily in the active layer's pen colour, and
                    // the previous colour is restored right after the point request returns.
                    document.GlobalRenderProperties.RubberBandColor = document.ActiveLayer.PenColor.SystemColor;
                    object getValue = document.ActionUtility.getUserRefPoint(pt1);
                    document.GlobalRenderProperties.RubberBandColor = color;
                    document.Prompt(null);
                    //
                    pt2 = null;
                    gPoint p2 = getValue as gPoint;
                    if (p2 != null)
                    {
                        pt2 = p2;
                    }
                    else
                    {
                        string s2 = getValue as string;
                        if (s2 != null)
                        {
                            if (s2 == "Sulje")
                            {
                                // Closing sets the close flag and ends the loop without adding a
                                // vertex.
                                polyline.Flag = VdConstPlineFlag.PlFlagCLOSE;
                                polyline.Update();
                                polyline.Invalidate();
                                loopExit = true;
                            }
                            else if (s2 == "Peruuta")
                            {
                                // Taking back removes the last vertex. loopInc stays false so
                                // nothing is added this round; if the list becomes empty, the next
                                // round asks for a new start point.
                                vertexes.RemoveAt(vertexes.Count - 1);
                                polyline.VertexList = vertexes;
                                polyline.Update();
                                polyline.Invalidate();
                                loopInc = false;
                            }
                        }
                        else
                        {
                            // Neither a point nor a string is treated as an end to drawing.
                            loopExit = true;
                        }
                    }
                }
                Master.SetUndoCommand(null);
                if (loopInc && !loopExit)
                {
                    // The picked user point is stored in world coordinates, and its z is offered
                    // as the default elevation. For example, a point at z 12.5 shows 12.5 in the
                    // prompt, and pressing Enter keeps it.
                    var pt3 = document.User2WorldMatrix.Transform(pt2);
                    vertexes.Add(new gPoint(pt3));
                    polyline.VertexList = vertexes;
                    polyline.Update();
                    polyline.Invalidate();
                    var pt4 = pt3.z.ToString();
                    document.Prompt("Pisteen korko (" + Utility.NumberFormat(Master, pt3.z, Utility.NumberUnit.Neutral) + ") tai Peruuta");
                    document.ActionUtility.SetAcceptedStringValues(new string[] { "Peruuta;P;p" }, pt4);
                    Master.SetUndoCommand(null);
                    //
                    double level = pt3.z;
                    bool cancelled = false;
                    bool doneEnter = false;
                    // Repeats until a valid number is entered. A null string, such as an escape,
                    // leaves doneEnter and cancelled both false, which ends the whole command
                    // while keeping the vertex at its picked height. A take-back keyword removes
                    // the vertex that was just added.
                    while (!doneEnter)
                    {
                        string stringPt = document.ActionUtility.getUserString();
                        if (stringPt == null)
                            break;
                        //
                        doneEnter = Utility.NumberValidate(document, stringPt, out level, pt3.z, Utility.NumberUnit.Neutral, true);
                        if (!doneEnter)
                        {
                            cancelled = stringPt == "Peruuta" || stringPt == "P" || stringPt == "p";
                            if (cancelled)
                                break;
                        }
                    }
                    //
                    document.Prompt(null);
                    if (doneEnter)
                    {
                        // Only the z of the newest vertex is replaced; its x and y stay as picked.
                        vertexes[vertexes.Count - 1].z = level;
                        polyline.VertexList = vertexes;
                        polyline.Update();
                        polyline.Invalidate();
                    }
                    else if (cancelled)
                    {
                        vertexes.RemoveAt(vertexes.Count - 1);
                        polyline.VertexList = vertexes;
                        polyline.Update();
                        polyline.Invalidate();
                    }
                    else
                    {
                        loopExit = true;
                    }
                }
            }
            //
            loopInc = polyline.VertexList.Count > 1;
            if (!loopInc)
                polyline.Deleted = true;
            Utility.UndoEnd(document, !loopInc, undoId);
        }
        // "RegionLevel"
        public void RegionLevel()
        {
            // Sets the height of all selected figures at once. The last height used is stored as
            // MM_LEVEL on layer "0" and offered as the default.
            var document = Master.Document;
            var layer = document.Layers.FindName("0");
            double previous = Utility.PropertyGet(layer, "MM_LEVEL", 0.0);
            document.Prompt("Korko (" + Utility.NumberFormat(Master, previous, Utility.NumberUnit.Neutral) + ")");
            document.ActionUtility.SetAcceptedStringValues(null, previous);
            // UserActionStarted and UserActionCanceled bracket the distance request, so a cancel
            // raised through the master form is noticed even if a value comes back; in that case
            // the value is dropped and the flag reset.
            Master.UserActionStarted = true;
            Master.UserActionCanceled = false;
            object doubleValue = document.ActionUtility.getUserDist(null);
            if (Master.UserActionCanceled)
            {
                doubleValue = null;
                Master.UserActionCanceled = false;
            }
            Master.UserActionStarted = false;
            document.Prompt(null);
            //
            if (doubleValue is double)
            {
                int undoId = Utility.UndoBegin(document);
                previous = (double)doubleValue;
                Utility.PropertySet(layer, "MM_LEVEL", previous);
                foreach (vdFigure fig in Master.Selection)
                {
                    var mtx = new Matrix();
                    // Each figure is moved vertically so that its bounding box minimum z lands at
                    // the entered level. For example, ZMin 3.2 with level 10 gives a shift of
                    // +6.8. The shape of the figure is unchanged.
                    mtx.TranslateMatrix(0.0, 0.0, previous - fig.BoundingBox.ZMin);
                    fig.Invalidate();
                    fig.Transformby(mtx);
                    fig.Invalidate();
                }
                Utility.UndoEnd(document, false, undoId);
            }
            //
            Utility.SelectNone(Master.Selection);
        }
        // "RegionLevelPoint"
        public void RegionLevelPoint()
        {
            // Repeatedly picks a line endpoint, a polyline vertex or polyface vertices near the
            // cursor and sets their z to an entered level. All edits share one undo group. iternum
            // counts applied edits, so the undo keyword is only offered after the first one.
            Utility.SelectNone(Master.Selection);
            var document = Master.Document;
            var layer = document.Layers.FindName("0");
            int undoId = Utility.UndoBegin(document);
            //
            int iternum = 0;
            bool earlyExit = false;
            while (!earlyExit)
            {
                if (iternum == 0)
                {
                    document.Prompt("Osoita viivan päätepiste, murtoviivan taitepiste tai maaston piste.");
                }
                else
                {
                    document.Prompt("Osoita viivan päätepiste, murtoviivan taitepiste, maaston piste tai Peruuta.");
                    document.ActionUtility.SetAcceptedStringValues(new string[] { "Peruuta;P;p" }, null);
                    Master.SetUndoCommand("P");
                }
                //
                object value = document.ActionUtility.getUserPoint();
                document.Prompt(null);
                Master.SetUndoCommand(null);
                if (value is gPoint)
                {
                    var pickpoint = value as gPoint;
                    // When the view is not in UCS mode, the pick is first taken to view space. It
                    // is then converted to pixels for the entity hit test and for comparing
                    // vertices in screen space.
                    if (!Master.UCSView)
                        pickpoint = document.World2ViewMatrix.Transform(pickpoint);
                    var pickPixel = document.View2PixelMatrix.Transform(pickpoint);
                    var found = document.ActiveLayOut.GetEntityFromPoint(new Point((int)pickPixel.x, (int)pickPixel.y), document.GlobalRenderProperties.PickSize, false);
                    // Vertices count as hit when within half the pick aperture in pixels of the
                    // click.
                    var pickLevel = document.ActiveRender.GlobalProperties.PickSize / 2;
                    if (found is vdLine || found is vdPolyline || found is vdPolyface)
                    {
                        Int32 lineCutIndex = -1;
                        var cutList = new List<int>();
                        actionworldpt = null;
                        //
                        if (found is vdPolyline)
                        {
                            // For a polyline, the first vertex within the aperture is taken. For a
                            // line, the start point is tested before the end point, and
                            // lineCutIndex is 0 or 1 accordingly.
                            vdPolyline polyline1 = found as vdPolyline;
                            Vertexes vertexes2 = polyline1.VertexList;
                            for (int i2 = 0; i2 < vertexes2.Count; i2++)
                            {
                                var pt5 = document.World2PixelMatrix.Transform(vertexes2[i2]);
                                if (pickPixel.Distance2D(pt5) < pickLevel)
                                {
                                    lineCutIndex = i2;
                                    actionworldpt = new gPoint(vertexes2[i2]);
                                    break;
                                }
                            }
                        }
                        else if (found is vdLine)
                        {
                            vdLine line1 = found as vdLine;
                            var pt1 = document.World2PixelMatrix.Transform(line1.StartPoint);
                            var pt2 = document.World2PixelMatrix.Transform(line1.EndPoint);
                            if (pickPixel.Distance2D(pt1) < pickLevel)
                            {
                                lineCutIndex = 0;
                                actionworldpt = new gPoint(line1.StartPoint);
                            }
                            else if (pickPixel.Distance2D(pt2) < pickLevel)
                            {
                                lineCutIndex = 1;
                                actionworldpt = new gPoint(line1.EndPoint);
                            }
                        }
                        else if (found is vdPolyface)
                        {
                            // For a polyface, every vertex within the aperture is collected, not
                            // just the first, so coincident copies of one ground point are all
                            // raised together. actionworldpt ends on the last one found.
                            vdPolyface polyface1 = found as vdPolyface;
                            gPoints gpoints = polyface1.VertexList;
                            for (int i6 = 0; i6 < gpoints.Count; i6++)
                            {
                                var pt5 = document.World2PixelMatrix.Transform(gpoints[i6]);
                                if (pickPixel.Distance2D(pt5) < pickLevel)
                                {
                                    cutList.Add(i6);
                                    actionworldpt = new gPoint(gpoints[i6]);
                                }
                            }
                        }
                        //
                        if (lineCutIndex > -1 || cutList.Count > 0)
                        {
                            // The draw handler is attached only while the elevation is being
                            // entered, so the chosen vertex is marked. The handler is removed
                            // after actionworldpt is cleared and one more redraw has run, which
                            // erases the marker.
                            document.OnDraw += Doc_OnDraw;
                            document.Invalidate();
                            // The default level is the last one stored on layer "0" as MM_LEVEL,
                            // and it is written back there after each accepted entry.
                            double layerLevel = Utility.PropertyGet(layer, "MM_LEVEL", 0.0);
                            if (iternum == 0)
                            {
                                document.Prompt("Korko (" + Utility.NumberFormat(Master, layerLevel, Utility.NumberUnit.Neutral) + ")");
                                document.ActionUtility.SetAcceptedStringValues(null, layerLevel);
                            }
                            else
                            {
                                document.Prompt("Korko (" + Utility.NumberFormat(Master, layerLevel, Utility.NumberUnit.Neutral) + ") tai Peruuta");
                                document.ActionUtility.SetAcceptedStringValues(new string[] { "Peruuta;P;p" }, layerLevel);
                                Master.SetUndoCommand("P");
                            }
                            Master.UserActionStarted = true;
                            Master.UserActionCanceled = false;
                            object checkCancel = document.ActionUtility.getUserDist(null);
                            if (Master.UserActionCanceled)
                            {
                                checkCancel = null;
                                Master.UserActionCanceled = false;
                            }
                            Master.UserActionStarted = false;
                            document.Prompt(null);
                            Master.SetUndoCommand(null);
                            actionworldpt = null;
                            document.Invalidate();
                            document.OnDraw -= Doc_OnDraw;
                            //
                            if (checkCancel is double)
                            {
                                layerLevel = (double)checkCancel;
                                Utility.PropertySet(layer, "MM_LEVEL", layerLevel);
                                if (found is vdPolyline)
                                {
                                    vdPolyline polyline = found as vdPolyline;
                                    // The polyline's vertex list is copied, the chosen z changed,
                                    // and the copy assigned back, so the change goes through the
                                    // VertexList setter.
                                    var cutpoints = new Vertexes(polyline.VertexList);
                                    cutpoints[lineCutIndex].z = layerLevel;
                                    polyline.Invalidate();
                                    polyline.VertexList = cutpoints;
                                    polyline.Update();
                                    polyline.Invalidate();
                                    iternum++;
                                }
                                else if (found is vdLine)
                                {
                                    vdLine line = found as vdLine;
                                    if (lineCutIndex == 0)
                                    {
                                        line.Invalidate();
                                        // The line's point is copied, changed and reassigned
                                        // through the StartPoint or EndPoint property rather than
                                        // edited in place.
                                        var p1 = new gPoint(line.StartPoint);
                                        p1.z = layerLevel;
                                        line.StartPoint = p1;
                                        line.Update();
                                        line.Invalidate();
                                        iternum++;
                                    }
                                    else if (lineCutIndex == 1)
                                    {
                                        line.Invalidate();
                                        var p1 = new gPoint(line.EndPoint);
                                        p1.z = layerLevel;
                                        line.EndPoint = p1;
                                        line.Update();
                                        line.Invalidate();
                                        iternum++;
                                    }
                                }
                                else if (found is vdPolyface)
                                {
                                    vdPolyface cutpolyface = found as vdPolyface;
                                    // The polyface vertex list is copied, and each collected index
                                    // gets a new point carrying the level as z; x and y keep their
                                    // old values.
                                    gPoints cutList2 = new gPoints();
                                    cutList2.AddRange(cutpolyface.VertexList);
                                    foreach (var item in cutList)
                                    {
                                        // A new point: the list holds the surface's own points,
                                        // which must not change before the list is set (and
                                        // recorded for undo).
                                        cutList2[item] = new gPoint(cutList2[item].x, cutList2[item].y, layerLevel);
                                    }
                                    cutpolyface.Invalidate();
                                    cutpolyface.VertexList = cutList2;
                                    cutpolyface.Update();
                                    cutpolyface.Invalidate();
                                    iternum++;
                                }
                            }
                            else if (checkCancel is string)
                            {
                                // An undo keyword, given either at the level prompt or at the
                                // point prompt below, steps the undo history back twice and lowers
                                // iternum by one.
                                document.UndoHistory.Undo();
                                document.UndoHistory.Undo();
                                iternum--;
                            }
                        }
                    }
                }
                else if (value is string)
                {
                    document.UndoHistory.Undo();
                    document.UndoHistory.Undo();
                    iternum--;
                }
                else
                {
                    // Anything other than a point or a string ends the loop. The outer undo group
                    // is then closed and kept.
                    earlyExit = true;
                }
            }
            Utility.UndoEnd(document, false, undoId);
        }
        //
        private void Doc_OnDraw(object sender, vdRender render, ref bool cancel)
        {
            // Draw handler that overlays a red square around actionworldpt. The square is half the
            // object-snap aperture wide on each side of the point's pixel position, and its
            // corners are taken from pixels back to world coordinates for DrawPLine.
            if (actionworldpt != null && render != null)
            {
                var document = Master.Document;
                var PICKAP = render.GlobalProperties.OsnapSize / 2;
                var world = document.World2PixelMatrix.Transform(actionworldpt);
                // Each render setting is saved as it is changed, and all of them are restored
                // after drawing, so the overlay leaves depth, lighting, buffer ids, coordinate
                // correction and palette as they were.
                bool item1 = render.EnableCoordCorrection(false);
                bool item2 = render.EnableDepthBuffer(false);
                bool item3 = render.EnableBufferId(false);
                bool item4 = render.EnableLighting(false);
                bool item5 = render.EnableColorBuffer(true);
                var item6 = render.ColorPalette;
                render.ColorPalette = vdRender.ColorDisplay.TrueColor;
                var list = new gPoints(new gPoint[]
                {
                    new gPoint(world.x-PICKAP,world.y-PICKAP), new gPoint(world.x-PICKAP,world.y+PICKAP),
                    new gPoint(world.x+PICKAP,world.y+PICKAP), new gPoint(world.x+PICKAP,world.y-PICKAP),
                    new gPoint(world.x-PICKAP,world.y-PICKAP),
                });
                document.Pixel2ViewMatrix.Transform(list);
                document.View2WorldMatrix.Transform(list);
                var pen = new vdGdiPenStyle(Color.Red, 255, false, 25.0);
                render.PushPenstyle(pen);
                render.DrawPLine(null, list);
                render.PopPenstyle();
                // OpenGL output is flushed so the overlay appears at once.
                if (render.OpenGLRender != null)
                    render.OpenGLRender.Flush(-1);
                render.ColorPalette = item6;
                render.EnableColorBuffer(item5);
                render.EnableLighting(item4);
                render.EnableDepthBuffer(item2);
                render.EnableBufferId(item3);
                render.EnableCoordCorrection(item1);
            }
        }
        // "QueryPointElevation"
        public void QueryPointElevation()
        {
            // Reports how far a picked point lies above or below the first selected MM_TRI
            // surface. Other polyfaces are ignored.
            var document = Master.Document;
            var selection = Master.Selection;
            if (selection != null && selection.Count > 0 &&
                selection[0] is vdPolyface)
            {
                var ground = selection[0] as vdPolyface;
                if (ground.XProperties.FindName("MM_TRI") != null)
                {
                    document.Prompt("Osoita piste, jonka korkeus verrattuna pintaan ilmoitetaan.");
                    gPoint pickpoint = null;
                    document.ActionUtility.getUserPoint(out pickpoint);
                    document.Prompt(null);
                    if (pickpoint != null)
                    {
                        // The pick is converted from user to world coordinates to match the
                        // surface's stored triangles.
                        pickpoint = document.User2WorldMatrix.Transform(pickpoint);
                        var gTriangles = ground.GetTriangles();
                        double diffelev = Double.NaN;
                        foreach (var triangle in gTriangles)
                        {
                            // The first triangle containing the point in plan is used, and its
                            // plane is interpolated at the point's x and y. For example, a pick at
                            // z 105.0 over a surface height of 102.3 reports 2.7; a negative value
                            // means the pick lies below the surface.
                            if (Globals.PointInTriangle(pickpoint, triangle.P1, triangle.P2, triangle.P3))
                            {
                                double triangleelev = Globals.InterpolatePointInTriangle(pickpoint.Point2d, triangle.P1, triangle.P2, triangle.P3);
                                diffelev = pickpoint.z - triangleelev;
                                break;
                            };
                        }
                        // NaN remains when no triangle contains the point, and then no dialog is
                        // shown.
                        if (!Double.IsNaN(diffelev))
                        {
                            var dlg = new InfoDialog(document, "Osoitettu piste");
                            dlg.Add("Korkeus pinnasta (m)", Utility.NumberFormat(Master, diffelev, Utility.NumberUnit.m), false);
                            dlg.Execute(Master);
                            dlg.Dispose();
                        }
                    }
                }
            }
        }
        #endregion
        //
        #region "opendwg dialogs"
        // "TriangulationCopy"
        public void TriangulationCopy()
        {
            // Opens the triangulation copy dialog for this command object.
            TriangulationCopyDialog.Execute(this);
        }
        // "ModifyCutFill"
        public void ModifyCutFill()
        {
            // Opens the cut/fill modification dialog.
            TriangulationModifyDialog.Execute(this);
        }
        // "CombineDialog"
        public void CombineDialog()
        {
            // Opens the dialog that combines two triangulated surfaces.
            TriangulationCombineDialog.Execute(this);
        }
        // "VisualizeDialog"
        public void VisualizeDialog()
        {
            // Opens the surface visualization dialog.
            TriangulationVisualizeDialog.Execute(this);
        }
        #endregion
        //
        #region "Info Commands"
        // "ContourInfoMinMax" osoitetun hämärämerkin kokoelma
        public void ContourInfoMinMax()
        {
            // Works only on an insert whose block name starts with MMCONTOUR_. For each polyline
            // in the block, it adds text labels giving the elevation at the vertex with the lowest
            // y and at the vertex with the highest y.
            if (Master.Selection.Count > 0 &&
                Master.Selection[0] is vdInsert)
            {
                var selectedInsert = Master.Selection[0] as vdInsert;
                Utility.SelectNone(Master.Selection);
                Master.MenuUpdate();
                if (selectedInsert != null)
                {
                    if (selectedInsert.Block != null)
                    {
                        if (selectedInsert.Block.Name.StartsWith("MMCONTOUR_"))
                        {
                            var block = selectedInsert.Block;
                            var document = Master.Document;
                            var layer0 = document.Layers.FindName("0");
                            int undoId = Utility.UndoBegin(document);
                            bool isChanged = false;
                            // Text height comes from the setting read under "Kuva" / "Merkki",
                            // with "500" as the fallback string, interpreted in millimetres.
                            double textsize = Utility.NumberValue(document, Utility.SettingRead("Kuva", "Merkki", "500"), Utility.NumberUnit.mm);
                            var componentsAdd = new List<vdFigure>();
                            foreach (vdFigure compo1 in block.Entities)
                            {
                                if (compo1 is vdPolyline)
                                {
                                    var selectLine = compo1 as vdPolyline;
                                    gPoint min = null;
                                    gPoint max = null;
                                    // The first vertex sets both extremes. Because of else-if, a
                                    // vertex that lowers min is never also tested against max.
                                    // With a single vertex, both labels sit at the same point.
                                    foreach (gPoint vert1 in selectLine.VertexList)
                                    {
                                        if (min == null)
                                        {
                                            min = vert1;
                                            max = vert1;
                                        }
                                        else if (vert1.y < min.y)
                                        {
                                            min = vert1;
                                        }
                                        else if (vert1.y > max.y)
                                        {
                                            max = vert1;
                                        }
                                    }
                                    if (min != null)
                                    {
                                        // The label at the lowest vertex uses baseline vertical
                                        // justification, while the label at the highest vertex
                                        // keeps the default. Both take the contour line's pen
                                        // colour.
                                        var italoe = new vdText(document, Utility.NumberFormat(Master, min.z, Utility.NumberUnit.m), min, textsize);
                                        italoe.Layer = layer0;
                                        italoe.PenColor = selectLine.PenColor;
                                        italoe.VerJustify = VdConstVerJust.VdTextVerBaseLine;
                                        componentsAdd.Add(italoe);
                                    }
                                    if (max != null)
                                    {
                                        var italoe = new vdText(document, Utility.NumberFormat(Master, max.z, Utility.NumberUnit.m), max, textsize);
                                        italoe.Layer = layer0;
                                        italoe.PenColor = selectLine.PenColor;
                                        componentsAdd.Add(italoe);
                                    }
                                    isChanged = true;
                                }
                            }
                            // Labels are gathered first and added to the block after the loop, so
                            // block.Entities is not changed while it is being iterated.
                            block.Entities.AddItems(componentsAdd.ToArray());
                            block.Update();
                            //
                            document.Prompt(null);
                            selectedInsert.Update();
                            selectedInsert.Invalidate();
                            Utility.UndoEnd(document, !isChanged, undoId);
                        }
                    }
                }
            }
        }
        // "ContourTextLine" osoitetun hämärämerkin kokoelma
        public void ContourTextLine()
        {
            // Labels contour crossings along user-drawn lines. Each line picked across the contour
            // block adds a rotated elevation text at every point where it crosses a block
            // polyline. Each line's labels form their own inner undo group inside one outer group
            // for the command.
            if (Master.Selection.Count > 0 &&
                Master.Selection[0] is vdInsert)
            {
                var selectedInsert = Master.Selection[0] as vdInsert;
                Utility.SelectNone(Master.Selection);
                Master.MenuUpdate();
                if (selectedInsert != null)
                {
                    if (selectedInsert.Block != null)
                    {
                        if (selectedInsert.Block.Name.StartsWith("MMCONTOUR_"))
                        {
                            var block = selectedInsert.Block;
                            var document = Master.Document;
                            var layer0 = document.Layers.FindName("0");
                            double textsize = Utility.NumberValue(document, Utility.SettingRead("Kuva", "Merkki", "500"), Utility.NumberUnit.mm);
                            //
                            int undoId = Utility.UndoBegin(document);
                            // BeginWCS before the loop and UpdateUCS after it bracket the
                            // interaction.
                            Utility.BeginWCS(Master);
                            bool isChanged = false;
                            bool iterDone = false;
                            int iterNum = 0;
                            while (!iterDone)
                            {
                                // Undo recording is suspended only around the point prompts;
                                // PopEnable restores it before any geometry changes.
                                document.UndoHistory.PushEnable(false);
                                if (iterNum == 0)
                                {
                                    document.Prompt("Osoita viivan alkupiste.");
                                }
                                else
                                {
                                    document.Prompt("Osoita viivan alkupiste tai Peruuta.");
                                    document.ActionUtility.SetAcceptedStringValues(new string[] { "Peruuta;P;p" }, null);
                                    Master.SetUndoCommand("P");
                                }
                                //
                                object value1 = document.ActionUtility.getUserPoint();
                                Master.SetUndoCommand(null);
                                document.UndoHistory.PopEnable();
                                if (value1 is gPoint)
                                {
                                    var firstpoint = value1 as gPoint;
                                    //
                                    document.UndoHistory.PushEnable(false);
                                    document.Prompt("Osoita viivan loppupiste.");
                                    object value2 = document.ActionUtility.getUserRefPoint(firstpoint);
                                    document.Prompt(null);
                                    document.UndoHistory.PopEnable();
                                    if (value2 is gPoint)
                                    {
                                        int undoId2 = Utility.UndoBegin(document);
                                        // The ruler is converted to view coordinates so that
                                        // crossings and text rotation are computed in the plane of
                                        // the screen.
                                        vdLine lineRuler = new vdLine(firstpoint, value2 as gPoint);
                                        lineRuler.Transformby(document.World2ViewMatrix);    // for view ucs
                                        var s1 = lineRuler.StartPoint;
                                        var e1 = lineRuler.EndPoint;
                                        var box1 = new Box(new gPoint(Math.Min(s1.x, e1.x), Math.Min(s1.y, e1.y)), new gPoint(Math.Max(s1.x, e1.x), Math.Max(s1.y, e1.y)));
                                        var v1 = new Vector(s1, e1);
                                        v1.Normalize();
                                        Vector vx1 = new Vector(1.0, 0.0, 0.0);
                                        // Rotation is the ruler's angle from the x axis, where
                                        // acos gives 0 to π, made negative when the ruler points
                                        // downward, then turned a quarter turn clockwise. For
                                        // example, pointing up gives π/2 − π/2 = 0, pointing right
                                        // gives −π/2, and pointing down gives −π.
                                        double rot = Math.Acos(v1.Dot(vx1));
                                        if (s1.y > e1.y)
                                        {   // flip
                                            rot = -rot;
                                        }
                                        rot -= Math.PI * 0.5;
                                        var markers = new List<vdFigure>();
                                        foreach (vdFigure compo1 in block.Entities)
                                        {
                                            if (compo1 is vdPolyline)
                                            {
                                                // Each polyline is cloned and moved to view space,
                                                // so the block's own entities stay untouched during
                                                // the test.
                                                vdPolyline selectLocal = (vdPolyline)compo1.Clone(document);
                                                selectLocal.Transformby(document.World2ViewMatrix); // for view ucs
                                                var Cutpoints = new gPoints();
                                                for (int i1 = 0; i1 < selectLocal.VertexList.Count - 1; i1++)
                                                {
                                                    var cross = new gPoint();
                                                    var s2 = (gPoint)selectLocal.VertexList[i1];
                                                    var e2 = (gPoint)selectLocal.VertexList[i1 + 1];
                                                    // The two bounding-box tests keep only crossings
                                                    // that lie within both the ruler and the polyline
                                                    // segment. The crossing then takes its z from the
                                                    // segment by interpolation and is moved back to
                                                    // world space for the label.
                                                    if (Globals.IntersectionLL2D(s1, e1, s2, e2, cross) == 1)
                                                    {
                                                        var box2 = new Box(new gPoint(Math.Min(s2.x, e2.x), Math.Min(s2.y, e2.y)), new gPoint(Math.Max(s2.x, e2.x), Math.Max(s2.y, e2.y)));
                                                        if (box1.PointInBox(cross.Point2d) && box2.PointInBox(cross.Point2d))
                                                        {
                                                            Globals.getLineZatXY(s2, e2, cross);
                                                            document.View2WorldMatrix.TransformRefPt(ref cross);
                                                            Cutpoints.Add(cross);
                                                        }
                                                    }
                                                }
                                                foreach (var pt0 in Cutpoints)
                                                {
                                                    var italoe = new vdText(document, Utility.NumberFormat(Master, pt0.z, Utility.NumberUnit.m), pt0, textsize);
                                                    italoe.Layer = layer0;
                                                    italoe.PenColor = selectLocal.PenColor;
                                                    italoe.VerJustify = VdConstVerJust.VdTextVerTop;
                                                    italoe.HorJustify = VdConstHorJust.VdTextHorLeft;
                                                    italoe.Rotation = rot;
                                                    markers.Add(italoe);
                                                }
                                            }
                                        }
                                        // A line that crosses nothing discards its inner undo
                                        // group and does not advance iterNum, so the undo keyword
                                        // stays tied to lines that added labels.
                                        if (markers.Count > 0)
                                        {
                                            block.Entities.AddItems(markers.ToArray());
                                            block.Update();
                                            document.Update();
                                            document.Invalidate();
                                            isChanged = true;
                                            iterNum++;
                                            Utility.UndoEnd(document, false, undoId2);
                                        }
                                        else
                                        {
                                            Utility.UndoEnd(document, true, undoId2);
                                        }
                                    }
                                    else
                                    {
                                        iterDone = true;
                                    }
                                }
                                else if (value1 is string)
                                {
                                    // The undo keyword removes the most recent inner undo group,
                                    // which holds the last line's labels, and lowers iterNum.
                                    if (Utility.StringEqual((string)value1, "Peruuta"))
                                    {
                                        document.UndoHistory.Undo();
                                        iterNum--;
                                    }
                                }
                                else
                                {
                                    iterDone = true;
                                }
                                document.Prompt(null);
                            }
                            Utility.UpdateUCS(Master);
                            document.Prompt(null);
                            selectedInsert.Update();
                            selectedInsert.Invalidate();
                            Utility.UndoEnd(document, !isChanged, undoId);
                        }
                    }
                }
            }
        }

        #endregion
        //
        #region "Import Export"
        // "ExportIFC"
        public void ExportIFC()
        {
            // dialog
            var dlg = new System.Windows.Forms.SaveFileDialog();
            // Exports the selected MM_TRI or MM_GRD polyfaces to the file chosen in the save
            // dialog. Other selected entities are skipped.
            dlg.Filter = "IFC (*.ifc)|*.ifc";
            dlg.FilterIndex = 1;
            dlg.Title = "Vie";
            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                var document = Master.Document;
                int countGround = 0;
                Master.Progress.Wait(true);
                // retValue stays false when the selection is empty or holds no qualifying surface,
                // so those cases also show the cannot-save message.
                bool retValue = false;
                vdSelection setSelect = Master.Selection;
                if (setSelect != null && setSelect.Count > 0)
                {
                    // gather selected
                    var aecGround = new System.Collections.Generic.List<vdPolyface>();
                    foreach (vdFigure vdFig in setSelect)
                    {
                        if (vdFig is vdPolyface)
                        {
                            if (vdFig.XProperties.FindName("MM_TRI") != null ||
                                vdFig.XProperties.FindName("MM_GRD") != null)
                            {
                                aecGround.Add((vdPolyface)vdFig);
                                countGround++;
                            }
                        }
                    }
                    // perform
                    if (aecGround.Count > 0)
                    {
                        // The success count reported is the number of gathered surfaces, not a
                        // count returned by the writer.
                        retValue = BuildingModel.ModelWriteGround(Master, aecGround.ToArray(), dlg.FileName);
                    }
                }
                Utility.SelectNone(Master.Selection);
                Master.Progress.Percent(0);
                if (retValue)
                {
                    MessageBox.Show(Master, "Viety " + countGround.ToString() + " pintaa.",
                        "Vie", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    MessageBox.Show(Master, "Tiedostoa " + dlg.FileName + " ei voi tallentaa.", "Vie",
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                Master.Progress.Wait(false);
            }
            dlg.Dispose();
        }

        // "ExportIM4"
        public void ExportIM4()
        {
            // Delegates IM4 export entirely to its dialog, which receives the master form.
            IM4ExportDialog.Execute(Master);
        }
        // "ImportIM4"
        public void ImportIM4()
        {
            // dialog
            var dlg = new System.Windows.Forms.OpenFileDialog();
            // Imports surfaces from the chosen XML file inside one undo group, which is kept only
            // when at least one surface was read.
            dlg.Filter = "XML (*.xml)|*.xml";
            dlg.FilterIndex = 1;
            dlg.Title = "Tuo";
            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                var document = Master.Document;
                Utility.SelectNone(Master.Selection);
                Master.Progress.Wait(true);
                int undoId = Utility.UndoBegin(document);
                // The return value covers three outcomes: a positive value is the number of
                // surfaces imported, zero means the file held none, and a negative value means the
                // file could not be opened. The messages below follow that split.
                int countMesh = InfraModel.ReadXML(Master, dlg.FileName);
                bool isSucceeded = countMesh > 0;
                Utility.UndoEnd(document, !isSucceeded, undoId);
                // Zooms to the drawing extents, with "E", after every import attempt, including
                // failed ones.
                document.CommandAction.Zoom("E", null, null);
                Master.Progress.Percent(0);
                Master.Progress.Wait(false);
                if (isSucceeded)
                {
                    MessageBox.Show(Master, "Tuotu " + countMesh.ToString() + " pinta(a).", "Tuo",
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else if (countMesh == 0)
                {
                    MessageBox.Show(Master, "Ei pintoja tiedostossa " + dlg.FileName + " .", "Tuo",
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    MessageBox.Show(Master, "Tiedostoa " + dlg.FileName + " ei voi avata.", "Tuo",
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            dlg.Dispose();
        }

        #endregion
    }
}
