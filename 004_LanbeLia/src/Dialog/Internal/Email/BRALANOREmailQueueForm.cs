/*
 * Lists rows of the EmailQueue table in a grid and lets the user open, edit or wipe queued
 * messages. The constructor builds the designer controls first, then builds a table description
 * with six columns, wraps it in a filterable TableView and docks that in panelEmailQueue.
 * Selecting a row points the shared table information at that record and opens the edit dialog
 * modally. The grid is reloaded only if the dialog reports GridNeedsReferesh. The clear button
 * deletes all queue rows in one transaction after a yes/no prompt, then reloads the grid whatever
 * the outcome.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MelveTor.Data;
using MelveTor.TableViewInformation;
using LanbeLia.Settings;
using MelveTor.Data.SqlClient;
using MelveTor.Tools;
using System.Data;
using LanbeLia.Controls.Common;

namespace LanbeLia.Dialog.Internal.Email
{
    public partial class BRALANOREmailQueueForm : Base.BRALANORForm
    {
        /// <summary>
        /// All three fields are set once in InitializeEmailQueueTableView and then shared by the
        /// row-selection and clear-queue handlers.
        /// </summary>
        TableViewInformationBase emailQueueTableInfo;
        LanbeLia.Controls.Common.TableViewInit emailQueueTvi;
        LanbeLia.Controls.Common.TableView emailQueueTableView;

        #region Constructors

        public BRALANOREmailQueueForm()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because the grid is added to panelEmailQueue, which
            // InitializeComponent creates.
            InitializeEmailQueueTableView();
        }

        #endregion

        #region Initialization

        private void InitializeEmailQueueTableView()
        {
            // The table is keyed on id as a long. This same TableInformation object is later
            // handed to the edit dialog.
            emailQueueTableInfo = new TableViewInformationGeneric(new TableInformation(ApplicationGlobal.User, "EmailQueue", "id",
              typeof(long), "id", string.Empty, ApplicationGlobal.ApplicationDatabaseSettings.DbInfo, "Email Queue"));

            // Clearing first leaves the column list holding only the six entries added below, with
            // id first.
            emailQueueTableInfo.TableInformation.IndexColumns.Clear();
            emailQueueTableInfo.TableInformation.IndexColumns.Add("id", new MelveTor.Data.TableFieldInformation(typeof(long), "id", "ID", false));

            emailQueueTableInfo.TableInformation.IndexColumns.Add("subject", new MelveTor.Data.TableFieldInformation(typeof(string), "subject", "Subject", true));
            emailQueueTableInfo.TableInformation.IndexColumns.Add("toAddress", new MelveTor.Data.TableFieldInformation(typeof(string), "toAddress", "Email To", true));
            emailQueueTableInfo.TableInformation.IndexColumns.Add("currentUser", new MelveTor.Data.TableFieldInformation(typeof(string), "currentUser", "Created By", true));
            emailQueueTableInfo.TableInformation.IndexColumns.Add("dateCreated", new MelveTor.Data.TableFieldInformation(typeof(DateTime), "dateCreated", "Date Created", true));
            emailQueueTableInfo.TableInformation.IndexColumns.Add("errorMessage", new MelveTor.Data.TableFieldInformation(typeof(string), "errorMessage", "Error Message", true));

          // The filter text comes from GetEmailQueueGridFilterString, so that helper is where to
          // change which queue rows are listed.
          emailQueueTableInfo.WhereClause = GetEmailQueueGridFilterString();

            emailQueueTvi = new TableViewInit();
            emailQueueTvi.IsSearchResults = true;
            // The grid opens on toAddress even though id is the first listed column.
            emailQueueTvi.FirstDisplayedColumnName = "toAddress";
            emailQueueTvi.SortColumnSelectedValue = string.Empty;
            emailQueueTableView = new LanbeLia.Controls.Common.TableView(emailQueueTableInfo, emailQueueTvi);
            emailQueueTableView.EnableTableViewFiltering(true);
            emailQueueTableView.Dock = DockStyle.Fill;
            emailQueueTableView.AllowIndexChange = true;
            emailQueueTableView.RecordSelected += new LanbeLia.Controls.Common.DataRowSelected(emailQueueTableView_RecordSelected);
            panelEmailQueue.Controls.Add(emailQueueTableView);
        }

        #endregion

        #region Gets

        private string GetEmailQueueGridFilterString()
        {
            return "";
        }
        #endregion

        private void emailQueueTableView_RecordSelected(DataRow selectedDataRow)
        {
            // A null selection does nothing.
            if (selectedDataRow != null)
            {
                // The selected id is converted to long and passed to Update on the shared
                // TableInformation before the dialog is built on that same object.
                emailQueueTableInfo.TableInformation.Update(DataTools.ToType<long>(selectedDataRow["id"]));

                // The using block disposes the dialog only after its flag has been read.
                using (BRALANOREmailQueueEditForm emailForm = new BRALANOREmailQueueEditForm(emailQueueTableInfo.TableInformation, emailQueueTableInfo))
                {

                    emailForm.ShowDialog();
                    // The flag is read after ShowDialog returns. It is set by the dialog's save,
                    // insert or delete hooks, so a dialog closed without any of those leaves the
                    // grid untouched.
                    if (emailForm.GridNeedsReferesh)
                    {
                        emailQueueTableView.ReloadTableViewCachesAsync();
                    }
                }
            }
        }
        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnClearQueue_Click(object sender, EventArgs e)
        {
            // Only an explicit Yes goes ahead; No leaves the queue and the grid alone.
            if (LanbeLia.UserInterface.BMessageBox.Show("Would you like to delete ALL of the emails currently in the queue?", "Delete All?", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                using (LanbeLia.Data.SqlClient.LorreviaConnection connection = new LanbeLia.Data.SqlClient.LorreviaConnection())
                {
                    connection.Open();

                    IDbTransaction transaction = connection.BeginTransaction();
                    try
                    {
                        // The statement has no WHERE clause, so every row is removed, including
                        // rows the grid's filter hides.
                        DataTools.ExecuteNonQuery(connection, transaction, "DELETE FROM EmailQueue");

                        transaction.Commit();

                        UserInterface.BMessageBox.Show("Operation Complete", "Success", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    }
                    catch (Exception ex)
                    {
                        // On any failure the delete is rolled back, leaving the queue unchanged,
                        // and the exception is shown with its details.
                        transaction.Rollback();
                        UserInterface.BMessageBoxWithDetails.Show("An error was encountered while executing the script", ex);
                    }
                    finally
                    {
                        // Runs after both success and failure, so the grid is reloaded after
                        // either outcome.
                        emailQueueTableView.ReloadTableViewCachesAsync();
                    }
                }
            }
        }

    }
}
