using System;
using System.Diagnostics;
using System.ComponentModel;

namespace MelveTor
{
    /// <summary>
    /// This class holds general-purpose and System-independent methods used for
    /// checking argument values. These methods are kept in this class to provide
    /// for a common interface and are not to be instantiated; they serve only as 
    /// a class library.
    /// </summary>
    public class ArgumentChecker
    {
        /// <summary>
        /// Builds the optional parameter name that goes in front of "must" in every message, so
        /// that the format "Argument {0}must ..." reads correctly with or without a name. For
        /// example, "count" gives "Argument count must ...", and null gives "Argument must ...".
        /// </summary>
        static private string PadWord(string text)
        {
            // A null name comes from the overloads that take no name. Returning the empty string
            // keeps String.Format from printing a gap.
            if (text == null)
                return String.Empty;

            // An empty name is returned unchanged, so the message reads "Argument must ..."
            // without a doubled space.
            if (text == String.Empty)
                return text;

            // The trailing space separates the name from "must". The format strings rely on it and
            // put no space of their own after {0}.
            return text + " ";
        }

        #region Methods that check the type and rank of an array argument
        /// <summary>
        /// This overload checks the rank, or number of dimensions, of 
        /// the specified array. An exception is thrown if the array 
        /// does not have the specified rank.
        /// </summary>
        /// <param name="value">The argument being verified</param>
        /// <param name="name">The name of the parameter accepting the argument</param>
        /// <param name="rank">The rank that the array should have</param>
        /// <exception cref="RankException">The argument does not have 
        /// the specified rank</exception>
        [DebuggerHidden]
        static public void DifferentRank(Array value, string name, int rank)
        {
            // A null array passes, so a required array argument needs a separate Null check before
            // this one. Like every check here, this method is marked DebuggerHidden: the debugger
            // does not step into it and ignores breakpoints inside it, and a failure is shown at
            // the caller's line.
            if (value == null)
                return;

            // Rank counts dimensions, not elements. An int[3,4] has rank 2, and a jagged int[][]
            // has rank 1 whatever its inner arrays hold. The plural "s" is dropped only for rank
            // 1, so the messages read "1 dimension" and "2 dimensions".
            if (value.Rank != rank)
                throw new RankException(String.Format("Argument {0}must be an array with {1} dimension{2}.",
                    PadWord(name), rank, rank != 1 ? "s" : String.Empty));
        }

        /// <summary>
        /// This overload checks the rank, or number of dimensions, of 
        /// the specified array. An exception is thrown if the array 
        /// does not have the specified rank.
        /// </summary>
        /// <param name="value">The argument being verified</param>
        /// <param name="rank">The rank that the array should have</param>
        /// <exception cref="RankException">The argument does not have 
        /// the specified rank</exception>
        [DebuggerHidden]
        static public void DifferentRank(Array value, int rank)
        {
            // No name means the message reads "Argument must be an array with 2 dimensions."
            // RankException carries no parameter name of its own, so the name appears only in this
            // text.
            DifferentRank(value, null, rank);
        }
        #endregion

        #region Methods that check the type of an object argument
        /// <summary>
        /// This overload checks that the specified value is not an instance 
        /// of a specified type. An exception is thrown if the value is of 
        /// that type. This exception is different from that thrown by other 
        /// Check methods since the expected type is compatible.
        /// </summary>
        /// <param name="value">The argument being verified</param>
        /// <param name="name">The name of the parameter accepting the argument</param>
        /// <param name="type">The incompatible type the value should not be</param>
        /// <exception cref="ArgumentException">The argument can not be 
        /// of the specified type.</exception>
        [DebuggerHidden]
        static public void SameType(Object value, string name, Type type)
        {
            // A null value or a null type passes without a check. Pair this with Null when the
            // argument is required.
            if ((value == null) || (type == null))
                return;

            // Only an exact runtime type match throws; an instance of a subclass of type passes.
            // With an interface or an abstract class as the type, the check can never fail, since
            // GetType always returns a concrete type.
            if (value.GetType() == type)
                throw new ArgumentException(String.Format("Argument {0}must not be of type {1}.",
                    PadWord(name), type.Name), name);
        }

        /// <summary>
        /// This overload checks that the specified value is not an instance 
        /// of a specified type. An exception is thrown if the value is of 
        /// that type. This exception is different from that thrown by other 
        /// Check methods since the expected type is compatible.
        /// </summary>
        /// <param name="value">The argument being verified</param>
        /// <param name="type">The incompatible type the value should not be</param>
        /// <exception cref="ArgumentException">The argument can not be 
        /// of the specified type.</exception>
        [DebuggerHidden]
        static public void SameType(Object value, Type type)
        {
            // Without a name the ArgumentException has a null ParamName, and the message begins
            // "Argument must not be of type".
            SameType(value, null, type);
        }
        #endregion

        #region Methods that check the type of an object argument
        /// <summary>
        /// This overload checks that the specified value is an instance 
        /// of exactly the specified type. An exception is thrown if the 
        /// value is of any other type.
        /// </summary>
        /// <param name="value">The argument being verified</param>
        /// <param name="name">The name of the parameter accepting the argument</param>
        /// <param name="type">The type the value must be</param>
        /// <exception cref="ArgumentException">The argument is not 
        /// of the specified type.</exception>
        [DebuggerHidden]
        static public void DifferentType(Object value, string name, Type type)
        {
            // A null value or a null type passes unchecked, so a required argument needs a Null
            // check as well.
            if ((value == null) || (type == null))
                return;

            // The runtime type must match exactly, so an instance of a subclass of type throws.
            // GetType never returns an interface or an abstract class, so with such a type every
            // non-null value throws.
            if (value.GetType() != type)
                throw new ArgumentException(String.Format("Argument {0}must be of type {1}.",
                    PadWord(name), type.Name), name);
        }

        /// <summary>
        /// This overload checks that the specified value is an instance 
        /// of exactly the specified type. An exception is thrown if the 
        /// value is of any other type.
        /// </summary>
        /// <param name="value">The argument being verified</param>
        /// <param name="type">The type the value must be</param>
        /// <exception cref="ArgumentException">The argument is not 
        /// of the specified type.</exception>
        [DebuggerHidden]
        static public void DifferentType(Object value, Type type)
        {
            // The message reads "Argument must be of type X.", where X is type.Name. This is the
            // short name, without its namespace, so two types with the same name in different
            // namespaces give the same text.
            DifferentType(value, null, type);
        }
        #endregion

        #region Methods that check the type of an object argument
        /// <summary>
        /// This overload checks that an object instance is compatible with 
        /// a certain type. An exception is thrown if the value can NOT be 
        /// assigned to that type.
        /// </summary>
        /// <param name="value">The argument being verified</param>
        /// <param name="name">The name of the parameter accepting the argument</param>
        /// <param name="type">The required type for the argument</param>
        /// <exception cref="ArgumentException">The argument is not 
        /// compatible with the specified type.</exception>
        [DebuggerHidden]
        static public void IncompatibleType(Object value, string name, Type type)
        {
            // Null passes here too. A null reference is assignable to any reference type, but this
            // method does not test it at all.
            if ((value == null) || (type == null))
                return;

            // IsAssignableFrom accepts the type itself, any derived class and any implemented
            // interface. A boxed int therefore passes for typeof(object), typeof(ValueType) and
            // typeof(IComparable), and an array passes for typeof(Array).
            if (!type.IsAssignableFrom(value.GetType()))
                throw new ArgumentException(String.Format("Argument {0}must be compatible with type {1}.",
                    PadWord(name), type.Name), name);
        }

        /// <summary>
        /// This overload checks that an object instance is compatible with 
        /// a certain type. An exception is thrown if the value can NOT be 
        /// assigned to that type.
        /// </summary>
        /// <param name="value">The argument being verified</param>
        /// <param name="type">The required type for the argument</param>
        /// <exception cref="ArgumentException">The argument is not 
        /// compatible with the specified type.</exception>
        [DebuggerHidden]
        static public void IncompatibleType(Object value, Type type)
        {
            // Without a name, ParamName is null and only type.Name identifies what was expected.
            IncompatibleType(value, null, type);
        }
        #endregion

        #region Methods that check the value of an enum argument
        /// <summary>
        /// This overload verifies that the specified value is one of 
        /// the values defined within an enum type. You do not have to 
        /// cast the enum value; it is cast internally by this method.
        /// </summary>
        /// <param name="value">The argument being verified</param>
        /// <param name="name">The name of the parameter accepting the argument</param>
        /// <param name="enumType">The expected enum type</param>
        /// <exception cref="InvalidEnumArgumentException">The argument 
        /// is from a different enum type or not defined within 
        /// the expected enum type</exception>
        [DebuggerHidden]
        static public void InvalidEnumValue(int value, string name, Type enumType)
        {
            // The int is boxed as Int32, so this overload serves only enums with the default int
            // underlying type. Passing an int for an enum based on byte, short or long makes
            // Enum.IsDefined throw ArgumentException instead.
            InvalidEnumValueCore(value, name, enumType);
        }

        /// <summary>
        /// This overload verifies that the specified value is one of 
        /// the values defined within an enum type. You do not have to 
        /// cast the enum value; it is cast internally by this method.
        /// </summary>
        /// <param name="value">The argument being verified</param>
        /// <param name="enumType">The expected enum type</param>
        /// <exception cref="InvalidEnumArgumentException">The argument 
        /// is from a different enum type or not defined within 
        /// the expected enum type</exception>
        [DebuggerHidden]
        static public void InvalidEnumValue(int value, Type enumType)
        {
            // Without a name, the InvalidEnumArgumentException has a null ParamName. The int still
            // has to match the enum's underlying type.
            InvalidEnumValueCore(value, null, enumType);
        }

        /// <summary>
        /// This overload verifies that the specified value is one of 
        /// the values defined within an enum type. You do not have to 
        /// cast the enum value; it is cast internally by this method.
        /// </summary>
        /// <param name="value">The argument being verified</param>
        /// <param name="name">The name of the parameter accepting the argument</param>
        /// <param name="enumType">The expected enum type</param>
        /// <exception cref="InvalidEnumArgumentException">The argument 
        /// is from a different enum type or not defined within 
        /// the expected enum type</exception>
        [DebuggerHidden]
        static public void InvalidEnumValue(string value, string name, Type enumType)
        {
            // A string is matched against the enum's member names, case-sensitively, not parsed as
            // a number. If "Red" is defined, "red" fails, and "1" fails even when 1 is a defined
            // value. A failing string is reported with 0 as its value, because that exception
            // constructor accepts only an int.
            InvalidEnumValueCore(value, name, enumType);
        }

        /// <summary>
        /// This overload verifies that the specified value is one of 
        /// the values defined within an enum type. You do not have to 
        /// cast the enum value; it is cast internally by this method.
        /// </summary>
        /// <param name="value">The argument being verified</param>
        /// <param name="enumType">The expected enum type</param>
        /// <exception cref="InvalidEnumArgumentException">The argument 
        /// is from a different enum type or not defined within 
        /// the expected enum type</exception>
        [DebuggerHidden]
        static public void InvalidEnumValue(string value, Type enumType)
        {
            // Matches names only and case-sensitively. Passing null, or any string to a Flags
            // enum, returns without a check.
            InvalidEnumValueCore(value, null, enumType);
        }

        /// <summary>
        /// This overload verifies that the specified value is one of 
        /// the values defined within an enum type. You do not have to 
        /// cast the enum value; it is cast internally by this method.
        /// </summary>
        /// <param name="value">The argument being verified</param>
        /// <param name="name">The name of the parameter accepting the argument</param>
        /// <param name="enumType">The expected enum type</param>
        /// <exception cref="InvalidEnumArgumentException">The argument 
        /// is from a different enum type or not defined within 
        /// the expected enum type</exception>
        [DebuggerHidden]
        static public void InvalidEnumValue(byte value, string name, Type enumType)
        {
            // Boxed as Byte, so this only checks enums declared with byte as their underlying
            // type. Any byte value 0 to 255 converts to an int for the message without overflow.
            InvalidEnumValueCore(value, name, enumType);
        }

        /// <summary>
        /// This overload verifies that the specified value is one of 
        /// the values defined within an enum type. You do not have to 
        /// cast the enum value; it is cast internally by this method.
        /// </summary>
        /// <param name="value">The argument being verified</param>
        /// <param name="enumType">The expected enum type</param>
        /// <exception cref="InvalidEnumArgumentException">The argument 
        /// is from a different enum type or not defined within 
        /// the expected enum type</exception>
        [DebuggerHidden]
        static public void InvalidEnumValue(byte value, Type enumType)
        {
            // Same underlying-type rule as the named overload: the enum must be based on byte.
            InvalidEnumValueCore(value, null, enumType);
        }

        /// <summary>
        /// This overload verifies that the specified value is one of 
        /// the values defined within an enum type. You do not have to 
        /// cast the enum value; it is cast internally by this method.
        /// </summary>
        /// <param name="value">The argument being verified</param>
        /// <param name="name">The name of the parameter accepting the argument</param>
        /// <param name="enumType">The expected enum type</param>
        /// <exception cref="InvalidEnumArgumentException">The argument 
        /// is from a different enum type or not defined within 
        /// the expected enum type</exception>
        [DebuggerHidden]
        static public void InvalidEnumValue(short value, string name, Type enumType)
        {
            // Boxed as Int16, so this serves only enums based on short. Negative values such as -1
            // are reported as -1.
            InvalidEnumValueCore(value, name, enumType);
        }

