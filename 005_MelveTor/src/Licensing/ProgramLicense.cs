using System;
using System.ComponentModel;
using System.Xml.Serialization;
using MelveTor.Data.SqlClient;

namespace MelveTor.Licensing
{
	/// <summary>
	/// A license for one state, county and unit. Internal and QA licenses may impersonate another
	/// unit, and the impersonated information then replaces the licensed unit in matching and
	/// display.
	/// </summary>
	[Serializable]
	public class ProgramLicense : INotifyPropertyChanged
	{
		bool _ImpersonatingUnit;
		string _ImpersonatedLicenseName = string.Empty;
		LicenseInformation _ImpersonatedLicenseInformation;
		public ApplicationType _ApplicationType;
		string _State;
		string _County;
		string _Unit;
		UnitType _UnitType;
		internal string _IssueDate;
		internal string _ExpirationDate;
		LicenseType _LicenseType;
		string _FilePath;
		DatabaseType _DatabaseType = DatabaseType.Microsoft_SQL;
		string _OtherName = string.Empty;

		#region Calculated Information

		/// <summary>
		/// Gets whether or not the license information describes an internal use
		/// license.
		/// </summary>
		/// <returns>Returns true if the current information describes an internal use
		/// license; otherwise, false.</returns>
		public bool IsInternal()
		{
			if (LicenseType == LicenseType.Internal || LicenseType == LicenseType.QaTesting)
				return true;

			return false;
		}
		/// <summary>
		/// Matches state, unit type, county and unit name, all ignoring case. The county check is
		/// skipped for county units, since a county's County is itself.
		/// </summary>
		public bool IsLicensedTo(LicenseInformation licenseInformation)
		{
			if (ImpersonatingUnit && ImpersonatedLicenseInformation != null)
			{
				if (!licenseInformation.State.ToString().Equals(ImpersonatedLicenseInformation.State.ToString(), StringComparison.InvariantCultureIgnoreCase))
					return false;

				if (licenseInformation.UnitType != ImpersonatedLicenseInformation.UnitType)
					return false;

				if (licenseInformation.UnitType != UnitType.County && !licenseInformation.County.UnitName.Equals(ImpersonatedLicenseInformation.County.UnitName, StringComparison.InvariantCultureIgnoreCase))
					return false;

				if (!licenseInformation.UnitName.Equals(ImpersonatedLicenseInformation.UnitName, StringComparison.InvariantCultureIgnoreCase))
					return false;

				return true;   // we passed all the tests.
			}

			UnitedStates state = UnitedStates.MI;
			// A State longer than two characters is treated as a full name, so "Michigan" becomes
			// MI, and an unknown full name also maps to MI. Shorter values are compared with the
			// enum name, so "mi" matches MI.
			if (!State.IsNullOrEmpty() && State.Length > 2)
			{
				state = UnitedStatesStrings.GetEnum(State);
				if (state != licenseInformation.State)
				{
					return false;
				}
			}
			else if (!licenseInformation.State.ToString().Equals(State, StringComparison.InvariantCultureIgnoreCase))
				return false;

			if (licenseInformation.UnitType != UnitType)
				return false;

			if (licenseInformation.UnitType != UnitType.County && !licenseInformation.County.UnitName.Equals(County, StringComparison.InvariantCultureIgnoreCase))
				return false;

			if (!licenseInformation.UnitName.Equals(Unit, StringComparison.InvariantCultureIgnoreCase))
				return false;

			return true;
		}
		/// <summary>
		/// Case-insensitive substring test on the display text, so "kent" matches "County of Kent,
		/// MI". An empty argument matches any license.
		/// </summary>
		public bool IsLicensedTo(string licensedTo)
		{
			if (LicensedTo.ToUpper().Contains(licensedTo.ToUpper()))
				return true;

			return false;
		}
		/// <summary>
		/// Matches when State is a full name that maps to this value, or equals the value's
		/// description with spaces removed, compared case-sensitively.
		/// </summary>
		public bool IsLicensedTo(UnitedStates state)
		{
			if (state == UnitedStatesStrings.GetEnum(State.ToUpper()) || state.GetDescription().Replace(" ", string.Empty) == State)
				return true;

			return false;
		}
		#endregion

		#region Public Properties

