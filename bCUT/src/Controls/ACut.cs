using CyteRel.Works.Manufacturing;
using CyteRel.Works.Core.Measures;

namespace CyteRel.bCUT.Controls
{
	/// <summary>
	/// Рез листа: исходная линия реза, номер блока, порядковый номер и признак продольного упора.
	/// </summary>
	public class ACut : CutLine
	{
		/// <summary>
		/// Clearance added to the crosscut-fence value when a cut is classified.
		/// </summary>
		public static readonly MeasuredValue GAP = MeasureSystem.Length.CreateDefault(0.01);

		#region Constructor

		/// <summary>
		/// The block number, global sequence and fence kind are kept, and the source line is held
		/// as given.
		/// </summary>
		public ACut(Works.Manufacturing.CuttingLine cut, int blockNum, int seq, MeasuredValue rf, MeasuredValue cf, bool ripFence) {
			_cut = cut;
			_blockNum = blockNum;
			_seq = seq;
            this.ripFence = ripFence;
		}

		#endregion

		#region Data

        public Stripe _stripedoc;
        public Stripe _stripe;
		public CuttingLine _cut;
        public bool ripFence;
		private int _blockNum;
		private int _seq;

		#endregion
	}
}
