/*
 * Runs a lookup dialog for picking one grant row from the shared "GL_Grants" table view
 * information. The constructor changes that shared object in place: it swaps the where clause,
 * hides all index columns except grantCode and description, and clears the showing-column handler.
 * OnClosed writes the saved values back, so the two must stay paired. Each edit in the search box
 * rebuilds a LIKE filter and reloads the grid. A chosen row comes back through SelectedDataRow
 * with DialogResult OK, via the grid's RecordSelected event, the OK button, or committing a search
 * that leaves exactly one record.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using LanbeLia.Controls.Common;
using LanbeLia.Dialog.Base;
using LanbeLia.Settings;
using LanbeLia.UserInterface;

using MelveTor.Data;
using MelveTor.Data.SqlClient;
using MelveTor.TableViewInformation;
using MelveTor.Tools;

namespace LanbeLia.Dialog.Internal.GeneralLedger
{
    public class GrantLookupForm : BRALANORForm
    {
        /// <summary>
        /// Grid built by AddTableToPanel and docked inside panelResults; it stays null when the
        /// table view information could not be found.
        /// </summary>
        protected TableView tableView;
        /// <summary>
        /// Shared object returned by TableViewInformationManager, so every change made here is
        /// visible to other users of "GL_Grants" until OnClosed restores it.
        /// </summary>
        protected TableViewInformationBase tableViewInformation;
        /// <summary>
        /// Held so OnClosed can put back the handler that the constructor sets to null.
        /// </summary>
        private OnShowingColumnFromTableIndexHandler originalShowingColumnFromTableIndex = null;
        private DataRow _SelectedDataRow = null;

        private System.ComponentModel.IContainer components = null;
        protected LanbeLia.Controls.Common.BPanel panelResults;
        protected LanbeLia.Controls.BevelLine bevelLine1;
        protected LanbeLia.Controls.OkCancel okCancel1;
        private LanbeLia.Controls.Common.BLabel lbGrantCode;
        private LanbeLia.Controls.Common.BTextBox tbSearchValue;
        private LanbeLia.Controls.GroupPanel groupPanel1;
        private LanbeLia.Controls.Common.BLabel bLabel1;
        private LanbeLia.Controls.Common.BLabel bLabel2;
        private LanbeLia.Controls.Common.BReadOnlyField rtSelectedValue;

        /// <summary>
        /// Read by the caller after the dialog closes; it stays null unless a selection path stored
        /// a row.
        /// </summary>
        public DataRow SelectedDataRow
        {
            get { return _SelectedDataRow; }
            set
            {
                // DataRow does not overload ==, so this is a reference comparison.
                if (_SelectedDataRow == value)
                    return;

                _SelectedDataRow = value;
            }
        }

        /// <summary>
        /// Show flag of each index column before the constructor hid it, keyed by column name
        /// without regard to case.
        /// </summary>
        private Dictionary<string, bool> dictOriginalShowState = new Dictionary<string, bool>(StringComparer.InvariantCultureIgnoreCase);
        /// <summary>
        /// Holds saved widths only for columns that had an entry in SearchResultColumnWidths, so
        /// OnClosed restores only those.
        /// </summary>
        private Dictionary<string, object> dictOriginalWidths = new Dictionary<string, object>(StringComparer.InvariantCultureIgnoreCase);
        private string originalWhereClause = string.Empty;

        #region Constructor

        public GrantLookupForm()
            : base()
        {
            InitializeComponent();

            // Design mode stops right after InitializeComponent, so the designer never reaches
            // ApplicationGlobal.
            if (ControlTools.DesignMode())
                return;

            tableViewInformation = ApplicationGlobal.TableViewInformationManager.GetTableViewInformation("GL_Grants");
            // Without table view information no grid is built and no event handlers are wired, and
            // OnClosed skips its restore step.
            if (tableViewInformation == null)
                return;

            tableViewInformation.TableInformation.ResetSortValueAfterLookup = true;
            // The last size is stored as "width,height"; for example "800,600" resizes the form to
            // 800 by 600.
            if (ApplicationGlobal.UserDatabaseSettings.SearchResultWindowLastSize.ContainsKey(tableViewInformation.TableName))
            {
                string LastSize = ApplicationGlobal.UserDatabaseSettings.SearchResultWindowLastSize[tableViewInformation.TableName].ToString();
                string[] arrayX_Y = LastSize.Split(',');
                if (arrayX_Y.Length == 2)
                {
                    int newWidth = this.Width;
                    int newHeight = this.Height;
                    int.TryParse(arrayX_Y[0], out newWidth);
                    int.TryParse(arrayX_Y[1], out newHeight);

                    this.Width = newWidth;
                    this.Height = newHeight;
                }
            }

            // Saved before being overwritten so OnClosed can restore it.
            originalWhereClause = tableViewInformation.WhereClause;

            // Initial filter keeps rows with status 0. When BGLNumber returns a restriction clause
            // X, it becomes status = 0 AND (X).
            string StatusIsActiveWhereClause = "status = 0";
            string grantSecurityWhereClause = BGLNumber.GetRestrictedGrantUserWhereClause();
            if (!string.IsNullOrEmpty(grantSecurityWhereClause))
            {
                StatusIsActiveWhereClause = StatusIsActiveWhereClause + " AND (" + grantSecurityWhereClause + ")";
            }

            tableViewInformation.WhereClause = StatusIsActiveWhereClause;

            originalShowingColumnFromTableIndex = tableViewInformation.TableInformation.ShowingColumnFromTableIndex;

            string originalSortValue = tableViewInformation.TableInformation.SortValue.ToType<string>();
            // For every index column, records its show flag and any saved width, then hides it.
            // The two lines that follow turn back on only grantCode and description.
            foreach (KeyValuePair<string, TableFieldInformation> pair in tableViewInformation.TableInformation.IndexColumns)
            {
                if (ApplicationGlobal.UserDatabaseSettings.SearchResultColumnWidths.ContainsKey(tableViewInformation.TableInformation.TableName + "$" + pair.Key))
                {
                    dictOriginalWidths[pair.Key] = ApplicationGlobal.UserDatabaseSettings.SearchResultColumnWidths[tableViewInformation.TableInformation.TableName + "$" + pair.Key];
                }

                dictOriginalShowState[pair.Key] = pair.Value.ShowField;
                pair.Value.ShowField = false;
            }

            tableViewInformation.TableInformation.IndexColumns["grantCode"].ShowField = true;
            tableViewInformation.TableInformation.IndexColumns["description"].ShowField = true;

            // Drops the saved description width so the grid does not apply it. The value was
            // already copied into dictOriginalWidths and is written back on close.
            if (ApplicationGlobal.UserDatabaseSettings.SearchResultColumnWidths.ContainsKey(tableViewInformation.TableInformation.TableName + "$description"))
                ApplicationGlobal.UserDatabaseSettings.SearchResultColumnWidths.Remove(tableViewInformation.TableInformation.TableName + "$description");

            tableViewInformation.TableInformation.ShowingColumnFromTableIndex = null;

            // Runs after the where clause and column flags are changed, so the TableView is
            // constructed with the lookup configuration.
            AddTableToPanel();
            CommitControlData += new CommitControlDataEvent(GrantLookupForm_CommitControlData);
            tbSearchValue.TextChanged += new EventHandler(tbSearchValue_TextChanged);
            okCancel1.Click += new EventHandler(okCancel1_Click);
        }


        #endregion

        #region OnLoad

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (ControlTools.DesignMode())
                return;

            // Puts the caret in the search box so typing starts filtering at once.
            tbSearchValue.Select();
            tbSearchValue.Focus();
        }

        #endregion

        #region OnClosed

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);

            if (ControlTools.DesignMode() || tableViewInformation == null)
                return;

            // Set to false rather than to a saved earlier value.
            tableViewInformation.TableInformation.ResetSortValueAfterLookup = false;

            // This key is forced to false on every close, whatever it held before.
            ApplicationGlobal.UserDatabaseSettings.HideInactiveRowsInTable[tableViewInformation.TableInformation.TableName + "_HideProjectsHidden"] = false;
            tableViewInformation.WhereClause = originalWhereClause;
            tableViewInformation.TableInformation.ShowingColumnFromTableIndex = originalShowingColumnFromTableIndex;

            // Only keys captured in the constructor are restored. A column without a saved width
            // keeps whatever width was stored while the dialog was open.
            foreach (KeyValuePair<string, TableFieldInformation> pair in tableViewInformation.TableInformation.IndexColumns)
            {
                if (dictOriginalWidths.ContainsKey(pair.Key))
                {
                    ApplicationGlobal.UserDatabaseSettings.SearchResultColumnWidths[tableViewInformation.TableInformation.TableName + "$" + pair.Key] = dictOriginalWidths[pair.Key];
                }

                if (dictOriginalShowState.ContainsKey(pair.Key))
                {
                    pair.Value.ShowField = dictOriginalShowState[pair.Key];
                }
            }
        }

        #endregion

        #region AddTableToPanel

        protected void AddTableToPanel()
        {
            // Search-results mode without blocking, marking or a progress bar. The grid does not
            // take focus after loading, so focus stays in the search box.
            TableViewInit tableViewInit = new TableViewInit();

            tableViewInit.IsSearchResults = true;
            tableViewInit.FirstDisplayedColumnName = tableViewInformation.TableInformation.SortField;
            tableViewInit.SortColumnSelectedValue = tableViewInformation.TableInformation.SortValue;
            tableViewInit.ShowProgressBarOnInitialLoad = false;
            tableViewInit.FocusTableAfterDataIsLoaded = false;
            tableViewInit.AllowBlocking = false;
            tableViewInit.AllowMarking = false;
            tableViewInit.AlwaysHideInactive = tableViewInformation.TableInformation.AlwaysHideInactive;

            tableView = new TableView(tableViewInformation, tableViewInit);

            tableView.UseLastSortIndexForLookup = true;
            tableView.AllowIndexChange = true;
            // The grid's own filtering is off because the search box drives the where clause.
            tableView.EnableTableViewFiltering(false);
            tableView.SetCellFormattingEvent(new CellFormattingEventHandler(tableViewInformation.CellFormattingEvent));
            tableView.Dock = DockStyle.Fill;

            // RecordSelected closes the dialog with the given row; SelectionChanged only refreshes
            // the "Selected Value" field.
            tableView.RecordSelected += new DataRowSelected(tableView_RecordSelected);
            tableView.SelectionChanged += new EventHandler(tableView_SelectionChanged);

            panelResults.Controls.Add(tableView);
        }

        #endregion

        #region SetSelectionAndClose

        /// <summary>
        /// Does nothing when no row is selected, so the dialog stays open.
        /// </summary>
        private void SetSelectionAndClose()
        {
            DataRow SelectedDataRow = tableView.GetSelectedDataRow();
            if (SelectedDataRow != null)
            {
                this.DialogResult = DialogResult.OK;
                this.SelectedDataRow = SelectedDataRow;
                this.Close();
            }
        }

        #endregion

        #region tableView_SelectionChanged

        private void tableView_SelectionChanged(object sender, EventArgs e)
        {
            DataRow selected = tableView.GetSelectedDataRow();

            if (selected == null)
            {
                rtSelectedValue.Text = "<No Selection>";
                return;
            }

            // DataRow name lookup falls back to a case-insensitive match, so "grantcode" finds a
            // column named grantCode.
            rtSelectedValue.Text = selected["grantcode"].ToType<string>();
        }

        #endregion

        #region tbSearchValue_TextChanged

        private void tbSearchValue_TextChanged(object sender, EventArgs e)
        {
            // The provider is used here only to delimit column names for SQL Server.
            LorreviaProvider sqlProvider = MelveTor.Data.SqlClient.LorreviaProviderFactory.GetProvider(DatabaseType.Microsoft_SQL);

            // Doubling single quotes keeps the text inside the SQL literal, so O'Brien becomes
            // O''Brien.
            string searchValue = (tbSearchValue.Text ?? string.Empty).Replace("'", "''");

            // For example, typing AB gives status = 0 AND (grantCode LIKE '%AB%' OR description LIKE '%AB%'),
            // with the column names delimited by the SQL Server provider. The clause is rebuilt
            // and the grid reloaded synchronously on every text change.
            string StatusIsActiveWhereClause = "status = 0 AND (" + sqlProvider.DelimitColumn("GL_Grants", "grantCode") + " LIKE '%" + searchValue + "%'";
            StatusIsActiveWhereClause = StatusIsActiveWhereClause + " OR " + sqlProvider.DelimitColumn("GL_Grants", "description") + " LIKE '%" + searchValue + "%')";

            // The same user restriction as in the constructor is appended, so searching never
            // widens the allowed rows.
            string grantSecurityWhereClause = BGLNumber.GetRestrictedGrantUserWhereClause();
            if (!string.IsNullOrEmpty(grantSecurityWhereClause))
            {
                StatusIsActiveWhereClause = StatusIsActiveWhereClause + " AND (" + grantSecurityWhereClause + ")";
            }

            tableView.TableViewInformation.WhereClause = StatusIsActiveWhereClause;
            // Reloads synchronously, so the grid and its TotalRecords reflect this text before the
            // handler returns.
            tableView.ReloadTableViewCachesSync();
        }

        #endregion

        #region okCancel1_Click

        /// <summary>
        /// Uses the grid's current selection; with no selection the dialog stays open.
        /// </summary>
        private void okCancel1_Click(object sender, EventArgs e)
        {
            SetSelectionAndClose();
        }

        #endregion

        #region GrantLookupForm_CommitControlData

        /// <summary>
        /// Runs when a control's value is committed. An unchanged value is ignored. Committing the
        /// search text while exactly one record matches selects that record and closes.
        /// </summary>
        void GrantLookupForm_CommitControlData(object previousValue, Control control, System.ComponentModel.CancelEventArgs e)
        {
            if (DataTools.AreEqual(ControlManager.GetValue(control), previousValue))
                return;

            if (control == tbSearchValue && tableView.TotalRecords == 1)
                SetSelectionAndClose();
        }

        #endregion

        #region tableView_RecordSelected

        protected void tableView_RecordSelected(DataRow selectedDataRow)
        {
            // DialogResult is set before Close so that ShowDialog returns OK.
            this.DialogResult = DialogResult.OK;
            if (tableView!=null && selectedDataRow != null) {
                // Renames the DataTable that owns the row, which affects every row of that table,
                // not just this one.
                selectedDataRow.Table.TableName = tableView.TableName;
            }
            this.SelectedDataRow = selectedDataRow;
            this.Close();
        }

        #endregion

        #region Dispose

        /// <summary>
        /// Disposes designer components; the TableView is disposed as a child of panelResults
        /// through base.Dispose.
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

        #region InitializeComponent

        /// <summary>
        /// Designer layout: panelResults is anchored on all sides so the grid grows with the
        /// sizable form, whose minimum size is 594 by 372.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelResults = new LanbeLia.Controls.Common.BPanel();
            this.bevelLine1 = new LanbeLia.Controls.BevelLine();
            this.okCancel1 = new LanbeLia.Controls.OkCancel();
            this.lbGrantCode = new LanbeLia.Controls.Common.BLabel();
            this.tbSearchValue = new LanbeLia.Controls.Common.BTextBox();
            this.groupPanel1 = new LanbeLia.Controls.GroupPanel();
            this.bLabel1 = new LanbeLia.Controls.Common.BLabel();
            this.bLabel2 = new LanbeLia.Controls.Common.BLabel();
            this.rtSelectedValue = new LanbeLia.Controls.Common.BReadOnlyField();
            this.groupPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelResults
            // 
            this.panelResults.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelResults.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.panelResults.Location = new System.Drawing.Point(9, 96);
            this.panelResults.Margin = new System.Windows.Forms.Padding(0);
            this.panelResults.Name = "panelResults";
            this.panelResults.Size = new System.Drawing.Size(573, 230);
            this.panelResults.TabIndex = 1;
            // 
            // bevelLine1
            // 
            this.bevelLine1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.bevelLine1.Angle = 90;
            this.bevelLine1.Location = new System.Drawing.Point(12, 329);
            this.bevelLine1.Name = "bevelLine1";
            this.bevelLine1.Size = new System.Drawing.Size(570, 2);
            this.bevelLine1.TabIndex = 7;
            this.bevelLine1.TabStop = false;
            // 
            // okCancel1
            // 
            this.okCancel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okCancel1.ButtonColor = System.Drawing.Color.WhiteSmoke;
            this.okCancel1.CancelButtonText = "&Cancel";
            this.okCancel1.CanceledEnabled = true;
            this.okCancel1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.okCancel1.HorizontalAlignment = LanbeLia.Controls.ButtonAlignment.Right;
            this.okCancel1.Location = new System.Drawing.Point(406, 337);
            this.okCancel1.MaximumSize = new System.Drawing.Size(0, 30);
            this.okCancel1.MinimumSize = new System.Drawing.Size(176, 30);
            this.okCancel1.Name = "okCancel1";
            this.okCancel1.OkButtonText = "&OK";
            this.okCancel1.OkEnabled = true;
            this.okCancel1.ShowCancel = true;
            this.okCancel1.ShowOk = true;
            this.okCancel1.Size = new System.Drawing.Size(176, 30);
            this.okCancel1.TabIndex = 2;
            // 
            // lbGrantCode
            // 
            this.lbGrantCode.AutoSize = true;
            this.lbGrantCode.BackColor = System.Drawing.Color.LightGray;
            this.lbGrantCode.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbGrantCode.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lbGrantCode.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbGrantCode.Location = new System.Drawing.Point(6, 26);
            this.lbGrantCode.Name = "lbGrantCode";
            this.lbGrantCode.Size = new System.Drawing.Size(227, 13);
            this.lbGrantCode.TabIndex = 0;
            this.lbGrantCode.Text = "Search Grant Code and Description For Value:";
            // 
            // tbSearchValue
            // 
            this.tbSearchValue.BackColor = System.Drawing.SystemColors.Window;
            this.tbSearchValue.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.tbSearchValue.ForeColor = System.Drawing.Color.Maroon;
            this.tbSearchValue.Location = new System.Drawing.Point(239, 23);
            this.tbSearchValue.Name = "tbSearchValue";
            this.tbSearchValue.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbSearchValue.Size = new System.Drawing.Size(224, 21);
            this.tbSearchValue.TabIndex = 1;
            // 
            // groupPanel1
            // 
            this.groupPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupPanel1.Controls.Add(this.lbGrantCode);
            this.groupPanel1.Controls.Add(this.tbSearchValue);
            this.groupPanel1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.groupPanel1.HeaderFont = new System.Drawing.Font("Tahoma", 8.25F);
            this.groupPanel1.HeaderText = "Search";
            this.groupPanel1.Location = new System.Drawing.Point(9, 12);
            this.groupPanel1.Name = "groupPanel1";
            this.groupPanel1.Size = new System.Drawing.Size(576, 56);
            this.groupPanel1.TabIndex = 0;
            // 
            // bLabel1
            // 
            this.bLabel1.AutoSize = true;
            this.bLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline);
            this.bLabel1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel1.Location = new System.Drawing.Point(12, 77);
            this.bLabel1.Name = "bLabel1";
            this.bLabel1.Size = new System.Drawing.Size(94, 13);
            this.bLabel1.TabIndex = 11;
            this.bLabel1.Text = "Search Results:";
            // 
            // bLabel2
            // 
            this.bLabel2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bLabel2.AutoSize = true;
            this.bLabel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline);
            this.bLabel2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel2.Location = new System.Drawing.Point(367, 77);
            this.bLabel2.Name = "bLabel2";
            this.bLabel2.Size = new System.Drawing.Size(93, 13);
            this.bLabel2.TabIndex = 12;
            this.bLabel2.Text = "Selected Value:";
            // 
            // rtSelectedValue
            // 
            this.rtSelectedValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.rtSelectedValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.rtSelectedValue.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.rtSelectedValue.ForeColor = System.Drawing.Color.Red;
            this.rtSelectedValue.Location = new System.Drawing.Point(458, 77);
            this.rtSelectedValue.Name = "rtSelectedValue";
            this.rtSelectedValue.OverrideCustomColorWithDefault = true;
            this.rtSelectedValue.Size = new System.Drawing.Size(127, 13);
            this.rtSelectedValue.TabIndex = 13;
            this.rtSelectedValue.Text = "<No Selection>";
            this.rtSelectedValue.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.rtSelectedValue.Underline = true;
            this.rtSelectedValue.UseMnemonic = false;
            // 
            // GrantLookupForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(594, 372);
            this.MinimumSize = new System.Drawing.Size(594, 372);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.Controls.Add(this.rtSelectedValue);
            this.Controls.Add(this.bLabel2);
            this.Controls.Add(this.bLabel1);
            this.Controls.Add(this.groupPanel1);
            this.Controls.Add(this.bevelLine1);
            this.Controls.Add(this.panelResults);
            this.Controls.Add(this.okCancel1);
            this.Name = "GrantLookupForm";
            this.Text = "Grant Lookup";
            this.groupPanel1.ResumeLayout(false);
            this.groupPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
