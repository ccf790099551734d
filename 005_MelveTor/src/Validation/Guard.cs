/*
 * Argument checks that throw standard exceptions, with a message naming the parameter, when a
 * value is null, empty or out of range, and return normally otherwise. Messages come from the
 * format constants, filled in by the private Format helper.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System;
using System.Linq;

namespace MelveTor.Validation {
   public static class Guard {
      private static String Format(String format, String value) {
         return String.Format(format, value);
      }

      private const String _CannotBeNull = "The parameter '{0}' cannot be set to null.";
      private const String _CannotBeNullOrEmpty = "The parameter '{0}' cannot be set to null or empty.";
      private const String _ArrayCannotBeEmpty = "The parameter '{0}' cannot be an empty array.";
      private const String _CollectionCannotBeEmpty = "The parameter '{0}' cannot be an empty collection.";
      private const String _CannotBeNegativeOrZero = "The parameter '{0}' cannot be negative or zero.";
      private const String _CannotBeNegative = "The parameter '{0}' cannot be negative.";

      [ExcludeFromCodeCoverage]
      public static void Assert(Boolean condition, String message = null) {
      }
      // This overload was added so we could check to see if an exception
      // of a certain type has been selected for throwing.
      public static void Requires<TException>(Boolean condition, string message) where TException : Exception {
         // TException needs a public constructor that takes one string, which receives the
         // message; without one, CreateInstance fails instead of raising the intended exception.
         if(!condition) throw (TException)Activator.CreateInstance(typeof(TException), message);
      }

      public static void IsNotNull(Object parameter, String parameterName) {
         if(parameter == null) throw new ArgumentNullException(parameterName, Format(_CannotBeNull, parameterName));
      }

      public static void IsNotNullOrWhiteSpace(String parameter, String parameterName) {
         if(parameter.IsNullOrWhiteSpace()) throw new ArgumentException(Format(_CannotBeNullOrEmpty, parameterName));
      }

      public static void IsNotNullOrEmptyArray<T>(T[] parameter, String parameterName) {
         // The null check runs first, so Length is never read on null and the caller gets
         // ArgumentNullException.
         IsNotNull(parameter, parameterName);
         if(parameter.Length == 0) throw new ArgumentException(Format(_ArrayCannotBeEmpty, parameterName));
      }

      public static void IsNotNullOrEmptyCollection<T>(IEnumerable<T> parameter, string parameterName) {
         IsNotNull(parameter, parameterName);
         // Count() walks the sequence unless it is a collection. Unlike the array check, this
         // exception also carries parameterName as ParamName.
         if(parameter.Count() == 0) throw new ArgumentException(Format(_CollectionCannotBeEmpty, parameterName), parameterName);
      }

      public static void IsNotZeroOrNegative(Int32 parameter, String parameterName) {
         // Zero fails here: 0 and -1 throw, 1 passes. IsNotNegative lets 0 through.
         if(parameter <= 0) throw new ArgumentOutOfRangeException(parameterName, Format(_CannotBeNegativeOrZero, parameterName));
      }

      public static void IsNotNegative(Int32 parameter, String parameterName) {
         if(parameter < 0) throw new ArgumentOutOfRangeException(parameterName, Format(_CannotBeNegative, parameterName));
      }

      /// <summary>
      /// Same rule for float: -0.5 throws, 0.0 passes.
      /// </summary>
      public static void IsNotNegative(float parameter, String parameterName) {
         if(parameter < 0) throw new ArgumentOutOfRangeException(parameterName, Format(_CannotBeNegative, parameterName));
      }
   }
}
