namespace RallaTia.AddressParser.Data
{
    /// <summary>
    /// Words that end the delivery-line part of a section and so come before a city name, such as
    /// "SUITE" in "SUITE A PITTSBURGH" or "PMB" in "PMB 121 PITTSBURGH".
    /// </summary>
    internal class NonCityWords : BaseDictionary
    {
        public NonCityWords()
        {
            Add("#", "#");
            Add("APARTMENT", "APT");
            Add("BOX", "BOX");
            Add("BUILDING", "BLDG");
            Add("DEPARTMENT", "DEPT");
            Add("FLOOR", "FL");
            Add("LOT", "LOT");
            Add("OFFICE", "OFC");
            Add("PMB", "PMB");
            Add("ROOM", "RM");
            Add("SPACE", "SPC");
            Add("SUITE", "STE");
            Add("TRAILER", "TRLR");
            Add("UNIT", "UNIT");

            // Must run after every Add, so that all entries become keys.
            GenerateKeys();
        }
    }
}
