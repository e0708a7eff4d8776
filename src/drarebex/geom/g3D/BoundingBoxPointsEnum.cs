/*
 * Eight members valued 0 to 7; each combined member equals the sum of X00, Y00 and ooZ in its
 * name.
 */
namespace drarebex.geom.g3D
{
    public enum BoundingBoxPointsEnum
    {
        ooo = 0,
        X00 = 1,
        Y00 = 2,
        XY0 = 3,
        ooZ = 4,
        X0Z = 5,
        oYZ = 6,
        XYZ = 7
    }
}
