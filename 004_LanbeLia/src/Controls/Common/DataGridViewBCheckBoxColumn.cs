using System;
using System.Windows.Forms;

namespace LanbeLia.Controls.Common
{
	/// <summary>
	/// Check box column whose cells ask ValidateCheckChanging listeners before they toggle.
	/// </summary>
	public class DataGridViewBCheckBoxColumn : DataGridViewCheckBoxColumn
	{
        bool _AllowReadOnlyClick = false;
		/// <summary>
		/// When the cell is read only will this cell be able to be clicked
		/// </summary>
		[System.ComponentModel.DefaultValue(false)]
		[System.ComponentModel.Description("Allows button click to fire off when in read only mode.")]
		[System.ComponentModel.Category("Appearance")]
		public bool AllowReadOnlyClick
		{
			get
			{
				return _AllowReadOnlyClick;
			}
			set
			{
				if (this._AllowReadOnlyClick == value)
					return;
				_AllowReadOnlyClick = value;
			}
		}

		/// <summary>
		/// Invoked when a check change is about to occur
		/// </summary>
		public event ValidateCheckChangingEventHandler ValidateCheckChanging;

		public DataGridViewBCheckBoxColumn()
		{
			// The template holds this column, and each clone copies the link, so every cell can
			// reach the validation event.
			this.CellTemplate = new DataGridViewBCheckBoxCell(this);
		}

		/// <summary>
		/// Returns true if the event handlers permit the action
		/// </summary>
		public Boolean ValidateCheckedStateChanging(Boolean originalValue, Int32 rowIndex)
		{
			Boolean result = true;
			if (this.ValidateCheckChanging != null)
			{
				// Listeners get the value the cell will take, not its current one: a checked cell
				// reports false.
				Boolean originalValueToReport = true;
				Boolean isCancel = false;

				if (originalValue)
					originalValueToReport = false;

				this.ValidateCheckChanging(
					this.Name,
					originalValueToReport,
					rowIndex,
					ref isCancel);

				// With several handlers, only the cancel value from the last one invoked counts;
				// with none, the change is always allowed.
				if (isCancel)
					result = false;
			}

			return result;
		}
	}
}
