namespace LanbeLia.Controls.Common
{
	using System;
	using System.ComponentModel;
	using System.Linq;
	using System.Text;
	using System.Windows.Forms;
	using LanbeLia.Controls.Internal;
	using LanbeLia.Dialog.Base;
	using LanbeLia.Interfaces;
	using LanbeLia.Security;
	using LanbeLia.UserInterface;
	using MelveTor.Tools;
	using BtLib;

	/// <summary>
	/// The B time text box.
	/// </summary>
	[DefaultBindingProperty("DateTime")]
	public class BTimeTextBox : BMaskedTextBox, IControlEdit, INotifyPropertyChanged, IControlUsesAssociatedLabel
	{
		/// <summary>
		/// The hit enter.
		/// </summary>
		private bool hitEnter = false;

		/// <summary>
		/// The in commit control data.
		/// </summary>
		private bool inCommitControlData = false;

		/// <summary>
		/// The previous date.
		/// </summary>
		private DateTime? PreviousDate = null;

		/// <summary>
		/// The property changed.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// The on property changed.
		/// </summary>
		/// <param name="propertyName">
		/// The property name.
		/// </param>
		protected virtual void OnPropertyChanged(string propertyName)
		{
			this.OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
		}

		/// <summary>
		/// The on property changed.
		/// </summary>
		/// <param name="e">
		/// The e.
		/// </param>
		protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
		{
			if (this.PropertyChanged != null)
			{
				this.PropertyChanged(this, e);
			}
		}

		/// <summary>
		/// The _ date time.
		/// </summary>
		[Browsable(true)]
		[CategoryAttribute("Property Changed")]
		private DateTime? _DateTime = null;

		/// <summary>
		/// Gets or sets DateTime.
		/// </summary>
		[Browsable(true)]
		[Bindable(true)]
		public DateTime? DateTime
		{
			get
			{
				return this.ParseDateTime();
			}

			set
			{
				// this is to work-around a .net dateTime thang in control texts
				// DateTime = null will not do it.
				if (value == null)
				{
					// _DateTime is not cleared here, so a time typed later is placed on the date
					// of the last non-null value.
					this.Text = string.Empty;
				}
				else
				{
					this._DateTime = value;
					this.Text = this.DateTimeToString(this._DateTime, "hh:mm tt");
				}

				this.OnPropertyChanged("DateTime");
			}
		}

