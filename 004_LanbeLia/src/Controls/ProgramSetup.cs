/*
 * Builds and runs a four-tab setup screen. DrawButtons fills each tab object's button list with
 * default entries, chosen by the flags and form types set on this control beforehand.
 * CreateButtons then turns each list into grouped rows of equal-width buttons on its tab page.
 * Each button carries its ProgramSetupButton in Tag: focusing a button shows its text and
 * description in the header labels, and clicking it goes through btn_Click. btn_Click lets
 * ButtonPressing veto the click, then dispatches on the tab category and exact button text to
 * built-in dialogs behind security checks, and sends every unmatched text to OnButtonPressed,
 * which opens a generic setup form and raises ButtonPressed. The control also pushes itself onto
 * the navigation stack when loaded or shown and, when asked, disables every navigation menu item
 * except quick search.
 */
using LanbeLia.Controls.Base;
using LanbeLia.Controls.Common;
using LanbeLia.Controls.Internal;
using LanbeLia.Dialog.Base;
using LanbeLia.Dialog.Common;
using LanbeLia.Dialog.Internal;
using LanbeLia.Dialog.Internal.Email;
using LanbeLia.Interfaces;
using LanbeLia.Security;
using LanbeLia.UserInterface;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using MelveTor.GetSatisfaction;
using LanbeLia.Settings;
using static LanbeLia.Settings.ApplicationGlobal;
using MelveTor.Settings;
using MelveTor.Security.User;
using System.IO;
using MelveTor;
using MelveTor.Data;
using MelveTor.Data.SqlClient;
using MelveTor.TableViewInformation;
using LanbeLia.UserManagement.Forms;
using LanbeLia.Reporting.Forms;
namespace LanbeLia.Controls
{
    public class ProgramSetup : BRALANORUserControl, IMainControl
    {
        bool _SuspendAddingNavigationItem;
        /// <summary>
        /// When true, OnLoad and OnVisibleChanged skip pushing this screen onto the navigation
        /// stack; set it before the control loads or becomes visible for it to take effect.
        /// </summary>
        public bool SuspendAddingNavigationItem
        {
            get
            {
                return _SuspendAddingNavigationItem;
            }
            set
            {
                if (_SuspendAddingNavigationItem == value)
                    return;

                _SuspendAddingNavigationItem = value;
            }
        }

        Control _LastFocusedControl;
        public Control LastFocusedControl
        {
            get
            {
                return _LastFocusedControl;
            }
            set
            {
                if (_LastFocusedControl == value)
                    return;

                _LastFocusedControl = value;
            }
        }

        /// <summary>
        /// Extra pixels added to a button's measured text width when that text is wider than
        /// ButtonWidth; CreateButtons shows a worked value.
        /// </summary>
        readonly int ButtonTextPadding = 6;

        /// <summary>
        /// Raised only from OnButtonPressed, after any generic setup form has closed. Built-in
        /// handlers in btn_Click that end with break finish without raising it.
        /// </summary>
        public event ProgramSetupButtonPress ButtonPressed;
        /// <summary>
        /// Raised first in btn_Click. A handler that returns false cancels the click entirely,
        /// before any security check or dialog.
        /// </summary>
        public event ProgramSetupButtonPressing ButtonPressing;
        /// <summary>
        /// Raised by OnToolBarClick for toolbar items that pass the filter in HandleToolBarClick.
        /// </summary>
        public event ToolBarEventHandler ToolBarClick;

        /// <summary>
        /// Used both as the group of the Shared DB Settings button and as the last fixed entry in
        /// the Administration tab's group order in GetGroupBoxes, so the two always agree; only
        /// this class can change it.
        /// </summary>
        private string _ProgramLinkGroupName = "Link to other Applications"; 
        public string ProgramLinkGroupName
        {
            get { return _ProgramLinkGroupName; }
            private set
            {
                if (_ProgramLinkGroupName == value)
                    return;

                _ProgramLinkGroupName = value;
            }
        }

        int _ButtonWidth = 155;
        /// <summary>
        /// Stored unscaled and returned multiplied by the GUI scale factor, then truncated: at a
        /// factor of 1.25, 155 becomes 193.75 and then 193. Because the setter stores the raw
        /// value, assigning the getter's result back scales it a second time.
        /// </summary>
        public int ButtonWidth
        {
            get { return (int)(_ButtonWidth * ApplicationGlobal.ApplicationConstants.GuiScaleFactor); }
            set
            {
                if (_ButtonWidth == value)
                    return;

                _ButtonWidth = value;
            }
        }

        int _ButtonHeight = 23;
        /// <summary>
        /// Scaled the same way as ButtonWidth: 23 at a factor of 1.25 gives 28.75, truncated to 28.
        /// </summary>
        public int ButtonHeight
        {
            get { return (int)(_ButtonHeight * ApplicationGlobal.ApplicationConstants.GuiScaleFactor); }
            private set
            {
                if (_ButtonHeight == value)
                    return;

                _ButtonHeight = value;
            }
        }

        /// <summary>
        /// Group under which DrawButtons places the Quick Text Entries button on the data entry
        /// tab. Like the other category names here, it is read only when DrawButtons creates the
        /// button, so a later change does not regroup existing buttons.
        /// </summary>
        private string _QuickTextCategoryName = "Data Entry";
        public string QuickTextCategoryName
        {
            get { return _QuickTextCategoryName; }
            set
            {
                if (_QuickTextCategoryName == value)
                    return;

                _QuickTextCategoryName = value;
            }
        }

        /// <summary>
        /// Group of the return address button on the program settings tab; read once by
        /// DrawButtons.
        /// </summary>
        private string _ReturnAddressCategoryName = "General Settings";
        public string ReturnAddressCategoryName
        {
            get { return _ReturnAddressCategoryName; }
            set
            {
                if (_ReturnAddressCategoryName == value)
                    return;

                _ReturnAddressCategoryName = value;
            }
        }

        /// <summary>
        /// Group of the report profile security button, added only when the global options form
        /// type is set and can be created.
        /// </summary>
        private string _ReportProfileOptionsSecurityCategoryName = "General Settings";
        public string ReportProfileOptionsSecurityCategoryName
        {
            get { return _ReportProfileOptionsSecurityCategoryName; }
            set
            {
                if (_ReportProfileOptionsSecurityCategoryName == value)
                    return;

                _ReportProfileOptionsSecurityCategoryName = value;
            }
        }

        /// <summary>
        /// Serves as the return address button's text in DrawButtons and as the match key in
        /// btn_Click. Changing it after DrawButtons leaves the drawn button with the old text, so
        /// its click falls through to OnButtonPressed.
        /// </summary>
        private string _ReturnAddressButtonText = "Return Address...";
        public string ReturnAddressButtonText
        {
            get { return _ReturnAddressButtonText; }
            set
            {
                if (_ReturnAddressButtonText == value)
                    return;

                _ReturnAddressButtonText = value;
            }
        }

        /// <summary>
        /// Created with its parameterless constructor and cast to Form when the return address
        /// button is clicked and the ReturnAddress right is granted; it must derive from Form or
        /// the cast throws.
        /// </summary>
        private Type _ReturnAddressFormType = typeof(ReturnAddress);
        public Type ReturnAddressFormType
        {
            get { return _ReturnAddressFormType; }
            set
            {
                if (_ReturnAddressFormType == value)
                    return;

                _ReturnAddressFormType = value;
            }
        }

        /// <summary>
        /// Group of the email settings button, which is added only when AddEmailSetupButton is
        /// true.
        /// </summary>
        private string _EmailSetupCategoryName = "General Settings";
        public string EmailSetupCategoryName
        {
            get { return _EmailSetupCategoryName; }
            set
            {
                if (_EmailSetupCategoryName == value)
                    return;

                _EmailSetupCategoryName = value;
            }
        }

        /// <summary>
        /// Has the same dual role as ReturnAddressButtonText: the button's text in DrawButtons and
        /// the key btn_Click matches to open the email setup dialog.
        /// </summary>
        private string _EmailSetupButtonText = "Email Settings...";
        public string EmailSetupButtonText
        {
            get { return _EmailSetupButtonText; }
            set
            {
                if (_EmailSetupButtonText == value)
                    return;

                _EmailSetupButtonText = value;
            }
        }

