using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using LanbeLia.UserInterface;
using LanbeLia.Interfaces;
using MelveTor.Tools;
using LanbeLia.Settings;
using LanbeLia.Controls.Internal;
using LanbeLia.Tools;
using LanbeLia.Dialog.Base;
using System.ComponentModel;
using System.Drawing.Design;
using System.ComponentModel.DataAnnotations;
using LanbeLia.Security;
using MelveTor.Interfaces.ControlInterfaces;

namespace LanbeLia.Controls.Common
{
	[DefaultBindingProperty(nameof(DateTime))]
	public class BDateTextBox : BMaskedTextBox, IControlEdit, INotifyPropertyChanged, IDataGridViewEditingControl, IControlUsesAssociatedLabel, IReadOnly, IBDateTextBox, IThemedControl
	{
		#region "  Events  "

		public event PropertyChangedEventHandler PropertyChanged;
		protected virtual void OnPropertyChanged(string propertyName)
		{
			this.OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
		}
		protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, e);
			}
		}
		#endregion

		#region "  Properties  "

		private bool handledKeyPress;
		private bool hitEnter;
		private bool inCommitControlData;
		private bool alreadyCommitedData;
		public char? KeyCharPressed;

		private bool _IgnoreMinMaxDateRange;
		[DefaultValue(false)]
        public bool IgnoreMinMaxDateRange
		{
			get { return _IgnoreMinMaxDateRange; }
			set
			{
				if (_IgnoreMinMaxDateRange == value)
				{
					return;
				}

				_IgnoreMinMaxDateRange = value;
			}
		}

		private bool editFromDataGridView = false;
		public bool EditFromDataGridView { get { return this.editFromDataGridView; } }

		DateTime? _PreviousDate = null;
		private bool _EditMode;
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override bool EditMode
		{
			get { return _EditMode; }
			protected set
			{
				// This flag resets on every assignment, even one the guards below reject. SetDate
				// reads it right after setting EditMode to false, to tell whether leaving edit
				// mode already committed.
				alreadyCommitedData = false;

				// Read-only blocks both entering and leaving. A missing access right blocks only
				// entering.
				if (this.ReadOnly)
				{
					return;
				}

				if (value && !SecurityManager.HasAccess(SecurityItem))
				{
					return;
				}

				if (_EditMode == value)
				{
					return;
				}

				_EditMode = value;

				ControlTools.SetParentEditMode(this, value);

				// The restore path, used by Escape or ExitEditMode(true), puts back _PreviousDate
				// without parsing, validating or committing.
				if (RestoreValue)
				{
					if (_PreviousDate == null)
					{
						ControlTools.RecordAction(this, "Restore value to NULL Date");
					}
					else
					{
						ControlTools.RecordAction(this, "Restore value to " + _PreviousDate);
					}

					RestoreValue = false;
					this.DateTime = _PreviousDate;

					// The text is rewritten here because the DateTime setter can skip the rewrite
					// when the value is unchanged.
					if (HideDay)
						this.Text = DateTimeToString(_DateTime, "MM/yyyy");
					else if (HideDayAndMonth)
						this.Text = DateTimeToString(_DateTime, "yyyy");
					else
						this.Text = DateTimeToString(_DateTime, "MM/dd/yyyy");

					LanbeLia.WindowsAPI.HideCaret(this.Handle.ToInt32());

					// Focus moves on only for Tab or Return outside a grid, and never during a
					// commit.
					if (this.hitEnter && !this.inCommitControlData && this.EditingControlDataGridView == null)
					{
						ControlTools.AdvanceFocus(this);
					}
					return;
				}

				if (value)
				{
					this.PaintControl();

					// This is the value the form receives as the old value on commit. Escape,
					// invalid input and a cancelled commit all revert to it.
					_PreviousDate = this.DateTime;
					this.SelectionStart = 0;
					this.SelectionLength = 0;
					ControlTools.RecordAction(this, "Enter Edit Mode");

					if (!this.IsDisposed)
					{
						LanbeLia.WindowsAPI.ShowCaret(this.Handle.ToInt32());

						LanbeLia.WindowsAPI.ShowCaret(this.Handle.ToInt32());
					}
				}

				if (!value)
				{
					var beforeText = this.Text;

					// Text of length 3 in the month/year layout, or length 6 in the full layout,
					// gets the current year appended before parsing. For example, "03/15/" becomes
					// "03/15/" followed by the current year.
					if (HideDay)
					{
						if (Text.Length == 3)
							this.Text = Text + System.DateTime.Today.Year.ToString();
					}
					else if (!HideDayAndMonth)
					{
						if (Text.Length == 6)
							this.Text = Text + System.DateTime.Today.Year.ToString();
					}

					this.DateTime = ParseDateTime();

					var invalidDate = false;
					// The min/max check runs only when database settings exist, the check is
					// switched on there, and IgnoreMinMaxDateRange is false.
					if (this.DateTime != null && ApplicationGlobal.ApplicationDatabaseSettings != null && ApplicationGlobal.ApplicationDatabaseSettings.UseMinMaxDateRangeValidation && !this.IgnoreMinMaxDateRange)
					{
						if (this.DateTime < ApplicationGlobal.ApplicationDatabaseSettings.MinimumDateValueInput)
						{
							invalidDate = true;
						}
						if (this.DateTime > ApplicationGlobal.ApplicationDatabaseSettings.MaximumDateValueInput)
						{
							invalidDate = true;
						}
					}

					// && binds tighter than ||, so each bracket is one complete case. Input counts
					// as invalid when it is non-empty text that does not parse, unless it is the
					// all-zero text of the active layout. It is also invalid when the year is
					// below 1753 or the min/max range check failed.
					if (this.DateTime == null && beforeText != string.Empty && beforeText != "00/00/0000" && !this.HideDayAndMonth && !this.HideDay || (this.DateTime == null && beforeText != string.Empty && beforeText != "00/0000" && this.HideDay) || (this.DateTime == null && beforeText != string.Empty && beforeText != "0000" && this.HideDayAndMonth) || (this.DateTime.HasValue && this.DateTime.Value.Year < 1753) || invalidDate)
					{
						string message = "You have entered an invalid date";
						if (this.HideDayAndMonth) message = "You have entered an invalid year";

						string title = "Invalid Date";
						BalloonTip Note = BalloonTip.GetBallonTip();
						Note.Format(this, BalloonTipType.MessageBalloon, title, message, BalloonAlignment.BottomRight, BalloonTipIcon.Error);
						Note.Show();

						// On invalid input the box reverts to the last accepted value, or to blank
						// when there was none.
						if (_PreviousDate == null)
						{
							this.DateTime = null;

							if (HideDay)
								this.Text = DateTimeToString(_DateTime, "  /    ");
							else if (HideDayAndMonth)
								this.Text = DateTimeToString(_DateTime, "    ");
							else
								this.Text = DateTimeToString(_DateTime, "  /  /    ");
						}
						else
						{
							this.DateTime = _PreviousDate;

							if (HideDay)
								this.Text = DateTimeToString(_DateTime, "MM/yyyy");
							else if (HideDayAndMonth)
								this.Text = DateTimeToString(_DateTime, "yyyy");
							else
								this.Text = DateTimeToString(_DateTime, "MM/dd/yyyy");
						}
					}
					else if (beforeText == "00/00/0000" || beforeText == "00/0000" || beforeText == "0000")
					{
						// All-zero text clears the date on purpose, with no error shown.
						this.DateTime = null;

						if (HideDay)
							this.Text = DateTimeToString(_DateTime, "  /    ");
						else if (HideDayAndMonth)
							this.Text = DateTimeToString(_DateTime, "    ");
						else
							this.Text = DateTimeToString(_DateTime, "  /  /    ");

						BalloonTip Note = BalloonTip.GetBallonTip();
						Note.Hide();
					}
					else
					{
						BalloonTip Note = BalloonTip.GetBallonTip();
						Note.Hide();
					}

					// This is set before CommitControl, so a SetDate call that leaves edit mode
					// here does not commit a second time.
					this.alreadyCommitedData = true;
					// Focus advances only when the commit was not cancelled.
					if (this.CommitControl() && this.hitEnter && !this.inCommitControlData && this.EditingControlDataGridView == null)
					{
						ControlTools.AdvanceFocus(this);
					}
				}
			}
		}

		[DefaultValue("  /  /    ")]
		public String TextANSIDate
		{
			get
			{
				// The blank text is built from the culture's date separator. It reads as null, and
				// other text is given as yyyy-MM-dd.
				if (Text == string.Format("  {0}  {0}    ", Culture.DateTimeFormat.DateSeparator))
				{
					return null;
				}
				return DateTimeToString(this.DateTime, "yyyy-MM-dd");
			}
			set
			{
				// Assigning the blank text leaves the value unchanged. Unparseable text clears it.
				if (value != string.Format("  {0}  {0}    ", Culture.DateTimeFormat.DateSeparator))
				{
					try
					{
						this.DateTime = System.DateTime.Parse(value);
					}
					catch
					{
						this.DateTime = null;
					}
				}
			}
		}

		DateTime? _DateTime = null;
		[Browsable(true)]
		[Bindable(true)]
		[DefaultValue(null)]
		public DateTime? DateTime
		{
			// Every read reparses Text, so the value follows the typed text before any commit.
			get { return this.ParseDateTime(); }
			set
			{
				if (!ControlTools.ShouldUseValue(this, value))
				{
					return;
				}

				// First check if the text has been formatted correctly, because some times the actual
				// DateTime is not updated.  Someone may have typed in a 4 character date, and changed
				// the control to not be in edit mode, and the date was parsed, set to the existing mask,
				// but the DateTime value is still the same date as it originally was.
				var correctlyFormatted = true;
				var newDateTime = value;
				// The comparison uses the stored value, not the getter, which reparses Text.
				var compareTo = this._DateTime;
				if (compareTo == newDateTime)
				{
					// When the value equals the stored one and the text already has the full
					// length for its layout, nothing is rewritten and no change is raised. Short
					// text, such as a two-digit year, is still normalised to the full format.
					if (this.HideDay && this.Text.Length == "MM/yyyy".Length)
					{
						correctlyFormatted = false;
					}
					else if (this.HideDayAndMonth && this.Text.Length == "yyyy".Length)
					{
						correctlyFormatted = false;
					}
					else if (this.Text.Length == "MM/dd/yyyy".Length)
					{
						correctlyFormatted = false;
					}
				}

				// A null value empties Text rather than writing the separator placeholder.
				if (value == null && correctlyFormatted)
				{
					this._DateTime = null;
					this.Text = string.Empty;
				}
				else if (correctlyFormatted)
				{
					this._DateTime = value;

					if (this.HideDay)
						this.Text = DateTimeToString(_DateTime, "MM/yyyy");
					else if (this.HideDayAndMonth)
						this.Text = DateTimeToString(_DateTime, "yyyy");
					else
						this.Text = DateTimeToString(_DateTime, "MM/dd/yyyy");
				}

				// PropertyChanged is also raised when only the text formatting changed.
				if (correctlyFormatted)
					OnPropertyChanged("DateTime");
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[Bindable(false)]
		public DateTime? DateTimeWithCommit
		{
			set
			{
				// A commit happens only when something visible changes: null arriving while text
				// is present, or a value that differs from the stored one.
				var shouldCommit = false;
				if (value == null)
				{
					if (this.Text != string.Empty)
					{
						shouldCommit = true;
					}

					this.Text = string.Empty;
				}
				else
				{
					if (this._DateTime != value)
					{
						shouldCommit = true;
					}

					this.DateTime = value;
				}

				if (shouldCommit)
				{
					this.CommitControl();
				}
			}
		}

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DateTime DateTimeNotNull
		{
			get
			{
				if (this.DateTime != null)
				{
					return this.DateTime.Value;
				}

				return System.DateTime.MinValue;
			}
			set
			{
				// DateTime.MinValue and null map to each other in both directions.
				if (value == System.DateTime.MinValue)
				{
					this.DateTime = null;
				}
				else
				{
					this.DateTime = value;
				}
			}
		}

		protected bool _HideDay = false;
		[DefaultValue(false)]
		public bool HideDay
		{
			get { return this._HideDay; }
			set
			{
				if (this._HideDay == value)
				{
					return;
				}

				// The two reduced layouts exclude each other. Setting one clears the other flag
				// directly and chooses the mask.
				this._HideDayAndMonth = false;
				this._HideDay = value;
				if (this._HideDay)
				{
					this.Mask = "##/####";

					if (Parent != null && Parent is BDateTextBoxWithLookup)
					{
						(Parent as BDateTextBoxWithLookup).DateLookupButton.Visible = false;
					}
				}
				else
				{
					this.Mask = "##/##/####";
				}
			}
		}

		protected bool _HideDayAndMonth = false;
		[DefaultValue(false)]
		public bool HideDayAndMonth
		{
			get { return this._HideDayAndMonth; }
			set
			{
				if (this._HideDayAndMonth == value)
				{
					return;
				}

				this._HideDay = false;
				this._HideDayAndMonth = value;
				if (this._HideDayAndMonth)
				{
					this.Mask = "####";

					if (Parent != null && Parent is BDateTextBoxWithLookup)
					{
						(Parent as BDateTextBoxWithLookup).DateLookupButton.Visible = false;
					}
				}
				else
				{
					this.Mask = "##/##/####";
				}
			}
		}

		protected override void OnResize(System.EventArgs e)
		{
			base.OnResize(e);

			var prepareText = this.Text;
			this.Text = prepareText;

			if (!(this.Parent is TableLayoutPanel))
			{
				this.SelectionStart = 0;
				this.SelectionLength = this.Text.Length;
				this.Refresh();
			}
		}

		#endregion

		#region "  Constructor  "

		/// <summary>
		/// Both layout flags are false at this point, so the full "##/##/####" mask is always
		/// chosen here.
		/// </summary>
		public BDateTextBox()
		{
			this.PaintControl();

			if (this.HideDay)
			{
				this.Mask = "##/####";
			}
			else if (this.HideDayAndMonth)
			{
				this.Mask = "####";
			}
			else
			{
				this.Mask = "##/##/####";
			}
			// A space prompt shows unfilled positions as blanks.
			this.PromptChar = ' ';

			LanbeLia.Tools.DatabaseFormLinker.AddReportFavoritesContextMenuToControl(this, true);
		}

		#endregion

		#region "  Methods  "

		public override void EnterEditMode(char keyChar)
		{
			if (this.EditMode)
			{
				return;
			}

			// Control characters such as Escape or Backspace never start editing.
			if (Char.IsControl(keyChar))
			{
				return;
			}

			this.EditMode = true;

			this.SelectionStart = 0;
			this.SelectionLength = Text.Length;

			// The key character is uppercased and cast to Keys. Digits match D0 to D9 and letters
			// match A to Z. With all text selected, the digit handler starts from a fresh date.
			this.OnKeyDown(new KeyEventArgs((Keys)(int)keyChar.ToString().ToUpper().ToCharArray()[0]));

			// Sets custom value after the OnKeyDown method has finished
			KeyCharPressed = keyChar;

			// We'll start typing out the number entered, set selection accordingly
			this.SelectionStart = 1;

			this.PaintControl();
		}

		public override void ExitEditMode(bool restoreValue)
		{
			if (!this.EditMode)
			{
				return;
			}

			// RestoreValue must be set before EditMode, because the setter reads it.
			this.RestoreValue = restoreValue;
			this.EditMode = false;
			this.PaintControl();
		}

		public void InitializePreviousDate()
		{
			_PreviousDate = _DateTime;
		}

		public void SetDate(DateTime? date, bool commitControl)
		{
			// The time is stripped. Below, the existing time of day is added back when both dates
			// are present.
			var newDate = date;
			if (newDate != null)
			{
				newDate = newDate.Value.Date;
			}

			// Entering edit mode first captures _PreviousDate for the later commit.
			if (!this.EditMode)
			{
				this.EditMode = true;
				this.PaintControl();
			}

			// Don't want to change the time if we are in EditMode.
			if (this.EditMode && date != null && this.DateTime != null)
			{
				newDate = date + this.DateTime.Value.TimeOfDay;
			}

			if (this.DateTime != newDate)
			{
				// Clearing the stored value stops the setter's equality check from skipping the
				// rewrite.
				this._DateTime = null;
				this.DateTime = newDate;
				if (commitControl)
				{
					// Leaving edit mode commits through the EditMode setter. CommitControl here
					// runs only if that path did not.
					this.EditMode = false;
					if (!this.alreadyCommitedData)
					{
						this.CommitControl();
					}
					this.alreadyCommitedData = false;
				}
			}
		}

		#endregion

		#region "  Event Handlers  "

		// Used to allow proper display of control, as well as undock it from failed control validations.
		protected override void OnCreateControl()
		{
			base.OnCreateControl();

			this.PaintControl();
		}

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);

			// Any click starts editing, subject to read-only and access rights.
			this.EditMode = true;
			this.PaintControl();
		}

		protected override void OnParentEnabledChanged(EventArgs e)
		{
			base.OnParentEnabledChanged(e);

			// The enabled change is passed on only when the parent becomes enabled.
			if (this.Parent.Enabled)
			{
				this.OnEnabledChanged(e);
			}

			this.PaintControl();
		}

		protected override void OnReadOnlyChanged(System.EventArgs e)
		{
			base.OnReadOnlyChanged(e);

			this.PaintControl();

			// Getting the label to match the edit control is very tricky
			if (this.ReadOnly)
			{
				// A read-only box stays enabled, so it shows read-only colours, not disabled ones.
				this.Enabled = true;
			}

			if (this.AssociatedLabel != null)
			{
				ControlTools.SetReadOnly(this.AssociatedLabel, this.ReadOnly);
			}
		}

		protected override void OnEnabledChanged(System.EventArgs e)
		{
			base.OnEnabledChanged(e);

            this.PaintControl();

            // Getting the label to match the edit control is very tricky
            if (this.AssociatedLabel != null)
            {
                this.AssociatedLabel.Enabled = this.Enabled;
            }
		}

		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);

			// Focus alone does not start editing, so the caret stays hidden.
			if (!this.EditMode)
			{
				LanbeLia.WindowsAPI.HideCaret(this.Handle.ToInt32());
			}

			this.PaintControl();
		}

		// Resource: http://stackoverflow.com/questions/5123728/how-to-override-onkeydown-and-onkeypress-in-c-sharp
		protected override void OnKeyDown(KeyEventArgs e)
		{
            // Without access, every key is swallowed.
            if (!SecurityManager.HasAccess(SecurityItem))
            {
				e.Handled = true;
				return;
            }

			this.handledKeyPress = false;

			// Alt combinations and read-only boxes return without the date handling or
			// base.OnKeyDown.
			if (e.Alt)
			{
				return;
			}

			if (this.ReadOnly)
			{
				return;
			}

			// Never allow the Delete, or Backspace keys unless in Edit Mode
			if (e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back)
			{
				if (!this.EditMode)
				{
					e.Handled = true;
					return;
				}
			}
			/****************************************************
			 * Delete or Back key simulates the typing of a zero *
			 ****************************************************/
			if (e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back)
			{
				// ToDisplayString gives the full mask width, with prompts and separators included.
				// That is 10 characters in the full layout, 7 for month/year and 4 for year only,
				// so the fixed indexes below always line up with the mask.
				var CurrentText = this.MaskedTextProvider.ToDisplayString();
				this.EditMode = true;

				// When no non-zero digit is present there is nothing to clear. The caret just
				// returns to the start.
				var hasNumber = CurrentText.Contains("1") || CurrentText.Contains("2") || CurrentText.Contains("3") || CurrentText.Contains("4") || CurrentText.Contains("5") || CurrentText.Contains("6") || CurrentText.Contains("7") || CurrentText.Contains("8") || CurrentText.Contains("9");
				if (!hasNumber)
				{
					this.SelectionStart = 0;
					this.SelectionLength = 0;
					e.Handled = true;
					return;
				}

				/**************************************************
				 * Delete or Back key can be pressed from a valid *
				 * number after the first. It is only handled if  *
				 * it is not a separator.  The else case will be  *
				 * the beginning [mm] convention with day disable *
				 **************************************************/
				if ((this.SelectionStart < CurrentText.Length || e.KeyCode == Keys.Back) && this.SelectionLength == 0 || this.SelectionLength == 1)
				{
					// Delete and Backspace never remove a character. They overwrite one digit with
					// '0', so the fixed-width fields never shift. For example, with "12/25/2030"
					// and the caret at 1, Backspace gives "02/25/2030" and moves the caret to 0.
					var newSelectionStart = this.SelectionStart;
					var newMonthBeforeDeletion = this.SelectionStart;

					// If backspace, we'll be deleting previous day in date.
					if (e.KeyCode == Keys.Back)
					{
						newMonthBeforeDeletion--;
					}
					/***********************************************
					 * Day position first [mm], then month, then   *
					 * year.  Removed second position [dd] to also *
					 * allow for [mm/yyyy] format and will check   *
					 * In the switch statement to turn it off      *
					 ***********************************************/
					if (newMonthBeforeDeletion == 0)
					{
						CurrentText = "0" + CurrentText.Substring(1, CurrentText.Length - 1);

						if (e.KeyCode == Keys.Back)
						{
							newSelectionStart--;
						}
					}
					/*********************************************** 
					 * Month position second, or after a month         *
					 * separator when disble month is true the skip to *
					 * year separator                                  *
					 ***********************************************/
					else if (newMonthBeforeDeletion == 1 || (newMonthBeforeDeletion == 2 && !HideDayAndMonth))
					{
						// Delete on the second month digit shifts the first digit right and pads
						// with '0', so "12/…" becomes "01/…".
						if (e.KeyCode == Keys.Delete)
						{
							CurrentText = "0" + CurrentText.Substring(0, 1) + CurrentText.Substring(2, CurrentText.Length - 2);
						}
						else
						{
							// Backspace zeroes the second month digit. With the caret at 3, just
							// after the separator, "12/25/2030" becomes "10/25/2030" and the caret
							// steps back twice to 1, skipping the separator.
							CurrentText = CurrentText.Substring(0, 1) + "0" + CurrentText.Substring(2, CurrentText.Length - 2);

							if (newMonthBeforeDeletion == 2)
							{
								newSelectionStart--;
							}
						}

						if (e.KeyCode == Keys.Back)
						{
							newSelectionStart--;
						}

					}
					/***************************************************
					 * For dates without month, and with months also   *
					 * every number from day 1 to month but 3 - 6 is   *
					 * for year so we don't want to override that with *
					 * zero.  Just backspace us back but.              *
					 ***************************************************/
					else if (HideDay)
					{
						if (e.KeyCode == Keys.Delete)
						{
							if (newMonthBeforeDeletion == 3 || newMonthBeforeDeletion == 4 || newMonthBeforeDeletion == 5 || newMonthBeforeDeletion == 6)
							{
								if (newMonthBeforeDeletion + 1 <= CurrentText.Length)
								{
									if (CurrentText.Length - (SelectionStart + 1) > 0)
									{
										CurrentText = CurrentText.Substring(0, SelectionStart) + "0" + CurrentText.Substring(SelectionStart + 1, CurrentText.Length - (SelectionStart + 1));
									}
									else
									{
										CurrentText = CurrentText.Substring(0, SelectionStart) + "0";
									}

									if (e.KeyCode == Keys.Back)
									{
										newSelectionStart--;
									}
								}
							}
						}
						else if (e.KeyCode == Keys.Back && (newMonthBeforeDeletion == 2 || newMonthBeforeDeletion == 3 || newMonthBeforeDeletion == 4 || newMonthBeforeDeletion == 5 || newMonthBeforeDeletion == 6))
						{
							if (CurrentText.Length - this.SelectionStart > 0)
							{
								CurrentText = CurrentText.Substring(0, SelectionStart - 1) + "0" + CurrentText.Substring(SelectionStart, CurrentText.Length - this.SelectionStart);
							}
							else
							{
								CurrentText = CurrentText.Substring(0, Math.Min(CurrentText.Length, SelectionStart) - 1) + "0";
							}

							newSelectionStart--;
						}
					}
					/***************************************************
					 * Only accessable when hideday and year are true  *
					 * Since we have no days or months we are checking *
					 * only for years 1 - 4                            *
					 ***************************************************/
					else if (HideDayAndMonth)
					{
						if (e.KeyCode == Keys.Delete)
						{
							if (newMonthBeforeDeletion == 0 || newMonthBeforeDeletion == 1 || newMonthBeforeDeletion == 2 || newMonthBeforeDeletion == 3)
							{
								if (newMonthBeforeDeletion + 1 <= CurrentText.Length)
								{
									if (CurrentText.Length - (SelectionStart + 1) > 0)
									{
										CurrentText = CurrentText.Substring(0, SelectionStart) + "0" + CurrentText.Substring(SelectionStart + 1, CurrentText.Length - (SelectionStart + 1));
									}
									else
									{
										CurrentText = CurrentText.Substring(0, SelectionStart) + "0";
									}
								}
							}
						}
						else if (e.KeyCode == Keys.Back && SelectionStart > 0)
						{
							if (CurrentText.Length - this.SelectionStart > 0)
							{
								CurrentText = CurrentText.Substring(0, SelectionStart - 1) + "0" + CurrentText.Substring(SelectionStart, CurrentText.Length - this.SelectionStart);
							}
							else
							{
								CurrentText = CurrentText.Substring(0, Math.Min(CurrentText.Length, SelectionStart) - 1) + "0";
							}

							newSelectionStart--;
						}
					}
					/***********************************************
					 * Separater to separtor are skipped.  Thus     *
					 * day select position third[dd]                *
					 ***********************************************/
					else if (newMonthBeforeDeletion == 3)
					{
						// This is the first day digit, index 3 in the full layout.
						CurrentText = CurrentText.Substring(0, 3) + "0" + CurrentText.Substring(4, CurrentText.Length - 4);

						if (e.KeyCode == Keys.Back)
						{
							newSelectionStart--;
						}
					}
					/*****************************************************
					 * year select position four, or after the year when *
					 * month is disabaled                                *
					 *****************************************************/
					else if (newMonthBeforeDeletion == 4 || newMonthBeforeDeletion == 5)
					{
						// These are the day digits at index 4, or a Backspace just after it. The
						// same shift and zero rule as the month branch applies.
						if (e.KeyCode == Keys.Delete)
						{
							CurrentText = CurrentText.Substring(0, 3) + "0" + CurrentText.Substring(3, 1) + CurrentText.Substring(5, CurrentText.Length - 5);
						}
						else
						{
							CurrentText = CurrentText.Substring(0, 3) + CurrentText.Substring(3, 1) + "0" + CurrentText.Substring(5, CurrentText.Length - 5);

							if (newMonthBeforeDeletion == 5)
							{
								newSelectionStart--;
							}
						}

						if (e.KeyCode == Keys.Back)
						{
							newSelectionStart--;
						}
					}
					else
					{
						/***********************************************
						 * year decades as well, delete uses the same  *
						 * was working fo remaining year spots. Instead*
						 * a check for > 10 years added on top         *
						 ***********************************************/

						if (e.KeyCode == Keys.Delete)
						{
							// This is the year at indexes 6-9. Delete past the end of the text
							// changes nothing.
							if (newMonthBeforeDeletion == 6 || newMonthBeforeDeletion == 7 || newMonthBeforeDeletion == 8 || newMonthBeforeDeletion == 9)
							{
								if (newMonthBeforeDeletion + 1 <= CurrentText.Length)
								{
									if (CurrentText.Length - (SelectionStart + 1) > 0)
									{
										CurrentText = CurrentText.Substring(0, SelectionStart) + "0" + CurrentText.Substring(SelectionStart + 1, CurrentText.Length - (SelectionStart + 1));
									}
									else
									{
										CurrentText = CurrentText.Substring(0, SelectionStart) + "0";
									}

									if (e.KeyCode == Keys.Back)
									{
										newSelectionStart--;
									}
								}
							}
						}
						else if (e.KeyCode == Keys.Back && (newMonthBeforeDeletion == 6 || newMonthBeforeDeletion == 7 || newMonthBeforeDeletion == 8 || newMonthBeforeDeletion == 9 || newMonthBeforeDeletion == 10))
						{
							if (CurrentText.Length - this.SelectionStart > 0)
							{
								CurrentText = CurrentText.Substring(0, SelectionStart - 1) + "0" + CurrentText.Substring(SelectionStart, CurrentText.Length - this.SelectionStart);
							}
							else
							{
								CurrentText = CurrentText.Substring(0, Math.Min(CurrentText.Length, SelectionStart) - 1) + "0";
							}

							newSelectionStart--;
						}
					}

					// Set data into text control
					this.Text = CurrentText;
					// Marking the key handled stops the mask provider from also deleting the
					// character.
					e.Handled = true;

					// This is done because typing the last value will cause this.SelectionStart = nMonthBeforeDeletion;
					// to be executed after this.Text is set.  Because no separator is in the selection start, typing the
					// last number will cause it to duplicate the last number typed.
					if (e.KeyCode == Keys.Delete)
					{
						this.SelectionStart = Math.Min(CurrentText.Length, newSelectionStart + 1);
					}
					else
					{
						this.SelectionStart = newSelectionStart;
					}

					return;
				}
			}
			/**********************************************************
			 * '0' Key through '9' value min / max with range checkin *
			 * for the subtraction method.                            *
			 **********************************************************/
			else if ((e.KeyCode >= Keys.D0 && e.KeyCode <= Keys.D9) || (e.KeyCode >= Keys.NumPad0 && e.KeyCode <= Keys.NumPad9))
			{
				var CurrentText = this.MaskedTextProvider.ToDisplayString();

				// When the box is not editing, or all of it is selected, typing starts from the
				// current month with day 01 and the current year. The "/" in the format is the
				// culture's date separator.
				if (!this.EditMode || this.SelectionLength == CurrentText.Length)
				{
					// Get today's date.  Set to display MM/01/YYYY, or YYYY only based on the handling of the date settings.
					// Set the value to where the first spot will be selected.
					CurrentText = System.DateTime.Now.ToString("MM/01/yyyy");
					this.SelectionStart = 0;
					this.SelectionLength = CurrentText.Length;
				}

				// EditMode is set after CurrentText is built locally, so _PreviousDate captures
				// the value from before this keystroke.
				this.EditMode = true;

				var newMonthBeforeDeletion = SelectionStart;
				// Both the top-row digit keys and the numpad keys map to a value from 0 to 9.
				var incrementUsage = e.KeyCode >= Keys.D0 && e.KeyCode <= Keys.D9 ? e.KeyCode - Keys.D0 : e.KeyCode - Keys.NumPad0;
				var incrementUsageAsString = incrementUsage.ToString();
				var nSecondPosition = 0;
				var nYear = 0;

				// In the full layout the year comes from indexes 6-9. In shorter text it is "20"
				// plus up to two characters from index 5, so "03/2030" gives 2030. With no year
				// found, nYear stays 0.
				if (CurrentText.Length == "MM/dd/yyyy".Length)
				{
					var sYear = CurrentText.Substring(6, 4);
					Int32.TryParse(sYear, out nYear);
				}
				else if (CurrentText.Length >= 5)
				{
					var sYear = "20" + CurrentText.Substring(5, Math.Min(2, CurrentText.Length - 5));
					Int32.TryParse(sYear, out nYear);
				}

				// Both neighbour digits read 0 when they are missing or not a digit, because a
				// failed TryParse sets its out value to 0.
				if (this.SelectionStart + 1 < CurrentText.Length)
				{
					Int32.TryParse(CurrentText.Substring(this.SelectionStart + 1, 1), out nSecondPosition);
				}

				var nPriorPosition = 0;

				if (this.SelectionStart - 1 >= 0 && (this.SelectionStart - 1) < CurrentText.Length)
				{
					Int32.TryParse(CurrentText.Substring(this.SelectionStart - 1, 1), out nPriorPosition);
				}

				/*****************************************
				 * Position One - nMonth:M              *
				 *****************************************/
				// 0 is ALWAYS allowed for index 0,
				// 1 as well for 0 or 1, it cannot have a second number be higher than three (otherwise year would be out of bounds)
				//	Displayed as [mm/01/yyyy] while in edit mode, selected index will always be 0

				if (this.SelectionStart == 0 && !HideDayAndMonth)
				{
					// A month's first digit of 0 is kept as typed. A 1 is kept only when the next
					// digit is below 3, so the month stays at 12 or less. A 1 before a higher
					// digit becomes "10", and digits 2-9 become "0d" with the caret jumping past
					// the separator. Typing 4 gives "04/…" with the caret at 3.
					if (incrementUsage == 0 || (incrementUsage == 1 && nSecondPosition < 3))
					{
						if (CurrentText.Length > 0)
						{
							CurrentText = incrementUsageAsString + CurrentText.Substring(1, CurrentText.Length - 1);
						}
						else
						{
							CurrentText = incrementUsageAsString;
						}
					}
					else if (incrementUsage == 1)
					{
						CurrentText = "10" + CurrentText.Substring(Math.Min(CurrentText.Length, 3), CurrentText.Length - Math.Min(CurrentText.Length, 3));
					}
					else
					{
						CurrentText = "0" + incrementUsageAsString + CurrentText.Substring(Math.Min(CurrentText.Length, 3), CurrentText.Length - Math.Min(CurrentText.Length, 3));
						newMonthBeforeDeletion = newMonthBeforeDeletion + 1;
					}
				}
				/*****************************************
				 * Position One - nMonth:O               *
				 *****************************************/
				// 0 is ALWAYS allowed for index 1,
				// >2 is allowed is prior number is greater than 0
				//	Displayed as [mm/01/yyyy] while in edit mode, selected index will always be zero
				else if (this.SelectionStart == 1 && !HideDayAndMonth)
				{
					// A second month digit above 2 after a non-zero first digit would pass 12, so
					// it becomes "0d". A month of "00" becomes "01".
					if (nPriorPosition > 0 && incrementUsage > 2)
					{
						CurrentText = "0" + incrementUsageAsString + CurrentText.Substring(3, CurrentText.Length - 3);
					}
					else if (nPriorPosition == 0 && incrementUsage == 0)
					{
						CurrentText = nPriorPosition.ToString() + "1" + CurrentText.Substring(3, CurrentText.Length - 3);
					}
					else
					{
						if (CurrentText.Length > 3)
						{
							CurrentText = nPriorPosition.ToString() + incrementUsageAsString + CurrentText.Substring(2, CurrentText.Length - 2);
						}
					}
				}
				/**************************************************
				 * Position Two, Three, and Four - nDay:D and D:D *
				 * nDay:M, and nMonth:Y after separator in { / }  *
				 **************************************************/
				else
				{
					/*****************************************
					 * Position Two - nDay:D                 *
					 ***
					 * Position Three - nDay:D               *
					 *****************************************/
					if ((this.SelectionStart == 2 || this.SelectionStart == 3) && !HideDay && !HideDayAndMonth)
					{
						// Use current Month and Year to determine check DaysInMonth range (clamps within range)
						var Month = 0;
						Int32.TryParse(CurrentText.Substring(0, 2), out Month);
						// The month is clamped to 1-12 and the year raised to at least 1, because
						// DaysInMonth throws outside those ranges. Month "02" with year 2030 gives
						// 28.
						var MaxDaysInMonth = System.DateTime.DaysInMonth(Math.Max(1, nYear), Math.Max(1, Math.Min(Month, 12)));

						/****************************************
						 * Check to see if input is within days *
						 * or out of bounds automatically       *
						 ****************************************/
						if (incrementUsage == 0 || (incrementUsage == 1) || (incrementUsage == 2) || (incrementUsage == 3))
						{
							// The day is the typed digit followed by the digit after the caret. A
							// value over the month length is clamped to the month length, so
							// typing 3 before 0 in February 2030 gives day 28.
							var nValue = incrementUsage * 10 + nSecondPosition;
							var prefix = "";
							if (incrementUsage == 0)
							{
								prefix = "0";
							}

							// Clamp to MM/DD [d]d stays in range, otherwise [D]d format forced
							if (nValue <= MaxDaysInMonth)
							{
								CurrentText = CurrentText.Substring(0, 3) + prefix + nValue.ToString();

								// Not sure exactly what the purpose of this is, however
								// there is most likely a developer who is using the month and year selection with the day
								// and i don't want to disrupt that.
								if (CurrentText.Length > 5)
								{
									CurrentText = CurrentText + CurrentText.Substring(5, Text.Length - 5);
								}

								if (nYear > 0)
								{
									// Yup, this puts both the days and year as string into the text box
									// I.E. MM/dd/yyy
									CurrentText = CurrentText + @"\" + nYear.ToString();
								}
							}
							else
							{
								// Set day to maximum number of days to force a user into fixing everything
								var remainingText = CurrentText.Substring(5, CurrentText.Length - 5);
								CurrentText = CurrentText.Substring(0, 3) + (MaxDaysInMonth).ToString();
								if (remainingText.Length > 0)
								{
									CurrentText = CurrentText + remainingText;
								}
							}

						}
						else
						{
							/***********************************************
							 * Adds 0 to [X]X lead if user only wants a    *
							 * single number and not two for a single      *
							 * digit such as 7 = 07 (for default)          *
							 ***********************************************/
							CurrentText = CurrentText.Substring(0, 3) + "0" + incrementUsageAsString + CurrentText.Substring(5, CurrentText.Length - 5);

							newMonthBeforeDeletion = newMonthBeforeDeletion + 1;
						}
					}
					/*****************************************
					 * nDay:D nFix up text box request issue *
					 * on ---/D{orDD}/--								 *
					 *****************************************/
					else if (this.SelectionStart == 4 && !HideDay && !HideDayAndMonth)
					{
						// Use current Month and Year to determine check DaysInMonth range (clamps within range)
						var Month = 0;
						Int32.TryParse(CurrentText.Substring(0, 2), out Month);
						var MaxDaysInMonth = System.DateTime.DaysInMonth(Math.Max(4, nYear), Math.Max(1, Math.Min(Month, 12)));

						//we want to key from first to second
						var nValue = nPriorPosition * 10 + incrementUsage;
						var prefix = "";
						if (nPriorPosition == 0)
						{
							prefix = "0";
						}

						// The day is the digit before the caret followed by the typed one. Day 0
						// becomes 01, and a value over the month length becomes the month length,
						// so typing 1 after 3 in April gives 30.
						if (nValue <= MaxDaysInMonth && nValue != 0)
						{
							CurrentText = CurrentText.Substring(0, 3) + prefix + nValue.ToString() + CurrentText.Substring(5, CurrentText.Length - 5);
						}
						else if (nValue == 0)
						{
							// Default forced for 0
							CurrentText = CurrentText.Substring(0, 3) + "01" + CurrentText.Substring(5, CurrentText.Length - 5);
						}
						else
						{
							//outside of boundary, set to day set in max days in month
							CurrentText = CurrentText.Substring(0, 3) + MaxDaysInMonth.ToString() + CurrentText.Substring(5, CurrentText.Length - 5);
						}
					}
					else
					{
						/*****************************************
						 * nDay:M nUnnecessary fixup adding '0' *
						 * expanded for support of hidedayonly   *
						 * true case with nDay:M                 *
						 *****************************************/
						if (incrementUsage == 0 && ((this.SelectionStart == 6 || this.SelectionStart == 5) && (!HideDay && !HideDayAndMonth) || ((this.SelectionStart == 3 || this.SelectionStart == 2) && HideDay)))
						{
							// Here we've detected input of 0 in day position, if a valid month position was first
							// convert to a full date update focus
							if (HideDay)
							{
								// I.E. 9 + 0 = 90 + 0 = 9000 << correct only for Hide day true, default for day field.
								CurrentText = CurrentText.Substring(0, 3) + "200";

								// Using the spin method, we need to track the day selection to use a correct last digit.
								// For example, if date is 9/10/2007 and we subtract an amount that makes the day past the month, created october 2007
								// We need to display the final year.
								newMonthBeforeDeletion = 5;
							}
							else if (CurrentText.Length > 5)
							{
								// A 0 at the start of the year fills in "200" and puts the caret
								// on the last year digit. A digit from 1 to 9 there cuts the text
								// after that digit.
								CurrentText = CurrentText.Substring(0, 6) + "200";

								// Using the spin method, we need to track the day selection to use a correct last digit.
								// For example, if date is 9/10/2007 and we subtract an amount that makes the day past the month, created october 2007
								// We need to display the final year.
								newMonthBeforeDeletion = 8;
							}
						}
						else if (incrementUsage >= 1 && incrementUsage <= 9 && ((this.SelectionStart == 6 || this.SelectionStart == 5) && (!HideDay && !HideDayAndMonth) || ((this.SelectionStart == 3 || this.SelectionStart == 2) && HideDay)))
						{
							// Here we've detected input of 1 - 9 in day position, if a valid month position was first convert to a full date update focus
							if (HideDay)
							{
								// I.E. 9 = 90 + 0 = 9000 << correct only for Hide day true
								CurrentText = CurrentText.Substring(0, 3) + incrementUsage.ToString();

								// Using the spin method, we need to track the day selection to use a correct last digit.
								// For example, if date is 9/10/2007 and we subtract an amount that makes the day past the month, created october 2007
								// We need to display the final year.
								newMonthBeforeDeletion = 3;
							}
							else if (CurrentText.Length > 5)
							{
								// I.E. 9 + 0 = 90 + 0 = 9000 << correct
								CurrentText = CurrentText.Substring(0, 6) + incrementUsage.ToString();

								// Using the spin method, we need to track the day selection to use a correct last digit.
								// For example, if date is 9/10/2007 and we subtract an amount that makes the day past the month, created october 2007
								// We need to display the final year.
								newMonthBeforeDeletion = 6;
							}
						}
						else if (HideDayAndMonth && incrementUsage == 0 && SelectionStart == 0)
						{
							// In the year-only layout, a leading 0 becomes "200" with the caret on
							// the fourth digit.
							if (incrementUsage == 0 && SelectionStart == 0)
							{
								// I.E. 2 + 0 + 0 = "200"
								CurrentText = "200";

								// Using the spin method, we need to track the day selection to use a correct last digit.
								// For example, if date is 9/10/2007 and we subtract an amount that makes the day past the month, created october 2007
								// We need to display the final year.
								newMonthBeforeDeletion = 2;
							}
						}
						else
						{
							/****************************************
							 * Standard update of year characters    *
							 * Utilizing selection start to spin on  *
							 * A, A, then B, and to D [A,A,B,C,D] in *
							 * case we leverage a 5 number year      *
							 ****************************************/
							if (newMonthBeforeDeletion + 1 < CurrentText.Length)
							{
								// Any other digit overwrites the character at the caret, or is
								// appended when the caret is at the end.
								CurrentText = CurrentText.Substring(0, newMonthBeforeDeletion) + incrementUsageAsString + CurrentText.Substring(newMonthBeforeDeletion + 1, CurrentText.Length - (newMonthBeforeDeletion + 1));
							}
							else if (CurrentText.Length > 0)
							{
								CurrentText = CurrentText.Substring(0, Math.Min(newMonthBeforeDeletion, CurrentText.Length)) + incrementUsageAsString;
							}
							else
							{
								CurrentText = incrementUsageAsString;
							}
						}
					}
				}

				// Update text box value
				this.Text = CurrentText;
				// handledKeyPress makes OnKeyPress swallow the matching character, so the mask
				// never inserts the digit a second time.
				e.Handled = true;

				// We've handled this item, prevent DGT from handling it and setting the data
				this.handledKeyPress = true;

				// Move to next selection
				this.SelectionStart = newMonthBeforeDeletion + 1;

				// Check to see if we should skip over the separator automatically
				if ((!HideDayAndMonth && SelectionStart == 2) || (!HideDay && !HideDayAndMonth && SelectionStart == 5))
				{
					// The caret skips separators, which sit at index 2, and also at index 5 in the
					// full layout.
					SelectionStart = SelectionStart + 1;
				}

				// Bail out
				return;
			}

			// Keys not consumed above land here. Of these, only Escape, Tab and Return skip
			// base.OnKeyDown. Space while already editing, D, T, plus and minus all still fall
			// through to it.
			switch (e.KeyCode)
			{
				case Keys.Space:
				{
					// Space outside edit mode clears the date and starts editing.
					if (!EditMode)
					{
						//Start editing date [on space press] Day clear
						EditMode = true;

						DateTime = null;
						this.PaintControl();
						e.Handled = true;

						this.handledKeyPress = true;
						return;
					}
				}
				break;

				case Keys.Escape:
				{
					e.Handled = true;

					// Escape reverts to the value captured on entering edit mode.
					this.RestoreValue = true;
					this.EditMode = false;
					this.PaintControl();
				}
				return;

				case Keys.Tab:
				case Keys.Return:
				{
					// hitEnter is true only while this toggle runs, so leaving edit mode may move
					// focus. Entering edit mode does not move it.
					this.hitEnter = true;

					e.Handled = true;
					this.EditMode = !this.EditMode;
					this.PaintControl();

					this.hitEnter = false;
				}
				return;

				case Keys.D:
				case Keys.T:
				{
					//Set to todays date [on D or T]
					this.SetDate(System.DateTime.Today, false);
					// D or T sets today without committing. The key still reaches base.OnKeyDown.
					e.Handled = true;
				}
				break;

				case Keys.Add:
				case Keys.Oemplus:
				{
					// Begin Edit
					if (!this.EditMode)
					{
						this.EditMode = true;
						this.PaintControl();
					}

					//if in valid edit mode, increment
					if (this.EditMode)
					{
						// The step starts from the typed value, then the stored one, then today.
						DateTime tempDay;
						if (DateTime != null)
						{
							tempDay = DateTime.Value;
						}
						else if (this._DateTime != null)
						{
							tempDay = this._DateTime.Value;
						}
						else
						{
							tempDay = System.DateTime.Today;
						}

						if (this.Mask == "####" || this.Mask == "##/####" || this.Mask == "##/##/####")
						{
							//if hide day and not setting data
							if (HideDay)
							{
								//if Day is the last entry but is not showing its
								this.DateTime = tempDay.AddMonths(1);
							}
							else if (HideDayAndMonth)
							{
								// Each step moves one unit of the layout: a day, a month or a
								// year. AddMonths clamps to the month end, so stepping from
								// January 31 lands on the last day of February.
								this.DateTime = tempDay.AddYears(1);
							}
							else
							{
								//day bs showing standard procedure on arrow
								this.DateTime = tempDay.AddDays(1);
							}

							e.Handled = true;
						}
					}
				}
				break;

				case Keys.Subtract:
				case Keys.OemMinus:
				{
					// Begin Edit
					if (!this.EditMode)
					{
						this.EditMode = true;
						this.PaintControl();
					}

					//if in valid edit mode, decrement
					if (this.EditMode)
					{
						DateTime tempDay;

						if (DateTime != null)
						{
							tempDay = DateTime.Value;
						}
						else if (this._DateTime != null)
						{
							tempDay = this._DateTime.Value;
						}
						else
						{
							tempDay = System.DateTime.Today;
						}
						// << Proper decrement if day has been set.
						if (this.Mask == "####" || this.Mask == "##/####" || this.Mask == "##/##/####")
						{
							//if hide day and not setting data
							if (HideDay)
							{
								this.DateTime = tempDay.AddMonths(-1);
							}
							else if (HideDayAndMonth)
							{
								this.DateTime = tempDay.AddYears(-1);
							}
							else
							{
								//day bs showing standard procedure on arrow
								this.DateTime = tempDay.AddDays(-1);
							}

							e.Handled = true;
						}
					}
				}
				break;

			}

			base.OnKeyDown(e);
		}

		protected override void OnLostFocus(EventArgs e)
		{
			base.OnLostFocus(e);

			// Outside a grid, losing focus leaves edit mode and commits. In a grid, a
			// BEditAndLookupBase parent validates against PreviousText unless the control is
			// detaching.
			if (this.EditingControlDataGridView == null)
			{
				this.EditMode = false;
			}
			else if (this.Parent != null && this.Parent is BEditAndLookupBase)
			{
				BEditAndLookupBase parent = this.Parent as BEditAndLookupBase;
				if (!DetachingControl)
				{
					parent.ValidateValue(true, this.PreviousText);
				}
			}
			else
			{
				this.EditMode = false;
			}

			this.PaintControl();
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			var edit = true;
			// Escape outside edit mode checks only read access.
			if (!this.EditMode && e.KeyChar == 27)
			{
				edit = false;
			}

			if (!SecurityManager.HasAccess(SecurityItem, edit))
			{
				e.Handled = true;
				return;
			}

			// Enter, Escape and characters already handled in OnKeyDown are swallowed here.
			if (e.KeyChar == Convert.ToChar(Keys.Enter) || e.KeyChar == 27 || this.handledKeyPress)
			{
				e.Handled = true;
			}
			else
			{
				if (!Char.IsControl(e.KeyChar))
				{
					if (Char.IsDigit(e.KeyChar) || e.KeyChar == '+' || e.KeyChar == '-')
					{
						// A digit, '+' or '-' outside edit mode starts editing with everything
						// selected.
						if (!this.EditMode)
						{
							this.EditMode = true;
							this.PaintControl();
							this.SelectionStart = 0;
							this.SelectionLength = this.Text.Length;
						}
						else if (this.SelectionLength != 1 && this.SelectionStart < this.Text.Length)
						{
							// In edit mode one character is selected for overwrite, stepping past
							// a separator first.
							if (this.Text.Substring(SelectionStart, 1).Equals(Culture.DateTimeFormat.DateSeparator))
							{
								this.SelectionStart = this.SelectionStart + 1;
							}

							this.SelectionLength = 1;
						}
					}
					else if (!this.EditMode)
					{
						e.Handled = true;
					}
				}
				else if (!this.EditMode)
				{
					e.Handled = true;
				}
			}

			if (!e.Handled)
			{
				base.OnKeyPress(e);
			}
		}

		/// <summary>
		/// Commits this control's new value to the database.
		/// </summary>
		/// <returns>True if successful, false if unsuccessful.</returns>
		protected override bool CommitControl()
		{
			// Setting DateTime during a commit can lead back here. The flag makes any re-entry
			// return false.
			if (this.inCommitControlData)
			{
				return false;
			}

			if (!ControlTools.CheckEditingControlPassesValidation(this))
			{
				return false;
			}

			this.inCommitControlData = true;
			var cea = new System.ComponentModel.CancelEventArgs();
			// Only a BRALANORForm receives the commit. Any other top-level control yields true
			// with no call.
			if (this.TopLevelControl != null && this.TopLevelControl is BRALANORForm)
			{
				ControlTools.RecordAction(this, "Begin Commit Control");

				var form = (BRALANORForm)this.TopLevelControl;

				form.OnCommitControlData(_PreviousDate, this, cea);
				// When the form cancels, the box reverts to the value from before editing.
				if (cea.Cancel)
				{
					ControlTools.RecordAction(this, "Commit Control Cancelled");
					this.DateTime = _PreviousDate;
				}
				else
				{
					ControlTools.RecordAction(this, "Control Value Committed");
					// Inside a grid, a changed value marks the cell dirty and flags the change. An
					// unchanged one clears the flag.
					if (this.editFromDataGridView && !this.DateTime.Equals(_PreviousDate))
					{
						// This call will cause the OnEditingControlValueChagned method to be called, which
						// recheck the cancel value for this method.
						if (this.EditingControlDataGridView != null)
						{
							this.EditingControlDataGridView.NotifyCurrentCellDirty(true);
						}

						this.EditingControlValueChanged = true;
					}
					else
					{
						this.EditingControlValueChanged = false;

						// We need to reset this value and remove any pending changes.  this is the only way to get the
						// CurrentCell to only use the existing data if we entered into edit mode and did not change it.
						if (this.EditingControlDataGridView != null)
						{
							this.EditingControlDataGridView.NotifyCurrentCellDirty(true);
						}
					}
				}
			}

			WindowsAPI.HideCaret(this.Handle.ToInt32());
			this.inCommitControlData = false;
			return !cea.Cancel;
		}

		private DateTime? ParseDateTime()
		{
			DateTime dt = System.DateTime.Today;

			var text = Text;
			// In the month/year layout, "02/15" becomes "02/2015". In the year-only layout, "2030"
			// becomes "01/01/2030". In the full layout an 8-character text such as "03/15/30"
			// becomes "03/15/2030".
			if (text.Length == 5 && HideDay)
			{
				// Changes Case: '02/15' Into '02/2015' Which can be parsed
				text = text.Substring(0, 2) + "/20" + text.Substring(3, 2);
			}
			if (text.Length == 4 && HideDayAndMonth)
			{
				text = "01/01/" + text;
			}
			if (text.Length == 8 && !HideDay && !HideDayAndMonth)
			{
				// Support of a two character year entry of MM/dd/12
				// as a valid entry but only in the 21st century values.
				var year = text.Substring(6);
				var yearValue = System.DateTime.Today.Year;
				if (Int32.TryParse(year, out yearValue))
				{
					yearValue = yearValue + 2000;
					text = text.Substring(0, 6) + yearValue.ToString();
				}
			}

			// TryParse without a provider uses the current culture.
			if (!System.DateTime.TryParse(text, out dt))
			{
				return null;
			}

			// Keep the original time of day part, so the date does not lose its time
			if (this._DateTime != null)
			{
				// The stored time of day is added back so editing the date keeps it.
				dt = dt.Add(this._DateTime.ToType<DateTime>().TimeOfDay);
			}

			return dt;
		}

		/// <summary>
		/// Converts a DateTime? object to a string format.
		/// </summary>
		/// <param name="DateTime"></param>
		/// <param name="format"></param>
		/// <returns>If DateTime? is null, returns a short date placeholder.  Otherwise, returns DateTime.ToString(format).</returns>
		private string DateTimeToString(DateTime? DateTime, string format)
		{
			// A null value ignores the format and returns the blank placeholder.
			if (DateTime == null)
			{
				return string.Format("  {0}  {0}    ", Culture.DateTimeFormat.DateSeparator);
			}

			return DateTime.ToType<DateTime>().ToString(format);
		}

		private void PaintControl()
		{
			// The checks run in priority order, so focus colours hide the required and no-access
			// colours.
			if (!this.Enabled)
			{
				this.BackColor = BControlColors.DisabledBackColor;
				this.ForeColor = System.Drawing.Color.DarkGray;
			}
			else if (this.ReadOnly)
			{
				if (this.Focused)
				{
					this.BackColor = BControlColors.ReadOnlyBackColorFocused;
					this.ForeColor = BControlColors.SelectedForeColor;
				}
				else
				{
					this.BackColor = BControlColors.ReadOnlyBackColor;
					this.ForeColor = BControlColors.ReadOnlyDateTextBoxForeColor;
				}
			}
			else if (this.Focused)
			{
				if (this.EditMode)
				{
					this.BackColor = BControlColors.EditModeColor;
					this.ForeColor = BControlColors.DateTextBoxForeColor;
				}
				else
				{
					this.BackColor = BControlColors.SelectedBackColor;
					this.ForeColor = BControlColors.SelectedForeColor;
				}
			}
			else if (!SecurityManager.HasAccess(SecurityItem))
			{
				this.BackColor = BControlColors.SecuredControlBackColor;
				this.ForeColor = BControlColors.SecuredControlForeColor;
			}
			else if (this.RequiredField)
            {
				this.BackColor = BControlColors.RequiredTextBoxBackColor;
				this.ForeColor = BControlColors.RequiredTextBoxForeColor;
			}
			else
			{
				this.BackColor = BControlColors.DateTextBoxBackColor;
				this.ForeColor = BControlColors.DateTextBoxForeColor;
			}

		}

		#region "  Data Grid View Control  "

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override object EditingControlFormattedValue
		{
			get
			{
				return this.DateTime;
			}
			set
			{
				// Only string values are applied. Unparseable text or MinValue clears the date.
				if (value is string)
				{
					var date = System.DateTime.Today;
					if (!System.DateTime.TryParse((string)value, out date))
					{
						this.DateTime = null;
						return;
					}

					if (date == System.DateTime.MinValue)
					{
						this.DateTime = null;
					}
					else
					{
						this.DateTime = date;
					}
				}
			}
		}

		public override void PrepareEditingControlForEdit(bool selectAll)
		{
			// This flag makes CommitControl report changes to the grid.
			this.editFromDataGridView = true;
			if (!this.EditMode)
			{
				this.EditMode = true;
				this.PaintControl();
			}

			// The key that opened the cell is replayed as the first keystroke.
			if (this.ValidGridKeyPress && this.KeyCharPressed != null)
			{
				this.SelectionStart = 0;
				this.SelectionLength = this.Text.Length;
				this.OnKeyDown(new KeyEventArgs((Keys)(int)KeyCharPressed.ToString().ToUpper().ToCharArray()[0]));

				// We'll start typing out the number entered, set selection accordingly
				this.SelectionLength = 0;
			}
		}

		#endregion

		#region "  Implement Interface Methods  "

		void IThemedControl.RefreshColors()
		{
			this.PaintControl();
		}

		bool IControlEdit.Focus()
		{
			return this.Focus();
		}

		bool IReadOnly.ReadOnly
        {
			get
            {
				return this.ReadOnly;
            }
			set
            {
				this.ReadOnly = value;
            }
        }

		#endregion
		#endregion
	}
}
