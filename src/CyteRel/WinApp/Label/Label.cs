/*
 * Keeps a label template, which is a label size plus an ordered list of LabelItem entries, and
 * moves it between XML files, on-screen fill-in and a bitmap. OpenXml, SelectXml and LoadXml pick
 * or open files and remember the folder in Settings, while ReadXml and WriteXml convert the
 * template to and from a labelTemplate document in millimetres. FillLabel(detail, operation, …)
 * stores the detail and operation context in fields, then sets each item's Text (or pen or
 * rotation) according to the item's Name. FillLabel() and TestBarcodes read _detail and
 * _operation, so those fields must be set first. DrawLable renders the filled template at outDPI
 * through DisplayLabel and LabelDrawingContext.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Drawing.Imaging;
using CyteRel.Barcodes;
using CyteRel.PDM;
using drarebex.ui;
using CyteRel.WinApp.Properties;
using CyteRel.Works.Core;
using CyteRel.Works.Core.Measures;
using CyteRel.WinApp.Tables;

namespace CyteRel.WinApp.Label
{
	/// <summary>
	/// Holds two sizes: _dimensionXML is the template's own size, which WriteXml stores and
	/// DrawLable uses for the bitmap, while _dimension can be widened by MaxDimension without
	/// touching _dimensionXML.
	/// </summary>
	public class Label
	{
		// ------------------------------------------------------------------------
		// Данные
		// ------------------------------------------------------------------------

		//габариты образца
		public SquareDimension _dimension = new SquareDimension(10, 10, MeasureSystem.Millimeter);
		private SquareDimension _dimensionXML = new SquareDimension(10, 10, MeasureSystem.Millimeter);

		//структура образца
		public List<LabelItem> _labelItemsList = new List<LabelItem>();
		public static bool scaleFont = false;

		public SquareDimension DimensionXML
		{
			get { return _dimensionXML; }
			set { _dimensionXML = value; }
		}
		/// <summary>
		/// Context for FillLabel and TestBarcodes; these stay at their defaults (null or zero)
		/// until FillLabel(detail, operation, …) runs, and the copy constructor does not carry them
		/// over.
		/// </summary>
		public ILabel _detail;
		public IOperationLabel _operation;
		public int _mapNumber;
		public uint _quantity;
		public int _rotate;


		// ***************************************************************************************************
		// Основные методы
		// ***************************************************************************************************
		public Label()
		{
		}

		/// <summary>
		/// Deep copy of sizes and items: each LabelItem is rebuilt with its copy constructor, so
		/// editing the copy's items leaves the source untouched.
		/// </summary>
		public Label(Label label)
		{
			_dimension = new SquareDimension(label._dimension);
			_dimensionXML = new SquareDimension(label._dimensionXML);
			for( int i = 0; i < label._labelItemsList.Count; i++ )
			{
				LabelItem li = new LabelItem(label._labelItemsList[i]);
				_labelItemsList.Add(li);
			}
		}


		#region LabelXMLWorking
		/// <summary>
		/// Writes labelWidth and labelLength, then one item element per list entry in list order.
		/// Enum values are stored as their integer codes, and all lengths are stored in
		/// millimetres, the unit ReadXml assumes when reading them back.
		/// </summary>
		public void WriteXml(Stream stream)
		{
			XmlWriterSettings xws = new XmlWriterSettings();
			xws.Indent = true;
			using( XmlWriter xmlWriter = XmlWriter.Create(stream, xws) )
			{
				// The true argument writes a standalone="yes" XML declaration.
				xmlWriter.WriteStartDocument(true);
				xmlWriter.WriteStartElement("labelTemplate");
				xmlWriter.WriteElementString("labelWidth", _dimensionXML.Width.ToMillimeter.ToString());
				xmlWriter.WriteElementString("labelLength", _dimensionXML.Length.ToMillimeter.ToString());

				for( int i = 0; i < _labelItemsList.Count; i++ )
				{
					LabelItem item = _labelItemsList[i];

					xmlWriter.WriteStartElement("item");

					xmlWriter.WriteElementString("name", item.Name);
					xmlWriter.WriteElementString("text", item.Text);
					xmlWriter.WriteElementString("x", item.X.ToMillimeter.ToString());
					xmlWriter.WriteElementString("y", item.Y.ToMillimeter.ToString());
					xmlWriter.WriteElementString("width", item.Width.ToMillimeter.ToString());
					xmlWriter.WriteElementString("length", item.Length.ToMillimeter.ToString());
					// Integer codes are written here; ReadItem maps any unrecognised code back to
					// the last enum member it checks.
					xmlWriter.WriteElementString("TextDirection", ((int) item.TextDirection).ToString());
					xmlWriter.WriteElementString("TextAlignment", ((int) item.TextAlignment).ToString());
					xmlWriter.WriteElementString("VertAlignment", ((int) item.VertAlignment).ToString());
					xmlWriter.WriteElementString("frame", item.Frame.ToString());
					xmlWriter.WriteElementString("wrap", item.WrapByWords.ToString());

					xmlWriter.WriteStartElement("Font");
					Font fnt = item.Font;
					xmlWriter.WriteAttributeString("FontName", fnt.FontFamily.Name);
					xmlWriter.WriteAttributeString("FontSize", fnt.SizeInPoints.ToString());
					// Lower-casing gives "true"/"false", the xs:boolean spelling that
					// ReadContentAsBoolean in ReadItem accepts; the capitalised output of
					// bool.ToString would make it throw.
					xmlWriter.WriteAttributeString("FontBold", fnt.Bold.ToString().ToLower());
					xmlWriter.WriteAttributeString("FontItal", fnt.Italic.ToString().ToLower());
					xmlWriter.WriteAttributeString("FontUnder", fnt.Underline.ToString().ToLower());
					xmlWriter.WriteAttributeString("FontStrik", fnt.Strikeout.ToString().ToLower());
					xmlWriter.WriteEndElement(); // Font

					xmlWriter.WriteEndElement(); // item
				}

				xmlWriter.WriteEndElement(); // labelTemplate

				xmlWriter.Flush();
				// XmlWriter.Create with default settings does not close the underlying stream, so
				// the caller's stream stays open after this.
				xmlWriter.Close();
			}
		}

		public void Clear()
		{
			_labelItemsList.Clear();
		}

		/// <summary>
		/// Returns the loaded file name, or null on cancel, load failure or any exception;
		/// exceptions are passed to Report.Exception instead of propagating.
		/// </summary>
		public string OpenXml(string oldfilename, bool select)
		{
			try
			{
				OpenFileDialog dlg = new OpenFileDialog();
				dlg.Filter = Strings.XmlOnlyDialogFilter;
				dlg.FilterIndex = 1;
				dlg.CheckFileExists = true;
				dlg.CheckPathExists = true;
				string filename = string.Empty;
				string dir = Settings.Default.LabelFolder;
				if( !string.IsNullOrEmpty(dir) && new DirectoryInfo(dir).Exists )
				{
					dlg.InitialDirectory = dir;
				}
				// A remembered file that still exists is kept as the result and its name after the
				// last backslash is prefilled in the dialog.
				if( !string.IsNullOrEmpty(oldfilename) && File.Exists(oldfilename) )
				{
					filename = String.Copy(oldfilename);
					int pos = oldfilename.LastIndexOf('\\');
					if( pos != -1 )
					{
						string fname = oldfilename.Substring(pos + 1);
						dlg.FileName = fname;
					}
				}
				// With select false and an existing oldfilename, the file is loaded with no
				// dialog; with select true, or no usable old file, the user must pick one.
				if( select || string.IsNullOrEmpty(filename) )
				{
					if( dlg.ShowDialog() != DialogResult.OK )
					{
						return null;
					}
					else
					{
						filename = dlg.FileName;
					}
				}

				//Save to path
				dir = Path.GetDirectoryName(filename);
				// The folder is saved to settings before loading, so it is remembered even when
				// LoadXml then fails.
				if( !string.IsNullOrEmpty(dir) )
				{
					Settings.Default.LabelFolder = dir;
					Settings.Default.Save();
				}

				return LoadXml(filename) ? filename : null;
			}
			catch( Exception exc )
			{
				Report.Exception(exc);
			}

			return null;
		}

		/// <summary>
		/// Only lets the user pick a file and loads nothing. Returns the chosen path, null on
		/// cancel, or string.Empty after a reported exception.
		/// </summary>
		public string SelectXml(string oldfilename)
		{
			try
			{
				OpenFileDialog dlg = new OpenFileDialog();
				dlg.Filter = Strings.XmlOnlyDialogFilter;
				dlg.FilterIndex = 1;
				dlg.CheckFileExists = true;
				dlg.CheckPathExists = true;
				string filename = string.Empty;
				string dir = string.Empty;
				// File.Exists returns false for null or empty input, so a missing old name just
				// leaves the dialog's default folder.
				if( File.Exists(oldfilename) )
				{
					dir = Path.GetDirectoryName(oldfilename);
				}

				if( !string.IsNullOrEmpty(dir) && new DirectoryInfo(dir).Exists )
				{
					dlg.InitialDirectory = dir;
				}

				if( !string.IsNullOrEmpty(oldfilename) && File.Exists(oldfilename) )
				{
					int pos = oldfilename.LastIndexOf('\\');
					if( pos != -1 )
					{
						string fname = oldfilename.Substring(pos + 1);
						dlg.FileName = fname;
					}
				}

				if( dlg.ShowDialog() != DialogResult.OK )
				{
					return null;
				}

				return dlg.FileName;
			}
			catch( Exception exc )
			{
				Report.Exception(exc);
			}

			return string.Empty;
		}

		/// <summary>
		/// Items are cleared before parsing so the file replaces rather than extends the list. Any
		/// exception gives false, and the list may then be empty or hold only the items read before
		/// the error.
		/// </summary>
		public bool LoadXml(string fileName)
		{
			try
			{
				FileInfo fileToReadPath = new FileInfo(fileName);
				using( Stream fs = fileToReadPath.OpenRead() )
				{
					Clear();
					ReadXml(fs);
					return true;
				}
			}
			catch( Exception )
			{
				return false;
			}
		}

		/// <summary>
		/// Appends to the current item list without clearing it, so a direct call on a filled
		/// template adds items. The root must be labelTemplate, otherwise an XmlException is
		/// thrown.
		/// </summary>
		public void ReadXml(Stream stream)
		{
			XmlReaderSettings xrs = new XmlReaderSettings();
			using( XmlReader xmlReader = XmlReader.Create(stream, xrs) )
			{
				if( !xmlReader.IsStartElement("labelTemplate") )
				{
					throw new XmlException("Некорректное определение типа документа в исходном xml.");
				}

				SquareDimension dimension = new SquareDimension();
				int depth = xmlReader.Depth;
				// Reads until the reader leaves the root's subtree; elements other than item,
				// labelWidth and labelLength are skipped.
				while( xmlReader.Read() && xmlReader.Depth > depth )
				{
					if( xmlReader.NodeType == XmlNodeType.Element )
					{
						string name = xmlReader.Name;
						if( name == "item" )
						{
							_labelItemsList.Add(ReadItem(xmlReader));
						}
						else if( name == "labelWidth" )
						{
							dimension.Width = XMLUtil.ReadElementAsNamedValue(xmlReader, MeasureSystem.Millimeter);
						}
						else if( name == "labelLength" )
						{
							dimension.Length = XMLUtil.ReadElementAsNamedValue(xmlReader, MeasureSystem.Millimeter);
						}
					}
				}

				// Both sizes are set only after the whole document is read; a missing labelWidth
				// or labelLength keeps the value of the default SquareDimension.
				_dimension = dimension;
				_dimensionXML = dimension;
			}
		}

		/// <summary>
		/// Starts from an empty item with a null font, so any element missing from the file leaves
		/// that field at this default; with no Font element the item keeps a null Font.
		/// </summary>
		private LabelItem ReadItem(XmlReader reader)
		{
			LabelItem res = new LabelItem(string.Empty, string.Empty, new Rectangle(), (Font) null, 0);

			int depth = reader.Depth;
			while( reader.Read() && reader.Depth > depth )
			{
				if( reader.NodeType == XmlNodeType.Element )
				{
					string name = reader.Name;

					if( name == "name" )
					{
						res.Name = reader.ReadElementContentAsString();
					}
					else if( name == "text" )
					{
						res.Text = StringToXML.ReadElementStringContent(reader);
					}
					else if( name == "x" )
					{
						res.X = XMLUtil.ReadElementAsNamedValue(reader, MeasureSystem.Millimeter);
					}
					else if( name == "y" )
					{
						res.Y = XMLUtil.ReadElementAsNamedValue(reader, MeasureSystem.Millimeter);
					}
					else if( name == "width" )
					{
						res.Width = XMLUtil.ReadElementAsNamedValue(reader, MeasureSystem.Millimeter);
					}
					else if( name == "length" )
					{
						res.Length = XMLUtil.ReadElementAsNamedValue(reader, MeasureSystem.Millimeter);
					}
					else if( name == "TextDirection" )
					{
						int val = reader.ReadElementContentAsInt();
						// Codes are matched against Up, Horizontal and Down; any other number, for
						// example 99, becomes Back.
						if( val == (int) LabelItem.TextDirectionType.Up )
							res.TextDirection = LabelItem.TextDirectionType.Up;
						else if( val == (int) LabelItem.TextDirectionType.Horizontal )
							res.TextDirection = LabelItem.TextDirectionType.Horizontal;
						else if( val == (int) LabelItem.TextDirectionType.Down )
							res.TextDirection = LabelItem.TextDirectionType.Down;
						else
							res.TextDirection = LabelItem.TextDirectionType.Back;
					}
					else if( name == "TextAlignment" )
					{
						int val = reader.ReadElementContentAsInt();
						// Left and Center are matched explicitly; any other code becomes Right.
						if( val == (int) StringRect.TextAlignmentType.Left )
							res.TextAlignment = StringRect.TextAlignmentType.Left;
						else if( val == (int) StringRect.TextAlignmentType.Center )
							res.TextAlignment = StringRect.TextAlignmentType.Center;
						else
							res.TextAlignment = StringRect.TextAlignmentType.Right;
					}
					else if( name == "VertAlignment" )
					{
						int val = reader.ReadElementContentAsInt();
						// Top and Center are matched explicitly; any other code becomes Bottom.
						if( val == (int) LabelItem.VertAlignmentType.Top )
							res.VertAlignment = LabelItem.VertAlignmentType.Top;
						else if( val == (int) LabelItem.VertAlignmentType.Center )
							res.VertAlignment = LabelItem.VertAlignmentType.Center;
						else
							res.VertAlignment = LabelItem.VertAlignmentType.Bottom;
					}
					else if( name == "frame" )
					{
						res.Frame = XMLUtil.ReadElementAsBool(reader);
					}
					else if( name == "wrap" )
					{
						res.WrapByWords = XMLUtil.ReadElementAsBool(reader);
					}
					else if( name == "Font" )
					{
						// Attributes are read by moving the reader onto each one in turn; the size
						// text is evaluated with ArithmeticParser and cast to float.
						reader.MoveToAttribute("FontName");
						string fontName = reader.ReadContentAsString();
						reader.MoveToAttribute("FontSize");
						string fontSize = reader.ReadContentAsString();
						ArithmeticParser ap = new ArithmeticParser();
						float fontSizeF = (float) ap.Parse(fontSize);

						// Style flags are combined with OR, e.g. FontBold and FontItal both true
						// give Bold | Italic.
						FontStyle fontStyle = FontStyle.Regular;
						reader.MoveToAttribute("FontBold");
						if( reader.ReadContentAsBoolean() )
						{
							fontStyle |= FontStyle.Bold;
						}

						reader.MoveToAttribute("FontItal");
						if( reader.ReadContentAsBoolean() )
						{
							fontStyle |= FontStyle.Italic;
						}

						reader.MoveToAttribute("FontUnder");
						if( reader.ReadContentAsBoolean() )
						{
							fontStyle |= FontStyle.Underline;
						}

						reader.MoveToAttribute("FontStrik");
						if( reader.ReadContentAsBoolean() )
						{
							fontStyle |= FontStyle.Strikeout;
						}

						res.Font = new Font(fontName, fontSizeF, fontStyle);
					}
				}
			}

			return res;
		}
		#endregion

		/// <summary>
		/// res is the bit set from TestBarcodes: bit 0x0001 adds the front-barcode line, bit 0x0002
		/// adds the rear one, and res 3 adds both. The closing line is always appended.
		/// </summary>
		public void ShowBarcodeError(int res, uint detailNumber)
		{
			string msg = string.Format(
				Strings.LabelProblemDetailNumber,
				detailNumber);
			if( (res & 0x0001) != 0 )
			{
				msg += System.Environment.NewLine;
				msg += Strings.LabelProblemBarcode;
			}

			if( (res & 0x0002) != 0 )
			{
				msg += System.Environment.NewLine;
				msg += Strings.LabelProblemBackBarcode;
			}

			msg += System.Environment.NewLine;
			msg += Strings.LabelProblemOtherTemplate;

			MessageBox.Show(
				msg,
				Strings.TitleError,
				MessageBoxButtons.OK,
				MessageBoxIcon.Error);
		}

		/// <summary>
		/// Check that codes will fit the bar code
		/// </summary>
		/// <returns>
		/// 0 - no errors, ignore or continue print
		/// 1 - lable not fit
		/// 2 - back side not fit
		/// </returns>
		public int TestBarcodes()
		{
			// A 1×1 bitmap only supplies a Graphics object to measure text with; nothing is drawn
			// on it.
			Graphics g = Graphics.FromImage(new Bitmap(1, 1));
			int res = 0;
			for( int i = 0; i < _labelItemsList.Count; i++ )
			{
				string barcodeString = string.Empty;
				LabelItem li = _labelItemsList[i];
				// Only Barcode and RearBarcode items are checked; an empty detail code gives an
				// empty string and skips measuring.
				if( li.Name == "Barcode" )
				{
					barcodeString = EncodeForBarcode128(_detail.Code);
				}
				else if( li.Name == "RearBarcode" )
				{
					barcodeString = EncodeForBarcode128_B(_detail.Code);
				}

				if( !string.IsNullOrEmpty(barcodeString) )
				{
					Font font = li.Font;
					SizeF sz = g.MeasureString(
						barcodeString,
						font);
					if( li.Name == "Barcode" )
					{
						// mm × 10 / 2.54 gives hundredths of an inch, e.g. a 25.4 mm item gives
						// 100. The front barcode's measured height is compared with the item
						// Width, while the rear one's measured width is compared with the item
						// Length.
						if( sz.Height > (li.Width.ToMillimeter) * 10.0 / 2.54 )
						{
							res |= 0x0001;
						}
					}
					else if( li.Name == "RearBarcode" )
					{
						if( sz.Width > li.Length.ToMillimeter * 10.0 / 2.54 )
						{
							res |= 0x0002;
						}
					}
				}
			}

			// Flags combine, so 3 means neither barcode fits.
			return res;
		}

		/// <summary>
		/// Copies _dimension and deep-copies the items, but keeps this label's _dimensionXML and
		/// fill context.
		/// </summary>
		public void ReplaceLabel(Label label)
		{
			// переписываем данные из label
			_dimension = new SquareDimension(label._dimension);
			_labelItemsList.Clear();
			for( int i = 0; i < label._labelItemsList.Count; i++ )
			{
				LabelItem li = new LabelItem(label._labelItemsList[i]);
				_labelItemsList.Add(li);
			}
		}

		public void FillLabel(
			ILabel detail,
			IOperationLabel operation,
			int mapNumber,
			uint quantity,
			int rotated)
		{
			_detail = detail;
			_operation = operation;
			_mapNumber = mapNumber;
			_quantity = quantity;
			_rotate = rotated;
			FillLabel();
		}

		/// <summary>
		/// Rewrites every item's content from _detail and _operation, which must already be set.
		/// The Settings symbol for a missing edge defaults to "-" and is passed only to
		/// edgeTiskness.
		/// </summary>
		public void FillLabel()
		{
			string edgeMissing = Settings.Default.MissingEdgeSymbol;
			if( string.IsNullOrEmpty(edgeMissing) )
			{
				edgeMissing = "-";
			}
			for( int i = 0; i < _labelItemsList.Count; i++ )
			{
				LabelItem li = _labelItemsList[i];

				// All items except the free Text and QRtext are blanked first. Any branch that
				// finds no data, and any unknown Name, therefore leaves an empty text, e.g. Number
				// 0 or a negative map number.
				if( li.Name != "Text" &&
					li.Name != "QRtext" )
				{
					li.Text = string.Empty;
				}

				if( li.Name == "TaskNumber" )
				{
					// For example, task number 12 prints as the NumberSign string followed by
					// "12".
					li.Text = Strings.NumberSign + _operation.TaskNumber.ToString();
				}
				else if( li.Name == "TaskDate" )
				{
					li.Text = _operation.TaskDate;
				}
				else if( li.Name == "DateNow" )
				{
					li.Text = DateTime.Now.ToShortDateString();
				}
				else if( li.Name == "TaskName" )
				{
					li.Text = _operation.TaskName;
				}
				else if( li.Name == "TaskComment" )
				{
					li.Text = _operation.TaskComment;
				}
				else if( li.Name == "Number" )
				{
					if( _detail.Number > 0 )
					{
						li.Text = _detail.Number.ToString();
					}
				}
				else if( li.Name == "Name" )
				{
					li.Text = _detail.Name;
				}
				else if( li.Name == "MapNumber" )
				{
					if( _mapNumber >= 0 )
					{
						li.Text = _mapNumber.ToString();
					}
				}
				else if( li.Name == "Code" )
				{
					li.Text = _detail.Code;
				}
				else if( li.Name == "DetailComment" )
				{
					li.Text = _detail.Comment;
				}
				else if( li.Name == "QRcomment" )
				{
					li.Text = _detail.Comment;
				}
				else if( li.Name == "Barcode" )
				{
					li.Text = EncodeForBarcode128(_detail.Code);
				}
				else if( li.Name == "RearBarcode" )
				{
					li.Text = EncodeForBarcode128_B(_detail.Code);
				}
				else if( li.Name == "QRcode" )
				{
					li.Text = _detail.Code;
				}
				else if( li.Name == "RearQRcode" )
				{
					li.Text = EncodeForQRcode_B(_detail.Code);
				}
				else if( li.Name == "BilletSize" )
				{
					// Billet size is length then width in millimetres, e.g. "600 x 400".
					li.Text =
						_detail.Length.ToMillimeter.ToString() + " x " +
						_detail.Width.ToMillimeter.ToString();
				}
				else if( li.Name == "BilletLength" )
				{
					li.Text = _detail.Length.ToMillimeter.ToString();
				}
				else if( li.Name == "BilletWidth" )
				{
					li.Text = _detail.Width.ToMillimeter.ToString();
				}
				else if( li.Name == "MaterialName" )
				{
					li.Text = _detail.BilletMaterialName;
					if( Settings.Default.ShortNamesLabels )
						li.Text = ShortName.ShortNameString(_detail.BilletMaterialName);
				}
				else if( li.Name == "MaterialEdges" )
				{
					// Both edge code strings are joined and passed as one name.
					string name = _detail.EdgeLen + _detail.EdgeHig;
					li.Text = _operation.MaterialEdges(name, Settings.Default.ShortNamesLabels);
				}
				else if( li.Name == "Size" )
				{
					// Finished size is billet size minus allowance, e.g. length 602 with allowance
					// 2 gives 600.
					MeasuredValue dimL = _detail.Length - _detail.LengthAllowance;
					MeasuredValue dimW = _detail.Width - _detail.WidthAllowance;
					li.Text =
						dimL.ToMillimeter.ToString() + " x " +
						dimW.ToMillimeter.ToString();
				}
				else if( li.Name == "Length" )
				{
					MeasuredValue dimL = _detail.Length - _detail.LengthAllowance;
					li.Text = dimL.ToMillimeter.ToString();
				}
				else if( li.Name == "Width" )
				{
					MeasuredValue dimW = _detail.Width - _detail.WidthAllowance;
					li.Text = dimW.ToMillimeter.ToString();
				}
				else if( li.Name == "DetailsQuantity" )
				{
					li.Text = _quantity.ToString();
				}
				else if( li.Name == "SizeEdges" )
				{
					MeasuredValue edgedLen = new MeasuredValue(0.0, MeasureSystem.Millimeter);
					MeasuredValue edgedWid = new MeasuredValue(0.0, MeasureSystem.Millimeter);
					// The width increment comes from the EdgeLen codes and the length increment
					// from the EdgeHig codes. For example, length 600, allowance 0 and edgedLen 2
					// give 602.
					_operation.EdgedDetailSize(_detail.EdgeLen, ref edgedWid);
					_operation.EdgedDetailSize(_detail.EdgeHig, ref edgedLen);
					MeasuredValue dimL = _detail.Length - _detail.LengthAllowance + edgedLen;
					MeasuredValue dimW = _detail.Width - _detail.WidthAllowance + edgedWid;
					li.Text =
						dimL.ToMillimeter.ToString() + " x " +
						dimW.ToMillimeter.ToString();
				}
				else if( li.Name == "EdgedLength" )
				{
					MeasuredValue edgedLen = new MeasuredValue(0.0, MeasureSystem.Millimeter);
					_operation.EdgedDetailSize(_detail.EdgeHig, ref edgedLen);
					MeasuredValue dimL = _detail.Length - _detail.LengthAllowance + edgedLen;
					li.Text = dimL.ToMillimeter.ToString();
				}
				else if( li.Name == "EdgedWidth" )
				{
					MeasuredValue edgedWid = new MeasuredValue(0.0, MeasureSystem.Millimeter);
					_operation.EdgedDetailSize(_detail.EdgeLen, ref edgedWid);
					MeasuredValue dimW = _detail.Width - _detail.WidthAllowance + edgedWid;
					li.Text = dimW.ToMillimeter.ToString();
				}
				else if( li.Name == "Edges" )
				{
					li.Text = _detail.EdgeLen + " - " + _detail.EdgeHig;
				}
				else if( li.Name == "EdgeLeft" )
				{
					// EdgeHig index 0 is left and index 1 is right; in these four branches EdgeLen
					// index 0 is bottom and index 1 is top.
					if( _detail.EdgeHig.Length > 0 )
					{
						li.Text = _detail.EdgeHig[0].ToString();
					}
				}
				else if( li.Name == "EdgeRight" )
				{
					if( _detail.EdgeHig.Length > 1 )
					{
						li.Text = _detail.EdgeHig[1].ToString();
					}
				}
				else if( li.Name == "EdgeBottom" )
				{
					if( _detail.EdgeLen.Length > 0 )
					{
						li.Text = _detail.EdgeLen[0].ToString();
					}
				}
				else if( li.Name == "EdgeTop" )
				{
					if( _detail.EdgeLen.Length > 1 )
					{
						li.Text = _detail.EdgeLen[1].ToString();
					}
				}
				else if( li.Name == "EdgeLineLeft" )
				{
					// The line items set only a pen, and their text stays blank. In this and the
					// following Material, Thickness, Sign and Allowance groups, Top reads EdgeLen
					// index 0 and Bottom index 1, and both need at least two characters.
					if( _detail.EdgeHig.Length > 0 )
					{
						li.pen = _operation.GetUnderlinePen(_detail.EdgeHig[0].ToString(), true);
					}
				}
				else if( li.Name == "EdgeLineRight" )
				{
					if( _detail.EdgeHig.Length > 1 )
					{
						li.pen = _operation.GetUnderlinePen(_detail.EdgeHig[1].ToString(), true);
					}
				}
				else if( li.Name == "EdgeLineBottom" )
				{
					if( _detail.EdgeLen.Length > 1 )
					{
						li.pen = _operation.GetUnderlinePen(_detail.EdgeLen[1].ToString(), true);
					}
				}
				else if( li.Name == "EdgeLineTop" )
				{
					if( _detail.EdgeLen.Length > 1 )
					{
						li.pen = _operation.GetUnderlinePen(_detail.EdgeLen[0].ToString(), true);
					}
				}
				else if( li.Name == "EdgeMaterialLeft" )
				{
					if( _detail.EdgeHig.Length > 0 )
					{
						li.Text = _operation.MaterialEdges(_detail.EdgeHig[0].ToString(), Settings.Default.ShortNamesLabels);
					}
				}
				else if( li.Name == "EdgeMaterialRight" )
				{
					if( _detail.EdgeHig.Length > 1 )
					{
						li.Text = _operation.MaterialEdges(_detail.EdgeHig[1].ToString(), Settings.Default.ShortNamesLabels);
					}
				}
				else if( li.Name == "EdgeMaterialBottom" )
				{
					if( _detail.EdgeLen.Length > 1 )
					{
						li.Text = _operation.MaterialEdges(_detail.EdgeLen[1].ToString(), Settings.Default.ShortNamesLabels);
					}
				}
				else if( li.Name == "EdgeMaterialTop" )
				{
					if( _detail.EdgeLen.Length > 1 )
					{
						li.Text = _operation.MaterialEdges(_detail.EdgeLen[0].ToString(), Settings.Default.ShortNamesLabels);
					}
				}
				else if( li.Name == "EdgeThicknessLeft" )
				{
					if( _detail.EdgeHig.Length > 0 )
					{
						li.Text = _operation.edgeTiskness(
							_detail.EdgeHig[0].ToString(),
							edgeMissing);
					}
				}
				else if( li.Name == "EdgeThicknessRight" )
				{
					if( _detail.EdgeHig.Length > 1 )
					{
						li.Text = _operation.edgeTiskness(
							_detail.EdgeHig[1].ToString(),
							edgeMissing);
					}
				}
				else if( li.Name == "EdgeThicknessBottom" )
				{
					if( _detail.EdgeLen.Length > 1 )
					{
						li.Text = _operation.edgeTiskness(
							_detail.EdgeLen[1].ToString(),
							edgeMissing);
					}
				}
				else if( li.Name == "EdgeThicknessTop" )
				{
					if( _detail.EdgeLen.Length > 1 )
					{
						li.Text = _operation.edgeTiskness(
							_detail.EdgeLen[0].ToString(),
							edgeMissing);
					}
				}
				else if( li.Name == "EdgeSignTop" )
				{
					if( _detail.EdgeLen.Length > 1 )
					{
						li.Text = _detail.EdgeLen[0].ToString();
					}
				}
				else if( li.Name == "EdgeSignBottom" )
				{
					if( _detail.EdgeLen.Length > 1 )
					{
						li.Text = _detail.EdgeLen[1].ToString();
					}
				}
				else if( li.Name == "EdgeSignRight" )
				{
					if( _detail.EdgeHig.Length > 1 )
					{
						li.Text = _detail.EdgeHig[1].ToString();
					}
				}
				else if( li.Name == "EdgeSignLeft" )
				{
					if( _detail.EdgeHig.Length > 0 )
					{
						li.Text = _detail.EdgeHig[0].ToString();
					}
				}
				else if( li.Name == "EdgeAllowanceLeft" )
				{
					if( _detail.EdgeHig.Length > 0 )
					{
						li.Text = _operation.edgeAllowanceText(_detail.EdgeHig[0].ToString());
					}
				}
				else if( li.Name == "EdgeAllowanceRight" )
				{
					if( _detail.EdgeHig.Length > 1 )
					{
						li.Text = _operation.edgeAllowanceText(_detail.EdgeHig[1].ToString());
					}
				}
				else if( li.Name == "EdgeAllowanceTop" )
				{
					if( _detail.EdgeLen.Length > 1 )
					{
						li.Text = _operation.edgeAllowanceText(_detail.EdgeLen[0].ToString());
					}
				}
				else if( li.Name == "EdgeAllowanceBottom" )
				{
					if( _detail.EdgeLen.Length > 1 )
					{
						li.Text = _operation.edgeAllowanceText(_detail.EdgeLen[1].ToString());
					}
				}
				else if( li.Name == "Drilling" )
				{
					// Each flag item prints "1" when set and an empty string otherwise.
					if( !_detail.HaveDrilling )
					{
						li.Text = "";
					}
					else
					{
						li.Text = "1";
					}
				}
				else if( li.Name == "DrillingEdge" )
				{
					if( !_detail.HaveEdgeDrilling )
					{
						li.Text = "";
					}
					else
					{
						li.Text = "1";
					}
				}
				else if( li.Name == "Milling" )
				{
					// Notching counts as milling here.
					if( !_detail.HaveMilling &&
						!_detail.HaveNotch )
					{
						li.Text = "";
					}
					else
					{
						li.Text = "1";
					}
				}
				else if( li.Name == "SawCutTop" )
				{
					if( !_detail.SawCutTop )
					{
						li.Text = "";
					}
					else
					{
						li.Text = "1";
					}
				}
				else if( li.Name == "SawCutBottom" )
				{
					if( !_detail.SawCutBottom )
					{
						li.Text = "";
					}
					else
					{
						li.Text = "1";
					}
				}
				else if( li.Name == "PanelRotate" )
				{
					// The rotation is stored on the item, and its text remains empty.
					li.Rotation = _rotate;
				}
			}
		}

		/// <summary>
		/// Appends the LabelFaceEnding setting and converts the result with
		/// Code128.MakeBarcodeString; an empty code yields an empty string.
		/// </summary>
		private string EncodeForBarcode128(string codeValue)
		{
			if( string.IsNullOrEmpty(codeValue) )
			{
				return string.Empty;
			}

			var settings = Settings.Default;
			return Code128.MakeBarcodeString(codeValue + settings.LabelFaceEnding);
		}

		private string EncodeForBarcode128_B(string codeValue)
		{
			if( string.IsNullOrEmpty(codeValue) )
			{
				return string.Empty;
			}
			var settings = Settings.Default;
			// The suffix depends on LabelBackCode: 0 gives "-B", 1 gives "_B" and any other value
			// gives "B". For example, code "A17" with setting 1 and ending "X" becomes "A17_BX"
			// before encoding.
			string value = codeValue + 'B' + settings.LabelBackEnding;
			if( settings.LabelBackCode == 0 )
			{
				value = codeValue + "-B" + settings.LabelBackEnding;
			}
			else if( settings.LabelBackCode == 1 )
			{
				value = codeValue + "_B" + settings.LabelBackEnding;
			}
			return Code128.MakeBarcodeString(value);
		}

		/// <summary>
		/// Uses the same suffix rule as the rear barcode, but adds no ending and returns the raw
		/// text without Code128 conversion.
		/// </summary>
		private string EncodeForQRcode_B(string codeValue)
		{
			if( string.IsNullOrEmpty(codeValue) )
			{
				return string.Empty;
			}
			var settings = Settings.Default;
			string value = codeValue + 'B';
			if( settings.LabelBackCode == 0 )
			{
				value = codeValue + "-B";
			}
			else if( settings.LabelBackCode == 1 )
			{
				value = codeValue + "_B";
			}
			return value;
		}

		/// <summary>
		/// Takes the larger length and larger width of the two XML sizes and assigns the same new
		/// object to both labels' _dimension. For example, 58×40 against 100×30 gives 100×40;
		/// _dimensionXML stays unchanged.
		/// </summary>
		public void MaxDimension( ref Label label )
		{
			SquareDimension dim = new SquareDimension(_dimensionXML);
			if( label._dimensionXML.Length > dim.Length )
			{
				dim.Length = label._dimensionXML.Length;
			}

			if( label._dimensionXML.Width > dim.Width )
			{
				dim.Width = label._dimensionXML.Width;
			}
			_dimension = dim;
			label._dimension = dim;
		}

		public float outDPI = 203f;

		/// <summary>
		/// Converts millimetres to output pixels, e.g. 58 mm at 203 dpi is 58 × 203 / 25.4 ≈ 463.5,
		/// which rounds to 464.
		/// </summary>
		private int mmToOutPoints( double mm )
		{
			return (int) Math.Round( mm * outDPI / 25.4 );
		}

		/// <summary>
		/// The frame pen is centred on the bitmap's edges, so only about its inner half falls
		/// inside the image.
		/// </summary>
		const float border = 10f;
		/// <summary>
		/// The bitmap is sized from DimensionXML, with length along x and width along y, and the
		/// caller owns it.
		/// </summary>
		public Bitmap DrawLable( )
		{
			int len = mmToOutPoints( DimensionXML.Length.ToMillimeter );
			int wid = mmToOutPoints( DimensionXML.Width.ToMillimeter );
			{
				Bitmap bitmap = new Bitmap( len, wid, PixelFormat.Format24bppRgb );
				bitmap.SetResolution( outDPI, outDPI );
				var graph = Graphics.FromImage( bitmap );
				graph.CompositingQuality = CompositingQuality.HighQuality;
				graph.SmoothingMode = SmoothingMode.HighSpeed;

				{
					Brush brush = new SolidBrush( Color.White );
					graph.FillRectangle( brush, 0, 0, bitmap.Width, bitmap.Height );
					brush = new SolidBrush( Color.Black );
					{
						Pen pen = new Pen( Color.Black, border );
						graph.DrawRectangle( pen, 0, 0, bitmap.Width, bitmap.Height );

						// The context constructor switches the shared Graphics to AntiAlias. The
						// white fill and frame above are drawn with HighSpeed smoothing, and the
						// label contents with AntiAlias.
						LabelDrawingContext drCont = new LabelDrawingContext( new Rectangle( Point.Empty, bitmap.Size ), graph );
						// Printing is set before layout and drawing so DisplayLabel sees a print
						// context.
						drCont.Printing = true;
						Rectangle viewRect = drCont._viewRect;

						DisplayLabel dispLabel = new DisplayLabel( this );
						dispLabel.RecalcLayout( drCont, viewRect, dispLabel.Dimension );
						dispLabel.Draw(drCont);

						return bitmap;
					}
				}
			}
		}

	}

	/// <summary>
	/// IPrintContext over a view rectangle and a Graphics. The constructor changes the passed
	/// Graphics' SmoothingMode, and DefaultTextFont is always null. The print offset starts at
	/// (0,0), while the page number and displayed-map flag stay 0 and false unless their public
	/// fields are set.
	/// </summary>
	public class LabelDrawingContext : IPrintContext
	{
		private Point _labelOffset;//Смещение для печати
		private bool _printing;

		public Rectangle _viewRect;
		public Graphics _graphics;

		public uint _pageNumber;
		public bool _displayedMap;

		public LabelDrawingContext( Rectangle viewRect, Graphics graphics ) {
			_viewRect = viewRect;
			_graphics = graphics;
			_graphics.SmoothingMode = SmoothingMode.AntiAlias;
		}

		public Point DrawOffsef {
			get { return _labelOffset; }
			set { _labelOffset = value; }
		}

		public Rectangle ViewRect => _viewRect;

		public Graphics Graphics => _graphics;

		public Font DefaultTextFont => null;

		public bool Printing {
			get { return _printing; }
			set { _printing = value; }
		}

		public uint PageNumber => _pageNumber;

		public bool DisplayedMap => _displayedMap;

	}

}
