/*
 * Keeps a back-navigation history and raises a selection event when the user steps back to an
 * earlier view. All entries live in the static navigationItems list, with the current view at
 * index 0 and older views at higher indices, and the oldest entry is dropped once the list passes
 * totalCapacity. Each NavigationControls instance owns a toolbar split button and a menu item that
 * read this one shared list. Any Back, jump or clear from one instance refreshes every registered
 * instance through EnableDisableButtons. Selections flow from an instance's event through
 * controls_NavigationItemSelected and out of the static NavigationItemSelected event.
 */
namespace LanbeLia.UserInterface
{
    #region Using Directives
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    #endregion

    public static class NavigationStackManager
    {
        /// <summary>
        /// Shared history, newest first: index 0 is the view being shown and index 1 is where Back
        /// goes. Every control set reads and trims this same list.
        /// </summary>
        public static List<NavigationItem> navigationItems = new List<NavigationItem>();
        /// <summary>
        /// Maximum number of entries kept. AddItem removes the last, oldest entry once an insert
        /// pushes the count past this value.
        /// </summary>
        public static int totalCapacity = 15;
        /// <summary>
        /// Filled only by GetNewNavigationButton. EnableDisableButtons, Back and Clear walk this
        /// list.
        /// </summary>
        private static List<NavigationControls> navigationControlSet = new List<NavigationControls>();

        /// <summary>
        /// Raised with the entry to show after a Back or a jump from any control set. Subscribers
        /// are expected to display that entry's view.
        /// </summary>
        public static event NavigationItemSelectedEvent NavigationItemSelected;

        /// <summary>
        /// Returns the menu item of the first control set whose menu is enabled, or null when none
        /// is. A menu is enabled only while the history holds more than one entry.
        /// </summary>
        public static ToolStripItem MenuItem
        {
            get
            {
                foreach (NavigationControls c in navigationControlSet)
                {
                    if (c.MenuItem.Enabled)
                        return c.MenuItem;
                }

                return null;
            }
        }

        /// <summary>
        /// Disposes every control set and empties both the set list and the history. New buttons
        /// must be requested again afterwards.
        /// </summary>
        public static void Clear()
        {
            foreach (NavigationControls c in navigationControlSet)
            {
                c.NavigationItemSelected -= NavigationItemSelected;
                c.Dispose();
            }

            navigationControlSet.Clear();
            navigationItems.Clear();
        }

        /// <summary>
        /// One history entry. All values except TableViewDisplayName are fixed by the constructor
        /// because their setters are private.
        /// </summary>
        public class NavigationItem
        {
            private NavigationItemType _ItemType;
            public NavigationItemType ItemType
            {
                get { return _ItemType; }
                private set
                {
                    if (_ItemType == value)
                    {
                        return;
                    }
                    else
                    {
                        _ItemType = value;
                    }
                }
            }

            private String _DisplayString;
            public String DisplayString
            {
                get { return _DisplayString; }
                private set
                {
                    if (_DisplayString == value)
                    {
                        return;
                    }
                    else
                    {
                        _DisplayString = value;
                    }
                }
            }

            private String _TreeNodeText;
            public String TreeNodeText
            {
                get { return _TreeNodeText; }
                private set
                {
                    if (_TreeNodeText == value)
                    {
                        return;
                    }
                    else
                    {
                        _TreeNodeText = value;
                    }
                }
            }

            private Object _KeyField;
            public Object KeyField
            {
                get { return _KeyField; }
                private set
                {
                    if (_KeyField == value)
                    {
                        return;
                    }
                    else
                    {
                        _KeyField = value;
                    }
                }
            }

            private String _TableName;
            public String TableName
            {
                get { return _TableName; }
                private set
                {
                    if (_TableName == value)
                    {
                        return;
                    }
                    else
                    {
                        _TableName = value;
                    }
                }
            }

            /// <summary>
            /// Starts as an empty string rather than null and is the only property callers can
            /// change after construction.
            /// </summary>
            private String _TableViewDisplayName = String.Empty;
            public String TableViewDisplayName
            {
                get { return _TableViewDisplayName; }
                set
                {
                    if (_TableViewDisplayName == value)
                    {
                        return;
                    }
                    else
                    {
                        _TableViewDisplayName = value;
                    }
                }
            }

            /// <summary>
            /// The key may be null here. AddItem checks KeyField after construction and drops such
            /// entries.
            /// </summary>
            public NavigationItem(String displayString, String treeNodeText, String tableName, Object keyField, NavigationItemType itemType)
            {
                ItemType = itemType;
                TableName = tableName;
                TreeNodeText = treeNodeText;
                KeyField = keyField;
                DisplayString = displayString;
            }

