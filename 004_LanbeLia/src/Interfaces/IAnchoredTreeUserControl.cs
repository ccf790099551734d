/*
 * Contract exposing a single read-only flag, ShouldAnchor, for tree user controls.
 */
namespace LanbeLia.Interfaces
{
    public interface IAnchoredTreeUserControl
    {
        bool ShouldAnchor { get; }
    }
}
