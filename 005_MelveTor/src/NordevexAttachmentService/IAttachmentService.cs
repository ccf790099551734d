using System;
using System.CodeDom.Compiler;
using System.ServiceModel;

namespace MelveTor.NordevexAttachmentService
{
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [ServiceContract(ConfigurationName = "NordevexAttachmentService.IAttachmentService")]
    public interface IAttachmentService
    {
        [OperationContract(Action = "http://tempuri.org/IAttachmentService/UploadFile", ReplyAction = "http://tempuri.org/IAttachmentService/UploadFileResponse")]
        UploadFileResponse UploadFile(FileUploadMessage request);
    }
}
