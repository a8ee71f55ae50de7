// Stand-in for the VectorDraw CAD engine: vdCurves (a list of curves, such as one section line in
// pieces) and vdPolyCurves (a list of such lists, such as the loops of a hatch).
using System.Collections;
using System.Collections.Generic;
using VectorDraw.Professional.vdFigures;

namespace VectorDraw.Professional.vdCollections
{
    public class vdCurves : IEnumerable<vdCurve>
    {
        private readonly List<vdCurve> items = new List<vdCurve>();

        public void AddItem(vdCurve curve)
        {
            items.Add(curve);
        }

        public IEnumerator<vdCurve> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return items.GetEnumerator();
        }
    }

    public class vdPolyCurves : IEnumerable<vdCurves>
    {
        private readonly List<vdCurves> items = new List<vdCurves>();

        public void AddItem(vdCurves curves)
        {
            items.Add(curves);
        }

        public IEnumerator<vdCurves> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return items.GetEnumerator();
        }
    }
}
