/*
 * Moves one cutting detail between a grid row and a schedule detail set. Each value is kept in a
 * public field and copied into an object array indexed by grid column. The static constructor maps
 * each bound column to its field once; SynchronizeFields copies fields into the array when toGrid
 * is true and parses the array back into fields otherwise. ReadRow and ReadSchedule clear first,
 * fill one side, then synchronize. WriteSchedule uses the fields as they stand, so they must be
 * filled, for example by ReadRow, before it is called.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using CyteRel.WinApp;
using CyteRel.Works.Core;
using CyteRel.Works.Manufacturing;
using CyteRel.bCUT.Properties;


namespace CyteRel.bCUT
{
    internal class CuttingDetailBuilder
    {
        /// <summary>
        /// Grid columns 3, 10, 11 and 17 have no field here, though the value array still has slots
        /// for them.
        /// </summary>
        [Bind(0, typeof(CountValidator))]
        public ushort _detailNumber;

        [Bind(1)]
        public bool _included;

        [Bind(2, typeof(DetailSideValidator))]
        public double _length;
        
        [Bind(4, typeof(DetailSideValidator))]
        public double _width;

        [Bind(5, typeof(CountValidator))]
        public uint _quantity;

        [Bind(6, typeof(CountValidator))]
        public uint _processed;

        [Bind(8, typeof(AllowanceValidator))]
		public double _lengthAllowance;
		
		[Bind(9, typeof(AllowanceValidator))]
		public double _widthAllowance;
		
        [Bind(7)]
		public bool _canRotate;
	
        [Bind(12, typeof(EdgeValidator))]
		public String _edgeW;
		
        [Bind(13, typeof(EdgeValidator))]
		public String _edgeH;
		
        [Bind(14)]
		public String _name;

        [Bind(15)]
        public String _code;

        [Bind(16)]
        public String _comment;

        /// <summary>
        /// _maps has no column, so SynchronizeFields never copies it; only Clear and
        /// ResolveNullStrings touch it here.
        /// </summary>
        public String _maps;

		private Object[] _values;

        [Obfuscation(Exclude = true)]
        private static Dictionary<Int32, FieldInfo> _bindedFields;

        public CuttingDetailBuilder()
        {
            // Eighteen slots cover columns 0 to 17, and the highest bound column is 16; ReadRow
            // needs rows of at most 18 cells or the array index overflows.
            _values = new Object[18];            
			Clear();
        }

        public void Clear()
        {
            _detailNumber   = 1;
			_included		= false;
            _canRotate      = false;
			_name			= String.Empty;
            _code           = String.Empty ;
			_edgeW			= String.Empty;
			_edgeH			= String.Empty ;
            _maps           = String.Empty ;
            _length         = 0;
			_width			= 0;
			_lengthAllowance= 0;
			_widthAllowance = 0;
			_quantity		= 0;
			_processed      = 0;

			SynchronizeFields(true);
        }

		public void ReadRow(DataGridViewRow row)
		{
			Clear();
            for (int c = 0; c < row.Cells.Count; ++c)
            {
                DataGridViewCell cell = row.Cells[c];
                if (!String.IsNullOrEmpty(cell.ErrorText))
                    _included = false;
                _values[c] = cell.Value; 
            }
            SynchronizeFields(false);
		}
 
        public void ReadSchedule(DetailSet<ISawing, CuttingDetail> detailSet)
        {
            Clear();

            CuttingDetail detail = detailSet.Template;
            _detailNumber = (UInt16)detail.DetailNumber;
            _included = detailSet.State == SetState.Included || detailSet.State == SetState.Partial;
            _canRotate = detail.CanRotate;
            // Stored sizes include the allowance, so the allowance is subtracted before conversion
            // to display units, and WriteSchedule adds it back.
            _length = Settings.ConvertToUIValue(detail.Length - detail.LengthAllowance);
            _width = Settings.ConvertToUIValue(detail.Width - detail.WidthAllowance);

			// The detail's length allowance fills the width-allowance field and its width
			// allowance fills the length-allowance field, while WriteSchedule writes the wa
			// argument into LengthAllowance, so the pairing is crosswise in both directions; an
			// automatic allowance shows as 0.
			if (detail.LengthAllowanceAuto)
				_widthAllowance = 0.0;
			else
				_widthAllowance = Settings.ConvertToUIValue(detail.LengthAllowance);
			
			if (detail.WidthAllowanceAuto)
				_lengthAllowance = 0.0;
			else
				_lengthAllowance = Settings.ConvertToUIValue(detail.WidthAllowance);
			
            _quantity = detailSet.UnprocessedCount;
            _processed = detailSet.ProcessedCount;

            _name = ((NamedUniqueObject)detail).Name;
            _code = detail.Code;
            _comment = detail.Comment;

            _edgeW = detail.EdgeLen;
            _edgeH = detail.EdgeHig;

            detailSet.Template.ImportedTask = detail.ImportedTask;

            SynchronizeFields(true);
        }

		public void WriteSchedule(DetailSet<ISawing, CuttingDetail> detailSet, AllowanceValidator la, AllowanceValidator wa)
        {
            CuttingDetail detail = detailSet.Template;            
            // Once any piece of the set has been processed, number, rotation, sizes, allowances
            // and names stay as they are; only edges, quantity and state are written.
            if (detailSet.ProcessedCount == 0)
            {
                detail.DetailNumber = _detailNumber;
                detail.CanRotate = _canRotate;

                // Example: if Settings.UILengthValue(_length) gives 500 and wa.Length is 2, Length
                // becomes 502 and LengthAllowance 2, which ReadSchedule turns back into 500 before
                // conversion.
                detail.Length = Settings.UILengthValue(_length) + wa.Length;
                detail.Width = Settings.UILengthValue(_width) + la.Length;

                detail.LengthAllowance = wa.Length;
                detail.WidthAllowance = la.Length;
                detail.LengthAllowanceAuto = wa.IsAuto;
                detail.WidthAllowanceAuto = la.IsAuto;

                ResolveNullStrings();
                ((NamedUniqueObject)detail).SetName(_name);
                detail.Code = _code;
                detail.Comment = _comment;
            }
            detail.EdgeLen = _edgeW;
            detail.EdgeHig = _edgeH;

            detailSet.UnprocessedCount = _quantity;            
            // A zero quantity overrides the checkbox: with 3 processed pieces the set becomes
            // Partial, which ReadSchedule shows as included, and with none it becomes Excluded.
            if (detailSet.UnprocessedCount == 0)
                detailSet.State = detailSet.ProcessedCount > 0 ? SetState.Partial : SetState.Excluded;
            else
                detailSet.State = _included ? SetState.Included : SetState.Excluded;            
        }

        /// <summary>
        /// Turns a row into a fresh detail with the given number, zero processed pieces and the
        /// included flag set, then refreshes the array for the grid.
        /// </summary>
        public void MarkAsNew(ushort number)
        {
            _detailNumber = number;
            _processed = 0;
            _included = true;

            SynchronizeFields(true);
        }

        public void SynchronizeFields(bool toGrid)
        {
            foreach (FieldInfo fInfo in _bindedFields.Values)
            {
                foreach (Attribute attr in Attribute.GetCustomAttributes(fInfo))
                {
                    if (attr.GetType() == typeof(BindAttribute))
                    {
                        BindAttribute bNode = (BindAttribute)attr;
                        if (toGrid)
                            _values[bNode.GridColumn] = fInfo.GetValue(this);
                        else
                        {
                            Object newValue = _values[bNode.GridColumn];
                            // An empty cell becomes the type's zero text: "False" for booleans, an
                            // empty string for strings and "0" for numbers, so an empty quantity
                            // cell yields 0.
                            if (newValue == null)
                            {
                                if (fInfo.FieldType == typeof(Boolean)) newValue = Boolean.FalseString;
                                else if (fInfo.FieldType == typeof(String)) newValue = String.Empty;
                                else newValue = "0";
                            }
                            try
                            {
                                // Doubles are parsed from their text form by Parser.ParseDouble;
                                // other types go through Convert.ChangeType, which uses the
                                // current culture.
                                if (fInfo.FieldType == typeof(Double))
                                {
                                    newValue = Parser.ParseDouble(newValue.ToString());
                                }
                                else
                                {
                                    newValue = Convert.ChangeType(newValue, fInfo.FieldType);
                                }

                                fInfo.SetValue(this, newValue);
                            }
                            catch (FormatException fEx)
                            {
                                if (fInfo.FieldType == typeof(Double))
                                {
                                    Report.Error(Strings.DoubleFormatError);
                                }
                                else
                                {
                                    Report.Exception(fEx);
                                }
                            }
                        }
                    }
                }
            }
        }

        private void ResolveNullStrings()
        {
            if (_name == null)
                _name = String.Empty;

            if (_code == null)
                _code = String.Empty;
            
            if (_maps == null)
                _maps = String.Empty;
        }

        public Object[] Values
        {
            get { return _values; }
        }

        static CuttingDetailBuilder()
        {
            _bindedFields = new Dictionary<Int32, FieldInfo>();
            // GetFields returns public fields only, so the private array and dictionary are never
            // bound; a column used twice makes Dictionary.Add throw and the type fails to
            // initialize.
            FieldInfo[] fInfos = typeof(CuttingDetailBuilder).GetFields();
            for (int i = 0; i < fInfos.Length; i++)
            {
                foreach (Attribute attr in Attribute.GetCustomAttributes(fInfos[i]))
                {
                    if (attr.GetType() == typeof(BindAttribute))
                    {
                        BindAttribute bNode = (BindAttribute)attr;
                        _bindedFields.Add(bNode.GridColumn, fInfos[i]);
                    }
                }
            }
        }

        public static FieldInfo GetColumnField(int column)
        {
            // Throws KeyNotFoundException for a column without a bound field, such as 3 or 10.
            return _bindedFields[column];
        }
    }
}
