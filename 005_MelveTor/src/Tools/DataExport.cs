/*
 * Names three export target applications, an include-or-exclude field mode and a parameterless
 * callback.
 */
namespace MelveTor.Tools
{
    public enum MicrosoftApplication
    {
        MSWord,
        MSAccess,
        MSExcel
    }

    public enum ExportFieldsType
    {
        Inclusive,
        Exclusive
    }

    public delegate void WhenMethod();
}
