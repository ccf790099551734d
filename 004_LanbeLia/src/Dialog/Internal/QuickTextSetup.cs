/*
 * Edits one row of "QTextCategories" together with its "QTextEntries" rows, which are shown in an
 * editable grid. Adding or loading a record hands the entry load to a details loader keyed on
 * categoryID. The DoWork handler reorders the loaded rows by title, and the completion handler
 * binds the grid once, dropping results meant for a different record key. On save, a new category
 * identity is written into pending entry rows; on delete, the entries are removed by SQL inside
 * the same transaction before the base delete runs. Audit records are rewritten to show the
 * category name and the titles of deleted entries, and edits to the title column must be non-empty
 * and unique.
 */
#region Using directives
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using MelveTor.Tools;
using MelveTor.Data.SqlClient;
using MelveTor.Data.Auditing;
using MelveTor.Interfaces;
using LanbeLia.Data.SqlClient;
using LanbeLia.Settings;
using LanbeLia.UserInterface;
using LanbeLia.Controls.Common;
using LanbeLia.Dialog.Base;
#endregion

namespace LanbeLia.Dialog.Internal
{

    /// <summary>
    /// The QuickText Setup dialog.
    /// </summary>
    public class QuickTextSetup : RecordForm, IDetailsLoader
    {
        #region Fields

        /// <summary>
        /// Holds designer components; Dispose releases it only when disposing is true.
        /// </summary>
        private IContainer components;
        private BLabel label1;
        private LanbeLia.Controls.GroupPanel groupPanel1;
        private LanbeLia.Controls.Common.BToggleTextBox ttCategory;
        private LanbeLia.Controls.Common.BDataGridViewEdit gridEntries;
        private LanbeLia.Controls.Common.DataGridViewBTextBoxColumn title;
        private LanbeLia.Controls.Common.DataGridViewBTextBoxColumn qtext;
        private LanbeLia.Controls.GroupPanel gpInfo;
        private BLabel lbInfo;

        #endregion Fields 

        #region Constructors