        /// <summary>
        /// This overload verifies that the specified value is one of 
        /// the values defined within an enum type. You do not have to 
        /// cast the enum value; it is cast internally by this method.
        /// </summary>
        /// <param name="value">The argument being verified</param>
        /// <param name="enumType">The expected enum type</param>
        /// <exception cref="InvalidEnumArgumentException">The argument 
        /// is from a different enum type or not defined within 
        /// the expected enum type</exception>
        [DebuggerHidden]
        static public void InvalidEnumValue(short value, Type enumType)
        {
            // Only enums based on short are checked correctly through this overload.
            InvalidEnumValueCore(value, null, enumType);
        }

        /// <summary>
        /// This overload verifies that the specified value is one of 
        /// the values defined within an enum type. You do not have to 
        /// cast the enum value; it is cast internally by this method.
        /// </summary>
        /// <param name="value">The argument being verified</param>
        /// <param name="name">The name of the parameter accepting the argument</param>
        /// <param name="enumType">The expected enum type</param>
        /// <exception cref="InvalidEnumArgumentException">The argument 
        /// is from a different enum type or not defined within 
        /// the expected enum type</exception>
        [DebuggerHidden]
        static public void InvalidEnumValue(long value, string name, Type enumType)
        {
            // Boxed as Int64, so the enum must be based on long. An undefined value beyond the int
            // range, such as 5000000000, is reported as 0.
            InvalidEnumValueCore(value, name, enumType);
        }

        /// <summary>
        /// This overload verifies that the specified value is one of 
        /// the values defined within an enum type. You do not have to 
        /// cast the enum value; it is cast internally by this method.
        /// </summary>
        /// <param name="value">The argument being verified</param>
        /// <param name="enumType">The expected enum type</param>
        /// <exception cref="InvalidEnumArgumentException">The argument 
        /// is from a different enum type or not defined within 
        /// the expected enum type</exception>
        [DebuggerHidden]
        static public void InvalidEnumValue(long value, Type enumType)
        {
            // Only enums based on long; large undefined values are reported as 0.
            InvalidEnumValueCore(value, null, enumType);
        }

        /// <summary>
        /// This overload verifies that the specified value is one of 
        /// the values defined within an enum type. You do not have to 
        /// cast the enum value; it is cast internally by this method.
        /// </summary>
        /// <param name="value">The argument being verified</param>
        /// <param name="name">The name of the parameter accepting the argument</param>
        /// <param name="enumType">The expected enum type</param>
        /// <exception cref="InvalidEnumArgumentException">The argument 
        /// is from a different enum type or not defined within 
        /// the expected enum type</exception>
        [DebuggerHidden]
        static public void InvalidEnumValue(uint value, string name, Type enumType)
        {
            // Boxed as UInt32, so the enum must be based on uint. Values above 2147483647 cannot
            // become an int and are reported as 0.
            InvalidEnumValueCore(value, name, enumType);
        }

        /// <summary>
        /// This overload verifies that the specified value is one of 
        /// the values defined within an enum type. You do not have to 
        /// cast the enum value; it is cast internally by this method.
        /// </summary>
        /// <param name="value">The argument being verified</param>
        /// <param name="enumType">The expected enum type</param>
        /// <exception cref="InvalidEnumArgumentException">The argument 
        /// is from a different enum type or not defined within 
        /// the expected enum type</exception>
        [DebuggerHidden]
        static public void InvalidEnumValue(uint value, Type enumType)
        {
            // Only enums based on uint; values above the int range are reported as 0.
            InvalidEnumValueCore(value, null, enumType);
        }

        /// <summary>
        /// This overload verifies that the specified value is one of 
        /// the values defined within an enum type. You do not have to 
        /// cast the enum value; it is cast internally by this method.
        /// </summary>
        /// <param name="value">The argument being verified</param>
        /// <param name="name">The name of the parameter accepting the argument</param>
        /// <param name="enumType">The expected enum type</param>
        /// <exception cref="InvalidEnumArgumentException">The argument 
        /// is from a different enum type or not defined within 
        /// the expected enum type</exception>
        [DebuggerHidden]
        static public void InvalidEnumValue(sbyte value, string name, Type enumType)
        {
            // Boxed as SByte, so the enum must be based on sbyte. Every sbyte fits in an int, so
            // the reported value is always the actual value.
            InvalidEnumValueCore(value, name, enumType);
        }

        /// <summary>
        /// This overload verifies that the specified value is one of 
        /// the values defined within an enum type. You do not have to 
        /// cast the enum value; it is cast internally by this method.
        /// </summary>
        /// <param name="value">The argument being verified</param>
        /// <param name="enumType">The expected enum type</param>
        /// <exception cref="InvalidEnumArgumentException">The argument 
        /// is from a different enum type or not defined within 
        /// the expected enum type</exception>
        [DebuggerHidden]
        static public void InvalidEnumValue(sbyte value, Type enumType)
        {
            // Only enums based on sbyte are checked correctly through this overload.
            InvalidEnumValueCore(value, null, enumType);
        }

        /// <summary>
        /// This overload verifies that the specified value is one of 
        /// the values defined within an enum type. You do not have to 
        /// cast the enum value; it is cast internally by this method.
        /// </summary>
        /// <param name="value">The argument being verified</param>
        /// <param name="name">The name of the parameter accepting the argument</param>
        /// <param name="enumType">The expected enum type</param>
        /// <exception cref="InvalidEnumArgumentException">The argument 
        /// is from a different enum type or not defined within 
        /// the expected enum type</exception>
        [DebuggerHidden]
        static public void InvalidEnumValue(ushort value, string name, Type enumType)
        {
            // Boxed as UInt16, so the enum must be based on ushort. Every value up to 65535 fits
            // in an int for the message.
            InvalidEnumValueCore(value, name, enumType);
        }

        /// <summary>
        /// This overload verifies that the specified value is one of 
        /// the values defined within an enum type. You do not have to 
        /// cast the enum value; it is cast internally by this method.
        /// </summary>
        /// <param name="value">The argument being verified</param>
        /// <param name="enumType">The expected enum type</param>
        /// <exception cref="InvalidEnumArgumentException">The argument 
        /// is from a different enum type or not defined within 
        /// the expected enum type</exception>
        [DebuggerHidden]
        static public void InvalidEnumValue(ushort value, Type enumType)
        {
            // Only enums based on ushort are checked correctly through this overload.
            InvalidEnumValueCore(value, null, enumType);
        }

        /// <summary>
        /// This overload verifies that the specified value is one of 
        /// the values defined within an enum type. You do not have to 
        /// cast the enum value; it is cast internally by this method.
        /// </summary>
        /// <param name="value">The argument being verified</param>
        /// <param name="name">The name of the parameter accepting the argument</param>
        /// <param name="enumType">The expected enum type</param>
        /// <exception cref="InvalidEnumArgumentException">The argument 
        /// is from a different enum type or not defined within 
        /// the expected enum type</exception>
        [DebuggerHidden]
        static public void InvalidEnumValue(ulong value, string name, Type enumType)
        {
            // Boxed as UInt64, so the enum must be based on ulong. Values above 2147483647 are
            // reported as 0.
            InvalidEnumValueCore(value, name, enumType);
        }

        /// <summary>
        /// This overload verifies that the specified value is one of 
        /// the values defined within an enum type. You do not have to 
        /// cast the enum value; it is cast internally by this method.
        /// </summary>
        /// <param name="value">The argument being verified</param>
        /// <param name="enumType">The expected enum type</param>
        /// <exception cref="InvalidEnumArgumentException">The argument 
        /// is from a different enum type or not defined within 
        /// the expected enum type</exception>
        [DebuggerHidden]
        static public void InvalidEnumValue(ulong value, Type enumType)
        {
            // Only enums based on ulong; values beyond the int range are reported as 0.
            InvalidEnumValueCore(value, null, enumType);
        }

        /// <summary>
        /// Shared implementation of the enum checks. The value is boxed so 
        /// that one method serves every underlying type.
        /// </summary>
        [DebuggerHidden]
        static private void InvalidEnumValueCore(object value, string name, Type enumType)
        {
            // if it is a Flags we expect the user to use bit comparisons
            bool isFlagsEnum = (enumType != null) && (enumType.GetCustomAttributes(typeof(FlagsAttribute), true).Length != 0);

            // The check is skipped entirely, without throwing, when the value is null, the type is
            // null, the type is not an enum, or the enum carries FlagsAttribute. A Flags enum is
            // passed through because combined values such as 1 | 4 are valid but are not defined
            // names. Only the string overloads can supply a null value, since every other overload
            // boxes a value type.
            if ((value == null) || (enumType == null) || !enumType.IsEnum || isFlagsEnum)
                return;

            // Enum.IsDefined requires the boxed value to be of the enum's exact underlying type,
            // or a string. A value of another integral type makes IsDefined throw
            // ArgumentException rather than report an undefined value. So for an enum whose
            // underlying type is byte, only the byte or string overloads give the intended check.
            // For numbers the match is exact: if the enum defines 0, 1 and 2, then 3 fails.
            if (!Enum.IsDefined(enumType, value))
            {
                // if it is a string then we need special exception message
                if (value.GetType() == typeof(string))
                    throw new InvalidEnumArgumentException(name, 0, enumType);

                // Starts at 0 so a value whose conversion overflows is still reported with a
                // number rather than aborting the check.
                int ivalue = 0;
                // The converter is chosen for the enum's underlying type, for example
                // Int64Converter for an enum based on long, not for the type of the boxed value.
                TypeConverter converter = TypeDescriptor.GetConverter(Enum.GetUnderlyingType(enumType));

                // The try block covers only the conversion, so the exception thrown below is
                // always raised whether or not the conversion succeeded.
                try
                {
                    // The converter turns the boxed value into an int so it can be reported. If
                    // the number does not fit in an int, the conversion overflows and ivalue stays
                    // 0; a uint of 3000000000 or a long of 5000000000 is reported as 0. Only
                    // OverflowException is caught; any other conversion failure propagates to the
                    // caller in place of the InvalidEnumArgumentException.
                    ivalue = (int)converter.ConvertTo(value, typeof(int));
                }
                catch (OverflowException)
                { }

                // This overload of InvalidEnumArgumentException puts the int value and the enum
                // type name into its message and sets ParamName to name, which may be null.
                throw new InvalidEnumArgumentException(name, ivalue, enumType);
            }
        }
        #endregion

        #region Methods that check the contents of an object argument
        /// <summary>
        /// This overload checks that a object instance is not a null 
        /// object reference. An exception is thrown if the value is null.
        /// </summary>
        /// <param name="value">The value being verified</param>
        /// <param name="name">The name of the parameter accepting the argument</param>
        /// <exception cref="ArgumentNullException">The argument can not be null</exception>
        [DebuggerHidden]
        static public void Null(Object value, string name)
        {
            // With no name, ArgumentNullException gets a null parameter name and uses its default
            // message text.
            if (value == null)
                throw new ArgumentNullException(name);
        }

        /// <summary>
        /// This overload checks that a object instance is not a null 
        /// object reference. An exception is thrown if the value is null.
        /// </summary>
        /// <param name="value">The value being verified</param>
        /// <exception cref="ArgumentNullException">The argument can not be null</exception>
        [DebuggerHidden]
        static public void Null(Object value)
        {
            // Throws ArgumentNullException with a null parameter name when the value is null.
            Null(value, null);
        }

        /// <summary>
        /// This overload checks that a string instance is not a null reference or 
        /// empty string. An exception is thrown if the string is null or empty.
        /// </summary>
        /// <param name="value">The string being verified</param>
        /// <param name="name">The name of the parameter accepting the argument</param>
        /// <exception cref="ArgumentNullException">The argument can not be null or empty</exception>
        [DebuggerHidden]
        static public void NullOrEmpty(String value, string name)
        {
            // Only null and "" throw; a string of spaces passes. The empty string also raises
            // ArgumentNullException, which callers can still catch as ArgumentException because it
            // derives from it.
            if (string.IsNullOrEmpty(value))
                throw new ArgumentNullException(name);
        }

        /// <summary>
        /// This overload checks that a specified string is not a null reference or 
        /// empty string. An exception is thrown if the string is null or empty.
        /// </summary>
        /// <param name="value">The string being verified</param>
        /// <exception cref="ArgumentNullException">The argument can not be null or empty</exception>
        [DebuggerHidden]
        static public void NullOrEmpty(String value)
        {
            // Both null and "" throw ArgumentNullException with a null parameter name.
            NullOrEmpty(value, null);
        }

        #endregion

