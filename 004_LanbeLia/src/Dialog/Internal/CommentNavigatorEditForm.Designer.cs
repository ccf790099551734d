namespace LanbeLia.Dialog.Internal
{
    partial class CommentNavigatorEditForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.bLabel1 = new LanbeLia.Controls.Common.BLabel();
            this.rtAddedBy = new LanbeLia.Controls.Common.BReadOnlyField();
            this.bLabel2 = new LanbeLia.Controls.Common.BLabel();
            this.rtCreated = new LanbeLia.Controls.Common.BReadOnlyField();
            this.rtLastModifiedBy = new LanbeLia.Controls.Common.BReadOnlyField();
            this.bLabel3 = new LanbeLia.Controls.Common.BLabel();
            this.bLabel4 = new LanbeLia.Controls.Common.BLabel();
            this.rtModified = new LanbeLia.Controls.Common.BReadOnlyField();
            this.bLabel5 = new LanbeLia.Controls.Common.BLabel();
            this.tbTitle = new LanbeLia.Controls.Common.BTextBox();
            this.tbComment = new LanbeLia.Controls.Common.BTextBox();
            this.bLabel6 = new LanbeLia.Controls.Common.BLabel();
            this.SuspendLayout();
            // 
            // bLabel1
            // 
            this.bLabel1.AssociatedControl = this.rtAddedBy;
            this.bLabel1.AutoSize = true;
            this.bLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel1.Location = new System.Drawing.Point(9, 37);
            this.bLabel1.Name = "bLabel1";
            this.bLabel1.ReadOnly = false;
            this.bLabel1.RequiredField = false;
            this.bLabel1.Size = new System.Drawing.Size(57, 13);
            this.bLabel1.TabIndex = 4;
            this.bLabel1.Text = "Added By:";
            // 
            // rtAddedBy
            // 
            this.rtAddedBy.AssociatedLabel = this.bLabel1;
            this.rtAddedBy.AutoSize = true;
            this.rtAddedBy.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.rtAddedBy.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtAddedBy.ForeColor = System.Drawing.Color.Navy;
            this.rtAddedBy.Location = new System.Drawing.Point(72, 37);
            this.rtAddedBy.Name = "rtAddedBy";
            this.rtAddedBy.ReadOnly = false;
            this.rtAddedBy.Size = new System.Drawing.Size(43, 13);
            this.rtAddedBy.TabIndex = 5;
            this.rtAddedBy.Text = "<none>";
            this.rtAddedBy.Underline = false;
            // 
            // bLabel2
            // 
            this.bLabel2.AssociatedControl = this.rtCreated;
            this.bLabel2.AutoSize = true;
            this.bLabel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel2.Location = new System.Drawing.Point(16, 55);
            this.bLabel2.Name = "bLabel2";
            this.bLabel2.ReadOnly = false;
            this.bLabel2.RequiredField = false;
            this.bLabel2.Size = new System.Drawing.Size(50, 13);
            this.bLabel2.TabIndex = 6;
            this.bLabel2.Text = "Created:";
            // 
            // rtCreated
            // 
            this.rtCreated.AssociatedLabel = this.bLabel2;
            this.rtCreated.AutoSize = true;
            this.rtCreated.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.rtCreated.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtCreated.ForeColor = System.Drawing.Color.Navy;
            this.rtCreated.Location = new System.Drawing.Point(72, 55);
            this.rtCreated.Name = "rtCreated";
            this.rtCreated.ReadOnly = false;
            this.rtCreated.Size = new System.Drawing.Size(43, 13);
            this.rtCreated.TabIndex = 7;
            this.rtCreated.Text = "<none>";
            this.rtCreated.Underline = false;
            // 
            // rtLastModifiedBy
            // 
            this.rtLastModifiedBy.AssociatedLabel = this.bLabel3;
            this.rtLastModifiedBy.AutoSize = true;
            this.rtLastModifiedBy.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.rtLastModifiedBy.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtLastModifiedBy.ForeColor = System.Drawing.Color.Navy;
            this.rtLastModifiedBy.Location = new System.Drawing.Point(305, 37);
            this.rtLastModifiedBy.Name = "rtLastModifiedBy";
            this.rtLastModifiedBy.ReadOnly = false;
            this.rtLastModifiedBy.Size = new System.Drawing.Size(43, 13);
            this.rtLastModifiedBy.TabIndex = 9;
            this.rtLastModifiedBy.Text = "<none>";
            this.rtLastModifiedBy.Underline = false;
            // 
            // bLabel3
            // 
            this.bLabel3.AssociatedControl = this.rtLastModifiedBy;
            this.bLabel3.AutoSize = true;
            this.bLabel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel3.Location = new System.Drawing.Point(210, 37);
            this.bLabel3.Name = "bLabel3";
            this.bLabel3.ReadOnly = false;
            this.bLabel3.RequiredField = false;
            this.bLabel3.Size = new System.Drawing.Size(89, 13);
            this.bLabel3.TabIndex = 8;
            this.bLabel3.Text = "Last Modified By:";
            // 
            // bLabel4
            // 
            this.bLabel4.AssociatedControl = this.rtModified;
            this.bLabel4.AutoSize = true;
            this.bLabel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel4.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel4.Location = new System.Drawing.Point(248, 55);
            this.bLabel4.Name = "bLabel4";
            this.bLabel4.ReadOnly = false;
            this.bLabel4.RequiredField = false;
            this.bLabel4.Size = new System.Drawing.Size(51, 13);
            this.bLabel4.TabIndex = 10;
            this.bLabel4.Text = "Modified:";
            // 
            // rtModified
            // 
            this.rtModified.AssociatedLabel = this.bLabel4;
            this.rtModified.AutoSize = true;
            this.rtModified.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.rtModified.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtModified.ForeColor = System.Drawing.Color.Navy;
            this.rtModified.Location = new System.Drawing.Point(305, 55);
            this.rtModified.Name = "rtModified";
            this.rtModified.ReadOnly = false;
            this.rtModified.Size = new System.Drawing.Size(43, 13);
            this.rtModified.TabIndex = 11;
            this.rtModified.Text = "<none>";
            this.rtModified.Underline = false;
            // 
            // bLabel5
            // 
            this.bLabel5.AssociatedControl = this.tbTitle;
            this.bLabel5.AutoSize = true;
            this.bLabel5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel5.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel5.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel5.Location = new System.Drawing.Point(38, 88);
            this.bLabel5.Name = "bLabel5";
            this.bLabel5.ReadOnly = false;
            this.bLabel5.RequiredField = false;
            this.bLabel5.Size = new System.Drawing.Size(31, 13);
            this.bLabel5.TabIndex = 12;
            this.bLabel5.Text = "Title:";
            // 
            // tbTitle
            // 
            this.tbTitle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tbTitle.AssociatedLabel = this.bLabel5;
            this.tbTitle.BackColor = System.Drawing.SystemColors.Window;
            this.tbTitle.EditingControlDataGridView = null;
            this.tbTitle.EditingControlFormattedValue = "";
            this.tbTitle.EditingControlRowIndex = 0;
            this.tbTitle.EditingControlValueChanged = false;
            this.tbTitle.EmptyValueMessage = "";
            this.tbTitle.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbTitle.ForeColor = System.Drawing.Color.Maroon;
            this.tbTitle.Location = new System.Drawing.Point(75, 85);
            this.tbTitle.Name = "tbTitle";
            this.tbTitle.NotUniqueMessage = "";
            this.tbTitle.PadCharacter = null;
            this.tbTitle.RequiredField = false;
            this.tbTitle.RequireUnique = false;
            this.tbTitle.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbTitle.SecurityItem = null;
            this.tbTitle.Size = new System.Drawing.Size(358, 20);
            this.tbTitle.TabIndex = 13;
            this.tbTitle.ValidateField = true;
            // 
            // tbComment
            // 
            this.tbComment.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbComment.AssociatedLabel = this.bLabel6;
            this.tbComment.BackColor = System.Drawing.SystemColors.Window;
            this.tbComment.EditingControlDataGridView = null;
            this.tbComment.EditingControlFormattedValue = "";
            this.tbComment.EditingControlRowIndex = 0;
            this.tbComment.EditingControlValueChanged = false;
            this.tbComment.EmptyValueMessage = "";
            this.tbComment.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbComment.ForeColor = System.Drawing.Color.Maroon;
            this.tbComment.Location = new System.Drawing.Point(75, 111);
            this.tbComment.Multiline = true;
            this.tbComment.Name = "tbComment";
            this.tbComment.NotUniqueMessage = "";
            this.tbComment.PadCharacter = null;
            this.tbComment.RequiredField = false;
            this.tbComment.RequireUnique = false;
            this.tbComment.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbComment.SecurityItem = null;
            this.tbComment.Size = new System.Drawing.Size(358, 178);
            this.tbComment.TabIndex = 15;
            this.tbComment.ValidateField = true;
            // 
            // bLabel6
            // 
            this.bLabel6.AssociatedControl = this.tbComment;
            this.bLabel6.AutoSize = true;
            this.bLabel6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel6.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel6.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel6.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel6.Location = new System.Drawing.Point(13, 114);
            this.bLabel6.Name = "bLabel6";
            this.bLabel6.ReadOnly = false;
            this.bLabel6.RequiredField = false;
            this.bLabel6.Size = new System.Drawing.Size(56, 13);
            this.bLabel6.TabIndex = 14;
            this.bLabel6.Text = "Comment:";
            // 
            // CommentNavigatorEditForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(445, 342);
            this.Controls.Add(this.tbComment);
            this.Controls.Add(this.bLabel6);
            this.Controls.Add(this.tbTitle);
            this.Controls.Add(this.bLabel5);
            this.Controls.Add(this.bLabel3);
            this.Controls.Add(this.rtModified);
            this.Controls.Add(this.bLabel4);
            this.Controls.Add(this.rtLastModifiedBy);
            this.Controls.Add(this.rtCreated);
            this.Controls.Add(this.bLabel2);
            this.Controls.Add(this.bLabel1);
            this.Controls.Add(this.rtAddedBy);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.Name = "CommentNavigatorEditForm";
            this.ShowExtraNavigationButtons = false;
            this.ShowRecordManagementButtons = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Comment";
            this.Controls.SetChildIndex(this.rtAddedBy, 0);
            this.Controls.SetChildIndex(this.bLabel1, 0);
            this.Controls.SetChildIndex(this.bLabel2, 0);
            this.Controls.SetChildIndex(this.rtCreated, 0);
            this.Controls.SetChildIndex(this.rtLastModifiedBy, 0);
            this.Controls.SetChildIndex(this.bLabel4, 0);
            this.Controls.SetChildIndex(this.rtModified, 0);
            this.Controls.SetChildIndex(this.bLabel3, 0);
            this.Controls.SetChildIndex(this.bLabel5, 0);
            this.Controls.SetChildIndex(this.tbTitle, 0);
            this.Controls.SetChildIndex(this.bLabel6, 0);
            this.Controls.SetChildIndex(this.tbComment, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private LanbeLia.Controls.Common.BLabel bLabel1;
        private LanbeLia.Controls.Common.BReadOnlyField rtAddedBy;
        private LanbeLia.Controls.Common.BLabel bLabel2;
        private LanbeLia.Controls.Common.BReadOnlyField rtCreated;
        private LanbeLia.Controls.Common.BReadOnlyField rtLastModifiedBy;
        private LanbeLia.Controls.Common.BLabel bLabel3;
        private LanbeLia.Controls.Common.BLabel bLabel4;
        private LanbeLia.Controls.Common.BReadOnlyField rtModified;
        private LanbeLia.Controls.Common.BLabel bLabel5;
        private LanbeLia.Controls.Common.BTextBox tbTitle;
        private LanbeLia.Controls.Common.BTextBox tbComment;
        private LanbeLia.Controls.Common.BLabel bLabel6;
    }
}
