using System;
using System.Xml.Serialization;

using System.Runtime.InteropServices;

namespace CyteRel.Works.Workflow
{
	/// <summary>
	/// Содержит INodeTask - задача производства.
	/// </summary>
	[GuidAttribute("0927E45E-297A-4208-AF76-CE20D38B0EA1")]
	public interface INodeTask
	{
		/// <summary>
		/// Статус выполнения (вычисления).
		/// </summary>
		int State { get; }
		
		/// <summary>
		/// Блокировка объекта.
		/// </summary>
		bool Locked { get; }

		/// <summary>
		/// Комментарий задачи производства.
		/// </summary>
		string Comment { get; }

		/// <summary>
		/// Имя задачи производства.
		/// </summary>
		string Name { get; }
		
		/// <summary>
		/// Номер задачи производства.
		/// </summary>
		uint NumberTask { get; }
		
		/// <summary>
		/// Идентификатор задачи производства.
		/// </summary>
		Guid Id { get; }
		
		/// <summary>
		/// Дата задачи производства.
		/// </summary>
		DateTime DateTask { get; }

		/// <summary>
		/// Есть запись с рассчитаннными картами?
		/// </summary>
		bool HasProcessed { get; }
	}
}