        #region Methods that check the range of an argument
        /// <summary>
        /// This overload checks the range of a numerical argument. An exception 
        /// is thrown if the value is less than minValue or greater than maxValue.
        /// </summary>
        /// <param name="value">The value being verified</param>
        /// <param name="name">The name of the parameter accepting the argument</param>
        /// <param name="minValue">The minimum allowed range</param>
        /// <param name="maxValue">The maximum allowed range</param>
        /// <exception cref="ArgumentOutOfRangeException">The argument is less 
        /// than minValue or is greater than maxValue</exception>
        [DebuggerHidden]
        static public void OutOfRange(Int32 value, string name, Int32 minValue, Int32 maxValue)
        {
            // Value and bounds are boxed as Int32, so CompareTo compares like with like. With
            // minValue Int32.MinValue and maxValue Int32.MaxValue, the check can never fail.
            OutOfRangeCore(value, name, minValue, maxValue);
        }

        /// <summary>
        /// This overload checks the range of a numerical argument. An exception 
        /// is thrown if the value is less than minValue or greater than maxValue.
        /// </summary>
        /// <param name="value">The value being verified</param>
        /// <param name="minValue">The minimum allowed range</param>
        /// <param name="maxValue">The maximum allowed range</param>
        /// <exception cref="ArgumentOutOfRangeException">The argument is less 
        /// than minValue or is greater than maxValue</exception>
        [DebuggerHidden]
        static public void OutOfRange(Int32 value, Int32 minValue, Int32 maxValue)
        {
            // A message without a name reads "Argument must be greater than or equal to 1 and less
            // than or equal to 10."
            OutOfRange(value, null, minValue, maxValue);
        }

        /// <summary>
        /// This overload checks the range of a numerical argument. An exception 
        /// is thrown if the value is less than minValue or greater than maxValue.
        /// </summary>
        /// <param name="value">The value being verified</param>
        /// <param name="name">The name of the parameter accepting the argument</param>
        /// <param name="minValue">The minimum allowed range</param>
        /// <param name="maxValue">The maximum allowed range</param>
        /// <exception cref="ArgumentOutOfRangeException">The argument is less 
        /// than minValue or is greater than maxValue</exception>
        [DebuggerHidden]
        static public void OutOfRange(Byte value, string name, Byte minValue, Byte maxValue)
        {
            // Boxed as Byte. Bounds of 0 and 255 cover every byte, and any minValue of 0 makes the
            // lower test unable to fail.
            OutOfRangeCore(value, name, minValue, maxValue);
        }

        /// <summary>
        /// This overload checks the range of a numerical argument. An exception 
        /// is thrown if the value is less than minValue or greater than maxValue.
        /// </summary>
        /// <param name="value">The value being verified</param>
        /// <param name="minValue">The minimum allowed range</param>
        /// <param name="maxValue">The maximum allowed range</param>
        /// <exception cref="ArgumentOutOfRangeException">The argument is less 
        /// than minValue or is greater than maxValue</exception>
        [DebuggerHidden]
        static public void OutOfRange(Byte value, Byte minValue, Byte maxValue)
        {
            // Byte bounds 10 and 20 accept 10 through 20; 9 and 21 throw.
            OutOfRange(value, null, minValue, maxValue);
        }

        /// <summary>
        /// This overload checks the range of a numerical argument. An exception 
        /// is thrown if the value is less than minValue or greater than maxValue.
        /// </summary>
        /// <param name="value">The value being verified</param>
        /// <param name="name">The name of the parameter accepting the argument</param>
        /// <param name="minValue">The minimum allowed range</param>
        /// <param name="maxValue">The maximum allowed range</param>
        /// <exception cref="ArgumentOutOfRangeException">The argument is less 
        /// than minValue or is greater than maxValue</exception>
        [DebuggerHidden]
        static public void OutOfRange(Char value, string name, Char minValue, Char maxValue)
        {
            // Chars compare by UTF-16 code unit. With bounds 'A' and 'Z', the letter 'a' (97)
            // fails because it lies above 'Z' (90).
            OutOfRangeCore(value, name, minValue, maxValue);
        }

        /// <summary>
        /// This overload checks the range of a numerical argument. An exception 
        /// is thrown if the value is less than minValue or greater than maxValue.
        /// </summary>
        /// <param name="value">The value being verified</param>
        /// <param name="minValue">The minimum allowed range</param>
        /// <param name="maxValue">The maximum allowed range</param>
        /// <exception cref="ArgumentOutOfRangeException">The argument is less 
        /// than minValue or is greater than maxValue</exception>
        [DebuggerHidden]
        static public void OutOfRange(Char value, Char minValue, Char maxValue)
        {
            // Bounds '0' and '9' accept exactly the ten ASCII digit characters, code units 48
            // through 57.
            OutOfRange(value, null, minValue, maxValue);
        }

        /// <summary>
        /// This overload checks the range of a numerical argument. An exception 
        /// is thrown if the value is less than minValue or greater than maxValue.
        /// </summary>
        /// <param name="value">The value being verified</param>
        /// <param name="name">The name of the parameter accepting the argument</param>
        /// <param name="minValue">The minimum allowed range</param>
        /// <param name="maxValue">The maximum allowed range</param>
        /// <exception cref="ArgumentOutOfRangeException">The argument is less 
        /// than minValue or is greater than maxValue</exception>
        [DebuggerHidden]
        static public void OutOfRange(Decimal value, string name, Decimal minValue, Decimal maxValue)
        {
            // Decimal compares by numeric value, so 1.0m and 1m are equal. With maxValue 1m, the
            // value 1.00m passes.
            OutOfRangeCore(value, name, minValue, maxValue);
        }

        /// <summary>
        /// This overload checks the range of a numerical argument. An exception 
        /// is thrown if the value is less than minValue or greater than maxValue.
        /// </summary>
        /// <param name="value">The value being verified</param>
        /// <param name="minValue">The minimum allowed range</param>
        /// <param name="maxValue">The maximum allowed range</param>
        /// <exception cref="ArgumentOutOfRangeException">The argument is less 
        /// than minValue or is greater than maxValue</exception>
        [DebuggerHidden]
        static public void OutOfRange(Decimal value, Decimal minValue, Decimal maxValue)
        {
            // Decimal bounds 0m and 100m accept 0m and 100m, and reject 100.01m.
            OutOfRange(value, null, minValue, maxValue);
        }

        /// <summary>
        /// This overload checks the range of a numerical argument. An exception 
        /// is thrown if the value is less than minValue or greater than maxValue.
        /// </summary>
        /// <param name="value">The value being verified</param>
        /// <param name="name">The name of the parameter accepting the argument</param>
        /// <param name="minValue">The minimum allowed range</param>
        /// <param name="maxValue">The maximum allowed range</param>
        /// <exception cref="ArgumentOutOfRangeException">The argument is less 
        /// than minValue or is greater than maxValue</exception>
        [DebuggerHidden]
        static public void OutOfRange(Double value, string name, Double minValue, Double maxValue)
        {
            // Doubles are compared with Double.CompareTo. NaN is ordered below every number, so it
            // fails, and PositiveInfinity fails any finite maxValue. -0.0 equals 0.0, so it passes
            // a minValue of 0.
            OutOfRangeCore(value, name, minValue, maxValue);
        }

        /// <summary>
        /// This overload checks the range of a numerical argument. An exception 
        /// is thrown if the value is less than minValue or greater than maxValue.
        /// </summary>
        /// <param name="value">The value being verified</param>
        /// <param name="minValue">The minimum allowed range</param>
        /// <param name="maxValue">The maximum allowed range</param>
        /// <exception cref="ArgumentOutOfRangeException">The argument is less 
        /// than minValue or is greater than maxValue</exception>
        [DebuggerHidden]
        static public void OutOfRange(Double value, Double minValue, Double maxValue)
        {
            // With bounds 0.0 and 1.0, 1.0 passes and 1.0000001 throws.
            OutOfRange(value, null, minValue, maxValue);
        }

        /// <summary>
        /// This overload checks the range of a numerical argument. An exception 
        /// is thrown if the value is less than minValue or greater than maxValue.
        /// </summary>
        /// <param name="value">The value being verified</param>
        /// <param name="name">The name of the parameter accepting the argument</param>
        /// <param name="minValue">The minimum allowed range</param>
        /// <param name="maxValue">The maximum allowed range</param>
        /// <exception cref="ArgumentOutOfRangeException">The argument is less 
        /// than minValue or is greater than maxValue</exception>
        [DebuggerHidden]
        static public void OutOfRange(Single value, string name, Single minValue, Single maxValue)
        {
            // Boxed as Single, so the comparison is in float precision. NaN fails the lower test,
            // as it does for doubles.
            OutOfRangeCore(value, name, minValue, maxValue);
        }

        /// <summary>
        /// This overload checks the range of a numerical argument. An exception 
        /// is thrown if the value is less than minValue or greater than maxValue.
        /// </summary>
        /// <param name="value">The value being verified</param>
        /// <param name="minValue">The minimum allowed range</param>
        /// <param name="maxValue">The maximum allowed range</param>
        /// <exception cref="ArgumentOutOfRangeException">The argument is less 
        /// than minValue or is greater than maxValue</exception>
        [DebuggerHidden]
        static public void OutOfRange(Single value, Single minValue, Single maxValue)
        {
            // With float bounds 0f and 1f, both ends pass. Because the value is already a float,
            // 0.1f is compared as stored, not as the double 0.1.
            OutOfRange(value, null, minValue, maxValue);
        }

        /// <summary>
        /// This overload checks the range of a numerical argument. An exception 
        /// is thrown if the value is less than minValue or greater than maxValue.
        /// </summary>
        /// <param name="value">The value being verified</param>
        /// <param name="name">The name of the parameter accepting the argument</param>
        /// <param name="minValue">The minimum allowed range</param>
        /// <param name="maxValue">The maximum allowed range</param>
        /// <exception cref="ArgumentOutOfRangeException">The argument is less 
        /// than minValue or is greater than maxValue</exception>
        [DebuggerHidden]
        static public void OutOfRange(Int16 value, string name, Int16 minValue, Int16 maxValue)
        {
            // Boxed as Int16. A short cannot exceed 32767, so bounds of -32768 and 32767 never
            // throw.
            OutOfRangeCore(value, name, minValue, maxValue);
        }

        /// <summary>
        /// This overload checks the range of a numerical argument. An exception 
        /// is thrown if the value is less than minValue or greater than maxValue.
        /// </summary>
        /// <param name="value">The value being verified</param>
        /// <param name="minValue">The minimum allowed range</param>
        /// <param name="maxValue">The maximum allowed range</param>
        /// <exception cref="ArgumentOutOfRangeException">The argument is less 
        /// than minValue or is greater than maxValue</exception>
        [DebuggerHidden]
        static public void OutOfRange(Int16 value, Int16 minValue, Int16 maxValue)
        {
            // Short bounds -10 and 10 accept -10 through 10.
            OutOfRange(value, null, minValue, maxValue);
        }

        /// <summary>
        /// This overload checks the range of a numerical argument. An exception 
        /// is thrown if the value is less than minValue or greater than maxValue.
        /// </summary>
        /// <param name="value">The value being verified</param>
        /// <param name="name">The name of the parameter accepting the argument</param>
        /// <param name="minValue">The minimum allowed range</param>
        /// <param name="maxValue">The maximum allowed range</param>
        /// <exception cref="ArgumentOutOfRangeException">The argument is less 
        /// than minValue or is greater than maxValue</exception>
        [DebuggerHidden]
        static public void OutOfRange(Int64 value, string name, Int64 minValue, Int64 maxValue)
        {
            // Boxed as Int64, so bounds beyond the int range, such as 0 and 10000000000, compare
            // without loss.
            OutOfRangeCore(value, name, minValue, maxValue);
        }

        /// <summary>
        /// This overload checks the range of a numerical argument. An exception 
        /// is thrown if the value is less than minValue or greater than maxValue.
        /// </summary>
        /// <param name="value">The value being verified</param>
        /// <param name="minValue">The minimum allowed range</param>
        /// <param name="maxValue">The maximum allowed range</param>
        /// <exception cref="ArgumentOutOfRangeException">The argument is less 
        /// than minValue or is greater than maxValue</exception>
        [DebuggerHidden]
        static public void OutOfRange(Int64 value, Int64 minValue, Int64 maxValue)
        {
            // Long bounds 1 and 1000 reject 0 and 1001.
            OutOfRange(value, null, minValue, maxValue);
        }

        /// <summary>
        /// This overload checks the range of a numerical argument. An exception 
        /// is thrown if the value is less than minValue or greater than maxValue.
        /// </summary>
        /// <param name="value">The value being verified</param>
        /// <param name="name">The name of the parameter accepting the argument</param>
        /// <param name="minValue">The minimum allowed range</param>
        /// <param name="maxValue">The maximum allowed range</param>
        /// <exception cref="ArgumentOutOfRangeException">The argument is less 
        /// than minValue or is greater than maxValue</exception>
        [DebuggerHidden]
        static public void OutOfRange(UInt32 value, string name, UInt32 minValue, UInt32 maxValue)
        {
            // Boxed as UInt32. A minValue of 0 can never be violated, leaving only the upper test
            // effective.
            OutOfRangeCore(value, name, minValue, maxValue);
        }

