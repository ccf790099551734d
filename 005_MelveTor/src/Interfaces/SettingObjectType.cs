/*
 * Kinds of setting object: database, file, dynamic or setting object.
 */
namespace MelveTor.Interfaces
{
    public enum SettingObjectType
    {
        Database,
        File,
        Dynamic,
        SettingObject
    }
}
