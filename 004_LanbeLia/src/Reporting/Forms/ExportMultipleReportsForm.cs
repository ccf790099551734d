/*
 * Lets the user choose reports from one category and export them to a folder, then optionally
 * email the export to support. The constructor stores the category. OnShown fills a one-column
 * table of report names from the global report manager, skipping reports whose Origin is System,
 * and passes it to the table picker. When Export is clicked, ExportReports reads back the rows
 * flagged as moved to the right table, asks for a folder, and calls the report manager. On success
 * it offers to email the exported file, then closes the form.
 */
using MelveTor;
using MelveTor.Data.SqlClient;
using MelveTor.Tools;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using LanbeLia.Settings;
using LanbeLia.Tools;
using LanbeLia.UserInterface;

namespace LanbeLia.Reporting.Forms
{
    public class ExportMultipleReportsForm : LanbeLia.Dialog.Base.BRALANORForm
    {
        /// <summary>
        /// Built in OnShown rather than in the constructor, so it is null until the form has been
        /// shown; ExportReports iterates it and relies on that order.
        /// </summary>
        private DataTable eTable;

        LorreviaProvider provider;

        /// <summary>
        /// Key into ReportManager.Categories, used both to list reports and to tag each
        /// ReportExportObject, so every report exported from one form belongs to this single
        /// category.
        /// </summary>
        string category = string.Empty;

        public ExportMultipleReportsForm(string category)
        {
            InitializeComponent();

            this.category = category;
            this.provider = LorreviaProviderFactory.GetProvider(DatabaseType.Microsoft_SQL);

            // For example, category "Payroll" gives the title "Payroll  -  Report Export". This
            // replaces the designer title because InitializeComponent has already run.
            this.Text = category + "  -  Report Export";
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            // The table is rebuilt from scratch each time OnShown fires, so earlier picker
            // selections are not carried over.
            this.eTable = new DataTable();
            this.eTable.Columns.Add("reportName", typeof(string));
            
            foreach (MelveTor.Reporting.ReportObject row in ApplicationGlobal.ReportManager.Categories[category].Reports)
            {
                // Reports whose Origin is FromBRALANOR are never listed, so they cannot be
                // exported from here.
                if (row.Origin != MelveTor.Reporting.ReportOrigin.System)
                {
                    this.eTable.Rows.Add(new object[] { row.Name });
                }
            }

            // The column is registered before SetDataTable, matching the order used by the import
            // form.
            this.bTablePicker1.AddColumn("reportName", "Report Name", GridColumnTypes.TextBox, "reportName", 0, true);
            this.bTablePicker1.SetDataTable(this.eTable);
        }

