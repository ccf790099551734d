using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using LanbeLia.Dialog.Base;
using LanbeLia.Controls;
using LanbeLia.Controls.Common;
using LanbeLia.Settings;
using LanbeLia.UserInterface;

using MelveTor;
using MelveTor.Reporting;
using MelveTor.Tools;

namespace LanbeLia.Reporting.Forms
{
  /// <summary>
  /// Class provides a shell to present UI for adding a new report to report manager.
  /// </summary>
  public partial class ReportManagerAddReportForm : BRALANORForm
  {
    #region Members
    /// <summary>
    /// True only after OK is accepted with the template option; stays false if the dialog is
    /// cancelled or the blank option is used.
    /// </summary>
    private bool _AddBasedOnTemplateReport = false;
    private string _ReportNameToUseAsTemplate = string.Empty;
    private string _BlankReportMasterTableName = string.Empty;
    /// <summary>
    /// Replaced with a new list on every OK click in blank mode, so a caller holding the old list
    /// does not see later picks.
    /// </summary>
    private List<string> _ChildTablesForBlankReport = new List<string>();
    private bool _IncludePageHeader = false;
    private bool _IncludeReportFooter = false;
    /// <summary>
    /// Holds a copy of the category report's data set, taken before the type check on the report is
    /// used further.
    /// </summary>
    private System.Data.DataSet dataSetForBlankReport = null;
    private System.Data.DataTable tableNamesDataTable = null;
    /// <summary>
    /// The only source of master and child table names; when null the dialog shows no tables and
    /// the blank option cannot offer a master table.
    /// </summary>
    private MelveTor.Reporting.IBlankReportTemplate blankReportForCategory = null;
    #endregion

    #region Properties
    public bool AddBasedOnTemplateReport
    {
      get { return _AddBasedOnTemplateReport; }
    }

    public string ReportNameToUseAsTemplate
    {
      get { return _ReportNameToUseAsTemplate; }
    }

    public string BlankReportMasterTableName
    {
      get { return _BlankReportMasterTableName; }
    }

    public List<string> ChildTablesForBlankReport
    {
      get { return _ChildTablesForBlankReport; }
    }

    public bool IncludePageHeader
    {
      get { return _IncludePageHeader; }
    }

    public bool IncludeReportFooter
    {
      get { return _IncludeReportFooter; }
    }
    #endregion

    /// <summary>
    /// Layout must be in Portrait mode with optional Header and Footer. Header is optional to allow
    /// adding additional detail sections. The First detail section is effected by the MasterDataTable,
    /// and the second detail section is the ChildDataTables so you cannot have more than one MasterDataTable
    /// for a blank report. Detail Sections with ChildDataTables can be added so you have a grand-child hierarchy.
    /// </summary>
    public ReportManagerAddReportForm(string newReportCategory, string blankReportNameForCategory, 
      string[] userReports)
    {
      InitializeComponent();

      List<string> tableNames = null;

      IReportView reportInstance = ApplicationGlobal.ReportManager.GetReportInstance(
       newReportCategory, blankReportNameForCategory);

      // An unknown or non-template report leaves the combo, list and picker empty and skips wiring
      // the OK handler, so the dialog cannot return OK.
      if (reportInstance == null || !(reportInstance is IBlankReportTemplate))
      {
        // We cannot continue even though it is an error
        return;
      }

      // Create one report for constructing blank reports
      dataSetForBlankReport = reportInstance.ReportDataSet.Copy();
      blankReportForCategory = reportInstance as IBlankReportTemplate;

      tableNames = blankReportForCategory.GetMasterTableNames();

      // With no master tables the same early return applies, so template reports and OK handling
      // are also left unset.
      if ((tableNames == null) || (tableNames.Count == 0))
      {
        // We cannot continue even though it is an error
        return;
      }

      comboMasterReportTable.Items.Clear();
      comboMasterReportTable.Items.AddRange(tableNames.ToArray());
      if (comboMasterReportTable.Items.Count > 0)
      {
        // Selecting the first table here lets UpdateChildTables fill the picker below without
        // waiting for user input.
        comboMasterReportTable.SelectedIndex = 0;
      }

      lvSelectionItems.Items.Clear();

      foreach (string userReport in userReports)
      {
        lvSelectionItems.Items.Add(userReport);
        // The Tag keeps the report name alongside the item, though OK reads the item Text.
        lvSelectionItems.Items[lvSelectionItems.Items.Count - 1].Tag = userReport;
      }

      if (lvSelectionItems.Items.Count > 0)
      {
        // Automatically select the first template report
        lvSelectionItems.Items[0].Selected = true;
      }

      // The picker is bound to this one table; UpdateChildTables refills its rows rather than
      // creating a new table.
      tableNamesDataTable = new DataTable();
      tableNamesDataTable.Columns.Add(new DataColumn("tableName", typeof(string)));
      tablesPicker.AddColumn("tableName", "Table Name", GridColumnTypes.TextBox, "tableName");
      tablesPicker.SetDataTable(tableNamesDataTable);

      // Sorting is turned off in both grids so the child tables keep the order returned by the
      // report template.
      foreach (DataGridViewColumn column in tablesPicker.gridLeftTable.Columns)
      {
        column.SortMode = DataGridViewColumnSortMode.NotSortable;
      }

      foreach (DataGridViewColumn column in tablesPicker.gridRightTable.Columns)
      {
        column.SortMode = DataGridViewColumnSortMode.NotSortable;
      }

      // Must run after the picker is bound and after the combo has a selection, otherwise it
      // returns with no rows.
      UpdateChildTables();

      okCancel1.OkClicked += new EventHandler(okCancel1_OkClicked);

      // Starts in template mode, so only the template group is enabled until the user switches.
      rbReportTemplate.Checked = true;
      rbBlankReport.Checked = false;
      gpReportTemplate.Enabled = true;
      gpBlankReport.Enabled = false;

      // Set the default values for the child report layout optional sections
      ckIncludePageHeader.Checked = true;
      ckIncludeReportFooter.Checked = false;

      this.CommitControlData += new CommitControlDataEvent(ReportManagerAddReportForm_CommitControlData);
    }

