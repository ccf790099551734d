/*
 * Gives a form a bindable object and a point at which bindings are set up and the audit control
 * information cache is initialized. BindableObject returns the DataSet of an IRecordView or the
 * PersistentObject of an IPersistentView, checked in that order, and null otherwise. On first
 * show, SetupBinding runs automatically only for forms that are none of IRecordView,
 * IPersistentView or ReportOptionsBaseForm; for those, the call is left to other code.
 * SetupBinding raises SetupBindings before initializing the cache, so handlers finish binding
 * controls first.
 */
#region USING DIRECTIVES

using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using MelveTor.Interfaces;
using MelveTor.RecordManagement;

using LanbeLia.Reporting.Forms;
using LanbeLia.UserInterface;

#endregion

namespace LanbeLia.Dialog.Base
{
    public class BindableForm : BRALANORForm, MelveTor.Interfaces.IBindableView
    {
        //---------------------------------------------------------------------
        #region === Events ===================================================
        //---------------------------------------------------------------------

        [BrowsableAttribute(false)]
        public event EventHandler SetupBindings;

        //---------------------------------------------------------------------
        #endregion
        #region === Properties ===============================================
        //---------------------------------------------------------------------

        public virtual object BindableObject
        {
            get
            {
                // A form implementing both interfaces returns its DataSet, since IRecordView is
                // checked first.
                if (this is IRecordView)
                {
                    return (this as IRecordView).DataSet;
                }
                else if (this is IPersistentView)
                {
                    return (this as IPersistentView).PersistentObject;
                }
                else
                {
                    // Whatever ControlTools.DesignMode() returns, a form of neither view type
                    // yields null here.
                    ControlTools.DesignMode();
                    return null;
                }
            }
        }

        //---------------------------------------------------------------------
        #endregion
        #region === Constructors =============================================
        //---------------------------------------------------------------------

        public BindableForm(bool disableFontScaling)
            : base(disableFontScaling)
        {
            InitializeComponent();
        }

        //---------------------------------------------------------------------

        public BindableForm()
            : this(false)
        {
        }

        //---------------------------------------------------------------------
        #endregion
        #region === Overriden Methods ========================================
        //---------------------------------------------------------------------

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            // suppress binding here so user can have code in the event handler that sets this.BindableObject as needed
            if (DesignMode) { return; }
            // For these form types no automatic binding happens on show; calling SetupBinding is
            // left to other code.
            if (this is IRecordView || this is IPersistentView || this is ReportOptionsBaseForm) { return;}

            SetupBinding();
        }

        //---------------------------------------------------------------------
        #endregion

        public virtual void SetupBinding()
        {
            // Handlers run before the cache is initialized, so the cache is built from the
            // controls as they stand after binding.
            if (SetupBindings != null) { SetupBindings(this, new EventArgs()); }
            // A form of neither view type only raises the event; no manager cache is touched.
            if (this is IRecordView)
            {
                (this as IRecordView).GetRecordManager().InitializeAuditControlInformationCache();
            }
            else if (this is IPersistentView)
            {
                (this as IPersistentView).GetPersistentManager().InitializeAuditControlInformationCache();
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

		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// BindableForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(292, 266);
			this.Name = "BindableForm";
			this.Text = "BindableForm";
			this.ResumeLayout(false);
		}
        
		private System.ComponentModel.IContainer components;
    }
}
