/*
 * Maps between data values and the library's WinForms controls: it builds an editor for a data
 * type, column or mask, names the property that holds a control's value, and reads or writes that
 * value. SetValue and GetValue are meant to round-trip, so "Y"/"N" strings become "Yes"/"No" on
 * labels and back again. Composite controls are unwrapped to their inner edit control, and the
 * methods call themselves on it. Other helpers find the effective background colour, the display
 * name used for auditing, the focused or editing control, and the next control in tab order. Grid,
 * caret, centering and binding helpers round out the class, and it keeps no state of its own.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq.Expressions;
using System.Reflection;
using System.Windows.Forms;

using LanbeLia.Controls;
using LanbeLia.Controls.Common;
using LanbeLia.Controls.Internal;
using LanbeLia.Interfaces;
using LanbeLia.Settings;

using MelveTor.Tools;

namespace LanbeLia.UserInterface
{
    /// <summary>
    /// Static class to manage some controls.
    /// </summary>
    public static class ControlManager
    {
        #region Static functions which consume controls.

        /// <summary>
        /// Finds the parent control color.
        /// </summary>
        /// <param name="control">The control.</param>
        /// <returns></returns>
        public static Color FindParentControlColor(Control control)
        {
            // Used when no styled container is found above the control; the control itself is
            // never examined, only its ancestors.
            Color color = BControlColors.FormBackColor;

            Control parent = control.Parent;

            // Walks up the parent chain and stops at the nearest GroupPanel, BWinTabControl or
            // NavigationPanel, so an inner container wins over an outer one.
            while (parent != null)
            {
                if (parent is GroupPanel || parent is Controls.Common.BWinTabControl)
                {
                    // Only a GroupPanel with UseCustomColor takes its colour from GetContentColor;
                    // a plain GroupPanel and any BWinTabControl both get GroupPanelBackColor.
                    if (parent is GroupPanel && (parent as GroupPanel).UseCustomColor)
                    {
                        color = (parent as GroupPanel).GetContentColor();
                    }
                    else
                    {
                        color = BControlColors.GroupPanelBackColor;
                    }

                    break;
                }
                if (parent is Controls.Common.NavigationPanel)
                {
                    color = BControlColors.NavigationPanelBackColor;
                    break;
                }
                parent = parent.Parent;
            }

            return color;
        }

        /// <summary>
        /// Gets the control display name.
        /// </summary>
        /// <param name="control">The control.</param>
        /// <returns></returns>
        public static string GetControlDisplayName(Control control)
        {
            /* Get the associated label if there is one. */
            bool useMnemonic = false;
            // Controls matching none of the branches below return this empty string.
            string displayText = string.Empty;
            if (control is IControlUsesAssociatedLabel)
            {
                // An explicit AuditDisplayName takes precedence over the associated label, and its
                // text is used as given: it is not trimmed, and no mnemonic removal happens
                // because useMnemonic stays false.
                if ((control as IControlUsesAssociatedLabel).AuditDisplayNameOverride)
                {
                    displayText = (control as IControlUsesAssociatedLabel).AuditDisplayName;
                }
                else if ((control as IControlUsesAssociatedLabel).AssociatedLabel != null)
                {
                    displayText = (control as IControlUsesAssociatedLabel).AssociatedLabel.Text.Trim();
                    useMnemonic = (control as IControlUsesAssociatedLabel).AssociatedLabel.UseMnemonic;
                }

                // When the inner control has no name of its own and sits inside a BToggleTextBox
                // that also carries a label, the same lookup is repeated on the parent, so the
                // wrapper's label names its edit control.
                if (string.IsNullOrEmpty(displayText) && control.Parent != null && control.Parent is BToggleTextBox && control.Parent is IControlUsesAssociatedLabel)
                {

                    if ((control.Parent as IControlUsesAssociatedLabel).AuditDisplayNameOverride)
                    {
                        displayText = (control.Parent as IControlUsesAssociatedLabel).AuditDisplayName;
                    }
                    else if ((control.Parent as IControlUsesAssociatedLabel).AssociatedLabel != null)
                    {
                        displayText = (control.Parent as IControlUsesAssociatedLabel).AssociatedLabel.Text.Trim();
                        useMnemonic = (control.Parent as IControlUsesAssociatedLabel).AssociatedLabel.UseMnemonic;
                    }
                }
            }
            else if (control is BCheckBox)
            {
                // Check boxes and radio buttons carry their caption in Text rather than in a
                // separate label, and the text is not trimmed here.
                displayText = (control as BCheckBox).Text;
                useMnemonic = (control as BCheckBox).UseMnemonic;
            }
            else if (control is BRadioButton)
            {
                displayText = (control as BRadioButton).Text;
                useMnemonic = (control as BRadioButton).UseMnemonic;
            }

            /* Need to remove the & used to underline a letter later on. */
            if (!string.IsNullOrEmpty(displayText))
            {
                /* Get Rid of Mnemonic '&' before mnemonic character */
                if (useMnemonic && displayText.Contains("&"))
                {
                    // The double ampersand is parked in a placeholder so the single-ampersand
                    // removal below leaves escaped ampersands alone; for example "&&Save &File:"
                    // becomes "<$$>Save &File:", then "<$$>Save File:", then "&Save File:".
                    displayText = displayText.Replace("&&", "<$$>");
                    displayText = displayText.Replace("&", string.Empty);
                    displayText = displayText.Replace("<$$>", "&");
                }

                /* Get rid of the : for the ends of the Labels */
                if (displayText.EndsWith(":"))
                {
                    // Drops exactly one trailing colon, so "&Save File:" from the example above
                    // ends as "&Save File".
                    displayText = displayText.Substring(0, displayText.Length - 1);
                }
            }
            return displayText;
        }

        /// <summary>
        /// Returns the control based on the mask passed.
        /// </summary>
        /// <param name="mask">Mask to use for the control.</param>
        /// <returns>The correct control and sets the mask if needed.</returns>
        public static Control GetControl(string mask)
        {
            // Each call creates a new masked box; GetValue and SetValue later treat it through the
            // BMaskedTextBox branches.
            BMaskedTextBox control = new BMaskedTextBox(mask);

            return control;
        }

        /// <summary>
        /// Gets the control even if it is a multi-mask control.
        /// </summary>
        /// <param name="maskList">The mask list.</param>
        /// <returns>The same as GetControl(string mask) returns.</returns>
        public static Control GetControl(string[] maskList)
        {
            // A mask list always gives the multi-mask box, whose value property is "Text" and
            // whose empty value is "".
            return new BMultiMaskedTextBox(maskList);
        }

        /// <summary>
        /// Returns an appropriate control based on the type (needs to be
        /// scrutinized).
        /// </summary>
        /// <param name="dataType">The type passed from the database.</param>
        /// <returns>An appropriate control that isn't necessarily masked.</returns>
        public static Control GetControl(Type dataType)
        {
            // The four signed integral types share one integer-only number box; only their bounds
            // differ.
            if (dataType == typeof(short)
                || dataType == typeof(int)
                || dataType == typeof(long)
                || dataType == typeof(sbyte))
            {
                BNumberBox control = new BNumberBox();

                // Integer input with zero decimals keeps fractional digits out of a box bound to a
                // whole-number column.
                control.InputType = BNumberBox.NumEditType.Integer;
                control.DecimalPlaces = 0;

                if (dataType == typeof(short))
                {
                    // Bounds come from the CLR type, so a short column accepts -32768 through
                    // 32767 and nothing wider.
                    control.Maximum = short.MaxValue;
                    control.Minimum = short.MinValue;
                }
                else if (dataType == typeof(int))
                {
                    control.Maximum = int.MaxValue;
                    control.Minimum = int.MinValue;
                }
                else if (dataType == typeof(long))
                {
                    control.Maximum = long.MaxValue;
                    control.Minimum = long.MinValue;
                }
                else if (dataType == typeof(sbyte))
                {
                    control.Minimum = sbyte.MinValue;
                    control.Maximum = sbyte.MaxValue;
                }

                return control;
            }
            // Float, double and decimal all get two decimal places and the full double range,
            // whatever the column's own precision.
            if (dataType == typeof(double)
                || dataType == typeof(decimal)
                || dataType == typeof(float))
            {
                BNumberBox control = new BNumberBox();
                control.DecimalPlaces = 2;
                control.Maximum = double.MaxValue;
                control.Minimum = double.MinValue;

                return control;
            }
            // Nullable DateTime is matched too, so a column typed as DateTime? still gets a date
            // box.
            if (dataType == typeof(DateTime) || dataType == typeof(DateTime?))
            {
                return new BDateTextBox();
            }
            if (dataType == typeof(TimeSpan))
            {
                return new BTimeTextBox();
            }
            if (dataType == typeof(string))
            {
                return new BTextBox();
            }
            // Booleans are edited as an index-based combo, so index 0 means "No" and index 1 means
            // "Yes"; GetValueProperty then reports "SelectedIndex", and the value read back is
            // that integer, not a bool.
            if (dataType == typeof(bool))
            {
                BComboBox control = new BComboBox();
                control.Items.Add("No");
                control.Items.Add("Yes");
                control.IndexBased = true;
                // A new boolean editor starts at "Yes".
                control.SelectedIndex = 1;

                return control;
            }
            // The BComboBox type itself can be passed in place of a data type to get a
            // drop-down-list combo that only allows choosing an existing item.
            if (dataType == typeof(BComboBox))
            {
                BComboBox control = new BComboBox();
                control.DropDownStyle = ComboBoxStyle.DropDownList;

                return control;
            }

            // Any other type, such as byte, Guid or byte[], falls back to a bare Control with no
            // editing ability.
            return new Control();
        }

        /// <summary>
        /// Returns a control based on a data column.
        /// </summary>
        /// <param name="column"></param>
        /// <returns></returns>
        public static Control GetControl(DataColumn column)
        {
            // A string column always maps to a BTextBox above, which is why the cast below is
            // valid for string columns.
            Control control = GetControl(column.DataType);
            // DataColumn.MaxLength is -1 when unlimited, so only a positive limit is copied onto
            // the text box.
            if (column.DataType == typeof(string) && column.MaxLength > 0)
            {
                (control as BTextBox).MaxLength = column.MaxLength;
            }

            return control;
        }

        /// <summary>
        /// Gets the DB null value given a control.
        /// </summary>
        /// <param name="control">The control.</param>
        /// <returns></returns>
        public static object GetDBNullValue(Control control)
        {
            // Number boxes are matched with "is" and so include subclasses, while the remaining
            // type checks below compare exact types.
            Type controlType = control.GetType();
            if (control is BNumberBox)
            {
                // A database null shows as zero in a number box, and as no date or time in the
                // date and time boxes.
                return 0;
            }
            if (controlType == typeof(BDateTextBox))
            {
                return null;
            }
            if (controlType == typeof(BTimeTextBox))
            {
                return null;
            }
            if (controlType == typeof(BTextBox))
            {
                return "";
            }
            if (controlType == typeof(BMaskedTextBox))
            {
                return "";
            }
            if (controlType == typeof(BBankLookup))
            {
                return "";
            }
            if (controlType == typeof(BMultiMaskedTextBox))
            {
                return "";
            }
            if (control is TextBoxBase)
            {
                return "";
            }
            if (control is Label)
            {
                return "";
            }

            // Every other control, whether it matched a branch or not, gets an empty string.
            return "";
        }

        /// <summary>
        /// Gets the name of the value property for a given control.
        /// </summary>
        /// <param name="control">The control.</param>
        /// <returns></returns>
        public static string GetValueProperty(Control control)
        {
            // Branches are tried in order and the first match wins, so placement matters: an
            // exact-type check ("controlType ==") matches only that class, and a subclass falls
            // through to the later "is" checks.
            Type controlType = control.GetType();
            if (control is BNumberBox)
            {
                return "Value";
            }
            if (control is BReadOnlyNumberField)
            {
                return "Value";
            }
            if (control is BComboBox)
            {
                // Index-based combos such as the boolean editor report the position; data-bound
                // combos with a ValueMember report the bound value; all others report the visible
                // text.
                if ((control as BComboBox).IndexBased)
                {
                    return "SelectedIndex";
                }
                if (!string.IsNullOrEmpty((control as BComboBox).ValueMember))
                {
                    return "SelectedValue";
                }

                return "Text";
            }
            if (controlType == typeof(BCheckBox))
            {
                return "Checked";
            }
            // Radio buttons are given "SelectedValue", not "Checked", unlike check boxes.
            if (controlType == typeof(BRadioButton))
            {
                return "SelectedValue";
            }
            if (controlType == typeof(BDateTextBox))
            {
                return "DateTime";
            }
            if (controlType == typeof(BTimeTextBox))
            {
                return "DateTime";
            }
            if (control is BCalcNumberBox)
            {
                return "Value";
            }
            if (control is BCalcNumberBoxWithLabel)
            {
                BCalcNumberBoxWithLabel calcBox = control as BCalcNumberBoxWithLabel;
                // The labelled calculator box has no value of its own, so the lookup recurses into
                // its edit control.
                return GetValueProperty(calcBox.EditControl);
            }
            if (controlType == typeof(BTextBox))
            {
                return "Text";
            }
            if (controlType == typeof(BMaskedTextBox))
            {
                return "Text";
            }
            if (controlType == typeof(BBankLookup))
            {
                // The empty name makes the reflection lookup in GetValue find no property, so
                // reading a BBankLookup that gets this far returns null.
                return "";      // This was done because this is a read-only field so you do not want to get the value of this.  Read it because the titles are overwritten
                                // for other account types.
            }
            if (controlType == typeof(BMultiMaskedTextBox))
            {
                return "Text";
            }
            if (control is TextBoxBase)
            {
                return "Text";
            }
            if (control is Label)
            {
                return "Text";
            }
            if (control is ButtonBase)
            {
                return "Text";
            }
            if (control is ScrollingLabel)
            {
                return "ScrollText";
            }
            if (control is BToggleTextBox)
            {
                // A toggle box's property follows its current editing mode: an index-based combo
                // gives "SelectedIndex", a date lookup gives "DateTime", and every other mode
                // gives "Text".
                if ((control as BToggleTextBox).EditingControlType == BToggleTextBox.ToggleType.ComboBox)
                {
                    if (((control as BToggleTextBox).EditControl as BComboBox).IndexBased)
                    {
                        return "SelectedIndex";
                    }
                    else
                    {
                        return "Text";
                    }
                }
                if ((control as BToggleTextBox).EditingControlType == BToggleTextBox.ToggleType.DateTextBoxWithLookup)
                {
                    return "DateTime";
                }
                return "Text";
            }
            if (control is BGLNumber)
            {
                return "Text";
            }
            if (control is BDateTextBoxWithLookup)
            {
                return "DateTime";
            }
            if (control is BLookupTextBox)
            {
                return "Text";
            }
            if (control is BFileBrowserTextBox)
            {
                return "Text";
            }
            if (control is PopulationSelector)
            {
                return "Population";
            }
            if (control is LorreViaMedianTimeSpanTextBox)
            {
                // The property name is taken from a lambda through DataTools.GetPropertyAsString
                // rather than written as a literal string.
                return DataTools.GetPropertyAsString<LorreViaMedianTimeSpanTextBox>((sqlMedianTimeSpanTextBox) => sqlMedianTimeSpanTextBox.SqlMedianTimeSpan);
            }
            if (control is BTimeSpanTextBox)
            {
                return "TimeSpan";
            }
            // Each wrapper family below delegates to its EditControl, so nested wrappers resolve
            // to the innermost control's property.
            if (control.GetType().IsSubclassOf(typeof(BToggleTextBox))
              || control is BToggleTextBox)
            {
                BToggleTextBox toggle = control as BToggleTextBox;
                return GetValueProperty(toggle.EditControl);
            }
            if (control.GetType().IsSubclassOf(typeof(BEditAndLookupBase))
               || control is BEditAndLookupBase)
            {
                BEditAndLookupBase toggle = control as BEditAndLookupBase;
                return GetValueProperty(toggle.EditControl);
            }
            if (control.GetType().IsSubclassOf(typeof(BDateTextBoxWithLookupAndLabel))
              || control is BDateTextBoxWithLookupAndLabel)
            {
                BDateTextBoxWithLookupAndLabel dateLookupAndLabel = control as BDateTextBoxWithLookupAndLabel;
                return GetValueProperty(dateLookupAndLabel.EditControl);
            }
            if (control.GetType().IsSubclassOf(typeof(BComboBoxWithLabel))
              || control is BComboBoxWithLabel)
            {
                BComboBoxWithLabel comboBox = control as BComboBoxWithLabel;
                return GetValueProperty(comboBox.EditControl);
            }
            // Controls outside every known family can declare their own value property through
            // IGetValueControl.
            if (control is IGetValueControl)
            {
                return (control as IGetValueControl).ValueProperty;
            }

            // Anything unmatched is assumed to expose its value through Text.
            return "Text";
        }

        /// <summary>
        /// Gets the value of a specific value.
        /// </summary>
        /// <param name="control">The control.</param>
        /// <returns></returns>
        public static object GetValue(Control control)
        {
            // Bindable wrappers are replaced by their edit control before anything else, so every
            // later check applies to the inner control.
            if (control is BBindableControlBase)
            {
                control = (control as BBindableControlBase).EditControl;
            }

            // The property name is looked up first but is only used by the reflection fallback at
            // the end; the special cases below return earlier.
            string valueProperty = GetValueProperty(control);
            if (control is Label)
            {
                // Reverses the "Y"/"N" to "Yes"/"No" mapping that SetValue applies to labels, so a
                // label round-trips to the stored flag.
                if ((control as Label).Text == "Yes") return "Y";
                if ((control as Label).Text == "No") return "N";

                return (control as Label).Text;
            }
            else if (control.Parent != null && control.Parent is BGLNumber)
            {
                BGLNumber gl = control.Parent as BGLNumber;
                string tempGL = gl.EditingControlFormattedValue.GetString();
                // A partly filled GL number is padded only when all four conditions hold: it is
                // shorter than the mask, the input type is GLNumber, something was entered, and
                // IncludeAllFields is set.
                if (tempGL.Length < gl.BMaskedTextBox.MaskWithoutEnding.Length && gl.InputType == BGLNumber.GLInputType.GLNumber && tempGL.Length > 0 && gl.IncludeAllFields)
                {
                    string mask = gl.BMaskedTextBox.MaskedTextProvider.ToDisplayString();
                    // ToDisplayString shows unfilled positions as the prompt character; replacing
                    // that with '0' pads the remaining fields, so a display such as "12-___"
                    // becomes "12-000".
                    tempGL = mask.Replace(gl.BMaskedTextBox.MaskedTextProvider.PromptChar, '0');
                }
                return tempGL;
            }
            else if (control is BDateTextBox)
            {
                BDateTextBox dateTextBox = (control as BDateTextBox);

                return dateTextBox.DateTime;
            }
            else if (control is BMaskedTextBox)
            {
                BMaskedTextBox masked = (control as BMaskedTextBox);
                if (masked.MaskedTextProvider != null)
                {
                    // Text is cut just after the last position the user filled, which drops
                    // trailing unfilled mask positions; LastAssignedPosition is -1 when nothing is
                    // entered, giving Substring(0, 0), an empty string.
                    return masked.Text.Substring(0, masked.MaskedTextProvider.LastAssignedPosition + 1);
                }
                else
                {
                    return masked.Text;
                }
            }
            else if (control.GetType().IsSubclassOf(typeof(BToggleTextBox))
               || control is BToggleTextBox)
            {
                BToggleTextBox toggle = control as BToggleTextBox;
                return GetValue(toggle.EditControl);
            }
            else if (control is BFileBrowserTextBox)
            {
                BFileBrowserTextBox BFBtb = control as BFileBrowserTextBox;
                return GetValue(BFBtb.EditControl);
            }
            else if (control.GetType().IsSubclassOf(typeof(BEditAndLookupBase))
                || control is BEditAndLookupBase)
            {
                BEditAndLookupBase toggle = control as BEditAndLookupBase;
                return GetValue(toggle.EditControl);
            }

            // Reflection reads the public property named by GetValueProperty; an unknown or empty
            // name yields null rather than an exception.
            PropertyInfo property = control.GetType().GetProperty(valueProperty);
            if (property != null)
            {
                return property.GetValue(control, null);
            }

            return null;
        }

        /// <summary>
        /// Gets the edit mode control.
        /// Will loop through all the controls on a control if
        /// it has a public property "EditMode" it will check
        /// the value of that control to see if it is true.
        /// Will return the control that has "EditMode" as a public
        /// and has it set to true.
        /// </summary>
        /// <param name="control">The control.</param>
        /// <returns></returns>
        public static Control GetEditModeControl(Control control)
        {
            // Containers are searched depth-first, and the first descendant found in edit mode is
            // returned.
            if (control.Controls.Count > 0)
            {
                foreach (Control controlInControl in control.Controls)
                {
                    Control returnControl = GetEditModeControl(controlInControl);
                    if (returnControl != null)
                    {
                        return returnControl;
                    }
                }
                // A container with no editing descendant returns null; a grid goes on to check its
                // own editing control below.
                if (!(control is BDoubleBufferDataGridView))
                {
                    return null;
                }
            }

            if (control is BDoubleBufferDataGridView)
            {
                BDoubleBufferDataGridView dataGrid = control as BDoubleBufferDataGridView;
                if (dataGrid.EditingControl != null)
                {
                    // For a grid, the in-cell editor that is active at the moment counts as the
                    // edit-mode control.
                    return dataGrid.EditingControl;
                }
                return null;
            }

            Type objType = control.GetType();

            // Any control exposing a public EditMode property counts when that property converts
            // to true through DataTools.ToType<bool>; a control without the property is never
            // returned.
            PropertyInfo editModeInfo = objType.GetProperty("EditMode");
            if (editModeInfo != null)
            {
                bool boolItem = DataTools.ToType<bool>(editModeInfo.GetValue(control, null));
                if (boolItem)
                {
                    return control;
                }
            }
            return null;
        }

        /// <summary>
        /// Gets the focused control.
        /// </summary>
        /// <returns></returns>
        public static Control GetFocusedControl()
        {
            Control control = null;

            // The Win32 GetFocus call returns the focused window handle for the calling thread, or
            // zero when nothing on that thread has focus.
            IntPtr focusedHwnd = WindowsAPI.GetFocus();

            if (focusedHwnd != IntPtr.Zero)
            {
                control = Control.FromHandle(focusedHwnd);
                if (control == null)
                {
                    // When the focused window is not a WinForms control, such as a native child
                    // window created inside one, its parent window is tried instead; the result
                    // can still be null.
                    control = Control.FromHandle(WindowsAPI.GetParent(focusedHwnd));
                }
            }

            return control;
        }

        /// <summary>
        /// Gets the next control to focus.
        /// </summary>
        /// <param name="focusedControl">The focused control.</param>
        /// <param name="rootControl">The root control.</param>
        /// <param name="isForward">if set to <c>true</c> [is forward].</param>
        /// <returns></returns>
        public static Control GetNextControlToFocus(Control focusedControl, Control rootControl, bool isForward)
        {
            // GetNextControl walks rootControl's tab order, and the loop skips controls that are
            // disabled or have TabStop off.
            Control nextControl = rootControl.GetNextControl(focusedControl, isForward);

            while (nextControl != null && (!nextControl.TabStop || !nextControl.Enabled))
            {
                nextControl = rootControl.GetNextControl(nextControl, isForward);
            }

            if (nextControl == null)
            {
                // At the end of the tab order, focus stays where it is rather than wrapping
                // around.
                return focusedControl;
            }
            else
            {
                if (nextControl.Controls.Count == 0)
                {
                    return nextControl;
                }
                else
                {
                    // Controls[0] is the fallback when no child is enabled with TabStop on.
                    Control controlToUse = nextControl.Controls[0];
                    int bestTabIndex = isForward ? int.MaxValue : 0;

                    foreach (Control control in nextControl.Controls)
                    {
                        if (control.TabStop && control.Enabled)
                        {
                            // Going forward picks the child with the lowest TabIndex and going
                            // backward the highest; for example forward over children with
                            // TabIndex 3, 1 and 2 picks 1.
                            if ((!isForward && control.TabIndex > bestTabIndex) || (isForward && control.TabIndex < bestTabIndex))
                            {
                                controlToUse = control;
                                bestTabIndex = control.TabIndex;
                            }
                        }
                    }

                    if (controlToUse.Controls.Count == 0)
                    {
                        return controlToUse;
                    }
                    else
                    {
                        // A chosen child that is itself a container is resolved by recursing from
                        // it, so the result ends at a leaf control.
                        return GetNextControlToFocus(controlToUse, rootControl, isForward);
                    }
                }
            }
        }

        /// <summary>
        /// Sets the value of a control.
        /// </summary>
        /// <param name="control">The control.</param>
        /// <param name="value">The value for the control.</param>
        public static void SetValue(Control control, Object value)
        {
            // A null control is ignored silently rather than throwing.
            if (control == null)
            {
                return;
            }

            Type controlType = control.GetType();

            // Force-caps runs before the type dispatch below, so every branch that takes a string
            // sees the trimmed, upper-cased text.
            if (value != null && value != DBNull.Value && value is string)
            {
                if (ApplicationGlobal.ApplicationDatabaseSettings != null && ApplicationGlobal.ApplicationDatabaseSettings.ForceCaps)
                {
                    // BTextBox instances flagged IgnoreForceCaps keep their value exactly as
                    // passed, without trimming or upper-casing.
                    if (!(control is BTextBox) || !(control as BTextBox).IgnoreForceCaps)
                    {
                        string tempValue = value.GetString().Trim();

                        /* Don't force caps on labels. */
                        if (!(control is BLabel))
                        {
                            // Labels are still trimmed but keep their case.
                            tempValue = tempValue.ToUpper();
                        }
                        value = tempValue;
                    }
                }
            }


            if (control is BComboBox)
            {
                // Index-based combos take the value as a position, the counterpart of
                // GetValueProperty returning "SelectedIndex".
                if ((control as BComboBox).IndexBased)
                {
                    (control as BComboBox).SelectedIndex = DataTools.ToType<int>(value);
                }
                else
                {
                    if (!Convert.IsDBNull(value))
                    {
                        (control as BComboBox).Text = DataTools.ToType<string>(value).Trim();
                        // Three attempts are made in turn, each only if the combo's Text still
                        // differs from the wanted string: setting Text, then SelectedItem, then
                        // SelectedValue, which covers free-text, item-list and data-bound combos.
                        if ((control as BComboBox).Text != DataTools.ToType<string>(value).Trim())
                        {
                            (control as BComboBox).SelectedItem = DataTools.ToType<string>(value).Trim();
                            if ((control as BComboBox).Text != DataTools.ToType<string>(value).Trim())
                            {
                                (control as BComboBox).SelectedValue = DataTools.ToType<string>(value).Trim();
                            }
                        }
                    }
                    else
                    {
                        (control as BComboBox).Text = string.Empty;
                        // If the combo's Text is still not empty after being cleared and it has
                        // items, the first item is selected.
                        if ((control as BComboBox).Text != string.Empty && (control as BComboBox).Items.Count > 0)
                        {
                            (control as BComboBox).SelectedIndex = 0;
                        }
                    }
                }
            }
            else if (controlType == typeof(CheckBox) || controlType == typeof(BCheckBox))
            {
                // Matches only the exact CheckBox and BCheckBox types; null and DBNull both leave
                // the box unchecked.
                if (!Convert.IsDBNull(value) && value != null)
                {
                    bool abool;

                    // Boolean.TryParse accepts "true" and "false" in any case and sets abool to
                    // false when it fails; "1" is then the extra value treated as checked, and
                    // anything else such as "Y" leaves it unchecked.
                    if (!(Boolean.TryParse(value.ToString(), out abool)))
                    {
                        if (value.ToString().ToUpper().Trim().Equals("1") || value.ToString().ToUpper().Trim().Equals("TRUE"))
                        {
                            abool = true;
                        }
                    }
                    (control as CheckBox).Checked = abool;
                }
                else
                {
                    (control as CheckBox).Checked = false;
                }
            }
            else if (controlType == typeof(BDateTextBox))
            {
                // Null, DBNull and an empty string all clear the date box to a null DateTime.
                if (Convert.IsDBNull(value) || value == null)
                {
                    value = null;
                }
                else
                {
                    if (value != null && value.ToString().Length == 0)
                    {
                        value = null;
                    }
                }
                DateTime dt = new DateTime();
                // A value that DateTime.TryParse can read is assigned as parsed; one it cannot
                // read goes to the else branch.
                if (value == null || DateTime.TryParse(value.ToString(), out dt))
                {
                    if (value == null)
                    {
                        (control as BDateTextBox).DateTime = null;
                    }
                    else
                    {
                        (control as BDateTextBox).DateTime = dt;
                    }
                }
                else
                {
                    (control as BDateTextBox).DateTime = DataTools.ToType<DateTime>(null);
                }
            }
            else if (controlType == typeof(BTextBox))
            {
                // Text is trimmed and cut to MaxLength with StringTools.MaxStringLength, and the
                // caret then moves to the end.
                if (!Convert.IsDBNull(value) && value != null)
                {
                    string temp = StringTools.GetString(value).Trim();

                    int maxLength = (control as BTextBox).MaxLength;
                    if (maxLength > 0)
                    {
                        temp = StringTools.MaxStringLength(temp, maxLength);
                    }

                    (control as BTextBox).Text = temp;
                    (control as BTextBox).SelectionStart = (control as BTextBox).Text.Length;
                }
                else
                {
                    (control as BTextBox).Text = string.Empty;
                }
            }
            else if (control is BMaskedTextBox)
            {
                if (!Convert.IsDBNull(value) && value != null)
                {
                    (control as BMaskedTextBox).Text = DataTools.ToType<string>(value).Trim();
                    // After setting the text, the caret goes to the first unassigned edit
                    // position; FindUnassignedEditPositionFrom returns -1 when every position is
                    // filled, and Math.Max turns that into the start.
                    if ((control as BMaskedTextBox).MaskedTextProvider != null && (control as BMaskedTextBox).MaskedTextProvider.AssignedEditPositionCount >= 0)
                    {
                        /* Place the cursor at the first unassigned position, also for masks whose first element isn't a literal, (i.e. 99:99) */
                        int firstUnassignedPosition = (control as BMaskedTextBox).MaskedTextProvider.FindUnassignedEditPositionFrom(0, true);
                        (control as BMaskedTextBox).SelectionStart = Math.Max(0, firstUnassignedPosition);
                    }
                }
                else
                {
                    (control as BMaskedTextBox).Text = string.Empty;
                }
            }
            else if (control is BBankLookup)
            {
                // A bank lookup only takes trimmed text, with null or DBNull clearing it.
                if (!Convert.IsDBNull(value) && value != null)
                {
                    (control as BBankLookup).Text = DataTools.ToType<string>(value).Trim();
                }
                else
                {
                    (control as BBankLookup).Text = string.Empty;
                }
            }
            else if (control is TextBoxBase)
            {
                // Remaining text-box types, including number boxes, land here; only decimal and
                // double values get number formatting.
                if (!Convert.IsDBNull(value) && value != null)
                {
                    if (value is decimal || value is double)
                    {
                        if (control is BNumberBox)
                        {
                            // With implied decimals, the number is scaled to a whole value; for
                            // example 12.34 with SavedDecimals 2 becomes 1234.
                            if ((control as BNumberBox).SwitchedTypeForImpliedDecimal)
                            {
                                value = DataTools.ToType<double>(value) * Math.Pow(10, (double)(control as BNumberBox).SavedDecimals);
                            }
                            else
                            {
                                // Otherwise the number is rendered as text, with DecimalPlaces
                                // digits for Decimal input and none for any other input type.
                                BNumberBox b = (control as BNumberBox);
                                int digits = 0;
                                if (b.InputType == BNumberBox.NumEditType.Decimal)
                                {
                                    digits = b.DecimalPlaces;
                                }

                                value = StringTools.RenderNumberText(DataTools.ToType<double>(value), true, digits, false, false, false, "$");
                            }
                        }
                    }

                    // Formatted or not, the text is trimmed and cut to MaxLength before it is
                    // assigned.
                    string temp = StringTools.GetString(value).Trim();

                    int maxLength = (control as TextBoxBase).MaxLength;
                    if (maxLength > 0)
                    {
                        temp = StringTools.MaxStringLength(temp, maxLength);
                    }

                    (control as TextBoxBase).Text = temp;
                }
                else
                {
                    (control as TextBoxBase).Text = string.Empty;
                }
            }
            else if (control is BReadOnlyNumberField
                && (value is double || value is decimal || value is short || value is int || value is long))
            {
                (control as BReadOnlyNumberField).Value = DataTools.ToType<double>(value);
            }
            else if (control is Label)
            {
                // Labels turn "Y"/"N" strings and booleans into "Yes"/"No", the reverse of the
                // mapping GetValue applies.
                if (!Convert.IsDBNull(value) && value != null)
                {
                    if (value is string)
                    {
                        if (DataTools.ToType<string>(value).Trim() == "Y")
                        {
                            (control as Label).Text = "Yes";
                        }
                        else if (DataTools.ToType<string>(value).Trim() == "N")
                        {
                            (control as Label).Text = "No";
                        }
                        else
                        {
                            (control as Label).Text = DataTools.ToType<string>(value).Trim();
                        }
                    }
                    else if (value is bool)
                    {
                        if ((bool)value)
                        {
                            (control as Label).Text = "Yes";
                        }
                        else
                        {
                            (control as Label).Text = "No";
                        }
                    }
                    else if (value is DateTime)
                    {
                        // A date is shown with its time only when the control's Tag contains the
                        // Label_DateTimeShowTime element; otherwise it uses the fixed MM/dd/yyyy
                        // format.
                        if (control.Tag != null && StringTools.ContainsSingleTagElement(ControlTagElements.Label_DateTimeShowTime, control.Tag.ToString()))
                        {
                            (control as Label).Text = value.ToString();
                        }
                        else
                        {
                            (control as Label).Text = DataTools.ToType<DateTime>(value).ToString("MM/dd/yyyy");
                        }
                    }
                    else
                    {
                        control.Text = DataTools.ToType<string>(value).Trim();
                    }
                }
                else
                {
                    (control as Label).Text = string.Empty;
                }
            }
            else if (control is ButtonBase)
            {
                // Button captions are set without trimming and without a null check.
                control.Text = DataTools.ToType<string>(value);
            }
            else if (control is BToggleTextBox)
            {
                // Composite controls forward the value to their inner edit control, so all of the
                // type handling above applies to the inner control.
                SetValue((control as BToggleTextBox).EditControl, value);
            }
            else if (control is BGLNumber)
            {
                SetValue((control as BGLNumber).EditControl, value);
            }
            else if (control is BDateTextBoxWithLookup)
            {
                SetValue((control as BDateTextBoxWithLookup).DateTextbox, value);
            }
            else if (control is BDateTextBoxWithLookupAndLabel)
            {
                BDateTextBoxWithLookupAndLabel dt = (control as BDateTextBoxWithLookupAndLabel);
                // This wrapper holds a date lookup whose inner DateTextbox receives the value, two
                // levels down.
                SetValue((dt.EditControl as BDateTextBoxWithLookup).DateTextbox, value);
            }
            else if (control is BLookupTextBox)
            {
                SetValue((control as BLookupTextBox).EditControl, value);
            }
            else if (control.GetType().IsSubclassOf(typeof(BEditAndLookupBase))
                || control is BEditAndLookupBase)
            {
                BEditAndLookupBase bToggle = control as BEditAndLookupBase;
                SetValue(bToggle.EditControl, value);
            }
            else if (control is BBindableControlBase)
            {
                BBindableControlBase bControl = (control as BBindableControlBase);
                SetValue(bControl.EditControl, value);
            }
            else if (control is LorreViaMedianTimeSpanTextBox)
            {
                (control as LorreViaMedianTimeSpanTextBox)
                    .InvokeIfType<LorreViaMedianTimeSpanTextBox>((sqlMedianTimeSpanTextBox) =>
                {
                    // The value is converted with ToType<DateTime> and passed to InvokeIfNotNull,
                    // whose delegate assigns it to SqlMedianTimeSpan.
                    value.ToType<DateTime>().InvokeIfNotNull<DateTime, DateTime>((dateTime) =>
                    {
                        return sqlMedianTimeSpanTextBox.SqlMedianTimeSpan = dateTime;
                    }, default(DateTime));
                });
            }
        }

        /// <summary>
        /// Hides the caret.
        /// </summary>
        /// <param name="control">The control.</param>
        public static void HideCaret(Control control)
        {
            // Reading Handle creates the window handle if it does not exist yet; the Win32 caret
            // calls act on that window.
            WindowsAPI.HideCaret(control.Handle.ToInt32());
        }

        /// <summary>
        /// Shows the caret.
        /// </summary>
        /// <param name="control">The control.</param>
        public static void ShowCaret(Control control)
        {
            WindowsAPI.ShowCaret(control.Handle.ToInt32());
        }

        /// <summary>
        /// Shows the combo list.
        /// </summary>
        /// <param name="comboBox">The combo box.</param>
        /// <param name="showIt"></param>
        public static void ShowComboList(BComboBox comboBox, bool showIt)
        {
            // Convert.ToInt32 maps true to 1 and false to 0, which CB_SHOWDROPDOWN reads as show
            // or hide the list.
            int value = Convert.ToInt32(showIt);
            WindowsAPI.SendMessage(comboBox.Handle.ToInt32(), WindowsAPI.Constants.CB_SHOWDROPDOWN, value, 0);
        }

        /// <summary>
        /// Returns the number of visible rows for a given dataGridView.
        /// </summary>
        /// <param name="dataGridView"></param>
        /// <returns></returns>
        public static int GetNumberOfVisibleRows(DataGridView dataGridView)
        {
            // The argument true counts a row that is only partly shown at the bottom as displayed.
            return dataGridView.DisplayedRowCount(true);
        }

        /// <summary>
        /// Returns the index of the last visible row on a dataGridView.
        /// </summary>
        /// <param name="dataGridView"></param>
        /// <returns></returns>
        public static int GetLastVisibleRow(DataGridView dataGridView)
        {
            int firstIndex = dataGridView.FirstDisplayedScrollingRowIndex;
            // The first displayed index plus the displayed count; with first row 40 and 20 rows
            // shown this returns 60.
            return (firstIndex + GetNumberOfVisibleRows(dataGridView));
        }

        /// <summary>
        /// Returns whether a row is visible or not.
        /// </summary>
        /// <param name="dataGridView"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public static bool RowVisible(DataGridView dataGridView, int index)
        {
            int firstIndex = dataGridView.FirstDisplayedScrollingRowIndex;
            // A row counts as visible when it lies between the first displayed row and
            // GetLastVisibleRow, both ends included.
            return (index >= firstIndex && index <= GetLastVisibleRow(dataGridView));
        }

        /// <summary>
        /// Will scroll to a certain row on a dataGridView, and place that row at middle.
        /// </summary>
        /// <param name="dataGridView"></param>
        /// <param name="index"></param>
        public static void GotoRow(DataGridView dataGridView, int index)
        {
            // Keeps the column that is already scrolled into view.
            GotoRow(dataGridView, index, dataGridView.FirstDisplayedScrollingColumnIndex);
        }

        /// <summary>
        /// Goes to a certain row and column.
        /// </summary>
        /// <param name="dataGridView"></param>
        /// <param name="index"></param>
        /// <param name="colIndex"></param>
        public static void GotoRow(DataGridView dataGridView, int index, int colIndex)
        {
            // An index past the last row does nothing; with an empty grid even index 0 returns
            // here.
            if (index > dataGridView.Rows.Count - 1)
            {
                return;
            }

            int firstIndex = dataGridView.FirstDisplayedScrollingRowIndex;
            // A visible row in a valid, visible column is simply made current, without scrolling.
            if (RowVisible(dataGridView, index) && colIndex >= 0 && colIndex < dataGridView.Columns.Count && dataGridView.Columns[colIndex].Visible)
            {
                dataGridView.CurrentCell = dataGridView.Rows[index].Cells[colIndex];
            }
            else
            {
                // The grid is scrolled so the target sits mid-view; for example with 20 rows shown
                // and index 55, middle is 10 and the new first row is 45, clamped to 0 near the
                // top.
                int numberRows = GetLastVisibleRow(dataGridView) - firstIndex;
                int middle = (numberRows / 2);
                int newFirstIndex = (index - middle);
                newFirstIndex = Math.Max(0, newFirstIndex);
                // Frozen rows cannot be the first scrolling row, so the start is moved forward to
                // the first row that is not frozen.
                for (int i = newFirstIndex; i < dataGridView.Rows.Count; i++)
                {
                    if (!dataGridView.Rows[i].Frozen)
                    {
                        newFirstIndex = i;
                        break;
                    }
                }

                if (!dataGridView.Rows[newFirstIndex].Frozen && !RowVisible(dataGridView, index))
                {
                    dataGridView.FirstDisplayedScrollingRowIndex = newFirstIndex;
                }

                // Column and row are clamped into range because the fast path above may have been
                // skipped due to an out-of-range column.
                colIndex = Math.Max(0, Math.Min(colIndex, dataGridView.Columns.Count - 1));
                index = Math.Max(0, Math.Min(index, dataGridView.Rows.Count - 1));
                if (!dataGridView.Columns[colIndex].Visible)
                {
                    // Columns are ordered by DisplayIndex, which the grid keeps unique, so the
                    // first visible column in on-screen order replaces a hidden target column.
                    SortedList<int, int> colIndexes = new SortedList<int, int>();

                    foreach (DataGridViewColumn column in dataGridView.Columns)
                    {
                        colIndexes.Add(column.DisplayIndex, column.Index);
                    }

                    foreach (int displayIndex in colIndexes.Keys)
                    {
                        int colNumber = colIndexes[displayIndex];

                        if (dataGridView.Columns[colNumber].Visible)
                        {
                            colIndex = colNumber;
                            break;
                        }
                    }
                }

                colIndex = Math.Min(colIndex, dataGridView.Columns.Count - 1);

                // Setting CurrentCell can throw, for example when the grid refuses to leave the
                // current cell; the exception is swallowed and the method returns normally.
                try
                {
                    dataGridView.CurrentCell = dataGridView.Rows[index].Cells[colIndex];
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Gets the absolute location.
        /// </summary>
        /// <param name="c"></param>
        /// <param name="parent"></param>
        /// <returns></returns>
        public static Point GetAbsoluteLocation(Control c, Control parent)
        {
            // Without a parent, Location is returned unchanged; otherwise it goes through screen
            // coordinates into the client coordinates of the given parent.
            Point location = c.Location;
            if (c.Parent != null)
            {
                location = c.Parent.PointToScreen(c.Location);
                location = parent.PointToClient(location);
            }
            return location;
        }

        /// <summary>
        /// Centers a control on its parent.
        /// </summary>
        /// <param name="control"></param>
        /// <param name="centerStyle"></param>
        public static void CenterControl(Control control, CenterStyle centerStyle)
        {
            if (control == null)
            {
                throw new NullReferenceException("Parameter control cannot be null.");
            }
            else if (control.Parent == null)
            {
                throw new NullReferenceException("control.Parent cannot be null.");
            }

            // Integer division; a 100-pixel control in a 300-pixel parent lands at 150 - 50 = 100.
            int hmiddle = (control.Parent.Width / 2) - (control.Width / 2);
            int vmiddle = (control.Parent.Height / 2) - (control.Height / 2);

            // Only the selected axis changes; a CenterStyle value not listed leaves the location
            // as it was.
            switch (centerStyle)
            {
                case CenterStyle.Horizontal:
                    control.Location = new Point(hmiddle, control.Location.Y);
                    break;

                case CenterStyle.Vertical:
                    control.Location = new Point(control.Location.X, vmiddle);
                    break;

                case CenterStyle.Both:
                    control.Location = new Point(hmiddle, vmiddle);
                    break;
            }
        }

        /// <summary>
        /// Sets the default update method for all children of a control.
        /// </summary>
        /// <param name="control"></param>
        public static void SetDefaultUpdateMethod(Control control)
        {
            // Only descendants are changed, never the control passed in; each child's subtree is
            // handled before its own bindings.
            foreach (Control childControl in control.Controls)
            {
                if (childControl.Controls.Count > 0)
                {
                    SetDefaultUpdateMethod(childControl);
                }
                foreach (Binding binding in childControl.DataBindings)
                {
                    // OnPropertyChanged pushes each edit to the data source as soon as the bound
                    // property changes, instead of waiting for validation.
                    binding.DataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged;
                }
            }
        }

        /// <summary>
        /// Gets the main form from the open forms.
        /// </summary>
        public static MainForm GetMainForm()
        {
            MainForm mainForm = null;
            // Only the direct child controls of each open form are checked, not the forms
            // themselves; if several match, the last one found wins, and null is returned when
            // there is none.
            foreach (Form openedForm in Application.OpenForms)
            {
                foreach (Control control in openedForm.Controls)
                {
                    if (control is MainForm)
                    {
                        mainForm = control as MainForm;
                    }
                }
            }
            return mainForm;
        }

        #endregion Static functions which consume controls.
    }
}
