/*
 * Enums for how quarterly items are shown and for update log priority; the Obsolete attribute on
 * UpdateLogPriority raises a warning, not an error.
 */
using System;

namespace LanbeLia.Dialogs.Common
{
    public enum QuarterlyItemViewingOptions
    {
        doNotDisplay,
        minorItemDisplay,
        keyFeature
    }

    [Obsolete("Please use the version of this in MelveTor now.", false)]
    public enum UpdateLogPriority
    {
        Critical,
        High,
        Medium,
        Low
    }
}
