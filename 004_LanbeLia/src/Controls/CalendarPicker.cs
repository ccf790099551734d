/*
 * Shows a borderless single-date month calendar as a pop-up form, optionally placed against a
 * BDateLookupButton. The form starts transparent. OnLoad sizes it and, when a button was given,
 * moves it below or above that button; the Activated handler hooked during Load then makes it
 * visible. Clicking a day, pressing Enter, or choosing today commits the date through UpdateDates,
 * which sets SelectedDate, closes the form and then raises DateSelected. Escape only closes the
 * form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using LanbeLia.UserInterface;
using LanbeLia.Controls.Common;

namespace LanbeLia.Controls
{
    using LanbeLia.Dialog.Base;

    internal class CalendarPicker : BRALANORForm
    {
        #region Fields
        private DateTime _SelectedDate;
        #endregion

        /// <summary>
        /// Only UpdateDates writes it within this class, so a new form holds default(DateTime)
        /// until a date is committed.
        /// </summary>
        public DateTime SelectedDate
        {
            get
            {
                return _SelectedDate;
            }
            set
            {
                if (_SelectedDate != value)
                {
                    _SelectedDate = value;
                }
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="initialDate"></param>
        public CalendarPicker(DateTime initialDate, BDateLookupButton dateLookupButton)
            : this(initialDate)
        {
            this.dateLookupButton = dateLookupButton;
        }

        public CalendarPicker(DateTime initialDate)
            : base(true)
        {
            InitializeComponent();

            bTableLayoutPanel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;            
            // Kept invisible until CalendarPicker_Activated runs, so OnLoad can size and move the
            // form first.
            this.Opacity = 0;
                
            // DateTime.MinValue means no date: passing it opens the calendar on today rather than
            // on 1 January 0001.
            if (initialDate != DateTime.MinValue.Date)
            {
                monthCalendar1.SelectionStart = initialDate;
            }
            else
            {
                monthCalendar1.SelectionStart = DateTime.Now.Date;
            }

            KeyDown += new KeyEventHandler(CalendarPicker_KeyDown);
        }

        #region Control Events

        private void monthCalendar1_DateSelected(object sender, DateRangeEventArgs e)
        {
            UpdateDates();
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            SetToday();
        }

        /// <summary>
        /// Fires only once at first form load
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CalendarPicker_Load(object sender, EventArgs e)
        {
            // Because Activated is hooked inside Load, visibility follows only activations that
            // come after loading.
            Activated += new EventHandler(CalendarPicker_Activated);
        }

        /// <summary>
        /// Fires whenever the form is activated
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CalendarPicker_Activated(object sender, EventArgs e)
        {
            this.Opacity = 100;
        }

        private void CalendarPicker_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape closes without calling UpdateDates, so neither SelectedDate nor DateSelected
            // changes.
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
            else if (e.KeyCode == Keys.Enter)
            {
                UpdateDates();
            }
            else if (e.KeyCode == Keys.D || e.KeyCode == Keys.T)
            {
                SetToday();
            }
        }

        #endregion

        #region Main Methods
        /// <summary>
        /// Updates the end dates by the values selected.
        /// </summary>
        private void UpdateDates()
        {
            try
            {
                SelectedDate = monthCalendar1.SelectionStart;
                this.Close();
                // Raised last, so handlers read the SelectedDate just set.
                OnDateSelected(new EventArgs());
            }
            catch (Exception exc)
            {
                // On any failure the form is still closed and the trimmed message goes to
                // BMessageBox.Show; DateSelected may not have been raised.
                this.Close();
                BMessageBox.Show(exc.Message.Trim());
            }
        }

        /// <summary>
        /// Sets the date selection to today
        /// </summary>
        private void SetToday()
        {
            monthCalendar1.SelectionStart = DateTime.Now.Date;

            UpdateDates();
        }

        #endregion

        #region Events

        public event EventHandler DateSelected;
        
        /// <summary>
        /// Null when the form is built with the single-argument constructor, and OnLoad then skips
        /// positioning.
        /// </summary>
        private BDateLookupButton dateLookupButton;

        protected virtual void OnDateSelected(EventArgs e)
        {
            if(DateSelected != null)
            {
                DateSelected(this, e);
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);

            Refresh();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            ClientSize = this.GetSize();

            //Place this control in its proper position            
            if (dateLookupButton != null)
            {
                // Tallest screen height across all monitors, used as the limit for the below-fit
                // check; the above-fit check uses 0 instead.
                int maxScreenHeight = 0;
                foreach (var scr in Screen.AllScreens)
                {
                    maxScreenHeight = Math.Max(maxScreenHeight, scr.Bounds.Height);
                }

                Point controlBottomRight = new Point(dateLookupButton.Bounds.Right, dateLookupButton.Bounds.Bottom);
                // The button's bottom-right corner, converted from its parent's client coordinates
                // to the screen coordinates that Location expects.
                controlBottomRight = dateLookupButton.Parent.PointToScreen(controlBottomRight);

                Point controlTopLeft = new Point(0, 0);

                Size calendarSize = GetSize();

                CalendarLocation displayLocation = dateLookupButton.Placement;

                //check to place the form above of below the lookup control depending upon its expandDirection and available screen space
                if (displayLocation == CalendarLocation.BelowDateControl)
                {
                    if (controlBottomRight.Y + calendarSize.Height > maxScreenHeight)
                    {
                        displayLocation = CalendarLocation.AboveDateControl;
                    }
                }
                else //display above
                {
                    if (controlBottomRight.Y - calendarSize.Height < 0)
                    {
                        displayLocation = CalendarLocation.BelowDateControl;
                    }
                }

                if (displayLocation == CalendarLocation.BelowDateControl)
                {
                    // Right edges align: a bottom-right of (500,700) and a width of 243 give a
                    // top-left of (257,699), overlapping the button by one pixel.
                    controlTopLeft = new Point(controlBottomRight.X - (calendarSize.Width), controlBottomRight.Y - 1);
                }

                if (displayLocation == CalendarLocation.AboveDateControl)
                {
                    // Same example with a button height of 21: 700-21-196+1=484, so the calendar
                    // ends one pixel below the button's top.
                    controlTopLeft = new Point(controlBottomRight.X - (calendarSize.Width), controlBottomRight.Y - dateLookupButton.Height - calendarSize.Height + 1);
                }

                this.Location = controlTopLeft;
            }
        }

        public System.Drawing.Size GetSize()
        {
            // Pads the calendar by 16 pixels in width and 32 in height; a 227x164 calendar gives
            // 243x196, which OnLoad also uses as ClientSize.
            return new System.Drawing.Size(this.monthCalendar1.Size.Width + 16, this.monthCalendar1.Size.Height + 32);
        }
        #endregion

        #region Windows Form Designer generated code
        private System.ComponentModel.IContainer components = null;
        private MonthCalendar monthCalendar1;
        private BLinkLabel linkLabel1;
        private BTableLayoutPanel bTableLayoutPanel1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Row 0 holds the calendar and row 1 the today link. MaxSelectionCount 1 limits picks to
        /// one day, and the Manual start position lets the Location set in OnLoad stand.
        /// </summary>
        private void InitializeComponent()
        {
            this.linkLabel1 = new BLinkLabel();
            this.monthCalendar1 = new MonthCalendar();
            this.bTableLayoutPanel1 = new BTableLayoutPanel();
            this.bTableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // linkLabel1
            // 
            this.linkLabel1.ActiveLinkColor = Color.DodgerBlue;
            this.linkLabel1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.BackColor = Color.FromArgb(232, 232, 232);
            this.linkLabel1.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.linkLabel1.LinkArea = new LinkArea(0, 12);
            this.linkLabel1.LinkBehavior = LinkBehavior.HoverUnderline;
            this.linkLabel1.LinkColor = Color.Green;
            this.linkLabel1.Location = new Point(167, 173);
            this.linkLabel1.Margin = new Padding(0, 2, 9, 2);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.OverrideCustomBackColorWithDefault = true;
            this.linkLabel1.Size = new Size(69, 13);
            this.linkLabel1.TabIndex = 1;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "Select Today";
            this.linkLabel1.TextAlign = ContentAlignment.MiddleRight;
            this.linkLabel1.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // monthCalendar1
            // 
            this.monthCalendar1.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.monthCalendar1.ForeColor = Color.Black;
            this.monthCalendar1.Location = new Point(9, 9);
            this.monthCalendar1.Margin = new Padding(9, 9, 9, 0);
            this.monthCalendar1.MaxSelectionCount = 1;
            this.monthCalendar1.Name = "monthCalendar1";
            this.monthCalendar1.ShowToday = false;
            this.monthCalendar1.ShowTodayCircle = false;
            this.monthCalendar1.TabIndex = 0;
            this.monthCalendar1.TitleBackColor = Color.FromArgb(117, 146, 181);
            this.monthCalendar1.TitleForeColor = Color.White;
            this.monthCalendar1.DateSelected += new DateRangeEventHandler(this.monthCalendar1_DateSelected);
            // 
            // bTableLayoutPanel1
            // 
            this.bTableLayoutPanel1.AutoSize = true;
            this.bTableLayoutPanel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.bTableLayoutPanel1.BackColor = Color.FromArgb(232, 232, 232);
            this.bTableLayoutPanel1.ColumnCount = 1;
            this.bTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.bTableLayoutPanel1.Controls.Add(this.linkLabel1, 0, 1);
            this.bTableLayoutPanel1.Controls.Add(this.monthCalendar1, 0, 0);
            this.bTableLayoutPanel1.Location = new Point(0, 0);
            this.bTableLayoutPanel1.Margin = new Padding(0);
            this.bTableLayoutPanel1.Name = "bTableLayoutPanel1";
            this.bTableLayoutPanel1.RowCount = 2;
            this.bTableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.bTableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.bTableLayoutPanel1.Size = new Size(245, 188);
            this.bTableLayoutPanel1.TabIndex = 1;
            // 
            // CalendarPicker
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.BackColor = Color.FromArgb(39, 93, 167);
            this.ClientSize = new Size(245, 188);
            this.Controls.Add(this.bTableLayoutPanel1);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "CalendarPicker";
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "SystemCalendar";
            this.Load += new EventHandler(this.CalendarPicker_Load);
            this.bTableLayoutPanel1.ResumeLayout(false);
            this.bTableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
