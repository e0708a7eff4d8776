/*
 * Implements the sawing operation, which keeps nearly all of its state in one SawingDocumentation.
 * That documentation holds the cutting-ticket groups, the withdrawal document (billet, billet
 * count, scrap list) and the info document (settings, regime, machine, task attributes, schedules,
 * edge covering). Most ISawing members only forward to it, so when CreateDocument replaces it,
 * every one of them sees the new object. Besides the documentation, the operation keeps a scrap
 * usage mode and a scrap locker, and locking walks every ticket reachable through InfoDocument.
 * The IOperationLabel members turn edge strings into label text, thicknesses and underline pens by
 * scanning the edge covering schema's aliases in order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using drarebex.ui;
using CyteRel.PDM;
using CyteRel.UILibrary;
using CyteRel.WinApp.Label;
using CyteRel.WinApp.Properties;
using CyteRel.Works.Assets;
using CyteRel.Works.Core;
using CyteRel.Works.Core.Measures;
using CyteRel.Works.Manufacturing;

namespace CyteRel.Works.Server
{
	[Guid ("6C200185-E8B7-41d6-B550-5461D33C5E1F")]
	internal class Sawing : TechnologicalOperation, ISawing, IOperationLabel
	{
		/// <summary>
		/// The single backing store for tickets, billet and task attributes. It is created in every
		/// constructor and swapped by CreateDocument.
		/// </summary>
		private SawingDocumentation _documentation;
		private ScrapUsage _useScrapMode;
		private ScrapLocker _scrapLocker;

		/// <summary>
		/// Chains to the id constructor with a fresh id, so the documentation also gets its own new
		/// id.
		/// </summary>
		public Sawing ( ) : this ( UniqueObject.NewObjectID )
		{
			_useScrapMode = ScrapUsage.DoNotUse;
			_scrapLocker = new ScrapLocker ( );
		}

		public Sawing ( Guid id ) : base ( "Sawing", id )
		{
			_documentation = new SawingDocumentation ( this, UniqueObject.NewObjectID );
			_useScrapMode = ScrapUsage.DoNotUse;
			_scrapLocker = new ScrapLocker ( );
		}

		/// <summary>
		/// Unlike the single-id constructor, lets the caller give the documentation a known id
		/// instead of generating one.
		/// </summary>
		public Sawing ( Guid id, Guid docID ) : base ( "Sawing", id )
		{
			_documentation = new SawingDocumentation ( this, docID );
			_useScrapMode = ScrapUsage.DoNotUse;
			_scrapLocker = new ScrapLocker ( );
		}

		/// <summary>
		/// Конструктор копии задания.
		/// </summary>
		/// <param name="copy">Копия выбранного задания.</param>
		public Sawing ( Sawing copy ) :
				base ( copy )
		{
			// The new documentation is built from the source's and then has its documents cloned,
			// so later ticket edits on the copy do not go through the source's documentation
			// object.
			_documentation = new SawingDocumentation ( this, copy._documentation );
			_documentation.CloneDocuments ( copy._documentation );
			_useScrapMode = copy._useScrapMode;
			// The same ScrapLocker instance is shared with the source, not copied.
			_scrapLocker = copy._scrapLocker;
			// These setters write into the new documentation's info document, so they must run
			// after it has been assigned.
			TaskDate = copy.TaskDate;
			TaskName = copy.TaskName;
			TaskNumber = copy.TaskNumber;
			// The base _description field and the TaskComment in the info document both receive
			// the source's description.
			_description = TaskComment = copy._description;
			Complect = copy.Complect;
		}
		
		#region ICloneable Members

		public override Object Clone ( )
		{
			return new Sawing ( this );
		}

		#endregion

		#region IReferenceSolver Members

		/// <summary>
		/// The base references are resolved first, then the documentation's own.
		/// </summary>
		public override void ResolveReferences ( IReferenceResolver resolver )
		{
			base.ResolveReferences ( resolver );
			_documentation.ResolveReferences ( resolver );
		}

		#endregion

		#region IOperationDataContainer Members

		public override IDocument CreateDocument ( Guid docId, Guid docClassId )
		{
			// Compares against the Guid attribute declared on SawingDocumentation. A match creates
			// a fresh documentation with the given id and replaces the current one, and any other
			// class id throws ErrorException.
			if ( docClassId == typeof ( SawingDocumentation )
					.GUID )
			{
				_documentation = new SawingDocumentation ( this, docId );
				return _documentation;
			}
			throw new ErrorException ( "Sawing operation does not contains document of class:" + docClassId );
		}

		#endregion

		#region ISawing Members
		#region Раскрой, карты, карта и паспорт

		#region Создать группу карт

		public uint BeginTicketGroup ( )
		{
			return _documentation.BeginTicketGroup ( );
		}

		#endregion

		#region Количество листов в группе карт

		public uint GetSheetsInGroup ( uint group )
		{
			return _documentation.GetSheetsInGroup ( group );
		}

		#endregion

		#region Удалить группу карт

		public void RemoveTicketGroup ( uint group )
		{
			_documentation.RemoveTicketGroup ( group );
		}

		#endregion

		#region Снять все карты

		public void RemoveAllTicket ( )
		{
			// Processed details are excluded from the schedule before the tickets are removed, so
			// the schedule no longer counts them as processed.
			DetailSchedule.ExcludeAllProcessed ( );
			_documentation.RemoveTickets ( );
		}

		#endregion

		#region Снять карту

		public void RemoveTicket ( uint group, int ticket )
		{
			_documentation.RemoveTicket ( group, ticket );
		}

		#endregion

		#region Удалить карту

		public void RemoveTicket ( CuttingTicket ticket )
		{
			_documentation.RemoveTicket ( ticket );
		}

		#endregion

		#region Перенести карту

		public void MoveTicket ( CuttingTicket ticket )
		{
			_documentation.MoveTicket ( ticket );
		}

		#endregion

		#region Добавить в паспорт раскроя информацию об использованных деталях

		public void AddTicketDetail ( CuttingTicket ticket )
		{
			_documentation.AddTicketDetail ( ticket );
		}

		#endregion

		#region Количество групп карт

		public int TicketGroupsQuantity
		{
			get { return _documentation.TicketGroupsQuantity; }
		}

		#endregion

		#region Группы карт

		public List< List< CuttingTicket > > TicketGroups ( )
		{
			return _documentation.TicketGroups ( );
		}

		#endregion

		#region Карты в группе

		public List< CuttingTicket > GetTicketGroup ( uint group )
		{
			return _documentation.GetTicketGroup ( group );
		}

		#endregion

		#region Добавить карту в существующую группу

		public void AddTicket ( CuttingTicket ticket, uint group )
		{
			_documentation.AddTicket ( ticket, group );
		}

		#endregion

		#region Очистить группы карт

		public void ClearTickets ( )
		{
			_documentation.ClearTicketGroups ( );
		}

		#endregion

		#endregion
		#region Заготовка

		/// <summary>
		/// The billet members all read and write the withdrawal document inside the current
		/// documentation.
		/// </summary>
		public Guid BilletID
		{
			get { return _documentation.WithdrawalDoc.BilletID; }
		}

		public ISheetBillet Billet
		{
			get { return _documentation.WithdrawalDoc.Billet; }
			set { _documentation.WithdrawalDoc.Billet = value; }
		}

		public void SetBilletFromCashe ( )
		{
			_documentation.WithdrawalDoc.SetBilletFromCashe ( );
		}

		public uint BilletsCount
		{
			get { return _documentation.WithdrawalDoc.BilletsCount; }
			set { _documentation.WithdrawalDoc.BilletsCount = value; }
		}

		public List< IScrapUndo > ListScrapSet
		{
			get { return _documentation.WithdrawalDoc.ScrapSetList; }
			set { _documentation.WithdrawalDoc.ScrapSetList = value; }
		}

		/// <summary>
		/// Stored on the operation itself rather than in the documentation. Every constructor
		/// starts it as DoNotUse, and the copy constructor carries it over.
		/// </summary>
		public ScrapUsage UseScrapMode
		{
			get { return _useScrapMode; }
			set { _useScrapMode = value; }
		}

		public void LockSctrapTickets ( )
		{
			// InfoDocument is the documentation itself, so this walks every ticket of every group,
			// from group 0 upward.
			ISawingInfoDoc doc = InfoDocument;
			for ( uint group = 0; group < doc.TicketGroupsCount; ++group )
			{
				for ( uint ticket = 0; ticket < doc.TicketsInGroup ( group ); ++ticket )
				{
					CuttingTicket ct = doc.GetGroupTicket ( group, ticket );
					// A ticket without its own billet takes the operation's current Billet before
					// it is handed to the locker.
					if ( ct.Billet == null )
					{ ct.Billet = Billet; }
					_scrapLocker.AddScrapsList ( ct );
				}
			}
		}

		public void UnlockSctrapTickets ( )
		{
			// Releases everything the locker holds, including scraps locked through a copy that
			// shares this locker.
			_scrapLocker.UnlockAll ( );
		}

		#endregion
		#region Атрибуты задания

		/// <summary>
		/// These task attributes live in the info document, so the copy constructor and
		/// CreateDocument affect what they return.
		/// </summary>
		public SawingSettings Settings
		{
			get { return _documentation.InfoDocument.Settings; }
			set { _documentation.InfoDocument.Settings = value; }
		}

		public SawingProcess Regime
		{
			get { return _documentation.InfoDocument.Regime; }
			set { _documentation.InfoDocument.Regime = value; }
		}

		public ISawMachine Machine
		{
			get { return _documentation.InfoDocument.Machine; }
			set { _documentation.InfoDocument.Machine = value; }
		}

		public string TaskDate
		{
			get { return _documentation.InfoDocument.TaskDate; }
			set { _documentation.InfoDocument.TaskDate = value; }
		}

		public String TaskName
		{
			get { return _documentation.InfoDocument.TaskName; }
			set { _documentation.InfoDocument.TaskName = value; }
		}

		public uint TaskNumber
		{
			get { return _documentation.InfoDocument.TaskNumber; }
			set { _documentation.InfoDocument.TaskNumber = value; }
		}

		public string TaskComment
		{
			get { return _documentation.InfoDocument.TaskComment; }
			set { _documentation.InfoDocument.TaskComment = value; }
		}

		public uint Complect
		{
			get { return _documentation.InfoDocument.Complect; }
			set { _documentation.InfoDocument.Complect = value; }
		}

		#endregion
		#region Схемы

		public ProductionSchedule< ISawing, CuttingDetail > DetailSchedule
		{
			get { return _documentation.InfoDocument.DetailSchedule; }
		}

		public IEdgeCoveringSchema EdgeCovering
		{
			get { return _documentation.EdgeCovering; }
		}

		public IAutoAllowance AutoAllowance
		{
			get { return _documentation.InfoDocument.AutoAllowance; }
		}

		public ISawingInfoDoc InfoDocument
		{
			// Returns the documentation object itself, typed as ISawingInfoDoc.
			get { return _documentation; }
		}

		#endregion

		#endregion

		#region IOperationLabel Members

		public string MaterialEdgeCode ( string edges )
		{
			// Contains is a substring test, and aliases are checked in schema order, so the first
			// alias whose name appears anywhere in edges wins. For example, edges "AB" with
			// aliases "A" then "B" gives A's article. Returns empty when nothing matches or edges
			// is empty.
			IEdgeCoveringSchema covering = EdgeCovering;
			int count = covering.AliasCount;
			for ( int i = 0; i < count; ++i )
			{
				EdgeAlias a = covering.GetAlias ( i );
				if ( a.HasMaterial
						&& a.Material is IShapeMaterial
						&& edges != string.Empty
						&& edges.Contains ( a.Name ) )
				{
					var mat = a.Material as IShapeMaterial;
					if ( mat != null )
					{
						return mat.Article;
					}
				}
			}
			return string.Empty;
		}

		public string MaterialEdgeName ( string edges )
		{
			// Uses the same first-match rule as MaterialEdgeCode but returns the material name,
			// with "--" when nothing matches.
			IEdgeCoveringSchema covering = EdgeCovering;
			int count = covering.AliasCount;
			for ( int i = 0; i < count; ++i )
			{
				EdgeAlias a = covering.GetAlias ( i );
				if ( a.HasMaterial
						&& a.Material is IShapeMaterial
						&& edges != string.Empty
						&& edges.Contains ( a.Name ) )
				{
					var mat = a.Material as IShapeMaterial;
					if ( mat != null )
					{
						return mat.Name;
					}
				}
			}
			return "--";
		}

		public string MaterialEdges ( string edges, bool shortName )
		{
			// Appends one entry for each matching alias, with no separator between entries. An
			// alias "A" with a 2 mm allowance and material "PVC" adds "A — (2) PVC", and shortName
			// passes the material name through ShortName.ShortNameString first.
			var result = new System.Text.StringBuilder ( );
			IEdgeCoveringSchema covering = EdgeCovering;
			int count = covering.AliasCount;
			for ( int i = 0; i < count; ++i )
			{
				EdgeAlias a = covering.GetAlias ( i );
				if ( a.HasMaterial
						&& a.Material is IShapeMaterial
						&& edges != string.Empty
						&& edges.Contains ( a.Name ) )
				{
					string edgeName = ( ( IShapeMaterial ) ( a.Material ) ).Name;
					if ( shortName )
					{
						edgeName = ShortName.ShortNameString ( edgeName );
					}
					result.Append ( string.Format ( "{0} — ({1}) {2}", a.Name, a.Allowance.ToMillimeter.ToString ( ), edgeName ) );
				}
			}
			return result.ToString ( );
		}

		public void EdgedDetailSize ( string edgesString, ref MeasuredValue add )
		{
			// Adds the thickness of each matching material that does not ignore thickness. If the
			// first two characters of edgesString are equal, the thickness is added a second time
			// and the scan stops. For example, "AA" with alias "A" at 0.4 mm adds 0.8 mm.
			IEdgeCoveringSchema covering = EdgeCovering;
			int count = covering.AliasCount;
			for ( int i = 0; i < count; ++i )
			{
				EdgeAlias a = covering.GetAlias ( i );
				if ( a.HasMaterial && a.Material is IShapeMaterial )
				{
					var mat = ( IShapeMaterial ) ( a.Material );
					if ( !mat.IgnoreThickness
							&& edgesString != string.Empty
							&& edgesString.Length > 0
							&& edgesString.Contains ( a.Name ) )
					{
						add += mat.Thickness;
						if ( edgesString.Length > 1 && edgesString [ 0 ] == edgesString [ 1 ] )
						{
							add += mat.Thickness;
							break;
						}
					}
				}
			}
		}

		public string edgeTiskness ( string sign, string missing )
		{
			// An empty or null missing becomes "-", and that value is returned for an empty sign
			// or when no alias matches.
			if ( string.IsNullOrEmpty ( missing ) )
			{
				missing = "-";
			}

			if ( string.IsNullOrEmpty ( sign ) )
			{
				return missing;
			}

			IEdgeCoveringSchema covering = EdgeCovering;
			int count = covering.AliasCount;
			for ( int i = 0; i < count; ++i )
			{
				EdgeAlias a = covering.GetAlias ( i );
				// Unlike the other edge lookups, this one needs the sign to equal the alias name
				// exactly, not just contain it.
				if ( sign == a.Name
						&& a.HasMaterial
						&& a.Material is IShapeMaterial )
				{
					return ( ( IShapeMaterial ) ( a.Material ) ).Thickness.ToMillimeter.ToString ( );
				}
			}

			return missing;
		}

		/// <summary>
		/// Получить строку припуска, по входным параметрам (для этикетки).
		/// </summary>
		/// <param name="edge">Обозначение кромки</param>
		/// <returns>Значение припуска.</returns>
		public string edgeAllowanceText ( string edge )
		{
			// Gives the allowance, not the thickness, of the first alias whose name occurs in
			// edge, in millimetres. Returns empty when nothing matches.
			string result = string.Empty;
			IEdgeCoveringSchema covering = EdgeCovering;
			int count = covering.AliasCount;
			for ( int i = 0; i < count; ++i )
			{
				EdgeAlias a = covering.GetAlias ( i );
				if ( a.HasMaterial
						&& a.Material is IShapeMaterial
						&& edge != string.Empty
						&& edge.Contains ( a.Name ) )
				{
					result = a.Allowance.ToMillimeter.ToString ( );
					break;
				}
			}
			return result;
		}

		public double edgeThickness ( string edge )
		{
			// Returns 0 for an empty edge string or when no alias matches; otherwise returns the
			// first contained alias's material thickness in millimetres. GetUnderlinePen relies on
			// this 0 to mean no edge.
			if ( edge == string.Empty )
			{
				return 0d;
			}

			IEdgeCoveringSchema covering = EdgeCovering;
			int count = covering.AliasCount;
			for ( int i = 0; i < count; ++i )
			{
				EdgeAlias a = covering.GetAlias ( i );
				if ( a.HasMaterial && a.Material is IShapeMaterial && edge.Contains ( a.Name ) )
				{
					return a.Material.Thickness.ToMillimeter;
				}
			}
			return 0d;
		}

		public Pen GetUnderlinePen ( string str, bool label )
		{
			CyteRel.WinApp.Properties.Settings sett = CyteRel.WinApp.Properties.Settings.Default;
			double th = edgeThickness ( str );

			// Thickness picks which setting gives the style number: below 1 mm, below 1.5, below
			// 2, or 2 and above. A thickness of 0 keeps EdgeUnderlineNo. For example, 1.2 mm
			// selects EdgeUnderline1.
			int no = sett.EdgeUnderlineNo;
			if ( th > 0 )
			{
				if ( th < 1 )
				{
					no = sett.EdgeUnderlineLow1;
				}
				else if ( th < 1.5 )
				{
					no = sett.EdgeUnderline1;
				}
				else if ( th < 2 )
				{
					no = sett.EdgeUnderline1_5;
				}
				else
				{ no = sett.EdgeUnderline2; }
			}

			float w = sett.EdgeUnderlineThickness;
			// On a label the base width is doubled.
			if ( label )
			{ w *= 2; }

			var pen = new Pen ( Brushes.Black, w );
			// Style 0 gives no pen (null), 1 gives a solid pen of twice the width, and 3, 4 and 5
			// give dash, dash-dot and dot. Any other value keeps a solid pen of width w. For
			// example, width setting 1 on a label with style 1 gives a 4-wide pen.
			switch ( no )
			{
				case 0:
					pen = null;
					break;
				case 1:
					pen = new Pen ( Brushes.Black, 2 * w );
					break;
				case 3:
					pen.DashStyle = DashStyle.Dash;
					break;
				case 4:
					pen.DashStyle = DashStyle.DashDot;
					break;
				case 5:
					pen.DashStyle = DashStyle.Dot;
					break;
			}
			return pen;
		}

		public int EdgeUnderlineThickness ( )
		{
			// Returns the raw setting, without the label doubling that GetUnderlinePen applies.
			return CyteRel.WinApp.Properties.Settings.Default.EdgeUnderlineThickness;
		}

		#endregion
	}
}
