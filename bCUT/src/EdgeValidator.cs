using System.Collections.Generic;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using CyteRel.Works.Manufacturing;

namespace CyteRel.bCUT
{
	/// <summary>
	/// Validator of an edge cell of the details grid: one or two signs of the operation's
	/// edge-covering schema, the first for one side and the second for the opposite side (one sign
	/// covers both). An empty cell means no edges.
	/// </summary>
	[Obfuscation(Exclude = true, ApplyToMembers = true)]
	internal class EdgeValidator : CellValidator
	{
		private string _value = string.Empty;
		private ISawing _schemaManager;

		public ISawing SchemaManager
		{
			get { return _schemaManager; }
			set { _schemaManager = value; }
		}

		private IEdgeCoveringSchema EdgeCovering
		{
			get { return _schemaManager.EdgeCovering; }
		}

		public override object DisplayValue
		{
			get { return _value; }
		}

		public override bool IsSuitableKey(KeyEventArgs keyEvent)
		{
			Keys key = keyEvent.KeyCode;
			if (key >= Keys.KeyCode)
				return false;
			return EdgeCovering.IsSuitableSign((char)key);
		}

		public override void UpdateValue(string valueText, ref string error, ref string warning, int row, int column)
		{
			string text = valueText == null ? string.Empty : valueText.Trim().ToUpperInvariant();
			if (text.Length > 2)
			{
				error = Properties.Strings.Error_InvalidEdgeEncoding;
				return;
			}
			for (int i = 0; i < text.Length; i++)
			{
				if (!EdgeCovering.IsSuitableSign(text[i]))
				{
					error = Properties.Strings.Error_InvalidEdgeEncoding;
					return;
				}
			}
			_value = text;
		}

		/// <summary>
		/// Index in the schema of the covering of side 0 or 1, or -1 when that side has none.
		/// </summary>
		public int GetMaterial(int side)
		{
			List<int> aliases = new List<int>(new int[] { -1, -1 });
			if (_schemaManager != null)
				EdgeCovering.Decode(_value, ref aliases);
			return aliases[side];
		}

		/// <summary>
		/// Edge signs typed after a size (600AB) are taken out of the expression and become the
		/// value of this edge cell.
		/// </summary>
		public void FilterEdgeCovering(ref string expression)
		{
			if (string.IsNullOrEmpty(expression) || _schemaManager == null)
				return;
			StringBuilder size = new StringBuilder();
			StringBuilder signs = new StringBuilder();
			foreach (char c in expression)
			{
				if (char.IsLetter(c) && EdgeCovering.IsSuitableSign(c))
					signs.Append(c);
				else
					size.Append(c);
			}
			if (signs.Length == 0)
				return;
			expression = size.ToString();
			Cell.TrySetValue(signs.ToString());
		}
	}
}
