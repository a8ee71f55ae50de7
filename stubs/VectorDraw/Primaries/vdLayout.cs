// Stand-in for the VectorDraw CAD engine: vdLayout, a space that holds figures (the model and any
// paper layouts), and picking a figure under a pixel of the view.
using System.Drawing;
using System.Xml.Linq;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;

namespace VectorDraw.Professional.vdPrimaries
{
    public class vdLayout : vdNamedPrimary
    {

        public vdLayout()
        {
            Entities = new vdEntities(this);
        }

        public vdEntities Entities { get; }

        /// <summary>
        /// The view looks straight down: the stand-in shows every layout in a top view.
        /// </summary>
        public Vector ViewDir
        {
            get { return new Vector(0, 0, 1); }
        }

        public vdFigure GetEntityFromPoint(Point pixel, int pickSize, bool unused)
        {
            return Pick(pixel, pickSize);
        }

        /// <summary>
        /// As <see cref="GetEntityFromPoint(Point, int, bool)"/>; layer locks are not enforced, so
        /// the lock method makes no difference.
        /// </summary>
        public vdFigure GetEntityFromPoint(Point pixel, int pickSize, bool unused, vdDocument.LockLayerMethodEnum lockMethod)
        {
            return Pick(pixel, pickSize);
        }

        /// <summary>
        /// Picks into a block: when the figure under the pixel is an insert, returns the attribute
        /// or block figure under the pixel, with the insert in <paramref name="blockPick"/> and its
        /// block-to-world matrix in <paramref name="matrix"/>. Otherwise returns the figure itself.
        /// </summary>
        public vdFigure GetInnerEntityFromPoint(out Matrix matrix, out vdFigure blockPick, Point pixel, int pickSize, bool unused)
        {
            matrix = new Matrix();
            blockPick = null;
            vdFigure fig = Pick(pixel, pickSize);
            vdInsert insert = fig as vdInsert;
            if (insert == null)
            {
                return fig;
            }
            gPoint world = Document.PixelToWorld(pixel.X, pixel.Y);
            double tolerance = PickTolerance(pickSize);
            vdFigure best = null;
            double bestDistance = tolerance;
            foreach (vdAttrib attrib in insert.Attributes)
            {
                double d = attrib.PickDistance(world);
                if (!attrib.Deleted && attrib.visibility == vdFigure.VisibilityEnum.Visible && d <= bestDistance)
                {
                    best = attrib;
                    bestDistance = d;
                }
            }
            if (best == null && insert.Block != null)
            {
                gPoint local = insert.ToBlock(world);
                double scale = insert.ScaleFactor;
                foreach (vdFigure inner in insert.Block.Entities)
                {
                    double d = inner.PickDistance(local) * scale;
                    if (!inner.Deleted && d <= bestDistance)
                    {
                        best = inner;
                        bestDistance = d;
                    }
                }
            }
            if (best != null)
            {
                blockPick = insert;
                matrix = insert.BlockMatrix();
            }
            return best;
        }

        private double PickTolerance(int pickSize)
        {
            return System.Math.Max(pickSize, 2) / 2.0 * Document.PixelSize;
        }

        /// <summary>
        /// The visible figure nearest to the pixel within half the pick size; the later one wins a
        /// tie, as it is drawn on top. A surface that only holds the pixel counts as at the edge of
        /// the pick size, so that a figure drawn near the pixel wins over it.
        /// </summary>
        private vdFigure Pick(Point pixel, int pickSize)
        {
            if (Document == null)
            {
                return null;
            }
            gPoint world = Document.PixelToWorld(pixel.X, pixel.Y);
            double tolerance = PickTolerance(pickSize);
            double bestDistance = tolerance;
            vdFigure best = null;
            foreach (vdFigure fig in Entities)
            {
                if (fig.Deleted || fig.visibility == vdFigure.VisibilityEnum.Invisible || fig.Layer != null && (fig.Layer.Frozen || !fig.Layer.On))
                {
                    continue;
                }
                double d = fig.PickDistance(world);
                if (d == 0 && fig is vdPolyface)
                {
                    d = tolerance;
                }
                if (d <= bestDistance)
                {
                    best = fig;
                    bestDistance = d;
                }
            }
            return best;
        }

        internal override string XmlName
        {
            get { return "layout"; }
        }

        internal override void Save(XElement e)
        {
            base.Save(e);
        }

        internal override void Load(XElement e)
        {
            base.Load(e);
        }
    }
}
