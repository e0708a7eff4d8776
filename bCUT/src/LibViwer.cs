/*
 * Thin wrapper over DataFormatter that exposes its inherited values as named static flags.
 * ReadLicence runs the inherited Read. Each of the eighteen static methods returns the result of
 * one matching Value_Ivk_ method, numbered 0 to 17 in declaration order.
 */
using System.Windows.Forms;
using CyteRel.Formatting;
namespace CyteRel.bCUT
{
	internal class LibViwer: DataFormatter 
	{
		public LibViwer ()
		{
		}
		
		public void ReadLicence ()
		{
			this.Read ();
		}
		
		/// <summary>
		/// Returns Value_Ivk_0, and each later method uses the next number.
		/// </summary>
		public static bool IsDemo ()
		{
			return Value_Ivk_0 ();
		}
		
		public static bool AltendorfEnabled ()
		{
			return Value_Ivk_1 ();
		}
		
		public static bool MaestroPatternEnabled ()
		{
			return Value_Ivk_2 ();
		}
		
		public static bool GibenEnabled ()
		{
			return Value_Ivk_3 ();
		}
		
		public static bool Kappa550Enabled ()
		{
			return Value_Ivk_4 ();
		}
		
		public static bool ArtCamEnabled ()
		{
			return Value_Ivk_5 ();
		}
		
		public static bool TpaEnabled ()
		{
			return Value_Ivk_6 ();
		}
		
		public static bool NanxingEnabled ()
		{
			return Value_Ivk_7 ();
		}
		
		public static bool SyntecEnabled ()
		{
			return Value_Ivk_8 ();
		}
		
		public static bool WoodtecEnabled ()
		{
			return Value_Ivk_9 ();
		}
		
		public static bool NanxingPhiliCAMEnabled ()
		{
			return Value_Ivk_10 ();
		}
		
		public static bool ExcitechEnabled ()
		{
			return Value_Ivk_11 ();
		}
		
		public static bool KdtEnabled ()
		{
			return Value_Ivk_12 ();
		}

		/// <summary>
		/// Entries 13 to 17 follow the same pattern, one Value_Ivk_ call each.
		/// </summary>
		public static bool KdtLncEnabled()
		{
			return Value_Ivk_13();
		}

		public static bool NCEnabled()
		{
			return Value_Ivk_14();
		}

		public static bool HOLD_SAWEnabled()
		{
			return Value_Ivk_15();
		}

		public static bool BaoyuanEnabled()
		{
			return Value_Ivk_16();
		}

		public static bool HoldLncEnabled()
		{
			return Value_Ivk_17();
		}

	}
}
