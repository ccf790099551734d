/*
 * Paging request for licensees tied to one contractor's web user name, adding a filter collection
 * and a sort descriptor to the base paging fields.
 */
using System;

using MelveTor.Web.Dtos.SortDescriptor;
using MelveTor.Web.Dtos.FilterDescriptor;

namespace MelveTor.Web.Dtos.Cd.Repository.Paging
{
  [Serializable]
  public class GetPageOfLicenseesByContractorUsernameDto: GetPageOfDataDtoBase
  {
    public FilterDescriptorCollectionDto FilterDescriptorCollectionDto { get; set; }
    public SortDescriptorDto SortDescriptorDto { get; set; }
    public string WebUsername { get; set; }
  }
}
