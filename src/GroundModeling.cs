/*
 * Geometry routines for ground surfaces built from VectorDraw points and triangles: tolerance
 * tests for points, edges and triangles, ear clipping of planar regions, Delaunay triangulation
 * into a vdPolyface, embedding breaklines, cutting two triangle sets against each other, cleanup,
 * boundary tracing and volume. Every tolerance test reads the static Epsilon, which Begin resets
 * from the document's units, so Begin should run before the other calls, and End must receive the
 * matrix Begin returned. Breakline triangulation runs Delaunay and then RegionEmbed2 for each
 * line; RegionEmbed2 tries LineTrianglesSort with RegionFlipScan edge flips and falls back to
 * RegionEmbed, which splits triangles with TriangleDivide. TrianglesClash wraps each triangle in
 * TriangleData, collects cuts with IntersectTriangleAndTriangle, splits both sets with
 * TriangleDivide and welds the result with TrianglesClean.
 */
using VectorDraw.Actions;
using VectorDraw.Generics;
using VectorDraw.Geometry;
using VectorDraw.Geometry.Offset;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.vdViews;

namespace mm
{
  using System;
  using System.Linq;
  using System.Collections.Generic;
  using System.Windows.Forms;

  /// <summary>
  /// Modelación del Terreno
  /// </summary>
  internal static class GroundModeling
  {
    /// <summary>Epsilon uds mm</summary>
    public static double Epsilon = 0.00001;

    /// <summary>
    /// Traslada las entidades y almacena la matriz de transformación para deshacer.
    /// </summary>
    /// <param name="entities">Entidades</param>
    /// <returns></returns>
    public static Matrix Begin(vdFigure[] entities)
    {
      // The first entity supplies the document and the starting box, so the array must hold at
      // least one figure; an empty array fails on this index.
      vdFigure entity = entities[0];
      // Resets the shared tolerance that every comparison in this class reads: 0.001 for
      // millimetre drawings, 0.000001 otherwise.
      Epsilon = Utility.UnitIsMM(entity.Document) ? 0.001 : 0.000001;

      // The box starts as the first entity's box and grows to enclose every entity; adding the
      // first one again does not change the union.
      Box box = entity.BoundingBox;
      foreach (vdFigure item in entities)
        box.AddBox(item.BoundingBox);

      // A pure translation that moves the box's minimum corner to (1,1,1). For example, a box
      // starting at (500000, 4000000, 120) gives offsets -499999, -3999999 and -119. Small
      // coordinates lose less precision in double arithmetic, which matters for absolute tolerance
      // tests.
      Matrix matrix = new Matrix();
      matrix.A03 = -box.Left + 1.0;
      matrix.A13 = -box.Bottom + 1.0;
      matrix.A23 = -box.ZMin + 1.0;
      // Each entity receives the same matrix, and the matrix is returned so End can reverse the
      // move.
      foreach (vdFigure item in entities)
        item.Transformby(matrix);

      return matrix;
    }

    /// <summary>
    /// Traslada las entidades en la matriz de transformación de retorno
    /// </summary>
    /// <param name="entities"> Entidades</param>
    /// <param name="matrix">Matriz de transformación</param>
    public static void End(vdFigure[] entities,Matrix matrix)
    {
      // Negates only the translation terms of the caller's matrix, in place. This reverses Begin
      // only because that matrix holds no rotation or scale. Calling End twice with the same
      // matrix moves the entities forward again.
      matrix.A03 = -matrix.A03;
      matrix.A13 = -matrix.A13;
      matrix.A23 = -matrix.A23;
      foreach (vdFigure item in entities)
      {
        // Each figure is moved back and then refreshed and redrawn.
        item.Transformby(matrix);
        item.Update();
        item.Invalidate();
      }
    }

    /// <summary>
    /// Evalua si los dos puntos son el mismo
    /// </summary>
    /// <param name="point1"></param>
    /// <param name="point2"></param>
    /// <returns></returns>
    public static bool SamePoint(gPoint point1, gPoint point2)
    {
      // A per-axis box test, not a Euclidean distance. Points that differ by Epsilon on each of
      // the three axes still match, which is a diagonal gap of about 1.73·Epsilon.
      return Math.Abs(point1.x - point2.x) <= Epsilon && Math.Abs(point1.y - point2.y) <= Epsilon
        && Math.Abs(point1.z - point2.z) <= Epsilon;
    }

    /// <summary>
    /// Evalua si los dos puntos son el mismo en planta
    /// </summary>
    /// <param name="point1"></param>
    /// <param name="point2"></param>
    /// <returns></returns>
    public static bool SamePoint2D(gPoint point1, gPoint point2)
    {
      // The same box test without z, so points stacked vertically count as one point in plan.
      return Math.Abs(point1.x - point2.x) <= Epsilon && Math.Abs(point1.y - point2.y) <= Epsilon;
    }

    /// <summary>
    /// Evalua si el primer triangulo es el mismo que el segundo
    /// </summary>
    /// <param name="triangle1"></param>
    /// <param name="triangle2"></param>
    /// <returns></returns>
    public static bool SameTriangle(gTriangle triangle1, gTriangle triangle2)
    {
      // Each vertex of the first triangle must match some vertex of the second, in any order. The
      // pairing is not checked one to one, so a triangle with two coincident vertices A,A,B also
      // matches A,B,C.
      if (SamePoint(triangle1.P1, triangle2.P1) || SamePoint(triangle1.P1, triangle2.P2) || SamePoint(triangle1.P1,
        triangle2.P3))
      {
        if (SamePoint(triangle1.P2, triangle2.P1) || SamePoint(triangle1.P2, triangle2.P2) || SamePoint(triangle1.P2,
          triangle2.P3))
        {
          if (SamePoint(triangle1.P3, triangle2.P1) || SamePoint(triangle1.P3, triangle2.P2) || SamePoint(triangle1.P3,
            triangle2.P3))
            return true;
        }
      }
      return false;
    }

    /// <summary>
    /// Evalua si las dos lineas son una misma
    /// </summary>
    /// <param name="a1"></param>
    /// <param name="b1"></param>
    /// <param name="a2"></param>
    /// <param name="b2"></param>
    /// <returns></returns>
    public static bool SameEdge(gPoint a1, gPoint b1, gPoint a2, gPoint b2)
    {
      // Direction is ignored: A–B matches both A–B and B–A.
      if (SamePoint(a1, a2) && SamePoint(b1, b2))
        return true;
      if (SamePoint(a1, b2) && SamePoint(b1, a2))
        return true;
      return false;
    }

    /// <summary>
    /// Evalua si una línea de triangulo es igual a una lkínea entregada
    /// </summary>
    /// <param name="triangle">Triangulo</param>
    /// <param name="point1"></param>
    /// <param name="point2"></param>
    /// <returns></returns>
    public static bool EdgeOnTriangle(gTriangle triangle, gPoint point1, gPoint point2)
    {
      // The three edges are tried in turn; the first match returns true.
      if (SameEdge(triangle.P1, triangle.P2, point1, point2))
        return true;
      if (SameEdge(triangle.P2, triangle.P3, point1, point2))
        return true;
      if (SameEdge(triangle.P3, triangle.P1, point1, point2))
        return true;
      return false;
    }

    /// <summary>
    /// Evalua si el punto pertenece a la recta definida por dos puntos
    /// </summary>
    /// <param name="point1"></param>
    /// <param name="point2"></param>
    /// <param name="point"></param>
    /// <returns></returns>
    public static bool PointOnLine(gPoint point1, gPoint point2, gPoint point)
    {
      // The point must first lie within Epsilon of the infinite line through the two points.
      if (Math.Abs(Globals.distPointFromLine(point, point1, point2, false)) > Epsilon)
        return false;
      // This bounds the point to the segment: the two end distances add up to the segment length
      // only between the ends. For ends (0,0,0) and (10,0,0) and point (12,0,0), 12 + 2 − 10 = 4,
      // which exceeds Epsilon.
      if (Math.Abs(point.Distance3D(point1) + point.Distance3D(point2) - point1.Distance3D(point2)) > Epsilon)
        return false;
      return true;
    }

    /// <summary>
    /// Evalua si el punto pertenece a la recta definida por dos puntos en planta
    /// </summary>
    /// <param name="point1"></param>
    /// <param name="point2"></param>
    /// <param name="point"></param>
    /// <returns></returns>
    public static bool PointOnLine2D(gPoint point1, gPoint point2, gPoint point)
    {
      // A segment whose ends match within Epsilon contains nothing, not even a point equal to
      // those ends.
      if (SamePoint(point1, point2))
        return false;
      // Endpoints are accepted here because the parametric test below excludes u = 0 and u = 1.
      if (SamePoint(point1, point))
        return true;
      if (SamePoint(point2, point))
        return true;

      // dMaxDist and dMinDist hold the segment's x and y deltas, and dQ holds its squared plan
      // length. When the ends differ only in z, dQ is 0, dU becomes infinite or NaN, both range
      // comparisons fail and the result is false.
      double dMaxDist = point2.x - point1.x;
      double dMinDist = point2.y - point1.y;
      double dQ = dMaxDist * dMaxDist + dMinDist * dMinDist;
      // dU projects the point onto the segment, with 0 at point1 and 1 at point2. For segment
      // (0,0)–(4,0) and point (1,3), dU = 4 / 16 = 0.25.
      double dU = ((point.x - point1.x) * dMaxDist + (point.y - point1.y) * dMinDist) / dQ;

      if (dU > 0.0 && dU < 1.0)
      {
        // This is the offset from the projected foot to the point. In the example the foot is
        // (1,0) and the offset is (0,−3), squared 9. Comparing with Epsilon squared avoids a
        // square root.
        double dRx = point1.x + dU * dMaxDist - point.x;
        double dRy = point1.y + dU * dMinDist - point.y;

        return dRx * dRx + dRy * dRy < Epsilon * Epsilon;
      }

      // Points that project outside the open interval are rejected, apart from the endpoints
      // already accepted above.
      return false;
    }

    /// <summary>
    /// Evalua si el punto pertenece al triángulo
    /// </summary>
    /// <param name="triangle">Triangulo</param>
    /// <param name="normal">Normal al triángulo</param>
    /// <param name="point">punto</param>
    /// <param name="strict">Si es estrictamente interior al triángulo</param>
    /// <returns></returns>
    public static bool PointOnTriangle(gTriangle triangle, Vector normal, gPoint point, bool strict=true)
    {
      // With strict the threshold is 0, otherwise it is Epsilon. A point passes an edge only when
      // its signed value is at least the threshold.
      double offset = strict ? 0.0 : Epsilon;
      // (a,b,c) is edge P1→P2, and (x,y,z) is normal × edge, an in-plane vector perpendicular to
      // that edge that points inward for vertices ordered counter-clockwise about the normal.
      double a = triangle.P2.x - triangle.P1.x;
      double b = triangle.P2.y - triangle.P1.y;
      double c = triangle.P2.z - triangle.P1.z;
      double x = normal.y * c - normal.z * b;
      double y = normal.z * a - normal.x * c;
      double z = normal.x * b - normal.y * a;
      // w becomes the dot product of that perpendicular with (point − P1), so its sign gives the
      // side of the edge. For triangle (0,0),(1,0),(0,1), normal (0,0,1) and point (0.2,0.2), the
      // perpendicular is (0,1,0) and w = 0.2.
      double w = x * triangle.P1.x + y * triangle.P1.y + z * triangle.P1.z;
      w = x * point.x + y * point.y + z * point.z - w;
      if (w < offset) return false;

      // The same side test for edge P2→P3; the point must pass all three edges, and any failure
      // returns at once.
      a = triangle.P3.x - triangle.P2.x;
      b = triangle.P3.y - triangle.P2.y;
      c = triangle.P3.z - triangle.P2.z;
      x = normal.y * c - normal.z * b;
      y = normal.z * a - normal.x * c;
      z = normal.x * b - normal.y * a;
      w = x * triangle.P2.x + y * triangle.P2.y + z * triangle.P2.z;
      w = x * point.x + y * point.y + z * point.z - w;
      if (w < offset) return false;

      // The same side test for edge P3→P1.
      a = triangle.P1.x - triangle.P3.x;
      b = triangle.P1.y - triangle.P3.y;
      c = triangle.P1.z - triangle.P3.z;
      x = normal.y * c - normal.z * b;
      y = normal.z * a - normal.x * c;
      z = normal.x * b - normal.y * a;
      w = x * triangle.P3.x + y * triangle.P3.y + z * triangle.P3.z;
      w = x * point.x + y * point.y + z * point.z - w;
      if (w < offset) return false;

      // Only the sides are tested, not the distance from the plane, so any point in the prism over
      // the triangle passes.
      return true;
    }