    protected override void Dispose(bool disposing)
    {
      // The report instance is disposed on every Dispose call, including finalizer calls where
      // disposing is false.
      if(blankReportForCategory != null && blankReportForCategory is IReportView)
      {
        (blankReportForCategory as IReportView).Dispose();
        blankReportForCategory = null;
      }

      if (disposing && (components != null))
      {
        components.Dispose();
      }

      base.Dispose(disposing);
    }

    private void ReportManagerAddReportForm_CommitControlData(object previousValue, Control control, 
      CancelEventArgs e)
    {
      // Both radio buttons are handled together; the enabled group always follows which one is
      // checked.
      if(control == rbReportTemplate || control == rbBlankReport)
      {
        if(rbReportTemplate.Checked)
        {
          gpReportTemplate.Enabled = true;
          gpBlankReport.Enabled = false;
        }
        else
        {
          gpReportTemplate.Enabled = false;
          gpBlankReport.Enabled = true;
        }
      }
      else if(control == comboMasterReportTable && 
        !DataTools.AreEqual(ControlManager.GetValue(control), previousValue))
      {
        UpdateChildTables();
      }
    }

    /// <summary>
    /// Clears both picker sides' source rows first, so a changed master table never leaves children
    /// of the previous table listed.
    /// </summary>
    private void UpdateChildTables()
    {
      string masterTableName = string.Empty;
      List<string> childTableNames = null;
      
      tableNamesDataTable.Rows.Clear();

      // This cannot happen unless no report is configured for the cateogry
      if (blankReportForCategory == null)
      {
        return;
      }

      if (comboMasterReportTable.SelectedIndex < 0) 
      {
        // It is okay to not select anything so just return
        return; 
      }

      masterTableName = DataTools.ToType<string>(comboMasterReportTable.SelectedItem);
      childTableNames = blankReportForCategory.GetChildTablesForSpecifiedTable(masterTableName);

      foreach (string tableName in childTableNames)
      {
        tableNamesDataTable.Rows.Add(new object[] { tableName });
      }

      tablesPicker.SetDataTable(tableNamesDataTable);
    }

    private void okCancel1_OkClicked(object sender, EventArgs e)
    {
      // If the form validates okay then we can close it...
      this.DialogResult = DialogResult.None;

      if (rbBlankReport.Checked)
      {
        // Child tables are collected before the master check, so they are updated even when the
        // dialog then stays open.
        DataTable childTablesForBlankReport = this.tablesPicker.GetRightDataTable();
        _ChildTablesForBlankReport = new List<string>();

        foreach (DataRow row in childTablesForBlankReport.Rows)
        {
          _ChildTablesForBlankReport.Add(DataTools.ToType<string>(row["tableName"]));
        }

        if (comboMasterReportTable.SelectedIndex < 0)
        {
          BalloonTip.Show(this.comboMasterReportTable, "Error", 
            "You must first select a master data table for this report.");
          return; // Stay in dialog
        }

        _BlankReportMasterTableName = DataTools.ToType<string>(comboMasterReportTable.SelectedItem);
        // Only the fields for the chosen mode are written; values from the other mode stay at
        // their previous contents.
        _AddBasedOnTemplateReport = false;

        _IncludePageHeader = ckIncludePageHeader.Checked;
        _IncludeReportFooter = ckIncludeReportFooter.Checked;
      }
      else
      {
        if (lvSelectionItems.SelectedIndices.Count == 0)
        {
          BalloonTip.Show(this.lvSelectionItems, "Error", 
            "You must first select at a report to use as a template.");
          return;
        }
        else
        {
          // MultiSelect is off, so index 0 is the only selection.
          _ReportNameToUseAsTemplate = lvSelectionItems.Items[lvSelectionItems.SelectedIndices[0]].Text;
          _AddBasedOnTemplateReport = true;
        }
      }

      this.DialogResult = DialogResult.OK;
    }  
  }
}
