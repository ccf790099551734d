/*
 * Represents one aggregated site search hit. The address, reference key and name fields are read
 * from the first source row, and rows from other applications are attached later through Merge.
 * GetRecordKeys, GetRecordKeyDisplayStrings and GetRecordKeyTypes flatten all attached rows into
 * "application=value" pairs joined by "::". The results aggregator stores these strings in its
 * Results table and later parses the record keys to route summary requests.
 */
using MelveTor;
using MelveTor.Data.Address;
using MelveTor.Web.Data;
using System;
using System.Collections.Generic;
using System.Data;
using System.Security.Cryptography;
using System.Text;

namespace Telsavel.Objects.Aggregators
{
    public class SiteSearchResult
    {
        /// <summary>
        /// Every source row that contributes to this hit, with the constructor's row first.
        /// TotalReferences in the results table is this list's count.
        /// </summary>
        private List<DataRow> _Rows = new List<DataRow>();
        public List<DataRow> Rows
        {
            get
            {
                return _Rows;
            }
        }
        public string AddressString { get; private set; }
        public string City { get; private set; }
        public string State { get; private set; }
        public string Zip { get; private set; }
        public PropertyAddress Address { get; private set; }
        public SiteSearchAddressType AddressType { get; set; }
        public string ReferenceKey { get; private set; }
        public SiteSearchReferenceKeyType ReferenceKeyType { get; set; }
        public string Name { get; private set; }
        public SiteSearchNameType NameType { get; set; }
        public bool HasNEZ { get; set; }
        public bool PersonalProperty { get; set; }
        public string PropStatus { get; set; }

        /// <summary>
        /// Reads fields only from this row. AddressType, ReferenceKeyType and NameType use direct
        /// casts rather than ToType, so those columns must hold non-null values of the enum's
        /// underlying type, or the cast throws.
        /// </summary>
        public SiteSearchResult(DataRow sourceRow)
        {
            Rows.Add(sourceRow);
            var ownerAddress = new OwnerAddress();
            // The raw address string is kept for display, while the PropertyAddress built from it
            // supplies the address sort string.
            ownerAddress.Address = sourceRow["Address"].ToType<string>();
            AddressString = ownerAddress.Address;
            Address = ownerAddress.CreatePropertyAddress();
            AddressType = (SiteSearchAddressType)sourceRow["AddressType"];
            City = sourceRow["City"].ToType<string>();
            State = sourceRow["State"].ToType<string>();
            Zip = sourceRow["Zip"].ToType<string>();
            ReferenceKey = sourceRow["ReferenceKey"].ToType<string>();
            ReferenceKeyType = (SiteSearchReferenceKeyType)sourceRow["ReferenceKeyType"];
            Name = sourceRow["Name"].ToType<string>();
            NameType = (SiteSearchNameType)sourceRow["NameType"];
            HasNEZ = sourceRow["HasNEZ"].ToType<bool>();
            PersonalProperty = sourceRow["PersonalProperty"].ToType<bool>();
            // The propstatus column is optional; without it PropStatus stays null.
            if (sourceRow.Table.Columns.Contains("propstatus"))
            {
                PropStatus = sourceRow["propstatus"].ToType<string>();
            }
        }

        /// <summary>
        /// Rows for applications 1 and 3 with record keys "R9" and "X2" give "1=R9::3=X2".
        /// GatherPropertySearchSummaryData splits this on "::" and "=" to find which applications
        /// hold each hit.
        /// </summary>
        public string GetRecordKeys()
        {
            var output = new StringBuilder();
            foreach (DataRow recKeyRow in Rows)
            {
                if (output.Length > 0)
                {
                    output.Append("::");
                }
                output.AppendFormat("{0}={1}", recKeyRow["Application"].ToType<int>(), recKeyRow["RecordKey"].ToType<string>());
            }
            return output.ToString();
        }

        /// <summary>
        /// Same layout built from RecordKeyDisplayString; the results aggregator sorts on this
        /// string for the RecordKey sort type.
        /// </summary>
        public string GetRecordKeyDisplayStrings()
        {
            var output = new StringBuilder();
            foreach (DataRow recKeyRow in Rows)
            {
                if (output.Length > 0)
                {
                    output.Append("::");
                }
                output.AppendFormat("{0}={1}", recKeyRow["Application"].ToType<int>(), recKeyRow["RecordKeyDisplayString"].ToType<string>());
            }
            return output.ToString();
        }

        /// <summary>
        /// Same layout with the numeric RecordKeyType, e.g. "1=4::3=2".
        /// </summary>
        public string GetRecordKeyTypes()
        {
            var output = new StringBuilder();
            foreach (DataRow recKeyTypeRow in Rows)
            {
                if (output.Length > 0)
                {
                    output.Append("::");
                }
                output.AppendFormat("{0}={1}", recKeyTypeRow["Application"].ToType<int>(), recKeyTypeRow["RecordKeyType"].ToType<int>().ToString());
            }
            return output.ToString();
        }

        /// <summary>
        /// Two hits match when their reference key types are equal and their reference keys are
        /// equal ignoring case. Only the argument's address type is checked: a PermitAddress
        /// argument always gives false, so a new permit-address hit never joins an existing one.
        /// </summary>
        public bool AreEqual(SiteSearchResult searchResult)
        {
            if (searchResult == null)
            {
                return false;
            }
            if (searchResult.AddressType == SiteSearchAddressType.PermitAddress)
            {
                return false;
            }
            if (this.ReferenceKeyType == searchResult.ReferenceKeyType && this.ReferenceKey.Equals(searchResult.ReferenceKey, StringComparison.InvariantCultureIgnoreCase))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Appends without any checks; the caller does duplicate detection.
        /// </summary>
        public void Merge(DataRow sourceRow)
        {
            Rows.Add(sourceRow);
        }
    }
}
