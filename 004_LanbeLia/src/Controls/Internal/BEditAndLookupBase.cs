using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Reflection;
using LanbeLia.Controls.Common;
using LanbeLia.UserInterface;
using LanbeLia.Data.SqlClient;
using LanbeLia.Tools;
using LanbeLia.Data;
using LanbeLia.Dialog;
using LanbeLia.Dialog.Base;
using LanbeLia.Settings;

using MelveTor;
using MelveTor.Tools;
using MelveTor.Data;
using MelveTor.TableViewInformation;
using MelveTor.RecordManagement;
using MelveTor.Data.SqlClient;
using MelveTor.Security.User;

using LanbeLia.Controls.Base;
using LanbeLia.Interfaces;
using System.Media;

namespace LanbeLia.Controls.Internal
{
    /// <summary>
    /// Acts as a DataGridView editing control as well as a form field, and much of the code
    /// branches on whether EditingControlDataGridView is non-null. When it is, events are usually
    /// deferred and EditMode is kept on, so the grid can finish the cell edit itself.
    /// </summary>
    public class BEditAndLookupBase : BRALANORUserControl, IControlEdit, IDataGridViewEditingControl, IControlUsesAssociatedLabel, ISecuredItem, IReadOnly
    {
        /// <summary>
        /// BeforeLookup fires before Lookup changes the where clause, shown fields and
        /// AlwaysHideInactive. AfterLookup fires after all three are restored, so handlers see the
        /// table view's normal settings both times.
        /// </summary>
        public delegate void LookupEventHandler(BEditAndLookupBase sender, TableViewInformationBase tableViewInformationBase);

        /// <summary>
        /// Set once SubscribeToCommitControlData finds a BRALANORForm parent. Until then,
        /// OnInvalidated retries on every repaint request, because FindForm returns null while the
        /// control is not yet placed on a form.
        /// </summary>
        private bool subscribedToParentChange;
        /// <summary>
        /// True only while ClearInvalidResultControl blanks the text. The commit handler returns
        /// early in that window, so the blanking cannot trigger another round of validation, and a
        /// nested clear returns at once.
        /// </summary>
        private bool clearInvalidResults;
        /// <summary>
        /// Set while DoLookup writes the chosen value into EditControl and switches EditMode. A
        /// CommitControlData raised by that write is ignored, so the value just picked is not
        /// validated again.
        /// </summary>
        private bool loadingRecord;
        /// <summary>
        /// Reentry guard for DoLookup: a second call made while this is set returns true without
        /// opening another dialog. It also stops the commit handler from validating while a search
        /// is running, and it is always reset in DoLookup's finally block.
        /// </summary>
        private bool inLookup;
        /// <summary>
        /// Set by Ctrl+F before the button click is simulated, and reset when OnLookupClick ends.
        /// While it is set, the Notify and Prompt actions are skipped, OnRecordLoaded advances
        /// focus, and ValidateValue does not reset LeaveInEditMode.
        /// </summary>
        private bool hitControlF;
        /// <summary>
        /// Forces the commit handler to validate even when the value equals the previous value. It
        /// is set after a cancelled Ctrl+F search, or when a loaded row's table carries the
        /// "FireRecordLoaded" extended property, and cleared once the handler has validated.
        /// </summary>
        private bool isDirty;
        /// <summary>
        /// True only while ShowMultipleResultsMatchingValid runs its own DoLookup. Lookup then
        /// keeps the narrowed where clause that method set, instead of replacing it with the custom
        /// or inactive clause.
        /// </summary>
        private bool lookingUpMultipleResults;
        /// <summary>
        /// True only during the DoLookup inside OnLookupClick. ValidateValue skips its
        /// ValidateRecordLoaded check while this is set, because OnLookupClick runs that check
        /// itself once the search has finished.
        /// </summary>
        protected bool clickedLookup;
        /// <summary>
        /// Row chosen or validated but not yet announced. In grid mode, DoLookup and ValidateValue
        /// store it here instead of raising RecordLoaded, and the commit handler and
        /// FireRecordLoadedOrCleared read it later; null means no pending row.
        /// </summary>
        protected DataRow lastLoadedRecord;
        /// <summary>
        /// Set by the commit handler in grid mode when a changed value has a stored row.
        /// FireRecordLoadedOrCleared then raises OnRecordLoaded and resets the flag.
        /// </summary>
        protected bool needsRecordLoaded;
        /// <summary>
        /// Set by the commit handler in grid mode when the value became empty and no row is stored.
        /// FireRecordLoadedOrCleared then raises OnRecordCleared and resets the flag.
        /// </summary>
        protected bool needsRecordCleared;
        /// <summary>
        /// Previous cell value saved together with needsRecordLoaded. It is passed to
        /// OnRecordLoaded, so a ValidatePreRecordLoaded rejection can put the old text back.
        /// </summary>
        protected string commitControlPreviousValue = string.Empty;
        public bool ValidGridKeyPress;
        /// <summary>
        /// Form whose CommitControlData currently has the handler. It is kept so that Dispose can
        /// unsubscribe without calling FindForm again.
        /// </summary>
        private BRALANORForm formSubscribedTo;

        public bool HitControlF { get { return this.hitControlF; } }

        /// <summary>
        /// Raised from Lookup after the search dialog closes, when the results report that the
        /// edit-record button was clicked.
        /// </summary>
        [Category("_Lookup"), Description("Occurs if a user clicked the 'Edit Records' button while using the lookup.")]
        public event EventHandler UserClickedEditRecord;

        /// <summary>
        /// Raised from OnRecordLoaded after ValidatePreRecordLoaded accepts the row. In grid mode
        /// this usually happens later, through FireRecordLoadedOrCleared.
        /// </summary>
        [Category("_Lookup"), Description("Occurs when a valid value is entered into the edit control by the user or the LookupButton.")]
        public event RecordLoadedEventHandler RecordLoaded;

        /// <summary>
        /// Called through DoValidateRecord by OnLookupClick and ValidateValue. Returning false puts
        /// the previous text back, and ValidateValue then clears the record.
        /// </summary>
        [Category("_Lookup"), Description("Occurs when a record has been loaded and you want to verify that it is a valid value that was selected.")]
        public event ValidateRecordLoadedEventHandler ValidateRecordLoaded;

        /// <summary>
        /// Checked first in OnRecordLoaded. Returning false restores the previous text and skips
        /// leaving edit mode, RecordLoaded, the focus move and the row repaint.
        /// </summary>
        [Category("_Lookup"), Description("Occurs before a record has been loaded and you want to verify that it is a valid value that was selected.")]
        public event ValidateRecordLoadedEventHandler ValidatePreRecordLoaded;

        /// <summary>
        /// Raised from OnRecordCleared, which runs when the text becomes empty, is rejected, or is
        /// blanked by ClearInvalidResultControl outside a grid.
        /// </summary>
        [Category("_Lookup"), Description("Occurs when the LookupButton clears an invalid value out of the edit control.")]
        public event EventHandler RecordCleared;

        /// <summary>
        /// Attached to the search helper in Lookup, and it takes precedence over the
        /// TableViewInformation's own EditRecordRequested handler.
        /// </summary>
        [Category("_Lookup"), Description("Occurs when the user clicks the 'edit' button on the results window.")]
        public event EditRecordRequest EditRecordRequested;

        [Category("_Lookup"), Description("Occures first thing, before the lookup search dialog gets display when a lookup is required.")]
        public event LookupEventHandler BeforeLookup;

        [Category("_Lookup"), Description("Occurs as the very last thing in a lookup after the search dialog gets displayed.")]
        public event LookupEventHandler AfterLookup;

        /// <summary>
        /// When true, IsValidValueCheck also counts the rows that match the typed value. If
        /// ValidateValue then sees a count above 1, it opens the search dialog filtered to that
        /// value, so the user can pick one row instead of taking the first.
        /// </summary>
        [Category("_Lookup"), Description("If a single lookup value maps to multiple valid rows - show search results when true otherwise use first row."), DefaultValue(false)]
        public bool ShowSearchResultsIfMultipleRowsMatchValid
        {
            get { return _ShowSearchResultsIfMultipleRowsMatchValid; }
            set
            {
                if (_ShowSearchResultsIfMultipleRowsMatchValid == value) return;
                _ShowSearchResultsIfMultipleRowsMatchValid = value;
            }
        }


        private bool _ShowSearchResultsIfMultipleRowsMatchValid = false;

        /// <summary>
        /// With the default of false, VerifyRecordIsValid rejects rows whose inactive flag is set,
        /// and GetLookupResults keeps reopening the dialog after such a pick. Lookup also sets
        /// AlwaysHideInactive to the opposite of this value for the duration of the search.
        /// </summary>
        [Category("_Lookup"), Description("Set to false to disallow selecting rows with the table's inactive field set."), DefaultValue(false)]
        public bool AllowInactiveFieldSelect
        {
            get { return _AllowInactiveFieldSelect; }
            set
            {
                if (_AllowInactiveFieldSelect == value) return;
                _AllowInactiveFieldSelect = value;
            }
        }
        private bool _AllowInactiveFieldSelect = false;

        /// <summary>
        /// Nesting counter for ValidateValue, which can re-enter itself through DoLookup,
        /// GetLookupResults, CheckSearchResults and back. Only the outermost call, at depth 1,
        /// plays the sound, shows the notice or prompt and runs ValidateRecordLoaded; the 0-to-1
        /// and 1-to-0 transitions set and reset LeaveInEditMode.
        /// </summary>
        protected int _inValidateValueDepth = 0;

        public int InValidateValueDepth
        {
            get { return _inValidateValueDepth; }
        }

        /// <summary>
        /// When true, Lookup passes the TableInformation's SortField and SortValue to the helper,
        /// so the dialog starts on the last remembered sort. This applies only when a
        /// TableInformation entry exists for TableName.
        /// </summary>
        [Category("_Lookup"), Description("This will make the lookup results use the last remembered sort index for the first column in the results (This should rarely be used)."), DefaultValue(false)]
        public bool UseLastSortIndexForLookup
        {
            get { return _UseLastSortIndexForLookup; }
            set
            {
                if (_UseLastSortIndexForLookup == value) return;
                _UseLastSortIndexForLookup = value;
            }
        }

        private bool _UseLastSortIndexForLookup;

        /// <summary>
        /// Copied to the search helper right before each dialog opens.
        /// </summary>
        [DefaultValue(true)]
        public bool AllowIndexChange
        {
            get { return _AllowIndexChange; }
            set
            {
                if (_AllowIndexChange == value) return;
                _AllowIndexChange = value;
            }
        }

        private bool _AllowIndexChange = true;

