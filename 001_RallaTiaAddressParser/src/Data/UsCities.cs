/*
 * Loads US city names from the embedded UsCities CSV through the base constructor.
 */
namespace RallaTia.AddressParser.Data
{
    internal class UsCities : BaseDictionary
    {
        public UsCities():base("RallaTia.AddressParser.Data.CSV.UsCities.csv", false)
        {
        }
    }
}
