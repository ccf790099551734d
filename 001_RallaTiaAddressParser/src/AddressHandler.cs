using System;
using System.Collections.Generic;
using System.Text;
using RallaTia.AddressParser.Data;
using System.Globalization;

namespace RallaTia.AddressParser
{
    /// <summary>
    /// Provides functionality which normalizes an Address (or DeliveryLine) by parsing it 
    /// into it's parts and then rebuilding the address according to the appropriate USPS 
    /// standards 
    /// </summary>
    public class AddressHandler
    {
        #region static readonly fields

        /// <summary>
        /// Commas, newlines and pipes all end an address section.
        /// </summary>
        private static readonly char[] _separators = new char[]
        {
            ',', '\n', '|'
        };
        /// <summary>
        /// These lookup tables are shared by every instance and built once, when the class is first
        /// used. The city tables load their CSV resources at that point.
        /// </summary>
        private static readonly StatesAndProvinces _statesAndProvinces = new StatesAndProvinces();
        private static readonly Directionals _directionals = new Directionals();
        private static readonly UnitTypes _unitTypes = new UnitTypes();
        private static readonly NonCityWords _nonCityWords = new NonCityWords();
        private static readonly UsCities _usCities = new UsCities();
        private static readonly CanadianCities _canadianCities = new CanadianCities();
        private static readonly CityAbbreviations _cityAbbreviations = new CityAbbreviations();

        #endregion

        #region nonstatic fields

        /// <summary>
        /// The parse state lives in instance fields, so one AddressHandler must not parse two
        /// addresses at the same time.
        /// </summary>
        private DeliveryLineHandler _deliveryLineParser;

        private string _recipient;
        private DeliveryLine _deliveryLine;
        private string _city;
        private string _stateProvince;
        private string _postalCode;
        private string _country;

        #endregion

        #region constructors

        /// <summary>
        /// Initializes a new instance of the AddressHandler class
        /// </summary>
        public AddressHandler()
        {
            _deliveryLineParser = new DeliveryLineHandler();
        }

        #endregion

        /// <summary>
        /// Both strings are parsed with this instance's state, one after the other.
        /// </summary>
        public bool Compare(string address1, string address2, CompareAddressOptions options)
        {
            Address parsedAddress1 = Parse(address1);
            Address parsedAddress2 = Parse(address2);

            return AddressComparer.Compare(parsedAddress1, parsedAddress2, options);
        }

        /// <summary>
        /// Compares two Address objects
        /// </summary>
        /// <param name="address1">Address to compare.</param>
        /// <param name="address2">Address to compare to.</param>
        /// <param name="options">Options that determine which values 
        /// the method uses when comparing.</param>
        /// <returns>True if the supplied values match, false if they do not.</returns>
        public static bool Compare(Address address1, Address address2, CompareAddressOptions options)
        {
            return AddressComparer.Compare(address1, address2, options);
        }

