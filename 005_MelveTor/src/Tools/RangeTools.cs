/*
 * Tests whether a value falls inside an inclusive range whose bounds may be null, of another type,
 * or strings compared without regard to case. RangeContainsValue converts the bounds to the
 * comparison type, upper-cases strings when case is ignored, and special-cases bool bounds.
 * GetStartingAndEndingComparisonValues then gives the value's sign against each bound, handling
 * nulls and mixed bool, short, int, double and decimal pairs. A null or DBNull value is in range
 * exactly when the start bound is null. IsDoubleInValidRange separately checks a double against a
 * magnitude limit chosen by application type.
 */
using System;

namespace MelveTor.Tools
{
    /// <summary>
    /// This class contains static methods for testing if a value is 
    /// in a given range
    /// </summary>
    public static class RangeTools
    {
        /// <summary>
        /// Determines if the value fits the numeric range supported for the application type
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool IsDoubleInValidRange( double value, ApplicationType appType ) {
			switch( appType ) {
				case ApplicationType.AccountsPayable:
				case ApplicationType.GeneralLedger:
				case ApplicationType.CashReceipting:
				case ApplicationType.PurchaseOrder:
				case ApplicationType.InventoryManagement:
				case ApplicationType.WorkOrder:
				case ApplicationType.FleetManagement:
                case ApplicationType.MiscellaneousReceivables:
				case ApplicationType.UtilityBilling:
                case ApplicationType.CemeteryManagement:
                case ApplicationType.Payroll:
				case ApplicationType.Timesheets:
				case ApplicationType.DrainAssessment:
				case ApplicationType.HumanResources:
				case ApplicationType.HRPostBeta:
					// The listed application types allow plus or minus 99,999,999,999 (eleven
					// nines), all others fifteen nines, both inclusive. NaN fails every comparison
					// and returns false.
					if( value >= -99999999999.0 && value <= 99999999999.0 )
						return true;
					break;
				default:
                    if (value >= -999999999999999.0 && value <= 999999999999999.0)
						return true;
					break;
			}
			return false;
		}

        /// <summary>
        /// Passes false for case sensitivity, so when T is string the comparison ignores case.
        /// </summary>
        public static bool InRange<T>( T testValue, T fromValue, T toValue ) {
            return RangeContainsValue( testValue, typeof( T ), false/*isCaseSensitive*/, fromValue, toValue );
        }

        public static bool InRange( string testValue, string fromValue, string toValue, bool caseSensitive ) {
            return RangeContainsValue( testValue,  typeof(string), caseSensitive, fromValue, toValue );
        }

        /// <summary>
        /// Discards the two comparison signs and keeps only the boolean result.
        /// </summary>
        public static bool RangeContainsValue( object testValue, Type comparisonType, bool isCaseSensitive, object fromValue, object toValue ) {
            int startValueComparison, endValueComparison;
            return RangeContainsValue( testValue, comparisonType, isCaseSensitive, out startValueComparison, out endValueComparison, ref fromValue, ref toValue );
        }

        public static bool RangeContainsValue( object sortFieldValue, Type sortValueType, bool isCaseSensitive, out int startValueComparison, out int endValueComparison, ref object startValue, ref object endValue ) {
			// Bounds whose runtime type differs from sortValueType go through DataTools.ToType
			// before anything else.
			if ( startValue != null && startValue.GetType() != sortValueType )
				startValue = DataTools.ToType( startValue, sortValueType );
			if ( endValue != null && endValue.GetType() != sortValueType )
				endValue = DataTools.ToType( endValue, sortValueType );

			IComparable comparisonValue;
			if( sortFieldValue == null || sortFieldValue.GetType() == typeof( DBNull ) ) {
				comparisonValue = null;
			} else if( sortFieldValue.GetType() == typeof( string ) && !isCaseSensitive ) {
				comparisonValue = sortFieldValue.ToString().ToUpper();
				if ( startValue != null )
					startValue = startValue.ToString().ToUpper();
				if ( endValue != null )
					endValue = endValue.ToString().ToUpper();
			} else {
				comparisonValue = (IComparable) sortFieldValue;
			}

			//--- Correct ChangeType for Bool values
			// if comparing an int or something on a bool, use a Long as an intermediary and then back into the system calculate type to prevent an error
			if ( startValue != null && endValue != null &&
				( sortValueType != startValue.GetType() || sortValueType != endValue.GetType() ) ) {
				if ( sortValueType == typeof( bool ) ) {
					if( startValue.ToString() == "False" || startValue.ToString() == "True" ){
						startValue = Convert.ToBoolean( startValue );
						endValue = Convert.ToBoolean( endValue );
					}
					startValue = Convert.ChangeType( startValue, typeof( long ) );
					endValue = Convert.ChangeType( endValue, typeof( long ) );
				}
				// A bound that cannot be converted becomes null and is then scored under the
				// null-bound rules.
				try { startValue = Convert.ChangeType( startValue, sortValueType ); }
				catch { startValue = null; }
				try { endValue = Convert.ChangeType( endValue, sortValueType ); }
				catch { endValue = null; }
			}

			startValueComparison = -1;
			endValueComparison = -1;
			GetStartingAndEndingComparisonValues( comparisonValue, ref startValueComparison, ref endValueComparison, ref startValue, ref endValue );

			// Both ends are inclusive: 5 in 1..5 gives start sign 1 and end sign 0, so it passes.
			if( startValueComparison >= 0 && endValueComparison <= 0 )
				return true;
			else
				return false;

		}

