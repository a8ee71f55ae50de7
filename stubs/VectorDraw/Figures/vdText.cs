// Stand-in for the VectorDraw CAD engine: vdText (a single line of text) and the block attribute
// kinds vdAttribDef (a field of a block, with its default value) and vdAttrib (the value of that
// field on one insert).
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using VectorDraw.Geometry;
using VectorDraw.Professional.Constants;
using VectorDraw.Professional.vdObjects;

namespace VectorDraw.Professional.vdFigures
{
    public class vdText : vdEntity
    {
        private string textString = "";
        private gPoint insertionPoint = new gPoint();
        private double height = 1;
        private double rotation;
        private VdConstHorJust horJustify = VdConstHorJust.VdTextHorLeft;
        private VdConstVerJust verJustify = VdConstVerJust.VdTextVerBaseLine;

        internal vdText()
        {
        }

        public vdText(vdDocument document, string text, gPoint position, double size)
        {
            SetUnRegisterDocument(document);
            setDocumentDefaults();
            textString = text ?? "";
            insertionPoint = new gPoint(position);
            height = size;
        }

        /// <summary>
        /// The text shown (for an attribute, its value).
        /// </summary>
        public virtual string TextString
        {
            get { return textString; }
            internal set { Touch(); textString = value ?? ""; }
        }

        /// <summary>
        /// The point the text is justified on. For an attribute it is in the block's coordinates.
        /// </summary>
        internal gPoint InsertionPoint
        {
            get { return insertionPoint; }
            set { insertionPoint = new gPoint(value); }
        }

        internal double Height
        {
            get { return height; }
            set { height = value; }
        }

        /// <summary>
        /// The direction of the base line, radians counter-clockwise from +x.
        /// </summary>
        public double Rotation
        {
            get { return rotation; }
            set { Touch(); rotation = value; }
        }

        public VdConstHorJust HorJustify
        {
            get { return horJustify; }
            set { Touch(); horJustify = value; }
        }

        public VdConstVerJust VerJustify
        {
            get { return verJustify; }
            set { Touch(); verJustify = value; }
        }

        /// <summary>
        /// The text's plane normal; the stand-in shows every text in plan.
        /// </summary>
        public Vector ExtrusionVector { get; set; }

        /// <summary>
        /// The placement in world coordinates (an attribute goes through its insert).
        /// </summary>
        internal virtual void WorldPlacement(out gPoint position, out double worldHeight, out double worldRotation)
        {
            position = insertionPoint;
            worldHeight = height;
            worldRotation = rotation;
        }

        /// <summary>
        /// The four corners of the text's box in world coordinates: the width is taken as
        /// 0.8 × height per character, and the box is placed by the justification.
        /// </summary>
        internal gPoint[] Corners()
        {
            WorldPlacement(out gPoint p, out double h, out double r);
            double w = 0.8 * h * Math.Max(TextString.Length, 1);
            double x0 = horJustify == VdConstHorJust.VdTextHorCenter ? -w / 2 : horJustify == VdConstHorJust.VdTextHorRight ? -w : 0;
            double y0 = verJustify == VdConstVerJust.VdTextVerTop ? -h : verJustify == VdConstVerJust.VdTextVerBottom ? 0 : -0.2 * h;
            double[,] box = { { x0, y0 }, { x0 + w, y0 }, { x0 + w, y0 + h }, { x0, y0 + h } };
            gPoint[] corners = new gPoint[4];
            for (int i = 0; i < 4; i++)
            {
                corners[i] = new gPoint(p.x + box[i, 0] * Math.Cos(r) - box[i, 1] * Math.Sin(r), p.y + box[i, 0] * Math.Sin(r) + box[i, 1] * Math.Cos(r), p.z);
            }
            return corners;
        }

        internal override void AddWires(List<gPoint[]> wires)
        {
            gPoint[] c = Corners();
            wires.Add(new[] { c[0], c[1], c[2], c[3], c[0] });
        }

        /// <summary>
        /// Zero inside the text's box, otherwise the distance to its outline.
        /// </summary>
        internal override double PickDistance(gPoint p)
        {
            gPoint[] c = Corners();
            bool inside = true;
            for (int i = 0; i < 4; i++)
            {
                gPoint a = c[i], b = c[(i + 1) % 4];
                inside &= (b.x - a.x) * (p.y - a.y) - (b.y - a.y) * (p.x - a.x) >= 0;
            }
            return inside ? 0 : base.PickDistance(p);
        }

