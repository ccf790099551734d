/*
 * Loads Canadian city names from the embedded CanadianCities CSV through the base constructor.
 */
namespace RallaTia.AddressParser.Data
{
    internal class CanadianCities : BaseDictionary
    {
        public CanadianCities():base("RallaTia.AddressParser.Data.CSV.CanadianCities.csv", false)
        {
        }
    }
}
