/*
 * Maps an aggregate function code to the aggregator that combines its per-application results,
 * handing each aggregator only the arguments it uses. Only AggregateSiteSearch,
 * AggregateGetVersionInformation and AggregateSiteSearchDetailSummaryData are handled.
 */
using MelveTor;
using Telsavel.Objects.Threading;

namespace Telsavel.Objects.Aggregators.Core
{
    public static class ResultAggregatorFactory
    {
        public static IResultAggregator GetAggregator(ApplicationManager appManager, string unitName, int functionId, string isUser, byte[] userData, byte[] inputData)
        {
            switch (functionId)
            {
                case (int)BaseFunctionType.AggregateSiteSearch:
                    return new SiteSearchResultsAggregator(appManager, unitName, isUser, userData, inputData);
                case (int)BaseFunctionType.AggregateGetVersionInformation:
                    return new GetVersionInformationAggregator(appManager);
                case (int)BaseFunctionType.AggregateSiteSearchDetailSummaryData:
                    return new SiteSearchDetailAggregator(appManager, unitName, isUser, userData, inputData);
            }
            // Any other code, AggregateSiteSearchDetailSummarySuggestions included, gets null, so
            // callers must check before use.
            return null;
        }
    }
}
