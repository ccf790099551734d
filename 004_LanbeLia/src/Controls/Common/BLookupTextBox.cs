/*
 * A lookup control that puts a BTextBox to the left of the lookup button from BEditAndLookupBase,
 * with a fixed 6-pixel gap between them. The text box is built in InitializeComponent and is
 * exposed as EditControl and as BTextBox. The constructor then hooks the key and enabled handlers
 * to it. On each resize the text box is stretched and the button moved so the pair fills the
 * control's width.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using LanbeLia.Controls.Internal;
using System.ComponentModel;
using LanbeLia.UserInterface;
namespace LanbeLia.Controls.Common {
    /// <summary>
    /// LookupTextBox class. This control provides a text box with a lookup button beside it.
    /// </summary>
    public class BLookupTextBox : BEditAndLookupBase {

        public BLookupTextBox() {
            InitializeComponent();

            // Must follow InitializeComponent: EditControl returns tbTextBox, which is null until
            // that call creates it.
            EditControl.KeyDown +=new KeyEventHandler(control_KeyDown);
            EditControl.EnabledChanged +=new EventHandler(EditControl_EnabledChanged);
        }

        /// <summary>
        /// Hidden from the property grid and from designer serialization, because the text box is
        /// built in code.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Control EditControl {
            get {
                return tbTextBox;
            }
        }
        [Browsable(false)]
        public BLookupButton BLookupButton
        {
            get
            {
                return btnLookup;
            }
        }
        [Browsable(false)]
        public BTextBox BTextBox
        {
            get
            {
                return tbTextBox;
            }
        }
        protected override void OnResize(EventArgs e) {
            base.OnResize(e);

            // Resize can arrive while either part is still missing, so layout is skipped until
            // both exist.
            if (btnLookup != null && tbTextBox != null) {
                // Example: Width 200 and a button 21 wide give btnStart 173, so the text box is
                // 173 wide and the button sits at x 179, ending at 200.
                int btnStart = Width - (6 + btnLookup.Width);
                tbTextBox.Width = btnStart;

                btnLookup.Location = new Point(btnStart + 6, btnLookup.Location.Y);
            }
        }

        #region Component Designer generated code
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.tbTextBox = new BTextBox();
            this.SuspendLayout();

            this.btnLookup.TabIndex = 1;
            this.btnLookup.UseVisualStyleBackColor = false;

            this.tbTextBox.BackColor = SystemColors.Window;
            this.tbTextBox.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.tbTextBox.ForeColor = System.Drawing.Color.Maroon;
            this.tbTextBox.Location = new System.Drawing.Point(0, 0);
            this.tbTextBox.Margin = new System.Windows.Forms.Padding(0, 0, 1, 1);
            this.tbTextBox.Name = "tbTextBox";
            this.tbTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbTextBox.Size = new System.Drawing.Size(187, 21);
            this.tbTextBox.TabIndex = 0;

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tbTextBox);
            this.Name = "BLookupTextBox";
            this.Controls.SetChildIndex(this.tbTextBox, 0);
            this.Controls.SetChildIndex(this.btnLookup, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Created in InitializeComponent and returned by both EditControl and BTextBox.
        /// </summary>
        private BTextBox tbTextBox;
        
        #endregion
    }
}
