/*
 * Talks to the PointAndPay processor by building XML requests in a StringBuilder, posting them
 * with an instream= prefix through the inherited PostXML, and reading the reply document. Fee
 * lookup, payment, void and test each pair a writer method with PostXML and then ParseResponseXML.
 * The payment query builds its request inline and walks the reply itself into a DataSet. Every
 * request uses the same root/data/struct nesting and starts with the partner code, user name and
 * password held on the instance, so these must be set before any call. TestMode chooses which
 * endpoint WebRequestAddress returns.
 */
using System;
using System.IO;
using System.Data;
using System.Text;
using System.Xml;

namespace MelveTor.Tools.CreditCard
{
  public class PointAndPayTools : BaseCreditCardTools
  {
    /// <summary>
    /// These are written into the PartnerCD, UserName and Password elements of every request, and
    /// the partner code also becomes the suffix of PmtUserName in payments.
    /// </summary>
    private string _PointAndPayPartnerCD = string.Empty;
    private string _PointAndPayUsername = string.Empty;
    private string _PointAndPayPassword = string.Empty;
    private bool _TestMode = false;

    /// <summary>
    /// Gets or sets the PartnerCD used when logging into the PointAndPay processor system.
    /// </summary>
    public string PointAndPayPartnerCD
    {
      get
      {
        return _PointAndPayPartnerCD;
      }
      set
      {
        if (_PointAndPayPartnerCD == value)
        {
          return;
        }
        _PointAndPayPartnerCD = value;
      }
    }
    /// <summary>
    /// Gets or sets the username used when logging into the PointAndPay processor system.
    /// </summary>
    public string PointAndPayUsername
    {
      get
      {
        return _PointAndPayUsername;
      }
      set
      {
        if (_PointAndPayUsername == value)
        {
          return;
        }
        _PointAndPayUsername = value;
      }
    }
    /// <summary>
    /// Gets or sets the password used when logging into the PointAndPay processor system.
    /// </summary>
    public string PointAndPayPassword
    {
      get
      {
        return _PointAndPayPassword;
      }
      set
      {
        if (_PointAndPayPassword == value)
        {
          return;
        }
        _PointAndPayPassword = value;
      }
    }
    /// <summary>
    /// Gets or sets a value indicating whether test mode should be used. 
    /// In test mode, a different web site required, 
    /// and the valid credit card numbers are not the same as normal.
    /// </summary>
    public bool TestMode
    {
      get
      {
        return _TestMode;
      }
      set
      {
        _TestMode = value;
      }
    }

    public static string PARTNERCD
    {
      get
      {
        return "YOUR_PARTNER_CD";
      }
    }
    public static string USER_NAME
    {
      get
      {
        return "YOUR_API_USER_NAME";
      }
    }
    public static string PASSWORD
    {
      get
      {
        return "YOUR_API_PASSWORD";
      }
    }

    public override string WebRequestAddress
    {
      get
      {
        // This is evaluated on each access, so changing TestMode between calls changes the
        // endpoint for the next request.
        if (this.TestMode)
        {
          return "https://demo.pointandpay.net/api3/processListenerApi.do?method=queryApi";
        }
        else
        {
          return "https://pnpapi.pointandpay.net/api3/processListenerApi.do?method=queryApi";
        }
      }
    }

    /// <summary>
    /// Initializes a new instance of the class.
    /// </summary>
    public PointAndPayTools()
    {
      // Turns on the inherited _EscapeSpecialCharacters flag for every instance of this class.
      _EscapeSpecialCharacters = true;
    }
    /// <summary>
    /// Gets the processing fee for the given products.
    /// </summary>
    /// <param name="productIDs">The product IDs.</param>
    /// <param name="amounts">The amounts corresponding to the product IDs.</param>
    /// <param name="creditPaymentType">Type of the credit payment.</param>
    /// <param name="response">The response.</param>
    /// <returns>The result of the request.</returns>
    public ErrorCode GetFee(string[] productIDs, decimal[] amounts, CreditPaymentType creditPaymentType, out PointAndPayReponse response)
    {
      // Starts as an empty response, so callers get a non-null object even when posting fails and
      // the method returns early.
      response = new PointAndPayReponse();
      StringBuilder requestBuilder;
      // If productIDs and amounts differ in length, the writer leaves the builder empty and only
      // the bare instream= prefix is posted.
      WriteFeeXML(productIDs, amounts, creditPaymentType, out requestBuilder);
      string requestString = requestBuilder.ToString();

      XmlDocument xmlResponse;
      ErrorCode error = PostXML("instream=" + requestString, out xmlResponse, false);

      // A failed post or a missing reply document is passed back unchanged, without parsing.
      if (!error.Success || xmlResponse == null)
      {
        return error;
      }

      // Parsing replaces the empty response. An error or decline found in Errors or Status becomes
      // the returned ErrorCode; otherwise a fresh default ErrorCode signals success.
      response = ParseResponseXML(xmlResponse);
      if (response == null)
      {
        return new ErrorCode(false, "Unable to retrieve response from credit card processor.");
      }

      if (response.ErrorCode != null && !response.ErrorCode.Success)
      {
        return response.ErrorCode;
      }

      return new ErrorCode();
    }