		/// <summary>
		/// Gets or sets DateTimeWithCommit.
		/// </summary>
		[Browsable(false)]
		[Bindable(false)]
		public DateTime? DateTimeWithCommit
		{
			set
			{
				bool bValueChanged = false;

				if (value == null)
				{
					if (this.Text != string.Empty)
					{
						bValueChanged = true;
					}

					// this is to work-around a .net dateTime thang in control texts
					this.Text = string.Empty;
				}
				else
				{
					// A change is detected against _DateTime rather than the shown text, and only
					// a change commits. No PropertyChanged is raised here.
					if (this._DateTime != value)
					{
						bValueChanged = true;
					}

					this._DateTime = value;

					// this is to work-around a .net dateTime thang in control texts
					this.Text = this.DateTimeToString(this._DateTime, "hh:mm tt");
				}

				if (bValueChanged)
				{
					this.CommitControl();
				}
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether DateTimeNotNull.
		/// </summary>
		[Browsable(false)]
		public DateTime DateTimeNotNull
		{
			get
			{
				if (this.DateTime.HasValue)
				{
					return this.DateTime.Value;
				}

				return System.DateTime.MinValue;
			}

			set
			{
				// MinValue stands for null both ways, so the getter and setter round-trip.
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

		/// <summary>
		/// The _ restore invalid date.
		/// </summary>
		private bool _RestoreInvalidDate = false;

		/// <summary>
		/// Gets or sets a value indicating whether RestoreInvalidDate.
		/// </summary>
		[DefaultValue(false)]
		public bool RestoreInvalidDate
		{
			get
			{
				return this._RestoreInvalidDate;
			}

			set
			{
				if (this._RestoreInvalidDate == value)
				{
					return;
				}

				this._RestoreInvalidDate = value;
			}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="BTimeTextBox"/> class.
		/// </summary>
		public BTimeTextBox()
		{
			this.PaintControl();

			// 9 is an optional digit, 0 a required digit, and > uppercases the two letters. This
			// matches the "hh:mm tt" text, for example "02:30 PM".
			this.Mask = "90:00 >LL";
			this.PromptChar = ' ';

			this.KeyPress += this.TimeTextBox_KeyPress;
		}

		/// <summary>
		/// The time text box_ key press.
		/// </summary>
		/// <param name="sender">
		/// The sender.
		/// </param>
		/// <param name="e">
		/// The e.
		/// </param>
		private void TimeTextBox_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar == '\r' || e.KeyChar == 27)
			{
				e.Handled = true;
			}

			if (!char.IsControl(e.KeyChar))
			{
				if (char.IsDigit(e.KeyChar) || e.KeyChar == '+' || e.KeyChar == '-')
				{
					if (!this.EditMode)
					{
						// The first digit, + or - outside edit mode only selects everything, so
						// the next key replaces the whole text.
						this.EditMode = true;
						this.PaintControl();

						this.SelectionStart = 0;
						this.SelectionLength = this.Text.Length;

						return;
					}

					// A single selected character is overwritten as it stands.
					if (this.SelectionLength == 1)
					{
						return;
					}

					if (this.SelectionStart < this.Text.Length &&
						this.SelectionStart != this.Text.Length)
					{
						if (this.Text.Substring(this.SelectionStart, 1).Equals(this.Culture.DateTimeFormat.DateSeparator))
						{
							this.SelectionStart++;
						}

						this.SelectionLength = 1;
					}

					return;
				}
			}

			if (!this.EditMode)
			{
				e.Handled = true;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether EditMode.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override bool EditMode
		{
			get
			{
				return this._EditMode;
			}

			protected set
			{
				// Read-only, missing access and an unchanged value are checked first. When any of
				// them applies, nothing below runs, including the restore, the validation and the
				// commit.
				if (this.ReadOnly)
				{
					return;
				}

				if (value == true && LanbeLia.Security.SecurityManager.HasAccess(this.SecurityItem) == false)
				{
					return;
				}

				if (this._EditMode == value)
				{
					return;
				}

				this._EditMode = value;

				ControlTools.SetParentEditMode(this, value);

				// The restore branch returns before the validation and commit below, so Escape
				// never shows the warning and never notifies the host form.
				if (this.RestoreValue)
				{
					if (this.PreviousDate == null)
					{
						ControlTools.RecordAction(this, "Restore value to NULL Date");
					}
					else
					{
						ControlTools.RecordAction(this, "Restore value to " + this.PreviousDate.ToString());
					}

					this.RestoreValue = false;

					this.DateTime = this.PreviousDate;

					WindowsAPI.HideCaret((int)this.Handle);

					if (this.hitEnter && !this.inCommitControlData && this.EditingControlDataGridView == null)
					{
						ControlTools.AdvanceFocus(this);
					}

					return;
				}

				if (value == true)
				{
					PreviousDate = this.DateTime;

					this.SelectionStart = 0;
					this.SelectionLength = 0;

					ControlTools.RecordAction(this, "Enter Edit Mode");

					// Win32 keeps a hide count, so the caret shows only after enough ShowCaret
					// calls to undo earlier HideCaret calls. Removing one call may leave it
					// hidden.
					WindowsAPI.ShowCaret((int)this.Handle);
					WindowsAPI.ShowCaret((int)this.Handle);
				}

				if (value == false)
				{
					// The text is kept before parsing because a failed parse sets DateTime to
					// null, which blanks the text. The warning is shown only when that blanking
					// changed something, so leaving an already blank box stays silent.
					var textBeforeParse = this.Text;
					this.DateTime = this.ParseDateTime();

					if (this.DateTime == null && this.Text != textBeforeParse)
					{
						if (this.RestoreInvalidDate)
						{
							this.DateTime = this.PreviousDate;
						}

						string text = "You have entered an invalid time";
						string title = "Invalid Time";

						var bt = BalloonTip.GetBallonTip();
						bt.Format(this, BalloonTipType.MessageBalloon, title, text, BalloonAlignment.BottomRight, BalloonTipIcon.Error);
						bt.Show();
					}
					else
					{
						var bt = BalloonTip.GetBallonTip();
						bt.Hide();
					}

					if (this.CommitControl() && this.hitEnter && !this.inCommitControlData && this.EditingControlDataGridView == null)
					{
						ControlTools.AdvanceFocus(this);
					}
				}
			}
		}

		/// <summary>
		/// On key press.
		/// </summary>
		/// <param name="e">
		/// The e.
		/// </param>
		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			var checkIsDirty = true;
			// Escape outside edit mode is checked for access without the dirty check.
			if (!this.EditMode && e.KeyChar == 27)
			{
				checkIsDirty = false;
			}

			if (!LanbeLia.Security.SecurityManager.HasAccess(this.SecurityItem, checkIsDirty))
			{
				e.Handled = true;
				return;
			}

			if (!e.Handled)
			{
				// cancel the carrige return and escape character
				if (e.KeyChar == '\r' || e.KeyChar == 27)
				{
					e.Handled = true;
				}

				if (!char.IsControl(e.KeyChar))
				{
					// The first character typed outside edit mode, or over a full selection,
					// starts from a blank "  :  " pattern.
					if (!this.EditMode || this.SelectionLength == Text.Length)
					{
						this.EditMode = true;
						this.Text = "  :  ";

						this.SelectionStart = 0;
						this.SelectionLength = this.Text.Length;
					}

					//--------hour---------------
					if (this.SelectionStart == 0)
					{
						// reject p-----or the a------- r
						if (e.KeyChar == 'p' || e.KeyChar == 'a' || e.KeyChar == 'P' || e.KeyChar == 'A')
						{
							e.Handled = true;
						}
						else if (((e.KeyChar != '0') && (e.KeyChar != '1')) && (e.KeyChar != '2'))
						{
							if (this.Text.Length > 0)
							{
								this.Text = "0" + this.Text.Substring(1);
								this.SelectionStart++;
							}
							else
							{
								this.Text = "0";
							}
						}
					}

					if (this.SelectionStart < this.Mask.Length && e.KeyChar != (char)Keys.Back)
					{
						// this will jump the ":" character
						if (this.Text.Length > this.SelectionStart)
						{
							if (this.Text[this.SelectionStart] == ':')
							{
								this.SelectionStart++;
							}
						}

						if (this.Text.Length > this.SelectionStart)
						{
							// this will jump to the next character after a double digit
							if (this.Text.Length == this.SelectionStart + 1 && this.Text[this.SelectionStart].Equals(' '))
							{
								this.SelectionStart++;
								this.SelectionLength = 0;
							}
							else if (this.Text[this.SelectionStart].Equals(' ') && (this.Text[this.SelectionStart + 1] == 'A' || this.Text[this.SelectionStart + 1] == 'P'))
							{
								this.SelectionStart++;
								this.SelectionLength = 2;
							}
						}
					}
				}
				else
				{
					if (!this.EditMode)
					{
						e.Handled = true;
					}
				}
			}

			if (!e.Handled)
			{
				base.OnKeyPress(e);
			}
		}

		/// <summary>
		/// On key down.
		/// </summary>
		/// <param name="e">
		/// The e.
		/// </param>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			if (!LanbeLia.Security.SecurityManager.HasAccess(this.SecurityItem))
			{
				e.Handled = true;
				return;
			}

			if (this.ReadOnly)
			{
				return;
			}

			if (e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back)
			{
				// Outside edit mode, Delete and Backspace are swallowed so the value cannot be
				// erased without entering edit mode.
				if (!this.EditMode)
				{
					e.Handled = true;
					return;
				}
			}

			if (e.KeyCode == Keys.Delete)
			{
				this.EditMode = true;
				this.DeleteSelection();
				e.Handled = true;
			}
			else if (e.KeyCode == Keys.Back)
			{
				this.EditMode = true;
				this.BackSelection();
				e.Handled = true;
			}

			switch (e.KeyCode)
			{
				case Keys.Escape:
					{
						e.Handled = true;

						// Setting RestoreValue before leaving edit mode routes the setter into its
						// restore branch.
						this.RestoreValue = true;
						this.EditMode = false;

						this.PaintControl();
					}

					return;
				case Keys.Return:
					{
						// hitEnter is true only while the toggle runs, so the EditMode setter
						// advances focus only for Enter, not for lost focus or a mouse click.
						this.hitEnter = true;
						e.Handled = true;

						this.EditMode = !this.EditMode;

						this.PaintControl();

						this.hitEnter = false;
					}

					return;
				case Keys.T:
				case Keys.N:
					// The current time is set without committing, so the host is told only when
					// edit mode ends.
					this.SetTime(System.DateTime.Now.TimeOfDay, false);
					e.Handled = true;
					break;
				case Keys.Add:
				case Keys.Oemplus:
					if (!this.EditMode)
					{
						this.EditMode = true;
						this.PaintControl();
					}

					if (this.EditMode)
					{
						if (this._DateTime != null)
						{
							var timeSpan = new TimeSpan(0, 1, 0);
							this.DateTime = this._DateTime.Value.Add(timeSpan);
							e.Handled = true;
						}
					}

					break;
				case Keys.Subtract:
				case Keys.OemMinus:
					if (!this.EditMode)
					{
						this.EditMode = true;
						this.PaintControl();
					}

					if (this.EditMode)
					{
						if (this._DateTime != null)
						{
							var timeSpan = new TimeSpan(0, -1, 0);
							// Adding the minute works on the whole DateTime, so 12:00 AM minus one
							// minute becomes 11:59 PM of the previous day. Nothing happens while
							// _DateTime is null.
							this.DateTime = this._DateTime.Value.Add(timeSpan);
							e.Handled = true;
						}
					}

					break;
				case Keys.A:
				case Keys.P:
					string TextBefore = this.Text;
					try
					{
						StringBuilder sb = new StringBuilder(this.Text.Trim());
						if (this.MaskFull)
						{
							// A full mask trims to "hh:mm tt", and its first six characters are
							// "hh:mm " followed by the new A or P and "M".
							this.Text = sb.ToString().Substring(0, 6) + e.KeyCode + "M";
						}
						else
						{
							// An empty box becomes "12:00 " plus the suffix, giving 12:00 AM or
							// 12:00 PM.
							if (sb.Length == 0)
							{
								sb.Append("12");
							}

							while (sb.Length < 6)
							{
								if (sb.Length == 2)
								{
									sb.Append(":");
								}
								else if (sb.Length == 5)
								{
									sb.Append(" ");
								}
								else
								{
									sb.Append("0");
								}
							}

							// Appending the Keys value adds its enum name, "A" or "P".
							sb.Append(e.KeyCode);
							sb.Append("M");

							this.Text = sb.ToString();
						}

						e.Handled = true;
					}
					catch
					{
						// Any failure, such as Substring running past the text, leaves the
						// previous text in place.
						this.Text = TextBefore;
					}

					break;
			}

			base.OnKeyDown(e);
		}

		/// <summary>
		/// The back selection.
		/// </summary>
		private void BackSelection()
		{
			if (this.SelectionStart >= this.Text.Length)
			{
				return;
			}

			int ss = this.SelectionStart;
			int sl = this.SelectionLength;

			if (this.Text.Length == 0)
			{
				return;
			}

			if (this.SelectionStart == 0 && this.SelectionLength == 0)
			{
				return;
			}

			if (this.SelectionStart == 0 && this.SelectionLength == this.Text.Length)
			{
				this.Text = string.Empty;
				return;
			}

			// A caret just after the colon only steps back over it and nothing is erased.
			if (this.SelectionLength == 0 && this.Text[this.SelectionStart - 1] == ':')
			{
				this.SelectionStart--;
				return;
			}

			if (this.SelectionLength == 0 && this.SelectionStart == 1)
			{
				this.Text = string.Empty;
				return;
			}

			// Backspace zero-fills instead of removing. For example, "12:34" with the caret at 4
			// becomes "12:04" with the caret at 3.
			if (this.SelectionLength == 0)
			{
				this.SelectionStart--;
				this.SelectionLength = 1;
			}

			string t = string.Empty;
			StringBuilder sb = new StringBuilder();

			sb.Append(this.Text.Substring(0, this.SelectionStart));

			sb.Append('0', this.SelectionLength);

			if (this.SelectionLength > 0)
			{
				sb.Append(this.Text.Substring(this.SelectionStart + this.SelectionLength, this.Text.Length - this.SelectionStart - this.SelectionLength));
			}
			else
			{
				sb.Append(this.Text.Substring(this.SelectionStart + 1));
			}

			t = sb.ToString();
			// If the colon was inside the zero-filled range, the third character is put back as
			// ":". For example, "12034" becomes "12:34".
			if (!t.Contains(":") && t.Length > 3)
			{
				t = t.Substring(0, 2) + ":" + t.Substring(3);
			}

			this.Text = t;

			if (sl == 0)
			{
				this.SelectionStart = Math.Max(0, ss - 1);
			}
			else
			{
				this.SelectionStart = Math.Max(0, ss);
			}
		}

		/// <summary>
		/// An action to delete the current insertion point's number.
		/// </summary>
		private void DeleteSelection()
		{
			string newText = string.Empty;
			int start = this.SelectionStart;
			int length = Math.Min(this.Text.Length, Math.Max(this.SelectionLength, 1));
			if (this.SelectionStart >= this.Text.Length)
			{
				return;
			}

			if (base.Text[this.SelectionStart].ToString() == ":")
			{
				this.SelectionStart++;
				start = this.SelectionStart;
			}

			if (char.IsDigit(base.Text[this.SelectionStart]))
			{
				// Delete removes digits and shifts the rest left, unlike Backspace, which fills
				// with zeros.
				newText = base.Text.Substring(0, this.SelectionStart) + base.Text.Substring(this.SelectionStart + length, base.Text.Length - this.SelectionStart - length);
				this.Text = newText;
				this.SelectionStart = start;
			}

			// A text left as only the blank pattern is reset to it with the caret at the start.
			if (base.Text.StartsWith("  :  "))
			{
				base.Text = "  :  ";
				this.SelectionStart = 0;
			}
		}

		/// <summary>
		/// On lost focus.
		/// </summary>
		/// <param name="e">
		/// The e.
		/// </param>
		protected override void OnLostFocus(EventArgs e)
		{
			base.OnLostFocus(e);

			this.EditMode = false;

			this.PaintControl();
		}

		/// <summary>
		/// The enter edit mode.
		/// </summary>
		/// <param name="keyChar">
		/// The key char.
		/// </param>
		public override void EnterEditMode(char keyChar)
		{
			if (this.EditMode)
			{
				return;
			}

			if (char.IsControl(keyChar))
			{
				return;
			}

			this.EditMode = true;
			if (!this.EditMode)
			{
				return;
			}

			this.SelectionStart = 0;
			this.SelectionLength = this.Text.Length;
			// The typed character replaces the whole text and the caret goes after it.
			this.Text = keyChar.ToString();

			this.SelectionStart = 1;

			this.PaintControl();
		}

		/// <summary>
		/// On mouse down.
		/// </summary>
		/// <param name="e">
		/// The e.
		/// </param>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			this.EditMode = true;
			this.PaintControl();
		}

		/// <summary>
		/// On enabled changed.
		/// </summary>
		/// <param name="e">
		/// The e.
		/// </param>
		protected override void OnEnabledChanged(EventArgs e)
		{
			base.OnEnabledChanged(e);
			this.PaintControl();

			if (this.AssociatedLabel != null)
			{
				this.AssociatedLabel.Enabled = this.Enabled;
			}
		}

		/// <summary>
		/// On got focus.
		/// </summary>
		/// <param name="e">
		/// The e.
		/// </param>
		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);

			if (!this.EditMode)
			{
				WindowsAPI.HideCaret((int)this.Handle);
			}

			this.PaintControl();
		}