    /// <summary>
    /// Evalua si el punto pertenece al triángulo sobre el plano
    /// </summary>
    /// <param name="triangle">Triangulo</param>
    /// <param name="point">punto</param>
    public static bool PointOnTriangle2D(gTriangle triangle, gPoint point)
    {
      
      // https://stackoverflow.com/questions/2049582/how-to-determine-if-a-point-is-in-a-2d-triangle/2049593#2049593
      //https://www.gamedev.net/articles/programming/graphics/barycentric-coordinates-r3528/

      bool b1 = (point.x - triangle.P2.x) * (triangle.P1.y - triangle.P2.y) - (triangle.P1.x - triangle.P2.x) * (point.y - triangle.P2.y) < 0.0;
      // Each flag is the sign of a 2D cross product giving the side of one edge. For triangle
      // (0,0),(4,0),(0,4) and point (1,1) the values are 4, 8 and 4, so all three flags are false.
      bool b2 = (point.x - triangle.P3.x) * (triangle.P2.y - triangle.P3.y) - (triangle.P2.x - triangle.P3.x) * (point.y - triangle.P3.y) < 0.0;
      bool b3 = (point.x - triangle.P1.x) * (triangle.P3.y - triangle.P1.y) - (triangle.P3.x - triangle.P1.x) * (point.y - triangle.P1.y) < 0.0;

      // The point is inside when all signs agree, so either winding works. A value of exactly 0
      // counts with the non-negative side, so a point on an edge passes for one winding and fails
      // for the other.
      return ((b1 == b2) && (b2 == b3));
    }

    /// <summary>
    /// Evalua si una región es plana
    /// </summary>
    /// <param name="region">Región</param>
    /// <returns></returns>
    public static bool RegionIsPlanar(gPoints region)
    {
      // The points are tested for flatness within Epsilon, relative to the normal of the plane the
      // region itself reports.
      return region.Is2D(Epsilon, region.GetPlane().Zdir);
    }

    /// <summary>
    /// Evalua si una región regular se corta a sus contornos
    /// </summary>
    /// <param name="region">Región</param>
    /// <returns></returns>
    public static bool RegionIsSelfIntersecting(gPoints region)
    {
      // count is the number of segments i→i+1. The loops visit each unordered pair of segments
      // once, so the closing segment is included only when the last point repeats the first.
      int count = region.Count - 1;
      // One point object is reused by every intersection call, which writes its result into it.
      gPoint intersectPoint = new gPoint();
      for (int i = 0; i < count; i++)
      {
        for (int j = i + 1; j < count; j++)
        {
          // Seg1 Sg2
          gPoint ptA1 = region[i];
          gPoint ptA2 = region[i + 1];
          // Seg1 Sg2
          gPoint ptB1 = region[j];
          gPoint ptB2 = region[j + 1];

          // A segment that repeats another, in either direction, is skipped rather than counted as
          // a crossing.
          if (SameEdge(ptA1, ptA2, ptB1, ptB2))
            continue;

          // The reported point is checked again against both segments, and crossings at any
          // endpoint are excluded, so neighbouring segments that share a vertex never count.
          int RC = Globals.IntersectionLL2D(ptA1, ptA2, ptB1, ptB2, intersectPoint);
          if (RC == 1)
          {
            // both line segments intercept on their interiors
            bool b1 = PointOnLine2D(ptA1, ptA2, intersectPoint);
            bool b2 = PointOnLine2D(ptB1, ptB2, intersectPoint);
            if (b1 && b2 && !SamePoint2D(intersectPoint, ptA1) &&
            !SamePoint2D(intersectPoint, ptA2) && !SamePoint2D(intersectPoint, ptB1) &&
            !SamePoint2D(intersectPoint, ptB2))
              return true;
          }
        }
      }
      return false;
    }

    /// <summary>
    /// Calcula la región offset
    /// </summary>
    /// <param name="region">Región</param>
    /// <param name="offset">Offset</param>
    /// <param name="elevation">Elevación</param>
    /// <returns></returns>
    public static gPoints RegionOffset(gPoints region, double offset, double elevation)
    {
      // With a zero offset the offset library is skipped and a clone of the region goes on to the
      // elevation step.
      gPoints region2 = new gPoints();
      if (offset == 0.0)
      {
        // Mantener la región original -------------------------------------------
        region2 = region.Clone() as gPoints;
      }
      else
      {
        // Offset de la región ---------------------------------------------------
        vdArray<Vertexes> offsets1 = OffsetStatic.Offset(new Vertexes(region), offset);
        // A second offset is computed from the same input. The method returns null unless both
        // give exactly one loop with the same point count and matching points.
        vdArray<Vertexes> offsets2 = OffsetStatic.Offset(new Vertexes(region), offset);
        // No hay una zona offset => return --------------------------------------
        if (offsets1 == null || offsets1.Count != 1)
          return null;
        // Crear la región a partir de la zona offset
        foreach (Vertex item in offsets1[0])
          region2.Add(item.VertexPoint);
        // No hay una segunda zona offset o no cuenta con el mismo número de puntos que la primera
        if (offsets2 == null || offsets2.Count != 1 || offsets2[0].Count != region2.Count)
          return null;
        // Comprobar que las zonas offsets coinciden
        for (int i = 0; i < region2.Count; i++)
        {
          // Points are compared with the 3D Epsilon box.
          if (!SamePoint(region2[i], offsets2[0][i]))
            return null;
        }
      }
      // Elevar la región -----------------------------------------------------
      if (elevation != 0.0)
      {
        // Every point's z rises by the same amount; for example, elevation 2.5 turns z = 10 into
        // 12.5. Any null return above skips this step.
        foreach (gPoint item in region2)
          item.z = item.z + elevation;
      }
      return region2;
    }

    /// <summary>
    /// Triangula la región
    /// </summary>
    /// <param name="region">gPoints</param>
    /// <returns></returns>
    public static gTriangles RegionTriangulation(gPoints region)
    {
      // Works on a clone, so removing and reordering points leaves the caller's region alone.
      gPoints pointMet = region.Clone() as gPoints;
      // no use el punto duplicado de inicio/fin
      if (pointMet.IsClosed())
        pointMet.RemoveLast();

      // CW order required: the ear and inside tests below are the clockwise form
      if (pointMet.Area() > 0)
        pointMet.Reverse();

      // nVert counts the remaining vertices and nV is the attempt budget. The budget resets to
      // twice the count after each cut, so a pass that finds no ear returns null instead of
      // looping.
      int nVert = pointMet.Count;
      int nV = 2 * nVert;  // error check to avoid endless loop
      // v starts at the last index, so the first step makes u the last vertex, v the first and w
      // the second.
      int v = nVert - 1;   // vertices
      gTriangles trianglesres = new gTriangles();

      while (nVert > 2)
      {
        // error check to avoid endless loop
        nV = nV - 1;
        if (nV < 0) return null;

        // three consecutive vectices in current polygon, <u,v,w>
        int u = v;
        // Indices wrap modulo nVert, so the list is treated as a ring.
        v = (u + 1) % nVert; // current vertex
        int w = (v + 1) % nVert; // next vertex

        gPoint ptU = pointMet[u];
        gPoint ptV = pointMet[v];
        gPoint ptW = pointMet[w];

        // Only plan x and y are used; the triangles keep each vertex's z. The convex test needs
        // the cross product of U→V and U→W below Epsilon. For example, U(0,0), V(0,1), W(1,1)
        // gives 0·1 − 1·1 = −1, a clockwise turn and an ear candidate.
        double Ux = pointMet[u].x;
        double Uy = pointMet[u].y;
        double Vx = pointMet[v].x;
        double Vy = pointMet[v].y;
        double Wx = pointMet[w].x;
        double Wy = pointMet[w].y;

        // Evalua si es un vértice convexo
        bool bOk = (Vx - Ux) * (Wy - Uy) - (Vy - Uy) * (Wx - Ux) < Epsilon;

        // No existe ningún otro punto en el interior del triángulo
        if (bOk)
        {
          // Every other remaining vertex is tested, and one vertex inside or on the candidate
          // triangle rejects it.
          for (int i = 0; i < nVert; i++)
          {
            // skip vertices of <u,v,w>
            if ((i != u) && (i != v) && (i != w))
            {
              gPoint pointP = pointMet[i];

              // no point of remaining polygon may lie inside <u,v,w>
              bOk = (Wx - Vx) * (pointP.y - Vy) - (Wy - Vy) * (pointP.x - Vx) > Epsilon ||
                    (Vx - Ux) * (pointP.y - Uy) - (Vy - Uy) * (pointP.x - Ux) > Epsilon ||
                    (Ux - Wx) * (pointP.y - Wy) - (Uy - Wy) * (pointP.x - Wx) > Epsilon;

              // A vertex is clear only when it lies beyond Epsilon on the outer side of at least
              // one edge, so a vertex lying exactly on an edge also blocks the ear.
              if (!bOk)
                break;

            }
          }
        }

        // u, v, w roof one triangle
        if (bOk)
        {
          // The ear is stored in U, V, W order, which is clockwise in plan.
          trianglesres.Add(new gTriangle(ptU, ptV, ptW));

          // remove the current vertex v from remaining polygon
          pointMet.RemoveAt(v);
          (v)--;
          // After v is removed, index v−1 is the previous vertex, so the next step tests the
          // corner around the cut again. Removing index 0 leaves −1, which is clamped to 0.
          if (v < 0) v = 0;

          // New Number of vertices 
          nVert = nVert - 1;
          nV = 2 * nVert;
        }
      }

      // A simple polygon with n vertices yields n − 2 triangles; for example, a closed square of
      // five points becomes four vertices and two triangles.
      return trianglesres;
    }

