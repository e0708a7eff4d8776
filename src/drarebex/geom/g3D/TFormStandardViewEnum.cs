/*
 * Numbers six standard views 1 through 6, with UNKNOWN as -1.
 */
namespace drarebex.geom.g3D
{
    public enum TformStandardViewEnum
    {
        UNKNOWN = -1,
        /// <summary>
        /// Starting at 1 leaves 0 unnamed, so a default value matches no member.
        /// </summary>
        FRONT_VIEW = 1, // standard
        BACK_VIEW, // standard
        LEFT_VIEW, RIGHT_VIEW,
        TOP_VIEW,BOTTOM_VIEW
    }

}
