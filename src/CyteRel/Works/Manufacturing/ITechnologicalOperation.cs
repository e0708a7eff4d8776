using System;
using System.Collections.Generic;

using CyteRel.Works.Core;
using CyteRel.PDM;

namespace CyteRel.Works.Manufacturing
{
	/// <summary>
	/// Содержит ITechnologicalOperation - базовая операция изготовления детали, имя, технологический документ
	/// и получатель технологического документа с интерфейсом создателя для текущей операции.
	/// </summary>
	public interface ITechnologicalOperation : INamed, IUnique
	{
		/// <summary>
		/// Технологические документы, поставляемые мной остальным, данная техоперация есть
		/// источник технологического документа; и перечисление ресурсов, поставляемых
		/// остальными при выполнении данной технологической операции.
		/// </summary>
		IEnumerable<IDocument> Documents { get; }

		/// <summary>
		/// Сформировать документ как сырье (ресурс) для данной инструкции, указав его тип и идентификаторы.
		/// </summary>
		/// <param name="docId">Идентификатор создаваемого документа</param>
		/// <param name="docClassId">Глобальный класс создаваемого документа (необходимо для контроля назначения)</param>
		IDocument CreateDocument(Guid docId, Guid docClassId);
	}
}
