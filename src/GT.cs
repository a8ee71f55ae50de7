/*
 * Reads survey points from fixed-column GT files or whitespace-separated PIH files into a
 * VectorDraw document, and writes drawing entities back out in the same two layouts. ModelRead
 * parses each line into a Point and groups points by ground ID. Consecutive points that share a
 * nonzero break line number become BreakLine polylines; points only reach the drawing after the
 * whole file has parsed. ModelWrite gathers existing survey points plus points, lines and sampled
 * polylines from the active layout, numbers them, and passes them to WriteFile. The file extension
 * alone chooses PIH or GT format in both directions.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

using VectorDraw.Generics;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;

namespace mm
{
    /// <summary>
    /// Import and export between survey text files and the drawing; the nested types exist only to
    /// carry parsed data between reading and drawing.
    /// </summary>
    static class GT
    {
        /// <summary>
        /// Returns false when the file cannot be read or any point line fails to parse, and then
        /// adds no entities. Each point is handled one line late, as prevpt, so that following '!'
        /// lines can still extend its code before it is stored in a ground or break line.
        /// </summary>
        public static bool ModelRead(MasterForm master, vdDocument doc, string from)
        {
            bool
                viewall = true;

            // Matches the extension case-insensitively; any other extension, including none, is
            // read as GT.
            bool
                pih = Path.GetExtension(from).Equals(".PIH", StringComparison.InvariantCultureIgnoreCase);

            StreamReader
                file = null;

            // A failed open leaves file null, so the first ReadLine below throws inside the outer
            // try and the method returns false.
            try
            {
                file = new StreamReader(from);
            }
            catch { } // do nothing, caught afterwards

            // grounds holds ground IDs and groundlist holds their Ground objects at the same
            // indexes. Both are always appended together, so FindIndex on grounds gives the
            // matching slot in groundlist.
            List<string> grounds;
            List<Ground> groundlist;

            try
            {
                doc.ActionScaleMode = VectorDraw.Professional.CommandActions.ActionGetTranfromSelection.ScaleModeFlag.letScaleUniform_Both;
                doc.EnableAutoGripOn = true;
                // Loads the template drawing from the application's startup folder before any
                // points are added.
                doc.TryOpen(Application.StartupPath + "\\New.vdcl");
                doc.InsUnits = vdDocument.InsUnitsEnum.Meters;

                Application.UseWaitCursor = true;

                // first line is descriptive to the rest of the file, but we need data from it!
                string
                    line = file.ReadLine();

                // The first line goes through the same parser as the others; on an empty file
                // ReadLine returns null, the parser throws and the method returns false.
                Point
                    point, prevpt = pih ? ReadPihPointFromLine(line) : ReadGtPointFromLine(line);

                // add the first ground
                grounds = new List<string>();
                grounds.Add(prevpt.GroundID);

                // add the first empty ground entry
                groundlist = new List<Ground>();
                groundlist.Add(new Ground());

                // use the ground ID from what will be the first point
                groundlist[0].ID = prevpt.GroundID;

                // create a new break line if the first point is a break line point
                BreakLine
                    bline = null;
                // A file that opens with a break line point needs its break line ready before the
                // loop, because the loop only appends successors to it.
                if (prevpt.BreakLineNumber != 0)
                {
                    bline = new BreakLine();
                    bline.Points.Add(prevpt);
                }

                while (!file.EndOfStream)
                {
                    // treat descriptive lines starting with '!' specialty
                    line = file.ReadLine();
                    // Lines starting with '!' are continuations: their text after the '!' is
                    // appended to the code of the point just read, not parsed as a point.
                    if (!line.StartsWith("!"))
                    {
                        try
                        {
                            // read a new point
                            point = pih ? ReadPihPointFromLine(line) : ReadGtPointFromLine(line);

                            // add a new ground if it doesn't exist
                            if (!grounds.Contains(point.GroundID))
                            {
                                // add a name of a ground to the list
                                grounds.Add(point.GroundID);

                                // create an empty list for points of a new ground named
                                Ground newground = new Ground();
                                newground.ID = point.GroundID;
                                groundlist.Add(newground);
                            }
                        }
                        catch
                        {
                            // One malformed point line abandons the whole import, and nothing
                            // collected so far is drawn.
                            return false;
                        }

                        // find the current ground object
                        int index = grounds.FindIndex(a => a == prevpt.GroundID);

                        // The decision is made for prevpt, now that its successor point is known;
                        // the break line is stored under prevpt's ground.
                        if (prevpt.BreakLineNumber == 0)
                        {
                            // end a break line
                            bline = null;

                            // write a usual line
                            groundlist[index].Points.Add(prevpt);
                        }
                        else
                        {
                            // bline is null when the point before prevpt was regular, so prevpt is
                            // the first point of a new break line.
                            if (bline == null)
                            {
                                // start a new break line anyway
                                bline = new BreakLine();
                                bline.Points.Add(prevpt);
                            }
                            // the current point continues the break line or starts the next one
                            {
                                if (prevpt.BreakLineNumber == point.BreakLineNumber)
                                {
                                    // continue a break line if it is the same
                                    bline.Points.Add(point);
                                }
                                else
                                {
                                    // A break line that never got a second point, e.g. a lone
                                    // line-7 point between line-3 and line-5 points, is kept as a
                                    // regular point instead of a polyline.
                                    if(bline.Points.Count == 1)
                                    {
                                        // write a usual line, if a break line is only one point long
                                        // and then start a new one
                                        groundlist[index].Points.Add(prevpt);
                                        bline = new BreakLine();
                                        bline.Points.Add(point);
                                    }
                                    else
                                    {
                                        // finish an old break line and start a different break line
                                        groundlist[index].BreakLines.Add(bline);
                                        // If point has break line number 0, it starts a break line
                                        // here too, but the next pass sees prevpt as regular, sets
                                        // bline to null and stores that point as a regular point.
                                        bline = new BreakLine();
                                        bline.Points.Add(point);
                                    }
                                }
                            }
                        }
                       
                        // continue to the next point
                        prevpt = point;
                    }
                    else
                    {
                        // process tail from the description lines
                        prevpt.Code += line.Substring(1);
                        // an open break line always ends with this point, which it holds as a copy
                        if (bline != null)
                            bline.Points[bline.Points.Count - 1] = prevpt;
                    }
                }

                // process a tail of the file
                int ind = grounds.FindIndex(a => a == prevpt.GroundID);
                // The last point has no successor, so it is stored here after the loop.
                if (prevpt.BreakLineNumber == 0)
                {
                    // write a regular point if point is not a part of a break line
                    groundlist[ind].Points.Add(prevpt);
                }
                else
                {
                    // This happens when the final point has a nonzero break line number but
                    // follows a regular point, so no break line was opened for it.
                    if(bline == null)
                    {
                        // write a regular point if a break line is for some reason non-existing
                        groundlist[ind].Points.Add(prevpt);
                    }
                    else
                    {
                        // finish the break line that the last point already belongs to (the
                        // loop added it); a single point is written as a regular point
                        if (bline.Points.Count > 1)
                        {
                            groundlist[ind].BreakLines.Add(bline);
                        }
                        else
                        {
                            groundlist[ind].Points.Add(prevpt);
                        }
                    }
                }
            }
            catch
            {
                return false;
            }
            finally
            {
                // Runs on success and on both early returns, so the reader is closed whenever it
                // was opened.
                if (file != null)
                    file.Close();
            }

            // convert points to drawing
            for (int gi = 0; gi < groundlist.Count; gi++)
            {
                // gi indexes grounds and groundlist in step, so each ground's entities go to the
                // layer named by its ID.
                string
                    gname = grounds[gi];

                vdLayer
                    ly = Utility.GroundLayerEnsure(doc, gname);

                // Each break line becomes one polyline whose vertices follow the file order of its
                // points.
                foreach (BreakLine bl in groundlist[gi].BreakLines)
                {
                    vdPolyline
                        pl = new vdPolyline(doc);

                    foreach (Point p in bl.Points)
                    {
                        // Drawing X is the east value and Y the north value, so N and E swap
                        // places compared with their order in the file.
                        gPoint
                            gp = new gPoint(p.E, p.N, p.Z);
                            
                        pl.VertexList.Add(gp);
                    }

                    vdXProperty
                        xprop = new vdXProperty();
                    // The property name records which format the data came from, so GT and PIH
                    // codes stay distinguishable on the entities.
                    xprop.Name = pih ? "MM_PIHCD" : "MM_GTCD";
                    // Only the first point's code is kept for the whole polyline; codes of later
                    // points are dropped.
                    xprop.PropValue = bl.Points[0].Code == null ? string.Empty : bl.Points[0].Code;
                    pl.XProperties.Add(xprop);

                    pl.Layer = ly;
                    doc.ActiveLayOut.Entities.Add(pl);
                    pl.Update();
                    pl.Invalidate();
                }

                // Regular points become drawing points that carry both their code and their point
                // number.
                foreach (Point p in groundlist[gi].Points)
                {
                    gPoint
                        gp = new gPoint(p.E, p.N, p.Z);

                    vdPoint
                        pt = new vdPoint(doc, gp);

                    vdXProperty
                        prop = new vdXProperty();
                    prop.Name = pih ? "MM_PIHCD" : "MM_GTCD";
                    prop.PropValue = p.Code == null ? string.Empty : p.Code;
                    pt.XProperties.Add(prop);

                    // A fresh property object is needed so the number does not overwrite the code
                    // property already attached.
                    prop = new vdXProperty();
                    prop.Name = pih ? "MM_PIHNR" : "MM_GTNR";
                    prop.PropValue = p.Number == null ? string.Empty : p.Number;
                    pt.XProperties.Add(prop);

                    pt.Layer = ly;
                    doc.ActiveLayOut.Entities.Add(pt);
                    pt.Update();
                    pt.Invalidate();
                }
            }

            // viewall is never set to false, so the view always zooms to the extents of the
            // imported data.
            if (viewall)
                doc.CommandAction.Zoom("E", null, null);

            return true;
        }



        /// <summary>
        /// Invariant format makes '.' the decimal separator for parsing, whatever the machine's
        /// culture.
        /// </summary>
        static NumberFormatInfo
            numformat = CultureInfo.InvariantCulture.NumberFormat;

        /// <summary>
        /// Points in file order; each becomes a polyline vertex.
        /// </summary>
        class BreakLine
        {
            public List<Point>
                Points = new List<Point>(); // order:from first to last

            public BreakLine()
            { }
        }

        /// <summary>
        /// One survey ground with its regular points and its break lines, both kept in file order.
        /// </summary>
        class Ground
        {
            public string
                ID;

            // regular points
            public List<Point>
                Points = new List<Point>(); // order: first to last + relation with break lines

            // points part of break lines
            public List<BreakLine>
                BreakLines = new List<BreakLine>(); // order: first to last in each break line
        }

        /// <summary>
        /// Being a struct, every list entry and variable holds its own copy, which is why a '!'
        /// continuation line must write prevpt back into the open break line.
        /// </summary>
        struct Point
        {
            public int
                BreakLineNumber;

            public string
                Code,
                Number,
                GroundID;

            public double
                N, E, Z;
        }



        /// <summary>
        /// Fixed columns: ground ID 0-7, break line number 8-15, code 16-23, point number 24-31,
        /// then N, E and Z in 14-character fields at 32, 46 and 60. A line shorter than 74
        /// characters makes Substring throw.
        /// </summary>
        static Point ReadGtPointFromLine(string line)
        {
            Point
                pt = new Point();

            pt.GroundID = line.Substring(0, 8).Trim();

            string
                lineno = line.Substring(8, 8).Trim();

            int
                subno;
            // A blank or non-numeric break line field yields 0, which marks a regular point rather
            // than an error.
            pt.BreakLineNumber = int.TryParse(lineno, out subno) ? subno : 0;

            pt.Code = line.Substring(16, 8).Trim();
            pt.Number = line.Substring(24, 8).Trim();

            pt.N = double.Parse(line.Substring(32, 14), numformat);
            pt.E = double.Parse(line.Substring(46, 14), numformat);
            pt.Z = double.Parse(line.Substring(60, 14), numformat);

            return pt;
        }

        /// <summary>
        /// Expects at least seven whitespace-separated tokens in the same field order as GT; a code
        /// containing spaces would shift every later field.
        /// </summary>
        static Point ReadPihPointFromLine(string line)
        {
            // An empty separator array splits on any whitespace, and empty entries from repeated
            // spaces are dropped.
            string[]
                temps = line.Split(new char[0], StringSplitOptions.RemoveEmptyEntries);

            Point
                pt = new Point();

            pt.GroundID = temps[0].Trim();
            // Unlike the GT reader, a non-numeric break line number throws here and fails the
            // whole import.
            pt.BreakLineNumber = int.Parse(temps[1].Trim());
            pt.Code = temps[2].Trim();
            pt.Number = temps[3].Trim();
            pt.N = double.Parse(temps[4], numformat);
            pt.E = double.Parse(temps[5], numformat);
            pt.Z = double.Parse(temps[6], numformat);

            return pt;
        }

        /// <summary>
        /// Entities come from master.Document, while doc is only passed on for converting drawing
        /// coordinates into survey points.
        /// </summary>
        public static bool ModelWrite(MasterForm master, vdDocument doc, string to)
        {
            vdEntities
                ents = master.Document.ActiveLayOut.Entities;

            int
                pCounter = 0,
                lnCounter = 0;

            List<PointData.Point>
                list = new List<PointData.Point>();

            PointData.Point[]
                oldpoints;

            // Existing survey points are kept in the output as regular points, each with line
            // number 0.
            if (SurveyCommands.ReadList(master, false, false, out oldpoints))
            {
                for (int i = 0; i < oldpoints.Length; i++)
                {
                    // set 0 for old points
                    oldpoints[i].LineNumber = 0.ToString();

                    // calculate point number on the fly
                    int
                        n;

                    // New numbers continue after the largest numeric existing number; e.g. old
                    // numbers "12", "A7" and "30" give pCounter 30, so the first new point is 31.
                    // Non-numeric numbers are ignored.
                    if (int.TryParse(oldpoints[i].Number, out n))
                        pCounter = Math.Max(pCounter, n);
                }
                list.AddRange(oldpoints);
            }

            int
                index = 0,
                entcount = ents.Count;

            foreach (vdFigure ent in ents)
            {
                // Progress is reported before the skip checks, so skipped entities still advance
                // it.
                master.Progress.Percent(Utility.Percent(index, entcount));
                index++;

                vdLayer
                    ly = ent.Layer;

                // Deleted entities and those on frozen layers are not exported.
                if (ent.Deleted || ly.Frozen)
                    continue;

                gPoints
                    pls = new gPoints();

                // determine what kind of object is it

                vdPoint
                    vdpt = ent as vdPoint;

                if (vdpt != null)
                    pls.Add(vdpt.InsertionPoint);
                else
                {
                    vdPolyline
                        vdpl = ent as vdPolyline;

                    if (vdpl != null)
                    {
                        const int NumberOfPoints = 40;
                        const double SpaceInBetween = 0.0;

                        // Polylines are sampled through the library with these fixed settings
                        // instead of using their stored vertices.
                        pls = vdpl.GetSamplePoints(NumberOfPoints, SpaceInBetween);
                    }
                    else
                    {
                        vdLine
                            vdln = ent as vdLine;

                        if (vdln != null)
                        {
                            pls.Add(vdln.StartPoint);
                            pls.Add(vdln.EndPoint);
                        }
                    }
                }

                // Entity types other than point, polyline and line produce no coordinates and are
                // skipped.
                if (pls.Count <= 0)
                    continue;

                string
                    code = ly.Name;

                // The layer name becomes the code; a single coordinate is written as a regular
                // point with line number 0.
                if (pls.Count <= 1)
                {
                    // point
                    PointData.Point
                        p = PointData.FromDrawingPoint(doc, pls[0]);

                    pCounter++;
                    p.Number = pCounter.ToString();
                    p.LineNumber = 0.ToString();
                    p.Code = code;

                    list.Add(p);
                }
                else
                {
                    // lines etc.
                    lnCounter++;
                    // Every point of one line or polyline shares the same line number, which rises
                    // by one per multi-point entity.
                    foreach (gPoint lpt in pls)
                    {
                        PointData.Point
                            p = PointData.FromDrawingPoint(doc, lpt);

                        pCounter++;
                        p.Number = pCounter.ToString();
                        p.LineNumber = lnCounter.ToString();
                        p.Code = code;

                        list.Add(p);
                    }
                }
            }

            // With nothing collected, false is returned without the file being created, because
            // the && skips WriteFile.
            return (list.Count > 0 && WriteFile(master, to, list.ToArray()));
        }

        /// <summary>
        /// Writes one line per point in the layout ModelRead expects, choosing PIH or GT from the
        /// extension; returns false if the file cannot be created or any write fails.
        /// </summary>
        private static bool WriteFile(MasterForm master, string filename, PointData.Point[] points)
        {
            bool
                pih = Path.GetExtension(filename).Equals(".PIH", StringComparison.InvariantCultureIgnoreCase);

            StreamWriter
                file = null;

            try
            {
                file = new StreamWriter(filename);
            }
            catch { }

            if (file == null)
                return false;

            try
            {
                NumberFormatInfo
                    numberformat = CultureInfo.InvariantCulture.NumberFormat;

                PointData.Point p;

                int
                    total = points.Length,
                    counter = 0;

                while (counter < total)
                {
                    master.Progress.Percent(Utility.Percent(counter, total));

                    p = points[counter];

                    p.Number = p.Number.PadLeft(8);
                    // Keeps the rightmost 8 characters, so "123456789" becomes "23456789" and "42"
                    // becomes six spaces plus "42".
                    p.Number = p.Number.Substring(p.Number.Length - 8, 8);

                    if(pih)
                    {
                        // controller works badly with spaces
                        p.Code = p.Code.Replace(" ", string.Empty);
                    }

                    if (Utility.StringEmpty(p.Code))
                        p.Code = "0";
                    // Unlike the number, the code keeps its leftmost 8 characters: "ABCDEFGHIJ"
                    // becomes "ABCDEFGH" and "AB" becomes six spaces plus "AB".
                    p.Code = p.Code.PadLeft(8).Substring(0, 8);

                    p.LineNumber = p.LineNumber.PadLeft(8);
                    p.LineNumber = p.LineNumber.Substring(p.LineNumber.Length - 8, 8);

                    // Three decimals right-aligned in 14 characters, e.g. 1234.5 becomes six
                    // spaces plus "1234.500".
                    string
                        n = p.N.ToString("F3", numberformat).PadLeft(14);
                    n = n.Substring(n.Length - 14, 14);

                    string
                        e = p.E.ToString("F3", numberformat).PadLeft(14);
                    e = e.Substring(n.Length - 14, 14);

                    string
                        z = p.Z.ToString("F3", numberformat).PadLeft(14);
                    z = z.Substring(n.Length - 14, 14);

                    if (!pih)
                    {
                        // The leading "       9" fills the 8-character ground field, so every
                        // exported point reads back as ground "9"; the whole line is 74
                        // characters, matching the reader's columns.
                        file.WriteLine("       9" + p.LineNumber + p.Code + p.Number + n + e + z);
                    }
                    else
                    {
                        // The same fields separated by single spaces, so the PIH reader's
                        // whitespace split yields exactly seven tokens.
                        file.WriteLine("       9 " + p.LineNumber + " " + p.Code + " " + p.Number + " " + n + " " + e + " " + z);
                    }

                    counter++;
                }
            }
            catch
            {
                // Any exception while formatting or writing stops the export and reports failure.
                return false;
            }

            file.Close();
            return true;
        }
    }
}
