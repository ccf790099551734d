// Stand-in for MindFusion.Diagramming.WinForms: a plain view that draws a diagram (lanes,
// nodes by their shape outlines, links with their arrow heads), zooms, scrolls, and turns mouse
// clicks into the diagram's click events and, under a custom behaviour, link drawing.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;
using MindFusion.Diagramming.WinForms.Behaviors;

namespace MindFusion.Diagramming.WinForms
{
    public class ModifierKeyActions
    {
        public ModifierKeyAction Control { get; set; } = ModifierKeyAction.Select;
        public ModifierKeyAction Shift { get; set; } = ModifierKeyAction.Select;
        public ModifierKeyAction Alt { get; set; } = ModifierKeyAction.Pan;
    }

    public class DiagramView : Control
    {
        private Diagram _Diagram;
        private float _ZoomFactor = 100;
        private PointF _Scroll;
        private DiagramNode _LinkOrigin;

        public DiagramView()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            HScrollBar = new HScrollBar { Dock = DockStyle.Bottom, Visible = false };
            VScrollBar = new VScrollBar { Dock = DockStyle.Right, Visible = false };
            HScrollBar.Scroll += delegate { _Scroll.X = Bounds0.X + HScrollBar.Value; Invalidate(); };
            VScrollBar.Scroll += delegate { _Scroll.Y = Bounds0.Y + VScrollBar.Value; Invalidate(); };
            Controls.Add(HScrollBar);
            Controls.Add(VScrollBar);
            Cursor = Cursors.Arrow;
        }

        public Diagram Diagram
        {
            get { return _Diagram; }
            set
            {
                _Diagram = value;
                Invalidate();
            }
        }

        /// <summary>
        /// The default LinkShapes does nothing in this stub: only Behavior.Custom with a
        /// CustomBehavior reacts to the mouse. In MindFusion, LinkShapes lets the user drag to draw
        /// shapes and links.
        /// </summary>
        public Behavior Behavior { get; set; } = Behavior.LinkShapes;
        public BehaviorBase CustomBehavior { get; set; }
        public SmoothingMode SmoothingMode { get; set; } = SmoothingMode.AntiAlias;
        public TextRenderingHint TextRenderingHint { get; set; }
        /// <summary>
        /// ModifierKeyActions, ShowToolTips, ControlMouseAction and DelKeyAction are stored but
        /// never read in this stub. MindFusion's view acts on them; for example, it deletes the
        /// selected items on the Delete key.
        /// </summary>
        public ModifierKeyActions ModifierKeyActions { get; } = new ModifierKeyActions();
        public bool ShowToolTips { get; set; } = true;
        public ControlMouseAction ControlMouseAction { get; set; }
        public DelKeyAction DelKeyAction { get; set; } = DelKeyAction.DeleteSelectedItems;
        public HScrollBar HScrollBar { get; private set; }
        public VScrollBar VScrollBar { get; private set; }

        public Cursor CurrentCursor
        {
            get { return Cursor; }
        }

        /// <summary>Zoom in percent; 100 draws one diagram unit as one pixel.</summary>
        public float ZoomFactor
        {
            get { return _ZoomFactor; }
            set
            {
                _ZoomFactor = Math.Max(1, value);
                UpdateScrollBars();
                Invalidate();
            }
        }

        private float Scale0
        {
            get { return _ZoomFactor / 100f; }
        }

        private RectangleF Bounds0
        {
            get { return _Diagram == null ? RectangleF.Empty : _Diagram.Bounds; }
        }

        public PointF ClientToDoc(Point point)
        {
            return new PointF(point.X / Scale0 + _Scroll.X, point.Y / Scale0 + _Scroll.Y);
        }

        public Point DocToClient(PointF point)
        {
            return Point.Round(new PointF((point.X - _Scroll.X) * Scale0, (point.Y - _Scroll.Y) * Scale0));
        }

        public void ZoomIn()
        {
            ZoomFactor = _ZoomFactor * 1.25f;
        }

