// Stand-in for the VectorDraw CAD engine: vdEntity and the simple curves (vdCurve, vdLine, vdArc,
// vdCircle, vdRect) with their lengths, sample points and transforms.
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;

namespace VectorDraw.Professional.vdFigures
{
    /// <summary>
    /// The base of every concrete figure.
    /// </summary>
    public class vdEntity : vdFigure
    {
    }

    /// <summary>
    /// A figure that runs along a line: it has a length and can be sampled into points.
    /// </summary>
    public class vdCurve : vdEntity
    {
        /// <summary>
        /// Points along the curve, first to last (a closed curve repeats its first point).
        /// Curved parts are split into <paramref name="segments"/> steps (32 when 0).
        /// </summary>
        public virtual gPoints GetSamplePoints(int segments, double unused)
        {
            return new gPoints();
        }

        public virtual double Length()
        {
            gPoints points = GetSamplePoints(0, 0);
            double length = 0;
            for (int i = 1; i < points.Count; i++)
            {
                length += GeometryUtil.Dist3D(points[i - 1], points[i]);
            }
            return length;
        }

        internal override void AddWires(List<gPoint[]> wires)
        {
            wires.Add(GetSamplePoints(0, 0).ToArray());
        }
    }

    public class vdLine : vdCurve
    {
        private gPoint startPoint = new gPoint();
        private gPoint endPoint = new gPoint();

        public vdLine()
        {
        }

        public vdLine(gPoint start, gPoint end)
        {
            startPoint = new gPoint(start);
            endPoint = new gPoint(end);
        }

        public vdLine(vdDocument document)
        {
            SetUnRegisterDocument(document);
            setDocumentDefaults();
        }

        public vdLine(vdDocument document, gPoint start, gPoint end)
            : this(start, end)
        {
            SetUnRegisterDocument(document);
            setDocumentDefaults();
        }

        public gPoint StartPoint
        {
            get { return startPoint; }
            set { Touch(); startPoint = new gPoint(value); }
        }

        public gPoint EndPoint
        {
            get { return endPoint; }
            set { Touch(); endPoint = new gPoint(value); }
        }

        public override double Length()
        {
            return GeometryUtil.Dist3D(startPoint, endPoint);
        }

        public override gPoints GetSamplePoints(int segments, double unused)
        {
            return new gPoints(new[] { new gPoint(startPoint), new gPoint(endPoint) });
        }

        internal override void Transform(Func<gPoint, gPoint> f)
        {
            startPoint = f(startPoint);
            endPoint = f(endPoint);
        }

        internal override string XmlName
        {
            get { return "line"; }
        }

        internal override void Save(XElement e)
        {
            base.Save(e);
            XmlIO.Set(e, "start", startPoint);
            XmlIO.Set(e, "end", endPoint);
        }

        internal override void Load(XElement e)
        {
            base.Load(e);
            startPoint = XmlIO.Pt(e, "start");
            endPoint = XmlIO.Pt(e, "end");
        }
    }

    /// <summary>
    /// A circular arc in plan, running counter-clockwise from StartAngle to EndAngle (radians).
    /// </summary>
    public class vdArc : vdCurve
    {
        private gPoint center = new gPoint();

        /// <summary>
        /// Center has no setter, and Radius, StartAngle and EndAngle can be set only from inside
        /// this library. Outside code therefore cannot shape an arc in this stub, unlike
        /// VectorDraw, where all four are public get and set properties.
        /// </summary>
        public gPoint Center
        {
            get { return center; }
        }

        public double Radius { get; internal set; }

        public double StartAngle { get; internal set; }

        public double EndAngle { get; internal set; }

        /// <summary>
        /// The angle the arc runs through, in (0, 2π].
        /// </summary>
        private double Sweep
        {
            get
            {
                double sweep = (EndAngle - StartAngle) % (2 * Math.PI);
                return sweep <= 0 ? sweep + 2 * Math.PI : sweep;
            }
        }

        public gPoint getStartPoint()
        {
            return AtAngle(StartAngle);
        }

        public gPoint getEndPoint()
        {
            return AtAngle(EndAngle);
        }

        /// <summary>
        /// The point at arc length <paramref name="distance"/> from the start, or null past the end.
        /// </summary>
        public gPoint getPointAtDist(double distance)
        {
            return distance < 0 || distance > Length() + 1e-9 || Radius <= 0 ? null : AtAngle(StartAngle + distance / Radius);
        }