            /// <summary>
            /// Builds the text used for tooltips, drop-down entries and duplicate checks. It joins
            /// the non-empty values of TreeNodeText and DisplayString with " - ". For example,
            /// "Program Setup" with an empty display gives "Program Setup", and a GIS node "Roads"
            /// gives "Roads - Roads".
            /// </summary>
            public override string ToString()
            {
                List<String> pList = new List<String>();

                if (!String.IsNullOrEmpty(TreeNodeText))
                {
                    pList.Add(TreeNodeText);
                }

                if (!String.IsNullOrEmpty(DisplayString))
                {
                    pList.Add(DisplayString);
                }

                return String.Join(" - ", pList.ToArray());
            }
        }

        /// <summary>
        /// One visible pair of navigation controls: a split button for a toolbar and a "Back" menu
        /// item. Both act on the shared static history, and their selections are reported through
        /// this instance's event.
        /// </summary>
        internal class NavigationControls : IDisposable
        {
            private Controls.Common.BToolStripSplitButton _PreviousButton;
            public Controls.Common.BToolStripSplitButton PreviousButton
            {
                get { return _PreviousButton; }
                private set
                {
                    if (_PreviousButton == value)
                    {
                        return;
                    }
                    else
                    {
                        _PreviousButton = value;
                    }
                }
            }

            private ToolStripMenuItem _MenuItem;
            public ToolStripMenuItem MenuItem
            {
                get { return _MenuItem; }
                private set
                {
                    if (_MenuItem == value)
                    {
                        return;
                    }
                    else
                    {
                        _MenuItem = value;
                    }
                }
            }

            public event NavigationItemSelectedEvent NavigationItemSelected;

            public NavigationControls()
            {
                ConstructControls();
            }

            /// <summary>
            /// The button starts disabled with no tooltip and only gets its state from
            /// ToggleButtonEnabledStatus. The menu starts with a single "Previous View" child,
            /// which FillBackValues rebuilds each time the menu opens.
            /// </summary>
            private void ConstructControls()
            {
                PreviousButton = new Controls.Common.BToolStripSplitButton();
                PreviousButton.Name = "tbbNavigateBack";
                PreviousButton.Image = Settings.ApplicationGlobal.ImageList.Images[29];
                PreviousButton.Text = "";
                PreviousButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
                PreviousButton.ButtonClick += new EventHandler(PreviousButton_ButtonClick);
                PreviousButton.DropDownOpening += new EventHandler(PreviousButton_DropDownOpening);
                PreviousButton.ToolTipText = String.Empty;
                PreviousButton.Enabled = false;
                PreviousButton.MouseEnter += new EventHandler(PreviousButton_MouseEnter);
                PreviousButton.Font = ControlTools.ScaleFont(PreviousButton.Font, Settings.ApplicationGlobal.ApplicationConstants.GuiScaleFactor);

                MenuItem = new ToolStripMenuItem();
                MenuItem.Name = "menuNavigateBack";
                MenuItem.Text = "Back";
                MenuItem.DisplayStyle = ToolStripItemDisplayStyle.Text;
                MenuItem.Tag = "Back";
                MenuItem.DropDownOpening += new EventHandler(MenuItem_DropDownOpening);
                MenuItem.Font = ControlTools.GetBralanorDefaultFont(MenuItem.Font);
                MenuItem.Font = ControlTools.ScaleFont(MenuItem.Font, Settings.ApplicationGlobal.ApplicationConstants.GuiScaleFactor);

                ToolStripMenuItem tsMi = new ToolStripMenuItem();
                tsMi.Name = "navigateBack";
                tsMi.Text = "Previous View";
                tsMi.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                // Ctrl+Shift+B runs the same Back as clicking this entry.
                tsMi.ShortcutKeys = Keys.B | Keys.Shift | Keys.Control;
                tsMi.Image = Resource.NavBack;
                tsMi.ImageTransparentColor = System.Drawing.Color.Magenta;
                tsMi.Tag = "Back";
                tsMi.Font = ControlTools.GetBralanorDefaultFont(tsMi.Font);
                tsMi.Font = ControlTools.ScaleFont(tsMi.Font, Settings.ApplicationGlobal.ApplicationConstants.GuiScaleFactor);
                tsMi.MouseEnter += new EventHandler(MenuItem_MouseEnter);

                tsMi.Click += new EventHandler(MenuItem_Click);

                MenuItem.DropDownItems.Add(tsMi);
            }

