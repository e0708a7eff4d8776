/*
 * A user control that lists double values as text in a one-column DataGridView. Add and LoadData
 * append values, and grid_RowsAdded numbers each new row from one in its header; GetData parses
 * the cells back through an ArithmeticParser. setGridData and getGridData exchange the grid as a
 * flat row-major string array whose first row holds the top-left sign and the column headers.
 * NumberSign mirrors the top-left header cell, which the constructor sets to "#".
 */
using drarebex.ui;
using CyteRel.WinApp.Controls.Validators;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace CyteRel.WinApp.Controls.Grid
{
	[ToolboxItem(true)]
	public partial class DataGridSingleValueDouble : UserControl
	{
		private ValChangedEventHandler valEvent;
		private String m_nomberSign;
		private NumericValidator<double> m_validator;
		private ArithmeticParser ap;
		private ValueSimpleArrayBindingDouble m_dataArray;
		
		public DataGridSingleValueDouble()
		{			
			InitializeComponent();
			this.grid.TopLeftHeaderCell.Value = "#";
			this.ap = new ArithmeticParser();
			m_dataArray = new ValueSimpleArrayBindingDouble();
			m_validator = null;
		}

		#region properties
		[Browsable(true)]
		public virtual event ValChangedEventHandler ValChanged
		{
			add
			{
				this.valEvent += value;
			}
			remove
			{
				valEvent -= value;
			}
		}

		/// <summary>
		/// Raises ValChanged to every handler added through the event accessors; with none attached
		/// the call does nothing.
		/// </summary>
		protected internal virtual void onValChanged(ValChangedEvent event_renamed)
		{
			if (valEvent != null)
				valEvent(this, event_renamed);
		}
		
		[Browsable(true)]
		public String NumberSign
		{
			get
			{
				// Reads back from the header cell rather than the field, so a value written to the
				// cell directly is what the getter returns; the cell must hold a non-null value.
				this.m_nomberSign = this.grid.TopLeftHeaderCell.Value.ToString();
				return this.m_nomberSign;
			}

			set
			{
				this.m_nomberSign = value;
				this.grid.TopLeftHeaderCell.Value = this.m_nomberSign;
			}
		}

		public int RowsViewCount
		{
			get
			{
				return grid.RowCount;
			}
			set 
			{ 
				// Setting RowCount makes the grid add or remove rows at the end, and added rows
				// get header numbers from grid_RowsAdded.
				grid.RowCount = value; 
			}
		}

		public int RowsDataCount
		{
			get
			{
				return grid.Rows.Count;
			}
		}

		internal NumericValidator<double> Validator
		{
			get { return m_validator; }
			set { m_validator = value; }
		}
		#endregion
		
		#region methods
		[Browsable(false)]
		double[] maxValue = { 100 };
		double[] minValue = new double[] { 0 };
		private int prec = 3;
		private double precValue = 1;
		
		public virtual void setGridSize(int rows, int cols, double[] max, double[] min)
		{
			maxValue = new double[cols - 1];
			minValue = new double[cols - 1];
		}

		/// <summary>
		/// Expects colCount entries per row: data[0] is the top-left sign, data[1] to
		/// data[colCount-1] are column headers, and row j starts at j*colCount. Null data, or data
		/// shorter than rows × columns, leaves the grid unchanged. With 3 rows and 1 column, data
		/// needs 3 entries, and data[1] and data[2] go to rows 1 and 2.
		/// </summary>
		public virtual void setGridData(string[] data)
		{
			if (data == null || data.Length < this.grid.Rows.Count * this.grid.ColumnCount)
				return;
			this.grid.Focus();
			int i,
					 rowCount = grid.Rows.Count,
					 colCount = grid.ColumnCount;
			//First Row
			this.NumberSign = (String)data[0];
			for (i = 1; i < colCount; i++)
			{
				this.grid.Columns[i - 1].HeaderText = (String)data[i];
				this.grid.Columns[i - 1].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
			}
			//Value rows
			for (int j = 1; j < rowCount; j++)
			{
				// Rows start at 1 because the first colCount entries form the header row, so grid
				// row 0 is not filled from data.
				this.grid.Rows[j].Cells[0].Value = (String)data[j * colCount];//first cell
				this.grid.Rows[j].Cells[0].Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
				for (i = 1; i < colCount; i++)
				{
					this.grid.Rows[j].Cells[i - 1].Value = (String)data[j * colCount + i];//new column Object
					this.grid.Rows[j].Cells[i - 1].Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
				}
			}
		}

		/// <summary>
		/// Builds the array in the same layout that setGridData reads, sized rows × columns; slot 0
		/// comes from NumberSign, and grid row 0 contributes no values. Every cell read must hold a
		/// non-null value.
		/// </summary>
		public virtual string[] getGridData()
		{
			int i,
					rowCount = grid.Rows.Count,
					colCount = grid.ColumnCount;
			string[] data = new string[rowCount * colCount];
			//First Row
			data[0] = this.NumberSign;
			for (i = 1; i < colCount; i++)
			{
				data[i] = grid.Columns[i - 1].HeaderText;
			}
			//Value rows
			for (int j = 1; j < rowCount; j++)
			{
				data[j * colCount] = grid.Rows[j].Cells[0].Value.ToString();//first cell
				for (i = 1; i < colCount; i++)
				{
					data[j * colCount + i] = grid.Rows[j].Cells[i - 1].Value.ToString();//new column Object
				}
			}
			return (string[])data;
		}
		
		/// <summary>
		/// Keeps precValue equal to 10 to the power prec: prec 3 gives 1000, and prec 0 or less
		/// leaves 1.
		/// </summary>
		public virtual void setPrecision(int prec)
		{
			this.prec = prec;
			precValue = 1;
			for (int i = 0; i < prec; i++)
			{
				precValue = precValue * 10;
			}
		}
		#endregion

		public int Add(double value)
		{
			// Rows.Add raises RowsAdded before the value is written, so the new row is already
			// numbered; the value is stored as the text produced by ToString.
			int index = this.grid.Rows.Add();
			this.grid.Rows[index].Cells["Value"].Value = value.ToString();			
			return index;
		}

		public bool LoadData(double[] data)
		{
			bool result = false;
			// Values are appended after any existing rows; the grid is not cleared first.
			for (int i = 0; i < data.Length; i++)
			{
				this.Add(data[i]);
			}
			return result;		
		}

		/// <summary>
		/// Returns null when the grid has no rows. Otherwise each cell's text must be a string; it
		/// is parsed, and NaN results are left out, so the array can be shorter than the row count.
		/// Cells that parse to 1, NaN and 2 give {1, 2}.
		/// </summary>
		public double[] GetData()
		{
			double[] result = null;
			if (this.grid.Rows.Count > 0)
			{
				List<double> _result = new List<double>(this.grid.Rows.Count);
				result = new double[this.grid.Rows.Count];
				double value;
				for(int i =0; i < result.Length; i++)
				{
					value = this.ap.Parse((String)this.grid.Rows[i].Cells["Value"].Value);
					if(!Double.IsNaN(value))
						_result.Add(value);
				}
				result = _result.ToArray();
			}
			return result;
		}
		private void grid_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
		{
			DataGridView dg = sender as DataGridView;
			// Numbers rows one-based from their index, so two rows added at index 4 show 5 and 6.
			for (int i = 0, index = e.RowIndex; i < e.RowCount; i++, index++)
			{
				dg.Rows[index].HeaderCell.Value = (index + 1).ToString();
			}
		}
			
		private void grid_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
		{
			int columnIndex = e.ColumnIndex;			
			DataGridViewCell cell = this.grid.Rows[0].Cells["Value"];
			int ret = cell.ColumnIndex;
		}
	}

	internal class SingleDoubleBindingList : BindingList<double>
	{
	}

	/// <summary>
	/// A binding list of ValueSimpleType&lt;double&gt; wrappers, which give each double a Value
	/// property that binding can address by name.
	/// </summary>
	[Serializable]
	public class ValueSimpleArrayBindingDouble : BindingList<ValueSimpleType<double>>
	{
		public ValueSimpleArrayBindingDouble(ValueSimpleType<double>[] objArray)
		{
			this.AddRange(objArray);
		}
		
		public ValueSimpleArrayBindingDouble()
			: base()
		{}

		public void Add(double obj)
		{
			 base.Add(new ValueSimpleType<double>(obj));			 
		}

		/// <summary>
		/// Null or empty arrays are ignored; otherwise each item goes through base.Add and so
		/// raises ListChanged.
		/// </summary>
		public void AddRange(ValueSimpleType<double>[] objArray)
		{
			if (objArray != null && objArray.Length > 0)
			{
				for (uint i = 0; i < objArray.Length; i++)
				{
					base.Add(objArray[i]);
				}
			}
		}

		/// <summary>
		/// Adds through Items, the inner list, which bypasses BindingList's insert handling, so no
		/// ListChanged event is raised for these items.
		/// </summary>
		public void AddRange(double[] objArray)
		{
			if (objArray != null && objArray.Length > 0)
			{
				for (uint i = 0; i < objArray.Length; i++)
				{
					this.Items.Add(new ValueSimpleType<double>(objArray[i]));
				}
			}
		}
		
		/// <summary>
		/// Returns null, not an empty array, when the list is empty.
		/// </summary>
		public double[] getValueArray()
		{
			double[] result = null;
			if (this.Count > 0)
			{
				result = new double[this.Count];
				for (int i = 0; i < this.Count; i++)
				{
					result[i] = this[i].Value;
				}
			}
			return result;
		}

		/// <summary>
		/// Returns false and adds nothing for null or empty input; otherwise it appends one wrapper
		/// per value after the existing items and returns true.
		/// </summary>
		public bool loadValueArray(double[] data)
		{
			bool result = (data != null
										&& data.Length > 0);
			if (result)
			{
				ValueSimpleType<double> obj;
				for (int i = 0; i < data.Length; i++)
				{
					obj = new ValueSimpleType<double>(data[i]);
					this.Add(obj);
				}
			}
			return result;
		}
	}

	class ValueSimpleDouble
	{
	}

	/// <summary>
	/// A mutable holder for one value; the parameterless constructor leaves Value at default(T).
	/// </summary>
	public class ValueSimpleType<T>
	{
		private T m_value;
		public T Value
		{
			get { return this.m_value; }
			set { this.m_value = value; }		
		}

		public ValueSimpleType()
		{}

		public ValueSimpleType(T value)
		{
			this.m_value = value;
		}
	}
	
	public partial class ValChangedEvent
	{
		public int column;
		public int row;

		public ValChangedEvent(int column, int row)
		{
			this.column = column;
			this.row = row;
		}
	}
}
