/*
 * Declares the wizard page callback, which receives the sender and a PageEventArgs.
 */
namespace LanbeLia.Controls.Wizard
{
    public delegate void WizardPageEventHandler(object sender, PageEventArgs e);
}
