// Stand-in for the VectorDraw CAD engine: vdInsert, a placed copy of a block (a survey point is an
// insert of a symbol block marked MM_PNT) with its attribute values, and vdAttributes, the list of
// those values.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Linq;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;

namespace VectorDraw.Professional.vdFigures
{
    public class vdInsert : vdEntity
    {
        private vdBlock block;
        private gPoint insertionPoint = new gPoint();
        private double xscale = 1, yscale = 1, zscale = 1, rotation;

        public vdInsert()
        {
            Attributes = new vdAttributes(this);
        }

        public vdInsert(vdDocument document, vdBlock block, gPoint position)
            : this()
        {
            SetUnRegisterDocument(document);
            setDocumentDefaults();
            this.block = block;
            insertionPoint = new gPoint(position);
        }

        public vdAttributes Attributes { get; }

        public vdBlock Block
        {
            get { return block; }
            set { Touch(); block = value; }
        }

        public gPoint InsertionPoint
        {
            get { return insertionPoint; }
            set { Touch(); insertionPoint = new gPoint(value); }
        }

        public double Xscale
        {
            get { return xscale; }
            set { Touch(); xscale = value; }
        }

        public double Yscale
        {
            get { return yscale; }
            set { Touch(); yscale = value; }
        }

        public double Zscale
        {
            get { return zscale; }
            set { Touch(); zscale = value; }
        }

        /// <summary>
        /// The turn of the block about the insertion point, radians counter-clockwise.
        /// </summary>
        public double Rotation
        {
            get { return rotation; }
            set { Touch(); rotation = value; }
        }

        /// <summary>
        /// Display only: the stand-in shows inserts in plan.
        /// </summary>
        public bool AlignToView { get; set; }

        internal double ScaleFactor
        {
            get { return Math.Max(Math.Abs(xscale), 1e-12); }
        }

        /// <summary>
        /// Adds an attribute, holding the block's default value, for each attribute definition of
        /// the block that the insert does not have yet.
        /// </summary>
        public void CreateDefaultAttributes()
        {
            if (block == null)
            {
                return;
            }
            Touch();
            foreach (vdFigure figure in block.Entities)
            {
                vdAttribDef def = figure as vdAttribDef;
                if (def != null && !def.Deleted && Attributes.FindTagName(def.Tag) == null)
                {
                    vdAttrib attrib = new vdAttrib();
                    def.CopyTextTo(attrib);
                    attrib.Tag = def.Tag;
                    attrib.visibility = def.visibility;
                    if (def.Layer == null || def.Layer.Name == "0")
                    {
                        attrib.Layer = Layer;
                    }
                    Attributes.Add(attrib);
                }
            }
        }

        /// <summary>
        /// The block's figures placed in world coordinates, as new figures held by no list. Figures
        /// on layer "0" take the insert's layer; visible attributes become texts showing their
        /// values (and replace the block's definitions of them).
        /// </summary>
        public vdEntities Explode()
        {
            vdEntities result = new vdEntities();
            if (block != null)
            {
                foreach (vdFigure figure in block.Entities)
                {
                    if (figure.Deleted || figure is vdAttribDef def && Attributes.FindTagName(def.Tag) != null)
                    {
                        continue;
                    }
                    vdFigure copy = (vdFigure)figure.Clone(Document);
                    copy.Transform(ToWorld);
                    if (copy.Layer == null || copy.Layer.Name == "0")
                    {
                        copy.Layer = Layer;
                    }
                    result.AddItem(copy);
                }
            }
            foreach (vdAttrib attrib in Attributes)
            {
                if (attrib.visibility == VisibilityEnum.Visible && !attrib.Deleted)
                {
                    result.AddItem(attrib.ToWorldText());
                }
            }
            return result;
        }

        /// <summary>
        /// A point of the block placed in world coordinates.
        /// </summary>
        internal gPoint ToWorld(gPoint p)
        {
            gPoint o = block?.Origin ?? new gPoint();
            double dx = (p.x - o.x) * xscale, dy = (p.y - o.y) * yscale, dz = (p.z - o.z) * zscale;
            double c = Math.Cos(rotation), s = Math.Sin(rotation);
            return new gPoint(insertionPoint.x + dx * c - dy * s, insertionPoint.y + dx * s + dy * c, insertionPoint.z + dz);
        }

        /// <summary>
        /// A world point carried back into the block's coordinates.
        /// </summary>
        internal gPoint ToBlock(gPoint p)
        {
            return ToBlock(p, block?.Origin ?? new gPoint(), insertionPoint, new gPoint(xscale, yscale, zscale), rotation);
        }

        /// <summary>
        /// A world point carried back into the coordinates of a block with base point
        /// <paramref name="origin"/>, inserted at <paramref name="position"/> with these scales and
        /// rotation.
        /// </summary>
        internal static gPoint ToBlock(gPoint p, gPoint origin, gPoint position, gPoint scale, double rotation)
        {
            double c = Math.Cos(rotation), s = Math.Sin(rotation);
            double dx = p.x - position.x, dy = p.y - position.y;
            double bx = dx * c + dy * s, by = -dx * s + dy * c;
            return new gPoint(origin.x + bx / NonZero(scale.x), origin.y + by / NonZero(scale.y), origin.z + (p.z - position.z) / NonZero(scale.z));
        }

        private static double NonZero(double v)
        {
            return v == 0 ? 1e-12 : v;
        }

