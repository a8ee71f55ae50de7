using System;
using System.Globalization;
using VectorDraw.Geometry;

namespace mm
{
    /// <summary>
    /// The Finnish coordinate and height systems: conversions between them, custom plane
    /// transforms, angle formatting, EPSG names and codes, and the 3-D Helmert fit. Points carry
    /// easting in x and northing in y; geographic forms carry longitude in x and latitude in y,
    /// in radians; geocentric forms carry X, Y, Z in metres.
    /// </summary>
    internal class CoordinateSystems
    {
        public enum CoordSystem
        {
            None,
            EUREF_FIN_GRS80, EUREF_FIN_GRS80h, EUREF_FIN_XYZ,
            ETRS_TM35FIN, ETRS_TMn, ETRS_TM34, ETRS_TM35, ETRS_TM36,
            ETRS_GKn, ETRS_GK19, ETRS_GK20, ETRS_GK21, ETRS_GK22, ETRS_GK23, ETRS_GK24, ETRS_GK25,
            ETRS_GK26, ETRS_GK27, ETRS_GK28, ETRS_GK29, ETRS_GK30, ETRS_GK31,
            YKJ, KKJn, KKJ0, KKJ1, KKJ2, KKJ3, KKJ4, KKJ5,
            KKJ_Hayford, KKJ_Hayford_h, KKJ_XYZ
        }

        public enum HeightSystem
        {
            None, N43, N60, N2000
        }

        // The KKJ -> EUREF-FIN datum shift: the 7-parameter 3-D Helmert transformation published
        // with the Finnish public-administration recommendations (JHS) and registered by EPSG as
        // transformation 10098 "KKJ to ETRS89 (2)", coordinate frame rotation convention. EPSG
        // gives its accuracy as about 0.5 m in most areas and up to 2 m in some. It approximates
        // the official triangle-wise affine KKJ <-> EUREF-FIN model, which is not available here.
        private const double Tx = -96.062, Ty = -82.428, Tz = -121.753;
        private const double Arcsecond = Math.PI / 180.0 / 3600.0;
        private const double Rx = -4.801 * Arcsecond, Ry = -0.345 * Arcsecond, Rz = 1.376 * Arcsecond;
        private const double Ds = 1.496e-6;

        /// <summary>
        /// Converts a point between two coordinate systems. Returns null when either system is
        /// unknown, when the zone of an "n" system can't be told, or when the result is not a
        /// number. The height z is carried over unchanged unless one side is an ellipsoidal-height
        /// or geocentric form; then z is taken as the ellipsoidal height (no geoid model here).
        /// For the "n" systems the source zone comes from the zone prefix of the easting and the
        /// target zone from the longitude; an ETRS_TMn easting has no prefix and can't be a source.
        /// </summary>
        public gPoint Convert(gPoint p, CoordSystem from, CoordSystem to)
        {
            if (p == null || from == CoordSystem.None || to == CoordSystem.None)
                return null;
            if (from == to)
                return new gPoint(p.x, p.y, p.z);
            bool kkjFrom = IsKkj(from), kkjTo = IsKkj(to);
            bool height = IsHeight(from) || IsHeight(to);
            // Longitude, latitude (degrees) and ellipsoidal height on the source datum.
            double[] g = { p.x, p.y, p.z };
            if (IsGeographic(from))
                g = new double[] { p.x * 180.0 / Math.PI, p.y * 180.0 / Math.PI, p.z };
            else if (IsGeocentric(from))
                g = ToGeographic(kkjFrom, g);
            else
            {
                double[] grid = Grid(from, p.x, double.NaN);
                if (grid == null)
                    return null;
                g = FromGrid(kkjFrom, grid, g);
            }
            if (!height)
                g[2] = 0.0;
            if (kkjFrom != kkjTo)
            {
                double[] xyz = ToGeocentric(kkjFrom, g);
                g = ToGeographic(kkjTo, kkjFrom ? KkjToEuref(xyz) : EurefToKkj(xyz));
            }
            double[] r;
            if (IsGeographic(to))
                r = new double[] { g[0] * Math.PI / 180.0, g[1] * Math.PI / 180.0, g[2] };
            else if (IsGeocentric(to))
                r = ToGeocentric(kkjTo, g);
            else
            {
                double[] grid = Grid(to, double.NaN, g[0]);
                if (grid == null)
                    return null;
                r = ToGrid(kkjTo, grid, g);
            }
            return Finite(new gPoint(r[0], r[1], height ? r[2] : p.z));
        }