    public ErrorCode SubmitPayment(CreditPaymentType creditPaymentType, PointAndPayPaymentInfo info, out PointAndPayReponse response)
    {
      // Unlike GetFee, response stays null when posting fails, so callers must check it before
      // use.
      response = null;

      StringBuilder request;
      // WriteXML leaves the builder empty when ProductIDs, Amounts and SVAs differ in length, and
      // in that case no payment fields are posted.
      WriteXML(creditPaymentType, info, out request);

      XmlDocument xmlResponse;
      ErrorCode error = PostXML("instream=" + request.ToString(), out xmlResponse, false);

      if (!error.Success || xmlResponse == null)
      {
        return error;
      }

      response = ParseResponseXML(xmlResponse);
      if (response == null)
      {
        return new ErrorCode(false, "Unable to retrieve response from credit card processor.");
      }

      if (response.ErrorCode != null && !response.ErrorCode.Success)
      {
        return response.ErrorCode;
      }

      return new ErrorCode();
    }
    public ErrorCode VoidReceipt(string approvalNumberResult)
    {
      // Any exception from writing, posting or parsing is caught and returned as a failed
      // ErrorCode that carries it, unlike in GetFee and SubmitPayment.
      try
      {
        StringBuilder request;
        // The given value is sent as the OrderNumber element of a Void action.
        WriteVoidXML(approvalNumberResult, out request);

        XmlDocument xmlResponse;
        ErrorCode error = PostXML("instream=" + request.ToString(), out xmlResponse, false);

        if (!error.Success || xmlResponse == null)
        {
          return error;
        }

        PointAndPayReponse response = ParseResponseXML(xmlResponse);
        if (response == null)
        {
          return new ErrorCode(false, "Unable to retrieve response from credit card processor.");
        }

        if (response.ErrorCode != null && !response.ErrorCode.Success)
        {
          return response.ErrorCode;
        }
      }
      catch (Exception divEx)
      {
        return new ErrorCode("An error occurred voiding the credit card transaction.", divEx);
      }

      return new ErrorCode();
    }
    public ErrorCode GetPaymentInformationDataSet(DateTime? startDate, DateTime? endDate, out DataSet dataSet)
    {
      dataSet = null;

      // The query request is built here rather than by a writer method, with the same nesting and
      // the same three credential elements as the other requests.
      StringBuilder xmlStringBuilder = new StringBuilder();
      XmlWriter xmlWriter = XmlWriter.Create(xmlStringBuilder);

      xmlWriter.WriteStartDocument();
      xmlWriter.WriteStartElement("root");
      xmlWriter.WriteStartElement("data");
      xmlWriter.WriteStartElement("struct");
      xmlWriter.WriteElementString("PartnerCD", PointAndPayPartnerCD);
      xmlWriter.WriteElementString("UserName", PointAndPayUsername);
      xmlWriter.WriteElementString("Password", PointAndPayPassword);
      xmlWriter.WriteElementString("Action", "Query");
      // Dates are sent as month/day/year with a fixed time: the start at the first minute of its
      // day and the end at 11:59 PM. Passing the same date for both therefore covers that whole
      // day.
      if (startDate.HasValue)
      {
        xmlWriter.WriteElementString("BeginDtm", startDate.Value.ToString("MM/dd/yyyy") + " 12:00 AM");
      }
      else
      {
        // With no start date, a fixed early start is sent, so the range has no practical lower
        // bound.
        xmlWriter.WriteElementString("BeginDtm", "01/01/2000 12:00 AM");
      }
      if (endDate.HasValue)
      {
        xmlWriter.WriteElementString("EndDtm", endDate.Value.ToString("MM/dd/yyyy") + " 11:59 PM");
      }
      else
      {
        // With no end date, the range runs to 11:59 PM on the same calendar day five years after
        // today.
        xmlWriter.WriteElementString("EndDtm", DateTime.Today.AddYears(5).ToString("MM/dd/yyyy") + " 11:59 PM");
      }
      xmlWriter.WriteEndElement();
      xmlWriter.WriteEndElement();
      xmlWriter.WriteEndElement();
      xmlWriter.Close();

      XmlDocument xmlResponse;
      ErrorCode error = PostXML("instream=" + xmlStringBuilder.ToString(), out xmlResponse, false);

      if (!error.Success || xmlResponse == null)
      {
        return error;
      }

      // The reply is walked by position: first child, its next sibling, then two first-child steps
      // reach the node whose children are the payments. A reply with fewer levels makes one of
      // these steps dereference null and throw.
      XmlNode rootNode = xmlResponse.FirstChild;
      XmlNode dataNode = rootNode.NextSibling;
      XmlNode structNode = dataNode.FirstChild;
      XmlNode paymentsParentNode = structNode.FirstChild;
      XmlNode paymentNode = paymentsParentNode.FirstChild;

      DataSet myDataSet = new DataSet();
      // IDs count down from -1, so the first row gets -1 and the second -2. Looking up "id" finds
      // the "ID" column because DataColumnCollection falls back to a case-insensitive name match.
      DataTable paymentsTable = new DataTable();
      paymentsTable.TableName = "Payments";
      paymentsTable.Columns.Add("ID", typeof(long));
      paymentsTable.Columns["id"].AutoIncrement = true;
      paymentsTable.Columns["id"].AutoIncrementSeed = -1;
      paymentsTable.Columns["id"].AutoIncrementStep = -1;
      paymentsTable.Columns.Add("CreatedDtm", typeof(DateTime));
      paymentsTable.Columns.Add("Amount", typeof(decimal));
      paymentsTable.Columns.Add("Fee", typeof(decimal));
      paymentsTable.Columns.Add("Total", typeof(decimal));
      paymentsTable.Columns.Add("Username", typeof(string));
      paymentsTable.Columns.Add("Status", typeof(string));
      paymentsTable.Columns.Add("SignerFirstName", typeof(string));
      paymentsTable.Columns.Add("SignerLastName", typeof(string));
      paymentsTable.Columns.Add("SignerAddressLine1", typeof(string));
      paymentsTable.Columns.Add("SignerAddressLine2", typeof(string));
      paymentsTable.Columns.Add("SignerAddressCity", typeof(string));
      paymentsTable.Columns.Add("SignerAddressState", typeof(string));
      paymentsTable.Columns.Add("SignerAddressPostalCode", typeof(string));
      paymentsTable.Columns.Add("SignerAddressRegionCode", typeof(string));
      paymentsTable.Columns.Add("SignerAddressCountryCode", typeof(string));
      paymentsTable.Columns.Add("PaymentID", typeof(long));
      paymentsTable.Columns.Add("ProductID", typeof(string));
      paymentsTable.Columns.Add("OfficeCD", typeof(long));
      paymentsTable.Columns.Add("PayType", typeof(string));
      paymentsTable.Columns.Add("OrderType", typeof(string));
      paymentsTable.Columns.Add("Errors", typeof(string));
      paymentsTable.Columns.Add("SVA", typeof(string));
      paymentsTable.Columns.Add("Notes", typeof(string));

      // Each Details row holds in parentID the ID of the payment row it came from. No DataRelation
      // is added, so the two tables are linked by value only.
      DataTable detailsTable = new DataTable();
      detailsTable.TableName = "Details";
      detailsTable.Columns.Add("ID", typeof(long));
      detailsTable.Columns.Add("parentID", typeof(long));
      detailsTable.Columns["id"].AutoIncrement = true;
      detailsTable.Columns["id"].AutoIncrementSeed = -1;
      detailsTable.Columns["id"].AutoIncrementStep = -1;
      detailsTable.Columns.Add("SVA", typeof(string));
      detailsTable.Columns.Add("ProductID", typeof(string));
      detailsTable.Columns.Add("Amount", typeof(decimal));
      detailsTable.Columns.Add("Fee", typeof(decimal));

      myDataSet.Tables.Add(paymentsTable);
      myDataSet.Tables.Add(detailsTable);

      while (paymentNode != null)
      {
        // NewRow already assigns the auto-increment ID. This lets the line items below copy it
        // into parentID before the payment row itself is added to its table.
        DataRow newRow = paymentsTable.NewRow();

        XmlNode valueNode = paymentNode.FirstChild;

        while (valueNode != null)
        {
          Int64 tempInt64 = 0;
          decimal tempDecimal = 0;
          string tempString = string.Empty;

          // Element names are matched case-insensitively. Unknown elements are ignored, and
          // columns with no matching element stay DBNull.
          if (valueNode.Name.ToLower() == "PaymentID".ToLower())
          {
            // A value that fails to parse is stored as 0, because TryParse zeroes its out
            // argument. CreatedDtm is the only field left unset when parsing fails.
            Int64.TryParse(valueNode.InnerText, out tempInt64);
            newRow["paymentID"] = tempInt64;
          }
          else if (valueNode.Name.ToLower() == "CreatedDtm".ToLower())
          {
            DateTime tempDateTime;
            if (DateTime.TryParse(valueNode.InnerText, out tempDateTime))
            {
              newRow["CreatedDtm"] = tempDateTime;
            }
          }
          else if (valueNode.Name.ToLower() == "PayType".ToLower())
          {
            newRow["PayType"] = valueNode.InnerText;
          }
          else if (valueNode.Name.ToLower() == "username".ToLower())
          {
            newRow["username"] = valueNode.InnerText;
          }
          else if (valueNode.Name.ToLower() == "OrderType".ToLower())
          {
            newRow["OrderType"] = valueNode.InnerText;
          }
          else if (valueNode.Name.ToLower() == "OfficeCD".ToLower())
          {
            Int64.TryParse(valueNode.InnerText, out tempInt64);
            newRow["OfficeCD"] = tempInt64;
          }
          else if (valueNode.Name.ToLower() == "Amount".ToLower())
          {
            decimal.TryParse(valueNode.InnerText, out tempDecimal);
            newRow["Amount"] = tempDecimal;
          }
          else if (valueNode.Name.ToLower() == "Fee".ToLower())
          {
            decimal.TryParse(valueNode.InnerText, out tempDecimal);
            newRow["Fee"] = tempDecimal;
          }
          else if (valueNode.Name.ToLower() == "Total".ToLower())
          {
            decimal.TryParse(valueNode.InnerText, out tempDecimal);
            newRow["Total"] = tempDecimal;
          }
          else if (valueNode.Name.ToLower() == "Status".ToLower())
          {
            newRow["Status"] = valueNode.InnerText;
          }
          else if (valueNode.Name.ToLower() == "Notes".ToLower())
          {
            newRow["Notes"] = valueNode.InnerText;
          }
          else if (valueNode.Name.ToLower() == "Errors".ToLower())
          {
            newRow["Errors"] = valueNode.InnerText;
          }
          else if (valueNode.Name.ToLower() == "SVA".ToLower())
          {
            newRow["SVA"] = valueNode.InnerText;
          }
          else if (valueNode.Name.ToLower() == "ProductID".ToLower())
          {
            newRow["ProductID"] = valueNode.InnerText;
          }
          else if (valueNode.Name.ToLower() == "SignerFirstName".ToLower())
          {
            newRow["SignerFirstName"] = valueNode.InnerText;
          }
          else if (valueNode.Name.ToLower() == "SignerLastName".ToLower())
          {
            newRow["SignerLastName"] = valueNode.InnerText;
          }
          else if (valueNode.Name.ToLower() == "SignerAddressLine1".ToLower())
          {
            newRow["SignerAddressLine1"] = valueNode.InnerText;
          }
          else if (valueNode.Name.ToLower() == "SignerAddressLine2".ToLower())
          {
            newRow["SignerAddressLine2"] = valueNode.InnerText;
          }
          else if (valueNode.Name.ToLower() == "SignerAddressCity".ToLower())
          {
            newRow["SignerAddressCity"] = valueNode.InnerText;
          }
          else if (valueNode.Name.ToLower() == "SignerAddressState".ToLower())
          {
            newRow["SignerAddressState"] = valueNode.InnerText;
          }
          else if (valueNode.Name.ToLower() == "SignerAddressPostalCode".ToLower())
          {
            newRow["SignerAddressPostalCode"] = valueNode.InnerText;
          }
          else if (valueNode.Name.ToLower() == "SignerAddressRegionCode".ToLower())
          {
            newRow["SignerAddressRegionCode"] = valueNode.InnerText;
          }
          else if (valueNode.Name.ToLower() == "SignerAddressCountryCode".ToLower())
          {
            newRow["SignerAddressCountryCode"] = valueNode.InnerText;
          }
          else if (valueNode.Name.ToLower() == "LineItems".ToLower())
          {
            // Each child of LineItems becomes one Details row and is added at once, ahead of the
            // payment row that owns it.
            XmlNode lineNode = valueNode.FirstChild;
            while (lineNode != null)
            {
              DataRow newLineItemRow = detailsTable.NewRow();
              newLineItemRow["parentID"] = newRow["id"];
              XmlNode LineNodeValue = lineNode.FirstChild;
              while (LineNodeValue != null)
              {
                if (LineNodeValue.Name.ToLower() == "SVA".ToLower())
                {
                  newLineItemRow["SVA"] = LineNodeValue.InnerText;
                }
                if (LineNodeValue.Name.ToLower() == "ProductID".ToLower())
                {
                  newLineItemRow["ProductID"] = LineNodeValue.InnerText;
                }
                if (LineNodeValue.Name.ToLower() == "Amount".ToLower())
                {
                  decimal.TryParse(LineNodeValue.InnerText, out tempDecimal);
                  newLineItemRow["Amount"] = tempDecimal;
                }
                if (LineNodeValue.Name.ToLower() == "Fee".ToLower())
                {
                  decimal.TryParse(LineNodeValue.InnerText, out tempDecimal);
                  newLineItemRow["Fee"] = tempDecimal;
                }
                LineNodeValue = LineNodeValue.NextSibling;
              }
              lineNode = lineNode.NextSibling;
              detailsTable.Rows.Add(newLineItemRow);
            }
          }
          valueNode = valueNode.NextSibling;
        }

        paymentsTable.Rows.Add(newRow);
        paymentNode = paymentNode.NextSibling;
      }

      // The DataSet is handed out only after every payment has been read; on an early return it
      // stays null.
      dataSet = myDataSet;
      return new ErrorCode();
    }
    private PointAndPayReponse ParseResponseXML(XmlDocument xmlResponse)
    {
      // Fields with no element in the reply keep their defaults, so OrderNumber stays -1. A number
      // that is present but unparsable becomes 0, because TryParse zeroes its out field.
      PointAndPayReponse response = new PointAndPayReponse();

      // This is the same positional walk as in the query reply; the response fields are the
      // children of the fourth node reached.
      XmlNode rootNode = xmlResponse.FirstChild;
      XmlNode dataNode = rootNode.NextSibling;
      XmlNode structNode = dataNode.FirstChild;
      XmlNode responseParentNode = structNode.FirstChild;

      XmlNode responseNode = responseParentNode.FirstChild;
      while (responseNode != null)
      {
        // Names are compared case-insensitively, and elements with unmatched names are skipped.
        if (responseNode.Name.ToLower() == "orderNumber".ToLower())
        {
          Int64.TryParse(responseNode.InnerText, out response.OrderNumber);
        }
        else if (responseNode.Name.ToLower() == "payment".ToLower())
        {
          decimal.TryParse(responseNode.InnerText, out response.Payment);
        }
        else if (responseNode.Name.ToLower() == "fee".ToLower())
        {
          decimal.TryParse(responseNode.InnerText, out response.Fee);
        }
        else if (responseNode.Name.ToLower() == "void".ToLower())
        {
          decimal.TryParse(responseNode.InnerText, out response.Void);
        }
        else if (responseNode.Name.ToLower() == "total".ToLower())
        {
          decimal.TryParse(responseNode.InnerText, out response.Total);
        }
        else if (responseNode.Name.ToLower() == "created".ToLower())
        {
          DateTime tempDate;
          if (DateTime.TryParse(responseNode.InnerText, out tempDate))
          {
            response.Created = tempDate;
          }
        }
        else if (responseNode.Name.ToLower() == "errors".ToLower())
        {
          response.Errors = responseNode.InnerText;
        }
        else if (responseNode.Name.ToLower() == "status".ToLower())
        {
          response.Status = responseNode.InnerText;
        }
        responseNode = responseNode.NextSibling;
      }

      Int32 tempInt;
      // Errors take precedence: any non-empty Errors text yields a failure whatever Status says.
      if (!string.IsNullOrEmpty(response.Errors))
      {
        //format is "609","The supplied identification parameter is not valid."
        string newErrors = string.Empty;
        // A comma after the first character splits the text into one line per non-empty piece,
        // with quotes kept. For example, "609","Bad id" gives the header, then "609" and "Bad id"
        // on separate lines. Commas inside the message text split it as well.
        if (response.Errors.IndexOf(',') > 0)
        {
          string[] values = response.Errors.Split(',');
          newErrors = "Credit card payment failed with the following errors:";
          for (int i = 0; i < values.Length; i++)
          {
            if (!string.IsNullOrEmpty(values[i]))
            {
              newErrors += "\n" + values[i];
            }
          }
        }
        else
        {
          // Text with no comma, or whose only comma is its first character, is appended whole
          // after a single-error header.
          newErrors = "Credit card payment failed with the following error: " + response.Errors;
        }
        response.ErrorCode = new ErrorCode(false, newErrors);
      }
      else if (Int32.TryParse(response.Status.ToLower(), out tempInt))
      {
        // A numeric Status fails for any value other than 0: "0" passes, while "5" is reported as
        // declined with that status.
        if (tempInt != 0)
        {
          string newErrors = "Credit card payment failed with the following errors:";
          newErrors += "\nThe payment was declined.\nStatus: " + response.Status;

          response.ErrorCode = new ErrorCode(false, newErrors);
        }
      }
      else if ((response.Status.ToLower() != "success".ToLower()) && (response.Status.ToLower() != "approved".ToLower()))
      {
        // A non-numeric Status passes only as success or approved, in any letter case. An empty
        // Status also fails here, since it neither parses as a number nor matches either word.
        string newErrors = "Credit card payment failed with the following errors:";
        newErrors += "\nThe payment was declined.\nStatus: " + response.Status;

        response.ErrorCode = new ErrorCode(false, newErrors);
      }

      // ErrorCode is left at its default when neither check fails, and the calling methods treat
      // that as success.
      return response;
    }

