namespace CyteRel.Works.Manager
{
	/// <summary>
	/// Configuration of the Maestro Pattern generator: its program folder and the server settings it reads.
	/// </summary>
	public class MaestroPatternCAMConfigurationForm : CAMSettingsForm
	{
		public MaestroPatternCAMConfigurationForm()
			: base("Maestro Pattern", "Maest")
		{
		}
	}
}
