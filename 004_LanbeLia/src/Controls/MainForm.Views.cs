using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using MelveTor;
using LanbeLia.Settings;
using MelveTor.Settings;
using MelveTor.Data;
using MelveTor.Security;
using LanbeLia.Controls.Common;
using LanbeLia.Data.SqlClient;
using LanbeLia.Database;
using LanbeLia.UserInterface;
using MelveTor.Data.SqlClient;
using MelveTor.Tools;

namespace LanbeLia.Controls
{
    public partial class MainForm
    {
        #region Public Methods

        #region UpdateTreeHeight
        /// <summary>
        /// Sets the splitter between the tree and the lower panels. An explicit
        /// OverriddenTreeHeight takes priority, then MaximizeTreeHeight, and otherwise the height
        /// is computed from the total node count.
        /// </summary>
        public void UpdateTreeHeight()
        {
            if (!OverrideTreeHeight)
            {
                if (MaximizeTreeHeight)
                {
                    MaximizeTree();
                }
                else
                {

                    // The tree area is sized to fit every node: node count times item height, plus
                    // the quick search header and table, plus 50 pixels scaled by GuiScaleFactor.
                    // For example, 12 nodes at 16 px with headers of 20 and 30 at scale 1.0 give
                    // 192 + 20 + 30 + 50 = 292. The value is only written when it differs, which
                    // avoids a needless splitter move and relayout. With zero nodes the splitter
                    // is left alone.
                    if (this.TotalTreeNodes > 0 && splitContainer2.SplitterDistance !=
                                  (this.TotalTreeNodes * treeViewMain.ItemHeight) + panelQuickSearchHeader.Height + tableLayoutQuickSearch.Height + (int)(50 * ApplicationGlobal.ApplicationConstants.GuiScaleFactor))
                    {
                        splitContainer2.SplitterDistance = (this.TotalTreeNodes * treeViewMain.ItemHeight) + panelQuickSearchHeader.Height + tableLayoutQuickSearch.Height + (int)(50 * ApplicationGlobal.ApplicationConstants.GuiScaleFactor);
                    }
                }
            }
            else
            {
                // The override height replaces the node-based height, but the same header, quick
                // search and scaled 50 px padding are still added.
                if (splitContainer2.SplitterDistance !=
                   OverriddenTreeHeight + panelQuickSearchHeader.Height + tableLayoutQuickSearch.Height + (int)(50 * ApplicationGlobal.ApplicationConstants.GuiScaleFactor))
                {
                    splitContainer2.SplitterDistance = OverriddenTreeHeight + panelQuickSearchHeader.Height + tableLayoutQuickSearch.Height + (int)(50 * ApplicationGlobal.ApplicationConstants.GuiScaleFactor);
                }
            }
        }
        #endregion
        #endregion