		// prevent re-entry by using this variable

		/// <summary>
		/// The commit control.
		/// </summary>
		/// <returns>
		/// The <see cref="bool"/>.
		/// </returns>
		protected override bool CommitControl()
		{
			// Re-entrant calls, for example the host setting DateTimeWithCommit from inside
			// OnCommitControlData, return false without notifying again.
			if (this.inCommitControlData)
			{
				return false;
			}

			this.inCommitControlData = true;

			// When the top-level control is not a BRALANORForm, Cancel stays false, so the commit
			// counts as accepted without anyone being told.
			var e = new CancelEventArgs();
			if (this.TopLevelControl != null)
			{
				if (this.TopLevelControl is BRALANORForm)
				{
					ControlTools.RecordAction(this, "Begin Commit Control");

					BRALANORForm frm = this.TopLevelControl as BRALANORForm;
					frm.OnCommitControlData(this.PreviousDate, this, e);

					if (e.Cancel)
					{
						ControlTools.RecordAction(this, "Commit Control Cancelled");
						// A cancelled commit puts back the value captured when edit mode was
						// entered.
						this.DateTime = this.PreviousDate;
					}
					else
					{
						ControlTools.RecordAction(this, "Control Value Committed");
					}
				}
			}

			WindowsAPI.HideCaret((int)this.Handle);
			this.inCommitControlData = false;

			return !e.Cancel;
		}

