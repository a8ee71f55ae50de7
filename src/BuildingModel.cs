using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using Xbim.Common.Geometry;
using Xbim.IO;

namespace mm
{
    /// <summary>
    /// Reads IFC building models (.ifc, .ifczip) into the drawing and writes ground surfaces as an
    /// IFC4 file. A figure read from a model carries the GlobalId of its element in
    /// <see cref="ElementProperty"/>, and layer "0" carries the model's path in MMIFC_FILE, from
    /// which FileOpen attaches the model as an <see cref="XBimModel"/>.
    /// </summary>
    internal static class BuildingModel
    {
        /// <summary>
        /// The extended property of a figure read from an IFC model: the GlobalId of its element.
        /// </summary>
        public const string ElementProperty = "MM_IFC";

        private const string GlobalIdChars = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz_$";

        private static readonly string[] Prefixes = { "KILO", "HECTO", "DECA", "DECI", "CENTI", "MILLI", "MICRO" };

        private static readonly double[] PrefixFactors = { 1e3, 1e2, 1e1, 1e-1, 1e-2, 1e-3, 1e-6 };

        /// <summary>
        /// Reads an IFC file in place of the drawing: every element's body geometry in triangulated
        /// or polygonal face sets and faceted breps becomes one vdPolyface on a layer named by the
        /// element's IFC type; terrain (IfcGeographicElement TERRAIN) becomes a surface (MM_TRI) on
        /// its ground layer. The drawing unit is millimetres for a millimetre model, otherwise
        /// metres. Geometry of other kinds is counted into missingList. False when the file cannot
        /// be read; the drawing is then left as it was.
        /// </summary>
        public static bool ModelRead(MasterForm master, vdDocument doc, string file, ref string missingList)
        {
            StepModel model;
            try
            {
                model = StepModel.Open(file);
            }
            catch
            {
                return false;
            }
            double unit = LengthUnit(model, out string unitName);
            bool mm = Math.Abs(unit - 0.001) < 1e-12;
            double scale = mm ? 1.0 : unit;

            doc.TryOpen(Path.Combine(Application.StartupPath, "New.vdcl"));
            doc.InsUnits = mm ? vdDocument.InsUnitsEnum.Millimeters : vdDocument.InsUnitsEnum.Meters;

            SortedDictionary<string, int> unread = new SortedDictionary<string, int>();
            foreach (StepInstance element in model.Instances)
            {
                StepInstance shape = model.Resolve(element[6]);
                if (shape == null || shape.Type != "IFCPRODUCTDEFINITIONSHAPE" || element.Type == "IFCOPENINGELEMENT")
                    continue;
                XbimMatrix3D placement = Placement(model, model.Resolve(element[5]));
                vdPolyface polyface = new vdPolyface();
                polyface.SetUnRegisterDocument(doc);
                polyface.setDocumentDefaults();
                Dictionary<(double, double, double), int> vertices = new Dictionary<(double, double, double), int>();
                foreach (object r in List(shape[2]))
                {
                    // Only the body is drawn; axis, footprint and box representations are left out.
                    StepInstance representation = model.Resolve(r);
                    string identifier = representation?[1] as string;
                    if (representation == null || (identifier != null && identifier != "Body"))
                        continue;
                    foreach (object i in List(representation[3]))
                    {
                        StepInstance item = model.Resolve(i);
                        List<XbimPoint3D[]> faces = Faces(model, item);
                        if (faces == null)
                        {
                            string type = item?.Type ?? "?";
                            unread[type] = unread.TryGetValue(type, out int count) ? count + 1 : 1;
                            continue;
                        }
                        foreach (XbimPoint3D[] face in faces)
                        {
                            AddFace(polyface, vertices, face.Select(p => placement.Transform(p)).Select(p => new gPoint(p.X * scale, p.Y * scale, p.Z * scale)).ToArray());
                        }
                    }
                }
                if (polyface.FaceList.Count == 0)
                    continue;

                string name = element[2] as string;
                string tag = element[7] as string;
                if (element.Type == "IFCGEOGRAPHICELEMENT" && (element[8] as StepEnum)?.Name == "TERRAIN")
                {
                    // A ground surface: the ground number, or "user", is kept in the element's tag.
                    Utility.PropertySet(polyface, "MM_TRI", 1);
                    if (Utility.GroundIndex(tag) != -1)
                        polyface.Layer = Utility.GroundLayerEnsure(doc, tag);
                    else if (tag == "user" && !Utility.StringEmpty(name))
                        polyface.Layer = Utility.UserGroundLayerCreate(doc, name);
                    else
                        polyface.Layer = Utility.LayerEnsure(doc, Utility.StringEmpty(name) ? "_MAASTO" : name);
                }
                else
                    polyface.Layer = Utility.LayerEnsure(doc, element.Type);
                if (element[0] is string globalId)
                    Utility.PropertySet(polyface, ElementProperty, globalId);
                doc.Model.Entities.AddItem(polyface);
            }

            if (unread.Count > 0)
            {
                missingList += "IFC-mallin geometriaa ei luettu:\n";
                foreach (KeyValuePair<string, int> type in unread)
                    missingList += " - " + type.Key + " (" + type.Value + ")\n";
            }
            Utility.PropertySet(doc.Layers.FindName("0"), "MMIFC_FILE", Path.GetFullPath(file));
            doc.CommandAction.Zoom("E", null, null);
            return true;
        }

