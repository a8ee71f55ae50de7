// Stand-in for the VectorDraw CAD engine: vdEntities, the ordered figures of a layout or block
// (or a free list such as an explode result). Adding and removing through a drawing's list is
// recorded for undo.
using System.Collections;
using System.Collections.Generic;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdPrimaries;

namespace VectorDraw.Professional.vdCollections
{
    public class vdEntities : IEnumerable<vdFigure>
    {
        private readonly List<vdFigure> items = new List<vdFigure>();
        private readonly vdPrimary owner;

        /// <summary>
        /// A free list, owned by nothing (the result of Explode or JoinEntities).
        /// </summary>
        internal vdEntities()
        {
        }

        /// <summary>
        /// The figure list of a layout or block.
        /// </summary>
        internal vdEntities(vdPrimary owner)
        {
            this.owner = owner;
        }

        public int Count
        {
            get { return items.Count; }
        }

        public vdFigure this[int index]
        {
            get { return items[index]; }
        }

        /// <summary>
        /// The figure added last, or null.
        /// </summary>
        public vdFigure Last
        {
            get { return items.Count == 0 ? null : items[items.Count - 1]; }
        }

        public void Add(vdFigure figure)
        {
            AddItem(figure);
        }

        /// <summary>
        /// Appends the figure. In a layout or block it is bound to the owner's document (taking
        /// the active layer when it has none) and the addition can be undone.
        /// </summary>
        public void AddItem(vdFigure figure)
        {
            if (figure == null)
            {
                return;
            }
            items.Add(figure);
            if (owner != null)
            {
                if (figure.Document == null)
                {
                    figure.SetUnRegisterDocument(owner.Document);
                }
                figure.EnsureLayer();
                figure.Owner = this;
                owner.Document?.UndoHistory.RecordAction(() => Remove(figure));
            }
        }

        public void AddItems(vdFigure[] figures)
        {
            foreach (vdFigure figure in figures)
            {
                AddItem(figure);
            }
        }

        public void RemoveAt(int index)
        {
            vdFigure figure = items[index];
            Remove(figure);
            if (owner != null)
            {
                owner.Document?.UndoHistory.RecordAction(() => Insert(index, figure));
            }
        }

        /// <summary>
        /// Empties the list without recording undo (a drawing being reset).
        /// </summary>
        internal void Clear()
        {
            items.Clear();
        }

        private void Remove(vdFigure figure)
        {
            items.Remove(figure);
            if (figure.Owner == this)
            {
                figure.Owner = null;
            }
        }

        private void Insert(int index, vdFigure figure)
        {
            items.Insert(System.Math.Min(index, items.Count), figure);
            if (owner != null)
            {
                figure.Owner = this;
            }
        }

        /// <summary>
        /// The extents of the live figures; with <paramref name="visibleOnly"/> the figures on
        /// frozen or switched-off layers are left out.
        /// </summary>
        public Box GetBoundingBox(bool visibleOnly, bool unused)
        {
            Box box = new Box();
            foreach (vdFigure figure in items)
            {
                if (!figure.Deleted && !(visibleOnly && figure.Layer != null && (figure.Layer.Frozen || !figure.Layer.On)))
                {
                    box.AddBox(figure.BoundingBox);
                }
            }
            return box;
        }

        /// <summary>
        /// Walks the figures present when the walk starts, so a loop may add figures.
        /// </summary>
        public IEnumerator<vdFigure> GetEnumerator()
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
}
