/*
 * Comment text to add to a web request, identified by Guid and integer link type.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
	[Serializable]
	public class CreateWebRequestCommentDto
	{
		public string Comment { get; set; }
		public int LinkFromType { get; set; }
		public Guid WebRequestGuid { get; set; }
	}
}
