using System;
using System.Threading;
using System.Windows.Forms;
using LanbeLia.WorkFlow;
using Xunit;

namespace CalleDor.LanbeLia.Tests
{
    /// <summary>The approval options dialog opens when it is given no list of next levels.</summary>
    public class WorkFlowApprovalOptionsFormTests
    {
        [Fact]
        public void OpensWithoutALevelListAndChoosesNoLevel()
        {
            Exception error = null;
            // An error raised while the form is shown goes to Application.ThreadException instead
            // of out of Show. The handler captures it for the assert.
            ThreadExceptionEventHandler handler = (sender, e) => error = e.Exception;
            Application.ThreadException += handler;
            try
            {
                using (WorkFlowApprovalOptionsForm form = new WorkFlowApprovalOptionsForm())
                {
                    form.Show();
                    Assert.Null(error);
                    // With no list of next levels, no level is chosen, which is -1.
                    Assert.Equal(-1, form.Settings.NextLevelID);
                }
            }
            finally
            {
                Application.ThreadException -= handler;
            }
        }
    }
}
