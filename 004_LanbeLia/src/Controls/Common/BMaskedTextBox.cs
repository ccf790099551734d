using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

using LanbeLia.Controls.Internal;
using LanbeLia.Dialog.Base;
using LanbeLia.Interfaces;
using LanbeLia.Security;
using LanbeLia.Settings;
using LanbeLia.Tools;
using LanbeLia.UserInterface;

using MelveTor;
using MelveTor.Interfaces.ControlInterfaces;
using MelveTor.RecordManagement;
using MelveTor.Security.User;


namespace LanbeLia.Controls.Common
{
	public class BMaskedTextBox : MaskedTextBox, IControlEdit, IDataGridViewEditingControl, IControlUsesAssociatedLabel,
		ISecuredItem, IReadOnly, IPadCharactersControl, IThemedControl, IBDataGridViewDetachableEditingControl
	{
		/// <summary>
		/// Clipboard paste message, caught in WndProc so that pasted text is inserted with
		/// SkipLiterals on.
		/// </summary>
		private const int WM_PASTE = 0x0302;

		private bool hitEnter;
		private bool inCommitControlData = false;
		private bool editFromDataGridView = false;
		private DateTime lastMultiFormatShown = DateTime.Now.AddDays(-1);
		protected bool ignoreTextChange = false;
		protected string PreviousText = string.Empty;
		/// <summary>
		/// Keeps a shared helper for this control; its subscriptions are removed in Dispose.
		/// </summary>
		private BControlShared bControlShared;
		private int rowIndex;
		private DataGridView dataGridView;
		private bool valueChanged;
		protected IContainer components;

		public BMaskedTextBox(string mask)
			: this()
		{
			this.Mask = mask;
		}

		public bool ValidGridKeyPress;

		public BMaskedTextBox()
		{
			InitializeComponent();
			this.Font = new System.Drawing.Font("Tahoma", this.Font.Size, this.Font.Style, this.Font.Unit, this.Font.GdiCharSet, this.Font.GdiVerticalFont);

			bControlShared = new BControlShared(this);


			DetermineCharacterCasing();

			PaintControl();

			this.TextChanged += new EventHandler(BMaskedTextBox_TextChanged);

			DatabaseFormLinker.AddReportFavoritesContextMenuToControl(this, true);
		}

		protected virtual string GetMask(string text)
		{
			if (text == null)
			{
				text = string.Empty;
			}

			if (this.MaskedTextProvider == null)
			{
				return string.Empty;
			}

			// The initial mask is whatever was in the Mask property
			string newMask = this.Mask;
			// Sets the text as a probe: with SkipLiterals on, literals in the incoming text line
			// up with mask literals instead of being taken as input. This changes the control's
			// text as a side effect of working out the mask.
			this.SkipLiterals = true;
			base.Text = text;
			this.SkipLiterals = false;

			// See what the value of Text is, that leaves off things like the 
			// OptionalEnding if there isn't anything in the change.
			string totalCheck = this.Text;

			// If reading Text back gives the same string, the value fits the current mask and does
			// not spill into the optional ending.
			if (totalCheck == text)
			{
				// The total converts out correctly, so the text isn't occupying part of 
				// the "OptionalEnding" area - we want to be sure we're in the right mask.
				if (this.MaskFull)
				{
					// If we're in edit mode - we want to remove the ending, otherwise
					// we should revert to the "original" mask if the text now fits
					if (this.EditMode)
					{
						// _originalMask holds the mask without the ending while the ending is
						// applied; empty means the ending is not applied. Capture it only once, so
						// the ending is never appended twice.
						if (string.IsNullOrEmpty(_originalMask))
						{
							_originalMask = this.Mask;
						}
						newMask = _originalMask + OptionalEnding;
					}
				}
				else
				{
					if (!string.IsNullOrEmpty(_originalMask))
					{
						string display = MaskedTextProvider.ToDisplayString();
						if (display != null)
						{
							// Position of the first prompt, or -1 when none shows. If it lies
							// inside the original mask (including -1), the typed value fits the
							// shorter mask, so that mask is restored and the saved copy cleared.
							int pos = display.IndexOf(PromptChar);
							if (pos < _originalMask.Length)
							{
								newMask = _originalMask;
								_originalMask = string.Empty;
							}
						}
						else if (totalCheck.Length <= _originalMask.Length)
						{
							newMask = _originalMask;
							_originalMask = string.Empty;
						}
					}
				}
			}
			else
			{
				// We can't convert what's in the Text and still have the original text
				// so it must be occupying a space in the optional ending
				if (!string.IsNullOrEmpty(_originalMask) && _originalMask != newMask)               
				{
					// In edit mode one character less is allowed before shrinking. This leaves
					// room to keep typing into the ending instead of losing the longer mask at
					// each keystroke.
					if ((text == null) ||
						(this.EditMode && text.Length < _originalMask.Length - 1) ||
						(!this.EditMode && text.Length <= _originalMask.Length))
					{
						newMask = _originalMask;
						_originalMask = string.Empty;
					}
				}
				else if (text != null)
				{
					// The value is longer than the mask can show, so the ending is added to make
					// room for it.
					if (text.Trim().Length > totalCheck.Length || text.Length > newMask.Length)
					{
						if (string.IsNullOrEmpty(_originalMask))
						{
							_originalMask = this.Mask;
						}
						newMask = _originalMask + OptionalEnding;
					}
				}
			}

			// Returns the mask to apply; the caller sets it with ignoreTextChange raised so the
			// mask change does not call back here.
			return newMask;
		}

		/// <summary>
		/// This method is used by the records loader to reset the mask to its initial state
		/// This is necessary to handle cases where a control may be occupying a mask ending
		/// region without actually having content in it - this can explicitly reset something
		/// while the table is being repopulated.
		/// </summary>
		public void ResetMask()
		{
			// Clearing the saved mask makes the next GetMask treat the current Mask as the base
			// one.
			this._originalMask = string.Empty;
		}

		private void BMaskedTextBox_TextChanged(object sender, EventArgs e)
		{
			// Set while the mask is being replaced; changing Mask changes Text and would otherwise
			// recurse through GetMask.
			if (this.ignoreTextChange)
			{
				return;
			}

			if (!string.IsNullOrEmpty(this.OptionalEnding))
			{
				this.ignoreTextChange = true;
				// Mono's Mask setter empties the text, even for the same mask, so the text is put back.
				string text = this.Text, newMask = GetMask(text);
				if (this.Mask != newMask)
				{
					this.Mask = newMask;
					this.SkipLiterals = true;
					base.Text = text;
					this.SkipLiterals = false;
				}
				this.ignoreTextChange = false;
			}
		}

		public void EnterEditMode()
		{
			if (EditMode)
			{
				return;
			}

			EditMode = true;
			PaintControl();
		}

		public virtual void EnterEditMode(char keyChar)
		{
			if (EditMode)
			{
				return;
			}

			if (Char.IsControl(keyChar))
			{
				return;
			}

			// A space starts a blank value. PreviousText is saved here because the EditMode setter
			// skips saving it while _ignoreSpaceKey is set, so Escape still restores the value
			// from before the clear.
			if (keyChar == ' ')
			{
				// a space clears the text; the matching key press is swallowed afterwards
				PreviousText = Text;
				Text = string.Empty;

				int position = 0;

				if (MaskedTextProvider != null)
				{
					// Puts the caret on the first unassigned edit position, not past leading
					// literals. The value is clamped to 0 because the search returns a negative
					// number when nothing is found.
					position = Math.Max(0, MaskedTextProvider.FindUnassignedEditPositionFrom(0, true));
				}

				SelectionStart = position;
				_ignoreSpaceKey = true;
				return;
			}

			// Any other printable key is replayed through OnKeyPress, which enters edit mode and
			// inserts the character.
			OnKeyPress(new KeyPressEventArgs(keyChar));
		}

		public virtual void ExitEditMode(bool restoreValue)
		{
			if (!EditMode)
			{
				return;
			}

			// RestoreValue must be set before EditMode. The setter checks it first and skips the
			// commit when it is set.
			RestoreValue = restoreValue;
			EditMode = false;
			PaintControl();
		}


		#region Properties

		private string _AuditDisplayName = string.Empty;
		private bool _RestoreValue;

		private bool _AuditDisplayNameOverride;
		private bool _EditMode;
		private Label _AssociatedLabel;
		private bool _RequiredField;
		private bool _RequireUnique;
		private string _NotUniqueMessage = string.Empty;
		private bool _ValidateField = true;
		private string _EmptyValueMessage = string.Empty;
		private string _OptionalEnding;
		private bool _DetachingControl;
		private SecurityItem _SecurityItem;
		private bool _IgnorePadding;
		private char? _PadCharacter;
		private bool _PadNumbersOnly;
		private int? _PadLength;
		private bool _ignoreSpaceKey;
		private string _originalMask = string.Empty;

		/// <summary>
		/// Walks up the parents to the nearest record view, either directly or through a
		/// RecordChildForm. Returns null if there is none.
		/// </summary>
		protected IRecordView RecordView
		{
			get
			{
				Control p = Parent;

				IRecordView view = null;

				while (p != null)
				{
					if (p is IRecordView)
					{
						view = p as IRecordView;
						break;
					}
					
					if (p is RecordChildForm)
					{
						view = (p as RecordChildForm).RecordView;
						break;
					}

					p = p.Parent;
				}

				return view;
			}
		}

		/// <summary>
		/// When this is true, when an edit mode is exited, the text will be restored to the 
		/// deactivation value.
		/// </summary>
		[DefaultValue(false)]
		public bool RestoreValue
		{
			get { return _RestoreValue; }
			protected set
			{
				if (_RestoreValue == value)
				{
					return;
				}
				_RestoreValue = value;
			}
		}

		/// <summary>
		/// When this is TRUE use the AuditDisplayName instead of the Label when auditing
		/// the control
		/// </summary>
		[Category("Audit Settings")]
		[Description("Indicates the AuditDisplayName property will be used when auditing this field.")]
		[DefaultValue(false)]
		public bool AuditDisplayNameOverride
		{
			get { return _AuditDisplayNameOverride; }
			set
			{
				if (_AuditDisplayNameOverride == value)
				{
					return;
				}
				_AuditDisplayNameOverride = value;
			}
		}

		/// <summary>
		/// When AuditDisplayNameOverride is TRUE - use this Display Value when auditing
		/// this control
		/// </summary>
		[Category("Audit Settings")]
		[Description("Indicates the Display Name that will be used when auditing this field.")]
		[DefaultValue("")]
		public string AuditDisplayName
		{
			get { return _AuditDisplayName; }
			set
			{
				if (_AuditDisplayName == value)
				{
					return;
				}
				_AuditDisplayName = value;
			}
		}

		/// <summary>
		/// When TRUE the control is no longer read-only and will reacts to keyboard input to edit the value of the control.  When FALSE
		/// the control will ignore keyboard input and cannot be changed.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool EditMode
		{
			get { return _EditMode; }
			protected set
			{
				// if we don't have permissions to edit - leave all sounds silent
				if (ReadOnly)
				{
					return;
				}

				// if we aren't getting loaded - for example it's a RecordsLoader that's using 
				// us ot edit we won't have security access at all
				if (value == true && !SecurityManager.HasAccess(SecurityItem))
				{
					return;
				}

				if (_EditMode == value)
				{
					return;
				}

				_EditMode = value;

				ControlTools.SetParentEditMode(this, value);

				// if we are undoing the edit - then reset the text and return to display mode
				if (RestoreValue)
				{
					RestoreValue = false;

					// go back to the old value
					ControlTools.RecordAction(this, "Restore value to " + this.PreviousText);
					this.Text = PreviousText;
					ShowMinimumMask();
					if (!IsDisposed)
					{
						WindowsAPI.HideCaret(Handle.ToInt32());
					}

					// Focus moves on only after Enter outside a grid and outside a commit. In a
					// grid the grid moves between cells itself.
					if (hitEnter && !inCommitControlData && this.EditingControlDataGridView == null)
					{
						ControlTools.AdvanceFocus(this);
					}
					return;
				}
				else if (value)
				{
					string textValue = this.Text;

					// When a space started the edit, PreviousText already holds the value from
					// before the clear and must not be overwritten with the blank text.
					if (!_ignoreSpaceKey)
					{
						PreviousText = textValue;
					}
					else
					{
						// false alarm, someone typed a space and then changed their mind - reset
						// to the old value.
						_ignoreSpaceKey = false;
					}

					// Apply Force Caps
					if (ApplicationGlobal.ApplicationDatabaseSettings != null &&
						ApplicationGlobal.ApplicationDatabaseSettings.ForceCaps &&
						(!string.IsNullOrEmpty(textValue)))
					{
						this.Text = textValue.ToUpper();
					}

					// Force the cursor to the end of the text
					SelectionStart = 0;
					// Setting SelectionStart to 0 first and then to the length moves the caret
					// even when it was already at that index.
					SelectionStart = textValue.Length;
					SelectionLength = 0;

					// A full value gets the optional ending as soon as editing starts, so more
					// characters can be typed after it.
					if (!string.IsNullOrEmpty(OptionalEnding) && MaskFull && string.IsNullOrEmpty(_originalMask))
					{
						_originalMask = this.Mask;
						ignoreTextChange = true;
						this.Mask = this._originalMask + this.OptionalEnding;
						ignoreTextChange = false;
					}

					if (this.MaskedTextProvider != null)
					{
						string display = this.MaskedTextProvider.ToDisplayString();
						if (display != null)
						{
							// Moves the caret to the first empty prompt slot when there is one;
							// otherwise it stays at the end of the text.
							int pos = display.IndexOf(this.PromptChar);
							if (pos >= 0)
							{
								SelectionStart = pos;
							}
						}
					}

					PaintControl();

					ControlTools.RecordAction(this, "Enter Edit Mode");
					if (!IsDisposed)
					{
						WindowsAPI.ShowCaret(Handle.ToInt32());
						WindowsAPI.ShowCaret(Handle.ToInt32());
					}
				}

				if (!value)
				{
					// if there's a formatted mask for display text, reset it before attempting to recommit the 
					// control (in case it was edited)
					ShowMinimumMask();

					// The mask is shrunk before committing, so the committed text has no prompts
					// from the ending.
					bool goodMove = CommitControl();

					if (!goodMove && !inCommitControlData)
					{
						// A rejected commit keeps the control editing. The field and the parent
						// are set directly so that the setter, and with it the commit, does not
						// run again.
						_EditMode = true;
						ControlTools.SetParentEditMode(this, true);
					}
					else if (goodMove && hitEnter && !inCommitControlData && this.EditingControlDataGridView == null)
					{
						ControlTools.AdvanceFocus(this);
					}
				}
			}
		}

		/// <summary>
		/// When set, whenever the Enabled state of this control changes, the Enabled state of
		/// the associated Label will change also.
		/// </summary>
		[Category("Associated Controls"), Description("Indicates the Label whose Enabled property should be tied to the Control Enabled property."), DefaultValue(null)]
		public Label AssociatedLabel
		{
			get { return _AssociatedLabel; }
			set
			{
				if (_AssociatedLabel == value)
				{
					// no need to do the stuff below
					return;
				}

				_AssociatedLabel = value;

				// Take over the label's AssociatedControl property if it has one
				if (_AssociatedLabel != null)
				{
					Type t = _AssociatedLabel.GetType();
					// Found by reflection, so any label type with an AssociatedControl property
					// gets linked back to this control. Only setting it when it differs avoids a
					// loop with a label that links back in its own setter.
					PropertyInfo info = t.GetProperty("AssociatedControl");
					if (info != null && info.GetValue(_AssociatedLabel, null) != this)
					{
						info.SetValue(_AssociatedLabel, this, null);
					}
				}

				if (_AssociatedLabel != null)
				{
					_AssociatedLabel.Enabled = this.Enabled;
				}
			}
		}

		/// <summary>
		/// Draw visual cues indicating this field is required.
		/// </summary>
		[Category("_RequiredField"), Description("Draw visual queues indicating this field is required."), DefaultValue(false)]
		public bool RequiredField
		{
			get { return _RequiredField; }
			set
			{
				if (_RequiredField == value)
				{
					return;
				}

				_RequiredField = value;

				if (AssociatedLabel != null && AssociatedLabel is BLabel)
				{
					((BLabel)AssociatedLabel).RequiredField = _RequiredField;
				}

				PaintControl();

				this.Invalidate();
			}
		}

		/// <summary>
		/// Automatically validate the database contains a unique value when
		/// attempting to save the record
		/// </summary>
		/// <remarks>
		/// This can only be used for fields who are editable and don't check 
		/// the focuschanging event
		/// </remarks>
		[Category("_RequiredField"), Description("If true - automatically validate that the field is unique when saving."), DefaultValue(false)]
		public bool RequireUnique
		{
			get { return _RequireUnique; }
			set
			{
				if (_RequireUnique == value)
				{
					return;
				}

				_RequireUnique = value;
			}
		}

		/// <summary>
		/// When RequireUnique is TRUE, when the record and control are checked for uniqueness
		/// automatically, when the database AppliesTo check comes back with duplicate records
		/// use this error message to give feedback to the user.
		/// </summary>
		[Category("_RequiredField"), Description("Error message to give if the control is empty when attempting to save a non-unique value."), DefaultValue("")]
		public string NotUniqueMessage
		{
			get { return _NotUniqueMessage; }
			set
			{
				if (_NotUniqueMessage == value)
				{
					return;
				}

				_NotUniqueMessage = value;
			}
		}

		/// <summary>
		/// Whether or not to automatically check if the control is filled when the record is saved
		/// </summary>
		/// <remarks>
		/// Only applies to fields that aren't checking the focuschanging event
		/// </remarks>
		[Category("_RequiredField"), Description("If true - automatically validate that the field isn't empty when saving."), DefaultValue(true)]
		public bool ValidateField
		{
			get { return _ValidateField; }
			set
			{
				if (_ValidateField == value)
				{
					return;
				}

				_ValidateField = value;
			}
		}

		/// <summary>
		/// When the control doesn't have a value when it's being saved on a record
		/// show this message.
		/// </summary>
		[Category("_RequiredField"), Description("Error message to give if the control is empty when attempting to save."), DefaultValue("")]
		public string EmptyValueMessage
		{
			get { return _EmptyValueMessage; }
			set
			{
				if (_EmptyValueMessage == value)
				{
					return;
				}

				_EmptyValueMessage = value;
			}
		}

		[Obsolete("TextWithCommit Property is obsolete, it will be removed once all dependancies are gone", false)]
		public string TextWithCommit
		{
			set
			{
				// Commits only when the value actually changes.
				if (this.Text == value)
				{
					return;
				}

				this.Text = value;

				CommitControl();
			}
		}

		public string MaskWithoutEnding
		{
			get
			{
				// The saved mask is returned only while the ending is applied; otherwise Mask
				// already has no ending.
				if (string.IsNullOrEmpty(this.OptionalEnding) || string.IsNullOrEmpty(this._originalMask))
				{
					return this.Mask;
				}

				return this._originalMask;
			}
		}

		public string MaskWithEnding
		{
			get
			{
				if (string.IsNullOrEmpty(this.OptionalEnding))
				{
					return this.Mask;
				}

				// The ending is not applied yet, so Mask is the base mask.
				if (string.IsNullOrEmpty(this._originalMask))
				{

					return this.Mask + this.OptionalEnding;
				}

				return this._originalMask + this.OptionalEnding;
			}
		}

		/// <summary>
		/// When this is set, it is an addition to the mask that is displayed on the control
		/// whenever it is in edit mode - it will indicate additional optional characters that
		/// can be typed after the initial mask has been applied.  Using this method will allow
		/// you to reuse the same mask that you would use in non-edit mode.
		/// </summary>
		[DefaultValue(null)]
		public string OptionalEnding
		{
			get { return _OptionalEnding; }
			set
			{
				if (_OptionalEnding == value)
				{
					return;
				}

				_OptionalEnding = value;
			}
		}

		public override string Text
		{
			get
			{
				// With no assigned position, only literals and prompts are present, so the value
				// reads as empty rather than as the bare mask literals.
				if (MaskedTextProvider != null && MaskedTextProvider.LastAssignedPosition < 0)
				{
					return string.Empty;
				}
				else
				{
					return base.Text;
				}
			}
			set
			{
				if (base.Text == value)
				{
					return;
				}

				// The mask is chosen before the text is assigned, so a value longer than the base
				// mask is not cut off by it.
				if (!string.IsNullOrEmpty(this.OptionalEnding))
				{
					this.ignoreTextChange = true;
					this.Mask = GetMask(value);
					this.ignoreTextChange = false;
				}

				this.SkipLiterals = true;
				string newText = value;

				// Handlers may replace the value through the ref argument before it is stored.
				if (TextChanging != null)
				{
					TextChanging(this, ref newText);
				}

				base.Text = newText;

				this.SkipLiterals = false;
			}
		}

		public event TextChangingEvent TextChanging;

		/// <summary>
		/// Retrieves the text of the control with the minimum mask applied to it
		/// </summary>
		public string TextMinimumMask
		{
			get
			{
				string text = Text;

				if (string.IsNullOrEmpty(OptionalEnding) || string.IsNullOrEmpty(_originalMask))
				{
					return text;
				}

				if (MaskedTextProvider == null)
				{
					return text;
				}

				string display = MaskedTextProvider.ToDisplayString();

				if (display != null)
				{
					int pos = display.IndexOf(PromptChar);
					// Starts at the length of the base mask and moves forward to the next edit
					// position, bounded by the provider length.
					int origMaskNonLiteralCount = this._originalMask.Length;

					pos = Math.Max(pos, MaskedTextProvider.LastAssignedPosition);

					while (!MaskedTextProvider.IsEditPosition(origMaskNonLiteralCount) && origMaskNonLiteralCount < MaskedTextProvider.Length)
					{
						origMaskNonLiteralCount++;
					}

					// Cuts the text to the base mask when nothing typed reaches past it, so the
					// ending's empty part is left off.
					if ((pos <= origMaskNonLiteralCount) && pos >= 0 && text.Length > origMaskNonLiteralCount - 1)
					{
						text = text.Substring(0, origMaskNonLiteralCount - 1);
					}
				} 

				return text;
			}
		}

		/// <summary>
		/// This property is used to indicate that the control is deactivating due to a click of an 
		/// editing control that is being embedded into another control.  Setting this to TRUE will
		/// prevent the IControlEdit control from giving proper warnings about its data being incorrect
		/// and improperly refusing to deactivate - potentially causing trouble.
		/// </summary>
		[Browsable(false), DefaultValue(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool DetachingControl
		{
			get
			{
				return _DetachingControl;
			}
			set
			{
				if (_DetachingControl == value)
				{
					return;
				}

				// The flag is passed on to the hosting grid when it is a
				// BDoubleBufferDataGridView, so both sides agree during a detach.
				if (this.EditingControlDataGridView != null && this.EditingControlDataGridView is BDoubleBufferDataGridView)
				{
					((BDoubleBufferDataGridView)this.EditingControlDataGridView).DetachingControl = value;
				}

				_DetachingControl = value;
			}
		}

		/// <summary>
		/// The Security item used to check if the user has access to view this 
		/// IControlEdit control.  If this is NULL - it will be a base ReadOnly
		/// control.
		/// </summary>        
		[DefaultValue(null)]
		public SecurityItem SecurityItem
		{
			get { return _SecurityItem; }
			set
			{
				_SecurityItem = value;
				PaintControl();
			}
		}

		/// <summary>
		/// When PadCharacter is set, when set to true - do not apply pad characters
		/// to the text (Special situations only)
		/// </summary>
		[Browsable(false), DefaultValue(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IgnorePadding
		{
			get
			{
				return _IgnorePadding;
			}
			set
			{
				if (_IgnorePadding == value)
				{
					return;
				}
				_IgnorePadding = value;
			}
		}

		/// <summary>
		/// When set, whenever the control commits it's control, it will apply this padding
		/// character to the left-hand side of the text to create the field value.
		/// </summary>
		[Category("Behavior"), Description("Indicates the character to use when left-padding the entered text. (Leave blank for no padding)"), DefaultValue(null)]
		public virtual char? PadCharacter
		{
			get
			{
				return _PadCharacter;
			}
			set
			{
				_PadCharacter = value;
			}
		}


		/// <summary>
		/// When PadCharacter has a value this will determine if we don't do the padding if the text field
		/// is not exclusively numbers.
		/// </summary>
		[Category("Behavior"), Description("When TRUE only apply the PadCharacter to numbers"), DefaultValue(false)]
		public virtual bool PadNumbersOnly
		{
			get { return _PadNumbersOnly; }
			set
			{
				if (_PadNumbersOnly == value)
				{
					return;
				}

				_PadNumbersOnly = value;
			}
		}

		/// <summary>
		/// When set, used together with passByValue this will specify the length to use when pass by value is true.
		/// </summary>
		[Category("Behavior"), Description("When PadCharacter is set, the max length to pad"), DefaultValue(null)]
		public virtual int? PadLength
		{
			get
			{
				return _PadLength;
			}
			set
			{
				if (_PadLength == value)
				{
					return;
				}

				_PadLength = value;
			}
		}
		#endregion

		#region events
		protected override void OnCreateControl()
		{
			base.OnCreateControl();

			this.PaintControl();

			// Turned off again after creation, so typed literals are taken as input. Text, GetMask
			// and paste turn it on only around their own assignments.
			this.SkipLiterals = false;
		}

		protected override void Dispose(bool disposing)
		{
			// Subscriptions are dropped only once; Dispose may run more than once.
			if (!IsDisposed)
			{
				if (bControlShared != null)
				{
					bControlShared.RemoveSubscriptions();
				}
			}

			if (disposing && (components != null))
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		protected override void OnReadOnlyChanged(EventArgs e)
		{
			base.OnReadOnlyChanged(e);

			this.PaintControl();

			if (AssociatedLabel != null)
			{
				ControlTools.SetReadOnly(this.AssociatedLabel, ReadOnly);
			}
		}

		protected override void OnEnabledChanged(EventArgs e)
		{
			base.OnEnabledChanged(e);

			PaintControl();

			// link the label to the control automatically
			if (_AssociatedLabel != null)
			{
				_AssociatedLabel.Enabled = this.Enabled;

				if (_AssociatedLabel is BLabel)
				{
					((BLabel)_AssociatedLabel).PaintControl();
				}
			}
		}

		protected override void OnGotFocus(EventArgs e)
		{
			DetermineCharacterCasing();
			base.OnGotFocus(e);

			if (!EditMode)
			{
				// Outside edit mode the control shows no caret, which marks it as not editable
				// yet.
				WindowsAPI.HideCaret(Handle.ToInt32());
			}

			this.PaintControl();
		}

		protected override void OnLostFocus(EventArgs e)
		{
			base.OnLostFocus(e);

			// First - see if we have a BEditAndLookup control anywhere in our hierarchy.

			Control p = this.Parent;

			while (p != null)
			{
				if (p is BEditAndLookupBase)
				{
					break;
				}

				p = p.Parent;
			}

			// If we don't have a data grid view, we've already handled this process
			if (EditingControlDataGridView == null)
			{
				// Outside a grid, losing focus commits through the EditMode setter. Inside a
				// BEditAndLookupBase within a grid, the lookup validates against PreviousText
				// instead, unless a detach is in progress.
				EditMode = false;
			}
			else if (p != null && p is BEditAndLookupBase)
			{
				// we need to find out if we should just allow exiting (because the values are good) or
				// if we should be blocked entirely!
				BEditAndLookupBase bEditAndLookup = p as BEditAndLookupBase;

				if (!DetachingControl)
				{
					bEditAndLookup.ValidateValue(true, PreviousText);
				}
			}
			else
			{
				// we just want to exit edit mode entirely, they've moved onto a new 
				// control entirely
				EditMode = false;
			}

			this.PaintControl();
		}   
		protected override void WndProc(ref Message m)
		{
			if (m.Msg == WM_PASTE)
			{
				// The previous SkipLiterals value is saved so the paste does not change the
				// setting around it.
				bool original = this.SkipLiterals;
				this.SkipLiterals = true;
				base.WndProc(ref m);

				if (this.SkipLiterals != original)
				{
					this.SkipLiterals = original;
				}
				return;
			}

			base.WndProc(ref m);

		}
		protected override void OnKeyDown(KeyEventArgs e)
		{
			// Do not allow keys from going through if the control is in ReadOnly mode.
			if (this.ReadOnly) { return; }

			if (e.KeyCode == Keys.Back)
			{
				bool editMode = true;
				// Escape search mode and undo mode can happen even if this control is not 
				// in edit mode (latter wouldn't have happened if it weren't in edit mode though)
				if ((!EditMode) && (e.KeyCode == Keys.Escape))
				{
					editMode = false;
				}

				if (!SecurityManager.HasAccess(SecurityItem, editMode))
				{
					e.Handled = true;
					return;
				}
			}

			// Delete does nothing until the user is editing, so a focused display value cannot be
			// erased by accident.
			if (e.KeyCode == Keys.Delete && !EditMode)
			{
				e.Handled = true;
				return;
			}

			if (e.KeyCode == Keys.Return)
			{
				// hitEnter is raised only while the toggle runs; the setter reads it to decide
				// whether to move focus after a successful commit or restore.
				hitEnter = true;
				e.Handled = true;

				// In a grid, Enter is left to the grid through EditingControlWantsInputKey.
				if (EditingControlDataGridView == null)
				{
					EditMode = !EditMode;
				}

				PaintControl();
				hitEnter = false;
				return;
			}
			else if (e.KeyCode == Keys.Escape)
			{
				if (EditMode)
				{
					e.Handled = true;
					RestoreValue = true;
					EditMode = false;
					PaintControl();
					return;
				}
			}
			else if (e.Control && e.KeyCode == Keys.V)
			{
				// Pasting into a field that is not in edit mode replaces the whole value, so the
				// text is cleared before the base handler inserts the clipboard.
				if (!EditMode)
				{
					EditMode = true;
					if (!EditMode)
					{
						e.SuppressKeyPress = true;
						return;
					}
					this.Text = string.Empty;
					this.SelectionStart = 0;
				}
				PaintControl();
			}
			else
			{
				// this is only here to prepare for backspacing through a full mask and then having to reapply a
				// different mask when you get to the end.
				this.ignoreTextChange = true;
				// The mask is worked out again before the key is applied, so backspacing out of
				// the ending can switch back to the shorter mask. An empty value leaves the mask
				// as it is.
				string newMask = GetMask(this.Text);

				if (this.Mask != newMask && !string.IsNullOrEmpty(this.Text))
				{
					this.Mask = newMask;
				}

				this.ignoreTextChange = false;
			}

			base.OnKeyDown(e);
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			// This swallows the space key press that follows EnterEditMode(' '), which has already
			// cleared the text.
			if (this._ignoreSpaceKey)
			{
				if (e.KeyChar == ' ')
				{
					this._ignoreSpaceKey = false;
					e.Handled = true;
					return;
				}
			}

			// Backspace and Escape outside edit mode are checked against view access only, since
			// they start no edit.
			bool editMode = true;

			// Escape search mode (can happen even if not in edit mode)
			if ((!EditMode) && (e.KeyChar == (char)Keys.Escape))
			{
				editMode = false;
			}
			if (e.KeyChar == (char)Keys.Back)
			{
				editMode = false;
			}

			if (!SecurityManager.HasAccess(SecurityItem, editMode))
			{
				// don't allow to enter editing mode
				e.Handled = true;
				return;
			}

			if (!e.Handled)
			{
				// Enter and Escape are handled in OnKeyDown; marking them handled keeps them from
				// being inserted or beeping.
				if (e.KeyChar == '\r' || e.KeyChar == ((char)System.Windows.Forms.Keys.Escape))
				{
					e.Handled = true;
				}

				if (!Char.IsControl(e.KeyChar))
				{
					if (!EditMode)
					{
						// take this opportunity to enter edit mode
						// from here on out, we need to make this quick...

						EditMode = true;
						if (!EditMode)
						{
							e.Handled = true;
							return;
						}
						// The whole value is selected so the first typed character replaces it.
						SelectionStart = 0;
						SelectionLength = this.Text.Length;

						if (e.KeyChar == ' ')
						{
							Text = string.Empty;
							e.Handled = true;

							int position = 0;

							if (MaskedTextProvider != null)
							{
								position = Math.Max(0, MaskedTextProvider.FindUnassignedEditPositionFrom(0, true));
							}

							SelectionStart = position;
							PaintControl();
							return;
						}

						PaintControl();
					}
				}
				else if (!EditMode)
				{
					// Other control characters are ignored until editing starts.
					e.Handled = true;
				}
			}

			if (!e.Handled)
			{
				if (EditMode && ApplicationGlobal.ApplicationDatabaseSettings != null &&
					ApplicationGlobal.ApplicationDatabaseSettings.ForceCaps && char.IsLower(e.KeyChar))
				{
					// Force Caps is applied per key while typing. On entering edit mode the
					// existing text is upper-cased as well.
					e.KeyChar = char.ToUpper(e.KeyChar);
				}
			}

			base.OnKeyPress(e);
		}

		protected virtual bool CommitControl()
		{
			// Don't Use this call when we're exiting a dataGridView Edit Mode - it will cause an
			// infinite recursion loop

			if (inCommitControlData)
			{
                return false;
			}

			// apply the padding before committing
			if ((PadCharacter != null) &&
				(this.Text.Length > 0) &&
				(!IgnorePadding))
			{
				string txt = Text;

				bool goodPad = true;

				int maxPadNumbers = 0;

				if (MaskedTextProvider != null)
				{
					// The padded length is the mask length, limited by PadLength when one is set.
					// For example, a mask of length 6, a PadLength of 4 and a '0' pad turn "12"
					// into "0012".
					maxPadNumbers = MaskedTextProvider.Length;
				}

				if (this.PadLength.HasValue)
				{
					maxPadNumbers = Math.Min(maxPadNumbers, PadLength.Value);
				}

				if (PadNumbersOnly)
				{
					// we don't want to pad words - only numbers
					for (int originalChar = 0; originalChar < txt.Length; originalChar++)
					{
						if (Char.IsLetter(txt[originalChar]))
						{
							goodPad = false;
							break;
						}
					}
				}

				if (maxPadNumbers < 0)
				{
					// a negative pad length means no padding
					goodPad = false;
				}

				if (goodPad)
				{
					Text = ApplyPadding(txt, maxPadNumbers);
				}
			}

			// Failing validation returns before inCommitControlData is raised, so the EditMode
			// setter keeps the control editing.
			if (!ControlTools.CheckEditingControlPassesValidation(this))
			{
				return false;
			}

			this.inCommitControlData = true;
            // give the IRecordView a chance to see if it's okay to deactivate
            // this control to cover situations where the Text has been changed but 
            // the input situation doesn't cause the control change event to be  
            // fired.
            CancelEventArgs e = new CancelEventArgs();

			// LanbeLia.Configuration.ModuleScreens.RecordGroupButton is also a consumer for this class and it's now a Form and
			// not a BRALANORForm 
			if (TopLevelControl != null && TopLevelControl is BRALANORForm)
			{
                ControlTools.RecordAction(this, "Begin Commit Control");
				BRALANORForm f = (BRALANORForm)TopLevelControl;

				f.OnCommitControlData(PreviousText, this, e);
				if (e.Cancel)
				{
					ControlTools.RecordAction(this, "Commit Control Cancelled");
					// A vetoed commit puts back the value from before the edit.
					this.Text = PreviousText;
				}
				else
				{
					// bump the control here in case we've now established that we want the text to be dirty
					// if the DataGridView edit mode was active
					if ((EditingControlDataGridView != null || editFromDataGridView) &&
						(!Text.Equals(PreviousText) ||
						(EditingControlDataGridView != null &&
						EditingControlDataGridView.CurrentCell != null &&
						EditingControlDataGridView.CurrentCell.Value != null &&
						!EditingControlDataGridView.CurrentCell.Value.Equals(PreviousText))))
					{
						if (dataGridView != null)
						{
							dataGridView.NotifyCurrentCellDirty(true);
							try
							{
								// without the below two lines, checkbox items in the datagridview will not register
								// right if their last action was a click, but not changing the value, and then
								// hitting an arrow key for cell navigation.
								dataGridView.EndEdit();
							}
							catch (Exception)
							{ }
							dataGridView.BeginEdit(false);
						}
						EditingControlValueChanged = true;
					}
					else
					{
						EditingControlValueChanged = false;
						if (EditingControlDataGridView != null)
						{
							EditingControlDataGridView.NotifyCurrentCellDirty(true);
						}
					}
				}
			}

            if (!this.IsDisposed)
			{
                WindowsAPI.HideCaret(Handle.ToInt32());
			}
			inCommitControlData = false;

			// True means the control may leave edit mode.
			return !e.Cancel;
		}

		/// <summary>
		/// Allow the masked text control the ability to have full control over how numeric padding
		/// is handled so that which directions text is padded, etc. is handled outside the specifics of the 
		/// this control itself.  Right now we apply padding on the right when this control governs text
		/// and on the left when it's governing numeric characters.  However, because of this, the 
		/// design choice has been made to allow this control to be subclassed to afford the subclass
		/// direct control over how the padding is applied.
		/// </summary>
		/// <param name="text">The text currently in the control</param>
		/// <param name="padLength">The number of characters to ensure it's padded out to</param>
		/// <returns></returns>
		public virtual string ApplyPadding(string text, int padLength)
		{
			// Pads on the left to padLength. Text already at or past that length is left as it is.
			return text.PadLeft(padLength, char.Parse(PadCharacter.Value.ToString()));
		}

		private void PaintControl()
		{
			// The checks run in priority order: disabled, then read-only, then focus, then no
			// access, then required. A focused control shows its focus colours even when it is
			// secured or required.
			if (!Enabled)
			{
				BackColor = BControlColors.DisabledBackColor;
				ForeColor = BControlColors.DisabledForeColor;
			}
			else if (ReadOnly)
			{
				if (this.Focused)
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
			else if (Focused)
			{
				if (this.EditMode)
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
			else if (!SecurityManager.HasAccess(SecurityItem))
			{
				BackColor = BControlColors.SecuredControlBackColor;
				ForeColor = BControlColors.SecuredControlForeColor;
			}
			else if (RequiredField)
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

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);

			// entry into edit mode trumps entering search mode on the control
			EditMode = true;

			PaintControl();
		}

		/// <summary>
		/// Hook for subclasses. It runs from the constructor and on focus.
		/// </summary>
		protected virtual void DetermineCharacterCasing()
		{
		}

		private void ShowMinimumMask()
		{
			if (MaskedTextProvider == null)
			{
				return;
			}

			// if there's an optional ending whose typed text has placed us into an overflow state - we need to reset the
			// masked text control to remove all prompts after the initial data if we are in overflow mode.
			if (!string.IsNullOrEmpty(OptionalEnding) && !string.IsNullOrEmpty(_originalMask))
			{
				string display = MaskedTextProvider.ToDisplayString();
				if (display != null)
				{
					int pos = display.IndexOf(PromptChar);
					int origMaskNonLiteralCount = this._originalMask.Length;

					pos = Math.Max(pos, MaskedTextProvider.LastAssignedPosition);

					// Steps past literals to the first edit position after the base mask, so the
					// comparison below uses a real input slot.
					while (!MaskedTextProvider.IsEditPosition(origMaskNonLiteralCount) && origMaskNonLiteralCount < MaskedTextProvider.Length)
					{
						origMaskNonLiteralCount++;
					}
					
					// if we are in overflow mode, we want to reset our text value so
					// everything isn't covered with prompts after the end of the info
					// that was typed.
					if ((pos <= origMaskNonLiteralCount) && pos >= 0)
					{
						// while we're changing the mask back - we don't need to have this control
						// "fix" it again...
						this.ignoreTextChange = true;
						Mask = _originalMask;
						_originalMask = string.Empty;
						this.ignoreTextChange = false;
					}
				}
			}
		}

		protected override void OnLayout(LayoutEventArgs levent)
		{
			base.OnLayout(levent);

			ControlTools.SetFontSize(this);
		}
		#endregion

		#region IDataGridViewEditingControl Members

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DefaultValue("")]
		public virtual object EditingControlFormattedValue
		{
			get
			{
				return this.Text;
			}
			set
			{
				// Values that are not strings are ignored, so the text is left as it is.
				if (value is string)
				{
					this.Text = (string)value;
				}
			}
		}

		/// <summary>
		/// Get a formatted version of the data for the configured DataGridViewCell value 
		/// </summary>
		/// <param name="context">DataGridViewDataErrorContexts</param>
		/// <returns>Formatted version of the DataGridViewCell value </returns>
		public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
		{
			return this.EditingControlFormattedValue;
		}

		/// <summary>
		/// Apply the DataGridView's cell style to the current editing cell
		/// </summary>
		/// <param name="dataGridViewCellStyle">The DataGridVieCellStyle in use</param>
		public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
		{
			this.Font = dataGridViewCellStyle.Font;
			this.ForeColor = dataGridViewCellStyle.ForeColor;
			// The back colour stays the control's own text box colour instead of the cell style's.
			this.BackColor = BControlColors.TextBoxBackColor;
		}

		public bool EditingControlWantsInputKey(Keys key, bool dataGridViewWantsInputKey)
		{
			if (EditMode)
			{
				KeyEventArgs e = new KeyEventArgs(key);

				switch (key & Keys.KeyCode)
				{
					// Tab, Return - exit the edit mode control
					case Keys.Tab:
					case Keys.Return:
						// In a BDataGridViewEdit, the cell is validated before Tab or Enter leaves
						// it. If the grid signals an override, the key is left to the grid without
						// ending the edit here.
						if (this.dataGridView != null && this.dataGridView is BDataGridViewEdit)
						{
							BDataGridViewEdit bDataGridView = this.dataGridView as BDataGridViewEdit;
							bool overrideException = false;
							bDataGridView.ValidateCell(bDataGridView.CurrentCell.RowIndex,
								bDataGridView.CurrentCell.ColumnIndex,
								this.EditingControlFormattedValue, true, ref overrideException);

							if (overrideException)
							{
								return false;
							}
						}
						// Returning false lets the grid also handle the key after this control has
						// run its own Enter, Tab or Escape logic.
						this.OnKeyDown(e);
						return false;
					case Keys.Escape:
						this.OnKeyDown(e);
						return false;
					default:
						return true;
				}
			}
			else
			{               
				// Outside edit mode, the grid takes navigation keys and Enter, so arrows move
				// between cells instead of the caret.
				switch (key & Keys.KeyCode)
				{
					// Return
					case Keys.Return:
					case Keys.End:
					case Keys.Home:
					case Keys.Left:
					case Keys.Up:
					case Keys.Right:
					case Keys.Down:
						return false;
					default:
						return true;
				}
			}
		}

		/// <summary>
		/// This method is called when we are ready to edit the control
		/// </summary>
		/// <param name="selectAll">Indicates whether to select all of the text</param>
		public virtual void PrepareEditingControlForEdit(bool selectAll)
		{
			if (this.DetachingControl)
			{
				return;
			}

			// Records that editing began from a grid. CommitControl then flags the cell dirty even
			// after the grid has been detached.
			this.editFromDataGridView = true;
			if (!EditMode)
			{
				EditMode = true;
				this.PaintControl();
			}

			// The whole value is selected only when the grid marked the starting key as valid.
			if (this.ValidGridKeyPress)
			{
				this.SelectionStart = 0;
				this.SelectionLength = this.Text.Length;
			}
		}

		/// <summary>
		/// Indicates whether the editing control needs to be repositioned when its value changes 
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool RepositionEditingControlOnValueChange
		{
			get { return false; }
		}

		/// <summary>
		/// Gets or sets the data grid that uses the editing control 
		/// </summary>
		[Browsable(false), DefaultValue(null), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DataGridView EditingControlDataGridView
		{
			get
			{
				return this.dataGridView;
			}
			set
			{
				this.dataGridView = value;
			}
		}

		/// <summary>
		/// Gets or sets the row index of the cell being edited 
		/// </summary>
		[Browsable(false), DefaultValue(0), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int EditingControlRowIndex
		{
			get
			{
				return this.rowIndex;
			}
			set
			{
				this.rowIndex = value;
			}
		}

		/// <summary>
		/// Sets or gets the indicate whether the editing control's value has changed or not 
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool EditingControlValueChanged
		{
			get
			{
				return this.valueChanged;
			}
			set
			{
				this.valueChanged = value;
				// The grid is notified only when a change is flagged. Clearing the flag does not
				// notify it.
				if (this.dataGridView != null && this.valueChanged)
				{
					this.dataGridView.NotifyCurrentCellDirty(true);
				}
			}
		}

		/// <summary>
		/// Gets the cursor used when the mouse pointer is over the EditingPanel 
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Cursor EditingPanelCursor
		{
			get
			{
				return Cursor;
			}
		}

		#endregion


		#region IThemedControl Members

		void IThemedControl.RefreshColors()
		{
			PaintControl();
		}

		#endregion

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}

		bool IControlEdit.Focus()
		{
			return Focus();
		}

		bool IReadOnly.ReadOnly
		{
			// The interface works on the base ReadOnly property, which raises OnReadOnlyChanged
			// and repaints the control.
			get { return base.ReadOnly; }
			set { base.ReadOnly = value; }
		}
	}
}
