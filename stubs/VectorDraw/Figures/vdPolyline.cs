// Stand-in for the VectorDraw CAD engine: vdPolyline, a chain of straight segments through its
// vertices (closed by Flag), with lengths, points at a distance, sub-chains, joining and
// self-intersections.
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using VectorDraw.Geometry;
using VectorDraw.Professional.Constants;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdObjects;

namespace VectorDraw.Professional.vdFigures
{
    public class vdPolyline : vdCurve
    {
        private Vertexes vertexList = new Vertexes();
        private VdConstPlineFlag flag = VdConstPlineFlag.PlFlagOPEN;
        private VdConstSplineFlag splineFlag = VdConstSplineFlag.SFlagSTANDARD;

        public vdPolyline()
        {
        }

        public vdPolyline(vdDocument document)
        {
            SetUnRegisterDocument(document);
            setDocumentDefaults();
        }

        public vdPolyline(vdDocument document, gPoints points)
            : this(document)
        {
            vertexList = new Vertexes(points);
        }

        public vdPolyline(vdDocument document, Vertexes vertexes)
            : this(document)
        {
            vertexList = new Vertexes(vertexes);
        }

        /// <summary>
        /// The vertices. Setting stores a copy, so later changes to the given list do not reach the
        /// polyline unless it is set again.
        /// </summary>
        public Vertexes VertexList
        {
            get { return vertexList; }
            set { Touch(); vertexList = value == null ? new Vertexes() : new Vertexes(value); }
        }

        public VdConstPlineFlag Flag
        {
            get { return flag; }
            set { Touch(); flag = value; }
        }

        /// <summary>
        /// Stored only: the stand-in draws a fitted polyline through its vertices as a plain chain.
        /// </summary>
        public VdConstSplineFlag SPlineFlag
        {
            get { return splineFlag; }
            set { Touch(); splineFlag = value; }
        }

        public VdConstLineWeight LineWeight { get; set; } = VdConstLineWeight.LW_BYBLOCK;

        /// <summary>
        /// The vertices are kept in world coordinates, so the object-to-world matrix is the identity.
        /// </summary>
        public Matrix ECSMatrix
        {
            get { return new Matrix(); }
        }

        private bool Closed
        {
            get { return flag == VdConstPlineFlag.PlFlagCLOSE && vertexList.Count > 2; }
        }

        /// <summary>
        /// The vertices (and the first again when closed).
        /// </summary>
        public override gPoints GetSamplePoints(int segments, double unused)
        {
            gPoints points = vertexList.GetSamplePoints(0, 0);
            if (Closed)
            {
                points.Add(new gPoint(vertexList[0]));
            }
            return points;
        }

        public gPoint getStartPoint()
        {
            return vertexList.Count == 0 ? null : new gPoint(vertexList[0]);
        }

        public bool HasBulges()
        {
            return false;
        }

