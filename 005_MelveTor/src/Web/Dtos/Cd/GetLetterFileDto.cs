/*
 * Identifies a letter file by the Guid of the record and the Guid of the letter.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
	[Serializable]
	public class GetLetterFileDto
	{
		public Guid RecordGuid { get; set; }
		public Guid LetterGuid { get; set; }
	}
}
