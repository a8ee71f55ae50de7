namespace mm
{
    /// <summary>
    /// A point or direction in 3-D, independent of the CAD engine.
    /// </summary>
    internal class mmPoint3D
    {
        public double x;
        public double y;
        public double z;

        public mmPoint3D(double x, double y, double z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }
}
