/*
 * Gives any implementer a single settable ReadOnly flag.
 */
namespace LanbeLia.Interfaces
{
    public interface IReadOnly
    {
        bool ReadOnly { get; set; }
    }
}
