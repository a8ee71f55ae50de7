// Stand-in for the VectorDraw CAD engine: small parts of a drawing: group settings, the
// modify-event freeze stack, hatch properties, render properties and elevation gradient colours.
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using VectorDraw.Professional.Constants;
using VectorDraw.Render;

namespace VectorDraw.Professional.vdObjects
{
    public class vdGroups
    {
        /// <summary>
        /// Stored only: the stand-in keeps no figure groups.
        /// </summary>
        public bool IgnoreGroups { get; set; }
    }

    /// <summary>
    /// A stack of on/off states (modify events are not raised by the stand-in).
    /// </summary>
    public class vdFlagStack
    {
        private readonly Stack<bool> stack = new Stack<bool>();

        public void Push(bool value)
        {
            stack.Push(value);
        }

        public void Pop()
        {
            if (stack.Count > 0)
            {
                stack.Pop();
            }
        }
    }

    /// <summary>
    /// How a hatch is filled; display only.
    /// </summary>
    public class vdHatchProperties
    {
        public bool DrawBoundary { get; set; } = true;

        public VdConstFill FillMode { get; set; }

        public vdRender.HatchingMethod HatchMode { get; set; }

        public int Solid2dTransparency { get; set; }

        public void CopyFrom(vdHatchProperties other)
        {
            DrawBoundary = other.DrawBoundary;
            FillMode = other.FillMode;
            HatchMode = other.HatchMode;
            Solid2dTransparency = other.Solid2dTransparency;
        }
    }

    /// <summary>
    /// Picking and drawing settings shared by a drawing's views.
    /// </summary>
    public class vdRenderProperties
    {
        /// <summary>
        /// The side of the pick box, in pixels.
        /// </summary>
        public int PickSize { get; } = 10;

        public Color RubberBandColor { get; set; } = Color.Yellow;

        public Color OsnapColor { get; } = Color.Orange;

        public int OsnapSize { get; } = 10;
    }

    /// <summary>
    /// Colours by elevation for a surface; display only.
    /// </summary>
    public class ElevatedGradientColors : IEnumerable<ElevatedGradientColors.vdElevatedGradientColorKeyValuePair>
    {
        private readonly List<vdElevatedGradientColorKeyValuePair> items = new List<vdElevatedGradientColorKeyValuePair>();

        public class vdElevatedGradientColorKeyValuePair
        {
            public double Key { get; set; }

            public Color Value { get; set; }
        }

        public void Add(vdElevatedGradientColorKeyValuePair pair)
        {
            items.Add(pair);
        }

        public IEnumerator<vdElevatedGradientColorKeyValuePair> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return items.GetEnumerator();
        }
    }
}
