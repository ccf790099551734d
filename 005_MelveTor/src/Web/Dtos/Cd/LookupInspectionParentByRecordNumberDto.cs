/*
 * Request to find an inspection parent by its record number string.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
	[Serializable]
	public class LookupInspectionParentByRecordNumberDto
	{
		public string RecordNumber { get; set; }
	}
}
