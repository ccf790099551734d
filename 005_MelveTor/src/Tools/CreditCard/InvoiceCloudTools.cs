/*
 * Builds XML requests for fee lookup, card payment, void and payment history query, posts them
 * through the inherited PostXML and reads the XmlDocument that comes back. Every request is a
 * root/data/struct document that starts with the partner code, username and password held by this
 * instance, so those properties must be set before any call. Fee, payment and void replies go
 * through ParseResponseXML, which fills an InvoiceCloudReponse and turns its Errors and Status
 * text into the ErrorCode the public methods return. The history query instead walks its reply
 * directly into a two-table DataSet.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Xml;

namespace MelveTor.Tools.CreditCard
{
    public class InvoiceCloudTools : BaseCreditCardTools
    {
        private string _InvoiceCloudPartnerCD = string.Empty;
        private string _InvoiceCloudUsername = string.Empty;
        private string _InvoiceCloudPassword = string.Empty;
        private bool _TestMode = false;

        public InvoiceCloudTools()
            : base()
        {
            // Sets an inherited flag on construction; the credential fields stay empty until their
            // properties are assigned.
            _EscapeSpecialCharacters = true;
        }

        public string InvoiceCloudPartnerCD
        {
            get { return _InvoiceCloudPartnerCD; }
            set
            {
                if (_InvoiceCloudPartnerCD == value) return;
                _InvoiceCloudPartnerCD = value;
            }
        }

        public string InvoiceCloudUsername
        {
            get { return _InvoiceCloudUsername; }
            set
            {
                if (_InvoiceCloudUsername == value) return;
                _InvoiceCloudUsername = value;
            }
        }

        public string InvoiceCloudPassword
        {
            get { return _InvoiceCloudPassword; }
            set
            {
                if (_InvoiceCloudPassword == value) return;
                _InvoiceCloudPassword = value;
            }
        }

        public bool TestMode
        {
            get { return _TestMode; }
            set { _TestMode = value; }
        }

        public static string PARTNERCD { get { return "YOUR_PARTNER_CD"; } }
        public static string USER_NAME { get { return "YOUR_USER_NAME"; } }
        public static string PASSWORD { get { return "YOUR_PASSWORD"; } }


        public override string WebRequestAddress
        {
            get
            {
                // Both branches return the same address, so TestMode does not change where this
                // property points.
                if (TestMode)
                {
                    return @"https://www.invoicecloud.com/webservices/calledorprocessing/xmlprocessing.aspx";
                }
                else
                {
                    return @"https://www.invoicecloud.com/webservices/calledorprocessing/xmlprocessing.aspx";
                }
            }
        }

        /// <summary>
        /// Gets the fee.
        /// </summary>
        /// <param name="productIDs">The product IDs.</param>
        /// <param name="amounts">The amounts.</param>
        /// <param name="creditPaymentType">Type of the credit payment.</param>
        /// <param name="response">The response.</param>
        /// <returns></returns>
        public ErrorCode GetFee(string[] productIDs, decimal[] amounts, CreditPaymentType creditPaymentType, out InvoiceCloudReponse response)
        {
            // Unlike SubmitPayment, response starts as an empty object here, so callers get a
            // non-null response even when posting fails.
            response = new InvoiceCloudReponse();
            StringBuilder sb = new StringBuilder();

            // If productIDs and amounts differ in length, WriteFeeXML leaves the builder empty and
            // an empty string is posted.
            WriteFeeXML(productIDs, amounts, creditPaymentType, out sb);
            string payInfo = sb.ToString();
            XmlDocument xResponse;
            ErrorCode ec = PostXML(payInfo, out xResponse);
            if (!ec.Success || null == xResponse)
            {
                // An empty reply while the first product ID is blank is reported with a message
                // naming the missing product ID; every other posting failure is returned
                // unchanged.
                if (ec.Message.ContainsCaseInsensitive("Unable to parse empty response from credit card processor") && productIDs.Length > 0 && productIDs[0].IsNullOrEmpty())
                {
                    return new ErrorCode(false, "Unable to retrieve fee response from credit card processor - no product ID set on receipt items.");
                }
                return ec;
            }
            // ParseResponseXML has already set response.ErrorCode from the reply's Errors or
            // Status, so a failed one is returned while the filled response stays available
            // through the out parameter.
            response = ParseResponseXML(xResponse);

            if (null == response)
            {
                return new ErrorCode(false, "Unable to retrieve response from credit card processor.");
            }

            if (null != response.ErrorCode && !response.ErrorCode.Success)
            {
                return response.ErrorCode;
            }

            return new ErrorCode();

        }


        /// <summary>
        /// Submits the payment.
        /// </summary>
        /// <param name="creditPaymentType">Type of the credit payment.</param>
        /// <param name="info">The info.</param>
        /// <param name="response">The response.</param>
        /// <returns></returns>
        public ErrorCode SubmitPayment(CreditPaymentType creditPaymentType, InvoiceCloudPaymentInfo info, out InvoiceCloudReponse response)
        {
            // response stays null when posting fails, so callers must check the returned ErrorCode
            // before reading it.
            response = null;
            StringBuilder sb = new StringBuilder();
            // WriteXML leaves sb empty unless ProductIDs, Amounts and SVAs all have the same
            // length.
            WriteXML(creditPaymentType, info, out sb);
            string payInfo = sb.ToString();

            XmlDocument xResponse;
            // The XML is posted as it is, without the instream= prefix that the query and Test
            // requests add.
            ErrorCode ec = PostXML(payInfo, out xResponse);
            if (!ec.Success || null == xResponse)
            {
                return ec;
            }

            response = ParseResponseXML(xResponse);

            if (null == response)
            {
                return new ErrorCode(false, "Unable to retrieve response from credit card processor.");
            }

            if (null != response.ErrorCode && !response.ErrorCode.Success)
            {
                return response.ErrorCode;
            }

            return new ErrorCode();

        }

        /// <summary>
        /// Sends a Void request whose OrderNumber is the given approval number. Any exception while
        /// building, posting or parsing becomes a failed ErrorCode carrying the exception; the
        /// parsed response is used only for its ErrorCode and then dropped.
        /// </summary>
        public ErrorCode VoidReceipt(string approvalNumberResult)
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                WriteVoidXML(approvalNumberResult, out sb);

                XmlDocument xResponse;
                ErrorCode ec = PostXML(sb.ToString(), out xResponse);
                if (!ec.Success || null == xResponse)
                {
                    return ec;
                }


                InvoiceCloudReponse response = ParseResponseXML(xResponse);

                if (null == response)
                {
                    return new ErrorCode(false, "Unable to retrieve response from credit card processor.");
                }

                if (null != response.ErrorCode && !response.ErrorCode.Success)
                {
                    return response.ErrorCode;
                }
            }
            catch (Exception ex)
            {
                return new ErrorCode("An error occurred voiding the credit card transaction.", ex);
            }
            return new ErrorCode();

        }

        /// <summary>
        /// Queries payments between two dates and reshapes the reply into a DataSet with a Payments
        /// table and a Details table linked by parentID. dataSet stays null when posting fails.
        /// </summary>
        public ErrorCode GetPaymentInformationDataSet(DateTime? startDate, DateTime? endDate, out DataSet dataSet)
        {
            dataSet = null;
            StringBuilder sbXML = new StringBuilder();
            XmlWriter xmlWriter = XmlWriter.Create(sbXML);

            // Same root/data/struct shape as the other writers, with Query as the Action.
            xmlWriter.WriteStartDocument();
            xmlWriter.WriteStartElement("root");

            xmlWriter.WriteStartElement("data");

            xmlWriter.WriteStartElement("struct");

            xmlWriter.WriteElementString("PartnerCD", InvoiceCloudPartnerCD);
            xmlWriter.WriteElementString("UserName", InvoiceCloudUsername);
            xmlWriter.WriteElementString("Password", InvoiceCloudPassword);
            xmlWriter.WriteElementString("Action", "Query");

            // Dates go out as MM/dd/yyyy plus a time of day, so a start date counts from midnight;
            // the / in the format is replaced by the current culture's date separator.
            if (startDate != null)
            {
                xmlWriter.WriteElementString("BeginDtm", startDate.Value.ToString("MM/dd/yyyy") + " 12:00 AM");
            }
            else
            {
                // Without a start date the query begins at a fixed early date, which leaves the
                // lower bound effectively open.
                xmlWriter.WriteElementString("BeginDtm", "01/01/2000 12:00 AM");
            }

            if (endDate != null)
            {
                xmlWriter.WriteElementString("EndDtm", endDate.Value.ToString("MM/dd/yyyy") + " 11:59 PM");
            }
            else
            {
                // Without an end date the range runs to the end of this calendar day five years
                // from today, so every payment made so far falls inside it.
                xmlWriter.WriteElementString("EndDtm", DateTime.Today.AddYears(5).ToString("MM/dd/yyyy") + " 11:59 PM");
            }

            // Closes struct, data and root in that order.
            xmlWriter.WriteEndElement();
            xmlWriter.WriteEndElement();
            xmlWriter.WriteEndElement();

            xmlWriter.Close();

            XmlDocument xResponse;
            // Unlike the payment and void requests, this body is prefixed with instream=.
            ErrorCode ec = PostXML("instream=" + sbXML.ToString(), out xResponse);
            if (!ec.Success || null == xResponse)
            {
                return ec;
            }
            // Skips the document's first node, takes the next one and goes down three first-child
            // levels to reach the first payment record; the code expects exactly this nesting.
            XmlNode xParentNode = xResponse.FirstChild;
            XmlNode xProperty = xParentNode.NextSibling;
            XmlNode node = xProperty.FirstChild;
            XmlNode node1 = node.FirstChild;
            XmlNode node2 = node1.FirstChild;


            DataSet ds = new DataSet();

            // Payments gets one row per record; columns for properties the record lacks stay
            // DBNull.
            DataTable headerTable = new DataTable();
            headerTable.TableName = "Payments";
            headerTable.Columns.Add("ID", typeof(long));
            // The column was added as ID and is looked up as id; DataColumnCollection lookups
            // ignore case when only one column matches. Seed and step of -1 number rows -1, -2, -3
            // and so on.
            headerTable.Columns["id"].AutoIncrement = true;
            headerTable.Columns["id"].AutoIncrementSeed = -1;
            headerTable.Columns["id"].AutoIncrementStep = -1;
            headerTable.Columns.Add("CreatedDtm", typeof(DateTime));
            headerTable.Columns.Add("Amount", typeof(decimal));
            headerTable.Columns.Add("Fee", typeof(decimal));
            headerTable.Columns.Add("Total", typeof(decimal));
            headerTable.Columns.Add("Username", typeof(string));
            headerTable.Columns.Add("Status", typeof(string));
            headerTable.Columns.Add("SignerFirstName", typeof(string));
            headerTable.Columns.Add("SignerLastName", typeof(string));
            headerTable.Columns.Add("SignerAddressLine1", typeof(string));
            headerTable.Columns.Add("SignerAddressLine2", typeof(string));
            headerTable.Columns.Add("SignerAddressCity", typeof(string));
            headerTable.Columns.Add("SignerAddressState", typeof(string));
            headerTable.Columns.Add("SignerAddressPostalCode", typeof(string));
            headerTable.Columns.Add("SignerAddressRegionCode", typeof(string));
            headerTable.Columns.Add("SignerAddressCountryCode", typeof(string));
            headerTable.Columns.Add("PaymentID", typeof(long));
            headerTable.Columns.Add("ProductID", typeof(string));
            headerTable.Columns.Add("OfficeCD", typeof(long));
            headerTable.Columns.Add("PayType", typeof(string));
            headerTable.Columns.Add("OrderType", typeof(string));
            headerTable.Columns.Add("Errors", typeof(string));
            headerTable.Columns.Add("SVA", typeof(string));
            headerTable.Columns.Add("Notes", typeof(string));

            DataTable lineItemTable = new DataTable();
            lineItemTable.TableName = "Details";
            lineItemTable.Columns.Add("ID", typeof(long));
            // parentID holds the id of the Payments row a detail belongs to.
            lineItemTable.Columns.Add("parentID", typeof(long));
            lineItemTable.Columns["id"].AutoIncrement = true;
            lineItemTable.Columns["id"].AutoIncrementSeed = -1;
            lineItemTable.Columns["id"].AutoIncrementStep = -1;
            lineItemTable.Columns.Add("SVA", typeof(string));
            lineItemTable.Columns.Add("ProductID", typeof(string));
            lineItemTable.Columns.Add("Amount", typeof(decimal));
            lineItemTable.Columns.Add("Fee", typeof(decimal));

            ds.Tables.Add(headerTable);
            ds.Tables.Add(lineItemTable);

            // Each sibling from node2 on is one payment record and becomes one Payments row.
            while (node2 != null)
            {
                DataRow dr = headerTable.NewRow();

                XmlNode property = node2.FirstChild;
                while (property != null)
                {
                    // Reset for every property; TryParse writes 0 when the text does not parse, so
                    // a bad number is stored as 0 rather than left DBNull.
                    long value = 0;
                    decimal valueDec = 0;
                    string valueString = string.Empty;

                    // Both sides are lowercased, so element names match regardless of case; the
                    // checks are independent ifs, and a name with no matching branch is ignored.
                    if (property.Name.ToLower() == "PaymentID".ToLower())
                    {
                        long.TryParse(property.InnerText, out value);
                        dr["paymentID"] = value;
                    }

                    // CreatedDtm is set only when the text parses, so a bad date leaves the column
                    // DBNull.
                    if (property.Name.ToLower() == "CreatedDtm".ToLower())
                    {
                        DateTime dt;
                        if (DateTime.TryParse(property.InnerText, out dt))
                        {
                            dr["CreatedDtm"] = dt;
                        }
                    }

                    if (property.Name.ToLower() == "PayType".ToLower())
                    {
                        dr["PayType"] = property.InnerText;
                    }

                    if (property.Name.ToLower() == "username".ToLower())
                    {
                        dr["username"] = property.InnerText;
                    }

                    if (property.Name.ToLower() == "OrderType".ToLower())
                    {
                        dr["OrderType"] = property.InnerText;
                    }

                    // OfficeCD and PaymentID are parsed as long, the money fields below as
                    // decimal.
                    if (property.Name.ToLower() == "OfficeCD".ToLower())
                    {
                        long.TryParse(property.InnerText, out value);
                        dr["OfficeCD"] = value;
                    }
                    if (property.Name.ToLower() == "Amount".ToLower())
                    {
                        decimal.TryParse(property.InnerText, out valueDec);
                        dr["Amount"] = valueDec;
                    }
                    if (property.Name.ToLower() == "Fee".ToLower())
                    {
                        decimal.TryParse(property.InnerText, out valueDec);
                        dr["Fee"] = valueDec;
                    }
                    if (property.Name.ToLower() == "Total".ToLower())
                    {
                        decimal.TryParse(property.InnerText, out valueDec);
                        dr["Total"] = valueDec;
                    }
                    if (property.Name.ToLower() == "Status".ToLower())
                    {
                        dr["Status"] = property.InnerText;
                    }
                    if (property.Name.ToLower() == "Notes".ToLower())
                    {
                        dr["Notes"] = property.InnerText;
                    }
                    if (property.Name.ToLower() == "Errors".ToLower())
                    {
                        dr["Errors"] = property.InnerText;
                    }
                    if (property.Name.ToLower() == "SVA".ToLower())
                    {
                        dr["SVA"] = property.InnerText;
                    }
                    if (property.Name.ToLower() == "ProductID".ToLower())
                    {
                        dr["ProductID"] = property.InnerText;
                    }
                    if (property.Name.ToLower() == "SignerFirstName".ToLower())
                    {
                        dr["SignerFirstName"] = property.InnerText;
                    }
                    if (property.Name.ToLower() == "SignerLastName".ToLower())
                    {
                        dr["SignerLastName"] = property.InnerText;
                    }
                    if (property.Name.ToLower() == "SignerAddressLine1".ToLower())
                    {
                        dr["SignerAddressLine1"] = property.InnerText;
                    }
                    if (property.Name.ToLower() == "SignerAddressLine2".ToLower())
                    {
                        dr["SignerAddressLine2"] = property.InnerText;
                    }
                    if (property.Name.ToLower() == "SignerAddressCity".ToLower())
                    {
                        dr["SignerAddressCity"] = property.InnerText;
                    }
                    if (property.Name.ToLower() == "SignerAddressState".ToLower())
                    {
                        dr["SignerAddressState"] = property.InnerText;
                    }
                    if (property.Name.ToLower() == "SignerAddressPostalCode".ToLower())
                    {
                        dr["SignerAddressPostalCode"] = property.InnerText;
                    }
                    if (property.Name.ToLower() == "SignerAddressRegionCode".ToLower())
                    {
                        dr["SignerAddressRegionCode"] = property.InnerText;
                    }
                    if (property.Name.ToLower() == "SignerAddressCountryCode".ToLower())
                    {
                        dr["SignerAddressCountryCode"] = property.InnerText;
                    }
                    // LineItems holds one child per line item, and each child becomes a Details
                    // row.
                    if (property.Name.ToLower() == "LineItems".ToLower())
                    {
                        XmlNode liNode = property.FirstChild;
                        while (liNode != null)
                        {
                            DataRow drli = lineItemTable.NewRow();
                            // Copies the header row's negative id, which NewRow has already
                            // assigned, so the detail links to its payment before the header row
                            // is added.
                            drli["parentID"] = dr["id"];
                            XmlNode lineItemProperty = liNode.FirstChild;
                            while (lineItemProperty != null)
                            {
                                if (lineItemProperty.Name.ToLower() == "SVA".ToLower())
                                {
                                    drli["SVA"] = lineItemProperty.InnerText;
                                }
                                if (lineItemProperty.Name.ToLower() == "ProductID".ToLower())
                                {
                                    drli["ProductID"] = lineItemProperty.InnerText;
                                }
                                if (lineItemProperty.Name.ToLower() == "Amount".ToLower())
                                {
                                    decimal.TryParse(lineItemProperty.InnerText, out valueDec);
                                    drli["Amount"] = valueDec;
                                }
                                if (lineItemProperty.Name.ToLower() == "Fee".ToLower())
                                {
                                    decimal.TryParse(lineItemProperty.InnerText, out valueDec);
                                    drli["Fee"] = valueDec;
                                }
                                lineItemProperty = lineItemProperty.NextSibling;


                            }
                            liNode = liNode.NextSibling;

                            // Detail rows are added before their header row, because the header
                            // row is added only after all its properties have been read.
                            lineItemTable.Rows.Add(drli);
                        }
                    }
                    property = property.NextSibling;
                }

                headerTable.Rows.Add(dr);
                node2 = node2.NextSibling;
            }


            // dataSet is assigned only after every record has been read, so it stays null on any
            // earlier return.
            dataSet = ds;
            return new ErrorCode();
        }

        /// <summary>
        /// Parses the response XML.
        /// </summary>
        /// <param name="xmlResponse">The XML response.</param>
        /// <returns></returns>
        private InvoiceCloudReponse ParseResponseXML(XmlDocument xmlResponse)
        {
            // The reply is filled first, then its ErrorCode is derived: non-empty Errors text
            // wins, otherwise Status decides.
            InvoiceCloudReponse response = new InvoiceCloudReponse();

            // Skips the document's first node, takes the next one and goes down three first-child
            // levels to reach the first property of the reply struct.
            XmlNode xParentNode = xmlResponse.FirstChild;
            XmlNode xProperty = xParentNode.NextSibling;
            XmlNode node = xProperty.FirstChild;
            XmlNode node1 = node.FirstChild;
            XmlNode curPropertyNode = node1.FirstChild;


            // A Transactions element marks a multi-transaction reply: each child is parsed into
            // its own response, kept in AdditionalResponses and folded into the top-level one.
            if (curPropertyNode.Name.EqualsIgnoreCase("Transactions"))
            {

                XmlNode node2 = node1.FirstChild;
                XmlNode transaction = node2.FirstChild;
                while (transaction != null)
                {
                    curPropertyNode = transaction.FirstChild;
                    InvoiceCloudReponse transResponse = new InvoiceCloudReponse();
                    curPropertyNode = ParseResposeNode(transResponse, curPropertyNode);
                    response.AdditionalResponses.Add(transResponse);
                    // Errors from all transactions are joined by CRLF and trimmed, e.g. A then B
                    // gives A, CRLF, B; Status takes the value of the last transaction that had no
                    // errors.
                    if (!transResponse.Errors.Trim().IsNullOrEmpty())
                    {
                        response.Errors = (response.Errors + "\r\n" + transResponse.Errors).Trim();
                    }
                    else
                    {
                        response.Status = transResponse.Status;
                    }

                    // Payment, Fee and Total are summed across transactions; Void, OrderNumber and
                    // Created are not copied to the top-level response.
                    response.Payment += transResponse.Payment;
                    response.Fee += transResponse.Fee;
                    response.Total += transResponse.Total;
                    transaction = transaction.NextSibling;

                }
            }
            else
            {
                // A single reply is parsed straight into response; the node returned is null and
                // is not used.
                curPropertyNode = ParseResposeNode(response, curPropertyNode);
            }

            int value;
            if (!string.IsNullOrEmpty(response.Errors))
            {
                string errorMessage = string.Empty;
                // A comma after the first character splits the text into one line per non-empty
                // part, e.g. A,,B gives the header line followed by A and B; otherwise the whole
                // text follows a single-error header.
                if (response.Errors.IndexOf(',') > 0)
                {
                    string[] errors = response.Errors.Split(',');

                    errorMessage = "Credit card payment failed with the following errors:";

                    for (int j = 0; j < errors.Length; j++)
                    {
                        if (!string.IsNullOrEmpty(errors[j]))
                        {
                            errorMessage += "\n" + errors[j];
                        }
                    }
                }
                else
                {
                    errorMessage = "Credit card payment failed with the following error: " + response.Errors;
                }

                response.ErrorCode = new ErrorCode(false, errorMessage);
            }
            else
            {
                // With no errors, a numeric Status passes only when it is 0, e.g. 0 passes and 12
                // is reported as a decline.
                if (int.TryParse(response.Status.ToLower(), out value))
                {
                    if (value != 0)
                    {
                        string errorMessage;
                        errorMessage = "Credit card payment failed with the following errors:";
                        errorMessage += "\nThe payment was declined.\nStatus: " + response.Status;
                        response.ErrorCode = new ErrorCode(false, errorMessage);
                    }
                }
                else
                {
                    // A non-numeric Status must be success or approved, ignoring case; any other
                    // text, including an empty Status, is reported as a decline.
                    if (response.Status.ToLower() != "success".ToLower() && response.Status.ToLower() != "approved".ToLower())
                    {
                        string errorMessage;
                        errorMessage = "Credit card payment failed with the following errors:";
                        errorMessage += "\nThe payment was declined.\nStatus: " + response.Status;
                        response.ErrorCode = new ErrorCode(false, errorMessage);
                    }
                }
            }

            return response;
        }

        /// <summary>
        /// Reads every sibling from curPropertyNode on, filling the field whose name matches
        /// case-insensitively; unknown names are skipped and a later duplicate overwrites an
        /// earlier one. The loop ends only when the node is null, so the return value is always
        /// null.
        /// </summary>
        private static XmlNode ParseResposeNode(InvoiceCloudReponse response, XmlNode curPropertyNode)
        {
            while (curPropertyNode != null)
            {
                if (curPropertyNode.Name.ToLower() == "orderNumber".ToLower())
                {
                    response.OrderNumber = curPropertyNode.InnerText;
                }
                else if (curPropertyNode.Name.ToLower() == "payment".ToLower())
                {
                    // decimal.TryParse writes straight into the field and sets it to 0 when the
                    // text does not parse.
                    decimal.TryParse(curPropertyNode.InnerText, out response.Payment);
                }
                else if (curPropertyNode.Name.ToLower() == "fee".ToLower())
                {
                    decimal.TryParse(curPropertyNode.InnerText, out response.Fee);
                }
                else if (curPropertyNode.Name.ToLower() == "void".ToLower())
                {
                    decimal.TryParse(curPropertyNode.InnerText, out response.Void);
                }
                else if (curPropertyNode.Name.ToLower() == "total".ToLower())
                {
                    decimal.TryParse(curPropertyNode.InnerText, out response.Total);
                }
                else if (curPropertyNode.Name.ToLower() == "created".ToLower())
                {
                    DateTime dt;
                    // Created changes only on a successful parse, so an unparsable date keeps any
                    // earlier value.
                    if (DateTime.TryParse(curPropertyNode.InnerText, out dt))
                    {
                        response.Created = dt;
                    }
                }
                else if (curPropertyNode.Name.ToLower() == "errors".ToLower())
                {
                    response.Errors = curPropertyNode.InnerText;
                }
                else if (curPropertyNode.Name.ToLower() == "status".ToLower())
                {
                    response.Status = curPropertyNode.InnerText;
                }
                curPropertyNode = curPropertyNode.NextSibling;
            }
            return curPropertyNode;
        }

        /// <summary>
        /// Writes a Void request; the approval number passed to VoidReceipt is sent as OrderNumber.
        /// </summary>
        private void WriteVoidXML(string approvalNumberResult, out StringBuilder xmlStringBuilder)
        {
            xmlStringBuilder = new StringBuilder();

            XmlWriter xmlWriter = XmlWriter.Create(xmlStringBuilder);
            xmlWriter.WriteStartDocument();
            xmlWriter.WriteStartElement("root");

            xmlWriter.WriteStartElement("data");

            xmlWriter.WriteStartElement("struct");

            xmlWriter.WriteElementString("PartnerCD", InvoiceCloudPartnerCD);
            xmlWriter.WriteElementString("UserName", InvoiceCloudUsername);
            xmlWriter.WriteElementString("Password", InvoiceCloudPassword);
            xmlWriter.WriteElementString("Action", "Void");
            xmlWriter.WriteElementString("OrderNumber", approvalNumberResult);

            xmlWriter.WriteEndElement();
            xmlWriter.WriteEndElement();
            xmlWriter.WriteEndElement();

            xmlWriter.Close();
        }

        /// <summary>
        /// Writes a Fee request listing each product with its amount; when the paired arrays differ
        /// in length the builder is left empty and no XML is written.
        /// </summary>
        private void WriteFeeXML(string[] productIDs, decimal[] amounts, CreditPaymentType creditPaymentType, out StringBuilder xmlStringBuilder)
        {
            xmlStringBuilder = new StringBuilder();
            if (productIDs.Length != amounts.Length)
            {
                return;
            }
            XmlWriter xmlWriter = XmlWriter.Create(xmlStringBuilder);
            xmlWriter.WriteStartDocument();
            xmlWriter.WriteStartElement("root");

            xmlWriter.WriteStartElement("data");
            xmlWriter.WriteStartElement("struct");

            xmlWriter.WriteElementString("PartnerCD", InvoiceCloudPartnerCD);
            xmlWriter.WriteElementString("UserName", InvoiceCloudUsername);
            xmlWriter.WriteElementString("Password", InvoiceCloudPassword);
            xmlWriter.WriteElementString("Action", "Fee");
            // Any payment type other than CreditCard is sent as a debit card.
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
                // F2 gives exactly two decimals, e.g. 23 becomes 23.00; the decimal separator
                // follows the current culture.
                xmlWriter.WriteElementString("Amount", amounts[i].ToString("F2"));
                xmlWriter.WriteEndElement();
            }
            // Closes Products, struct, data and root.
            xmlWriter.WriteEndElement();
            xmlWriter.WriteEndElement();
            xmlWriter.WriteEndElement();
            xmlWriter.WriteEndElement();

            xmlWriter.Close();
        }

        /// <summary>
        /// Writes a payment request from info. ProductIDs, Amounts and SVAs are read at the same
        /// index, so all three must have equal length or the builder is left empty.
        /// </summary>
        private void WriteXML(CreditPaymentType creditPaymentType, InvoiceCloudPaymentInfo info, out StringBuilder xmlStringBuilder)
        {
            xmlStringBuilder = new StringBuilder();
            if (info.ProductIDs.Length != info.Amounts.Length)
            {
                return;
            }
            if (info.ProductIDs.Length != info.SVAs.Length)
            {
                return;
            }

            XmlWriter xmlWriter = XmlWriter.Create(xmlStringBuilder);
            xmlWriter.WriteStartDocument();
            xmlWriter.WriteStartElement("root");

            xmlWriter.WriteStartElement("data");
            xmlWriter.WriteStartElement("struct");

            xmlWriter.WriteElementString("PartnerCD", InvoiceCloudPartnerCD);
            xmlWriter.WriteElementString("UserName", InvoiceCloudUsername);
            xmlWriter.WriteElementString("Password", InvoiceCloudPassword);
            // CreditCard maps to PaymentCredit; every other type maps to PaymentDebit.
            if (creditPaymentType == CreditPaymentType.CreditCard)
            {
                xmlWriter.WriteElementString("Action", "PaymentCredit");
            }
            else
            {
                xmlWriter.WriteElementString("Action", "PaymentDebit");
            }
            //*** Do not allow the card number to exceede 20 characters.
            xmlWriter.WriteElementString("ChargeAccountNumber", MakeSafeString(info.CCNum, 20));
            // The expiration is sent as two-digit month and year, e.g. March 2015 gives 0315.
            xmlWriter.WriteElementString("ChargeExpirationMMYY", info.ExpirationDate.ToString("MMyy"));
            // CVV, middle name, second address line, birth date, phone, notes and email are
            // written only when set; the other signer fields are always written.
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
            // Region and country codes go through MakeSafeString with a limit of 2 and are then
            // uppercased.
            xmlWriter.WriteElementString("SignerAddressRegionCode", MakeSafeString(info.State, 2).ToUpper());
            xmlWriter.WriteElementString("SignerAddressPostalCode", MakeSafeString(info.ZipCode, 12));
            xmlWriter.WriteElementString("SignerAddressCountryCode", MakeSafeString(info.CountryCode, 2).ToUpper());
            xmlWriter.WriteElementString("ChannelCD", 3.ToString());

            if (info.SignerDateOfBirth.HasValue)
            {
                xmlWriter.WriteElementString("SignerDateOfBirth", info.SignerDateOfBirth.Value.ToString("MM/dd/yyyy"));
            }
            if (!string.IsNullOrEmpty(info.Telephone))
            {
                xmlWriter.WriteElementString("SignerPhoneNumber", MakeSafeString(info.Telephone, 20));
            }
            if (!string.IsNullOrEmpty(info.Notes))
            {
                xmlWriter.WriteElementString("Notes", MakeSafeString(info.Notes, 255));
            }
            if (!string.IsNullOrEmpty(info.Email))
            {
                // Email is shortened with StringTools.MaxStringLength rather than MakeSafeString.
                xmlWriter.WriteElementString("Email", StringTools.MaxStringLength(info.Email, 64));
            }


            xmlWriter.WriteStartElement("Products");
            // Each product carries the SVA and amount found at the same index as its product ID.
            for (int i = 0; i < info.ProductIDs.Length; i++)
            {
                xmlWriter.WriteStartElement("Product");

                xmlWriter.WriteElementString("ProductID", info.ProductIDs[i]);
                xmlWriter.WriteElementString("SVA", MakeSafeString(info.SVAs[i], 50));
                xmlWriter.WriteElementString("Amount", info.Amounts[i].ToString("F2"));
                xmlWriter.WriteEndElement();
            }
            // Closing order must mirror the opening order: Products, struct, data, root.
            xmlWriter.WriteEndElement();  // products
            xmlWriter.WriteEndElement();  // struct
            xmlWriter.WriteEndElement();  // data
            xmlWriter.WriteEndElement();  // root
            xmlWriter.Close();
        }

        /// <summary>
        /// Fills a fixed sample payment, picks a test card number by card type, checks it with
        /// CreditCardTools.ValidateCreditCardInfo, then posts it with the instream= prefix and
        /// returns the ErrorCode from the parsed reply.
        /// </summary>
        public ErrorCode Test(InvoiceCloudPaymentInfo info, CreditPaymentType creditPaymentType)
        {
            info = new InvoiceCloudPaymentInfo();
            info.ProductIDs = new string[] { "705" };
            info.FirstName = "John";
            info.MiddleName = "F";
            info.LastName = "Public";
            info.Address1 = "123 Sample Street";
            info.Address2 = string.Empty;
            info.CityName = "Sampletown";
            info.ZipCode = "00000";
            info.State = "SC";
            info.CountryCode = "US";
            info.Telephone = "9995551212";
            info.CreditCardType = CreditCardType.MasterCard;
            info.ExpirationDate = new DateTime(2015, 3, 1);
            info.CVV = "123";
            info.Amount = 23.00;
            info.Track2 = string.Empty;
            info.Notes = "this is a test payment";
            info.Email = "tester@mail.example";
            info.SignerDateOfBirth = new DateTime(1981, 7, 20);

            // The single-value SVA setter writes element 0 of SVAs, so SVAs keeps the same length
            // as the one-element ProductIDs that WriteXML compares it with.
            info.SVA = "abcd1234";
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

            // Spaces and dashes are removed only for validation; WriteXML still sends info.CCNum
            // as it is.
            string ccNum = info.CCNum.Replace(" ", "").Replace("-", "");
            ErrorCode ec = CreditCardTools.ValidateCreditCardInfo(ccNum, info.ExpirationDate);
            if (!ec.Success)
            {
                return ec;
            }

            StringBuilder sb = new StringBuilder();
            WriteXML(creditPaymentType, info, out sb);

            XmlDocument xResponse;
            ec = PostXML("instream=" + sb.ToString(), out xResponse);
            if (!ec.Success || null == xResponse)
            {
                return ec;
            }

            InvoiceCloudReponse response = ParseResponseXML(xResponse);
            // This is the ErrorCode that ParseResponseXML derived from the reply's Errors and
            // Status.
            return response.ErrorCode;
        }
    }
}
