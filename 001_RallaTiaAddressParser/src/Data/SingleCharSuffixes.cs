namespace RallaTia.AddressParser.Data
{
    /// <summary>
    /// One-letter street suffixes, such as the "A" of "10 MAIN A" for avenue. N, S, E and W are
    /// left out, because they are directionals.
    /// </summary>
    internal class SingleCharSuffixes : BaseDictionary
    {
        public SingleCharSuffixes()
        {
            Add("A", "AVE");
            Add("B", "BLVD");
            Add("C", "CT");
            Add("D", "DR");
            Add("L", "LN");
            Add("P", "PL");
            Add("R", "RD");
            Add("T", "TER");

            // No self-keys are generated: only the one-letter forms are keys.
        }
    }
}
