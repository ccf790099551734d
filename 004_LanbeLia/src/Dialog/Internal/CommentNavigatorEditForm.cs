/*
 * Edits rows of the shared "GeneralComments" table for a single dialog key. The constructor
 * narrows both the table's extra where clause and its view's where clause to rows whose dialogName
 * equals the key, and closing clears both. Inserts stamp the author, creation time and key, saves
 * stamp the modifier and time, and both set RequiresReload. SetupBinding ties the four read-only
 * audit fields and the title and comment boxes to their columns.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using LanbeLia.Controls.Common;
using LanbeLia.Data.SqlClient;
using LanbeLia.Dialog.Base;
using LanbeLia.Settings;
using MelveTor.Data;
using MelveTor.Data.SqlClient;
using MelveTor.TableViewInformation;

namespace LanbeLia.Dialog.Internal
{
    public partial class CommentNavigatorEditForm : RecordForm
    {
        private bool _RequiresReload;
        public bool RequiresReload
        {
            get { return _RequiresReload; }
            private set
            {
                // Skips the write when the value is unchanged; nothing in this class sets it back
                // to false.
                if (_RequiresReload == value) return;
                _RequiresReload = value;
            }
        }

        private string _DialogKey;
        public string DialogKey
        {
            get { return _DialogKey; }
        }

        public CommentNavigatorEditForm(string dialogKey, TableInformation tableInformation, bool addMode)
            : base(tableInformation, addMode)
        {
            InitializeComponent();

            _DialogKey = dialogKey;

            // The filter lives on global table and view information, so it affects every reader of
            // "GeneralComments" until this form closes.
            SetupFilter();
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            // Clearing resets the shared table and view information to unfiltered for later users.
            base.OnClosing(e);

            //Clean the filter
            ApplicationGlobal.TableInformationDictionary["GeneralComments"].AdditionalWhereClause = string.Empty;
            TableViewInformationBase viewInformationBase = ApplicationGlobal.TableViewInformationManager.GetTableViewInformation("GeneralComments");
            viewInformationBase.WhereClause = string.Empty;
        }

        private void SetupFilter()
        {
            LorreviaProvider provider = LanbeLia.Data.SqlClient.LorreviaProviderFactory.GetProvider();
            // The leading " AND" appends to a condition the table information already builds, and
            // the key passes through DelimitValue rather than being concatenated raw.
            ApplicationGlobal.TableInformationDictionary["GeneralComments"].AdditionalWhereClause = " AND (" + provider.DelimitColumn("dialogName") + "=" + provider.DelimitValue(_DialogKey) + ")";

            TableViewInformationBase viewInformationBase = ApplicationGlobal.TableViewInformationManager.GetTableViewInformation("GeneralComments");
            // Unlike the table clause, this one has no leading AND and leaves the column name
            // undelimited.
            viewInformationBase.WhereClause = " dialogName=" + provider.DelimitValue(_DialogKey);
        }

        #region RecordForm Overridden Members

        public override bool OnRecordInserting(DataRow row, MelveTor.Data.SqlClient.LorreviaConnection connection, IDbTransaction transaction)
        {
            row["addedBy"] = ApplicationGlobal.User.Username;
            row["dateCreated"] = DateTime.Now;
            // Setting dialogName makes the new row match this form's filter, so it appears in this
            // dialog's list.
            row["dialogName"] = _DialogKey;

            RequiresReload = true;

            return base.OnRecordInserting(row, connection, transaction);
        }

        public override bool OnRecordSaving(DataRow row, MelveTor.Data.SqlClient.LorreviaConnection connection, IDbTransaction transaction)
        {
            row["modifiedBy"] = ApplicationGlobal.User.Username;
            row["dateModified"] = DateTime.Now;

            RequiresReload = true;

            return base.OnRecordSaving(row, connection, transaction);
        }

        public override void SetupBinding()
        {
            base.SetupBinding();

            AddDBLink(rtAddedBy, "addedBy");
            AddDBLink(rtLastModifiedBy, "modifiedBy");
            AddDBLink(rtModified, "dateModified");
            AddDBLink(rtCreated, "dateCreated");

            AddDBLink(tbTitle, "title");
            AddDBLink(tbComment, "comment");
        }

        #endregion
    }
}
