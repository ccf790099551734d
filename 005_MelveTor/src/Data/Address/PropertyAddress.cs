using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Text.RegularExpressions;
using System.Text.RegularExpressions;
using MelveTor.Tools;

namespace MelveTor.Data.Address
{
	public class PropertyAddress
	{
		private bool useGridAddressFormatting;

		#region Member Variables

		private string _StreetNumberPrefix;

		/// <summary>
		/// The Street Number Prefix of the address.
		/// </summary>
		public string StreetNumberPrefix
		{
			get
			{
				if (_StreetNumberPrefix == null)
				{
					return string.Empty;
				}
				return _StreetNumberPrefix;
			}
			set
			{
				if (_StreetNumberPrefix == value)
				{
					return;
				}
				_StreetNumberPrefix = value;
			}
		}

		private double _StreetNumber;

		/// <summary>
		/// The Street Number of the address. Example: 123 the number 123 is the street number.
		/// </summary>
		public double StreetNumber
		{
			get
			{
				return _StreetNumber;
			}
			set
			{
				if (_StreetNumber == value)
				{
					return;
				}
				_StreetNumber = value;
			}
		}

		private string _StreetDirection;

		/// <summary>
		/// The Street Direction of the address. Example: N 123 the N is the street direction.
		/// </summary>
		public string StreetDirection
		{
			get
			{
				if (_StreetDirection == null)
				{
					return string.Empty;
				}
				return _StreetDirection;
			}
			set
			{
				if (_StreetDirection == value)
				{
					return;
				}
				_StreetDirection = value;
			}
		}

		private string _StreetPostDirection;

		/// <summary>
		/// The Street Post Direction of the address. Example: 123 S the S is the street post direction.
		/// </summary>
		public string StreetPostDirection
		{
			get
			{
				if (_StreetPostDirection == null)
				{
					return string.Empty;
				}
				return _StreetPostDirection;
			}
			set
			{
				if (_StreetPostDirection == value)
				{
					return;
				}
				_StreetPostDirection = value;
			}
		}

		private string _StreetName;

		/// <summary>
		/// The Street Name of the address. Example: 123 ELM the ELM is the street name.
		/// </summary>
		public string StreetName
		{
			get
			{
				if (_StreetName == null)
				{
					return string.Empty;
				}
				return _StreetName;
			}
			set
			{
				if (_StreetName == value)
				{
					return;
				}
				_StreetName = value;
			}
		}

		private string _StreetSuffix;
		
		/// <summary>
		/// The Street Suffix of the address. Example: 123 ELM AV. the AV is the street suffix.
		/// </summary>
		public string StreetSuffix
		{
			get
			{
				if (_StreetSuffix == null)
				{
					return string.Empty;
				}
				return _StreetSuffix;
			}
			set
			{
				if (_StreetSuffix == value)
				{
					return;
				}
				_StreetSuffix = value;
			}
		}

		private string _UnitOrApt;

		/// <summary>
		/// The Unit or Apt of the address. Example: 123 ELM APT7 the APT7 is the UnitOrApt.
		/// </summary>
		public string UnitOrApt
		{
			get
			{
				if (_UnitOrApt == null)
				{
					return string.Empty;
				}
				return _UnitOrApt;
			}
			set
			{
				if (_UnitOrApt == value)
				{
					return;
				}
				_UnitOrApt = value;
			}
		}

		private string _City;

		/// <summary>
		/// The City of the address. 
		/// </summary>
		public string City
		{
			get
			{
				if (_City == null)
				{
					return string.Empty;
				}
				return _City;
			}
			set
			{
				if (_City == value)
				{
					return;
				}
				_City = value;
			}
		}

		private string _State;

		/// <summary>
		/// The State of the address. 
		/// </summary>
		public string State
		{
			get
			{
				if (_State == null)
				{
					return string.Empty;
				}
				return _State;
			}
			set
			{
				if (_State == value)
				{
					return;
				}
				_State = value;
			}
		}

