/*
 * Declares what a main window offers the rest of the program: two events, its menus, toolbar, tree
 * and active view, flags that enable parts of the UI, and methods that rebuild menus, toolbars and
 * views or update status text and journal posting state. Code that holds only an IMainForm reaches
 * the window through these members, so every implementing class must supply each one, and adding a
 * member here obliges each implementer to add it too.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using LanbeLia.Controls;
using LanbeLia.Controls.Common;
using MelveTor;

namespace LanbeLia.Interfaces
{
    public interface IMainForm
    {
        event EventHandler ProgramLinkSetModified;
        event MainFormKeyPressEvent MainFormKeyPressed;

        TableViewDisplayTypes TableViewDisplayType { get; set; }
        bool SpecialSetFocusOnTableViewSelected { get; set; }
        /// <summary>
        /// Getter only, so code holding this interface can read EditMode but cannot switch it.
        /// </summary>
        bool EditMode { get; }
        Form ParentForm { get; }

        /// <summary>
        /// Each menu is exposed as a ToolStripItemCollection, which supports Add and Remove, so
        /// callers change items through the collection rather than through methods here.
        /// </summary>
        ToolStripItemCollection DatabaseMenuItems { get; }
        ToolStripItemCollection ImportMenuItems { get; }
        ToolStripItemCollection AdvancedDBMenuItems { get; }
        ToolStripItemCollection ExportMenuItems { get; }
        ToolStripItemCollection TaskMenuItems { get; }
        ToolStripItemCollection HelpMenuItems { get; }

        TableViewLeftControl TableViewSubControl { get; set; }

        /// <summary>
        /// A bool flag paired with an int height, each settable on its own.
        /// </summary>
        bool OverrideTreeHeight { get; set; }
        int OverriddenTreeHeight { get; set; }
        bool ExpandOuterTreeByDefaultOnly { get; set; }

        TreeView Tree { get; }
        /// <summary>
        /// Takes any Control, while Tree returns a TreeView, so a replacement need not be a
        /// TreeView.
        /// </summary>
        void ReplaceTree(Control control);
        UserControl TreeUserControl { get; set; }
        UserControl TreeUserControl2 { get; set; }

        bool FullScreenMode { get; set; }

        ToolStripItemCollection ReportMenuItems { get; }
        ToolStripItemCollection UtilityMenuItems { get; }
        ToolStripItemCollection RecordsMenuItems { get; }
        ToolStripItemCollection NavigationMenuItems { get; }
        ToolStripItemCollection QuickSearchMenuItems { get; }

        /// <summary>
        /// These two return a ToolStripMenuItem, unlike QuickSearchMenuItems and
        /// NavigationMenuItems, which return item collections.
        /// </summary>
        ToolStripMenuItem QuickSearchMenu { get; }
        ToolStripMenuItem NavigationMenu { get; }

        IMainControl ActiveView { get; }

        int LeftPanelWidth { get; set; }
        string CurrentToolbar { get; set; }

        ToolStrip ToolBar { get; }

        ProgramSetup ProgramSetupControl { get; set; }
        ApplicationStartup Startup { get; set; }

        /// <summary>
        /// DateTime is a value type, so this getter never yields null.
        /// </summary>
        DateTime CurrentSelectedDate { get; }

        bool ToolBarEnabled { get; set; }
        bool MenuEnabled { get; set; }
        bool TreeEnabled { get; set; }
        bool QuickSearchEnabled { get; set; }
        string QuickSearchHeaderText { get; set; }
        bool UserControlEnabled { get; set; }

        BMenuStrip MainMenu { get; }

        void UpdateIndexInformation(DataRow row, string tableName);

        void AddNavigationToolbarButtons(ToolStrip toolStrip);
        /// <summary>
        /// Toolstrips are keyed by viewName; HasToolstrip takes the same name and returns a bool.
        /// </summary>
        void AddToolstrip(string viewName, ToolStrip toolStrip, bool addNavigationButton);
        bool HasToolstrip(string viewName);

        void RefreshMainUserControlData();
        void RefreshTreeUserControls();

        /// <summary>
        /// Selects a view by tree node text, whereas SetActiveControlView takes the IMainControl
        /// instance; both take focusMainControl.
        /// </summary>
        void SetActiveView(string treeNodeText, bool focusMainControl);
        void SetActiveControlView(IMainControl userControl, bool focusMainControl);
        void SelectNode(string treeNodeText);

        void SetQuickSearchItems(List<QuickSearchItem> items);

        void UpdateTableViewLabel(string tableViewName);

        void BuildReportMenu();

        void ReloadMenus();
        void ReloadToolbars();
        void ReloadApplicationViews();
        void HideApplicationViews();
        void OnProgramLinkSetModified();
        void ShowApplicationViews();

        void ShowApplicationLinkingDialog();

        bool ApplicationRecognizesJournalCode(SystemJournalCodes journalCode);
        bool ViewAssociatedJournalRecord(DataRow journalDataRow);

        void ShowCommentNavigator(string dialogKey);
        void HideCommentNavigator();

        void ResetStatusText();
        void UpdateStatusText(string statusText);

        Image GetToolBarImage(ToolBarImage toolBarImage);

        // Journal Entry Posting

        void CheckAddUndo();
        void CheckJournalEntryPostingStatus();
        void SetJournalEntryPostingStatusIcon(bool showAllEntriesPosted);

        // Memory Flushing

        void SuspendMemoryFlushing();
        /// <summary>
        /// Takes a flush flag that its counterpart SuspendMemoryFlushing does not.
        /// </summary>
        void ResumeMemoryFlushing(bool flush);

        void UpdateAfterDatabaseChanges(bool databaseChanged, string sharedDatabaseGroupName);

        // Backup / Demo

        void BackupToBlank();
        void BackupToInitialDemoDatabase();

        void DownloadUnscheduledUpdate();

        void RefreshColors();
    }
}
