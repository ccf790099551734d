using System;
using System.Collections;
using System.ComponentModel;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms.VisualStyles;
using LanbeLia;
using LanbeLia.Dialog.Common;
using LanbeLia.Interfaces;
using LanbeLia.Settings;
using LanbeLia.UserInterface;
using LanbeLia.Controls;
using LanbeLia.Controls.Base;
using LanbeLia.Controls.Common;
using LanbeLia.Controls.Internal;
using LanbeLia.Dialog.Base;
using LanbeLia.Settings;
using LanbeLia.Tools;
using LanbeLia.Tools.FogBugz;
using LanbeLia.UserInterface;
using MelveTor;
using MelveTor.Licensing;
using MelveTor.RecordManagement;
using MelveTor.Reporting;
using MelveTor.Security.User;
using MelveTor.Tools;

namespace LanbeLia.Dialog.Base
{
  /// <summary>
  /// This is the base class that will be used for forms and should
  /// be used for all new forms that need to be created.
  /// </summary>
  public partial class BRALANORForm : Form, MelveTor.Viewer.IBSAFormViewer, LanbeLia.Interfaces.IThemedControl, LanbeLia.Interfaces.IHelpVideoControl
  {
    /// <summary>
    /// Shared by all forms and guarded by lockObject. The top of the stack is the owner for new
    /// dialogs.
    /// </summary>
    protected static Stack<Form> formStack = new Stack<Form>();
    static object lockObject = new object();
    #region PInvoke Methods

    /// <summary>
    /// Declaration
    /// </summary>
    [DllImport("User32", EntryPoint = "SendMessage")]
    public static extern bool SendMessage(IntPtr hWnd, int msg, int wParam, int lParam);

    /// <summary>
    /// Declaration
    /// </summary>
    [DllImport("gdi32.dll")]
    private static extern bool BitBlt(IntPtr hdcDest, //target device context
      int nXDest, // x-coord of destination upper-left corner
      int nYDest, // y-coord of destination upper-left corner
      int nWidth, // width of destination rectangle
      int nHeight, // height of destination rectangle
      IntPtr hdcSrc, // handle to source device context
      int nXSrc, // x-coordinate of source upper-left corner
      int nYSrc, // y-coordinate of source upper-left corner
      int dwRop // source-destination raster operation code
      );

    /// <summary>
    /// Declaration
    /// </summary>
    [DllImport("User32.dll")]
    public static extern IntPtr GetDC(IntPtr hWnd);

    /// <summary>
    /// Declaration
    /// </summary>
    [DllImport("User32.dll")]
    public static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);

    /// <summary>
    /// Declaration
    /// </summary>
    [DllImport("user32.dll")]
    public static extern bool InsertMenuItem(IntPtr hMenu, uint uItem, bool fByPosition, [In] ref MENUITEMINFO lpmii);

    /// <summary>
    /// Definition
    /// </summary>
    public struct MENUITEMINFO
    {
      /// <summary>
      /// cbSize
      /// </summary>
      public uint cbSize;
      /// <summary>
      /// fMask
      /// </summary>
      public uint fMask;
      /// <summary>
      /// fType
      /// </summary>
      public uint fType;
      /// <summary>
      /// fState
      /// </summary>
      public uint fState;
      /// <summary>
      /// wID
      /// </summary>
      public uint wID;
      /// <summary>
      /// hSubMenu
      /// </summary>
      public IntPtr hSubMenu;
      /// <summary>
      /// hbmpChecked
      /// </summary>
      public IntPtr hbmpChecked;
      /// <summary>
      /// hbmpUnchecked
      /// </summary>
      public IntPtr hbmpUnchecked;
      /// <summary>
      /// dwItemData
      /// </summary>
      public IntPtr dwItemData;
      /// <summary>
      /// dwTypeData
      /// </summary>
      public string dwTypeData;
      /// <summary>
      /// cch
      /// </summary>
      public uint cch;
      /// <summary>
      /// hbmpItem
      /// </summary>
      public IntPtr hbmpItem;

      /// <summary>
      /// sizeOf
      /// </summary>
      public static uint sizeOf
      {
        get
        {
          return (uint)Marshal.SizeOf(typeof(MENUITEMINFO));
        }
      }
    }

    /// <summary>
    /// Declaration
    /// </summary>
    [DllImport("user32.dll")]
    public static extern IntPtr GetSystemMenu(IntPtr hWnd, bool bRevert);

    /// <summary>
    /// Declaration
    /// </summary>
    [DllImport("user32.dll")]
    public static extern bool InsertMenu(
        IntPtr hMenu,
        int wPosition,
        int wFlags,
        int wIDNewItem,
        string lpNewItem);

    public const int WM_SETREDRAW = 0x000B;
    #endregion

    #region Private Members

    /// <summary>
    /// Keeps track of whether the derived constructor was called or not since
    /// Activate_BRALANOR_User_Control_Events will be called before the derived constructor is called
    /// </summary>
    bool _constructorCalled = false;

    private KeyPressManager keyPressManager = null;
    private RegisterPrintScreen registerPrintScreen = null;
    private int? _HelpUrlIndex = null;
    private string _HelpVideoURL = null;
    private int paintFrozen = 0;
    private Bitmap printImage = null;

    private bool _SystemShuttingDown = false;
    #endregion

    #region Public Members

    /// <summary>
    /// Handled when a control on this form gives up focus
    /// </summary>
    public event AdvancedToControlEvent AdvancedToControl;

    /// <summary>
    /// Handled when the focused control loses focus and its value changes
    /// </summary>
    public event CommitControlDataEvent CommitControlData;

    /// <summary>
    /// Handled when the edit mode of this form is changed
    /// </summary>
    public event EditModeChangedEvent EditModeChanged;

    /// <summary>
    /// FormLoad
    /// </summary>
    static public event FormLoadEvent FormLoad;

    /// <summary>
    /// FormClose
    /// </summary>
    static public event FormCloseEvent FormClose;

    /// <summary>
    /// Gets or sets HelpUrlIndex, whcih
    /// when set, will cause .HelpUrlIndex_Word... or ..HelpUrlIndex_YouTube...
    /// to be retreived from the database based on the user's preferences and whether
    /// the user is licensed to use the library content or not.
    /// </summary>
    [DefaultValue(null)]
    public int? HelpUrlIndex
    {
      get
      {
        return _HelpUrlIndex;
      }
      set
      {
        _HelpUrlIndex = value;
      }
    }

    /// <summary>
    /// Gets or sets the HelpVideoURL if the help URL index was not used.
    /// </summary>
    [DefaultValue(null)]
    public string HelpVideoURL
    {
      get
      {
        // When an index is set, the URL comes from the mapper and any value set directly is
        // ignored.
        if (this.HelpUrlIndex != null)
        {
          return HelpLinkMapper.GetHelpLinkRedirectUrl(this.HelpUrlIndex.Value);
        }
        return _HelpVideoURL;
      }
      set
      {
        _HelpVideoURL = value;
      }
    }

    /// <summary>
    /// Gets the KeyPressManager being used
    /// </summary>
    protected KeyPressManager KeyPressManager
    {
      get
      {
        // The manager is created on first use. The startup object supplies it when the main form
        // exists, otherwise a default one is used.
        if (keyPressManager == null)
        {
          if (ApplicationGlobal.MainForm != null && ApplicationGlobal.MainForm.Startup != null)
          {
            keyPressManager = ApplicationGlobal.MainForm.Startup.OnGetNewKeyPressManager(this);
          }
          else
          {
            keyPressManager = new KeyPressManager();
          }
        }
        return keyPressManager;
      }
    }

    /// <summary>
    /// Gets whether the system is shutting down or not
    /// </summary>
    public bool SystemShuttingDown
    {
      get { return _SystemShuttingDown; }
      internal set { _SystemShuttingDown = value; }
    }

    /// <summary>
    /// Declaration
    /// </summary>
    private bool _Moveable = true;

    /// <summary>
    /// Declaration
    /// </summary>
    private bool _EditMode = false;

    /// <summary>
    /// Declaration
    /// </summary>
    private bool _DataEntryMode = true;

    /// <summary>
    /// Declaration
    /// </summary>
    private bool _CloseOnEscapeKey = true;

    private MelveTor.Viewer.Base.BRALANORFormViewerBase _Viewer = null;

    /// <summary>
    /// Gets Viewer that is used to view the form in print preview/export mode.
    /// This is a special viewer designed specifically to suck data out of a
    /// form in order to print it, export it, or send it to JALTARO automatically.
    /// </summary>
    public MelveTor.Viewer.Base.BRALANORFormViewerBase Viewer
    {
      get
      {
        return _Viewer;
      }
    }

    /// <summary>
    /// Returns whether this form is moveble or not
    /// </summary>
    public bool Moveable
    {
      get
      {
        return _Moveable;
      }
      set
      {
        if (_Moveable == value)
        {
          return;
        }
        _Moveable = value;
      }
    }

    /// <summary>
    /// Gets or sets whether this form is in Edit mode or not.
    /// </summary>
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool EditMode
    {
      get
      {
        return _EditMode;
      }
      set
      {
        if (_EditMode == value)
        {
          return;
        }
        _EditMode = value;
        if (!value)
        {
          _EditMode = false;
        }
        OnEditModeChanged(value);
      }
    }

    /// <summary>
    /// Declaration
    /// DataEntryMode has been converted to a special property
    /// </summary>
    public bool DataEntryMode
    {
      get
      {
        if (_DataEntryMode)
        {
          // When user-defined data entry mode is supported, the user setting overrides, but only
          // while this form's own flag is true. A form set to false always stays false.
          if (ApplicationGlobal.UserApplicationSettings != null)
          {
            if (ApplicationGlobal.UserApplicationSettings.SupportUserDefinedDataEntryMode)
            {
              return ApplicationGlobal.UserApplicationSettings.DataEntryMode;
            }
          }
        }
        return _DataEntryMode;
      }
      set
      {
        if (_DataEntryMode == value)
        {
          return;
        }
        _DataEntryMode = value;
      }
    }

    /// <summary>
    /// Gets or sets whether the view should close when the escape
    /// key is pressed on the base form.
    /// </summary>
    public bool CloseOnEscapeKey
    {
      get
      {
        return _CloseOnEscapeKey;
      }
      set
      {
        _CloseOnEscapeKey = value;
      }
    }

    /// <summary>
    /// Returns whether the non session settings for self should be auto saved and loaded
    /// or not.
    /// </summary>
    private bool _AutoSyncApplicationSettings = false;
    
    /// <summary>
    /// Gets or sets whether the form should automatically sync application settings
    /// </summary>
    public bool AutoSyncApplicationSettings
    {
      get { return _AutoSyncApplicationSettings; }
      set { _AutoSyncApplicationSettings = value; }
    }

