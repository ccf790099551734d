/*
 * Pairs a control, held as a plain object so any control type fits, with the data column it shows
 * and that column's display name.
 */
using System;

namespace MelveTor.RecordManagement {
	/// <summary>
	/// Summary description for ColumnControlLink.
	/// </summary>
	public class ColumnControlLink {
		#region Properties

		private object _Control;
		public object Control {
			get { return _Control; }
			set {
				if (_Control == value) return;
				_Control = value;
			}
		}

		private string _DisplayColumnName;
		public string DisplayColumnName {
			get { return _DisplayColumnName; }
			set {
				if (_DisplayColumnName == value) return;
				_DisplayColumnName = value;
			}
		}
		
		private string _ColumnName;
		public string ColumnName {
			get { return _ColumnName; }
			set {
				if (_ColumnName == value) return;
				_ColumnName = value;
			}
		}

		#endregion

		/// <summary>
		/// Assigns through the properties, whose setters skip the write when the new value equals
		/// the stored one.
		/// </summary>
		public ColumnControlLink(Object control, string columnName, string displayName) {
			Control = control;
			ColumnName = columnName;
			DisplayColumnName = displayName;
		}
	}
}
