/*
 * One fee on a permit: its invoice number, amount due and due date.
 */
using System;

namespace MelveTor.Web.Dtos.Cd.Selectron
{
  [Serializable]
  public class SelectronFeeDto
  {
    public string InvoiceNumber { get; set; }
    public decimal AmountDue { get; set; }
    public DateTime DateDue { get; set; }
  }
}
