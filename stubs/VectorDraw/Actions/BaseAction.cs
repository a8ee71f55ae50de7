// Stand-in for the VectorDraw CAD engine: BaseAction, an interactive step that waits for the user:
// a click in the view or text typed in the prompt line (x,y[,z], a number, a keyword; Esc or an
// empty line cancels). ActionEntity is the base the program derives its own actions from.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Render;

namespace VectorDraw.Actions
{
    public enum StatusCode
    {
        Success,
        Cancel
    }

    public enum ActionTransformParameter
    {
        Insertion
    }

    public enum OsnapMode
    {
        NONE
    }

    public class BaseAction
    {
        private string[] keywords;
        private object defaultValue;
        private bool finished;
        private StatusCode status = StatusCode.Cancel;

        /// <summary>
        /// What the action accepts; combined with |.
        /// </summary>
        [Flags]
        public enum valueType
        {
            Point = 1,
            KeyWord = 2,
            UserPosition = 4,
            Distance = 8,
            String = 16
        }

        public BaseAction(gPoint reference, vdLayout layout)
        {
            ReferencePoint = reference == null ? null : new gPoint(reference);
            Layout = layout;
        }

        public valueType ValueTypeProp { get; set; } = valueType.Point;

        public vdLayout Layout { get; }

        /// <summary>
        /// The point the action started from (rubber line origin), user coordinates.
        /// </summary>
        internal gPoint ReferencePoint { get; }

        /// <summary>
        /// What the view draws from <see cref="ReferencePoint"/> to the cursor while the action
        /// waits.
        /// </summary>
        internal enum RubberKind
        {
            None,
            Line,
            Rectangle
        }

        internal RubberKind Rubber { get; set; }

        internal vdDocument Document
        {
            get { return Layout?.Document; }
        }

        /// <summary>
        /// The cursor position in user coordinates; null until the mouse moves over the view.
        /// </summary>
        public gPoint MouseLocation { get; private set; }

        public vdRender Render
        {
            get { return Document?.ActiveRender; }
        }

        /// <summary>
        /// The answer: a gPoint, a number, or a string for a keyword or typed text.
        /// </summary>
        public virtual object Value
        {
            get { return Result; }
        }

        /// <summary>
        /// The answer stored by the default input handling.
        /// </summary>
        internal object Result { get; set; }

        /// <summary>
        /// The keywords the action accepts as typed text, each "Name;alias;alias", and the value
        /// an empty line gives.
        /// </summary>
        public void SetAcceptedStringValues(string[] keywords, object defaultValue)
        {
            this.keywords = keywords;
            this.defaultValue = defaultValue;
        }

        /// <summary>
        /// Matches typed text against the keywords (ignoring case, or the start of one keyword's
        /// name or alias; the result is the keyword's first name) and an empty line against the
        /// default value.
        /// </summary>
        protected bool ParseAcceptedValues(string text, out object result)
        {
            result = null;
            string typed = (text ?? "").Trim();
            string prefixOf = null;
            int prefixCount = 0;
            foreach (string keyword in keywords ?? new string[0])
            {
                string[] aliases = keyword.Split(';');
                bool prefix = false;
                foreach (string alias in aliases)
                {
                    if (alias.Length > 0 && (alias == text || alias.Trim().Length > 0 && string.Equals(alias.Trim(), typed, StringComparison.OrdinalIgnoreCase)))
                    {
                        result = aliases[0];
                        return true;
                    }
                    prefix |= typed.Length > 0 && alias.Trim().StartsWith(typed, StringComparison.OrdinalIgnoreCase);
                }
                if (prefix)
                {
                    prefixOf = aliases[0];
                    prefixCount++;
                }
            }
            if (prefixCount == 1)
            {
                result = prefixOf;
                return true;
            }
            if (string.IsNullOrWhiteSpace(text) && defaultValue != null)
            {
                result = defaultValue;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Waits, keeping the window alive, until the action finishes; returns how it ended.
        /// </summary>
        public StatusCode WaitToFinish()
        {
            while (!finished)
            {
                Application.DoEvents();
                if (!finished)
                {
                    Thread.Sleep(10);
                }
            }
            return status;
        }

        public void FinishAction(BaseAction action)
        {
            action.End(StatusCode.Success);
        }

        public void CancelAction(BaseAction action)
        {
            action.End(StatusCode.Cancel);
        }

        private void End(StatusCode code)
        {
            if (!finished)
            {
                status = code;
                finished = true;
                Hide();
                Document?.Actions.Remove(this);
                Document?.Invalidate();
            }
        }

        /// <summary>
        /// A click: the left button answers with the cursor position, the right one cancels.
        /// </summary>
        public virtual void MouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                CancelAction(this);
            }
            else if (e.Button == MouseButtons.Left && MouseLocation != null)
            {
                Result = new gPoint(MouseLocation);
                FinishAction(this);
            }
        }

        /// <summary>
        /// Typed text: a keyword, the default (empty line), a number, a point "x,y[,z]" or any
        /// text, as the action accepts; an empty line without a default cancels. Returns false when the text is not accepted; the action
        /// then waits on.
        /// </summary>
        public virtual bool Parse(string text, Matrix user2world, LUnits lunits, AUnits aunits)
        {
            if (ParseAcceptedValues(text, out object result))
            {
                Result = result;
                FinishAction(this);
                return true;
            }
            string trimmed = (text ?? "").Trim();
            if (trimmed.Length == 0)
            {
                CancelAction(this);
                return true;
            }
            if ((ValueTypeProp & valueType.Distance) != 0 && TryParseNumber(trimmed, out double number))
            {
                Result = number;
            }
            else if ((ValueTypeProp & (valueType.Point | valueType.UserPosition)) != 0 && TryParsePoint(trimmed, out gPoint point))
            {
                Result = point;
            }
            else if ((ValueTypeProp & valueType.String) != 0)
            {
                Result = text;
            }
            else
            {
                return false;
            }
            FinishAction(this);
            return true;
        }

