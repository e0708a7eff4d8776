using System.Reflection;
using CyteRel.Works.Core.Measures;

namespace CyteRel.bCUT
{
	/// <summary>
	/// Length in the user's unit; shown with one decimal when DetailViewPrecision is set.
	/// </summary>
	[Obfuscation(Exclude = true, ApplyToMembers = true)]
	internal class LengthValidator : NumericValidator<double>
	{
		protected override double NullValue
		{
			get { return 0; }
		}

		protected override object FormattedValue(double value)
		{
			return string.Format(Properties.Settings.Default.DetailViewPrecision ? "{0:F1}" : "{0:F0}", value);
		}

		public MeasuredValue Length
		{
			get { return Properties.Settings.UILengthValue(Value); }
			set { Value = Properties.Settings.ConvertToUIValue(value); }
		}
	}
}