		/// <summary>
		/// Gets or sets whether or not the current license has been impersonated for
		/// internal program use, and the licensed unit should not be used.
		/// </summary>
		[XmlIgnore]
		public bool ImpersonatingUnit
		{
			get { return _ImpersonatingUnit; }
			set
			{
				if (_ImpersonatingUnit == value)
					return;

				_ImpersonatingUnit = value;
				OnPropertyChanged(new PropertyChangedEventArgs("ImpersonatingUnit"));
			}
		}

		/// <summary>
		/// Gets or sets the licensed unit name if the current license has been impersonated.
		/// </summary>
		[XmlIgnore]
		public string ImpersonatedLicenseName
		{
			get { return _ImpersonatedLicenseName; }
			set
			{
				if (_ImpersonatedLicenseName == value)
					return;

				_ImpersonatedLicenseName = value;
				OnPropertyChanged(new PropertyChangedEventArgs("ImpersonatedLicenseName"));
			}
		}

		/// <summary>
		/// Gets or sets the licensed unit information if the current license has been impersonated.
		/// </summary>
		[XmlIgnore]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public LicenseInformation ImpersonatedLicenseInformation
		{
			get { return _ImpersonatedLicenseInformation; }
			set
			{
				if (_ImpersonatedLicenseInformation == value)
					return;

				_ImpersonatedLicenseInformation = value;
			}
		}

		/// <summary>
		/// Gets the user display string for the license.
		/// </summary>
		public string LicensedTo
		{
			// License comparison between a workstation and the shared folder checks this text, so
			// changing a format changes match results. For example, a county license for "Kent" in
			// "MI" reads "County of Kent, MI", and a City reads "City of Lowell, County of Kent,
			// MI".
			get
			{
				switch (LicenseType)
				{
					case LicenseType.Demonstration:
						return "For Demonstration Purposes Only.";

					case LicenseType.Workstation:
					case LicenseType.Limited:
						switch (UnitType)
						{
							case UnitType.County:
								return "County of " + Unit + ", " + State;

							case UnitType.Other:
								return OtherName;

							case UnitType.ParkDistrict:
								return Unit + " Park District, County of " + County + ", " + State;

							default:
								// Units whose name contains this phrase are shown without the unit
								// type prefix.
								if (Unit.IndexOf("Village Center Community Development District", StringComparison.InvariantCultureIgnoreCase) >= 0)
								{
									return Unit + ", County of " + County + ", " + State;
								}
								return UnitType.ToString() + " of " + Unit + ", County of " + County + ", " + State;
						}

					case LicenseType.Internal:
					case LicenseType.QaTesting:
						// With impersonation but no impersonated information, the free-text
						// ImpersonatedLicenseName is shown instead.
						if (ImpersonatingUnit)
						{
							if (ImpersonatedLicenseInformation != null)
							{
								switch (ImpersonatedLicenseInformation.UnitType)
								{
									case UnitType.County:
										return ImpersonatedLicenseInformation.UnitName + ", " + ImpersonatedLicenseInformation.State.ToString();

									case UnitType.ParkDistrict:
										return ImpersonatedLicenseInformation.UnitName + " Park District, County of " + ImpersonatedLicenseInformation.County.UnitName + ", " + ImpersonatedLicenseInformation.State.ToString();

									default:
										return UnitType.ToString() + " of " + ImpersonatedLicenseInformation.UnitName + ", County of " + ImpersonatedLicenseInformation.County.UnitName + ", " + ImpersonatedLicenseInformation.State.ToString();
								}
							}
							else
								return ImpersonatedLicenseName;
						}
						else if (LicenseType == LicenseType.QaTesting)
							return "QA Testing Use Only.";
						else
							return "Internal Use Only.";

					// Any other license type displays as an empty string.
					default:
						return "";
				}
			}
		}

		/// <summary>
		/// Gets or sets the application type associated with the current license
		/// information.
		/// </summary>
		public ApplicationType ApplicationType
		{
			get { return _ApplicationType; }
			set { _ApplicationType = value; }
		}

		/// <summary>
		/// Gets or sets the state of the current license.
		/// </summary>
		public string State
		{
			get { return _State; }
			set { _State = value; }
		}

		/// <summary>
		/// Gets or sets the county of the current license.
		/// </summary>
		public string County
		{
			get { return _County; }
			set { _County = value; }
		}

