/*
 * A WinForms combo box that runs a two-step edit cycle: a focused idle state and an edit mode in
 * which the list is dropped and keys do type-ahead. The EditMode setter is the hub: entering saves
 * PreviousText and opens the list, and leaving either restores PreviousText or commits through the
 * top-level BRALANORForm, which may cancel. Key, mouse, focus and drop-down handlers drive that
 * setter, and PaintControl recolours from Enabled, ReadOnly, focus, edit mode, security access and
 * RequiredField. ReadOnly swaps to the Simple style while WndProc shrinks the client area and
 * paints a disabled button. The control also serves as a DataGridView editing control, pushing
 * changes to the grid when the list closes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Data;
using System.Runtime.InteropServices;
using MelveTor.Tools;
using LanbeLia.Interfaces;
using LanbeLia.Dialog.Base;
using LanbeLia.UserInterface;
using LanbeLia.Security;
using LanbeLia.Controls.Internal;
using LanbeLia.Tools.Drawing;
using MelveTor.Security.User;

namespace LanbeLia.Controls.Common
{
	public class BComboBox : ComboBox, IControlEdit, IDataGridViewEditingControl, LanbeLia.Controls.Internal.IControlUsesAssociatedLabel, LanbeLia.Interfaces.ISecuredItem, LanbeLia.Interfaces.IReadOnly, MelveTor.Interfaces.ControlInterfaces.IBComboBox, LanbeLia.Interfaces.IThemedControl
	{
		public BComboBox()
		{
			// Keeps the inherited size, style, unit and GDI settings and replaces only the font
			// family.
			this.Font = new System.Drawing.Font("Tahoma", this.Font.Size, this.Font.Style, this.Font.Unit, this.Font.GdiCharSet, this.Font.GdiVerticalFont);
			// Read only here; WndProc uses it to choose between classic and visual-style drawing
			// of the read-only button.
			currentTheme = LanbeLia.Tools.Drawing.DrawingTools.CurrentTheme();
			// ReadOnly saves whatever style is current at that moment and puts it back when
			// read-only is turned off.
			DropDownStyle = ComboBoxStyle.DropDownList;
			bControlShared = new BControlShared(this);
			PaintControl();
			LanbeLia.Tools.DatabaseFormLinker.AddReportFavoritesContextMenuToControl(this, false);
		}

		/// <summary>
		/// Set by PrepareEditingControlForEdit when a grid hosts the control; it stops focus
		/// advancing, suppresses the DropDown event and routes value changes to the grid.
		/// </summary>
		private bool editFromDataGridView;

		private ComboBoxStyle origComboBoxStyle;

		private BControlShared bControlShared;

		/// <summary>
		/// Set by the Return key; after a successful commit or restore, the EditMode setter uses it
		/// to advance focus when no grid is hosting the control.
		/// </summary>
		private bool hitEnter;

		/// <summary>
		/// Re-entrancy guard: true while CommitControl runs, so an EditMode change made during the
		/// form's OnCommitControlData makes CommitControl return false and does not advance focus.
		/// </summary>
		private bool inCommitControlData;

		private LanbeLia.Tools.Drawing.DrawingTools.Theme currentTheme;

		#region Variables

		public bool ValidGridKeyPress;

		/// <summary>
		/// When set and editing starts from a grid, the EditMode setter clears it and selects the
		/// first item.
		/// </summary>
		public bool WasGridSpaceBarHit;

		/// <summary>
		/// While true in grid editing, the first character key goes into filterString without a
		/// FindString search; OnKeyDown clears it on every key in edit mode.
		/// </summary>
		public bool FirstGridEntryKeyHit;

		#endregion Variables

		#region API

		/// <summary>
		/// The caller must set cbSize to Marshal.SizeOf of the struct before the call, as both
		/// callers do.
		/// </summary>
		[DllImport("user32.dll")]
		public static extern bool GetComboBoxInfo(System.IntPtr hWnd, ref COMBOBOXINFO pcbi);

		#endregion

		#region Properties

		/// <summary>
		/// One-shot flag set by ExitEditMode(true) or Escape; the EditMode setter consumes and
		/// clears it, and HandleDropDownClosed also reads it to revert Text.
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

		public string AssociatedLabelId
		{
			get
			{
				if (AssociatedLabel == null)
				{
					return null;
				}

				return AssociatedLabel.Name;
			}
		}

		[DefaultValue(false)]
		public bool ReadOnly
		{
			get { return _ReadOnly; }
			set
			{
				if (_ReadOnly == value)
				{
					return;
				}

				_ReadOnly = value;

				// The button is measured while the old style is still active, because after the
				// switch to Simple there is no button left to measure; WndProc later paints and
				// hit-tests with this rectangle.
				if (value)
				{
					if (_rectDropDown == Rectangle.Empty)
					{
						COMBOBOXINFO comboInfo0 = new COMBOBOXINFO();
						comboInfo0.cbSize = Marshal.SizeOf(comboInfo0);

						if (GetComboBoxInfo(Handle, ref comboInfo0))
						{
							_rectDropDown = new System.Drawing.Rectangle(comboInfo0.rcButton.Left, comboInfo0.rcButton.Top, comboInfo0.rcButton.Right - comboInfo0.rcButton.Left, comboInfo0.rcButton.Bottom - comboInfo0.rcButton.Top);
						}
					}

					origComboBoxStyle = DropDownStyle;
					DropDownStyle = ComboBoxStyle.Simple;
					// The net width is unchanged; the two resizes make Windows recompute the
					// non-client area, so the NCCALCSIZE handling in WndProc takes effect for the
					// new style.
					Width = Width - 1;
					Width = Width + 1;
				}
				else
				{
					DropDownStyle = origComboBoxStyle;
					Width = Width - 1;
					Width = Width + 1;
				}

				PaintControl();

				// Keeps the label's read-only look in step with the control.
				if (_AssociatedLabel != null)
				{
					ControlTools.SetReadOnly(_AssociatedLabel, value);
				}
			}
		}

		[Category("Audit Settings"),
		Description("Indicates the AuditDisplayName property will be used when auditing this field."),
		DefaultValue(false)]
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

		[Category("Audit Settings"),
		Description("Indicates the Display Name that will be used when auditing this field."),
		DefaultValue("")]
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
		/// Snapshot of Text taken when edit mode starts; it is the restore target for Escape,
		/// cancelled commits and a list closed with no selection, and it is the old value passed to
		/// the form on commit.
		/// </summary>
		private string PreviousText = System.String.Empty;

		[Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool EditMode
		{
			get { return _EditMode; }
			private set
			{
				// Read-only controls never change edit state, so every caller's request is
				// silently dropped.
				if (ReadOnly)
				{
					return;
				}

				// Already in EditMode
				if (_EditMode == value)
				{
					return;
				}

				// Give us a chance to make sure the control is in edit mode
				if (OnEditModeChanging != null)
				{
					// A subscriber returning false vetoes the change and leaves _EditMode as it
					// was; EnterEditMode(char) rereads EditMode to detect this.
					if (!OnEditModeChanging(this, value))
					{
						return;
					}
				}

				// The mode is stored before the restore or commit below runs, so it is already
				// false even when a commit later fails or is cancelled.
				_EditMode = value;
				ControlTools.SetParentEditMode(this, value);

				// The restore path runs on any change while the flag is set and returns early, so
				// an Escape exit never reaches CommitControl.
				if (RestoreValue)
				{
					int noVal = Convert.ToInt32(false);
					// Convert.ToInt32(false) is 0, which asks the native combo box to close its
					// list.
					WindowsAPI.SendMessage(Handle.ToInt32(), WindowsAPI.Constants.CB_SHOWDROPDOWN, noVal, 0);

					ControlTools.RecordAction(this, "Restore value to " + PreviousText);

					RestoreValue = false;
					Text = PreviousText;
					WindowsAPI.HideCaret(Handle.ToInt32());

					// An Enter-driven exit moves focus on only outside a grid and outside a
					// running commit.
					if (hitEnter && !inCommitControlData && EditingControlDataGridView == null)
					{
						ControlTools.AdvanceFocus(this);
					}

					return;
				}

				if (value)
				{
					// Taken before the list opens, so the value shown on entry is what Escape or a
					// cancel brings back.
					PreviousText = Text;

					int showDropdown = Convert.ToInt32(true);
					if (!DroppedDown)
					{
						WindowsAPI.SendMessage(Handle.ToInt32(), WindowsAPI.Constants.CB_SHOWDROPDOWN, showDropdown, 0);
					}

					ControlTools.RecordAction(this, "Enter Edit Mode");
					WindowsAPI.ShowCaret(Handle.ToInt32());
					WindowsAPI.ShowCaret(Handle.ToInt32());

					if (editFromDataGridView && WasGridSpaceBarHit)
					{
						WasGridSpaceBarHit = false;
						SelectedIndex = 0;
					}
				}

				// Leaving edit mode closes the list, then commits; hitEnter is only consumed and
				// focus only advanced when the commit succeeds.
				if (!value)
				{
					int hideDropdown = Convert.ToInt32(false);
					if (DroppedDown)
					{
						WindowsAPI.SendMessage(Handle.ToInt32(), WindowsAPI.Constants.CB_SHOWDROPDOWN, hideDropdown, 0);
					}

					if (CommitControl())
					{
						if (hitEnter && !inCommitControlData)
						{
							if (EditingControlDataGridView == null)
							{
								ControlTools.AdvanceFocus(this);
							}

							hitEnter = false;
						}
					}
				}
			}
		}

		[Category("Associated Controls"),
		Description("Indicates the Label whose Enabled property should be tied to the Control Enabled property."),
		DefaultValue(null)]
		public Label AssociatedLabel
		{
			get { return _AssociatedLabel; }
			set
			{
				if (_AssociatedLabel == value)
				{
					return;
				}

				_AssociatedLabel = value;

				// Hook up the Associated Control
				if (_AssociatedLabel != null)
				{
					// Reflection links back any label type that exposes an AssociatedControl
					// property; the equality check avoids a set when the label already points
					// here, which also stops a label setter that calls back from looping.
					Type labelType = _AssociatedLabel.GetType();
					PropertyInfo associatedControlProperty = labelType.GetProperty("AssociatedControl");
					if (associatedControlProperty != null)
					{
						if (associatedControlProperty.GetValue(_AssociatedLabel, null) != this)
						{
							associatedControlProperty.SetValue(_AssociatedLabel, this, null);
						}
					}
				}

				if (_AssociatedLabel != null)
				{
					// The label starts with the control's Enabled state; OnEnabledChanged keeps it
					// in step afterwards.
					_AssociatedLabel.Enabled = Enabled;
				}
			}
		}

		private bool _RestoreValue = false;
		private bool _ReadOnly = false;
		private bool _AuditDisplayNameOverride = false;
		private bool _EditMode = false;
		private Label _AssociatedLabel = null;

		private string _AuditDisplayName = System.String.Empty;

		[Category("_RequiredField"),
		Description("Draw visual queues indicating this field is required."),
		DefaultValue(false)]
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

				// Only a BLabel can show the required marker; other labels are left as they are.
				if (AssociatedLabel != null && AssociatedLabel is BLabel)
				{
					// Just paint the associated label
					(AssociatedLabel as BLabel).RequiredField = _RequiredField;
				}

				PaintControl();
				Invalidate();
			}
		}

		[Category("_RequiredField"),
		Description("If true - automatically validate that the field is unique when saving."),
		DefaultValue(false)]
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

		[Category("_RequiredField"),
		Description("Error message to give if the control is empty when attempting to save a non-unique value."),
		DefaultValue("")]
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

		[Category("_RequiredField"),
		Description("If true - automatically validate that the field isn't empty when saving."),
		DefaultValue(true)]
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

		[Category("_RequiredField"),
		Description("Error message to give if the control is empty when attempting to save."),
		DefaultValue("")]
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

		private bool _RequiredField = false;
		private bool _RequireUnique = false;
		private string _NotUniqueMessage = System.String.Empty;
		private bool _ValidateField = true;
		private string _EmptyValueMessage = System.String.Empty;

		[Category("Database Binding"),
		Description("Indicates if the BComboBox will use the SelectedIndex property in the various ControlManager Methods and throughout the BRALANOR Framework."),
		DefaultValue(false)]
		public bool IndexBased
		{
			// When true, CommitControl passes the item index of PreviousText instead of the text,
			// and HandleDropDownClosed writes the SelectedIndex binding instead of Text or
			// SelectedItem.
			get { return _IndexBased; }
			set
			{
				if (_IndexBased == value)
				{
					return;
				}

				_IndexBased = value;
			}
		}

		private bool _IndexBased = false;

		[DefaultValue(null)]
		public SecurityItem SecurityItem
		{
			get { return _SecurityItem; }
			// Unlike the other setters, there is no equality check, so every assignment repaints;
			// the item is also checked by key and mouse handling.
			set
			{
				_SecurityItem = value;
				PaintControl();
			}
		}

		private SecurityItem _SecurityItem = null;

		#endregion

		#region Methods

		public void EnterEditMode()
		{
			if (EditMode)
			{
				return;
			}

			EditMode = true;

			PaintControl();
		}

		/// <summary>
		/// Starts editing from a typed character, which replaces Text. Control characters are
		/// ignored, and if the setter declines (read-only or vetoed) Text is left untouched.
		/// </summary>
		public void EnterEditMode(char keyChar)
		{
			if (EditMode)
			{
				return;
			}

			if (Char.IsControl(keyChar))
			{
				return;
			}

			EditMode = true;
			if (!EditMode)
			{
				return;
			}
			this.Text = keyChar.ToString();

			PaintControl();
		}

		public void ExitEditMode(bool restoreValue)
		{
			if (!EditMode)
			{
				return;
			}

			// The flag must be set before EditMode turns false so the setter takes the restore
			// branch instead of committing.
			RestoreValue = restoreValue;
			EditMode = false;
			PaintControl();
		}

		/// <summary>
		/// Returns true when the value stands: when the form did not cancel, or when the top-level
		/// control is not a BRALANORForm. It returns false without contacting the form when a
		/// commit is already running or validation fails.
		/// </summary>
		private bool CommitControl()
		{
			if (inCommitControlData)
			{
				return false;
			}

			if (!ControlTools.CheckEditingControlPassesValidation(this))
			{
				return false;
			}

			inCommitControlData = true;

			// If the top-level control is not a BRALANORForm, nothing can cancel the commit, so it
			// counts as successful.
			CancelEventArgs cancelEvent = new CancelEventArgs(false);

			if (TopLevelControl != null && TopLevelControl is BRALANORForm)
			{
				ControlTools.RecordAction(this, "Begin Commit Control");

				BRALANORForm dlg = (BRALANORForm)(TopLevelControl);
				if (IndexBased)
				{
					// The form receives the old value; for example, with items A, B, C and
					// PreviousText B, it gets 1, and it gets -1 when no item equals PreviousText.
					dlg.OnCommitControlData(Items.IndexOf(PreviousText), this, cancelEvent);
				}
				else
				{
					dlg.OnCommitControlData(PreviousText, this, cancelEvent);
				}

				if (cancelEvent.Cancel)
				{
					ControlTools.RecordAction(this, "Commit Control Cancelled");
					// A cancelled commit reverts the visible value to the snapshot taken on
					// entering edit mode.
					Text = PreviousText;
				}
				else
				{
					ControlTools.RecordAction(this, "Control Value Committed");
					if (editFromDataGridView)
					{
						// Marks the grid cell dirty through the property setter so the grid picks
						// up the new value.
						EditingControlValueChanged = true;
					}
				}
			}

			WindowsAPI.HideCaret(Handle.ToInt32());
			inCommitControlData = false;
			return (!cancelEvent.Cancel);
		}

		private delegate void PaintControlEvent();

		/// <summary>
		/// Paints only on the UI thread, re-posting itself with BeginInvoke otherwise. Priority:
		/// disabled, then read-only, then focused (edit or selected colours), then unfocused (no
		/// access, required, normal). When focused in edit mode with the list dropped, the colours
		/// set by OnDropDown are left alone.
		/// </summary>
		private void PaintControl()
		{
			if (InvokeRequired)
			{
				BeginInvoke(new PaintControlEvent(PaintControl));
				return;
			}

			if (!Enabled)
			{
				if (BackColor != BControlColors.DisabledBackColor)
				{
					BackColor = BControlColors.DisabledBackColor;
				}

				if (ForeColor != BControlColors.DisabledForeColor)
				{
					ForeColor = BControlColors.DisabledForeColor;
				}
			}
			else
			{
				if (ReadOnly)
				{
					if (Focused)
					{
						BackColor = BControlColors.ReadOnlyBackColorFocused;
						ForeColor = BControlColors.SelectedForeColor;
					}
					else
					{
						BackColor = BControlColors.ReadOnlyBackColor;
						ForeColor = BControlColors.ReadOnlyComboBoxForeColor;
					}

					return;
				}

				// Focused
				if (Focused)
				{
					if (EditMode)
					{
						if (!DroppedDown)
						{
							if (BackColor != BControlColors.EditModeColor)
							{
								BackColor = BControlColors.EditModeColor;
							}
							if (ForeColor != BControlColors.ComboBoxForeColor)
							{
								ForeColor = BControlColors.ComboBoxForeColor;
							}
						}
					}
					else
					{
						if (BackColor != BControlColors.SelectedBackColor)
						{
							BackColor = BControlColors.SelectedBackColor;
						}

						if (BackColor != BControlColors.SelectedForeColor)
						{
							ForeColor = BControlColors.SelectedForeColor;
						}
					}
				}
				else // Not Focused
				{
					// Denied access outranks RequiredField in the unfocused colours.
					if (!SecurityManager.HasAccess(SecurityItem))
					{
						BackColor = BControlColors.SecuredControlBackColor;
						ForeColor = BControlColors.SecuredControlForeColor;
					}
					else
					{
						if (RequiredField)
						{
							BackColor = BControlColors.RequiredTextBoxBackColor;
							ForeColor = BControlColors.RequiredTextBoxForeColor;
						}
						else
						{
							if (this.BackColor != BControlColors.ComboBoxBackColor)
							{
								BackColor = BControlColors.ComboBoxBackColor;
							}

							if (ForeColor != BControlColors.ComboBoxForeColor)
							{
								ForeColor = BControlColors.ComboBoxForeColor;
							}
						}
					}
				}
			}
		}

		#endregion

		#region EventHandlers

		protected override void OnValidated(EventArgs e)
		{
			base.OnValidated(e);

			// A successful validation ends editing, which commits unless RestoreValue is set.
			EditMode = false;
			PaintControl();
		}

		protected override void OnCreateControl()
		{
			base.OnCreateControl();
			PaintControl();
		}

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);

			// SetWindowTheme is applied only on NT-platform systems reporting version 6.0 or
			// later; earlier systems skip the call.
			if (System.Environment.OSVersion.Version >= new Version("6.0.0") &&
				System.Environment.OSVersion.Platform == System.PlatformID.Win32NT)
			{
				SetWindowTheme(this.Handle, "", "");
			}
		}

		protected override void Dispose(bool disposing)
		{
			// Subscriptions are removed once, before the base disposal, while the shared helper
			// still exists.
			if (!IsDisposed && bControlShared != null)
			{
				bControlShared.RemoveSubscriptions();
			}

			if (disposing && (components != null))
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		protected override void OnEnabledChanged(EventArgs e)
		{
			base.OnEnabledChanged(e);

			ControlTools.RecordAction(this, "EnabledChanged NEW VALUE = " + Enabled.ToString());

			PaintControl();

			if (_AssociatedLabel != null)
			{
				_AssociatedLabel.Enabled = Enabled;
				// A BLabel is repainted because changing Enabled alone does not refresh its custom
				// colours.
				if (_AssociatedLabel is BLabel)
				{
					(_AssociatedLabel as BLabel).PaintControl();
				}
			}
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);

			if (_AssociatedLabel != null)
			{
				// The label is shown and hidden together with the control.
				_AssociatedLabel.Visible = Visible;
			}

			if (Visible)
			{
				PaintControl();
			}
		}

		protected override void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
		{
			if (ReadOnly)
			{
				return;
			}

			base.OnMouseUp(e);
		}

		protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
		{
			if (ReadOnly)
			{
				return;
			}

			base.OnMouseDown(e);

			// The right button opens the context menu and does not start editing; any other button
			// does.
			if (e.Button != MouseButtons.Right)
			{
				EditMode = true;
			}
		}

		protected override void OnGotFocus(EventArgs e)
		{
			// Read-only controls drop any text selection on focus, and any error from setting it
			// is ignored.
			if (ReadOnly)
			{
				try
				{
					this.SelectionStart = 0;
					this.SelectionLength = 0;
				}
				catch (Exception)
				{
				}
			}

			base.OnGotFocus(e);

			PaintControl();
		}

		protected override void OnLostFocus(EventArgs e)
		{
			base.OnLostFocus(e);

			// Losing focus commits, or restores when RestoreValue is set.
			EditMode = false;
			PaintControl();
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			bool commitUpdates = true;
			// Escape outside edit mode asks for access without committing updates.
			if (!EditMode && e.KeyChar == (char)27)
			{
				commitUpdates = false;
			}

			if (!SecurityManager.HasAccess(SecurityItem, commitUpdates))
			{
				e.Handled = true;
				return;
			}

			if (ReadOnly)
			{
				e.Handled = true;
				return;
			}

			// Enter and Escape are marked handled so the base control does no default processing
			// for them; OnKeyDown does the real work.
			if (e.KeyChar == '\r' || e.KeyChar == 27)
			{
				e.Handled = true;
			}

			if (!Char.IsControl(e.KeyChar))
			{
				if (!EditMode)
				{
					EditMode = true;

					// Space starts editing on the first item; the Count check avoids an
					// out-of-range index on an empty list.
					if (e.KeyChar == ' ' && Items.Count > 0)
					{
						SelectedIndex = 0;
					}

					bool appendToFilter = true;

					// Only letters and digits start the type-ahead buffer; punctuation opens
					// editing but is not searched.
					if (!Char.IsLetterOrDigit(e.KeyChar))
					{
						appendToFilter = false;
					}

					if (appendToFilter)
					{
						filterString = filterString + e.KeyChar.ToString();
					}

					PaintControl();
				}
			}
			else if (!EditMode)
			{
				e.Handled = true;
			}

			base.OnKeyPress(e);
		}

		/// <summary>
		/// Type-ahead buffer. It is cleared on PageUp/PageDown, arrow keys, drop-down open and
		/// close, mouse clicks, and searches with no match.
		/// </summary>
		private string filterString = System.String.Empty;

		protected override void OnKeyDown(KeyEventArgs e)
		{
			if (!SecurityManager.HasAccess(SecurityItem, false))
			{
				e.Handled = true;
				return;
			}

			if (ReadOnly)
			{
				e.Handled = true;
				return;
			}

			if (EditMode)
			{
				// Page keys keep their native list paging but restart type-ahead.
				if (e.KeyCode == Keys.Prior ||
					e.KeyCode == Keys.Next)
				{
					filterString = System.String.Empty;
					base.OnKeyDown(e);
					return;
				}
			}

			// Delete outside edit mode is ignored so it cannot clear the value.
			if (e.KeyCode == Keys.Delete &&
				!EditMode)
			{
				e.Handled = true;
				return;
			}

			if (e.KeyCode == Keys.Escape &&
				EditMode)
			{
				e.Handled = true;
				RestoreValue = true;
				EditMode = false;
				PaintControl();

				// Tells the editing grid the Escape was consumed here.
				if (editFromDataGridView && dataGridView != null && dataGridView is BDataGridViewEdit)
				{
					(dataGridView as BDataGridViewEdit).escapeHandled = true;
				}
				return;
			}

			if (EditMode)
			{
				bool checkIndex = true;
				if (!KeyPressManager.IsCharacterKey(e.KeyCode))
				{
					checkIndex = false;
				}

				char theChar = KeyPressManager.GetCharFromKeyEvent(e);

				if (Char.IsControl(theChar))
				{
					checkIndex = false;
				}

				if (editFromDataGridView &&
					FirstGridEntryKeyHit && checkIndex)
				{
					checkIndex = false;
					filterString = filterString + theChar.ToString();
				}

				FirstGridEntryKeyHit = false;

				if (checkIndex)
				{
					// Suppressing the KeyPress stops OnKeyPress and the native search from acting
					// on a key that type-ahead has already handled.
					e.SuppressKeyPress = true;
					filterString = filterString + theChar.ToString();
					// A start index of -1 searches every item from the top for a prefix match.
					int index = FindString(filterString, -1);
					if (index < 0)
					{
						bool reset = true;
						// Repeating one letter cycles through items starting with it. With Apple,
						// Avocado and Banana, Apple selected and buffer "a", typing a gives "aa",
						// which matches nothing. The next item, Avocado, starts with a, so it is
						// selected and the buffer drops back to "a".
						if (!String.IsNullOrEmpty(filterString) && filterString.Length == 2)
						{
							if (filterString.ToLower()[0] == filterString.ToLower()[1])
							{
								int originalSelectedIndex = SelectedIndex;

								// Check the next entry for a high level match
								if (SelectedIndex < Items.Count - 1)
								{
									string m = Items[SelectedIndex + 1].ToString();
									if (Items[SelectedIndex + 1] is System.Data.DataRowView)
									{
										m = DataTools.ToType<string>((Items[SelectedIndex + 1] as DataRowView)[DisplayMember]);
									}

									// Guards the first-character index against an empty display
									// string.
									if (!String.IsNullOrEmpty(m))
									{
										if (m.ToLower()[0] == filterString.ToLower()[0])
										{
											SelectedIndex = SelectedIndex + 1;
											reset = false;
											filterString = filterString.Substring(0, 1);
										}
									}
								}

								// We didn't find anything in the next spot - lets loop through looking for a match
								if (originalSelectedIndex == SelectedIndex)
								{
									if (originalSelectedIndex < Items.Count - 1)
									{
										index = FindString(filterString.Substring(0, 1), originalSelectedIndex + 1);
										if (index >= 0)
										{
											string m = Items[index].ToString();
											if (Items[index] is System.Data.DataRowView)
											{
												m = DataTools.ToType<string>((Items[index] as DataRowView)[DisplayMember]);
											}

											if (!String.IsNullOrEmpty(m))
											{
												if (m.ToLower()[0] == filterString.ToLower()[0])
												{
													SelectedIndex = index;
													reset = false;
													filterString = filterString.Substring(0, 1);
												}
											}
										}
									}
								}
							}
						}

						if (reset)
						{
							filterString = System.String.Empty;
						}
					}
					else
					{
						SelectedIndex = index;
					}
				}

				if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down || e.KeyCode == Keys.Right || e.KeyCode == Keys.Left)
				{
					filterString = System.String.Empty;
				}

				// Enter in edit mode only records the key; the exit itself comes from the list
				// closing or focus loss, and the setter then uses the flag to advance focus.
				if (e.KeyCode == Keys.Return)
				{
					hitEnter = true;
				}

				return;
			}

			// Outside edit mode, arrow keys are swallowed so the selection cannot change without
			// editing.
			if (e.KeyCode == Keys.Up ||
				e.KeyCode == Keys.Down ||
				e.KeyCode == Keys.Right ||
				e.KeyCode == Keys.Left)
			{
				e.Handled = true;
				return;
			}

			if (e.KeyCode == Keys.Return)
			{
				if (!SecurityManager.HasAccess(SecurityItem))
				{
					return;
				}

				// hitEnter is only set for the length of the toggle, so leaving via Enter can
				// advance focus, while entering is unaffected.
				hitEnter = true;
				e.Handled = true;
				EditMode = !EditMode;
				hitEnter = false;
				return;
			}

			base.OnKeyDown(e);
		}

		private delegate void DropDownEvent();

		protected override void OnDropDown(EventArgs e)
		{
			filterString = System.String.Empty;

			// The DropDown event is not raised when a grid hosts the control.
			if (!editFromDataGridView)
			{
				base.OnDropDown(e);
			}

			#region Update Data Binding

			foreach (Binding b in DataBindings)
			{
				// Bindings stop pushing values while the user browses the list;
				// HandleDropDownClosed turns them back on and writes the final value.
				b.DataSourceUpdateMode = DataSourceUpdateMode.Never;
			}

			BackColor = System.Drawing.SystemColors.Window;
			ForeColor = BControlColors.ComboBoxForeColor;

			int hScroll;

			// The list only ever widens. For example, with DropDownWidth 120, a longest item
			// measuring 150, and more items than MaxDropDownItems with a 17-pixel scroll bar, the
			// width becomes 167.
			hScroll = DropDownWidth;

			// Create a graphics object to measure the length of the longest item name.
			using (Graphics graphics = CreateGraphics())
			{
				int vertScrollBarWidth;
				System.Drawing.Font font1 = this.Font;
				vertScrollBarWidth =
					(Items.Count > MaxDropDownItems)
					? SystemInformation.VerticalScrollBarWidth : 0;

				int newWidth;
				foreach (object s in Items)
				{
					string tempString = s.ToString();
					newWidth =
						(int)graphics.MeasureString
						(tempString, font1).Width
						+ vertScrollBarWidth;
					if (hScroll < newWidth)
					{
						hScroll = newWidth;
					}
				}

				DropDownWidth = hScroll;
			}

			#endregion
		}

		protected override void OnMouseClick(MouseEventArgs e)
		{
			filterString = System.String.Empty;

			if (ReadOnly)
			{
				return;
			}

			base.OnMouseClick(e);
		}

		/// <summary>
		/// Set while CloseDropDown runs, so the OnDropDownClosed raised by DroppedDown = false
		/// skips its own handling and the close logic runs once, after the selection is restored.
		/// </summary>
		private bool _inCloseDropDown = false;

		public void CloseDropDown()
		{
			try
			{
				_inCloseDropDown = true;

				// Hide dropped-down list 
				int previer = SelectedIndex;

				DroppedDown = false;

				// Restore selected index 
				SelectedIndex = previer;
				HandleDropDownClosed();

				EditMode = false;
			}
			finally
			{
				_inCloseDropDown = false;
			}
		}

		protected override void OnDropDownClosed(EventArgs e)
		{
			if (_inCloseDropDown)
			{
				return;
			}

			HandleDropDownClosed();
			base.OnDropDownClosed(e);

			EditMode = false;
		}

		protected void HandleDropDownClosed()
		{
			// A close with nothing selected falls back to the snapshot.
			if (this.SelectedIndex < 0)
			{
				Text = PreviousText;
			}

			filterString = System.String.Empty;

			if (EditMode && editFromDataGridView)
			{
				EditingControlValueChanged = true;
			}

			if (RestoreValue)
			{
				this.Text = PreviousText;
			}

			foreach (Binding b in DataBindings)
			{
				// Bindings are re-enabled before WriteValue so the source accepts the write.
				b.DataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged;
			}

			if (IndexBased)
			{
				if (DataBindings["SelectedIndex"] != null)
				{
					DataBindings["SelectedIndex"].WriteValue();
				}
			}
			else
			{
				// For text-based controls the Text binding wins, and SelectedItem is written only
				// when there is no Text binding.
				if (DataBindings["Text"] != null)
				{
					DataBindings["Text"].WriteValue();
				}
				else if (DataBindings["SelectedItem"] != null)
				{
					DataBindings["SelectedItem"].WriteValue();
				}
			}

			if (editFromDataGridView)
			{
				Control parent = this.Parent;
				BDoubleBufferDataGridView grid = null;

				// Walks up the parents to the nearest double-buffered grid and ends the edit on
				// its binding source, then on the grid itself.
				while (parent != null)
				{
					if (parent is BDoubleBufferDataGridView)
					{
						grid = parent as BDoubleBufferDataGridView;
						break;
					}

					parent = parent.Parent;
				}

				if (grid != null)
				{
					grid.BindingSource.EndEdit();
					grid.EndEdit();
				}
			}
		}

		#region Read-Only Combo Box Overrides

		[DllImport("uxtheme.dll")]
		private static extern int SetWindowTheme(System.IntPtr hWnd, String appname, String idlist);

		[DllImport("User32.dll")]
		public static extern IntPtr GetWindowDC(IntPtr hWnd);

		[DllImport("User32.dll")]
		public static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);

		/// <summary>
		/// A handler returning false vetoes the mode change; when any handler is attached, WndProc
		/// also turns left clicks into Enter key-downs.
		/// </summary>
		public delegate bool EditModeChanging(object sender, bool newMode);
		public event EditModeChanging OnEditModeChanging;

		/// <summary>
		/// Layout matches the native combo box info structure; only rcButton is read here.
		/// </summary>
		public struct COMBOBOXINFO
		{
			public int cbSize;
			public RECT rcItem;
			public RECT rcButton;
			public ComboBoxButtonState buttonState;
			public IntPtr hwndCombo;
			public IntPtr hwndEdit;
			public IntPtr hwndList;
		}

		public enum ComboBoxButtonState
		{
			STATE_SYSTEM_NONE = 0,
			STATE_SYSTEM_INVISIBLE = 0x00008000,
			STATE_SYSTEM_PRESSED = 0x00000008
		}

		/// <summary>
		/// For the NCCALCSIZE case with wParam 1, rect0 holds the proposed client rectangle that
		/// WndProc narrows.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public struct NCCALCSIZE_PARAMS
		{
			public RECT rect0;
			public RECT rect1;
			public RECT rect2;
			public IntPtr lppos;
		}

		[StructLayout(LayoutKind.Sequential)]
		public struct RECT
		{
			public int Left;
			public int Top;
			public int Right;
			public int Bottom;
		}

		/// <summary>
		/// Empty means not yet measured or no button found; the ReadOnly setter and WndProc fill it
		/// in.
		/// </summary>
		private Rectangle _rectDropDown = Rectangle.Empty;
		private NCCALCSIZE_PARAMS nccsp;
		private int rowIndex;
		private DataGridView dataGridView;
		private bool valueChanged;
		private System.ComponentModel.IContainer components;

		protected override void WndProc(ref Message m)
		{
			if (m.Msg == WindowsAPI.Constants.WM_LBUTTONDOWN ||
				m.Msg == WindowsAPI.Constants.WM_LBUTTONDBLCLK)
			{
				// Without access, left clicks are swallowed completely.
				if (!SecurityManager.HasAccess(SecurityItem, true))
				{
					return;
				}

				if (OnEditModeChanging != null)
				{
					// With a veto subscriber, a click is turned into an Enter key-down so it goes
					// through OnKeyDown's toggle and the veto.
					m.WParam = new IntPtr(WindowsAPI.Constants.VK_RETURN);
					m.Msg = WindowsAPI.Constants.WM_KEYDOWN;
				}
			}

			if (ReadOnly && _rectDropDown == Rectangle.Empty)
			{
				// The 1x1 placeholder makes the guard above false while measuring, so a message
				// arriving during the call does not start a second measurement. A zero-width
				// result resets it to Empty, so measuring is retried on a later message.
				_rectDropDown = new Rectangle(0, 0, 1, 1);
				COMBOBOXINFO comboInfo = new COMBOBOXINFO();
				comboInfo.cbSize = Marshal.SizeOf(comboInfo);

				if (GetComboBoxInfo(Handle, ref comboInfo))
				{
					if (comboInfo.rcButton.Right - comboInfo.rcButton.Left != 0)
					{
						_rectDropDown = new Rectangle(comboInfo.rcButton.Left, comboInfo.rcButton.Top, comboInfo.rcButton.Right - comboInfo.rcButton.Left, comboInfo.rcButton.Bottom - comboInfo.rcButton.Top);
					}
					else
					{
						_rectDropDown = Rectangle.Empty;
					}
				}
				else
				{
					_rectDropDown = Rectangle.Empty;
				}
			}

			if (m.Msg == WindowsAPI.Constants.NCPAINT && ReadOnly && _rectDropDown != Rectangle.Empty)
			{
				IntPtr hDC = GetWindowDC(Handle);

				using (Graphics graphics = Graphics.FromHdc(hDC))
				{
					Rectangle rectDropDown = _rectDropDown;

					// Both rectangles sit at the right edge. For example, with a 17-pixel button
					// in a 100-pixel control, the border strip starts at 81 and is 19 wide, and
					// the button is drawn at 81.
					Rectangle borderRect = new Rectangle(Bounds.Width - (rectDropDown.Width + 2), 0, rectDropDown.Width + 2, Bounds.Height);
					Rectangle dropDownButtonRect = new Rectangle(Bounds.Width - rectDropDown.Width - 2, rectDropDown.Y, Math.Max(1, rectDropDown.Width), Math.Max(1, rectDropDown.Height));

					// Classic 3D drawing is used when visual styles are unavailable or the
					// Windows7Plain theme was captured at construction.
					if (!ComboBoxRenderer.IsSupported || currentTheme == LanbeLia.Tools.Drawing.DrawingTools.Theme.Windows7Plain)
					{
						ControlPaint.DrawBorder3D(graphics, borderRect, Border3DStyle.Sunken, Border3DSide.Top | Border3DSide.Right | Border3DSide.Bottom | Border3DSide.Middle);
						ControlPaint.DrawComboButton(graphics, dropDownButtonRect, ButtonState.Inactive);
					}
					else
					{
						borderRect = new Rectangle(borderRect.Left - 2, borderRect.Y, borderRect.Width + 2, borderRect.Height);
						ComboBoxRenderer.DrawTextBox(graphics, borderRect, System.Windows.Forms.VisualStyles.ComboBoxState.Disabled);
						ComboBoxRenderer.DrawDropDownButton(graphics, dropDownButtonRect, System.Windows.Forms.VisualStyles.ComboBoxState.Disabled);
					}
				}

				// The window DC from GetWindowDC must be released after drawing.
				ReleaseDC(Handle, hDC);
			}

			if (m.Msg == WindowsAPI.Constants.NCCALCSIZE)
			{
				// With wParam 0 the lParam points to a single RECT; with wParam 1 it points to
				// NCCALCSIZE_PARAMS. In read-only mode, either way the right edge moves in by the
				// button width plus 2, for example 19 pixels for a 17-pixel button, leaving room
				// for the painted button.
				if ((int)m.WParam == 0)
				{
					RECT clientRect0 = (RECT)Marshal.PtrToStructure(m.LParam, typeof(RECT));

					if (ReadOnly)
					{
						clientRect0.Right = clientRect0.Right - _rectDropDown.Width - 2;
					}

					Marshal.StructureToPtr(clientRect0, m.LParam, false);
					m.Result = IntPtr.Zero;
				}
				else if ((int)m.WParam == 1)
				{
					m.Result = IntPtr.Zero;
					nccsp = (NCCALCSIZE_PARAMS)
						Marshal.PtrToStructure(m.LParam, typeof(NCCALCSIZE_PARAMS));

					if (ReadOnly)
					{
						nccsp.rect0.Right = nccsp.rect0.Right - _rectDropDown.Width - 2;
					}

					Marshal.StructureToPtr(nccsp, m.LParam, false);
				}

				Invalidate();
			}

			if (m.Msg == WindowsAPI.Constants.WM_NCHITTEST)
			{
				if (ReadOnly)
				{
					// The lParam packs the screen coordinates; the Point constructor unpacks them
					// before converting to client space.
					Point ptMouse = new System.Drawing.Point(unchecked((int)m.LParam.ToInt64()));
					ptMouse = PointToClient(ptMouse);

					if (_rectDropDown.Contains(ptMouse))
					{
						// In read-only mode the button area reports a border and everything else
						// reports HTNOWHERE (0), so clicks do not open the list; returning here
						// skips the base handler.
						m.Result = (IntPtr)WindowsAPI.Constants.HTBORDER;
						return;
					}
					else
					{
						m.Result = IntPtr.Zero;
						return;
					}
				}
				else
				{
					base.WndProc(ref m);
				}
			}

			base.WndProc(ref m);
		}

		protected override void OnInvalidated(InvalidateEventArgs e)
		{
			base.OnInvalidated(e);
		}

		#endregion

		protected override void OnLayout(LayoutEventArgs levent)
		{
			base.OnLayout(levent);

			ControlTools.SetFontSize(this);
		}

		#endregion

		#region IDataGridViewEditingControl Interface

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public object EditingControlFormattedValue
		{
			// The formatted value is the displayed text; the setter ignores any value that is not
			// a string.
			get { return Text; }
			set
			{
				if (value is String)
				{
					Text = (String)(value);
				}
			}
		}

		public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
		{
			return EditingControlFormattedValue;
		}

		public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
		{
			Font = dataGridViewCellStyle.Font;
			ForeColor = dataGridViewCellStyle.ForeColor;
			// Font and text colour come from the cell, but the background stays the control's own
			// text-box colour.
			BackColor = BControlColors.TextBoxBackColor;
		}

		[Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int EditingControlRowIndex
		{
			get { return rowIndex; }
			set { this.rowIndex = value; }
		}

		public bool EditingControlWantsInputKey(Keys key, bool dataGridViewWantsInputKey)
		{
			// Returning false lets the grid process the key. In edit mode, Enter and Escape are
			// first run through OnKeyDown here, and a cancelled ValidateCell stops Enter before
			// that.
			if (EditMode)
			{
				switch (key & Keys.KeyCode)
				{
					case Keys.Enter:

						if (EditingControlDataGridView != null)
						{
							if (EditingControlDataGridView is BDataGridViewEdit)
							{
								BDataGridViewEdit grid = (EditingControlDataGridView as BDataGridViewEdit);

								bool cancel = false;
								grid.ValidateCell(grid.CurrentCell.RowIndex, grid.CurrentCell.ColumnIndex, EditingControlFormattedValue, true, ref cancel);

								if (cancel)
								{
									return false;
								}
							}
						}

						OnKeyDown(new KeyEventArgs(key));
						return false;
					case Keys.Escape:
						OnKeyDown(new KeyEventArgs(key));
						return false;
				}
			}
			else
			{
				// Outside edit mode, Enter, Home, End and the arrows belong to the grid for
				// navigation; every other key goes to the control.
				if ((key & Keys.KeyCode) == Keys.Enter ||
					(key & Keys.KeyCode) == Keys.End ||
					(key & Keys.KeyCode) == Keys.Home ||
					(key & Keys.KeyCode) == Keys.Left ||
					(key & Keys.KeyCode) == Keys.Up ||
					(key & Keys.KeyCode) == Keys.Right ||
					(key & Keys.KeyCode) == Keys.Down)
				{
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// selectAll is not used; hosting in a grid always enters edit mode, which drops the list.
		/// </summary>
		public void PrepareEditingControlForEdit(bool selectAll)
		{
			editFromDataGridView = true;
			if (!EditMode)
			{
				EditMode = true;
				PaintControl();
			}
		}

		[Browsable(false),
		 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool RepositionEditingControlOnValueChange
		{
			get { return false; }
		}

		[Browsable(false),
		 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DataGridView EditingControlDataGridView
		{
			get { return dataGridView; }
			set { dataGridView = value; }
		}

		[Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool EditingControlValueChanged
		{
			get { return valueChanged; }
			// Only a true value notifies the grid; setting false just stores it.
			set
			{
				valueChanged = value;
				if (dataGridView != null && valueChanged)
				{
					dataGridView.NotifyCurrentCellDirty(true);
				}
			}
		}

		[Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Cursor EditingPanelCursor
		{
			get { return Cursor; }
		}

		#endregion

		#region Methods

		public int ItemCount
		{
			get { return Items.Count; }
		}

		public void ClearItems()
		{
			Items.Clear();
		}

		public void AddRange(string[] values)
		{
			Items.AddRange(values);
		}

		public void AddItem(string value)
		{
			Items.Add(value);
		}

		public void SetSelectedItem(string value)
		{
			SelectedItem = value;
		}

		/// <summary>
		/// Theme changes reapply colours through the normal paint rules.
		/// </summary>
		void IThemedControl.RefreshColors()
		{
			PaintControl();
		}

		#endregion

		#region IControlEdit Overrides

		/// <summary>
		/// Explicit implementation that forwards to the inherited Control.Focus.
		/// </summary>
		bool IControlEdit.Focus()
		{
			return Focus();
		}

		#endregion

		#region ControlMapping

		/// <summary>
		/// These explicit members forward to the inherited Visible and SelectedText, so interface
		/// callers see the same values.
		/// </summary>
		bool MelveTor.Interfaces.ControlInterfaces.IBComboBox.Visible { get { return Visible; } set { Visible = value; } }
		string MelveTor.Interfaces.ControlInterfaces.IBComboBox.SelectedText { get { return SelectedText; } set { SelectedText = value; } }

		#endregion

		/// <summary>
		/// Creates the container that Dispose releases when disposing.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
	}
}
