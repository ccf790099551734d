using System;
using System.Collections.Generic;
using System.ComponentModel;
using MelveTor.Data.SqlClient;
using MelveTor.Interfaces;

namespace MelveTor.Settings
{
	/// <summary>
	/// Settings that save themselves to a table and track changes through property change
	/// notification.
	/// </summary>
	public interface IBaseSettings : IPersistent, INotifyPropertyChanged
	{
		/// <summary>
		/// Backing property for the FilterDictionary.  This gets or sets the values used in the where clause
		/// when saving and loading an object of this type.
		/// </summary>
		Dictionary<string, object> FilterDictionary { get; set; }

		/// <summary>
		/// Gets or sets the setting values that have been changed since the object was last saved.  The
		/// list is cleared when the object is saved or loaded.  It is no longer in use.
		/// </summary>
		List<ChangedSetting> ChangedSettingsList { get; set; }

		/// <summary>
		/// Builds an insert for one setting name and value; the parameter overload avoids putting
		/// the value into the SQL text.
		/// </summary>
		string GetInsertCommand(string name, string value);

		LorreviaCommand GetInsertCommandWithParameters(string name, string value);

		/// <summary>
		/// Where clause built from FilterDictionary that picks this object's rows.
		/// </summary>
		string GetWhereClause();

		/// <summary>
		/// Used internally to handle the PropertyChanged event for all objects 
		/// that are members of the object that implements this interface.  This method 
		/// is called by all derived classes in their constructors to allow for the
		/// settings information to be tracked and saved as required.
		/// </summary>
		/// <param name="settingsObject"></param>
		void SubscribeToPropertyChangedEvents(INotifyPropertyChanged settingsObject);

		/// <summary>
		/// Clears the ChangedSettingsList so that it contains no entries.  It is no longer in use.
		/// </summary>
		void ClearChangedSettingsList();

		/// <summary>
		/// ShouldSaveObject and ShouldLoadObject can skip saving or loading;
		/// SaveWholeSettingsObject writes every setting and not just changed ones.
		/// </summary>
		String TableName { get; set;}
		Boolean ShouldSaveObject { get; } 
		Boolean ShouldLoadObject { get; }
		Boolean SaveWholeSettingsObject { get; set; }
		/// <summary>
		/// Saving and Loading are set while persistence runs, so change tracking can ignore changes
		/// made during it.
		/// </summary>
		Boolean Saving { get; set; }
		Boolean Loading { get; set; }
	}
}
