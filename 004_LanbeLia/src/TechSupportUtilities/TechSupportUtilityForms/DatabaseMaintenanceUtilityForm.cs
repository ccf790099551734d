/*
 * Lets the user pick database maintenance actions from a checked list and a target database, then
 * runs the chosen actions through a progress dialog. The constructor builds the four utilities and
 * sets their first check states, and only then hooks up the button and ItemCheck handlers. The
 * ItemCheck handler keeps the Rebuild Indexes item greyed while either shrink item is checked. The
 * Run handler gathers the fully checked items, requires enterprise administrator access, offers a
 * backup, and builds a DBMaintenanceProcess for the selected database. It then reports the error,
 * cancellation or success and closes the form only on success.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using LanbeLia.Database;
using LanbeLia.Dialog.Common;
using LanbeLia.Dialog.Base;
using LanbeLia.Security;
using LanbeLia.Settings;
using LanbeLia.Tools;
using LanbeLia.UserInterface;

using MelveTor.Data;
using MelveTor.Processes.Misc;
using MelveTor.Threading;
using MelveTor.Tools;

namespace LanbeLia.TechSupportUtilities.TechSupportUtilityForms
{
    public class DatabaseMaintenanceUtilityForm : BRALANORForm
    {
        #region Private Members

        /// <summary>
        /// Holds the four utilities in display order; the checked list box shows these same
        /// objects, so each list item is cast back to DbMaintenanceUtility.
        /// </summary>
        private List<DbMaintenanceUtility> _Utilities = new List<DbMaintenanceUtility>();

        #endregion Private Members

        #region Constructors

        public DatabaseMaintenanceUtilityForm()
            : base()
        {
            InitializeComponent();

            // This runs before the ItemCheck handler is attached at the end of the constructor, so
            // setting the first check states does not trigger the rebuild and shrink logic.
            FillUtilitiesList();
            // Index 0 is "Application Database", the first combo item added in
            // InitializeComponent.
            comboDatabase.SelectedIndex = 0;

            // Hook up the event handlers for the buttons
            btnCancel.Click += new EventHandler(btnCancel_Click);
            btnRun.Click += new EventHandler(btnRun_Click);
            clbUtilities.ItemCheck += new ItemCheckEventHandler(clbUtilities_ItemCheck);
        }

        #endregion Constructors

        /// <summary>
        /// Both shrink items start checked, so Rebuild Indexes starts Indeterminate, matching the
        /// state the ItemCheck handler keeps.
        /// </summary>
        private void FillUtilitiesList()
        {
            _Utilities.Add(new DbMaintenanceUtility("Set Database Simple Recovery Mode",
                    new DatabaseMaintenanceUtilityAction(DbMaintenanceTools.SetDatabaseSimpleRecoveryMode)));
            _Utilities.Add(new DbMaintenanceUtility("Shrink Database Log File (Truncate Only)",
                    new DatabaseMaintenanceUtilityAction(DbMaintenanceTools.ShrinkDbLogFile)));
            _Utilities.Add(new DbMaintenanceUtility("Shrink Database",
                    new DatabaseMaintenanceUtilityAction(DbMaintenanceTools.ShrinkDatabase)));
            _Utilities.Add(new DbMaintenanceUtility("Rebuild Database Indexes",
                    new DatabaseMaintenanceUtilityAction(DbMaintenanceTools.RebuildDbIndexes)));

            clbUtilities.Items.Clear();
            clbUtilities.Items.AddRange(_Utilities.ToArray());
            for (int i = 0; i < clbUtilities.Items.Count; i++)
            {
                // Items are matched by exact display text, here and in clbUtilities_ItemCheck, so
                // renaming a utility means changing these string tests too.
                if ((clbUtilities.Items[i] as DbMaintenanceUtility).Text == "Rebuild Database Indexes")
                {
                    clbUtilities.SetItemCheckState(i, CheckState.Indeterminate);
                }
                else
                {
                    clbUtilities.SetItemChecked(i, true);
                }
            }
        }

        #region Event Handlers

        private void btnRun_Click(object sender, EventArgs e)
        {
            // Build the list of selected actions
            List<DbMaintenanceUtility> selectedUtilities = new List<DbMaintenanceUtility>();
            // CheckedIndices also lists Indeterminate items, so the Checked test leaves out a
            // greyed Rebuild Indexes. With the default states, three actions are selected and the
            // rebuild is skipped.
            foreach (int index in clbUtilities.CheckedIndices)
            {
                if (clbUtilities.GetItemCheckState(index) == CheckState.Checked)
                {
                    selectedUtilities.Add(clbUtilities.Items[index] as DbMaintenanceUtility);
                }
            }

            // With nothing fully checked, the handler returns silently, before the access check or
            // any prompt.
            if (selectedUtilities.Count <= 0)
            {
                // User did not select anything to do
                return;
            }

            // A failed access check ends the handler before the backup prompt, and nothing runs.
            if (!SecurityManager.CheckEnterpriseAdminAccess(@"You must be an enterprise administrator to perform database maintenance."))
            {
                return;
            }

            DialogResult backupAnswer = BMessageBox.ShowYesNoQuestion("It is recommended that you create a backup of your database before continuing." +
                    "\n\nWould you like to backup your database?");
            if (backupAnswer == DialogResult.Yes)
            {
                // The backup dialog uses DatabaseSettings.ConnectionInformation, not the dbInfo
                // chosen from the combo below.
                using (BackupDatabase backupDbDialog = new BackupDatabase(ApplicationGlobal.DatabaseSettings.ConnectionInformation))
                {
                    backupDbDialog.ShowDialog();
                }
            }

            bool appDbMode = true;
            // Any index above 0, which in practice is only "Administration Database", switches to
            // the administration settings' DbInfo.
            if (comboDatabase.SelectedIndex > 0)
            {
                appDbMode = false;
            }

            // Create the maintenance process
            DatabaseConnectionInformation dbInfo = (appDbMode) ? ApplicationGlobal.ApplicationDatabaseSettings.DbInfo :
                    ApplicationGlobal.AdministrationSettings.DbInfo;
            // The process receives the selected utilities in list order, so they run in the order
            // FillUtilitiesList added them.
            DBMaintenanceProcess process = new DBMaintenanceProcess(dbInfo, selectedUtilities);

            using (ProgressDialog progressDialog = new ProgressDialog(process, @"Performing Database Maintenance...",
                    @"Performing Database Maintenance..."))
            {
                // The marquee mode and the hidden cancel button mean the dialog shows no step
                // count and the user cannot stop it; MinimumDisplayTime keeps it up for at least
                // 2000.
                progressDialog.DisplayCancelButton = false;
                progressDialog.SetStartAsMarqueeProgressMode();
                progressDialog.MinimumDisplayTime = 2000;
                progressDialog.ShowDialog();

                // On Error or Cancelled, the handler returns and leaves this form open so the user
                // can try again.
                if (progressDialog.Result == CompletionResult.Error)
                {
                    BMessageBoxWithDetails.Show(@"DB Maintencance Utility Failed.", @"Utility Error", process.ProcessException, MessageBoxButtons.OK,
                            MessageBoxIcon.Hand);
                    return;
                }
                else if (progressDialog.Result == CompletionResult.Cancelled)
                {
                    BMessageBox.Show(@"DB Maintencance Utility Cancelled.", @"Utility Cancelled", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
            }

            // A run that completes in the dialog can still report failure through ErrorCode; that
            // also leaves the form open.
            if (!process.ErrorCode.Success)
            {
                MiscTools.DisplayError(process.ErrorCode, false, false);
                return;
            }

            BMessageBox.ShowInformation(@"Database Maintenance process successful!");
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// ItemCheck fires before the change is applied, so GetItemCheckState still returns the old
        /// state for e.Index and the new one is in e.NewValue. For example, with both shrinks
        /// checked and rebuild grey, unchecking the log shrink finds shrinkIsChecked true and
        /// leaves the rebuild grey. Then unchecking Shrink Database finds shrinklogIsChecked false
        /// and checks the rebuild again.
        /// </summary>
        private void clbUtilities_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            string actionText = (clbUtilities.Items[e.Index] as DbMaintenanceUtility).Text;
            // Only Set Database Simple Recovery Mode fails this test, and its changes affect no
            // other item.
            if (actionText != "Rebuild Database Indexes" && !actionText.Contains("Shrink"))
            {
                return;
            }

            // We've got a little extra logic here because the rebuild and shrink actions depend on each other:
            // Checking a shrink action greys out the Rebuild Indexes option.
            // Unchecking the last checked shrink action restores the check on the Rebuild Indexes option.
            // While a shrink action is checked, unchecking the Rebuild Indexes option greys it out instead.
            int rebuildIndex = 0;
            // Indices default to 0 if a text is not found, which is the recovery-mode item.
            int shrinklogIndex = 0;
            int shrinkIndex = 0;
            for (int item = 0; item < clbUtilities.Items.Count; item++)
            {
                if ((clbUtilities.Items[item] as DbMaintenanceUtility).Text == "Rebuild Database Indexes")
                {
                    rebuildIndex = item;
                }
                if ((clbUtilities.Items[item] as DbMaintenanceUtility).Text == "Shrink Database Log File (Truncate Only)")
                {
                    shrinklogIndex = item;
                }
                if ((clbUtilities.Items[item] as DbMaintenanceUtility).Text == "Shrink Database")
                {
                    shrinkIndex = item;
                }
            }

            bool shrinklogIsChecked = (clbUtilities.GetItemCheckState(shrinklogIndex) == CheckState.Checked);
            bool shrinkIsChecked = (clbUtilities.GetItemCheckState(shrinkIndex) == CheckState.Checked);

            // If we're unchecking the rebuild indexes option while a shrink option is checked, grey it out instead
            if (e.Index == rebuildIndex && e.NewValue == CheckState.Unchecked && (shrinklogIsChecked || shrinkIsChecked))
            {
                // Assigning e.NewValue replaces the pending change, so the user's uncheck turns
                // into greyed instead.
                e.NewValue = CheckState.Indeterminate;
            }
            // If we're checking a shrink box, we grey out the Rebuild indexes option
            // If we uncheck the last shrink option, we restore the check on rebuild
            else if (e.Index == shrinklogIndex || e.Index == shrinkIndex)
            {
                if (e.NewValue == CheckState.Checked)
                {
                    // This SetItemCheckState call fires ItemCheck again for the rebuild item. That
                    // nested call does nothing, because Indeterminate is not Unchecked and the
                    // rebuild index is not a shrink index.
                    clbUtilities.SetItemCheckState(rebuildIndex, CheckState.Indeterminate);
                }
                else if (e.Index == shrinklogIndex && e.NewValue == CheckState.Unchecked && !shrinkIsChecked)
                {
                    // This runs only when no other shrink stays checked; the nested ItemCheck for
                    // Checked on the rebuild item also does nothing.
                    clbUtilities.SetItemCheckState(rebuildIndex, CheckState.Checked);
                }
                else if (e.Index == shrinkIndex && e.NewValue == CheckState.Unchecked && !shrinklogIsChecked)
                {
                    clbUtilities.SetItemCheckState(rebuildIndex, CheckState.Checked);
                }
            }
        }

        #endregion Event Handlers

        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">Whether to dispose managed objects.</param>
        protected override void Dispose(bool disposing)
        {
            // components is only set by the designer when non-visual components exist, so it may
            // be null here.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Dispose

        #region Designer Generated Code

        private System.ComponentModel.IContainer components;
        private LanbeLia.Controls.Common.BButton btnCancel;
        private LanbeLia.Controls.Common.BButton btnRun;
        private LanbeLia.Controls.BevelLine bevelLine1;
        private LanbeLia.Controls.Common.BLabel lblMessageText;
        private LanbeLia.Controls.Common.BLabel bLabel2;
        /// <summary>
        /// The order of the combo items matters: the constructor and btnRun_Click treat index 0 as
        /// the application database and any higher index as the administration database.
        /// </summary>
        private LanbeLia.Controls.Common.BComboBox comboDatabase;
        private LanbeLia.Controls.Common.BWinGroupBox groupBoxUtilities;
        private LanbeLia.Controls.Common.BCheckedListBox clbUtilities;

        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancel = new LanbeLia.Controls.Common.BButton();
            this.btnRun = new LanbeLia.Controls.Common.BButton();
            this.bevelLine1 = new LanbeLia.Controls.BevelLine();
            this.lblMessageText = new LanbeLia.Controls.Common.BLabel();
            this.bLabel2 = new LanbeLia.Controls.Common.BLabel();
            this.comboDatabase = new LanbeLia.Controls.Common.BComboBox();
            this.groupBoxUtilities = new LanbeLia.Controls.Common.BWinGroupBox();
            this.clbUtilities = new LanbeLia.Controls.Common.BCheckedListBox();
            this.groupBoxUtilities.SuspendLayout();
            this.SuspendLayout();
            // 
            // llHelpVideo
            // 
            this.llHelpVideo.LinkColor = System.Drawing.Color.Green;
            this.llHelpVideo.Location = new System.Drawing.Point(12, 337);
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
            this.btnCancel.Location = new System.Drawing.Point(289, 328);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.ReadOnly = false;
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            // 
            // btnRun
            // 
            this.btnRun.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRun.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnRun.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.btnRun.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRun.ForeColor = System.Drawing.Color.Black;
            this.btnRun.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnRun.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRun.Location = new System.Drawing.Point(208, 328);
            this.btnRun.Name = "btnRun";
            this.btnRun.ReadOnly = false;
            this.btnRun.Size = new System.Drawing.Size(75, 23);
            this.btnRun.TabIndex = 7;
            this.btnRun.Text = "&Run";
            this.btnRun.UseVisualStyleBackColor = false;
            // 
            // bevelLine1
            // 
            this.bevelLine1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bevelLine1.Angle = 90;
            this.bevelLine1.Location = new System.Drawing.Point(12, 320);
            this.bevelLine1.Name = "bevelLine1";
            this.bevelLine1.Size = new System.Drawing.Size(352, 2);
            this.bevelLine1.TabIndex = 8;
            this.bevelLine1.TabStop = false;
            // 
            // lblMessageText
            // 
            this.lblMessageText.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.lblMessageText.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblMessageText.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMessageText.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblMessageText.Location = new System.Drawing.Point(13, 13);
            this.lblMessageText.Name = "lblMessageText";
            this.lblMessageText.Size = new System.Drawing.Size(351, 40);
            this.lblMessageText.TabIndex = 9;
            this.lblMessageText.Text = "These utilities change how a database is saved on disk and are for use prior to s" +
                "hipping to a customer.";
            // 
            // bLabel2
            // 
            this.bLabel2.AutoSize = true;
            this.bLabel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel2.Location = new System.Drawing.Point(13, 59);
            this.bLabel2.Name = "bLabel2";
            this.bLabel2.Size = new System.Drawing.Size(57, 13);
            this.bLabel2.TabIndex = 11;
            this.bLabel2.Text = "Database:";
            // 
            // comboDatabase
            // 
            this.comboDatabase.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboDatabase.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboDatabase.ForeColor = System.Drawing.Color.Green;
            this.comboDatabase.FormattingEnabled = true;
            this.comboDatabase.Items.AddRange(new object[] {
            "Application Database",
            "Administration Database"});
            this.comboDatabase.Location = new System.Drawing.Point(77, 56);
            this.comboDatabase.Name = "comboDatabase";
            this.comboDatabase.Size = new System.Drawing.Size(206, 21);
            this.comboDatabase.TabIndex = 12;
            // 
            // groupBoxUtilities
            // 
            this.groupBoxUtilities.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxUtilities.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.groupBoxUtilities.Controls.Add(this.clbUtilities);
            this.groupBoxUtilities.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxUtilities.Location = new System.Drawing.Point(13, 83);
            this.groupBoxUtilities.Name = "groupBoxUtilities";
            this.groupBoxUtilities.Size = new System.Drawing.Size(351, 231);
            this.groupBoxUtilities.TabIndex = 13;
            this.groupBoxUtilities.TabStop = false;
            this.groupBoxUtilities.Text = "Maintenance Utilities";
            // 
            // clbUtilities
            // 
            this.clbUtilities.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.clbUtilities.FormattingEnabled = true;
            this.clbUtilities.Location = new System.Drawing.Point(6, 29);
            this.clbUtilities.Name = "clbUtilities";
            this.clbUtilities.Size = new System.Drawing.Size(339, 196);
            this.clbUtilities.TabIndex = 14;
            // 
            // DatabaseMaintenanceUtilityForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(376, 363);
            this.Controls.Add(this.groupBoxUtilities);
            this.Controls.Add(this.comboDatabase);
            this.Controls.Add(this.bLabel2);
            this.Controls.Add(this.lblMessageText);
            this.Controls.Add(this.bevelLine1);
            this.Controls.Add(this.btnRun);
            this.Controls.Add(this.btnCancel);
            this.Name = "DatabaseMaintenanceUtilityForm";
            this.Text = "Database Maintenance Utility";
            this.Controls.SetChildIndex(this.btnCancel, 0);
            this.Controls.SetChildIndex(this.btnRun, 0);
            this.Controls.SetChildIndex(this.bevelLine1, 0);
            this.Controls.SetChildIndex(this.lblMessageText, 0);
            this.Controls.SetChildIndex(this.bLabel2, 0);
            this.Controls.SetChildIndex(this.comboDatabase, 0);
            this.Controls.SetChildIndex(this.groupBoxUtilities, 0);
            this.Controls.SetChildIndex(this.llHelpVideo, 0);
            this.groupBoxUtilities.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
