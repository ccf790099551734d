/*
 * Draws and toggles a grid check box cell that can be linked to a DataGridViewBCheckBoxColumn,
 * which approves or cancels each toggle through ValidateCheckedStateChanging. Enter or Space and
 * content clicks flip Value directly between 1 and 0 and invalidate the grid; a click also begins
 * and ends an edit so the change is committed. Mouse handlers record the hovered or pressed row
 * only while the pointer is inside the glyph rectangle from GetCheckBoxRectangle. Paint combines
 * those rows with the read-only and checked states to choose a CheckBoxState.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MelveTor.Tools;
using System.Windows.Forms.VisualStyles;
using LanbeLia.Controls.Internal;

namespace LanbeLia.Controls.Common
{
	public class DataGridViewBCheckBoxCell : DataGridViewCheckBoxCell
	{
		private DataGridViewBCheckBoxColumn parent;
		/// <summary>
		/// Backs CellVisable; when it is false, Paint draws only the background and border.
		/// </summary>
		private bool visableValue;

		public bool CellVisable
		{
			get
			{
				return this.visableValue;
			}
			set
			{
				this.visableValue = value;
			}
		}

		private int mouseOver = -1;
		private int mouseButtonDown = -1;

		public DataGridViewBCheckBoxCell(DataGridViewBCheckBoxColumn _parent)
		{
			this.parent = _parent;
			this.visableValue = true;
		}

		public DataGridViewBCheckBoxCell()
			: this(null)
		{
		}

		/// <summary>
		/// Copies the column link and the visibility flag, which the base clone does not know
		/// about.
		/// </summary>
		public override object Clone()
		{
			DataGridViewBCheckBoxCell obj = (DataGridViewBCheckBoxCell)base.Clone();
			obj.parent = this.parent;
			obj.CellVisable = this.CellVisable;
			return obj;
		}

		/// <summary>
		/// The editing control is a BCheckBox; InitializeEditingControl sets its Checked state from
		/// Value, converted to Boolean, before the base setup runs.
		/// </summary>
		public override Type EditType
		{
			get
			{
				return typeof(BCheckBox);
			}
		}

		public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
		{
			BCheckBox ctl = (this.DataGridView.EditingControl as BCheckBox);
			ctl.Checked = DataTools.ToType<Boolean>(this.Value);
			base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
		}

		/// <summary>
		/// Toggles here for cells that are not read-only, and only if the column's validation
		/// agrees. The integer 0 or 1 is stored. The base result is returned either way.
		/// </summary>
		public override Boolean KeyEntersEditMode(KeyEventArgs e)
		{
			Boolean readOnly = DataGridHelpers.IsCellReadOnly(this, this.DataGridView, parent, this.RowIndex, this.ColumnIndex);

			if (!readOnly)
			{
				if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Space)
				{
					/// have to set it here instead of OnCommittingChanges (below) because that event doesn't always fire like
					///   the user clicked into the checkbox without hitting space or enter
					Boolean originalValue = DataTools.ToType<Boolean>(this.Value);
					if (this.parent.ValidateCheckedStateChanging(originalValue, this.RowIndex))
					{
						if (originalValue == true)
							Value = 0;
						else
							Value = 1;

						if (DataGridView != null)
							DataGridView.Invalidate();
					}
				}
			}

			return base.KeyEntersEditMode(e);
		}

		/// <summary>
		/// Runs when the cell is not read-only or the column allows read-only clicks. Whether or
		/// not validation allowed the toggle, it starts an edit if none is active, marks the cell
		/// dirty and ends the edit, ignoring any exception.
		/// </summary>
		protected override void OnContentClick(DataGridViewCellEventArgs e)
		{
			Boolean readOnly = DataGridHelpers.IsCellReadOnly(this, this.DataGridView, parent, e.RowIndex, e.ColumnIndex);

			if (readOnly == false || this.parent.AllowReadOnlyClick)
			{
				Boolean originalValue = DataTools.ToType<Boolean>(this.Value);
				if (this.parent.ValidateCheckedStateChanging(originalValue, e.RowIndex))
				{
					if (originalValue == true)
						this.Value = 0;
					else
						this.Value = 1;

					if (DataGridView != null)
						DataGridView.Invalidate();
				}

				if (DataGridView != null)
				{
					if (DataGridView.EditingControl == null)
					{
						DataGridView.BeginEdit(true);
					}
					DataGridView.NotifyCurrentCellDirty(true);
					try
					{
						//cause an issue with reading from SQL if not within a sqlconnection.
						DataGridView.EndEdit();
					}
					catch (Exception) { }
				}
			}
			base.OnContentClick(e);
		}

		/// <summary>
		/// A Space key-up on a read-only cell in a full-row-select grid is swallowed before the
		/// base class sees it.
		/// </summary>
		protected override void OnKeyUp(KeyEventArgs e, int rowIndex)
		{
			if (e.KeyCode == Keys.Space && this.ReadOnly && parent != null && parent.DataGridView != null && parent.DataGridView.SelectionMode == DataGridViewSelectionMode.FullRowSelect)
			{
				return;
			}
			base.OnKeyUp(e, rowIndex);
		}

		/// <summary>
		/// A null value is formatted as false, so unset cells draw unchecked.
		/// </summary>
		protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, System.ComponentModel.TypeConverter valueTypeConverter, System.ComponentModel.TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
		{
			if (value == null)
				value = false;

			return base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
		}

		/// <summary>
		/// Hover counts only over the glyph, which is measured inside ContentBounds using a fixed
		/// one-pixel border. The cell is invalidated on every move while visible.
		/// </summary>
		protected override void OnMouseMove(DataGridViewCellMouseEventArgs e)
		{
			if (this.Visible)
			{
				Rectangle DefaultBorderWidths = new Rectangle(0, 0, 1, 1);
				Rectangle hoverArea;
				using (Graphics hoverGraphics = this.DataGridView.CreateGraphics())
				{
					hoverArea = GetCheckBoxRectangle(hoverGraphics, DefaultBorderWidths, this.ContentBounds);
				}
				if (hoverArea.Contains(e.Location))
				{
					mouseOver = e.RowIndex;
				}
				else
				{
					// mouse moved outside of button area
					mouseOver = -1;
				}
				this.DataGridView.Invalidate(this.DataGridView.GetCellDisplayRectangle(this.OwningColumn.Index, e.RowIndex, true));
			}
			base.OnMouseMove(e);
		}

		protected override void OnMouseLeave(int rowIndex)
		{
			mouseOver = -1;
			mouseButtonDown = -1;
			this.DataGridView.Invalidate(this.DataGridView.GetCellDisplayRectangle(this.OwningColumn.Index, rowIndex, true));
			base.OnMouseLeave(rowIndex);
		}

		/// <summary>
		/// The pressed state is recorded only when the button goes down inside the glyph; a press
		/// elsewhere in the cell clears it.
		/// </summary>
		protected override void OnMouseDown(DataGridViewCellMouseEventArgs e)
		{
			Rectangle DefaultBorderWidths = new Rectangle(0, 0, 1, 1);
			if (GetCheckBoxRectangle(this.DataGridView.CreateGraphics(), DefaultBorderWidths, this.ContentBounds).Contains(e.Location))
			{
				mouseButtonDown = e.RowIndex;
			}
			else
			{
				mouseButtonDown = -1;
			}
			base.OnMouseDown(e);
		}

		protected override void OnMouseUp(DataGridViewCellMouseEventArgs e)
		{
			mouseButtonDown = -1;
			base.OnMouseUp(e);
		}

		/// <summary>
		/// Centres the glyph in the area left after the borders. For example, if the glyph is
		/// 13x13, a 40x20 area puts it 13 pixels in from the left and 3 pixels down.
		/// </summary>
		private Rectangle GetCheckBoxRectangle(Graphics graphics, Rectangle borderWidths, Rectangle cellBounds)
		{
			Rectangle cellValueArea = cellBounds;
			Rectangle borders = borderWidths;
			cellValueArea.X += borders.X;
			cellValueArea.Y += borders.Y;
			cellValueArea.Height -= borders.Height;
			cellValueArea.Width -= borders.Width;
			// size the checkbox is based on the CheckBoxRenderer.GetGlyphSize.  As the width and height don't change, it does not matter what the CheckBoxState is.

			Size sz = System.Windows.Forms.CheckBoxRenderer.GetGlyphSize(graphics, CheckBoxState.CheckedDisabled);
			int y = cellValueArea.Y + (cellValueArea.Height - sz.Height) / 2;
			int x = cellValueArea.X + (cellValueArea.Width - sz.Width) / 2;
			return new Rectangle(x, y, sz.Width, sz.Height);
		}

		/// <summary>
		/// The background helper receives the negation of the cell's own ReadOnly flag, while the
		/// glyph state uses the helper-computed readOnly. A read-only cell draws a disabled glyph;
		/// otherwise Pressed beats Hot, which beats Normal.
		/// </summary>
		protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates elementState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
		{
			Boolean readOnly = DataGridHelpers.IsCellReadOnly(this, this.DataGridView, this.parent, rowIndex, this.ColumnIndex);

			if ((paintParts & DataGridViewPaintParts.Background) == DataGridViewPaintParts.Background)
			{
				LanbeLia.Controls.Internal.DataGridHelpers.DrawCellBackground(graphics, this.DataGridView, this.Selected, !this.ReadOnly, cellBounds, rowIndex, cellStyle);
			}

			if ((paintParts & DataGridViewPaintParts.Border) == DataGridViewPaintParts.Border)
			{
				this.PaintBorder(graphics, clipBounds, cellBounds, cellStyle, advancedBorderStyle);
			}

			if ((paintParts & DataGridViewPaintParts.ContentForeground) != DataGridViewPaintParts.ContentForeground)
			{
				return;
			}

			if (CellVisable)
			{
				Rectangle rectangleCheckbox = GetCheckBoxRectangle(
					graphics,
					this.BorderWidths(advancedBorderStyle),
					cellBounds);

				CheckBoxState state = CheckBoxState.UncheckedNormal;

				Boolean isChecked = DataTools.ToType<Boolean>(formattedValue);

				if (readOnly)
				{
					if (isChecked)
					{
						state = CheckBoxState.CheckedDisabled;
					}
					else
					{
						state = CheckBoxState.UncheckedDisabled;
					}
				}
				else
				{
					if (isChecked)
					{
						if (mouseButtonDown == rowIndex)
						{
							state = CheckBoxState.CheckedPressed;
						}
						else if (mouseOver == rowIndex)
						{
							state = CheckBoxState.CheckedHot;
						}
						else
						{
							state = CheckBoxState.CheckedNormal;
						}
					}
					else
					{
						if (mouseButtonDown == rowIndex)
						{
							state = CheckBoxState.UncheckedPressed;
						}
						else if (mouseOver == rowIndex)
						{
							state = CheckBoxState.UncheckedHot;
						}
						else
						{
							state = CheckBoxState.UncheckedNormal;
						}
					}
				}

				// For rendering autofit boolean columns correctly
				CheckBoxRenderer.DrawCheckBox(graphics, new Point(rectangleCheckbox.Left, rectangleCheckbox.Top), state);
			}
		}
	}
}
