/*
 * Holds a setting value typed as object, so callers must cast it.
 */
using System;

namespace MelveTor.Web.Dtos.Cd.Repository
{
  [Serializable]
  public class ApplicationSettingResultDto
  {
    public Object Value { get; set; }
  }
}
