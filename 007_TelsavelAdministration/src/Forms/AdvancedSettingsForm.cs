/*
 * Edits one settings row's license option, alternate license file and schema-update flag, and
 * separately edits the service log level stored in XML config files. OnLoad copies the row into
 * the controls, wires change handlers only after those initial values are set, and shows the
 * licensee. OnClosing validates the license choice and writes the controls back to the row, or
 * cancels the close. The log level is read into a 0–5 slider position and written back to two
 * config files as soon as the slider moves, independent of closing.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using Telsavel.Objects.DataSets;
using LanbeLia.UserInterface;
using MelveTor.Licensing;
using System.IO;
using System.Xml;


namespace Telsavel.Administration.Forms
{
    public partial class AdvancedSettingsForm : LanbeLia.Dialog.Base.BRALANORForm
    {
        #region Properties

        /// <summary>
        /// Row supplied by the caller; it is read in OnLoad and changed in OnClosing, so the caller
        /// sees the edits through this same row.
        /// </summary>
        public DotNetApplicationSettings.UnitRow Unit { get; private set; }

        /// <summary>
        /// Slider position last read from or written to disk; -1 means nothing was recognised yet.
        /// SaveLoggingLevel compares against it to skip writes when nothing changed.
        /// </summary>
        private int currentLoggingLevel = -1;

        #endregion

        #region Constructor

        public AdvancedSettingsForm(DotNetApplicationSettings.UnitRow unit)
        {
            InitializeComponent();

            Unit = unit;
        }


        #endregion

        #region Event Handlers

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // A null flag is treated as false, so the box starts unchecked.
            if (Unit.IsRunSchemaUpdateOnStartupIfNecessaryNull() || !Unit.RunSchemaUpdateOnStartupIfNecessary)
            {
                ckUpdateSchema.Checked = false;
            }
            else
            {
                ckUpdateSchema.Checked = true;
            }

            if (Unit.IsUseAlternateLicenseInformationNull() || !Unit.UseAlternateLicenseInformation)
            {
                rbDefault.Checked = true;
            }
            else
            {
                rbAlternate.Checked = true;
            }

            tbLicenseFile.Text = Unit.AlternateLicenseFile;

            rbAlternate.CheckedChanged += new EventHandler(rbAlternate_CheckedChanged);
            tbLicenseFile.FileDirectorySelected += new LanbeLia.Controls.Common.FileDirectorySelectedEventHandler(tbLicenseFile_FileDirectorySelected);

            ControlTools.AddObjectLink(tbLicenseFile, "Enabled", "Checked", rbAlternate);
            ControlTools.AddObjectLink(bLabel3, "Enabled", "Checked", rbAlternate);
            ControlTools.AddObjectLink(bLabel2, "Enabled", "Checked", rbAlternate);
            ControlTools.AddObjectLink(bLabel4, "Enabled", "Checked", rbAlternate);
            ControlTools.AddObjectLink(rtLicensedTo, "Enabled", "Checked", rbAlternate);

            UpdateLicensedTo(tbLicenseFile.Text);

            LoadLoggingLevel();
        }

        private void LoadLoggingLevel()
        {
            // check if logging level in config file and set it
            try
            {
                // This path logic is repeated in SaveLoggingLevel; both must point at the same
                // file.
                string path = Path.GetDirectoryName(Application.ExecutablePath);

                // When the admin runs from a folder ending in "Telsavel.Admin", the server's log
                // configuration is used instead of the admin's own.
                if (path.EndsWith("Telsavel.Admin", StringComparison.InvariantCultureIgnoreCase))
                {
                    // Replace swaps every occurrence, e.g. C:\Apps\Telsavel.Admin becomes
                    // C:\Apps\Telsavel.Server.
                    path = path.Replace("Telsavel.Admin", "Telsavel.Server");
                }

                string logPath = Path.Combine(path, "log4net.xml");

                var xmlFile = new XmlDocument();
                xmlFile.Load(logPath);
                // Takes the first attribute of log4net/root/level. A missing element makes
                // SelectSingleNode return null, so the next call throws and ends in the catch
                // block.
                var node = xmlFile.SelectSingleNode("log4net").SelectSingleNode("root").SelectSingleNode("level");
                string attrValue = node.Attributes[0].Value.ToUpper();

                switch (attrValue)
                {
                    case "OFF":
                        currentLoggingLevel = 0;
                        break;
                    case "FATAL":
                        currentLoggingLevel = 1;
                        break;
                    case "ERROR":
                        currentLoggingLevel = 2;
                        break;
                    case "WARN":
                        currentLoggingLevel = 3;
                        break;
                    case "INFO":
                        currentLoggingLevel = 4;
                        break;
                    case "DEBUG":
                        currentLoggingLevel = 5;
                        break;
                    // An unrecognised value leaves the level at -1. That is below the slider's
                    // default minimum of 0, so the assignment below throws and the catch disables
                    // the slider.
                    default:
                        break;
                }

                // This fires ValueChanged, but SaveLoggingLevel sees the value equal to
                // currentLoggingLevel and writes nothing.
                trackBarLogging.Value = currentLoggingLevel;
            }
            catch
            {
                MessageBox.Show("Could not load log configuration file", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Disabling comes before resetting the value so that the ValueChanged raised by
                // the reset makes SaveLoggingLevel return at once.
                trackBarLogging.Enabled = false;
                currentLoggingLevel = 0;
                trackBarLogging.Value = 0;
            }
        }

        private void SaveLoggingLevel()
        {
            // if could not do get, don't try to do set
            if (!trackBarLogging.Enabled)
                return;

            try
            {
                string path = Path.GetDirectoryName(Application.ExecutablePath);

                if (path.EndsWith("Telsavel.Admin", StringComparison.InvariantCultureIgnoreCase))
                {
                    path = path.Replace("Telsavel.Admin", "Telsavel.Server");
                }

                string logPath = Path.Combine(path, "log4net.xml");

                var xmlFile = new XmlDocument();
                xmlFile.Load(logPath);
                // The file is loaded before the unchanged check, so an unreadable file shows the
                // error even when the level did not change.
                var node = xmlFile.SelectSingleNode("log4net").SelectSingleNode("root").SelectSingleNode("level");

                // if logging level has stayed the same, don't overwrite
                if (trackBarLogging.Value == currentLoggingLevel)
                    return;

                // Updated before either file is written; if a later save throws, the slider and
                // this field still hold the new level.
                currentLoggingLevel = trackBarLogging.Value;

                string attrValue = "OFF";

                switch (trackBarLogging.Value)
                {
                    case 0:
                        attrValue = "OFF";
                        break;
                    case 1:
                        attrValue = "FATAL";
                        break;
                    case 2:
                        attrValue = "ERROR";
                        break;
                    case 3:
                        attrValue = "WARN";
                        break;
                    case 4:
                        attrValue = "INFO";
                        break;
                    case 5:
                        attrValue = "DEBUG";
                        break;
                    default:
                        break;
                }

                // Writes the same first attribute that LoadLoggingLevel reads, e.g. slider 3
                // writes WARN.
                node.Attributes[0].Value = attrValue;
                xmlFile.Save(logPath);

                // Save for the DLL Update Watcher
                logPath = Path.Combine(path, "Telsavel.DllUpdateWatcher.Merged.exe.config");

                xmlFile = new XmlDocument();
                xmlFile.Load(logPath);
                // In this file the log4net section sits under the configuration element, so the
                // lookup path has one more level.
                node = xmlFile.SelectSingleNode("configuration").SelectSingleNode("log4net").SelectSingleNode("root").SelectSingleNode("level");
                node.Attributes[0].Value = attrValue;
                xmlFile.Save(logPath);

            }
            catch
            {
                MessageBox.Show("Could not save log configuration file", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        private void rbAlternate_CheckedChanged(object sender, EventArgs e)
        {
            UpdateLicensedTo(tbLicenseFile.Text);
        }

        private void tbLicenseFile_FileDirectorySelected(LanbeLia.Controls.Common.FileDirectorySelectedEventArgs e)
        {
            // Uses the path from the event rather than the text box.
            UpdateLicensedTo(e.SelectedFilePath);
        }

        protected override void OnCommitControlData(object previousValue, Control control, CancelEventArgs e)
        {
            base.OnCommitControlData(previousValue, control, e);

            // Only a commit of the file browser's inner text box refreshes the licensee; other
            // controls are ignored.
            if (control.Equals(this.tbLicenseFile.BTextBox))
            {
                UpdateLicensedTo(tbLicenseFile.Text);
            }
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            // Validation runs after the base handler, on every close path, so the window cannot be
            // closed with an invalid alternate license.
            base.OnClosing(e);

            string licensedTo = string.Empty;

            // check that the license file is valid if in alternate mode
            if (!IsValidLicense(ref licensedTo, tbLicenseFile.Text))
            {
                e.Cancel = true;
                BMessageBox.ShowError("You must enter a valid license file or change your license option to continue.");
                return;
            }

            // Reached only when validation passes, so the row never receives an invalid alternate
            // setup.
            Unit.UseAlternateLicenseInformation = rbAlternate.Checked;
            Unit.AlternateLicenseFile = tbLicenseFile.Text;
            Unit.RunSchemaUpdateOnStartupIfNecessary = ckUpdateSchema.Checked;
        }

        #endregion

        #region Methods

        /// <summary>
        /// The validity result is ignored; only the licensee text is shown, which is "Not Used"
        /// whenever validation fails or the default option is selected.
        /// </summary>
        private void UpdateLicensedTo(string licenseFile)
        {
            string licensedTo = string.Empty;

            IsValidLicense(ref licensedTo, licenseFile);

            rtLicensedTo.Text = licensedTo;
        }

        private bool IsValidLicense(ref string licensedTo, string licenseFile)
        {
            // Set first so every failure path and the default option report "Not Used".
            licensedTo = "Not Used";

            // The alternate option with no file fails before any load is attempted.
            if (rbAlternate.Checked && licenseFile.IsNullOrEmpty())
                return false;

            // The default option needs no file, so it always passes.
            if (!rbAlternate.Checked)
                return true;

            try
            {
                // A null result or any exception counts as invalid.
                ProgramLicense license = ProgramLicenseManager.LoadLicense(licenseFile, false);

                if (license == null)
                    return false;

                licensedTo = license.LicensedTo;
            }
            catch
            {
                return false;
            }
            return true;
        }

        #endregion

        #region Click Events

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Closing still goes through OnClosing, which may cancel it.
            Close();
        }

        #endregion

        private void trackBarLogging_ValueChanged(object sender, EventArgs e)
        {
            // Each slider move saves immediately; the Close button does not save the log level.
            SaveLoggingLevel();
        }
    }
}