        /// <summary>
        /// The base form is built from the table information registered under "QTextCategories", so
        /// this form's record is a category row.
        /// </summary>
        public QuickTextSetup()
            : base(ApplicationGlobal.TableInformationDictionary["QTextCategories"])
        {
            InitializeComponent();

            // Must follow InitializeComponent, because gridEntries does not exist until then.
            gridEntries.ValidateInput += new LanbeLia.Controls.Common.ValidateInputEvent(gridEntries_ValidateInput);

            // Header clicks cannot re-sort the grid, so rows stay in the title order set by
            // detailsLoader_DoWork.
            foreach (DataGridViewColumn column in gridEntries.Columns)
            {
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
        }

        #endregion Constructors 

        #region Properties

        /// <summary>
        /// Exposes the entries grid to code outside the form.
        /// </summary>
        public LanbeLia.Controls.Common.BDataGridViewEdit Grid
        {
            get { return gridEntries; }
        }

        #endregion Properties 

        #region Methods

        // Private Methods 

        /// <summary>
        /// Loads the asynchronous.
        /// </summary>
        private void LoadDetailsAsync()
        {
            // The form itself is passed as the IDetailsLoader, which lets the loader read Visible
            // and IsDisposed through the explicit members at the end of the class.
            MelveTor.Tools.DetailsLoaderDataTable detailsLoader = new MelveTor.Tools.DetailsLoaderDataTable(this, ApplicationGlobal.DatabaseSettings.ConnectionInformation, "QTextEntries", "categoryID");
            detailsLoader.DoWork += new DetailsDoWorkEvent(detailsLoader_DoWork);
            detailsLoader.WorkCompleted += new DetailsWorkCompletedEvent(detailsLoader_WorkCompleted);

            // Both handlers are attached before this call, so neither the work step nor the
            // completion step can be missed.
            detailsLoader.LoadDetails();
        }

        /// <summary>
        /// Copies every row, in ascending title order, into an empty clone, then clears the
        /// original table and merges the copy back. Titles "b","a" end up as "a","b". The table
        /// keeps its identity, so a grid already bound to it sees the new order.
        /// </summary>
        void detailsLoader_DoWork(MelveTor.Data.SqlClient.LorreviaConnection connection, System.Data.DataSet dataSet, object recordKey, object[] arguments, ref object[] results)
        {
            //reorder according to the title
            DataTable dtOrdered = dataSet.Tables["QTextEntries"].Clone();
            DataRow[] rows = dataSet.Tables["QTextEntries"].Select("", "title ASC");

            foreach (DataRow row in rows)
            {
                dtOrdered.ImportRow(row);
            }

            dataSet.Tables["QTextEntries"].Clear();
            dataSet.Tables["QTextEntries"].Merge(dtOrdered);
        }

        /// <summary>
        /// Updates the entries grid.
        /// </summary>
        private void UpdateEntriesGrid()
        {
            // Binds the table and builds columns from the schema only on the first completion.
            // Later loads leave the existing binding as it is.
            if (gridEntries.DataSource == null)
            {
                gridEntries.UpdateDataBindings(DataSet.Tables["QTextEntries"]);
                gridEntries.UpdateColumnsFromSchema(ApplicationGlobal.TableSchemaDictionary["QTextEntries"], true, true);
            }
        }

        /// <summary>
        /// Deletes the associated entries.
        /// </summary>
        /// <param name="connection">The connection.</param>
        /// <param name="transaction">The transaction.</param>
        /// <param name="categoryid">The categoryid.</param>
        /// <param name="errormessage">The errormessage.</param>
        /// <returns></returns>
        private bool DeleteAssociatedEntries(MelveTor.Data.SqlClient.LorreviaConnection connection, IDbTransaction transaction, long categoryid, out string errormessage)
        {
            // Returns false if the DELETE throws for any reason and true otherwise. errormessage
            // stays empty on both paths.
            bool result = true;
            errormessage = string.Empty;

            MelveTor.Data.SqlClient.LorreviaProvider provider = LanbeLia.Data.SqlClient.LorreviaProviderFactory.GetProvider();

            // The provider supplies the column and value delimiting, so the clause matches the
            // configured database type.
            string whereClause = string.Format("{0}={1}", provider.DelimitColumn("categoryID"), provider.DelimitValue(categoryid));

            try
            {
                string statement = "DELETE FROM QTextEntries WHERE " + whereClause;

                // Runs on the caller's connection and transaction, so the entry deletion commits
                // or rolls back together with the category delete.
                using (MelveTor.Data.SqlClient.LorreviaCommand command = new MelveTor.Data.SqlClient.LorreviaCommand(ApplicationGlobal.DatabaseSettings.DatabaseType, statement, connection, transaction))
                {
                    command.ExecuteNonQuery();
                    result = true;
                }
            }
            catch
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Modifies the audit record.
        /// </summary>
        /// <param name="auditRecord">The audit record.</param>
        private void ModifyAuditRecord(AuditRecord auditRecord)
        {
            // A category delete is described using categoryName from the first row of RecordTable.
            // That row is checked for existence first, so an empty table leaves the description
            // unchanged.
            if (auditRecord.AuditType == AuditTypes.DeleteRecord && this.RecordTable != null && this.RecordTable.Rows.Count > 0)
            {
                auditRecord.Description = string.Format("Category Deleted - {0}", RecordTable.Rows[0]["categoryName"].GetString());
            }

            // Any description change above is kept even when there is no entries table to look up
            // titles in.
            if (DataSet == null || !DataSet.Tables.Contains("QTextEntries"))
            {
                return;
            }

            foreach (AuditDetailItem d in auditRecord.Details)
            {
                if (d.AuditType == AuditTypes.DeleteRecord)
                {
                    d.NewValue = "<Deleted>";
                    d.DisplayColumnName = "Title";

                    // Titles are read from the Original version because deleted rows have no
                    // Current version to read.
                    foreach (DataRow row in DataSet.Tables["QTextEntries"].Rows)
                    {
                        // HasVersion skips rows added since the last load, which have no Original
                        // version. Ids are compared as long, so the boxed types on the two sides
                        // do not matter.
                        if (row.HasVersion(DataRowVersion.Original) && row["id", DataRowVersion.Original].ToType<long>() == d.ReferenceId.ToType<long>())
                        {
                            d.OldValue = row["title", DataRowVersion.Original].GetString();
                        }
                    }
                }
            }
        }

        // Public Methods 

        /// <summary>
        /// Setups the binding.
        /// </summary>
        public override void SetupBinding()
        {
            // Ties the category text box to the Categoryname column of the record.
            AddDBLink(ttCategory, "Categoryname");
        }

        #endregion Methods 

        #region Events

        /// <summary>
        /// Called when [record added].
        /// </summary>
        public override void OnRecordAdded()
        {
            // Details load before the base add handling runs. OnRecordLoaded uses the reverse
            // order.
            LoadDetailsAsync();

            base.OnRecordAdded();
        }

        /// <summary>
        /// Called when [record loaded].
        /// </summary>
        public override void OnRecordLoaded()
        {
            base.OnRecordLoaded();
            LoadDetailsAsync();
        }

        /// <summary>
        /// Stamps the new category key into each Added or Modified entry row. Unchanged rows
        /// already have a key, and Deleted rows cannot be written.
        /// </summary>
        public override bool OnIdentityCreated(object identity, DataRow row, MelveTor.Data.SqlClient.LorreviaConnection connection, System.Data.IDbTransaction transaction)
        {
            foreach (DataRow r in DataSet.Tables["QTextEntries"].Rows)
            {
                if (r.RowState != DataRowState.Unchanged && r.RowState != DataRowState.Deleted)
                {
                    r["categoryID"] = identity;
                }
            }

            return base.OnIdentityCreated(identity, row, connection, transaction);
        }

        public override bool OnRecordDeleted(DataRow row, MelveTor.Data.SqlClient.LorreviaConnection connection, System.Data.IDbTransaction transaction)
        {
            string errorMessage = string.Empty;

            // Only a category row triggers entry deletion, and the key comes from RecordKey rather
            // than from the row. Returning false skips the base delete.
            if (row.Table.TableName == "QTextCategories")
            {
                if (!DeleteAssociatedEntries(connection, transaction, RecordKey.ToType<long>(), out errorMessage))
                {
                    LanbeLia.UserInterface.BMessageBoxWithDetails.Show("Error deleting Quick Text entries...delete cancelled.", "Deletion error...", errorMessage, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }

            return base.OnRecordDeleted(row, connection, transaction);
        }

        /// <summary>
        /// Adjusts the audit record before the base handler inserts it.
        /// </summary>
        public override bool OnRecordAuditInserting(AuditRecord auditRecord, MelveTor.Data.SqlClient.LorreviaConnection connection, System.Data.IDbTransaction transaction)
        {
            ModifyAuditRecord(auditRecord);

            return base.OnRecordAuditInserting(auditRecord, connection, transaction);
        }

        /// <summary>
        /// Runs the base preview first, then overrides the description and the detail items.
        /// </summary>
        public override void OnRecordAuditPreview(AuditRecord auditRecord)
        {
            base.OnRecordAuditPreview(auditRecord);
            ModifyAuditRecord(auditRecord);
        }

        /// <summary>
        /// Checks only the title column, and only when the edit is not already cancelled. Any
        /// earlier error must be either empty or the standard escape-key hint, compared without
        /// regard to case.
        /// </summary>
        private void gridEntries_ValidateInput(string columnName, DataRow row, object proposedValue, int gridRowIndex, bool displayErrorMessage, ref bool cancel, ref string errorMessage)
        {
            if (columnName.Equals("title", StringComparison.InvariantCultureIgnoreCase) && !cancel)
            {
                //validate the uniqueness of the value
                if (errorMessage.Length == 0 || errorMessage.ToLower() == "Press the escape key to cancel changes.".ToLower())
                {
                    string toCheckValue = proposedValue as string;

                    // Null, empty or whitespace-only titles cancel the edit.
                    if (toCheckValue == null || String.IsNullOrEmpty(toCheckValue.Trim()))
                    {
                        cancel = true;
                        errorMessage = "You must enter a value. Press the escape key to cancel.";
                        return;
                    }

                    //DataTable can't handle single quotes
                    toCheckValue = toCheckValue.Replace("'", "''");

                    // The filter runs over the grid's bound table. Doubling quotes keeps the
                    // literal valid, so O'Neil becomes 'O''Neil'.
                    DataView view = new DataView(this.gridEntries.BoundDataTable);

                    string rowFilter = columnName + " = '" + toCheckValue + "'";

                    view.RowFilter = rowFilter;

                    if (view.Count > 0)
                    {
                        IEnumerator enumerator = view.GetEnumerator();

                        while (enumerator.MoveNext())
                        {
                            DataRowView rowView = (DataRowView)enumerator.Current;

                            // The edited row itself is skipped, so keeping a row's own title is
                            // not reported as a duplicate.
                            if (!System.Object.ReferenceEquals(rowView.Row, row))
                            {
                                cancel = true;

                                if (!String.IsNullOrEmpty(errorMessage))
                                {
                                    // An earlier message is kept below the duplicate message, on a
                                    // new line.
                                    errorMessage = "The value you have entered is already in use." + "\n" + errorMessage;
                                }
                                else
                                {
                                    errorMessage = "The value you have entered is already in use.";
                                }

                                return;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Called when [asynchronous work completed].
        /// </summary>
        private void detailsLoader_WorkCompleted(Dictionary<string, DataTable> dictTables, object recordKey, object[] arguments, object[] results)
        {
            // Discards results for a record the user has already left. recordKey is converted to
            // RecordKey's type first, because a boxed int never equals a boxed long.
            if (!RecordKey.Equals(recordKey.ToType(RecordKey.GetType())))
            {
                return;
            }

            UpdateEntriesGrid();
        }

        #endregion Events 

        #region IDisposable Members

        /// <summary>
        /// Disposes designer components before the base form's disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QuickTextSetup));
            this.label1 = new LanbeLia.Controls.Common.BLabel();
            this.ttCategory = new LanbeLia.Controls.Common.BToggleTextBox();
            this.groupPanel1 = new LanbeLia.Controls.GroupPanel();
            this.gridEntries = new LanbeLia.Controls.Common.BDataGridViewEdit();
            this.title = new LanbeLia.Controls.Common.DataGridViewBTextBoxColumn();
            this.qtext = new LanbeLia.Controls.Common.DataGridViewBTextBoxColumn();
            this.gpInfo = new LanbeLia.Controls.GroupPanel();
            this.lbInfo = new LanbeLia.Controls.Common.BLabel();
            this.groupPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridEntries)).BeginInit();
            this.gpInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AssociatedControl = this.ttCategory.BTextBox;
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label1.Location = new System.Drawing.Point(21, 95);
            this.label1.Name = "label1";
            this.label1.RequiredField = true;
            this.label1.Size = new System.Drawing.Size(56, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Category:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ttCategory
            // 
            this.ttCategory.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            // 
            // 
            // 
            this.ttCategory.BCheckBox.AutoSize = true;
            this.ttCategory.BCheckBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ttCategory.BCheckBox.Location = new System.Drawing.Point(0, 0);
            this.ttCategory.BCheckBox.Name = "CheckBox";
            this.ttCategory.BCheckBox.ReadOnly = false;
            this.ttCategory.BCheckBox.Size = new System.Drawing.Size(73, 17);
            this.ttCategory.BCheckBox.TabIndex = 45;
            this.ttCategory.BCheckBox.Text = "CheckBox";
            this.ttCategory.BCheckBox.UseVisualStyleBackColor = true;
            this.ttCategory.BCheckBox.Visible = false;
            // 
            // 
            // 
            this.ttCategory.BCityTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.ttCategory.BCityTextBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ttCategory.BCityTextBox.ForeColor = System.Drawing.Color.Maroon;
            this.ttCategory.BCityTextBox.Location = new System.Drawing.Point(0, 0);
            this.ttCategory.BCityTextBox.MaxLength = 25;
            this.ttCategory.BCityTextBox.Name = "CityTextBox";
            this.ttCategory.BCityTextBox.NotUniqueMessage = "This category already exists!";
            this.ttCategory.BCityTextBox.RequireUnique = true;
            this.ttCategory.BCityTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.ttCategory.BCityTextBox.TabIndex = 17;
            this.ttCategory.BCityTextBox.Visible = false;
            // 
            // 
            // 
            this.ttCategory.BComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ttCategory.BComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ttCategory.BComboBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ttCategory.BComboBox.ForeColor = System.Drawing.Color.Green;
            this.ttCategory.BComboBox.FormattingEnabled = true;
            this.ttCategory.BComboBox.Location = new System.Drawing.Point(0, 0);
            this.ttCategory.BComboBox.Name = "ComboBox";
            this.ttCategory.BComboBox.NotUniqueMessage = "This category already exists!";
            this.ttCategory.BComboBox.RequireUnique = true;
            this.ttCategory.BComboBox.Size = new System.Drawing.Size(101, 21);
            this.ttCategory.BComboBox.TabIndex = 5;
            this.ttCategory.BComboBox.Visible = false;
            // 
            // 
            // 
            this.ttCategory.BDateTextBoxWithLookup.AssociatedLabel = null;
            this.ttCategory.BDateTextBoxWithLookup.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.ttCategory.BDateTextBoxWithLookup.Controls.Add(this.ttCategory.BDateTextBoxWithLookup.DateTextbox);
            this.ttCategory.BDateTextBoxWithLookup.Controls.Add(this.ttCategory.BDateTextBoxWithLookup.DateLookupButton);
            this.ttCategory.BDateTextBoxWithLookup.DateTime = null;
            this.ttCategory.BDateTextBoxWithLookup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ttCategory.BDateTextBoxWithLookup.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ttCategory.BDateTextBoxWithLookup.Location = new System.Drawing.Point(0, 0);
            this.ttCategory.BDateTextBoxWithLookup.MinimumSize = new System.Drawing.Size(102, 21);
            this.ttCategory.BDateTextBoxWithLookup.Name = "DateTextBoxWithLookup";
            this.ttCategory.BDateTextBoxWithLookup.ReadOnly = false;
            this.ttCategory.BDateTextBoxWithLookup.Size = new System.Drawing.Size(102, 21);
            this.ttCategory.BDateTextBoxWithLookup.TabIndex = 9;
            this.ttCategory.BDateTextBoxWithLookup.Visible = false;
            // 
            // 
            // 
            this.ttCategory.BGLNumber.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.ttCategory.BGLNumber.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ttCategory.BGLNumber.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ttCategory.BGLNumber.Location = new System.Drawing.Point(0, 0);
            this.ttCategory.BGLNumber.MinimumSize = new System.Drawing.Size(50, 21);
            this.ttCategory.BGLNumber.Name = "GLNumber";
            this.ttCategory.BGLNumber.NotUniqueMessage = "This category already exists!";
            this.ttCategory.BGLNumber.RequireUnique = true;
            this.ttCategory.BGLNumber.Size = new System.Drawing.Size(101, 21);
            this.ttCategory.BGLNumber.TabIndex = 6;
            this.ttCategory.BGLNumber.TabStop = false;
            this.ttCategory.BGLNumber.Visible = false;
            // 
            // 
            // 
            this.ttCategory.BLinkLabel.ActiveLinkColor = System.Drawing.Color.DodgerBlue;
            this.ttCategory.BLinkLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.ttCategory.BLinkLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ttCategory.BLinkLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ttCategory.BLinkLabel.ForeColor = System.Drawing.Color.Blue;
            this.ttCategory.BLinkLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.ttCategory.BLinkLabel.LinkColor = System.Drawing.Color.Blue;
            this.ttCategory.BLinkLabel.Location = new System.Drawing.Point(0, 0);
            this.ttCategory.BLinkLabel.Name = "LinkLabel";
            this.ttCategory.BLinkLabel.Size = new System.Drawing.Size(101, 21);
            this.ttCategory.BLinkLabel.TabIndex = 13;
            this.ttCategory.BLinkLabel.TabStop = true;
            this.ttCategory.BLinkLabel.Text = "bLinkLabel1";
            this.ttCategory.BLinkLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ttCategory.BLinkLabel.Visible = false;
            // 
            // 
            // 
            this.ttCategory.BLookupMaskedTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ttCategory.BLookupMaskedTextBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ttCategory.BLookupMaskedTextBox.InputMask = "";
            this.ttCategory.BLookupMaskedTextBox.Location = new System.Drawing.Point(0, 0);
            this.ttCategory.BLookupMaskedTextBox.MaskList = new string[0];
            this.ttCategory.BLookupMaskedTextBox.MinimumSize = new System.Drawing.Size(50, 21);
            this.ttCategory.BLookupMaskedTextBox.Name = "LookupMaskedTextBox";
            this.ttCategory.BLookupMaskedTextBox.NotUniqueMessage = "This category already exists!";
            this.ttCategory.BLookupMaskedTextBox.RequireUnique = true;
            this.ttCategory.BLookupMaskedTextBox.ResultField = null;
            this.ttCategory.BLookupMaskedTextBox.Size = new System.Drawing.Size(101, 21);
            this.ttCategory.BLookupMaskedTextBox.TabIndex = 15;
            this.ttCategory.BLookupMaskedTextBox.Visible = false;
            // 
            // 
            // 
            this.ttCategory.BLookupTextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.ttCategory.BLookupTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ttCategory.BLookupTextBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ttCategory.BLookupTextBox.Location = new System.Drawing.Point(0, 0);
            this.ttCategory.BLookupTextBox.MinimumSize = new System.Drawing.Size(50, 21);
            this.ttCategory.BLookupTextBox.Name = "LookupTextBox";
            this.ttCategory.BLookupTextBox.NotUniqueMessage = "This category already exists!";
            this.ttCategory.BLookupTextBox.RequireUnique = true;
            this.ttCategory.BLookupTextBox.ResultField = null;
            this.ttCategory.BLookupTextBox.Size = new System.Drawing.Size(101, 21);
            this.ttCategory.BLookupTextBox.TabIndex = 11;
            this.ttCategory.BLookupTextBox.TableName = null;
            this.ttCategory.BLookupTextBox.Visible = false;
            // 
            // 
            // 
            this.ttCategory.BMaskedTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.ttCategory.BMaskedTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ttCategory.BMaskedTextBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ttCategory.BMaskedTextBox.ForeColor = System.Drawing.Color.Maroon;
            this.ttCategory.BMaskedTextBox.Location = new System.Drawing.Point(0, 0);
            this.ttCategory.BMaskedTextBox.Name = "MaskedTextBox";
            this.ttCategory.BMaskedTextBox.NotUniqueMessage = "This category already exists!";
            this.ttCategory.BMaskedTextBox.RequireUnique = true;
            this.ttCategory.BMaskedTextBox.Size = new System.Drawing.Size(101, 21);
            this.ttCategory.BMaskedTextBox.SkipLiterals = false;
            this.ttCategory.BMaskedTextBox.TabIndex = 2;
            this.ttCategory.BMaskedTextBox.Visible = false;
            // 
            // 
            // 
            this.ttCategory.BMultiMaskedTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.ttCategory.BMultiMaskedTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ttCategory.BMultiMaskedTextBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ttCategory.BMultiMaskedTextBox.ForeColor = System.Drawing.Color.Maroon;
            this.ttCategory.BMultiMaskedTextBox.Location = new System.Drawing.Point(0, 0);
            this.ttCategory.BMultiMaskedTextBox.MaskList = new string[0];
            this.ttCategory.BMultiMaskedTextBox.Name = "MultiMaskedTextBox";
            this.ttCategory.BMultiMaskedTextBox.NotUniqueMessage = "This category already exists!";
            this.ttCategory.BMultiMaskedTextBox.RequireUnique = true;
            this.ttCategory.BMultiMaskedTextBox.Size = new System.Drawing.Size(101, 21);
            this.ttCategory.BMultiMaskedTextBox.SkipLiterals = false;
            this.ttCategory.BMultiMaskedTextBox.TabIndex = 3;
            this.ttCategory.BMultiMaskedTextBox.Visible = false;
            // 
            // 
            // 
            this.ttCategory.BNumberBox.BackColor = System.Drawing.SystemColors.Window;
            this.ttCategory.BNumberBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ttCategory.BNumberBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ttCategory.BNumberBox.ForeColor = System.Drawing.Color.Blue;
            this.ttCategory.BNumberBox.Location = new System.Drawing.Point(0, 0);
            this.ttCategory.BNumberBox.Name = "NumberBox";
            this.ttCategory.BNumberBox.NotUniqueMessage = "This category already exists!";
            this.ttCategory.BNumberBox.RequireUnique = true;
            this.ttCategory.BNumberBox.Size = new System.Drawing.Size(101, 20);
            this.ttCategory.BNumberBox.TabIndex = 4;
            this.ttCategory.BNumberBox.Text = "0";
            this.ttCategory.BNumberBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ttCategory.BNumberBox.Value = 0D;
            this.ttCategory.BNumberBox.Visible = false;
            // 
            // 
            // 
            this.ttCategory.BStateTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.ttCategory.BStateTextBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ttCategory.BStateTextBox.ForeColor = System.Drawing.Color.Maroon;
            this.ttCategory.BStateTextBox.Location = new System.Drawing.Point(0, 0);
            this.ttCategory.BStateTextBox.MaxLength = 2;
            this.ttCategory.BStateTextBox.Name = "StateTextBox";
            this.ttCategory.BStateTextBox.NotUniqueMessage = "This category already exists!";
            this.ttCategory.BStateTextBox.RequireUnique = true;
            this.ttCategory.BStateTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.ttCategory.BStateTextBox.TabIndex = 18;
            this.ttCategory.BStateTextBox.Visible = false;
            // 
            // 
            // 
            this.ttCategory.BTextBox.AssociatedLabel = this.label1;
            this.ttCategory.BTextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(168)))));
            this.ttCategory.BTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ttCategory.BTextBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ttCategory.BTextBox.ForeColor = System.Drawing.Color.Maroon;
            this.ttCategory.BTextBox.Location = new System.Drawing.Point(0, 0);
            this.ttCategory.BTextBox.MaxLength = 60;
            this.ttCategory.BTextBox.Name = "TextBox";
            this.ttCategory.BTextBox.NotUniqueMessage = "This category already exists!";
            this.ttCategory.BTextBox.RequiredField = true;
            this.ttCategory.BTextBox.RequireUnique = true;
            this.ttCategory.BTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.ttCategory.BTextBox.Size = new System.Drawing.Size(207, 20);
            this.ttCategory.BTextBox.TabIndex = 0;
            // 
            // 
            // 
            this.ttCategory.BZipTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.ttCategory.BZipTextBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ttCategory.BZipTextBox.ForeColor = System.Drawing.Color.Maroon;
            this.ttCategory.BZipTextBox.Location = new System.Drawing.Point(0, 0);
            this.ttCategory.BZipTextBox.Mask = "#####";
            this.ttCategory.BZipTextBox.Name = "ZipTextBox";
            this.ttCategory.BZipTextBox.NotUniqueMessage = "This category already exists!";
            this.ttCategory.BZipTextBox.OptionalEnding = "-####";
            this.ttCategory.BZipTextBox.PromptChar = ' ';
            this.ttCategory.BZipTextBox.RequireUnique = true;
            this.ttCategory.BZipTextBox.SkipLiterals = false;
            this.ttCategory.BZipTextBox.TabIndex = 19;
            this.ttCategory.BZipTextBox.Visible = false;
            this.ttCategory.DateTime = null;
            this.ttCategory.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ttCategory.Location = new System.Drawing.Point(83, 92);
            this.ttCategory.Name = "ttCategory";
            this.ttCategory.NotUniqueMessage = "This category already exists!";
            this.ttCategory.ReadOnly = false;
            this.ttCategory.RequiredField = false;
            this.ttCategory.RequireUnique = true;
            this.ttCategory.Size = new System.Drawing.Size(207, 19);
            this.ttCategory.TabIndex = 1;
            // 
            // groupPanel1
            // 
            this.groupPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupPanel1.ContentColor = System.Drawing.Color.Transparent;
            this.groupPanel1.Controls.Add(this.gridEntries);
            this.groupPanel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupPanel1.HeaderBackgroundColor = System.Drawing.Color.Empty;
            this.groupPanel1.HeaderFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupPanel1.HeaderText = "Quick Text Entries";
            this.groupPanel1.Location = new System.Drawing.Point(12, 117);
            this.groupPanel1.Name = "groupPanel1";
            this.groupPanel1.PanelType = LanbeLia.Controls.GroupPanelType.GroupBox;
            this.groupPanel1.Size = new System.Drawing.Size(555, 250);
            this.groupPanel1.TabIndex = 2;
            // 
            // gridEntries
            // 
            this.gridEntries.AllowCustomStyle = false;
            this.gridEntries.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(245)))), ((int)(((byte)(251)))));
            this.gridEntries.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.gridEntries.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridEntries.BackgroundColor = System.Drawing.Color.Silver;
            this.gridEntries.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(207)))), ((int)(((byte)(221)))), ((int)(((byte)(240)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridEntries.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.gridEntries.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridEntries.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.title,
            this.qtext});
            this.gridEntries.DeletionDefaultText = "Are you sure you wish to delete this row?";
            this.gridEntries.DeletionPrompt = true;
            this.gridEntries.EnableHeadersVisualStyles = false;
            this.gridEntries.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gridEntries.GridColor = System.Drawing.Color.Silver;
            this.gridEntries.Location = new System.Drawing.Point(9, 24);
            this.gridEntries.MultiSelect = false;
            this.gridEntries.Name = "gridEntries";
            this.gridEntries.RowHeadersVisible = false;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            this.gridEntries.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.gridEntries.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.gridEntries.ShowDeleteRowButton = true;
            this.gridEntries.Size = new System.Drawing.Size(540, 220);
            this.gridEntries.TabIndex = 0;
            this.gridEntries.UseDataBindings = false;
            // 
            // title
            // 
            this.title.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.title.FillWeight = 50F;
            this.title.HeaderText = "Title";
            this.title.Name = "title";
            // 
            // qtext
            // 
            this.qtext.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.qtext.HeaderText = "Quick Text";
            this.qtext.Name = "qtext";
            // 
            // gpInfo
            // 
            this.gpInfo.Controls.Add(this.lbInfo);
            this.gpInfo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gpInfo.HeaderFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gpInfo.HeaderText = "Quick Text Information";
            this.gpInfo.Location = new System.Drawing.Point(12, 28);
            this.gpInfo.Name = "gpInfo";
            this.gpInfo.Size = new System.Drawing.Size(555, 58);
            this.gpInfo.TabIndex = 17;
            // 
            // lbInfo
            // 
            this.lbInfo.BackColor = System.Drawing.Color.LightGray;
            this.lbInfo.DefaultColorWhenEnabled = System.Drawing.Color.Red;
            this.lbInfo.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbInfo.Font = new System.Drawing.Font("Tahoma", 8.2F);
            this.lbInfo.ForeColor = System.Drawing.Color.Red;
            this.lbInfo.Location = new System.Drawing.Point(9, 24);
            this.lbInfo.Name = "lbInfo";
            this.lbInfo.OverrideCustomColorWithDefault = true;
            this.lbInfo.Size = new System.Drawing.Size(540, 28);
            this.lbInfo.TabIndex = 0;
            this.lbInfo.Text = resources.GetString("lbInfo.Text");
            // 
            // QuickTextSetup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(579, 420);
            this.Controls.Add(this.groupPanel1);
            this.Controls.Add(this.gpInfo);
            this.Controls.Add(this.ttCategory);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.Name = "QuickTextSetup";
            this.ShowExtraNavigationButtons = false;
            this.Text = "Quick Text Setup";
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.ttCategory, 0);
            this.Controls.SetChildIndex(this.gpInfo, 0);
            this.Controls.SetChildIndex(this.groupPanel1, 0);
            this.groupPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridEntries)).EndInit();
            this.gpInfo.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Explicit IDetailsLoader members that forward the form's own Visible and IsDisposed
        /// values.
        /// </summary>
        bool IDetailsLoader.Visible
        {
            get { return Visible; }
        }

        bool IDetailsLoader.IsDisposed
        {
            get { return IsDisposed; }
        }
    }
}
