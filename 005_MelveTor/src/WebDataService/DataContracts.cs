namespace MelveTor.WebDataService {
    using System.Runtime.Serialization;

    // Data contracts of the central web data service, with the members that the client pieces,
    // WebDataServiceTools and their callers use.

    [DataContract(Namespace="http://schemas.datacontract.org/2004/07/Is.WebDataServices.Objects")]
    public partial class UserCredentials {
        /// <summary>
        /// Each data member goes on the wire under the property name as written, casing included,
        /// so renaming any property here changes the element name and breaks matching with the
        /// service.
        /// </summary>
        [DataMember] public string userName { get; set; }
        [DataMember] public string password { get; set; }
        /// <summary>
        /// Members without an Order are written in ordinal alphabetical order, so a rename can also
        /// move an element. Elements out of the expected order are left at their default when read.
        /// </summary>
        [DataMember] public long unitId { get; set; }
        [DataMember] public bool isSiteAdmin { get; set; }
        /// <summary>
        /// Being nullable, a missing value arrives as null rather than zero. With the default
        /// EmitDefaultValue it is sent as a nil element.
        /// </summary>
        [DataMember] public int? ApplicationType { get; set; }
    }

    [DataContract(Namespace="http://schemas.datacontract.org/2004/07/Is.WebDataServices.Objects")]
    public partial class WebDataServiceTokenDto {
        /// <summary>
        /// A byte array travels as a single base64 string.
        /// </summary>
        [DataMember] public byte[] Token { get; set; }
    }

    // The reply of an operation: whether it succeeded, and the message when it did not.
    [DataContract(Namespace="http://schemas.datacontract.org/2004/07/Is.WebDataServices.Objects")]
    [KnownType(typeof(LoginWebResult))]
    [KnownType(typeof(DataTableWebResult))]
    public partial class WebResult {
        /// <summary>
        /// Base members are written before those of any derived result. Only the two types named in
        /// KnownType can arrive where the declared type is WebResult.
        /// </summary>
        [DataMember] public bool success { get; set; }
        [DataMember] public string errorMessage { get; set; }
    }

    [DataContract(Namespace="http://schemas.datacontract.org/2004/07/Is.WebDataServices.Objects")]
    public partial class LoginWebResult : WebResult {
        [DataMember] public UserCredentials Credentials { get; set; }
    }

    [DataContract(Namespace="http://schemas.datacontract.org/2004/07/Is.WebDataServices.Objects")]
    public partial class DataTableWebResult : WebResult {
        /// <summary>
        /// The table travels as XML with its schema. Serializing a DataTable whose TableName is not
        /// set throws.
        /// </summary>
        [DataMember] public System.Data.DataTable ResultTable { get; set; }
    }

    [DataContract(Namespace="http://schemas.datacontract.org/2004/07/Is.WebDataServices.Objects")]
    public partial class CurrentYearResult : WebResult {
    }

    [DataContract(Namespace="http://schemas.datacontract.org/2004/07/Is.WebDataServices.Objects.PaymentProcessorLookup")]
    public partial class PaymentProcessorUnitIndexResult : WebResult {
        /// <summary>
        /// This class and the settings classes below use the PaymentProcessorLookup namespace.
        /// Their namespace must stay equal to the service's for the elements to bind.
        /// </summary>
        [DataMember] public PaymentProcessorUnitIndexEntry[] Units { get; set; }
    }

    [DataContract(Namespace="http://schemas.datacontract.org/2004/07/Is.WebDataServices.Objects.PaymentProcessorLookup")]
    public partial class PaymentProcessorUnitResult : WebResult {
        [DataMember] public PaymentProcessorUnitProductSettings ProductSettings { get; set; }
        [DataMember] public PaymentProcessorUnitService[] Services { get; set; }
    }

    [DataContract(Namespace="http://schemas.datacontract.org/2004/07/Is.WebDataServices.Objects.PaymentProcessorLookup")]
    public partial class PaymentProcessorProductSettingsBL : PaymentProcessorProductSettingsBase { }

    [DataContract(Namespace="http://schemas.datacontract.org/2004/07/Is.WebDataServices.Objects.PaymentProcessorLookup")]
    public partial class PaymentProcessorProductSettingsDELQ : PaymentProcessorProductSettingsBase { }

    [DataContract(Namespace="http://schemas.datacontract.org/2004/07/Is.WebDataServices.Objects.PaymentProcessorLookup")]
    public partial class PaymentProcessorProductSettingsDLPP : PaymentProcessorProductSettingsBase { }

    [DataContract(Namespace="http://schemas.datacontract.org/2004/07/Is.WebDataServices.Objects.PaymentProcessorLookup")]
    public partial class PaymentProcessorProductSettingsMR : PaymentProcessorProductSettingsBase { }

    [DataContract(Namespace="http://schemas.datacontract.org/2004/07/Is.WebDataServices.Objects.PaymentProcessorLookup")]
    public partial class PaymentProcessorProductSettingsSPA : PaymentProcessorProductSettingsBase { }

    [DataContract(Namespace="http://schemas.datacontract.org/2004/07/Is.WebDataServices.Objects")]
    public partial class ApiConsumerDto {
        [DataMember] public int Id { get; set; }
        [DataMember] public string Name { get; set; }
        [DataMember] public bool Disabled { get; set; }
    }

    [DataContract(Namespace="http://schemas.datacontract.org/2004/07/Is.WebDataServices.Objects")]
    public partial class ApiPermissionDto {
        [DataMember] public int Id { get; set; }
        [DataMember] public int UnitId { get; set; }
        /// <summary>
        /// A Guid is written in its string form and must parse as a Guid when read, or
        /// deserialization fails.
        /// </summary>
        [DataMember] public System.Guid ApiToken { get; set; }
        /// <summary>
        /// The property shares its type's name, so the element is named ApiConsumerDto on the wire.
        /// </summary>
        [DataMember] public ApiConsumerDto ApiConsumerDto { get; set; }
        /// <summary>
        /// A plain int carries the value, so any number is accepted on reading without a check
        /// against defined values.
        /// </summary>
        [DataMember] public int ApiFeatureEnum { get; set; }
        [DataMember] public bool Disabled { get; set; }
    }

    [DataContract(Namespace="http://schemas.datacontract.org/2004/07/Is.WebDataServices.Objects")]
    public partial class CreateApiConsumerResult : WebResult { }

    [DataContract(Namespace="http://schemas.datacontract.org/2004/07/Is.WebDataServices.Objects")]
    public partial class DeleteApiConsumerResult : WebResult { }

    [DataContract(Namespace="http://schemas.datacontract.org/2004/07/Is.WebDataServices.Objects")]
    public partial class GetApiConsumersResult : WebResult { }

    [DataContract(Namespace="http://schemas.datacontract.org/2004/07/Is.WebDataServices.Objects")]
    public partial class GetPageOfApiConsumerRecordsResult : WebResult { }

    [DataContract(Namespace="http://schemas.datacontract.org/2004/07/Is.WebDataServices.Objects")]
    public partial class CreateApiPermissionResult : WebResult { }

    [DataContract(Namespace="http://schemas.datacontract.org/2004/07/Is.WebDataServices.Objects")]
    public partial class DeleteApiPermissionResult : WebResult { }

    [DataContract(Namespace="http://schemas.datacontract.org/2004/07/Is.WebDataServices.Objects")]
    public partial class GetApiPermissionResult : WebResult { }

    [DataContract(Namespace="http://schemas.datacontract.org/2004/07/Is.WebDataServices.Objects")]
    public partial class GetApiPermissionsResult : WebResult { }

    [DataContract(Namespace="http://schemas.datacontract.org/2004/07/Is.WebDataServices.Objects")]
    public partial class UpdateApiPermissionResult : WebResult { }

    [DataContract(Namespace="http://schemas.datacontract.org/2004/07/Is.WebDataServices.Objects")]
    public partial class CreatePaymentProviderIPFilterResult : WebResult { }

    [DataContract(Namespace="http://schemas.datacontract.org/2004/07/Is.WebDataServices.Objects")]
    public partial class DeletePaymentProviderIPFilterResult : WebResult { }

    [DataContract(Namespace="http://schemas.datacontract.org/2004/07/Is.WebDataServices.Objects")]
    public partial class UpdatePaymentProviderIPFilterResult : WebResult { }

    [DataContract(Namespace="http://schemas.datacontract.org/2004/07/Is.WebDataServices.Objects")]
    public partial class GetPageOfPaymentProviderIPFiltersResult : WebResult { }

    [DataContract(Namespace="http://schemas.datacontract.org/2004/07/Is.WebDataServices.Objects")]
    public partial class CreateContractorResult : WebResult { }

    [DataContract(Namespace="http://schemas.datacontract.org/2004/07/Is.WebDataServices.Objects")]
    public partial class CreateUserAccountResult : WebResult { }

    [DataContract(Namespace="http://schemas.datacontract.org/2004/07/Is.WebDataServices.Objects")]
    public partial class GetUserAccountsResult : WebResult { }

    [DataContract(Namespace="http://schemas.datacontract.org/2004/07/Is.WebDataServices.Objects")]
    public partial class UserLinkedRecordDto { }

    [DataContract(Namespace="http://schemas.datacontract.org/2004/07/Is.WebDataServices.Objects")]
    public partial class CdNameDto { }

    [DataContract(Namespace="http://schemas.datacontract.org/2004/07/Is.WebDataServices.Objects")]
    public partial class CdLicenseeDto { }

    [DataContract(Namespace="http://schemas.datacontract.org/2004/07/Is.WebDataServices.Objects")]
    public partial class DesktopSearchDto { }

    [DataContract(Namespace="http://schemas.datacontract.org/2004/07/Is.WebDataServices.Objects")]
    public partial class HrmsApplicationDto { }

    [DataContract(Namespace="http://schemas.datacontract.org/2004/07/Is.WebDataServices.Objects")]
    public partial class HrmsWebPositionDto { }

    [DataContract(Namespace="http://schemas.datacontract.org/2004/07/Is.WebDataServices.Objects")]
    public partial class MailMessageDto { }
}
