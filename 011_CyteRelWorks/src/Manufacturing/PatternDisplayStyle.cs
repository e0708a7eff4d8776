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
    }
}
