/*
 * Holds per-user email settings: an email frequency and a daily time. Each setter raises
 * PropertyChanged only when the value actually changes. Serialization, the one-row DataTable view
 * and copying all work by reflection over the public properties, in the same way as the
 * database-level settings class, so added properties are included with no further code.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Reflection;
using System.Runtime.Serialization;
using System.Security;
using System.Security.Permissions;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Xml.Serialization;
using MelveTor;
using MelveTor.Data;
using MelveTor.Settings;
using MelveTor.Interfaces;
//+ USINGS-END

namespace MelveTor.Tools.Email
	{
	/// <remarks>
	/// This is a class designed to hold settings that would be stored at a user level<para />
	/// to be used at the user machine level
	/// </remarks>
	[Serializable]
	public class UserEmailSettings : IPersistent, INotifyPropertyChanged, ISerializable
	{

    /// <summary>
    /// Matches each entry to the first writable public property whose name equals the entry name or appears
    /// inside it. Values are set through the setter, and unmatched entries are ignored.
    /// </summary>
    protected UserEmailSettings(SerializationInfo info, StreamingContext context)
    {
      PropertyInfo[] properties = this.GetType().GetProperties();
      SerializationInfoEnumerator i = info.GetEnumerator();
      while (i.MoveNext())
      {
        SerializationEntry entry = i.Current;

        foreach (PropertyInfo pi in properties)
        {
          // Writability is tested as part of the match, so a read-only property such as
          // SettingObjectType is passed over and the search goes on to later properties.
          if (pi.CanWrite && (entry.Name == pi.Name || entry.Name.Contains(pi.Name)))
          {
            pi.SetValue(this, entry.Value, null);
            break;
          }
        }
      }
    }

    /// <summary>
    /// Writes every public property, including the read-only SettingObjectType and DbInfo, which is
    /// written as null.
    /// </summary>
    void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
    {
      PropertyInfo[] properties = this.GetType().GetProperties();

      foreach (PropertyInfo pi in properties)
      {
        info.AddValue(pi.Name, pi.GetValue(this, null));
      };    }

		#region ----- Properties -----
		
    /// <summary>
    /// Has no initializer, so it starts at the enum's zero value, which
    /// SendEmailFrequencyStrings.GetString maps to the first display sentence.
    /// </summary>
    private SendEmailFrequency _EmailFrequency;

    //+EmailFrequency-START
    public SendEmailFrequency EmailFrequency
    {
      get { return _EmailFrequency; }
      set
      {
        if (_EmailFrequency == value)
          return;
        _EmailFrequency = value;
        OnPropertyChanged(new PropertyChangedEventArgs("EmailFrequency"));
      }
    }
    //+EMAILFREQUENCY-END.
		
    DateTime _EmailDailyTime = new DateTime(2008, 8, 13, 16, 30, 0);

    //+EmailDailyTime-START
    public DateTime EmailDailyTime
    {
      // Defaults to a fixed DateTime whose time part is 16:30.
      get { return _EmailDailyTime; }
      set
      {
        if (_EmailDailyTime == value)
          return;
        _EmailDailyTime = value;
        OnPropertyChanged(new PropertyChangedEventArgs("EmailDailyTime"));
      }
    }
    //+EMAILDAILYTIME-END.
		
		#endregion

		#region ----- Methods -----
    /// <summary>
    /// Constructor, that has a file location
    /// </summary>
    public UserEmailSettings(string fileLocation)
    {
      // Sets only the location; the settings keep their defaults.
      this._FileLocation = fileLocation;
    }


		

    //default constructor
    public UserEmailSettings()
    {
    }

    #region IPersistent Members

    public SettingObjectType SettingObjectType
    {
      get { return SettingObjectType.File; }
    }

    private string _FileLocation;

    public string FileLocation
    {
      get { return _FileLocation; }
      set
      {
        if (_FileLocation == value)
          return;
        _FileLocation = value;
      }
    }

    [XmlIgnore]
    public DatabaseConnectionInformation DbInfo
    {
      // Returns null and discards assignments. XmlIgnore keeps it out of XML output.
      get { return null; }
      set { }
    }

    public virtual void OnLoading() { }

    public virtual void OnSaving() { } 
    #endregion

    /// <summary>
    /// Returns this object as a DataTable
    /// </summary>
    public System.Data.DataTable GetDataTable()
    {
      // Gives one column per public property and one row of values. A property whose column cannot
      // be added is skipped along with its value.
      System.Data.DataTable dt = new System.Data.DataTable();

      ArrayList al = new ArrayList();
      Type objectType = this.GetType();

      MemberInfo[] members = objectType.GetMembers();
      for (int i = 0; i < members.GetLength(0); i++)
      {
        if (members[i].MemberType == MemberTypes.Property)
        {
          PropertyInfo p = objectType.GetProperty(members[i].Name);
          string propName = p.Name.ToString();
          Type propType = p.PropertyType;
          try
          {
            dt.Columns.Add(propName, propType);
            al.Add(p.GetValue(this, null));
          }
          catch
          { }
        }
      }

      dt.Rows.Add(al.ToArray());

      return dt;
    }

    #region ----- IDuplicatable Members -----
    public virtual UserEmailSettings Copy()
    {
      // Keeps the file location, then FillCopy assigns each writable property. PropertyChanged
      // subscribers are not copied.
      UserEmailSettings copy = new UserEmailSettings(_FileLocation);
      this.FillCopy(copy);
      return copy;
    }

    public virtual UserEmailSettings DeepCopy()
    {
      // Returns Copy's result; nothing deeper is cloned.
      return this.Copy();
    } 
    #endregion

    #endregion

    #region ----- Inotifypropertychange implementation -----

    public event PropertyChangedEventHandler PropertyChanged;

    public void OnPropertyChanged(PropertyChangedEventArgs e)
    {
      // Does nothing when no handler is attached.
      if (PropertyChanged != null) PropertyChanged(this, e);
    }

    #endregion

    protected virtual void FillCopy(UserEmailSettings copy)
    {
      // Enumerates the runtime type's properties, so a subclass's public properties are included;
      // read-only ones are skipped.
      PropertyInfo[] properties = this.GetType().GetProperties();

      foreach (PropertyInfo pi in properties)
      {
        if (pi.CanWrite)
          pi.SetValue(copy, pi.GetValue(this, null), null);
      }
    }

	}
	}
