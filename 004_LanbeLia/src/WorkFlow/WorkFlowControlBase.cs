/*
 * An abstract WinForms user control that shows the approval levels and links of a WorkFlowDataSet
 * as a lane-based diagram. In setup mode it also lets the user add, clear and delete levels, draw
 * and delete links, and reset a group to its default levels. Subclasses supply WorkFlowTools
 * through the two GetWorkFlowTools overloads, and this class uses them for group choice, in-use
 * checks, defaults and node captions. Every edit changes the typed data tables first. The diagram
 * is then either rebuilt by GenerateDiagramFromDataSet or patched node by node, and recoloured
 * through workFlowDiagramDrawingTools from CurrentLink, CurrentNode and _CurrentRecordNode. Mouse,
 * menu and toolbar actions pass through virtual On... methods, and the click events can return
 * true to skip the default handling. Outside setup mode, Approve and Deny hand the record's
 * current level to subscribers, who may move it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using LanbeLia.Controls.Base;
using LanbeLia.Controls.Common;
using LanbeLia.Dialog.Common;
using LanbeLia.Forms;
using LanbeLia.Tools;
using LanbeLia.UserInterface;
using MelveTor;
using MelveTor.Settings;
using MelveTor.Tools;
using MelveTor.WorkFlow;
using MindFusion.Diagramming;
using MindFusion.Diagramming.Lanes;
using MindFusion.Diagramming.WinForms;
using MindFusion.Layout;

namespace LanbeLia.WorkFlow
{
    /// <summary>
    /// Subclasses must implement the abstract members below. Both GetWorkFlowTools overloads are
    /// already called from this constructor, before the subclass constructor body has run.
    /// </summary>
    public abstract class WorkFlowControlBase : BRALANORUserControl
    {

        #region Variables

        /// <summary>
        /// Backing field for DataSet. Setting it through the property also hands the data set to
        /// the drawing tools.
        /// </summary>
        [NonSerialized()]
        private WorkFlowDataSet _DataSet;
        private WorkFlowDataSet.FlowLevelsRow _SelectedWorkFlow;
        /// <summary>
        /// Group chosen lazily by the SelectedGroup getter. It is kept apart from _CurrentGroup,
        /// because code that sets CurrentGroup directly does not update this field.
        /// </summary>
        [NonSerialized()]
        private WorkFlowDataSet.FlowGroupsRow _SelectedGroup;

        /// <summary>
        /// Record whose workflow is shown. ViewWorkFlowHistory does nothing while it is null, and
        /// it is still null when the constructor passes it to GetWorkFlowTools.
        /// </summary>
        protected DataRow CurrentDataRow;

        #endregion

        #region Protected Variables

        /// <summary>
        /// Does the actual drawing, layout and colouring. The constructor creates it, and it must
        /// exist before DataSet or CurrentGroup are assigned, because their setters forward to it.
        /// </summary>
        protected WorkFlowDiagramDrawingTools workFlowDiagramDrawingTools;

        #endregion

        #region Private Variables

        /// <summary>
        /// Anchor pattern given to every node in Diagram_NodeCreated, so links attach at fixed
        /// points on each node.
        /// </summary>
        private AnchorPattern _pattern;

        /// <summary>
        /// Context menus for nodes, empty diagram space and links. They are filled once in the
        /// constructor and shown on right-click unless _ReadOnly is set.
        /// </summary>
        private ContextMenuStrip _menuNode;
        private ContextMenuStrip _menuDiagram;
        private ContextMenuStrip _menuLink;

        /// <summary>
        /// Id of the level the current record sits at. It is passed to the drawing tools for
        /// colouring and moved by the Approve and Deny toolbar handlers.
        /// </summary>
        protected long? _CurrentRecordNode;
        private WorkFlowDataSet.FlowGroupsRow _CurrentGroup;
        /// <summary>
        /// When false, link clicks are ignored and a newly created link selects its parent node.
        /// When true, the new link itself is selected.
        /// </summary>
        public bool _AllowSelectLinks = false;
        /// <summary>
        /// Written only by SetSetupMode.
        /// </summary>
        private bool _SetupMode;

        /// <summary>
        /// Ids of the selected level and link. The click and edit paths set one of them and clear
        /// the other.
        /// </summary>
        private long? _CurrentNode;
        private long? _CurrentLink;
        /// <summary>
        /// Remembers which link or node the balloon tip is showing, so mouse moves over the same
        /// item do not reopen it.
        /// </summary>
        private bool _showingToolTip;
        private object _showingToolTipObject;
        /// <summary>
        /// Set by SetReadOnly. It suppresses all three context menus.
        /// </summary>
        private bool _ReadOnly;

        #endregion

        #region Events

        /// <summary>
        /// Raised by the History toolbar button. When nobody subscribes, the control opens
        /// WorkFlowHistoryForm itself.
        /// </summary>
        public event MenuClickEvent ViewWorkFlowHistoryClick;
        /// <summary>
        /// The handler receives the record's level by ref and reports through the out flag whether
        /// it denied. On denial the record moves to the AdditionalInfo level.
        /// </summary>
        public event DenyClickEvent DenyClick;
        /// <summary>
        /// The handler may replace the record's level by ref. The new id is kept only when a
        /// diagram node carries it.
        /// </summary>
        public event ApproveClickEvent ApproveClick;
        /// <summary>
        /// A handler returning true stops the built-in link menu handling.
        /// </summary>
        public event MenuClickEvent LinkMenuClicked;
        /// <summary>
        /// Raised only for node and diagram menu items that the setup-mode handling did not
        /// consume.
        /// </summary>
        public event MenuClickEvent NodeMenuClicked;
        public event MenuClickEvent DiagramMenuClicked;
        /// <summary>
        /// For these three click events, a handler returning true skips the ResetDiagramColors call
        /// and any default step in the matching On... method.
        /// </summary>
        public event NodeClickedEvent NodeClicked;
        public event LinkClickedEvent LinkClicked;
        public event DiagramClickedEvent DiagramClicked;
        /// <summary>
        /// Raised after a level is added, after a level is deleted, and after the group's levels
        /// are reset to defaults.
        /// </summary>
        public event EventHandler AddClicked;
        public event EventHandler DeleteClicked;
        public event EventHandler ResetLevelsClicked;
        /// <summary>
        /// Raised only when the id really changes, including changes to and from null.
        /// </summary>
        public event CurrentNodeChangedEvent CurrentNodeChanged;
        public event CurrentLinkChangedEvent CurrentLinkChanged;

        #endregion

        #region Properties

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public WorkFlowDataSet DataSet
        {
            get { return _DataSet; }
            set
            {
                if (_DataSet == value)
                    return;
                _DataSet = value;
                workFlowDiagramDrawingTools.DataSet = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public WorkFlowDataSet.FlowLevelsRow SelectedWorkFlow
        {
            get { return _SelectedWorkFlow; }
            set
            {
                if (_SelectedWorkFlow == value)
                    return;

                _SelectedWorkFlow = value;
            }
        }

        /// <summary>
        /// The getter picks a group lazily when none is chosen yet and the data set has groups. It
        /// prefers the group the tools match to the current requirements (with an empty department)
        /// and falls back to the first group.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public WorkFlowDataSet.FlowGroupsRow SelectedGroup
        {
            get 
            {
                if (_SelectedGroup == null && DataSet != null && DataSet.FlowGroups.Count > 0)
                {
                    WorkFlowTools workFlowTools = GetWorkFlowTools(string.Empty, DataSet);
                    WorkFlowDataSet.FlowGroupsRow groupRow = workFlowTools.GetGroupForCurrentRequirements();
                    if (groupRow != null)
                        _SelectedGroup = groupRow;
                    else
                        _SelectedGroup = DataSet.FlowGroups[0];
                    // Keeps CurrentGroup in step, so the drawing tools and the group label follow
                    // the chosen group.
                    CurrentGroup = _SelectedGroup;
                }                
                return _SelectedGroup; 
            }
            set
            {
                if (_SelectedGroup == value)
                    return;

                // Setting the selected group also makes it the displayed group. The reverse does
                // not hold: the CurrentGroup setter leaves _SelectedGroup alone.
                _SelectedGroup = value;
                CurrentGroup = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool AllowSelectLinks
        {
            get { return _AllowSelectLinks; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool SetupMode { get { return _SetupMode; } }

        public DiagramView DiagramView { get { return diagramView; } }

        public Diagram Diagram { get { return diagram; } }

        /// <summary>
        /// The getter adds node spacing to the stored height. With defaults it returns 25 - 5 + 5 =
        /// 25, and in setup mode, where _NodeSpacingY is 15, it returns 25 - 5 + 15 = 35.
        /// </summary>
        [DefaultValue(25)]
        public int RowHeight
        {
            set
            {                
                if (_RowHeight == value)
                    return;
                _RowHeight = value;
            }
            get { return _RowHeight - 5 + _NodeSpacingY; }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public long? CurrentNode
        {
            set
            {
                long? OldValue = _CurrentNode;
                long? NewValue = value;
                if (OldValue == NewValue)
                    return;
                _CurrentNode = value;
                if (CurrentNodeChanged != null)
                    CurrentNodeChanged(_CurrentNode);                
            }
            get { return _CurrentNode; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public long? CurrentLink
        {
            set
            {
                long? OldValue = _CurrentLink;
                long? NewValue = value;
                if (OldValue == NewValue)
                    return;

                _CurrentLink = value;
                if (CurrentLinkChanged != null)
                    CurrentLinkChanged(_CurrentLink);                
            }
            get { return _CurrentLink; }
        }

        #endregion

        #region Abstract Methods

        /// <summary>
        /// This class passes string.Empty here for operations that do not depend on a department:
        /// in-use checks, defaults, node captions and level types.
        /// </summary>
        public abstract WorkFlowTools GetWorkFlowTools(string department, WorkFlowDataSet dataSet);

        /// <summary>
        /// Called with CurrentDataRow or a caller's record. The constructor passes null for both
        /// arguments, so implementations must accept that.
        /// </summary>
        public abstract WorkFlowTools GetWorkFlowTools(DataRow recordRow, WorkFlowDataSet dataSet);

        public abstract bool CheckEditApprovalSecurity();        

        public abstract void UpdateNodesForWorkFlowRecord(DataSet recordDataSet);

        #endregion

        #region Private Variables

        //UI Variables
        protected int RowLastClicked = -1;
        /// <summary>
        /// Node spacing. SetSetupMode raises it to 35 and 15, and _NodeSpacingY also feeds
        /// RowHeight.
        /// </summary>
        protected int _NodeSpacingX = 10;
        protected int _NodeSpacingY = 5;
        private int _RowHeight = 25;

        /// <summary>
        /// Maps each link object to the rectangle its rule text was last drawn in, so
        /// Diagram_DrawLink can keep the text still when the link moves less than 2 units.
        /// </summary>
        System.Collections.Hashtable htPreviousDrawLocation = new System.Collections.Hashtable();

        #endregion

        //UI Methods

        #region Control Events

        public WorkFlowControlBase(bool setupMode)
        {
            // Must run first, because everything below uses the designer-created diagram, view and
            // toolbar.
            InitializeComponent();
            // In the designer the constructor stops here, so no abstract member is called and no
            // handlers are attached.
            if (ControlTools.DesignMode())
                return;

            // DataSet and CurrentDataRow are both null at this point, so CurrentGroup below also
            // returns null and the drawing tools start without a group.
            WorkFlowTools workFlowTools = GetWorkFlowTools(CurrentDataRow, DataSet);
            workFlowDiagramDrawingTools = new WorkFlowDiagramDrawingTools(diagram, DataSet, CurrentGroup, workFlowTools);
            // Must follow creation of the drawing tools, since it sets their SetupMode. It must
            // also precede the menu building, because each Add...MenuItems method reads SetupMode.
            SetSetupMode(setupMode);
            // Anchor positions are percentages of the node bounds. The first point, at the middle
            // of the right edge, allows outgoing links only. The second, at the top-left corner,
            // allows incoming links only.
            _pattern = new AnchorPattern(new AnchorPoint[]
            {
                new AnchorPoint(100, 50, false, true, MarkStyle.Cross),
                new AnchorPoint(0, 0, true, false, MarkStyle.Cross)
            });

            // Toolbar clicks are dispatched by item name in toolstripApproval_ItemClicked.
            toolstripApproval.ItemClicked
                +=new ToolStripItemClickedEventHandler(toolstripApproval_ItemClicked);

            this.diagram.EffectsProvider = new MindFusion.Diagramming.EffectsProvider();
            this.diagramView.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            this.diagramView.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // Ctrl gets no special mouse action, so Ctrl-clicks behave like plain clicks.
            this.diagramView.ModifierKeyActions.Control = ModifierKeyAction.None;
            this.diagram.EnableShadowEffects = true;
            this.diagram.EnableEmbossEffects = true;
            // The view's own tooltips are off because approvalControl_MouseMove shows balloon tips
            // instead.
            this.diagramView.ShowToolTips = false;
            // Diagram and view events are routed to the handlers below, which update CurrentNode
            // and CurrentLink and then call the overridable On... methods.
            this.diagram.NodeCreated += new NodeEventHandler(Diagram_NodeCreated);
            this.diagram.NodeModified += new NodeEventHandler(Diagram_NodeModified);
            this.diagram.Clicked += new DiagramEventHandler(Diagram_Clicked);
            this.diagram.NodeClicked += new NodeEventHandler(Diagram_NodeClicked);
            this.diagram.LinkClicked += new LinkEventHandler(Diagram_LinkClicked);
            this.diagramView.KeyDown += new KeyEventHandler(DiagramView_KeyDown);
            this.diagramView.MouseMove += new MouseEventHandler(approvalControl_MouseMove);
            this.diagramView.MouseLeave += new EventHandler(approvalControl_MouseLeave);
            // By default the user cannot draw or move anything. Setup mode swaps in
            // ApprovalBehavior further down.
            diagramView.Behavior = Behavior.DoNothing;            
            // Only ToolStripMenuItem entries get the click handler, so separators are added to the
            // menu but never raise clicks. With no setup mode and no override, the menu stays
            // empty.
            _menuNode = new ContextMenuStrip();
            MenuBuilder menuBuilder = new MenuBuilder();
            AddNodeMenuItems(menuBuilder);
            System.Windows.Forms.ToolStripItem[] items = menuBuilder.GetMenu();
            foreach (System.Windows.Forms.ToolStripItem item in items)
            {
                if (item is ToolStripMenuItem)
                    item.Click += new EventHandler(contextMenuNode_Click);
                _menuNode.Items.Add(item);
            }

            // Same pattern as the node menu, routed to contextMenuDiagram_Click.
            _menuDiagram = new ContextMenuStrip();
            MenuBuilder menuBuilderDiagram = new MenuBuilder();
            AddDiagramMenuItems(menuBuilderDiagram);
            items = menuBuilderDiagram.GetMenu();
            foreach (System.Windows.Forms.ToolStripItem item in items)
            {
                if (item is ToolStripMenuItem)
                    item.Click += new EventHandler(contextMenuDiagram_Click);
                _menuDiagram.Items.Add(item);
            }

            // Same pattern again, routed to contextMenuLink_Click.
            _menuLink = new ContextMenuStrip();
            MenuBuilder menuBuilderLink = new MenuBuilder();
            AddLinkMenuItems(menuBuilderLink);
            items = menuBuilderLink.GetMenu();
            foreach (System.Windows.Forms.ToolStripItem item in items)
            {
                if (item is ToolStripMenuItem)
                    item.Click += new EventHandler(contextMenuLink_Click);
                _menuLink.Items.Add(item);
            }                       

            // ToolsButton_Click handles both the split button itself and its drop-down items,
            // telling them apart by their text.
            ToolsButton.Click += new EventHandler(ToolsButton_Click);
            AddToolsMenuItems();

            // In setup mode, pressing on a node starts a link through ApprovalBehavior.
            // Diagram_LinkCreated turns that link into a data row, and the Add button adds a level
            // to an automatically chosen row.
            if (SetupMode)
            {
                diagramView.Behavior = Behavior.Custom;
                diagramView.CustomBehavior = new ApprovalBehavior(diagramView);
                diagram.LinkCreating += new LinkValidationEventHandler(Diagram_LinkCreating);
                diagram.LinkCreated += new LinkEventHandler(Diagram_LinkCreated);
                tsbAdd.Click += new EventHandler(tsbAdd_Click);               
            }
        }

        /// <summary>
        /// Forwards to the overridable OnDiagramKeyDown, where the Delete key is handled.
        /// </summary>
        private void DiagramView_KeyDown(object sender, KeyEventArgs e)
        {
            OnDiagramKeyDown(e);
        }

        /// <summary>
        /// Outside setup mode the Tools button is hidden and left empty. In setup mode a reset item
        /// is added, wired to the same click handler as the button.
        /// </summary>
        protected virtual void AddToolsMenuItems()
        {
            ToolStripSplitButton btnTools = ToolsButton;
            if (!SetupMode)
            {
                ToolsButton.Visible = false;
                return;
            }
            btnTools.DropDownItems.Add(@"Reset Approval Levels To Default", null, ToolsButton_Click);
        }

        /// <summary>
        /// Compares texts case-insensitively. "Tools" opens the drop-down, and the reset text runs
        /// ResetApprovalLevelsToDefault only in setup mode.
        /// </summary>
        protected virtual void ToolsButton_Click(object sender, EventArgs e)
        {
            ToolStripItem tsi = sender as ToolStripItem;
            if (tsi.Text.ToLower() == @"Tools".ToLower())
            {
                ToolsButton.ShowDropDown();
            }

            if (SetupMode && tsi.Text.ToLower() == @"Reset Approval Levels To Default".ToLower())
            {
                ResetApprovalLevelsToDefault();
            }
        }

        /// <summary>
        /// The item name given here, "AddNode", is the key OnDiagramMenuClick looks for. Overrides
        /// may add items whose clicks reach DiagramMenuClicked instead.
        /// </summary>
        protected virtual void AddDiagramMenuItems(MenuBuilder menuBuilder)
        {
            if (SetupMode)
                menuBuilder.AddMenuItem(@"Add New Approval Level", @"Add New Approval Level.", ToolBarImage.Add, @"AddNode", ToolStripItemDisplayStyle.ImageAndText);
        }

        /// <summary>
        /// "DeleteLink" is the key OnLinkMenuClick checks.
        /// </summary>
        protected virtual void AddLinkMenuItems(MenuBuilder menuBuilder)
        {
            if (SetupMode)
                menuBuilder.AddMenuItem(@"Delete Link", @"Delete Link.", ToolBarImage.DeleteAll, @"DeleteLink", ToolStripItemDisplayStyle.ImageAndText);
        }

        /// <summary>
        /// "ClearNode" and "DeleteNode" are the keys OnNodeMenuClick checks. OnDiagramKeyDown also
        /// fakes a "DeleteNode" click for the Delete key.
        /// </summary>
        protected virtual void AddNodeMenuItems(MenuBuilder menuBuilder)
        {
            if (SetupMode)
            {
                menuBuilder.AddMenuItem(@"Clear Approval Level", @"Clear Approval Level", ToolBarImage.DeleteAll, @"ClearNode", ToolStripItemDisplayStyle.ImageAndText);
                menuBuilder.AddSeperator();
                menuBuilder.AddMenuItem(@"Delete Approval Level", @"Delete Approval Level.", ToolBarImage.DeleteAll, @"DeleteNode", ToolStripItemDisplayStyle.ImageAndText);
            }
        }

        /// <summary>
        /// Returns the application-wide database settings. It is virtual so a subclass can point
        /// elsewhere.
        /// </summary>
        public virtual ApplicationDatabaseSettings GetDBSettings()
        {
            return Settings.ApplicationGlobal.ApplicationDatabaseSettings;
        }

        /// <summary>
        /// Empty hook called by ResetDiagramColors after every recolour. Link ToolTip text set here
        /// feeds the balloon tips and, in setup mode, the rule labels Diagram_DrawLink paints.
        /// </summary>
        public virtual void SetLinkTooltips()
        {

        }

        /// <summary>
        /// The three menu handlers only cast the sender and pass it to the matching overridable
        /// On...MenuClick method.
        /// </summary>
        private void contextMenuLink_Click(object sender, EventArgs e)
        {
            ToolStripItem tsi = sender as ToolStripItem;
            OnLinkMenuClick(tsi);
        }

        private void contextMenuDiagram_Click(object sender, EventArgs e)
        {
            ToolStripItem tsi = sender as ToolStripItem;
            OnDiagramMenuClick(tsi);
        }

        private void contextMenuNode_Click(object sender, EventArgs e)
        {
            ToolStripItem tsi = sender as ToolStripItem;
            OnNodeMenuClick(tsi);
        }

        #endregion

        #region Diagram Information Gathering Methods

        /// <summary>
        /// Refuses while any live level of the selected group is in use, then asks for
        /// confirmation. It then removes the group's child rows, adds the default levels, redraws,
        /// and selects the Start level.
        /// </summary>
        private void ResetApprovalLevelsToDefault()
        {
            WorkFlowTools workFlowTools = GetWorkFlowTools(string.Empty, DataSet);
            //check to see if any of the levels are in use
            WorkFlowDataSet.FlowLevelsRow[] workFlows = SelectedGroup.GetFlowLevelsRows();
            // Deleted rows are skipped because reading their columns throws in ADO.NET.
            foreach (WorkFlowDataSet.FlowLevelsRow levelRow in workFlows)
            {
                if (levelRow.RowState == DataRowState.Deleted)
                    continue;
                int totalRecordsAffected;
                // The first level found in use stops the whole reset, and its name and record
                // count go into the error message.
                if (workFlowTools.IsLevelInUse(levelRow.id, out totalRecordsAffected))
                {
                    BMessageBox.ShowError(@"You may not reset the approval levels because level '" + levelRow.name + @"' is in use by " + totalRecordsAffected + @" requisitions.");
                    return;
                }
            }
            // Any answer other than Yes leaves the data untouched.
            if (BMessageBox.ShowCheckBoxConfirmation(@"Are you sure you wish to reset the approval level to its default values?", @"Reset Approval Level", @"Yes, I wish to clear out all my approval levels.") != DialogResult.Yes)
                return;
            // The true argument keeps the group row itself and deletes only its descendants
            // through the data set relations.
            DeleteRowAndChildren(CurrentGroup, true);

            workFlowTools.AddDefaultsToWorkFlowGroup(DataSet, SelectedGroup);
            GenerateDiagramFromDataSet(DataSet);
            
            // Picks the first live level with the Start category as the new selection, or null if
            // the defaults contain none.
            long? levelID = null;
            WorkFlowDataSet.FlowLevelsRow[] workFlowLevels = SelectedGroup.GetFlowLevelsRows();
            foreach (WorkFlowDataSet.FlowLevelsRow levelRow in workFlowLevels)
            {
                if (levelRow.RowState == DataRowState.Deleted)
                    continue;
                if (levelRow.nodeCategory == (int) WorkFlowTools.NodeCategory.Start)
                {
                    levelID = levelRow.id;
                    break;
                }
            }
            // The selection is set after the redraw, so the redraw used the old ids. AutoArrange
            // below recolours with the new ones.
            CurrentNode = levelID;
            CurrentLink = null;
            if (ResetLevelsClicked != null)
                ResetLevelsClicked(this, new EventArgs());            
            // Calls the drawing tools directly and ignores the returned bounds, so unlike
            // AutoArrange() the view is not zoomed here.
            workFlowDiagramDrawingTools.AutoArrange(CurrentLink, CurrentNode, _CurrentRecordNode);
        }

        /// <summary>
        /// Empties a level without removing it. The row loses its child rows and becomes an
        /// "Unused" level of Null category, and its node stays in the diagram with all its links
        /// removed.
        /// </summary>
        private void ClearCurrentNode()
        {
            if (CurrentNode == null)
                return;

            WorkFlowDataSet.FlowLevelsRow levelRow = DataSet.FlowLevels.FindByid((long)CurrentNode);
            // Start, End and AdditionalInfo levels are structural and cannot be cleared. The same
            // rule guards DeleteNode.
            if (levelRow.nodeCategory == (int)WorkFlowTools.NodeCategory.AdditionalInfo ||
                levelRow.nodeCategory == (int)WorkFlowTools.NodeCategory.End ||
                levelRow.nodeCategory == (int)WorkFlowTools.NodeCategory.Start)
            {
                BMessageBox.ShowError(@"You cannot clear this level.");
                return;
            }
            var workFlowTools = GetWorkFlowTools(string.Empty, DataSet);
            int totalRecordsAffected;
            // A level that records still sit at cannot be cleared. The message reports how many.
            if (workFlowTools.IsLevelInUse(levelRow.id, out totalRecordsAffected))
            {
                BMessageBox.ShowError(@"You may not clear this level as it is in use by " + totalRecordsAffected.ToString() + @" requisitions.");
                return;
            }

            if (DialogResult.Yes !=
               BMessageBox.ShowCheckBoxConfirmation(@"Are you sure you wish to clear this level?", @"Clear Level", @"Yes, I wish to clear this approval level."))
                return;

            // Only the row's descendants are deleted. The row is kept and renamed below.
            DeleteRowAndChildren(levelRow, true);
            DiagramNode node = Diagram.FindNode(CurrentNode);
            // Links are copied to a list first, so the loop does not enumerate node collections
            // that removing a link may change.
            List<DiagramLink> linksToDelete = new List<DiagramLink>();
            foreach (DiagramLink link in node.IncomingLinks)
                linksToDelete.Add(link);
            foreach (DiagramLink link in node.OutgoingLinks)
                linksToDelete.Add(link);
            foreach (DiagramLink link in linksToDelete)
                link.Parent.Links.Remove(link);

            levelRow.name = @"Unused";
            levelRow.nodeCategory = (int)WorkFlowTools.NodeCategory.Null;

            // Refreshes the existing node's caption and layout category from the changed row.
            UpdateNodeFromDataRow(levelRow);

            CurrentLink = null;
        }

        /// <summary>
        /// Does nothing when no link is selected.
        /// </summary>
        private void DeleteCurrentLink()
        {
            if (CurrentLink == null)
                return;
            DeleteLink((long)CurrentLink);
        }

        /// <summary>
        /// Looks the link up by id and returns silently if the row is gone. Missing parent or child
        /// levels show as empty names in the confirmation text.
        /// </summary>
        public void DeleteLink(long linkID)
        {
            var linkRow = DataSet.FlowLinks.FindByid(linkID);
            if (linkRow == null)
                return;
            var parentLevel = DataSet.FlowLevels.FindByid(linkRow.parentFlowID);
            var childLevel = DataSet.FlowLevels.FindByid(linkRow.childFlowID);
            string parentLevelName = @"";
            string childLevelName = @"";
            if (childLevel != null)
                childLevelName = childLevel.name;
            if (parentLevel != null)
                parentLevelName = parentLevel.name;
            if (DialogResult.Yes !=
               BMessageBox.ShowCheckBoxConfirmation(@"Are you sure you wish to delete the link between '" + parentLevelName + @"' and '" + childLevelName + @"'?", @"Delete Link", @"Yes, I wish to delete this link.")) 
                return;
            // The row and its descendants are deleted before the diagram link is removed.
            // Afterwards nothing is selected.
            DeleteRowAndChildren(linkRow);
            var link = Diagram.FindLink(linkID);
            link.Parent.Links.Remove(link);            
            CurrentLink = null;
        }

        private void tsbAdd_Click(object sender, EventArgs e)
        {
            // -1 tells AddNode to pick the lane row itself.
            AddNode(-1);
        }

        /// <summary>
        /// Deletes the current node from the data table and the diagram.
        /// </summary>
        private void DeleteNode()
        {            
            if (CurrentNode == null)
                return;

            WorkFlowDataSet.FlowLevelsRow levelRow = DataSet.FlowLevels.FindByid((long) CurrentNode);
            // Structural categories are refused here, just as ClearCurrentNode refuses them.
            if (levelRow.nodeCategory == (int) WorkFlowTools.NodeCategory.AdditionalInfo ||
                levelRow.nodeCategory == (int) WorkFlowTools.NodeCategory.End ||
                levelRow.nodeCategory == (int) WorkFlowTools.NodeCategory.Start)
            {
                BMessageBox.ShowError(@"You cannot delete this level.");
                return;
            }
            var workFlowTools = GetWorkFlowTools(string.Empty, DataSet);
            int totalRecordsAffected;
            if (workFlowTools.IsLevelInUse(levelRow.id, out totalRecordsAffected))
            {
                BMessageBox.ShowError(@"You may not delete this level as it is in use by " + totalRecordsAffected + @" records.");
                return;
            }
            // Subclass veto, checked after the built-in rules and before the user is asked. Any
            // message is the override's job.
            if (!CanDeleteLevel(levelRow))
                return;

            if (DialogResult.Yes !=
                BMessageBox.ShowCheckBoxConfirmation(@"Are you sure you wish to delete this level?", @"Delete Level", @"Yes, I wish to delete this approval level.")) 
                return;

            // Deletes the level row and all its descendants. The node's links are then removed
            // before the node itself.
            DeleteRowAndChildren(levelRow);
            DiagramNode node = Diagram.FindNode(CurrentNode);
            List<DiagramLink> linksToDelete = new List<DiagramLink>();
            foreach (DiagramLink link in node.IncomingLinks)
                linksToDelete.Add(link);
            foreach (DiagramLink link in node.OutgoingLinks)
                linksToDelete.Add(link);
            foreach (DiagramLink link in linksToDelete)
                link.Parent.Links.Remove(link);
            node.Parent.Nodes.Remove(node);
            // After the removal the first remaining node becomes selected, since each node's Tag
            // holds its level id. An empty diagram leaves nothing selected.
            if (Diagram.Nodes.Count > 0)
                CurrentNode = ((DataTools.ToType<long>(Diagram.Nodes[0].Tag)));
            else
                CurrentNode = null;
            CurrentLink = null;

            // Raised only after a successful delete, not when a check or the confirmation stops
            // it.
            if (DeleteClicked != null)
                DeleteClicked(this, new EventArgs());
        }

        /// <summary>
        /// Deletes the row itself as well as its descendants.
        /// </summary>
        public void DeleteRowAndChildren(DataRow row)
        {
            DeleteRowAndChildren(row, false);
        }

        /// <summary>
        /// Walks every relation whose parent table is the row's table and deletes the live child
        /// rows depth first, so descendants go before their parent. A row whose table is outside
        /// any DataSet has no relations to follow. That row is deleted unless childrenOnly is set.
        /// </summary>
        public void DeleteRowAndChildren(DataRow row, bool childrenOnly)
        {
            if (row.Table.DataSet == null)
            {
                if (childrenOnly) return;
                // In ADO.NET, Delete on a newly added row removes it from the table, while on an
                // unchanged or modified row it marks the row Deleted until changes are accepted.
                row.Delete();
                return;
            }
            foreach (DataRelation dr in row.Table.DataSet.Relations)
            {
                if (dr.ParentTable == row.Table) //find the child table
                {
                    var childRows = row.GetChildRows(dr);
                    foreach (DataRow childRow in childRows)
                    {
                        // Children already marked deleted are skipped, so shared or repeated paths
                        // are not deleted twice.
                        if (childRow.RowState != DataRowState.Deleted)
                            DeleteChildren(childRow);
                    }
                }
            }
            if (!childrenOnly)
                row.Delete();
        }

        /// <summary>
        /// Recursive partner of DeleteRowAndChildren. Each descendant's own children are deleted
        /// through that method before the descendant itself.
        /// </summary>
        private void DeleteChildren(DataRow row)
        {
            if (row.Table.DataSet == null)
            {
                row.Delete();
                return;
            }
            foreach (DataRelation dr in row.Table.DataSet.Relations)
            {
                if (dr.ParentTable == row.Table) //find the child table
                {
                    var childRows = row.GetChildRows(dr);
                    foreach (DataRow childRow in childRows)
                    {
                        if (childRow.RowState != DataRowState.Deleted)
                            DeleteRowAndChildren(childRow);
                    }
                }
            }
            row.Delete();
        }

        /// <summary>
        /// Asks for a name until a non-blank one is given or the dialog is cancelled. It then
        /// builds a Null-category level in SelectedGroup, places it in a lane row, and redraws with
        /// the new level selected.
        /// </summary>
        private void AddNode(int rowLevel)
        {
            string value = string.Empty;

            while (true)
            {
                using (LanbeLia.Dialog.Common.GetValue dialog = new GetValue(@"Enter a name for the new approval level", DataSet.FlowLevels.nameColumn))
                {
                    dialog.TitleText = @"Add New Approval Level";
                    dialog.ShowDialog();
                    if (dialog.DialogResult != DialogResult.OK)
                        return;
                    // The name is trimmed, so an all-space entry counts as empty and the dialog is
                    // shown again.
                    value = dialog.Value.ToString().Trim();
                    if (value == string.Empty)
                        BMessageBox.Show(@"You must enter a name for the new approval level.", @"Add New Approval Level", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    else
                        break;
                }
            }

            WorkFlowDataSet.FlowLevelsRow newLevelRow = DataSet.FlowLevels.NewFlowLevelsRow();
            newLevelRow.flowGroupID = SelectedGroup.id;
            newLevelRow.nodeCategory = (int) WorkFlowTools.NodeCategory.Null;
            WorkFlowTools workFlowTools = GetWorkFlowTools(string.Empty, DataSet);
            // The level type comes from the tools with no record.
            newLevelRow.nodeType = workFlowTools.GetRecordType(null);
            newLevelRow.name = value;
            // A valid row from the diagram menu is used as is. Otherwise live levels in rows 0 and
            // 1 are counted, and row 0 is used while it holds fewer than 4. For example, 3 levels
            // in row 0 put the new one there, and 4 send it to row 1.
            if (rowLevel >= 0)
                newLevelRow.flowRow = rowLevel;
            else
            {
                int rowOneCount = 0, rowTwoCount = 0;
                WorkFlowDataSet.FlowLevelsRow[] flowLevelRow = SelectedGroup.GetFlowLevelsRows();
                foreach (WorkFlowDataSet.FlowLevelsRow levelRow in flowLevelRow)
                {
                    if (levelRow.RowState == DataRowState.Deleted)
                        continue;
                    if (levelRow.flowRow == 0)
                        rowOneCount++;
                    else if (levelRow.flowRow == 1)
                        rowTwoCount++;
                }
                if (rowOneCount < 4)
                    newLevelRow.flowRow = 0;
                else
                    newLevelRow.flowRow = 1;
            }
            // The subclass hook runs before the row joins the table, so its values are in place
            // when the row is added and drawn.
            SetValuesOnNewWorkFlowLevel(newLevelRow);
            DataSet.FlowLevels.AddFlowLevelsRow(newLevelRow);
            GenerateDiagramFromDataSet(DataSet);            
            if (AddClicked != null)
                AddClicked(this, new EventArgs());

            // The id is read after the row was added to the table.
            CurrentNode = newLevelRow.id;
            CurrentLink = null;
            AutoArrange();

        }

        /// <summary>
        /// Validates and creates a link from parentID to childID. It returns a failed ErrorCode
        /// with a message for missing nodes or rows, forbidden categories, or an existing link in
        /// either direction. A link from a node to itself returns success but creates nothing.
        /// </summary>
        public ErrorCode CreateLinkBetweenNodes(long childID, long parentID)
        {
            ShapeNode branchNode = (ShapeNode)Diagram.FindNode(childID);
            ShapeNode parentNode = (ShapeNode)Diagram.FindNode(parentID);
            if (branchNode == null || parentNode == null)
                return new ErrorCode(false, @"Unable to find child or parent node.");
            // A press and release on the same node yields origin equal to destination, and this is
            // treated as a no-op rather than an error.
            if (parentID == childID)   
                return new ErrorCode(true);
            WorkFlowDataSet.FlowLevelsRow parentLevelRow = DataSet.FlowLevels.FindByid(parentID);
            WorkFlowDataSet.FlowLevelsRow childLevelRow = DataSet.FlowLevels.FindByid(childID);
            if (parentLevelRow == null || childLevelRow == null)
                return new ErrorCode(false, @"Unable to find child or parent node!");
            // Denied/Cancelled (AdditionalInfo) takes no links at all, Completed (End) has no
            // outgoing links, and Start has no incoming links.
            if (parentLevelRow.nodeCategory == (int) WorkFlowTools.NodeCategory.AdditionalInfo)
                return new ErrorCode(false, @"You may not create a link from the 'Denied/Cancelled' level.");
            if (childLevelRow.nodeCategory == (int) WorkFlowTools.NodeCategory.AdditionalInfo)
                return new ErrorCode(false, @"You may not create a link to the 'Denied/Cancelled' level.");
            if (parentLevelRow.nodeCategory == (int) WorkFlowTools.NodeCategory.End)
                return new ErrorCode(false, @"You may not create a link from the 'Completed' level.");
            if (childLevelRow.nodeCategory == (int) WorkFlowTools.NodeCategory.Start)
                return new ErrorCode(false, @"You may not create a link to the 'Start' level.");
            foreach (WorkFlowDataSet.FlowLinksRow lRow in DataSet.FlowLinks)
            {
                if (lRow.RowState == DataRowState.Deleted)
                    continue;
                // The check is direction-blind: an existing A-to-B link also blocks B-to-A.
                if ((lRow.childFlowID == childID && lRow.parentFlowID == parentID) ||
                    (lRow.childFlowID == parentID && lRow.parentFlowID == childID))
                    return new ErrorCode(false, @"A link already exists between these two nodes.");
            }
            WorkFlowDataSet.FlowLinksRow newLinkRow = DataSet.FlowLinks.NewFlowLinksRow();            
            newLinkRow.flowGroupID = SelectedGroup.id;
            newLinkRow.childFlowID = childID;
            newLinkRow.parentFlowID = parentID;
            DataSet.FlowLinks.AddFlowLinksRow(newLinkRow);            
            // The diagram link is tagged with the new row's id, so later clicks and deletes can
            // find the row.
            workFlowDiagramDrawingTools.CreateLink(newLinkRow.id, parentNode, branchNode, "MoveHorizontal");
            // The selection follows AllowSelectLinks: the parent node when links cannot be
            // selected, otherwise the new link.
            if (AllowSelectLinks == false)
                CurrentNode = parentID;
            else
            {
                CurrentNode = null;
                CurrentLink = newLinkRow.id;
            }
            ResetDiagramColors();
            // Recolours before rerouting the links around the changed graph.
            workFlowDiagramDrawingTools.ArrangeLinks();
            return new ErrorCode(true);
        }

        /// <summary>
        /// Refreshes one node from its row without a full redraw. The caption comes from the tools,
        /// and the lane row is read from the GroupMask layout trait. A level without a node is
        /// ignored.
        /// </summary>
        public void UpdateNodeFromDataRow(WorkFlowDataSet.FlowLevelsRow levelRow)
        {
            ShapeNode node = (ShapeNode)Diagram.FindNode(levelRow.id);
            if( node == null )
                return;

            int lastRow = (int)node.LayoutTraits[FlowLayoutTraits.GroupMask];
            
            var logicID = WorkFlowDiagramDrawingTools.NodeLogicID.Action;

            var nodeCategory = (WorkFlowTools.NodeCategory)levelRow.nodeCategory;
            logicID = WorkFlowDiagramDrawingTools.GetLogicIDFromNodeCategory(nodeCategory);
            node.LayoutTraits[FlowLayoutTraits.FlowCategory] = logicID;

            WorkFlowTools workFlowTools = GetWorkFlowTools(string.Empty, DataSet);

            string name = workFlowTools.GetLevelNameForDiagram(levelRow);
            node.Text = name;
            
            // The layout is rerun only when the level moved to another lane row, because a caption
            // or category change does not need it.
            if (lastRow != levelRow.flowRow)
            {
                node.LayoutTraits[FlowLayoutTraits.GroupMask] = levelRow.flowRow;
                AutoArrange();
            }
        }

        /// <summary>
        /// The link the user drew is removed at once. CreateLinkBetweenNodes then recreates it from
        /// a new FlowLinks row, so every diagram link carries a row id. The drag origin becomes the
        /// parent and the destination the child.
        /// </summary>
        private void Diagram_LinkCreated(object sender, LinkEventArgs e)
        {
            long destinationNodeID = DataTools.ToType<long>(e.Link.Destination.Tag);
            long originNodeID = DataTools.ToType<long>(e.Link.Origin.Tag);
            e.Link.Parent.Links.Remove(e.Link);
            ErrorCode validation = CreateLinkBetweenNodes(destinationNodeID, originNodeID);
            // Validation failures are shown to the user, and the diagram keeps no link.
            if (!validation.Success)
                MiscTools.DisplayError(validation, true, false);
        }

        /// <summary>
        /// Empty. Link validation happens afterwards, in Diagram_LinkCreated.
        /// </summary>
        private void Diagram_LinkCreating(object sender, LinkValidationEventArgs e)
        {

        }

        /// <summary>
        /// Default allows every deletion. Overrides return false to stop DeleteNode silently, after
        /// the built-in checks have passed.
        /// </summary>
        protected virtual bool CanDeleteLevel(WorkFlowDataSet.FlowLevelsRow levelRow)
        {
            return true;
        }

        /// <summary>
        /// Hook for subclasses to fill extra columns on a new level before it is added to the
        /// table.
        /// </summary>
        protected virtual void SetValuesOnNewWorkFlowLevel(WorkFlowDataSet.FlowLevelsRow newWorkFlow)
        {

        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// The group being drawn. The setter forwards it to the drawing tools and updates the
        /// toolbar label. Setting null leaves the label's previous text.
        /// </summary>
        public WorkFlowDataSet.FlowGroupsRow CurrentGroup
        {
            set
            {
                if (_CurrentGroup == value)
                    return;

                _CurrentGroup = value;
            
                workFlowDiagramDrawingTools.CurrentGroup = value;
                if (_CurrentGroup != null)
                    tsbCurrentGroupName.Text = @"Group: " + _CurrentGroup.groupName;
            }
            get 
            {
                // The lazy default here is simply the first group, with no requirement matching.
                // The SelectedGroup getter does match requirements.
                if (_CurrentGroup == null && DataSet != null && DataSet.FlowGroups.Count > 0)
                {
                    _CurrentGroup= DataSet.FlowGroups[0];
                    workFlowDiagramDrawingTools.CurrentGroup = _CurrentGroup;
                    if (_CurrentGroup != null)
                        tsbCurrentGroupName.Text = @"Group: " + _CurrentGroup.groupName;
                }
                return _CurrentGroup; 
            }
        }

        public ToolStripSplitButton ToolsButton
        {
            get { return tsbTools; }
        }
        #endregion

        #region Diagram UI Methods




        /// <summary>
        /// This method will draw the link's tooltip to the ruleColumn of the assigned departments that have that link.
        /// If the link has no tooltip, no text, it will not draw this to the screen.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Diagram_DrawLink(object sender, DrawLinkEventArgs e)
        {
            // Links without tooltip text draw no label.
            if (e.Link == null || string.IsNullOrEmpty(e.Link.ToolTip))
                return;
            
            // Removing the "Rules:" prefix and the "No Special Rules" marker means a tooltip that
            // reads only "Rules: No Special Rules" draws nothing.
            string fullText = e.Link.ToolTip.Replace(@"Rules:", @"");
            fullText = fullText.Replace(@"No Special Rules", @"");
            fullText = fullText.Trim();
            if (string.IsNullOrEmpty(fullText))
                return;
            StringFormat stringFormat = new System.Drawing.StringFormat();
            stringFormat.Alignment = System.Drawing.StringAlignment.Center;
            stringFormat.LineAlignment = System.Drawing.StringAlignment.Center;
            // The loops below find the longest rightward horizontal run and the longest downward
            // vertical run between the link's points. Each run is recorded with its starting
            // point's index. Differences are truncated to int, so a gap under one unit counts as
            // straight.
            int LastPointHorizontalX = 0;//how far it goes across the screen.
            int LastPointHorizontalYIndex = 0;
            int LastPointVerticalY = 0;//how far it goes down the screen.
            int LastPointVerticalXIndex = 0;
            // Worked example with points (0,0), (50,0), (50,80). From i=0 to j=1 the horizontal
            // run is 50 at index 0. From i=1 to j=2 the vertical run is 80 at index 1. Negative
            // differences never count.
            for (int i = 0; i < e.Points.Count - 1; i++)//-1 is just how it is.
            {
                var point = e.Points[i];
                for (int j = 0; j < e.Points.Count; j++)
                {
                    if (i != j)
                    {
                        var point2 = e.Points[j];
                        int x = (int)(point2.X - point.X);
                        int y = (int)(point2.Y - point.Y);
                        if (LastPointHorizontalX < x && y == 0)
                        {
                            LastPointHorizontalX = x;
                            LastPointHorizontalYIndex = i;
                        }
                        if (LastPointVerticalY < y && x == 0)
                        {
                            LastPointVerticalY = y;
                            LastPointVerticalXIndex = i;
                        }
                    }
                }
            }
            System.Drawing.SizeF textSize = e.Graphics.MeasureString(fullText, e.Link.Font);
            System.Drawing.RectangleF retVal = System.Drawing.RectangleF.Empty;
            //This means it probably longer vertically
            if (LastPointVerticalY > LastPointHorizontalX)
            {
                System.Drawing.PointF pt = e.Points[LastPointVerticalXIndex];
                System.Drawing.PointF pt2 = e.Points[LastPointVerticalXIndex + 1];
                int width = (int)textSize.Width + 2;
                int height = LastPointVerticalY;
                retVal = new System.Drawing.RectangleF(pt.X + 3, pt.Y, width, height);
            }
            else
            {
                System.Drawing.PointF pt = e.Points[LastPointHorizontalYIndex];
                System.Drawing.PointF pt2 = e.Points[LastPointHorizontalYIndex + 1];
                int height = (int)textSize.Height + 1;
                int width = LastPointHorizontalX;
                // Horizontal case: the box spans the run and sits 3 units above the point, one
                // text line high.
                retVal = new System.Drawing.RectangleF(pt.X, pt.Y - (height + 3), width, height);
            }
            // The label is black by default. It turns dark red when the link enters the selected
            // node and dark green when it leaves it, and the node is matched through its Tag id.
            System.Drawing.Brush textBrush = System.Drawing.Brushes.Black;
            foreach (DiagramNode node in Diagram.Nodes)
            {
                if (DataTools.ToType<long>(node.Tag) == CurrentNode)
                {
                    foreach (DiagramLink link in node.IncomingLinks)
                    {
                        if (link == e.Link)
                        {
                            textBrush = System.Drawing.Brushes.DarkRed;
                            break;
                        }
                    }
                    if (textBrush == Brushes.Black)
                    {
                        foreach (DiagramLink link in node.OutgoingLinks)
                        {
                            if (link == e.Link)
                            {
                                textBrush = System.Drawing.Brushes.DarkGreen;
                                break;
                            }
                        }
                    }
                }
            }
            // The first draw of a link stores its box. Later draws reuse the stored box while the
            // new left and top are each less than 2 units from it, so the label does not jitter.
            if (!htPreviousDrawLocation.Contains(e.Link))
            {                
                e.Graphics.DrawString(fullText, e.Link.Font, textBrush, retVal, stringFormat);
                htPreviousDrawLocation[e.Link] = retVal;
            }
            else
            {
                System.Drawing.RectangleF previousBoundingBox = (System.Drawing.RectangleF)htPreviousDrawLocation[e.Link];
                if ((previousBoundingBox.Left - retVal.Left < 2 && retVal.Left - previousBoundingBox.Left < 2) &&
                    ((previousBoundingBox.Top - retVal.Top < 2) && retVal.Top - previousBoundingBox.Top < 2))
                {
                    // The widened box is a local struct copy and is not written back. For example,
                    // a stored (10,10,40,12) and a new (11,10,30,12) draw at (10,10,40,12), and
                    // the stored entry stays unchanged.
                    if (previousBoundingBox.Width < retVal.Width)
                        previousBoundingBox.Width = retVal.Width;
                    if (previousBoundingBox.Height < retVal.Height)
                        previousBoundingBox.Height = retVal.Height;
                    e.Graphics.DrawString(fullText, e.Link.Font, textBrush, previousBoundingBox, stringFormat);
                }
                else
                {
                    // A box that moved 2 or more units replaces the stored one.
                    e.Graphics.DrawString(fullText, e.Link.Font, textBrush, retVal, stringFormat);
                    htPreviousDrawLocation[e.Link] = retVal;
                }
            }
        }

        /// <summary>
        /// Hides the balloon when the pointer leaves the view, so a tip does not linger over other
        /// controls.
        /// </summary>
        private void approvalControl_MouseLeave(object sender, EventArgs e)
        {
            if (_showingToolTip)
            {
                LanbeLia.UserInterface.BalloonTip.GetBallonTip().Hide();
                _showingToolTip = false;
                _showingToolTipObject = null;
            }
        }

        /// <summary>
        /// Works only while the view shows the arrow cursor, which ApprovalBehavior always requests
        /// in setup mode. The position is converted to document coordinates before hit-testing.
        /// </summary>
        private void approvalControl_MouseMove(object sender, MouseEventArgs e)
        {
            if (diagramView.CurrentCursor != Cursors.Arrow)
                return;
            var pt = diagramView.ClientToDoc(new System.Drawing.Point(e.X, e.Y));
            var linkAtPoint = diagram.GetLinkAt(pt, 2, false);
            DiagramNode nodeAtPoint = null;
            // Links take priority over nodes under the pointer. The balloon is rebuilt only when
            // the hovered item differs from the one already shown.
            if (linkAtPoint != null)                
            {
                if (!_showingToolTip || _showingToolTipObject != linkAtPoint)
                {
                    _showingToolTipObject = linkAtPoint;
                    _showingToolTip = true;
                    // The tip is anchored to a 1x1 rectangle at the cursor, converted to screen
                    // coordinates. Newlines become <BR> for the balloon text.
                    Rectangle rectToolTip = new Rectangle(e.X, e.Y, 1, 1);
                    rectToolTip = this.diagramView.RectangleToScreen(rectToolTip);
                    BalloonTipParams balloonTipParams = new BalloonTipParams(rectToolTip, "", linkAtPoint.ToolTip.Replace("\n", @"<BR>"));
                    balloonTipParams.BackgroundColor = @"#6495ED";
                    balloonTipParams.BackgroundGradientColor = @"#5495ED";                    
                    BalloonTip.Show(balloonTipParams);
                }
            }
            else
            {
                nodeAtPoint = diagram.GetNodeAt(pt, 2);
                if (nodeAtPoint != null)
                {
                    if (!_showingToolTip || _showingToolTipObject != nodeAtPoint)
                    {
                        _showingToolTipObject = nodeAtPoint;
                        _showingToolTip = true;
                        Rectangle rectToolTip = new System.Drawing.Rectangle(e.X, e.Y, 1, 1);
                        rectToolTip = this.diagramView.RectangleToScreen(rectToolTip);
                        BalloonTipParams balloonTipParams = new BalloonTipParams(rectToolTip, "", nodeAtPoint.ToolTip.Replace("\n", @"<BR>"));                        
                        balloonTipParams.BackgroundColor = @"#6495ED";
                        balloonTipParams.BackgroundGradientColor = @"#5495ED";                        
                        BalloonTip.Show(balloonTipParams);
                    }
                }
                else
                {
                    // Moving over empty space hides any open tip.
                    if (_showingToolTip)
                    {
                        LanbeLia.UserInterface.BalloonTip.GetBallonTip().Hide();
                        _showingToolTip = false;
                        _showingToolTipObject = null;
                    }
                }
            }
            
        }

        #endregion

        #region Diagram Control Events

        /// <summary>
        /// Ignored entirely unless links are selectable. Selecting a link clears the node selection
        /// before any handler runs.
        /// </summary>
        private void Diagram_LinkClicked(object sender, LinkEventArgs e)
        {
            if (!AllowSelectLinks)
                return;
            CurrentLink = DataTools.ToType<long>(e.Link.Tag);
            CurrentNode = null;
            if (e.MouseButton == MouseButtons.Left)
                OnLinkClick(e);
            if (e.MouseButton == MouseButtons.Right)
            {
                if (_ReadOnly)
                    return;
                // The menu appears at the mouse position, converted to this control's coordinates.
                // Read-only mode suppresses it.
                _menuLink.Show(this, PointToClient(Control.MousePosition), ToolStripDropDownDirection.BelowRight);
            }
        }

        private void Diagram_NodeClicked(object sender, NodeEventArgs e)
        {
            // Only setup mode lets a node click change CurrentNode. Outside it, a click still
            // clears the link selection and reaches OnNodeClick.
            if (SetupMode)
            {
                CurrentNode = DataTools.ToType<long>(e.Node.Tag);
            }
            CurrentLink = null;
            if (e.MouseButton == MouseButtons.Left)
                OnNodeClick(e);
            else if (e.MouseButton == MouseButtons.Right)
            {
                if (_ReadOnly)
                    return;
                _menuNode.Show(this, PointToClient(Control.MousePosition), ToolStripDropDownDirection.BelowRight);
            }
        }

        /// <summary>
        /// Finds the lane row under the click by adding up row header heights from Y 0. With
        /// heights 30 and 40, Y=45 misses row 0 (0 to 30) and lands in row 1 (30 to 70). Y=80
        /// leaves RowLastClicked at -1.
        /// </summary>
        private void Diagram_Clicked(object sender, DiagramEventArgs e)
        {
            RowLastClicked = -1;
            int total = 0;
            for (int i = 0; i < diagram.LaneGrid.RowHeaders.Count; i++)
            {
                if (e.MousePosition.Y >= (total))
                {
                    if (e.MousePosition.Y < (diagram.LaneGrid.RowHeaders[i].Height + total))
                    {
                        RowLastClicked = i;
                        break;
                    }
                }
                total += (int)diagram.LaneGrid.RowHeaders[i].Height;
            }

            // The row is computed before the menu opens, so Add New Approval Level uses the row
            // that was right-clicked.
            if (e.MouseButton == MouseButtons.Right)
            {
                if (_ReadOnly)
                    return;
                _menuDiagram.Show(this, PointToClient(Control.MousePosition), ToolStripDropDownDirection.BelowRight);
            }
            
            if (e.MouseButton == MouseButtons.Left)
                OnDiagramClick(e);
        }

        private void Diagram_NodeModified(object sender, NodeEventArgs e)
        {

        }

        private void Diagram_NodeCreated(object sender, NodeEventArgs e)
        {
            //This code to resize the node to the point where it looks the same across various
            //screen resolutions. It is somewhat intensive but should be fine since it does not
            //need to run that much.
            e.Node.HandlesStyle = HandlesStyle.FixedSelection;
            // Every created node gets the shared pattern, so links attach only at its two anchor
            // points.
            e.Node.AnchorPattern = _pattern;
            System.Drawing.RectangleF bounds = e.Node.Bounds;
            System.Drawing.PointF nodeTopLeft = new System.Drawing.PointF(bounds.Left, bounds.Top);
            Grid grid = diagram.LaneGrid;
            System.Drawing.RectangleF cell = System.Drawing.RectangleF.Empty;
            // Finds the lane grid cell containing the node's top-left corner. The node is then
            // fitted into that cell vertically.
            grid.GetCellFromPoint(nodeTopLeft, ref cell);
            // GetPixel gives document units per screen pixel at the current zoom. The node
            // therefore starts 4 pixels below the cell top and ends 6 pixels above its bottom.
            float current_pixel = GetPixel();
            // Example: a cell at Y=100 with height 50 and a pixel of 0.5 gives Y=102 and height
            // 45. X and width are kept.
            bounds.Y = cell.Y + 4 * current_pixel;
            bounds.Height = cell.Height - 10 * current_pixel;
            e.Node.Bounds = bounds;
        }

        #endregion

        #region Toolstrip control Events
        /// <summary>
        /// Dispatches on case-insensitive substrings of the item name, tested in this order. The
        /// first matching key wins, so an item name containing several keys is handled once.
        /// </summary>
        private void toolstripApproval_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            ToolStripItem item = e.ClickedItem;
            if (item.Name.ToLower().Contains(@"ZoomIn".ToLower()))
            {
                DiagramView.ZoomIn();
            }
            else if (item.Name.ToLower().Contains(@"ZoomOut".ToLower()))
            {
                // Zooming out is allowed only while a scrollbar is visible, which stops it once
                // the whole diagram fits the view.
                if (DiagramView.HScrollBar.Visible || DiagramView.VScrollBar.Visible)
                    DiagramView.ZoomOut();
            }
            else if (item.Name.ToLower().Contains(@"ZoomFit".ToLower()))
            {
                // Exceptions from the layout are discarded, so a failed arrange leaves the diagram
                // as it was.
                try
                {
                    AutoArrange();
                }
                catch (Exception)
                {
                }
            }
            else if (item.Name.ToLower().Contains(@"History".ToLower()))
            {
                if (ViewWorkFlowHistoryClick != null)
                    ViewWorkFlowHistoryClick(item);
                else
                    ViewWorkFlowHistory();
            }
            else if (item.Name.ToLower().Contains(@"Approve".ToLower()))
            {
                if (ApproveClick != null)
                {
                    // The handler works on a copy. A non-null result is accepted only when a node
                    // with that id exists, and a null or unknown result leaves the record node and
                    // colours unchanged.
                    long? newCurrentRecordNode = _CurrentRecordNode;
                    ApproveClick(item, ref newCurrentRecordNode);
                    if (newCurrentRecordNode != null)                    
                    {
                        DiagramNode node = Diagram.FindNode(newCurrentRecordNode);
                        if (node == null)
                        {
                            return;
                        }
                        _CurrentRecordNode = newCurrentRecordNode;
                        ResetDiagramColors();
                    }                    
                }
            }
            else if (item.Name.ToLower().Contains(@"Deny".ToLower()))
            {
                if (DenyClick != null)
                {
                    bool denied;
                    long? newCurrentRecordNode = _CurrentRecordNode;
                    DenyClick(item, ref newCurrentRecordNode, out denied);
                    // On denial the record moves to the first live AdditionalInfo level of
                    // CurrentGroup, or to null when the group has none.
                    if (denied)
                    {
                        long? newNodeID = null;
                        WorkFlowDataSet.FlowLevelsRow[] levelRows = CurrentGroup.GetFlowLevelsRows();
                        foreach (WorkFlowDataSet.FlowLevelsRow levelRow in levelRows)
                        {
                            if (levelRow.RowState == DataRowState.Deleted)
                                continue;
                            if (levelRow.nodeCategory == (int)(WorkFlowTools.NodeCategory.AdditionalInfo))
                            {
                                newNodeID = levelRow.id;
                                break;
                            }
                        }
                        _CurrentRecordNode = newNodeID;
                    }
                    else if (newCurrentRecordNode != null)
                    {
                        // An id of -1 keeps the current record node. An id without a node returns
                        // before recolouring.
                        if (newCurrentRecordNode != -1)
                        {
                            DiagramNode node = Diagram.FindNode(newCurrentRecordNode);
                            if (node == null)
                            {
                                return;
                            }
                            _CurrentRecordNode = newCurrentRecordNode;
                        }
                    }
                    // Reached after a denial, a -1 result, a null result or an accepted id. The
                    // colours are then redrawn from the updated record node.
                    ResetDiagramColors();
                }
            }
        }
        #endregion

        #region History

        /// <summary>
        /// Shows the record's history modally. The using block disposes the form when it closes.
        /// </summary>
        public void ViewWorkFlowHistory()
        {
            if (CurrentDataRow == null)
                return;
            var workFlowTools = GetWorkFlowTools(CurrentDataRow, DataSet);
            using (WorkFlowHistoryForm dialog = new WorkFlowHistoryForm(workFlowTools, CurrentDataRow))
            {
                dialog.ShowDialog();
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// The lane grid is set up only at run time. Outside setup mode the diagram is fitted to
        /// its items, moved back to the origin, and laid out and zoomed.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (ControlTools.DesignMode())
                return;
            workFlowDiagramDrawingTools.InitializeLaneGrid();            
            if (!SetupMode)
            {
                AddSampleNodes();
                diagram.Bounds = new System.Drawing.RectangleF(0, 0, diagram.Bounds.Width, diagram.Bounds.Height);
                AutoArrange();
            }
        }

        /// <summary>
        /// Read-only mode disables Add and Tools and suppresses the context menus. In setup mode it
        /// also stops ApprovalBehavior from starting links and makes OnDiagramKeyDown ignore
        /// Delete.
        /// </summary>
        public virtual void SetReadOnly(bool readOnly)
        {
            _ReadOnly = readOnly;
            tsbAdd.Enabled = readOnly == false;
            tsbTools.Enabled = readOnly == false;
            // The cast relies on the constructor having installed ApprovalBehavior, which it does
            // only in setup mode.
            if (SetupMode)
            {
                ((ApprovalBehavior)DiagramView.CustomBehavior).ReadOnly = readOnly;
            }
        }

        //Whenver we find a requisition we need to reset the current workFlow
        public bool HasFlowLevelsSetup(DataRow recordRow)
        {           
            // Returns false without a displayed group. Otherwise it may rebuild the diagram for
            // the record's group before counting.
            if (CurrentGroup == null)
                return false;
            int checkCount = 0;
            WorkFlowTools workflow = GetWorkFlowTools(recordRow, DataSet);
            WorkFlowDataSet.FlowGroupsRow group = workflow.GetGroupForCurrentRequirements();
            WorkFlowDataSet.FlowLevelsRow[] levelRows = null;
            WorkFlowDataSet.FlowLinksRow[] backLinkRows = null;
            if (group != null)
            {
                levelRows = group.GetFlowLevelsRows();
                backLinkRows = group.GetFlowLinksRows();
            }

            //This check takes into account that there are possibly going to be changes
            //to the workflows when they are adjusting their requirements.
            if (DataSet == null ||
                group == null ||
                CurrentGroup == null ||
                group.id != CurrentGroup.id ||
                Diagram.Nodes.Count == 0 || 
                (levelRows != null && levelRows.Length != Diagram.Nodes.Count) ||
                (backLinkRows != null && backLinkRows.Length != Diagram.Links.Count))
            {
                GenerateDiagramFromDataSet(DataSet, recordRow);
            }
            //If there are only the 3 starting nodes in the diagram then there is nothing to go through.
            foreach (DiagramNode node in Diagram.Nodes)
            {
                if (node.Visible)
                    checkCount++;
            }
            // Exactly 3 visible nodes means only the starting levels exist, so the answer is
            // false. Any other count, such as 4, gives true.
            if (checkCount == 3)
                return false;
            return true;
        }

        public void SetCurrentGroupLevel(WorkFlowDataSet dataSet, string department, DataRow recordRow)
        {
            WorkFlowTools workFlowTools = GetWorkFlowTools(recordRow, dataSet);
            WorkFlowDataSet.FlowGroupsRow newGroupRow = workFlowTools.GetGroupForCurrentRequirements();
            // Redraws only when the record's group differs from the displayed one or either is
            // null. Exceptions from the redraw are discarded.
            if (newGroupRow == null || CurrentGroup == null || newGroupRow.id != CurrentGroup.id)
            {
                CurrentGroup = newGroupRow;
                try
                {
                    GenerateDiagramFromDataSet(dataSet, recordRow);
                }
                catch
                {
                }
            }
        }

        public void GenerateDiagramFromDataSet(WorkFlowDataSet dataSet)
        {
            // Redraws while keeping the displayed group.
            GenerateDiagramFromDataSet(dataSet, true, null);
        }

        /// <summary>
        /// Generates the diagram from the approval data set.
        /// </summary>
        public void GenerateDiagramFromDataSet(WorkFlowDataSet dataSet, DataRow recordRow)
        {
            // Redraws after first choosing the group that matches recordRow.
            GenerateDiagramFromDataSet(dataSet, false, recordRow);
        }

        //This is a method called to generate our diagram based on a dataSet.
        public void GenerateDiagramFromDataSet(WorkFlowDataSet dataSet, bool dontChangeGroup, DataRow recordRow)
        {
            // Setting DataSet also forwards it to the drawing tools. Painting stays frozen until
            // the rebuild, zoom and recolour are done.
            DataSet = dataSet;
            FreezePainting(true);
            if (dontChangeGroup == false)
            {
                //Set the correct group based on the current record info.
                WorkFlowTools workFlowTools = GetWorkFlowTools(recordRow, dataSet);                
                WorkFlowDataSet.FlowGroupsRow newGroupRow = workFlowTools.GetGroupForCurrentRequirements();
                // The group may become null when no group matches, and then the label keeps its
                // previous text.
                if (newGroupRow != CurrentGroup)
                    CurrentGroup = newGroupRow;
            }

            // The drawing tools rebuild inside a rectangle the size of the view, using the current
            // selection and record node. The view then zooms to the bounds they return.
            System.Drawing.RectangleF bounds = workFlowDiagramDrawingTools.GenerateDiagramFromDataSet(dataSet, 
                new System.Drawing.RectangleF(0, 0, DiagramView.Width, DiagramView.Height), 
                CurrentLink, CurrentNode, _CurrentRecordNode);

            DiagramView.ZoomToRect(bounds);
            ResetDiagramColors();
            FreezePainting(false);
        }

        public void ResetDiagramColors()
        {
            // Recolours from the selection and record node, lets subclasses refresh link tooltips,
            // then invalidates so the view repaints. Repainting also redraws the setup-mode link
            // labels.
            workFlowDiagramDrawingTools.ResetDiagramColors(CurrentLink, CurrentNode, _CurrentRecordNode);
            SetLinkTooltips();
            diagramView.Invalidate();
        }

        public void AutoArrange()
        {
            // Lays out nodes and links and zooms the view to the result.
            System.Drawing.RectangleF bounds = workFlowDiagramDrawingTools.AutoArrange(CurrentLink, CurrentNode, _CurrentRecordNode);
            DiagramView.ZoomToRect(bounds);
        }

        /// <summary>
        /// Allows the user to be in a setup mode or not.
        /// </summary>
        /// <param name="setupMode"></param>
        public void SetSetupMode(bool setupMode)
        {
            // Switches the toolbar between approval items (Approve, Deny, History, group label)
            // and setup items (Add, separator). Menus and the custom behavior are built only in
            // the constructor, so a later call does not rebuild them.
            _SetupMode = setupMode;
            workFlowDiagramDrawingTools.SetupMode = setupMode;
            tsbApprove.Visible = setupMode == false;
            tsbDeny.Visible = setupMode == false;
            tsbApprovalHistory.Visible= setupMode == false;
            toolStripSeparator1.Visible = setupMode == false;
            toolStripSeparator2.Visible = setupMode == false;
            toolStripSeparator3.Visible = setupMode;
            tsbCurrentGroupName.Visible = setupMode == false;
            tsbSeparatorGroup.Visible = setupMode == false;
            tsbAdd.Visible = setupMode;
            toolStripSeparator4.Visible = setupMode;
            // The handler is removed first so repeated calls never attach it twice. Removing a
            // handler that is not attached is harmless in C#.
            diagram.DrawLink -= new DrawLinkEventHandler(Diagram_DrawLink);
            if (setupMode)
            {
                // Setup mode spaces nodes wider and paints rule labels on links.
                _NodeSpacingX = 35;
                _NodeSpacingY = 15;
                diagram.DrawLink += new DrawLinkEventHandler(Diagram_DrawLink);
            }
        }

        public void AddSampleNodes()
        {
            List<WorkFlowDiagramDrawingTools.WorkFlowNode> nodeArray = new List<WorkFlowDiagramDrawingTools.WorkFlowNode>();            
            // Resizes the diagram to fit its items with a margin of 5.
            this.Diagram.ResizeToFitItems(5);
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Handles the Delete key only in setup mode and only when not read-only. A selected link
        /// is deleted directly, otherwise the selected node goes through the same menu path as the
        /// Delete Approval Level item.
        /// </summary>
        protected virtual void OnDiagramKeyDown(KeyEventArgs e)
        {
            if (SetupMode)
            {
                if (((ApprovalBehavior)DiagramView.CustomBehavior).ReadOnly)
                    return;
                if (e.KeyCode == Keys.Delete)
                {
                    if (CurrentLink != null)
                        DeleteCurrentLink();
                    else if (CurrentNode != null)
                    {
                        // A throwaway button named "DeleteNode" reuses every check in
                        // OnNodeMenuClick, including the event for unhandled items.
                        ToolStripButton button = new ToolStripButton();
                        button.Name = @"DeleteNode";
                        OnNodeMenuClick(button);
                    }
                }
            }
        }

        /// <summary>
        /// Subscribers get the click first, and a true return skips the recolour.
        /// </summary>
        protected virtual void OnLinkClick(LinkEventArgs e)
        {
            if (LinkClicked != null)
            {
                if (LinkClicked(e))
                    return;
            }
            ResetDiagramColors();
        }

        protected virtual void OnDiagramClick(DiagramEventArgs e)
        {
            if (DiagramClicked != null)
            {
                if (DiagramClicked(e))
                    return;
            }
            // Outside setup mode, a click on empty space clears the node selection before
            // recolouring.
            if (!SetupMode)
                CurrentNode = null;
            ResetDiagramColors();
        }

        protected virtual void OnNodeClick(NodeEventArgs e)
        {
            if (NodeClicked != null)
            {
                if (NodeClicked(e))
                    return;
            }
            ResetDiagramColors();
        }

        /// <summary>
        /// Unlike the node and diagram menus, subscribers here see the item before the built-in
        /// Delete Link handling.
        /// </summary>
        protected virtual void OnLinkMenuClick(ToolStripItem tsi)
        {
            if (LinkMenuClicked != null)
            {
                if (LinkMenuClicked(tsi))
                    return;
            }
            if (SetupMode)
            {
                // Reading SelectedGroup may lazily pick a group. With no groups at all, setup-mode
                // menu items do nothing.
                if (SelectedGroup == null)
                    return;                
                if (tsi.Name.ToLower() == @"DeleteLink".ToLower())
                {
                    DeleteCurrentLink();
                }
            }
        }

        /// <summary>
        /// In setup mode, ClearNode and DeleteNode are handled here and not forwarded, and every
        /// item is dropped when there is no group. All other items raise NodeMenuClicked.
        /// </summary>
        protected virtual void OnNodeMenuClick(ToolStripItem tsi)
        {
            if (SetupMode)
            {
                if (SelectedGroup == null)
                    return;                                
                if (tsi.Name.ToLower() == @"DeleteNode".ToLower())
                {
                    DeleteNode();
                    return;
                }
                else if (tsi.Name.ToLower() == @"ClearNode".ToLower())
                {
                    ClearCurrentNode();
                    return;
                }
            }
            
            if (NodeMenuClicked != null)
                NodeMenuClicked(tsi);
        }

        /// <summary>
        /// AddNode receives the row under the right-click, or -1 to let it choose a row.
        /// </summary>
        protected virtual void OnDiagramMenuClick(ToolStripItem tsi)
        {
            if (SetupMode)
            {
                if (SelectedGroup == null)
                    return;                                
                if (tsi.Name.ToLower() == @"AddNode".ToLower())
                {
                    AddNode(RowLastClicked);
                    return;
                }
            }

            if (DiagramMenuClicked != null)
                DiagramMenuClicked(tsi);
        }
        #endregion

        #region UI Methods



        /// <summary>
        /// Gets a pixel size use for sizing.
        /// </summary>
        /// <returns></returns>
        private float GetPixel()
        {
            // Maps client points (0,0) and (1,1) to the document and returns the X difference. At
            // a zoom where 2 screen pixels make 1 unit, it returns 0.5.
            System.Drawing.PointF top_left_point = DiagramView.ClientToDoc(new System.Drawing.Point(0, 0));
            System.Drawing.PointF next_point = DiagramView.ClientToDoc(new System.Drawing.Point(1, 1));
            return next_point.X - top_left_point.X;
        }

        #endregion

        #region Toolbar Buttons

        /// <summary>
        /// Public so that code outside the class can reach these toolbar buttons. SetSetupMode and
        /// SetReadOnly change their visibility and state.
        /// </summary>
        public ToolStripButton tsbApprove;
        public ToolStripButton tsbDeny;
        public ToolStripButton tsbAdd;

        #endregion

        #region Component Designer Code

        private System.ComponentModel.IContainer components;
        protected Diagram diagram;
        protected DiagramView diagramView;
        protected Diagram diagram1;
        protected BTableLayoutPanel bTableLayoutPanel1;
        protected BToolStrip toolstripApproval;
        protected ToolStripButton tsbZoomIn;
        protected ToolStripButton tsbZoomOut;
        protected ToolStripButton tsbZoomFit;
        protected ToolStripSeparator toolStripSeparator1;
        protected ToolStripButton tsbApprovalHistory;
        protected ToolStripSeparator toolStripSeparator2;
        protected ToolStripSplitButton tsbTools;
        protected ToolStripSeparator toolStripSeparator3;
        protected ToolStripSeparator toolStripSeparator4;
        private ToolStripSeparator tsbSeparatorGroup;
        protected ToolStripLabel tsbCurrentGroupName;

        /// <summary>
        /// Standard designer disposal of the components container, followed by the base control's
        /// cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a two-row table: a 27-pixel toolbar row above the diagram view, which fills the
        /// rest. Items with right alignment are laid out from the toolbar's right edge.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WorkFlowControlBase));
            this.diagram = new MindFusion.Diagramming.Diagram();
            this.diagramView = new MindFusion.Diagramming.WinForms.DiagramView();
            this.diagram1 = new MindFusion.Diagramming.Diagram();
            this.bTableLayoutPanel1 = new LanbeLia.Controls.Common.BTableLayoutPanel();
            this.toolstripApproval = new LanbeLia.Controls.Common.BToolStrip();
            this.tsbZoomIn = new System.Windows.Forms.ToolStripButton();
            this.tsbZoomOut = new System.Windows.Forms.ToolStripButton();
            this.tsbZoomFit = new System.Windows.Forms.ToolStripButton();
            this.tsbApprovalHistory = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbDeny = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbApprove = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbAdd = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbTools = new System.Windows.Forms.ToolStripSplitButton();
            this.tsbSeparatorGroup = new System.Windows.Forms.ToolStripSeparator();
            this.tsbCurrentGroupName = new System.Windows.Forms.ToolStripLabel();
            this.bTableLayoutPanel1.SuspendLayout();
            this.toolstripApproval.SuspendLayout();
            this.SuspendLayout();
            // 
            // diagram
            // 
            this.diagram.BackBrush = new MindFusion.Drawing.SolidBrush("#FFAAAAA8");
            this.diagram.EnableLanes = true;
            this.diagram.GridOffsetX = 0F;
            this.diagram.GridOffsetY = 0F;
            this.diagram.LinkHandlesStyle = MindFusion.Diagramming.HandlesStyle.SquareHandles;
            this.diagram.ShowAnchors = MindFusion.Diagramming.ShowAnchors.Never;
            this.diagram.ShowDisabledHandles = false;
            this.diagram.SnapToAnchor = MindFusion.Diagramming.SnapToAnchor.OnCreateOrModify;
            // 
            // diagramView
            // 
            this.diagramView.BackColor = System.Drawing.Color.White;
            this.diagramView.ControlMouseAction = MindFusion.Diagramming.ControlMouseAction.SelectNode;
            this.diagramView.DelKeyAction = MindFusion.Diagramming.DelKeyAction.None;
            this.diagramView.Diagram = this.diagram;
            this.diagramView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.diagramView.ForeColor = System.Drawing.Color.Gray;
            this.diagramView.Location = new System.Drawing.Point(3, 30);
            this.diagramView.Name = "diagramView";
            this.diagramView.Size = new System.Drawing.Size(552, 233);
            this.diagramView.TabIndex = 0;
            this.diagramView.Text = "diagramView";
            this.diagramView.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // bTableLayoutPanel1
            // 
            this.bTableLayoutPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bTableLayoutPanel1.ColumnCount = 1;
            this.bTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.bTableLayoutPanel1.Controls.Add(this.diagramView, 0, 1);
            this.bTableLayoutPanel1.Controls.Add(this.toolstripApproval, 0, 0);
            this.bTableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bTableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.bTableLayoutPanel1.Name = "bTableLayoutPanel1";
            this.bTableLayoutPanel1.RowCount = 2;
            this.bTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.bTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.bTableLayoutPanel1.Size = new System.Drawing.Size(558, 266);
            this.bTableLayoutPanel1.TabIndex = 1;
            // 
            // toolstripApproval
            // 
            this.toolstripApproval.BackColor = System.Drawing.Color.Transparent;
            this.toolstripApproval.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.toolstripApproval.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolstripApproval.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbZoomIn,
            this.tsbZoomOut,
            this.tsbZoomFit,
            this.tsbApprovalHistory,
            this.toolStripSeparator2,
            this.tsbDeny,
            this.toolStripSeparator1,
            this.tsbApprove,
            this.toolStripSeparator3,
            this.tsbAdd,
            this.toolStripSeparator4,
            this.tsbTools,
            this.tsbSeparatorGroup,
            this.tsbCurrentGroupName});
            this.toolstripApproval.Location = new System.Drawing.Point(0, 0);
            this.toolstripApproval.Name = "toolstripApproval";
            this.toolstripApproval.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolstripApproval.Size = new System.Drawing.Size(558, 25);
            this.toolstripApproval.TabIndex = 1;
            // 
            // tsbZoomIn
            // 
            this.tsbZoomIn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbZoomIn.Image = ((System.Drawing.Image)(resources.GetObject("tsbZoomIn.Image")));
            this.tsbZoomIn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbZoomIn.Name = "tsbZoomIn";
            this.tsbZoomIn.Size = new System.Drawing.Size(23, 22);
            this.tsbZoomIn.Text = "Zoom In";
            // 
            // tsbZoomOut
            // 
            this.tsbZoomOut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbZoomOut.Image = ((System.Drawing.Image)(resources.GetObject("tsbZoomOut.Image")));
            this.tsbZoomOut.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbZoomOut.Name = "tsbZoomOut";
            this.tsbZoomOut.Size = new System.Drawing.Size(23, 22);
            this.tsbZoomOut.Text = "Zoom Out";
            // 
            // tsbZoomFit
            // 
            this.tsbZoomFit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbZoomFit.Image = ((System.Drawing.Image)(resources.GetObject("tsbZoomFit.Image")));
            this.tsbZoomFit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbZoomFit.Name = "tsbZoomFit";
            this.tsbZoomFit.Size = new System.Drawing.Size(23, 22);
            this.tsbZoomFit.Text = "Zoom To Fit";
            // 
            // tsbApprovalHistory
            // 
            this.tsbApprovalHistory.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbApprovalHistory.Image = ((System.Drawing.Image)(resources.GetObject("tsbApprovalHistory.Image")));
            this.tsbApprovalHistory.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbApprovalHistory.Name = "tsbApprovalHistory";
            this.tsbApprovalHistory.Size = new System.Drawing.Size(132, 22);
            this.tsbApprovalHistory.Text = "History";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbDeny
            // 
            this.tsbDeny.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbDeny.Image = ((System.Drawing.Image)(resources.GetObject("tsbDeny.Image")));
            this.tsbDeny.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbDeny.Name = "tsbDeny";
            this.tsbDeny.Size = new System.Drawing.Size(52, 22);
            this.tsbDeny.Text = "&Deny";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbApprove
            // 
            this.tsbApprove.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbApprove.Image = ((System.Drawing.Image)(resources.GetObject("tsbApprove.Image")));
            this.tsbApprove.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbApprove.Name = "tsbApprove";
            this.tsbApprove.Size = new System.Drawing.Size(68, 22);
            this.tsbApprove.Text = "&Approve";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbAdd
            // 
            this.tsbAdd.Image = ((System.Drawing.Image)(resources.GetObject("tsbAdd.Image")));
            this.tsbAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbAdd.Name = "tsbAdd";
            this.tsbAdd.Size = new System.Drawing.Size(46, 22);
            this.tsbAdd.Text = "Add";
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbTools
            // 
            this.tsbTools.Image = ((System.Drawing.Image)(resources.GetObject("tsbTools.Image")));
            this.tsbTools.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbTools.Name = "tsbTools";
            this.tsbTools.Size = new System.Drawing.Size(64, 22);
            this.tsbTools.Text = "Tools";
            // 
            // tsbSeparatorGroup
            // 
            this.tsbSeparatorGroup.Name = "tsbSeparatorGroup";
            this.tsbSeparatorGroup.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbCurrentGroupName
            // 
            this.tsbCurrentGroupName.Name = "tsbCurrentGroupName";
            this.tsbCurrentGroupName.Size = new System.Drawing.Size(78, 22);
            this.tsbCurrentGroupName.Text = "toolStripLabel1";
            // 
            // WorkFlowControlBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.bTableLayoutPanel1);
            this.Name = "WorkFlowControlBase";
            this.Size = new System.Drawing.Size(558, 266);
            this.bTableLayoutPanel1.ResumeLayout(false);
            this.bTableLayoutPanel1.PerformLayout();
            this.toolstripApproval.ResumeLayout(false);
            this.toolstripApproval.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Setup-mode interaction: pressing on a node starts creating a link that begins and ends
        /// on that node. Pressing anywhere else, or any press while read-only, starts nothing.
        /// </summary>
        public class ApprovalBehavior : MindFusion.Diagramming.WinForms.Behaviors.BehaviorBase
        {

            /// <summary>
            /// Set by SetReadOnly and read by OnDiagramKeyDown to ignore the Delete key.
            /// </summary>
            public bool ReadOnly = false;

            public ApprovalBehavior(MindFusion.Diagramming.WinForms.DiagramView diagramView)
                : base(diagramView) { }

            public override MindFusion.Diagramming.InteractionState StartDraw(System.Drawing.PointF point)
            {
                if (ReadOnly)
                    return null;
                MindFusion.Diagramming.DiagramItem item = DiagramView.Diagram.GetItemAt(point, false);
                if (item != null && item is MindFusion.Diagramming.DiagramNode)
                {
                    // The new link's origin and destination are both the pressed node. A release
                    // on the same node reaches CreateLinkBetweenNodes as a self-link, which is
                    // ignored.
                    return new MindFusion.Diagramming.InteractionState(new MindFusion.Diagramming.DiagramLink(Diagram, item as MindFusion.Diagramming.DiagramNode, item as MindFusion.Diagramming.DiagramNode), 0, MindFusion.Diagramming.Action.Create);
                }
                return null;
            }

            /// <summary>
            /// Always reports the arrow cursor and never starts an interaction from hovering. The
            /// arrow cursor is what approvalControl_MouseMove requires before it shows tips.
            /// </summary>
            public override MindFusion.Diagramming.CursorHint SetMouseCursor(System.Drawing.PointF point, out bool startInteraction)
            {
                startInteraction = false;
                return MindFusion.Diagramming.CursorHint.Arrow;
            }

        }
    }
}
