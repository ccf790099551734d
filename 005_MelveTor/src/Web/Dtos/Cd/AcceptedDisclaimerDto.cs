/*
 * Holds one disclaimer a user accepted, with its title, text and acceptance time.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
	[Serializable]
	public class AcceptedDisclaimerDto
	{
		public DateTime AcceptedDate { get; set; }
		public string Disclaimer { get; set; }
		public string Title { get; set; }
	}
}
