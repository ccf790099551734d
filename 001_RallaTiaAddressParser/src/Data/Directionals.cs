/*
 * Maps full English compass words to their one- or two-letter abbreviations. AddressHandler checks
 * the first word of a section against these keys.
 */
namespace RallaTia.AddressParser.Data
{
    internal class Directionals : BaseDictionary
    {
        public Directionals()
        {
            Add("EAST", "E");
            Add("NORTH", "N");
            Add("NORTHEAST", "NE");
            Add("NORTHWEST", "NW");
            Add("SOUTH", "S");
            Add("SOUTHEAST", "SE");
            Add("SOUTHWEST", "SW");
            Add("WEST", "W");

            GenerateKeys();
        }
    }
}