        /// <summary>
        /// The correction to add to a height to move it from one height system to another.
        /// Always 0: the N43 -> N60 and N60 -> N2000 corrections are published only as the
        /// National Land Survey's triangle-wise models, which are not available here, so heights
        /// are carried over unchanged (the custom transforms' height shift can apply a local one).
        /// </summary>
        public double ConvertHeight(gPoint p, CoordSystem system, HeightSystem from, HeightSystem to)
        {
            return 0.0;
        }

        /// <summary>
        /// The affine plane transform N = a + c·N0 + d·E0, E = b + e·N0 + f·E0; z is kept.
        /// Returns null when the result is not a number.
        /// </summary>
        public gPoint CustomAffine(gPoint p, double a, double b, double c, double d, double e, double f)
        {
            return Finite(new gPoint(b + e * p.y + f * p.x, a + c * p.y + d * p.x, p.z));
        }

        /// <summary>
        /// The 2-D Helmert transform N = a + c·N0 − d·E0, E = b + d·N0 + c·E0; z is kept.
        /// Returns null when the result is not a number.
        /// </summary>
        public gPoint CustomHelmert(gPoint p, double a, double b, double c, double d)
        {
            return Finite(new gPoint(b + d * p.y + c * p.x, a + c * p.y - d * p.x, p.z));
        }

        public double Rad2Deg(double radians)
        {
            return radians * 180.0 / Math.PI;
        }

        /// <summary>Decimal degrees, "DD.ddddddddd°".</summary>
        public string Deg2D(double degrees)
        {
            return degrees.ToString("0.000000000", CultureInfo.InvariantCulture) + "°";
        }

        /// <summary>Degrees and decimal minutes, "DD° MM.mmmmmm'".</summary>
        public string Deg2DM(double degrees)
        {
            // Rounded once in millionths of a minute, so 59.9999999' carries into the degrees.
            long units = (long)Math.Round(Math.Abs(degrees) * 60e6);
            return (degrees < 0 ? "-" : "") + (units / 60000000).ToString(CultureInfo.InvariantCulture) + "° "
                + ((units % 60000000) / 1e6).ToString("00.000000", CultureInfo.InvariantCulture) + "'";
        }

        /// <summary>Degrees, minutes and decimal seconds, "DD° MM' SS.ssss\"".</summary>
        public string Deg2DMS(double degrees)
        {
            long units = (long)Math.Round(Math.Abs(degrees) * 3600e4);
            return (degrees < 0 ? "-" : "") + (units / 36000000).ToString(CultureInfo.InvariantCulture) + "° "
                + ((units % 36000000) / 600000).ToString("00", CultureInfo.InvariantCulture) + "' "
                + ((units % 600000) / 1e4).ToString("00.0000", CultureInfo.InvariantCulture) + "\"";
        }

