// Stand-in for the VectorDraw CAD engine: the ready-made actions: Action3dFace (the next corner of
// a triangle, with a preview face), ActionGetTranfromSelection (a point, with the selection
// following the cursor) and FollowMode.
using System.Collections.Generic;
using VectorDraw.Actions;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdPrimaries;

namespace VectorDraw.Actions
{
    /// <summary>
    /// Asks for the next corner of a face; the preview face runs from the corners given so far to
    /// the cursor.
    /// </summary>
    public class Action3dFace : BaseAction
    {
        private readonly List<gPoint> corners = new List<gPoint>();
        private readonly vd3DFace face = new vd3DFace();

        /// <summary>
        /// <paramref name="count"/> is the number of the corner asked for; the corners before it
        /// are given (null ones are skipped).
        /// </summary>
        public Action3dFace(gPoint p1, gPoint p2, gPoint p3, gPoint p4, int count, vdLayout layout)
            : base(p1, layout)
        {
            foreach (gPoint p in new[] { p1, p2, p3, p4 })
            {
                if (p != null && corners.Count < count - 1)
                {
                    corners.Add(new gPoint(p));
                }
            }
            face.SetUnRegisterDocument(layout?.Document);
        }

        /// <summary>
        /// The preview face.
        /// </summary>
        public vdFigure Entity
        {
            get { return face; }
        }

        protected override void OnMyPositionChanged(gPoint newPosition)
        {
            face.VertexList.Clear();
            corners.ForEach(p => face.VertexList.Add(p));
            face.VertexList.Add(new gPoint(newPosition));
        }

        internal override IEnumerable<vdFigure> PreviewFigures()
        {
            yield return face;
        }
    }
}

namespace VectorDraw.Professional.CommandActions
{
    /// <summary>
    /// Asks for a point while the selection's figures follow the cursor from the base point; they
    /// are put back where they were when the action ends.
    /// </summary>
    public class ActionGetTranfromSelection : BaseAction
    {
        private readonly vdSelection selection;
        private readonly gPoint basePoint;
        private gPoint at;

        public enum ScaleModeFlag
        {
            letScaleUniform_Both,
            NonUniform,
            vdActionScale
        }

        public ActionGetTranfromSelection(gPoint basePoint, vdLayout layout, vdSelection selection, ActionTransformParameter parameter)
            : base(basePoint, layout)
        {
            this.selection = selection;
            this.basePoint = new gPoint(basePoint ?? new gPoint());
            at = this.basePoint;
        }

        protected override void OnMyPositionChanged(gPoint newPosition)
        {
            MoveTo(newPosition);
        }

        public override void Hide()
        {
            MoveTo(basePoint);
        }

        /// <summary>
        /// Moves the selection by the step from the last position to <paramref name="position"/>.
        /// </summary>
        private void MoveTo(gPoint position)
        {
            Matrix move = new Matrix();
            move.TranslateMatrix(position.x - at.x, position.y - at.y, position.z - at.z);
            selection?.Transformby(move);
            at = new gPoint(position);
        }

        internal override IEnumerable<vdFigure> PreviewFigures()
        {
            return selection ?? (IEnumerable<vdFigure>)new vdFigure[0];
        }
    }

    /// <summary>
    /// How an inserted block follows the cursor; the stand-in places it at the picked point.
    /// </summary>
    public enum FollowMode
    {
        NoFollow
    }
}
