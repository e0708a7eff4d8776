using System;

namespace CyteRel.Works.Core
{
	/// <summary>
	/// Modifiable entity.
	/// Provides API for replacing any information inside object like assignment.
	/// </summary>
	public interface IModifiable : IUnique, ICloneable, IEquatable<IModifiable>
	{
		/// <summary> Replaces current object content by other </summary>
		/// <param name="other">IModifiable othe equal object</param>
		void ReplaceContent( IModifiable other );
	}
}
