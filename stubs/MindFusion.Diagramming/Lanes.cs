// Stand-in for MindFusion.Diagramming.Lanes: a lane grid of row and column headers laid over
// the diagram, each row one lane stacked from the top margin down.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using MindFusion.Drawing;

namespace MindFusion.Diagramming.Lanes
{
    public class Style
    {
        public MindFusion.Drawing.Brush BackgroundBrush { get; set; }
    }

    public class Header
    {
        public Header()
            : this(string.Empty)
        {
        }

        public Header(string title)
        {
            Title = title;
        }

        public string Title { get; set; }
        public float Width { get; set; } = 20;
        public float Height { get; set; } = 20;
        public Style Style { get; } = new Style();
    }

    public class Cell
    {
        public Style Style { get; } = new Style();
    }

    public class HeaderCollection : Collection<Header>
    {
    }

    public class Grid
    {
        private readonly Diagram _Diagram;
        private readonly Dictionary<KeyValuePair<Header, Header>, Cell> _Cells = new Dictionary<KeyValuePair<Header, Header>, Cell>();

        internal Grid(Diagram diagram)
        {
            _Diagram = diagram;
        }

        public HeaderCollection RowHeaders { get; } = new HeaderCollection();
        public HeaderCollection ColumnHeaders { get; } = new HeaderCollection();
        public float MinHeaderSize { get; set; }
        public bool HookHeaders { get; set; } = true;
        public bool HeadersOnTop { get; set; } = true;
        public bool AlignCells { get; set; } = true;
        public bool AllowResizeHeaders { get; set; } = true;
        public float LeftMargin { get; set; }
        public float TopMargin { get; set; }

        public int RowCount
        {
            get { return RowHeaders.Count; }
        }

        public int ColumnCount
        {
            get { return ColumnHeaders.Count; }
        }

        /// <summary>The row header at <paramref name="index"/>, or null past the last row.</summary>
        public Header GetRow(int index)
        {
            return index >= 0 && index < RowHeaders.Count ? RowHeaders[index] : null;
        }

        /// <summary>The cell where a column and a row meet; a null column stands for all columns.</summary>
        public Cell this[Header column, Header row]
        {
            get
            {
                KeyValuePair<Header, Header> key = new KeyValuePair<Header, Header>(column, row);
                Cell cell;
                if (!_Cells.TryGetValue(key, out cell))
                {
                    cell = new Cell();
                    _Cells[key] = cell;
                }
                return cell;
            }
        }

        internal Cell FindCell(Header row)
        {
            Cell cell;
            return _Cells.TryGetValue(new KeyValuePair<Header, Header>(null, row), out cell) ? cell : null;
        }

        /// <summary>The bounds of row <paramref name="index"/> across the diagram.</summary>
        public RectangleF GetRowBounds(int index)
        {
            float top = TopMargin;
            for (int i = 0; i < index; i++)
            {
                top += RowHeaders[i].Height;
            }
            return new RectangleF(LeftMargin, top, _Diagram.Bounds.Right - LeftMargin, RowHeaders[index].Height);
        }

        /// <summary>
        /// Finds the lane holding <paramref name="point"/> and returns its bounds in
        /// <paramref name="cell"/>; false when the point lies in no lane.
        /// </summary>
        public bool GetCellFromPoint(PointF point, ref RectangleF cell)
        {
            for (int i = 0; i < RowHeaders.Count; i++)
            {
                RectangleF bounds = GetRowBounds(i);
                if (point.Y >= bounds.Top && point.Y < bounds.Bottom)
                {
                    cell = bounds;
                    return true;
                }
            }
            return false;
        }
    }
}