        #region Private Methods
        #region LoadLeftPanel
        /// <summary>
        /// Rebuilds the two left-side group panels for the chosen tree node. The first panel holds
        /// the tree user control and the second holds either a custom control or the table view
        /// control for tableViewName. Index information is refreshed first from the selected row of
        /// the table view when a table is active, and cleared otherwise.
        /// </summary>
        private void LoadLeftPanel(string treeNodeText, string tableViewName)
        {
            FreezePainting(true);
            // Index information comes from a table view only when the node is "Tables" and a view
            // name was given. Every other case clears it with a null row and an empty table name.
            if (!string.IsNullOrEmpty(tableViewName) && treeNodeText.Equals("Tables", StringComparison.InvariantCultureIgnoreCase))
            {
                TableView tableView = Startup.GetTableView(tableViewName);
                if (tableView != null)
                {
                    this.UpdateIndexInformation(tableView.GetSelectedDataRow(), tableView.TableName);
                }
            }
            else
            {
                this.UpdateIndexInformation(null, string.Empty);
            }
            FreezePainting(false);

            // Same sizing rule as UpdateTreeHeight, repeated here so the tree area is resized
            // whenever the left panel is reloaded.
            if (!OverrideTreeHeight)
            {
                if (MaximizeTreeHeight)
                {
                    MaximizeTree();
                }
                else
                {
                    if (this.TotalTreeNodes > 0 && splitContainer2.SplitterDistance !=
                                 (this.TotalTreeNodes * treeViewMain.ItemHeight) + panelQuickSearchHeader.Height + tableLayoutQuickSearch.Height + (int)(50 * ApplicationGlobal.ApplicationConstants.GuiScaleFactor))
                    {
                        splitContainer2.SplitterDistance = (this.TotalTreeNodes * treeViewMain.ItemHeight) + panelQuickSearchHeader.Height + tableLayoutQuickSearch.Height + (int)(50 * ApplicationGlobal.ApplicationConstants.GuiScaleFactor);
                    }
                }
            }
            else
            {
                if (splitContainer2.SplitterDistance !=
                    OverriddenTreeHeight + panelQuickSearchHeader.Height + tableLayoutQuickSearch.Height + (int)(50 * ApplicationGlobal.ApplicationConstants.GuiScaleFactor))
                {
                    splitContainer2.SplitterDistance = OverriddenTreeHeight + panelQuickSearchHeader.Height + tableLayoutQuickSearch.Height + (int)(50 * ApplicationGlobal.ApplicationConstants.GuiScaleFactor);
                }
            }


            // Both fields are reset before being reassigned, so a control from the previous node
            // is never reused by mistake when the startup method returns null.
            _TreeUserControl = null;
            if (treeNodeText.Contains("Tables"))
            {
                // The left panel will hold a list of table views as the tree control.
                _TreeUserControl = TableViewSubControl;

            }
            else
            {
                // The left panel will hold a custom tree control.
                _TreeUserControl = _Startup.GetTreeUserControl();
            }

            _TreeUserControl2 = null;
            if (!treeNodeText.Contains("Tables"))
            {

                // The left panel will hold a custom tree control.
                _TreeUserControl2 = _Startup.GetTreeUserControl2();
            }
            else
            {
                // The left panel will hold a table view control.
                _TreeUserControl2 = _Startup.GetTableViewUserControl(tableViewName);
            }

            // Painting and layout stay suspended across all of the panel swaps below. They are
            // resumed together at the end of the method, so every path must reach that point.
            FreezePainting(true);
            this.SuspendLayout();
            if (_TreeUserControl != null)
            {
                if (panelInnerTreeControl.BackColor != groupPanelUserControl.ContentColor)
                {
                    panelInnerTreeControl.BackColor = groupPanelUserControl.ContentColor;
                }
                _TreeUserControl.BackColor = BControlColors.GroupPanelBackColor;
                // Rebuilding happens only when a different tree control is being placed. If the
                // same control is already in the panel, only its visibility, anchoring and the
                // position of the second panel are updated.
                if (!panelInnerTreeControl.Controls.Contains(_TreeUserControl))
                {
                    // Add tree control to the panel if it is not already there
                    panelInnerTreeControl.Controls.Clear();

                    // Set tree user control height according to developer height stored during this app session.
                    if (controlHeights.ContainsKey(_TreeUserControl))
                    {
                        // Set tree user control height according to developer height stored during this app session.
                        int treeHeight = controlHeights[_TreeUserControl];
                        treeHeight = _Startup.AdjustTreeControlHeight(_TreeUserControl, treeHeight);
                        _TreeUserControl.Height = treeHeight;
                    }

                    if (_TreeUserControl.Tag != null)
                    {
                        if (groupPanelUserControl.HeaderText != _TreeUserControl.Tag.ToString())
                        {
                            groupPanelUserControl.HeaderText = _TreeUserControl.Tag.ToString();
                        }

                        groupPanelUserControl.HeaderText = _TreeUserControl.Tag.ToString();
                    }
                    else
                    {
                        groupPanelUserControl.HeaderText = "";
                        groupPanelUserControl.ShowHeader = false;
                    }

                    // Without header text, the group panel is sized to the control plus the
                    // startup's extra panel height plus 6, and padding is reduced to 3 on every
                    // side. With a header, 23 px scaled by GuiScaleFactor is added and the top
                    // padding becomes 22 to leave room for the header.
                    if (string.IsNullOrEmpty(groupPanelUserControl.HeaderText))
                    {
                        // There is no header text, 
                        groupPanelUserControl.ShowHeader = false;

                        groupPanelUserControl.Height = _TreeUserControl.Height + _Startup.GetTreeUserControlExtraPanelHeight() + 6;

                        panelInnerTreeControl.Dock = DockStyle.Fill;
                        groupPanelUserControl.Padding = new Padding(3, 3, 3, 3);
                    }
                    else
                    {
                        // Header text was found, so adjust height, location,
                        // etc accordingly.
                        groupPanelUserControl.Height = _TreeUserControl.Height + (int)(23 * ApplicationGlobal.ApplicationConstants.GuiScaleFactor);
                        if (!groupPanelUserControl.ShowHeader)
                        {
                            groupPanelUserControl.ShowHeader = true;
                            groupPanelUserControl.Padding = new Padding(3, 22, 3, 3);
                        }
                    }

                    if (_TreeUserControl.Dock != DockStyle.Fill)
                    {
                        _TreeUserControl.Dock = DockStyle.Fill;
                    }


                    // Only the first height seen for each control is recorded. Later visits
                    // restore that value instead of whatever height the control grew to.
                    if (!controlHeights.ContainsKey(_TreeUserControl))
                    {
                        // Stores the height of the tree control.
                        // When switching between wizard users and non-wizard users,
                        // we will set the height of the tree control to the one
                        // stored in this hash.
                        controlHeights.Add(_TreeUserControl, _TreeUserControl.Height);
                    }

                    // AutoSize is switched on only while the control is added, so the group panel
                    // grows to fit it. The resulting height is then fixed with the original width
                    // kept, and AutoSize is turned off again. Since GuiScaleFactor is normally
                    // positive, this is the usual path.
                    if (ApplicationGlobal.ApplicationConstants.GuiScaleFactor > 0)
                    {
                        // Address problem with groupControl not resizing.  This will work on both scaled and non-scaled
                        // forms.
                        int currentWidth = groupPanelUserControl.Width;
                        groupPanelUserControl.AutoSize = true;
                        panelInnerTreeControl.AutoSize = true;

                        panelInnerTreeControl.Controls.Add(_TreeUserControl);
                        int height = groupPanelUserControl.Height;
                        groupPanelUserControl.AutoSize = false;
                        panelInnerTreeControl.AutoSize = false;
                        groupPanelUserControl.Size = new Size(currentWidth, height);
                    }
                    else
                    {
                        panelInnerTreeControl.Controls.Add(_TreeUserControl);
                    }

                }

                if (!groupPanelUserControl.Visible)
                {
                    groupPanelUserControl.Visible = true;
                }

                // An anchored tree control stretches the group panel down to 6 px above the bottom
                // of the navigation logo. Anchoring is cleared while the height is set, so the
                // resize is not applied against the old anchors, and is then restored to all four
                // sides.
                if (_TreeUserControl is Interfaces.IAnchoredTreeUserControl && (_TreeUserControl as Interfaces.IAnchoredTreeUserControl).ShouldAnchor)
                {
                    groupPanelUserControl.Anchor = AnchorStyles.None;
                    groupPanelUserControl.Height = navigationPaneLogo1.Location.Y + navigationPaneLogo1.Height - groupPanelUserControl.Location.Y - 6;
                    groupPanelUserControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                }
                else
                {
                    groupPanelUserControl.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                }

                // The second group panel is placed 10 px below the first, scaled by
                // GuiScaleFactor.
                groupPanelUserControl2.Location = new Point(groupPanelUserControl2.Location.X, groupPanelUserControl.Location.Y + groupPanelUserControl.Height + (int)(10 * ApplicationGlobal.ApplicationConstants.GuiScaleFactor));

            }
            else
            {
                if (groupPanelUserControl.Visible)
                {
                    groupPanelUserControl.Visible = false;
                }

                // When there is no tree control, the second panel moves up to take the first
                // panel's position.
                Point newLocation = new Point(groupPanelUserControl2.Location.X, groupPanelUserControl.Location.Y);

                if (groupPanelUserControl2.Location != newLocation)
                {
                    groupPanelUserControl2.Location = newLocation;
                }
            }

            // We are not using a table view container user control.  Each table view has its own user control.
            if (_TreeUserControl2 != null)
            {
                // The all-in-one UserControl does not exist, it
                // needs to be created and added to the left panel
                // panelInnerTreeControl2.

                // If table views are assigned as the tree, these will be the available
                // controls placed in the panel panelInnerTreeControl2
                if (!panelInnerTreeControl2.Controls.Contains(_TreeUserControl2))
                {
                    // Each table view has its own control in this panel, so clearing it here drops
                    // any views shown before in favour of the one being added.
                    panelInnerTreeControl2.Controls.Clear();

                    if (_TreeUserControl2.Tag != null)
                    {
                        if (groupPanelUserControl2.HeaderText != _TreeUserControl2.Tag.ToString())
                        {
                            groupPanelUserControl2.HeaderText = _TreeUserControl2.Tag.ToString();
                        }
                    }
                    else
                    {
                        groupPanelUserControl2.HeaderText = "";
                    }

                    if (string.IsNullOrEmpty(groupPanelUserControl2.HeaderText))
                    {
                        groupPanelUserControl2.ShowHeader = false;
                        groupPanelUserControl2.Height = _TreeUserControl2.Height;

                        panelInnerTreeControl2.Dock = DockStyle.Fill;
                        groupPanelUserControl2.Padding = new Padding(3, 3, 3, 3);
                    }
                    else
                    {
                        groupPanelUserControl2.Height = _TreeUserControl2.Height + (int)(23 * ApplicationGlobal.ApplicationConstants.GuiScaleFactor);
                    }

                    groupPanelUserControl2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;

                    _TreeUserControl2.BackColor = BControlColors.GroupPanelBackColor;
                    // The back color is captured after it is assigned, because adding the control
                    // and changing the parent's color can change an inherited color. It is put
                    // back afterwards.
                    Color colorBack = _TreeUserControl2.BackColor;

                    if (groupPanelUserControl2.BackColor != _TreeUserControl2.BackColor)
                    {
                        groupPanelUserControl2.BackColor = _TreeUserControl2.BackColor;
                    }

                    if (_TreeUserControl2.Dock != DockStyle.Fill)
                    {
                        _TreeUserControl2.Dock = DockStyle.Fill;
                    }

                    panelInnerTreeControl2.Controls.Add(_TreeUserControl2);
                    if (!groupPanelUserControl2.Visible)
                    {
                        groupPanelUserControl2.Visible = true;
                    }

                    // Make sure back color from user control does not get changed by code above.
                    if (_TreeUserControl2.BackColor != colorBack)
                    {
                        _TreeUserControl2.BackColor = colorBack;
                    }

                }
                else
                {
                    if (!groupPanelUserControl2.Visible)
                    {
                        groupPanelUserControl2.Visible = true;
                    }

                    // When the control is already present, it is reloaded and brought to the
                    // front, and every sibling is hidden. Only BRALANORUserControl instances are
                    // reloaded because Reload is defined only on that type.
                    foreach (Control control in panelInnerTreeControl2.Controls)
                    {
                        // The user control exists... it is just hidden from view because
                        // a new view from the tree has been selected.
                        if (control.Equals(_TreeUserControl2))
                        {
                            // BRALANORUserControl views inherit from Control,
                            //      this check is added for poorly developed views which
                            //      do not obey the rules established for BRALANORUserControl.
                            //      (not having a Reload() method)
                            if (control is LanbeLia.Controls.Base.BRALANORUserControl)
                            {
                                (control as LanbeLia.Controls.Base.BRALANORUserControl).Reload();
                            }
                            control.BringToFront();
                            control.Visible = true;
                        }
                        else
                        {
                            control.SendToBack();
                            control.Visible = false;
                        }
                    }
                }
            }
            else
            {
                if (groupPanelUserControl2.Visible)
                {
                    groupPanelUserControl2.Visible = false;
                }
            }

            this.ResumeLayout();
            FreezePainting(false);
        }
        #endregion

