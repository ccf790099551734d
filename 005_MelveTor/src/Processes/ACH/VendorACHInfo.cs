/*
 * Holds one vendor's ACH payment details as settable properties. The constructor routes each
 * argument through its property setter, so any setter rule also applies at construction. Only the
 * routing-number setter alters its input, cutting it to eight characters; the other setters store
 * values unchanged, null included. The ACHDateChanged flag and the four TXP strings are outside
 * the constructor and left to callers to set.
 */
namespace MelveTor.Processes.ACH
{
  /// <summary>
  /// A structure of ACH information needed for the Vendors themselves.
  /// </summary>
  public class VendorACHInfo
  {
    #region Variables For Holding Data...

    /// <summary>
    /// These start as empty strings and the constructor never touches them, so they read "" until a
    /// caller assigns them.
    /// </summary>
    string _ACHTXPPaymentTypeCode = string.Empty;
    string _ACHTXPAmountType1     = string.Empty;
    string _ACHTXPAmountType2     = string.Empty;
    string _ACHTXPAmountType3     = string.Empty;

    #endregion Variables For Holding Data...
    
    /// <summary>
    /// Create a Vendor's set of ACH information.
    /// </summary>
    /// <param name="name">Name of the Vendor.</param>
    /// <param name="code">Vendors Code that we use to identify them.</param>
    /// <param name="achRoutingNumber">Vendors ACH Routing Number.</param>
    /// <param name="payByCheckType">How to pay the vendor by check.</param>
    /// <param name="achAccountType">Type of ACH Account we should use for this vendor.</param>
    /// <param name="achUnitAccountNumber">The Unit's Account Number.</param>
    /// <param name="achAccount">The Unit's Account.</param>
    /// <param name="achIDNumber">ID number for the vendor.</param>
    /// <param name="achIDType">The ID Type.</param>
    /// <param name="dateACHPreNote">DateTime of when the ACH Pre-Note was sent.</param>
    public VendorACHInfo(string name, string code, string achRoutingNumber, CheckTypes payByCheckType, ACHAccountType achAccountType, string achUnitAccountNumber, string achAccount, string achIDNumber, ACHIDType achIDType, System.DateTime dateACHPreNote)
    {
      // Each argument goes through its property setter, so ACHRoutingNumber is truncated here too;
      // ACHDateChanged and the four TXP values are not set by this constructor.
      Name = name;
      Code = code;
      ACHRoutingNumber = achRoutingNumber;
      PayByCheckType = payByCheckType;
      ACHAccountType = achAccountType;
      ACHUnitAccountNumber = achUnitAccountNumber;
      ACHAccount = achAccount;
      ACHIDNumber = achIDNumber;
      ACHIDType = achIDType;
      DateACHPreNote = dateACHPreNote;
    }

    #region Variables That Are Exposed…
    

    string _Name;
    public string Name
    {
      get { return _Name; }
      set
      {
        if (_Name == value) { return; }
        _Name = value;
      }
    }

    /// <summary>
    /// Nothing in this class sets this flag, including the DateACHPreNote setter; it stays false
    /// until a caller assigns it.
    /// </summary>
    bool _ACHDateChanged;
    public bool ACHDateChanged
    {
      get { return _ACHDateChanged; }
      set
      {
        if (_ACHDateChanged == value) { return; }

        _ACHDateChanged = value;
      }
    }

    string _ACHRoutingNumber;
    public string ACHRoutingNumber
    {
      get { return _ACHRoutingNumber; }
      set
      {
        // The check compares against the untruncated input, so after storing "12345678", setting
        // "123456789" passes the check and stores "12345678" again.
        if (_ACHRoutingNumber == value) { return; }

        // Keeps at most the first 8 characters: "123456789" becomes "12345678" and "1234" stays
        // "1234". A null value throws here unless the stored value is already null, in which case
        // the check above returns first, as it does when the constructor is given null.
        _ACHRoutingNumber = value.Substring(0, System.Math.Min(value.Length, 8));
      }
    }

    string _Code;
    public string Code
    {
      get { return _Code; }
      set
      {
        if (_Code == value) { return; }
        _Code = value;
      }
    }

    CheckTypes _PayByCheckType;
    public CheckTypes PayByCheckType
    {
      get { return _PayByCheckType; }
      set
      { 
        if (_PayByCheckType == value) { return;  }
        _PayByCheckType = value;
      }
    }

    ACHAccountType _ACHAccountType;
    public ACHAccountType ACHAccountType
    {
      get { return _ACHAccountType; }
      set
      {
        if (_ACHAccountType == value) { return; }
        _ACHAccountType = value;
      }
    }

    string _ACHUnitAccountNumber;
    public string ACHUnitAccountNumber
    {
      get { return _ACHUnitAccountNumber; }
      set 
      {
        if (_ACHUnitAccountNumber == value) { return; }
        _ACHUnitAccountNumber = value;
      }
    }

    string _ACHAccount;
    public string ACHAccount
    {
      get { return _ACHAccount; }
      set 
      {
        if (_ACHAccount == value) {return ; }
        _ACHAccount = value;
      }
    }

    string _ACHIDNumber;
    public string ACHIDNumber
    {
      get { return _ACHIDNumber; }
      set
      {
        if (_ACHIDNumber == value) { return; }
        _ACHIDNumber = value;
      }
    }

    ACHIDType _ACHIDType;
    public ACHIDType ACHIDType
    {
      get { return _ACHIDType; }
      set
      {
        if (_ACHIDType == value) { return; }
        _ACHIDType = value;
      }
    }

    System.DateTime _DateACHPreNote;
    public System.DateTime DateACHPreNote
    {
      get { return _DateACHPreNote; }
      set
      {
        // DateTime equality compares ticks only, so a value that differs just in Kind counts as
        // equal and is not stored.
        if (_DateACHPreNote == value) { return; }
        _DateACHPreNote = value;
      }
    }

    /// <summary>
    /// This and the next three properties read and write the fields declared at the top of the
    /// class rather than fields placed beside them.
    /// </summary>
    public string ACHTXPPaymentTypeCode
    {
      get { return _ACHTXPPaymentTypeCode; }
      set
      {
        if (_ACHTXPPaymentTypeCode == value) { return; }
        _ACHTXPPaymentTypeCode = value;
      }
    }

    public string ACHTXPAmountType1
    {
      get { return _ACHTXPAmountType1; }
      set
      {
        if (_ACHTXPAmountType1 == value) { return; }
        _ACHTXPAmountType1 = value;
      }
    }

    public string ACHTXPAmountType2
    {
      get { return _ACHTXPAmountType2; }
      set
      {
        if (_ACHTXPAmountType2 == value) { return; }
        _ACHTXPAmountType2 = value;
      }
    }

    public string ACHTXPAmountType3
    {
      get { return _ACHTXPAmountType3; }
      set
      {
        if (_ACHTXPAmountType3 == value) { return; }
        _ACHTXPAmountType3 = value;
      }
    }
    #endregion Variables That Are Exposed...
  }
}
