/*
 * Result of creating an enforcement: a success flag, message text and the enforcement's Guid.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
	[Serializable]
	public class CreateEnforcementRequestResultDto
	{
		#region Properties

		public Guid EnforcementGuid { get; set; }

		public string Message { get; set; }

		public bool Success { get; set; }

		#endregion
	}
}
