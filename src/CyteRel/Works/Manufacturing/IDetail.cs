using System;
using System.Collections.Generic;

using CyteRel.Works.Core;

namespace CyteRel.Works.Manufacturing
{
	/// <summary>
	/// Содержит IDetail - Деталь для раскроя на раскройном центре; или подготовки к сборке.
	/// </summary>
	public interface IDetail : IUnique, INamed
	{
		/// <summary>
		/// Склонировать деталь с новым Id.
		/// </summary>
		object Clone(Guid id);

		/// <summary>
		/// Последовательность техоперций при производстве детали.
		/// </summary>
		IEnumerable<IDetailOperation> Processing { get; }
	}
}
