/*
 * A validator for lengths held as doubles, with zero as the empty value; the DetailViewPrecision
 * setting picks one decimal or none, and Length converts through the application settings.
 */
using CyteRel.Works.Core.Measures;
using System.Reflection;

namespace CyteRel.bCUT
{
	[Obfuscation(Exclude = true, ApplyToMembers = true)]
	internal class LengthValidator : NumericValidator<double>
	{
		public LengthValidator()
		{
			_row = -1;
		}

		public int _row;

		protected override double NullValue
		{
			get { return 0; }
		}

		protected override object FormattedValue(double value)
		{
			// For example, 12.34 shows as "12.3" with the setting on and "12" with it off.
			if (Properties.Settings.Default.DetailViewPrecision)
				return string.Format("{0:F1}", value);

			return string.Format("{0:F0}", value);
		}

		public MeasuredValue Length
		{
			get { return Properties.Settings.UILengthValue(Value); }
			set { Value = Properties.Settings.ConvertToUIValue(value); }
		}
	}
}
