/*
 * Shows a translucent vertical "Adding" or "Editing" watermark over a form's area by painting a
 * captured image of the parent control beneath the text. Show drives the state: entering Add or
 * Edit sends the overlay to the back, refreshes the parent, captures it into backgroundBitmap,
 * then brings the overlay forward and repaints. Leaving those modes hides the overlay and frees
 * the bitmap. OnPaint draws only while a bitmap exists, so backgroundBitmap being non-null is what
 * keeps the overlay painted.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Text;
using System.Runtime.InteropServices;

namespace LanbeLia.Controls.Internal
{
	/// <summary>
	/// This PictureBox-type control is used to display the Add/Edit status of a data entry form.
	/// </summary>
	public class StatusTextOverlay : PictureBox
	{

		#region Constructors

		public StatusTextOverlay()
		{
			InitializeComponent();

			this.BackColor = Color.Transparent;

			// Custom drawing that allows us to be transparent
			this.SetStyle(ControlStyles.UserPaint, true);
			this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);

		}

		#endregion Constructors


		#region Interop

		[DllImport("gdi32.dll", EntryPoint = "BitBlt")]
		static extern bool BitBlt(IntPtr hdcDest, int nXDest, int nYDest, int nWidth, int nHeight, IntPtr hdcSrc, int nXSrc, int nYSrc, int dwRop);

		[DllImport("User32.dll", EntryPoint = "GetDC")]
		public static extern IntPtr GetDC(IntPtr hWnd);

		[DllImport("User32.dll", EntryPoint = "ReleaseDC")]
		public static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);

		protected const int WM_SETREDRAW = 11;

		[DllImport("User32", EntryPoint = "SendMessage")]
		protected static extern Boolean SendMessage(IntPtr hWnd, Int32 msg, Int32 wParam, Int32 lParam);

		#endregion Interop

		private Bitmap backgroundBitmap;
		/// <summary>
		/// The last mode passed to Show; OnPaint reads it to choose the text.
		/// </summary>
		private MelveTor.RecordEditMode currentMode = MelveTor.RecordEditMode.NoEdit;
		/// <summary>
		/// Cleared once the first Add or Edit display has run its repeated capture.
		/// </summary>
		private bool firstTime = true;

		public void Show(MelveTor.RecordEditMode newMode)
		{

			// Parent must be non-null here, because Parent.Refresh is called in every branch that
			// redraws.
			switch (newMode)
			{
				case (MelveTor.RecordEditMode.Add):
				case (MelveTor.RecordEditMode.Edit):
					// Calling Show again with the same Add or Edit mode does nothing, so no new
					// capture is taken.
					if (this.currentMode != newMode)
					{
						this.currentMode = newMode;

						//Move behind everything, redraw the background, then bring back our control and redraw
						this.SendToBack();

						this.Parent.Refresh();
						// The overlay sits at the back while the capture is taken, so the image
						// shows what lies beneath it.
						CreateBitmap();

						this.BringToFront();
						this.Visible = true;
						this.Refresh();

						// On the first Add or Edit display only, the overlay is hidden, the bitmap
						// is freed, and the whole capture and show sequence runs a second time.
						if (this.firstTime) {
							this.SendToBack();
							this.Visible = false;

							this.backgroundBitmap.Dispose();
							this.backgroundBitmap = null;

							this.Parent.Refresh();

							this.currentMode = newMode;

							//Move behind everything, redraw the background, then bring back our control and redraw
							this.SendToBack();

							this.Parent.Refresh();
							CreateBitmap();

							this.BringToFront();
							this.Visible = true;
							this.Refresh();

							this.firstTime = false;
						}

					}

					break;
				default:
					// For any mode other than Add or Edit, the overlay is hidden and its bitmap
					// released only if one exists, but the mode is always recorded.
					if (this.backgroundBitmap != null)
					{
						this.SendToBack();
						this.Visible = false;

						this.backgroundBitmap.Dispose();
						this.backgroundBitmap = null;

						this.Parent.Refresh();
					}

					this.currentMode = newMode;

					break;
			}

		}

		private void CreateBitmap()
		{
			if (this.backgroundBitmap != null) {
				this.backgroundBitmap.Dispose();
			}

			this.backgroundBitmap = new Bitmap(this.ClientRectangle.Width, this.ClientRectangle.Height);

			// Reversing the stacking order twice brings every descendant back to its starting
			// order, so the capture happens with the order flipped.
			ReverseZOrder(this.Parent);

			//Draws the parent to a bitmap so that we have a nice transparent overlay effect
			this.Parent.DrawToBitmap(this.backgroundBitmap, this.ClientRectangle);

			ReverseZOrder(this.Parent);

		}

		/// <summary>
		/// Brings the control forward, then brings each child forward in its original collection
		/// order, which reverses the children's order. For example, [a,b,c] becomes [c,b,a]. The
		/// method then recurses into each child.
		/// </summary>
		private void ReverseZOrder(Control control)
		{
			Control[] controls = new Control[control.Controls.Count];
			// The children are copied first because BringToFront reorders the live collection
			// during the loop.
			control.Controls.CopyTo(controls, 0);

			try
			{
				control.BringToFront();
			}
			catch (Exception)
			{ }

			foreach (Control ctrl in controls)
			{
				// A failure on one control is swallowed so that the rest of the tree is still
				// reordered.
				try
				{
					ctrl.BringToFront();
				}
				catch (Exception)
				{

				}
				ReverseZOrder(ctrl);
			}
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);

			// The text is centred on the current size, so a resize needs a full repaint.
			this.Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{

			// With no captured image, nothing is painted at all.
			if (this.backgroundBitmap == null) { return; }

			//Fill with the base control color
			using (SolidBrush backBrush = new SolidBrush(LanbeLia.UserInterface.BControlColors.NavigationPanelBackColor))
			{
				e.Graphics.FillRectangle(backBrush, this.ClientRectangle);
			}

			//Then draw the bitmap
			e.Graphics.DrawImage(this.backgroundBitmap, new Point(0, 0));

			StringFormat formatIsVertical = new StringFormat(StringFormatFlags.DirectionVertical);

			string statusText = "Editing";

			// Any mode other than Add shows "Editing".
			if (this.currentMode == MelveTor.RecordEditMode.Add) {
				statusText = "Adding";
			}

			// An alpha of 50 out of 255 keeps the red text faint over the captured image.
			Color color = Color.FromArgb(50, Color.Red);

			using (Font font = new Font(Parent.Font.FontFamily, 80.0f, FontStyle.Bold))
			{
				SizeF textSize = e.Graphics.MeasureString(statusText, font, this.Width, formatIsVertical);
				// The difference is truncated before the integer halving. For example, a width of
				// 200 and a text width of 130.6 give 69, then 34.
				int centerX = (int)(this.Width - textSize.Width) / 2;
				int centerY = (int)(this.Height - textSize.Height) / 2;

				// Text larger than the control is pinned to the top-left corner rather than placed
				// at a negative offset.
				centerX = Math.Max(0, centerX);
				centerY = Math.Max(0, centerY);

				e.Graphics.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;

				using (SolidBrush solidBrush = new SolidBrush(color))
				{
					e.Graphics.DrawString(statusText, font, solidBrush, new PointF(centerX, centerY), formatIsVertical);
				}
			}
		}

		#region Component Designer generated code

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StatusTextOverlay));
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// StatusTextOverlay
			// 
			this.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this, "$this");
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

	}
}