        /// <summary>
        /// The block-to-world matrix.
        /// </summary>
        internal Matrix BlockMatrix()
        {
            return MatrixUtil.FromMap(ToWorld);
        }

        internal override void AddWires(List<gPoint[]> wires)
        {
            AddBlockWires(wires);
            foreach (vdAttrib attrib in Attributes)
            {
                if (attrib.visibility == VisibilityEnum.Visible && !attrib.Deleted)
                {
                    attrib.AddWires(wires);
                }
            }
        }

        /// <summary>
        /// The insertion point and the block's figures in world coordinates, without the
        /// attributes.
        /// </summary>
        internal void AddBlockWires(List<gPoint[]> wires)
        {
            wires.Add(new[] { new gPoint(insertionPoint) });
            if (block != null)
            {
                List<gPoint[]> inner = new List<gPoint[]>();
                foreach (vdFigure figure in block.Entities)
                {
                    if (!figure.Deleted && !(figure is vdAttribDef))
                    {
                        figure.AddWires(inner);
                    }
                }
                foreach (gPoint[] wire in inner)
                {
                    wires.Add(Array.ConvertAll(wire, ToWorld));
                }
            }
        }

        internal override void Transform(Func<gPoint, gPoint> f)
        {
            bool mirror = GeometryUtil.Mirrors(f);
            double sx = GeometryUtil.MapLength(f, insertionPoint, 1, rotation);
            double sy = GeometryUtil.MapLength(f, insertionPoint, 1, rotation + Math.PI / 2);
            gPoint up = f(new gPoint(insertionPoint.x, insertionPoint.y, insertionPoint.z + 1));
            gPoint moved = f(insertionPoint);
            zscale *= GeometryUtil.Dist3D(up, moved);
            xscale *= sx;
            yscale *= mirror ? -sy : sy;
            rotation = GeometryUtil.MapAngle(f, insertionPoint, rotation);
            insertionPoint = moved;
        }

        internal override string XmlName
        {
            get { return "insert"; }
        }

        internal override void Save(XElement e)
        {
            base.Save(e);
            e.SetAttributeValue("block", block?.Name);
            XmlIO.Set(e, "position", insertionPoint);
            if (xscale != 1 || yscale != 1 || zscale != 1)
            {
                e.SetAttributeValue("scale", XmlIO.Num(xscale) + " " + XmlIO.Num(yscale) + " " + XmlIO.Num(zscale));
            }
            if (rotation != 0)
            {
                XmlIO.Set(e, "rotation", rotation);
            }
            foreach (vdAttrib attrib in Attributes)
            {
                if (!attrib.Deleted)
                {
                    e.Add(attrib.Snapshot());
                }
            }
        }

        internal override void Load(XElement e)
        {
            base.Load(e);
            string name = XmlIO.Str(e, "block", null);
            block = name == null ? null : Document?.Blocks.FindName(name);
            insertionPoint = XmlIO.Pt(e, "position");
            gPoint scale = e.Attribute("scale") == null ? new gPoint(1, 1, 1) : XmlIO.Pt(e, "scale");
            xscale = scale.x;
            yscale = scale.y;
            zscale = scale.z;
            rotation = XmlIO.Num(e, "rotation", 0);
            Attributes.Clear();
            foreach (XElement a in e.Elements("attrib"))
            {
                vdAttrib attrib = new vdAttrib();
                attrib.SetUnRegisterDocument(Document);
                attrib.Load(a);
                Attributes.Attach(attrib);
            }
        }

        internal override void Rebind(vdDocument document)
        {
            base.Rebind(document);
            foreach (vdAttrib attrib in Attributes)
            {
                attrib.Rebind(document);
            }
        }

        /// <summary>
        /// Copies the block into <paramref name="document"/> when the insert is cloned there.
        /// </summary>
        internal override void PrepareCopyInto(vdDocument document)
        {
            base.PrepareCopyInto(document);
            if (block != null && document != Document)
            {
                document.Blocks.InsertCopyOf(block);
            }
        }
    }

    /// <summary>
    /// The attribute values of an insert, found by their tags.
    /// </summary>
    public class vdAttributes : IEnumerable<vdAttrib>
    {
        private readonly List<vdAttrib> items = new List<vdAttrib>();
        private readonly vdInsert insert;

        internal vdAttributes(vdInsert insert)
        {
            this.insert = insert;
        }

        /// <summary>
        /// The attribute with that tag (ignoring case), or null.
        /// </summary>
        public vdAttrib FindTagName(string tag)
        {
            foreach (vdAttrib attrib in items)
            {
                if (!attrib.Deleted && string.Equals(attrib.Tag, tag, StringComparison.OrdinalIgnoreCase))
                {
                    return attrib;
                }
            }
            return null;
        }

        public void RemoveAll()
        {
            insert.Touch();
            Clear();
        }

        internal void Add(vdAttrib attrib)
        {
            insert.Touch();
            Attach(attrib);
        }

        internal void Attach(vdAttrib attrib)
        {
            attrib.SetUnRegisterDocument(insert.Document);
            attrib.Owner = insert;
            items.Add(attrib);
        }

        internal void Clear()
        {
            foreach (vdAttrib attrib in items)
            {
                attrib.Owner = null;
            }
            items.Clear();
        }

        public IEnumerator<vdAttrib> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return items.GetEnumerator();
        }
    }
}
