namespace MelveTor.ExcelNPOI.Settings
{
    /// <summary>
    /// Holds a target length and the character used to pad a value up to that length; both are set
    /// at construction and can be changed afterwards.
    /// </summary>
    public class PaddingSettings
    {
        public int PaddingLength { get; set; }
        public char PaddingCharacter { get; set; }

        public PaddingSettings(int paddingLength, char paddingCharacter)
        {
            this.PaddingLength = paddingLength;
            this.PaddingCharacter = paddingCharacter;
        }
    }
}
