namespace CyteRel.Works.Manager
{
	/// <summary>
	/// Configuration of the Kappa 550 generator: its program folder and the server settings it reads.
	/// </summary>
	public class KappaCAMConfigurationForm : CAMSettingsForm
	{
		public KappaCAMConfigurationForm()
			: base("Kappa 550", "Kappa")
		{
		}
	}
}
