namespace CyteRel.Works.Manufacturing
{
    /// <summary>
    /// Стили вычерчивания плана раскроя.
    /// </summary>
    public enum PatternDisplayStyle : byte
    {
        /// <summary>
        /// The byte values follow declaration order from 0, so stored settings depend on it; add
        /// new styles only at the end.
        /// </summary>
        HolzmaStyle,      // Стиль по умолчанию.  
        AltendorfStyle,  
        StandardStyle,
        RightDownStyle,
        HuaHuaStyle,
        // The names the map views, settings and machine files use: the origin corner of the map
        // (Holzma left-top, Altendorf right-top, Standard left-bottom, right-down) and the stored
        // colour schemes.
        Holzma = HolzmaStyle, RodaStyle = HolzmaStyle, NoStyle = HolzmaStyle, LeftTop = HolzmaStyle, Corporate = HolzmaStyle,
        Altendorf = AltendorfStyle, AltendorStyle = AltendorfStyle, RightTop = AltendorfStyle, Country = AltendorfStyle,
        Standard = StandardStyle, StandardProcess = StandardStyle, Classic = StandardStyle,
        Last = RightDownStyle, RightBottom = RightDownStyle, Pastel = RightDownStyle,
    }
}
