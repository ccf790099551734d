/*
 * Maps French street-type words and their spelling variants to one abbreviated form, for example
 * both CULDESAC and CUL-DE-SAC to CDS, for lookup through the base class's Normalize.
 */
namespace RallaTia.AddressParser.Data
{
    internal class FrenchSuffixes : BaseDictionary
    {
        public FrenchSuffixes()
        {
            // Keys are exact and case-sensitive, and each must be unique because Dictionary.Add
            // throws on a repeated key; accented and unaccented spellings such as CARRE and CARRÉ
            // are separate keys.
            Add("ALLEE", "ALLÉE");
            Add("AVENUE", "AV");
            Add("AUTOROUTE", "AUT");
            Add("BOULEVARD", "BOUL");
            Add("CARRE", "CAR");
            Add("CARRÉ", "CAR");
            Add("CARREFOUR", "CARREF");
            Add("CENTRE", "C");
            Add("CERCLE", "CERCLE");
            Add("CHASE", "CHASE");
            Add("CHEM", "CH");
            Add("CHEMIN", "CH");
            Add("COTE", "CÔTE");
            Add("COUR", "COUR");
            Add("COURS", "COURS");         
            Add("CROISSANT", "CROIS");
            Add("CULDESAC", "CDS");
            Add("CUL-DE-SAC", "CDS");
            Add("ECHANGEUR", "ÉCH");
            Add("ÉCHANGEUR", "ÉCH");
            Add("ESPLANADE", "ESPL");
            Add("ILE", "ÎLE");
            Add("IMPASSE", "IMP");
            Add("MONTEE", "MONTÉE");
            Add("MOOR", "MOOR");
            Add("PARC", "PARC");
            Add("PLACE", "PLACE");
            Add("PLATEAU", "PLAT");
            Add("PROMENADE", "PROM");
            Add("QUAI", "QUAI");
            Add("RONDPOINT", "RDPT");
            Add("ROND-POINT", "RDPT");
            Add("ROUTE", "RTE");
            Add("RUE", "RUE");
            Add("RUELLE", "RLE");
            Add("SENTIER", "SENT");
            Add("TERRASE", "TSSE");
            Add("VALE", "VALE");
            Add("VOIE", "VOIE");

            // Runs after all Adds so that every abbreviation that is not already a key maps to
            // itself: AV gains the key AV, while CERCLE is not added twice.
            GenerateKeys();
        }
    }
}
