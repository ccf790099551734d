/*
 * Draws a clock-icon button that drops down a nested menu of times and writes the picked time into
 * its linked time box. The menu opens on a click on the button or on Ctrl+F in that box. It is
 * built on the first lookup and reused after that: hours, then ten-minute blocks, then single
 * minutes, with AM/PM leaf items whose Tag holds the TimeSpan to apply. Enabled and ReadOnly are
 * kept in step both ways between the button and ResultControl through handlers attached when
 * ResultControl is set. Before the menu is shown, a SecurityItem read by reflection from the
 * linked box must pass the access check.
 */
using System;
using LanbeLia.UserInterface;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;

namespace LanbeLia.Controls.Common
{
    public partial class BTimeLookupButton : BButton
    {
        /// <summary>
        /// Set by CreateTimeMenu; once it is true, the same ContextMenuStrip is shown on every
        /// later lookup.
        /// </summary>
        private bool menuCreated = false;

        private BTimeTextBox _ResultControl = null;
        private bool _HideCurrentTime = false;
        /// <summary>
        /// Two-digit format for menu text, so hour 5 shows as 05 and minute 0 as 00.
        /// </summary>
        private string numberFormat = "00";

        public BTimeTextBox ResultControl
        {
            get { return _ResultControl; }
            set
            {
                if (_ResultControl == value)
                {
                    return;
                }

                _ResultControl = value;
                if (_ResultControl != null)
                {
                    // Removing each handler before adding it keeps a single subscription when the
                    // same control is wired again.
                    this._ResultControl.KeyDown -= new KeyEventHandler(ResultControl_KeyDown);
                    this._ResultControl.KeyDown += new KeyEventHandler(ResultControl_KeyDown);
                    this._ResultControl.EnabledChanged -= new EventHandler(ResultControl_EnabledChanged);
                    this._ResultControl.EnabledChanged += new EventHandler(ResultControl_EnabledChanged);

                    // Only set the enabled property if the BTimeLookupButton isn't read only
                    // BTimeLookupButtons that are read only should remain enabled so their balloon property is enabled
                    if (ReadOnly)
                    {
                        _ResultControl.Enabled = true;
                    }
                    else
                    {
                        _ResultControl.Enabled = this.Enabled;
                    }

                    this._ResultControl.ReadOnlyChanged -= new EventHandler(ResultControl_ReadOnlyChanged);
                    this._ResultControl.ReadOnlyChanged += new EventHandler(ResultControl_ReadOnlyChanged);
                    _ResultControl.ReadOnly = this.ReadOnly;
                }
            }
        }

        /// <summary>
        /// Read only while the menu is being built, so it must be set before the first lookup to
        /// add or drop the Current Time entry.
        /// </summary>
        public bool HideCurrentTime
        {
            get { return _HideCurrentTime; }
            set
            {
                if (_HideCurrentTime == value)
                {
                    return;
                }

                _HideCurrentTime = value;
            }
        }

        public BTimeLookupButton()
            : base()
        {
            InitializeComponent();
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);

            this.Size = new Size(24, 21);
            this.Text = string.Empty;
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // this has to be done since the constructor size happens before the form size
            int newWidth = (int)((this.Width * Settings.ApplicationGlobal.ApplicationConstants.GuiScaleFactor));
            int newHeight = (int)((this.Height * Settings.ApplicationGlobal.ApplicationConstants.GuiScaleFactor));
            this.Size = new Size(newWidth, newHeight);
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);

            // Centers the 16 by 16 icon using integer division, so a 24 by 21 button draws it at
            // 4, 2.
            int locationX = this.Width / 2 - 8;
            int locationY = this.Height / 2 - 8;

