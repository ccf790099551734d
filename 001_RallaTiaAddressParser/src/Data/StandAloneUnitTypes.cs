/*
 * Lists unit designators that stand without a unit number, mapped to abbreviations. Every key and
 * value here also appears, with the same mapping, in UnitTypes.
 */
namespace RallaTia.AddressParser.Data
{
    internal class StandAloneUnitTypes : BaseDictionary
    {
        public StandAloneUnitTypes()
        {
            Add("BACK", "BACK");
            Add("BASEMENT", "BSMT");
            Add("FRONT", "FRNT");
            Add("LOBBY", "LBBY");
            Add("LOWER", "LOWR");
            Add("PENTHOUSE", "PH");
            Add("REAR", "REAR");
            Add("SIDE", "SIDE");
            Add("UPPER", "UPPR");

            GenerateKeys();
        }
    }
}