        /// <summary>
        /// "x,y" or "x,y,z" (also separated by ';' or spaces), '.' as the decimal sign.
        /// </summary>
        internal static bool TryParsePoint(string text, out gPoint point)
        {
            point = null;
            string[] parts = text.Split(new[] { ',', ';', ' ' }, StringSplitOptions.RemoveEmptyEntries);
            double[] values = new double[3];
            if (parts.Length < 2 || parts.Length > 3)
            {
                return false;
            }
            for (int i = 0; i < parts.Length; i++)
            {
                if (!double.TryParse(parts[i], NumberStyles.Float, CultureInfo.InvariantCulture, out values[i]))
                {
                    return false;
                }
            }
            point = new gPoint(values[0], values[1], values[2]);
            return true;
        }

        /// <summary>
        /// A number with '.' or ',' as the decimal sign.
        /// </summary>
        internal static bool TryParseNumber(string text, out double number)
        {
            return double.TryParse(text.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out number);
        }

        protected virtual void OnMyPositionChanged(gPoint newPosition)
        {
        }

        public virtual void Hide()
        {
        }

        /// <summary>
        /// Draws the action's preview figures; the rubber band is drawn before this.
        /// </summary>
        protected virtual void PureDraw()
        {
            DrawEntity(null);
        }

        /// <summary>
        /// Display only: the control shows a cross cursor, which serves as the axes and pick box.
        /// </summary>
        protected void DrawAxis()
        {
        }

        protected void DrawPick()
        {
        }

        /// <summary>
        /// Draws the action's preview figures on its render.
        /// </summary>
        protected void DrawEntity(object unused)
        {
            foreach (vdFigure figure in PreviewFigures())
            {
                Render?.DrawFigure(figure);
            }
        }

        /// <summary>
        /// The figures the action shows while it waits (not part of the drawing).
        /// </summary>
        internal virtual IEnumerable<vdFigure> PreviewFigures()
        {
            yield break;
        }

        // ----- Entry points for the document and the control -----

        internal void Start(vdDocument document)
        {
            finished = false;
            status = StatusCode.Cancel;
            document.Actions.Add(this);
            document.Control?.InvalidateOverlay(null);
        }

        internal void TypedText(string text)
        {
            Parse(text, Document?.User2WorldMatrix, null, null);
        }

        internal void MovedTo(gPoint world)
        {
            MouseLocation = Document == null ? new gPoint(world) : Document.World2UserMatrix.Transform(world);
            OnMyPositionChanged(MouseLocation);
            if (RedrawOnMove)
            {
                Document?.Control?.InvalidateOverlay(null);
            }
        }

        /// <summary>
        /// True when what the action draws follows the cursor.
        /// </summary>
        internal virtual bool RedrawOnMove
        {
            get { return Rubber != RubberKind.None || PreviewFigures().GetEnumerator().MoveNext(); }
        }

        internal void PickedPoint(gPoint world, MouseButtons button)
        {
            MovedTo(world);
            MouseDown(new MouseEventArgs(button, 1, 0, 0, 0));
        }

        internal void Cancel()
        {
            CancelAction(this);
        }

        /// <summary>
        /// Draws the action's rubber band and preview (called by the control while it paints).
        /// </summary>
        internal void Draw()
        {
            bool hidden = this is VectorDraw.Professional.Actions.ActionEntity entity && entity.HideRubberLine;
            if (Rubber != RubberKind.None && !hidden && ReferencePoint != null && MouseLocation != null && Render != null)
            {
                gPoint a = Document.User2WorldMatrix.Transform(ReferencePoint);
                gPoint b = Document.User2WorldMatrix.Transform(MouseLocation);
                gPoint[] band = Rubber == RubberKind.Line ? new[] { a, b } : new[] { a, new gPoint(b.x, a.y), b, new gPoint(a.x, b.y), a };
                Render.DrawWire(band, Document.GlobalRenderProperties.RubberBandColor);
            }
            PureDraw();
        }
    }
}

namespace VectorDraw.Professional.Actions
{
    using VectorDraw.Actions;

    /// <summary>
    /// An action that shows a figure while it waits; the program's own actions derive from it.
    /// </summary>
    public class ActionEntity : BaseAction
    {
        public ActionEntity(gPoint reference, vdLayout layout)
            : base(reference, layout)
        {
            Rubber = RubberKind.Line;
        }

        public virtual vdFigure Entity
        {
            get { return null; }
        }

        public virtual bool HideRubberLine
        {
            get { return false; }
        }

        public virtual bool needUpdate
        {
            get { return true; }
        }

        /// <summary>
        /// True when the entity is placed in user coordinates rather than world coordinates.
        /// </summary>
        protected virtual bool IsEntityInUserCS
        {
            get { return false; }
        }

        internal override bool RedrawOnMove
        {
            get { return needUpdate; }
        }

        internal override IEnumerable<vdFigure> PreviewFigures()
        {
            if (Entity != null)
            {
                yield return Entity;
            }
        }
    }
}
