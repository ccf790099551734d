using System;
using System.Collections;

namespace MelveTor
{
	/// <summary>
	/// This class contains static methods that have a auto String/Enum conversion
	/// for the SystemJournalCodes fields
	/// </summary>
	public static class SystemJournalCodesStrings
	{
		/// <summary>
		/// Keyed by short code; the small load factor only affects capacity and growth, not the
		/// results.
		/// </summary>
		private static Hashtable htJournalCodes = new Hashtable( 30, 0.1f );
		private static Hashtable htJournalValues = new Hashtable( 30, 0.1f );

		public static string[] Values = new string[]
		{
			"All Journals"
			, "General Journal"
			, "Accounts Payable"
			, "Cash Disbursements"
			, "Cash Receipts"
			, "Prior-Period Adjustments"
			, "Payroll"
			, "Accounts Receivable"
			, "Fixed Assets Depreciation"
			, "UB Receipting"
			, "UB Billing"
			, "Tax Receipting"
			, "Dlq Pers. Prop. Receipting"
			, "Budget Amendments"
			, "Encumbrances"
			, "Misc Receivables Billing"
			, "Misc Receivables Receipting"
			, "Misc Receivables Adjustments"
			, "Fixed Assets Disposal"
			, "Fixed Assets Capitalization"
			, "Fixed Assets Improvement"
			, "Delinquent Tax Receipt"
			, "Dog License"
			, "Permits"
			, "Business License Receipts"
			, "Payroll Void Checks"
			, "Payroll Remittance Checks"
			, "Payroll Reissued Checks"
			, "Payroll Third Party Sick Pay"
			, "Payroll Equipment Rental"
			, "Cemetery Management"
			, "Special Assessments Billing"
			, "Special Assessments Receipting"
			, "Tax Bills"
			, "Misc Receivables AP Check Request"
			, "Payroll Accrued Wages Entry"
			, "Building Department"
			, "Business License Bill"
			, "Delinquent Tax Adjustment"
			, "Inventory Adjustment"
			, "P.R.E. Audit Receipts"
			, "Payroll Benefit Invoice Rec"
			, "Business License Adjustments"
			, "Business License AP Check Request"
		};

		public static string[] Codes = new string[]
		{
			"All Journals",
			"GJ",
			"AP",
			"CD",
			"CR",
			"PPAD",
			"PR",
			"AR",
			"FA",
			"UBR",
			"UB",
			"TAXR",
			"DLPR",
			"BA",
			"ENC",
			"MRB",
			"MRR",
			"MRA",
			"FAD",
			"FAC",
			"FAR",
			"DLQ",
			"DOG",
			"PMT",
			"BLR",
			"PRV",
			"PRR",
			"PRI",
			"PRTPS",
			"PREQP",
			"CM",
			"SAB",
			"SAR",
			"TAXB",
			"MRC",
			"PRAW",
			"BD",
			"BLB",
			"DLQA",
			"INVA",
			"PREAR",
			"PRBRI",
			"BLA",
			"BLC"
		};

		public static string GetString( SystemJournalCodes type )
		{
			return Values[ ( int )type ];
		}

		public static string GetCodeString( SystemJournalCodes type )
		{
			return Codes[ ( int )type ];
		}

		/// <summary>
		/// Tries an exact short code, then an exact display value, then numeric text, then an enum
		/// name with spaces removed; the first two matches are case sensitive.
		/// </summary>
		public static SystemJournalCodes GetEnum( string type )
		{
			if ( htJournalCodes.ContainsKey( type ) )
			{
				return MelveTor.Tools.DataTools.ToType<SystemJournalCodes>( htJournalCodes[ type ] );
			}
			else if ( htJournalValues.ContainsKey( type ) )
			{
				return ( SystemJournalCodes )htJournalValues[ type ];
			}
			else
			{
				try
				{
					int i = 0;
					// Any numeric string maps to AllJournals; it is not treated as an enum value.
					if ( Int32.TryParse( type, out i ) )
					{
						return SystemJournalCodes.AllJournals;
					}
					else
					{
						// A failed parse, or a null argument passed to Replace, is caught below
						// and also gives AllJournals.
						return ( SystemJournalCodes )Enum.Parse( typeof( SystemJournalCodes ), type.Replace( " ", "" ) );
					}
				}
				catch
				{
					return SystemJournalCodes.AllJournals;
				}
			}
		}