    /// <summary>
    /// Returns whether the application database settings for self should be auto saved and loaded
    /// or not.
    /// </summary>
    private bool _AutoSyncApplicationDatabaseSettings = false;

    /// <summary>
    /// Gets or sets whether the form should automatically sync application database settings
    /// </summary>
    public bool AutoSyncApplicationDatabaseSettings
    {
      get { return _AutoSyncApplicationDatabaseSettings; }
      set { _AutoSyncApplicationDatabaseSettings = value; }
    }

    /// <summary>
    /// Returns whether the user database settings for self should be auto saved and loaded
    /// or not.
    /// </summary>
    private bool _AutoSyncUserDatabaseSettings = false;

    /// <summary>
    /// Gets or sets whether the form should automatically sync user database settings
    /// </summary>
    public bool AutoSyncUserDatabaseSettings
    {
      get { return _AutoSyncUserDatabaseSettings; }
      set { _AutoSyncUserDatabaseSettings = value; }
    }

    /// <summary>
    /// Captured before the constructor can force the factor to 1.0, so ResetGuiScaleFactor can
    /// restore it later.
    /// </summary>
    private float originalGuiScaleFactor = ApplicationGlobal.ApplicationConstants.GuiScaleFactor;

    #endregion

    #region Constructors

    /// <summary>
    /// Designer constructor - This constructor should never be used, and it is strongly
    /// recommended that you don't populate or do anything in it...
    /// </summary>
    public BRALANORForm() : this(false)
    {
    }

    public BRALANORForm(bool disableFontScaling) 
    { 
      // This changes the global scale factor for every form created after it. It is undone in
      // ResetGuiScaleFactor when this form closes.
      if (disableFontScaling) 
      { 
        ApplicationGlobal.ApplicationConstants.GuiScaleFactor = 1.0F; 
      } 
      this.InitializeComponent();
      this.PaintControl();
      this.Opacity = 1.0;
      // GetViewer is virtual and runs during base construction. Overrides must not depend on
      // fields set in a derived constructor.
      _Viewer = this.GetViewer();
      this.Viewer.SetRecordViewerType(MelveTor.ViewerType.AllPrintOptions);
      _constructorCalled = true;
    }

    #endregion

    /// <summary>
    /// Gets the quick text unique form key.
    /// </summary>
    /// <returns></returns>
    public virtual string GetQuickTextUniqueFormNameKey()
    {
      return this.GetType().FullName;
    }

    /// <summary>
    /// Gets the last control that you wish to be focused when tabbing to this form.
    /// </summary>
    /// <returns></returns>
    public virtual Control GetLastControl()
    {
      return null;
    }

    public virtual MelveTor.Viewer.Base.BRALANORFormViewerBase GetViewer()
    {
      return new MelveTor.Viewer.Base.BRALANORFormViewerBase(this);
    }

    #region BRALANOR Methods

    /// <summary>
    /// Declaration
    /// </summary>
    public void FocusFirstControl()
    {
      this.KeyPressManager.FocusFirstControl(this);
    }

    /// <summary>
    /// Used to fire an event so the form can know when the user has advanced
    /// focus to a new control. This forces the form to grab focus, and the assumption
    /// is the proper data from the previous control has been entered. We may need to
    /// add the ability to cancel focus in cases where this is not true.
    /// </summary>
    /// <returns>The control that took focus (or null if it could not advance focus)</returns>
    public virtual Control AdvanceFocus()
    {
      Control ctrl = this.KeyPressManager.GetNextFocusControl(null);
      if(ctrl != null)
      {
        // When AdvancedToControl has subscribers, candidates are skipped in a loop while a handler
        // asks to skip them. User-control hosts are also skipped because focus goes to their first
        // child, and grids with no rows are skipped. Returns null when no later control qualifies.
        if(AdvancedToControl != null)
        {
          bool shouldSkip = false;
          do
          {
            shouldSkip = false;
            // Each handler can set shouldSkip. A type rule below can also force a skip even when
            // the handler said no.
            AdvancedToControl(ctrl, ref shouldSkip);
            if(ctrl is BRALANORUserControl)
            {
              //don't focus controls that are in bralanor user controls because the
              //first control will get focus...
              shouldSkip = true;
            }
            if (ctrl is DataGridView)
            {
              //skip data grids with no rows
              if ((ctrl as DataGridView).Rows.Count == 0)
              {
                shouldSkip = true;
              }
            }
            if (shouldSkip)
            {
              ctrl = this.KeyPressManager.GetNextFocusControl(ctrl);
              if (ctrl == null)
              {
                return null;
              }
            }
          } while(ctrl != null && shouldSkip == true);
        }
        // With no subscribers the first candidate is focused directly, without the type rules.
        if (ctrl != null)
        {
          this.KeyPressManager.FocusControl(ctrl);
          return ctrl;
        }
      }
      return null;
    }

    /// <summary>
    /// Toggles the ability for the form to be refreshed with updated displayed value of the
    /// controls inside it. If you want to make a lot of changes to controls on the form,
    /// you might want to call FreezePainting(true) before the changes, and then FreezePainting(false)
    /// after.
    /// </summary>
    /// <param name="freeze"></param>
    public void FreezePainting(bool freeze)
    {
      if (freeze && this.IsHandleCreated && this.Visible)
      {
        // Calls nest, and only the first freeze sends WM_SETREDRAW off. A freeze requested while
        // the handle is missing or the form is hidden is not counted, so a matching unfreeze
        // returns at the zero guard.
        if (this.paintFrozen++ == 0)
        {
          BRALANORForm.SendMessage(this.Handle, WM_SETREDRAW, 0, 0);
        }
      }
      if (!freeze)
      {
        //don't allow negatives...
        if (paintFrozen == 0)
        {
          return;
        }
        // Redraw is turned back on only when the last nested freeze is released. For example, two
        // freezes followed by one unfreeze keep painting off.
        if (--this.paintFrozen == 0)
          BRALANORForm.SendMessage(this.Handle, WM_SETREDRAW, 1, 0);
      }
    }

    /// <summary>
    /// Sets the security item for the form
    /// </summary>
    /// <param name="securityItem"></param>
    public void SetSecurityItem(SecurityItem securityItem)
    {
      SetSecurityItem(securityItem, false);
    }

    /// <summary>
    /// Sets the security item for the form
    /// </summary>
    /// <param name="securityItem"></param>
    /// <param name="includeButtons">True to include buttons, false otherwise.</param>
    public void SetSecurityItem(SecurityItem securityItem, bool includeButtons)
    {
      LanbeLia.UserInterface.ControlTools.SetSecurityItemForChildren(securityItem, this, includeButtons);
    }
    #endregion
    #region Private Methods

    /// <summary>
    /// Declaration
    /// </summary>
    private bool TryHandleToolbarKeyPress(Control control, char charCode)
    {
      // Children are searched before the toolbar itself. This gives nested strips priority, and an
      // Alt mnemonic is not consumed before a focused text box can see it.
      foreach (Control c in control.Controls)
      {
        //we need to go to the control's children first, because we want
        //the alt key to be ignored by the textbox if the textbox has focus...
        if (c.Controls.Count > 0)
        {
          if (TryHandleToolbarKeyPress(c, charCode) == true)
          {
            return true;
          }
        }
        if (c is BToolStrip || c is ToolStrip)
        {
          var ts = c as ToolStrip;
          //don't look at the toolstrip of the main form, because the alt
          //key has been used to hide and show the toolstrip...
          if (LanbeLia.Settings.ApplicationGlobal.MainForm != null)
          {
            if (this.TopLevelControl == (LanbeLia.Settings.ApplicationGlobal.MainForm as LanbeLia.Controls.Base.BRALANORUserControl).TopLevelControl)
            {
              if (LanbeLia.Settings.ApplicationGlobal.MainForm != null)
              {
                if (LanbeLia.Settings.ApplicationGlobal.MainForm.ToolBar == ts)
                {
                  continue;
                }
              }
            }
          }
          foreach (ToolStripItem tsi in ts.Items)
          {
            if (CheckToolbarButtonHandlesKey(tsi, charCode))
            {
              return true;
            }
          }
        }
      }
      return false;
    }

    /// <summary>
    /// Declaration
    /// </summary>
    private void FixTableBindings(Control c)
    {
      // Grids are handled directly and their children are not searched. Other controls are
      // searched recursively.
      if(c is BDoubleBufferDataGridView)
      {
        BDoubleBufferDataGridView v = (c as BDoubleBufferDataGridView);
        if(v.BindingSource != null && v.BoundDataTable != null)
        {
          // When the binding source holds more rows than the bound table, such as a pending new
          // row, the edit is cancelled before the bindings are cleared, so the uncommitted row
          // does not stay behind.
          if(v.BindingSource.Count > v.BoundDataTable.Rows.Count)
          {
            v.BindingSource.CancelEdit();
          }
          v.ClearDataBindings();
        }
      }
      else
      {
        if (c.Controls.Count > 0)
        {
          foreach (Control cch in c.Controls)
          {
            FixTableBindings(cch);
          }
        }
      }
    }

    /// <summary>
    /// Declaration
    /// </summary>
    private bool CheckToolbarButtonHandlesKey(ToolStripItem tsi, char keyPressed)
    {
      // Disabled or hidden items never match, and their drop-down children are not searched
      // either.
      if(!tsi.Enabled || !tsi.Visible)
      {
        return false;
      }
      int i = -1;
      if (!string.IsNullOrEmpty(tsi.Text))
      {
        i = tsi.Text.IndexOf('&');
      }
      // The mnemonic is the character after the first '&'. A trailing '&' with nothing after it is
      // ignored. The match is case-insensitive, so "&Save" answers to 's' or 'S'.
      if (i >= 0 && i + 1 < tsi.Text.Length) // Make sure we found the & and we're not at the end of the string
      {
        if (tsi.Text[i + 1].ToString().ToLower() == keyPressed.ToString().ToLower())
        {
          // In edit mode a matching mnemonic is consumed without any action, so a shortcut cannot
          // fire while a value is being entered.
          if (this.EditMode)
          {
            return true;
          }
          if(tsi is BToolStripDropDownButton)
          {
            (tsi as BToolStripDropDownButton).ShowDropDown();
          }
          else
          {
            // A matching ToolStripMenuItem is not clicked and the search stops with false.
            // Drop-down buttons open their list instead of clicking.
            if (tsi is ToolStripMenuItem)
            {
              return false;
            }
            tsi.PerformClick();
          }
          return true;
        }
      }
      // Drop-down children are searched recursively, so a mnemonic inside a submenu also matches
      // when the item is enabled and visible.
      if(tsi is ToolStripDropDownItem)
      {
        ToolStripDropDownItem tsddi = tsi as ToolStripDropDownItem;
        foreach(ToolStripItem tsdd in tsddi.DropDownItems)
        {
          if(CheckToolbarButtonHandlesKey(tsdd, keyPressed))
          {
            return true;
          }
        }
      }
      return false;
    }

