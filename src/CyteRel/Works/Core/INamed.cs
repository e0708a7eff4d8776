using System;

namespace CyteRel.Works.Core
{
	/// <summary> API for named items. </summary>
	public interface INamed : IComparable<INamed>, IEquatable<INamed>, IComparable<string>, IEquatable<string>
	{
		/// <summary>
		/// Name used for comparison and equality, including against plain strings.
		/// </summary>
		string Name     { get; }
	}
}
