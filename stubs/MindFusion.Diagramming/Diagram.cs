// Stand-in for MindFusion.Diagramming: the diagram model (nodes, links, their collections,
// shapes, anchors, the factory and the diagram events) that the workflow screens of 004 build
// and query. Hit tests and bounds are computed; drawing is done by WinForms.DiagramView.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;
using MindFusion.Diagramming.Lanes;
using MindFusion.Diagramming.Routing;
using MindFusion.Layout;

namespace MindFusion.Diagramming
{
    public enum HandlesStyle { SquareHandles, InvisibleUnmovable, FixedSelection }
    public enum LinkTextStyle { Center, Follow, MiddleLeft, OverLongestSegment, Rotate }
    [Flags] public enum AdjustmentHandles { None = 0, Move = 1, ResizeHandles = 2, All = 3 }
    public enum ShowAnchors { Always, Auto, Never, Selected }
    public enum SnapToAnchor { Never, OnCreate, OnCreateOrModify }
    public enum ControlMouseAction { Pan, SelectNode }
    public enum DelKeyAction { None, DeleteSelectedItems }
    public enum ModifierKeyAction { None, Select, Pan }
    public enum Behavior { DoNothing, Modify, LinkShapes, Custom }
    public enum CursorHint { Arrow, Pointer, Move, DontAllow }
    public enum Action { Create, Modify }
    public enum MarkStyle { None, Cross, Circle, Rectangle }

    /// <summary>Kept on the diagram for shadow and emboss effects; the plain view draws none.</summary>
    public class EffectsProvider
    {
    }

    public class ArrowHead
    {
        public static readonly ArrowHead None = new ArrowHead();
        public static readonly ArrowHead PointerArrow = new ArrowHead();
    }

    /// <summary>A node outline given as points in percent (0-100) of the node's bounds.</summary>
    public class Shape
    {
        private readonly PointF[] _Outline;

        public Shape(string id, params PointF[] outline)
        {
            Id = id;
            _Outline = outline;
        }

        public string Id { get; private set; }

        public PointF[] GetOutline(RectangleF bounds)
        {
            PointF[] points = new PointF[_Outline.Length];
            for (int i = 0; i < points.Length; i++)
            {
                points[i] = new PointF(bounds.X + bounds.Width * _Outline[i].X / 100, bounds.Y + bounds.Height * _Outline[i].Y / 100);
            }
            return points;
        }
    }

    public static class Shapes
    {
        public static readonly Shape Rectangle = new Shape("Rectangle",
            new PointF(0, 0), new PointF(100, 0), new PointF(100, 100), new PointF(0, 100));
        public static readonly Shape Octagon = new Shape("Octagon",
            new PointF(30, 0), new PointF(70, 0), new PointF(100, 30), new PointF(100, 70),
            new PointF(70, 100), new PointF(30, 100), new PointF(0, 70), new PointF(0, 30));
        public static readonly Shape Arrow7 = new Shape("Arrow7",
            new PointF(0, 0), new PointF(75, 0), new PointF(100, 50), new PointF(75, 100), new PointF(0, 100));
    }

    public class AnchorPoint
    {
        public AnchorPoint(float x, float y, bool allowIncoming, bool allowOutgoing, MarkStyle markStyle)
        {
            X = x;
            Y = y;
            AllowIncoming = allowIncoming;
            AllowOutgoing = allowOutgoing;
            MarkStyle = markStyle;
        }

        public float X { get; private set; }
        public float Y { get; private set; }
        public bool AllowIncoming { get; private set; }
        public bool AllowOutgoing { get; private set; }
        public MarkStyle MarkStyle { get; private set; }
    }

    public class AnchorPattern
    {
        public AnchorPattern(AnchorPoint[] points)
        {
            Points = points;
        }

        public AnchorPoint[] Points { get; private set; }
    }

    /// <summary>Layout values keyed by trait; an unset trait reads as null.</summary>
    public class LayoutTraitCollection
    {
        private readonly Dictionary<FlowLayoutTraits, object> _Values = new Dictionary<FlowLayoutTraits, object>();

        public object this[FlowLayoutTraits trait]
        {
            get
            {
                object value;
                return _Values.TryGetValue(trait, out value) ? value : null;
            }
            set { _Values[trait] = value; }
        }
    }

    public abstract class DiagramItem
    {
        protected DiagramItem(Diagram parent)
        {
            Parent = parent;
        }

