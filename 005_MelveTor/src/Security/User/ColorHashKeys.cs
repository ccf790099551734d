/*
 * Names the configurable colour slots for text boxes, disabled, highlighted, non-editable and
 * secured fields, group panels, buttons, drop-downs, labels, grids and other controls, plus
 * RestoreToDefault. Members have no explicit values, so each one's integer is its position in the
 * list. Inserting a member partway through therefore shifts the numbers of every member after it.
 */
namespace MelveTor.Security.User
{
    public enum ColorHashKeys
    {
        TextBox_ForeColor,

        TextBox_BackColor,

        TextBox_RequiredBackColor,

        DisabledField_ForeColor,

        DisabledField_BackColor,

        HighlightedField_ForeColor,

        HighlightedField_BackColor,

        NumberField_BackColor,

        GroupPanel_HeaderTextColor,

		GroupPanel_HeaderColor,

		GroupPanel_ContentColor,

		GroupPanel_BorderColor,

		ReadOnlyText_ForeColor,

		Form_BackColor,

		Button_ForeColor,

		Button_BackColor,

		DropDown_ForeColor,

		DropDown_BackColor,

		DateTextBox_ForeColor,

		DateTextBox_BackColor,

		RadioButton_ForeColor,
		
		CheckBox_ForeColor,

		LinkLabel_ForeColor,

		Label_ForeColor,

		RestoreToDefault,

		TabPage_ForeColor,

        NavigationPanel_BackColor,
		
		GroupBox_ForeColor,

        TextBox_RequiredForeColor,

        NumberField_PositiveForeColor,

        NumberField_NegativeForeColor,

        EditMode_BackColor,

        Grid_Header_BackColor,

        Grid_Header_ForeColor,

        Grid_Row_BackColor,

        Grid_Row_AlternatingBackColor,

        Grid_Row_SelectedButNotFocused,

        Grid_BackColor,

        Grid_LineColor,

        Grid_Row_SelectedButNotFocusedForeColor,

        Grid_Row_MarkColor,

        Grid_Row_BlockColor,

        Grid_Row_BlockForeColor,

        Grid_Row_MarkedBlockColor,

        Grid_Row_MarkedBlockForeColor,

        Grid_ActiveRowNonSelectedCellBackColor,

		NonEditableField_BackColor,

		NonEditableField_ForeColor,

		SecuredField_BackColor,

		SecuredField_ForeColor
    }
}
