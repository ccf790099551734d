/*
 * Decides which tech support utility the user may run from a dictionary keyed by utility name. An
 * internal license, or a typed code equal to the current internal password, opens a dialog listing
 * every utility. Otherwise the typed code is compared with a per-utility code derived from each
 * name and a random hint shown in the prompt. The result is a name/utility pair, and a default
 * pair with a null key signals a cancel or an invalid code.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LanbeLia.Dialog.Common;
using MelveTor;
using MelveTor.Data.Auditing;
using LanbeLia.Settings;
using MelveTor.Security.User;
using LanbeLia.Tools;
using LanbeLia.UserInterface;

namespace LanbeLia.TechSupportUtilities
{
    /// <summary>
    /// Picks the desired utility
    /// </summary>
    public class UtilityPickerManager<T>
    {
        /// <summary>
        /// Fixed for this manager's lifetime; it is shown in the prompt and fed into every
        /// per-utility code, so a code only works with the hint the user saw.
        /// </summary>
        private readonly int _hint;
        private readonly Dictionary<string, T> _utilities;

        public UtilityPickerManager(Dictionary<string, T> utilities)
        {
            _utilities = utilities;

            Random rand = new Random();
            // Random.Next() is never negative, so the remainder lies in 0..9999; e.g. 123456789
            // gives 6789.
            _hint = rand.Next() % 10000;
        }

        public KeyValuePair<string, T> PickUtilityToRun()
        {
            // Internal licenses can pick any utility
            if (ApplicationGlobal.License.LicenseType == LicenseType.Internal)
            {
                return RunInternalUtilities();
            }

            string code = GetPassword();
            if (code != null)
            {
                // The internal password is fetched from the administration database on each call
                // and compared case-sensitively; a match opens the full list, just as an internal
                // license does.
                bool isInternalPw = false;

                // Check to see if they used an internal password
                if (code.Equals(Passwords.GetCurrentInternalPassword(ApplicationGlobal.AdministrationSettings.DbInfo)))
                {
                    isInternalPw = true;
                }

                if (isInternalPw)
                {
                    return RunInternalUtilities();
                }

                foreach (KeyValuePair<string, T> pair in _utilities)
                {
                    // Codes are recomputed with the same hint, and the first key in dictionary
                    // enumeration order whose code equals the input wins; the comparison is
                    // ordinal and case-sensitive.
                    string cd = Passwords.GetUtilityCode(pair.Key, _hint);

                    if (code == cd)
                    {
                        return pair;
                    }
                }

                BMessageBox.Show("Code not valid.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Reached on a cancel (GetPassword returned null) or after the invalid-code message;
            // Key is null and Value is default(T), which callers must check.
            return default(KeyValuePair<string, T>);
        }

        private KeyValuePair<string, T> RunInternalUtilities()
        {
            using (UtilityDialog<T> ud = new UtilityDialog<T>(_utilities))
            {
                ud.ShowDialog();

                if (ud.DialogResult == DialogResult.OK)
                {
                    // Processes pending window messages after the dialog closes, before the caller
                    // goes on to run the chosen utility.
                    Application.DoEvents();

                    T util = ud.Utility;
                    // A confirmed dialog with no selection falls through to the default pair.
                    if (util != null)
                    {
                        return new KeyValuePair<string, T>(ud.UtilityName, ud.Utility);
                    }
                }
            }

            return default(KeyValuePair<string, T>);
        }

        /// <summary>
        /// Writes a Prompted audit entry against the TechSupportUtility reference table with
        /// ReferenceId 0, the utility's Name and the current user, using the regular connection
        /// information rather than the admin one.
        /// </summary>
        private void AddAuditRecord(Utility util)
        {
            // Add an audit record
            AuditRecord ar = new AuditRecord();
            ar.AuditDate = DateTime.Now;
            ar.AuditType = AuditTypes.Prompted;
            ar.ReferenceId = 0;
            ar.ReferenceTable = "TechSupportUtility";
            ar.Description = "Tech. Support Utility - " + util.Name;
            ar.UserName = ApplicationGlobal.User.Username;
            AuditManager.InsertAuditRecord(ar, ApplicationGlobal.DatabaseSettings.ConnectionInformation);
        }

        private string GetPassword()
        {
            // The hint is zero-padded to five digits, e.g. 42 is shown as 00042.
            using (GetValue gv = new GetValue("Tech. Support Utility Code (Hint: " + _hint.ToString("00000") + ")", typeof(string), '•'))
            {
                gv.ShowDialog();

                // Any dialog result other than OK, such as Cancel, makes this method return null,
                // which PickUtilityToRun treats as no selection.
                string value = gv.Value.ToString();

                // Only return the value when the dialog was confirmed
                if (gv.DialogResult == DialogResult.OK)
                {
                    return value;
                }
            }

            return null;
        }
    }
}
