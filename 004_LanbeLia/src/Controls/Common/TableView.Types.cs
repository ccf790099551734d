using System;

namespace LanbeLia.Controls.Common
{
    public partial class TableView
    {
        /// <summary>What SetBlock does with the row it is given.</summary>
        public enum SetBlockType
        {
            /// <summary>Starts the block when none is open, else ends it.</summary>
            NextAppropriate,
            SetStart,
            /// <summary>The row menu's name for SetStart.</summary>
            StartBlock = SetStart,
            EndBlock,
            ClearBlock
        }

        /// <summary>Which records MarkRecords marks or unmarks.</summary>
        public enum MarkType
        {
            CurrentRecord,
            AllRecords,
            UnmarkAllRecords,
            Block,
            UnmarkBlock
        }

        /// <summary>Which records ShowCountOptions counts.</summary>
        public enum CountType
        {
            RecordsInBlock,
            MarkedRecords
        }
    }

    /// <summary>
    /// A request to go to the first or last record: handlers may move RowPosition, or set
    /// GoToRowHandled when they moved the view themselves.
    /// </summary>
    public class FirstLastEventArgs : EventArgs
    {
        public FirstLastEventArgs(int rowPosition)
        {
            RowPosition = rowPosition;
        }

        public int RowPosition { get; set; }

        public bool GoToRowHandled { get; set; }
    }
}
