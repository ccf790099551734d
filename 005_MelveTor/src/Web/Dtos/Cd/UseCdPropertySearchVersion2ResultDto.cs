/*
 * Single flag choosing whether version 2 of the Cd property search is used.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
	[Serializable]
	public class UseCdPropertySearchVersion2ResultDto
	{
		#region Properties

		public bool UseCdPropertySearchVersion2 { get; set; }

		#endregion
	}
}