        internal override void Transform(Func<gPoint, gPoint> f)
        {
            height = GeometryUtil.MapLength(f, insertionPoint, height, rotation + Math.PI / 2);
            rotation = GeometryUtil.MapAngle(f, insertionPoint, rotation);
            insertionPoint = f(insertionPoint);
        }

        internal override string XmlName
        {
            get { return "text"; }
        }

        internal override void Save(XElement e)
        {
            base.Save(e);
            XmlIO.Set(e, "position", insertionPoint);
            XmlIO.Set(e, "height", height);
            if (rotation != 0)
            {
                XmlIO.Set(e, "rotation", rotation);
            }
            if (horJustify != VdConstHorJust.VdTextHorLeft)
            {
                e.SetAttributeValue("hjust", horJustify == VdConstHorJust.VdTextHorCenter ? "center" : "right");
            }
            if (verJustify != VdConstVerJust.VdTextVerBaseLine)
            {
                e.SetAttributeValue("vjust", verJustify == VdConstVerJust.VdTextVerTop ? "top" : "bottom");
            }
            e.SetAttributeValue("text", textString);
        }

        internal override void Load(XElement e)
        {
            base.Load(e);
            insertionPoint = XmlIO.Pt(e, "position");
            height = XmlIO.Num(e, "height", 1);
            rotation = XmlIO.Num(e, "rotation", 0);
            string h = XmlIO.Str(e, "hjust", "left"), v = XmlIO.Str(e, "vjust", "baseline");
            horJustify = h == "center" ? VdConstHorJust.VdTextHorCenter : h == "right" ? VdConstHorJust.VdTextHorRight : VdConstHorJust.VdTextHorLeft;
            verJustify = v == "top" ? VdConstVerJust.VdTextVerTop : v == "bottom" ? VdConstVerJust.VdTextVerBottom : VdConstVerJust.VdTextVerBaseLine;
            textString = XmlIO.Str(e, "text", "");
        }

        /// <summary>
        /// Gives <paramref name="other"/> this text's placement, size and justification.
        /// </summary>
        internal void CopyTextTo(vdText other)
        {
            CopyLookTo(other);
            other.insertionPoint = new gPoint(insertionPoint);
            other.height = height;
            other.rotation = rotation;
            other.horJustify = horJustify;
            other.verJustify = verJustify;
            other.textString = textString;
        }
    }

    /// <summary>
    /// A field of a block: its tag names it, its value is the default that each new insert gets.
    /// </summary>
    public class vdAttribDef : vdText
    {
        internal string Tag = "";

        internal vdAttribDef()
        {
        }

        public string ValueString
        {
            get { return TextString; }
        }

        internal override string XmlName
        {
            get { return "attribdef"; }
        }

        internal override void Save(XElement e)
        {
            base.Save(e);
            e.SetAttributeValue("tag", Tag);
        }

        internal override void Load(XElement e)
        {
            base.Load(e);
            Tag = XmlIO.Str(e, "tag", "");
        }
    }

    /// <summary>
    /// The value of one block field on an insert. Its position is in the block's coordinates, so it
    /// follows the insert wherever the insert goes.
    /// </summary>
    public class vdAttrib : vdText
    {
        internal string Tag = "";

        internal vdAttrib()
        {
        }

        public string ValueString
        {
            get { return TextString; }
            set { TextString = value; }
        }

        internal vdInsert Insert
        {
            get { return Owner as vdInsert; }
        }

        /// <summary>
        /// A change to an attribute is a change to its insert.
        /// </summary>
        internal override void Touch()
        {
            Insert?.Touch();
        }

        internal override void WorldPlacement(out gPoint position, out double worldHeight, out double worldRotation)
        {
            base.WorldPlacement(out position, out worldHeight, out worldRotation);
            if (Insert != null)
            {
                position = Insert.ToWorld(position);
                worldHeight *= Math.Abs(Insert.Yscale);
                worldRotation += Insert.Rotation;
            }
        }

        /// <summary>
        /// A free text showing the value where the attribute stands in the world.
        /// </summary>
        internal vdText ToWorldText()
        {
            vdText text = new vdText();
            CopyTextTo(text);
            WorldPlacement(out gPoint position, out double worldHeight, out double worldRotation);
            text.InsertionPoint = position;
            text.Height = worldHeight;
            text.Rotation = worldRotation;
            return text;
        }

        internal override string XmlName
        {
            get { return "attrib"; }
        }

        internal override void Save(XElement e)
        {
            base.Save(e);
            e.SetAttributeValue("tag", Tag);
        }

        internal override void Load(XElement e)
        {
            base.Load(e);
            Tag = XmlIO.Str(e, "tag", "");
        }
    }
}
