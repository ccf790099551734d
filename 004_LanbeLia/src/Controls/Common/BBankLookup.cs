/*
 * Bank-code lookup control. An inner text box holds the code, and the lookup button searches with
 * TableName fixed to Banks and ResultField to bankCode. The connection for that search is worked
 * out again on each use from global application settings. The processing-center application uses
 * its own database, other applications go through a link to that program, and otherwise the
 * connection is null, so the button shows an error dialog instead of searching. Validation keeps
 * the base match and then rejects banks flagged hidden for the current application type. The
 * pre-lookup hook warns about an inactive bank without blocking the lookup.
 */
using System;
using System.Windows.Forms;
using System.Data;
using LanbeLia.Controls.Internal;
using MelveTor;
using MelveTor.Data;
using MelveTor.Tools;
using System.ComponentModel;
using System.Drawing.Design;
using LanbeLia.UserInterface;
using LanbeLia.Dialog.Internal;
using MelveTor.TableViewInformation;
using System.Linq;
using LanbeLia.Tools;
using LanbeLia.Dialog;
using LanbeLia.Settings;

namespace LanbeLia.Controls.Common
{
    public class BBankLookup : BEditAndLookupBase
    {
        #region Construction

        /// <summary>
        /// Backing values for the read-only TableName and ResultField overrides; no setter exists,
        /// so every instance keeps them fixed.
        /// </summary>
        private string _TableName = "Banks";
        private string _ResultField = "bankCode";
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Inner text box holding the bank code; Text, EditControl, BTextBox and
        /// EditingControlFormattedValue all read or write it.
        /// </summary>
        private BTextBox tbBankCodeInternal;

        public BBankLookup()
        {
            InitializeComponent();
            // The delegate reads BankConnectionInfo each time it runs rather than once here, so a
            // change of database group or program link after construction is seen at lookup time.
            GetConnectionInformationDelegate = delegate() { return BankConnectionInfo; };

            EditControl.KeyDown += new KeyEventHandler(control_KeyDown);
            EditControl.EnabledChanged += new EventHandler(EditControl_EnabledChanged);
            AllowIndexChange = true;

            DatabaseFormLinker.AddReportFavoritesContextMenuToControl(this, true);
        }

        #endregion

        #region Properties

        #region Parameters

        [Category("_Lookup"), Description(@"Don't show a lookup button or perform any lookups.")]
        public override bool DisableLookup
        {
            get
            {
                return _DisableLookup;
            }
            set
            {
                // An unchanged value returns early, so the edit box is not resized again.
                if(_DisableLookup == value)
                    return;

                _DisableLookup = value;
                btnLookup.Visible = !value;

                // With the button visible the box is shortened by the button width plus a 6-pixel
                // gap; for example, a 103-wide control with a 24-wide button leaves a 73-wide box.
                // With the button hidden the box takes the full width.
                if(btnLookup.Visible == true)
                    EditControl.Width = this.Size.Width - (btnLookup.Width + 6);
                else
                    EditControl.Width = this.Size.Width;
            }
        }

        #endregion

        [Browsable(false)]
        public BTextBox BTextBox
        {
            get
            {
                return tbBankCodeInternal;
            }
        }

        public override string Text
        {
            get
            {
                // When the running executable is devenv.exe, i.e. the designer host, an empty
                // string is reported instead of the box contents.
                if (Application.ExecutablePath.ToLower().IndexOf(@"devenv.exe") > -1)
                    return string.Empty;

                return (tbBankCodeInternal.Text);
            }
            set
            {
                // Equal text is not reassigned, so the inner box sees no redundant write.
                if (tbBankCodeInternal.Text == value)
                    return;

                tbBankCodeInternal.Text = value;
            }
        }

