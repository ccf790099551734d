/*
 * Holds database-wide email settings: the email system type, SMTP server, port, SSL flag, sender,
 * credentials, test address and batch limits. Each setter skips unchanged values and otherwise
 * raises PropertyChanged with the property's name, so listeners hear only about real changes.
 * Serialization, the one-row DataTable view and copying all work by reflection over the public
 * properties, so a new public property is picked up by each of them with no further code. A file
 * location can be supplied through the constructor, and the object reports itself as a file-based
 * setting.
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
	/// This is a class designed to hold settings that would be stored at a database level <para/>
	/// to be used across the application for all users
	/// </remarks>
	[Serializable]
	public class EmailDatabaseSettings : IPersistent, INotifyPropertyChanged, ISerializable
	{
    /// <summary>
    /// Walks every serialized entry and matches it against the public properties in reflection
    /// order. The first property whose name equals the entry name, or appears inside it, ends the
    /// search. Its value is assigned only if that property is writable, so a read-only first match
    /// drops the entry. Entry values must already have the property's type, because SetValue does
    /// no conversion.
    /// </summary>
    protected EmailDatabaseSettings(SerializationInfo info, StreamingContext context)
    {
      PropertyInfo[] properties = this.GetType().GetProperties();
      SerializationInfoEnumerator i = info.GetEnumerator();
      while (i.MoveNext())
      {
        SerializationEntry entry = i.Current;

        foreach (PropertyInfo pi in properties)
        {
          if ((entry.Name == pi.Name || entry.Name.Contains(pi.Name)))
          {
            if (pi.CanWrite)
              pi.SetValue(this, entry.Value, null);
            break;
          }
        }
      }
    }

    /// <summary>
    /// Writes every public property under its own name, read-only ones included, so
    /// SettingObjectType and DbInfo are written too, with DbInfo as null.
    /// </summary>
    void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
    {
      PropertyInfo[] properties = this.GetType().GetProperties();

      foreach (PropertyInfo pi in properties)
      {
        info.AddValue(pi.Name, pi.GetValue(this, null));
      };
    }
		#region ----- Properties -----

    /// <summary>
    /// Defaults to true; the other boolean settings default to false.
    /// </summary>
    private bool _DisableOutlookWarnings = true;

    //+DisableOutlookWarnings-START
    public bool DisableOutlookWarnings
    {
      get { return _DisableOutlookWarnings; }
      set
      {
        if (_DisableOutlookWarnings == value)
          return;
        _DisableOutlookWarnings = value;
        OnPropertyChanged(new PropertyChangedEventArgs("DisableOutlookWarnings"));
      }
    }
    //+DisableOutlookWarnings-END.
		
    private string _EmailServiceServer = string.Empty;

    //+EmailServerName-START
    public string EmailServiceServer
    {
      get { return _EmailServiceServer; }
      set
      {
        if (_EmailServiceServer == value)
          return;
        _EmailServiceServer = value;
        OnPropertyChanged(new PropertyChangedEventArgs("EmailServiceServer"));
      }
    }
    //+EMAILSERVICESERVER-END.
    private bool _EmailSMTPEnableSsl;

    //+EmailEnableSsl-START
    public bool EmailSMTPEnableSsl
    {
      get { return _EmailSMTPEnableSsl; }
      set
      {
        if (_EmailSMTPEnableSsl == value)
          return;
        _EmailSMTPEnableSsl = value;
        OnPropertyChanged(new PropertyChangedEventArgs("EmailSMTPEnableSsl"));
      }
    }

    //+EmailEnableSsl-END.
    private EmailSystemType _EmailSystemType = EmailSystemType.STMP;

    //+EmailSystemType-START
    public EmailSystemType EmailSystemType
    {
      get { return _EmailSystemType; }
      set
      {
        if (_EmailSystemType == value)
          return;
        _EmailSystemType = value;
        OnPropertyChanged(new PropertyChangedEventArgs("EmailSystemType"));
      }
    }
    //+EmailSystemType-END.
		
    private string _EmailSMTPServer = string.Empty;

    //+EmailSMTPServer-START
    public string EmailSMTPServer
    {
      get { return _EmailSMTPServer; }
      set
      {
        if (_EmailSMTPServer == value)
          return;
        _EmailSMTPServer = value;
        OnPropertyChanged(new PropertyChangedEventArgs("EmailSMTPServer"));
      }
    }
    //+EMAILSMTPSERVER-END.
		
    private string _EmailSMTPFromAddress = string.Empty;

    //+EmailFromAddress-START
    public string EmailSMTPFromAddress
    {
      get { return _EmailSMTPFromAddress; }
      set
      {
        if (_EmailSMTPFromAddress == value)
          return;
        _EmailSMTPFromAddress = value;
        OnPropertyChanged(new PropertyChangedEventArgs("EmailSMTPFromAddress"));
      }
    }
    //+EMAILSMTPFROMADDRESS-END.
		
    private string _EmailSMTPFromName = string.Empty;

    //+EmailFromName-START
    public string EmailSMTPFromName
    {
      get
      {
        // When no name is stored and DbInfo is set, the getter builds a name from the abbreviation
        // of that connection's application type. The setter still compares and stores only the raw
        // field.
        if (string.IsNullOrEmpty(_EmailSMTPFromName) && DbInfo != null)
          return "BRALANOR " + ApplicationTypeStrings.GetAbbreviationString(DbInfo.ApplicationType) + " SYSTEM";
        else
          return _EmailSMTPFromName;
      }
      set
      {
        if (_EmailSMTPFromName == value)
          return;
        _EmailSMTPFromName = value;
        OnPropertyChanged(new PropertyChangedEventArgs("EmailSMTPFromName"));
      }
    }
    //+EMAILSMTPFROMNAME-END.
		
    private bool _EmailSMTPUseCustomCredentials;

    //+EmailCustomCredentials-START
    public bool EmailSMTPUseCustomCredentials
    {
      get { return _EmailSMTPUseCustomCredentials; }
      set
      {
        if (_EmailSMTPUseCustomCredentials == value)
          return;
        _EmailSMTPUseCustomCredentials = value;
        OnPropertyChanged(new PropertyChangedEventArgs("EmailSMTPUseCustomCredentials"));
      }
    }
    //+EMAILSMTPUSECUSTOMCREDENTIALS-END.
		
    private string _EmailSMTPUserName = string.Empty;

    //+EmailUserName-START
    public string EmailSMTPUserName
    {
      get { return _EmailSMTPUserName; }
      set
      {
        if (_EmailSMTPUserName == value)
          return;
        _EmailSMTPUserName = value;
        OnPropertyChanged(new PropertyChangedEventArgs("EmailSMTPUserName"));
      }
    }
    //+EMAILSMTPUSERNAME-END.
		
    private string _EmailSMTPPassword = string.Empty;

    //+EmailPassword-START
    public string EmailSMTPPassword
    {
      get { return _EmailSMTPPassword; }
      set
      {
        if (_EmailSMTPPassword == value)
          return;
        _EmailSMTPPassword = value;
        OnPropertyChanged(new PropertyChangedEventArgs("EmailSMTPPassword"));
      }
    }
    //+EMAILSMTPPASSWORD-END.
		
    private int _EmailSMTPPort = 25;

    //+EmailSMTPPort-START
    public int EmailSMTPPort
    {
      // Defaults to 25, the standard SMTP port.
      get { return _EmailSMTPPort; }
      set
      {
        if (_EmailSMTPPort == value)
          return;
        _EmailSMTPPort = value;
        OnPropertyChanged(new PropertyChangedEventArgs("EmailSMTPPort"));
      }
    }
    //+EMAILSMTPPORT-END.
		
    private string _EmailTestToAddress = string.Empty;

    //+EmailTestToAddress-START
    public string EmailTestToAddress
    {
      get { return _EmailTestToAddress; }
      set
      {
        if (_EmailTestToAddress == value)
          return;
        _EmailTestToAddress = value;
        OnPropertyChanged(new PropertyChangedEventArgs("EmailTestToAddress"));
      }
    }
    //+EMAILTESTTOADDRESS-END.
		
    private ApplicationType _ApplicationType;

    //+ApplicationType-START
    public ApplicationType ApplicationType
    {
      get { return _ApplicationType; }
      set
      {
        if (_ApplicationType == value)
          return;
        _ApplicationType = value;
        OnPropertyChanged(new PropertyChangedEventArgs("ApplicationType"));
      }
    }
    //+APPLICATIONTYPE-END.
		
    private int _MaxEmailAttachmentsToBundleWhenBatchEmailing = 100;
    
    //+MaxEmailAttachmentsToBundleWhenBatchEmailing-START
    public int MaxEmailAttachmentsToBundleWhenBatchEmailing
    {
        // Defaults to 100. There is no range check, so zero or negative values are stored as
        // given.
        get { return _MaxEmailAttachmentsToBundleWhenBatchEmailing; }
        set
        {
            if (_MaxEmailAttachmentsToBundleWhenBatchEmailing == value)
                return;
            _MaxEmailAttachmentsToBundleWhenBatchEmailing = value;
            OnPropertyChanged(new PropertyChangedEventArgs("MaxEmailAttachmentsToBundleWhenBatchEmailing"));
        }
    }
    //+MAXEMAILATTACHMENTSTOBUNDLEWHENBATCHEMAILING-END.
    
		
    private int _MaxRowsToSelectFromEmailQueue = 1000;

    //+MaxRowsToSelectFromEmailQueue-START
    public int MaxRowsToSelectFromEmailQueue
    {
      // Defaults to 1000 and, like the value above, is stored without a range check.
      get { return _MaxRowsToSelectFromEmailQueue; }
      set
      {
        if (_MaxRowsToSelectFromEmailQueue == value)
          return;
        _MaxRowsToSelectFromEmailQueue = value;
        OnPropertyChanged(new PropertyChangedEventArgs("MaxRowsToSelectFromEmailQueue"));
      }
    }
    //+MAXROWSTOSELECTFROMEMAILQUEUE-END.


    private bool _BatchEmailSendFromCreatedByUserEmail;

    //+BatchEmailSendFromCreatedByUserEmail-START
    public bool BatchEmailSendFromCreatedByUserEmail
    {
        get { return _BatchEmailSendFromCreatedByUserEmail; }
        set
        {
            if (_BatchEmailSendFromCreatedByUserEmail == value)
                return;
            _BatchEmailSendFromCreatedByUserEmail = value;
            OnPropertyChanged(new PropertyChangedEventArgs("BatchEmailSendFromCreatedByUserEmail"));
        }
    }
    //+BATCHEMAILSENDFROMCREATEDBYUSEREMAIL-END.


		#endregion

		#region ----- Methods -----

    /// <summary>
    /// Constructor, that has a file location
    /// </summary>
    public EmailDatabaseSettings(string fileLocation)
    {
      // Sets only the location; every setting keeps its field default.
      this._FileLocation = fileLocation;
    }

    //default constructor
    public EmailDatabaseSettings()
    {
    }

    #region IPersistent Members

    public SettingObjectType SettingObjectType
    {
      // Constant File. Because it is read-only, FillCopy skips it, and a deserialized entry that
      // matches it first is dropped.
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
      // The getter returns null and the setter discards the value. XmlIgnore keeps this property
      // out of XML serialization.
      get { return null; }
      set { }
    }

    /// <summary>
    /// These are empty virtual hooks that subclasses can override.
    /// </summary>
    public virtual void OnLoading() { }

    public virtual void OnSaving() { } 
    #endregion

    /// <summary>
    /// Returns this object as a DataTable
    /// </summary>
    public DataTable GetDataTable()
    {
      // Builds one column per public property, typed as that property, plus a single row holding
      // the current values.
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
          // If Columns.Add throws, for example on a duplicate name, the value read is skipped too,
          // so that property contributes neither a column nor a value.
          try
          {
            dt.Columns.Add(propName, propType);
            al.Add(p.GetValue(this, null));
          }
          catch
          { }
        }
      }

      // The values go in as one row, in the order their columns were added.
      dt.Rows.Add(al.ToArray());

      return dt;
    }

    #region ----- IDuplicatable Members -----
    public virtual EmailDatabaseSettings Copy()
    {
      // Creates the copy with the same file location, then FillCopy assigns every writable
      // property. PropertyChanged subscribers are not carried over.
      EmailDatabaseSettings copy = new EmailDatabaseSettings(_FileLocation);
      this.FillCopy(copy);
      return copy;
    }

    public virtual EmailDatabaseSettings DeepCopy()
    {
      // Returns the same result as Copy: values are assigned as they are, and referenced objects
      // are not cloned.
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

    protected virtual void FillCopy(EmailDatabaseSettings copy)
    {
      // Uses the runtime type's public properties and skips read-only ones. Setting values on the
      // copy raises the copy's PropertyChanged, which has no subscribers yet.
      PropertyInfo[] properties = this.GetType().GetProperties();

      foreach (PropertyInfo pi in properties)
      {
        if (pi.CanWrite)
          pi.SetValue(copy, pi.GetValue(this, null), null);
      }
    }

	}
	}
