/*
 * Read-only pairing of a computed value with the StatusList of errors collected while producing
 * it; both are fixed at construction.
 */
namespace MelveTor.ErrorHandling
{
    public class StatusListResult<TResult>
    {
        private readonly TResult _result;
        private readonly StatusList _statusList;

        public TResult Result
        {
            get { return _result; }
        }

        public StatusList StatusList
        {
            get { return _statusList; }
        }

        public StatusListResult(TResult result, StatusList statusList)
        {
            _result = result;
            _statusList = statusList;
        }
    }
}