        /// <summary>
        /// This overload checks the range of a numerical argument. An exception 
        /// is thrown if the value is less than minValue or greater than maxValue.
        /// </summary>
        /// <param name="value">The value being verified</param>
        /// <param name="minValue">The minimum allowed range</param>
        /// <param name="maxValue">The maximum allowed range</param>
        /// <exception cref="ArgumentOutOfRangeException">The argument is less 
        /// than minValue or is greater than maxValue</exception>
        [DebuggerHidden]
        static public void OutOfRange(UInt32 value, UInt32 minValue, UInt32 maxValue)
        {
            // Uint bounds 5 and 50 reject 4 and 51, and accept both ends.
            OutOfRange(value, null, minValue, maxValue);
        }

        /// <summary>
        /// This overload checks the range of a numerical argument. An exception 
        /// is thrown if the value is less than minValue or greater than maxValue.
        /// </summary>
        /// <param name="value">The value being verified</param>
        /// <param name="name">The name of the parameter accepting the argument</param>
        /// <param name="minValue">The minimum allowed range</param>
        /// <param name="maxValue">The maximum allowed range</param>
        /// <exception cref="ArgumentOutOfRangeException">The argument is less 
        /// than minValue or is greater than maxValue</exception>
        [DebuggerHidden]
        static public void OutOfRange(SByte value, string name, SByte minValue, SByte maxValue)
        {
            // Boxed as SByte, with a range of -128 to 127. Bounds -1 and 1 accept -1, 0 and 1.
            OutOfRangeCore(value, name, minValue, maxValue);
        }

        /// <summary>
        /// This overload checks the range of a numerical argument. An exception 
        /// is thrown if the value is less than minValue or greater than maxValue.
        /// </summary>
        /// <param name="value">The value being verified</param>
        /// <param name="minValue">The minimum allowed range</param>
        /// <param name="maxValue">The maximum allowed range</param>
        /// <exception cref="ArgumentOutOfRangeException">The argument is less 
        /// than minValue or is greater than maxValue</exception>
        [DebuggerHidden]
        static public void OutOfRange(SByte value, SByte minValue, SByte maxValue)
        {
            // Sbyte bounds -128 and 0 accept only the negative values and zero.
            OutOfRange(value, null, minValue, maxValue);
        }

        /// <summary>
        /// This overload checks the range of a numerical argument. An exception 
        /// is thrown if the value is less than minValue or greater than maxValue.
        /// </summary>
        /// <param name="value">The value being verified</param>
        /// <param name="name">The name of the parameter accepting the argument</param>
        /// <param name="minValue">The minimum allowed range</param>
        /// <param name="maxValue">The maximum allowed range</param>
        /// <exception cref="ArgumentOutOfRangeException">The argument is less 
        /// than minValue or is greater than maxValue</exception>
        [DebuggerHidden]
        static public void OutOfRange(UInt16 value, string name, UInt16 minValue, UInt16 maxValue)
        {
            // Boxed as UInt16, with a range of 0 to 65535; a maxValue of 65535 never rejects
            // anything.
            OutOfRangeCore(value, name, minValue, maxValue);
        }

        /// <summary>
        /// This overload checks the range of a numerical argument. An exception 
        /// is thrown if the value is less than minValue or greater than maxValue.
        /// </summary>
        /// <param name="value">The value being verified</param>
        /// <param name="minValue">The minimum allowed range</param>
        /// <param name="maxValue">The maximum allowed range</param>
        /// <exception cref="ArgumentOutOfRangeException">The argument is less 
        /// than minValue or is greater than maxValue</exception>
        [DebuggerHidden]
        static public void OutOfRange(UInt16 value, UInt16 minValue, UInt16 maxValue)
        {
            // Ushort bounds 1 and 1024 reject 0 and 1025.
            OutOfRange(value, null, minValue, maxValue);
        }

        /// <summary>
        /// This overload checks the range of a numerical argument. An exception 
        /// is thrown if the value is less than minValue or greater than maxValue.
        /// </summary>
        /// <param name="value">The value being verified</param>
        /// <param name="name">The name of the parameter accepting the argument</param>
        /// <param name="minValue">The minimum allowed range</param>
        /// <param name="maxValue">The maximum allowed range</param>
        /// <exception cref="ArgumentOutOfRangeException">The argument is less 
        /// than minValue or is greater than maxValue</exception>
        [DebuggerHidden]
        static public void OutOfRange(UInt64 value, string name, UInt64 minValue, UInt64 maxValue)
        {
            // Boxed as UInt64. Bounds up to 18446744073709551615 compare exactly, with no
            // conversion to a signed type.
            OutOfRangeCore(value, name, minValue, maxValue);
        }

        /// <summary>
        /// This overload checks the range of a numerical argument. An exception 
        /// is thrown if the value is less than minValue or greater than maxValue.
        /// </summary>
        /// <param name="value">The value being verified</param>
        /// <param name="minValue">The minimum allowed range</param>
        /// <param name="maxValue">The maximum allowed range</param>
        /// <exception cref="ArgumentOutOfRangeException">The argument is less 
        /// than minValue or is greater than maxValue</exception>
        [DebuggerHidden]
        static public void OutOfRange(UInt64 value, UInt64 minValue, UInt64 maxValue)
        {
            // Ulong bounds 0 and 100 accept 0 through 100; 101 throws.
            OutOfRange(value, null, minValue, maxValue);
        }

        /// <summary>
        /// Shared implementation of the inclusive range checks. The values are 
        /// boxed so that one method serves every numeric type.
        /// </summary>
        [DebuggerHidden]
        static private void OutOfRangeCore(IComparable value, string name, ValueType minValue, ValueType maxValue)
        {
            // Both bounds are inclusive. With minValue 1 and maxValue 10, both 1 and 10 pass,
            // while 0 and 11 throw. The bounds themselves are never checked, so if minValue is
            // greater than maxValue, every value throws. Every public overload boxes value and
            // bounds as the same type, which keeps IComparable.CompareTo from throwing
            // ArgumentException on a type mismatch. Double.CompareTo and Single.CompareTo order
            // NaN below every other number, so a NaN value fails the lower test whenever minValue
            // is not NaN. ArgumentOutOfRangeException appends the actual value to the message
            // text.
            if ((value.CompareTo(minValue) < 0) || (0 < value.CompareTo(maxValue)))
                throw new ArgumentOutOfRangeException(name, value, String.Format("Argument {0}must " +
                    "be greater than or equal to {1} and less than or equal to {2}.", PadWord(name), minValue, maxValue));
        }
        #endregion

        #region Methods that check the range of an argument exclusing bounds
        /// <summary>
        /// This overload checks the range of a numerical argument, excluding the lower and 
        /// upper bounds. An exception is thrown if the value is less than or equal to 
        /// lowerBound, or greater than or equal to upperBound.
        /// </summary>
        /// <param name="value">The value being verified</param>
        /// <param name="name">The name of the parameter accepting the argument</param>
        /// <param name="lowerBound">The lower limit for the value</param>
        /// <param name="upperBound">The upper limit for the value</param>
        /// <exception cref="ArgumentOutOfRangeException">The argument is less 
        /// than or equal to lowerBound or is greater than or equal to upperBound</exception>
        [DebuggerHidden]
        static public void OutOfRangeExclusive(Int32 value, string name, Int32 lowerBound, Int32 upperBound)
        {
            // Boxed as Int32. Bounds 0 and 10 accept 1 through 9. With Int32.MinValue as
            // lowerBound, the smallest int can never pass.
            OutOfRangeExclusiveCore(value, name, lowerBound, upperBound);
        }

        /// <summary>
        /// This overload checks the range of a numerical argument, excluding the lower and 
        /// upper bounds. An exception is thrown if the value is less than or equal to 
        /// lowerBound, or greater than or equal to upperBound.
        /// </summary>
        /// <param name="value">The value being verified</param>
        /// <param name="lowerBound">The lower limit for the value</param>
        /// <param name="upperBound">The upper limit for the value</param>
        /// <exception cref="ArgumentOutOfRangeException">The argument is less 
        /// than or equal to lowerBound or is greater than or equal to upperBound</exception>
        [DebuggerHidden]
        static public void OutOfRangeExclusive(Int32 value, Int32 lowerBound, Int32 upperBound)
        {
            // A message without a name reads "Argument must be greater than 0 and less than 10."
            OutOfRangeExclusive(value, null, lowerBound, upperBound);
        }

        /// <summary>
        /// This overload checks the range of a numerical argument, excluding the lower and 
        /// upper bounds. An exception is thrown if the value is less than or equal to 
        /// lowerBound, or greater than or equal to upperBound.
        /// </summary>
        /// <param name="value">The value being verified</param>
        /// <param name="name">The name of the parameter accepting the argument</param>
        /// <param name="lowerBound">The lower limit for the value</param>
        /// <param name="upperBound">The upper limit for the value</param>
        /// <exception cref="ArgumentOutOfRangeException">The argument is less 
        /// than or equal to lowerBound or is greater than or equal to upperBound</exception>
        [DebuggerHidden]
        static public void OutOfRangeExclusive(Byte value, string name, Byte lowerBound, Byte upperBound)
        {
            // Boxed as Byte. Bounds 0 and 255 accept 1 through 254, since both extremes are
            // excluded.
            OutOfRangeExclusiveCore(value, name, lowerBound, upperBound);
        }

        /// <summary>
        /// This overload checks the range of a numerical argument, excluding the lower and 
        /// upper bounds. An exception is thrown if the value is less than or equal to 
        /// lowerBound, or greater than or equal to upperBound.
        /// </summary>
        /// <param name="value">The value being verified</param>
        /// <param name="lowerBound">The lower limit for the value</param>
        /// <param name="upperBound">The upper limit for the value</param>
        /// <exception cref="ArgumentOutOfRangeException">The argument is less 
        /// than or equal to lowerBound or is greater than or equal to upperBound</exception>
        [DebuggerHidden]
        static public void OutOfRangeExclusive(Byte value, Byte lowerBound, Byte upperBound)
        {
            // Byte bounds 10 and 12 leave 11 as the only passing value.
            OutOfRangeExclusive(value, null, lowerBound, upperBound);
        }

        /// <summary>
        /// This overload checks the range of a numerical argument, excluding the lower and 
        /// upper bounds. An exception is thrown if the value is less than or equal to 
        /// lowerBound, or greater than or equal to upperBound.
        /// </summary>
        /// <param name="value">The value being verified</param>
        /// <param name="name">The name of the parameter accepting the argument</param>
        /// <param name="lowerBound">The lower limit for the value</param>
        /// <param name="upperBound">The upper limit for the value</param>
        /// <exception cref="ArgumentOutOfRangeException">The argument is less 
        /// than or equal to lowerBound or is greater than or equal to upperBound</exception>
        [DebuggerHidden]
        static public void OutOfRangeExclusive(Char value, string name, Char lowerBound, Char upperBound)
        {
            // Chars compare by code unit. Bounds '@' and '[' accept exactly 'A' through 'Z', codes
            // 65 to 90.
            OutOfRangeExclusiveCore(value, name, lowerBound, upperBound);
        }

        /// <summary>
        /// This overload checks the range of a numerical argument, excluding the lower and 
        /// upper bounds. An exception is thrown if the value is less than or equal to 
        /// lowerBound, or greater than or equal to upperBound.
        /// </summary>
        /// <param name="value">The value being verified</param>
        /// <param name="lowerBound">The lower limit for the value</param>
        /// <param name="upperBound">The upper limit for the value</param>
        /// <exception cref="ArgumentOutOfRangeException">The argument is less 
        /// than or equal to lowerBound or is greater than or equal to upperBound</exception>
        [DebuggerHidden]
        static public void OutOfRangeExclusive(Char value, Char lowerBound, Char upperBound)
        {
            // Char bounds 'a' and 'c' leave 'b' as the only passing character.
            OutOfRangeExclusive(value, null, lowerBound, upperBound);
        }

        /// <summary>
        /// This overload checks the range of a numerical argument, excluding the lower and 
        /// upper bounds. An exception is thrown if the value is less than or equal to 
        /// lowerBound, or greater than or equal to upperBound.
        /// </summary>
        /// <param name="value">The value being verified</param>
        /// <param name="name">The name of the parameter accepting the argument</param>
        /// <param name="lowerBound">The lower limit for the value</param>
        /// <param name="upperBound">The upper limit for the value</param>
        /// <exception cref="ArgumentOutOfRangeException">The argument is less 
        /// than or equal to lowerBound or is greater than or equal to upperBound</exception>
        [DebuggerHidden]
        static public void OutOfRangeExclusive(Decimal value, string name, Decimal lowerBound, Decimal upperBound)
        {
            // Decimal bounds 0m and 1m reject 0m and 1m, but 0.0000001m passes.
            OutOfRangeExclusiveCore(value, name, lowerBound, upperBound);
        }

