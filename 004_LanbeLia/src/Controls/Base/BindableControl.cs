#region Using Statements
using System;
using System.ComponentModel;
using System.Drawing;
using LanbeLia.Controls.Common;
using LanbeLia.UserInterface;
using MelveTor;
using MelveTor.Attributes;
using MelveTor.Interfaces;
using MelveTor.RecordManagement;
#endregion // Using Statements

namespace LanbeLia.Controls.Base
{
    /// <summary>
    /// A user control that can be bound to a record or persistent object.
    /// </summary>
    public class BindableControl : BRALANORUserControl, IBindableView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        [Browsable(false)]
        public event EventHandler SetupBindings;

        /// <summary>
        /// Gets the bindable object.
        /// </summary>
        /// <value>The bindable object.</value>
        public virtual object BindableObject
        {
            get
            {
                // A view that implements both interfaces binds to the record DataSet; the
                // persistent object is used only otherwise. A view with neither gets null.
                if (this is IRecordView)
                {
                    return (this as IRecordView).DataSet;
                }
                if (this is IPersistentView)
                {
                    return (this as IPersistentView).PersistentObject;
                }

                ControlTools.DesignMode();
                return null;
            }
        }

        public BindableControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Setups the binding.
        /// </summary>
        public virtual void SetupBinding()
        {
            // Subscribers set up their bindings before the audit cache is initialised. The record
            // manager takes precedence, as in BindableObject.
            if (SetupBindings != null)
            {
                SetupBindings(this, new EventArgs());
            }

            if (this is IRecordView)
            {
                (this as IRecordView).GetRecordManager().InitializeAuditControlInformationCache();
            }
            else if (this is IPersistentView)
            {
                (this as IPersistentView).GetPersistentManager().InitializeAuditControlInformationCache();
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on an explicit Dispose, not from the
            // finaliser.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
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
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        #endregion
    }
}
