/*
 * Response envelope read from the service, with a JSON payload in Data. GetResultsAsDataSet parses
 * it with Json.NET and returns null, swallowing the exception, when Data is null or not a valid
 * DataSet.
 */
using Newtonsoft.Json;
using System;
using System.Data;

namespace MelveTor.Falcon
{
    public class ApiResponse
    {
        public bool Success { get; set; }
        public string Message { get; set; }
        public string Data { get; set; }

        public DataSet GetResultsAsDataSet()
        {
            DataSet result = null;
            try
            {
                result = JsonConvert.DeserializeObject<DataSet>(Data);
            }
            catch (Exception)
            {
            }

            return result;
        }
    }
}
