// Stand-in for the VectorDraw CAD engine: the other figure kinds the program uses: vdPoint (a CAD
// point), vdPointCloud (measured points with palette colours), vdPolyhatch (a filled outline, used
// for colour previews) and vdDimension.
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Render;

namespace VectorDraw.Professional.vdFigures
{
    public class vdPoint : vdEntity
    {
        private gPoint insertionPoint = new gPoint();

        internal vdPoint()
        {
        }

        public vdPoint(vdDocument document, gPoint position)
        {
            SetUnRegisterDocument(document);
            setDocumentDefaults();
            insertionPoint = new gPoint(position);
        }

        public gPoint InsertionPoint
        {
            get { return insertionPoint; }
        }

        internal override void AddWires(List<gPoint[]> wires)
        {
            wires.Add(new[] { insertionPoint });
        }

        internal override void Transform(Func<gPoint, gPoint> f)
        {
            insertionPoint = f(insertionPoint);
        }

        internal override string XmlName
        {
            get { return "point"; }
        }

        internal override void Save(XElement e)
        {
            base.Save(e);
            XmlIO.Set(e, "position", insertionPoint);
        }

        internal override void Load(XElement e)
        {
            base.Load(e);
            insertionPoint = XmlIO.Pt(e, "position");
        }
    }

    /// <summary>
    /// Points kept in the figure's own coordinate system (ECSMatrix carries them to world), each
    /// with a palette colour when Colors is set.
    /// </summary>
    public class vdPointCloud : vdEntity
    {
        private gPoints cloud = new gPoints();
        private Int32Array colors = new Int32Array();
        private Matrix ecsMatrix = new Matrix();

        internal vdPointCloud()
        {
        }

        public vdPointCloud(vdDocument document)
        {
            SetUnRegisterDocument(document);
            setDocumentDefaults();
        }

        /// <summary>
        /// The points in the figure's own coordinates. Setting stores a copy.
        /// </summary>
        public gPoints points
        {
            get { return cloud; }
            set
            {
                Touch();
                cloud = new gPoints();
                foreach (gPoint p in value)
                {
                    cloud.Add(new gPoint(p));
                }
            }
        }

        /// <summary>
        /// One palette colour per point. Setting stores a copy.
        /// </summary>
        public Int32Array Colors
        {
            get { return colors; }
            set
            {
                Touch();
                colors = new Int32Array();
                for (int i = 0; i < value.Count; i++)
                {
                    colors.AddItem(value[i]);
                }
            }
        }

        public Matrix ECSMatrix
        {
            get { return ecsMatrix; }
            set { Touch(); ecsMatrix = new Matrix(value); }
        }

        /// <summary>
        /// Display only.
        /// </summary>
        public int PointSize { get; set; } = 1;

        /// <summary>
        /// Display only.
        /// </summary>
        public int digitQuality { get; set; }

        internal override void AddWires(List<gPoint[]> wires)
        {
            foreach (gPoint p in cloud)
            {
                wires.Add(new[] { ecsMatrix.Transform(p) });
            }
        }

        /// <summary>
        /// The points are carried to world coordinates, mapped, and kept in world coordinates.
        /// </summary>
        internal override void Transform(Func<gPoint, gPoint> f)
        {
            gPoints moved = new gPoints(cloud.Count);
            foreach (gPoint p in cloud)
            {
                moved.Add(f(ecsMatrix.Transform(p)));
            }
            cloud = moved;
            ecsMatrix = new Matrix();
        }

        internal override string XmlName
        {
            get { return "pointcloud"; }
        }

        /// <summary>
        /// Points are written in world coordinates; colours as one list of numbers.
        /// </summary>
        internal override void Save(XElement e)
        {
            base.Save(e);
            foreach (gPoint p in cloud)
            {
                e.Add(new XElement("p", XmlIO.Pt(ecsMatrix.Transform(p))));
            }
            if (colors.Count > 0)
            {
                string[] numbers = new string[colors.Count];
                for (int i = 0; i < numbers.Length; i++)
                {
                    numbers[i] = colors[i].ToString();
                }
                e.Add(new XElement("colors", string.Join(" ", numbers)));
            }
        }

        internal override void Load(XElement e)
        {
            base.Load(e);
            ecsMatrix = new Matrix();
            cloud = new gPoints();
            foreach (gPoint p in XmlIO.Points(e))
            {
                cloud.Add(p);
            }
            colors = new Int32Array();
            XElement list = e.Element("colors");
            if (list != null)
            {
                foreach (string n in list.Value.Split(new[] { ' ', '\t', '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    colors.AddItem(int.Parse(n));
                }
            }
        }
    }

    /// <summary>
    /// A filled area bounded by loops of curves. The program draws it as a preview only.
    /// </summary>
    public class vdPolyhatch : vdEntity
    {
        public vdPolyhatch()
        {
        }

        public vdPolyhatch(vdDocument document)
        {
            SetUnRegisterDocument(document);
            setDocumentDefaults();
        }

        public vdPolyCurves PolyCurves { get; } = new vdPolyCurves();

        public vdHatchProperties HatchProperties { get; set; } = new vdHatchProperties();

        /// <summary>
        /// Draws the hatch on <paramref name="render"/> (its outline in the stand-in).
        /// </summary>
        public void Draw(vdRender render)
        {
            render?.DrawFigure(this);
        }

        internal override void AddWires(List<gPoint[]> wires)
        {
            foreach (vdCurves loop in PolyCurves)
            {
                foreach (vdCurve curve in loop)
                {
                    curve.AddWires(wires);
                }
            }
        }

        internal override string XmlName
        {
            get { return "polyhatch"; }
        }
    }

    /// <summary>
    /// A dimension; the stand-in keeps no geometry for it.
    /// </summary>
    public class vdDimension : vdEntity
    {
        public vdBlock UserBlock { get; set; }

        internal override string XmlName
        {
            get { return "dimension"; }
        }
    }
}
