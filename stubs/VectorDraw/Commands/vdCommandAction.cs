// Stand-in for the VectorDraw CAD engine: vdCommandAction (vdDocument.CommandAction), the drawing
// commands: move, rotate, scale and explode figures, write a selection to a file, attach, detach
// and bind an external reference, insert a block or a three-point circle, undo, and zoom the view.
using System;
using System.Collections.Generic;
using VectorDraw.Actions;
using VectorDraw.Geometry;
using VectorDraw.Professional.CommandActions;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdPrimaries;

namespace VectorDraw.Professional.vdObjects
{
    public class vdCommandAction
    {
        private readonly vdDocument document;

        internal vdCommandAction(vdDocument document)
        {
            this.document = document;
        }

        /// <summary>
        /// Maps the selection's figures, as one undo step.
        /// </summary>
        private void Apply(vdSelection selection, Func<gPoint, gPoint> map)
        {
            Matrix matrix = MatrixUtil.FromMap(map);
            int group = document.UndoHistory.BeginGroup();
            foreach (vdFigure figure in selection)
            {
                figure.Transformby(matrix);
            }
            document.UndoHistory.EndGroup(group, false);
            document.Invalidate();
        }

        /// <summary>
        /// Moves the figures by the vector from <paramref name="from"/> to <paramref name="to"/>.
        /// </summary>
        public void CmdMove(vdSelection selection, gPoint from, gPoint to)
        {
            Apply(selection, p => new gPoint(p.x + to.x - from.x, p.y + to.y - from.y, p.z + to.z - from.z));
        }

        /// <summary>
        /// Turns the figures about <paramref name="center"/> in plan by <paramref name="angle"/>
        /// radians, counter-clockwise.
        /// </summary>
        public void CmdRotate(vdSelection selection, gPoint center, double angle)
        {
            double c = Math.Cos(angle), s = Math.Sin(angle);
            Apply(selection, p => new gPoint(center.x + (p.x - center.x) * c - (p.y - center.y) * s, center.y + (p.x - center.x) * s + (p.y - center.y) * c, p.z));
        }

        /// <summary>
        /// Scales the figures about <paramref name="basePoint"/> by <paramref name="factor"/>.
        /// </summary>
        public void CmdScale(vdSelection selection, gPoint basePoint, double factor, bool unused)
        {
            Apply(selection, p => new gPoint(basePoint.x + (p.x - basePoint.x) * factor, basePoint.y + (p.y - basePoint.y) * factor, basePoint.z + (p.z - basePoint.z) * factor));
        }

        /// <summary>
        /// Replaces each insert, polyline, rectangle and dimension of the selection with its parts
        /// (added to the same layout); the original is marked deleted.
        /// </summary>
        public void CmdExplode(vdSelection selection)
        {
            int group = document.UndoHistory.BeginGroup();
            foreach (vdFigure figure in selection)
            {
                vdEntities parts;
                if (figure is vdInsert insert)
                {
                    parts = insert.Explode();
                }
                else if (figure is vdPolyline || figure is vdRect)
                {
                    gPoints points = ((vdCurve)figure).GetSamplePoints(0, 0);
                    parts = new vdEntities();
                    for (int i = 1; i < points.Count; i++)
                    {
                        vdLine line = new vdLine(points[i - 1], points[i]);
                        figure.CopyLookTo(line);
                        parts.AddItem(line);
                    }
                }
                else if (figure is vdDimension)
                {
                    parts = new vdEntities();
                }
                else
                {
                    continue;
                }
                vdEntities owner = figure.Owner as vdEntities ?? document.ActiveLayOut.Entities;
                foreach (vdFigure part in parts)
                {
                    owner.AddItem(part);
                }
                figure.Deleted = true;
            }
            document.UndoHistory.EndGroup(group, false);
            document.Invalidate();
        }

        /// <summary>
        /// Writes the selected figures at their own coordinates to a new drawing file (format by
        /// extension); the layers, line types and blocks they use go with them.
        /// <paramref name="basePoint"/> would be the base point for inserting that file as a block,
        /// which the stand-in does not keep.
        /// </summary>
        public bool CmdWriteBlock(vdSelection selection, gPoint basePoint, string fileName)
        {
            vdDocument target = new vdDocument();
            target.UndoHistory.PushEnable(false);
            target.InsUnits = document.InsUnits;
            foreach (vdLineType type in document.LineTypes)
            {
                if (target.LineTypes.FindName(type.Name) == null)
                {
                    target.LineTypes.AddItem(type.Clone(target));
                }
            }
            foreach (vdFigure figure in selection)
            {
                if (!figure.Deleted)
                {
                    vdFigure copy = (vdFigure)figure.Clone(target);
                    target.Model.Entities.AddItem(copy);
                }
            }
            target.UndoHistory.PopEnable();
            return target.SaveAs(fileName);
        }

