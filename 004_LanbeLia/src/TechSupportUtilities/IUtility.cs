/*
 * A utility exposes one parameterless Run method with no return value.
 */
namespace LanbeLia.TechSupportUtilities
{
    public interface IUtility
    {
        void Run();
    }
}
