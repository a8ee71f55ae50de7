/*
 * Exports drawing surfaces, plan lines and alignments to an Inframodel-flavoured LandXML file, and
 * imports surfaces back from such a file. WriteXML opens one XmlWriter in a static field and
 * writes the header through StartWriteXML. It then emits the Surfaces, PlanFeatures and Alignments
 * groups through the Write helpers and closes everything in EndWriteXML. Every helper writes to
 * that shared writer, so they only work between those two calls. ReadXML loads the whole document,
 * reads the metric linear unit into a static field that TryReadPoint relies on, and turns each
 * Surface element into a polyface on a chosen or created layer. Both directions set the static
 * Master form first and store coordinates as y, x, z.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.vdObjects;


namespace mm
{
    /// <summary>
    /// All state lives in static fields shared by the export and import paths, and Master is
    /// overwritten by whichever entry point runs.
    /// </summary>
    internal static class InfraModel
    {
        /// <summary>
        /// Created by WriteXML and closed by EndWriteXML; after an export it still refers to the
        /// closed writer.
        /// </summary>
        private static XmlWriter writexml;

        /// <summary>
        /// Collects what the caller wants exported. The lists are get-only and start empty, so the
        /// caller fills them in place before passing the object to WriteXML.
        /// </summary>
        public class IMData
        {
            /// <summary>
            /// Each TIN surface is written with surfType TIN and three-vertex faces, while the grid
            /// surfaces below get four-vertex faces.
            /// </summary>
            public List<vdPolyface> Surfaces_TIN { get; } = new List<vdPolyface>();
            public List<vdPolyface> Surfaces_grid { get; } = new List<vdPolyface>();

            /// <summary>
            /// Alignments are written as one irregular 3D point list each, while plan features are
            /// exploded into separate line and arc elements; both take their names from one shared
            /// counter in WriteXML.
            /// </summary>
            public List<vdPolyline> Alignments { get; } = new List<vdPolyline>();
            public List<vdPolyline> PlanFeatures { get; } = new List<vdPolyline>();

            public IMData() { }

            /// <summary>
            /// True when at least one of the four lists holds an entry; coordinate and height
            /// settings alone do not count.
            /// </summary>
            public bool HasData
            {
                get
                {
                    return Surfaces_TIN.Count > 0 || Surfaces_grid.Count > 0 || Alignments.Count > 0 || PlanFeatures.Count > 0;
                }
            }

            /// <summary>
            /// Read by StartWriteXML, where None leaves out the EPSG name and code.
            /// </summary>
            public CoordinateSystems.CoordSystem CoordSystem { get; set; }
            /// <summary>
            /// Read by StartWriteXML, where None leaves out verticalCoordinateSystemName.
            /// </summary>
            public CoordinateSystems.HeightSystem HeightSystem { get; set; }
        }

        /// <summary>
        /// Form whose Document supplies the drawing unit and number formatting; set at the start of
        /// both WriteXML and ReadXML.
        /// </summary>
        private static MasterForm Master;
        /// <summary>
        /// Writes in a fixed order: header, Surfaces, PlanFeatures, Alignments, then the end of the
        /// LandXML root. A group whose lists are empty is left out entirely rather than written
        /// empty. Every path that reaches the end returns true.
        /// </summary>
        public static bool WriteXML(MasterForm master, IMData imdata, string file)
        {
            Master = master;

            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;

            // XmlWriter.Create opens or overwrites the file at once, and every helper below writes
            // through this writer.
            writexml = XmlWriter.Create(file, settings);
            StartWriteXML(imdata);

            // The file name without folder or extension becomes the name attribute of each group;
            // a file named site.xml gives site.
            string name = Path.GetFileNameWithoutExtension(file);

            // oid numbers surfaces from 1, TINs before grids. plfoid numbers plan features and
            // then continues into alignments, so with three plan features the first alignment is
            // named Viiva4.
            int oid = 0;
            int plfoid = 0;

            if (imdata.Surfaces_TIN.Count > 0 || imdata.Surfaces_grid.Count > 0)
            {
                writexml.WriteStartElement("Surfaces");
                writexml.WriteAttributeString("name", name);

                foreach (vdPolyface surf in imdata.Surfaces_TIN)
                {
                    oid++;
                    WriteSurface(surf, oid, true);
                }

                foreach (vdPolyface surf in imdata.Surfaces_grid)
                {
                    oid++;
                    WriteSurface(surf, oid, false);
                }

                writexml.WriteEndElement();
            }

            if (imdata.PlanFeatures.Count > 0)
            {
                writexml.WriteStartElement("PlanFeatures");
                writexml.WriteAttributeString("name", name);

                foreach (vdPolyline pl in imdata.PlanFeatures)
                {
                    plfoid++;
                    WritePlanFeature(pl, plfoid);
                }

                writexml.WriteEndElement();
            }

            if (imdata.Alignments.Count > 0)
            {
                writexml.WriteStartElement("Alignments");
                writexml.WriteAttributeString("name", name);

                foreach (vdPolyline pl in imdata.Alignments)
                {
                    // The counter advances even for an alignment that WriteAlignment skips for
                    // having fewer than two vertices, so the next name leaves a gap.
                    plfoid++;
                    WriteAlignment(pl.VertexList, plfoid);
                }

                writexml.WriteEndElement();
            }

            // Closes the LandXML root opened in StartWriteXML, ends the document and closes the
            // file.
            EndWriteXML();

            return true;
        }

        /// <summary>
        /// Opens the LandXML root element and leaves it open for WriteXML's groups and EndWriteXML.
        /// It writes the Units, CoordinateSystem, Application and FeatureDictionary elements in
        /// full.
        /// </summary>
        private static void StartWriteXML(IMData imdata)
        {
            // One clock reading feeds date, time and the Application timeStamp so they agree. The
            // offset form writes time like 14:05:09+02:00.
            DateTime dt = DateTime.Now;
            DateTimeOffset dto = new DateTimeOffset(dt, TimeZoneInfo.Local.GetUtcOffset(dt)); ;


            writexml.WriteStartDocument();
            writexml.WriteStartElement("LandXML", "http://www.inframodel.fi/inframodel");
            // Declares the default namespace as an explicit attribute, in addition to the
            // namespace passed with the element name.
            writexml.WriteAttributeString("xmlns", (string)null, null, "http://www.inframodel.fi/inframodel");
            writexml.WriteAttributeString("xmlns", "xsi", null, "http://www.w3.org/2001/XMLSchema-instance");
            writexml.WriteAttributeString("xmlns", "im", null, "http://im.inframodel.fi");
            writexml.WriteAttributeString("date", dt.ToString("yyyy-MM-dd"));
            writexml.WriteAttributeString("time", dto.ToString("HH:mm:sszzz"));
            writexml.WriteAttributeString("version", "1.2");
            writexml.WriteAttributeString("language", "Finnish");
            writexml.WriteAttributeString("readOnly", "false");
            writexml.WriteAttributeString("xsi", "schemaLocation", "http://www.w3.org/2001/XMLSchema-instance",
                "http://www.inframodel.fi/inframodel https://buildingsmart.fi/infra/schema/4.0.3/inframodel.xsd http://im.inframodel.fi https://buildingsmart.fi/infra/schema/4.0.3/im.xsd");

            // Units are fixed to meters and grads whatever the drawing unit. WriteLine, WriteCurve
            // and WriteAlignment divide lengths by 1000 for millimetre drawings to match.
            writexml.WriteStartElement("Units");
            writexml.WriteStartElement("Metric");
            writexml.WriteAttributeString("areaUnit", "squareMeter");
            writexml.WriteAttributeString("linearUnit", "meter");
            writexml.WriteAttributeString("volumeUnit", "cubicMeter");
            writexml.WriteAttributeString("temperatureUnit", "celsius");
            writexml.WriteAttributeString("pressureUnit", "HPA");
            writexml.WriteAttributeString("diameterUnit", "meter");
            writexml.WriteAttributeString("widthUnit", "meter");
            writexml.WriteAttributeString("heightUnit", "meter");
            writexml.WriteAttributeString("velocityUnit", "kilometersPerHour");
            writexml.WriteAttributeString("angularUnit", "grads");
            writexml.WriteAttributeString("directionUnit", "grads");
            writexml.WriteAttributeString("elevationUnit", "meter");
            writexml.WriteEndElement();
            writexml.WriteEndElement();

            writexml.WriteStartElement("CoordinateSystem");

            CoordinateSystems.CoordSystem coord = imdata.CoordSystem;
            // With no system chosen ("Ei mitään"), no EPSG name or code and no vertical system is
            // written; only rotationAngle is emitted.
            if (coord != CoordinateSystems.CoordSystem.None)
            {
                string name = CoordinateSystems.EPSGName(coord);
                writexml.WriteAttributeString("name", name);
                int code = CoordinateSystems.EPSGCode(coord);
                writexml.WriteAttributeString("epsgCode", code.ToString());
            }
            writexml.WriteAttributeString("rotationAngle", "0");

            CoordinateSystems.HeightSystem height = imdata.HeightSystem;
            // A HeightSystem value outside the three cases below leaves name empty, and the
            // attribute is still written.
            if (height != CoordinateSystems.HeightSystem.None)
            {
                string name = "";
                switch (height)
                {
                    case CoordinateSystems.HeightSystem.N43:
                        name = "N43"; break;
                    case CoordinateSystems.HeightSystem.N60:
                        name = "N60"; break;
                    case CoordinateSystems.HeightSystem.N2000:
                        name = "N2000"; break;
                }
                writexml.WriteAttributeString("verticalCoordinateSystemName", name);
            }

            writexml.WriteEndElement();

            writexml.WriteStartElement("Application");
            writexml.WriteAttributeString("name", Program.Name);
            writexml.WriteAttributeString("manufacturer", "Example Maker Ltd");
            // Appends the process bitness taken from pointer size: 8-byte pointers give 64, any
            // other size gives 32, followed by -bittinen.
            writexml.WriteAttributeString("version", Program.Version + " " + (IntPtr.Size == 8 ? "64" : "32") + "-bittinen");
            writexml.WriteAttributeString("manufacturerURL", "https://www.maker.example");
            writexml.WriteAttributeString("timeStamp", dt.ToString("yyyy-MM-ddTHH:mm:ss"));
            writexml.WriteEndElement();

            // Its name matches the source attribute written on each surface Feature in
            // WriteSurface.
            writexml.WriteStartElement("FeatureDictionary");
            writexml.WriteAttributeString("name", "inframodel");
            writexml.WriteAttributeString("version", "4.0.3");

            writexml.WriteStartElement("DocFileRef");
            writexml.WriteAttributeString("name", "Inframodel extensions");
            writexml.WriteAttributeString("location", "https://buildingsmart.fi/infra/inframodel/pages/extensions.html");
            writexml.WriteEndElement();
            writexml.WriteEndElement();
        }

        /// <summary>
        /// Closes the root, ends the document and releases the file. WriteEndDocument also closes
        /// any elements still open.
        /// </summary>
        private static void EndWriteXML()
        {
            writexml.WriteEndElement();
            writexml.WriteEndDocument();
            writexml.Close();
        }


        /// <summary>
        /// Writes one Surface made of numbered Pnts, oriented Faces and an optional IM_coding
        /// Feature taken from the layer. Point ids are 1-based positions in VertexList, which is
        /// why FaceList entries, already 1-based, are written unchanged.
        /// </summary>
        private static void WriteSurface(vdPolyface triangulation, int oid, bool tin)
        {
            writexml.WriteStartElement("Surface");
            writexml.WriteAttributeString("name",  triangulation.Layer.Name);
            writexml.WriteAttributeString("OID", oid.ToString());

            writexml.WriteStartElement("Definition");
            writexml.WriteAttributeString("surfType", tin ? "TIN" : "grid");
            writexml.WriteStartElement("Pnts");

            // Ids 1 to Count match the 1-based vertex numbers stored in FaceList.
            for (int i = 0; i < triangulation.VertexList.Count; i++)
            {
                int id = i + 1;
                WritePoint(triangulation.VertexList[i], id.ToString());
            }

            writexml.WriteEndElement();
            writexml.WriteStartElement("Faces");

            // FaceList holds five entries per face: four vertex numbers and a fifth entry that is
            // read but never written. A triangle stored as 7, 8, 9, 7, -1 is written as 7 8 9.
            for (int i = 0; i < triangulation.FaceList.Count; i = i + 5)
            {
                List<int> facelist = new List<int>();
                for (int j = 0; j < 5; j++)
                {
                    int k = triangulation.FaceList[i + j];
                    // Only the magnitude is a vertex number, so the sign is dropped before
                    // writing.
                    if (k < 0) { k = k * -1; }
                    facelist.Add(k);
                }
                // Orientation is tested on the first three vertices only, for grid faces as well.
                bool cw = GroundModelingNew.IsCW(new gTriangle(triangulation.VertexList[facelist[0] - 1], triangulation.VertexList[facelist[1] - 1], triangulation.VertexList[facelist[2] - 1]));

                if (tin)
                {
                    // Faces that the IsCW test rejects are written reversed, so 7 8 9 becomes 9 8
                    // 7, the reverse of the order that failed the test.
                    if (cw) { WriteFace(facelist[0].ToString(), facelist[1].ToString(), facelist[2].ToString()); }
                    else { WriteFace(facelist[2].ToString(), facelist[1].ToString(), facelist[0].ToString()); }
                }
                else
                {
                    // Grid faces write four vertices and reverse all four when their first three
                    // fail the test.
                    if (cw) { WriteFace(facelist[0].ToString(), facelist[1].ToString(), facelist[2].ToString(), facelist[3].ToString()); }
                    else { WriteFace(facelist[3].ToString(), facelist[2].ToString(), facelist[1].ToString(), facelist[0].ToString()); }
                }
            }

            writexml.WriteEndElement();
            writexml.WriteEndElement();


            // The coding comes first from the layer's MM_GROUNDLEVEL property and, failing that,
            // from a leading number in the layer name.
            string coding = "";
            string codingdesc = "";
            vdXProperty prop = ((vdPrimary)triangulation.Layer).XProperties.FindName("MM_GROUNDLEVEL");
            if (!(prop == null) && !(prop.PropValue == null))
            {
                string propvalue = prop.PropValue as string;
                // A value of user in any letter case counts as no coding, so the layer name is
                // tried instead.
                if (propvalue != null && propvalue.ToLower() != "user")
                {
                    coding = propvalue;
                    int groundindex = Utility.GroundIndex(coding);
                    codingdesc = Utility.GroundName(groundindex);
                }
            }

            if (string.IsNullOrEmpty(coding))
            {
                string name = triangulation.Layer.Name;
                name = name.Trim();
                
                // A name like 17 Top soil yields coding 17 and description Top soil. A single
                // word, or a first word that is not a number, yields no coding, and then no
                // Feature element is written.
                string[] s = name.Split(' ');
                int siltti;
                if (s.Length > 1 && int.TryParse(s[0], out siltti))
                {
                    coding = s[0];
                    codingdesc = name.Substring(coding.Length + 1);
                }
                else
                {
                    coding = "";
                    codingdesc = name;
                }
                
            }
            
            // When the code is not a known ground code, ReadXML joins surfaceCoding and
            // surfaceCodingDesc with one space, so a layer named 17 Top soil comes back under the
            // same name.
            if (!String.IsNullOrEmpty(coding))
            {
                writexml.WriteStartElement("Feature");
                writexml.WriteAttributeString("code", "IM_coding");
                writexml.WriteAttributeString("source", "inframodel");
                writexml.WriteStartElement("Property");
                writexml.WriteAttributeString("label", "surfaceCoding");
                writexml.WriteAttributeString("value", coding);
                writexml.WriteEndElement();
                writexml.WriteStartElement("Property");
                writexml.WriteAttributeString("label", "surfaceCodingDesc");
                writexml.WriteAttributeString("value", codingdesc);
                writexml.WriteEndElement();
                writexml.WriteEndElement();
            }

            writexml.WriteEndElement();
        }

        /// <summary>
        /// Vertex numbers are separated by single spaces, the separator TryReadFace splits on.
        /// </summary>
        private static void WriteFace(string p1, string p2, string p3)
        {
            writexml.WriteStartElement("F");
            writexml.WriteString(p1 + " " + p2 + " " + p3);
            writexml.WriteEndElement();
        }

        private static void WriteFace(string p1, string p2, string p3, string p4)
        {
            writexml.WriteStartElement("F");
            writexml.WriteString(p1 + " " + p2 + " " + p3 + " " + p4);
            writexml.WriteEndElement();
        }

        /// <summary>
        /// The id attribute is what TryReadSurface later maps back to a vertex position.
        /// </summary>
        private static void WritePoint(gPoint pt, string id)
        {
            writexml.WriteStartElement("P");
            writexml.WriteAttributeString("id", id);
            writexml.WriteString(Point3DString(pt));
            writexml.WriteEndElement();
        }


        /// <summary>
        /// Linear unit read from the import file's Units element. It is reset to meters at the
        /// start of every ReadXML and passed to number validation in TryReadPoint.
        /// </summary>
        private static Utility.NumberUnit linearunit;

        /// <summary>
        /// Explodes the polyline into segments and writes each line or arc in turn under one
        /// CoordGeom, with a running station that starts at 0 for every feature. Segments that are
        /// neither vdLine nor vdArc are skipped and add nothing to the station.
        /// </summary>
        private static void WritePlanFeature(vdPolyline polyline, int linenumber)
        {
            writexml.WriteStartElement("PlanFeature");
            writexml.WriteAttributeString("name", "Viiva" + linenumber.ToString());
            writexml.WriteStartElement("CoordGeom");

            vdEntities ent = polyline.Explode();
            // Passed by ref so each segment's staStart is the sum of the lengths before it: a 10 m
            // line followed by a 5 m arc gives staStart 0 and then 10.
            double stastart = 0;

            foreach (vdFigure fig in ent)
            {
                vdLine vline = fig as vdLine;
                if (vline != null)
                {
                    WriteLine(vline.StartPoint, vline.EndPoint, ref stastart);
                }
                else
                {
                    vdArc arc = fig as vdArc;
                    if (arc != null)
                    {
                        WriteCurve(arc, ref stastart);
                    }
                }
            }

            writexml.WriteEndElement();
            writexml.WriteEndElement();
        }

        /// <summary>
        /// Writes the vertices as a single IrregularLine, with only their positions, and Start and
        /// End repeating the first and last vertex. With fewer than two vertices nothing at all is
        /// written.
        /// </summary>
        private static void WriteAlignment(Vertexes vertexes, int linenumber)
        {
            int count = vertexes.Count;
            if (count < 2)
            {
                return;
            }

            writexml.WriteStartElement("Alignment");
            writexml.WriteAttributeString("name", "Viiva" + linenumber.ToString());
            // Length comes from the vertex list and is divided by 1000 in millimetre drawings.
            // Invariant culture keeps a point as the decimal separator.
            double alignlength = vertexes.Length();
            if (Utility.UnitIsMM(Master.Document)) { alignlength = alignlength / 1000; }
            writexml.WriteAttributeString("length", alignlength.ToString(CultureInfo.InvariantCulture));
            writexml.WriteAttributeString("staStart", "0.000000");
            writexml.WriteAttributeString("state", "proposed");
            writexml.WriteStartElement("CoordGeom");

            writexml.WriteStartElement("IrregularLine");

            string writevertexes = "";
            // With two vertices, i = 0 writes Start and i = 1 writes End. With more, the middle
            // ones appear only in PntList3D.
            for (int i = 0; i < count; i++)
            {
                string ptstring = Point3DString(vertexes[i]);
                if (i == 0)
                {
                    writexml.WriteStartElement("Start");
                    writexml.WriteString(ptstring);
                    writexml.WriteEndElement();
                }
                else if (i == count - 1)
                {
                    writexml.WriteStartElement("End");
                    writexml.WriteString(ptstring);
                    writexml.WriteEndElement();
                }
                // All points, first and last included, go into one space-separated list with no
                // trailing space.
                writevertexes += ptstring;
                if (i < count - 1)
                {
                    writevertexes += " ";
                }
            }

            writexml.WriteStartElement("PntList3D");
            writexml.WriteString(writevertexes);
            writexml.WriteEndElement();

            writexml.WriteEndElement();

            writexml.WriteEndElement();
            writexml.WriteEndElement();
        }


        /// <summary>
        /// Writes one straight segment with its direction in grads, its length in meters and its
        /// station, then advances the running station by that length.
        /// </summary>
        private static void WriteLine(gPoint start, gPoint end, ref double stastart)
        {
            bool linearunitmm = Utility.UnitIsMM(Master.Document);

            Vector v = new Vector(start, end);
            // Subtracting a quarter turn and wrapping into 0 to 2π shifts the zero direction. A
            // raw angle of π/2 gives 0 grads, while a raw angle of 0 gives -π/2, which wraps to
            // 3π/2 and then 300 grads.
            double angle = v.Angle2DDirection() - (0.5 * Math.PI);
            if (angle < 0)
            {
                angle = angle + 2 * Math.PI;
            }
            // Multiplying by 200/π converts radians to grads, 400 to a full turn.
            angle = angle * 200 / Math.PI;
            
            double dist = start.Distance2D(end);
            // A segment 2500 units long in a millimetre drawing becomes 2.5 and is written as
            // 2.50000.
            if (linearunitmm) { dist = dist / 1000; }

            writexml.WriteStartElement("Line");
            writexml.WriteAttributeString("dir", angle.ToString(CultureInfo.InvariantCulture));
            writexml.WriteAttributeString("length", dist.ToString("0.00000", CultureInfo.InvariantCulture));
            // staStart is written before the increment, so it marks where this segment begins.
            writexml.WriteAttributeString("staStart", stastart.ToString("0.00000", CultureInfo.InvariantCulture));
            stastart = stastart + dist;
            writexml.WriteStartElement("Start");
            writexml.WriteString(Point3DString(start));
            writexml.WriteEndElement();
            writexml.WriteStartElement("End");
            writexml.WriteString(Point3DString(end));
            writexml.WriteEndElement();
            writexml.WriteEndElement();
        }

        /// <summary>
        /// Writes an arc, converting its start and end angles with the same quarter turn and grad
        /// scale as WriteLine. Chord, length and radius are scaled by 1/1000 in millimetre
        /// drawings, and every arc is written with rotation ccw.
        /// </summary>
        private static void WriteCurve(vdArc arc, ref double stastart)
        {
            bool linearunitmm = Utility.UnitIsMM(Master.Document);

            gPoint start = arc.getStartPoint();
            gPoint center = arc.Center;
            gPoint end = arc.getEndPoint();

            // StartAngle 0 becomes 3π/2 after wrapping and then 300 grads; an EndAngle of π
            // becomes π/2 and then 100 grads.
            double startangle = arc.StartAngle - (0.5 * Math.PI);
            if (startangle < 0)
            {
                startangle = startangle + 2 * Math.PI;
            }
            startangle = startangle * 200 / Math.PI;

            double endangle = arc.EndAngle - (0.5 * Math.PI);
            if (endangle < 0)
            {
                endangle = endangle + 2 * Math.PI;
            }
            endangle = endangle * 200 / Math.PI;

            // The chord is the straight 2D distance between the end points, unlike the arc length
            // computed below.
            double chordlen = start.Distance2D(end);
            if (linearunitmm) { chordlen = chordlen / 1000; }

            double length = arc.Length();
            if (linearunitmm) { length = length / 1000; }

            double radius = arc.Radius;
            if (linearunitmm) { radius = radius / 1000; }

            writexml.WriteStartElement("Curve");
            writexml.WriteAttributeString("rot", "ccw");
            writexml.WriteAttributeString("chord", chordlen.ToString("0.00000", CultureInfo.InvariantCulture));
            writexml.WriteAttributeString("dirEnd", endangle.ToString(CultureInfo.InvariantCulture));
            writexml.WriteAttributeString("dirStart", startangle.ToString(CultureInfo.InvariantCulture));
            writexml.WriteAttributeString("length", length.ToString("0.00000", CultureInfo.InvariantCulture));
            writexml.WriteAttributeString("radius", radius.ToString("0.00000", CultureInfo.InvariantCulture));
            // The station advances by arc length, in the same way WriteLine advances by its
            // straight length.
            stastart = stastart + length;
            writexml.WriteStartElement("Start");
            writexml.WriteString(Point3DString(start));
            writexml.WriteEndElement();
            writexml.WriteStartElement("Center");
            writexml.WriteString(Point3DString(center));
            writexml.WriteEndElement();
            writexml.WriteStartElement("End");
            writexml.WriteString(Point3DString(end));
            writexml.WriteEndElement();
            writexml.WriteEndElement();
        }

        // Kaikki koordinaatit kirjoitetaan järjestyksessä y (N), x (E) ja z
        private static string Point3DString(gPoint pt)
        {
            // TryReadPoint reads back in the same y, x, z order, so each coordinate returns to its
            // own axis after a write and a read.
            return
                Utility.NumberFormat(Master, pt.y, Utility.NumberUnit.m) + " " +
                Utility.NumberFormat(Master, pt.x, Utility.NumberUnit.m) + " " +
                Utility.NumberFormat(Master, pt.z, Utility.NumberUnit.m);
        }



        /// <summary>
        /// Holds one Feature element of a surface; ReadXML only uses its Properties.
        /// </summary>
        private class Feature
        {
            public string Code { get; set; }
            public string Source { get; set; }
            /// <summary>
            /// Keys are property labels such as surfaceCoding.
            /// </summary>
            public Dictionary<string, string> Properties { get; set; } = new Dictionary<string, string>();

            public Feature() { }
        }

        /// <summary>
        /// The whole parsed import document, still referenced after ReadXML returns.
        /// </summary>
        private static XmlDocument xmldoc;



        /// <summary>
        /// Returns -1 when the file cannot be loaded or its root is not LandXML. Otherwise it
        /// returns the number of surfaces added to the model. Only Surface elements are imported,
        /// wherever they appear in the document.
        /// </summary>
        public static int ReadXML(MasterForm master, string file)
        {
            Master = master;
            // Palauttaa tuotujen tietojen määrän

            // imp-tiedoston tulee olla muodoltaan ja senhetkiseltä versioltaan Inframodel, LandXML-formaatissa
            try
            {
                xmldoc = new XmlDocument();
                // With no resolver, external DTDs and entities named in the file are not fetched
                // while loading.
                xmldoc.XmlResolver = null;
                xmldoc.Load(file);
            }
            catch
            {
                return -1;
            }

            // A file that parses but has another root element is rejected before anything is
            // added.
            if (xmldoc.DocumentElement.Name != "LandXML")
            {
                return -1;
            }

            int importcount = 0;

            // UNITS linearUnit
            {
                // Reset first so an earlier import's millimetre setting cannot carry over. Any
                // value other than millimeter, or a missing attribute, leaves meters.
                linearunit = Utility.NumberUnit.m;
                XmlNodeList xmlunits = xmldoc.GetElementsByTagName("Units");

                if (xmlunits.Count > 0)
                {
                    // Only the first Units element and its first Metric child are examined; the
                    // break stops after that child.
                    XmlNode metric = xmlunits[0];
                    foreach (XmlNode ch in metric.ChildNodes)
                    {
                        if (ch.Name == "Metric")
                        {
                            string checkunit = null;
                            XmlAttribute attrunit = ch.Attributes["linearUnit"];
                            if (attrunit != null)
                            {
                                checkunit = attrunit.Value;
                            }
                            if (checkunit == "millimeter")
                            {
                                linearunit = Utility.NumberUnit.mm;
                            }
                            break;
                        }
                    }
                }
            }


            {
                // Must run after the unit block, since TryReadPoint reads linearunit. A Surface
                // that fails to parse is skipped without changing the count or the other surfaces.
                XmlNodeList xmlsurfaces = xmldoc.GetElementsByTagName("Surface");
                foreach (XmlNode xmlsurface in xmlsurfaces)
                {
                    vdPolyface trianglesurface;
                    Feature feature;

                    if (TryReadSurface(xmlsurface, out trianglesurface, out feature))
                    {
                        string layername = "";
                        XmlAttribute attrname = xmlsurface.Attributes["name"];
                        if (attrname != null)
                        {
                            layername = attrname.Value;
                        }

                        vdLayer layer = null;
                        string value;
                        // A known ground code maps to its own ground layer. An unknown code
                        // rebuilds the name as code plus description, so 17 and Top soil give 17
                        // Top soil.
                        if (feature.Properties.TryGetValue("surfaceCoding", out value))
                        {
                            if (Utility.GroundIndex(value) != -1)
                            {
                                layer = Utility.GroundLayerEnsure(Master.Document, value);
                            }
                            else
                            {
                                string valuedesc;
                                layername = feature.Properties.TryGetValue("surfaceCodingDesc", out valuedesc) ? value + " " + valuedesc : value;
                                layer = Master.Document.Layers.FindName(layername);
                            }
                        }

                        // When no coding selected a layer, this falls back to the Surface name
                        // attribute, which may be empty.
                        layer = layer ?? Master.Document.Layers.FindName(layername);
                        // A new or deleted layer takes its line type and weight from the
                        // same-named layer in the defaults document, or from that document's Uusi
                        // layer when none matches. It also gets a fixed colour index and alpha.
                        if (layer == null || layer.Deleted)
                        {
                            if (layer == null)
                            {
                                layer = Master.Document.Layers.Add(layername);
                            }
                            vdLayer pl = Program.Defaults.Document.Layers.FindName(layername);
                            if (pl == null)
                            {
                                pl = Program.Defaults.Document.Layers.FindName("Uusi");
                            }
                            layer.Deleted = false;
                            layer.LineType = Utility.LineTypeEnsure(Master.Document, pl.LineType);
                            layer.LineWeight = pl.LineWeight;

                            layer.PenColor.ByColorIndex = true;
                            layer.PenColor.ColorIndex = 95;
                            layer.PenColor.AlphaBlending = 127;
                        }

                        // The layer is enabled before the surface joins the model, whether it was
                        // found, created or restored.
                        Utility.LayerEnable(layer);
                        trianglesurface.Layer = layer;

                        // Only surfaces that parsed completely reach this point, and each is
                        // counted once.
                        Master.Document.Model.Entities.AddItem(trianglesurface);
                        trianglesurface.Update();
                        trianglesurface.Invalidate();

                        importcount++;
                    }
                }
            }

            return importcount;
        }

        /// <summary>
        /// Builds a polyface from one Surface element and its last Feature child. It returns false,
        /// discarding the polyface, when any point or face fails to parse or a face names an
        /// unknown point id. A Surface lacking Definition, Pnts or Faces still returns true, with
        /// no vertices or faces.
        /// </summary>
        private static bool TryReadSurface(XmlNode surfacenode, out vdPolyface surface, out Feature feature)
        {
            vdDocument doc = Master.Document;

            surface = new vdPolyface();
            surface.SetUnRegisterDocument(doc); // doc voi olla null tässä 
            surface.setDocumentDefaults();

            feature = new Feature();


            XmlNode definition = null;
            XmlNode vertexnode = null;
            XmlNode facenode = null;
            // Starts as TIN but becomes grid when a Definition has a surfType other than TIN, or
            // none at all.
            bool tin = true;

            foreach (XmlNode child in surfacenode.ChildNodes)
            {
                if (child.Name == "Definition")
                {
                    definition = child;
                    XmlAttribute attrsurftype = definition.Attributes["surfType"];
                    tin = attrsurftype != null && attrsurftype.Value == "TIN";
                    // Marks the polyface with MM_TRI once a Definition is found.
                    Utility.PropertySet(surface, "MM_TRI", 1);
                }
                else if (child.Name == "Feature")
                {
                    // Each Feature child replaces the previous one, so only the last one is kept.
                    TryReadFeature(child, out feature);
                }
            }

            if (definition != null)
            {
                foreach (XmlNode defchild in definition.ChildNodes)
                {
                    if (defchild.Name == "Pnts")
                    {
                        vertexnode = defchild;
                    }
                    else if (defchild.Name == "Faces")
                    {
                        facenode = defchild;
                    }
                }
            }

            if (vertexnode != null && facenode != null)
            {
                List<Point> Points = new List<Point>();

                foreach (XmlNode vertex in vertexnode.ChildNodes)
                {
                    Point point;
                    // One unreadable point rejects the whole surface.
                    if (TryReadPoint(vertex, out point))
                    {
                        Points.Add(point);
                    }
                    else
                    {
                        return false;
                    }
                }

                // Maps file ids to 1-based vertex positions, so ids 101, 102 and 103 in that order
                // become 1, 2 and 3. A repeated id maps to its last occurrence, while both
                // vertices stay in the list.
                Dictionary<int, int> keys = new Dictionary<int, int>();
                for (int p = 0; p < Points.Count; p++)
                {
                    surface.VertexList.Add(Points[p].x, Points[p].y, Points[p].z);
                    keys[Points[p].id] = p + 1;
                }

                foreach (XmlNode face in facenode.ChildNodes)
                {
                    int[] triface;
                    int[] gridface;
                    // For grids, both triangles must reference known ids. For TINs gridface stays
                    // null and is not checked.
                    if (TryReadFace(face, out triface, out gridface, tin)
                        && triface.All(keys.ContainsKey)
                        && (tin || gridface.All(keys.ContainsKey)))
                    {
                        // Each triangle is stored as four vertex numbers, the fourth repeating the
                        // first, and then -1, giving the five entries per face that WriteSurface
                        // reads.
                        surface.FaceList.Add(keys[triface[0]]);
                        surface.FaceList.Add(keys[triface[1]]);
                        surface.FaceList.Add(keys[triface[2]]);
                        surface.FaceList.Add(keys[triface[3]]);
                        surface.FaceList.Add(-1);

                        // A grid quad becomes two such triangles, so one F element of a grid
                        // yields ten FaceList entries.
                        if (!tin)
                        {
                            surface.FaceList.Add(keys[gridface[0]]);
                            surface.FaceList.Add(keys[gridface[1]]);
                            surface.FaceList.Add(keys[gridface[2]]);
                            surface.FaceList.Add(keys[gridface[3]]);
                            surface.FaceList.Add(-1);
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
            }

            return true;
        }


        /// <summary>
        /// A point as read from a P element: the id comes from the attribute, and the coordinates,
        /// in file order y, x, z, are stored under their own axes.
        /// </summary>
        private struct Point
        {
            public int id;
            public double x, y, z;
        }

        /// <summary>
        /// Succeeds only with an integer id and at least three space-separated numbers; tokens
        /// after the third are ignored. On failure the id and the later coordinates keep their
        /// defaults.
        /// </summary>
        private static bool TryReadPoint(XmlNode pointnode, out Point point)
        {
            point = new Point();

            XmlAttribute attrid = pointnode.Attributes["id"];
            string idstr = attrid != null ? attrid.InnerText : null;
            bool ok = int.TryParse(idstr, out int id);
            if (ok)
            {
                point.id = id;
            }
            
            ok = ok && pointnode.InnerText != null;
            if (ok)
            {
                // Splits on a single space, the separator the writer uses.
                string[] t = pointnode.InnerText.Split(' ');
                if (t.Length> 2)
                {
                    double d = Double.NaN;
                    // The first token goes to y and the second to x, each validated with the unit
                    // read from the Units element.
                    ok = ok && Utility.NumberValidate(Master.Document, t[0], out d, Double.NaN, linearunit, false);
                    if (ok) { point.y = d; }
                    ok = ok && Utility.NumberValidate(Master.Document, t[1], out d, Double.NaN, linearunit, false);
                    if (ok) { point.x = d; }
                    ok = ok && Utility.NumberValidate(Master.Document, t[2], out d, Double.NaN, linearunit, false);
                    if (ok) { point.z = d; }
                }
                else
                {
                    ok = false;
                }
            }
            return ok;
        }

        /// <summary>
        /// Parses an F element into a triangle of four ids, with the first repeated at the end. For
        /// grids, which need four tokens, it also builds a second triangle from the quad, so F 1 2
        /// 3 4 gives the triangles 1 2 3 1 and 3 4 1 3.
        /// </summary>
        private static bool TryReadFace(XmlNode facenode, out int[] triface, out int[] gridface, bool tin)
        {
            triface = null;
            gridface = null;
            bool ok = facenode.InnerText != null;

            if (ok)
            {
                string[] t = facenode.InnerText.Split(' ');
                if ((tin && t.Length > 2) || (!tin && t.Length>3))
                {
                    triface = new int[4];
                    int facekey = 0;

                    ok = ok && int.TryParse(t[0], out facekey);
                    if (ok) { triface[0] = facekey; }
                    ok = ok && int.TryParse(t[1], out facekey);
                    if (ok) { triface[1] = facekey;}
                    ok = ok && int.TryParse(t[2], out facekey);
                    if (ok) { triface[2] = facekey;}
                    // For TINs the fourth token is not parsed, so facekey still holds the third id
                    // and goes unused.
                    ok = ok && (tin || int.TryParse(t[3], out facekey));
                    if (ok)
                    {
                        triface[3] = triface[0];
                        if (!tin)
                        {
                            gridface = new int[4];
                            gridface[0] = triface[2];
                            gridface[1] = facekey;
                            gridface[2] = triface[0];
                            gridface[3] = triface[2];
                        }
                    }
                }
                else
                {
                    ok = false;
                }
            }

            return ok;   
        }

        /// <summary>
        /// Copies the code, the source and every labelled property. It returns true in every case,
        /// even when nothing is found.
        /// </summary>
        private static bool TryReadFeature(XmlNode featurenode, out Feature feature)
        {
            feature = new Feature();

            XmlAttribute attr = featurenode.Attributes["code"];
            if (attr != null)
            {
                feature.Code = attr.Value;
            }
            attr = featurenode.Attributes["source"];
            if (attr != null)
            {
                feature.Source = attr.Value;
            }

            foreach (XmlNode child in featurenode.ChildNodes)
            {
                if (child.Name == "Property")
                {
                    attr = child.Attributes["label"];
                    string label = attr != null ? attr.Value : null;
                    attr = child.Attributes["value"];
                    string value = attr != null ? attr.Value : null;
                    if (!String.IsNullOrEmpty(label) && !String.IsNullOrEmpty(value))
                    {
                        // A label that appears twice within one Feature keeps the last value. Properties with
                        // an empty label or value are skipped.
                        feature.Properties[label] = value;
                    }
                }
            }

            return true;
        }
    }
}
