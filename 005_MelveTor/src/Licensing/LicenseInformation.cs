/*
 * Describes a licensed governmental unit by state, county, name and unit type. A county points its
 * County reference at itself, while a unit inside a county takes its county and state from a
 * CountyLicenseInformation. Because of this, County.UnitName can be read for either kind.
 */
using System;

namespace MelveTor.Licensing
{
	[Serializable]
	public class LicenseInformation
	{
		UnitedStates _State = UnitedStates.MI;
		LicenseInformation _County;
		string _UnitName = string.Empty;
		UnitType _UnitType = UnitType.City;

		public UnitedStates State
		{
			get { return _State; }
			private set { _State = value; }
		}

		public LicenseInformation County
		{
			get { return _County; }
			private set { _County = value; }
		}

		public string UnitName
		{
			get { return _UnitName; }
			private set { _UnitName = value; }
		}

		public UnitType UnitType
		{
			get { return _UnitType; }
			private set { _UnitType = value; }
		}


		/// <summary>
		/// State is copied from the county rather than passed in separately. A null county fails
		/// when county.State is read.
		/// </summary>
		public LicenseInformation(CountyLicenseInformation county, string unitName, UnitType unitType)
		{
			_UnitName = unitName;
			_UnitType = unitType;
			_County = county;
			_State = county.State;
		}

		internal LicenseInformation(string countyName) :
			this(countyName, UnitedStates.MI) { }

		/// <summary>
		/// A county is its own county, so code that reads County.UnitName works the same for
		/// counties and for the units inside them.
		/// </summary>
		internal LicenseInformation(string countyName, UnitedStates state)
		{
			_UnitName = countyName;
			_UnitType = UnitType.County;
			_County = this;
			_State = state;
		}
	}
}
