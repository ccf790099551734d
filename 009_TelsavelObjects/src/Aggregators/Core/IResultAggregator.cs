/*
 * Contract for merging the responses of several applications, keyed by application type, into one
 * DataSet wrapped in an ErrorResult.
 */
using MelveTor;
using Telsavel.Objects.Threading;
using System.Data;

namespace Telsavel.Objects.Aggregators.Core
{
    public interface IResultAggregator
    {
        ErrorResult<DataSet>AggregateData(ThreadSafeDictionary<ApplicationType, TelsavelResponse> applicationResults);
    }
}
