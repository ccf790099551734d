/*
 * Initialization result split into administration invoice items and application invoice items,
 * matching the two lists of EstimateInvoiceItemsResultDto.
 */
using System;
using System.Collections.Generic;

namespace MelveTor.Web.Dtos.Cd
{
  [Serializable]
  public class InitializeInvoiceItemsResultDto
  {
    #region Properties

    public List<AdministrationApplicationInvoiceItemDto> AdministrationApplicationInvoiceItemDtos { get; set; }

    public List<ApplicationInvoiceItemDto> ApplicationInvoiceItemDtos { get; set; }

    #endregion
  }
}
