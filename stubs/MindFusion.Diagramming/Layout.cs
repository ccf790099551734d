// Stand-in for MindFusion.Layout and MindFusion.Diagramming.Layout: the layout traits items
// carry and a flow layout that routes each link orthogonally between its nodes.
using System.Collections.Generic;
using System.Drawing;
using MindFusion.Diagramming;

namespace MindFusion.Layout
{
    public enum FlowLayoutTraits
    {
        Lane,
        UserObject,
        GroupMask,
        FlowCategory
    }

    public enum LaneType
    {
        Row,
        Column
    }

    public enum PreferredRules
    {
        None,
        OrthogonalLayout
    }

    public class ConnectorRules
    {
        public bool HorizontalBendOrientation { get; set; } = true;
    }

    public class FlowLayoutRules
    {
        public PreferredRules PreferredRules { get; set; }

        public ConnectorRules ConnectorRules { get; } = new ConnectorRules();
    }
}

namespace MindFusion.Diagramming.Layout
{
    using MindFusion.Layout;

    public class FlowLayout
    {
        /// <summary>
        /// Arrange never reads ChangeLaneDimensions, AutoRoute, KeepGroupLayout, LaneType or
        /// PreferredRules in this stub, and it moves no nodes. MindFusion's flow layout places the
        /// nodes as well as the links.
        /// </summary>
        public bool ChangeLaneDimensions { get; set; } = true;
        public bool LinksBend { get; set; } = true;
        public bool AutoRoute { get; set; }
        public bool KeepGroupLayout { get; set; }
        public LaneType LaneType { get; set; }
        public FlowLayoutRules LayoutRules { get; } = new FlowLayoutRules();

        /// <summary>
        /// Nodes keep their places; each link leaves its origin's right side and enters its
        /// destination's left side, bending at the middle when LinksBend is set.
        /// </summary>
        public void Arrange(Diagram diagram)
        {
            foreach (DiagramLink link in diagram.Links)
            {
                RectangleF o = link.Origin.Bounds;
                RectangleF d = link.Destination.Bounds;
                PointF start = new PointF(o.Right, o.Top + o.Height / 2);
                PointF end = new PointF(d.Left, d.Top + d.Height / 2);
                if (d.Left < o.Right)
                {
                    start = new PointF(o.Left + o.Width / 2, d.Top > o.Top ? o.Bottom : o.Top);
                    end = new PointF(d.Left + d.Width / 2, d.Top > o.Top ? d.Top : d.Bottom);
                }
                List<PointF> points = new List<PointF> { start };
                if (LinksBend && start.Y != end.Y && start.X != end.X)
                {
                    if (LayoutRules.ConnectorRules.HorizontalBendOrientation)
                    {
                        float midY = (start.Y + end.Y) / 2;
                        points.Add(new PointF(start.X, midY));
                        points.Add(new PointF(end.X, midY));
                    }
                    else
                    {
                        float midX = (start.X + end.X) / 2;
                        points.Add(new PointF(midX, start.Y));
                        points.Add(new PointF(midX, end.Y));
                    }
                }
                points.Add(end);
                link.ControlPoints.Clear();
                link.ControlPoints.AddRange(points);
            }
        }
    }
}

namespace MindFusion.Diagramming.Routing
{
    public class RoutingOptions
    {
        public int CrossingCost { get; set; } = 100;
    }
}
