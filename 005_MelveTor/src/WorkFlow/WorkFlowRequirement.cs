/*
 * Abstract holder of a record's workflow requirement values, including the current level ID used
 * when finding approvers.
 */
using MelveTor.Data.SqlClient;

namespace MelveTor.WorkFlow
{
	public abstract class WorkFlowRequirement
	{
		public bool IsFullyFilledOut {get; set;}
		public string ApprovalObjectIdentifier { get; set; }
		public string Department { get; set; }
		public long CurrentWorkFlowLevelID { get; set; }
		public string EnteredBy { get; set; }
	}
}
