/*
 * Loads, edits and saves one database record through an AddEditRecordManager, and serves as the
 * view that the manager calls back into. The constructors choose a table and can add a record id
 * or a where clause; OnShown uses that choice to load a record or only the table schema. The
 * virtual hooks are empty or return true, so subclasses can add their own binding and checks.
 * Closing while not in View mode asks the user whether to save, discard or stay.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using LanbeLia.Controls;
using LanbeLia.Controls.Common;
using LanbeLia.Interfaces;
using LanbeLia.Settings;
using LanbeLia.UserInterface;
using MelveTor;
using MelveTor.Data;
using MelveTor.Tools;

namespace LanbeLia.Dialog.Base
{
  public class AddEditRecordForm : BRALANORForm, IAddEditRecordView
  {
    /// <summary>
    /// Only the constructors that take a table create this; the protected parameterless constructor
    /// leaves it null.
    /// </summary>
    protected AddEditRecordManager recordManager;
    /// <summary>
    /// In OnShown a non-null whereClause wins over id, and when both are null only the schema is
    /// loaded.
    /// </summary>
    private string whereClause = null;
    private long? id = null;

    private IContainer components;
    private BButton buttonClose;
    private BPanel panelSaveCancel;
    private BButton buttonCancel;
    private BButton buttonSave;
    private LanbeLia.Controls.BevelLine bevelLine1;

    protected AddEditRecordForm()
    {
      InitializeComponent();
    }

    public AddEditRecordForm(TableInformation tableInfo)
      : this()
    {
      this.recordManager = new AddEditRecordManager(this, tableInfo);
    }

    public AddEditRecordForm(string tableName)
      : this(ApplicationGlobal.TableInformationDictionary[tableName])
    { }

    public AddEditRecordForm(string tableName, long id)
      : this(ApplicationGlobal.TableInformationDictionary[tableName])
    {
      this.id = id;
    }

    public AddEditRecordForm(string tableName, string whereClause)
      : this(ApplicationGlobal.TableInformationDictionary[tableName])
    {
      this.whereClause = whereClause;
    }

    public AddEditRecordForm(TableInformation tableInfo, long id)
      : this(tableInfo)
    {
      this.id = id;
    }

    public AddEditRecordForm(TableInformation tableInfo, string whereClause)
      : this(tableInfo)
    {
      this.whereClause = whereClause;
    }

    protected override void OnShown(EventArgs e)
    {
      base.OnShown(e);

      // Loading is skipped in design mode.
      if (ControlTools.DesignMode())
      {
        return;
      }

      if (this.whereClause != null)
      {
        recordManager.LoadRecord(this.whereClause);
      }
      else if (this.id != null)
      {
        recordManager.LoadRecord(this.id.Value);
      }
      else
      {
        recordManager.LoadSchema();
      }
    }

    protected override void OnClosing(CancelEventArgs e)
    {
      // In View mode nothing is being edited, so the form closes without a prompt.
      if (recordManager.RecordAddEditMode != RecordAddEditMode.View)
      {
        string message = "You have unsaved changes.\nWould you like to save your changes now?";
        if (recordManager.RecordAddEditMode == RecordAddEditMode.Add)
        {
          // When adding, the prompt names the record type, for example "this Customer" if
          // RecordTypeName is Customer.
          message = string.Format("You have not finished creating this {0}.\nWould you like to create it now?", recordManager.TableInformation.RecordTypeName);
        }

        DialogResult result = BMessageBox.Show(message, "Save Changes", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
        switch (result)
        {
          case DialogResult.Cancel:
            {
              e.Cancel = true;
              break;
            }
          case DialogResult.Yes:
            {
              // A failed save cancels the close so the record stays open; after a successful save,
              // a Cancel result becomes OK so the caller can tell that the record was saved.
              if (!recordManager.SaveRecord())
              {
                e.Cancel = true;
              }
              else if (DialogResult == DialogResult.Cancel)
              {
                this.DialogResult = DialogResult.OK;
              }
              break;
            }
          case DialogResult.No:
            {
              // Answering No discards the edits through the manager and lets the close go ahead.
              recordManager.Cancel();
              break;
            }
        }
      }

      base.OnClosing(e);
    }

    public virtual void OnRecordEditModeChanged(RecordAddEditMode mode)
    {
      // Save and Cancel show only while adding or editing, and Close shows only in View mode;
      // Close and Cancel sit at the same location, so only one of them is visible at a time.
      buttonSave.Visible = mode != RecordAddEditMode.View;
      buttonSave.Enabled = mode != RecordAddEditMode.View;

      buttonCancel.Visible = mode != RecordAddEditMode.View;
      buttonCancel.Enabled = mode != RecordAddEditMode.View;

      buttonClose.Visible = mode == RecordAddEditMode.View;
      buttonClose.Enabled = mode == RecordAddEditMode.View;
    }

    public virtual void SetupBinding()
    {
    }

    public virtual void OnRecordLoaded()
    {
    }

    public virtual void OnSchemaLoaded()
    {
    }

    public virtual bool OnCanceling()
    {
      return true;
    }

    public virtual void OnCanceled()
    {
    }

    public virtual bool OnRecordSaving()
    {
      return true;
    }

    public virtual void OnRecordSaved()
    {
    }

    private void buttonSave_Click(object sender, EventArgs e)
    {
      // The save result is not checked here, so the form stays open whether or not the save
      // worked.
      recordManager.SaveRecord();
    }

    private void buttonCancel_Click(object sender, EventArgs e)
    {
      recordManager.Cancel();
    }

    private void buttonClose_Click(object sender, EventArgs e)
    {
      this.Close();
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.buttonClose = new BButton();
      this.panelSaveCancel = new BPanel();
      this.buttonCancel = new BButton();
      this.buttonSave = new BButton();
      this.bevelLine1 = new LanbeLia.Controls.BevelLine();
      this.panelSaveCancel.SuspendLayout();
      this.SuspendLayout();
      // 
      // buttonClose
      // 
      this.buttonClose.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
      this.buttonClose.BackColor = System.Drawing.Color.WhiteSmoke;
      this.buttonClose.ForeColor = System.Drawing.Color.Black;
      this.buttonClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.buttonClose.Location = new System.Drawing.Point(353, 13);
      this.buttonClose.Name = "buttonClose";
      this.buttonClose.Size = new System.Drawing.Size(75, 23);
      this.buttonClose.TabIndex = 3;
      this.buttonClose.Text = "&Close";
      this.buttonClose.UseVisualStyleBackColor = true;
      this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
      // 
      // panelSaveCancel
      // 
      this.panelSaveCancel.Controls.Add(this.buttonCancel);
      this.panelSaveCancel.Controls.Add(this.buttonClose);
      this.panelSaveCancel.Controls.Add(this.buttonSave);
      this.panelSaveCancel.Controls.Add(this.bevelLine1);
      this.panelSaveCancel.Dock = DockStyle.Bottom;
      this.panelSaveCancel.Location = new System.Drawing.Point(0, 299);
      this.panelSaveCancel.Name = "panelSaveCancel";
      this.panelSaveCancel.Size = new System.Drawing.Size(440, 42);
      this.panelSaveCancel.TabIndex = 4;
      // 
      // buttonCancel
      // 
      this.buttonCancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
      this.buttonCancel.BackColor = System.Drawing.Color.WhiteSmoke;
      this.buttonCancel.ForeColor = System.Drawing.Color.Black;
      this.buttonCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.buttonCancel.Location = new System.Drawing.Point(353, 13);
      this.buttonCancel.Name = "buttonCancel";
      this.buttonCancel.Size = new System.Drawing.Size(75, 23);
      this.buttonCancel.TabIndex = 5;
      this.buttonCancel.Text = "&Cancel";
      this.buttonCancel.UseVisualStyleBackColor = true;
      this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
      // 
      // buttonSave
      // 
      this.buttonSave.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
      this.buttonSave.BackColor = System.Drawing.Color.WhiteSmoke;
      this.buttonSave.ForeColor = System.Drawing.Color.Black;
      this.buttonSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.buttonSave.Location = new System.Drawing.Point(272, 13);
      this.buttonSave.Name = "buttonSave";
      this.buttonSave.Size = new System.Drawing.Size(75, 23);
      this.buttonSave.TabIndex = 4;
      this.buttonSave.Text = "&Save";
      this.buttonSave.UseVisualStyleBackColor = true;
      this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
      // 
      // bevelLine1
      // 
      this.bevelLine1.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left)
            | AnchorStyles.Right)));
      this.bevelLine1.Angle = 90;
      this.bevelLine1.Location = new System.Drawing.Point(12, 5);
      this.bevelLine1.Name = "bevelLine1";
      this.bevelLine1.Size = new System.Drawing.Size(416, 2);
      this.bevelLine1.TabIndex = 3;
      this.bevelLine1.TabStop = false;
      // 
      // AddEditRecordForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(440, 341);
      this.Controls.Add(this.panelSaveCancel);
      this.Name = "AddEditRecordForm";
      this.Text = "Add/Edit Record";
      this.panelSaveCancel.ResumeLayout(false);
      this.ResumeLayout(false);
    }

    /// <summary>
    /// This explicit implementation lets the manager close the form through the interface, which
    /// still runs OnClosing and its save prompt.
    /// </summary>
    void IAddEditRecordView.Close()
    {
      this.Close();
    }
  }
}
