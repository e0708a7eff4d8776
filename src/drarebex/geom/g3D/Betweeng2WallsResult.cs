namespace drarebex.geom.g3D
{
    /// <summary>
    /// Result codes for placing an element between two walls. Zero means success and every failure
    /// is negative.
    /// </summary>
    public enum Betweeng2WallsResult
    {
        //
        // Summary:
        //     Success.
        Done = 0,
        //
        // Summary:
        //     Undefined.
        Undefined = -1,
        //
        // Summary:
        //     Vertical boundaries of the walls are inverted.
        InverseVerticalBoundaries = -2,
        //
        // Summary:
        //     Walls overlap.
        WallsOverlap = -3,
        //
        // Summary:
        //     Walls overlap but without overlapping of the vertical boundaries of walls.
        WallsOverlapVerticalNot = -4
    }
}