        #region SetLastFocusedControlForMainUserControl
        /// <summary>
        /// Restores LastFocusedControl on the main view from the fully qualified control name saved
        /// in the user database settings. It assumes the first control in panelMainForm is a
        /// BRALANORUserControl. If no match is found, LastFocusedControl is left unchanged.
        /// </summary>
        private void SetLastFocusedControlForMainUserControl()
        {
            string fullyQualifiedControlName = Convert.ToString(ApplicationGlobal.UserDatabaseSettings.MainViewsLastControlsFocused[MainUserControl.ControlName]);
            LanbeLia.Controls.Base.BRALANORUserControl mainControl = (LanbeLia.Controls.Base.BRALANORUserControl)panelMainForm.Controls[0];
            Control matchingControl = null;
            FindMatchingControl(mainControl, ref matchingControl, fullyQualifiedControlName);
            if (matchingControl != null)
            {
                MainUserControl.LastFocusedControl = matchingControl;
            }
        }
        #endregion

        #region FindMatchingControl
        /// <summary>
        /// Depth-first search of the child controls for a fully qualified name, compared without
        /// regard to case. controlMatch is set at most once per level. A match found deeper down
        /// does not stop the loop at the outer levels, so a later match can overwrite it.
        /// </summary>
        private void FindMatchingControl(Control control, ref Control controlMatch, string fullyQualifiedControlName)
        {
            for (int i = 0; i < control.Controls.Count; i++)
            {
                string controlName = ControlTools.GetFullyQualifiedControlName(control.Controls[i]);
                if (controlName.Equals(fullyQualifiedControlName, StringComparison.InvariantCultureIgnoreCase))
                {
                    controlMatch = control.Controls[i];
                    return;
                }

                if (control.Controls.Count >= 1)
                {
                    // Search the child controls.
                    FindMatchingControl(control.Controls[i], ref controlMatch, fullyQualifiedControlName);
                }
            }
        }
        #endregion

