/*
 * Extension method that runs createMethod over each input, keeping the successful outputs. Each
 * exception thrown is turned into an ErrorCode in one shared StatusList, so a failing item does
 * not stop the remaining items.
 */
using System;
using System.Collections.Generic;

namespace MelveTor.ErrorHandling
{
    public static class StatusListResultFactory
    {
        public static StatusListResult<IEnumerable<TResult>> CreateStatusListResult<TInput, TResult>(this IEnumerable<TInput> inputObjects, Func<TInput, TResult> createMethod)
        {
            List<TResult> results = new List<TResult>();
            StatusList statusList = new StatusList();
            foreach (var inputObject in inputObjects)
            {
                try
                {
                    results.Add(createMethod.Invoke(inputObject));
                }
                catch (Exception exc)
                {
                    statusList.AddErrorCode(new ErrorCode(exc));
                }
            }
            // The results are gathered into a list before returning. Failed inputs leave no entry,
            // so three inputs with one failure give two results and one error code.
            return new StatusListResult<IEnumerable<TResult>>(results, statusList);
        }
    }
}
