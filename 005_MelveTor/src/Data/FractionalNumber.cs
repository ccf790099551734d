using MelveTor.Tools;
using System;

namespace MelveTor.Data
{
    /// <summary>
    /// Parses a decimal or mixed-number string into a float.
    /// </summary>
    public class FractionalNumber
    {
        private float _Result;
        public float Result
        {
            get { return _Result; }
        }

        /// <summary>
        /// Input should be in the following format:
        /// 10.35
        /// 30 1/2
        /// 39\1/2
        /// 39/1/2
        /// </summary>
        public FractionalNumber(string input)
        {
            // Blank input is not parsed, which leaves Result at 0 rather than NaN.
            if (!input.IsNullOrEmpty())
            {
                _Result = this.Parse(input);
            }
        }

        /// <summary>
        /// Input should be in the following format:
        /// 10.35
        /// 30 1/2
        /// 39\1/2
        /// 39/1/2
        /// 
        /// NOTE: If input cannot be parsed, will return float.NaN
        /// </summary>
        private float Parse(string input)
        {
            // Input that is only whitespace reaches this point and throws after trimming.
            input = (input ?? string.Empty).Trim();

            if (string.IsNullOrEmpty(input))
            {
                throw new ArgumentNullException("input");
            }

            //FLOAT VALUE 

            // search for float value '.' or  lack of any spaceing chars '/', ' ', '\'
            if ((input.IndexOf(".") != -1) || ((input.IndexOf(' ') == -1) && (input.IndexOf('/') == -1) && (input.IndexOf('\\') == -1)))
            {
                // float.TryParse follows the current culture. Dotted text that fails to parse
                // falls through to the split forms below.
                float result;
                // try to parse float value
                if (float.TryParse(input, out result)) return result;
            }

            // SPLIT

            string[] values = input.Split(new[] { ' ', '/', '\\' }, StringSplitOptions.RemoveEmptyEntries);

            // TWO VALUES
            float number1, number2;
            // test that there is no space delimiter and that we have two strings which can be
            // successfully parsed as floats
            if (((input.IndexOf(' ') == -1) && (values.Length == 2)
                 && float.TryParse(values[0], out number1) && float.TryParse(values[1], out number2)))
            {
                // check for divide by 0
                if (number2 == 0)
                    throw new InvalidOperationException("Divide by 0 occurred");

                // result here is simply number1 / number2;
                return number1 / number2;
            }

            // THREE VALUES
            float number1A, number2A, number3A;
            // "1/2" gives 0.5 in the form above. "30 1/2" gives 30.5, and "39\1/2" and "39/1/2"
            // give 39.5. A zero denominator throws instead of returning NaN, and "1 2" matches
            // neither form and gives NaN.
            if (values.Length == 3 &&
                float.TryParse(values[0], out number1A) &&
                float.TryParse(values[1], out number2A) &&
                float.TryParse(values[2], out number3A))
            {
                // check for divide by 0
                if (number3A == 0)
                    throw new InvalidOperationException("Divide by 0 occurred");

                // result here is simply number1 + (number2 / number3);
                return number1A + (number2A / number3A);
            }

            // if we didnt do anything else, spit back NaN (float's 'error' response)
            return float.NaN;
        }
        /// <summary>
        /// Returns Result, so unparsable input yields NaN and skipped input yields 0.
        /// </summary>
        public static implicit operator float(FractionalNumber number)
        {
            return number.Result;
        }
        public override string ToString()
        {
            return Result.ToString();
        }
    }
}
