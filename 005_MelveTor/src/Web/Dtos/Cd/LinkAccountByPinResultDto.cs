/*
 * Outcome of a PIN link attempt: a Success flag and Message text.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
	[Serializable]
	public class LinkAccountByPinResultDto
	{
		public string Message { get; set; }
		public bool Success { get; set; }
	}
}
