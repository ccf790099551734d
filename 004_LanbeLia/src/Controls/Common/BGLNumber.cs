/*
 * Masked-text lookup control for entering a whole general ledger number or one segment of it
 * (fund, department, account or project), built on BEditAndLookupBase. SetMaskBasedOnInputType
 * derives the mask, optional ending, lookup table and size from the global GL format and the
 * Include flags. Validation goes through IsValidValue, which pads partial entries with zeros and
 * then either checks each segment itself or defers to the base lookup, before counting project and
 * grant matches to decide whether a picker must be shown. Grant codes move through _GrantCode,
 * _StoredGrantCode and a "grantCode" column added to loaded rows, and OnRecordLoaded copies them
 * into the bound grant column. The G, P and B keys at caret position 0 open grant, project and
 * budget helpers, and when UseFalconFinancials is on OnVisibleChanged swaps in lookup delegates
 * that query a remote data service instead of the database.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

using MelveTor;
using MelveTor.Data;
using MelveTor.Data.SqlClient;
using MelveTor.ProgramLinking;
using MelveTor.Security.GLSecurity;
using MelveTor.Settings.Formats;
using MelveTor.TableViewInformation;
using MelveTor.Tools;
using MelveTor.Licensing;
using MelveTor.Falcon;

using LanbeLia.Dialogs.Internal;
using LanbeLia.Dialog.Internal.GeneralLedger;
using LanbeLia.Tools;
using LanbeLia.UserInterface;
using LanbeLia.Settings;
using LanbeLia.Dialog.Internal;
using LanbeLia.Dialog.Base;
using LanbeLia.Controls.Internal;
using LanbeLia.Reporting.Forms;


namespace LanbeLia.Controls.Common
{
    /// <summary>
    /// The edit part is always tbGLNumber, and all text, mask and padding work goes through it. The
    /// lookup table and result field change with InputType, and they also change temporarily during
    /// segment-by-segment lookups.
    /// </summary>
    public class BGLNumber : BEditAndLookupBase
    {
        #region Variables
        private CustomPaintGLNumber customPaint;
        private bool _AllowInactiveGLNumbers = true;
        /// <summary>
        /// Set to true in the constructor for certain licensees. NeverPadGLNumbers falls back to
        /// this value when no global setting forces padding off.
        /// </summary>
        private bool _NeverPadGLNumbers = false;

        /// <summary>
        /// When true, OnGetLookupWhereClause adds the user's fund, department, account and project
        /// access restrictions. OnVisibleChanged also forces it on when the control sits inside
        /// report options in the general ledger application.
        /// </summary>
        [Category("_Lookup")]
        [Description("Set to true if it should use user fund/department access filters.")]
        private bool _UseAccessFilters;

        /// <summary>
        /// Passed to UserGLNumberSecurityAccess when access filters are built, so the restrictions
        /// follow budget-entry rules instead of the normal ones.
        /// </summary>
        [Category("_Lookup")]
        [Description("Set to true if it should use user fund/department access filters.")]
        private bool _UseBudgetEntryFilters;


        private bool _IncludeFund = true;
        private bool _IncludeDepartment = true;
        private bool _IncludeAccount = true;
        private bool _IncludeProject = true;
        private GLInputType _InputType = GLInputType.GLNumber;
        private bool _DontAutoSize;
        /// <summary>
        /// When assigned, GetGrantCode returns this delegate's answer instead of reading the grid
        /// or the bound row. It also counts as grant support in
        /// CheckForGrantsAssociatedWithGLNumber, GetLookupResults and HandleGKey.
        /// </summary>
        public GetGrantCodeForControlEvent GetGrantCodeForControl;
        /// <summary>
        /// Raised by the B key at caret position 0 with the trimmed GL number, the current grant
        /// code and a post date. The key does nothing without a subscriber.
        /// </summary>
        public ShowBudgetInformationEvent OnShowBudgetInformation;
        /// <summary>
        /// Supplies the post date for the budget display. When it is null, today's date is used.
        /// </summary>
        public GetPostDateEvent OnGetPostDate;

        /// <summary>
        /// Rewritten by SetTableBasedOnInputType. The TableName, TableViewInformation and lookup
        /// queries all follow this value.
        /// </summary>
        private string _TableName = "GL_GeneralLedger";
        private string _ResultField = "glNumber";

        private string _GrantCodeColumnName = "";

        /// <summary>
        /// Records that OnVisibleChanged itself turned the lookup off because GL was not linked. A
        /// later visit only re-enables the lookup when this flag shows the change was made here,
        /// not by a designer setting.
        /// </summary>
        private bool _ChangedDisableLookup;

        /// <summary>
        /// Caches HasProjectObjects answers per project code, compared case-insensitively, so
        /// repeated context-menu popups do not query twice. OnVisibleChanged clears it each time
        /// the control is shown.
        /// </summary>
        private Dictionary<string, bool> DictProjectHasProjectObjects = new Dictionary<string, bool>(StringComparer.InvariantCultureIgnoreCase);

        private GLNumberToolTip glToolTip = new GLNumberToolTip();
        /// <summary>
        /// True only while GetLookupResults is inside Lookup(). ShowMultipleResultsMatchingValid
        /// returns early while it is set, so a lookup started from the button does not trigger a
        /// second picker.
        /// </summary>
        private bool _inGetLookupResults;
        /// <summary>
        /// Reset at the start of IsValidValue and filled by CheckForGrantsAssociatedWithGLNumber. A
        /// non-zero value makes ShowMultipleResultsMatchingValid ask the user for a grant.
        /// </summary>
        private int grantMatchCount;
        /// <summary>
        /// While true, IsValidValue returns true at once. This lets the G and P helpers and the
        /// grant prompt set text without validation popping up in the middle.
        /// </summary>
        private bool selectingGLNumberFromList;
        /// <summary>
        /// Holds the grant picked with the G key only for the duration of SelectGLNumberFromList.
        /// It is written into the grantCode column of the chosen row and cleared in a finally block
        /// afterwards.
        /// </summary>
        private string _GrantCode = string.Empty;
        /// <summary>
        /// Paired with _StoredGrantCode by StoreGrantCode. IsValidValue applies the stored code
        /// only when the current text, with trailing '-' and '.' trimmed, equals this number.
        /// </summary>
        private string _GLNumberForStoredGrantCode = string.Empty;
        private string _StoredGrantCode = string.Empty;
        #endregion
        #region Properties

        /// <summary>
        /// When true, every padding block in this class is skipped, so a partly typed number stays
        /// as typed. It is forced on for one licensee, for the FAWebServiceDontUseGLFormat setting
        /// and for UseFalconFinancials, and otherwise falls back to _NeverPadGLNumbers.
        /// </summary>
        private bool NeverPadGLNumbers
        {
            get
            {
                if (ApplicationGlobal.License != null && ApplicationGlobal.License.IsLicensedTo("Northvale Township"))
                {
                    return true;
                }

                if(ApplicationGlobal.ApplicationDatabaseSettings != null && ApplicationGlobal.ApplicationDatabaseSettings.FAWebServiceDontUseGLFormat)
                {
                    return true;
                }

                if (ApplicationGlobal.ApplicationDatabaseSettings != null && ApplicationGlobal.ApplicationDatabaseSettings.UseFalconFinancials)
                {
                    return true;
                }

                return _NeverPadGLNumbers;
            }
        }

        /// <summary>
        /// Follows the user's PlayInvalidGLAlertSound setting rather than a per-control value.
        /// </summary>
        public override bool UseInvalidLookupSound
        {
            get
            {
                return ApplicationGlobal.UserApplicationSettings.PlayInvalidGLAlertSound;
            }
        }

        /// <summary>
        /// Set to false to disallow selecting inactive GL #s.
        /// </summary>
        [Category("_Lookup")]
        [Description("Set to false to disallow selecting inactive GL #s.")]
        [DefaultValue(true)]
        [Browsable(false)]
        public bool AllowInactiveGLNumbers
        {
            get
            {
                return _AllowInactiveGLNumbers;
            }
            set
            {
                if (_AllowInactiveGLNumbers == value)
                {
                    return;
                }

                _AllowInactiveGLNumbers = value;
            }
        }

        [DefaultValue(false)]
        public bool UseAccessFilters
        {
            get
            {
                return _UseAccessFilters;
            }
            set
            {
                if (_UseAccessFilters == value)
                {
                    return;
                }

                _UseAccessFilters = value;
            }
        }

        [DefaultValue(false)]
        public bool UseBudgetEntryFilters
        {
            get
            {
                return _UseBudgetEntryFilters;
            }
            set
            {
                if (_UseBudgetEntryFilters == value)
                {
                    return;
                }

                _UseBudgetEntryFilters = value;
            }
        }

        /// <summary>
        /// Don't show a lookup button or perform any lookups.
        /// </summary>
        [Category("_Lookup")]
        [Description("Don't show a lookup button or perform any lookups.")]
        public override bool DisableLookup
        {
            // The setter shows or hides the button and resizes, then fits the edit box beside the
            // button with a 6-pixel gap. For example, a 200-pixel control with a 21-pixel button
            // gives a 173-pixel edit box. The width is read after ResizeToInputType, so it uses
            // the new size.
            get { return _DisableLookup; }
            set
            {
                if (_DisableLookup == value)
                {
                    return;
                }

                _DisableLookup = value;
                if (value == true)
                {
                    btnLookup.Visible = false;
                }
                else
                {
                    btnLookup.Visible = true;
                }
                ResizeToInputType();
                if(btnLookup.Visible)
                {
                    EditControl.Width = this.Size.Width - (btnLookup.Width + 6);
                }
                else
                {
                    EditControl.Width = this.Size.Width;
                }
            }
        }

        /// <summary>
        /// The type of input to lookup.
        /// </summary>
        [Category("_Lookup")]
        [Description("The type of input to lookup.")]
        [DefaultValue(GLInputType.GLNumber)]
        public virtual GLInputType InputType
        {
            get
            {
                return _InputType;
            }
            // Changing the type reapplies the mask, the lookup table, the result field and the
            // size in one step through SetMaskBasedOnInputType.
            set
            {
                if (_InputType == value)
                {
                    return;
                }

                _InputType = value;
                SetMaskBasedOnInputType();
            }
        }

        [Category("_Lookup")]
        [DefaultValue(false)]
        public bool DontAutoSize
        {
            get
            {
                return _DontAutoSize;
            }
            // When true, ResizeToInputType returns at once, so InputType and DisableLookup changes
            // keep the size set in the designer.
            set
            {
                if (_DontAutoSize == value)
                {
                    return;
                }
                _DontAutoSize = value;
            }
        }

        /// <summary>
        /// Option to include or exclude the Fund when InputType is set to 
        /// GLInputType.GLNumber
        /// </summary>
        [Category("_Lookup")]
        [Description("Option to include or exclude the Fund when InputType is set to GLNumber.")]
        [DefaultValue(true)]
        public bool IncludeFund
        {
            get
            {
                return _IncludeFund;
            }
            // Like the other three Include setters, this rebuilds the mask with only the included
            // segments. Turning off fund, department or account also switches GetLookupResults and
            // IsValidValue into segment-by-segment mode.
            set
            {
                if (_IncludeFund == value)
                {
                    return;
                }

                _IncludeFund = value;
                SetMaskBasedOnInputType();
            }
        }

        /// <summary>
        /// Option to include or exclude the Department when InputType is set to 
        /// GLInputType.GLNumber
        /// </summary>
        [Category("_Lookup")]
        [Description("Option to include or exclude the Department when InputType is set to GLNumber.")]
        [DefaultValue(true)]
        public bool IncludeDepartment
        {
            get
            {
                return _IncludeDepartment;
            }
            set
            {
                if (_IncludeDepartment == value)
                {
                    return;
                }

                _IncludeDepartment = value;
                SetMaskBasedOnInputType();
            }
        }

        /// <summary>
        /// Option to include or exclude the Account when InputType is set to 
        /// GLInputType.GLNumber
        /// </summary>
        [Category("_Lookup")]
        [Description("Option to include or exclude the Account when InputType is set to GLNumber.")]
        [DefaultValue(true)]
        public bool IncludeAccount
        {
            get
            {
                return _IncludeAccount;
            }
            set
            {
                if (_IncludeAccount == value)
                {
                    return;
                }

                _IncludeAccount = value;
                SetMaskBasedOnInputType();
            }
        }

        /// <summary>
        /// Option to include or exclude the Project when InputType is set to 
        /// GLInputType.GLNumber
        /// </summary>
        [Category("_Lookup")]
        [Description("Option to include or exclude the Project when InputType is set to GLNumber.")]
        [DefaultValue(true)]
        public bool IncludeProject
        {
            get
            {
                return _IncludeProject;
            }
            set
            {
                if (_IncludeProject == value)
                {
                    return;
                }

                _IncludeProject = value;
                SetMaskBasedOnInputType();
            }
        }

        /// <summary>
        /// Returns IncludeFund && IncludeDepartment && IncludeAccount
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IncludeAllFields
        {
            get
            {
                // Project is left out on purpose. With project excluded but the other three
                // included, the control still works on whole records, and OnGetLookupWhereClause
                // then limits lookups to rows with an empty project.
                return IncludeFund && IncludeDepartment && IncludeAccount;
            }
        }

        /// <summary>
        /// Returns the control that is used to edit the GL Number.
        /// </summary>
        [Browsable(false)]
        public BMaskedTextBox BMaskedTextBox
        {
            get
            {
                // Gives callers direct access to the masked box, for example
                // FalconOnGetSearchResults reads its MaskedTextProvider.
                return tbGLNumber;
            }
        }

        /// <summary>
        /// Get/Set the text in the edit control.
        /// </summary>
        public override string Text
        {
            get
            {
                // Inside the Visual Studio designer process no text is reported.
                if (Application.ExecutablePath.ToLower().IndexOf("devenv.exe") > -1)
                {
                    return string.Empty;
                }
                // LastAssignedPosition below zero means nothing has been typed yet, so an
                // untouched mask reads as empty instead of returning the mask literals.
                if (tbGLNumber.MaskedTextProvider != null && tbGLNumber.MaskedTextProvider.LastAssignedPosition < 0)
                {
                    return string.Empty;
                }
                else
                {
                    return tbGLNumber.Text;
                }

            }
            set
            {
                // Assigning the same text again is skipped, so the box is not reset when nothing
                // changed.
                if (tbGLNumber.Text == value)
                {
                    return;
                }

                tbGLNumber.Text = value;

            }
        }


        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override string TableName
        {
            get
            {
                return _TableName;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override string ResultField
        {
            get
            {
                return _ResultField;
            }
        }


        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual DatabaseConnectionInformation GLConnectionInfo
        {
            get
            {
                // Returns null in the designer. Outside it, the shared database group is loaded
                // lazily on first use.
                if (Application.ExecutablePath.ToLower().IndexOf("devenv.exe") > -1)
                {
                    return null;
                }
                
                if (!ApplicationGlobal.ApplicationDatabaseSettings.IsSharedDBGroupLoaded())
                {
                    ApplicationGlobal.ApplicationDatabaseSettings.GetSharedDatabasesForCurrentGroup(
                        ApplicationGlobal.AdministrationSettings.DbInfo);
                }
                DatabaseConnectionInformation retVal = null;
                // The general ledger application uses its own database. Other applications use the
                // shared GL database only when they are linked to it, and otherwise the result
                // stays null. Callers treat null as "not linked": OnLookupClick shows an error,
                // UseGrants returns false and IsValidPart falls back to a length check.
                if (ApplicationGlobal.ApplicationConstants.ApplicationType == ApplicationType.GeneralLedger)
                {
                    retVal = ApplicationGlobal.ApplicationDatabaseSettings.DbInfo;
                }
                else if (ApplicationGlobal.ApplicationDatabaseSettings.IsLinkedToProgram(
                    ApplicationType.GeneralLedger))
                {
                    retVal = ApplicationGlobal.ApplicationDatabaseSettings.GetSharedDatabaseForApplication(
                        ApplicationType.GeneralLedger,
                        ApplicationGlobal.DatabaseSettings.AdminConnectionInformation).DbConnectionInfo;
                }
                return retVal;
            }
        }


        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override TableViewInformationBase TableViewInformation
        {
            get
            {
                // Looked up by the current TableName, so it follows whatever table
                // SetTableBasedOnInputType last selected.
                return
                    ApplicationGlobal.TableViewInformationManager.GetTableViewInformation(TableName);
            }
        }

        [Category("_Lookup")]
        [Description("Set to false to disallow selecting inactive GL #s.")]
        [DefaultValue("")]
        public string GrantCodeColumnName
        {
            // An explicit grant column name. GetGrantCodeColumnName prefers it over the derived
            // "<bound column>GrantCode" name, but only when the bound row's table really has that
            // column.
            get
            {
                return _GrantCodeColumnName;
            }
            set
            {
                if (_GrantCodeColumnName == value)
                {
                    return;
                }

                _GrantCodeColumnName = value;
            }
        }
        #endregion

        #region Events
        /// <summary>
        /// Raised from the "Sub Projects..." menu item and from FireRecordLoadedOrCleared outside a
        /// grid. Having a subscriber is also the first precondition of HasProjectObjects.
        /// </summary>
        public event EventHandler OnNeedsShowProjectObjectDialog;

        #endregion

        #region Delegates
        /// <summary>
        /// When subscribed, its return value replaces the default zero padding in PadGLNumber.
        /// </summary>
        public event GlNumberControlPaddingEventHandler PaddingGlNumber;
        #endregion

        #region Constructor

        public BGLNumber()
        {
            // This must run first, because it creates tbGLNumber, which SetMaskBasedOnInputType
            // and the handler subscriptions below use.
            InitializeComponent();

            customPaint = new CustomPaintGLNumber(this);

            // Wrapping the property in a delegate makes the base class resolve the connection on
            // each call instead of capturing it at construction.
            GetConnectionInformationDelegate = delegate()
            {
                return GLConnectionInfo;
            };

            SetMaskBasedOnInputType();
            this.EditControl.KeyDown += new KeyEventHandler(control_KeyDown);
            // This handler is added after control_KeyDown, so it runs second for the same key
            // press.
            this.EditControl.KeyDown += new KeyEventHandler(EditControl_KeyDown);
            this.EditControl.EnabledChanged += new EventHandler(EditControl_EnabledChanged);
            this.EditControl.MouseEnter += new EventHandler(EditControl_MouseEnter);
            this.EditControl.MouseLeave += new EventHandler(EditControl_MouseLeave);
            this.EditControl.MouseDoubleClick += new MouseEventHandler(EditControl_MouseDoubleClick);

            AllowIndexChange = true;

            // The report-favorites context menu is added first. The popup hooks below then attach
            // to whichever menus now exist on the control and the text box.
            DatabaseFormLinker.AddReportFavoritesContextMenuToControl(this, true);

            if (this.ContextMenu != null)
            {
                ContextMenu.Popup += new EventHandler(ContextMenu_Popup);
            }

            if (tbGLNumber != null && tbGLNumber.ContextMenu != null)
            {
                tbGLNumber.ContextMenu.Popup += new EventHandler(ContextMenu_Popup);
            }

            if (ApplicationGlobal.License != null)
            {
                // The licence name is compared case-insensitively as a substring. A match turns
                // padding off through _NeverPadGLNumbers.
                if (ApplicationGlobal.License.LicensedTo.ToUpper().Contains("Eastbrook Township".ToUpper()) ||
                    ApplicationGlobal.License.LicensedTo.ToUpper().Contains("Westhaven".ToUpper()))
                {
                    _NeverPadGLNumbers = true;
                }
            }
        }

        /// <summary>
        /// Keeps a "Sub Projects..." item in step with HasProjectObjects each time a menu opens.
        /// When the number has no project objects, the item and the separator just before it are
        /// removed. When it has them, the item is added with its own separator only if it is not
        /// already there, so repeated popups never add a second copy.
        /// </summary>
        private void ContextMenu_Popup(object sender, EventArgs e)
        {
            if (sender is ContextMenu)
            {
                bool foundMenuItem = HasProjectObjects();
                bool needsMenuItem = false;
                ContextMenu menu = sender as ContextMenu;
                MenuItem previousMenuItem = null;

                foreach (MenuItem item in menu.MenuItems)
                {
                    if (!foundMenuItem)
                    {
                        if (item.Name == "ProjectObjects")
                        {
                            // The method breaks out of the loop right after removing items,
                            // because changing MenuItems while the foreach is still enumerating it
                            // is not allowed.
                            menu.MenuItems.Remove(item);

                            if (previousMenuItem != null)
                            {
                                if (previousMenuItem.Text == "-")
                                {
                                    menu.MenuItems.Remove(previousMenuItem);
                                }
                            }

                            break;
                        }
                    }
                    else
                    {
                        if (item.Name == "ProjectObjects")
                        {
                            // needsMenuItem becomes true when the item is already present, which
                            // skips the add step below.
                            needsMenuItem = true;
                            break;
                        }
                    }
                    previousMenuItem = item;
                }

                if (foundMenuItem && !needsMenuItem)
                {
                    MenuItem separator = new MenuItem();
                    separator.Name = "ProjectObjectLines";
                    separator.Text = "-";
                    menu.MenuItems.Add(separator);

                    MenuItem projObjmenuItem = new MenuItem();
                    projObjmenuItem.Name = "ProjectObjects";
                    projObjmenuItem.Text = "Sub Projects...";
                    projObjmenuItem.Enabled = true;
                    projObjmenuItem.Click += new EventHandler(ProjObjContextMenu_Click);
                    menu.MenuItems.Add(projObjmenuItem);
                }
            }
        }

        /// <summary>
        /// Forwards the menu click to OnNeedsShowProjectObjectDialog. The context menu only adds
        /// this item when that event has a subscriber.
        /// </summary>
        private void ProjObjContextMenu_Click(object sender, EventArgs e)
        {
            if (OnNeedsShowProjectObjectDialog != null)
            {
                OnNeedsShowProjectObjectDialog(this, e);
            }
        }

        /// <summary>
        /// Returns false when there is no subscriber, no text, no project segment in the GL format,
        /// sub-projects are off, no project can be parsed from the text, or GL is not linked.
        /// Otherwise it looks up the project id, counts active rows in GL_ProjectObjects for it and
        /// caches the answer.
        /// </summary>
        public bool HasProjectObjects()
        {
            if (OnNeedsShowProjectObjectDialog == null)
            {
                return false;
            }

            string glNumber = tbGLNumber.Text;

            if (string.IsNullOrEmpty(glNumber))
            {
                return false;
            }

            if (ApplicationGlobal.ApplicationDatabaseSettings.GLFormat == null)
            {
                return false;
            }

            if (string.IsNullOrEmpty(ApplicationGlobal.ApplicationDatabaseSettings.GLFormat.Project))
            {
                return false;
            }

            if (!ApplicationGlobal.ApplicationDatabaseSettings.UseSubProjects)
            {
                return false;
            }

            string projectString = ApplicationGlobal.ApplicationDatabaseSettings.GLFormat.ParseProject(glNumber);

            if (string.IsNullOrEmpty(projectString))
            {
                return false;
            }

            // A cached answer avoids the two queries below on every popup until the cache is
            // cleared when the control is next shown.
            if (DictProjectHasProjectObjects.ContainsKey(projectString))
            {
                return DictProjectHasProjectObjects[projectString];
            }

            DatabaseConnectionInformation connectionInfo =
                ExternalApplicationObjects.GetGLConnectionInfo(
                ApplicationGlobal.ApplicationDatabaseSettings);

            if (connectionInfo == null)
            {
                return false;
            }

            LorreviaProvider bProvider =
                LorreviaProviderFactory.GetProvider(connectionInfo.DBType);

            long projectId = DataTools.ToType<long>(DataTools.GetDataField(
                connectionInfo,
                "GL_Projects",
                "id",
                bProvider.DelimitEqual("project", projectString)));

            string whereClause =
                bProvider.DelimitEqual("GL_ProjectObjects", "projectID", projectId)
                + " AND " + bProvider.DelimitEqual("GL_ProjectObjects", "inactive", 0);

            int recordCount =
                DataTools.GetRecordCount(
                connectionInfo,
                "GL_ProjectObjects",
                whereClause);

            // More than one active project object is required. For example, a project with exactly
            // one active object yields false, and one with two yields true.
            DictProjectHasProjectObjects[projectString] = recordCount > 1;

            return recordCount > 1;
        }

        #endregion

        #region Overridden Methods
        #region Control Overrides
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override object EditingControlFormattedValue
        {
            get
            {
                // Starts from TextMinimumMask and compares its length against both the base mask
                // and the full mask to decide which padding applies. The getter has side effects:
                // it can narrow the mask or rewrite the text.
                string retVal = tbGLNumber.TextMinimumMask;

                string maskWithoutEnding = tbGLNumber.MaskWithoutEnding;

                if (maskWithoutEnding.Length > 0)
                {
                    // A leading '>' is a case-conversion character in the mask, not an input
                    // position, so it is removed before the mask length is compared with the text
                    // length.
                    if (maskWithoutEnding.Substring(0, 1) == ">")
                    {
                        maskWithoutEnding = maskWithoutEnding.Substring(1, maskWithoutEnding.Length - 1);
                    }
                }

                string fullMask = tbGLNumber.Mask;

                if (fullMask.Length > 0)
                {
                    if (fullMask.Substring(0, 1) == ">")
                    {
                        fullMask = fullMask.Substring(1, fullMask.Length - 1);
                    }
                }

                if (!NeverPadGLNumbers)
                {
                    if (retVal.Length < maskWithoutEnding.Length)
                    {
                        // If typing stopped before the end of the base mask, the mask is narrowed
                        // to drop the optional ending, and the padded text becomes the result. For
                        // example, with a prompt character of '_', "12_-___-___" pads to
                        // "120-000-000".
                        if (this.InputType == GLInputType.GLNumber || this.InputType == GLInputType.Project)
                        {
                            //If we are in the middle of typing and part of the optional ending exists
                            //Pad the unit the end of the mask
                            if (retVal.Length != 0 && tbGLNumber.MaskedTextProvider != null)
                            {
                                tbGLNumber.Mask = tbGLNumber.MaskWithoutEnding;
                                retVal = PadGLNumber();
                            }
                        }
                    }
                    else if (retVal.Length < fullMask.Length
                        && retVal.Length > maskWithoutEnding.Length
                        && this.InputType == GLInputType.GLNumber)
                    {
                        //We are currently filling in the optional ending so simply pad the optional ending part
                        if (retVal.Length != 0 && tbGLNumber.MaskedTextProvider != null)
                        {
                            // When typing has gone past the base mask into the optional ending,
                            // the padded text is written back into the box, but the unpadded
                            // minimum text is what gets returned.
                            tbGLNumber.Text = PadGLNumber();
                        }
                    }
                }

                // Trailing '-' characters are trimmed before trailing '.' characters. So "101-"
                // becomes "101", and "101.-" also becomes "101", but "101-." keeps its '-' and
                // becomes "101-".
                retVal = retVal.TrimEnd(new char[] { '-' });
                retVal = retVal.TrimEnd(new char[] { '.' });

                return retVal;
            }
            set
            {
                // Values that are not strings are ignored.
                if (value is String)
                {
                    this.Text = (String)value;
                }
            }
        }

        public string GetGrantCode()
        {
            string controlColumnName = string.Empty;
            // The bound column name is passed to GetGrantCodeForControl so the caller can tell
            // which field asked for the code. It is empty when the edit box has no Text binding.
            Binding textBinding = GetEditingControlTextBinding();
            if (textBinding != null)
            {
                controlColumnName = textBinding.BindingMemberInfo.BindingField;
            }

            //It could be a DataGridView which imnpliments BMultiControl
            if (GetGrantCodeForControl == null)
            {
                // Inside a grid, the GL-number column or the multi-control column answers for the
                // current row. Any exception here is swallowed, and the code falls through to the
                // bound-row lookup below.
                try
                {
                    if (EditingControlDataGridView != null)
                    {
                        if (EditingControlDataGridView.CurrentCell != null)
                        {
                            if (EditingControlDataGridView.Columns[EditingControlDataGridView.CurrentCell.ColumnIndex]
                                is DataGridViewGLNumberColumn)
                            {
                                DataGridViewGLNumberColumn gridCell =
                                    EditingControlDataGridView.Columns[EditingControlDataGridView.CurrentCell.ColumnIndex]
                                    as DataGridViewGLNumberColumn;
                                string grantCode =
                                    gridCell.GetGrantCode(EditingControlRowIndex,
                                    EditingControlDataGridView.CurrentCell.ColumnIndex);
                                return grantCode;
                            }
                            else if (EditingControlDataGridView.Columns[EditingControlDataGridView.CurrentCell.ColumnIndex]
                                is DataGridViewBMultiControlColumn)
                            {
                                DataGridViewBMultiControlColumn gridCell =
                                    EditingControlDataGridView.Columns[EditingControlDataGridView.CurrentCell.ColumnIndex]
                                    as DataGridViewBMultiControlColumn;
                                DataGridViewGLNumberColumn glNumberCell = gridCell.GLNumberColumn;
                                string grantCode =
                                    glNumberCell.GetGrantCode(EditingControlDataGridView, EditingControlRowIndex,
                                EditingControlDataGridView.CurrentCell.ColumnIndex);
                                return grantCode;
                            }
                        }
                    }
                }
                catch (Exception)
                {
                }


                // Outside a grid, or when the grid path did not return, the grant code is read
                // from the bound row's grant column. Empty is returned when there is no such
                // column or no row.
                string grantColumnName = GetGrantCodeColumnName();

                if (!string.IsNullOrEmpty(grantColumnName))
                {
                    DataRow boundDataRow = GetBoundDataRow();

                    if (boundDataRow == null)
                    {
                        return string.Empty;
                    }

                    if (!boundDataRow.Table.Columns.Contains(grantColumnName))
                    {
                        return string.Empty;
                    }

                    return boundDataRow[grantColumnName].ToType<string>();
                }

                return string.Empty;
            }

            return GetGrantCodeForControl(this, controlColumnName);
        }

        /// <summary>
        /// Returns the first binding on the edit box whose property is Text, compared
        /// case-insensitively, or null when there is none.
        /// </summary>
        private Binding GetEditingControlTextBinding()
        {
            if (EditControl != null)
            {
                if (EditControl.DataBindings.Count > 0)
                {
                    for (int i = 0; i < EditControl.DataBindings.Count; i++)
                    {
                        if (EditControl.DataBindings[i].PropertyName.EqualsIgnoreCase("Text"))
                        {
                            return EditControl.DataBindings[i];
                        }
                    }
                }
            }
            return null;
        }

        private DataRow GetBoundDataRow()
        {
            // A BDoubleBufferDataGridView with a bound table and a valid row index takes priority.
            // Otherwise the edit box's Text binding decides which row is used.
            BDoubleBufferDataGridView gridView = EditingControlDataGridView as BDoubleBufferDataGridView;

            if (gridView != null)
            {
                if (gridView.BoundDataTable != null && EditingControlRowIndex >= 0)
                {
                    return gridView.DataRowFromGridIndex(EditingControlRowIndex);
                }
            }

            if (EditControl == null || EditControl.DataBindings.Count <= 0)
            {
                return null;
            }

            Binding binding = GetEditingControlTextBinding();

            if (binding == null || binding.DataSource == null)
            {
                return null;
            }

            object dataSource = binding.DataSource;

            // For a BindingSource, the current item is used: a DataRowView yields its Row, and a
            // DataRow is returned as is. A position below zero or any other item type gives null.
            if (dataSource is BindingSource)
            {
                BindingSource bSource = dataSource as BindingSource;

                if (bSource.Position < 0)
                {
                    return null;
                }

                if (bSource.Current is DataRowView)
                {
                    DataRowView drView = bSource.Current as DataRowView;

                    if (drView == null || drView.Row == null)
                    {
                        return null;
                    }

                    return drView.Row;
                }
                if (bSource.Current is DataRow)
                {
                    return bSource.Current as DataRow;
                }
                else
                {
                    return null;
                }
            }

            // For other data sources, the table is resolved from the binding member and its first
            // row is returned. So a binding straight to a DataTable always yields row 0, whatever
            // row is current.
            DataTable dt = ControlTools.GetDataTableFromDataSource(
                dataSource,
                binding.BindingMemberInfo.BindingMember);

            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }

            return dt.Rows[0];
        }
        private void EditControl_MouseEnter(object sender, EventArgs e)
        {
            // The grant code is fetched first, because a grant tooltip is shown even when
            // description tooltips are turned off. Tooltips only appear for full GL-number input
            // that has text and is not being edited, and the text is trimmed of trailing spaces,
            // '-' and '.' first.
            string grantCode = GetGrantCode();
            bool showDescription = false;

            if (ApplicationGlobal.UserApplicationSettings != null)
            {
                if (ApplicationGlobal.UserApplicationSettings.ShowGLDescriptionToolTips)
                {
                    showDescription = true;
                }
            }

            if (!showDescription && string.IsNullOrEmpty(grantCode))
            {
                return;
            }
            if (this.InputType == GLInputType.GLNumber && !string.IsNullOrEmpty(Text) && !EditMode)
            {
                string description;
                if (!string.IsNullOrEmpty(grantCode))
                {
                    description =
                        glToolTip.GetGrantToolTipText(tbGLNumber.Text.TrimEnd(new char[] { ' ', '-', '.' }),
                        grantCode);
                    glToolTip.ShowGrantToolTip(description, EditControl);
                }
                else
                {
                    description =
                        glToolTip.GetGLDescriptionToolTip(tbGLNumber.Text.TrimEnd(new char[] { ' ', '-', '.' }));

                    glToolTip.ShowGLDescriptionToolTip(description, EditControl);
                }
            }
        }

        private void EditControl_MouseLeave(object sender, EventArgs e)
        {
            // Only a showing balloon with this exact background colour is hidden, so balloons of
            // any other colour stay up when the mouse leaves.
            BalloonTip tip = BalloonTip.GetBallonTip();

            if (tip.IsShowing)
            {
                if (tip.ToolTip.BackgroundColor == "#5F9EA0")
                {
                    tip.Hide();
                }
            }

            // The leave is also reported as this control's own MouseLeave.
            base.OnMouseLeave(e);
        }

        private void EditControl_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // A double-click selects the whole number, which is easier than selecting one segment
            // between the literals.
            tbGLNumber.SelectAll();
        }
        #endregion

        #region BEditAndLookupBase Overrides
        /// <summary>
        /// Returns the TextBox that is used as the BEditAndLookup editor.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Control EditControl
        {
            // The base class edits, binds and validates through this masked box.
            get { return tbGLNumber; }
        }

        /// <summary>
        /// Subclasses return true to keep the lookup button even when GL is not linked.
        /// OnVisibleChanged checks this before disabling.
        /// </summary>
        protected virtual bool ShouldNeverDisableLookup()
        {
            return false;
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            // In the designer only the base behaviour runs, because the code below reads global
            // settings.
            if (ControlTools.DesignMode())
            {
                base.OnVisibleChanged(e);
                return;
            }

            // A newly created delegate for the same method and target compares equal. This detects
            // Falcon handlers installed on an earlier visit and removes all three, so turning the
            // setting off takes effect the next time the control is shown.
            if (OnGetSearchResults == new OnGetSearchResultsDelegate(FalconOnGetSearchResults))
            {
                OnGetSearchResults = null;
                OnIsValidValue = null;
                OnGetSearchDialogHeaderText = null;
            }

            // The setup below runs only when the control becomes visible and is not being
            // detached.
            if (this.Visible && !DetachingControl)
            {
                // The cache is cleared so that project-object answers are read again each time the
                // control is shown.
                DictProjectHasProjectObjects.Clear();
                //Specific to Falcon Financials
                if (ApplicationGlobal.ApplicationDatabaseSettings.UseFalconFinancials)
                {
                    OnGetSearchResults = FalconOnGetSearchResults;
                    OnIsValidValue = FalconOnIsValidValue;
                    OnGetSearchDialogHeaderText = FalconOnGetSearchDialogHeaderText;

                    // In Falcon mode the lookup is always enabled. The flag is cleared because
                    // this was not an automatic disable by this code.
                    if (this.DisableLookup)
                    {
                        this.DisableLookup = false;
                        _ChangedDisableLookup = false;
                    }
                }
                else if (EditingControlDataGridView == null)
                {
                    // Only for controls outside a grid: the lookup is switched on or off to match
                    // whether a GL connection exists and the application is linked to GL.
                    DatabaseConnectionInformation connectionInfo =
                        ExternalApplicationObjects.GetGLConnectionInfo(
                            ApplicationGlobal.ApplicationDatabaseSettings);

                    if (connectionInfo != null && ApplicationGlobal.ApplicationDatabaseSettings.IsLinkedToProgram(
                        ApplicationType.GeneralLedger))
                    {
                        // The lookup is re-enabled only if this code turned it off earlier. A
                        // lookup disabled by a designer property stays off.
                        if (this.DisableLookup && _ChangedDisableLookup)
                        {
                            this.DisableLookup = false;
                            _ChangedDisableLookup = false;
                        }
                    }
                    else
                    {
                        // When GL is not linked, the lookup is disabled unless a subclass opts
                        // out, and the change is remembered so a later visit can undo it.
                        if (this.DisableLookup == false && !ShouldNeverDisableLookup())
                        {
                            _ChangedDisableLookup = true;
                            this.DisableLookup = true;
                        }
                    }

                    if (ApplicationGlobal.ApplicationConstants.ApplicationType == ApplicationType.GeneralLedger)
                    {
                        try
                        {
                            // Walks up the parents, jumping from a top-level BRALANORForm to its
                            // Owner, so a control in a dialog owned by report options is found as
                            // well. Inside report options the user's access filters are always on.
                            // Any error during the walk leaves the filters as they were.
                            Control parentControl = this;
                            bool inReportOptions = false;
                            while (parentControl != null)
                            {
                                if (parentControl is ReportOptionsBaseForm)
                                {
                                    inReportOptions = true;
                                    break;
                                }
                                else if (parentControl.Parent == null && parentControl is BRALANORForm
                                    && (parentControl as BRALANORForm).Owner != null)
                                {
                                    parentControl = (parentControl as BRALANORForm).Owner;
                                }
                                else
                                {
                                    parentControl = parentControl.Parent;
                                }
                            }
                            if (inReportOptions)
                            {
                                this.UseAccessFilters = true;
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
                // The mask, lookup table and size are reapplied from the current global GL format
                // every time the control is shown.
                SetMaskBasedOnInputType();
            }
            base.OnVisibleChanged(e);
        }

        public override void OnLookupClick()
        {
            // Without a GL connection, and outside Falcon mode, the user gets the not-linked error
            // instead of a lookup.
            if (GLConnectionInfo == null && !ApplicationGlobal.ApplicationDatabaseSettings.UseFalconFinancials)
            {
                NotLinkToGLError.Show();
                return;
            }
            base.OnLookupClick();
        }

        protected override void OnGetLookupWhereClause(out string whereClause)
        {
            // The base clause comes first. Each piece added here is joined with " AND ", and only
            // when something is already present.
            base.OnGetLookupWhereClause(out whereClause);

            // Without access filters, only the table view's own WhereClause is added. With access
            // filters on and a segment input type, that clause is not added at all.
            if (!UseAccessFilters)
            {
                if (this.TableViewInformation != null &&
                    !string.IsNullOrEmpty(this.TableViewInformation.WhereClause))
                {
                    if (!string.IsNullOrEmpty(whereClause))
                    {
                        whereClause = whereClause + " AND ";
                    }
                    whereClause = whereClause + this.TableViewInformation.WhereClause;
                }
                return;
            }

            // The user's access object is built from the admin connection, the current username
            // and the budget-entry flag.
            UserGLNumberSecurityAccess securityAccess
                = new UserGLNumberSecurityAccess(
                    ApplicationGlobal.ApplicationDatabaseSettings,
                    ApplicationGlobal.DatabaseSettings.AdminConnectionInformation,
                    ApplicationGlobal.User.Username,
                    UseBudgetEntryFilters);

            // At most one of the five InputType blocks matches. Judging from the blocks, the four
            // flags passed to GetAccessWhereClause select fund, department, account and project in
            // that order.
            if (InputType == GLInputType.Department)
            {
                string restrictAccessFilters =
                    securityAccess.GetAccessWhereClause(
                        _TableName, false, true, false, false);
                if (!string.IsNullOrEmpty(restrictAccessFilters))
                {
                    if (!string.IsNullOrEmpty(whereClause))
                    {
                        whereClause = whereClause + " AND ";
                    }
                    whereClause = whereClause + restrictAccessFilters;
                }
            }
            if (InputType == GLInputType.Fund)
            {
                string restrictAccessFilters =
                    securityAccess.GetAccessWhereClause(
                        _TableName, true, false, false, false);
                if (!string.IsNullOrEmpty(restrictAccessFilters))
                {
                    if (!string.IsNullOrEmpty(whereClause))
                    {
                        whereClause = whereClause + " AND ";
                    }
                    whereClause = whereClause + restrictAccessFilters;
                }
            }
            if (InputType == GLInputType.Account)
            {
                string restrictAccessFilters =
                    securityAccess.GetAccessWhereClause(
                        _TableName, false, false, true, false);
                if (!string.IsNullOrEmpty(restrictAccessFilters))
                {
                    if (!string.IsNullOrEmpty(whereClause))
                    {
                        whereClause = whereClause + " AND ";
                    }
                    whereClause = whereClause + restrictAccessFilters;
                }
            }
            if (InputType == GLInputType.Project)
            {
                string restrictAccessFilters =
                    securityAccess.GetAccessWhereClause(
                        _TableName, false, false, false, true);
                if (!string.IsNullOrEmpty(restrictAccessFilters))
                {
                    if (!string.IsNullOrEmpty(whereClause))
                    {
                        whereClause = whereClause + " AND ";
                    }
                    whereClause = whereClause + restrictAccessFilters;
                }
            }
            // For whole GL numbers, all four segment restrictions apply, then the table view
            // clause is added.
            if (InputType == GLInputType.GLNumber)
            {   
                string restrictAccessFilters =
                    securityAccess.GetAccessWhereClause(
                        _TableName, true, true, true, true);
                if (!string.IsNullOrEmpty(restrictAccessFilters))
                {
                    if (!string.IsNullOrEmpty(whereClause))
                    {
                        whereClause = whereClause + " AND ";
                    }
                    whereClause = whereClause + restrictAccessFilters;
                }

                if (this.TableViewInformation != null &&
                    !string.IsNullOrEmpty(this.TableViewInformation.WhereClause))
                {
                    if (!string.IsNullOrEmpty(whereClause))
                    {
                        whereClause = whereClause + " AND ";
                    }
                    whereClause = whereClause + this.TableViewInformation.WhereClause;
                }

                // With fund, department and account included but project excluded, only GL rows
                // whose project column is empty are offered.
                if (IncludeAllFields && !IncludeProject)
                {
                    if (!string.IsNullOrEmpty(whereClause))
                    {
                        whereClause = whereClause + " AND ";
                    }

                    LorreviaProvider bProvider =
                        LorreviaProviderFactory.GetProvider(GLConnectionInfo.DBType);
                    whereClause = whereClause + bProvider.DelimitEqual(
                        "GL_GeneralLedger", "project", string.Empty);
                }
            }
        }

        /// <summary>
        /// When inactive numbers are not allowed, a row whose inactive column is true is rejected
        /// before the base check runs. The column name comes from TableInformationDictionary, and
        /// tables without one skip the check.
        /// </summary>
        protected override bool VerifyRecordIsValid(DataRow record)
        {
            //If we don't allow inactive, we need to check this row
            if (!AllowInactiveGLNumbers && record != null)
            {
                string inactiveField = string.Empty;

                if (ApplicationGlobal.TableInformationDictionary.ContainsKey(TableName))
                {
                    inactiveField = ApplicationGlobal.TableInformationDictionary[TableName].InactiveFieldName;
                }
                //if they have inactive linked
                if (!string.IsNullOrEmpty(inactiveField) && record.Table.Columns.Contains(inactiveField))
                {
                    if (DataTools.ToType<bool>(record[inactiveField]))
                    {
                        return false;
                    }
                }
            }

            return base.VerifyRecordIsValid(record);
        }

        /// <summary>
        /// Whole-record mode is used when all of fund, department and account are included or the
        /// input is a single segment. Otherwise the else branch looks up each included segment
        /// separately and joins the results.
        /// </summary>
        protected override bool GetLookupResults(out string resultString, out DataRow resultRow)
        {
            resultString = string.Empty;
            resultRow = null;

            if (IncludeAllFields || InputType != GLInputType.GLNumber)
            {
                SearchResultsReturnType lookupResult = null;
                // Lookup is repeated until the user cancels, selects nothing, or selects an active
                // row. Picking an inactive row while they are not allowed shows an error and opens
                // the lookup again. _inGetLookupResults is reset in finally even if Lookup throws.
                while (true)
                {
                    try
                    {
                        _inGetLookupResults = true;
                        lookupResult = Lookup();
                    }
                    finally
                    {
                        _inGetLookupResults = false;
                    }
                    //Stop looping if the user cancelled, it wasn't selected or if they want to allow
                    //inactive GL #s.
                    if (AllowInactiveGLNumbers || lookupResult.UserCancelledSearch
                        || !lookupResult.RecordSelected || lookupResult.SelectedRow == null)
                    {
                        break;
                    }

                    string inactiveField = string.Empty;

                    if (ApplicationGlobal.TableInformationDictionary.ContainsKey(TableName))
                    {
                        inactiveField = ApplicationGlobal.TableInformationDictionary[TableName].InactiveFieldName;
                    }
                    //if they don't have inactive linked, then exit the loop
                    if (string.IsNullOrEmpty(inactiveField) || !lookupResult.SelectedRow.Table.Columns.Contains(
                        inactiveField))
                    {
                        break;
                    }
                    //ok, they have inactive linked
                    if (!DataTools.ToType<bool>(lookupResult.SelectedRow[inactiveField]))
                    {
                        break;
                    }
                    BMessageBox.ShowError("You may not select an inactive GL Number.");
                    //Ok, the user selected an inactive and we don't allow it
                    //start the loop again
                }

                if (!CheckSearchResults(lookupResult))
                {
                    return false;
                }

                if (lookupResult.SelectedRow != null)
                {
                    resultString = lookupResult.SelectedRow[this.ResultField].ToString();
                }
                else
                {
                    resultString = string.Empty;
                }
                resultRow = lookupResult.SelectedRow;

                // Starts from one match. CheckForGrantsAssociatedWithGLNumber adds 2 when any
                // active grant visible to the user is linked to the number, so 1 becomes 3 and the
                // grant prompt below runs.
                int matchCount =
                    CheckForGrantsAssociatedWithGLNumber(1, true, resultString);

                if (matchCount > 1)
                {
                    // The grant prompt is skipped only when the lookup button was clicked inside a
                    // grid. If the prompt returns false, the result is cleared.
                    if (!clickedLookup || EditingControlDataGridView == null)
                    {
                        if (!HandlePromptGrantAfterLoadingGLNumber(ref resultRow, resultString))
                        {
                            resultString = string.Empty;
                            resultRow = null;
                            return false;
                        }
                    }
                }

                // matchCount == 1 here means no grant is linked. The fund's
                // requireGrantAssociationEvenIfNoGrants flag is then read for the selected number.
                if (UseGrants() && matchCount == 1 && InputType == GLInputType.GLNumber)
                {
                    #region Grant Check
                    DatabaseConnectionInformation connInfo = GLConnectionInfo;
                    LorreviaProvider bProvider =
                        LorreviaProviderFactory.GetProvider(connInfo.DBType);

                    string whereClause =
                        bProvider.DelimitEqual("GL_GeneralLedger", "glNumber",
                        resultString);

                    string sqlCommand =
                        @"SELECT requireGrantAssociationEvenIfNoGrants FROM " +
                        "GL_Funds LEFT JOIN GL_GeneralLedger " +
                        "on GL_GeneralLedger.fund = GL_Funds.fund";

                    sqlCommand += " WHERE " + whereClause;

                    bool requireGrantAssoc =
                        DataTools.ExecuteScalar(connInfo, sqlCommand)
                        .ToType<bool>();

                    if (requireGrantAssoc)
                    {
                        string grantColumnName = GetGrantCodeColumnName();
                            // The number is rejected only when no grant code is set or stored and
                            // the control has a grant column or a GetGrantCodeForControl delegate
                            // to hold one. Without either, the requirement is not enforced.
                            if (InputType == GLInputType.GLNumber
                                && GLConnectionInfo != null
                                && string.IsNullOrEmpty(_GrantCode)
                                && string.IsNullOrEmpty(_StoredGrantCode)
                                && (!string.IsNullOrEmpty(grantColumnName)
                                || GetGrantCodeForControl != null))
                            {
                                BMessageBox.Show("The general ledger number '"
                                    + resultString
                                + "' may not be used because it is not associated with a grant and it's fund requires grant associations", "No Valid Grant For General Ledger Number",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);

                                resultString = string.Empty;

                                resultRow = null;

                                return false;
                            }
                    }
                    #endregion
                }
            }
            else
            {
                // A copy of the global format is narrowed to the included segments, so parsing and
                // re-assembly match the mask that GetCustomMask built.
                GLFormat glFormat = new GLFormat();

                glFormat.String = ApplicationGlobal.ApplicationDatabaseSettings.GLFormat.String;

                glFormat.String = glFormat.GetCustomDisplayString(
                    IncludeFund, IncludeDepartment, IncludeAccount, IncludeProject);

                string foundFund = string.Empty;
                string foundDepartment = string.Empty;
                string foundAccount = string.Empty;
                string foundProject = string.Empty;

                string text = tbGLNumber.Text;

                glFormat.ParseGLNumber(text, out foundFund, out foundDepartment, out foundAccount, out foundProject);

                //Prompt the user with the lookup forms in event they enter a non-existant GL Number
                SearchResultsReturnType lookupResult = null;
                // A segment is looked up when its typed value does not exist or the lookup button
                // was clicked. SetTableBasedOnInputType points TableName and ResultField at that
                // segment's table, and they stay there until SetMaskBasedOnInputType resets them.
                if (IncludeFund)
                {
                    if (!IsValidPart(GLFormatPart.Fund, foundFund)
                        || clickedLookup)
                    {
                        SetTableBasedOnInputType(GLInputType.Fund);
                        lookupResult = Lookup();
                        if (!CheckSearchResults(lookupResult))
                        {
                            return false;
                        }
                        // If the user closes the lookup without a row, the whole result is cleared
                        // and true is returned, so no half-built number is written.
                        if (lookupResult.SelectedRow != null)
                        {
                            foundFund = lookupResult.SelectedRow[this.ResultField].ToString();
                        }
                        else
                        {
                            resultString = string.Empty;
                            return true;
                        }
                    }
                }
                if (IncludeDepartment)
                {
                    if (!IsValidPart(GLFormatPart.Department, foundDepartment)
                        || clickedLookup)
                    {
                        SetTableBasedOnInputType(GLInputType.Department);
                        lookupResult = Lookup();
                        if (!CheckSearchResults(lookupResult))
                        {
                            return false;
                        }
                        if (lookupResult.SelectedRow != null)
                        {
                            foundDepartment = lookupResult.SelectedRow[this.ResultField].ToString();
                        }
                        else
                        {
                            resultString = string.Empty;
                            return true;
                        }

                    }
                }
                if (IncludeAccount)
                {
                    if (!IsValidPart(GLFormatPart.Account, foundAccount)
                        || clickedLookup)
                    {
                        SetTableBasedOnInputType(GLInputType.Account);
                        lookupResult = Lookup();
                        if (!CheckSearchResults(lookupResult))
                        {
                            return false;
                        }
                        if (lookupResult.SelectedRow != null)
                        {
                            foundAccount = lookupResult.SelectedRow[this.ResultField].ToString();
                        }
                        else
                        {
                            resultString = string.Empty;
                            return true;
                        }
                    }
                }
                // Project is looked up only when the GL format defines a project segment. When
                // nothing is selected, foundProject keeps the typed value.
                if (IncludeProject && glFormat.Project.Length > 0)
                {
                    if (!IsValidPart(GLFormatPart.Project, foundProject)
                        || clickedLookup)
                    {
                        SetTableBasedOnInputType(GLInputType.Project);
                        lookupResult = Lookup();
                        if (lookupResult.SelectedRow != null && CheckSearchResults(lookupResult))
                        {
                            foundProject = lookupResult.SelectedRow[this.ResultField].ToString();
                        }
                        // this is so we can clear out the project number if it is not included, before all the project objects were cleared
                        else if (this.InputType == GLInputType.Project)
                        {
                            resultString = string.Empty;
                            return true;
                        }
                    }
                }
                resultString = string.Empty;
                // The four parts are reassembled in the narrowed format's layout, which becomes
                // the looked-up value.
                resultString = glFormat.SetGLNumber(foundFund, foundDepartment, foundAccount, foundProject);
            }
            return true;
        }

        public override bool IsValidValue(out DataRow record, out int matchCount)
        {
            // The counts and the record are reset first so that early returns report no matches.
            grantMatchCount = 0;
            matchCount = 0;
            record = null;

            if (selectingGLNumberFromList)
            {
                return true;
            }

            // An empty entry is always valid.
            if (tbGLNumber.MaskedTextProvider == null || tbGLNumber.MaskedTextProvider.LastAssignedPosition < 0)
            {//Display empty, allow
                return true;
            }
            // In segment mode CheckValue validates each part directly, with balloon tips
            // suppressed.
            if (InputType == GLInputType.GLNumber && !IncludeAllFields)
            {
                return CheckValue(true);
            }

            bool retVal = false;

            // Without GL linkage and outside Falcon, no database check is possible. Editing pads
            // the value and accepts it, and otherwise the typed length decides.
            if (GLConnectionInfo == null && !ApplicationGlobal.ApplicationDatabaseSettings.UseFalconFinancials)
            {
                GLFormat format = ApplicationGlobal.ApplicationDatabaseSettings.GLFormat;

                if (EditMode)
                {
                    // This means we have finished editing the cell
                    string text = tbGLNumber.Text;

                    // In the ending branch here and below, the text must be at least two
                    // characters past the base mask. For example, with base "000-000-000" (11) and
                    // ending ".0000", the text "101-200-300." (12) is not padded, but
                    // "101-200-300.1" (13) is padded to "101-200-300.1000".
                    if (!NeverPadGLNumbers)
                    {
                        if (text.Length < tbGLNumber.MaskWithoutEnding.Length)
                        {
                            if (this.InputType == GLInputType.GLNumber || this.InputType == GLInputType.Project)
                            {
                                //If we are in the middle of typing and part of the optional ending exists
                                //Pad the unit the end of the mask
                                if (text.Length != 0 && tbGLNumber.MaskedTextProvider != null)
                                {
                                    text = PadGLNumber();
                                    tbGLNumber.Mask = tbGLNumber.MaskWithoutEnding;
                                }
                            }
                        }
                        else if (text.Length < tbGLNumber.Mask.Length
                            && text.Length > tbGLNumber.MaskWithoutEnding.Length + 1
                            && this.InputType == GLInputType.GLNumber)
                        {
                            //We are currently filling in the optional ending so simply pad the optional ending part
                            if (text.Length != 0 && tbGLNumber.MaskedTextProvider != null)
                            {
                                tbGLNumber.Text = PadGLNumber();
                            }
                        }
                    }
                    return true;
                }

                // Outside editing, the value is valid once typing has reached past the mask
                // without project, or when the mask is full.
                if ((tbGLNumber.MaskedTextProvider != null
                    && tbGLNumber.MaskedTextProvider.LastAssignedPosition >= format.MaskWithoutProject.Length)
                    || tbGLNumber.MaskFull)
                {
                    return true;
                }
                return false;
            }
            else if (EditMode)
            {
                // Trailing separators are trimmed so that the length comparisons below count only
                // typed characters.
                string text = tbGLNumber.Text.TrimEnd(new char[] { '-' });

                text = text.TrimEnd(new char[] { '.' });
                
                if (!NeverPadGLNumbers)
                {
                    if (text.Length < tbGLNumber.MaskWithoutEnding.Length)
                    {
                        if (this.InputType == GLInputType.GLNumber || this.InputType == GLInputType.Project)
                        {
                            //If we are in the middle of typing and part of the optional ending exists
                            //Pad the unit the end of the mask
                            if (text.Length != 0 && tbGLNumber.MaskedTextProvider != null)
                            {
                                tbGLNumber.Text = PadGLNumber();
                                tbGLNumber.Mask = tbGLNumber.MaskWithoutEnding;
                            }
                        }
                    }
                    else if (text.Length < tbGLNumber.Mask.Length
                        && text.Length > tbGLNumber.MaskWithoutEnding.Length + 1
                        && this.InputType == GLInputType.GLNumber)
                    {
                        //We are currently filling in the optional ending so simply pad the optional ending part
                        if (text.Length != 0 && tbGLNumber.MaskedTextProvider != null)
                        {
                            tbGLNumber.Text = PadGLNumber();
                        }
                    }
                }
            }

            // The base class runs the real record lookup and supplies the record and the match
            // count.
            retVal = base.IsValidValue(out record, out matchCount);

            // The project and grant match checks run only with the user's
            // ShowMultipleGLResultsWithProjects setting on, no grant picked with G, and outside
            // the application types listed here.
            if (ApplicationGlobal.UserApplicationSettings.ShowMultipleGLResultsWithProjects
                && string.IsNullOrEmpty(_GrantCode)
                && ApplicationGlobal.ApplicationConstants.ApplicationType != ApplicationType.AccountsReceivable
                && ApplicationGlobal.ApplicationConstants.ApplicationType != ApplicationType.BankReconciliation
                && ApplicationGlobal.ApplicationConstants.ApplicationType != ApplicationType.LaborDollarDistribution

                && ApplicationGlobal.ApplicationConstants.ApplicationType != ApplicationType.CashReceipting
                && ApplicationGlobal.ApplicationConstants.ApplicationType != ApplicationType.Administration)
            {
                #region Check whether we should display the lookup since there is more than one match based off project
                // Counting needs a valid full-length GL number, a GL connection and a table view.
                if (retVal && InputType == GLInputType.GLNumber && GLConnectionInfo != null
                    && tbGLNumber.Text.Length >= tbGLNumber.MaskWithoutEnding.Length
                    && this.TableViewInformation != null)
                {
                    // The count is skipped when the format has no project segment, or when the
                    // table view already has its own filter.
                    if (!string.IsNullOrEmpty(ApplicationGlobal.ApplicationDatabaseSettings.GLFormat.Project)
                        //We ignore All Fields, because we don't know if project is included.
                        && string.IsNullOrEmpty(this.TableViewInformation.WhereClause))
                    {
                        string minMask = tbGLNumber.TextMinimumMask;

                        DatabaseConnectionInformation connInfo = GLConnectionInfo;
                        LorreviaProvider bProvider =
                            LorreviaProviderFactory.GetProvider(connInfo.DBType);

                        // A prefix match counts every project variant of the typed number. For
                        // example, "101-200-300" becomes LIKE '101-200-300%', and single quotes
                        // are doubled.
                        string whereClause =
                            bProvider.DelimitColumn(this.TableName, this.ResultField) + " LIKE '" + minMask.Replace("'", "''") + "%'";

                        if (!string.IsNullOrEmpty(this.TableViewInformation.InactiveFieldName) &&
                            this.TableViewInformation.TableInformation.IndexColumns.ContainsKey(
                            this.TableViewInformation.InactiveFieldName))
                        {
                            // Inactive rows are hidden unless the user's HideInactiveRowsInTable
                            // setting for this table says otherwise. The filter is added only when
                            // the table view's inactive field is an index column, and it tests a
                            // column literally named inactive.
                            bool hideInactiveRows = true;
                            if (ApplicationGlobal.UserDatabaseSettings.HideInactiveRowsInTable
                                .ContainsKey(this.TableViewInformation.TableName))
                            {
                                hideInactiveRows =
                                    ((Hashtable)ApplicationGlobal.UserDatabaseSettings.HideInactiveRowsInTable)[
                                    this.TableViewInformation.TableName].ToType<bool>();
                            }
                            if (hideInactiveRows)
                            {
                                whereClause = whereClause + " AND inactive = 0 ";
                            }
                        }
                        string extraWhereClause = string.Empty;
                        // The same access and table-view clauses used by the lookup are added, so
                        // the count matches what the picker would list.
                        OnGetLookupWhereClause(out extraWhereClause);
                        if (!string.IsNullOrEmpty(extraWhereClause))
                        {
                            whereClause = whereClause + " AND ( " + extraWhereClause + " )";
                        }
                        try
                        {
                            int recordCount = 0;

                            // With project excluded the count stays 0, so matchCount becomes 0
                            // rather than the base value.
                            if (IncludeProject)
                            {
                                recordCount = DataTools.GetRecordCount(connInfo, TableName, whereClause);
                            }

                            matchCount = recordCount;

                            // The base class may now show the list of matching rows instead of
                            // accepting the first one.
                            ShowSearchResultsIfMultipleRowsMatchValid = true;
                        }
                        catch (Exception)
                        {
                            // A failed count query makes the value invalid.
                            return false;
                        }
                    }
                }

                // We need to do the grants as well, since we are now okay - show matches
                // we need to show the grant if this GL number is associated with more than 1 grant
                matchCount =
                    CheckForGrantsAssociatedWithGLNumber(matchCount, retVal);

                // matchCount == 1 means a single GL row and no linked grants, because grants would
                // have added 2. If the fund still requires a grant association, an error balloon
                // is shown and the value is rejected.
                if (UseGrants() && matchCount == 1 && InputType == GLInputType.GLNumber)
                {
                    #region Grant Check
                    DatabaseConnectionInformation connInfo = GLConnectionInfo;
                    LorreviaProvider bProvider =
                        LorreviaProviderFactory.GetProvider(connInfo.DBType);

                    string glNumber = tbGLNumber.TextMinimumMask;
                    string whereClause =
                        bProvider.DelimitEqual("GL_GeneralLedger", "glNumber",
                        glNumber);

                    string sqlCommand =
                        @"SELECT requireGrantAssociationEvenIfNoGrants FROM " +
                        "GL_Funds LEFT JOIN GL_GeneralLedger " +
                        "on GL_GeneralLedger.fund = GL_Funds.fund";

                    sqlCommand += " WHERE " + whereClause;

                    bool requireGrantAssoc =
                        DataTools.ExecuteScalar(connInfo, sqlCommand)
                        .ToType<bool>();

                    if (requireGrantAssoc)
                    {
                        BalloonTip.Show(tbGLNumber,
                            "Error", "The general ledger number '"
                            + glNumber
                            + "' may not be used because it is not associated with a grant and it's fund requires grant associations");

                        return false;
                    }

                    #endregion
                }
                #endregion
            }
            else
            {
                // With the setting off or an excluded application, multiple matches are never
                // listed.
                ShowSearchResultsIfMultipleRowsMatchValid = false;
            }

            if (record != null)
            {
                // So this is here for the Database Form so that when a user selects a GL Number from the Lookup
                // the grant code is also associated with the GL Number, because if the grant can contain more than
                // one GL Number, the lookup should be done before they save so that the user can select which grant
                // they would like to have associated with the GL Number, since they have already entered a GrantCode,
                // the GrantCode should remain if it is valid, however I used the same validation as the GL Number field
                if (!string.IsNullOrEmpty(_GrantCode) || !string.IsNullOrEmpty(_StoredGrantCode))
                {
                    // The column is added to the record's table when missing, so later steps can
                    // read grantCode from any loaded record.
                    if (!record.Table.Columns.Contains("grantCode"))
                    {
                        record.Table.Columns.Add("grantCode", typeof(String));
                    }
                    if (!string.IsNullOrEmpty(_GrantCode))
                    {
                        record["grantCode"] = _GrantCode;
                    }
                    else
                    {
                        string textIWant = tbGLNumber.Text.TrimEnd(new char[] {'-'});
                        textIWant = textIWant.TrimEnd(new char[] { '.' });

                        if (textIWant == this._GLNumberForStoredGrantCode)
                        {
                            record["grantCode"] = this._StoredGrantCode;
                        }
                    }
                    _StoredGrantCode = string.Empty;
                }
            }
            return retVal;
        }

        private int CheckForGrantsAssociatedWithGLNumber(int matchCount, bool isValid)
        {
            // Passing null makes the grant check read the number from the text box.
            return CheckForGrantsAssociatedWithGLNumber(matchCount, isValid, null);
        }

        private int CheckForGrantsAssociatedWithGLNumber(int matchCount, bool isValid, string glNumber)
        {
            // Returns matchCount unchanged unless grants are in use and the value is a valid GL
            // number with a GL connection and a place to store a grant. A number that already has
            // a picked or stored grant code is also left alone.
            if (!UseGrants())
            {
                return matchCount;
            }

            string grantColumnName = GetGrantCodeColumnName();
            if (isValid
                && InputType == GLInputType.GLNumber
                && GLConnectionInfo != null
                && string.IsNullOrEmpty(_GrantCode)
                && string.IsNullOrEmpty(_StoredGrantCode)
                && (!string.IsNullOrEmpty(grantColumnName)
                || GetGrantCodeForControl != null))

            {
                #region Grant Check
                try
                {
                    if (glNumber == null)
                    {
                        // The minimum text is trimmed of trailing '-' and '.', so "101-200-300."
                        // is counted as "101-200-300".
                        glNumber = tbGLNumber.TextMinimumMask.TrimEnd(new char[] { '-' }).TrimEnd(new char[] { '.' });
                    }

                    DatabaseConnectionInformation connInfo = GLConnectionInfo;
                    LorreviaProvider bProvider =
                        LorreviaProviderFactory.GetProvider(connInfo.DBType);

                    string whereClause =
                        bProvider.DelimitEqual("GrantGLNumbers", "glNumber",
                        glNumber);

                    // Only grants with status 0 count, further limited by the user's grant access.
                    whereClause += " AND " + bProvider.DelimitEqual("GL_Grants", "status", 0);

                    string userWhereClause = GetRestrictedGrantUserWhereClause();
                    if (!string.IsNullOrEmpty(userWhereClause))
                    {
                        whereClause += " AND " + userWhereClause;
                    }

                    string sqlCommand =
                        @"SELECT count(GrantGLNumbers.id) FROM " +
                        "GrantGLNumbers LEFT JOIN GL_Grants " +
                        "on GL_Grants.id = GrantGLNumbers.grantID ";

                    sqlCommand += " WHERE " + whereClause;

                    grantMatchCount =
                        DataTools.ExecuteScalar(connInfo, sqlCommand)
                        .ToType<int>();

                    if (grantMatchCount > 0)
                    {
                        // Adding 2 pushes any count above 1, which is the threshold
                        // GetLookupResults uses for the grant prompt. For example, 1 becomes 3.
                        matchCount = matchCount + 2;
                    }
                    // This is set even when no grant matched. Any query error is swallowed and
                    // leaves matchCount as it was.
                    ShowSearchResultsIfMultipleRowsMatchValid = true;
                }
                catch (Exception)
                {
                }
                #endregion
            }

            return matchCount;
        }

        private string GetGrantCodeColumnName()
        {
            // The column name comes from the Text binding, or, inside a grid, from the current GL
            // or multi-control column's DataPropertyName.
            string controlColumnName =
                GetEditingControlTextBinding()?.BindingMemberInfo.BindingField;

            if (string.IsNullOrEmpty(controlColumnName))
            {
                //Could be the datagridview
                if (EditingControlDataGridView != null)
                {
                    if (EditingControlDataGridView.CurrentCell != null)
                    {
                        if (EditingControlDataGridView.Columns[EditingControlDataGridView.CurrentCell.ColumnIndex]
                            is DataGridViewGLNumberColumn)
                        {
                            DataGridViewGLNumberColumn gridCell =
                                EditingControlDataGridView.Columns[EditingControlDataGridView.CurrentCell.ColumnIndex]
                                as DataGridViewGLNumberColumn;
                            controlColumnName = gridCell.DataPropertyName;
                        }
                        else if (EditingControlDataGridView.Columns[EditingControlDataGridView.CurrentCell.ColumnIndex]
                            is DataGridViewBMultiControlColumn)
                        {
                            DataGridViewBMultiControlColumn gridCell =
                                EditingControlDataGridView.Columns[EditingControlDataGridView.CurrentCell.ColumnIndex]
                                as DataGridViewBMultiControlColumn;
                            controlColumnName = gridCell.DataPropertyName;
                        }
                    }
                }
            }

            if (string.IsNullOrEmpty(GrantCodeColumnName) && string.IsNullOrEmpty(controlColumnName))
            {
                return string.Empty;
            }

            // We create a data row, and get the data row based off editing control
            DataRow boundDataRow = GetBoundDataRow();
            // A column name is returned only when the bound row's table really contains it, so
            // callers can write to it without checking again.
            if (boundDataRow == null)
            {
                return string.Empty;
            }

            if (!string.IsNullOrEmpty(GrantCodeColumnName)
                && boundDataRow.Table.Columns.Contains(GrantCodeColumnName))
            {
                return GrantCodeColumnName;
            }
            // The derived name is the bound column plus "GrantCode". For example, a field bound to
            // "expenseGL" uses "expenseGLGrantCode".
            if (!string.IsNullOrEmpty(controlColumnName)
                && boundDataRow.Table.Columns.Contains(controlColumnName + "GrantCode"))
            {
                return controlColumnName + "GrantCode";
            }

            return string.Empty;
        }

        /// <summary>
        /// Returning true accepts the row, possibly replaced by one the user picked. Returning
        /// false means the user cancelled, and the text is cleared.
        /// </summary>
        protected override bool ShowMultipleResultsMatchingValid(ref DataRow row,
            string previousValue)
        {
            if (this.InputType != GLInputType.GLNumber
                || this.GLConnectionInfo == null
                || tbGLNumber.Text.Length < tbGLNumber.MaskWithoutEnding.Length
                || this.TableViewInformation == null)
            {
                return true;
            }

            // Nothing to choose when the format has no project segment and no grants matched.
            if (string.IsNullOrEmpty(ApplicationGlobal.ApplicationDatabaseSettings.GLFormat.Project) &&
                grantMatchCount == 0)
            {
                return true;
            }

            // Were not in the correct spot when the user clicked the lookup button
            // This could be however they could hit ok most likely see how that happens...
            if (_inGetLookupResults)
            {
                return true;
            }

            DataRow manualLookedupRow = null;
            // When a record was just loaded, only a grant prompt can apply. Otherwise either the
            // grant prompt or a filtered lookup runs.
            if (lastLoadedRecord != null)
            {
                manualLookedupRow = lastLoadedRecord;
                if (grantMatchCount > 0)
                {
                    return HandlePromptGrantAfterLoadingGLNumber(ref row, previousValue);
                }
            }
            else
            {
                //ok first off we need to know whether this there is more than one for this interface
                if (grantMatchCount > 0)
                {
                    return HandlePromptGrantAfterLoadingGLNumber(ref row, previousValue);
                }
                else
                {
                    string previousWhereClause = string.Empty;
                    if (this.TableViewInformation != null)
                    {
                        LorreviaProvider bProvider =
                            LanbeLia.Data.SqlClient.LorreviaProviderFactory.GetProvider();
                        string whereClause =
                            bProvider.DelimitColumn(this.TableName, this.ResultField) + " LIKE '"
                            + GetEditControlLookupValue().Replace("'", "''") + "%'";

                        // The shared table view's WhereClause is narrowed with a prefix match on
                        // the typed value, and the finally block below restores it, so other
                        // lookups on the same table are unaffected.
                        previousWhereClause = this.TableViewInformation.WhereClause;

                        if (!string.IsNullOrEmpty(this.TableViewInformation.WhereClause))
                        {
                            this.TableViewInformation.WhereClause = "( " + this.TableViewInformation.WhereClause
                                + " ) AND " + whereClause;
                        }
                        else
                        {
                            this.TableViewInformation.WhereClause = whereClause;
                        }
                    }
                    try
                    {
                        // This should only be false if they hit cancel
                        if (!DoLookup(previousValue, out manualLookedupRow))
                        {
                            // On cancel inside a grid that is not editing, the cell edit is
                            // restarted and focus returned before the text is cleared.
                            if (EditingControlDataGridView != null)
                            {
                                if (EditingControlDataGridView.EditingControl == null)
                                {
                                    EditingControlDataGridView.BeginEdit(true);

                                    base.Select();
                                    this.Focus();
                                }

                            }
                            EditControl.Text = string.Empty;
                            ClearInvalidResultControl();
                            return false;
                        }
                    }
                    finally
                    {
                        if (this.TableViewInformation != null)
                        {
                            this.TableViewInformation.WhereClause = previousWhereClause;
                        }
                    }
                }
            }

            // The caller receives the row the user picked in the filtered lookup, or the last
            // loaded record.
            row = manualLookedupRow;

            return true;
        }

        /// <summary>
        /// Expects a row with a glNumber column. It always returns true, even when the user
        /// cancels, in which case the grant code is written as empty. Validation is suppressed
        /// while the dialog is open, and any stored grant is discarded once a code is chosen.
        /// </summary>
        private bool HandlePromptGrantAfterLoadingGLNumber(ref DataRow row, string previousValue)
        {
            //So we add a row to the data
            if (!row.Table.Columns.Contains("grantCode"))
            {
                row.Table.Columns.Add("grantCode", typeof(string));
            }

            try
            {
                selectingGLNumberFromList = true;
                string grantCode = SelectGrantCodeFromList(row["glNumber"].ToType<string>());
                row["grantCode"] = grantCode;
                _StoredGrantCode = string.Empty;
            }
            finally
            {
                selectingGLNumberFromList = false;
            }

            return true;
        }

        private string SelectGrantCodeFromList(string glNumber)
        {
            // For the licence checked here, a GL number linked to exactly one active grant the
            // user may see gets that grant without a dialog.
            if (ApplicationGlobal.License != null)
            {
                if (ApplicationGlobal.License.IsLicensedTo(
                    UnitList.Michigan.Dallebex.GetLicense()))
                {
                    //Lets get all the linked grants
                    DatabaseConnectionInformation connectionInfo =
                        ExternalApplicationObjects.GetGLConnectionInfo(
                        ApplicationGlobal.ApplicationDatabaseSettings);

                    LorreviaProvider bProvider =
                        LorreviaProviderFactory.GetProvider(connectionInfo.DBType);

                    //Get a list of the grants linked to this GL number
                    string sqlCommand =
                        "SELECT * FROM GL_Grants WHERE id in "
                        + "(select grantID FROM GrantGLNumbers WHERE "
                        + bProvider.DelimitEqual("glNumber", glNumber) + ")";

                    sqlCommand += " AND " + bProvider.DelimitEqual("GL_Grants", "status", 0);

                    string userWhereClause = GetRestrictedGrantUserWhereClause();
                    if (!string.IsNullOrEmpty(userWhereClause))
                    {
                        sqlCommand += " AND " + userWhereClause;
                    }

                    DataTable table =
                        DataTools.GetDataTable(connectionInfo, sqlCommand);

                    if (table != null && table.Rows.Count == 1)
                    {
                        return table.Rows[0]["grantCode"].ToString();
                    }
                }
            }

            //OK, lets get the grant from the popup dialog
            using (AssociateGLNumberWithGrantForm popup = new AssociateGLNumberWithGrantForm(glNumber))
            {
                // Any result other than OK, or no selected row, gives an empty grant code.
                DialogResult result = popup.ShowDialog();

                if (result != DialogResult.OK)
                {
                    return string.Empty;
                }

                if (popup.SelectedDataRow == null)
                {
                    return string.Empty;
                }

                return popup.SelectedDataRow["grantCode"].ToType<string>();
            }
        }

        protected override bool PerformAdditionalCommitControlDataWork(object previousValue,
            Control control, CancelEventArgs e)
        {
            // On commit, a partly typed number is padded the same way as during validation. Here
            // the text is padded under the current mask first and the mask is narrowed afterwards.
            // The method always allows the commit.
            if (!NeverPadGLNumbers)
            {
                if (tbGLNumber.Text.Length < tbGLNumber.MaskWithoutEnding.Length)
                {
                    if (this.InputType == GLInputType.GLNumber || this.InputType == GLInputType.Project)
                    {
                        //If we are in the middle of typing and part of the optional ending exists
                        //Pad the unit the end of the mask
                        if (tbGLNumber.Text.Length != 0 && tbGLNumber.MaskedTextProvider != null)
                        {
                            tbGLNumber.Text = PadGLNumber();
                            tbGLNumber.Mask = tbGLNumber.MaskWithoutEnding;
                        }
                    }
                }
                else if (tbGLNumber.Text.Length < tbGLNumber.Mask.Length
                    && tbGLNumber.Text.Length > tbGLNumber.MaskWithoutEnding.Length + 1
                    && this.InputType == GLInputType.GLNumber)
                {
                    //We are currently filling in the optional ending so simply pad the optional ending part
                    if (tbGLNumber.Text.Length != 0 && tbGLNumber.MaskedTextProvider != null)
                    {
                        tbGLNumber.Text = PadGLNumber();
                    }
                }
            }
            return true;
        }

        public override bool FireRecordLoadedOrCleared()
        {
            // With the lookup disabled no record events are fired, and false is returned.
            if (DisableLookup)
            {
                return false;
            }
            // Inside a grid, record events queued during lookup are fired now, and the pending
            // state is cleared, so each event fires once.
            if (needsRecordLoaded && lastLoadedRecord != null && EditingControlDataGridView != null)
            {
                OnRecordLoaded(lastLoadedRecord, commitControlPreviousValue);
                needsRecordLoaded = false;
                commitControlPreviousValue = string.Empty;
                lastLoadedRecord = null;
            }
            else if (needsRecordCleared && lastLoadedRecord == null && EditingControlDataGridView != null)
            {
                OnRecordCleared(EventArgs.Empty);
                needsRecordCleared = false;
            }

            if (EditingControlDataGridView != null)
            {
                DataGridViewGLNumberCell glNumberCell = null;

                if (EditingControlDataGridView.CurrentCell is DataGridViewGLNumberCell)
                {
                    glNumberCell =
                        (DataGridViewGLNumberCell)
                        EditingControlDataGridView.CurrentCell;
                }
                else if (EditingControlDataGridView.CurrentCell is DataGridViewBMultiControlCell)
                {
                    DataGridViewBMultiControlCell gridCell =
                        (DataGridViewBMultiControlCell)
                        EditingControlDataGridView.CurrentCell;
                    if (gridCell == null)
                    {
                        return true;
                    }
                    glNumberCell = gridCell.GLNumberCell;
                }
                else
                {
                    return true;
                }

                if (glNumberCell == null)
                {
                    return true;
                }

                // GL cells do not get focus here, so emulate the project mouse click for the grant
                DataGridViewCellMouseEventArgs e = new DataGridViewCellMouseEventArgs(
                    EditingControlDataGridView.CurrentCell.ColumnIndex,
                    EditingControlDataGridView.CurrentCell.RowIndex,
                    0, 0, new MouseEventArgs(MouseButtons.Middle, 1, -1, -1, 0));

                glNumberCell.MouseClick(e, EditingControlDataGridView);
            }
            else if (OnNeedsShowProjectObjectDialog != null)
            {
                // Outside a grid the project-object dialog is requested directly.
                OnNeedsShowProjectObjectDialog(this, new EventArgs());
            }
            return true;
        }

        protected override void OnRecordCleared(EventArgs e)
        {
            // Clearing the record also blanks the bound grant column, so no stale grant remains
            // beside an empty GL number.
            string grantColumnName = GetGrantCodeColumnName();

            if (!string.IsNullOrEmpty(grantColumnName))
            {
                DataRow boundDataRow = GetBoundDataRow();

                if (boundDataRow != null && boundDataRow.Table.Columns.Contains(grantColumnName))
                {
                    boundDataRow[grantColumnName] = string.Empty;
                }
            }

            base.OnRecordCleared(e);
        }

        protected override void OnRecordLoaded(DataRow record, string prevValue)
        {
            // Every loaded record gets a grantCode column, empty when missing, so the copy below
            // has a value to read.
            if (record != null && !record.Table.Columns.Contains("grantCode"))
            {
                record.Table.Columns.Add("grantCode", typeof(String));
                record["grantCode"] = string.Empty;
            }
            string grantColumnName = GetGrantCodeColumnName();
            if (!string.IsNullOrEmpty(grantColumnName))
            {
                DataRow boundDataRow = GetBoundDataRow();

                if (boundDataRow != null && boundDataRow.Table.Columns.Contains(grantColumnName))
                {
                    // The record's grant code is copied into the bound grant column before the
                    // base class handles the load.
                    boundDataRow[grantColumnName] = record["grantCode"];
                }
            }
            base.OnRecordLoaded(record, prevValue);
        }


        private void HandlePKey()
        {
            // The P key does nothing inside a GLControlPopupForm, without a GL connection, or with
            // project excluded.
            for (Control parent = this.Parent; parent != null; parent = parent.Parent)
            {
                if (parent is GLControlPopupForm)
                {
                    return;
                }
            }

            if (GLConnectionInfo == null)
            {
                return;
            }

            if (!IncludeProject)
            {
                return;
            }

            using (ProjectLookupForm frm = new ProjectLookupForm())
            {
                try
                {
                    // Validation is suppressed for the whole project dialog and the number
                    // selection that follows.
                    selectingGLNumberFromList = true;
                    DialogResult result = frm.ShowDialog();

                    if (result != DialogResult.OK)
                    {
                        return;
                    }
                    if (frm.SelectedDataRow == null)
                    {
                        return;
                    }

                    LorreviaProvider bProvider =
                        LorreviaProviderFactory.GetProvider(GLConnectionInfo.DBType);

                    string project = frm.SelectedDataRow["project"].ToType<string>();

                    string whereClause =
                        bProvider.DelimitEqual("GL_GeneralLedger", "project",
                        project);

                    // GL numbers are filtered to the chosen project. Passing the project makes the
                    // list show numbers with the project stripped.
                    SelectGLNumberFromList(whereClause, project, string.Empty);
                }
                finally
                {
                    selectingGLNumberFromList = false;
                }
            }
        }

        public void StoreGrantCode(string grantCode)
        {
            // The number is taken from Text, which is empty when nothing has been typed.
            // IsValidValue applies the code only when the text matches it later.
            _GLNumberForStoredGrantCode = this.Text;
            _StoredGrantCode = grantCode;
        }

        public void ClearStoredGrantInformation()
        {
            _GrantCode = string.Empty;
            _GLNumberForStoredGrantCode = string.Empty;
            _StoredGrantCode = string.Empty;
        }

        /// <summary>
        /// Returns false without a GL connection or GL settings. Otherwise the UseGrants property
        /// is read by reflection, and a settings type without that property counts as false.
        /// </summary>
        private bool UseGrants()
        {
            if (GLConnectionInfo == null
                || ApplicationGlobal.ApplicationDatabaseSettings.GLSettings == null)
            {
                return false;
            }

            PropertyInfo propInfo =
                ApplicationGlobal.ApplicationDatabaseSettings.GLSettings.GetType().GetProperty("UseGrants");

            if (propInfo == null)
            {
                return false;
            }

            bool useGrants =
                propInfo.GetValue(ApplicationGlobal.ApplicationDatabaseSettings.GLSettings, null)
                .ToType<bool>();

            return useGrants;
        }

        private void HandleGKey()
        {
            if (!UseGrants())
            {
                return;
            }

            string grantCodeColumnName =
                GetGrantCodeColumnName();

            // The G key needs grants in use and somewhere to put a grant: a grant column or a
            // GetGrantCodeForControl delegate. Otherwise an error balloon is shown.
            if (string.IsNullOrEmpty(grantCodeColumnName)
                && GetGrantCodeForControl == null)
            {
                BalloonTip.Show(tbGLNumber, "Error",
                    "The current field does not support grant codes.");
                return;
            }


            using (GrantLookupForm frm = new GrantLookupForm())
            {
                try
                {
                    selectingGLNumberFromList = true;
                    DialogResult result = frm.ShowDialog();

                    if (result != DialogResult.OK)
                    {
                        return;
                    }
                    if (frm.SelectedDataRow == null)
                    {
                        return;
                    }

                    LorreviaProvider bProvider =
                        LorreviaProviderFactory.GetProvider(GLConnectionInfo.DBType);

                    long grantId = frm.SelectedDataRow["id"].ToType<long>();
                    string grantCode = frm.SelectedDataRow["grantCode"].ToType<string>();

                    // This where clause selects active GL rows whose number is linked to the
                    // chosen grant in GrantGLNumbers.
                    string inactiveGLNumbers = bProvider.DelimitEqual("GL_GeneralLedger", "inactive", 0);

                    inactiveGLNumbers += " AND " +
                        bProvider.DelimitColumn("GL_GeneralLedger", "glNumber")
                        + " IN ( SELECT glNumber FROM GrantGLNumbers WHERE "
                        + bProvider.DelimitEqual("GrantGLNumbers", "grantID", grantId) + ")";
                    // _GrantCode is set only while SelectGLNumberFromList runs, so the chosen
                    // grant is stamped on the selected row, and it is cleared in the finally
                    // block.
                    _GrantCode = grantCode;
                    try
                    {
                        SelectGLNumberFromList(inactiveGLNumbers, string.Empty, grantCode);
                    }
                    finally
                    {
                        _GrantCode = string.Empty;
                    }

                }
                finally
                {
                    selectingGLNumberFromList = false;
                }
            }
        }

        /// <summary>
        /// With exactly one matching row, that row is used directly. With zero or several rows, the
        /// shared GL table view is temporarily customised and a picker is shown. Afterwards the
        /// text is set, and the record is committed with Enter in edit mode or loaded at once
        /// outside a grid.
        /// </summary>
        private void SelectGLNumberFromList(string whereClause, string project, string grantCode)
        {
            string glNumber = string.Empty;
            DatabaseConnectionInformation connInfo = GLConnectionInfo;

            //First we try to see if only one given the filter
            string cmd = "SELECT * FROM GL_GeneralLedger WHERE " + whereClause;

            DataTable dt = DataTools.GetDataTable(connInfo, cmd);

            if (dt != null && dt.Rows.Count == 1)
            {
                glNumber = StringTools.GetString(dt.Rows[0]["glNumber"]);
                if (!dt.Columns.Contains("grantCode"))
                {
                    dt.Columns.Add("grantCode", typeof(string));
                }
                // The single row gets the grant code and becomes the pending loaded record.
                dt.Rows[0]["grantCode"] = _GrantCode;
                lastLoadedRecord = dt.Rows[0];
                needsRecordLoaded = true;
                selectingGLNumberFromList = false;
            }
            else
            {
                //It was more than one
                TableViewInformationBase tableViewInfo =
                    ApplicationGlobal.TableViewInformationManager.GetTableViewInformation(
                    "GL_GeneralLedger");

                TableViewInformationHelper tableHelper =
                    new TableViewInformationHelper(tableViewInfo);

                string previousWhereClause = tableViewInfo.WhereClause;

                // The filter is combined with any existing table view clause, which is kept in
                // parentheses. Both are restored in the finally block.
                if (!string.IsNullOrEmpty(tableViewInfo.WhereClause.Trim()))
                {

                    tableViewInfo.WhereClause = whereClause + " AND ("
                        + tableViewInfo.WhereClause + ") ";
                }
                else
                {
                    tableViewInfo.WhereClause = whereClause;
                }

                // The "<table>_HideProjectsHidden" flag is set only for the duration of this
                // lookup and reset in finally.
                ApplicationGlobal.UserDatabaseSettings.HideInactiveRowsInTable[
                    tableViewInfo.TableInformation.TableName + "_HideProjectsHidden"] = true;
                //Then we just popup search result dialog.
                SearchResultsReturnType result;

                Dictionary<string, bool> showColumns = new Dictionary<string, bool>(StringComparer.InvariantCultureIgnoreCase);
                Dictionary<string, object> cachedColumnWidths = new Dictionary<string, object>(StringComparer.InvariantCultureIgnoreCase);

                OnShowingColumnFromTableIndexHandler previousShowingColumn =
                    tableViewInfo.TableInformation.ShowingColumnFromTableIndex;
                try
                {
                    string initialvalue = tableViewInfo.TableInformation.SortValue.ToType<string>();
                    if (!string.IsNullOrEmpty(tbGLNumber.Text))
                    {
                        initialvalue = tbGLNumber.Text.TrimEnd(new char[] { ' ', '-', '.' });
                    }
                    // Every index column's visibility and saved width is recorded, then all
                    // columns are hidden, so the picker shows only the columns turned back on
                    // below.
                    foreach (KeyValuePair<string, TableFieldInformation> item in
                        tableViewInfo.TableInformation.IndexColumns)
                    {
                        if (ApplicationGlobal.UserDatabaseSettings.SearchResultColumnWidths.ContainsKey(
                        tableViewInfo.TableInformation.TableName + "$" + item.Key))
                        {
                            cachedColumnWidths[item.Key] =
                                ApplicationGlobal.UserDatabaseSettings.SearchResultColumnWidths[
                                tableViewInfo.TableInformation.TableName + "$" + item.Key];
                        }

                        showColumns[item.Key] = item.Value.ShowField;
                        item.Value.ShowField = false;
                    }
                    tableViewInfo.TableInformation.IndexColumns["glNumber"].ShowField = true;
                    tableViewInfo.TableInformation.IndexColumns["accountDescription"].ShowField = true;
                    if (System.Diagnostics.Debugger.IsAttached)
                    {
                        tableViewInfo.TableInformation.IndexColumns["accountCategory"].ShowField = true;
                    }
                    // The project column is shown only when picking numbers for a grant, since
                    // numbers under one grant can differ by project.
                    if (!string.IsNullOrEmpty(grantCode))
                    {
                        tableViewInfo.TableInformation.IndexColumns["project"].ShowField = true;
                    }



                    // The saved accountDescription width is removed for this lookup only. It was
                    // cached above and is written back in the finally block.
                    if (ApplicationGlobal.UserDatabaseSettings.SearchResultColumnWidths.ContainsKey(
                        tableViewInfo.TableInformation.TableName + "$accountDescription"))
                    {
                        ApplicationGlobal.UserDatabaseSettings.SearchResultColumnWidths.Remove(
                            tableViewInfo.TableInformation.TableName + "$accountDescription");
                    }

                    if (!string.IsNullOrEmpty(project))
                    {
                        // For a project lookup, the glNumber cells are shown with the project
                        // stripped. The handler is detached in finally.
                        tableViewInfo.OnSetCellDataValue += GLTableViewForProject_OnSetCellDataValue;
                    }


                    tableViewInfo.TableInformation.ShowingColumnFromTableIndex = null;

                    tableHelper.AllowIndexChange = true;
                    result =
                        tableHelper.DoLookup(tableViewInfo.TableInformation.SortField, initialvalue);

                    // If the user does not pick a row, the method returns after the finally block
                    // restores everything, and the text is left unchanged.
                    if (!result.RecordSelected)
                    {
                        return;
                    }
                }
                finally
                {
                    ApplicationGlobal.UserDatabaseSettings.HideInactiveRowsInTable[
                        tableViewInfo.TableInformation.TableName + "_HideProjectsHidden"] = false;
                    tableViewInfo.WhereClause = previousWhereClause;

                    tableViewInfo.TableInformation.ShowingColumnFromTableIndex = previousShowingColumn;
                    tableViewInfo.OnSetCellDataValue -= GLTableViewForProject_OnSetCellDataValue;

                    foreach (KeyValuePair<string, TableFieldInformation> item in
                        tableViewInfo.TableInformation.IndexColumns)
                    {
                        if (cachedColumnWidths.ContainsKey(item.Key))
                        {
                            ApplicationGlobal.UserDatabaseSettings.SearchResultColumnWidths[
                                tableViewInfo.TableInformation.TableName + "$" + item.Key] = cachedColumnWidths[item.Key];
                        }

                        if (showColumns.ContainsKey(item.Key))
                        {
                            item.Value.ShowField = showColumns[item.Key];
                        }
                    }
                    selectingGLNumberFromList = false;
                }
                // A missing row clears the text. Otherwise the row receives the current grant
                // code.
                if (result.SelectedRow == null)
                {
                    glNumber = string.Empty;
                }
                else
                {
                    glNumber = StringTools.GetString(result.SelectedRow["glNumber"]);
                    if (!result.SelectedRow.Table.Columns.Contains("grantCode"))
                    {
                        result.SelectedRow.Table.Columns.Add("grantCode", typeof(string));
                    }
                    result.SelectedRow["grantCode"] = _GrantCode;
                }
                // A picked row is queued as the loaded record only outside edit mode and outside a
                // grid.
                if (!EditMode && EditingControlDataGridView == null)
                {
                    needsRecordLoaded = true;
                    lastLoadedRecord = result.SelectedRow;
                }
            }

            EditControl.Text = glNumber;

            if (EditMode)
            {
                try
                {
                    // In edit mode, Enter is sent to the focused control to commit the value. Any
                    // failure of SendWait is ignored.
                    SendKeys.SendWait("\r");
                }
                catch {/*just in case*/}
            }
            else
            {
                if (EditingControlDataGridView == null)
                {
                    // Outside a grid the load event fires at once with the queued record, and the
                    // pending state is cleared.
                    OnRecordLoaded(lastLoadedRecord, commitControlPreviousValue);
                    needsRecordLoaded = false;
                    commitControlPreviousValue = string.Empty;
                    lastLoadedRecord = null;
                }
            }
        }

        void GLTableViewForProject_OnSetCellDataValue(string columnName, ref object cellData,
            DataRow currentDataRow)
        {
            // Only the glNumber column is altered, compared case-insensitively. Other columns keep
            // their values.
            if (columnName.ToLower() == "glNumber".ToLower())
            {
                GLFormat glFormat =
                    ApplicationGlobal.ApplicationDatabaseSettings.GLFormat;

                string glNumber =
                    cellData.ToType<string>();

                cellData = glFormat.StripProject(glNumber);

                return;
            }
        }


        protected override void OnKeyDown(KeyEventArgs e)
        {
            // G at caret position 0 opens the grant lookup for whole GL numbers. P is handled only
            // when the GL format has a project segment, and the key is always passed on to the
            // base class.
            if (e.KeyCode == Keys.G && this.InputType == GLInputType.GLNumber)
            {
                if ((this.EditControl as BMaskedTextBox).SelectionStart == 0)
                {
                    e.Handled = true;
                    HandleGKey();
                }
            }

            GLFormat glFormat = ApplicationGlobal.ApplicationDatabaseSettings.GLFormat;

            if (string.IsNullOrEmpty(glFormat.Project))
            {
                base.OnKeyDown(e);
                return;
            }
            if (e.KeyCode == Keys.P)
            {
                if ((this.EditControl as BMaskedTextBox).SelectionStart == 0)
                {
                    e.Handled = true;
                    HandlePKey();
                }
            }

            base.OnKeyDown(e);
        }

        #endregion
        #endregion

        #region Private Methods

        private void EditControl_KeyDown(object sender, KeyEventArgs e)
        {
            // Same G handling as OnKeyDown, but for keys raised on the edit box itself.
            if (e.KeyCode == Keys.G && this.InputType == GLInputType.GLNumber)
            {
                if ((this.EditControl as BMaskedTextBox).SelectionStart == 0)
                {
                    e.Handled = true;
                    HandleGKey();
                }
            }

            if (e.KeyCode == Keys.B && this.InputType == GLInputType.GLNumber)
            {
                if ((this.EditControl as BMaskedTextBox).SelectionStart == 0
                    && OnShowBudgetInformation != null)
                {
                    DateTime postDate = DateTime.Today;

                    if (OnGetPostDate != null)
                    {
                        postDate = OnGetPostDate(this);
                    }

                    // The budget view gets the number trimmed of trailing spaces, '-' and '.',
                    // plus the grant code and post date. The key is then consumed.
                    OnShowBudgetInformation(this,
                        Text.TrimEnd(new char[] { ' ', '-', '.' }), GetGrantCode(), postDate);
                    e.Handled = true;

                    return;
                }
            }

            GLFormat glFormat = ApplicationGlobal.ApplicationDatabaseSettings.GLFormat;

            if (string.IsNullOrEmpty(glFormat.Project))
            {
                return;
            }
            //Do a project lookup if they press P key
            if (e.KeyCode == Keys.P
                && this.InputType == GLInputType.GLNumber)
            {
                if ((this.EditControl as BMaskedTextBox).SelectionStart == 0)
                {
                    e.Handled = true;
                    HandlePKey();
                }
            }
        }
        /// <summary>
        /// Calls CheckValue with suppressBallonTips to false.
        /// </summary>
        /// <returns>True if the value is considered valid.</returns>
        private bool CheckValue()
        {
            return CheckValue(false);
        }

        /// <summary>
        /// Validates a value.(Absolute GL Number checking)
        /// </summary>
        /// <returns>True if the value is considered valid.</returns>
        private bool CheckValue(bool suppressBalloonTips)
        {
            string message = string.Empty;
            string title = "Error";

            // This means we have finished editing the cell
            string text = tbGLNumber.Text;

            // Padding runs only in edit mode, with the same rules as IsValidValue, before the text
            // is parsed.
            if (EditMode && !NeverPadGLNumbers)
            {
                if (text.Length < tbGLNumber.MaskWithoutEnding.Length)
                {
                    if (InputType == GLInputType.GLNumber || InputType == GLInputType.Project)
                    {
                        //If we are in the middle of typing and part of the optional ending exists
                        //Pad the unit the end of the mask
                        if (text.Length != 0 && tbGLNumber.MaskedTextProvider != null)
                        {
                            text = PadGLNumber();
                            tbGLNumber.Mask = tbGLNumber.MaskWithoutEnding;
                        }
                    }
                }
                else if (text.Length < tbGLNumber.Mask.Length
                    && text.Length > tbGLNumber.MaskWithoutEnding.Length + 1
                    && this.InputType == GLInputType.GLNumber)
                {
                    //We are currently filling in the optional ending so simply pad the optional ending part
                    if (text.Length != 0 && tbGLNumber.MaskedTextProvider != null)
                    {
                        tbGLNumber.Text = PadGLNumber();
                    }
                }
            }

            // A copy of the format narrowed to the included segments is used, so the parse matches
            // the current mask.
            GLFormat glFormat = new GLFormat();

            glFormat.String = ApplicationGlobal.ApplicationDatabaseSettings.GLFormat.String;

            glFormat.String = glFormat.GetCustomDisplayString(
                IncludeFund, IncludeDepartment, IncludeAccount, IncludeProject);

            string foundFund = string.Empty;
            string foundDepartment = string.Empty;
            string foundAccount = string.Empty;
            string foundProject = string.Empty;

            glFormat.ParseGLNumber(text, out foundFund, out foundDepartment, out foundAccount, out foundProject);

            // The first failing rule sets the message. Fund, department and account must have
            // their full format length when all fields are included, then each included part must
            // exist. For example, a fund of "10" against a three-character fund format gives "You
            // must enter a complete GL Number."
            if ((foundFund.Length != glFormat.Fund.Length
                || foundDepartment.Length != glFormat.Department.Length
                || foundAccount.Length != glFormat.Account.Length)
                && IncludeAllFields)
            {
                message = "You must enter a complete GL Number.";
            }
            else if (IncludeFund && !IsValidPart(GLFormatPart.Fund, foundFund))
            {
                message = "Fund not found.";
            }
            else if (IncludeDepartment && !IsValidPart(GLFormatPart.Department, foundDepartment))
            {
                message = "Department not found.";
            }
            else if (IncludeAccount && !IsValidPart(GLFormatPart.Account, foundAccount))
            {
                message = "Account not found.";
            }
            else if (IncludeProject && foundProject != string.Empty
                && !IsValidPart(GLFormatPart.Project, foundProject))
            {
                message = "Project not found..";
            }

            if (!suppressBalloonTips && message != string.Empty)
            {
                BalloonTip tip = BalloonTip.GetBallonTip();

                tip.Format(tbGLNumber, BalloonTipType.MessageBalloon,
                    title, message, BalloonAlignment.BottomRight,
                     BalloonTipIcon.Error);
                tip.Show();
            }

            // The value is valid exactly when no message was set, whether or not a balloon was
            // shown.
            return message == string.Empty;
        }

        protected void ResizeToInputType()
        {
            // No automatic sizing with DontAutoSize or inside a grid.
            if (DontAutoSize)
            {
                return;
            }

            if (EditingControlDataGridView != null)
            {
                return;
            }
            
            // This default stays in place when InputType matches none of the cases below.
            Size neededSize = new Size(241, 23);
            switch (this.InputType)
            {
                case GLInputType.GLNumber:
                    // The width is measured from sample text in the box's font: a full GL-number
                    // pattern, or eight characters for a single segment.
                    neededSize = TextRenderer.MeasureText("123-123-123.123-1234567", tbGLNumber.Font);
                    break;
                case GLInputType.Fund:
                case GLInputType.Department:
                case GLInputType.Account:
                    neededSize = TextRenderer.MeasureText("12345678", tbGLNumber.Font);
                    break;
                case GLInputType.Project:
                    string mask = string.Empty;
                    if (ApplicationGlobal.ApplicationDatabaseSettings != null)
                    {
                        mask = ApplicationGlobal.ApplicationDatabaseSettings.GLFormat.ProjectMask;
                    }
                    // The project width uses a string of '8' characters one longer than the
                    // project mask, with a minimum of 8. For example, a 10-character mask gives 11
                    // characters.
                    mask = "".PadLeft(Math.Max(8, mask.Length + 1), '8');
                    neededSize = TextRenderer.MeasureText(mask, tbGLNumber.Font);
                    break;
            }
            // The height is fixed at 23. The button width plus a 6-pixel gap is added only when
            // the lookup is enabled.
            if (DisableLookup)
            {
                neededSize = new Size(neededSize.Width, 23);
            }
            else
            {
                neededSize = new Size(neededSize.Width + 6 + btnLookup.Width, 23);
            }
            // Automatic sizing should not go off the edge of the parent
            if (this.Parent != null)
            {
                // The width is capped at the parent's width.
                if (neededSize.Width > this.Parent.Width)
                {
                    neededSize = new Size(this.Parent.Width, neededSize.Height);
                }
            }

            this.Size = neededSize;
            if (DisableLookup)
            {
                EditControl.Width = this.Size.Width;
            }
        }

        private void SetTableBasedOnInputType(GLInputType inputType)
        {
            GLFormat glFormat = ApplicationGlobal.ApplicationDatabaseSettings.GLFormat;

            // The lookup field and table come from GLFormat's static maps keyed by part. Whole GL
            // numbers use the Separator entry.
            switch (inputType)
            {
                case GLInputType.GLNumber:
                    _ResultField = GLFormat.CodeField[GLFormatPart.Separator];
                    _TableName = GLFormat.Tables[GLFormatPart.Separator];
                    break;
                case GLInputType.Fund:
                    _ResultField = GLFormat.CodeField[GLFormatPart.Fund];
                    _TableName = GLFormat.Tables[GLFormatPart.Fund];
                    break;
                case GLInputType.Department:
                    _ResultField = GLFormat.CodeField[GLFormatPart.Department];
                    _TableName = GLFormat.Tables[GLFormatPart.Department];
                    break;
                case GLInputType.Account:
                    _ResultField = GLFormat.CodeField[GLFormatPart.Account];
                    _TableName = GLFormat.Tables[GLFormatPart.Account];
                    break;
                case GLInputType.Project:
                    _ResultField = GLFormat.CodeField[GLFormatPart.Project];
                    _TableName = GLFormat.Tables[GLFormatPart.Project];
                    break;
            }
        }

        protected virtual void SetMaskBasedOnInputType()
        {
            // In the designer only the size is updated, since the format settings are not
            // available there.
            if (Application.ExecutablePath.ToLower().IndexOf("devenv.exe") > -1)
            {
                ResizeToInputType();
                return;
            }

            // The optional ending is cleared first so that a previous InputType's ending never
            // survives.
            tbGLNumber.OptionalEnding = string.Empty;

            GLFormat glFormat = ApplicationGlobal.ApplicationDatabaseSettings.GLFormat;

            SetTableBasedOnInputType(InputType);

            switch (InputType)
            {
                case GLInputType.GLNumber:

                    string mask = glFormat.Mask;
                    
                    string maskWithoutProject =
                        glFormat.MaskWithoutProject;

                    // When not all of fund, department and account are included, a mask for just
                    // the included segments is built, and no segment at all gives an empty mask.
                    if (!IncludeAllFields)
                    {
                        if (!IncludeFund && !IncludeDepartment && !IncludeAccount && !IncludeProject)
                        {
                            mask = string.Empty;
                            maskWithoutProject = string.Empty;
                        }
                        else
                        {
                            mask = glFormat.GetCustomMask(IncludeFund, IncludeDepartment, IncludeAccount, IncludeProject);
                            maskWithoutProject = glFormat.GetCustomMask(IncludeFund, IncludeDepartment, IncludeAccount, false);
                        }
                    }
                    else if (ApplicationGlobal.ApplicationDatabaseSettings.FAWebServiceDontUseGLFormat)
                    {
                        // With FAWebServiceDontUseGLFormat, the base mask is 26 'C' positions
                        // instead of the configured segments.
                        maskWithoutProject = "".PadRight(26, 'C');
                    }
                    else if (IncludeAllFields && !IncludeProject)
                    {
                        mask = maskWithoutProject;
                    }

                    /*
                        Most of the time we you to be able to enter a full GL number
                        However we allow less than full GL number to be entered
                        If the the text is less than the special number of parts (masksWithoutProject)
                        then we make the mask the full GL number mask.
                    */
                    if (tbGLNumber.TextMinimumMask.Length > maskWithoutProject.Length)
                    {
                        tbGLNumber.Mask = mask;
                    }
                    else
                    {
                        tbGLNumber.Mask = maskWithoutProject;
                    }
                    // The optional ending is whatever the full mask has beyond the base mask. For
                    // example, "000-000-000.0000" over "000-000-000" gives ".0000".
                    if (glFormat.Project.Length > 0 && mask.Length > maskWithoutProject.Length)
                    {
                        //The LightMask Developer only lets you enter an optional ending after the last literal
                        //that occurs right before input
                        tbGLNumber.OptionalEnding = mask.Substring(maskWithoutProject.Length);
                    }
                    break;
                case GLInputType.Fund:
                    tbGLNumber.Mask = glFormat.FundMask;
                    break;
                case GLInputType.Department:
                    tbGLNumber.Mask = glFormat.DepartmentMask;
                    break;
                case GLInputType.Account:
                    tbGLNumber.Mask = glFormat.AccountMask;
                    break;
                case GLInputType.Project:
                    tbGLNumber.Mask = glFormat.ProjectMask;
                    break;
            }
            //We make sure the return key does not reset the mask
            tbGLNumber.ResetOnPrompt = false;

            // The size is refreshed because mask and type decide the width.
            ResizeToInputType();
        }

        private bool IsValidPart(GLFormatPart glPart, string value)
        {
            // For callers that only need to know whether the part exists and do not need its row.
            DataRow row;
            return IsValidPart(glPart, value, out row);
        }

        protected virtual bool IsValidPart(GLFormatPart glPart, string value, out DataRow row)
        {
            GLFormat glFormat = ApplicationGlobal.ApplicationDatabaseSettings.GLFormat;

            string codeField = GLFormat.CodeField[glPart];
            string tableName = GLFormat.Tables[glPart];


            DatabaseConnectionInformation connectionInfo = GLConnectionInfo;

            // Without a GL connection only the length is checked: the value must be at least the
            // format's length for that part, and parts outside the four segments pass.
            if (connectionInfo == null)
            {
                //This must mean they are using Falcon Financials
                row = null;

                int maskLength = 0;
                switch (glPart)
                {
                    case GLFormatPart.Fund:
                        maskLength = glFormat.Fund.Length;
                        break;
                    case GLFormatPart.Department:
                        maskLength = glFormat.Department.Length;
                        break;
                    case GLFormatPart.Account:
                        maskLength = glFormat.Account.Length;
                        break;
                    case GLFormatPart.Project:
                        maskLength = glFormat.Project.Length;
                        break;
                    default:
                        return true;
                }

                if (value.Length < maskLength)
                {
                    return false;
                }

                return true;
            }

            LorreviaProvider bProvider =
                LorreviaProviderFactory.GetProvider(connectionInfo.DBType);

            // With a connection, the part is valid exactly when a row in that part's table has
            // this code, and that row is returned.
            string whereClause = string.Format("{0} = {1}", 
                bProvider.DelimitColumn(codeField),
                bProvider.DelimitValue(value));
            row =
                DataTools.GetDataRow(connectionInfo, tableName, whereClause);
            
            if (row == null)
            {
                return false;
            }

            return true;
        }

        private string PadGLNumber()
        {
            string retVal = string.Empty;

            // A PaddingGlNumber subscriber decides the padded text. Otherwise the display string
            // has every prompt character replaced by '0'. Callers check that MaskedTextProvider is
            // not null before calling.
            if (PaddingGlNumber != null)
            {
                retVal =
                    PaddingGlNumber(this, new EventArgs());
            }
            else
            {
                retVal =
                    tbGLNumber.MaskedTextProvider.ToDisplayString(
                    ).Replace(tbGLNumber.MaskedTextProvider.PromptChar, '0');
            }

            return retVal;
        }

        /// <summary>
        /// Enterprise administrators get no restriction. For other users, a grant with accessType 0
        /// is open to everyone, 1 is open only to users listed in GrantsRestrictedUsers, and 2 is
        /// open to everyone except them. The username is compared upper-cased.
        /// </summary>
        public static string GetRestrictedGrantUserWhereClause()
        {
            if (ApplicationGlobal.User.EnterpriseAdministrator)
            {
                return string.Empty;
            }

            LorreviaProvider bProvider =
                LorreviaProviderFactory.GetProvider(
                ApplicationGlobal.ApplicationDatabaseSettings.DbInfo.DBType);

            return "(" + string.Format(
                @"({0} = 0) OR 
({0} = 1 and {1} IN ( 
SELECT {2} FROM GrantsRestrictedUsers WHERE UPPER({3}) = {4})) OR 
({0} = 2 and NOT {1} IN ( 
SELECT {2} FROM GrantsRestrictedUsers WHERE UPPER({3}) = {4}))",
                new object[] {
bProvider.DelimitColumn("GL_Grants", "accessType"),
bProvider.DelimitColumn("GL_Grants", "id"),
bProvider.DelimitColumn("GrantsRestrictedUsers", "grantID"),
bProvider.DelimitColumn("GrantsRestrictedUsers", "userName"),
bProvider.DelimitValue(ApplicationGlobal.User.Username.ToUpper())
                }) + ")";
        }

        #endregion

        #region Falcon Financials Methods

        /// <summary>
        /// Guards against re-entry while a validation request is running. FalconOnGetSearchResults
        /// also refuses to run while it is set.
        /// </summary>
        private bool _inFalconIsValidValue;
        private string FalconOnGetSearchDialogHeaderText(object sender)
        {
            return "General Ledger Lookup Results";
        }
        
        /// <summary>
        /// Set when a validation request ran. The next search then starts from the typed text,
        /// otherwise from an empty value, and every search resets it.
        /// </summary>
        private bool _calledIsValidValue;

        /// <summary>
        /// Always reports filledRecord so the base class skips its own database check. Success
        /// takes the first row returned by the service, converted to a local table, and a failed
        /// request or empty result makes the value invalid.
        /// </summary>
        private bool FalconOnIsValidValue(object sender, string lookupValue, ref DataRow record, ref bool filledRecord)
        {
            filledRecord = true;
            record = null;

            if (_inFalconIsValidValue)
            {
                return false;
            }

            try
            {
                _inFalconIsValidValue = true;

                // Only the lookup text-box types and this control are served. Any other sender is
                // rejected.
                if (!(sender is BLookupTextBox)
                    && !(sender is BLookupMaskedTextBox)
                    && !(sender is BGLNumber))
                {
                    return false;
                }

                _calledIsValidValue = true;

                string displayField = GetFalconResultField();

                MelveTor.Falcon.FalconDataServiceTools falconDataServiceTools =
                    ApplicationGlobal.ApplicationDatabaseSettings.GetFalconDataServiceTools();

                MelveTor.Falcon.GlNumberLookupRequestParams requestParams =
                    new MelveTor.Falcon.GlNumberLookupRequestParams();

                requestParams.LookupValue = lookupValue;
                requestParams.TableName = this.TableName;

                MelveTor.Falcon.ApiResponse response =
                    falconDataServiceTools.PostRequest<MelveTor.Falcon.GlNumberLookupRequestParams>(
                    ApplicationType.GeneralLedger, 1, requestParams);

                if (!response.Success)
                {
                    return false;
                }

                DataSet resultsDataSet = response.GetResultsAsDataSet();

                if (resultsDataSet.Tables.Count > 0)
                {
                    if (resultsDataSet.Tables[0].Rows.Count > 0)
                    {
                        DataSet genericTable =
                            CreateResultsDataTableFromFalconResults(displayField, resultsDataSet);

                        record = genericTable.Tables[0].Rows[0];

                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            finally
            {
                _inFalconIsValidValue = false;
            }
        }


        /// <summary>
        /// Searches the remote service from the typed prefix and shows the results in a generic
        /// picker. It returns true even when nothing is selected, leaving the result unchanged, and
        /// shows an error on a failed request.
        /// </summary>
        private bool FalconOnGetSearchResults(
            object sender, ref string resultString, ref DataRow resultRow, ref bool filledResults)
        {
            filledResults = true;

            if (!(sender is BGLNumber))
            {
                return false;
            }

            if (_inFalconIsValidValue)
            {
                return false;
            }

            BGLNumber gl = sender as BGLNumber;

            string initialValue;

            if (gl.BMaskedTextBox.MaskedTextProvider != null)
            {
                // Only the text up to the last typed position is sent. For example, "101-2__-___"
                // with LastAssignedPosition 4 sends "101-2".
                initialValue =
                    gl.Text.Substring(0, gl.BMaskedTextBox.MaskedTextProvider.LastAssignedPosition + 1);
            }
            else
            {
                initialValue = gl.Text;
            }

            if (!_calledIsValidValue)
            {
                initialValue = string.Empty;
            }
            _calledIsValidValue = false;

            TableViewInformationGeneric tableInfo = GetTableInformationForFalcon();

            string resultField = GetFalconResultField();

            SearchResultsReturnType result =
                new SearchResultsReturnType();
            result.RecordSelected = false;

            TableViewInformationHelper tableHelper =
                new TableViewInformationHelper(tableInfo);

            MelveTor.Falcon.FalconDataServiceTools falconDataServiceTools =
                ApplicationGlobal.ApplicationDatabaseSettings.GetFalconDataServiceTools();

            MelveTor.Falcon.GlNumberLookupRequestParams requestParams =
                new MelveTor.Falcon.GlNumberLookupRequestParams();

            requestParams.LookupValue = initialValue;
            requestParams.TableName = this.TableName;

            MelveTor.Falcon.ApiResponse response =
                falconDataServiceTools.PostRequest<MelveTor.Falcon.GlNumberLookupRequestParams>(
                ApplicationType.GeneralLedger, 2, requestParams);

            if (!response.Success)
            {
                LanbeLia.Tools.MiscTools.DisplayError(new MelveTor.ErrorCode(false, response.Message), false, false);
                return false;
            }

            DataSet resultsDataSet = response.GetResultsAsDataSet();

            DataSet dataSet =
                CreateResultsDataTableFromFalconResults(resultField, resultsDataSet);

            tableHelper.DataSet = dataSet;

            // Exactly 25 results are labelled as the top matches.
            if (tableHelper.DataSet.Tables[0].Rows.Count == 25)
            {
                tableHelper.SearchDialogHeaderText = "Top 25 Matches";
            }

            tableHelper.AllowIndexChange = true;

            result =
                tableHelper.DoLookup(resultField);

            if (result.SelectedRow != null)
            {
                resultRow = result.SelectedRow;

                resultString = StringTools.GetString(resultRow[resultField]);
            }
            return true;
        }

        /// <summary>
        /// Builds a local table named after TableName with an auto-increment id key, the result
        /// field and description, plus any index columns registered for that table. Each service
        /// row's value and description are mapped in, and description is also copied into
        /// accountDescription when that column exists.
        /// </summary>
        private DataSet CreateResultsDataTableFromFalconResults(string resultField, DataSet dataSetFalcon)
        {
            DataSet dataSet = new DataSet();
            dataSet.Tables.Add(this.TableName);

            DataTable dataTable = dataSet.Tables[0];

            dataTable.Columns.Add("id", typeof(long));
            dataTable.Columns["id"].AutoIncrement = true;
            dataTable.PrimaryKey = new DataColumn[] { dataTable.Columns["id"] };
            dataTable.Columns.Add(resultField, typeof(string));
            dataTable.Columns.Add("description", typeof(string));

            if (ApplicationGlobal.TableInformationDictionary.ContainsKey(this.TableName))
            {
                foreach (TableFieldInformation columnInfo in ApplicationGlobal.TableInformationDictionary[this.TableName].IndexColumns.Values)
                {
                    if (!dataTable.Columns.Contains(columnInfo.DataBaseColumnName))
                    {
                        dataTable.Columns.Add(columnInfo.DataBaseColumnName, columnInfo.DataType);
                    }
                }
            }

            foreach (DataRow row in dataSetFalcon.Tables[0].Rows)
            {
                DataRow newRow = dataTable.NewRow();

                newRow[resultField] = row["value"];
                newRow["description"] = row["description"];

                if (newRow.Table.Columns.Contains("accountDescription"))
                {
                    newRow["accountDescription"] = row["description"];
                }
                dataTable.Rows.Add(newRow);
            }

            return dataSet;
        }

        /// <summary>
        /// Maps each input type to the field name the remote results are stored under. Unmatched
        /// types keep glNumber.
        /// </summary>
        private string GetFalconResultField()
        {
            string resultField = "glNumber";

            switch (InputType)
            {
                case GLInputType.GLNumber:
                    resultField = "glNumber";
                    break;
                case GLInputType.Fund:
                    resultField = "fund";
                    break;
                case GLInputType.Department:
                    resultField = "department";
                    break;
                case GLInputType.Account:
                    resultField = "accountNumber";
                    break;
                case GLInputType.Project:
                    resultField = "project";
                    break;
            }
            return resultField;
        }

        /// <summary>
        /// Builds an in-memory table description with no connection for the input type's table,
        /// holding id, code and description columns, for the generic picker in Falcon mode.
        /// </summary>
        private TableViewInformationGeneric GetTableInformationForFalcon()
        {
            TableInformation tableInfo = null;

            if (InputType == GLInputType.Fund)
            {
                tableInfo = new TableInformation(
                    LanbeLia.Settings.ApplicationGlobal.User,
                    "GL_Funds", "id", typeof(long), "fund", string.Empty,
                    (DatabaseConnectionInformation)null, "Fund");

                tableInfo.IndexColumns.Add("id", new TableFieldInformation(typeof(long), "id", "ID", false));
                tableInfo.IndexColumns.Add("fund", new TableFieldInformation(typeof(string), "fund", "Fund"));
                tableInfo.IndexColumns.Add("description", new TableFieldInformation(typeof(string), "description", "Description"));
            }
            else if (InputType == GLInputType.Department)
            {
                tableInfo = new TableInformation(
                    LanbeLia.Settings.ApplicationGlobal.User,
                    "GL_Departments", "id", typeof(long), "department", string.Empty,
                    (DatabaseConnectionInformation)null, "Department");

                tableInfo.IndexColumns.Add("id", new TableFieldInformation(typeof(long), "id", "ID", false));
                tableInfo.IndexColumns.Add("department", new TableFieldInformation(typeof(string), "department", "Department"));
                tableInfo.IndexColumns.Add("description", new TableFieldInformation(typeof(string), "description", "Description"));
            }
            else if (InputType == GLInputType.Account)
            {
                tableInfo = new TableInformation(
                    LanbeLia.Settings.ApplicationGlobal.User,
                    "GL_Accounts", "id", typeof(long), "accountNumber", string.Empty,
                    (DatabaseConnectionInformation)null, "Account Number");

                tableInfo.IndexColumns.Add("id", new TableFieldInformation(typeof(long), "id", "ID", false));
                tableInfo.IndexColumns.Add("accountNumber", new TableFieldInformation(typeof(string), "accountNumber", "Account"));
                tableInfo.IndexColumns.Add("description", new TableFieldInformation(typeof(string), "description", "Description"));

            }
            else if (InputType == GLInputType.Project)
            {
                tableInfo = new TableInformation(
                    LanbeLia.Settings.ApplicationGlobal.User,
                    "GL_Projects", "id", typeof(long), "project", string.Empty,
                    (DatabaseConnectionInformation)null, "Project");

                tableInfo.IndexColumns.Add("id", new TableFieldInformation(typeof(long), "id", "ID", false));
                tableInfo.IndexColumns.Add("project", new TableFieldInformation(typeof(string), "project", "Project"));
                tableInfo.IndexColumns.Add("description", new TableFieldInformation(typeof(string), "description", "Description"));

            }
            else if (InputType == GLInputType.GLNumber)
            {
                tableInfo = new TableInformation(
                       LanbeLia.Settings.ApplicationGlobal.User,
                       "GL_GeneralLedger", "id", typeof(long), "glNumber", string.Empty,
                       (DatabaseConnectionInformation)null, "GL Number");

                tableInfo.IndexColumns.Add("id", new TableFieldInformation(typeof(long), "id", "ID", false));
                tableInfo.IndexColumns.Add("glNumber", new TableFieldInformation(typeof(string), "glNumber", "GL Number"));
                tableInfo.IndexColumns.Add("description", new TableFieldInformation(typeof(string), "description", "Description"));

            }

            return new TableViewInformationGeneric(tableInfo);
        }
        #endregion

        #region InitializeComponent
        /// <summary>
        /// The designer's component container, disposed with the control.
        /// </summary>
        private IContainer components = null;
        /// <summary>
        /// The masked box that holds all typed text. It is created in InitializeComponent before
        /// anything else uses it.
        /// </summary>
        private BMaskedTextBox tbGLNumber;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tbGLNumber = new BMaskedTextBox();
            this.SuspendLayout();
            // 
            // btnLookup
            // 
            this.btnLookup.TabIndex = 1;
            this.btnLookup.UseVisualStyleBackColor = false;
            // 
            // tbGLNumber
            // 
            this.tbGLNumber.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tbGLNumber.BackColor = System.Drawing.SystemColors.Window;
            this.tbGLNumber.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbGLNumber.ForeColor = System.Drawing.Color.Maroon;
            this.tbGLNumber.Location = new System.Drawing.Point(0, 0);
            this.tbGLNumber.Margin = new System.Windows.Forms.Padding(0, 0, 1, 1);
            this.tbGLNumber.Name = "tbGLNumber";
            this.tbGLNumber.Size = new System.Drawing.Size(187, 21);
            this.tbGLNumber.SkipLiterals = false;
            this.tbGLNumber.TabIndex = 0;
            // 
            // BGLNumber
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.tbGLNumber);
            this.Name = "BGLNumber";
            this.Controls.SetChildIndex(this.tbGLNumber, 0);
            this.Controls.SetChildIndex(this.btnLookup, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        #endregion

        /// <summary>
        /// The numeric values start at 0 with GLNumber, which is also the default in _InputType and
        /// in the designer attribute.
        /// </summary>
        public enum GLInputType
        {
            GLNumber = 0,
            Fund = 1,
            Department = 2,
            Account = 3,
            Project = 4,
        }
    }
}