    public static void HandleBindableControls(Control control)
    {
      // Leaves and bindable controls end the recursion. A bindable control subscribes itself and
      // its children are not visited.
      if (control.Controls == null || control.Controls.Count == 0 || control is BBindableControlBase)
      {
        if (control is BBindableControlBase)
        {
          BBindableControlBase c = control as BBindableControlBase;
          c.SubscribeToBindings();
        }
        return;
      }
      foreach (Control cc in control.Controls)
      {
        HandleBindableControls(cc);
      }
    }

    /// <summary>
    /// Removes data binding from the control
    /// </summary>
    /// <param name="control"></param>
    private void RemoveBindings(Control control)
    {
      // Children are unbound before their parent. Each binding to a DataTable or DataView column
      // removes this control from that column's "Controls" list.
      if (control.Controls.Count > 0)
      {
        foreach (Control c in control.Controls)
        {
          RemoveBindings(c);
        }
      }
      foreach (Binding b in control.DataBindings)
      {
        if (b.DataSource is BindingSource)
        {
          if ((b.DataSource as BindingSource).DataSource is DataTable || (b.DataSource as BindingSource).DataSource is DataView)
          {
            DataTable dt = null;
            if ((b.DataSource as BindingSource).DataSource is DataTable)
            {
              dt = (b.DataSource as BindingSource).DataSource as DataTable;
            }
            else
            {
              dt = ((b.DataSource as BindingSource).DataSource as DataView).Table;
            }
            if (dt != null)
            {
              string columnName = string.Empty; ;
              columnName = b.BindingMemberInfo.BindingField;
              if (dt.Columns.Contains(columnName))
              {
                if (dt.Columns[columnName].ExtendedProperties.Contains("Controls"))
                {
                  //we set the datasource of the binding so that this control
                  //gets removed from the reference list for the controls that
                  //belong in bindings for a particular column of a datatable
                  List<Control> list = dt.Columns[columnName].ExtendedProperties["Controls"] as List<Control>;
                  if (list.Contains(control))
                  {
                    list.Remove(control);
                  }
                  // An emptied "Controls" list is removed from the column's extended properties so
                  // no empty entry stays on the column.
                  if (list.Count <= 0)
                  {
                    dt.Columns[columnName].ExtendedProperties.Remove("Controls");
                  }
                }
              }
            }
          }
        }
      }
      // The DataBindings collection is cleared only after the loop over it, so the enumeration is
      // never modified while it runs.
      control.DataBindings.Clear();
    }

    /// <summary>
    /// Declaration
    /// </summary>
    private void OnEditModeChanged(bool editMode)
    {
      if(EditModeChanged != null)
      {
        EditModeChanged(editMode);
      }
    }

    /// <summary>
    /// Declaration
    /// </summary>
    private void OnFormLoad()
    {
      if(FormLoad != null)
      {
        FormLoad(this);
      }
    }

    /// <summary>
    /// Declaration
    /// </summary>
    private void OnFormClose()
    {
      if(FormClose != null)
      {
        FormClose(this);
      }
    }

    /// <summary>
    /// Declaration
    /// </summary>
    protected virtual void PaintControl()
    {
      if (this.BackColor != BControlColors.FormBackColor)
      {
        this.BackColor = BControlColors.FormBackColor;
      }
      this.Refresh();
    }

    /// <summary>
    /// Declaration
    /// </summary>
    protected void ParseStartupArguments(MainForm mainForm, string [] args)
    {
      // Switch prefixes are matched case-insensitively and the value is the text after the prefix.
      // "/RespawnedDueToError" and "/SkipSchemaUpdating" must match exactly.
      foreach (string StartupParam in args)
      {
        if (StartupParam.ToUpper().StartsWith("/U="))
        {
          mainForm.Username = StartupParam.Substring(3);
        }
        else if (StartupParam.ToUpper().StartsWith("/P="))
        {
          mainForm.Password = StartupParam.Substring(3);
        }
        else if (StartupParam.ToUpper().StartsWith("/PUE="))
        {
          mainForm.EncodedUserName = StartupParam.Substring(5);
        }
        else if (StartupParam.ToUpper().StartsWith("/PH="))
        {
          mainForm.PasswordHash = StartupParam.Substring(4);
        }
        else if (StartupParam.ToUpper().StartsWith("/L="))
        {
          mainForm.LicenseFilename = StartupParam.Substring(3);
        }
        else if (StartupParam == "/RespawnedDueToError")
        {
          mainForm.Respawned = true;
        }
        else if (StartupParam.ToUpper() == "SilentDebugTestLogin".ToUpper())
        {
          mainForm.SilentDebugTestLogin = true;
        }
        else if (StartupParam.ToUpper() == "/SilentSchemaUpdate".ToUpper())
        {
          mainForm.SilentSchemaUpdate = true;
        }
        else if (StartupParam.ToUpper().StartsWith("/DB="))
        {
          //in a situation where you run the application setup on the server, then press the copy link on the setup screen,
          //then paste that command line in a command prompt (after the /C to run a command), the application will open
          //to the database specified so the user does not have to enter in the user login information to start the system...
          mainForm.DatabaseToOpen = StartupParam.Substring(4);
        }
        else if (StartupParam == "/SkipSchemaUpdating")
        {
          mainForm.SkipSchemaUpdating = true;
        }
        else if (StartupParam.StartsWith("/TraceStartup=", StringComparison.OrdinalIgnoreCase))
        {
          MelveTor.Tools.MelveTorConstants.TraceStartup = true;
          // The directory is everything after the first '='. A missing directory shows a message
          // and tracing stays off for the log file, though the TraceStartup flag is already set.
          string directoryPath = StartupParam.Substring(StartupParam.IndexOf("=") + 1);
          if (!Directory.Exists(directoryPath))
          {
            BMessageBox.Show(string.Format("Directory '{0}' does not exist.", directoryPath));
          }
          else
          {
            //add a trace listener that can track the startup process...
            string filename = string.Format("StartupLog_{0:yyyy-MM-dd_hh-mm-ss-tt}.txt", DateTime.Now);
            //dump all tracing to this location...
            string path = Path.Combine(directoryPath, filename);
            Trace.Listeners.Add(new TimeStampTextWriterTraceListener(path));
            //We know we'll be debugging so let's set AutoFlush
            Trace.AutoFlush = true;
          }
        }
      }
    }
    #endregion

    /// <summary>
    /// Declaration
    /// </summary>
    protected internal virtual void OnCommitControlData(object previousValue, Control control, System.ComponentModel.CancelEventArgs e)
    {
      Control traceControl = control;
      IRecordView originalView = null;
      // Walks up the parents to the nearest record view. A record child form supplies its view
      // through its RecordView property.
      while (traceControl != null)
      {
        if (traceControl is IRecordView)
        {
          originalView = traceControl as IRecordView;
          break;
        }
        if (traceControl is RecordChildForm)
        {
          originalView = (traceControl as RecordChildForm).RecordView;
          break;
        }
        traceControl = traceControl.Parent;
      }
      if (originalView != null)
      {
        // Security checks run only when the value actually changed. A change from null to a value
        // counts as a change.
        if ((previousValue == null && ControlManager.GetValue(control) != null) || 
            (previousValue != null && !previousValue.Equals(ControlManager.GetValue(control))))
        {
          if (control.DataBindings.Count > 0)
          {
            if (!originalView.CheckEditModeSecurity(RecordEditMode.CanModify, true))
            {
              //user should never be able to modify the record. should we show a message?
              e.Cancel = true;
              return;
            }
          }
          // In add mode, a view that needs the Edit button rejects bound changes until the user
          // has clicked Edit.
          if (originalView.RecordEditMode == RecordEditMode.CanAdd && originalView.ViewRequiresEditButtonToEdit && !originalView.UserClickedEditButton)
          {
            if (control.DataBindings.Count > 0)
            {
              //must click the edit button!!!
              originalView.ShowMustClickEditButtonError();
              e.Cancel = true;
              return;
            }
          }
          else
          {
            if (control.DataBindings.Count > 0)
            {
              if (!originalView.CheckEditModeSecurity(RecordEditMode.CanModify, true))
              {
                //user should never be able to modify the record. should we show a message?
                e.Cancel = true;
                return;
              }
            }
          }
          if (control.DataBindings.Count > 0)
          {
            // Column security is checked against the field of the first binding only.
            if (!originalView.CheckEditColumnSecurity(control.DataBindings[0].BindingMemberInfo.BindingField, true))
            {
              //user cannot edit the bound column... what should we do???
              e.Cancel = true;
              return;
            }
          }
        }
      }
      if (CommitControlData != null)
      {
        // Handlers are called one at a time so that a cancel from any handler stops the later
        // ones.
        foreach (CommitControlDataEvent ccd in CommitControlData.GetInvocationList())
        {
          //Execute the event
          ccd(previousValue, control, e);
          //Check to see if the event was cancelled
          if (e.Cancel)
          {
            //if the event was cancelled, stop executing
            //the rest of the events
            break;
          }
        }
      }
    }

    protected internal void ResetGuiScaleFactor() 
    { 
      // The scale factor is restored only if it still reads 1.0, the value set by the
      // disableFontScaling constructor. Any other value is left as it is.
      if (ApplicationGlobal.ApplicationConstants.GuiScaleFactor == 1.0F) 
      { 
        //reset the font scale factor setting... 
        ApplicationGlobal.ApplicationConstants.GuiScaleFactor = originalGuiScaleFactor; 
      } 
    }
    #region ShowDialog override which does all sorts of helper stuff for us...

    /// <summary>
    /// The window is moved back inside the working area of the screen that holds its top-left
    /// corner. The right and bottom edges are pulled in first, then the left and top are clamped.
    /// </summary>
    protected void AdjustStartPositionToDesktop() 
    { 
      //if we don't want to center it, just leave it alone... 
      if (this.StartPosition == FormStartPosition.Manual) 
      { 
        return; 
      } 
 
      Point p = this.Location; 
      Screen s = Screen.FromPoint(p); 
      int srightWidth = s.WorkingArea.Width; 
      int swleft = s.WorkingArea.X; 
      if (srightWidth + swleft < (p.X + this.Width)) 
      { 
        // Example: a working area that starts at X 0 and is 1920 wide, with a form at X 1800 that
        // is 300 wide, gives needed = 2100 - 1920 = 180, so the new X is 1620.
        int needed = (p.X + this.Width) - (srightWidth + swleft); 
        p = new Point(p.X - needed, p.Y); 
      } 
      int sbottomHeight = s.WorkingArea.Height; 
      int stop = s.WorkingArea.Y; 
      if (sbottomHeight + stop < (p.Y + this.Height)) 
      { 
        int needed = (p.Y + this.Height) - (sbottomHeight + stop); 
        p = new Point(p.X, p.Y - needed); 
      } 
      // The left and top are clamped last, so a form larger than the working area keeps its
      // top-left corner visible.
      Point newPoint = new Point(Math.Max(swleft, p.X), Math.Max(stop, p.Y)); 
      this.Location = newPoint; 
    } 
 
