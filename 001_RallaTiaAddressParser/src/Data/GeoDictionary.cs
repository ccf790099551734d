/*
 * Holds string lookup tables that map variant spellings to a normal form, filled by a subclass's
 * own Add calls or from a CSV resource, with a lookup that returns the input when no key matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RallaTia.AddressParser.Data
{
    internal class BaseDictionary : Dictionary<string, string>
    {
        public BaseDictionary()
        {
        }

        /// <summary>
        /// In each CSV row the first field is the key and the second the value; a one-field row
        /// maps to an empty string, later fields are ignored, semicolons become commas, and a
        /// repeated key makes Add throw.
        /// </summary>
        public BaseDictionary(string resourceName, bool generateKeys)
        {
            using (var reader = new CsvReader(resourceName))
            {
                foreach (string[] line in reader)
                {
                    if (line.Length == 1)
                    {
                        Add(line[0].Replace(';', ','), String.Empty);
                    }
                    else
                    {
                        Add(line[0].Replace(';', ','), line[1].Replace(';', ','));
                    }
                }
            }

            if (generateKeys)
            {
                GenerateKeys();
            }
        }

        /// <summary>
        /// Matching is exact and case-sensitive; a null value makes TryGetValue throw
        /// ArgumentNullException.
        /// </summary>
        public string Normalize(string value)
        {
            string normalized;

            if (TryGetValue(value, out normalized))
            {
                return normalized;
            }

            return value;
        }

        /// <summary>
        /// New keys are gathered first and added after the loop because changing a Dictionary while
        /// enumerating it throws; the list also keeps a value shared by several keys from being
        /// added twice.
        /// </summary>
        protected void GenerateKeys()
        {
            var generatedKeys = new List<string>();

            foreach (var pair in this)
            {
                if (!ContainsKey(pair.Value))
                {
                    if (!generatedKeys.Contains(pair.Value))
                    {
                        generatedKeys.Add(pair.Value);
                    }
                }
            }

            foreach (var pair in generatedKeys)
            {
                Add(pair, pair);
            }
        }
    }

    internal class CityAbbreviations : BaseDictionary
    {
         /// <summary>
         /// Keys are not generated here, so only keys listed in the CSV normalize.
         /// </summary>
         public CityAbbreviations() : base("RallaTia.AddressParser.Data.CSV.CityAbbreviations.csv", false)
         {
         }
    }
}
