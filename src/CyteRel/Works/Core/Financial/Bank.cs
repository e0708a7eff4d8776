/*
 * Keeps a list of currencies and an optional converter, and converts a cost into another currency
 * by scaling its value with the converter's coefficient.
 */
using System;
using System.Collections.Generic;

namespace CyteRel.Works.Core.Financial
{
    public class Bank
    {
        public Bank()
        {
            _currency = new List<Currency>();
        }

        /// <summary>
        /// Throws until RegisterCurrencyConverter has been called. The result keeps the unit and
        /// description, so a value of 10 with a coefficient of 2 becomes 20 in the target currency.
        /// </summary>
        public Cost Convert(Cost cost, Currency currency)
        {
            if(_converter == null)
            {
                throw new InvalidOperationException("Currency converter undefined.");
            }
            return new Cost(
                cost.Value * _converter.GetCoefficient(cost.Currency, currency),
                currency,
                cost.Unit,
                cost.Description
                );
        }

        public void RegisterCurrencyConverter(ICurrencyConverter converter)
        {
            _converter = converter;
        }

        public IList<Currency> Currency { get { return _currency; } }

        private List<Currency> _currency;
        private ICurrencyConverter _converter;
    }
}
