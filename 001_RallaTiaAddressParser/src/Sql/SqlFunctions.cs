/*
 * Exposes the address parser to SQL Server as CLR user-defined functions. The parsing functions
 * create a fresh handler, parse their string input with US Publication 28 or Canada Post rules,
 * and either return the parts as one table row, filled by FillAddressRow or FillDeliveryLineRow,
 * or compare them and return a SqlBoolean. Match functions compare one parsed string against
 * separately supplied parts, switching on only the parts that are not NULL. Compare functions
 * parse two strings and switch on the parts whose Include flag is true. Every function except
 * acProperCase rethrows any exception as an AddressException that names the function and the input
 * text.
 */
using System.Collections;

using System;
using System.Data.SqlTypes;
using Microsoft.SqlServer.Server;

namespace RallaTia.AddressParser.Sql
{
    public static class SqlFunctions
    {
        /// <summary>
        /// Scalar function that parses DeliveryLine with Publication 28 rules and reports whether
        /// it agrees with the supplied parts. For example, passing only StreetNumber and StreetName
        /// sets the include flags for just those two parts, because every NULL argument turns its
        /// flag off. IsDeterministic and IsPrecise declare to SQL Server that the same inputs
        /// always give the same result.
        /// </summary>
        [SqlFunction(DataAccess = DataAccessKind.None,
                     SystemDataAccess = SystemDataAccessKind.None,
                     IsDeterministic = true,
                     IsPrecise = true)]
        public static SqlBoolean acMatchDeliveryLine(SqlString DeliveryLine,
                                                     SqlString StreetNumber,
                                                     SqlString PreDirectional,
                                                     SqlString StreetName,
                                                     SqlString Suffix,
                                                     SqlString PostDirectional,
                                                     SqlString UnitType,
                                                     SqlString UnitNumber,
                                                     SqlBoolean InexactMatch)
        {
            try
            {
                // Because a new handler is made on each call, no parser instance is shared between
                // rows or sessions.
                var parser = NewDeliveryLineHandler();
                var parsedDeliveryLine = parser.Parse(DeliveryLine.ToString(), ParseType.USPSPublication28, true);

                // When Parse returns null the result is false, not NULL and not an error.
                if (parsedDeliveryLine == null)
                {
                    return new SqlBoolean(false);
                }

                // The supplied parts are wrapped as a street delivery line. NULL arguments still
                // go in as their ToString text, but the include flag built for them below is
                // false.
                var compareDeliveryLine = new RallaTia.AddressParser.DeliveryLine (AddressType.Street,
                                                       StreetNumber.ToString(), PreDirectional.ToString(), StreetName.ToString(),
                                                       Suffix.ToString(), PostDirectional.ToString(),
                                                       UnitType.ToString(), UnitNumber.ToString(),
                                                       null, null);

                // Each flag is true only when its argument is non-NULL, so a NULL part turns its
                // flag off rather than asking for an empty part. A NULL InexactMatch counts as
                // false because SqlBoolean.IsTrue is false for NULL.
                var options = new CompareDeliveryLineOptions (!StreetNumber.IsNull, !PreDirectional.IsNull,
                                                                               !StreetName.IsNull, !Suffix.IsNull,
                                                                               !PostDirectional.IsNull, !UnitType.IsNull,
                                                                               !UnitNumber.IsNull, InexactMatch.IsTrue);

                // Only the boolean from Compare reaches SQL Server; the parsed parts are not
                // returned.
                return new SqlBoolean (DeliveryLineHandler.Compare(parsedDeliveryLine, compareDeliveryLine, options));
            }
            catch (Exception ex)
            {
                // The original exception is kept as the inner exception, and the message carries
                // the function name and the input text.
                throw new AddressException(
                    "acMatchDeliveryLine: Exception processing delivery line \"" + DeliveryLine.ToString() + "\"", ex);
            }
        }

