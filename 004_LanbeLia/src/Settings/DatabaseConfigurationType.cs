/*
 * Four database configuration choices; LocalDefault is zero, the enum's default value.
 */
namespace LanbeLia.Settings
{
    public enum DatabaseConfigurationType { LocalDefault, NetworkDefault, Custom,
        Standalone }
}
