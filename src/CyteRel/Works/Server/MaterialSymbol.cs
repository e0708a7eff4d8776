/*
 * Holds the three parts of a document marking for a nomenclature item: a block id, an article and
 * a view name. The parameterless and id constructors set these to Guid.Empty and empty strings, so
 * comparisons never start from null. Clone copies those three fields through the copy constructor,
 * and equality with any ISymbolCode compares exactly them.
 */
using System;
using CyteRel.Works.Core;
using CyteRel.Works.Manufacturing;

namespace CyteRel.Works.Server
{
	#region Class MaterialSymbol
	/// <summary>
	/// Символ для обозначения номенклатуры в документах(маркировки)
	/// </summary>
	public class MaterialSymbol : UniqueObject, ISymbolCode, IEquatable<ISymbolCode>
	{
		#region private fields...
		private Guid _blockId;			// Блок по которому строится маркировка
		private string _article;			// Артикул
		private string _viewName;			// Обозначения для внешнего вида
		#endregion

		#region Create/Copy...
		public MaterialSymbol()
		{
			_blockId = Guid.Empty;
			_article = String.Empty;
			_viewName = String.Empty;
		}

		public MaterialSymbol(Guid id) : base(id)
		{
			_blockId = Guid.Empty;
			_article = String.Empty;
			_viewName = String.Empty;
		}

		public MaterialSymbol(MaterialSymbol copy)
		{
			_blockId = copy._blockId;
			_article = copy._article;
			_viewName = copy._viewName;
		}

		public MaterialSymbol Clone()
		{
			return new MaterialSymbol(this);
		}

		object ICloneable.Clone()
		{
			return new MaterialSymbol(this);
		}
		#endregion

		#region IEquatable<ISymbolCode> Members...
		public bool Equals(ISymbolCode other)
		{
			// Strings are compared ordinally and case-sensitively, so the articles "A1" and "a1"
			// differ.
			return _article == other.Article && _blockId == other.SybmolBlock && _viewName == other.ViewName;
		}

		/// <summary>
		/// Routes to the inherited Equals(object), which this class does not override, rather than
		/// to the ISymbolCode overload above.
		/// </summary>
		public bool Equals(IModifiable other)
		{
			return Equals((object)other);
		}
		#endregion

		#region ISymbolCode Members...
		public Guid SybmolBlock
		{
			get { return _blockId; }
			set { _blockId = value; }
		}
		public string Article
		{
			get { return _article; }
			set { _article = value; }
		}
		public string ViewName
		{
			get { return _viewName; }
			set { _viewName = value; }
		}
		#endregion
	}
	#endregion
}