        [Browsable(false), DefaultValue("Banks"), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override string TableName
        {
            get 
            {
                return _TableName;
            }
        }

        [Browsable(false), DefaultValue("bankCode"), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override string ResultField
        {
            get 
            {
                return _ResultField;
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DatabaseConnectionInformation BankConnectionInfo
        {
            get
            {
                // Designer hosting yields no connection, so no database settings are touched at
                // design time.
                if (Application.ExecutablePath.ToLower().IndexOf(@"devenv.exe") > -1)
                    return null;

                // The shared databases for the current group are loaded on demand, before the
                // application type or program link is checked.
                if (!ApplicationGlobal.ApplicationDatabaseSettings.IsSharedDBGroupLoaded())
                    ApplicationGlobal.ApplicationDatabaseSettings.GetSharedDatabasesForCurrentGroup(ApplicationGlobal.AdministrationSettings.DbInfo);

                // The processing-center application uses its own connection, and other
                // applications reach the bank data only through a link to that program. Any other
                // case returns null, which OnLookupClick turns into an error dialog.
                if (ApplicationGlobal.ApplicationConstants.ApplicationType == ApplicationType.ProcessingCenter)
                    return ApplicationGlobal.ApplicationDatabaseSettings.DbInfo;
                else if (ApplicationGlobal.ApplicationDatabaseSettings.IsLinkedToProgram(ApplicationType.ProcessingCenter))
                {
                    return MelveTor.ProgramLinking.ExternalApplicationObjects.GetBankConnectionInfo(ApplicationGlobal.ApplicationDatabaseSettings);
                }

                return null;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public override MelveTor.TableViewInformation.TableViewInformationBase TableViewInformation
        {
            get
            {
                // Resolved on every read from the global manager using the fixed table name;
                // nothing is cached here.
                return ApplicationGlobal.TableViewInformationManager.GetTableViewInformation(this.TableName);
            }
        }
                
        #endregion

        #region Overridden Methods

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override object EditingControlFormattedValue
        {
            get
            {
                return tbBankCodeInternal.Text;
            }
            set
            {
                // Values that are not strings are ignored and leave the text unchanged.
                if (value is string)
                    Text = (string)value;
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Control EditControl
        {
            get
            {
                return tbBankCodeInternal;
            }
        }

        /// <summary>
        /// Runs the base match first and, for a matched row, also rejects banks hidden in the
        /// current application. A failed base check or a hidden bank returns false, while a value
        /// with no row stays valid.
        /// </summary>
        public override bool IsValidValue(out System.Data.DataRow record, out int matchCount)
        {
            matchCount = 0;
            if (!base.IsValidValue(out record, out matchCount))
                return false;

            // The base check accepted the value but found no row, for example a blank entry, so
            // there is no hide flag to test.
            if (record == null)
                return true;

            //make sure at the location of setup
            if (ApplicationGlobal.ApplicationConstants.ApplicationType == ApplicationType.AccountsPayable)
            {
                bool hideInAP = DataTools.ToType<bool>(record["HideInAP"]);

                if (hideInAP == true)
                {
                    // A hidden bank is reported as if nothing matched, so callers see a zero count
                    // as well as false.
                    matchCount = 0;
                    return false;
                }
            }

            else if (ApplicationGlobal.ApplicationConstants.ApplicationType == ApplicationType.AccountsReceivable)
            {
                bool hideInCR = DataTools.ToType<bool>(record["HideInCR"]);

                if (hideInCR == true)
                {
                    matchCount = 0;
                    return false;
                }
            }

            else if (ApplicationGlobal.ApplicationConstants.ApplicationType == ApplicationType.Payroll)
            {
                bool hideInPR = DataTools.ToType<bool>(record["HideInPR"]);

                if (hideInPR == true)
                {
                    matchCount = 0;
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Stops only when the base hook refuses; otherwise it may warn that the current bank is
        /// inactive and then lets the lookup proceed.
        /// </summary>
        protected override bool DoOnLookingUp(string prevValue)
        {
            bool retVal = base.DoOnLookingUp(prevValue);

            if(retVal == false)
                return false;

            if (!AllowInactiveFieldSelect)
            {
                //see if the current value is inactive, and show a message if so
                DataRow existingRecord = null;
                // The returned flag is ignored; only the record is used, and a null record ends
                // the check below.
                this.IsValidValue(out existingRecord);

                //a null record indicates a blank or a bad value
                if (existingRecord == null)
                    return true;

                // The inactive column name comes from the global table information; a table
                // missing from that dictionary leaves it empty, so no warning is shown.
                string inactiveField = string.Empty;
                if(ApplicationGlobal.TableInformationDictionary.ContainsKey(this.TableName))
                    inactiveField = ApplicationGlobal.TableInformationDictionary[this.TableName].InactiveFieldName;

                //the table must contain an inactive field
                if (!string.IsNullOrEmpty(inactiveField) && existingRecord.Table.Columns.Contains(inactiveField))
                {
                    if (DataTools.ToType<bool>(existingRecord[inactiveField]) == true)
                    {
                        // The message only informs: the method still returns true, so the lookup
                        // opens even for an inactive bank.
                        BMessageBox.ShowError("The " + ApplicationGlobal.TableInformationDictionary[this.TableName].RecordTypeName + " '" + Text + "' is marked as inactive.");
                    }
                }
            }

            return true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        public override void OnLookupClick()
        {
            // The connection is recomputed on each click, so a missing link is reported through
            // the error dialog instead of a lookup being opened with no database.
            if(BankConnectionInfo == null)
            {
                Dialog.Internal.NotLinkToBankError.Show();
            }
            else
                base.OnLookupClick();

        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Designer layout puts the box at the left and the lookup button at x 79. Both children
        /// are moved to child index 0, and because the text box is set last it ends up frontmost.
        /// </summary>
        private void InitializeComponent()
        {
            this.tbBankCodeInternal = new BTextBox();
            this.SuspendLayout();
            // 
            // btnLookup
            // 
            this.btnLookup.Location = new System.Drawing.Point(79, 0);
            this.btnLookup.TabIndex = 1;
            this.btnLookup.UseVisualStyleBackColor = false;
            // 
            // tbBankCodeInternal
            // 
            this.tbBankCodeInternal.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tbBankCodeInternal.BackColor = System.Drawing.SystemColors.Window;
            this.tbBankCodeInternal.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.tbBankCodeInternal.ForeColor = System.Drawing.Color.Maroon;
            this.tbBankCodeInternal.Location = new System.Drawing.Point(0, 0);
            this.tbBankCodeInternal.Margin = new System.Windows.Forms.Padding(0, 0, 1, 1);
            this.tbBankCodeInternal.Name = "tbBankCodeInternal";
            this.tbBankCodeInternal.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbBankCodeInternal.Size = new System.Drawing.Size(72, 21);
            this.tbBankCodeInternal.TabIndex = 0;
            // 
            // BBankLookup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.tbBankCodeInternal);
            this.Name = "BBankLookup";
            this.Size = new System.Drawing.Size(103, 21);
            this.Controls.SetChildIndex(this.btnLookup, 0);
            this.Controls.SetChildIndex(this.tbBankCodeInternal, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