    public static Form GetActiveWindow()
    {
      Form form = null;
      lock (lockObject)
      {
        if (formStack.Count == 0)
        {
          return null;
        }
        // Peek runs under the lock because forms push and pop the shared stack in OnLoad and
        // OnClosed.
        form = formStack.Peek();
      }
      return form;
    }

    new public DialogResult ShowDialog()
    {
      IWin32Window owner = null;
      Form owningForm = GetActiveWindow();
      if (owningForm != null)
      {
        // Forms disposed without running OnClosed can stay on top of the stack. They are popped
        // here until a live form or an empty stack is reached, so the dialog is never owned by a
        // disposed form.
        while (owningForm != null && owningForm.IsDisposed)
        {
          owningForm = null;
          formStack.Pop();
          owningForm = GetActiveWindow();
        }
      }
      if (owningForm != null)
      {
        owner = owningForm;
        // A borderless owner is treated as the invisible container window. The dialog is then
        // centred by hand on the main form instead of on the owner.
        if (owningForm.FormBorderStyle == System.Windows.Forms.FormBorderStyle.None)
        {
          //the owning form is not visible (MainForm is set to be invisible, since it
          //only acts as a container for other forms)
          MainForm mainForm = ControlManager.GetMainForm();
          if (mainForm != null)
          {
            //center it on the main form's position...
            this.StartPosition = FormStartPosition.Manual;
            Point p = mainForm.PointToScreen(mainForm.Location);
            // Centring example: a main form at screen X 100 and 800 wide, with a 300-wide dialog,
            // gives X = 100 + (800 - 300) / 2 = 350.
            Point newLocation = new Point(p.X + (mainForm.Width - this.Width) / 2, p.Y + (mainForm.Height - this.Height) / 2);
            this.Location = newLocation;
          }
        }
      }
      return base.ShowDialog(owner);
    }
    #endregion

    #region FormStack-Related methods

    /// <summary>
    /// Method that handles explicit exclusion from the formStack, so that particular windows can be exempt
    /// on a per window basis.
    /// </summary>
    private bool ExcludeFromStack()
    {
      if (this.IsMdiChild)
      {
        //any form that is an MDI child is not to be managed and maintained in the
        // forms stack. This prevents erronious usage of the forms in the form stack
        return true;
      }
      // Excluded if the type itself carries the attribute. Inherited attributes are not checked
      // (inherit is false).
      object[] dynamicParentAttributes = this.GetType().GetCustomAttributes(typeof(ExcludeFormFromStackAttribute), false);
      if (dynamicParentAttributes != null && dynamicParentAttributes.Length > 0)
      {
        return true;
      }
      return false;
    }
    #endregion

    #region Overridden methods - we modify these methods to handle different events or add "new" functionality

    /// <summary>
    /// Help button will appear on the bottom of the screen once the window is visible...
    /// </summary>
    /// <param name="e"></param>
    protected override void OnVisibleChanged(EventArgs e)
    {
      base.OnVisibleChanged(e);
      if (ControlTools.DesignMode())
      {
        return;
      }
      if (this.Visible)
      {
        // The link is shown only at runtime and only when a URL resolves. A help index takes
        // precedence over a set URL.
        if (!System.StringExtensions.IsNullOrEmpty(HelpVideoURL))
        {
          llHelpVideo.Visible = true;
          llHelpVideo.Enabled = true;
          UpdatedHelpVideoLabelLocation();
        }
      }
    }

    /// <summary>
    /// Updates the location of the help video
    /// </summary>
    protected virtual void UpdatedHelpVideoLabelLocation()
    {
      LanbeLia.Controls.OkCancel okCancelControl = null;
      foreach (Control c in this.Controls)
      {
        if (c is LanbeLia.Controls.OkCancel)
        {
          okCancelControl = c as LanbeLia.Controls.OkCancel;
          break;
        }
      }
      int xPos = llHelpVideo.Location.X;
      // The designer places the link at a negative X to keep it off-screen. That is replaced with
      // a 12-pixel margin.
      if (xPos < 0)
      {
        xPos = 12;
      }
      if (okCancelControl == null)
      {
        // Without an OK/Cancel control, the link sits 64 pixels above the bottom of the form.
        // Otherwise it is centred vertically on that control.
        this.llHelpVideo.Location = new Point(xPos, this.Height - 64);
      }
      else
      {
        this.llHelpVideo.Location = new Point(xPos, okCancelControl.Location.Y + (okCancelControl.Height - llHelpVideo.Height) / 2);
      }
    }

