/*
 * Fills an about dialog with the running assembly's version and, outside demo mode, a list of
 * enabled feature tags, then closes on its button or opens the link label's text when clicked. The
 * controls come from the designer half of the partial class.
 */
using System;
using System.Windows.Forms;
using System.Reflection;

using CyteRel.bCUT;
using CyteRel.bCUT.Properties;

namespace CyteRel.bCUT
{
	[System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = false)]
	[System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = false)]
	partial class AboutBox : Form
	{
		public AboutBox()
		{
			InitializeComponent();
			// The version shown is that of the assembly holding this code, in its four-part form.
			string version = Assembly.GetExecutingAssembly().GetName().Version.ToString();
			string is64bit = string.Empty;
			is64bit=" [x64]";
			// The " [x64]" suffix is appended on every build, after the formatted version string.
			txtVersion.Text = String.Format(Strings.Version, version) + is64bit;
			// In demo mode the designer's resource text for labelDemo stays. Otherwise it is
			// cleared and rebuilt from one bracketed tag per enabled feature, in this fixed order.
			if (!LibViwer.IsDemo())
			{
				labelDemo.Text = string.Empty;
				if (LibViwer.AltendorfEnabled()) { labelDemo.Text += "[Altendorf]"; }
				if (LibViwer.MaestroPatternEnabled()) { labelDemo.Text += " [Maestro Pattern]"; }
				if (LibViwer.GibenEnabled()) { labelDemo.Text += " [Giben]"; }
				if (LibViwer.Kappa550Enabled()) { labelDemo.Text += " [Kappa 550]"; }
				if (LibViwer.ArtCamEnabled()) { labelDemo.Text += " [ArtCam DXF]"; }
				if (LibViwer.KdtEnabled()) { labelDemo.Text += " [KDT XML]"; }
				if (LibViwer.TpaEnabled()) { labelDemo.Text += " [Tpa]"; }
				if (LibViwer.NanxingEnabled()) { labelDemo.Text += " [Nanxing]"; }
				if (LibViwer.SyntecEnabled()) { labelDemo.Text += " [Syntec]"; }
				if (LibViwer.ExcitechEnabled()) { labelDemo.Text += " [Excitech]"; }
				if (LibViwer.WoodtecEnabled()) { labelDemo.Text += " [Woodtec]"; }
				if (LibViwer.NanxingPhiliCAMEnabled()) { labelDemo.Text += " [Nanxing PhiliCAM]"; }
				if (LibViwer.KdtLncEnabled()) { labelDemo.Text += " [KDT LNC]"; }
				// This one check adds two tags.
				if (LibViwer.NCEnabled()) { labelDemo.Text += " [NC Studio]"; labelDemo.Text += " [Beaver NC Studio]"; }
				if (LibViwer.HOLD_SAWEnabled()) { labelDemo.Text += " [HOLD SAW]"; }
				if (LibViwer.BaoyuanEnabled()) { labelDemo.Text += " [Baoyuan]"; }
				if (LibViwer.HoldLncEnabled()) { labelDemo.Text += " [HOLD LNC]"; }
			}
		}

		private void OnClose(object sender, EventArgs e) { this.Close(); }

		private void linkCyteRel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// The link's visible text is also its target, so changing the label text changes where
			// the click leads.
			string webAddress = linkCyteRel.Text;
			if (webAddress != null)
				System.Diagnostics.Process.Start(webAddress);
		}
	}
}
