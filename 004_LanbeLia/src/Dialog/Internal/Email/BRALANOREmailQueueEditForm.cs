/*
 * Edits one email queue record in a dialog. SetupBinding links five controls to the toAddress,
 * body, subject, dateCreated and errorMessage columns, then lets the base form finish binding. The
 * save, delete and insert hooks each set GridNeedsReferesh before handing off to the base class,
 * so the caller can check after the dialog closes whether its grid should be reloaded. Before an
 * insert, empty string and DateTime columns are filled in and currentUser is stamped with the
 * database user name.
 */
using System;
using System.Windows.Forms;
using MelveTor.Data;
using MelveTor.TableViewInformation;
using LanbeLia.Settings;
using MelveTor.Data.SqlClient;
using System.Data;
using LanbeLia.Controls.Common;

namespace LanbeLia.Dialog.Internal.Email
{
    public partial class BRALANOREmailQueueEditForm : Base.RecordForm
    {
        /// <summary>
        /// Starts false and only the record hooks below set it, always to true; nothing in this
        /// class resets it, so once raised it stays raised for the life of the form.
        /// </summary>
        private bool _GridNeedsReferesh = false;
        public bool GridNeedsReferesh
        {
            get
            {
                return _GridNeedsReferesh;
            }
            set
            {
                if (_GridNeedsReferesh == value)
                    return;

                _GridNeedsReferesh = value;
            }
        }

        public BRALANOREmailQueueEditForm(TableInformation emailQueueTableInfo, TableViewInformationBase tableViewInfoBase)
            : base(emailQueueTableInfo, tableViewInfoBase)
        {
            InitializeComponent();
        }

        #region Overrides

        public override void SetupBinding()
        {
            AddDBLink(tbEmailAddress, "toAddress");

            AddDBLink(tbBody, "body");
            AddDBLink(tbSubject, "subject");
             
            // The date column is bound through the date lookup control, not a plain text box.
            AddDBLink(dtbDateCreated, "dateCreated");
             
            AddDBLink(tbErrorMessage, "errorMessage");
      
            base.SetupBinding();
        }

      

        public override bool OnRecordSaved(DataRow row, MelveTor.Data.SqlClient.LorreviaConnection connection, IDbTransaction transaction)
        {
            GridNeedsReferesh = true;

            return base.OnRecordSaved(row, connection, transaction);
        }

        public override bool OnRecordDeleting(DataRow row, MelveTor.Data.SqlClient.LorreviaConnection connection, IDbTransaction transaction)
        {
            // The flag is raised before the base call, so it is set whatever the base call
            // returns.
            GridNeedsReferesh = true;

            return base.OnRecordDeleting(row, connection, transaction);
        }

        public override bool OnRecordInserting(DataRow row, MelveTor.Data.SqlClient.LorreviaConnection connection, IDbTransaction transaction)
        {
            GridNeedsReferesh = true;

            // Walks every column of the row's table, including columns no control is bound to.
            foreach ( DataColumn col in row.Table.Columns)
            {
                object colValue = row[col.ColumnName];

                if (col.DataType == typeof(string))
                {
                    // Both checks are needed because an unset DataRow field reads as DBNull rather
                    // than null.
                    if (colValue == null || colValue == DBNull.Value)
                    {
                        row[col.ColumnName] = "";
                    }
                }

                // For example, a dateCreated left blank in the date box is stored as the local
                // time of the insert.
                if (col.DataType == typeof(DateTime))
                {
                    if (colValue == null || colValue == DBNull.Value)
                    {
                        row[col.ColumnName] = DateTime.Now;
                    }
                }
                 
            }

            // Runs after the loop, so it overwrites any "" the loop put into currentUser; the
            // table must have a currentUser column, or the DataRow indexer throws.
            row["currentUser"] = ApplicationGlobal.ApplicationDatabaseSettings.UserName;

            return base.OnRecordInserting(row, connection, transaction);
        }

        #endregion

    }
}