        /// <summary>
        /// Reformats the instance component of Address, resulting in a standardized Address
        ///  layout.
        /// </summary>
        /// <param name="originalAddress">The address string to parse.</param>
        /// <returns>A new Address object.</returns>
        public Address Parse(string originalAddress)
        {
            // A null or empty input gives an Address whose parts are all null.
            if (string.IsNullOrEmpty(originalAddress))
            {
                return new Address(null, null, null, null, null, null);
            }

            // Clears the results of the previous call, because the Contains and Parse helpers only
            // fill empty fields.
            _recipient = null;
            _deliveryLine = null;
            _city = null;
            _stateProvince = null;
            _postalCode = null;
            _country = null;

            List<string> addressSections = ParseIntoSections(originalAddress);

            // Sections are read from last to first, because the postal code, state and city are
            // expected at the end of an address.
            int sectionIndex = addressSections.Count - 1;

            while (sectionIndex > -1)
            {
                //see if there is a postal code there
                if (ParsePostalCode(addressSections, ref sectionIndex))
                {
                    //if found, decrement past that item so we don't parse it again
                    sectionIndex--;
                }

                if (sectionIndex == -1)
                {
                    break;
                }

                //see if there is a valid state
                if (ParseStateProvince(addressSections, ref sectionIndex))
                {
                    //if found, decrement past that item so we don't parse it again
                    sectionIndex--;
                }

                if (sectionIndex == -1)
                {
                    break;
                }

                //in some cases (a commune in France for example), the city will appear
                //after the state/province, so stop parsing for countries other than
                //the USA and Canada
                if (!string.IsNullOrEmpty(_country) && _country != "USA" && _country != "CANADA")
                {
                    break;
                }

                //see if there is a city
                if (ParseCity(addressSections, ref sectionIndex))
                {
                    //if found, decrement past that item so we don't parse it again
                    sectionIndex--;
                }

                if (sectionIndex == -1)
                {
                    break;
                }

                // While no postal code, state or city has been found, trailing sections are
                // skipped one at a time. Only section 0 then goes on to delivery-line parsing.
                if (_postalCode == null && _stateProvince == null && _city == null && sectionIndex > 0)
                {
                    sectionIndex--;
                    continue;
                }

                //see if there is a delivery line
                if (ParseDeliveryLine(addressSections, ref sectionIndex))
                {
                    //if found, decrement past that item so we don't parse it again
                    sectionIndex--;
                }

                if (sectionIndex == -1)
                {
                    break;
                }

                //if there is anything left, must be the recipient
                ParseRecipient(addressSections, ref sectionIndex);
                sectionIndex--;
            }

            return new Address(_recipient, _deliveryLine, _city, _stateProvince, _postalCode, _country);
        }
        
        //see if the string contains a postal code (ignores 'review'
        //indicators of C, E, Z, S, M, L)
        private bool ContainsPostalCode(string value)
        {
            switch (value.Length)
            {
                // Five digits form a US ZIP code, such as "15213".
                case 5:
                    if (StringHandler.IsAllDigits(value))
                    {
                        _postalCode = value;
                        _country = "USA";
                    }
                    break;
                // A Canadian code written without its space, such as "K1A0B1", gets a space
                // inserted and becomes "K1A 0B1".
                case 6:
                    if (char.IsLetter(value[0]) && char.IsDigit(value[1])
        && char.IsLetter(value[2]) && char.IsDigit(value[3])
        && char.IsLetter(value[4]) && char.IsDigit(value[5]))
                    {
                        _postalCode = value.Insert(3, " ");
                        _country = "CANADA";
                    }
                    break;
                case 7:
                    if (char.IsLetter(value[0]) && char.IsDigit(value[1])
        && char.IsLetter(value[2]) && value[3] == ' '
        && char.IsDigit(value[4]) && char.IsLetter(value[5])
        && char.IsDigit(value[6]))
                    {
                        _postalCode = value;
                        _country = "CANADA";
                    }
                    break;
                // Nine digits become a ZIP+4 code, so "152131234" becomes "15213-1234".
                case 9:
                    if (StringHandler.IsAllDigits(value))
                    {
                        _postalCode = value.Insert(5, "-");
                        _country = "USA";
                    }
                    break;
                case 10:
                    // Allows a space in place of the dash, so "15213 1234" becomes "15213-1234".
                    string dashedValue = value.Replace(' ', '-');
                    if (dashedValue[5] == '-' && StringHandler.IsAllNumeric(dashedValue))
                    {
                        _postalCode = dashedValue;
                        _country = "USA";
                    }
                    break;
            }

            //not found yet, see if the value starts with a 5-digit ZIP code
            //followed by other characters
            if (_postalCode == null && value.Length > 5 && StringHandler.IsAllDigits(value.Substring(0, 5)))
            {
                _postalCode = value.Substring(0, 5);
                _country = "USA";
            }

            return _postalCode != null;
        }

