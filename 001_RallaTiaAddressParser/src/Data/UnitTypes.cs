/*
 * Maps unit designators to abbreviations. AddressHandler tests first words against these keys, for
 * example to spot "APT 8" written before the street line. French forms are included alongside the
 * English ones.
 */
namespace RallaTia.AddressParser.Data
{
    internal class UnitTypes : BaseDictionary
    {
        public UnitTypes()
        {
            Add("#", "#");
            Add("APARTMENT", "APT");
            Add("BACK", "BACK");
            Add("BASEMENT", "BSMT");
            Add("BUILDING", "BLDG");
            Add("DEPARTMENT", "DEPT");
            Add("FLOOR", "FL");
            Add("FRONT", "FRNT");
            Add("HANGER", "HNGR");
            Add("KEY", "KEY");
            Add("LB", "LB");
            Add("LOBBY", "LBBY");
            Add("LOT", "LOT");
            Add("LOWER", "LOWR");
            Add("OFFICE", "OFC");
            Add("PENTHOUSE", "PH");
            Add("PIER", "PIER");
            Add("REAR", "REAR");
            // The single letter "R" maps to "RM", the same as "ROOM".
            Add("R", "RM");
            Add("ROOM", "RM");
            Add("SIDE", "SIDE");
            Add("SLIP", "SLIP");
            Add("SPACE", "SPC");
            Add("STOP", "STOP");
            Add("SUITE", "STE");
            Add("TRAILER", "TRLR");
            Add("UNIT", "UNIT");
            Add("UPPER", "UPPR");
            Add("APPARTEMENT", "APP");
            Add("BUREAU", "BUREAU");
            // The key has no accent, but the stored abbreviation does.
            Add("UNITE", "UNITÉ");
            Add("SS", "SS");
            // "RR" is also the value that Abbreviations gives "RURAL ROUTE".
            Add("RR", "RR");

            GenerateKeys();
        }
    }
}
