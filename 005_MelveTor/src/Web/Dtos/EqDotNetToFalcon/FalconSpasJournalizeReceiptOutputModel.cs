/*
 * Holds a single flag reporting whether journalizing the receipt succeeded.
 */
namespace MelveTor.Web.Dtos.EqDotNetToFalcon
{
    public class FalconSpasJournalizeReceiptOutputModel : IFalconJournalizeReceiptOutputModel
    {

        public bool JournalizeSuccessful { get; set; }
    }
}