    private void WriteVoidXML(string approvalNumberResult, out StringBuilder xmlStringBuilder)
    {
      xmlStringBuilder = new StringBuilder();
      XmlWriter xmlWriter = XmlWriter.Create(xmlStringBuilder);

      xmlWriter.WriteStartDocument();
      xmlWriter.WriteStartElement("root");
      xmlWriter.WriteStartElement("data");
      xmlWriter.WriteStartElement("struct");
      xmlWriter.WriteElementString("PartnerCD", PointAndPayPartnerCD);
      xmlWriter.WriteElementString("UserName", PointAndPayUsername);
      xmlWriter.WriteElementString("Password", PointAndPayPassword);
      xmlWriter.WriteElementString("Action", "Void");

      xmlWriter.WriteElementString("OrderNumber", approvalNumberResult);

      xmlWriter.WriteEndElement();
      xmlWriter.WriteEndElement();
      xmlWriter.WriteEndElement();
      // Closing the writer flushes all elements into the builder that the caller reads afterwards.
      xmlWriter.Close();
    }
    private void WriteFeeXML(string[] productIDs, decimal[] amounts, CreditPaymentType creditPaymentType, out StringBuilder xmlStringBuilder)
    {
      xmlStringBuilder = new StringBuilder();

      // With mismatched arrays the builder stays empty, and GetFee still posts it.
      if (productIDs.Length != amounts.Length) { return; }

      XmlWriter xmlWriter = XmlWriter.Create(xmlStringBuilder);

      xmlWriter.WriteStartDocument();
      xmlWriter.WriteStartElement("root");
      xmlWriter.WriteStartElement("data");
      xmlWriter.WriteStartElement("struct");
      xmlWriter.WriteElementString("PartnerCD", PointAndPayPartnerCD);
      xmlWriter.WriteElementString("UserName", PointAndPayUsername);
      xmlWriter.WriteElementString("Password", PointAndPayPassword);
      xmlWriter.WriteElementString("Action", "Fee");
      // Any payment type other than CreditCard is sent as DebitCard.
      if (creditPaymentType == CreditPaymentType.CreditCard)
      {
        xmlWriter.WriteElementString("PaymentDevice", "CreditCard");
      }
      else
      {
        xmlWriter.WriteElementString("PaymentDevice", "DebitCard");
      }
      xmlWriter.WriteStartElement("Products");
      for (int i = 0; i < productIDs.Length; i++)
      {
        xmlWriter.WriteStartElement("Product");
        xmlWriter.WriteElementString("ProductID", productIDs[i]);
        // Amounts are written with two decimals, so 23 becomes 23.00.
        xmlWriter.WriteElementString("Amount", amounts[i].ToString("F2"));
        xmlWriter.WriteEndElement(); //product
      }
      xmlWriter.WriteEndElement(); //Products

      xmlWriter.WriteEndElement();
      xmlWriter.WriteEndElement();
      xmlWriter.WriteEndElement();
      xmlWriter.Close();
    }
    private void WriteXML(CreditPaymentType creditPaymentType, PointAndPayPaymentInfo info, out StringBuilder xmlStringBuilder)
    {
      xmlStringBuilder = new StringBuilder();

      // ProductIDs, Amounts and SVAs are indexed in parallel in the Products loop, so all three
      // must have the same length; otherwise nothing is written.
      if (info.ProductIDs.Length != info.Amounts.Length) { return; }
      if (info.ProductIDs.Length != info.SVAs.Length) { return; }

      XmlWriter xmlWriter = XmlWriter.Create(xmlStringBuilder);

      xmlWriter.WriteStartDocument();
      xmlWriter.WriteStartElement("root");
      xmlWriter.WriteStartElement("data");
      xmlWriter.WriteStartElement("struct");
      xmlWriter.WriteElementString("PartnerCD", PointAndPayPartnerCD);
      xmlWriter.WriteElementString("UserName", PointAndPayUsername);
      xmlWriter.WriteElementString("Password", PointAndPayPassword);
      // Only CreditCard maps to PaymentCredit; every other type is sent as PaymentDebit.
      if (creditPaymentType == CreditPaymentType.CreditCard)
      {
        xmlWriter.WriteElementString("Action", "PaymentCredit");
      }
      else
      {
        xmlWriter.WriteElementString("Action", "PaymentDebit");
      }
      // This test and the TrackData test below are exact complements. A request therefore carries
      // either the keyed number with its expiry or the track data, never both and never neither.
      if ((string.IsNullOrEmpty(info.Track2)) || (!info.CCNum.Contains("*")))
      {
        xmlWriter.WriteElementString("ChargeAccountNumber", MakeSafeString(info.CCNum, 20));
        // The expiry is sent as two-digit month then two-digit year, so month 3 of a year ending
        // in 27 gives 0327.
        xmlWriter.WriteElementString("ChargeExpirationMMYY", info.ExpirationDate.ToString("MMyy"));
      }
      // Optional elements (CVN, middle name, second address line, birth date, phone, notes and
      // email) are left out entirely when empty rather than sent blank.
      if (!string.IsNullOrEmpty(info.CVV))
      {
        xmlWriter.WriteElementString("ChargeCVN", MakeSafeString(info.CVV, 10));
      }
      xmlWriter.WriteElementString("SignerFirstName", MakeSafeString(info.FirstName, 20, true));
      if (!string.IsNullOrEmpty(info.MiddleName))
      {
        xmlWriter.WriteElementString("SignerMiddleName", MakeSafeString(info.MiddleName, 20, true));
      }
      xmlWriter.WriteElementString("SignerLastName", MakeSafeString(info.LastName, 20));
      xmlWriter.WriteElementString("SignerAddressLine1", MakeSafeString(info.Address1, 55));
      if (!string.IsNullOrEmpty(info.Address2))
      {
        xmlWriter.WriteElementString("SignerAddressLine2", MakeSafeString(info.Address2, 30));
      }
      xmlWriter.WriteElementString("SignerAddressCity", MakeSafeString(info.CityName, 30));
      // Region and country codes go through MakeSafeString with a length of 2 and are then
      // upper-cased.
      xmlWriter.WriteElementString("SignerAddressRegionCode", MakeSafeString(info.State, 2).ToUpper());
      xmlWriter.WriteElementString("SignerAddressPostalCode", MakeSafeString(info.ZipCode, 12));
      xmlWriter.WriteElementString("SignerAddressCountryCode", MakeSafeString(info.CountryCode, 2).ToUpper());
      xmlWriter.WriteElementString("ChannelCD", 3.ToString()); //3: Client
      if (info.SignerDateOfBirth.HasValue)
      {
        xmlWriter.WriteElementString("SignerDateOfBirth", info.SignerDateOfBirth.Value.ToString("MM/dd/yyyy"));
      }
      if (!string.IsNullOrEmpty(info.Telephone))
      {
        xmlWriter.WriteElementString("SignerPhoneNumber", MakeSafeString(info.Telephone, 20));
      }
      if ((!string.IsNullOrEmpty(info.Track2)) && (info.CCNum.Contains("*")))
      {
        //When passing TrackData, the partner SHALL NOT pass ChargeAccountNumber or ChargeExpirationMMYY
        string tempString = info.Track1 + info.Track2;
        // Track 1 and Track 2 are joined in that order and passed through MaxStringLength with a
        // limit of 1000.
        xmlWriter.WriteElementString("TrackData", StringTools.MaxStringLength(tempString, 1000));
      }
      if (!string.IsNullOrEmpty(info.Notes))
      {
        xmlWriter.WriteElementString("Notes", MakeSafeString(info.Notes, 255));//Labled as "Memo" on the PnP website
      }
      if (!string.IsNullOrEmpty(info.Email))
      {
        xmlWriter.WriteElementString("Email", StringTools.MaxStringLength(info.Email, 64));
      }

      xmlWriter.WriteStartElement("Products");
      for (int i = 0; i < info.ProductIDs.Length; i++)
      {
        string sva = MakeSafeString(info.SVAs[i], 50);
        // When "document" appears after the first character, in any case, its last five letters
        // are cut and "doc" is kept. For example, "Tax document 5" (match at index 4) becomes "Tax
        // doc 5". Only the first occurrence is changed, and the kept text keeps its original case.
        if (sva.ContainsCaseInsensitive("document"))
        {
          int index = sva.IndexOf("document", StringComparison.OrdinalIgnoreCase);
          if (index > 0)
          {
            sva = sva.Substring(0, index + 3) + (sva.Length > index + 8 ? sva.Substring(index + 8) : "");
          }
        }
        xmlWriter.WriteStartElement("Product");
        xmlWriter.WriteElementString("ProductID", info.ProductIDs[i]);
        xmlWriter.WriteElementString("SVA", sva);
        xmlWriter.WriteElementString("Amount", info.Amounts[i].ToString("F2"));
        xmlWriter.WriteEndElement(); //product
      }
      xmlWriter.WriteEndElement(); //Products
      // Joins the cashier and the partner code with an underscore, so cashier 12 with partner code
      // P1 gives 12_P1.
      xmlWriter.WriteElementString("PmtUserName", string.Format("{0}_{1}", info.Cashier, PointAndPayPartnerCD));

      // These three calls close struct, data and root, in that order.
      xmlWriter.WriteEndElement();
      xmlWriter.WriteEndElement();
      xmlWriter.WriteEndElement();
      xmlWriter.Close();
    }

