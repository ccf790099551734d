/*
 * Text-entry options for a column: multiline, watermark, masks, maximum and padding length,
 * padding character and an email flag.
 */
using System;

namespace MelveTor.ExcelNPOI.Interfaces
{
    /// <summary>
    /// Marked obsolete, so any reference to this interface draws a build warning.
    /// </summary>
    [Obsolete("Not used yet.")]
    public interface IStringSettings
    {
        #region Properties

        bool Multiline { get; set; }
        string Watermark { get; set; }
        string[] MaskList { get; set; }
        int MaxLength { get; set; }
        int PaddingLength { get; set; }
        char PaddingCharacter { get; set; }
        bool Email { get; set; }

        #endregion
    }
}
