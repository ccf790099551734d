/*
 * Splits one free-form street address line into a number prefix, a numeric street number, a
 * pre-direction, a street name, a suffix, a post-direction and a unit, and turns those parts back
 * into display and sort strings. Parse rewrites the raw text with a chain of regex fixes, passes
 * it to DeliveryLineHandler, may parse it again several times with adjusted input, and then
 * patches the parsed fields; it also calls itself, directly and through
 * TryFixForDirectionalInStreetName. Three formatting flags are set in the constructor and passed
 * on to every nested parse and to CreateDisplayString. Each escape helper inserts markers before
 * parsing, and its matching unescape helper removes them from the finished fields, so the two must
 * be used as a pair.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using System.Data.SqlClient;
using System.Data;

using System.Text;
using System.ServiceModel;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Xml.Serialization;

using RallaTia.AddressParser;

using MelveTor.Data;
using MelveTor;


namespace MelveTor.Data.Address
{
    /// <summary>
    /// Holds one parsed address line. Every string part is trimmed when set and defaults to empty,
    /// and StreetNumber is 0 when no numeric number was found.
    /// </summary>
    public class AddressLine
    {
        private string _StreetNumberPrefix = string.Empty;
        public string StreetNumberPrefix
        {
            get { return _StreetNumberPrefix; }
            set
            {
                // Clean turns null into empty and trims, so these properties never return null and
                // later Replace calls on them need no null check.
                string theNewValue = Clean(value);
                if (_StreetNumberPrefix == theNewValue)
                    return;
                _StreetNumberPrefix = theNewValue;
            }
        }

        /// <summary>
        /// A float, so fractional numbers read through FractionalNumber fit. A value of 0 means
        /// there is no number, and display strings leave it out.
        /// </summary>
        private float _StreetNumber = 0;
        public float StreetNumber
        {
            get { return _StreetNumber; }
            set
            {
                if (_StreetNumber == value)
                    return;

                _StreetNumber = value;
            }
        }

        /// <summary>
        /// Appends "zzz" to each match. In Parse, unit-designation words inside a parsed street
        /// name get this suffix before a second parse, and "zzz" is then removed from the second
        /// parse's street name.
        /// </summary>
        private static MatchEvaluator matchEvaluator = new MatchEvaluator(matching => string.Format("{0}zzz", matching.Value));

        /// <summary>
        /// Set only by the constructor. postFixDirectional moves the pre-direction behind the
        /// suffix in CreateDisplayString, usePostDirectional is read when
        /// TryFixForDirectionalInStreetName parses again, and grid formatting pads the street
        /// number.
        /// </summary>
        private bool postFixDirectionalWhenStreetNameIsNumeric;
        private bool usePostDirectional;
        private bool useGridAddressFormatting;
        private string _StreetDirection = string.Empty;
        public string StreetDirection
        {
            get { return _StreetDirection; }
            set
            {
                string theNewValue = Clean(value);
                if (_StreetDirection == theNewValue)
                    return;
                _StreetDirection = theNewValue;
            }
        }

        private string _StreetName = string.Empty;
        public string StreetName
        {
            get { return _StreetName; }
            set
            {
                string theNewValue = Clean(value);
                if (_StreetName == theNewValue)
                    return;
                _StreetName = theNewValue;
            }
        }

        private string _StreetSuffix = string.Empty;
        public string StreetSuffix
        {
            get { return _StreetSuffix; }
            set
            {
                string theNewValue = Clean(value);
                if (_StreetSuffix == theNewValue)
                    return;
                _StreetSuffix = theNewValue;
            }
        }

        private string _StreetPostDirection = string.Empty;
        public string StreetPostDirection
        {
            get { return _StreetPostDirection; }
            set
            {
                string theNewValue = Clean(value);
                if (_StreetPostDirection == theNewValue)
                    return;
                _StreetPostDirection = theNewValue;
            }
        }


        private string _UnitOrApt = string.Empty;
        public string UnitOrApt
        {
            get { return _UnitOrApt; }
            set
            {
                string theNewValue = Clean(value);
                if (_UnitOrApt == theNewValue)
                    return;
                _UnitOrApt = theNewValue;
            }
        }

        /// <summary>
        /// Parse creates its results through this constructor and forwards its flags. A bare
        /// instance has empty parts and number 0, which is also what Parse returns when the parser
        /// recognises nothing.
        /// </summary>
        public AddressLine(bool postFixDirectionalWhenStreetNameIsNumeric, bool usePostDirectional, bool useGridAddressFormatting = false)
        {
            this.postFixDirectionalWhenStreetNameIsNumeric = postFixDirectionalWhenStreetNameIsNumeric;
            this.usePostDirectional = usePostDirectional;
            this.useGridAddressFormatting = useGridAddressFormatting;
        }

        /// <summary>
        /// Returns a new AddressLine and treats null input as empty. The steps below rewrite
        /// addressString in order, and later steps test the text that earlier steps produced, so
        /// reordering them changes the results. Every nested Parse call receives these flags
        /// unchanged.
        /// </summary>
        public static AddressLine Parse(string addressString, bool postFixDirectionalWhenStreetNameIsNumeric, bool usePostDirectional, bool useGridAddressFormatting = false, bool useUnitDesignationAddressParsing = false, bool preserveAddressDirectionalWhenParsing = false)
        {
            if (addressString == null)
                addressString = string.Empty;

            // EAST, WEST, NORTH and SOUTH become longer marked words before any other rewriting,
            // so the parser does not see them as those words. UnEscapeDirectionals removes the
            // markers from the fields near the end.
            if (preserveAddressDirectionalWhenParsing)
                addressString = EscapeDirectionals(addressString);

            // A trailing hyphen is cut off for parsing. If UnitOrApt ends up non-empty, the hyphen
            // is added back to it just before the return, so a unit "4" becomes "4-".
            bool detectedTrailingHyphen = !addressString.IsNullOrEmpty() && addressString.Substring(addressString.Length - 1, 1) == "-";
            if (detectedTrailingHyphen)
                addressString = addressString.Substring(0, addressString.Length - 1);

            //Remove extra spaces in hyphenated numbers first
            while (Regex.IsMatch(addressString, "(\\s)(\\-)", RegexOptions.IgnoreCase))
            {
                // Each pass matches one whitespace character directly before a hyphen, so length
                // is 1 and that space is deleted. The loop repeats until none is left, so "12
                // -14" becomes "12-14".
                Match match2 = Regex.Match(addressString, "(\\s)(\\-)", RegexOptions.IgnoreCase);
                var index = match2.Groups[2].Index;
                var index2 = match2.Groups[1].Index;
                int length = index - index2;
                addressString = addressString.Remove(index2, length);
            }

            // Removes a single whitespace character after a hyphen when a non-space follows, so
            // "12- 14" becomes "12-14". A hyphen followed by two spaces does not match and is left
            // unchanged.
            while (Regex.IsMatch(addressString, "(\\-)(\\s)([^\\s])", RegexOptions.IgnoreCase))
            {
                Match matchHyphSp = Regex.Match(addressString, "(\\-)(\\s)([^\\s])", RegexOptions.IgnoreCase);
                var indexHyph = matchHyphSp.Groups[2].Index;
                var indexSp = matchHyphSp.Groups[3].Index;
                int length = indexSp - indexHyph;
                addressString = addressString.Remove(indexHyph, length);
            }

            // A number range becomes two space-separated numbers: "12-14 MAIN" becomes "12 14
            // MAIN". The first digits must sit at the start or after a non-word character, so
            // "A12-14" is not matched.
            while (Regex.IsMatch(addressString, "(^|\\W)([0-9]+)(\\-)([0-9]+)", RegexOptions.IgnoreCase))
            {
                var indexDash = Regex.Match(addressString, "(^|\\W)([0-9]+)(\\-)([0-9]+)", RegexOptions.IgnoreCase).Groups[3].Index;
                var replacementString = new StringBuilder(addressString);
                replacementString[indexDash] = ' ';
                addressString = replacementString.ToString();
            }

            bool atFlagHub = false;

            // "#-" before a unit value has its "#" replaced by "APT", so "#-4" becomes "APT-4".
            // atFlagHub records this so that "APT" in the final unit is turned back into "#".
            if (Regex.IsMatch(addressString, "(\\#)(\\-)([0-9a-zA-Z]+)", RegexOptions.IgnoreCase))
            {
                var indexHypen = Regex.Match(addressString, "(\\#)(\\-)([0-9a-zA-Z]+)", RegexOptions.IgnoreCase).Groups[1].Index;

                var replacementString = new StringBuilder(addressString);
                replacementString.Remove(indexHypen, 1);
                replacementString.Insert(indexHypen, "APT");

                addressString = replacementString.ToString();
                atFlagHub = true;
            }

            bool wasAddingStLookUp = false;
            // Text ending in "M-" and two digits, such as "M-55", gets " ST" appended so it can be
            // parsed. wasAddingStLookUp later keeps that added suffix out of the result.
            if (Regex.IsMatch(addressString, @"\bM\-\d\d$", RegexOptions.IgnoreCase))
            {
                addressString = addressString += " ST";
                wasAddingStLookUp = true;
            }
            // Text that starts with a direction and "N Mile", or with an ordinal such as "5TH
            // AVE", gets "0 " put in front so the parser sees a number first. A street number of 0
            // is later left out of the display string.
            if (Regex.IsMatch(addressString, "^[N,S,E,W] [0-9]+ Mile", RegexOptions.IgnoreCase) || Regex.IsMatch(addressString, "^[0-9]+(ST|ND|RD|TH) ?(ST|AVE)?", RegexOptions.IgnoreCase))
            {
                addressString = addressString.Insert(0, "0 ");
            }

            // A leading token such as "311E91" gets a space after its first letter. In "311E91
            // ST", the loop finds 'E' at index 3 and inserts a space at index 4, giving "311E 91
            // ST".
            if (Regex.IsMatch(addressString, "^[0-9]+[NSEW][0-9]+ ", RegexOptions.IgnoreCase))
            {
                var firstSpace = addressString.IndexOf(' ');

                for (int i = 0; i < firstSpace; i++)
                {
                    if (char.IsLetter(addressString[i]))
                    {
                        addressString = addressString.Insert(i + 1, " ");
                        break;
                    }
                }
            }

            // When this inserts a backtick, the returned flag makes UnEscapeForNoInStreetName
            // remove it from the result.
            bool escaped = EscapeForNoInStreetName(ref addressString);
            string tempStreetNumberPrefix = string.Empty;
            // A first token that mixes digits and letters becomes the number prefix and is cut
            // from the text: "12B MAIN ST" leaves prefix "12B" and text "MAIN ST". Without a space
            // nothing is moved.
            if (Regex.IsMatch(addressString, "(^[0-9]+[a-zA-Z]+)|(^[a-zA-Z]+[0-9]+)"))
            {
                int indexOfBlank = addressString.IndexOf(' ');
                if (indexOfBlank > 0)
                {
                    tempStreetNumberPrefix = addressString.Substring(0, indexOfBlank);
                    addressString = addressString.Substring(indexOfBlank + 1);
                }

            }

            // Removes spaces from a trailing run that starts with a digit after a suffix. For "
            // ST", Index + 3 is the end of the suffix, so "MAIN ST 4 B" becomes "MAIN ST 4B".
            if (Regex.IsMatch(addressString, " (RD|DR|LN|ST|AVE) [0-9][0-9-a-zA-Z ]+$", RegexOptions.IgnoreCase))
            {
                Match mSuffix = Regex.Match(addressString, " (RD|DR|LN|ST|AVE) [0-9][0-9-a-zA-Z ]+$", RegexOptions.IgnoreCase);
                addressString = addressString.Substring(0, mSuffix.Index + 3) + " " + addressString.Substring(mSuffix.Index + 3, mSuffix.Length - 3).Replace(" ", "");

            }

            // The last space in a trailing "# letters digits" run is removed, so "# APT 4" becomes
            // "# APT4".
            if (Regex.IsMatch(addressString, "# [a-zA-Z]+[ ][0-9]+$"))
            {
                addressString = addressString.Remove(addressString.LastIndexOf(' '), 1);
            }

            // Number, direction and ordinal with no suffix, such as "100 N 5TH", get " ST"
            // appended for parsing. As above, the suffix is then left empty in the result.
            if (Regex.IsMatch(addressString, "^[0-9]+ [N,S,E,W]{1,2} [0-9]+(ST|ND|RD|TH)$", RegexOptions.IgnoreCase))
            {
                addressString = addressString += " ST";
                wasAddingStLookUp = true;
            }

            // A trailing building number written as BLD or BLG is rewritten to "BLDG ", so "BLD4"
            // becomes "BLDG 4".
            if (Regex.IsMatch(addressString, "BLD([ ])?[0-9]+$", RegexOptions.IgnoreCase))
            {
                addressString = addressString.Replace("BLD", "BLDG ");
            }

            if (Regex.IsMatch(addressString, "BLG([ ])?[0-9]+$", RegexOptions.IgnoreCase))
            {
                addressString = addressString.Replace("BLG", "BLDG ");
            }

            //"EXT" abreviation for extension is treated as a part of the street name in the address parser. We look for the pattern and lookup the address without the EXT
            //It was also considered part of the street address, but it usually can be regarded as unit #.
            string extensionNum = string.Empty;
            string tempStreetName = string.Empty;
            if (Regex.IsMatch(addressString, "((ST(REET)?)|(AVE(NUE)?)) EXT$", RegexOptions.IgnoreCase))
            {
                addressString = addressString.TrimEnd(" EXT");
                // The EXT word is stripped before parsing and later replaces the parsed unit
                // number as "EXT".
                extensionNum = "EXT";
            }

            if (Regex.IsMatch(addressString, "C STREET RD", RegexOptions.IgnoreCase))
            {
                // After parsing, the street name is forced to "C STREET", and a parsed unit of "C"
                // is cleared further down.
                tempStreetName = "C STREET";
            }

            DeliveryLineHandler parser = new DeliveryLineHandler();
            // Every parse and re-parse below uses this one parser instance and the
            // StandardizeWithoutBasicCorrection mode. A null result returns an empty AddressLine
            // that keeps the same flags.
            DeliveryLine SuggestedDL = parser.Parse(addressString, ParseType.StandardizeWithoutBasicCorrection, true);

            if (SuggestedDL == null) // could not find an Address
                return new AddressLine(postFixDirectionalWhenStreetNameIsNumeric, usePostDirectional, useGridAddressFormatting: useGridAddressFormatting);

            string tempStreetSuffix = string.Empty;
            // With unit-designation parsing on, and when the parser found a unit type: words such
            // as "suite" or "lot" in the parsed street name get "zzz" in the input. The text is
            // parsed again, and that parse's street name, with "zzz" removed, overrides the name.
            if (useUnitDesignationAddressParsing)
            {
                var unitDesignationList = "\\bapartment|basement|building|department|floor|front|hanger|key|lobby|lot|lower|office|penthouse|pier|rear|room|side|slip|space|stop|suite|trailer|unit|upper\\b";
                if (SuggestedDL.UnitType.HasNonWhiteSpaceValue())
                {
                    if (Regex.IsMatch(SuggestedDL.StreetName, unitDesignationList, RegexOptions.IgnoreCase))
                    {
                        var MatchStreetName = SuggestedDL.StreetName;
                        var MatchReplacementText = Regex.Replace(MatchStreetName, unitDesignationList, matchEvaluator, RegexOptions.IgnoreCase);
                        var replacedString = Regex.Replace(addressString, MatchStreetName, MatchReplacementText, RegexOptions.IgnoreCase);
                        SuggestedDL = parser.Parse(replacedString, ParseType.StandardizeWithoutBasicCorrection, true);
                        tempStreetName = Regex.Replace(SuggestedDL.StreetName, "zzz", "", RegexOptions.IgnoreCase);
                    }
                }
                // Also only with this flag: input that contains "PK", and that the parser expanded
                // to the suffix "PARK", is reported with the suffix "PIKE".
                if (Regex.IsMatch(addressString, "PK", RegexOptions.IgnoreCase) && SuggestedDL.Suffix == "PARK")
                {
                    tempStreetSuffix = "PIKE";
                }
            }

            // The character class leaves out E, N, S and W, so this finds a single trailing letter
            // that is not a direction letter, as in "12 MAIN ST B".
            string patternEndWithSpaceADF = " [a-df-mo-rt-vx-zA-DF-MO-RT-VX-Z]$";
            Match mEndWithSpaceADF = Regex.Match(addressString, patternEndWithSpaceADF);
            // Captures.Count is 1 only when the match succeeded.
            if (mEndWithSpaceADF.Captures.Count == 1)
            {
                // The text is parsed again without the trailing letter. The letter is treated as a
                // unit if the first parse left extra text at the end, if both parses print the
                // same, or if only the shorter text yields a suffix.
                DeliveryLine SuggestedDLEndWithSpaceADF = parser.Parse(addressString.TrimEnd(mEndWithSpaceADF.Value), ParseType.StandardizeWithoutBasicCorrection, true);
                if (SuggestedDL.ExtraAtEnd.HasValue() || (SuggestedDLEndWithSpaceADF != null                           // SC1407
                                                          && (SuggestedDLEndWithSpaceADF.ToString() == SuggestedDL.ToString() // BS12 
                                                          || SuggestedDL.Suffix.IsNullOrEmpty() && SuggestedDLEndWithSpaceADF.Suffix.HasValue())))  // SH1438
                {
                    // Length - 1 removes only the letter and keeps the space before it, so "12
                    // MAIN ST B" becomes "12 MAIN ST Apt. B", which is then parsed again.
                    addressString = addressString.Substring(0, addressString.Length - 1) + "Apt. " + addressString.Last();
                    SuggestedDL = parser.Parse(addressString, ParseType.StandardizeWithoutBasicCorrection, true);
                }
            }

            // When the parser takes an ordinal such as "5TH" as the street number, "0 " is put in
            // front and the text is parsed again, so the ordinal lands in the street name.
            if ((!string.IsNullOrEmpty(SuggestedDL.StreetNumber) && SuggestedDL.StreetNumber.IsOrdinalNumber()))
            {
                addressString = "0 " + addressString;
                SuggestedDL = parser.Parse(addressString, ParseType.StandardizeWithoutBasicCorrection, true);
            }

            string StreetName = SuggestedDL.StreetName;
            string UnitandApt = SuggestedDL.UnitNumber;
            string UnitorAptCheck = SuggestedDL.UnitType;
            string SuffixApt = SuggestedDL.Suffix;

            // A spelled-out "seventh" in the input replaces "6TH" in the parsed street name with
            // "7TH".
            if (addressString.Contains("seventh", StringComparison.OrdinalIgnoreCase) && StreetName != null && StreetName.Contains("6TH", StringComparison.OrdinalIgnoreCase))
            {
                StreetName = StreetName.Replace("6TH", "7TH", StringComparison.OrdinalIgnoreCase);
            }

            if (extensionNum.HasNonWhiteSpaceValue())
            {
                // A stripped EXT overrides whatever unit number the parser found; the parsed unit
                // type is kept.
                UnitandApt = extensionNum;
            }

            if (tempStreetName.HasNonWhiteSpaceValue())
            {
                StreetName = tempStreetName;
            }

            if (tempStreetSuffix.HasNonWhiteSpaceValue())
            {
                SuffixApt = tempStreetSuffix;
            }

            // "C STREET" can leave its second C parsed as unit "C". That unit, and its type, are
            // cleared here.
            if (StreetName.EqualsIgnoreCase("C Street") && UnitandApt.EqualsIgnoreCase("C"))
            {
                UnitandApt = string.Empty;
                UnitorAptCheck = string.Empty;
            }


            //Manually fix Key West[Apt. Key]
            if (UnitorAptCheck.EqualsIgnoreCase("KEY") && UnitandApt.EqualsIgnoreCase("WEST"))
            {
                UnitandApt = string.Empty;
                UnitorAptCheck = string.Empty;
            }

            float convertedStreetNumber = 0;

            try
            {
                // FractionalNumber converts the parser's number text to a float. If the result is
                // NaN or the conversion throws, the text is appended to any prefix taken earlier
                // and the number stays 0.
                convertedStreetNumber = (float)new FractionalNumber(SuggestedDL.StreetNumber);
                if (convertedStreetNumber.Equals(float.NaN))
                {
                    tempStreetNumberPrefix += SuggestedDL.StreetNumber;
                    convertedStreetNumber = 0;
                }
            }

            catch
            {
                tempStreetNumberPrefix += SuggestedDL.StreetNumber;
            };


            // The object initializer runs each setter, so every value is trimmed and null becomes
            // empty. The unit joins type and number with a space: "APT" and "4" give "APT 4", and
            // an empty type leaves just "4".
            AddressLine addressLine = new AddressLine(postFixDirectionalWhenStreetNameIsNumeric, usePostDirectional, useGridAddressFormatting)
            {
                StreetNumber = convertedStreetNumber,
                StreetNumberPrefix = tempStreetNumberPrefix,
                StreetDirection = FixCase(SuggestedDL.PreDirectional),
                StreetName = FixCase(StreetName),
                StreetSuffix = wasAddingStLookUp ? string.Empty : FixCase(SuffixApt),
                UnitOrApt = FixCase(string.Format("{0} {1}", UnitorAptCheck, UnitandApt).Trim())
            };

            // Removes the backtick from the fields; suffix and post-direction are not touched.
            if (escaped)
                UnEscapeForNoInStreetName(addressLine);

            // Fix for address in format, 311E91ST
            // put this before StreetName is tested for containing StreetNumber.
            bool foundDirectionInStreetPrefix = false;
            // A prefix such as "311E91" is split: 311 becomes the street number, "E" the
            // direction, and "91" goes in front of the street name. Setting the flag also skips
            // the noisy-input retry below.
            Regex rx = new Regex("(?<Prefix>[0-9]+)(?<Direction>[N,S,E,W])(?<Name>[0-9]+)");

            Match m = rx.Match(addressLine.StreetNumberPrefix);
            if (m.Captures.Count == 1)
            {
                // SuggestedDL may not always be in sync.

                foundDirectionInStreetPrefix = true;
                addressLine.StreetNumberPrefix = string.Empty;
                addressLine.StreetNumber = Convert.ToSingle(m.Groups[1].Value);
                addressLine.StreetDirection = m.Groups[2].Value;
                addressLine.StreetName = string.Format("{0} {1}", m.Groups[3].Value, addressLine.StreetName);
            }

            // If the leading digits of an ordinal StreetName occur more often in the address than in the StreetNumber, remove two characters from the end.
            string leadingDigits = new string(addressLine.StreetName.TakeWhile(c => char.IsDigit(c)).ToArray());
            // Example: if the name is "5TH" and does not occur in the text, the number is 105 and
            // the text is "105 5", then "5" occurs twice in the text and once in "105". The name
            // is cut to "5".
            var leadingDigitsCountInAddress = addressString.CountOf(leadingDigits);
            var streetNumberValue = addressLine.StreetNumber;
            var leadingDigitsCountInStreetNumber = streetNumberValue.ToString().CountOf(leadingDigits);

            if (addressLine.StreetName.IsOrdinalNumber() && addressLine.StreetSuffix.IsNullOrWhiteSpace()
                && !addressString.ContainsCaseInsensitive(addressLine.StreetName) && leadingDigitsCountInAddress > leadingDigitsCountInStreetNumber)
            {
                addressLine.StreetName = addressLine.StreetName.Substring(0, addressLine.StreetName.Length - 2);
            }

            // Text that the parser left before the line goes in front of the street name.
            if (SuggestedDL.ExtraAtStart.HasValue())
            {
                addressLine.StreetName = SuggestedDL.ExtraAtStart + " " + addressLine.StreetName;
            }
            // A post-directional gets its own field only when usePostDirectional is true;
            // otherwise it is appended to the street name.
            if (SuggestedDL.PostDirectional.HasValue())
            {
                if (usePostDirectional)
                {
                    addressLine.StreetPostDirection = SuggestedDL.PostDirectional;
                }
                else
                {
                    addressLine.StreetName = addressLine.StreetName + " " + SuggestedDL.PostDirectional;
                }
            }
            // Text that the parser left after the line becomes the unit when there is none;
            // otherwise it is appended to the street name.
            if (SuggestedDL.ExtraAtEnd.HasValue())
            {
                if (addressLine.UnitOrApt.IsNullOrEmpty())
                    addressLine.UnitOrApt = SuggestedDL.ExtraAtEnd;
                else
                    addressLine.StreetName = addressLine.StreetName + " " + SuggestedDL.ExtraAtEnd;
            }
            if (atFlagHub && !addressLine.UnitOrApt.IsNullOrEmpty())
            {
                // Turns the "APT" inserted for "#-" back into "#", so "APT-4" becomes "#-4".
                addressLine.UnitOrApt = addressLine.UnitOrApt.Replace("APT", "#");
            }
            // The flag is also set when the parsed number text sits at the very start of the
            // rewritten input. For input starting with "0", the first token minus its first
            // character is compared with it, so "012" matches the number "12".
            if (SuggestedDL.StreetNumber != null && addressString.StartsWith(SuggestedDL.StreetNumber))
            {
                foundDirectionInStreetPrefix = true;
            }
            else if (addressString.StartsWith("0")) //Japan address
            {
                var japanParaArray = addressString.Split();

                if (japanParaArray[0].Substring(1) == SuggestedDL.StreetNumber)
                {
                    foundDirectionInStreetPrefix = true;
                }
            }

            // Otherwise, for a non-zero number the text is cut at the first occurrence of the
            // number and parsed again. If the new number then starts at index 0 to 5, the text
            // before it becomes the prefix; otherwise the first result is returned. If "BOX 12
            // MAIN ST" gave number 12, the prefix would be "BOX".
            if (!foundDirectionInStreetPrefix && SuggestedDL.AddressType == RallaTia.AddressParser.AddressType.StreetWithStreetNumber
                && SuggestedDL.StreetNumber != null && addressLine.StreetNumber != 0)
            {
                // A noisy address is causing the first matched to be unreliable. Tune out the noise and try again.
                int origIndex = addressString.IndexOf(addressLine.StreetNumber.ToString());
                if (origIndex >= 0)
                {
                    AddressLine invaludAddressLine = addressLine;
                    addressLine = Parse(addressString.Substring(origIndex), postFixDirectionalWhenStreetNameIsNumeric, usePostDirectional, useGridAddressFormatting, useUnitDesignationAddressParsing, preserveAddressDirectionalWhenParsing);
                    origIndex = addressString.IndexOf(addressLine.StreetNumber.ToString());
                    if (origIndex >= 0 && origIndex <= 5)
                    {
                        addressLine.StreetNumberPrefix = FixCase(addressString.Substring(0, origIndex));
                    }
                    else
                    {
                        // STILL not found let way pass this junk!
                        return invaludAddressLine;
                    }
                }
                else
                {
                    // When the float's text form of the number is not in the input, the number is
                    // set to 0 and the parser's number text is kept as the prefix.
                    addressLine.StreetNumber = 0;
                    addressLine.StreetNumberPrefix = SuggestedDL.StreetNumber;
                }
            }

            //LC-3D73-FORET-143 [Fett, rue le Foret]
            if (addressLine.StreetName.EqualsIgnoreCase("FORET") && addressLine.StreetSuffix.EqualsIgnoreCase("RUE"))
            {
                // A suffix RUE with the name FORET is folded into the name, giving "RUE FORET" and
                // no suffix.
                addressLine.StreetName = addressLine.StreetSuffix + " " + addressLine.StreetName;
                addressLine.StreetSuffix = string.Empty;
            }

            if (addressLine.StreetSuffix.EqualsIgnoreCase("WHARF"))
            {
                // The suffix WHARF is moved to the end of the street name, and the suffix is left
                // empty.
                addressLine.StreetName = addressLine.StreetName + " " + addressLine.StreetSuffix;
                addressLine.StreetSuffix = string.Empty;
            }

            // When the final street name is not in the input (case ignored), the
            // compound-direction fix is tried. It parses the whole input again and overwrites the
            // direction and name.
            if (!addressString.Contains(addressLine.StreetName, StringComparison.OrdinalIgnoreCase))
            {
                TryFixForDirectionalInStreetName(addressString, addressLine, useUnitDesignationAddressParsing, preserveAddressDirectionalWhenParsing);
            }

            if (preserveAddressDirectionalWhenParsing)
                UnEscapeDirectionals(addressLine);

            // SH1330
            if (detectedTrailingHyphen && !addressLine.UnitOrApt.IsNullOrEmpty())
                addressLine.UnitOrApt = addressLine.UnitOrApt + "-";

            return addressLine;
        }

        public string CreateDisplayString()
        {
            // Passes this instance's parts and its postfix and grid flags to the static overload.
            return CreateDisplayString(this.StreetNumberPrefix, this.StreetNumber, this.StreetDirection, this.StreetName, this.StreetSuffix, this.StreetPostDirection, this.UnitOrApt, this.postFixDirectionalWhenStreetNameIsNumeric, this.useGridAddressFormatting);
        }

        /// <summary>
        /// Parts are joined with single spaces through AddSpace, and the result is trimmed. Grid
        /// formatting applies only when the prefix is one to three digits and a direction letter:
        /// prefix "12E" with number 5 gives "12E005 ..." because the prefix gets no trailing space
        /// and the number is padded to three digits.
        /// </summary>
        public static string CreateDisplayString(string streetNumberPrefix, float streetNumber, string streetDirection, string streetName, string streetSuffix, string streetPostDirection, string unitOrApt, bool postFixDirectionalWhenStreetNameIsNumeric, bool useGridAddressFormatting = false)
        {
            var match = Regex.Matches((streetNumberPrefix ?? ""), @"^[0-9]{1,3}[E|W|N|S]$");

            if (match.Count == 0)
            {
                useGridAddressFormatting = false;
            }

            string gridStreetNumber = streetNumber.ToString("000");

            // With no post-direction, the postfix flag on and a name starting with a digit, the
            // pre-direction moves behind the suffix. Number 100, direction "N", name "5TH" and
            // suffix "ST" give "100 5TH ST N" instead of "100 N 5TH ST".
            if (streetPostDirection.IsNullOrEmpty() && postFixDirectionalWhenStreetNameIsNumeric && streetName.HasValue() && char.IsDigit(streetName.FirstOrDefault()))
            {
                return string.Format("{0}{1}{2}{3}{4}{5}",
                                     useGridAddressFormatting ? streetNumberPrefix : AddSpace(streetNumberPrefix),
                                     streetNumber != 0 ? (useGridAddressFormatting ? AddSpace(gridStreetNumber) : AddSpace(streetNumber.ToString())) : null,
                                     AddSpace(streetName),
                                     AddSpace(streetSuffix),
                                     AddSpace(streetDirection),
                                     AddSpace(unitOrApt)).Trim();
            }

            return string.Format("{0}{1}{2}{3}{4}{5}{6}",
                                 useGridAddressFormatting ? streetNumberPrefix : AddSpace(streetNumberPrefix),
                                 streetNumber != 0 ? (useGridAddressFormatting ? AddSpace(gridStreetNumber) : AddSpace(streetNumber.ToString())) : null,
                                 AddSpace(streetDirection),
                                 AddSpace(streetName),
                                 AddSpace(streetSuffix),
                                 AddSpace(streetPostDirection),
                                 AddSpace(unitOrApt)).Trim();
        }

        public string CreateSortString()
        {
            // Unlike the display string, no formatting flags are used here.
            return CreateSortString(this.StreetNumberPrefix, this.StreetNumber, this.StreetDirection, this.StreetName, this.StreetSuffix, this.StreetPostDirection, this.UnitOrApt);
        }

        /// <summary>
        /// Fixed-width fields make the result comparable as plain text: name plus post-direction in
        /// 25 columns, suffix in 4, direction in 2 and prefix in 5, all left-aligned; the number
        /// right-aligned in 10; then the unit in 12. The alignment widths are minimums, so longer
        /// values push later fields along.
        /// </summary>
        public static string CreateSortString(string streetNumberPrefix, float streetNumber, string streetDirection, string streetName, string streetSuffix, string streetPostDirection, string unitOrApt)
        {
            // A whole-number unit is zero-padded to four digits, so "7" becomes "0007" and sorts
            // before "0012".
            if (unitOrApt.IsInt())
                unitOrApt = unitOrApt.PadLeft(4, '0');

            // With a culture that uses "," as the group separator, "n1" formats 1234 as "1,234.0",
            // and removing the comma leaves "1234.0". Right-aligned, "      12.0" sorts before "
            // 1234.0" because a space sorts before a digit.
            return string.Format("{0,-25}{1,-4}{2,-2}{3,-5}{4,10}{5,-12}",
                                 streetName + (streetPostDirection.HasValue() ? " " + streetPostDirection : string.Empty),
                                 streetSuffix,
                                 streetDirection,
                                 streetNumberPrefix,
                                 streetNumber.ToString("n1").Replace(",", string.Empty).Trim(),
                                 unitOrApt);
        }

        /// <summary>
        /// Used by every string setter, so stored parts are trimmed and never null.
        /// </summary>
        private static string Clean(string value)
        {
            if (value == null)
                return string.Empty;
            return value.Trim();
        }

        /// <summary>
        /// Null or empty comes back unchanged, and string.Format prints null as empty; any other
        /// value gets one trailing space. Joining the parts and trimming the result therefore gives
        /// single spaces even when parts are missing.
        /// </summary>
        private static string AddSpace(string value)
        {
            if (value.IsNullOrEmpty())
                return value;
            return string.Format("{0} ", value);
        }

        /// <summary>
        /// Only trims. Null stays null here, and the setters then turn it into empty.
        /// </summary>
        private static string FixCase(string value)
        {
            return value?.Trim();
        }

        /// <summary>
        /// Each word is lengthened with a marker that UnEscapeDirectionals removes, case ignored:
        /// "EAST" becomes "EASZZTTZZT", and removing "ZZTTZZ" gives "EAST" again.
        /// </summary>
        private static string EscapeDirectionals(string addressString)
        {
            addressString = addressString.Replace("EAST", "EASZZTTZZT", StringComparison.OrdinalIgnoreCase);
            addressString = addressString.Replace("WEST", "WESZZTTZZT", StringComparison.OrdinalIgnoreCase);
            addressString = addressString.Replace("NORTH", "NORZZTTZZTH", StringComparison.OrdinalIgnoreCase);
            addressString = addressString.Replace("SOUTH", "SOUZZTTZZTH", StringComparison.OrdinalIgnoreCase);
            return addressString;
        }

        /// <summary>
        /// Removes the "ZZTTZZ" marker from every string field of the parsed line, restoring words
        /// that EscapeDirectionals changed.
        /// </summary>
        private static void UnEscapeDirectionals(AddressLine addressLine)
        {
            addressLine.StreetName = addressLine.StreetName.Replace("ZZTTZZ", "");
            addressLine.StreetSuffix = addressLine.StreetSuffix.Replace("ZZTTZZ", "");
            addressLine.StreetDirection = addressLine.StreetDirection.Replace("ZZTTZZ", "");
            addressLine.StreetNumberPrefix = addressLine.StreetNumberPrefix.Replace("ZZTTZZ", "");
            addressLine.StreetPostDirection = addressLine.StreetPostDirection.Replace("ZZTTZZ", "");
            addressLine.StreetSuffix = addressLine.StreetSuffix.Replace("ZZTTZZ", "");
            addressLine.UnitOrApt = addressLine.UnitOrApt.Replace("ZZTTZZ", "");
        }

        /// <summary>
        /// Masks the second word of a compound direction, so "SOUTH EAST" becomes "SOUTH EZQZ",
        /// then parses again. Only the pre-direction and the street name, with EAST or WEST
        /// restored, are copied back into addressLine; its other fields stay as they were.
        /// </summary>
        private static void TryFixForDirectionalInStreetName(string addressString, AddressLine addressLine, bool useUnitDesignationAddressParsing, bool preserveAddressDirectionalWhenParsing)
        {
            var directionalCorrections = new[]
                                             {
                                                 new{matchText="SOUTH EAST", replacementText="SOUTH EZQZ"},
                                                 new{matchText="SOUTH WEST", replacementText="SOUTH WZQZ"},
                                                 new{matchText="NORTH EAST", replacementText="NORTH EZQZ"},
                                                 new{matchText="NORTH WEST", replacementText="NORTH WZQZ"},
                                             };
            var addressWithoutCorrectDirectionals = addressString.ToUpper();

            foreach (var directionalCorrection in directionalCorrections)
            {
                addressWithoutCorrectDirectionals = addressWithoutCorrectDirectionals.Replace(directionalCorrection + " ", new string(' ', directionalCorrection.matchText.Length + 1));
            }

            // Where is lazy, so Any and the loop below each run the Contains test.
            var corrections = directionalCorrections.Where(c => addressWithoutCorrectDirectionals.Contains(c.matchText));
            if (corrections.Any())
            {
                string directionalCorrectedAddress = addressString;
                foreach (var correction in corrections)
                {
                    // Each replacement text is exactly as long as its match text, so an index
                    // found in the upper-cased copy still points at the same place in the edited
                    // string. Only the first occurrence of each compound direction is replaced.
                    var match = addressWithoutCorrectDirectionals.IndexOf(correction.matchText);
                    var match_end = match + correction.matchText.Length;

                    directionalCorrectedAddress =
                        directionalCorrectedAddress.Substring(0, match) + correction.replacementText +
                        directionalCorrectedAddress.Substring(match_end);
                }

                // Parses again with the flags of the line being fixed, so the result is formatted
                // the same way.
                var recheckLine = Parse(directionalCorrectedAddress, addressLine.postFixDirectionalWhenStreetNameIsNumeric, addressLine.usePostDirectional, addressLine.useGridAddressFormatting, useUnitDesignationAddressParsing, preserveAddressDirectionalWhenParsing);
                addressLine.StreetDirection = recheckLine.StreetDirection;
                addressLine.StreetName = recheckLine.StreetName.Replace("EZQZ", "EAST").Replace("WZQZ", "WEST");
            }
        }

        /// <summary>
        /// Runs only when the text contains "no". It finds the first space-bounded word ending in
        /// "no" and puts a backtick after it: " Camino " becomes " Camino` ", so "12 Camino Real"
        /// becomes "12 Camino` Real". Returns whether the text was changed.
        /// </summary>
        private static bool EscapeForNoInStreetName(ref string addressString)
        {
            if (!addressString.Contains("no", StringComparison.OrdinalIgnoreCase))
                return false;

            var matchNo = Regex.Match(addressString, " [-a-zA-Z]+(N|n)(O|o) ", RegexOptions.IgnoreCase);
            if (!matchNo.Success)
                return false;

            var dashNo = matchNo.Value.Substring(0, matchNo.Length - 1);
            // Replace changes every identical occurrence of the matched word, not only the first.
            addressString = addressString.Replace(matchNo.Value, dashNo + "` ");
            return true;
        }

        /// <summary>
        /// Removes backticks from prefix, direction, name and unit; suffix and post-direction are
        /// not touched.
        /// </summary>
        private static void UnEscapeForNoInStreetName(AddressLine addressLine)
        {
            addressLine.StreetNumberPrefix = addressLine.StreetNumberPrefix.Replace("`", "");
            addressLine.StreetDirection = addressLine.StreetDirection.Replace("`", "");
            addressLine.StreetName = addressLine.StreetName.Replace("`", "");
            addressLine.UnitOrApt = addressLine.UnitOrApt.Replace("`", "");
        }

        public override string ToString()
        {
            // Prints the same text as CreateDisplayString, using this instance's flags.
            return CreateDisplayString();
        }

    }
}
