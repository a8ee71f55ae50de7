// Stand-in for the VectorDraw CAD engine: vdSelection, a set of picked figures (the program's
// current selection and the temporary sets of its jobs), with a crossing-window search.
using System;
using System.Collections;
using System.Collections.Generic;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Render.RenderSelect;

namespace VectorDraw.Professional.vdCollections
{
    public class vdSelection : IEnumerable<vdFigure>, IDisposable
    {
        private readonly List<vdFigure> items = new List<vdFigure>();
        private readonly HashSet<vdFigure> members = new HashSet<vdFigure>();
        private vdDocument document;

        public enum AddItemCheck
        {
            Nochecking
        }

        /// <summary>
        /// The document of the selection: the one it was given, or that of its first figure.
        /// </summary>
        public vdDocument Document
        {
            get { return document ?? (items.Count > 0 ? items[0].Document : null); }
            set { document = value; }
        }

        /// <summary>
        /// Display only: no selection events are raised.
        /// </summary>
        public bool FreezeEvents { get; set; }

        public int Count
        {
            get { return items.Count; }
        }

        public vdFigure this[int index]
        {
            get { return items[index]; }
        }

        public void Add(vdFigure figure)
        {
            AddItem(figure);
        }

        /// <summary>
        /// Adds the figure unless it is already in the selection.
        /// </summary>
        public void AddItem(vdFigure figure)
        {
            if (figure != null && members.Add(figure))
            {
                items.Add(figure);
            }
        }

        public void AddItem(vdFigure figure, bool unused)
        {
            AddItem(figure);
        }

        /// <summary>
        /// Adds the figure without looking for it first.
        /// </summary>
        public void AddItem(vdFigure figure, bool unused, AddItemCheck check)
        {
            items.Add(figure);
            members.Add(figure);
        }

        public void AddRange(vdEntities entities)
        {
            foreach (vdFigure figure in entities)
            {
                AddItem(figure);
            }
        }

        public bool FindItem(vdFigure figure)
        {
            return figure != null && members.Contains(figure);
        }

        public void RemoveItem(vdFigure figure)
        {
            if (items.Remove(figure) && !items.Contains(figure))
            {
                members.Remove(figure);
            }
        }

        public void RemoveAll()
        {
            items.Clear();
            members.Clear();
        }

        public void Dispose()
        {
            RemoveAll();
        }

        public Box GetBoundingBox()
        {
            Box box = new Box();
            foreach (vdFigure figure in items)
            {
                box.AddBox(figure.BoundingBox);
            }
            return box;
        }

        public void Transformby(Matrix matrix)
        {
            foreach (vdFigure figure in items)
            {
                figure.Transformby(matrix);
            }
        }

        /// <summary>
        /// Adds the visible figures of the active layout that lie in or cross the rectangle whose
        /// corners are the first two points of <paramref name="corners"/>.
        /// </summary>
        public void Select(RenderSelect.SelectingMode mode, gPoints corners)
        {
            vdDocument doc = Document;
            if (doc == null || corners.Count < 2)
            {
                return;
            }
            double x0 = Math.Min(corners[0].x, corners[1].x), x1 = Math.Max(corners[0].x, corners[1].x);
            double y0 = Math.Min(corners[0].y, corners[1].y), y1 = Math.Max(corners[0].y, corners[1].y);
            foreach (vdFigure figure in doc.ActiveLayOut.Entities)
            {
                if (!figure.Deleted && figure.visibility == vdFigure.VisibilityEnum.Visible && !(figure.Layer != null && (figure.Layer.Frozen || !figure.Layer.On))
                    && GeometryUtil.WiresCrossRectangle(figure, x0, y0, x1, y1))
                {
                    AddItem(figure);
                }
            }
        }

        /// <summary>
        /// Walks the figures by position, so a loop survives the selection being changed.
        /// </summary>
        public IEnumerator<vdFigure> GetEnumerator()
        {
            for (int i = 0; i < items.Count; i++)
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