        /// <summary>
        /// Canada Post counterpart of acMatchDeliveryLine, with the same NULL rules for the
        /// supplied parts.
        /// </summary>
        [SqlFunction(DataAccess = DataAccessKind.None,
                     SystemDataAccess = SystemDataAccessKind.None,
                     IsDeterministic = true,
                     IsPrecise = true)]
        public static SqlBoolean acMatchDeliveryLineCA(SqlString DeliveryLine,
                                                       SqlString StreetNumber,
                                                       SqlString PreDirectional,
                                                       SqlString StreetName,
                                                       SqlString Suffix,
                                                       SqlString PostDirectional,
                                                       SqlString UnitType,
                                                       SqlString UnitNumber,
                                                       SqlBoolean InexactMatch)
        {
            try
            {
                var parser = NewDeliveryLineHandler();
                // ParseType.CanadaPost is the only difference from acMatchDeliveryLine. The
                // handler, the options and the handling of a null parse result are the same.
                var parsedDeliveryLine = parser.Parse(DeliveryLine.ToString(), ParseType.CanadaPost, true);

                if (parsedDeliveryLine == null)
                {
                    return new SqlBoolean(false);
                }

                var compareDeliveryLine = new RallaTia.AddressParser.DeliveryLine(AddressType.Street,
                                                           StreetNumber.ToString(), PreDirectional.ToString(), StreetName.ToString(),
                                                           Suffix.ToString(), PostDirectional.ToString(),
                                                           UnitType.ToString(), UnitNumber.ToString(),
                                                           null, null);

                var options = new CompareDeliveryLineOptions(!StreetNumber.IsNull, !PreDirectional.IsNull,
                                                                               !StreetName.IsNull, !Suffix.IsNull,
                                                                               !PostDirectional.IsNull, !UnitType.IsNull,
                                                                               !UnitNumber.IsNull, InexactMatch.IsTrue);

                return new SqlBoolean(DeliveryLineHandler.Compare(parsedDeliveryLine, compareDeliveryLine, options));
            }
            catch (Exception ex)
            {
                throw new AddressException(
                    "acMatchDeliveryLineCA: Exception processing delivery line \"" + DeliveryLine.ToString() + "\"", ex);
            }
        }


        /// <summary>
        /// Returns the sentence re-cased by ProperCase.ProperSentence. Unlike the other functions
        /// it has no try block, so an exception from the helper reaches SQL Server without being
        /// wrapped.
        /// </summary>
        [SqlFunction(DataAccess = DataAccessKind.None,
                     IsDeterministic = true,
                     IsPrecise = true)]
        public static SqlString acProperCase(SqlString sentence)
        {
            var helper = new ProperCase();

            // A SQL NULL is returned as SQL NULL without reaching the helper.
            if (sentence.IsNull)
            {
                return SqlString.Null;
            }

            return new SqlString(helper.ProperSentence(sentence.ToString()));
        }

        /// <summary>
        /// Table-valued function. SQL Server enumerates the returned collection and calls
        /// FillAddressRow once for each element, so that method's out parameters must match the
        /// TableDefinition columns in number and order.
        /// </summary>
        [SqlFunction(DataAccess = DataAccessKind.None,
                     SystemDataAccess = SystemDataAccessKind.None,
                     IsDeterministic = true,
                     IsPrecise = true,
                     FillRowMethodName = "FillAddressRow",
                     TableDefinition = "Recipient nvarchar(100), " +
                                       "StreetNumber nvarchar(50), " +
                                       "PreDirectional nvarchar(2), " +
                                       "StreetName nvarchar(100), " +
                                       "Suffix nvarchar(8), " +
                                       "PostDirectional nvarchar(2), " +
                                       "UnitType nvarchar(15), " +
                                       "UnitNumber nvarchar(50), " +
                                       "City nvarchar(100), " +
                                       "StateProvince nvarchar(2), " +
                                       "PostalCode nvarchar(20), " +
                                       "Country nvarchar(50), " +
                                       "AddressType nvarchar(20)")]
        public static IEnumerable acParseAddress(SqlString Address)
        {
            try
            {
                var parser = NewAddressHandler();
                // A NULL Address skips parsing and leaves null, which FillAddressRow turns into a
                // row whose columns are all NULL.
                var parsedAddress = Address.IsNull ? null : parser.Parse(Address.ToString());

                // The one-element array makes every call return exactly one row, even when nothing
                // was parsed.
                return new object[] { parsedAddress };
            }
            catch (Exception ex)
            {
                // A Parse call that throws surfaces here as an AddressException, while a null
                // Parse result only yields a NULL row.
                throw new AddressException("acParseAddress: Exception processing address \"" + Address.ToString() + "\"", ex);
            }
        }

