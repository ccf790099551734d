/*
 * Request to link the account of a username by entering a PIN.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
	[Serializable]
	public class LinkAccountByPinDto
	{
		public string Pin { get; set; }
		public string Username { get; set; }
	}
}
