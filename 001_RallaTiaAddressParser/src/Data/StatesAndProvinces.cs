/*
 * Supplies state and province data to the base dictionary from a named CSV resource, and keeps its
 * own list of the thirteen two-letter Canadian province and territory codes so callers can ask
 * whether a value is Canadian.
 */
using System.Collections.Generic;

namespace RallaTia.AddressParser.Data
{
    /// <summary>
    /// States and Provinces that we use to parse the last line.
    /// </summary>
    internal class StatesAndProvinces : BaseDictionary
    {
        private readonly List<string> _canadianProvinces = new List<string>();

        public StatesAndProvinces() : base("RallaTia.AddressParser.Data.CSV.StatesAndProvinces.csv", true)
        {
            _canadianProvinces.Add("AB");
            _canadianProvinces.Add("BC");
            _canadianProvinces.Add("MB");
            _canadianProvinces.Add("NB");
            _canadianProvinces.Add("NL");
            _canadianProvinces.Add("NT");
            _canadianProvinces.Add("NS");
            _canadianProvinces.Add("NU");
            _canadianProvinces.Add("ON");
            _canadianProvinces.Add("PE");
            _canadianProvinces.Add("QC");
            _canadianProvinces.Add("SK");
            _canadianProvinces.Add("YT");
        }

        public bool IsCanadianProvince(string value)
        {
            // Two-character values are looked up as given, so they must already be uppercase
            // codes; longer values go through the base Normalize first. A null value throws
            // because Length is read before any check.
            return value.Length == 2 ? _canadianProvinces.Contains(value) : _canadianProvinces.Contains(Normalize(value));
        }
    }
}
