/*
 * Extends the base card payment details with per-product ID and SVA arrays, an optional signer
 * birth date and notes. Both arrays start with one empty entry, which matches the one-product
 * shape that WriteXML checks lengths against. SVA reads and writes element 0 of the SVAs array,
 * and first recreates a one-entry array if it has been emptied.
 */
using System;

namespace MelveTor.Tools.CreditCard
{
  public class PointAndPayPaymentInfo : BaseCreditCardPaymentInfo
  {
    private string[] _ProductIDs = new string[1] { string.Empty };
    private string[] _SVAs = new string[1] { string.Empty };
    private DateTime? _SignerDateOfBirth = null;
    private string _Notes = string.Empty;

    public PointAndPayPaymentInfo()
    {

    }
    public string[] ProductIDs
    {
      get{ return _ProductIDs; }
      set
      {
        if (_ProductIDs == value) { return; }
        _ProductIDs = value;
      }
    }
    public string SVA
    {
      get
      {
        // If SVAs has been set to a longer array, SVA reads and changes only its first entry.
        if (_SVAs.Length == 0)
        {
          _SVAs = new string[1] { string.Empty };
        }
        return _SVAs[0];
      }
      set
      {
        if (_SVAs.Length == 0)
        {
          _SVAs = new string[1] { string.Empty };
        }
        _SVAs[0] = value;
      }
    }
    public string[] SVAs
    {
      get{ return _SVAs; }
      set
      {
        if (_SVAs == value) { return; }
        _SVAs = value;
      }
    }
    public DateTime? SignerDateOfBirth
    {
      get { return _SignerDateOfBirth; }
      set
      {
        if (_SignerDateOfBirth == value) { return; }
        _SignerDateOfBirth = value;
      }
    }
    public string Notes
    {
      get { return _Notes; }
      set
      {
        if (_Notes == value) { return; }
        _Notes = value;
      }
    }
  }
}
