#pragma warning disable 1591

namespace LanbeLia.Dialog.Internal
{
    partial class GeneralACHSetupChildForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        protected LanbeLia.Controls.Common.BLabel bLabel1;
        public LanbeLia.Controls.Common.BTextBox tbEntryDescription;
        protected LanbeLia.Controls.Common.BLabel bLabel2;
        public LanbeLia.Controls.Common.BTextBox tbDiscretionaryData;
        protected LanbeLia.Controls.Common.BLabel bLabel3;
        public LanbeLia.Controls.Common.BTextBox tbMunicipalityName;
        protected LanbeLia.Controls.Common.BLabel bLabel4;
        public LanbeLia.Controls.Common.BTextBox tbACHID;
        public LanbeLia.Controls.Common.BComboBox cbACHIDType;
        protected LanbeLia.Controls.Common.BLabel lbACHIDType; 


        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region [ Windows Form Designer generated code ]


        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.bLabel1 = new LanbeLia.Controls.Common.BLabel();
            this.tbEntryDescription = new LanbeLia.Controls.Common.BTextBox();
            this.bLabel2 = new LanbeLia.Controls.Common.BLabel();
            this.tbDiscretionaryData = new LanbeLia.Controls.Common.BTextBox();
            this.bLabel3 = new LanbeLia.Controls.Common.BLabel();
            this.tbMunicipalityName = new LanbeLia.Controls.Common.BTextBox();
            this.bLabel4 = new LanbeLia.Controls.Common.BLabel();
            this.tbACHID = new LanbeLia.Controls.Common.BTextBox();
            this.cbACHIDType = new LanbeLia.Controls.Common.BComboBox();
            this.lbACHIDType = new LanbeLia.Controls.Common.BLabel();
            this.SuspendLayout();
            // 
            // bLabel1
            // 
            this.bLabel1.AssociatedControl = this.tbEntryDescription;
            this.bLabel1.AutoSize = true;
            this.bLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel1.Location = new System.Drawing.Point(12, 15);
            this.bLabel1.Name = "bLabel1";
            this.bLabel1.ReadOnly = false;
            this.bLabel1.RequiredField = false;
            this.bLabel1.Size = new System.Drawing.Size(117, 13);
            this.bLabel1.TabIndex = 0;
            this.bLabel1.Text = "ACH Entry Description:";
            this.bLabel1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // tbEntryDescription
            // 
            this.tbEntryDescription.AssociatedLabel = this.bLabel1;
            this.tbEntryDescription.BackColor = System.Drawing.SystemColors.Window;
            this.tbEntryDescription.EditingControlDataGridView = null;
            this.tbEntryDescription.EditingControlFormattedValue = "";
            this.tbEntryDescription.EditingControlRowIndex = 0;
            this.tbEntryDescription.EditingControlValueChanged = false;
            this.tbEntryDescription.EmptyValueMessage = "";
            this.tbEntryDescription.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbEntryDescription.ForeColor = System.Drawing.Color.Maroon;
            this.tbEntryDescription.Location = new System.Drawing.Point(135, 12);
            this.tbEntryDescription.Name = "tbEntryDescription";
            this.tbEntryDescription.NotUniqueMessage = "";
            this.tbEntryDescription.PadCharacter = ((char?)(null));
            this.tbEntryDescription.RequiredField = false;
            this.tbEntryDescription.RequireUnique = false;
            this.tbEntryDescription.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbEntryDescription.Size = new System.Drawing.Size(261, 20);
            this.tbEntryDescription.TabIndex = 1;
            this.tbEntryDescription.ValidateField = true;
            // 
            // bLabel2
            // 
            this.bLabel2.AssociatedControl = this.tbDiscretionaryData;
            this.bLabel2.AutoSize = true;
            this.bLabel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel2.Location = new System.Drawing.Point(29, 42);
            this.bLabel2.Name = "bLabel2";
            this.bLabel2.ReadOnly = false;
            this.bLabel2.RequiredField = false;
            this.bLabel2.Size = new System.Drawing.Size(100, 13);
            this.bLabel2.TabIndex = 2;
            this.bLabel2.Text = "Discretionary Data:";
            this.bLabel2.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // tbDiscretionaryData
            // 
            this.tbDiscretionaryData.AssociatedLabel = this.bLabel2;
            this.tbDiscretionaryData.BackColor = System.Drawing.SystemColors.Window;
            this.tbDiscretionaryData.EditingControlDataGridView = null;
            this.tbDiscretionaryData.EditingControlFormattedValue = "";
            this.tbDiscretionaryData.EditingControlRowIndex = 0;
            this.tbDiscretionaryData.EditingControlValueChanged = false;
            this.tbDiscretionaryData.EmptyValueMessage = "";
            this.tbDiscretionaryData.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbDiscretionaryData.ForeColor = System.Drawing.Color.Maroon;
            this.tbDiscretionaryData.Location = new System.Drawing.Point(135, 39);
            this.tbDiscretionaryData.Name = "tbDiscretionaryData";
            this.tbDiscretionaryData.NotUniqueMessage = "";
            this.tbDiscretionaryData.PadCharacter = ((char?)(null));
            this.tbDiscretionaryData.RequiredField = false;
            this.tbDiscretionaryData.RequireUnique = false;
            this.tbDiscretionaryData.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbDiscretionaryData.Size = new System.Drawing.Size(261, 20);
            this.tbDiscretionaryData.TabIndex = 3;
            this.tbDiscretionaryData.ValidateField = true;
            // 
            // bLabel3
            // 
            this.bLabel3.AssociatedControl = this.tbMunicipalityName;
            this.bLabel3.AutoSize = true;
            this.bLabel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel3.Location = new System.Drawing.Point(33, 69);
            this.bLabel3.Name = "bLabel3";
            this.bLabel3.ReadOnly = false;
            this.bLabel3.RequiredField = false;
            this.bLabel3.Size = new System.Drawing.Size(96, 13);
            this.bLabel3.TabIndex = 4;
            this.bLabel3.Text = "Municipality Name:";
            this.bLabel3.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // tbMunicipalityName
            // 
            this.tbMunicipalityName.AssociatedLabel = this.bLabel3;
            this.tbMunicipalityName.BackColor = System.Drawing.SystemColors.Window;
            this.tbMunicipalityName.EditingControlDataGridView = null;
            this.tbMunicipalityName.EditingControlFormattedValue = "";
            this.tbMunicipalityName.EditingControlRowIndex = 0;
            this.tbMunicipalityName.EditingControlValueChanged = false;
            this.tbMunicipalityName.EmptyValueMessage = "";
            this.tbMunicipalityName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbMunicipalityName.ForeColor = System.Drawing.Color.Maroon;
            this.tbMunicipalityName.Location = new System.Drawing.Point(135, 66);
            this.tbMunicipalityName.Name = "tbMunicipalityName";
            this.tbMunicipalityName.NotUniqueMessage = "";
            this.tbMunicipalityName.PadCharacter = ((char?)(null));
            this.tbMunicipalityName.RequiredField = false;
            this.tbMunicipalityName.RequireUnique = false;
            this.tbMunicipalityName.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbMunicipalityName.Size = new System.Drawing.Size(261, 20);
            this.tbMunicipalityName.TabIndex = 5;
            this.tbMunicipalityName.ValidateField = true;
            // 
            // bLabel4
            // 
            this.bLabel4.AssociatedControl = this.tbACHID;
            this.bLabel4.AutoSize = true;
            this.bLabel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel4.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel4.Location = new System.Drawing.Point(72, 96);
            this.bLabel4.Name = "bLabel4";
            this.bLabel4.ReadOnly = false;
            this.bLabel4.RequiredField = false;
            this.bLabel4.Size = new System.Drawing.Size(57, 13);
            this.bLabel4.TabIndex = 6;
            this.bLabel4.Text = "ACH ID #:";
            this.bLabel4.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // tbACHID
            // 
            this.tbACHID.AssociatedLabel = this.bLabel4;
            this.tbACHID.BackColor = System.Drawing.SystemColors.Window;
            this.tbACHID.EditingControlDataGridView = null;
            this.tbACHID.EditingControlFormattedValue = "";
            this.tbACHID.EditingControlRowIndex = 0;
            this.tbACHID.EditingControlValueChanged = false;
            this.tbACHID.EmptyValueMessage = "";
            this.tbACHID.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbACHID.ForeColor = System.Drawing.Color.Maroon;
            this.tbACHID.Location = new System.Drawing.Point(135, 93);
            this.tbACHID.Name = "tbACHID";
            this.tbACHID.NotUniqueMessage = "";
            this.tbACHID.PadCharacter = ((char?)(null));
            this.tbACHID.RequiredField = false;
            this.tbACHID.RequireUnique = false;
            this.tbACHID.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbACHID.Size = new System.Drawing.Size(261, 20);
            this.tbACHID.TabIndex = 7;
            this.tbACHID.ValidateField = true;
            // 
            // cbACHIDType
            // 
            this.cbACHIDType.AssociatedLabel = this.lbACHIDType;
            this.cbACHIDType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbACHIDType.EditingControlDataGridView = null;
            this.cbACHIDType.EditingControlFormattedValue = "";
            this.cbACHIDType.EditingControlRowIndex = 0;
            this.cbACHIDType.EditingControlValueChanged = false;
            this.cbACHIDType.EmptyValueMessage = "";
            this.cbACHIDType.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbACHIDType.ForeColor = System.Drawing.Color.Green;
            this.cbACHIDType.FormattingEnabled = true;
            this.cbACHIDType.IndexBased = false;
            this.cbACHIDType.Location = new System.Drawing.Point(135, 121);
            this.cbACHIDType.Name = "cbACHIDType";
            this.cbACHIDType.NotUniqueMessage = "";
            this.cbACHIDType.ReadOnly = false;
            this.cbACHIDType.RequiredField = false;
            this.cbACHIDType.RequireUnique = false;
            this.cbACHIDType.Size = new System.Drawing.Size(261, 21);
            this.cbACHIDType.TabIndex = 9;
            this.cbACHIDType.ValidateField = true;
            // 
            // lbACHIDType
            // 
            this.lbACHIDType.AssociatedControl = this.cbACHIDType;
            this.lbACHIDType.AutoSize = true;
            this.lbACHIDType.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.lbACHIDType.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbACHIDType.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbACHIDType.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbACHIDType.Location = new System.Drawing.Point(56, 124);
            this.lbACHIDType.Name = "lbACHIDType";
            this.lbACHIDType.ReadOnly = false;
            this.lbACHIDType.RequiredField = false;
            this.lbACHIDType.Size = new System.Drawing.Size(73, 13);
            this.lbACHIDType.TabIndex = 8;
            this.lbACHIDType.Text = "ACH ID Type:";
            this.lbACHIDType.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // GeneralACHSetupChildForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(408, 194);
            this.Controls.Add(this.lbACHIDType);
            this.Controls.Add(this.cbACHIDType);
            this.Controls.Add(this.bLabel4);
            this.Controls.Add(this.tbACHID);
            this.Controls.Add(this.bLabel3);
            this.Controls.Add(this.tbMunicipalityName);
            this.Controls.Add(this.bLabel2);
            this.Controls.Add(this.tbDiscretionaryData);
            this.Controls.Add(this.bLabel1);
            this.Controls.Add(this.tbEntryDescription);
            this.Name = "GeneralACHSetupChildForm";
            this.Text = "ACH Setup";
            this.Controls.SetChildIndex(this.tbEntryDescription, 0);
            this.Controls.SetChildIndex(this.bLabel1, 0);
            this.Controls.SetChildIndex(this.tbDiscretionaryData, 0);
            this.Controls.SetChildIndex(this.bLabel2, 0);
            this.Controls.SetChildIndex(this.tbMunicipalityName, 0);
            this.Controls.SetChildIndex(this.bLabel3, 0);
            this.Controls.SetChildIndex(this.tbACHID, 0);
            this.Controls.SetChildIndex(this.bLabel4, 0);
            this.Controls.SetChildIndex(this.cbACHIDType, 0);
            this.Controls.SetChildIndex(this.lbACHIDType, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion 
    }
}

#pragma warning restore 1591
