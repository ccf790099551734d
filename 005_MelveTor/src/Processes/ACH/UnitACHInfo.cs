/*
 * Holds the ACH identifying values for one unit as plain get/set properties. Both constructors
 * assign through the property setters, and those setters only store the value, so nothing in the
 * class is validated or transformed. The company name is optional and reads as an empty string
 * unless it is supplied.
 */
namespace MelveTor.Processes.ACH
{
  /// <summary>
  /// A structure of ACH information needed for the units themselves.
  /// </summary>
  public class UnitACHInfo
  {
    /// <summary>
    /// Create a Unit's set of ACH information.
    /// </summary>
    /// <param name="achIDNumber">ID Number</param>
    /// <param name="achIDType">The ID Type.</param>
    /// <param name="achUnitName">Unit name.</param>
    /// <param name="achEntryDescription">Entry description.</param>
    /// <param name="achDiscretionaryData">Discretionary data.</param>
    public UnitACHInfo(string achIDNumber, ACHIDType achIDType, string achUnitName, string achEntryDescription, string achDiscretionaryData)
    {
      // Values are kept exactly as given, so null or empty strings are stored unchanged.
      // ACHCompanyName is set to empty here so this constructor alone never leaves it null.
      ACHIDNumber = achIDNumber;
      ACHIDType = achIDType;
      ACHUnitName = achUnitName; 
      ACHEntryDescription = achEntryDescription; 
      ACHDiscretionaryData = achDiscretionaryData;
      ACHCompanyName = "";
    }

    /// <summary>
    /// Runs the five-argument constructor first, which sets ACHCompanyName to empty, then
    /// overwrites it with achCompanyName; passing null here leaves it null.
    /// </summary>
    public UnitACHInfo(string achIDNumber, ACHIDType achIDType, string achUnitName, string achEntryDescription, string achDiscretionaryData, string achCompanyName)
    : this(achIDNumber, achIDType, achUnitName, achEntryDescription, achDiscretionaryData)
    {
      ACHCompanyName = achCompanyName;
    }

    #region Variables That Are Exposed…
    string _ACHIDNumber;
    public string ACHIDNumber
    {
      get { return _ACHIDNumber; }
      set
      {
        // The early return only skips rewriting an equal value; every setter in this class follows
        // the same pattern and has no other effect.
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

    string _ACHUnitName;
    public string ACHUnitName
    {
      get { return _ACHUnitName; }
      set
      {
        if (_ACHUnitName == value) { return; }
        _ACHUnitName = value;
      }
    }

    string _ACHEntryDescription;
    public string ACHEntryDescription
    {
      get { return _ACHEntryDescription; }
      set
      {
        if (_ACHEntryDescription == value) { return; }
        _ACHEntryDescription = value;
      }
    }

    string _ACHDiscretionaryData;
    public string ACHDiscretionaryData
    {
      get { return _ACHDiscretionaryData; }
      set
      {
        if (_ACHDiscretionaryData == value) { return; }
        _ACHDiscretionaryData = value;
      }
    }

    string _ACHCompanyName = "";
    public string ACHCompanyName
    {
      get { return _ACHCompanyName; }
      set 
      {
        if (_ACHCompanyName == value) { return; }
        _ACHCompanyName = value;
      }
    }
    #endregion Variables That Are Exposed…
  }
}
