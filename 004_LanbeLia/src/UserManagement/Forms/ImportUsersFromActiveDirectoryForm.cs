/*
 * Lists Active Directory users who are enabled and not yet in the admin Users table, lets the
 * operator move them between two grids, and inserts the chosen ones into that table. LoadData runs
 * BackgroundWorker_DoWork under a progress dialog, which builds one DataTable from a directory
 * search. Two DataViews over that table split it by the inGroup column. The add and remove
 * handlers only flip inGroup, so each row moves between the grids. btnCreateUsers_Click then
 * inserts every row of viewInGroup in a single transaction.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.DirectoryServices;
using System.Windows.Forms;
using LanbeLia.Dialog.Base;
using LanbeLia.Settings;
using MelveTor.Security.User;
using MelveTor.Tools;
using MelveTor.Tools.ActiveDirectory;
using System.DirectoryServices.ActiveDirectory;
using LanbeLia.UserInterface;
using LanbeLia.Dialog.Common;
using MelveTor.Data.SqlClient;
using MelveTor.Data;

namespace LanbeLia.UserManagement.Forms
{
    public 	partial	class	ImportUsersFromActiveDirectoryForm	:	BRALANORForm
    {
		#region	- Ctor -

		public ImportUsersFromActiveDirectoryForm()
		{
			InitializeComponent();
			// The domain box is handled through CommitControlData rather than TextChanged, so the
			// slow directory reload runs only once the value is committed, not on every keystroke.
			CommitControlData += new CommitControlDataEvent(ImportUsersFromActiveDirectoryForm_CommitControlData);
            // The three text filters re-filter live on each keystroke; this is cheap because it
            // only resets a RowFilter on data already loaded.
            tbEmailFilter.TextChanged += new EventHandler(filterTextChanged);
            tbUsernameFilter.TextChanged += new EventHandler(filterTextChanged);
            tbNameFilter.TextChanged += new EventHandler(filterTextChanged);
		}
        private void filterTextChanged(object sender, EventArgs e)
        {
            UpdateFilter();
        }
        /// <summary>
        /// Both filter and domain changes can also arrive here; the equality check first skips any
        /// commit that did not change the value.
        /// </summary>
        private void ImportUsersFromActiveDirectoryForm_CommitControlData(object previousValue, Control control, System.ComponentModel.CancelEventArgs e)
        {
            // Just exit if the value is the same.
            if (DataTools.AreEqual(previousValue, ControlManager.GetValue(control))) return;

            if (control == tbEmailFilter || control == tbUsernameFilter || control == tbNameFilter)
            {
                UpdateFilter();
            }
            if (control == tbDomain)
            {
                // The filters are cleared before the reload so the new views do not start out
                // narrowed by text typed for the previous domain.
                ClearFilter();
                LoadData();
            }
        }
        #endregion

        /// <summary>
        /// Both views wrap the same DataTable and differ only in their inGroup filter, so changing
        /// a row's inGroup moves it from one view to the other.
        /// </summary>
        private DataView viewNotInGroup = null;
        private DataView viewInGroup = null;

        /// <summary>
        /// A blank value makes BackgroundWorker_DoWork fall back to Environment.UserDomainName.
        /// </summary>
        public string DomainName { get { return tbDomain.Text; } }

        private void ClearFilter()
        {
            // Each assignment raises TextChanged, so UpdateFilter already runs once per box here,
            // and the call below applies the final state.
            this.tbUsernameFilter.Text = this.tbNameFilter.Text = this.tbEmailFilter.Text = "";
            UpdateFilter();
        }

        /// <summary>
        /// Only the left grid is filtered. The base term keeps rows already moved right hidden, and
        /// each non-empty box adds a substring LIKE term. For example, username "jo" and email
        /// "corp" give inGroup= '0' AND userName LIKE '%jo%' AND email LIKE '%corp%'.
        /// </summary>
        private void UpdateFilter()
        {
            // Apply our filter
            string filter = "inGroup= '0'";

            if (!string.IsNullOrEmpty(this.tbUsernameFilter.Text))
            {
                // filter always starts with the inGroup term, so this test always passes and every
                // extra term is joined with AND.
                if (!string.IsNullOrEmpty(filter)) filter += " AND ";
                filter += "userName LIKE '%" + this.tbUsernameFilter.Text.Escape() + "%'";
            }
            if (!string.IsNullOrEmpty(this.tbNameFilter.Text))
            {
                if (!string.IsNullOrEmpty(filter)) filter += " AND ";
                filter += "name LIKE '%" + this.tbNameFilter.Text.Escape() + "%'";
            }
            if (!string.IsNullOrEmpty(this.tbEmailFilter.Text))
            {
                if (!string.IsNullOrEmpty(filter)) filter += " AND ";
                filter += "email LIKE '%" + this.tbEmailFilter.Text.Escape() + "%'";
            }

            // Any exception from setting RowFilter is discarded, and the view keeps its previous
            // filter. This covers viewNotInGroup still being null when a filter box changes before
            // the first load or after a failed one.
            try
            {
                this.viewNotInGroup.RowFilter = filter;
            }
            catch (Exception)
            {
            }
        }

		protected		override	void	OnShown(EventArgs e)
		{
			base.OnShown(e);
			
			// Give us time to appear before we do something requiring speed
			Application.DoEvents();
			this.LoadData();
            // The grid handlers are attached only after the first load, and multi-select is turned
            // on here, overriding the designer setting. The add and remove helpers then act on
            // every selected row.
            this.gridInGroup.CellDoubleClick += new DataGridViewCellEventHandler(gridInGroup_CellDoubleClick);
            this.gridNotInGroup.CellDoubleClick += new DataGridViewCellEventHandler(gridNotInGroup_CellDoubleClick);
            this.gridNotInGroup.KeyDown += new KeyEventHandler(gridNotInGroup_KeyDown);
            this.gridInGroup.KeyDown += new KeyEventHandler(gridInGroup_KeyDown);

            this.gridInGroup.MultiSelect = true;
            this.gridNotInGroup.MultiSelect = true;
        }

        /// <summary>
        /// The worker result is expected as a two-element array of table and error text. A null
        /// result, a non-empty error or an exception leaves the views as they were before the call,
        /// except that an exception clears viewNotInGroup.
        /// </summary>
        private void LoadData()
        {
            string	error		=	"";
            DataTable dtAvailable = null;
            try
            {
                using (ProgressDialog worker = new ProgressDialog("Loading Users From Active Directory...", "Loading Users"))
                {
                    worker.BackgroundWorker.DoWork += new DoWorkEventHandler(BackgroundWorker_DoWork);

                    worker.SetStartAsMarqueeProgressMode();

                    // ShowDialog blocks until the worker finishes, so ProgressWorkerResult is read
                    // only after the search ends.
                    worker.ShowDialog();
                    if (worker.ProgressWorkerResult == null)
                    {
                        error = "There was an error loading your users from Active Directory.";
                    }
                    else
                    {
                        object[] loadUserResults = (object[])worker.ProgressWorkerResult;
                        dtAvailable = (DataTable)loadUserResults[0];
                        error = (string)loadUserResults[1];
                    }

                    if (!string.IsNullOrEmpty(error))
                    {
                        BMessageBox.ShowError(error);
                        // Returning here still runs the finally block, which rebinds the grids to
                        // whatever views are currently held.
                        return;
                    }

                    // Both views sort by username, so a row moved between grids appears in order
                    // on the other side.
                    viewNotInGroup = new DataView(dtAvailable, "inGroup= '0'", "username", DataViewRowState.CurrentRows);
                    viewInGroup = new DataView(dtAvailable, "inGroup= '1'", "username", DataViewRowState.CurrentRows);
                }
            }
            catch (Exception ex)
            {
                viewNotInGroup = null;
                BMessageBoxWithDetails.Show("An exception was encountered while loading users", "Information", ex, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Old bindings are cleared before the views are reassigned, and this runs on
                // success and on every failure path.
                if (gridInGroup.DataSource != null) gridInGroup.ClearDataBindings();
                if (gridNotInGroup.DataSource != null) gridNotInGroup.ClearDataBindings();
                gridInGroup.DataSource = this.viewInGroup;
                gridNotInGroup.DataSource = this.viewNotInGroup;
            }
        }

        /// <summary>
        /// The change is written to the underlying DataRow, so the row leaves viewInGroup and
        /// reappears in viewNotInGroup if it still matches the active text filter.
        /// </summary>
        private void RemoveSelectedFromGroup()
        {
            foreach (DataGridViewRow selectedRow in gridInGroup.SelectedRows)
            {
                DataRowView userRow = (DataRowView)selectedRow.DataBoundItem;
                userRow.Row["inGroup"] = 0;
            }
        }
        /// <summary>
        /// Setting inGroup to 1 drops the row from viewNotInGroup's filter and adds it to
        /// viewInGroup. For example, selecting three rows and pressing Enter moves all three.
        /// </summary>
        private void AddSelectedToGroup()
        {
            foreach (DataGridViewRow selectedRow in gridNotInGroup.SelectedRows)
            {
                DataRowView userRow = (DataRowView)selectedRow.DataBoundItem;
                userRow.Row["inGroup"] = 1;
            }
        }
        /// <summary>
        /// Runs on the progress dialog's worker thread. The result is always an object array of the
        /// table and the error text, with the table null and the text set when the directory search
        /// throws.
        /// </summary>
        private void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            string error = "";

            LorreviaProvider provider = LorreviaProviderFactory.GetProvider(ApplicationGlobal.DatabaseSettings.AdminDatabaseType);

            // Existing usernames are read first so directory accounts already present in the
            // database can be left out below.
            DataTable dtDatabase = DataTools.GetDataTable(ApplicationGlobal.DatabaseSettings.AdminConnectionInformation, string.Format("SELECT {0} FROM Users ORDER BY {1}",
                provider.DelimitColumns("id, username, name"),
                provider.DelimitColumn("username")));

            // The column names here must match the filter and sort strings in LoadData and
            // UpdateFilter and the grids' DataPropertyName values; DataTable column lookups are
            // case-insensitive, so userName also serves username.
            DataTable dtAvailable = new DataTable();
            dtAvailable.Columns.Add("inGroup", typeof(int));
            dtAvailable.Columns.Add("userName", typeof(string));
            dtAvailable.Columns.Add("name", typeof(string));
            dtAvailable.Columns.Add("email", typeof(string));
            dtAvailable.Columns.Add("phone", typeof(string));

            try
            {
                DirectoryContext context = new DirectoryContext(DirectoryContextType.Domain, (!string.IsNullOrWhiteSpace(DomainName) ? DomainName : Environment.UserDomainName));
                Domain domain = Domain.GetDomain(context);
                DirectoryEntry deRoot = domain.GetDirectoryEntry();

                DirectorySearcher deSearch = new DirectorySearcher(deRoot);
                deSearch.Filter  = "(&(objectClass=user)(objectCategory=person))";
                deSearch.PropertiesToLoad.Add("samaccountname");
                deSearch.PropertiesToLoad.Add("givenname");
                deSearch.PropertiesToLoad.Add("mail");
                deSearch.PropertiesToLoad.Add("telephoneNumber");
                deSearch.PropertiesToLoad.Add("userPrincipalName");
                deSearch.PropertiesToLoad.Add("sn");
                deSearch.PropertiesToLoad.Add("userAccountControl"); //For checking if user is enabled on domain
                // A non-zero PageSize makes the search page through results, so domains with more
                // entries than one server response can hold are still fully read.
                deSearch.PageSize = 1000;
                deSearch.SizeLimit = 99999999;

                SearchResult searchResult;
                using (SearchResultCollection searchResults = deSearch.FindAll())
                if (searchResults != null)
                {
                    for (int vindx = 0; vindx < searchResults.Count; vindx++)
                    {
                        searchResult = searchResults[vindx];
                        // Entries without samaccountname are skipped, because that value is the
                        // login name and the key used for duplicate checks.
                        if (searchResult.Properties.Contains("samaccountname"))
                        {
                            String sLogonName = DataTools.ToType<String>(searchResult.Properties["samaccountname"][0]);

                            String sFirstName = string.Empty;
                            if (searchResult.Properties.Contains("givenname"))
                            {
                                sFirstName = DataTools.ToType<String>(searchResult.Properties["givenname"][0]);
                            }

                            String sMail = string.Empty;
                            if (searchResult.Properties.Contains("mail"))
                            {
                                sMail = DataTools.ToType<String>(searchResult.Properties["mail"][0]);
                            }

                            String sPhone = string.Empty;
                            if (searchResult.Properties.Contains("telephoneNumber"))
                            {
                                sPhone = DataTools.ToType<String>(searchResult.Properties["telephoneNumber"][0]);
                            }

                            String sUsername = string.Empty;
                            if (searchResult.Properties.Contains("userPrincipalName"))
                            {
                                sUsername = DataTools.ToType<String>(searchResult.Properties["userPrincipalName"][0]);
                            }
                            String sLastName = string.Empty;
                            if (searchResult.Properties.Contains("sn"))
                            {
                                sLastName = DataTools.ToType<String>(searchResult.Properties["sn"][0]);
                            }

                            Object accountControl = null;
                            if (searchResult.Properties.Contains("userAccountControl"))
                            {
                                accountControl = (UserInfo.AccountFlags)searchResult.Properties["userAccountControl"][0];
                            }
                            // An entry with no userAccountControl is accepted. Otherwise it must
                            // carry NORMAL_ACCOUNT and must not carry ACCOUNTDISABLE.
                            if (accountControl == null || ((UserInfo.AccountFlags)accountControl).HasFlag(UserInfo.AccountFlags.NORMAL_ACCOUNT))
                            {
                                //Only add if the user is enabled
                                if (accountControl == null || !((UserInfo.AccountFlags)accountControl).HasFlag(UserInfo.AccountFlags.ACCOUNTDISABLE))
                                {
                                    // A login name is added only if it is in neither the database
                                    // table nor the rows already collected, so repeated directory
                                    // entries produce one row.
                                    if (dtDatabase.Select(string.Format("username={0}", provider.DelimitValue(sLogonName))).Length == 0
                                    && dtAvailable.Select(string.Format("username={0}", provider.DelimitValue(sLogonName))).Length == 0)
                                    {
                                        DataRow newRow = dtAvailable.NewRow();
                                        newRow["inGroup"] = 0;
                                        newRow["userName"] = sLogonName;
                                        // With no given name or surname the parts are empty
                                        // strings, so the name may carry a leading or trailing
                                        // space, or be a single space.
                                        newRow["name"] = sFirstName + " " + sLastName;
                                        newRow["email"] = sMail;
                                        newRow["phone"] = sPhone;
                                        dtAvailable.Rows.Add(newRow);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                dtAvailable = null;
                error = "An exception was caught while loading users.  Exception: " + ex.Message;
            }

            e.Result = new object[] {dtAvailable, error};
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnAddToGroup_Click(object sender, EventArgs e)
        {
            AddSelectedToGroup();
        }

        private void btnRemoveFromGroup_Click(object sender, EventArgs e)
        {
            RemoveSelectedFromGroup();
        }

        private void btnCreateUsers_Click(object sender, EventArgs e)
        {
            // Nothing is opened when no row has been moved to the right-hand grid, or when no data
            // is loaded.
            if (viewInGroup == null || viewInGroup.Count == 0)
            {
                BMessageBox.Show("You must first select at least one user to import.", "Import Users From Active Directory", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            Exception error = null;

            int insertsExecuted = 0;
            using (LorreviaConnection conn = new LorreviaConnection(ApplicationGlobal.DatabaseSettings.AdminConnectionInformation))
            {
                conn.Open();
                // All inserts share one transaction, so a failure on any row rolls back every
                // earlier insert in this batch.
                IDbTransaction tran = conn.BeginTransaction();

                try
                {
                    SqlInsertCommandString cmd = new SqlInsertCommandString("Users", ApplicationGlobal.DatabaseSettings.AdminDatabaseType);
                    foreach (DataRowView row in viewInGroup)
                    {
                        cmd.ClearFields();
                        cmd.AddField("username", row["username"]);
                        cmd.AddField("emailAddress", row["email"]);
                        cmd.AddField("name", row["name"]);
                        cmd.AddField("phonenumber", row["phone"]);
                        // Use the default password provided by the user - default is BLANK
                        cmd.AddField("password", User.HashPassword(tbDefaultPassword.Text));

                        DataTools.ExecuteNonQuery(conn, tran, cmd.ToString());
                        // The count is reported only after a successful commit, so it always
                        // equals the number of rows inserted.
                        insertsExecuted++;
                    }
                    tran.Commit();
                }
                catch (Exception ex)
                {
                    error = ex;
                    tran.Rollback();
                }
            }

            if (error != null)
            {
                BMessageBoxWithDetails.Show("Error attempting to create new Users", error);
            }
            else
            {
                string msgPart = "a default BLANK password.";
                if(!string.IsNullOrEmpty(tbDefaultPassword.Text))
                {
                    msgPart = "a default password = '" + tbDefaultPassword.Text + "'.";
                }
                // The n0 format adds group separators according to the current culture, for
                // example 1234 as 1,234.
                BMessageBox.Show(string.Format("Successfully created {0} new User(s) with {1}", insertsExecuted.ToString("n0"), msgPart), "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Close();
            }
        }
        
        private void gridNotInGroup_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            AddSelectedToGroup();
        }

        private void gridInGroup_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            RemoveSelectedFromGroup();
        }

        void gridInGroup_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter on the right grid sends the selected rows back to the left grid, the keyboard
            // form of the < button.
            if (e.KeyCode == Keys.Enter)
            {
                RemoveSelectedFromGroup();
            }
        }

        void gridNotInGroup_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter on the left grid moves its selected rows right, matching the > button and a
            // double-click.
            if (e.KeyCode == Keys.Enter)
            {
                AddSelectedToGroup();
            }
        }
    }
}
