/*
 * Talks to a card payment processor over two channels: generated SOAP proxies for service-fee
 * quotes, and XML posts for payments, voids and payment-history queries. Each public operation
 * builds a request and sends it through the base class's PostXML or a fee client. It turns the
 * reply into an ErrorCode plus an out result object or DataSet. TestMode picks the staging or
 * production endpoint and proxy namespace on every call. Payment and void replies go through
 * ParseResponseXML, which maps processor error codes through a table the constructor fills, so
 * that table must exist before any reply is parsed.
 */
namespace MelveTor.Tools.CreditCard
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Text;
    using System.Web;
    using System.Xml;
    using MelveTor;
    using MelveTor.com.officialpayments.staging;
    using Newtonsoft.Json.Converters;
    using System.Data;

    /// <summary>
    /// Credit-card helper for one processor, built on BaseCreditCardTools. Each instance keeps its
    /// own client id, its own test flag and a case-insensitive error-message table that all payment
    /// and void reply parsing reads.
    /// </summary>
    public class OfficialPaymentsTools : BaseCreditCardTools
    {
        /// <summary>
        /// Fixed product id returned on every read; Test puts it in info.ProductIDs as the only
        /// entry.
        /// </summary>
        public static string PRODUCT_ID { get { return "YOUR_PRODUCT_ID"; } }
        public static string CLINET_ID { get { return "YOUR_CLIENT_ID"; } }

        /// <summary>
        /// Chooses staging or production in WebRequestAddress, WebRequestAddressFee and the proxy
        /// branch of GetFee. It defaults to false, so a new instance targets production until the
        /// flag is set.
        /// </summary>
        private bool _TestMode;
        private string _OfficialPaymentsClientID = string.Empty;

        /// <summary>
        /// Maps processor response codes to readable text. InitializeErrorCodes fills it once from
        /// the constructor, and only ParseResponseXML reads it.
        /// </summary>
        private Dictionary<string, string> dictErrorCodes;

        /// <summary>
        /// The getter trims on every read, so " ABC " is stored as given but sent as "ABC" in each
        /// request. The setter returns early when the new value equals the stored one.
        /// </summary>
        public string OfficialPaymentsClientID { get { return _OfficialPaymentsClientID.Trim(); } set { if (_OfficialPaymentsClientID == value) { return; } _OfficialPaymentsClientID = value; } }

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

        /// <summary>
        /// Staging address when TestMode is true, production otherwise. The flag is read on each
        /// access, so toggling TestMode between calls switches endpoints.
        /// </summary>
        public override string WebRequestAddress
        {
            get
            {
                if (TestMode)
                {
                    return "https://staging.officialpayments.com/srv/stp";
                }
                else
                {
                    return "https://www.officialpayments.com/srv/stp";
                }
            }
        }

        /// <summary>
        /// Same staging or production choice as WebRequestAddress, applied to the fee service
        /// description address.
        /// </summary>
        public override string WebRequestAddressFee
        {
            get
            {
                if(TestMode)
                {
                    return "https://staging.officialpayments.com/ManagePayment/ManagePaymentService?wsdl";
                }
                else
                {
                    return "https://www.officialpayments.com/ManagePayment/ManagePaymentService?wsdl";
                }
            }
        }

        /// <summary>
        /// Error codes must be loaded here because ParseResponseXML indexes dictErrorCodes on every
        /// ERROR reply; an instance without the table would throw there.
        /// </summary>
        public OfficialPaymentsTools() : base()
        {
            // Sets an inherited flag before any request is built; what the flag does is decided in
            // the base class.
            _EscapeSpecialCharacters = true;
            InitializeErrorCodes();
        }

        /// <summary>
        /// Quotes the service fee for one product and amount through the generated SOAP client.
        /// Only a one-element amounts array is accepted, productIDs[0] is paired with amounts[0],
        /// and productIDs needs at least one entry. On success response.Fee holds the quote and an
        /// empty ErrorCode is returned. On a non-200 code the same failed ErrorCode is stored on
        /// response and returned. Exceptions from the SOAP call are not caught here.
        /// </summary>
        public ErrorCode GetFee(string[] productIDs, decimal[] amounts, CreditPaymentType creditPaymentType, CreditCardType? ccType, out OfficialPaymentsResponse response)
        {
            // response is assigned first because an out parameter must be set on every return
            // path, including the two early rejections below.
            response = new OfficialPaymentsResponse();

            // Only the length of amounts is checked. For example, amounts {10, 20} is refused with
            // the multi-product message before any network call.
            if(amounts.Length > 1)
            {
                return new ErrorCode(false, "Official Payments does not currently support single credit card payments to multiple product IDs.");
            }
            else if(amounts.Length == 0)
            {
                return new ErrorCode(false, "Cannot retrieve fee as no amount was specified.");
            }

            response = new OfficialPaymentsResponse();

            // A null card type falls back to Visa's code on the credit path, so a fee can still be
            // quoted without a known card.
            string ccTypeString = CreditCardTypeStrings.GetString(ccType ?? CreditCardType.Visa);

            // Debit payments get their own method codes: Visa debit sends "VID", Mastercard debit
            // sends "MD", and any other or null card type sends "DC". WriteXML uses "VD" for Visa
            // debit instead.
            if (creditPaymentType == CreditPaymentType.DebitCard)
            {
                if (ccType != null && ccType == CreditCardType.Visa)
                {
                    ccTypeString = "VID";
                }
                else if (ccType != null && ccType == CreditCardType.MasterCard)
                {
                    ccTypeString = "MD";
                }
                else
                {
                    ccTypeString = "DC";
                }
            }

            // The two branches differ only in proxy namespace. The staging and production proxies
            // are separate generated types, so their request and response objects cannot be
            // shared.
            if(TestMode)
            {
                // Removing before adding leaves one subscription of this handler on the
                // process-wide callback, however many times GetFee runs. Removing a handler that
                // is not attached does nothing.
                System.Net.ServicePointManager.ServerCertificateValidationCallback -= BaseCreditCardTools.ValidateRemoteCertificate;
                System.Net.ServicePointManager.ServerCertificateValidationCallback += BaseCreditCardTools.ValidateRemoteCertificate;
                // SecurityProtocol is process-wide. It is widened to TLS 1.0 through 1.2 only when
                // the runtime check reports 4.5 or later.
                if (GetDotNetVersion.Is45OrLaterInstalled())
                {
                    System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                }

                MelveTor.com.officialpayments.staging.ManagePaymentService client = new MelveTor.com.officialpayments.staging.ManagePaymentService();
                // BaseAmount is converted from decimal to double for the proxy, and RequestId is a
                // new GUID on each call.
                MelveTor.com.officialpayments.staging.getServiceFeeServiceFeeRequest request = new MelveTor.com.officialpayments.staging.getServiceFeeServiceFeeRequest()
                {
                    Channel = "WEB",
                    ClientId = this.OfficialPaymentsClientID,
                    PaymentMethod = ccTypeString,
                    ProductId = productIDs[0],
                    BaseAmount = (double)amounts[0],
                    RequestId = Guid.NewGuid().ToString()
                };

                // The call blocks until the service replies. ResponseCode is compared with the
                // string "200", so any other text, null included, takes the failure branch.
                MelveTor.com.officialpayments.staging.getServiceFeeResponseServiceFeeResponse feeResponse = client.getServiceFee(request);

                if(feeResponse.ResponseCode == "200")
                {
                    // ServiceFee arrives as a double and is cast to decimal for response.Fee; for
                    // example, 1.75 becomes 1.75m.
                    response.Fee = (decimal)feeResponse.ServiceFee;
                    return new ErrorCode();
                }
                else
                {
                    // For example, code "404" with text "Not found" produces the message "Code
                    // 404: Not found".
                    response.ErrorCode = new ErrorCode(false, "Code " + feeResponse.ResponseCode + ": " + feeResponse.ResponseText);
                    return response.ErrorCode;
                }

            }
            else
            {
                // Same certificate and protocol setup as the staging branch, repeated because each
                // branch stands alone.
                System.Net.ServicePointManager.ServerCertificateValidationCallback -= BaseCreditCardTools.ValidateRemoteCertificate;
                System.Net.ServicePointManager.ServerCertificateValidationCallback += BaseCreditCardTools.ValidateRemoteCertificate;
                if (GetDotNetVersion.Is45OrLaterInstalled())
                {
                    System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                }

                // Production proxy; its request is filled field for field like the staging one.
                MelveTor.com.officialpayments.www.ManagePaymentService client = new MelveTor.com.officialpayments.www.ManagePaymentService();
                MelveTor.com.officialpayments.www.getServiceFeeServiceFeeRequest request = new MelveTor.com.officialpayments.www.getServiceFeeServiceFeeRequest()
                {
                    Channel = "WEB",
                    ClientId = this.OfficialPaymentsClientID,
                    PaymentMethod = ccTypeString,
                    ProductId = productIDs[0],
                    BaseAmount = (double)amounts[0],
                    RequestId = Guid.NewGuid().ToString()
                };

                MelveTor.com.officialpayments.www.getServiceFeeResponseServiceFeeResponse feeResponse = client.getServiceFee(request);

                if (feeResponse.ResponseCode == "200")
                {
                    response.Fee = (decimal)feeResponse.ServiceFee;
                    return new ErrorCode();
                }
                else
                {
                    response.ErrorCode = new ErrorCode(false, "Code " + feeResponse.ResponseCode + ": " + feeResponse.ResponseText);
                    return response.ErrorCode;
                }
            }
        }

        /// <summary>
        /// Sends one card payment and checks the outcome in this order. A transport failure or
        /// empty reply returns PostXML's ErrorCode and leaves response null. A missing parsed
        /// response gives a generic failure, and a processor ERROR returns its mapped ErrorCode.
        /// Otherwise an empty ErrorCode is returned, and on SUCCESS response carries the PaymentID.
        /// </summary>
        public ErrorCode SubmitPayment(CreditPaymentType creditPaymentType, OfficialPaymentsPaymentInfo info, out OfficialPaymentsResponse response)
        {
            response = null;

            // WriteXML creates the builder itself through its out parameter.
            StringBuilder xmlStrings;
            WriteXML(creditPaymentType, info, out xmlStrings);

            System.Xml.XmlDocument xmlResponse;
            // PostXML comes from the base class; the false argument is passed to it unchanged.
            ErrorCode error = PostXML(xmlStrings.ToString(), out xmlResponse, false);
            if(!error.Success || xmlResponse == null)
            {
                return error;
            }

            // ParseResponseXML returns a new object unless it throws, so this check is a guard
            // only.
            response = ParseResponseXML(xmlResponse);
            if(response == null)
            {
                return new ErrorCode(false, "Unable to retrieve response from credit card processor.");
            }

            // A missing ErrorCode counts as success here; only an explicitly failed ErrorCode
            // stops the method.
            if(response.ErrorCode != null && !response.ErrorCode.Success)
            {
                return response.ErrorCode;
            }

            return new ErrorCode();
        }

        /// <summary>
        /// Voids an earlier payment identified by info.PaymentID. Unlike SubmitPayment, it catches
        /// any exception while writing, posting or parsing and returns it as a failed ErrorCode. No
        /// response object is handed back.
        /// </summary>
        public ErrorCode VoidReceipt(OfficialPaymentsPaymentInfo info)
        {
            try
            {
                System.Text.StringBuilder xmlStrings;
                // WriteVoidXML reads info.ProductIDs[0] and calls ToUpper on info.CountryCode. An
                // empty ProductIDs array or a null CountryCode therefore throws there, and the
                // catch below handles it.
                WriteVoidXML(info, out xmlStrings);

                System.Xml.XmlDocument xmlResponse;
                ErrorCode error = PostXML(xmlStrings.ToString(), out xmlResponse, false);
                if (!error.Success || xmlResponse == null)
                {
                    return error;
                }

                OfficialPaymentsResponse response = ParseResponseXML(xmlResponse);
                if (response == null)
                {
                    return new ErrorCode(false, "Unable to retrieve response from credit card processor.");
                }

                if (response.ErrorCode != null && !response.ErrorCode.Success)
                {
                    return response.ErrorCode;
                }
            }
            catch(Exception ex)
            {
                // The exception is wrapped in an ErrorCode rather than rethrown.
                return new ErrorCode("An error occurred voiding the credit card transaction.", ex);
            }

            return new ErrorCode();
        }

        /// <summary>
        /// Queries payment history between two optional dates and returns a DataSet with a Payments
        /// table and a Details table of line items linked by parentID. dataSet stays null on a
        /// transport failure. A reply with an unexpected XML shape throws instead of returning an
        /// ErrorCode.
        /// </summary>
        public ErrorCode GetPaymentInformationDataSet(DateTime? startDate, DateTime? endDate, out DataSet dataSet)
        {
            dataSet = null;

            // The request is root/data/struct holding PartnerCD, Action=Query, BeginDtm and
            // EndDtm.
            System.Text.StringBuilder xmlStrings = new StringBuilder();
            System.Xml.XmlWriter xmlWriter = System.Xml.XmlWriter.Create(xmlStrings);

            xmlWriter.WriteStartDocument();
            xmlWriter.WriteStartElement("root");
            xmlWriter.WriteStartElement("data");
            xmlWriter.WriteStartElement("struct");

            xmlWriter.WriteElementString("PartnerCD", this.OfficialPaymentsClientID);

            xmlWriter.WriteElementString("Action", "Query");
            // A given start date is pinned to the start of its day; a start value at hour 15 still
            // sends "12:00 AM".
            if (startDate != null)
            {
                xmlWriter.WriteElementString("BeginDtm", ((DateTime)startDate).ToString("MM/dd/yyyy") + " 12:00 AM");
            }
            else
            {
                // With no start date, a fixed early begin time is sent so the query reaches back
                // to that point.
                xmlWriter.WriteElementString("BeginDtm", "01/01/2000 12:00 AM");
            }

            // A given end date is pinned to 11:59 PM so that whole day is included.
            if (endDate != null)
            {
                xmlWriter.WriteElementString("EndDtm", ((DateTime)endDate).ToString("MM/dd/yyyy") + " 11:59 PM");
            }
            else
            {
                // With no end date, the range runs to today plus five years.
                xmlWriter.WriteElementString("EndDtm", DateTime.Today.AddYears(5).ToString("MM/dd/yyyy") + " 11:59 PM");
            }

            xmlWriter.WriteEndElement();
            xmlWriter.WriteEndElement();
            xmlWriter.WriteEndElement();

            // Close flushes the writer into xmlStrings; reading the builder before this would give
            // incomplete XML.
            xmlWriter.Close();

            System.Xml.XmlDocument xmlResponse;
            ErrorCode error = PostXML(xmlStrings.ToString(), out xmlResponse, false);
            if (!error.Success || xmlResponse == null)
            {
                return error;
            }

            // Walks to the first payment element. It skips the document's first node, treats the
            // node after it as the root, and steps down three FirstChild levels from there. Each
            // step expects the node to exist, so a shallower reply throws a
            // NullReferenceException.
            System.Xml.XmlNode firstNode, secondNode, nodeToUse1, nodeToUse2, nodeToPaymentDetails;
            firstNode = xmlResponse.FirstChild;
            secondNode = firstNode.NextSibling;
            nodeToUse1 = secondNode.FirstChild;
            nodeToUse2 = nodeToUse1.FirstChild;
            nodeToPaymentDetails = nodeToUse2.FirstChild;

            DataSet ds = new DataSet();

            // The Payments columns mirror the element names handled in the loop below, plus an
            // auto-numbered ID.
            DataTable paymentsTable = new DataTable();
            paymentsTable.TableName = "Payments";

            paymentsTable.Columns.Add("ID", typeof(long));
            // DataColumnCollection lookups fall back to a case-insensitive match, so "id" finds
            // "ID". With seed -1 and step -1, rows get ids -1, -2, -3 and so on in creation order.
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

            // Details rows carry parentID, the ID of the payment row they came from. No
            // DataRelation is added, so the link exists by value only.
            DataTable detailsTable = new DataTable();
            detailsTable.TableName = "Details";
            detailsTable.Columns.Add("ID", typeof(long));
            detailsTable.Columns.Add("parentID", typeof(long));
            // Same negative numbering as Payments, but counted separately: the first detail row
            // gets -1 even when its payment row is -3.
            detailsTable.Columns["id"].AutoIncrement = true;
            detailsTable.Columns["id"].AutoIncrementSeed = -1;
            detailsTable.Columns["id"].AutoIncrementStep = -1;
            detailsTable.Columns.Add("SVA", typeof(string));
            detailsTable.Columns.Add("ProductID", typeof(string));
            detailsTable.Columns.Add("Amount", typeof(decimal));
            detailsTable.Columns.Add("Fee", typeof(decimal));

            ds.Tables.Add(paymentsTable);
            ds.Tables.Add(detailsTable);


            // Builds one Payments row per sibling payment element; the loop ends when NextSibling
            // returns null.
            while (nodeToPaymentDetails != null)
            {
                // NewRow fills the auto-increment ID when the row is created, so line items below
                // can read row["id"] before the row is added to the table.
                DataRow row = paymentsTable.NewRow();

                System.Xml.XmlNode currentNode = nodeToPaymentDetails.FirstChild;

                // Each child element fills the column of the same name, compared in lower case;
                // elements with other names are skipped.
                while (currentNode != null)
                {
                    // The parse targets are reset for each child, and TryParse writes 0 on
                    // failure, so a bad number becomes 0 instead of keeping an earlier value.
                    long intParseValue = 0;
                    decimal decimalParseValue = 0;
                    string stringToUse = String.Empty;

                    if (currentNode.Name.ToLower() == "PaymentID".ToLower())
                    {
                        // For example, "12345" stores 12345 and "abc" stores 0.
                        long.TryParse(currentNode.InnerText, out intParseValue);
                        row["paymentID"] = intParseValue;
                    }
                    else if (currentNode.Name.ToLower() == "CreatedDtm".ToLower())
                    {
                        DateTime valueToUse;
                        // Unlike the numeric columns, an unparsable date leaves CreatedDtm as
                        // DBNull. TryParse reads the text with the current culture.
                        if (DateTime.TryParse(currentNode.InnerText, out valueToUse))
                        {
                            row["CreatedDtm"] = valueToUse;
                        }
                    }
                    else if (currentNode.Name.ToLower() == "PayType".ToLower())
                    {
                        row["PayType"] = currentNode.InnerText;
                    }
                    else if (currentNode.Name.ToLower() == "username".ToLower())
                    {
                        row["username"] = currentNode.InnerText;
                    }
                    else if (currentNode.Name.ToLower() == "OrderType".ToLower())
                    {
                        row["OrderType"] = currentNode.InnerText;
                    }
                    else if (currentNode.Name.ToLower() == "OfficeCD".ToLower())
                    {
                        long.TryParse(currentNode.InnerText, out intParseValue);
                        row["OfficeCD"] = intParseValue;
                    }
                    else if (currentNode.Name.ToLower() == "Amount".ToLower())
                    {
                        decimal.TryParse(currentNode.InnerText, out decimalParseValue);
                        row["Amount"] = decimalParseValue;
                    }
                    else if (currentNode.Name.ToLower() == "Fee".ToLower())
                    {
                        decimal.TryParse(currentNode.InnerText, out decimalParseValue);
                        row["Fee"] = decimalParseValue;
                    }
                    else if (currentNode.Name.ToLower() == "Total".ToLower())
                    {
                        decimal.TryParse(currentNode.InnerText, out decimalParseValue);
                        row["Total"] = decimalParseValue;
                    }
                    else if (currentNode.Name.ToLower() == "Status".ToLower())
                    {
                        row["Status"] = currentNode.InnerText;
                    }
                    else if (currentNode.Name.ToLower() == "Notes".ToLower())
                    {
                        row["Notes"] = currentNode.InnerText;
                    }
                    else if (currentNode.Name.ToLower() == "Errors".ToLower())
                    {
                        row["Errors"] = currentNode.InnerText;
                    }
                    else if (currentNode.Name.ToLower() == "SVA".ToLower())
                    {
                        row["SVA"] = currentNode.InnerText;
                    }
                    else if (currentNode.Name.ToLower() == "ProductID".ToLower())
                    {
                        row["ProductID"] = currentNode.InnerText;
                    }
                    else if (currentNode.Name.ToLower() == "SignerFirstName".ToLower())
                    {
                        row["SignerFirstName"] = currentNode.InnerText;
                    }
                    else if (currentNode.Name.ToLower() == "SignerLastName".ToLower())
                    {
                        row["SignerLastName"] = currentNode.InnerText;
                    }
                    else if (currentNode.Name.ToLower() == "SignerAddressLine1".ToLower())
                    {
                        row["SignerAddressLine1"] = currentNode.InnerText;
                    }
                    else if (currentNode.Name.ToLower() == "SignerAddressLine2".ToLower())
                    {
                        row["SignerAddressLine2"] = currentNode.InnerText;
                    }
                    else if (currentNode.Name.ToLower() == "SignerAddressCity".ToLower())
                    {
                        row["SignerAddressCity"] = currentNode.InnerText;
                    }
                    else if (currentNode.Name.ToLower() == "SignerAddressState".ToLower())
                    {
                        row["SignerAddressState"] = currentNode.InnerText;
                    }
                    else if (currentNode.Name.ToLower() == "SignerAddressPostalCode".ToLower())
                    {
                        row["SignerAddressPostalCode"] = currentNode.InnerText;
                    }
                    else if (currentNode.Name.ToLower() == "SignerAddressRegionCode".ToLower())
                    {
                        row["SignerAddressRegionCode"] = currentNode.InnerText;
                    }
                    else if (currentNode.Name.ToLower() == "SignerAddressCountryCode".ToLower())
                    {
                        row["SignerAddressCountryCode"] = currentNode.InnerText;
                    }
                    else if (currentNode.Name.ToLower() == "LineItems".ToLower())
                    {
                        // Each child of LineItems becomes one Details row tied to the current
                        // payment row's ID.
                        XmlNode lineItemNode = currentNode.FirstChild;

                        while (lineItemNode != null)
                        {
                            DataRow detailRow = detailsTable.NewRow();
                            // Takes the ID the payment row got from NewRow; for the second payment
                            // that is -2, so all its line items share parentID -2.
                            detailRow["parentID"] = row["id"];
                            
                            XmlNode firstNodeOfLineItem = lineItemNode.FirstChild;

                            // Fields inside a line item are matched with separate ifs. Each
                            // element can match at most one of them because the names differ.
                            while (firstNodeOfLineItem != null)
                            {
                                if (firstNodeOfLineItem.Name.ToLower() == "SVA".ToLower())
                                {
                                    detailRow["SVA"] = firstNodeOfLineItem.InnerText;
                                }
                                if (firstNodeOfLineItem.Name.ToLower() == "ProductID".ToLower())
                                {
                                    detailRow["ProductID"] = firstNodeOfLineItem.InnerText;
                                }
                                if (firstNodeOfLineItem.Name.ToLower() == "Amount".ToLower())
                                {
                                    decimal.TryParse(firstNodeOfLineItem.InnerText, out decimalParseValue);
                                    detailRow["Amount"] = decimalParseValue;
                                }
                                if (firstNodeOfLineItem.Name.ToLower() == "Fee".ToLower())
                                {
                                    decimal.TryParse(firstNodeOfLineItem.InnerText, out decimalParseValue);
                                    detailRow["Fee"] = decimalParseValue;
                                }

                                firstNodeOfLineItem = firstNodeOfLineItem.NextSibling;
                            }

                            // The sibling is advanced before the row is added; this order has no
                            // effect because detailRow is already complete.
                            lineItemNode = lineItemNode.NextSibling;

                            // Detail rows are added as soon as they are built, before their parent
                            // row, which is added only after all its child elements are read.
                            detailsTable.Rows.Add(detailRow);
                        }
                    }

                    currentNode = currentNode.NextSibling;
                }

                // Columns with no matching element in the reply stay DBNull.
                paymentsTable.Rows.Add(row);

                nodeToPaymentDetails = nodeToPaymentDetails.NextSibling;
            }

            // dataSet is assigned only after the whole reply has been read, so a throw midway
            // leaves it null.
            dataSet = ds;

            return new ErrorCode();
        }

        /// <summary>
        /// Builds the lookup ParseResponseXML uses: numeric codes for request or setup problems and
        /// three-letter codes for card refusals or processing errors.
        /// </summary>
        private void InitializeErrorCodes()
        {
            // Keys are case-insensitive, so "err" and "ERR" find the same entry.
            this.dictErrorCodes = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);
            this.dictErrorCodes.Add("1", "The value passed in for the convenience fee does not match the fee calculated by OPC");
            this.dictErrorCodes.Add("2", "Required data is missing from the XML");
            this.dictErrorCodes.Add("3", "The Product ID is not valid");
            this.dictErrorCodes.Add("4", "total_amount does not equal the sum of payment_amount and conv_fee_amount");
            this.dictErrorCodes.Add("5", "The product does not have a valid fee schedule, the product is not setup correctly");
            this.dictErrorCodes.Add("6", "transaction timed out");
            this.dictErrorCodes.Add("7", "General Error");
            this.dictErrorCodes.Add("8", "Outside payment processing window");
            this.dictErrorCodes.Add("9", "The product has no CDEs defined (the product is not setup correctly)");
            this.dictErrorCodes.Add("10", "The number of CDEs passed in the XML does not equal the number defined for the product");
            this.dictErrorCodes.Add("11", "A value in one of the CDEs exceeeds 250 characters");
            this.dictErrorCodes.Add("12", "The requested XML does not contain a request_id");
            this.dictErrorCodes.Add("13", "The credit card information entered does not match (for example, the type code does not match the actual card number or full name), or is invalid");
            this.dictErrorCodes.Add("14", "The product is not configured to accept payments from the type of credit card submitted");
            this.dictErrorCodes.Add("15", "The dollar amount for the payment equals or exceed $100,000.00");
            this.dictErrorCodes.Add("16", "One of the fields exceed the acceptable length");
            this.dictErrorCodes.Add("17", "One of the fields contains an invalid character");
            this.dictErrorCodes.Add("18", "The Void Request is not valid.  Reason will be displayed in response text (For Void Requsts Only.  Refer to STP Void Transactino API Documentation)");
            this.dictErrorCodes.Add("ERR", "Error - an error occurred during the processing of this card");
            this.dictErrorCodes.Add("DCL", "Call Issuer - card has been refused");
            this.dictErrorCodes.Add("DCR", "Card Refused - card has been refused");
            this.dictErrorCodes.Add("DHC", "Hold Call - card has been refused");
            this.dictErrorCodes.Add("DIV", "Invalid Card - card has been refused");
            this.dictErrorCodes.Add("DOR", "Other Error - an error occurred during the processing of this card");
        }

        /// <summary>
        /// Reads a payment or void reply. It skips the document's first node, takes the following
        /// node as the root, and scans that node's direct children for request_id, payment_id,
        /// result, response and response_text. Only result decides the outcome: ERROR fills
        /// ErrorCode, SUCCESS fills PaymentID, and any other value returns an object with neither
        /// set here.
        /// </summary>
        private OfficialPaymentsResponse ParseResponseXML(XmlDocument xmlResponse, bool forFee = false)
        {
            OfficialPaymentsResponse responseToReturn = new OfficialPaymentsResponse();

            XmlNode firstNode, secondNode, nodeToPaymentDetails;
            firstNode = xmlResponse.FirstChild;
            secondNode = firstNode.NextSibling;
            nodeToPaymentDetails = secondNode.FirstChild;

            string requestId = String.Empty;
            string result = String.Empty;
            string responseCode = String.Empty;
            string responseText = String.Empty;
            string paymentID = String.Empty;

            while (nodeToPaymentDetails != null)
            {
                // Element names are compared case-sensitively here, unlike in the history parser.
                if (nodeToPaymentDetails.Name == "request_id")
                {
                    requestId = nodeToPaymentDetails.InnerText;
                }
                if(nodeToPaymentDetails.Name == "payment_id")
                {
                    paymentID = nodeToPaymentDetails.InnerText;
                }
                else if (nodeToPaymentDetails.Name == "result")
                {
                    result = nodeToPaymentDetails.InnerText;
                }
                else if (nodeToPaymentDetails.Name == "response")
                {
                    responseCode = nodeToPaymentDetails.InnerText;
                }
                else if (nodeToPaymentDetails.Name == "response_text")
                {
                    responseText = nodeToPaymentDetails.InnerText;
                }

                nodeToPaymentDetails = nodeToPaymentDetails.NextSibling;
            }

            // Known codes use the table text and append response_text when present. For example,
            // code "14" with text "Declined" gives the table message for 14 followed by
            // "\nAdditional Info: Declined". Unknown codes fall back to the code plus
            // response_text alone.
            if (result == "ERROR")
            {
                string additionalInfoToUse = String.Empty;
                if (!String.IsNullOrEmpty(responseText))
                {
                    additionalInfoToUse = "\nAdditional Info: " + responseText;
                }

                if (this.dictErrorCodes.ContainsKey(responseCode))
                {
                    responseToReturn.ErrorCode = new ErrorCode(false, "Credit card payment failed with error (" + responseCode + "): " + this.dictErrorCodes[responseCode] + additionalInfoToUse);
                }
                else
                {
                    responseToReturn.ErrorCode = new ErrorCode(false, "Credit card payment failed with error (" + responseCode + "): " + responseText);
                }
            }
            else if(result == "SUCCESS")
            {
                // PaymentID is the raw text of payment_id, or an empty string if that element was
                // absent.
                responseToReturn.PaymentID = paymentID;
            }

            return responseToReturn;
        }

        /// <summary>
        /// Builds the void request. It holds the same payer fields as a payment with no card data,
        /// plus payment_id and a request type: VD for credit or PV for debit. Two cde elements
        /// follow the transaction element inside payment.
        /// </summary>
        private void WriteVoidXML(OfficialPaymentsPaymentInfo info, out System.Text.StringBuilder xmlStringBuilder)
        {
            // One GUID feeds both request_id and the cde-UniqID-1 value, so the two always agree.
            Guid requestIDToUse = Guid.NewGuid();

            xmlStringBuilder = new System.Text.StringBuilder();

            System.Xml.XmlWriter xmlWriter = System.Xml.XmlWriter.Create(xmlStringBuilder);

            xmlWriter.WriteStartDocument();

            string creditTransTypeCode = "VD";

            // Only debit changes the request type; every other payment type is voided with VD.
            if (info.CreditPaymentType == CreditPaymentType.DebitCard)
            {
                creditTransTypeCode = "PV";
            }

            xmlWriter.WriteStartElement("payment");
            xmlWriter.WriteStartElement("transaction");

            // ProductIDs must have at least one entry; only the first is sent.
            xmlWriter.WriteElementString("product_id", info.ProductIDs[0]);
            xmlWriter.WriteElementString("client_id", this.OfficialPaymentsClientID);
            xmlWriter.WriteElementString("first_name", MakeSafeString(info.FirstName, 60));
            xmlWriter.WriteElementString("middle_name", MakeSafeString(info.MiddleName, 60));
            xmlWriter.WriteElementString("last_name", MakeSafeString(info.LastName, 60));
            xmlWriter.WriteElementString("suffix", MakeSafeString(info.Suffix, 3));
            xmlWriter.WriteElementString("address1", MakeSafeString(info.Address1, 60, true));
            xmlWriter.WriteElementString("address2", MakeSafeString(info.Address2, 60, true));
            xmlWriter.WriteElementString("address3", MakeSafeString(info.Address3, 60, true));
            xmlWriter.WriteElementString("city_name", MakeSafeString(info.CityName, 60));
            xmlWriter.WriteElementString("postal_cd", MakeSafeString(info.ZipCode, 9));
            // ToUpper after MakeSafeString sends state and country codes in capitals, so "sc"
            // becomes "SC".
            xmlWriter.WriteElementString("state_cd", MakeSafeString(info.State, 2).ToUpper());
            xmlWriter.WriteElementString("country_cd", MakeSafeString(info.CountryCode, 2).ToUpper());

            // The telephone limit is 10 for US and 32 otherwise. The check reads the raw
            // CountryCode, so a null value throws here.
            if (info.CountryCode.ToUpper() == "US")
            {
                xmlWriter.WriteElementString("telephone", MakeSafeString(info.Telephone, 10)); //US
            }
            else
            {
                xmlWriter.WriteElementString("telephone", MakeSafeString(info.Telephone, 32));
            }

            xmlWriter.WriteElementString("email", MakeSafeString(info.Email, 60));
            xmlWriter.WriteElementString("payment_id", MakeSafeString(info.PaymentID));
            xmlWriter.WriteElementString("cc_request_type", MakeSafeString(creditTransTypeCode, 2));
            // "N2" gives two decimals with group separators in the current culture; in en-US,
            // 1234.5 becomes "1,234.50". WriteXML sends plain ToString text instead.
            xmlWriter.WriteElementString("payment_amount", info.Amount.ToString("N2"));
            xmlWriter.WriteElementString("conv_fee_amount", info.ConvFee.ToString("N2"));
            // total_amount is computed from the same two values here rather than read from info.
            xmlWriter.WriteElementString("total_amount", (info.Amount + info.ConvFee).ToString("N2"));
            xmlWriter.WriteElementString("request_id", MakeSafeString(requestIDToUse.ToString(), 60));
            
            // Closing transaction here makes the cde elements its siblings under payment.
            xmlWriter.WriteEndElement();

            // Each cde element carries its data in name and value attributes, not child text.
            xmlWriter.WriteStartElement("cde");
            xmlWriter.WriteAttributeString("name", "cde-UniqID-1");
            xmlWriter.WriteAttributeString("value", MakeSafeString(requestIDToUse.ToString(), 75));
            xmlWriter.WriteEndElement();
            
            xmlWriter.WriteStartElement("cde");
            xmlWriter.WriteAttributeString("name", "cde-PaymSrc-8");
            xmlWriter.WriteAttributeString("value", MakeSafeString("STPWEB", 75));
            xmlWriter.WriteEndElement();

            // Closes payment; Close below then flushes the XML into xmlStringBuilder.
            xmlWriter.WriteEndElement();

            xmlWriter.Close();
        }

        /// <summary>
        /// Builds a standalone service-fee request body from the first product and the first
        /// amount. If productIDs and amounts differ in length, it returns an empty builder without
        /// writing. The card type goes through CreditCardTypeStrings with no debit substitution.
        /// </summary>
        private void WriteFeeXML(string[] productIDs, decimal[] amounts, CreditPaymentType creditPaymentType, CreditCardType ccType, out System.Text.StringBuilder xmlStringBuilder)
        {
            xmlStringBuilder = new System.Text.StringBuilder();

            if (productIDs.Length != amounts.Length)
            {
                return;
            }

            Guid requestIDToUse = Guid.NewGuid();

            System.Xml.XmlWriter xmlWriter = System.Xml.XmlWriter.Create(xmlStringBuilder);

            xmlWriter.WriteStartDocument();

            xmlWriter.WriteStartElement("ServiceFeeRequest");
            xmlWriter.WriteElementString("RequestId", MakeSafeString(requestIDToUse.ToString(), 60));
            xmlWriter.WriteElementString("ProductId", productIDs[0]);
            xmlWriter.WriteElementString("Channel", MakeSafeString("WEB"));
            xmlWriter.WriteElementString("PaymentMethod", CreditCardTypeStrings.GetString(ccType));
            // amounts[0].ToString() uses the current culture; in en-US, 12.5m becomes "12.5".
            xmlWriter.WriteElementString("BaseAmount", amounts[0].ToString());
            xmlWriter.WriteEndElement();

            xmlWriter.Close();
        }

        /// <summary>
        /// Builds the payment request body. If ProductIDs, Amounts and SVAs do not all have the
        /// same length, it returns an empty builder without throwing. Otherwise it writes one
        /// transaction element with payer, card and amount fields, followed by four cde elements,
        /// all under payment. Only the first product ID is sent, and the amounts come from
        /// info.Amount and info.ConvFee, not the Amounts array.
        /// </summary>
        private void WriteXML(CreditPaymentType creditPaymentType, OfficialPaymentsPaymentInfo info, out System.Text.StringBuilder xmlStringBuilder)
        {
            xmlStringBuilder = new System.Text.StringBuilder();

            if(info.ProductIDs.Length != info.Amounts.Length)
            {
                return;
            }

            if(info.ProductIDs.Length != info.SVAs.Length)
            {
                return;
            }

            Guid requestIDToUse = Guid.NewGuid();

            // Spaces and dashes are stripped, so "1234-5678 9012 3456" becomes "1234567890123456".
            string ccNum = info.CCNum.Replace(" ", "").Replace("-", "");

            System.Xml.XmlWriter xmlWriter = System.Xml.XmlWriter.Create(xmlStringBuilder);

            // Starts from the credit code. Debit swaps Visa to "VD" and Mastercard to "MD", and
            // other card types keep their credit code.
            string creditTransTypeCode = CreditCardTypeStrings.GetString(info.CreditCardType);
            
            if(creditPaymentType == CreditPaymentType.DebitCard)
            {
                if (info.CreditCardType == CreditCardType.Visa)
                {
                    creditTransTypeCode = "VD";
                }
                else if (info.CreditCardType == CreditCardType.MasterCard)
                {
                    creditTransTypeCode = "MD";
                }
            }

            xmlWriter.WriteStartDocument();

            xmlWriter.WriteStartElement("payment");
            xmlWriter.WriteStartElement("transaction");

            xmlWriter.WriteElementString("product_id", info.ProductIDs[0]);
            xmlWriter.WriteElementString("client_id", this.OfficialPaymentsClientID);
            xmlWriter.WriteElementString("first_name", MakeSafeString(info.FirstName, 60));
            xmlWriter.WriteElementString("middle_name", MakeSafeString(info.MiddleName, 60));
            xmlWriter.WriteElementString("last_name", MakeSafeString(info.LastName, 60));
            xmlWriter.WriteElementString("suffix", MakeSafeString(info.Suffix, 3));
            xmlWriter.WriteElementString("address1", MakeSafeString(info.Address1, 60, true));
            xmlWriter.WriteElementString("address2", MakeSafeString(info.Address2, 60, true));
            xmlWriter.WriteElementString("address3", MakeSafeString(info.Address3, 60, true));
            xmlWriter.WriteElementString("city_name", MakeSafeString(info.CityName, 60));
            // Dashes are removed so a nine-digit postal code written as "12345-6789" fits the
            // 9-character limit as "123456789".
            xmlWriter.WriteElementString("postal_cd", MakeSafeString(info.ZipCode.Replace("-", ""), 9));
            xmlWriter.WriteElementString("state_cd", MakeSafeString(info.State, 2).ToUpper());
            xmlWriter.WriteElementString("country_cd", MakeSafeString(info.CountryCode, 2).ToUpper());

            if (info.CountryCode.ToUpper() == "US")
            {
                xmlWriter.WriteElementString("telephone", MakeSafeString(info.Telephone, 10)); //US
            }
            else
            {
                xmlWriter.WriteElementString("telephone", MakeSafeString(info.Telephone, 32));
            }

            xmlWriter.WriteElementString("email", MakeSafeString(info.Email, 60));
            xmlWriter.WriteElementString("cc_type_cd", creditTransTypeCode);
            // cc_name uses the long card name, while cc_type_cd carries the short or debit code.
            xmlWriter.WriteElementString("cc_name", CreditCardTypeStrings.GetLongString(info.CreditCardType));
            xmlWriter.WriteElementString("cc_num", MakeSafeString(ccNum, 20));
            // Taken from the raw CCNum; a CCNum shorter than four characters makes Substring
            // throw.
            xmlWriter.WriteElementString("cc_last_four", info.CCNum.Substring(info.CCNum.Length - 4, 4));
            // Two-digit month followed by a four-digit year, with no separator.
            xmlWriter.WriteElementString("exp_date", info.ExpirationDate.ToString("MMyyyy"));
            xmlWriter.WriteElementString("cvv", MakeSafeString(info.CVV, 4));

            // Falls back to the payer's ZipCode when no billing postal code is given; both paths
            // drop dashes and pass a 9-character limit.
            if (String.IsNullOrEmpty(info.BillingZipCode))
            {
                xmlWriter.WriteElementString("billing_postal_cd", MakeSafeString(info.ZipCode.Replace("-", ""), 9));
            }
            else
            {
                xmlWriter.WriteElementString("billing_postal_cd", MakeSafeString(info.BillingZipCode.Replace("-", ""), 9));
            }
            
            // Plain ToString in the current culture with no forced decimals: 23 becomes "23" and
            // 1.5 becomes "1.5".
            xmlWriter.WriteElementString("payment_amount", info.Amount.ToString());
            xmlWriter.WriteElementString("conv_fee_amount", info.ConvFee.ToString());
            xmlWriter.WriteElementString("total_amount", (info.Amount + info.ConvFee).ToString());
            xmlWriter.WriteElementString("request_id", MakeSafeString(requestIDToUse.ToString(), 60));

            xmlWriter.WriteEndElement();

            // cde-TranID-0 and cde-UniqID-1 both carry the request GUID, matching request_id.
            xmlWriter.WriteStartElement("cde");
            xmlWriter.WriteAttributeString("name", "cde-TranID-0");
            xmlWriter.WriteAttributeString("value", MakeSafeString(requestIDToUse.ToString(), 75));
            xmlWriter.WriteEndElement();

            xmlWriter.WriteStartElement("cde");
            xmlWriter.WriteAttributeString("name", "cde-UniqID-1");
            xmlWriter.WriteAttributeString("value", MakeSafeString(requestIDToUse.ToString(), 75));
            xmlWriter.WriteEndElement();

            xmlWriter.WriteStartElement("cde");
            xmlWriter.WriteAttributeString("name", "cde-CRRece-1");
            // ReceiptNumber is converted with ToString; this is the only cde built from payer
            // data.
            xmlWriter.WriteAttributeString("value", MakeSafeString(info.ReceiptNumber.ToString(), 75));
            xmlWriter.WriteEndElement();

            xmlWriter.WriteStartElement("cde");
            xmlWriter.WriteAttributeString("name", "cde-PaymSrc-8");
            xmlWriter.WriteAttributeString("value", MakeSafeString("STPWEB", 75));
            xmlWriter.WriteEndElement();

            xmlWriter.WriteEndElement();

            xmlWriter.Close();
        }

        /// <summary>
        /// Runs a full fee-then-pay round trip with fixed sample payer and card data. The info
        /// argument is replaced by a new object, and OfficialPaymentsClientID is overwritten on
        /// this instance beyond the call. The steps are: quote the fee, store it as ConvFee,
        /// validate the card number and expiry, then write, post and parse the payment.
        /// </summary>
        public ErrorCode Test(OfficialPaymentsPaymentInfo info, CreditPaymentType creditPaymentType)
        {
            this.OfficialPaymentsClientID = "YOUR_CLIENT_ID";

            info = new OfficialPaymentsPaymentInfo();
            info.FirstName = "John";
            info.MiddleName = "F";
            info.LastName = "Public";
            info.Address1 = "100 Sample Street";
            info.CityName = "Sampletown";
            info.ZipCode = "12345";
            info.State = "SC";
            info.CountryCode = "US";
            info.Telephone = "9995551212";
            info.CreditCardType = CreditCardType.MasterCard;
            // The expiry is set thirteen months ahead so card validation sees a future date.
            info.ExpirationDate = DateTime.Today.AddMonths(13);
            info.CVV = "123";
            info.BillingZipCode = "12345";
            info.Amount = 23;
            info.ProductIDs = new string[] { OfficialPaymentsTools.PRODUCT_ID };

            // Picks the sample number that matches the card type set above; with MasterCard
            // chosen, that branch runs.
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

            // The stripped number is used for validation; WriteXML strips info.CCNum again on its
            // own.
            string ccNum = info.CCNum.Replace(" ", "").Replace("-", "");

            OfficialPaymentsResponse feeResponseTest = new OfficialPaymentsResponse();
            // The fee is quoted for the first entry of info.Amounts.
            decimal[] amounts = new decimal[] { (decimal)info.Amounts[0] };
            this.GetFee(info.ProductIDs, amounts, creditPaymentType, info.CreditCardType, out feeResponseTest);
            if(!feeResponseTest.ErrorCode.Success)
            {
                return feeResponseTest.ErrorCode;
            }
            // The quoted fee is copied into ConvFee so the payment's total_amount is the amount
            // plus the processor's own fee.
            info.ConvFee = (double)feeResponseTest.Fee;

            // Validation runs after the fee call, so an invalid card still costs one fee request.
            ErrorCode verifyInfo = CreditCardTools.ValidateCreditCardInfo(ccNum, info.ExpirationDate);
            if(!verifyInfo.Success)
            {
                return verifyInfo;
            }
            
            StringBuilder xmlRequest;
            this.WriteXML(creditPaymentType, info, out xmlRequest);

            System.Xml.XmlDocument xmlResponse;
            ErrorCode error = this.PostXML(xmlRequest.ToString(), out xmlResponse, false);
            if (!error.Success || xmlResponse == null)
            {
                return error;
            }

            // The parsed result alone decides the return value; on SUCCESS the PaymentID is not
            // passed back, only the ErrorCode.
            OfficialPaymentsResponse response = this.ParseResponseXML(xmlResponse);
            return response.ErrorCode;
        }
    }
}