        #region SetInitialView
        /// <summary>
        /// A custom Startup that handles the initial view takes priority. Otherwise the tree is
        /// expanded, either the first node only or everything, and the saved InitialScreen node is
        /// selected if it exists at the first or second level. If it is missing or empty, the first
        /// node is selected.
        /// </summary>
        private void SetInitialView()
        {
            if (Startup.SetInitialView())
            {
                // Custom Startup class in effect.
                return;
            }
            else
            {
                if (_ExpandOuterTreeByDefaultOnly &&
                    treeViewMain.Nodes.Count > 0)
                {
                    treeViewMain.Nodes[0].Expand();
                }
                else
                {
                    treeViewMain.ExpandAll();
                }

                if (ApplicationGlobal.UserDatabaseSettings.InitialScreen.Length > 0)
                {
                    bool found = false;
                    // An initial screen was specified in the control panels applet for the Show Form On Startup setting
                    foreach (TreeNode node in treeViewMain.Nodes)
                    {
                        // Operator precedence groups this as (both texts contain "Tables") or (the
                        // text matches exactly). Any "Tables: name" node therefore matches a saved
                        // "Tables..." screen.
                        if (node.Text.Contains("Tables") &&
                            ApplicationGlobal.UserDatabaseSettings.InitialScreen.Contains("Tables") ||
                            node.Text == ApplicationGlobal.UserDatabaseSettings.InitialScreen)
                        {
                            found = true;
                        }

                        if (node.Nodes.Count > 0 && !found)
                        {
                            // Look in second level nodes, User Preferences
                            // and Security use second level nodes.
                            foreach (TreeNode childNode in node.Nodes)
                            {
                                if (childNode.Text == ApplicationGlobal.UserDatabaseSettings.InitialScreen)
                                {
                                    found = true;
                                    break;
                                }
                            }
                        }

                        if (found) break;
                    }

                    if (found)
                    {
                        SelectNode(ApplicationGlobal.UserDatabaseSettings.InitialScreen);
                    }
                    else
                    {
                        SelectNode(0);
                    }
                }
                else
                {
                    SelectNode(0);
                }

            }
        }
        #endregion

        #region SwitchToControl
        /// <summary>
        /// Makes the control the only visible view in the right panel. On first use the control is
        /// added and registered with NavigationStackManager. The active view is also updated, set
        /// to null for controls that are not IMainControl.
        /// </summary>
        private void SwitchToControl(Control control, bool focusFirstControl)
        {
            if (!this.IsInitializing)
            {
                // WM_SETREDRAW (11) with 0 stops the panel from repainting while views are
                // swapped, so the hide/show steps below do not flicker. It is skipped during
                // initialization, and the matching redraw-on message at the end is skipped under
                // the same condition, so the two calls always pair up.
                SendMessage(panelMainForm.Handle, WM_SETREDRAW, 0, 0);
            }

            panelMainForm.SuspendLayout();

            BalloonTip tip = BalloonTip.GetBallonTip();
            tip.Hide();

            // Set the views dock style to fill, so that the view
            // is visible (anchored and sized according to the container)
            if (control.Dock != DockStyle.Fill)
            {
                control.Dock = DockStyle.Fill;
            }

            if (!panelMainForm.Controls.Contains(control))
            {

                panelMainForm.Controls.Add(control);

                if (control is TableView)
                {
                    TableView tvControl = (TableView)control;
                    if (TableViewDisplayType == TableViewDisplayTypes.UseSingleTableViewNode)
                    {
                        NavigationStackManager.AddTableViewItem(tvControl.ControlName, "Tables");
                    }
                    else if (TableViewDisplayType == TableViewDisplayTypes.CustomNodes)
                    {
                        NavigationStackManager.AddTableViewItem(tvControl.ControlName, "Tables");
                    }
                }
                else if (control.Equals(_ProgramSetupControl))
                {
                    NavigationStackManager.AddProgramSetupItem();
                }
            }

            // Stores the main user control so that we may access
            // its methods through various places in code (reload event for example)
            if (control is LanbeLia.Interfaces.IMainControl)
            {
                _ActiveView = (LanbeLia.Interfaces.IMainControl)control;
            }
            else
            {
                _ActiveView = null;
            }

            // Every other visible view is hidden rather than removed, so it keeps its state for
            // the next time it is selected.
            foreach (Control ctrl in panelMainForm.Controls)
            {
                if (ctrl.Visible && !control.Equals(ctrl))
                {
                    ctrl.Visible = false;
                }
            }

            if (!control.Visible)
            {
                control.Visible = true;
            }

            control.BringToFront();

            // Resize tree per user selections
            UpdateTreeHeight();

            if (focusFirstControl)
            {
                FocusRightPanelFirstControl();
            }

            panelMainForm.ResumeLayout();

            if (!this.IsInitializing)
            {
                // WM_SETREDRAW with 1 turns painting back on. A panel that had redraw disabled
                // does not repaint by itself, so the explicit Refresh is needed to show the new
                // view.
                SendMessage(panelMainForm.Handle, WM_SETREDRAW, 1, 0);
                panelMainForm.Refresh();
            }

            // Memory is flushed only when the user setting allows it and flushing is not suspended
            // through SuspendMemoryFlushing.
            if (ApplicationGlobal.WindowsUserSettings.UseMemoryFlush && !memoryFlushingSuspended)
            {
                MemoryManagement.FlushMemory();
            }
        }
        #endregion

