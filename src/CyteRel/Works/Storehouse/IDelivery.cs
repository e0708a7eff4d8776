using System;
using System.Collections.Generic;

using CyteRel.Works.Core;

namespace CyteRel.Works.Storehouse
{
    /// <summary>
    /// Содержит IDelivery : Партия сырья всех возможных типов, распознается идентификатором.
    /// </summary>
    public interface IDelivery : IUnique, IEnumerable<IConsignment>
    {
        /// <summary>
        /// Shipping date of the whole batch; ISheetScrap.Date is taken from it for scraps cut from
        /// a delivered billet.
        /// </summary>
        DateTime ShippingDate { get; }
    }
}