            /// <summary>
            /// Enables/Disables the navigation buttons.
            /// </summary>
            public void ToggleButtonEnabledStatus()
            {
                // More than one entry is needed because index 0 is the current view. A single
                // entry means there is nothing to go back to.
                PreviousButton.Enabled = navigationItems.Count > 1;
                MenuItem.Enabled = navigationItems.Count > 1;

                if (PreviousButton.Enabled == false)
                {
                    PreviousButton.ToolTipText = String.Empty;
                }
            }

            protected void EnableDisableButton()
            {
                NavigationStackManager.EnableDisableButtons();
            }

            /// <summary>
            /// Fills the back drop-down menu with previous navigation items.
            /// </summary>
            private void FillBackValues(ToolStripItemCollection dropDownItems, bool isMenu)
            {
                // Rebuilds the list from scratch on every opening, so it always matches the shared
                // history at that moment.
                dropDownItems.Clear();

                // The menu version gets two leading items, "Previous View" and a separator.
                // tsButton_Click subtracts 2 from a menu index to skip them.
                if (isMenu)
                {
                    ToolStripMenuItem tsMi = new ToolStripMenuItem();
                    tsMi.Name = "navigateBack";
                    tsMi.Text = "Previous View";
                    tsMi.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                    tsMi.ShortcutKeys = Keys.B | Keys.Shift | Keys.Control;
                    tsMi.Image = Resource.NavBack;
                    tsMi.ImageTransparentColor = System.Drawing.Color.Magenta;
                    tsMi.Tag = "Back";
                    tsMi.MouseEnter += new EventHandler(MenuItem_MouseEnter);

                    tsMi.Click += new EventHandler(MenuItem_Click);
                    tsMi.Font = ControlTools.GetBralanorDefaultFont(tsMi.Font);
                    tsMi.Font = ControlTools.ScaleFont(tsMi.Font, Settings.ApplicationGlobal.ApplicationConstants.GuiScaleFactor);
                    dropDownItems.Add(tsMi);

                    dropDownItems.Add(new ToolStripSeparator());
                }


                // Index 0 is skipped because it is the current view. Drop-down position p of the
                // split button therefore maps to history index p + 1.
                for (int i = 0; i < navigationItems.Count; i++)
                {
                    if (i != 0)
                    {
                        NavigationItem navigationItem = navigationItems[i];
                        ToolStripButton tsButton = new ToolStripButton(navigationItem.ToString());
                        tsButton.Font = ControlTools.GetBralanorDefaultFont(tsButton.Font);
                        tsButton.Font = ControlTools.ScaleFont(tsButton.Font, Settings.ApplicationGlobal.ApplicationConstants.GuiScaleFactor);
                        // The Tag holds the entry so tsButton_Click can report the clicked entry
                        // itself.
                        tsButton.Tag = navigationItem;
                        tsButton.Click += new EventHandler(tsButton_Click);
                        dropDownItems.Add(tsButton);
                    }
                }

                // For the menu this always holds because of the leading items. For the split
                // button it holds only when the history has two or more entries.
                if (dropDownItems.Count > 0)
                {
                    dropDownItems.Add(new ToolStripSeparator());
                    ToolStripMenuItem tsClearHistory = new ToolStripMenuItem("Clear Navigation History");
                    tsClearHistory.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                    tsClearHistory.Image = Resource.trash_16x16;
                    tsClearHistory.ImageTransparentColor = System.Drawing.Color.Magenta;
                    tsClearHistory.ToolTipText = String.Empty;
                    tsClearHistory.Font = ControlTools.GetBralanorDefaultFont(tsClearHistory.Font);
                    tsClearHistory.Font = ControlTools.ScaleFont(tsClearHistory.Font, Settings.ApplicationGlobal.ApplicationConstants.GuiScaleFactor);

                    tsClearHistory.Click += new EventHandler(tsClearHistory_Click);

                    dropDownItems.Add(tsClearHistory);
                }
            }

            /// <summary>
            /// Stops if the main control's RequestSave returns false, which leaves the history
            /// untouched. Otherwise it drops the current entry at index 0, reports the new index 0
            /// as the view to show and refreshes every control set.
            /// </summary>
            private void Back()
            {
                Controls.MainForm mf = ControlManager.GetMainForm();

                if (mf != null && mf.MainUserControl != null)
                {
                    if (!mf.MainUserControl.RequestSave())
                        return;
                }

                if (navigationItems.Count > 1)
                {
                    navigationItems.RemoveAt(0);

                    if (navigationItems.Count > 0)
                    {
                        NavigationItem navigationItem = navigationItems[0];
                        OnNavigationItemSelected(navigationItem);
                    }

                    EnableDisableButton();
                }
            }

