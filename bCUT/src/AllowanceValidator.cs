/*
 * Drives a length cell that is either typed in or computed automatically. A null cell value means
 * automatic mode: the allowance comes from AllowanceManager and is shown as the cell's null
 * placeholder text. Typing a valid value stores it and leaves automatic mode. Manager and
 * EdgeValidator must be set before UpdateAutoValue runs.
 */
using System.Windows.Forms;
using CyteRel.Works.Core;
using CyteRel.Works.Manufacturing;
using CyteRel.Works.Core.Measures;
using CyteRel.bCUT.Properties;
using CyteRel.bCUT.Controls;

namespace CyteRel.bCUT
{
	internal class AllowanceValidator : LengthValidator {
		private EdgeValidator _edgeValidator;
		private AllowanceManager _manager;
		private int _edgeSide;
		private double _autoValue;

		public AllowanceValidator()
		{
			_autoValue = 0.0;
		}

		#region Свойства

		public EdgeValidator EdgeValidator {
			get {
				return this._edgeValidator;
			}
			set {
				this._edgeValidator = value;
			}
		}

		public AllowanceManager Manager {
			get {
				return this._manager;
			}
			set {
				this._manager = value;
			}
		}

		public int EdgeSide {
			get {
				return this._edgeSide;
			}
			set {
				this._edgeSide = value;
			}
		}

		/// <summary>
		/// A typed value wins, and otherwise the last computed automatic value is returned.
		/// </summary>
		public override double Value {
			get {
				if (Cell.Value!=null)
					return base.Value;
				else
					return _autoValue;
			}
			set {
				base.Value = value;
			}
		}

		#endregion

		public override void UpdateValue(string valueText, ref string error, ref string warning, int row, int column) {
			base.UpdateValue(valueText, ref error, ref warning, row, column);
			// Only an error-free parse is written to the cell, so a bad entry keeps the cell in
			// automatic mode if it was.
			if (string.IsNullOrEmpty(error)) 
				Cell.Value = ParsedValue;
		}

		public bool IsAuto {
			get { return Cell.Value == null; }
		}
		
		public void UpdateAutoValue() {
			if (Cell.Value == null) {
				// Side 0 is taken as a direct cut, and the two materials from the edge validator
				// become the edge indices f and s.
				MeasuredValue autoAllowance = this._manager.GetAllowance(this.EdgeSide == 0, this._edgeValidator.GetMaterial(0), this._edgeValidator.GetMaterial(1));
				this._autoValue = Properties.Settings.ConvertToUIValue(autoAllowance);
				// A zero result clears the placeholder, so the cell shows blank instead of 0.
				if(_autoValue != 0)
					Cell.Style.NullValue = _autoValue.ToString();
				else
					Cell.Style.NullValue = null;
			}
		}

		public void UpdateCellColor() {
			// Automatic cells are drawn in grey and typed ones in normal text color.
			Cell.Style.ForeColor = Cell.Value == null ? System.Drawing.SystemColors.GrayText : System.Drawing.SystemColors.WindowText;
		}
	}
}
