/*
 * Maps a full state or territory name to its UnitedStates enum value. The name is upper-cased and
 * then compared exactly against a fixed chain of names. ProgramLicense uses this mapping to turn a
 * stored state string into an enum before comparing, so this list decides which spellings a
 * license file may use. Any name not in the chain falls back to Michigan, including two-letter
 * abbreviations and names with extra spaces.
 */
using System;

namespace MelveTor.Licensing
{
    /// <summary>
    /// Holds no state; its single static method can be called without an instance.
    /// </summary>
    public class UnitedStatesStrings
    {
        /// <summary>
        /// Expects a full name such as "New York"; a null argument throws on ToUpper before any
        /// comparison is made. For example, "west virginia" becomes "WEST VIRGINIA" and matches WV
        /// rather than VA, because each test is an exact comparison and not a prefix match.
        /// </summary>
        public static UnitedStates GetEnum(string fullStateName)
        {
            // Upper-casing makes the match case-insensitive. It uses the current culture, and
            // surrounding spaces are not trimmed, so " Ohio" does not match.
            fullStateName = fullStateName.ToUpper();

            // The chain also covers territories and associated states such as Guam, Palau and the
            // Marshall Islands, so those names resolve to their own values. Because every test is
            // exact, the order of the tests does not change the result.
            if (fullStateName == "ALABAMA") return UnitedStates.AL;
            else if (fullStateName == "ALASKA") return UnitedStates.AK;
            else if (fullStateName == "AMERICAN SAMOA") return UnitedStates.AS;
            else if (fullStateName == "ARIZONA") return UnitedStates.AZ;
            else if (fullStateName == "ARKANSAS") return UnitedStates.AR;
            else if (fullStateName == "CALIFORNIA") return UnitedStates.CA;
            else if (fullStateName == "COLORADO") return UnitedStates.CO;
            else if (fullStateName == "CONNECTICUT") return UnitedStates.CT;
            else if (fullStateName == "DELAWARE") return UnitedStates.DE;
            else if (fullStateName == "DISTRICT OF COLUMBIA") return UnitedStates.DC;
            else if (fullStateName == "FEDERATED STATES OF MICRONESIA") return UnitedStates.FM;
            else if (fullStateName == "FLORIDA") return UnitedStates.FL;
            else if (fullStateName == "GEORGIA") return UnitedStates.GA;
            else if (fullStateName == "GUAM") return UnitedStates.GU;
            else if (fullStateName == "HAWAII") return UnitedStates.HI;
            else if (fullStateName == "IDAHO") return UnitedStates.ID;
            else if (fullStateName == "ILLINOIS") return UnitedStates.IL;
            else if (fullStateName == "INDIANA") return UnitedStates.IN;
            else if (fullStateName == "IOWA") return UnitedStates.IA;
            else if (fullStateName == "KANSAS") return UnitedStates.KS;
            else if (fullStateName == "KENTUCKY") return UnitedStates.KY;
            else if (fullStateName == "LOUISIANA") return UnitedStates.LA;
            else if (fullStateName == "MAINE") return UnitedStates.ME;
            else if (fullStateName == "MARSHALL ISLANDS") return UnitedStates.MH;
            else if (fullStateName == "MARYLAND") return UnitedStates.MD;
            else if (fullStateName == "MASSACHUSETTS") return UnitedStates.MA;
            else if (fullStateName == "MICHIGAN") return UnitedStates.MI;
            else if (fullStateName == "MINNESOTA") return UnitedStates.MN;
            else if (fullStateName == "MISSISSIPPI") return UnitedStates.MS;
            else if (fullStateName == "MISSOURI") return UnitedStates.MO;
            else if (fullStateName == "MONTANA") return UnitedStates.MT;
            else if (fullStateName == "NEBRASKA") return UnitedStates.NE;
            else if (fullStateName == "NEVADA") return UnitedStates.NV;
            else if (fullStateName == "NEW HAMPSHIRE") return UnitedStates.NH;
            else if (fullStateName == "NEW JERSEY") return UnitedStates.NJ;
            else if (fullStateName == "NEW MEXICO") return UnitedStates.NM;
            else if (fullStateName == "NEW YORK") return UnitedStates.NY;
            else if (fullStateName == "NORTH CAROLINA") return UnitedStates.NC;
            else if (fullStateName == "NORTH DAKOTA") return UnitedStates.ND;
            else if (fullStateName == "NORTHERN MARIANA ISLANDS") return UnitedStates.MP;
            else if (fullStateName == "OHIO") return UnitedStates.OH;
            else if (fullStateName == "OKLAHOMA") return UnitedStates.OK;
            else if (fullStateName == "OREGON") return UnitedStates.OR;
            else if (fullStateName == "PALAU") return UnitedStates.PW;
            else if (fullStateName == "PENNSYLVANIA") return UnitedStates.PA;
            else if (fullStateName == "PUERTO RICO") return UnitedStates.PR;
            else if (fullStateName == "RHODE ISLAND") return UnitedStates.RI;
            else if (fullStateName == "SOUTH CAROLINA") return UnitedStates.SC;
            else if (fullStateName == "SOUTH DAKOTA") return UnitedStates.SD;
            else if (fullStateName == "TENNESSEE") return UnitedStates.TN;
            else if (fullStateName == "TEXAS") return UnitedStates.TX;
            else if (fullStateName == "UTAH") return UnitedStates.UT;
            else if (fullStateName == "VERMONT") return UnitedStates.VT;
            else if (fullStateName == "VIRGIN ISLANDS") return UnitedStates.VI;
            else if (fullStateName == "VIRGINIA") return UnitedStates.VA;
            else if (fullStateName == "WASHINGTON") return UnitedStates.WA;
            else if (fullStateName == "WEST VIRGINIA") return UnitedStates.WV;
            else if (fullStateName == "WISCONSIN") return UnitedStates.WI;
            else if (fullStateName == "WYOMING") return UnitedStates.WY;

            // Unmatched names give MI, the same value that a real "MICHIGAN" input returns. The
            // result alone therefore does not show whether the name was recognised.
            return UnitedStates.MI;
        }
    }
}
