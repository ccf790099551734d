/*
 * Plain holder for one select-list entry: display text, value and selection flag.
 */
namespace MelveTor.ExcelNPOI
{
    public class BralanorSelectListItem
    {
        public bool Selected { get; set; }
        public string Text { get; set; }
        public object Value { get; set; }
    }
}
