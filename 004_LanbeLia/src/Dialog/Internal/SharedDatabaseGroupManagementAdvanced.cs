using System;
using System.Drawing;
using System.Windows.Forms;
using LanbeLia.Controls;
using LanbeLia.Controls.Common;
using LanbeLia.Dialog.Base;
using MelveTor;
using MelveTor.DataSets;

namespace LanbeLia.Dialog.Internal
{
	/// <summary>
	/// The advanced settings of one shared database group: whether the group may hold several
	/// databases of one application. A change puts the group form into edit mode, whose save
	/// stores and audits it.
	/// </summary>
	public class SharedDatabaseGroupManagementAdvanced : BRALANORForm
	{
		private readonly SharedDBGroupsDataSet.SharedDatabaseGroupsRow _GroupRow;
		private readonly SharedDBGroupManagementForm _GroupForm;
		private readonly BCheckBox ckAllowMultipleDatabases = new BCheckBox();
		private readonly OkCancel okCancel = new OkCancel();

		public SharedDatabaseGroupManagementAdvanced(SharedDBGroupsDataSet.SharedDatabaseGroupsRow groupRow, SharedDBGroupManagementForm groupForm)
		{
			_GroupRow = groupRow;
			_GroupForm = groupForm;

			ckAllowMultipleDatabases.AutoSize = true;
			ckAllowMultipleDatabases.Location = new Point(16, 16);
			ckAllowMultipleDatabases.Text = "Allow multiple databases of one program in this group";
			// Without a group row the box is disabled and unchecked, and OK changes nothing.
			ckAllowMultipleDatabases.Enabled = groupRow != null;
			// A null allowMultipleDatabases reads as false.
			ckAllowMultipleDatabases.Checked = groupRow != null && !groupRow.IsallowMultipleDatabasesNull() && groupRow.allowMultipleDatabases;
			okCancel.Dock = DockStyle.Bottom;
			okCancel.OkClicked += new EventHandler(okCancel_OkClicked);
			// Cancel leaves the row untouched.
			okCancel.CancelClicked += delegate { DialogResult = DialogResult.Cancel; Close(); };

			Controls.Add(ckAllowMultipleDatabases);
			Controls.Add(okCancel);
			ClientSize = new Size(360, 90);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Shared Database Group - Advanced" + (groupRow == null ? string.Empty : " - " + groupRow.sharedDBGroupName);
		}

		private void okCancel_OkClicked(object sender, EventArgs e)
		{
			// The row is written, and the group form put into edit mode, only when the box differs
			// from the stored value; null counts as false, so leaving the box unchecked keeps a
			// null.
			if (_GroupRow != null && (!_GroupRow.IsallowMultipleDatabasesNull() && _GroupRow.allowMultipleDatabases) != ckAllowMultipleDatabases.Checked)
			{
				_GroupRow.allowMultipleDatabases = ckAllowMultipleDatabases.Checked;
				_GroupForm.ObjectEditMode = ObjectEditMode.Edit;
			}
			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