    public ErrorCode Test(PointAndPayPaymentInfo info, CreditPaymentType creditPaymentType)
    {
      info = new PointAndPayPaymentInfo();
      info.ProductIDs = new string[1] { "705" };
      info.FirstName = "John";
      info.MiddleName = "F";
      info.LastName = "Public";
      info.Address1 = "3214 D Street";
      info.Address2 = string.Empty;
      info.CityName = "Greer";
      info.ZipCode = "29651";
      info.State = "SC";
      info.CountryCode = "US";
      info.Telephone = "9995551212";
      info.CreditCardType = CreditCardType.MasterCard;
      info.ExpirationDate = new DateTime(2015, 3, 1);
      info.CVV = "123";
      info.Amount = 23;
      info.Track2 = string.Empty;
      info.Notes = "this is a test payment";
      info.Email = "test.user@mail.example";
      info.SignerDateOfBirth = new DateTime(1981, 7, 20);
      info.SVA = "abcd1234";
      // Picks the sample card number that matches CreditCardType.
      if (info.CreditCardType == CreditCardType.Visa)
      {
        info.CCNum = "4111 1111 1111 1111";
      }
      else if (info.CreditCardType == CreditCardType.MasterCard)
      {
        info.CCNum = "5555 5555 5555 4444";
      }
      else if (info.CreditCardType == CreditCardType.Amex)
      {
        info.CCNum = "3782 8224 6310 005";
      }
      else if (info.CreditCardType == CreditCardType.Discover)
      {
        info.CCNum = "6011 1111 1111 1117";
      }
      // Spaces and hyphens are removed only for validation; WriteXML later sends info.CCNum as it
      // was set, spaces included, through MakeSafeString.
      string creditCardNumber = info.CCNum.Replace(" ", "").Replace("-", "");
      // A validation failure returns before anything is posted.
      ErrorCode error = CreditCardTools.ValidateCreditCardInfo(creditCardNumber, info.ExpirationDate);
      if (!error.Success)
      {
        return error;
      }

      StringBuilder request;
      WriteXML(creditPaymentType, info, out request);

      XmlDocument xmlResponse;
      error = PostXML("instream=" + request.ToString(), out xmlResponse, false);

      if (!error.Success || xmlResponse == null)
      {
        return error;
      }

      PointAndPayReponse response = ParseResponseXML(xmlResponse);
      // The parsed ErrorCode is returned directly, without the null checks SubmitPayment makes. It
      // is the default success value when Errors and Status both pass.
      return response.ErrorCode;
    }
  }

}
