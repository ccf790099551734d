/*
 * Maps shortened or variant highway and road prefixes to spelled-out forms, such as "CNTY HWY" to
 * "COUNTY HIGHWAY". "FARM TO MARKET", "HWY FM" and "HIGHWAY FM" all collapse to the short "FM".
 * Some entries map to themselves, like "COUNTY HIGHWAY" and "INTERSTATE", so the full form is also
 * a key.
 */
namespace RallaTia.AddressParser.Data
{
    internal class Highways : BaseDictionary
    {
        public Highways()
        {
            Add("COUNTY RD", "COUNTY ROAD");
            Add("COUNTY HIGHWAY", "COUNTY HIGHWAY");
            Add("COUNTY HWY", "COUNTY HIGHWAY");
            Add("CNTY HIGHWAY", "COUNTY HIGHWAY");
            Add("CNTY HWY", "COUNTY HIGHWAY");
            Add("CNTY RD", "COUNTY ROAD");
            Add("EXPRESSWY", "EXPRESSWAY");
            Add("FARM TO MARKET", "FM");
            Add("HISTORIC HWY", "HISTORIC HIGHWAY");
            Add("HWY FM", "FM");
            Add("HIGHWAY FM", "FM");
            Add("INTERSTATE", "INTERSTATE");
            Add("OLD HWY", "OLD HIGHWAY");
            Add("RGE RD", "RANGE ROAD");
            // Single-word keys such as "RT", "RTE", "SR" and "TSR" expand to two-word road names.
            Add("RT", "ROUTE");
            Add("RTE", "ROUTE");
            Add("ST HWY", "STATE HIGHWAY");
            Add("ST HIGHWAY", "STATE HIGHWAY");
            Add("STATE HWY", "STATE HIGHWAY");
            Add("SR", "STATE ROAD");
            Add("ST RD", "STATE ROAD");
            Add("ST RT", "STATE ROUTE");
            Add("ST RTE", "STATE ROUTE");
            Add("STATE RTE", "STATE ROUTE");
            Add("TSR", "TOWNSHIP ROAD");
            Add("TOWNSHIP RD", "TOWNSHIP ROAD");
            Add("TWP RD", "TOWNSHIP ROAD");
            Add("US HWY", "US HIGHWAY");
            Add("U.S. HWY", "US HIGHWAY");
            Add("U.S. HIGHWAY", "US HIGHWAY");
            // A bare "US" maps to the same "US HIGHWAY" as "US HWY" and "U.S. HIGHWAY".
            Add("US", "US HIGHWAY");

            // Called after the last Add, so every pair above is included.
            GenerateKeys();
        }
    }
}
