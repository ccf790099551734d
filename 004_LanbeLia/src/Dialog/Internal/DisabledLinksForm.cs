/*
 * Shows the applications whose links were disabled at startup and keeps the dialog open until the
 * user ticks the read-warning box. OnLoad moves the static DeactivatedLinks list into the form's
 * own list, leaving the shared list empty while the dialog is open. It fills the grid from that
 * list and the two version dictionaries, then copies the General Ledger format string into local
 * settings when the ledger is among the disabled links. OnClosing puts the saved list back and,
 * outside the debugger, writes an audit record built from the grid rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using LanbeLia.Settings;
using MelveTor;
using MelveTor.Data;
using MelveTor.Data.Auditing;
using MelveTor.ProgramLinking;
using MelveTor.Data.SqlClient;
using MelveTor.Settings;
using MelveTor.Tools;

namespace LanbeLia.Dialog.Internal
{
    public class DisabledLinksForm : Base.BRALANORForm
    {
        private System.ComponentModel.IContainer components;
        private Controls.Common.BDataGridViewReadOnly gridApplications;
        private Controls.OkCancel okCancel1;
        private Controls.BevelLine bevelLine1;
        private Controls.Common.BCheckBox ckReadWarning;
        private Controls.Common.DataGridViewBTextBoxColumn Application;
        private Controls.Common.DataGridViewBTextBoxColumn currentVersion;
        private Controls.Common.DataGridViewBTextBoxColumn requiredVersion;
        private Controls.Common.BLabel bLabel1;
        private Controls.Common.BLabel bLabel2;
        private Controls.Common.BLabel bLabel3;

        /// <summary>
        /// Holds the disabled links while the shared static list is emptied; OnClosing copies these
        /// back into it.
        /// </summary>
        private List<ApplicationType> listDeactivedLinks = new List<ApplicationType>();

        public DisabledLinksForm()
        {
            InitializeComponent();
        }
        
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (LanbeLia.UserInterface.ControlTools.DesignMode())
            {
                return;
            }

            DataTable dt = new DataTable();

            dt.Columns.Add("Application", typeof(string));
            dt.Columns.Add("currentVersion", typeof(string));
            dt.Columns.Add("requiredVersion", typeof(string));

            // Copies before clearing, so the shared list is empty between load and close and the
            // saved list can be restored later.
            listDeactivedLinks.AddRange(ApplicationDatabaseSettings.DeactivatedLinks.ToArray()); 
            ApplicationDatabaseSettings.DeactivatedLinks.Clear(); 

            foreach (ApplicationType item in listDeactivedLinks)
            {
                DataRow newRow = dt.NewRow();
                // The column was added as "Application", but DataTable name lookup falls back to a
                // case-insensitive match, so "application" resolves to it.
                newRow["application"] = ApplicationTypeStrings.GetString(item);
                // The dictionary indexers throw KeyNotFoundException if a disabled link has no
                // entry in either version dictionary.
                newRow["currentVersion"] = ApplicationDatabaseSettings.DictDeactivatedCurrentVersion[item];
                newRow["requiredVersion"] = ApplicationDatabaseSettings.DictDeactivatedRequiredVersion[item];
                dt.Rows.Add(newRow);
            }

            this.gridApplications.UpdateDataBindings(dt);
            // Runs after the grid is filled, because it depends on listDeactivedLinks already
            // holding the disabled links.
            this.UpdateLocalGLFormatFromGeneralLedger();
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            // Reset first so an unchecked box leaves no OK result behind while the close is
            // cancelled.
            DialogResult = DialogResult.None;
            if (!this.ckReadWarning.Checked)
            {
                LanbeLia.UserInterface.BalloonTip.Show(this.ckReadWarning, "Error", 
                    "You may not close this window until you've indicated you've read the warning on this screen.");
                // Cancelling the close keeps the form open, so the user cannot leave until the box
                // is checked.
                e.Cancel = true;
                return;
            }
            else
            {
                DialogResult = DialogResult.OK;
                // Puts back the links removed in OnLoad, so the rest of the program sees them as
                // disabled again.
                ApplicationDatabaseSettings.DeactivatedLinks.AddRange(listDeactivedLinks.ToArray()); 
                if (Debugger.IsAttached == false)
                {
                    //Add an auditing record:
                    AuditRecord record = new AuditRecord();
                    record.AuditDate = DateTime.Now;
                    record.Description = "Disabled Auxilliary Application Links On Startup";
                    record.AuditType = AuditTypes.UpdateRecord;
                    record.UserName = ApplicationGlobal.User.Username;
                    record.ReferenceId = 1;
                    // Adds three detail items per grid row; for example, two disabled applications
                    // give six details in one record.
                    foreach (DataRow dr in this.gridApplications.BoundDataTable.Rows)
                    {
                        record.Details.Add(new AuditDetailItem(0, "DisabledApplication", "Application", "Application", 
                            dr["application"].ToString(), dr["application"].ToString(), AuditTypes.UpdateRecord));
                        record.Details.Add(new AuditDetailItem(0, "DisabledApplication", "currentVersion", "Current Version", 
                            dr["application"].ToString(), dr["currentVersion"].ToString(), AuditTypes.UpdateRecord));
                        record.Details.Add(new AuditDetailItem(0, "DisabledApplication", "RequiredVersion", "Required Version", 
                            dr["application"].ToString(), dr["requiredVersion"].ToString(), AuditTypes.UpdateRecord));
                    }
                    AuditManager.InsertAuditRecord(record, 
                        ApplicationGlobal.ApplicationDatabaseSettings.DbInfo);
                }
            }

            base.OnClosing(e);
        }

        /// <summary>
        /// Updates the local GL data from format-info from the General Ledger database. 
        /// </summary>
        private void UpdateLocalGLFormatFromGeneralLedger()
        {
            // Does nothing unless the General Ledger is one of the disabled links.
            if (this.listDeactivedLinks.Contains(ApplicationType.GeneralLedger) == false)
            {
                return;
            }
            string glFormatString = DisabledLinksForm.GetGLFormatStringFromGL();
            if (string.IsNullOrEmpty(glFormatString) == true)
            {
                return;
            }
            // DeactivatedLinks is empty here because OnLoad cleared it, so during Load and Save it
            // holds only the ledger. The Clear at the end returns it to empty, and OnClosing later
            // restores the full list.
            ApplicationDatabaseSettings.DeactivatedLinks.Add(ApplicationType.GeneralLedger);
            BaseSettingsManager.Load(ApplicationGlobal.ApplicationDatabaseSettings);
            // The format is unlocked only around the assignment and save, then locked again.
            ApplicationGlobal.ApplicationDatabaseSettings.GLFormat.ReadOnly = false; 
            ApplicationGlobal.ApplicationDatabaseSettings.GLFormatString = glFormatString;
            BaseSettingsManager.Save(ApplicationGlobal.ApplicationDatabaseSettings);
            ApplicationGlobal.ApplicationDatabaseSettings.GLFormat.ReadOnly = true; 
            ApplicationDatabaseSettings.DeactivatedLinks.Clear(); 
        }

        /// <summary>
        /// Reads the settings table in the General Ledger database and returns its GLFormatString
        /// value. It returns an empty string when there is no connection info, no matching settings
        /// row, no such XML element, or any exception.
        /// </summary>
        private static string GetGLFormatStringFromGL()
        {
            try
            {
                DatabaseConnectionInformation glInfo = ExternalApplicationObjects.GetConnectionInfo(
                    ApplicationGlobal.ApplicationDatabaseSettings, ApplicationType.GeneralLedger);
                if (glInfo == null)
                {
                    return string.Empty;
                }

                string strSettings = string.Empty;
                using (LorreviaConnection cn = new LorreviaConnection(glInfo.DBType, glInfo.ConnectionString))
                {
                    cn.Open();
                    IBaseSettings glSettings = ApplicationGlobal.ApplicationDatabaseSettings; 
                    // The table name comes from this application's own settings object, but the
                    // query runs against the General Ledger connection.
                    string strSQL = "SELECT * FROM " + glSettings.TableName;
                    using (LorreviaCommand cmd = new LorreviaCommand(glInfo.DBType, strSQL, cn))
                    {
                        using (IDataReader reader = cmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                string name = reader["name"].ToString();
                                string value = reader["value"].ToString();

                                // If several rows match the key, the last one read wins.
                                if (name.Equals(BaseSettingsManager.BASE_SETTINGS_OBJECT_KEY,
                                        StringComparison.InvariantCultureIgnoreCase))
                                {
                                    strSettings = StringTools.GetString(value);
                                }
                            }
                            reader.Close();
                        }
                    }

                    if (string.IsNullOrEmpty(strSettings))
                    {
                        return string.Empty;
                    }

                    string retVal = string.Empty;
                    XmlDocument doc = new XmlDocument();
                    // A null resolver stops XmlDocument from fetching external DTDs or entities
                    // while loading.
                    doc.XmlResolver = null;
                    using (StringReader ioStr = new StringReader(strSettings))
                    {
                        doc.Load(ioStr);
                        // Looks only at the second top-level node, which is the root element when
                        // an XML declaration comes first. A document with one top-level node
                        // yields an empty string.
                        if (doc.ChildNodes.Count > 1)
                        {
                            foreach (XmlNode node in doc.ChildNodes[1].ChildNodes)
                            {
                                if (node.Name == "GLFormatString")
                                {
                                    retVal = node.InnerText;
                                }
                            }
                        }
                    }

                    return retVal;
                }
            }
            catch (Exception)
            {        
            }
            return string.Empty;
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.gridApplications = new LanbeLia.Controls.Common.BDataGridViewReadOnly();
            this.Application = new LanbeLia.Controls.Common.DataGridViewBTextBoxColumn();
            this.currentVersion = new LanbeLia.Controls.Common.DataGridViewBTextBoxColumn();
            this.requiredVersion = new LanbeLia.Controls.Common.DataGridViewBTextBoxColumn();
            this.okCancel1 = new LanbeLia.Controls.OkCancel();
            this.bevelLine1 = new LanbeLia.Controls.BevelLine();
            this.ckReadWarning = new LanbeLia.Controls.Common.BCheckBox();
            this.bLabel1 = new LanbeLia.Controls.Common.BLabel();
            this.bLabel2 = new LanbeLia.Controls.Common.BLabel();
            this.bLabel3 = new LanbeLia.Controls.Common.BLabel();
            ((System.ComponentModel.ISupportInitialize)(this.gridApplications)).BeginInit();
            this.SuspendLayout();
            // 
            // llHelpVideo
            // 
            this.llHelpVideo.LinkColor = System.Drawing.Color.Green;
            this.llHelpVideo.Location = new System.Drawing.Point(6, 336);
            // 
            // gridApplications
            // 
            this.gridApplications.AllowUserToAddRows = false;
            this.gridApplications.AllowUserToDeleteRows = false;
            this.gridApplications.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(245)))), ((int)(((byte)(251)))));
            this.gridApplications.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.gridApplications.AutoGenerateColumns = false;
            this.gridApplications.BackgroundColor = System.Drawing.Color.Silver;
            this.gridApplications.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.gridApplications.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(207)))), ((int)(((byte)(221)))), ((int)(((byte)(240)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 8.25F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridApplications.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.gridApplications.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridApplications.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Application,
            this.currentVersion,
            this.requiredVersion});
            this.gridApplications.EnableHeadersVisualStyles = false;
            this.gridApplications.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.gridApplications.GridColor = System.Drawing.Color.Silver;
            this.gridApplications.Location = new System.Drawing.Point(12, 52);
            this.gridApplications.MultiSelect = false;
            this.gridApplications.Name = "gridApplications";
            this.gridApplications.ReadOnly = true;
            this.gridApplications.RowHeadersVisible = false;
            this.gridApplications.RowLineCount = 1;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            this.gridApplications.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.gridApplications.RowTemplate.Height = 18;
            this.gridApplications.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridApplications.Size = new System.Drawing.Size(454, 141);
            this.gridApplications.TabIndex = 18;
            this.gridApplications.UseFullCustomPainting = false;
            // 
            // Application
            // 
            this.Application.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Application.HeaderText = "Application";
            this.Application.Name = "Application";
            this.Application.ReadOnly = true;
            this.Application.Width = 170;
            // 
            // currentVersion
            // 
            this.currentVersion.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.currentVersion.HeaderText = "Current Version";
            this.currentVersion.Name = "currentVersion";
            this.currentVersion.ReadOnly = true;
            // 
            // requiredVersion
            // 
            this.requiredVersion.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.requiredVersion.HeaderText = "Required Version";
            this.requiredVersion.Name = "requiredVersion";
            this.requiredVersion.ReadOnly = true;
            // 
            // okCancel1
            // 
            this.okCancel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okCancel1.ButtonColor = System.Drawing.Color.WhiteSmoke;
            this.okCancel1.CancelButtonText = "&Cancel";
            this.okCancel1.CanceledEnabled = false;
            this.okCancel1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.okCancel1.HorizontalAlignment = LanbeLia.Controls.ButtonAlignment.Right;
            this.okCancel1.Location = new System.Drawing.Point(290, 336);
            this.okCancel1.MaximumSize = new System.Drawing.Size(0, 23);
            this.okCancel1.MinimumSize = new System.Drawing.Size(176, 25);
            this.okCancel1.Name = "okCancel1";
            this.okCancel1.OkButtonText = "&OK";
            this.okCancel1.OkEnabled = true;
            this.okCancel1.ShowCancel = false;
            this.okCancel1.ShowOk = true;
            this.okCancel1.Size = new System.Drawing.Size(176, 25);
            this.okCancel1.TabIndex = 17;
            // 
            // bevelLine1
            // 
            this.bevelLine1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bevelLine1.Angle = 90;
            this.bevelLine1.Location = new System.Drawing.Point(6, 328);
            this.bevelLine1.Name = "bevelLine1";
            this.bevelLine1.Size = new System.Drawing.Size(460, 2);
            this.bevelLine1.TabIndex = 16;
            this.bevelLine1.TabStop = false;
            // 
            // ckReadWarning
            // 
            this.ckReadWarning.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ckReadWarning.AutoSize = true;
            this.ckReadWarning.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.ckReadWarning.Location = new System.Drawing.Point(12, 305);
            this.ckReadWarning.Name = "ckReadWarning";
            this.ckReadWarning.ReadOnly = false;
            this.ckReadWarning.Size = new System.Drawing.Size(388, 17);
            this.ckReadWarning.TabIndex = 19;
            this.ckReadWarning.Text = "I have read the above warning and am ready to continue into the program.";
            this.ckReadWarning.UseVisualStyleBackColor = true;
            // 
            // bLabel1
            // 
            this.bLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.bLabel1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel1.Location = new System.Drawing.Point(12, 15);
            this.bLabel1.Name = "bLabel1";
            this.bLabel1.Size = new System.Drawing.Size(454, 34);
            this.bLabel1.TabIndex = 20;
            this.bLabel1.Text = "The following applications are linked in your current Shared Database Group, how" +
    "ever the links have been disabled because their databases need to be updated:\r\n";
            // 
            // bLabel2
            // 
            this.bLabel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel2.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.bLabel2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel2.Location = new System.Drawing.Point(12, 227);
            this.bLabel2.Name = "bLabel2";
            this.bLabel2.Size = new System.Drawing.Size(454, 73);
            this.bLabel2.TabIndex = 21;
            this.bLabel2.Text = "Please update and open the application(s) listed above.\r\n\r\nOnce the linked appli" +
    "cations have been updated and opened, restarting the current application will r" +
    "e-enable the link.";
            // 
            // bLabel3
            // 
            this.bLabel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel3.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.bLabel3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel3.Location = new System.Drawing.Point(12, 202);
            this.bLabel3.Name = "bLabel3";
            this.bLabel3.Size = new System.Drawing.Size(454, 19);
            this.bLabel3.TabIndex = 22;
            this.bLabel3.Text = "Disabled Links!";
            this.bLabel3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // DisabledLinksForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(478, 373);
            this.Controls.Add(this.bLabel3);
            this.Controls.Add(this.bLabel2);
            this.Controls.Add(this.bLabel1);
            this.Controls.Add(this.ckReadWarning);
            this.Controls.Add(this.gridApplications);
            this.Controls.Add(this.okCancel1);
            this.Controls.Add(this.bevelLine1);
            this.Name = "DisabledLinksForm";
            this.Text = "Disabled Links Warning";
            this.Controls.SetChildIndex(this.bevelLine1, 0);
            this.Controls.SetChildIndex(this.okCancel1, 0);
            this.Controls.SetChildIndex(this.gridApplications, 0);
            this.Controls.SetChildIndex(this.ckReadWarning, 0);
            this.Controls.SetChildIndex(this.bLabel1, 0);
            this.Controls.SetChildIndex(this.bLabel2, 0);
            this.Controls.SetChildIndex(this.llHelpVideo, 0);
            this.Controls.SetChildIndex(this.bLabel3, 0);
            ((System.ComponentModel.ISupportInitialize)(this.gridApplications)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