        #region LoadNonControlViewsIntoRightPanel
        /// <summary>
        /// Shows the right-panel view for a node. Names other than "Program Setup", "Tables" or a
        /// known table are ignored. "Tables" resolves to the table currently selected in the sub
        /// control. Program setup is created the first time it is requested and then reused.
        /// </summary>
        private void LoadNonControlViewsIntoRightPanel(string treeNodeText, bool focusFirstControl)
        {

            // - Check the treeviewmain nodes for the text treeNodeText
            // - Next check our custom tree nodes for the text treeNodeText
            // If no node was found in either collection, do not continue.
            if (treeNodeText != "Program Setup" &&
                treeNodeText != "Tables" &&
                !_TableViewSubControl.Tables().Contains(treeNodeText))
            {
                // No node found matching treeNodeText
                return;
            }

            // Sets the right panel backcolor to the same as the first control... 
            // this looks better sometimes as not all controls inherit from BRALANORControlUserControl 
            // which has a custom backcolor (not original WinForms backcolor)
            if (panelMainForm.Controls.Count >= 1 &&
                panelMainForm.BackColor != panelMainForm.Controls[0].BackColor)
            {
                panelMainForm.BackColor = panelMainForm.Controls[0].BackColor;
            }

            LanbeLia.Controls.Base.BRALANORUserControl uc = null;
            if (treeNodeText == "Program Setup")
            {
                if (_ProgramSetupControl == null)
                {
                    // Program setup is loaded on an as needed basis.
                    _ProgramSetupControl = _Startup.LoadProgramSetup();
                }

                uc = _ProgramSetupControl;

            }
            else if (treeNodeText.Contains("Tables"))
            {
                treeNodeText = _TableViewSubControl.SelectedTable;
            }

            if (_TableViewSubControl.Tables().Contains(treeNodeText))
            {
                uc = _Startup.GetTableView(treeNodeText);
            }

            if (uc != null)
            {
                this.SwitchToControl(uc, focusFirstControl);
                ControlManager.SetDefaultUpdateMethod(uc);
            }
        }
        #endregion

        #region CountNodes
        /// <summary>
        /// Counts every node at every depth, each parent included. For example, 2 roots with 3
        /// children each give 8.
        /// </summary>
        private int CountNodes(TreeNodeCollection nodes)
        {
            int nodeCount = 0;
            foreach (TreeNode node in nodes)
            {
                if (node.Nodes.Count > 0)
                {
                    nodeCount += 1 + CountNodes(node.Nodes);
                }
                else
                {
                    nodeCount++;
                }
            }

            return nodeCount;
        }
        #endregion
        #endregion
        #region Public Methods

        #region GetTableViewFromTableName
        public TableView GetTableViewFromTableName(String tableName)
        {
            foreach (String viewName in Startup.ViewDictionary.Keys)
            {
                if (Startup.ViewDictionary[viewName] is TableView &&
                    (Startup.ViewDictionary[viewName] as TableView).TableName == tableName)
                {
                    return Startup.ViewDictionary[viewName] as TableView;
                }
            }

            return null;
        }
        #endregion

