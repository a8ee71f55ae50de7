// Stand-in for the VectorDraw CAD engine: vdPrimary, the base of every stored object (figures,
// layers, blocks, layouts, styles). It carries the extended properties, the Deleted flag, the
// owning document, and the XML state that files, clones and undo all use.
using System.Xml.Linq;
using VectorDraw.Professional.vdObjects;

namespace VectorDraw.Professional.vdPrimaries
{
    public class vdPrimary
    {
        private vdXProperties xproperties;
        private bool deleted;

        /// <summary>
        /// The named values that the program keeps on any object (e.g. MM_PNT on a survey point).
        /// </summary>
        public vdXProperties XProperties
        {
            get { return xproperties ?? (xproperties = new vdXProperties(this)); }
        }

        /// <summary>
        /// A deleted object stays in its collection; every loop skips it.
        /// </summary>
        public bool Deleted
        {
            get { return deleted; }
            set
            {
                if (deleted != value)
                {
                    bool old = deleted;
                    if (Owner != null)
                    {
                        Document?.UndoHistory.RecordAction(() => deleted = old);
                    }
                    deleted = value;
                }
            }
        }

        /// <summary>
        /// The document the object was created for or added to.
        /// </summary>
        public vdDocument Document { get; internal set; }

        /// <summary>
        /// The collection (or, for an attribute, the insert) that holds the object; null while the
        /// object is not part of a drawing. Only held objects record undo steps.
        /// </summary>
        internal object Owner;

        public virtual void Invalidate()
        {
            Document?.Invalidate();
        }

        public virtual void Update()
        {
        }

        /// <summary>
        /// Binds the object to a document without adding it anywhere.
        /// </summary>
        public void SetUnRegisterDocument(vdDocument document)
        {
            Document = document;
        }

        /// <summary>
        /// Gives the object the document's current defaults (the active layer for a figure).
        /// </summary>
        public virtual void setDocumentDefaults()
        {
        }

        public virtual void InitializeProperties()
        {
        }

        /// <summary>
        /// Records the object's state in the undo history just before a change. Called by every
        /// setter and editing method.
        /// </summary>
        internal virtual void Touch()
        {
            if (Owner != null && Document != null)
            {
                Document.UndoHistory.RecordState(this);
            }
        }

        /// <summary>
        /// The element name of the object in the drawing XML.
        /// </summary>
        internal virtual string XmlName
        {
            get { return GetType().Name; }
        }

        /// <summary>
        /// Writes the object's own data (not the figures of a layout or block) into an element.
        /// </summary>
        internal virtual void Save(XElement e)
        {
            if (deleted)
            {
                e.SetAttributeValue("deleted", "true");
            }
            XProperties.Save(e);
        }

        /// <summary>
        /// Reads back everything that <see cref="Save"/> wrote, replacing the current state.
        /// <see cref="Document"/> must be set first, as names are looked up in it.
        /// </summary>
        internal virtual void Load(XElement e)
        {
            deleted = XmlIO.Bool(e, "deleted", false);
            XProperties.Load(e);
        }

        internal XElement Snapshot()
        {
            XElement e = new XElement(XmlName);
            Save(e);
            return e;
        }
    }

    /// <summary>
    /// A table item found by its name (layer, block, layout, line type, style).
    /// </summary>
    public class vdNamedPrimary : vdPrimary
    {
        private string name;

        public string Name
        {
            get { return name; }
            set { Touch(); name = value; }
        }

        internal override void Save(XElement e)
        {
            e.SetAttributeValue("name", name);
            base.Save(e);
        }

        internal override void Load(XElement e)
        {
            base.Load(e);
            name = XmlIO.Str(e, "name", name);
        }
    }
}
