/*
 * Builds a MindFusion diagram from one workflow group in a WorkFlowDataSet, putting each flow
 * level as a node in a lane (grid row) and each flow link as an arrow, then lays the nodes out and
 * colours them. GenerateDiagramFromDataSet clears the diagram, prepares the lane grid if needed,
 * creates nodes and links, and hands off to AutoArrange. AutoArrange places nodes in per-lane
 * slots, moves one End node to the right, recolours through ResetDiagramColors, routes links with
 * ArrangeLinks, and returns the final bounds. Nodes are tied back to data rows through their Tag
 * (the level id), and styling reads the Lane and UserObject layout traits set in CreateNode. The
 * DataSet and CurrentGroup must be set before generating, because every lookup goes through
 * DataSet.FlowLevels.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using MelveTor.Tools;
using MindFusion.Diagramming;
using MindFusion.Drawing;
using MindFusion.Diagramming.Lanes;
using System.Drawing.Text;
using MelveTor.WorkFlow;
using MindFusion.Layout;
using MindFusion.Diagramming.Layout;
using MindFusion.Diagramming.Routing;
using System.Data;
using System.Drawing;
using SolidBrush = MindFusion.Drawing.SolidBrush;
using Pen = MindFusion.Drawing.Pen;

namespace LanbeLia.WorkFlow
{
    /// <summary>
    /// Holds the target diagram, the data source and the style settings used by the build, layout
    /// and colouring methods below.
    /// </summary>
    public class WorkFlowDiagramDrawingTools
    {
        private Diagram _Diagram;
        private WorkFlowDataSet _DataSet;
        private WorkFlowDataSet.FlowGroupsRow _CurrentGroup;
        private WorkFlowTools _WorkFlowTools;

        /// <summary>
        /// When true and no current node is given, ResetDiagramColors highlights the first node in
        /// Diagram.Nodes as if it were current.
        /// </summary>
        private bool _SetupMode = false;

        /// <summary>
        /// Pen width for highlighted links: the current link and the links into and out of the
        /// current node. Standard links use the fixed 1.0 width of StandardLinkPen.
        /// </summary>
        public float LinkWidth = 1.0f;

        public Diagram Diagram
        {
            get
            {
                return this._Diagram;
            }
            set
            {
                if (this._Diagram == value)
                {
                    return;
                }

                this._Diagram = value;
            }
        }

        public WorkFlowDataSet DataSet
        {
            get
            {
                return this._DataSet;
            }
            set
            {
                if (this._DataSet == value)
                {
                    return;
                }

                this._DataSet = value;
            }
        }

        public WorkFlowDataSet.FlowGroupsRow CurrentGroup
        {
            get
            {
                return this._CurrentGroup;
            }
            set
            {
                if (this._CurrentGroup == value)
                {
                    return;
                }

                this._CurrentGroup = value;
            }
        }

        public WorkFlowTools WorkFlowTools
        {
            get
            {
                return this._WorkFlowTools;
            }
            set
            {
                if (this._WorkFlowTools == value)
                {
                    return;
                }

                this._WorkFlowTools = value;
            }
        }

        private int _RowHeight = 25;
        [DefaultValue(25)]
        public int RowHeight
        {
            // Returns the stored value minus 5 plus _NodeSpacingY. With the defaults these cancel
            // (25 - 5 + 5 = 25). A subclass with _NodeSpacingY = 10 would get 30 after storing 25.
            // The setter stores the raw value, so a read can differ from what was written.
            get { return _RowHeight - 5 + _NodeSpacingY; }
            set
            {
                if (_RowHeight == value) { return; }
                _RowHeight = value;
            }
        }

        /// <summary>
        /// Horizontal gap between neighbouring slots in a lane in AutoArrange. _NodeSpacingY feeds
        /// RowHeight and the Y of the End node.
        /// </summary>
        protected int _NodeSpacingX = 10;
        protected int _NodeSpacingY = 5;

        /// <summary>
        /// Hidden from designer serialization, so it is only set at run time.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool SetupMode
        {
            get { return this._SetupMode; }
            set { this._SetupMode = value; }
        }

        /// <summary>
        /// Assigns through the properties. These only store the values; no diagram work happens
        /// until GenerateDiagramFromDataSet.
        /// </summary>
        public WorkFlowDiagramDrawingTools(Diagram diagram,
            WorkFlowDataSet dataSet,
            WorkFlowDataSet.FlowGroupsRow currentGroup,
            WorkFlowTools workFlowTools
            )
        {
            Diagram = diagram;
            DataSet = dataSet;
            CurrentGroup = currentGroup;
            this.WorkFlowTools = workFlowTools;
        }

        /// <summary>
        /// Default styles. The same brush and pen instances are assigned to every matching node or
        /// link rather than copied.
        /// </summary>
        public ArrowHead StandardArrowHead = ArrowHead.PointerArrow;

        public SolidBrush StandardNodeBrush   = new SolidBrush(Color.LightGray);
        public Pen        StandardNodePen     = new Pen(Color.DarkGray);
        public SolidBrush UnusedNodeBrush     = new SolidBrush(Color.DarkGray);
        public Pen        UnusedNodePen       = new Pen(Color.DarkGray);
        public SolidBrush StartNodeBrush      = new SolidBrush(Color.LightGray);
        public Pen        StartNodePen        = new Pen(Color.DarkGreen);
        public SolidBrush EndNodeBrush        = new SolidBrush(Color.LightGray);
        public Pen        EndNodePen          = new Pen(Color.DarkGreen);
        public SolidBrush CurrentNodeBrush    = new SolidBrush(Color.LightPink);
        public Pen        CurrentNodePen      = new Pen(Color.LightPink);
        public SolidBrush AlreadyApprovedNodeBrush = new SolidBrush(Color.LightGreen);
        public Pen        AlreadyApprovedNodePen   = new Pen(Color.LightGreen);

        public SolidBrush StandardLinkBrush = new SolidBrush(Color.Black);
        public Pen        StandardLinkPen   = new Pen(Color.Black, 1.0f);

        /// <summary>
        /// Background for odd-numbered lanes (1, 3, ...), giving alternating row shading in
        /// InitializeLaneGrid.
        /// </summary>
        public SolidBrush RowBackgroundBrush = new SolidBrush(Color.LightBlue);

        /// <summary>
        /// Display role of a node, stored as a string in the node's UserObject layout trait and
        /// read back by ResetDiagramColors to pick colours.
        /// </summary>
        public enum NodeLogicID
        {
            Start,
            Action,
            Unused,
            End
        }

        public static class NodeLogicIDStrings
        {
            /// <summary>
            /// Order must match NodeLogicID, because GetString indexes this array by the enum's
            /// integer value.
            /// </summary>
            static string[] Values = new string[] { 
                "Start",
                "Action",
                "Unused",
                "End"
            };
            public static string GetString(NodeLogicID type)
            {
                // For example, End (value 3) returns Values[3], "End". A value cast from outside
                // 0..3 throws IndexOutOfRangeException.
                return Values[(int)type];
            }
            public static string[] GetArray()
            {
                // Returns the internal array itself, not a copy, so a caller that changes it also
                // changes what GetString returns.
                return Values;
            }
        }

        /// <summary>
        /// Plain value holder used by GenerateDiagramFromDataSet to gather a level's id, label,
        /// category, lane and role before CreateNode.
        /// </summary>
        public class WorkFlowNode
        {
            public long Id;
            public int Lane;
            public string Name;
            public WorkFlowTools.NodeCategory Type;
            public NodeLogicID LogicID;


            public WorkFlowNode(long id, string name, WorkFlowTools.NodeCategory type, int lane, NodeLogicID logicID)
            {
                this.Name = name;
                this.Type = type;
                this.LogicID = logicID;
                this.Lane = lane;
                this.Id = id;
            }
        }

        /// <summary>
        /// Rebuilds the diagram from scratch for CurrentGroup and returns the bounds from
        /// AutoArrange. The three ids select the link and nodes to highlight; null means none.
        /// </summary>
        public RectangleF GenerateDiagramFromDataSet(WorkFlowDataSet dataSet, RectangleF diagramBounds, long? currentLink, long? currentNode, long? currentRecordNode)
        {
            DataSet = dataSet;
            // Everything is cleared first, so nodes and links are created fresh and no earlier
            // item is reused.
            Diagram.ClearAll();

            Diagram.Bounds = diagramBounds;

            // The lane grid is built only once; later calls keep the existing rows.
            if (Diagram.LaneGrid.RowCount == 0) { InitializeLaneGrid(); }

            System.Collections.Generic.Dictionary<long, DiagramNode> nodes = new System.Collections.Generic.Dictionary<long, DiagramNode>();

            // The empty dictionary is unused on this path. Without a group the diagram stays empty
            // with the bounds just set.
            if (CurrentGroup == null) { return Diagram.Bounds; }
            var levels = CurrentGroup.GetFlowLevelsRows();
            // Levels are walked from last to first, so Diagram.Nodes holds them in reverse. Later
            // scans that run from the end of Diagram.Nodes therefore meet the earliest levels
            // first.
            for (int i = levels.Length -1 ; i >= 0; i--)
            {
                var level = levels[i];
                if (level.RowState == DataRowState.Deleted)
                {
                    continue;
                }

                NodeLogicID logicID = NodeLogicID.Action;
                WorkFlowTools.NodeCategory nodeType = (WorkFlowTools.NodeCategory)level.nodeCategory;
                // Only Start and End get their own role; every other category becomes Action.
                logicID = GetLogicIDFromNodeCategory(nodeType);
                string name = WorkFlowTools.GetLevelNameForDiagram(level);

                WorkFlowNode node = new WorkFlowNode(level.id, name, nodeType, level.flowRow, logicID);
                // The level's flowRow is used as the lane index. A level whose lane has no grid
                // row gets no node, and CreateNode returns null for it.
                var diagramNode = CreateNode(node.Id, node.Name, node.Lane, logicID, MindFusion.Diagramming.Shapes.Rectangle);
                if (diagramNode == null) { continue; }
                Shape shapeForNode = GetShapeForNode(diagramNode);
                ((ShapeNode)diagramNode).Shape = shapeForNode;
                // Keyed by level id so the links below can find their end nodes. A repeated id
                // would overwrite the earlier entry.
                nodes[level.id] = diagramNode;
            }

            var links = CurrentGroup.GetFlowLinksRows();
            foreach (var link in links)
            {
                if (link.RowState == DataRowState.Deleted)
                {
                    continue;
                }

                // Links are drawn only when both ends produced a node. Links to deleted levels or
                // to levels in missing lanes are dropped.
                if (nodes.ContainsKey(link.childFlowID) && nodes.ContainsKey(link.parentFlowID))
                {
                    var child = nodes[link.childFlowID];
                    var parent = nodes[link.parentFlowID];
                    CreateLink(link.id, parent, child, "MoveHorizontal");
                }
            }

            Diagram.ResizeToFitItems(5.0f);
            // Moves the resized bounds back to the origin, keeping the width and height from
            // ResizeToFitItems.
            Diagram.Bounds = new RectangleF(0, 0, Diagram.Bounds.Width, Diagram.Bounds.Height);

            return AutoArrange(currentLink, currentNode, currentRecordNode);
        }

        /// <summary>
        /// Lays nodes into left-to-right slots per lane in a chosen order, positions the End node
        /// after the widest lane, pins the first Action node to the left, applies colours and
        /// routes links. Returns bounds that start at the lane grid's margins.
        /// </summary>
        public RectangleF AutoArrange(long? currentLink, long? currentNode, long? currentRecordNode)
        {
            System.Diagnostics.Stopwatch sw = new System.Diagnostics.Stopwatch();
            sw.Start();
            // Each row header is a lane. counts[r] holds the next free slot in lane r, and
            // lookup[r] marks filled slots.
            var rows = GetRowHeaders();
            Dictionary<int, int> counts = new Dictionary<int, int>();
            for (int r = 0; r < rows.Count; r++)
            {
                counts[r] = 0;
            }

            var lookup = new Dictionary<int, Dictionary<int, int>>();
            for (int r = 0; r < rows.Count; r++)
            {
                lookup[r] = new Dictionary<int,int>();
            }


            // Exactly one Action node is put first in the order: the first one met scanning from
            // the end of Diagram.Nodes. Later Action nodes are not added to nodeOrder.
            List<int> nodeOrder = new List<int>();
            for (int i = Diagram.Nodes.Count - 1; i >= 0; i--) 
            {
                ShapeNode node = (ShapeNode)Diagram.Nodes[i];

                var level = DataSet.FlowLevels.FindByid(node.Tag.ToType<long>());
                if (level != null && level.nodeCategory == (int)WorkFlowTools.NodeCategory.Action)
                {
                    nodeOrder.Add(i); break;
                }
            }

            for (int i = Diagram.Nodes.Count - 1; i >= 0; i--)
            {
                ShapeNode node = (ShapeNode)Diagram.Nodes[i];

                var level = DataSet.FlowLevels.FindByid(node.Tag.ToType<long>());
                if (level == null)
                {
                    nodeOrder.Add(i);
                    continue;
                }

                // Adds nodes with no matching level and nodes of any category other than Action
                // and End, again scanning from the end. End nodes are placed separately below.
                if (level.nodeCategory != (int)WorkFlowTools.NodeCategory.Action && level.nodeCategory != (int)WorkFlowTools.NodeCategory.End)
                {
                    nodeOrder.Add(i);
                }
            }
   

            // Layout needs lane 0; without it the bounds are returned unchanged.
            if (Diagram.LaneGrid.GetRow(0) == null) { return Diagram.Bounds; }
            int rowheight = (int)Diagram.LaneGrid.GetRow(0).Height;
            // InitializeLaneGrid sets row header width to 0, so the first slot normally starts at
            // x = 5.
            int firstCol = (int)Diagram.LaneGrid.RowHeaders[0].Width + 5;
            int vOffset = 0 ;
            // Centres nodes vertically in a row, using the first node's height. With row height 25
            // and node height 15, vOffset = (25 - 15) / 2 = 5.
            if (nodeOrder.Count > 0) { vOffset = (int)(((rowheight - Diagram.Nodes[0].Bounds.Height)/2.0f)); }

            bool fixStart = true;
            int hOffset = 0;
            if (fixStart)
            {
                // Finds the lowest lane used by a visible ordered node. A lowest lane above 1
                // gives hOffset = -(lane - 1), for example lane 3 gives -2.
                int minIndex = Int32.MaxValue;
                foreach (int nodeIndex in nodeOrder)
                {
                    var node = (ShapeNode)Diagram.Nodes[nodeIndex];
                    
                    if (node.LayoutTraits[FlowLayoutTraits.Lane].ToType<int>() < minIndex && node.Visible)
                    {
                        minIndex = node.LayoutTraits[FlowLayoutTraits.Lane].ToType<int>();
                    }
                }
                if (minIndex > 1)
                {
                    hOffset = ((minIndex - 1) * -1);
                }
            }
            foreach (int nodeIndex in nodeOrder)
            {
                var node = (ShapeNode)Diagram.Nodes[nodeIndex];
                int laneNumber = (int)node.LayoutTraits[FlowLayoutTraits.Lane];
                // Reads counts before the skip below, so a lane outside 0..rows.Count-1 would
                // throw KeyNotFoundException even for a skipped node.
                int spaceNumber = counts[laneNumber] ;
                // Invisible nodes in lane 0 take no slot, so the next node in that lane moves into
                // their place.
                if (laneNumber == 0 && !node.Visible) {  continue; }
                lookup[laneNumber][spaceNumber] = 1;

                // Slot positions step by node width plus _NodeSpacingX. With firstCol 5 and width
                // 40, slots 0, 1 and 2 start at x = 5, 55 and 105. Lane 2 with row height 25 and
                // vOffset 5 puts y at 55.
                node.Bounds = new RectangleF(firstCol + spaceNumber*(node.Bounds.Width + _NodeSpacingX), rowheight*laneNumber + vOffset, node.Bounds.Width, node.Bounds.Height);
                counts[laneNumber] = spaceNumber + 1;
            }

            // Only the first End node found from the end of Diagram.Nodes is moved; the break
            // stops at it.
            for (int i = Diagram.Nodes.Count - 1; i >= 0; i--)
            {
                ShapeNode node = (ShapeNode)Diagram.Nodes[i];
                var level = DataSet.FlowLevels.FindByid(node.Tag.ToType<long>());
                if (level != null && level.nodeCategory == (int)WorkFlowTools.NodeCategory.End)
                {
                    int laneNumber = (int)node.LayoutTraits[FlowLayoutTraits.Lane];
                    // Takes the largest slot count over all lanes and steps back one, but not
                    // below 1. Counts {0:1, 1:3, 2:2} give max 3, then slot 2, so x = 5 + 2 * 50 =
                    // 105.
                    int spaceNumber = counts[laneNumber];
                    for (int l = 0; l < counts.Keys.Count; l++)
                    {
                        if (spaceNumber < counts[l]) { spaceNumber = counts[l]; }
                    }
                    spaceNumber = Math.Max(spaceNumber - 1, 1);
                    // Y uses _NodeSpacingY as the in-row offset here instead of vOffset.
                    node.Bounds = new RectangleF(firstCol + spaceNumber * (node.Bounds.Width + _NodeSpacingX), rowheight * laneNumber + _NodeSpacingY, node.Bounds.Width, node.Bounds.Height);
                    break;
                }
            }


            sw.Stop();

            // Scans forward here, unlike the earlier backward scans, and takes the first visible
            // Action node. Its X is then pinned to 5 while its lane Y is kept.
            DiagramNode startNode = null;
            foreach (DiagramNode node in Diagram.Nodes)
            {
                if (!node.Visible) { continue; }
                var level = DataSet.FlowLevels.FindByid(node.Tag.ToType<long>());
                if (level == null) { continue; }
                if (level.nodeCategory == (int)WorkFlowTools.NodeCategory.Action) { startNode = node; break; }
            }
            if (startNode != null)
            {
                startNode.Bounds = new RectangleF(5, startNode.Bounds.Y, startNode.Bounds.Width, startNode.Bounds.Height);
            }

            // Colouring runs before routing. It may itself call ArrangeLinks when node shapes
            // change, so links can be routed twice.
            ResetDiagramColors(currentLink, currentNode, currentRecordNode);

            ArrangeLinks();

            RectangleF bounds = new RectangleF();
            // Width becomes the rightmost node edge plus a 5-unit margin.
            foreach (DiagramNode node in Diagram.Nodes)
            {
                if (node.Bounds.X + node.Bounds.Width > bounds.Width) { bounds.Width = node.Bounds.X + node.Bounds.Width + 5; }

            }
            bounds.Height = vOffset * 2 + (rows.Count * rowheight);
            Diagram.ResizeToFitItems(5.0f);
            // Final bounds start at the lane grid's left and top margins (the top raised by 2).
            // Width comes from the node extent and height from the resized diagram.
            float xBounds = Diagram.LaneGrid.LeftMargin;
            float yBounds = Diagram.LaneGrid.TopMargin - 2;
            float wBounds = bounds.Width - Diagram.LaneGrid.LeftMargin;
            float hBounds = Diagram.Bounds.Height + 5 - Diagram.LaneGrid.TopMargin;
            var newbounds = new RectangleF(xBounds, yBounds, wBounds, hBounds);
            Diagram.Bounds = newbounds; 
            return newbounds;
        }

        /// <summary>
        /// Resets all link and node styles, then applies highlights. The current link is blue, and
        /// the current node is blue with red incoming and green outgoing links. The current-record
        /// node is pink, and other nodes are coloured by role.
        /// </summary>
        public void ResetDiagramColors(long? currentLink, long? currentNode, long? currentRecordNode)
        {
            foreach (DiagramLink link in Diagram.Links)
            {
                link.Brush = StandardLinkBrush;
                link.Pen = StandardLinkPen;
                link.HeadPen = new Pen(Color.Black);
                link.ShadowColor = Color.Transparent;
                link.HeadShape = StandardArrowHead;
                link.HeadShapeSize = 5.0f;
                // A null currentLink skips this; otherwise only the link whose Tag equals that id
                // is highlighted.
                if (currentLink != null)
                {
                    if (link.Tag.ToType<long>() == currentLink)
                    {
                        link.Brush = new SolidBrush(Color.CornflowerBlue);
                        link.Pen = new Pen(Color.DarkBlue, LinkWidth);
                        link.HeadPen = new Pen(Color.DarkBlue);
                    }
                }
            }

            // Shapes are recomputed from the data each time. Links are rerouted only if at least
            // one shape changed.
            bool restartArrange = false;
            foreach (DiagramNode node in Diagram.Nodes)
            {
                Shape newShape = GetShapeForNode(node);
                if (((ShapeNode)node).Shape != newShape)
                {
                    restartArrange = true;
                    ((ShapeNode)node).Shape = newShape;
                }
            }
            if (restartArrange) { ArrangeLinks(); }

            foreach (DiagramNode node in Diagram.Nodes)
            {
                // Once set here, currentNode keeps the first node's id for the rest of the loop,
                // so only that node gets the current-node styling.
                if (currentNode == null && SetupMode)
                {
                    currentNode = node.Tag.ToType<long>();
                }
                var level = DataSet.FlowLevels.FindByid(node.Tag.ToType<long>());
                if (currentNode != null)
                {
                    // Node links are restyled after the link pass above, so red and green here
                    // override the current-link blue on any shared link.
                    if (node.Tag.ToType<long>() == currentNode)
                    {
                        if (currentRecordNode == currentNode)
                        {
                            node.Brush = new SolidBrush(System.Drawing.Color.CornflowerBlue);
                            node.Pen = new Pen(Color.LightPink);
                        }
                        if (level != null && level.nodeCategory == (int)WorkFlowTools.NodeCategory.End)
                        {
                            node.Brush = new SolidBrush(System.Drawing.Color.CornflowerBlue);
                            node.Pen = new Pen(Color.LightGreen);
                        }
                        else
                        {
                            SolidBrush brush = null;
                            Pen pen = null;
                            if (brush == null) { brush = new SolidBrush(Color.CornflowerBlue); }
                            if (pen == null) { pen = new Pen(Color.DarkBlue); }
                            node.Brush = brush;
                            node.Pen = pen;

                        }
                        foreach (DiagramLink link in node.IncomingLinks)
                        {
                            link.Brush = new SolidBrush( System.Drawing.Color.Red);
                            link.Pen = new Pen(Color.DarkRed, LinkWidth);
                            link.HeadPen = new Pen(Color.DarkRed);
                        }

                        foreach (DiagramLink link in node.OutgoingLinks)
                        {
                            link.Brush = new SolidBrush(System.Drawing.Color.Green);
                            link.Pen = new Pen(Color.DarkGreen, LinkWidth);
                            link.HeadPen = new Pen(Color.DarkGreen);
                        }

                        // The current node skips the role-based colouring below.
                        continue;
                    }
                }

               // A null currentRecordNode matches nothing, so every other node falls through to
               // role colouring.
               if (node.Tag.ToType<long>() == currentRecordNode)
                {
                        node.Brush = CurrentNodeBrush ;
                        node.Pen = CurrentNodePen ;
                }
                else 
                {

                    // Compares against the role string set by CreateNode. Any unrecognised value
                    // gets the standard style.
                    string logicKey = node.LayoutTraits[FlowLayoutTraits.UserObject].ToString();
                    if (logicKey == NodeLogicIDStrings.GetString(NodeLogicID.Start))
                    {
                        node.Brush = StartNodeBrush;
                        node.Pen = StartNodePen;
                    }
                    else if (logicKey == NodeLogicIDStrings.GetString(NodeLogicID.End))
                    {
                        node.Brush = EndNodeBrush;
                        node.Pen = EndNodePen;

                    }
                    else if (logicKey == NodeLogicIDStrings.GetString(NodeLogicID.Unused))
                    {
                        node.Brush = UnusedNodeBrush;
                        node.Pen = UnusedNodePen;
                    }
                    else
                    {
                        SolidBrush brush = null;
                        Pen pen = null;
                        if (brush == null) { brush = StandardNodeBrush; }
                        if (pen == null) { pen = StandardNodePen; }
                        node.Brush = brush;
                        node.Pen = pen;
                    }
                }
            }
           
        }

        /// <summary>
        /// Creates a link with an empty label.
        /// </summary>
        public DiagramLink CreateLink(long id, DiagramNode origin, DiagramNode destination, string logicID)
        {
            return CreateLink(id, origin, destination, logicID, "");
        }

        /// <summary>
        /// Creates a link from origin to destination, keeps the id in Tag for matching in
        /// ResetDiagramColors, and stores logicID in the UserObject layout trait.
        /// </summary>
        public DiagramLink CreateLink(long id, DiagramNode origin, DiagramNode destination, string logicID, string label)
        {
            DiagramLink link = Diagram.Factory.CreateDiagramLink(origin, destination);
            link.LayoutTraits[FlowLayoutTraits.UserObject] = logicID;
            link.Text = logicID;
            link.Tag = id;
            link.Brush = StandardLinkBrush;
            link.Pen = StandardLinkPen;
            link.HeadPen = StandardLinkPen;
            link.HeadShape = StandardArrowHead;
            // Text is assigned last, so the label replaces logicID as the visible text.
            link.Text = label;
            link.TextStyle = LinkTextStyle.MiddleLeft;
            link.HandlesStyle = HandlesStyle.InvisibleUnmovable;
            return link;
        }

        /// <summary>
        /// Runs MindFusion's FlowLayout over the whole diagram with row lanes and orthogonal,
        /// bending, auto-routed links.
        /// </summary>
        public void ArrangeLinks()
        {
            FlowLayout fl = new FlowLayout();
            // Keeps the lane sizes set up in InitializeLaneGrid.
            fl.ChangeLaneDimensions = false;
            fl.LinksBend = true;
            fl.AutoRoute = true;
            fl.KeepGroupLayout = true;
            fl.LaneType = LaneType.Row;
            FlowLayoutRules rules = fl.LayoutRules;
            rules.PreferredRules = PreferredRules.OrthogonalLayout;
            rules.ConnectorRules.HorizontalBendOrientation = false;
            // A higher crossing cost makes the router prefer paths with fewer link crossings.
            Diagram.RoutingOptions.CrossingCost = 50;
            fl.Arrange(Diagram);
        }

        /// <summary>
        /// Maps Start to Start and End to End; every other category, including Action, gives
        /// Action. Unused is never returned here.
        /// </summary>
        public static NodeLogicID GetLogicIDFromNodeCategory(WorkFlowTools.NodeCategory nodeCategory)
        {
            NodeLogicID logicID = NodeLogicID.Action;
            if (nodeCategory == WorkFlowTools.NodeCategory.Start)
            {
                logicID = NodeLogicID.Start;
            }
            else if (nodeCategory == WorkFlowTools.NodeCategory.End)
            {
                logicID = NodeLogicID.End;
            }
            
            return logicID;
        }
        /// <summary>
        /// Builds the lane grid: one zero-height column header as wide as the diagram, and one row
        /// header per GetRowHeaders entry, each RowHeight tall. Odd rows are shaded.
        /// </summary>
        public void InitializeLaneGrid()
        {
            var grid = Diagram.LaneGrid;
            var columnHeaders = grid.ColumnHeaders;
            MindFusion.Diagramming.Lanes.Header header = new Header();
            header.Width = Diagram.Bounds.Width;
            columnHeaders.Add(header);
            grid.MinHeaderSize = 0;
            header.Height = 0;
            
            grid.MinHeaderSize = 0;
            grid.HookHeaders = false;
            grid.HeadersOnTop = false;
            grid.AlignCells = false;
            grid.AllowResizeHeaders = false;
            
            // Row headers are rebuilt from GetRowHeaders, so the row count always matches the lane
            // list used by AutoArrange.
            grid.RowHeaders.Clear();
            
            var rows = GetRowHeaders();
            for (int i = 0; i < rows.Count; i++)
            {
                MindFusion.Diagramming.Lanes.Header rhead = new Header(rows[i]);
                if (i % 2 == 1) { rhead.Style.BackgroundBrush = RowBackgroundBrush; }
                rhead.Height = RowHeight;
                grid.RowHeaders.Add(rhead);
                // Width is set to 0 after adding, so row headers take no horizontal space and
                // AutoArrange's first column starts at 5.
                rhead.Width = 0;
            
            }
            
            // Shades the grid cells of odd rows as well as their headers.
            for (int i = 0; i < rows.Count; i++)
            {
                Header rhead = grid.GetRow(i);
                if (i % 2 == 1)  {  grid[null, rhead].Style.BackgroundBrush  = RowBackgroundBrush; }
            
            }

            Diagram.EnableLanes = true;
            
            
            // Initial size is at least 50 by 50. One column and three rows give 1*4+20 = 24 and
            // 3*4+20 = 32, so both become 50.
            float w = (float)Math.Max(50, grid.ColumnCount * 4 + 20); float h = (float)Math.Max(50, grid.RowCount * 4 + 20);
            Diagram.Bounds = new RectangleF(0, 0, w, h);
            Diagram.AlignToGrid = true;
        }

        /// <summary>
        /// The default returns three unnamed lanes. Overrides set the number and titles of lanes,
        /// and node lanes must fall inside this count.
        /// </summary>
        public virtual List<string> GetRowHeaders()
        {
            List<string> rows = new List<string>();
            rows.Add("");
            rows.Add("");
            rows.Add("");
            return rows;
        }

        /// <summary>
        /// Creates a 40 by 15 node to the right of every existing node, in the row of the given
        /// lane. Returns null when that lane has no grid row.
        /// </summary>
        protected DiagramNode CreateNode(long id, string label, int laneNumber, NodeLogicID logicID, Shape shape)
        {
            if (Diagram.LaneGrid.GetRow(laneNumber) == null) { return null; }
            int height = (int)Diagram.LaneGrid.GetRow(laneNumber).Height;
            int offsetX = 0;
            int offsetY = (int)(height * laneNumber);

            // Moves past the rightmost existing node plus 5, so nodes ending at x = 45 put the new
            // node at x = 50.
            foreach (DiagramNode node in Diagram.Nodes)
            {
                if (offsetX < node.Bounds.X + node.Bounds.Width)
                {
                    offsetX = (int) (node.Bounds.X + node.Bounds.Width + 5);
                }
            }

            PointF point = new System.Drawing.PointF(offsetX, offsetY);
            SizeF size = new System.Drawing.SizeF(40, 15);

            ShapeNode newNode = Diagram.Factory.CreateShapeNode(point, size, shape);
            // Lane and role traits are read back by AutoArrange, ArrangeLinks and
            // ResetDiagramColors.
            newNode.LayoutTraits[FlowLayoutTraits.Lane] = laneNumber; 
            newNode.LayoutTraits[FlowLayoutTraits.UserObject] = NodeLogicIDStrings.GetString(logicID);
            newNode.Tag = id;
            newNode.Text = label;
            newNode.Brush = StandardNodeBrush;
            newNode.Pen = StandardNodePen;
            newNode.TextColor = System.Drawing.Color.Black;
            newNode.TextFormat.Alignment = System.Drawing.StringAlignment.Center;
            newNode.Font = new Font(newNode.Font.FontFamily, 8f, newNode.Font.Style);
            newNode.EnabledHandles = AdjustmentHandles.None;

            // Snaps the node's top to 4 units below the top of the grid cell at its starting
            // point.
            RectangleF bounds = newNode.Bounds;
            PointF p = new PointF(offsetX, offsetY);
            Grid grid = Diagram.LaneGrid;
            RectangleF rhead = RectangleF.Empty;
            grid.GetCellFromPoint(p, ref rhead);
            float en = GetPixel();
            bounds.Y = rhead.Y + 4 * en;
            newNode.Bounds = bounds;
            
            return newNode;
        }

        /// <summary>
        /// Picks the node shape from the level's category found through the Tag id. Start gives
        /// Arrow7, End and Action give Octagon, and anything else or a missing level gives
        /// Rectangle.
        /// </summary>
        private MindFusion.Diagramming.Shape GetShapeForNode(DiagramNode diagramNode)
        {
            Shape theShape = MindFusion.Diagramming.Shapes.Rectangle;
            var shapeNode = ((ShapeNode)diagramNode);
            var flowLevel = DataSet.FlowLevels.FindByid(shapeNode.Tag.ToType<long>());
            if (flowLevel == null)
            {
                return theShape;
            }
            
            if (flowLevel.nodeCategory == (int)WorkFlowTools.NodeCategory.Start)
            {
                theShape = MindFusion.Diagramming.Shapes.Arrow7;
            }
            else if (flowLevel.nodeCategory == (int)WorkFlowTools.NodeCategory.End)
            {
                theShape = MindFusion.Diagramming.Shapes.Octagon;
            }
            else if (flowLevel.nodeCategory == (int)WorkFlowTools.NodeCategory.Action)
            {
                theShape = MindFusion.Diagramming.Shapes.Octagon;
            }
            else
            {
                theShape = MindFusion.Diagramming.Shapes.Rectangle;
            }

            

            return theShape;
        }

        /// <summary>
        /// Scale factor for the 4-unit offset in CreateNode; it returns 1, so the offset is 4
        /// diagram units.
        /// </summary>
        private float GetPixel()
        {
            return 1f;
           
        }

    }
}