        /// <summary>
        /// This overload checks the range of a numerical argument, excluding the lower and 
        /// upper bounds. An exception is thrown if the value is less than or equal to 
        /// lowerBound, or greater than or equal to upperBound.
        /// </summary>
        /// <param name="value">The value being verified</param>
        /// <param name="lowerBound">The lower limit for the value</param>
        /// <param name="upperBound">The upper limit for the value</param>
        /// <exception cref="ArgumentOutOfRangeException">The argument is less 
        /// than or equal to lowerBound or is greater than or equal to upperBound</exception>
        [DebuggerHidden]
        static public void OutOfRangeExclusive(Decimal value, Decimal lowerBound, Decimal upperBound)
        {
            // Decimal equality ignores trailing zeros, so 1.00m is rejected by an upperBound of
            // 1m.
            OutOfRangeExclusive(value, null, lowerBound, upperBound);
        }

        /// <summary>
        /// This overload checks the range of a numerical argument, excluding the lower and 
        /// upper bounds. An exception is thrown if the value is less than or equal to 
        /// lowerBound, or greater than or equal to upperBound.
        /// </summary>
        /// <param name="value">The value being verified</param>
        /// <param name="name">The name of the parameter accepting the argument</param>
        /// <param name="lowerBound">The lower limit for the value</param>
        /// <param name="upperBound">The upper limit for the value</param>
        /// <exception cref="ArgumentOutOfRangeException">The argument is less 
        /// than or equal to lowerBound or is greater than or equal to upperBound</exception>
        [DebuggerHidden]
        static public void OutOfRangeExclusive(Double value, string name, Double lowerBound, Double upperBound)
        {
            // Doubles use Double.CompareTo. NaN fails, and -0.0 equals 0.0, so it fails a
            // lowerBound of 0. Double.Epsilon passes a lowerBound of 0.
            OutOfRangeExclusiveCore(value, name, lowerBound, upperBound);
        }

        /// <summary>
        /// This overload checks the range of a numerical argument, excluding the lower and 
        /// upper bounds. An exception is thrown if the value is less than or equal to 
        /// lowerBound, or greater than or equal to upperBound.
        /// </summary>
        /// <param name="value">The value being verified</param>
        /// <param name="lowerBound">The lower limit for the value</param>
        /// <param name="upperBound">The upper limit for the value</param>
        /// <exception cref="ArgumentOutOfRangeException">The argument is less 
        /// than or equal to lowerBound or is greater than or equal to upperBound</exception>
        [DebuggerHidden]
        static public void OutOfRangeExclusive(Double value, Double lowerBound, Double upperBound)
        {
            // Double bounds 0.0 and 1.0 reject both ends. 0.5 passes.
            OutOfRangeExclusive(value, null, lowerBound, upperBound);
        }

        /// <summary>
        /// This overload checks the range of a numerical argument, excluding the lower and 
        /// upper bounds. An exception is thrown if the value is less than or equal to 
        /// lowerBound, or greater than or equal to upperBound.
        /// </summary>
        /// <param name="value">The value being verified</param>
        /// <param name="name">The name of the parameter accepting the argument</param>
        /// <param name="lowerBound">The lower limit for the value</param>
        /// <param name="upperBound">The upper limit for the value</param>
        /// <exception cref="ArgumentOutOfRangeException">The argument is less 
        /// than or equal to lowerBound or is greater than or equal to upperBound</exception>
        [DebuggerHidden]
        static public void OutOfRangeExclusive(Single value, string name, Single lowerBound, Single upperBound)
        {
            // Boxed as Single; NaN fails, and values are compared in float precision.
            OutOfRangeExclusiveCore(value, name, lowerBound, upperBound);
        }

        /// <summary>
        /// This overload checks the range of a numerical argument, excluding the lower and 
        /// upper bounds. An exception is thrown if the value is less than or equal to 
        /// lowerBound, or greater than or equal to upperBound.
        /// </summary>
        /// <param name="value">The value being verified</param>
        /// <param name="lowerBound">The lower limit for the value</param>
        /// <param name="upperBound">The upper limit for the value</param>
        /// <exception cref="ArgumentOutOfRangeException">The argument is less 
        /// than or equal to lowerBound or is greater than or equal to upperBound</exception>
        [DebuggerHidden]
        static public void OutOfRangeExclusive(Single value, Single lowerBound, Single upperBound)
        {
            // Float bounds 0f and 1f reject both ends. Single.Epsilon passes.
            OutOfRangeExclusive(value, null, lowerBound, upperBound);
        }

        /// <summary>
        /// This overload checks the range of a numerical argument, excluding the lower and 
        /// upper bounds. An exception is thrown if the value is less than or equal to 
        /// lowerBound, or greater than or equal to upperBound.
        /// </summary>
        /// <param name="value">The value being verified</param>
        /// <param name="name">The name of the parameter accepting the argument</param>
        /// <param name="lowerBound">The lower limit for the value</param>
        /// <param name="upperBound">The upper limit for the value</param>
        /// <exception cref="ArgumentOutOfRangeException">The argument is less 
        /// than or equal to lowerBound or is greater than or equal to upperBound</exception>
        [DebuggerHidden]
        static public void OutOfRangeExclusive(Int16 value, string name, Int16 lowerBound, Int16 upperBound)
        {
            // Boxed as Int16. Bounds -1 and 1 leave 0 as the only passing value.
            OutOfRangeExclusiveCore(value, name, lowerBound, upperBound);
        }

        /// <summary>
        /// This overload checks the range of a numerical argument, excluding the lower and 
        /// upper bounds. An exception is thrown if the value is less than or equal to 
        /// lowerBound, or greater than or equal to upperBound.
        /// </summary>
        /// <param name="value">The value being verified</param>
        /// <param name="lowerBound">The lower limit for the value</param>
        /// <param name="upperBound">The upper limit for the value</param>
        /// <exception cref="ArgumentOutOfRangeException">The argument is less 
        /// than or equal to lowerBound or is greater than or equal to upperBound</exception>
        [DebuggerHidden]
        static public void OutOfRangeExclusive(Int16 value, Int16 lowerBound, Int16 upperBound)
        {
            // Short bounds 0 and 100 accept 1 through 99.
            OutOfRangeExclusive(value, null, lowerBound, upperBound);
        }

        /// <summary>
        /// This overload checks the range of a numerical argument, excluding the lower and 
        /// upper bounds. An exception is thrown if the value is less than or equal to 
        /// lowerBound, or greater than or equal to upperBound.
        /// </summary>
        /// <param name="value">The value being verified</param>
        /// <param name="name">The name of the parameter accepting the argument</param>
        /// <param name="lowerBound">The lower limit for the value</param>
        /// <param name="upperBound">The upper limit for the value</param>
        /// <exception cref="ArgumentOutOfRangeException">The argument is less 
        /// than or equal to lowerBound or is greater than or equal to upperBound</exception>
        [DebuggerHidden]
        static public void OutOfRangeExclusive(Int64 value, string name, Int64 lowerBound, Int64 upperBound)
        {
            // Boxed as Int64. Bounds 0 and 10000000000 accept 1 through 9999999999.
            OutOfRangeExclusiveCore(value, name, lowerBound, upperBound);
        }

        /// <summary>
        /// This overload checks the range of a numerical argument, excluding the lower and 
        /// upper bounds. An exception is thrown if the value is less than or equal to 
        /// lowerBound, or greater than or equal to upperBound.
        /// </summary>
        /// <param name="value">The value being verified</param>
        /// <param name="lowerBound">The lower limit for the value</param>
        /// <param name="upperBound">The upper limit for the value</param>
        /// <exception cref="ArgumentOutOfRangeException">The argument is less 
        /// than or equal to lowerBound or is greater than or equal to upperBound</exception>
        [DebuggerHidden]
        static public void OutOfRangeExclusive(Int64 value, Int64 lowerBound, Int64 upperBound)
        {
            // Long bounds -5 and 5 accept -4 through 4.
            OutOfRangeExclusive(value, null, lowerBound, upperBound);
        }

        /// <summary>
        /// This overload checks the range of a numerical argument, excluding the lower and 
        /// upper bounds. An exception is thrown if the value is less than or equal to 
        /// lowerBound, or greater than or equal to upperBound.
        /// </summary>
        /// <param name="value">The value being verified</param>
        /// <param name="name">The name of the parameter accepting the argument</param>
        /// <param name="lowerBound">The lower limit for the value</param>
        /// <param name="upperBound">The upper limit for the value</param>
        /// <exception cref="ArgumentOutOfRangeException">The argument is less 
        /// than or equal to lowerBound or is greater than or equal to upperBound</exception>
        [DebuggerHidden]
        static public void OutOfRangeExclusive(UInt32 value, string name, UInt32 lowerBound, UInt32 upperBound)
        {
            // Boxed as UInt32. A lowerBound of 0 already rejects 0, since the bound is excluded.
            OutOfRangeExclusiveCore(value, name, lowerBound, upperBound);
        }

        /// <summary>
        /// This overload checks the range of a numerical argument, excluding the lower and 
        /// upper bounds. An exception is thrown if the value is less than or equal to 
        /// lowerBound, or greater than or equal to upperBound.
        /// </summary>
        /// <param name="value">The value being verified</param>
        /// <param name="lowerBound">The lower limit for the value</param>
        /// <param name="upperBound">The upper limit for the value</param>
        /// <exception cref="ArgumentOutOfRangeException">The argument is less 
        /// than or equal to lowerBound or is greater than or equal to upperBound</exception>
        [DebuggerHidden]
        static public void OutOfRangeExclusive(UInt32 value, UInt32 lowerBound, UInt32 upperBound)
        {
            // Uint bounds 0 and 4 accept 1, 2 and 3.
            OutOfRangeExclusive(value, null, lowerBound, upperBound);
        }

        /// <summary>
        /// This overload checks the range of a numerical argument, excluding the lower and 
        /// upper bounds. An exception is thrown if the value is less than or equal to 
        /// lowerBound, or greater than or equal to upperBound.
        /// </summary>
        /// <param name="value">The value being verified</param>
        /// <param name="name">The name of the parameter accepting the argument</param>
        /// <param name="lowerBound">The lower limit for the value</param>
        /// <param name="upperBound">The upper limit for the value</param>
        /// <exception cref="ArgumentOutOfRangeException">The argument is less 
        /// than or equal to lowerBound or is greater than or equal to upperBound</exception>
        [DebuggerHidden]
        static public void OutOfRangeExclusive(SByte value, string name, SByte lowerBound, SByte upperBound)
        {
            // Boxed as SByte. Bounds -128 and 127 accept -127 through 126.
            OutOfRangeExclusiveCore(value, name, lowerBound, upperBound);
        }

        /// <summary>
        /// This overload checks the range of a numerical argument, excluding the lower and 
        /// upper bounds. An exception is thrown if the value is less than or equal to 
        /// lowerBound, or greater than or equal to upperBound.
        /// </summary>
        /// <param name="value">The value being verified</param>
        /// <param name="lowerBound">The lower limit for the value</param>
        /// <param name="upperBound">The upper limit for the value</param>
        /// <exception cref="ArgumentOutOfRangeException">The argument is less 
        /// than or equal to lowerBound or is greater than or equal to upperBound</exception>
        [DebuggerHidden]
        static public void OutOfRangeExclusive(SByte value, SByte lowerBound, SByte upperBound)
        {
            // Sbyte bounds -2 and 2 accept -1, 0 and 1.
            OutOfRangeExclusive(value, null, lowerBound, upperBound);
        }

        /// <summary>
        /// This overload checks the range of a numerical argument, excluding the lower and 
        /// upper bounds. An exception is thrown if the value is less than or equal to 
        /// lowerBound, or greater than or equal to upperBound.
        /// </summary>
        /// <param name="value">The value being verified</param>
        /// <param name="name">The name of the parameter accepting the argument</param>
        /// <param name="lowerBound">The lower limit for the value</param>
        /// <param name="upperBound">The upper limit for the value</param>
        /// <exception cref="ArgumentOutOfRangeException">The argument is less 
        /// than or equal to lowerBound or is greater than or equal to upperBound</exception>
        [DebuggerHidden]
        static public void OutOfRangeExclusive(UInt16 value, string name, UInt16 lowerBound, UInt16 upperBound)
        {
            // Boxed as UInt16. Bounds 0 and 65535 exclude both ends of the range.
            OutOfRangeExclusiveCore(value, name, lowerBound, upperBound);
        }

        /// <summary>
        /// This overload checks the range of a numerical argument, excluding the lower and 
        /// upper bounds. An exception is thrown if the value is less than or equal to 
        /// lowerBound, or greater than or equal to upperBound.
        /// </summary>
        /// <param name="value">The value being verified</param>
        /// <param name="lowerBound">The lower limit for the value</param>
        /// <param name="upperBound">The upper limit for the value</param>
        /// <exception cref="ArgumentOutOfRangeException">The argument is less 
        /// than or equal to lowerBound or is greater than or equal to upperBound</exception>
        [DebuggerHidden]
        static public void OutOfRangeExclusive(UInt16 value, UInt16 lowerBound, UInt16 upperBound)
        {
            // Ushort bounds 100 and 200 accept 101 through 199.
            OutOfRangeExclusive(value, null, lowerBound, upperBound);
        }

