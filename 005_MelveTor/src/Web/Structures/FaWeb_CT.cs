/*
 * Operation codes for the Ct module, numbered upward from 2000 like the other module enums.
 * SubmitRequest is 2000 and MaxOperation is 2010.
 */
using System;


namespace MelveTor.Web.Structures
{
  public static partial class FaWeb
  {
    #region "Enum Items"

    public enum Ct_Operation
    {
      SubmitRequest=(int)BaseOperation.MaxOperation,
      LoadRequestStatus,
      LoadRequestTypeQuestions,
      SubmitRequestApi,
      GetRequestStatusApi,
      CheckForSimiliarRequests,
      SendAttachment,
      LinkRequestWithAccount,
      LoadRequestTypes,
      LoadRequestSubTypes,
      MaxOperation
    }
    #endregion


  }
 
}
