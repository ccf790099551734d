/*
 * Holds one flag that reports whether the journalize request succeeded.
 */
namespace MelveTor.Web.Dtos.EqDotNetToFalcon
{
    public class FalconUbJournalizeReceiptOutputModel : IFalconJournalizeReceiptOutputModel
    {
        public bool JournalizeSuccessful { get; set; }
    }
}
