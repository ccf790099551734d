/*
 * One flag that says whether inspection request version 2 is in use.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
	[Serializable]
	public class UseInspectionRequestVersion2ResultDto
	{
		public bool UseInspectionRequestVersion2 { get; set; }
	}
}
