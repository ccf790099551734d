/*
 * Builds the add-report dialog's layout: a template group with a one-column report list, a
 * blank-report group with header and footer checkboxes, a master table combo and a child table
 * picker, and OK and Cancel below a bevel line.
 */
namespace LanbeLia.Reporting.Forms
{
  partial class ReportManagerAddReportForm
  {
    private System.ComponentModel.IContainer components = null;
    private LanbeLia.Controls.OkCancel okCancel1;
    private LanbeLia.Controls.BevelLine bevelLine1;
    private LanbeLia.Controls.Common.BWinGroupBox gpReportTemplate;
    private LanbeLia.Controls.Common.BWinGroupBox gpBlankReport;
    private LanbeLia.Controls.Common.BRadioButton rbReportTemplate;
    private LanbeLia.Controls.Common.BRadioButton rbBlankReport;
    private LanbeLia.Controls.Common.BTablePicker tablesPicker;
    protected LanbeLia.Controls.Common.BListView lvSelectionItems;
    protected System.Windows.Forms.ColumnHeader columnHeader1;
    private LanbeLia.Controls.Common.BLabel bLabel1;
    private LanbeLia.Controls.Common.BCheckBox ckIncludeReportFooter;
    private LanbeLia.Controls.Common.BCheckBox ckIncludePageHeader;
    private LanbeLia.Controls.Common.BComboBox comboMasterReportTable;
    private LanbeLia.Controls.Common.BLabel bLabel2;

    /// <summary>
    /// The radio buttons are added to the form before the group boxes, so they draw in front of the
    /// group borders they overlap.
    /// </summary>
    private void InitializeComponent()
    {
      this.okCancel1 = new LanbeLia.Controls.OkCancel();
      this.bevelLine1 = new LanbeLia.Controls.BevelLine();
      this.gpReportTemplate = new LanbeLia.Controls.Common.BWinGroupBox();
      this.bLabel1 = new LanbeLia.Controls.Common.BLabel();
      this.lvSelectionItems = new LanbeLia.Controls.Common.BListView();
      this.columnHeader1 = new System.Windows.Forms.ColumnHeader();

      this.gpBlankReport = new LanbeLia.Controls.Common.BWinGroupBox();
      this.ckIncludeReportFooter = new LanbeLia.Controls.Common.BCheckBox();
      this.ckIncludePageHeader = new LanbeLia.Controls.Common.BCheckBox();
      this.tablesPicker = new LanbeLia.Controls.Common.BTablePicker();
      this.rbReportTemplate = new LanbeLia.Controls.Common.BRadioButton();
      this.rbBlankReport = new LanbeLia.Controls.Common.BRadioButton();
      this.bLabel2 = new LanbeLia.Controls.Common.BLabel();
      this.comboMasterReportTable = new LanbeLia.Controls.Common.BComboBox();
      this.gpReportTemplate.SuspendLayout();
      this.gpBlankReport.SuspendLayout();
      this.SuspendLayout();

      // okCancel1
      // 
      this.okCancel1.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
      this.okCancel1.ButtonColor = System.Drawing.Color.WhiteSmoke;
      this.okCancel1.CancelButtonText = "&Cancel";
      this.okCancel1.CanceledEnabled = true;
      this.okCancel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.okCancel1.HorizontalAlignment = LanbeLia.Controls.ButtonAlignment.Right;
      this.okCancel1.Location = new System.Drawing.Point(368, 501);
      this.okCancel1.MaximumSize = new System.Drawing.Size(0, 23);
      this.okCancel1.MinimumSize = new System.Drawing.Size(176, 25);
      this.okCancel1.Name = "okCancel1";
      this.okCancel1.OkButtonText = "&OK";
      this.okCancel1.OkEnabled = true;
      this.okCancel1.ShowCancel = true;
      this.okCancel1.ShowOk = true;
      this.okCancel1.Size = new System.Drawing.Size(176, 25);
      this.okCancel1.TabIndex = 5;
      // 
      // bevelLine1
      // 
      this.bevelLine1.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      this.bevelLine1.Angle = 90;
      this.bevelLine1.Location = new System.Drawing.Point(12, 493);
      this.bevelLine1.Name = "bevelLine1";
      this.bevelLine1.Size = new System.Drawing.Size(532, 2);
      this.bevelLine1.TabIndex = 4;
      this.bevelLine1.TabStop = false;
      // 
      // gpReportTemplate
      // 
      this.gpReportTemplate.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      this.gpReportTemplate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
      this.gpReportTemplate.Controls.Add(this.bLabel1);
      this.gpReportTemplate.Controls.Add(this.lvSelectionItems);
      this.gpReportTemplate.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.gpReportTemplate.Location = new System.Drawing.Point(12, 12);
      this.gpReportTemplate.Name = "gpReportTemplate";
      this.gpReportTemplate.Size = new System.Drawing.Size(532, 146);
      this.gpReportTemplate.TabIndex = 1;
      this.gpReportTemplate.TabStop = false;
      // 
      // bLabel1
      // 
      this.bLabel1.AutoSize = true;
      this.bLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
      this.bLabel1.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.bLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.bLabel1.ForeColor = System.Drawing.SystemColors.ControlText;
      this.bLabel1.Location = new System.Drawing.Point(6, 19);
      this.bLabel1.Name = "bLabel1";
      this.bLabel1.Size = new System.Drawing.Size(142, 13);
      this.bLabel1.TabIndex = 0;
      this.bLabel1.Text = "Available Template Reports:";
      // 
      // lvSelectionItem
      // 
      this.lvSelectionItems.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.columnHeader1 });
      this.lvSelectionItems.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lvSelectionItems.ForeColor = System.Drawing.SystemColors.WindowText;
      this.lvSelectionItems.FullRowSelect = true;
      this.lvSelectionItems.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
      this.lvSelectionItems.Location = new System.Drawing.Point(6, 35);
      this.lvSelectionItems.MultiSelect = false;
      this.lvSelectionItems.Name = "lvSelectionItems";
      this.lvSelectionItems.Size = new System.Drawing.Size(520, 105);
      this.lvSelectionItems.TabIndex = 1;
      this.lvSelectionItems.UseCompatibleStateImageBehavior = false;
      this.lvSelectionItems.View = System.Windows.Forms.View.Details;

