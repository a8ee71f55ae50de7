// Stand-in for the VectorDraw CAD engine: vdXProperty and vdXProperties, the named extended
// properties kept on any vdPrimary.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Xml.Linq;

namespace VectorDraw.Professional.vdPrimaries
{
    public class vdXProperty
    {
        private string name;
        private object propValue;
        private bool deleted;

        internal vdXProperties Owner;

        public string Name
        {
            get { return name; }
            set { Owner?.Touch(); name = value; }
        }

        public object PropValue
        {
            get { return propValue; }
            set { Owner?.Touch(); propValue = value; }
        }

        public bool Deleted
        {
            get { return deleted; }
            set { Owner?.Touch(); deleted = value; }
        }
    }

    public class vdXProperties : IEnumerable<vdXProperty>
    {
        private readonly List<vdXProperty> items = new List<vdXProperty>();
        private readonly vdPrimary owner;

        internal vdXProperties(vdPrimary owner)
        {
            this.owner = owner;
        }

        internal void Touch()
        {
            owner.Touch();
        }

        public void Add(vdXProperty item)
        {
            owner.Touch();
            item.Owner = this;
            items.Add(item);
        }

        /// <summary>
        /// The live property of that name (ignoring case), or null.
        /// </summary>
        public vdXProperty FindName(string name)
        {
            foreach (vdXProperty item in items)
            {
                if (!item.Deleted && string.Equals(item.Name, name, StringComparison.OrdinalIgnoreCase))
                {
                    return item;
                }
            }
            return null;
        }

        public IEnumerator<vdXProperty> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return items.GetEnumerator();
        }

        /// <summary>
        /// Writes each live property as &lt;xp name=".." type=".."&gt;value&lt;/xp&gt;.
        /// </summary>
        internal void Save(XElement e)
        {
            foreach (vdXProperty item in items)
            {
                if (!item.Deleted && item.Name != null)
                {
                    object v = item.PropValue;
                    string type = v == null ? "null" : Type.GetTypeCode(v.GetType()).ToString().ToLowerInvariant();
                    string text = v is IFormattable f ? f.ToString(v is double || v is float ? "R" : null, CultureInfo.InvariantCulture) : v?.ToString();
                    e.Add(new XElement("xp", new XAttribute("name", item.Name), new XAttribute("type", type), text ?? ""));
                }
            }
        }

        internal void Load(XElement e)
        {
            items.Clear();
            foreach (XElement x in e.Elements("xp"))
            {
                vdXProperty item = new vdXProperty();
                item.Name = (string)x.Attribute("name");
                item.PropValue = Parse((string)x.Attribute("type") ?? "string", x.Value);
                item.Owner = this;
                items.Add(item);
            }
        }

        private static object Parse(string type, string text)
        {
            CultureInfo c = CultureInfo.InvariantCulture;
            switch (type)
            {
                case "null": return null;
                case "int32": return int.Parse(text, c);
                case "int16": return short.Parse(text, c);
                case "int64": return long.Parse(text, c);
                case "byte": return byte.Parse(text, c);
                case "double": return double.Parse(text, c);
                case "single": return float.Parse(text, c);
                case "boolean": return bool.Parse(text);
                default: return text;
            }
        }
    }
}
