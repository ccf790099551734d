/*
 * Wraps a drop-down list in a dialog: the caller passes items, an optional title and description,
 * then reads the chosen item, index or value afterwards. OK and Cancel only set DialogResult.
 * AutoWidth refits the form to the longest item text when shown.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace LanbeLia.Dialog.Common
{
    public sealed partial class SelectListForm : LanbeLia.Dialog.Base.BRALANORForm
    {
        bool _AutoWidth;

        #region Properties

        public string ValueMember
        {
            get { return comboSelectList.ValueMember; }
            set { comboSelectList.ValueMember = value; }
        }
        public string DisplayMember
        {
            get { return comboSelectList.DisplayMember; }
            set { comboSelectList.DisplayMember = value; }
        }
        public object SelectedItem
        {
            get { return comboSelectList.SelectedItem; }
        }
        public int SelectedIndex
        {
            get { return comboSelectList.SelectedIndex; }
        }
        public object SelectedValue
        {
            get { return comboSelectList.SelectedValue; }
        }
        public bool IndexBased
        {
            get { return comboSelectList.IndexBased; }
            set { comboSelectList.IndexBased = value; }
        }
        public bool AutoWidth
        {
            get
            {
                return _AutoWidth;
            }
            set
            {
                // Takes effect at once only while the form is visible; otherwise OnShown applies
                // it.
                _AutoWidth = value;
                if (_AutoWidth && this.Visible)
                {
                    SetAutoWidth();
                }
            }
        }
        #endregion

        /// <summary>
        /// Both shorter constructors end in the three-argument one, adding an empty title and then
        /// "Select an Item" as the description.
        /// </summary>
        public SelectListForm(IEnumerable<object> dataSource) : this(string.Empty, dataSource)
        {

        }
        public SelectListForm(string formTitle, IEnumerable<object> dataSource) : this(formTitle, "Select an Item", dataSource)
        { 
        }
        public SelectListForm(string formTitle, string selectDescription, IEnumerable<object> dataSource)
        {
            InitializeComponent();

            // Trailing colons are trimmed and one appended, so the label ends in exactly one
            // colon.
            lblDescription.Text = selectDescription.TrimEnd(new char[] { ':' }) + ":";
            this.Text = formTitle;
            comboSelectList.DataSource = dataSource;
            // Each item's shown text and value are read from members named Text and Value.
            comboSelectList.DisplayMember = "Text";
            comboSelectList.ValueMember = "Value";

            okCancel1.OkClicked += new EventHandler(okCancel1_OkClicked);
            okCancel1.CancelClicked += new EventHandler(okCancel1_CancelClicked);

        }

        void okCancel1_CancelClicked(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        void okCancel1_OkClicked(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        protected override void OnShown(EventArgs e)
        {
            if (_AutoWidth)
            {
                SetAutoWidth();
            }
            base.OnShown(e);
        }

        private void SetAutoWidth()
        {
            Graphics graphics = Graphics.FromHwnd(this.Handle);
            // Measures each item's ToString, not its Text member. The appended 0 keeps Max from
            // throwing on an empty list, leaving size 0.
            float size = (from object item in comboSelectList.Items
                          select graphics.MeasureString(item.ToString(), comboSelectList.Font).Width).Concat(
                          new float[] { 0f }).Max();

            // The new width is the widest text plus the form's margin around the combo plus 25.
            // The form then shifts by half the change to stay centred.
            int increaseWidth = this.Width - comboSelectList.Width;
            int initialWidth = this.Width;
            this.Width = (int)size + increaseWidth + 25;
            increaseWidth = this.Width - initialWidth;
            this.Location = new Point(this.Location.X - increaseWidth / 2, this.Location.Y);
        }

        
    }
}
