using System;

namespace MelveTor.Settings
{
    /// <summary>
    /// Class to define property that has been changed and type it is part of
    /// </summary>
    public class ChangedSetting : IEquatable<ChangedSetting>
    {
        string _PropertyName;
        Type _SettingsType;

        public string PropertyName { get { return _PropertyName; } }
        public Type SettingsType { get { return _SettingsType; } }

        public ChangedSetting(Type settingsType, string propertyName)
        {
            _PropertyName = propertyName;
            _SettingsType = settingsType;
        }

        /// <summary>
        /// Compares by property name and declaring settings type. GetHashCode and Equals(object)
        /// are not overridden, so List.Contains works, but hashed collections see every instance as
        /// distinct.
        /// </summary>
        public bool Equals(ChangedSetting other)
        {
            if (PropertyName == other.PropertyName && SettingsType.Equals(other.SettingsType))
            {
                return true;
            }

            return false;
        }
    }
}