        /// <summary>
        /// Writes the surfaces as an IFC4 file in the drawing's unit: a project with a site that
        /// holds one IfcGeographicElement (TERRAIN) per surface, named after the surface's layer,
        /// with the ground number of that layer as its tag and the triangles as an
        /// IfcTriangulatedFaceSet in drawing coordinates. False when no surface has triangles or the
        /// file cannot be written.
        /// </summary>
        public static bool ModelWriteGround(MasterForm master, vdPolyface[] surfaces, string file)
        {
            vdDocument doc = master.Document;
            string name = Path.GetFileNameWithoutExtension(file);
            StepModel model = new StepModel();
            model.Header.Add(new StepInstance(0, "FILE_DESCRIPTION", new List<object> { new List<object> { "ViewDefinition [ReferenceView]" }, "2;1" }));
            model.Header.Add(new StepInstance(0, "FILE_NAME", new List<object> { Path.GetFileName(file), DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture), new List<object> { "" }, new List<object> { "" }, Program.Name + " " + Program.Version, Program.Name, "" }));
            model.Header.Add(new StepInstance(0, "FILE_SCHEMA", new List<object> { new List<object> { "IFC4" } }));

            StepInstance unit = model.Create("IFCSIUNIT", StepDerived.Value, new StepEnum("LENGTHUNIT"), Utility.UnitIsMM(doc) ? new StepEnum("MILLI") : null, new StepEnum("METRE"));
            StepInstance units = model.Create("IFCUNITASSIGNMENT", References(unit));
            StepInstance origin = model.Create("IFCAXIS2PLACEMENT3D", model.Create("IFCCARTESIANPOINT", new List<object> { 0.0, 0.0, 0.0 }).Reference, null, null);
            StepInstance context = model.Create("IFCGEOMETRICREPRESENTATIONCONTEXT", null, "Model", 3, 1e-5, origin.Reference, null);
            StepInstance project = model.Create("IFCPROJECT", NewGlobalId(), null, name, null, null, null, null, References(context), units.Reference);
            StepInstance sitePlacement = model.Create("IFCLOCALPLACEMENT", null, origin.Reference);
            StepInstance site = model.Create("IFCSITE", NewGlobalId(), null, name, null, null, sitePlacement.Reference, null, null, new StepEnum("ELEMENT"), null, null, null, null, null);
            model.Create("IFCRELAGGREGATES", NewGlobalId(), null, null, null, project.Reference, References(site));

