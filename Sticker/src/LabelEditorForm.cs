/*
 * Runs the label template editor window. The user picks a field type in the list, and the form
 * builds a matching LabelItem as the drawing panel's pending insert. When the panel reports a
 * selection, Select copies the item's properties into the side controls, and their change handlers
 * push edits back to the panel's selected item. Every user edit sets LabelChanged, which enables
 * the save buttons. Load, Save and Save As move the panel's template to and from an XML file, and
 * the last path is kept in application settings.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using drarebex.ui;
using CyteRel.Works.Core.Measures;
using CyteRel.WinApp;
using CyteRel.WinApp.Label;
using CyteRel.WinApp.Tables;
using Sticker.Properties;


namespace Sticker
{
	/// <summary>
	/// Form that hosts the drawing panel, the palette of insertable field types and the property
	/// controls for the selected item.
	/// </summary>
	public class LabelEditorForm : ErrorHandlingForm
	{
		/// <summary>
		/// Current label size, 100 × 100 mm by default. OnLoadXml replaces it with the loaded
		/// template's size, and OnResizeLabel replaces it with the editor's value.
		/// </summary>
		private SquareDimension _dimension = new SquareDimension(100,100, MeasureSystem.Millimeter);
		/// <summary>
		/// Default size in whole millimetres for new text and barcode items. OnResizeItem rebuilds
		/// it from the item-size editor.
		/// </summary>
		private Rectangle _rect = new Rectangle(0,0, 10, 6);
		/// <summary>
		/// Default 16 × 16 mm box for every QR-type item, whatever the item-size editor holds.
		/// </summary>
		private Rectangle _rectQR = new Rectangle(0,0, 16, 16);
		/// <summary>
		/// Default 5 × 5 mm box for the machining and rotation icon items.
		/// </summary>
		private Rectangle _rectIcon = new Rectangle(0, 0, 5, 5);
		/// <summary>
		/// Font given to new non-barcode items, read from settings in the constructor.
		/// </summary>
		private Font _font;
		/// <summary>
		/// Font given to new Barcode and RearBarcode items, also read from settings.
		/// </summary>
		private Font _barcode;
		/// <summary>
		/// Backing flag for LabelChanged. Set it through the property so the save buttons stay in
		/// step with it.
		/// </summary>
		private bool _changed;

		#region MyEvents
		/// <summary>
		/// True while Select is filling the property controls with lockChanges set. Change handlers
		/// then still update the panel but do not mark the label as changed.
		/// </summary>
		private bool _fromSelect;
		#endregion

		#region Controls
		private IContainer components;
		[Obfuscation(Exclude = true)]
		private LabelsDrawingPanel labelBox;
		[Obfuscation(Exclude = true)]
		private ListView listItems;
		[Obfuscation(Exclude = true)]
		private ImageList imageList;
		[Obfuscation(Exclude = true)]
		private DimentionEditor edtLabelSize;
		[Obfuscation(Exclude = true)]
		private GroupBox groupProperty;
		[Obfuscation(Exclude = true)]
		private TextBox txtTableContentFont;
		[Obfuscation(Exclude = true)]
		private Button btnTableContentFont;
		[Obfuscation(Exclude = true)]
		private NamedValueEditor edtXpos;
		[Obfuscation(Exclude = true)]
		private NamedValueEditor edtYpos;
		[Obfuscation(Exclude = true)]
		private System.Windows.Forms.Label labelFont;
		[Obfuscation(Exclude = true)]
		private GroupBox edtItemLocation;
		[Obfuscation(Exclude = true)]
		private FontDialog fontDialog;
		[Obfuscation(Exclude = true)]
		private GroupBox groupItemSize;
		[Obfuscation(Exclude = true)]
		private NamedValueEditor edtItemLength;
		[Obfuscation(Exclude = true)]
		private NamedValueEditor edtItemWidth;
		[Obfuscation(Exclude = true)]
		private RadioButton rBtnDown;
		[Obfuscation(Exclude = true)]
		private RadioButton rBtnRight;
		[Obfuscation(Exclude = true)]
		private RadioButton rBtnUp;
		[Obfuscation(Exclude = true)]
		private GroupBox grpTextDirection;
		[Obfuscation(Exclude = true)]
		private GroupBox grpTextAlignmentHorizontal;
		[Obfuscation(Exclude = true)]
		private RadioButton rbtAlignmentLeft;
		[Obfuscation(Exclude = true)]
		private RadioButton rbtAlignmentRight;
		[Obfuscation(Exclude = true)]
		private RadioButton rbtAlignmentCenter;
		[Obfuscation(Exclude = true)]
		private Button btnLoad;
		[Obfuscation(Exclude = true)]
		private Button btnSave;
		[Obfuscation(Exclude = true)]
		private System.Windows.Forms.Label nameFile;
		[Obfuscation(Exclude = true)]
		private System.Windows.Forms.Label labelText;
		[Obfuscation(Exclude = true)]
		private TextBox textBoxText;
		[Obfuscation(Exclude = true)]
		private CheckBox chkItemFrame;
		[Obfuscation(Exclude = true)]
		private ToolTip toolTip;
		[Obfuscation(Exclude = true)]
		private Button btnInfo;
		[Obfuscation(Exclude = true)]
		private DimentionEditor edtItemSize;
		[Obfuscation(Exclude = true)]
		private Button btnExit;
		[Obfuscation(Exclude = true)]
		private Button btnSaveAs;
		[Obfuscation(Exclude = true)]
		private GroupBox grpTextAlignmentVertical;
		[Obfuscation(Exclude = true)]
		private RadioButton rbtVertAlignmentBottom;
		[Obfuscation(Exclude = true)]
		private RadioButton rbtVertAlignmentCenter;
		[Obfuscation(Exclude = true)]
		private RadioButton rbtVertAlignmentTop;
		[Obfuscation(Exclude = true)]
		private CheckBox chkWrapByWords;
		private RadioButton rBtnBackward;
		#endregion

		#region Constructors
		/// <summary>
		/// Builds the controls, sets both size editors to millimetres and the default sizes, and
		/// leaves the form in the "nothing selected, nothing changed" state.
		/// </summary>
		public LabelEditorForm()
		{
			// 
			// Required for Windows Form Designer support
			// 
			CyteRel.WinApp.Label.Label.scaleFont = true;

			// Must run before any control field is touched, because every control used below is
			// created here.
			InitializeComponent();

			//Size measures
			edtLabelSize.Initialize(
				MeasureSystem.Length.CreateDefault(1),
				MeasureSystem.Length.CreateDefault(1),
				EV_MODE.Double,
				new MeasuredValue(1, MeasureSystem.Millimeter));
			// The returned editor is registered for error display, so OnResizeLabel can report
			// invalid input through OnInputError.
			SetErrorIconInternal(edtLabelSize);
			// Shows the default 100 × 100 mm size. The panel's label gets the same dimension just
			// below, so the editor and the drawing agree from the start.
			edtLabelSize.Dimension = _dimension;

			edtItemSize.Initialize(
				MeasureSystem.Length.CreateDefault(1),
				MeasureSystem.Length.CreateDefault(1),
				EV_MODE.Double,
				new MeasuredValue(1, MeasureSystem.Millimeter));
			SetErrorIconInternal(edtItemSize);

			// The item-size editor starts at _rect's 10 × 6 mm. First holds the width and Second
			// the height.
			edtItemSize.First.Value = new MeasuredValue( _rect.Width, MeasureSystem.Millimeter);
			edtItemSize.Second.Value = new MeasuredValue( _rect.Height, MeasureSystem.Millimeter);

			//
			labelBox._displayedLabel.Dimension =  _dimension;

			//
			InitListView(listItems,false);

			//
			_font = Settings.Default.LabelFont;
			// The button's Tag carries its preview text box, and OnChangeFont reads the target box
			// from there.
			_barcode = Settings.Default.LabelBarcode;
			//
			btnTableContentFont.Tag = txtTableContentFont;

			//
			HideProperty();
			// Gives the panel a reference back to this form.
			labelBox._ctrl = this;
			// Going through the property disables Save and Save As until the first edit.
			LabelChanged = false;

		}

		#endregion

		#region Private methods

		/// <summary>
		/// Fills a list with the insertable field types. Each row's Tag is the type key that
		/// OnItemChanged, Select, MarkListItem and the F10 check compare against. The image index
		/// points into imageList, whose key names are set in InitializeComponent (0 is text, 3 is
		/// the generic label, 13 is QR). With shortList true, the lines, barcodes, QRcode and
		/// RearQRcode rows are left out. The F10 replace dialog uses that shorter list.
		/// </summary>
		private void InitListView(ListView listItems, bool shortList)
		{
			//images
			listItems.SmallImageList = imageList;
			// Both image lists share one ImageList, so the indices below hold in every view mode.
			listItems.LargeImageList = imageList;
			//list
			ListViewItem lvi = new ListViewItem(Strings.LabelText, 0);
			lvi.Tag = "Text"; listItems.Items.Add(lvi);               //текст
			lvi = new ListViewItem(Strings.QRtext, 13);
			lvi.Tag = "QRtext"; listItems.Items.Add(lvi);               //qr-код
			// Lines are skipped in the short list.
			if (!shortList)
			{
				lvi = new ListViewItem(Strings.LabelLineH, 1);
				lvi.Tag = "LineH"; listItems.Items.Add(lvi);          //горизонтальная линия
				lvi = new ListViewItem(Strings.LabelLineV, 2);
				lvi.Tag = "LineV"; listItems.Items.Add(lvi);          //вертикальная линия
			}
			lvi = new ListViewItem(Strings.LabelTaskNumber, 3);
			lvi.Tag = "TaskNumber"; listItems.Items.Add(lvi);         //номер задания в системе
			lvi = new ListViewItem(Strings.LabelTaskName, 3);
			lvi.Tag = "TaskName"; listItems.Items.Add(lvi);           //имя задания
			lvi = new ListViewItem(Strings.LabelTaskComment, 3);
			lvi.Tag = "TaskComment"; listItems.Items.Add(lvi);        //комментарий задания
			lvi = new ListViewItem(Strings.LabelTaskDate, 6);
			lvi.Tag = "TaskDate"; listItems.Items.Add(lvi);           //дата задания
			lvi = new ListViewItem(Strings.LabelDateNow, 6);
			lvi.Tag = "DateNow"; listItems.Items.Add(lvi);            //тякущая дата
			lvi = new ListViewItem(Strings.LabelNumber, 3);
			lvi.Tag = "Number"; listItems.Items.Add(lvi);             //номер    детали в задании
			lvi = new ListViewItem(Strings.LabelName, 3);
			lvi.Tag = "Name"; listItems.Items.Add(lvi);               //имя детали
			lvi = new ListViewItem(Strings.LabelCode, 3);
			lvi.Tag = "Code"; listItems.Items.Add(lvi);               //код детали
			lvi = new ListViewItem( Strings.LabelDetailComment, 3);
			lvi.Tag = "DetailComment"; listItems.Items.Add(lvi);      //комментарий детали
			lvi = new ListViewItem(Strings.QRcomment, 13);
			lvi.Tag = "QRcomment"; listItems.Items.Add(lvi);            //qr-код детали
			lvi = new ListViewItem(Strings.MapNumber, 3);
			lvi.Tag = "MapNumber"; listItems.Items.Add(lvi);          //номер карты раскроя
			// Barcode and QR code rows are skipped in the short list. QRtext and QRcomment above
			// stay in both lists.
			if (!shortList)
			{
				lvi = new ListViewItem(Strings.LabelBarcode, 8);
				lvi.Tag = "Barcode"; listItems.Items.Add(lvi);            //штрих-код
				lvi = new ListViewItem(Strings.LabelRearBarcode, 8);
				lvi.Tag = "RearBarcode"; listItems.Items.Add(lvi);        //штрих-код оборотной
				lvi = new ListViewItem(Strings.LabelQRcode, 13);
				lvi.Tag = "QRcode"; listItems.Items.Add(lvi);               //qr-код
				lvi = new ListViewItem(Strings.LabelRearQRcode, 13);
				lvi.Tag = "RearQRcode"; listItems.Items.Add(lvi);           //qr-код оборотной
			}
			lvi = new ListViewItem(Strings.LabelMaterialName, 4);
			lvi.Tag = "MaterialName"; listItems.Items.Add(lvi);       //материал детали
			lvi = new ListViewItem(Strings.LabelDetailSize, 7);
			lvi.Tag = "Size"; listItems.Items.Add(lvi);               //размер детали
			lvi = new ListViewItem(Strings.LabelDetailLength, 7);
			lvi.Tag = "Length"; listItems.Items.Add(lvi);             //длина детали
			lvi = new ListViewItem(Strings.LabelDetailWidth, 7);
			lvi.Tag = "Width"; listItems.Items.Add(lvi);              //ширина детали
			lvi = new ListViewItem(Strings.LabelSizeEdged, 7);
			lvi.Tag = "SizeEdges"; listItems.Items.Add(lvi);
			lvi = new ListViewItem(Strings.LabelEdgedLength, 7);
			lvi.Tag = "EdgedLength"; listItems.Items.Add(lvi);
			lvi = new ListViewItem(Strings.LabelEdgedWidth, 7);
			lvi.Tag = "EdgedWidth"; listItems.Items.Add(lvi);
			lvi = new ListViewItem(Strings.LabelBilletSize, 7);
			lvi.Tag = "BilletSize"; listItems.Items.Add(lvi);
			lvi = new ListViewItem(Strings.LabelBilletLength, 7);
			lvi.Tag = "BilletLength"; listItems.Items.Add(lvi);
			lvi = new ListViewItem(Strings.LabelBilletWidth, 7);
			lvi.Tag = "BilletWidth"; listItems.Items.Add(lvi);
			lvi = new ListViewItem(Strings.DetailsQuantity, 3);
			lvi.Tag = "DetailsQuantity"; listItems.Items.Add(lvi);
			lvi = new ListViewItem(Strings.LabelEdges, 5);
			lvi.Tag = "Edges"; listItems.Items.Add(lvi);              //кромка детали
			lvi = new ListViewItem(Strings.EdgeSignLeft, 5);
			lvi.Tag = "EdgeLeft"; listItems.Items.Add(lvi);           //кромка детали (слева)
			lvi = new ListViewItem(Strings.EdgeSignRight, 5);
			lvi.Tag = "EdgeRight"; listItems.Items.Add(lvi);          //кромка детали (справа)
			lvi = new ListViewItem(Strings.EdgeSignBottom, 5);
			lvi.Tag = "EdgeBottom"; listItems.Items.Add(lvi);         //кромка детали (снизу)
			lvi = new ListViewItem(Strings.EdgeSignTop, 5);
			lvi.Tag = "EdgeTop"; listItems.Items.Add(lvi);            //кромка детали (сверху)
			lvi = new ListViewItem(Strings.LabelEdgeThicknessLeft, 5);
			lvi.Tag = "EdgeThicknessLeft"; listItems.Items.Add(lvi); //толщина кромки детали (слева)
			lvi = new ListViewItem(Strings.LabelEdgeThicknessRight, 5);
			lvi.Tag = "EdgeThicknessRight"; listItems.Items.Add(lvi);    //толщина кромки детали (справа)
			lvi = new ListViewItem(Strings.LabelEdgeThicknessBottom, 5);
			lvi.Tag = "EdgeThicknessBottom"; listItems.Items.Add(lvi);   //толщина кромки детали
			lvi = new ListViewItem(Strings.LabelEdgeThicknessTop, 5);
			lvi.Tag = "EdgeThicknessTop"; listItems.Items.Add(lvi);  //толщина кромки детали
			lvi = new ListViewItem(Strings.EdgeMaterialTop, 4);
			lvi.Tag = "EdgeMaterialTop"; listItems.Items.Add(lvi);      //материал кромки спереди
			lvi = new ListViewItem(Strings.EdgeMaterialBottom, 4);
			lvi.Tag = "EdgeMaterialBottom"; listItems.Items.Add(lvi);   //материал кромки сзади
			lvi = new ListViewItem(Strings.EdgeMaterialRight, 4);
			lvi.Tag = "EdgeMaterialRight"; listItems.Items.Add(lvi);      //материал кромки справа
			lvi = new ListViewItem(Strings.EdgeMaterialLeft, 4);
			lvi.Tag = "EdgeMaterialLeft"; listItems.Items.Add(lvi);        //материал кромки слева
			lvi = new ListViewItem(Strings.EdgeAllowanceLeft, 10);
			lvi.Tag = "EdgeAllowanceLeft"; listItems.Items.Add(lvi);     //припуск кромки слева
			lvi = new ListViewItem(Strings.EdgeAllowanceRight, 11);
			lvi.Tag = "EdgeAllowanceRight"; listItems.Items.Add(lvi);       //припуск кромки справа
			lvi = new ListViewItem(Strings.EdgeAllowanceTop, 12);
			lvi.Tag = "EdgeAllowanceTop"; listItems.Items.Add(lvi);        //припуск кромки сверху
			lvi = new ListViewItem(Strings.EdgeAllowanceBottom, 9);
			lvi.Tag = "EdgeAllowanceBottom"; listItems.Items.Add(lvi);  //припуск кромки снизу
			lvi = new ListViewItem(Strings.EdgeLineLeft, 2);
			lvi.Tag = "EdgeLineLeft"; listItems.Items.Add(lvi);        //КРОМКА линия-слева
			lvi = new ListViewItem(Strings.EdgeLineRight, 2);
			lvi.Tag = "EdgeLineRight"; listItems.Items.Add(lvi);    //КРОМКА линия-справа
			lvi = new ListViewItem(Strings.EdgeLineTop, 1);
			lvi.Tag = "EdgeLineTop"; listItems.Items.Add(lvi);      //КРОМКА линия-сверху
			lvi = new ListViewItem(Strings.EdgeLineBottom, 1);
			lvi.Tag = "EdgeLineBottom"; listItems.Items.Add(lvi);

			lvi = new ListViewItem(Strings.Drilling, 14);
			lvi.Tag = "Drilling"; listItems.Items.Add(lvi);
			lvi = new ListViewItem(Strings.Milling, 15);
			lvi.Tag = "Milling"; listItems.Items.Add(lvi);
			lvi = new ListViewItem(Strings.SawCut, 16);
			lvi.Tag = "SawCutTop"; listItems.Items.Add(lvi);
			lvi = new ListViewItem(Strings.DrillingEdge, 17);
			lvi.Tag = "DrillingEdge"; listItems.Items.Add(lvi);
			// This caption is a literal, not a Strings resource, so it does not follow the
			// resource language.
			lvi = new ListViewItem("Поворот детали", 18);
			lvi.Tag = "PanelRotate"; listItems.Items.Add(lvi);

		}

		/// <summary>
		/// Unsaved-changes flag. Setting it also enables or disables Save and Save As, and
		/// OnCheckChanged reads it when the form closes.
		/// </summary>
		public bool LabelChanged
		{
			get
			{
				return _changed;
			}

			set
			{
				_changed = value;
				btnSave.Enabled = _changed;
				btnSaveAs.Enabled = _changed;
			}
		}


		/// <summary>
		/// Handles changes to the default item size. It also runs on the editor's Leave event.
		/// </summary>
		private void OnResizeItem(object sender, EventArgs e)
		{
			string message = string.Empty;
			if (sender == edtItemSize)
			{
				// If either side is invalid, the error is reported and _rect keeps its previous
				// size.
				if ((!edtItemSize.First.IsValid) || (!edtItemSize.Second.IsValid))
				{
					message =  Strings.InvalidItemSize;
					OnInputError(sender, message);
					return; 
				}
				// Both sides are valid, so an empty message is reported for the editor.
				OnInputError(sender, message);
			}  
			
			// Compares the editor's millimetre values with the current integer rectangle. If they
			// differ, _rect is rebuilt and the label is marked changed.
			if(_rect.Height != edtItemSize.Second.Value.ToMillimeter || _rect.Width != edtItemSize.First.Value.ToMillimeter)
				{
				// The cast truncates the values. For example, 25.9 × 8.4 mm becomes a 25 × 8
				// rectangle. Only items created after this point use the new size.
				_rect = new Rectangle(0, 0, (int)edtItemSize.First.Value.ToMillimeter, (int)edtItemSize.Second.Value.ToMillimeter);
				LabelChanged = true;
			}
		}

		/// <summary>
		/// Handles changes to the overall label size, the same way OnResizeItem handles the item
		/// size.
		/// </summary>
		private void OnResizeLabel(object sender, EventArgs e)
		{
			string message = string.Empty;
			if(sender == edtLabelSize)
			{
				// Invalid input is reported and the label keeps its current dimension.
				if ((!edtLabelSize.First.IsValid) || (!edtLabelSize.Second.IsValid))
				{
					message =  Strings.InvalidBilletSize;
					OnInputError(sender, message);
					return; 
				}
				OnInputError(sender, message);
			}

			// Second is compared with Width and First with Length. This is the same pairing the
			// editor's Dimension property carries.
			if(_dimension.Width != edtLabelSize.Second.Value 
				|| _dimension.Length != edtLabelSize.First.Value)
			{
				// Copies the dimension to the panel's label and repaints it, so the drawing area
				// follows the new size.
				_dimension = edtLabelSize.Dimension;
				labelBox._displayedLabel.Dimension =  _dimension;
				labelBox.Invalidate();
				LabelChanged = true;
			}
		}

		/// <summary>
		/// ValueChanged is subscribed here, in the editor's Load handler, instead of in the
		/// constructor. The constructor's own assignments are made before this subscription exists.
		/// </summary>
		private void OnLoadLabelSize(object sender, EventArgs e)
		{
			edtLabelSize.Unit = MeasureSystem.Millimeter;
			edtLabelSize.ValueChanged += OnResizeLabel;
		}

		/// <summary>
		/// Same pattern for the item-size editor: millimetres, then the value-change subscription.
		/// </summary>
		private void OnLoadItemSize(object sender, EventArgs e)
		{
			edtItemSize.Unit = MeasureSystem.Millimeter;
			edtItemSize.ValueChanged += OnResizeItem;
		}

		/// <summary>
		/// Wired to both SelectedIndexChanged and Click. It sets the panel's pending insert from
		/// the selected row, or clears it when nothing is selected.
		/// </summary>
		private void OnItemChanged(object sender, EventArgs e) { 
			// тут добавляем объект в рисовалку			
			if (listItems.SelectedItems.Count == 0)
			{
				// With no pending item, the panel's cursor goes back to the default.
				labelBox._insertItem = null;
				labelBox.Cursor = Cursors.Default;
			}
			else
			{
				// The row's Tag string decides the item's box, font and cursor. The row's visible
				// text becomes the item's text.
				String itemType = (string) listItems.SelectedItems[0].Tag;
				// Barcodes get _rect and the barcode font instead of _font.
				if (( itemType == "Barcode" ) || ( itemType == "RearBarcode" ))
				{
					labelBox._insertItem = new LabelItem(itemType, listItems.SelectedItems[0].Text, _rect, _barcode, 0);
					labelBox.Cursor = Cursors.SizeAll;
				}
				else
					if ((itemType == "QRcode") || (itemType == "RearQRcode") || (itemType == "QRtext") || (itemType == "QRcomment"))
					{
						// All four QR types use the fixed 16 × 16 box.
						labelBox._insertItem = new LabelItem(itemType, listItems.SelectedItems[0].Text, _rectQR, _font, 0);
						labelBox.Cursor = Cursors.SizeAll;
					}
				else
						if (
						(itemType == "LineH")
						|| (itemType == "LineV")
						|| (itemType == "EdgeLineLeft")
						|| (itemType == "EdgeLineRight")
						|| (itemType == "EdgeLineTop")
						|| (itemType == "EdgeLineBottom")
						)
						{
					// линия без размера
						labelBox._insertItem = new LabelItem(itemType, "", new Rectangle(0,0,0,0), _font, 0);
						// Lines start as an empty zero-size rectangle with no text, and use the
						// cross cursor.
						labelBox.Cursor = Cursors.Cross;
				}
						else
						if((itemType == "Drilling") || (itemType == "DrillingEdge") || (itemType == "Milling") ||
						(itemType == "SawCutTop") || (itemType == "PanelRotate")
						)
							{
								// Machining and rotation icons use the 5 × 5 box, with 1 as the
								// final constructor argument where every other branch passes 0.
								labelBox._insertItem = new LabelItem(itemType, listItems.SelectedItems[0].Text, _rectIcon, _font, 1);
								labelBox.Cursor = Cursors.SizeAll;
							}
							else
							{
								// Any other type is a text field with the default box and font.
								labelBox._insertItem = new LabelItem(itemType, listItems.SelectedItems[0].Text, _rect, _font, 0);
				labelBox.Cursor = Cursors.SizeAll;
			}
		}
		}

		/// <summary>
		/// Clears the highlight from every palette row and ends any locked Select pass.
		/// </summary>
		public void UnSelect()
		{
			for (int i = 0; i < listItems.Items.Count; i++)
				listItems.Items[i].BackColor = SystemColors.Window;
			_fromSelect = false;
		}

		/// <summary>
		/// Shows the properties of the panel's selected item, or hides them all for null.
		/// lockChanges stops the control events raised while filling from marking the label as
		/// changed.
		/// </summary>
		public void Select(LabelItem selectItem, bool lockChanges)
		{
			if (selectItem == null)
				HideProperty();
			else
			{
				if (lockChanges) 
					_fromSelect = true;

				//////
				edtItemLength.Value = selectItem.Length;
				// Each assignment below can raise the control's change event. This is why
				// _fromSelect is set first.
				edtItemWidth.Value = selectItem.Width;
				edtXpos.Value = selectItem.X;
				edtYpos.Value = selectItem.Y;

				// The font preview shows the item's font, with text such as "Tahoma  8.25".
				txtTableContentFont.Font = selectItem.Font;
				txtTableContentFont.Text = selectItem.Font.Name + "  " + selectItem.Font.Size.ToString();

				// Checks the radio for the item's direction. The image swap is left to OnChanged,
				// which the check raises.
				if (selectItem.TextDirection == LabelItem.TextDirectionType.Up)
				{
					rBtnUp.Checked = true;
				}
				else if (selectItem.TextDirection == LabelItem.TextDirectionType.Right)
				{
					rBtnRight.Checked = true;
				}
				else if (selectItem.TextDirection == LabelItem.TextDirectionType.Down)
				{
					rBtnDown.Checked = true;
				}
				else if (selectItem.TextDirection == LabelItem.TextDirectionType.Backward)
				{
					rBtnBackward.Checked = true;
				}

				// Horizontal alignment also swaps the button images directly, so that only the
				// matching button shows its selected image.
				if (selectItem.TextAlignment == StringRect.TextAlignmentType.Left) {
					rbtAlignmentLeft.Checked = true;
					rbtAlignmentLeft.Image = Resources.horAligmentLeftSelected;
					rbtAlignmentCenter.Image = Resources.horAligmentCenter;
					rbtAlignmentRight.Image = Resources.horAligmentRight;
				}
				else if (selectItem.TextAlignment == StringRect.TextAlignmentType.Center) {
					rbtAlignmentCenter.Checked = true;
					rbtAlignmentCenter.Image = Resources.horAligmentCenterSelected;
					rbtAlignmentLeft.Image = Resources.horAligmentLeft;
					rbtAlignmentRight.Image = Resources.horAligmentRight;
				}
				else if (selectItem.TextAlignment == StringRect.TextAlignmentType.Right) {
					rbtAlignmentRight.Checked = true;
					rbtAlignmentRight.Image = Resources.horAligmentRightSelected;
					rbtAlignmentLeft.Image = Resources.horAligmentLeft;
					rbtAlignmentCenter.Image = Resources.horAligmentCenter;
				}

				// Vertical alignment only checks the radio here. VertAlignmentChanged swaps the
				// images.
				if (selectItem.VertAlignment == LabelItem.VertAlignmentType.Top) {
					rbtVertAlignmentTop.Checked = true;
				}
				else if (selectItem.VertAlignment == LabelItem.VertAlignmentType.Center) {
					rbtVertAlignmentCenter.Checked = true;
				}
				else if (selectItem.VertAlignment == LabelItem.VertAlignmentType.Bottom) {
					rbtVertAlignmentBottom.Checked = true;
				}

				//////
				textBoxText.Text = selectItem.Text;
				///////
				chkItemFrame.Checked = selectItem.Frame;
				//////
				var wrapEnable = selectItem.CanWrap();
				// The box shows as checked only when the item asks for word wrap and CanWrap
				// allows it. When CanWrap is false, the box is also disabled.
				chkWrapByWords.Checked = selectItem.WrapByWords && wrapEnable;
				chkWrapByWords.Enabled = wrapEnable;

				///////
				if (selectItem.Name == "LineV" || selectItem.Name == "EdgeLineLeft" || selectItem.Name == "EdgeLineRight")
					ShowPropertyLine(true);
				else
					if (selectItem.Name == "LineH" || selectItem.Name == "EdgeLineTop" || selectItem.Name == "EdgeLineBottom")
					ShowPropertyLine(false);
				else
					if (selectItem.Name == "QRcode" || selectItem.Name == "RearQRcode" || selectItem.Name == "QRtext" || selectItem.Name == "QRcomment")
					ShowPropertyQR();
				else
					ShowProperty();
				// Which property controls appear depends on the item name. Vertical lines show
				// only the width editor and horizontal lines only the length editor. QR items show
				// size, position and text. All others show everything. The matching palette row is
				// then highlighted.
				MarkListItem(selectItem);
				// The lock ends here, so later edits by the user count as changes again.
				_fromSelect = false;
			}
		}

		/// <summary>
		/// Highlights in light blue the palette rows whose Tag equals the item's Name, and resets
		/// every other row to the window color.
		/// </summary>
		public void MarkListItem(LabelItem markItem)
		{
			for (int i = 0; i < listItems.Items.Count; i++)
			{
				String itemType = listItems.Items[i].Tag.ToString();

				if (markItem.Name == itemType)
					listItems.Items[i].BackColor = Color.LightBlue;
				else
					listItems.Items[i].BackColor = SystemColors.Window;

			}
		}

		/// <summary>
		/// Hides every item property control. Used when nothing is selected, after a delete, and at
		/// start-up.
		/// </summary>
		private void HideProperty()
		{
			groupItemSize.Hide();
			edtItemLocation.Hide();

			labelFont.Hide();
			txtTableContentFont.Hide();
			btnTableContentFont.Hide();

			//Направление и выравнивание текста
			grpTextDirection.Hide();
			grpTextAlignmentHorizontal.Hide();
			grpTextAlignmentVertical.Hide();

			//Текст, рамка
			labelText.Hide();
			textBoxText.Hide();
			chkItemFrame.Hide();
			chkWrapByWords.Hide();
		}

		/// <summary>
		/// Shows the full property set used by text-like items.
		/// </summary>
		private void ShowProperty()
		{
			edtItemLength.Show();
			edtItemWidth.Show();
			groupItemSize.Show();
			edtItemLocation.Show();

			labelFont.Show();
			txtTableContentFont.Show();
			btnTableContentFont.Show();

			//Направление и выравнивание текста
			grpTextDirection.Show();
			grpTextAlignmentHorizontal.Show();
			grpTextAlignmentVertical.Show();

			//Текст, рамка
			labelText.Show();
			textBoxText.Show();
			chkItemFrame.Show();
			chkWrapByWords.Show();
		}

		/// <summary>
		/// For a line, only one size makes sense. vert true shows the width editor and false shows
		/// the length editor. Font, direction, alignment, text, frame and wrap stay hidden.
		/// </summary>
		private void ShowPropertyLine(bool vert)
		{
			if (vert)
			{
				edtItemLength.Hide();
				edtItemWidth.Show();
			}
			else
			{
				edtItemLength.Show();
				edtItemWidth.Hide();
			}
			groupItemSize.Show();
			edtItemLocation.Show();

			labelFont.Hide();
			txtTableContentFont.Hide();
			btnTableContentFont.Hide();

			//Направление и выравнивание текста
			grpTextDirection.Hide();
			grpTextAlignmentHorizontal.Hide();
			grpTextAlignmentVertical.Hide();

			//Текст, рамка
			labelText.Hide();
			textBoxText.Hide();
			chkItemFrame.Hide();
			chkWrapByWords.Hide();
		}

		/// <summary>
		/// QR items show both size editors, the location editor and the text box, but no font,
		/// direction, alignment, frame or wrap controls.
		/// </summary>
		private void ShowPropertyQR()
		{
			edtItemLength.Show();
			edtItemWidth.Show();
			groupItemSize.Show();
			edtItemLocation.Show();

			labelFont.Hide();
			txtTableContentFont.Hide();
			btnTableContentFont.Hide();

			//Направление и выравнивание текста
			grpTextDirection.Hide();
			grpTextAlignmentHorizontal.Hide();
			grpTextAlignmentVertical.Hide();

			//Текст, рамка
			labelText.Show();
			textBoxText.Show();
			chkItemFrame.Hide();
			chkWrapByWords.Hide();
		}

		/// <summary>
		/// Handler for the font button. The preview box is taken from the button's Tag, and every
		/// check returns quietly if the chain is broken.
		/// </summary>
		private void OnChangeFont(object sender, EventArgs e)
		{
			if(sender == null) return;
			var btn = sender as Button;
			if(btn == null || btn.Tag == null) return;
			var txtFontPreview = btn.Tag as TextBox;
			if(txtFontPreview == null) return;

			// The dialog opens with the font currently shown in the preview.
			fontDialog.Font = txtFontPreview.Font;
			if (fontDialog.ShowDialog() == DialogResult.OK)
			{
				var font = fontDialog.Font;
				// Setting the preview font also raises its FontChanged, and OnUpdateFont rewrites
				// the same "Name  Size" text.
				txtFontPreview.Font = font;
				txtFontPreview.Text = font.Name + "  " + font.Size.ToString();
				// The chosen font goes to the panel, and the label is marked changed whatever
				// _fromSelect holds.
				labelBox.OnFont(font);
				LabelChanged = true;
			}
		}

		/// <summary>
		/// Keeps a font preview box's text in the "Name  Size" form after its font changes or focus
		/// leaves it.
		/// </summary>
		private void OnUpdateFont(object sender, EventArgs e)
		{
			if(sender == null) return;
			var ctrl = sender as TextBox;
			if(ctrl == null) return;
			var currentFont = ctrl.Font;
			ctrl.Text = currentFont.Name + "  " + currentFont.Size.ToString(); 
		}

		/// <summary>
		/// Shared handler for the four position and size editors (ValueChanged, Enter and Leave)
		/// and the four text-direction radios. It forwards the value to the panel's selected item
		/// and then marks the label changed unless a Select pass is running.
		/// </summary>
		private void OnChanged(object sender, EventArgs e)
		{
			if (sender == null) return;
			// NamedValueEditor
			var ctrl = sender as NamedValueEditor;

			// Each editor maps to one panel setter. X and Y are forwarded unchanged.
			if (ctrl != null)
			{
				if (ctrl == edtXpos)
				{
					labelBox.SelectItemX(ctrl.Value);
				}
				else if (ctrl == edtYpos)
				{
					labelBox.SelectItemY(ctrl.Value);
				}
				else if (ctrl == edtItemLength)
				{
					// When the panel returns true for a new length, the width editor is set to the
					// same value. For example, a length of 20 also shows a width of 20. The width
					// branch below mirrors this.
					if (labelBox.SelectItemLength(ctrl.Value))
					{
						edtItemWidth.Value = ctrl.Value;
					}
				}
				else if (ctrl == edtItemWidth)
				{
					if (labelBox.SelectItemWidth(ctrl.Value))
					{
						edtItemLength.Value = ctrl.Value;
					}
				}
			}

			// Направление текста
			var ctrlN = sender as RadioButton;
			// Any radio that reaches this handler is treated as a text-direction button.
			if (ctrlN != null)
			{
				// Right is the default, used for rBtnRight and any other radio routed here.
				var textDirection = LabelItem.TextDirectionType.Right;
				// selected
				if (ctrlN == rBtnDown)
				{
					textDirection = LabelItem.TextDirectionType.Down;
					//img
					rBtnUp.Image = Resources.TextUp;
					rBtnRight.Image = Resources.TextNormal;
					rBtnDown.Image = Resources.TextDownSelected;
					rBtnBackward.Image = Resources.TextBackward;
				}
				else if (ctrlN == rBtnUp)
				{
					textDirection = LabelItem.TextDirectionType.Up;
					//img
					rBtnUp.Image = Resources.TextUpSelected;
					rBtnRight.Image = Resources.TextNormal;
					rBtnDown.Image = Resources.TextDown;
					rBtnBackward.Image = Resources.TextBackward;
				}
				else if (ctrlN == rBtnBackward)
				{
					textDirection = LabelItem.TextDirectionType.Backward;
					//img
					rBtnUp.Image = Resources.TextUp;
					rBtnRight.Image = Resources.TextNormal;
					rBtnDown.Image = Resources.TextDown;
					rBtnBackward.Image = Resources.TextBackwardSelected;
				}
				else
				{
					//img
					rBtnUp.Image = Resources.TextUp;
					rBtnRight.Image = Resources.TextNormalSelected;
					rBtnDown.Image = Resources.TextDown;
					rBtnBackward.Image = Resources.TextBackward;
				}
				// The chosen direction is sent to the panel on every CheckedChanged event, whether
				// the radio was checked or unchecked.
				labelBox.SelectItemVert(textDirection);
			}

			// Runs for both editors and radios, so every non-Select edit enables the save buttons.
			if (_fromSelect == false) LabelChanged = true;
		}

		/// <summary>
		/// Horizontal alignment handler. It acts only for the radio that became checked, so a
		/// switch sends one update instead of one for the old button and one for the new.
		/// </summary>
		private void OnChangedAlignment(object sender, EventArgs e)
		{
			var ctrlN = sender as RadioButton;

			if (ctrlN != null && ctrlN.Checked)
			{
				// Center is the fallback and covers rbtAlignmentCenter.
				StringRect.TextAlignmentType textAlignment = StringRect.TextAlignmentType.Center;
				// selected
				if (ctrlN == rbtAlignmentLeft)
				{
					textAlignment = StringRect.TextAlignmentType.Left;
					//img
					rbtAlignmentLeft.Image = Resources.horAligmentLeftSelected;
					rbtAlignmentCenter.Image = Resources.horAligmentCenter;
					rbtAlignmentRight.Image = Resources.horAligmentRight;
				}
				else if (ctrlN == rbtAlignmentRight)
				{
					textAlignment = StringRect.TextAlignmentType.Right;
					//img
					rbtAlignmentLeft.Image = Resources.horAligmentLeft;
					rbtAlignmentCenter.Image = Resources.horAligmentCenter;
					rbtAlignmentRight.Image = Resources.horAligmentRightSelected;
				}
				else
				{
					//img
					rbtAlignmentLeft.Image = Resources.horAligmentLeft;
					rbtAlignmentCenter.Image = Resources.horAligmentCenterSelected;
					rbtAlignmentRight.Image = Resources.horAligmentRight;
				}
				// The panel applies the alignment to its selected item.
				labelBox.SelectItemAlignment(textAlignment);
				if (_fromSelect == false) LabelChanged = true;
			}
		}

		/// <summary>
		/// Vertical alignment handler, with the same checked-only rule and a Center fallback.
		/// </summary>
		private void VertAlignmentChanged(object sender, EventArgs e)
		{
			var ctrlN = sender as RadioButton;

			if (ctrlN != null && ctrlN.Checked)
			{
				LabelItem.VertAlignmentType vertAlignment = LabelItem.VertAlignmentType.Center;
	      {
		      // selected
		      if (ctrlN == rbtVertAlignmentTop)
		      {
			      vertAlignment = LabelItem.VertAlignmentType.Top;
			      //img
			      rbtVertAlignmentTop.Image = Resources.vertAligmentTopSelected;
			      rbtVertAlignmentBottom.Image = Resources.vertAligmentBottom;
			      rbtVertAlignmentCenter.Image = Resources.vertAligmentCenter;
		      }
		      else if (ctrlN == rbtVertAlignmentBottom)
		      {
			      vertAlignment = LabelItem.VertAlignmentType.Bottom;
			      //img
			      rbtVertAlignmentTop.Image = Resources.vertAligmentTop;
			      rbtVertAlignmentBottom.Image = Resources.vertAligmentBottomSelected;
			      rbtVertAlignmentCenter.Image = Resources.vertAligmentCenter;
		      }
		      else
		      {
			      //img
			      rbtVertAlignmentTop.Image = Resources.vertAligmentTop;
			      rbtVertAlignmentBottom.Image = Resources.vertAligmentBottom;
			      rbtVertAlignmentCenter.Image = Resources.vertAligmentCenterSelected;
		      }
	      }

		      // Sends the vertical alignment to the panel's selected item and marks a change
		      // unless a Select pass is running.
		      labelBox.SelectItemVertAlignment(vertAlignment);
		      if (_fromSelect == false) LabelChanged = true;
			}
		}

		/// <summary>
		/// Asks for a target file and writes the template there as XML. On success, it records the
		/// path as the current file in nameFile and in settings.
		/// </summary>
		private void OnSaveAsXml(object sender, EventArgs e)
		{
			var dlg = new SaveFileDialog();

			string folder = string.Empty;
			// Any exception from GetDirectoryName is swallowed, which leaves folder empty so no
			// starting directory is set.
			try
			{
				folder = System.IO.Path.GetDirectoryName(Settings.Default.LabelTemplateFile);
			}
			catch { }

			if (!string.IsNullOrEmpty(folder))
			{
				// A remembered folder that no longer exists falls back to the root of drive C.
				if (new DirectoryInfo(folder).Exists)
				{
					dlg.InitialDirectory = folder;
				}
				else
				{
					dlg.InitialDirectory = @"C:\";					
				}
			}
			
			dlg.Filter = Strings.XmlOnlyDialogFilter; //Конструктор этикеток
			{
				// The default file name is the part of the resource template name after its last
				// backslash. For "x\\y\\label.xml" that gives "label.xml".
				var sub = Strings.LabelTemplateName.LastIndexOf('\\');
				if (sub != -1) 
					dlg.FileName = Strings.LabelTemplateName.Substring(sub + 1);
			}
			// The current file's name, if there is one, replaces that default.
			if(! string.IsNullOrEmpty(nameFile.Text))
			{
				var sub = nameFile.Text.LastIndexOf('\\');
				if (sub != -1) 
					dlg.FileName = nameFile.Text.Substring(sub + 1);
			}
			dlg.AddExtension = true;
			dlg.RestoreDirectory = true;
			dlg.CreatePrompt = false;
			// AddExtension completes a name typed without an extension, and OverwritePrompt asks
			// before an existing file is replaced.
			dlg.OverwritePrompt = true;
			dlg.SupportMultiDottedExtensions = true;
			dlg.Title = Strings.SaveLabelTemplate;
				if (dlg.ShowDialog() == DialogResult.OK)
			{
				// Stores the dialog's InitialDirectory, the value set before the dialog opened, as
				// LabelFolder.
				Settings.Default.LabelFolder = dlg.InitialDirectory;
				Settings.Default.Save();

					try
					{
						// OpenFile opens the chosen file for writing.
						Stream fs = dlg.OpenFile();
						if (fs != null)
						{
							using (fs)
							{
								nameFile.Text = dlg.FileName;
								// The selected item lives in _selectItem, so it is written back
								// into the template's list at its index before writing. Index -1
								// means nothing is selected.
								if (labelBox.SelectItemIndex >= 0)
									labelBox._displayedLabel.Template._labelItemsList[labelBox.SelectItemIndex] = labelBox._selectItem;
								labelBox._displayedLabel.Template.WriteXml(fs);
							}
						}
						// These run only if writing did not throw. After a failure, the label
						// stays marked as changed and the old path is kept.
						LabelChanged = false;
						Settings.Default.LabelTemplateFile = dlg.FileName;
						Settings.Default.Save();
					
					}
					catch (Exception ex)
					{
						// The error text is prefixed with the resource message and shown.
						MessageBox.Show(Strings.FileWriteError + ex.Message);
					}
			}
		}

		/// <summary>
		/// Writes to the current file without a dialog. With no current file it falls back to Save
		/// As.
		/// </summary>
		private void OnSaveXml(object sender, EventArgs e)
		{
			var fileLabel = nameFile.Text;
			if (string.IsNullOrEmpty(fileLabel))
			{
				OnSaveAsXml(sender, e);
				return;
			}

		  // A missing directory is created first, so a saved path whose folder was removed can
		  // still be written.
		  var fileLabelInfo = new FileInfo(fileLabel);
		  var folder = fileLabelInfo.Directory;
		  if (!folder.Exists)
		  {
		    folder.Create();
		  }

			try
			{
		    // FileInfo.Create creates the file or overwrites an existing one.
		    using (var fs = fileLabelInfo.Create())
		    {
		      if (fs != null)
		      {
		        using (fs)
		        {
		          // запишем изменения
		          if (labelBox.SelectItemIndex >= 0)
		            labelBox._displayedLabel.Template._labelItemsList[labelBox.SelectItemIndex] = labelBox._selectItem;
		          // As in Save As, the selected item is written back into the list before writing.
		          labelBox._displayedLabel.Template.WriteXml(fs);
		        }

		        fs.Close();
		      }
		    }

				// Reached only after a successful write. A failed write shows a message and keeps
				// the unsaved flag.
				LabelChanged = false;
			}
			catch (Exception ex)
			{
				MessageBox.Show(Strings.FileWriteError + ex.Message);
			}
		}

		/// <summary>
		/// Replaces the edited template with one chosen from a file. All selection and
		/// pending-insert state is cleared first, so no stale item can be written back into the new
		/// list.
		/// </summary>
		private void OnLoadXml(object sender, EventArgs e)
		{
			var cur = Cursor;
			// Select(null, ...) hides the property controls.
			UnSelect(); Select(null, true);
			labelBox._insertItem = null; labelBox._selectItem = null;
			labelBox.SelectItemIndex = -1; labelBox.Refresh();
			// Offers to save unsaved changes before the current template is replaced. The event
			// arguments are not used.
			OnCheckChanged(null, null);

			// 
			string newFile = labelBox._displayedLabel.Template.SelectXml(Settings.Default.LabelTemplateFile);
			// A null or empty result from SelectXml leaves the current template and file name
			// unchanged.
			if (!string.IsNullOrEmpty(newFile))
			{
				Settings.Default.LabelTemplateFile = newFile;
				Settings.Default.Save();

				nameFile.Text = newFile;
				// The list is emptied before loading, so the file's items are not appended to the
				// old ones.
				labelBox._displayedLabel.Template._labelItemsList.Clear();
				labelBox._displayedLabel.Template.LoadXml(newFile);

				// The label size comes from the loaded template and is shown in the size editor.
				_dimension = labelBox._displayedLabel.Template._dimension;
				edtLabelSize.Dimension = _dimension;

				// Every edge-line item gets the black pen after loading.
				for (int i = 0; i < labelBox._displayedLabel.Template._labelItemsList.Count; i++)
				{
					LabelItem item = labelBox._displayedLabel.Template._labelItemsList[i];
					if (item.Name == "EdgeLineLeft" || item.Name == "EdgeLineRight" || item.Name == "EdgeLineTop" || item.Name == "EdgeLineBottom")
					{
						item.pen = Pens.Black;
					}
				}
				labelBox.Refresh();

				LabelChanged = false;
			}
			// The cursor saved on entry is restored.
			Cursor = cur;
		}





		#region MyKeys
		/// <summary>
		/// Escape goes to the panel's OnEscape and is kept from the base dialog-key handling. All
		/// other keys take the normal path.
		/// </summary>
		protected override bool ProcessDialogKey(Keys keyData)
		{
			switch(keyData)
			{
				case Keys.Escape:
					labelBox.OnEscape();
					break;
				default: return base.ProcessDialogKey(keyData);
			}
			return false;
		}

		#endregion
		/// <summary>
		/// Key handler for the drawing panel: Delete removes the selected item, Tab is passed to
		/// the panel, Ctrl+S saves, and F10 swaps the selected field for another type.
		/// </summary>
		private void OnKey(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Only the modifier bits are kept, to test for Control with S.
			Keys modifiers = e.KeyData & Keys.Modifiers;
			switch(e.KeyCode)
			{
				// The property controls are hidden and the label marked changed only when the
				// panel reports that it deleted something.
				case Keys.Delete:
					if( labelBox.tryDelete() == true)
					{
						HideProperty();
						LabelChanged = true;
					}
					break;
				case Keys.Tab:
					labelBox.OnTab();
					break;
				// Ctrl+S saves to the current file, or opens Save As if there is none.
				case Keys.S:
					if ((modifiers & Keys.Control) != 0)
						OnSaveXml(null, EventArgs.Empty);
					break;
			}

			if (e.KeyCode == Keys.F10)
			{// ChangeText
				// F10 does nothing without a selection, or for lines, barcodes and QR items. Only
				// text-like fields can be swapped.
				if (labelBox._selectItem == null ||
				   labelBox._selectItem.Name == "LineH" || 
				labelBox._selectItem.Name == "LineV" || 
				labelBox._selectItem.Name == "EdgeLineLeft" ||  
				labelBox._selectItem.Name == "EdgeLineRight" ||  
				labelBox._selectItem.Name == "EdgeLineTop" ||
				labelBox._selectItem.Name == "EdgeLineBottom" ||
				labelBox._selectItem.Name == "Barcode" ||
				labelBox._selectItem.Name == "RearBarcode" ||  
				labelBox._selectItem.Name == "QRcode" ||
				labelBox._selectItem.Name == "RearQRcode" ||
				labelBox._selectItem.Name == "QRtext" ||
				labelBox._selectItem.Name == "QRcomment"
				) return;
				// The dialog is given the item's current text and a palette built with the short
				// list.
				ItemChangeForm itemchangeform = new ItemChangeForm(labelBox._selectItem.Text);

				InitListView(itemchangeform.GetListItems(), true);
				if (itemchangeform.ShowDialog() == DialogResult.OK)
				{
					string selectedItemTag = itemchangeform.GetSelectedItemTag;
					string selectedItemText = itemchangeform.GetSelectedItemText;
					// A null tag means nothing was picked, and the item is left as it was.
					if (selectedItemTag == null)
						return;
					else
					{
						// The panel renames the selected item to the chosen type and text.
						labelBox.NewItemName(selectedItemTag, selectedItemText);
						LabelChanged = true;
					}
				}
			}
		}

		#region Текст, рамка

		/// <summary>
		/// Each keystroke in the text box updates the selected item's text.
		/// </summary>
		private void OnTextChanged(object sender, EventArgs e)
		{
			this.labelBox.SelectItemText(textBoxText.Text);
			if (_fromSelect == false) LabelChanged = true;
		}

		/// <summary>
		/// The frame checkbox sets the selected item's frame flag.
		/// </summary>
		private void OnFrame(object sender, EventArgs e)
		{
			this.labelBox.SelectItemFrame(chkItemFrame.Checked);
			if (_fromSelect == false) LabelChanged = true;
		}

		#endregion

		#endregion

		#region Button handlers
		private void OnAbout(object sender, EventArgs e)
		{
			new AboutBox().ShowDialog();
		}

		/// <summary>
		/// Closing raises FormClosing, which runs the unsaved-changes check in OnCheckChanged.
		/// </summary>
		private void OnExit(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// FormClosing handler, also called directly by OnLoadXml with null arguments. It asks to
		/// save only when there are unsaved changes.
		/// </summary>
		private void OnCheckChanged(object sender, FormClosingEventArgs e)
		{
			// Закроем окно конструктора с подтверждением если были изменения
			if (_changed)
			{
				// OK saves through OnSaveXml. Cancel only skips saving: the close or load goes on,
				// because e.Cancel is never set.
				if (MessageBox.Show(Strings.SaveChanges, Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
				{
					OnSaveXml(null, EventArgs.Empty);
				}
			}
		}
		/// <summary>
		/// The wrap checkbox sets the selected item's word-wrap flag.
		/// </summary>
		private void OnWrap(object sender, EventArgs e)
		{
			this.labelBox.SelectItemWrap(chkWrapByWords.Checked);
			if (_fromSelect == false) LabelChanged = true;
		}
		#endregion

		#region Windows Form Designer generated code

		/// <summary>
		/// Disposes the component container, which owns the image list and tooltip, then the base
		/// form.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates and lays out the controls from resources and wires their events. The palette
		/// list gets both SelectedIndexChanged and Click. Each size editor gets Load and Leave.
		/// Each position and size value editor gets ValueChanged, Enter and Leave, all routed to
		/// OnChanged. The panel's KeyDown goes to OnKey and FormClosing to OnCheckChanged. The
		/// image list key order fixes the icon indices that InitListView uses. The panel's
		/// SelectItemIndex starts at -1, which the save code reads as no selection.
		/// </summary>
		private void InitializeComponent()
		{
			components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(LabelEditorForm));
			listItems = new ListView();
			imageList = new ImageList(components);
			edtLabelSize = new DimentionEditor();
			groupProperty = new GroupBox();
			chkWrapByWords = new CheckBox();
			grpTextAlignmentVertical = new GroupBox();
			rbtVertAlignmentBottom = new RadioButton();
			rbtVertAlignmentCenter = new RadioButton();
			rbtVertAlignmentTop = new RadioButton();
			chkItemFrame = new CheckBox();
			labelText = new System.Windows.Forms.Label();
			textBoxText = new TextBox();
			grpTextAlignmentHorizontal = new GroupBox();
			rbtAlignmentLeft = new RadioButton();
			rbtAlignmentRight = new RadioButton();
			rbtAlignmentCenter = new RadioButton();
			grpTextDirection = new GroupBox();
			rBtnBackward = new RadioButton();
			rBtnUp = new RadioButton();
			rBtnDown = new RadioButton();
			rBtnRight = new RadioButton();
			groupItemSize = new GroupBox();
			edtItemLength = new NamedValueEditor();
			edtItemWidth = new NamedValueEditor();
			labelFont = new System.Windows.Forms.Label();
			edtItemLocation = new GroupBox();
			edtXpos = new NamedValueEditor();
			edtYpos = new NamedValueEditor();
			txtTableContentFont = new TextBox();
			btnTableContentFont = new Button();
			fontDialog = new FontDialog();
			nameFile = new System.Windows.Forms.Label();
			toolTip = new ToolTip(components);
			btnSaveAs = new Button();
			btnExit = new Button();
			btnInfo = new Button();
			btnSave = new Button();
			btnLoad = new Button();
			edtItemSize = new DimentionEditor();
			labelBox = new LabelsDrawingPanel();
			groupProperty.SuspendLayout();
			grpTextAlignmentVertical.SuspendLayout();
			grpTextAlignmentHorizontal.SuspendLayout();
			grpTextDirection.SuspendLayout();
			groupItemSize.SuspendLayout();
			edtItemLocation.SuspendLayout();
			((ISupportInitialize)(labelBox)).BeginInit();
			SuspendLayout();
			// 
			// listItems
			// 
			resources.ApplyResources(listItems, "listItems");
			listItems.HideSelection = false;
			listItems.MultiSelect = false;
			listItems.Name = "listItems";
			toolTip.SetToolTip(listItems, resources.GetString("listItems.ToolTip"));
			listItems.UseCompatibleStateImageBehavior = false;
			listItems.View = View.List;
			listItems.SelectedIndexChanged += new EventHandler(OnItemChanged);
			listItems.Click += new EventHandler(OnItemChanged);
			// 
			// imageList
			// 
			imageList.ImageStream = ((ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
			imageList.TransparentColor = Color.Transparent;
			imageList.Images.SetKeyName(0, "Text.png");
			imageList.Images.SetKeyName(1, "LineHor.png");
			imageList.Images.SetKeyName(2, "LineVert.png");
			imageList.Images.SetKeyName(3, "label.png");
			imageList.Images.SetKeyName(4, "Material.png");
			imageList.Images.SetKeyName(5, "Edge.png");
			imageList.Images.SetKeyName(6, "Calendar_x16.png");
			imageList.Images.SetKeyName(7, "Dimension-Horz.png");
			imageList.Images.SetKeyName(8, "barcode_x16.png");
			imageList.Images.SetKeyName(9, "BottomBorderArrow.png");
			imageList.Images.SetKeyName(10, "LeftBorderArrow.png");
			imageList.Images.SetKeyName(11, "RightBorderArrow.png");
			imageList.Images.SetKeyName(12, "TopBorderArrow.png");
			imageList.Images.SetKeyName(13, "qrcode_x16.png");
			imageList.Images.SetKeyName(14, "DrillingSmall.png");
			imageList.Images.SetKeyName(15, "MillingSmall.png");
			imageList.Images.SetKeyName(16, "SawCutTopSmall.png");
			imageList.Images.SetKeyName(17, "DrillingEdgeSmall.png");
			imageList.Images.SetKeyName(18, "rotateSmall.png");
			// 
			// edtLabelSize
			// 
			resources.ApplyResources(edtLabelSize, "edtLabelSize");
			edtLabelSize.Name = "edtLabelSize";
			edtLabelSize.ReadOnly = false;
			toolTip.SetToolTip(edtLabelSize, resources.GetString("edtLabelSize.ToolTip"));
			edtLabelSize.Load += new EventHandler(OnLoadLabelSize);
			edtLabelSize.Leave += new EventHandler(OnResizeLabel);
			// 
			// groupProperty
			// 
			resources.ApplyResources(groupProperty, "groupProperty");
			groupProperty.Controls.Add(chkWrapByWords);
			groupProperty.Controls.Add(grpTextAlignmentVertical);
			groupProperty.Controls.Add(chkItemFrame);
			groupProperty.Controls.Add(labelText);
			groupProperty.Controls.Add(textBoxText);
			groupProperty.Controls.Add(grpTextAlignmentHorizontal);
			groupProperty.Controls.Add(grpTextDirection);
			groupProperty.Controls.Add(groupItemSize);
			groupProperty.Controls.Add(labelFont);
			groupProperty.Controls.Add(edtItemLocation);
			groupProperty.Controls.Add(txtTableContentFont);
			groupProperty.Controls.Add(btnTableContentFont);
			groupProperty.Name = "groupProperty";
			groupProperty.TabStop = false;
			toolTip.SetToolTip(groupProperty, resources.GetString("groupProperty.ToolTip"));
			// 
			// chkWrapByWords
			// 
			resources.ApplyResources(chkWrapByWords, "chkWrapByWords");
			chkWrapByWords.Name = "chkWrapByWords";
			toolTip.SetToolTip(chkWrapByWords, resources.GetString("chkWrapByWords.ToolTip"));
			chkWrapByWords.UseVisualStyleBackColor = true;
			chkWrapByWords.CheckedChanged += new EventHandler(OnWrap);
			// 
			// grpTextAlignmentVertical
			// 
			resources.ApplyResources(grpTextAlignmentVertical, "grpTextAlignmentVertical");
			grpTextAlignmentVertical.Controls.Add(rbtVertAlignmentBottom);
			grpTextAlignmentVertical.Controls.Add(rbtVertAlignmentCenter);
			grpTextAlignmentVertical.Controls.Add(rbtVertAlignmentTop);
			grpTextAlignmentVertical.Name = "grpTextAlignmentVertical";
			grpTextAlignmentVertical.TabStop = false;
			toolTip.SetToolTip(grpTextAlignmentVertical, resources.GetString("grpTextAlignmentVertical.ToolTip"));
			// 
			// rbtVertAlignmentBottom
			// 
			resources.ApplyResources(rbtVertAlignmentBottom, "rbtVertAlignmentBottom");
			rbtVertAlignmentBottom.Image = Resources.vertAligmentBottom;
			rbtVertAlignmentBottom.Name = "rbtVertAlignmentBottom";
			rbtVertAlignmentBottom.TabStop = true;
			toolTip.SetToolTip(rbtVertAlignmentBottom, resources.GetString("rbtVertAlignmentBottom.ToolTip"));
			rbtVertAlignmentBottom.UseVisualStyleBackColor = true;
			rbtVertAlignmentBottom.CheckedChanged += new EventHandler(VertAlignmentChanged);
			// 
			// rbtVertAlignmentCenter
			// 
			resources.ApplyResources(rbtVertAlignmentCenter, "rbtVertAlignmentCenter");
			rbtVertAlignmentCenter.Image = Resources.vertAligmentCenter;
			rbtVertAlignmentCenter.Name = "rbtVertAlignmentCenter";
			rbtVertAlignmentCenter.TabStop = true;
			toolTip.SetToolTip(rbtVertAlignmentCenter, resources.GetString("rbtVertAlignmentCenter.ToolTip"));
			rbtVertAlignmentCenter.UseVisualStyleBackColor = true;
			rbtVertAlignmentCenter.CheckedChanged += new EventHandler(VertAlignmentChanged);
			// 
			// rbtVertAlignmentTop
			// 
			resources.ApplyResources(rbtVertAlignmentTop, "rbtVertAlignmentTop");
			rbtVertAlignmentTop.Image = Resources.vertAligmentTop;
			rbtVertAlignmentTop.Name = "rbtVertAlignmentTop";
			rbtVertAlignmentTop.TabStop = true;
			toolTip.SetToolTip(rbtVertAlignmentTop, resources.GetString("rbtVertAlignmentTop.ToolTip"));
			rbtVertAlignmentTop.UseVisualStyleBackColor = true;
			rbtVertAlignmentTop.CheckedChanged += new EventHandler(VertAlignmentChanged);
			// 
			// chkItemFrame
			// 
			resources.ApplyResources(chkItemFrame, "chkItemFrame");
			chkItemFrame.Name = "chkItemFrame";
			toolTip.SetToolTip(chkItemFrame, resources.GetString("chkItemFrame.ToolTip"));
			chkItemFrame.UseVisualStyleBackColor = true;
			chkItemFrame.CheckedChanged += new EventHandler(OnFrame);
			// 
			// labelText
			// 
			resources.ApplyResources(labelText, "labelText");
			labelText.Name = "labelText";
			toolTip.SetToolTip(labelText, resources.GetString("labelText.ToolTip"));
			// 
			// textBoxText
			// 
			resources.ApplyResources(textBoxText, "textBoxText");
			textBoxText.Name = "textBoxText";
			toolTip.SetToolTip(textBoxText, resources.GetString("textBoxText.ToolTip"));
			textBoxText.TextChanged += new EventHandler(OnTextChanged);
			// 
			// grpTextAlignmentHorizontal
			// 
			resources.ApplyResources(grpTextAlignmentHorizontal, "grpTextAlignmentHorizontal");
			grpTextAlignmentHorizontal.Controls.Add(rbtAlignmentLeft);
			grpTextAlignmentHorizontal.Controls.Add(rbtAlignmentRight);
			grpTextAlignmentHorizontal.Controls.Add(rbtAlignmentCenter);
			grpTextAlignmentHorizontal.Name = "grpTextAlignmentHorizontal";
			grpTextAlignmentHorizontal.TabStop = false;
			toolTip.SetToolTip(grpTextAlignmentHorizontal, resources.GetString("grpTextAlignmentHorizontal.ToolTip"));
			// 
			// rbtAlignmentLeft
			// 
			resources.ApplyResources(rbtAlignmentLeft, "rbtAlignmentLeft");
			rbtAlignmentLeft.Image = Resources.horAligmentLeft;
			rbtAlignmentLeft.Name = "rbtAlignmentLeft";
			rbtAlignmentLeft.TabStop = true;
			toolTip.SetToolTip(rbtAlignmentLeft, resources.GetString("rbtAlignmentLeft.ToolTip"));
			rbtAlignmentLeft.UseVisualStyleBackColor = true;
			rbtAlignmentLeft.CheckedChanged += new EventHandler(OnChangedAlignment);
			// 
			// rbtAlignmentRight
			// 
			resources.ApplyResources(rbtAlignmentRight, "rbtAlignmentRight");
			rbtAlignmentRight.Image = Resources.horAligmentRight;
			rbtAlignmentRight.Name = "rbtAlignmentRight";
			rbtAlignmentRight.TabStop = true;
			toolTip.SetToolTip(rbtAlignmentRight, resources.GetString("rbtAlignmentRight.ToolTip"));
			rbtAlignmentRight.UseVisualStyleBackColor = true;
			rbtAlignmentRight.CheckedChanged += new EventHandler(OnChangedAlignment);
			// 
			// rbtAlignmentCenter
			// 
			resources.ApplyResources(rbtAlignmentCenter, "rbtAlignmentCenter");
			rbtAlignmentCenter.Image = Resources.horAligmentCenter;
			rbtAlignmentCenter.Name = "rbtAlignmentCenter";
			rbtAlignmentCenter.TabStop = true;
			toolTip.SetToolTip(rbtAlignmentCenter, resources.GetString("rbtAlignmentCenter.ToolTip"));
			rbtAlignmentCenter.UseVisualStyleBackColor = true;
			rbtAlignmentCenter.CheckedChanged += new EventHandler(OnChangedAlignment);
			// 
			// grpTextDirection
			// 
			resources.ApplyResources(grpTextDirection, "grpTextDirection");
			grpTextDirection.Controls.Add(rBtnBackward);
			grpTextDirection.Controls.Add(rBtnUp);
			grpTextDirection.Controls.Add(rBtnDown);
			grpTextDirection.Controls.Add(rBtnRight);
			grpTextDirection.Name = "grpTextDirection";
			grpTextDirection.TabStop = false;
			toolTip.SetToolTip(grpTextDirection, resources.GetString("grpTextDirection.ToolTip"));
			// 
			// rBtnBackward
			// 
			resources.ApplyResources(rBtnBackward, "rBtnBackward");
			rBtnBackward.Image = Resources.TextBackward;
			rBtnBackward.Name = "rBtnBackward";
			rBtnBackward.TabStop = true;
			toolTip.SetToolTip(rBtnBackward, resources.GetString("rBtnBackward.ToolTip"));
			rBtnBackward.UseVisualStyleBackColor = true;
			rBtnBackward.CheckedChanged += new EventHandler(OnChanged);
			// 
			// rBtnUp
			// 
			resources.ApplyResources(rBtnUp, "rBtnUp");
			rBtnUp.Image = Resources.TextUp;
			rBtnUp.Name = "rBtnUp";
			rBtnUp.TabStop = true;
			toolTip.SetToolTip(rBtnUp, resources.GetString("rBtnUp.ToolTip"));
			rBtnUp.UseVisualStyleBackColor = true;
			rBtnUp.CheckedChanged += new EventHandler(OnChanged);
			// 
			// rBtnDown
			// 
			resources.ApplyResources(rBtnDown, "rBtnDown");
			rBtnDown.Image = Resources.TextDown;
			rBtnDown.Name = "rBtnDown";
			rBtnDown.TabStop = true;
			toolTip.SetToolTip(rBtnDown, resources.GetString("rBtnDown.ToolTip"));
			rBtnDown.UseVisualStyleBackColor = true;
			rBtnDown.CheckedChanged += new EventHandler(OnChanged);
			// 
			// rBtnRight
			// 
			resources.ApplyResources(rBtnRight, "rBtnRight");
			rBtnRight.Image = Resources.TextNormal;
			rBtnRight.Name = "rBtnRight";
			rBtnRight.TabStop = true;
			toolTip.SetToolTip(rBtnRight, resources.GetString("rBtnRight.ToolTip"));
			rBtnRight.UseVisualStyleBackColor = true;
			rBtnRight.CheckedChanged += new EventHandler(OnChanged);
			// 
			// groupItemSize
			// 
			resources.ApplyResources(groupItemSize, "groupItemSize");
			groupItemSize.Controls.Add(edtItemLength);
			groupItemSize.Controls.Add(edtItemWidth);
			groupItemSize.Name = "groupItemSize";
			groupItemSize.TabStop = false;
			toolTip.SetToolTip(groupItemSize, resources.GetString("groupItemSize.ToolTip"));
			// 
			// edtItemLength
			// 
			resources.ApplyResources(edtItemLength, "edtItemLength");
			edtItemLength.Name = "edtItemLength";
			edtItemLength.Precision = 1;
			edtItemLength.ReadOnly = false;
			edtItemLength.State = TDVR.Normal;
			toolTip.SetToolTip(edtItemLength, resources.GetString("edtItemLength.ToolTip"));
			edtItemLength.ValueChanged += new EventHandler(OnChanged);
			edtItemLength.Enter += new EventHandler(OnChanged);
			edtItemLength.Leave += new EventHandler(OnChanged);
			// 
			// edtItemWidth
			// 
			resources.ApplyResources(edtItemWidth, "edtItemWidth");
			edtItemWidth.Name = "edtItemWidth";
			edtItemWidth.Precision = 1;
			edtItemWidth.ReadOnly = false;
			edtItemWidth.State = TDVR.Normal;
			toolTip.SetToolTip(edtItemWidth, resources.GetString("edtItemWidth.ToolTip"));
			edtItemWidth.ValueChanged += new EventHandler(OnChanged);
			edtItemWidth.Enter += new EventHandler(OnChanged);
			edtItemWidth.Leave += new EventHandler(OnChanged);
			// 
			// labelFont
			// 
			resources.ApplyResources(labelFont, "labelFont");
			labelFont.Name = "labelFont";
			toolTip.SetToolTip(labelFont, resources.GetString("labelFont.ToolTip"));
			// 
			// edtItemLocation
			// 
			resources.ApplyResources(edtItemLocation, "edtItemLocation");
			edtItemLocation.Controls.Add(edtXpos);
			edtItemLocation.Controls.Add(edtYpos);
			edtItemLocation.Name = "edtItemLocation";
			edtItemLocation.TabStop = false;
			toolTip.SetToolTip(edtItemLocation, resources.GetString("edtItemLocation.ToolTip"));
			// 
			// edtXpos
			// 
			resources.ApplyResources(edtXpos, "edtXpos");
			edtXpos.Name = "edtXpos";
			edtXpos.Precision = 1;
			edtXpos.ReadOnly = false;
			edtXpos.State = TDVR.Normal;
			toolTip.SetToolTip(edtXpos, resources.GetString("edtXpos.ToolTip"));
			edtXpos.ValueChanged += new EventHandler(OnChanged);
			edtXpos.Enter += new EventHandler(OnChanged);
			edtXpos.Leave += new EventHandler(OnChanged);
			// 
			// edtYpos
			// 
			resources.ApplyResources(edtYpos, "edtYpos");
			edtYpos.Name = "edtYpos";
			edtYpos.Precision = 1;
			edtYpos.ReadOnly = false;
			edtYpos.State = TDVR.Normal;
			toolTip.SetToolTip(edtYpos, resources.GetString("edtYpos.ToolTip"));
			edtYpos.ValueChanged += new EventHandler(OnChanged);
			edtYpos.Enter += new EventHandler(OnChanged);
			edtYpos.Leave += new EventHandler(OnChanged);
			// 
			// txtTableContentFont
			// 
			resources.ApplyResources(txtTableContentFont, "txtTableContentFont");
			txtTableContentFont.Name = "txtTableContentFont";
			toolTip.SetToolTip(txtTableContentFont, resources.GetString("txtTableContentFont.ToolTip"));
			txtTableContentFont.FontChanged += new EventHandler(OnUpdateFont);
			txtTableContentFont.Leave += new EventHandler(OnUpdateFont);
			// 
			// btnTableContentFont
			// 
			resources.ApplyResources(btnTableContentFont, "btnTableContentFont");
			btnTableContentFont.Image = Resources.font;
			btnTableContentFont.Name = "btnTableContentFont";
			toolTip.SetToolTip(btnTableContentFont, resources.GetString("btnTableContentFont.ToolTip"));
			btnTableContentFont.UseVisualStyleBackColor = true;
			btnTableContentFont.Click += new EventHandler(OnChangeFont);
			// 
			// fontDialog
			// 
			fontDialog.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
			// 
			// nameFile
			// 
			resources.ApplyResources(nameFile, "nameFile");
			nameFile.Name = "nameFile";
			toolTip.SetToolTip(nameFile, resources.GetString("nameFile.ToolTip"));
			// 
			// btnSaveAs
			// 
			resources.ApplyResources(btnSaveAs, "btnSaveAs");
			btnSaveAs.Image = Resources.SaveAs;
			btnSaveAs.Name = "btnSaveAs";
			toolTip.SetToolTip(btnSaveAs, resources.GetString("btnSaveAs.ToolTip"));
			btnSaveAs.UseVisualStyleBackColor = true;
			btnSaveAs.Click += new EventHandler(OnSaveAsXml);
			// 
			// btnExit
			// 
			resources.ApplyResources(btnExit, "btnExit");
			btnExit.DialogResult = DialogResult.Cancel;
			btnExit.Image = Resources.Log_Out_32x32;
			btnExit.Name = "btnExit";
			toolTip.SetToolTip(btnExit, resources.GetString("btnExit.ToolTip"));
			btnExit.UseVisualStyleBackColor = true;
			btnExit.Click += new EventHandler(OnExit);
			// 
			// btnInfo
			// 
			resources.ApplyResources(btnInfo, "btnInfo");
			btnInfo.Image = Resources.Information_x32;
			btnInfo.Name = "btnInfo";
			toolTip.SetToolTip(btnInfo, resources.GetString("btnInfo.ToolTip"));
			btnInfo.UseVisualStyleBackColor = true;
			btnInfo.Click += new EventHandler(OnAbout);
			// 
			// btnSave
			// 
			resources.ApplyResources(btnSave, "btnSave");
			btnSave.Image = Resources.disk;
			btnSave.Name = "btnSave";
			toolTip.SetToolTip(btnSave, resources.GetString("btnSave.ToolTip"));
			btnSave.UseVisualStyleBackColor = true;
			btnSave.Click += new EventHandler(OnSaveXml);
			// 
			// btnLoad
			// 
			resources.ApplyResources(btnLoad, "btnLoad");
			btnLoad.Image = Resources.Open_x32;
			btnLoad.Name = "btnLoad";
			toolTip.SetToolTip(btnLoad, resources.GetString("btnLoad.ToolTip"));
			btnLoad.UseVisualStyleBackColor = true;
			btnLoad.Click += new EventHandler(OnLoadXml);
			// 
			// edtItemSize
			// 
			resources.ApplyResources(edtItemSize, "edtItemSize");
			edtItemSize.Name = "edtItemSize";
			edtItemSize.ReadOnly = false;
			toolTip.SetToolTip(edtItemSize, resources.GetString("edtItemSize.ToolTip"));
			edtItemSize.Load += new EventHandler(OnLoadItemSize);
			edtItemSize.Leave += new EventHandler(OnResizeItem);
			// 
			// labelBox
			// 
			resources.ApplyResources(labelBox, "labelBox");
			labelBox.BorderStyle = BorderStyle.FixedSingle;
			labelBox.Name = "labelBox";
			labelBox.SelectItemIndex = -1;
			labelBox.TabStop = false;
			toolTip.SetToolTip(labelBox, resources.GetString("labelBox.ToolTip"));
			labelBox.KeyDown += new KeyEventHandler(OnKey);
			// 
			// LabelEditorForm
			// 
			resources.ApplyResources(this, "$this");
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(btnSaveAs);
			Controls.Add(btnExit);
			Controls.Add(edtItemSize);
			Controls.Add(btnInfo);
			Controls.Add(nameFile);
			Controls.Add(btnSave);
			Controls.Add(btnLoad);
			Controls.Add(groupProperty);
			Controls.Add(edtLabelSize);
			Controls.Add(listItems);
			Controls.Add(labelBox);
			MaximizeBox = false;
			Name = "LabelEditorForm";
			toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
			FormClosing += new FormClosingEventHandler(OnCheckChanged);
			groupProperty.ResumeLayout(false);
			groupProperty.PerformLayout();
			grpTextAlignmentVertical.ResumeLayout(false);
			grpTextAlignmentVertical.PerformLayout();
			grpTextAlignmentHorizontal.ResumeLayout(false);
			grpTextAlignmentHorizontal.PerformLayout();
			grpTextDirection.ResumeLayout(false);
			grpTextDirection.PerformLayout();
			groupItemSize.ResumeLayout(false);
			edtItemLocation.ResumeLayout(false);
			((ISupportInitialize)(labelBox)).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}

		#endregion
	}
}
