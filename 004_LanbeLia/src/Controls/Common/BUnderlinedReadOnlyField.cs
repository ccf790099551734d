using System;
using System.ComponentModel;
using System.Windows.Forms;
using LanbeLia.Controls.Base;
using LanbeLia.Interfaces;

namespace LanbeLia.Controls.Common
{
    /// <summary>
    /// Use the Underline property on BReadOnly fields.  This class if for backwards compatibilty only.
    /// </summary>
    public partial class BUnderlinedReadOnlyField : UserControl 
    {
        #region Constructors

        /// <summary>
        /// Create a new instance of BUnderlinedReadOnlyField.
        /// </summary>
        [Obsolete("You should use the Underline property of BReadOnly fields now.")]
        public BUnderlinedReadOnlyField()
        {
            // The underline is a one-pixel-high label docked to the panel's bottom, below the
            // read-only field that fills the rest.
            InitializeComponent();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets a reference to the underlying BReadOnlyField.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Category("ReadOnlyLabel")]
        public BReadOnlyField ReadOnlyLabel
        {
            // Serialized as content, so designer edits to the inner field's properties are saved
            // with the hosting form.
            get { return this.bReadOnlyLabel; }
        }

        #endregion


    }
}
