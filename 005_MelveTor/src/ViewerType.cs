/*
 * Viewer modes; the default value is Windows, the first member (0).
 */
namespace MelveTor
{
    public enum ViewerType
    {
        Windows,
        Web,
        AllPrintOptions,
        Auto,
        Edit,
        Record
    }
}
