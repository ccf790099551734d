/*
 * Lets the user edit a copy of a text control's contents, insert stored quick text snippets at the
 * caret, and write the result back to that control on OK. The constructor copies the target's text
 * and loads the entry list and the category combo. Changing the category reloads the list, and
 * double-click, Enter or the add button splice the chosen entry's full text in at the caret. A
 * remembered category per host form is kept in the user database settings, read by LoadCategories
 * and written by OnClosing, both under the key from GetFormKey.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using LanbeLia.UserInterface;
using MelveTor;
using MelveTor.Tools;
using LanbeLia.Data.SqlClient;
using LanbeLia.Settings;
using LanbeLia.Controls.Common;
using LanbeLia.Dialog.Base;
using LanbeLia.Dialog.Internal;
using MelveTor.Security.User;
using System.Reflection;

namespace LanbeLia.Dialog.Common
{
    public partial class QuickTextSelect: BRALANORForm
    {
        public QuickTextSelect(Control control)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            this.tbActiveText.Enabled = false;
            // Kept for OkClicked and GetFormKey; the text box only edits a copy until OK writes it
            // back.
            selectedControl = control;
            
            this.tbActiveText.DisableQuickText = true;

            // The control must derive from TextBoxBase, or this cast throws before the dialog
            // finishes building.
            var tb = (TextBoxBase)control;
            // A trailing space is added and the caret is set before it, so for "abc" the box holds
            // "abc " with the caret at 3, and an inserted "xyz" gives "abcxyz ".
            this.tbActiveText.Text = tb.Text + " ";
            this.tbActiveText.MaxLength = tb.MaxLength;            
            this.tbActiveText.SelectionStart = tb.Text.Length;
            
            // The list is filled with every entry first; LoadCategories then sets the combo's
            // selection, which raises SelectedIndexChanged and reloads the list for that category.
            LoadQTextEntries(-1);
            LoadCategories();

            if ( ApplicationGlobal.UserDatabaseSettings != null )
            {
                this.ckAppendText.AddObjectLink("AppendQuickText", ApplicationGlobal.UserDatabaseSettings);
                this.tbAppendText.AddObjectLink("AppendQuickTextString", ApplicationGlobal.UserDatabaseSettings);
            }

            this.tbAppendText.AddObjectLink("Enabled", "Checked", this.ckAppendText);

            this.buttonCreateQuickTextEntry.SecurityItem = SecurityCategories.ProgramSetup.QuickTextSetup;
        }

        private void LoadQTextEntries(int categoryID)
        {
            // When the running executable's path contains devenv.exe, the method returns before
            // clearing the list or opening a connection.
            if (Application.ExecutablePath.ToLower().IndexOf("devenv.exe") > -1)
                return;

            this.lvEntryList.Items.Clear();

            using (var conn = new Data.SqlClient.LorreviaConnection(ApplicationGlobal.DatabaseSettings.ConnectionString))
            {
                conn.Open();
                string sql = "SELECT QTextEntries.id, QTextCategories.categoryName, title, qtext FROM QTextCategories, QTextEntries WHERE QTextEntries.categoryID=QTextCategories.id ";
                // A negative id, as from the "All Categories" item, leaves out the filter so every
                // entry of every category is listed.
                if (categoryID >= 0)
                    sql += "AND QTextEntries.categoryID=" + categoryID.ToString();

                sql += " ORDER BY QTextCategories.categoryName, QTextEntries.title";

                using (var command = new LanbeLia.Data.SqlClient.LorreviaCommand(sql, conn))
                using (var reader = command.ExecuteReader())
                {
                    // Any exception while reading ends the loop and is discarded, so the list
                    // keeps the rows added before it.
                    try
                    {
                        while (reader.Read())
                        {
                            // The id goes in the first column, which the designer sets to zero
                            // width; SetSelectedText reads it back from there.
                            ListViewItem lvi = new ListViewItem(reader["id"].ToString());
                            lvi.SubItems.Add(reader["categoryName"].ToString());
                            lvi.SubItems.Add(reader["title"].ToString());
                            if (reader.IsDBNull(reader.GetOrdinal("qtext")))
                            {
                                lvi.SubItems.Add("");
                            }
                            else
                            {
                                // Only a preview is listed: a 250-character text shows its first
                                // 100 characters, a 40-character text shows whole. SetSelectedText
                                // fetches the full text by id.
                                lvi.SubItems.Add(reader["qtext"].ToString().Substring(0, Math.Min(reader["qtext"].ToString().Length, 100)));
                            }

                            this.lvEntryList.Items.Add(lvi);
                        }
                    }
                    catch
                    {

                    }
                    finally
                    {
                    }
                }
            }
        }

        string GetLastQuickTextCategoryUsed()
        {
            string lastFormUsedKey = GetFormKey();
            string lastCategoryUsed = string.Empty;

            if (ApplicationGlobal.UserDatabaseSettings != null && ApplicationGlobal.UserDatabaseSettings.LastQuickTextCategoryByForm.ContainsKey(lastFormUsedKey))
            {
                // Returns an empty string when there are no user settings or no entry for this
                // form's key.
                lastCategoryUsed = ApplicationGlobal.UserDatabaseSettings.LastQuickTextCategoryByForm[lastFormUsedKey].ToType<string>();
            }

            return lastCategoryUsed;
        }

        private string GetFormKey()
        {
            // determine if this control is a child of a BRALANORForm, if so use that forms key, otherwise use the standard key
            var lastFormUsedKey = "_ALL_";
            // Controls not hosted on a BRALANORForm all share the "_ALL_" key, so they share one
            // remembered category.
            if (this.selectedControl != null && this.selectedControl.TopLevelControl is BRALANORForm)
            {
                // Each hosting form supplies its own key, so each form remembers its own category.
                lastFormUsedKey = (this.selectedControl.TopLevelControl as BRALANORForm).GetQuickTextUniqueFormNameKey();
            }
            return lastFormUsedKey;
        }

        private void LoadCategories()
        {
            string lastCategoryUsed = GetLastQuickTextCategoryUsed();

            this.comboCategory.Items.Clear();
            // The sentinel id -1 stays at index 0 and is the fallback selection.
            QTextCategory qtc = new QTextCategory(-1, "All Categories");
            this.comboCategory.Items.Add(qtc);
            using (var conn = new LanbeLia.Data.SqlClient.LorreviaConnection(ApplicationGlobal.DatabaseSettings.ConnectionString))
            {
                conn.Open();
                string sql = "SELECT * FROM QTextCategories ORDER BY categoryName";
                QTextCategory matchedQtc = null;

                using (var command = new LanbeLia.Data.SqlClient.LorreviaCommand(sql, conn))
                using (var reader = command.ExecuteReader())
                {
                    try
                    {
                        while (reader.Read())
                        {
                            var thisCatName = reader["categoryName"].ToType<string>();
                            QTextCategory qtcx = new QTextCategory(Convert.ToInt32(reader["id"].ToString()), thisCatName);

                            // The remembered category is matched by name, ignoring case, and only
                            // when the application constant allows it; if several rows match, the
                            // last one read wins.
                            if (ApplicationGlobal.ApplicationConstants.UseLastCategorySelectedForQuickText && !string.IsNullOrEmpty(lastCategoryUsed) && thisCatName.Equals(lastCategoryUsed, StringComparison.InvariantCultureIgnoreCase))
                            {
                                matchedQtc = qtcx;
                            }

                            this.comboCategory.Items.Add(qtcx);
                        }
                    }
                    catch
                    {
                    }
                    finally
                    {
                        // Runs even after a read error, so the combo always ends with a selection,
                        // and that change reloads the entry list.
                        if (matchedQtc != null)
                        {
                            this.comboCategory.SelectedItem = matchedQtc;
                        }
                        else
                        {
                            this.comboCategory.SelectedIndex = 0;
                        }
                    }
                }


            }
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            // allow system to remember the last category used for quick text per form

            string lastCategoryUsed = string.Empty;

            if (this.comboCategory.SelectedItem != null)
            {
                // The name is stored rather than the id. "All Categories" is stored as well;
                // unless a database category has that name, it matches nothing on the next load
                // and index 0 is chosen.
                lastCategoryUsed = ((QTextCategory)this.comboCategory.SelectedItem).categoryName;
            }

            if (!string.IsNullOrEmpty(lastCategoryUsed) && ApplicationGlobal.ApplicationConstants.UseLastCategorySelectedForQuickText && ApplicationGlobal.UserDatabaseSettings != null)
            {
                string lastFormUsedKey = GetFormKey();
                // Adds the key the first time this form is used and overwrites it afterward.
                if (!ApplicationGlobal.UserDatabaseSettings.LastQuickTextCategoryByForm.ContainsKey(lastFormUsedKey))
                {
                    ApplicationGlobal.UserDatabaseSettings.LastQuickTextCategoryByForm.Add(lastFormUsedKey, lastCategoryUsed);
                }
                else
                {
                    ApplicationGlobal.UserDatabaseSettings.LastQuickTextCategoryByForm[lastFormUsedKey] = lastCategoryUsed;
                }
            }
        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            QTextCategory qtc = (QTextCategory)this.comboCategory.SelectedItem;
            // An id of -1 from "All Categories" lists every entry.
            this.LoadQTextEntries(qtc.categoryID);
        }

        private Control selectedControl;


        private void okCancel1_OkClicked(object sender, EventArgs e)
        {
            int maxLength = 0;

            // the following code reads the MaxLength of the target control.  Since some fields have a hard limit, we need to get this limit and enforce it.
            PropertyInfo m = this.selectedControl.GetType().GetProperty("MaxLength");
            if (m != null)
            {
                var maxLengthObject = m.GetValue(this.selectedControl, null);

                if (maxLengthObject != null)
                {
                    maxLength = maxLengthObject.ToType<int>();
                }
            }            

            string inputTextToUse = this.tbActiveText.Text;

            ControlTools.SetControlEditMode(this.selectedControl, true);
            
            if (maxLength > 0)
            {
                // For example, with a MaxLength of 10 a 15-character text is cut to its first 10
                // characters.
                this.selectedControl.Text = inputTextToUse.Substring(0, Math.Min(this.tbActiveText.Text.Length, maxLength));
            }
            else
            {
                this.selectedControl.Text = inputTextToUse;
            }

            ControlTools.SetControlEditMode(this.selectedControl, false);

            this.Close();
        }

        private void okCancel1_CancelClicked(object sender, EventArgs e)
        {
            this.Close();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The copy box stays disabled from construction until the form has loaded.
            tbActiveText.Enabled = true;
        }

        void SetSelectedText()
        {
            // Nothing is inserted unless exactly one entry is selected.
            if (this.lvEntryList.SelectedItems.Count != 1)
            {
                return;
            }


            // The entry id is read from the hidden first column.
            int qtext_id = Convert.ToInt32(this.lvEntryList.SelectedItems[0].SubItems[0].Text.Trim());

            // Text before the caret; the snippet is placed here.
            string curText = tbActiveText.Text.Substring(0, tbActiveText.SelectionStart);

            using (var conn = new LanbeLia.Data.SqlClient.LorreviaConnection(ApplicationGlobal.DatabaseSettings.ConnectionString))
            {
                conn.Open();
                string sql = "SELECT qtext FROM QTextEntries WHERE id = " + qtext_id.ToString();

                using (var command = new LanbeLia.Data.SqlClient.LorreviaCommand(sql, conn))
                using (var reader = command.ExecuteReader())
                {
                    try
                    {
                        while (reader.Read())
                        {
                            // The stored text is trimmed, and the optional append string from
                            // tbAppendText, limited to 5 characters by the designer, follows it.
                            curText += reader["qtext"].ToString().Trim();

                            if (this.ckAppendText.Checked == true && !string.IsNullOrEmpty(this.tbAppendText.Text))
                            {
                                curText += this.tbAppendText.Text;
                            }
                        }
                    }
                    catch
                    {
                    }
                    finally
                    {
                    }
                }
            }

            // The suffix is taken before Text is assigned, because the assignment moves the caret.
            // With "Hello world", caret 6, snippet "  big " and append ", ", the result is "Hello
            // big, world" with the caret at 11, just before "world".
            int l = curText.Length;
            curText += tbActiveText.Text.Substring(tbActiveText.SelectionStart);
            tbActiveText.Text = curText;
            tbActiveText.SelectionStart = l;
        }

        private void listView1_DoubleClick(object sender, EventArgs e)
        {
            this.SetSelectedText();
        }

        private void listView1_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                this.SetSelectedText();
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            this.SetSelectedText();
        }


        private void button1_Click(object sender, EventArgs e)
        {
            int numCategories = 0;
            using (LanbeLia.Data.SqlClient.LorreviaConnection conn = new LanbeLia.Data.SqlClient.LorreviaConnection(ApplicationGlobal.DatabaseSettings.ConnectionString))
            {
                conn.Open();
                string strSQL = "SELECT COUNT(*) FROM QTextCategories";

                using (LanbeLia.Data.SqlClient.LorreviaCommand cmd = new LanbeLia.Data.SqlClient.LorreviaCommand(strSQL, conn))
                {

                    // The count is cast straight to int from the scalar result.
                    numCategories = (int)cmd.ExecuteScalar();
                }
            }

            // With no categories an entry has nowhere to go, so the user is told and the dialog is
            // not opened.
            if (numCategories == 0)
            {
                BMessageBox.Show("Please create at least one Quick Text Category before attempting to create a Quick Text Entry", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            QTextCategory qtc = (QTextCategory)this.comboCategory.SelectedItem;
            // The current text and the selected category id are passed on; the id is -1 when "All
            // Categories" is selected.
            using (var addQText = new AddEditQuickTextEntry(tbActiveText.Text, qtc.categoryID))
            {
                addQText.ShowDialog();
            }
            // Reloads for the current category so an entry added in the modal dialog shows at
            // once.
            this.LoadQTextEntries(((QTextCategory)this.comboCategory.SelectedItem).categoryID);
        }

        


    }
}
