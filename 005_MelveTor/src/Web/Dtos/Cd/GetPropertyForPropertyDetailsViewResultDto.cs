/*
 * Property details result: an AmountDueDto, raw bytes in DataSetByteArray, and counts of related
 * records. Each count is an int that stays 0 until it is set.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
	[Serializable]
	public class GetPropertyForPropertyDetailsViewResultDto
	{
		public AmountDueDto AmountDueDto { get; set; }
		public int CertificateCount { get; set; }
		public int CoCount { get; set; }
		public byte[] DataSetByteArray { get; set; }
		public int EnforcementCount { get; set; }
		public int PermitCount { get; set; }
		public int PzeProcessCount { get; set; }
		public int StructureCount { get; set; }
	}
}
