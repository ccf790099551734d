using System;
using System.Collections.Generic;
using System.Linq;
using MelveTor.Data;

namespace MelveTor.Reporting
{
    public class ReportRelatedDataTableFilter : ReportDataTableFilters
    {
        private readonly string _databaseTableName;
        private readonly List<DataRelationNode> _dataRelationNodes;

        public string DatabaseTableName
        {
            get { return _databaseTableName; }
        }

        public List<DataRelationNode> DataRelationNodes
        {
            get { return _dataRelationNodes; }
        }

        /// <summary>
        ///     Use this constructor if the table in the dataRelationNode parameter is the database
        ///     table name and the table is being included in the report.
        /// </summary>
        /// <param name="dataRelationNode">
        ///     The DataRelation, with DataTable, that links the current report table to the
        ///     frame on which this filter is being applied.
        /// </param>
        /// <param name="additionalDataRelationNodes">Additional DataTableNodes that are used to filter this data.</param>
        public ReportRelatedDataTableFilter(DataRelationNode dataRelationNode,
            params DataRelationNode[] additionalDataRelationNodes)
            : this(dataRelationNode, dataRelationNode.DataTable.TableName, additionalDataRelationNodes)
        {
        }

        /// <summary>
        ///     Contructor adds base dataRelationNode to the list and sets the databaseTableName used when building select.
        /// </summary>
        /// <param name="dataRelationNode">
        ///     The DataRelation, with DataTable, that links the current report table to the
        ///     frame on which this filter is being applied.
        /// </param>
        /// <param name="databaseTableName">
        ///     The name of the table in the database, this can differ from the displayed table name.
        /// </param>
        /// <param name="additionalDataRelationNodes">Additional DataTableNodes that are used to filter this data.</param>
        public ReportRelatedDataTableFilter(DataRelationNode dataRelationNode, string databaseTableName,
            params DataRelationNode[] additionalDataRelationNodes)
            : base(dataRelationNode.DataTable.TableName)
        {
            // The primary node comes first. Union drops duplicates, so an additional node equal to
            // the primary one is kept only once.
            _dataRelationNodes = dataRelationNode.SingleItemAsEnumerable().Union(additionalDataRelationNodes).ToList();
            _databaseTableName = databaseTableName;
        }
    }
}
