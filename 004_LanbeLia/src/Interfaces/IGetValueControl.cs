/*
 * Contract exposing a single read-only string, ValueProperty.
 */
namespace LanbeLia.Interfaces
{
    public interface IGetValueControl
    {
        string ValueProperty { get; }
    }
}
