/*
 * Contract for a text control with padding settings; PadCharacter and PadLength are nullable, so
 * either may be unset.
 */
namespace LanbeLia.Interfaces
{
    public interface IPadCharactersControl
    {
        string ApplyPadding(string text, int padLength);

        string Text { get; set; }
        int MaxLength { get; set; }
        bool IgnorePadding { get; set; }
        char? PadCharacter { get; set; }
        bool PadNumbersOnly { get; set; }
        int? PadLength { get; set; }
    }
}
