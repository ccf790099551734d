/*
 * Request for a single permit by its permit number.
 */
using System;

namespace MelveTor.Web.Dtos.Cd.Selectron
{
  [Serializable]
  public class SelectronGetPermitInputDto
  {
    public string PermitNumber { get; set; }
  }
}
