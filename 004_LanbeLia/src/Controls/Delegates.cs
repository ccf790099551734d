/*
 * Declares callback types and enums used by TableView, program setup buttons, attachments and the
 * main form. Callbacks with ref parameters, such as OverrideTableViewShortcutKey, let a handler
 * replace the value the caller passes in.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using LanbeLia.Controls.Base;
using LanbeLia.Controls.Common;

namespace LanbeLia.Controls
{
    /// <summary>
    /// Returns a List&lt;long&gt; built from the given key, type and RecordAttachmentManager.
    /// </summary>
    public delegate List<long> AttachmentListRequestedEvent(long _key, int _type, MelveTor.Interfaces.RecordAttachmentManager recordAttachmentManager);

    /// <summary>
    /// The default value is Center.
    /// </summary>
    public enum ButtonAlignment
    {
        Center,
        Right,
        RightWithPadding
    }

    public delegate void DoCustomQuickBlock(TableView sender, bool isRange, bool updateRangeStartEndOnly);

    public delegate void DoCustomQuickMark(TableView sender);

    public delegate CustomGridRow GenerateNewRowEvent();

    public delegate object[] GetProgramSetupArguments(ProgramSetupButton programSetupButton);

    public enum GroupPanelType
    {
        GroupBox,
        PanelBox
    }

    public delegate MelveTor.ApplicationType MainFormApplicationTypeForUpdateLog();

    public delegate void MainFormKeyPressEvent(object sender, KeyEventArgs e);

    public delegate MelveTor.AttachmentManager NewAttachmentManagerRequestedEvent(MelveTor.Data.DatabaseConnectionInformation dbInfo, string sharedDirectory, string adminConnString, string databaseName, MelveTor.ApplicationType application);

    /// <summary>
    /// shortcutKeys is ref: a handler can replace the Keys combination used for the named table.
    /// </summary>
    public delegate void OverrideTableViewShortcutKey(string tableName, ref Keys shortcutKeys);

    public delegate void ProgramSetupButtonPress(ProgramSetupButton programSetupButton);

    /// <summary>
    /// Returns bool, unlike ProgramSetupButtonPress, so the caller can act on the handler's answer.
    /// </summary>
    public delegate bool ProgramSetupButtonPressing(ProgramSetupButton programSetupButton);

    /// <summary>
    /// The default value is ProgramSettings.
    /// </summary>
    public enum ProgramSetupCategory
    {
        ProgramSettings,
        DataEntrySetup,
        MySettings,
        Administration
    }

    public delegate void ReportMenuItemPaintingDelegate(ToolStripMenuItem toolStripMenuItem);

    /// <summary>
    /// The default value is RightToLeft.
    /// </summary>
    public enum ScrollDirection
    {
        RightToLeft,
        LeftToRight,
        Bouncing
    }

    public delegate void TableViewChangedEvent(string tableViewName);

    public delegate void ToolBarEventHandler(object sender, ToolStripItem clickedItem);

    /// <summary>
    /// Takes HandledEventArgs, whose Handled flag a handler can set, and returns a Type.
    /// </summary>
    public delegate Type TypeRequestEventHandler(object sender, HandledEventArgs e);

    public enum VerticalTextPosition
    {
        Top,
        Center,
        Bottom
    }
}
