/*
 * A validator for unsigned counts whose empty value is zero; Increment and Decrement change the
 * value through the owning cell.
 */
using System.Reflection;

namespace CyteRel.bCUT
{
	[Obfuscation(Exclude = true, ApplyToMembers = true)]
	internal class CountValidator : NumericValidator<uint>
	{
		protected override uint NullValue { get { return (uint)0; } }

		public void Increment()
		{
			Value = (this.Value + 1);
		}

		public void Decrement()
		{
			// Stops at zero, because subtracting from an unsigned zero would wrap to the maximum
			// value.
			if (this.Value > 0)
			{
				Value = (this.Value - 1);
			}
		}
	}
}