            private void OnNavigationItemSelected(NavigationItem item)
            {
                if (NavigationItemSelected != null)
                {
                    NavigationItemSelected(item);
                }
            }

            private void MenuItem_DropDownOpening(object sender, EventArgs e)
            {
                FillBackValues(MenuItem.DropDownItems, true);
            }

            private void MenuItem_Click(object sender, EventArgs e)
            {
                Back();
            }

            /// <summary>
            /// Shared by the menu's "Previous View" entries. It shows the text of index 1, the view
            /// Back would open, or clears the tooltip when there is no earlier entry.
            /// </summary>
            private void MenuItem_MouseEnter(object sender, EventArgs e)
            {
                ToolStripMenuItem tmp = sender as ToolStripMenuItem;

                if (navigationItems.Count > 1)
                {
                    tmp.ToolTipText = navigationItems[1].ToString();
                }
                else
                {
                    tmp.ToolTipText = string.Empty;
                }
            }

            /// <summary>
            /// Same tooltip rule as the menu entry: it shows where Back would go, taken from index
            /// 1.
            /// </summary>
            private void PreviousButton_MouseEnter(object sender, EventArgs e)
            {
                if (navigationItems.Count > 1)
                {
                    PreviousButton.ToolTipText = navigationItems[1].ToString();
                }
                else
                {
                    PreviousButton.ToolTipText = string.Empty;
                }
            }

            private void PreviousButton_DropDownOpening(object sender, EventArgs e)
            {
                FillBackValues(PreviousButton.DropDownItems, false);
            }

            private void PreviousButton_ButtonClick(object sender, EventArgs e)
            {
                Back();
            }

            /// <summary>
            /// Removes every entry except index 0, working from the end so earlier indices stay
            /// valid. The refresh then disables every control because only one entry remains.
            /// </summary>
            private void tsClearHistory_Click(object sender, EventArgs e)
            {
                for (int i = NavigationStackManager.navigationItems.Count - 1; i > 0; i--)
                {
                    NavigationStackManager.navigationItems.RemoveAt(i);
                }

                EnableDisableButton();
            }

            /// <summary>
            /// Jumps straight to an older entry picked from a drop-down, first asking the main
            /// control to save and stopping if it refuses.
            /// </summary>
            private void tsButton_Click(object sender, EventArgs e)
            {
                //this checks to see if the current view can be navigated from
                Controls.MainForm mf = ControlManager.GetMainForm();

                if (mf != null && mf.MainUserControl != null)
                {
                    if (!mf.MainUserControl.RequestSave())
                        return;
                }

                ToolStripButton tsButton = sender as ToolStripButton;
                NavigationItem navigationItem = tsButton.Tag as NavigationItem;
                //back index is backwards
                int startIndex = -1;

                // For the split button, drop-down position p holds history index p + 1. For the
                // menu, position p holds history index p - 1, because two leading items come
                // before the first entry, so 2 is subtracted.
                if (tsButton.OwnerItem is Controls.Common.BToolStripSplitButton)
                {
                    startIndex = PreviousButton.DropDownItems.IndexOf(tsButton);
                    PreviousButton.DropDown.Close(ToolStripDropDownCloseReason.ItemClicked);
                }
                else
                {
                    startIndex = MenuItem.DropDownItems.IndexOf(tsButton) - 2;

                    if (MenuItem.OwnerItem is ToolStripMenuItem)
                    {
                        (MenuItem.OwnerItem as ToolStripMenuItem).DropDown.Close(ToolStripDropDownCloseReason.ItemClicked);
                    }
                }

                // Removes the clicked entry at startIndex + 1 and every newer entry down to index
                // 0. For example, with history [A, B, C, D] and C clicked at split-button position
                // 1, indices 2, 1 and 0 are removed and [D] is left. The clicked entry is then
                // reported as the view to show. The upper bound skips indices past the end of the
                // list.
                for (int i = startIndex + 1; i >= 0 && i < navigationItems.Count; i--)
                {
                    navigationItems.RemoveAt(i);
                }

                EnableDisableButton();
                OnNavigationItemSelected(navigationItem);
            }

            /// <summary>
            /// Disposes each control's drop-down before the control itself and clears the
            /// properties.
            /// </summary>
            public void Dispose()
            {
                if (PreviousButton.DropDown != null)
                {
                    PreviousButton.DropDown.Dispose();
                    PreviousButton.DropDown = null;
                }

                if (PreviousButton != null)
                {
                    PreviousButton.Dispose();
                    PreviousButton = null;
                }

                if (MenuItem.DropDown != null)
                {
                    MenuItem.DropDown.Dispose();
                    MenuItem.DropDown = null;
                }

                if (MenuItem != null)
                {
                    MenuItem.Dispose();
                    MenuItem = null;
                }
            }
        }

