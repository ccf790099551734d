/*
 * Grid cell formatting hook; because handled is ref, the caller sees whatever value a handler
 * sets.
 */
using System.Windows.Forms;

namespace LanbeLia.Settings
{
    public delegate void AuditFormCellFormattingDelegate(DataGridView sender, DataGridViewCellFormattingEventArgs e, ref bool handled);
}
