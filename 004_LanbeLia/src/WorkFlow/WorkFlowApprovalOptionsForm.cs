/*
 * A dialog that collects a brief reason, free notes and a target approval level, and hands them
 * back as an Options snapshot through Settings. Callers pass either the candidate next levels or a
 * fixed message, and OnLoad uses that to choose between a read-only text and a combo box.
 * SelectedLevel maps the combo's index back into the same list. OnClosing keeps an OK close from
 * going through while a required brief reason is empty. Settings reads the live controls each time
 * it is called.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using MelveTor.WorkFlow;
using LanbeLia.UserInterface;

namespace LanbeLia.WorkFlow
{
    public class WorkFlowApprovalOptionsForm : Dialog.Base.BRALANORForm
    {

        #region components

        private System.ComponentModel.IContainer components;
        private LanbeLia.Controls.OkCancel okCancel1;
        private LanbeLia.Controls.BevelLine bevelLine1;
        private LanbeLia.Controls.Common.BTextBox tbBriefReason;
        private LanbeLia.Controls.Common.BTextBox tbNotes;
        private LanbeLia.Controls.Common.BLabel bLabel1;
        private LanbeLia.Controls.Common.BLabel bLabel2;
        private LanbeLia.Controls.Common.BTableLayoutPanel tableLayoutPanel;
        private LanbeLia.Controls.Common.BPanel bPanel2;
        private LanbeLia.Controls.Common.BPanel bPanel1;
        private LanbeLia.Controls.Common.BReadOnlyField rtNextLevel;
        private LanbeLia.Controls.Common.BComboBox comboNextLevel;
        private LanbeLia.Controls.Common.BLabel lbApproveToNextLevel;
        #endregion

        #region class options

        public class Options
        {
            public string BriefReason = string.Empty;
            public string Notes = string.Empty;
            /// <summary>
            /// -1 means no level was chosen, the same value SelectedLevel returns when it cannot
            /// resolve one.
            /// </summary>
            public long NextLevelID = -1;
        }
        #endregion

        /// <summary>
        /// Combo index i matches element i, because OnLoad adds the names in list order.
        /// </summary>
        List<WorkFlowDataSet.FlowLevelsRow> listNextLevels;
        public  Options Settings
        {
            get
            {
                Options ret = new Options();
                ret.BriefReason=this.tbBriefReason.Text;  
                ret.Notes=this.tbNotes.Text;
                ret.NextLevelID = SelectedLevel;
                return ret;
            }
        }

        /// <summary>
        /// With a single entry the combo is hidden and left empty, so that entry's id is returned
        /// directly. With three levels and combo index 2, the third row's id is returned.
        /// </summary>
        private long SelectedLevel
        {
            get 
            {
                if (this.listNextLevels == null) return -1;
                if(listNextLevels.Count == 1)
                {
                    return listNextLevels[0].id;
                }
                if (this.comboNextLevel.SelectedIndex<0) 
                    return -1;
                return listNextLevels[this.comboNextLevel.SelectedIndex].id;
            }
        }

        public bool RequireBriefReason { get; set; }

        public string ApprovalLevelMessage { get; set; }

        public WorkFlowApprovalOptionsForm(List<WorkFlowDataSet.FlowLevelsRow> listLevels)
            : this()
        {
            this.listNextLevels = listLevels;
        }

        public WorkFlowApprovalOptionsForm(string approvalLevelMessage)
            : this()
        {
            this.ApprovalLevelMessage = approvalLevelMessage;
        }

        public WorkFlowApprovalOptionsForm()
        {
            InitializeComponent();
            // The brief reason is capped at 49 characters.
            this.tbBriefReason.MaxLength = 49;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (ControlTools.DesignMode()) return;
            // A non-empty message takes precedence over the list, so the read-only field shows the
            // message even when levels were supplied.
            if( ! string.IsNullOrEmpty( ApprovalLevelMessage) || (listNextLevels != null && listNextLevels.Count == 1))
            {
                this.comboNextLevel.Visible = false;
                this.rtNextLevel.Visible = true;

                if (!string.IsNullOrEmpty(ApprovalLevelMessage))
                {
                    this.rtNextLevel.Text = ApprovalLevelMessage;
                }
                else
                {
                    this.rtNextLevel.Text = listNextLevels[0].name;
                }
                // The first row shrinks to the read-only field's bottom plus 4 pixels. With the
                // designer's Y of 6 and height of 13, that gives 23 instead of 35.
                this.tableLayoutPanel.RowStyles[0].Height = rtNextLevel.Location.Y+rtNextLevel.Height+4;  
            }
            else
            {
                this.comboNextLevel.Items.Clear();
                if (listNextLevels != null)
                foreach (WorkFlowDataSet.FlowLevelsRow row in listNextLevels)
                {
                    this.comboNextLevel.Items.Add(row.name);
                }

                // An empty or null list leaves the combo without a selection, so SelectedLevel
                // yields -1.
                if (this.comboNextLevel.Items.Count > 0)
                    this.comboNextLevel.SelectedIndex = 0;
            }
            this.comboNextLevel.ReadOnly = false;
    

            this.tbBriefReason.Select();
            this.tbBriefReason.Focus();
        }
        /// <summary>
        /// On OK, the result is reset to None and the close is cancelled before the check, so the
        /// early return keeps the dialog open. OK is restored only after validation passes. Cancel
        /// and other results skip the check entirely.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            if (this.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                this.DialogResult = System.Windows.Forms.DialogResult.None;
                e.Cancel = true;
                // Only an empty string fails, so a reason made only of spaces is accepted.
                if (this.RequireBriefReason && string.IsNullOrEmpty(this.tbBriefReason.Text))
                {
                    BalloonTip.Show(this.tbBriefReason, "Error", "You must enter a note.");
                 
                    return;
                }
                e.Cancel = false;
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
            }
            //bit messy here but we don't want to ever stop the user from getting out this way
            base.OnClosing(e);
        }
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.okCancel1 = new LanbeLia.Controls.OkCancel();
            this.bevelLine1 = new LanbeLia.Controls.BevelLine();
            this.tbBriefReason = new LanbeLia.Controls.Common.BTextBox();
            this.tbNotes = new LanbeLia.Controls.Common.BTextBox();
            this.bLabel1 = new LanbeLia.Controls.Common.BLabel();
            this.bLabel2 = new LanbeLia.Controls.Common.BLabel();
            this.tableLayoutPanel = new LanbeLia.Controls.Common.BTableLayoutPanel();
            this.bPanel2 = new LanbeLia.Controls.Common.BPanel();
            this.bPanel1 = new LanbeLia.Controls.Common.BPanel();
            this.rtNextLevel = new LanbeLia.Controls.Common.BReadOnlyField();
            this.comboNextLevel = new LanbeLia.Controls.Common.BComboBox();
            this.lbApproveToNextLevel = new LanbeLia.Controls.Common.BLabel();
            this.tableLayoutPanel.SuspendLayout();
            this.bPanel2.SuspendLayout();
            this.bPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // okCancel1
            // 
            this.okCancel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okCancel1.ButtonColor = System.Drawing.Color.WhiteSmoke;
            this.okCancel1.CancelButtonText = "&Cancel";
            this.okCancel1.CanceledEnabled = true;
            this.okCancel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.okCancel1.HorizontalAlignment = LanbeLia.Controls.ButtonAlignment.Right;
            this.okCancel1.Location = new System.Drawing.Point(323, 318);
            this.okCancel1.MaximumSize = new System.Drawing.Size(0, 23);
            this.okCancel1.MinimumSize = new System.Drawing.Size(176, 25);
            this.okCancel1.Name = "okCancel1";
            this.okCancel1.OkButtonText = "&OK";
            this.okCancel1.OkEnabled = true;
            this.okCancel1.ShowCancel = true;
            this.okCancel1.ShowOk = true;
            this.okCancel1.Size = new System.Drawing.Size(176, 25);
            this.okCancel1.TabIndex = 1;
            // 
            // bevelLine1
            // 
            this.bevelLine1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.bevelLine1.Angle = 90;
            this.bevelLine1.Location = new System.Drawing.Point(12, 310);
            this.bevelLine1.Name = "bevelLine1";
            this.bevelLine1.Size = new System.Drawing.Size(487, 2);
            this.bevelLine1.TabIndex = 5;
            this.bevelLine1.TabStop = false;
            // 
            // tbBriefReason
            // 
            this.tbBriefReason.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tbBriefReason.BackColor = System.Drawing.SystemColors.Window;
            this.tbBriefReason.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbBriefReason.ForeColor = System.Drawing.Color.Maroon;
            this.tbBriefReason.Location = new System.Drawing.Point(6, 19);
            this.tbBriefReason.Name = "tbBriefReason";
            this.tbBriefReason.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbBriefReason.Size = new System.Drawing.Size(472, 21);
            this.tbBriefReason.TabIndex = 1;
            // 
            // tbNotes
            // 
            this.tbNotes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tbNotes.BackColor = System.Drawing.SystemColors.Window;
            this.tbNotes.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbNotes.ForeColor = System.Drawing.Color.Maroon;
            this.tbNotes.Location = new System.Drawing.Point(6, 60);
            this.tbNotes.Multiline = true;
            this.tbNotes.Name = "tbNotes";
            this.tbNotes.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbNotes.Size = new System.Drawing.Size(472, 194);
            this.tbNotes.TabIndex = 3;
            // 
            // bLabel1
            // 
            this.bLabel1.AutoSize = true;
            this.bLabel1.BackColor = System.Drawing.Color.FromArgb(232, 232, 232);
            this.bLabel1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel1.Location = new System.Drawing.Point(6, 3);
            this.bLabel1.Name = "bLabel1";
            this.bLabel1.Size = new System.Drawing.Size(59, 13);
            this.bLabel1.TabIndex = 0;
            this.bLabel1.Text = "Brief Note:";
            // 
            // bLabel2
            // 
            this.bLabel2.AutoSize = true;
            this.bLabel2.BackColor = System.Drawing.Color.FromArgb(232, 232, 232);
            this.bLabel2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel2.Location = new System.Drawing.Point(6, 44);
            this.bLabel2.Name = "bLabel2";
            this.bLabel2.Size = new System.Drawing.Size(39, 13);
            this.bLabel2.TabIndex = 2;
            this.bLabel2.Text = "Notes:";
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.BackColor = System.Drawing.Color.FromArgb(232, 232, 232);
            this.tableLayoutPanel.ColumnCount = 1;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Controls.Add(this.bPanel1, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.bPanel2, 0, 1);
            this.tableLayoutPanel.Location = new System.Drawing.Point(12, 12);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 2;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(487, 300);
            this.tableLayoutPanel.TabIndex = 0;
            // 
            // bPanel2
            // 
            this.bPanel2.BackColor = System.Drawing.Color.FromArgb(232, 232, 232);
            this.bPanel2.Controls.Add(this.tbBriefReason);
            this.bPanel2.Controls.Add(this.bLabel1);
            this.bPanel2.Controls.Add(this.bLabel2);
            this.bPanel2.Controls.Add(this.tbNotes);
            this.bPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bPanel2.Location = new System.Drawing.Point(3, 38);
            this.bPanel2.Name = "bPanel2";
            this.bPanel2.Size = new System.Drawing.Size(481, 259);
            this.bPanel2.TabIndex = 1;
            // 
            // bPanel1
            // 
            this.bPanel1.BackColor = System.Drawing.Color.FromArgb(232, 232, 232);
            this.bPanel1.Controls.Add(this.rtNextLevel);
            this.bPanel1.Controls.Add(this.comboNextLevel);
            this.bPanel1.Controls.Add(this.lbApproveToNextLevel);
            this.bPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bPanel1.Location = new System.Drawing.Point(3, 3);
            this.bPanel1.Name = "bPanel1";
            this.bPanel1.Size = new System.Drawing.Size(481, 29);
            this.bPanel1.TabIndex = 6;
            // 
            // rtNextLevel
            // 
            this.rtNextLevel.AutoSize = true;
            this.rtNextLevel.BackColor = System.Drawing.Color.FromArgb(232, 232, 232);
            this.rtNextLevel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtNextLevel.ForeColor = System.Drawing.Color.Navy;
            this.rtNextLevel.Location = new System.Drawing.Point(105, 6);
            this.rtNextLevel.Name = "rtNextLevel";
            this.rtNextLevel.Size = new System.Drawing.Size(88, 13);
            this.rtNextLevel.TabIndex = 3;
            this.rtNextLevel.Text = "bReadOnlyField1";
            this.rtNextLevel.UseMnemonic = false;
            this.rtNextLevel.Visible = false;
            // 
            // comboNextLevel
            // 
            this.comboNextLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboNextLevel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboNextLevel.ForeColor = System.Drawing.Color.Green;
            this.comboNextLevel.FormattingEnabled = true;
            this.comboNextLevel.Location = new System.Drawing.Point(105, 3);
            this.comboNextLevel.Name = "comboNextLevel";
            this.comboNextLevel.Size = new System.Drawing.Size(231, 21);
            this.comboNextLevel.TabIndex = 4;
            // 
            // lbApproveToNextLevel
            // 
            this.lbApproveToNextLevel.AutoSize = true;
            this.lbApproveToNextLevel.BackColor = System.Drawing.Color.FromArgb(232, 232, 232);
            this.lbApproveToNextLevel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbApproveToNextLevel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbApproveToNextLevel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbApproveToNextLevel.Location = new System.Drawing.Point(4, 6);
            this.lbApproveToNextLevel.Name = "lbApproveToNextLevel";
            this.lbApproveToNextLevel.Size = new System.Drawing.Size(95, 13);
            this.lbApproveToNextLevel.TabIndex = 2;
            this.lbApproveToNextLevel.Text = "Approve To Level:";
            // 
            // WorkFlowApprovalOptionsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(511, 355);
            this.Controls.Add(this.tableLayoutPanel);
            this.Controls.Add(this.bevelLine1);
            this.Controls.Add(this.okCancel1);
            this.Name = "WorkFlowApprovalOptionsForm";
            this.Text = "Approval Options";
            this.tableLayoutPanel.ResumeLayout(false);
            this.bPanel2.ResumeLayout(false);
            this.bPanel2.PerformLayout();
            this.bPanel1.ResumeLayout(false);
            this.bPanel1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
