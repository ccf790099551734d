using System;
using System.Windows.Forms;
using LanbeLia.UserInterface;

namespace LanbeLia.Controls.Common
{
    /// <summary>
    /// A base class to handle current and future custom menu requirements...
    /// </summary>
    public class BMenuStrip : MenuStrip
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Constructor.
        /// </summary>
        public BMenuStrip()
        {
            // Creates the components container that the Dispose override releases.
            InitializeComponent();
        }

        #region Event Handlers Overrides

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // Applying the font size on handle creation, parent change and visibility change
            // covers whichever comes first, and reapplies it when the menu is shown again.
            PaintControl();
        }

        protected override void OnParentChanged(EventArgs e) // --fires before OnCreateControl
        {
            base.OnParentChanged(e);

            // Nothing to size while detached.
            if (Parent == null) return;

            PaintControl();
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);

            PaintControl();
        }
        #endregion

        /// <summary>
        /// This delegate allows the invokeable method to initialize the font size.
        /// </summary>
        private delegate void PaintControlEvent();

        /// <summary>
        /// This method allows controls to be initialized from a foreign thread.
        /// </summary>
        private void PaintControl()
        {
            // InvokeRequired required compares the thread ID of the
            // calling thread to the thread ID of the creating thread.
            // If these threads are different, it returns true.
            if (this.InvokeRequired)
            {
                // Posts back to the creating thread. There InvokeRequired is false, so it
                // re-enters only once and the font is set asynchronously.
                this.BeginInvoke(new PaintControlEvent(PaintControl)); // asynchronous invoke onto the creating thread
            }
            else
            {
                ControlTools.SetFontSize(this);
            }
        }

        /// <summary>
        /// Dispose the components.
        /// </summary>
        /// <param name="disposing">A boolean representing whether the components should be disposed.</param>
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
            components = new System.ComponentModel.Container();
        }
    }
}