        public Diagram Parent { get; internal set; }
        public object Tag { get; set; }
        public string Text { get; set; } = string.Empty;
        public string ToolTip { get; set; } = string.Empty;
        public Font Font { get; set; } = new Font("Tahoma", 8f);
        public MindFusion.Drawing.Brush Brush { get; set; }
        public MindFusion.Drawing.Pen Pen { get; set; }
        public Color ShadowColor { get; set; }
        public bool Visible { get; set; } = true;
        public HandlesStyle HandlesStyle { get; set; }
        public LayoutTraitCollection LayoutTraits { get; } = new LayoutTraitCollection();

        /// <summary>Whether <paramref name="point"/> lies within <paramref name="threshold"/> of the item.</summary>
        public abstract bool ContainsPoint(PointF point, float threshold);
    }

    public class DiagramNode : DiagramItem
    {
        public DiagramNode(Diagram parent)
            : base(parent)
        {
        }

        public RectangleF Bounds { get; set; }
        public AdjustmentHandles EnabledHandles { get; set; } = AdjustmentHandles.All;
        public AnchorPattern AnchorPattern { get; set; }
        public DiagramLinkCollection IncomingLinks { get; } = new DiagramLinkCollection(null);
        public DiagramLinkCollection OutgoingLinks { get; } = new DiagramLinkCollection(null);

        /// <summary>
        /// ShapeNode inherits this bounding-box test, so a point in a corner of an Octagon's box
        /// still hits the node. MindFusion tests against the shape's outline.
        /// </summary>
        public override bool ContainsPoint(PointF point, float threshold)
        {
            RectangleF bounds = Bounds;
            bounds.Inflate(threshold, threshold);
            return bounds.Contains(point);
        }
    }

    public class ShapeNode : DiagramNode
    {
        public ShapeNode(Diagram parent)
            : base(parent)
        {
        }

