/*
 * Contract exposing whether an edit control's cell can be edited.
 */
namespace LanbeLia.Interfaces
{
    public interface IDataGridViewCellEditControl
    {
        bool IsCellEditable { get; }
    }
}
