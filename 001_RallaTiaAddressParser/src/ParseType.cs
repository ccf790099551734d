namespace RallaTia.AddressParser
{
    /// <summary>
    /// The rules a delivery line is parsed by. Only USPSPublication28 and CanadaPost change the
    /// parse; every other value takes the general rules.
    /// </summary>
    public enum ParseType
    {
        None,
        USPSPublication28,
        CanadaPost,
        UseMultiLine,
        StandardizeWithoutBasicCorrection
    }
}