        /// <summary>
        /// This overload checks the range of a numerical argument, excluding the lower and 
        /// upper bounds. An exception is thrown if the value is less than or equal to 
        /// lowerBound, or greater than or equal to upperBound.
        /// </summary>
        /// <param name="value">The value being verified</param>
        /// <param name="name">The name of the parameter accepting the argument</param>
        /// <param name="lowerBound">The lower limit for the value</param>
        /// <param name="upperBound">The upper limit for the value</param>
        /// <exception cref="ArgumentOutOfRangeException">The argument is less 
        /// than or equal to lowerBound or is greater than or equal to upperBound</exception>
        [DebuggerHidden]
        static public void OutOfRangeExclusive(UInt64 value, string name, UInt64 lowerBound, UInt64 upperBound)
        {
            // Boxed as UInt64, compared exactly across the full unsigned range.
            OutOfRangeExclusiveCore(value, name, lowerBound, upperBound);
        }

        /// <summary>
        /// This overload checks the range of a numerical argument, excluding the lower and 
        /// upper bounds. An exception is thrown if the value is less than or equal to 
        /// lowerBound, or greater than or equal to upperBound.
        /// </summary>
        /// <param name="value">The value being verified</param>
        /// <param name="lowerBound">The lower limit for the value</param>
        /// <param name="upperBound">The upper limit for the value</param>
        /// <exception cref="ArgumentOutOfRangeException">The argument is less 
        /// than or equal to lowerBound or is greater than or equal to upperBound</exception>
        [DebuggerHidden]
        static public void OutOfRangeExclusive(UInt64 value, UInt64 lowerBound, UInt64 upperBound)
        {
            // Ulong bounds 0 and 10 accept 1 through 9.
            OutOfRangeExclusive(value, null, lowerBound, upperBound);
        }

        /// <summary>
        /// Shared implementation of the exclusive range checks. The values are 
        /// boxed so that one method serves every numeric type.
        /// </summary>
        [DebuggerHidden]
        static private void OutOfRangeExclusiveCore(IComparable value, string name, ValueType lowerBound, ValueType upperBound)
        {
            // Both bounds are excluded. With lowerBound 0 and upperBound 10, only 1 through 9 pass
            // among the integers. For integers, no value can pass when upperBound is at most
            // lowerBound + 1; with bounds 3 and 4, every int throws. Doubles are compared as real
            // numbers: 0.0000001 passes a lower bound of 0, and -0.0 compares equal to 0.0, so it
            // fails. NaN fails the lower test.
            if ((value.CompareTo(lowerBound) <= 0) || (0 <= value.CompareTo(upperBound)))
                throw new ArgumentOutOfRangeException(name, value, String.Format("Argument " + 
                    "{0}must be greater than {1} and less than {2}.", PadWord(name), lowerBound, upperBound));
        }
        #endregion

        #region Methods that check the range of an argument, including the maximum value
        /// <summary>
        /// This overload checks the range of a numerical argument, excluding the 
        /// lower bound. An exception is thrown if the value is less than or equal 
        /// to lowerBound, or greater than maxValue.
        /// </summary>
        /// <param name="value">The value being verified</param>
        /// <param name="name">The name of the parameter accepting the argument</param>
        /// <param name="lowerBound">The exclusive lower bound for the value</param>
        /// <param name="maxValue">The maximum allowed value</param>
        [DebuggerHidden]
        static public void OutOfRangeIncludeMax(Int32 value, string name, Int32 lowerBound, Int32 maxValue)
        {
            // Boxed as Int32. Bounds 0 and 100 accept 1 through 100, a typical check for a
            // positive count with a ceiling.
            OutOfRangeIncludeMaxCore(value, name, lowerBound, maxValue);
        }

        /// <summary>
        /// This overload checks the range of a numerical argument, excluding the 
        /// lower bound. An exception is thrown if the value is less than or equal 
        /// to lowerBound, or greater than maxValue.
        /// </summary>
        /// <param name="value">The value being verified</param>
        /// <param name="lowerBound">The exclusive lower bound for the value</param>
        /// <param name="maxValue">The maximum allowed value</param>
        [DebuggerHidden]
        static public void OutOfRangeIncludeMax(Int32 value, Int32 lowerBound, Int32 maxValue)
        {
            // A message without a name reads "Argument must be greater than 0 and less than or
            // equal to 100."
            OutOfRangeIncludeMax(value, null, lowerBound, maxValue);
        }

        /// <summary>
        /// This overload checks the range of a numerical argument, excluding the 
        /// lower bound. An exception is thrown if the value is less than or equal 
        /// to lowerBound, or greater than maxValue.
        /// </summary>
        /// <param name="value">The value being verified</param>
        /// <param name="name">The name of the parameter accepting the argument</param>
        /// <param name="lowerBound">The exclusive lower bound for the value</param>
        /// <param name="maxValue">The maximum allowed value</param>
        [DebuggerHidden]
        static public void OutOfRangeIncludeMax(Byte value, string name, Byte lowerBound, Byte maxValue)
        {
            // Boxed as Byte. Bounds 0 and 255 accept every byte except 0.
            OutOfRangeIncludeMaxCore(value, name, lowerBound, maxValue);
        }

        /// <summary>
        /// This overload checks the range of a numerical argument, excluding the 
        /// lower bound. An exception is thrown if the value is less than or equal 
        /// to lowerBound, or greater than maxValue.
        /// </summary>
        /// <param name="value">The value being verified</param>
        /// <param name="lowerBound">The exclusive lower bound for the value</param>
        /// <param name="maxValue">The maximum allowed value</param>
        [DebuggerHidden]
        static public void OutOfRangeIncludeMax(Byte value, Byte lowerBound, Byte maxValue)
        {
            // Byte bounds 9 and 10 leave 10 as the only passing value.
            OutOfRangeIncludeMax(value, null, lowerBound, maxValue);
        }

        /// <summary>
        /// This overload checks the range of a numerical argument, excluding the 
        /// lower bound. An exception is thrown if the value is less than or equal 
        /// to lowerBound, or greater than maxValue.
        /// </summary>
        /// <param name="value">The value being verified</param>
        /// <param name="name">The name of the parameter accepting the argument</param>
        /// <param name="lowerBound">The exclusive lower bound for the value</param>
        /// <param name="maxValue">The maximum allowed value</param>
        [DebuggerHidden]
        static public void OutOfRangeIncludeMax(Char value, string name, Char lowerBound, Char maxValue)
        {
            // Chars compare by code unit. Bounds '@' and 'Z' accept 'A' through 'Z', codes 65 to
            // 90.
            OutOfRangeIncludeMaxCore(value, name, lowerBound, maxValue);
        }

        /// <summary>
        /// This overload checks the range of a numerical argument, excluding the 
        /// lower bound. An exception is thrown if the value is less than or equal 
        /// to lowerBound, or greater than maxValue.
        /// </summary>
        /// <param name="value">The value being verified</param>
        /// <param name="lowerBound">The exclusive lower bound for the value</param>
        /// <param name="maxValue">The maximum allowed value</param>
        [DebuggerHidden]
        static public void OutOfRangeIncludeMax(Char value, Char lowerBound, Char maxValue)
        {
            // Char bounds 'a' and 'b' leave 'b' as the only passing character.
            OutOfRangeIncludeMax(value, null, lowerBound, maxValue);
        }

        /// <summary>
        /// This overload checks the range of a numerical argument, excluding the 
        /// lower bound. An exception is thrown if the value is less than or equal 
        /// to lowerBound, or greater than maxValue.
        /// </summary>
        /// <param name="value">The value being verified</param>
        /// <param name="name">The name of the parameter accepting the argument</param>
        /// <param name="lowerBound">The exclusive lower bound for the value</param>
        /// <param name="maxValue">The maximum allowed value</param>
        [DebuggerHidden]
        static public void OutOfRangeIncludeMax(Decimal value, string name, Decimal lowerBound, Decimal maxValue)
        {
            // Decimal bounds 0m and 1m reject 0m and accept 1m, as well as 1.00m, because trailing
            // zeros do not affect the comparison.
            OutOfRangeIncludeMaxCore(value, name, lowerBound, maxValue);
        }

        /// <summary>
        /// This overload checks the range of a numerical argument, excluding the 
        /// lower bound. An exception is thrown if the value is less than or equal 
        /// to lowerBound, or greater than maxValue.
        /// </summary>
        /// <param name="value">The value being verified</param>
        /// <param name="lowerBound">The exclusive lower bound for the value</param>
        /// <param name="maxValue">The maximum allowed value</param>
        [DebuggerHidden]
        static public void OutOfRangeIncludeMax(Decimal value, Decimal lowerBound, Decimal maxValue)
        {
            // Decimal bounds -1m and 0m accept values just above -1 up to and including 0.
            OutOfRangeIncludeMax(value, null, lowerBound, maxValue);
        }

        /// <summary>
        /// This overload checks the range of a numerical argument, excluding the 
        /// lower bound. An exception is thrown if the value is less than or equal 
        /// to lowerBound, or greater than maxValue.
        /// </summary>
        /// <param name="value">The value being verified</param>
        /// <param name="name">The name of the parameter accepting the argument</param>
        /// <param name="lowerBound">The exclusive lower bound for the value</param>
        /// <param name="maxValue">The maximum allowed value</param>
        [DebuggerHidden]
        static public void OutOfRangeIncludeMax(Double value, string name, Double lowerBound, Double maxValue)
        {
            // Doubles use Double.CompareTo. NaN fails, -0.0 equals 0.0 and so fails a lowerBound
            // of 0, and PositiveInfinity fails any finite maxValue.
            OutOfRangeIncludeMaxCore(value, name, lowerBound, maxValue);
        }

        /// <summary>
        /// This overload checks the range of a numerical argument, excluding the 
        /// lower bound. An exception is thrown if the value is less than or equal 
        /// to lowerBound, or greater than maxValue.
        /// </summary>
        /// <param name="value">The value being verified</param>
        /// <param name="lowerBound">The exclusive lower bound for the value</param>
        /// <param name="maxValue">The maximum allowed value</param>
        [DebuggerHidden]
        static public void OutOfRangeIncludeMax(Double value, Double lowerBound, Double maxValue)
        {
            // Double bounds 0.0 and 1.0 reject 0.0 and accept 1.0.
            OutOfRangeIncludeMax(value, null, lowerBound, maxValue);
        }

        /// <summary>
        /// This overload checks the range of a numerical argument, excluding the 
        /// lower bound. An exception is thrown if the value is less than or equal 
        /// to lowerBound, or greater than maxValue.
        /// </summary>
        /// <param name="value">The value being verified</param>
        /// <param name="name">The name of the parameter accepting the argument</param>
        /// <param name="lowerBound">The exclusive lower bound for the value</param>
        /// <param name="maxValue">The maximum allowed value</param>
        [DebuggerHidden]
        static public void OutOfRangeIncludeMax(Single value, string name, Single lowerBound, Single maxValue)
        {
            // Boxed as Single; NaN fails the lower test, and comparisons are in float precision.
            OutOfRangeIncludeMaxCore(value, name, lowerBound, maxValue);
        }

        /// <summary>
        /// This overload checks the range of a numerical argument, excluding the 
        /// lower bound. An exception is thrown if the value is less than or equal 
        /// to lowerBound, or greater than maxValue.
        /// </summary>
        /// <param name="value">The value being verified</param>
        /// <param name="lowerBound">The exclusive lower bound for the value</param>
        /// <param name="maxValue">The maximum allowed value</param>
        [DebuggerHidden]
        static public void OutOfRangeIncludeMax(Single value, Single lowerBound, Single maxValue)
        {
            // Float bounds 0f and 1f accept 1f and reject 0f.
            OutOfRangeIncludeMax(value, null, lowerBound, maxValue);
        }

        /// <summary>
        /// This overload checks the range of a numerical argument, excluding the 
        /// lower bound. An exception is thrown if the value is less than or equal 
        /// to lowerBound, or greater than maxValue.
        /// </summary>
        /// <param name="value">The value being verified</param>
        /// <param name="name">The name of the parameter accepting the argument</param>
        /// <param name="lowerBound">The exclusive lower bound for the value</param>
        /// <param name="maxValue">The maximum allowed value</param>
        [DebuggerHidden]
        static public void OutOfRangeIncludeMax(Int16 value, string name, Int16 lowerBound, Int16 maxValue)
        {
            // Boxed as Int16. Bounds 0 and 32767 accept every positive short.
            OutOfRangeIncludeMaxCore(value, name, lowerBound, maxValue);
        }

        /// <summary>
        /// This overload checks the range of a numerical argument, excluding the 
        /// lower bound. An exception is thrown if the value is less than or equal 
        /// to lowerBound, or greater than maxValue.
        /// </summary>
        /// <param name="value">The value being verified</param>
        /// <param name="lowerBound">The exclusive lower bound for the value</param>
        /// <param name="maxValue">The maximum allowed value</param>
        [DebuggerHidden]
        static public void OutOfRangeIncludeMax(Int16 value, Int16 lowerBound, Int16 maxValue)
        {
            // Short bounds -1 and 1 accept 0 and 1.
            OutOfRangeIncludeMax(value, null, lowerBound, maxValue);
        }

