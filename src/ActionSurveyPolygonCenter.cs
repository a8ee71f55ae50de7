using System.Collections.Generic;
using System.Windows.Forms;
using mm;
using VectorDraw.Actions;
using VectorDraw.Geometry;
using VectorDraw.Professional.Actions;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Render;

namespace mm
{
    /// <summary>
    /// ActionSurveyPolygonCenter is a class that implements a user manipulator that places a survey insert
    /// at the centroid of the polygon (or the lines connected to the line) under the cursor.
    /// </summary>
    internal sealed class ActionSurveyPolygonCenter : ActionEntity
    {
      private MasterForm master;
      private vdInsert insert;
      private object value;
      private gPoints polygon;
      private List<gPoint[]> connectedlines;
      private gPoint usercentroid;

        public ActionSurveyPolygonCenter(MasterForm master, vdInsert insert, vdLayout layout)
            : base(new gPoint(), layout)
        {
          this.ValueTypeProp = valueType.UserPosition | valueType.KeyWord;
          this.master = master;
          this.insert = insert;
        }
        /// <summary>
        /// Overides the OnMyPositionChanged(Common.gPoint newPosition).
        /// Moves the insert to the centroid of the figure under the mouse.
        /// </summary>
        /// <param name="newPosition">Common.gPoint. The new value of Mouse Location.</param>
        protected override void OnMyPositionChanged(gPoint newPosition)
        {
          // Moves the cursor position from user space to world space and then to pixels, because
          // entity picking works on screen pixels.
          gPoint point = master.Document.User2WorldMatrix.Transform(newPosition);
          point = master.Document.World2PixelMatrix.Transform(point);
          vdFigure doc = master.Document.ActiveLayOut.GetEntityFromPoint(new System.Drawing.Point((int)point.x, (int)point.y), master.Document.GlobalRenderProperties.PickSize, false);
          polygon = null;
          connectedlines = null;
          gPoint center = null;
          vdPolyline pl = doc as vdPolyline;
          if (pl!=null)
          {
            if (mm.SurveyCommands.TryGetPLineCentroid(master, pl, out center))
            {
              // The vertices are sampled and then closed so the preview outline draws the ring
              // shut.
              polygon = pl.VertexList.GetSamplePoints(0, 0d);
              polygon.makeClosed();
            }
          }
          else
          {
            vdLine line = doc as vdLine;
            if (line != null)
            { 
              // For a plain line the centroid comes from the lines connected to it, and those
              // segments are kept for the preview.
              mm.SurveyCommands.TryGetCentroidWithLine(master, line, newPosition, out connectedlines, out center);
            }
          }
          // When nothing under the cursor gives a centroid, the insert stays where it was, and
          // Value will be null unless a value has already been set.
          usercentroid = null;
          if (center != null)
          {
            gPoint c = new gPoint(center);
            // The insert is placed in user coordinates, since IsEntityInUserCS returns true.
            c = Layout.Document.World2UserMatrix.Transform(c);
            insert.InsertionPoint = c;
            usercentroid = c;
          }

        }
        /// <summary>
        /// values of the field value.
        /// </summary>
        public override object Value
        {
          get
          {
            // Until a click or a typed value sets the result, the current centroid is returned
            // instead.
            if (value == null) return usercentroid;
            return value;
          }
        }
        /// <summary>
        /// Hide the manipulator.
        /// </summary>
        public override void Hide()
        {
        }
        protected override void PureDraw()
        {
            //Axis is the 2 dotted lines that are drawed when we move the mouse .
            if (MouseLocation != null)
            {
                DrawAxis();
                DrawPick();
            }
          if (usercentroid != null)
          {
            
            // Draw the polyline
            if (polygon != null || connectedlines!=null)
            {
              // Each render state is saved before the dashed preview is drawn and restored
              // afterwards in reverse order, so the rest of the drawing is not left with depth,
              // lighting or buffer ids switched off.
              bool coord = Render.EnableCoordCorrection(false);
              bool depth = Render.EnableDepthBuffer(false);
              bool id = Render.EnableBufferId(false);
              bool lighting = Render.EnableLighting(false);
              bool colorBuffer = Render.EnableColorBuffer(true);
              vdRender.ColorDisplay colorPalette = Render.ColorPalette;

              Render.ColorPalette = vdRender.ColorDisplay.device;
              vdGdiPenStyle style = new vdGdiPenStyle(Render.GlobalProperties.OsnapColor, 255, false, 50);

              style.LineType = LineType.DPI_Hidden;
              Render.PushPenstyle(style);
              if (polygon != null)
              {
                Render.DrawPLine(null, polygon);
              }
              else
              {
                foreach (gPoint[] points in connectedlines)
                {
                  Render.DrawLine(null, points[0], points[1]);
                }
              }
              Render.PopPenstyle();
              Render.OpenGLRender?.Flush(-1);
              Render.ColorPalette = colorPalette;
              Render.EnableColorBuffer(colorBuffer);
              Render.EnableLighting(lighting);
              Render.EnableDepthBuffer(depth);
              Render.EnableBufferId(id);
              Render.EnableCoordCorrection(coord);
            }
            //Draw the entity;
            DrawEntity(null);
          }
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
              // Clicking where there is no centroid returns a single space instead of a point, so
              // callers must check the type of Value.
              value = (usercentroid != null) ? (object)usercentroid : " ";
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
            object result;
            // The action finishes even when parsing fails, and the stored result may then be null.
            bool a = ParseAcceptedValues(value, out result);
            this.value = result;
            this.FinishAction(this);
            return a;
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
                return true;
            }
        }
        /// <summary>
        /// Gets true if the entity insertion point is defined in user coordinate system.if we returns false then
        /// the entity insertion point is defined in world coordinate system.
        /// </summary>
        protected override bool IsEntityInUserCS
        {
            get
            {
                return true;
            }
        }
    }
}