		/// <summary>
		/// The parse date time.
		/// </summary>
		/// <returns>
		/// The <see cref="DateTime?"/>.
		/// </returns>
		private DateTime? ParseDateTime()
		{
			var dt = System.DateTime.Today;

			// DateTime.TryParse on a time-only string supplies today's date. That date is kept
			// only when _DateTime is null; otherwise the date of _DateTime is kept and only its
			// time of day is replaced. For example, day D at 09:00 plus the text "02:30 PM" gives
			// D at 14:30. The DateTime getter calls this, so reading the property also rewrites
			// _DateTime.
			if (!System.DateTime.TryParse(this.Text, out dt))
			{
				return null;
			}

			var ts = dt.TimeOfDay;

			if (this._DateTime != null)
			{
				this._DateTime = this._DateTime.ToType<DateTime>().Date + ts;
				return this._DateTime;
			}
			else
			{
				return dt;
			}
		}

		/// <summary>
		/// The date time to string.
		/// </summary>
		/// <param name="DateTime">
		/// The date time.
		/// </param>
		/// <param name="format">
		/// The format.
		/// </param>
		/// <returns>
		/// The <see cref="string"/>.
		/// </returns>
		private string DateTimeToString(DateTime? DateTime, string format)
		{
			if (DateTime == null)
			{
				// The blank pattern uses the culture's time separator to match the mask layout.
				return string.Format("  {0}     ", this.Culture.DateTimeFormat.TimeSeparator);
			}
			else
			{
				return DateTime.Value.ToString(format);
			}
		}

