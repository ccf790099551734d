/*
 * Shows a search dialog over the "GL_Grants" table view and returns the grant row the user picks
 * in SelectedDataRow, with DialogResult set to OK. The table view information comes from the
 * application-wide manager, so the constructor records its where clause, column visibility, stored
 * column widths and showing-column handler before changing them, and OnClosed writes those back.
 * Each keystroke in the search box rebuilds a LIKE filter over grant code and description and
 * reloads the results synchronously. A row is accepted in three ways: the table view's
 * RecordSelected event, the OK click when a row is selected, or committing the search box while
 * exactly one record matches.
 */
namespace LanbeLia.Dialog.Internal.GeneralLedger {
  using System;
  
  using System.ComponentModel;
  using System.Collections.Generic;
  using System.Data;
  using System.Windows.Forms;

  using LanbeLia.Dialog.Base;
  using LanbeLia.Settings;
  using LanbeLia.UserInterface;
  using MelveTor.Data.SqlClient;
  using MelveTor.Tools;
  using LanbeLia.Controls.Common;

  using MelveTor.TableViewInformation;
  using MelveTor.Data;

  using MelveTor;

  public class GLNumberSelectionForm : BRALANORForm {
    protected TableView tableView;
    protected MelveTor.TableViewInformation.TableViewInformationBase tableViewInformation;

    private OnShowingColumnFromTableIndexHandler originalShowingColumnFromTableIndex;
    private Dictionary<string, bool> dictOriginalShowState = new Dictionary<string, bool>(StringComparer.InvariantCultureIgnoreCase);
    private Dictionary<string, object> dictOriginalWidths = new Dictionary<string, object>(StringComparer.InvariantCultureIgnoreCase);
    private string originalWhereClause = string.Empty;

    private DataRow _SelectedDataRow;
    /// <summary>
    /// The setter skips the assignment when the same reference is set again, so only a different
    /// row replaces the stored one.
    /// </summary>
    public DataRow SelectedDataRow { get { return _SelectedDataRow; } set { if (_SelectedDataRow == value) return; _SelectedDataRow = value; } }
    

    public GLNumberSelectionForm() {
      InitializeComponent();

      if (ControlTools.DesignMode())
        return;

      // Show table search results, but have them re-sort when closed.
      // We set flags that tell the table view how to behave, and then we listen
      // to the selection event, which we'll get only if they select one row.
      tableViewInformation = ApplicationGlobal.TableViewInformationManager.GetTableViewInformation("GL_Grants");

      // When the view is not found, the constructor returns here. No results table is built and
      // the search and OK handlers are never attached, so OnClosed also checks for null.
      if (tableViewInformation == null)
        return;

      tableViewInformation.TableInformation.ResetSortValueAfterLookup = true;

      if (ApplicationGlobal.UserDatabaseSettings.SearchResultWindowLastSize.ContainsKey(tableViewInformation.TableName)) {
        // The saved size is stored as "width,height", for example "640,480", which gives Width 640
        // and Height 480. Any other number of comma-separated parts leaves the designer size
        // unchanged.
        string[] dims = ApplicationGlobal.UserDatabaseSettings.SearchResultWindowLastSize[tableViewInformation.TableName].ToString().Split(new char[] { ',' });
        if (dims.Length == 2) {
          int w = this.Width;
          int h = this.Height;
          int.TryParse(dims[0], out w);
          int.TryParse(dims[1], out h);
          this.Width = w;
          this.Height = h;
        }
      }

      originalWhereClause = tableViewInformation.WhereClause;
      originalShowingColumnFromTableIndex = tableViewInformation.TableInformation.ShowingColumnFromTableIndex;
      foreach (var kvp in tableViewInformation.TableInformation.IndexColumns) {
        // Stored widths are keyed by table name, a "$" and the column key, for example
        // "T$grantCode". They are captured before the description width is removed below, so
        // OnClosed can put that width back.
        if (ApplicationGlobal.UserDatabaseSettings.SearchResultColumnWidths.ContainsKey(tableViewInformation.TableInformation.TableName + "$" + kvp.Key)) {
          this.dictOriginalWidths[kvp.Key] = ApplicationGlobal.UserDatabaseSettings.SearchResultColumnWidths[tableViewInformation.TableInformation.TableName + "$" + kvp.Key];
        }
        this.dictOriginalShowState[kvp.Key] = kvp.Value.ShowField;
        // Every column's visibility is saved and then hidden, so the two lines below leave exactly
        // grant code and description visible.
        kvp.Value.ShowField = false;
      }

      // Show grant code and description for users to select
      tableViewInformation.TableInformation.IndexColumns["grantCode"].ShowField = true;
      tableViewInformation.TableInformation.IndexColumns["description"].ShowField = true;

      // drop any stored width of the description column for this view
      if (ApplicationGlobal.UserDatabaseSettings.SearchResultColumnWidths.ContainsKey(tableViewInformation.TableInformation.TableName + "$" + "description")) {
        ApplicationGlobal.UserDatabaseSettings.SearchResultColumnWidths.Remove(tableViewInformation.TableInformation.TableName + "$" + "description");
      }

      // ensure our columns display rather than the table's default
      tableViewInformation.TableInformation.ShowingColumnFromTableIndex = null;

      // add search ui and results table
      AddTableToPanel();


      // tbValue becomes useful "where clause" generator
      CommitControlData += new CommitControlDataEvent(GLNumberSelectionForm_CommitControlData);
      this.tbSearchValue.TextChanged += new EventHandler(tbSearchValue_TextChanged);
      this.okCancel1.Click += new EventHandler(okCancel1_Click);

    }