        /// <summary>
        /// The EPSG name of a grid system ("" for one that has no single EPSG code). The GK zones
        /// are the EPSG systems whose false easting carries the zone prefix, as the program's
        /// ETRS-GKn coordinates do.
        /// </summary>
        public static string EPSGName(CoordSystem system)
        {
            if (system >= CoordSystem.ETRS_GK19 && system <= CoordSystem.ETRS_GK31)
                return "ETRS89 / GK" + (19 + system - CoordSystem.ETRS_GK19) + "FIN";
            if (system >= CoordSystem.KKJ0 && system <= CoordSystem.KKJ5 && system != CoordSystem.KKJ3)
                return "KKJ / Finland zone " + (system - CoordSystem.KKJ0);
            switch (system)
            {
                case CoordSystem.ETRS_TM35FIN: return "ETRS89 / TM35FIN(E,N)";
                case CoordSystem.ETRS_TM34: return "ETRS89 / UTM zone 34N (N-E)";
                case CoordSystem.ETRS_TM35: return "ETRS89 / UTM zone 35N (N-E)";
                case CoordSystem.ETRS_TM36: return "ETRS89 / UTM zone 36N (N-E)";
                case CoordSystem.YKJ:
                case CoordSystem.KKJ3: return "KKJ / Finland Uniform Coordinate System";
                default: return "";
            }
        }

        /// <summary>The EPSG code of a grid system (0 for one that has no single EPSG code).</summary>
        public static int EPSGCode(CoordSystem system)
        {
            if (system >= CoordSystem.ETRS_GK19 && system <= CoordSystem.ETRS_GK31)
                return 3873 + (system - CoordSystem.ETRS_GK19);
            switch (system)
            {
                case CoordSystem.ETRS_TM35FIN: return 3067;
                case CoordSystem.ETRS_TM34: return 3046;
                case CoordSystem.ETRS_TM35: return 3047;
                case CoordSystem.ETRS_TM36: return 3048;
                case CoordSystem.KKJ0: return 3386;
                case CoordSystem.KKJ1: return 2391;
                case CoordSystem.KKJ2: return 2392;
                case CoordSystem.YKJ:
                case CoordSystem.KKJ3: return 2393;
                case CoordSystem.KKJ4: return 2394;
                case CoordSystem.KKJ5: return 3387;
                default: return 0;
            }
        }