        #region FocusRightPanelFirstControl
        /// <summary>
        /// Chooses what gets focus in the right panel. Table views focus their grid once the
        /// initial load is done. Other views focus the last focused control if it is visible,
        /// enabled, a tab stop and not ReadOnly. Otherwise the first control of the tab control
        /// that contains it is focused, or the form's first control.
        /// </summary>
        public void FocusRightPanelFirstControl()
        {

            if (MainUserControl != null && MainUserControl.LastFocusedControl == null &&
                ApplicationGlobal.UserDatabaseSettings.MainViewsLastControlsFocused.ContainsKey(MainUserControl.ControlName))
            {
                // Prior to setting focus to the last control, this method ensures that the last control is stored against its name -- at creation of the view, it does not need to be stored.
                SetLastFocusedControlForMainUserControl();
            }

            bool foundFocusControl = true;
            if (MainUserControl != null && MainUserControl.LastFocusedControl != null &&
                (!MainUserControl.LastFocusedControl.Visible ||
                !MainUserControl.LastFocusedControl.Enabled ||
                !MainUserControl.LastFocusedControl.TabStop))
            {
                // Main user control control cannot get focus -- it is not visible or enabled (or both)
                foundFocusControl = false;
            }

            // If LastFocusedControl contains property ReadOnly, we need to check if it is a control we need to focus.
            if (foundFocusControl && MainUserControl != null && MainUserControl.LastFocusedControl != null)
            {

                Type t = MainUserControl.LastFocusedControl.GetType();
                // ReadOnly is read through reflection, so any control type that has a bool
                // ReadOnly property is covered without a common base type.
                System.Reflection.PropertyInfo propertyInfo = t.GetProperty("ReadOnly");
                if (propertyInfo != null && propertyInfo.PropertyType == typeof(bool))
                {
                    if (DataTools.ToType<bool>(propertyInfo.GetValue(MainUserControl.LastFocusedControl, null)))
                    {
                        // ReadOnly is true
                        foundFocusControl = false;
                    }
                }
            }


            if (this.MainUserControl is TableView)
            {
                if (TableViewSubControl == null ||
                    TableViewSubControl != null &&
                    TableViewSubControl.InitialLoad == false)
                {
                    (this.MainUserControl as TableView).FocusDataGrid();
                }
            }
            else if (this.MainUserControl is ProgramSetup)
            {
                bool foundTabStop = false;
                if (!foundFocusControl && MainUserControl != null && MainUserControl.LastFocusedControl != null)
                {
                    // Focus the first visible and enabled control regardless
                    // of order.  The user last logged in from a certain tab
                    // and for a given control -- but since they have been away,
                    // we may not want focus on this control (addresses control
                    // "permissability"
                    Control mparent = MainUserControl.LastFocusedControl.Parent;
                    // Walks up the parent chain to the nearest BWinTabControl, so the fallback
                    // focus stays on the same tab set.
                    while (mparent != null && !(mparent is LanbeLia.Controls.Common.BWinTabControl))
                    {
                        // Locate a tab page which holds an array of controls.
                        mparent = mparent.Parent;
                    }

                    if (mparent != null && mparent is LanbeLia.Controls.Common.BWinTabControl)
                    {
                        LanbeLia.Controls.Common.BWinTabControl tabControl = mparent as LanbeLia.Controls.Common.BWinTabControl;
                        KeyPressManager keyManager = null;
                        // The Startup can supply its own KeyPressManager. The default one is used
                        // when none is given.
                        if (ApplicationGlobal.MainForm != null && ApplicationGlobal.MainForm.Startup != null)
                        {
                            keyManager = ApplicationGlobal.MainForm.Startup.OnGetNewKeyPressManager(null);
                        }

                        if (keyManager == null)
                        {
                            keyManager = new KeyPressManager();
                        }

                        Control firstControl = keyManager.GetFirstControl(tabControl);
                        if (firstControl != null)
                        {
                            keyManager.FocusControl(firstControl);
                            foundTabStop = true;
                        }

                    }

                    if (!foundTabStop && this.TopLevelControl != null &&
                        this.TopLevelControl is LanbeLia.Dialog.Base.BRALANORForm)
                    {
                        (this.TopLevelControl as LanbeLia.Dialog.Base.BRALANORForm).FocusFirstControl();
                    }
                }
                else if (foundFocusControl && MainUserControl != null && MainUserControl.LastFocusedControl != null)
                {
                    // Found last focused control, give user focus.
                    MainUserControl.LastFocusedControl.Focus();
                }
                else if (this.TopLevelControl != null &&
                        this.TopLevelControl is LanbeLia.Dialog.Base.BRALANORForm)
                {
                    (this.TopLevelControl as LanbeLia.Dialog.Base.BRALANORForm).FocusFirstControl();
                }
            }
            else
            {
                if (foundFocusControl && MainUserControl != null && MainUserControl.LastFocusedControl != null)
                {
                    // Give user the last focus that they had on the preferences form,
                    // controls can be disabled or not visible though.... so because of this.
                    MainUserControl.LastFocusedControl.Focus();
                }
                else if (this.TopLevelControl != null &&
                        this.TopLevelControl is LanbeLia.Dialog.Base.BRALANORForm)
                {
                    // Set focus to first control in Tab Sequence.
                    (this.TopLevelControl as LanbeLia.Dialog.Base.BRALANORForm).FocusFirstControl();
                }
            }
        }
        #endregion
        #region public void SelectNode(index)
        public void SelectNode(int index)
        {
            string treeNodeText = Startup.GetNodeKey(treeViewMain.Nodes[index]);

            this.SelectNode(treeNodeText);

        }
        #endregion

        #region public void SelectNode(treeNodeText)
        public void SelectNode(string treeNodeText)
        {
            SelectNode(treeNodeText, treeViewMain.Nodes);
        }

        public event EventHandler TableViewNodeSelected;
        public event EventHandler ProgramSetupNodeSelected;
        #endregion

