/*
 * Root question of the permit application question tree, plus a flag that enables the tree.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
	[Serializable]
	public class GetPermitApplicationQuestionTreeModelDto
	{
		public bool EnableQuestionTree { get; set; }
		public PermitApplicationQuestionModelDto FirstQuestion { get; set; }
	}
}
