// Stand-in for the Xbim IFC library: the 3-D point and transform matrix of Xbim.Common.Geometry.
namespace Xbim.Common.Geometry
{
    using System;

    /// <summary>
    /// A 3-D point.
    /// </summary>
    public struct XbimPoint3D
    {
        public XbimPoint3D(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public double X { get; }

        public double Y { get; }

        public double Z { get; }
    }

    /// <summary>
    /// A 4x4 transform acting on row vectors: p' = p · M, so the offsets form the fourth row.
    /// A new matrix is the identity.
    /// </summary>
    public class XbimMatrix3D
    {
        public double M11 = 1.0, M12, M13, M14;
        public double M21, M22 = 1.0, M23, M24;
        public double M31, M32, M33 = 1.0, M34;
        public double OffsetX, OffsetY, OffsetZ, M44 = 1.0;

        /// <summary>
        /// Follows the present transform by a counter-clockwise turn of angle radians about the Z axis.
        /// </summary>
        public void RotateAroundZAxis(double angle)
        {
            double c = Math.Cos(angle), s = Math.Sin(angle);
            Turn(ref M11, ref M12, c, s);
            Turn(ref M21, ref M22, c, s);
            Turn(ref M31, ref M32, c, s);
            Turn(ref OffsetX, ref OffsetY, c, s);
        }

        private static void Turn(ref double x, ref double y, double c, double s)
        {
            double x2 = x * c - y * s;
            y = x * s + y * c;
            x = x2;
        }

        /// <summary>
        /// The product a · b: the transform a followed by b.
        /// </summary>
        public static XbimMatrix3D Multiply(XbimMatrix3D a, XbimMatrix3D b)
        {
            double[,] x = a.Rows(), y = b.Rows(), p = new double[4, 4];
            for (int i = 0; i < 4; i++)
            {
                for (int j = 0; j < 4; j++)
                {
                    for (int k = 0; k < 4; k++)
                    {
                        p[i, j] += x[i, k] * y[k, j];
                    }
                }
            }
            return new XbimMatrix3D
            {
                M11 = p[0, 0], M12 = p[0, 1], M13 = p[0, 2], M14 = p[0, 3],
                M21 = p[1, 0], M22 = p[1, 1], M23 = p[1, 2], M24 = p[1, 3],
                M31 = p[2, 0], M32 = p[2, 1], M33 = p[2, 2], M34 = p[2, 3],
                OffsetX = p[3, 0], OffsetY = p[3, 1], OffsetZ = p[3, 2], M44 = p[3, 3]
            };
        }

        private double[,] Rows()
        {
            return new double[,]
            {
                { M11, M12, M13, M14 },
                { M21, M22, M23, M24 },
                { M31, M32, M33, M34 },
                { OffsetX, OffsetY, OffsetZ, M44 }
            };
        }

        /// <summary>
        /// The transformed point.
        /// </summary>
        public XbimPoint3D Transform(XbimPoint3D p)
        {
            double w = p.X * M14 + p.Y * M24 + p.Z * M34 + M44;
            if (w == 0.0)
                w = 1.0;
            return new XbimPoint3D(
                (p.X * M11 + p.Y * M21 + p.Z * M31 + OffsetX) / w,
                (p.X * M12 + p.Y * M22 + p.Z * M32 + OffsetY) / w,
                (p.X * M13 + p.Y * M23 + p.Z * M33 + OffsetZ) / w);
        }
    }
}
