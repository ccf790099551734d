/*
 * Single flag choosing whether version 2 of permit applications is used.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
	[Serializable]
	public class UsePermitApplicationsVersion2ResultDto
	{
		#region Properties

		public bool UsePermitApplicationsVersion2 { get; set; }

		#endregion
	}
}
