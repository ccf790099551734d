namespace RallaTia.AddressParser.Data
{
    /// <summary>
    /// Words written before a unit type, as "REAR" in "REAR APT 2"; they are joined to the front of
    /// the unit type.
    /// </summary>
    internal class UnitPrefixes : BaseDictionary
    {
        public UnitPrefixes()
        {
            Add("BACK", "BACK");
            Add("FRONT", "FRNT");
            Add("LOWER", "LOWR");
            Add("REAR", "REAR");
            Add("SIDE", "SIDE");
            Add("UPPER", "UPPR");

            // Must run after every Add, so that all entries become keys.
            GenerateKeys();
        }
    }
}
