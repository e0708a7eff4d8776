namespace CyteRel.Works.Assets
{
    /// <summary>
    /// Предоставляет информацию о весе изделия.
    /// </summary>
    public interface IWeighted
    {
        /// <summary>
        /// Вес.
        /// </summary>
        Core.Measures.MeasuredValue Weight { get; }

    }
}
