/*
 * Delegate given a record manager and record view, returning bool to its invoker.
 */
using MelveTor.RecordManagement;

namespace MelveTor.Data
{
    public delegate bool RecordSearchBeforeSearchEvent(RecordManagerBase recordManager, IRecordView recordView);
}