        /// <summary>
        /// The external reference of that file: "A" attaches the drawing, "D" detaches it, and "B"
        /// binds it: its model figures become a block of this drawing, inserted at the origin, and
        /// the reference is dropped. False when the file cannot be read or is not a reference.
        /// </summary>
        public bool CmdXref(string option, string fileName)
        {
            List<vdDocument> references = document.ExternalReferenceList;
            if (string.Equals(option, "A", StringComparison.OrdinalIgnoreCase))
            {
                if (!document.AttachExternalReference(fileName))
                {
                    return false;
                }
                vdDocument attached = references[references.Count - 1];
                document.UndoHistory.RecordAction(() => references.Remove(attached));
                return true;
            }
            vdDocument xref = null;
            foreach (vdDocument d in document.ExternalReferenceList)
            {
                if (string.Equals(d.FileName, fileName, StringComparison.OrdinalIgnoreCase))
                {
                    xref = d;
                }
            }
            if (xref != null && string.Equals(option, "D", StringComparison.OrdinalIgnoreCase))
            {
                int index = references.IndexOf(xref);
                document.UndoHistory.RecordAction(() => references.Insert(index, xref));
                references.Remove(xref);
                return true;
            }
            if (xref == null || !string.Equals(option, "B", StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }
            int group = document.UndoHistory.BeginGroup();
            vdBlock block = new vdBlock();
            block.SetUnRegisterDocument(document);
            block.Name = System.IO.Path.GetFileNameWithoutExtension(fileName);
            while (document.Blocks.FindName(block.Name) != null)
            {
                block.Name += "_";
            }
            document.Blocks.AddItem(block);
            foreach (vdFigure figure in xref.Model.Entities)
            {
                if (!figure.Deleted)
                {
                    block.Entities.AddItem((vdFigure)figure.Clone(document));
                }
            }
            document.Model.Entities.AddItem(new vdInsert(document, block, new gPoint()));
            document.UndoHistory.EndGroup(group, false);
            document.ExternalReferenceList.Remove(xref);
            document.ExternalReferenceList.AddRange(xref.ExternalReferenceList);
            return true;
        }

        /// <summary>
        /// Inserts the block at a point the user picks, with the given scales and rotation.
        /// </summary>
        public bool CmdInsert(string blockName, object unused1, FollowMode mode, object unused2, double xscale, double yscale, double zscale, double rotation)
        {
            vdBlock block = document.Blocks.FindName(blockName);
            if (block == null)
            {
                return false;
            }
            document.Prompt("Lisäyspiste:");
            StatusCode status = document.ActionUtility.getUserPoint(out gPoint point);
            document.Prompt(null);
            if (status != StatusCode.Success)
            {
                return false;
            }
            int group = document.UndoHistory.BeginGroup();
            vdInsert insert = new vdInsert(document, block, document.User2WorldMatrix.Transform(point));
            insert.Xscale = xscale;
            insert.Yscale = yscale;
            insert.Zscale = zscale;
            insert.Rotation = rotation;
            insert.CreateDefaultAttributes();
            document.ActiveLayOut.Entities.AddItem(insert);
            document.UndoHistory.EndGroup(group, false);
            document.Invalidate();
            return true;
        }

        /// <summary>
        /// Adds the circle through three points the user picks ("3P").
        /// </summary>
        public bool CmdCircle(string option, object unused)
        {
            gPoint[] p = new gPoint[3];
            for (int i = 0; i < 3; i++)
            {
                if (document.ActionUtility.getUserPoint(out p[i]) != StatusCode.Success)
                {
                    return false;
                }
                p[i] = document.User2WorldMatrix.Transform(p[i]);
            }
            double ax = p[1].x - p[0].x, ay = p[1].y - p[0].y, bx = p[2].x - p[0].x, by = p[2].y - p[0].y;
            double d = 2 * (ax * by - ay * bx);
            if (Math.Abs(d) < 1e-12)
            {
                return false;
            }
            double cx = (by * (ax * ax + ay * ay) - ay * (bx * bx + by * by)) / d;
            double cy = (ax * (bx * bx + by * by) - bx * (ax * ax + ay * ay)) / d;
            vdCircle circle = new vdCircle();
            circle.SetUnRegisterDocument(document);
            circle.setDocumentDefaults();
            circle.Center = new gPoint(p[0].x + cx, p[0].y + cy, (p[0].z + p[1].z + p[2].z) / 3);
            circle.Radius = Math.Sqrt(cx * cx + cy * cy);
            document.ActiveLayOut.Entities.AddItem(circle);
            document.Invalidate();
            return true;
        }

        /// <summary>
        /// PDF pages cannot be read by the stand-in.
        /// </summary>
        public bool cmdAttachAllPDFPages(string fileName, gPoint position, int unused1, bool unused2, bool unused3, string pages)
        {
            return false;
        }

        public void Undo(object unused)
        {
            document.UndoHistory.Undo();
        }

        public void RegenAll()
        {
            document.Invalidate();
        }

        /// <summary>
        /// "E" shows the figures' extents, "A" the extents and the limits.
        /// </summary>
        public void Zoom(string option, object unused1 = null, object unused2 = null)
        {
            Box box = document.ActiveLayOut.Entities.GetBoundingBox(true, true);
            if (string.Equals(option, "A", StringComparison.OrdinalIgnoreCase))
            {
                box.AddBox(document.Limits);
            }
            document.ZoomTo(box);
        }
    }
}