    /// <summary>
    /// Inserta una región en un conjunto de triángulos
    /// </summary>
    /// <param name="triangles">Triangulación</param>
    /// <param name="region">Región</param>
    /// <param name="crop">Define si se recorta los triangulos a la región</param>
    /// <param name="master">Barra de progreso</param>
    public static void RegionEmbed(gTriangles triangles, gPoints region, bool crop, MasterForm master)
    {
      // The progress total covers the first two loops: one tick per triangle and one per region
      // segment.
      int marquee = triangles.Count + region.Count;
      int marqueecnt = 0;
      // Estructura usada
      List<TriangleData> trianglesdata = new List<TriangleData>();
      // edges collects the parts of region segments clipped to each triangle. subtriangles records
      // every piece produced by splitting and is used later to lift z onto the region.
      List<Edge> edges = new List<Edge>();
      List<gTriangle> subtriangles = new List<gTriangle>();
      gTriangles newtriangles = new gTriangles();

      // Creación de la estructura
      foreach (var item in triangles)
      {
        if (master != null)
          master.Progress.Percent(Utility.Percent(marqueecnt++, marquee));

        // acelerador
        TriangleData tri = new TriangleData();

        // troceo
        tri.subtriangles = new List<gTriangle>(1);
        // Each TriangleData starts with the original triangle as its only piece. The edge loop
        // below reads index 0 as the original, which holds because no split has happened yet.
        tri.subtriangles.Add(item);

        // normal
        Vector.CalculateNormal3P(item.P1, item.P2, item.P3, out tri.normal);

        // acelerador
        tri.min = new gPoint(Math.Min(item.P1.x, Math.Min(item.P2.x, item.P3.x)), Math.Min(item.P1.y, Math.Min(item.P2.y, item.P3.y)));
        // This is a plan bounding box with z left at its default, used to skip triangles that
        // cannot touch a segment.
        tri.max = new gPoint(Math.Max(item.P1.x, Math.Max(item.P2.x, item.P3.x)), Math.Max(item.P1.y, Math.Max(item.P2.y, item.P3.y)));

        // Añadir a la estructura
        trianglesdata.Add(tri);
      }

      // Creación de las líneas con remate en los vértices convexos
      int marqueecount = region.Count - 1;
      // Each region segment i→i+1 is clipped against every triangle whose plan box overlaps its
      // own.
      for (int i = 0; i < marqueecount; i++)
      {
        if (master != null)
          master.Progress.Percent(Utility.Percent(marqueecnt++, marquee));

        gPoint point1 = region[i];
        gPoint point2 = region[i + 1];

        // acelerador
        gPoint min = new gPoint(Math.Min(point1.x, point2.x), Math.Min(point1.y, point2.y));
        gPoint max = new gPoint(Math.Max(point1.x, point2.x), Math.Max(point1.y, point2.y));

        // The comparisons use <= and >=, so a triangle whose box only touches the segment's box is
        // skipped.
        foreach (TriangleData item in trianglesdata)
        {
          // acelerador
          if (item.max.x <= min.x || item.min.x >= max.x || item.max.y <= min.y || item.min.y >= max.y)
            continue;

          // Recuperamos el triangulo original
          gTriangle item2 = item.subtriangles[0];

          // define puntos de intersección
          gPoints intersections = new gPoints();
          // Each crossing with a triangle edge takes its z from that edge through getLineZatXY, so
          // the clipped piece starts on the existing surface.
          gPoint point = new gPoint();
          if (Globals.IntersectionLL2D(point1, point2, item2.P1, item2.P2, point) == 1)
          {
            if (PointOnLine2D(point1, point2, point) && PointOnLine2D(item2.P1, item2.P2, point))
            {
              Globals.getLineZatXY(item2.P1, item2.P2, point);
              // A new gPoint is stored because point is reused by the next intersection call.
              // AddUnique drops crossings within Epsilon of ones already found, such as a crossing
              // at a shared vertex.
              intersections.AddUnique(new gPoint(point), Epsilon);
            }
          }
          if (Globals.IntersectionLL2D(point1, point2, item2.P2, item2.P3, point) == 1)
          {
            if (PointOnLine2D(point1, point2, point) && PointOnLine2D(item2.P2, item2.P3, point))
            {
              Globals.getLineZatXY(item2.P2, item2.P3, point);
              intersections.AddUnique(new gPoint(point), Epsilon);
            }
          }
          if (Globals.IntersectionLL2D(point1, point2, item2.P3, item2.P1, point) == 1)
          {
            if (PointOnLine2D(point1, point2, point) && PointOnLine2D(item2.P3, item2.P1, point))
            {
              Globals.getLineZatXY(item2.P3, item2.P1, point);
              intersections.AddUnique(new gPoint(point), Epsilon);
            }
          }
          // Segment ends that fall on a triangle vertex in plan are added with the region's own z.
          if (SamePoint2D(point1, item2.P1) || SamePoint2D(point1, item2.P2) || SamePoint2D(point1, item2.P3))
            intersections.AddUnique(new gPoint(point1), Epsilon);
          if (SamePoint2D(point2, item2.P1) || SamePoint2D(point2, item2.P2) || SamePoint2D(point2, item2.P3))
            intersections.AddUnique(new gPoint(point2), Epsilon);
          // Segment ends inside the triangle in plan take z from GetInterpolationPoint on that
          // triangle.
          if (PointOnTriangle2D(item2, point1))
          {
            gPoint intersection = new gPoint(point1);
            item2.GetInterpolationPoint(intersection);
            intersections.AddUnique(new gPoint(intersection), Epsilon);
          }
          if (PointOnTriangle2D(item2, point2))
          {
            gPoint intersection = new gPoint(point2);
            item2.GetInterpolationPoint(intersection);
            intersections.AddUnique(new gPoint(intersection), Epsilon);
          }
          // Si solo es un punto falso se omite
          if (intersections.Count == 2)
          {
            // Only a clipped piece with exactly two distinct points becomes an edge. One point
            // means the segment just touches the triangle, and three or more points are also
            // dropped.
            Edge edge = default(Edge);
            edge.point1 = intersections[0];
            edge.point2 = intersections[1];
            edges.Add(edge);
          }
        }
      }

      // Crea los triangulos
      marqueecount = edges.Count + region.Count + triangles.Count;
      // Progress restarts for the split stage, with a total covering edges, region points and
      // triangles.
      marqueecnt = 0;
      // Each clipped edge splits the pieces of every triangle whose box overlaps it, not only the
      // triangle it came from.
      foreach (Edge edge in edges)
      {
        if (master != null)
          master.Progress.Percent(Utility.Percent(marqueecnt++, marqueecount));

        // acelerador
        gPoint min = new gPoint(Math.Min(edge.point1.x, edge.point2.x), Math.Min(edge.point1.y, edge.point2.y));
        gPoint max = new gPoint(Math.Max(edge.point1.x, edge.point2.x), Math.Max(edge.point1.y, edge.point2.y));

        foreach (TriangleData td in trianglesdata)
        {
          // acelerador
          if (td.max.x <= min.x || td.min.x >= max.x || td.max.y <= min.y || td.min.y >= max.y)
            continue;

          // TriangleData is a struct, but subtriangles is a list reference, so edits through this
          // variable land in the stored data.
          List<gTriangle> subtrianglestemp = td.subtriangles;
          for (int j = 0; j < subtrianglestemp.Count; j++)
          {
            List<gTriangle> newtrianglestemp = TriangleDivide(subtrianglestemp[j], td.normal, edge.point1, edge.point2);
            if (newtrianglestemp != null)
            {
              // On a split the piece is removed, j steps back and the new pieces are appended at
              // the end. Later iterations test those pieces against the same edge again, and
              // TriangleDivide returns null for pieces the edge does not cross.
              subtrianglestemp.RemoveAt(j);
              j--;
              subtrianglestemp.AddRange(newtrianglestemp);
              subtriangles.AddRange(newtrianglestemp);
            }
          }
        }
      }

      // Dibujar a la altura de la región
      if (!crop)
      {
        // The crop flag only decides whether this z lift runs; no triangle is removed on either
        // setting. Only pieces made by splitting are adjusted, so untouched triangles keep their
        // z.
        for (int i = 0; i < region.Count - 1; i++)
        {
          if (master != null)
            master.Progress.Percent(Utility.Percent(marqueecnt++, marqueecount));

          gPoint point1 = region[i];
          gPoint point2 = region[i + 1];

          foreach (gTriangle item in subtriangles)
          {
            // An exact endpoint match copies that endpoint's z; other vertices on the segment get
            // z through getLineZatXY along the segment. Each vertex is handled separately.
            if (SamePoint2D(point1, item.P1))
              item.P1.z = point1.z;
            else if (SamePoint2D(point2, item.P1))
              item.P1.z = point2.z;
            else if (PointOnLine2D(point1, point2, item.P1))
              Globals.getLineZatXY(point1, point2, item.P1);

            if (SamePoint2D(point1, item.P2))
              item.P2.z = point1.z;
            else if (SamePoint2D(point2, item.P2))
              item.P2.z = point2.z;
            else if (PointOnLine2D(point1, point2, item.P2))
              Globals.getLineZatXY(point1, point2, item.P2);

            if (SamePoint2D(point1, item.P3))
              item.P3.z = point1.z;
            else if (SamePoint2D(point2, item.P3))
              item.P3.z = point2.z;
            else if (PointOnLine2D(point1, point2, item.P3))
              Globals.getLineZatXY(point1, point2, item.P3);
          }
        }
      }

      // Pasar la estructura a la entidad
      foreach (TriangleData item in trianglesdata)
      {
        // The final list is built from all pieces in the original triangle order and then replaces
        // the caller's collection in place.
        if (master != null)
          master.Progress.Percent(Utility.Percent(marqueecnt++, marqueecount));

        foreach (gTriangle item2 in item.subtriangles)
          newtriangles.Add(item2);
      }
      triangles.RemoveAll();
      triangles.AddRange(newtriangles);
    }

    /// <summary>
    /// Embeds a region inside a set of triangles
    /// </summary>
    /// <param name="triangles">Set of triangles</param>
    /// <param name="region">Region</param>
    /// <param name="master">Progress Bar</param>
    public static void RegionEmbed2(gTriangles triangles, gPoints region, bool crop, MasterForm master)
    {
      // Each region segment is embedded on its own, and each pass may change the triangles before
      // the next segment.
      for (int i = 0; i < region.Count - 1; i++)
      {
        gTriangles linetriangles = new gTriangles();
        gTriangles otherlinetriangles = new gTriangles();
        gPoints line = new gPoints();
        line.Add(region[i]);
        line.Add(region[i + 1]);
        // Argument order matters. The third parameter receives the ordered chain of triangles the
        // segment crosses, stored here in otherlinetriangles, and the fourth receives all other
        // triangles, stored here in linetriangles.
        bool hasline = LineTrianglesSort(triangles, line, otherlinetriangles, linetriangles);  // Sort triangles according to their sequence

        if (hasline)
        {
          // The flip scan is tried from the start end first and from the other end if that fails.
          // Each attempt gets a fresh clone of the chain and a budget of 10 calls.
          bool top = true;
          int recurs = 0;
          int maxrecurs = 10;
          gTriangles newlinetriangles = RegionFlipScan((gTriangles)otherlinetriangles.Clone(), line, line, top, true, master,
            ref recurs, maxrecurs);
          if (newlinetriangles == null)
          {
            recurs = 0;
            top = false;
            newlinetriangles = RegionFlipScan((gTriangles)otherlinetriangles.Clone(), line, line, top, true, master,
              ref recurs, maxrecurs);
          }


          // The flipped chain is accepted only when it keeps the triangle count. triangles then
          // becomes the untouched triangles plus the flipped chain; otherwise the splitting method
          // handles this segment.
          if (newlinetriangles != null && otherlinetriangles.Count == newlinetriangles.Count)
          {
            linetriangles.AddRange(newlinetriangles);
            triangles.RemoveAll();
            triangles.AddRange(linetriangles);
          }
          else
          {
            RegionEmbed(triangles, line, crop, master);
          }
        }
        else
        {
          // Also used when no connected chain was found from the start vertex to the end vertex.
          RegionEmbed(triangles, line, crop, master);
        }
      }
    }

    /// <summary>
    /// Removes triangles that are not on a given line from a collection and returns triangles that
    /// aare on th eline, with suxcessive order in the line
    /// </summary>
    /// <param name="triangles">inputed triangle collection</param>
    /// <param name="line">given line which triangles are part of</param>
    /// <param name="linetrianglessorted">collection of sorted triangles</param>
    /// <param name="otherlinetriangles">collection of triangles that are not part of the line</param>
    /// <returns>true if the operation was sucessfull</returns>
    private static bool LineTrianglesSort(gTriangles triangles, gPoints line, gTriangles linetrianglessorted,
      gTriangles otherlinetriangles)
    {
      gTriangles itriangles = new gTriangles();
      gTriangle starttriangle = null;
      gTriangle endtriangle = null;

      foreach (gTriangle tri in triangles)
      {
        gPoints thepoints = new gPoints();
        // Candidates are triangles the segment meets in at least two points. The first with a
        // vertex at the segment's start becomes the start triangle, and the first with a vertex at
        // its end becomes the end triangle.
        if (tri.IntersectWith(line, ref thepoints) && thepoints.Count > 1)
        {
          if (starttriangle == null)
          {
            // Matching is 3D, so the vertex z must agree with the segment end within Epsilon.
            if (SamePoint(tri.P1, line[0]) || SamePoint(tri.P2, line[0]) || SamePoint(tri.P3, line[0]))
            {
              starttriangle = tri;
              continue;
            }
          }
          // A triangle that holds both ends is taken as the start only, because continue skips the
          // end check.
          if (endtriangle == null)
          {
            if (SamePoint(tri.P1, line[1]) || SamePoint(tri.P2, line[1]) || SamePoint(tri.P3, line[1]))
            {
              endtriangle = tri;
              continue;
            }
          }

          itriangles.AddItem(tri);
        }
        else
        {
          otherlinetriangles.AddItem(tri);
        }
      }

      bool rc = false;
      if (starttriangle != null && endtriangle != null)
      {
        linetrianglessorted.AddItem(starttriangle);
        // Greedy walk: among remaining candidates that share an edge with the last chosen
        // triangle, the one with an intersection point nearest the segment start in plan is
        // picked. For example, with squared distances 9 and 4, the triangle at 4 wins.
        int count = itriangles.Count;
        while (count > 0)
        {
          bool foundtriangle = false;
          int foundindex = -1;
          // Reset on every step to the squared plan length of the segment, so only points closer
          // than the far end count.
          double dist = Math.Pow(line[0].x - line[1].x, 2) + Math.Pow(line[0].y - line[1].y, 2);  // length of line
          gTriangle actualtriangle = linetrianglessorted[linetrianglessorted.Count - 1];
          for (int ii = 0; ii < count; ii++)
          {
            gTriangle tri = itriangles[ii];
            if (TrianglesHasSameEdge(actualtriangle, tri))
            {
              gPoints thepoints = new gPoints();
              tri.IntersectWith(line, ref thepoints);
              foreach (gPoint pt in thepoints)
              {
                double d = Math.Pow(line[0].x - pt.x, 2) + Math.Pow(line[0].y - pt.y, 2);
                if (d < dist)
                {
                  dist = d;
                  foundindex = ii;
                }
              }

              foundtriangle = true;
            }
          }
          // The walk stops when no neighbour qualifies. Success needs every candidate used and the
          // last one sharing an edge with the end triangle.
          if (foundtriangle && foundindex > -1)
          {
            linetrianglessorted.AddItem(itriangles[foundindex]);
            itriangles.RemoveAt(foundindex);
            count = itriangles.Count;
          }
          else
            break;
        }
        if (count == 0 && TrianglesHasSameEdge(linetrianglessorted[linetrianglessorted.Count - 1],
          endtriangle))
        {
          linetrianglessorted.AddItem(endtriangle);
          rc = true;
        }
      }
      return rc;
    }

    private static bool TrianglesHasSameEdge(gTriangle tri1, gTriangle tri2)
    {
      // Counts matches across all nine vertex pairs using Globals.AreEqualPoint, not Epsilon.
      // Exactly two matches means a shared edge; one match (a shared corner) or three (the same
      // triangle) give false.
      int count = 0;
      if (Globals.AreEqualPoint(tri1.P1, tri2.P1))
        count++;
      if (Globals.AreEqualPoint(tri1.P1, tri2.P2))
        count++;
      if (Globals.AreEqualPoint(tri1.P1, tri2.P3))
        count++;
      if (Globals.AreEqualPoint(tri1.P2, tri2.P1))
        count++;
      if (Globals.AreEqualPoint(tri1.P2, tri2.P2))
        count++;
      if (Globals.AreEqualPoint(tri1.P2, tri2.P3))
        count++;
      if (Globals.AreEqualPoint(tri1.P3, tri2.P1))
        count++;
      if (Globals.AreEqualPoint(tri1.P3, tri2.P2))
        count++;
      if (Globals.AreEqualPoint(tri1.P3, tri2.P3))
        count++;
      return (count == 2);
    }