        /// <summary>
        /// Uses -1 as the key so the entry passes AddItem's null-key check. Calling it twice in a
        /// row adds only one entry, because the key and text match the newest entry.
        /// </summary>
        public static void AddProgramSetupItem()
        {
            AddItem(string.Empty, "Program Setup", string.Empty, -1, NavigationItemType.ProgramSetup);
        }

        public static void AddGISViewItem(string nodeText)
        {
            AddItem(nodeText, nodeText, string.Empty, -1, NavigationItemType.GISView);
        }

        internal static void AddTableViewItem(string displayString, string treeNodeText)
        {
            AddItem(displayString, treeNodeText, string.Empty, -1, NavigationItemType.TableView);
        }

        /// <summary>
        /// Keeps only entries with a non-null key and skips an entry equal to the newest one,
        /// meaning the same key by Equals and the same ToString text. A new entry goes in at index
        /// 0, and past totalCapacity the oldest is removed.
        /// </summary>
        internal static void AddItem(string displayString, string treeNodeText, string tableName, object keyField, NavigationItemType itemType)
        {
            NavigationItem navigationItem = new NavigationItem(displayString, treeNodeText, tableName, keyField, itemType);
            NavigationItem lastAdded = GetLastNavigationItemAdded();

            if (navigationItem.KeyField == null)
                return;

            if (lastAdded != null && lastAdded.KeyField.Equals(navigationItem.KeyField) && lastAdded.ToString() == navigationItem.ToString())
                return;

            // The count before insertion is used to tell whether the count changed. With 0 entries
            // the new count is 1, so buttons refresh. With 3 entries it becomes 4, so buttons
            // refresh. At 15 the insert and trim leave it at 15, so there is no refresh, since the
            // buttons already stay enabled at that size.
            int currSize = navigationItems.Count;
            navigationItems.Insert(0, navigationItem);

            if (navigationItems.Count > totalCapacity)
            {
                navigationItems.RemoveAt(navigationItems.Count - 1);
            }

            if (currSize <= 0 || navigationItems.Count == 0 || currSize != navigationItems.Count)
            {
                EnableDisableButtons();
            }
        }

        /// <summary>
        /// Creates and registers a new control set and hands back its split button for a toolbar.
        /// The button starts disabled until the next EnableDisableButtons call. The set's events
        /// are passed on through the static NavigationItemSelected event.
        /// </summary>
        public static Controls.Common.BToolStripSplitButton GetNewNavigationButton()
        {
            NavigationControls controls = new NavigationControls();
            controls.NavigationItemSelected += new NavigationItemSelectedEvent(controls_NavigationItemSelected);
            navigationControlSet.Add(controls);

            return controls.PreviousButton;
        }

        public static void controls_NavigationItemSelected(NavigationItem navigationItem)
        {
            OnNavigationItemSelected(navigationItem);
        }

        public static void AddItem(string displayString, string treeNodeText, string tableName, object keyField)
        {
            AddItem(displayString, treeNodeText, tableName, keyField, NavigationItemType.Standard);
        }

        /// <summary>
        /// Clicks the first visible split button, which runs that set's Back. Returning right after
        /// means the history is popped once even when several sets exist. When no button is
        /// visible, nothing happens.
        /// </summary>
        public static void Back()
        {
            foreach (NavigationControls c in navigationControlSet)
            {
                if (c.PreviousButton.Visible)
                {
                    c.PreviousButton.PerformButtonClick();
                    return;
                }
            }
        }

        /// <summary>
        /// Returns the current entry at index 0, or null when the history is empty.
        /// </summary>
        public static NavigationItem PeekCurrent()
        {
            if (navigationItems.Count < 1)
            {
                return null;
            }

            return navigationItems[0];
        }

        public static void EnableDisableButtons()
        {
            foreach (NavigationControls c in navigationControlSet)
            {
                c.ToggleButtonEnabledStatus();
            }
        }

        /// <summary>
        /// The newest entry is at index 0 because AddItem always inserts there. Null means there is
        /// nothing to compare a new entry against.
        /// </summary>
        private static NavigationItem GetLastNavigationItemAdded()
        {
            if (navigationItems == null || navigationItems.Count == 0)
            {
                return null;
            }

            return navigationItems[0];
        }

        private static void OnNavigationItemSelected(NavigationItem item)
        {
            if (NavigationItemSelected != null)
            {
                NavigationItemSelected(item);
            }
        }
    }
}
