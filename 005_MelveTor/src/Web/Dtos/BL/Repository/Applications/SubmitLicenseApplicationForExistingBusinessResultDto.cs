using System;
using MelveTor.Web.Dtos.BL;

namespace MelveTor.Web.Dtos.BL.Repository.Applications
{
  ///<summary>
  ///Use this Dto when you need information back from SubmitLicenseApplicationForExistingBusinessDto.
  ///</summary>
  [Serializable]
  public class SubmitLicenseApplicationForExistingBusinessResultDto
  {
    ///<summary>
    ///The total amount due for all fee items associated with this License Application.
    ///</summary>
    public decimal AmountDue { get; set; }

    ///<summary>
    ///Id of the license generated as part of this License Application.
    ///Used to determine location of the licenses inside of the unit.
    ///</summary>
    public long IdLicense { get; set; }
  }
}