		public static string[] GetArray()
		{
			return Values;
		}

		public static string[] GetCodeArray()
		{
			return Codes;
		}

		/// <summary>
		/// Determines if the code passed in is a system journal code
		/// </summary>
		/// <param name="code"></param>
		/// <returns></returns>
		public static bool IsSystemCode(string code)
		{
			// Unlike GetEnum, the match here ignores case and surrounding spaces on the argument;
			// the table entries themselves are not trimmed.
			if ( code == null )
				return false;

			foreach ( string str in Codes )
			{
				if ( str.ToUpper() == code.Trim().ToUpper() )
					return true;
			}

			return false;
		}

		/// <summary>
		/// Builds both reverse lookups once. Hashtable.Add throws on a duplicate key, so any
		/// repeated code or value breaks type initialization and makes the whole class unusable.
		/// </summary>
		static SystemJournalCodesStrings()
		{
			lock ( htJournalCodes.SyncRoot )
			{
				for ( int i = 0; i < Codes.Length; ++i )
				{
					htJournalCodes.Add( Codes[ i ], ( SystemJournalCodes )i );
				}
			}

			lock ( htJournalValues.SyncRoot )
			{
				for ( int i = 0; i < Values.Length; ++i )
				{
					htJournalValues.Add( Values[ i ], ( SystemJournalCodes )i );
				}
			}
		}
	}

	/// <summary>
	/// This class contains static methods that have a auto String/Enum conversion
    /// for the CheckPrintingInvoiceNotes enum
	/// </summary>
	public static class CheckPrintingInvoiceNotesStrings
	{
		/// <summary>
		/// All of the possible enum options for how to print invoice notes on checks
		/// </summary>
		private static string[] Values = new string[]
		{
			"Don't Print Invoice Notes On Checks", 
            "Always Print Invoice Notes On Checks", 
            "Only Print Check Request Notes On Checks"
		};

		/// <summary>
		/// Returns the string version of the check invoice notes format type
		/// </summary>
		/// <param name="type">The const</param>
		/// <returns>The string version of the enum</returns>
		public static string GetString( CheckPrintingInvoiceNotes type )
		{
			return Values[ ( int )type ];
		}

		/// <summary>
		/// Returns all of the check invoice notes strings in an array
		/// </summary>
		/// <returns></returns>
		public static string[] GetArray()
		{
			return Values;
		}
	}

	/// <summary>
	/// This class contains static methods that have a auto String/Enum conversion
	/// for the CheckTooManyInvoiceAction enum
	/// </summary>
	public static class CheckTooManyInvoiceActionStrings
	{
		/// <summary>
		/// All of the possible enum options for how a check stub will be displayed
		/// </summary>
		private static string[] Values = new string[] 
        {
            "Create VOID check, print remittance info on voided check stubs", 
            "Create new check when check stub limit hit (don't create void checks)", 
            "Include only invoices that will fit on one check (don't create multiple or void checks)"
        };

		/// <summary>
		/// Returns the string value of the check stub format
		/// </summary>
		/// <param name="type">The check stub enum</param>
		/// <returns>the string value of the check stub format</returns>
		public static string GetString( CheckTooManyInvoiceAction type )
		{
			return Values[ ( int )type ];
		}

