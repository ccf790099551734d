/*
 * WCF contract of two operations queried by application ID, returning a status string and a done
 * flag.
 */
namespace IxroZa
{
    [System.ServiceModel.ServiceContract()]
    public interface IFTPStatus
    {
        [System.ServiceModel.OperationContract]
        string GetStatus(int appID);

        [System.ServiceModel.OperationContract]
        bool IsDone(int appID);
	}
}