		private string _ZipCode;

		/// <summary>
		/// The ZipCode of the address. 
		/// </summary>
		public string ZipCode
		{
			get
			{
				if (_ZipCode == null)
				{
					return string.Empty;
				}
				return _ZipCode;
			}
			set
			{
				if (_ZipCode == value)
				{
					return;
				}
				_ZipCode = value;
			}
		}

		private double _Latitude;

		/// <summary>
		/// The Latitude of the address. 
		/// </summary>
		public double Latitude
		{
			get
			{
				return _Latitude;
			}
			set
			{
				if (_Latitude == value)
				{
					return;
				}
				_Latitude = value;
			}
		}

		private double _Longitude;

		/// <summary>
		/// The Longitude of the address. 
		/// </summary>
		public double Longitude
		{
			get
			{
				return _Longitude;
			}
			set
			{
				if (_Longitude == value)
				{
					return;
				}
				_Longitude = value;
			}
		}

		/// <summary>
		/// The combines the street number, prefix, name suffix and unit info
		/// into a single string to represent the full address.  For example:
		/// 123 N Elm Ave Apt 7
		/// </summary>
		public string AddressString
		{
			get
			{
				return _AddressString;
			}
			set
			{
				if (_AddressString == value)
				{
					return;
				}
				_AddressString = value;
			}
		}

		/// <summary>
		/// This string combines the street number, prefix name, suffix, direction, and unit into
		/// a single string with spacing and information sorted such that addresses with street names
		/// are easily sorted by name, suffix, direction, prefix, number, and unit.
		/// </summary>
		public string AddressSortString
		{
			get
			{
				return _AddressSortString;
			}
			set
			{
				if (_AddressSortString == value)
				{
					return;
				}
				_AddressSortString = value;
			}
		}

		/// <summary>
		/// A string opf the City, State and ZipCode combined with formatting.
		/// </summary>
		public string CityStateZipString
		{
			get
			{
				return _CityStateZipString;
			}
			set
			{
				if (_CityStateZipString == value)
				{
					return;
				}
				_CityStateZipString = value;
			}
		}
		#endregion

		private string _AddressString = string.Empty;
		private string _AddressSortString = string.Empty;
		private string _CityStateZipString = string.Empty;

		/// <summary>
		/// Grid formatting is fixed for the life of the instance.
		/// </summary>
		public PropertyAddress(bool useGridAddressFormat = false)
		{
			useGridAddressFormatting = useGridAddressFormat;
		}