    /// <summary>
    /// Performs a revursive scan on all triangles that are going to be inside a given line
    /// and flips triangles to form an equal mesh of triangles that coincides with the line
    /// </summary>
    /// <param name="linetriangles">All triangles that are part of a given line</param>
    /// <param name="line">given line</param>
    /// <param name="origline">the original line, not the one that is scanned</param>
    /// <param name="top">true if side to scan is the top of the line, false for the bottom</param>
    /// <param name="firstcall">true if it is the first time you cal the method</param>
    /// <param name="master">Progress Bar</param>
    /// <param name="recurs">number of recurssions</param>
    /// <param name="maxrecurs">maximum number of allowed recurssions</param>
    /// <returns>mesh of triangles made to coincide with line</returns>
    private static gTriangles RegionFlipScan(gTriangles linetriangles, gPoints line, gPoints origline, bool top, bool firstcall,
      MasterForm master, ref int recurs, int maxrecurs)
    {
      gTriangles tris = new gTriangles();
      // recurs is passed by reference through the whole recursion tree and never decremented, so
      // maxrecurs limits the total number of calls, not the depth.
      recurs++;
      if ((recurs > maxrecurs)) // preventing Stack Overflow
      {
        return null;
      }
      // Works from one end of the chain: top takes the first two triangles, otherwise the last
      // two.
      while (linetriangles.Count > 2)
      {
        int index = top ? 0 : (linetriangles.Count - 1);
        int index2 = top ? 1 : (linetriangles.Count - 2);
        // Clones are flipped so that a failed attempt leaves the chain unchanged.
        gTriangle tri1 = (gTriangle)linetriangles[index].Clone();
        gTriangle tri2 = (gTriangle)linetriangles[index2].Clone();

        bool intersflip = TrianglesFlip(ref tri1, ref tri2, line);
        if (intersflip)
        {
          // A successful flip moves the end triangle into the result and puts the flipped partner
          // in its neighbour's slot, so the chain shrinks by one.
          tris.AddItem(tri1);
          linetriangles.RemoveAt(index);
          if (top)
            linetriangles[index] = tri2;
          else
            linetriangles[index - 1] = tri2;
        }
        else
        {
          // When no flip is possible, the chain is cut at the first triangle whose opposite vertex
          // passes the check. That sub-chain is scanned recursively along the line from that
          // vertex, in the opposite direction.
          bool newtop = !top;
          int theindex;
          gPoints newline = RegionScan(linetriangles, line, top, out theindex);
          if (newline == null)
            return null;
          gTriangles splitcols1 = new gTriangles();
          gTriangles splitcols2 = new gTriangles();
          for (int ii = 0; ii < linetriangles.Count; ii++)
          {
            // splitcols1 holds the triangles from the scanned end up to and including theindex;
            // splitcols2 holds the rest.
            if ((top && ii < theindex + 1) || (!top && ii > theindex - 1))
            {
              splitcols1.Add(linetriangles[ii].Clone());
            }
            else
            {
              splitcols2.Add(linetriangles[ii].Clone());
            }
          }
          // The sub-chain is reversed when its first triangle lacks the new line's first point, so
          // the recursive call starts at that point.
          if (!SamePoint2D(splitcols1[0].P1, newline[0]) && !SamePoint2D(splitcols1[0].P2, newline[0]) &&
            !SamePoint2D(splitcols1[0].P3, newline[0]))
          {
            TrianglesReverse(splitcols1);
          }

          gTriangles tempcol = RegionFlipScan(splitcols1, newline, origline, newtop, false, master, ref recurs, maxrecurs);
          if (tempcol == null)
            return null;

          // The recursion's output and the untouched part are sorted again along the current line.
          // Triangles off the line go straight to the result, and the crossing chain continues the
          // loop.
          tempcol.AddRange(splitcols2);
          splitcols2.RemoveAll();
          linetriangles.RemoveAll();
          LineTrianglesSort(tempcol, line, linetriangles, splitcols2);
          tris.AddRange(splitcols2);
        }
      }
      // Only the outermost call checks the final pair: if an edge of the first triangle crosses
      // the line away from its own ends, the pair is flipped once more.
      if (firstcall && linetriangles.Count == 2)
      {
        // Make sue  last two triangles coincide with the orginal line
        gTriangle tri1 = linetriangles[0];
        gTriangle tri2 = linetriangles[1];
        gPoint pt = new gPoint();
        if (Globals.IntersectionLL2D(tri1.P1, tri1.P2, line[0], line[1], pt) > 0 &&
          (!SamePoint2D(tri1.P1, pt) && !SamePoint2D(tri1.P2, pt)) ||
          (Globals.IntersectionLL2D(tri1.P2, tri1.P3, line[0], line[1], pt) > 0 &&
          (!SamePoint2D(tri1.P2, pt) && !SamePoint2D(tri1.P3, pt)) ||
          Globals.IntersectionLL2D(tri1.P3, tri1.P1, line[0], line[1], pt) > 0 &&
          (!SamePoint2D(tri1.P3, pt) && !SamePoint2D(tri1.P1, pt))))
        {
          TrianglesFlip(ref tri1, ref tri2, line);
        }

        linetriangles.RemoveAll();
        linetriangles.AddItem(tri1);
        linetriangles.AddItem(tri2);
      }
      tris.AddRange(linetriangles);
      return tris;
    }

    private static void TrianglesReverse(gTriangles triangles)
    {
      // Rebuilds the collection in reverse order, in place.
      gTriangles triangles2 = new gTriangles();
      for (int ii = triangles.Count - 1; ii > -1; ii--)
      {
        triangles2.AddItem(triangles[ii]);
      }
      triangles.RemoveAll();
      triangles.AddRange(triangles2);
    }

    /// <summary>
    /// Rotates each triangle's vertices so the shared edge becomes P3–P1 and P2 is the vertex
    /// opposite it. For example, a shared P1–P2 of tri1 gives (P2, P3, P1).
    /// </summary>
    private static bool TrianglesFlip(ref gTriangle tri1, ref gTriangle tri2, gPoints line)
    {
      gTriangle tri1b = null;
      gTriangle tri2b = null;
      if (SameEdge(tri1.P1, tri1.P2, tri2.P1, tri2.P2))
      {
        tri1b = new gTriangle(tri1.P2, tri1.P3, tri1.P1);
        tri2b = new gTriangle(tri2.P2, tri2.P3, tri2.P1);
      }
      else if (SameEdge(tri1.P1, tri1.P2, tri2.P2, tri2.P3))
      {
        tri1b = new gTriangle(tri1.P2, tri1.P3, tri1.P1);
        tri2b = new gTriangle(tri2.P3, tri2.P1, tri2.P2);
      }
      else if (SameEdge(tri1.P1, tri1.P2, tri2.P3, tri2.P1))
      {
        tri1b = new gTriangle(tri1.P2, tri1.P3, tri1.P1);
        tri2b = new gTriangle(tri2.P1, tri2.P2, tri2.P3);
      }
      else if (SameEdge(tri1.P2, tri1.P3, tri2.P1, tri2.P2))
      {
        tri1b = new gTriangle(tri1.P3, tri1.P1, tri1.P2);
        tri2b = new gTriangle(tri2.P2, tri2.P3, tri2.P1);
      }
      else if (SameEdge(tri1.P2, tri1.P3, tri2.P2, tri2.P3))
      {
        tri1b = new gTriangle(tri1.P3, tri1.P1, tri1.P2);
        tri2b = new gTriangle(tri2.P3, tri2.P1, tri2.P2);
      }
      else if (SameEdge(tri1.P2, tri1.P3, tri2.P3, tri2.P1))
      {
        tri1b = new gTriangle(tri1.P3, tri1.P1, tri1.P2);
        tri2b = new gTriangle(tri2.P1, tri2.P2, tri2.P3);
      }
      else if (SameEdge(tri1.P3, tri1.P1, tri2.P1, tri2.P2))
      {
        tri1b = new gTriangle(tri1.P1, tri1.P2, tri1.P3);
        tri2b = new gTriangle(tri2.P2, tri2.P3, tri2.P1);
      }
      else if (SameEdge(tri1.P3, tri1.P1, tri2.P2, tri2.P3))
      {
        tri1b = new gTriangle(tri1.P1, tri1.P2, tri1.P3);
        tri2b = new gTriangle(tri2.P3, tri2.P1, tri2.P2);
      }
      else if (SameEdge(tri1.P3, tri1.P1, tri2.P3, tri2.P1))
      {
        tri1b = new gTriangle(tri1.P1, tri1.P2, tri1.P3);
        tri2b = new gTriangle(tri2.P1, tri2.P2, tri2.P3);
      }
      if (tri1b != null && tri2b != null)
      {
        gPoint pt = new gPoint();
        // Intersects the line between the two opposite vertices with the line between the two P3
        // vertices, which for neighbours of opposite winding are the two ends of the shared edge.
        if (Globals.IntersectionLL2D(tri1b.P2, tri2b.P2, tri1b.P3, tri2b.P3, pt) != 0)
        {
          // The flip goes ahead only when that crossing lies in both triangles and neither
          // triangle's P1 or P3 lies on the new diagonal.
          if (tri1b.IsPointInThis(pt))
          {
            if (tri2b.IsPointInThis(pt))
            {
              if (!Globals.PointOnLine(tri1b.P2, tri2b.P2, tri1b.P1) && !Globals.PointOnLine(tri1b.P2, tri2b.P2, tri1b.P3))
              {
                // pt is reused for the point where the P1–P1 line meets the target line. CopyFrom
                // then overwrites each P1 with the other triangle's opposite vertex, which places
                // both triangles on the new diagonal.
                Globals.IntersectionLL2D(tri1b.P1, tri2b.P1, line[0], line[1], pt);
                tri1b.P1.CopyFrom(tri2b.P2);
                tri2b.P1.CopyFrom(tri1b.P2);
                // The new triangle that contains pt is returned in tri2, the one the caller keeps
                // in the chain.
                if (Globals.PointInTriangle(pt, tri2b.P1, tri2b.P2, tri2b.P3))
                {
                  tri1 = tri1b;
                  tri2 = tri2b;
                }
                else
                {
                  tri1 = tri2b;
                  tri2 = tri1b;
                }
                return true;
              }
            }
          }
        }
      }
      // When there is no shared edge or no valid diagonal, tri1 and tri2 are left as they were.
      return false;
    }

    private static gPoints RegionScan(gTriangles linetriangles, gPoints line, bool top, out int index)
    {
      // Walks from the scanned end, with index 1, 2, … for top or Count−2, Count−3, … otherwise.
      // It takes the next triangle's vertex opposite their shared edge and stops at the first one
      // that passes OppositePointCheck.
      int index2 = top ? 1 : linetriangles.Count - 2;
      gPoint oppoint = null;
      index = 0;
      for (int ii = 0; ii < linetriangles.Count - 2; ii++)
      {
        index = top ? index2 + ii : index2 - ii;
        oppoint = OppositePoint(linetriangles, index, top);
        if (oppoint == null)
          return null;

        bool opointok = OppositePointCheck(linetriangles, line, top, oppoint);
        if (opointok)
        {
          // index moves one step further, so the cut includes the triangle that owns the accepted
          // vertex.
          index += top ? 1 : -1;
          break;
        }
      }
      // The new line runs from that vertex to the scanned end's point. When no vertex passed, the
      // last one tried is still used.
      gPoints newlinetemp = new gPoints();
      newlinetemp.Add(oppoint);
      newlinetemp.Add(top ? line[0] : line[1]);
      return newlinetemp;
    }

