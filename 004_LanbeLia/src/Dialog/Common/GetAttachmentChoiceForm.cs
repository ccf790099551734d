/*
 * Lets the user choose whether a new attachment comes from an existing file or a TWAIN device, and
 * whether scanned images are saved as PDF at a chosen quality. The constructor loads the user
 * settings and sets the radio buttons, checkbox and quality list from them. OnFormClosing writes
 * the choices back and saves them unless the dialog was cancelled. Callers then read
 * AttachmentChoice, SaveAsPDF and ImageQuality, and the device button works on the TwainSession
 * passed in.
 */
using LanbeLia.Controls;
using LanbeLia.Controls.Common;
using Leadtools;
using Leadtools.Twain;
using LanbeLia.Dialog.Base;
using LanbeLia.UserInterface;
using MelveTor;
using MelveTor.Settings;
using LanbeLia.Settings;
using System;
using MelveTor.Tools;

namespace LanbeLia.Dialog.Common
{
    /// <summary>
    /// Shows dialog to choose the source of a new image or attachment
    /// </summary>
    public partial class GetAttachmentChoiceForm : BRALANORForm
    {
        public TwainSession TwainSession
        {
            get { return _TwainSession; }
        }

        public AttachmentChoice AttachmentChoice
        {
            get { return _AttachmentChoice; }
        }

        /// <summary>
        /// False whenever ApplicationGlobal.ReportManager is null, whatever the checkbox holds; the
        /// constructor hides the checkbox in that case.
        /// </summary>
        public bool SaveAsPDF
        {
            get
            {
                return ApplicationGlobal.ReportManager != null && this.ckSaveAsPDF.Checked;
            }
        }

        public PdfJpegImageQuality ImageQuality
        {
            get
            {
                return this.comboQuality.SelectedItem.ToString().ToType<PdfJpegImageQuality>();
            }
        }

        public GetAttachmentChoiceForm(TwainSession twainSession)
        {
            InitializeComponent();

            rbExistingFile.Checked = true;
            rbTwainDevice.Checked = false;

            _TwainSession = twainSession;

            ControlTools.AddObjectLink(btnSelectDevice, "Enabled", "Checked", rbTwainDevice);
            ControlTools.AddObjectLink(ckSaveAsPDF, "Enabled", "Checked", rbTwainDevice);

            //attempt to load default settings
            try
            {
                // A failed load is swallowed, so the reads below use whatever
                // UserApplicationSettings already holds.
                BaseSettingsManager.Load(ApplicationGlobal.UserApplicationSettings);
            }
            catch { }

            // PDF options are shown only when a report manager exists, and OnFormClosing uses this
            // visibility to decide whether to store them.
            ckSaveAsPDF.Visible = ApplicationGlobal.ReportManager != null;
            ckSaveAsPDF.Checked = ApplicationGlobal.UserApplicationSettings.SaveAttachmentsAsPDF;
            comboQuality.Items.Clear();
            var index = 0;
            // index stays 0 unless a value equals the stored quality. It takes Items.Count before
            // the add, which is that value's position: if the stored quality is the third enum
            // value, two items are already listed and index becomes 2.
            foreach (PdfJpegImageQuality q in Enum.GetValues(typeof(PdfJpegImageQuality)))
            {
                if (q == ApplicationGlobal.UserApplicationSettings.AttachmentPDFQuality)
                {
                    index = comboQuality.Items.Count;
                }

                comboQuality.Items.Add(new ControlTools.DisplayValuePair(q.ToString(), (int)q));
            }

            comboQuality.Visible = ApplicationGlobal.ReportManager != null;
            comboQuality.SelectedIndex = index;

            // The stored int is cast to the enum, and the radio buttons are set from it, replacing
            // the defaults set above.
            _AttachmentChoice = (AttachmentChoice)ApplicationGlobal.UserApplicationSettings.AttachmentChoice;
            rbExistingFile.Checked = this.AttachmentChoice == AttachmentChoice.ExistingFile;
            rbTwainDevice.Checked = this.AttachmentChoice == AttachmentChoice.FromTwainDevice;
            // Quality is editable only when saving as PDF with the TWAIN source chosen; the
            // handler below repeats this test.
            comboQuality.Enabled = ckSaveAsPDF.Checked && rbTwainDevice.Checked;

            CommitControlData += GetAttachmentChoiceForm_CommitControlData;
        }

        /// <summary>
        /// Recomputes the quality combo's enabled state each time the base form raises
        /// CommitControlData, so it follows the checkbox and radio buttons.
        /// </summary>
        void GetAttachmentChoiceForm_CommitControlData(object previousValue, System.Windows.Forms.Control control, System.ComponentModel.CancelEventArgs e)
        {
            comboQuality.Enabled = ckSaveAsPDF.Checked && rbTwainDevice.Checked;
        }

        protected override void OnFormClosing(System.Windows.Forms.FormClosingEventArgs e)
        {
            // The choice is taken after the base handler and whatever the DialogResult, so
            // AttachmentChoice follows the radio buttons even after Cancel; an unchecked
            // existing-file button maps to FromTwainDevice.
            base.OnFormClosing(e);

            //gather choice
            _AttachmentChoice = rbExistingFile.Checked ? AttachmentChoice.ExistingFile : AttachmentChoice.FromTwainDevice;

            // Nothing is stored on Cancel. The PDF flag and quality are stored only when the
            // checkbox was visible, and a failed save is ignored.
            if (DialogResult != System.Windows.Forms.DialogResult.Cancel)
            {
                //save settings if OK or not cancelled
                if(ckSaveAsPDF.Visible)
                {
                    ApplicationGlobal.UserApplicationSettings.SaveAttachmentsAsPDF = this.ckSaveAsPDF.Checked;
                    ApplicationGlobal.UserApplicationSettings.AttachmentPDFQuality = this.comboQuality.SelectedItem.ToString().ToType<PdfJpegImageQuality>();
                }
                ApplicationGlobal.UserApplicationSettings.AttachmentChoice = (int)AttachmentChoice;

                //attempt to save default settings
                try
                {
                    BaseSettingsManager.Save(ApplicationGlobal.UserApplicationSettings);
                }
                catch {}
            }
        }

        /// <summary>
        /// Clicked of Select TWAIN button
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Target = "bButton1_Click(System.Object,System.EventArgs):System.Void")]
        private void bButton1_Click(object sender, EventArgs e)
        {
            try
            {
                // LeadtoolsException is caught before the general Exception so LEADTOOLS failures
                // get their own message, and both show the exception text as details.
                TwainSession.SelectSource(string.Empty);//empty to show current select
            }
            catch (LeadtoolsException exc)
            { // failed to load select source
                LanbeLia.UserInterface.BMessageBoxWithDetails.Show("LeadTools: Failed loading TWAIN source!", "Information", exc.Message, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            catch (Exception exc)
            { // failed to load select source
                LanbeLia.UserInterface.BMessageBoxWithDetails.Show("Failed loading TWAIN source!", "Information", exc.Message, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
