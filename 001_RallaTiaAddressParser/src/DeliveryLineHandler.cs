/*
 * Turns one free-form delivery line into a DeliveryLine of typed parts, and compares two lines by
 * parsing both and handing them to DeliveryLineComparer. Parse uppercases the line, expands
 * abbreviations and splits it into tokens in SplitDeliveryLine. PO box, rural route, highway
 * contract and general delivery lines are recognised by their first tokens. Street lines are
 * scanned right to left by ParsePieces and ParseRemainingPiece, with retries and fallbacks until a
 * street name exists, and unit, suffix and directional fields are then tidied. The lookup tables
 * are static and shared, but the parse state lives in instance fields, so one instance handles one
 * parse at a time.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using RallaTia.AddressParser.Data;

namespace RallaTia.AddressParser
{
    /// <summary>
    /// Delivery lines identify the components of an address that identifies the object or location of an object. A delivery line typically includes house or every day informal house numbers or names, directionals, road or street names, suffix, post-directionals, and unit numbers. Rural routes and post office boxes are also included in delivery line strings. Examples of delivery lines would be 10 Main, 10 Main Street, Apt 2 45 2nd Ave SW, and R R 1 Box 23.
    /// </summary>
    public class DeliveryLineHandler
    {
        /// <summary>
        /// The lookup tables are built once for the type and only read by the parsing code, so all
        /// instances share them.
        /// </summary>
        private static readonly Abbreviations _abbreviations = new Abbreviations();
        private static readonly ComparisonAbbreviations _comparisonAbbreviations = new ComparisonAbbreviations();
        private static readonly Directionals _directionals = new Directionals();
        private static readonly SingleCharSuffixes _singleCharSuffixes = new SingleCharSuffixes();
        private static readonly Suffixes _suffixes = new Suffixes();
        private static readonly SuffixesAsStreets _suffixesAsStreets = new SuffixesAsStreets();
        private static readonly UnitPrefixes _unitPrefixes = new UnitPrefixes();
        private static readonly UnitTypes _unitTypes = new UnitTypes();
        private static readonly StandAloneUnitTypes _standAloneUnitTypes = new StandAloneUnitTypes();
        private static readonly Highways _highways = new Highways();
        private static readonly FrenchDirectionals _frenchDirectionals = new FrenchDirectionals();
        private static readonly FrenchSuffixes _frenchSuffixes = new FrenchSuffixes();

        /// <summary>
        /// Working state of the parse in progress. ParsePieces and its helpers fill these fields,
        /// and Parse reads them back to build the result.
        /// </summary>
        private AddressType _addressType;
        private string _streetNumber;
        private string _preDirectional;
        private string _streetName;
        private string _suffix;
        private string _postDirectional;
        private string _unitPrefix;
        private string _unitType;
        private string _unitNumber;
        private string _extraAtStart;
        private string _extraAtEnd;
        /// <summary>
        /// Inclusive index of the last token that may still belong to the street name. It moves
        /// left as unit, directional and suffix tokens are peeled off the right end.
        /// </summary>
        private int _streetNameEndIndex;
        /// <summary>
        /// Set at the start of every Parse. Canada Post mode turns on French suffixes and
        /// directionals and unit-first hyphenated numbers such as 5-100.
        /// </summary>
        private ParseType _parseType;

        /// <summary>
        /// Compares two delivery lines utilizing the options provided.
        /// </summary>
        /// <param name="deliveryLine1">The first delivery line string to be compared.</param>
        /// <param name="deliveryLine2">The second delivery line string to be compared.</param>
        /// <param name="parseType">The type of parsing that will occur depending upon the country that the addresses originate from.</param>
        /// <param name="options">Enumeration that controls the factors used in the address compare.</param>
        public bool Compare(string deliveryLine1, string deliveryLine2, ParseType parseType, CompareDeliveryLineOptions options)
        {
            // Both lines are parsed with normalizeForComparison set, so the comparison
            // abbreviations are expanded as well. A null result from a null or empty line makes
            // the lines unequal.
            var deliveryLine = Parse(deliveryLine1, parseType, true);
            var deliveryLine2Pieces = Parse(deliveryLine2, parseType, true);
            if (deliveryLine == null || deliveryLine2Pieces == null)
            {
                return false;
            }

            return DeliveryLineComparer.Compare(deliveryLine, deliveryLine2Pieces, options);
        }

        /// <summary>
        /// Compares the already parsed delivery lines utilizing the options provided.
        /// </summary>
        /// <param name="deliveryLine1">The first parsed delivery line to be compared.</param>
        /// <param name="deliveryLine2">The second parsed delivery line to be compared.</param>
        /// <param name="options">Enumeration that controls the factors used in the address compare.</param>
        public static bool Compare(DeliveryLine deliveryLine1, DeliveryLine deliveryLine2, CompareDeliveryLineOptions options)
        {
            return DeliveryLineComparer.Compare(deliveryLine1, deliveryLine2, options);
        }

        /// <summary>
        /// Parses the delivery line into discrete pieces.
        /// </summary>
        /// <param name="originalDeliveryLine">The delivery line string to be processed.</param>
        /// <returns>
        /// A Delivery Line object which is an object representation of a delivery line string.
        /// </returns>
        public DeliveryLine Parse(string originalDeliveryLine)
        {
            // Uses USPS Publication 28 rules and skips the comparison-only abbreviations.
            return Parse(originalDeliveryLine, ParseType.USPSPublication28, false);
        }
        
        /// <summary>
        /// Parses the delivery line into discrete pieces.
        /// </summary>
        /// <param name="originalDeliveryLine">The delivery line string to be processed.</param>
        /// <param name="parseType">The type of parsing that will occur depending upon the country that the addresses originate from.</param>
        /// <param name="normalizeForComparison">True or false indicating if the string should be normalized for comparison</param>
        /// <returns>
        /// A Delivery Line object which is an object representation of a delivery line string.
        /// </returns>
        public DeliveryLine Parse(string originalDeliveryLine, ParseType parseType, bool normalizeForComparison)
        {
            // Any exception raised while parsing is rethrown as an AddressException that carries
            // the original text and keeps the inner exception.
            try
            {
                if (string.IsNullOrEmpty(originalDeliveryLine))
                {
                    return null;
                }

                // Fields are reset before splitting so values from an earlier parse on this
                // instance cannot leak in. ClearProperties does not touch _addressType or
                // _streetNameEndIndex, which are set further down.
                _parseType = parseType;
                ClearProperties();

                var deliveryLine = SplitDeliveryLine(originalDeliveryLine, normalizeForComparison);
                // The list can be empty when the line held only separators or characters that the
                // cleaning step strips out.
                if (deliveryLine.Count == 0)
                {
                    return null;
                }

                if (deliveryLine.Count == 1)
                {
                    // A lone token becomes the street number when numeric and the street name
                    // otherwise. For example, "100" gives number 100 and "MAIN" gives name MAIN.
                    return StringHandler.IsNumber(deliveryLine[0]) ? new DeliveryLine(AddressType.Street, deliveryLine[0], null, null, null, null, null, null, null, null) : new DeliveryLine(AddressType.Street, null, null, deliveryLine[0], null, null, null, null, null, null);
                }

                // Tokens are already uppercased, so literal uppercase comparisons are enough.
                // Reading index 1 is safe because at least two tokens remain at this point.
                if ((deliveryLine[0] == "PO" && deliveryLine[1] == "BOX") || deliveryLine[0] == "BIN" || deliveryLine[0] == "LOCKBOX" || deliveryLine[0] == "DRAWER")
                {
                    return ParseAddressType(deliveryLine, AddressType.POBox);
                }

                // CP is for Canada Post
                if (deliveryLine[0] == "CP" && StringHandler.IsNumber(deliveryLine[1]))
                {
                    return ParseAddressType(deliveryLine, AddressType.POBox);
                }

                if (deliveryLine[0] == "HC")
                {
                    return ParseAddressType(deliveryLine, AddressType.HighwayContractRoute);
                }

                if (deliveryLine[0] == "RR")
                {
                    return ParseAddressType(deliveryLine, AddressType.RuralRoute);
                }

                if (deliveryLine[0] == "GD" || (deliveryLine[0] == "GENERAL" && deliveryLine[1] == "DELIVERY"))
                {
                    // General delivery keeps the whole original line, uppercased, as the street
                    // name rather than the cleaned tokens.
                    return new DeliveryLine(AddressType.GeneralDelivery, null, null, originalDeliveryLine.ToUpper(System.Globalization.CultureInfo.CurrentCulture), null, null, null, null, null, null);
                }

                // Street path. Each pass scans the tokens right to left. If no name results, the
                // first numeric token becomes the street number and the name is built from the
                // tokens between it and the end index. If that also fails, the special cases below
                // are tried, and then the loop retries with pastStreetName set and the fields
                // cleared.
                _addressType = AddressType.Street;
                _streetNameEndIndex = deliveryLine.Count - 1;
                bool pastStreetName = false;
                while (string.IsNullOrEmpty(_streetName))
                {
                    ParsePieces(deliveryLine, deliveryLine.Count - 1, pastStreetName);
                    if (string.IsNullOrEmpty(_streetName))
                    {
                        if (string.IsNullOrEmpty(_streetNumber) && StringHandler.IsNumber(deliveryLine[0]))
                        {
                            // The first token is taken as the street number only if ParsePieces
                            // did not already find one.
                            _streetNumber = StringHandler.TrimLeadingZeros(deliveryLine[0]);
                        }

                        // Parse the Street Name. If there is a street number, the street name does not start at the beginning.
                        int addressStartIndex = string.IsNullOrEmpty(_streetNumber) ? 0 : 1;

                        // The result is empty when every token after the number was claimed as a
                        // unit, directional or suffix, so the start index has passed the end
                        // index.
                        _streetName = ParseStreetName(deliveryLine, addressStartIndex, _streetNameEndIndex);
                        if (string.IsNullOrEmpty(_streetName))
                        {
                            // A hyphenated street number with no name splits at the hyphen. For
                            // example, "12-5" gives street number 12 and street name 5TH through
                            // AddNumberedStreetSuffix.
                            if (_streetNumber != null && _streetNumber.IndexOf('-') > -1)
                            {
                                string[] pieces = _streetNumber.Split(new[] { '-' });
                                _streetNumber = pieces[0];
                                _streetName = int.TryParse(pieces[1], out var intStreetName) ? AddNumberedStreetSuffix(intStreetName) : pieces[1];

                                break;
                            }

                            // When only a suffix was found and a single one-character token sits
                            // between the number and the end index, that character becomes the
                            // street name.
                            if (!string.IsNullOrEmpty(_suffix))
                            {
                                if (addressStartIndex == _streetNameEndIndex)
                                {
                                    if (deliveryLine[addressStartIndex].Length == 1)
                                    {
                                        _streetName = deliveryLine[addressStartIndex];
                                        break;
                                    }
                                }

                                // Check for "ROAD", "CIRCLE", etc.
                                if (SuffixIsStreetName(deliveryLine))
                                {
                                    // SuffixIsStreetName has already set the street name from a
                                    // street-like suffix token and cleared the suffix, so the loop
                                    // ends.
                                    break;
                                }
                            }

                            // Retry pass: pastStreetName switches off the highway, unit,
                            // post-directional and suffix branches in ParsePieces, and numeric
                            // tokens are read as street numbers.
                            pastStreetName = true;
                            _streetNameEndIndex = deliveryLine.Count - 1;
                            ClearProperties();
                        }
                    }
                    else
                    {
                        // If we find a designation such as CR or HWY followed by a unit number, append the unit number to the designation and remove the unit number.
                        if ("CR HWY LOOP HIWAY HIGHWAY ".IndexOf(_streetName + " ", System.StringComparison.CurrentCulture) > -1 && _unitNumber != null)
                        {
                            // The name plus a space is searched in a space-terminated list, so
                            // names such as CR, HWY, LOOP, HIWAY and HIGHWAY match. A unit number
                            // found with them joins the name. For example, CR with unit 12 becomes
                            // COUNTY ROAD 12 with address type Highway.
                            _streetName = _streetName == "CR" ? "COUNTY ROAD" : _streetName == "LOOP" ? "LOOP" : "HIGHWAY";
                            _streetName = _streetName + " " + _unitNumber;
                            _unitNumber = null;
                            _unitType = null;
                            _addressType = AddressType.Highway;
                        }
                    }
                }

                // Remove the street name from the extra at end string. If what remains is contained in the street name or is empty, remove the extra at end string.
                if (_extraAtEnd != null)
                {
                    // The street name's text is removed from the trailing extra text. If what
                    // remains is blank, or appears inside the street name, the extra text is
                    // dropped. For example, extra MAIN with name MAIN leaves an empty string,
                    // which is dropped.
                    _extraAtEnd = _extraAtEnd.Replace(_streetName, string.Empty);
                    if (_streetName.IndexOf(_extraAtEnd, StringComparison.Ordinal) > -1 || string.IsNullOrEmpty(_extraAtEnd.Trim()))
                    {
                        _extraAtEnd = null;
                    }
                }

                // If there is a unit type and a unit prefix, concatenate the unit prefix to the unit type.
                if (!string.IsNullOrEmpty(_unitType) && !string.IsNullOrEmpty(_unitPrefix))
                {
                    // The prefix goes in front of the type, separated by a space.
                    _unitType = _unitPrefix + " " + _unitType;
                }

                // If there is no unit type, but there is a unit number, move the unit number to the appropriate spot in the address.
                if (string.IsNullOrEmpty(_unitType) && !string.IsNullOrEmpty(_unitNumber))
                {
                    // A unit number without a type may really be a misplaced suffix or
                    // post-directional. A single-character suffix key fills an empty suffix first;
                    // otherwise a directional fills an empty post-directional.
                    if (string.IsNullOrEmpty(_suffix) && _singleCharSuffixes.TryGetValue(_unitNumber, out var singleCharSuffix))
                    {
                        _suffix = singleCharSuffix;
                        _unitNumber = null;
                    }
                    else if (string.IsNullOrEmpty(_postDirectional) && _directionals.ContainsKey(_unitNumber))
                    {
                        _postDirectional = _unitNumber;
                        _unitNumber = null;
                    }
                }

                // If the unit number is still set and there is no unit type
                if (!string.IsNullOrEmpty(_unitNumber))
                {
                    // Still no type: if there is no street number, the lone number becomes the
                    // street number; otherwise it gets the generic "#" type.
                    if (string.IsNullOrEmpty(_unitType))
                    {
                        if (_streetNumber == null)
                        {
                            _streetNumber = _unitNumber;
                            _unitNumber = null;
                        }
                        else
                        {
                            _unitType = "#";
                        }
                    }

                    // A unit number such as R5, typed "#" or untyped, becomes type RM with number
                    // 5 after the R is dropped and hyphens are trimmed from its ends.
                    // IsCombinedUnitAndNumber skips the R key, so tokens like this reach this
                    // point.
                    if (_unitNumber != null && _unitNumber.Length > 1 && _unitNumber.StartsWith("R", StringComparison.CurrentCulture))
                    {
                        if (_unitType == "#" || _unitType == null)
                        {
                            _unitNumber = StringHandler.TrimStartEndCharacter(_unitNumber.Substring(1), '-');
                            _unitType = "RM";
                        }
                    }
                }

                // Under USPS Pub 28, a single trailing letter on the street number is parsed out as the unit number.
                if (string.IsNullOrEmpty(_unitNumber) && _parseType == ParseType.USPSPublication28 && !string.IsNullOrEmpty(_streetNumber) && char.IsLetter(_streetNumber[_streetNumber.Length - 1]))
                {
                    // The second split piece must be one character, or a hyphen plus one
                    // character, to be treated as a unit. For example, 123A gives street number
                    // 123, unit type "#" and unit number A.
                    var streetNumberPieces = StringHandler.SplitAlphaNumericString(_streetNumber);
                    if (streetNumberPieces.Length > 1)
                    {
                        if (streetNumberPieces[1].Length == 1 || (streetNumberPieces[1].Length == 2 && streetNumberPieces[1][0] == '-'))
                        {
                            _unitNumber = StringHandler.TrimStartEndCharacter(streetNumberPieces[1], '-');
                            _unitType = "#";
                            _streetNumber = streetNumberPieces[0];
                        }
                    }
                }
                
                // The result is built from the fields as they stand after all adjustments.
                return new DeliveryLine(_addressType, _streetNumber, _preDirectional, _streetName, _suffix, _postDirectional, _unitType, _unitNumber, _extraAtStart, _extraAtEnd);
            }
            catch (Exception ex)
            {
                throw new AddressException(
                    "DeliveryLineHandler.Parse: Exception processing address \"" + originalDeliveryLine + "\"", ex);
            }
        }

        // ReSharper disable once SuggestBaseTypeForParameter
        private static string AddNumberedStreetSuffix(int numberedStreet)
        {
            // Numbered street name
            var suffix = "TH";
            // Builds an ordinal from the number. Values above 99 keep only their last two digits
            // for the choice, so 101 is judged as 1 and 112 as 12.
            var streetName = numberedStreet.ToString(CultureInfo.CurrentCulture);
            if (numberedStreet > 99)
            {
                streetName = StringHandler.TrimLeadingZeros(streetName.Substring(streetName.Length - 2));
            }

            // From 21 upward only the ones digit matters, so 23 gives RD while 12 stays 12 and
            // falls to TH. Index 1 exists because any value above 20 has two digits here.
            if (int.Parse(streetName, CultureInfo.CurrentCulture) > 20)
            {
                // We are only concerned with the 1's position  in the numbered street.
                var streetNamePiece = streetName[1];
                // ReSharper disable once LocalizableElement
                streetName = streetNamePiece.ToString(CultureInfo.InvariantCulture);
            }

            // Only 1, 2 and 3 change the default TH, so 11, 12 and 13 get TH. For example, 101
            // gives 101ST and 112 gives 112TH.
            switch (streetName)
            {
                    case "1":
                    suffix = "ST";
                    break;
                    case "2":
                    suffix = "ND";
                    break;
                    case "3":
                    suffix = "RD";
                    break;
            }

            // The suffix is always appended to the full original number, not to the trimmed
            // digits.
            return numberedStreet.ToString(CultureInfo.CurrentCulture) + suffix;
        }
        
        // Clears the current properties for parsing of the particular address line
        private void ClearProperties()
        {
            // Only the component fields are reset. Callers set _parseType, _addressType and
            // _streetNameEndIndex themselves.
            _streetNumber = null;
            _preDirectional = null;
            _streetName = null;
            _suffix = null;
            _postDirectional = null;
            _unitPrefix = null;
            _unitType = null;
            _unitNumber = null;
            _extraAtStart = null;
            _extraAtEnd = null;
        }

        // Sometimes the address provider will forget to put a space between the unit type and the unit number. In that case, we need to check for any unit types in the string. If there are any, we must split the string
        private bool IsCombinedUnitAndNumber(string piece)
        {
            // Reads the last character, so the piece must not be empty. Tokens that do not end in
            // a digit cannot hold a glued unit number.
            if (!char.IsDigit(piece[piece.Length - 1]))
            {
                return false;
            }

            var combinedUnitNumberFound = false;
            foreach (var kvp in _unitTypes)
            {
                // The first unit-type key in enumeration order that prefixes the token, with a
                // numeric remainder, wins, and the mapped type is stored. The key R is skipped, so
                // tokens like R12 stay whole and are later turned into RM units by Parse.
                if (piece.StartsWith(kvp.Key, StringComparison.CurrentCulture) && kvp.Key != "R" && StringHandler.IsNumber(piece.Substring(kvp.Key.Length)))
                {
                    _unitType = kvp.Value;
                    _unitNumber = StringHandler.TrimLeadingZeros(piece.Substring(kvp.Key.Length));
                    combinedUnitNumberFound = true;
                    break;
                }
            }

            return combinedUnitNumberFound;
        }

        //Parse the pieces into AddressType, StreetNumber, PreDirectional, StreetName, Suffix, PostDirectional, UnitType, UnitNumber, and ExtraAtStart
        private void ParsePieces(List<string> pieces, int startIndex, bool pastStreetName)
        {
            // lastPieceNotStreet is true right after ParseRemainingPiece took an unrecognised
            // token. Several branches only fire, or are blocked, in that state.
            bool lastPieceNotStreet = false;
            int pieceIndex = startIndex;
            // Walks from startIndex down to 0. Each branch either consumes one or more tokens and
            // continues, or falls through to the next test.
            while (pieceIndex > -1)
            {
                string piece = pieces[pieceIndex];
                if (StringHandler.IsNumber(piece))
                {
                    // First-pass rule: a number is taken as the unit only if no unit number or
                    // suffix is known yet, it is not the first token, and it is either the last
                    // token or follows a unit-type key. For example, in "100 MAIN ST 5" the 5
                    // becomes the unit number and the end index drops to 2.
                    if (!pastStreetName && string.IsNullOrEmpty(_unitNumber) && string.IsNullOrEmpty(_suffix))
                    {
                        // If we are processing a string like "225 201 Main Street", "225" is the unit number and "201" is the street number. "201" could be mistaken for a unit type.
                        if (pieceIndex > 0 && (pieceIndex >= pieces.Count - 1 || _unitTypes.ContainsKey(pieces[pieceIndex - 1])))
                        {
                            // An ordinal ending is cut off, so 3RD is stored as unit 3.
                            if (StringHandler.EndsWith(piece, new[] { "ST", "ND", "RD", "TH" }))
                            {
                                piece = piece.Substring(0, piece.Length - 2);
                            }

                            _unitNumber = StringHandler.TrimLeadingZeros(piece);
                            pieceIndex--;
                            _streetNameEndIndex = pieceIndex;
                            continue;
                        }
                    }

                    // On the retry pass, or just left of an unrecognised token, a numeric token is
                    // treated as a street number, after the unit and hyphen checks below.
                    if (pastStreetName || lastPieceNotStreet)
                    {
                        // A unit-type token before the number, once a street number is known,
                        // makes the pair a unit. The raw token is stored as the type here, not the
                        // mapped value, and both tokens are skipped.
                        if (_streetNumber != null && pieceIndex > 0 && _unitTypes.ContainsKey(pieces[pieceIndex - 1]))
                        {
                            _unitNumber = piece;
                            _unitType = pieces[pieceIndex - 1];
                            pieceIndex = pieceIndex - 2;
                            continue;
                        }
                        
                        // Canada Post writes the unit first. 12-A collapses to 12A, 5-100 gives
                        // unit 5 and number 100, and 100-#5 gives unit 5 and number 100. The split
                        // only happens while no unit number is set.
                        if (_parseType == ParseType.CanadaPost && piece.IndexOf('-') > -1)
                        {
                            var numberHalves = piece.Split(new[] { '-' });
                            if (StringHandler.IsAllAlpha(numberHalves[1]))
                            {
                                piece = piece.Replace("-", "");
                            }
                            else if (string.IsNullOrEmpty(_unitNumber))
                            {
                                if (numberHalves[1].StartsWith("#", StringComparison.CurrentCulture))
                                {
                                    _unitNumber = numberHalves[1].Substring(1);
                                    piece = numberHalves[0];
                                }
                                else
                                {
                                    _unitNumber = numberHalves[0];
                                    piece = numberHalves[1];
                                }

                                _unitType = "#";
                            }
                        }
                        else if (piece.IndexOf('-') > -1)
                        {
                            // USPS-style hyphens: a hyphen at either end is dropped. Otherwise the
                            // first half is the unit when a unit-type key precedes the token; "#"
                            // on the second half marks it as the unit; and a single letter on the
                            // first half, as in A-100, marks that letter as the unit. Any other
                            // hyphenated token stays whole.
                            var numberHalves = piece.Split(new[] { '-' });
                            if (string.IsNullOrEmpty(numberHalves[0]) || string.IsNullOrEmpty(numberHalves[1]))
                            {
                                piece = piece.Replace("-", string.Empty);
                            }
                            else if (pieceIndex > 0 && _unitTypes.TryGetValue(pieces[pieceIndex - 1], out var unitType))
                            {
                                _unitType = unitType;
                                _unitNumber = numberHalves[0];
                                piece = numberHalves[1];
                            }
                            else if (numberHalves[1][0] == '#')
                            {
                                _unitType = "#";
                                _unitNumber = numberHalves[1].Substring(1);
                                piece = numberHalves[0];
                            }
                            else if (numberHalves[0].Length == 1 && StringHandler.IsAllAlpha(numberHalves[0])) // A single letter denotes the unit
                            {
                                _unitType = "#";
                                _unitNumber = numberHalves[0];
                                piece = numberHalves[1];
                            }
                        }

                        // A street number already found to the right means this token is further
                        // left, so either the two combine or the earlier number moves into the
                        // street name.
                        if (!string.IsNullOrEmpty(_streetNumber))
                        {
                            // A piece starting with N, with a number starting with W, joins as
                            // piece-number. For example, N12 and W345 give N12-W345.
                            if (piece[0] == 'N' && _streetNumber[0] == 'W')
                            {
                                _streetNumber = piece + "-" + _streetNumber;
                                pieceIndex--;
                                continue;
                            }

                            // A W pre-directional with a numeric number, or a number starting with
                            // W, combines once a name exists. For example, piece 123 with number
                            // 456 and pre-directional W gives 123W456, and the directional is
                            // cleared.
                            if ((_preDirectional == "W" && StringHandler.IsAllNumeric(_streetNumber)) || (_preDirectional == null && _streetNumber[0] == 'W'))
                            {
                                if (!string.IsNullOrEmpty(_streetName))
                                {
                                    _streetNumber = piece + "W" + StringHandler.GetNumericPortion(_streetNumber);
                                    _preDirectional = null;
                                    pieceIndex--;
                                    continue;
                                }
                            }

                            // Otherwise the earlier number becomes the front of the street name
                            // and is removed from the leading extra text, and this piece becomes
                            // the street number.
                            _streetName = string.IsNullOrEmpty(_streetName) ? _streetNumber : _streetNumber + " " + _streetName;
                            if (_extraAtStart != null)
                            {
                                _extraAtStart = _extraAtStart.Replace(_streetNumber, string.Empty);
                            }
                        }

                        _streetNumber = StringHandler.TrimLeadingZeros(piece);
                        _streetNumber = StringHandler.TrimStartEndCharacter(_streetNumber, '-');
                        // The name is taken from the tokens right of this number up to the end
                        // index, but only when neither a name nor a pre-directional is known.
                        if (string.IsNullOrEmpty(_preDirectional) && string.IsNullOrEmpty(_streetName))
                        {
                            _streetName = ParseStreetName(pieces, pieceIndex + 1, _streetNameEndIndex);
                        }

                        // A name that starts with one non-digit character and a space is split.
                        // Under Canada Post the letter joins the number, so 12 with "A MAIN" gives
                        // 12A and MAIN. Otherwise the letter becomes a "#" unit if no unit is set.
                        if (_streetName.Length > 2 && _streetName[1] == ' ' && !char.IsDigit(_streetName[0]))
                        {
                            if (_parseType == ParseType.CanadaPost)
                            {
                                _streetNumber = _streetNumber + _streetName[0];
                                _streetName = _streetName.Substring(2);
                            }
                            else if (_unitNumber == null)
                            {
                                // ReSharper disable once LocalizableElement
                                _unitNumber = _streetName[0].ToString(CultureInfo.InvariantCulture);
                                _unitType = "#";
                                _streetName = _streetName.Substring(2);
                            }
                        }

                        pieceIndex--;
                        continue;
                    }

                    // A number that is not in street-number position is handled like any
                    // unrecognised token.
                    ParseRemainingPiece(pieces, pieceIndex, piece, ref pastStreetName, ref lastPieceNotStreet);
                    pieceIndex--;
                    continue;
                }

                if (!pastStreetName)
                {
                    // Highway detection runs on the first pass only. Two adjacent tokens joined by
                    // a space are looked up as one highway key.
                    if (pieceIndex > 0)
                    {
                        if (_highways.TryGetValue(pieces[pieceIndex - 1] + " " + piece, out var highway))
                        {
                            _addressType = AddressType.Highway;
                            _streetNameEndIndex = pieceIndex - 1;
                            // The pair is replaced in place by the mapped name. This shrinks the
                            // caller's list, so later passes and Parse see the merged token.
                            pieces[pieceIndex] = highway;
                            pieces.RemoveAt(pieceIndex - 1);
                            // A unit number already taken to the right is really the highway's
                            // number, so the unit is cleared and the end index widened to include
                            // that token in the name.
                            if (_unitNumber != null)
                            {
                                _streetNameEndIndex++;
                                _unitNumber = null;
                                _unitType = null;
                            }

                            pastStreetName = true;
                            pieceIndex--;
                            continue;
                        }
                    }

                    if (_highways.TryGetValue(piece, out var highway2))
                    {
                        // A single-token highway counts only at the start of the line or right
                        // after a number, as in a street number followed by the highway word.
                        if (pieceIndex == 0 || StringHandler.IsNumber(pieces[pieceIndex - 1]))
                        {
                            _addressType = AddressType.Highway;
                            _streetNameEndIndex = pieceIndex;
                            pieces[pieceIndex] = highway2;
                            if (_unitNumber != null)
                            {
                                _streetNameEndIndex++;
                                _unitNumber = null;
                                _unitType = null;
                            }

                            pastStreetName = true;
                            pieceIndex--;
                            continue;
                        }

                    }
                }

                if (!pastStreetName && string.IsNullOrEmpty(_unitNumber) && string.IsNullOrEmpty(_suffix))
                {
                    // On the first pass, before a unit number or suffix is known, a single letter
                    // right after a unit-type key is the unit, as in APT B. The type token is
                    // handled on the next iteration.
                    if (piece.Length == 1 && char.IsLetter(piece[0]))
                    {
                        if (pieceIndex > 0 && _unitTypes.ContainsKey(pieces[pieceIndex - 1]))
                        {
                            _unitNumber = piece;
                            pieceIndex--;
                            _streetNameEndIndex = pieceIndex;
                            continue;
                        }
                    }
                }

                // Unit Type
                if (string.IsNullOrEmpty(_unitType) && _unitTypes.TryGetValue(piece, out var unitType2) ||
                    (!pastStreetName && _unitType == "#" && _unitTypes.TryGetValue(piece, out unitType2)))
                {
                    // Reached when no type is set yet, or on the first pass when only the "#"
                    // placeholder is set, which a real type then replaces. The mapped value is
                    // stored.
                    _unitType = unitType2;
                    if (string.IsNullOrEmpty(_unitNumber) && pieceIndex > 0 && StringHandler.IsNumber(pieces[pieceIndex - 1]))
                    {
                        // A number to the left is taken as the unit number, unless the type is the
                        // second token and no street number is known, because that leading number
                        // is then the street number.
                        if (pieceIndex != 1 || !string.IsNullOrEmpty(_streetNumber))
                        {
                            _unitNumber = StringHandler.GetNumericPortion(pieces[pieceIndex - 1]);
                            pieceIndex--;
                        }
                    }

                    if (string.IsNullOrEmpty(_unitNumber) && pieceIndex < pieces.Count - 1)
                    {
                        // A token just right of the type that was not recognised, such as B2 in
                        // "APT B2", becomes the unit number.
                        if (lastPieceNotStreet)
                        {
                            _unitNumber = pieces[pieceIndex + 1];
                            lastPieceNotStreet = false;
                        }
                    }

                    // A directional taken earlier as a post-directional is really the unit, as in
                    // APT N.
                    if (string.IsNullOrEmpty(_unitNumber) && !string.IsNullOrEmpty(_postDirectional))
                    {
                        _unitNumber = _postDirectional;
                        _postDirectional = null;
                    }

                    // A unit prefix directly left of the type is consumed along with it.
                    if (pieceIndex > 0 && _unitPrefixes.TryGetValue(pieces[pieceIndex - 1], out var unitPrefix))
                    {
                        _unitPrefix = unitPrefix;
                        pieceIndex--;
                    }

                    pieceIndex--;
                    if (string.IsNullOrEmpty(_unitNumber))
                    {
                        // With no unit number, the type is dropped unless it is a stand-alone type
                        // seen before any suffix. The end index is not moved, so the dropped token
                        // stays inside the street-name range.
                        if (!_standAloneUnitTypes.ContainsKey(_unitType) || !string.IsNullOrEmpty(_suffix))
                        {
                            _unitType = null;
                            _unitPrefix = null;
                            continue;
                        }
                    }

                    // On the first pass the street name now ends left of the consumed unit tokens.
                    if (pastStreetName == false)
                    {
                        _streetNameEndIndex = pieceIndex;
                    }
                    
                    continue;
                }

                // Glued forms such as a unit-type key followed directly by digits are split by
                // IsCombinedUnitAndNumber, which sets the type and number itself.
                if (!pastStreetName && string.IsNullOrEmpty(_unitType) && IsCombinedUnitAndNumber(piece))
                {
                    pieceIndex--;
                    _streetNameEndIndex = pieceIndex;
                    continue;
                }

                // Unit Prefix
                if (!pastStreetName && _unitPrefixes.TryGetValue(piece, out var unitPrefix2))
                {
                    // A prefix on its own is consumed without a type.
                    _unitPrefix = unitPrefix2;
                    pieceIndex--;
                    continue;
                }
                
                // Post directional
                if (!pastStreetName && string.IsNullOrEmpty(_suffix) && string.IsNullOrEmpty(_postDirectional) && lastPieceNotStreet == false)
                {
                    // Scanning right to left, no suffix yet means the directional sits right of
                    // any suffix, as in MAIN ST N. It is not taken directly left of an
                    // unrecognised token.
                    if (_directionals.TryGetValue(piece, out var postDirectional))
                    {
                        _postDirectional = postDirectional;
                        pieceIndex--;
                        _streetNameEndIndex = pieceIndex;
                        continue;
                    }

                    // French directionals are consulted only under Canada Post rules.
                    if (_parseType == ParseType.CanadaPost && _frenchDirectionals.TryGetValue(piece, out postDirectional))
                    {
                        _postDirectional = postDirectional;
                        pieceIndex--;
                        _streetNameEndIndex = pieceIndex;
                        continue;
                    }
                }

                // Suffix
                if (!pastStreetName && string.IsNullOrEmpty(_suffix))
                {
                    if (_suffixes.TryGetValue(piece, out var suffix))
                    {
                        // A single-character suffix key taken earlier as an untyped unit number is
                        // discarded, and this token becomes the suffix.
                        if (!string.IsNullOrEmpty(_unitNumber) && string.IsNullOrEmpty(_unitType) && _singleCharSuffixes.ContainsKey(_unitNumber))
                        {
                            _suffix = suffix;
                            _unitNumber = null;
                        }
                        else
                        {
                            // Left of an unrecognised token, a street-like suffix followed by a
                            // one-character token starts the street name itself. The name runs
                            // from this token to the end index.
                            if (lastPieceNotStreet && _suffixesAsStreets.ContainsKey(piece) && pieces[pieceIndex + 1].Length == 1)
                            {
                                _streetName = ParseStreetName(pieces, pieceIndex, _streetNameEndIndex);
                                pastStreetName = true;
                                lastPieceNotStreet = false;
                                pieceIndex--;
                                continue;
                            }

                            // French street types precede the name, so the name is built from the
                            // tokens to their right and the street is marked as passed.
                            if (lastPieceNotStreet && _frenchSuffixes.TryGetValue(piece, out var frenchSuffix))
                            {
                                _suffix = frenchSuffix;
                                _streetName = ParseStreetName(pieces, pieceIndex + 1, _streetNameEndIndex);
                                pastStreetName = true;
                            }
                            else if (!lastPieceNotStreet || piece != "ST")
                            {
                                // ST directly left of an unrecognised token is not stored as a
                                // suffix, yet it is still stepped over. Because the end index is
                                // not moved, it stays within the name range.
                                _suffix = suffix;
                                // The name must end left of the suffix.
                                _streetNameEndIndex = pieceIndex - 1;
                            }

                            pieceIndex--;
                            continue;
                        }
                    }
                    else if (lastPieceNotStreet && _frenchSuffixes.TryGetValue(piece, out var frenchSuffix2))
                    {
                        // A French suffix missing from the general table is accepted only directly
                        // left of an unrecognised token.
                        _suffix = frenchSuffix2;
                        _streetName = ParseStreetName(pieces, pieceIndex + 1, _streetNameEndIndex);
                        pastStreetName = true;
                        pieceIndex--;
                        continue;
                    }
                }

                // Pre directional
                if (string.IsNullOrEmpty(_preDirectional))
                {
                    // Short directionals of up to two characters always qualify. Longer
                    // directional words qualify only directly left of an unrecognised token.
                    if (_directionals.TryGetValue(piece, out var preDirectional) &&
                        (piece.Length <= 2 || lastPieceNotStreet))
                    {
                        _preDirectional = preDirectional;
                        if (string.IsNullOrEmpty(_streetNumber))
                        {
                            // The name comes from the tokens right of the directional only when no
                            // street number exists, since a street number has already built the
                            // name.
                            _streetName = ParseStreetName(pieces, pieceIndex + 1, _streetNameEndIndex);
                        }

                        if (string.IsNullOrEmpty(_streetName))
                        {
                            // Without a name, a street-like suffix becomes the name. Failing that,
                            // the directional token itself becomes the name and the
                            // pre-directional is cleared.
                            if (!string.IsNullOrEmpty(_suffix) && _suffixesAsStreets.TryGetValue(_suffix, out var streetName))
                            {
                                _streetName = streetName;
                                _suffix = null;
                            }
                            else
                            {
                                _preDirectional = null;
                                _streetName = piece;
                            }
                        }

                        // Any directional in this branch ends the street part; tokens further left
                        // are read in street-number mode.
                        pastStreetName = true;
                        pieceIndex--;
                        continue;
                    }
                }
                else
                {
                    // A second directional further left replaces the first, and the name is
                    // rebuilt from the tokens right of it, so the earlier directional token
                    // becomes part of the name when within range.
                    if (_directionals.TryGetValue(piece, out var preDirectional))
                    {
                        _preDirectional = preDirectional;
                        _streetName = ParseStreetName(pieces, pieceIndex + 1, _streetNameEndIndex);
                        pieceIndex--;
                        continue;
                    }
                }

                // Anything not recognised above goes to ParseRemainingPiece.
                ParseRemainingPiece(pieces, pieceIndex, piece, ref pastStreetName, ref lastPieceNotStreet);
                pieceIndex--;
            }
        }

        // Handles a piece that was not taken as a street number or as a known address component
        private void ParseRemainingPiece(List<string> pieces, int pieceIndex, string piece, ref bool pastStreetName, ref bool lastPieceNotStreet)
        {
            // Under Canada Post, on the retry pass with no suffix yet, a French suffix is stored
            // raw and the name is rebuilt from the tokens to its right. The early return leaves
            // lastPieceNotStreet unchanged.
            if (_parseType == ParseType.CanadaPost && pastStreetName != false && string.IsNullOrEmpty(_suffix) && _frenchSuffixes.ContainsKey(piece))
            {
                _suffix = piece;
                _streetName = ParseStreetName(pieces, pieceIndex + 1, _streetNameEndIndex);
                return;
            }
            
            // Once a unit, type, post-directional or suffix is known, any token other than "#"
            // means the street part has been passed. Before that, and while there is no name,
            // tokens are prepended to the trailing extra text.
            if (pastStreetName || ((!string.IsNullOrEmpty(_unitNumber) || !string.IsNullOrEmpty(_unitType) || !string.IsNullOrEmpty(_postDirectional) || !string.IsNullOrEmpty(_suffix)) && piece != "#"))
            {
                pastStreetName = true;
            }
            else if (_streetName == null)
            {
                _extraAtEnd = string.IsNullOrEmpty(_extraAtEnd) ? piece : piece + " " + _extraAtEnd;
            }

            if (_streetNumber != null && _streetName != null)
            {
                // With both a number and a name known, the token is text left of the address.
                // Prepending during a leftward scan keeps the original order, so tokens X Y, read
                // as Y then X, give "X Y".
                _extraAtStart = string.IsNullOrEmpty(_extraAtStart) ? piece : piece + " " + _extraAtStart;
            }

            // Without a street number, the token extends the name to the left unless the name
            // already starts with it.
            if (string.IsNullOrEmpty(_streetNumber) && !string.IsNullOrEmpty(_streetName) && !_streetName.StartsWith(piece, StringComparison.CurrentCulture) && piece != "#")
            {
                _streetName = piece + " " + _streetName;
            }

            // Tells the caller's next, left-hand token that this one was unrecognised.
            lastPieceNotStreet = true;
        }

        /// <summary>
        /// Builds route-style results. The first numeric token is the route or box number and the
        /// second, if any, is the box number.
        /// </summary>
        private DeliveryLine ParseAddressType(List<string> pieces, AddressType addressType)
        {
            string routeNumber = string.Empty;
            string number = string.Empty;

            foreach (string piece in pieces)
            {
                if (StringHandler.IsNumber(piece))
                {
                    if (string.IsNullOrEmpty(routeNumber))
                    {
                        routeNumber = piece;
                    }
                    else
                    {
                        number = piece;
                        break;
                    }
                }
            }

            // Fields are cleared so only the street name and any box unit end up in the result.
            ClearProperties();
            string routeName = string.Empty;
            switch (addressType)
            {
                case AddressType.HighwayContractRoute:
                    routeName = "HC";
                    break;
                case AddressType.POBox:
                    // CP keeps its own label. PO BOX, BIN, LOCKBOX and DRAWER lines are all
                    // labelled PO BOX.
                    routeName = pieces[0] == "CP" ? "CP" : "PO BOX";
                    break;
                case AddressType.RuralRoute:
                    routeName = "RR";
                    break;
            }

            _streetName = routeName + " " + routeNumber;
            // Route types carry a box. For example, RR 1 BOX 23 gives street RR 1, unit type BOX
            // and unit 23. PO boxes ignore any second number.
            if (addressType != AddressType.POBox)
            {
                if (!string.IsNullOrEmpty(number))
                {
                    _unitType = "BOX";
                    _unitNumber = number;
                }
                else
                {
                    // A route with no second number keeps every token joined by spaces as its
                    // name.
                    _streetName = string.Join(" ", pieces.ToArray());
                }
            }

            return new DeliveryLine(addressType, _streetNumber, _preDirectional, _streetName, _suffix, _postDirectional, _unitType, _unitNumber, _extraAtStart, _extraAtEnd);
        }

        /// <summary>
        /// Joins the tokens from startIndex to endIndex inclusive with single spaces. It returns an
        /// empty string when start exceeds end, and endIndex must be inside the list.
        /// </summary>
        private static string ParseStreetName(List<string> deliveryLine, int startIndex, int endIndex) 
        {
            var streetName = string.Empty;
            int i;
            for (i = startIndex; i <= endIndex; i++)
            {
                if (!string.IsNullOrEmpty(streetName))
                {
                    streetName += " ";
                }

                streetName += deliveryLine[i];
            }

            // A name that is one whole number becomes an ordinal, so 5 gives 5TH, while
            // multi-token names stay as they are.
            if (int.TryParse(streetName, out var intStreetName))
            {
                streetName = AddNumberedStreetSuffix(intStreetName);
            }

            return streetName;
        }
        
        private static string ProcessAbbreviations(string deliveryLine, bool includeComparisonItems)
        {
            // Plain substring replacement over the whole uppercased line in dictionary enumeration
            // order, not bounded by words, so an earlier replacement can create text that a later
            // key matches.
            foreach (KeyValuePair<string, string> kvp in _abbreviations)
            {
                if (deliveryLine != null && deliveryLine.IndexOf(kvp.Key, StringComparison.CurrentCulture) > -1)
                {
                    deliveryLine = deliveryLine.Replace(kvp.Key, kvp.Value);
                }
            }

            // Comparison abbreviations are applied after the general ones, and only when
            // normalizing for comparison.
            if (includeComparisonItems)
            {
                foreach (KeyValuePair<string, string> kvp in _comparisonAbbreviations)
                {
                    if (deliveryLine != null && deliveryLine.IndexOf(kvp.Key, StringComparison.CurrentCulture) > -1)
                    {
                        deliveryLine = deliveryLine.Replace(kvp.Key, kvp.Value);
                    }
                }
            }

            return deliveryLine;
        }

        //Splits the normalized use string into delivery line pieces based on the " " and "," delimiters.
        private static List<string> SplitDeliveryLine(string deliveryLine, bool normalizeForComparison)
        {
            List<string> deliveryLinePieces = new List<string>();

            // Pipeline: uppercase, expand abbreviations, split on spaces and commas, drop empty
            // tokens, then clean each token.
            deliveryLine = ProcessAbbreviations(deliveryLine.ToUpper(System.Globalization.CultureInfo.CurrentCulture), normalizeForComparison);
            deliveryLinePieces.AddRange(deliveryLine.Split(new[] { ' ', ',' }));

            // Remove any "extra" empty elements still in the list
            int i = 0;
            while (i < deliveryLinePieces.Count)
            {
                if (string.IsNullOrEmpty(deliveryLinePieces[i]))
                {
                    deliveryLinePieces.RemoveAt(i);
                }
                else
                {
                    i++;
                }
            }

            i = 0;
            // The index is advanced only when a token is kept unchanged in position. Merges and
            // removals continue at the same index so the shifted token is examined.
            while (i < deliveryLinePieces.Count)
            {
                // Separate a leading "#" from the number that follows it
                if (deliveryLinePieces[i].StartsWith("#", System.StringComparison.CurrentCulture))
                {
                    // A bare "#" followed by another token is kept and skipped.
                    if (deliveryLinePieces[i] == "#" && i < deliveryLinePieces.Count - 1)
                    {
                        i++;
                        continue;
                    }

                    if (deliveryLinePieces[i] != "#")
                    {
                        // A numeric "#" token, or any two-character one such as #A, loses its "#"
                        // and a trailing hyphen. For example, #12- gives 12.
                        if (StringHandler.IsNumber(deliveryLinePieces[i]) || deliveryLinePieces[i].Length == 2)
                        {
                            deliveryLinePieces[i] = deliveryLinePieces[i].Substring(1);
                            if (deliveryLinePieces[i].EndsWith("-", System.StringComparison.CurrentCulture))
                            {
                                deliveryLinePieces[i] = deliveryLinePieces[i].Substring(0, deliveryLinePieces[i].Length - 1);
                            }

                            // The "#" is restored as its own token, except for a first token
                            // followed by a non-numeric token without a hyphen. So "#12 MAIN"
                            // reads 12 as the street number, while "MAIN #12" yields "#" and 12.
                            if (i != 0 || deliveryLinePieces.Count <= 1 || StringHandler.IsNumber(deliveryLinePieces[i + 1]) || deliveryLinePieces[i].IndexOf('-') != -1)
                            {
                                deliveryLinePieces.Insert(i, "#");
                                i++;
                            }
                        }
                    }
                }

                // Remove any hyphens surrounded by spaces or combine if between two numbers
                
                if (deliveryLinePieces[i] == "-")
                {
                    // A lone hyphen between two numbers joins them, so 12 - 14 becomes one cleaned
                    // 12-14 token. Otherwise the hyphen is simply removed.
                    if (i < deliveryLinePieces.Count - 1 && StringHandler.IsNumber(deliveryLinePieces[i + 1]) && i > 0 && StringHandler.IsNumber(deliveryLinePieces[i - 1]))
                    {
                        deliveryLinePieces[i - 1] = StringHandler.CleanString(deliveryLinePieces[i - 1] + "-" + deliveryLinePieces[i + 1]);
                        deliveryLinePieces.RemoveAt(i);
                        deliveryLinePieces.RemoveAt(i);
                        continue;
                    }

                    deliveryLinePieces.RemoveAt(i);
                    continue;
                }

                // A trailing hyphen pulls in the next token, so "12- A" gives 12-A. A leading
                // hyphen joins the previous token, and the index steps back onto the merged token.
                if (deliveryLinePieces[i].EndsWith("-", System.StringComparison.CurrentCulture) && i < deliveryLinePieces.Count - 1)
                {
                    deliveryLinePieces[i] = deliveryLinePieces[i] + deliveryLinePieces[i + 1];
                    deliveryLinePieces.RemoveAt(i + 1);
                }
                else if (deliveryLinePieces[i].StartsWith("-", System.StringComparison.CurrentCulture) && i > 0)
                {
                    deliveryLinePieces[i - 1] = deliveryLinePieces[i - 1] + deliveryLinePieces[i];
                    deliveryLinePieces.RemoveAt(i);
                    i--;
                }

                // Remove "." and combine any alphanumeric that has "." inside
                if (deliveryLinePieces[i].IndexOf('.') > -1 && !StringHandler.IsNumber(deliveryLinePieces[i]))
                {
                    // Dots are removed only from non-numeric tokens, so N.W. becomes NW while
                    // numeric tokens keep their dot.
                    deliveryLinePieces[i] = deliveryLinePieces[i].Replace(".", "");
                }

                // Remove "/" and combine any numeric portions enclosing the "/"
                if (deliveryLinePieces[i].IndexOf('/') > -1)
                {
                    // A numeric token with a slash, such as 1/2, is appended to the previous token
                    // after a space, giving one token like "12 1/2".
                    if (StringHandler.IsNumber(deliveryLinePieces[i]) && i > 0)
                    {
                        deliveryLinePieces[i - 1] = deliveryLinePieces[i - 1] + " " + StringHandler.CleanString(deliveryLinePieces[i]);
                        deliveryLinePieces.RemoveAt(i);
                        continue;
                    }
                }

                // Remove the "#" and reprocess the number
                if (deliveryLinePieces[i].IndexOf('-') > -1 && deliveryLinePieces[i].IndexOf('#') > -1)
                {
                    // Tokens like 100-#5 take CleanString2 and skip the general CleanString step,
                    // then keep their hyphen for the splitting in ParsePieces.
                    string[] pieces = deliveryLinePieces[i].Split(new[] { '-' });
                    if (pieces[1][0] == '#' && StringHandler.IsNumber(pieces[1]))
                    {
                        deliveryLinePieces[i] = StringHandler.CleanString2(deliveryLinePieces[i]);
                        i++;
                        continue;
                    }
                }

                // Every other token is cleaned, and any that end up empty are removed.
                deliveryLinePieces[i] = StringHandler.CleanString(deliveryLinePieces[i]);
                if (string.IsNullOrEmpty(deliveryLinePieces[i]))
                {
                    deliveryLinePieces.RemoveAt(i);
                }
                else
                {
                    i++;
                }
            }

            return deliveryLinePieces;
        }
        
        // In this case, we have a street like "CIR BACCI" without a suffix of "AVE" where the "CIR" is interpreted as the suffix
        private bool SuffixIsStreetName(List<string> pieces)
        {
            // Searches left to right for the first token that a street-like suffix can stand for,
            // and returns false when there is none.
            for (var index = 0; index < pieces.Count; index++)
            {
                var piece = pieces[index];
                if (_suffixesAsStreets.ContainsKey(piece))
                {
                    // When that token is followed by a token that is neither a unit type nor a
                    // directional, the two together form the name, and the follower is taken back
                    // from the post-directional or unit number if it was stored there raw.
                    if (index < pieces.Count - 1 && !_unitTypes.ContainsKey(pieces[index + 1]) && !_directionals.ContainsKey(pieces[index + 1]))
                    {
                        _streetName = ParseStreetName(pieces, index, index + 1);
                        if (_postDirectional == pieces[index + 1])
                        {
                            _postDirectional = null;
                        }

                        if (_unitNumber == pieces[index + 1])
                        {
                            _unitNumber = null;
                        }
                    }
                    else
                    {
                        // Otherwise the token alone is the name. A post-directional directly
                        // before it is moved to the pre-directional, since it stands left of the
                        // name.
                        _streetName = ParseStreetName(pieces, index, index);
                        if (index > 0 && pieces[index - 1] == _postDirectional)
                        {
                            _preDirectional = _postDirectional;
                            _postDirectional = null;
                        }
                    }

                    // The token was the name rather than a suffix, so the suffix is cleared.
                    _suffix = null;
                    return true;
                }
            }

            return false;
        }
    }
}