        /// <summary>
        /// The least-squares 3-D similarity transform (Horn's quaternion method) taking the from
        /// points onto the to points: to ≈ rotScale·(from − centroidFrom) + centroidTo, where
        /// rotScale is the rotation times the scale and has no translation. residuals holds, for
        /// each pair, the 3-D distance between the transformed from point and the to point.
        /// Throws when the two arrays differ in length, hold fewer than 3 points, or the from
        /// points all coincide.
        /// </summary>
        public static void Helmert3DMatrix(gPoint[] from, gPoint[] to, out gPoint centroidFrom, out gPoint centroidTo, out Matrix rotScale, out double[] residuals)
        {
            int n = from.Length;
            if (n < 3 || to.Length != n)
                throw new ArgumentException("Helmert3DMatrix needs at least 3 point pairs.");
            centroidFrom = new gPoint(0.0, 0.0, 0.0);
            centroidTo = new gPoint(0.0, 0.0, 0.0);
            for (int i = 0; i < n; i++)
            {
                centroidFrom = centroidFrom + from[i];
                centroidTo = centroidTo + to[i];
            }
            centroidFrom = new gPoint(centroidFrom.x / n, centroidFrom.y / n, centroidFrom.z / n);
            centroidTo = new gPoint(centroidTo.x / n, centroidTo.y / n, centroidTo.z / n);

            // Cross-covariance s[j, k] = Σ a_j·b_k of the centred points, and Σ|a|².
            double[,] s = new double[3, 3];
            double norm = 0.0;
            for (int i = 0; i < n; i++)
            {
                double[] a = { from[i].x - centroidFrom.x, from[i].y - centroidFrom.y, from[i].z - centroidFrom.z };
                double[] b = { to[i].x - centroidTo.x, to[i].y - centroidTo.y, to[i].z - centroidTo.z };
                for (int j = 0; j < 3; j++)
                {
                    norm += a[j] * a[j];
                    for (int k = 0; k < 3; k++)
                        s[j, k] += a[j] * b[k];
                }
            }
            if (norm == 0.0)
                throw new ArgumentException("Helmert3DMatrix needs from points that do not all coincide.");

            // The unit quaternion of the best rotation is the eigenvector of Horn's symmetric 4x4
            // matrix with the largest eigenvalue; that eigenvalue is Σ b·(R·a).
            double[,] h =
            {
                { s[0, 0] + s[1, 1] + s[2, 2], s[1, 2] - s[2, 1], s[2, 0] - s[0, 2], s[0, 1] - s[1, 0] },
                { s[1, 2] - s[2, 1], s[0, 0] - s[1, 1] - s[2, 2], s[0, 1] + s[1, 0], s[2, 0] + s[0, 2] },
                { s[2, 0] - s[0, 2], s[0, 1] + s[1, 0], -s[0, 0] + s[1, 1] - s[2, 2], s[1, 2] + s[2, 1] },
                { s[0, 1] - s[1, 0], s[2, 0] + s[0, 2], s[1, 2] + s[2, 1], -s[0, 0] - s[1, 1] + s[2, 2] }
            };
            double[,] v = Jacobi(h);
            int best = 0;
            for (int i = 1; i < 4; i++)
            {
                if (h[i, i] > h[best, best])
                    best = i;
            }
            double q0 = v[0, best], qx = v[1, best], qy = v[2, best], qz = v[3, best];
            // The least-squares scale: Σ b·(R·a) / Σ|a|².
            double scale = h[best, best] / norm;

            rotScale = new Matrix();
            rotScale.A00 = scale * (q0 * q0 + qx * qx - qy * qy - qz * qz);
            rotScale.A01 = scale * 2.0 * (qx * qy - q0 * qz);
            rotScale.A02 = scale * 2.0 * (qx * qz + q0 * qy);
            rotScale.A10 = scale * 2.0 * (qy * qx + q0 * qz);
            rotScale.A11 = scale * (q0 * q0 - qx * qx + qy * qy - qz * qz);
            rotScale.A12 = scale * 2.0 * (qy * qz - q0 * qx);
            rotScale.A20 = scale * 2.0 * (qz * qx - q0 * qy);
            rotScale.A21 = scale * 2.0 * (qz * qy + q0 * qx);
            rotScale.A22 = scale * (q0 * q0 - qx * qx - qy * qy + qz * qz);

            residuals = new double[n];
            for (int i = 0; i < n; i++)
                residuals[i] = (rotScale.Transform(from[i] - centroidFrom) + centroidTo).Distance3D(to[i]);
        }

        /// <summary>
        /// Diagonalises a symmetric 4x4 matrix in place by Jacobi rotations: the eigenvalues are
        /// left on its diagonal and the eigenvectors are returned as the columns of the result.
        /// </summary>
        private static double[,] Jacobi(double[,] a)
        {
            double[,] v = new double[4, 4];
            for (int i = 0; i < 4; i++)
                v[i, i] = 1.0;
            for (int sweep = 0; sweep < 50; sweep++)
            {
                double off = 0.0, diagonal = 0.0;
                for (int p = 0; p < 4; p++)
                {
                    diagonal += a[p, p] * a[p, p];
                    for (int q = p + 1; q < 4; q++)
                        off += a[p, q] * a[p, q];
                }
                if (off <= 1e-30 * diagonal)
                    break;
                for (int p = 0; p < 3; p++)
                {
                    for (int q = p + 1; q < 4; q++)
                    {
                        if (a[p, q] == 0.0)
                            continue;
                        // The rotation angle that zeroes a[p, q].
                        double theta = 0.5 * Math.Atan2(2.0 * a[p, q], a[q, q] - a[p, p]);
                        double c = Math.Cos(theta), s = Math.Sin(theta);
                        for (int k = 0; k < 4; k++)
                        {
                            double akp = a[k, p], akq = a[k, q];
                            a[k, p] = c * akp - s * akq;
                            a[k, q] = s * akp + c * akq;
                        }
                        for (int k = 0; k < 4; k++)
                        {
                            double apk = a[p, k], aqk = a[q, k];
                            a[p, k] = c * apk - s * aqk;
                            a[q, k] = s * apk + c * aqk;
                        }
                        for (int k = 0; k < 4; k++)
                        {
                            double vkp = v[k, p], vkq = v[k, q];
                            v[k, p] = c * vkp - s * vkq;
                            v[k, q] = s * vkp + c * vkq;
                        }
                    }
                }
            }
            return v;
        }