        /// <summary>
        /// Group of the User Field Labels button, which is added only when UserFieldsSetupForm is
        /// set.
        /// </summary>
        private string _UserFieldsCategoryName = "General Settings";
        public string UserFieldsCategoryName
        {
            get { return _UserFieldsCategoryName; }
            set
            {
                if (_UserFieldsCategoryName == value)
                    return;

                _UserFieldsCategoryName = value;
            }
        }

        private string _BankSetupCategoryName = "Data Entry";
        public string BankSetupCategoryName
        {
            get { return _BankSetupCategoryName; }
            set
            {
                if (_BankSetupCategoryName == value)
                    return;

                _BankSetupCategoryName = value;
            }
        }

        private string _BankSetupButtonText = "Banks...";
        public string BankSetupButtonText
        {
            get { return _BankSetupButtonText; }
            set
            {
                if (_BankSetupButtonText == value)
                    return;

                _BankSetupButtonText = value;
            }
        }
        
        private UserApplicationPreferencesBase _UserPreferenceDialog;
        /// <summary>
        /// The getter returns a new base dialog whenever none is stored, so it never returns null.
        /// On each click the My Preferences handler replaces the stored dialog with a fresh
        /// instance of the same runtime type.
        /// </summary>
        public UserApplicationPreferencesBase UserPreferenceDialog
        {
            get
            {
                if (_UserPreferenceDialog == null)
                    return new UserApplicationPreferencesBase();
                else
                    return _UserPreferenceDialog;
            }
            set { _UserPreferenceDialog = value; }
        }

        /// <summary>
        /// Each tab object holds the button list for one tab page. Refresh and DrawButtons pass
        /// these properties to CreateButtons, so replacing one changes what its page shows on the
        /// next rebuild. GetGroupBoxes compares against AdministrationTab to apply the fixed group
        /// order.
        /// </summary>
        private ProgramSetupTab _UserSettingsTab;
        public ProgramSetupTab UserSettingsTab
        {
            get { return _UserSettingsTab; }
            set { _UserSettingsTab = value; }
        }

        private ProgramSetupTab _AdministrationTab;
        public ProgramSetupTab AdministrationTab
        {
            get { return _AdministrationTab; }
            set { _AdministrationTab = value; }
        }

        private ProgramSetupTab _ProgramSettingsTab;
        public ProgramSetupTab ProgramSettingsTab
        {
            get { return _ProgramSettingsTab; }
            set { _ProgramSettingsTab = value; }
        }

        private ProgramSetupTab _DataEntrySetupTab;
        public ProgramSetupTab DataEntrySetupTab
        {
            get { return _DataEntrySetupTab; }
            set
            {
                if (_DataEntrySetupTab == value)
                    return;

                _DataEntrySetupTab = value;
            }
        }

        public virtual string ControlName
        {
            get { return "Program Setup"; }
        }

        /// <summary>
        /// InitializeComponent runs first so that the tab pages exist. The four tab objects start
        /// with empty button lists, and nothing is drawn until DrawButtons or Refresh is called.
        /// </summary>
        public ProgramSetup()
        {
            InitializeComponent();

            _UserSettingsTab = new ProgramSetupTab(ProgramSetupCategory.MySettings);
            _AdministrationTab = new ProgramSetupTab(ProgramSetupCategory.Administration);
            _ProgramSettingsTab = new ProgramSetupTab(ProgramSetupCategory.ProgramSettings);
            _DataEntrySetupTab = new ProgramSetupTab(ProgramSetupCategory.DataEntrySetup);            
        }
        
        /// <summary>
        /// Keeps only letters and digits, for use in control names: "Who's Logged In..." becomes
        /// "WhosLoggedIn", giving the name "buttonWhosLoggedIn". Two texts with the same letters
        /// and digits produce the same Name.
        /// </summary>
        private string GetAlphaNumericOnly(string text)
        {
            StringBuilder sb = new StringBuilder(text.Length);
            foreach (char c in text)
            {
                if (Char.IsLetterOrDigit(c))
                    sb.Append(c);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Defaults to false. When true, DrawButtons adds the email settings button to the program
        /// settings tab, so set it before DrawButtons.
        /// </summary>
        bool _AddEmailSetupButton;
        public bool AddEmailSetupButton
        {
            get
            {
                return _AddEmailSetupButton;
            }
            set
            {
                if (_AddEmailSetupButton == value)
                    return;

                _AddEmailSetupButton = value;
            }
        }

        /// <summary>
        /// Defaults to true. When false, DrawButtons omits Change My Password, My Auto-Login,
        /// Users, Password Security, User Groups and the directory auto-login button.
        /// </summary>
        bool _ShowUserSecurityButtons = true;
        public bool ShowUserSecurityButtons
        {
            get
            {
                return _ShowUserSecurityButtons;
            }
            set
            {
                if (_ShowUserSecurityButtons == value)
                    return;

                _ShowUserSecurityButtons = value;
            }
        }

        /// <summary>
        /// Defaults to true and gates the Shared DB Settings button, which goes into the
        /// ProgramLinkGroupName group.
        /// </summary>
        bool _ShowSharedDbSettings = true;
        public bool ShowSharedDbSettings
        {
            get
            {
                return _ShowSharedDbSettings;
            }
            set
            {
                if (_ShowSharedDbSettings == value)
                    return;

                _ShowSharedDbSettings = value;
            }
        }

        /// <summary>
        /// Defaults to false and gates the Approved Report Setup button in the Miscellaneous group.
        /// </summary>
        bool _ShowApprovedReportSetup;
        public bool ShowApprovedReportSetup
        {
            get
            {
                return _ShowApprovedReportSetup;
            }
            set
            {
                if (_ShowApprovedReportSetup == value)
                    return;

                _ShowApprovedReportSetup = value;
            }
        }

        /// <summary>
        /// When non-null, DrawButtons adds a User Field Labels button that opens this form type
        /// through OnButtonPressed, passing along the arguments, delegate and security item below.
        /// </summary>
        Type _UserFieldsSetupForm;
        public Type UserFieldsSetupForm
        {
            get
            {
                return _UserFieldsSetupForm;
            }
            set
            {
                if (_UserFieldsSetupForm == value)
                    return;

                _UserFieldsSetupForm = value;
            }
        }

        SecurityItem _UserFieldsSetupFormSecurityItem;
        public SecurityItem UserFieldsSetupFormSecurityItem
        {
            get
            {
                return _UserFieldsSetupFormSecurityItem;
            }
            set
            {
                if (_UserFieldsSetupFormSecurityItem == value)
                    return;

                _UserFieldsSetupFormSecurityItem = value;
            }
        }

        /// <summary>
        /// Fixed constructor arguments for the user fields form. When
        /// UserFieldSetupButtonArgsDelegate is set, its result, computed at click time with the
        /// button as input, replaces them.
        /// </summary>
        object[] _UserFieldSetupButtonArgs;
        public object[] UserFieldSetupButtonArgs
        {
            get
            {
                return _UserFieldSetupButtonArgs;
            }
            set
            {
                if (_UserFieldSetupButtonArgs == value)
                    return;

                _UserFieldSetupButtonArgs = value;
            }
        }

        GetProgramSetupArguments _UserFieldSetupButtonArgsDelegate;
        public GetProgramSetupArguments UserFieldSetupButtonArgsDelegate
        {
            get
            {
                return _UserFieldSetupButtonArgsDelegate;
            }
            set
            {
                if (_UserFieldSetupButtonArgsDelegate == value)
                    return;

                _UserFieldSetupButtonArgsDelegate = value;
            }
        }

        /// <summary>
        /// Rebuilds one tab page from scratch. It groups the tab's buttons, builds a single-column
        /// table that fills the page, and lays the groups out as header rows followed by flow-panel
        /// button rows. The page's existing controls are cleared before the new table is added, so
        /// repeated calls replace the layout rather than stack it.
        /// </summary>
        private void CreateButtons(TabPage tabPage, ProgramSetupTab programSetupTab)
        {
            var groupBoxes = GetGroupBoxes(programSetupTab);

            BTableLayoutPanel tableLayoutPanel = new BTableLayoutPanel();
            tableLayoutPanel.Dock = DockStyle.Fill;
            // One full-width column with a single row to start; RowCount is raised below when
            // there are groups.
            tableLayoutPanel.ColumnCount = 1;
            
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            tableLayoutPanel.RowCount = 1;
            tableLayoutPanel.Padding = new Padding(7);
           
            tableLayoutPanel.SuspendLayout();

            if (groupBoxes.Count > 0)
            {
                // Each group has a header row and one or more button rows. With headers hidden
                // no row styles are added, and rows take default styles.
                tableLayoutPanel.RowCount = groupBoxes.Count * 2;

                if (programSetupTab.HideHeaderText == false)
                {
                    foreach (var groupButtons in groupBoxes.Values)
                    {
                        // One header style per group, followed by one style per button row.
                        // AddGroupsAndButtons later reaches these styles by row index, so their
                        // order must match the order in which rows are filled.
                        tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 22));
                        // Example: five buttons with EndOfRow on the 2nd and 4th give two rows,
                        // plus one more for the trailing 5th button. That is three button rows, or
                        // four styles with the header, matching the flow panels
                        // AddGroupsAndButtons creates.
                        int buttonRows = groupButtons.Count(b => b.EndOfRow);
                        // GetGroupBoxes only creates a list while adding a button to it, so each
                        // list has at least one item and reading the last one is valid.
                        if (!groupButtons[groupButtons.Count - 1].EndOfRow)
                            buttonRows += 1;
                        for (int i = 0; i < buttonRows; i++)
                            tableLayoutPanel.RowStyles.Add(new RowStyle());
                    }
                }

                AddGroupsAndButtons(groupBoxes, programSetupTab, tableLayoutPanel);
            }
            else
            {
                // Without groups, all buttons share one auto-sized flow panel in the table's
                // single row, and are measured and widened the same way as in AddGroupsAndButtons.
                tableLayoutPanel.RowStyles.Add(new RowStyle());

                BFlowLayoutPanel topLeftFlowLayoutPanel = new BFlowLayoutPanel();
                topLeftFlowLayoutPanel.AutoSize = true;
                topLeftFlowLayoutPanel.Dock = DockStyle.Fill;
                topLeftFlowLayoutPanel.SuspendLayout();

                int largestButtonWidth = 0;
                foreach (ProgramSetupButton programSetupButton in programSetupTab.Buttons)
                {
                    // Stamps the tab's category on the button. btn_Click switches on this value,
                    // so which handler a button gets depends on the tab it was drawn into.
                    programSetupButton.Category = programSetupTab.Category;
                    BButton button = new BButton();
                    button.DontAdvanceControlOnClick = true;
                    button.Text = programSetupButton.ButtonText.Trim();
                    button.Name = "button" + GetAlphaNumericOnly(button.Text);
                    button.Width = ButtonWidth;
                    button.Height = ButtonHeight;
                    button.Visible = true;
                    button.Tag = programSetupButton;
                    // Both handlers read the ProgramSetupButton back from Tag, which is set on the
                    // line above.
                    button.Click += new EventHandler(btn_Click);
                    button.GotFocus += new EventHandler(btn_GotFocus);
                    topLeftFlowLayoutPanel.Controls.Add(button);
                    // Back-reference used after the loop to resize every button to the widest
                    // width.
                    programSetupButton.ButtonControl = button;
                    Graphics g = this.CreateGraphics();
                    // Measures the text with three dots appended, so a label that already ends in
                    // "..." is measured with six. Example at scale 1: a measured width of 170.6
                    // truncates to 170, which exceeds 155, so the button becomes 176 wide.
                    SizeF textWidth = g.MeasureString(button.Text + "...", button.Font);
                    if ((int)textWidth.Width > ButtonWidth)
                    {
                        button.Width = (int)textWidth.Width + ButtonTextPadding;
                    }
                    if (button.Width > largestButtonWidth)
                        largestButtonWidth = button.Width;
                }
                // Second pass: every button on the tab takes the widest width found, so one long
                // label widens all of them.
                foreach (ProgramSetupButton programSetupButton in programSetupTab.Buttons)
                {
                    programSetupButton.ButtonControl.Width = largestButtonWidth;
                }
                topLeftFlowLayoutPanel.ResumeLayout();
                tableLayoutPanel.Controls.Add(topLeftFlowLayoutPanel, 0, 0);
            }

            // Removes the table from the previous build, so Refresh and DrawButtons can rebuild
            // the page.
            tabPage.Controls.Clear();
            tableLayoutPanel.BackColor = BControlColors.GroupPanelBackColor;
            tabPage.Controls.Add(tableLayoutPanel);

            // Layout was suspended while rows and controls were added; it now runs once with
            // everything in place.
            tableLayoutPanel.ResumeLayout(false);
            tableLayoutPanel.PerformLayout();
        }

