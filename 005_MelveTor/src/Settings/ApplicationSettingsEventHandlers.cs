using System;

namespace MelveTor.Settings
{
	/// <summary>
	/// The new date is passed by ref so a handler can change the date that is applied.
	/// </summary>
	public delegate void CurrentDateChangedEvent(DateTime datePrevious, ref DateTime dateNew);

	/// <summary>
	/// Carries the settings object, what was loaded, the XML text and the exception when loading or
	/// saving settings fails.
	/// </summary>
	public delegate void BaseSettingsManagerErrorHandler(object settingsObject, object loadedSettingsObject, string xmlString, Exception ex, string message);

	/// <summary>
	/// Enum that specifies if the county code is to be added or removed from an EasyVotePrecinct. 
	/// </summary>
	public enum GisCountyCodeOption
	{
		None,
		Remove,
		Add
	}
}