        /// <summary>
        /// While true, DoLookup, OnRecordLoaded, OnRecordCleared and ClearInvalidResultControl
        /// leave EditControl in EditMode and do not end the grid edit, and the commit handler skips
        /// validation. OnLookupClick and HandleControlF set it in grid mode, and ValidateValue sets
        /// it at depth 0.
        /// </summary>
        private bool _LeaveInEditMode;
        [DefaultValue(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool LeaveInEditMode
        {
            get { return _LeaveInEditMode; }
            set
            {
                if (_LeaveInEditMode == value) return;
                _LeaveInEditMode = value;
            }
        }        

        /// <summary>
        /// Reflection pass-through to the inner control's DetachingControl.
        /// PrepareEditingControlForEdit does not switch EditMode on while it reads true.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool DetachingControl
        {
            get
            {
                if (EditControl == null) return false;
                Type t = this.EditControl.GetType();
                PropertyInfo p = t.GetProperty("DetachingControl");
                return (p != null && p.GetValue(this.EditControl, null).ToType<bool>());
            }
            set
            {
                if (EditControl == null) return;

                Type t = this.EditControl.GetType();
                PropertyInfo p = t.GetProperty("DetachingControl");

                if (p != null)
                {
                    p.SetValue(this.EditControl, value, null);
                }
            }
        }

        /// <summary>
        /// Reflection pass-through to the inner control's EditMode. It reads false when EditControl
        /// is null or has no such property, and a set is then ignored.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override bool EditMode
        {
            get
            {
                if (EditControl == null) return false;
                
                Type t = this.EditControl.GetType();
                PropertyInfo p = t.GetProperty("EditMode");

                return (p != null && p.GetValue(this.EditControl, null).ToType<bool>());
            }
            set
            {
                if (EditControl == null) return;

                Type t = this.EditControl.GetType();
                PropertyInfo p = t.GetProperty("EditMode");

                if (p != null)
                {
                    p.SetValue(this.EditControl, value, null);
                }
            }
        }
        [Category("_Lookup"), Description("Don't show a lookup button or perform any lookups."), DefaultValue(false)]
        public virtual bool DisableLookup
        {
            // At run time the stored flag is consulted last. Any OnGetSearchResults delegate
            // forces false, and a missing TableName or ResultField forces true. Example: TableName
            // "Parts" with an empty ResultField gives true even while _DisableLookup is false. In
            // the designer only the stored flag counts.
            get
            {
                if (!ControlTools.DesignMode())
                {
                    if (OnGetSearchResults != null)
                        return false;
                    if (string.IsNullOrEmpty(this.TableName))
                        return true;
                    if (string.IsNullOrEmpty(this.ResultField))
                        return true;
               }
                return _DisableLookup;
            }
            set
            {
                if (_DisableLookup == value) return;
                _DisableLookup = value;
                // Hiding the button gives EditControl the full width; showing it reserves the
                // button width plus 6 pixels. Example: control width 218 and button width 24 leave
                // 188 for the edit control.
                btnLookup.Visible = !value;
                if (btnLookup.Visible) this.EditControl.Width = this.Size.Width - (btnLookup.Width + 6);
                else this.EditControl.Width = this.Size.Width;
            }
        }

        protected bool _DisableLookup = false;

        /// <summary>
        /// Chooses ValidateValue's reaction to a value that is not found. The Strict variants also
        /// blank the text when the search fails, is cancelled, or the prompt is declined.
        /// </summary>
        [Category("_Lookup"), Description("The action to take if an invalid value is entered into the GL Number control."), DefaultValue(InvalidLookupAction.StrictAutoLookup)]
        public InvalidLookupAction InvalidLookupAction
        {
            get
            {
                return this._InvalidLookupAction;
            }
            set
            {
                if (this._InvalidLookupAction == value) return;
                this._InvalidLookupAction = value;
            }
        }

        private InvalidLookupAction _InvalidLookupAction = InvalidLookupAction.StrictAutoLookup;

        public override string Text
        {
            get
            {
                // Inside the Visual Studio designer process this returns an empty string instead
                // of reading EditControl. The setter writes only when the value differs.
                if (Application.ExecutablePath.ToLower().IndexOf("devenv.exe") > -1)
                {
                    return string.Empty;
                }
                return this.EditControl.Text;
            }
            set
            {
                if (this.EditControl.Text == value) return;
                this.EditControl.Text = value;
            }
        }

        [Category("_Lookup"), Description("The name of the table in the TableViewInformationManager used to perform the lookup"), DefaultValue("")]
        public virtual string TableName
        {
            get
            {
                return this._TableName;
            }
            // A new name resolves TableViewInformation from the global manager each time it
            // changes. Setting null stores the null name but keeps the previous
            // TableViewInformation.
            set
            {
                if (this._TableName == value) return;
                this._TableName = value;
                if (this._TableName != null)
                {
                    this._TableViewInformation = ApplicationGlobal.TableViewInformationManager.GetTableViewInformation(this._TableName);
                }
            }
        }

        private string _TableName = string.Empty;

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DefaultValue(null)] 
        public virtual TableViewInformationBase TableViewInformation
        {
            get
            {
                return this._TableViewInformation;
            }
            // Copies the table name only when TableInformation is present. It writes the backing
            // field directly, so the TableName setter does not look the view up a second time.
            set
            {
                if (this._TableViewInformation == value) return;
                this._TableViewInformation = value;

                if (this._TableViewInformation != null && this._TableViewInformation.TableInformation != null)
                {
                    this._TableName = this._TableViewInformation.TableName;
                }
            }
        }

        private TableViewInformationBase _TableViewInformation;

        /// <summary>
        /// Column whose value is written into EditControl after a lookup and compared in the
        /// validation where clause.
        /// </summary>
        [Category("_Lookup"), Description("The name of the field to use as the result."), DefaultValue("")]
        public virtual string ResultField
        {
            get
            {
                return this._ResultField;
            }
            set
            {
                if (this._ResultField == value) return;
                this._ResultField = value;
            }
        }

        private string _ResultField = string.Empty;

        [Browsable(false)]
        public virtual bool UseInvalidLookupSound
        {
            get { return false; }
        }


        #region EVENT DELEGATES    

        /// <summary>
        /// Exposed through DefaultGetConnectionInformationDelegate. It still holds the built-in
        /// resolver from the constructor after GetConnectionInformationDelegate is replaced.
        /// </summary>
        private GetConnectionInformationDelegate _DefaultGetConnectionInformationDelegate;
        /// <summary>
        /// Used by IsValidValueCheck and ValidateValue. A null result fails the database check. In
        /// ValidateValue, a null connection without OnGetSearchResults skips the
        /// InvalidLookupAction switch and goes straight to the "not a valid value" balloon and a
        /// clear.
        /// </summary>
        private GetConnectionInformationDelegate _GetConnectionInformationDelegate;
        /// <summary>
        /// OnGetLookupWhereClause uses this only when GetLookupWhereClauseWithSender is unset. Its
        /// result is ANDed into validation queries and into the search dialog's where clause.
        /// </summary>
        private GetLookupWhereClauseDelegate _GetLookupWhereClause;
        private GetLookupWhereClauseWithSenderDelegate _GetLookupWhereClauseWithSender;
        private GetLookupFieldsDelegate _GetLookupFields;
        private OnLookingUpDelegate _OnLookingUp;
        /// <summary>
        /// Lets host code replace the search dialog. DoLookup hands it the padded current value,
        /// and if it sets searchDone, its resultString and resultRow are used without opening the
        /// dialog.
        /// </summary>
        private OnGetSearchResultsDelegate _OnGetSearchResults;
        /// <summary>
        /// Custom validity check used by IsValidValueCheck when OnIsValidValueWithCount is unset.
        /// It may return a row and set validateOnly so no database query is run.
        /// </summary>
        private OnIsValidValueDelegate _OnIsValidValue;
        /// <summary>
        /// Preferred over OnIsValidValue when both are set. It also reports the match count that
        /// drives the multiple-match search.
        /// </summary>
        private OnIsValidValueWithCountDelegate _OnIsValidValueWithCount;
        /// <summary>
        /// Consulted by PromptLookup before the Yes/No box. Returning true skips the question and
        /// clears the invalid value.
        /// </summary>
        private OnSuppressUserPromptDelegate _OnSuppressUserPrompt;
        private OnGetSearchDialogHeaderTextDelegate _OnGetSearchDialogHeaderText;

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public GetConnectionInformationDelegate DefaultGetConnectionInformationDelegate
        {
            get { return _DefaultGetConnectionInformationDelegate; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public GetConnectionInformationDelegate GetConnectionInformationDelegate
        {
            get { return _GetConnectionInformationDelegate; }
            set
            {
                if (this._GetConnectionInformationDelegate == value) return;
                this._GetConnectionInformationDelegate = value;
            }
        }


        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public GetLookupWhereClauseDelegate GetLookupWhereClause
        {
            get { return _GetLookupWhereClause; }
            set
            {
                if (this._GetLookupWhereClause == value) return;
                this._GetLookupWhereClause = value;
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public GetLookupWhereClauseWithSenderDelegate GetLookupWhereClauseWithSender
        {
            get { return _GetLookupWhereClauseWithSender; }
            set
            {
                if (this._GetLookupWhereClauseWithSender == value) return;
                this._GetLookupWhereClauseWithSender = value;
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public GetLookupFieldsDelegate GetLookupFields
        {
            get { return _GetLookupFields; }
            set
            {
                if (this._GetLookupFields == value) return;
                this._GetLookupFields = value;
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public OnLookingUpDelegate OnLookingUp
        {
            get { return _OnLookingUp; }
            set
            {
                if (this._OnLookingUp == value) return;
                this._OnLookingUp = value;
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public OnGetSearchResultsDelegate OnGetSearchResults
        {
            get { return _OnGetSearchResults; }
            set
            {
                if (this._OnGetSearchResults == value) return;
                this._OnGetSearchResults = value;
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual OnIsValidValueDelegate OnIsValidValue
        {
            get { return _OnIsValidValue; }
            set
            {
                if (this._OnIsValidValue == value) return;
                this._OnIsValidValue = value;
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual OnIsValidValueWithCountDelegate OnIsValidValueWithCount
        {
            get { return _OnIsValidValueWithCount; }
            set
            {
                if (this._OnIsValidValueWithCount == value) return;
                this._OnIsValidValueWithCount = value;
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public OnSuppressUserPromptDelegate OnSuppressUserPrompt
        {
            get { return _OnSuppressUserPrompt; }
            set
            {
                if (this._OnSuppressUserPrompt == value) return;
                this._OnSuppressUserPrompt = value;
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public OnGetSearchDialogHeaderTextDelegate OnGetSearchDialogHeaderText
        {
            get { return _OnGetSearchDialogHeaderText; }
            set
            {
                if (this._OnGetSearchDialogHeaderText == value) return;
                this._OnGetSearchDialogHeaderText = value;
            }
        }

        #endregion
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
        public virtual Control EditControl
        {
            get { return _EditControl; }
            set
            {
                if (_EditControl == value) return;
                _EditControl = value;
            }
        }

        private Control _EditControl;

        [DefaultValue(false)]
        public bool ReadOnly
        {
            // Reads through reflection; the setter instead goes through ControlTools.SetReadOnly
            // on the inner control and also marks the lookup button read-only.
            get
            {
                if (this.EditControl != null)
                {
                    Type t = this.EditControl.GetType();
                    PropertyInfo p = t.GetProperty("ReadOnly");
                    if (p != null)
                    {
                        return (p.GetValue(this.EditControl, null)).ToType<bool>();
                    }
                }
                return false;
            }
            set
            {
                if (this.EditControl != null)
                {
                    ControlTools.SetReadOnly(this.EditControl, value);
                }
                this.btnLookup.ReadOnly = value;
            }
        }

        [DefaultValue(null)]
        public SecurityItem SecurityItem
        {
            // Forwards only when the inner control implements ISecuredItem. Otherwise the getter
            // returns null and the setter does nothing.
            get
            {
                if (this.EditControl is ISecuredItem)
                {
                    return (this.EditControl as ISecuredItem).SecurityItem;
                }
                
                return null;
            }
            set
            {
                if (this.EditControl is ISecuredItem)
                {
                    (this.EditControl as ISecuredItem).SecurityItem = value;
                }
            }
        }

        /// <summary>
        /// When true, Lookup hands TableViewInformation.DataSet to the search helper before opening
        /// the dialog.
        /// </summary>
        [DefaultValue(false)]
        public bool UseTableViewInfoDataSet
        {
            get { return _UseTableViewInfoDataSet; }
            set
            {
                if (_UseTableViewInfoDataSet == value) return;

                _UseTableViewInfoDataSet = value;
            }
        }
        private bool _UseTableViewInfoDataSet = false;

        /// <summary>
        /// When true, Lookup passes null instead of the typed text as the helper's current value
        /// and start value.
        /// </summary>
        [DefaultValue(false)]
        public bool IgnoreCurrentValueOnLookup
        {
            get { return _IgnoreCurrentValueOnLookup; }
            set
            {
                if (_IgnoreCurrentValueOnLookup == value) return;

                _IgnoreCurrentValueOnLookup = value;
            }
        }
        private bool _IgnoreCurrentValueOnLookup = false;
        #region PROPERTIES LINKED TO EDITCONTROL

        /// <summary>
        /// This property and the required-field and message properties below are reflection
        /// pass-throughs. When EditControl is null or has no public property of the same name, the
        /// getter returns null, false or an empty string and the setter does nothing.
        /// </summary>
        [Category("Associated Controls")]
        [Description("Indicates the Label whose Enabled property should be tied to the Control Enabled property."), DefaultValue(null)]
        public Label AssociatedLabel
        {
            get 
            {
                if (this.EditControl != null)
                {
                    Type t = this.EditControl.GetType();
                    PropertyInfo p = t.GetProperty("AssociatedLabel");

                    if (p != null)
                    {
                        return (Label)p.GetValue(this.EditControl, null);
                    }
                }

                return null;  
            }
            set
            {
                if (this.EditControl != null)
                {
                    Type t = this.EditControl.GetType();
                    PropertyInfo p = t.GetProperty("AssociatedLabel");

                    if (p != null)
                    {
                        p.SetValue(this.EditControl, value, null);
                    }
                }
            }
        }

        [Category("_RequiredField")]
        [Description("Draw visual queues indicating this field is required."), DefaultValue(false)]
        public bool RequiredField
        {
            get
            {
                if (this.EditControl != null)
                {
                    Type t = this.EditControl.GetType();
                    PropertyInfo p = t.GetProperty("RequiredField");
                    if (p != null)
                    {
                        return (p.GetValue(this.EditControl, null)).ToType<bool>();
                    }
                }
                return false;
            }
            set
            {
                if (this.EditControl != null)
                {
                    Type t = this.EditControl.GetType();
                    PropertyInfo p = t.GetProperty("RequiredField");
                    if (p != null)
                    {
                        p.SetValue(this.EditControl, value, null);
                    }
                }
            }
        }

        [Category("_RequiredField")]
        [Description("If true - automatically validate that the field is unique when saving."), DefaultValue(false)]
        public bool RequireUnique
        {
            get
            {
                if (this.EditControl != null)
                {
                    Type t = this.EditControl.GetType();
                    PropertyInfo p = t.GetProperty("RequireUnique");
                    if (p != null)
                    {
                        return (p.GetValue(this.EditControl, null)).ToType<bool>();
                    }
                }
                return false;
            }
            set
            {
                if (this.EditControl != null)
                {
                    Type t = this.EditControl.GetType();
                    PropertyInfo p = t.GetProperty("RequireUnique");
                    if (p != null)
                    {
                        p.SetValue(this.EditControl, value, null);
                    }
                }
            }
        }

        [Category("_RequiredField")]
        [Description("Error message to give if the control is empty when attempting to save a non-unique value."), DefaultValue("")]
        public string NotUniqueMessage
        {
            get
            {
                if (this.EditControl != null)
                {
                    Type t = this.EditControl.GetType();
                    PropertyInfo p = t.GetProperty("NotUniqueMessage");
                    if (p != null)
                    {
                        return (p.GetValue(this.EditControl, null)).ToType<string>();
                    }
                }
                return string.Empty;
            }
            set
            {
                if (this.EditControl != null)
                {
                    Type t = this.EditControl.GetType();
                    PropertyInfo p = t.GetProperty("NotUniqueMessage");
                    if (p != null)
                    {
                        p.SetValue(this.EditControl, value, null);
                    }
                }
            }
        }

        [Category("_RequiredField")]
        [Description("If true - automatically validate that the field isn't empty when saving."), DefaultValue(true)]
        public bool ValidateField
        {
            get
            {
                if (this.EditControl != null)
                {
                    Type t = this.EditControl.GetType();
                    PropertyInfo p = t.GetProperty("ValidateField");
                    if (p != null)
                    {
                        return (p.GetValue(this.EditControl, null)).ToType<bool>();
                    }
                }
                return false;
            }
            set
            {
                if (this.EditControl != null)
                {
                    Type t = this.EditControl.GetType();
                    PropertyInfo p = t.GetProperty("ValidateField");
                    if (p != null)
                    {
                        p.SetValue(this.EditControl, value, null);
                    }
                }
            }
        }

        [Category("_RequiredField")]
        [Description("Error message to give if the control is empty when attempting to save."), DefaultValue("")]
        public string EmptyValueMessage
        {
            get
            {
                if (this.EditControl != null)
                {
                    Type t = this.EditControl.GetType();
                    PropertyInfo p = t.GetProperty("EmptyValueMessage");
                    if (p != null)
                    {
                        return (p.GetValue(this.EditControl, null)).ToType<string>();
                    }
                }
                return string.Empty;
            }
            set
            {
                if (this.EditControl != null)
                {
                    Type t = this.EditControl.GetType();
                    PropertyInfo p = t.GetProperty("EmptyValueMessage");
                    if (p != null)
                    {
                        p.SetValue(this.EditControl, value, null);
                    }
                }
            }
        }

		[Category("Audit Settings")]
        [Description("Indicates the AuditDisplayName property will be used when auditing this field."), DefaultValue(false)]
        public bool AuditDisplayNameOverride
        {
            get { return this._AuditDisplayNameOverride; }
            set
            {
                if (this._AuditDisplayNameOverride == value) return;
                this._AuditDisplayNameOverride = value;
            }
        }
        private bool _AuditDisplayNameOverride = false;
        
        [Category("Audit Settings")]
        [Description("Indicates the Display Name that will be used when auditing this field."), DefaultValue("")]
        public string AuditDisplayName
        {
            get { return this._AuditDisplayName; }
            set
            {
                if (this._AuditDisplayName == value) return;
                this._AuditDisplayName = value;
            }
        }
        private string _AuditDisplayName = string.Empty;
        
        #endregion
        
        public BEditAndLookupBase()
        {
            InitializeComponent();

            // Built-in connection resolver. It returns the TableViewInformation delegate's result
            // if that delegate exists, then the view's stored ConnectionInformation, then the
            // TableInformationDictionary entry for TableName, and falls back to the global
            // database settings.
            this._GetConnectionInformationDelegate = delegate
            {
                if (this.TableViewInformation != null)
                {
                    if (this.TableViewInformation.ConnectionInformationDelegate != null)
                    {
                        return this.TableViewInformation.ConnectionInformationDelegate();
                    }
                    else if (this.TableViewInformation.ConnectionInformation != null)
                    {
                        return this.TableViewInformation.ConnectionInformation;
                    }
                }

                if (!string.IsNullOrEmpty(this.TableName) && ApplicationGlobal.TableInformationDictionary.ContainsKey(this.TableName))
                {
                    return ApplicationGlobal.TableInformationDictionary[this.TableName].ConnectionInformation;
                }

                return ApplicationGlobal.DatabaseSettings.ConnectionInformation;
            };
            
            // Snapshot of the built-in resolver, kept before anyone can replace
            // _GetConnectionInformationDelegate.
            this._DefaultGetConnectionInformationDelegate = this._GetConnectionInformationDelegate;

            this.btnLookup.ResultControl = null;

            // A button click goes through Lookup_Click to OnLookupClick.
            this.btnLookup.Click += new EventHandler(this.Lookup_Click);

            if (this.EditControl != null)
            {
                // Ctrl+F in the inner control opens the lookup through control_KeyDown.
                this.EditControl.KeyDown += control_KeyDown;
            }

            if (this.EditControl != null)
            {
                // Keeps the button's Enabled and this control's TabStop in step with the inner
                // control.
                this.EditControl.EnabledChanged += new EventHandler(EditControl_EnabledChanged);
            }

            bool displayContextMenuWithFavorites = false;
            // The favorites flag is true only for TextBoxBase edit controls. Without an edit
            // control, the menu call targets this user control with false.
            if (this.EditControl is TextBoxBase)
            {
                displayContextMenuWithFavorites = true;
            }

            if (this.EditControl != null)
            {
                DatabaseFormLinker.AddReportFavoritesContextMenuToControl(this.EditControl, displayContextMenuWithFavorites);
            }
            else
            {
                DatabaseFormLinker.AddReportFavoritesContextMenuToControl(this, false);
            }
        }

        #region OVERRIDES

        /// <summary>
        /// Pushes Enabled down to both children. The inner control's EnabledChanged handler then
        /// updates TabStop and repaints.
        /// </summary>
        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
 
            if (this.EditControl != null)
            {
                this.EditControl.Enabled = this.Enabled;
            }

            this.btnLookup.Enabled = this.Enabled;
        }
        
        protected override void OnInvalidated(InvalidateEventArgs e)
        {
            // Retries the form subscription on each invalidation until a BRALANORForm parent has
            // been found.
            if (!this.subscribedToParentChange)
            {
                SubscribeToCommitControlData(true);
            }
            
            base.OnInvalidated(e);
        }
        
        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            
        }
        
        /// <summary>
        /// Skipped inside the designer process. At run time it subscribes to the form's commit
        /// event and makes the control, the edit control and the button tab stops.
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            if(Application.ExecutablePath.ToLower().IndexOf("devenv.exe") > -1)
            {
                return;
            }

            SubscribeToCommitControlData(true);

            this.TabStop = true;
            this.EditControl.TabStop = true;
            this.btnLookup.TabStop = true;
        }

        /// <summary>
        /// Handles a lookup-button click or Ctrl+F: runs DoLookup on the current text, resets the
        /// lookup flags, and then either lets the grid commit through a simulated Enter or raises
        /// RecordCleared for a value that is still invalid.
        /// </summary>
        public virtual void OnLookupClick()
        {
            // The button's security check runs first, so a user without rights never reaches
            // DoLookup or the flag changes.
            if (!this.btnLookup.CheckSecurity(this.EditControl)) return;

            if (this.DisableLookup)
            {
                return;
            }
            this.clickedLookup = true;

            // In a grid, LeaveInEditMode keeps DoLookup and OnRecordLoaded from switching EditMode
            // off, and EditMode is forced on, so the cell stays in edit while the dialog is open.
            if (this.EditingControlDataGridView != null)
            {
                this.LeaveInEditMode = true;

                Type t = this.EditControl.GetType();
                PropertyInfo p = t.GetProperty("EditMode");

                if (p != null)
                {
                    p.SetValue(this.EditControl, true, null);
                }
            }
            // Text before the search. DoValidateRecord writes it back if ValidateRecordLoaded
            // rejects the stored row.
            string previousText = this.EditControl.Text;

            bool resultFound = DoLookup(previousText);

            // Reset whether or not the lookup succeeded, so the next validation is not treated as
            // a Ctrl+F or button-driven call.
            this.hitControlF = false;
            this.btnLookup.hitControlF = false;
            this.clickedLookup = false;

            if (this.EditingControlDataGridView != null)
            {
                this.LeaveInEditMode = false;
                this.EditControl.Focus();
            }

            // sometimes you want to clear a record if DoLookup fails, but in this case it is bad
            // because we might have already validated the data and just need edit mode to go away.
            // DoLookup might return false and clear a record really nasty
            // and might return false and not clear a record because of validation errors
            // so the user is required to leave/valid/reenter values to get expected results

            bool validateResult = true;

            // Runs the record validator only when a row is stored in lastLoadedRecord, which the
            // grid paths fill.
            if (this.ValidateRecordLoaded != null && this.lastLoadedRecord != null)
            {
                if (!DoValidateRecord(this.lastLoadedRecord, previousText))
                {
                    validateResult = false;
                }
            }
            
            // In a grid, after a found and accepted row, an Enter keystroke is sent so the grid
            // commits the cell. Any exception from SendWait is swallowed.
            if (resultFound && this.EditingControlDataGridView != null && validateResult)
            {
                try
                {
                    System.Windows.Forms.SendKeys.SendWait("\r");
                }
                catch
                {
                }
                return;
            }
            else if (!resultFound && this.EditingControlDataGridView == null && !this.EditMode && validateResult)
            {
                DataRow record = null;
                if (!this.IsValidValue(out record))
                {
                    this.OnRecordCleared(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Hook for derived classes. Returning false makes the commit handler stop before any dirty
        /// check or validation.
        /// </summary>
        protected virtual bool PerformAdditionalCommitControlDataWork(object previousValue, Control control, CancelEventArgs e)
        {
            return true;
        }

        #endregion

        #region METHODS

        /// <summary>
        /// Convenience overload that discards the match count.
        /// </summary>
        public virtual bool IsValidValue(out DataRow record)
        {
            int matchCount = 0;
            return this.IsValidValue(out record, out matchCount);
        }

        /// <summary>
        /// Builds the value that validation and the multiple-match filter compare. A masked box
        /// with nothing entered (LastAssignedPosition below 0) returns its raw Text unpadded.
        /// Otherwise it takes the mask-stripped text, and in every case except that one the result
        /// passes through GetPaddedString.
        /// </summary>
        protected string GetEditControlLookupValue()
        {
            string lookupValue = this.EditControl.Text;

            if (this.EditControl is BMaskedTextBox)
            {
                BMaskedTextBox textBox = this.EditControl as BMaskedTextBox;

                if (textBox.MaskedTextProvider != null && textBox.MaskedTextProvider.LastAssignedPosition < 0)
                {
                    return lookupValue;
                }
                lookupValue = textBox.TextMinimumMask;
            }

            lookupValue = GetPaddedString(lookupValue);

            return lookupValue;
        }

        /// <summary>
        /// Empty text counts as valid, with a null record and a count of 0. When the stripped or
        /// padded value differs from the text, the text itself is checked first and the converted
        /// value only if that fails, so a value stored exactly as typed wins.
        /// </summary>
        public virtual bool IsValidValue(out DataRow record, out int matchCount)
        {
            matchCount = 0;
            record = null;

            if (this.EditControl.Text == string.Empty)
            {
                return true;
            }

            string lookupValue = GetEditControlLookupValue();

            // try with the raw text
            if (this.EditControl.Text != lookupValue)
            {
                if (this.IsValidValueCheck(this.EditControl.Text, out record, out matchCount))
                {
                    return true;
                }
            }

            return this.IsValidValueCheck(lookupValue, out record, out matchCount);
        }
        
        private bool IsValidValueCheck(string lookupValue, out DataRow record, out int matchCount)
        {
            matchCount = 0;
            record = null;

            // skip the default check if the masked text provider hasn't got anything in it.
            if (this.EditControl is BMaskedTextBox)
            {
                BMaskedTextBox textBox = this.EditControl as BMaskedTextBox;

                if (textBox.MaskedTextProvider != null && textBox.MaskedTextProvider.LastAssignedPosition < 0)
                {
                    return true;
                }
            }

            // With no table and no validity delegate there is nothing to check against, so every
            // value passes.
            if (string.IsNullOrEmpty(this.TableName) && OnIsValidValue == null && OnIsValidValueWithCount == null)
            {
                return true;
            }

            // A delegate sets validateOnly to report that it already supplied the row. The
            // database query below is then skipped.
            bool validateOnly = false;


            if (OnIsValidValueWithCount != null)
            {
                if (!OnIsValidValueWithCount(this, lookupValue, ref record, ref validateOnly, out matchCount))
                {
                    return false;
                }
            }
            else if (OnIsValidValue != null)
            {
                if (!OnIsValidValue(this, lookupValue, ref record, ref validateOnly))
                {
                    return false;
                }
                else
                {
                    // Only the OnIsValidValue path copies the row's ResultField into the text
                    // here. The counting delegate relies on the column scan below.
                    if (validateOnly)
                    {
                        if (!string.IsNullOrEmpty(ResultField) && record != null && record.Table.Columns.Contains(ResultField))
                        {
                            if (!this.EditControl.Text.Equals(record[ResultField].ToString()))
                            {
                                this.EditControl.Text = record[ResultField].ToString();
                            }
                        }
                    }
                }
            }

            if (validateOnly)
            {
                // A delegate that claims validateOnly but returns no row fails the check.
                if (record == null) return false;

                // make sure the entered value matches the result - ignore case sensitivity
                foreach (DataColumn col in record.Table.Columns)
                {
                    if (record[col].ToType<string>().ToLower() == lookupValue.ToLower())
                    {
                        this.EditControl.Text = record[col].ToString();
                        break;
                    }
                }
            }
            else
            {
                // Database path. Without connection information the value cannot be checked, so it
                // fails.
                DatabaseConnectionInformation connectionInformation = this._GetConnectionInformationDelegate();
                if (connectionInformation == null) return false;

                LorreviaProvider lorreviaProvider = MelveTor.Data.SqlClient.LorreviaProviderFactory.GetProvider(connectionInformation.DBType);
                // Equality on the delimited result column, with any custom clause ANDed in
                // parentheses. Example: a custom clause C gives "<column> = <value> AND ( C )".
                string whereClause = string.Format("{0} = {1}",
                    lorreviaProvider.DelimitColumn(this.TableName, this.ResultField), lorreviaProvider.DelimitValue(lookupValue));

                string customWhereClause = string.Empty;
                this.OnGetLookupWhereClause(out customWhereClause); //might be null
                if (!string.IsNullOrEmpty(customWhereClause))
                {
                    whereClause = whereClause + " AND ( " + customWhereClause + " )";
                }

                // TableViewInformation supplies the FROM clause, so without it the value fails.
                if (this.TableViewInformation == null) return false;

                string clause = string.Format("SELECT " + this.TableName + ".* FROM {0} {1}",
                    this.TableViewInformation.TableInformation.GetFromClause(lorreviaProvider),
                    string.IsNullOrEmpty(whereClause) ? string.Empty : "WHERE " + whereClause);

                // Any query error counts as not found instead of propagating to the caller.
                try
                {
                    record = DataTools.GetDataRow(connectionInformation, clause);
                }
                catch (Exception)
                {
                    return false;
                }

                if (record == null) return false;

                // A matching row that is inactive, when inactive rows are not allowed, is treated
                // as not found.
                if (!VerifyRecordIsValid(record))
                {
                    return false;
                }

                // Rows are counted only when the multiple-match option is on. Otherwise matchCount
                // stays 0, and ValidateValue never opens the multiple-match dialog.
                if (this.ShowSearchResultsIfMultipleRowsMatchValid)
                {
                    try
                    {
                        matchCount = DataTools.GetRecordCount(connectionInformation, TableName, whereClause);
                    }
                    catch (Exception)
                    {
                        return false;
                    }
                }

                // Replaces the typed text with the stored ResultField value, so the control shows
                // exactly what the database holds.
                if (!this.EditControl.Text.Equals(record[ResultField].ToString()))
                {
                    this.EditControl.Text = record[ResultField].ToString();
                }
            }

            return true;
        }

        /// <summary>
        /// verify that the record the user eventually selected was ok
        /// </summary>
        /// <param name="record"></param>
        /// <returns>true if record is good - false if record is no good</returns>
        protected virtual bool VerifyRecordIsValid(DataRow record)
        {
            if (!AllowInactiveFieldSelect && record != null)
            {
                string inactiveField = string.Empty;
                if (ApplicationGlobal.TableInformationDictionary.ContainsKey(this.TableName))
                {
                    inactiveField = ApplicationGlobal.TableInformationDictionary[this.TableName].InactiveFieldName;
                }

                if (!string.IsNullOrEmpty(inactiveField) && record.Table.Columns.Contains(inactiveField))
                {
                    if (record[inactiveField].ToType<bool>())
                    { //error - not allowed
                        return false;
                    }
                }
            }
            return true;
        }

        protected virtual void OnBeforeLookup(TableViewInformationBase tableViewInformationBase)
        {
            if (this.BeforeLookup != null)
            {
                this.BeforeLookup(this, tableViewInformationBase);
            }
        }

        protected virtual void OnAfterLookup(TableViewInformationBase tableViewInformationBase)
        {
            if (this.AfterLookup != null)
            {
                this.AfterLookup(this, tableViewInformationBase);
            }
        }

        /// <summary>
        /// Starts from an empty string and prefers the sender-aware delegate. A delegate may return
        /// null, so callers test with IsNullOrEmpty.
        /// </summary>
        protected virtual void OnGetLookupWhereClause(out string whereClause)
        {
            whereClause = string.Empty;

            if (this.GetLookupWhereClauseWithSender != null)
            {
                whereClause = this.GetLookupWhereClauseWithSender(this);
            }
            else if (this.GetLookupWhereClause != null)
            {
                whereClause = this.GetLookupWhereClause();
            }
        }

        /// <summary>
        /// Event handler. Called by EditControl for EnabledChanged events.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">Event data.</param>
        protected void EditControl_EnabledChanged(object sender, EventArgs e)
        {
            if (this.btnLookup != null)
            {
                this.btnLookup.Enabled = EditControl.Enabled;
            }

            this.TabStop = EditControl.Enabled;

            if (this.btnLookup != null)
            {
                this.btnLookup.Invalidate();
            }
            
            this.EditControl.Invalidate();
        }
        #endregion

        #region EVENTS

        private void Lookup_Click(object sender, EventArgs e)
        {
            OnLookupClick();
        }

        /// <summary>
        /// Intercepts Ctrl+F and marks it handled, so the inner control does not act on it. Only
        /// the Control modifier is tested, so Ctrl+Shift+F also triggers it.
        /// </summary>
        public void control_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control)
            {
                if (e.KeyCode == Keys.F)
                {
                    e.Handled = true;
                    HandleControlF();
                }
            }
        }

        /// <summary>
        /// Sets the Ctrl+F flags and then raises the button's Click through InvokeOnClick. That
        /// runs Lookup_Click and OnLookupClick, which clears the flags again. A disabled lookup
        /// leaves the flags untouched.
        /// </summary>
        public void HandleControlF()
        {
            if (this.DisableLookup)
            {
                return;
            }

            if (this.EditingControlDataGridView != null)
            {
                this.LeaveInEditMode = true;
            }

            this.hitControlF = true;
            this.btnLookup.hitControlF = true;

            this.InvokeOnClick(this.btnLookup, new EventArgs());
        }

        /// <summary>
        /// Asks whether to search for a value that was not found. Yes runs DoLookup; a failed
        /// search under a Strict action clears the text. No clears only under a Strict action.
        /// Example: with PromptLookup, answering No keeps the invalid text in the control.
        /// </summary>
        public virtual void PromptLookup(string previousValue)
        {
            if (this.DisableLookup)
            {
                return;
            }

            // A suppressing delegate skips the question and clears the invalid value, whatever
            // InvalidLookupAction is.
            if (OnSuppressUserPrompt != null && OnSuppressUserPrompt(this, EditControl.Text))
            {
                ClearInvalidResultControl();
                return;
            }

            string text = string.Format("'{0}' not found. Would you like to look it up?", this.EditControl.Text);

            DialogResult result = BMessageBox.Show(text, this.EditControl.Text + " Not Found", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            if (result == DialogResult.Yes)
            {

                if (!this.DoLookup(previousValue))
                {
                    if (this.InvalidLookupAction == InvalidLookupAction.StrictAutoLookup || this.InvalidLookupAction == InvalidLookupAction.StrictPromptLookup)
                    {
                        ClearInvalidResultControl();
                        return;
                    }
                }
            }
            else
            {
                if (this.InvalidLookupAction == InvalidLookupAction.StrictAutoLookup || this.InvalidLookupAction == InvalidLookupAction.StrictPromptLookup)
                {
                    ClearInvalidResultControl();
                }
            }
        }

        /// <summary>
        /// Opens the search dialog through a new TableViewInformationHelper. It temporarily changes
        /// the table view's where clause, shown fields and AlwaysHideInactive, and restores them
        /// after the dialog closes.
        /// </summary>
        protected virtual SearchResultsReturnType Lookup()
        {
            TableInformation tableInformation = null;

            // With no TableInformation entry, the search below uses ResultField and the raw text
            // and ignores the sort index.
            if (ApplicationGlobal.TableInformationDictionary.ContainsKey(this.TableName))
            {
                tableInformation = ApplicationGlobal.TableInformationDictionary[this.TableName];
            }

            this.OnBeforeLookup(this.TableViewInformation);
            
            TableViewInformationHelper helper = new TableViewInformationHelper(this.TableViewInformation);
            if (this.UseTableViewInfoDataSet)
            {
                helper.DataSet = TableViewInformation.DataSet;
            }

            // The control's own EditRecordRequested handler takes precedence over the table
            // view's.
            if (EditRecordRequested != null)
            {
                helper.EditRecordRequested += this.EditRecordRequested;
            }
            else if (this.TableViewInformation.EditRecordRequested != null)
            {
                helper.EditRecordRequested += this.TableViewInformation.EditRecordRequested;
            }

            // Saved so the view's where clause can be restored once the dialog closes.
            string restoreWhereClause = this.TableViewInformation.WhereClause;
            string customWhereClause = string.Empty;

            this.OnGetLookupWhereClause(out customWhereClause); //might be null

            // Inactive rows are filtered only when the inactive field is an index column. The
            // user's per-table setting, if any, overrides the default of hiding them. Example:
            // custom clause "Region = 1" becomes "( Region = 1) AND " followed by the view's
            // inactive clause.
            if (!string.IsNullOrEmpty(this.TableViewInformation.InactiveFieldName)
              && this.TableViewInformation.TableInformation.IndexColumns.ContainsKey(this.TableViewInformation.InactiveFieldName))
            {
                bool hideInActiveRows = true; // defaults to true unless users allowed to change
                if (ApplicationGlobal.UserDatabaseSettings.HideInactiveRowsInTable.ContainsKey(this.TableViewInformation.TableName))
                    hideInActiveRows = ApplicationGlobal.UserDatabaseSettings.HideInactiveRowsInTable[this.TableViewInformation.TableName].ToType<bool>();

                if (hideInActiveRows)
                {
                    LorreviaProvider lorreviaProvider = LanbeLia.Data.SqlClient.LorreviaProviderFactory.GetProvider();

                    if (!string.IsNullOrEmpty(customWhereClause))
                        customWhereClause = "( " + customWhereClause + ") AND ";

                    customWhereClause += this.TableViewInformation.GetInactiveWhereClause();
                }
            }

            // Skipped during the multiple-match search, which has already set a narrowed where
            // clause that must not be overwritten.
            if (!string.IsNullOrEmpty(customWhereClause) && !lookingUpMultipleResults)
            {
                this.TableViewInformation.WhereClause = customWhereClause;
            }

            List<string> lookupFields = new List<string>();

            // A non-empty field list makes the dialog show only those fields. The previous show
            // state is saved here and restored after the search.
            if (this.GetLookupFields != null)
            {
                lookupFields = this.GetLookupFields();

                if (lookupFields.Count > 0)
                {
                    this.TableViewInformation.SaveShowFieldState();
                    this.TableViewInformation.ToggleAllShowFields(false);

                    foreach (string field in lookupFields)
                    {
                        this.TableViewInformation.ToggleFieldShowState(field, true);
                    }
                }
            }

            SearchResultsReturnType results = null;

            helper.AllowIndexChange = this.AllowIndexChange;

            // Temporarily matches AlwaysHideInactive to the opposite of AllowInactiveFieldSelect,
            // and restores the previous value after the dialog.
            bool alwaysHideInactive = true;
            if (this.TableViewInformation != null && this.TableViewInformation.TableInformation != null)
            {
                alwaysHideInactive = this.TableViewInformation.TableInformation.AlwaysHideInactive;
                this.TableViewInformation.TableInformation.AlwaysHideInactive = !this.AllowInactiveFieldSelect;
            }

            string headerText = GetSearchDialogHeaderText();
            helper.SearchDialogHeaderText = headerText;

            if (tableInformation == null)
            {
                results = helper.DoLookup(this.ResultField, this.EditControl.Text);
            }
            else if (this.EditControl == null)
            {
                if (this.UseLastSortIndexForLookup)
                {
                    results = helper.DoLookup(tableInformation.SortField, tableInformation.SortValue, this.ResultField, string.Empty);
                }
                else
                {
                    results = helper.DoLookup(this.ResultField, string.Empty);
                }
            }
            else
            {
                // make sure mask are stripped out
                string temp = this.EditControl.Text;

                if (this.EditControl is BMaskedTextBox)
                {
                    BMaskedTextBox tb = this.EditControl as BMaskedTextBox;
                    temp = tb.TextMinimumMask;
                }

                if (this.IgnoreCurrentValueOnLookup)
                {
                    temp = null;
                }

                helper.UseLastSortIndexForLookup = this.UseLastSortIndexForLookup;
                helper.CurrentLookupValue = temp;

                if (this.UseLastSortIndexForLookup)
                {
                    results = helper.DoLookup(tableInformation.SortField, tableInformation.SortValue, this.ResultField, temp);
                }
                else
                {
                    results = helper.DoLookup(this.ResultField, temp);
                }
            }

            if (this.TableViewInformation != null && this.TableViewInformation.TableInformation != null)
            {
                this.TableViewInformation.TableInformation.AlwaysHideInactive = alwaysHideInactive;
            }

            if (results.EditRequestClicked && this.UserClickedEditRecord != null)
            {
                this.UserClickedEditRecord(this, new EventArgs());
            }

            // Restored unconditionally, including after the multiple-match search, which set its
            // own clause here and restores it again itself.
            this.TableViewInformation.WhereClause = restoreWhereClause;

            if (lookupFields.Count > 0)
            {
                this.TableViewInformation.RestoreShowFieldState();
            }

            this.OnAfterLookup(this.TableViewInformation);
            
            return results;
        }

        /// <summary>
        /// Empty when no header delegate is set.
        /// </summary>
        protected virtual string GetSearchDialogHeaderText()
        {
            if (this.OnGetSearchDialogHeaderText != null)
            {
                return OnGetSearchDialogHeaderText(this);
            }            
            return string.Empty;
        }

        /// <summary>
        /// check the search results for weirdness.
        /// </summary>
        /// <param name="results"></param>
        /// <returns>true/false to continue processing results</returns>
        protected bool CheckSearchResults(SearchResultsReturnType results)
        {
            if (results.UserCancelledSearch)
            {
                // be safe
                DataRow invalidRecord = null;
                // After a cancel the current text is validated again with leaveEditMode true.
                // inLookup is still set during that call, so any DoLookup it triggers returns at
                // once and the dialog does not reopen. LeaveInEditMode is saved and put back
                // because ValidateValue resets it.
                bool result = this.IsValidValue(out invalidRecord);
                if (!result)
                {
                    bool leaveInEdit = this.LeaveInEditMode;
                    this.ValidateValue(true, this.Text);
                    this.LeaveInEditMode = leaveInEdit;
                }
                this.inLookup = false;
                // A cancelled Ctrl+F search keeps EditMode on and marks the control dirty, so the
                // next commit validates even an unchanged value.
                if (this.hitControlF)
                {
                    if (this.EditControl != null)
                    {
                        Type t = this.EditControl.GetType();
                        PropertyInfo p = t.GetProperty("EditMode");

                        if (p != null)
                        {
                            p.SetValue(this.EditControl, true, null);
                        }
                    }

                    this.isDirty = true;
                }
                return false;
            }

            // Closing without choosing a row clears the text only under a Strict action.
            if (!results.RecordSelected)
            {
                if (this.InvalidLookupAction == InvalidLookupAction.StrictAutoLookup || this.InvalidLookupAction == InvalidLookupAction.StrictPromptLookup)
                {
                    ClearInvalidResultControl();
                }
                inLookup = false;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Runs Lookup repeatedly until the user cancels, picks nothing, or picks a row that is
        /// allowed. An inactive pick shows an error and reopens the dialog. The result string is
        /// the selected row's ResultField value, or empty when there is no row, no ResultField or
        /// no such column.
        /// </summary>
        protected virtual bool GetLookupResults(out string resultString, out DataRow resultRow)
        {
            resultString = string.Empty;
            resultRow = null;

            SearchResultsReturnType results = null;
            while (true)
            {
                results = this.Lookup();

                if (AllowInactiveFieldSelect || results.UserCancelledSearch || !results.RecordSelected || results.SelectedRow == null)
                {
                    break;
                }

                // verify row is valid
                string inactiveField = string.Empty;
                if (ApplicationGlobal.TableInformationDictionary.ContainsKey(this.TableName))
                {
                    inactiveField = ApplicationGlobal.TableInformationDictionary[this.TableName].InactiveFieldName;
                }

                if (string.IsNullOrEmpty(inactiveField) || !results.SelectedRow.Table.Columns.Contains(inactiveField) || !results.SelectedRow[inactiveField].ToType<bool>())
                { // its a valid row here
                    break;
                }

                // inactiveField is non-empty only when the dictionary holds TableName, so the
                // entry read for RecordTypeName exists here.
                BMessageBox.ShowError("You may not select an inactive " + ApplicationGlobal.TableInformationDictionary[this.TableName].RecordTypeName + ".");
            }

            if (!CheckSearchResults(results))
            {
                return false;
            }

            if (results.SelectedRow != null)
            {
                if (string.IsNullOrEmpty(this.ResultField))
                {
                    resultString = string.Empty;
                }
                else if (results.SelectedRow.Table.Columns.Contains(this.ResultField))
                {
                    resultString = results.SelectedRow[this.ResultField].ToString();
                }
                else
                {
                    resultString = string.Empty;
                }
            }
            else
            {
                resultString = string.Empty;
            }

            resultRow = results.SelectedRow;

            return true;
        }

        /// <summary>
        /// Convenience overload that discards the selected row.
        /// </summary>
        public bool DoLookup(string prevValue)
        {
            DataRow resultRow;
            return DoLookup(prevValue, out resultRow);
        }

        public bool DoLookup(string prevValue, out DataRow resultRow)
        {
            resultRow = null;

            // A disabled lookup reports success, so callers do not clear the value.
            if (this.DisableLookup)
            {
                return true; // nothing happened - nothing is wrong.
            }
            // A nested call during a lookup also reports success without opening a second dialog.
            // Only this outer call owns the finally block that resets inLookup.
            if (this.inLookup) return true;
            this.inLookup = true;

            try
            {
                // OnLookingUp can veto the search; the finally block still resets inLookup.
                if (!this.DoOnLookingUp(prevValue)) return false;

                string resultString = string.Empty;
                bool searchDone = false;

                if (OnGetSearchResults != null)
                {
                    // The custom search gets the current value padded the same way validation pads
                    // it. Returning false aborts the lookup; setting searchDone skips the dialog.
                    resultString  = ControlManager.GetValue(this.EditControl).ToString();
                    resultString = this.GetPaddedString(resultString);                    
                    if (!OnGetSearchResults(this, ref resultString, ref resultRow, ref searchDone)) return false;
                }
                
                if (!searchDone)
                {
                    // Resolves TableViewInformation lazily from TableName. Without either one, the
                    // lookup fails.
                    if (string.IsNullOrEmpty(this.TableName) || this.TableViewInformation == null)
                    {
                        if (string.IsNullOrEmpty(this.TableName)) return false;

                        this.TableViewInformation = ApplicationGlobal.TableViewInformationManager.GetTableViewInformation(this.TableName);
                        if (this.TableViewInformation == null) return false;
                    }

                    if (!GetLookupResults(out resultString, out resultRow))
                    {
                        return false;
                    }
                }

                IRecordView recordView = this.RecordView;
                if (recordView != null)
                {
                    // On a record view in Search mode, the value may change only after the Edit
                    // button is clicked, or, for a data-bound control, when edit-mode security
                    // allows it.
                    if (recordView.RecordEditMode == RecordEditMode.Search)
                    {
                        if (recordView.ViewRequiresEditButtonToEdit && !recordView.UserClickedEditButton)
                        {
                            recordView.ShowMustClickEditButtonError();
                            return false;
                        }
                        else if (this.DataBindings.Count > 0 && !recordView.CheckEditModeSecurity(RecordEditMode.Edit, true))
                        {
                            return false;
                        }
                    }
                }

                // Marks the write so the commit handler ignores it. EditMode is switched on before
                // writing, so the text is taken as an edit of the field.
                this.loadingRecord = true;

                Type t = this.EditControl.GetType();
                PropertyInfo p = t.GetProperty("EditMode");

                if (p != null)
                {
                    p.SetValue(this.EditControl, true, null);
                }
                this.EditControl.Text = resultString;

                bool isEditing = false;

                // Leaves edit mode unless LeaveInEditMode is set. IgnorePadding, the flag
                // GetPaddedString checks, is forced true during the switch and then restored.
                if (!this.LeaveInEditMode && p != null)
                {
                    bool ignorePadding = false;
                    if (this.EditControl is BTextBox)
                    {
                        ignorePadding = (this.EditControl as BTextBox).IgnorePadding;
                        (this.EditControl as BTextBox).IgnorePadding = true;
                    }

                    p.SetValue(this.EditControl, false, null);

                    if (this.EditControl is BTextBox)
                    {
                        (this.EditControl as BTextBox).IgnorePadding = ignorePadding;
                    }
                    
                    // If the inner control still reports EditMode after being told to leave it, no
                    // event is raised here.
                    isEditing = p.GetValue(this.EditControl, null).ToType<bool>();
                }

                this.loadingRecord = false;

                // Outside a grid, the event is raised now: RecordLoaded for a row, RecordCleared
                // when no row came back. Inside a grid, the row is stored for the commit handler
                // and FireRecordLoadedOrCleared.
                if (!isEditing)
                {
                    if (this.EditingControlDataGridView == null)
                    {
                        if (resultRow != null)
                        {
                            this.OnRecordLoaded(resultRow, prevValue);
                        }
                        else
                        {
                            this.OnRecordCleared(EventArgs.Empty);
                        }
                    }
                    else
                    {
                        this.lastLoadedRecord = resultRow;
                    }
                }
            }
            finally
            {
                this.inLookup = false;
            }
            return true;
        }

        /// <summary>
        /// Virtual veto point called before any search; the base version asks OnLookingUp.
        /// </summary>
        protected virtual bool DoOnLookingUp(string prevValue)
        {
            // let the form verify lookup settings
            if (OnLookingUp != null && !OnLookingUp(this))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reentry guard: a nested call returns its input unchanged instead of padding twice.
        /// </summary>
        private bool _inGetPaddedString = false;
        private string GetPaddedString(string resultString)
        {
            if (this._inGetPaddedString) return resultString;
            try
            {
                this._inGetPaddedString = true;

                if (this.EditControl is IPadCharactersControl)
                {
                    IPadCharactersControl c = this.EditControl as IPadCharactersControl;

                    // Padding applies only when the control has a pad character, its current Text
                    // is non-empty and IgnorePadding is off. The length is the smaller of
                    // MaxLength and PadLength. Example: MaxLength 10 and PadLength 6 give 6.
                    if (c.PadCharacter.HasValue && c.Text.Length > 0 && !c.IgnorePadding)
                    {
                        string workString = resultString;
                        bool allow = true;
                        int totalLength = c.MaxLength;

                        if (c.PadLength.HasValue)
                            totalLength = Math.Min(totalLength, c.PadLength.Value);

                        // With PadNumbersOnly, any non-digit leaves the value unpadded. Example:
                        // "12A" is returned as is. A negative length also disables padding.
                        if (c.PadNumbersOnly)
                        {
                            for (int i = 0; i < workString.Length; i++)
                            {
                                if (!Char.IsDigit(workString[i]))
                                {
                                    allow = false;
                                    break;
                                }
                            }
                        }

                        if (totalLength < 0)
                            allow = false;

                        if (allow)
                        {
                            resultString = c.ApplyPadding(workString, totalLength);
                        }
                    }
                }

                return resultString;
            }
            finally
            {
                this._inGetPaddedString = false;
            }
        }

        /// <summary>
        /// Determines whether the lookup button has focus.
        /// </summary>
        public bool LookupButtonHasFocus()
        {
            return this.btnLookup.Focused;
        }

        /// <summary>
        /// call when we need to process the validation of the value.
        /// </summary>
        public virtual void ForceValidation()
        {
            ForceValidation(false);
        }
        
        /// <summary>
        /// With ignoreInvalid, the action is set to Nothing for the duration and then restored. The
        /// no-connection branch of ValidateValue ignores the action, so it still shows its balloon
        /// and clears.
        /// </summary>
        public void ForceValidation(bool ignoreInvalid)
        {
            if (this.DisableLookup)
            {
                return;
            }

            InvalidLookupAction previousInvalidAction = this.InvalidLookupAction;

            if (ignoreInvalid)
            {
                this.InvalidLookupAction = InvalidLookupAction.Nothing;
            }

            string previousValue = string.Empty;
            if (this.EditControl != null)
            {
                previousValue = this.EditControl.Text;
            }

            this.ValidateValue(previousValue);

            if (ignoreInvalid)
            {
                this.InvalidLookupAction = previousInvalidAction;
            }
        }

        /// <summary>
        /// Returns false only when ValidateRecordLoaded rejects the row, and then writes the
        /// previous value back into the text.
        /// </summary>
        protected bool DoValidateRecord(DataRow record, string previousValue)
        {
            if (ValidateRecordLoaded != null && !ValidateRecordLoaded(this, record) && this.EditControl != null)
            {
                this.EditControl.Text = previousValue;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Announces a chosen row: checks ValidatePreRecordLoaded, leaves edit mode and ends any
        /// grid edit unless LeaveInEditMode is set, raises RecordLoaded, then moves focus on
        /// outside a grid and repaints the grid row.
        /// </summary>
        protected virtual void OnRecordLoaded(DataRow record, string prevValue)
        {
            if (this.ValidatePreRecordLoaded != null && !this.ValidatePreRecordLoaded(this, record) && this.EditControl != null)
            {
                this.EditControl.Text = prevValue;
                return;
            }

            if (!this.LeaveInEditMode)
            {
                Type t = EditControl.GetType();
                PropertyInfo p = t.GetProperty("EditMode");

                if (p != null)
                {
                    bool ignorePadding = false;
                    if (this.EditControl is BTextBox)
                    {
                        ignorePadding = (this.EditControl as BTextBox).IgnorePadding;
                        (this.EditControl as BTextBox).IgnorePadding = true;
                    }

                    // IgnorePadding is forced true while EditMode is switched off, then restored,
                    // as in DoLookup.
                    p.SetValue(this.EditControl, false, null);

                    if (this.EditControl is BTextBox)
                    {
                        (this.EditControl as BTextBox).IgnorePadding = ignorePadding;
                    }
                }

                // Ends the grid's current edit, swallowing any exception the grid's own validation
                // throws.
                if (this.EditingControlDataGridView != null && this.EditingControlDataGridView.IsCurrentCellInEditMode)
                {
                    try
                    {
                        this.EditingControlDataGridView.EndEdit();
                    }
                    catch (Exception)
                    {
                    }
                }
            }

            if (this.RecordLoaded != null)
                RecordLoaded(this, record);
            // Focus moves to the next control only outside a grid, and only when this control has
            // focus or the lookup came from Ctrl+F.
            if (this.Focused || this.hitControlF)
            {
                if (this.EditingControlDataGridView == null)
                {
                    ControlTools.AdvanceFocus(this);
                }
            }

            // The row is repainted only when the editing row index is within the grid's row count.
            if (this.EditingControlDataGridView != null && this.EditingControlRowIndex < this.EditingControlDataGridView.Rows.Count)
            {
                this.EditingControlDataGridView.InvalidateRow(EditingControlRowIndex);
            }
        }

        /// <summary>
        /// Same edit-mode and grid handling as OnRecordLoaded, without a pre-validation, raising
        /// RecordCleared instead.
        /// </summary>
        protected virtual void OnRecordCleared(EventArgs e)
        {
            if (!this.LeaveInEditMode)
            {
                Type t = this.EditControl.GetType();
                PropertyInfo p = t.GetProperty("EditMode");

                if (p != null)
                {
                    p.SetValue(this.EditControl, false, null);
                }

                if (this.EditingControlDataGridView != null && this.EditingControlDataGridView.IsCurrentCellInEditMode)
                {
                    try
                    {
                        this.EditingControlDataGridView.EndEdit();
                    }
                    catch (Exception)
                    {
                    }
                }
            }

            if (this.RecordCleared != null)
                RecordCleared(this, e);

            if (this.EditingControlDataGridView != null && this.EditingControlRowIndex < this.EditingControlDataGridView.Rows.Count)
            {
                this.EditingControlDataGridView.InvalidateRow(EditingControlRowIndex);
            }
        }

        #region FORM SUBSCRIPTION

        /// <summary>
        /// Always removes the handler before adding it, so repeated calls from OnInvalidated,
        /// OnCreateControl and OnVisibleChanged leave exactly one subscription; false only removes
        /// it. Forms that are not a BRALANORForm are ignored.
        /// </summary>
        private void SubscribeToCommitControlData(bool subscribe)
        {
            Form parentForm = this.FindForm();

            if (parentForm != null && parentForm is BRALANORForm)
            {
                this.formSubscribedTo = parentForm as BRALANORForm;
                this.subscribedToParentChange = true;

                this.formSubscribedTo.CommitControlData -= EditControl_CommitControlData;

                if (subscribe)
                {
                    this.formSubscribedTo.CommitControlData += EditControl_CommitControlData;
                }
            }
        }

        /// <summary>
        /// Uses the remembered form instead of FindForm, so it can run from Dispose.
        /// </summary>
        private void UnSubscribeFromCommitControlData()
        {
            if (this.formSubscribedTo != null)
            {
                this.formSubscribedTo.CommitControlData -= EditControl_CommitControlData;
            }
        }

        /// <summary>
        /// Runs for every control when the form commits values; only the call for EditControl gets
        /// past the filters. It validates changed or dirty values and, in grid mode, sets the
        /// deferred load or clear flags.
        /// </summary>
        private void EditControl_CommitControlData(object previousValue, Control control, CancelEventArgs e)
        {
            if (this.loadingRecord)
            {
                return;
            }

            if (this.clearInvalidResults)
            {
                return;
            }

            if (control != EditControl)
            {
                return;
            }

            if (!this.PerformAdditionalCommitControlDataWork(previousValue, control, e))
            {
                return;
            }

            // A "FireRecordLoaded" extended property on the stored row's table acts as a one-time
            // request: it marks the control dirty and is removed.
            if (this.lastLoadedRecord != null && this.lastLoadedRecord.Table.ExtendedProperties.Contains("FireRecordLoaded") && this.lastLoadedRecord.Table.ExtendedProperties["FireRecordLoaded"].ToType<bool>())
            {
                this.isDirty = true;
                this.lastLoadedRecord.Table.ExtendedProperties.Remove("FireRecordLoaded");
            }

            // Validates when the value changed or the control is dirty, but not during a lookup or
            // while LeaveInEditMode is set. Whitespace-only text is emptied first. Example:
            // previous "A", current "A", not dirty means no validation.
            if (!(ControlManager.GetValue(this.EditControl).Equals(previousValue) && !this.isDirty))
            {
                if (!this.inLookup && !this.LeaveInEditMode)
                {
                    string s = StringTools.GetString(ControlManager.GetValue(control));

                    if (s.Trim().Length == 0)
                        ControlManager.SetValue(control, String.Empty);

                    this.ValidateValue(previousValue.ToType<string>());
                    this.isDirty = false;
                }
            }

            // Runs after ValidateValue, so it sees the row that call stored or dropped. In grid
            // mode, a changed value with a stored row queues RecordLoaded. With the multiple-match
            // option on, even an unchanged value qualifies.
            if (!(ControlManager.GetValue(this.EditControl).Equals(previousValue) && !this.isDirty && !ShowSearchResultsIfMultipleRowsMatchValid)
                && (!this.inLookup && this.lastLoadedRecord != null && this.EditingControlDataGridView != null))
            {
                this.needsRecordLoaded = true;
                this.commitControlPreviousValue = previousValue.ToType<string>();
            }
            else if (!(ControlManager.GetValue(this.EditControl).Equals(previousValue) && !this.isDirty) && this.lastLoadedRecord == null && this.EditingControlDataGridView != null
                    && (!this.inLookup && string.IsNullOrEmpty(ControlManager.GetValue(this.EditControl).ToString())) )
            {
                this.needsRecordCleared = true;
            }
        }

        /// <summary>
        /// Raises the event that the commit handler queued for grid mode, then resets the flag. It
        /// returns true only for the loaded case, and false for the cleared case or when nothing
        /// was queued.
        /// </summary>
        public virtual bool FireRecordLoadedOrCleared()
        {
            if (this.DisableLookup)
            {
                return false;
            }

            if (this.needsRecordLoaded && this.lastLoadedRecord != null && this.EditingControlDataGridView != null)
            {
                OnRecordLoaded(this.lastLoadedRecord, this.commitControlPreviousValue);
                this.needsRecordLoaded = false;
                this.commitControlPreviousValue = string.Empty;
                return true;
            }
            else if (this.needsRecordCleared && this.lastLoadedRecord == null && this.EditingControlDataGridView != null)
            {
                OnRecordCleared(EventArgs.Empty);
                this.needsRecordCleared = false;
            }
            return false;
        }
        #endregion

        private void ValidateValue(string previousValue)
        {
            this.ValidateValue(false, previousValue);
        }

        /// <summary>
        /// After validating, an editing control with non-empty text whose focus sits on a
        /// BLookupButton moves focus onward and ends the grid edit. This is skipped during a
        /// lookup.
        /// </summary>
        public void ValidateValue(bool leaveEditMode, string previousValue)
        {            
            bool ignoreInvalid = false;
            this.ValidateValue(leaveEditMode, previousValue, ref ignoreInvalid);
            if (!this.inLookup && this.EditingControlDataGridView != null && !string.IsNullOrEmpty(this.Text))
            {
                if (this.EditingControlDataGridView.EditingControl != null)
                {
                    Control focusedControl = ControlManager.GetFocusedControl();
                    if (focusedControl != null && focusedControl is BLookupButton)
                    {
                        ControlTools.AdvanceFocus(focusedControl);
                        this.EditingControlDataGridView.EndEdit();
                    }
                }
            }            
        }

        /// <summary>
        /// Main validation. An invalid value gets the configured InvalidLookupAction; a valid one
        /// is announced or stored. leaveEditMode true, used for grid Enter and cancelled searches,
        /// keeps the row stored instead of raising events. leaveInEditModeOnFail is set true when
        /// ValidateRecordLoaded rejects the row.
        /// </summary>
        public void ValidateValue(bool leaveEditMode, string previousValue, ref bool leaveInEditModeOnFail)
        {
            if (this.DisableLookup)
            {
                return;
            }

            // Only the outermost call decides LeaveInEditMode; nested calls keep the value already
            // set.
            if (this._inValidateValueDepth == 0)
            {
                this.LeaveInEditMode = leaveEditMode;
            }
            
            this._inValidateValueDepth++;

            // Resolved once up front. It decides between the action switch and the plain balloon,
            // and is used to fetch a missing row below.
            DatabaseConnectionInformation connectionInformation = null;
            if (this._GetConnectionInformationDelegate != null)
            {
                connectionInformation = this._GetConnectionInformationDelegate();
            }

            int matchCount = 0;
            DataRow record = null;
            bool success = this.IsValidValue(out record, out matchCount);
            if (!success)
            {
                if (this.UseInvalidLookupSound && this._inValidateValueDepth == 1)
                {
                    SystemSounds.Hand.Play();
                }

                // The configured action applies only when there is a database or a custom search
                // to look in.
                if (connectionInformation != null || this.OnGetSearchResults != null)
                {
                    switch (this.InvalidLookupAction)
                    {
                        case InvalidLookupAction.Nothing:
                            break;
                        case InvalidLookupAction.Notify:
                            // Shown only by the outermost call and not after Ctrl+F. The balloon
                            // is shared, so one that is already showing is left alone.
                            if (this._inValidateValueDepth == 1 && !this.hitControlF)
                            {
                                BalloonTip balloon = BalloonTip.GetBallonTip();
                                if (balloon.IsShowing) break;

                                string notFoundText = string.Format("'{0}' not found. Click this button to look it up.", this.EditControl.Text);
                                balloon.Format(this, BalloonTipType.MessageBalloon, "Not Found", notFoundText,
                                        BalloonAlignment.BottomRight, BalloonTipIcon.Info);
                                balloon.Show();
                            }
                            break;
                        case InvalidLookupAction.PromptLookup:
                        case InvalidLookupAction.StrictPromptLookup:
                            if (this._inValidateValueDepth == 1 && !this.hitControlF)
                            {
                                this.PromptLookup(previousValue);
                            }
                            break;
                        case InvalidLookupAction.AutoLookup:
                        case InvalidLookupAction.StrictAutoLookup:
                            // A failed search clears the value only under StrictAutoLookup. In a
                            // grid without an active editor, editing begins first so the clear
                            // reaches the editor.
                            if (!this.DoLookup(previousValue))
                            {
                                // btw - this gets hit when clickedLookup equals true as well.
                                // only clear if user hit lookup button and InvalidLookupAction was set to strict
                                if (this.InvalidLookupAction == InvalidLookupAction.StrictAutoLookup)
                                {
                                    // render into edit mode before clearing if we are in datagridview
                                    if (this.EditingControlDataGridView != null && this.EditingControlDataGridView.EditingControl == null)
                                    {
                                        this.EditingControlDataGridView.BeginEdit(true);
                                        base.Select();
                                        this.Focus();
                                    }
                                    this.ClearInvalidResultControl();
                                }
                            }

                            // Runs the record validator on the row DoLookup stored, skipping it
                            // during a button-driven lookup and in nested calls. A rejection
                            // clears the record, or in grid mode with leaveEditMode only drops the
                            // stored row.
                            if (this._inValidateValueDepth == 1 && !this.clickedLookup && this.ValidateRecordLoaded != null && this.lastLoadedRecord != null)
                            {
                                if (!this.DoValidateRecord(this.lastLoadedRecord, previousValue))
                                {
                                    leaveInEditModeOnFail = true;

                                    if (this.EditingControlDataGridView == null || !leaveEditMode)
                                    {
                                        this.OnRecordCleared(EventArgs.Empty);
                                    }
                                    else
                                    {
                                        this.lastLoadedRecord = null;
                                    }
                                }
                            }
                            break;
                    }
                }
                else
                {
                    // With neither a connection nor a custom search, the action setting is
                    // ignored: the balloon is shown unless one is already showing, and the value
                    // is cleared.
                    BalloonTip balloon = BalloonTip.GetBallonTip();
                    if (!balloon.IsShowing)
                    {
                        string notFoundText = string.Format("'{0}' not a valid value.", this.EditControl.Text);
                        balloon.Format(this, BalloonTipType.MessageBalloon, "Not Found", notFoundText,
                                BalloonAlignment.BottomRight, BalloonTipIcon.Info);
                        balloon.Show();
                    }
                    this.ClearInvalidResultControl();
                }
            }
            else
            {
                // More than one matching row opens the filtered search. If the user does not pick
                // one, the call returns early after undoing its depth increment.
                if (this.ShowSearchResultsIfMultipleRowsMatchValid && matchCount > 1)
                {
                    if (!this.ShowMultipleResultsMatchingValid(ref record, previousValue))
                    {
                        this._inValidateValueDepth--;
                        return;
                    }
                }

                // A valid empty value clears the record. In grid mode with leaveEditMode, only the
                // stored row is dropped.
                if (this.EditControl.Text == string.Empty)
                {
                    if (this.EditingControlDataGridView == null || !leaveEditMode)
                    {
                        OnRecordCleared(EventArgs.Empty);
                    }
                    else
                    {
                        this.lastLoadedRecord = null;
                    }
                }
                else
                {
                    // Fetches the row when validation succeeded without one, for example through a
                    // delegate. Query errors leave the record null.
                    if (connectionInformation != null)
                    {
                        LorreviaProvider lorreviaProvider = LanbeLia.Data.SqlClient.LorreviaProviderFactory.GetProvider();
                        string whereClause = string.Format("{0} = {1}",
                            lorreviaProvider.DelimitColumn(this.TableName, this.ResultField), lorreviaProvider.DelimitValue(this.EditControl.Text));

                        if (record == null)
                        {
                            try
                            {
                                record = DataTools.GetDataRow(connectionInformation, this.TableName, whereClause);
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }

                    bool loadedRecord = true;
                    // Outermost, non-button calls with a row run ValidateRecordLoaded. A rejection
                    // blocks the load and clears the record or drops the stored row.
                    if (this._inValidateValueDepth == 1 && !this.clickedLookup && this.ValidateRecordLoaded != null && record != null)
                    {
                        if (!this.DoValidateRecord(record, previousValue))
                        {
                            leaveInEditModeOnFail = true;
                            loadedRecord = false;

                            if (this.EditingControlDataGridView == null || !leaveEditMode)
                            {
                                this.OnRecordCleared(EventArgs.Empty);
                            }
                            else
                            {
                                this.lastLoadedRecord = null;
                            }
                        }
                    }

                    if (loadedRecord)
                    {
                        // Outside a grid, or without leaveEditMode, a found row is announced now.
                        // Otherwise the row is stored, possibly as null. Example: Enter in a grid
                        // cell passes leaveEditMode true, so the row waits for
                        // FireRecordLoadedOrCleared.
                        if (record != null && (this.EditingControlDataGridView == null || !leaveEditMode))
                        {
                            this.OnRecordLoaded(record, previousValue);
                        }
                        else
                        {
                            this.lastLoadedRecord = record;
                        }
                    }
                }
            }

            // Once the outermost call finishes, LeaveInEditMode is reset, except after Ctrl+F,
            // which OnLookupClick handles.
            this._inValidateValueDepth--;

            if (this._inValidateValueDepth == 0 && !this.hitControlF)
            {
                this.LeaveInEditMode = false;
            }
        }

        /// <summary>
        /// Resolves several matching rows. An already stored row is reused without a dialog.
        /// Otherwise the view's where clause is narrowed to the current value, the existing clause
        /// is ANDed in parentheses, and the search is opened. The clause is restored in finally,
        /// and false tells ValidateValue to stop.
        /// </summary>
        protected virtual bool ShowMultipleResultsMatchingValid(ref DataRow row, string previousValue)
        {
            DataRow results = null;
            if (this.lastLoadedRecord != null)
            {
                results = this.lastLoadedRecord;
            }
            else
            {
                string restoreFilter = string.Empty;
                if (this.TableViewInformation != null)
                {
                    LorreviaProvider lorreviaProvider = LanbeLia.Data.SqlClient.LorreviaProviderFactory.GetProvider();
                    restoreFilter = this.TableViewInformation.WhereClause;

                    if (!string.IsNullOrEmpty(this.TableViewInformation.WhereClause))
                    {
                        this.TableViewInformation.WhereClause = lorreviaProvider.DelimitEqual(this.TableName, this.ResultField, this.GetEditControlLookupValue()) + " AND ( " + this.TableViewInformation.WhereClause + " )";
                    }
                    else
                    {
                        this.TableViewInformation.WhereClause = lorreviaProvider.DelimitEqual(this.TableName, this.ResultField, this.GetEditControlLookupValue());
                    }
                }
                try
                {
                    // Makes Lookup keep the narrowed clause set above instead of applying the
                    // custom clause.
                    this.lookingUpMultipleResults = true;
                    if (!DoLookup(previousValue, out results))
                    {
                        // When no row is chosen, a grid without an active editor begins editing
                        // first. The text is then blanked and the value cleared.
                        if (this.EditingControlDataGridView != null && this.EditingControlDataGridView.EditingControl == null)
                        {
                            this.EditingControlDataGridView.BeginEdit(true);
                            base.Select();
                            this.Focus();
                        }
                        this.EditControl.Text = string.Empty;
                        this.ClearInvalidResultControl();
                        return false;
                    }
                }
                finally
                {
                    this.lookingUpMultipleResults = false;
                    if (this.TableViewInformation != null)
                    {
                        this.TableViewInformation.WhereClause = restoreFilter;
                    }
                }
            }

            row = results;

            return true;
        }

        /// <summary>
        /// Pushes the current text into the grid's current cell, ignoring errors, and then blanks
        /// the control only if that text is still invalid. A valid or empty value is left alone.
        /// </summary>
        protected void ClearInvalidResultControl()
        {
            if (this.EditingControlDataGridView != null && this.EditingControlDataGridView.CurrentCell != null)
            {
                try
                {
                    this.EditingControlDataGridView.CurrentCell.Value = this.Text;
                }
                catch (Exception)
                {
                }
            }

            DataRow invalidRecord = null;
            if (!IsValidValue(out invalidRecord))
            {
                // A nested clear returns at once. The flag also makes the commit handler ignore
                // the blanking.
                if (this.clearInvalidResults) return;

                this.clearInvalidResults = true;

                // EditMode is switched on for the write, then off again unless LeaveInEditMode is
                // set, as in DoLookup.
                Type t = this.EditControl.GetType();
                PropertyInfo p = t.GetProperty("EditMode");

                if (p != null)
                {
                    p.SetValue(this.EditControl, true, null);
                }

                this.EditControl.Text = string.Empty;

                if (!this.LeaveInEditMode && p != null)
                {
                    p.SetValue(this.EditControl, false, null);
                }

                // Outside a grid, RecordCleared is raised; in a grid, only the stored row is
                // dropped.
                if (this.EditingControlDataGridView == null)
                {
                    this.OnRecordCleared(EventArgs.Empty);
                }
                else
                {
                    this.lastLoadedRecord = null;
                }

                this.clearInvalidResults = false;
            }
        }

        /// <summary>
        /// OnVisibleChanged: fired if the visible property changes
        /// </summary>
        /// <param name="e">Event arguments</param>
        protected override void OnVisibleChanged(EventArgs e)
        {
            // Hidden controls unsubscribe from the form's commit event, so they are not validated
            // while invisible, and subscribe again when shown.
            if (! ControlTools.DesignMode())
            {
                if (this.Visible)
                {
                    this.SubscribeToCommitControlData(true);
                }
                else
                {
                    this.SubscribeToCommitControlData(false);
                }
            }
            base.OnVisibleChanged(e);
        }

        /// <summary>
        /// Keyboard handling when this user control receives keys directly, mainly as a grid
        /// editor.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (this.EditingControlDataGridView == null)
            {
                // Outside a grid, keys go to the inner control's OnKeyDown. GetMethod with only a
                // name finds public methods, so the protected Control.OnKeyDown is never found,
                // and forwarding happens only when the inner type declares a public OnKeyDown.
                Type t = EditControl.GetType();
                MethodInfo m = t.GetMethod("OnKeyDown");

                if (m != null)
                {
                    m.Invoke(this.EditControl, new object[] { e });
                    return;
                }
            }

            // Delete is swallowed unless the control is in edit mode.
            if (e.KeyCode == Keys.Delete && !this.EditMode)
            {
                e.Handled = true;
                return;
            }

            // Enter switches the inner control out of EditMode.
            if (e.KeyCode == Keys.Return)
            {
                e.Handled = true;
                Type t = EditControl.GetType();
                PropertyInfo p = t.GetProperty("EditMode");

                if (p != null)
                {
                    bool editMode = !p.GetValue(this.EditControl, null).ToType<bool>();
                    p.SetValue(this.EditControl, false, null);
                }
                return;
            }

            // Escape in edit mode asks the inner control to restore its value, then leaves
            // EditMode.
            if (e.KeyCode == Keys.Escape && this.EditMode)
            {
                e.Handled = true;
                Type t = EditControl.GetType();

                PropertyInfo pr = t.GetProperty("RestoreValue");
                if (pr != null)
                {
                    pr.SetValue(this.EditControl, true, null);
                }

                PropertyInfo p = t.GetProperty("EditMode");
                if (p != null)
                {
                    p.SetValue(this.EditControl, false, null);
                }
                return;
            }
            
            base.OnKeyDown(e);
        }

        /// <summary>
        /// Reflection call that matches the overload taking a single char. Nothing happens when the
        /// inner control lacks it.
        /// </summary>
        public void EnterEditMode(char keyChar)
        {
            Type t = EditControl.GetType();
            MethodInfo m = t.GetMethod("EnterEditMode", new Type[] { typeof(char) });

            if (m != null)
            {
                m.Invoke(this.EditControl, new object[] { keyChar });
            }
        }

        /// <summary>
        /// Matches the parameterless EnterEditMode overload on the inner control.
        /// </summary>
        public void EnterEditMode()
        {
            Type t = EditControl.GetType();
            MethodInfo m = t.GetMethod("EnterEditMode", new Type[] { });

            if (m != null)
            {
                m.Invoke(this.EditControl, null);
            }
        }

        /// <summary>
        /// Forwards only when the inner control implements IControlEdit.
        /// </summary>
        public void ExitEditMode(bool restoreValue)
        {
            if (this.EditControl is IControlEdit)
            {
                (this.EditControl as IControlEdit).ExitEditMode(restoreValue);
            }
        }

        /// <summary>
        /// Hides the inherited Focus instead of overriding it. Calls made through this type,
        /// including those in ValidateValue, focus the inner control, while calls through a Control
        /// reference still focus this user control.
        /// </summary>
        public bool Focus() 
        {
            return this.EditControl.Focus();
        }

        #endregion

        #region IDataGridViewEditingControl

        /// <summary>
        /// Masked inner controls report their mask-stripped text to the grid. The setter ignores
        /// values that are not strings.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual object EditingControlFormattedValue
        {
            get 
            {
                if (this.EditControl is BMaskedTextBox)
                {
                    return (this.EditControl as BMaskedTextBox).TextMinimumMask;
                }
                return Text;
            }
            set
            {
                if (value is string)
                {
                    Text = (string)value;
                }
            }
        }

        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            return EditingControlFormattedValue;
        }

        /// <summary>
        /// The font and fore color come from the cell style, but the back color is always the
        /// standard text-box color.
        /// </summary>
        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            Font = dataGridViewCellStyle.Font;
            ForeColor = dataGridViewCellStyle.ForeColor;
            BackColor = BControlColors.TextBoxBackColor;
        }

        /// <summary>
        /// Reflection pass-through that returns 0 when the inner control has no such property. It
        /// bounds the row repaints in OnRecordLoaded and OnRecordCleared.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int EditingControlRowIndex
        {
            get
            {
                if (this.EditControl != null)
                {
                    Type t = this.EditControl.GetType();
                    PropertyInfo p = t.GetProperty("EditingControlRowIndex");

                    if (p != null)
                    {
                        return p.GetValue(this.EditControl, null).ToType<int>();
                    }
                }
                return 0;
            }
            set
            {
                if (this.EditControl != null)
                {
                    Type t = this.EditControl.GetType();
                    PropertyInfo p = t.GetProperty("EditingControlRowIndex");

                    if (p != null)
                    {
                        p.SetValue(this.EditControl, value, null);
                    }
                }
            }
        }

        /// <summary>
        /// Decides which keys the editor keeps and which the grid handles. In edit mode, Enter
        /// validates the value and returns true to keep the key when validation or the grid's
        /// ValidateCell fails. Otherwise it marks the cell dirty, ends the edit and returns false,
        /// so the grid moves on.
        /// </summary>
        public bool EditingControlWantsInputKey(Keys key, Boolean dataGridViewWantsInputKey)
        {
            if (this.EditMode)
            {
                KeyEventArgs kevent = new KeyEventArgs(key);
                
                switch (key & Keys.KeyCode)
                {
                    case Keys.Return:

                        // Enter on the lookup button returns true, so the button handles the key
                        // itself.
                        if (!LookupButtonHasFocus())
                        {
                            string textValue = string.Empty;
                            if (this.EditControl != null)
                            {
                                textValue = this.EditControl.Text;
                                // Whitespace-only input is emptied first, so it validates as an
                                // empty value.
                                if (textValue.Trim() == string.Empty)
                                {
                                    ControlManager.SetValue(this.EditControl, string.Empty);
                                }
                            }

                            bool ignoreInvalid = false; //leave in edit mode on fail.
                            this.ValidateValue(true, textValue, ref ignoreInvalid);
                            if (ignoreInvalid)
                            {
                                return true;
                            }
                            else
                            {
                                //check if the parent has a problem with us
                                if (this.EditingControlDataGridView != null && this.EditingControlDataGridView is BDataGridViewEdit)
                                {
                                    BDataGridViewEdit grid = this.EditingControlDataGridView as BDataGridViewEdit;
                                    bool fireCell = false;
                                    // Without a current cell there is nothing to validate, so the
                                    // grid gets the key.
                                    if (grid.CurrentCell == null) return false;
                                    grid.ValidateCell(grid.CurrentCell.RowIndex, grid.CurrentCell.ColumnIndex, this.EditingControlFormattedValue, true, ref fireCell);
                                    if (fireCell)
                                    {
                                        return true;
                                    }
                                }
                            }
                            if (this.EditControl != null && this.EditingControlDataGridView != null && this.EditingControlDataGridView.IsCurrentCellInEditMode)
                            {
                                this.EditingControlDataGridView.NotifyCurrentCellDirty(true);
                                try
                                {
                                    try
                                    {
                                        this.EditingControlDataGridView.EndEdit();
                                    }
                                    catch (Exception)
                                    {
                                    }
                                }
                                catch (Exception)
                                {
                                }
                            }
                            return false;                            
                        }

                        return true;

                    // Escape restores the value through OnKeyDown, and the grid also receives the
                    // key.
                    case Keys.Escape:
                        this.OnKeyDown(kevent);

                        return false;
                }
            }

            // Outside edit mode, Enter and the navigation keys go to the grid and all other keys
            // stay with the editor.
            switch (key & Keys.KeyCode)
            {
                case Keys.Return:
                case Keys.Left:
                case Keys.Up:
                case Keys.Right:
                case Keys.Down:
                case Keys.Home:
                case Keys.End:
                    return false;
                default:

                    return true;
            }
        }

        /// <summary>
        /// Switches the inner control into EditMode when the grid starts editing, unless the
        /// control is being detached.
        /// </summary>
        public virtual void PrepareEditingControlForEdit(bool selectAll)
        {
            if (this.EditControl != null && !this.DetachingControl)
            {
                Type t = this.EditControl.GetType();
                PropertyInfo p = t.GetProperty("EditMode");

                if (p != null)
                {
                    p.SetValue(this.EditControl, true, null);
                }
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool RepositionEditingControlOnValueChange
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Reflection pass-through. A non-null value means this control is working as a grid
        /// editor, which changes how nearly every method reports results.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public System.Windows.Forms.DataGridView EditingControlDataGridView
        {
            get
            {
                if (this.EditControl != null)
                {
                    Type t = this.EditControl.GetType();
                    PropertyInfo p = t.GetProperty("EditingControlDataGridView");

                    if (p != null)
                    {
                        return p.GetValue(this.EditControl, null) as DataGridView;
                    }
                }
                return null;
            }
            set
            {
                if (this.EditControl != null)
                {
                    Type t = this.EditControl.GetType();
                    PropertyInfo p = t.GetProperty("EditingControlDataGridView");

                    if (p != null)
                    {
                        p.SetValue(this.EditControl, value, null);
                    }
                }
            }
        }

        /// <summary>
        /// Reflection pass-through that reads false when the inner control lacks the property.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool EditingControlValueChanged
        {
            get
            {
                if (this.EditControl != null)
                {
                    Type t = this.EditControl.GetType();
                    PropertyInfo p = t.GetProperty("EditingControlValueChanged");
                    if (p != null)
                    {
                        return p.GetValue(this.EditControl, null).ToType<bool>();
                    }
                }
                return false;
            }
            set
            {
                if (this.EditControl != null)
                {
                    Type t = this.EditControl.GetType();
                    PropertyInfo p = t.GetProperty("EditingControlValueChanged");
                    if (p != null)
                    {
                        p.SetValue(this.EditControl, value, null);
                    }
                }
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Cursor EditingPanelCursor
        {
            get { return this.Cursor; }
        }
        #endregion

        #region COMPONENT DESIGNER GENERATED

        /// <summary>
        /// Unsubscribes from the remembered form before disposing, so the form stops calling into a
        /// disposed control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            UnSubscribeFromCommitControlData();

            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

		private System.ComponentModel.IContainer components;
        /// <summary>
        /// Shared with derived classes. DisableLookup hides it and widens the edit control to cover
        /// its space.
        /// </summary>
        protected BLookupButton btnLookup;

        /// <summary>
        /// Lays out a 218 by 21 control whose 24-pixel button sits at x 194, flush with the right
        /// edge and anchored there. The button gets no table, result field or result control and
        /// InvalidLookupAction Nothing, so lookups run through this control's own methods.
        /// </summary>
        private void InitializeComponent()
        {
            btnLookup = new BLookupButton();
            SuspendLayout();
            // 
            // btnLookup
            // 
            btnLookup.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnLookup.BackColor = Color.WhiteSmoke;
            btnLookup.CorrectCase = false;
            btnLookup.ForeColor = Color.Black;
            btnLookup.ImageAlign = ContentAlignment.MiddleLeft;
            btnLookup.InvalidLookupAction = InvalidLookupAction.Nothing;
            btnLookup.Location = new Point(194, 0);
            btnLookup.Margin = new Padding(0);
            btnLookup.Name = "btnLookup";
            btnLookup.ReadOnly = false;
            btnLookup.ResultControl = null;
            btnLookup.ResultField = null;
            btnLookup.Size = new Size(24, 20);
            btnLookup.TabIndex = 5;
            btnLookup.TableName = null;
            btnLookup.TabStop = false;
            btnLookup.UseVisualStyleBackColor = true;
            // 
            // BEditAndLookupBase
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            Controls.Add(btnLookup);
            MinimumSize = new Size(50, 21);
            Name = "BEditAndLookupBase";
            Size = new Size(218, 21);
            ResumeLayout(false);
        }

        #endregion
    }
}
