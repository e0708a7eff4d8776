namespace CyteRel.Works.Manager
{
	/// <summary>
	/// Configuration of the Syntec generator: its program folder and the server settings it reads.
	/// The blade width the saw machine page hands on is not needed: no Syntec setting depends on it.
	/// </summary>
	public class SyntecCAMConfigurationForm : CAMSettingsForm
	{
		public SyntecCAMConfigurationForm(CyteRel.Works.Core.Measures.MeasuredValue cutBladeWidth)
			: base("Syntec", "Syntec")
		{
		}
	}
}
