/*
 * Provides a base dialog form that binds its controls to the table of an optional record view and
 * manages a bottom panel holding either a Save/Cancel pair or a single Close button. The
 * constructors that take a record view store it and hide Save/Cancel, so the form starts with the
 * Close button showing. Later steps depend on that view. The AddDBLink overloads connect controls
 * to its tables. OnLoad makes the controls read-only when the view requires an explicit edit
 * click. OnBindingsSet lets the record manager adjust controls from its schema. The
 * IDisplayMessage members show messages and prompts on the synchronization context captured when
 * the form is constructed.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using MelveTor;
using MelveTor.Interfaces;
using MelveTor.RecordManagement;
using LanbeLia.UserInterface;
using LanbeLia.Tools;
using System.Data;
using LanbeLia.Controls;
using LanbeLia.Controls.Common;
using System.Threading;
using System.Security.Permissions;
using LanbeLia.Dialog.Internal;

namespace LanbeLia.Dialog.Base
{
    public class RecordChildForm : BindableChildForm, IDisplayMessage
    {
        #region Data_Members

        /// <summary>
        /// Stays null when the form is built without a record view. Every member that reads it then
        /// skips its binding or edit-mode work.
        /// </summary>
        private IRecordView _RecordView;

        #endregion

        #region Properties

        public IRecordView RecordView
        {
            get { return _RecordView; }
            // The setter is private, so the view can only be assigned through a constructor.
            private set
            {
                if (_RecordView == value)
                    return;

                _RecordView = value;
            }
        }

        /// <summary>
        /// Switches between the two footer layouts. True shows Save/Cancel and hides Close, and
        /// false does the reverse. Assigning the value okCancel1 already has returns early and
        /// leaves btnClose as it is.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ShowSaveCancelButtons
        {
            get
            {
                return okCancel1.Visible;
            }
            set
            {
                if (okCancel1.Visible == value)
                    return;

                okCancel1.Visible = value;
                btnClose.Visible = !value;
            }
        }

        public OkCancel OkCancel
        {
            get
            {
                return okCancel1;
            }
        }

        public BButton CloseButton
        {
            get
            {
                return btnClose;
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Captured during field initialization, on the thread that constructs the form. Each
        /// Display method uses Send to run its dialog on that context and blocks until the dialog
        /// returns.
        /// </summary>
        private SynchronizationContext context = SynchronizationContext.Current;
        
        public RecordChildForm(bool disableFontScaling) : base(disableFontScaling)
        {
            InitializeComponent();
        }

        public RecordChildForm() : this(false)
        {
        }

        public RecordChildForm(bool disableFontScaling, IRecordView recordView) : base(disableFontScaling, recordView)
        {
            InitializeComponent();

            // Forces the Close-button layout for forms backed by a record view.
            ShowSaveCancelButtons = false;

            RecordView = recordView;
        }

        public RecordChildForm(IRecordView recordView) : this(false, recordView)
        {
        }

        #endregion

        /// <summary>
        /// Binds to the record manager's main table with no format or parse handlers. This passes
        /// through the four-argument handler overload.
        /// </summary>
        protected void AddDBLink(Control formControl, string dbFieldName)
        {
            AddDBLink(formControl, dbFieldName, null, null);
        }

        /// <summary>
        /// Applies the length limit first and then binds to the main table with null handlers.
        /// </summary>
        protected void AddDBLink(Control formControl, string dbFieldName, int maxLength)
        {
            AddDBLink(formControl, dbFieldName, maxLength, null, null);
        }

        /// <summary>
        /// Binds to a named table of the view's DataSet instead of the manager's main table.
        /// Without a record view it does nothing.
        /// </summary>
        protected void AddDBLink(Control formControl, string tableName, string dbFieldName)
        {
            if (RecordView == null)
                return;

            ControlTools.AddDBLink(formControl, dbFieldName, RecordView.DataSet.Tables[tableName], null, null);
        }

        /// <summary>
        /// MaxLength is set only on TextBoxBase controls, and it is set before the record view
        /// check. A control therefore keeps its limit even when no binding happens.
        /// </summary>
        protected void AddDBLink(Control formControl, string tableName, string dbFieldName, int maxLength)
        {
            if (formControl is TextBoxBase)
                (formControl as TextBoxBase).MaxLength = maxLength;

            AddDBLink(formControl, tableName, dbFieldName); ;
        }

        protected void AddDBLink(Control formControl, string dbFieldName, int maxLength, ConvertEventHandler formatHandler, ConvertEventHandler parseHandler)
        {
            if (formControl is TextBoxBase)
                (formControl as TextBoxBase).MaxLength = maxLength;

            AddDBLink(formControl, dbFieldName, formatHandler, parseHandler);
        }

        /// <summary>
        /// All the main-table overloads end here. Without a record view the call returns without
        /// binding anything.
        /// </summary>
        protected void AddDBLink(Control formControl, string dbFieldName, ConvertEventHandler formatHandler, ConvertEventHandler parseHandler)
        {
            if (RecordView == null)
                return;

            // The table is looked up by the name the record manager reports in its TableInfo.
            ControlTools.AddDBLink(formControl, dbFieldName, RecordView.DataSet.Tables[RecordView.GetRecordManager().TableInfo.TableName], formatHandler, parseHandler);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Runs after the controls exist. It reorders the footer in the tab sequence and applies
        /// the edit-button lock.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            //set the OkCancel buttons tab to be the
            //highest tab on the form + 1
            int highest = 0;
            // Scans only the form's direct child controls, panelSaveCancel included. For example,
            // if the highest index is 9, the panel gets 10, which puts it after every other direct
            // child.
            foreach (Control c in Controls)
            {
                if (c.TabIndex > highest)
                    highest = c.TabIndex;
            }

            panelSaveCancel.TabIndex = highest + 1;

            //disable controls that edit mode demands
            if(RecordView!=null && RecordView.RecordEditMode ==RecordEditMode.Edit 
                && RecordView.ViewRequiresEditButtonToEdit && !RecordView.UserClickedEditButton)
            {
                // Only existing records in Edit mode are locked, and only when the view demands an
                // edit click that hasn't happened yet. New records and views without that
                // requirement stay editable.
                DisableControlsBasedOnEditButton();
            }
        }

        protected override void OnBindingsSet()
        {
            base.OnBindingsSet();

            // Runs after the base class has set bindings, so the record manager adjusts controls
            // that are already bound.
            if (RecordView != null)
                RecordView.GetRecordManager().UpdateControlsFromSchema(RecordView);
        }

        /// <summary>
        /// If the subclass hook refuses, the close is cancelled and DialogResult becomes Cancel.
        /// The base handler still runs and sees e.Cancel already set.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            if (!OnRecordChildFormClosing())
            {
                e.Cancel = true;
                DialogResult = DialogResult.Cancel;
            }

            //propogate the OnClosing up the chain
            base.OnClosing(e);
        }

        /// <summary>
        /// Subclasses can override this pair to lock or unlock a different set of controls. The
        /// default applies to the form's direct Controls collection.
        /// </summary>
        protected virtual void DisableControlsBasedOnEditButton()
        {
            ControlTools.SetControlsReadOnly(Controls, true);
        }

        protected virtual void EnableControlsBasedOnEditButton()
        {
            ControlTools.SetControlsReadOnly(Controls, false);
        }

        /// <summary>
        /// Override this to veto closing. Returning false keeps the form open.
        /// </summary>
        protected virtual bool OnRecordChildFormClosing()
        {
            return true;
        }

        #region IDisplayMessage Members

        //the IDisplayMessage events are made here so that child forms
        //can throw errors/warnings/confirmation inputs even if they don't
        //have a parent form to handle it
        public void DisplaySecurityAccessWarning(string message, string category, string securityItem)
        {
            // Send is synchronous, so the caller waits until the modal warning is dismissed. The
            // dialog is disposed once it closes.
            context.Send(delegate
            {
                using(SecurityAccessWarningDialog dialog = new SecurityAccessWarningDialog())
                {
                    dialog.ErrorText = message;
                    dialog.Category = category;
                    dialog.Item = securityItem;
                    MiscTools.LaunchFormModal(dialog);
                }
            }, null);
        }

        public void DisplayProgramSetupErrorForm(string message, string title, Type programSetupType)
        {
			context.Send(delegate
			{
				using(ProgramSetupErrorForm errorBox = new ProgramSetupErrorForm(programSetupType))
				{
					errorBox.Message = message;
					errorBox.Text = title;
					errorBox.MessageBoxButtons = MessageBoxButtons.OK;
					errorBox.MessageBoxIcon = MessageBoxIcon.Error;
					MiscTools.LaunchFormModal(errorBox);
				}
			}, null);
        }

        public bool DisplayConfirmation(string message, string title)
        {
            // Starts as No, so any result other than Yes, including one that never gets set,
            // returns false.
            DialogResult res = DialogResult.No;

            context.Send(delegate
            {
                res = BMessageBox.Show(message, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            }, null);

            if (res != DialogResult.Yes)
                return false;

            return true;
        }

        public void DisplayMessage(string message, string title)
        {
            context.Send(delegate
            {
                BMessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }, null);
        }

        public void DisplayError(string message, string title)
        {
            context.Send(delegate
            {
                BMessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }, null);
        }

        public void DisplayError(ErrorCode error)
        {
            context.Send(delegate
            {
                MiscTools.DisplayError(error, true, false);
            }, null);
        }

        #endregion

        #region Designer

        private IContainer components;
        private BevelLine bevelLine1;
        private BButton btnClose;
        private OkCancel okCancel1;
        protected BPanel panelSaveCancel;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the footer panel, docked at the bottom. okCancel1 starts hidden, which means
        /// Close is the default button. The help link inherited from the base form is repositioned
        /// here.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelSaveCancel = new BPanel();
            this.okCancel1 = new OkCancel();
            this.btnClose = new BButton();
            this.bevelLine1 = new BevelLine();
            this.panelSaveCancel.SuspendLayout();
            this.SuspendLayout();
            // 
            // llHelpVideo
            // 
            this.llHelpVideo.LinkColor = Color.Green;
            this.llHelpVideo.Location = new Point(12, 241);
            // 
            // panelSaveCancel
            // 
            this.panelSaveCancel.BackColor = Color.FromArgb(232, 232, 232);
            this.panelSaveCancel.Controls.Add(this.okCancel1);
            this.panelSaveCancel.Controls.Add(this.btnClose);
            this.panelSaveCancel.Controls.Add(this.bevelLine1);
            this.panelSaveCancel.Dock = DockStyle.Bottom;
            this.panelSaveCancel.Location = new Point(0, 216);
            this.panelSaveCancel.Name = "panelSaveCancel";
            this.panelSaveCancel.Size = new Size(414, 47);
            this.panelSaveCancel.TabIndex = 7;
            // 
            // okCancel1
            // 
            this.okCancel1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.okCancel1.ButtonColor = Color.WhiteSmoke;
            this.okCancel1.CancelButtonText = "&Cancel";
            this.okCancel1.CanceledEnabled = true;
            this.okCancel1.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.okCancel1.HorizontalAlignment = ButtonAlignment.Right;
            this.okCancel1.Location = new Point(226, 12);
            this.okCancel1.MaximumSize = new Size(0, 23);
            this.okCancel1.MinimumSize = new Size(176, 25);
            this.okCancel1.Name = "okCancel1";
            this.okCancel1.OkButtonText = "&Save";
            this.okCancel1.OkEnabled = true;
            this.okCancel1.ShowCancel = true;
            this.okCancel1.ShowOk = true;
            this.okCancel1.Size = new Size(176, 25);
            this.okCancel1.TabIndex = 7;
            this.okCancel1.Visible = false;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnClose.BackColor = Color.WhiteSmoke;
            this.btnClose.BackColorOverride = Color.WhiteSmoke;
            this.btnClose.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnClose.ForeColor = Color.Black;
            this.btnClose.ForeColorOverride = SystemColors.ControlText;
            this.btnClose.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnClose.Location = new Point(327, 12);
            this.btnClose.Name = "btnClose";
            this.btnClose.ReadOnly = false;
            this.btnClose.Size = new Size(75, 23);
            this.btnClose.TabIndex = 6;
            this.btnClose.Text = "&Close";
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // bevelLine1
            // 
            this.bevelLine1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.bevelLine1.Angle = 90;
            this.bevelLine1.Location = new Point(12, 4);
            this.bevelLine1.Name = "bevelLine1";
            this.bevelLine1.Size = new Size(390, 2);
            this.bevelLine1.TabIndex = 2;
            this.bevelLine1.TabStop = false;
            // 
            // RecordChildForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(414, 263);
            this.Controls.Add(this.panelSaveCancel);
            this.Name = "RecordChildForm";
            this.Text = "Record Form Child";
            this.Controls.SetChildIndex(this.panelSaveCancel, 0);
            this.Controls.SetChildIndex(this.llHelpVideo, 0);
            this.panelSaveCancel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

    }
}
