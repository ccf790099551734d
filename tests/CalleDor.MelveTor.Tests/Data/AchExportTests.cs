using System;
using System.Linq;
using MelveTor;
using MelveTor.Processes.ACH;
using Xunit;

namespace CalleDor.MelveTor.Tests.Data
{
    public class AchExportTests
    {
        /// <summary>
        /// The routing number is given in its eight-digit form. The written records carry it with
        /// its check digit, as 072000805.
        /// </summary>
        private static BankACHInfo Bank(bool createDebitEntry = false) =>
            new BankACHInfo("01", "First Bank", "07200080", "12345678", "1234567890", "1234567890", "PPD", createDebitEntry, false, string.Empty);

        [Fact]
        public void WritesABalancedNachaFileInBlocksOfTen()
        {
            var unit = new UnitACHInfo("123456789", ACHIDType.FederalTaxIDNumber, "Test Township", "PAYABLES", string.Empty);
            var bank = Bank();
            var ach = new ACHFileObject("b", unit, false);

            Assert.True(ach.WriteFileHeader(bank, out string header).Success);
            string batchHeader = ach.WriteBatchHeader(bank);
            Assert.True(ach.WritePPDEntryDetail(ACHFileObject.CHECKING_CREDIT_AUTODEPOSIT, 125.50, bank, "V100", "07200080", "555111", "John Doe", out string entry).Success);
            Assert.True(ach.Finalize(bank, out string tail).Success);

            // Records end in CRLF, and splitting drops the empty piece after the last one.
            string[] lines = (header + batchHeader + entry + tail).Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            // There are five records: file header, batch header, entry, batch control and file
            // control. All-9 filler lines pad them to a block of ten.
            Assert.Equal(10, lines.Length);
            // Every record is 94 characters long, filler lines included.
            Assert.All(lines, l => Assert.Equal(94, l.Length));
            Assert.StartsWith("101 072000805", lines[0]);            // routing number with its check digit
            Assert.Equal('B', lines[0][33]);                         // file id modifier, upper case
            Assert.StartsWith("5220TEST TOWNSHIP", lines[1].ToUpper());
            // The amount is written in cents, so 125.50 becomes 0000012550.
            Assert.StartsWith("622072000805555111           0000012550V100", lines[2]);
            // The batch control holds service class 220 and one entry. Its entry hash is
            // 0007200080, the eight-digit routing numbers summed. The debits are zero and the
            // credits are 12550.
            Assert.StartsWith("82200000010007200080000000000000000000012550", lines[3]);
            // The file control holds one batch, one block and one entry, with the same hash and
            // totals as the batch.
            Assert.StartsWith("9000001000001000000010007200080000000000000000000012550", lines[4]);
            Assert.All(lines.Skip(5), l => Assert.Equal(new string('9', 94), l));
        }

        [Fact]
        public void AchIdNumbersAreCheckedByTheirType()
        {
            // A federal tax ID must be nine digits with no dash.
            Assert.True(ACHTools.ValidateACHIDNumber("381234567", ACHIDType.FederalTaxIDNumber).Success);
            Assert.False(ACHTools.ValidateACHIDNumber("38-123456", ACHIDType.FederalTaxIDNumber).Success);
            // Eight digits are too few for a DUNS number, while the DUNS4 form takes thirteen.
            Assert.False(ACHTools.ValidateACHIDNumber("12345678", ACHIDType.DUNSNumber).Success);
            Assert.True(ACHTools.ValidateACHIDNumber("1234567890123", ACHIDType.DUNS4Number).Success);
            Assert.True(ACHTools.ValidateACHIDNumber("072000805", ACHIDType.BankRoutingNumber).Success);
            // Routing numbers are checked by their last digit: 072000806 fails where 072000805
            // passes.
            Assert.False(ACHTools.ValidateACHIDNumber("072000806", ACHIDType.BankRoutingNumber).Success);
            Assert.True(ACHTools.ValidateACHIDNumber("any text", ACHIDType.UserDefined).Success);
        }

        [Fact]
        public void CcdOffsetAfterATxpEntryHasNoAddendaIndicator()
        {
            // createDebitEntry is true here, so Finalize writes an offsetting debit entry (code
            // 627) ahead of the control records.
            var bank = new BankACHInfo("01", "First Bank", "07200080", "12345678", "1234567890", "1234567890", "CCD", true, false, string.Empty);
            var ach = new ACHFileObject("b", new UnitACHInfo("123456789", ACHIDType.FederalTaxIDNumber, "Test Township", "PAYABLES", string.Empty), true);
            var vendor = new VendorACHInfo("Tax Office", "V1", "07200080", CheckTypes.TXP_ACHTransaction, ACHAccountType.Checking, "UNIT1", "555111", string.Empty, ACHIDType.UserDefined, DateTime.MinValue);
            vendor.ACHTXPPaymentTypeCode = "01100";
            vendor.ACHTXPAmountType1 = "T";

            Assert.True(ach.WriteFileHeader(bank, out string header).Success);
            ach.WriteBatchHeader(bank);
            Assert.True(ach.WriteTXPEntryDetail(ACHFileObject.CHECKING_CREDIT_PRENOTE, 0, bank, vendor, "V1", "07200080", "555111", "Tax Office", false, true, null, out string txp).Success);
            Assert.True(ach.WriteCCDEntryDetail(ACHFileObject.CHECKING_CREDIT_AUTODEPOSIT, 100.0, bank, "V2", "07200080", "777", "Jane Doe", false, false, out string entry).Success);
            Assert.True(ach.Finalize(bank, out string tail).Success);

            string offset = tail.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries).First();
            Assert.StartsWith("627", offset);
            // Position 78 is the addenda indicator. It must be 0 on the offset, whatever addenda
            // the earlier TXP entry carried.
            Assert.Equal('0', offset[78]);
        }
    }
}
