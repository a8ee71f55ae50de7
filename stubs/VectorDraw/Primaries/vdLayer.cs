// Stand-in for the VectorDraw CAD engine: vdLayer, a named layer of the drawing with its on,
// frozen and lock states and its pen.
using System.Xml.Linq;
using VectorDraw.Professional.Constants;
using VectorDraw.Professional.vdObjects;

namespace VectorDraw.Professional.vdPrimaries
{
    public class vdLayer : vdNamedPrimary
    {
        private bool frozen;
        private bool locked;
        private bool on = true;
        private vdColor penColor = new vdColor { ColorIndex = 7 };
        private vdLineType lineType;
        private VdConstLineWeight lineWeight = VdConstLineWeight.LW_BYBLOCK;

        /// <summary>
        /// A frozen layer is neither shown nor used by the jobs.
        /// </summary>
        public bool Frozen
        {
            get { return frozen; }
            set { Touch(); frozen = value; }
        }

        public bool Lock
        {
            get { return locked; }
            set { Touch(); locked = value; }
        }

        public bool On
        {
            get { return on; }
            set { Touch(); on = value; }
        }

        public vdColor PenColor
        {
            get { return penColor; }
            set { Touch(); penColor = value ?? new vdColor { ColorIndex = 7 }; }
        }

        /// <summary>
        /// The layer's line type; CONTINUOUS when none was given.
        /// </summary>
        public vdLineType LineType
        {
            get { return lineType ?? Document?.LineTypes.Solid; }
            set { Touch(); lineType = value; }
        }

        public VdConstLineWeight LineWeight
        {
            get { return lineWeight; }
            set { Touch(); lineWeight = value; }
        }

        internal override string XmlName
        {
            get { return "layer"; }
        }

        internal override void Save(XElement e)
        {
            base.Save(e);
            penColor.Save(e, "color");
            if (frozen)
            {
                e.SetAttributeValue("frozen", "true");
            }
            if (locked)
            {
                e.SetAttributeValue("lock", "true");
            }
            if (!on)
            {
                e.SetAttributeValue("on", "false");
            }
            if (lineType != null)
            {
                e.SetAttributeValue("linetype", lineType.Name);
            }
            if (lineWeight != VdConstLineWeight.LW_BYBLOCK)
            {
                e.SetAttributeValue("lineweight", (int)lineWeight);
            }
        }

        internal override void Load(XElement e)
        {
            base.Load(e);
            penColor = vdColor.Load(e, "color", 7);
            frozen = XmlIO.Bool(e, "frozen", false);
            locked = XmlIO.Bool(e, "lock", false);
            on = XmlIO.Bool(e, "on", true);
            string type = XmlIO.Str(e, "linetype", null);
            lineType = type == null ? null : Document?.LineTypes.FindName(type);
            lineWeight = (VdConstLineWeight)XmlIO.Int(e, "lineweight", (int)VdConstLineWeight.LW_BYBLOCK);
        }
    }
}