        /// <summary>
        /// Fills the table row by row. Each group gets a header row, unless headers are hidden, and
        /// then one flow panel for each run of buttons ending at an EndOfRow button. tableRowIndex
        /// advances once per added control, keeping it in step with the row styles CreateButtons
        /// added in the same group order.
        /// </summary>
        private void AddGroupsAndButtons(Dictionary<string, List<ProgramSetupButton>> groupBoxes, ProgramSetupTab programSetupTab, BTableLayoutPanel tableLayoutPanel)
        {
            // Not reset per group. Each group's buttons take the widest width seen so far in that
            // group and all earlier ones, while a later, wider group does not widen groups already
            // sized.
            int largestButtonWidth = 0;
            int tableRowIndex = 0;
            foreach (var groupBox in groupBoxes.Keys)
            {
                if (programSetupTab.HideHeaderText == false)
                {
                    var programSetupCategoryHeader = new ProgramSetupCategoryHeader();
                    programSetupCategoryHeader.CategoryText = groupBox;
                    programSetupCategoryHeader.Dock = DockStyle.Fill;
                    tableLayoutPanel.Controls.Add(programSetupCategoryHeader, 0, tableRowIndex);
                    // Switches this header row's style, added as 22 pixels high in CreateButtons,
                    // to AutoSize so the header sizes to its content.
                    tableLayoutPanel.RowStyles[tableRowIndex].SizeType = SizeType.AutoSize;
                    tableRowIndex += 1;
                }

                var programSetupButtons = groupBoxes[groupBox];
                BFlowLayoutPanel topLeftFlowLayoutPanel = null;

                foreach (ProgramSetupButton programSetupButton in programSetupButtons)
                {
                    // A flow panel is created lazily for the first button of each row.
                    if (topLeftFlowLayoutPanel == null)
                    {
                        topLeftFlowLayoutPanel = new BFlowLayoutPanel();
                        topLeftFlowLayoutPanel.SuspendLayout();
                        topLeftFlowLayoutPanel.AutoSize = true;
                    }
                    programSetupButton.Category = programSetupTab.Category;
                    BButton button = new BButton();
                    button.DontAdvanceControlOnClick = true;
                    button.Text = programSetupButton.ButtonText.Trim();
                    button.Name = "button" + GetAlphaNumericOnly(button.Text);
                    button.Width = ButtonWidth;
                    button.Height = ButtonHeight;
                    button.Visible = true;
                    button.Tag = programSetupButton;
                    button.Click += new EventHandler(btn_Click);
                    button.GotFocus += new EventHandler(btn_GotFocus);
                    topLeftFlowLayoutPanel.Controls.Add(button);
                    programSetupButton.ButtonControl = button;
                    Graphics g = this.CreateGraphics();
                    SizeF textWidth = g.MeasureString(button.Text + "...", button.Font);
                    if ((int)textWidth.Width > ButtonWidth)
                    {
                        button.Width = (int)textWidth.Width + ButtonTextPadding;
                    }
                    if (button.Width > largestButtonWidth)
                        largestButtonWidth = button.Width;

                    // An EndOfRow button closes the current panel: the panel is docked into the
                    // next table row and dropped, so the next button starts a new one.
                    if (programSetupButton.EndOfRow)
                    {
                        topLeftFlowLayoutPanel.ResumeLayout();

                        topLeftFlowLayoutPanel.Dock = DockStyle.Fill;
                        tableLayoutPanel.Controls.Add(topLeftFlowLayoutPanel, 0, tableRowIndex);
                        tableRowIndex += 1;
                        topLeftFlowLayoutPanel = null;
                    }
                }

                // Runs before any trailing panel is placed, so the buttons in that panel are
                // resized too.
                foreach (ProgramSetupButton programSetupButton in programSetupButtons)
                {
                    programSetupButton.ButtonControl.Width = largestButtonWidth;
                }

                // Buttons after the last EndOfRow are still in an open panel. Placing it here
                // gives them the extra row that CreateButtons counted for a last button without
                // EndOfRow.
                if (topLeftFlowLayoutPanel != null)
                {
                    topLeftFlowLayoutPanel.ResumeLayout();

                    topLeftFlowLayoutPanel.Dock = DockStyle.Fill;
                    tableLayoutPanel.Controls.Add(topLeftFlowLayoutPanel, 0, tableRowIndex);
                    tableRowIndex += 1;
                }
            }
        }

