/*
 * Builds the shared 16x16 icon lists used by the toolbar and the tree, and reacts when an entry
 * from the navigation history is picked. Table-view entries are routed back to the table view, and
 * program-setup entries to their tree node. Other entries are handed first to Startup and, if it
 * declines, the target table's key is updated and the record is loaded or its node selected. Every
 * route that leaves the current record first calls RequestSave and goes on only when it returns
 * true. The remaining members wrap the tree view, the main panel and the two split containers,
 * clamping splitter positions into the range each container allows.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using MelveTor.Data;
using LanbeLia.Controls.Base;
using LanbeLia.Interfaces;
using LanbeLia.Controls.Common;
using LanbeLia.UserInterface;
using LanbeLia.Settings;

namespace LanbeLia.Controls
{
    public partial class MainForm : BRALANORUserControl, IMainForm
    {
        #region Public Static Members

        /// <summary>
        /// Creates each shared image list on first use and then clears and refills it on every
        /// call. Toolbar code picks icons by position, so the Add order is the contract.
        /// PreviousRecord is 0 and Laserfiche_16x16 is 75, giving 76 entries. Appending new icons
        /// at the end keeps existing indexes, while inserting one in the middle shifts every later
        /// index by one.
        /// </summary>
        public static void BuildToolbarImageLists()
        {
            if (ApplicationGlobal.ImageList == null)
            {
                ApplicationGlobal.ImageList = new System.Windows.Forms.ImageList();
                ApplicationGlobal.ImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
                ApplicationGlobal.ImageList.ImageSize = new System.Drawing.Size(16, 16);
                ApplicationGlobal.ImageList.TransparentColor = System.Drawing.Color.Transparent;
            }
            // Clearing before refilling makes repeated calls rebuild the same indexes from 0
            // instead of appending a second copy after the first.
            ApplicationGlobal.ImageList.Images.Clear();

            //QA - This is where the icons for the toolbar on the right(ToolBarImages.cs) are Initialized. ADD TO THIS LIST WHEN ADDING MORE ICONS.
            ApplicationGlobal.ImageList.Images.Add(ToolBarImages.PreviousRecord);//0
            ApplicationGlobal.ImageList.Images.Add(ToolBarImages.NextRecord);//1
            ApplicationGlobal.ImageList.Images.Add(ToolBarImages.AddRecord);//2
            ApplicationGlobal.ImageList.Images.Add(ToolBarImages.DeleteRecord);//3
            ApplicationGlobal.ImageList.Images.Add(ToolBarImages.srch_16x16);//4
            ApplicationGlobal.ImageList.Images.Add(ToolBarImages.record_16x16);//5
            ApplicationGlobal.ImageList.Images.Add(ToolBarImages.Block);//6
            ApplicationGlobal.ImageList.Images.Add(ToolBarImages.QuickBlock);//7
            ApplicationGlobal.ImageList.Images.Add(ToolBarImages.print_16x16);//8
            ApplicationGlobal.ImageList.Images.Add(ToolBarImages.undo_16x16);//9
            ApplicationGlobal.ImageList.Images.Add(ToolBarImages.tools_16x16);//10
            ApplicationGlobal.ImageList.Images.Add(ToolBarImages.Renew);//11
            ApplicationGlobal.ImageList.Images.Add(ToolBarImages.edit_16x16);//12
            ApplicationGlobal.ImageList.Images.Add(ToolBarImages.save_16x16);//13
            ApplicationGlobal.ImageList.Images.Add(ToolBarImages.user_16x16);//14
            ApplicationGlobal.ImageList.Images.Add(ToolBarImages.calc_16x16);//15
            ApplicationGlobal.ImageList.Images.Add(ToolBarImages.cancl_16x16);//16
            ApplicationGlobal.ImageList.Images.Add(ToolBarImages.image_16x16);//17
            ApplicationGlobal.ImageList.Images.Add(ToolBarImages.audit_16x16);//18
            ApplicationGlobal.ImageList.Images.Add(ToolBarImages.Barcode);//19
            ApplicationGlobal.ImageList.Images.Add(ToolBarImages.flag_16x16);//20
            ApplicationGlobal.ImageList.Images.Add(ToolBarImages.FirstRecord);//21
            ApplicationGlobal.ImageList.Images.Add(ToolBarImages.LastRecord);//22
            ApplicationGlobal.ImageList.Images.Add(ToolBarImages.Count);//23
            ApplicationGlobal.ImageList.Images.Add(ToolBarImages.Clone);//24
            ApplicationGlobal.ImageList.Images.Add(ToolBarImages.cal_16x16);//25
            ApplicationGlobal.ImageList.Images.Add(ToolBarImages.hist_16x16);//26
            ApplicationGlobal.ImageList.Images.Add(ToolBarImages.forwd_16x16);//27
            ApplicationGlobal.ImageList.Images.Add(ToolBarImages.back_16x16);//28
            ApplicationGlobal.ImageList.Images.Add(ToolBarImages.NavigateBack);//29
            ApplicationGlobal.ImageList.Images.Add(ToolBarImages.barchart_16x16);//30
            ApplicationGlobal.ImageList.Images.Add(ToolBarImages.invoice_16x16);//31
            ApplicationGlobal.ImageList.Images.Add(ToolBarImages.checking_16x16);//32
            ApplicationGlobal.ImageList.Images.Add(ToolBarImages.impt_16x16);//33
            ApplicationGlobal.ImageList.Images.Add(ToolBarImages.recurring_invoice_16x16);//34
            ApplicationGlobal.ImageList.Images.Add(ToolBarImages.reports_16x16);//35
            ApplicationGlobal.ImageList.Images.Add(ToolBarImages.notep_16x16);//36
            ApplicationGlobal.ImageList.Images.Add(ToolBarImages.Adjustment);//37
            ApplicationGlobal.ImageList.Images.Add(ToolBarImages.transaction_16x16);//38
            ApplicationGlobal.ImageList.Images.Add(ToolBarImages.excel);//39
            ApplicationGlobal.ImageList.Images.Add(ToolBarImages.timer_16x16);//40
            ApplicationGlobal.ImageList.Images.Add(ToolBarImages.billing_16x16);//41
            ApplicationGlobal.ImageList.Images.Add(ToolBarImages.cut_16x16);//42
            ApplicationGlobal.ImageList.Images.Add(ToolBarImages.copy_16x16);//43
            ApplicationGlobal.ImageList.Images.Add(ToolBarImages.paste_16x16);//44
            ApplicationGlobal.ImageList.Images.Add(ToolBarImages.redo_16x16);//45
            ApplicationGlobal.ImageList.Images.Add(ToolBarImages.Text_Bold_16x16);//46
            ApplicationGlobal.ImageList.Images.Add(ToolBarImages.Text_Italic_16x16);//47
            ApplicationGlobal.ImageList.Images.Add(ToolBarImages.Text_underline_16x16);//48
            ApplicationGlobal.ImageList.Images.Add(ToolBarImages.Text_Left_16x16);//49
            ApplicationGlobal.ImageList.Images.Add(ToolBarImages.Text_Center_16x16);//50
            ApplicationGlobal.ImageList.Images.Add(ToolBarImages.Text_Right_16x16);//51
            ApplicationGlobal.ImageList.Images.Add(ToolBarImages.Text_Justify_16x16);//52
            ApplicationGlobal.ImageList.Images.Add(ToolBarImages.confg_16x16);//53
            ApplicationGlobal.ImageList.Images.Add(ToolBarImages.confgPayments_16x16);//54
            ApplicationGlobal.ImageList.Images.Add(ToolBarImages.relationships_16x16);//55
            ApplicationGlobal.ImageList.Images.Add(ToolBarImages.trash_16x16);//56
            ApplicationGlobal.ImageList.Images.Add(ToolBarImages.adduser_16x16);//57
            ApplicationGlobal.ImageList.Images.Add(ToolBarImages.Legend);//58
            ApplicationGlobal.ImageList.Images.Add(ToolBarImages.greenTable_16x16);//59
            ApplicationGlobal.ImageList.Images.Add(ToolBarImages.snooze);//60
            ApplicationGlobal.ImageList.Images.Add(ToolBarImages.opnbr_16x16);//61
            ApplicationGlobal.ImageList.Images.Add(ToolBarImages.zoomi_16x16);//62
            ApplicationGlobal.ImageList.Images.Add(ToolBarImages.zoomo_16x16);//63
            ApplicationGlobal.ImageList.Images.Add(ToolBarImages._16);//64
            ApplicationGlobal.ImageList.Images.Add(ToolBarImages._17);//65
            ApplicationGlobal.ImageList.Images.Add(ToolBarImages._18);//66
            ApplicationGlobal.ImageList.Images.Add(ToolBarImages._2);//67
            ApplicationGlobal.ImageList.Images.Add(ToolBarImages._3);//68
            ApplicationGlobal.ImageList.Images.Add(ToolBarImages._8);//69
            ApplicationGlobal.ImageList.Images.Add(ToolBarImages.foldr_16x16);//70
            ApplicationGlobal.ImageList.Images.Add(ToolBarImages.open_16x16);//71
            ApplicationGlobal.ImageList.Images.Add(ToolBarImages.addtext_16x16);//72
            ApplicationGlobal.ImageList.Images.Add(ToolBarImages.aspectratio_16x16);//73
            ApplicationGlobal.ImageList.Images.Add(ToolBarImages.exp_16x16);//74
            ApplicationGlobal.ImageList.Images.Add(ToolBarImages.Laserfiche_16x16);//75

            // The tree list follows the same create-once, clear-and-refill pattern as the toolbar
            // list. Its order is separate, so the same icon can sit at different indexes in the
            // two lists.
            if (ApplicationGlobal.TreeImageList == null)
            {
                ApplicationGlobal.TreeImageList = new System.Windows.Forms.ImageList();
                ApplicationGlobal.TreeImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
                ApplicationGlobal.TreeImageList.ImageSize = new System.Drawing.Size(16, 16);
                ApplicationGlobal.TreeImageList.TransparentColor = System.Drawing.Color.Transparent;
            }
            ApplicationGlobal.TreeImageList.Images.Clear();
            // Depth is set here as well as at creation, so a list created elsewhere is also
            // switched to 32-bit before any image is added.
            ApplicationGlobal.TreeImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            // A 1x1 blank bitmap takes index 0, so anything that falls back to index 0 draws
            // nothing visible and the first real icon (folder) sits at 1. Some icons appear twice,
            // such as Legend at 9 and 11; each copy keeps its own index.
            ApplicationGlobal.TreeImageList.Images.Add(new System.Drawing.Bitmap(1, 1));//Important, this stays at index 0.
            ApplicationGlobal.TreeImageList.Images.Add(ToolBarImages.foldr_16x16);
            ApplicationGlobal.TreeImageList.Images.Add(ToolBarImages.open_16x16);
            ApplicationGlobal.TreeImageList.Images.Add(ToolBarImages.cash_16x16);
            ApplicationGlobal.TreeImageList.Images.Add(ToolBarImages.lgicn_16x16);
            ApplicationGlobal.TreeImageList.Images.Add(ToolBarImages.book_address);
            ApplicationGlobal.TreeImageList.Images.Add(ToolBarImages.paperclip_16x16);
            ApplicationGlobal.TreeImageList.Images.Add(ToolBarImages.Table);
            ApplicationGlobal.TreeImageList.Images.Add(ToolBarImages.prefs_16x16);
            ApplicationGlobal.TreeImageList.Images.Add(ToolBarImages.Legend);
            ApplicationGlobal.TreeImageList.Images.Add(ToolBarImages.confg_16x16);
            ApplicationGlobal.TreeImageList.Images.Add(ToolBarImages.Legend);
            ApplicationGlobal.TreeImageList.Images.Add(ToolBarImages.barchart_16x16);
            ApplicationGlobal.TreeImageList.Images.Add(ToolBarImages.FullScreen);
            ApplicationGlobal.TreeImageList.Images.Add(ToolBarImages.helpDocumentation);
            ApplicationGlobal.TreeImageList.Images.Add(ToolBarImages.admin_user_16x16);
            ApplicationGlobal.TreeImageList.Images.Add(ToolBarImages.forwd_16x16);
            ApplicationGlobal.TreeImageList.Images.Add(ToolBarImages.cancl_16x16);
            ApplicationGlobal.TreeImageList.Images.Add(ToolBarImages.chart_16x16);
            ApplicationGlobal.TreeImageList.Images.Add(ToolBarImages.help_16x16);
            ApplicationGlobal.TreeImageList.Images.Add(ToolBarImages.notep_16x16);
            ApplicationGlobal.TreeImageList.Images.Add(ToolBarImages.ClosedBook);
            ApplicationGlobal.TreeImageList.Images.Add(ToolBarImages.Clipboard);
            ApplicationGlobal.TreeImageList.Images.Add(ToolBarImages.hist_16x16);
            ApplicationGlobal.TreeImageList.Images.Add(ToolBarImages.NavigateBack);
            ApplicationGlobal.TreeImageList.Images.Add(ToolBarImages.transaction_16x16);
            ApplicationGlobal.TreeImageList.Images.Add(ToolBarImages.cash_16x16);
            ApplicationGlobal.TreeImageList.Images.Add(ToolBarImages.invoice_16x16);
            ApplicationGlobal.TreeImageList.Images.Add(ToolBarImages.billing_16x16);
            ApplicationGlobal.TreeImageList.Images.Add(ToolBarImages.bank_16x16);
            ApplicationGlobal.TreeImageList.Images.Add(ToolBarImages.graded_paper_16x16);
            ApplicationGlobal.TreeImageList.Images.Add(ToolBarImages.forms_16x16);
            ApplicationGlobal.TreeImageList.Images.Add(ToolBarImages.administrator_16x16);
            ApplicationGlobal.TreeImageList.Images.Add(ToolBarImages.user_16x16);
            ApplicationGlobal.TreeImageList.Images.Add(ToolBarImages.ledger_16x16);
            ApplicationGlobal.TreeImageList.Images.Add(ToolBarImages.category_16x16);
            ApplicationGlobal.TreeImageList.Images.Add(ToolBarImages.tax_16x16);
            ApplicationGlobal.TreeImageList.Images.Add(ToolBarImages.Adjustment);
            ApplicationGlobal.TreeImageList.Images.Add(ToolBarImages.checking_16x16);
            ApplicationGlobal.TreeImageList.Images.Add(ToolBarImages.excel);
            ApplicationGlobal.TreeImageList.Images.Add(ToolBarImages.home_16x16);
            ApplicationGlobal.TreeImageList.Images.Add(ToolBarImages.linegraph_16x16);
            ApplicationGlobal.TreeImageList.Images.Add(ToolBarImages.liabilities_16x16);
            ApplicationGlobal.TreeImageList.Images.Add(ToolBarImages.confgPayments_16x16);
            ApplicationGlobal.TreeImageList.Images.Add(ToolBarImages.edit_16x16);
            ApplicationGlobal.TreeImageList.Images.Add(ToolBarImages.assets_16x16);
            ApplicationGlobal.TreeImageList.Images.Add(ToolBarImages.relationships_16x16);
            ApplicationGlobal.TreeImageList.Images.Add(ToolBarImages.opnbr_16x16);
            ApplicationGlobal.TreeImageList.Images.Add(ToolBarImages.cal_16x16);
        }

        #endregion

        /// <summary>
        /// Dispatches on ItemType: TableView and ProgramSetup are handled here, and every other
        /// type goes to Startup.HandleNavigationItemSelected first. This method only acts itself
        /// when that call returns false.
        /// </summary>
        private void navigationStackManager_NavigationItemSelected(UserInterface.NavigationStackManager.NavigationItem navigationItem)
        {
            // Table-view entries use DisplayString as the table name and TreeNodeText as the tree
            // node key.
            if (navigationItem.ItemType == NavigationItemType.TableView)
            {
                // In single-node mode one "Tables" node hosts every table, so a match needs both
                // the node key and the table currently shown by TableViewSubControl.
                if (TableViewDisplayType == TableViewDisplayTypes.UseSingleTableViewNode)
                {
                    if (Tree.SelectedNode != null &&
                        this.Startup.GetNodeKey(Tree.SelectedNode) == navigationItem.TreeNodeText &&
                        TableViewSubControl.SelectedTable == navigationItem.DisplayString)
                    {
                        // Already on the same node and table, so nothing is reselected;
                        // subscribers are only told again through TableViewNodeSelected.
                        if (this.TableViewNodeSelected != null)
                        {
                            this.TableViewNodeSelected(this, EventArgs.Empty);
                        }
                    }
                    else
                    {
                        // Events are suspended while the "Tables" node is selected, so the
                        // sub-control does not react to the node change. The wanted table is set
                        // only after events resume.
                        this.TableViewSubControl.SuspendEvents();
                        this.SelectNode("Tables");
                        this.TableViewSubControl.ResumeEvents();
                        _TableViewSubControl.SetActiveTable(navigationItem.DisplayString);
                        (MainUserControl as LanbeLia.Controls.Common.TableView).FocusDataGrid();
                    }
                }
                else if (TableViewDisplayType == TableViewDisplayTypes.CustomNodes && 
                         (Tree.SelectedNode == null || Tree.SelectedNode.Text != navigationItem.DisplayString))
                {
                    // In custom-node mode each table has its own node, found by DisplayString. No
                    // reselect happens when that node is already the selected one, and no other
                    // display type is handled here.
                    this.SelectNode(navigationItem.DisplayString);
                    (MainUserControl as LanbeLia.Controls.Common.TableView).FocusDataGrid();
                }
            }
            else if (navigationItem.ItemType == NavigationItemType.ProgramSetup)
            {
                // Matching only on the node key: if the setup node is already selected, only
                // ProgramSetupNodeSelected is raised.
                if (Tree.SelectedNode != null && Startup.GetNodeKey(Tree.SelectedNode) == navigationItem.TreeNodeText)
                {
                    if (ProgramSetupNodeSelected != null)
                    {
                        this.ProgramSetupNodeSelected(this, EventArgs.Empty);
                    }
                }
                else
                {
                    // The flag is raised only for the duration of RequestSave and lowered right
                    // after. A false result means the current record was not released, so the node
                    // is left unchanged.
                    bool requestSaveValue = false;
                    MainUserControl.SuspendAddingNavigationItem = true;
                    requestSaveValue = MainUserControl.RequestSave();
                    MainUserControl.SuspendAddingNavigationItem = false;

                    if (requestSaveValue == true)
                    {
                        SelectNode(navigationItem.TreeNodeText);
                    }
                }
            }
            else if (Startup.HandleNavigationItemSelected(navigationItem) == false)
            {
                // Entries whose table name is not in TableInformationDictionary are ignored
                // without any save request.
                if (ApplicationGlobal.TableInformationDictionary.ContainsKey(navigationItem.TableName) == false)
                {
                    return;
                }

                // Same node already selected: only the record changes, so the key is updated and
                // the data reloaded without touching the tree.
                if (Tree.SelectedNode != null && Startup.GetNodeKey(Tree.SelectedNode) == navigationItem.TreeNodeText)
                {
                    bool requestSaveValue = false;
                    MainUserControl.SuspendAddingNavigationItem = true;
                    requestSaveValue = MainUserControl.RequestSave();
                    MainUserControl.SuspendAddingNavigationItem = false;

                    if (requestSaveValue == true)
                    {
                        //Just go to another record. You don't have to select another node in the tree view.
                        TableInformation tableInformation;
                        tableInformation = ApplicationGlobal.TableInformationDictionary[navigationItem.TableName];
                        // The key field goes to the table's information and, when an alternate SQL
                        // view is flagged and present, to that view's information too. This keeps
                        // both pointing at the same record before the load.
                        tableInformation.Update(navigationItem.KeyField, null);
                        if (tableInformation.UseAlternateSqlViewTable && tableInformation.AlternativeSqlViewTableInformation != null)
                        {
                            tableInformation.AlternativeSqlViewTableInformation.Update(navigationItem.KeyField, null);
                        }
                        // Passive pagination is passed to the load. Its exact effect is decided
                        // inside RequestLoad.
                        MainUserControl.RequestLoad(Pagination.Passive);
                    }
                }
                else
                {
                    // Different node: the same save check runs, and the key is updated before
                    // SelectNode, so the newly selected node loads the requested record.
                    bool requestSaveValue = false;
                    MainUserControl.SuspendAddingNavigationItem = true;
                    requestSaveValue = MainUserControl.RequestSave();
                    MainUserControl.SuspendAddingNavigationItem = false;

                    if (requestSaveValue == true)
                    {
                        TableInformation tableInformation;
                        tableInformation = ApplicationGlobal.TableInformationDictionary[navigationItem.TableName];
                        tableInformation.Update(navigationItem.KeyField, null);
                        if (tableInformation.UseAlternateSqlViewTable && tableInformation.AlternativeSqlViewTableInformation != null)
                        {
                            tableInformation.AlternativeSqlViewTableInformation.Update(navigationItem.KeyField, null);
                        }
                        SelectNode(navigationItem.TreeNodeText);
                    }
                }
            }
        }

        public System.Windows.Forms.UserControl TreeUserControl
        {
            get { return this._TreeUserControl; }
            set { this._TreeUserControl = value; }
        }

        public System.Windows.Forms.UserControl TreeUserControl2
        {
            get { return this._TreeUserControl2; }
            set { this._TreeUserControl2 = value; }
        }

        protected System.Windows.Forms.Panel Panel
        {
            get
            {
                return panelMainForm;
            }
        }

        /// <summary>
        /// The active control is whatever sits first in panelMainForm's Controls. It returns null
        /// when the panel is empty. Because the cast is explicit, a first child that does not
        /// implement IMainControl throws InvalidCastException.
        /// </summary>
        public IMainControl MainUserControl
        {
            get
            {
                if (panelMainForm.Controls.Count > 0)
                {
                    return (IMainControl)panelMainForm.Controls[0];
                }
                else
                {
                    return null;
                }
            }
        }

        public bool TreeEnabled
        {
            get { return treeViewMain.Enabled; }
            // The view menu items follow the tree's enabled state only when this control is hosted
            // in a BRALANORForm.
            set 
            { 
                treeViewMain.Enabled = value;
                if (this.Parent is LanbeLia.Dialog.Base.BRALANORForm)
                {
                    LanbeLia.Dialog.Base.BRALANORForm parentForm;
                    parentForm = (LanbeLia.Dialog.Base.BRALANORForm)this.Parent;
                    EnableDisableViewMenuItems(value);
                }
            }
        }

        /// <summary>
        /// Reads as false when groupPanelUserControl is null. Writing is then ignored rather than
        /// throwing.
        /// </summary>
        public bool UserControlEnabled
        {
            get { return groupPanelUserControl != null && groupPanelUserControl.Enabled; }
            set
            {
                if (groupPanelUserControl != null)
                {
                    groupPanelUserControl.Enabled = value;
                }
            }
        }

        public System.Windows.Forms.TreeView Tree
        {
            get { return treeViewMain; }
        }

        /// <summary>
        /// Like most setters below, it returns early on an unchanged value. With nothing else in
        /// the setter, the check only skips a redundant store.
        /// </summary>
        public bool ExpandOuterTreeByDefaultOnly
        {
            get { return this._ExpandOuterTreeByDefaultOnly; }
            set 
            {
                if (this._ExpandOuterTreeByDefaultOnly == value)
                {
                    return;
                }
                this._ExpandOuterTreeByDefaultOnly = value; 
            }
        }

        public bool OverrideTreeHeight
        {
            get { return this._OverrideTreeHeight; }
            set 
            {
                if (this._OverrideTreeHeight == value)
                {
                    return;
                }
                this._OverrideTreeHeight = value; 
            }
        }

        public int OverriddenTreeHeight
        {
            get { return this._OverriddenTreeHeight; }
            set 
            {
                if (this._OverriddenTreeHeight == value)
                {
                    return;
                }
                this._OverriddenTreeHeight = value; 
            }
        }

        /// <summary>
        /// Unlike the neighbouring setters, this one has no equality check and always stores the
        /// value.
        /// </summary>
        public bool MaximizeTreeHeight
        {
            get { return this._MaximizeTreeHeight; }
            set
            {
                this._MaximizeTreeHeight = value;
            }
        }

        public TableViewLeftControl TableViewSubControl
        {
            get { return this._TableViewSubControl; }
            set { this._TableViewSubControl = value; }
        }

        /// <summary>
        /// Reads and writes the splitter position of splitContainer1, the boundary between the tree
        /// side and the right panel.
        /// </summary>
        public int LeftPanelWidth
        {
            get
            {
                return splitContainer1.SplitterDistance;
            }
            set
            {
                // The allowed range runs from Panel1MinSize to Width minus Panel2MinSize. For
                // example, with width 800 and both minimums 25, a request of 900 becomes 775 and a
                // request of 10 becomes 25.
                int minimumDistance;
                int maximumDistance;

                minimumDistance = splitContainer1.Panel1MinSize;
                maximumDistance = splitContainer1.Width - splitContainer1.Panel2MinSize;

                // A container narrower than both minimums together, such as width 40 with minimums
                // of 25 each (range 25 to 15), has no valid position, so the splitter is left as
                // it is.
                if (minimumDistance > maximumDistance)
                {
                    //It is not possible to set the distance.
                    return;
                }

                if (value < minimumDistance)
                {
                    splitContainer1.SplitterDistance = minimumDistance;
                }
                else if (value > maximumDistance)
                {
                    splitContainer1.SplitterDistance = maximumDistance;
                }
                else
                {
                    splitContainer1.SplitterDistance = value;
                }
            }
        }

        /// <summary>
        /// Full screen collapses Panel1 of splitContainer1, hiding the tree side. The setting is
        /// copied to UserDatabaseSettings when that object exists.
        /// </summary>
        public bool FullScreenMode 
        { 
            get 
            { 
                return this._FullScreenMode; 
            }
            set 
            {
                bool previousFullScreenMode;
                previousFullScreenMode = _FullScreenMode;
                // Painting is frozen only on an actual change. Assigning the current value again
                // still reapplies the collapse, colour, visibility and focus steps without
                // freezing.
                if (value != previousFullScreenMode)
                {
                    FreezePainting(true);
                }

                _FullScreenMode = value;
                splitContainer1.Panel1Collapsed = _FullScreenMode;
                // The menu item is orange while full screen is on. It stays visible while full
                // screen is on, or at all times when FullScreenButtonAlwaysAvailable is set, so
                // the user can always leave full screen.
                fullScreenToolStripMenuItem.BackColor = _FullScreenMode == true ? Color.Orange : Color.Transparent;
                fullScreenToolStripMenuItem.Visible = _FullScreenMode || FullScreenButtonAlwaysAvailable;

                // Leaving full screen moves focus back to the tree, and this happens while
                // painting is still frozen.
                if (value == false)
                {
                    treeViewMain.Focus();
                }

                // Painting is unfrozen before the right panel is focused, so focusing the first
                // control happens with painting restored.
                if (value != previousFullScreenMode)
                {
                    FreezePainting(false);
                }

                //Special bonus: If the full screen mode is set to true when opening a form, focus the first control.
                //Otherwise, the data grid view in the right hand side may be stuck in a read-only limbo.
                if (value == true)
                {
                    FocusRightPanelFirstControl();
                }

                if (ApplicationGlobal.UserDatabaseSettings != null)
                {
                    ApplicationGlobal.UserDatabaseSettings.FullScreenMode = _FullScreenMode;
                }
            } 
        }

        public ProgramSetup ProgramSetupControl 
        {
            get
            {
                return this._ProgramSetupControl;
            }
            set
            {
                if (this._ProgramSetupControl == value)
                {
                    return;
                }
                this._ProgramSetupControl = value;
            }
        }

        public TreeNode InitialNode 
        {
            get
            {
                return this._InitialNode;
            }
            set
            {
                if (this._InitialNode == value)
                {
                    return;
                }
                this._InitialNode = value;
            }
        }

        public TableViewDisplayTypes TableViewDisplayType 
        {
            get
            {
                return this._TableViewDisplayType;
            }
            set
            {
                if(_TableViewDisplayType == value)
                {
                    return;
                }
                _TableViewDisplayType = value;
            }
        }

        public bool SpecialSetFocusOnTableViewSelected
        {
            get
            {
                return this._SpecialSetFocusOnTableViewSelected;
            }
            set
            {
                if (_SpecialSetFocusOnTableViewSelected == value)
                {
                    return;
                }
                _SpecialSetFocusOnTableViewSelected = value;
            }
        }

        /// <summary>
        /// Counts all nodes through CountNodes starting from the root collection, and returns 0
        /// when the tree view is null.
        /// </summary>
        public int TotalTreeNodes
        {
            get
            {
                if (treeViewMain != null)
                {
                    return this.CountNodes(treeViewMain.Nodes);
                }
                return 0;
            }
        }

        public IMainControl ActiveView
        {
            get
            {
                return this._ActiveView;
            }
        }

        /// <summary>
        /// The setter sets visibility to the value alone, without the FullScreenMode term used in
        /// that property's setter. The combined rule applies again the next time FullScreenMode is
        /// assigned.
        /// </summary>
        public bool FullScreenButtonAlwaysAvailable
        {
            get
            {
                return this._FullScreenButtonAlwaysAvailable;
            }
            set
            {
                this._FullScreenButtonAlwaysAvailable = value;
                this.fullScreenToolStripMenuItem.Visible = value;
            }
        }

        public bool UseVerboseTableNodeText
        {
            get
            { return this._UseVerboseTableNodeText; }
            set
            {
                if (_UseVerboseTableNodeText == value)
                {
                    return;
                }
                _UseVerboseTableNodeText = value;
            }
        }

        /// <summary>
        /// Sizes the tree side of splitContainer2. It first pushes the splitter as far down as
        /// allowed, then pulls it back up to leave room for the group panel when the selection
        /// calls for it. Nothing is done without a parent form or while that form is minimized.
        /// </summary>
        private void MaximizeTree()
        {
            if (this.ParentForm == null || this.ParentForm.WindowState == FormWindowState.Minimized)
            {
                return;
            }

            FreezePainting(true);

            // Min(Max(Height, Panel1Min), Max(Height - Panel2Min, Panel1Min)) resolves to the
            // largest allowed distance. For example, with height 600 and minimums 25 and 50 this
            // gives Min(600, 550) = 550, so panel 1 grows as far as Panel2MinSize permits.
            splitContainer2.SetSplitterDistanceSafely
            (
                Math.Min(
                    Math.Max(splitContainer2.Height, splitContainer2.Panel1MinSize),
                    Math.Max(splitContainer2.Height - splitContainer2.Panel2MinSize, splitContainer2.Panel1MinSize)
                )
            );


            // Startup may supply a custom control for the tree area. When Startup is null this
            // stays null and only the selected node decides the layout.
            Control treeUserControl;
            treeUserControl = null;

            if (Startup != null)
            {
                treeUserControl = Startup.GetTreeUserControl();
            }

            // && binds tighter than ||, so this is true when the selected node's text starts with
            // "GIS", or when the tree user control's name contains "LEGEND" in any letter case.
            if (Tree.SelectedNode != null && Tree.SelectedNode.Text.StartsWith("GIS") ||
                (treeUserControl != null && treeUserControl.Name.ToUpper().Contains("LEGEND")) )
            {
                int calculatedGroupPanelHeight;

                // Without a tree user control, the height is the group panel's height plus
                // groupPanelTreeView.Top plus its bottom margin. Otherwise it adds the tree user
                // control's height and margins, the group panel's height and margins, and the
                // margins of the group panel's first child, so that panel needs at least one
                // child.
                calculatedGroupPanelHeight = (treeUserControl == null ? groupPanelUserControl.Height + groupPanelTreeView.Top + groupPanelUserControl.Margin.Bottom :
                        treeUserControl.Height + treeUserControl.Margin.Top + treeUserControl.Margin.Bottom +
                        groupPanelUserControl.Height + groupPanelUserControl.Margin.Top + groupPanelUserControl.Margin.Bottom +
                        groupPanelUserControl.Controls[0].Margin.Top + groupPanelUserControl.Controls[0].Margin.Bottom);

                // Height minus the computed space, clamped into the same range as before. For
                // example, height 600 with 200 needed gives 400, inside 25..550, so the splitter
                // lands at 400.
                splitContainer2.SetSplitterDistanceSafely
                (
                    Math.Min(
                        Math.Max(splitContainer2.Height - calculatedGroupPanelHeight, splitContainer2.Panel1MinSize),
                        Math.Max(splitContainer2.Height - splitContainer2.Panel2MinSize, splitContainer2.Panel1MinSize)
                    )
                );
            }
            else if (Tree.SelectedNode != null && Tree.SelectedNode.Text.StartsWith("Tables") ||
                     (Startup != null && Startup.IsTableViewNodeSelected()) ||
                     treeUserControl != null )
            {
                // Reserves the group panel's height plus groupPanelTreeView.Top plus the bottom
                // margin. For example, height 600, panel 150, top 20 and margin 3 give 427, inside
                // 25..550.
                splitContainer2.SetSplitterDistanceSafely
                (
                    Math.Min(
                        Math.Max(splitContainer2.Height - groupPanelUserControl.Height - groupPanelTreeView.Top - groupPanelUserControl.Margin.Bottom, splitContainer2.Panel1MinSize),
                        Math.Max(splitContainer2.Height - splitContainer2.Panel2MinSize, splitContainer2.Panel1MinSize)
                    )
                );
            }

            // After the splitter moves, the selected node is scrolled into view, since a shorter
            // tree may have pushed it out of sight.
            if (Tree.SelectedNode != null)
            {
                Tree.SelectedNode.EnsureVisible();
            }
            FreezePainting(false);
        }
    }
}
