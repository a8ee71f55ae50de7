// Stand-in for the VectorDraw CAD engine: vdBlock, a named set of figures (a symbol) that inserts
// place in the drawing. Its attribute definitions become the attributes of each new insert.
using System.Xml.Linq;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdCollections;

namespace VectorDraw.Professional.vdPrimaries
{
    public class vdBlock : vdNamedPrimary
    {
        private gPoint origin = new gPoint();

        public vdBlock()
        {
            Entities = new vdEntities(this);
        }

        /// <summary>
        /// The block's base point: it lands on an insert's insertion point.
        /// </summary>
        public gPoint Origin
        {
            get { return origin; }
            set { Touch(); origin = new gPoint(value); }
        }

        public vdEntities Entities { get; }

        /// <summary>
        /// The extents of the block's figures in block coordinates (a method here, a property on
        /// figures).
        /// </summary>
        public Box BoundingBox()
        {
            return Entities.GetBoundingBox(false, false);
        }

        internal override string XmlName
        {
            get { return "block"; }
        }

        internal override void Save(XElement e)
        {
            base.Save(e);
            XmlIO.Set(e, "origin", origin);
        }

        internal override void Load(XElement e)
        {
            base.Load(e);
            origin = XmlIO.Pt(e, "origin");
        }
    }
}
