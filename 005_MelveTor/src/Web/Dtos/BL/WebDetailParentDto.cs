/*
 * Base type giving derived requests a list of web request details, which starts out null.
 */
using System;
using System.Collections.Generic;

namespace MelveTor.Web.Dtos.BL
{
  [Serializable]
  public class WebDetailParentDto
  {
    public List<WebRequestDetailDto> WebRequestDetails { get; set; }
  }
}