        /// <summary>
        /// Collects buttons into lists keyed by GroupBoxName, keeping each list in the tab's button
        /// order. For the Administration tab it builds a second dictionary: it first inserts the
        /// four fixed group names in the listed order, skipping any that have no buttons, and then
        /// adds every remaining group. Other tabs get the dictionary as first built.
        /// </summary>
        private Dictionary<string, List<ProgramSetupButton>> GetGroupBoxes(ProgramSetupTab programSetupTab)
        {

            var groupBoxes = new Dictionary<string, List<ProgramSetupButton>>();
            
            foreach (ProgramSetupButton programSetupButton in programSetupTab.Buttons)
            {
                if (groupBoxes.ContainsKey(programSetupButton.GroupBoxName))
                {
                    var programSetupButtons = groupBoxes[programSetupButton.GroupBoxName];
                    programSetupButtons.Add(programSetupButton);
                }
                else
                {
                    var programSetupButtons = new List<ProgramSetupButton>();
                    programSetupButtons.Add(programSetupButton);
                    groupBoxes[programSetupButton.GroupBoxName] = programSetupButtons;
                }
            }

            if (programSetupTab.Equals(AdministrationTab))
            {
                var sortedGroupBoxes = new Dictionary<string, List<ProgramSetupButton>>();
                var sortedOrder = new List<string>();
                sortedOrder.Add("User Management");
                sortedOrder.Add("User Security");
                sortedOrder.Add("Miscellaneous");
                sortedOrder.Add(ProgramLinkGroupName);

                for (int i = 0; i < sortedOrder.Count; i++)
                {
                    if (groupBoxes.ContainsKey(sortedOrder[i]))
                        sortedGroupBoxes.Add(sortedOrder[i], groupBoxes[sortedOrder[i]]);
                }

                foreach (string key in groupBoxes.Keys)
                {
                    if (!sortedGroupBoxes.ContainsKey(key))
                        sortedGroupBoxes.Add(key, groupBoxes[key]);
                }

                return sortedGroupBoxes;
            }

            return groupBoxes;
        }

        /// <summary>
        /// Shows the focused button's text and description in the header panel. The handler is
        /// attached only to buttons built by CreateButtons and AddGroupsAndButtons, whose Tag
        /// always holds a ProgramSetupButton.
        /// </summary>
        private void btn_GotFocus(object sender, EventArgs e)
        {
            ProgramSetupButton programSetupButton = (ProgramSetupButton)(sender as BButton).Tag;
            labelHeader.Text = programSetupButton.ButtonText;
            labelDescription.Text = programSetupButton.ButtonDescription;
        }