    /// <summary>
    /// Finds the edge the two neighbours share and returns the next triangle's own vertex that is
    /// not on it. It returns null when the neighbour index is out of range or no edge is shared.
    /// </summary>
    private static gPoint OppositePoint(gTriangles triangles, int firstindex, bool top)
    {
      gPoint oppositept = null;
      int nextindex = top ? firstindex + 1 : firstindex - 1;
      if (nextindex > -1 && nextindex < triangles.Count)
      {
        if (SameEdge(triangles[firstindex].P1, triangles[firstindex].P2, triangles[nextindex].P1, triangles[nextindex].P2))
          oppositept = triangles[nextindex].P3;
        else if (SameEdge(triangles[firstindex].P2, triangles[firstindex].P3, triangles[nextindex].P1,
          triangles[nextindex].P2))
          oppositept = triangles[nextindex].P3;
        else if (SameEdge(triangles[firstindex].P3, triangles[firstindex].P1, triangles[nextindex].P1,
          triangles[nextindex].P2))
          oppositept = triangles[nextindex].P3;
        else if (SameEdge(triangles[firstindex].P1, triangles[firstindex].P2, triangles[nextindex].P2,
          triangles[nextindex].P3))
          oppositept = triangles[nextindex].P1;
        else if (SameEdge(triangles[firstindex].P2, triangles[firstindex].P3, triangles[nextindex].P2,
          triangles[nextindex].P3))
          oppositept = triangles[nextindex].P1;
        else if (SameEdge(triangles[firstindex].P3, triangles[firstindex].P1, triangles[nextindex].P2,
          triangles[nextindex].P3))
          oppositept = triangles[nextindex].P1;
        else if (SameEdge(triangles[firstindex].P1, triangles[firstindex].P2, triangles[nextindex].P3,
          triangles[nextindex].P1))
          oppositept = triangles[nextindex].P2;
        else if (SameEdge(triangles[firstindex].P2, triangles[firstindex].P3, triangles[nextindex].P3,
          triangles[nextindex].P1))
          oppositept = triangles[nextindex].P2;
        else if (SameEdge(triangles[firstindex].P3, triangles[firstindex].P1, triangles[nextindex].P3,
          triangles[nextindex].P1))
          oppositept = triangles[nextindex].P2;
      }
      return oppositept;
    }

    private static bool OppositePointCheck(gTriangles linetriangles, gPoints line, bool top, gPoint oppoint)
    {
      // Collects the end triangle's two vertices other than the line's end. Fewer than two means
      // that end is not matched once, and the check fails.
      gPoints tri1and2oppositeline = new gPoints();
      gTriangle endtriangle = top ? linetriangles[0] : linetriangles[linetriangles.Count - 1];
      gPoint theline = top ? line[0] : line[1];
      if (!SamePoint(endtriangle.P1, theline))
        tri1and2oppositeline.Add(endtriangle.P1);
      if (!SamePoint(endtriangle.P2, theline))
        tri1and2oppositeline.Add(endtriangle.P2);
      if (!SamePoint(endtriangle.P3, theline))
        tri1and2oppositeline.Add(endtriangle.P3);

      if (tri1and2oppositeline.Count < 2)
        return false;

      // The candidate passes when the line from the end toward it meets the end triangle's far
      // edge at a point that is not one of the current line's two ends.
      gPoints nwline = new gPoints();
      nwline.Add(theline);
      nwline.Add(oppoint);
      gPoints thepoints = new gPoints();
      endtriangle.IntersectWith(nwline, ref thepoints);
      // We check if point intersects
      foreach (gPoint pt in thepoints)
      {
        if (PointOnLine2D(tri1and2oppositeline[0], tri1and2oppositeline[1], pt))
        {
          if (SamePoint2D(line[0], pt) || SamePoint2D(line[1], pt))
            return false;

          return true;
        }
      }
      return false;
    }

    /// <summary>
    /// Clips segment point1–point2 against the first triangle's edges in 3D, and records a cut when
    /// it finds at least two points.
    /// </summary>
    private static void IntersectTriangleAndLine(TriangleData triangle1, TriangleData triangle2,
      gPoint point1, gPoint point2, List<TriangleIntersection> intersections)
    {
      gTriangle item2 = triangle1.subtriangles[0];
      gTriangle item = triangle2.subtriangles[0];
      Vector normal2 = triangle1.normal;
      Vector normal = triangle2.normal;

      gPoints list = new gPoints(2);
      gPoint headpoint = new gPoint();
      if (Globals.IntersectionLL3D(item2.P1, item2.P2, point1, point2, headpoint) == 1)
      {
        if (PointOnLine(item2.P1, item2.P2, headpoint) && PointOnLine(point1, point2, headpoint))
          list.Add(new gPoint(headpoint));
      }
      gPoint headpoint2 = new gPoint();
      if (Globals.IntersectionLL3D(item2.P2, item2.P3, point1, point2, headpoint2) == 1)
      {
        if (PointOnLine(item2.P2, item2.P3, headpoint2) && PointOnLine(point1, point2, headpoint2))
          list.Add(new gPoint(headpoint2));
      }
      gPoint headpoint3 = new gPoint();
      if (Globals.IntersectionLL3D(item2.P3, item2.P1, point1, point2, headpoint3) == 1)
      {
        if (PointOnLine(item2.P3, item2.P1, headpoint3) && PointOnLine(point1, point2, headpoint3))
          list.Add(new gPoint(headpoint3));
      }

      // No debe ser cortado y debe estar incluido en la misma área
      if (list.Count < 2)
      {
        // With fewer than two edge crossings, segment ends inside the first triangle are added;
        // strict defaults to true, so the threshold is 0.
        if (PointOnTriangle(item2, normal2, point1))
          list.Add(new gPoint(point1));
        if (PointOnTriangle(item2, normal2, point2))
          list.Add(new gPoint(point2));
      }

      // Two or more points record a cut, and only the first two are used.
      if (list.Count > 1)
      {
        TriangleIntersection intersection = new TriangleIntersection();
        intersection.triangle1 = triangle1;
        intersection.triangle2 = triangle2;
        intersection.point1 = list[0];
        intersection.point2 = list[1];
        intersections.Add(intersection);
      }
    }

    /// <summary>
    /// Finds the segment along which two triangles cut each other and appends it to intersections;
    /// identical triangles are skipped.
    /// </summary>
    private static void IntersectTriangleAndTriangle(TriangleData triangle1, TriangleData triangle2, List<TriangleIntersection> intersections)
    {
      gTriangle item2 = triangle1.subtriangles[0];
      gTriangle item = triangle2.subtriangles[0];
      // No son idénticos
      if (SameTriangle(item2, item))
        return;
      Vector normal2 = triangle1.normal;
      Vector normal = triangle2.normal;
      // Triángulos paralelos
      if (SamePoint(normal2, normal))
      {
        // Normals that match within Epsilon take the parallel path, and each triangle's edges are
        // clipped against the other in both directions. Normals pointing opposite ways do not
        // match and go to the general path.
        IntersectTriangleAndLine(triangle1, triangle2, item.P1, item.P2, intersections);
        IntersectTriangleAndLine(triangle1, triangle2, item.P2, item.P3, intersections);
        IntersectTriangleAndLine(triangle1, triangle2, item.P3, item.P1, intersections);
        IntersectTriangleAndLine(triangle2, triangle1, item2.P1, item2.P2, intersections);
        IntersectTriangleAndLine(triangle2, triangle1, item2.P2, item2.P3, intersections);
        IntersectTriangleAndLine(triangle2, triangle1, item2.P3, item2.P1, intersections);
        return;
      }

      // General case: list holds points where the first triangle's edges pierce the second
      // triangle's plane inside it, and list2 holds the reverse.
      gPoint headpoint = null;
      gPoints list = new gPoints(2);
      gPoints list2 = new gPoints(2);

      if (Globals.Intersection3DSegmentPlane(item2.P1, item2.P2, normal, item.P1, out headpoint) == 1)
      {
        if (PointOnTriangle(item, normal, headpoint))
          list.Add(headpoint);
      }
      if (Globals.Intersection3DSegmentPlane(item2.P2, item2.P3, normal, item.P1, out headpoint) == 1)
      {
        if (PointOnTriangle(item, normal, headpoint))
          list.Add(headpoint);
      }
      if (Globals.Intersection3DSegmentPlane(item2.P3, item2.P1, normal, item.P1, out headpoint) == 1)
      {
        if (PointOnTriangle(item, normal, headpoint))
          list.Add(headpoint);
      }
      if (Globals.Intersection3DSegmentPlane(item.P1, item.P2, normal2, item2.P1, out headpoint) == 1)
      {
        if (PointOnTriangle(item2, normal2, headpoint))
          list2.Add(headpoint);
      }
      if (Globals.Intersection3DSegmentPlane(item.P2, item.P3, normal2, item2.P1, out headpoint) == 1)
      {
        if (PointOnTriangle(item2, normal2, headpoint))
          list2.Add(headpoint);
      }
      if (Globals.Intersection3DSegmentPlane(item.P3, item.P1, normal2, item2.P1, out headpoint) == 1)
      {
        if (PointOnTriangle(item2, normal2, headpoint))
          list2.Add(headpoint);
      }

      // Two points from one side give the cut directly, and one point from each side give a mixed
      // pair. A cut lying on an edge of both triangles is a shared edge and is ignored. Other
      // counts record nothing.
      if (list.Count == 2)
      {
        if (EdgeOnTriangle(item2, list[0], list[1]) && EdgeOnTriangle(item, list[0], list[1]))
          return;

        TriangleIntersection intersection = new TriangleIntersection();
        intersection.triangle1 = triangle1;
        intersection.triangle2 = triangle2;
        intersection.point1 = list[0];
        intersection.point2 = list[1];
        intersections.Add(intersection);
      }
      else if (list2.Count == 2)
      {
        if (EdgeOnTriangle(item2, list2[0], list2[1]) && EdgeOnTriangle(item, list2[0], list2[1]))
          return;

        TriangleIntersection intersection = new TriangleIntersection();
        intersection.triangle1 = triangle1;
        intersection.triangle2 = triangle2;
        intersection.point1 = list2[0];
        intersection.point2 = list2[1];
        intersections.Add(intersection);
      }
      else if (list.Count == 1 && list2.Count == 1)
      {
        if (EdgeOnTriangle(item2, list[0], list2[0]) && EdgeOnTriangle(item, list[0], list2[0]))
          return;

        TriangleIntersection intersection = new TriangleIntersection();
        intersection.triangle1 = triangle1;
        intersection.triangle2 = triangle2;
        intersection.point1 = list[0];
        intersection.point2 = list2[0];
        intersections.Add(intersection);
      }
    }

