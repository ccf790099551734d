/*
 * Declares form-level callbacks and the record mode enum. AdvancedToControlEvent and
 * BRALANORGridArrowKeyEvent take a ref bool that a handler sets to report back, and
 * CommitControlDataEvent can be canceled through CancelEventArgs. RecordAddEditMode defaults to
 * Add.
 */
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace LanbeLia.Dialog.Base
{
    public delegate void AdvancedToControlEvent(Control control, ref bool skipControl);

    public delegate void BRALANORGridArrowKeyEvent(Control control, Keys keyCode, ref bool Handled);

    public delegate void CommitControlDataEvent(object previousValue, Control control, CancelEventArgs e);

    public delegate void EditModeChangedEvent(bool editMode);

    public delegate void FormCloseEvent(BRALANORForm sender);

    public delegate void FormLoadEvent(BRALANORForm sender);

    public enum RecordAddEditMode
    {
        Add,
        View,
        Edit
    }

}
