using System;
using MelveTor.Tools;
using System.Data;
using System.Linq;

namespace MelveTor.Data
{
    /// <summary>
    /// Holds the datarow for indexed object collections.
    /// </summary>
    public class IndexerObjectStore<T>
    {
        private DataRow _DataRow;
        /// <summary>
        /// The Datarow from the collected object.
        /// </summary>
        public DataRow DataRow
        {
            get { return _DataRow; }
        }

        private string _FieldPrefix;
        /// <summary>
        /// The prefix of the field name. ex: Taxpayer in Taxpayer_1. (Dash or underscore should be included in the prefix.)
        /// </summary>
        public string FieldPrefix
        {
            get { return _FieldPrefix; }
        }

        /// <summary>
        /// Field names are built as the prefix followed by the index text, so the prefix must
        /// include any separator.
        /// </summary>
        public IndexerObjectStore(string fieldPrefix, DataRow dataRow)
        {
            _DataRow = dataRow;
            _FieldPrefix = fieldPrefix;
        }
    }

    /// <summary>
    /// Handles the collected object indexer.
    /// 
    /// Field assumptions:
    /// Taxpayer_1
    /// Taxpayer_2
    /// 
    /// ex: 
    /// OneDimensionalIndexer<String> searchTextIndexer = new OneDimensionalIndexer<String>("Taxpayer_", dataRow);
    ///
    /// value = searchTextIndexer[1];
    /// </summary>
    public class OneDimensionalIndexer<T> : IndexerObjectStore<T>
    {
        
        /// <summary>
        /// Load a standard one dimensional indexer (parameters[, index])
        /// </summary>
        public OneDimensionalIndexer(string fieldPrefix, DataRow dataRow) : base(fieldPrefix, dataRow)
        {

        }

        /// <summary>
        /// When null, int.ToString(null) gives plain digits. With "00", Taxpayer_ and index 3 read
        /// "Taxpayer_03".
        /// </summary>
        private string format;
        /// <summary>
        /// Load an indexer whose index is written into the field name with the given format.
        /// </summary>
        public OneDimensionalIndexer(string fieldPrefix, DataRow dataRow, string format) : base(fieldPrefix, dataRow)
        {
            this.format = format;
        }

        /// <summary>
        /// When set, callers pass zero-based indexes against fields numbered from 1: index 0 reads
        /// "Taxpayer_1".
        /// </summary>
        private bool _OneBased;
        public bool OneBased
        {
            get { return _OneBased; }
            set { _OneBased = value; }
        }

        /// <summary>
        /// Get the value of the index.
        /// </summary>
        public T this[int index]
        {
            get
            {
                if(OneBased)
                    index = index + 1;

                // A field name missing from the row makes DataRow throw an ArgumentException.
                return this.DataRow[this.FieldPrefix + index.ToString(format)].ToType<T>();
            }
            set
            {
                if (OneBased)
                    index = index + 1;

                // Stores the value unconverted, and OneBased shifts the index the same way as in
                // get.
                this.DataRow[this.FieldPrefix + index.ToString(format)] = value;
            }
        }
    }

    /// <summary>
    /// Builds names like "Prefix1_2". Neither format nor OneBased is supported here.
    /// </summary>
    public class TwoDimensionalIndexer<T> : IndexerObjectStore<T>
    {

        public TwoDimensionalIndexer(string fieldPrefix, DataRow dataRow) : base(fieldPrefix, dataRow)
        {
        }

        /// <summary>
        /// Get the value of the index.
        /// </summary>
        public T this[int index1, int index2]
        {
            get
            {
                return this.DataRow[this.FieldPrefix + index1.ToString() + "_" + index2.ToString()].ToType<T>();
            }
            set
            {
                this.DataRow[this.FieldPrefix + index1.ToString() + "_" + index2.ToString()] = value;
            }
        }
    }

    public class ThreeDimensionalIndexer<T> : IndexerObjectStore<T>
    {

        public ThreeDimensionalIndexer(string fieldPrefix, DataRow dataRow) : base(fieldPrefix, dataRow)
        {
        }

        /// <summary>
        /// Get the value of the index.
        /// </summary>
        public T this[int index1, int index2, int index3]
        {
            get
            {
                // Builds names like "Prefix1_2_3" from the three indexes in order.
                return this.DataRow[this.FieldPrefix + index1.ToString() + "_" + index2.ToString() + "_" + index3.ToString()].ToType<T>();
            }
            set
            {
                this.DataRow[this.FieldPrefix + index1.ToString() + "_" + index2.ToString() + "_" + index3.ToString()] = value;
            }
        }
    }
}
