/*
 * Ties one billet to its delivery and records a history of storehouse actions, which starts with
 * an ArrivalAction for the received amount. CurrentState sorts that history and replays each
 * action into a new summary, so the state is rebuilt on every read.
 */
using System;
using System.Collections.Generic;
using CyteRel.Works.Core;
using CyteRel.Works.Storehouse;

namespace CyteRel.Works.Server
{
    class Consignment : IConsignment
    {
        private readonly IUnique _billet;

        private readonly Delivery _delivery;

        private List<StorehouseAction> _history;

        public Consignment(Delivery delivery, IUnique billet, float amount)
        {
            _billet = billet;
            _delivery = delivery;
            _history = new List<StorehouseAction>();
            _history.Add(new ArrivalAction(amount));
        }

        IUnique IConsignment.Billet
        {
            get { return _billet; }
        }

        IDelivery IConsignment.Delivery

        {
            get { return _delivery; }
        }

        ConsignmentSummary IConsignment.CurrentState
        {
            get
            {
                // Sorts the stored list in place, so the actions are applied in their comparison
                // order and not in insertion order.
                _history.Sort();
                ConsignmentSummary result = new ConsignmentSummary();
                foreach (StorehouseAction action in _history)
                    action.Apply(ref result);
                return result;
            }
        }
    }
}
