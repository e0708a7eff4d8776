/*
 * Models stock movements as actions, each with an amount and a timestamp, that update a
 * ConsignmentSummary when applied. Actions compare by date, so sorting them and applying them in
 * order replays stock history. For example, arrival 10, reserve 4, use 4 and write-off 1 leave
 * available 5, reserved 0, used 4 and written off 1.
 */
using System;
using CyteRel.Works.Storehouse;

namespace CyteRel.Works.Server
{
    public abstract class StorehouseAction : IComparable<StorehouseAction>
    {
        public readonly DateTime _date;
        public readonly float _value;

        /// <summary>
        /// Takes the summary by ref so changes reach the caller's variable.
        /// </summary>
        public abstract void Apply(ref ConsignmentSummary state);

        protected StorehouseAction(float value, DateTime date)
        {
            _value = value;
            _date = date;
        }
        /// <summary>
        /// The public action constructors use this one, stamping each action with DateTime.Now.
        /// </summary>
        protected StorehouseAction(float value) : this(value, DateTime.Now)
        {
        }

        #region IComparable<StorehouseAction> Members

        /// <summary>
        /// Explicit implementation, reached only through IComparable&lt;StorehouseAction&gt;, as
        /// default sorting does. A null other throws NullReferenceException.
        /// </summary>
        int IComparable<StorehouseAction>.CompareTo(StorehouseAction other)
        {
            return _date.CompareTo(other._date);
        }

        #endregion
    }

    public sealed class ArrivalAction : StorehouseAction
    {
        public ArrivalAction(float value) : base(value)
        {
        }
        public override void Apply(ref ConsignmentSummary summary)
        {
            summary._available += _value;
        }
    }
    public sealed class WriteOffAction : StorehouseAction
    {
        public WriteOffAction(float value) : base(value)
        {
        }
        public override void Apply(ref ConsignmentSummary summary)
        {
            summary._available -= _value;
            summary._writeOff += _value;
        }
    }
    public class ReserveAction : StorehouseAction
    {
        private readonly Guid _orederId;
        public ReserveAction(float value) : base(value)
        {
            this._orederId = Guid.Empty;
        }
        public override void Apply(ref ConsignmentSummary summary)
        {
            summary._available -= _value;
            summary._reserved += _value;
        }
    }
    public class UseAction : ReserveAction
    {
        public UseAction(float value) : base(value)
        {
        }
        /// <summary>
        /// Use takes from reserved, not from available; reserving 5 then using 5 leaves
        /// available down by 5.
        /// </summary>
        public override void Apply(ref ConsignmentSummary summary)
        {
            summary._reserved -= _value;
            summary._used += _value;
        }

    }
}
