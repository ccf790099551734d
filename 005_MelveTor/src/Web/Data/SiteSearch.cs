/*
 * Four static tables of fixed labels for site search: the kinds of identifier a reference key can
 * hold, the kinds of record, the kinds of address and the kinds of name. Each class wraps one
 * public string array and holds no other state or logic, so any change here reaches every reader
 * of that array at once. Entries keep the order written, which matters wherever code picks a label
 * by its position.
 */
using System;
using Newtonsoft.Json;

namespace MelveTor.Web.Data
{
    /// <summary>
    /// Labels for the identifiers a reference key can hold, such as parcel, account, license and
    /// invoice numbers; three of them, Animal Owner, Plot Owner and Occupant Name, also appear in
    /// the record key list.
    /// </summary>
    public static class SiteSearchReferenceKeyTypeStrings
    {
        /// <summary>
        /// readonly fixes only the array reference; its elements can still be reassigned, and
        /// because the array is shared such a change is seen by every caller.
        /// </summary>
        public static readonly string[] Values = {
                                       "Parcel Number",
                                       "Customer ID",
                                       "Account Number",
                                       "Property Guid",
                                       "Animal Owner",
                                       "Plot Owner",
                                       "Occupant Name",
                                       "Business ID",
                                       "License Number",
                                       "MR Invoice Number",
                                       "BD Invoice Number"
                                   };
    }

    /// <summary>
    /// Labels for kinds of record, from parcels, permits and inspections through reviews, bonds and
    /// escrow; it is the longest of the four lists.
    /// </summary>
    public static class SiteSearchRecordKeyTypeStrings
    {
        public static readonly string[] Values = {
                                       "Parcel",
                                       "Customer",
                                       "Property",
                                       "Permit",
                                       "Project",
                                       "Certificate",
                                       "Enforcement",
                                       "Animal Owner",
                                       "Account",
                                       "Plot Owner",
                                       "Occupant Name",
                                       "Inspection",
                                       "Violation",
                                       "Invoice",
                                       "Business License",
                                       "Business",
                                       "PZEProcess",
                                       "Review",
                                       "ProcessStep",
                                       "ReviewComment",
                                       "Structure",
                                       "Certificate of Occupancy",
                                       "Invoice Number",
                                       "Name",
                                       "Location",
                                       "Bond",
                                       "Escrow",
                                       ""
                                   };
    }

    /// <summary>
    /// Labels for the role an address plays for a record: property, billing, owner, former, or a
    /// sub-address of a property.
    /// </summary>
    public static class SiteSearchAddressTypeStrings
    {
        public static readonly string[] Values = {
                                       "Property Address",
                                       "Billing Address",
                                       "Owner Address",
                                       "Former Address",
                                       "Property Sub-Address"
                                   };

    }

    /// <summary>
    /// Labels for whose name a name entry holds, mostly the owner of one kind of record, plus
    /// customer, business and cemetery occupant names.
    /// </summary>
    public static class SiteSearchNameTypeStrings
    {
        public static readonly string[] Values = {
                                       "Property Owner",
                                       "Customer Name",
                                       "Cemetery Plot Owner",
                                       "Cemetery Occupant Name",
                                       "Permit Owner",
                                       "Enforcement Owner",
                                       "Certificate Owner",
                                       "Project Owner",
                                       "Animal Owner",
                                       "Customer Name",
                                       "Business Name",
                                       "PZE Process Owner",
                                       "Certificate Of Occupancy Owner",
                                       "Bond Owner"
                                   };
    }
}
