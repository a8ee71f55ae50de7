// Stand-in for the VectorDraw CAD engine: builds a Matrix from an affine map of points (used for
// the view matrices and an insert's block matrix).
using System;
using VectorDraw.Geometry;

namespace VectorDraw
{
    internal static class MatrixUtil
    {
        /// <summary>
        /// The matrix of the affine map <paramref name="f"/>, read from the images of the origin
        /// and the three unit points.
        /// </summary>
        public static Matrix FromMap(Func<gPoint, gPoint> f)
        {
            gPoint o = f(new gPoint(0, 0, 0));
            gPoint x = f(new gPoint(1, 0, 0));
            gPoint y = f(new gPoint(0, 1, 0));
            gPoint z = f(new gPoint(0, 0, 1));
            Matrix m = new Matrix();
            m.A00 = x.x - o.x; m.A01 = y.x - o.x; m.A02 = z.x - o.x; m.A03 = o.x;
            m.A10 = x.y - o.y; m.A11 = y.y - o.y; m.A12 = z.y - o.y; m.A13 = o.y;
            m.A20 = x.z - o.z; m.A21 = y.z - o.z; m.A22 = z.z - o.z; m.A23 = o.z;
            return m;
        }
    }
}