		public string CreateStreetAddressString()
		{
			
			if (useGridAddressFormatting)
			{
				// Grid formatting applies only when the prefix is zero to two direction letters,
				// then one to three digits, then one closing direction letter. Any other prefix,
				// including an empty one, falls through to the plain format below.
				if (System.Text.RegularExpressions.Regex.Matches(_StreetNumberPrefix ?? string.Empty, @"^[E|W|N|S]{0,2}[0-9]{1,3}[E|W|N|S]$").Count > 0)
				{
					// In grid format the number is padded to three digits and placed right after
					// the prefix with no space. For example, prefix "N12W" and number 5 give
					// "N12W005".
					string streetNumber = _StreetNumber.ToString("000"); 

					this._AddressString = string.Format(
						"{0}{1} {2} {3} {4} {5} {6}",
						_StreetNumberPrefix == null ? string.Empty : _StreetNumberPrefix,
						_StreetNumber == 0 ? string.Empty :  streetNumber,
						_StreetDirection == null ? string.Empty : _StreetDirection,
						_StreetName == null ? string.Empty : _StreetName,
						_StreetSuffix == null ? string.Empty : _StreetSuffix,
						_StreetPostDirection == null ? string.Empty : _StreetPostDirection,
						_UnitOrApt == null ? string.Empty : _UnitOrApt);

					// Seven slots joined by single spaces leave runs of up to six spaces when
					// parts are empty. Collapsing the longest runs first, then trimming, leaves
					// single spaces. For example, only 123 and ELM gives "123 ELM".
					this._AddressString = this._AddressString.Replace("     ", " ");
					this._AddressString = this._AddressString.Replace("    ", " ");
					this._AddressString = this._AddressString.Replace("   ", " ");
					this._AddressString = this._AddressString.Replace("  ", " ");
					this._AddressString = this._AddressString.Trim();

					return _AddressString;
				}
			}

			// A street number of 0 is treated as absent and left out entirely.
			this._AddressString = string.Format(
					"{0} {1} {2} {3} {4} {5} {6}",
					_StreetNumberPrefix == null ? string.Empty : _StreetNumberPrefix,
					_StreetNumber == 0 ? string.Empty : _StreetNumber.ToString(),
					_StreetDirection == null ? string.Empty : _StreetDirection,
					_StreetName == null ? string.Empty : _StreetName,
					_StreetSuffix == null ? string.Empty : _StreetSuffix,
					_StreetPostDirection == null ? string.Empty : _StreetPostDirection,
					_UnitOrApt == null ? string.Empty : _UnitOrApt);

			this._AddressString = this._AddressString.Replace("     ", " ");
			this._AddressString = this._AddressString.Replace("    ", " ");
			this._AddressString = this._AddressString.Replace("   ", " ");
			this._AddressString = this._AddressString.Replace("  ", " ");
			this._AddressString = this._AddressString.Trim();

			return _AddressString;
		}

		public string CreateStreetAddressSortString()
		{
			// Fixed-width columns make the text sort by name (25), suffix (4), direction (2),
			// prefix (5), number (10), then unit (12). Values longer than their width are not cut,
			// so they push the later columns over.
			AddressSortString = string.Format(
				"{0,-25}" +
				"{1,-4}" +
				"{2,-2}" +
				"{3,-5}" +
				"{4,10}" +
				"{5,-12}",
				_StreetName == null ? string.Empty : _StreetName,
				_StreetSuffix == null ? string.Empty : _StreetSuffix,
				_StreetDirection == null ? string.Empty : _StreetDirection,
				_StreetNumberPrefix == null ? string.Empty : _StreetNumberPrefix,
				_StreetNumber.ToString("n1").Replace(",",string.Empty).Trim(),
				_UnitOrApt == null ? string.Empty : _UnitOrApt);

			// A post direction is added to the end only when it is one or two non-blank
			// characters. Longer values are left out of the sort key.
			if (!string.IsNullOrWhiteSpace(_StreetPostDirection))
			{
				if (_StreetPostDirection.Length <= 2)
				{
					AddressSortString += _StreetPostDirection;
				}
			}

			return AddressSortString;
		}

		/// <summary>
		/// Overwrites all seven street fields on this instance before building. City, state, zip
		/// and coordinates are left as they are.
		/// </summary>
		public void CreateAddressStrings(
			out string addressString,
			out string addressSortString,
			string streetName,
			string streetSuffix,
			string streetDirection,
			string streetNumberPrefix,
			string unitOrApt,
			double streetNumber,
			string postDirection = "")
		{
			StreetName = streetName;
			StreetSuffix = streetSuffix;
			StreetDirection = streetDirection;
			StreetNumberPrefix = streetNumberPrefix;
			UnitOrApt = unitOrApt;
			StreetNumber = streetNumber;
			StreetPostDirection = postDirection;
			CreateStreetAddressString();
			CreateStreetAddressSortString();
			addressString = AddressString;
			addressSortString = AddressSortString;
		}

		/// <summary>
		/// State is always followed by two spaces, even when empty. The ", " is added only when the
		/// trimmed city is not empty. For example, "CITY, ST  12345", or "ST  12345" with no city.
		/// </summary>
		public string CreateCityStateZipString()
		{
			StringBuilder build = new StringBuilder();

			if (City != null)
			{
				build.Append(City.Trim());
			}

			if (build.Length > 0)
			{
				build.Append(", ");
			}

			if (State != null)
			{
				build.Append(State.Trim());
				build.Append("  ");
			}

			if (ZipCode != null)
			{
				build.Append(ZipCode.Trim());
			}

			CityStateZipString = build.ToString();

			return CityStateZipString;
		}

