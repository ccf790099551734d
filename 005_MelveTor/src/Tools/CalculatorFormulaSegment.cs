/*
 * Serializable record of one formula segment: an integer location, a string value and a
 * one-character type, set together by the constructor and changeable through properties.
 */
using System;

namespace MelveTor.Tools
{
    /// <summary>
    /// Marks the class for runtime serialization, so the three private fields below are what gets
    /// serialized.
    /// </summary>
    [Serializable]
    
    /// <summary>
    /// Class to store the formula segment
    /// </summary>
    public class CalculatorFormulaSegment
    {
        public int Location
        {
            get { return _Location; }
            set
            {
                if (_Location == value)
                {
                    return;
                }
                _Location = value;
            }
        }

        public string FormulaValue
        {
            get { return _FormulaValue; }
            set
            {
                if (_FormulaValue == value)
                {
                    return;
                }
                _FormulaValue = value;
            }
        }

        public char Type
        {
            get { return _Type; }
            set
            {
                if (_Type == value)
                {
                    return;
                }
                _Type = value;
            }
        }


        private int _Location;
        private string _FormulaValue = "";
        /// <summary>
        /// The defaults of empty string and 'N' are overwritten by the only constructor, which
        /// copies its arguments unchecked, so a null formulaValue stays null.
        /// </summary>
        private char _Type = 'N';
        /// <summary>
        /// Constructor
        /// </summary>
        public CalculatorFormulaSegment(int location, string formulaValue, char type)
        {
            _Location = location;
            _FormulaValue = formulaValue;
            _Type = type;
        }
    }
}
