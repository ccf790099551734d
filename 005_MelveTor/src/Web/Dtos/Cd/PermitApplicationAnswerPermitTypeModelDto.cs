/*
 * Maps one answer, by AnswerGuid, to a permit type Guid, a project type Guid and a Pze process
 * type Guid.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
	[Serializable]
	public class PermitApplicationAnswerPermitTypeModelDto
	{
		public Guid AnswerGuid { get; set; }
		public Guid PermitTypeGuid { get; set; }
		public Guid ProjectTypeGuid { get; set; }
		public Guid PzeProcessTypeGuid { get; set; }
	}
}
