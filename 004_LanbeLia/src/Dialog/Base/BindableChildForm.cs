/*
 * Raises two binding events when the child form is first shown, then registers the form's controls
 * with the audit control information cache of a record or persistent manager. It repeats that
 * registration when the form closes. OnShown runs the base handler, then SetupBindings (which
 * raises SetupBinding), then OnBindingsSet (which raises BindingsSet), and only then
 * AddControlsToCache, so controls that the handlers create or bind are in place before they are
 * cached. The cache step acts only for a RecordChildForm or PersistentChildForm whose view is
 * non-null. The optional IBindableView is kept from construction and exposed read-only.
 */
#region USING DIRECTIVES

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using MelveTor.Interfaces;
using MelveTor.RecordManagement;

using LanbeLia.UserInterface;

#endregion

namespace LanbeLia.Dialog.Base
{
    public class BindableChildForm : BRALANORForm
    {
        //---------------------------------------------------------------------
        #region === Events ===================================================
        //---------------------------------------------------------------------

        public event EventHandler SetupBinding;

        /// <summary>
        /// Raised from OnBindingsSet after every SetupBinding handler has returned, so subscribers
        /// can rely on those bindings already existing.
        /// </summary>
        public event EventHandler BindingsSet;

        //---------------------------------------------------------------------
        #endregion
        #region === Properties ===============================================
        //---------------------------------------------------------------------

        private MelveTor.Interfaces.IBindableView _BindableView;
        /// <summary>
        /// Null unless one of the constructors taking an IBindableView was used; there is no
        /// setter, so it cannot change after construction.
        /// </summary>
        public MelveTor.Interfaces.IBindableView BindableView
        {
            get { return _BindableView; }
        }

        //---------------------------------------------------------------------
        #endregion
        #region === Constructors =============================================
        //---------------------------------------------------------------------

        public BindableChildForm(bool disableFontScaling)
            : base(disableFontScaling)
        {
            InitializeComponent();
        }

        //---------------------------------------------------------------------

        public BindableChildForm()
            : this(false)
        {
        }

        //---------------------------------------------------------------------

        public BindableChildForm(bool disableFontScaling, MelveTor.Interfaces.IBindableView bindableView)
            : base(disableFontScaling)
        {
            InitializeComponent();
            // Stored after InitializeComponent; a null argument leaves the property null, as with
            // the other constructors.
            _BindableView = bindableView;
        }

        //---------------------------------------------------------------------

        public BindableChildForm(MelveTor.Interfaces.IBindableView bindableView)
            : this(false, bindableView)
        {
        }

        //---------------------------------------------------------------------
        #endregion
        #region === Overriden Methods ========================================
        //---------------------------------------------------------------------

        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);

            // Runs after the base closing handlers whether or not they set e.Cancel, so controls
            // added while the form was open are registered even when closing is cancelled.
            AddControlsToCache();
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            // Binding comes before OnBindingsSet and the cache step; reordering would let
            // BindingsSet subscribers or the cache see controls before their bindings are set.
            SetupBindings();
            OnBindingsSet();

            AddControlsToCache();
        }

        private void AddControlsToCache()
        {
            // Skips all cache work when ControlTools.DesignMode() reports true, so in that case no
            // record or persistent manager is reached.
            if (ControlTools.DesignMode()) { return; }

            // add our new controls to the record manager cache
            if (this is RecordChildForm && (this as RecordChildForm).RecordView != null)
            {
                (this as RecordChildForm).RecordView.GetRecordManager().AddControlsToAuditControlInformationCache();
            }
            else if (this is PersistentChildForm && (this as PersistentChildForm).PersistentView != null)
            {
                (this as PersistentChildForm).PersistentView.GetPersistentManager().AddControlsToAuditControlInformationCache();
            }
        }

        //---------------------------------------------------------------------
        #endregion
        #region === Protected Methods ========================================
        //---------------------------------------------------------------------

        protected virtual void OnBindingsSet()
        {
            // With no subscribers the event is null and nothing is raised; the EventArgs carry no
            // data.
            if (BindingsSet != null) { BindingsSet(this, new EventArgs()); }
        }

        protected virtual void SetupBindings()
        {
            if (SetupBinding != null) { SetupBinding(this, new EventArgs()); }
        }

        //---------------------------------------------------------------------
        #endregion

        #region Designer generated code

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
			this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "BindableChildForm";
        }

        //---------------------------------------------------------------------
        #endregion
        
		private System.ComponentModel.IContainer components;
    }
}
