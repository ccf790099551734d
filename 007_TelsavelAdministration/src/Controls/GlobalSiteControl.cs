using System;
using System.Drawing;
using System.Windows.Forms;
using LanbeLia.Controls.Common;
using LanbeLia.Dialog.Common;
using LanbeLia.UserInterface;
using MelveTor;
using Telsavel.Administration.Forms;
using Telsavel.Objects.DataSets;

namespace Telsavel.Administration.Controls
{
    /// <summary>
    /// The Global Site Settings tab: the site's IP address and port, where the application DLLs
    /// come from, the dynamic IP address watch, and who is mailed when a service fails to start.
    /// Editing stays set from the first change until the changes are saved.
    /// </summary>
    public class GlobalSiteControl : ControlBase
    {
        private BLabel lbIpAddress, lbPort, lbDllLocation, lbDynamicIp, lbEmailAddresses;
        private BTextBox tbIpAddress, tbPort, tbDllLocation, tbDynamicIp;
        private BButton btnBrowse, btnEmailSettings, btnSave;
        private BCheckBox ckDllsFromAdminDatabase, ckNotifyOnDynamicIp, ckSendEmailOnStartupError;
        private DataGridView gridEmailAddresses;
        /// <summary>
        /// True from the start of OnSetupBindings until the end of OnBindingsSet. While it is set,
        /// value changes count as loading, not as edits.
        /// </summary>
        private bool loading;

        /// <summary>
        /// Set by the first user change. Cleared only by OnBindingsSet and by a save that succeeds.
        /// </summary>
        public bool Editing { get; set; }

        public DotNetApplicationSettings.RemoteSiteRow RemoteSite
        {
            // Needs at least one RemoteSite row. OnSetupBindings adds one when the table is empty.
            get { return (DotNetApplicationSettings.RemoteSiteRow)((System.Data.DataRowView)BindingSource.Current).Row; }
        }

        public GlobalSiteControl()
        {
            this.InitializeLayout();
        }

        protected override void OnSetupBindings()
        {
            // Set before the links are added so that the changes the bindings raise at start do
            // not set Editing.
            this.loading = true;
            if (DataSet.RemoteSite.Count == 0)
            {
                // Saved at once, as the first unit is: the unit tab reloads the file before each change.
                DataSet.RemoteSite.AddRemoteSiteRow(DataSet.RemoteSite.NewRemoteSiteRow());
                SettingsManager.Save();
            }

            AddDbLink(tbIpAddress, DataSet.RemoteSite.Columns["IpAddress"]);
            AddDbLink(tbPort, DataSet.RemoteSite.Columns["PortNumber"]);
            AddDbLink(tbDllLocation, DataSet.RemoteSite.Columns["DllLocation"]);
            AddDbLink(tbDynamicIp, DataSet.RemoteSite.DynamicIpAddressColumn);
            // The grid binds to the same data set by table name, so its rows are saved by the same
            // SettingsManager.Save.
            gridEmailAddresses.DataSource = new BindingSource(DataSet, DataSet.ErrorEmailAddresses.TableName);
            // Changes made while the tab is hidden are the unit tab's reloads of the settings file, not edits.
            BindingSource.CurrentItemChanged += (sender, e) => this.Editing |= !this.loading && this.Visible;
            DataSet.ErrorEmailAddresses.RowChanged += (sender, e) => this.Editing |= !this.loading && this.Visible;
        }

        protected override void OnBindingsSet()
        {
            // These two flags are stored as ints. Only 1 shows as checked.
            ckDllsFromAdminDatabase.Checked = RemoteSite.GetDLLsFromAdminDatabase == 1;
            ckNotifyOnDynamicIp.Checked = RemoteSite.NotifyOnDynamicIpAddressChange;
            ckSendEmailOnStartupError.Checked = RemoteSite.SendEmailOnStartupError == 1;
            // Cleared only after the boxes are set. Setting Checked raises
            // CheckBox_CheckedChanged, which would otherwise write the row back and set Editing.
            this.loading = false;
            this.Editing = false;
        }

