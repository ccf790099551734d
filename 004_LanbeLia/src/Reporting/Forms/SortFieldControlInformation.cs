/*
 * Binds one row of the advanced sort setup form, made of a label, a field button, a sort order
 * combo box and a clear button, to the entry at position Index in the setup form's SortFields
 * list. The field button edits that entry through GetSortFieldForm, or adds a new entry when the
 * list has no entry at Index. The combo box writes the entry's sort order, and the clear button
 * removes the entry. Adding and clearing end with the setup form's UpdateButtons; a sort order
 * change does not call it.
 */
using System;
using MelveTor.Reporting;
using LanbeLia.UserInterface;
using LanbeLia.Controls;
using LanbeLia.Controls.Common;
using LanbeLia.Reporting.Other;

namespace LanbeLia.Reporting.Forms
{
    public class SortFieldControlInformation

    {
        private LanbeLia.Controls.Common.BLabel _Label;
        private LanbeLia.Controls.Common.BButton _Button;
        private LanbeLia.Controls.Common.BComboBox _ComboBox;
        private int _Index;
        private LanbeLia.Controls.Common.BButton _ClearButton;
        private LanbeLia.Reporting.Other.IAdvancedSortSetupForm _SetupForm;

        public LanbeLia.Controls.Common.BLabel Label { get { return _Label; } }
        public LanbeLia.Controls.Common.BButton Button { get { return _Button; } }
        public LanbeLia.Controls.Common.BComboBox ComboBox { get { return _ComboBox; } }
        public int Index { get { return _Index; } }
        public LanbeLia.Controls.Common.BButton ClearButton { get { return _ClearButton; } }
        public LanbeLia.Reporting.Other.IAdvancedSortSetupForm SetupForm { get { return _SetupForm; } }

        public SortFieldControlInformation(IAdvancedSortSetupForm setupForm, int index, 
            LanbeLia.Controls.Common.BLabel label, 
            LanbeLia.Controls.Common.BButton button, 
            LanbeLia.Controls.Common.BComboBox comboBox,
            LanbeLia.Controls.Common.BButton clearButton)
        {
            _SetupForm = setupForm;
            _Index = index;
            _Label = label;
            _Button = button;
            _ComboBox = comboBox;
            _ClearButton = clearButton;

            _ComboBox.SelectedIndexChanged += new EventHandler(_ComboBox_SelectedIndexChanged);
            _Button.Click += new EventHandler(_Button_Click);
            _ClearButton.Click += new EventHandler(_ClearButton_Click);
            // The combo box is filled once, here, with SortOrderTypeStrings.Values.
            LanbeLia.UserInterface.ControlTools.SetComboBoxItems(_ComboBox, SortOrderTypeStrings.Values);
        }

        void _ComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A row past the end of SortFields has no entry yet, so its order change is ignored;
            // with 2 fields, rows 2 and above return here.
            if (Index > (SetupForm.SortFields.Count - 1)) { return; }
            SortFieldData obj = SetupForm.SortFields[Index];
            // The combo position is cast straight to SortOrderType, so the order of the strings
            // set in the constructor must match the enum's order.
            obj.SortOrder = (SortOrderType)ComboBox.SelectedIndex;
        }
        

        void _ClearButton_Click(object sender, EventArgs e)
        {
            if (Index > (SetupForm.SortFields.Count - 1)) { return; }
            // IsDirty is raised on the setup form before removal, then UpdateButtons redraws the
            // rows.
            SetupForm.IsDirty = true;
            // RemoveAt shifts later entries down one slot: clearing row 0 of three makes the
            // former entry 1 the new entry 0.
            SetupForm.SortFields.RemoveAt(Index);
            SetupForm.UpdateButtons();
        }

        void _Button_Click(object sender, EventArgs e)
        {
            // A row with no entry at Index starts from an empty field, which is only added to the
            // list after the dialog closes.
            bool addObject = true;
            SortFieldData obj = new SortFieldData("", "");
            if (Index <= (SetupForm.SortFields.Count - 1))
            {
                obj = SetupForm.SortFields[Index];
                addObject = false;
            }

            using (GetSortFieldForm f = new GetSortFieldForm(SetupForm.ReportView, obj.TableName, obj.ColumnName, SetupForm.SortData))
            {
                f.ShowDialog();

                // The dialog's selection is copied back after ShowDialog returns; an existing
                // entry becomes dirty through its setters only when a name actually changes, while
                // a new entry is added and then marked dirty explicitly.
                obj.TableName = f.SelectedTableName;
                obj.ColumnName = f.SelectedFieldName;
                if (addObject == true)
                {
                    SetupForm.SortFields.Add(obj);
                    obj.SetAsDirty();
                }    

                SetupForm.UpdateButtons();
            }
        }

        /// <summary>
        /// Enables or disables all four controls of the row together.
        /// </summary>
        public void EnableFields(bool enabled)
        {
            Label.Enabled = enabled;
            Button.Enabled = enabled;
            ComboBox.Enabled = enabled;
            ClearButton.Enabled = enabled;
        }
    }
}