        private static gPoint Finite(gPoint p)
        {
            double sum = p.x + p.y + p.z;
            return (double.IsNaN(sum) || double.IsInfinity(sum)) ? null : p;
        }

        private static bool IsKkj(CoordSystem system)
        {
            return system >= CoordSystem.YKJ;
        }

        /// <summary>True for the forms whose z is an ellipsoidal height or a geocentric Z.</summary>
        private static bool IsHeight(CoordSystem system)
        {
            return system == CoordSystem.EUREF_FIN_GRS80h || system == CoordSystem.EUREF_FIN_XYZ
                || system == CoordSystem.KKJ_Hayford_h || system == CoordSystem.KKJ_XYZ;
        }

        private static bool IsGeographic(CoordSystem system)
        {
            return system == CoordSystem.EUREF_FIN_GRS80 || system == CoordSystem.EUREF_FIN_GRS80h
                || system == CoordSystem.KKJ_Hayford || system == CoordSystem.KKJ_Hayford_h;
        }

        private static bool IsGeocentric(CoordSystem system)
        {
            return system == CoordSystem.EUREF_FIN_XYZ || system == CoordSystem.KKJ_XYZ;
        }

        /// <summary>
        /// The semi-major axis and squared eccentricity of the datum's ellipsoid: International
        /// (Hayford) 1924 for KKJ, GRS80 for EUREF-FIN.
        /// </summary>
        private static void Ellipsoid(bool kkj, out double a, out double e2)
        {
            a = kkj ? 6378388.0 : 6378137.0;
            double f = kkj ? 1.0 / 297.0 : 1.0 / 298.257222101;
            e2 = f * (2.0 - f);
        }

        /// <summary>Longitude, latitude (degrees) and ellipsoidal height to geocentric X, Y, Z.</summary>
        private static double[] ToGeocentric(bool kkj, double[] g)
        {
            Ellipsoid(kkj, out double a, out double e2);
            double lon = g[0] * Math.PI / 180.0, lat = g[1] * Math.PI / 180.0;
            double n = a / Math.Sqrt(1.0 - e2 * Math.Sin(lat) * Math.Sin(lat));
            return new double[]
            {
                (n + g[2]) * Math.Cos(lat) * Math.Cos(lon),
                (n + g[2]) * Math.Cos(lat) * Math.Sin(lon),
                (n * (1.0 - e2) + g[2]) * Math.Sin(lat)
            };
        }

        /// <summary>
        /// Geocentric X, Y, Z to longitude, latitude (degrees) and ellipsoidal height, by iterating
        /// the latitude.
        /// </summary>
        private static double[] ToGeographic(bool kkj, double[] x)
        {
            Ellipsoid(kkj, out double a, out double e2);
            double p = Math.Sqrt(x[0] * x[0] + x[1] * x[1]);
            double lat = Math.Atan2(x[2], p * (1.0 - e2)), h = 0.0;
            for (int i = 0; i < 10; i++)
            {
                double n = a / Math.Sqrt(1.0 - e2 * Math.Sin(lat) * Math.Sin(lat));
                h = p / Math.Cos(lat) - n;
                lat = Math.Atan2(x[2], p * (1.0 - e2 * n / (n + h)));
            }
            return new double[] { Math.Atan2(x[1], x[0]) * 180.0 / Math.PI, lat * 180.0 / Math.PI, h };
        }

