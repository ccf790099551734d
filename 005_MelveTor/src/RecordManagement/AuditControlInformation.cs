/*
 * Describes one data column for auditing: the table and column it belongs to, the text users see
 * for it, and how its control shows values. AuditControlFieldDisplayCacheHelperBase stores these
 * by table name and then column name. A column's changes are only written to the audit trail when
 * an entry exists for it.
 */
using System;

namespace MelveTor.RecordManagement {

	/// <summary>
	/// Summary description for AuditControlInformation.
	/// </summary>
	public class AuditControlInformation {

		#region Properties

		private string _TableName = string.Empty;
		public string TableName {
			get { return _TableName; }
			set {
				if (_TableName == value) return;
				_TableName = value;
			}
		}

		private string _ColumnName = string.Empty;
		public string ColumnName {
			get { return _ColumnName; }
			set {
				if (_ColumnName == value) return;
				_ColumnName = value;
			}
		}

		/// <summary>
		/// Starts empty, so until it is set GetColumnDisplayName ignores it and builds a readable
		/// name from the column name instead; surrounding spaces are trimmed before use.
		/// </summary>
		private string _DisplayName = string.Empty;
		public string DisplayName {
			get { return _DisplayName; }
			set {
				if (_DisplayName == value) return;
				_DisplayName = value;
			}
		}

		private object[] _ComboBoxItems;
		public object[] ComboBoxItems {
			get { return _ComboBoxItems; }
			set {
				if (_ComboBoxItems == value) return;
				_ComboBoxItems = value;
			}
		}

		private bool _PasswordField;
		public bool PasswordField {
			get { return _PasswordField; }
			set {
				if (_PasswordField == value) return;
				_PasswordField = value;
			}
		}

		private bool _ComboBoxIndexBased;
		public bool ComboBoxIndexBased {
			get { return _ComboBoxIndexBased; }
			set {
				if (_ComboBoxIndexBased == value) return;
				_ComboBoxIndexBased = value;
			}
		}

		// Used when the ComboBoxStringIndexBased is set to true;
		private object[] _ObjectIndexers;
		public object[] ObjectIndexers {
			get { return _ObjectIndexers; }
			set {
				if (_ObjectIndexers == value) return;
				_ObjectIndexers = value;
			}
		}

		private bool _ComboBoxStringIndexBased;
		public bool ComboBoxStringIndexBased {
			get { return _ComboBoxStringIndexBased; }
			set {
				if (_ComboBoxStringIndexBased == value) return;
				_ComboBoxStringIndexBased = value;
			}
		}

		private int _NumberBoxDecimals;
		public int NumberBoxDecimals {
			get { return _NumberBoxDecimals; }
			set {
				if (_NumberBoxDecimals == value) return;
				_NumberBoxDecimals = value;
			}
		}

		private bool _NumberBoxUseCommas;
		public bool NumberBoxUseCommas {
			get { return _NumberBoxUseCommas; }
			set {
				if (_NumberBoxUseCommas == value) return;
				_NumberBoxUseCommas = value;
			}
		}

		private bool _NumberBoxUseDollarSign;
		public bool NumberBoxUseDollarSign {
			get { return _NumberBoxUseDollarSign; }
			set {
				if (_NumberBoxUseDollarSign == value) return;
				_NumberBoxUseDollarSign = value;
			}
		}

		private System.Type _ControlType;
		public System.Type ControlType {
			get { return _ControlType; }
			set {
				if (_ControlType == value) return;
				_ControlType = value;
			}
		}

        #endregion

        #region Construction

        /// <summary>
        /// The two names are the cache keys, and AddAuditControlLink replaces any earlier entry
        /// with the same pair. Table names match regardless of case, but column names must match
        /// exactly: "Orders"/"Total" and "orders"/"Total" share one entry, while "Total" and
        /// "total" are two.
        /// </summary>
        public AuditControlInformation(string tableName, string columnName) {
			_TableName = tableName;
			_ColumnName = columnName;
		}

		#endregion
	}
}
