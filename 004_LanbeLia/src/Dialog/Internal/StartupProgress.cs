using System;
using System.Drawing;
using System.Windows.Forms;
using LanbeLia.Settings;

namespace LanbeLia.Dialog.Internal
{
	/// <summary>
	/// The splash window of the startup sequence: the application name, the current step and its
	/// percentage. MainForm shows, hides and updates it while it starts and after a logout.
	/// </summary>
	public class StartupProgress : Form
	{
		private Label lbApplicationName;
		private Label lbStatus;
		private ProgressBar progressBar;

		public StartupProgress()
		{
			InitializeComponent();
		}

		/// <summary>The text of the current step.</summary>
		public string StatusText
		{
			get { return lbStatus.Text; }
		}

		/// <summary>The percentage of the current step, 0 to 100.</summary>
		public int Percent
		{
			get { return progressBar.Value; }
		}

		/// <summary>
		/// Shows the step and its percentage (clipped to 0..100) and repaints at once, since the
		/// steps run on the UI thread.
		/// </summary>
		public void UpdateStatus(string status, int percent)
		{
			lbStatus.Text = status;
			progressBar.Value = Math.Max(progressBar.Minimum, Math.Min(progressBar.Maximum, percent));
			if (ApplicationGlobal.ApplicationConstants != null)
			{
				lbApplicationName.Text = ApplicationGlobal.ApplicationConstants.ApplicationName;
			}
			if (Visible)
			{
				Refresh();
			}
		}

		private void InitializeComponent()
		{
			this.lbApplicationName = new Label();
			this.lbStatus = new Label();
			this.progressBar = new ProgressBar();
			this.SuspendLayout();
			//
			// lbApplicationName
			//
			this.lbApplicationName.Font = new Font("Tahoma", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.lbApplicationName.Location = new Point(12, 12);
			this.lbApplicationName.Name = "lbApplicationName";
			this.lbApplicationName.Size = new Size(376, 24);
			this.lbApplicationName.TextAlign = ContentAlignment.MiddleCenter;
			//
			// lbStatus
			//
			this.lbStatus.Font = new Font("Tahoma", 8.25F);
			this.lbStatus.Location = new Point(12, 48);
			this.lbStatus.Name = "lbStatus";
			this.lbStatus.Size = new Size(376, 16);
			this.lbStatus.Text = "Starting...";
			//
			// progressBar
			//
			this.progressBar.Location = new Point(12, 70);
			this.progressBar.Name = "progressBar";
			this.progressBar.Size = new Size(376, 16);
			//
			// StartupProgress
			//
			this.BackColor = Color.White;
			this.ClientSize = new Size(400, 100);
			this.Controls.Add(this.lbApplicationName);
			this.Controls.Add(this.lbStatus);
			this.Controls.Add(this.progressBar);
			this.FormBorderStyle = FormBorderStyle.FixedSingle;
			this.ControlBox = false;
			this.Name = "StartupProgress";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.Manual;
			this.Text = "Loading";
			this.ResumeLayout(false);
		}
	}
}
