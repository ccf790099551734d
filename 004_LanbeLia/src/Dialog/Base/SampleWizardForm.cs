using System.Drawing;
using System.Windows.Forms;
using LanbeLia.Controls.Wizard;

namespace LanbeLia.Dialog.Base
{
	/// <summary>
	/// The example wizard that Program Setup opens for a "Sample Wizard..." button an application
	/// adds: three pages showing how a WizardForm steps through its pages.
	/// </summary>
	public class SampleWizardForm : WizardForm
	{
		public SampleWizardForm()
		{
			Text = "Sample Wizard";
			AddPage("Welcome", "This wizard shows how a wizard steps through its pages.", "Press Next to continue.");
			AddPage("Choose", "Each page holds its own controls.", "Press Back to return to the first page, or Next to go on.");
			AddPage("Finish", "The last page finishes the wizard.", "Press Finish to close the wizard.");
		}

		private void AddPage(string title, string description, string text)
		{
			WizardPage page = new WizardPage { Title = title, Description = description };
			page.Controls.Add(new Label { Text = text, AutoSize = true, Location = new Point(20, 20), Font = new Font("Tahoma", 8.25F) });
			wizard.AddPage(page);
		}
	}
}
