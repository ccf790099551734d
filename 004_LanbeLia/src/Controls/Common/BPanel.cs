/*
 * Provides a panel that takes its back colour from the colour found up its parent chain by
 * ControlManager.FindParentControlColor. It repaints when created, when given a parent, when its
 * visibility changes and when asked to refresh colours by the theming interface. Setting ReadOnly
 * passes the flag on through ControlTools.SetReadOnly. Each child added to the panel is handed to
 * BRALANORForm.HandleBindableControls.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace LanbeLia.Controls.Common
{
    public class BPanel : System.Windows.Forms.Panel, LanbeLia.Interfaces.IReadOnly, LanbeLia.Interfaces.IThemedControl
    {
        /// <summary>
        /// When true, PaintControl leaves BackColor alone. Changing this flag does not repaint by
        /// itself; it takes effect on the next PaintControl call.
        /// </summary>
        private bool _OverrideCustomColorWithDefault = false;
        private bool _ReadOnly = false;

        [DefaultValue(false)]
        public bool OverrideCustomColorWithDefault
        {
            get
            {
                return _OverrideCustomColorWithDefault;
            }
            set
            {
                if (_OverrideCustomColorWithDefault == value) { return; }
                _OverrideCustomColorWithDefault = value;
            }
        }

        [DefaultValue(false)]
        public bool ReadOnly
        {
            get
            {
                return _ReadOnly;
            }
            set
            {
                if (_ReadOnly == value) { return; }
                _ReadOnly = value;
                // Runs only when the value actually changes, so setting the same value again does
                // not pass it on a second time.
                UserInterface.ControlTools.SetReadOnly(this, value);
            }
        }

        public BPanel()
            : base()
        {
            InitializeComponent();
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            PaintControl();
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            // There is no parent to copy a colour from until one is set, so removal from a parent
            // is ignored.
            if (this.Parent == null) { return; }
            PaintControl();
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            PaintControl();
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);

            // Runs for each child added directly to this panel, including children added by
            // designer code.
            LanbeLia.Dialog.Base.BRALANORForm.HandleBindableControls(e.Control);
        }

        private delegate void PaintControlEvent();
        private void PaintControl()
        {
            // When called off the UI thread, PaintControl queues itself through BeginInvoke and
            // returns at once, so the colour is applied later on the UI thread.
            if (InvokeRequired)
            {
                BeginInvoke(new PaintControlEvent(PaintControl));
                return;
            }

            if (!_OverrideCustomColorWithDefault)
            {
                this.BackColor = LanbeLia.UserInterface.ControlManager.FindParentControlColor(this);
            }
        }

        /// <summary>
        /// An explicit interface implementation, so the refresh can only be reached through an
        /// IThemedControl reference.
        /// </summary>
        void LanbeLia.Interfaces.IThemedControl.RefreshColors()
        {
            PaintControl();
        }

        #region Designer


        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion
    }
}