        public Shape Shape { get; set; } = Shapes.Rectangle;
        public Color TextColor { get; set; } = Color.Black;
        public StringFormat TextFormat { get; } = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };
    }

    public class DiagramLink : DiagramItem
    {
        public DiagramLink(Diagram parent, DiagramNode origin, DiagramNode destination)
            : base(parent)
        {
            Origin = origin;
            Destination = destination;
        }

        public DiagramNode Origin { get; private set; }
        public DiagramNode Destination { get; private set; }
        public MindFusion.Drawing.Pen HeadPen { get; set; }
        public ArrowHead HeadShape { get; set; } = ArrowHead.PointerArrow;
        public float HeadShapeSize { get; set; } = 5;
        public LinkTextStyle TextStyle { get; set; }

        /// <summary>The route a layout set; empty means a straight line between the node centres.</summary>
        public List<PointF> ControlPoints { get; } = new List<PointF>();

        public List<PointF> GetPoints()
        {
            if (ControlPoints.Count >= 2)
            {
                return new List<PointF>(ControlPoints);
            }
            return new List<PointF> { Center(Origin.Bounds), Center(Destination.Bounds) };
        }

        private static PointF Center(RectangleF r)
        {
            return new PointF(r.X + r.Width / 2, r.Y + r.Height / 2);
        }

        public override bool ContainsPoint(PointF point, float threshold)
        {
            List<PointF> points = GetPoints();
            for (int i = 0; i < points.Count - 1; i++)
            {
                if (DistanceToSegment(point, points[i], points[i + 1]) <= threshold)
                {
                    return true;
                }
            }
            return false;
        }

        private static double DistanceToSegment(PointF p, PointF a, PointF b)
        {
            double dx = b.X - a.X, dy = b.Y - a.Y;
            double lengthSquared = dx * dx + dy * dy;
            double t = lengthSquared == 0 ? 0 : Math.Max(0, Math.Min(1, ((p.X - a.X) * dx + (p.Y - a.Y) * dy) / lengthSquared));
            double x = a.X + t * dx - p.X, y = a.Y + t * dy - p.Y;
            return Math.Sqrt(x * x + y * y);
        }
    }

    public class DiagramNodeCollection : Collection<DiagramNode>
    {
    }

    /// <summary>
    /// The links of a diagram or of a node. Removing a link from its diagram's collection also
    /// detaches it from its origin and destination.
    /// </summary>
    public class DiagramLinkCollection : Collection<DiagramLink>
    {
        private readonly Diagram _Owner;

        internal DiagramLinkCollection(Diagram owner)
        {
            _Owner = owner;
        }

        protected override void InsertItem(int index, DiagramLink item)
        {
            base.InsertItem(index, item);
            if (_Owner != null)
            {
                item.Origin.OutgoingLinks.Add(item);
                item.Destination.IncomingLinks.Add(item);
            }
        }

        protected override void RemoveItem(int index)
        {
            DiagramLink item = this[index];
            base.RemoveItem(index);
            if (_Owner != null)
            {
                item.Origin.OutgoingLinks.Remove(item);
                item.Destination.IncomingLinks.Remove(item);
            }
        }

        protected override void ClearItems()
        {
            while (Count > 0)
            {
                RemoveItem(Count - 1);
            }
        }
    }

    public class Factory
    {
        private readonly Diagram _Diagram;

        internal Factory(Diagram diagram)
        {
            _Diagram = diagram;
        }

        public ShapeNode CreateShapeNode(PointF location, SizeF size, Shape shape)
        {
            ShapeNode node = new ShapeNode(_Diagram) { Bounds = new RectangleF(location, size), Shape = shape };
            _Diagram.Nodes.Add(node);
            return node;
        }

        public DiagramLink CreateDiagramLink(DiagramNode origin, DiagramNode destination)
        {
            DiagramLink link = new DiagramLink(_Diagram, origin, destination);
            _Diagram.Links.Add(link);
            return link;
        }
    }

    public class InteractionState
    {
        public InteractionState(DiagramItem currentItem, int adjustmentHandle, Action action)
        {
            CurrentItem = currentItem;
            AdjustmentHandle = adjustmentHandle;
            Action = action;
        }

        public DiagramItem CurrentItem { get; private set; }
        public int AdjustmentHandle { get; private set; }
        public Action Action { get; private set; }
    }

    public class DiagramEventArgs : EventArgs
    {
        public DiagramEventArgs(MouseButtons mouseButton, PointF mousePosition)
        {
            MouseButton = mouseButton;
            MousePosition = mousePosition;
        }

        public MouseButtons MouseButton { get; private set; }
        public PointF MousePosition { get; private set; }
    }

    public class NodeEventArgs : DiagramEventArgs
    {
        public NodeEventArgs(DiagramNode node, MouseButtons mouseButton, PointF mousePosition)
            : base(mouseButton, mousePosition)
        {
            Node = node;
        }

        public DiagramNode Node { get; private set; }
    }

    public class LinkEventArgs : DiagramEventArgs
    {
        public LinkEventArgs(DiagramLink link, MouseButtons mouseButton, PointF mousePosition)
            : base(mouseButton, mousePosition)
        {
            Link = link;
        }

        public DiagramLink Link { get; private set; }
    }

    public class LinkValidationEventArgs : LinkEventArgs
    {
        public LinkValidationEventArgs(DiagramLink link, MouseButtons mouseButton, PointF mousePosition)
            : base(link, mouseButton, mousePosition)
        {
        }

        public bool Cancel { get; set; }
    }

    public class DrawLinkEventArgs : EventArgs
    {
        public DrawLinkEventArgs(Graphics graphics, DiagramLink link, List<PointF> points)
        {
            Graphics = graphics;
            Link = link;
            Points = points;
        }

        public Graphics Graphics { get; private set; }
        public DiagramLink Link { get; private set; }
        public List<PointF> Points { get; private set; }
    }

    public delegate void DiagramEventHandler(object sender, DiagramEventArgs e);
    public delegate void NodeEventHandler(object sender, NodeEventArgs e);
    public delegate void LinkEventHandler(object sender, LinkEventArgs e);
    public delegate void LinkValidationEventHandler(object sender, LinkValidationEventArgs e);
    public delegate void DrawLinkEventHandler(object sender, DrawLinkEventArgs e);

    public class Diagram : System.ComponentModel.Component
    {
        public Diagram()
        {
            Nodes = new DiagramNodeCollection();
            Links = new DiagramLinkCollection(this);
            Factory = new Factory(this);
            LaneGrid = new Grid(this);
        }

        public DiagramNodeCollection Nodes { get; private set; }
        public DiagramLinkCollection Links { get; private set; }
        public Factory Factory { get; private set; }
        public Grid LaneGrid { get; private set; }
        public RoutingOptions RoutingOptions { get; } = new RoutingOptions();
        public RectangleF Bounds { get; set; } = new RectangleF(0, 0, 210, 297);
        public bool EnableLanes { get; set; }
        /// <summary>
        /// AlignToGrid and the grid offsets are only stored here. MindFusion snaps nodes the user
        /// draws or moves to the grid when AlignToGrid is set.
        /// </summary>
        public bool AlignToGrid { get; set; }
        public float GridOffsetX { get; set; }
        public float GridOffsetY { get; set; }
        public MindFusion.Drawing.Brush BackBrush { get; set; } = new MindFusion.Drawing.SolidBrush(Color.White);
        public HandlesStyle LinkHandlesStyle { get; set; }
        public ShowAnchors ShowAnchors { get; set; }
        public bool ShowDisabledHandles { get; set; } = true;
        public SnapToAnchor SnapToAnchor { get; set; }
        public EffectsProvider EffectsProvider { get; set; }
        public bool EnableShadowEffects { get; set; }
        public bool EnableEmbossEffects { get; set; }

        public event DiagramEventHandler Clicked;
        public event NodeEventHandler NodeClicked;
        /// <summary>
        /// This stub never raises NodeCreated or NodeModified. MindFusion raises them after the
        /// user draws or changes a node.
        /// </summary>
        public event NodeEventHandler NodeCreated;
        public event NodeEventHandler NodeModified;
        public event LinkEventHandler LinkClicked;
        public event LinkEventHandler LinkCreated;
        public event LinkValidationEventHandler LinkCreating;
        public event DrawLinkEventHandler DrawLink;

        /// <summary>Removes every node and link; the lane grid stays.</summary>
        public void ClearAll()
        {
            Links.Clear();
            Nodes.Clear();
        }

        /// <summary>Sets Bounds to enclose every node and link with <paramref name="margin"/> on each side.</summary>
        public void ResizeToFitItems(float margin)
        {
            RectangleF? bounds = null;
            foreach (DiagramNode node in Nodes)
            {
                bounds = bounds == null ? node.Bounds : RectangleF.Union(bounds.Value, node.Bounds);
            }
            foreach (DiagramLink link in Links)
            {
                foreach (PointF point in link.GetPoints())
                {
                    RectangleF r = new RectangleF(point, SizeF.Empty);
                    bounds = bounds == null ? r : RectangleF.Union(bounds.Value, r);
                }
            }
            if (bounds != null)
            {
                RectangleF result = bounds.Value;
                result.Inflate(margin, margin);
                Bounds = result;
            }
        }

        public DiagramNode FindNode(object tag)
        {
            foreach (DiagramNode node in Nodes)
            {
                if (Equals(node.Tag, tag))
                {
                    return node;
                }
            }
            return null;
        }

        public DiagramLink FindLink(object tag)
        {
            foreach (DiagramLink link in Links)
            {
                if (Equals(link.Tag, tag))
                {
                    return link;
                }
            }
            return null;
        }

        /// <summary>The topmost visible node within <paramref name="threshold"/> of the point.</summary>
        public DiagramNode GetNodeAt(PointF point, float threshold)
        {
            for (int i = Nodes.Count - 1; i >= 0; i--)
            {
                if (Nodes[i].Visible && Nodes[i].ContainsPoint(point, threshold))
                {
                    return Nodes[i];
                }
            }
            return null;
        }

        /// <summary>
        /// excludeLocked is ignored, since items here have no lock. MindFusion leaves locked links
        /// out when it is true.
        /// </summary>
        public DiagramLink GetLinkAt(PointF point, float threshold, bool excludeLocked)
        {
            for (int i = Links.Count - 1; i >= 0; i--)
            {
                if (Links[i].Visible && Links[i].ContainsPoint(point, threshold))
                {
                    return Links[i];
                }
            }
            return null;
        }

        public DiagramItem GetItemAt(PointF point, bool excludeLocked)
        {
            return (DiagramItem)GetNodeAt(point, 0) ?? GetLinkAt(point, 1, excludeLocked);
        }

        internal void RaiseClicked(MouseButtons button, PointF point)
        {
            DiagramNode node = GetNodeAt(point, 0);
            DiagramLink link = node == null ? GetLinkAt(point, 1, false) : null;
            if (node != null)
            {
                if (NodeClicked != null) NodeClicked(this, new NodeEventArgs(node, button, point));
            }
            else if (link != null)
            {
                if (LinkClicked != null) LinkClicked(this, new LinkEventArgs(link, button, point));
            }
            else if (Clicked != null)
            {
                Clicked(this, new DiagramEventArgs(button, point));
            }
        }

        /// <summary>Adds a link the user drew, unless a LinkCreating handler cancels it.</summary>
        internal DiagramLink CreateUserLink(DiagramNode origin, DiagramNode destination, MouseButtons button, PointF point)
        {
            LinkValidationEventArgs validation = new LinkValidationEventArgs(new DiagramLink(this, origin, destination), button, point);
            if (LinkCreating != null) LinkCreating(this, validation);
            if (validation.Cancel)
            {
                return null;
            }
            DiagramLink link = Factory.CreateDiagramLink(origin, destination);
            if (LinkCreated != null) LinkCreated(this, new LinkEventArgs(link, button, point));
            return link;
        }

        internal void RaiseDrawLink(Graphics graphics, DiagramLink link, List<PointF> points)
        {
            if (DrawLink != null) DrawLink(this, new DrawLinkEventArgs(graphics, link, points));
        }
    }
}
