using System;
using System.Linq;
using MelveTor;
using MelveTor.Processes.ACH;
using Xunit;

namespace CalleDor.MelveTor.Tests.Data
{
    public class AchExportTests
    {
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

            string[] lines = (header + batchHeader + entry + tail).Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            Assert.Equal(10, lines.Length);
            Assert.All(lines, l => Assert.Equal(94, l.Length));
            Assert.StartsWith("101 072000805", lines[0]);            // routing number with its check digit
            Assert.Equal('B', lines[0][33]);                         // file id modifier, upper case
            Assert.StartsWith("5220TEST TOWNSHIP", lines[1].ToUpper());
            Assert.StartsWith("622072000805555111           0000012550V100", lines[2]);
            Assert.StartsWith("82200000010007200080000000000000000000012550", lines[3]);
            Assert.StartsWith("9000001000001000000010007200080000000000000000000012550", lines[4]);
            Assert.All(lines.Skip(5), l => Assert.Equal(new string('9', 94), l));
        }

        [Fact]
        public void AchIdNumbersAreCheckedByTheirType()
        {
            Assert.True(ACHTools.ValidateACHIDNumber("381234567", ACHIDType.FederalTaxIDNumber).Success);
            Assert.False(ACHTools.ValidateACHIDNumber("38-123456", ACHIDType.FederalTaxIDNumber).Success);
            Assert.False(ACHTools.ValidateACHIDNumber("12345678", ACHIDType.DUNSNumber).Success);
            Assert.True(ACHTools.ValidateACHIDNumber("1234567890123", ACHIDType.DUNS4Number).Success);
            Assert.True(ACHTools.ValidateACHIDNumber("072000805", ACHIDType.BankRoutingNumber).Success);
            Assert.False(ACHTools.ValidateACHIDNumber("072000806", ACHIDType.BankRoutingNumber).Success);
            Assert.True(ACHTools.ValidateACHIDNumber("any text", ACHIDType.UserDefined).Success);
        }
    }
}
