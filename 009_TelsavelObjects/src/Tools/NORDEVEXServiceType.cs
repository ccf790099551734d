/*
 * Enumerates service types with only two distinct values, 0 and 1; every other name is an alias of
 * one of them.
 */
using System.ServiceProcess;

namespace Telsavel.Objects.Tools
{
    public enum NORDEVEXServiceType
    {
        TelsavelService,
		DllWatcher,
        /// <summary>
        /// These eight names all equal TelsavelService (0), so comparisons cannot tell them apart.
        /// </summary>
        TELSAVEL = TelsavelService,
        DotNetApplicationService = TelsavelService,
        Child = TelsavelService,
        Master = TelsavelService,
        Aggregator = TelsavelService,
        Undefined = TelsavelService,
        RCR = TelsavelService,
        RealTimeStream = TelsavelService,
        DLLWatcher = DllWatcher,
        LogServer = DllWatcher
    }
}
