namespace LanbeLia.UserInterface
{
    /// <summary>
    /// This will hold all of the common keyword elements that are used in the tag of a control
    /// </summary>
    public static class ControlTagElements
    {
        /// <summary>
        /// This will be assigned to a date time picker to define how it should behave.
        /// </summary>
        public static string Label_DateTimeShowTime 
        {
            // Tag keyword compared as a literal string. Changing this value stops existing date
            // time picker tags from matching.
            get { return "ShowTime"; }
        }

        /// <summary>
        /// This will be added to the tag of a control that we should not reassign a style to
        /// </summary>
        public static string Control_ManualStyle
        {
            // Controls whose tag carries this keyword keep their own style. The value must stay
            // the same as the text already stored in tags.
            get { return "ManualStyle"; }
        }

        /// <summary>
        /// This will be added to the tag of a button or control that should not be toggled on and off with licensing.
        /// </summary>
        public static string Control_AlwaysDisabled
        {
            // Keeps a control disabled whatever the licensing state. Renaming the string breaks
            // tags already set to it.
            get { return "AlwaysDisabled"; }
        }
    }
}
