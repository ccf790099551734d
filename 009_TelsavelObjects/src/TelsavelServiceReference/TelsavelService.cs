using System.CodeDom.Compiler;
using System.Diagnostics;
using System.ServiceModel;


using System.ComponentModel;
using System.IO;
using System.Xml.Serialization;


namespace Telsavel.Objects.TelsavelServiceReference
{
    [DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class TelsavelServiceClient : ClientBase<ITelsavelService>, ITelsavelService
    {

        public TelsavelServiceClient()
        {
        }

        public TelsavelServiceClient(string endpointConfigurationName) :
                base(endpointConfigurationName)
        {
        }

        public TelsavelServiceClient(string endpointConfigurationName, string remoteAddress) :
                base(endpointConfigurationName, remoteAddress)
        {
        }

        public TelsavelServiceClient(string endpointConfigurationName, EndpointAddress remoteAddress) :
                base(endpointConfigurationName, remoteAddress)
        {
        }

        public TelsavelServiceClient(System.ServiceModel.Channels.Binding binding, EndpointAddress remoteAddress) :
                base(binding, remoteAddress)
        {
        }

        public System.IO.Stream ExecuteCommand(string unitName, int applicationId, int functionId, string isUser, byte[] userData, byte[] inputData)
        {
            return base.Channel.ExecuteCommand(unitName, applicationId, functionId, isUser, userData, inputData);
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        ExecuteCommandAndReturnStreamResponse ITelsavelService.ExecuteCommandAndReturnStream(ExecuteCommandAndReturnStreamRequest request)
        {
            return base.Channel.ExecuteCommandAndReturnStream(request);
        }

        public System.IO.Stream ExecuteCommandAndReturnStream(int ApplicationId, int FunctionId, byte[] InputData, string IsUser, string UnitName, byte[] UserData)
        {
            ExecuteCommandAndReturnStreamRequest inValue = new ExecuteCommandAndReturnStreamRequest();
            inValue.ApplicationId = ApplicationId;
            inValue.FunctionId = FunctionId;
            inValue.InputData = InputData;
            inValue.IsUser = IsUser;
            inValue.UnitName = UnitName;
            inValue.UserData = UserData;
            ExecuteCommandAndReturnStreamResponse retVal = ((ITelsavelService)(this)).ExecuteCommandAndReturnStream(inValue);
            return retVal.Stream;
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        ExecuteCommandWithStreamResponse ITelsavelService.ExecuteCommandWithStream(ExecuteCommandWithStreamRequest request)
        {
            return base.Channel.ExecuteCommandWithStream(request);
        }

        public void ExecuteCommandWithStream(int ApplicationId, int FunctionId, byte[] InputData, string IsUser, string UnitName, byte[] UserData, ref System.IO.Stream Stream)
        {
            ExecuteCommandWithStreamRequest inValue = new ExecuteCommandWithStreamRequest();
            inValue.ApplicationId = ApplicationId;
            inValue.FunctionId = FunctionId;
            inValue.InputData = InputData;
            inValue.IsUser = IsUser;
            inValue.UnitName = UnitName;
            inValue.UserData = UserData;
            inValue.Stream = Stream;
            ExecuteCommandWithStreamResponse retVal = ((ITelsavelService)(this)).ExecuteCommandWithStream(inValue);
            Stream = retVal.Stream;
        }

        public System.IO.Stream ExecuteAggregateCommand(string unitName, int applicationId, int functionId, string isUser, byte[] userData, byte[] inputData, ErrorAction errorAction)
        {
            return base.Channel.ExecuteAggregateCommand(unitName, applicationId, functionId, isUser, userData, inputData, errorAction);
        }

        public System.IO.Stream ExecuteTelsavelCommand(string unitName, int functionId)
        {
            return base.Channel.ExecuteTelsavelCommand(unitName, functionId);
        }
    }

    [DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName = "ExecuteCommandAndReturnStreamRequest", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    public class ExecuteCommandAndReturnStreamRequest
    {

        [MessageHeaderAttribute(Namespace = "http://tempuri.org/")]
        public int ApplicationId;

        [MessageHeaderAttribute(Namespace = "http://tempuri.org/")]
        public int FunctionId;

        [MessageHeaderAttribute(Namespace = "http://tempuri.org/")]
        public byte[] InputData;

        [MessageHeaderAttribute(Namespace = "http://tempuri.org/")]
        public string IsUser;

        [MessageHeaderAttribute(Namespace = "http://tempuri.org/")]
        public string UnitName;

        [MessageHeaderAttribute(Namespace = "http://tempuri.org/")]
        public byte[] UserData;

        public ExecuteCommandAndReturnStreamRequest()
        {
        }

        public ExecuteCommandAndReturnStreamRequest(int ApplicationId, int FunctionId, byte[] InputData, string IsUser, string UnitName, byte[] UserData)
        {
            this.ApplicationId = ApplicationId;
            this.FunctionId = FunctionId;
            this.InputData = InputData;
            this.IsUser = IsUser;
            this.UnitName = UnitName;
            this.UserData = UserData;
        }
    }

    [DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(WrapperName = "ExecuteCommandWithStreamRequest", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    public class ExecuteCommandWithStreamRequest
    {

        [MessageHeaderAttribute(Namespace = "http://tempuri.org/")]
        public int ApplicationId;

        [MessageHeaderAttribute(Namespace = "http://tempuri.org/")]
        public int FunctionId;

        [MessageHeaderAttribute(Namespace = "http://tempuri.org/")]
        public byte[] InputData;

        [MessageHeaderAttribute(Namespace = "http://tempuri.org/")]
        public string IsUser;

        [MessageHeaderAttribute(Namespace = "http://tempuri.org/")]
        public string UnitName;

        [MessageHeaderAttribute(Namespace = "http://tempuri.org/")]
        public byte[] UserData;

        [MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 0)]
        public System.IO.Stream Stream;

        public ExecuteCommandWithStreamRequest()
        {
        }

        public ExecuteCommandWithStreamRequest(int ApplicationId, int FunctionId, byte[] InputData, string IsUser, string UnitName, byte[] UserData, System.IO.Stream Stream)
        {
            this.ApplicationId = ApplicationId;
            this.FunctionId = FunctionId;
            this.InputData = InputData;
            this.IsUser = IsUser;
            this.UnitName = UnitName;
            this.UserData = UserData;
            this.Stream = Stream;
        }
    }
}
