/*
 * Contract for columns that expose a settable GetReadOnlyEvent handler.
 */
namespace LanbeLia.Interfaces
{
    public interface IDataGridViewColumnReadOnly
    {
        GetReadOnlyEvent HandleGetReadOnly { get; set; }
    }
}
