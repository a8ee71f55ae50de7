// Stand-in for the VectorDraw CAD engine: the stand-in's own drawing file (.vdml and .vdcl), a
// plain XML that a person can also write by hand:
//   <drawing units="mm|m" activelayer="0" viewcenter="x y z" viewsize="h" limits="x0 y0 z0 x1 y1 z1">
//     <linetypes><linetype name="CONTINUOUS"/></linetypes>
//     <layers><layer name="0" color="7" frozen="false" lock="false" on="true"><xp name="MM_X" type="int32">1</xp></layer></layers>
//     <textstyles><textstyle name="Standard" font="Arial"/></textstyles>
//     <dimstyles><dimstyle name="Standard"/></dimstyles>
//     <blocks><block name="P1" origin="0 0 0"> figures </block></blocks>
//     <model name="Model"> xp elements and figures </model>
//     <layouts><layout name="Layout1"> figures </layout></layouts>
//     <xrefs><xref file="other.vdml"/></xrefs>
//   </drawing>
// Figures: <line start="x y z" end="x y z"/>, <polyline closed="true"><p>x y z</p>...</polyline>,
// <circle center=".." radius=".."/>, <arc center=".." radius=".." start="rad" end="rad"/>,
// <point position=".."/>, <text position=".." height=".." rotation="rad" hjust="center|right"
// vjust="top|bottom" text=".."/>, <attribdef tag=".." text="default" .../>,
// <insert block=".." position=".." scale="sx sy sz" rotation="rad"><attrib tag=".." text="value" .../></insert>,
// <polyface><p>x y z</p>...<f>1 2 3 1 -1</f>...</polyface>, <face3d><p/>..</face3d>,
// <pointcloud><p>x y z</p>...<colors>1 2 ..</colors></pointcloud>, <rect><p/>x4</rect>, <dimension/>.
// Every figure may carry layer="..", color="index|#RRGGBB", linetype="..", visible="false" and
// <xp> children.
using System.Globalization;
using System.Xml.Linq;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;

namespace VectorDraw
{
    internal static class DrawingFile
    {
        public static void Write(vdDocument doc, string path)
        {
            new XDocument(ToXml(doc)).Save(path);
        }

        /// <summary>
        /// The whole drawing as one &lt;drawing&gt; element.
        /// </summary>
        public static XElement ToXml(vdDocument doc)
        {
            XElement root = new XElement("drawing");
            root.SetAttributeValue("units", doc.InsUnits == vdDocument.InsUnitsEnum.Meters ? "m" : "mm");
            root.SetAttributeValue("activelayer", doc.ActiveLayer?.Name);
            XmlIO.Set(root, "viewcenter", doc.ViewCenter);
            XmlIO.Set(root, "viewsize", doc.ViewSize);
            if (doc.Limits != null && !doc.Limits.IsEmpty)
            {
                root.SetAttributeValue("limits", XmlIO.Pt(doc.Limits.Min) + " " + XmlIO.Pt(doc.Limits.Max));
            }
            root.Add(Table("linetypes", doc.LineTypes));
            root.Add(Table("layers", doc.Layers));
            root.Add(Table("textstyles", doc.TextStyles));
            root.Add(Table("dimstyles", doc.DimStyles));
            XElement blocks = new XElement("blocks");
            foreach (vdBlock block in doc.Blocks)
            {
                if (!block.Deleted)
                {
                    blocks.Add(WithFigures(block.Snapshot(), block.Entities));
                }
            }
            root.Add(blocks);
            XElement model = doc.Model.Snapshot();
            model.Name = "model";
            root.Add(WithFigures(model, doc.Model.Entities));
            XElement layouts = new XElement("layouts");
            foreach (vdLayout layout in doc.LayOuts)
            {
                layouts.Add(WithFigures(layout.Snapshot(), layout.Entities));
            }
            root.Add(layouts);
            XElement xrefs = new XElement("xrefs");
            foreach (vdDocument xref in doc.ExternalReferences)
            {
                xrefs.Add(new XElement("xref", new XAttribute("file", xref.FileName)));
            }
            root.Add(xrefs);
            return root;
        }

        private static XElement Table<T>(string name, vdTable<T> table) where T : vdNamedPrimary
        {
            XElement e = new XElement(name);
            foreach (T item in table)
            {
                if (!item.Deleted)
                {
                    e.Add(item.Snapshot());
                }
            }
            return e;
        }

