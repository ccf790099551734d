/*
 * Carries what ParseResponseXML reads from one reply, with OrderNumber at -1 and strings empty so
 * that an absent element leaves a known default.
 */
using System;

namespace MelveTor.Tools.CreditCard
{
  public class PointAndPayReponse
  {
    public Int64 OrderNumber = -1;
    public decimal Payment;
    public decimal Void;
    public decimal Fee;
    public decimal Total;
    public DateTime? Created;
    public string Errors = string.Empty;
    public string Status = string.Empty;
    public ErrorCode ErrorCode = new ErrorCode();
  }
}
