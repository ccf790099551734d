using System.IO;
using System.ServiceModel;

namespace Telsavel.Objects.TelsavelServiceReference
{
    /// <summary>
    /// What an aggregate command does when one application fails: go on with the others or stop.
    /// </summary>
    public enum ErrorAction
    {
        Continue = 0,
        Stop = 1,
    }

    [MessageContract(WrapperName = "ExecuteCommandAndReturnStreamResponse", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    public class ExecuteCommandAndReturnStreamResponse
    {
        [MessageBodyMember(Namespace = "http://tempuri.org/", Order = 0)]
        public Stream Stream;
    }

    [MessageContract(WrapperName = "ExecuteCommandWithStreamResponse", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    public class ExecuteCommandWithStreamResponse
    {
        [MessageBodyMember(Namespace = "http://tempuri.org/", Order = 0)]
        public Stream Stream;
    }
}