        /// <summary>
        /// This overload checks the range of a numerical argument, excluding the 
        /// lower bound. An exception is thrown if the value is less than or equal 
        /// to lowerBound, or greater than maxValue.
        /// </summary>
        /// <param name="value">The value being verified</param>
        /// <param name="name">The name of the parameter accepting the argument</param>
        /// <param name="lowerBound">The exclusive lower bound for the value</param>
        /// <param name="maxValue">The maximum allowed value</param>
        [DebuggerHidden]
        static public void OutOfRangeIncludeMax(Int64 value, string name, Int64 lowerBound, Int64 maxValue)
        {
            // Boxed as Int64. Bounds 0 and 10000000000 accept 1 through 10000000000.
            OutOfRangeIncludeMaxCore(value, name, lowerBound, maxValue);
        }

        /// <summary>
        /// This overload checks the range of a numerical argument, excluding the 
        /// lower bound. An exception is thrown if the value is less than or equal 
        /// to lowerBound, or greater than maxValue.
        /// </summary>
        /// <param name="value">The value being verified</param>
        /// <param name="lowerBound">The exclusive lower bound for the value</param>
        /// <param name="maxValue">The maximum allowed value</param>
        [DebuggerHidden]
        static public void OutOfRangeIncludeMax(Int64 value, Int64 lowerBound, Int64 maxValue)
        {
            // Long bounds 0 and 1 leave 1 as the only passing value.
            OutOfRangeIncludeMax(value, null, lowerBound, maxValue);
        }

        /// <summary>
        /// This overload checks the range of a numerical argument, excluding the 
        /// lower bound. An exception is thrown if the value is less than or equal 
        /// to lowerBound, or greater than maxValue.
        /// </summary>
        /// <param name="value">The value being verified</param>
        /// <param name="name">The name of the parameter accepting the argument</param>
        /// <param name="lowerBound">The exclusive lower bound for the value</param>
        /// <param name="maxValue">The maximum allowed value</param>
        [DebuggerHidden]
        static public void OutOfRangeIncludeMax(UInt32 value, string name, UInt32 lowerBound, UInt32 maxValue)
        {
            // Boxed as UInt32. A lowerBound of 0 rejects exactly 0 and nothing else below the
            // maximum.
            OutOfRangeIncludeMaxCore(value, name, lowerBound, maxValue);
        }

        /// <summary>
        /// This overload checks the range of a numerical argument, excluding the 
        /// lower bound. An exception is thrown if the value is less than or equal 
        /// to lowerBound, or greater than maxValue.
        /// </summary>
        /// <param name="value">The value being verified</param>
        /// <param name="lowerBound">The exclusive lower bound for the value</param>
        /// <param name="maxValue">The maximum allowed value</param>
        [DebuggerHidden]
        static public void OutOfRangeIncludeMax(UInt32 value, UInt32 lowerBound, UInt32 maxValue)
        {
            // Uint bounds 0 and 8 accept 1 through 8.
            OutOfRangeIncludeMax(value, null, lowerBound, maxValue);
        }

        /// <summary>
        /// This overload checks the range of a numerical argument, excluding the 
        /// lower bound. An exception is thrown if the value is less than or equal 
        /// to lowerBound, or greater than maxValue.
        /// </summary>
        /// <param name="value">The value being verified</param>
        /// <param name="name">The name of the parameter accepting the argument</param>
        /// <param name="lowerBound">The exclusive lower bound for the value</param>
        /// <param name="maxValue">The maximum allowed value</param>
        [DebuggerHidden]
        static public void OutOfRangeIncludeMax(SByte value, string name, SByte lowerBound, SByte maxValue)
        {
            // Boxed as SByte. Bounds -128 and 127 accept every sbyte except -128.
            OutOfRangeIncludeMaxCore(value, name, lowerBound, maxValue);
        }

        /// <summary>
        /// This overload checks the range of a numerical argument, excluding the 
        /// lower bound. An exception is thrown if the value is less than or equal 
        /// to lowerBound, or greater than maxValue.
        /// </summary>
        /// <param name="value">The value being verified</param>
        /// <param name="lowerBound">The exclusive lower bound for the value</param>
        /// <param name="maxValue">The maximum allowed value</param>
        [DebuggerHidden]
        static public void OutOfRangeIncludeMax(SByte value, SByte lowerBound, SByte maxValue)
        {
            // Sbyte bounds -1 and 0 leave 0 as the only passing value.
            OutOfRangeIncludeMax(value, null, lowerBound, maxValue);
        }

        /// <summary>
        /// This overload checks the range of a numerical argument, excluding the 
        /// lower bound. An exception is thrown if the value is less than or equal 
        /// to lowerBound, or greater than maxValue.
        /// </summary>
        /// <param name="value">The value being verified</param>
        /// <param name="name">The name of the parameter accepting the argument</param>
        /// <param name="lowerBound">The exclusive lower bound for the value</param>
        /// <param name="maxValue">The maximum allowed value</param>
        [DebuggerHidden]
        static public void OutOfRangeIncludeMax(UInt16 value, string name, UInt16 lowerBound, UInt16 maxValue)
        {
            // Boxed as UInt16. Bounds 0 and 65535 accept every ushort except 0.
            OutOfRangeIncludeMaxCore(value, name, lowerBound, maxValue);
        }

        /// <summary>
        /// This overload checks the range of a numerical argument, excluding the 
        /// lower bound. An exception is thrown if the value is less than or equal 
        /// to lowerBound, or greater than maxValue.
        /// </summary>
        /// <param name="value">The value being verified</param>
        /// <param name="lowerBound">The exclusive lower bound for the value</param>
        /// <param name="maxValue">The maximum allowed value</param>
        [DebuggerHidden]
        static public void OutOfRangeIncludeMax(UInt16 value, UInt16 lowerBound, UInt16 maxValue)
        {
            // Ushort bounds 0 and 1024 accept 1 through 1024.
            OutOfRangeIncludeMax(value, null, lowerBound, maxValue);
        }

        /// <summary>
        /// This overload checks the range of a numerical argument, excluding the 
        /// lower bound. An exception is thrown if the value is less than or equal 
        /// to lowerBound, or greater than maxValue.
        /// </summary>
        /// <param name="value">The value being verified</param>
        /// <param name="name">The name of the parameter accepting the argument</param>
        /// <param name="lowerBound">The exclusive lower bound for the value</param>
        /// <param name="maxValue">The maximum allowed value</param>
        [DebuggerHidden]
        static public void OutOfRangeIncludeMax(UInt64 value, string name, UInt64 lowerBound, UInt64 maxValue)
        {
            // Boxed as UInt64, compared exactly across the unsigned range.
            OutOfRangeIncludeMaxCore(value, name, lowerBound, maxValue);
        }

        /// <summary>
        /// This overload checks the range of a numerical argument, excluding the 
        /// lower bound. An exception is thrown if the value is less than or equal 
        /// to lowerBound, or greater than maxValue.
        /// </summary>
        /// <param name="value">The value being verified</param>
        /// <param name="lowerBound">The exclusive lower bound for the value</param>
        /// <param name="maxValue">The maximum allowed value</param>
        [DebuggerHidden]
        static public void OutOfRangeIncludeMax(UInt64 value, UInt64 lowerBound, UInt64 maxValue)
        {
            // Ulong bounds 0 and 100 accept 1 through 100.
            OutOfRangeIncludeMax(value, null, lowerBound, maxValue);
        }

        /// <summary>
        /// Shared implementation of the range checks that include the maximum. 
        /// The values are boxed so that one method serves every numeric type.
        /// </summary>
        [DebuggerHidden]
        static private void OutOfRangeIncludeMaxCore(IComparable value, string name, ValueType lowerBound, ValueType maxValue)
        {
            // The lower bound is excluded and the maximum is included. With lowerBound 0 and
            // maxValue 100, the ints 1 through 100 pass, and 0 and 101 throw. If maxValue is not
            // greater than lowerBound, every value throws.
            if ((value.CompareTo(lowerBound) <= 0) || (0 < value.CompareTo(maxValue)))
                throw new ArgumentOutOfRangeException(name, value, String.Format("Argument {0}must be " +
                    "greater than {1} and less than or equal to {2}.", PadWord(name), lowerBound, maxValue));
        }
        #endregion

        #region Methods that check the range of an argument, including the minimum value
        /// <summary>
        /// This overload checks the range of a numerical argument, excluding the 
        /// upper bound. An exception is thrown if the value is less than 
        /// minValue, or greater than or equal to upperBound.
        /// </summary>
        /// <param name="value">The value being verified</param>
        /// <param name="name">The name of the parameter accepting the argument</param>
        /// <param name="minValue">The minimum allowed value</param>
        /// <param name="upperBound">The exclusive upper bound for the value</param>
        [DebuggerHidden]
        static public void OutOfRangeIncludeMin(Int32 value, string name, Int32 minValue, Int32 upperBound)
        {
            // Boxed as Int32. Bounds 0 and a count accept every valid zero-based index; with a
            // count of 3, the values 0, 1 and 2 pass.
            OutOfRangeIncludeMinCore(value, name, minValue, upperBound);
        }

        /// <summary>
        /// This overload checks the range of a numerical argument, excluding the 
        /// upper bound. An exception is thrown if the value is less than 
        /// minValue, or greater than or equal to upperBound.
        /// </summary>
        /// <param name="value">The value being verified</param>
        /// <param name="minValue">The minimum allowed value</param>
        /// <param name="upperBound">The exclusive upper bound for the value</param>
        [DebuggerHidden]
        static public void OutOfRangeIncludeMin(Int32 value, Int32 minValue, Int32 upperBound)
        {
            // A message without a name reads "Argument must be greater than or equal to 0 and less
            // than 3."
            OutOfRangeIncludeMin(value, null, minValue, upperBound);
        }

        /// <summary>
        /// This overload checks the range of a numerical argument, excluding the 
        /// upper bound. An exception is thrown if the value is less than 
        /// minValue, or greater than or equal to upperBound.
        /// </summary>
        /// <param name="value">The value being verified</param>
        /// <param name="name">The name of the parameter accepting the argument</param>
        /// <param name="minValue">The minimum allowed value</param>
        /// <param name="upperBound">The exclusive upper bound for the value</param>
        [DebuggerHidden]
        static public void OutOfRangeIncludeMin(Byte value, string name, Byte minValue, Byte upperBound)
        {
            // Boxed as Byte. Bounds 0 and 255 accept every byte except 255.
            OutOfRangeIncludeMinCore(value, name, minValue, upperBound);
        }

        /// <summary>
        /// This overload checks the range of a numerical argument, excluding the 
        /// upper bound. An exception is thrown if the value is less than 
        /// minValue, or greater than or equal to upperBound.
        /// </summary>
        /// <param name="value">The value being verified</param>
        /// <param name="minValue">The minimum allowed value</param>
        /// <param name="upperBound">The exclusive upper bound for the value</param>
        [DebuggerHidden]
        static public void OutOfRangeIncludeMin(Byte value, Byte minValue, Byte upperBound)
        {
            // Byte bounds 10 and 11 leave 10 as the only passing value.
            OutOfRangeIncludeMin(value, null, minValue, upperBound);
        }

        /// <summary>
        /// This overload checks the range of a numerical argument, excluding the 
        /// upper bound. An exception is thrown if the value is less than 
        /// minValue, or greater than or equal to upperBound.
        /// </summary>
        /// <param name="value">The value being verified</param>
        /// <param name="name">The name of the parameter accepting the argument</param>
        /// <param name="minValue">The minimum allowed value</param>
        /// <param name="upperBound">The exclusive upper bound for the value</param>
        [DebuggerHidden]
        static public void OutOfRangeIncludeMin(Char value, string name, Char minValue, Char upperBound)
        {
            // Chars compare by code unit. Bounds 'A' and '[' accept 'A' through 'Z', codes 65 to
            // 90.
            OutOfRangeIncludeMinCore(value, name, minValue, upperBound);
        }

        /// <summary>
        /// This overload checks the range of a numerical argument, excluding the 
        /// upper bound. An exception is thrown if the value is less than 
        /// minValue, or greater than or equal to upperBound.
        /// </summary>
        /// <param name="value">The value being verified</param>
        /// <param name="minValue">The minimum allowed value</param>
        /// <param name="upperBound">The exclusive upper bound for the value</param>
        [DebuggerHidden]
        static public void OutOfRangeIncludeMin(Char value, Char minValue, Char upperBound)
        {
            // Char bounds '0' and ':' accept the digits '0' through '9'.
            OutOfRangeIncludeMin(value, null, minValue, upperBound);
        }

        /// <summary>
        /// This overload checks the range of a numerical argument, excluding the 
        /// upper bound. An exception is thrown if the value is less than 
        /// minValue, or greater than or equal to upperBound.
        /// </summary>
        /// <param name="value">The value being verified</param>
        /// <param name="name">The name of the parameter accepting the argument</param>
        /// <param name="minValue">The minimum allowed value</param>
        /// <param name="upperBound">The exclusive upper bound for the value</param>
        [DebuggerHidden]
        static public void OutOfRangeIncludeMin(Decimal value, string name, Decimal minValue, Decimal upperBound)
        {
            // Decimal bounds 0m and 1m accept 0m, and 0.00m equally, while rejecting 1m.
            OutOfRangeIncludeMinCore(value, name, minValue, upperBound);
        }