    /// <summary>
    /// Divide el triangulo con la arista
    /// </summary>
    /// <param name="triangle"></param>
    /// <param name="normal"></param>
    /// <param name="point1"></param>
    /// <param name="point2"></param>
    /// <returns></returns>
        public static List<gTriangle> TriangleDivide(gTriangle triangle, Vector normal, gPoint point1, gPoint point2)
    {
      // A zero-length cut cannot divide. null always tells the caller to keep the triangle as it
      // is.
      if (SamePoint(point1, point2))
        return null;

      // point, point3 and point4 receive the cut's crossings with edges P1–P2, P2–P3 and P3–P1.
      // Each counts only when it lies on both segments.
      gPoint point = new gPoint(), point3 = new gPoint(), point4 = new gPoint();
      bool intersection1, intersection2, intersection3;

      intersection1 = Globals.IntersectionLL3D(triangle.P1, triangle.P2, point1, point2, point) == 1 &&
        PointOnLine(triangle.P1, triangle.P2, point) && PointOnLine(point1, point2, point);
      intersection2 = Globals.IntersectionLL3D(triangle.P2, triangle.P3, point1, point2, point3) == 1 &&
        PointOnLine(triangle.P2, triangle.P3, point3) && PointOnLine(point1, point2, point3);
      intersection3 = Globals.IntersectionLL3D(triangle.P3, triangle.P1, point1, point2, point4) == 1 &&
        PointOnLine(triangle.P3, triangle.P1, point4) && PointOnLine(point1, point2, point4);

      // All three flags set means the cut passes through a vertex and hits both edges there. The
      // second edge at that vertex is dropped, so the vertex counts once.
      if (intersection1 && intersection2 && intersection3)
      {
        if (SamePoint(point, triangle.P2) && SamePoint(point3, triangle.P2)) intersection2 = false;
        if (SamePoint(point3, triangle.P3) && SamePoint(point4, triangle.P3)) intersection3 = false;
        if (SamePoint(point4, triangle.P1) && SamePoint(point, triangle.P1)) intersection1 = false;
      }

      List<gTriangle> newtriangles = new List<gTriangle>(5);

      // The cut enters P1–P2 and leaves P2–P3, cutting off corner P2. A crossing at P2 itself, or
      // a cut from P1 to P3 that lies on the third edge, splits nothing.
      if (intersection1 && intersection2)
      {
        if (SamePoint(point, triangle.P2) || SamePoint(point3, triangle.P2)) return null;
        if (SamePoint(point, triangle.P1) && SamePoint(point3, triangle.P3)) return null;

        // A cut from corner P1 across to P2–P3 gives two triangles.
        if (SamePoint(point, triangle.P1))
        {
          newtriangles.Add(new gTriangle(triangle.P1, triangle.P2, point3));
          newtriangles.Add(new gTriangle(triangle.P1, point3, triangle.P3));
          return newtriangles;
        }
        if (SamePoint(point3, triangle.P3))
        {
          newtriangles.Add(new gTriangle(triangle.P1, point, triangle.P3));
          newtriangles.Add(new gTriangle(point, triangle.P2, triangle.P3));
          return newtriangles;
        }

        // General case: the corner triangle at P2, plus the quadrilateral P1, point, point3, P3
        // split along the P1–point3 diagonal.
        newtriangles.Add(new gTriangle(point, triangle.P2, point3));
        if (gPoint.Distance3D(triangle.P1, point3) < gPoint.Distance3D(triangle.P3, point))
        {
          newtriangles.Add(new gTriangle(triangle.P1, point, point3));
          newtriangles.Add(new gTriangle(triangle.P1, point3, triangle.P3));
        }
        else
        {
          newtriangles.Add(new gTriangle(triangle.P1, point, point3));
          newtriangles.Add(new gTriangle(triangle.P1, point3, triangle.P3));
        }
        return newtriangles;
      }
      // The cut crosses P3–P1 and P1–P2, cutting off corner P1, with the same degenerate exits as
      // above.
      if (intersection1 && intersection3)
      {
        if (SamePoint(point, triangle.P1) ||SamePoint(point4, triangle.P1)) return null;
        if (SamePoint(point, triangle.P2) && SamePoint(point4, triangle.P3)) return null;

        if (SamePoint(point, triangle.P2))
        {
          newtriangles.Add(new gTriangle(triangle.P1, triangle.P2, point4));
          newtriangles.Add(new gTriangle(point4, triangle.P2, triangle.P3));
          return newtriangles;
        }
        if (SamePoint(point4, triangle.P3))
        {
          newtriangles.Add(new gTriangle(triangle.P1, point, triangle.P3));
          newtriangles.Add(new gTriangle(point, triangle.P2, triangle.P3));
          return newtriangles;
        }

        // The quadrilateral point, P2, P3, point4 is split along its shorter diagonal. For
        // example, P2–point4 of length 3 against P3–point of length 5 picks P2–point4.
        newtriangles.Add(new gTriangle(triangle.P1, point, point4));
        if (gPoint.Distance3D(triangle.P2, point4) < gPoint.Distance3D(triangle.P3, point))
        {
          newtriangles.Add(new gTriangle(point, triangle.P2, point4));
          newtriangles.Add(new gTriangle(point4, triangle.P2, triangle.P3));
        }
        else
        {
          newtriangles.Add(new gTriangle(point, triangle.P3, point4));
          newtriangles.Add(new gTriangle(point, triangle.P2, triangle.P3));
        }
        return newtriangles;
      }
      // The cut crosses P2–P3 and P3–P1, cutting off corner P3.
      if (intersection2 && intersection3)
      {
        if (SamePoint(point3, triangle.P3) || SamePoint(point4, triangle.P3)) return null;
        if (SamePoint(point3, triangle.P2) && SamePoint(point4, triangle.P1)) return null;

        if (SamePoint(point3, triangle.P2))
        {
          newtriangles.Add(new gTriangle(triangle.P1, triangle.P2, point4));
          newtriangles.Add(new gTriangle(point4, triangle.P2, triangle.P3));
          return newtriangles;
        }
        if (SamePoint(point4, triangle.P1))
        {
          newtriangles.Add(new gTriangle(triangle.P1, triangle.P2, point3));
          newtriangles.Add(new gTriangle(triangle.P1, point3, triangle.P3));
          return newtriangles;
        }

        // The quadrilateral P1, P2, point3, point4 is split along the shorter of P2–point4 and
        // P1–point3.
        newtriangles.Add(new gTriangle(point4, point3, triangle.P3));
        if (gPoint.Distance3D(triangle.P2, point4) < gPoint.Distance3D(triangle.P1, point3))
        {
          newtriangles.Add(new gTriangle(triangle.P1, triangle.P2, point4));
          newtriangles.Add(new gTriangle(point4, triangle.P2, point3));
        }
        else
        {
          newtriangles.Add(new gTriangle(triangle.P1, triangle.P2, point3));
          newtriangles.Add(new gTriangle(triangle.P1, point3, point4));
        }
        return newtriangles;
      }

      // With no two-edge crossing, the cut's ends are tested for lying inside; strict is false
      // here, so the threshold is Epsilon.
      bool inside1 = PointOnTriangle(triangle, normal, point1, false);
      bool inside2 = PointOnTriangle(triangle, normal, point2, false);

      // With both ends inside, the triangle is fanned from point1 to its corners, and the fan
      // triangle holding point2 is fanned again around point2. This gives five triangles, or three
      // when point2 lies in none.
      if (inside1 && inside2)
      {
        gTriangle general1 = new gTriangle(triangle.P1, triangle.P2, point1);
        gTriangle general2 = new gTriangle(triangle.P2, triangle.P3, point1);
        gTriangle general3 = new gTriangle(triangle.P3, triangle.P1, point1);
        gTriangle srtriangle = null;

        if (PointOnTriangle(general1, normal, point2, false))
          srtriangle = general1;
        if (PointOnTriangle(general2, normal, point2, false))
          srtriangle = general2;
        if (PointOnTriangle(general3, normal, point2, false))
          srtriangle = general3;

        if (general1 != srtriangle)
          newtriangles.Add(general1);
        if (general2 != srtriangle)
          newtriangles.Add(general2);
        if (general3 != srtriangle)
          newtriangles.Add(general3);
        if (srtriangle != null)
        {
          newtriangles.Add(new gTriangle(srtriangle.P1, srtriangle.P2, point2));
          newtriangles.Add(new gTriangle(srtriangle.P2, srtriangle.P3, point2));
          newtriangles.Add(new gTriangle(srtriangle.P3, srtriangle.P1, point2));
        }
        return newtriangles;
      }
      else if (inside1 || inside2)
      {
        // With one end inside and one edge crossing, the triangle is fanned from the inside end.
        // The crossed edge is split at the crossing unless the crossing is one of its corners,
        // giving four or three triangles.
        gPoint srpoint = inside1 ? point1 : point2;
        if (intersection1)
        {
          newtriangles.Add(new gTriangle(triangle.P2, triangle.P3, srpoint));
          newtriangles.Add(new gTriangle(triangle.P3, triangle.P1, srpoint));
          if (SamePoint(point, triangle.P1) || SamePoint(point, triangle.P2))
          {
            newtriangles.Add(new gTriangle(triangle.P1, triangle.P2, srpoint));
          }
          else
          {
            newtriangles.Add(new gTriangle(triangle.P1, point, srpoint));
            newtriangles.Add(new gTriangle(point, triangle.P2, srpoint));
          }
          return newtriangles;
        }
        if (intersection2)
        {
          newtriangles.Add(new gTriangle(triangle.P1, triangle.P2, srpoint));
          newtriangles.Add(new gTriangle(triangle.P3, triangle.P1, srpoint));
          if (SamePoint(point3, triangle.P2) || SamePoint(point3, triangle.P3))
          {
            newtriangles.Add(new gTriangle(triangle.P2, triangle.P3, srpoint));
          }
          else
          {
            newtriangles.Add(new gTriangle(triangle.P2, point3, srpoint));
            newtriangles.Add(new gTriangle(point3, triangle.P3, srpoint));
          }
          return newtriangles;
        }
        if (intersection3)
        {
          newtriangles.Add(new gTriangle(triangle.P1, triangle.P2, srpoint));
          newtriangles.Add(new gTriangle(triangle.P2, triangle.P3, srpoint));
          if (SamePoint(point4, triangle.P1) || SamePoint(point4, triangle.P3))
          {
            newtriangles.Add(new gTriangle(triangle.P3, triangle.P1, srpoint));
          }
          else
          {
            newtriangles.Add(new gTriangle(triangle.P1, srpoint, point4));
            newtriangles.Add(new gTriangle(point4, srpoint, triangle.P3));
          }
          return newtriangles;
        }
      }

      // Neither end inside and fewer than two valid crossings: nothing is split.
      return null;
    }

    /// <summary>
    /// Returns the point placed on the first triangle, in collection order, that covers it in plan,
    /// or null when none does.
    /// </summary>
    public static gPoint TriangleTally(gTriangle triangle, gPoint point, gTriangles triangles, bool nonindentical)
    {
      gPoint newpoint = null;
      foreach (gTriangle tri in triangles)
      {
        // A triangle equal to the one being tested either ends the search with null, when
        // nonindentical is set, or returns a copy of the point unchanged.
        if (SameTriangle(triangle, tri))
        {
          if (nonindentical)
            break;

          // no move, just accept the point
          newpoint = new gPoint(point);
          break;
        }
        // Inside in plan: the copy is passed to GetInterpolationPoint on that triangle.
        if (PointOnTriangle2D(tri, point))
        {
          // accept Z given by triangle
          newpoint = new gPoint(point);
          tri.GetInterpolationPoint(newpoint);
          break;
        }
        // On an edge in plan: the nearest point on that edge is returned instead of a copy.
        if (PointOnLine2D(tri.P1, tri.P2, point))
        {
          // wire frame, use nearest point
          newpoint = Globals.LineNearestTo(tri.P1, tri.P2, point, true);
          break;
        }
        if (PointOnLine2D(tri.P2, tri.P3, point))
        {
          // wire frame, use nearest point
          newpoint = Globals.LineNearestTo(tri.P2, tri.P3, point, true);
          break;
        }
        if (PointOnLine2D(tri.P3, tri.P1, point))
        {
          // wire frame, use nearest point
          newpoint = Globals.LineNearestTo(tri.P3, tri.P1, point, true);
          break;
        }
      }
      return newpoint;
    }

    /// <summary>
    /// Volume of the prism between the triangle and z = 0.
    /// </summary>
    public static double TriangleVolume(gTriangle triangle)
    {
      gPoint temppt;
      gPoint triPt1 = triangle.P1;
      gPoint triPt2 = triangle.P2;
      gPoint triPt3 = triangle.P3;
      if (triPt1.z > triPt2.z)
      {
        temppt = triPt1;
        triPt1 = triPt2;
        triPt2 = temppt;
      }
      if (triPt1.z > triPt3.z)
      {
        temppt = triPt1;
        triPt1 = triPt3;
        triPt3 = temppt;
      }
      if (triPt2.z > triPt3.z)
      {
        temppt = triPt2;
        triPt2 = triPt3;
        triPt3 = temppt;
      }
      // Plan area, half the absolute shoelace sum, times the mean height. For plan triangle
      // (0,0),(2,0),(0,2) with every z equal to 3, the sum is 4 and 9·4/6 = 6, which equals area 2
      // × height 3.
      return Math.Abs((triPt1.z + triPt2.z + triPt3.z) *
        ((triPt1.x * triPt2.y) - (triPt2.x * triPt1.y) +
        (triPt2.x * triPt3.y) - (triPt3.x * triPt2.y) +
        (triPt3.x * triPt1.y) - (triPt1.x * triPt3.y)) / 6);
    }

    public static gPoint TriangleCenter(gTriangle triangle)
    {
      // Centroid: the mean of the three vertices on each axis.
      return new gPoint((triangle.P1.x + triangle.P2.x + triangle.P3.x) / 3, (triangle.P1.y + triangle.P2.y + triangle.P3.y) / 3,
        (triangle.P1.z + triangle.P2.z + triangle.P3.z) / 3);
    }