        public void ZoomOut()
        {
            ZoomFactor = _ZoomFactor / 1.25f;
        }

        /// <summary>Zooms so that <paramref name="rect"/> fills the view, its top left corner at the view's.</summary>
        public void ZoomToRect(RectangleF rect)
        {
            if (rect.Width <= 0 || rect.Height <= 0 || ClientSize.Width <= 0 || ClientSize.Height <= 0)
            {
                return;
            }
            _Scroll = rect.Location;
            ZoomFactor = 100f * Math.Min(ClientSize.Width / rect.Width, ClientSize.Height / rect.Height);
        }

        private void UpdateScrollBars()
        {
            RectangleF bounds = Bounds0;
            int width = (int)Math.Ceiling(bounds.Width - ClientSize.Width / Scale0);
            int height = (int)Math.Ceiling(bounds.Height - ClientSize.Height / Scale0);
            HScrollBar.Visible = width > 0;
            VScrollBar.Visible = height > 0;
            if (width > 0)
            {
                HScrollBar.Maximum = width;
                HScrollBar.Value = Math.Max(0, Math.Min(width, (int)(_Scroll.X - bounds.X)));
            }
            if (height > 0)
            {
                VScrollBar.Maximum = height;
                VScrollBar.Value = Math.Max(0, Math.Min(height, (int)(_Scroll.Y - bounds.Y)));
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            UpdateScrollBars();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            _LinkOrigin = null;
            if (_Diagram == null || Behavior != Behavior.Custom || CustomBehavior == null || e.Button != MouseButtons.Left)
            {
                return;
            }
            InteractionState state = CustomBehavior.StartDraw(ClientToDoc(e.Location));
            if (state != null && state.Action == Action.Create && state.CurrentItem is DiagramLink)
            {
                _LinkOrigin = ((DiagramLink)state.CurrentItem).Origin;
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (Behavior == Behavior.Custom && CustomBehavior != null)
            {
                bool startInteraction;
                Cursor = CursorFor(CustomBehavior.SetMouseCursor(ClientToDoc(e.Location), out startInteraction));
            }
            base.OnMouseMove(e);
        }

        private static Cursor CursorFor(CursorHint hint)
        {
            switch (hint)
            {
                case CursorHint.Pointer: return Cursors.Hand;
                case CursorHint.Move: return Cursors.SizeAll;
                case CursorHint.DontAllow: return Cursors.No;
                default: return Cursors.Arrow;
            }
        }

        /// <summary>
        /// A press and release on one spot is a click; a drag started by the custom behaviour on
        /// a node and released over another node draws a link between them.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (_Diagram == null)
            {
                return;
            }
            PointF point = ClientToDoc(e.Location);
            DiagramNode origin = _LinkOrigin;
            _LinkOrigin = null;
            if (origin != null)
            {
                DiagramNode destination = _Diagram.GetNodeAt(point, 0);
                if (destination != null && destination != origin)
                {
                    _Diagram.CreateUserLink(origin, destination, e.Button, point);
                    Invalidate();
                    return;
                }
            }
            _Diagram.RaiseClicked(e.Button, point);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.Clear(BackColor);
            if (_Diagram == null)
            {
                return;
            }
            g.SmoothingMode = SmoothingMode;
            g.TextRenderingHint = TextRenderingHint;
            g.ScaleTransform(Scale0, Scale0);
            g.TranslateTransform(-_Scroll.X, -_Scroll.Y);
            using (System.Drawing.Brush back = _Diagram.BackBrush.CreateGdiBrush())
            {
                g.FillRectangle(back, _Diagram.Bounds);
            }
            if (_Diagram.EnableLanes)
            {
                DrawLanes(g);
            }
            foreach (DiagramLink link in _Diagram.Links)
            {
                if (link.Visible)
                {
                    DrawLink(g, link);
                }
            }
            foreach (DiagramNode node in _Diagram.Nodes)
            {
                if (node.Visible)
                {
                    DrawNode(g, node);
                }
            }
        }

        private void DrawLanes(Graphics g)
        {
            Lanes.Grid grid = _Diagram.LaneGrid;
            for (int i = 0; i < grid.RowCount; i++)
            {
                Lanes.Header row = grid.GetRow(i);
                Lanes.Cell cell = grid.FindCell(row);
                MindFusion.Drawing.Brush brush = cell != null && cell.Style.BackgroundBrush != null ? cell.Style.BackgroundBrush : row.Style.BackgroundBrush;
                if (brush != null)
                {
                    using (System.Drawing.Brush gdiBrush = brush.CreateGdiBrush())
                    {
                        g.FillRectangle(gdiBrush, grid.GetRowBounds(i));
                    }
                }
            }
        }

        private void DrawNode(Graphics g, DiagramNode node)
        {
            ShapeNode shapeNode = node as ShapeNode;
            PointF[] outline = shapeNode != null ? shapeNode.Shape.GetOutline(node.Bounds) : Shapes.Rectangle.GetOutline(node.Bounds);
            if (node.Brush != null)
            {
                using (System.Drawing.Brush brush = node.Brush.CreateGdiBrush())
                {
                    g.FillPolygon(brush, outline);
                }
            }
            using (System.Drawing.Pen pen = node.Pen != null ? node.Pen.CreateGdiPen() : new System.Drawing.Pen(Color.Black))
            {
                g.DrawPolygon(pen, outline);
            }
            if (!string.IsNullOrEmpty(node.Text))
            {
                using (System.Drawing.Brush text = new System.Drawing.SolidBrush(shapeNode != null ? shapeNode.TextColor : Color.Black))
                {
                    g.DrawString(node.Text, node.Font, text, node.Bounds, shapeNode != null ? shapeNode.TextFormat : StringFormat.GenericDefault);
                }
            }
        }

        private void DrawLink(Graphics g, DiagramLink link)
        {
            List<PointF> points = link.GetPoints();
            using (System.Drawing.Pen pen = link.Pen != null ? link.Pen.CreateGdiPen() : new System.Drawing.Pen(Color.Black))
            {
                g.DrawLines(pen, points.ToArray());
            }
            if (link.HeadShape != ArrowHead.None && points.Count >= 2)
            {
                PointF tip = points[points.Count - 1];
                PointF from = points[points.Count - 2];
                double angle = Math.Atan2(tip.Y - from.Y, tip.X - from.X);
                float size = link.HeadShapeSize;
                PointF[] head =
                {
                    tip,
                    new PointF(tip.X - size * (float)Math.Cos(angle - 0.45), tip.Y - size * (float)Math.Sin(angle - 0.45)),
                    new PointF(tip.X - size * (float)Math.Cos(angle + 0.45), tip.Y - size * (float)Math.Sin(angle + 0.45))
                };
                MindFusion.Drawing.Pen headPen = link.HeadPen ?? link.Pen;
                using (System.Drawing.Brush brush = new System.Drawing.SolidBrush(headPen != null ? headPen.Color : Color.Black))
                {
                    g.FillPolygon(brush, head);
                }
            }
            if (!string.IsNullOrEmpty(link.Text))
            {
                g.DrawString(link.Text, link.Font, Brushes.Black, points[0]);
            }
            link.Parent.RaiseDrawLink(g, link, points);
        }
    }
}

namespace MindFusion.Diagramming.WinForms.Behaviors
{
    /// <summary>A custom way of handling the mouse in a DiagramView.</summary>
    public abstract class BehaviorBase
    {
        protected BehaviorBase(DiagramView diagramView)
        {
            DiagramView = diagramView;
        }

        public DiagramView DiagramView { get; private set; }

        public Diagram Diagram
        {
            get { return DiagramView.Diagram; }
        }

        /// <summary>The interaction a press at <paramref name="point"/> starts, or null for none.</summary>
        public virtual InteractionState StartDraw(PointF point)
        {
            return null;
        }

        public virtual CursorHint SetMouseCursor(PointF point, out bool startInteraction)
        {
            startInteraction = false;
            return CursorHint.Arrow;
        }
    }
}
