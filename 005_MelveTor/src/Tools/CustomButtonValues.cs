/*
 * Pairs a field name with a double value, both set by the constructor; each setter skips the write
 * when the value is unchanged.
 */
namespace MelveTor.Tools
{
    public class CustomButtonValues
    {
        public string FieldName
        {
            get { return _FieldName; }
            set
            {
                if (_FieldName == value)
                {
                    return;
                }
                _FieldName = value;
            }
        }

        public double FieldValue
        {
            get { return _FieldValue; }
            set
            {
                // Doubles compare with ==, so NaN is always reassigned, while 0.0 and -0.0 count
                // as equal and the old sign is kept.
                if (_FieldValue == value)
                {
                    return;
                }
                _FieldValue = value;
            }
        }

        private string _FieldName = "";
        private double _FieldValue;
        /** Custom class used by the QQuery
         *  to store the field and new value
         *  for the custom buttons
         * */
        public CustomButtonValues(string fieldName, double value)
        {
            _FieldName = fieldName;
            _FieldValue = value;
        }
    }
}