        //see if we can find a city at the supplied index in the address sections.
        private bool ParseCity(List<string> addressSections, ref int sectionIndex)
        {
            // Periods are removed first, so "ST. LOUIS" is read as "ST LOUIS".
            string[] words = StringHandler.GetWords(addressSections[sectionIndex].Replace(".", string.Empty));

            //if only one word, we must assume it's the city
            if (words.Length == 1)
            {
                // A single word is used as it stands in the section, periods included, not in its
                // stripped form.
                _city = addressSections[sectionIndex];
                return true;
            }

            //do we have any numeric values the section?
            bool hasNumber = false;
            foreach (string word in words)
            {
                if (StringHandler.IsNumber(word))
                {
                    hasNumber = true;
                    break;
                }
            }

            //if no numeric values and this isn't the first section, see if our 
            //values contain a directional. If so, must be an oddball address like 
            //"Rr 8 Box 32, Cs, N, Me 04607"
            if (!hasNumber && sectionIndex > 0)
            {
                if (_directionals.ContainsKey(words[0]))
                {
                    string cityWithDirectional = StringHandler.ConcatWords(words, 0);
                    //if the words including the directional are not a valid city, then move
                    //the directional to the previous section
                    if (!((_country == "CANADA" && _canadianCities.ContainsKey(cityWithDirectional)) ||
                        (_usCities.ContainsKey(cityWithDirectional))))
                    {
                        // Moves the directional onto the end of the previous section, so "CS, N"
                        // stays with the street side. A known city such as "NORTH ADAMS" keeps its
                        // directional.
                        addressSections[sectionIndex - 1] = addressSections[sectionIndex - 1] + " " + words[0];
                        addressSections[sectionIndex] = StringHandler.ConcatWords(words, 1);
                    }
                }

                _city = addressSections[sectionIndex];
                return true;
            }

            //if only two words, we must assume the first word is the street direction
            //and the second is the street name. This eliminates false city values for
            //inexact address matches like "1 Apple St, Pittsburgh"
            if (hasNumber && words.Length == 2)
            {
                return false;
            }

            //if numeric but no suffix at all, this isn't a city
            if (StringHandler.IsNumber(words[words.Length - 1]))
            {
                return false;
            }

            // When there is a number, the first two words are taken to be the street number and
            // name, so the city search starts at the third word.
            int startIndex = hasNumber ? 2 : 0;

            //first see if we can find non-city words that might precede the city name
            //(such as "Suite 3" or "PMB 121")
            for (int i = words.Length - 2; i > 1; i--)
            {
                if (_nonCityWords.ContainsKey(words[i]) || StringHandler.IsAllNumeric(words[i]))
                {
                    startIndex = i + 1;
                    //corner case.  When there are delivery-line type numbers, sometimes
                    //we will hit this check and the second is a combination of a unit
                    //type and "A", which is a valid word for second portion of the 
                    //city name.  Check for this case
                    if (_unitTypes.ContainsKey(words[i]) && words[i + 1].Length == 1)
                    {
                        startIndex++;
                    }
                    break;
                }
            }

            //normalize the rest of the words we will look at
            for (int i = startIndex; i < words.Length - 1; i++)
            {
                words[i] = _cityAbbreviations.Normalize(words[i]);
            }

            //found it, now find city starting at the number we just found 
            //and working backwards and break out the pre portion of the 
            //full address section if needed
            for (int i = startIndex; i < words.Length - 1; i++)
            {
                // Tries the longest possible ending first, so "NORTH FLUSHING" is preferred to
                // "FLUSHING".
                string possibleCity = StringHandler.ConcatWords(words, i);
                if ((_country == "CANADA" && _canadianCities.ContainsKey(possibleCity)) ||
                    (_usCities.ContainsKey(possibleCity)))
                {
                    _city = possibleCity;
                    //always want to break it apart since we weren't terribly sure the word
                    //in the 2nd position from the end was a citie (such as "Flushing," in 
                    //"1450 Avalon Park Dr, N Flushing, Maine 04436"
                    StringHandler.BreakApartListItem(addressSections, sectionIndex, i);
                    sectionIndex++;
                    return true;
                }
            }

            //didn't find anything. We'll use the 2nd to the last word as the city
            //break apart the pre section if needed
            _city = StringHandler.BreakApartListItem(addressSections, sectionIndex, words.Length - 1);
            sectionIndex++;
            return true;
        }

