using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using MelveTor.Data;
using MelveTor.Tools;
using LanbeLia.UserInterface;
using System.Text;

namespace LanbeLia.Tools
{
    /// <summary>
    /// Specific clipboard tools to un modified row data
    /// </summary>
    public static class ClipboardTools
    {
        /// <summary>
        /// Copies a data row to the clipboard.
        /// </summary>
        /// <param name="skipFields">The skip fields.</param>
        /// <param name="rowToCopy">The row to copy.</param>
        public static void Copy(string[] skipFields, DataRow rowToCopy)
        {
            List<string> skipList = new List<string>();
            skipList.AddRange(skipFields);

            Copy(skipList, rowToCopy);
        }

        /// <summary>
        /// Copies a data row to the clipboard.
        /// </summary>
        /// <param name="skipFields">The skip fields.</param>
        /// <param name="rowToCopy">The row to copy.</param>
        public static void Copy(List<string> skipFields, DataRow rowToCopy)
        {
            // Writes one line: the table name, then each non-skipped column value in column order,
            // tab-separated, for example "T\t12\tSmith". Paste reads back this exact order, so
            // both sides need the same columns and skip list.
            StringBuilder builder = new StringBuilder();

            builder.Append(rowToCopy.Table.TableName);
            
            for (int i = 0; i < rowToCopy.Table.Columns.Count; i++)
            {
                DataColumn dc = rowToCopy.Table.Columns[i];
                if (skipFields.Contains(dc.ColumnName)) { continue; }
                
                builder.Append("\t");
                builder.Append(rowToCopy[dc].ToType<string>());
            }

            Clipboard.SetText(builder.ToString());
        }

        /// <summary>
        /// Pastes a row from the clipboard into a datarow.
        /// </summary>
        /// <param name="skipFields">The skip fields.</param>
        /// <param name="tableInformation">The table information.</param>
        /// <param name="rowToPasteInto">The row to paste into.</param>
        /// <returns></returns>
        public static bool Paste(string[] skipFields, TableInformation tableInformation, DataRow rowToPasteInto)
        {
            List<string> skipList = new List<string>();
            skipList.AddRange(skipFields);

            return Paste(skipList, tableInformation, rowToPasteInto);
        }

        /// <summary>
        /// Pastes a row from the clipboard into a datarow.
        /// </summary>
        /// <param name="skipFields">The skip fields.</param>
        /// <param name="tableInformation">The table information.</param>
        /// <param name="rowToPasteInto">The row to paste into.</param>
        /// <returns></returns>
        public static bool Paste(List<string> skipFields, TableInformation tableInformation, DataRow rowToPasteInto)
        {
            try
            {
                string clipboardText = Clipboard.GetText();

                // Clipboard.GetText returns an empty string when the clipboard holds no text, so
                // that case is reported as the record not being found.
                if (string.IsNullOrEmpty(clipboardText))
                {
                    BMessageBox.Show(tableInformation.RecordTypeName.ToTitleCase() + " not found on clipboard."
                        , "Error"
                        , MessageBoxButtons.OK
                        , MessageBoxIcon.Error);
                    return false;
                }

                string[] clipboardLine = clipboardText.Split('\t');

                // The first token must equal the target table's name, so a row copied from a
                // different table is refused.
                if (clipboardLine.Length == 0 || !clipboardLine[0].Equals(rowToPasteInto.Table.TableName))
                {
                    BMessageBox.Show(tableInformation.RecordTypeName.ToTitleCase() + " not found on clipboard.", "Error"
                        , MessageBoxButtons.OK
                        , MessageBoxIcon.Error);
                    return false;
                }

                // j starts at 1 because token 0 is the table name. If there are fewer tokens than
                // target columns, the read throws into the catch below, and columns already
                // written keep their pasted values.
                int j = 1;
                for (int i = 0; i < rowToPasteInto.Table.Columns.Count; i++)
                {
                    DataColumn dc = rowToPasteInto.Table.Columns[i];
                    if(skipFields.Contains(dc.ColumnName)) { continue; }

                    rowToPasteInto[dc] = DataTools.ToType(clipboardLine[j], dc.DataType);
                    j++;
                }

                BMessageBox.Show("Successfully Pasted " + tableInformation.RecordTypeName.ToTitleCase() + " information."
                    , "Success"
                    , MessageBoxButtons.OK
                    , MessageBoxIcon.Information);

                return true;
            }
            catch (Exception e)
            {
                // Any failure, including clipboard access or type conversion, is shown with
                // details and returns false.
                BMessageBoxWithDetails.Show("Unexpected Error occurred trying to paste data.", "Unexpected Error"
                    ,e
                    ,MessageBoxButtons.OK 
                    ,MessageBoxIcon.Error);
            }

            return false;
        }
    }
}