        /// <summary>
        /// Copies a parsed Address into the row's thirteen columns, in the TableDefinition order.
        /// </summary>
        private static void FillAddressRow(object addressObject,
                                    out string Recipient, out string StreetNumber, out string PreDirectional, out string StreetName, out string Suffix, out string PostDirectional, out string UnitType, out string UnitNumber,
                                    out string City, out string StateProvince, out string PostalCode, out string Country,
                                    out string AddressType)
        {
            // Receives each element of the array returned by acParseAddress. A null element, from
            // NULL input or a null Parse result, stays null after the cast.
            var address = (Address)addressObject;
        
            if (address != null)
            {
                Recipient = address.Recipient;

                // An address without a delivery line still reports Street as its AddressType while
                // its street columns are NULL. A null address instead gets NULL in every column,
                // including AddressType.
                if (address.DeliveryLine != null)
                {
                    StreetNumber = address.DeliveryLine.StreetNumber;
                    PreDirectional = address.DeliveryLine.PreDirectional;
                    StreetName = address.DeliveryLine.StreetName;
                    Suffix = address.DeliveryLine.Suffix;
                    PostDirectional = address.DeliveryLine.PostDirectional;
                    UnitType = address.DeliveryLine.UnitType;
                    UnitNumber = address.DeliveryLine.UnitNumber;
                    AddressType = address.DeliveryLine.AddressType.ToString();
                }
                else
                {
                   StreetNumber = null;
                   PreDirectional = null;
                   StreetName = null;
                   Suffix = null;
                   PostDirectional = null;
                   UnitType = null;
                   UnitNumber = null;
                   // The enum's ToString writes the member name, here Street, into the
                   // nvarchar(20) AddressType column.
                   AddressType = RallaTia.AddressParser.AddressType.Street.ToString();
                }

                City = address.City;
                StateProvince = address.StateProvince;
                PostalCode = address.PostalCode;
                Country = address.Country;
            }
            else
            {
                 Recipient = null;
                 StreetNumber = null;
                 PreDirectional = null;
                 StreetName = null;
                 Suffix = null;
                 PostDirectional = null;
                 UnitType = null;
                 UnitNumber = null;
                 City = null;
                 StateProvince = null;
                 PostalCode = null;
                 Country = null;
                 AddressType = null;
            }
        }

        /// <summary>
        /// Parses two full address strings and compares the parts whose Include flag is true. A
        /// NULL flag counts as false because SqlBoolean.IsTrue is false for NULL, so passing NULL
        /// for every flag includes no part.
        /// </summary>
        [SqlFunction(DataAccess = DataAccessKind.None,
                     SystemDataAccess = SystemDataAccessKind.None,
                     IsDeterministic = true,
                     IsPrecise = true)]
        public static SqlBoolean acCompareAddresses(SqlString Address1, SqlString Address2,
                                             SqlBoolean IncludeRecipient,
                                             SqlBoolean IncludeStreetNumber,
                                             SqlBoolean IncludePreDirectional,
                                             SqlBoolean IncludeStreetName,
                                             SqlBoolean IncludeSuffix,
                                             SqlBoolean IncludePostDirectional,
                                             SqlBoolean IncludeUnitType,
                                             SqlBoolean IncludeUnitNumber,
                                             SqlBoolean IncludeCity,
                                             SqlBoolean IncludeStateProvince,
                                             SqlBoolean IncludePostalCode,
                                             SqlBoolean IncludeCountry,
                                             SqlBoolean InexactMatch)
        {
            try
            {
                var parser = NewAddressHandler();
                var parsedAddress1 = parser.Parse(Address1.ToString());
                var parsedAddress2 = parser.Parse(Address2.ToString());

                // If either Parse result is null, the addresses are reported as different.
                if (parsedAddress1 == null || parsedAddress2 == null)
                {
                    return new SqlBoolean(false);
                }

                // InexactMatch goes into both these delivery-line options and the address options
                // below, so the same flag reaches both levels.
                var deliveryLineOptions =  new CompareDeliveryLineOptions(IncludeStreetNumber.IsTrue,
                                                                                              IncludePreDirectional.IsTrue,
                                                                                              IncludeStreetName.IsTrue,
                                                                                              IncludeSuffix.IsTrue,
                                                                                              IncludePostDirectional.IsTrue,
                                                                                              IncludeUnitType.IsTrue,
                                                                                              IncludeUnitNumber.IsTrue,
                                                                                              InexactMatch.IsTrue);

                // The address options wrap the delivery-line options, so the street parts are
                // switched by the same Include arguments as in acCompareDeliveryLines.
                var AddressOptions = new CompareAddressOptions(IncludeRecipient.IsTrue, deliveryLineOptions, IncludeCity.IsTrue, IncludeStateProvince.IsTrue, IncludePostalCode.IsTrue, IncludeCountry.IsTrue, InexactMatch.IsTrue);

                return new SqlBoolean(AddressComparer.Compare(parsedAddress1, parsedAddress2, AddressOptions));
            }
            catch (Exception ex)
            {
                // Both input strings appear in the message, so a failing pair can be identified
                // from the error alone.
                throw new AddressException("acCompareAddresses: Exception comparing addresses \"" + Address1.ToString() + "\" and \"" + Address2.ToString() + "\"", ex);
            }
        }


