/*
 * Pairs an integer index with a description. ToString returns the description, so a list that
 * shows items through ToString displays the text while IndexValue stays available.
 */
namespace LanbeLia.Reporting.Controls
{
    public class PopulationObject
    {
        private string _Description;
        public string Description { get { return _Description; } }

        private int _IndexValue;
        public int IndexValue { get { return _IndexValue; } }

        public PopulationObject(int indexValue, string description)
        {
            _Description = description;
            _IndexValue = indexValue;
        }

        public override string ToString()
        {
            return Description;
        }
    }
}
