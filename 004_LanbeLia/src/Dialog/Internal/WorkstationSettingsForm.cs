using System;
using System.Drawing;
using System.Windows.Forms;
using LanbeLia.Controls;
using LanbeLia.Dialog.Base;
using LanbeLia.Settings;
using MelveTor.Settings;

namespace LanbeLia.Dialog.Internal
{
	/// <summary>
	/// Edits the settings kept for this Windows user on this workstation
	/// (ApplicationGlobal.WindowsUserSettings) and saves them to their file on OK.
	/// </summary>
	public class WorkstationSettingsForm : BRALANORForm
	{
		private PropertyGrid propertyGrid;
		private OkCancel okCancel1;
		private WindowsUserSettings _Settings;

		public WorkstationSettingsForm()
		{
			InitializeComponent();
			okCancel1.SetAcceptCancelButtons(this);
			okCancel1.OkClicked += new EventHandler(okCancel1_OkClicked);
			okCancel1.CancelClicked += new EventHandler(okCancel1_CancelClicked);
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// The grid edits this object directly, so the changes are live before OK.
			_Settings = ApplicationGlobal.WindowsUserSettings;
			propertyGrid.SelectedObject = _Settings;
		}

		private void okCancel1_OkClicked(object sender, EventArgs e)
		{
			// With no settings object, OK saves nothing and Cancel reloads nothing.
			if (_Settings != null)
			{
				// Written back to the file it was loaded from.
				SettingsManager<WindowsUserSettings>.Save(_Settings, _Settings.FileLocation, true);
			}
			DialogResult = DialogResult.OK;
			Close();
		}

		private void okCancel1_CancelClicked(object sender, EventArgs e)
		{
			if (_Settings != null)
			{
				// The grid edits the live object, so the saved copy is read back.
				ApplicationGlobal.WindowsUserSettings = SettingsManager<WindowsUserSettings>.Load(_Settings.FileLocation, true);
			}
			DialogResult = DialogResult.Cancel;
			Close();
		}

		private void InitializeComponent()
		{
			this.propertyGrid = new PropertyGrid();
			this.okCancel1 = new OkCancel();
			this.SuspendLayout();
			this.propertyGrid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.propertyGrid.Location = new Point(10, 10);
			this.propertyGrid.Size = new Size(400, 380);
			this.propertyGrid.ToolbarVisible = false;
			this.okCancel1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.okCancel1.Font = new Font("Tahoma", 8.25F);
			this.okCancel1.Location = new Point(234, 398);
			this.okCancel1.Size = new Size(176, 30);
			this.ClientSize = new Size(420, 436);
			this.Controls.AddRange(new Control[] { propertyGrid, okCancel1 });
			this.Name = "WorkstationSettingsForm";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Workstation Settings";
			this.ResumeLayout(false);
		}
	}
}
