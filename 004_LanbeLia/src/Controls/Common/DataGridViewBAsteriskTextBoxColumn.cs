using System;
using System.Windows.Forms;
using LanbeLia.Controls;
using LanbeLia.Controls.Internal;
using MelveTor.Tools;
using System.ComponentModel;

namespace LanbeLia.Controls.Common
{
    /// <summary>
    /// The column type to use within a DataGridView BTextBox are either read or editable.
    /// </summary>
    public class DataGridViewBAsteriskTextBoxColumn : DataGridViewBTextBoxColumn
    {
        #region Properties
        /// <summary>
        /// This has the same empty default that the link-label and number-box columns treat as no
        /// asterisk lookup.
        /// </summary>
        private string _AsteriskDataPropertyName = String.Empty;
        /// <summary>
        /// The name of the data source property or database column to which the astrix display is bound
        /// </summary>
        [Category("Data"), Description("The name of the data source property or database column to which the astrix display is bound")]
        public string AsteriskDataPropertyName
        {
            get { return _AsteriskDataPropertyName; }
            set
            {
                if (_AsteriskDataPropertyName == value)
                    return;

                _AsteriskDataPropertyName = value;
            }
        }
        #endregion

        /// <summary>
        /// Constructor for DataGridViewBAsteriskTextBoxColumn class which constructs the column
        /// </summary>
        public DataGridViewBAsteriskTextBoxColumn()
        {
            // The template gets this column as its constructor argument.
            CellTemplate = new DataGridViewBAsteriskTextBoxCell(this);
        }

        /// <summary>
        /// base.Clone does not know this field. Without the copy below, a cloned column would lose
        /// the property name.
        /// </summary>
        public override object Clone()
        {
            DataGridViewBAsteriskTextBoxColumn res = (DataGridViewBAsteriskTextBoxColumn)base.Clone();

            res._AsteriskDataPropertyName = _AsteriskDataPropertyName;

            return res;
        }
    }

}
