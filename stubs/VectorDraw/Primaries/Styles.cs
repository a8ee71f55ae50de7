// Stand-in for the VectorDraw CAD engine: the style table items (line types, text styles,
// dimension styles, multiline styles, hatch patterns, image definitions). They only hold a name,
// extended properties and the few settings the program writes.
using System.Xml.Linq;
using VectorDraw.Professional.vdPrimaries;

namespace VectorDraw.Professional.vdPrimaries
{
    public class vdTextstyle : vdNamedPrimary
    {
        private string fontFile = "Arial";

        public string FontFile
        {
            get { return fontFile; }
            set { Touch(); fontFile = value; }
        }

        internal override string XmlName
        {
            get { return "textstyle"; }
        }

        internal override void Save(XElement e)
        {
            base.Save(e);
            e.SetAttributeValue("font", fontFile);
        }

        internal override void Load(XElement e)
        {
            base.Load(e);
            fontFile = XmlIO.Str(e, "font", "Arial");
        }
    }

    public class vdDimstyle : vdNamedPrimary
    {
        /// <summary>
        /// Display only: dimensions are not drawn by the stand-in.
        /// </summary>
        public bool EnableExtLineFixedLength { get; set; }

        internal override string XmlName
        {
            get { return "dimstyle"; }
        }
    }

    public class vdMultilineStyle : vdNamedPrimary
    {
    }

    public class vdHatchPattern : vdNamedPrimary
    {
    }

    public class vdImageDef : vdNamedPrimary
    {
    }
}

namespace VectorDraw.Professional.vdObjects
{
    /// <summary>
    /// A line type; the stand-in draws every line solid, so only the name is kept.
    /// </summary>
    public class vdLineType : vdNamedPrimary
    {
        /// <summary>
        /// A copy bound to <paramref name="document"/>, not yet in its table.
        /// </summary>
        public vdLineType Clone(vdDocument document)
        {
            vdLineType copy = new vdLineType { Document = document };
            copy.Load(Snapshot());
            return copy;
        }

        internal override string XmlName
        {
            get { return "linetype"; }
        }
    }
}