        public override double Length()
        {
            return Radius * Sweep;
        }

        private gPoint AtAngle(double angle)
        {
            return new gPoint(center.x + Radius * Math.Cos(angle), center.y + Radius * Math.Sin(angle), center.z);
        }

        public override gPoints GetSamplePoints(int segments, double unused)
        {
            return new gPoints(GeometryUtil.ArcPoints(center, Radius, StartAngle, Sweep, segments > 0 ? segments : 32));
        }

        internal override void Transform(Func<gPoint, gPoint> f)
        {
            bool mirror = GeometryUtil.Mirrors(f);
            double start = GeometryUtil.MapAngle(f, center, mirror ? EndAngle : StartAngle);
            double end = GeometryUtil.MapAngle(f, center, mirror ? StartAngle : EndAngle);
            Radius = GeometryUtil.MapLength(f, center, Radius, StartAngle);
            center = f(center);
            StartAngle = start;
            EndAngle = end;
        }

        internal override string XmlName
        {
            get { return "arc"; }
        }

        internal override void Save(XElement e)
        {
            base.Save(e);
            XmlIO.Set(e, "center", center);
            XmlIO.Set(e, "radius", Radius);
            XmlIO.Set(e, "start", StartAngle);
            XmlIO.Set(e, "end", EndAngle);
        }

        internal override void Load(XElement e)
        {
            base.Load(e);
            center = XmlIO.Pt(e, "center");
            Radius = XmlIO.Num(e, "radius", 0);
            StartAngle = XmlIO.Num(e, "start", 0);
            EndAngle = XmlIO.Num(e, "end", 0);
        }
    }

    public class vdCircle : vdCurve
    {
        private gPoint center = new gPoint();
        private double radius;

        public gPoint Center
        {
            get { return center; }
            set { Touch(); center = new gPoint(value); }
        }

        public double Radius
        {
            get { return radius; }
            set { Touch(); radius = value; }
        }

        /// <summary>
        /// The circle's plane normal; the stand-in draws every circle in plan.
        /// </summary>
        public Vector ExtrusionVector { get; set; }

        public override double Length()
        {
            return 2 * Math.PI * radius;
        }

        public override gPoints GetSamplePoints(int segments, double unused)
        {
            return new gPoints(GeometryUtil.ArcPoints(center, radius, 0, 2 * Math.PI, segments > 0 ? segments : 32));
        }

        internal override void Transform(Func<gPoint, gPoint> f)
        {
            radius = GeometryUtil.MapLength(f, center, radius, 0);
            center = f(center);
        }

        internal override string XmlName
        {
            get { return "circle"; }
        }

        internal override void Save(XElement e)
        {
            base.Save(e);
            XmlIO.Set(e, "center", center);
            XmlIO.Set(e, "radius", radius);
        }

        internal override void Load(XElement e)
        {
            base.Load(e);
            center = XmlIO.Pt(e, "center");
            radius = XmlIO.Num(e, "radius", 0);
        }
    }

    /// <summary>
    /// A rectangle, kept as its four corners in order.
    /// </summary>
    public class vdRect : vdCurve
    {
        /// <summary>
        /// Only Load and Transform change these corners, and no public property exposes them.
        /// VectorDraw's vdRect is instead set through its InsertionPoint, Width, Height and
        /// Rotation properties, which this stub does not have.
        /// </summary>
        private gPoint[] corners = { new gPoint(), new gPoint(), new gPoint(), new gPoint() };

        public override gPoints GetSamplePoints(int segments, double unused)
        {
            return new gPoints(new[] { new gPoint(corners[0]), new gPoint(corners[1]), new gPoint(corners[2]), new gPoint(corners[3]), new gPoint(corners[0]) });
        }

        internal override void Transform(Func<gPoint, gPoint> f)
        {
            corners = Array.ConvertAll(corners, p => f(p));
        }

        internal override string XmlName
        {
            get { return "rect"; }
        }

        internal override void Save(XElement e)
        {
            base.Save(e);
            XmlIO.AddPoints(e, corners);
        }

        internal override void Load(XElement e)
        {
            base.Load(e);
            List<gPoint> points = XmlIO.Points(e);
            if (points.Count == 4)
            {
                corners = points.ToArray();
            }
        }
    }
}
