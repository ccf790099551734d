/*
 * Command with a single Run method whose bool reports the outcome.
 */
namespace MelveTor.Interfaces
{
    public interface ICommand
    {
        bool Run();
    }
}
