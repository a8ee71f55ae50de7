using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdPrimaries;
using Xbim.Common.Geometry;
using Xbim.IO;

namespace mm
{
    /// <summary>
    /// The IFC building model attached to the drawing (the file named by layer "0"'s MMIFC_FILE).
    /// It gathers the Helmert moves done to the drawing as one matrix, in the model's unit, and
    /// saves the model again moved by it. It also tells how many of the drawing's figures read
    /// from the model (<see cref="BuildingModel.ElementProperty"/>) were changed by other edits.
    /// </summary>
    internal class XBimModel : IDisposable
    {
        private readonly MasterForm master;
        private readonly double unit = 1.0;
        private readonly string unitName = "";
        private XbimMatrix3D helmert = new XbimMatrix3D();
        private bool moved;
        private bool helmertExecuting;

        /// <summary>
        /// The state (<see cref="Signature"/>) of each figure from the model when it was last taken.
        /// </summary>
        private readonly Dictionary<vdFigure, long> baseline = new Dictionary<vdFigure, long>();

        /// <summary>
        /// The figures found changed before the last Helmert move.
        /// </summary>
        private HashSet<vdFigure> changedBefore = new HashSet<vdFigure>();

        /// <summary>
        /// Loads the model; <see cref="Filename"/> stays null when the file cannot be read.
        /// </summary>
        public XBimModel(MasterForm master, string path)
        {
            this.master = master;
            try
            {
                unit = BuildingModel.LengthUnit(StepModel.Open(path), out unitName);
                Filename = Path.GetFullPath(path);
                Baseline();
            }
            catch
            {
            }
        }

        /// <summary>
        /// The full path of the model file; null when it could not be loaded.
        /// </summary>
        public string Filename { get; private set; }

        public bool UnitIsMM()
        {
            return Math.Abs(unit - 0.001) < 1e-12;
        }

        /// <summary>
        /// The model's length unit as the file names it, e.g. MILLIMETRE.
        /// </summary>
        public string GetFullUnitName()
        {
            return unitName;
        }

        /// <summary>
        /// Adds a Helmert move (in the model's unit) after those made before.
        /// </summary>
        public void TransformHelmertMatrix(XbimMatrix3D matrix)
        {
            helmert = XbimMatrix3D.Multiply(helmert, matrix);
            moved = true;
        }

        /// <summary>
        /// The scale of the gathered Helmert moves.
        /// </summary>
        public double GetHelmertMatrixScale()
        {
            return Math.Sqrt(helmert.M11 * helmert.M11 + helmert.M12 * helmert.M12 + helmert.M13 * helmert.M13);
        }

        /// <summary>
        /// Set while a Helmert move moves the drawing, so that the move is not taken for changes of
        /// the model's figures.
        /// </summary>
        public bool HelmertExecuting
        {
            get { return helmertExecuting; }
            set
            {
                if (value && !helmertExecuting)
                    changedBefore = Changed();
                else if (!value && helmertExecuting)
                    Baseline();
                helmertExecuting = value;
            }
        }

        /// <summary>
        /// The number of the model's figures in the drawing changed or deleted since the model was
        /// attached, not counting Helmert moves.
        /// </summary>
        public int CADChangesMade
        {
            get { return (helmertExecuting ? changedBefore : Changed()).Count; }
        }

        /// <summary>
        /// Writes the model moved by the gathered Helmert moves to a .ifc or .ifczip file: each top
        /// placement gets the turn and shift, and with convert every point is also scaled by the
        /// moves' scale. With saveChanges the elements whose figures were changed in the drawing
        /// are left out. False when the file cannot be written (also for .ifcxml).
        /// </summary>
        public bool SaveBackground(string file, bool convert, bool saveChanges)
        {
            if (Filename == null)
                return false;
            try
            {
                StepModel output = StepModel.Open(Filename);
                if (saveChanges)
                    RemoveElements(output, new HashSet<string>(Changed().Select(f => Utility.PropertyGet(f, BuildingModel.ElementProperty, ""))));
                if (moved)
                    Move(output, convert);
                output.SaveAs(file);
                return true;
            }
            catch
            {
                return false;
            }
        }

        public void Dispose()
        {
            baseline.Clear();
            changedBefore.Clear();
        }

        /// <summary>
        /// The drawing's figures that were read from the model.
        /// </summary>
        private IEnumerable<vdFigure> ModelFigures()
        {
            return master.Document.Model.Entities.Where(f => f is vdPolyface && f.XProperties.FindName(BuildingModel.ElementProperty) != null);
        }

        private void Baseline()
        {
            baseline.Clear();
            foreach (vdFigure figure in ModelFigures())
                baseline[figure] = Signature(figure);
        }

