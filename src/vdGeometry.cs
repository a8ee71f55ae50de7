/*
 * Converts between the CAD engine's figures and mm's own 3-D types: a circle becomes an
 * mmCircle3D, and a list of mmPoint3D becomes a gPoints list in the same order.
 */
using System.Collections.Generic;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdFigures;

namespace mm
{
    /// <summary>
    /// Conversions between CAD figures and mm's own geometry types.
    /// </summary>
    internal static class vdGeometry
    {
        public static mmCircle3D ToMmCircle3D(vdCircle circle)
        {
            gPoint center = circle.Center;
            // The extrusion vector serves as the circle's normal, which sets the plane its sample
            // points lie in.
            Vector normal = circle.ExtrusionVector;
            return new mmCircle3D(new mmPoint3D(center.x, center.y, center.z), circle.Radius, new mmPoint3D(normal.x, normal.y, normal.z));
        }

        public static gPoints FromMmPoint3DList(List<mmPoint3D> points)
        {
            gPoints result = new gPoints();
            foreach (mmPoint3D point in points)
            {
                result.Add(new gPoint(point.x, point.y, point.z));
            }
            return result;
        }
    }
}
