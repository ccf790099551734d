/*
 * Request naming, by GUID, the project detail whose possible parents are wanted.
 */
using System;

namespace MelveTor.Web.Dtos.Cd.Repository
{
  [Serializable]
  public class GetPossibleParentsForProjectDetailDto
  {
    public Guid ProjectDetail { get; set; }
  }
}