        /// <summary>
        /// True when every vertex has the same elevation.
        /// </summary>
        public bool Is2D()
        {
            foreach (gPoint p in vertexList)
            {
                if (Math.Abs(p.z - vertexList[0].z) > 1e-9)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// The point at length <paramref name="distance"/> along the polyline, or null outside it.
        /// </summary>
        public gPoint getPointAtDist(double distance)
        {
            gPoints points = GetSamplePoints(0, 0);
            if (distance < 0 || points.Count == 0)
            {
                return null;
            }
            for (int i = 1; i < points.Count; i++)
            {
                double d = GeometryUtil.Dist3D(points[i - 1], points[i]);
                if (distance <= d)
                {
                    return GeometryUtil.Lerp(points[i - 1], points[i], d == 0 ? 0 : distance / d);
                }
                distance -= d;
            }
            return distance < 1e-9 ? new gPoint(points[points.Count - 1]) : null;
        }

        /// <summary>
        /// A new polyline for the part between lengths <paramref name="from"/> and <paramref name="to"/>.
        /// </summary>
        public vdPolyline getSubPoly(double from, double to)
        {
            vdPolyline result = new vdPolyline(Document);
            result.Layer = Layer;
            gPoints points = GetSamplePoints(0, 0);
            double at = 0;
            for (int i = 1; i < points.Count; i++)
            {
                double d = GeometryUtil.Dist3D(points[i - 1], points[i]);
                double t0 = Math.Max(from, at), t1 = Math.Min(to, at + d);
                if (t0 <= t1 && d > 0)
                {
                    if (result.vertexList.Count == 0)
                    {
                        result.vertexList.Add(GeometryUtil.Lerp(points[i - 1], points[i], (t0 - at) / d));
                    }
                    result.vertexList.Add(GeometryUtil.Lerp(points[i - 1], points[i], (t1 - at) / d));
                }
                at += d;
            }
            return result;
        }

        /// <summary>
        /// The segment nearest to <paramref name="point"/> in plan, as a new line.
        /// </summary>
        public vdCurve GetSegmentAtPoint(gPoint point)
        {
            gPoints points = GetSamplePoints(0, 0);
            vdLine best = null;
            double bestDistance = double.MaxValue;
            for (int i = 1; i < points.Count; i++)
            {
                double d = GeometryUtil.SegmentDistance2D(point, points[i - 1], points[i]);
                if (d < bestDistance)
                {
                    bestDistance = d;
                    best = new vdLine(Document, points[i - 1], points[i]);
                }
            }
            return best;
        }

        public void Reverse()
        {
            Touch();
            Vertexes reversed = new Vertexes();
            for (int i = vertexList.Count - 1; i >= 0; i--)
            {
                reversed.Add(vertexList[i]);
            }
            vertexList = reversed;
        }

        /// <summary>
        /// Appends the curve when one of its ends meets one of this polyline's ends within
        /// <paramref name="tolerance"/> (turning it round as needed). An empty polyline takes the
        /// curve's points. Returns false when the ends do not meet.
        /// </summary>
        public bool JoinEntity(vdCurve curve, double tolerance)
        {
            List<gPoint> add = new List<gPoint>();
            foreach (gPoint p in curve.GetSamplePoints(0, 0))
            {
                add.Add(new gPoint(p));
            }
            if (add.Count == 0)
            {
                return false;
            }
            Touch();
            if (vertexList.Count == 0)
            {
                add.ForEach(p => vertexList.Add(p));
                return true;
            }
            gPoint first = vertexList[0], last = vertexList[vertexList.Count - 1];
            bool atEnd = true;
            if (last.AreEqual(add[0], tolerance))
            {
            }
            else if (last.AreEqual(add[add.Count - 1], tolerance))
            {
                add.Reverse();
            }
            else if (first.AreEqual(add[add.Count - 1], tolerance))
            {
                atEnd = false;
            }
            else if (first.AreEqual(add[0], tolerance))
            {
                add.Reverse();
                atEnd = false;
            }
            else
            {
                return false;
            }
            Vertexes joined = new Vertexes();
            if (atEnd)
            {
                foreach (gPoint p in vertexList)
                {
                    joined.Add(p);
                }
                add.GetRange(1, add.Count - 1).ForEach(p => joined.Add(p));
            }
            else
            {
                add.GetRange(0, add.Count - 1).ForEach(p => joined.Add(p));
                foreach (gPoint p in vertexList)
                {
                    joined.Add(p);
                }
            }
            vertexList = joined;
            return true;
        }

        /// <summary>
        /// Joins the curves of the selection that chain on to this polyline, starting from the first
        /// when it is empty, and returns the figures that were joined.
        /// </summary>
        public vdEntities JoinEntities(vdSelection selection, double tolerance)
        {
            vdEntities joined = new vdEntities();
            List<vdCurve> left = new List<vdCurve>();
            foreach (var figure in selection)
            {
                if (figure is vdCurve curve && !figure.Deleted)
                {
                    left.Add(curve);
                }
            }
            bool more = true;
            while (more)
            {
                more = false;
                foreach (vdCurve curve in left)
                {
                    if (JoinEntity(curve, tolerance))
                    {
                        joined.AddItem(curve);
                        left.Remove(curve);
                        more = true;
                        break;
                    }
                }
            }
            return joined;
        }

        /// <summary>
        /// The plan points where two segments that do not follow each other cross or touch.
        /// </summary>
        public gPoints SelfIntersectPoints()
        {
            gPoints points = GetSamplePoints(0, 0);
            gPoints result = new gPoints();
            int n = points.Count - 1;
            bool ring = n > 2 && points[0].AreEqual(points[n], 1e-9);
            for (int i = 0; i < n; i++)
            {
                for (int j = i + 2; j < n; j++)
                {
                    if (ring && i == 0 && j == n - 1)
                    {
                        continue;
                    }
                    gPoint p = GeometryUtil.SegmentIntersection2D(points[i], points[i + 1], points[j], points[j + 1]);
                    if (p != null)
                    {
                        result.Add(p);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// The segments as separate lines.
        /// </summary>
        public vdEntities Explode()
        {
            vdEntities lines = new vdEntities();
            gPoints points = GetSamplePoints(0, 0);
            for (int i = 1; i < points.Count; i++)
            {
                vdLine line = new vdLine(points[i - 1], points[i]);
                CopyLookTo(line);
                lines.AddItem(line);
            }
            return lines;
        }

        internal override void Transform(Func<gPoint, gPoint> f)
        {
            vertexList = new Vertexes(new gPoints(vertexList.ConvertAll(v => f(v))));
        }

        internal override string XmlName
        {
            get { return "polyline"; }
        }

        internal override void Save(XElement e)
        {
            base.Save(e);
            if (flag == VdConstPlineFlag.PlFlagCLOSE)
            {
                e.SetAttributeValue("closed", "true");
            }
            if (splineFlag == VdConstSplineFlag.SFlagFITTING)
            {
                e.SetAttributeValue("fitted", "true");
            }
            XmlIO.AddPoints(e, vertexList);
        }

        internal override void Load(XElement e)
        {
            base.Load(e);
            flag = XmlIO.Bool(e, "closed", false) ? VdConstPlineFlag.PlFlagCLOSE : VdConstPlineFlag.PlFlagOPEN;
            splineFlag = XmlIO.Bool(e, "fitted", false) ? VdConstSplineFlag.SFlagFITTING : VdConstSplineFlag.SFlagSTANDARD;
            vertexList = new Vertexes(new gPoints(XmlIO.Points(e)));
        }
    }
}
