using System;
using System.Collections.Generic;

namespace mm
{
    /// <summary>
    /// A circle in 3-D: centre, radius and the normal of its plane.
    /// </summary>
    internal class mmCircle3D
    {
        public mmPoint3D Center;
        public double Radius;
        public mmPoint3D Normal;

        public mmCircle3D(mmPoint3D center, double radius, mmPoint3D normal)
        {
            Center = center;
            Radius = radius;
            Normal = normal;
        }

        /// <summary>
        /// n points evenly spaced on the circle, counter-clockwise seen from the normal, plus the
        /// first point again at the end so the outline is closed. The first point lies on the
        /// plane's x axis, chosen by the arbitrary-axis rule of CAD entity coordinates.
        /// </summary>
        public List<mmPoint3D> GetSamplePoints(int n)
        {
            double length = Math.Sqrt(Normal.x * Normal.x + Normal.y * Normal.y + Normal.z * Normal.z);
            double nx = Normal.x / length;
            double ny = Normal.y / length;
            double nz = Normal.z / length;
            // x axis = W x N, where W is the world y axis for normals near the z axis, else the z axis.
            double ax, ay, az;
            if (Math.Abs(nx) < 1.0 / 64.0 && Math.Abs(ny) < 1.0 / 64.0)
            {
                ax = nz;
                ay = 0.0;
                az = -nx;
            }
            else
            {
                ax = -ny;
                ay = nx;
                az = 0.0;
            }
            double alength = Math.Sqrt(ax * ax + ay * ay + az * az);
            ax /= alength;
            ay /= alength;
            az /= alength;
            // y axis = N x A.
            double bx = ny * az - nz * ay;
            double by = nz * ax - nx * az;
            double bz = nx * ay - ny * ax;

            List<mmPoint3D> points = new List<mmPoint3D>(n + 1);
            for (int i = 0; i <= n; i++)
            {
                double angle = 2.0 * Math.PI * (i % n) / n;
                double c = Radius * Math.Cos(angle);
                double s = Radius * Math.Sin(angle);
                points.Add(new mmPoint3D(Center.x + c * ax + s * bx, Center.y + c * ay + s * by, Center.z + c * az + s * bz));
            }
            return points;
        }
    }
}
