/*
 * Reports whether journalizing the receipt succeeded.
 */
namespace MelveTor.Web.Dtos.EqDotNetToFalcon
{
    public class FalconTaxJournalizeReceiptOutputModel : IFalconJournalizeReceiptOutputModel
    {
        public bool JournalizeSuccessful { get; set; }
    }
}
