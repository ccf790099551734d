/*
 * Opens the general ledger journal-entry editor without a compile-time reference to its library.
 * It searches the assemblies already loaded in the current domain, resolves the editor type by
 * name, creates it through its parameterless constructor and shows it modally. If no matching
 * assembly is loaded, it shows an error instead.
 */
using System;
using System.Windows.Forms;

using MelveTor;
using MelveTor.Settings;

using LanbeLia.Dialog.Base;
using LanbeLia.Settings;
using LanbeLia.UserInterface;
using System.Reflection;
using MelveTor.Tools;

namespace LanbeLia.TechSupportUtilities
{
    public class EditJournalEntries : Utility
    {
        public override string Name
        {
            get
            {
                return "Edit Journal Entries";
            }
        }

        public EditJournalEntries()
        {
        }

        public override void Run()
        {
            string className = "GeneralLedgerForms.Dialogs.JournalEntries.EditJournalEntry";
            Assembly[] assemblies = AppDomain.CurrentDomain.GetAssemblies();
            foreach (Assembly assembly in assemblies)
            {
                // Upper-casing the name makes the match case-insensitive. Only the first matching
                // assembly is tried, because the block leaves the loop by return or break.
                if (assembly.GetName().Name.ToUpper().Contains("GENERALLEDGERFORMS"))
                {
                    // The two true arguments make a missing type throw instead of returning null,
                    // and let the name match in any letter case.
                    Type type = assembly.GetType(className, true, true);
                    if (type == null)
                    {
                        break;
                    }

                    using (Form f = (Form)Activator.CreateInstance(type))
                    {
                        // The cast makes the call bind to the ShowDialog member visible on
                        // BRALANORForm rather than the one on Form.
                        if (f is BRALANORForm)
                        {
                            (f as BRALANORForm).ShowDialog();
                        }
                        else
                        {
                            f.ShowDialog();
                        }
                    }

                    return;
                }
            }
            BMessageBox.Show("Failed loading General Ledger library.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
