using System.Windows.Forms;
using CyteRel.bCUT.Controls;


namespace CyteRel.bCUT {
    internal abstract class CellValidator : IValidator {
      public abstract void UpdateValue(string valueText, ref string error, 
	     ref string warning, int row, int column);		

		public abstract object DisplayValue { get; }

		private ValidatedTextBoxCell _cell;
		public virtual ValidatedTextBoxCell Cell {
			get { return _cell;}
			set{_cell = value;}
		}
		
		/// <summary>
		/// Accepts every key by default. Override this to filter keystrokes in the cell.
		/// </summary>
		public virtual bool IsSuitableKey(KeyEventArgs keyEvent) {
			return true;
		}

	}
}