        /// <summary>
        /// Canada Post counterpart of acParseDeliveryLine. Both use FillDeliveryLineRow and the
        /// same eight columns, which must match its out parameters in order.
        /// </summary>
        [SqlFunction(DataAccess = DataAccessKind.None,
                     SystemDataAccess = SystemDataAccessKind.None,
                     IsDeterministic = true,
                     IsPrecise = true,
                     FillRowMethodName = "FillDeliveryLineRow",
                     TableDefinition = "StreetNumber nvarchar(50), " +
                                       "PreDirectional nvarchar(2), " +
                                       "StreetName nvarchar(100), " +
                                       "Suffix nvarchar(8), " +
                                       "PostDirectional nvarchar(2), " +
                                       "UnitType nvarchar(15), " +
                                       "UnitNumber nvarchar(50), " +
                                       "AddressType nvarchar(20)")]
        public static IEnumerable acParseDeliveryLineCA(SqlString DeliveryLine)
        {
            try
            {
                var parser = NewDeliveryLineHandler();
                // A NULL input yields one row of NULLs. Otherwise Parse gets false as its third
                // argument, while the match functions pass true.
                var parsedDeliverLine = DeliveryLine.IsNull ? null : parser.Parse(DeliveryLine.ToString(), ParseType.CanadaPost, false);

                // As in acParseAddress, the one-element array gives exactly one row for each call.
                return new object[] { parsedDeliverLine };
            }
            catch (Exception ex)
            {
                throw new AddressException("acParseDeliveryLineCA: Exception processing address \"" + DeliveryLine.ToString() + "\"", ex);
            }
        }

        /// <summary>
        /// Parses one delivery line with Publication 28 rules into the eight-column row described
        /// by TableDefinition.
        /// </summary>
        [SqlFunction(DataAccess = DataAccessKind.None,
                     SystemDataAccess = SystemDataAccessKind.None,
                     IsDeterministic = true,
                     IsPrecise = true,
                     FillRowMethodName = "FillDeliveryLineRow",
                     TableDefinition = "StreetNumber nvarchar(50), " +
                                       "PreDirectional nvarchar(2), " +
                                       "StreetName nvarchar(100), " +
                                       "Suffix nvarchar(8), " +
                                       "PostDirectional nvarchar(2), " +
                                       "UnitType nvarchar(15), " +
                                       "UnitNumber nvarchar(50), " +
                                       "AddressType nvarchar(20)")]
        public static IEnumerable acParseDeliveryLine(SqlString DeliveryLine)
        {
            try
            {
                var parser = NewDeliveryLineHandler();
                var parsedDeliverLine = DeliveryLine.IsNull ? null : parser.Parse(DeliveryLine.ToString(), ParseType.USPSPublication28, false);

                return new object[] { parsedDeliverLine };
            }
            catch (Exception ex)
            {
                throw new AddressException("acParseDeliveryLine: Exception processing address \"" + DeliveryLine.ToString() + "\"", ex);
            }
        }

