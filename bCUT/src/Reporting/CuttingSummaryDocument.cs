/*
 * Builds the printable cutting summary: an optional wrapped task description table, a header line
 * with sheet and detail totals, and a materials table with one row per distinct billet. The
 * constructor creates both tables and adds the description table and header line to the
 * pagination, depending on settings. The caller then calls AddMaterial once per sawing operation
 * and finally AddTable, so the materials table is added as the last block. CollectBillets groups
 * ticket statistics by billet, and RecalcLayout sizes each block to the view width and merges its
 * size into the document.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using drarebex.ui;
using CyteRel.WinApp.Tables;
using CyteRel.Works.Workflow;
using CyteRel.Works.Core;
using CyteRel.Works.Manufacturing;
using CyteRel.Works.Core.Measures;
using CyteRel.Works.Core.Typography;
using CyteRel.bCUT.Controls;
using CyteRel.bCUT;


namespace CyteRel.bCUT.Reporting
{
	/// <summary>
	/// Краткая сводка для отчета о раскрое
	/// </summary>
	internal class CuttingSummaryDocument : PrintableDocument
	{
		/// <summary>
		/// The constructor always creates this table; it holds rows only when ReportCommonPrint is
		/// set and the task has a description.
		/// </summary>
		public Table	_taskSummaryTable;
		public Table	_materialsTable;
		/// <summary>
		/// Header text with the sheet and detail totals.
		/// </summary>
		private StringRect						_totalMaterials;
		/// <summary>
		/// The default settings instance; its report flags decide which blocks and columns exist,
		/// and the same flags are read again in AddMaterial and RecalcLayout.
		/// </summary>
		private CyteRel.bCUT.Properties.Settings	_settings = CyteRel.bCUT.Properties.Settings.Default;

		/// <param name="mgr">Менеджер с раскроем</param>
		public CuttingSummaryDocument(IManufacturingTaskManager mgr)
		{
			// Подготовить таблицу по заданию
			CreateTaskTable(mgr.Task);

			// подготовить таблицу для материалов
			CreateMaterialsTable();


			// Подсчитать данные по детальным листам
			uint total_sheets = mgr.Task.GetOperationCount<ISawing>();
			// Each sawing operation counts as one sheet, and details are summed over all of their
			// schedules.
			uint total_dets = 0;
			uint proccessed_dets = 0;
			for ( uint i=0; i<total_sheets; i++)
			{
				var operation = (ISawing) mgr.Task.GetOperation<ISawing>( i ).Operation;
				total_dets += operation.DetailSchedule.TotalDetailsCount;
				proccessed_dets += operation.DetailSchedule.ProcessedDetailsCount;
			}

			// This uses the same flag that CreateTaskTable checks, and RecalcLayout checks it too,
			// so a table that is never added is never laid out.
			if (_settings.ReportCommonPrint)
			{
				this.Pagination.AddBlock( this._taskSummaryTable );
			}

			// Добавить данные итоговых материалов
			this._totalMaterials = new StringRect( String.Format( ReportTitles.TaskSummary, total_sheets, total_dets ) );
			this._totalMaterials.Font = _settings.ReportMaterialHeaderFont;
			if (_settings.ReportCommonMaterialTablePrint)
			{
				this.Pagination.AddBlock( this._totalMaterials );
			}
		}

		//********************************************
		
		// After then all materials were added, add the table
		public void AddTable()
		{
			this._materialsTable.Border = CyteRel.WinApp.Tables.TablePen.DefaultPrintPen();
			this.Pagination.AddBlock( this._materialsTable );
		}

		//********************************************

		#region Длинное описание задания

		/// <summary>
		/// Создать таблицу для описание задания
		/// </summary>
		/// <param name="task"></param>
		private void CreateTaskTable( IManufacturingTask task )
		{
			// Сводная итоговая таблица
			this._taskSummaryTable = new Table();
			this._taskSummaryTable.Font = ReportingSettings.Default.BigFont;
			if(_settings.ReportCommonPrint && !String.IsNullOrEmpty(task.Description))
			{
				string	description = String.Copy(task.Description);
				// The line width limit depends on the page orientation setting.
				int	maxTextWidth = CyteRel.bCUT.Properties.Settings.Default.PageSettings_Report_Landscape ? 969 : 627;
				System.Drawing.Font textFont = this._taskSummaryTable.Font;
				// A 1x1 bitmap gives a Graphics object that is used only to measure text.
				System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(new System.Drawing.Bitmap(1,1));

				SizeF szf = g.MeasureString( description, textFont );

				// Greedy word wrap: each pass builds one line from the front of the remaining
				// description, adds it as a row, and then cuts that text off.
				do
				{
					string testString = string.Empty;
					string curString  = string.Empty;
					int	beginIndex    = 0;
					while(beginIndex < description.Length)
					{
						// Найти новый пробел
						int spaceIndex = description.IndexOf(' ', beginIndex);
						// If there is no further space, the last word runs to the end of the text.
						if(spaceIndex == -1)
							spaceIndex = description.Length;
						// Получить кандидата для тестовой строки
						curString = testString + " " + description.Substring(beginIndex, spaceIndex - beginIndex);
						// Проверить его на ширину
						szf = g.MeasureString( curString, textFont );
						// Не подошел - этот шаблон выбран
						if(szf.Width > maxTextWidth && testString.Length > 0)
							break;

						// Подошел - сохранить и обновить счетсчик
						testString = curString;
						// beginIndex moves past the space, so after the inner loop it points at
						// the first word that was not used.
						beginIndex = spaceIndex + 1;
					}

					// curString starts with a space when testString is empty, and Trim removes it.
					// Example: with "ab cd ef" and room only for "ab cd", the line is "ab cd",
					// beginIndex is 6, and "ef" is left for the next pass.
					testString = testString.Trim();

					// Создать контрол и добавить в таблицу
					TableRow	row = new TableRow();
					row.AddCell(testString);
					// The line spans the table's three columns.
					row.Cell(0).ColSpan   = 3;
					row.Cell(0).SizeMode  = SizeMode.EntireFill;
					row.Cell(0).FillWeight= 100;
					row.Cell(0).Font		  = textFont;
					row.Font				  = textFont;
					_taskSummaryTable.AddRow(row);

					// обновить описание
					if(beginIndex < description.Length)
						description = description.Substring(beginIndex);
					else
						description = string.Empty;
					// Обновить смещение
					beginIndex = 0;

				} while(description.Length > 0);

				_taskSummaryTable.CellPadding = new System.Drawing.SizeF( 5, 0 );
			}
		}

		#endregion

		//********************************************


		//********************************************

		private void	CreateMaterialsTable()
		{
			//********* Table for materials

			this._materialsTable = new Table();

			// Just simple table
			if (  !this._settings.ReportCommonMaterialTablePrint )
				return; 

			this._materialsTable.Font = this._settings.ReportMaterialTableFont;

			// The header has two levels. This row holds titles that span rows, and the subrow
			// holds the column titles for the paired groups.
			TableRow row = new TableRow( this._settings.ReportMaterialHeaderFont );
			row.AddCell( ReportTitles.Number );

			TableRow subrow = new TableRow( this._settings.ReportMaterialHeaderFont );
			if ( this._settings.ReportCommonMaterialUsed )
			{
				subrow.AddCell( ReportTitles.UsedSheets );
				subrow.AddCell( ReportTitles.Scraps );
			}

			if ( this._settings.ReportCommonMaterialResult )
			{
				subrow.AddCell( ReportTitles.Details );
				subrow.AddCell( ReportTitles.Scraps );
			}
			if ( this._settings.ReportCommonMaterialUsage )
			{
				subrow.AddCell( ReportTitles.DetailsToSheets );
			}

			// Single-column titles span two rows only when the subrow has cells.
			int rowNum = 1;
			if ( subrow.CellCount > 0 )
				rowNum++;
			row.Cell(0).RowSpan = rowNum;

			// AddCell appends, so index is the position of the cell just added. Example: with the
			// name and used flags set, Number is 0, Material is 1 and Used is 2.
			uint index = 1;
			if ( this._settings.ReportCommonMaterialName )
			{
				row.AddCell( ReportTitles.Material, StringRect.TextAlignmentType.Center );
				row.Cell(index).RowSpan = rowNum;
				index++;
			}
			if ( this._settings.ReportCommonMaterialSize )
			{
				row.AddCell( ReportTitles.Size, StringRect.TextAlignmentType.Center );
				row.Cell(index).RowSpan = rowNum;
				index++;
			}
			if ( this._settings.ReportCommonMaterialCuts )
			{
				row.AddCell( ReportTitles.CommonCuts, StringRect.TextAlignmentType.Center );
				row.Cell(index).RowSpan = rowNum;
				index++;
			}
			if ( this._settings.ReportCommonMaterialUsed )
			{
				row.AddCell( ReportTitles.Used, StringRect.TextAlignmentType.Center );
				// Used and Result each span their two subrow cells, the sheets or details column
				// followed by the scraps column.
				row.Cell(index).ColSpan = 2;
				index++;
			}
			if ( this._settings.ReportCommonMaterialResult )
			{
				row.AddCell( ReportTitles.Result, StringRect.TextAlignmentType.Center );
				row.Cell(index).ColSpan = 2;
				index++;
			}
			if ( this._settings.ReportCommonMaterialUsage )
			{
				row.AddCell( ReportTitles.KOMU, StringRect.TextAlignmentType.Center );
			}
			this._materialsTable.AddRow( row );
			// The subrow is added even when it is empty, so the header always takes two table
			// rows.
			this._materialsTable.AddRow( subrow );

			this._materialsTable._headerRow = rowNum;

			// Число строк заголовка
			uint	cols = 1;
			// row always has at least the Number cell, so cols is 2, or 3 when the subrow has
			// cells.
			if( row.CellCount > 0 )
				cols++;

			if( subrow.CellCount > 0 )
				cols++;

			this._materialsTable.RowsAsHeader = cols;
			this._materialsTable.CellPadding = new SizeF( 5, 0 );
			//*********
		}

		//********************************************

		/// <summary>
		/// Собрать данные по детальным листам из операции листопилы
		/// </summary>
		/// <param name="operation">Операция листопилы</param>
		/// <returns>Список с данными</returns>
		public static List<BilletInfo>	CollectBillets( ISawing operation )
		{
			List<BilletInfo>	infos = new List<BilletInfo>();

			// The code reads every statistic from the first ticket of a group and multiplies it by
			// the group size, so each group counts as that many identical sheets. Each group needs
			// at least one ticket.
			List<List<CuttingTicket>> groups = operation.TicketGroups();
			for ( int i = 0; i < groups.Count; i++ )
			{
				bool	found = false;
				List<CuttingTicket>	tickets = groups[i];
				var	ticket = tickets[0];
				uint	ticketsCount = (uint)tickets.Count;
				BilletInfo	bi = null;
				// A linear search by billet ID merges groups that use the same billet into one
				// entry. Entries keep the order in which each billet first appears.
				for ( int j = 0; j < infos.Count; j++ )
				{
					bi = infos[j];
					if ( bi.billet.ID == ticket.Billet.ID )
					{
						found = true;
						break;
					}
				}
				if ( !found )
				{
					bi = new BilletInfo();
					bi.billet = ticket.Billet;
				}

				bi.sheets		+= tickets.Count;

                bi.cutLines		+= (ticket.CutsCount + ticket.WaneCuts) * ticketsCount;
                bi.cutLinesLen += (ticket.CutsLength + ticket.WaneCutLength) * ticketsCount;

				bi.area			+= ticket.BilletArea * ticketsCount;
				bi.details		+= ticket.DetailsCount * ticketsCount;
				bi.detailsArea	+= ticket.DetailsArea * ticketsCount;
				bi.scrapsCount	+= ticket.ScrapsCount * ticketsCount;
				bi.scrapsArea	+= ticket.ScrapsArea * ticketsCount;
				// Usage is added once per sheet, because it is later divided by the sheet count
				// to give the average.
				bi.usage		+= (double)((ticket.DetailsArea + ticket.RealScrapsArea) / ticket.BilletArea) * ticketsCount;
				bi.detailsUsage	+= ticket.DetailsEffectiveUsage * ticketsCount;
				if ( !found )
				{
					infos.Add( bi );
				}
			}

			// usage and detailsUsage hold weighted sums until here, where they become averages per
			// sheet.
			for ( int j = 0; j < infos.Count; j++ )
			{
				BilletInfo	bi = infos[j];
				bi.usage /= bi.sheets;
				bi.detailsUsage /= bi.sheets;
			}
			return infos;
		}

		//********************************************
		
		/// <summary>
		/// Добавить данные о числе листов в таблицу
		/// </summary>
		/// <param name="operation">Операция, куда вошел лист для добавления</param>
		public void AddMaterial( ISawing operation )
		{
			// One table row is added per distinct billet in this operation.
			var billets = CollectBillets( operation );
			for ( int i = 0; i < billets.Count; i++ )
			{
				var	bi =  billets[i];
				ISheetBillet	billet = bi.billet;
				Table	table = this._materialsTable;
				TableRow	row = new TableRow();

				// Число строк в таблице
				uint rowNumber = this._materialsTable.RowsCount - 1;
				// With a two-level header, RowsAsHeader is 3 and RowsCount starts at 2, so the
				// first data row is numbered 1.
				if ( this._materialsTable.RowsAsHeader < 3 )
				{
					rowNumber++;
				}
                // Cells below follow the same flags and order as the header built in
                // CreateMaterialsTable, so the columns line up.
                row.AddCell(string.Format("{0}", rowNumber), StringRect.TextAlignmentType.Right);

                string border = "/";
				SquareDimension	dim = billet.Dimension;

				if ( this._settings.ReportCommonMaterialName )
				{
					string name = billet.Material.Name;
					if ( this._settings.ReportCommonMaterialShortName )
					{
						name = ShortName.ShortNameString( name );
					}
					row.AddCell( name );
				}
				if ( this._settings.ReportCommonMaterialSize )
				{
					row.AddCell( dim.ToString( MeasureSystem.Millimeter, "C" ) );
				}
				if ( this._settings.ReportCommonMaterialCuts )
				{
					row.AddCell( bi.cutLines + border + bi.cutLinesLen );
				}

				uint	usedFull = (uint)bi.sheets;
				MeasuredValue	usedArea = bi.area;

				if ( this._settings.ReportCommonMaterialUsed )
				{
					// Scrap billets put their count and area in the second, scraps column under
					// Used, and regular sheets use the first.
					if (billet.IsScrap == true)
					{
						row.AddCell( string.Empty );
						row.AddCell( String.Format( "{0}{1}{2}", usedFull, border, usedArea ) );
					}
					else
					{
						row.AddCell( String.Format( "{0}{1}{2}", usedFull, border, usedArea ) );
						row.AddCell( string.Empty );
					}
				}

				uint	detailsCount = bi.details;
				MeasuredValue	detailsArea = bi.detailsArea;

				uint	scrapsCount = bi.scrapsCount;
				MeasuredValue	scrapsArea = bi.scrapsArea;

				if ( this._settings.ReportCommonMaterialResult )
				{
					row.AddCell( String.Format( "{0}{1}{2}", detailsCount, border, detailsArea ) );
					row.AddCell( String.Format( "{0}{1}{2}", scrapsCount, border, scrapsArea ) );
				}

                // The usage figures come from the operation as a whole, so every billet row of one
                // operation shows the same values rather than the averages in BilletInfo.
                ISawingInfoDoc	analysis = operation.InfoDocument;

                double overallKomu = analysis.TotalEffectiveUsage;
                double detailsKomu = analysis.DetailsEffectiveUsage;

				if ( this._settings.ReportCommonMaterialUsage )
					row.AddCell( string.Format("{0}/{1}",
                        Typography.FormatValue(detailsKomu * 100, 2, true),
                        Typography.FormatValue(overallKomu * 100, 2, true)) );

				// Applies the table font to every cell added above, whichever columns are enabled.
				for ( uint j = 0; j < row.CellCount; j++ )
				{
					row.Cell( j ).Font = this._settings.ReportMaterialTableFont;
				}
				table.AddRow( row );
			}
		}

		//********************************************
		
		protected override void RecalcLayout( DrawingContext context )
		{

			// Recalc summary table
			if(_settings.ReportCommonPrint)
			{
				// The table takes the full view width before its layout is recalculated, so the
				// text can wrap within it.
				this	._taskSummaryTable.Width = (float)context._viewRect.Width;
				this	._taskSummaryTable.RecalcLayout( context._graphics, false, true );
				((PageBlock)this._taskSummaryTable).TopMargin = new SizeF( 0, 10 );
				this.	MergeSize((IPageBlock) this._taskSummaryTable );
			}


			// Recalc materials
			this._materialsTable.Width = (float)context._viewRect.Width;
			// The materials table is laid out whether or not it was added, because RecalcLayout
			// does not check the table-print flag.
			this._materialsTable.RecalcLayout( context._graphics, true, false );
			((PageBlock)this._materialsTable).TopMargin = new SizeF( 0, 15 );
			this.MergeSize((IPageBlock) this._materialsTable );
			// Recalc total
			this._totalMaterials.RecalcSize( context._graphics );
			// Each block gets its top spacing before MergeSize adds it to the document size.
			this._totalMaterials.TopMargin = new SizeF( 0, 15 );
			this.MergeSize((IPageBlock) this._totalMaterials );
		}


		//********************************************

		/// <summary>
		/// Информация по детальным листам для отчета
		/// </summary>
		public class	BilletInfo
		{
			/// <summary>
			/// Billet that this entry sums up; CollectBillets uses its ID to merge groups.
			/// </summary>
			public ISheetBillet	billet;

			/// <summary>
			/// The number of sheets cut from this billet; CollectBillets divides the usage sums by
			/// it.
			/// </summary>
			public int	sheets;
			/// <summary>
			/// Measured totals start at zero in the default unit for their kind, so CollectBillets
			/// can add to them at once.
			/// </summary>
			public MeasuredValue	cutLinesLen = MeasureSystem.Length.CreateDefault( 0.0 );
			public uint	cutLines;
			public MeasuredValue	area = MeasureSystem.Square.CreateDefault( 0.0 );

			public uint	details;
			public MeasuredValue	detailsArea = MeasureSystem.Square.CreateDefault( 0.0 );

			public uint	scrapsCount;
			public MeasuredValue	scrapsArea = MeasureSystem.Square.CreateDefault( 0.0 );

			/// <summary>
			/// Both usage fields first hold sums weighted by ticket count and are turned into
			/// averages per sheet at the end of CollectBillets.
			/// </summary>
			public double		usage;
			public double		detailsUsage;
		}
		//********************************************

	}
}
