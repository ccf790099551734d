/*
 * Holds one flag that reports whether the journalize request succeeded.
 */
namespace MelveTor.Web.Dtos.EqDotNetToFalcon
{
    public class FalconAlJournalizeReceiptOutputModel : IFalconJournalizeReceiptOutputModel
    {
        public bool JournalizeSuccessful { get; set; }
    }
}