        private void CheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (this.loading)
                return;
            // All three values are written whichever box changed, so the row always matches the
            // boxes.
            RemoteSite.GetDLLsFromAdminDatabase = ckDllsFromAdminDatabase.Checked ? 1 : 0;
            RemoteSite.NotifyOnDynamicIpAddressChange = ckNotifyOnDynamicIp.Checked;
            RemoteSite.SendEmailOnStartupError = ckSendEmailOnStartupError.Checked ? 1 : 0;
            this.Editing = true;
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            using (var dialog = new FolderBrowserDialog { SelectedPath = tbDllLocation.Text })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    // The row is set rather than the text box; the link shows the new path.
                    RemoteSite.DllLocation = dialog.SelectedPath;
                    this.Editing = true;
                }
            }
        }

        private void btnEmailSettings_Click(object sender, EventArgs e)
        {
            using (var dialog = new EmailSetupDialog(RemoteSite))
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    this.Editing = true;
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Validate pushes the focused box's text into its binding, and EndEdit commits the
            // pending row edit. Without both, the last typed value is not saved.
            this.Validate();
            BindingSource.EndEdit();
            ErrorCode result = SettingsManager.Save();
            // On failure Editing stays true, so the changes still count as unsaved.
            if (!result.Success)
            {
                BMessageBox.ShowError(result.GetCombinedErrorString());
                return;
            }
            this.Editing = false;
        }

        private void InitializeLayout()
        {
            this.SuspendLayout();
            int y = 12;
            // Both lambdas read y when called, so each row goes at the current y, which grows 28
            // per row. Labels sit 3 lower than their box: at y = 40 the label is at (12, 43) and
            // the box at (170, 40).
            Func<string, BLabel> label = text => new BLabel { Text = text, Location = new Point(12, y + 3), Size = new Size(150, 17) };
            Func<int, BTextBox> textBox = width => new BTextBox { Location = new Point(170, y), Size = new Size(width, 21) };

            lbIpAddress = label("IP Address:"); tbIpAddress = textBox(150); y += 28;
            lbPort = label("Port Number:"); tbPort = textBox(80); y += 28;
            lbDllLocation = label("DLL Location:"); tbDllLocation = textBox(400);
            // Placed just past the 400-wide box: 170 + 400 = 570, and the button is at 576.
            btnBrowse = new BButton { Text = "...", Location = new Point(576, y - 1), Size = new Size(30, 23) }; y += 28;
            ckDllsFromAdminDatabase = new BCheckBox { Text = "Get the DLLs from the Administration Database", Location = new Point(170, y), AutoSize = true }; y += 28;
            lbDynamicIp = label("Dynamic IP Address:"); tbDynamicIp = textBox(150); tbDynamicIp.ReadOnly = true; y += 28;
            ckNotifyOnDynamicIp = new BCheckBox { Text = "Notify when the dynamic IP address changes", Location = new Point(170, y), AutoSize = true }; y += 28;
            ckSendEmailOnStartupError = new BCheckBox { Text = "Send an e-mail when a service fails to start", Location = new Point(170, y), AutoSize = true };
            btnEmailSettings = new BButton { Text = "E-mail Settings...", Location = new Point(476, y - 2), Size = new Size(130, 23) }; y += 28;
            lbEmailAddresses = label("Error E-mail Addresses:");
            gridEmailAddresses = new DataGridView { Location = new Point(170, y), Size = new Size(436, 100), AllowUserToAddRows = true, RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill }; y += 110;
            btnSave = new BButton { Text = "&Save", Location = new Point(530, y), Size = new Size(76, 23) };

            btnBrowse.Click += btnBrowse_Click;
            btnEmailSettings.Click += btnEmailSettings_Click;
            btnSave.Click += btnSave_Click;
            ckDllsFromAdminDatabase.CheckedChanged += CheckBox_CheckedChanged;
            ckNotifyOnDynamicIp.CheckedChanged += CheckBox_CheckedChanged;
            ckSendEmailOnStartupError.CheckedChanged += CheckBox_CheckedChanged;

            this.Controls.AddRange(new Control[] { lbIpAddress, tbIpAddress, lbPort, tbPort, lbDllLocation, tbDllLocation, btnBrowse, ckDllsFromAdminDatabase,
                lbDynamicIp, tbDynamicIp, ckNotifyOnDynamicIp, ckSendEmailOnStartupError, btnEmailSettings, lbEmailAddresses, gridEmailAddresses, btnSave });
            this.Size = new Size(764, 406);
            this.ResumeLayout(false);
        }
    }
}