    /// <summary>
    /// Splits both triangle sets along the lines where they cut each other, rewrites both
    /// collections in place and returns true when any cut was found.
    /// </summary>
    public static bool TrianglesClash(gTriangles triangles1, gTriangles triangles2, MasterForm master)
    {
      // Estructura del primer conjunto
      int marquee = triangles1.Count * 2 + triangles2.Count;
      // The progress total covers two passes over the first set and one over the second.
      int marqueecnt = 0;
      List<TriangleData> triangles1data = new List<TriangleData>();
      foreach (gTriangle item in triangles1)
      {
        if (master != null)
          master.Progress.Percent(Utility.Percent(marqueecnt++, marquee));

        // acelerador
        TriangleData tri = new TriangleData();

        // troceo
        tri.subtriangles = new List<gTriangle>(1);
        tri.subtriangles.Add(item);

        // normal
        Vector.CalculateNormal3P(item.P1, item.P2, item.P3, out tri.normal);

        // acelerador
        tri.min = new gPoint(Math.Min(item.P1.x, Math.Min(item.P2.x, item.P3.x)), Math.Min(item.P1.y, Math.Min(item.P2.y, item.P3.y)),
          Math.Min(item.P1.z, Math.Min(item.P2.z, item.P3.z)));
        // Unlike RegionEmbed, these boxes are 3D, so the overlap test can reject triangles at
        // different heights.
        tri.max = new gPoint(Math.Max(item.P1.x, Math.Max(item.P2.x, item.P3.x)), Math.Max(item.P1.y, Math.Max(item.P2.y, item.P3.y)),
          Math.Max(item.P1.z, Math.Max(item.P2.z, item.P3.z)));

        // Añadir a la estructura
        triangles1data.Add(tri);
      }
      // Estructura del segundo conjunto
      List<TriangleData> triangles2data = new List<TriangleData>();
      foreach (gTriangle item in triangles2)
      {
        if (master != null)
          master.Progress.Percent(Utility.Percent(marqueecnt++, marquee));

        // acelerador
        TriangleData tri = new TriangleData();

        // troceo
        tri.subtriangles = new List<gTriangle>(1);
        tri.subtriangles.Add(item);

        // normal
        Vector.CalculateNormal3P(item.P1, item.P2, item.P3, out tri.normal);

        // acelerador
        tri.min = new gPoint(Math.Min(item.P1.x, Math.Min(item.P2.x, item.P3.x)), Math.Min(item.P1.y, Math.Min(item.P2.y, item.P3.y)),
          Math.Min(item.P1.z, Math.Min(item.P2.z, item.P3.z)));
        tri.max = new gPoint(Math.Max(item.P1.x, Math.Max(item.P2.x, item.P3.x)), Math.Max(item.P1.y, Math.Max(item.P2.y, item.P3.y)),
          Math.Max(item.P1.z, Math.Max(item.P2.z, item.P3.z)));

        // Añadir a la estructura
        triangles2data.Add(tri);
      }

      // Realiza las itersecciones
      List<TriangleIntersection> intersections = new List<TriangleIntersection>();

      // Creación de las intersecciones
      foreach (TriangleData item in triangles1data)
      {
        if (master != null)
          master.Progress.Percent(Utility.Percent(marqueecnt++, marquee));

        // Every pair with overlapping 3D boxes is tested. Boxes that only touch still count,
        // because the test uses >= and <=.
        foreach (TriangleData item2 in triangles2data)
        {
          // acelerador
          if (item.max.x >= item2.min.x && item.min.x <= item2.max.x && item.max.y >= item2.min.y && item.min.y <= item2.max.y &&
            item.max.z >= item2.min.z && item.min.z <= item2.max.z)
          {
            IntersectTriangleAndTriangle(item, item2, intersections);
          }
        }
      }

      // Divide los triangulos por las intersecciones
      marquee = intersections.Count + triangles1.Count + triangles2.Count;
      marqueecnt = 0;
      foreach (TriangleIntersection intersection in intersections)
      {
        TriangleIntersection item = intersection;
        // del primer triangulo
        if (master != null)
          master.Progress.Percent(Utility.Percent(marqueecnt++, marquee));

        // Each cut splits all current pieces of both owning triangles, and pieces the cut misses
        // are kept. The struct copy shares the pieces list, so the change shows in triangles1data
        // and triangles2data.
        List<gTriangle> subtriangles1 = new List<gTriangle>(item.triangle1.subtriangles.Count);
        foreach (gTriangle item2 in item.triangle1.subtriangles)
        {
          List<gTriangle> newtrianglestemp = TriangleDivide(item2, item.triangle1.normal, item.point1, item.point2);
          if (newtrianglestemp != null)
            subtriangles1.AddRange(newtrianglestemp);
          else
            subtriangles1.Add(item2);
        }
        item.triangle1.subtriangles.Clear();
        item.triangle1.subtriangles.AddRange(subtriangles1);

        // del segundo triangulo
        List<gTriangle> subtriangles2 = new List<gTriangle>(item.triangle2.subtriangles.Count);
        foreach (gTriangle item2 in item.triangle2.subtriangles)
        {
          List<gTriangle> newtrianglestemp = TriangleDivide(item2, item.triangle2.normal, item.point1, item.point2);
          if (newtrianglestemp != null)
            subtriangles2.AddRange(newtrianglestemp);
          else
            subtriangles2.Add(item2);
        }
        item.triangle2.subtriangles.Clear();
        item.triangle2.subtriangles.AddRange(subtriangles2);
      }
      // Pasar la estructura a la entidad
      triangles1.RemoveAll();
      // Both input collections are replaced in place by all their pieces and then cleaned.
      foreach (TriangleData item in triangles1data)
      {
        if (master != null)
          master.Progress.Percent(Utility.Percent(marqueecnt++, marquee));

        foreach (gTriangle item2 in item.subtriangles)
          triangles1.Add(item2);
      }
      TrianglesClean(triangles1, master);

      triangles2.RemoveAll();
      foreach (TriangleData item in triangles2data)
      {
        if (master != null)
          master.Progress.Percent(Utility.Percent(marqueecnt++, marquee));

        foreach (gTriangle item2 in item.subtriangles)
          triangles2.Add(item2);
      }
      TrianglesClean(triangles2, master);

      // True when at least one cut was recorded, even if no split took effect.
      return intersections.Count > 0;
    }

    /// <summary>
    /// Drops slivers and then welds near-equal vertices so that neighbouring triangles share point
    /// objects.
    /// </summary>
    public static void TrianglesClean(gTriangles triangles, MasterForm master)
    {
      int marquee = triangles.Count * 2;
      int marqueecnt = 0;
      gTriangles newtriangles1 = new gTriangles();
      foreach (gTriangle item in triangles)
      {
        if (master != null)
          master.Progress.Percent(Utility.Percent(marqueecnt++, marquee));
        // Comprueba si el área es válida y no es linea recta
        if (item.Area() > Epsilon && !PointOnLine(item.P1, item.P2, item.P3) &&
          !PointOnLine(item.P2, item.P3, item.P1) && !PointOnLine(item.P3, item.P1, item.P2))
        {
          // A triangle is kept only when its area exceeds Epsilon and no vertex lies on the
          // opposite edge.
          newtriangles1.Add(item);
        }
      }
      triangles.RemoveAll();
      triangles.AddRange(newtriangles1);

      // Limpieza de vertices repetidos
      gTriangles newtriangles = new gTriangles();
      // Each vertex is replaced by the first stored vertex equal within Epsilon, or stored itself.
      // The linear search makes this quadratic in the number of vertices.
      gPoints points = new gPoints(triangles.Count * 3);
      foreach (gTriangle item in triangles)
      {
        if (master != null)
          master.Progress.Percent(Utility.Percent(marqueecnt++, marquee));
        gPoint point1 = null;
        foreach (gPoint item2 in points)
        {
          if (item2.AreEqual(item.P1, Epsilon))
          {
            point1 = item2;
            break;
          }
        }
        if (point1 == null)
        {
          points.Add(item.P1);
          point1 = item.P1;
        }

        gPoint point2 = null;
        foreach (gPoint item2 in points)
        {
          if (item2.AreEqual(item.P2, Epsilon))
          {
            point2 = item2;
            break;
          }
        }
        if (point2 == null)
        {
          points.Add(item.P2);
          point2 = item.P2;
        }

        gPoint point3 = null;
        foreach (gPoint item2 in points)
        {
          if (item2.AreEqual(item.P3, Epsilon))
          {
            point3 = item2;
            break;
          }
        }
        if (point3 == null)
        {
          points.Add(item.P3);
          point3 = item.P3;
        }
        newtriangles.Add(new gTriangle(point1, point2, point3));
      }

      triangles.RemoveAll();
      triangles.AddRange(newtriangles);
    }


    /// <summary>
    /// Merges pairs of neighbours that form a T, meaning they share an edge and also have parallel
    /// edges, into one triangle, then rebuilds the polyface from the result.
    /// </summary>
    public static bool TrianglesCleanT(vdPolyface triangulation)
    {
      gTriangles triangles = triangulation.GetTriangles();
      gTriangles newtriangles = new gTriangles();
      // marker flags triangles already merged or emitted, so each one is output at most once.
      bool[] marker = Enumerable.Repeat(false, triangles.Count).ToArray();

      for (int i = 0; i < triangles.Count; i++)
      {
        if (!marker[i])
        {
          for (int j = i + 1; j < triangles.Count; j++)
          {
            gTriangle tri1 = triangles[i];
            gTriangle tri2 = triangles[j];
            gPoint ptkeep = null;
            gPoint ptremove = null;

            if (!marker[j] && TrianglesHasT(tri1, tri2, out ptkeep, out ptremove))
            {
              // The merged triangle takes the kept vertex plus, from each triangle, the vertex
              // that is neither kept nor removed.
              gTriangle ntri = new gTriangle();
              ntri.mp1 = ptkeep;

              if (!SamePoint(ptremove, tri1.P1) && !SamePoint(ptkeep, tri1.P1))
                ntri.mp2 = tri1.P1;
              else if (!SamePoint(ptremove, tri1.P2) && !SamePoint(ptkeep, tri1.P2))
                ntri.mp2 = tri1.P2;
              else if (!SamePoint(ptremove, tri1.P3) && !SamePoint(ptkeep, tri1.P3))
                ntri.mp2 = tri1.P3;

              if (!SamePoint(ptremove, tri2.P1) && !SamePoint(ptkeep, tri2.P1))
                ntri.mp3 = tri2.P1;
              else if (!SamePoint(ptremove, tri2.P2) && !SamePoint(ptkeep, tri2.P2))
                ntri.mp3 = tri2.P2;
              else if (!SamePoint(ptremove, tri2.P3) && !SamePoint(ptkeep, tri2.P3))
                ntri.mp3 = tri2.P3;

              marker[j] = true;
              // After a merge the inner scan is reset, so the merged triangle is tested again
              // against later unmarked triangles.
              j = i + 1;
              triangles[i] = ntri;
            }
          }
          newtriangles.AddItem(triangles[i]);
          marker[i] = true;
        }
      }
      triangles.RemoveAll();
      triangles.AddRange(newtriangles);
      // The face and vertex lists are replaced, and the polyface is rebuilt from the merged
      // triangles.
      triangulation.FaceList = new Int32Array();
      triangulation.VertexList = new gPoints();
      triangulation.MergeTriangles(triangles);
      triangulation.ClearVerticies();
      return false;
    }

    /// <summary>
    /// Requires a shared edge, then looks for an edge of t1 parallel to a different edge of t2.
    /// keeppt is t1's vertex opposite that edge, and removept is the end of it that t2 also has;
    /// both are new points.
    /// </summary>
    private static bool TrianglesHasT(gTriangle t1, gTriangle t2, out gPoint keeppt, out gPoint removept)
    {
      keeppt = null;
      removept = null;
      if (TrianglesHasSameEdge(t1, t2))
      {
        // Vectores
        Vector v1 = t1.P1.Direction(t1.P2);
        Vector v2 = t1.P2.Direction(t1.P3);
        Vector v3 = t1.P3.Direction(t1.P1);
        Vector v4 = t2.P1.Direction(t2.P2);
        Vector v5 = t2.P2.Direction(t2.P3);
        Vector v6 = t2.P3.Direction(t2.P1);

        // Parallelism uses the fixed 0.001 bound in VectorsParallel, not Epsilon.
        if (VectorsParallel(v1, v4) && !SameEdge(t1.P1, t1.P2, t2.P1, t2.P2))
        {
          keeppt = new gPoint(t1.P3);
          removept = (SamePoint(t1.P1, t2.P1) || SamePoint(t1.P1, t2.P2)) ? new gPoint(t1.P1) : new gPoint(t1.P2);
          return true;
        }
        else if (VectorsParallel(v1, v5) && !SameEdge(t1.P1, t1.P2, t2.P2, t2.P3))
        {
          keeppt = new gPoint(t1.P3);
          removept = (SamePoint(t1.P1, t2.P2) || SamePoint(t1.P1, t2.P3)) ? new gPoint(t1.P1) : new gPoint(t1.P2);
          return true;
        }
        else if (VectorsParallel(v1, v6) && !SameEdge(t1.P1, t1.P2, t2.P3, t2.P1))
        {
          keeppt = new gPoint(t1.P3);
          removept = (SamePoint(t1.P1, t2.P3) || SamePoint(t1.P1, t2.P1)) ? new gPoint(t1.P1) : new gPoint(t1.P2);
          return true;
        }
        else if (VectorsParallel(v2, v4) && !SameEdge(t1.P2, t1.P3, t2.P1, t2.P2))
        {
          keeppt = new gPoint(t1.P1);
          removept = (SamePoint(t1.P2, t2.P1) || SamePoint(t1.P2, t2.P2)) ? new gPoint(t1.P2) : new gPoint(t1.P3);
          return true;
        }
        else if (VectorsParallel(v2, v5) && !SameEdge(t1.P2, t1.P3, t2.P2, t2.P3))
        {
          keeppt = new gPoint(t1.P1);
          removept = (SamePoint(t1.P2, t2.P2) || SamePoint(t1.P2, t2.P3)) ? new gPoint(t1.P2) : new gPoint(t1.P3);
          return true;
        }
        else if (VectorsParallel(v2, v6) && !SameEdge(t1.P2, t1.P3, t2.P3, t2.P1))
        {
          keeppt = new gPoint(t1.P1);
          removept = (SamePoint(t1.P2, t2.P3) || SamePoint(t1.P2, t2.P1)) ? new gPoint(t1.P2) : new gPoint(t1.P3);
          return true;
        }
        else if (VectorsParallel(v3, v4) && !SameEdge(t1.P3, t1.P1, t2.P1, t2.P2))
        {
          keeppt = new gPoint(t1.P2);
          removept = (SamePoint(t1.P3, t2.P1) || SamePoint(t1.P3, t2.P2)) ? new gPoint(t1.P3) : new gPoint(t1.P1);
          return true;
        }
        else if (VectorsParallel(v3, v5) && !SameEdge(t1.P3, t1.P1, t2.P2, t2.P3))
        {
          keeppt = new gPoint(t1.P2);
          removept = (SamePoint(t1.P3, t2.P2) || SamePoint(t1.P3, t2.P3)) ? new gPoint(t1.P3) : new gPoint(t1.P1);
          return true;
        }
        else if (VectorsParallel(v3, v6) && !SameEdge(t1.P3, t1.P1, t2.P3, t2.P1))
        {
          keeppt = new gPoint(t1.P2);
          removept = (SamePoint(t1.P3, t2.P3) || SamePoint(t1.P3, t2.P1)) ? new gPoint(t1.P3) : new gPoint(t1.P1);
          return true;
        }
      }
      return false;
    }