        //see if we can find a delivery line at the supplied index in the address sections.
        private bool ParseDeliveryLine(List<string> addressSections, ref int sectionIndex)
        {
            //dose the first word of the address section look like a unit type? if so, must be
            //formatting like "Apt 8, 1905 Colonial Dr"
            if (_unitTypes.ContainsKey(StringHandler.GetFirstWord(addressSections[sectionIndex])) && sectionIndex > 0)
            {
                addressSections[sectionIndex - 1] = addressSections[sectionIndex - 1] + " " + addressSections[sectionIndex];
                addressSections.RemoveAt(sectionIndex);
                sectionIndex = sectionIndex - 1;
            }

            string addressLines = addressSections[sectionIndex];

            // Adds one earlier section at a time until something parses as a delivery line, so a
            // street split over several sections is still found.
            for (int index = sectionIndex; index > -1; index--)
            {
                // Canadian addresses are parsed with ParseType.UseMultiLine. Other addresses use
                // ParseType.None.
                DeliveryLine newDeliveryLine = _deliveryLineParser.Parse(addressLines, _country == "CANADA" ? ParseType.UseMultiLine : ParseType.None, false);

                //have to pick something to look for that's present in street addresses
                //but not HCs.
                if (newDeliveryLine.StreetNumber != null || newDeliveryLine.Suffix != null ||
                    newDeliveryLine.AddressType != AddressType.Street)
                {
                    _deliveryLine = newDeliveryLine;
                    // The joined sections are not removed. Setting sectionIndex to the first
                    // section used lets the caller step past them.
                    sectionIndex = index;
                    //Normally when we get an address like 'A John Smith, 418 S Main Ave A, or similar
                    //our street name will end up the last 'A'.  If we have this situation, we must
                    //restore the 'A John Smith.'
                    if (_deliveryLine.ExtraAtStart != null)
                    {
                        // Puts the leftover leading text back as its own section, so that it can
                        // become the recipient.
                        addressSections.Insert(index, _deliveryLine.ExtraAtStart);
                        _deliveryLine.ExtraAtStart = null;
                        sectionIndex++;
                    }
                    return true;
                }

                if (index > 0)
                {
                    addressLines = addressSections[index - 1] + " " + addressLines;
                }
            }
            // When nothing parses, _deliveryLine stays null and sectionIndex is unchanged.
            return false;
        }
        
        private static List<string> ParseIntoSections(string originalAddress)
        {
            List<string> list = new List<string>();

            // Upper-casing here lets every later lookup match the upper-case dictionary keys.
            list.InsertRange(0, originalAddress.ToUpper(CultureInfo.CurrentCulture)
                .Split(_separators, StringSplitOptions.RemoveEmptyEntries));

            int i = list.Count - 1;

            // Works backwards, so removing or merging an item does not shift the items still to be
            // visited.
            while (i > -1)
            {
                list[i] = list[i].Trim();
                if (string.IsNullOrEmpty(list[i]))
                {
                    // Blank sections are dropped.
                    list.RemoveAt(i);
                    i--;
                }
                else
                {
                    // Collapses runs of whitespace inside the section to single spaces.
                    List<string> sectionWords = new List<string>(StringHandler.GetWords(list[i]));
                    int j = 0;
                    while (j < sectionWords.Count)
                    {
                        sectionWords[j] = sectionWords[j].Trim();
                        if (string.IsNullOrEmpty(sectionWords[j]))
                        {
                            sectionWords.RemoveAt(j);
                        }
                        else
                        {
                            j++;
                        }
                    }

                    list[i] = string.Join(" ", sectionWords.ToArray());
                    // A section that is only a number is joined to the front of the next section.
                    // For example, "123" and "MAIN ST" give "123 MAIN ST".
                    if (sectionWords.Count == 1 && StringHandler.IsNumber(sectionWords[0]) && i < list.Count - 1)
                    {
                        list[i + 1] = sectionWords[0] + " " + list[i + 1];
                        list.RemoveAt(i);
                    }
                    else
                    {
                        // A section that starts with "INC" or "INC." belongs to the company name
                        // before it. "INC" is moved to the end of the previous section, and the
                        // section is removed if nothing is left.
                        if (sectionWords[0].Replace(".", string.Empty) == "INC" && i > 0)
                        {
                            list[i - 1] = list[i - 1] + " INC";
                            list[i] = StringHandler.ConcatWords(sectionWords.ToArray(), 1);
                            if (string.IsNullOrEmpty(list[i]))
                            {
                                list.RemoveAt(i);
                            }
                        }

                        i--;
                    }
                }
            }

            return list;
        }

