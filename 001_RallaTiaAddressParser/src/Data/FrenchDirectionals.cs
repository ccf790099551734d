/*
 * Maps French compass words to abbreviations. Compound directions are listed both with and without
 * the hyphen. Forms built on "OUEST" abbreviate with "O", giving "NO" and "SO".
 */
namespace RallaTia.AddressParser.Data
{
    internal class FrenchDirectionals : BaseDictionary
    {
        public FrenchDirectionals()
        {
            Add("EST", "E");
            Add("NORD", "N");
            Add("NORD-EST", "NE");
            Add("NORDEST", "NE");
            Add("NORD-OUEST", "NO");
            Add("NORDOUEST", "NO");
            Add("SUD", "S");
            Add("SUD-EST", "SE");
            Add("SUDEST", "SE");
            Add("SUD-OUEST", "SO");
            Add("SUDOUEST", "SO");
            Add("OUEST", "O");

            GenerateKeys();
        }
    }
}