        /// <summary>
        /// Copies a DeliveryLine into the row. A null line, from NULL input or a null Parse result,
        /// gives NULL in every column, including AddressType, unlike FillAddressRow's Street
        /// default.
        /// </summary>
        private static void FillDeliveryLineRow(object deliveryLineObject,
                                    out string StreetNumber, out string PreDirectional, out string StreetName, out string Suffix, out string PostDirectional, out string UnitType, out string UnitNumber,
                                    out string AddressType)
        {
            // Receives the single element returned by either delivery-line parse function; a null
            // element stays null after the cast.
            var deliveryLine = (DeliveryLine)deliveryLineObject;

            if (deliveryLine != null)
            {
                StreetNumber = deliveryLine.StreetNumber;
                PreDirectional = deliveryLine.PreDirectional;
                StreetName = deliveryLine.StreetName;
                Suffix = deliveryLine.Suffix;
                PostDirectional = deliveryLine.PostDirectional;
                UnitType = deliveryLine.UnitType;
                UnitNumber = deliveryLine.UnitNumber;
                AddressType = deliveryLine.AddressType.ToString();
            }
            else
            {
                StreetNumber = null;
                PreDirectional = null;
                StreetName = null;
                Suffix = null;
                PostDirectional = null;
                UnitType = null;
                UnitNumber = null;
                AddressType = null;
            }
        }

        /// <summary>
        /// Compares two raw delivery-line strings under Publication 28 rules. Both the parsing and
        /// the comparison are done by the handler's instance Compare, and each Include argument
        /// becomes a flag, with NULL counting as false.
        /// </summary>
        [SqlFunction(DataAccess = DataAccessKind.None,
                     SystemDataAccess = SystemDataAccessKind.None,
                     IsDeterministic = true,
                     IsPrecise = true)]
        public static SqlBoolean acCompareDeliveryLines(SqlString DeliveryLine1, SqlString DeliveryLine2, SqlBoolean IncludeStreetNumber, SqlBoolean IncludePreDirectional, SqlBoolean IncludeStreetName, SqlBoolean IncludeSuffix, SqlBoolean IncludePostDirectional, SqlBoolean IncludeUnitType, SqlBoolean IncludeUnitNumber, SqlBoolean InexactMatch)
        {
            try
            {
                // InexactMatch travels inside these options; no separate address-level options
                // exist for delivery lines.
                var compareOptions = new CompareDeliveryLineOptions(IncludeStreetNumber.IsTrue,
                                                                              IncludePreDirectional.IsTrue,
                                                                              IncludeStreetName.IsTrue,
                                                                              IncludeSuffix.IsTrue,
                                                                              IncludePostDirectional.IsTrue,
                                                                              IncludeUnitType.IsTrue,
                                                                              IncludeUnitNumber.IsTrue,
                                                                              InexactMatch.IsTrue);

                var parser = NewDeliveryLineHandler();

                return new SqlBoolean(parser.Compare(DeliveryLine1.ToString(), DeliveryLine2.ToString(), ParseType.USPSPublication28, compareOptions));
            }
            catch (Exception ex)
            {
                throw new AddressException("acCompareDeliveryLines: Exception comparing delivery lines \"" + DeliveryLine1.ToString() + "\" and \"" + DeliveryLine2.ToString() + "\"", ex);
            }
        }

        /// <summary>
        /// The parsing functions call this or NewDeliveryLineHandler on every invocation, so no
        /// handler instance is shared between calls.
        /// </summary>
        public static AddressHandler NewAddressHandler()
        {
            return new AddressHandler();
        }

        public static DeliveryLineHandler NewDeliveryLineHandler()
        {
            return new DeliveryLineHandler();
        }

