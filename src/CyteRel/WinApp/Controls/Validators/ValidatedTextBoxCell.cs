/*
 * A text cell that checks each value through a CellValidator, which the owning grid supplies on
 * first use. TrySetValue trims the text and passes it to the validator. On success the cell shows
 * the validator's display value; on failure it keeps the raw input and records the error, which
 * Paint marks with an exclamation image in place of the standard error icon.
 */
using System.Drawing;
using System.Windows.Forms;

namespace CyteRel.WinApp.Controls.Validators
{
	internal class ValidatedTextBoxCell : DataGridViewTextBoxCell
	{
		protected CellValidator _validator;

		protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
		{
			paintParts &= ~DataGridViewPaintParts.ErrorIcon;
			base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);

			if (!string.IsNullOrEmpty(ErrorText))
			{
				graphics.DrawImage(Properties.Resources.exclamation, cellBounds.Location);
			}
		}

		/// <summary>
		/// When there is an error, reports a 12×12 area at the cell's top-left corner, where Paint
		/// draws the exclamation image.
		/// </summary>
		protected override Rectangle GetErrorIconBounds(Graphics graphics, DataGridViewCellStyle cellStyle, int rowIndex)
		{
			if (string.IsNullOrEmpty(ErrorText))
			{
				return base.GetErrorIconBounds(graphics, cellStyle, rowIndex);
			}
			return new Rectangle(0, 0, 12, 12);
		}

		public void SetError(string errorText)
		{
			ErrorText = errorText;
		}

		public void TrySetValue(object value)
		{
			// A null value is ignored, leaving the value and the error text as they were.
			if (value == null)
			{
				return;
			}

			string error = string.Empty;
			string warning = string.Empty;
			string valueText = value.ToString().Trim();
			Validator.UpdateValue(valueText, ref error, ref warning);

			if (!string.IsNullOrEmpty(error))
			{
				ErrorText = error;
				Value = value;
			}
			else
			{
				ErrorText = string.Empty;
				Value = Validator.DisplayValue;
			}
			return;
		}

		public void SyncronizeValue()
		{
			TrySetValue(Value);
		}

		public void SyncronizeDisplayValue()
		{
			// Skipped while an error is set, so the rejected input stays visible.
			if (string.IsNullOrEmpty(ErrorText))
			{
				Value = Validator.DisplayValue;
			}
		}

		public bool IsValid
		{
			get
			{
				return (Value != null) && string.IsNullOrEmpty(ErrorText);
			}
		}

		public override bool KeyEntersEditMode(KeyEventArgs e)
		{
			if (Validator.IsSuitableKey(e))
			{
				return true;
			}

			// Delete and F2 always start editing, and every other rejected key is suppressed.
			if ((e.KeyCode == Keys.Delete) || (e.KeyCode == Keys.F2))
			{
				return true;
			}

			e.SuppressKeyPress = true;
			return false;
		}

		public T GetValidator<T>() where T : CellValidator
		{
			return (T)Validator;
		}

		public CellValidator Validator
		{
			get
			{
				// Created on first access by the owning grid, which must implement
				// IValidatedGridView; the field stays null if InitCellValidator assigns none.
				if (_validator == null)
				{
					(DataGridView as IValidatedGridView).InitCellValidator(this);
				}
				return _validator;
			}
			set
			{
				_validator = value;
				// Links the validator back to this cell, then revalidates the current value so it
				// shows in the new validator's format.
				_validator.Cell = this;
				TrySetValue(Value);
			}
		}
	}
}