        /// <summary>
        /// Ctrl+Backspace steps back on the navigation stack and marks the key handled; every other
        /// key passes through.
        /// </summary>
        public virtual void HandleKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Back && e.Control)
            {
                NavigationStackManager.Back();
                e.Handled = true;
            }
        }

        #region IMainControl Members

        /// <summary>
        /// This screen holds no editable data, so a save request always reports success.
        /// </summary>
        public virtual bool RequestSave()
        {
            return true;
        }

        /// <summary>
        /// Nothing is loaded here; subclasses may override it.
        /// </summary>
        public virtual void RequestLoad(Pagination pagination)
        {

        }

        /// <summary>
        /// Clears Cancel so the save proceeds, then calls RequestSave; its result is ignored.
        /// </summary>
        public virtual void SaveClicked(System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = false;
            RequestSave();
        }

        /// <summary>
        /// Clears Cancel and calls RequestLoad with Append, which does nothing unless a subclass
        /// overrides it.
        /// </summary>
        public virtual void CancelClicked(System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = false;
            RequestLoad(Pagination.Append);
        }

        #endregion

        /// <summary>
        /// Rebuilds all four pages from their current button lists without adding any buttons, then
        /// repaints through the base class. Use it after changing a tab's Buttons.
        /// </summary>
        public override void Refresh()
        {
            CreateButtons(tpProgramSettings, ProgramSettingsTab);
            CreateButtons(tpDataEntry, DataEntrySetupTab);
            CreateButtons(tpMySettings, UserSettingsTab);
            CreateButtons(tpAdministration, AdministrationTab);

            base.Refresh();
        }

        /// <summary>
        /// Appends the default buttons to each tab's list, based on the flags, texts and form types
        /// set on this control, then builds all four pages. The lists are not cleared first, so
        /// each call adds another copy of every default button. The flags and texts must therefore
        /// be set before this call.
        /// </summary>
        public void DrawButtons()
        {
            // These two buttons are added unconditionally. Their texts are the keys btn_Click
            // matches.
            DataEntrySetupTab.Buttons.Add(new ProgramSetupButton("Quick Text Entries...", "Setup your quick text categories and entries to reduce repetitive data entry.", QuickTextCategoryName));
            ProgramSettingsTab.Buttons.Add(new ProgramSetupButton(ReturnAddressButtonText, "Setup your unit's return address and contact information.", ReturnAddressCategoryName));

            if (AddEmailSetupButton)
                ProgramSettingsTab.Buttons.Add(new ProgramSetupButton(EmailSetupButtonText, "Setup your outgoing email server.", EmailSetupCategoryName));

            if (UserFieldsSetupForm != null)
            {
                var userFieldLabelsButton = new ProgramSetupButton("User Field Labels...", "Setup your global User Field Labels for use throughout the system.", UserFieldsCategoryName, UserFieldsSetupForm, UserFieldSetupButtonArgs, UserFieldsSetupFormSecurityItem);
                userFieldLabelsButton.SetupFormArgumentsDelegate = UserFieldSetupButtonArgsDelegate;
                ProgramSettingsTab.Buttons.Add(userFieldLabelsButton);
            }

            // The form type is instantiated only to test that it implements
            // IReportProfileSetGlobalOptionsForm. If construction throws or the cast gives null,
            // the report profile security button is not added and no message is shown.
            if (ApplicationGlobal.ApplicationConstants.ReportProfileSetGlobalOptionsFormType != null)
            {
                try
                {
                    var rgoForm = Activator.CreateInstance(ApplicationGlobal.ApplicationConstants.ReportProfileSetGlobalOptionsFormType) as IReportProfileSetGlobalOptionsForm;
                    if (rgoForm != null)
                        ProgramSettingsTab.Buttons.Add(new ProgramSetupButton("Rep Profile Security...", "Setup report profile options security.", ReportProfileOptionsSecurityCategoryName, typeof(SetupReportProfileOptionsUsers), null, true));
                }
                catch (Exception)
                {
                }
            }

            // Every user settings button goes into the "My Settings" group, in the order added
            // here.
            UserSettingsTab.Buttons.Add(new ProgramSetupButton("My Preferences...", "Set all of your user preferences here.", "My Settings"));
            if (ShowUserSecurityButtons)
            {
                UserSettingsTab.Buttons.Add(new ProgramSetupButton("Change My Password...", "Change your password used for logging in here.", "My Settings"));
                UserSettingsTab.Buttons.Add(new ProgramSetupButton("My Auto-Login...", "Change your setting for active directry auto login here (when enabled by an administrator).", "My Settings"));
            }
            UserSettingsTab.Buttons.Add(new ProgramSetupButton("My Color Settings...", "Change your colors used throughout the program here.", "My Settings"));
            UserSettingsTab.Buttons.Add(new ProgramSetupButton("Reset Table Settings...", "Reset all the column widths and ordering in all the table views and search results.", "My Settings"));
            UserSettingsTab.Buttons.Add(new ProgramSetupButton("Reset Report Options...", "Reset all the report options to their default values.", "My Settings"));
            UserSettingsTab.Buttons.Add(new ProgramSetupButton("Reload Security Settings...", "Refresh the security settings for the currently logged in user.  Useful if an admin has updated security since you logged in.", "My Settings"));

            // Added only when the community is not shut down and the application enables the
            // support community button.
            if (!MelveTor.GetSatisfaction.GetSatisfactionConstants.CommunityIsShutdown && ApplicationGlobal.ApplicationConstants.ShowSupportCommunityButton)
            {
                UserSettingsTab.Buttons.Add(new ProgramSetupButton("Community Settings...", "Maintain settings and preferences for the BS&A Support Community.", "My Settings"));
            }

            // Whatever order buttons are added in here, GetGroupBoxes places "User Management"
            // before "User Security", "Miscellaneous" and the program link group on this tab.
            if (ShowUserSecurityButtons)
            {
                AdministrationTab.Buttons.Add(new ProgramSetupButton("Users...", "Add, edit, and delete users in the system along with configuring their security settings.", "User Management"));
                AdministrationTab.Buttons.Add(new ProgramSetupButton("Password Security...", "Set rules for security on user passwords.", "User Management"));
                AdministrationTab.Buttons.Add(new ProgramSetupButton("User Groups...", "Add, edit, and delete user groups in the system along with configuring their security settings.", "User Management"));
            }

            AdministrationTab.Buttons.Add(new ProgramSetupButton("Custom User Labels...", "Setup user field labels that are used when managing all of your users.", "User Management"));
            AdministrationTab.Buttons.Add(new ProgramSetupButton("User Setup Lists...", "Setup lists that are used when managing all of your users.", "User Management"));
            if (ShowUserSecurityButtons)
            {
                AdministrationTab.Buttons.Add(new ProgramSetupButton("Active Directory Auto-Login...", "Allow users to automatically get logged into the system using Active Directory.", "User Management"));
            }
            AdministrationTab.Buttons.Add(new ProgramSetupButton("Program Update Security...", "Allow users to run BS&A program updates with admin level access, without granting permanent admin access.", "User Management"));
            AdministrationTab.Buttons.Add(new ProgramSetupButton("Shared Program Folder...", "Setup your shared program folder.", "Miscellaneous"));
            AdministrationTab.Buttons.Add(new ProgramSetupButton("Who's Logged In...", "Check and see who is currently logged into the system.", "Miscellaneous"));
            if (ShowApprovedReportSetup)
            {
                AdministrationTab.Buttons.Add(new ProgramSetupButton("Approved Report Setup...", "Setup which reports should be flagged as 'Approved'.", "Miscellaneous"));
            }
            AdministrationTab.Buttons.Add(new ProgramSetupButton("Global Report Watermark Setup...", "Setup which reports should show a global watermark.", "Miscellaneous"));

            if (ShowSharedDbSettings)
            {
                // This button's group is ProgramLinkGroupName, which is last among the fixed
                // groups in GetGroupBoxes.
                AdministrationTab.Buttons.Add(new ProgramSetupButton("Shared DB Settings...", "Setup your program shared database settings here.", ProgramLinkGroupName));
            }
            // Added after Shared DB Settings, but it still lands in the Miscellaneous group.
            AdministrationTab.Buttons.Add(new ProgramSetupButton("Zip Code Maintenance...", "Setup zip codes here.", "Miscellaneous"));
            
            // The same rebuild as Refresh, without the final repaint.
            CreateButtons(tpProgramSettings, ProgramSettingsTab);
            CreateButtons(tpDataEntry, DataEntrySetupTab);
            CreateButtons(tpMySettings, UserSettingsTab);
            CreateButtons(tpAdministration, AdministrationTab);
        }

        /// <summary>
        /// Generic handler. When the button names a setup form, directly or through a table
        /// information entry, it checks admin and item security and then shows that form modally.
        /// ButtonPressed is then raised in every case, except when a denied security check or a
        /// missing form type returns early.
        /// </summary>
        public void OnButtonPressed(BButton sender, ProgramSetupButton setupButton)
        {
            // A table-info button qualifies only if its key exists in TableInformationDictionary;
            // otherwise the button needs its own SetupFormType.
            if ((setupButton.UseTableInfoSetupSettings && ApplicationGlobal.TableInformationDictionary.ContainsKey(setupButton.TableInfoKeyName)) || setupButton.SetupFormType != null)
            {
                Type formType = setupButton.SetupFormType;
                object[] formArgs = setupButton.SetupFormArguments;
                SecurityItem formSecurity = setupButton.SetupSecurityItem;

                // Arguments from the delegate are computed at click time and take the place of the
                // fixed ones.
                if (setupButton.SetupFormArgumentsDelegate != null)
                    formArgs = setupButton.SetupFormArgumentsDelegate(setupButton);

                TableInformation tableInfo = null;
                // A table information entry, when found, overrides both the form type and the
                // arguments, including those from the delegate. Its security item is used only
                // when the button has none of its own.
                if (setupButton.UseTableInfoSetupSettings)
                {
                    tableInfo = ApplicationGlobal.TableInformationDictionary[setupButton.TableInfoKeyName];
                    if (tableInfo != null)
                    {
                        formType = tableInfo.EditRecordFormType;
                        formArgs = tableInfo.EditRecordFormArgs;
                        if (formSecurity == null)
                            formSecurity = tableInfo.EditRecordSecurityItem;
                    }
                }

                if (setupButton.SetupRequiresAdminSecurity)
                {
                    // Example: "Rep Profile Security..." produces "You must be an Administrator to
                    // access the Rep Profile Security setup." A denial returns before the form
                    // opens and before ButtonPressed.
                    string buttonText = setupButton.ButtonText;
                    buttonText = buttonText.Replace("...", "");
                    bool hasAdminAccess = SecurityManager.CheckAdminAccess("You must be an Administrator to access the " + buttonText + " setup.");
                    if (!hasAdminAccess)
                        return;
                }

                // With an application type set, access is checked against that application;
                // otherwise the overload without one is used. Either denial returns early.
                if (formSecurity != null)
                {
                    if (formSecurity.ApplicationType != null)
                    {
                        if (!SecurityManager.HasAccess(formSecurity.ApplicationType.Value, formSecurity, true, sender, MessageType.MessageBox))
                            return;
                    }
                    else if (!SecurityManager.HasAccess(formSecurity, true, sender, MessageType.MessageBox))
                        return;
                }

                // Reached, for example, by a table-info button whose entry has no edit form type;
                // the message is shown and ButtonPressed is not raised.
                if (formType == null)
                {
                    BMessageBox.Show("An internal error has occurred and the setup form is unable to load", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                
                // Null arguments select the parameterless constructor; otherwise Activator picks
                // the constructor matching the argument types. The type must derive from
                // BRALANORForm or the cast throws. The main form takes focus before the modal
                // dialog opens.
                if (formArgs == null)
                {
                    ControlManager.GetMainForm().Focus();
                    using (var dialog = (BRALANORForm)Activator.CreateInstance(formType))
                    {
                        dialog.ShowDialog();
                    }
                }
                else
                {
                    ControlManager.GetMainForm().Focus();
                    using (var dialog = (BRALANORForm)Activator.CreateInstance(formType, formArgs))
                    {
                        dialog.ShowDialog();
                    }
                }
            }

            // Also raised for buttons with no form at all, so subscribers can act on custom
            // buttons here.
            if (ButtonPressed != null)
                ButtonPressed(setupButton);
        }

        /// <summary>
        /// Routes a click. ButtonPressing may veto it; then the tab category and exact button text
        /// select a built-in dialog, each behind its own security check. Texts with no case here go
        /// to OnButtonPressed. Because matching uses the literal texts from DrawButtons, renaming a
        /// default button moves it onto the generic path.
        /// </summary>
        private void btn_Click(object sender, EventArgs e)
        {
            BButton button = (BButton)sender;
            ProgramSetupButton programSetupButton = (ProgramSetupButton)button.Tag;
            if (ButtonPressing != null)
            {
                if (ButtonPressing(programSetupButton) == false)
                    return;
            }
            // Stamped on the button by CreateButtons from the tab it was drawn into.
            ProgramSetupCategory category = programSetupButton.Category;
            switch (category)
            {
                case ProgramSetupCategory.ProgramSettings:
                    // Compared with the current property values rather than literals, so these two
                    // buttons follow whatever texts were set before DrawButtons.
                    if (programSetupButton.ButtonText == ReturnAddressButtonText)
                    {
                        if (SecurityManager.HasAccess(MelveTor.Security.User.SecurityCategories.ProgramSetup.ReturnAddress, true, (sender as BButton), MessageType.MessageBox))
                        {
                            using (var dialog = (Form)Activator.CreateInstance(ReturnAddressFormType))
                            {
                                dialog.ShowDialog();
                            }
                        }
                    }
                    else if (programSetupButton.ButtonText == EmailSetupButtonText)
                    {
                        // In the field inspection application, email setup is refused unless the
                        // application database settings allow it. This returns before any security
                        // check.
                        if (ApplicationGlobal.ApplicationConstants.ApplicationType == ApplicationType.FieldInspection && !ApplicationGlobal.ApplicationDatabaseSettings.AllowFieldInspectionEmailSetup)
                        {
                            BMessageBox.ShowError("Email Settings are, by default, not configurable while in Field Inspection.\n\nEmails created in Field Inspection will be queued and then sent once a synchronization is performed with Building Department.\n\nIf access to these settings is still required, please contact BS&A Support.\n\n");
                            return;
                        }

                        if (SecurityManager.HasAccess(MelveTor.Security.User.SecurityCategories.ProgramSetup.SetupOutgoingEmail, true, (sender as BButton), MessageType.MessageBox))
                        {
                            using (var dialog = new EmailSetupDialogNew())
                            {
                                dialog.ShowDialog();
                            }
                        }
                    }
                    else
                    {
                        // Every other program settings button, including User Field Labels and
                        // report profile security, takes the generic path and returns.
                        OnButtonPressed(button, programSetupButton);
                        return;
                    }
                    break;
                case ProgramSetupCategory.DataEntrySetup:
                    switch (programSetupButton.ButtonText)
                    {
                        case "Quick Text Entries...":
                            if (SecurityManager.HasAccess(MelveTor.Security.User.SecurityCategories.ProgramSetup.QuickTextSetup, true, (sender as BButton), MessageType.MessageBox))
                            {
                                // An application-supplied quick text form type takes precedence
                                // over the built-in QuickTextSetup dialog.
                                if (ApplicationGlobal.ApplicationConstants.QuickTextSetupFormType != null)
                                {
                                    using (var dialog = (Form)Activator.CreateInstance(ApplicationGlobal.ApplicationConstants.QuickTextSetupFormType))
                                    {
                                        dialog.ShowDialog();
                                    }
                                }
                                else
                                {
                                    using (var dialog = new QuickTextSetup())
                                    {
                                        dialog.ShowDialog();
                                    }
                                }
                            }
                            break;
                        default:
                            OnButtonPressed(button, programSetupButton);
                            return;
                    }
                    break;
                case ProgramSetupCategory.MySettings:
                    switch (programSetupButton.ButtonText)
                    {
                        case "My Preferences...":
                            if (SecurityManager.HasAccess(MelveTor.Security.User.SecurityCategories.ProgramSetup.UserPreferences, true, (sender as BButton), MessageType.MessageBox))
                            {
                                // The getter never yields null, so this branch runs whenever
                                // access is granted. A new instance of the stored dialog's runtime
                                // type, made with its parameterless constructor, replaces the
                                // stored one before it is shown.
                                if (UserPreferenceDialog != null)
                                {
                                    var t = UserPreferenceDialog.GetType();
                                    var dlg = Activator.CreateInstance(t);
                                    if (dlg != null && dlg is UserApplicationPreferencesBase)
                                        UserPreferenceDialog = dlg as UserApplicationPreferencesBase;

                                    UserPreferenceDialog.ShowDialog();
                                    return;
                                }
                            }
                            break;
                        case "Change My Password...":
                            if (SecurityManager.HasAccess(MelveTor.Security.User.SecurityCategories.ProgramSetup.ChangeUserPassword, true, (sender as BButton), MessageType.MessageBox))
                            {
                                // The change is refused only when passwords are verified against
                                // the directory, the application does not allow changes in that
                                // mode, and the user exists in the directory. Otherwise the change
                                // dialog opens.
                                if (ApplicationGlobal.AdministrationSettings.PasswordVerifyAgainstActiveDirectory)
                                {
                                    if (!ApplicationGlobal.ApplicationConstants.AllowPasswordChangeWhenVerifyingAgainstActiveDirectory)
                                    {
                                        if (MelveTor.Security.User.User.UserExistsInActiveDirectory(ApplicationGlobal.User.Username))
                                        {
                                            BMessageBox.ShowError("Your password is set to match your Active Directory user password and may not be changed.");
                                            return;
                                        }
                                    }
                                }
                                using (ChangeUserPassword dlgPw = new ChangeUserPassword(ApplicationGlobal.User.Username, ApplicationGlobal.User.Id, true, true))
                                {
                                    dlgPw.ShowDialog();
                                }
                            }
                            break;
                        case "My Auto-Login...":
                            if (SecurityManager.HasAccess(MelveTor.Security.User.SecurityCategories.ProgramSetup.AutoLogin, true, (sender as BButton), MessageType.MessageBox))
                            {
                                // After the dialog closes, the button also goes through
                                // OnButtonPressed, which raises ButtonPressed.
                                using (ChangeAutoLoginSetting dlgPw = new ChangeAutoLoginSetting(ApplicationGlobal.User.Id, ApplicationGlobal.User.Username, ApplicationGlobal.ApplicationConstants.ApplicationType, ApplicationGlobal.ApplicationConstants.ApplicationName))
                                {
                                    dlgPw.ShowDialog();
                                }

                                OnButtonPressed(button, programSetupButton);
                                return;
                            }
                            break;
                        case "My Color Settings...":
                            if (SecurityManager.HasAccess(MelveTor.Security.User.SecurityCategories.ProgramSetup.ColorSetup, true, (sender as BButton), MessageType.MessageBox))
                            {
                                using (var dlgPw = new MyColorSettingsForm())
                                {
                                    // Main form colors are refreshed only when the dialog returns
                                    // OK.
                                    if (dlgPw.ShowDialog() == DialogResult.OK)
                                    {
                                        ApplicationGlobal.MainForm.RefreshColors();
                                    }
                                }
                            }
                            break;
                        // The two reset dialogs open without any security check.
                        case "Reset Table Settings...":
                            using (var dlgPw = new ResetTableSettingsForm())
                            {
                                dlgPw.ShowDialog();
                            }
                            break;
                        case "Reset Report Options...":
                            using (var dlgPw = new ResetReportOptionsForm())
                            {
                                dlgPw.ShowDialog();
                            }
                            break;
                        case "Reload Security Settings...":
                            // Reloads the current user's rights from the administration database
                            // and confirms with a message; no dialog and no security check are
                            // involved.
                            ApplicationGlobal.User.LoadRights(ApplicationGlobal.AdministrationSettings.DbInfo);
                            BMessageBox.Show("Security settings successfully reloaded.", "Reload Security Settings", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return;
                        default:
                            OnButtonPressed(button, programSetupButton);
                            return;
                    }
                    break;
                case ProgramSetupCategory.Administration:
                    switch (programSetupButton.ButtonText)
                    {
                        case "Users...":
                            if (SecurityManager.HasAccess(MelveTor.Security.User.SecurityCategories.ProgramSetup.UserSetup, true, (sender as BButton), MessageType.MessageBox))
                            {
                                using (var dialog = new UserEditForm())
                                {
                                    dialog.ShowDialog();
                                }
                            }
                            break;
                        // Password security, directory auto-login and program update security
                        // require enterprise administrator access rather than an item right.
                        case "Password Security...":
                            if (SecurityManager.CheckEnterpriseAdminAccess("You must be an Enterprise Administrator to access this portion of the program."))
                            {
                                using (var dialog = new UserPasswordSecurityForm())
                                {
                                    dialog.ShowDialog();
                                }
                            }
                            break;
                        case "User Setup Lists...":
                            if (SecurityManager.HasAccess(MelveTor.Security.User.SecurityCategories.ProgramSetup.UserSetup, true, (sender as BButton), MessageType.MessageBox))
                            {
                                using (var dialog = new UserSetupLists())
                                {
                                    dialog.ShowDialog();
                                }
                            }
                            break;
                        case "Custom User Labels...":
                            // Both the user setup right and the field labels right are required.
                            // && short-circuits, so the second right is checked only when the
                            // first is granted.
                            if (SecurityManager.HasAccess(MelveTor.Security.User.SecurityCategories.ProgramSetup.UserSetup, true, (sender as BButton), MessageType.MessageBox) && SecurityManager.HasAccess(MelveTor.Security.User.SecurityCategories.ProgramSetup.UserFieldLabelsSetup, true, (sender as BButton), MessageType.MessageBox))
                            {
                                using (var dialog = new UserSetupLabels())
                                {
                                    dialog.ShowDialog();
                                }
                            }
                            break;
                        case "User Groups...":
                            //Limit all group maintenance in this area to just user management groups only, and not
                            //application specific ones!!
                            if (SecurityManager.HasAccess(MelveTor.Security.User.SecurityCategories.ProgramSetup.UserSetup, true, (sender as BButton), MessageType.MessageBox))
                            {
                                // Saves the Groups table information's extra where clause and the
                                // Groups view's where clause, so the finally block can restore
                                // both even if the dialog throws.
                                string tmpWhere = ApplicationGlobal.TableInformationDictionary["Groups"].AdditionalWhereClause;
                                var tableViewInfo = ApplicationGlobal.TableViewInformationManager.GetTableViewInformation("Groups");
                                string tmpTableViewWhere = tableViewInfo.WhereClause;
                                try
                                {
                                    LorreviaProvider prov = LorreviaProviderFactory.GetProvider(ApplicationGlobal.TableInformationDictionary["Groups"].DatabaseType);

                                    // The filter keeps groups marked application specific for the
                                    // current application type; enterprise administrators also see
                                    // groups not marked that way. The comparisons are built by the
                                    // provider for the Groups table's database type.
                                    string whereClause = " ( " + prov.DelimitEqual("isAppSpecificGroup", 1) + " AND " + prov.DelimitEqual("appSpecificGroupApplication", (int)ApplicationGlobal.ApplicationConstants.ApplicationType) + " ) ";
                                    if (ApplicationGlobal.User.EnterpriseAdministrator)
                                    {
                                        whereClause += " OR " + prov.DelimitEqual("isAppSpecificGroup", 0);
                                    }
                                    // An existing clause X becomes " ( X AND ( filter ) ) ", while
                                    // an empty one becomes " ( filter ) ". The view's where clause
                                    // is then replaced by the bare filter.
                                    if (ApplicationGlobal.TableInformationDictionary["Groups"].AdditionalWhereClause.IsNullOrEmpty())
                                    {
                                        ApplicationGlobal.TableInformationDictionary["Groups"].AdditionalWhereClause = " ( " + whereClause + " ) ";
                                    }
                                    else
                                    {
                                        ApplicationGlobal.TableInformationDictionary["Groups"].AdditionalWhereClause = " ( " + ApplicationGlobal.TableInformationDictionary["Groups"].AdditionalWhereClause + " AND ( " + whereClause + " ) ) ";
                                    }
                                    tableViewInfo.WhereClause = whereClause;
                                    using (var dialog = new GroupEditForm())
                                    {
                                        dialog.ShowDialog();
                                    }
                                }
                                finally
                                {
                                    // Puts both saved clauses back, so the filter applies only
                                    // while the group dialog is open.
                                    ApplicationGlobal.TableInformationDictionary["Groups"].AdditionalWhereClause = tmpWhere;
                                    tableViewInfo.WhereClause = tmpTableViewWhere;
                                }
                            }
                            break;
                        case "Sample Wizard...":
                            using (var dialog = new SampleWizardForm())
                            {
                                dialog.ShowDialog();
                            }
                            break;
                        case "Who's Logged In...":
                            if (SecurityManager.HasAccess(MelveTor.Security.User.SecurityCategories.ProgramSetup.WhosLoggedIn, true, (sender as BButton), MessageType.MessageBox))
                            {
                                using (var dialog = new WhosLoggedIn())
                                {
                                    dialog.ShowDialog();
                                }
                            }
                            break;
                        case "Shared Program Folder...":
                            if (SecurityManager.HasAccess(MelveTor.Security.User.SecurityCategories.Database.ChangeNetworkCommonFolder, true, (sender as BButton), MessageType.MessageBox))
                            {
                                // After the common folder dialog the method returns; a denied
                                // check breaks instead, and both paths end the click.
                                CommonFolderDialog.ShowCommonFolderDialog();
                                return;
                            }
                            break;
                        case "Global Report Watermark Setup...":
                            // Watermark and approved report setup require plain administrator
                            // access; a denial returns before the dialog.
                            if (!SecurityManager.CheckAdminAccess("You must be an Administrator to access the global report watermark setup."))
                                return;

                            using (var dialog = new ReportWatermarkSetup())
                            {
                                dialog.ShowDialog();
                            }
                            break;
                        case "Approved Report Setup...":
                            if (!SecurityManager.CheckAdminAccess("You must be an Administrator to access the approved report setup."))
                                return;

                            using (var dialog = new ReportApprovalSetup())
                            {
                                dialog.ShowDialog();
                            }
                            break;
                        case "Active Directory Auto-Login...":
                            if (SecurityManager.CheckEnterpriseAdminAccess("You must be an Enterprise Administrator to access this portion of the program."))
                            {
                                using (ActiveDirectorySetupForm dlg = new ActiveDirectorySetupForm())
                                {
                                    dlg.ShowDialog();
                                }
                            }
                            break;
                        case "Program Update Security...":
                            if (SecurityManager.CheckEnterpriseAdminAccess("You must be an Enterprise Administrator to access this portion of the program."))
                            {
                                using (ElevatedSecurityAccessSettingsForm dlg = new ElevatedSecurityAccessSettingsForm())
                                {
                                    dlg.ShowDialog();
                                }
                                // The elevated access settings are copied into the running
                                // application after the dialog closes, whatever the dialog
                                // returned.
                                MainFormControl.Startup.CopyElevatedUserSettingsToApplication();
                            }
                            break;
                        case "Shared DB Settings...":
                            // Opens the application linking dialog with no security check here,
                            // then goes through the generic path, which raises ButtonPressed.
                            MainFormControl.ShowApplicationLinkingDialog();
                            OnButtonPressed(button, programSetupButton);
                            return;
                        case "Zip Code Maintenance...":
                            if (SecurityManager.HasAccess(MelveTor.Security.User.SecurityCategories.ProgramSetup.MaintainZipCodes, true, (sender as BButton), MessageType.MessageBox))
                            {
                                using (var dialog = new ZipCodeSetup())
                                {
                                    dialog.ShowDialog();
                                }
                            }
                            break;
                        // Checks this right with the two-argument overload and, when it is
                        // granted, hands the button to the generic path.
                        case "Laserfiche Settings...":
                            if (SecurityManager.HasAccess(MelveTor.Security.User.SecurityCategories.ProgramSetup.LaserficheSettings, true))
                            {
                                OnButtonPressed(button, programSetupButton);
                                return;
                            }
                            break;
                        default:
                            OnButtonPressed(button, programSetupButton);
                            return;
                    }
                    break;
                // Categories without a case above go straight to the generic path.
                default:
                    OnButtonPressed(button, programSetupButton);
                    break;
            }
        }

        /// <summary>
        /// Raises ToolBarClick when it has subscribers.
        /// </summary>
        private void OnToolBarClick(object sender, ToolStripItem clickedItem)
        {
            if (ToolBarClick != null)
                ToolBarClick(sender, clickedItem);
        }

        /// <summary>
        /// Pushes the setup screen onto the navigation stack each time the control becomes visible,
        /// unless suspended; hiding it does nothing.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (!Visible)
                return;

            if (!SuspendAddingNavigationItem)
                NavigationStackManager.AddProgramSetupItem();
        }

        /// <summary>
        /// Load pushes the same navigation item as becoming visible, and both check
        /// SuspendAddingNavigationItem.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (!SuspendAddingNavigationItem)
                NavigationStackManager.AddProgramSetupItem();
        }

        /// <summary>
        /// The navigate-back item and disabled items are dropped; every other item is forwarded to
        /// ToolBarClick subscribers.
        /// </summary>
        public void HandleToolBarClick(object sender, ToolStripItem clickedItem)
        {
            if (clickedItem.Name == "tbbNavigateBack")
                return;

            if (!clickedItem.Enabled)
                return;

            OnToolBarClick(sender, clickedItem);
        }

        /// <summary>
        /// This screen has no menu item of its own, so callers get null.
        /// </summary>
        public virtual ToolStripMenuItem CreateMenuItem()
        {
            return null;
        }

        /// <summary>
        /// Enables only the item that is the main form's quick search menu and disables every other
        /// item. When MainFormControl is null, every item is disabled.
        /// </summary>
        public void UpdateNavigationMenuState(ToolStripItemCollection menuItems)
        {
            foreach (ToolStripItem item in menuItems)
            {
                if (MainFormControl != null && MainFormControl.QuickSearchMenu == item)
                {
                    item.Enabled = true;
                }
                else
                {
                    item.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Returns an empty toolbar, so this screen adds no toolbar buttons.
        /// </summary>
        public virtual ToolStrip CreateToolbar()
        {
            return new ToolStrip();
        }

        /// <summary>
        /// No cleanup is needed when the parent form closes.
        /// </summary>
        public virtual void OnParentFormClosing(FormClosingEventArgs e)
        {

        }

        #region Component Designer generated code

        /// <summary>
        /// Owns the image list, so Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Their designer texts are overwritten by btn_GotFocus whenever a setup button gains
        /// focus.
        /// </summary>
        private BLabel labelHeader;
        private BLabel labelDescription;
        private ImageList imageListProgramSetup;
        private BPanel panel1;
        private PictureBox pictureBox1;
        private BevelLine bevelLine1;
        private BWinTabControl tabControl1;
        /// <summary>
        /// The four pages filled by CreateButtons, each paired with one tab object in DrawButtons
        /// and Refresh.
        /// </summary>
        private TabPage tpDataEntry;
        private TabPage tpProgramSettings;
        private TabPage tpMySettings;
        private TabPage tpAdministration;

        /// <summary>
        /// Disposes the component container before the base control's own disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: a white header panel docked at the top holds the two labels, a picture
        /// and a bevel line. Below it, an anchored tab control holds the four empty tab pages that
        /// CreateButtons fills at run time.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProgramSetup));
            this.labelHeader = new BLabel();
            this.labelDescription = new BLabel();
            this.imageListProgramSetup = new ImageList(this.components);
            this.panel1 = new BPanel();
            this.pictureBox1 = new PictureBox();
            this.bevelLine1 = new BevelLine();
            this.tabControl1 = new BWinTabControl();
            this.tpDataEntry = new TabPage();
            this.tpProgramSettings = new TabPage();
            this.tpMySettings = new TabPage();
            this.tpAdministration = new TabPage();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelHeader
            // 
            this.labelHeader.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.labelHeader.AssociatedControl = null;
            this.labelHeader.BackColor = Color.White;
            this.labelHeader.FlatStyle = FlatStyle.System;
            this.labelHeader.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.labelHeader.ForeColor = SystemColors.ControlText;
            this.labelHeader.Location = new Point(20, 5);
            this.labelHeader.Name = "labelHeader";
            this.labelHeader.OverrideCustomBackColorWithDefault = true;
            this.labelHeader.OverrideCustomColorWithDefault = true;
            this.labelHeader.ReadOnly = false;
            this.labelHeader.RequiredField = false;
            this.labelHeader.Size = new Size(358, 16);
            this.labelHeader.TabIndex = 4;
            this.labelHeader.Text = "User Setup";
            this.labelHeader.TextAlign = ContentAlignment.BottomLeft;
            // 
            // labelDescription
            // 
            this.labelDescription.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.labelDescription.AssociatedControl = null;
            this.labelDescription.BackColor = Color.White;
            this.labelDescription.FlatStyle = FlatStyle.System;
            this.labelDescription.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.labelDescription.ForeColor = SystemColors.ControlText;
            this.labelDescription.Location = new Point(20, 21);
            this.labelDescription.Name = "labelDescription";
            this.labelDescription.OverrideCustomBackColorWithDefault = true;
            this.labelDescription.OverrideCustomColorWithDefault = true;
            this.labelDescription.ReadOnly = false;
            this.labelDescription.RequiredField = false;
            this.labelDescription.Size = new Size(521, 27);
            this.labelDescription.TabIndex = 5;
            this.labelDescription.Text = "Add, edit, and delete users along with setting up user security levels and access to various areas of the system.";
            // 
            // imageListProgramSetup
            // 
            this.imageListProgramSetup.ImageStream = ((ImageListStreamer)(resources.GetObject("imageListProgramSetup.ImageStream")));
            this.imageListProgramSetup.TransparentColor = Color.Transparent;
            this.imageListProgramSetup.Images.SetKeyName(0, "user_32x32.bmp");
            this.imageListProgramSetup.Images.SetKeyName(1, "group_32x32.bmp");
            this.imageListProgramSetup.Images.SetKeyName(2, "print_32x32.bmp");
            this.imageListProgramSetup.Images.SetKeyName(3, "printmailinglabels_32x32.bmp");
            this.imageListProgramSetup.Images.SetKeyName(4, "formWithPencil_32x32.bmp");
            this.imageListProgramSetup.Images.SetKeyName(5, "quicktext_32x32.bmp");
            this.imageListProgramSetup.Images.SetKeyName(6, "userthemes_32x32.bmp");
            this.imageListProgramSetup.Images.SetKeyName(7, "preferences_32x32.bmp");
            this.imageListProgramSetup.Images.SetKeyName(8, "changepassword_32x32.bmp");
            this.imageListProgramSetup.Images.SetKeyName(9, "whoseloggedin_32x32.bmp");
            // 
            // panel1
            // 
            this.panel1.BackColor = Color.White;
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Controls.Add(this.bevelLine1);
            this.panel1.Controls.Add(this.labelHeader);
            this.panel1.Controls.Add(this.labelDescription);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.OverrideCustomColorWithDefault = true;
            this.panel1.Size = new Size(619, 52);
            this.panel1.TabIndex = 8;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.pictureBox1.Image = ((Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new Point(565, 9);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(36, 33);
            this.pictureBox1.TabIndex = 7;
            this.pictureBox1.TabStop = false;
            // 
            // bevelLine1
            // 
            this.bevelLine1.Angle = 90;
            this.bevelLine1.Dock = DockStyle.Bottom;
            this.bevelLine1.Location = new Point(0, 50);
            this.bevelLine1.Name = "bevelLine1";
            this.bevelLine1.Size = new Size(619, 2);
            this.bevelLine1.TabIndex = 6;
            this.bevelLine1.TabStop = false;
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.tabControl1.Controls.Add(this.tpDataEntry);
            this.tabControl1.Controls.Add(this.tpProgramSettings);
            this.tabControl1.Controls.Add(this.tpMySettings);
            this.tabControl1.Controls.Add(this.tpAdministration);
            this.tabControl1.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.tabControl1.InsideGroupPanel = false;
            this.tabControl1.ItemSize = new Size(0, 18);
            this.tabControl1.Location = new Point(10, 58);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new Size(594, 339);
            this.tabControl1.TabControlBackColor = Color.FromArgb(232, 232, 232);
            this.tabControl1.TabIndex = 9;
            this.tabControl1.TabStop = false;
            // 
            // tpDataEntry
            // 
            this.tpDataEntry.BackColor = Color.LightGray;
            this.tpDataEntry.Location = new Point(4, 22);
            this.tpDataEntry.Name = "tpDataEntry";
            this.tpDataEntry.Padding = new Padding(3);
            this.tpDataEntry.Size = new Size(586, 313);
            this.tpDataEntry.TabIndex = 0;
            this.tpDataEntry.Text = "&1. Database Setup";
            // 
            // tpProgramSettings
            // 
            this.tpProgramSettings.BackColor = Color.LightGray;
            this.tpProgramSettings.Location = new Point(4, 22);
            this.tpProgramSettings.Name = "tpProgramSettings";
            this.tpProgramSettings.Padding = new Padding(3);
            this.tpProgramSettings.Size = new Size(586, 313);
            this.tpProgramSettings.TabIndex = 1;
            this.tpProgramSettings.Text = "&2. Program Settings";
            // 
            // tpMySettings
            // 
            this.tpMySettings.BackColor = Color.LightGray;
            this.tpMySettings.Location = new Point(4, 22);
            this.tpMySettings.Name = "tpMySettings";
            this.tpMySettings.Padding = new Padding(3);
            this.tpMySettings.Size = new Size(586, 313);
            this.tpMySettings.TabIndex = 2;
            this.tpMySettings.Text = "&3. My Settings";
            // 
            // tpAdministration
            // 
            this.tpAdministration.BackColor = Color.LightGray;
            this.tpAdministration.Location = new Point(4, 22);
            this.tpAdministration.Name = "tpAdministration";
            this.tpAdministration.Padding = new Padding(3);
            this.tpAdministration.Size = new Size(586, 313);
            this.tpAdministration.TabIndex = 3;
            this.tpAdministration.Text = "&4. Administration";
            // 
            // ProgramSetup
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(232, 232, 232);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.panel1);
            this.Name = "ProgramSetup";
            this.Size = new Size(619, 401);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