        /// <summary>
        /// The selection is read from the flag column named by BTablePicker.IsInRightTableString;
        /// eTable never adds that column itself, so it depends on the picker having bound the
        /// table.
        /// </summary>
        void ExportReports()
        {
            List<Reporting.Other.ReportExportObject> eo = new List<Reporting.Other.ReportExportObject>();

            foreach (DataRow row in this.eTable.Rows)
            {
                if (DataTools.ToType<bool>(row[LanbeLia.Controls.Common.BTablePicker.IsInRightTableString]))
                {
                    eo.Add(new LanbeLia.Reporting.Other.ReportExportObject(this.category, DataTools.ToType<string>(row["reportName"])));
                }
            }

            // A list count cannot be negative, so this is the empty case: an error balloon points
            // at the Export button and no folder dialog opens.
            if (eo.Count <= 0)
            {
                string balloonToolTipMessageText = "You have not selected any reports to export.";
                string balloonToolTipTitle = "Error";

                LanbeLia.UserInterface.BalloonTip bt = LanbeLia.UserInterface.BalloonTip.GetBallonTip();
                bt.Format(this.btnExport, LanbeLia.UserInterface.BalloonTipType.MessageBalloon, balloonToolTipTitle,
                    balloonToolTipMessageText, LanbeLia.UserInterface.BalloonAlignment.TopRight, LanbeLia.UserInterface.BalloonTipIcon.Error);
                bt.Show();

                return;
            }

            using (FolderBrowserDialog browser = new FolderBrowserDialog())
            {
                browser.Description = "Please select the folder where you would like the export reports saved.";
                browser.ShowNewFolderButton = true;

                // Cancelling the folder dialog returns quietly, leaving the form open with its
                // selection unchanged.
                if (browser.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                try
                {
                    string filePath;

                    // filePath receives the location the report manager wrote to; it is shown to
                    // the user and used as the email attachment.
                    ErrorCode err = ApplicationGlobal.ReportManager.ExportReports(eo, browser.SelectedPath, out filePath);

                    if (err.Success)
                    {
                        DialogResult dr = BMessageBox.Show("Report(s) exported successfully.\n\n" + "File Location:  " + filePath + "\n\n" + "Would you like to email them to BS&A tech support?\n",
                            "Export Reports", MessageBoxButtons.YesNo, MessageBoxIcon.Information);

                        if (dr == DialogResult.Yes)
                        {
                            ApplicationType appType = ApplicationGlobal.ApplicationConstants.ApplicationType;
                            string productName = ApplicationTypeStrings.GetString(appType);

                            // The timestamp uses month/day/year and a 12-hour clock with AM/PM.
                            string msg = "Attached is a report exported from " + productName + " on " + DateTime.Now.ToString("MM/dd/yyyy hh:mm tt") + ".";

                            // A missing license or user does not stop the email; the body simply
                            // shows a placeholder or omits those lines.
                            if (ApplicationGlobal.License != null)
                            {
                                msg += "\nLicensed To: " + ApplicationGlobal.License.LicensedTo;
                            }
                            else
                            {
                                msg += "\nLicensed To: *No License Found*";
                            }

                            msg += "\nApp Version: " + MiscTools.GetApplicationVersionDateString();

                            if (ApplicationGlobal.User != null)
                            {
                                msg += "\nUser Name: " + ApplicationGlobal.User.Username;
                                msg += "\nUser Email: " + ApplicationGlobal.User.Email;
                                msg += "\nUser Full Name: " + ApplicationGlobal.User.FullName;
                            }

                            // The empty catch means a failed directory lookup only drops the AD
                            // lines instead of aborting the email.
                            try
                            {
                                MelveTor.Tools.ActiveDirectory.UserInfo adInfo = MelveTor.Tools.ActiveDirectory.UserInfo.GetCurrentUser();

                                if (adInfo.HasActiveDirectoryEntry)
                                {
                                    msg += "\nAD User: " + adInfo.Name;
                                    msg += "\nAD Email: " + adInfo.Mail;
                                }
                            }
                            catch { }

                            if (ApplicationGlobal.ApplicationDatabaseSettings != null && ApplicationGlobal.ApplicationDatabaseSettings.DbInfo != null)
                            {
                                msg += "\nDatabase Server: " + ApplicationGlobal.ApplicationDatabaseSettings.DbInfo.ServerName;
                                msg += "\nDatabase: " + ApplicationGlobal.ApplicationDatabaseSettings.DbInfo.DatabaseName;
                            }

                            try
                            {
                                // err is reused here, so after this point it reflects the email
                                // result rather than the export result.
                                err = MelveTor.Tools.BRALANOREmailTools.SendEmail("Exported Report(s)", msg, ApplicationGlobal.ApplicationConstants.SupportEmail, ApplicationGlobal.ApplicationDatabaseSettings, filePath, ApplicationGlobal.License);

                                if (!err.Success)
                                {
                                    MiscTools.DisplayError(err, false, "Error Sending Email");
                                }
                                else
                                {
                                    BMessageBox.Show(
                                       "Email sent successfully",
                                       "Email Exported Report(s)",
                                       MessageBoxButtons.OK,
                                       MessageBoxIcon.Information);
                                }
                            }
                            catch(Exception ex)
                            {
                                LanbeLia.UserInterface.BMessageBoxWithDetails.Show("Sending email failed.", ex);
                            }
                        }

                        // Reached after any successful export, whether the email was declined,
                        // sent, or failed.
                        this.Close();
                    }
                    else
                    {
                        // A failed export leaves the form open so the user can change the
                        // selection and try again.
                        MiscTools.DisplayError(err, true, false);
                    }
                }
                catch (Exception ex)
                {
                    // Lists every selected report, not only the one that failed, quoted and
                    // comma-separated. For example, reports A and B give 'A', 'B'.
                    StringBuilder builder = new StringBuilder();

                    foreach (var item in eo)
                    {
                        if (builder.Length > 0)
                        {
                            builder.Append(", ");
                        }

                        builder.Append("'" + item.Name + "'");
                    }

                    BMessageBoxWithDetails.ShowError("Could not export report(s):  " + builder.ToString(), ex);
                }
            }
        }

        #region Events

        private void btnExport_Click(object sender, EventArgs e)
        {
            ExportReports();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion

        #region InitializeComponent
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
        
        IContainer components = null;

        /// <summary>
        /// Lays out the picker, a separator and the two buttons, and wires Export and Cancel to
        /// their click handlers.
        /// </summary>
        void InitializeComponent()
        {
            this.bTablePicker1 = new LanbeLia.Controls.Common.BTablePicker();
            this.bevelLine1 = new LanbeLia.Controls.BevelLine();
            this.btnCancel = new LanbeLia.Controls.Common.BButton();
            this.btnExport = new LanbeLia.Controls.Common.BButton();
            this.SuspendLayout();
            // 
            // bTablePicker1
            // 
            this.bTablePicker1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.bTablePicker1.LeftTableLabel = "Reports in this Category";
            this.bTablePicker1.Location = new System.Drawing.Point(12, 12);
            this.bTablePicker1.Name = "bTablePicker1";
            this.bTablePicker1.RightTableLabel = "Reports to Export";
            this.bTablePicker1.Size = new System.Drawing.Size(632, 310);
            this.bTablePicker1.TabIndex = 0;
            // 
            // bevelLine1
            // 
            this.bevelLine1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.bevelLine1.Angle = 90;
            this.bevelLine1.Location = new System.Drawing.Point(12, 328);
            this.bevelLine1.Name = "bevelLine1";
            this.bevelLine1.Size = new System.Drawing.Size(632, 2);
            this.bevelLine1.TabIndex = 1;
            this.bevelLine1.TabStop = false;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnCancel.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.btnCancel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ForeColor = System.Drawing.Color.Black;
            this.btnCancel.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCancel.Location = new System.Drawing.Point(569, 342);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.ReadOnly = false;
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnExport
            // 
            this.btnExport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExport.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnExport.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.btnExport.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExport.ForeColor = System.Drawing.Color.Black;
            this.btnExport.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnExport.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnExport.Location = new System.Drawing.Point(488, 342);
            this.btnExport.Name = "btnExport";
            this.btnExport.ReadOnly = false;
            this.btnExport.Size = new System.Drawing.Size(75, 23);
            this.btnExport.TabIndex = 3;
            this.btnExport.Text = "&Export";
            this.btnExport.UseVisualStyleBackColor = false;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // ExportMultipleReportsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(656, 377);
            this.Controls.Add(this.btnExport);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.bevelLine1);
            this.Controls.Add(this.bTablePicker1);
            this.Name = "ExportMultipleReportsForm";
            this.Text = "Report Export";
            this.ResumeLayout(false);

        }

        LanbeLia.Controls.Common.BTablePicker bTablePicker1;
        LanbeLia.Controls.BevelLine bevelLine1;
        LanbeLia.Controls.Common.BButton btnCancel;
        LanbeLia.Controls.Common.BButton btnExport;
        #endregion

    }
}
