/*
 * Models exchanged through Data: a token reply that extends ApiResponse, lookup parameters whose
 * value is trimmed when assigned, and a journal posting that carries a DataSet as a JSON string.
 */
using System;
using System.Data;

namespace MelveTor.Falcon
{
    public class GetApiTokenResponseModel : ApiResponse
    {
        public string Token { get; set; }
        public string UnitName { get; set; }
        public string DatabaseName { get; set; }
        public long DatabaseId { get; set; }
    }

    public class GlNumberLookupRequestParams
    {
        public string TableName { get; set; }

        public string LookupValue
        {
            get
            {
                return _LookupValue;
            }
            set
            {
                // Only the ends are trimmed, so "-12-34 " becomes "12-34"; assigning null throws.
                _LookupValue = value.Trim('-', ' ');
            }
        }

        private string _LookupValue = string.Empty;
    }

    public class GlJournalPostingModel
    {
        public string SummaryJournalsDataSetString { get; set; }

        public void SetParams(DataSet dataSet)
        {
            SummaryJournalsDataSetString = Newtonsoft.Json.JsonConvert.SerializeObject(dataSet);
        }
    }
}
