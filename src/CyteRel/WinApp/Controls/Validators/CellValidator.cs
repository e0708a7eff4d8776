/*
 * Base for validators bound to one ValidatedTextBoxCell: subclasses parse entered text into errors
 * and warnings and supply a display value, while every key is accepted by default.
 */
using System.Windows.Forms;

namespace CyteRel.WinApp.Controls.Validators
{
	internal abstract class CellValidator : IValidator
	{
		private ValidatedTextBoxCell _cell;

		public abstract object DisplayValue { get; }
		
		public virtual ValidatedTextBoxCell Cell
		{
			get { return _cell; }
			set { _cell = value; }
		}

		public virtual bool IsSuitableKey(KeyEventArgs keyEvent)
		{
			return true;
		}

		public abstract void UpdateValue(string valueText, ref string error, ref string warning);
	}
}