        /// <summary>
        /// Each sign follows CompareTo of the value against a bound, positive when the value is
        /// greater. A start sign &gt;= 0 and an end sign &lt;= 0 mean the value is in range.
        /// </summary>
        private static void GetStartingAndEndingComparisonValues( IComparable sortValue, ref int startValueComparison, ref int endValueComparison, ref object startValue, ref object endValue ) {
            // For a null value, a null bound scores 0 and a set bound scores -1, so only the start
            // bound decides the result.
            if( sortValue == null ) {
				if( startValue == null )
					startValueComparison = 0;
				else
					startValueComparison = - 1;
				if( endValue == null )
					endValueComparison = 0;
				else
					endValueComparison = - 1;
			} else {
				if( startValue == null )
					startValueComparison = 1;
				else if( startValue.GetType() == typeof( bool ) && sortValue.GetType() == typeof( short ) ){
					short val = ( (bool) startValue ? (short)1 : (short)0 );
					startValueComparison = sortValue.CompareTo( val );
				} else if( ( startValue.GetType() == typeof( double ) && sortValue.GetType() == typeof( decimal ) ) || ( sortValue.GetType() == typeof( double ) && startValue.GetType() == typeof( decimal ) ) ){
					Double startDbl = DataTools.ToType< double >( startValue );
					Double sortDbl = DataTools.ToType< double >( sortValue );
					startValueComparison = sortDbl.CompareTo( startDbl );
				} else if( startValue.GetType() == typeof( bool ) && sortValue.GetType() == typeof( int ) ){
					bool  startBool = DataTools.ToType< bool >( startValue );
					bool sortBool = DataTools.ToType< bool >( sortValue );
					startValueComparison = sortBool.CompareTo( startBool );
				} else if( startValue.GetType() == typeof( string ) && sortValue.GetType() == typeof( string ) ){
					string startString = StringTools.GetString( startValue );
					string sortString = StringTools.GetString( sortValue );
					startValueComparison = string.CompareOrdinal( sortString, startString );
				} else{					
					try{
						startValueComparison = sortValue.CompareTo( startValue );
					} catch( Exception ){
						// If CompareTo throws, the start bound scores 1, which passes the start
						// test.
						startValueComparison = 1;
					}
				}

				// A null end bound scores 1, which fails the <= 0 test, so a non-null value is
				// never in range against a null end bound; a null start bound scores 1 and passes.
				if( endValue == null ) {
					endValueComparison = 1;
                } else if ( endValue.GetType() == typeof( bool ) && sortValue.GetType() == typeof( short ) ) {
					short val = ( (bool) endValue ? (short)1 : (short)0 );
					endValueComparison = sortValue.CompareTo( val );
				} else if( ( endValue.GetType() == typeof( double ) && sortValue.GetType() == typeof( decimal ) ) || ( sortValue.GetType() == typeof( double ) && endValue.GetType() == typeof( decimal ) ) ) {
					Double endDbl = DataTools.ToType< double >( endValue );
					Double sortDbl = DataTools.ToType< double >( sortValue );
					endValueComparison = sortDbl.CompareTo( endDbl );
				} else if( endValue.GetType() == typeof( bool ) && sortValue.GetType() == typeof( int ) ) {
					bool endBool = DataTools.ToType< bool >( endValue );
					bool sortBool = DataTools.ToType< bool >( sortValue );
					endValueComparison = sortBool.CompareTo( endBool );
				} else if( endValue.GetType() == typeof( string ) && sortValue.GetType() == typeof( string ) ) {
					string endString = StringTools.GetString( endValue );
					string sortString = StringTools.GetString( sortValue );
					endValueComparison = string.CompareOrdinal( sortString, endString );
				} else {
					try {
						endValueComparison = sortValue.CompareTo( endValue );
					} catch( Exception ) {
						// If CompareTo throws, the end bound scores 0, which passes, so an
						// incomparable bound on either side never excludes a value.
						endValueComparison = 0;
					}
				}
			}
		}
	}
}
