namespace CyteRel.bCUT
{
    /// <summary>
    /// Fields of the material line of a text import, in the order of the material column string
    /// of ImportTextForm (length, width, thickness, grain, name, scrap sizes, wane left, right,
    /// top, bottom).
    /// </summary>
    internal enum Nom
    {
        Length,
        Width,
        Thickness,
        Grain,
        Name,
        ScrapLength,
        ScrapWidth,
        NorthOrLeft,
        WestOrRight,
        EastOrTop,
        SouthOrBottom,
    }
}
