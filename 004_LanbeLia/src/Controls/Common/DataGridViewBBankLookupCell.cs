/*
 * Lookup cell whose editing control type is BBankLookup.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Design;
using MelveTor.Tools;
using LanbeLia.Interfaces;

namespace LanbeLia.Controls.Common
{
    /// <summary>
    /// Bank lookup cell for the Bank lookup column
    /// </summary>
    public class DataGridViewBBankLookupCell : DataGridViewBLookupTextBoxCell
    {
        public DataGridViewBBankLookupCell(DataGridViewBBankLookupColumn _parent)
        {
            // parent is an inherited field, so the column link is set here after the base
            // constructor has run.
            this.parent = _parent;
        }

        /// <summary>
        /// Gives a cell with a null parent.
        /// </summary>
        public DataGridViewBBankLookupCell()
            : this(null)
        {
        }

        public override Type EditType
        {
            get { return typeof(BBankLookup); }
        }
    }
}