        /// <summary>
        /// The central meridian (degrees), scale and false easting of a grid system, or null when
        /// the system is no grid or its zone can't be told. An "n" system takes its zone from the
        /// easting's zone prefix when longitude is NaN, otherwise the zone nearest the longitude.
        /// ETRS-TMnn: UTM zones (scale 0.9996, false easting 500 000; TM35FIN is zone 35).
        /// ETRS-GKnn: central meridian nn°, scale 1, false easting nn·1 000 000 + 500 000 (JHS 154).
        /// KKJ zone n: central meridian 18° + n·3°, scale 1, false easting n·1 000 000 + 500 000.
        /// </summary>
        private static double[] Grid(CoordSystem system, double easting, double longitude)
        {
            bool fromEasting = double.IsNaN(longitude);
            int zone;
            if (system == CoordSystem.ETRS_TMn)
            {
                if (fromEasting)
                    return null;
                zone = (int)Math.Floor((longitude + 180.0) / 6.0) + 1;
                return new double[] { zone * 6 - 183, 0.9996, 500000.0 };
            }
            if (system == CoordSystem.ETRS_TM35FIN)
                return new double[] { 27.0, 0.9996, 500000.0 };
            if (system >= CoordSystem.ETRS_TM34 && system <= CoordSystem.ETRS_TM36)
                return new double[] { 21.0 + 6 * (system - CoordSystem.ETRS_TM34), 0.9996, 500000.0 };
            if (system == CoordSystem.ETRS_GKn)
                zone = fromEasting ? (int)Math.Floor(easting / 1e6) : Math.Max(19, Math.Min(31, (int)Math.Round(longitude)));
            else if (system >= CoordSystem.ETRS_GK19 && system <= CoordSystem.ETRS_GK31)
                zone = 19 + (system - CoordSystem.ETRS_GK19);
            else if (system == CoordSystem.KKJn)
                zone = fromEasting ? (int)Math.Floor(easting / 1e6) : Math.Max(0, Math.Min(5, (int)Math.Round((longitude - 18.0) / 3.0)));
            else if (system == CoordSystem.YKJ)
                zone = 3;
            else if (system >= CoordSystem.KKJ0 && system <= CoordSystem.KKJ5)
                zone = system - CoordSystem.KKJ0;
            else
                return null;
            if (IsKkj(system))
                return (zone < 0 || zone > 5) ? null : new double[] { 18 + 3 * zone, 1.0, zone * 1e6 + 500000.0 };
            return (zone < 19 || zone > 31) ? null : new double[] { zone, 1.0, zone * 1e6 + 500000.0 };
        }

        /// <summary>
        /// The coefficients of the Krüger series of the transverse Mercator projection (to n⁴, as in
        /// JHS 154; well below a millimetre across Finland): A1, then h1..h4 of the forward and
        /// h1'..h4' of the inverse series.
        /// </summary>
        private static double[] Kruger(bool kkj)
        {
            Ellipsoid(kkj, out double a, out double e2);
            double f = 1.0 - Math.Sqrt(1.0 - e2), n = f / (2.0 - f);
            double n2 = n * n, n3 = n2 * n, n4 = n3 * n;
            return new double[]
            {
                a / (1.0 + n) * (1.0 + n2 / 4.0 + n4 / 64.0),
                n / 2.0 - 2.0 * n2 / 3.0 + 5.0 * n3 / 16.0 + 41.0 * n4 / 180.0,
                13.0 * n2 / 48.0 - 3.0 * n3 / 5.0 + 557.0 * n4 / 1440.0,
                61.0 * n3 / 240.0 - 103.0 * n4 / 140.0,
                49561.0 * n4 / 161280.0,
                n / 2.0 - 2.0 * n2 / 3.0 + 37.0 * n3 / 96.0 - n4 / 360.0,
                n2 / 48.0 + n3 / 15.0 - 437.0 * n4 / 1440.0,
                17.0 * n3 / 480.0 - 37.0 * n4 / 840.0,
                4397.0 * n4 / 161280.0
            };
        }

