/*
 * A WinForms text box that keeps focus and editing apart. It first shows its value with no caret,
 * and a key press, click, paste or the hosting data grid switches it into an explicit edit mode.
 * The EditMode setter is the centre of this. Entering saves PreviousText and shows the caret.
 * Leaving either restores that saved text (Escape or ExitEditMode(true)) or runs CommitControl,
 * which pads, validates, passes the value to the hosting form's commit hooks and updates any
 * DataGridView cell. PaintControl picks colors from focus, edit, read-only, security and required
 * state and runs again after most state changes; the box also serves as a DataGridView editing
 * control, opens QuickText, and applies the database ForceCaps setting to typed and pasted text.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using LanbeLia.Interfaces;
using LanbeLia.Security;
using LanbeLia.UserInterface;
using LanbeLia.Controls.Internal;
using MelveTor.Security.User;
using MelveTor.RecordManagement;

namespace LanbeLia.Controls.Common
{
    /// <summary>
    /// One TextBox handles both standalone field editing and the DataGridView editing-control
    /// contract. The grid path is chosen at run time: either EditingControlDataGridView is set or
    /// the grid has called PrepareEditingControlForEdit.
    /// </summary>
    public class BTextBox : TextBox, IControlEdit, IControlUsesAssociatedLabel, IDataGridViewEditingControl, ISecuredItem, IReadOnly, MelveTor.Interfaces.ControlInterfaces.IBTextBox, IPadCharactersControl, IThemedControl, MelveTor.Interfaces.ControlInterfaces.IBDataGridViewDetachableEditingControl
    {
        /// <summary>
        /// Handlers receive the mode being requested and return false to veto it; the EditMode
        /// setter then leaves the mode, text and caret untouched.
        /// </summary>
        public delegate bool EditModeChanging( object sender, bool newMode );
           
        #region _Constructors
        public BTextBox()
        {
            ScrollBars = ScrollBars.Vertical;
            PaintControl();
            DetermineCharacterCasing();
            Font = new Font("Tahoma", Font.Size, Font.Style, Font.Unit, Font.GdiCharSet, Font.GdiVerticalFont);   // if we leave to default, for some reason it will select "Ms Sans Serif" even when I set the design font to tahoma.

            // Shared helper bound to this box; Dispose removes its subscriptions.
            bControlShared = new BControlShared(this);
           
            // If the left button is held for 1000 ms without the mouse moving, mouseHoldTimer_Tick
            // opens QuickText, provided UseQuickTextHold is on.
            mouseHoldTimer.Interval = 1000;
            mouseHoldTimer.Tick += new EventHandler(mouseHoldTimer_Tick);

            // Each 500 ms tick swaps between inverted colors and the normal PaintControl colors,
            // so one full flash cycle takes one second.
            flashControlTimer.Interval = 500;
            flashControlTimer.Tick += new EventHandler(flashControlTimer_Tick);

            Tools.DatabaseFormLinker.AddReportFavoritesContextMenuToControl(this,true);
        }
        #endregion

        #region _Variables

        /// <summary>
        /// Raised at the end of OnGotFocus, after the caret has been hidden and the colors
        /// repainted.
        /// </summary>
        public event EventHandler AfterGotFocus;

        public event EditModeChanging OnEditModeChanging;

        /// <summary>
        /// Text saved on entering edit mode. Escape, ExitEditMode(true) and a cancelled commit
        /// restore it, and CommitControl compares against it to decide whether to pad and whether
        /// the grid cell changed.
        /// </summary>
        private string PreviousText = "";
      
        System.Windows.Forms.Timer mouseHoldTimer = new Timer();
        System.Windows.Forms.Timer flashControlTimer = new Timer();
        
        /// <summary>
        /// Set once the grid calls PrepareEditingControlForEdit; after that, a changed commit takes
        /// the grid branch even if EditingControlDataGridView is null.
        /// </summary>
        private bool editFromDataGridView;
        private BControlShared bControlShared;

        /// <summary>
        /// True only while OnKeyDown handles Enter or Escape. It lets the EditMode setter tell a
        /// keyboard exit from a focus loss and move focus to the next control.
        /// </summary>
        private bool hitEnter;
        /// <summary>
        /// Re-entry guard, true while CommitControl runs the hooks and grid calls. A nested
        /// CommitControl returns false, and the EditMode setter does not advance focus from inside
        /// a commit.
        /// </summary>
        private bool inCommitControlData;
        /// <summary>
        /// Set by a left mouse-down so the MouseMove that follows is not counted as movement that
        /// cancels the QuickText hold.
        /// </summary>
        private bool justClicked;

        /// <summary>
        /// When true, PrepareEditingControlForEdit selects the whole text, so the key that started
        /// the grid edit replaces it.
        /// </summary>
        public bool ValidGridKeyPress;

        private System.ComponentModel.IContainer components;

        #endregion

        #region _Properties
        /// <summary>
        /// Flag to indicate if the control should ignore changes dictated by the company forcing uppercase characters.
        /// </summary>
        [DefaultValue( false )]
        public bool IgnoreForceCaps
        {
            get
            {
                return _IgnoreForceCaps;
            }
            set
            {
                if ( _IgnoreForceCaps == value )
                {
                    return;
                }

                _IgnoreForceCaps = value;
            }
        }
        /// <summary>
        /// When true, the database ForceCaps setting is skipped in three places: on entering edit
        /// mode, on key presses and on paste.
        /// </summary>
        private bool _IgnoreForceCaps = false;

        /// <summary>
        /// Flag to indicate whether quick-text is disabled as a control type
        /// </summary>
        [DefaultValue( false )]
        public bool DisableQuickText
        {
            get
            {
                return _DisableQuickText;
            }
            set
            {
                if ( _DisableQuickText == value )
                {
                    return;
                }

                _DisableQuickText = value;
            }
        }
        /// <summary>
        /// Checked by ShowQuickText, so neither Ctrl+Q nor the mouse hold opens anything while it
        /// is set.
        /// </summary>
        private bool _DisableQuickText = false;

        /// <summary>
        /// Return the record view that the control is sitting on, if one is applicable.
        /// </summary>
        protected IRecordView RecordView
        {
            // Walks up the parent chain and stops at the first ancestor that is an IRecordView, or
            // a RecordChildForm whose own RecordView is then returned. Returns null when neither
            // is found, including when the box has no parent.
            get
            {
                Control ctrl = Parent;
                IRecordView view = null;

                while ( ctrl != null )
                {
                    if ( ctrl is IRecordView )
                    {
                        view = ctrl as IRecordView;
                        break;
                    }

                    if ( ctrl is LanbeLia.Dialog.Base.RecordChildForm )
                    {
                        view = ( ctrl as LanbeLia.Dialog.Base.RecordChildForm ).RecordView;
                        break;
                    }

                    ctrl = ctrl.Parent;
                }

                return view;
            }
        }

        /// <summary>
        /// So long as it's not been flagged false elsehow, we want to restore this control's value after the control is focused and no text has been entered.
        /// If it is flagged false, it will not exit edit mode - but move focus elsewhere.
        /// </summary>
        [DefaultValue( false )]
        public bool RestoreValue
        {
            get
            {
                return _RestoreValue;
            }
            protected set
            {
                if ( _RestoreValue == value )
                {
                    return;
                }

                _RestoreValue = value;
            }
        }
        /// <summary>
        /// Used up by the EditMode setter. When it is set during a mode change, the setter clears
        /// it, puts PreviousText back and skips CommitControl. Set by Escape in a single-line box
        /// and by ExitEditMode(true).
        /// </summary>
        private bool _RestoreValue;

        /// <summary>
        /// Flag to determine if the control uses its own value or AuditDisplayName when being committed.
        /// </summary>
        [DefaultValue( false )]
        [Category( "Audit Settings" )]
        [Description( "Indicates the AuditDisplayName property will be used when auditing this field." )]
        public bool AuditDisplayNameOverride
        {
            get
            {
                return _AuditDisplayNameOverride;
            }
            set
            {
                if ( _AuditDisplayNameOverride == value )
                {
                    return;
                }

                _AuditDisplayNameOverride = value;
            }
        }
        private bool _AuditDisplayNameOverride;

        /// <summary>
        /// Display name of a control used when recording history.
        /// </summary>
        [DefaultValue( "" )]
        [Category( "Audit Settings" )]
        [Description( "Indicates the Display Name that will be used when auditing this field.")]
        public string AuditDisplayName
        {
            get
            {
                return _AuditDisplayName;
            }
            set
            {
                if ( _AuditDisplayName == value )
                {
                    return;
                }

                _AuditDisplayName = value;
            }
        }
        private string _AuditDisplayName = string.Empty;

        /// <summary>
        /// Indicates of the control is in edit mode or not.
        /// </summary>
        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public virtual bool EditMode
        {
            get
            {
                return _EditMode;
            }
            protected set
            {
                // The guards run in this order: a read-only box never changes mode, entering needs
                // security access (leaving never does), an unchanged value does nothing, and
                // finally any OnEditModeChanging handler may veto.
                if ( ReadOnly )
                {
                    return;
                }

                if ( value && !SecurityManager.HasAccess( SecurityItem ) )
                {
                    return;
                }

                if ( _EditMode == value )
                {
                    return;
                }

                if ( OnEditModeChanging != null && !OnEditModeChanging( this, value ) )
                {
                    return;
                }

                // The new mode is stored and passed to the parent before the restore or commit
                // work below, so both already see EditMode switched.
                _EditMode = value;
                ControlTools.SetParentEditMode( this, value );

                // Restore path, taken on any real mode change while RestoreValue is set. It puts
                // PreviousText back, hides the caret and skips CommitControl, so nothing is saved;
                // an Enter outside a grid still moves focus on.
                if ( RestoreValue )
                {
                    RestoreValue = false;
                    ControlTools.RecordAction( this, "Restore value to " + PreviousText );
                    Text = PreviousText;

                    if ( !IsDisposed )
                    {
                        WindowsAPI.HideCaret( Handle.ToInt32() );
                    }

                    if ( hitEnter && !inCommitControlData && EditingControlDataGridView == null )
                    {
                        ControlTools.AdvanceFocus( this );
                    }

                    return;
                }

                if ( value )
                {
                    // Saved before any ForceCaps change, so a later restore brings back the text
                    // as it was and not the uppercased form.
                    PreviousText = Text;

                    // With ForceCaps on, existing text is uppercased when editing starts: "abc"
                    // becomes "ABC" while PreviousText stays "abc".
                    if ( LanbeLia.Settings.ApplicationGlobal.ApplicationDatabaseSettings != null &&
                        LanbeLia.Settings.ApplicationGlobal.ApplicationDatabaseSettings.ForceCaps &&
                        !IgnoreForceCaps && !string.IsNullOrEmpty( this.Text ) )
                    {
                        Text = Text.ToUpper();
                    }

                    // The caret goes to the end of the text with nothing selected.
                    SelectionStart = Text.Length;
                    ControlTools.RecordAction( this, "Enter Edit Mode" );

                    if ( !IsDisposed )
                    {
                        WindowsAPI.ShowCaret( Handle.ToInt32() );                // this line is required to fix a known problem in .net that prevents the first caret from showing - for Windows 7 only.
                        WindowsAPI.ShowCaret( Handle.ToInt32() );
                    }

                    PaintControl();
                }
                else
                {
                    // Leaving edit mode commits. Focus advances only when Enter caused the exit,
                    // the commit succeeded, no outer commit is running and the box is not a grid
                    // editor; after a failed validation or a cancelled commit, focus stays here.
                    bool committed = CommitControl();

                    if ( committed || inCommitControlData )
                    {
                        if ( committed && hitEnter && !inCommitControlData && EditingControlDataGridView == null )
                        {
                            ControlTools.AdvanceFocus( this );
                        }
                    }
                }
                // Runs after both the enter and the commit paths, so no text stays selected after
                // the change; the restore path returns before this line.
                SelectionLength = 0;
            }
        }
        private bool _EditMode = false;

        /// <summary>
        /// This property is obsolete, it will be removed once all dependecies are gone.
        /// </summary>
        [Obsolete( "TextWithCommit Property is obsolete, it will be removed once all dependancies are gone", false )]
        public string TextWithCommit
        {
            // A different value is written to Text and committed at once without going through
            // edit mode; an equal value does nothing and no commit runs.
            set
            {
                if ( Text == value )
                {
                    return;
                }

                Text = value;
                CommitControl();
            }
        }

        /// <summary>
        /// Label that is associated with the control, automatically sets the label's enabled state to the controls enabled state
        /// </summary>
        [Category( "Associated Controls" )]
        [Description( "Indicates the Label whose Enabled property should be tied to the Control Enabled property." )]
        [DefaultValue( null )]
        public System.Windows.Forms.Label AssociatedLabel
        {
            get
            {
                return _AssociatedLabel;
            }
            set
            {
                if ( _AssociatedLabel == value )
                {
                    return;
                }

                _AssociatedLabel = value;

                // Any label type with a public AssociatedControl property is linked back to this
                // box through reflection; the property is written only when it does not already
                // point here.
                if ( _AssociatedLabel != null )
                {
                    Type tryControlType = _AssociatedLabel.GetType();
                    PropertyInfo control = tryControlType.GetProperty( "AssociatedControl" );

                    if ( control != null && ( control.GetValue( _AssociatedLabel, null ) != this ) )
                    {
                        control.SetValue( _AssociatedLabel, this, null );
                    }
                }

                if ( _AssociatedLabel != null )
                {
                    // The label's Enabled state copies this box from the moment it is linked, and
                    // OnEnabledChanged keeps it in step afterwards.
                    _AssociatedLabel.Enabled = Enabled;
                }
            }
        }
        private System.Windows.Forms.Label _AssociatedLabel = null;
       
        /// <summary>
        /// Indicates if the control represents a required field in the database.
        /// </summary>
        [Category( "_RequiredField" )]
        [Description( "Draw visual queues indicating this field is required." )]
        [DefaultValue(false)]
        public bool RequiredField
        {
            get
            {
                return _RequiredField;
            }
            set
            {
                if ( _RequiredField == value )
                {
                    return;
                }

                _RequiredField = value;

                // A BLabel shows the required marker itself, so the flag is passed to it; a plain
                // Label gets nothing. The repaint shows the required colors only if no earlier
                // state in PaintControl takes priority.
                if ( AssociatedLabel != null && AssociatedLabel is BLabel )
                {
                    ( AssociatedLabel as BLabel ).RequiredField = _RequiredField;
                }

                PaintControl();
                Invalidate();
            }
        }
        private bool _RequiredField = false;

        [Category( "_RequiredField" )]
        [Description( "If true - automatically validate that the field is unique when saving." )]
        [DefaultValue(false)]
        public bool RequireUnique
        {
            get
            {
                return _RequireUnique;
            }
            set
            {
                if ( _RequireUnique == value )
                {
                    return;
                }

                _RequireUnique = value;
            }
        }
        private bool _RequireUnique = false;

        [Category( "_RequiredField" )]
        [Description( "Error message to give if the control is empty when attempting to save a non-unique value." )]
        [DefaultValue( "" )]
        public string NotUniqueMessage
        {
            get
            {
                return _NotUniqueMessage;
            }
            set
            {
                if ( _NotUniqueMessage == value )
                {
                    return;
                }

                _NotUniqueMessage = value;
            }
        }
        private string _NotUniqueMessage = string.Empty;

        [Category( "_RequiredField" )]
        [Description( "If true - automatically validate that the field isn't empty when saving." )]
        [DefaultValue( true )]
        public bool ValidateField
        {
            get
            {
                return _ValidateField;
            }
            set
            {
                if ( _ValidateField == value )
                {
                    return;
                }

                _ValidateField = value;
            }
        }
        private bool _ValidateField = true;

        [Category( "_RequiredField" )]
        [Description( "Error message to give if the control is empty when attempting to save." )]
        [DefaultValue("")]
        public string EmptyValueMessage
        {
            get
            {
                return _EmptyValueMessage;
            }
            set
            {
                if ( _EmptyValueMessage == value )
                {
                    return;
                }

                _EmptyValueMessage = value;
            }
        }
        private string _EmptyValueMessage = string.Empty;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DefaultValue(false)]
        public bool DetachingControl
        {
            get
            {
                return _DetachingControl;
            }
            set
            {
                if ( _DetachingControl == value )
                {
                    return;
                }

                // Passed on to a BDoubleBufferDataGridView host before being stored. While set,
                // OnLostFocus skips lookup validation and PrepareEditingControlForEdit does
                // nothing.
                if ( EditingControlDataGridView != null && EditingControlDataGridView is LanbeLia.Controls.Internal.BDoubleBufferDataGridView )
                {
                    ( EditingControlDataGridView as LanbeLia.Controls.Internal.BDoubleBufferDataGridView ).DetachingControl = value;
                }

                _DetachingControl = value;
            }
        }
        private bool _DetachingControl = false;

        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [DefaultValue( false )]
        public bool IgnorePadding
        {
            get
            {
                return _IgnorePadding;
            }
            set
            {
                if ( _IgnorePadding == value )
                {
                    return;
                }

                _IgnorePadding = value;
            }
        }
        /// <summary>
        /// When true, CommitControl skips padding altogether.
        /// </summary>
        private bool _IgnorePadding = false;

        /// <summary>
        /// Modify the PadCharacter Property here to allow for different control types to inherit this property but have a different value. 
        /// </summary>
        [Category( "Behavior" )]
        [Description( "Indicates the character to use when left-padding the entered text. (Leave blank for no padding)" )]
        [DefaultValue( null )]
        public virtual char? PadCharacter
        {
            get
            {
                return _PadCharacter;
            }
            set
            {
                // Null turns padding off in CommitControl. ApplyPadding reads .Value, so calling
                // it with null throws InvalidOperationException.
                _PadCharacter = value;
            }
        }
        private char? _PadCharacter = null;

        [Category( "Behavior" )]
        [Description( "When TRUE only apply the PadCharacter to numbers" )]
        [DefaultValue( false )]
        public virtual bool PadNumbersOnly
        {
            get
            {
                return _PadNumbersOnly;
            }
            set
            {
                if ( _PadNumbersOnly == value )
                {
                    return;
                }

                _PadNumbersOnly = value;
            }
        }
        /// <summary>
        /// When true, CommitControl pads only if every character is a digit: "12" is padded, while
        /// "12A" is left as typed.
        /// </summary>
        private bool _PadNumbersOnly = false;

        [Category( "Behavior" )]
        [Description( "When PadCharacter is set, the max length to pad" )]
        [DefaultValue( null )]
        public virtual int? PadLength
        {
            get
            {
                return _PadLength;
            }
            set
            {
                if ( _PadLength == value )
                {
                    return;
                }

                _PadLength = value;
            }
        }
        /// <summary>
        /// Limits the padded width: the width used is the smaller of this and MaxLength. With
        /// PadLength 6 and MaxLength 10, "42" is padded to six characters.
        /// </summary>
        private int? _PadLength = null;

        /// <summary>
        /// Property to retrieve/set the important values of a secured control.
        /// </summary>
        [DefaultValue( null )]
        public SecurityItem SecurityItem
        {
            get
            {
                return _SecurityItem;
            }
            set
            {
                _SecurityItem = value;
                PaintControl();
            }
        }
        /// <summary>
        /// SecurityManager.HasAccess reads this in the EditMode setter, the key handlers,
        /// ShowQuickText and PaintControl. The setter repaints because the secured colors depend on
        /// it.
        /// </summary>
        private SecurityItem _SecurityItem = null;

        #endregion

        #region _Events and Methods
        /// <summary>
        /// Start flashing the control
        /// </summary>
        public void StartFlashing()
        {
            // Starting the timer only when it is stopped keeps repeated calls from restarting it.
            if ( !flashControlTimer.Enabled )
            {
                flashControlTimer.Start();
            }
        }

        /// <summary>
        /// Stop flashing the control.
        /// </summary>
        public void StopFlashing()
        {
            // Repainting after the stop brings back the normal colors in case the last tick left
            // the inverted ones.
            flashControlTimer.Stop();
            PaintControl();
        }

        /// <summary>
        /// Exit edit mode without restoring the value.
        /// </summary>
        public void ExitEditMode()
        {
            ExitEditMode( false );
        }

        /// <summary>
        /// Exit Edit Mode with the optiont to restore the value to the value prior to entering edit mode (when combined with TransitionMode).
        /// </summary>
        /// <param name="restoreValue"></param>
        public void ExitEditMode( bool restoreValue )
        {
            if ( !EditMode )
            {
                return;
            }

            // RestoreValue must be set before EditMode is cleared so the setter takes the restore
            // path and skips CommitControl; with false, a normal commit runs.
            RestoreValue = restoreValue;
            EditMode = false;
            PaintControl();
        }

        /// <summary>
        /// Enter Edit Mode.
        /// </summary>
        public void EnterEditMode()
        {
            // Entering goes through the setter's read-only, security and veto checks, so EditMode
            // may still be false after this call.
            if ( EditMode )
            {
                return;
            }

            EditMode = true;
            PaintControl();
        }

        public virtual void EnterEditMode( char keyChar )
        {
            if ( EditMode )
            {
                return;
            }

            // Control characters such as Enter or Backspace never start editing here.
            if ( Char.IsControl( keyChar ) )
            {
                return;
            }

            EditMode = true;

            // The setter may have refused (read-only, no access or a veto); in that case nothing
            // is typed.
            if ( !EditMode )
            {
                return;
            }

            SelectionStart = 0;
            SelectionLength = Text.Length;

            // A space clears the text and sets _ignoreSpaceKey, so the KeyPress for the same space
            // is swallowed and no leading blank is inserted. Any other character replaces the
            // whole text: 'a' leaves Text "a" with the caret at 1.
            if ( keyChar == ' ' )
            {
                if ( !ReadOnly )
                {
                    Text = string.Empty;
                    SelectionStart = 0;
                    _ignoreSpaceKey = true;
                }
            }
            else
            {
                Text = keyChar.ToString();
                SelectionStart = 1;
            }

            PaintControl();
        }

        /// <summary>
        /// Show the QuickText menu for the current field.
        /// </summary>
        public void ShowQuickText()
        {
            // Blocked when DisableQuickText is set or there is no access to SecurityItem.
            if ( DisableQuickText || !SecurityManager.HasAccess( SecurityItem ) )
            {
                return;
            }

            // A configured form type is created with this box as its only constructor argument;
            // otherwise the built-in QuickTextSelect dialog is used. Either one is disposed after
            // it closes.
            if ( LanbeLia.Settings.ApplicationGlobal.ApplicationConstants.QuickTextSelectFormType != null )
            {
                using ( Form form = (Form)Activator.CreateInstance( LanbeLia.Settings.ApplicationGlobal.ApplicationConstants.QuickTextSelectFormType, this ) )
                {
                    form.ShowDialog();
                }
            }
            else
            {
                using ( Dialog.Common.QuickTextSelect select = new Dialog.Common.QuickTextSelect( this ) )
                {
                    select.ShowDialog();
                }
            }

            // If the box is in edit mode, clearing it commits the current text, including any
            // change the dialog made, through CommitControl.
            EditMode = false;
            PaintControl();
        }

        /// <summary>
        /// Left-pads to padLength with PadCharacter; text already that long or longer comes back
        /// unchanged. For example, "7" with '0' and 3 gives "007".
        /// </summary>
        public virtual string ApplyPadding( string text, int padLength )
        {
            return text.PadLeft( padLength, PadCharacter.Value );
        }

        /// <summary>
        /// If you must have this functionality externally, use these two, so you don't break any internal stuff
        /// </summary>
        /// <param name="previousText"></param>
        /// <param name="ce"></param>
        protected virtual void OnBeforeCommitControl( string previousText, System.ComponentModel.CancelEventArgs ce )
        {
        }

        /// <summary>
        /// Runs after the form's OnCommitControlData with the same CancelEventArgs, so an override
        /// sees a cancellation made earlier and can still cancel. Called only under a BRALANORForm.
        /// </summary>
        protected virtual void OnAfterCommitControl( string previousText, System.ComponentModel.CancelEventArgs ce )
        {
        }

        /// <summary>
        /// Returns true when the value is accepted. The order matters: padding comes first so
        /// validation and the hooks see the padded text, then validation, then the hooks and grid
        /// update under the inCommitControlData guard.
        /// </summary>
        protected virtual bool CommitControl()
        {
            // A call made while a commit is already running reports failure instead of committing
            // twice.
            if ( inCommitControlData )
            {
                return false;
            }

            // Padding applies only to a non-empty, changed value with a PadCharacter set and
            // IgnorePadding off; unchanged text is left alone even if it is shorter.
            if ( PadCharacter.HasValue && Text.Length > 0 && !IgnorePadding && PreviousText != Text )
            {
                bool isValidLookupValue = true;

                if ( Parent is BEditAndLookupBase )
                {
                    System.Data.DataRow tryValue;
                    isValidLookupValue = !( Parent as BEditAndLookupBase ).IsValidValue( out tryValue );
                }

                if ( isValidLookupValue )
                {
                    string tryPad = Text;
                    bool actuallyPad = true;
                    // The target width starts at MaxLength. With PadCharacter '0', PadLength 6,
                    // MaxLength 10 and Text "42", max is 6 and Text becomes "000042".
                    int max = MaxLength;

                    if ( PadLength.HasValue )
                    {
                        max = Math.Min( MaxLength, PadLength.Value );
                    }

                    if ( PadNumbersOnly )
                    {
                        for ( int i = 0; i < tryPad.Length; i++ )
                        {
                            if ( !char.IsDigit( tryPad[i] ) )
                            {
                                actuallyPad = false;
                                break;
                            }
                        }
                    }

                    // A negative width, which only a negative PadLength can produce, turns padding
                    // off; PadLeft throws ArgumentOutOfRangeException on a negative width.
                    if ( max < 0 )
                    {
                        actuallyPad = false;
                    }

                    if ( actuallyPad )
                    {
                        // PadLeft never shortens, so text already at or past the width stays as it
                        // is.
                        Text = tryPad.PadLeft( max, PadCharacter.Value );
                    }
                }
            }

            // A failed validation returns before the guard is set, leaving the text, caret and
            // EditingControlValueChanged unchanged.
            if ( !ControlTools.CheckEditingControlPassesValidation( this ) )
            {
                return false;
            }

            inCommitControlData = true;

            // ce stays uncancelled unless a hook below cancels it, so the default result is true.
            System.ComponentModel.CancelEventArgs ce = new System.ComponentModel.CancelEventArgs();

            // The before, form-level and after commit hooks run only when the top-level control is
            // a BRALANORForm. Anywhere else ce is never cancelled, and the commit counts as
            // successful without any handler seeing it.
            if ( TopLevelControl != null && TopLevelControl is LanbeLia.Dialog.Base.BRALANORForm )
            {
                ControlTools.RecordAction( this, "Begin Commit Control" );
                Dialog.Base.BRALANORForm form = (Dialog.Base.BRALANORForm)TopLevelControl;
                OnBeforeCommitControl( PreviousText, ce );
                form.OnCommitControlData( PreviousText, this, ce );
                OnAfterCommitControl( PreviousText, ce );

                // A cancelled commit puts PreviousText back. The EditMode setter has already left
                // edit mode, so the box shows the old value outside edit mode.
                if ( ce.Cancel )
                {
                    ControlTools.RecordAction( this, "Commit Control Cancelled" );
                    Text = PreviousText;
                }
                else
                {
                    //do not re-trigger previous edit if the text hasn't changed.
                    if ( ( EditingControlDataGridView != null || editFromDataGridView ) &&
                        ( !Text.Equals( PreviousText ) || EditingControlDataGridView != null &&
                        EditingControlDataGridView.CurrentCell != null && EditingControlDataGridView.CurrentCell.Value != null &&
                        !EditingControlDataGridView.CurrentCell.Value.Equals( PreviousText ) ) )
                    {
                        // Reached when a grid hosts or prepared this box and either the text
                        // differs from PreviousText or the current cell value differs from it. The
                        // grid is told the cell is dirty, the edit is ended to push the value into
                        // the cell, and editing is restarted; with no hosting grid, only
                        // EditingControlValueChanged is set.
                        if ( dataGridView != null )
                        {
                            dataGridView.NotifyCurrentCellDirty( true );

                            try
                            {
                                // Exceptions thrown by EndEdit are caught and dropped, so the
                                // ReadOnly reset and BeginEdit below still run.
                                dataGridView.EndEdit();
                            }
                            catch ( Exception )
                            {
                            }

                            // A read-only current cell is made writable before BeginEdit is called
                            // on it.
                            if ( EditingControlDataGridView.CurrentCell.ReadOnly )
                            {
                                EditingControlDataGridView.CurrentCell.ReadOnly = false;
                            }

                            dataGridView.BeginEdit( false );
                        }
                        EditingControlValueChanged = true;
                    }
                    else
                    {
                        // Unchanged text still marks the current cell dirty but reports no value
                        // change.
                        EditingControlValueChanged = false;
                        if ( EditingControlDataGridView != null )
                        {
                            EditingControlDataGridView.NotifyCurrentCellDirty( true );
                        }
                    }
                }
            }

            if ( !IsDisposed )
            {
                // Edit mode is over, so the caret is hidden; reading Handle on a disposed control
                // throws, hence the check.
                WindowsAPI.HideCaret( Handle.ToInt32() );
            }

            SelectionStart = 0;
            inCommitControlData = false;

            // True unless a hook cancelled; outside a BRALANORForm it is true whenever validation
            // passed.
            return !ce.Cancel;
        }

        /// <summary>
        /// The first matching state wins: disabled, then read-only, then focused (edit or selected
        /// colors), then no security access, then required, then normal. A focused box therefore
        /// never shows the secured or required colors.
        /// </summary>
        protected virtual void PaintControl()
        {
            if ( !Enabled )
            {
                BackColor = BControlColors.DisabledBackColor;
                ForeColor = BControlColors.DisabledForeColor;
            }
            else if ( ReadOnly )
            {
                if ( Focused )
                {
                    BackColor = BControlColors.ReadOnlyBackColorFocused;
                    ForeColor = BControlColors.SelectedForeColor;
                }
                else
                {
                    BackColor = BControlColors.ReadOnlyBackColor;
                    ForeColor = BControlColors.ReadOnlyTextBoxForeColor;
                }
            }
            else if ( Focused )
            {
                if ( EditMode )
                {
                    BackColor = BControlColors.EditModeColor;
                    ForeColor = BControlColors.TextBoxForeColor;
                }
                else
                {
                    BackColor = BControlColors.SelectedBackColor;
                    ForeColor = BControlColors.SelectedForeColor;
                }
            }
            else if ( !SecurityManager.HasAccess( SecurityItem ) )
            {
                BackColor = BControlColors.SecuredControlBackColor;
                ForeColor = BControlColors.SecuredControlForeColor;
            }
            else if ( RequiredField )
            {
                BackColor = BControlColors.RequiredTextBoxBackColor;
                ForeColor = BControlColors.RequiredTextBoxForeColor;
            }
            else
            {
                BackColor = BControlColors.TextBoxBackColor;
                ForeColor = BControlColors.TextBoxForeColor;
            }
        }

        /// <summary>
        /// Lets a theme change re-read the current BControlColors values.
        /// </summary>
        void IThemedControl.RefreshColors()
        {
            PaintControl();
        }

        private void DetermineCharacterCasing()
        {
        }

        protected override bool ProcessCmdKey( ref Message msg, Keys keyData )
        {
            if ( msg.Msg == WindowsAPI.WM_KEYDOWN || msg.Msg == WindowsAPI.WM_SYSKEYDOWN )
            {
                // In a multiline box in edit mode, Tab inserts a tab at the caret instead of
                // moving focus, and the selection is not replaced. The key is used up even when
                // nothing fits: with MaxLength 10 and ten characters, Tab does nothing at all.
                if ( keyData == Keys.Tab && Multiline && EditMode )
                {
                    // insert what we need to
                    string before = Text.Substring( 0, SelectionStart );
                    string after = Text.Substring( SelectionStart );

                    if ( ( before.Length + after.Length ) < MaxLength )
                    {
                        Text = before + "\t" + after;
                        SelectionStart = before.Length + "\t".Length;
                    }

                    return true;
                }
            }

            return base.ProcessCmdKey( ref msg, keyData );
        }

        protected override void OnVisibleChanged( EventArgs e )
        {
            base.OnVisibleChanged( e );

            // Colors are not applied on visibility changes at design time.
            if ( ControlTools.DesignMode() )
            {
                return;
            }

            PaintControl();
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // Applies the state colors once the control has been created.
            PaintControl();
        }

        protected override void Dispose( bool disposing )
        {
            // Subscriptions are removed only while the box is not yet disposed; the two timers are
            // disposed whether or not disposing is true.
            if ( !IsDisposed && bControlShared != null )
            {
                bControlShared.RemoveSubscriptions();
            }
            if ( flashControlTimer != null )
            {
                flashControlTimer.Dispose();
            }
            if ( mouseHoldTimer != null )
            {
                mouseHoldTimer.Dispose();
            }
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }

            base.Dispose( disposing );
        }

        /// <summary>
        /// Whether a mouse press began outside edit mode, and the screen X of that press; OnMouseUp
        /// uses both to tell a plain click from a drag.
        /// </summary>
        bool wasEditModeDuringMouseDown;
        int mouseDownPosition;

        protected override void OnMouseDown( MouseEventArgs e )
        {
            // The position is recorded only for a press that starts editing. For a press already
            // in edit mode, wasEditModeDuringMouseDown alone stops OnMouseUp from moving the
            // caret.
            if ( !EditMode )
            {
                wasEditModeDuringMouseDown = false;
                mouseDownPosition = Cursor.Position.X;
            }
            else
            {
                wasEditModeDuringMouseDown = true;
            }

            base.OnMouseDown( e );

            // Only the left button starts the hold timer and edit mode; other buttons leave the
            // mode alone.
            if ( e.Button != MouseButtons.Left )
            {
                return;
            }

            if ( LanbeLia.Settings.ApplicationGlobal.ApplicationConstants.UseQuickTextHold )
            {
                mouseHoldTimer.Start();
            }

            // A left press always asks to enter edit mode, subject to the setter's checks.
            EditMode = true;
            PaintControl();

            justClicked = true;
        }

        protected override void OnMouseUp( MouseEventArgs mevent )
        {
            base.OnMouseUp( mevent );

            if ( LanbeLia.Settings.ApplicationGlobal.ApplicationConstants.UseQuickTextHold )
            {
                mouseHoldTimer.Stop();
            }

            // A left click that started editing and moved less than 5 pixels horizontally puts the
            // caret at the end. Down at X 100 and up at X 103 gives 3, so the caret jumps to the
            // end; a drag to X 140 keeps the dragged selection.
            int diff = Math.Abs( Cursor.Position.X - mouseDownPosition );

            if ( !wasEditModeDuringMouseDown && mevent.Button == MouseButtons.Left && !ReadOnly && diff < 5 )
            {
                SelectionLength = 0;
                SelectionStart = Text.Length;
            }
        }

        protected override void OnMouseMove( MouseEventArgs e )
        {
            base.OnMouseMove( e );

            // The first move right after a press is ignored. Any later move stops the hold timer,
            // so QuickText opens only if the mouse stays still for the full second.
            if ( justClicked )
            {
                justClicked = false;
                return;
            }

            if ( LanbeLia.Settings.ApplicationGlobal.ApplicationConstants.UseQuickTextHold )
            {
                mouseHoldTimer.Stop();
            }
        }

        /// <summary>
        /// Set by EnterEditMode(char) for a space; the next space KeyPress is swallowed once and
        /// the flag cleared.
        /// </summary>
        protected bool _ignoreSpaceKey;

        protected override void OnKeyPress( KeyPressEventArgs e )
        {
            if ( _ignoreSpaceKey && e.KeyChar == ' ' )
            {
                _ignoreSpaceKey = false;
                e.Handled = true;
                return;
            }

            base.OnKeyPress( e );

            // Access is checked with ignoreLock true, except for character 27 outside edit mode,
            // which is checked with false; without access the key is dropped.
            bool ignoreLock = true;

            if ( !EditMode && e.KeyChar == (char)27 )
            {
                ignoreLock = false;
            }
            
            if ( !SecurityManager.HasAccess( SecurityItem, ignoreLock ) )
            {
                e.Handled = true;
                return;
            }

            // Enter and character 27 are marked handled so they never go into the text; OnKeyDown
            // makes their mode changes.
            if ( e.KeyChar == '\r' || e.KeyChar == (char)27 )
            {
                e.Handled = true;
            }

            // A printable key outside edit mode starts editing and by default selects everything,
            // so the typed character replaces the old value. With the alternate multiline setting
            // the caret goes to the end, so typing appends; outside that setting a space clears
            // the text and is itself suppressed.
            if ( !char.IsControl( e.KeyChar ) )
            {
                if ( !EditMode )
                {
                    EditMode = true;

                    if ( !( this is BCalcNumberBox ) && Multiline && LanbeLia.Settings.ApplicationGlobal.UserApplicationSettings != null &&
                        LanbeLia.Settings.ApplicationGlobal.UserApplicationSettings.UseAlternateMultiLineEditing )
                    {
                        SelectionStart = Text.Length;
                        SelectionLength = 0;
                    }
                    else
                    {
                        SelectionStart = 0;
                        SelectionLength = Text.Length;
                    }

                    if ( e.KeyChar == ' ' )
                    {
                        if ( !( this is BCalcNumberBox ) && Multiline && LanbeLia.Settings.ApplicationGlobal.UserApplicationSettings != null &&
                            LanbeLia.Settings.ApplicationGlobal.UserApplicationSettings.UseAlternateMultiLineEditing )
                        {
                        }
                        else
                        {
                            if ( !ReadOnly )
                            {
                                Text = string.Empty;
                                e.Handled = true;
                            }
                        }
                    }

                    PaintControl();
                }
            }
            else if ( !EditMode && EditingControlDataGridView == null )
            {
                // Other control characters outside edit mode and outside a grid are dropped,
                // except character 3, which is left to the base TextBox.
                if ( char.IsControl( e.KeyChar ) && e.KeyChar == (char)3 )
                {
                    e.Handled = false;
                }
                else
                {
                    e.Handled = true;
                }
            }

            // With ForceCaps, the key is changed before the TextBox inserts it, so 'a' goes in as
            // 'A'.
            if ( !e.Handled && EditMode && LanbeLia.Settings.ApplicationGlobal.ApplicationDatabaseSettings != null &&
                LanbeLia.Settings.ApplicationGlobal.ApplicationDatabaseSettings.ForceCaps && !IgnoreForceCaps &&
                char.IsLower( e.KeyChar ) )
            {
                e.KeyChar = Char.ToUpper( e.KeyChar );
            }
        }

        protected override void OnReadOnlyChanged( EventArgs e )
        {
            base.OnReadOnlyChanged( e );

            PaintControl();

            // Autocomplete is turned off while read-only and the earlier mode comes back when
            // editing is allowed again; the mode is saved only on the change to read-only.
            if ( ReadOnly )
            {
                _previousAutoCompleteMode = AutoCompleteMode;
                AutoCompleteMode = AutoCompleteMode.None;
            }
            else if ( _previousAutoCompleteMode.HasValue )
            {
                AutoCompleteMode = _previousAutoCompleteMode.Value;
            }

            if ( AssociatedLabel != null )
            {
                ControlTools.SetReadOnly( AssociatedLabel, ReadOnly );
            }

        }

        AutoCompleteMode? _previousAutoCompleteMode = null;

        protected override void OnEnabledChanged( EventArgs e )
        {
            base.OnEnabledChanged( e );

            ControlTools.RecordAction( this, "EnabledChanged NEW VALUE = " + Enabled );

            PaintControl();

            // Keeps the linked label's Enabled in step and repaints a BLabel so it shows the new
            // state.
            if ( _AssociatedLabel != null )
            {
                _AssociatedLabel.Enabled = Enabled;

                if ( _AssociatedLabel is BLabel )
                {
                    ( _AssociatedLabel as BLabel ).PaintControl();
                }
            }
        }

        protected override void WndProc( ref Message m )
        {
            // For message 0x302 with ForceCaps in effect, the clipboard text is replaced by its
            // uppercase form, the base handler runs with it, and the original text is put back
            // afterwards. Empty clipboard text is neither replaced nor restored.
            if ( m.Msg == 0x302 )
            {
                if ( LanbeLia.Settings.ApplicationGlobal.ApplicationDatabaseSettings != null &&
                    LanbeLia.Settings.ApplicationGlobal.ApplicationDatabaseSettings.ForceCaps && !IgnoreForceCaps )
                {
                    string clipboard = System.Windows.Forms.Clipboard.GetText();
                    if ( !clipboard.IsNullOrEmpty() )
                    {
                        Clipboard.SetDataObject( clipboard.ToUpper() );
                    }
                    base.WndProc( ref m );
                    if ( !clipboard.IsNullOrEmpty() )
                    {
                        Clipboard.SetDataObject( clipboard );
                    }
                    return;
                }
                else
                {
                    base.WndProc( ref m );
                    return;
                }
            }

            base.WndProc( ref m );
        }

        protected override void OnGotFocus( EventArgs e )
        {
            DetermineCharacterCasing();

            base.OnGotFocus( e );
            // Focus alone does not start editing: the selection is cleared and the caret hidden
            // until edit mode begins.
            SelectionLength = 0;

            if ( !EditMode )
            {
                if ( !IsDisposed )
                {
                    WindowsAPI.HideCaret( Handle.ToInt32() );
                }
            }

            PaintControl();

            if ( AfterGotFocus != null )
            {
                AfterGotFocus( this, new EventArgs() );
            }
        }

        protected override void OnLostFocus( EventArgs e )
        {
            base.OnLostFocus( e );

            // Outside a grid, losing focus ends edit mode and so commits. A grid editor inside a
            // BEditAndLookupBase validates the lookup against PreviousText instead, unless it is
            // being detached, and stays in edit mode.
            if ( EditingControlDataGridView == null )
            {
                EditMode = false;
            }
            else
            {
                if ( Parent != null && Parent is BEditAndLookupBase )
                {
                    BEditAndLookupBase parent = (BEditAndLookupBase)Parent;

                    if ( !DetachingControl )
                    {
                        parent.ValidateValue( true, PreviousText );
                    }
                }
                else
                {
                    EditMode = false;
                }
            }

            PaintControl();
        }

        protected override void OnKeyDown( KeyEventArgs e )
        {
            // Read-only boxes skip all of this and do not call the base handler either.
            if ( ReadOnly )
            {
                return;
            }

            // Delete does nothing until edit mode has begun.
            if ( e.KeyCode == Keys.Delete && !EditMode )
            {
                e.Handled = true;
                return;
            }

            // Outside a grid, single-line Enter toggles edit mode: one Enter starts editing and a
            // second commits, with hitEnter letting the setter move focus on. Inside a grid the
            // toggle is left to the grid.
            if ( e.KeyCode == Keys.Return )
            {
                if ( !Multiline )
                {
                    hitEnter = true;
                    e.Handled = true;

                    if ( EditingControlDataGridView == null )
                    {
                        EditMode = !EditMode;
                    }

                    PaintControl();
                    hitEnter = false;
                    return;
                }

                // Plain Enter in a multiline box starts editing if needed and inserts a new line
                // at the caret while the text is below MaxLength; Ctrl+Enter falls through to the
                // base handler.
                if ( e.Modifiers != Keys.Control )
                {
                    if ( SecurityManager.HasAccess( SecurityItem, false ) )
                    {
                        if ( !EditMode )
                        {
                            EditMode = !EditMode;
                            PaintControl();
                        }

                        if ( Text.Length < MaxLength )
                        {
                            string before = Text.Substring( 0, SelectionStart );
                            string after = Text.Substring( SelectionStart );

                            before += Environment.NewLine;
                            Text = before + after;

                            SelectionStart = before.Length;
                        }
                    }

                    e.Handled = true;
                    return;
                }
            }
            else if ( e.KeyCode == Keys.Escape )
            {
                // Escape in a single-line box throws away the edit by restoring PreviousText. In a
                // multiline box it leaves edit mode through a normal commit with hitEnter set, so
                // focus moves on.
                if ( EditMode )
                {
                    if ( !Multiline )
                    {
                        e.Handled = true;
                        RestoreValue = true;
                        EditMode = false;
                        PaintControl();
                        return;
                    }
                    else
                    {
                        hitEnter = true;
                        e.Handled = true;
                        EditMode = !EditMode;
                        PaintControl();
                        hitEnter = false;
                        return;
                    }
                }
            }
            else if ( ( e.Control && e.KeyCode == Keys.V ) ||
                ( e.Shift && e.KeyCode == Keys.Insert ) )
            {
                // Ctrl+V or Shift+Insert starts editing; if this key is what started it, the old
                // text is cleared first so the paste replaces the whole value.
                bool wasInEditMode = EditMode;
                EditMode = true;

                if ( !wasInEditMode && EditMode )
                {
                    base.Text = string.Empty;
                }

                PaintControl();
            }
            else if ( ( e.KeyData == ( Keys.Q | Keys.Control ) ) )
            {
                // Ctrl+Q opens QuickText and stops the key here.
                e.Handled = true;
                ShowQuickText();
                return;
            }

            base.OnKeyDown( e );
        }

        protected override void OnLayout( LayoutEventArgs levent )
        {
            base.OnLayout( levent );

            ControlTools.SetFontSize( this );

            // After SetFontSize, the selection is set again: SelectionStart goes to 0 and back,
            // then the length is restored, keeping the caret and selection from before layout. A
            // caret at 0 is left alone.
            if ( SelectionStart > 0 )
            {
                int newStart = SelectionStart;
                int newLength = SelectionLength;

                SelectionStart = 0;
                SelectionStart = newStart;
                SelectionLength = newLength;
            }
        }

        void mouseHoldTimer_Tick( object sender, EventArgs e )
        {
            // The timer is stopped first, so one hold opens QuickText only once.
            mouseHoldTimer.Stop();
            ShowQuickText();
        }

        void flashControlTimer_Tick( object sender, EventArgs e )
        {
            if ( !Visible )
            {
                return;
            }

            if ( Focused )
            {
                return;
            }

            // Alternates on each tick. When the background is currently TextBoxForeColor,
            // PaintControl restores the normal colors; otherwise back and fore colors are swapped.
            // Hidden or focused boxes do not flash.
            if ( BackColor == BControlColors.TextBoxForeColor )
            {
                PaintControl();
            }
            else
            {
                BackColor = BControlColors.TextBoxForeColor;
                ForeColor = BControlColors.TextBoxBackColor;
            }
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
        #endregion

        #region LanbeLia.Interfaces.IControlEdit Members

        /// <summary>
        /// Explicit interface member that passes the call to Control.Focus.
        /// </summary>
        bool IControlEdit.Focus()
        {
            return Focus();
        }

        #endregion

        #region IReadOnly Members

        /// <summary>
        /// These interface members pass straight through to the TextBox properties.
        /// </summary>
        bool IReadOnly.ReadOnly
        {
            get
            {
                return ReadOnly;
            }
            set
            {
                ReadOnly = value;
            }
        }

        #endregion

        #region IBTextBox Members

        bool MelveTor.Interfaces.ControlInterfaces.IBTextBox.ReadOnly
        {
            get
            {
                return ReadOnly;
            }
            set
            {
                ReadOnly = value;
            }
        }

        bool MelveTor.Interfaces.ControlInterfaces.IBTextBox.Visible
        {
            get
            {
                return Visible;
            }
            set
            {
                Visible = value;
            }
        }

        #endregion

        #region IDataGridViewEditingControl Members

        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [DefaultValue( "" )]
        public virtual object EditingControlFormattedValue
        {
            get
            {
                return Text;
            }
            set
            {
                // Only string values are taken; any other value, null included, leaves Text
                // unchanged.
                if ( value is string )
                {
                    Text = (string)value;
                }
            }
        }

        public object GetEditingControlFormattedValue( DataGridViewDataErrorContexts context )
        {
            return EditingControlFormattedValue;
        }

        public void ApplyCellStyleToEditingControl( DataGridViewCellStyle dataGridViewCellStyle )
        {
            // Font and fore color follow the grid's cell style, but the background is always the
            // standard text box color.
            Font = dataGridViewCellStyle.Font;
            ForeColor = dataGridViewCellStyle.ForeColor;
            BackColor = BControlColors.TextBoxBackColor;
        }
        int rowIndex;

        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [DefaultValue( 0 )]
        public int EditingControlRowIndex
        {
            get
            {
                return rowIndex;
            }
            set
            {
                rowIndex = value;
            }
        }


        public bool EditingControlWantsInputKey( Keys key, bool dataGridViewWantsInputKey )
        {
            // In edit mode, Enter and Escape run through OnKeyDown and are then handed back to the
            // grid (false), while all other keys stay with the box. Outside edit mode, Enter, End,
            // Home and the four arrow keys go to the grid for navigation.
            if ( EditMode )
            {
                KeyEventArgs keyEventArgs = new KeyEventArgs( key );

                Keys code = ( key & Keys.KeyCode );

                if ( code == Keys.Return )
                {
                    // Before Enter is handled, a BDataGridViewEdit validates the formatted value;
                    // if ValidateCell sets its flag, the key goes back to the grid without running
                    // OnKeyDown.
                    if ( dataGridView != null && dataGridView is BDataGridViewEdit )
                    {
                        BDataGridViewEdit dg = (BDataGridViewEdit)dataGridView;
                        bool dummy = false;
                        dg.ValidateCell( dg.CurrentCell.RowIndex, dg.CurrentCell.ColumnIndex, EditingControlFormattedValue, true, ref dummy );

                        if ( dummy )
                        {
                            return false;
                        }
                    }
                    OnKeyDown( keyEventArgs );
                    return false;
                }
                else if ( code == Keys.Escape )
                {
                    OnKeyDown( keyEventArgs );
                    return false;
                }

                return true;
            }

            Keys keyCode = ( key & Keys.KeyCode );

            if ( keyCode == Keys.Return || ( ( keyCode >= Keys.End ) && ( keyCode <= Keys.Down ) ) )
            {
                return false;
            }

            return true;
        }

        public virtual void PrepareEditingControlForEdit( bool selectAll )
        {
            // Does nothing while detaching. Otherwise it marks the edit as started by the grid, so
            // CommitControl uses the grid branch, and enters edit mode.
            if ( DetachingControl )
            {
                return;
            }

            editFromDataGridView = true;

            if ( !EditMode )
            {
                EditMode = true;
                PaintControl();
            }

            // The whole text is selected only when ValidGridKeyPress is set.
            if ( ValidGridKeyPress )
            {
                SelectionStart = 0;
                SelectionLength = Text.Length;
            }
        }

        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public bool RepositionEditingControlOnValueChange
        {
            get
            {
                return false;
            }
        }

        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [DefaultValue( null )]
        public DataGridView EditingControlDataGridView
        {
            get
            {
                // Backed by the dataGridView field, which CommitControl also reads directly.
                return dataGridView;
            }
            set
            {
                dataGridView = value;
            }
        }
        DataGridView dataGridView;

        bool valueChanged;

        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public bool EditingControlValueChanged
        {
            get
            {
                // Set by CommitControl after each accepted commit under a BRALANORForm: true when
                // the grid branch ran, false otherwise.
                return valueChanged;
            }
            set
            {
                valueChanged = value;
            }
        }

        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public Cursor EditingPanelCursor
        {
            get
            {
                // The grid's editing panel uses this box's own cursor.
                return Cursor;
            }
        }

        #endregion

    }
}