    protected override void OnLoad(EventArgs e) {
      base.OnLoad(e);

      if (ControlTools.DesignMode())
        return;

      tbSearchValue.Select();
      tbSearchValue.Focus();
    }

    // flush context info 
    protected override void OnClosed(EventArgs e) {
      base.OnClosed(e);

      if (ControlTools.DesignMode() || this.tableViewInformation == null)
        return;

      // Turns off the re-sort flag that the constructor set. The "_HideProjectsHidden" setting is
      // forced to false rather than restored from a saved value.
      this.tableViewInformation.TableInformation.ResetSortValueAfterLookup = false;
      ApplicationGlobal.UserDatabaseSettings.HideInactiveRowsInTable[this.tableViewInformation.TableInformation.TableName + "_HideProjectsHidden"] = false;
      this.tableViewInformation.WhereClause = originalWhereClause;
      this.tableViewInformation.TableInformation.ShowingColumnFromTableIndex = this.originalShowingColumnFromTableIndex;
      // Only columns captured in the constructor are restored. A column without a saved width or
      // show state keeps whatever it has now.
      foreach (var kvp in this.tableViewInformation.TableInformation.IndexColumns) {
        // the kvp keys are the same as the TableFieldInformation names

        if (this.dictOriginalWidths.ContainsKey(kvp.Key)) {
          ApplicationGlobal.UserDatabaseSettings.SearchResultColumnWidths[tableViewInformation.TableInformation.TableName + "$" + kvp.Key]
            = this.dictOriginalWidths[kvp.Key];
        }
        // restore the original show state of each column
        if (this.dictOriginalShowState.ContainsKey(kvp.Key)) {
          kvp.Value.ShowField = this.dictOriginalShowState[kvp.Key];
        }

      }
    
    }

