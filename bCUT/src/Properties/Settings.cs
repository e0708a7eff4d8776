using CyteRel.Works.Core.Measures;

namespace CyteRel.bCUT.Properties
{
	/// <summary>
	/// The program's helpers beside the stored settings. Lengths are shown and typed in
	/// DefaultLengthUnit; stored lengths such as CustomMaterialLength are kept in the default unit
	/// of the length measure.
	/// </summary>
	public sealed partial class Settings
	{
		/// <summary>
		/// State of a row in the details grid; Error rows are listed in maroon.
		/// </summary>
		public enum DetailState
		{
			Normal,
			Small,
			Large,
			Excluded,
			Error
		}

		/// <summary>
		/// Mono writes a setting still at its default value as an empty value, which reads back
		/// as an empty colour (no map fills, no cut lines): each value is set before saving so
		/// that all of them are written out.
		/// </summary>
		public override void Save()
		{
			foreach (System.Configuration.SettingsPropertyValue value in PropertyValues)
				value.PropertyValue = value.PropertyValue;
			base.Save();
		}

		/// <summary>
		/// The unit in which lengths are shown and entered.
		/// </summary>
		public static IMeasureUnit DefaultLengthUnit
		{
			get { return MeasureSystem.Millimeter; }
		}

		/// <summary>
		/// Turns a length stored in the default unit of length into a value in DefaultLengthUnit.
		/// </summary>
		public static MeasuredValue CreateLengthValue(double defaultUnitValue)
		{
			return new MeasuredValue(MeasureSystem.Length.CreateDefault(defaultUnitValue), DefaultLengthUnit);
		}

		/// <summary>
		/// A length typed by the user, given in DefaultLengthUnit.
		/// </summary>
		public static MeasuredValue UILengthValue(double uiValue)
		{
			return new MeasuredValue(uiValue, DefaultLengthUnit);
		}

		/// <summary>
		/// The number shown to the user for a length, in DefaultLengthUnit.
		/// </summary>
		public static double ConvertToUIValue(MeasuredValue value)
		{
			return value.ToUnits(DefaultLengthUnit);
		}
	}
}