		/// <summary>
		/// The paint control.
		/// </summary>
		private void PaintControl()
		{
			// Order sets priority: disabled, then read-only, then focus, then missing access, then
			// required.
			if (!this.Enabled)
			{
				this.BackColor = BControlColors.DisabledBackColor;
				this.ForeColor = BControlColors.DisabledForeColor;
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
			else if (!SecurityManager.HasAccess(this.SecurityItem))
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

		/// <summary>
		/// The _ edit mode.
		/// </summary>
		private bool _EditMode;

		#region Interface methods that need no explanation.

		/// <summary>
		/// The enter edit mode.
		/// </summary>
		/// <param name="keyChar">
		/// The key char.
		/// </param>
		/// <exception cref="Exception">
		/// Some exception <c>Exception</c>.
		/// </exception>
		void IControlEdit.EnterEditMode(char keyChar)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		/// <summary>
		/// The enter edit mode.
		/// </summary>
		/// <exception cref="Exception">
		/// Some exception <c>Exception</c>.
		/// </exception>
		void IControlEdit.EnterEditMode()
		{
			throw new Exception("The method or operation is not implemented.");
		}

		/// <summary>
		/// The focus.
		/// </summary>
		/// <returns>
		/// The <see cref="bool"/>.
		/// </returns>
		/// <exception cref="Exception">
		/// some exception <c>Exception</c>.
		/// </exception>
		bool IControlEdit.Focus()
		{
			throw new Exception("The method or operation is not implemented.");
		}

		#endregion

		public void SetTime(TimeSpan? time, bool commitControl)
		{
			DateTime? dt = null;

			// this will set the control to edit mode
			if (!EditMode)
			{
				EditMode = true;
				PaintControl();
			}

			if (EditMode)
			{
				// The date of the current value is kept when there is one, otherwise today is
				// used. A null time gives a null result and clears the box.
				if (DateTime != null && time != null)
				{
					var date = DateTime.Value.Date;
					var t = time;
					dt = date + t;
				}
				else
				{
					var date = System.DateTime.Today;
					var t = time;
					dt = date + t;
				}
			}

			if (DateTime != dt)
			{
				DateTime = dt;
				if (commitControl)
				{
					EditMode = false;
					CommitControl();
				}
			}
			else
			{
				// An unchanged time leaves edit mode without committing. With commitControl false,
				// a changed time stays in edit mode.
				EditMode = false;
			}
		}
	}
}
