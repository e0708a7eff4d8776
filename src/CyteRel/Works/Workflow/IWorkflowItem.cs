using System;
using System.Collections.Generic;

using CyteRel.PDM;
using CyteRel.Works.Core;

namespace CyteRel.Works.Workflow
{
	/// <summary>
	/// Содержит IWorkflowItem - больше не специализирует Balloon, содержит набор частных 
	/// свойств (статус, время исполнения, продолжительность, название, комментарии) - 
	/// общая модель элемента рабочего процесса.
	/// </summary>
	public interface IWorkflowItem : IUnique
	{
		/// <summary>
		/// Статус выполнения (вычисления).
		/// </summary>
		int State { get; set; }

		/// <summary>
		/// Время выполнения в формате шестнадцатеричного 64-разрядного значения, начиная с 1-го января 1601-го года: 
		/// метод ToFileTimeUtc(), читающий это значение, даст инструкцию на организацию записи в таблице SQL:2005 
		/// о времени в упакованном дата-2005, или 64-разрядном типе даты времени. Иной вариант - использование 
		/// сложного папок-файлов с базой данных в пространстве реляционной формы таблицы - возможно лучше будет 
		/// реализовать для бизнес-базы SQLSERVER IE.
		/// </summary>
		DateTime ExecutingTime { get; set; }

		/// <summary>
		/// Продолжительность (на данный момент в системе не вычисляется).
		/// </summary>
		TimeSpan Duration { get; set; }

		/// <summary>
		/// Модифицируемое имя экземпляра.
		/// </summary>
		string Name { get; set; }

		/// <summary>
		/// Модифицируемый комментарий к экземпляру.
		/// </summary>
		string Comment { get; set; }

		/// <summary>
		/// Возвратить всех детей.
		/// </summary>
		IEnumerable<IWorkflowItem> Childs { get; }
	}
}
