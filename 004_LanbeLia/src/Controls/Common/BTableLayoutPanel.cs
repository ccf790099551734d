/*
 * A TableLayoutPanel whose BackColor comes from ControlManager.FindParentControlColor. The color
 * is refreshed when the handle is created, when visibility changes, when the panel gets a parent
 * and when the theme calls RefreshColors. Setting OverrideCustomColorWithDefault stops every
 * refresh, so the panel keeps whatever BackColor it was given.
 */
using System;
using System.Windows.Forms;
using LanbeLia.Interfaces;
using System.ComponentModel;
using LanbeLia.Dialog.Base;
using LanbeLia.UserInterface;

namespace LanbeLia.Controls.Common
{
    /// <summary>
	/// Table layout panel with a back color that is acquired from its parent
    /// </summary>
    public class BTableLayoutPanel : System.Windows.Forms.TableLayoutPanel, IThemedControl
    {
        private System.ComponentModel.IContainer components = null;


        /// <summary>
        /// When true, PaintControl leaves BackColor untouched, so a color set in the designer or in
        /// code survives theme refreshes and parent changes.
        /// </summary>
        [DefaultValue(false)]
        public bool OverrideCustomColorWithDefault
        {
            get
            {
                return _OverrideCustomColorWithDefault;
            }
            set
            {
                if (_OverrideCustomColorWithDefault == value)
                {
                    return;
                }

                _OverrideCustomColorWithDefault = value;
            }
        }
        private bool _OverrideCustomColorWithDefault = false;
        public BTableLayoutPanel()
            : base()
        {

            InitializeComponent();
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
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



        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            PaintControl();
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            // A removed panel has no parent color to copy, so it is repainted once it is added
            // somewhere else.
            if (Parent == null)
            {
                return;
            }

            PaintControl();
        }


        private void PaintControl()
        {
            if (OverrideCustomColorWithDefault)
            {
                return;
            }

            // The color lookup starts from this panel; no other property is changed.
            BackColor = ControlManager.FindParentControlColor(this);
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            // Every child added, including ones added at run time, is passed to
            // BRALANORForm.HandleBindableControls.
            BRALANORForm.HandleBindableControls(e.Control);
        }

        #region IThemedControl Members

        /// <summary>
        /// Lets a theme change copy the parent color again, unless OverrideCustomColorWithDefault
        /// is set.
        /// </summary>
        void IThemedControl.RefreshColors()
        {
            this.PaintControl();
        }
        #endregion
    }
}
