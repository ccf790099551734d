/*
 * Parameterless callback returning one string, a save option name.
 */
namespace LanbeLia.Settings
{
    public delegate string GetAdditionalSaveOptionNameDelegate();
}
