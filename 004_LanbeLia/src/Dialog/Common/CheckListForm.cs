/*
 * Shows a modal picker where the user checks items from a list, then confirms with OK or leaves
 * with Cancel. Callers read or set the checked items as objects, as ToString texts, or as one
 * string joined with ", ". The constructors fill the list and select its first entry, and the
 * description label always ends in exactly one colon. When the form closes with OK, OnClosing
 * counts the checked items against MaximumChecksAllowed and keeps the form open if the limit is
 * exceeded. With AutoWidth on, the form is resized to the widest item text once it is shown and
 * stays centred on its old horizontal position.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace LanbeLia.Dialog.Common
{
    public class CheckListForm : Base.BRALANORForm
    {
        #region Member Variables
        //*========================================================================================
        //*   Members
        //*========================================================================================
        System.ComponentModel.IContainer components = null;

        /// <summary>
        /// int.MaxValue means no practical limit. The limit is enforced only in OnClosing when the
        /// result is OK, not while items are being checked.
        /// </summary>
        private int _MaximumChecksAllowed = int.MaxValue;
        /// <summary>
        /// Read in OnShown and in the AutoWidth setter, which resizes immediately only when the
        /// form is already visible.
        /// </summary>
        private bool _AutoWidth;

        private Controls.BevelLine bevelLine1;
        private Controls.OkCancel okCancel1;
        private Controls.Common.BLabel lbDescription;
        private Controls.Common.BCheckedListBox bCheckedListBox1;
        //*----------------------------------------------------------------------------------------
        #endregion

        #region Properties
        //*========================================================================================
        //*   Properties
        //*========================================================================================
        /// <summary>
        /// Gets or sets the maximum checks allowed.
        /// </summary>
        /// <value>The maximum checks allowed.</value>
        public int MaximumChecksAllowed
        {
            get { return _MaximumChecksAllowed; }
            set { _MaximumChecksAllowed = value; }
        }
        /// <summary>
        /// Gets or sets the value member.
        /// </summary>
        /// <value>The value member.</value>
        public string ValueMember
        {
            // ValueMember and DisplayMember pass straight through to the list box; the form keeps
            // no copy of them.
            get{return bCheckedListBox1.ValueMember;}
            set{bCheckedListBox1.ValueMember = value;}
        }
        /// <summary>
        /// Gets or sets the display member.
        /// </summary>
        /// <value>The display member.</value>
        public string DisplayMember
        {
            get { return bCheckedListBox1.DisplayMember; }
            set { bCheckedListBox1.DisplayMember = value; }
        }
        /// <summary>
        /// Gets or sets the checked objects.
        /// </summary>
        /// <value>The checked objects.</value>
        public object[] CheckedObjects
        {
            get 
            {
                // Copies CheckedItems into a new array in list order; an empty array comes back
                // when nothing is checked.
                List<object> objs = new List<object>();

                for (int i = 0; i < bCheckedListBox1.CheckedItems.Count; i++)
                {
                    objs.Add(bCheckedListBox1.CheckedItems[i]);
                }

                return objs.ToArray();
            }
            set 
            {
                // Every item is unchecked first, so the result holds exactly the given objects
                // that are found in the list, and no earlier checks are kept.
                for (int i = 0; i < bCheckedListBox1.Items.Count; i++)
                {
                    bCheckedListBox1.SetItemChecked(i, false);
                }
                // Objects not in the list are skipped; a null array throws at the foreach.
                foreach (object o in value)
                {
                    if (bCheckedListBox1.Items.Contains(o))
                    {
                        // Items.Contains and IndexOf compare with Equals, and IndexOf returns the
                        // first match, so if the list holds two equal items only the first one is
                        // checked.
                        bCheckedListBox1.SetItemChecked(bCheckedListBox1.Items.IndexOf(o), true);
                    }
                }
            }
        }
        /// <summary>
        /// Gets the checked strings.
        /// </summary>
        /// <value>The checked strings.</value>
        public string[] CheckedStrings
        {
            get { 
                List<string> strs = new List<string>();

                for (int i = 0; i < bCheckedListBox1.CheckedItems.Count; i++)
                {
                    // Each checked item contributes its ToString text, in list order.
                    strs.Add(bCheckedListBox1.CheckedItems[i].ToString());
                }

                return strs.ToArray();
            }
            set 
            {
                // Unchecks everything before applying the new names, in the same way as the
                // CheckedObjects setter.
                for (int i = 0; i < bCheckedListBox1.Items.Count; i++)
                {
                    bCheckedListBox1.SetItemChecked(i, false);
                }
                foreach (string s in value)
                {
                    // Matching goes through Items.Contains, which compares with Equals rather than
                    // with ToString. An item that is not itself a string is found only if its
                    // Equals accepts the string.
                    if (bCheckedListBox1.Items.Contains(s))
                    {
                        bCheckedListBox1.SetItemChecked(bCheckedListBox1.Items.IndexOf(s), true);
                    }
                }
            }
        }
        /// <summary>
        /// Gets the checked string.
        /// </summary>
        /// <value>The checked string.</value>
        public string CheckedString
        {
            // Joins the checked texts with ", ". For example, "Red" and "Blue" checked gives "Red,
            // Blue", and nothing checked gives an empty string.
            get { return String.Join(", ", CheckedStrings); }
            set 
            {
                // Splits on ", " only, so "Red, Blue" becomes ["Red", "Blue"], while "Red,Blue"
                // stays one name and matches no item. An item whose own text contains ", " cannot
                // round-trip through this property, and a null value throws.
                string[] temp = value.Split(new string[] { ", " }, StringSplitOptions.None);
                CheckedStrings = temp;
            }
        }
        /// <summary>
        /// Gets or sets the automatic width.
        /// </summary>
        /// <value>The automatic width.</value>
        public bool AutoWidth
        {
            get { return _AutoWidth; }
            set 
            {
                _AutoWidth = value;
                // When the form is not yet visible, resizing waits for OnShown.
                if (_AutoWidth && this.Visible)
                    SetAutoWidth();
            }
        }
        //*----------------------------------------------------------------------------------------
        #endregion

        #region Constructor
        //*========================================================================================
        //*   Constructor
        //*========================================================================================
        /// <summary>
        /// Prevents a default instance of the <see cref="CheckListForm" /> class from being created.
        /// </summary>
        CheckListForm() 
        {
            // The parameterless constructor is private and is reached only through the this()
            // chain of the public constructors.
            InitializeComponent();
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="CheckListForm" /> class.
        /// </summary>
        /// <param name="objects">The objects.</param>
        public CheckListForm(object[] objects):this() 
        {
            // A null objects array throws at the foreach; items are added in array order.
            bCheckedListBox1.Items.Clear();
            foreach (object o in objects)
            {
                bCheckedListBox1.Items.Add(o);
            }
            // The first item is selected only when the list is not empty, because setting
            // SelectedIndex 0 on an empty list is out of range.
            if(bCheckedListBox1.Items.Count > 0)
                bCheckedListBox1.SelectedIndex = 0;
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="CheckListForm" /> class.
        /// </summary>
        /// <param name="objects">The objects.</param>
        public CheckListForm(object[] objects, string description):this(objects)
        {
            // TrimEnd strips every trailing colon before one is added back, so "Pick items::" and
            // "Pick items" both show "Pick items:". A null description throws.
            lbDescription.Text = description.TrimEnd(new char[] { ':' }) + ":";
        }
        //*----------------------------------------------------------------------------------------
        #endregion

        #region Base Override Methods
        //*========================================================================================
        //*   Base Override Methods
        //*========================================================================================
        /// <summary>
        /// Raises the <see cref="E:System.Windows.Forms.Form.Shown" /> event.
        /// </summary>
        /// <param name="e">A <see cref="T:System.EventArgs" /> that contains the event data.</param>
        protected override void OnShown(EventArgs e)
        {
            // Sizing runs at Shown, when the window handle exists and the items are already
            // loaded.
            if(_AutoWidth)
                SetAutoWidth();
            base.OnShown(e);
        }
        /// <summary>
        /// Raises the <see cref="E:System.Windows.Forms.Form.Closing" /> event.
        /// </summary>
        /// <param name="e">A <see cref="T:System.ComponentModel.CancelEventArgs" /> that contains the event data.</param>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // The base handlers run first. The check below then applies only to an OK result, so
            // Cancel closes the form whatever is checked.
            base.OnClosing(e);

            // For example, with MaximumChecksAllowed 2 and three items checked, OK shows the
            // message and sets e.Cancel, so the form stays open for the user to uncheck an item.
            if (DialogResult == DialogResult.OK && bCheckedListBox1.CheckedIndices.Count > MaximumChecksAllowed)
            {
                LanbeLia.UserInterface.BMessageBox.Show("You may only check up to " + MaximumChecksAllowed.ToString() + " items.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                e.Cancel = true;
            }
        }
        //*----------------------------------------------------------------------------------------
        #endregion

        #region Control Events
        //*========================================================================================
        //*   Control Events
        //*========================================================================================
        /// <summary>
        /// Handles the KeyDown event of the bCheckedListBox1 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.KeyEventArgs" /> instance containing the event data.</param>
        private void bCheckedListBox1_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the list sets DialogResult to OK, which closes a modal form; the close
            // still passes the limit check in OnClosing.
            if (e.KeyCode == Keys.Return)
                this.DialogResult = DialogResult.OK;
        }
        //*----------------------------------------------------------------------------------------
        #endregion

        #region Utility Methods
        //*========================================================================================
        //*   Utility Methods
        //*========================================================================================
        private void SetAutoWidth() {
            // Each item's ToString text is measured in the list box's font on a Graphics object
            // made from the form's handle, so the handle must already exist.
            System.Drawing.Graphics g = System.Drawing.Graphics.FromHwnd(this.Handle);
            float maxItemWidth = 0;

            foreach (object item in bCheckedListBox1.Items)
            {
                float itemWidth = g.MeasureString(item.ToString(), bCheckedListBox1.Font).Width;
                if (itemWidth > maxItemWidth)
                    maxItemWidth = itemWidth;
            }

            // diff is the width the form uses beyond the list box. The new form width is the
            // widest text plus that margin plus 25 pixels.
            int diff = this.Width - bCheckedListBox1.Width;
            int loc = this.Width;
            this.Width = (int)maxItemWidth + diff + 25;
            // Re-used to hold the change in form width, half of which shifts X so the form stays
            // centred. For example, a form 368 wide with a 328-wide list and a widest text of 200
            // becomes 200 + 40 + 25 = 265; diff is -103, and -103 / 2 truncates to -51, so X grows
            // by 51.
            diff = this.Width - loc;
            this.Location = new System.Drawing.Point(this.Location.X - (diff / 2), this.Location.Y);
        }
        //*----------------------------------------------------------------------------------------
        #endregion  

        #region Control Events
        //*========================================================================================
        //*   Control Events
        //*========================================================================================
        /// <summary>
        /// Cleans up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer components container only on an explicit dispose, then lets
            // the base form clean up.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.bevelLine1 = new LanbeLia.Controls.BevelLine();
            this.okCancel1 = new LanbeLia.Controls.OkCancel();
            this.lbDescription = new LanbeLia.Controls.Common.BLabel();
            this.bCheckedListBox1 = new LanbeLia.Controls.Common.BCheckedListBox();
            this.SuspendLayout();
            // 
            // bevelLine1
            // 
            this.bevelLine1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bevelLine1.Angle = 90;
            this.bevelLine1.Location = new System.Drawing.Point(12, 210);
            this.bevelLine1.Name = "bevelLine1";
            this.bevelLine1.Size = new System.Drawing.Size(328, 2);
            this.bevelLine1.TabIndex = 0;
            this.bevelLine1.TabStop = false;
            // 
            // okCancel1
            // 
            this.okCancel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okCancel1.ButtonColor = System.Drawing.Color.WhiteSmoke;
            this.okCancel1.CancelButtonText = "&Cancel";
            this.okCancel1.CanceledEnabled = true;
            this.okCancel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.okCancel1.HorizontalAlignment = LanbeLia.Controls.ButtonAlignment.Right;
            this.okCancel1.Location = new System.Drawing.Point(164, 218);
            this.okCancel1.MaximumSize = new System.Drawing.Size(0, 23);
            this.okCancel1.MinimumSize = new System.Drawing.Size(176, 25);
            this.okCancel1.Name = "okCancel1";
            this.okCancel1.OkButtonText = "&OK";
            this.okCancel1.OkEnabled = true;
            this.okCancel1.ShowCancel = true;
            this.okCancel1.ShowOk = true;
            this.okCancel1.Size = new System.Drawing.Size(176, 25);
            this.okCancel1.TabIndex = 2;
            // 
            // lbDescription
            // 
            this.lbDescription.AutoSize = true;
            this.lbDescription.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.lbDescription.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbDescription.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbDescription.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbDescription.Location = new System.Drawing.Point(12, 15);
            this.lbDescription.Name = "lbDescription";
            this.lbDescription.Size = new System.Drawing.Size(99, 13);
            this.lbDescription.TabIndex = 0;
            this.lbDescription.Text = "Select items below:";
            // 
            // bCheckedListBox1
            // 
            this.bCheckedListBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bCheckedListBox1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bCheckedListBox1.FormattingEnabled = true;
            this.bCheckedListBox1.HorizontalScrollbar = true;
            this.bCheckedListBox1.IntegralHeight = false;
            this.bCheckedListBox1.Location = new System.Drawing.Point(12, 31);
            this.bCheckedListBox1.Name = "bCheckedListBox1";
            this.bCheckedListBox1.Size = new System.Drawing.Size(328, 173);
            this.bCheckedListBox1.TabIndex = 1;
            this.bCheckedListBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.bCheckedListBox1_KeyDown);
            // 
            // CheckListForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(352, 255);
            this.Controls.Add(this.bCheckedListBox1);
            this.Controls.Add(this.lbDescription);
            this.Controls.Add(this.okCancel1);
            this.Controls.Add(this.bevelLine1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.Name = "CheckListForm";
            this.Text = "Check List";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion        
        //*----------------------------------------------------------------------------------------
        #endregion
    }
}