		/// <summary>
		/// Gets or sets the unit of the current license.
		/// </summary>
		public string Unit
		{
			get { return _Unit; }
			set { _Unit = value; }
		}

		/// <summary>
		/// Gets or sets the UnitType of the current license.
		/// </summary>
		public UnitType UnitType
		{
			get { return _UnitType; }
			set { _UnitType = value; }
		}

		/// <summary>
		/// Gets or sets the issue date of the current license.
		/// </summary>
		public DateTime? IssueDate
		{
			// Stored as text and parsed on read, using the current culture both ways. Setting null
			// stores an empty string, which this getter cannot parse and throws on.
			get { return DateTime.Parse(this._IssueDate); }
			set { this._IssueDate = value.ToString(); }
		}

		/// <summary>
		/// Gets or sets the expiration date of the current license.
		/// </summary>
		public DateTime? ExpirationDate
		{
			get { return DateTime.Parse(this._ExpirationDate); }
			set { this._ExpirationDate = value.ToString(); }
		}

		/// <summary>
		/// Gets or sets the license type of the current license information.
		/// </summary>
		public LicenseType LicenseType
		{
			get { return _LicenseType; }
			set { _LicenseType = value; }
		}

		public string FilePath
		{
			get { return _FilePath; }
			set { _FilePath = value; }
		}

		#endregion

		public DatabaseType DatabaseType
		{
			get { return _DatabaseType; }
			set
			{
				if (_DatabaseType == value)
					return;

				_DatabaseType = value;
			}
		}

		public string OtherName
		{
			get { return _OtherName; }
			set
			{
				if (_OtherName == value)
					return;

				_OtherName = value;
			}
		}


		/// <summary>
		/// Initializes a new instance of the ProgramLicense class.
		/// </summary>
		public ProgramLicense()
		{
		}

		/// <summary>
		/// Demonstration defaults: no state, county or unit, issued now and never expiring.
		/// </summary>
		public ProgramLicense(string filePath, ApplicationType applicationType)
		{
			State = "";
			County = "";
			Unit = "";
			UnitType = UnitType.Demonstration;
			IssueDate = DateTime.Now;
			ExpirationDate = DateTime.MaxValue;
			LicenseType = LicenseType.Demonstration;
			FilePath = filePath;
			ApplicationType = applicationType;
			OtherName = string.Empty;
		}


		/// <summary>
		/// LicenseType, ApplicationType and FilePath keep their defaults. Only the location and the
		/// dates are filled in.
		/// </summary>
		public ProgramLicense(LicenseInformation licenseInformation)
		{
			State = licenseInformation.State.ToString(); 
			County = licenseInformation.County.UnitName; 
			Unit = licenseInformation.UnitName; 
			UnitType = licenseInformation.UnitType;
			IssueDate = DateTime.Now;
			ExpirationDate = DateTime.MaxValue;
			OtherName = string.Empty;
		}


		/// <summary>
		/// A false isCounty means City, not any other unit type.
		/// </summary>
		public bool IsLicensedTo(string licensedTo, bool isCounty)
		{
			return IsLicensedTo(licensedTo, isCounty ? UnitType.County : UnitType.City);
		}
		/// <summary>
		/// "Kent County" checked as a county becomes "KENT", which is found in "COUNTY OF KENT,
		/// MI". The unit type must also be equal.
		/// </summary>
		public bool IsLicensedTo(string licensedTo, UnitType unitType)
		{
			licensedTo = licensedTo.ToUpper();
			if (unitType == UnitType.County)
			{
				licensedTo = licensedTo.Replace("COUNTY", string.Empty).Trim();
			}
			if (LicensedTo.ToUpper().Contains(licensedTo) && this.UnitType == unitType)
				return true;

			return false;
		}

		#region Event Handling
		/// <summary>
		/// Represents a function acts as the action performed when a object's
		/// property changes.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Performs the behavior when a object's property changes.
		/// </summary>
		public void OnPropertyChanged(PropertyChangedEventArgs e)
		{
			// Only ImpersonatingUnit and ImpersonatedLicenseName raise this event; the other
			// setters change silently.
			if (PropertyChanged != null)
				PropertyChanged(this, e);
		}
		#endregion
	}
}
