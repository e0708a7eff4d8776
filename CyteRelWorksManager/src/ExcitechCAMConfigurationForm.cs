namespace CyteRel.Works.Manager
{
	/// <summary>
	/// Configuration of the Excitech generator: its program folder and the server settings it reads.
	/// </summary>
	public class ExcitechCAMConfigurationForm : CAMSettingsForm
	{
		public ExcitechCAMConfigurationForm()
			: base("Excitech", "Excitech")
		{
		}
	}
}
