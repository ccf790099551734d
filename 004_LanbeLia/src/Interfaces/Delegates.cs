/*
 * Declares a provider of the current user id, and a grid read-only callback that returns its
 * results through ref readOnly and out handled.
 */
using System.Windows.Forms;

namespace LanbeLia.Interfaces
{
    public delegate int GetCurrentUserId();

    public delegate void GetReadOnlyEvent(DataGridView grid, int rowIndex, int columnIndex, ref bool readOnly, out bool handled);
}
