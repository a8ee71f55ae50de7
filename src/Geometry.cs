using VectorDraw.Geometry;
using VectorDraw.Professional.vdFigures;

namespace mm
{
    /// <summary>
    /// Geometry helpers on CAD figures.
    /// </summary>
    internal static class Geometry
    {
        /// <summary>
        /// New points along a curve in world coordinates, first to last: the vertices of lines,
        /// rectangles and polylines, with arcs, circles and polyline bulges divided into chords.
        /// </summary>
        public static gPoints GetCurveSamplePoints(vdCurve curve)
        {
            gPoints points = curve.GetSamplePoints(0, 0.0);
            // Polyline vertices are kept in the polyline's own coordinate system.
            vdPolyline polyline = curve as vdPolyline;
            if (polyline != null)
            {
                polyline.ECSMatrix.Transform(points);
            }
            return points;
        }
    }
}
