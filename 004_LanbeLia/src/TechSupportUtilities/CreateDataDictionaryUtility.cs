/*
 * Shows the data dictionary form modally; Run does nothing else, blocking until the form closes,
 * after which the using block disposes it, so each run builds a fresh form.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using LanbeLia.Database;
using LanbeLia.Database.DataDictionary;
using LanbeLia.Dialog.Common;

namespace LanbeLia.TechSupportUtilities
{
    public class CreateDataDictionaryUtility : Utility
    {
        public override string Name
        {
            get { return "Generate Data Dictionary Spreadsheet"; }
        }

        public CreateDataDictionaryUtility()
        {
        }

        public override void Run()
        {
            using (DataDictionaryForm vf = new DataDictionaryForm())
            {
                vf.ShowDialog();
            }
        }
    }
}
