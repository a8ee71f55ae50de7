/*
 * Imports a text survey file made of nested begin/end blocks into a VectorDraw document, as
 * polylines and points on layer "3". ModelRead scans for PointList and LineList headers and passes
 * the shared reader to ReadPoints or ReadLines, which consume lines up to the matching end so the
 * outer scan resumes after that block. ReadLines calls ReadPoints for each line's own point list,
 * while ReadPointFromLine and ReadLineFromLine split single comma-separated records. The parsed
 * Ground is then turned into entities, with codes and numbers kept as extended properties.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdPrimaries;
using System.Windows.Forms;
using System.IO;
#pragma warning disable 1591 , 618
namespace mm
{
  internal static class SBGGeo
  {
    /// <summary>
    /// One polyline record: header fields from ReadLineFromLine plus the vertices read from its
    /// nested point list.
    /// </summary>
    private class Line
    {
      public string Number, Code;
      public double mystery;
      public List<Point> Points = new List<Point>();
    }
    private class Attribute
    {
      public string Name;
      public string Value;
    }
    private class Ground
    {
      public List<Point> Points = new List<Point>();
      public List<Line> Lines = new List<Line>();
      public List<Attribute> Attributes = new List<Attribute>();
    }
    /// <summary>
    /// ModelRead maps E to x, N to y and Z to z when it builds entities from these values.
    /// </summary>
    private struct Point
    {
      public string Code;
      public string Number;
      public double N, E, Z;
      public string CRpoint; // Not used
      public string stdev; // Not used
    }
    /// <summary>
    /// Invariant culture, so numbers in the file parse with '.' as the decimal separator whatever
    /// the machine's locale.
    /// </summary>
    private static System.Globalization.NumberFormatInfo numformat = System.Globalization.CultureInfo.InvariantCulture.NumberFormat;

    private static int counter = 0;
    private static int totalcount = 1;

    /// <summary>
    /// Returns false when the read phase throws; parse errors inside a single section are swallowed
    /// by the inner catch instead.
    /// </summary>
    public static bool ModelRead(MasterForm master, vdDocument doc, string from)
    {
      counter = 0;
      bool createEntities = true;
      System.IO.StreamReader rdr = null;
      // If the file cannot be opened the reader stays null, so the first EndOfStream access below
      // throws and the outer catch returns false.
      try
      {
        rdr = new System.IO.StreamReader(from);
      }
      catch { }
      Ground ground = new Ground();
      try
      {
        doc.ActionScaleMode = VectorDraw.Professional.CommandActions.ActionGetTranfromSelection.ScaleModeFlag.NonUniform;
        doc.EnableAutoGripOn = true;
        // Loads the template document next to the executable before any entities are added.
        doc.TryOpen(Application.StartupPath + "\\New.vdcl");
        doc.InsUnits = vdDocument.InsUnitsEnum.Meters;
        Application.UseWaitCursor = true;

        NumberFormatInfo nfi = System.Globalization.CultureInfo.InvariantCulture.NumberFormat;
        while (!rdr.EndOfStream)
        {
          string line = rdr.ReadLine().Trim();
          // A failing section keeps the previous list and the scan continues from wherever the
          // reader stopped; a later section of the same kind replaces an earlier one.
          try
          {
            if (line.StartsWith("PointList", StringComparison.InvariantCultureIgnoreCase))
            {
              ground.Points = ReadPoints(ref rdr);
            }
            else if (line.StartsWith("LineList", StringComparison.InvariantCultureIgnoreCase))
            {
              ground.Lines = ReadLines(ref rdr);
            }

          }
          catch
          {
          }
        }
      }
      catch (Exception err)
      {
        return false;
      }
      finally
      {
        if (rdr != null) rdr.Close();
      }

      string layername = "3";
      var layer = Utility.GroundLayerEnsure(doc, layername);

      // Each parsed line becomes a polyline whose vertices follow the order of its point list.
      foreach (Line line in ground.Lines)
      {
        var po = new vdPolyline(doc);
        foreach (Point np in line.Points)
        {
          po.VertexList.Add(new gPoint(np.E, np.N, np.Z));
        }
        vdXProperty xprop= new vdXProperty();
        xprop.Name = "MM_SBGCD";
        // The line's code comes from its first point; a line with no points gets an empty code.
        xprop.PropValue = line.Points.Count == 0 || line.Points[0].Code==null ? "" : line.Points[0].Code;
        ((vdPrimary)po).XProperties.Add(xprop);

        po.Layer = layer;
        doc.ActiveLayOut.Entities.Add(po);
        po.Update();
        po.Invalidate();
      }
      // Every standalone point gets both its code and its number as extended properties, with null
      // stored as an empty string.
      foreach (Point np in ground.Points)
      {
        gPoint p = new gPoint(np.E, np.N, np.Z);
        vdPoint po = new vdPoint(doc, p);
        vdXProperty xprop = new vdXProperty();
        xprop.Name = "MM_SBGCD";
        xprop.PropValue = np.Code==null ? "" : np.Code;
        ((vdPrimary)po).XProperties.Add(xprop);
        xprop = new vdXProperty();
        xprop.Name = "MM_SBGNR";
        xprop.PropValue = np.Number == null ? "" : np.Number;
        ((vdPrimary)po).XProperties.Add(xprop);

        po.Layer = layer;
        doc.ActiveLayOut.Entities.Add(po);
        po.Update();
        po.Invalidate();
      }
      if (createEntities)
      {
        // Zooms to the extents so the imported data is in view.
        doc.CommandAction.Zoom("E", null, null);
      }
      return true;
    }

    /// <summary>
    /// Parses a record such as "12",100.5,200.25,3.1,"TREE" into Number 12, N 100.5, E 200.25, Z
    /// 3.1 and Code TREE, dropping the first and last character of quoted fields. Fewer than five
    /// fields yield a default Point with null strings and zero coordinates, which ModelRead still
    /// places at the origin.
    /// </summary>
    private static Point ReadPointFromLine(string line)
    {
      Point p = default(Point);
      string[] divlin = line.Split(',');
      int count = divlin.Length;
      if (count >= 5)
      {
        p.Number = divlin[0].Trim().Substring(1, divlin[0].Length - 2);
        p.N = Double.Parse(divlin[1], numformat);
        p.E = Double.Parse(divlin[2], numformat);
        p.Z = Double.Parse(divlin[3], numformat);
        string code = divlin[4].Trim();
        // A code of zero or one character becomes empty instead of being passed to Substring.
        p.Code = (code.Length > 1) ? code.Substring(1, code.Length - 2) : "";
        if (count == 6)
        {
          code = divlin[5].Trim();
          p.CRpoint = (code.Length > 1) ? code.Substring(1, code.Length - 2) : "";
        }
        if (count == 7)
        {
          code = divlin[6].Trim();
          p.stdev = (code.Length > 1) ? code.Substring(1, code.Length - 2) : "";
        }

      }
      return p;
    }
    /// <summary>
    /// Expects to start just after a PointList header, so its first line should be begin; otherwise
    /// depth stays zero and it returns after one line. Records count only at depth one, and it
    /// stops on the end that returns depth to zero. Example: begin (1), Point "1",... (added), end
    /// (0) returns one point and leaves the reader after the block.
    /// </summary>
    private static List<Point> ReadPoints(ref System.IO.StreamReader rdr)
    {
      List<Point> res = new List<Point>();
      int bracket = 0;
      while (!rdr.EndOfStream)
      {
        string line = rdr.ReadLine().Trim();
        if (bracket == 1 && line.StartsWith("Point", StringComparison.InvariantCultureIgnoreCase))
        {
          // Drops the five-character Point keyword before the record is split.
          res.Add(ReadPointFromLine(line.Substring(5).Trim()));
        }
        else if (line.StartsWith("begin", StringComparison.InvariantCultureIgnoreCase))
        {
          bracket += 1;
        }
        else if (line.StartsWith("end", StringComparison.InvariantCultureIgnoreCase))
        {
          bracket -= 1;
        }
        if (bracket == 0) break;
      }
      return res;
    }
    /// <summary>
    /// Takes the number from the first field, the numeric second field into mystery and the quoted
    /// code from the third; fewer than three fields leave them unset.
    /// </summary>
    private static Line ReadLineFromLine(string line)
    {
      Line l = new Line();
      string[] divlin = line.Split(',');
      int count = divlin.Length;
      if (count >= 3)
      {
        l.Number = divlin[0].Trim().Substring(1, divlin[0].Length - 2);
        l.mystery = Double.Parse(divlin[1], numformat);
        string code = divlin[2].Trim();
        l.Code = (code.Length > 1) ? code.Substring(1, code.Length - 2) : "";

      }
      return l;
    }
    /// <summary>
    /// Same depth counting as ReadPoints, but each Line header at depth one starts an inner scan
    /// with its own counter br.
    /// </summary>
    private static List<Line> ReadLines(ref System.IO.StreamReader rdr)
    {
      List<Line> res = new List<Line>();
      int bracket = 0;
      while (!rdr.EndOfStream)
      {
        string line = rdr.ReadLine().Trim();
        if (bracket == 1 && line.StartsWith("Line", StringComparison.InvariantCultureIgnoreCase))
        {
          Line l = ReadLineFromLine(line);
          int br = 0;
          while (!rdr.EndOfStream)
          {
            line = rdr.ReadLine().Trim();
            if (line.StartsWith("PointList", StringComparison.InvariantCultureIgnoreCase))
            {
              // ReadPoints consumes the nested list's own begin and end, so br only sees the
              // brackets of the Line block.
              l.Points = ReadPoints(ref rdr);
            }
            else if (line.StartsWith("begin", StringComparison.InvariantCultureIgnoreCase))
            {
              br += 1;
            }
            else if (line.StartsWith("end", StringComparison.InvariantCultureIgnoreCase))
            {
              br -= 1;
            }
            // The line is stored once its block closes; a block still open at end of file is not
            // added.
            if (br == 0)
            {
              res.Add(l);
              break;
            }
          }
        }
        else if (line.StartsWith("begin", StringComparison.InvariantCultureIgnoreCase))
        {
          bracket += 1;
        }
        else if (line.StartsWith("end", StringComparison.InvariantCultureIgnoreCase))
        {
          bracket -= 1;
        }
        if (bracket == 0) break;
      }
      return res;
    }
  }
}
