/*
 * Contract for a help video URL and a nullable help URL index.
 */
namespace LanbeLia.Interfaces
{
    public interface IHelpVideoControl
    {
        string HelpVideoURL { get; set; }
        int? HelpUrlIndex { get; set; }
    }
}