        /// <summary>
        /// This overload checks the range of a numerical argument, excluding the 
        /// upper bound. An exception is thrown if the value is less than 
        /// minValue, or greater than or equal to upperBound.
        /// </summary>
        /// <param name="value">The value being verified</param>
        /// <param name="minValue">The minimum allowed value</param>
        /// <param name="upperBound">The exclusive upper bound for the value</param>
        [DebuggerHidden]
        static public void OutOfRangeIncludeMin(Decimal value, Decimal minValue, Decimal upperBound)
        {
            // Decimal bounds 0m and 100m accept 99.99m but not 100.00m.
            OutOfRangeIncludeMin(value, null, minValue, upperBound);
        }

        /// <summary>
        /// This overload checks the range of a numerical argument, excluding the 
        /// upper bound. An exception is thrown if the value is less than 
        /// minValue, or greater than or equal to upperBound.
        /// </summary>
        /// <param name="value">The value being verified</param>
        /// <param name="name">The name of the parameter accepting the argument</param>
        /// <param name="minValue">The minimum allowed value</param>
        /// <param name="upperBound">The exclusive upper bound for the value</param>
        [DebuggerHidden]
        static public void OutOfRangeIncludeMin(Double value, string name, Double minValue, Double upperBound)
        {
            // Doubles use Double.CompareTo. NaN fails the lower test, and -0.0 equals 0.0, so it
            // passes a minValue of 0.
            OutOfRangeIncludeMinCore(value, name, minValue, upperBound);
        }

        /// <summary>
        /// This overload checks the range of a numerical argument, excluding the 
        /// upper bound. An exception is thrown if the value is less than 
        /// minValue, or greater than or equal to upperBound.
        /// </summary>
        /// <param name="value">The value being verified</param>
        /// <param name="minValue">The minimum allowed value</param>
        /// <param name="upperBound">The exclusive upper bound for the value</param>
        [DebuggerHidden]
        static public void OutOfRangeIncludeMin(Double value, Double minValue, Double upperBound)
        {
            // Double bounds 0.0 and 1.0 accept 0.0 and reject 1.0, the usual half-open interval.
            OutOfRangeIncludeMin(value, null, minValue, upperBound);
        }

        /// <summary>
        /// This overload checks the range of a numerical argument, excluding the 
        /// upper bound. An exception is thrown if the value is less than 
        /// minValue, or greater than or equal to upperBound.
        /// </summary>
        /// <param name="value">The value being verified</param>
        /// <param name="name">The name of the parameter accepting the argument</param>
        /// <param name="minValue">The minimum allowed value</param>
        /// <param name="upperBound">The exclusive upper bound for the value</param>
        [DebuggerHidden]
        static public void OutOfRangeIncludeMin(Single value, string name, Single minValue, Single upperBound)
        {
            // Boxed as Single; NaN fails and comparisons are in float precision.
            OutOfRangeIncludeMinCore(value, name, minValue, upperBound);
        }

        /// <summary>
        /// This overload checks the range of a numerical argument, excluding the 
        /// upper bound. An exception is thrown if the value is less than 
        /// minValue, or greater than or equal to upperBound.
        /// </summary>
        /// <param name="value">The value being verified</param>
        /// <param name="minValue">The minimum allowed value</param>
        /// <param name="upperBound">The exclusive upper bound for the value</param>
        [DebuggerHidden]
        static public void OutOfRangeIncludeMin(Single value, Single minValue, Single upperBound)
        {
            // Float bounds 0f and 1f accept 0f and reject 1f.
            OutOfRangeIncludeMin(value, null, minValue, upperBound);
        }

        /// <summary>
        /// This overload checks the range of a numerical argument, excluding the 
        /// upper bound. An exception is thrown if the value is less than 
        /// minValue, or greater than or equal to upperBound.
        /// </summary>
        /// <param name="value">The value being verified</param>
        /// <param name="name">The name of the parameter accepting the argument</param>
        /// <param name="minValue">The minimum allowed value</param>
        /// <param name="upperBound">The exclusive upper bound for the value</param>
        [DebuggerHidden]
        static public void OutOfRangeIncludeMin(Int16 value, string name, Int16 minValue, Int16 upperBound)
        {
            // Boxed as Int16. Bounds -32768 and 32767 accept every short except 32767.
            OutOfRangeIncludeMinCore(value, name, minValue, upperBound);
        }

        /// <summary>
        /// This overload checks the range of a numerical argument, excluding the 
        /// upper bound. An exception is thrown if the value is less than 
        /// minValue, or greater than or equal to upperBound.
        /// </summary>
        /// <param name="value">The value being verified</param>
        /// <param name="minValue">The minimum allowed value</param>
        /// <param name="upperBound">The exclusive upper bound for the value</param>
        [DebuggerHidden]
        static public void OutOfRangeIncludeMin(Int16 value, Int16 minValue, Int16 upperBound)
        {
            // Short bounds 0 and 10 accept 0 through 9.
            OutOfRangeIncludeMin(value, null, minValue, upperBound);
        }

        /// <summary>
        /// This overload checks the range of a numerical argument, excluding the 
        /// upper bound. An exception is thrown if the value is less than 
        /// minValue, or greater than or equal to upperBound.
        /// </summary>
        /// <param name="value">The value being verified</param>
        /// <param name="name">The name of the parameter accepting the argument</param>
        /// <param name="minValue">The minimum allowed value</param>
        /// <param name="upperBound">The exclusive upper bound for the value</param>
        [DebuggerHidden]
        static public void OutOfRangeIncludeMin(Int64 value, string name, Int64 minValue, Int64 upperBound)
        {
            // Boxed as Int64, so upper bounds beyond the int range compare without loss.
            OutOfRangeIncludeMinCore(value, name, minValue, upperBound);
        }

        /// <summary>
        /// This overload checks the range of a numerical argument, excluding the 
        /// upper bound. An exception is thrown if the value is less than 
        /// minValue, or greater than or equal to upperBound.
        /// </summary>
        /// <param name="value">The value being verified</param>
        /// <param name="minValue">The minimum allowed value</param>
        /// <param name="upperBound">The exclusive upper bound for the value</param>
        [DebuggerHidden]
        static public void OutOfRangeIncludeMin(Int64 value, Int64 minValue, Int64 upperBound)
        {
            // Long bounds 0 and 1 leave 0 as the only passing value.
            OutOfRangeIncludeMin(value, null, minValue, upperBound);
        }

        /// <summary>
        /// This overload checks the range of a numerical argument, excluding the 
        /// upper bound. An exception is thrown if the value is less than 
        /// minValue, or greater than or equal to upperBound.
        /// </summary>
        /// <param name="value">The value being verified</param>
        /// <param name="name">The name of the parameter accepting the argument</param>
        /// <param name="minValue">The minimum allowed value</param>
        /// <param name="upperBound">The exclusive upper bound for the value</param>
        [DebuggerHidden]
        static public void OutOfRangeIncludeMin(UInt32 value, string name, UInt32 minValue, UInt32 upperBound)
        {
            // Boxed as UInt32. A minValue of 0 can never be violated, so only the upper test is
            // effective.
            OutOfRangeIncludeMinCore(value, name, minValue, upperBound);
        }

        /// <summary>
        /// This overload checks the range of a numerical argument, excluding the 
        /// upper bound. An exception is thrown if the value is less than 
        /// minValue, or greater than or equal to upperBound.
        /// </summary>
        /// <param name="value">The value being verified</param>
        /// <param name="minValue">The minimum allowed value</param>
        /// <param name="upperBound">The exclusive upper bound for the value</param>
        [DebuggerHidden]
        static public void OutOfRangeIncludeMin(UInt32 value, UInt32 minValue, UInt32 upperBound)
        {
            // Uint bounds 0 and 0 reject every value, because the upper bound is excluded.
            OutOfRangeIncludeMin(value, null, minValue, upperBound);
        }

        /// <summary>
        /// This overload checks the range of a numerical argument, excluding the 
        /// upper bound. An exception is thrown if the value is less than 
        /// minValue, or greater than or equal to upperBound.
        /// </summary>
        /// <param name="value">The value being verified</param>
        /// <param name="name">The name of the parameter accepting the argument</param>
        /// <param name="minValue">The minimum allowed value</param>
        /// <param name="upperBound">The exclusive upper bound for the value</param>
        [DebuggerHidden]
        static public void OutOfRangeIncludeMin(SByte value, string name, SByte minValue, SByte upperBound)
        {
            // Boxed as SByte. Bounds -128 and 0 accept every negative sbyte.
            OutOfRangeIncludeMinCore(value, name, minValue, upperBound);
        }

        /// <summary>
        /// This overload checks the range of a numerical argument, excluding the 
        /// upper bound. An exception is thrown if the value is less than 
        /// minValue, or greater than or equal to upperBound.
        /// </summary>
        /// <param name="value">The value being verified</param>
        /// <param name="minValue">The minimum allowed value</param>
        /// <param name="upperBound">The exclusive upper bound for the value</param>
        [DebuggerHidden]
        static public void OutOfRangeIncludeMin(SByte value, SByte minValue, SByte upperBound)
        {
            // Sbyte bounds 0 and 1 leave 0 as the only passing value.
            OutOfRangeIncludeMin(value, null, minValue, upperBound);
        }

        /// <summary>
        /// This overload checks the range of a numerical argument, excluding the 
        /// upper bound. An exception is thrown if the value is less than 
        /// minValue, or greater than or equal to upperBound.
        /// </summary>
        /// <param name="value">The value being verified</param>
        /// <param name="name">The name of the parameter accepting the argument</param>
        /// <param name="minValue">The minimum allowed value</param>
        /// <param name="upperBound">The exclusive upper bound for the value</param>
        [DebuggerHidden]
        static public void OutOfRangeIncludeMin(UInt16 value, string name, UInt16 minValue, UInt16 upperBound)
        {
            // Boxed as UInt16. Bounds 0 and 65535 accept every ushort except 65535.
            OutOfRangeIncludeMinCore(value, name, minValue, upperBound);
        }

        /// <summary>
        /// This overload checks the range of a numerical argument, excluding the 
        /// upper bound. An exception is thrown if the value is less than 
        /// minValue, or greater than or equal to upperBound.
        /// </summary>
        /// <param name="value">The value being verified</param>
        /// <param name="minValue">The minimum allowed value</param>
        /// <param name="upperBound">The exclusive upper bound for the value</param>
        [DebuggerHidden]
        static public void OutOfRangeIncludeMin(UInt16 value, UInt16 minValue, UInt16 upperBound)
        {
            // Ushort bounds 1 and 100 accept 1 through 99.
            OutOfRangeIncludeMin(value, null, minValue, upperBound);
        }

        /// <summary>
        /// This overload checks the range of a numerical argument, excluding the 
        /// upper bound. An exception is thrown if the value is less than 
        /// minValue, or greater than or equal to upperBound.
        /// </summary>
        /// <param name="value">The value being verified</param>
        /// <param name="name">The name of the parameter accepting the argument</param>
        /// <param name="minValue">The minimum allowed value</param>
        /// <param name="upperBound">The exclusive upper bound for the value</param>
        [DebuggerHidden]
        static public void OutOfRangeIncludeMin(UInt64 value, string name, UInt64 minValue, UInt64 upperBound)
        {
            // Boxed as UInt64, compared exactly without any signed conversion.
            OutOfRangeIncludeMinCore(value, name, minValue, upperBound);
        }

        /// <summary>
        /// This overload checks the range of a numerical argument, excluding the 
        /// upper bound. An exception is thrown if the value is less than 
        /// minValue, or greater than or equal to upperBound.
        /// </summary>
        /// <param name="value">The value being verified</param>
        /// <param name="minValue">The minimum allowed value</param>
        /// <param name="upperBound">The exclusive upper bound for the value</param>
        [DebuggerHidden]
        static public void OutOfRangeIncludeMin(UInt64 value, UInt64 minValue, UInt64 upperBound)
        {
            // Ulong bounds 0 and 10 accept 0 through 9.
            OutOfRangeIncludeMin(value, null, minValue, upperBound);
        }

        /// <summary>
        /// Shared implementation of the range checks that include the minimum. 
        /// The values are boxed so that one method serves every numeric type.
        /// </summary>
        [DebuggerHidden]
        static private void OutOfRangeIncludeMinCore(IComparable value, string name, ValueType minValue, ValueType upperBound)
        {
            // The minimum is included and the upper bound is excluded. With minValue 0 and
            // upperBound equal to a count of 5, the values 0 through 4 pass, which is the valid
            // index range. A count of 0 rejects every value. If upperBound is not greater than
            // minValue, every value throws.
            if ((value.CompareTo(minValue) < 0) || (0 <= value.CompareTo(upperBound)))
                throw new ArgumentOutOfRangeException(name, value, String.Format("Argument {0}must be " +
                    "greater than or equal to {1} and less than {2}.", PadWord(name), minValue, upperBound));
        }
        #endregion

        /// <summary>
        /// The private constructor keeps the class from being instantiated, or derived from outside
        /// it. Every member is static and used through the class name.
        /// </summary>
        private ArgumentChecker()
        {
        }
    }
}
