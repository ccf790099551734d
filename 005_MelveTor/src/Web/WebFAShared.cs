/*
 * Declares one enum of high-level operation kinds, nested in an otherwise empty class.
 */
namespace MelveTor.Web
{
    using System.IO.Compression;

    using MelveTor.Tools;


    public class WebFAShared
    {
        public enum FA_HighLevelOperationType
        {
            /// <summary>
            /// Members run 1 to 5, so the default value 0 names none of them.
            /// </summary>
            FA_RunFunctionPO = 1,
            FA_RunFunctionWO,
            FA_RunFunctionGL,
            FA_RunFunctionAP,
            FA_RunFunctionBankingObjects
        };
    }
}
