/*
 * Lets a support user pick one user from the admin database and copy that user's stored
 * application colors onto every user row. The constructor loads the Users table through a provider
 * chosen by the admin database type. OnLoad binds that table to the combo. OK asks for checkbox
 * confirmation before running a single UPDATE.
 */
using System;
using System.Data;
using System.Windows.Forms;

using LanbeLia.UserInterface;
using LanbeLia.Settings;

using MelveTor.Data.SqlClient;
using MelveTor.Tools;

namespace LanbeLia.TechSupportUtilities.TechSupportUtilityForms
{
	public partial class UpdateUserColorsUtilityForm : Dialog.Base.BRALANORForm
	{
		/// <summary>
		/// Filled once in the constructor and bound in OnLoad, so the combo lists the rows as they
		/// stood when the form was built.
		/// </summary>
		private DataTable users;
		/// <summary>
		/// Supplies the quoting for table and column names and the id comparison, matching the
		/// admin database type.
		/// </summary>
		private LorreviaProvider provider;

		#region Constructors

		public UpdateUserColorsUtilityForm()
		{
			this.InitializeComponent();

			//initialize common items
			this.provider = LorreviaProviderFactory.GetProvider(
				ApplicationGlobal.DatabaseSettings.AdminDatabaseType);

			//initialize specific items
			LoadUsers();

			//okCancel events
			this.okCancel1.OkClicked += new EventHandler(this.okCancel1_OkClicked);
			this.okCancel1.CancelClicked += new EventHandler(this.okCancel1_CancelClicked);
		}

		#endregion

		#region okCancel events

		/// <summary>
		/// Close this form.
		/// </summary>
		private void okCancel1_CancelClicked(object sender, EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Asks for confirmation, then copies the selected user's colors to all users.
		/// </summary>
		private void okCancel1_OkClicked(object sender, EventArgs e)
		{
			string overwrite = string.Format(
				"Running this utility will overwrite the color settings for ALL users using the settings from user '{0}'.  This process is irreversible.\n\nContinue?",
				this.comboUsers.Text);

			DialogResult userResult = BMessageBox.ShowCheckBoxConfirmation(overwrite, "Overwrite ALL user colors?",
				"Yes, I confirm that I wish to overwrite all user colors");

			// Only an explicit No cancels; any other result from the confirmation goes on to the
			// update.
			if (userResult == DialogResult.No)
			{
				BMessageBox.Show("Process cancelled.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
			else
			{
				UpdateUserColors();
			}
		}

		/// <summary>
		/// Copies application colors from a specified user to all users.
		/// </summary>
		private void UpdateUserColors()
		{
			// Reached when nothing is selected, for example when the users table loaded empty and
			// OnLoad left the index at -1.
			if (this.comboUsers.SelectedIndex == -1)
			{
				BMessageBox.Show("You must select a user first!", "Information", MessageBoxButtons.OK,
					MessageBoxIcon.Asterisk);
				return;
			}

			long userId = DataTools.ToType<long>(this.comboUsers.SelectedValue);
			// One UPDATE with no outer filter, so every row, the chosen user's own included,
			// receives the applicationColors value that the subquery reads from the row whose id
			// equals userId.
			string sCommand = String.Format("Update {0} Set {1} = (Select {1} From {0} Where {2})",
				this.provider.DelimitTable("Users"), this.provider.DelimitColumn("applicationColors"),
				this.provider.DelimitEqual("id", userId));

			try
			{
				// Any failure here is caught below and shown with its details instead of ending
				// the form.
				DataTools.ExecuteNonQuery(ApplicationGlobal.AdministrationSettings.DbInfo, sCommand);
				BMessageBox.Show("Successfully updated user colors!", "Information", 
					MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
			catch (Exception ex)
			{
				BMessageBoxWithDetails.ShowError("Failed to update user colors", ex);
			}
		}
		#endregion

		#region Setup form/controls

		/// <summary>Loads all users from the admin database</summary>
		private void LoadUsers()
		{
			string sCommand = String.Format("Select * From {0}", this.provider.DelimitTable("Users"));
			this.users = DataTools.GetDataTable(ApplicationGlobal.DatabaseSettings.AdminConnectionInformation, sCommand);
		}

		#endregion

		#region OnLoad

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			this.comboUsers.DataBindings.Clear();
			this.comboUsers.DataSource = this.users;
			this.comboUsers.DisplayMember = "userName";
			// The id column becomes SelectedValue, which UpdateUserColors converts to the source
			// user's id.
			this.comboUsers.ValueMember = "id";

			// Preselects the first user so OK works without a manual pick; with no rows the index
			// stays -1.
			if (users.Rows.Count > 0)
			{
				this.comboUsers.SelectedIndex = 0;
			}
		}
		#endregion
	}
}