        private static XElement WithFigures(XElement e, vdEntities figures)
        {
            foreach (vdFigure figure in figures)
            {
                if (!figure.Deleted)
                {
                    e.Add(figure.Snapshot());
                }
            }
            return e;
        }

        /// <summary>
        /// Reads the file into a new, empty document.
        /// </summary>
        public static void Read(vdDocument doc, string path)
        {
            FromXml(doc, XDocument.Load(path).Root);
        }

        /// <summary>
        /// Fills a new, empty document from a &lt;drawing&gt; element.
        /// </summary>
        public static void FromXml(vdDocument doc, XElement root)
        {
            doc.UndoHistory.PushEnable(false);
            doc.InsUnits = XmlIO.Str(root, "units", "mm") == "m" ? vdDocument.InsUnitsEnum.Meters : vdDocument.InsUnitsEnum.Millimeters;
            if (root.Attribute("viewsize") != null)
            {
                doc.ViewSize = XmlIO.Num(root, "viewsize", 100);
                doc.ViewCenter = XmlIO.Pt(root, "viewcenter");
            }
            string limits = XmlIO.Str(root, "limits", null);
            if (limits != null)
            {
                string[] n = limits.Split(new[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries);
                CultureInfo c = CultureInfo.InvariantCulture;
                doc.Limits = new Box(new gPoint(double.Parse(n[0], c), double.Parse(n[1], c), double.Parse(n[2], c)), new gPoint(double.Parse(n[3], c), double.Parse(n[4], c), double.Parse(n[5], c)));
            }
            ReadTable(root.Element("linetypes"), doc.LineTypes, () => new vdLineType());
            ReadTable(root.Element("layers"), doc.Layers, () => new vdLayer());
            ReadTable(root.Element("textstyles"), doc.TextStyles, () => new vdTextstyle());
            ReadTable(root.Element("dimstyles"), doc.DimStyles, () => new vdDimstyle());
            XElement blocks = root.Element("blocks");
            if (blocks != null)
            {
                ReadTable(blocks, doc.Blocks, () => new vdBlock());
                foreach (XElement e in blocks.Elements("block"))
                {
                    ReadFigures(doc, e, doc.Blocks.FindName(XmlIO.Str(e, "name", "")).Entities);
                }
            }
            XElement model = root.Element("model");
            if (model != null)
            {
                doc.Model.Load(model);
                ReadFigures(doc, model, doc.Model.Entities);
            }
            foreach (XElement e in root.Element("layouts")?.Elements("layout") ?? new XElement[0])
            {
                vdLayout layout = new vdLayout();
                layout.SetUnRegisterDocument(doc);
                layout.Load(e);
                doc.LayOuts.AddItem(layout);
                ReadFigures(doc, e, layout.Entities);
            }
            doc.ActiveLayer = doc.Layers.FindName(XmlIO.Str(root, "activelayer", "0"));
            foreach (XElement e in root.Element("xrefs")?.Elements("xref") ?? new XElement[0])
            {
                doc.AttachExternalReference(XmlIO.Str(e, "file", ""));
            }
            doc.UndoHistory.PopEnable();
        }

        /// <summary>
        /// Reads the items of a table element; an item of a name already there replaces it.
        /// </summary>
        private static void ReadTable<T>(XElement e, vdTable<T> table, System.Func<T> create) where T : vdNamedPrimary
        {
            if (e == null)
            {
                return;
            }
            foreach (XElement item in e.Elements())
            {
                string name = XmlIO.Str(item, "name", "");
                T target = table.FindName(name);
                if (target == null)
                {
                    target = create();
                    target.SetUnRegisterDocument(table.Document);
                    target.Load(item);
                    table.AddItem(target);
                }
                else
                {
                    target.Load(item);
                }
            }
        }

        private static void ReadFigures(vdDocument doc, XElement e, vdEntities list)
        {
            foreach (XElement item in e.Elements())
            {
                vdFigure figure = vdFigure.Create(item.Name.LocalName);
                if (figure != null)
                {
                    figure.SetUnRegisterDocument(doc);
                    figure.Load(item);
                    list.AddItem(figure);
                }
            }
        }
    }
}