        /// <summary>
        /// Longitude, latitude (degrees) and height to easting, northing and the same height on a
        /// grid given as { central meridian, scale, false easting }.
        /// </summary>
        private static double[] ToGrid(bool kkj, double[] grid, double[] g)
        {
            Ellipsoid(kkj, out _, out double e2);
            double[] k = Kruger(kkj);
            double e = Math.Sqrt(e2), lat = g[1] * Math.PI / 180.0, dlon = (g[0] - grid[0]) * Math.PI / 180.0;
            double q = Asinh(Math.Tan(lat)) - e * Atanh(e * Math.Sin(lat));
            double beta = Math.Atan(Math.Sinh(q));
            double eta0 = Atanh(Math.Cos(beta) * Math.Sin(dlon));
            double xi0 = Math.Asin(Math.Sin(beta) * Math.Cosh(eta0));
            double xi = xi0, eta = eta0;
            for (int j = 1; j <= 4; j++)
            {
                xi += k[j] * Math.Sin(2 * j * xi0) * Math.Cosh(2 * j * eta0);
                eta += k[j] * Math.Cos(2 * j * xi0) * Math.Sinh(2 * j * eta0);
            }
            return new double[] { grid[2] + k[0] * grid[1] * eta, k[0] * grid[1] * xi, g[2] };
        }

        /// <summary>The inverse of ToGrid.</summary>
        private static double[] FromGrid(bool kkj, double[] grid, double[] p)
        {
            Ellipsoid(kkj, out _, out double e2);
            double[] k = Kruger(kkj);
            double e = Math.Sqrt(e2);
            double xi = p[1] / (k[0] * grid[1]), eta = (p[0] - grid[2]) / (k[0] * grid[1]);
            double xi1 = xi, eta1 = eta;
            for (int j = 1; j <= 4; j++)
            {
                xi1 -= k[4 + j] * Math.Sin(2 * j * xi) * Math.Cosh(2 * j * eta);
                eta1 -= k[4 + j] * Math.Cos(2 * j * xi) * Math.Sinh(2 * j * eta);
            }
            double beta = Math.Asin(Math.Sin(xi1) / Math.Cosh(eta1));
            double dlon = Math.Asin(Math.Tanh(eta1) / Math.Cos(beta));
            double q = Asinh(Math.Tan(beta)), q1 = q;
            for (int i = 0; i < 10; i++)
                q1 = q + e * Atanh(e * Math.Tanh(q1));
            return new double[] { grid[0] + dlon * 180.0 / Math.PI, Math.Atan(Math.Sinh(q1)) * 180.0 / Math.PI, p[2] };
        }

        private static double Asinh(double x)
        {
            return Math.Log(x + Math.Sqrt(x * x + 1.0));
        }

        private static double Atanh(double x)
        {
            return 0.5 * Math.Log((1.0 + x) / (1.0 - x));
        }

        /// <summary>
        /// KKJ -> EUREF-FIN geocentric coordinates, by the EPSG coordinate frame rotation formula:
        /// X' = T + (1 + ds)·R·X with R = [1, rz, −ry; −rz, 1, rx; ry, −rx, 1].
        /// </summary>
        private static double[] KkjToEuref(double[] p)
        {
            double m = 1.0 + Ds;
            return new double[]
            {
                Tx + m * (p[0] + Rz * p[1] - Ry * p[2]),
                Ty + m * (-Rz * p[0] + p[1] + Rx * p[2]),
                Tz + m * (Ry * p[0] - Rx * p[1] + p[2])
            };
        }

        /// <summary>
        /// EUREF-FIN -> KKJ: the exact inverse of KkjToEuref, by fixed-point steps; each step cuts
        /// the error by about the rotation angles (1e-5), so three reach far below a millimetre.
        /// </summary>
        private static double[] EurefToKkj(double[] p)
        {
            double[] q = (double[])p.Clone();
            for (int step = 0; step < 3; step++)
            {
                double[] r = KkjToEuref(q);
                for (int i = 0; i < 3; i++)
                    q[i] += p[i] - r[i];
            }
            return q;
        }
    }
}