		/// <summary>
		/// Returns the enum value of the check stub format
		/// </summary>
		/// <param name="type">The check stub enum</param>
		/// <returns>the string value of the check stub format</returns>
		public static CheckTooManyInvoiceAction GetEnum( string type )
		{
			// Option texts are matched by position first; otherwise only spaces are removed
			// before parsing the argument as a member name.
			int index = Array.IndexOf( Values, type );
			if ( index >= 0 )
				return ( CheckTooManyInvoiceAction )index;
			return ( CheckTooManyInvoiceAction )Enum.Parse( typeof( CheckTooManyInvoiceAction ), type.Replace( " ", "" ) );
		}

		/// <summary>
		/// Returns all of the check stub strings in an array
		/// </summary>
		/// <returns></returns>
		public static string[] GetArray()
		{
			return Values;
		}
	}

	/// <summary>
	/// This class contains static methods that have a auto String/Enum conversion
    /// for the CheckPrintOnStub enum.
	/// </summary>
	public static class CheckPrintOnStubStrings
	{
		/// <summary>
		/// All of the possible enum options for how a check stub will be displayed
		/// </summary>
		private static string[] Values = new string[] 
        {
			/// <summary>
			/// Displays: Invoice Number, invoice date, invoice line description, 
			/// GL # (primary) and line amount 
			/// </summary>
			"Invoice Summary: Invoice Date/Number/Desc/Amount (No Invoice GL Distribution)", 

			/// <summary>
			/// Displays: Same as above, but in order to show the AP Ledger GL Distribution
			/// properly, it separates the invoice line onto individual subsequent lines so
			/// that each line bearing the AP Ledger GL Number has an individual line within
			/// the check remittance detail.
			/// </summary>
			"Invoice Detail: Print GL# / Distribution Amount", 
            
			/// <summary>
			/// Displays: Same as above, but in order to show the AP Ledger GL Distribution
			/// properly, it separates the invoice line onto individual subsequent lines so
			/// that each line bearing the AP Ledger GL Number has an individual line within
			/// the check remittance detail. This prints out the lines 'reference' (explanation) text
			/// instead of the primary GL Number description (see next enum)
			/// </summary>
			"Invoice Detail: Print GL# / Invoice Line Description", 
            
			/// <summary>
			/// Displays: Same as above (with references being optional), but prints only the
			/// GL Description and throws away the references.
			/// </summary>
			"Invoice Detail: Print GL# / GL Description", 
            
			/// <summary>
			/// Same as "Invoice Detail only" (#3) except for the inclusion of the right columns
			/// containing the 'Net Invoice' & 'Invoice Balance'. The amounts appear to the right
			/// of the FIRST detail line and only once per each invoice that it is a part of the check
			/// </summary>
			"Invoice Detail: Print GL# / Invoice Line Desc; Amount in right column", 
            
			/// <summary>
			/// Same as "Invoice Detail only " (#3) except that Invoice # is omitted, 
			/// and ledger reference info is replaced with the correct GL Description
			/// </summary>
			"Invoice Detail: Print GL# / GL Description (No Invoice Number)"
		};

		/// <summary>
		/// Returns the string value of the check stub format
		/// </summary>
		/// <param name="type">The check stub enum</param>
		/// <returns>the string value of the check stub format</returns>
		public static string GetString( CheckPrintOnStub type )
		{
			return Values[ ( int )type ];
		}

		/// <summary>
		/// Returns the enum value of the check stub format
		/// </summary>
		/// <param name="type">The check stub enum</param>
		/// <returns>the string value of the check stub format</returns>
		public static CheckPrintOnStub GetEnum( string type )
		{
			// Option texts are matched by position first; otherwise only spaces are removed
			// before parsing the argument as a member name.
			int index = Array.IndexOf( Values, type );
			if ( index >= 0 )
				return ( CheckPrintOnStub )index;
			return ( CheckPrintOnStub )Enum.Parse( typeof( CheckPrintOnStub ), type.Replace( " ", "" ) );
		}

		/// <summary>
		/// Returns all of the check stub strings in an array
		/// </summary>
		/// <returns></returns>
		public static string[] GetArray()
		{
			return Values;
		}
	}
}
