/*
 * Parts of a GL number, including the whole number and its separator.
 */
namespace MelveTor.Settings.Formats
{
    public enum GLFormatPart
    {
        Fund,
        Department,
        Account,
        Project,
        EntireGLNumber,
        Separator
    }
}
