using System;
using System.Threading;
using System.Windows.Forms;
using LanbeLia.Dialog.Internal.GeneralLedger;
using Xunit;

namespace CalleDor.LanbeLia.Tests
{
    /// <summary>The general-ledger lookup dialogs close cleanly when their table is not registered.</summary>
    public class GeneralLedgerLookupFormsTests
    {
        [Theory]
        [InlineData(typeof(GLNumberSelectionForm))]
        [InlineData(typeof(GrantLookupForm))]
        [InlineData(typeof(ProjectLookupForm))]
        public void ClosingWithoutTableInformationRaisesNoError(Type formType)
        {
            Exception error = null;
            // An exception raised in an event handler during Show or Close may reach
            // Application.ThreadException instead of being thrown here. Both paths are captured.
            ThreadExceptionEventHandler handler = (sender, e) => error = e.Exception;
            Application.ThreadException += handler;
            try
            {
                using (Form form = (Form)Activator.CreateInstance(formType))
                {
                    form.Show();
                    form.Close();
                }
            }
            catch (Exception ex)
            {
                error = ex;
            }
            finally
            {
                // Removed in finally so the handler cannot outlive this test case.
                Application.ThreadException -= handler;
            }
            Assert.Null(error);
        }
    }
}