    protected void AddTableToPanel() {
      TableViewInit tableViewInit = new TableViewInit();
      tableViewInit.IsSearchResults = true;

      // The grid opens scrolled to the current sort field, with the current sort value
      // preselected.
      tableViewInit.FirstDisplayedColumnName = tableViewInformation.TableInformation.SortField;
      tableViewInit.SortColumnSelectedValue = tableViewInformation.TableInformation.SortValue;

      tableViewInit.ShowProgressBarOnInitialLoad = false;

      tableViewInit.FocusTableAfterDataIsLoaded = false;
      tableViewInit.AllowBlocking = false;
      tableViewInit.AllowMarking = false;
      tableViewInit.AlwaysHideInactive = tableViewInformation.TableInformation.AlwaysHideInactive;

      this.tableView = new TableView(tableViewInformation, tableViewInit);
      // Lookups reuse the last sort index, and users may change the index column.
      this.tableView.UseLastSortIndexForLookup = true;
      this.tableView.AllowIndexChange = true;
      this.tableView.EnableTableViewFiltering(false);

      // The cell formatting is delegated to the table view information, so rows render as they do
      // in its normal view.
      this.tableView.SetCellFormattingEvent(new CellFormattingEventHandler(this.tableViewInformation.CellFormattingEvent));

      this.tableView.Dock = DockStyle.Fill;
      tableView.RecordSelected += new DataRowSelected(this.tableView_RecordSelected);
      tableView.SelectionChanged += new EventHandler(tableView_SelectionChanged);
      this.panelResults.Controls.Add(tableView);
    }


    /// <summary>
    /// When nothing is selected, the dialog stays open and DialogResult is left unchanged, so
    /// pressing OK with an empty selection does nothing.
    /// </summary>
    private void SetSelectionAndClose() {
      DataRow selected = tableView.GetSelectedDataRow();

      if (selected != null) {
        this.DialogResult = DialogResult.OK;
        this.SelectedDataRow = selected;
        this.Close();
      }
    }




    void tableView_SelectionChanged(object sender, EventArgs e) {
      System.Data.DataRow selRow = this.tableView.GetSelectedDataRow();
      if (selRow == null) {
        this.rtSelectedValue.Text = "<No Selection>";
      } else {
        // DataTable column lookup ignores case when the name is unambiguous, so "grantcode"
        // resolves to the grantCode column.
        this.rtSelectedValue.Text = selRow["grantcode"].ToType<string>();
      }
    }


    private void tbSearchValue_TextChanged(object sender, EventArgs e) {
      LorreviaProvider provider = LorreviaProviderFactory.GetProvider(DatabaseType.Microsoft_SQL);

      // Doubling single quotes keeps the text inside the SQL literal, so O'Neil becomes O''Neil.
      // Empty text gives LIKE '%%', which matches every non-null value.
      string searchValue = (this.tbSearchValue.Text ?? string.Empty).Replace("'", "''");
      // For the input "ab", the result is "<grantCode> LIKE '%ab%' OR <description> LIKE '%ab%'",
      // with each column name delimited by the provider.
      string where = provider.DelimitColumn("GL_Grants", "grantCode") + " LIKE '%" + searchValue + "%'";
      where += " OR " + provider.DelimitColumn("GL_Grants", "description") + " LIKE '%" + searchValue + "%'";
      tableView.TableViewInformation.WhereClause = where;
      // The reload runs synchronously, so the results and TotalRecords already reflect the new
      // filter when the commit handler reads them.
      tableView.ReloadTableViewCachesSync();
    }

    private void okCancel1_Click(object sender, EventArgs e) {
      SetSelectionAndClose();
    }






    private void GLNumberSelectionForm_CommitControlData(object previousValue, Control control, System.ComponentModel.CancelEventArgs e) {
      // A commit that did not change the control's value does nothing.
      if (ControlManager.GetValue(control).AreEqual(previousValue))
        return;

      // Committing the search text while exactly one record matches accepts that record without a
      // click.
      if ((control == this.tbSearchValue) && (tableView.TotalRecords == 1)) {
        SetSelectionAndClose();
      }
    }

    protected void tableView_RecordSelected(DataRow selectedDataRow) {
      this.DialogResult = DialogResult.OK;
      if (tableView != null && selectedDataRow != null) {
        // The row's DataTable is renamed to the view's table name before the row is handed to the
        // caller.
        selectedDataRow.Table.TableName = tableView.TableName;
      }
      this.SelectedDataRow = selectedDataRow;
      this.Close();
    }

