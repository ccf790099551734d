using System;
using MelveTor.Data;

namespace MelveTor.RecordManagement {
	/// <summary>
	/// Describes one field offered when adding a record. String fields carry a max length, a single
	/// mask or a set of masks; every other type carries only its Type.
	/// </summary>
	public class AddRecordFieldInformation {

		#region Properties

		private string _Name;
		public string Name {
			get { return _Name; }
			set {
				if (_Name == value) return;
				_Name = value;
			}
		}

		private string _DisplayName;
		public string DisplayName {
			get { return _DisplayName; }
			set {
				if (_DisplayName == value) return;
				_DisplayName = value;
			}
		}

		private Type _Type;
		public Type Type {
			get { return _Type; }
			set {
				if (_Type == value) return;
				_Type = value;
			}
		}

		private int _MaxLength;
		public int MaxLength {
			get { return _MaxLength; }
			set {
				if (_MaxLength == value) return;
				_MaxLength = value;
			}
		}

		private string _Mask = string.Empty;
		public string Mask {
			get { return _Mask; }
			set {
				if (_Mask == value) return;
				_Mask = value;
			}
		}

		private string[] _Masks;
		public string[] Masks {
			get { return _Masks; }
			set {
				if (_Masks == value) return;
				_Masks = value;
			}
		}

		#endregion

		#region Construction

		/// <summary>
		/// Constructor for a non-string field.
		/// </summary>
		/// <param name="name">The name of the field under the database.</param>
		/// <param name="displayName">The field's display name under application formatting.</param>
		/// <param name="type">The data type of the field.</param>
		public AddRecordFieldInformation(string name, string displayName, Type type) {
			ArgumentChecker.NullOrEmpty(name, "name");
			ArgumentChecker.NullOrEmpty(displayName, "displayName");
			ArgumentChecker.Null(type, "type");
			// String fields must use one of the string constructors so that a length or mask goes
			// with them.
			if (type == typeof(string)) throw new ArgumentException(string.Format("type must not be of Type {0}.", typeof(string).ToString()));

			_Name = name;
			_Type = type;
			_DisplayName = displayName;
		}

		/// <summary>
		/// Constructor for a string field using mask values.
		/// </summary>
		/// <param name="name">The name of the field under the database.</param>
		/// <param name="displayName">The field's display name under application formatting.</param>
		/// <param name="mask">The mask the field will use to verify data.</param>
		public AddRecordFieldInformation(string name, string displayName, string mask) {
			ArgumentChecker.NullOrEmpty(name, "name");
			ArgumentChecker.NullOrEmpty(displayName, "displayName");

			// The mask is stored as given, so passing null here replaces the empty-string default
			// with null.
			_Mask = mask;
			_Name = name;
			_Type = typeof(string);
			_DisplayName = displayName;
		}

		/// <summary>
		/// Constructor for a string field using multiple masks.
		/// </summary>
		/// <param name="name">The name of the field under the database.</param>
		/// <param name="displayName">The field's display name under application formatting.</param>
		/// <param name="masks">The maks(s) the field will use to verify data.</param>
		public AddRecordFieldInformation(string name, string displayName, string[] masks) {
			ArgumentChecker.NullOrEmpty(name, "name");
			ArgumentChecker.NullOrEmpty(displayName, "displayName");

			// Mask keeps its empty-string default; only Masks is set, and it may be null.
			_Masks = masks;
			_Name = name;
			_Type = typeof(string);
			_DisplayName = displayName;
		}

		/// <summary>
		/// Constructor for a string field.
		/// </summary>
		/// <param name="name">The name of the field under the database.</param>
		/// <param name="displayName">The field's display name under application formatting.</param>
		/// <param name="maxLength">The maximum length of the field under SQL datatype.</param>
		public AddRecordFieldInformation(string name, string displayName, int maxLength) {
			ArgumentChecker.NullOrEmpty(name, "name");
			ArgumentChecker.NullOrEmpty(displayName, "displayName");
			// Zero is accepted, so a field with MaxLength 0 can be built.
			ArgumentChecker.OutOfRange(maxLength, "maxLength", 0, int.MaxValue);

			_MaxLength = maxLength;
			_Name = name;
			_Type = typeof(string);
			_DisplayName = displayName;
		}

		#endregion

	}
}
