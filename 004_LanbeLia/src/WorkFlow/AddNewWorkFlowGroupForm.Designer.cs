namespace LanbeLia.WorkFlow
{
    using LanbeLia.Controls;
    using LanbeLia.Controls.Common;
    using LanbeLia.Dialog.Base;
    using LanbeLia.UserInterface;
    using MelveTor.WorkFlow;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.ComponentModel;
    using System.Windows.Forms;
    

    public class AddNewWorkFlowGroupForm : BRALANORForm
    {
        private MelveTor.WorkFlow.WorkFlowTools workFlowTools;

        public bool CopyFromExisting
        { 
            get
            {
                return rbCopyFromExisting.Checked;
            }
        }

        public string ExistingGroup
        {
            get
            {
                return comboCopyFrom.SelectedItem.ToType<string>();
            }
        }

        public string NewGroupName
        { 
            get
            {
                return tbNewGroupName.Text;
            }
        }

        public AddNewWorkFlowGroupForm(MelveTor.WorkFlow.WorkFlowTools workFlowTools)
        {
            InitializeComponent();
            this.workFlowTools = workFlowTools;
            CommitControlData += new CommitControlDataEvent(AddNewWorkFlowGroupForm_CommitControlData);
            rbCopyFromExisting.Checked = false;
            rbBlankGroup.Checked = true;

            comboCopyFrom.Items.Clear();
            comboCopyFrom.IndexBased = false;
            foreach (var flowGroup in workFlowTools.DataSet.FlowGroups)
            {
                if (flowGroup.RowState != DataRowState.Deleted)
                {
                    comboCopyFrom.Items.Add(flowGroup.groupName);
                }
            }
            if (comboCopyFrom.Items.Count > 0)
            {
                comboCopyFrom.SelectedIndex = 0;
            }
            okCancel1.OkClicked += new EventHandler(okCancel1_OkClicked);
        }

        void AddNewWorkFlowGroupForm_CommitControlData(object previousValue, Control control, System.ComponentModel.CancelEventArgs e)
        {
            if (control == rbBlankGroup || control == rbCopyFromExisting)
            {
                comboCopyFrom.Enabled = rbCopyFromExisting.Checked;
            }
        }
        
        void okCancel1_OkClicked(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.None;
            if (NewGroupName.IsNullOrEmpty())
            {
                BalloonTip.Show(tbNewGroupName, "Error", "You must select a name for the new group");
                return;
            }
            foreach (var flowGroup in workFlowTools.DataSet.FlowGroups)
            {
                if (flowGroup.RowState != DataRowState.Deleted &&
                    NewGroupName.ToLower() == flowGroup.groupName.ToLower())
                {
                    BalloonTip.Show(tbNewGroupName, "Error", "The name '" + NewGroupName + "' is already used.  You must enter a unique name for the new group.");
                    return;
                }
            }
            if (CopyFromExisting)
            {
                if (!CopyExistingToNewGroup())
                {
                    return;
                }
            }
            else
            {
                if (!CreateNewBlankGroup())
                {
                    return;
                }
            }
            this.DialogResult = DialogResult.OK;
        }

        private bool CreateNewBlankGroup()
        {
            workFlowTools.AddNewWorkFlowGroup(
                workFlowTools.DataSet,
                NewGroupName);
            workFlowTools.AddDefaultsToWorkFlowGroup(
                workFlowTools.DataSet,
                workFlowTools.DataSet.FlowGroups[workFlowTools.DataSet.FlowGroups.Count - 1]);
            return true;
        }

        private bool CopyExistingToNewGroup()
        {
            var dataSet = workFlowTools.DataSet;
            WorkFlowDataSet.FlowGroupsRow copyFrom = null;
            foreach (var flowGroup in dataSet.FlowGroups)
            {
                if (flowGroup.RowState != DataRowState.Deleted &&
                    flowGroup.groupName.ToLower() == ExistingGroup.ToLower())
                {
                    copyFrom = flowGroup;
                    break;
                }
            }
            if (copyFrom == null)
            {
                BalloonTip.Show(comboCopyFrom, "Error", "Could not locate group '" + ExistingGroup + "'");
                return false;
            }

            var newFlowGroup = dataSet.FlowGroups.NewFlowGroupsRow();
            newFlowGroup.FillColumnsFrom(copyFrom);
            newFlowGroup.groupName = NewGroupName;
            newFlowGroup.isDefaultGroup = 0;
            dataSet.FlowGroups.AddFlowGroupsRow(newFlowGroup);

            //
            // create new properties
            //
            foreach (var flowGroupPropertyRow in copyFrom.GetFlowGroupPropertiesRows())
            {
                if (flowGroupPropertyRow.RowState != DataRowState.Deleted &&
                    flowGroupPropertyRow.flowGroupID == copyFrom.id &&
                        !(flowGroupPropertyRow.fieldName.ToLower() == "blanketPOGroup".ToLower()) &&
                        !(flowGroupPropertyRow.fieldName.ToLower() == "allowBidsAfterLevel".ToLower()))
                {
                    var newFlowGroupProperty = dataSet.FlowGroupProperties.NewFlowGroupPropertiesRow();
                    newFlowGroupProperty.FillColumnsFrom(flowGroupPropertyRow);
                    newFlowGroupProperty.flowGroupID = newFlowGroup.id;
                    dataSet.FlowGroupProperties.AddFlowGroupPropertiesRow(newFlowGroupProperty);
                }
            }

            var flowLevelMap = new Dictionary<long, long>();

            //
            // create new levels
            //
            foreach (var flowLevelRow in copyFrom.GetFlowLevelsRows())
            {
                if (flowLevelRow.RowState != DataRowState.Deleted &&
                    flowLevelRow.flowGroupID == copyFrom.id)
                {
                    var newFlowLevel = dataSet.FlowLevels.NewFlowLevelsRow();
                    newFlowLevel.FillColumnsFrom(flowLevelRow);
                    newFlowLevel.flowGroupID = newFlowGroup.id;
                    dataSet.FlowLevels.AddFlowLevelsRow(newFlowLevel);
                    flowLevelMap[flowLevelRow.id] = newFlowLevel.id;

                    //
                    // create new flow distributions for each level
                    //
                    foreach (var flowDistributionRow in flowLevelRow.GetFlowDistributionsRows())
                    {
                        if (flowDistributionRow.RowState != DataRowState.Deleted &&
                            flowDistributionRow.flowGroupID == copyFrom.id &&
                                flowDistributionRow.flowLevelID == flowLevelRow.id)
                        {
                            var newFlowDistribution = dataSet.FlowDistributions.NewFlowDistributionsRow();
                            newFlowDistribution.FillColumnsFrom(flowDistributionRow);
                            newFlowDistribution.flowGroupID = newFlowGroup.id;
                            newFlowDistribution.flowLevelID = newFlowLevel.id;
                            dataSet.FlowDistributions.AddFlowDistributionsRow(newFlowDistribution);
                        }
                    }

                    //
                    // create new flow level properties
                    //
                    foreach (var flowLevelPropertyRow in flowLevelRow.GetFlowLevelPropertiesRows())
                    {
                        if (flowLevelPropertyRow.RowState != DataRowState.Deleted &&
                            flowLevelPropertyRow.flowGroupID == copyFrom.id &&
                                flowLevelPropertyRow.flowLevelID == flowLevelRow.id)
                        {
                            var newFlowLevelProperty = dataSet.FlowLevelProperties.NewFlowLevelPropertiesRow();
                            newFlowLevelProperty.FillColumnsFrom(flowLevelPropertyRow);
                            newFlowLevelProperty.flowGroupID = newFlowGroup.id;
                            newFlowLevelProperty.flowLevelID = newFlowLevel.id;
                            dataSet.FlowLevelProperties.AddFlowLevelPropertiesRow(newFlowLevelProperty);
                        }
                    }

                    //
                    // create new FlowUsers
                    //
                    foreach (var flowUserRow in flowLevelRow.GetFlowUsersRows())
                    {
                        if (flowUserRow.RowState != DataRowState.Deleted &&
                            flowUserRow.flowGroupID == copyFrom.id &&
                                flowUserRow.flowLevelID == flowLevelRow.id)
                        {
                            var newFlowUser = dataSet.FlowUsers.NewFlowUsersRow();
                            newFlowUser.FillColumnsFrom(flowUserRow);
                            newFlowUser.flowGroupID = newFlowGroup.id;
                            newFlowUser.flowLevelID = newFlowLevel.id;
                            dataSet.FlowUsers.AddFlowUsersRow(newFlowUser);
                        }
                    }
                }
            }
            //
            // create new flow links
            //
            foreach (var flowLinkRow in copyFrom.GetFlowLinksRows())
            {
                if (flowLinkRow.RowState != DataRowState.Deleted &&
                flowLinkRow.flowGroupID == copyFrom.id &&
                flowLevelMap.ContainsKey(flowLinkRow.parentFlowID) &&
                flowLevelMap.ContainsKey(flowLinkRow.childFlowID))
                {
                    var newFlowLink = dataSet.FlowLinks.NewFlowLinksRow();
                    newFlowLink.FillColumnsFrom(flowLinkRow);
                    newFlowLink.flowGroupID = newFlowGroup.id;
                    newFlowLink.parentFlowID = flowLevelMap[flowLinkRow.parentFlowID];
                    newFlowLink.childFlowID = flowLevelMap[flowLinkRow.childFlowID];
                    dataSet.FlowLinks.AddFlowLinksRow(newFlowLink);

                    //
                    // create new flow link properties
                    //
                    foreach (var flowLinkPropertyRow in flowLinkRow.GetFlowLinkPropertiesRows())
                    {
                        if (flowLinkPropertyRow.RowState != DataRowState.Deleted &&
                            flowLinkPropertyRow.flowGroupID == copyFrom.id &&
                                flowLinkPropertyRow.flowLinkID == flowLinkRow.id)
                        {
                            var newFlowLinkProperty = dataSet.FlowLinkProperties.NewFlowLinkPropertiesRow();
                            newFlowLinkProperty.FillColumnsFrom(flowLinkPropertyRow);
                            newFlowLinkProperty.flowGroupID = newFlowGroup.id;
                            newFlowLinkProperty.flowLinkID = newFlowLink.id;
                            dataSet.FlowLinkProperties.AddFlowLinkPropertiesRow(newFlowLinkProperty);
                        }
                    }

                    //
                    // create new flowLink user field properties
                    //
                    foreach (var flowLinkUserFieldRow in flowLinkRow.GetFlowLinksUserFieldValuesRows())
                    {
                        if (flowLinkUserFieldRow.RowState != DataRowState.Deleted &&
                            flowLinkUserFieldRow.flowGroupID == copyFrom.id &&
                                flowLinkUserFieldRow.flowLinkID == flowLinkRow.id)
                        {
                            var newFlowLinkUserFieldValue = dataSet.FlowLinksUserFieldValues.NewFlowLinksUserFieldValuesRow();
                            newFlowLinkUserFieldValue.FillColumnsFrom(flowLinkUserFieldRow);
                            newFlowLinkUserFieldValue.flowGroupID = newFlowGroup.id;
                            newFlowLinkUserFieldValue.flowLinkID = newFlowLink.id;
                            dataSet.FlowLinksUserFieldValues.AddFlowLinksUserFieldValuesRow(newFlowLinkUserFieldValue);
                        }
                    }
                }
            }
            return true;
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Component Designer generated code
        
        private LanbeLia.Controls.Common.BComboBox comboCopyFrom;
        private LanbeLia.Controls.Common.BTextBox tbNewGroupName;
        private LanbeLia.Controls.Common.BLabel bLabel2;
        private LanbeLia.Controls.Common.BRadioButton rbBlankGroup;
        private LanbeLia.Controls.Common.BRadioButton rbCopyFromExisting;
        private LanbeLia.Controls.OkCancel okCancel1;
        private LanbeLia.Controls.BevelLine bevelLine1;




        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.comboCopyFrom = new LanbeLia.Controls.Common.BComboBox();
            this.tbNewGroupName = new LanbeLia.Controls.Common.BTextBox();
            this.bLabel2 = new LanbeLia.Controls.Common.BLabel();
            this.rbBlankGroup = new LanbeLia.Controls.Common.BRadioButton();
            this.rbCopyFromExisting = new LanbeLia.Controls.Common.BRadioButton();
            this.okCancel1 = new LanbeLia.Controls.OkCancel();
            this.bevelLine1 = new LanbeLia.Controls.BevelLine();
            this.SuspendLayout();
            // 
            // comboCopyFrom
            // 
            this.comboCopyFrom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboCopyFrom.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboCopyFrom.ForeColor = System.Drawing.Color.Green;
            this.comboCopyFrom.FormattingEnabled = true;
            this.comboCopyFrom.Location = new System.Drawing.Point(139, 62);
            this.comboCopyFrom.Name = "comboCopyFrom";
            this.comboCopyFrom.Size = new System.Drawing.Size(231, 21);
            this.comboCopyFrom.TabIndex = 5;
            // 
            // tbNewGroupName
            // 
            this.tbNewGroupName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbNewGroupName.BackColor = System.Drawing.SystemColors.Window;
            this.tbNewGroupName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbNewGroupName.ForeColor = System.Drawing.Color.Maroon;
            this.tbNewGroupName.Location = new System.Drawing.Point(112, 12);
            this.tbNewGroupName.Name = "tbNewGroupName";
            this.tbNewGroupName.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbNewGroupName.Size = new System.Drawing.Size(300, 21);
            this.tbNewGroupName.TabIndex = 6;
            // 
            // bLabel2
            // 
            this.bLabel2.AutoSize = true;
            this.bLabel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel2.Location = new System.Drawing.Point(12, 15);
            this.bLabel2.Name = "bLabel2";
            this.bLabel2.Size = new System.Drawing.Size(94, 13);
            this.bLabel2.TabIndex = 7;
            this.bLabel2.Text = "New Group Name:";
            // 
            // rbBlankGroup
            // 
            this.rbBlankGroup.AutoSize = true;
            this.rbBlankGroup.BackColor = System.Drawing.Color.Transparent;
            this.rbBlankGroup.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbBlankGroup.ForeColor = System.Drawing.Color.MediumBlue;
            this.rbBlankGroup.Location = new System.Drawing.Point(12, 39);
            this.rbBlankGroup.Name = "rbBlankGroup";
            this.rbBlankGroup.ReadOnly = false;
            this.rbBlankGroup.SelectedValue = null;
            this.rbBlankGroup.Size = new System.Drawing.Size(118, 17);
            this.rbBlankGroup.TabIndex = 8;
            this.rbBlankGroup.TabStop = true;
            this.rbBlankGroup.Text = "Create Blank Group";
            this.rbBlankGroup.UseVisualStyleBackColor = false;
            this.rbBlankGroup.Value = "Add an attachment from an existing file (JPG, DOC, XLS, etc.)";
            // 
            // rbCopyFromExisting
            // 
            this.rbCopyFromExisting.AutoSize = true;
            this.rbCopyFromExisting.BackColor = System.Drawing.Color.Transparent;
            this.rbCopyFromExisting.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbCopyFromExisting.ForeColor = System.Drawing.Color.MediumBlue;
            this.rbCopyFromExisting.Location = new System.Drawing.Point(12, 63);
            this.rbCopyFromExisting.Name = "rbCopyFromExisting";
            this.rbCopyFromExisting.ReadOnly = false;
            this.rbCopyFromExisting.SelectedValue = null;
            this.rbCopyFromExisting.Size = new System.Drawing.Size(121, 17);
            this.rbCopyFromExisting.TabIndex = 9;
            this.rbCopyFromExisting.TabStop = true;
            this.rbCopyFromExisting.Text = "Copy From Existing:";
            this.rbCopyFromExisting.UseVisualStyleBackColor = false;
            this.rbCopyFromExisting.Value = "bRadioButton1";
            // 
            // okCancel1
            // 
            this.okCancel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okCancel1.ButtonColor = System.Drawing.Color.WhiteSmoke;
            this.okCancel1.CancelButtonText = "&Cancel";
            this.okCancel1.CanceledEnabled = true;
            this.okCancel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.okCancel1.HorizontalAlignment = LanbeLia.Controls.ButtonAlignment.Right;
            this.okCancel1.Location = new System.Drawing.Point(236, 101);
            this.okCancel1.MaximumSize = new System.Drawing.Size(0, 23);
            this.okCancel1.MinimumSize = new System.Drawing.Size(176, 25);
            this.okCancel1.Name = "okCancel1";
            this.okCancel1.OkButtonText = "&OK";
            this.okCancel1.OkEnabled = true;
            this.okCancel1.ShowCancel = true;
            this.okCancel1.ShowOk = true;
            this.okCancel1.Size = new System.Drawing.Size(176, 25);
            this.okCancel1.TabIndex = 11;
            // 
            // bevelLine1
            // 
            this.bevelLine1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bevelLine1.Angle = 90;
            this.bevelLine1.Location = new System.Drawing.Point(12, 93);
            this.bevelLine1.Name = "bevelLine1";
            this.bevelLine1.Size = new System.Drawing.Size(400, 2);
            this.bevelLine1.TabIndex = 10;
            this.bevelLine1.TabStop = false;
            // 
            // AddNewWorkFlowGroupForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(424, 138);
            this.Controls.Add(this.okCancel1);
            this.Controls.Add(this.bevelLine1);
            this.Controls.Add(this.rbBlankGroup);
            this.Controls.Add(this.rbCopyFromExisting);
            this.Controls.Add(this.bLabel2);
            this.Controls.Add(this.tbNewGroupName);
            this.Controls.Add(this.comboCopyFrom);
            this.Name = "AddNewWorkFlowGroupForm";
            this.Text = "Add New Group";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #endregion
    }
}
