using System;
using System.Collections.Generic;
using System.Xml;

using System.Xml.Serialization;

using CyteRel.Works.Core;

namespace CyteRel.Works.Manufacturing.CAM
{
	/// <summary>
	/// Содержит ICAMProgramGenerator - Работа со станком с ЧПУ, в том числе загрузка команд.
	/// </summary>
	public interface ICAMProgramGenerator : IUnique, INamed
	{
		/// <summary>
		/// Этот метод вызывается сервером СППР при запуске и выполяняется 
		/// только один раз, до вызова метода GenerateProgram.
		/// </summary>
		void PrepareModule(IModuleConfiguration config, CyteRel.Works.Workflow.IManufacturingTask task);

		/// <summary>
		/// Создает управляющую программу для операции раскроя.
		/// </summary>
		void GenerateProgram(IModuleConfiguration config, ITechnologicalOperation operation,
             uint operationNumber );

		/// <summary>
		/// Строить карты
        /// </summary>
        bool GenerateMaps { get; }

        /// <summary>
        /// Fence limits and size ratios of the machine, used to check and lay out cuts; this
        /// contract fixes no unit.
        /// </summary>
        double RipFence { get; }
        double LeftFenceMin { get; }
        double LeftFenceMax { get; }

        /// <summary>
        /// Ratios that this generator applies to lengths and widths.
        /// </summary>
        double LWRatio { get; }
        double WWRatio { get; }

        /// <summary>
        /// Путь вывода УП.
        /// </summary>
        string OutputPath();


        /// <summary>
        /// Write-only setter; the generator reads the configuration, and
        /// IModuleConfiguration.Generator points back at it.
        /// </summary>
        IModuleConfiguration Config
        {
            set;
        }

        // Проверка возможности работы на станке.
        List<DetailCodePair> TestDetailCodeForUnacceptable(ISawing sawing);

        // Проверка возможности работы на станке.
        string TestMachineMinDetailSize(ISawing sawing);

        // Работа со стекерами Shelphorn.
        bool CreateLabelFile { get; }
        /// <summary>
        /// Builds the list output for the label file when CreateLabelFile is true.
        /// </summary>
        void GenerateList();

        /// <summary>
        /// When Enlarge is true, sizes grow by SizeEnlarge; SmallDetail is the size bound below
        /// which a detail counts as small.
        /// </summary>
        bool Enlarge { get; }
        double SizeEnlarge { get; }
        double SmallDetail { get; } 
    }

    /// <summary>
    /// Module settings are written and read through IXmlSerializable, so the XML layout is the
    /// persisted format; GeneratorID must survive a round trip.
    /// </summary>
    public interface IModuleConfiguration : System.Xml.Serialization.IXmlSerializable
    {
		ICAMProgramGenerator Generator { get; }

        /// <summary>
		/// EntityId - Идентификатор генератора программ. Любая установка (групповая или личная)
		/// должна сохранять его после редактирования всех свойств. При восстановлении установки его следует проверить - 
		/// если нет на сервере, то он и все связанные установки должны быть удалены.
        /// </summary>
        Guid GeneratorID { get; set; }

        #region Удобные свойства почти для всех генераторов

        /// <summary>
        /// Flags that tell which machine family the configuration targets; in general one of them
        /// is true.
        /// </summary>
        bool isAltendorf { get; }
        bool isMaestroPattern { get; }
        bool isGiben { get; }
        bool isKappa550 { get; }
        bool isArtCam { get; }
        bool isTPA { get; }
        bool isNanxing { get; }
        bool isSyntec { get; }
        bool isWoodtec { get; }
        bool isNanxingPhiliCAM { get; }
        bool isExcitech { get; }
        bool isKDT_SAW { get; }
        bool isKDT_LNC { get; }
        bool isNC { get; }
        bool isHOLD_SAW { get; }
        bool isBaoyuan { get; }
        bool isBeaver { get; }
        bool isHoldLnc { get; }

        #endregion
    }
}
