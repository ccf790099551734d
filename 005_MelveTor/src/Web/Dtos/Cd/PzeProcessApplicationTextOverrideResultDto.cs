/*
 * Pairs each of three application texts, title, subtitle and link, with a bool saying whether to
 * override it and with the overriding string; the flags default to false.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
	[Serializable]
	public class PzeProcessApplicationTextOverrideResultDto
	{
		#region Properties

		public string OverriddenPzeProcessApplicationLinkText { get; set; }

		public string OverriddenPzeProcessApplicationSubtitleText { get; set; }

		public string OverriddenPzeProcessApplicationTitleText { get; set; }

		public bool OverridePzeProcessApplicationLinkText { get; set; }

		public bool OverridePzeProcessApplicationSubtitleText { get; set; }

		public bool OverridePzeProcessApplicationTitleText { get; set; }

		#endregion
	}
}