      // 
      // columnHeader1
      // 
      this.columnHeader1.Width = 265;

      // 
      // gpBlankReport
      // 
      this.gpBlankReport.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      this.gpBlankReport.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
      this.gpBlankReport.Controls.Add(this.comboMasterReportTable);
      this.gpBlankReport.Controls.Add(this.bLabel2);      
      this.gpBlankReport.Controls.Add(this.ckIncludeReportFooter);
      this.gpBlankReport.Controls.Add(this.ckIncludePageHeader);
      this.gpBlankReport.Controls.Add(this.tablesPicker);
      this.gpBlankReport.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.gpBlankReport.Location = new System.Drawing.Point(12, 164);
      this.gpBlankReport.Name = "gpBlankReport";
      this.gpBlankReport.Size = new System.Drawing.Size(532, 323);
      this.gpBlankReport.TabIndex = 3;
      this.gpBlankReport.TabStop = false;
      // 
      // ckIncludeReportFooter
      // 
      this.ckIncludeReportFooter.AutoSize = true;
      this.ckIncludeReportFooter.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.ckIncludeReportFooter.Location = new System.Drawing.Point(138, 17);
      this.ckIncludeReportFooter.Name = "ckIncludeReportFooter";
      this.ckIncludeReportFooter.ReadOnly = false;
      this.ckIncludeReportFooter.Size = new System.Drawing.Size(132, 17);
      this.ckIncludeReportFooter.TabIndex = 1;
      this.ckIncludeReportFooter.Text = "Include Report Footer";
      this.ckIncludeReportFooter.UseVisualStyleBackColor = true;
      // 
      // ckIncludePageHeader
      // 
      this.ckIncludePageHeader.AutoSize = true;
      this.ckIncludePageHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.ckIncludePageHeader.Location = new System.Drawing.Point(6, 17);
      this.ckIncludePageHeader.Name = "ckIncludePageHeader";
      this.ckIncludePageHeader.ReadOnly = false;
      this.ckIncludePageHeader.Size = new System.Drawing.Size(126, 17);
      this.ckIncludePageHeader.TabIndex = 0;
      this.ckIncludePageHeader.Text = "Include Page Header";
      this.ckIncludePageHeader.UseVisualStyleBackColor = true;
      // 
      // tablesPicker
      // 
      this.tablesPicker.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      this.tablesPicker.LeftTableLabel = "Available Child Tables";
      this.tablesPicker.Location = new System.Drawing.Point(6, 63);
      this.tablesPicker.Name = "tablesPicker";
      this.tablesPicker.RightTableLabel = "Child Tables To Include On Report";
      this.tablesPicker.Size = new System.Drawing.Size(520, 254);
      this.tablesPicker.TabIndex = 4;
      // 
      // rbReportTemplate
      // 
      this.rbReportTemplate.AutoSize = true;
      this.rbReportTemplate.BackColor = System.Drawing.Color.Transparent;
      this.rbReportTemplate.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.rbReportTemplate.ForeColor = System.Drawing.Color.DodgerBlue;
      this.rbReportTemplate.Location = new System.Drawing.Point(18, 5);
      this.rbReportTemplate.Name = "rbReportTemplate";
      this.rbReportTemplate.ReadOnly = false;
      this.rbReportTemplate.SelectedValue = null;
      this.rbReportTemplate.Size = new System.Drawing.Size(176, 17);
      this.rbReportTemplate.TabIndex = 0;
      this.rbReportTemplate.TabStop = true;
      this.rbReportTemplate.Text = "Add Based On Report Template";
      this.rbReportTemplate.UseVisualStyleBackColor = false;
      this.rbReportTemplate.Value = "Add Based On Report Template";
      // 
      // rbBlankReport
      // 
      this.rbBlankReport.AutoSize = true;
      this.rbBlankReport.BackColor = System.Drawing.Color.Transparent;
      this.rbBlankReport.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.rbBlankReport.ForeColor = System.Drawing.Color.DodgerBlue;
      this.rbBlankReport.Location = new System.Drawing.Point(18, 158);
      this.rbBlankReport.Name = "rbBlankReport";
      this.rbBlankReport.ReadOnly = false;
      this.rbBlankReport.SelectedValue = null;
      this.rbBlankReport.Size = new System.Drawing.Size(108, 17);
      this.rbBlankReport.TabIndex = 2;
      this.rbBlankReport.TabStop = true;
      this.rbBlankReport.Text = "Add Blank Report";
      this.rbBlankReport.UseVisualStyleBackColor = false;
      this.rbBlankReport.Value = "Add Blank Report";
      // 
      // bLabel2
      // 
      this.bLabel2.AutoSize = true;
      this.bLabel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
      this.bLabel2.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.bLabel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.bLabel2.ForeColor = System.Drawing.SystemColors.ControlText;
      this.bLabel2.Location = new System.Drawing.Point(6, 43);
      this.bLabel2.Name = "bLabel2";
      this.bLabel2.Size = new System.Drawing.Size(109, 13);
      this.bLabel2.TabIndex = 2;
      this.bLabel2.Text = "Master Report Table:";
      // 
      // comboMasterReportTable
      // 
      this.comboMasterReportTable.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboMasterReportTable.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.comboMasterReportTable.ForeColor = System.Drawing.Color.Green;
      this.comboMasterReportTable.FormattingEnabled = true;
      this.comboMasterReportTable.Location = new System.Drawing.Point(121, 40);
      this.comboMasterReportTable.Name = "comboMasterReportTable";
      this.comboMasterReportTable.Size = new System.Drawing.Size(257, 21);
      this.comboMasterReportTable.TabIndex = 3;
      // 
      // ReportManagerAddReportForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(556, 538);
      this.Controls.Add(this.rbBlankReport);
      this.Controls.Add(this.rbReportTemplate);
      this.Controls.Add(this.gpBlankReport);
      this.Controls.Add(this.gpReportTemplate);
      this.Controls.Add(this.bevelLine1);
      this.Controls.Add(this.okCancel1);
      this.Name = "ReportManagerAddReportForm";
      this.Text = "Add New Report";
      this.gpReportTemplate.ResumeLayout(false);
      this.gpReportTemplate.PerformLayout();
      this.gpBlankReport.ResumeLayout(false);
      this.gpBlankReport.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
