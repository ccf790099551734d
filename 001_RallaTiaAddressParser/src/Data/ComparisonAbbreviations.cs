namespace RallaTia.AddressParser.Data
{
    /// <summary>
    /// Extra replacements made only when delivery lines are normalized for comparison, so that
    /// spelled-out and short forms compare equal: "10 FIRST AVE" and "10 1ST AVE", "SAINT" and
    /// "ST". The spaces around each key keep it from matching inside a longer word.
    /// </summary>
    internal class ComparisonAbbreviations : BaseDictionary
    {
        public ComparisonAbbreviations()
        {
            Add(" FIRST ", " 1ST ");
            Add(" SECOND ", " 2ND ");
            Add(" THIRD ", " 3RD ");
            Add(" FOURTH ", " 4TH ");
            Add(" FIFTH ", " 5TH ");
            Add(" SIXTH ", " 6TH ");
            Add(" SEVENTH ", " 7TH ");
            Add(" EIGHTH ", " 8TH ");
            Add(" NINTH ", " 9TH ");
            Add(" TENTH ", " 10TH ");
            Add(" SAINT ", " ST ");
            Add(" MOUNT ", " MT ");
            Add(" FORT ", " FT ");

            // Must run after every Add, so that all entries become keys.
            GenerateKeys();
        }
    }
}
