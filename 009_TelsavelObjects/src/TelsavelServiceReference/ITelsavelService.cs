namespace Telsavel.Objects.TelsavelServiceReference {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="TelsavelServiceReference.ITelsavelService")]
    public interface ITelsavelService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITelsavelService/ExecuteCommand", ReplyAction="http://tempuri.org/ITelsavelService/ExecuteCommandResponse")]
        System.IO.Stream ExecuteCommand(string unitName, int applicationId, int functionId, string isUser, byte[] userData, byte[] inputData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITelsavelService/ExecuteCommandAndReturnStream", ReplyAction="http://tempuri.org/ITelsavelService/ExecuteCommandAndReturnStreamResponse")]
        Telsavel.Objects.TelsavelServiceReference.ExecuteCommandAndReturnStreamResponse ExecuteCommandAndReturnStream(Telsavel.Objects.TelsavelServiceReference.ExecuteCommandAndReturnStreamRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITelsavelService/ExecuteCommandWithStream", ReplyAction="http://tempuri.org/ITelsavelService/ExecuteCommandWithStreamResponse")]
        Telsavel.Objects.TelsavelServiceReference.ExecuteCommandWithStreamResponse ExecuteCommandWithStream(Telsavel.Objects.TelsavelServiceReference.ExecuteCommandWithStreamRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITelsavelService/ExecuteAggregateCommand", ReplyAction="http://tempuri.org/ITelsavelService/ExecuteAggregateCommandResponse")]
        System.IO.Stream ExecuteAggregateCommand(string unitName, int applicationId, int functionId, string isUser, byte[] userData, byte[] inputData, Telsavel.Objects.TelsavelServiceReference.ErrorAction errorAction);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITelsavelService/ExecuteTelsavelCommand", ReplyAction="http://tempuri.org/ITelsavelService/ExecuteTelsavelCommandResponse")]
        System.IO.Stream ExecuteTelsavelCommand(string unitName, int functionId);
    }
}
