/*
 * Maps variant spellings of route, box, number-sign and two-word compass phrases to short forms,
 * such as "POST OFFICE BOX" to "PO BOX". GenerateKeys is called once, after every pair is added.
 */
namespace RallaTia.AddressParser.Data
{
    internal class Abbreviations : BaseDictionary
    {
        public Abbreviations()
        {
            Add("HIGHWAY CONTRACT ROUTE", "HC");
            Add("HWY CONTRACT ROUTE", "HC");
            Add("STAR ROUTE", "HC");
            // The trailing space belongs to both the key and the value, so "HCR " becomes "HC "
            // and "NO " becomes "# ".
            Add("HCR ", "HC ");
            Add("CASE POSTALE", "CP");
            Add("RURAL ROUTE", "RR");
            Add("P O BOX", "PO BOX");
            Add("POST OFFICE BOX", "PO BOX");
            Add("P.O.BOX", "PO BOX");
            Add("P.O. BOX", "PO BOX");
            Add("POBOX", "PO BOX");
            Add("POB", "PO BOX");
            Add("P.O.B.", "PO BOX");
            Add("P O B", "PO BOX");
            Add("PO DRAWER", "PO BOX");
            Add("USA PO BOX", "PO BOX");
            Add("USA P.O. BOX", "PO BOX");
            Add("NO ", "# ");
            Add("NO. ", "# ");
            Add("NO# ", "# ");
            Add("NORTH EAST", "NE");
            Add("NORTH WEST", "NW");
            Add("SOUTH EAST", "SE");
            Add("SOUTH WEST", "SW");
            Add("N E ", "NE ");
            Add("N W ", "NW ");
            Add("S E ", "SE ");
            Add("S W ", "SW ");

            GenerateKeys();
        }
    }
}
