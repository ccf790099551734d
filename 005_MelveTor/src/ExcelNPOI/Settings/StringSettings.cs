/*
 * Holds options for string columns, such as multiline input, watermark, input masks, maximum
 * length, padding and an email flag. MaskList and PaddingLength are read through protected virtual
 * hooks, so a subclass can change what the getters return while the setters still store the
 * backing fields.
 */
using System;
using MelveTor.ExcelNPOI.Interfaces;

namespace MelveTor.ExcelNPOI.Settings
{
    /// <summary>This is not being used yet.</summary>
    [Obsolete("Not used yet.", false)]
    public class StringSettings : IStringSettings
    {
        public bool Multiline { get; set; }

        public string Watermark { get; set; }

        private string[] _MaskList;
        public string[] MaskList
        {
            get { return OnGetMaskList(); }
            set
            {
                // This is a reference comparison, so assigning a different array that has the same
                // contents still replaces the stored one.
                if (_MaskList == value) return;
                _MaskList = value;
            }
        }

        public int MaxLength { get; set; }

        private int _PaddingLength;
        public int PaddingLength
        {
            get { return OnGetPaddingLength(); }
            set
            {
                if (_PaddingLength == value) return;
                _PaddingLength = value;
            }
        }

        public char PaddingCharacter { get; set; }

        public bool Email { get; set; }

        public StringSettings()
        {
        }

        /// <summary>
        /// The base version returns the stored value unchanged; overrides decide what PaddingLength
        /// reports.
        /// </summary>
        protected virtual int OnGetPaddingLength()
        {
            return _PaddingLength;
        }

        protected virtual string[] OnGetMaskList()
        {
            return _MaskList;
        }
    }
}
