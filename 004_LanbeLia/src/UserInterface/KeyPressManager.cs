/*
 * Implements keyboard navigation for WinForms screens: arrow keys move focus to the nearest
 * eligible control by pixel position, Home and End jump to the top-left-most and the last control,
 * and key presses can also be turned into characters. HandleKeyPress is the entry point. It finds
 * the focused window through Win32, filters out excluded types, and lets a DataGridView, ListView
 * or ListBox keep keys it can still use. Otherwise it hands Home, End and arrows to ResolveIt.
 * ResolveIt builds candidate sets with the recursive ResolveArrowKeyPress or
 * ResolveHomeEndKeyPress walks, compares them in the top-level control's client coordinates from
 * GetCoordinates, and moves focus with FocusControl. The excludedControlTypes list, filled through
 * a virtual hook called by the constructor, is shared by HandleKeyPress and both layout walks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;
using MelveTor.Tools;
using LanbeLia.Interfaces;
using LanbeLia.Settings;
using LanbeLia.Controls;
using System.Runtime.InteropServices;
using LanbeLia.Controls.Common;
using LanbeLia.Dialog.Base;
using LanbeLia.Controls.Internal;
using LanbeLia.Controls.Base;
using LanbeLia.Controls.Wizard;

namespace LanbeLia.UserInterface
{
	/// <summary>
	/// Purpose:                 handles special key event logic across Winforms
	/// Notes: Use at client (winforms) level.  arrow keys moves focus based on position, not tab order logic
	/// </summary>
	public class KeyPressManager
	{
		/// <summary>
		/// Control types that are never navigation targets and get no navigation when focused. The
		/// list is checked both by exact type and by IsSubclassOf, so adding a base type here also
		/// excludes every type derived from it.
		/// </summary>
		protected List<Type> excludedControlTypes = new List<Type>();
		/// <summary>
		/// The virtual list builder runs from the constructor, so an override executes before the
		/// body of any derived constructor and must not rely on fields that constructor sets.
		/// </summary>
		public KeyPressManager()
		{
			this.OnBuildExcludedControlTypeList();
		}
        /// <summary>
        /// use this instead of Control.ModifierKeys because Caps doesn't account for changing state
        /// </summary>
		public static bool IsCapsLockKeyOn()
		{
			return Control.IsKeyLocked(Keys.Capital);
		}
        /// <summary>
        /// used to determine if valid characters for certain controls and if dialog should focus to next field within tabkeyfilter.
        /// </summary>
        public static bool IsCharacterKey(Keys key)
		{
			// Only Shift is cleared, so a key combined with Control or Alt keeps those high
			// modifier bits and fails the last range test. Ctrl+A is 0x20041, above OemBackslash,
			// and returns false, while Shift+A reduces to A (65) and returns true.
			key &= ~Keys.Shift;

			// The accepted bands are Space, D0 through Z (48 to 90), NumPad0 through Divide (96 to
			// 111) and Oem1 through OemBackslash (186 to 226). Everything between them, such as
			// function and navigation keys, is rejected.
			if (key < Keys.D0 && key != Keys.Space) { return false; }
			if (key > Keys.Z && key < Keys.NumPad0) { return false; }
			if (key > Keys.Divide && key < Keys.Oem1) { return false; }
			if (key > Keys.OemBackslash) { return false; }
			return true;
		}
        /// <summary>
        /// wrapper for converting keyeventargs to character taking into account Shift, Caps, and Control forced caps flag
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
		public static char GetCharFromKeyEvent(KeyEventArgs e)
		{
			// Case is decided here rather than in KeyToChar. Caps Lock sets the default, Shift
			// inverts it, and the ForceCaps setting overrides both. With Caps on and Shift held
			// the A key yields 'a'; with ForceCaps on it yields 'A' regardless.
			bool upper = IsCapsLockKeyOn();

			if (e.Shift)
			{
				upper = !upper;
			}

			if (ApplicationGlobal.ApplicationDatabaseSettings != null && ApplicationGlobal.ApplicationDatabaseSettings.ForceCaps)
			{
				upper = true;
			}

			// KeyToChar picks the symbol for shifted digits and punctuation. The case folding
			// below only changes letters, since ToUpper and ToLower leave symbols such as '!' as
			// they are.
			char keyChar = KeyToChar(e.KeyData, e.Shift);

			if (upper)
			{
				keyChar = keyChar.ToString().ToUpper()[0];
			}
			else
			{
				keyChar = keyChar.ToString().ToLower()[0];
			}

			return keyChar;
		}
        /// <summary>
        /// not so straightforward conversion logic - from Keys to char.  Shift & Caps not determined as it
        /// depends on rest of model.  NumLock only used to determine if number key was pressed, and nothing is to be done regards to number vs keypad.
        /// </summary>
        /// <param name="key"></param>
        /// <param name="shiftPressed"></param>
        /// <returns></returns>
		public static char KeyToChar(Keys key, bool shiftPressed)
		{
			char character = ' ';
			// charIndex is taken from the raw value before the modifier bits are cleared. The
			// letter and digit range tests below therefore see any Shift, Alt or Control bits,
			// while the numpad test and the symbol comparisons use the stripped key.
			int charIndex = (int)key;
			key &= ~Keys.Shift;
			key &= ~Keys.Alt;
			key &= ~Keys.Control;
			
			if ((key >= Keys.NumPad0) && (key <= Keys.NumPad9))
			{
				// NumPad0 to NumPad9 are 96 to 105, so subtracting 48 lands on the character codes
				// of '0' to '9'; NumPad7 (103) becomes 55, which is '7'.
				charIndex -= 48;
				return charIndex.ToType<char>();
			}
			// Letter keys A to Z have values 65 to 90. The case of the result follows shiftPressed
			// only: with Shift the first character of the enum name is used as it is (Keys.A gives
			// 'A'), otherwise it is lowercased. GetCharFromKeyEvent applies Caps Lock and
			// ForceCaps afterwards.
			if (charIndex >= 65 && charIndex <= 90)
			{
				bool upper = IsCapsLockKeyOn();

				if (shiftPressed)
				{
					upper = !upper;
				}

				if (shiftPressed)
				{
					character = key.ToString()[0];
				}
				else
				{
					character = key.ToString().ToLower()[0];
				}
			}
			else if ((charIndex >= 48 && charIndex <= 57) && !shiftPressed)
			{
				// The expression reduces to charIndex itself, so D0 to D9 (48 to 57) map straight
				// to '0' to '9'.
				character = (char)((48 + (charIndex - 48)));
			}
            
			else if (key == Keys.D1 & shiftPressed)
			{
				character = '!';
			}
			else if (key == Keys.D2 & shiftPressed)
			{
				character = '@';
			}
			else if (key == Keys.D3 & shiftPressed)
			{
				character = '#';
			}
			else if (key == Keys.D4 & shiftPressed)
			{
				character = '$';
			}
			else if (key == Keys.D5 & shiftPressed)
			{
				character = '%';
			}
			else if (key == Keys.D6 & shiftPressed)
			{
				character = '^';
			}
			else if (key == Keys.D7 & shiftPressed)
			{
				character = '&';
			}
			else if (key == Keys.D8 & shiftPressed)
			{
				character = '*';
			}
			else if (key == Keys.D9 & shiftPressed)
			{
				character = '(';
			}
			else if (key == Keys.D0 & shiftPressed)
			{
				character = ')';
			}
			else if (key == Keys.Multiply)
			{
				character = '*';
			}
			else if (key == Keys.Add)
			{
				character = '+';
			}
			else if (key == Keys.Subtract)
			{
				character = '-';
			}
			else if (key == Keys.Decimal)
			{
				character = '.';
			}
			else if (key == Keys.Divide)
			{
				character = '/';
			}
			else if (key == Keys.Oemtilde)
			{
				character = shiftPressed ? '~' : '`';
			}
			else if (key == Keys.OemMinus)
			{
				character = shiftPressed ? '_' : '-';
			}
			else if (key == Keys.OemPipe)
			{
				character = shiftPressed ? '|' : '\\';
			}
			else if (key == Keys.OemOpenBrackets)
			{
				character = shiftPressed ? '{' : '[';
			}
			else if (key == Keys.OemCloseBrackets)
			{
				character = shiftPressed ? '}' : ']';
			}
			else if (key == Keys.OemSemicolon)
			{
				character = shiftPressed ? ':' : ';';
			}
			else if (key == Keys.OemQuotes)
			{
				character = shiftPressed ? '"' : '\'';
			}
			else if (key == Keys.Oemcomma)
			{
				character = shiftPressed ? '<' : ',';
			}
			else if (key == Keys.OemPeriod)
			{
				character = shiftPressed ? '>' : '.';
			}
			else if (key == Keys.OemQuestion)
			{
				character = shiftPressed ? '?' : '/';
			} 
			else if (key == Keys.Oemplus)
			{
				character = shiftPressed ? '+' : '=';
			}
			else 
			{
				// Any other key falls back to converting its stripped numeric value with
				// ToType<char>.
				character = ((int)key).ToType<char>();
			}
			
			return character;
        }
		public static Control GetFocusedControl()
		{
			Control oFocusedControl = null;
			// GetFocus returns the native window that has keyboard focus. Control.FromHandle
			// returns null when that window is not itself a WinForms control, such as a native
			// child window hosted inside one, and then the control owning the parent handle is
			// used instead. The result is null when nothing has focus.
			IntPtr hWnd = WindowsAPI.GetFocus();
			if (hWnd != IntPtr.Zero)
			{
				oFocusedControl = Control.FromHandle(hWnd);

				if (oFocusedControl == null)
				{
					Control parent = Control.FromHandle(WindowsAPI.GetParent(hWnd));
					oFocusedControl = parent;
				}
			}
			return oFocusedControl;
		}
		/// <summary>
		/// ResolveIt raises this for arrow keys. It passes the chosen destination (null when none
		/// was found), the focused control, the key and a handled flag by reference. A handler that
		/// sets the flag keeps FocusControl from being called.
		/// </summary>
		public event KeyPressArrowKeyEvent KeyPressArrowKeyPress;
		/// <summary>
		/// Focuses the same control that the Home key would target. Nothing happens if the form has
		/// no eligible control.
		/// </summary>
		public virtual void FocusFirstControl(BRALANORForm form)
		{
			Control parentControl = form;
			Control oFocusControl = this.GetFirstControl(parentControl);
			if (oFocusControl != null)
			{
				FocusControl(oFocusControl);
			}
		}
		/// <summary>
		/// Returns the next tab-order stop inside the focused control's top-level window. When null
		/// is passed, the currently focused window is looked up; if that also fails, the result is
		/// null.
		/// </summary>
		public virtual Control GetNextFocusControl(Control focusedControl)
		{
			if (focusedControl == null)
			{
				focusedControl = GetFocusedControl();
			}

			if (focusedControl == null)
			{
				return null;
			}

			Control topLevelControl = focusedControl.TopLevelControl;
			
			Control nextControlInTabOrder = this.GetNextControlInTabOrder(focusedControl, topLevelControl);

			if (nextControlInTabOrder != null)
			{
				// Exactly one further step is taken past a BButton flagged SkipControlInDataEntry,
				// or past a lookup button that follows a focused text box. The control reached by
				// that extra step is returned without being tested again, and null is returned
				// when the tab order ends.
				if ((nextControlInTabOrder is BButton && (nextControlInTabOrder as BButton).SkipControlInDataEntry) || (focusedControl is TextBoxBase && (nextControlInTabOrder is BDateLookupButton || nextControlInTabOrder is BLookupButton)))
				{
					nextControlInTabOrder = this.GetNextControlInTabOrder(nextControlInTabOrder, topLevelControl);
					if (nextControlInTabOrder != null)
					{
						return nextControlInTabOrder;
					}
					return null;
				}
				return nextControlInTabOrder;
			}
			return null;
		}

		/// <summary>
		/// Take control of keyboard by not allowing user to pick between tab,enter, and arrow keys nor home and end
		/// </summary>
		/// <param name="e"></param>
		public virtual void HandleKeyPress(KeyEventArgs e)
		{
			// Filters are applied in order: page keys, split containers, excluded types and name
			// patterns, list controls, and only then layout navigation. Every early return leaves
			// e.Handled unchanged, so the key reaches the control normally.
			Control focusedControl = GetFocusedControl();
			if (focusedControl == null)
			{
				return;
			}

			// This is an exact type comparison: PageUp and PageDown are swallowed only for a
			// BTreeView itself, not for classes derived from it.
			if (focusedControl.GetType() == typeof(BTreeView))
			{
				if (e.KeyCode == Keys.Prior || e.KeyCode == Keys.Next)
				{
					e.Handled = true;
					return;
				}
			}
			else
			{
				// For other controls the page keys never reach layout navigation. A focused grid
				// gets HandleDataGridView for its side effect, the full-row column realignment;
				// its return value is ignored and the key is not marked handled.
				if (e.KeyCode == Keys.Prior || e.KeyCode == Keys.Next)
				{
					if (focusedControl is DataGridView)
					{
						HandleDataGridView(e, focusedControl);
					}
					return;
				}
				
			}
			
			// When a SplitContainer holds focus, focus is advanced repeatedly until it lands on
			// something else, focus is lost, or it returns to the starting container, which ends
			// what would otherwise be an endless loop. The key itself is not processed further.
			if (focusedControl.GetType().Equals(typeof(SplitContainer)))
			{
				Control originalFocusedControl = focusedControl;
				while (focusedControl.GetType().Equals(typeof(SplitContainer)))
				{
					ControlTools.AdvanceFocus(focusedControl);
					focusedControl = ControlManager.GetFocusedControl();
					if (focusedControl == null || focusedControl.Equals(originalFocusedControl))
						break;
				}
				return;
			}

			// Exact-type exclusion runs first, then the two name-based checks, then the slower
			// subclass scan over the same list.
			if (excludedControlTypes.Contains(focusedControl.GetType()))
			{
				return;
			}

			if (focusedControl.GetType().FullName.Contains("PropertyGridInternal"))
			{
				return;
			}

			if (focusedControl.GetType().FullName.Contains("DevExpress.XtraPrinting.Native.WinControls.ViewControl"))
			{
				return;
			}

			foreach (Type controlType in excludedControlTypes)
			{
				if (focusedControl.GetType().IsSubclassOf(controlType))
				{
					return;
				}
			}

			// A list control that can still use the key keeps it. The list handlers return false
			// only at an edge, so that focus can leave the list.
			if (HandledByListControl(e, focusedControl))
			{
				return;
			}

			switch (e.KeyCode)
			{
				case Keys.Home:
				case Keys.End:
				case Keys.Left :
				case Keys.Right:
				case Keys.Up:
				case Keys.Down:
					// Home, End and arrows are marked handled even when ResolveIt finds no
					// destination, so the focused control never sees them once this point is
					// reached. Other keys pass through untouched.
					this.ResolveIt(e, focusedControl);
					e.Handled = true;
					break;
			}
		}
        /// <summary>
        /// returns the first control closest to the origin.  home key then focuses at that control.
        /// </summary>
        /// <param name="currentControl"></param>
        /// <returns></returns>
		public virtual Control GetFirstControl(Control currentControl)
		{
			// Rows are keyed by Y, and each row holds its controls keyed by X, both in ascending
			// order. ResolveHomeEndKeyPress fills them in top-level client coordinates.
			SortedList<int, SortedList<int, Control>> items = new SortedList<int, SortedList<int, Control>>();

			this.ResolveHomeEndKeyPress(items, currentControl);

			if (items.Count == 0)
			{
				return null;
			}

			int firstSelectedItemIndex = 0;
			// -1 marks that no distance has been recorded yet; real distances are never negative.
			double minDistance = -1;

			for (int i = 0; i < items.Keys.Count; i++)
			{
				// Only the leftmost control of each row, the one with the smallest X, is a
				// candidate.
				Control c = items[items.Keys[i]].Values[0];

				Point coords = this.GetCoordinates(c);

				//ratio of x to y distance must be 1:3 for x 
				double distance = Math.Sqrt(Math.Pow(Convert.ToDouble(coords.X / 3), 2) + Math.Pow(Convert.ToDouble(coords.Y), 2));

				// Horizontal distance counts one third, using integer division before the
				// conversion. A control at (300, 10) scores sqrt(100² + 10²) ≈ 100.5 and loses to
				// one at (30, 90), which scores sqrt(10² + 90²) ≈ 90.6. On an exact tie the
				// earlier, higher row wins because the comparison is strict.
				if (distance < minDistance || minDistance == -1)
				{
					minDistance = distance;
					firstSelectedItemIndex = i;
				}
			}

			return items[items.Keys[firstSelectedItemIndex]].Values[0];
		}
        /// <summary>
        /// returns the last control in the last row.  end key then focuses at that control.        
        /// 
        /// on record forms and controls the view changes link is skipped
        /// </summary>
        /// <param name="currentControl"></param>
        /// <returns></returns>
		public virtual Control GetLastControl(Control currentControl)
		{
			SortedList<int, SortedList<int, Control>> items = new SortedList<int, SortedList<int, Control>>();

			this.ResolveHomeEndKeyPress(items, currentControl);

			if (items.Count == 0)
			{
				return null;
			}

			// The last row is the one with the greatest Y, and the last column is the greatest X
			// in it, so End targets the bottom row's rightmost control.
			int lastRowIndex = items.Count - 1;
			int lastColumnIndex = items[items.Keys[lastRowIndex]].Count - 1;

			Type tType = currentControl.GetType();
			// IsSubclassOf excludes the listed types themselves, so only classes derived from them
			// get the view-changes adjustment.
			if (tType.IsSubclassOf(typeof(RecordControl))
				|| tType.IsSubclassOf(typeof(RecordForm))
				|| tType.IsSubclassOf(typeof(PersistentForm))
				|| tType.IsSubclassOf(typeof(PersistentChildForm))
				|| tType.IsSubclassOf(typeof(RecordChildForm)))
			{
				if (items[items.Keys[lastRowIndex]].Values[lastColumnIndex] != null && items[items.Keys[lastRowIndex]].Values[lastColumnIndex] is BLinkLabel)
				{
					BLinkLabel link = (items[items.Keys[lastRowIndex]].Values[lastColumnIndex] as BLinkLabel);
					if (link != null)
					{
						// On record forms the view-changes link is stepped over. The code moves up
						// one row, and if that row holds exactly two controls it takes the left
						// one; otherwise it keeps the same column index, limited to that row's
						// last control.
						if(link.Name == "btnViewChanges" && items.Count >= 2)
						{
							// For example, if the link is alone in the last row, lastColumnIndex
							// is 0 and the first control of the row above is chosen. If the link
							// were third in its row (index 2) and the row above held five
							// controls, index 2 there would be chosen.
							lastRowIndex = items.Count - 2;
							if (items[items.Keys[lastRowIndex]].Count == 2)
							{
								lastColumnIndex = 0;
							}
							lastColumnIndex = Math.Min(lastColumnIndex, items[items.Keys[lastRowIndex]].Count - 1);
						}
					}
				}
			}

			return items[items.Keys[lastRowIndex]].Values[lastColumnIndex];
		}
		/// <summary>
		/// centralize device focus considerations for controls that need to somehow reselect in the event they are passed into
		/// the targetcontrol for moving focus away from a datagridview or listview or listbox.  makes sure datagridviews regain focus
		/// with highlighting.
		/// </summary>
		public void FocusControl(Control control)
		{ 
			try
			{
				// A failure to focus is ignored so that the per-type helpers below still run. They
				// give a grid or list a selected cell, row or item.
				control.Focus();
			}
			catch (Exception)
			{
			}
			if (control is DataGridView)
			{
				this.FocusDataGridView(control);
			}
			else if (control is ListView)
			{
				this.FocusListView(control);
			}
			else if (control is ListBox)
			{
				this.FocusListBox(control);
			}
			else if (control is BToggleTextBox)
			{
				BToggleTextBox toggleTextBox = control as BToggleTextBox;
				// A BToggleTextBox passes focus on to its EditControl when it has one.
				if (toggleTextBox.EditControl != null)
				{
					toggleTextBox.EditControl.Focus();
				}
			}
		}

		/// <summary>
		/// use this to define the various types of specially controlled controls
		/// </summary>
		protected virtual void OnBuildExcludedControlTypeList()
		{
			// Each type added here is removed from arrow and Home/End targets, and a focused
			// control of such a type, or of a derived type, gets no navigation in HandleKeyPress.
			// Because derived types are covered too, listing Panel or TreeView also covers their
			// subclasses. An override that wants to keep this default set should call the base
			// method.
			this.excludedControlTypes.Add(typeof(BRALANORForm));
			this.excludedControlTypes.Add(typeof(BRALANORUserControl));
			this.excludedControlTypes.Add(typeof(MainForm));
			this.excludedControlTypes.Add(typeof(TreeView));
			this.excludedControlTypes.Add(typeof(BTreeView));
			this.excludedControlTypes.Add(typeof(ToolStrip));
			this.excludedControlTypes.Add(typeof(MenuStrip));
			this.excludedControlTypes.Add(typeof(SplitContainer));
			this.excludedControlTypes.Add(typeof(Panel));
			this.excludedControlTypes.Add(typeof(BevelLine));
			this.excludedControlTypes.Add(typeof(BLabel));
			this.excludedControlTypes.Add(typeof(BPanel));
			this.excludedControlTypes.Add(typeof(ReadOnlyDropDownButton));
			this.excludedControlTypes.Add(typeof(ScrollingLabel));
			this.excludedControlTypes.Add(typeof(WebBrowser));
			this.excludedControlTypes.Add(typeof(MonthCalendar));
		}

		/// <summary>
		/// Returns true to reject nextControl as a destination for the given key.
		/// </summary>
		protected virtual bool SkipControl(Keys key, Control focusedControl, Control nextControl)
		{
			//in a column
			//skip controls 6 pixels away from top on down arrow
			if (key == Keys.Down)
			{
				// Down needs the candidate's top edge more than 6 pixels below the focused
				// control's top. With the focused control at Y=100, a candidate at Y=106 is
				// skipped and one at Y=107 is kept.
				if (this.GetCoordinates(nextControl).Y <= this.GetCoordinates(focusedControl).Y+6)
				{
					return true;
				}
			}
			else if (key == Keys.Up)
			{
				// Up has no tolerance: any candidate whose top is strictly above the focused top
				// qualifies.
				if (this.GetCoordinates(nextControl).Y >= this.GetCoordinates(focusedControl).Y)
				{
					return true;
				}
			}
			else if (key == Keys.Left)
			{
				// Left and Right need the candidate to lie strictly on that side by X and to
				// overlap the focused control vertically, edges included. With the focused control
				// spanning Y 100 to 120, a candidate spanning 118 to 140 overlaps and is kept,
				// while one starting at 121 is skipped.
				if (this.GetCoordinates(nextControl).X >= this.GetCoordinates(focusedControl).X)
				{
					return true;
				}
				int focusedControlYStart = this.GetCoordinates(focusedControl).Y;
				int focusedControlYEnd = this.GetCoordinates(focusedControl).Y + focusedControl.Height;
				int nextControlYStart = this.GetCoordinates(nextControl).Y;
				int nextControlYEnd = this.GetCoordinates(nextControl).Y + nextControl.Height;
				if ((nextControlYStart >= focusedControlYStart && nextControlYStart <= focusedControlYEnd) ||         //next control begins within bounds of current control or
					(nextControlYEnd >= focusedControlYStart && nextControlYEnd <= focusedControlYEnd) ||              //next control ends with bounds of current control OR
					(nextControlYStart <= focusedControlYStart && nextControlYEnd >= focusedControlYEnd))			//next control spans past above and below
				{
					return false;
				}
				else
				{
					return true;
				}
			}
			else if (key == Keys.Right)
			{
				if (this.GetCoordinates(nextControl).X <= this.GetCoordinates(focusedControl).X)
				{
					return true;
				}
				int focusedControlYStart = this.GetCoordinates(focusedControl).Y;
				int focusedControlYEnd = this.GetCoordinates(focusedControl).Y + focusedControl.Height;
				int nextControlYStart = this.GetCoordinates(nextControl).Y;
				int nextControlYEnd = this.GetCoordinates(nextControl).Y + nextControl.Height;

				if ((nextControlYStart >= focusedControlYStart && nextControlYStart <= focusedControlYEnd) ||         //next control begins within bounds of current control or
					(nextControlYEnd >= focusedControlYStart && nextControlYEnd <= focusedControlYEnd) ||              //next control ends with bounds of current control OR
					(nextControlYStart <= focusedControlYStart && nextControlYEnd >= focusedControlYEnd))			//next control spans past above and below
				{
					return false;
				}
				else
				{
					return true;
				}
			}
			// Home, End and all other keys reject nothing.
			return false;
		}

		/// <summary>
		/// Walks recursively from the top-level control, collecting valid destinations into items
		/// keyed by distance, so that Values[0] is the nearest. Only leaf controls and grids are
		/// added; other containers are descended into but never become destinations themselves.
		/// </summary>
		protected virtual void ResolveArrowKeyPress(Keys keyCode, SortedList<double, Control> items, Control focusedControl, Control nextControl)
		{
			if (!nextControl.Visible)
			{
				return;
			}
			for (int i = 0; i < nextControl.Controls.Count; i++)
			{
				Control c = nextControl.Controls[i];

				// Grids are not descended into, so a grid counts as one control and its child
				// controls are never candidates.
				if (c.Visible && c.Controls.Count >= 1 && !(c is BDataGridViewEdit) && !(c is DataGridView))
				{
					this.ResolveArrowKeyPress(keyCode, items, focusedControl, c);
				}
				// A BLinkLabel with TabStop off is never a destination. Radio buttons and both
				// lookup button types qualify even when TabStop is false.
				if (c is BLinkLabel && !((c as BLinkLabel).TabStop)) //Do not include as valid destination if :tab False
				{
				}
				else if (c.TabStop || c is BRadioButton || c is BLookupButton || c is BDateLookupButton)
				{
					//conditions to meet for valid arrow control destinations
					if (c.Enabled && c.Visible)
					{
						Form parentForm = null;
						IMainControl activeMainControl = null;
						if (ApplicationGlobal.MainForm != null)
						{
							parentForm = ApplicationGlobal.MainForm.ParentForm;
							activeMainControl = ApplicationGlobal.MainForm.ActiveView;
						}
						// When the focused control is named dataGridViewRecords (compared without
						// case), sits in the main form's parent form, and the active view is a
						// TableView, Down adds no candidates at all.
						if (focusedControl.FindForm() == parentForm && activeMainControl is TableView && focusedControl.Name.ToLower() == "dataGridViewRecords".ToLower() && keyCode == Keys.Down)
						{
							//on table view dataGridViewRecords down arrow is handled within that control.
						}
						else
						{
							// SkipControl applies the direction filter, and the focused control is
							// never its own destination.
							if (!SkipControl(keyCode, focusedControl, c) && (!focusedControl.Equals(c)))
							{
								//container of type x that is not handled as a single entity for next control consideration.
								//and these guys are not valid destinations and so fail to be added into the count.
								if (c.Controls.Count<=0 ||  (c is BDataGridViewEdit || c is DataGridView))
								{
									if (!excludedControlTypes.Contains(c.GetType()))
									{
										//skip ahead with empty editor that is readonly cause it's invisible.
										if (!(c is BDataGridViewEdit) || (c as BDataGridViewEdit).ShowNewRowString || ((c as BDataGridViewEdit).Rows.Count != 0 ))
										{
											//skip controls where underlying control is told to which cannot receive focus ie. subtypes
											//of base types.
											bool hideControl = false;
											foreach (Type controlType in excludedControlTypes)
											{
												if (c.GetType().IsSubclassOf(controlType))
												{
													hideControl = true;
													break;
												}
											}

											if (!hideControl)
											{

												MainForm mainForm = ControlManager.GetMainForm();
												//destination control is found within tree under edit.  not supported because user cannot move arrow focus under tree ui
												//in demand style control actions like cancel or explore.  this may need to be revisited for projects in the future.
												if (mainForm == null || 
													mainForm.Startup == null || 
													mainForm.Tree == null || mainForm.Tree.Nodes.Count == 0 || 
													(
														//not a source control outside the tree with a destination inside the tree
														!(
															mainForm.Startup.GetTreeUserControl() != null && 
															mainForm.TopLevelControl == c.TopLevelControl && 
															!string.IsNullOrEmpty(focusedControl.Name) &&
															mainForm.Startup.GetTreeUserControl().Controls.Find(focusedControl.Name, true).Length  == 0 &&
															!string.IsNullOrEmpty(c.Name) &&
															mainForm.Startup.GetTreeUserControl().Controls.Find(c.Name, true).Length > 0) &&
														//nor the same for the second tree
														!(
															mainForm.Startup.GetTreeUserControl2() != null &&
															mainForm.TopLevelControl == c.TopLevelControl &&
															!string.IsNullOrEmpty(focusedControl.Name) &&
															mainForm.Startup.GetTreeUserControl2().Controls.Find(focusedControl.Name, true).Length == 0 &&
															(
																string.IsNullOrEmpty(c.Name) || 
																(
																	!string.IsNullOrEmpty(c.Name) && 
																	mainForm.Startup.GetTreeUserControl2().Controls.Find(c.Name, true).Length > 0
																)
															)
														)))
												{

													double distance = 0;
													Point? labelCoords = null;
													Point focusedControlCoords = this.GetCoordinates(focusedControl);
													Point coords = this.GetCoordinates(c);
													if (c is IControlUsesAssociatedLabel)
													{
														IControlUsesAssociatedLabel aControl = c as IControlUsesAssociatedLabel;
														if (aControl.AssociatedLabel != null)
														{
															labelCoords = this.GetCoordinates(aControl.AssociatedLabel);
														}
													}

													// The measured point is the candidate's nearest
													// corner. Horizontally it is the right edge, capped
													// at the focused X, when the candidate lies to the
													// left; otherwise it is the left edge, or the
													// associated label's left edge when the label sits
													// further left. Vertically it is the bottom edge,
													// capped at the focused Y, when the candidate is
													// above; otherwise it is the top.
													int rightX;
													int leftX; 
													if(focusedControlCoords.X >= coords.X)
													{
														rightX = focusedControlCoords.X;
														leftX = Math.Min(coords.X + c.Width, focusedControlCoords.X);											
													}
													else
													{
														rightX = Math.Min(focusedControlCoords.X + focusedControl.Width, coords.X);
														leftX = coords.X;
														if (labelCoords != null)
														{
															if (labelCoords.Value.X < coords.X)
															{
																leftX = labelCoords.Value.X;
															}
														}
													}

													int topY;
													int bottomY;

													if(focusedControlCoords.Y >= coords.Y)
													{
														topY = focusedControlCoords.Y;
														bottomY = Math.Min(coords.Y + c.Height, focusedControlCoords.Y);
													}
													else
													{
														topY = Math.Min(focusedControlCoords.Y + focusedControl.Height, coords.Y);
														bottomY = coords.Y;
													}

													// Example for Left: focused control at (200, 100),
													// candidate at (50, 100) and 100 wide. leftX =
													// min(150, 200) = 150 and bottomY = min(100 +
													// height, 100) = 100, so the distance is 50,
													// measured to the candidate's right edge rather than
													// its origin.
													coords = new Point(leftX, bottomY);

													// Every branch computes the same Euclidean distance
													// from the focused control's top-left corner to that
													// point. Because of the absolute values, the order
													// of subtraction makes no difference.
													if (keyCode == Keys.Up)
													{
														decimal xvalue = Math.Abs(focusedControlCoords.X - coords.X);
														decimal yvalue = Math.Abs(focusedControlCoords.Y - coords.Y);
														distance = Math.Sqrt(Math.Pow(Convert.ToDouble(xvalue), 2) + Math.Pow(Convert.ToDouble(yvalue), 2));
													}
													else if (keyCode == Keys.Down)
													{
														decimal xvalue = Math.Abs(focusedControlCoords.X - coords.X);
														decimal yvalue = Math.Abs(coords.Y - focusedControlCoords.Y);
														distance = Math.Sqrt(Math.Pow(Convert.ToDouble(xvalue), 2) + Math.Pow(Convert.ToDouble(yvalue), 2));
													}
													else if (keyCode == Keys.Left)
													{
														decimal xvalue = Math.Abs(focusedControlCoords.X - coords.X);
														decimal yvalue = 0;
														if(focusedControlCoords.Y < coords.Y)
														{
															yvalue = Math.Abs(coords.Y - focusedControlCoords.Y);
														}
														else
														{
															yvalue = Math.Abs(focusedControlCoords.Y - coords.Y);
														}
														distance = Math.Sqrt(Math.Pow(Convert.ToDouble(xvalue), 2) + Math.Pow(Convert.ToDouble(yvalue), 2));
													}
													else if (keyCode == Keys.Right)
													{
														decimal xvalue = Math.Abs(focusedControlCoords.X - coords.X);															
														decimal yvalue = 0;
														if(focusedControlCoords.Y < coords.Y)
														{
															yvalue = Math.Abs(coords.Y - focusedControlCoords.Y);
														}
														else
														{
															yvalue = Math.Abs(focusedControlCoords.Y - coords.Y);
														}
														distance = Math.Sqrt(Math.Pow(Convert.ToDouble(xvalue), 2) + Math.Pow(Convert.ToDouble(yvalue), 2));
													}

													// When two candidates are exactly the same distance
													// away, the first one found in the walk is kept and
													// the other is dropped.
													if (!items.ContainsKey(distance))
													{
														items.Add(distance, c);
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Walks recursively and indexes each enabled, visible tab stop that is not of an excluded
		/// type, by its Y and then its X position. Children are indexed before the control that
		/// contains them, and the recursion does not check the container's own state. When two
		/// controls share a position, the first one indexed keeps it.
		/// </summary>
		protected virtual void ResolveHomeEndKeyPress(SortedList<int, SortedList<int, Control>> items, Control nextControl)
		{
			if (nextControl == null)
			{
				return;
			}
			for (int i = 0; i < nextControl.Controls.Count; i++)
			{
				Control c = nextControl.Controls[i];
				
				if (c.Controls.Count >= 1)
				{
					this.ResolveHomeEndKeyPress(items, c);
				}
				//next control is a control that could receive focus
				if (c.TabStop && c.Enabled && c.Visible && !excludedControlTypes.Contains(c.GetType()))
				{
					//are we to include this control in our index?
					bool hideControl = false;
					foreach (Type controlType in excludedControlTypes)
					{
						if (c.GetType().IsSubclassOf(controlType))
						{
							hideControl = true;
							break;
						}
					}
					//found on screen and index it
					if (!hideControl)
					{
						Point coords = this.GetCoordinates(c);
						//this y coordinate is not registered yet?
						if (!items.ContainsKey(coords.Y))
						{
							//yes add this y coordinate and x coordinate and control into the rows / columns
							items.Add(coords.Y, new SortedList<int, Control>());
							items[coords.Y].Add(coords.X, c);
						}
						else
						{
							//no add the next column index up if it already hasn't been placed.
							if (!items[coords.Y].ContainsKey(coords.X))
							{
								items[coords.Y].Add(coords.X, c);
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// get the right tab order control if available
		/// </summary>
		/// <param name="control"></param>
		/// <param name="parent"></param>
		/// <returns></returns>
		private Control GetNextControlInTabOrder(Control control, Control parent)
		{
			// A null control or parent yields null. parent.GetNextControl advances through
			// parent's descendants in tab order, so the search may leave the original control's
			// container.
			if (control == null || parent == null)
			{
				return null;
			}

			Control next = control;
			bool isRadioButtonOption = false;
			do
			{
				isRadioButtonOption = false;
				// A visible container is entered first. Its children are tried in tab order, and
				// the method returns the first that is a tab stop, enabled and visible, or else
				// the first such control found by recursing into a child.
				if (next != null && next.Visible && next.Controls.Count > 0)
				{
					Control firstChild = next.GetNextControl(null, true);

					while (firstChild != null)
					{
						if (firstChild.TabStop && firstChild.Enabled && firstChild.Visible)
						{
							return firstChild;
						}

						Control subTabOrderControl = this.GetNextControlInTabOrder(firstChild, next);

						if (subTabOrderControl != null)
						{
							return subTabOrderControl;
						}

						firstChild = next.GetNextControl(firstChild, true);
					}
				}
				next = parent.GetNextControl(next, true);
				if (next == null)
					return null;

				// Radio buttons that share the original control's parent are passed over, so a
				// radio group counts as a single stop and the next stop after the group is
				// returned.
				if (control is BRadioButton && next is BRadioButton && next.Parent == control.Parent)
				{
					isRadioButtonOption = true;
				}
				else if (next.TabStop && next.Enabled && next.Visible)
				{
					return next;
				}
				if (next == null)
					break;
			} while ((!next.TabStop || !next.Enabled || !next.Visible)	|| isRadioButtonOption);
			return null;
		}

		#region internal listview logic
		/// <summary>
		/// Returns true when the focused grid, list view or list box should keep the key, which
		/// makes HandleKeyPress stop without moving focus.
		/// </summary>
		private bool HandledByListControl(KeyEventArgs e, Control focusedControl)
		{
			if (focusedControl is DataGridView)
			{
				return this.HandleDataGridView(e, focusedControl);
			}
			else if (focusedControl is ListView)
			{
				return this.HandleListView(e, focusedControl);
			}
			else if (focusedControl is ListBox)
			{
				return this.HandleListBox(e, focusedControl);
			}
			return false;
		}

		private bool HandleListView(KeyEventArgs e, Control focusedControl)
		{
			ListView list = focusedControl as ListView;
			// Enter, Escape and Space always stay with the list, and so does every key when zero
			// or several items are selected.
			if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Escape || e.KeyCode == Keys.Space)
			{
				return true;
			}

			if (list.SelectedIndices.Count != 1)
			{
				return true;
			}
			int _selectedIndex = list.SelectedIndices[0];
			// When groups are shown, the selected item's position is recomputed as the number of
			// items in the preceding groups plus its position within its own group. Selecting the
			// second item of group 1, when group 0 holds three items, gives 3 + 1 = 4.
			if (list.Groups != null && list.Groups.Count > 0 && list.SelectedItems.Count >= 1 && list.SelectedItems[0].Group != null)
			{
				int groupIndex = list.Groups.IndexOf(list.SelectedItems[0].Group);
				int itemGroupIndex = list.SelectedItems[0].Group.Items.IndexOf(list.SelectedItems[0]);

				int actualItemIndex = 0;
				for (int i = 0; i < groupIndex; i++)
				{
					actualItemIndex += list.Groups[i].Items.Count;
				}
				actualItemIndex += itemGroupIndex;
				_selectedIndex = actualItemIndex;
			}

			// Up and Home leave the list only from the first item, and Down and End only from the
			// last. Left and Right always fall through to layout navigation.
			switch (e.KeyCode)
			{
				case Keys.Home:
				case Keys.Up:
					if (_selectedIndex != 0)
					{
						return true;
					}
					break;
				case Keys.End:
				case Keys.Down:
					if (_selectedIndex != list.Items.Count - 1)
					{
						return true;
					}
					break;
			}
			return false;
		}

		private bool HandleListBox(KeyEventArgs e, Control focusedControl)
		{
			ListBox list = focusedControl as ListBox;
			if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Escape || e.KeyCode == Keys.Space)
			{
				return true;
			}

			if (list.SelectedIndices.Count != 1)
			{
				return true;
			}
			// Same edge rule as the list view, without groups: Up and Home give up the key only at
			// index 0, and Down and End only at the last index.
			switch (e.KeyCode)
			{
				case Keys.Home:
				case Keys.Up:
					if (list.SelectedIndices[0] != 0)
					{
						return true;
					}
					break;
				case Keys.End:
				case Keys.Down:
					if (list.SelectedIndices[0] != list.Items.Count - 1)
					{
						return true;
					}
					break;
			}
			return false;
		}
		#endregion
		#region internal datagridview logic
		private bool HandleDataGridView(KeyEventArgs e, Control focusedControl)
		{
			DataGridView grid = focusedControl as DataGridView;
			// Enter, Escape and Space always stay with the grid.
			if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Escape || e.KeyCode == Keys.Space)
			{
				return true;
			}
			// For grids other than BDataGridViewEdit, Home and End are decided here. A grid inside
			// a TableView at any depth keeps them; other grids keep them unless the selected row
			// is already the first (Home) or the last (End). With nothing selected the row index
			// stays -1, so both keys are kept while the grid has rows, and an empty grid gives up
			// both.
			if (!(grid is BDataGridViewEdit))
			{
				if (e.KeyCode == Keys.Home || e.KeyCode == Keys.End)
				{
					bool inTableView = false;
					for(Control parentControl = grid.Parent; parentControl != null; parentControl = parentControl.Parent)
					{
						if(parentControl is TableView)
						{							
							inTableView = true;
							break;
						}
					}
					if(inTableView)
					{
						return true;
					}

					int selectedRowIndex = -1;
					if (grid.SelectedCells.Count > 0)
					{
						selectedRowIndex = grid.SelectedCells[0].RowIndex;
					}
					else if (grid.SelectedRows.Count > 0)
					{
						selectedRowIndex = grid.SelectedRows[0].Index;
					}
					if (e.KeyCode == Keys.Home && selectedRowIndex != 0 && grid.Rows.Count > 0)
					{
						return true;
					}
					else if (e.KeyCode == Keys.End && grid.Rows.Count > 0 && selectedRowIndex != grid.Rows.Count - 1)
					{
						return true;
					}
					return false;
				}
			}
			// An editable grid without exactly one selected row (full-row mode) or cell (cell
			// mode) keeps every key. A read-only grid with nothing selected gives the key up
			// instead.
			if ((grid.SelectionMode == DataGridViewSelectionMode.FullRowSelect && grid.SelectedRows.Count != 1) ||
				(grid.SelectionMode == DataGridViewSelectionMode.CellSelect && grid.SelectedCells.Count != 1))
			{
				if (!(grid.ReadOnly))
				{
					return true;
				}
			}
			if (grid.ReadOnly)
			{
				switch (grid.SelectionMode)
				{
					case DataGridViewSelectionMode.CellSelect:
						if (grid.SelectedCells.Count == 0)
						{
							return false;
						}
						break;
					case DataGridViewSelectionMode.FullRowSelect:
						if (grid.SelectedRows.Count == 0)
						{
							return false;
						}
						break;
				}
			}

			// The remaining keys are kept while the selection can still move in that direction and
			// released at the edge, so focus moves to the neighbouring control. Other selection
			// modes fall through and release the key.
			switch (e.KeyCode)
			{
				case Keys.Home:
				case Keys.End:
					switch (grid.SelectionMode)
					{
						case DataGridViewSelectionMode.CellSelect:
							int selectedRowIndex = -1;
							if (grid.SelectedCells.Count > 0)
							{
								selectedRowIndex = grid.SelectedCells[0].RowIndex;
							}
							else if (grid.SelectedRows.Count > 0)
							{
								selectedRowIndex = grid.SelectedRows[0].Index;
							}
							if (e.KeyCode == Keys.Home && selectedRowIndex != 0 && grid.Rows.Count > 0)
							{
								return true;
							}
							else if (e.KeyCode == Keys.End && grid.Rows.Count > 0 && selectedRowIndex != grid.Rows.Count - 1)
							{
								return true;
							}
							return false;
					}
					break;
				case Keys.Prior:
				case Keys.Up:
					switch (grid.SelectionMode)
					{
						case DataGridViewSelectionMode.CellSelect:
							// Cell mode releases Up and PageUp only on the first row.
							if (grid.SelectedCells[0].RowIndex != 0)
							{
								return true;
							}
							break;
						case DataGridViewSelectionMode.FullRowSelect:
							// Before the row check, a full-row BDoubleBufferDataGridView moves
							// CurrentCell according to its horizontal scroll position. Columns are
							// put in DisplayIndex order, and the widths of those whose cell is
							// visible are summed into rightDelta until a column's right edge
							// reaches HScrollBar.Value. The cell of the following column, skipping
							// invisible ones, becomes current.
							BDoubleBufferDataGridView bDoubleBufferDataGridView = grid as BDoubleBufferDataGridView;
							if (bDoubleBufferDataGridView != null && bDoubleBufferDataGridView.CurrentCell != null)
							{
								DataGridViewColumn[] sortedColumns = new DataGridViewColumn[bDoubleBufferDataGridView.Columns.Count];
								foreach (DataGridViewColumn column in bDoubleBufferDataGridView.Columns)
								{
									sortedColumns[column.DisplayIndex] = column;
								}
								int rightDelta = 0;
								for (int i = 0; i < sortedColumns.Length; i++)
								{
									DataGridViewCell c1 = bDoubleBufferDataGridView.Rows[bDoubleBufferDataGridView.CurrentCell.RowIndex].Cells[sortedColumns[i].Index];
									if (c1.Visible)
									{
										//not out of bounds to the left
										if (rightDelta + sortedColumns[i].Width >= bDoubleBufferDataGridView.HScrollBar.Value)
										{
											// Example with three visible columns, each 100 wide,
											// and a scroll value of 150: column 0 ends at 100 (<
											// 150), so rightDelta becomes 100; column 1 ends at
											// 200 (≥ 150), so the cell in column 2 is made
											// current.
											DataGridViewCell c = bDoubleBufferDataGridView.Rows[bDoubleBufferDataGridView.CurrentCell.RowIndex].Cells[sortedColumns[Math.Min(i+1, sortedColumns.Length-1)].Index];
											while (c != null && !c.Visible)
											{
												if (i >= sortedColumns.Length)
												{
													break;
												}
												i++;
												c = bDoubleBufferDataGridView.Rows[bDoubleBufferDataGridView.CurrentCell.RowIndex].Cells[sortedColumns[Math.Min(i+1, sortedColumns.Length-1)].Index];
											}
											// When the scroll value falls exactly on a column
											// boundary and that column plus the next are wider
											// than the grid, the earlier column is chosen instead.
											// With a scroll value of 100 and a grid 250 wide,
											// rightDelta is 100 at column 1, and 100 + 100 + 100 =
											// 300 > 250 selects column 1.
											if (rightDelta == bDoubleBufferDataGridView.HScrollBar.Value && Math.Min(i + 1, sortedColumns.Length - 1) >= 1)
											{												
												if (rightDelta + sortedColumns[Math.Min(i + 1, sortedColumns.Length - 1) - 1].Width + sortedColumns[Math.Min(i + 1, sortedColumns.Length - 1)].Width > bDoubleBufferDataGridView.Width)
												{
													DataGridViewCell innerCell = bDoubleBufferDataGridView.Rows[bDoubleBufferDataGridView.CurrentCell.RowIndex].Cells[sortedColumns[Math.Min(i + 1, sortedColumns.Length - 1) - 1].Index];
													//isn't selectable for some reason
													if(!innerCell.Visible)
													{
														break;
													}
													bDoubleBufferDataGridView.CurrentCell = innerCell;
													break;
												}
												else
												{
													if (!c.Visible)
													{
														break;
													}
													bDoubleBufferDataGridView.CurrentCell = c;
													break;
												}
											}
											if (!c.Visible)
											{
												break;
											}
											bDoubleBufferDataGridView.CurrentCell = c;
											break;
										}
										rightDelta += sortedColumns[i].Width;
									}
								}
							}
							// Full-row mode releases Up and PageUp only when the selected row is
							// row 0.
							if (grid.SelectedRows[0].Index != 0)
							{
								return true;
							}
							break;
					}
					break;
				case Keys.Next:
				case Keys.Down:
					switch (grid.SelectionMode)
					{
						case DataGridViewSelectionMode.CellSelect:
							if (grid.SelectedCells[0].RowIndex != grid.RowCount - 1)
							{
								return true;
							}
							break;
						case DataGridViewSelectionMode.FullRowSelect:
							// Same realignment as for Up, except that in the case where two
							// columns do not fit, CurrentCell is set to c1, the visible cell at
							// which the scan stopped.
							BDoubleBufferDataGridView bDoubleBufferDataGridView = grid as BDoubleBufferDataGridView;
							if (bDoubleBufferDataGridView != null && bDoubleBufferDataGridView.CurrentCell != null)
							{
								DataGridViewColumn[] sortedColumns = new DataGridViewColumn[bDoubleBufferDataGridView.Columns.Count];
								foreach (DataGridViewColumn column in bDoubleBufferDataGridView.Columns)
								{
									sortedColumns[column.DisplayIndex] = column;
								}
								int rightDelta = 0;
								for (int i = 0; i < sortedColumns.Length; i++)
								{
									DataGridViewCell c1 = bDoubleBufferDataGridView.Rows[bDoubleBufferDataGridView.CurrentCell.RowIndex].Cells[sortedColumns[i].Index];
									if (c1.Visible)
									{
										//not out of bounds to the left
										if (rightDelta + sortedColumns[i].Width >= bDoubleBufferDataGridView.HScrollBar.Value)
										{
											DataGridViewCell c = bDoubleBufferDataGridView.Rows[bDoubleBufferDataGridView.CurrentCell.RowIndex].Cells[sortedColumns[Math.Min(i+1, sortedColumns.Length-1)].Index];
											while (c != null && !c.Visible)
											{
												if (i >= sortedColumns.Length)
												{
													break;
												}
												i++;
												c = bDoubleBufferDataGridView.Rows[bDoubleBufferDataGridView.CurrentCell.RowIndex].Cells[sortedColumns[Math.Min(i+1, sortedColumns.Length-1)].Index];
											}
											if (rightDelta == bDoubleBufferDataGridView.HScrollBar.Value && Math.Min(i + 1, sortedColumns.Length - 1) >= 1)
											{
												if (rightDelta + sortedColumns[Math.Min(i + 1, sortedColumns.Length - 1) - 1].Width + sortedColumns[Math.Min(i + 1, sortedColumns.Length - 1)].Width > bDoubleBufferDataGridView.Width)
												{
													DataGridViewCell innerCell = bDoubleBufferDataGridView.Rows[bDoubleBufferDataGridView.CurrentCell.RowIndex].Cells[sortedColumns[Math.Min(i + 1, sortedColumns.Length - 1) - 1].Index];
													//isn't selectable for some reason
													if(!innerCell.Visible)
													{
														break;
													}
													bDoubleBufferDataGridView.CurrentCell = c1;
													break;
												}
												else
												{
													//isn't selectable for some reason
													if(!c.Visible)
													{
														break;
													}
													bDoubleBufferDataGridView.CurrentCell = c;
													break;
												}
											}
											//isn't selectable for some reason
											if(!c.Visible)
											{
												break;
											}
											bDoubleBufferDataGridView.CurrentCell = c;
											break;
										}
										rightDelta += sortedColumns[i].Width;
									}
								}
							}
							// Down and PageDown are released only on the last row.
							if (grid.SelectedRows[0].Index != grid.RowCount - 1)
							{
								return true;
							}
							break;
					}
					break;
				case Keys.Left:
					switch (grid.SelectionMode)
					{
						case DataGridViewSelectionMode.CellSelect:
							if (grid.SelectedCells[0].ColumnIndex > 0)
							{
								return true;
							}
							break;
						case DataGridViewSelectionMode.FullRowSelect:
							// In full-row mode Left is kept and marked handled while
							// HorizontalScrollingOffset is above zero. At the left edge it is
							// released.
							if (grid.HorizontalScrollingOffset > 0)
							{
								e.Handled = true;
								return true;
							}
							break;
					}
					break;
				case Keys.Right:
					switch (grid.SelectionMode)
					{
						case DataGridViewSelectionMode.FullRowSelect:
							if (grid is BDoubleBufferDataGridView)
							{
								BDoubleBufferDataGridView bDoubleBufferDataGridView = grid as BDoubleBufferDataGridView;
								// Right is kept and marked handled while the scroll value plus one
								// large change stays below the maximum. A plain DataGridView in
								// full-row mode always releases it.
								if (bDoubleBufferDataGridView.HScrollBar.Value + bDoubleBufferDataGridView.HScrollBar.LargeChange < bDoubleBufferDataGridView.HScrollBar.Maximum)
								{
									e.Handled = true;
									return true;
								}
							}
							break;
						case DataGridViewSelectionMode.CellSelect:
							// Cell mode keeps Left until column 0 and Right until the last column.
							if (grid.SelectedCells[0].ColumnIndex != grid.ColumnCount - 1)
							{
								return true;
							}
							break;
					}
					break;

			}
			return false;
		}

		#endregion
		#region resolve focus of control based on pixel and key press regardless Z-order.
		
		private void ResolveIt(KeyEventArgs e, Control focusedControl)
		{
			// Coordinates are measured against the top-level control, so a control outside any
			// window is not navigated.
			if (focusedControl.TopLevelControl == null)
				return;

			Control f = focusedControl.TopLevelControl;

			//go to the very first or last control on the screen
			if (e.KeyCode == Keys.Home)
			{
				// If no target exists, Home and End do nothing.
				Control oFocusControl = this.GetFirstControl(f);
				if (oFocusControl != null)
				{
					this.FocusControl(oFocusControl);
					return;
				}
			}
			else if (e.KeyCode == Keys.End)
			{
				Control oFocusControl = this.GetLastControl(f);
				// A BRALANORForm that reports its own last control overrides the layout-based End
				// target.
				if (f != null && f is BRALANORForm && (f as BRALANORForm).GetLastControl() != null)
				{
					oFocusControl = (f as BRALANORForm).GetLastControl();
				}
				if (oFocusControl != null)
				{
					this.FocusControl(oFocusControl);
					return;
				}
			}
			else 
			{
				// For arrow keys the whole top-level tree is searched, and items.Values[0] is the
				// candidate with the smallest distance.
				SortedList<double, Control> items = new SortedList<double, Control>();
				this.ResolveArrowKeyPress(e.KeyCode, items, focusedControl, f);

				bool handled = false;
				//no matches
				if (items.Count == 0)
				{
					// With no candidate the event is still raised, with a null destination, so a
					// subscriber can react at the edge; the handled flag is not read afterwards.
					if (this.KeyPressArrowKeyPress != null)
					{
						this.KeyPressArrowKeyPress(null, focusedControl, e.KeyCode, ref handled);
					}
					return;
				}

				Control destination = items.Values[0];
				if (this.KeyPressArrowKeyPress != null)
				{
					this.KeyPressArrowKeyPress(destination, focusedControl, e.KeyCode, ref handled);
				}
				//no event or event did not handle this message.	
				if (destination != null && !handled)
				{
					this.FocusControl(destination);
				}
			}
		}

		#endregion

		/// <summary>
		/// Reassigns SelectedIndex to the index of the first selected item, or selects item 0 when
		/// nothing is selected and the list has items.
		/// </summary>
		private void FocusListBox(Control control)
		{
			ListBox list = control as ListBox;
			if (list.SelectedItems.Count > 0)
			{
				int lastIndex = list.Items.IndexOf(list.SelectedItems[0]);
				if (lastIndex >= 0)
				{
					list.SelectedIndex = lastIndex;
				}
			}
			else
			{
				if (list.Items.Count > 0)
				{
					list.SelectedIndex = 0;
				}
			}
		}

		private void FocusListView(Control control)
		{
			ListView list = control as ListView;
			// Virtual-mode lists are only focused; their Items and selection are left untouched.
			if (list.VirtualMode)
			{
				list.Focus();
				return;
			}
			if (list.SelectedItems.Count > 0)
			{
				list.SelectedItems[0].Selected = true;
			}
			else
			{
				if (list.Items.Count > 0)
				{
					list.Items[0].Selected = true;
				}
			}
		}

		/// <summary>
		/// Any exception while reselecting is swallowed. In cell mode the first selected cell is
		/// reselected, or cell (0, 0) when nothing is selected and that cell is visible. In
		/// full-row mode the first selected row is reselected, or row 0.
		/// </summary>
		private void FocusDataGridView(Control control)
		{
			try
			{
				DataGridView grid = control as DataGridView;
				switch (grid.SelectionMode)
				{
					case DataGridViewSelectionMode.CellSelect:
						if (grid.SelectedCells.Count > 0)
						{
							grid.SelectedCells[0].Selected = true;
						}
						else if (grid.RowCount > 0 && grid.ColumnCount > 0 && grid.Rows[0].Cells[0].Visible)
						{
							grid.Rows[0].Cells[0].Selected = true;
						}
						break;
					case DataGridViewSelectionMode.FullRowSelect:
						if (grid.SelectedRows.Count > 0)
						{
							grid.SelectedRows[0].Selected = true;
						}
						else if (grid.RowCount > 0)
						{
							grid.Rows[0].Selected = true;
						}
						break;
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Converts a control's location into client coordinates of its top-level control, so that
		/// controls in different containers can be compared. Location is relative to the parent's
		/// client area, so it is mapped through the parent to screen and back. A text box at (10,
		/// 20) inside a group box at (100, 50) on a form comes out near (110, 70), shifted by the
		/// group box's client-area offset. Without a top-level control, the raw parent-relative
		/// Location is returned.
		/// </summary>
		private Point GetCoordinates(Control control)
		{
			Point coords = control.Location;
			//for selection of controls within steps / optionsdialog.  was showing the position of the groupbox rather than radio button
			//because i didn't call parent before

			if (control.TopLevelControl == null)
			{
				return coords;
			}

			if (control.Parent != null)
			{
				coords = control.Parent.PointToScreen(coords);
			}
			coords = control.TopLevelControl.PointToClient(coords);
			return coords;
		}
	}
}
