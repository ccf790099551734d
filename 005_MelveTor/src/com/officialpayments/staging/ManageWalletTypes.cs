using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace MelveTor.com.officialpayments.staging
{
    [Serializable]
    [GeneratedCode("System.Xml", "4.0.30319.17929")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://managepayment.provider.webservice.officialpayments.com/")]
    public class manageUserProfileResponseManageWalletResponseAccountInfoList
    {
        private string paymentMethodIdField;
        private string walletIdField;
        private string channelField;
        private string payMethodField;
        private string numberField;
        private string expDateField;
        private string routingNumberField;
        private string firstNameField;
        private string middleNameField;
        private string lastNameField;
        private string ownerNameField;
        private string address1Field;
        private string address2Field;
        private string cityField;
        private string stateField;
        private string zipField;
        private string countryField;
        private string homePhoneField;
        private string businessPhoneField;
        private string mobilePhoneField;
        private string emailField;
        private bool remindField;
        private bool mobileNotifyField;
        private bool mobileNotifyFieldSpecified;
        private bool emailNotifyField;
        private bool emailNotifyFieldSpecified;
        private string sourceIdField;
        private string maskedNumberField;
        private DateTime lastUpdateField;
        private bool lastUpdateFieldSpecified;
        private DateTime lastReminderField;
        private bool lastReminderFieldSpecified;
        private bool autoUpdatedField;
        private bool autoUpdatedFieldSpecified;
        private string nickNameField;

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string PaymentMethodId
        {
            get { return this.paymentMethodIdField; }
            set { this.paymentMethodIdField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string WalletId
        {
            get { return this.walletIdField; }
            set { this.walletIdField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string Channel
        {
            get { return this.channelField; }
            set { this.channelField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string PayMethod
        {
            get { return this.payMethodField; }
            set { this.payMethodField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string Number
        {
            get { return this.numberField; }
            set { this.numberField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string ExpDate
        {
            get { return this.expDateField; }
            set { this.expDateField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string RoutingNumber
        {
            get { return this.routingNumberField; }
            set { this.routingNumberField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string FirstName
        {
            get { return this.firstNameField; }
            set { this.firstNameField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string MiddleName
        {
            get { return this.middleNameField; }
            set { this.middleNameField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string LastName
        {
            get { return this.lastNameField; }
            set { this.lastNameField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string OwnerName
        {
            get { return this.ownerNameField; }
            set { this.ownerNameField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string Address1
        {
            get { return this.address1Field; }
            set { this.address1Field = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string Address2
        {
            get { return this.address2Field; }
            set { this.address2Field = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string City
        {
            get { return this.cityField; }
            set { this.cityField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string State
        {
            get { return this.stateField; }
            set { this.stateField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string Zip
        {
            get { return this.zipField; }
            set { this.zipField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string Country
        {
            get { return this.countryField; }
            set { this.countryField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string HomePhone
        {
            get { return this.homePhoneField; }
            set { this.homePhoneField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string BusinessPhone
        {
            get { return this.businessPhoneField; }
            set { this.businessPhoneField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string MobilePhone
        {
            get { return this.mobilePhoneField; }
            set { this.mobilePhoneField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string Email
        {
            get { return this.emailField; }
            set { this.emailField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public bool Remind
        {
            get { return this.remindField; }
            set { this.remindField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public bool MobileNotify
        {
            get { return this.mobileNotifyField; }
            set { this.mobileNotifyField = value; }
        }

        [XmlIgnore]
        public bool MobileNotifySpecified
        {
            get { return this.mobileNotifyFieldSpecified; }
            set { this.mobileNotifyFieldSpecified = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public bool EmailNotify
        {
            get { return this.emailNotifyField; }
            set { this.emailNotifyField = value; }
        }

        [XmlIgnore]
        public bool EmailNotifySpecified
        {
            get { return this.emailNotifyFieldSpecified; }
            set { this.emailNotifyFieldSpecified = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string SourceId
        {
            get { return this.sourceIdField; }
            set { this.sourceIdField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string MaskedNumber
        {
            get { return this.maskedNumberField; }
            set { this.maskedNumberField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public DateTime LastUpdate
        {
            get { return this.lastUpdateField; }
            set { this.lastUpdateField = value; }
        }

        [XmlIgnore]
        public bool LastUpdateSpecified
        {
            get { return this.lastUpdateFieldSpecified; }
            set { this.lastUpdateFieldSpecified = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public DateTime LastReminder
        {
            get { return this.lastReminderField; }
            set { this.lastReminderField = value; }
        }

        [XmlIgnore]
        public bool LastReminderSpecified
        {
            get { return this.lastReminderFieldSpecified; }
            set { this.lastReminderFieldSpecified = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public bool AutoUpdated
        {
            get { return this.autoUpdatedField; }
            set { this.autoUpdatedField = value; }
        }

        [XmlIgnore]
        public bool AutoUpdatedSpecified
        {
            get { return this.autoUpdatedFieldSpecified; }
            set { this.autoUpdatedFieldSpecified = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string nickName
        {
            get { return this.nickNameField; }
            set { this.nickNameField = value; }
        }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.0.30319.17929")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://managepayment.provider.webservice.officialpayments.com/")]
    public class manageEWalletManageWalletRequest
    {
        private string productIdField;
        private string channelField;
        private string actionField;
        private string subActionField;
        private string walletNameField;
        private string paymentMethodIdField;
        private string walletIdField;
        private string payMethodField;
        private string accountNumberField;
        private string expDateField;
        private string routingNumberField;
        private string firstNameField;
        private string middleNameField;
        private string lastNameField;
        private string suffixField;
        private string ownerNameField;
        private string address1Field;
        private string address2Field;
        private string cityField;
        private string stateField;
        private string zipField;
        private string countryField;
        private string homePhoneField;
        private string businessPhoneField;
        private string mobilePhoneField;
        private string emailField;
        private bool remindField;
        private string sourceIdField;
        private string maskedNumberField;
        private DateTime lastUpdateField;
        private bool lastUpdateFieldSpecified;
        private DateTime lastReminderField;
        private bool lastReminderFieldSpecified;
        private bool autoUpdatedField;
        private bool autoUpdatedFieldSpecified;
        private bool mobileNotifyField;
        private bool mobileNotifyFieldSpecified;
        private bool activeFlagField;
        private bool activeFlagFieldSpecified;
        private string paymentIdField;
        private manageEWalletManageWalletRequestCDEList[] cDEListField;
        private string[] walletAccountIdField;
        private string expMonthField;
        private string expYearField;
        private string passwordField;

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string ProductId
        {
            get { return this.productIdField; }
            set { this.productIdField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string Channel
        {
            get { return this.channelField; }
            set { this.channelField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string Action
        {
            get { return this.actionField; }
            set { this.actionField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string SubAction
        {
            get { return this.subActionField; }
            set { this.subActionField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string WalletName
        {
            get { return this.walletNameField; }
            set { this.walletNameField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string PaymentMethodId
        {
            get { return this.paymentMethodIdField; }
            set { this.paymentMethodIdField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string WalletId
        {
            get { return this.walletIdField; }
            set { this.walletIdField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string PayMethod
        {
            get { return this.payMethodField; }
            set { this.payMethodField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string AccountNumber
        {
            get { return this.accountNumberField; }
            set { this.accountNumberField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string ExpDate
        {
            get { return this.expDateField; }
            set { this.expDateField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string RoutingNumber
        {
            get { return this.routingNumberField; }
            set { this.routingNumberField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string FirstName
        {
            get { return this.firstNameField; }
            set { this.firstNameField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string MiddleName
        {
            get { return this.middleNameField; }
            set { this.middleNameField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string LastName
        {
            get { return this.lastNameField; }
            set { this.lastNameField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string Suffix
        {
            get { return this.suffixField; }
            set { this.suffixField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string OwnerName
        {
            get { return this.ownerNameField; }
            set { this.ownerNameField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string Address1
        {
            get { return this.address1Field; }
            set { this.address1Field = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string Address2
        {
            get { return this.address2Field; }
            set { this.address2Field = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string City
        {
            get { return this.cityField; }
            set { this.cityField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string State
        {
            get { return this.stateField; }
            set { this.stateField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string Zip
        {
            get { return this.zipField; }
            set { this.zipField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string Country
        {
            get { return this.countryField; }
            set { this.countryField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string HomePhone
        {
            get { return this.homePhoneField; }
            set { this.homePhoneField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string BusinessPhone
        {
            get { return this.businessPhoneField; }
            set { this.businessPhoneField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string MobilePhone
        {
            get { return this.mobilePhoneField; }
            set { this.mobilePhoneField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string Email
        {
            get { return this.emailField; }
            set { this.emailField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public bool Remind
        {
            get { return this.remindField; }
            set { this.remindField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string SourceId
        {
            get { return this.sourceIdField; }
            set { this.sourceIdField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string MaskedNumber
        {
            get { return this.maskedNumberField; }
            set { this.maskedNumberField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public DateTime LastUpdate
        {
            get { return this.lastUpdateField; }
            set { this.lastUpdateField = value; }
        }

        [XmlIgnore]
        public bool LastUpdateSpecified
        {
            get { return this.lastUpdateFieldSpecified; }
            set { this.lastUpdateFieldSpecified = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public DateTime LastReminder
        {
            get { return this.lastReminderField; }
            set { this.lastReminderField = value; }
        }

        [XmlIgnore]
        public bool LastReminderSpecified
        {
            get { return this.lastReminderFieldSpecified; }
            set { this.lastReminderFieldSpecified = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public bool AutoUpdated
        {
            get { return this.autoUpdatedField; }
            set { this.autoUpdatedField = value; }
        }

        [XmlIgnore]
        public bool AutoUpdatedSpecified
        {
            get { return this.autoUpdatedFieldSpecified; }
            set { this.autoUpdatedFieldSpecified = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public bool MobileNotify
        {
            get { return this.mobileNotifyField; }
            set { this.mobileNotifyField = value; }
        }

        [XmlIgnore]
        public bool MobileNotifySpecified
        {
            get { return this.mobileNotifyFieldSpecified; }
            set { this.mobileNotifyFieldSpecified = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public bool ActiveFlag
        {
            get { return this.activeFlagField; }
            set { this.activeFlagField = value; }
        }

        [XmlIgnore]
        public bool ActiveFlagSpecified
        {
            get { return this.activeFlagFieldSpecified; }
            set { this.activeFlagFieldSpecified = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string PaymentId
        {
            get { return this.paymentIdField; }
            set { this.paymentIdField = value; }
        }

        [XmlElement("CDEList", Form = XmlSchemaForm.Unqualified)]
        public manageEWalletManageWalletRequestCDEList[] CDEList
        {
            get { return this.cDEListField; }
            set { this.cDEListField = value; }
        }

        [XmlElement("WalletAccountId", Form = XmlSchemaForm.Unqualified)]
        public string[] WalletAccountId
        {
            get { return this.walletAccountIdField; }
            set { this.walletAccountIdField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string ExpMonth
        {
            get { return this.expMonthField; }
            set { this.expMonthField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string ExpYear
        {
            get { return this.expYearField; }
            set { this.expYearField = value; }
        }

        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string Password
        {
            get { return this.passwordField; }
            set { this.passwordField = value; }
        }
    }
}
