using System;
using System.Windows.Forms;
using LanbeLia.UserInterface;

namespace LanbeLia.Controls.Common
{
    /// <summary>
    /// This control is a check list box.  Items in the list box can be checked or unchecked.
    /// </summary>
    public class BCheckedListBox : System.Windows.Forms.CheckedListBox
    {
        #region Variables

        //Not to be confused with bIsEmbeddedControl.  This class is used to host BControlShared.  If BControlShared is applied to other controls, this will become full attribute set....  
        private BControlShared bControlShared;
        private System.ComponentModel.IContainer components;
        #endregion

        #region Constructors

        /// <summary>
        /// Creats a new instance of BCheckedListBox.
        /// </summary>
        public BCheckedListBox()
        {
            // Required designer code.
            InitializeComponent();

            // From an easy-to-use redrawing class...
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.EnableNotifyMessage, true); //-- required for tooltips (and some others I can't remember off the top of my head).  

            //GC is done automatically.
            bControlShared = new BControlShared(this);
        }

        #endregion

        #region Event Handlers Overrides

        /// <summary>
        /// Adjust the font size upon creation.
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            // Font size is set once the handle exists. Unlike the strips, it is not reapplied on
            // parent or visibility changes.
            ControlTools.SetFontSize(this);
        }

        /// <summary>
        /// Attempt to dispose correctly.
        /// </summary>
        /// <param name="disposing">A boolean representing if the object should be disposed.</param>
        protected override void Dispose(bool disposing)
        {
            // Checked before base.Dispose marks the control disposed, so subscriptions are
            // released only on the first call. This holds whether disposing is true or false.
            if (!IsDisposed)
            {
                if (bControlShared != null)
                    bControlShared.RemoveSubscriptions();
            }

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        ///  Override to allow tooltips to be displayed.
        /// </summary>
        /// <param name="m"></param>
        protected override void OnNotifyMessage(Message m)
        {
            // Every notified message except 0x14 reaches the base handler.
            if (m.Msg != 0x14)
            {
                base.OnNotifyMessage(m);
            }
        }
        #endregion

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }
}
