// Stand-in for the VectorDraw CAD engine: the constant enums of VectorDraw.Professional.Constants.
namespace VectorDraw.Professional.Constants
{
    public enum VdConstFill
    {
        VdFillModeSolid
    }

    public enum VdConstHorJust
    {
        VdTextHorLeft,
        VdTextHorCenter,
        VdTextHorRight
    }

    public enum VdConstVerJust
    {
        VdTextVerBaseLine,
        VdTextVerBottom,
        VdTextVerTop
    }

    public enum VdConstLineWeight
    {
        LW_BYBLOCK = -2
    }

    /// <summary>
    /// Polyline flags; PlFlagCLOSE closes the polyline back to its first vertex.
    /// </summary>
    public enum VdConstPlineFlag
    {
        PlFlagOPEN = 0,
        PlFlagCLOSE = 1
    }

    public enum VdConstSplineFlag
    {
        SFlagSTANDARD = 0,
        SFlagFITTING = 1
    }
}
