// Stand-in for the VectorDraw CAD engine: the named tables of a drawing (layers, blocks, line
// types, layouts, text and dimension styles, ...). Adding to a table is recorded for undo.
using System;
using System.Collections;
using System.Collections.Generic;
using VectorDraw.Professional.vdPrimaries;

namespace VectorDraw.Professional.vdObjects
{
    public class vdTable<T> : IEnumerable<T> where T : vdNamedPrimary
    {
        private readonly List<T> items = new List<T>();

        internal vdTable(vdDocument document)
        {
            Document = document;
        }

        internal vdDocument Document { get; }

        public int Count
        {
            get { return items.Count; }
        }

        public T this[int index]
        {
            get { return items[index]; }
        }

        /// <summary>
        /// The item of that name (ignoring case), a live one before a deleted one, or null.
        /// </summary>
        public T FindName(string name)
        {
            T deleted = null;
            foreach (T item in items)
            {
                if (string.Equals(item.Name, name, StringComparison.OrdinalIgnoreCase))
                {
                    if (!item.Deleted)
                    {
                        return item;
                    }
                    deleted = deleted ?? item;
                }
            }
            return deleted;
        }

        /// <summary>
        /// Adds the item to the table and binds it to the drawing.
        /// </summary>
        public void AddItem(T item)
        {
            item.SetUnRegisterDocument(Document);
            item.Owner = this;
            items.Add(item);
            Document.UndoHistory.RecordAction(() => Remove(item));
        }

        private void Remove(T item)
        {
            items.Remove(item);
            item.Owner = null;
        }

        internal void Clear()
        {
            items.Clear();
        }

        /// <summary>
        /// Moves every item of a table just read into this one.
        /// </summary>
        internal void TakeOver(vdTable<T> other)
        {
            items.Clear();
            foreach (T item in other.items)
            {
                item.SetUnRegisterDocument(Document);
                item.Owner = this;
                items.Add(item);
            }
        }

        /// <summary>
        /// Removes the items not in <paramref name="used"/>; returns how many.
        /// </summary>
        internal int RemoveUnused(HashSet<T> used)
        {
            int count = 0;
            foreach (T item in items.ToArray())
            {
                if (!used.Contains(item))
                {
                    int index = items.IndexOf(item);
                    Remove(item);
                    Document.UndoHistory.RecordAction(() =>
                    {
                        items.Insert(Math.Min(index, items.Count), item);
                        item.Owner = this;
                    });
                    count++;
                }
            }
            return count;
        }

        public IEnumerator<T> GetEnumerator()
        {
            int count = items.Count;
            for (int i = 0; i < count && i < items.Count; i++)
            {
                yield return items[i];
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class vdLayers : vdTable<vdLayer>
    {
        internal vdLayers(vdDocument document)
            : base(document)
        {
        }

        /// <summary>
        /// Adds a new layer of that name and returns it.
        /// </summary>
        public vdLayer Add(string name)
        {
            vdLayer layer = new vdLayer();
            layer.Name = name;
            AddItem(layer);
            return layer;
        }

        /// <summary>
        /// The layer of that name, copied from another drawing when missing here.
        /// </summary>
        internal vdLayer InsertCopyOf(vdLayer layer)
        {
            vdLayer here = FindName(layer.Name);
            if (here == null)
            {
                here = new vdLayer();
                here.SetUnRegisterDocument(Document);
                here.Load(layer.Snapshot());
                AddItem(here);
            }
            return here;
        }
    }

    public class vdBlocks : vdTable<vdBlock>
    {
        internal vdBlocks(vdDocument document)
            : base(document)
        {
        }

        /// <summary>
        /// The block of that name here; when missing, a copy of <paramref name="block"/> (from
        /// another drawing) with copies of its figures, layers and nested blocks.
        /// </summary>
        public vdBlock InsertCopyOf(vdBlock block)
        {
            if (block == null)
            {
                return null;
            }
            vdBlock here = FindName(block.Name);
            if (here == null)
            {
                here = new vdBlock();
                here.SetUnRegisterDocument(Document);
                here.Load(block.Snapshot());
                AddItem(here);
                foreach (vdFigure figure in block.Entities)
                {
                    if (!figure.Deleted)
                    {
                        here.Entities.AddItem((vdFigure)figure.Clone(Document));
                    }
                }
            }
            return here;
        }
    }

    public class vdLineTypes : vdTable<vdLineType>
    {
        internal vdLineTypes(vdDocument document)
            : base(document)
        {
        }

        /// <summary>
        /// The continuous line type.
        /// </summary>
        public vdLineType Solid
        {
            get { return FindName("CONTINUOUS"); }
        }

        /// <summary>
        /// True when a line type of the same name is in the table.
        /// </summary>
        public bool FindItem(vdLineType lineType)
        {
            return lineType != null && FindName(lineType.Name) != null;
        }
    }

    public class vdLayouts : vdTable<vdLayout>
    {
        internal vdLayouts(vdDocument document)
            : base(document)
        {
        }
    }

    public class vdTextStyles : vdTable<vdTextstyle>
    {
        internal vdTextStyles(vdDocument document)
            : base(document)
        {
        }
    }

    public class vdDimStyles : vdTable<vdDimstyle>
    {
        internal vdDimStyles(vdDocument document)
            : base(document)
        {
        }

        /// <summary>
        /// Display only: dimensions are not drawn by the stand-in.
        /// </summary>
        public void ModifyDimTextHeight()
        {
        }
    }
}
