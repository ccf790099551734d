/*
 * Lookup column that adds mask settings (a single input mask, a list of masks and a prompt
 * character) and gives its rows a masked lookup cell template tied to this column. The setters
 * only store values, and Clone copies all three settings to the new column.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.ComponentModel;
using MelveTor.Tools;
using LanbeLia.UserInterface;

namespace LanbeLia.Controls.Common
{
    public class DataGridViewBLookupMaskedTextBoxColumn : DataGridViewBLookupTextBoxColumn, LanbeLia.Interfaces.IDataGridViewBLookupColumn
    {
        #region member vars
        
        private String _InputMask = String.Empty;
        /// <summary>
        /// Public as a field as well as through PromptChar, so it can be set either way; null means
        /// no prompt character has been set.
        /// </summary>
        public Char? _PromptChar = null;
        private String[] _MaskList = null;
        #endregion

        #region properties

        /// <summary>
        /// the promptchar, is always null until set
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public Char? PromptChar
        {
            get { return _PromptChar; }
            set { this._PromptChar = value; }
        }

        [Category("_Lookup"), DefaultValue(""), Description("The mask to use on the search text box.")]
        public String InputMask
        {
            get { return _InputMask; }
            set
            {
                // Strings compare by value, so assigning an equal mask changes nothing.
                if (this._InputMask == value)
                    return;

                this._InputMask = value;
            }

        }


        [Category("_Lookup"), DefaultValue(null), Description("List of masks to use for a multi-mask search thing.")]
        public String[] MaskList
        {
            get { return _MaskList; }
            set
            {
                // Arrays compare by reference, so a different array holding the same masks still
                // replaces the stored one.
                if (this._MaskList == value)
                    return;

                this._MaskList = value;
            }
        }
        #endregion


        /// <summary>
        /// for the constructor
        /// </summary>
        public DataGridViewBLookupMaskedTextBoxColumn()
        {
            // The template is given this column as its parent.
            this.CellTemplate = new DataGridViewBLookupMaskedTextBoxCell(this);
        }
        public override object Clone()
        {
            DataGridViewBLookupMaskedTextBoxColumn newColumn = (DataGridViewBLookupMaskedTextBoxColumn)base.Clone();

            newColumn._InputMask = this._InputMask;
            // The array is shared rather than copied, so changing one of its elements affects both
            // columns.
            newColumn._MaskList = this._MaskList;
            newColumn._PromptChar = this._PromptChar;

            return newColumn; 
        }
    }
}
