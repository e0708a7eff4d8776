using System;
using CyteRel.Works.Core;
using CyteRel.Works.Manufacturing.CAM;

namespace CyteRel.Works.Assets
{
    /// <summary>
    /// Предоставляет описание обрабатывающего оборудования.
    /// </summary>
    public interface IMachine : IUnique, INamed, IEquatable<IMachine>
    {
        /// <summary>
        /// Выводит информацию о модели.
        /// </summary>
        /// <value>Модель.</value>
        string Model { get; }

        /// <summary>
        /// Выводит информацию о месте изготовления.
        /// </summary>
        /// <value>Место изготовления.</value>
        string FullName { get; }

        /// <summary>
        /// Выводит информацию о типе изделия в рыночной номенклатуре.
        /// </summary>
        /// <value>Информация о типе.</value>
        IMachineType MachineType { get; }

        /// <summary>
        /// Определяет производителя.
        /// </summary>
        /// <value>Производитель.</value>
        IManufacturer Manufacturer { get; }

        /// <summary>
        /// Определяет информацию о модуле реконструкции обрабатывающего оборудования.
        /// </summary>
        /// <value> Модуль реконструкции.</value>
        IModuleConfiguration CAMModule { get; }
    }
}
