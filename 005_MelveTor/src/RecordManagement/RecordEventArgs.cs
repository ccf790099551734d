using System;

namespace MelveTor.RecordManagement
{
    /// <summary>
    /// Passed to IRecordView.OnRecordCanceled after the edits of a record were cancelled.
    /// </summary>
    public class RecordCancellingEventArgs : EventArgs
    {
    }

    /// <summary>
    /// Passed to IRecordView.OnRecordSaveCommitted after the save transaction was committed.
    /// </summary>
    public class RecordSavingEventArgs : EventArgs
    {
    }

    /// <summary>
    /// Passed to IRecordView.OnFillDataSet just before the record's data set is filled.
    /// </summary>
    public class FillDataSetEventArgs : EventArgs
    {
    }

    /// <summary>
    /// Passed to IRecordView.OnDataSetFilled after the record's data set was filled.
    /// </summary>
    public class DataSetFilledEventArgs : EventArgs
    {
    }

    /// <summary>
    /// Passed to IRecordView.DisableControlsBasedOnEditButton before the controls are enabled for editing.
    /// </summary>
    public class DisableControlForEditButtonEventArgs : EventArgs
    {
    }

    /// <summary>
    /// Passed to IRecordView.EnableControlsBasedOnEditButton after the controls were enabled for editing.
    /// </summary>
    public class EnableControlForEditButtonEventArgs : EventArgs
    {
    }
}