        //see if we can find a postal code at the supplied index in the address sections.
        //looks for PO Box number inside postal code, too
        private bool ParsePostalCode(List<string> addressSections, ref int sectionIndex)
        {
            string[] words = StringHandler.GetWords(addressSections[sectionIndex]);
            // Holds how many words the postal code used, 1 or 2, when the words before it are
            // split off.
            int indexBackOffset = 1; //how much we have to move for start    
            int i;
            for (i = words.Length - 1; i > -1; i--)
            {
                // Only words with at least two digits are tried as postal codes.
                if (StringHandler.GetNumericPortion(words[i]).Length > 1)
                {
                    if (ContainsPostalCode(words[i]))
                    {
                        break;
                    }
                    //try two words if we have any whitespace issues
                    if ((words[i].Length == 4) || (words[i].Length == 5 &&
                                                   words[i].StartsWith("-", StringComparison.CurrentCulture)))
                    {
                        if (i > 0 && ContainsPostalCode(words[i - 1] + words[i]))
                        {
                            i--;
                            indexBackOffset = 2;
                            break;
                        }
                    }
                    // Joins the two halves of a Canadian code, so "K1A" and "0B1" give "K1A0B1".
                    if (words[i].Length == 3 && i > 0 && ContainsPostalCode(words[i - 1] + words[i]))
                    {
                        i--;
                        indexBackOffset = 2;
                        break;
                    }
                }
                else if (_statesAndProvinces.ContainsKey(words[i]))
                    return false;
                // Stops scanning at a state word, so digits before the state are never read as a
                // postal code.
                if (i > 0 && _statesAndProvinces.ContainsKey(words[i - 1]))
                {
                    break;
                }
            }

            //a single word without a postal code following a state/province section:
            //step back to the state/province section
            if (words.Length == 1 && _postalCode == null && sectionIndex > 0 && 
                _statesAndProvinces.ContainsKey(addressSections[sectionIndex - 1]))
            {
                sectionIndex--;
                return false;
            }

            //see if we have a PO Box sitting inside a postal code section. For example: 01805-01234
            if (i > 0)
            {
                StringHandler.BreakApartListItem(addressSections, sectionIndex, i, indexBackOffset);
                sectionIndex++;
                // When no code was found, the index goes back to undo the increment, so the
                // section is looked at again.
                if (_postalCode == null)
                {
                    sectionIndex--;
                }
            }

            return _postalCode != null;
        }

        //just add remaining sections back together as the recipient
        private bool ParseRecipient(List<string> addressSections, ref int sectionIndex)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(addressSections[sectionIndex]);
            // Sections are joined from 0 up to sectionIndex with ", ", so their original order is
            // kept.
            for (int i = sectionIndex - 1; i > -1; i--)
            {
                sb.Insert(0, ", ");
                sb.Insert(0, addressSections[i]);
            }
            sectionIndex = 0;

            _recipient = sb.ToString();
            return true;
        }

        //see if we can find a state/province at the supplied index in the address sections
        private bool ParseStateProvince(List<string> addressSections, ref int sectionIndex)
        {
            string[] words = StringHandler.GetWords(addressSections[sectionIndex]);

            // Tries the last four words, then three, two and one, so the longest state name wins.
            // "NEW YORK" is tried before "YORK".
            for (int i = words.Length < 4 ? words.Length : 4; i > 0; i--)
            {
                string possibleState = StringHandler.ConcatWordsFromEnd(words, i);

                string normalized;
                if (_statesAndProvinces.TryGetValue(possibleState, out normalized))
                {
                    _stateProvince = normalized;
                    // When the state is only the end of the section, the section is split. The
                    // state becomes its own section, the words before it are inserted ahead, and
                    // sectionIndex moves to the state.
                    if (possibleState != addressSections[sectionIndex])
                    {
                        addressSections[sectionIndex] = _stateProvince;
                        addressSections.Insert(sectionIndex, string.Join(" ", words, 0, words.Length - i));
                        sectionIndex++;
                    }
                    break;
                }
            }

            // The country follows from the state only when the postal code did not already set it.
            if (_stateProvince != null && _country == null)
            {
                if (_statesAndProvinces.IsCanadianProvince(_stateProvince))
                {
                    _country = "CANADA";
                }
                else
                {
                    _country = "USA";
                }
            }

            return _stateProvince != null;
        }

    }
}
