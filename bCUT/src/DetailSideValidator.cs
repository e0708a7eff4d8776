/*
 * Validates a detail side length cell that can also carry edge marks. Text is first passed through
 * the edge validator's FilterEdgeCovering and then parsed as a length. Key filtering adds the
 * characters that the edge covering schema accepts. SchemaManager must be set before IsSuitableKey
 * reaches the schema.
 */
using System.Windows.Forms;


namespace CyteRel.bCUT
{
	[System.Reflection.Obfuscation(Exclude=true, ApplyToMembers=true)]
	internal class DetailSideValidator : LengthValidator {		
		private EdgeValidator _edgeValidator;
		private CyteRel.Works.Manufacturing.ISawing _schemaManager;

		public DetailSideValidator() {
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

		public CyteRel.Works.Manufacturing.ISawing SchemaManager {
			get {
				return _schemaManager;
			}
			set {
				_schemaManager = value;
			}
		}

		private CyteRel.Works.Manufacturing.IEdgeCoveringSchema EdgeCovering {
			get {
				return _schemaManager.EdgeCovering;
			}
		}

		#endregion

		public override void UpdateValue(string expression, ref string error, ref string warning, int row, int column) {
			// FilterEdgeCovering takes the text by ref, so it can rewrite it before parsing.
			this.EdgeValidator.FilterEdgeCovering(ref expression);
			base.UpdateValue(expression, ref error, ref warning, row, column);
		}

		public override bool IsSuitableKey(KeyEventArgs keyEvent) {
			if (base.IsSuitableKey(keyEvent)) 
				return true;
			
			Keys key = keyEvent.KeyCode;
			// Any key code that carries modifier bits is at least Keys.KeyCode and is rejected.
			// Other codes are cast to a char and checked by the schema.
			if (key >= Keys.KeyCode)
				return false;
			
			return EdgeCovering.IsSuitableSign((char)key);
		}
	}
}
