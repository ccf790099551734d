/*
 * Converts application, payment, check, email, population, GL posting and recurrence enums to
 * display strings and back, and lists support topics per application. Each enum has a static
 * string array whose order is tied to the enum, either by its numeric value or by its position in
 * Enum.GetValues order. GetString indexes that array. GetEnum reverses it, either by scanning the
 * array or by stripping characters and calling Enum.Parse, and each converter has its own fallback
 * or exception behaviour. ConvertApplicationType separately maps short code strings to
 * ApplicationType. Each GetArray hands out the same array instance it reads from, so a caller
 * writing into it changes later lookups.
 */
using MelveTor.Tools;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace MelveTor
{
    /// <summary>
    /// A class containing static methods for converting ApplicationType enum values
    /// into different string representations (like abbreviations or executable names)
    /// </summary>
    public static class ApplicationTypeStrings
    {
        //matches up with ApplicationType enumeration
        private static string[] Values = new string[]
        {
            "",
            "None",
            "Assessing",
            "Special Assessment",
            "Tax",
            "Delinquent Tax",
            "Delinquent Personal Property",
            "Building Department",
            "Animal License",
            "Cemetery Management",
            "Utility Billing",
            "Accounts Payable",
            "Cash Receipting",
            "Miscellaneous Receivables",
            "General Ledger",
            "Payroll",
            "Fixed Assets",
            "Purchase Order",
            "Business Licensing",
            "Citizen Request For Action",
            "PRE Audit",
            "Drain Assessment",
            "Drain Ledger",
            "Timesheets",
            "Human Resources",
            "Inspectors Companion",
            "Template Project",
            "Animal License Practice",
            "Field Inspection",
            "State E-File Valuations",
            "Banking Database",
            "Human Resources",
            "Inventory Management",
            "Work Order",
            "Fleet Management",
            "Property Management"
        };

        /// <summary>
        /// Parallel to Values, entry for entry, including the blank first slot, so one position in
        /// Enum.GetValues order selects the same application in both arrays. "HR" appears twice, as
        /// "Human Resources" does in Values, so neither array maps text back to a single
        /// application.
        /// </summary>
        private static string[] AbbreviationValues = new string[]
        {
            "",
            "None",
            "ASSG",
            "SPA",
            "TAX",
            "DELQ",
            "DLPP",
            "BD",
            "AL",
            "CM",
            "UB",
            "AP",
            "CR",
            "MR",
            "GL",
            "PR",
            "FA",
            "PO",
            "BL",
            "CT",
            "PREA",
            "DA",
            "DL",
            "TS",
            "HR",
            "IC",
            "TP",
            "ALP",
            "FI",
            "SEFV",
            "BANK",
            "HR",
            "IM",
            "WO",
            "FM",
            "PM"
        };

        /// <summary>
        /// Not an extension method, unlike GetAbbreviationString and
        /// ApplicationExecutable.GetString, so it must be called through the class name.
        /// </summary>
        public static string GetString(ApplicationType type)
        {
            // AdminDatabase bypasses the table and returns the member's own name as produced by
            // Enum.ToString.
            if (type == ApplicationType.AdminDatabase)
            {
                return ApplicationType.AdminDatabase.ToString();
            }

            // Enum.GetValues returns members sorted by numeric value, so the loop index is the
            // member's rank in that order rather than its declaration position or its value.
            ApplicationType[] enumArray = (ApplicationType[])Enum.GetValues(typeof(ApplicationType));

            for (int i = 0; i < enumArray.Length; i++)
            {
                // The member at rank 0 reads Values[1] ("None"), and rank 2 reads Values[3]
                // ("Special Assessment"); the blank Values[0] is never returned here.
                if (enumArray[i] == type)
                {
                    //add one because of the empty value!
                    return Values[i + 1];
                }
            }

            // Reached only when type is not a defined member of ApplicationType, for example an
            // out-of-range integer cast to the enum.
            return string.Empty;
        }

        /// <summary>
        /// Declared with this, so it can be called as type.GetAbbreviationString(); it follows the
        /// same rank-plus-one lookup as GetString.
        /// </summary>
        public static string GetAbbreviationString(this ApplicationType type)
        {
            ApplicationType[] enumArray = (ApplicationType[])Enum.GetValues(typeof(ApplicationType));

            for (int i = 0; i < enumArray.Length; i++)
            {
                if (enumArray[i] == type)
                {
                    // With 36 entries, ranks 0 to 34 map to entries 1 to 35; a matching rank of 35
                    // or more fails this test and falls through to the empty result instead of
                    // indexing past the end.
                    if (i < AbbreviationValues.Length - 1)
                    {
                        //add one because of the empty value!
                        return AbbreviationValues[i + 1];
                    }
                }
            }

            // Returned for undefined values and for members ranked beyond the end of
            // AbbreviationValues.
            return String.Empty;
        }

        /// <summary>
        /// Reverses the name lookup by parsing the text as a member name rather than searching
        /// Values, so it succeeds only when the stripped text equals a member name or is a number
        /// Enum.Parse accepts.
        /// </summary>
        public static ApplicationType GetEnum(string type)
        {
            try
            {
                // Spaces, hyphens and the text "2009" are removed first, so "Special Assessment"
                // is parsed as "SpecialAssessment" and "BuildingDepartment2009" as
                // "BuildingDepartment".
                return (ApplicationType)Enum.Parse(typeof(ApplicationType), type.Replace(" ", "").Replace("-", "").Replace("2009", ""));
            }
            catch
            {
                // Any failure, including a null argument or text that names no member, yields None
                // instead of an exception.
                return ApplicationType.None;
            }
        }

        /// <summary>
        /// Returns the live backing array including its blank first entry, so index 0 of the result
        /// does not correspond to rank 0 of the enum.
        /// </summary>
        public static string[] GetArray()
        {
            return Values;
        }

        /// <summary>
        /// Static function searches the Application String to determine what ApplicationType this th application
        /// is. Then it returns the proper ApplicationType enum.
        /// </summary>
        /// <param name="application">The appplication name.</param>
        /// <returns>ApplicationType enum.</returns>
        public static ApplicationType ConvertApplicationType(string application)
        {
            ApplicationType appType = ApplicationType.None;

            // Input is upper-cased and trimmed before matching, so " eqap " matches "EQAP" and
            // gives AccountsPayable; a null argument throws here because nothing catches it.
            switch (application.ToUpper().Trim())
            {
                // Most applications accept both a plain code and the same code with an "EQ"
                // prefix, but several accept only the prefixed form, such as "EQHR", "EQPR" and
                // "EQTS".
                case "AP":
                case "EQAP":
                    appType = ApplicationType.AccountsPayable;
                    break;
                case "EQDOG":
                case "AL":
                case "DOG":
                    appType = ApplicationType.AnimalLicense;
                    break;
                case "EQUALW":
                    appType = ApplicationType.Assessing;
                    break;
                case "EQBD":
                case "BD":
                    appType = ApplicationType.BuildingDepartment;
                    break;
                case "EQBL":
                case "BL":
                    appType = ApplicationType.BusinessLicensing;
                    break;
                case "EQCR":
                case "CR":
                    appType = ApplicationType.CashReceipting;
                    break;
                case "EQCM":
                case "CM":
                    appType = ApplicationType.CemeteryManagement;
                    break;
                case "EQCT":
                    appType = ApplicationType.CitizenRequestForAction;
                    break;
                case "EQDLPW":
                case "EQDLP":
                    appType = ApplicationType.DelinquentPersonalProperty;
                    break;
                case "EQDLQW":
                case "EQDLQ":
                    appType = ApplicationType.DelinquentTax;
                    break;
                case "EQDA":
                    appType = ApplicationType.DrainAssessment;
                    break;
                case "EQDL":
                    appType = ApplicationType.DrainLedger;
                    break;
                case "EQFA":
                case "FA":
                    appType = ApplicationType.FixedAssets;
                    break;
                case "EQGL":
                case "GJ":
                case "GL":
                    appType = ApplicationType.GeneralLedger;
                    break;
                case "EQHR":
                    appType = ApplicationType.HumanResources;
                    break;
                case "EQMR":
                case "MR":
                    appType = ApplicationType.MiscellaneousReceivables;
                    break;
                case "EQPR":
                    appType = ApplicationType.Payroll;
                    break;
                case "EQPREA":
                    appType = ApplicationType.PREAudit;
                    break;
                case "EQPO":
                case "PO":
                    appType = ApplicationType.PurchaseOrder;
                    break;
                case "EQSPECLW":
                case "EQSA":
                    appType = ApplicationType.SpecialAssessment;
                    break;
                case "EQTAXW":
                case "EQTAX":
                case "TAX":
                    appType = ApplicationType.Tax;
                    break;
                case "EQTS":
                    appType = ApplicationType.Timesheets;
                    break;
                case "EQUB":
                case "UB":
                    appType = ApplicationType.UtilityBilling;
                    break;
                // BuildingDepartment is reachable from this group as well as from "EQBD" and "BD"
                // above.
                case "PERMITW":
                case "EQPERMITW":
                case "PERMIT":
                case "EQPMT":
                case "BUILDINGDEPARTMENT":
                    appType = ApplicationType.BuildingDepartment;
                    break;
                // These codes are matched explicitly but give None, the same result as an unknown
                // code, so callers cannot tell them apart from unrecognised input.
                case "CNVRT":
                    appType = ApplicationType.None;
                    break;
                case "PA":
                case "AD":
                case "RE":
                case "MS":
                case "IMPT":
                    appType = ApplicationType.None;
                    break;
                case "WO":
                    appType = ApplicationType.WorkOrder;
                    break;
                case "IM":
                    appType = ApplicationType.InventoryManagement;
                    break;
                // Any unlisted code, including an empty string, results in None.
                default:
                    appType = ApplicationType.None;
                    break;
            }
            return appType;
        }
    }

    /// <summary>
    /// A class containing static methods for converting an ApplicationType to
    /// it's unique executable file name.
    /// </summary>
    public static class ApplicationExecutable
    {
        //matches up with ApplicationType enumeration
        private static string[] Values = new string[]
        {
            "",
            "Assessing.exe",
            "SpecialAssessments.exe",
            "Tax.exe",
            "DlqTax.exe",
            "DlqPersonalProperty.exe",
            "BuildingDepartment2009.exe",
            "AnimalLicense.exe",
            "CemeteryManagement.exe",
            "UtilityBilling.exe",
            "AccountsPayable.exe",
            "CashReceipting.exe",
            "MiscellaneousReceivables.exe",
            "GeneralLedger.exe",
            "Payroll.exe",
            "FixedAssets.exe",
            "PurchaseOrder.exe",
            "BusinessLicensing.exe",
            "CitizenRequestForAction.exe",
            "PREAudit.exe",
            "DrainAssessment.exe",
            "DrainLedger.exe",
            "Timesheets.exe",
            "HumanResource.exe",
            "InspectorsCompanion.exe",
            "TemplateProject.exe",
            "AnimalLicensePractice.exe",
            "FieldInspection.exe",
            "AssessingSketch.exe",
            "ThisWillNeverBeAValidExe.exe",
            "HumanResource.exe",
            "InventoryManagement.exe",
            "WorkOrder.exe",
            "FleetManagement.exe",
            "ThisWillNeverBeAValidExe.exe"
        };

        /// <summary>
        /// Because this is an extension method, writing type.GetString() on an ApplicationType
        /// calls this executable lookup rather than ApplicationTypeStrings.GetString, which is not
        /// an extension.
        /// </summary>
        public static string GetString(this ApplicationType type)
        {
            // These three members return fixed file names before the table lookup, so their result
            // does not depend on their rank in Enum.GetValues.
            if (type == ApplicationType.InventoryManagement)
            {
                return "InventoryManagement.exe";
            }

            if (type == ApplicationType.WorkOrder)
            {
                return "WorkOrder.exe";
            }

            if (type == ApplicationType.FleetManagement)
            {
                return "FleetManagement.exe";
            }

            // Unlike ApplicationTypeStrings, the rank indexes Values directly with no +1 shift, so
            // the member ranked first in Enum.GetValues order gets the blank entry Values[0].
            ApplicationType[] enumArray = (ApplicationType[])Enum.GetValues(typeof(ApplicationType));

            for (int i = 0; i < enumArray.Length; i++)
            {
                if (enumArray[i] == type)
                {
                    // Values has 35 entries, so ranks 0 to 34 are looked up and a rank of 35 or
                    // more falls through to the empty result.
                    if (i < Values.Length)
                    {
                        return Values[i];
                    }
                }
            }

            // Returned for undefined values and for ranks beyond the table.
            return string.Empty;
        }

        public static string[] GetArray()
        {
            return Values;
        }
    }

    /// <summary>
    /// This class contains static methods that have a auto String/Enum conversion
    /// for the ACHType fields
    /// </summary>
    public static class ACHIDTypeStrings
    {
        /// <summary>
        /// Indexes by the enum's numeric value, so an integer outside 0 to 4 cast to ACHIDType
        /// throws IndexOutOfRangeException.
        /// </summary>
        public static string GetString(ACHIDType type)
        {
            return Values[(int)type];
        }

        public static string[] GetArray()
        {
            return Values;
        }

        /// <summary>
        /// Searches the display strings in array order; the matching index is cast straight to the
        /// enum, so the array order must follow the enum's numeric values.
        /// </summary>
        public static ACHIDType GetEnum(string enumString)
        {
            for (int i = 0; i < Values.Length; i++)
            {
                // Both sides are lower-cased and trimmed, so " duns number " matches "DUNS
                // Number"; a null argument throws NullReferenceException.
                if (enumString.ToLower().Trim() == Values[i].ToLower().Trim())
                {
                    return (ACHIDType)i;
                }
            }

            // Unmatched text gives FederalTaxIDNumber rather than an error, so callers cannot tell
            // a miss from a real match on the first entry.
            return ACHIDType.FederalTaxIDNumber;
        }

        private static string[] Values = new string[]
        {
            "Federal Tax ID Number",
            "DUNS Number",
            "DUNS+4 Number",
            "Bank Routing Number",
            "User-Defined"
        };
    }

    /// <summary>
    /// This class contains static methods that have a auto String/Enum conversion
    /// for the ACHAccountType fields
    /// </summary>
    public static class ACHAccountTypeStrings
    {
        /// <summary>
        /// A numeric value outside the four entries throws IndexOutOfRangeException.
        /// </summary>
        public static string GetString(ACHAccountType type)
        {
            return Values[(int)type];
        }

        public static string[] GetArray()
        {
            return Values;
        }

        /// <summary>
        /// Matching is case-insensitive and ignores surrounding whitespace; the index found becomes
        /// the enum value directly.
        /// </summary>
        public static ACHAccountType GetEnum(string enumString)
        {
            for (int i = 0; i < Values.Length; i++)
            {
                if (enumString.ToLower().Trim() == Values[i].ToLower().Trim())
                {
                    return (ACHAccountType)i;
                }
            }

            // Unmatched text falls back to None.
            return ACHAccountType.None;
        }

        private static string[] Values = new string[]
        {
            "None",
            "Checking",
            "Savings",
            "Loan"
        };
    }

    /// <summary>
    /// This class contains static methods that have a auto String/Enum conversion
    /// for the CheckTypes fields.
    /// </summary>
    public static class CheckTypesStrings
    {
        /// <summary>
        /// Indexes by numeric value, so the six entries must stay in the enum's order.
        /// </summary>
        public static string GetString(CheckTypes type)
        {
            return Values[(int)type];
        }

        public static string[] GetArray()
        {
            return Values;
        }

        /// <summary>
        /// Case-insensitive, trimmed search; "ach transaction" gives the value at index 2.
        /// </summary>
        public static CheckTypes GetEnum(string enumString)
        {
            for (int i = 0; i < Values.Length; i++)
            {
                if (enumString.ToLower().Trim() == Values[i].ToLower().Trim())
                {
                    return (CheckTypes)i;
                }
            }

            // Unmatched text falls back to PaperCheck.
            return CheckTypes.PaperCheck;
        }

        private static string[] Values = new string[] 
        { 
            "Paper Check", 
            "EFT Transfer",
            "ACH Transaction",
            "TXP ACH Transaction",
            "CheckStub",
            "Bank Export"
        };
    }

    /// <summary>
    /// This class contains static methods that have auto String/Enum conversions
    /// for the EmailSystemType fields. 
    /// </summary>
    public static class EmailSystemTypeStrings
    {
        /// <summary>
        /// Indexes by the enum's numeric value into the four display names below.
        /// </summary>
        public static string GetString(EmailSystemType type)
        {
            return Values[(int)type];
        }

        public static string[] GetArray()
        {
            return Values;
        }

        /// <summary>
        /// Case-insensitive, trimmed search over the display names, returning the matching index as
        /// the enum value.
        /// </summary>
        public static EmailSystemType GetEnum(string enumString)
        {
            for (int i = 0; i < Values.Length; i++)
            {
                if (enumString.ToLower().Trim() == Values[i].ToLower().Trim())
                {
                    return (EmailSystemType)i;
                }
            }

            // Unmatched text falls back to Outlook.
            return EmailSystemType.Outlook;
        }

        /// <summary>
        /// The order of these four entries must follow EmailSystemType's numeric values, since both
        /// lookups rely on position.
        /// </summary>
        private static string[] Values = new string[] { "Microsoft Outlook", "MAPI", "STMP", "JALTARO Email Service" };
    }

    /// <summary>
    /// This class contains static methods that have auto String/Enum conversion
    /// for the Population enum fields.
    /// </summary>
    public static class PopulationStrings
    {
        /// <summary>
        /// Public and readonly only as a reference, so callers can still overwrite individual
        /// entries and change what both lookups return.
        /// </summary>
        public static readonly string[] Values = new string[]
		{
			"All Records"
			, "Current Record"
			, "Marked Records"
			, "Block"
			, "Range (Using Current Index)"
			, "Report Preview Population"
		};
        /// <summary>
        /// A value outside the six entries throws IndexOutOfRangeException.
        /// </summary>
        public static string GetString(Population type) { return Values[(int)type]; }

        /// <summary>
        /// Unlike the other reverse lookups here, this one neither trims nor ignores case.
        /// </summary>
        public static Population GetPopulation(string type)
        {
            for (int i = 0; i < Values.Length; ++i)
            {
                // The match is exact and case-sensitive; a null argument matches nothing instead
                // of throwing, because string equality handles null.
                if (type == Values[i])
                {
                    return (Population)i;
                }
            }
            return Population.AllRecords;
        }
    }

    /// <summary>
    /// A class containing static methods for converting GLPostingFormats enum values
    /// into different string representations
    /// </summary>
    public static class GLPostingFormatStrings
    {
        /// <summary>
        /// The available posting format strings
        /// </summary>
        private static string[] Values = new string[] { "Post to GL in Summary", "Post to GL in Detail" };

        /// <summary>
        /// Returns the specified posting format's string value
        /// </summary>
        /// <param name="type">The GLPostingFormat type</param>
        /// <returns>The value as a string</returns>
        public static string GetString(GLPostingFormat type)
        {
            // Indexes by numeric value, so only values 0 and 1 are valid.
            return Values[(int)type];
        }

		/// <summary>
		/// Returns the specified posting format's enum type
		/// </summary>
		/// <param name="type">The GLPostingFormat type</param>
		/// <returns>The value as a string</returns>
		public static GLPostingFormat GetEnum( string type )
		{
			// Spaces and hyphens are removed and the rest must equal a member name; there is no
			// catch, so unknown text makes Enum.Parse throw and null throws before parsing.
			return ( GLPostingFormat )Enum.Parse( typeof( GLPostingFormat ), type.Replace( " ", "" ).Replace( "-", "" ) );
		}

        /// <summary>
        /// Returns all of the posting format string values as an array.
        /// </summary>
        /// <returns>A list of posting formats</returns>
        public static string[] GetArray()
        {
            return Values;
        }
    }

    /// <summary>
    /// A class containing static methods for converting GLPostingReportOptions enum values
    /// into different string representations
    /// </summary>
    public static class GLPostingReportOptionsStrings
    {
        /// <summary>
        /// The available GL posting report options as strings
        /// </summary>
        private static string[] Values = new string[] 
        { 
            "Prompt To View Report After Posting", 
            "Prompt To View Report Only For Summary Postings", 
            "Never Show Report After Posting" 
        };

		/// <summary>
		/// A value outside the three entries throws IndexOutOfRangeException.
		/// </summary>
		public static string GetString( GLPostingReportOptions type )
		{
			return Values[ ( int )type ];
		}

		/// <summary>
		/// Not a search over Values: the stripped text is parsed as a member name.
		/// </summary>
		public static GLPostingReportOptions GetEnum( string type )
		{
			// No fallback value; unparseable text propagates the exception from Enum.Parse.
			return ( GLPostingReportOptions )Enum.Parse( typeof( GLPostingReportOptions ), type.Replace( " ", "" ).Replace( "-", "" ) );
		}

		public static string[] GetArray()
		{
			return Values;
		}
    }

	/// <summary>
	/// A class containing static methods for converting RecurringFrequency enum values
	/// into different string representations
	/// </summary>
	public static class RecurringFrequencyStrings
	{
		private static string[] Values = new string[] 
		{ 
			"Select Manually",
			"Weekly", 
			"Bi-Weekly", 
			"Semi-Monthly", 
			"Monthly", 
			"Quarterly", 
			"Semi-Annually", 
			"Annually"				
		};

		/// <summary>
		/// Indexes by numeric value over the eight entries, starting with "Select Manually".
		/// </summary>
		public static string GetString( RecurringFrequency type )
		{
			return Values[ ( int )type ];
		}

		public static RecurringFrequency GetEnum( string type )
		{
			// "Select Manually" needs special handling because stripping its spaces would not
			// produce the member name "Manual", which is parsed instead.
			if ( type == "Select Manually" )
			{
				return ( RecurringFrequency )Enum.Parse( typeof( RecurringFrequency ), "Manual" );
			}
			else
			{
				// Other labels lose spaces and hyphens before parsing, so "Bi-Weekly" becomes
				// "BiWeekly" and "Semi-Annually" becomes "SemiAnnually"; unmatched text or null
				// throws.
				return ( RecurringFrequency )Enum.Parse( typeof( RecurringFrequency ), type.Replace( " ", "" ).Replace( "-", "" ) );
			}
		}		

		public static string[] GetArray()
		{
			return Values;
		}
	}

    /// <summary>
    /// Holds no state; each call builds its topic list from scratch.
    /// </summary>
    public static class SupportTopicManager
    {
        /// <summary>
        /// Picks at most one branch by comparing against specific ApplicationType members; any
        /// application without a branch gets an empty list.
        /// </summary>
        public static List<string> GetSupportTopicsForApplication(ApplicationType application)
        {
            // A fresh list is returned on every call, so callers may modify it without affecting
            // later calls.
            List<string> returnList = new List<string>();
            if (application == ApplicationType.AccountsPayable)
            {
                returnList.Add("Reporting");
                returnList.Add("Vendor Setup");
                returnList.Add("Check Request Process");
                returnList.Add("Voiding Checks/Invoices");
                returnList.Add("Check Maintenance Utilities");
                returnList.Add("Approval Setup/Email Notifications");
            }
            else if (application == ApplicationType.AnimalLicense)
            {
                returnList.Add("License Year Roll Over");
                returnList.Add("Shared Database Questions");
                returnList.Add("Reporting/License/Applications");
                returnList.Add("Journalizing/Posting Payment to GL");
                returnList.Add("License Questions (Add/Renew/Void)");
                returnList.Add("General Setup Items (License/Animal Types)");
            }
            else if (application == ApplicationType.Assessing)
            {
                returnList.Add("GIS");
                returnList.Add("Imports/Exports");
                returnList.Add("Splits and Combinations");
                returnList.Add("Assessment Change Notices");
                returnList.Add("Rolling over the database");
                returnList.Add("Freezing Assessor Values");
            }
            else if (application == ApplicationType.BuildingDepartment)
            {
                returnList.Add("Reporting");
                returnList.Add("Filtering");
                returnList.Add("Voiding/Adjusting");
                returnList.Add("Workflows");
                returnList.Add("Importing");
                returnList.Add("Correcting data");
            }
            else if (application == ApplicationType.BusinessLicensing)
            {
                returnList.Add("Voiding/Adjusting");
                returnList.Add("Renewing");
                returnList.Add("Conversion Issues");
                returnList.Add("License Date Issues");
                returnList.Add("Step Rate Fees");
                returnList.Add("Reporting");
            }
            else if (application == ApplicationType.CashReceipting)
            {
                returnList.Add("Reporting");
                returnList.Add("Interfaced Receipt Entry");
                returnList.Add("Deposit Creation");
                returnList.Add("Correcting a Journalized Receipt");
                returnList.Add("Program Setup Options");
                returnList.Add("Credit Card Setup/Processing Issues");
            }
            else if (application == ApplicationType.CemeteryManagement)
            {
                returnList.Add("GIS");
                returnList.Add("Reporting");
                returnList.Add("Adding Fees");
                returnList.Add("Program Setup");
                returnList.Add("Mass Adding Plots/Lots/Sections");
                returnList.Add("Linking Plots/Residents/Owners/Deeds");
            }
            else if (application == ApplicationType.DelinquentPersonalProperty)
            {
                returnList.Add("Reporting");
                returnList.Add("Payment Questions");
                returnList.Add("Importing from Tax");
                returnList.Add("Parcel Adjustments/Mark as Paid");
                returnList.Add("Journalizing/Posting Payment to GL");
                returnList.Add("Interest/Penalty/Admin Setup Question");
            }
            else if (application == ApplicationType.DelinquentTax)
            {
                returnList.Add("Reporting");
                returnList.Add("Adjustments");
                returnList.Add("Export/Import Questions");
                returnList.Add("Fees (Adding/Removing/Setting Up)");
                returnList.Add("Forfeiture/Foreclosure Utilities");
                returnList.Add("Printing Bill/Certificates");
            }
            else if (application == ApplicationType.DrainAssessment)
            {
                returnList.Add("Reporting");
                returnList.Add("Payoffs");
                returnList.Add("Uncommitting Projects");
                returnList.Add("Acreage/Calculation Questions");
                returnList.Add("Creating New Project");
                returnList.Add("Year End Utility");
            }
            else if (application == ApplicationType.FieldInspection)
            {
                returnList.Add("SQL");
                returnList.Add("Synching Issues");
                returnList.Add("Log In Issues");
                returnList.Add("Installation");
            }
            else if (application == ApplicationType.FixedAssets)
            {
                returnList.Add("Reporting");
                returnList.Add("Capitalize Assets");
                returnList.Add("Adding an Asset");
                returnList.Add("Asset Disposals");
                returnList.Add("AP/PO Asset Exporting/Importing");
                returnList.Add("Calculate Depreciation/Aged Depreciation");
            }
            else if (application == ApplicationType.GeneralLedger)
            {
                returnList.Add("Reporting");
                returnList.Add("Bank Reconciliation");
                returnList.Add("Manual Journal Entries");
                returnList.Add("Budgeting/Budget Amendments");
                returnList.Add("Fiscal Year End Rollover");
                returnList.Add("Ledger Number Setup");
            }
            else if (application == ApplicationType.HRPostBeta)
            {
                returnList.Add("Reporting");
                returnList.Add("Benefit Plans");
                returnList.Add("Position Management");
                returnList.Add("User Security");
                returnList.Add("Restricted Viewing Settings");
                returnList.Add("Position Budgeting");
            }
            else if (application == ApplicationType.InventoryManagement)
            {
                returnList.Add("Reporting");
                returnList.Add("Adjustments");
                returnList.Add("Add/Edit Inventory Item");
                returnList.Add("Linking with Another Program");
            }
            else if (application == ApplicationType.MiscellaneousReceivables)
            {
                returnList.Add("Reporting");
                returnList.Add("Adding a Billing Item");
                returnList.Add("Applying Penalties");
                returnList.Add("Voiding an Invoice");
                returnList.Add("Invoices");
                returnList.Add("Transfer to Tax Utility");
            }
            else if (application == ApplicationType.Payroll)
            {
                returnList.Add("Check Adjustments");
                returnList.Add("Deduction/Expense Setup");
                returnList.Add("Check Renumbering");
                returnList.Add("How to Void/Reissue a Check");
                returnList.Add("Direct Deposit");
                returnList.Add("Remittance Setup/Checks");
            }
            else if (application == ApplicationType.PREAudit)
            {
                returnList.Add("Reporting");
                returnList.Add("Payment Questions");
                returnList.Add("New Database Setup/Wizard");
                returnList.Add("Adding Parcels/Denial Years");
                returnList.Add("Interest/Penalty Setup Questions");
                returnList.Add("Export Unpaid Denials to Delq Tax");
            }
            else if (application == ApplicationType.PurchaseOrder)
            {
                returnList.Add("Reporting");
                returnList.Add("Year End Closing");
                returnList.Add("Approval Level Setup/Email Notifications");
                returnList.Add("Encumbrance Balances");
                returnList.Add("Change Orders");
                returnList.Add("Cancel/Liquidating POs");
            }
            else if (application == ApplicationType.SpecialAssessment)
            {
                returnList.Add("Reporting");
                returnList.Add("New District Setup");
                returnList.Add("Marking Installment Payments as Paid");
                returnList.Add("Calculating Installments");
                returnList.Add("Payoff Payment/Questions");
                returnList.Add("Transfer Installments to Tax Application");
            }
            else if (application == ApplicationType.Tax)
            {
                returnList.Add("Reporting");
                returnList.Add("Parcel Adjustments");
                returnList.Add("Journalizing/Posting Payments to GL");
                returnList.Add("New Database Setup");
                returnList.Add("Import/Export");
                returnList.Add("Payment Questions (Reversals/Refunds)");
            }
            else if (application == ApplicationType.Timesheets)
            {
                returnList.Add("Reporting");
                returnList.Add("Approvals");
                returnList.Add("Default Row Setup");
                returnList.Add("User Preferences");
                returnList.Add("Program Setup");
                returnList.Add("Restricted Viewing Settings");
            }
            else if (application == ApplicationType.UtilityBilling)
            {
                returnList.Add("Reporting");
                returnList.Add("Program Setup");
                returnList.Add("Bill Adjustment");
                returnList.Add("Account/Resident Adding/Linking");
                returnList.Add("Final Bill/First Bill Proration");
                returnList.Add("Process: Dlq to Tax/Shut Off Wizard/ETC");
            }
            else if (application == ApplicationType.WorkOrder)
            {
                returnList.Add("Reporting");
                returnList.Add("GIS");
                returnList.Add("Completing/Editing/Deleting Work Order");
                returnList.Add("Work Order Entry");
                returnList.Add("Linking with Another Program");
            }

            // The catch-all topic is added only when a branch matched, so an unsupported
            // application gets an empty list instead of a single generic entry.
            if (returnList.Count() > 0)
            {
                returnList.Add("General or Not Listed");
            }

            // For example, WorkOrder yields its five topics followed by "General or Not Listed",
            // six items in all.
            return returnList;
        }
    }
}