		/// <summary>
		/// Only fields whose column exists in the row's table are overwritten; the rest keep their
		/// current values. A null row returns without rebuilding any strings.
		/// </summary>
		public void UpdatePropertyInformation(DataRow row)
		{
			if (row == null)
			{
				return;
			}

			if (row.Table.Columns.Contains("streetNumberPrefix"))
			{
				StreetNumberPrefix = DataTools.ToType<string>(row["streetNumberPrefix"]);
			}

			if (row.Table.Columns.Contains("streetNumber"))
			{
				StreetNumber = DataTools.ToType<double>(row["streetNumber"]);
			}

			if (row.Table.Columns.Contains("streetDirection"))
			{
				StreetDirection = DataTools.ToType<string>(row["streetDirection"]);
			}

			if (row.Table.Columns.Contains("streetName"))
			{
				StreetName = DataTools.ToType<string>(row["streetName"]);
			}

			if (row.Table.Columns.Contains("streetSuffix"))
			{
				StreetSuffix = DataTools.ToType<string>(row["streetSuffix"]);
			}

			if (row.Table.Columns.Contains("streetPostDirection"))
			{
				StreetPostDirection = DataTools.ToType<string>(row["streetPostDirection"]);
			}

			if (row.Table.Columns.Contains("unitOrApt"))
			{
				UnitOrApt = DataTools.ToType<string>(row["unitOrApt"]);
			}

			if (row.Table.Columns.Contains("city"))
			{
				City = DataTools.ToType<string>(row["city"]);
			}

			if (row.Table.Columns.Contains("state"))
			{
				State = DataTools.ToType<string>(row["state"]);
			}

			if (row.Table.Columns.Contains("zip"))
			{
				ZipCode = DataTools.ToType<string>(row["zip"]);
			}

			if (row.Table.Columns.Contains("latitude"))
			{
				Latitude = DataTools.ToType<double>(row["latitude"]);
			}

			if (row.Table.Columns.Contains("longitude"))
			{
				Longitude = DataTools.ToType<double>(row["longitude"]);
			}

			CreateStreetAddressString();
			CreateStreetAddressSortString();
			CreateCityStateZipString();
		}

		/// <summary>
		/// Updates the row's address strings.
		/// 
		/// The row's table must contain a field called "addressString" and a field 
		/// called "addressSortString".
		/// </summary>
		/// <param name="row">The row whose address strings should be updated</param>
		public void UpdateRowAddressStrings(DataRow row)
		{
			UpdateRowAddressStrings(row, "addressString", "addressSortString");
		}

		/// <summary>
		/// Unlike UpdatePropertyInformation, a null row is not checked for. A missing target column
		/// is skipped without error.
		/// </summary>
		public void UpdateRowAddressStrings(DataRow row, string addressStringFieldName, string addressSortStringFieldName)
		{
			CreateStreetAddressString();
			CreateStreetAddressSortString();

			if (row.Table.Columns.Contains(addressStringFieldName))
			{
				row[addressStringFieldName] = AddressString;
			}

			if (row.Table.Columns.Contains(addressSortStringFieldName))
			{
				row[addressSortStringFieldName] = AddressSortString;
			}
		}

		/// <summary>
		/// Rebuilding the street string here also replaces AddressString on this instance.
		/// </summary>
		public OwnerAddress CreateOwnerAddress()
		{
			OwnerAddress ownerAddress = new OwnerAddress();
			ownerAddress.Address = CreateStreetAddressString();
			ownerAddress.City = City;
			ownerAddress.State = State;
			ownerAddress.ZipCode = ZipCode;

			return ownerAddress;
		}
	}
}
