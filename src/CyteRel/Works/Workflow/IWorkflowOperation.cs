using CyteRel.PDM;

using CyteRel.Works.Assets;
using CyteRel.Works.Core;
using CyteRel.Works.Workflow;
using CyteRel.Works.Manufacturing;

namespace CyteRel.Works.Workflow
{
    /// <summary>
	/// Содержит IWorkflowOperation - операция, выполнение которой приводит к определенному шагу в заполнении 
	/// ресурсами; технологическая техоперация производственного процесса.
	/// </summary>
	public interface IWorkflowOperation : IWorkflowItem
	{
		/// <summary>
		/// Номер по списку (begin #1)
		/// </summary>
		ushort Order { get; }

		/// <summary>
		/// Ссылка на рабочее место, содержащееся в ресурсе, соответствующим
		/// именной потребности в нем, объявленной в технологической карте 
		/// (Действие при подготовке).
		/// </summary>
		IWorkplace Workplace { get; }

		/// <summary>
		/// Ссылка на рабочую задачу, членом которой является рабочая операция.
		/// </summary>
		IManufacturingTask ManufacturingTask { get; }

		/// <summary>
		/// Ссылка на операцию производственного технологического процесса - техоперацию.
		/// </summary>
		ITechnologicalOperation Operation { get; }

        /// <summary>
        /// Интерфейс к свойству 'Цербер' и к обработке потерянного файла.
        /// </summary>
        bool GetFileLost();
	}

	/// <summary>
	/// Состояния выполнения операции производственного процесса. Управление значением состояния 
	/// выполняется также в зависимости от действий над задачей (размещения, расчет, время выполнения 
	/// расчета и отказы/перерасчеты ресурсов - сырья). Основной технологический признак - наличие 
	/// в (неразорванном) задании хотя бы одной раскроечной карточки.
	/// </summary>
	public enum OperationState { New = 0, Scheduled, Production, Accomplished, Failed, Canceled, Undefined = New };
}
