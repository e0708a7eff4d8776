namespace CyteRel.Works.Manager
{
	/// <summary>
	/// Configuration of the ArtCam generator: its program folder and the server settings it reads.
	/// </summary>
	public class ArtCamCAMConfigurationForm : CAMSettingsForm
	{
		public ArtCamCAMConfigurationForm()
			: base("ArtCam", "ArtCam")
		{
		}
	}
}