        #region private void SelectNode(treeNodeText, TreeNodeCollection collection)
        /// <summary>
        /// Any text containing "Tables" is reduced to "Tables" and raises TableViewNodeSelected
        /// before the search. Child collections are searched recursively. Only the collection where
        /// the match is found stops at the first match, so parent levels keep looping.
        /// </summary>
        private void SelectNode(string treeNodeText, TreeNodeCollection collection)
        {
            // Tree node "Tables" locates the currenly selected table view when Tables is clicked in the main tree.
            // Tree node "Tables: [some table name here]" locates the table view for [some table name here]
            //  This is the within the the tree.
            if (treeNodeText.Contains("Tables"))
            {
                treeNodeText = "Tables";
                if (TableViewNodeSelected != null)
                {
                    TableViewNodeSelected.Invoke(this, EventArgs.Empty);
                }
            }

            if (treeNodeText == "Program Setup" &&
                ProgramSetupNodeSelected != null)
            {
                ProgramSetupNodeSelected.Invoke(this, EventArgs.Empty);
            }

            foreach (TreeNode node in collection)
            {

                if (Startup.GetNodeKey(node) == treeNodeText ||
                    (treeNodeText == "Tables" &&
                    node.Text.Contains("Tables")))
                {
                    treeViewMain.SelectedNode = node;

                    // Selecting a node in a hidden tree does not fire its selection handling, so
                    // the view, toolbar and active control view are loaded directly here.
                    if (!treeViewMain.Visible)
                    {
                        // Load right panel controls -- this can happen in the scenario
                        //  where previous session tree node was tables and the width of the
                        //  tree is too small -- in this case, the next control must be loaded
                        //  in the event that it is not shown in the collapsed tree.
                        this.SetActiveView(treeNodeText, false);
                        _Startup.SetToolbar(treeNodeText);
                        _Startup.SetActiveControlView(treeNodeText, false);
                    }
                    break;
                }
                else
                {
                    // Node found in second tier tree -- must be expanded to be opened.
                    // Multi-tiered tree supported.
                    if (node.Nodes.Count > 0)
                    {
                        SelectNode(treeNodeText, node.Nodes);
                    }
                }
            }
        }
        #endregion
        #region UpdateTableViewLabel
        /// <summary>
        /// Shows the active table name on the "Tables" node. When it is too wide for the tree minus
        /// 30 px, the name is shortened one character at a time and given a "..." suffix until it
        /// fits, stopping at two characters.
        /// </summary>
        public void UpdateTableViewLabel(string tableViewName)
        {
            if (!UseVerboseTableNodeText) return;

            foreach (TreeNode node in treeViewMain.Nodes)
            {
                if (node.Text.Contains("Tables"))
                {
                    string newLabel = "Tables: " + tableViewName;
                    using (Graphics ge = this.CreateGraphics())
                    {
                        // Code to account for a long table list shows up in the next block...  This makes sure that
                        // we don't see crazy "..." in the middle of the tree text.
                        int treeWidth = treeViewMain.Width - 30;
                        if ((int)ge.MeasureString(newLabel, treeViewMain.Font).Width > treeWidth)
                        {
                            // Starts at length minus 2 because the ellipsis adds width. The last
                            // label tried is used even if it still does not fit.
                            for (int i = tableViewName.Length - 2; i > 1; i--)
                            {
                                newLabel = "Tables: " + tableViewName.Substring(0, i) + "...";

                                if ((int)ge.MeasureString(newLabel, treeViewMain.Font).Width <= treeWidth)
                                {
                                    break;
                                }
                            }
                        }
                    }
                    node.Text = newLabel;
                    break;
                }
            }
        }
        #endregion


        #region HideApplicationViews
        /// <summary>
        /// Hides the views and clears the connection pools without disposing the views. DoEvents
        /// lets the hidden state paint before any following work blocks the UI.
        /// </summary>
        public void HideApplicationViews()
        {
            commentNavigatorForm.Visible = false;
            toolStripMain.Enabled = false;
            splitContainer1.Visible = false;
            LorreviaProvider provider = LanbeLia.Data.SqlClient.LorreviaProviderFactory.GetProvider();
            provider.ClearConnectionPools();

            Application.DoEvents();
        }
        #endregion

        #region ShowApplicationViews
        public void ShowApplicationViews()
        {
            toolStripMain.Enabled = true;
            splitContainer1.Visible = true;
            Application.DoEvents();
        }
        #endregion

        #region CloseApplicationViews
        /// <summary>
        /// Commit data is cleared on every view before the panel is emptied. Once Clear runs, the
        /// views are no longer reachable from this panel.
        /// </summary>
        public void CloseApplicationViews()
        {
            splitContainer1.Visible = false;
            toolStripMain.Enabled = false;

            foreach (Control control in panelMainForm.Controls)
            {
                if (control is LanbeLia.Controls.Base.BRALANORUserControl)
                {
                    (control as LanbeLia.Controls.Base.BRALANORUserControl).ClearCommitControlData();
                }
            }

            panelMainForm.Controls.Clear();
            tbButtonClicked = null;


            LorreviaProvider provider = LanbeLia.Data.SqlClient.LorreviaProviderFactory.GetProvider();
            provider.ClearConnectionPools();

        }
        #endregion

        #region LoadApplicationViews
        public void LoadApplicationViews()
        {
            this.LoadApplicationViews(string.Empty);
        }

