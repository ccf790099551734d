using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Drawing.Design;

using MelveTor;
using MelveTor.Collections;
using MelveTor.Settings;
using MelveTor.Data;

namespace MelveTor.Settings
{
  #region UserApplicationSettings
  /// <summary>
  /// These settings are saved based on giving the application
  /// (Eden/EdenWeb) and user (UserId) that settings are associated
  /// with. So that means you can have one set of settings saved for
  /// Eden user 1, another for Eden user 2, etc. - and another set of
  /// settings for EdenWeb user 1, etc.
  /// </summary>
  [XmlRoot(Namespace = "BaseSetting")]
  public class UserApplicationSettings : BaseSettings<UserApplicationSettings>
  {
    private bool _AttachmentLoadThumbnail = true;
    private bool _ReportDesignerSnapToGrid = false;
    private bool _ReportDesignerDrawGrid = false; 
    private bool _SendApprovalEmailsToBackupUser = false;
    private bool _UseEffectiveDateRangeForApprovalEmails = false;
    private DateTime? _StartDateForUsingApprovalEmails = null;
    private DateTime? _EndDateForUsingApprovalEmails = null;
    private bool _PrintAdvancedQueryOnReports = false;
    private PdfJpegImageQuality _AttachmentPDFQuality = PdfJpegImageQuality.High;
    /// <summary>
    /// This is stored as a plain int, so any value is accepted; which numbers are meaningful is
    /// decided by the code reading it.
    /// </summary>
    private int _AttachmentChoice = 0;
    private bool _SaveAttachmentsAsPDF = false;
    private bool _PlayInvalidGLAlertSound = false;
    private bool _ShowGLDescriptionToolTips = false;
    private long? _LastWebTipCheckID = null;
    private bool _ShowWebTips = true;
    private bool _ShowInternalLicenseFlagOnStatusBar = false;
    private bool _ChangeIndexAfterSearch = false;
    private string _LastContactPhoneNumber = null;
    private string _LastContactPhoneNumberExt = null;
    /// <summary>
    /// The GIS window height, width and position all start at -1, a value no stored size or
    /// position takes until one is saved. Code reading them must treat -1 as not yet recorded.
    /// </summary>
    private int _PopupGisWindow_Height = -1;
    private int _PopupGisWindow_Width = -1;
    private int _PopupGisWindow_XPos = -1;
    private int _PopupGisWindow_YPos = -1;
    /// <summary>
    /// 8.25 is the starting note font size until the user stores another. Setters accept any double
    /// with no range check.
    /// </summary>
    private double _NoteFormFontSize = 8.25;
    private string _LastBackupLocation = string.Empty;
    private string _LastBackupFilePath = string.Empty;
    private string _LastScreenshotPath = string.Empty;
    private string _LastGenericDataExportFile = null;
    private bool _UseSimpleReportFormatStringEditor = true;
    private bool _UseCodeViewInCalcExpressionEditor = false;
    private bool _UseAlternateMultiLineEditing = false;
    private bool _DataEntryMode = true;
    private bool _AutoAdvanceOnLookupButtons = false;
    /// <summary>
    /// Zero here is the unset state. The MarkingId getter maps it to 1.
    /// </summary>
    private int _MarkingId = 0;
    private bool _UseImpliedDecimal = false;
    private bool _ZoomReportToFit = true;
    private bool _SeparateCustomReports = true;
    private bool _CloseReportWindowAfterSuccessfulRun = false;
    private bool _DisplayExtraReportOptionsPrompt = true;
    private bool _DisplayExtraReportOptionsPromptForProfiles = false;
    private bool _WhenCancellingReportShowReportSoFar = false;
    private bool _ShowMultipleGLResultsWithProjects = true;
    private bool _SupressPageNumberAndUserNameInReports = false;
    /// <summary>
    /// The map is created empty for every new instance, so a fresh settings object never returns
    /// null here unless null is assigned.
    /// </summary>
    private SerializableHashtable _ReportEnablementMap = new SerializableHashtable();
    private bool _GetSatisfactionSkipToWeb = false;
    private bool _GetSatisfactionAutoRefresh = true;
    private bool _GetSatisfactionShowAllResults = false;
    private int _GetSatisfactionLastSelectedPopulation = 0;
    /// <summary>
    /// This is the refresh interval in seconds; 120 is two minutes. The setter applies no lower
    /// bound, so 0 or a negative value is stored as given.
    /// </summary>
    private int _GetSatisfactionRefreshSeconds = 120;
    /// <summary>
    /// The compression level starts at 5. The setter stores any int without checking that the
    /// compression code using it accepts that value.
    /// </summary>
    private int _ZipCompressionLevel = 5;
    private string _LastSettingsExportLocation = string.Empty;
    private string _LastSettingsImportLocation = string.Empty;
    private PdfJpegImageQuality _LaserficheAttachmentPDFQuality = PdfJpegImageQuality.High;
    /// <summary>
    /// This is likewise a plain int, with no range check on assignment.
    /// </summary>
    private int _LaserficheAttachmentChoice = 0;
    private bool _SaveLaserficheAttachmentsAsPDF = false;
    /// <summary>
    /// This starts as the empty string, so a device name is always non-null unless null is
    /// explicitly assigned.
    /// </summary>
    private string _LastUsedLaserficheTwainDevice = "";
    private bool _RequestCallback = false;

