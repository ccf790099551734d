/*
 * Shows a read-only list of items with Yes and No buttons and reports the answer as DialogResult
 * OK or Cancel. The constructors store the items and title, and they set the list so no item can
 * be selected. OnLoad then adds the items and sizes the form to fit up to MaximumDisplayedItems
 * rows and the widest item.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using LanbeLia.Controls;
using LanbeLia.Dialog.Base;
using MelveTor;
using MelveTor.Settings;
using System.Drawing.Drawing2D;

namespace LanbeLia.Dialog.Common
{
    public partial class GetListItemReadOnly : BRALANORForm
    {
        public OkCancel OkCancelButton
        {
            get
            {
                return okCancel1;
            }
        }

        /// <summary>
        /// Read only in OnLoad, so changing it after the form has loaded has no effect.
        /// </summary>
        public int MaximumDisplayedItems
        {
            get { return _MaximumDisplayedItems; } 
            set { _MaximumDisplayedItems = value; }
        }

        object[] itemList;
        private int _MaximumDisplayedItems = 5;

        public GetListItemReadOnly(object[] itemList, string title)
            : this()
        {
            this.itemList = itemList;
            this.Text = title;
        }

        public GetListItemReadOnly(object[] itemList, string title, string message)
            : this()
        {
            this.itemList = itemList;
            this.Text = title;
            // The label auto-sizes, so its height is compared before and after the new text. The
            // panel is anchored top and bottom and stretches with the form. Shrinking it and
            // moving it down by the same amount keeps it below the taller label: a 13-pixel label
            // that becomes 26 adds 13 to the form and shifts the list down 13.
            var previousLabelHeight = labelSelect.Height;
            labelSelect.Text = message;
            if (labelSelect.Height > previousLabelHeight)
            {
                var heightChange = (labelSelect.Height - previousLabelHeight);
                this.Height = this.Height + heightChange;
                this.panel2.Height = this.panel2.Height - heightChange;
                this.panel2.Location = new System.Drawing.Point(this.panel2.Location.X, this.panel2.Location.Y + heightChange);
            }
            SetAsDisplayList();
        }

        /// <summary>
        /// Construct a new GetListItem form object
        /// </summary>
        public GetListItemReadOnly()
        {
            InitializeComponent();
            // Replaces the designer's larger minimum size so that OnLoad can shrink the form for
            // short lists.
            this.MinimumSize = new Size(75, 100);
            //set click events and behavior
            okCancel1.SetAcceptCancelButtons(this);
            SetAsDisplayList();
        }

        #region override
        /// <summary>
        /// Add list items just prior to being shown
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            //add the range to the items
            lbItemSelectionList.Items.AddRange(this.itemList);
            //while setting the height, if only a few items then height is smaller
            if (lbItemSelectionList.Items.Count > 0)
            {
                // heightAdjust is the part of the form's height not used by the list. The list
                // gets one row more than the items it shows: with 13-pixel rows, 8 items and a
                // limit of 5, it becomes 13 × 6 = 78 pixels.
                var heightAdjust = this.Height - lbItemSelectionList.Height;
                var desiredListHeight = lbItemSelectionList.GetItemHeight(0) * (Math.Min(_MaximumDisplayedItems, lbItemSelectionList.Items.Count) + 1);
                this.Height = desiredListHeight + heightAdjust;

                // Picks the item with the most characters and keeps the first one on ties; only
                // that item's width is measured in pixels.
                int longestIndex = 0;
                //find the index containing the longest string
                for (int i = 0; i < itemList.Length; i++)
                {
                    string displayValue1 = itemList[i].ToString();
                    string displayValue2 = itemList[longestIndex].ToString();

                    if (displayValue1.Length > displayValue2.Length)
                        longestIndex = i;
                }

                // The measured width is raised to at least 240, then the non-list width and 15
                // pixels are added, and the form stays wide enough for the label plus 6. A
                // measured 180 with 20 pixels of frame gives 240 + 20 + 15 = 275.
                int widthAdjust = this.Width - lbItemSelectionList.Width;
                Graphics g = lbItemSelectionList.CreateGraphics();
                int width = (int)g.MeasureString(lbItemSelectionList.Items[longestIndex].ToString(), lbItemSelectionList.Font).Width;
                width = Math.Max(width, 240);
                this.Width = width + widthAdjust + 15;
                this.Width = Math.Max(labelSelect.Location.X + labelSelect.Width + 6, this.Width);
            }
            base.OnLoad(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        #region private
        /// <summary>
        /// Clicked of Cancel
        /// </summary>
        private void okCancel1_CancelClicked(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Clicked of OK
        /// </summary>
        private void okCancel1_OkClicked(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// If the form was construct using a list of items only, then set to display list
        /// </summary>
        private void SetAsDisplayList()
        {
            // Makes the dialog a yes/no question over the list. SelectionMode.None stops items
            // from being selected, while the list itself stays enabled.
            okCancel1.OkButtonText = "Yes";
            okCancel1.CancelButtonText = "No";
            this.lbItemSelectionList.SelectionMode = System.Windows.Forms.SelectionMode.None;
            lbItemSelectionList.Enabled = true;
        }
        #endregion
    }
}