        /// <summary>
        /// The figures changed since the baseline, with those changed before the last Helmert move.
        /// </summary>
        private HashSet<vdFigure> Changed()
        {
            HashSet<vdFigure> present = new HashSet<vdFigure>(master.Document.Model.Entities);
            HashSet<vdFigure> changed = new HashSet<vdFigure>(changedBefore);
            foreach (KeyValuePair<vdFigure, long> figure in baseline)
            {
                if (!present.Contains(figure.Key) || Signature(figure.Key) != figure.Value)
                    changed.Add(figure.Key);
            }
            return changed;
        }

        /// <summary>
        /// A hash of a figure's geometry and deleted state.
        /// </summary>
        private static long Signature(vdFigure figure)
        {
            ulong hash = figure.Deleted ? 1UL : 0UL;
            Action<long> mix = value => hash = unchecked((hash ^ (ulong)value) * 1099511628211UL);
            if (figure is vdPolyface polyface)
            {
                foreach (gPoint p in polyface.VertexList)
                {
                    mix(BitConverter.DoubleToInt64Bits(p.x));
                    mix(BitConverter.DoubleToInt64Bits(p.y));
                    mix(BitConverter.DoubleToInt64Bits(p.z));
                }
                foreach (int i in polyface.FaceList)
                    mix(i);
            }
            return (long)hash;
        }

        /// <summary>
        /// Gives every top IfcLocalPlacement the gathered turn and shift; with convert, scales every
        /// point by the moves' scale first.
        /// </summary>
        private void Move(StepModel output, bool convert)
        {
            double scale = GetHelmertMatrixScale();
            if (convert && Math.Abs(scale - 1.0) > 1e-12)
            {
                foreach (StepInstance point in output.OfType("IFCCARTESIANPOINT"))
                    Scale(point[0], scale);
                foreach (StepInstance list in output.OfType("IFCCARTESIANPOINTLIST3D").Concat(output.OfType("IFCCARTESIANPOINTLIST2D")))
                {
                    foreach (object point in (List<object>)list[0])
                        Scale(point, scale);
                }
            }
            XbimMatrix3D turn = new XbimMatrix3D
            {
                M11 = helmert.M11 / scale, M12 = helmert.M12 / scale, M13 = helmert.M13 / scale,
                M21 = helmert.M21 / scale, M22 = helmert.M22 / scale, M23 = helmert.M23 / scale,
                M31 = helmert.M31 / scale, M32 = helmert.M32 / scale, M33 = helmert.M33 / scale,
                OffsetX = helmert.OffsetX, OffsetY = helmert.OffsetY, OffsetZ = helmert.OffsetZ
            };
            foreach (StepInstance placement in output.OfType("IFCLOCALPLACEMENT").Where(p => p[0] == null).ToList())
            {
                // A new IfcAxis2Placement3D, as the old one may be shared with other placements.
                XbimMatrix3D m = XbimMatrix3D.Multiply(BuildingModel.Axes(output, output.Resolve(placement[1])), turn);
                StepInstance location = output.Create("IFCCARTESIANPOINT", new List<object> { m.OffsetX, m.OffsetY, m.OffsetZ });
                StepInstance axis = output.Create("IFCDIRECTION", new List<object> { m.M31, m.M32, m.M33 });
                StepInstance refDirection = output.Create("IFCDIRECTION", new List<object> { m.M11, m.M12, m.M13 });
                placement[1] = output.Create("IFCAXIS2PLACEMENT3D", location.Reference, axis.Reference, refDirection.Reference).Reference;
            }
        }

        private static void Scale(object coordinates, double scale)
        {
            if (coordinates is List<object> list)
            {
                for (int i = 0; i < list.Count; i++)
                    list[i] = Convert.ToDouble(list[i]) * scale;
            }
        }

        /// <summary>
        /// Removes the elements of those GlobalIds, and what refers to a removed instance: it is
        /// taken out of lists, and an instance that then refers to one directly, or whose list
        /// became empty, is removed too.
        /// </summary>
        private static void RemoveElements(StepModel output, HashSet<string> globalIds)
        {
            HashSet<int> removed = new HashSet<int>(output.Instances
                .Where(i => i[0] is string id && globalIds.Contains(id) && output.Resolve(i[6])?.Type == "IFCPRODUCTDEFINITIONSHAPE")
                .Select(i => i.Id));
            bool again = removed.Count > 0;
            while (again)
            {
                again = false;
                foreach (StepInstance instance in output.Instances.Where(i => !removed.Contains(i.Id)))
                {
                    foreach (object value in instance.Attributes)
                    {
                        bool gone = value is StepReference reference && removed.Contains(reference.Id);
                        if (value is List<object> list && list.RemoveAll(v => v is StepReference r && removed.Contains(r.Id)) > 0 && list.Count == 0)
                            gone = true;
                        if (gone)
                        {
                            removed.Add(instance.Id);
                            again = true;
                            break;
                        }
                    }
                }
            }
            foreach (int id in removed)
                output.Remove(output[id]);
        }
    }
}
