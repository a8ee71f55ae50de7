using System;
using System.Collections.Generic;
using System.Text;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;

namespace mm
{
    /// <summary>
    /// Drawing clean-ups run by the start actions (StartActionsDialog) on a drawing that comes
    /// from elsewhere, in the active layout.
    /// </summary>
    internal static class CheckCommands
    {
        /// <summary>
        /// "Purku": explodes every insert of a block that is used only once in the drawing, and
        /// deletes the inserts of blocks that do not exist or hold nothing. Exploding a block
        /// can bring up nested blocks that are now used once, so the passes repeat until none is
        /// left. The program's own blocks (names starting "MM": survey points, control symbols,
        /// contours) are kept.
        /// </summary>
        public static void PrepareAllBlocks(MasterForm master, out int exploded, out int missing)
        {
            vdDocument doc = master.Document;
            exploded = 0;
            missing = 0;
            // Each pass reaches one level of nesting deeper; 32 levels are more than any drawing has.
            bool more = true;
            for (int pass = 0; more && pass < 32; pass++)
            {
                // Uses are counted through every layout and, for each use, through the block's
                // own nested inserts, so a block inside a block used twice counts twice.
                var uses = new Dictionary<vdBlock, int>();
                CountUses(doc.Model.Entities, uses, 0);
                for (int i = 0; i < doc.LayOuts.Count; i++)
                {
                    CountUses(doc.LayOuts[i].Entities, uses, 0);
                }

                var selection = new vdSelection();
                vdEntities entities = doc.ActiveLayOut.Entities;
                for (int i = 0; i < entities.Count; i++)
                {
                    master.Progress.Percent(Utility.Percent(i, entities.Count));
                    vdInsert insert = entities[i] as vdInsert;
                    if (insert == null || insert.Deleted)
                    {
                        continue;
                    }
                    if (insert.Block == null || !HasFigures(insert.Block))
                    {
                        insert.Deleted = true;
                        missing++;
                    }
                    else if (uses.TryGetValue(insert.Block, out int count) && count == 1 &&
                             !insert.Block.Name.StartsWith("MM", StringComparison.OrdinalIgnoreCase))
                    {
                        selection.AddItem(insert);
                    }
                }
                more = selection.Count != 0;
                if (more)
                {
                    exploded += selection.Count;
                    doc.CommandAction.CmdExplode(selection);
                }
                selection.Dispose();
            }
        }

        /// <summary>
        /// "Päällekkäiset": deletes lines that lie within another line of the same layer (an
        /// exact copy included), and straight-segment polylines that repeat another polyline of
        /// the same layer vertex by vertex, in either direction. The tolerance is 0.01 mm.
        /// </summary>
        public static void PrepareAllOverkill(MasterForm master, out int removed)
        {
            vdDocument doc = master.Document;
            double tol = Utility.UnitIsMM(doc) ? 0.01 : 0.00001;
            removed = 0;

            var lines = new List<vdLine>();
            var polylines = new HashSet<string>();
            vdEntities entities = doc.ActiveLayOut.Entities;
            for (int i = 0; i < entities.Count; i++)
            {
                vdFigure figure = entities[i];
                if (figure.Deleted)
                {
                    continue;
                }
                if (figure is vdLine line && line.StartPoint.Distance3D(line.EndPoint) > tol)
                {
                    lines.Add(line);
                }
                else if (figure is vdPolyline polyline && !polyline.HasBulges())
                {
                    // The key is the layer, the closed flag and the rounded vertices, read in the
                    // direction that gives the smaller key, so a reversed copy gives the same key.
                    var forward = new StringBuilder();
                    var backward = new StringBuilder();
                    Vertexes vertexes = polyline.VertexList;
                    for (int j = 0; j < vertexes.Count; j++)
                    {
                        forward.Append(PointKey(vertexes[j], tol));
                        backward.Append(PointKey(vertexes[vertexes.Count - 1 - j], tol));
                    }
                    string f = forward.ToString(), b = backward.ToString();
                    string key = polyline.Layer.Name + "|" + polyline.Flag.ToString() + "|" + (string.CompareOrdinal(f, b) < 0 ? f : b);
                    if (!polylines.Add(key))
                    {
                        polyline.Deleted = true;
                        removed++;
                    }
                }
            }

            // The lines are swept in order of their smallest x, so each line is compared only
            // with the lines whose x range meets its own.
            lines.Sort((a, b) => Math.Min(a.StartPoint.x, a.EndPoint.x).CompareTo(Math.Min(b.StartPoint.x, b.EndPoint.x)));
            for (int i = 0; i < lines.Count; i++)
            {
                master.Progress.Percent(Utility.Percent(i, lines.Count));
                vdLine a = lines[i];
                double maxx = Math.Max(a.StartPoint.x, a.EndPoint.x) + tol;
                for (int j = i + 1; j < lines.Count && !a.Deleted; j++)
                {
                    vdLine b = lines[j];
                    if (Math.Min(b.StartPoint.x, b.EndPoint.x) > maxx)
                    {
                        break;
                    }
                    if (b.Deleted || b.Layer != a.Layer)
                    {
                        continue;
                    }
                    if (Covers(a, b, tol))
                    {
                        b.Deleted = true;
                        removed++;
                    }
                    else if (Covers(b, a, tol))
                    {
                        a.Deleted = true;
                        removed++;
                    }
                }
            }
            master.Progress.Percent(0);
        }

        private static void CountUses(vdEntities entities, Dictionary<vdBlock, int> uses, int depth)
        {
            // The depth limit only guards against a block that contains itself.
            if (depth > 32)
            {
                return;
            }
            foreach (vdFigure figure in entities)
            {
                vdInsert insert = figure as vdInsert;
                if (insert != null && !insert.Deleted && insert.Block != null)
                {
                    uses.TryGetValue(insert.Block, out int count);
                    uses[insert.Block] = count + 1;
                    CountUses(insert.Block.Entities, uses, depth + 1);
                }
            }
        }

        private static bool HasFigures(vdBlock block)
        {
            foreach (vdFigure figure in block.Entities)
            {
                if (!figure.Deleted)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// True when both ends of line b lie on line a, within tol of it and not beyond its ends.
        /// </summary>
        private static bool Covers(vdLine a, vdLine b, double tol)
        {
            return OnSegment(a.StartPoint, a.EndPoint, b.StartPoint, tol) && OnSegment(a.StartPoint, a.EndPoint, b.EndPoint, tol);
        }

        private static bool OnSegment(gPoint p, gPoint q, gPoint r, double tol)
        {
            double dx = q.x - p.x, dy = q.y - p.y, dz = q.z - p.z;
            double length = Math.Sqrt(dx * dx + dy * dy + dz * dz);
            double rx = r.x - p.x, ry = r.y - p.y, rz = r.z - p.z;
            // Distance along the segment from p, and distance from the segment's line.
            double along = (rx * dx + ry * dy + rz * dz) / length;
            double cx = ry * dz - rz * dy, cy = rz * dx - rx * dz, cz = rx * dy - ry * dx;
            double off = Math.Sqrt(cx * cx + cy * cy + cz * cz) / length;
            return off <= tol && along >= -tol && along <= length + tol;
        }

        private static string PointKey(gPoint p, double tol)
        {
            return Math.Round(p.x / tol).ToString() + "," + Math.Round(p.y / tol).ToString() + "," + Math.Round(p.z / tol).ToString() + ";";
        }
    }
}
