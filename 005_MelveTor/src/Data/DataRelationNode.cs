/*
 * Models a path of tables linked by DataRelations as a chain of nodes, and turns that path into a
 * nested SQL IN-subquery filter. Each node pairs a DataTable with the relation that leads from it
 * to the table of NextDataRelationNode. DisplayText is built on first read by walking the links
 * and putting each later table name in front, so the last table in the chain comes first.
 * BuildWhereClause wraps the given condition in a subquery on the current table, then hands the
 * result to the next node. The innermost subquery therefore belongs to the first node.
 */
using MelveTor.Data.SqlClient;
using System.Data;

namespace MelveTor.Data
{
    public class DataRelationNode
    {
        private readonly DataRelation _dataRelation;
        private readonly DataTable _dataTable;
        /// <summary>
        /// Filled on the first read of DisplayText and reused after that.
        /// </summary>
        private string _displayText;
        private readonly DataRelationNode _nextDataRelationNode;

        public DataRelation DataRelation
        {
            get { return _dataRelation; }
        }

        public DataTable DataTable
        {
            get { return _dataTable; }
        }

        public string DisplayText
        {
            get
            {
                if (_displayText == null)
                {
                    _displayText = this.CreateDisplayText();
                }
                return _displayText;
            }
        }

        public DataRelationNode NextDataRelationNode
        {
            get { return _nextDataRelationNode; }
        }

        public DataRelationNode(DataTable dataTable, DataRelation dataRelation, DataRelationNode nextDataRelationNode)
        {
            _dataTable = dataTable;
            _dataRelation = dataRelation;
            _nextDataRelationNode = nextDataRelationNode;
        }

        /// <summary>
        /// Walks to the end of the chain, adding each table name in front of the text so far. A
        /// chain A then B then C gives "C.B.A"; a single node gives its own table name.
        /// </summary>
        private string CreateDisplayText()
        {
            string displayText = DataTable.TableName;
            DataRelationNode dataRelationNode = this;
            while (dataRelationNode.NextDataRelationNode != null)
            {
                dataRelationNode = dataRelationNode.NextDataRelationNode;
                displayText = string.Format("{0}.{1}", dataRelationNode.DataTable.TableName, displayText);
            }
            return displayText;
        }

        /// <summary>
        /// Compares table names only, so a relation whose child table has the same name as this
        /// table counts as child even if it is another DataTable instance.
        /// </summary>
        private bool CurrentTableIsChildTableInRelation()
        {
            return DataRelation.ChildTable.TableName == DataTable.TableName;
        }

        /// <summary>
        /// Only the first column of the relation is used, so for a multi-column relation the other
        /// columns play no part in the generated SQL.
        /// </summary>
        private DataColumn GetCurrentTablesColumnFromRelation()
        {
            if (!CurrentTableIsChildTableInRelation())
            {
                return DataRelation.ParentColumns[0];
            }
            return DataRelation.ChildColumns[0];
        }

        private DataColumn GetNextTablesColumnFromRelation()
        {
            if (!CurrentTableIsChildTableInRelation())
            {
                return DataRelation.ChildColumns[0];
            }
            return DataRelation.ParentColumns[0];
        }

        /// <summary>
        /// Get the database table name for the current relation node.
        /// </summary>
        public virtual string GetCurrentTablesDatabaseTableName()
        {
            return DataTable.TableName;
        }

        /// <summary>
        /// Get the database table name for the NEXT relation node.
        /// </summary>
        public virtual string GetNextTablesDatabaseTableName()
        {
            return this.GetNextTablesColumnFromRelation().Table.TableName;
        }

        /// <summary>
        /// Example: the current table Orders is the child of Customers through Orders.customerId =
        /// Customers.id. The output is Customers.id IN (SELECT Orders.customerId FROM Orders WHERE
        /// innerWhere), with names delimited by the provider.
        /// </summary>
        public string BuildWhereClause(LorreviaProvider provider, string innerWhere)
        {
            string output = string.Format("{0} IN (SELECT {1} FROM {2} WHERE {3})",
                provider.DelimitColumn(this.GetNextTablesDatabaseTableName(), GetNextTablesColumnFromRelation().ColumnName),
                provider.DelimitColumn(this.GetCurrentTablesDatabaseTableName(), GetCurrentTablesColumnFromRelation().ColumnName),
                provider.DelimitTable(this.GetCurrentTablesDatabaseTableName()), innerWhere);
            // The next node receives this output as its own inner condition and wraps it again.
            // The recursion stops at the last node, whose text becomes the full clause.
            if (this.NextDataRelationNode != null)
            {
                return NextDataRelationNode.BuildWhereClause(provider, output);
            }
            return output;
        }

        public override string ToString()
        {
            return this.DisplayText;
        }
    }
}
