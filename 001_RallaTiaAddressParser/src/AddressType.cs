namespace RallaTia.AddressParser
{
    /// <summary>
    /// The USPS kind of a delivery line. Street comes first, so a new DeliveryLine defaults to it.
    /// </summary>
    public enum AddressType
    {
        Street,
        POBox,
        RuralRoute,
        HighwayContractRoute,
        Highway,
        GeneralDelivery,
        StreetWithStreetNumber
    }
}
