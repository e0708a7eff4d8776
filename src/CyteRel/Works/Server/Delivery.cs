/*
 * Holds a shipping date and the consignments added through AddConsigment, and each consignment
 * points back to this delivery. The delivery can be enumerated as a sequence of IConsignment.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CyteRel.Works.Manufacturing;
using CyteRel.Works.Core;
using CyteRel.Works.Storehouse;

namespace CyteRel.Works.Server
{
	public class Delivery : UniqueObject, IDelivery
	{
		private DateTime _shipDate;
		private List<Consignment> _consignments;

		public Delivery(DateTime date)
		{
			_shipDate = date;

			_consignments = new List<Consignment>();
		}

		public void AddConsigment(ISheetBillet billet, float amount)
		{
			_consignments.Add(new Consignment(this, billet, amount));
		}

		/// <summary>
		/// The iterator reads the list lazily, so adding a consignment during enumeration makes the
		/// list's enumerator throw.
		/// </summary>
		IEnumerator<IConsignment> IEnumerable<IConsignment>.GetEnumerator() {
			foreach (var consignment in _consignments) {
				yield return consignment;
			}
		}

		/// <summary>
		/// The non-generic enumerator hands back the list's own enumerator directly.
		/// </summary>
		IEnumerator IEnumerable.GetEnumerator() {
			return _consignments.GetEnumerator();
		}

		DateTime IDelivery.ShippingDate
		{
			get { return _shipDate; }
		}
	}
}
