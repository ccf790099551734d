/*
 * Shows a dialog of checkable rows built from objects. Each row shows the object's ToString text
 * and keeps the object in its Tag. Callers read or preset the checks by object or by text. A limit
 * on checked rows is enforced twice: the ItemChecked handler unchecks the row that goes over it,
 * and OnClosing refuses an OK close while the count is over. AutoWidth refits the form to the
 * widest row when shown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LanbeLia.UserInterface;

namespace LanbeLia.Dialog.Common
{
    public partial class CheckListViewForm : LanbeLia.Dialog.Base.BRALANORForm
    {
        bool _AutoWidth;
        /// <summary>
        /// Defaults to int.MaxValue, so no limit applies unless a caller lowers it.
        /// </summary>
        int _MaximumChecksAllowed = int.MaxValue;

        #region Properties

        public int MaximumChecksAllowed
        {
            get { return _MaximumChecksAllowed; }
            set { _MaximumChecksAllowed = value; }
        }
        /// <summary>
        /// Returns the checked rows' Tags in list order. The setter clears every check, then for
        /// each object checks only the first row whose Tag equals it; objects with no match are
        /// skipped.
        /// </summary>
        public object[] CheckedObjects
        {
            get
            {
                var checkedTags = new List<object>();
                for (int x = 0; x < bListView1.CheckedItems.Count; x++)
                {
                    checkedTags.Add(bListView1.CheckedItems[x].Tag);
                }
                return checkedTags.ToArray();
            }
            set
            {
                for (int x = 0; x < bListView1.Items.Count; x++)
                {
                    bListView1.Items[x].Checked = false;
                }

                foreach (object o in value)
                {
                    ListViewItem item = bListView1.Items.Cast<ListViewItem>().FirstOrDefault(i => i.Tag.Equals(o));
                    if (item != null)
                        item.Checked = true;
                }

            }
        }
        /// <summary>
        /// Uses the same clear-then-check pattern, matched by text, so every row with an equal text
        /// is checked.
        /// </summary>
        public string[] CheckedStrings
        {
            get
            {
                var checkedTexts = new List<string>();
                for (int x = 0; x < bListView1.CheckedItems.Count; x++)
                {
                    checkedTexts.Add(bListView1.CheckedItems[x].Text);
                }
                return checkedTexts.ToArray();
            }
            set
            {
                for (int x = 0; x < bListView1.Items.Count; x++)
                {
                    bListView1.Items[x].Checked = false;
                }

                foreach (string s in value)
                {
                    foreach (ListViewItem item in bListView1.Items.Cast<ListViewItem>().Where(i => i.Text == s)) 
                        item.Checked = true;

                }

            }
        }
        /// <summary>
        /// Joins with ", " and splits on ", ", so a text containing ", " breaks apart; e.g. "A, B"
        /// becomes "A" and "B".
        /// </summary>
        public string CheckedString
        {
            get { return string.Join(", ", CheckedStrings); }
            set
            {
                string[] s = value.Split(new string[] { ", " }, StringSplitOptions.None);
                CheckedStrings = s;
            }
        }
        public bool AutoWidth
        {
            get
            {
                return _AutoWidth;
            }
            set
            {
                _AutoWidth = value;
                if (_AutoWidth && this.Visible)
                {
                    SetAutoWidth();
                }
            }
        }
        #endregion

        private CheckListViewForm()
        {
            InitializeComponent();
        }
        public CheckListViewForm(Object[] objects) : this()
        {
            bListView1.Items.Clear();
            foreach (Object o in objects)
            {
                bListView1.Items.Add(new ListViewItem(o.ToString()) { Tag = o });
            }
            if (bListView1.Items.Count > 0)
            {
                bListView1.Items[0].Selected = true;
            }
            // The handler is attached after the rows are added, so the initial fill skips the
            // limit check, but later changes, including the Checked setters, go through it.
            bListView1.ItemChecked += bListView1_ItemChecked;
        }
        public CheckListViewForm(Object[] objects, string description) : this(objects)
        {
            // Trailing colons are trimmed before one is appended, so "Items::" and "Items" both
            // become "Items:".
            columnMain.Text = description.TrimEnd(new char[] { ':' }) + ":";
        }

        protected override void OnShown(EventArgs e)
        {
            if (_AutoWidth)
            {
                SetAutoWidth();
            }
            base.OnShown(e);
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            // After the base runs, an OK close may still be cancelled by the limit check; Cancel
            // closes are not blocked.
            base.OnClosing(e);

            if (DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                if(bListView1.CheckedIndices.Count > MaximumChecksAllowed)
                {
                    BMessageBox.Show("You may only check up to " + MaximumChecksAllowed.ToString() + " items.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    e.Cancel = true;
                }
            }
        }
       
        void bListView1_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            if (bListView1.CheckedIndices.Count > MaximumChecksAllowed)
            {
                BMessageBox.ShowError($"You may only check up to {MaximumChecksAllowed} items.");
                // Unchecking raises ItemChecked again, but the count is then within the limit, so
                // it stops there.
                e.Item.Checked = false;
            }
        }
        private void bListView1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                DialogResult = System.Windows.Forms.DialogResult.OK;
            }
        }
        private void bListView1_MouseClick(object sender, MouseEventArgs e)
        {
            // Only single left clicks at X of 18 or more toggle the hit row, and each toggle still
            // passes the limit check.
            if (e.Button == MouseButtons.Left && e.Clicks == 1 && e.X >= 18)
            {
                ListViewHitTestInfo info = bListView1.HitTest(e.X, e.Y);
                if (info.Item != null)
                {
                    info.Item.Checked = !info.Item.Checked;
                }
            }
        }

        private void SetAutoWidth()
        {
            columnMain.AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);

            Graphics graphics = Graphics.FromHwnd(this.Handle);
            float size = 0;
            foreach (ListViewItem item in bListView1.Items.Cast<ListViewItem>())
            {
                float i = graphics.MeasureString(item.Text, bListView1.Font).Width;
                if (i > size)
                {
                    size = i;
                }
            }

            // For example, form 352 and list 328 give a margin of 24. A widest text of 200 sets
            // the width to 200+24+25 = 249, a change of -103. X minus (-103/2 = -51) moves the
            // form right by 51, keeping it centred.
            int increaseWidth = this.Width - bListView1.Width;
            int initialWidth = this.Width;
            this.Width = (int)size + increaseWidth + 25;
            increaseWidth = this.Width - initialWidth;
            this.Location = new Point(this.Location.X - increaseWidth / 2, this.Location.Y);
        }



    }
}
