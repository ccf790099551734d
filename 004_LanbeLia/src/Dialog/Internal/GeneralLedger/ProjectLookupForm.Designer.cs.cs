/*
 * A project lookup dialog that borrows the global table view information for GL_Projects, changes
 * it for lookup use while open, and reverts it when closed. The constructor records the original
 * where clause, column-from-index handler, column show states and saved column widths, then hides
 * every column but project and description. It restores the last window size and builds the grid
 * through AddTableToPanel. Typing in the search box replaces the where clause with a LIKE filter
 * and reloads, and selection changes update the selected-value label. OK, a double-click, or
 * committing the search box with exactly one match sets DialogResult to OK and closes, and
 * OnClosed puts the saved settings back.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LanbeLia.Settings;
using LanbeLia.Controls.Common;
using LanbeLia.UserInterface;
using LanbeLia.Security;
using MelveTor.Data;
using System.Drawing;
using LanbeLia.Dialog.Base;
using MelveTor.Data.SqlClient;
using MelveTor.Tools;
using System.Data;

using LanbeLia.Controls;


namespace LanbeLia.Dialog.Internal.GeneralLedger
{
    /// <summary>
    /// Provides a Project lookup that supports entering partial values for finding a result e.g. "Penn" will match "Pennsylvania" entered by the user and return the single record matched to use it if the user presses OK result; if more than one record is matched; these will be displayed in a scrollable grid
    /// </summary>
    public class ProjectLookupForm : BRALANORForm 
    {
      // A BRALANOR Table View Component
      protected  TableView tableView;

      /// <summary>
      /// Changed by the constructor and reverted in OnClosed; when it is null the constructor stops
      /// early and no grid or event handlers are set up.
      /// </summary>
      protected MelveTor.TableViewInformation.TableViewInformationBase tableViewInformation;
      /// <summary>
      /// Kept so OnClosed can restore the handler the constructor clears to null.
      /// </summary>
      private MelveTor.Data.OnShowingColumnFromTableIndexHandler originalShowingColumnFromTableIndex;
      private DataRow _SelectedDataRow;
      /// <summary>
      /// Callers read this after DialogResult is OK; selection changes also set it, so it can hold
      /// a row when the dialog ends another way.
      /// </summary>
      public DataRow SelectedDataRow
      {
          get { return _SelectedDataRow; }
          set
          {
              if (_SelectedDataRow == value)
                  return;
              _SelectedDataRow = value;
          }
      }

        /// <summary>
        /// Required designer variable.
        /// </summary>
      private System.ComponentModel.IContainer components;
      /// <summary>
      /// Holds the original value of columns from the table view, to be reset when disposed/closed
      /// </summary>
      private Dictionary<string, bool> dictOriginalShowState = new Dictionary<string, bool>(StringComparer.InvariantCultureIgnoreCase);
      /// <summary>
      /// Holds the saved widths only for columns that had one at open time, so OnClosed writes back
      /// only those entries.
      /// </summary>
      private Dictionary<string, object> dictOriginalWidths = new Dictionary<string, object>(StringComparer.InvariantCultureIgnoreCase);
      /// <summary>
      /// Captured at open time; AddTableToPanel reapplies it and OnClosed restores it after the
      /// search box has overwritten it.
      /// </summary>
      private string originalWhereClause = string.Empty;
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
      /// Constructor of Search Result Form
      /// </summary>
      public ProjectLookupForm() 
      {
          // Controls must exist before the data setup below attaches events to them.
          InitializeComponent();

          // In the designer, skip all data setup and keep the plain layout.
          if(ControlTools.DesignMode())
              return;

          tableViewInformation = LanbeLia.Settings.ApplicationGlobal.TableViewInformationManager.GetTableViewInformation("GL_Projects");
          if (tableViewInformation == null)
              return;
          
          // turn Sort value reset on while the lookup is in use
          tableViewInformation.TableInformation.ResetSortValueAfterLookup = true;

          // get the last known size of search result window
          if (ApplicationGlobal.UserDatabaseSettings.SearchResultWindowLastSize.ContainsKey(tableViewInformation.TableName)) 
          {
              // The stored value is expected as "width,height", for example "640,400".
              string size = ApplicationGlobal.UserDatabaseSettings.SearchResultWindowLastSize[tableViewInformation.TableName].ToString();

              // we have the search result window last size, apply to the window
              string[] vals = size.Split(',');
              // Any other number of parts leaves the designer size unchanged.
              if (vals.Length == 2) 
              {
                  int newWidth = this.Width;
                  int newHeight = this.Height;

                  // A failed TryParse sets its output to 0, so "abc,400" gives width 0, which the
                  // form's MinimumSize of 594 by 372 raises back to 594.
                  int.TryParse(vals[0], out newWidth);
                  int.TryParse(vals[1], out newHeight);

                  this.Width = newWidth;
                  this.Height = newHeight;
              }
          }

          // Modify table view for lookup duties
          // 1) Update column view 
          originalWhereClause = tableViewInformation.WhereClause;
          // Saved before it is cleared further down, so it can be restored on close.
          originalShowingColumnFromTableIndex = tableViewInformation.TableInformation.ShowingColumnFromTableIndex;




          var sortValue = tableViewInformation.TableInformation.SortValue.ToType<string>();
          // For each index column, remember its saved width (key "TableName$column") and its show
          // state, then hide it; only project and description are shown again below.
          foreach (var idxCol in tableViewInformation.TableInformation.IndexColumns)
          {
              if (ApplicationGlobal.UserDatabaseSettings.SearchResultColumnWidths.ContainsKey(tableViewInformation.TableInformation.TableName + "$" + idxCol.Key))
                  dictOriginalWidths[idxCol.Key] = ApplicationGlobal.UserDatabaseSettings.SearchResultColumnWidths[tableViewInformation.TableInformation.TableName + "$" + idxCol.Key];
              dictOriginalShowState[idxCol.Key] = idxCol.Value.ShowField;
              idxCol.Value.ShowField = false;
          }

          // only show project and description columns, reset description width

          tableViewInformation.TableInformation.IndexColumns["project"].ShowField = true;  
          // These two stay visible during the lookup; every other column remains hidden until
          // OnClosed.
          tableViewInformation.TableInformation.IndexColumns["description"].ShowField = true;

          // Dropping the saved description width makes the grid use its default width; the old
          // value was captured in the loop above and is written back on close.
          if (ApplicationGlobal.UserDatabaseSettings.SearchResultColumnWidths.ContainsKey(tableViewInformation.TableInformation.TableName + "$" + "description"))
              ApplicationGlobal.UserDatabaseSettings.SearchResultColumnWidths.Remove(tableViewInformation.TableInformation.TableName + "$" + "description");
          // Cleared for the lookup; the saved handler is put back in OnClosed.
          tableViewInformation.TableInformation.ShowingColumnFromTableIndex = null;
          


          // add the table view...
          AddTableToPanel();

          // add table commit data event
          CommitControlData += new CommitControlDataEvent(ProjectLookupForm_CommitControlData);

          // Every keystroke refilters the grid.
          tbSearchValue.TextChanged += new EventHandler(tbSearchValue_TextChanged);
                          
          // The OK click selects the current row; with no row selected the form stays open.
          okCancel1.Click += new EventHandler(okCancel1_Click);
      }

      protected override void OnLoad(EventArgs e)
      {
          base.OnLoad(e);

          if(ControlTools.DesignMode())
              return;

          // Puts the cursor in the search box so the user can type straight away.
          tbSearchValue.Select();
          tbSearchValue.Focus();
      }

      protected override void OnClosed(EventArgs e)
      {
          base.OnClosed(e);

          // Nothing was changed if the constructor returned early, so there is nothing to revert.
          if(ControlTools.DesignMode() || tableViewInformation == null)
              return;

          // turn Sort value reset off again
          tableViewInformation.TableInformation.ResetSortValueAfterLookup = false;
           
          // reset to default
          ApplicationGlobal.UserDatabaseSettings.HideInactiveRowsInTable[tableViewInformation.TableInformation.TableName + "_HideProjectsHidden"] = false;

          // revert table changes...
          tableViewInformation.WhereClause = originalWhereClause;
          // Must match the order of the constructor changes: the where clause and handler first,
          // then the per-column values.
          tableViewInformation.TableInformation.ShowingColumnFromTableIndex = originalShowingColumnFromTableIndex;

          // Show states come back for every captured column; widths come back only for columns
          // that had one, so a description width that did not exist at open time stays removed.
          foreach (var idxCol in tableViewInformation.TableInformation.IndexColumns)
          {
              if (dictOriginalWidths.ContainsKey(idxCol.Key))
                  ApplicationGlobal.UserDatabaseSettings.SearchResultColumnWidths[tableViewInformation.TableInformation.TableName + "$" + idxCol.Key] = dictOriginalWidths[idxCol.Key];

              if (dictOriginalShowState.ContainsKey(idxCol.Key))
                  idxCol.Value.ShowField = dictOriginalShowState[idxCol.Key];
          }
      }

      /// <summary>
      /// Setup the table view object and add to our result panel
      /// </summary>
      protected void AddTableToPanel()
      {
          // The cursor is assigned and then disposed when the using block ends.
          using (ICursor cur = tableViewInformation.GetCommittedDataCursor())
          {
              tableViewInformation.DataListCursor = cur;
          }

          tableViewInformation.WhereClause = originalWhereClause;


          TableViewInit tvInit = new TableViewInit();
          tvInit.IsSearchResults = true;
          // The grid opens scrolled to the sort field, with the stored sort value preselected.
          tvInit.FirstDisplayedColumnName = tableViewInformation.TableInformation.SortField;
          tvInit.SortColumnSelectedValue = tableViewInformation.TableInformation.SortValue;
          tvInit.ShowProgressBarOnInitialLoad = false;
          tvInit.FocusTableAfterDataIsLoaded = false;
          tvInit.AllowBlocking = false;
          tvInit.AllowMarking = false;
          tvInit.AlwaysHideInactive = tableViewInformation.TableInformation.AlwaysHideInactive;

          // Built from the already modified information, so only the project and description
          // columns appear.
          tableView = new TableView(this.tableViewInformation, tvInit);
          tableView.UseLastSortIndexForLookup = true;
          tableView.AllowIndexChange = true;
          // Grid filtering is off; the search box filter is the only one used.
          tableView.EnableTableViewFiltering(false);

          // add the event to put our table view into the formatting method
          tableView.SetCellFormattingEvent(new MelveTor.TableViewInformation.CellFormattingEventHandler(tableViewInformation.CellFormattingEvent));

          tableView.Dock = DockStyle.Fill;
          // A double-click closes the dialog with that row.
          tableView.RecordSelected += new DataRowSelected(tableView_RecordSelected);
          tableView.SelectionChanged += new EventHandler(tableView_SelectionChanged);

          // Dock Fill makes the grid follow the anchored results panel when the form is resized.
          panelResults.Controls.Add(tableView);
      }

      /// <summary>
      /// Allows to change the Selected Project and Close the Search Result Form
      /// </summary>
      private void SetSelectionAndClose()
      {
          // With no selected row, nothing happens and the form stays open.
          DataRow selectedRow = tableView.GetSelectedDataRow();
          if (selectedRow != null)
          {
              // Set before Close so the caller of ShowDialog receives OK.
              this.DialogResult = DialogResult.OK;
              this.SelectedDataRow = selectedRow;
              this.Close();
          }
      }

      private void tableView_SelectionChanged(object sender, EventArgs e)
      {
          DataRow selectedRow = tableView.GetSelectedDataRow();
          if (selectedRow == null)
          {
              // Shown when the grid has no current row; SelectedDataRow keeps its last value.
              rtSelectedValue.Text = "<No Selection>";
              return;
          }

          // Selection changed, remember the row
          SelectedDataRow = selectedRow;

          // Shows the project code of the current row in the read-only field.
          rtSelectedValue.Text = selectedRow["project"].ToType<string>();
      }

      /// <summary>
      /// Real-time searching while typing in Search box
      /// </summary>
      private void tbSearchValue_TextChanged(object sender, EventArgs e)
      {
          // The provider is used only to delimit the column names for Microsoft SQL.
          LorreviaProvider provider = LorreviaProviderFactory.GetProvider(DatabaseType.Microsoft_SQL);

          // Doubles single quotes so the text stays inside the SQL literal, for example it's
          // becomes it''s.
          string searchValue = (tbSearchValue.Text ?? string.Empty).Replace("'", "''");
          // For "Penn" this yields: project LIKE '%Penn%' OR description LIKE '%Penn%'; empty text
          // gives '%%'.
          string whereClause = provider.DelimitColumn("GL_Projects", "project") + " LIKE '%" + searchValue + "%'";
          whereClause += " OR " + provider.DelimitColumn("GL_Projects", "description") + " LIKE '%" + searchValue + "%'";
          // Replaces the whole where clause; the original clause is not combined with the filter.
          tableView.TableViewInformation.WhereClause = whereClause;

          // A synchronous reload means TotalRecords matches the new filter when the commit handler
          // checks it.
          tableView.ReloadTableViewCachesSync();
      }

      private void okCancel1_Click(object sender, EventArgs e)
      {
          SetSelectionAndClose();
      }

      /// <summary>
      /// Captures when a user has inputed search value to find the project
      /// </summary>
      private void ProjectLookupForm_CommitControlData(object previousValue, Control control, System.ComponentModel.CancelEventArgs e)
      {
          // Only care if the value passed actually changed
          if (DataTools.AreEqual(ControlManager.GetValue(control), previousValue))
              return;

          // Check if control is the search input and we have exactly 1 match, if so, then set just return this value to caller
          if (control == tbSearchValue && tableView.TotalRecords == 1)
          {
              // Exactly one match: select it and close. With zero or several matches the form
              // stays open for the user to choose.
              SetSelectionAndClose();
              return;
          }
      }

      // double-clicking row will allow you to select a row as well
      protected void tableView_RecordSelected(DataRow selectedDataRow)
      {
          // DialogResult is set to OK before the null check, so a null row still closes the dialog
          // with OK.
          this.DialogResult = DialogResult.OK;

          // Sets the row's DataTable name to the grid's table name before handing the row to the
          // caller.
          if (tableView != null && selectedDataRow != null)
              selectedDataRow.Table.TableName = this.tableView.TableName;

          this.SelectedDataRow = selectedDataRow;
          this.Close();
      }


      #region Windows Form Designer generated code

      /// <summary>
      /// Releases the designer container when it exists, then the base form's resources.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
          if (disposing && components != null) 
          {
              components.Dispose();
          }
          base.Dispose(disposing);
      }

      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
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
          this.okCancel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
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
          this.lbGrantCode.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.lbGrantCode.ForeColor = System.Drawing.SystemColors.ControlText;
          this.lbGrantCode.Location = new System.Drawing.Point(6, 26);
          this.lbGrantCode.Name = "lbGrantCode";
          this.lbGrantCode.Size = new System.Drawing.Size(234, 13);
          this.lbGrantCode.TabIndex = 0;
          this.lbGrantCode.Text = "Search Project Code and Description For Value:";
          // 
          // tbSearchValue
          // 
          this.tbSearchValue.BackColor = System.Drawing.SystemColors.Window;
          this.tbSearchValue.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.tbSearchValue.ForeColor = System.Drawing.Color.Maroon;
          this.tbSearchValue.Location = new System.Drawing.Point(246, 23);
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
          this.groupPanel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.groupPanel1.HeaderFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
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
          this.bLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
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
          this.bLabel2.Font = new System.Drawing.Font("Tahoma", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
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
          this.rtSelectedValue.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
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
          // ProjectLookupForm
          // 
          this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
          this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
          this.ClientSize = new System.Drawing.Size(594, 372);
          this.Controls.Add(this.rtSelectedValue);
          this.Controls.Add(this.bLabel2);
          this.Controls.Add(this.bLabel1);
          this.Controls.Add(this.groupPanel1);
          this.Controls.Add(this.bevelLine1);
          this.Controls.Add(this.panelResults);
          this.Controls.Add(this.okCancel1);
          this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
          this.MinimumSize = new System.Drawing.Size(594, 372);
          this.Name = "ProjectLookupForm";
          this.Text = "Project Lookup";
          this.groupPanel1.ResumeLayout(false);
          this.groupPanel1.PerformLayout();
          this.ResumeLayout(false);
          this.PerformLayout();

      }
      #endregion

    }
}
