/*
 * Event data holding a value, its previous value, and a ShouldClearValue flag that handlers can
 * set.
 */
using System;

namespace LanbeLia.Controls.Common
{
    public class RecordValidationFailedEventArgs : EventArgs
    {
        public string Value { get; set; }

        public string PreviousValue { get; set; }

        public bool ShouldClearValue { get; set; }

        public RecordValidationFailedEventArgs(string value, string previousValue)
        {
            Value = value;
            PreviousValue = previousValue;
        }
    }
}
