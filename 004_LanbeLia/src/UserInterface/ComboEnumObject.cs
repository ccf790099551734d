/*
 * Wraps one enum member with a running index and display text. It also fills a combo box with one
 * wrapper per member of an enum type, binding DisplayString as the shown text and EnumValue as the
 * selected value.
 */
using System;
using System.Collections.Generic;
using LanbeLia.Controls.Common;
using MelveTor.Interfaces;

namespace LanbeLia.UserInterface
{
    public class ComboEnumObject
    {
        private object _EnumObject;
        public object EnumObject
        {
            get { return _EnumObject; }
            set
            {
                if (_EnumObject == value)
                    return;

                _EnumObject = value;

            }
        }

        /// <summary>
        /// Position of the member in Enum.GetValues order, not the enum's underlying number.
        /// </summary>
        private int _EnumValue;
        public int EnumValue
        {
            get { return _EnumValue; }
            set
            {
                if (_EnumValue == value)
                    return;

                _EnumValue = value;

            }
        }

        private string _DisplayString = "";
        public string DisplayString
        {
            get { return _DisplayString; }
            set
            {
                if (_DisplayString == value)
                    return;

                _DisplayString = value;

            }
        }

        public ComboEnumObject(object enumObject, int enumValue, string displayString)
        {
            _EnumObject = enumObject;
            _EnumValue = enumValue;
            _DisplayString = displayString;
        }

        /// <summary>
        /// T must be an enum type, or Enum.GetValues throws ArgumentException. getStringEnum
        /// receives each member's name. For an enum with Low = 5 and High = 10, the entries get
        /// EnumValue 0 and 1, so the combo's SelectedValue is a position, not 5 or 10.
        /// </summary>
        public static void FillComboWithEnumObject<T>(BComboBox comboBox, GetStringEnum getStringEnum)
        {           
            List<ComboEnumObject> comboList = new List<ComboEnumObject>();
            int i = 0;
            foreach (T enumValue in Enum.GetValues(typeof(T)))
            {
                comboList.Add(new ComboEnumObject(enumValue, i, getStringEnum(enumValue.ToString())));
                i += 1;
            }
            // These strings must match the wrapper's property names, because data binding looks
            // them up by name.
            comboBox.DisplayMember = "DisplayString";
            comboBox.ValueMember = "EnumValue";
            comboBox.DataSource = comboList;
        
        }

    }
}
