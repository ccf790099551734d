/*
 * Turns an owner's free-form one-line street address, plus city, state and ZIP, into a
 * PropertyAddress with separate fields for the street number and what comes before it, the
 * direction, the street name, the suffix and the unit. CreatePropertyAddress splits Address into
 * space-separated tokens and walks them with one shared cursor, tokensProcessed, which each step
 * advances by ref: first the number and anything before it, then at most one direction, then the
 * name and suffix. The static directions list and suffixes table are built once and drive the
 * direction match and the detection and normalization of the suffix. Every field is then cut to a
 * fixed maximum length.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MelveTor.Data.Address
{
    public class OwnerAddress
    {
        /// <summary>
        /// Direction abbreviations that CreatePropertyAddress accepts, held as eight uppercase
        /// entries. A token is compared only after it is uppercased and its periods are removed, so
        /// "nw." matches "NW". Spelled-out words such as "North" are not in the list and fall
        /// through to the street name.
        /// </summary>
        static List<string> directions;
        /// <summary>
        /// Maps each accepted spelling of a street suffix (the key) to the abbreviation stored in
        /// StreetSuffix (the value). Lookups use the token uppercased with periods removed, so a
        /// key only matches if it is uppercase and has no periods.
        /// </summary>
        static Dictionary<string, string> suffixes;

        /// <summary>
        /// Runs once, before the class is first used. Dictionary.Add throws on a duplicate key, so
        /// adding a spelling that is already present makes this constructor fail, and with it every
        /// use of OwnerAddress.
        /// </summary>
        static OwnerAddress()
        {
            directions = new List<string>();
            suffixes = new Dictionary<string, string>();

            directions.Add("N");
            directions.Add("NE");
            directions.Add("NW");
            directions.Add("E");
            directions.Add("S");
            directions.Add("SE");
            directions.Add("SW");
            directions.Add("W");

            // Each variant spelling is its own entry. For example, "AVENUE", "AVEN" and "AV" all
            // normalize to "AVE". Any value added here that is longer than four characters is cut
            // to four by CreatePropertyAddress.
            suffixes.Add("ALLEE", "ALY");
            suffixes.Add("ALLEY", "ALY");
            suffixes.Add("ALLY", "ALY");
            suffixes.Add("ALY", "ALY");
            suffixes.Add("ANEX", "ANX");
            suffixes.Add("ANNEX", "ANX");
            suffixes.Add("ANNX", "ANX");
            suffixes.Add("ANX", "ANX");
            suffixes.Add("ARC", "ARC");
            suffixes.Add("ARCADE", "ARC");
            suffixes.Add("AV", "AVE");
            suffixes.Add("AVE", "AVE");
            suffixes.Add("AVEN", "AVE");
            suffixes.Add("AVENU", "AVE");
            suffixes.Add("AVENUE", "AVE");
            suffixes.Add("AVN", "AVE");
            suffixes.Add("AVNUE", "AVE");
            suffixes.Add("BAYOO", "BYU");
            suffixes.Add("BAYOU", "BYU");
            suffixes.Add("BCH", "BCH");
            suffixes.Add("BEACH", "BCH");
            suffixes.Add("BEND", "BND");
            suffixes.Add("BND", "BND");
            suffixes.Add("BLF", "BLF");
            suffixes.Add("BLUF", "BLF");
            suffixes.Add("BLUFF", "BLF");
            suffixes.Add("BLUFFS", "BLFS");
            suffixes.Add("BOT", "BTM");
            suffixes.Add("BOTTM", "BTM");
            suffixes.Add("BOTTOM", "BTM");
            suffixes.Add("BTM", "BTM");
            suffixes.Add("BLVD", "BLVD");
            suffixes.Add("BOUL", "BLVD");
            suffixes.Add("BOULEVARD", "BLVD");
            suffixes.Add("BOULV", "BLVD");
            suffixes.Add("BR", "BR");
            suffixes.Add("BRANCH", "BR");
            suffixes.Add("BRNCH", "BR");
            suffixes.Add("BRDGE", "BRG");
            suffixes.Add("BRG", "BRG");
            suffixes.Add("BRIDGE", "BRG");
            suffixes.Add("BRK", "BRK");
            suffixes.Add("BROOK", "BRK");
            suffixes.Add("BROOKS", "BRKS");
            suffixes.Add("BURG", "BG");
            suffixes.Add("BURGS", "BGS");
            suffixes.Add("BYP", "BYP");
            suffixes.Add("BYPA", "BYP");
            suffixes.Add("BYPAS", "BYP");
            suffixes.Add("BYPASS", "BYP");
            suffixes.Add("BYPS", "BYP");
            suffixes.Add("CAMP", "CP");
            suffixes.Add("CMP", "CP");
            suffixes.Add("CP", "CP");
            suffixes.Add("CANYN", "CYN");
            suffixes.Add("CANYON", "CYN");
            suffixes.Add("CNYN", "CYN");
            suffixes.Add("CYN", "CYN");
            suffixes.Add("CAPE", "CPE");
            suffixes.Add("CPE", "CPE");
            suffixes.Add("CAUSEWAY", "CSWY");
            suffixes.Add("CAUSWAY", "CSWY");
            suffixes.Add("CSWY", "CSWY");
            suffixes.Add("CEN", "CTR");
            suffixes.Add("CENT", "CTR");
            suffixes.Add("CENTER", "CTR");
            suffixes.Add("CENTR", "CTR");
            suffixes.Add("CENTRE", "CTR");
            suffixes.Add("CNTER", "CTR");
            suffixes.Add("CNTR", "CTR");
            suffixes.Add("CTR", "CTR");
            suffixes.Add("CENTERS", "CTRS");
            suffixes.Add("CIR", "CIR");
            suffixes.Add("CIRC", "CIR");
            suffixes.Add("CIRCL", "CIR");
            suffixes.Add("CIRCLE", "CIR");
            suffixes.Add("CRCL", "CIR");
            suffixes.Add("CRCLE", "CIR");
            suffixes.Add("CIRCLES", "CIRS");
            suffixes.Add("CLF", "CLF");
            suffixes.Add("CLIFF", "CLF");
            suffixes.Add("CLFS", "CLFS");
            suffixes.Add("CLIFFS", "CLFS");
            suffixes.Add("CLB", "CLB");
            suffixes.Add("CLUB", "CLB");
            suffixes.Add("COMMON", "CMN");
            suffixes.Add("COR", "COR");
            suffixes.Add("CORNER", "COR");
            suffixes.Add("CORNERS", "CORS");
            suffixes.Add("CORS", "CORS");
            suffixes.Add("COURSE", "CRSE");
            suffixes.Add("CRSE", "CRSE");
            suffixes.Add("COURT", "CT");
            suffixes.Add("CRT", "CT");
            suffixes.Add("CT", "CT");
            suffixes.Add("COURTS", "CTS");
            suffixes.Add("CTS", "CTS");
            suffixes.Add("COVE", "CV");
            suffixes.Add("CV", "CV");
            suffixes.Add("COVES", "CVS");
            suffixes.Add("CK", "CRK");
            suffixes.Add("CR", "CRK");
            suffixes.Add("CREEK", "CRK");
            suffixes.Add("CRK", "CRK");
            suffixes.Add("CRECENT", "CRES");
            suffixes.Add("CRES", "CRES");
            suffixes.Add("CRESCENT", "CRES");
            suffixes.Add("CRESENT", "CRES");
            suffixes.Add("CRSCNT", "CRES");
            suffixes.Add("CRSENT", "CRES");
            suffixes.Add("CRSNT", "CRES");
            suffixes.Add("CREST", "CRST");
            suffixes.Add("CROSSING", "XING");
            suffixes.Add("CRSSING", "XING");
            suffixes.Add("CRSSNG", "XING");
            suffixes.Add("XING", "XING");
            suffixes.Add("CROSSROAD", "XRD");
            suffixes.Add("CURVE", "CURV");
            suffixes.Add("DALE", "DL");
            suffixes.Add("DL", "DL");
            suffixes.Add("DAM", "DM");
            suffixes.Add("DM", "DM");
            suffixes.Add("DIV", "DV");
            suffixes.Add("DIVIDE", "DV");
            suffixes.Add("DV", "DV");
            suffixes.Add("DVD", "DV");
            suffixes.Add("DR", "DR");
            suffixes.Add("DRIV", "DR");
            suffixes.Add("DRIVE", "DR");
            suffixes.Add("DRV", "DR");
            suffixes.Add("DRIVES", "DRS");
            suffixes.Add("EST", "EST");
            suffixes.Add("ESTATE", "EST");
            suffixes.Add("ESTATES", "ESTS");
            suffixes.Add("ESTS", "ESTS");
            suffixes.Add("EXP", "EXPY");
            suffixes.Add("EXPR", "EXPY");
            suffixes.Add("EXPRESS", "EXPY");
            suffixes.Add("EXPRESSWAY", "EXPY");
            suffixes.Add("EXPW", "EXPY");
            suffixes.Add("EXPY", "EXPY");
            suffixes.Add("EXT", "EXT");
            suffixes.Add("EXTENSION", "EXT");
            suffixes.Add("EXTN", "EXT");
            suffixes.Add("EXTNSN", "EXT");
            suffixes.Add("EXTENSIONS", "EXTS");
            suffixes.Add("EXTS", "EXTS");
            suffixes.Add("FALL", "FALL");
            suffixes.Add("FALLS", "FLS");
            suffixes.Add("FLS", "FLS");
            suffixes.Add("FERRY", "FRY");
            suffixes.Add("FRRY", "FRY");
            suffixes.Add("FRY", "FRY");
            suffixes.Add("FIELD", "FLD");
            suffixes.Add("FLD", "FLD");
            suffixes.Add("FIELDS", "FLDS");
            suffixes.Add("FLDS", "FLDS");
            suffixes.Add("FLAT", "FLT");
            suffixes.Add("FLT", "FLT");
            suffixes.Add("FLATS", "FLTS");
            suffixes.Add("FLTS", "FLTS");
            suffixes.Add("FORD", "FRD");
            suffixes.Add("FRD", "FRD");
            suffixes.Add("FORDS", "FRDS");
            suffixes.Add("FOREST", "FRST");
            suffixes.Add("FORESTS", "FRST");
            suffixes.Add("FRST", "FRST");
            suffixes.Add("FORG", "FRG");
            suffixes.Add("FORGE", "FRG");
            suffixes.Add("FRG", "FRG");
            suffixes.Add("FORGES", "FRGS");
            suffixes.Add("FORK", "FRK");
            suffixes.Add("FRK", "FRK");
            suffixes.Add("FORKS", "FRKS");
            suffixes.Add("FRKS", "FRKS");
            suffixes.Add("FORT", "FT");
            suffixes.Add("FRT", "FT");
            suffixes.Add("FT", "FT");
            suffixes.Add("FREEWAY", "FWY");
            suffixes.Add("FREEWY", "FWY");
            suffixes.Add("FRWAY", "FWY");
            suffixes.Add("FRWY", "FWY");
            suffixes.Add("FWY", "FWY");
            suffixes.Add("GARDEN", "GDN");
            suffixes.Add("GARDN", "GDN");
            suffixes.Add("GDN", "GDN");
            suffixes.Add("GRDEN", "GDN");
            suffixes.Add("GRDN", "GDN");
            suffixes.Add("GARDENS", "GDNS");
            suffixes.Add("GDNS", "GDNS");
            suffixes.Add("GRDNS", "GDNS");
            suffixes.Add("GATEWAY", "GTWY");
            suffixes.Add("GATEWY", "GTWY");
            suffixes.Add("GATWAY", "GTWY");
            suffixes.Add("GTWAY", "GTWY");
            suffixes.Add("GTWY", "GTWY");
            suffixes.Add("GLEN", "GLN");
            suffixes.Add("GLN", "GLN");
            suffixes.Add("GLENS", "GLNS");
            suffixes.Add("GREEN", "GRN");
            suffixes.Add("GRN", "GRN");
            suffixes.Add("GREENS", "GRNS");
            suffixes.Add("GROV", "GRV");
            suffixes.Add("GROVE", "GRV");
            suffixes.Add("GRV", "GRV");
            suffixes.Add("GROVES", "GRVS");
            suffixes.Add("HARB", "HBR");
            suffixes.Add("HARBOR", "HBR");
            suffixes.Add("HARBR", "HBR");
            suffixes.Add("HBR", "HBR");
            suffixes.Add("HRBOR", "HBR");
            suffixes.Add("HARBORS", "HBRS");
            suffixes.Add("HAVEN", "HVN");
            suffixes.Add("HAVN", "HVN");
            suffixes.Add("HVN", "HVN");
            suffixes.Add("HEIGHT", "HTS");
            suffixes.Add("HEIGHTS", "HTS");
            suffixes.Add("HGTS", "HTS");
            suffixes.Add("HT", "HTS");
            suffixes.Add("HTS", "HTS");
            suffixes.Add("HIGHWAY", "HWY");
            suffixes.Add("HIGHWY", "HWY");
            suffixes.Add("HIWAY", "HWY");
            suffixes.Add("HIWY", "HWY");
            suffixes.Add("HWAY", "HWY");
            suffixes.Add("HWY", "HWY");
            suffixes.Add("HILL", "HL");
            suffixes.Add("HL", "HL");
            suffixes.Add("HILLS", "HLS");
            suffixes.Add("HLS", "HLS");
            suffixes.Add("HLLW", "HOLW");
            suffixes.Add("HOLLOW", "HOLW");
            suffixes.Add("HOLLOWS", "HOLW");
            suffixes.Add("HOLW", "HOLW");
            suffixes.Add("HOLWS", "HOLW");
            suffixes.Add("INLET", "INLT");
            suffixes.Add("INLT", "INLT");
            suffixes.Add("IS", "IS");
            suffixes.Add("ISLAND", "IS");
            suffixes.Add("ISLND", "IS");
            suffixes.Add("ISLANDS", "ISS");
            suffixes.Add("ISLNDS", "ISS");
            suffixes.Add("ISS", "ISS");
            suffixes.Add("ISLE", "ISLE");
            suffixes.Add("ISLES", "ISLE");
            suffixes.Add("JCT", "JCT");
            suffixes.Add("JCTION", "JCT");
            suffixes.Add("JCTN", "JCT");
            suffixes.Add("JUNCTION", "JCT");
            suffixes.Add("JUNCTN", "JCT");
            suffixes.Add("JUNCTON", "JCT");
            suffixes.Add("JCTNS", "JCTS");
            suffixes.Add("JCTS", "JCTS");
            suffixes.Add("JUNCTIONS", "JCTS");
            suffixes.Add("KEY", "KY");
            suffixes.Add("KY", "KY");
            suffixes.Add("KEYS", "KYS");
            suffixes.Add("KYS", "KYS");
            suffixes.Add("KNL", "KNL");
            suffixes.Add("KNOL", "KNL");
            suffixes.Add("KNOLL", "KNL");
            suffixes.Add("KNLS", "KNLS");
            suffixes.Add("KNOLLS", "KNLS");
            suffixes.Add("LAKE", "LK");
            suffixes.Add("LK", "LK");
            suffixes.Add("LAKES", "LKS");
            suffixes.Add("LKS", "LKS");
            suffixes.Add("LAND", "LAND");
            suffixes.Add("LANDING", "LNDG");
            suffixes.Add("LNDG", "LNDG");
            suffixes.Add("LNDNG", "LNDG");
            suffixes.Add("LA", "LN");
            suffixes.Add("LANE", "LN");
            suffixes.Add("LANES", "LN");
            suffixes.Add("LN", "LN");
            suffixes.Add("LGT", "LGT");
            suffixes.Add("LIGHT", "LGT");
            suffixes.Add("LIGHTS", "LGTS");
            suffixes.Add("LF", "LF");
            suffixes.Add("LOAF", "LF");
            suffixes.Add("LCK", "LCK");
            suffixes.Add("LOCK", "LCK");
            suffixes.Add("LCKS", "LCKS");
            suffixes.Add("LOCKS", "LCKS");
            suffixes.Add("LDG", "LDG");
            suffixes.Add("LDGE", "LDG");
            suffixes.Add("LODG", "LDG");
            suffixes.Add("LODGE", "LDG");
            suffixes.Add("LOOP", "LOOP");
            suffixes.Add("LOOPS", "LOOP");
            suffixes.Add("MALL", "MALL");
            suffixes.Add("MANOR", "MNR");
            suffixes.Add("MNR", "MNR");
            suffixes.Add("MANORS", "MNRS");
            suffixes.Add("MNRS", "MNRS");
            suffixes.Add("MDW", "MDW");
            suffixes.Add("MEADOW", "MDW");
            suffixes.Add("MDWS", "MDWS");
            suffixes.Add("MEADOWS", "MDWS");
            suffixes.Add("MEDOWS", "MDWS");
            suffixes.Add("MEWS", "MEWS");
            suffixes.Add("MILL", "ML");
            suffixes.Add("ML", "ML");
            suffixes.Add("MILLS", "MLS");
            suffixes.Add("MLS", "MLS");
            suffixes.Add("MISSION", "MSN");
            suffixes.Add("MISSN", "MSN");
            suffixes.Add("MSN", "MSN");
            suffixes.Add("MSSN", "MSN");
            suffixes.Add("MOTORWAY", "MTWY");
            suffixes.Add("MNT", "MT");
            suffixes.Add("MOUNT", "MT");
            suffixes.Add("MT", "MT");
            suffixes.Add("MNTAIN", "MTN");
            suffixes.Add("MNTN", "MTN");
            suffixes.Add("MOUNTAIN", "MTN");
            suffixes.Add("MOUNTIN", "MTN");
            suffixes.Add("MTIN", "MTN");
            suffixes.Add("MTN", "MTN");
            suffixes.Add("MNTNS", "MTNS");
            suffixes.Add("MOUNTAINS", "MTNS");
            suffixes.Add("NCK", "NCK");
            suffixes.Add("NECK", "NCK");
            suffixes.Add("ORCH", "ORCH");
            suffixes.Add("ORCHARD", "ORCH");
            suffixes.Add("ORCHRD", "ORCH");
            suffixes.Add("OVAL", "OVAL");
            suffixes.Add("OVL", "OVAL");
            suffixes.Add("OVERPASS", "OPAS");
            suffixes.Add("PARK", "PARK");
            suffixes.Add("PK", "PARK");
            suffixes.Add("PRK", "PARK");
            suffixes.Add("PARKS", "PARK");
            suffixes.Add("PARKWAY", "PKWY");
            suffixes.Add("PARKWY", "PKWY");
            suffixes.Add("PKWAY", "PKWY");
            suffixes.Add("PKWY", "PKWY");
            suffixes.Add("PKY", "PKWY");
            suffixes.Add("PARKWAYS", "PKWY");
            suffixes.Add("PKWYS", "PKWY");
            suffixes.Add("PASS", "PASS");
            suffixes.Add("PASSAGE", "PSGE");
            suffixes.Add("PATH", "PATH");
            suffixes.Add("PATHS", "PATH");
            suffixes.Add("PIKE", "PIKE");
            suffixes.Add("PIKES", "PIKE");
            suffixes.Add("PINE", "PNE");
            suffixes.Add("PINES", "PNES");
            suffixes.Add("PNES", "PNES");
            suffixes.Add("PL", "PL");
            suffixes.Add("PLACE", "PL");
            suffixes.Add("PLAIN", "PLN");
            suffixes.Add("PLN", "PLN");
            suffixes.Add("PLAINES", "PLNS");
            suffixes.Add("PLAINS", "PLNS");
            suffixes.Add("PLNS", "PLNS");
            suffixes.Add("PLAZA", "PLZ");
            suffixes.Add("PLZ", "PLZ");
            suffixes.Add("PLZA", "PLZ");
            suffixes.Add("POINT", "PT");
            suffixes.Add("PT", "PT");
            suffixes.Add("POINTS", "PTS");
            suffixes.Add("PTS", "PTS");
            suffixes.Add("PORT", "PRT");
            suffixes.Add("PRT", "PRT");
            suffixes.Add("PORTS", "PRTS");
            suffixes.Add("PRTS", "PRTS");
            suffixes.Add("PR", "PR");
            suffixes.Add("PRAIRIE", "PR");
            suffixes.Add("PRARIE", "PR");
            suffixes.Add("PRR", "PR");
            suffixes.Add("RAD", "RADL");
            suffixes.Add("RADIAL", "RADL");
            suffixes.Add("RADIEL", "RADL");
            suffixes.Add("RADL", "RADL");
            suffixes.Add("RAMP", "RAMP");
            suffixes.Add("RANCH", "RNCH");
            suffixes.Add("RANCHES", "RNCH");
            suffixes.Add("RNCH", "RNCH");
            suffixes.Add("RNCHS", "RNCH");
            suffixes.Add("RAPID", "RPD");
            suffixes.Add("RPD", "RPD");
            suffixes.Add("RAPIDS", "RPDS");
            suffixes.Add("RPDS", "RPDS");
            suffixes.Add("REST", "RST");
            suffixes.Add("RST", "RST");
            suffixes.Add("RDG", "RDG");
            suffixes.Add("RDGE", "RDG");
            suffixes.Add("RIDGE", "RDG");
            suffixes.Add("RDGS", "RDGS");
            suffixes.Add("RIDGES", "RDGS");
            suffixes.Add("RIV", "RIV");
            suffixes.Add("RIVER", "RIV");
            suffixes.Add("RIVR", "RIV");
            suffixes.Add("RVR", "RIV");
            suffixes.Add("RD", "RD");
            suffixes.Add("ROAD", "RD");
            suffixes.Add("RDS", "RDS");
            suffixes.Add("ROADS", "RDS");
            suffixes.Add("ROUTE", "RTE");
            suffixes.Add("ROW", "ROW");
            suffixes.Add("RUE", "RUE");
            suffixes.Add("RUN", "RUN");
            suffixes.Add("SHL", "SHL");
            suffixes.Add("SHOAL", "SHL");
            suffixes.Add("SHLS", "SHLS");
            suffixes.Add("SHOALS", "SHLS");
            suffixes.Add("SHOAR", "SHR");
            suffixes.Add("SHORE", "SHR");
            suffixes.Add("SHR", "SHR");
            suffixes.Add("SHOARS", "SHRS");
            suffixes.Add("SHORES", "SHRS");
            suffixes.Add("SHRS", "SHRS");
            suffixes.Add("SKYWAY", "SKWY");
            suffixes.Add("SPG", "SPG");
            suffixes.Add("SPNG", "SPG");
            suffixes.Add("SPRING", "SPG");
            suffixes.Add("SPRNG", "SPG");
            suffixes.Add("SPGS", "SPGS");
            suffixes.Add("SPNGS", "SPGS");
            suffixes.Add("SPRINGS", "SPGS");
            suffixes.Add("SPRNGS", "SPGS");
            suffixes.Add("SPUR", "SPUR");
            suffixes.Add("SPURS", "SPUR");
            suffixes.Add("SQ", "SQ");
            suffixes.Add("SQR", "SQ");
            suffixes.Add("SQRE", "SQ");
            suffixes.Add("SQU", "SQ");
            suffixes.Add("SQUARE", "SQ");
            suffixes.Add("SQRS", "SQS");
            suffixes.Add("SQUARES", "SQS");
            suffixes.Add("STA", "STA");
            suffixes.Add("STATION", "STA");
            suffixes.Add("STATN", "STA");
            suffixes.Add("STN", "STA");
            suffixes.Add("STRA", "STRA");
            suffixes.Add("STRAV", "STRA");
            suffixes.Add("STRAVE", "STRA");
            suffixes.Add("STRAVEN", "STRA");
            suffixes.Add("STRAVENUE", "STRA");
            suffixes.Add("STRAVN", "STRA");
            suffixes.Add("STRVN", "STRA");
            suffixes.Add("STRVNUE", "STRA");
            suffixes.Add("STREAM", "STRM");
            suffixes.Add("STREME", "STRM");
            suffixes.Add("STRM", "STRM");
            suffixes.Add("ST", "ST");
            suffixes.Add("STR", "ST");
            suffixes.Add("STREET", "ST");
            suffixes.Add("STRT", "ST");
            suffixes.Add("STREETS", "STS");
            suffixes.Add("SMT", "SMT");
            suffixes.Add("SUMIT", "SMT");
            suffixes.Add("SUMITT", "SMT");
            suffixes.Add("SUMMIT", "SMT");
            suffixes.Add("TARN", "TARN");
            suffixes.Add("TER", "TER");
            suffixes.Add("TERR", "TER");
            suffixes.Add("TERRACE", "TER");
            suffixes.Add("THROUGHWAY", "TRWY");
            suffixes.Add("TRACE", "TRCE");
            suffixes.Add("TRACES", "TRCE");
            suffixes.Add("TRCE", "TRCE");
            suffixes.Add("TRACK", "TRAK");
            suffixes.Add("TRACKS", "TRAK");
            suffixes.Add("TRAK", "TRAK");
            suffixes.Add("TRK", "TRAK");
            suffixes.Add("TRKS", "TRAK");
            suffixes.Add("TRAFFICWAY", "TRFY");
            suffixes.Add("TRFY", "TRFY");
            suffixes.Add("TR", "TRL");
            suffixes.Add("TRAIL", "TRL");
            suffixes.Add("TRAILS", "TRL");
            suffixes.Add("TRL", "TRL");
            suffixes.Add("TRLS", "TRL");
            suffixes.Add("TUNEL", "TUNL");
            suffixes.Add("TUNL", "TUNL");
            suffixes.Add("TUNLS", "TUNL");
            suffixes.Add("TUNNEL", "TUNL");
            suffixes.Add("TUNNELS", "TUNL");
            suffixes.Add("TUNNL", "TUNL");
            suffixes.Add("TPK", "TPKE");
            suffixes.Add("TPKE", "TPKE");
            suffixes.Add("TRNPK", "TPKE");
            suffixes.Add("TRPK", "TPKE");
            suffixes.Add("TURNPIKE", "TPKE");
            suffixes.Add("TURNPK", "TPKE");
            suffixes.Add("UNDERPASS", "UPAS");
            suffixes.Add("UN", "UN");
            suffixes.Add("UNION", "UN");
            suffixes.Add("UNIONS", "UNS");
            suffixes.Add("VALLEY", "VLY");
            suffixes.Add("VALLY", "VLY");
            suffixes.Add("VLLY", "VLY");
            suffixes.Add("VLY", "VLY");
            suffixes.Add("VALLEYS", "VLYS");
            suffixes.Add("VLYS", "VLYS");
            suffixes.Add("VDCT", "VIA");
            suffixes.Add("VIA", "VIA");
            suffixes.Add("VIADCT", "VIA");
            suffixes.Add("VIADUCT", "VIA");
            suffixes.Add("VIEW", "VW");
            suffixes.Add("VW", "VW");
            suffixes.Add("VIEWS", "VWS");
            suffixes.Add("VWS", "VWS");
            suffixes.Add("VILL", "VLG");
            suffixes.Add("VILLAG", "VLG");
            suffixes.Add("VILLAGE", "VLG");
            suffixes.Add("VILLG", "VLG");
            suffixes.Add("VILLIAGE", "VLG");
            suffixes.Add("VLG", "VLG");
            suffixes.Add("VILLAGES", "VLGS");
            suffixes.Add("VLGS", "VLGS");
            suffixes.Add("VILLE", "VL");
            suffixes.Add("VL", "VL");
            suffixes.Add("VIS", "VIS");
            suffixes.Add("VIST", "VIS");
            suffixes.Add("VISTA", "VIS");
            suffixes.Add("VST", "VIS");
            suffixes.Add("VSTA", "VIS");
            suffixes.Add("WALK", "WALK");
            suffixes.Add("WALKS", "WALK");
            suffixes.Add("WALL", "WALL");
            suffixes.Add("WAY", "WAY");
            suffixes.Add("WY", "WAY");
            suffixes.Add("WAYS", "WAYS");
            suffixes.Add("WELL", "WL");
            suffixes.Add("WELLS", "WLS");
            suffixes.Add("WLS", "WLS");
        }

        public string Name { get; set; }

        public string Name2 { get; set; }

        public string CareOf { get; set; }

        /// <summary>
        /// The single-line street address that CreatePropertyAddress parses. It must be non-null,
        /// because Trim is called on it directly.
        /// </summary>
        public string Address { get; set; }

        /// <summary>
        /// City, State and ZipCode are copied into the result as they are, apart from the length
        /// caps. This object keeps its own values unchanged.
        /// </summary>
        public string City { get; set; }

        public string State { get; set; }

        public string ZipCode { get; set; }

        /// <summary>
        /// Builds a new PropertyAddress from Address, City, State and ZipCode in a fixed order:
        /// number and prefix, optional direction, name and suffix, remaining tokens as the unit,
        /// then the location fields, then the length caps. Each parsing step starts at the token
        /// where the previous one stopped. For example, "1101 N. One World Product lane" gives
        /// number 1101, direction "N", name "One World Product" and suffix "LN".
        /// </summary>
        public PropertyAddress CreatePropertyAddress()
        {
            PropertyAddress propertyAddress = new PropertyAddress(false);

            // Commas are removed before splitting, so "Main St, Apt 4" tokenizes like "Main St Apt
            // 4". Splitting on a single space character keeps an empty token for each extra space
            // in a run, and that empty token passes through the later steps like any other
            // non-matching token.
            string[] tokens = Address.Trim().Replace(",", "").Split(new char[] { ' ' });
            // The index of the next token that has not been consumed. It is passed by ref into the
            // helper steps, so the order of the calls below decides which step claims which token.
            int tokensProcessed = 0;

            ProcessForStreetNumberAndPrefix(propertyAddress, tokens, ref tokensProcessed);

            // process for zero or one direction (n, nw, sw, se, etc.)
            if (tokensProcessed < tokens.Length)
            {
                // The uppercased, period-free form is both what gets compared and what gets
                // stored. Only the single token right after the number (or the first token, when
                // no number was found) is checked as a direction.
                string token = tokens[tokensProcessed].ToUpper().Replace(".", "");
                if (directions.Contains(token))
                {
                    propertyAddress.StreetDirection = token;
                    tokensProcessed++;
                }
            }

            // get the street name and suffix
            if (tokensProcessed < tokens.Length)
            {
                // Consumes every remaining token, as the loop in ProcessForStreetNameAndSuffix
                // shows.
                ProcessForStreetNameAndSuffix(propertyAddress, tokens, ref tokensProcessed);
            }

            // anything remaining in the tokenized address is likely lot, unit, apt information
            List<string> nameParts = new List<string>();

            for (int i = tokensProcessed; i < tokens.Length; i++)
                nameParts.Add(tokens[i].Replace(".", string.Empty));

            // Joined with single spaces. An empty list gives an empty string rather than null, so
            // the cap below sees a non-null value.
            propertyAddress.UnitOrApt = string.Join(" ", nameParts.ToArray());

            propertyAddress.City = City;
            propertyAddress.State = State;
            propertyAddress.ZipCode = ZipCode;

            // don't exceed max lengths
            if (propertyAddress.City != null && propertyAddress.City.Length > 25)
                propertyAddress.City = propertyAddress.City.Remove(25);

            // Remove(n) keeps the first n characters. For example, a State of "Texas" becomes
            // "Te", and a City longer than 25 characters keeps its first 25.
            if (propertyAddress.State != null && propertyAddress.State.Length > 2)
                propertyAddress.State = propertyAddress.State.Remove(2);

            // Only list entries are ever assigned here, and each is at most two characters long.
            if (propertyAddress.StreetDirection != null && propertyAddress.StreetDirection.Length > 2)
                propertyAddress.StreetDirection = propertyAddress.StreetDirection.Remove(2);

            // Earlier suffix-like words and any tokens after the last suffix are part of the name,
            // so long names reach this cap.
            if (propertyAddress.StreetName != null && propertyAddress.StreetName.Length > 25)
                propertyAddress.StreetName = propertyAddress.StreetName.Remove(25);

            // All tokens before the first number end up in the prefix. For example, with "Oak Dr
            // 7" the prefix "Oak Dr" is cut to "Oak D".
            if (propertyAddress.StreetNumberPrefix != null && propertyAddress.StreetNumberPrefix.Length > 5)
                propertyAddress.StreetNumberPrefix = propertyAddress.StreetNumberPrefix.Remove(5);

            if (propertyAddress.StreetSuffix != null && propertyAddress.StreetSuffix.Length > 4)
                propertyAddress.StreetSuffix = propertyAddress.StreetSuffix.Remove(4);

            // Keeps at most ten characters, so "Building 12B" becomes "Building 1".
            if (propertyAddress.UnitOrApt != null && propertyAddress.UnitOrApt.Length > 10)
                propertyAddress.UnitOrApt = propertyAddress.UnitOrApt.Remove(10);

            // A ZIP+4 written as "12345-6789" is exactly ten characters and is kept whole.
            if (propertyAddress.ZipCode != null && propertyAddress.ZipCode.Length > 10)
                propertyAddress.ZipCode = propertyAddress.ZipCode.Remove(10);

            return propertyAddress;
        }

        /// <summary>
        /// Finds the first token that parses as a double and stores it as StreetNumber. Every token
        /// before it, with periods removed, is joined into StreetNumberPrefix. It returns early
        /// without consuming anything when no token is numeric. For example, "Lot 7 Oak Dr" gives
        /// prefix "Lot" and number 7, and leaves tokensProcessed at 2. "12A Main St" has no numeric
        /// token, so all of its tokens go on to the direction and name steps.
        /// </summary>
        private static void ProcessForStreetNumberAndPrefix(PropertyAddress address, string[] tokens, ref int tokensProcessed)
        {
            // Only the out value of TryParse is used. The initial zero is overwritten on each
            // call.
            double testForNumber = 0;

            // A lone non-numeric token, such as "Main", returns with the number and prefix left
            // unset and tokensProcessed still 0. A lone numeric token falls through and becomes
            // the street number. Split always returns at least one element, so tokens is never
            // empty.
            if (tokens.Length == 1 && !double.TryParse(tokens[0], out testForNumber))
                return;
            else if (tokens.Length >= 2)
            {
                // skip addresses that contain no street number at all
                bool found = false;

                // Scans ahead for any numeric token. Without this check, the consuming loop below
                // would swallow the whole address into the prefix.
                for (int i = 0; i < tokens.Length; i++)
                {
                    if (double.TryParse(tokens[i], out testForNumber))
                    {
                        found = true;
                        break;
                    }
                }

                if (!found)
                    return;
            }

            // get the street number and prefix
            List<string> nameParts = new List<string>();

            // This runs only when a numeric token is known to exist, so the loop always stops at
            // that token.
            foreach (string token in tokens)
            {
                testForNumber = 0;

                // Incremented before the test, so the numeric token itself counts as consumed and
                // the direction step starts just after it.
                tokensProcessed++;

                // Parsed as a double on the raw token, periods included, so "12.5" is read as
                // 12.5.
                if (double.TryParse(token, out testForNumber))
                {
                    address.StreetNumber = testForNumber;
                    break;
                }
                else
                    nameParts.Add(token.Replace(".", string.Empty));
            }

            // Empty when the number is the first token, as in "100 Main St", which gives the
            // prefix "".
            address.StreetNumberPrefix = string.Join(" ", nameParts.ToArray());
        }

        /// <summary>
        /// Consumes every remaining token. Each token that matches a suffix key, once at least one
        /// name part exists, becomes the current suffix. A suffix that is later displaced is put
        /// back into the name at the position where it was seen. At the end the suffix is replaced
        /// with its normalized abbreviation. For example, "Hill Rd West Dr" gives name "Hill Rd
        /// West" and suffix "DR".
        /// </summary>
        private static void ProcessForStreetNameAndSuffix(PropertyAddress address, string[] tokens, ref int tokensProcessed)
        {
            List<string> nameParts = new List<string>();
            // The position in nameParts where the current suffix was found. A displaced suffix is
            // inserted back there, so the words keep their original order.
            int suffixIndex = 0;

            // street name
            for (int i = tokensProcessed; i < tokens.Length; i++)
            {
                // Lookups use the uppercased, period-free form. What gets stored (a name part or
                // the suffix) keeps the original case, with only the periods removed.
                string token = tokens[i].ToUpper().Replace(".", string.Empty);
                // Advanced for every token, so when this loop ends tokensProcessed equals
                // tokens.Length.
                tokensProcessed++;

                // the last suffix seen after the first name part is the suffix
                // an earlier suffix becomes part of the name, i.e. 1101 One World Product lane
                if (suffixes.ContainsKey(token) && nameParts.Count > 0)
                {
                    // Trace for "Park Lake Dr": "Park" is a key but there are no name parts yet,
                    // so it becomes a name part. "Lake" becomes the suffix with suffixIndex 1. On
                    // "Dr", "Lake" is inserted at index 1, giving [Park, Lake], and suffixIndex
                    // becomes 2.
                    if (!string.IsNullOrEmpty(address.StreetSuffix))
                        nameParts.Insert(suffixIndex, address.StreetSuffix);
                    suffixIndex = nameParts.Count;

                    // Stored without periods, so the later lookup, which uppercases it again,
                    // finds the same key that matched here.
                    address.StreetSuffix = tokens[i].Replace(".", string.Empty);
                }
                else
                    nameParts.Add(tokens[i].Replace(".", string.Empty));
            }

            // normalize the suffix
            if (!string.IsNullOrEmpty(address.StreetSuffix))
                address.StreetSuffix = suffixes[address.StreetSuffix.ToUpper()];

            // The suffix has already been replaced through the table by this point, for example
            // "lane" becomes "LN". The name parts are joined in order and keep their original
            // case.
            address.StreetName = string.Join(" ", nameParts.ToArray());
        }
    }
}
