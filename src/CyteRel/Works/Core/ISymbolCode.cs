using System;


namespace CyteRel.Works.Core
{
	/// <summary>
	/// Содержит ISymbolCode - уникальный код объекта -  и его имя по артикулу в рабочей
	/// документации.
	/// </summary>
	public interface ISymbolCode : IUnique, System.ICloneable, System.IEquatable<ISymbolCode>
	{
		/// <summary>
		/// Имя объекта для связи с представлением в (рабочей) документации.
		/// </summary>
		string Article { get; set; }

		/// <summary>
		/// Имя объекта для отображения в графическом интерфейсе.
		/// </summary>
		string ViewName { get; }

        /// <summary>
        /// Блок раскроя для данной марки.
        /// </summary>
        Guid SybmolBlock { get; }
    }
}