        /// <summary>
        /// Canada Post counterpart of acCompareDeliveryLines; the flags and their NULL handling are
        /// the same.
        /// </summary>
        [SqlFunction(DataAccess = DataAccessKind.None,
                     SystemDataAccess = SystemDataAccessKind.None,
                     IsDeterministic = true,
                     IsPrecise = true)]
        public static SqlBoolean acCompareDeliveryLinesCA(SqlString DeliveryLine1, SqlString DeliveryLine2, SqlBoolean IncludeStreetNumber, SqlBoolean IncludePreDirectional, SqlBoolean IncludeStreetName, SqlBoolean IncludeSuffix, SqlBoolean IncludePostDirectional, SqlBoolean IncludeUnitType, SqlBoolean IncludeUnitNumber, SqlBoolean InexactMatch)
        {
            try
            {
                var compareOptions = new CompareDeliveryLineOptions(IncludeStreetNumber.IsTrue,
                                                                              IncludePreDirectional.IsTrue,
                                                                              IncludeStreetName.IsTrue,
                                                                              IncludeSuffix.IsTrue,
                                                                              IncludePostDirectional.IsTrue,
                                                                              IncludeUnitType.IsTrue,
                                                                              IncludeUnitNumber.IsTrue,
                                                                              InexactMatch.IsTrue);

                var parser = NewDeliveryLineHandler();

                // ParseType.CanadaPost is the only change from acCompareDeliveryLines.
                return new SqlBoolean(parser.Compare(DeliveryLine1.ToString(), DeliveryLine2.ToString(), ParseType.CanadaPost, compareOptions));
            }
            catch (Exception ex)
            {
                throw new AddressException("acCompareDeliveryLinesCA: Exception comparing delivery lines \"" + DeliveryLine1.ToString() + "\" and \"" + DeliveryLine2.ToString() + "\"", ex);
            }
        }

        /// <summary>
        /// Parses a full address and checks it against separately supplied parts. As in
        /// acMatchDeliveryLine, only non-NULL parts get their include flag set, so supplying just
        /// City and PostalCode sets flags for only those two.
        /// </summary>
        [SqlFunction(DataAccess = DataAccessKind.None,
                     SystemDataAccess = SystemDataAccessKind.None,
                     IsDeterministic = true,
                     IsPrecise = true)]
        public static SqlBoolean acMatchAddress(SqlString Address,
                                             SqlString Recipient,
                                             SqlString StreetNumber,
                                             SqlString PreDirectional,
                                             SqlString StreetName,
                                             SqlString Suffix,
                                             SqlString PostDirectional,
                                             SqlString UnitType,
                                             SqlString UnitNumber,
                                             SqlString City,
                                             SqlString StateProvince,
                                             SqlString PostalCode,
                                             SqlString Country,
                                             SqlBoolean InexactMatch)
        {
            try
            {
                var parser = NewAddressHandler();
                // No ParseType is passed here; the address handler applies its own rules.
                var parsedAddress = parser.Parse(Address.ToString());

                // A null parse result gives false.
                if (parsedAddress == null)
                {
                    return new SqlBoolean(false);
                }

                // The supplied street parts become a Street delivery line, which is then placed
                // inside the comparison Address built next.
                var compareDeliveryLine = new DeliveryLine(AddressType.Street,
                                                           StreetNumber.ToString(), PreDirectional.ToString(), StreetName.ToString(), 
                                                           Suffix.ToString(), PostDirectional.ToString(), 
                                                           UnitType.ToString(), UnitNumber.ToString(), 
                                                           null, null);

                var compareAddress = new RallaTia.AddressParser.Address(Recipient.ToString(), compareDeliveryLine, City.ToString(), StateProvince.ToString(), PostalCode.ToString(), Country.ToString());

                var deliveryLineOptions =  new CompareDeliveryLineOptions (!StreetNumber.IsNull, !PreDirectional.IsNull,
                                                                               !StreetName.IsNull, !Suffix.IsNull,
                                                                               !PostDirectional.IsNull, !UnitType.IsNull,
                                                                               !UnitNumber.IsNull, InexactMatch.IsTrue);
                // Recipient, City, StateProvince, PostalCode and Country follow the same NULL rule
                // as the street parts, and InexactMatch is passed at both levels.
                var addressOptions = new CompareAddressOptions (!Recipient.IsNull, deliveryLineOptions, !City.IsNull, !StateProvince.IsNull, !PostalCode.IsNull, !Country.IsNull, InexactMatch.IsTrue);

                // The parsed address is the first argument and the supplied one the second, the
                // same order the delivery-line match functions use.
                return new SqlBoolean (AddressComparer.Compare(parsedAddress, compareAddress, addressOptions));
            }
            catch (Exception ex)
            {
                throw new AddressException(
                    "acMatchAddress: Exception processing address \"" + Address.ToString() + "\"", ex);
            }
        }
    }
}
