/*
 * Wraps a single BCheckBox in a BBindableControlBase so a check box can be bound like the labelled
 * controls. The check box carries its own caption, so AssociatedLabel returns null. CheckBoxText
 * passes through to the inner check box's Text and skips the assignment when the value is
 * unchanged.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace LanbeLia.Controls.Common
{
    public class BCheckBoxWithBinding : BBindableControlBase
    {
        #region -- [ Designer generated code ] --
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.bCheckBox1 = new LanbeLia.Controls.Common.BCheckBox();
            this.SuspendLayout();
            // 
            // bCheckBox1
            // 
            this.bCheckBox1.AutoSize = true;
            this.bCheckBox1.EditingControlDataGridView = null;
            this.bCheckBox1.EditingControlFormattedValue = ((object)(false));
            this.bCheckBox1.EditingControlRowIndex = 0;
            this.bCheckBox1.EditingControlValueChanged = false;
            this.bCheckBox1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bCheckBox1.Location = new System.Drawing.Point(0, 0);
            this.bCheckBox1.Name = "bCheckBox1";
            this.bCheckBox1.ReadOnly = false;
            this.bCheckBox1.Size = new System.Drawing.Size(85, 17);
            this.bCheckBox1.TabIndex = 2;
            this.bCheckBox1.Text = "bCheckBox1";
            this.bCheckBox1.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.bCheckBox1.UseVisualStyleBackColor = true;
            // 
            // BCheckBoxWithBinding
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.bCheckBox1);
            this.Name = "BCheckBoxWithBinding";
            this.Size = new System.Drawing.Size(202, 17);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private BCheckBox bCheckBox1;

        #endregion

        #region -- [ Constructors ] --

        /// <summary>
        /// Builds the inner check box before any property can forward to it.
        /// </summary>
        public BCheckBoxWithBinding()
        {
            InitializeComponent();
        }


        #endregion

        #region -- BBindableControlBase Properties --

        /// <summary>
        /// The base class reaches the check box through this property for binding and editing.
        /// </summary>
        public override System.Windows.Forms.Control EditControl
        {
            get { return bCheckBox1; }
        }

        public override BLabel AssociatedLabel
        {
            // Returns null because no separate label exists; callers of the base property must
            // allow for that.
            get { return null; }
        }

        [CategoryAttribute("_Custom Settings")]
        public string CheckBoxText
        {
            get { return bCheckBox1.Text; }
            set
            {
                if (bCheckBox1.Text == value)
                    return;

                bCheckBox1.Text = value;
            }
        }


        #endregion





    }
}
