using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LanbeLia.Controls;
using LanbeLia.Controls.Common;
using LanbeLia.Dialog.Base;
using LanbeLia.Settings;
using LanbeLia.UserInterface;
using MelveTor.Security.User;

namespace LanbeLia.Dialog.Internal
{
	/// <summary>
	/// The user's own program colours: one line per colour setting, each changed with a colour
	/// picker and kept on the user's profile; the grid colours have their own dialog. OK saves the
	/// user's colours to the admin database, which the next login reads back; the program then
	/// repaints in the new colours.
	/// </summary>
	public class MyColorSettingsForm : BRALANORForm
	{
		private ListBox lbColors;
		private Panel panelSwatch;
		private BButton btnChange;
		private BButton btnGridColors;
		private BButton btnRestoreDefaults;
		private OkCancel okCancel1;

		public MyColorSettingsForm()
		{
			InitializeComponent();
			// RestoreToDefault and every key whose name starts with "Grid" are left out, since the
			// grid colours have their own dialog. Renaming a key to start with "Grid" drops it
			// from this list.
			foreach (ColorHashKeys key in Enum.GetValues(typeof(ColorHashKeys)).Cast<ColorHashKeys>().Where(k => k != ColorHashKeys.RestoreToDefault && !k.ToString().StartsWith("Grid")))
			{
				lbColors.Items.Add(key);
			}
			lbColors.SelectedIndexChanged += (sender, e) => ShowSwatch();
			lbColors.DoubleClick += (sender, e) => ChangeColor();
			btnChange.Click += (sender, e) => ChangeColor();
			btnGridColors.Click += new EventHandler(btnGridColors_Click);
			btnRestoreDefaults.Click += new EventHandler(btnRestoreDefaults_Click);
			// Only OK is shown, and OK saves.
			okCancel1.ShowCancel = false;
			okCancel1.SetAcceptCancelButtons(this);
			okCancel1.OkClicked += (sender, e) => SaveColors();
			if (lbColors.Items.Count > 0)
			{
				lbColors.SelectedIndex = 0;
			}
		}

		private ColorHashKeys? SelectedKey
		{
			// "as ColorHashKeys?" yields null when nothing is selected.
			get { return lbColors.SelectedItem as ColorHashKeys?; }
		}

		private void ShowSwatch()
		{
			Color? color = SelectedKey.HasValue ? ApplicationGlobal.User.GetUserFieldColor(SelectedKey.Value) : null;
			// A setting without a user colour shows the system control colour.
			panelSwatch.BackColor = color ?? SystemColors.Control;
		}

		private void ChangeColor()
		{
			if (!SelectedKey.HasValue)
			{
				return;
			}
			using (ColorDialog dialog = new ColorDialog())
			{
				// The picker opens on the colour currently shown.
				dialog.Color = panelSwatch.BackColor;
				if (dialog.ShowDialog(this) == DialogResult.OK)
				{
					// The database write happens later, in SaveColors on OK.
					ApplicationGlobal.User.SetUserFieldColor(SelectedKey.Value, dialog.Color);
					ShowSwatch();
				}
			}
		}

		private void SaveColors()
		{
			if (ApplicationGlobal.User.SaveColors(ApplicationGlobal.DatabaseSettings.AdminConnectionInformation))
			{
				DialogResult = DialogResult.OK;
				Close();
			}
			else
			{
				BMessageBox.Show("Error:  Failed attempting to save your colors.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				// None keeps a modal dialog open after a failed save.
				DialogResult = DialogResult.None;
			}
		}

		private void btnGridColors_Click(object sender, EventArgs e)
		{
			using (MyGridColorSettingsForm form = new MyGridColorSettingsForm())
			{
				form.ShowDialog(this);
			}
		}

		private void btnRestoreDefaults_Click(object sender, EventArgs e)
		{
			ApplicationGlobal.User.RestoreDefaultColors();
			ShowSwatch();
		}

		private void InitializeComponent()
		{
			this.lbColors = new ListBox();
			this.panelSwatch = new Panel();
			this.btnChange = new BButton();
			this.btnGridColors = new BButton();
			this.btnRestoreDefaults = new BButton();
			this.okCancel1 = new OkCancel();
			this.SuspendLayout();
			Font font = new Font("Tahoma", 8.25F);
			this.lbColors.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
			this.lbColors.Font = font;
			this.lbColors.IntegralHeight = false;
			this.lbColors.Location = new Point(10, 10);
			this.lbColors.Size = new Size(230, 300);
			this.panelSwatch.BorderStyle = BorderStyle.FixedSingle;
			this.panelSwatch.Location = new Point(250, 10);
			this.panelSwatch.Size = new Size(130, 40);
			BButton[] buttons = { btnChange, btnGridColors, btnRestoreDefaults };
			string[] texts = { "&Change...", "&Grid Colors...", "&Restore Defaults" };
			for (int i = 0; i < buttons.Length; i++)
			{
				buttons[i].Font = font;
				buttons[i].Location = new Point(250, 60 + i * 30);
				buttons[i].Size = new Size(130, 24);
				buttons[i].Text = texts[i];
			}
			this.okCancel1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.okCancel1.Font = font;
			this.okCancel1.Location = new Point(204, 318);
			this.okCancel1.Size = new Size(176, 30);
			this.ClientSize = new Size(390, 356);
			this.Controls.AddRange(new Control[] { lbColors, panelSwatch, btnChange, btnGridColors, btnRestoreDefaults, okCancel1 });
			this.Name = "MyColorSettingsForm";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "My Colors";
			this.ResumeLayout(false);
		}
	}
}