            if (this.Enabled)
            {
                pe.Graphics.DrawImage(Resource.clock_16x16, locationX, locationY, 16, 16);
            }
            else
            {
                ControlPaint.DrawImageDisabled(pe.Graphics, Resource.clock_16x16, locationX, locationY, System.Drawing.SystemColors.Control);
            }

        }

        #region Single Click
        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);

            // Each click opens the time menu; no time is set until a leaf item is picked.
            this.PerformLookup();
        }

        #endregion

        protected override void OnReadOnlyChanged(EventArgs e)
        {
            base.OnReadOnlyChanged(e);
            // Syncing is skipped in the designer, so design-time edits don't change the linked
            // box.
            if (this.DesignMode)
            {
                return;
            }

            // If the textbox is not in sync with the read only attribute, make it that way.
            // Make fields that aren't required read only if the lookup button is readonly
            if (ResultControl != null && (ResultControl.ReadOnly != this.ReadOnly))
            {
                ResultControl.ReadOnly = this.ReadOnly;
            }
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            if (this.DesignMode)
            {
                return;
            }

            // When the button is editable, the box follows its Enabled state, except that a
            // read-only box is kept enabled.
            if ((ResultControl != null) && !this.ReadOnly)
            {
                bool enabled = this.Enabled;
                if (ResultControl != null && ((ResultControl as LanbeLia.Interfaces.IReadOnly).ReadOnly))
                    enabled = true;
                ResultControl.Enabled = enabled;
            }
                // fields that are read only have based on the enabled property so their balloon can be seen
            else if ((ResultControl != null) && this.ReadOnly)
            {
                // When the button is read-only and becomes enabled, it disables itself again if
                // the box is also read-only. Setting Enabled to false re-enters this method, which
                // then skips this branch because Enabled is now false.
                if (this.Enabled)
                {
                    bool enabled = this.Enabled;
                    if (ResultControl != null && ((ResultControl as LanbeLia.Interfaces.IReadOnly).ReadOnly))
                        enabled = false;

                    this.Enabled = enabled;
                }
            }


            // Logs each change with the resulting Enabled value, including any change made by the
            // branches above.
            LanbeLia.UserInterface.ControlTools.RecordAction(this, "EnabledChanged NEW VALUE = " + this.Enabled.ToString());
        }


        #region Create Menu
        private void CreateTimeMenu()
        {
            // A fresh ContextMenuStrip replaces any menu already assigned to the button.
            this.ContextMenuStrip = new ContextMenuStrip();

            CreateHourItems(this.ContextMenuStrip.Items);

            LanbeLia.UserInterface.ControlTools.SetFontSize(this.ContextMenuStrip);
            menuCreated = true;
        }

        private void CreateHourItems(ToolStripItemCollection menuItems)
        {
            // The top level lists Current Time (unless hidden), then 12, then 01 to 11. The 12
            // entry is built with hour 0, so its AM times fall at midnight.
            if (!HideCurrentTime)
            {
                ToolStripMenuItem currentItem = (ToolStripMenuItem)menuItems.Add("Current Time");
                currentItem.Click += new EventHandler(currentItem_Click);
            }
            ToolStripMenuItem noonItem = (ToolStripMenuItem)menuItems.Add("12");
            CreateDecaMinuteItems(noonItem.DropDownItems, 0);

            for (int i = 1; i < 12; i++)
            {
                ToolStripMenuItem menuItem = (ToolStripMenuItem)menuItems.Add(i.ToString(numberFormat));
                CreateDecaMinuteItems(menuItem.DropDownItems, i);
            }
        }

        private void CreateDecaMinuteItems(ToolStripItemCollection menuItems, int hour)
        {
            // Each hour submenu starts with AM/PM for the whole hour, then six entries, hh:00 to
            // hh:50, for the ten-minute blocks.
            AddAMPMItems(menuItems, hour, 0);

            for (int decaMinute = 0; decaMinute <= 50; decaMinute += 10)
            {
                ToolStripMenuItem menuItem = (ToolStripMenuItem)menuItems.Add(string.Format("{0}:{1}", GetDisplayHour(hour).ToString(numberFormat), decaMinute.ToString(numberFormat)));
                CreateMinuteItems(menuItem.DropDownItems, hour, decaMinute);
            }
        }

        private void CreateMinuteItems(ToolStripItemCollection menuItems, int hour, int decaMinute)
        {
            // A block submenu begins with AM/PM for the block start itself, then the nine minutes
            // after it. For block 20 those are 21 through 29, each with its own AM/PM submenu.
            AddAMPMItems(menuItems, hour, decaMinute);

            for (int minute = decaMinute + 1; minute < decaMinute + 10; minute++)
            {
                ToolStripMenuItem menuItem = (ToolStripMenuItem)menuItems.Add(string.Format("{0}:{1}", GetDisplayHour(hour).ToString(numberFormat), minute.ToString(numberFormat)));
                AddAMPMItems(menuItem.DropDownItems, hour, minute);
            }
        }
        
        private void AddAMPMItems(ToolStripItemCollection menuItems, int hour, int minute)
        {
            AddAMItem(menuItems, hour, minute);
            AddPMItem(menuItems, hour, minute);
        }

        private void AddAMItem(ToolStripItemCollection menuItems, int hour, int minute)
        {
            AddItem(menuItems, "AM", hour, minute);
        }
        
        private void AddPMItem(ToolStripItemCollection menuItems, int hour, int minute)
        {
            // PM adds 12 to the hour: for menu hour 5 the tag is 17:mm, and for the 12 entry (hour
            // 0) it is 12:mm, which is noon.
            AddItem(menuItems, "PM", hour + 12, minute);
        }
        
        private void AddItem(ToolStripItemCollection menuItems, string itemText, int hour, int minute)
        {
            ToolStripMenuItem menuItem = (ToolStripMenuItem)menuItems.Add(itemText);
            // The Tag carries the TimeSpan that amPmItem_Click reads back; its seconds are always
            // zero.
            menuItem.Tag = new TimeSpan(hour, minute, 0);
            menuItem.Click += new EventHandler(amPmItem_Click);
        }

        private void SetTime(TimeSpan timeSpan)
        {
            // Without a linked box, a picked time is dropped.
            if (ResultControl == null)
            {
                return;
            }

            ResultControl.SetTime(timeSpan, true);
            // After the time is written, the containing form's EditMode is cleared when that form
            // is a BRALANORForm.
            if ((this.TopLevelControl != null) && (this.TopLevelControl is LanbeLia.Dialog.Base.BRALANORForm))
            {
                (this.TopLevelControl as LanbeLia.Dialog.Base.BRALANORForm).EditMode = false;
            }
        }
        #endregion

        #region Scripting
        #endregion

        #region Validation methods
        #endregion

        #region Misc Methods
        private void PerformLookup()
        {
            if (ResultControl != null)
            {
                // SecurityItem is looked up by reflection. A box type without that property skips
                // the access check, and a denied check returns before the menu appears.
                PropertyInfo propertyInfoProperty = ResultControl.GetType().GetProperty("SecurityItem");
                if (propertyInfoProperty != null)
                {
                    MelveTor.Security.User.SecurityItem securityItem = (MelveTor.Security.User.SecurityItem)propertyInfoProperty.GetValue(ResultControl, null);

                    if (!LanbeLia.Security.SecurityManager.HasAccess(securityItem, true))
                    { return; }
                }
            } 

            if (!menuCreated)
            {
                CreateTimeMenu();
            }
            // Shows the menu just below the button's bottom-left corner and selects the first
            // item, which is Current Time or, when that is hidden, 12.
            this.ContextMenuStrip.Show(this, new Point(0, this.Height));
            this.ContextMenuStrip.Items[0].Select();
        }
        #endregion

        private int GetDisplayHour(int hour)
        {
            // Maps hour 0 to 12 for display, so the noon entry's items read 12:mm while their tags
            // use hour 0 or 12.
            if (hour == 0)
            {
                return 12;
            }

            return hour;
        }

        #region Single Click

        private void currentItem_Click(object sender, EventArgs e)
        {
            // Uses the clock's time of day, seconds and fractions included, whereas menu items
            // give whole minutes.
            SetTime(DateTime.Now.TimeOfDay);
        }

        private void amPmItem_Click(object sender, EventArgs e)
        {
            SetTime((TimeSpan)(sender as ToolStripMenuItem).Tag);
        }

        #endregion

        #region Events

        void ResultControl_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+F in the linked box opens the same menu as a click does.
            if (e.Control && e.KeyCode == Keys.F)
                PerformLookup();
        }

        void ResultControl_EnabledChanged(object sender, EventArgs e)
        {
            // Mirrors the box's Enabled, and below its ReadOnly, back onto the button; this is the
            // other half of the two-way sync done in OnEnabledChanged and OnReadOnlyChanged.
            if (ResultControl != null)
                this.Enabled = ResultControl.Enabled;
        }

        void ResultControl_ReadOnlyChanged(object sender, EventArgs e)
        {
            if (ResultControl != null)
                this.ReadOnly = ResultControl.ReadOnly;
        }
        #endregion
    }
}
