/*
 * Maps each bidder detail kind to a display string by position. GetString casts the enum to an int
 * and indexes Values, so the array's order and length must follow the enum exactly.
 */
namespace MelveTor.Web.Structures
{
  public static partial class FaWeb
  {
    #region << enum BidderDetailType >>

    public enum BidderDetailType
    {
      BankReference,
      TradeReference,
      PreviousBusinessName,
      License,
      OwnerName,
      NAICS_Codes,
      SIC_Codes
    }


    public static class BidderDetailTypeStrings
    {
      public static readonly string[] Values = {
                                                "Bank Reference",
                                                "Trade Reference",
                                                "Previous Business Name",
                                                "LIcense",
                                                "Owner Name",
                                                "NAICS Code",
                                                "SIC Code"                                                
                                              };

      public static string GetString(BidderDetailType type)
      {
        // For example, SIC_Codes is 6 and returns "SIC Code". An int outside 0 to 6 cast to the
        // enum throws IndexOutOfRangeException here.
        return Values[(int)type];
      }


    }
    #endregion
    
  }

}
