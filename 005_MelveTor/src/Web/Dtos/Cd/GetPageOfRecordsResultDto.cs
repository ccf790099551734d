/*
 * Page result holding the data set as a byte array together with a RecordCount.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
	[Serializable]
	public class GetPageOfRecordsResultDto
	{

		#region Properties

		public byte[] DataSetByteArray { get; set; }

		public int RecordCount { get; set; }

    #endregion

	}
}
