using System;
using System.Drawing;
using CyteRel.WinApp.Tables;

using CyteRel.Works.Core;
using CyteRel.bCUT.Printing;
using CyteRel.Works.Manufacturing;
using CyteRel.WinApp.Label;
using CyteRel.bCUT.Controls;
using CyteRel.Works.Core.Measures;
using CyteRel.WinApp;

namespace CyteRel.bCUT.Reporting
{
	/// <summary>   Коллекция макетов этикеток.    </summary>
	public class LabelReportDocument : PrintableDocument
	{

		public System.Collections.Generic.List<LabelDocument>	_labelDocument;
		public PrintLabelForm									_form;

		/// <summary>   Количество страниц  </summary>
		private int _pages;

		//********************************************

		/// <summary>   Пустой конструктор   </summary>
		internal LabelReportDocument()
		{
			_labelDocument = new System.Collections.Generic.List<LabelDocument>();
		}

		//********************************************

		/// <summary>   Добавить макет               </summary>
		/// <param name="doc">Макет этикетки </param>
		public void AddLabelDocument( LabelDocument doc )
		{
			this._labelDocument.Add( doc );
		}

		//********************************************

		private StringRect HeaderString( uint num )
		{
			return new StringRect(string.Empty)
			{
				Font = ReportingSettings.Default.Heading1Font
			};
		}

		//********************************************
       
		protected override PrintableDocument GetChildDocument( uint doc )
		{
			// An index past the end gives null.
			if ( doc < this._labelDocument.Count )
			{
				return this._labelDocument[(int)doc];
			}
			return null;
		}

		//********************************************

		/// <summary>   Представляет информацию об общем числе страниц         </summary>
		/// <value>     Общее число страниц                                    </value>
		public int Pages
		{
			// Passes the new page count on to the print form, but only when a form is attached.
			set
			{
				this._pages = value;
				if ( this._form != null )
					this._form.PageNumbers( this._pages );
			}
		}

		//********************************************

	}

	/// <summary>   Макет этикеток                           </summary>
	public class LabelDocument : PrintableDocument
	{
		public System.Collections.Generic.List<DisplayLabel>	_labels;

		/// <summary>   Конструктор  </summary>
		public LabelDocument() :
			base()
		{
			this._labels = new System.Collections.Generic.List<DisplayLabel>();
		}

		//********************************************

		/// <summary>   Добавить этикетку в макет   </summary>
		public void AddLabel( DisplayLabel label )
		{
			this._labels.Add( label );
			// A label is both kept in the list and paged as its own block.
			this.Pagination.AddBlock( label );
		}

		/// <summary>
		/// рисует этикетки в графику
		/// </summary>
		/// <param name="graphics">графика</param>
		public void Draw( IPrintContext graphics )
		{
			// The cast means Draw accepts only a DrawingContext. The printing flag stays set after
			// the call returns.
			DrawingContext context = (DrawingContext)graphics;
			context.Printing = true;
			for ( int i = 0; i < this._labels.Count; i++ )
			{
				((PageBlock)this._labels[i]).Draw( (IPrintContext)context );
			}
		}

		/// <summary>   Число этикеток  </summary>
		/// <value>     счетчик                             </value>
		public int Counter
		{
			get
			{
				if ( this._labels != null )
				{
					return this._labels.Count;
				}
				return 0;
			}
		}

		//********************************************
		
		protected override void RecalcLayout( DrawingContext context )
		{
			Rectangle	rect = context._viewRect;

			uint pageNumber = 0;
			PointF	p = new PointF( 0, 0 );
			for ( int i = 0; i < this._labels.Count; i++ )
			{
                // Every label is placed at the origin on page 0. pageNumber and p never change in this
                // loop.
                PageBlock newblock = ((PageBlock)_labels[i]).RecalcLayout((IPrintContext)context, rect);
                newblock.TopMargin = new SizeF(0, 0);
                newblock.DocPosition = p;
				newblock.PageNumber = pageNumber;
				MergeSize( _labels[i] );
			}
		}

		//********************************************
	}
}
