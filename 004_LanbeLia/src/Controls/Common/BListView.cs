/*
 * A ListView with the Tahoma font and double-buffered painting. Notify messages are enabled so
 * that OnNotifyMessage sees each message and can keep WM_ERASEBKGND from the base handler. The
 * font size is adjusted by ControlTools once the control is created. A BControlShared helper is
 * made in the constructor and has its subscriptions removed on dispose.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

using LanbeLia.UserInterface;
using MelveTor.Tools;
using LanbeLia.Tools;

namespace LanbeLia.Controls.Common {
	/// <summary>
	/// Provides a standard ListView
	/// </summary>
	public class BListView : ListView {

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the BListView class.
		/// </summary>
		public BListView() {
			Font = new Font("Tahoma", this.Font.Size, this.Font.Style, this.Font.Unit, this.Font.GdiCharSet, this.Font.GdiVerticalFont);

			InitializeComponent();

			// Together these two styles make the control paint through an off-screen buffer.
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
			// Without this style OnNotifyMessage below is never called.
			SetStyle(ControlStyles.EnableNotifyMessage, true);

		    bControlShared = new BControlShared(this);
		}

		#endregion

		#region Overrides

		protected override void OnCreateControl() {
			base.OnCreateControl();

			// Runs after the handle exists rather than in the constructor.
			ControlTools.SetFontSize(this);
		}

        protected override void OnNotifyMessage(Message m)
        {
            //Blocks WM_ERASEBKGND for flicker-free drawing
            if (m.Msg != WindowsAPI.Constants.WM_ERASEBKGND)
            {
                base.OnNotifyMessage(m);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Skipped once disposed, so subscriptions are removed at most once.
            if (!IsDisposed && bControlShared != null)
            {
                bControlShared.RemoveSubscriptions();
            }

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
		#endregion

		#region Drawing

        BControlShared bControlShared;
		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#endregion

		private void InitializeComponent() {
			components=new System.ComponentModel.Container();
		}
	}
}