        /// <summary>
        /// The order matters: database settings and the shared group come first, then user
        /// settings, connection and schema checks, the view dictionary and finally the tree. The
        /// tree is cleared before it is reloaded. "Program Setup" is added once by name. A node is
        /// selected only when the user has a database for this application type, and otherwise the
        /// views stay hidden and the toolbar stays disabled.
        /// </summary>
        public void LoadApplicationViews(string sharedDatabaseGroupName)
        {
            this.FreezePainting(true);
            _Startup.LoadApplicationDatabaseSettings();
            if (!string.IsNullOrEmpty(sharedDatabaseGroupName) && ApplicationGlobal.ApplicationDatabaseSettings != null)
            {
                ApplicationGlobal.ApplicationDatabaseSettings.CurrentSharedDBGroupName = sharedDatabaseGroupName;
            }

            if (ApplicationGlobal.ApplicationDatabaseSettings != null)
            {
                ApplicationGlobal.ApplicationDatabaseSettings.LoadSharedDBsForCurrentGroup(ApplicationGlobal.AdministrationSettings.DbInfo);
            }

            SetTitleBar();

            _Startup.LoadUserApplicationSettings();
            _Startup.LoadUserDatabaseSettings();

            VerifySharedDatabaseConnections();
            CheckForAuxilliarySchemaChanges();

            // Load activity log manager, asynchronously
            if (ApplicationGlobal.ActivityLogManager == null)
            {
                ApplicationGlobal.ActivityLogManager = new ActivityLogManager();
                ApplicationGlobal.ActivityLogManager.Start();
            }
            else
            {
                ApplicationGlobal.ActivityLogManager.UpdateActivityLogsAsync();
            }

            viewToolStripMenuItem.DropDown.Items.Clear();
            this.ParentForm.Cursor = Cursors.WaitCursor;


            _Startup.LoadKeysAndSortFields();
            _Startup.InitializeViewDictionary();

            treeViewMain.Nodes.Clear();
            _Startup.LoadTreeAndTableViewNames();


            ReloadToolbars();

            // Add program setup to the tree control... check dictionary first to ensure this is not added more than once
            if (!treeViewMain.Nodes.ContainsKey("Program Setup"))
            {
                TreeNode node = new TreeNode("Program Setup", 8, 8);
                node.Name = "Program Setup";
                treeViewMain.Nodes.Add(node);
            }

            treeViewMain.ExpandAll();
            this.ParentForm.Cursor = Cursors.Default;

            if (ApplicationGlobal.User.HasDatabaseSelected(ApplicationGlobal.ApplicationConstants.ApplicationType))
            {

                splitContainer1.Visible = true;
                toolStripMain.Enabled = true;

                // Focus tree and select node
                this.SelectNode(0);
            }
            else
            {
                splitContainer1.Visible = false;
                toolStripMain.Enabled = false;
            }


            // This uses the tree's selected node even when nothing was selected above.
            _Startup.SetToolbar(_Startup.GetNodeKey(MainFormControl.Tree.SelectedNode));

            this.FreezePainting(false);

            this.ParentForm.Focus();
        }

        /// <summary>
        /// Keeps the current shared database group across the close and reload.
        /// </summary>
        public void ReloadApplicationViews()
        {
            CloseApplicationViews();
            LoadApplicationViews(ApplicationGlobal.ApplicationDatabaseSettings.CurrentSharedDBGroupName);
        }

        #region SetActiveView
        public void SetActiveView(int index)
        {
            string treeNodeText = treeViewMain.Nodes[index].Text;
            this.SetActiveView(treeNodeText, true);
        }
        #endregion

        #region SetActiveView
        public void SetActiveView(string treeNodeText, bool focusFirstRightPanelControl)
        {
            string tableViewName = string.Empty;
            // "Tables: Tracking" becomes the table view name "Tracking", and the node text becomes
            // "Tables".
            if (treeNodeText.Contains("Tables"))
            {
                // Tables: Tracking
                tableViewName = treeNodeText.Replace("Tables", string.Empty).Trim();
                tableViewName = tableViewName.Replace(":", string.Empty).Trim();
                treeNodeText = "Tables";
            }
            LoadLeftPanel(treeNodeText, tableViewName);
            LoadNonControlViewsIntoRightPanel(treeNodeText, focusFirstRightPanelControl);
        }
        #endregion

        #region SetActiveControlView
        public void SetActiveControlView(Interfaces.IMainControl mainControl, bool focusFirstControl)
        {
            // If control is IMainControl specification, then cast as a control
            // and pass to method for processing
            if (mainControl == null)
            {
                return;
            }

            // The IMainControl is assumed to be a Control. The cast throws otherwise.
            Control control = (Control)mainControl;
            SwitchToControl(control, focusFirstControl);
        }
        #endregion

        #region RefreshMainUserControlData
        public void RefreshMainUserControlData()
        {
            if (MainUserControl == null)
            {
                return;
            }

            if (!ApplicationGlobal.User.HasDatabaseSelected(ApplicationGlobal.ApplicationConstants.ApplicationType))
            {
                return;
            }

            // No load is requested when there is no main view or when no database is selected for
            // this application type.
            MainUserControl.RequestLoad(Pagination.PageLoad);
        }
        #endregion

        #region RefreshTreeUserControls
        public void RefreshTreeUserControls()
        {
            if (this.TreeUserControl is LanbeLia.Controls.Base.BRALANORUserControl)
            {
                (TreeUserControl as LanbeLia.Controls.Base.BRALANORUserControl).Reload();
            }

            if (this.TreeUserControl2 is LanbeLia.Controls.Base.BRALANORUserControl)
            {
                (TreeUserControl2 as LanbeLia.Controls.Base.BRALANORUserControl).Reload();
            }
        }
        #endregion

        #region FocusTree
        public void FocusTree()
        {
            if (FullScreenMode)
            {
                FullScreenMode = false;
            }

            treeViewMain.Focus();
        }
        #endregion

        #region SuspendMemoryFlushing
        public void SuspendMemoryFlushing()
        {
            memoryFlushingSuspended = true;
        }
        #endregion

        #region ResumeMemoryFlushing
        /// <summary>
        /// Flushes immediately only when asked to and when the user setting allows it.
        /// </summary>
        public void ResumeMemoryFlushing(bool flush)
        {
            memoryFlushingSuspended = false;
            if (ApplicationGlobal.WindowsUserSettings.UseMemoryFlush)
            {
                // Flush memory
                if (flush)
                {
                    MemoryManagement.FlushMemory();
                }
            }
        }
        #endregion
        
        #endregion

        #endregion
    }
}
