/*
 * Single flag choosing whether version 2 of the fee step is used.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
	[Serializable]
	public class UseFeeStepVersion2ResultDto
	{
		#region Properties

		public bool UseFeeStepVersion2 { get; set; }

		#endregion
	}
}
