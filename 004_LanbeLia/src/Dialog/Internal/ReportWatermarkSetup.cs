/*
 * Dialog for the global report watermark settings: the image file, its opacity, the stretch and
 * aspect-ratio options, and which reports get the watermark. The constructor builds an in-memory
 * table of visible reports, each flagged from the saved watermark list. SetupBinding links the
 * controls to settings properties and passes that table to the two-sided picker. Picking a
 * category filters both sides of the picker to that category. On save, the image path is
 * validated, then the saved report list is rebuilt from the flagged rows before the base save
 * runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using LanbeLia.Controls.Common;
using LanbeLia.Settings;
using LanbeLia.Tools;
using LanbeLia.UserInterface;
using MelveTor;
using MelveTor.Reporting;
using MelveTor.Tools;
using LanbeLia.Dialog.Base;
using MelveTor.Interfaces;

namespace LanbeLia.Dialog.Internal
{
    public class ReportWatermarkSetup : PersistentForm
    {
        private System.ComponentModel.IContainer components;
        private BLabel label1;
        private BFileBrowserTextBox tbWatermarkImageFile;
        private BListBox listReportCategories;
        private LanbeLia.Controls.Common.BLabel bLabel1;
        private BTablePicker pickerReports;
        private BCheckBox ckStretchImage;
        private BNumberBox tbImageOpacity;
        private LanbeLia.Controls.Common.BLabel bLabel4;
        private LanbeLia.Controls.Common.BLabel bLabel2;
        private BCheckBox ckKeepImageAspectRatio;
        /// <summary>
        /// One row per visible report. The bool column named by BTablePicker.IsInRightTableString
        /// marks rows on the right side, and OnSaveClick reads that flag back.
        /// </summary>
        private DataTable tableReports = new DataTable();

        public ReportWatermarkSetup()
            : base(ApplicationGlobal.ApplicationSettings)
        {
            InitializeComponent();


            this.tableReports.Columns.Add("category");
            this.tableReports.Columns.Add("reportName");
            // The flag column is typed bool so that OnSaveClick can convert each cell with
            // ToType<bool>().
            this.tableReports.Columns.Add(BTablePicker.IsInRightTableString, typeof(bool));
            // No category is selected yet. SetupBinding later sets index 0, which runs this
            // handler and applies the first category's filter.
            listReportCategories.SelectedIndexChanged += new EventHandler(listReportCategories_SelectedIndexChanged);
            foreach (ReportCategory reportCategory in ApplicationGlobal.ReportManager.Categories.Values)
            {
                // A category is listed if it is visible to the user. In the CMS application type,
                // the "Receipts" category is also listed even when hidden.
                if (reportCategory.VisibleToUser || (ApplicationGlobal.ApplicationConstants.ApplicationType == ApplicationType.CMS && reportCategory.Name == "Receipts"))
                {
                    listReportCategories.Items.Add(reportCategory.Name);
                    foreach (ReportObject reportObject in reportCategory.Reports)
                    {
                        if (reportObject.IsVisible(ApplicationGlobal.UserApplicationSettings))
                        {
                            // The flag starts true when the report's approval key is in the saved
                            // list. Such a report opens on the "Reports With Watermarks" side.
                            this.tableReports.Rows.Add(new object[] {
                                        reportCategory.Name,
                                        reportObject.Name,
                                        ApplicationGlobal.ApplicationSettings.ListReportsForWatermark.Contains(ReportCategory.GetReportApprovalKey(reportObject.Category.Name, reportObject.Name))});
                        }
                    }
                }
            }

            // Moving rows in either direction switches the form from View to Edit, so picker
            // changes count as edits.
            this.pickerReports.MoveLeft += new OnMoveToLeftTable(pickerReports_MoveLeft);
            this.pickerReports.MoveRight += new OnMoveToRightTable(pickerReports_MoveRight);
        }

        public override void SetupBinding()
        {
            AddObjectLink(this.tbWatermarkImageFile, "ReportWatermarkFile");
            AddObjectLink(this.ckStretchImage, "ReportWatermarkStretchToFit");
            AddObjectLink(this.ckKeepImageAspectRatio, "ReportWatermarkKeepImageAspectRatio");
            // The aspect-ratio checkbox is enabled only while the stretch-to-fit setting is on.
            ckKeepImageAspectRatio.BindToProperty(ApplicationGlobal.ApplicationSettings, settings => settings.ReportWatermarkStretchToFit, control => control.Enabled);

            AddObjectLink(this.tbImageOpacity, "ReportWatermarkImageOpacity");
            
            pickerReports.AddColumn("ReportName", "Report Name", GridColumnTypes.Special, "reportName");
            // The table must already hold its rows and columns here. Setting SelectedIndex
            // afterwards then filters rows that exist.
            pickerReports.SetDataTable(tableReports);
            listReportCategories.SelectedIndex = 0;
        }

        
        /// <summary>
        /// Returning false cancels the save. With an empty path, all image checks are skipped, but
        /// the report list is still saved.
        /// </summary>
        public override bool OnSaveClick()
        {
            if(!String.IsNullOrEmpty(tbWatermarkImageFile.Text))
            {
                if(!File.Exists(tbWatermarkImageFile.Text))
                {
                    BalloonTip.Show(tbWatermarkImageFile, "Error", "Cannot find the selected watermark file.");
                    return false;
                }

                    
                // Extensions are compared after ToLower, so "Logo.PDF" is rejected just like
                // "logo.pdf".
                if (Path.GetExtension(tbWatermarkImageFile.Text).ToLower() == ".pdf")
                {
                    BalloonTip.Show(tbWatermarkImageFile, "Error", "PDF files are not supported for use as a watermark.");
                    return false;
                }
                if ((Path.GetExtension(tbWatermarkImageFile.Text).ToLower() == ".docx") || (Path.GetExtension(tbWatermarkImageFile.Text).ToLower() == ".doc"))
                {
                    BalloonTip.Show(tbWatermarkImageFile, "Error", "Microsoft Word documents are not supported for use as a watermark.");
                    return false;
                }


                // The location check applies only when the database is not the local default. If
                // the file's directory is neither a network drive nor rootless, the user is asked
                // to confirm, and any answer other than Yes cancels the save.
                if (ApplicationGlobal.DatabaseSettings.DatabaseConfigurationType != LanbeLia.Settings.DatabaseConfigurationType.LocalDefault)
                {
                    bool networkCheckForUnc = FileTools.IsPathOnDriveType(Path.GetDirectoryName(tbWatermarkImageFile.Text), FileTools.DriveType.Network);
                    bool networkCheckForSharedPath = FileTools.IsPathOnDriveType(Path.GetDirectoryName(tbWatermarkImageFile.Text), FileTools.DriveType.NoRoot);

                    int driveType = FileTools.GetDriveType(Path.GetDirectoryName(tbWatermarkImageFile.Text));
                   
                    if(!networkCheckForUnc && !networkCheckForSharedPath && BMessageBox.Show("The specified file is located on a local drive, however you are using a network database server.  The shared global report watermark image should be located in a network accessible folder.\n\nAre you sure you wish to continue using a local file?", "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                    {
                        return false;
                    }
                }

                try
                {
                    // The image is loaded and disposed at once, only to prove that it decodes and
                    // has a nonzero width and height. Any load exception shows an error and
                    // cancels the save.
                    using (Image img = Image.FromFile(tbWatermarkImageFile.Text))
                    {
                        if (img.Width == 0 || img.Height == 0)
                        {
                            BalloonTip.Show(tbWatermarkImageFile, "Error", "Cannot determine the width or height of the selected image file.");
                            return false;
                        }
                    }
                }
                catch (Exception ex)
                {
                    MiscTools.DisplayError(new ErrorCode("Error loading watermark image file", ex), false, false);
                    return false;
                }
            }
            // The saved list is rebuilt in full. Clearing it first means reports moved back to the
            // left side drop out of the list.
            if (ApplicationGlobal.ApplicationSettings.ListReportsForWatermark == null)
            {
                ApplicationGlobal.ApplicationSettings.ListReportsForWatermark = new System.Collections.Generic.List<string>();
            }
            ApplicationGlobal.ApplicationSettings.ListReportsForWatermark.Clear();
            foreach (DataRow row in tableReports.Rows)
            {
                if (row[BTablePicker.IsInRightTableString].ToType<bool>())
                {
                    // The key is built with the same GetReportApprovalKey call the constructor
                    // uses for its lookup. Because of this, saved rows start on the right side the
                    // next time the dialog opens.
                    ApplicationGlobal.ApplicationSettings.ListReportsForWatermark.Add(ReportCategory.GetReportApprovalKey(row["category"].ToType<string>(), row["reportName"].ToType<string>()));
                }
            }

            // The base save runs only after the report list has been rebuilt, so the settings it
            // saves include the new list.
            return base.OnSaveClick();
        }

        void pickerReports_MoveRight()
        {
            if (ObjectEditMode == ObjectEditMode.View)
                ObjectEditMode = ObjectEditMode.Edit;
        }

        void pickerReports_MoveLeft()
        {
            if(this.ObjectEditMode == ObjectEditMode.View)
                ObjectEditMode = ObjectEditMode.Edit;
        }

        void listReportCategories_SelectedIndexChanged(object sender, EventArgs e)
        {
            string categoryName = listReportCategories.SelectedItem.ToType<string>();
            this.pickerReports.LeftTableLabel = "Reports Without Watermarks";
            this.pickerReports.RightTableLabel = "Reports With Watermarks";
            // Both sides use the same category filter. The name is escaped because it is placed
            // inside a quoted string literal in the clause.
            pickerReports.WhereClauseLeft = "category = '" + categoryName.Escape() + "'";
            pickerReports.WhereClauseRight = "category = '" + categoryName.Escape() + "'";
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // components is disposed only on an explicit dispose, and only if the designer created
            // it.
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new BLabel();
            this.tbWatermarkImageFile = new BFileBrowserTextBox();
            this.bLabel1 = new BLabel();
            this.listReportCategories = new BListBox();
            this.pickerReports = new BTablePicker();
            this.ckStretchImage = new BCheckBox();
            this.tbImageOpacity = new BNumberBox();
            this.bLabel4 = new BLabel();
            this.bLabel2 = new BLabel();
            this.ckKeepImageAspectRatio = new BCheckBox();
            this.SuspendLayout();

            this.panelSaveCancel.Location = new System.Drawing.Point(0, 542);
            this.panelSaveCancel.Size = new System.Drawing.Size(708, 49);
            this.panelSaveCancel.TabIndex = 8;
            // 
            // llHelpVideo
            // 
            this.llHelpVideo.LinkColor = System.Drawing.Color.Green;
            this.llHelpVideo.Location = new System.Drawing.Point(104, 39);

            // 
            // label1
            // 
            this.label1.AssociatedControl = this.tbWatermarkImageFile;
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(116, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Watermark Image File:";
            // 
            // tbWatermarkImageFile
            // 
            this.tbWatermarkImageFile.BackColor = System.Drawing.SystemColors.Window;
            this.tbWatermarkImageFile.BroswerFormTitle = "Please select a file or directory.";
            this.tbWatermarkImageFile.BrowserType = LanbeLia.Controls.Common.BrowserType.File;
            this.tbWatermarkImageFile.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.tbWatermarkImageFile.DefaultExtension = "";
            this.tbWatermarkImageFile.FileBrowserMode = LanbeLia.Controls.Common.FileBrowserMode.Open;
            this.tbWatermarkImageFile.FileFilter = "all files (*.*)|*.*";
            this.tbWatermarkImageFile.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbWatermarkImageFile.ForeColor = System.Drawing.Color.Maroon;
            this.tbWatermarkImageFile.Location = new System.Drawing.Point(134, 12);
            this.tbWatermarkImageFile.Name = "tbWatermarkImageFile";
            this.tbWatermarkImageFile.RequireExistingFile = true;
            this.tbWatermarkImageFile.Size = new System.Drawing.Size(562, 21);
            this.tbWatermarkImageFile.TabIndex = 1;
            // 
            // bLabel1
            // 
            this.bLabel1.AssociatedControl = this.tbWatermarkImageFile;
            this.bLabel1.AutoSize = true;
            this.bLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel1.Location = new System.Drawing.Point(12, 124);
            this.bLabel1.Name = "bLabel1";
            this.bLabel1.Size = new System.Drawing.Size(99, 13);
            this.bLabel1.TabIndex = 6;
            this.bLabel1.Text = "Report Categories:";
            // 
            // listReportCategories
            // 
            this.listReportCategories.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.listReportCategories.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listReportCategories.FormattingEnabled = true;
            this.listReportCategories.Location = new System.Drawing.Point(12, 140);
            this.listReportCategories.Name = "listReportCategories";
            this.listReportCategories.OverrideDrawing = false;
            this.listReportCategories.Size = new System.Drawing.Size(563, 121);
            this.listReportCategories.TabIndex = 7;
            // 
            // pickerReports
            // 
            this.pickerReports.Location = new System.Drawing.Point(12, 267);
            this.pickerReports.Name = "pickerReports";
            this.pickerReports.Size = new System.Drawing.Size(690, 267);
            this.pickerReports.TabIndex = 8;
            // 
            // ckStretchImage
            // 
            this.ckStretchImage.AutoSize = true;
            this.ckStretchImage.BackColor = System.Drawing.Color.Transparent;
            this.ckStretchImage.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ckStretchImage.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ckStretchImage.ForeColor = System.Drawing.Color.MediumBlue;
            this.ckStretchImage.Location = new System.Drawing.Point(134, 66);
            this.ckStretchImage.Name = "ckStretchImage";
            this.ckStretchImage.ReadOnly = false;
            this.ckStretchImage.Size = new System.Drawing.Size(157, 18);
            this.ckStretchImage.TabIndex = 5;
            this.ckStretchImage.Text = "Stretch Image To Fit Page";
            this.ckStretchImage.UseVisualStyleBackColor = false;
            // 
            // tbImageOpacity
            // 
            this.tbImageOpacity.BackColor = System.Drawing.SystemColors.Window;
            this.tbImageOpacity.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbImageOpacity.ForeColor = System.Drawing.Color.Blue;
            this.tbImageOpacity.Location = new System.Drawing.Point(134, 39);
            this.tbImageOpacity.Maximum = 100;
            this.tbImageOpacity.Minimum = 1;
            this.tbImageOpacity.Name = "tbImageOpacity";
            this.tbImageOpacity.Size = new System.Drawing.Size(54, 21);
            this.tbImageOpacity.TabIndex = 3;
            this.tbImageOpacity.Text = "0";
            this.tbImageOpacity.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tbImageOpacity.Value = 0;
            // 
            // bLabel4
            // 
            this.bLabel4.AutoSize = true;
            this.bLabel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel4.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel4.Location = new System.Drawing.Point(7, 42);
            this.bLabel4.Name = "bLabel4";
            this.bLabel4.Size = new System.Drawing.Size(121, 13);
            this.bLabel4.TabIndex = 2;
            this.bLabel4.Text = "Image Opacity Percent:";
            // 
            // bLabel2
            // 
            this.bLabel2.AutoSize = true;
            this.bLabel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel2.Location = new System.Drawing.Point(194, 42);
            this.bLabel2.Name = "bLabel2";
            this.bLabel2.Size = new System.Drawing.Size(237, 13);
            this.bLabel2.TabIndex = 4;
            this.bLabel2.Text = "Percent opacity values must be between 1-100)";
            // 
            // ckKeepImageAspectRatio
            // 
            this.ckKeepImageAspectRatio.AutoSize = true;
            this.ckKeepImageAspectRatio.BackColor = System.Drawing.Color.Transparent;
            this.ckKeepImageAspectRatio.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ckKeepImageAspectRatio.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ckKeepImageAspectRatio.ForeColor = System.Drawing.Color.MediumBlue;
            this.ckKeepImageAspectRatio.Location = new System.Drawing.Point(174, 90);
            this.ckKeepImageAspectRatio.Name = "ckKeepImageAspectRatio";
            this.ckKeepImageAspectRatio.ReadOnly = false;
            this.ckKeepImageAspectRatio.Size = new System.Drawing.Size(153, 18);
            this.ckKeepImageAspectRatio.TabIndex = 6;
            this.ckKeepImageAspectRatio.Text = "Keep Image Aspect Ratio";
            this.ckKeepImageAspectRatio.UseVisualStyleBackColor = false;
            // 
            // ReportWatermarkSetup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);            
            this.ClientSize = new System.Drawing.Size(708, 591);
            this.Controls.Add(this.bLabel2);
            this.Controls.Add(this.tbImageOpacity);
            this.Controls.Add(this.bLabel4);
            this.Controls.Add(this.ckKeepImageAspectRatio);
            this.Controls.Add(this.ckStretchImage);
            this.Controls.Add(this.bLabel1);            
            this.Controls.Add(this.pickerReports);
            this.Controls.Add(this.listReportCategories);
            this.Controls.Add(this.tbWatermarkImageFile);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "ReportWatermarkSetup";
            this.ShowAuditButton = true;
            this.Text = "Report Watermark Setup";
            this.Controls.SetChildIndex(this.llHelpVideo, 0);
            this.Controls.SetChildIndex(this.panelSaveCancel, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.tbWatermarkImageFile, 0);
            this.Controls.SetChildIndex(this.listReportCategories, 0);
            this.Controls.SetChildIndex(this.pickerReports, 0);            
            this.Controls.SetChildIndex(this.bLabel1, 0);
            this.Controls.SetChildIndex(this.ckStretchImage, 0);
            this.Controls.SetChildIndex(this.ckKeepImageAspectRatio, 0);
            this.Controls.SetChildIndex(this.bLabel4, 0);
            this.Controls.SetChildIndex(this.tbImageOpacity, 0);
            this.Controls.SetChildIndex(this.bLabel2, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

    }
}
