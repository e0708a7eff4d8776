namespace CyteRel.Works.Assets
{
    /// <summary>
    /// Предоставляет описание типа обрабатывающего оборудования.
    /// </summary>
    public interface IMachineType: IAsset
    {
        /// <summary>
        /// Создает описание типа оборудования.
        /// </summary>
        /// <param name="manufacturer">Производитель.</param>
        /// <param name="name">Имя изготовителя.</param>
        /// <param name="model">Модель.</param>
        /// <returns>Новый описатель.</returns>
        IMachine CreateNew(IManufacturer manufacturer, string name, string model);
    }
}
