/*
 * Declares the data contracts for exchanging payments with another system: searching and paging
 * accounts, loading one account, posting a batch of payments, voiding or journalizing a receipt,
 * and printing receipts as PDF bytes. Request members are all settable, while result collections
 * such as Distributions, PaymentResults and Results are get-only IEnumerable, so the implementing
 * type decides how they are built. A payment request is a header plus one
 * IFalconPaymentInputInfoModel per line, and each result line carries the same ReceiptItemId
 * field.
 */
using System;
using System.Collections.Generic;

namespace MelveTor.Web.Dtos.EqDotNetToFalcon
{
    public interface IFalconJournalizeReceiptInputModel
    {
        long ReceiptId { get; set; }
        decimal AmountPaid { get; set; }
        DateTime? PostDate { get; set; }
    }

    public interface IFalconJournalizeReceiptOutputModel
    {
        bool JournalizeSuccessful { get; set; }
    }

    public interface IFalconLoadInputModel
    {
        /// <summary>
        /// Both dates are nullable here and in the search, payment and void requests, so a caller
        /// may leave either unset.
        /// </summary>
        DateTime? PostDate { get; set; }
        DateTime? InterestDate { get; set; }
    }

    public interface IFalconLoadOutputModel
    {
        long Id { get; set; }
        string ReferenceField { get; set; }
        string Name { get; set; }
        string Name2 { get; set; }
        string Address { get; set; }
        string City { get; set; }
        string State { get; set; }
        string Zip { get; set; }
        string Status { get; set; }
        /// <summary>
        /// Get-only, so a consumer can read the distributions but cannot replace the collection
        /// through this interface.
        /// </summary>
        IEnumerable<IFalconPaymentDistributionsModel> Distributions { get; }
    }

    public interface IFalconPaymentDistributionsModel
    {
        /// <summary>
        /// Each distribution names both a credit and a debit GL number for one Amount.
        /// </summary>
        string CreditGlNumber { get; set; }
        string DebitGlNumber { get; set; }
        decimal Amount { get; set; }
        string Description { get; set; }
    }

    public interface IFalconPaymentInputInfoModel
    {
        long ReceiptItemId { get; set; }
        string ReceiptNumber { get; set; }
        /// <summary>
        /// These flags sit on each payment line, not on the batch header, so lines in one batch can
        /// follow different rules.
        /// </summary>
        bool AllowNegativePayment { get; set; }
        bool AllowOverPayment { get; set; }
        bool AllowUnderPayment { get; set; }
        /// <summary>
        /// The interface sets no relation between the check, cash and card amounts and AmountPaid.
        /// </summary>
        decimal CheckAmount { get; set; }
        decimal CashAmount { get; set; }
        decimal CreditCardAmount { get; set; }
        string CheckNumber { get; set; }
        decimal AmountPaid { get; set; }
        string ReceivedOfName { get; set; }
        string ReceivedOfName2 { get; set; }
        string ReceivedOfAddress { get; set; }
        string ReceivedOfCity { get; set; }
        string ReceivedOfState { get; set; }
        string ReceivedOfZip { get; set; }
    }

    public interface IFalconPaymentInputModel
    {
        bool TestMode { get; set; }
        DateTime? PostDate { get; set; }
        DateTime? InterestDate { get; set; }
        /// <summary>
        /// The received-of fields also appear on each IFalconPaymentInputInfoModel, so the header
        /// and its lines can name different payers.
        /// </summary>
        string ReceivedOfName { get; set; }
        string ReceivedOfName2 { get; set; }
        string ReceivedOfAddress { get; set; }
        string ReceivedOfCity { get; set; }
        string ReceivedOfState { get; set; }
        string ReceivedOfZip { get; set; }
        string Batch { get; set; }
        string EnteredByUser { get; set; }
        IEnumerable<IFalconPaymentInputInfoModel> Payments { get; set; }
    }

    public interface IFalconPaymentOutputInfoModel
    {
        long ExternalReceiptId { get; set; }
        string ExternalReceiptNumber { get; set; }
        long ReceiptItemId { get; set; }
        bool PaymentAccepted { get; set; }
        decimal AmountOwed { get; set; }
        decimal AmountOwedAfterPayment { get; set; }
        decimal InterestPenaltyPaid { get; set; }
        decimal PrincipalPaid { get; set; }
        long ReceiptId { get; set; }
        string Details { get; set; }
        IEnumerable<IFalconPaymentDistributionsModel> Distributions { get; }
    }

    public interface IFalconPaymentOutputModel
    {
        IEnumerable<IFalconPaymentOutputInfoModel> PaymentResults { get; }
    }

    public interface IFalconPrintReceiptInputInfoModel
    {
        long ExternalReceiptId { get; set; }
        long CRReceiptId { get; set; }
        string ExternalReceiptCode { get; set; }
    }

    public interface IFalconPrintReceiptInputModel
    {
        IEnumerable<IFalconPrintReceiptInputInfoModel> ReceiptsToPrint { get; set; }
    }

    public interface IFalconPrintReceiptOutputModel
    {
        /// <summary>
        /// The receipts come back as raw PDF bytes with a ReportName alongside.
        /// </summary>
        byte[] PdfBytes { get; set; }
        string ReportName { get; set; }
    }

    public interface IFalconSearchInfoModel
    {
        long Id { get; set; }
        string Name { get; set; }
        string Name2 { get; set; }
        string Address { get; set; }
        string City { get; set; }
        string State { get; set; }
        string Zip { get; set; }
        string Status { get; set; }
    }

    public interface IFalconSearchInputModel
    {
        string SearchData { get; set; }
        /// <summary>
        /// NumResults and SearchOffset are plain ints with no bounds set by the interface;
        /// TotalNumberMatchingResults in the search output is a count kept apart from the Results
        /// returned.
        /// </summary>
        int NumResults { get; set; }
        int SearchOffset { get; set; }
        DateTime? PostDate { get; set; }
        DateTime? InterestDate { get; set; }
    }

    public interface IFalconSearchsOutputModel
    {
        int TotalNumberMatchingResults { get; set; }
        IEnumerable<IFalconSearchInfoModel> Results { get; }
    }

    public interface IFalconVoidPaymentInputModel
    {
        /// <summary>
        /// A void request names the receipt by ReceiptId and, beside the amount, repeats the dates,
        /// payer and batch fields of a payment header.
        /// </summary>
        long ReceiptId { get; set; }
        decimal AmountPaid { get; set; }
        DateTime? PostDate { get; set; }
        DateTime? InterestDate { get; set; }
        string ReceivedOfName { get; set; }
        string ReceivedOfName2 { get; set; }
        string ReceivedOfAddress { get; set; }
        string ReceivedOfCity { get; set; }
        string ReceivedOfState { get; set; }
        string ReceivedOfZip { get; set; }
        string Batch { get; set; }
    }

    public interface IFalconVoidPaymentOutputModel
    {
        /// <summary>
        /// Reports the same ExternalReceiptId and PaymentAccepted pair found on each payment result
        /// line.
        /// </summary>
        long ExternalReceiptId { get; set; }
        bool PaymentAccepted { get; set; }
    }
}
