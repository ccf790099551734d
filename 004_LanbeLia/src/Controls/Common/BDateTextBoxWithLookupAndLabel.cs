/*
 * Lays out a label and a date box with lookup button in a two-column table that fills the control.
 * The label column takes the remaining width and right-aligns its text, while the date column
 * sizes to its content. The label and the inner date text box are wired to each other as
 * associated controls. EditControl and DateTextBoxWithLookup return the composite date control,
 * and AssociatedLabel returns the label.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using LanbeLia.UserInterface;
using System.Drawing;

namespace LanbeLia.Controls.Common
{
    /// <summary>
    /// User control for combining label and Date text box with lookup button.
    /// </summary>
    public class BDateTextBoxWithLookupAndLabel : BBindableControlBase
    {
        private System.ComponentModel.IContainer components;
        private BTableLayoutPanel bTableLayoutPanel1;
        private BLabel bLabel1;
        private BDateTextBoxWithLookup bDateTextBoxWithLookup1;

        /// <summary>Returns the control that is used for edit purposes.</summary>
        public override System.Windows.Forms.Control EditControl
        {
            get
            {
                // EditControl returns the composite date control rather than its inner text box,
                // so callers reach the text box through DateTextbox.
                return bDateTextBoxWithLookup1;
            }
        }

        public BDateTextBoxWithLookup DateTextBoxWithLookup
        {
            get
            {
                return bDateTextBoxWithLookup1;
            }
        }
        
        public override BLabel AssociatedLabel
        {
            get 
            {
                return bLabel1;
            }
        }

        /// <summary>Constructs the user control for combining label and text box.</summary>
        public BDateTextBoxWithLookupAndLabel()
        {
            InitializeComponent();
        }

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            if(disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.bTableLayoutPanel1 = new LanbeLia.Controls.Common.BTableLayoutPanel();
            this.bLabel1 = new LanbeLia.Controls.Common.BLabel();
            this.bDateTextBoxWithLookup1 = new LanbeLia.Controls.Common.BDateTextBoxWithLookup();
            this.bTableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // bTableLayoutPanel1
            // 
            this.bTableLayoutPanel1.BackColor = System.Drawing.Color.FromArgb(232, 232, 232);
            this.bTableLayoutPanel1.ColumnCount = 2;
            this.bTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.bTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.bTableLayoutPanel1.Controls.Add(this.bLabel1, 0, 0);
            this.bTableLayoutPanel1.Controls.Add(this.bDateTextBoxWithLookup1, 1, 0);
            this.bTableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bTableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.bTableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.bTableLayoutPanel1.Name = "bTableLayoutPanel1";
            this.bTableLayoutPanel1.RowCount = 1;
            this.bTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.bTableLayoutPanel1.Size = new System.Drawing.Size(170, 21);
            this.bTableLayoutPanel1.TabIndex = 2;
            // 
            // bLabel1
            // 
            this.bLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.bLabel1.AssociatedControl = this.bDateTextBoxWithLookup1.DateTextbox;
            this.bLabel1.AutoSize = true;
            this.bLabel1.BackColor = System.Drawing.Color.FromArgb(232, 232, 232);
            this.bLabel1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel1.Location = new System.Drawing.Point(3, 4);
            this.bLabel1.Margin = new System.Windows.Forms.Padding(3, 4, 6, 0);
            this.bLabel1.Name = "bLabel1";
            this.bLabel1.ReadOnly = false;
            this.bLabel1.RequiredField = false;
            this.bLabel1.Size = new System.Drawing.Size(61, 13);
            this.bLabel1.TabIndex = 0;
            this.bLabel1.Text = "Value 1:";
            this.bLabel1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // bDateTextBoxWithLookup1
            // 
            this.bDateTextBoxWithLookup1.AssociatedLabel = this.bLabel1;
            this.bDateTextBoxWithLookup1.AutoSyncApplicationDatabaseSettings = false;
            this.bDateTextBoxWithLookup1.AutoSyncApplicationSettings = false;
            this.bDateTextBoxWithLookup1.AutoSyncUserDatabaseSettings = false;
            this.bDateTextBoxWithLookup1.DateLookupButton.BackColor = System.Drawing.Color.WhiteSmoke;
            this.bDateTextBoxWithLookup1.DateLookupButton.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bDateTextBoxWithLookup1.DateLookupButton.ForeColor = System.Drawing.Color.Black;
            this.bDateTextBoxWithLookup1.DateLookupButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.bDateTextBoxWithLookup1.DateLookupButton.Location = new System.Drawing.Point(76, -1);
            this.bDateTextBoxWithLookup1.DateLookupButton.Name = "bDateLookupButton";
            this.bDateTextBoxWithLookup1.DateLookupButton.Placement = CalendarLocation.BelowDateControl;
            this.bDateTextBoxWithLookup1.DateLookupButton.ReadOnly = false;
            this.bDateTextBoxWithLookup1.DateLookupButton.Result = null;
            this.bDateTextBoxWithLookup1.DateLookupButton.ResultControl = null;
            this.bDateTextBoxWithLookup1.DateLookupButton.Size = new System.Drawing.Size(24, 21);
            this.bDateTextBoxWithLookup1.DateLookupButton.TabIndex = 1;
            this.bDateTextBoxWithLookup1.DateLookupButton.UseVisualStyleBackColor = false;
            this.bDateTextBoxWithLookup1.DateTextbox.AssociatedLabel = this.bLabel1;
            this.bDateTextBoxWithLookup1.DateTextbox.BackColor = System.Drawing.SystemColors.Window;
            this.bDateTextBoxWithLookup1.DateTextbox.DateTime = null;
            this.bDateTextBoxWithLookup1.DateTextbox.DateTimeNotNull = System.DateTime.MinValue;
            this.bDateTextBoxWithLookup1.DateTextbox.EditingControlDataGridView = null;
            this.bDateTextBoxWithLookup1.DateTextbox.EditingControlFormattedValue = null;
            this.bDateTextBoxWithLookup1.DateTextbox.EditingControlRowIndex = 0;
            this.bDateTextBoxWithLookup1.DateTextbox.EditingControlValueChanged = false;
            this.bDateTextBoxWithLookup1.DateTextbox.EmptyValueMessage = "";
            this.bDateTextBoxWithLookup1.DateTextbox.ForeColor = System.Drawing.Color.Maroon;
            this.bDateTextBoxWithLookup1.DateTextbox.Location = new System.Drawing.Point(0, 0);
            this.bDateTextBoxWithLookup1.DateTextbox.Mask = "##/##/####";
            this.bDateTextBoxWithLookup1.DateTextbox.Name = "bDateTextBox";
            this.bDateTextBoxWithLookup1.DateTextbox.NotUniqueMessage = "";
            this.bDateTextBoxWithLookup1.DateTextbox.OptionalEnding = null;
            this.bDateTextBoxWithLookup1.DateTextbox.PromptChar = ' ';
            this.bDateTextBoxWithLookup1.DateTextbox.RequiredField = false;
            this.bDateTextBoxWithLookup1.DateTextbox.RequireUnique = false;
            this.bDateTextBoxWithLookup1.DateTextbox.Size = new System.Drawing.Size(70, 21);
            this.bDateTextBoxWithLookup1.DateTextbox.TabIndex = 0;
            this.bDateTextBoxWithLookup1.DateTextbox.TextANSIDate = "  /  /    ";
            this.bDateTextBoxWithLookup1.DateTextbox.ValidateField = true;
            this.bDateTextBoxWithLookup1.DateTime = null;
            this.bDateTextBoxWithLookup1.EditingControlDataGridView = null;
            this.bDateTextBoxWithLookup1.EditingControlFormattedValue = null;
            this.bDateTextBoxWithLookup1.EditingControlRowIndex = 0;
            this.bDateTextBoxWithLookup1.EditingControlValueChanged = false;
            this.bDateTextBoxWithLookup1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bDateTextBoxWithLookup1.HideLookupButton = false;
            this.bDateTextBoxWithLookup1.Location = new System.Drawing.Point(70, 0);
            this.bDateTextBoxWithLookup1.Margin = new System.Windows.Forms.Padding(0);
            this.bDateTextBoxWithLookup1.Name = "bDateTextBoxWithLookup1";
            this.bDateTextBoxWithLookup1.ReadOnly = false;
            this.bDateTextBoxWithLookup1.RequiredField = false;
            this.bDateTextBoxWithLookup1.Size = new System.Drawing.Size(100, 21);
            this.bDateTextBoxWithLookup1.TabIndex = 1;
            // 
            // BDateTextBoxWithLookupAndLabel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.bTableLayoutPanel1);
            this.Name = "BDateTextBoxWithLookupAndLabel";
            this.Size = new System.Drawing.Size(170, 21);
            this.bTableLayoutPanel1.ResumeLayout(false);
            this.bTableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
