/*
 * Trigger actions as powers of two; All is 7, the sum 1 + 2 + 4 of all three.
 */
namespace MelveTor.Tools.SchemaTools
{
    public enum TriggerModificationType
    {
        Insert = 1,
        Update = 2,
        Delete = 4,
        All = 7
    }
}