            List<object> elements = new List<object>();
            foreach (vdPolyface surface in surfaces)
            {
                List<object> triangles = new List<object>();
                for (int k = 0; k + 4 < surface.FaceList.Count; k += 5)
                {
                    // A face lists four 1-based corners (negative: hidden edge, repeated or 0 for
                    // a triangle); a quadrilateral gives two triangles.
                    List<long> corners = new List<long>();
                    for (int j = 0; j < 4; j++)
                    {
                        long v = Math.Abs(surface.FaceList[k + j]);
                        if (v > 0 && v <= surface.VertexList.Count && !corners.Contains(v))
                            corners.Add(v);
                    }
                    for (int t = 1; t + 1 < corners.Count; t++)
                        triangles.Add(new List<object> { corners[0], corners[t], corners[t + 1] });
                }
                if (triangles.Count == 0)
                    continue;
                List<object> coordinates = new List<object>();
                foreach (gPoint p in surface.VertexList)
                    coordinates.Add(new List<object> { p.x, p.y, p.z });
                StepInstance points = model.Create("IFCCARTESIANPOINTLIST3D", coordinates);
                StepInstance faceSet = model.Create("IFCTRIANGULATEDFACESET", points.Reference, null, null, triangles, null);
                StepInstance representation = model.Create("IFCSHAPEREPRESENTATION", context.Reference, "Body", "Tessellation", References(faceSet));
                StepInstance shape = model.Create("IFCPRODUCTDEFINITIONSHAPE", null, null, References(representation));
                StepInstance placement = model.Create("IFCLOCALPLACEMENT", sitePlacement.Reference, origin.Reference);
                string level = Utility.PropertyGet(surface.Layer, "MM_GROUNDLEVEL", "");
                elements.Add(model.Create("IFCGEOGRAPHICELEMENT", NewGlobalId(), null, surface.Layer?.Name, null, null, placement.Reference, shape.Reference, level.Length > 0 ? level : null, new StepEnum("TERRAIN")).Reference);
            }
            if (elements.Count == 0)
                return false;
            model.Create("IFCRELCONTAINEDINSPATIALSTRUCTURE", NewGlobalId(), null, null, null, elements, site.Reference);
            try
            {
                model.SaveAs(file);
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// The model's length unit in metres (1 when it names none), and its name, e.g. MILLIMETRE
        /// or FOOT.
        /// </summary>
        public static double LengthUnit(StepModel model, out string name)
        {
            foreach (StepInstance assignment in model.OfType("IFCUNITASSIGNMENT"))
            {
                foreach (object u in List(assignment[0]))
                {
                    StepInstance unit = model.Resolve(u);
                    if ((unit?[1] as StepEnum)?.Name == "LENGTHUNIT")
                        return UnitFactor(model, unit, out name);
                }
            }
            name = "METRE";
            return 1.0;
        }

        /// <summary>
        /// An IfcSIUnit's factor from its prefix, or an IfcConversionBasedUnit's factor times that
        /// of the unit it is given in.
        /// </summary>
        private static double UnitFactor(StepModel model, StepInstance unit, out string name)
        {
            if (unit.Type == "IFCCONVERSIONBASEDUNIT")
            {
                name = unit[2] as string ?? "";
                StepInstance measure = model.Resolve(unit[3]);
                StepInstance baseUnit = model.Resolve(measure?[1]);
                return measure == null ? 1.0 : Number(measure[0]) * (baseUnit == null ? 1.0 : UnitFactor(model, baseUnit, out _));
            }
            string prefix = (unit[2] as StepEnum)?.Name ?? "";
            name = prefix + ((unit[3] as StepEnum)?.Name ?? "METRE");
            int index = Array.IndexOf(Prefixes, prefix);
            return index < 0 ? 1.0 : PrefixFactors[index];
        }

        /// <summary>
        /// The transform from an IfcLocalPlacement's coordinates to the world: its relative
        /// placement followed by those of the placements it is relative to.
        /// </summary>
        public static XbimMatrix3D Placement(StepModel model, StepInstance placement)
        {
            XbimMatrix3D m = new XbimMatrix3D();
            for (int depth = 0; placement != null && placement.Type == "IFCLOCALPLACEMENT" && depth < 100; depth++)
            {
                m = XbimMatrix3D.Multiply(m, Axes(model, model.Resolve(placement[1])));
                placement = model.Resolve(placement[0]);
            }
            return m;
        }

        /// <summary>
        /// The transform of an IfcAxis2Placement3D (or 2D): rows X, Y and Z axis, then the
        /// location. Missing directions take the defaults (Z up, X east).
        /// </summary>
        public static XbimMatrix3D Axes(StepModel model, StepInstance axes)
        {
            bool threeD = axes?.Type == "IFCAXIS2PLACEMENT3D";
            XbimPoint3D o = Point(model.Resolve(axes?[0]));
            double[] z = threeD ? Direction(model.Resolve(axes[1]), 0, 0, 1) : new double[] { 0, 0, 1 };
            double[] x = Direction(model.Resolve(axes?[threeD ? 2 : 1]), 1, 0, 0);
            Normalize(z);
            double dot = x[0] * z[0] + x[1] * z[1] + x[2] * z[2];
            for (int i = 0; i < 3; i++)
                x[i] -= dot * z[i];
            if (!Normalize(x))
            {
                x = Math.Abs(z[0]) < 0.9 ? new double[] { 1 - z[0] * z[0], -z[0] * z[1], -z[0] * z[2] } : new double[] { -z[1] * z[0], 1 - z[1] * z[1], -z[1] * z[2] };
                Normalize(x);
            }
            return new XbimMatrix3D
            {
                M11 = x[0], M12 = x[1], M13 = x[2],
                M21 = z[1] * x[2] - z[2] * x[1], M22 = z[2] * x[0] - z[0] * x[2], M23 = z[0] * x[1] - z[1] * x[0],
                M31 = z[0], M32 = z[1], M33 = z[2],
                OffsetX = o.X, OffsetY = o.Y, OffsetZ = o.Z
            };
        }

        private static bool Normalize(double[] v)
        {
            double length = Math.Sqrt(v[0] * v[0] + v[1] * v[1] + v[2] * v[2]);
            if (length < 1e-12)
                return false;
            for (int i = 0; i < 3; i++)
                v[i] /= length;
            return true;
        }

        private static double[] Direction(StepInstance direction, double x, double y, double z)
        {
            List<object> ratios = List(direction?[0]);
            return ratios.Count < 2 ? new[] { x, y, z } : new[] { Number(ratios[0]), Number(ratios[1]), ratios.Count > 2 ? Number(ratios[2]) : 0.0 };
        }

        /// <summary>
        /// An IfcCartesianPoint; a 2D point lies at z 0, a missing one at the origin.
        /// </summary>
        private static XbimPoint3D Point(StepInstance point)
        {
            return Coordinates(point?[0]);
        }

        private static XbimPoint3D Coordinates(object list)
        {
            List<object> c = List(list);
            return new XbimPoint3D(c.Count > 0 ? Number(c[0]) : 0, c.Count > 1 ? Number(c[1]) : 0, c.Count > 2 ? Number(c[2]) : 0);
        }

        /// <summary>
        /// The polygons of a geometric representation item, in the coordinates of its element;
        /// null for a kind of item that is not read.
        /// </summary>
        private static List<XbimPoint3D[]> Faces(StepModel model, StepInstance item)
        {
            List<XbimPoint3D[]> faces = new List<XbimPoint3D[]>();
            try
            {
                switch (item?.Type)
                {
                    case "IFCTRIANGULATEDFACESET":
                    case "IFCPOLYGONALFACESET":
                        // Coordinates, then CoordIndex (per face, or per IfcIndexedPolygonalFace)
                        // with an optional PnIndex that maps the indices into the point list.
                        bool triangles = item.Type == "IFCTRIANGULATEDFACESET";
                        List<XbimPoint3D> points = List(model.Resolve(item[0])?[0]).Select(Coordinates).ToList();
                        // (Attribute 4 of an IFC4 ADD1 face set is NormalIndex, a list of lists.)
                        List<object> pn = List(item[triangles ? 4 : 3]);
                        if (pn.Count > 0 && pn[0] is List<object>)
                            pn = new List<object>();
                        IEnumerable<object> indexLists = triangles ? List(item[3]) : List(item[2]).Select(f => model.Resolve(f)?[0]);
                        foreach (object indices in indexLists)
                        {
                            faces.Add(List(indices).Select(i => (int)Number(i)).Select(i => points[(pn.Count > 0 ? (int)Number(pn[i - 1]) : i) - 1]).ToArray());
                        }
                        break;
                    case "IFCFACETEDBREP":
                    case "IFCFACETEDBREPWITHVOIDS":
                        ShellFaces(model, model.Resolve(item[0]), faces);
                        break;
                    case "IFCSHELLBASEDSURFACEMODEL":
                    case "IFCFACEBASEDSURFACEMODEL":
                        foreach (object shell in List(item[0]))
                            ShellFaces(model, model.Resolve(shell), faces);
                        break;
                    default:
                        return null;
                }
            }
            catch (ArgumentOutOfRangeException)
            {
                // An index past the point list.
                return null;
            }
            return faces;
        }

        /// <summary>
        /// The outer bounds (IfcPolyLoop) of the faces of an IfcClosedShell, IfcOpenShell or
        /// IfcConnectedFaceSet.
        /// </summary>
        private static void ShellFaces(StepModel model, StepInstance shell, List<XbimPoint3D[]> faces)
        {
            foreach (object f in List(shell?[0]))
            {
                List<StepInstance> bounds = List(model.Resolve(f)?[0]).Select(model.Resolve).Where(b => b != null).ToList();
                StepInstance bound = bounds.FirstOrDefault(b => b.Type == "IFCFACEOUTERBOUND") ?? bounds.FirstOrDefault();
                StepInstance loop = model.Resolve(bound?[0]);
                if (loop != null && loop.Type == "IFCPOLYLOOP")
                    faces.Add(List(loop[0]).Select(p => Point(model.Resolve(p))).ToArray());
            }
        }

        /// <summary>
        /// Adds a polygon as faces of the polyface, sharing vertices with equal coordinates. A
        /// polygon of more than three corners is cut into triangles whose inner edges are hidden.
        /// </summary>
        private static void AddFace(vdPolyface polyface, Dictionary<(double, double, double), int> vertices, gPoint[] polygon)
        {
            List<gPoint> corners = new List<gPoint>();
            foreach (gPoint p in polygon)
            {
                if (corners.Count == 0 || !Same(p, corners[corners.Count - 1]))
                    corners.Add(p);
            }
            if (corners.Count > 1 && Same(corners[0], corners[corners.Count - 1]))
                corners.RemoveAt(corners.Count - 1);
            if (corners.Count < 3)
                return;
            int[] index = new int[corners.Count];
            for (int i = 0; i < corners.Count; i++)
            {
                var key = (corners[i].x, corners[i].y, corners[i].z);
                if (!vertices.TryGetValue(key, out index[i]))
                {
                    polyface.VertexList.Add(corners[i]);
                    index[i] = vertices[key] = polyface.VertexList.Count;
                }
            }
            int n = corners.Count;
            foreach (int[] t in Triangulate(corners))
            {
                // An edge a→b is on the polygon's outline when b follows a.
                polyface.AddFaceItem((t[1] == (t[0] + 1) % n ? 1 : -1) * index[t[0]],
                                     (t[2] == (t[1] + 1) % n ? 1 : -1) * index[t[1]],
                                     (t[0] == (t[2] + 1) % n ? 1 : -1) * index[t[2]],
                                     index[t[0]], -1);
            }
        }

        private static bool Same(gPoint a, gPoint b)
        {
            return a.x == b.x && a.y == b.y && a.z == b.z;
        }

        /// <summary>
        /// Cuts a planar polygon into triangles (corner positions) by clipping ears in the plane
        /// of its largest projection; a polygon with no ear left is finished as a fan.
        /// </summary>
        private static List<int[]> Triangulate(List<gPoint> polygon)
        {
            int n = polygon.Count;
            double nx = 0, ny = 0, nz = 0;
            for (int i = 0; i < n; i++)
            {
                gPoint a = polygon[i], b = polygon[(i + 1) % n];
                nx += (a.y - b.y) * (a.z + b.z);
                ny += (a.z - b.z) * (a.x + b.x);
                nz += (a.x - b.x) * (a.y + b.y);
            }
            // The projection drops the normal's largest component and keeps the turn counter-clockwise.
            double ax = Math.Abs(nx), ay = Math.Abs(ny), az = Math.Abs(nz);
            double[] u = new double[n], v = new double[n];
            for (int i = 0; i < n; i++)
            {
                gPoint p = polygon[i];
                if (az >= ax && az >= ay)
                {
                    u[i] = p.x;
                    v[i] = nz >= 0 ? p.y : -p.y;
                }
                else if (ax >= ay)
                {
                    u[i] = p.y;
                    v[i] = nx >= 0 ? p.z : -p.z;
                }
                else
                {
                    u[i] = p.z;
                    v[i] = ny >= 0 ? p.x : -p.x;
                }
            }
            Func<int, int, int, double> turn = (a, b, c) => (u[b] - u[a]) * (v[c] - v[a]) - (v[b] - v[a]) * (u[c] - u[a]);

            List<int[]> triangles = new List<int[]>();
            List<int> rest = Enumerable.Range(0, n).ToList();
            while (rest.Count > 3)
            {
                int count = rest.Count, ear = -1;
                for (int k = 0; k < count && ear < 0; k++)
                {
                    int a = rest[(k + count - 1) % count], b = rest[k], c = rest[(k + 1) % count];
                    if (turn(a, b, c) > 0 && !rest.Any(p => p != a && p != b && p != c && turn(a, b, p) >= 0 && turn(b, c, p) >= 0 && turn(c, a, p) >= 0))
                        ear = k;
                }
                if (ear < 0)
                    ear = 0;
                triangles.Add(new[] { rest[(ear + count - 1) % count], rest[ear], rest[(ear + 1) % count] });
                rest.RemoveAt(ear);
            }
            triangles.Add(rest.ToArray());
            return triangles;
        }

        private static List<object> List(object value)
        {
            return value as List<object> ?? new List<object>();
        }

        private static double Number(object value)
        {
            return value is StepTyped typed ? Number(typed.Value) : Convert.ToDouble(value, CultureInfo.InvariantCulture);
        }

        private static List<object> References(StepInstance instance)
        {
            return new List<object> { instance.Reference };
        }

        /// <summary>
        /// A new IFC GlobalId: the 128 bits of a new GUID as 22 characters of 6 bits (the first
        /// of 2 bits) from the IFC alphabet.
        /// </summary>
        private static string NewGlobalId()
        {
            byte[] bytes = Guid.NewGuid().ToByteArray();
            char[] id = new char[22];
            int bit = 0;
            for (int c = 0; c < 22; c++)
            {
                int value = 0;
                for (int k = c == 0 ? 2 : 6; k > 0; k--, bit++)
                    value = value * 2 + ((bytes[bit / 8] >> (7 - bit % 8)) & 1);
                id[c] = GlobalIdChars[value];
            }
            return new string(id);
        }
    }
}
