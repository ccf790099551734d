/*
 * Provides a lookup field whose edit part is a multi-mask text box, placed to the left of the
 * lookup button that the base class provides. Mask settings pass straight through to the inner
 * box. InputMask holds its value in a field while the inner box does not exist yet, and the
 * constructor copies that value over after InitializeComponent. Resizing sets the text box width
 * to the control width minus the button width and a 6-pixel gap.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LanbeLia.Controls.Common
{
    public class BLookupMaskedTextBox : LanbeLia.Controls.Internal.BEditAndLookupBase
    {
        public string[] MaskList
        {
            get { return tbMaskedTextBox.MaskList; }
            set { tbMaskedTextBox.MaskList = value; }
        }

        private string _InputMask;
        [Browsable(false)]
        public string InputMask
        {
            get
            {
                // The inner box is null until InitializeComponent runs, so reads and writes before
                // then go to _InputMask.
                if (tbMaskedTextBox == null) { return _InputMask; }
                return tbMaskedTextBox.Mask;
            }
            set
            {
                if (tbMaskedTextBox == null) { _InputMask = value;  return; }
                tbMaskedTextBox.Mask = value;
            }
        }

        public BLookupMaskedTextBox()
        {
            InitializeComponent();
            // Hooks key and enabled-state handlers onto EditControl, which is the masked box
            // created just above, so they must come after InitializeComponent.
            EditControl.KeyDown += new System.Windows.Forms.KeyEventHandler(control_KeyDown);
            
            // Applies a mask that was stored before the inner box existed.
            if (_InputMask != null )
            {
                tbMaskedTextBox.Mask = _InputMask;
            }

            EditControl.EnabledChanged += new EventHandler(EditControl_EnabledChanged);
        }

        [Browsable(false)]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden)]
        public override Control EditControl
        {
            // Lets the base class work on the masked box as its editing control.
            get { return tbMaskedTextBox; }	    
        }

        public BMultiMaskedTextBox BMaskedTextBox
        {
            get { return tbMaskedTextBox;  }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            if (btnLookup != null && tbMaskedTextBox != null)
            {
                // For example, a width of 210 with a 23-pixel button gives a text box 181 wide and
                // puts the button at x = 187.
                int newWidth = this.Width - (6 + btnLookup.Width);
                tbMaskedTextBox.Width = newWidth;
                btnLookup.Location = new System.Drawing.Point(newWidth + 6, btnLookup.Location.Y);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer

        private BMultiMaskedTextBox tbMaskedTextBox;
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.tbMaskedTextBox = new LanbeLia.Controls.Common.BMultiMaskedTextBox();
            this.SuspendLayout(); 
            // 
            // btnLookup
            // 
            this.btnLookup.TabIndex = 1;
            this.btnLookup.UseVisualStyleBackColor = false;
            // 
            // tbMaskedTextBox
            // 
            this.tbMaskedTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.tbMaskedTextBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbMaskedTextBox.ForeColor = System.Drawing.Color.Maroon;
            this.tbMaskedTextBox.Location = new System.Drawing.Point(0, 0);
            this.tbMaskedTextBox.MaskList = new string[0];
            this.tbMaskedTextBox.Name = "tbMaskedTextBox";
            this.tbMaskedTextBox.Size = new System.Drawing.Size(187, 21);
            this.tbMaskedTextBox.SkipLiterals = false;
            this.tbMaskedTextBox.TabIndex = 0;
            // 
            // BLookupMaskedTextBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tbMaskedTextBox);
            this.Name = "BLookupMaskedTextBox";
            this.Controls.SetChildIndex(this.tbMaskedTextBox, 0);
            this.Controls.SetChildIndex(this.btnLookup, 0);
            this.ResumeLayout(false);
            this.PerformLayout(); 
        }
        #endregion

        
    }
}
