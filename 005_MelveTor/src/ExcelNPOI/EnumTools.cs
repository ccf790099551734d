using System;
using System.Collections.Generic;

using System.Linq;

namespace MelveTor.ExcelNPOI
{
    public class EnumTools
    {
        /// <summary>
        /// Convenience method for enums to wrap it around a generic list type that can easily be converted to client side select lists
        /// </summary>
        /// <param name="enumType"></param>
        /// <param name="indexBased">If true the values are the numeric values of the enumerator</param>
        /// <param name="nullableAllowed">Inserts a true null for the first element if true</param>
        /// <param name="alphabetize">Alphabetize the list</param>
        /// <returns></returns>
        public static List<BralanorSelectListItem> GetSelectListItems(Type enumType, bool indexBased = true, bool nullableAllowed = false, bool alphabetize = false, Enum parentTypeEnumForFilter = null)
        {
            var retList = new List<BralanorSelectListItem>();

            foreach (Enum operation in Enum.GetValues(enumType).Cast<Enum>().OrderBy(e => e.ToType<int>()))
            {
                var v = operation.ToString();

                BralanorSelectListItem listItem = new BralanorSelectListItem()
                {
                    Text = v,
                    Selected = false
                };

                if (indexBased)
                {
                    listItem.Value = operation.ToType<int>();
                }
                else
                {
                    listItem.Value = v;
                }

                retList.Add(listItem);
            }

            if (alphabetize)
            {
                retList.Sort((left, right) => { return left.Text.CompareTo(right.Text); });
            }

            if (nullableAllowed)
            {
                // The blank choice is added after sorting, so it always stays first.
                retList.Insert(0, new BralanorSelectListItem()
                {
                    Text = " ",
                    Value = null
                });
            }

            return retList;
        }


    }
}