    // Verifica si los tres puntos están en lIinea recta
    public static bool PointOnStraight(gPoint point1, gPoint point2, gPoint point)
    {
      // The three points are collinear when the vectors from each end to the point are parallel. A
      // point equal to an end gives a zero vector, which passes.
      Vector v1 = new Vector(point1, point), v2 = new Vector(point2, point);
      return VectorsParallel(v1, v2);
    }

    // Vectores Paralelos
    public static bool VectorsParallel(Vector v1, Vector v2)
    {
      // The sum of absolute cross-product components must be below 0.001. The bound is absolute,
      // so it depends on length: two unit vectors 0.5° apart give about 0.0087 and fail, while
      // vectors of length 0.01 pass at any angle.
      Vector cross = Vector.CrossProduct(v1, v2);
      double calC = Math.Abs(cross.x) + Math.Abs(cross.y) + Math.Abs(cross.z);
      return (calC) < (Math.Pow(10, -3));
    }

    public static void TrianglesAddUnique(gTriangles triangles, gTriangle triangle)
    {
      // Uses == on gTriangle. The scan is linear, so building a set this way is quadratic.
      foreach (gTriangle item in triangles)
      {
        if (item == triangle)
          return;
      }
      triangles.Add(triangle);
    }

    /// <summary>
    /// Combina dos columnas de triangulos
    /// </summary>
    /// <param name="triangles1">Columna 1</param>
    /// <param name="triangles2">Columna 2</param>
    /// <param name="highest">Top</param>
    /// <returns></returns>
    public static gTriangles TrianglesCombine(gTriangles triangles1, gTriangles triangles2, bool highest)
    {
      // Keeps from each set the triangles that lie highest (or lowest) over the other set at their
      // centroid. Triangles over no part of the other set are always kept.
      gTriangles triangles = new gTriangles();
      foreach (gTriangle triangle in triangles1)
      {
        gPoint center = new gPoint(TriangleCenter(triangle));
        triangle.GetInterpolationPoint(center);
        gPoint second = TriangleTally(triangle, center, triangles2, false);

        if (second == null)
          TrianglesAddUnique(triangles, triangle);
        else
        {
          // Ties go to the first set: >= and <= here against strict < and > for the second set, so
          // at equal height only the first set's triangle is kept.
          bool isnew = highest ? center.z >= second.z : center.z <= second.z;
          if (isnew)
            TrianglesAddUnique(triangles, triangle);
        }
      }

      foreach (gTriangle triangle in triangles2)
      {
        gPoint center = new gPoint(TriangleCenter(triangle));
        triangle.GetInterpolationPoint(center);
        // nonindentical is false here, so an identical triangle in the first set returns the
        // centre as given and the strict test below skips this triangle. TrianglesAddUnique
        // compares references, so the copy is only skipped when it is the same object.
        gPoint first = TriangleTally(triangle, center, triangles1, false);
        if (first == null)
          TrianglesAddUnique(triangles, triangle);
        else
        {
          bool isnew = highest ? first.z < center.z : first.z > center.z;
          if (isnew)
            TrianglesAddUnique(triangles, triangle);
        }
      }

      return triangles;
    }


    public static gPoints TrianglesBoundary(gTriangles triangles)
    {
      // Edges shared by two triangles cancel: each triangle edge is removed from the list if found
      // there, otherwise added. An edge also cancels a listed edge that contains both of its ends.
      List<Edge> edges = new List<Edge>();

      // Obtenemos las aristas
      foreach (gTriangle triangle in triangles)
      {
        bool has12 = false, has23 = false, has31 = false;

        // Recorremos la aristas P1 a P2
        foreach (Edge edge in edges)
        {
          if (SameEdge(triangle.P1, triangle.P2, edge.point1, edge.point2) ||
            (PointOnLine(edge.point1, edge.point2, triangle.P1) && PointOnLine(edge.point1, edge.point2, triangle.P2)))
          {
            has12 = true;
            // break right after Remove ends the enumeration before the list is read again.
            edges.Remove(edge);
            break;
          }
        }
        if (!has12)
        {
          Edge edge = new Edge();
          edge.point1 = triangle.P1;
          edge.point2 = triangle.P2;
          edges.Add(edge);
        }

        // Recorremos la aristas P2 a P3
        foreach (Edge edge in edges)
        {
          if (SameEdge(triangle.P2, triangle.P3, edge.point1, edge.point2) ||
            (PointOnLine(edge.point1, edge.point2, triangle.P2) && PointOnLine(edge.point1, edge.point2, triangle.P3)))
          {
            has23 = true;
            edges.Remove(edge);
            break;
          }
        }
        if (!has23)
        {
          Edge edge = new Edge();
          edge.point1 = triangle.P2;
          edge.point2 = triangle.P3;
          edges.Add(edge);
        }

        // Recorremos la aristas P3 a P1
        foreach (Edge edge in edges)
        {
          if (SameEdge(triangle.P3, triangle.P1, edge.point1, edge.point2) ||
            (PointOnLine(edge.point1, edge.point2, triangle.P3) && PointOnLine(edge.point1, edge.point2, triangle.P1)))
          {
            has31 = true;
            edges.Remove(edge);
            break;
          }
        }
        if (!has31)
        {
          Edge edge = new Edge();
          edge.point1 = triangle.P3;
          edge.point2 = triangle.P1;
          edges.Add(edge);
        }
      }

      // No remaining edges, for example with empty input, gives null.
      if (edges.Count == 0)
        return null;

      // Se calculan los puntos
      gPoints result = null;
      // Chains edges end to end by 3D point match, taking an edge's other point whichever end
      // matches. When a chain cannot continue, the longest so far is kept and a new chain starts
      // from the next remaining edge.
      gPoints newresult = new gPoints();
      newresult.Add(edges[0].point1);
      newresult.Add(edges[0].point2);
      edges.RemoveAt(0);
      while (edges.Count > 0)
      {
        gPoint lastpoint = newresult.Last();
        bool found = false;
        for (int i = 0; i < edges.Count; i++)
        {
          if (SamePoint(lastpoint, edges[i].point1))
          {
            newresult.Add(edges[i].point2);
            edges.RemoveAt(i);
            found = true;
            break;
          }
          else if (SamePoint(lastpoint, edges[i].point2))
          {
            newresult.Add(edges[i].point1);
            edges.RemoveAt(i);
            found = true;
            break;
          }
        }
        if (!found)
        {
          // Comparamos el resultado
          if (result == null || newresult.Count > result.Count)
            result = newresult;
          // Se vuelve a iniciar con los puntos restantes
          newresult = new gPoints();
          newresult.Add(edges[0].point1);
          newresult.Add(edges[0].point2);
          edges.RemoveAt(0);
        }
      }
      // The last chain competes too. The result is the longest chain, which may be open; a closed
      // loop ends with its first point repeated.
      if (result == null || newresult.Count > result.Count)
        result = newresult;

      return result;
    }


    /// <summary>
    /// Triangula el conjunto de puntos
    /// </summary>
    /// <param name="doc">Documento de trabajo</param>
    /// <param name="points">Puntos</param>
    /// <returns></returns>
    internal static vdPolyface Triangulation(vdDocument doc, PointData.Point[] points)
    {
      // null input gives null. Points within Epsilon of an earlier one are dropped before
      // triangulation.
      if (points == null)
        return null;

      // Convertimos los puntos lógicos a gráficos
      gPoints pts = new gPoints(points.Length);
      foreach (PointData.Point pt in points)
        pts.AddUnique(PointData.ToDrawingPoint(doc, pt), Epsilon);

      // Triangulamos el conjunto de puntos
      Delaunay.UseAdvancedAlgorithm = Delaunay.TriangulateAdvancedAlgorithm.None;
      // This sets a static library option, so it also applies to other Delaunay calls.
      gTriangles triangles = VectorDraw.Geometry.Delaunay.Triangulate(pts, (ushort)8, 0.0);
      // An empty triangulation returns null instead of an empty polyface.
      if (triangles.Count == 0)
        return null;

      // Volcamos el conjunto de triangulos en una entidad
      vdPolyface triangulation = new vdPolyface();
      triangulation.MergeTriangles(triangles);
      triangulation.ClearVerticies();

      return triangulation;
    }


    /// <summary>
    /// Triangula el conjunto de puntos
    /// </summary>
    /// <param name="points">Puntos</param>
    /// <returns></returns>
    internal static vdPolyface Triangulation(gPoints points)
    {
      if (points == null)
        return null;

      // Eliminamos los puntos repetidos
      gPoints pts = new gPoints();
      // Takes drawing points directly; AddRangeUnique drops near-duplicates within Epsilon.
      pts.AddRangeUnique(points, Epsilon);

      // Triangulamos el conjunto de puntos
      Delaunay.UseAdvancedAlgorithm = Delaunay.TriangulateAdvancedAlgorithm.None;
      gTriangles triangles = VectorDraw.Geometry.Delaunay.Triangulate(pts, (ushort)8, 0.0);
      if (triangles.Count == 0)
        return null;

      // Volcamos el conjunto de triangulos en una entidad
      vdPolyface triangulation = new vdPolyface();
      triangulation.MergeTriangles(triangles);
      triangulation.ClearVerticies();

      return triangulation;
    }


    internal static vdPolyface Triangulation(vdPolyline boundary)
    {
      if (boundary == null)
        return null;

      // Puntos de la región
      gPoints region = boundary.GetSamplePoints(1, 0.0);
      boundary.ECSMatrix.Transform(region);

      // Comprobamos si es una región feasible
      if (!RegionIsPlanar(region))
        return null;

      // Creamos la triangulación de la región
      gTriangles triangles = RegionTriangulation(region);
      // A non-planar boundary and failed ear clipping, null or empty, both give null.
      if (triangles == null || triangles.Count == 0)
        return null;
      vdPolyface triangulation = new vdPolyface();
      triangulation.MergeTriangles(triangles);
      triangulation.ClearVerticies();

      return triangulation;
    }


    internal static vdPolyface Triangulation(gPoints[] lines, MasterForm master)
    {
      if (lines == null)
        return null;

      // Una la lista de puntos para realizar la triangulación
      gPoints points = new gPoints();
      // All breakline points, without near-duplicates, seed the Delaunay mesh, so every line
      // vertex is a mesh vertex before embedding.
      foreach (gPoints item in lines)
        points.AddRangeUnique(item, Epsilon);

      // Triangulamos el conjunto de puntos
      Delaunay.UseAdvancedAlgorithm = Delaunay.TriangulateAdvancedAlgorithm.None;
      gTriangles triangles = VectorDraw.Geometry.Delaunay.Triangulate(points, (ushort)8, 0.0);
      if (triangles.Count == 0)
        return null;

      // Creamos las líneas de rotura
      vdPolyface triangulation = new vdPolyface();
      int marqueecount = lines.Length;
      int marqueecnt = 0;
      // Each line is embedded in turn into the same triangle set, with crop false so that split
      // vertices on the line take the line's z.
      foreach (gPoints pts in lines)
      {
        RegionEmbed2(triangles, pts, false, null);
        if (master != null)
          master.Progress.Percent(Utility.Percent(marqueecnt++, marqueecount));
      }
      // Reasignación de los triangulos
      triangulation.MergeTriangles(triangles);
      triangulation.ClearVerticies();

      return triangulation;
    }


    /// <summary>
    /// Aristas de un triángulo
    /// </summary>
    private struct Edge
    {
      /// <summary>
      /// An unordered pair of points; matching goes through SameEdge, so direction does not matter.
      /// </summary>
      public gPoint point1;
      public gPoint point2;
    }


    /// <summary>
    /// Holds one source triangle: its current pieces, its normal and its bounding corners. Copies
    /// share the pieces list, so a split made through any copy updates all of them.
    /// </summary>
    private struct TriangleData
    {
      // Nube de triangulos
      public List<gTriangle> subtriangles;
      // Normal de un triangulo
      public Vector normal;
      // Triangulo minimo
      public gPoint min;
      // Triangulo maximo
      public gPoint max;
    }
    /// <summary>
    /// One cut found between two source triangles: the data of both owners and the cut's two end
    /// points, which TriangleDivide applies to each owner.
    /// </summary>
    private struct TriangleIntersection
    {
      public TriangleData triangle1;
      public TriangleData triangle2;
      public gPoint point1;
      public gPoint point2;
    }
  }
}
