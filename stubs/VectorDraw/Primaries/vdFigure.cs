// Stand-in for the VectorDraw CAD engine: vdFigure, the base of every drawable object. Each kind
// gives its geometry as world-space wire lines (used for extents, picking and drawing), transforms
// its points for Transformby, and writes its state as XML.
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdObjects;

namespace VectorDraw.Professional.vdPrimaries
{
    public class vdFigure : vdPrimary
    {
        private vdLayer layer;
        private vdColor penColor = new vdColor();
        private vdLineType lineType;
        private VisibilityEnum visible = VisibilityEnum.Visible;

        public enum VisibilityEnum
        {
            Visible,
            Invisible
        }

        /// <summary>
        /// The figure's layer; a figure never given one is on layer "0" of its document.
        /// </summary>
        public vdLayer Layer
        {
            get { return layer ?? Document?.Layers.FindName("0"); }
            set { Touch(); layer = value; }
        }

        public vdColor PenColor
        {
            get { return penColor; }
            set { Touch(); penColor = value ?? new vdColor(); }
        }

        /// <summary>
        /// The line type; null means the layer's.
        /// </summary>
        public vdLineType LineType
        {
            get { return lineType; }
            set { Touch(); lineType = value; }
        }

        public VisibilityEnum visibility
        {
            get { return visible; }
            set { Touch(); visible = value; }
        }

        /// <summary>
        /// The grip mark of a selected figure. It is a plain stored value: the point selection
        /// dialog keeps its selection in it.
        /// </summary>
        public bool ShowGrips { get; set; }

        public bool HighLight { get; set; }

        /// <summary>
        /// The 3D extents of the figure in world coordinates.
        /// </summary>
        public virtual Box BoundingBox
        {
            get { return WireBox(); }
        }

        public override void setDocumentDefaults()
        {
            if (Document != null)
            {
                layer = Document.ActiveLayer;
            }
            penColor = new vdColor();
            lineType = null;
        }

        /// <summary>
        /// Moves, turns or scales the figure in place.
        /// </summary>
        public void Transformby(Matrix matrix)
        {
            Touch();
            Transform(matrix.Transform);
        }

        /// <summary>
        /// A copy of the figure bound to <paramref name="document"/>, held by no collection. A
        /// layer of the same name is looked up (and made when missing) in that document.
        /// </summary>
        public object Clone(vdDocument document)
        {
            XElement state = Snapshot();
            vdFigure copy = Create(XmlName);
            if (document != null)
            {
                PrepareCopyInto(document);
            }
            copy.Document = document;
            copy.Load(state);
            return copy;
        }

        /// <summary>
        /// Copies into <paramref name="document"/> the table items the figure names (its layer; an
        /// insert's block) when they are missing there.
        /// </summary>
        internal virtual void PrepareCopyInto(vdDocument document)
        {
            if (document != Document && layer != null)
            {
                document.Layers.InsertCopyOf(layer);
            }
        }

        /// <summary>
        /// Binds the figure (and the parts it holds) to another document.
        /// </summary>
        internal virtual void Rebind(vdDocument document)
        {
            Document = document;
        }

        /// <summary>
        /// Puts a figure added to a drawing without a layer on the active layer.
        /// </summary>
        internal void EnsureLayer()
        {
            if (layer == null && Document != null)
            {
                layer = Document.ActiveLayer;
            }
        }

        /// <summary>
        /// Gives <paramref name="other"/> this figure's document, layer, colour and line type.
        /// </summary>
        internal void CopyLookTo(vdFigure other)
        {
            other.Document = Document;
            other.layer = layer;
            other.penColor = penColor.Copy();
            other.lineType = lineType;
        }

        /// <summary>
        /// Maps every point of the figure through <paramref name="f"/> (an affine map), without
        /// recording undo.
        /// </summary>
        internal virtual void Transform(Func<gPoint, gPoint> f)
        {
        }

        /// <summary>
        /// Adds the figure's lines in world coordinates; a one-point array is a dot.
        /// </summary>
        internal virtual void AddWires(List<gPoint[]> wires)
        {
        }

        internal Box WireBox()
        {
            Box box = new Box();
            List<gPoint[]> wires = new List<gPoint[]>();
            AddWires(wires);
            foreach (gPoint[] wire in wires)
            {
                foreach (gPoint p in wire)
                {
                    box.AddPoint(p);
                }
            }
            return box;
        }

        /// <summary>
        /// The plan distance from <paramref name="p"/> to the nearest wire of the figure.
        /// </summary>
        internal virtual double PickDistance(gPoint p)
        {
            List<gPoint[]> wires = new List<gPoint[]>();
            AddWires(wires);
            double best = double.MaxValue;
            foreach (gPoint[] wire in wires)
            {
                if (wire.Length == 1)
                {
                    best = Math.Min(best, p.Distance2D(wire[0]));
                }
                for (int i = 0; i + 1 < wire.Length; i++)
                {
                    best = Math.Min(best, GeometryUtil.SegmentDistance2D(p, wire[i], wire[i + 1]));
                }
            }
            return best;
        }

        internal override void Save(XElement e)
        {
            base.Save(e);
            if (layer != null)
            {
                e.SetAttributeValue("layer", layer.Name);
            }
            if (penColor.ColorIndex != 256 || penColor.AlphaBlending != 255)
            {
                penColor.Save(e, "color");
            }
            if (lineType != null)
            {
                e.SetAttributeValue("linetype", lineType.Name);
            }
            if (visible == VisibilityEnum.Invisible)
            {
                e.SetAttributeValue("visible", "false");
            }
        }

        internal override void Load(XElement e)
        {
            base.Load(e);
            string name = XmlIO.Str(e, "layer", null);
            layer = name == null || Document == null ? null : Document.Layers.FindName(name) ?? Document.Layers.Add(name);
            penColor = vdColor.Load(e, "color", 256);
            name = XmlIO.Str(e, "linetype", null);
            lineType = name == null || Document == null ? null : Document.LineTypes.FindName(name);
            visible = XmlIO.Bool(e, "visible", true) ? VisibilityEnum.Visible : VisibilityEnum.Invisible;
        }

        /// <summary>
        /// A new, empty figure of the kind written under element <paramref name="name"/>, or null.
        /// </summary>
        internal static vdFigure Create(string name)
        {
            switch (name)
            {
                case "line": return new VectorDraw.Professional.vdFigures.vdLine();
                case "polyline": return new VectorDraw.Professional.vdFigures.vdPolyline();
                case "circle": return new VectorDraw.Professional.vdFigures.vdCircle();
                case "arc": return new VectorDraw.Professional.vdFigures.vdArc();
                case "rect": return new VectorDraw.Professional.vdFigures.vdRect();
                case "point": return new VectorDraw.Professional.vdFigures.vdPoint();
                case "text": return new VectorDraw.Professional.vdFigures.vdText();
                case "attrib": return new VectorDraw.Professional.vdFigures.vdAttrib();
                case "attribdef": return new VectorDraw.Professional.vdFigures.vdAttribDef();
                case "insert": return new VectorDraw.Professional.vdFigures.vdInsert();
                case "polyface": return new VectorDraw.Professional.vdFigures.vdPolyface();
                case "face3d": return new VectorDraw.Professional.vdFigures.vd3DFace();
                case "pointcloud": return new VectorDraw.Professional.vdFigures.vdPointCloud();
                case "polyhatch": return new VectorDraw.Professional.vdFigures.vdPolyhatch();
                case "dimension": return new VectorDraw.Professional.vdFigures.vdDimension();
                default: return null;
            }
        }
    }
}
