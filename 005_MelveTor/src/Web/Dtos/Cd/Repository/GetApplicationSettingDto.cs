/*
 * Request naming the application setting to read.
 */
using System;

namespace MelveTor.Web.Dtos.Cd.Repository
{
  [Serializable]
  public class GetApplicationSettingDto
  {
    public string Name { get; set; }
  }
}
