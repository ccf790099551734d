namespace RallaTia.AddressParser.Data
{
    /// <summary>
    /// Suffixes that can also be a whole street name, as in "CIRCLE K", "N LOOP" or "CIR BACCI".
    /// Each maps to the name the street takes when the suffix stands alone.
    /// </summary>
    internal class SuffixesAsStreets : BaseDictionary
    {
        public SuffixesAsStreets()
        {
            Add("BLVD", "BOULEVARD");
            Add("CIR", "CIRCLE");
            Add("CT", "COURT");
            Add("HWY", "HIGHWAY");
            Add("LN", "LANE");
            Add("LOOP", "LOOP");
            Add("MALL", "MALL");
            Add("PARK", "PARK");
            Add("PATH", "PATH");
            Add("PIKE", "PIKE");
            Add("PKWY", "PARKWAY");
            Add("PL", "PLACE");
            Add("PLZ", "PLAZA");
            Add("RD", "ROAD");
            Add("ROW", "ROW");
            Add("RUN", "RUN");
            Add("SQ", "SQUARE");
            Add("TER", "TERRACE");
            Add("TRL", "TRAIL");
            Add("WALK", "WALK");
            Add("WAY", "WAY");

            // Must run after every Add, so that all entries become keys.
            GenerateKeys();
        }
    }
}
