/*
 * Text overrides for the permit application title, subtitle and link. Each Override flag is paired
 * with the Overridden string of the same part.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
	[Serializable]
	public class PermitApplicationTextOverrideResultDto
	{
		public string OverriddenPermitApplicationLinkText { get; set; }
		public string OverriddenPermitApplicationSubtitleText { get; set; }
		public string OverriddenPermitApplicationTitleText { get; set; }
		public bool OverridePermitApplicationLinkText { get; set; }
		public bool OverridePermitApplicationSubtitleText { get; set; }
		public bool OverridePermitApplicationTitleText { get; set; }
	}
}
