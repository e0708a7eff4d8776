/*
 * Names six box faces in the same order as BoxDirectionEnum.
 */
namespace drarebex.geom.g3D
{
    public enum BoxFacesEnum { Back, Front, Bottom, Top,Left,Right }

}