    public bool AttachmentLoadThumbnail
    {
      get { return this._AttachmentLoadThumbnail; }
      set
      {
        // Every setter in this class returns early when the value is unchanged. So PropertyChanged
        // fires only on a real change, and listeners that save or refresh on change are not
        // triggered by repeated assignments of the same value. Each event name must match the
        // property name exactly, because listeners match on that string.
        if (this._AttachmentLoadThumbnail == value)
        {
          return;
        }
        else
        {
          this._AttachmentLoadThumbnail = value;
          OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("AttachmentLoadThumbnail"));
        }
      }
    }

    private bool _DefaultAttachmentShowToPublicSetting = false;
    /// <summary>
    /// This property is for storing the user preference on "Show To Public"
    /// default when viewing/editing attachments in Eden.
    /// </summary>
    public bool DefaultAttachmentShowToPublicSetting
    {
      get { return this._DefaultAttachmentShowToPublicSetting; }
      set
      {
        if (this._DefaultAttachmentShowToPublicSetting == value)
        {
          return;
        }
        else
        {
          this._DefaultAttachmentShowToPublicSetting = value;
          OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("DefaultAttachmentShowToPublicSetting"));
        }
      }
    }

    /// <summary>
    /// This property determines if the ReportDesigner will snap
    /// location and sizes of objects to the Grid or not.
    /// </summary>
    public bool ReportDesignerSnapToGrid
    {
      get { return this._ReportDesignerSnapToGrid; }
      set
      {
        if (this._ReportDesignerSnapToGrid == value)
        {
          return;
        }
        else
        {
          this._ReportDesignerSnapToGrid = value;
          OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("ReportDesignerSnapToGrid"));
        }
      }
    }

    /// <summary>
    /// This property determines if the ReportDesigner will draw the designer's grid or not
    /// </summary>
    public bool ReportDesignerDrawGrid
    {
      get { return this._ReportDesignerDrawGrid; }
      set
      {
        if (this._ReportDesignerDrawGrid == value)
        {
          return;
        }
        else
        {
          this._ReportDesignerDrawGrid = value;
          OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("ReportDesignerDrawGrid"));
        }
      }
    }



    /// <summary>
    /// This property determines if the app will send Eden Approval Emails to
    /// the Back up Approval User or not
    /// </summary>
    public bool SendApprovalEmailsToBackupUser
    {
      get { return this._SendApprovalEmailsToBackupUser; }
      set
      {
        if (this._SendApprovalEmailsToBackupUser == value)
        {
          return;
        }
        else
        {
          this._SendApprovalEmailsToBackupUser = value;
          OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("SendApprovalEmailsToBackupUser"));
        }
      }
    }

    /// <summary>
    /// Set this to true to only show approval emails in the effective date range,
    /// or false to show all approval emails
    /// </summary>
    public bool UseEffectiveDateRangeForApprovalEmails
    {
      get { return this._UseEffectiveDateRangeForApprovalEmails; }
      set
      {
        if (this._UseEffectiveDateRangeForApprovalEmails == value)
        {
          return;
        }
        else
        {
          this._UseEffectiveDateRangeForApprovalEmails = value;
          OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("UseEffectiveDateRangeForApprovalEmails"));
        }
      }
    }

    /// <summary>
    /// This property determines what Start Date the application uses for the Approval emails.
    /// (the user-customized cutoff value)
    /// </summary>
    public Nullable<DateTime> StartDateForUsingApprovalEmails
    {
      get { return this._StartDateForUsingApprovalEmails; }
      set
      {
        // For nullable dates, null equals null and null never equals a date. So clearing an
        // already empty date raises nothing, while switching between null and a date always raises
        // a notification.
        if (this._StartDateForUsingApprovalEmails == value) { return; }
        else
        {
          this._StartDateForUsingApprovalEmails = value;
          OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("StartDateForUsingApprovalEmails"));
        }
      }
    }


    /// <summary>
    /// This property determines what End Date the application uses for the Approval emails.
    /// (the user-customized cutoff value)
    /// </summary>
    public Nullable<DateTime> EndDateForUsingApprovalEmails
    {
      get { return this._EndDateForUsingApprovalEmails; }
      set
      {
        // The same nullable rule applies here. The end date is stored independently of the start
        // date; nothing in this class checks that it falls after the start date.
        if (this._EndDateForUsingApprovalEmails == value) { return; }
        else
        {
          this._EndDateForUsingApprovalEmails = value;
          OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("EndDateForUsingApprovalEmails"));
        }
      }
    }


    /// <summary>
    /// This property determines if the apps will print Advanced Query
    /// details on the bottom of all query based reports or not.
    /// </summary>
    public bool PrintAdvancedQueryOnReports
    {
      get { return this._PrintAdvancedQueryOnReports; }
      set
      {
        if (this._PrintAdvancedQueryOnReports == value)
        {
          return;
        }
        else
        {
          this._PrintAdvancedQueryOnReports = value;
          OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("PrintAdvancedQueryOnReports"));
        }
      }
    }


    /// <summary>
    /// This property determines which quality setting the application
    /// uses when saving an attachment object as a PDF.
    /// </summary>
    public PdfJpegImageQuality AttachmentPDFQuality
    {
      get { return this._AttachmentPDFQuality; }
      set
      {
        if (this._AttachmentPDFQuality == value)
        {
          return;
        }
        else
        {
          this._AttachmentPDFQuality = value;
          OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("AttachmentPDFQuality"));
        }
      }
    }

    /// <summary>
    /// Indicates what attachment types to show in canned browsing list
    /// </summary>
    public int AttachmentChoice
    {
      // Any int is stored without validation.
      get { return this._AttachmentChoice; }
      set
      {
        if (this._AttachmentChoice == value)
        {
          return;
        }
        else
        {
          this._AttachmentChoice = value;
          OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("AttachmentChoice"));
        }
      }
    }

    /// <summary>
    /// Indicates if attachments are to be downloaded as PDF
    /// </summary>
    public bool SaveAttachmentsAsPDF
    {
      get { return this._SaveAttachmentsAsPDF; }
      set
      {
        if (this._SaveAttachmentsAsPDF == value)
        {
          return;
        }
        else
        {
          this._SaveAttachmentsAsPDF = value;
          OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("SaveAttachmentsAsPDF"));
        }
      }
    }

    /// <summary>
    /// Indicates whether or not the system should play a sound when a GL account is entered
    /// from a GL prestructure that is Invalid.
    /// </summary>
    public bool PlayInvalidGLAlertSound
    {
      get { return this._PlayInvalidGLAlertSound; }
      set
      {
        if (this._PlayInvalidGLAlertSound == value)
        {
          return;
        }
        else
        {
          this._PlayInvalidGLAlertSound = value;
          OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("PlayInvalidGLAlertSound"));
        }
      }
    }


    /// <summary>
    /// Indicates whether or not the system should show the GL Description in
    /// a ToolTip on a GL Pre-Structure.
    /// </summary>
    public bool ShowGLDescriptionToolTips
    {
      get { return this._ShowGLDescriptionToolTips; }
      set
      {
        if (this._ShowGLDescriptionToolTips == value)
        {
          return;
        }
        else
        {
          this._ShowGLDescriptionToolTips = value;
          OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("ShowGLDescriptionToolTips"));
        }
      }
    }


    /// <summary>
    /// Indicates the last WebTip Id that the User
    /// acknowledged seeing.
    /// </summary>
    public long? LastWebTipCheckID
    {
      get { return this._LastWebTipCheckID; }
      set
      {
        // Null means no tip id has been recorded yet. Changing between null and any id, including
        // 0, counts as a change and raises a notification.
        if (this._LastWebTipCheckID == value)
        {
          return;
        }
        else
        {
          this._LastWebTipCheckID = value;
          OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("LastWebTipCheckID"));
        }
      }
    }


    /// <summary>
    /// Indicates whether the local session tray should check for Web Tips
    /// </summary>
    public bool ShowWebTips
    {
      get { return this._ShowWebTips; }
      set
      {
        if (this._ShowWebTips == value)
        {
          return;
        }
        else
        {
          this._ShowWebTips = value;
          OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("ShowWebTips"));
        }
      }
    }



    /// <summary>
    /// Indicates whether or not the system should show the Internal License Flag On Status Bar
    /// </summary>
    public bool ShowInternalLicenseFlagOnStatusBar
    {
      get { return this._ShowInternalLicenseFlagOnStatusBar; }
      set
      {
        if (this._ShowInternalLicenseFlagOnStatusBar == value)
        {
          return;
        }
        else
        {
          this._ShowInternalLicenseFlagOnStatusBar = value;
          OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("ShowInternalLicenseFlagOnStatusBar"));
        }
      }
    }


    /// <summary>
    /// A derived class that has DataEntryMode must override this to indicate that it does support DataEntryMode
    /// </summary>
    [XmlIgnore()]
    public virtual bool SupportUserDefinedDataEntryMode
    {
      get { return false; }
    }

    /// <summary>
    /// This property is for storing the vertical height of the window viewing GIS maps in Eden.
    /// </summary>    
    public int PopupGisWindow_Height
    {
      // A stored value of -1 is the starting state. The getter returns it unchanged, with no
      // substitution.
      get { return this._PopupGisWindow_Height; }
      set
      {
        if (this._PopupGisWindow_Height == value)
        {
          return;
        }
        else
        {
          this._PopupGisWindow_Height = value;
          OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("PopupGisWindow_Height"));
        }
      }
    }

    /// <summary>
    /// This property is for storing the horizontal width of the window viewing GIS maps in Eden.
    /// </summary>    
    public int PopupGisWindow_Width
    {
      get { return this._PopupGisWindow_Width; }
      set
      {
        if (this._PopupGisWindow_Width == value)
        {
          return;
        }
        else
        {
          this._PopupGisWindow_Width = value;
          OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("PopupGisWindow_Width"));
        }

      }
    }

    /// <summary>
    /// This property is for storing the horizontal position of the upper-left corner of the window viewing GIS maps in Eden.
    /// </summary>    
    public int PopupGisWindow_XPos
    {
      // Positions are stored as given and may be negative or off-screen; nothing here checks them
      // against the display.
      get { return this._PopupGisWindow_XPos; }
      set
      {
        if (this._PopupGisWindow_XPos == value)
        {
          return;
        }
        else
        {
          this._PopupGisWindow_XPos = value;
          OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("PopupGisWindow_XPos"));
        }

      }
    }

    /// <summary>
    /// This property is for storing the vertical position of the upper-left corner of the window viewing GIS maps in Eden.
    /// </summary>    
    public int PopupGisWindow_YPos
    {
      get { return this._PopupGisWindow_YPos; }
      set
      {
        if (this._PopupGisWindow_YPos == value)
        {
          return;
        }
        else
        {
          this._PopupGisWindow_YPos = value;
          OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("PopupGisWindow_YPos"));
        }

      }
    }

    /// <summary>
    /// This property is for storing/restoring the FontSize when fetching
    /// note panel forms and the note editor window.
    /// </summary>
    public double NoteFormFontSize
    {
      get { return this._NoteFormFontSize; }
      set
      {
        // This compares doubles exactly. A value that differs only by rounding, such as 8.2500001
        // against the default 8.25, is treated as a change and notifies.
        if (this._NoteFormFontSize == value)
        {
          return;
        }
        else
        {
          this._NoteFormFontSize = value;
          OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("NoteFormFontSize"));
        }
      }
    }

    /// <summary>
    /// If this setting is true, then the grid will show the first record of results when
    /// a search occurs. Otherwise we are using the old logic that shows the currently selected
    /// record, regardless of whether that index is in the new result set or not.
    /// </summary>
    public bool ChangeIndexAfterSearch
    {
      get { return this._ChangeIndexAfterSearch; }
      set
      {
        if (this._ChangeIndexAfterSearch == value)
        {
          return;
        }
        else
        {
          this._ChangeIndexAfterSearch = value;
          OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("ChangeIndexAfterSearch"));
        }
      }
    }


    /// <summary>
    /// This property is for storing the last backup location in Eden.
    /// </summary>    
    public string LastBackupLocation
    {
      get { return this._LastBackupLocation; }
      set
      {
        // String == compares contents, not references. However, null and the empty string are
        // different values, so replacing the default empty string with null, or the reverse,
        // raises a notification.
        if (this._LastBackupLocation == value)
        {
          return;
        }
        else
        {
          this._LastBackupLocation = value;
          OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("LastBackupLocation"));
        }
      }
    }

    /// <summary>
    /// This property is for storing the last entered phone number from the Eden 'create note' screen
    /// </summary>    
    public string LastContactPhoneNumber
    {
      get { return this._LastContactPhoneNumber; }
      set
      {
        // This value starts as null rather than empty, unlike the backup and screenshot paths.
        // Readers must allow for null until a number has been stored.
        if (this._LastContactPhoneNumber == value)
        {
          return;
        }
        else
        {
          this._LastContactPhoneNumber = value;
          OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("LastContactPhoneNumber"));
        }
      }
    }

    /// <summary>
    /// This property is for storing the last entered phone number extension from the Eden 'create note' screen
    /// </summary>    
    public string LastContactPhoneNumberExt
    {
      get { return this._LastContactPhoneNumberExt; }
      set
      {
        if (this._LastContactPhoneNumberExt == value)
        {
          return;
        }
        else
        {
          this._LastContactPhoneNumberExt = value;
          OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("LastContactPhoneNumberExt"));
        }
      }
    }
    /// <summary>
    /// This property is for storing the last local backup path used in Eden.
    /// </summary>    

    public string LastBackupFilePath
    {
      get { return this._LastBackupFilePath; }
      set
      {
        if (this._LastBackupFilePath == value)
        {
          return;
        }
        else
        {
          this._LastBackupFilePath = value;
          OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("LastBackupFilePath"));
        }
      }
    }

    /// <summary>
    /// This property is for storing the last screenshot path used in Eden.
    /// </summary>    
    public string LastScreenshotPath
    {
      get { return this._LastScreenshotPath; }
      set
      {
        if (this._LastScreenshotPath == value)
        {
          return;
        }
        else
        {
          this._LastScreenshotPath = value;
          OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("LastScreenshotPath"));
        }
      }
    }

    /// <summary>
    /// Path of last used location to which a user exported data using the generic data exporter
    /// </summary>
    public string LastGenericDataExportFile
    {
      get { return this._LastGenericDataExportFile; }
      set
      {
        // This path also starts as null, not empty. The first assignment of any string, including
        // the empty string, raises a notification.
        if (this._LastGenericDataExportFile == value)
        {
          return;
        }
        else
        {
          this._LastGenericDataExportFile = value;
          OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("LastGenericDataExportFile"));
        }
      }
    }



    /// <summary>
    /// This property is for storing what report format control mode the Report Designer should
    /// use, if that report format string editor box does not contain one or more custom tags.
    /// </summary>    
    public bool UseSimpleReportFormatStringEditor
    {
      get { return this._UseSimpleReportFormatStringEditor; }
      set
      {
        if (this._UseSimpleReportFormatStringEditor == value)
        {
          return;
        }
        else
        {
          this._UseSimpleReportFormatStringEditor = value;
          OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("UseSimpleReportFormatStringEditor"));
        }
      }
    }

    /// <summary>
    /// This property is for storing what expression editor mode the Environment
    /// based calculation control should display.
    /// If true, will use Code View, else use Syntax View.
    /// </summary>    
    public bool UseCodeViewInCalcExpressionEditor
    {
      get { return this._UseCodeViewInCalcExpressionEditor; }
      set
      {
        if (this._UseCodeViewInCalcExpressionEditor == value)
        {
          return;
        }
        else
        {
          this._UseCodeViewInCalcExpressionEditor = value;
          OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("UseCodeViewInCalcExpressionEditor"));
        }
      }
    }


    /// <summary>
    /// This property is for storing what multi-line edit mode the Environment-based
    /// Expression Builder should use, in general.
    /// </summary>    
    public bool UseAlternateMultiLineEditing
    {
      get { return this._UseAlternateMultiLineEditing; }
      set
      {
        if (this._UseAlternateMultiLineEditing == value)
        {
          return;
        }
        else
        {
          this._UseAlternateMultiLineEditing = value;
          OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("UseAlternateMultiLineEditing"));
        }
      }
    }


    /// <summary>
    /// This property is for storing/restoring whether to enable using the 
    /// data entry mode during search and capture functions in Eden.
    /// </summary>    
    public bool DataEntryMode
    {
      // This defaults to true, but SupportUserDefinedDataEntryMode decides whether a given
      // settings type offers the choice at all.
      get { return this._DataEntryMode; }
      set
      {
        if (this._DataEntryMode == value)
        {
          return;
        }
        else
        {
          this._DataEntryMode = value;
          OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("DataEntryMode"));
        }
      }
    }


    /// <summary>
    /// This property is for storing/restoring whether to automatically advance to
    /// next/previous while browsing using the Left/Right Lookup buttons when not in
    /// Capture or Search in Eden.
    /// </summary>    
    public bool AutoAdvanceOnLookupButtons
    {
      get { return this._AutoAdvanceOnLookupButtons; }
      set
      {
        if (this._AutoAdvanceOnLookupButtons == value)
        {
          return;
        }
        else
        {
          this._AutoAdvanceOnLookupButtons = value;
          OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("AutoAdvanceOnLookupButtons"));
        }
      }
    }

    /// <summary>
    /// This property is used to store the current marking used for spatial searches
    /// </summary>
    public int MarkingId
    {
      get
      {
        // A stored value of 0 is what an unset field holds, since the field starts at 0. It is
        // read back as marking 1, so callers never see 0.
        if (this._MarkingId == 0)
        {
          return 1;
        }
        // Any other stored value is clamped into 1 through 14 on read. For example, a stored 20
        // reads as 14, a stored -3 reads as 1 and a stored 7 reads as 7. Only the getter clamps;
        // the field keeps whatever was assigned.
        return Math.Min(14, Math.Max(this._MarkingId, 1));
      }
      set
      {
        // The setter compares the raw field, not the clamped value. So with 14 stored, assigning
        // 15 stores 15 and raises a change notification, even though MarkingId still reads 14
        // before and after.
        if (this._MarkingId == value) { return; }
        else
        {
          this._MarkingId = value;
          OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("MarkingId"));
        }
      }
    }

    /// <summary>
    /// This property determines if the user wants the app to use an implied decimal or not in money entry
    /// </summary>
    public bool UseImpliedDecimal
    {
      get { return this._UseImpliedDecimal; }
      set
      {
        if (this._UseImpliedDecimal == value)
        {
          return;
        }
        else
        {
          this._UseImpliedDecimal = value;
          OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("UseImpliedDecimal"));
        }
      }
    }



    /// <summary>
    /// This property determines if the Report viewer forms should zoom to fit
    /// when viewed.
    /// </summary>
    public bool ZoomReportToFit
    {
      get { return this._ZoomReportToFit; }
      set
      {
        if (this._ZoomReportToFit == value)
        {
          return;
        }
        else
        {
          this._ZoomReportToFit = value;
          OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("ZoomReportToFit"));
        }
      }
    }

    /// <summary>
    /// This property determines if the apps will break out rows by each
    /// Custom Report Category in the Reports Browser or not.
    /// </summary>
    public bool SeparateCustomReports
    {
      get { return this._SeparateCustomReports; }
      set
      {
        if (this._SeparateCustomReports == value)
        {
          return;
        }
        else
        {
          this._SeparateCustomReports = value;
          OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("SeparateCustomReports"));
        }
      }
    }
    /// <summary>
    /// Gets or sets the close report window after successful run.
    /// </summary>
    /// <value>
    /// The close report window after successful run.
    /// </value>
    public bool CloseReportWindowAfterSuccessfulRun
    {
      get { return this._CloseReportWindowAfterSuccessfulRun; }
      set
      {
        if (this._CloseReportWindowAfterSuccessfulRun == value)
        {
          return;
        }
        else
        {
          this._CloseReportWindowAfterSuccessfulRun = value;
          OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("CloseReportWindowAfterSuccessfulRun"));
        }
      }
    }

    /// <summary>
    /// This property determines if the printing a report prompt should
    /// display the extra print options tab or not.
    /// </summary>
    public bool DisplayExtraReportOptionsPrompt
    {
      get { return this._DisplayExtraReportOptionsPrompt; }
      set
      {
        if (this._DisplayExtraReportOptionsPrompt == value)
        {
          return;
        }
        else
        {
          this._DisplayExtraReportOptionsPrompt = value;
          OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("DisplayExtraReportOptionsPrompt"));
        }
      }
    }

    /// <summary>
    /// This property determines if the printing a report prompt should
    /// display the extra print options tab or not.
    /// </summary>
    public bool DisplayExtraReportOptionsPromptForProfiles
    {
      get { return this._DisplayExtraReportOptionsPromptForProfiles; }
      set
      {
        if (this._DisplayExtraReportOptionsPromptForProfiles == value)
        {
          return;
        }
        else
        {
          this._DisplayExtraReportOptionsPromptForProfiles = value;
          OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("DisplayExtraReportOptionsPromptForProfiles"));
        }
      }
    }

    /// <summary>
    /// This property determines if the app will show the report parts so
    /// far when the user cancels out of a report in mid-run.
    /// </summary>
    public bool WhenCancellingReportShowReportSoFar
    {
      get { return this._WhenCancellingReportShowReportSoFar; }
      set
      {
        if (this._WhenCancellingReportShowReportSoFar == value)
        {
          return;
        }
        else
        {
          this._WhenCancellingReportShowReportSoFar = value;
          OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("WhenCancellingReportShowReportSoFar"));
        }
      }
    }

    /// <summary>
    /// This property determines if there will be a distinct section per
    /// parent key value on Multiple GL searches, or if there is to be a single
    /// row for each matching GL account.
    /// </summary>
    public bool ShowMultipleGLResultsWithProjects
    {
      get { return this._ShowMultipleGLResultsWithProjects; }
      set
      {
        if (this._ShowMultipleGLResultsWithProjects == value)
        {
          return;
        }
        else
        {
          this._ShowMultipleGLResultsWithProjects = value;
          OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("ShowMultipleGLResultsWithProjects"));
        }
      }
    }

    /// <summary>
    /// This property is for storing whether to suppress the page number and username
    /// on reports.
    /// Set to False by default
    /// </summary>
    public bool SupressPageNumberAndUserNameInReports
    {
      get { return this._SupressPageNumberAndUserNameInReports; }
      set
      {
        if (this._SupressPageNumberAndUserNameInReports == value)
        {
          return;
        }
        else
        {
          this._SupressPageNumberAndUserNameInReports = value;
          OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("SupressPageNumberAndUserNameInReports"));
        }
      }
    }

    /// <summary>
    /// This property is for storing which report objects the user wants
    /// to have enabled.
    /// </summary>
    public SerializableHashtable ReportEnablementMap
    {
      get { return this._ReportEnablementMap; }
      set
      {
        // This check compares the map object itself, so assigning the same instance raises
        // nothing. Adding, removing or changing entries inside the current map never goes through
        // this setter, so no notification is raised for those edits. Assigning null is accepted
        // and stored as is.
        if (this._ReportEnablementMap == value)
        {
          return;
        }
        else
        {
          this._ReportEnablementMap = value;
          OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("ReportEnablementMap"));
        }
      }
    }

    /// <summary>
    /// Should the get satisfaction list be automatically refreshed on a default interval
    /// </summary>
    public bool GetSatisfactionAutoRefresh
    {
      get { return this._GetSatisfactionAutoRefresh; }
      set
      {
        // Turning this off does not change the stored refresh interval. The interval is kept for
        // when auto refresh is turned on again.
        if (this._GetSatisfactionAutoRefresh == value)
        {
          return;
        }
        else
        {
          this._GetSatisfactionAutoRefresh = value;
          OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("GetSatisfactionAutoRefresh"));
        }
      }
    }


    /// <summary>
    /// How often (in seconds) should the Get Satisfaction list window refresh (re-fetch the data)
    /// </summary>
    public int GetSatisfactionRefreshSeconds
    {
      get { return this._GetSatisfactionRefreshSeconds; }
      set
      {
        // No clamping is done here. A stored 0 would be handed unchanged to whatever timer reads
        // it.
        if (this._GetSatisfactionRefreshSeconds == value)
        {
          return;
        }
        else
        {
          this._GetSatisfactionRefreshSeconds = value;
          OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("GetSatisfactionRefreshSeconds"));
        }
      }
    }


    /// <summary>
    /// Should the Satisfaction list skip right to the 'browse in browser' without attempting
    /// to fetch data first.
    /// </summary>
    public bool GetSatisfactionSkipToWeb
    {
      get { return this._GetSatisfactionSkipToWeb; }
      set
      {
        if (this._GetSatisfactionSkipToWeb == value)
        {
          return;
        }
        else
        {
          this._GetSatisfactionSkipToWeb = value;
          OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("GetSatisfactionSkipToWeb"));
        }
      }
    }

    /// <summary>
    /// Should the Get Satisfaction list show all results
    /// </summary>
    public bool GetSatisfactionShowAllResults
    {
      get { return this._GetSatisfactionShowAllResults; }
      set
      {
        if (this._GetSatisfactionShowAllResults == value)
        {
          return;
        }
        else
        {
          this._GetSatisfactionShowAllResults = value;
          OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("GetSatisfactionShowAllResults"));
        }
      }
    }


    /// <summary>
    /// This is the last selected Population filter on a Get Satisfaction dialog box.
    /// </summary>
    public int GetSatisfactionLastSelectedPopulation
    {
      get { return this._GetSatisfactionLastSelectedPopulation; }
      set
      {
        // This is stored as the raw int filter selection, with 0 as the starting value.
        if (this._GetSatisfactionLastSelectedPopulation == value)
        {
          return;
        }
        else
        {
          this._GetSatisfactionLastSelectedPopulation = value;
          OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("GetSatisfactionLastSelectedPopulation"));
        }
      }
    }

    /// <summary>
    /// What Zip compression level to use when saving an object to the database, or
    /// saving a database object to the file system as an attachment
    /// </summary>
    public int ZipCompressionLevel
    {
      get { return this._ZipCompressionLevel; }
      set
      {
        // Any int is stored. The valid range is not enforced in this class.
        if (this._ZipCompressionLevel == value)
        {
          return;
        }
        else
        {
          this._ZipCompressionLevel = value;
          OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("ZipCompressionLevel"));
        }
      }
    }

    /// <summary>
    /// This property is for storing the last used export location for an XML settings export.
    /// </summary>
    public string LastSettingsExportLocation
    {
      get { return this._LastSettingsExportLocation; }
      set
      {
        // As with the other paths, moving between null and the empty default counts as a change.
        if (this._LastSettingsExportLocation == value)
        {
          return;
        }
        else
        {
          this._LastSettingsExportLocation = value;
          OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("LastSettingsExportLocation"));

        }
      }
    }

    /// <summary>
    /// This property is for storing the last used import location for an XML settings import.
    /// </summary>
    public string LastSettingsImportLocation
    {
      get { return this._LastSettingsImportLocation; }
      set
      {
        // This path starts as the empty string; assigning null afterwards raises a notification.
        if (this._LastSettingsImportLocation == value)
        {
          return;
        }
        else
        {
          this._LastSettingsImportLocation = value;
          OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("LastSettingsImportLocation"));
        }
      }
    }

    /// <summary>
    /// This property determines which quality setting the application
    /// uses when saving an attachment object as a PDF, which was created using Laserfiche TWAIN Scan.
    /// </summary>
    public PdfJpegImageQuality LaserficheAttachmentPDFQuality
    {
      get { return this._LaserficheAttachmentPDFQuality; }
      set
      {
        if (this._LaserficheAttachmentPDFQuality == value)
        {
          return;
        }
        else
        {
          this._LaserficheAttachmentPDFQuality = value;
          OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("LaserficheAttachmentPDFQuality"));
        }
      }
    }

    /// <summary>
    /// Indicates what attachment types to show in canned browsing list for the attachments scanned by TWAIN. 
    /// </summary>
    public int LaserficheAttachmentChoice
    {
      get { return this._LaserficheAttachmentChoice; }
      set
      {
        // Any int is stored without validation, the same as AttachmentChoice.
        if (this._LaserficheAttachmentChoice == value)
        {
          return;
        }
        else
        {
          this._LaserficheAttachmentChoice = value;
          OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("LaserficheAttachmentChoice"));
        }
      }
    }

    /// <summary>
    /// Indicates if Laserfiche attachments are to be downloaded as PDF
    /// </summary>
    public bool SaveLaserficheAttachmentsAsPDF
    {
      get { return this._SaveLaserficheAttachmentsAsPDF; }
      set
      {
        if (this._SaveLaserficheAttachmentsAsPDF == value)
        {
          return;
        }
        else
        {
          this._SaveLaserficheAttachmentsAsPDF = value;
          OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("SaveLaserficheAttachmentsAsPDF"));
        }
      }
    }

    /// <summary>
    /// This property is for storing the Last Used Laserfiche TWAIN Device used.
    /// </summary>
    public string LastUsedLaserficheTwainDevice
    {
      get { return this._LastUsedLaserficheTwainDevice; }
      set
      {
        // String contents are compared, so an identical device name assigned again raises no
        // notification.
        if (this._LastUsedLaserficheTwainDevice == value)
        {
          return;
        }
        else
        {
          this._LastUsedLaserficheTwainDevice = value;
          OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("LastUsedLaserficheTwainDevice"));
        }
      }
    }

    /// <summary>
    /// Indicates whether to Request Callback
    /// </summary>
    public bool RequestCallback
    {
      get { return this._RequestCallback; }
      set
      {
        if (this._RequestCallback == value)
        {
          return;
        }
        else
        {
          this._RequestCallback = value;
          OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("RequestCallback"));
        }
      }
    }

    /// <summary>
    /// A public parameterless constructor is required by XmlSerializer to rebuild the object from
    /// XML. Unlike the other constructors, it does not set Instance, so deserializing does not
    /// replace the shared instance.
    /// </summary>
    public UserApplicationSettings()
    {
    }

    public UserApplicationSettings(DatabaseConnectionInformation dbInfo)
      : base(dbInfo, "UserApplicationSettings")
    {
      // This registers the new object as the shared Instance as soon as the base class has been
      // set up with the connection and settings name.
      Instance = this;
    }

    /// <summary>
    /// Instantiate the settings object for the given application and user and initialize the settings object.
    /// </summary>
    /// <param name="dbInfo"></param>
    /// <param name="application"></param>
    /// <param name="userid"></param>
    public UserApplicationSettings(DatabaseConnectionInformation dbInfo, ApplicationType application, int userid)
      : base(dbInfo, "UserApplicationSettings", new KeyValuePair<string, object>("application", (int)application), new KeyValuePair<string, object>("userid", userid))
    {
      // This constructor also publishes itself as Instance. Any later constructor call using a
      // database connection replaces the shared instance, so the last application and user loaded
      // win.
      Instance = this;
    }
  }
  #endregion
}