    /// <summary>
    /// Only the designer's component container is disposed here. The table view is a child of
    /// panelResults, so the base form disposes it along with its controls.
    /// </summary>
    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region UI Designer Code

    private System.ComponentModel.IContainer components;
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
    /// The designer lays out the search group, the results panel where AddTableToPanel docks the
    /// grid, the selected-value label and the OK/Cancel buttons. The form's minimum size matches
    /// its initial client size.
    /// </summary>
    private void InitializeComponent() {
      panelResults = new LanbeLia.Controls.Common.BPanel();
      bevelLine1 = new LanbeLia.Controls.BevelLine();
      okCancel1 = new LanbeLia.Controls.OkCancel();
      lbGrantCode = new LanbeLia.Controls.Common.BLabel();
      tbSearchValue = new LanbeLia.Controls.Common.BTextBox();
      groupPanel1 = new LanbeLia.Controls.GroupPanel();
      bLabel1 = new LanbeLia.Controls.Common.BLabel();
      bLabel2 = new LanbeLia.Controls.Common.BLabel();
      rtSelectedValue = new LanbeLia.Controls.Common.BReadOnlyField();
      groupPanel1.SuspendLayout();
      SuspendLayout();
      // 
      // panelResults
      // 
      panelResults.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
      panelResults.BackColor = System.Drawing.Color.FromArgb(232, 232, 232);
      panelResults.Location = new System.Drawing.Point(9, 96);
      panelResults.Margin = new Padding(0);
      panelResults.Name = "panelResults";
      panelResults.Size = new System.Drawing.Size(573, 230);
      panelResults.TabIndex = 1;
      // 
      // bevelLine1
      // 
      bevelLine1.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) 
            | AnchorStyles.Right)));
      bevelLine1.Angle = 90;
      bevelLine1.Location = new System.Drawing.Point(12, 329);
      bevelLine1.Name = "bevelLine1";
      bevelLine1.Size = new System.Drawing.Size(570, 2);
      bevelLine1.TabIndex = 7;
      bevelLine1.TabStop = false;
      // 
      // okCancel1
      // 
      okCancel1.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
      okCancel1.ButtonColor = System.Drawing.Color.WhiteSmoke;
      okCancel1.CancelButtonText = "&Cancel";
      okCancel1.CanceledEnabled = true;
      okCancel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      okCancel1.HorizontalAlignment = LanbeLia.Controls.ButtonAlignment.Right;
      okCancel1.Location = new System.Drawing.Point(406, 337);
      okCancel1.MaximumSize = new System.Drawing.Size(0, 30);
      okCancel1.MinimumSize = new System.Drawing.Size(176, 30);
      okCancel1.Name = "okCancel1";
      okCancel1.OkButtonText = "&OK";
      okCancel1.OkEnabled = true;
      okCancel1.ShowCancel = true;
      okCancel1.ShowOk = true;
      okCancel1.Size = new System.Drawing.Size(176, 30);
      okCancel1.TabIndex = 2;
      // 
      // lbGrantCode
      // 
      lbGrantCode.AutoSize = true;
      lbGrantCode.BackColor = System.Drawing.Color.LightGray;
      lbGrantCode.FlatStyle = FlatStyle.System;
      lbGrantCode.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      lbGrantCode.ForeColor = System.Drawing.SystemColors.ControlText;
      lbGrantCode.Location = new System.Drawing.Point(6, 26);
      lbGrantCode.Name = "lbGrantCode";
      lbGrantCode.Size = new System.Drawing.Size(227, 13);
      lbGrantCode.TabIndex = 0;
      lbGrantCode.Text = "Search Grant Code and Description For Value:";
      // 
      // tbSearchValue
      // 
      tbSearchValue.BackColor = System.Drawing.SystemColors.Window;
      tbSearchValue.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      tbSearchValue.ForeColor = System.Drawing.Color.Maroon;
      tbSearchValue.Location = new System.Drawing.Point(239, 23);
      tbSearchValue.Name = "tbSearchValue";
      tbSearchValue.ScrollBars = ScrollBars.Vertical;
      tbSearchValue.Size = new System.Drawing.Size(224, 21);
      tbSearchValue.TabIndex = 1;
      // 
      // groupPanel1
      // 
      groupPanel1.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
      groupPanel1.Controls.Add(lbGrantCode);
      groupPanel1.Controls.Add(tbSearchValue);
      groupPanel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      groupPanel1.HeaderFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      groupPanel1.HeaderText = "Search";
      groupPanel1.Location = new System.Drawing.Point(9, 12);
      groupPanel1.Name = "groupPanel1";
      groupPanel1.Size = new System.Drawing.Size(576, 56);
      groupPanel1.TabIndex = 0;
      // 
      // bLabel1
      // 
      bLabel1.AutoSize = true;
      bLabel1.BackColor = System.Drawing.Color.FromArgb(232, 232, 232);
      bLabel1.FlatStyle = FlatStyle.System;
      bLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline)), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      bLabel1.ForeColor = System.Drawing.SystemColors.ControlText;
      bLabel1.Location = new System.Drawing.Point(12, 77);
      bLabel1.Name = "bLabel1";
      bLabel1.Size = new System.Drawing.Size(94, 13);
      bLabel1.TabIndex = 11;
      bLabel1.Text = "Search Results:";
      // 
      // bLabel2
      // 
      bLabel2.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
      bLabel2.AutoSize = true;
      bLabel2.BackColor = System.Drawing.Color.FromArgb(232, 232, 232);
      bLabel2.FlatStyle = FlatStyle.System;
      bLabel2.Font = new System.Drawing.Font("Tahoma", 8.25F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline)), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      bLabel2.ForeColor = System.Drawing.SystemColors.ControlText;
      bLabel2.Location = new System.Drawing.Point(367, 77);
      bLabel2.Name = "bLabel2";
      bLabel2.Size = new System.Drawing.Size(93, 13);
      bLabel2.TabIndex = 12;
      bLabel2.Text = "Selected Value:";
      // 
      // rtSelectedValue
      // 
      rtSelectedValue.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
      rtSelectedValue.BackColor = System.Drawing.Color.FromArgb(232, 232, 232);
      rtSelectedValue.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      rtSelectedValue.ForeColor = System.Drawing.Color.Red;
      rtSelectedValue.Location = new System.Drawing.Point(458, 77);
      rtSelectedValue.Name = "rtSelectedValue";
      rtSelectedValue.OverrideCustomColorWithDefault = true;
      rtSelectedValue.Size = new System.Drawing.Size(127, 13);
      rtSelectedValue.TabIndex = 13;
      rtSelectedValue.Text = "<No Selection>";
      rtSelectedValue.TextAlign = System.Drawing.ContentAlignment.TopRight;
      rtSelectedValue.Underline = true;
      rtSelectedValue.UseMnemonic = false;
      // 
      // GLNumberSelectionForm
      // 
      AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      AutoScaleMode = AutoScaleMode.Font;
      ClientSize = new System.Drawing.Size(594, 372);
      MinimumSize = new System.Drawing.Size(594, 372);
      FormBorderStyle = FormBorderStyle.Sizable;
      Controls.Add(rtSelectedValue);
      Controls.Add(bLabel2);
      Controls.Add(bLabel1);
      Controls.Add(groupPanel1);
      Controls.Add(bevelLine1);
      Controls.Add(panelResults);
      Controls.Add(okCancel1);
      Name = "GLNumberSelectionForm";
      Text = "Select General Ledger Number";
      groupPanel1.ResumeLayout(false);
      groupPanel1.PerformLayout();
      ResumeLayout(false);
      PerformLayout();


    }

    #endregion

  }

}
