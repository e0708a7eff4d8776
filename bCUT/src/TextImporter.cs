/*
 * Imports a delimited text file into an ImportList holding one sheet billet and a list of detail
 * rows. ReadSettings pulls row ranges, column maps, the separator and flags from the
 * ImportTextForm. ReadFile then opens the file, reads the optional material row, reopens the file
 * and reads the detail rows, so both row positions count from the start of the file. Each row is
 * split on the separator and cleaned by ParseSubitems, then mapped by column: ReadMaterial fills
 * the billet, and ReadRowValues builds one object array per detail, indexed by DetailHeaders. Any
 * exception ends the file with an error report and a false result.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Text;
using System.Collections.Generic;
using CyteRel.Works.Manufacturing;
using CyteRel.Works.Core.Measures;
using CyteRel.Works.Core;
using CyteRel.WinApp;

namespace CyteRel.bCUT
{
    #region TextImporter

    internal class TextImporter : Importer
    {
        #region String Constants.

		private readonly int[] _textMap = new int[] { 1, 2, 3, 4, 5, 6, 7, 8, 9 };
		private readonly char[] _innerSeparator = new char[] { ';' };
		/// <summary>
		/// Target DetailHeaders slot for each detail field: field i is read from column
		/// _textDetailMap[i] and stored in slot _importMap[i]. ReadRowValues indexes this array by
		/// position in _textDetailMap, so the detail column string may hold at most nine
		/// characters.
		/// </summary>
		private readonly int[] _importMap = new int[] { (int)DetailHeaders.H_LENGTH,
			(int)DetailHeaders.H_STRINGMARK,
			(int)DetailHeaders.H_AMOUNT,
			(int)DetailHeaders.H_ISEDGE,
			(int)DetailHeaders.H_WIDTH,
			(int)DetailHeaders.H_STRINGGLASS,
			(int)DetailHeaders.H_POSITION,
			(int)DetailHeaders.H_ORIENTATION,
			(int)DetailHeaders.H_TOPEDGE,
		};
		#endregion

		#region Construction and Destruction.

		public TextImporter( ImportMode mode )
			: base( mode, new ImportTextForm( mode ) )
		{ }

		#endregion

		#region Private Data Members.

		/// <summary>
		/// Zero-based line indexes, converted from the one-based rows on the form. Detail rows run
		/// from _lowerDetailRow up to but not including _upperDetailRow.
		/// </summary>
		private uint _materialRow = 0U;
		private uint _lowerDetailRow = 0U;
		private uint _upperDetailRow = 0U;

		private char _firstDetailColumn;
		private char _lastDetailColumn;
		private char _firstMaterialColumn;
		private char _lastMaterialColumn;
		private uint _detailSet;

        private char[] _separator;

		/// <summary>
		/// ReadSettings replaces these maps with the output of ParseColumns. A negative entry means
		/// the field is not imported.
		/// </summary>
		private int[] _textDetailMap = new int[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10 };
		private int[] _textMaterialMap = new int[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10 };

		#endregion

		#region Parse Map

		protected override string DefaultDirectory
		{
			get { return Properties.Settings.Default.TxtDirectory; }
			// Saves the application settings at once, so the chosen directory persists.
			set
			{
				Properties.Settings.Default.TxtDirectory = value;
				Properties.Settings.Default.Save();
			}
		}

		protected override string FileExtensions
		{
			get { return Properties.Strings.TextDialogFilter; }
		}

        public override bool FilenameAsTaskName
        {
            get 
            {
                return Properties.Settings.Default.TextSetFilenameAsTaskName;
            }
        }

        public override bool FilenameAddNumber
        {
            get 
            {
                return Properties.Settings.Default.TextSetFilenameAddNumber;
            }
        }

		protected override void InitForm( Form settingsForm )
		{ }

		protected override void ReadSettings( Form settingsForm )
		{
			ImportTextForm fm = (ImportTextForm)settingsForm;

			_checkSize = fm.CheckSize;
			_replaceDetails = fm.ReplaceDetails;
			
			_sawMachine = fm.SelectedSawMachine;
			_edgeMachine = fm.SelectedEdgeCoveringMachine;
			_getMaterials = fm.ReadMaterial;

			// Material columns are given as letters ('A' is index 0); detail columns below are
			// given as column numbers (see ImportTextForm.DetailColumns).
			_textMaterialMap = ParseColumns( fm.MaterialColumns, out _firstMaterialColumn, out _lastMaterialColumn, false );

			// Example: rows 3 to 10 give lower 2 and upper 10, so the lines with zero-based
			// indexes 2 to 9 (rows 3 to 10) are read.
			_lowerDetailRow = fm.RawFromValue - 1u;

			// With FirstEmpty the range becomes a fixed window of 1000 lines starting at the first
			// detail row.
			if ( fm.FirstEmpty )
				_upperDetailRow = _lowerDetailRow + 1000u;
			else
				_upperDetailRow = fm.RawToValue;

            // Clamping leaves the range empty rather than inverted, so no detail rows are read.
            if (_upperDetailRow < _lowerDetailRow)
            {
                _upperDetailRow = _lowerDetailRow;
            }

			_replaceDetails = fm.ReplaceDetails;
			_textDetailMap = ParseColumns( fm.DetailColumns, out _firstDetailColumn, out _lastDetailColumn, true );
			_getMaterials = fm.ReadMaterial;
			_separator = fm.Separator;
			_detailSet = fm.DetailSets;

			// The material row gets the same one-based to zero-based conversion as the detail
			// rows.
			_materialRow = fm.MaterialRow - 1u;
		}

        protected override bool ReadFileProperties( string fileName )
        {
            return true;
        }

		protected override bool ReadFile( string fileName )
		{
			StreamReader file = null;
            CommonMaterialImport.InitMaterial();
			bool result = true;
			try
			{
				ImportTextForm fm = (ImportTextForm)SettingsForm;
				file = CreateReader( fileName, fm.IsUnicode );

				ImportList list = new ImportList();
                list._billet = CommonMaterialImport.InitMaterial();
				if ( fm.ReadMaterial )
                    ReadMaterial( list, file );

				// The reader is closed and reopened because ReadMaterial has already consumed
				// lines up to the material row, while ReadDetails counts its rows from the first
				// line of the file.
				file.Close();
				file = CreateReader( fileName, fm.IsUnicode );

				list._detailsInfo = ReadDetails( file );

				AddImportList( list );
			}
			catch ( Exception e )
			{
				result = false;
				Report.Error( e.Message );
			}
			finally
			{
				if ( file != null )
					file.Close();
			}
			return result;
		}

		protected override void CancelImport()
		{ }

		#endregion

		#region Private Members

        private string[] ParseMaterialLine( string line )
        {
            return null;
        }

        private string[] ParseDetailLine( string line )
        {
            return null;
        }

        private void ReadMaterial( ImportList list, StreamReader file )
        {
            // Skips the lines before the material row; only that single line is read.
            for ( int i = 0; i < _materialRow; ++i )
                file.ReadLine();

            string line = file.ReadLine();
            // If the file ends before the material row, the list keeps the billet created by
            // InitMaterial.
            if ( line == null )
                return;
            // A line with no separator at all is a format error and aborts the import of the file.
            if ( !line.Contains( new string( _separator ) ) )
                throw new ErrorException( Properties.Strings.MissedValuesSeparator );
			string[] subLines = line.Split( _separator );
            if ( subLines[ 0 ] == null )
                return;

            ParseSubitems( subLines );

            MeasuredValue edge = new MeasuredValue( 0.0, MeasureSystem.Millimeter );
            MeasuredValue bottom = new MeasuredValue( 0.0, MeasureSystem.Millimeter );
            MeasuredValue right = new MeasuredValue( 0.0, MeasureSystem.Millimeter );
            MeasuredValue millingWidth = new MeasuredValue( 0.0, MeasureSystem.Millimeter );
            CustomSheetBillet billet = new CustomSheetBillet();

            // Position i in the material map selects the billet field through its Nom value, and
            // the map entry selects the column. A negative or out-of-range column leaves the value
            // null. A position that matches no Nom case throws, so the material column string
            // cannot be longer than the fields handled here.
            for ( int i = 0; i < _textMaterialMap.Length; ++i )
            {
                int map = _textMaterialMap[ i ];
                object value = null;
                if ( map >= 0 && map < subLines.Length )
                    value = subLines[ map ];
                switch ( i )
                {
                    case ( int )Nom.Grain:
                    // Grain mapped to no column, or to column A (index 0), makes the material
                    // non-isotropic. Otherwise the material is isotropic exactly when the grain
                    // cell is blank.
                    if ( map <= 0 )
                        billet._material._isotropic = false;
                    else
                    {
                        string valueStr = ( value != null ) ? value.ToString().Trim() : string.Empty;
                        billet._material._isotropic = string.IsNullOrEmpty(valueStr);
                    }
                    break;
                    case ( int )Nom.Name:
                        {
                            string valueStr = ( value != null ) ? value.ToString().Trim() : string.Empty;
                            if ( !string.IsNullOrEmpty( valueStr ) )
                                billet._material._name = valueStr;
                        }
                        break;
                    case ( int )Nom.Length:
                        billet._length = CommonMaterialImport.GetUILengthValue( value );
                        break;
                    case ( int )Nom.Width:
                        billet._width = CommonMaterialImport.GetUILengthValue( value );
                        break;
                    case ( int )Nom.Thickness:
                        billet._material._thickness = CommonMaterialImport.GetUILengthValue( value );
                        break;
                    case ( int )Nom.ScrapLength:
                        billet._material._scrapLength = CommonMaterialImport.GetUILengthValue( value );
                        break;
                    case ( int )Nom.ScrapWidth:
                        billet._material._scrapWidth = CommonMaterialImport.GetUILengthValue( value );
                        break;
                    case ( int )Nom.EastOrTop:
                        millingWidth = CommonMaterialImport.GetUILengthValue( value );
                        break;
                    case ( int )Nom.NorthOrLeft:
                        bottom = CommonMaterialImport.GetUILengthValue( value );
                        break;
                    case ( int )Nom.WestOrRight:
                        right = CommonMaterialImport.GetUILengthValue( value );
                        break;
                    case ( int )Nom.SouthOrBottom:
                        edge = CommonMaterialImport.GetUILengthValue( value );
                        break;
                    default:
                        throw new ArithmeticException( "Invalid argument in ReadMaterial." );
                }
            }
            // The four edge values are passed to SheetWane in the order bottom, right, milling
            // width, edge.
            billet.Wane = new SheetWane( bottom, right, millingWidth, edge );
            list._billet = billet;
        }

		private List< object[] > ReadDetails( StreamReader file )
		{
			// Skip rows before the list.
			int row = 0;
			for ( ; row < _lowerDetailRow; ++row )
				file.ReadLine();

			List< object[] > temp = new List< object[] >();
			for ( ; row < _upperDetailRow; ++row )
			{
				string line = file.ReadLine();
                // Blank lines are skipped, and so is end of file, because ReadLine then returns
                // null. The loop still runs up to _upperDetailRow, which lets the 1000-line
                // FirstEmpty window reach past the end of the file without error.
                if ( string.IsNullOrEmpty( line ) )
                    continue;

                // Unlike a blank line, a non-blank line without the separator throws and aborts
                // the whole file.
                if ( !line.Contains( new string( _separator ) ) )
					throw new ErrorException( Properties.Strings.MissedValuesSeparator );
				string[] subLines = line.Split( _separator );
				if ( subLines.Length == 0 || subLines[0] == null )
					continue;

				ParseSubitems( subLines );

				temp.Add( ReadRowValues( subLines ) );
			}

			return temp;
		}

		private StreamReader CreateReader( string fileName, bool unicode )
		{
			// Unicode files rely on byte order mark detection. Other files are read with Windows
			// code page 1252 (Western European) when the program language is en-US, and 1251
			// (Cyrillic) for any other language.
			if ( unicode )
				return new StreamReader( fileName, true );
            Encoding encoding = Encoding.GetEncoding( Properties.Settings.Default.ProgramLanguage == "en-US" ? 1252 : 1251 );
			return new StreamReader( fileName, encoding );
		}

		private double GetCellAsNumber( string subLine )
		{
			// An empty cell counts as zero; any other text is left to Parser.ParseDouble.
			if ( string.IsNullOrEmpty( subLine ) )
				return 0.0;

			return Parser.ParseDouble( subLine );
		}

		private object[] ReadRowValues( string[] subLines )
		{
			// Every detail starts with no machine number and rotatable set to true; slots not
			// filled below stay null.
			object[] values = new object[ (int)DetailHeaders.DH_AMOUNT ];

			values[ (int)DetailHeaders.H_MACHNO ] = null;
			values[ (int)DetailHeaders.H_ROTATABLE ] = true;

			for ( int i = 0; i < _textDetailMap.Length; ++i )
			{
				int map = _textDetailMap[ i ];
				int headMap = _importMap[ i ];

				// A field with no column, or with a column beyond the end of the row, gives false
				// for the edge flag and null for anything else.
				if ( map < 0 || subLines.Length <= map || subLines[ map ] == null )
				{
					if ( headMap == ( int )DetailHeaders.H_ISEDGE )
						values[ headMap ] = false;
					else
						values[ headMap ] = null;
					continue;
				}

				if ( headMap > 12 )
					++headMap;
				switch ( headMap )
				{
					case ( int )DetailHeaders.H_LENGTH:
					case ( int )DetailHeaders.H_STRINGMARK:
						values[ headMap ] = subLines[ map ];
						break;
					
					case ( int )DetailHeaders.H_AMOUNT:
						// The amount is scaled by the number of detail sets; for example, a cell
						// of 5 with 3 sets gives 15.0.
						values[ headMap ] = GetCellAsNumber( subLines[ map ].ToString().Trim() ) * _detailSet;
						break;

					case (int)DetailHeaders.H_WIDTH:
					case (int)DetailHeaders.H_STRINGGLASS:
						values[ headMap ] = subLines[ map ];
						break;

					case (int)DetailHeaders.H_ISEDGE:
						{
							string temp = subLines[ map ] != null ? subLines[ map ].ToString().Trim() : string.Empty;
							// Any non-blank text in the cell marks the detail as edged, and a
							// blank cell gives false.
							values[ headMap ] = !string.IsNullOrEmpty( temp );
						}
						break;

					case (int)DetailHeaders.H_POSITION:
						{
							// One cell carries two codes: its first two characters go to the
							// H_POSITION slot and the next two to the H_ORIENTATION slot. For
							// example, 1203 gives 12 and 03, and 12 gives 12 and an empty string.
							// An empty cell moves on to the next field and leaves both slots as
							// they are.
							string nums = subLines[ map ].ToString();
							if ( string.IsNullOrEmpty( nums ) )
								continue;
							string coveringStr = string.Empty;
							if ( nums.Length > 0 )
								coveringStr += nums[ 0 ].ToString();
							if ( nums.Length > 1 )
								coveringStr += nums[ 1 ].ToString();
							string millingStr = string.Empty;
							if ( nums.Length > 2 )
								millingStr += nums[ 2 ].ToString();
							if ( nums.Length > 3 )
								millingStr += nums[ 3 ].ToString();
							values[ (int)DetailHeaders.H_POSITION ] = coveringStr;
                            values[(int)DetailHeaders.H_ORIENTATION] = millingStr;
						}
						break;
					
					case (int)DetailHeaders.H_TOPEDGE:
					case (int)DetailHeaders.H_RIGHTEDGE:
					case (int)DetailHeaders.H_BOTTOMEDGE:
						{
                            // Edge cells are stored as trimmed text without parsing.
                            values[headMap] = subLines[map].ToString().Trim();
						}
						break;

					default:
						break;
				}
			}

			return values;
		}

		private int[] ParseColumns( string columnsString, out char first, out char last, bool numbers )
		{
			first = char.MaxValue;
			last = char.MinValue;

			// There is one map entry per character of the settings string, so an empty string
			// gives an empty map and no fields are read. If no character qualifies, first stays
			// char.MaxValue and last stays char.MinValue.
			int[] values = new int[ columnsString.Length ];

            for ( int i = 0; i < columnsString.Length; ++i )
            {
                char column = columnsString[ i ];

				if ( numbers )
                {
					// Column n comes as the char n places past '0' ('1' gives index 0, '?' for
					// column 15 gives 14). '0', a space and any char below '0' give -1, meaning
					// the field is not imported.
					if ( column > '0' )
                    {
                        if ( first > column )
                            first = column;
                        if ( last < column )
                            last = column;
						values[ i ] = column - '0' - 1;
                    }
					else
						values[ i ] = -1;
                }
                else
                {
					// Letters map 'A' to 0, 'C' to 2 and so on, while a space, anything below it
					// and anything above 'Z' give -1. Other characters below 'A' give negative
					// indexes, which both readers treat as an absent column.
					if ( column > ' ' && column <= 'Z' )
					{
                        if ( first > column )
                            first = column;
                        if ( last < column )
                            last = column;
						values[ i ] = column - 'A';
                    }
					else
						values[ i ] = -1;
                }
			}
			return values;
		}

		private void ParseSubitems( string[] subLines )
		{
			// Every double quote is removed wherever it stands, not only at the ends, and the
			// field is then trimmed in place; for example, ' "Oak ""A"" " ' becomes Oak A. Quotes
			// do not protect separators, because the line has already been split.
			char[] quote = new char[] { '"' };
			for ( int i = 0; i < subLines.Length; ++i )
			{
				string line = subLines[i];

				int quotePos = -1;
				do
				{
					quotePos = line.IndexOfAny( quote );
					if ( quotePos >= 0 && quotePos < line.Length )
						line = line.Remove( quotePos, 1 );
				}
				while ( quotePos >= 0 );

				line = line.Trim();
				subLines[ i ] = line;
			}
		}
		#endregion
    }

	#endregion
}
