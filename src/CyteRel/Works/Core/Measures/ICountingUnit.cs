namespace CyteRel.Works.Core.Measures
{
	/// <summary> Gets an universal countable value. </summary>
	public interface ICountingUnit : INamed, IUnique
	{	/// <summary> Display shortcut. </summary>
		/// <summary>
		/// Short sign shown next to a value, for example in tables.
		/// </summary>
		string Sign					{ get; }

        /// <summary> Value rounding used for visual representation (puts [decimal] digits after comma). </summary>
        uint DisplayTolerance       { get; }

        /// <summary> Test conversion possibility.</summary>
        /// <param name="unit"> Unit to test conversion to. </param>
        /// <returns> True if unit can be converted. </returns>
        bool IsCommensurableTo(ICountingUnit unit);
	}
}
