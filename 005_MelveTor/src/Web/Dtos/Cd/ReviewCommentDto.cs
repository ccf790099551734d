/*
 * One review comment with a title, type text, body, a corrected flag and a non-nullable found
 * date.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
	[Serializable]
	public class ReviewCommentDto
	{

		#region Properties

		public string Comment { get; set; }

		public string CommentType { get; set; }

		public bool Corrected { get; set; }

		public DateTime DateFound { get; set; }

		public string Title { get; set; }

		#endregion

	}
}
