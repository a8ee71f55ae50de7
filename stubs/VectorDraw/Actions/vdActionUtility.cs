// Stand-in for the VectorDraw CAD engine: vdActionUtility (vdDocument.ActionUtility), the user
// input of the program's commands: points, a picked figure, a distance or number, a text, a
// rectangle. Each call waits until the user clicks in the view or types in the prompt line; the
// keywords and default value set beforehand apply to the next call only.
using System.Drawing;
using VectorDraw.Actions;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdPrimaries;

namespace VectorDraw.Professional.vdObjects
{
    public class vdActionUtility
    {
        private readonly vdDocument document;
        private string[] keywords;
        private object defaultValue;

        internal vdActionUtility(vdDocument document)
        {
            this.document = document;
        }

        /// <summary>
        /// Sets the keywords ("Name;alias;alias") and the value an empty line gives, for the next
        /// input call.
        /// </summary>
        public void SetAcceptedStringValues(string[] keywords, object defaultValue)
        {
            this.keywords = keywords;
            this.defaultValue = defaultValue;
        }

        /// <summary>
        /// Runs one input action and returns its answer (null when cancelled). With a reference
        /// point, the view draws a rubber line (or rectangle) from it to the cursor.
        /// </summary>
        private object Ask(BaseAction.valueType type, gPoint reference, out StatusCode status, BaseAction.RubberKind rubber = BaseAction.RubberKind.Line)
        {
            BaseAction action = new BaseAction(reference, document.ActiveLayOut) { ValueTypeProp = type };
            action.Rubber = reference == null ? BaseAction.RubberKind.None : rubber;
            action.SetAcceptedStringValues(keywords, defaultValue);
            keywords = null;
            defaultValue = null;
            document.ActionAdd(action);
            status = action.WaitToFinish();
            return status == StatusCode.Success ? action.Value : null;
        }

        /// <summary>
        /// A point (user coordinates), or the keyword or default typed; null when cancelled.
        /// </summary>
        public object getUserPoint()
        {
            return Ask(BaseAction.valueType.Point | BaseAction.valueType.KeyWord, null, out _);
        }

        /// <summary>
        /// A point in user coordinates; a typed keyword counts as a cancel here.
        /// </summary>
        public StatusCode getUserPoint(out gPoint point)
        {
            point = Ask(BaseAction.valueType.Point, null, out StatusCode status) as gPoint;
            return point == null ? StatusCode.Cancel : status;
        }

        /// <summary>
        /// A point in view (display) coordinates.
        /// </summary>
        public StatusCode getUserPointDCS(out gPoint point)
        {
            StatusCode status = getUserPoint(out point);
            if (point != null)
            {
                point = document.World2ViewMatrix.Transform(document.User2WorldMatrix.Transform(point));
            }
            return status;
        }

        /// <summary>
        /// A point picked with a rubber line from <paramref name="reference"/>, or a keyword.
        /// </summary>
        public object getUserRefPoint(gPoint reference)
        {
            return Ask(BaseAction.valueType.Point | BaseAction.valueType.KeyWord, reference, out _);
        }

        public StatusCode getUserRefPoint(gPoint reference, out gPoint point)
        {
            point = Ask(BaseAction.valueType.Point, reference, out StatusCode status) as gPoint;
            return point == null ? StatusCode.Cancel : status;
        }

        /// <summary>
        /// A distance: a typed number, or the plan distance from <paramref name="reference"/> to a
        /// picked point; a keyword gives its name, an empty line the default.
        /// </summary>
        public object getUserDist(gPoint reference)
        {
            object value = Ask(BaseAction.valueType.Distance | BaseAction.valueType.Point | BaseAction.valueType.KeyWord, reference, out _);
            if (value is gPoint p)
            {
                return reference == null ? (object)null : p.Distance2D(reference);
            }
            return value;
        }

        /// <summary>
        /// The typed text (or the default for an empty line); null when cancelled.
        /// </summary>
        public string getUserString()
        {
            object value = Ask(BaseAction.valueType.String | BaseAction.valueType.KeyWord, null, out _);
            return value?.ToString();
        }

        /// <summary>
        /// The figure under a picked point (asked again until one is hit) and the point, in view
        /// coordinates (the callers compare it with figures taken into the view).
        /// </summary>
        public StatusCode getUserEntity(out vdFigure figure, out gPoint point)
        {
            figure = null;
            while (getUserPoint(out point) == StatusCode.Success)
            {
                gPoint pixel = document.WorldToPixel(document.User2WorldMatrix.Transform(point));
                Point at = new Point((int)System.Math.Round(pixel.x), (int)System.Math.Round(pixel.y));
                figure = document.ActiveLayOut.GetEntityFromPoint(at, document.GlobalRenderProperties.PickSize, false);
                if (figure != null)
                {
                    point = document.World2ViewMatrix.Transform(document.User2WorldMatrix.Transform(point));
                    return StatusCode.Success;
                }
            }
            return StatusCode.Cancel;
        }

        /// <summary>
        /// The second corner of a rectangle whose first corner <paramref name="first"/> is in view
        /// coordinates; the rectangle is returned in view coordinates.
        /// </summary>
        public StatusCode getUserRectViewCS(gPoint first, out Box rectangle)
        {
            rectangle = null;
            gPoint corner = document.World2UserMatrix.Transform(document.View2WorldMatrix.Transform(first));
            gPoint second = Ask(BaseAction.valueType.Point, corner, out StatusCode status, BaseAction.RubberKind.Rectangle) as gPoint;
            if (second != null)
            {
                second = document.World2ViewMatrix.Transform(document.User2WorldMatrix.Transform(second));
                rectangle = new Box();
                rectangle.AddPoint(new gPoint(first.x, first.y, -1e300));
                rectangle.AddPoint(new gPoint(second.x, second.y, 1e300));
            }
            return second == null ? StatusCode.Cancel : status;
        }
    }
}
