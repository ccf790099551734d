/*
 * Draws and handles input for a grid button cell that can be linked to a
 * DataGridViewBButtonColumn, which supplies shared settings (image centering, read-only clicking,
 * a shared image or a per-row status image) and receives clicks through FireMouseClick. The mouse
 * enter, leave, down and up handlers record the hovered and pressed row in mouseOver and
 * mouseButtonDown, and Paint compares those with the row it is drawing to choose the Hot or
 * Pressed look. Paint draws in layers: background, border, system button, coloured inner fill,
 * text, then an image. Paint, OnKeyDown and OnMouseClick all work out read-only the same way: they
 * take the helper's answer and replace it with false when AllowReadOnlyClick is true.
 */
using System;
using LanbeLia.Controls.Internal;
using LanbeLia.UserInterface;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace LanbeLia.Controls.Common
{
	public class DataGridViewBButtonCell : DataGridViewButtonCell
	{
		/// <summary>
		/// Null when the parameterless constructor is used; the getters below then fall back to
		/// fixed defaults.
		/// </summary>
		private DataGridViewBButtonColumn parent;

		public DataGridViewBButtonCell(DataGridViewBButtonColumn _parent)
		{
			this.parent = _parent;
			this.CellVisible = true;
		}

		public DataGridViewBButtonCell()
			: this(null)
		{
		}

		/// <summary>
		/// Row index under the pointer, or -1 for none; Paint compares it with its own row to
		/// decide on the Hot state.
		/// </summary>
		private int mouseOver = -1;
		/// <summary>
		/// Row index where a mouse button went down, or -1; it is cleared on mouse up and on mouse
		/// leave.
		/// </summary>
		private int mouseButtonDown = -1;

		/// <summary>
		/// With no column attached, images are centred.
		/// </summary>
		public bool CenterImageOnButtonHorizontally
		{
			get
			{
				if (parent == null)
				{
					return true;
				}
				return parent.CenterImageOnButtonHorizontally;
			}
		}

		/// <summary>
		/// Per-cell override: null defers to the column, and with no column the answer is false.
		/// </summary>
		public Boolean? _AllowReadOnlyClick = null;
		public bool AllowReadOnlyClick
		{
			get
			{
				if (_AllowReadOnlyClick.HasValue)
					return _AllowReadOnlyClick.Value;
				return parent != null && parent.AllowReadOnlyClick;
			}
			set
			{
				_AllowReadOnlyClick = value;
			}
		}

		/// <summary>
		/// Precedence is Disabled (read-only or grid disabled), then Pressed, then Hot, then
		/// Normal, so a pressed row that is also hovered draws as Pressed.
		/// </summary>
		private void DrawDefaultButtonWithButtonState(Graphics graphics, int rowIndex, Rectangle buttonArea, Boolean readOnly)
		{
			PushButtonState buttonState;
			if (readOnly ||
				(DataGridView != null && !DataGridView.Enabled)
				)
			{
				buttonState = PushButtonState.Disabled;
			}
			else if (mouseButtonDown == rowIndex)
			{
				buttonState = PushButtonState.Pressed;
			}
			else if (mouseOver == rowIndex)
			{
				buttonState = PushButtonState.Hot;
			}
			else
			{
				buttonState = PushButtonState.Normal;
			}

			ButtonRenderer.DrawButton(graphics, buttonArea, buttonState);
		}

		/// <summary>
		/// Fills a rectangle inset 4 pixels on each side, so a 100x30 area gets a 92x22 fill at
		/// (X+4, Y+4), leaving the system button edge visible. It then outlines that fill one pixel
		/// outside in a lighter shade of the same colour.
		/// </summary>
		private void DrawColorOverButton(Graphics graphics, Rectangle buttonArea, Color buttonColor)
		{
			using (SolidBrush foreBrush = new SolidBrush(buttonColor))
			{
				int buttonOffsetIn = 4;
				Rectangle buttonInnerArea = new Rectangle(buttonArea.X + buttonOffsetIn, buttonArea.Y + buttonOffsetIn, buttonArea.Width - (buttonOffsetIn * 2), buttonArea.Height - (buttonOffsetIn * 2));
				graphics.FillRectangle(foreBrush, buttonInnerArea);
				using (Pen lightPen = new Pen(ControlPaint.LightLight(buttonColor)))
				{
					graphics.DrawRectangle(lightPen, buttonInnerArea.X - 1, buttonInnerArea.Y - 1, buttonInnerArea.Width + 1, buttonInnerArea.Height + 1);
				}
			}
		}

		/// <summary>
		/// The selected fore colour applies only when the cell is selected and the grid is focused
		/// or in full-row select; read-only then overrides either colour with gray. Alignment flags
		/// come from the cell style through the helper, starting from centred in both directions.
		/// </summary>
		private void DrawTextOnButton(Graphics graphics, Rectangle buttonArea, string formattedValue, Boolean readOnly)
		{
			Color foreForBrush = BControlColors.ButtonForeColor;
			if (Selected)
			{
				if (DataGridView.Focused || DataGridView.SelectionMode == DataGridViewSelectionMode.FullRowSelect)
				{
					foreForBrush = BControlColors.SelectedForeColor;
				}
			}

			if (readOnly)
				foreForBrush = SystemColors.GrayText;

			string theText = formattedValue;
			// An empty value falls back to the cell's ButtonText, so a caption still shows when
			// the row has no text.
			if (String.IsNullOrEmpty(formattedValue) && !String.IsNullOrEmpty(this.ButtonText))
			{
				formattedValue = this.ButtonText;
			}

			TextFormatFlags flags = TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter;
			TextRenderer.DrawText(graphics,
				formattedValue,
				this.DataGridView != null ? this.DataGridView.Font : null,
				buttonArea,
				foreForBrush,
				DataGridHelpers.GetDrawTextFlagsFromCellStyle(this.Style, flags)
				);
		}

		/// <summary>
		/// The image size clipped to the cell's bordered area becomes the source rectangle, so a
		/// larger image is cropped from its top-left corner. The destination is centred on the
		/// button, or starts 6 pixels from its left. For example, a button at X=10 that is 80 wide
		/// and a 16-wide image give destRect.X = 40 + 10 - 8 = 42. When the cell is read-only or
		/// the grid is disabled, the whole image is drawn greyed at that same position, without
		/// cropping.
		/// </summary>
		private void DrawImageOnButton(Graphics graphics, Image image, ref Rectangle clipBounds, ref Rectangle cellBounds, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, ref Rectangle buttonArea, Boolean readOnly)
		{
			Rectangle cellValueArea = Rectangle.Empty;
			cellValueArea = new Rectangle(0, 0, cellBounds.Width, cellBounds.Height);
			Rectangle _cellBounds = new Rectangle(0, 0, clipBounds.Width, clipBounds.Height);
			Rectangle rectangle2 = this.BorderWidths(advancedBorderStyle);
			cellValueArea.X += rectangle2.X;
			cellValueArea.Y += rectangle2.Y;
			cellValueArea.Height -= rectangle2.Height;
			cellValueArea.Width -= rectangle2.Width;

			Rectangle rectangle3 = new Rectangle();
			rectangle3.Width = Math.Min(image.Width, cellValueArea.Width);
			rectangle3.Height = Math.Min(image.Height, cellValueArea.Height);

			if (!this.CenterImageOnButtonHorizontally)
			{
				// put in the hard coded 6 to match old algorithm
				rectangle3.X = cellValueArea.X + 6;
			}
			else
			{
				rectangle3.X = cellValueArea.X + ((cellValueArea.Width - rectangle3.Width) / 2);
			}

			rectangle3.Y = cellValueArea.Y + ((cellValueArea.Height - rectangle3.Height) / 2);

			Rectangle destRect = new Rectangle(buttonArea.X, buttonArea.Y, image.Width, image.Height);

			if (!this.CenterImageOnButtonHorizontally)
			{
				// put in the hard coded 6 to match old algorithm
				destRect.X = buttonArea.X + 6;
			}
			else
			{
				destRect.X = ((((buttonArea.Width / 2) + buttonArea.X) - (image.Width / 2)));
			}
			destRect.Y = ((buttonArea.Height / 2) + buttonArea.Y) - (image.Height / 2);

			if (!readOnly && DataGridView.Enabled)
			{
				graphics.DrawImage(image, destRect, new Rectangle(0, 0, rectangle3.Width, rectangle3.Height), GraphicsUnit.Pixel);
			}
			else
			{
				ControlPaint.DrawImageDisabled(graphics, image, destRect.X, destRect.Y, BControlColors.ButtonBackColor);
			}
		}

		/// <summary>
		/// When the cell uses column text for its value, a new text is also pushed to the column;
		/// setting the same value again does nothing.
		/// </summary>
		public string ButtonText
		{
			get
			{
				return this._ButtonText;
			}
			set
			{
				if (this._ButtonText == value)
				{
					return;
				}
				this._ButtonText = value;
				if (UseColumnTextForButtonValue)
				{
					parent.ButtonText = value;
				}
			}
		}

		private string _ButtonText = string.Empty;

		/// <summary>
		/// The base clone does not know these added fields, so they are copied by hand. The image
		/// reference is shared, not duplicated. In column-text mode the button text is taken again
		/// from the column.
		/// </summary>
		public override object Clone()
		{
			DataGridViewBButtonCell obj = (DataGridViewBButtonCell)base.Clone();
			obj.parent = this.parent;
			obj.CellVisible = this.CellVisible;
			obj._AllowReadOnlyClick = this._AllowReadOnlyClick;
			obj._Image = this._Image;

			if (obj.UseColumnTextForButtonValue && this.parent != null)
			{
				obj.ButtonText = this.parent.ButtonText;
			}

			return obj;
		}

		/// <summary>
		/// Enter on a clickable, visible cell builds a left-click at the top-left of the cell's
		/// display rectangle and sends it to the column as if clicked, then marks the key handled.
		/// Enter is then not passed to the base class; every other key is.
		/// </summary>
		protected override void OnKeyDown(KeyEventArgs e, int rowIndex)
		{
			Boolean isReadOnly = DataGridHelpers.IsCellReadOnly(this, this.DataGridView, parent, rowIndex, this.ColumnIndex);
			isReadOnly = (AllowReadOnlyClick == false) ? isReadOnly : false;

			if (e.KeyCode == Keys.Return)
			{
				if (parent != null && !isReadOnly && CellVisible)
				{
					Rectangle r = this.DataGridView.GetCellDisplayRectangle(this.OwningColumn.Index, rowIndex, true);
					DataGridViewCellMouseEventArgs _args = new DataGridViewCellMouseEventArgs(
						this.ColumnIndex,
						rowIndex,
						r.X,
						r.Y,
						new MouseEventArgs(MouseButtons.Left, 1, r.X, r.Y, 0)
						);

					parent.FireMouseClick(_args);
					e.Handled = true;
				}
			}
			else
			{
				base.OnKeyDown(e, rowIndex);
			}
		}

		/// <summary>
		/// The base handler runs first, and then the column is notified only if a column exists,
		/// the cell is clickable and the cell is visible.
		/// </summary>
		protected override void OnMouseClick(DataGridViewCellMouseEventArgs e)
		{
			Boolean isReadOnly = DataGridHelpers.IsCellReadOnly(this, this.DataGridView, parent, e.RowIndex, e.ColumnIndex);
			isReadOnly = (AllowReadOnlyClick == false) ? isReadOnly : false;

			base.OnMouseClick(e);
			if (parent != null && !isReadOnly && CellVisible)
			{
				parent.FireMouseClick(e);
			}
		}

		protected override void OnMouseEnter(int rowIndex)
		{
			mouseOver = rowIndex;
			base.OnMouseEnter(rowIndex);
		}

		/// <summary>
		/// Resets both states and invalidates the cell so that any Hot or Pressed look is repainted
		/// away.
		/// </summary>
		protected override void OnMouseLeave(int rowIndex)
		{
			mouseOver = -1;
			mouseButtonDown = -1;
			this.DataGridView.Invalidate(this.DataGridView.GetCellDisplayRectangle(this.OwningColumn.Index, rowIndex, true));
			base.OnMouseLeave(rowIndex);
		}

		protected override void OnMouseDown(DataGridViewCellMouseEventArgs e)
		{
			mouseButtonDown = e.RowIndex;
			base.OnMouseDown(e);
		}

		protected override void OnMouseUp(DataGridViewCellMouseEventArgs e)
		{
			mouseButtonDown = -1;
			base.OnMouseUp(e);
		}

		private Image _Image;
		/// <summary>
		/// When the column sets AllCellsUseSameImage, both get and set go through the column, so
		/// setting the image on one cell changes it for every cell.
		/// </summary>
		public Image Image
		{
			get
			{
				if (parent != null && parent.AllCellsUseSameImage)
				{
					return parent.Image;
				}
				else
				{
					return this._Image;
				}
			}
			set
			{
				if (parent != null && parent.AllCellsUseSameImage)
				{
					if (parent.Image == value)
					{
						return;
					}
					parent.Image = value;
				}
				else
				{
					if (this._Image == value)
					{
						return;
					}
					this._Image = value;
				}
			}
		}

		/// <summary>
		/// When a cell style's Tag converts to this string, Paint draws only the background and
		/// border.
		/// </summary>
		public static String HideValue = "Hide";

        private bool _CellVisible = true;
        [System.ComponentModel.DefaultValueAttribute(true)]
        public bool CellVisible
        {
				get
				{
					return this._CellVisible;
				}
				set
				{
					this._CellVisible = value;
				}
			}

		/// <summary>
		/// Drawing stops after the border when the style tag equals HideValue, when content
		/// foreground is not requested, or when CellVisible is false.
		/// </summary>
		protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates elementState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
		{
			Boolean isReadOnly = DataGridHelpers.IsCellReadOnly(this, this.DataGridView, parent, rowIndex, this.ColumnIndex);
			isReadOnly = (AllowReadOnlyClick == false) ? isReadOnly : false;

			if ((paintParts & DataGridViewPaintParts.Background) == DataGridViewPaintParts.Background)
			{
				// The default is white, or the style's back colour when a style exists. The
				// selection colour replaces it only for hidden cells or read-only grids, and only
				// when the row or cell is selected and the grid is focused or in full-row select.
				Color brush = System.Drawing.Color.White;
				
				if (cellStyle != null)
				{
					brush = cellStyle.BackColor;
				}
				if (this.DataGridView != null && rowIndex >= 0 && rowIndex < this.DataGridView.Rows.Count)
				{
					if (CellVisible == false || this.DataGridView is BDataGridViewReadOnly)
					{
						if (this.Selected || this.DataGridView.Rows[rowIndex].Selected)
						{
							if (this.DataGridView.Focused || this.DataGridView.SelectionMode == DataGridViewSelectionMode.FullRowSelect)
							{
								brush = BControlColors.SelectedBackColor;
							}
						}
					}
				}

				using (SolidBrush background = new SolidBrush(brush))
				{
					graphics.FillRectangle(background, cellBounds);
				}
			}

			if ((paintParts & DataGridViewPaintParts.Border) == DataGridViewPaintParts.Border)
			{
				base.PaintBorder(graphics, clipBounds, cellBounds, cellStyle, advancedBorderStyle);
			}

			if (cellStyle != null && cellStyle.Tag != null && cellStyle.Tag.ToString() == DataGridViewBButtonCell.HideValue)
			{
				// do not draw anything on screen just because we want the grid background to show through.
				return;
			}
			else if ((paintParts & DataGridViewPaintParts.ContentForeground) != DataGridViewPaintParts.ContentForeground)
			{
				return;
			}
			if (CellVisible == false)
			{
				return;
			}
			// The button fills the cell bounds minus the border widths.
			Rectangle cellValueArea = cellBounds;
			Rectangle borders = this.BorderWidths(advancedBorderStyle);
			cellValueArea.X += borders.X;
			cellValueArea.Y += borders.Y;
			cellValueArea.Height -= borders.Height;
			cellValueArea.Width -= borders.Width;

			// In a BDataGridViewReadOnly grid the button takes a share of the height and is
			// centred vertically. With no borders, a 60-pixel cell and a RowLineCount of 3 give a
			// 20-pixel button moved down 20 pixels. A count of zero keeps the full height.
			if (this.DataGridView != null && this.DataGridView is BDataGridViewReadOnly)
			{
				if ((this.DataGridView as BDataGridViewReadOnly).RowLineCount != 0)
				{
					cellValueArea.Height = cellValueArea.Height / (this.DataGridView as BDataGridViewReadOnly).RowLineCount;
				}

				cellValueArea.Y = cellValueArea.Y + (cellBounds.Height / 2 - cellValueArea.Height / 2);
			}
			DrawDefaultButtonWithButtonState(graphics, rowIndex, cellValueArea, isReadOnly);

			// The selection fill takes priority over any custom colour. Otherwise an enabled,
			// clickable button uses ButtonBackColor, or a "buttonBackgroundColor" entry from a
			// Dictionary<object, object> style Tag. Read-only buttons keep only the disabled
			// system button.
			if (this.DataGridView != null && rowIndex >= 0 && rowIndex < this.DataGridView.Rows.Count
				&& (this.Selected || this.DataGridView.Rows[rowIndex].Selected)
				&& (this.DataGridView.Focused || this.DataGridView.SelectionMode == DataGridViewSelectionMode.FullRowSelect))
			{
				DrawColorOverButton(graphics, cellValueArea, BControlColors.SelectedBackColor);
			}
			else if (!isReadOnly && this.DataGridView != null && this.DataGridView.Enabled)
			{
				Color buttonColor = BControlColors.ButtonBackColor;
				if (cellStyle.Tag != null && cellStyle.Tag is System.Collections.Generic.Dictionary<object, object>)
				{
					System.Collections.Generic.Dictionary<object, object> tagObject = cellStyle.Tag as System.Collections.Generic.Dictionary<object, object>;
					if (tagObject.ContainsKey("buttonBackgroundColor"))
					{
						buttonColor = (Color)tagObject["buttonBackgroundColor"];
					}
				}
				DrawColorOverButton(graphics, cellValueArea, buttonColor);
			}

			// Text comes from formattedValue when it is a string, and otherwise from the raw value
			// when that is a string and the row is real (index 0 or more).
			if ((rowIndex >= 0 && value != null && value is System.String) || formattedValue is System.String)
			{
				if (formattedValue is System.String)
				{
					DrawTextOnButton(graphics, cellValueArea, formattedValue as string, isReadOnly);
				}
				else
				{
					DrawTextOnButton(graphics, cellValueArea, value as string, isReadOnly);
				}
			}

			// A column that provides status images takes precedence over this cell's Image, even
			// when the status image for this row is null; in that case no image is drawn.
			if (parent != null && parent.HasStatusImage())
			{
				Image image = parent.GetStatusImage(rowIndex);
				if (image != null)
				{
					DrawImageOnButton(graphics, image, ref clipBounds, ref cellBounds, cellStyle, advancedBorderStyle, ref cellValueArea, isReadOnly);
				}
			}
			else
			{
				if (this.Image != null)
				{
					DrawImageOnButton(graphics, this.Image, ref clipBounds, ref cellBounds, cellStyle, advancedBorderStyle, ref cellValueArea, isReadOnly);
				}
			}
		}
	}
}
