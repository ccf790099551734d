using System;
using System.Windows.Forms;
using MelveTor.Interfaces;
using LanbeLia.UserInterface;

namespace LanbeLia.Dialog.Base
{
    /// <summary>
    /// Child editing form that binds controls to a stored object, keeps the close bar last in tab
    /// order and lets subclasses veto closing.
    /// </summary>
    public class PersistentChildForm : BindableChildForm{
        /// <summary>
        /// Gets the persistent view.
        /// </summary>
        /// <value>The persistent view.</value>
        public IPersistentView PersistentView {
            get {
                return this._PersistentView;
            }
            private set{
                if (this._PersistentView == value){
                    return;
                }
                this._PersistentView = value;
            }
        }
        private IPersistentView _PersistentView;
        /// <summary>
        /// Gets or sets the persistant object.
        /// </summary>
        /// <value>The persistant object.</value>
        public IPersistent PersistantObject {
            get {
                return this._PersistantObject;
            }
            set{
                if (this._PersistantObject == value){
                    return;
                }
                this._PersistantObject = value;
            }
        }
        private IPersistent _PersistantObject;



        /// <summary>
        /// Initializes a new instance of the <see cref="T:PersistentChildForm"/> class.
        /// </summary>
        public PersistentChildForm() {
            // With this constructor both PersistentView and PersistantObject start null, so
            // AddObjectLink binds nothing until PersistantObject is set.
            InitializeComponent();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="T:PersistentChildForm"/> class.
        /// </summary>
        /// <param name="persistentView">The persistent view.</param>
        public PersistentChildForm(IPersistentView persistentView)
            : base(persistentView) {
            InitializeComponent();
            this._PersistentView = persistentView;
        }

        /// <summary>
        /// Adds the object link.
        /// </summary>
        /// <param name="formControl">The form control.</param>
        /// <param name="propertyName">Name of the property.</param>
        protected virtual void AddObjectLink(Control formControl, string propertyName) {
            // The view's object takes precedence over PersistantObject; if both are null, the
            // control is left unbound.
            if (this.PersistentView == null) {
                if (this.PersistantObject != null) {
                    ControlTools.AddObjectLink(formControl, propertyName, this.PersistantObject);
                }
                return;
            }
            ControlTools.AddObjectLink(formControl, propertyName, this.PersistentView.PersistentObject);
        }
        /// <summary>
        /// Adds the object link.
        /// </summary>
        /// <param name="formControl">The form control.</param>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="maxLength">Maximum text length of the control.</param>
        protected void AddObjectLink(Control formControl, string propertyName, int maxLength) {
            // maxLength is applied only to text boxes; other controls are still bound but ignore
            // it.
            if (formControl is TextBoxBase) {
                (formControl as TextBoxBase).MaxLength = maxLength;
            }
            if (this.PersistentView == null) {
                if (this.PersistantObject != null) {
                    ControlTools.AddObjectLink(formControl, propertyName, this.PersistantObject);
                }
                return;
            }
            ControlTools.AddObjectLink(formControl, propertyName, this.PersistentView.PersistentObject);
        }


        /// <summary>
        /// Handles the Click event of the btnClose control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="T:System.EventArgs"/> instance containing the event data.</param>
        private void btnClose_Click(object sender, EventArgs e) {
            // On a modal form, setting DialogResult closes it, which runs OnClosing and may be
            // vetoed.
            this.DialogResult = DialogResult.OK;
        }

        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);
            // Only direct children are scanned, and the panel itself is among them. For example,
            // fields at 0 to 3 plus the panel's designer value 8 give the panel 9.
            int highestTabIndex = 0;
            foreach (Control control in this.Controls) {
                if (control.TabIndex > highestTabIndex) {
                    highestTabIndex = control.TabIndex;
                }
            }
            this.panelSaveCancel.TabIndex = highestTabIndex + 1;
         }
        
        /// <summary>
        /// Raises the <see cref="E:System.Windows.Forms.Form.Closing"/> event.
        /// </summary>
        /// <param name="e">A <see cref="T:System.ComponentModel.CancelEventArgs"/> that contains the event data.</param>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e) {
            // A veto keeps the form open and replaces the OK set by the close button with Cancel.
            if (!this.OnPersistentChildFormClosing()) {
                e.Cancel = true;
                this.DialogResult = DialogResult.Cancel;
            }
            // Called after the veto so that Closing handlers already see e.Cancel.
            base.OnClosing(e);
        }

        /// <summary>
        /// Called when the form is closing; returning false cancels the close.
        /// </summary>
        /// <returns></returns>
        protected virtual bool OnPersistentChildFormClosing() {
            // The default allows every close; override to return false to keep the form open.
            return true;
        }


        #region Windows Form Designer generated code

        /// <summary>
        /// The components container.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }



       
        /// <summary>
        /// The panel save cancel
        /// </summary>
        private LanbeLia.Controls.Common.BPanel panelSaveCancel;

        /// <summary>
        /// The close button
        /// </summary>
        protected LanbeLia.Controls.Common.BButton btnClose;

        /// <summary>
        /// The bevel line1
        /// </summary>
        private LanbeLia.Controls.BevelLine bevelLine1;
        /// <summary>
        /// Initializes the components.
        /// </summary>
        private void InitializeComponent() {
            this.panelSaveCancel = new LanbeLia.Controls.Common.BPanel();
            this.btnClose = new LanbeLia.Controls.Common.BButton();
            this.bevelLine1 = new LanbeLia.Controls.BevelLine();
            this.panelSaveCancel.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelSaveCancel
            // 
            this.panelSaveCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.panelSaveCancel.Controls.Add(this.btnClose);
            this.panelSaveCancel.Controls.Add(this.bevelLine1);
            this.panelSaveCancel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelSaveCancel.Location = new System.Drawing.Point(0, 209);
            this.panelSaveCancel.Name = "panelSaveCancel";
            this.panelSaveCancel.Size = new System.Drawing.Size(408, 47);
            this.panelSaveCancel.TabIndex = 8;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnClose.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.btnClose.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClose.ForeColor = System.Drawing.Color.Black;
            this.btnClose.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnClose.Location = new System.Drawing.Point(321, 12);
            this.btnClose.Name = "btnClose";
            this.btnClose.ReadOnly = false;
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 6;
            this.btnClose.Text = "&Close";
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // bevelLine1
            // 
            this.bevelLine1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bevelLine1.Angle = 90;
            this.bevelLine1.Location = new System.Drawing.Point(12, 4);
            this.bevelLine1.Name = "bevelLine1";
            this.bevelLine1.Size = new System.Drawing.Size(384, 2);
            this.bevelLine1.TabIndex = 2;
            this.bevelLine1.TabStop = false;
            // 
            // PersistentChildForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(408, 256);
            this.Controls.Add(this.panelSaveCancel);
            this.Name = "PersistentChildForm";
            this.Text = "Persistent Child Form";
            this.panelSaveCancel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion //Windows Form VS.NET
    }

}
