/*
 * Names six box travel directions as opposite pairs, numbered 0 through 5.
 */
namespace drarebex.geom.g3D
{
    public enum BoxDirectionEnum { BackToFront, FrontToBack, BottomToTop, TopToBottom, LeftToRight, RightToLeft }

}
