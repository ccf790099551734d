/*
 * Search commands (first, next and direct, with check variants) and the five possible search
 * outcomes.
 */
namespace MelveTor.Tools.LegacyTools
{
    public enum eSearchCommand
    {
        eGetFirst,
        eGetFirstCheck,
        eGetNext,
        eGetNextCheck,
        eGetDirect
    }

    public enum eSearchResult
    {
        eSearchError,
        eSearchCanceled,
        eSearchFailed,
        eFoundOne,
        eFoundMany
    }
}