    /// <summary>
    /// This event fires when the form is first loaded to memory, not
    /// when it is displayed. This means it will fire even if you never
    /// Show() the form.
    /// </summary>
    /// <param name="e"></param>
    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);
      // Runs before the design-mode check so that the designer shows the link in place too.
      UpdatedHelpVideoLabelLocation();
      if (ControlTools.DesignMode())
      {
        return;
      }
      //We call this method here because OnVisible is called 
      // before the constructor of the derived form is finished
      // which means that what we may need to do in the
      // constructor, was not able to happen when OnVisible was called!!!
      // The code below is a consequence of using a base form to create
      // all of these forms...
      AddCustomTitleBarMenuItems();
      // The stack is static and shared by every form. The push happens here in OnLoad, after
      // AddCustomTitleBarMenuItems, and is paired with the pop in OnClosed.
      lock (lockObject)
      {
        if (!ExcludeFromStack())
        {
          //This keeps track of all of the open forms, even the modal ones
          formStack.Push(this); //adds the form to the top of the stack
        }
      }
      Viewer.OnViewLoaded();
      //this needs to determine the dynamic parent and move it to the center of the dynamic parent
      Control dynamicparent = null;
      // For CenterParent, the form centres on its parent. Without a parent it uses the form that
      // holds the focused control, and failing that the main form's parent form.
      if (this.Parent != null)
      {
        dynamicparent = this.Parent;
      }
      else
      {
        Control focusedControl = ControlManager.GetFocusedControl();
        if (focusedControl != null)
        {
          while (focusedControl != null)
          {
            if (focusedControl is Form)
            {
              break;
            }
            focusedControl = focusedControl.Parent;
          }
        }
        if (focusedControl != null && focusedControl != this)
        {
          //we found a valid dynamic parent - a child of the mainform or mainform itself...
          dynamicparent = focusedControl;
        }
        else
        {
          //try to get the MainForm to set as the dynamic parent
          IMainForm mainForm = LanbeLia.UserInterface.ControlManager.GetMainForm();
          if (mainForm != null && mainForm.ParentForm != null)
          {
            dynamicparent = mainForm.ParentForm;
          }
        }
      }
      if (dynamicparent != null && this.StartPosition == FormStartPosition.CenterParent)
      {
        // Centring uses the parent's Location, so it matches screen coordinates only when the
        // parent is a top-level form.
        int posX = dynamicparent.Location.X + (dynamicparent.Width / 2) - (this.Width / 2);
        int posY = dynamicparent.Location.Y + (dynamicparent.Height / 2) - (this.Height / 2);
        this.Location = new Point(posX, posY);
      }
      this.OnFormLoad();
      //we need to ensure that the start position isn't
      //such that it is off the desktop... so we need to
      //check if the start position is on the desktop, and
      //if not, change it so that it is on the desktop.
      AdjustStartPositionToDesktop();
    }

    /// <summary>
    /// Occurs when the form is first shown. Loads the auto synced settings.
    /// </summary>
    /// <param name="e"></param>
    protected override void OnShown(EventArgs e)
    {
      base.OnShown(e);
      if (this.DesignMode)
      {
        return;
      }
      // The first control gets focus only if the form itself holds focus. This avoids taking focus
      // from a control that a load handler already focused.
      if (this.Focused)
      {
        FocusFirstControl();
      }
      if (this.AutoSyncApplicationSettings)
      {
        MelveTor.Settings.BaseSettingsManager.Load(LanbeLia.Settings.ApplicationGlobal.ApplicationSettings);
      }
      if (this.AutoSyncApplicationDatabaseSettings)
      {
        MelveTor.Settings.BaseSettingsManager.Load(LanbeLia.Settings.ApplicationGlobal.ApplicationDatabaseSettings);
      }
      if (this.AutoSyncUserDatabaseSettings)
      {
        MelveTor.Settings.BaseSettingsManager.Load(LanbeLia.Settings.ApplicationGlobal.UserDatabaseSettings);
      }
    }

    /// <summary>
    /// Overloaded version for BRALANORForm defined forms
    /// </summary>
    /// <param name="c"></param>
    protected void RemoveToolTips(Control c)
    {
      foreach (Control c2 in c.Controls)
      {
        RemoveToolTips(c2);
      }

      BToolTipManager.RemoveToolTip(c);
    }

    /// <summary>
    /// OnClosing event fires when the user tries to close the form through the
    /// X in the top right corner, the close button on the title bar (ie: right click
    /// and hit close), through form.Close() or Form.Dispose()/GC.Dispose and so on...
    /// </summary>
    /// <param name="e"></param>
    protected override void OnClosing(CancelEventArgs e)
    {
      //put all the on closing stuff
      base.OnClosing(e);
      // Closing is blocked while in edit mode. The user is told to commit or cancel the value
      // first. Multiline text boxes get the escape-only wording because Enter inserts a line
      // there.
      if (this.EditMode)
      {
        e.Cancel = true;
        Control ctl = ControlManager.GetEditModeControl(this);
        if (ctl != null)
        {
          //the control is in edit mode, so display something letting the user know
          string errorToDisplay = "You must finish entering a value (hit enter or escape) before you can close the current window.";
          if (ctl is BTextBox)
          {
            if ((ctl as BTextBox).Multiline)
            {
              errorToDisplay = "You must finish entering a value (hit escape) before you can close the current window.";
            }
          }
          IDataGridViewEditingControl iDataGridView = null;
          if (ctl is IDataGridViewEditingControl)
          {
            iDataGridView = ctl as IDataGridViewEditingControl;
          }
          if (iDataGridView != null)
          {
            if (iDataGridView.EditingControlDataGridView != null)
            {
              if (iDataGridView.EditingControlDataGridView.CurrentCell != null)
              {
                // Grid editing controls show the message as a balloon on the cell being edited and
                // return early, so the generic balloon is not shown as well.
                if (iDataGridView.EditingControlDataGridView is BDoubleBufferDataGridView)
                {
                  BDoubleBufferDataGridView dg = iDataGridView.EditingControlDataGridView as BDoubleBufferDataGridView;
                  dg.ShowGridErrorBalloon(iDataGridView.EditingControlRowIndex, iDataGridView.EditingControlDataGridView.CurrentCell.ColumnIndex, errorToDisplay);
                  return;
                }
              }
            }
          }
          BalloonTip.Show(ctl, "Error", errorToDisplay);
        }
        else
        {
          //it is not in edit mode for some reason, so don't cancel thh event in this case...
          //well... really, this case shouldn't be possible/should never happen!!!!
          e.Cancel = false;
        }
      }
      // The print-screen hook is stopped on every closing attempt, including ones cancelled above.
      if(registerPrintScreen != null)
      {
        registerPrintScreen.StopPrintScreenKey();
      }
    }

    /// <summary>
    /// OnClosed fires when the form is finished closing - this means
    /// that Form.Close() has completed execution without cancelling, or Form.Dispose() was called.
    /// </summary>
    /// <param name="e"></param>
    protected override void OnClosed(EventArgs e)
    {
      // FormClose subscribers run before the base close and before bindings, tooltips and settings
      // are torn down, so they still see a fully bound form.
      this.OnFormClose();
      base.OnClosed(e);
      UnSubscribeBRALANORControls(this);
      ResetGuiScaleFactor();
      RemoveBindings(this);
      RemoveToolTips(this);
      // Auto-synced settings are saved on close to mirror the loads in OnShown. Each flag controls
      // only its own settings object.
      if (this.AutoSyncApplicationSettings) 
      { 
        MelveTor.Settings.BaseSettingsManager.Save(LanbeLia.Settings.ApplicationGlobal.ApplicationSettings); 
      }
      if (this.AutoSyncApplicationDatabaseSettings)
      {
        MelveTor.Settings.BaseSettingsManager.Save(LanbeLia.Settings.ApplicationGlobal.ApplicationDatabaseSettings);
      }
      if (this.AutoSyncUserDatabaseSettings)
      {
        MelveTor.Settings.BaseSettingsManager.Save(LanbeLia.Settings.ApplicationGlobal.UserDatabaseSettings);
      }

      //fix any run away table bindings...
      foreach (Control c in this.Controls)
      {
        FixTableBindings(c);
      }
      lock (lockObject)
      {
        //remove the form that is closing (should be the only one open // more suitable for MDI forms...)
        if (!ExcludeFromStack())
        {
          // The form pops itself only while it is on top. A form that closes out of order stays in
          // the stack until ShowDialog skips it as disposed.
          if (formStack.Count > 0 && formStack.Peek().Equals(this))
          {
            //when the form closes, it removes itself from the stack...
            formStack.Pop();
          }
        }
      }
      if (ApplicationGlobal.WindowsUserSettings != null)
      {
        if (ApplicationGlobal.WindowsUserSettings.UseMemoryFlush)
        {
          MemoryManagement.FlushMemory();
        }
      }
      if (formStack != null)
      {
        // When exactly one entry remains, it is expected to be the main form's top-level window.
        // That window is reselected so focus does not fall to another application.
        if (formStack.Count == 1) //the window that is left open in the stack is the mainform...
        {
          MainForm mainForm = ControlManager.GetMainForm();
          if (mainForm != null)
          {
            if (formStack.Peek() == mainForm.TopLevelControl)
            {
              mainForm.TopLevelControl.Select();
            }
          }
        }
      }
    }        
    protected override void Dispose(bool disposing)
    {
      // UserPreferenceChanged handlers are unhooked only on an explicit dispose that has a
      // components container.
      if (disposing && (components != null))
      {
        components.Dispose();
        UnhookUserPreferenceChangedEvents();
      }
      base.Dispose(disposing);
    }

    void UnhookUserPreferenceChangedEvents()
    {
      // With no top-level control there is no control tree to search for handlers, so nothing is
      // unhooked.
      if (TopLevelControl == null)
      {
        return;
      }
      IList handlers = UnhookSystemEventUserPreferenceChangedEvent.GetUserPreferenceChangedList();
      UnhookUserPreferenceChangedFromControl(handlers, TopLevelControl);
    }

    void UnhookUserPreferenceChangedFromControl(IList handlers, Control target)
    {
      // Children are unhooked before their parent, so the whole tree under the top-level control
      // is cleared.
      foreach (Control childControl in target.Controls)
        UnhookUserPreferenceChangedFromControl(handlers, childControl);
      UnhookSystemEventUserPreferenceChangedEvent.UnhookObjectsWithList(handlers, target);
    }

    /// <summary>
    /// Declaration
    /// </summary>
    private void UnSubscribeBRALANORControls(Control control)
    {
      if (control is BRALANORUserControl)
      {
        BRALANORUserControl c = control as BRALANORUserControl;
        c.UnSubscribeToParentEvents();
      }

      if (control.Controls.Count > 0)
      {
        foreach (Control c in control.Controls)
        {
          UnSubscribeBRALANORControls(c);
        }
      }
    }

    protected override void  OnControlAdded(ControlEventArgs e)
    {
 	    // Bindable controls added at any time subscribe to their bindings here, so validation
 	    // messages also work for controls added at runtime.
 	    base.OnControlAdded(e);
      //ensure all the BBindableControl types display data validation/error messages
      HandleBindableControls(e.Control);
    }
    
    /// <summary>
    /// This event fires when the form is created
    /// </summary>
    protected override void OnCreateControl()
    {
      base.OnCreateControl();
      // Colours are applied again when the handle is created, so theme changes made after
      // construction show up.
      PaintControl();
    }

    /// <summary>
    /// Occurs when the form gets focus
    /// </summary>
    /// <param name="e"></param>
    protected override void OnGotFocus(EventArgs e)
    {
      base.OnGotFocus(e);
      // Whenever the form itself gets focus, focus moves to the first control.
      FocusFirstControl();
    }

    /// <summary>
    /// Command Key processing - Buffer Specific
    /// </summary>
    /// <param name="msg"></param>
    /// <param name="keyData"></param>
    /// <returns></returns>
    protected override bool  ProcessCmdKey(ref Message msg, Keys keyData)
    {
      // Alt+F4 goes straight to the base so the close still happens. Returning true would also
      // suppress the ding but would skip the close.
      if (keyData == (Keys.Alt | Keys.F4))
      {
        //when true is returned, this message will not get processed, so you don't get a ding when you hit
        //alt + f4. but we want to ensure this message still gets processed when you hit alt+f4...
        return base.ProcessCmdKey(ref msg, keyData);
      }
      // In edit mode, Alt combinations reach text boxes unchanged so their own shortcuts still
      // work. They are never tried against the toolbars.
      if (EditMode)
      {
        if ((keyData & Keys.Alt) == Keys.Alt)
        {
          //we have an alt key pressed, so lets see if we're in edit mode and a textbox 
          //has the focus
          //we found the control, so check it to ensure it isn't a type that doesn't get cut off.
          Control ctl = ControlManager.GetFocusedControl();
          if (ctl != null)
          {
            if (ctl is BTextBox || ctl is BRichTextBox)
            {
              //these types must be excluded so that they receive the key combination
              return base.ProcessCmdKey(ref msg, keyData);
            }
          }
        }
      }
      // Alt plus a numeric keypad digit arrives here as a keypad key code. The block rewrites the
      // scan code byte (byte 2 of lParam) with the table below. It then shifts the key code down
      // by 48, so keypad 0 to 9 (96 to 105) become the top-row digits 0 to 9 (48 to 57). The Alt
      // bit is dropped from keyData, so the later Alt branches never see these keys.
      if (msg.Msg == WindowsAPI.WM_KEYDOWN || msg.Msg == WindowsAPI.WM_SYSKEYDOWN) //numlock nonsense
      {
        if ((keyData & Keys.Alt) == Keys.Alt)
        {
          // Only the scan code byte of lParam is rewritten. The repeat count and flag bytes are
          // written back unchanged through the same byte array.
          int lParam = msg.LParam.ToInt32();
          Keys key = keyData & ~Keys.Alt;
          if (key >= Keys.NumPad0 && key <= Keys.NumPad9)
          {
            byte[] arr = BitConverter.GetBytes(lParam);
            if (arr[2] == 79) arr[2] = 2;
            if (arr[2] == 80) arr[2] = 3;
            if (arr[2] == 81) arr[2] = 4;
            if (arr[2] == 75) arr[2] = 5;
            if (arr[2] == 76) arr[2] = 6;
            if (arr[2] == 77) arr[2] = 7;
            if (arr[2] == 71) arr[2] = 8;
            if (arr[2] == 72) arr[2] = 9;
            if (arr[2] == 73) arr[2] = 10;
            if (arr[2] == 82) arr[2] = 11;
            lParam = BitConverter.ToInt32(arr, 0);
            // The offset is -48. For example, keypad 5 (101) becomes 101 - 48 = 53, the code for
            // the top-row '5'.
            int offset = -((int)Keys.NumPad0 - (int)Keys.D0);
            msg.WParam = new IntPtr((int)key + offset);
            msg.LParam = new IntPtr(lParam);
            keyData = (Keys)((int)key + offset);
          }
        }
      }
      // Ctrl+Alt+F opens a new case, but only for the two standard licence types. Other keys fall
      // through to the rest of the processing.
      if ((keyData & Keys.Alt) == Keys.Alt && (keyData & Keys.Control) == Keys.Control) //(Alt+CTRL key shortcuts - NO SHIFT KEY!)
      {
        if (ApplicationGlobal.License != null)
        {
          if (ApplicationGlobal.License.LicenseType == LicenseType.StandardMonthLicensed || ApplicationGlobal.License.LicenseType == LicenseType.StandardYearLicensed)
          {
            Keys keys = keyData & Keys.KeyCode;
            char c = Convert.ToChar((int)keys);
            if (c == 'F' || c == 'f')
            {
              //send a fogbugz case generation window...
              this.SubmitFogbugzCase();
              return true;
            }
          }
        }
      }
      //Alt key toolbar navigation stuff (applies to any system license type)
      if ((keyData & Keys.Alt) == Keys.Alt && (keyData & Keys.Control) != Keys.Control) //alt key shortcuts with no control key
      {
        Keys keys = keyData & Keys.KeyCode;
        char c = Convert.ToChar((int)keys);
        if (TryHandleToolbarKeyPress(this, c) == true)
        {
          return true;
        }
      }
      // In edit mode, Insert, PageUp and PageDown are consumed. The exception is PageUp and
      // PageDown on a combo box, which still reach the combo so it can page its list.
      if (EditMode)
      {
        if (keyData == Keys.Insert || keyData == Keys.PageUp || keyData == Keys.PageDown)
        {
          Control ctrl = ControlManager.GetFocusedControl();
          if (ctrl != null)
          {
            if (ctrl is BComboBox)
            {
              if (keyData == Keys.PageUp || keyData == Keys.PageDown)
              {
                //keydown the combo control using the pageup/pagedown keys, but
                //if other keys are used, they will be "disabled"
                return base.ProcessCmdKey(ref msg, keyData);
              }
            }
          }
          //return true to indicate we have handled it and don't need default handling...
          return true;
        }
      }
      if ((keyData & Keys.Control) == Keys.Control && (keyData & Keys.Control) == Keys.Shift)
      {
        if ((keyData & Keys.KeyCode) == Keys.Home || (keyData & Keys.KeyCode) == Keys.End)
        {
          Control ctrl = ControlManager.GetFocusedControl();
          if (ctrl != null)
          {
            if (ctrl is DataGridView)
            {
              DataGridView dgv = ctrl as DataGridView;
              if (dgv.MultiSelect && dgv.SelectionMode == DataGridViewSelectionMode.FullRowSelect)
              {
                //this logic does not work, so just handle normal KeyUp/Down logic
                return false;
              }
            }
          }
        }
      }
      return base.ProcessCmdKey(ref msg, keyData);
    }

    /// <summary>
    /// Declaration
    /// </summary>
    protected override bool  ProcessDialogKey(Keys keyData)
    {
      // Only Tab and Shift+Tab get default dialog handling. All other dialog keys, such as Enter
      // and arrows, return false so they reach the controls and KeyPressManager.
      if (keyData == Keys.Tab || keyData == (Keys.Tab | Keys.Shift))
      {
        //handle the key press...
        return base.ProcessDialogKey(keyData);
      }
      return false;
    }

    /// <summary>
    /// Declaration
    /// </summary>
    protected override void  OnKeyDown(KeyEventArgs e)
    {
      // All logic about processing key presses has been moved to the KeyPressManager
      // so that we could expose a bseic GetNextFocusControl() method and be more centralized...
      if (!this.EditMode)
      {
        switch (e.KeyCode)
        {
          case Keys.Escape:

            // Escape closes the form only outside edit mode. While editing, the key is left to the
            // focused control to cancel the edit.
            if (CloseOnEscapeKey)
            {
              Close();
              e.Handled = true;
            }
            break;
          case Keys.Home:
          case Keys.End:
          case Keys.Left:
          case Keys.Right:
          case Keys.Up:
          case Keys.Down:
          case Keys.PageUp:
          case Keys.PageDown:
            // Navigation keys outside edit mode go to KeyPressManager first. The base sees a key
            // only if the manager leaves it unhandled.
            this.KeyPressManager.HandleKeyPress(e);
            if (e.Handled)
            {
              return;
            }
            break;
        }
      }
      else
      {
        // Alt+Tab in edit mode leaves edit mode and is marked handled. Without this, the edit-mode
        // close guard would hold the window.
        if (e.Alt && e.KeyCode == Keys.Tab)
        {
          // milk previous/next form from editing even on datagrids where crtl+pg up/down are not honored...
          this.EditMode = false;
          e.Handled = true;
        }
      }
      //we didn't handle the key press, so let the base handle it (potentially it might be handled by a data grid or something)...
      base.OnKeyDown(e);
    }
    #endregion

    private const int MAX_FOGBUGZ_TITLE_LENGTH = 26;

    public const int PRINTSCREEN_MENUITEM = 1001;
    public const int SAVESCREEN_MENUITEM = 1002;
    public const int SENDSCREEN_MENUITEM = 1003;
    public const int SUBMITFOGBUGZ_MENUITEM = 1004;

    public const int WM_SYSCOMMAND = 0x0112;
    public const int MF_BYPOSITION = 0x400;

    /// <summary>
    /// Adds the custom title bar menu items for the current window.
    /// </summary>
    private void AddCustomTitleBarMenuItems()
    {
      // Items are inserted by position into this window's system menu: separators at 5 and 8, and
      // the commands after them. The positions assume the menu still has its usual items before
      // them.
      IntPtr hSysMenu = GetSystemMenu(this.Handle, false);
      BRALANORForm.MENUITEMINFO M = new BRALANORForm.MENUITEMINFO();
      M.cbSize = 48;
      M.fMask = 0x10;
      M.fType = 0x800;
      InsertMenuItem(hSysMenu, 5, true, ref M);
      BRALANORForm.InsertMenu(hSysMenu, 6, BRALANORForm.MF_BYPOSITION, BRALANORForm.PRINTSCREEN_MENUITEM, "&Print Window...");
      BRALANORForm.InsertMenu(hSysMenu, 7, BRALANORForm.MF_BYPOSITION, BRALANORForm.SAVESCREEN_MENUITEM, "&Save Window To Image File...");
      M = new BRALANORForm.MENUITEMINFO();
      M.cbSize = 48;
      M.fMask = 0x10;
      M.fType = 0x800;
      InsertMenuItem(hSysMenu, 8, true, ref M);
      BRALANORForm.InsertMenu(hSysMenu, 9, BRALANORForm.MF_BYPOSITION, BRALANORForm.SENDSCREEN_MENUITEM, "Send Window Image To &BS&&A...");
      //enable the fogbugz menu item for our clients...
      AddFogBugzTitleBarMenuItems();
    }

    public void AddFogBugzTitleBarMenuItems()
    {
      IntPtr hSysMenu = GetSystemMenu(this.Handle, false);
      BRALANORForm.MENUITEMINFO M = new BRALANORForm.MENUITEMINFO();
      M.cbSize = 48;
      M.fMask = 0x10;
      M.fType = 0x800;
      if (ApplicationGlobal.License != null)
      {
        if (ApplicationGlobal.License.LicenseType == LicenseType.StandardMonthLicensed || ApplicationGlobal.License.LicenseType == LicenseType.StandardYearLicensed)
        {
          // The case item and its separator are added at positions 10 and 11 only for the two
          // standard licence types, matching the Ctrl+Alt+F check.
          InsertMenuItem(hSysMenu, 10, true, ref M);
          BRALANORForm.InsertMenu(hSysMenu, 11, BRALANORForm.MF_BYPOSITION, BRALANORForm.SUBMITFOGBUGZ_MENUITEM, "Create A New Fogbugz Case...");
        }
      }
    }

    /// <summary>
    /// Gets the default name for the next page only...
    /// </summary>
    /// <returns></returns>
    private string GetDefaultScreenshotFileName()
    {
      Form lastForm = this;
      // The name uses the last entry in OpenForms, taken as the topmost form, not this form.
      if (Application.OpenForms.Count > 0)
      {
        lastForm = Application.OpenForms[Application.OpenForms.Count - 1]; //the last opened form would be on top...
      }
      string fileName = ApplicationTypeStrings.GetAbbreviationString(ApplicationGlobal.ApplicationConstants.ApplicationType) + "_" + DateTime.Now.ToString("MM-dd-yyyy_hh_mm_ss_tt") + "_" + lastForm.Text;
      //trim it to be the form name only (strip off the user login name)
      int userNameIndex = fileName.IndexOf("User: ");
      if (userNameIndex > 0)
      {
        fileName = fileName.Substring(0, userNameIndex).Trim();
      }
      // Characters that are invalid in file names become spaces, and the extension is forced to
      // .png.
      string invalidPath = System.Text.RegularExpressions.Regex.Escape(new string(System.IO.Path.GetInvalidFileNameChars()));
      string regex_search = string.Format("[{0}]", invalidPath);
      fileName = System.Text.RegularExpressions.Regex.Replace(fileName, regex_search, " ");
      fileName = System.IO.Path.ChangeExtension(fileName, "png");
      return fileName;
    }

    #region screenshot related code...

    private void PrintScreenFromBitmap()
    {
      //force the repaint - might not be needed, but it is here just to verify
      this.Refresh();
      foreach (Form f in Application.OpenForms)
      {
        f.Refresh();
      }
      // The short pause gives the repaint time to reach the screen before the capture.
      Thread.Sleep(100);
      try
      {
        // The whole screen is captured before the user chooses the windows, so the choice dialog
        // does not appear in the image.
        using (Image screenBits = ScreenShot.CaptureScreen())
        {
          List<Form> formsToScreenShot = GetFormList("print");
          if (formsToScreenShot == null)
          { 
            return;
          }
          // printImage is a field because the PrintPage handler reads it. The finally block always
          // disposes it and clears it, whatever path is taken.
          printImage = ScreenShot.GetWindowsFromScreenBitmap(screenBits, formsToScreenShot);
          if (printImage == null)
          {
            if (ScreenShot.LastException != null)
            {
              BMessageBoxWithDetails.ShowError("An error occurred attempting to create a screenshot.", ScreenShot.LastException);
              ScreenShot.LastException = null;
            }
            return;
          }
        }
        using (PrintDocument p = new PrintDocument())
        {
          p.PrintPage += new PrintPageEventHandler(printScreenshot_PrintPage);
          p.PrinterSettings.DefaultPageSettings.Landscape = true;
          using (PrintDialog printDialog = new PrintDialog())
          {
            printDialog.Document = p;
            printDialog.PrinterSettings.DefaultPageSettings.Landscape = true;
            if (printDialog.ShowDialog() == DialogResult.OK)
            {
              p.DefaultPageSettings.Landscape = true;
              p.Print();
            }
          }
        }
      }
      finally
      {
        if (printImage != null)
        {
          printImage.Dispose();
          printImage = null;
        }
      }
    }

    protected void printScreenshot_PrintPage(object sender, PrintPageEventArgs ev)
    {
      // Variables for the various dimensions
      Rectangle Margins = ev.PageBounds;

      int printAreaWidth = ev.PageBounds.Width;
      int printAreaHeight = ev.PageBounds.Height;

      // For portrait pages the width and height are swapped and the page is switched to landscape.
      if (!ev.PageSettings.Landscape) //if its portrait...
      {
        ev.PageSettings.Landscape = true;
        int x = printAreaHeight;
        printAreaHeight = printAreaWidth;
        printAreaWidth = x;
      }

      if ((printImage.Width > printAreaWidth) || (printImage.Height > printAreaHeight))
      {
        //we need to scale the image down
        if ((Margins.Height * printImage.Width) > (Margins.Width * printImage.Height))  //(printableArea->height/printableArea->width > image->Height/image->Width)
        {
          Margins.Height = ((Margins.Width * printImage.Height) / printImage.Width);
          // we know that the height of the picture being printed is the wider dimension...
          Margins.Y += (int)(((float)printAreaHeight - (float)Margins.Height) / 2.0f);
        }
        else
        {
          Margins.Width = ((Margins.Height * printImage.Width) / printImage.Height);
          // we know that the width of the picture being printed is the wider dimension...
          Margins.X += (int)(((float)printAreaWidth - (float)Margins.Width) / 2.0f);
        }
        //give it a nice clear border on each side...
        Margins = Rectangle.Inflate(Margins, -25, -25);

        using (Bitmap brandNewBitmap = new Bitmap(Margins.Width, Margins.Height))
        {
          using (Graphics target = Graphics.FromImage(brandNewBitmap))
          {
            target.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
            target.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            target.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            //first, do the default no-frills copy to the new bitmap...
            target.DrawImage(printImage, new Rectangle(0, 0, brandNewBitmap.Width, brandNewBitmap.Height),
                new Rectangle(0, 0, printImage.Width, printImage.Height),
                GraphicsUnit.Pixel);
          }
          ev.Graphics.DrawImage(brandNewBitmap, Margins, new Rectangle(0, 0, brandNewBitmap.Width, brandNewBitmap.Height),
              GraphicsUnit.Pixel);
        }
      }
      else
      {
        // Images that fit are drawn at their own size from the page origin, without scaling.
        Margins = new Rectangle(0, 0, printImage.Width, printImage.Height);
        ev.Graphics.DrawImage(printImage, Margins);
      }
    }

    private void SubmitFogbugzCase()
    {
      if (ApplicationGlobal.License == null)
      {
        return;
      }
      if (ApplicationGlobal.License.LicenseType != LicenseType.StandardMonthLicensed &&
          ApplicationGlobal.License.LicenseType != LicenseType.StandardYearLicensed)
      {
        return;
      }
      // This form itself is not handled, so Ctrl+Alt+F inside the case window does not open a
      // second one.
      if (this is LanbeLia.Tools.FogBugz.FogBugzEntryForm)
      {
        //was hitting ctrl+alt+F when fogbugz was open, and trace fire letting us know it was being closed
        //because the fogbugz window believed the base window focus changed...
        return;
      }
      string textData = string.Empty;
      string rxmlDataFileName = string.Empty;
      if (this is LanbeLia.Reporting.Forms.ReportManagerForm)
      {
        //attach the report options to the mail message
        LanbeLia.Reporting.Forms.ReportManagerForm f = this as LanbeLia.Reporting.Forms.ReportManagerForm;
        if (f.ReportOptionsControl != null && f.ReportOptionsControl.ActiveReportView != null)
        {
          string data;
          LanbeLia.Reporting.Forms.ReportManagerForm.ReportOptionsImportExportTools.ExportToText(f.ReportOptionsControl.ActiveReportView, out data);
          textData = data;
          // The attachment name is the report name cut to MAX_FOGBUGZ_TITLE_LENGTH characters,
          // followed by a time stamp and ".rxml".
          rxmlDataFileName = MelveTor.Tools.StringTools.MaxStringLength(f.ReportOptionsControl.ActiveReportView.ReportName, MAX_FOGBUGZ_TITLE_LENGTH) + DateTime.Now.ToString("MM_dd_yyyy-hh_mm_tt") + ".rxml";
        }
      }
      else if (this is LanbeLia.Reporting.Forms.ReportOptionsBaseForm)
      {
        //attach the report options to the mail message...
        LanbeLia.Reporting.Forms.ReportOptionsBaseForm f = this as LanbeLia.Reporting.Forms.ReportOptionsBaseForm;
        if (f.ReportView != null)
        {
          string data;
          LanbeLia.Reporting.Forms.ReportManagerForm.ReportOptionsImportExportTools.ExportToText(f.ReportView, out data);
          textData = data;
          rxmlDataFileName = MelveTor.Tools.StringTools.MaxStringLength(f.ReportView.ReportName, MAX_FOGBUGZ_TITLE_LENGTH) + DateTime.Now.ToString("MM_dd_yyyy-hh_mm_tt") + ".rxml";
        }
      }
      else 
      {
        // Other forms are searched by reflection for PrintingSystem.ReportView. When none is
        // found, the case opens with empty text and no file name.
        PropertyInfo pi = this.GetType().GetProperty("PrintingSystem");
        if (pi != null)
        {
          object printingSystem = pi.GetValue(this, null);
          if (printingSystem != null)
          {
            PropertyInfo pj = printingSystem.GetType().GetProperty("ReportView");
            object reportViewObject = pj.GetValue(printingSystem, null);
            if (reportViewObject != null)
            {
              IReportView reportView = reportViewObject as IReportView;
              string data;
              LanbeLia.Reporting.Forms.ReportManagerForm.ReportOptionsImportExportTools.ExportToText(reportView, out data);
              textData = data;
              rxmlDataFileName = MelveTor.Tools.StringTools.MaxStringLength(reportView.ReportName, MAX_FOGBUGZ_TITLE_LENGTH) + DateTime.Now.ToString("MM_dd_yyyy-hh_mm_tt") + ".rxml";
            }
          }
        }
      }
      using (FogBugzEntryForm fogbugzForm = new FogBugzEntryForm(textData, rxmlDataFileName))
      {
        fogbugzForm.ShowDialog();
      }
    }

    /// <summary>
    /// Declaration
    /// </summary>
    private void SendScreenToBRALANOR(bool useEmail)
    {
      //force the repaint - might not be needed, but it is here just to verify
      this.Refresh();
      foreach (Form f in Application.OpenForms)
      {
        f.Refresh();
      }
      Thread.Sleep(100);
      // Save it and ftp it, then let it clean up?
      string cleanUpFileName = Path.GetTempFileName();
      using (Image screenBits = ScreenShot.CaptureScreen())
      {
        List<Form> formsToScreenShot = GetFormList("send");
        if (formsToScreenShot == null)
        { 
          return;
        }
        using (Bitmap bitmap = ScreenShot.GetWindowsFromScreenBitmap(screenBits, formsToScreenShot))
        {
          if (bitmap == null)
          {
            if (ScreenShot.LastException != null)
            {
              BMessageBoxWithDetails.ShowError("An error occurred attempting to create a screenshot.", ScreenShot.LastException);
              ScreenShot.LastException = null;
            }
            return;
          }
          // Nothing is saved or sent until the user confirms.
          DialogResult result = BMessageBox.ShowYesNoQuestion("Are you sure you wish to send an image of the current window to JALTARO?");
          if (result != DialogResult.Yes)
          {
            return;
          }
          //save the file to this hard drive...
          bitmap.Save(cleanUpFileName, System.Drawing.Imaging.ImageFormat.Png);

          // Save it and ftp it, then lets it clean up
          string fileName = GetDefaultScreenshotFileName();
          try
          {
            object[] optionalArgs = new object[] { cleanUpFileName, fileName };
            if (useEmail)
            {
              using (LanbeLia.Dialog.Common.SendScreenShotViaEmail sssve = new LanbeLia.Dialog.Common.SendScreenShotViaEmail(cleanUpFileName, fileName))
              {
                sssve.ShowDialog();
              }
            }
            else
            {
              using (ProgressDialog pd = new ProgressDialog("Sending Screenshot...", "Sending Screenshot To JALTARO", optionalArgs))
              {
                pd.DisplayCancelButton = false;
                pd.Style = ProgressBarStyle.Continuous;
                // The progress dialog stays up for at least 2000 ms, so fast uploads still show
                // feedback.
                pd.MinimumDisplayTime = 2000;
                pd.SetStartAsMarqueeProgressMode();
                pd.BackgroundWorker.DoWork += new DoWorkEventHandler(SendScreenshot_DoWork);
                pd.ShowDialog();
                // The worker always sets an ErrorCode. The default one is returned on success, a
                // failed one on an exception.
                MelveTor.ErrorCode op = pd.ProgressWorkerResult as MelveTor.ErrorCode;
                if (!op.Success)
                {
                  MiscTools.DisplayError(op);
                }
                else
                {
                  BMessageBox.ShowInformation("The window screenshot was successfully sent to JALTARO.");
                }
              }
            }
          }
          catch (Exception ex)
          {
            BMessageBoxWithDetails.ShowError("An error occurred sending the screenshot to JALTARO.", ex);
          }
        }
      }
      MelveTor.Tools.FileTools.DeleteFileAndRemoveReadOnly(cleanUpFileName);
    }

    /// <summary>
    /// Declaration
    /// </summary>
    private void SendScreenshot_DoWork(object sender, DoWorkEventArgs e)
    {
      MelveTor.ErrorCode err = new MelveTor.ErrorCode();
      try
      {
        // The argument array holds the temporary file path first and the remote file name second.
        object[] propertyArray = (object[])e.Argument;
        string cleanupFile = (string)propertyArray[0];
        string fileName = (string)propertyArray[1];
        string ftpPath = ApplicationGlobal.ApplicationConstants.RemoteFTPPath + "/Screenshots";
        
        IxroZa ftp = new IxroZa("ftp://ftp.vendor.example", FtpTools.DefaultN(ApplicationGlobal.License), FtpTools.DefaultP(ApplicationGlobal.License), false);
        ftp.UseWin32 = ApplicationGlobal.AdministrationSettings.UseWin32FTP;
        ftp.UsePassive = ApplicationGlobal.AdministrationSettings.UsePassiveFTP;
        ftp.BypassProxy = ApplicationGlobal.AdministrationSettings.BypassProxyFTP;
        ftp.RemotePath = ftpPath;
      
        FileInfo f = new FileInfo(cleanupFile);
        // The remote folders are created one level at a time because each creation expects the
        // parent folder to exist.
        if (!ftp.DirectoryExists("DotNet/" + ApplicationGlobal.ApplicationConstants.FtpRoot)) 
        { 
          ftp.CreateDirectory("DotNet/" + ApplicationGlobal.ApplicationConstants.FtpRoot); 
        }
        if (!ftp.DirectoryExists(ApplicationGlobal.ApplicationConstants.RemoteFTPPath)) 
        { 
          ftp.CreateDirectory(ApplicationGlobal.ApplicationConstants.RemoteFTPPath); 
        }
        if (!ftp.DirectoryExists(ftpPath)) 
        { 
          ftp.CreateDirectory(ftpPath); 
        }
        ftp.UploadFile(cleanupFile, fileName);
      }
      catch (Exception ex)
      {
        err = new MelveTor.ErrorCode(false, "An error occurred while sending the screenshot to JALTARO.", MelveTor.Tools.ExceptionTools.GetExceptionDetailsString(ex, null));
      }
      e.Result = err;
    }

    /// <summary>
    /// Declaration
    /// </summary>
    private List<Form> GetFormList(string process)
    {
      List<Form> totalAllowableScreens = new List<Form>();
      // With only one window open, the choice dialog is skipped. A null return means the user
      // cancelled and the caller stops.
      if (Application.OpenForms.Count == 1)
      {
        totalAllowableScreens.Add(Application.OpenForms[Application.OpenForms.Count - 1]);
      }
      else
      {
        List<string> options = new List<string>();
        options.Add(process.ToTitleCase() + " the current window only.");
        options.Add(process.ToTitleCase() + " all open windows for the current application.");
        using (GetListItem opt = new GetListItem(options.ToArray(), process.ToTitleCase() + " Window", "Please select what you wish to " + process + "."))
        {
          opt.ShowDialog();
          if (opt.DialogResult != DialogResult.OK)
          {
            //user hit escape or cancel
            return null;
          }
          if (opt.SelectedValue.GetString() == options[0])
          {
            totalAllowableScreens.Add(Application.OpenForms[Application.OpenForms.Count - 1]);
          }
          else
          {
            foreach (Form ff in Application.OpenForms)
            {
              totalAllowableScreens.Add(ff);
            }
          }
        }
      }
      return totalAllowableScreens;
    }

    /// <summary>
    /// Saves a screen as a PNG file.
    /// </summary>
    private void SaveScreenToFile()
    {
      //force the repaint - might not be needed, but it is here just to verify
      this.Refresh();
      foreach (Form f in Application.OpenForms)
      {
        f.Refresh();
      }
      Thread.Sleep(100);
      using (Image screenBits = ScreenShot.CaptureScreen())
      {
        List<Form> formsToScreenShot = GetFormList("save");
        if (formsToScreenShot == null)
        { 
          return;
        }
        using (Bitmap bitmap = ScreenShot.GetWindowsFromScreenBitmap(screenBits, formsToScreenShot))
        {
          if (bitmap == null)
          {
            if (ScreenShot.LastException != null)
            {
              BMessageBoxWithDetails.ShowError("An error occurred attempting to create a screenshot.", ScreenShot.LastException);
              ScreenShot.LastException = null;
            }
            return;
          }

          string fileName = GetDefaultScreenshotFileName();
          string filePath = string.Empty;
          using (SaveFileDialog dlg = new SaveFileDialog())
          {
            // The dialog opens in the last folder used for a screenshot, or on the desktop when
            // none was saved yet.
            string initialDirectory = LanbeLia.Settings.ApplicationGlobal.UserApplicationSettings.LastScreenshotPath;
            if (string.IsNullOrEmpty(initialDirectory))
            {
              initialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            }
            dlg.Title = "Enter the filename for the current window screenshot.";
            dlg.Filter = "PNG Files (*.png)|*.png";
            dlg.FilterIndex = 0;
            dlg.RestoreDirectory = true;
            dlg.InitialDirectory = initialDirectory;
            dlg.FileName = fileName;
            if (dlg.ShowDialog() != DialogResult.OK)
            {
              return;
            }
            filePath = dlg.FileName;
          }
          if (string.IsNullOrEmpty(filePath))
          {
            return;
          }

          //save the file to this hard drive...
          bitmap.Save(filePath, System.Drawing.Imaging.ImageFormat.Png);
          try
          {
            // Remembering the folder is best effort. A failure to save the setting does not affect
            // the saved image.
            ApplicationGlobal.UserApplicationSettings.LastScreenshotPath = Path.GetDirectoryName(filePath);
            MelveTor.Settings.BaseSettingsManager.Save(LanbeLia.Settings.ApplicationGlobal.UserApplicationSettings);
          }
          catch (Exception)
          { 
            //just ignore the save error, who cares...
          }
        }
      }
    }

    #endregion

    /// <summary>
    /// Declaration
    /// </summary> 
    protected override void WndProc(ref Message m)
    {  
      if (m.Msg == WM_SYSCOMMAND)
      {
        // Custom system-menu ids are handled and returned from here without reaching the base, so
        // Windows does not run a default action for them.
        switch (m.WParam.ToInt32())
        {
          case BRALANORForm.PRINTSCREEN_MENUITEM:
            this.PrintScreenFromBitmap();
            return;
          case BRALANORForm.SAVESCREEN_MENUITEM:
            this.SaveScreenToFile();
            return;
          case BRALANORForm.SENDSCREEN_MENUITEM:
            this.SendScreenToBRALANOR(false);
            return;
          case BRALANORForm.SUBMITFOGBUGZ_MENUITEM:
            this.SubmitFogbugzCase();
            return;
        }
      }
      // The flag is set on WM_QUERYENDSESSION and never cleared. SystemShuttingDown stays true for
      // the life of the form.
      if(m.Msg == 0x0011 /*WM_QUERYENDSESSION*/)
      {
        _SystemShuttingDown = true;
      }
      // A form that is not moveable swallows the system move command and caption drags, so the
      // window cannot be dragged by its title bar.
      if (!_Moveable)
      {
        if (m.Msg == WM_SYSCOMMAND)
        {
          if (m.WParam.ToInt32() == 0xF010)
          {
            return;
          }
        }
        if (m.Msg == 0xA1)  //WM_NCLBUTTONDOWN
        {
          if (m.WParam.ToInt32() == 2) //HTCAPTION - for titlebar
          {
            return;
          }
        }
      }
      if (m.Msg == 0x001C) //WM_ACTIVATEAPP - For some reason forms (mainly MDI child forms) are not returning focus to the top level
      {                   //form when a form closes so if you hit maximize that form will be the only form in the front of the application...
        // The form only acts on activation (wParam 1). The message is passed to the base first.
        // The early return then stops it from being processed a second time at the end of the
        // method.
        if (m.WParam.ToString().Equals("1"))
        {
          base.WndProc(ref m);
          if (formStack != null)
          {
            if (formStack.Count > 0)
            {
              // This runs only when this form is on top of the stack. It selects the main form's
              // top-level window and then posts a refocus back to this form. The post lets the
              // main form's selection finish before focus returns here.
              if (formStack.Peek() == this) //only if the form getting deactivated was the form on top... (in case a child form was closed)
              {
                //select the top level form for the main form...
                MainForm p = ControlManager.GetMainForm();
                if (p != null)
                {
                  if (this != p.TopLevelControl)
                  {
                    p.TopLevelControl.Select();
                    SynchronizationContext.Current.Post(delegate
                    {
                      // The posted delegate can run after the form is disposed, so it checks
                      // IsDisposed before touching focus.
                      if (!this.IsDisposed)  //this delegate is still being called in some cases even when the form is getting disposed
                      {
                        this.Focus();
                        this.Select();
                      }
                    }, null);
                  }
                }
              }
            }
          }
          return;
        }
      }
      base.WndProc(ref m);
    }

    /// <summary>
    /// Keeps the form hidden when the process is not running interactively.
    /// </summary>
    /// <param name="value"></param>
    protected override void SetVisibleCore(bool value)
    {
      // When the process is not interactive, the form is always kept hidden, whatever visibility
      // was requested. Mono reports every process as not interactive, so there the request stands.
      base.SetVisibleCore(Environment.UserInteractive || Type.GetType("Mono.Runtime") != null ? value : false);
    }


    #region PrintScreen key...
    /// <summary>
    /// Subscribes to the printscreen key having pressed by the user.
    /// </summary>
    public void RegisterForPrintScreenKey()
    {
      //stop any save screenshot hook and remove that method...
      //fire a save screenshot window or a sendscreenshot window...
      if (registerPrintScreen == null)
      {
        registerPrintScreen = new RegisterPrintScreen();
      }
      //now ensure we are allowed to run via the security settings...
      //ctrl+printscreen causes this as well, so not sure what to do for that...
      registerPrintScreen.EnablePrintScreen(this.Handle);
      // The handler is removed before it is added, so repeated registration never subscribes it
      // twice.
      registerPrintScreen.PrintScreenPressed -= new RegisterPrintScreen.PrintScreenPressedDelegate(registerPrintScreen_HotKey);
      registerPrintScreen.PrintScreenPressed += new RegisterPrintScreen.PrintScreenPressedDelegate(registerPrintScreen_HotKey);
    }

    private bool _inRegisterPrintScreen_HotKey = false;

    private void registerPrintScreen_HotKey()
    {
      //prevent multiple instances of this form within the same window...
      if (_inRegisterPrintScreen_HotKey)
        return;
      try
      {
        //Execute Code...
        //Check to see what type of user it is to see if they are allowed to run this hotkey (security)
        //user might not be allowed to run this hotkey, so don't allow them to run it if they don't have permission...
        //User would have to have still been able to hit it, which is unlikely because the PrintScreen hotkey
        //can only be registered when the function is enabled.
        _inRegisterPrintScreen_HotKey = true;
        // Nothing happens while the window is minimized or while the application has no active
        // form.
        if (this.WindowState == FormWindowState.Minimized)
        {
          return;
        }
        if (Form.ActiveForm == null)
        {
          return;
        }
        List<string> choices = new List<string>();
        choices.Add("Save Window To Image File");
        choices.Add("Print Window");
        choices.Add("FTP Window Image To JALTARO");
        choices.Add("Email Window Image To JALTARO");

        using (GetListItem listItems = new GetListItem(choices.ToArray(), "Print Window", "Please select what action you would like to take."))
        {
          listItems.ShowDialog();
          if (listItems.DialogResult != DialogResult.OK)
          {
            return;
          }
          // The indices follow the order of the choices list above. Reordering that list changes
          // which action runs.
          if (listItems.SelectedIndex == 0)
          {
            //select the current form window?
            this.SaveScreenToFile();
            return;
          }
          if (listItems.SelectedIndex == 1)
          {
            //select the current form window?
            this.PrintScreenFromBitmap();
            return;
          }
          if (listItems.SelectedIndex == 2)
          {
            //select the current form window?
            this.SendScreenToBRALANOR(false);
            return;
          }
          if (listItems.SelectedIndex == 3)
          {
            this.SendScreenToBRALANOR(true);
          }
        }
      }
      finally
      {
        _inRegisterPrintScreen_HotKey = false;
      }
    }
    #endregion

    /// <summary>
    /// Gets the control with the given name, exactly as it appears in the windows forms
    /// designer. You must have capitalized it in the designer as well, so that your
    /// casting will succeed if the control is found.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="controlName"></param>
    /// <returns></returns>
    public T GetControl<T>(string controlName)
    {
      return ControlTools.GetControl<T>(this, controlName);
    }

    #region IThemedControl members
    /// <summary>
    /// Forces the control to use the new color scheme set in the MainContainerForm
    /// </summary>
    void IThemedControl.RefreshColors()
    {
      PaintControl();
    }
    #endregion
  }
}
