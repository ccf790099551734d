/*
 * Edits the items of one pick-list category in a grid, built on GridSetupForm. The public
 * constructors store the category id and item length, then set a where clause matching that
 * category's recordType and an ascending sort on the item column, with names and values delimited
 * by the provider for the connection's database type. New rows default to the category id,
 * LoadColumns adds the single item column with its length cap, and SetAsReadOnly turns off
 * editing, adding and deleting.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using LanbeLia.Dialog.Base;
using LanbeLia.Settings;
using MelveTor.Data;
using MelveTor.Tools;

namespace LanbeLia.Dialog.Common
{
  public class PickListForm : GridSetupForm
  {
    #region Member Variables

    /// <summary>
    /// Read when LoadColumns adds the item column, so only the value set by then has any effect.
    /// </summary>
    private bool _RequireUniqueValues;
    private const string pickListTableName = "PickList";

    private string categoryIdField = "recordType";
    private string pickListField = "pickListTypeName";
    private int maxLength = 50;
    /// <summary>
    /// Stays -1 when the protected constructor is used, since only the public constructors assign
    /// it.
    /// </summary>
    private long categoryId = -1;

    #endregion // Member Variables

    #region Public Properties
    public bool RequireUniqueValues
    {
        get { return _RequireUniqueValues; }
        set { _RequireUniqueValues = value; }
    }
    #endregion // Public Properties
    /// <summary>
    /// Default class constructor.
    /// </summary>
    protected PickListForm()
    {
      InitializeComponent();
    }

    #region ctor results depending on Cat Type

    /// <summary>
    /// Uses the "PickList" table, a 50-character item limit and the global connection settings.
    /// </summary>
    public PickListForm(long categoryId, string categoryDisplayString)
      : this("PickList", categoryId, categoryDisplayString, 50, ApplicationGlobal.DatabaseSettings.ConnectionInformation)
    {
    }

    public PickListForm(long categoryId, string categoryDisplayString, int itemMaxLength)
      : this("PickList", categoryId, categoryDisplayString, itemMaxLength, ApplicationGlobal.DatabaseSettings.ConnectionInformation)
    {
    }

    /// <summary>
    /// The flag is assigned after the chained constructors have finished.
    /// </summary>
    public PickListForm(string tableName, long categoryId, string categoryDisplayString, int itemMaxLength, DatabaseConnectionInformation connectionInformation, bool requireUnique)
      : this(tableName, categoryId, categoryDisplayString, itemMaxLength, connectionInformation)
    {
        this.RequireUniqueValues = requireUnique;
    }

    /// <summary>
    /// General class constructor.
    /// </summary>
    public PickListForm(string tableName, long categoryId, string categoryDisplayString, int itemMaxLength, DatabaseConnectionInformation connectionInformation)
      : base(tableName, categoryDisplayString, connectionInformation)
    {
      InitializeComponent();

      this.categoryId = categoryId;
      this.maxLength = itemMaxLength;

      var lorreviaProvider = MelveTor.Data.SqlClient.LorreviaProviderFactory.GetProvider(connectionInformation.DBType);

      // For category 7 this builds recordType = 7, with quoting supplied by the provider.
      this.WhereClause = string.Format("{0}={1}", lorreviaProvider.DelimitColumn(categoryIdField), lorreviaProvider.DelimitValue(categoryId));
      this.OrderByClause = string.Format("{0} ASC", lorreviaProvider.DelimitColumn(pickListField));

      // The category text is title-cased and wrapped, for example "Edit ... List".
      this.Text = "Edit " + categoryDisplayString.ToTitleCase() + " List";

    }
    #endregion

    public void SetAsReadOnly()
    {
      this.gridList.ReadOnly = true;
      this.tsbAdd.Enabled = false;
      this.tsbDelete.Enabled = false;
    }

    protected override void SetColumnDefaults (DataTable table)
    {
      if (table.Columns.Contains(categoryIdField))
      {
        // Only applied when the loaded table has the category column, so new rows stay in this
        // category.
        table.Columns[categoryIdField].DefaultValue = categoryId;
      }
    }

    public override void LoadColumns()
    {
      AddColumn(pickListField, "Item", false, false, RequireUniqueValues);
      // The cast expects AddColumn to have created a DataGridViewBTextBoxColumn; any other column
      // type throws here.
      LanbeLia.Controls.Common.DataGridViewBTextBoxColumn column = (LanbeLia.Controls.Common.DataGridViewBTextBoxColumn)Grid.Columns[pickListField];
      column.MaxInputLength = maxLength;
    }

    public override object GetAuditReferenceId()
    {
      // Audit entries point to the category, not to a single row.
      return categoryId;
    }

    #region IComponent - Implementation
    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }

      base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components;

    /// <summary> 
    /// Required method for Designer support
    /// </summary>
    private void InitializeComponent()
    {
      this.SuspendLayout();

      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(576, 388);
      this.Name = "PickListFormNew";
      this.Text = "Pick List Form";

      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion
    #endregion
  }
}
