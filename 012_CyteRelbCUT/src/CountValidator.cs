using System.Reflection;

namespace CyteRel.bCUT
{
	[Obfuscation(Exclude = true, ApplyToMembers = true)]
	internal class CountValidator : NumericValidator<uint>
	{
		protected override uint NullValue
		{
			get { return 0u; }
		}
	}
}
