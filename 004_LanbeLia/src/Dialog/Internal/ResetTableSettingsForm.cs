using System.Drawing;
using LanbeLia.Controls;
using LanbeLia.Controls.Common;
using LanbeLia.Interfaces;
using LanbeLia.Settings;
using LanbeLia.UserInterface;
using MelveTor;
using MelveTor.Settings;

namespace LanbeLia.Dialog.Internal
{
	/// <summary>
	/// Program Setup, Reset Table Settings...: forgets the user's column widths and column order
	/// of every table view and search result window, and puts the open table views back to their
	/// original columns.
	/// </summary>
	public class ResetTableSettingsForm : ProgramSetupDialog
	{
		public ResetTableSettingsForm()
			: base("ResetTableSettingsForm", "Reset Table Settings", new Size(370, 45), "&Reset")
		{
			this.Controls.Add(CreateMessageLabel("Reset the column widths and the column order of all the table views and search results to their original settings?", new Size(370, 45)));
		}

		protected override ErrorCode Apply()
		{
			UserDatabaseSettings settings = ApplicationGlobal.UserDatabaseSettings;
			settings.ColumnWidths.Clear();
			settings.ColumnIndices.Clear();
			settings.SearchResultColumnWidths.Clear();
			settings.SearchResultColumnOrder.Clear();

			MainForm mainForm = ControlManager.GetMainForm();
			if (mainForm != null && mainForm.Startup != null)
			{
				foreach (IMainControl view in mainForm.Startup.ViewDictionary.Values)
				{
					TableView tableView = view as TableView;
					if (tableView != null)
					{
						tableView.ResetColumns(false);
					}
				}
			}
			return BaseSettingsManager.Save(settings);
		}
	}
}
