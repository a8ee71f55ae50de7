using System;
using System.Windows.Forms;
using mm;
using VectorDraw.Actions;
using VectorDraw.Geometry;
using VectorDraw.Professional.Actions;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdPrimaries;

namespace mm
{
    /// <summary>
    /// ActionSurveyNumber is a class that implements a user manipulator for the creation/update of a Survey Number.
    /// </summary>
    internal sealed class ActionSurveyNumber : ActionEntity
    {
      /// <summary>
      /// The insert is drawn as it is and never moved by this action. Only the clicked position is
      /// returned.
      /// </summary>
      private vdInsert insert;
      private object value;
      private gPoint lastposition;

        /// <summary>
        /// reference is not used. The action's base point is the insert's current insertion point.
        /// </summary>
        public ActionSurveyNumber(vdInsert insert, gPoint reference, vdLayout layout)
            : base(insert.InsertionPoint, layout)
        {
            this.ValueTypeProp = valueType.UserPosition | valueType.KeyWord;
            this.insert = insert;
        }
        /// <summary>
        /// Overides the OnMyPositionChanged(Common.gPoint newPosition).
        /// Stores the last mouse position.
        /// </summary>
        /// <param name="newPosition">Common.gPoint. The new value of Mouse Location.</param>
        protected override void OnMyPositionChanged(gPoint newPosition)
        {
          lastposition = newPosition;
        }
        /// <summary>
        /// Returns the points
        /// </summary>
        public override object Value
        {
          get { return value; }
        }
        /// <summary>
        /// Hide the manipulator.
        /// </summary>
        public override void Hide()
        {
        }
        protected override void PureDraw()
        {
            if (MouseLocation != null)
            {
                DrawAxis();
                DrawPick();
            }
            DrawEntity(null);
        }
        /// <summary>
        /// Overides the MouseDown(System.Windows.Forms.MouseEventArgs e) .
        /// If the user press left button of mouse then the action is finished.
        /// If the user press right button the action is canceled.
        /// </summary>
        /// <param name="e">MouseEventArgs e</param>
        public override void MouseDown(System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                this.CancelAction(this);
            }
            else if (e.Button == MouseButtons.Left)
            {
                // Before the mouse has moved, lastposition is null and so is the result.
                value = lastposition;
                this.FinishAction(this);
            }
        }
        /// <summary>
        /// Overides the Parse(string value , Geometry.Matrix user2world, VectorDraw.Geometry.LUnits lunits ,VectorDraw.Geometry.AUnits aunits).
        /// Try to parse the string.
        /// </summary>
        /// <param name="value">The string to parse.</param>
        public override bool Parse(string value, VectorDraw.Geometry.Matrix user2world, VectorDraw.Geometry.LUnits lunits, VectorDraw.Geometry.AUnits aunits)
        {
            // Any typed text, blank included, finishes the action. The return value only reports
            // whether the text was non-blank.
            this.value = value;
            this.FinishAction(this);
            return !String.IsNullOrWhiteSpace(value);
        }
        /// <summary>
        /// Get the entity.
        /// </summary>
        public override vdFigure Entity
        {
            get { return insert; }
        }
        /// <summary>
        /// true if we need to hide the rubber line.
        /// </summary>
        public override bool HideRubberLine
        {
            get
            {
                return true;
            }
        }
        /// <summary>
        /// Gets true if we need to update the drawing.
        /// </summary>
        public override bool needUpdate
        {
            get
            {
                // Returns false, unlike the centroid action, because nothing on screen changes
                // while the cursor moves.
                return false;
            }
        }
    }
}
