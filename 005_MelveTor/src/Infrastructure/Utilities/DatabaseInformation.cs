/*
 * Reads a SQL Server table's definition and turns it into text for generated migration-style code.
 * The DatabaseTableInformation constructor runs ProcessTable, which reads the result sets of
 * sp_help into Columns, Indexes and ForeignKeys. It then queries sys.foreign_keys for other tables
 * that reference this one, and FinalizeColumns fills in CLR types, zero-based ordinals and
 * defaults from a TOP 0 select and sp_columns. ColumnInformation, IndexInformation, ForeignKey and
 * ForeignKeyReferenceInformation hold that metadata, and each ColumnInformation keeps a back
 * reference to its table. BuildIndexStatements and ColumnInformation.BuildColumnStatement read the
 * loaded data afterwards to emit key, index and column declarations as strings.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using MelveTor.Data;
using MelveTor.Data.SqlClient;
using MelveTor.Tools;
using MelveTor.Validation;

namespace MelveTor.Infrastructure.Utilities
{
  /// <summary>
  /// Holds one table's metadata. All loading happens in the constructor, so building an instance
  /// runs every query against the database straight away.
  /// </summary>
  public class DatabaseTableInformation
  {
    /// <summary>
    /// Passed to every query this class runs: the sp_help and foreign key reads in ProcessTable,
    /// and both GetDataSet calls in FinalizeColumns.
    /// </summary>
    private readonly DatabaseConnectionInformation _connectionInformation;

    public string TableName { get; private set; }
    public string Schema { get; private set; }
    /// <summary>
    /// Gives a bracketed form such as [dbo].[Orders]. BuildIndexStatements compares it with
    /// ForeignKey.PrimaryKeyTableNameWithSchema, so both must format names the same way.
    /// </summary>
    public string TableNameWithSchema
    {
      get
      {
        return string.Format("[{0}].[{1}]", Schema, TableName);
      }
    }
    public List<ColumnInformation> Columns { get; private set; }
    /// <summary>
    /// Keyed by the zero-based ordinal set in FinalizeColumns. Only columns whose sp_columns owner
    /// matches Schema are added, and a repeated ordinal would make Add throw.
    /// </summary>
    public SortedDictionary<int, ColumnInformation> ColumnsByOrdinal { get; private set; }
    public List<IndexInformation> Indexes { get; private set; }
    public List<ForeignKey> ForeignKeys { get; private set; }

    /// <summary>
    /// Lazy cache for PrimaryKeyColumns. Once built it is never rebuilt, so a list read before
    /// Indexes is filled stays empty.
    /// </summary>
    private List<ColumnInformation> _primaryKeyColumns;
    public List<ColumnInformation> PrimaryKeyColumns
    {
      get
      {
        if (_primaryKeyColumns == null)
        {
          LoadPrimaryKeyColumns();
        }

        return _primaryKeyColumns;
      }
    }

    private void LoadPrimaryKeyColumns()
    {
      _primaryKeyColumns = new List<ColumnInformation>();

      // SingleOrDefault throws if more than one index is flagged as the primary key. When none is
      // flagged, the cached list stays empty.
      var primaryKeyIndex = Indexes.SingleOrDefault(i => i.IsPrimaryKey);
      if (primaryKeyIndex == null)
      {
        return;
      }

      _primaryKeyColumns.AddRange(primaryKeyIndex.Columns);
    }
    /// <summary>
    /// The collections are created before ProcessTable because every processing step adds into
    /// them. ProcessTable is virtual and is called here, so an override runs before a derived
    /// class's constructor body.
    /// </summary>
    public DatabaseTableInformation(DatabaseConnectionInformation connectionInformation, string tableName, string schema)
    {
      Guard.IsNotNull(connectionInformation, "connectionInformation");
      Guard.IsNotNullOrWhiteSpace(tableName, "tableName");
      Guard.IsNotNullOrWhiteSpace(schema, "schema");

      _connectionInformation = connectionInformation;
      TableName = tableName;
      Schema = schema;
      Indexes = new List<IndexInformation>();
      Columns = new List<ColumnInformation>();
      ForeignKeys = new List<ForeignKey>();
      ColumnsByOrdinal = new SortedDictionary<int, ColumnInformation>();

      ProcessTable();
    }

    /// <summary>
    /// Doubles single quotes so the value can sit inside a '...' literal; O'Brien becomes O''Brien.
    /// Null passes through unchanged.
    /// </summary>
    private static string EscapeSqlLiteral(string value)
    {
      return value == null ? value : value.Replace("'", "''");
    }

    /// <summary>
    /// Doubles closing brackets so the value can sit inside [...]; a]b becomes a]]b. Null passes
    /// through unchanged.
    /// </summary>
    private static string EscapeSqlIdentifier(string value)
    {
      return value == null ? value : value.Replace("]", "]]");
    }

    /// <summary>
    /// Joins the FixedColumnName of each primary key column with "." in index order, so keys on Id
    /// and LineNo give "Id.LineNo". Returns an empty string when there is no primary key.
    /// </summary>
    public string GetPrimaryKeyColumnName()
    {
      var primaryKeyIndex = Indexes.SingleOrDefault( i => i.IsPrimaryKey);
      if (primaryKeyIndex == null)
      {
        return string.Empty;
      }

      var parts = new List<string>();
      primaryKeyIndex.Columns.ForEach(c =>
        {
          parts.Add(c.FixedColumnName);
        });

      return string.Join(".", parts.ToArray());
    }

    /// <summary>
    /// Builds one Table_Column part per column joined by ".", for example
    /// Orders_CustomerId.Orders_ShipId. BuildIndexStatements uses these keys to spot indexes that
    /// are already covered.
    /// </summary>
    private string BuildColumnsKey(List<ColumnInformation> columns)
    {
      var parts = new List<string>();
      foreach (var col in columns)
      {
        parts.Add(string.Format("{0}_{1}", col.Table.TableName, col.ColumnName));
      }

      return string.Join(".", parts.ToArray());
    }

    /// <summary>
    /// For a single column this gives the same text BuildColumnsKey gives for a one-column list on
    /// the same table. That match is how a foreign key column suppresses a separate single-column
    /// index on it.
    /// </summary>
    private string BuildColumnKey(string table, string column)
    {
      return string.Format("{0}_{1}", table, column);
    }

    /// <summary>
    /// Emits the primary key first, then the foreign keys, then the remaining indexes, as one
    /// chained block. The tables list must contain every table named by ForeignKeys; otherwise the
    /// lookup returns null and dereferencing it throws.
    /// </summary>
    public string BuildIndexStatements(List<DatabaseTableInformation> tables)
    {
      var statements = new List<string>();
      var usedIndexes = new List<string>();

      var primaryIndex = Indexes.SingleOrDefault(i => i.IsPrimaryKey);
      if (primaryIndex != null)
      {
        usedIndexes.Add(BuildColumnsKey(primaryIndex.Columns));
        statements.Add(CreateIndexStatement(primaryIndex, "PrimaryKey"));
      }

      foreach (var fk in ForeignKeys)
      {
        // The key is registered before the statement is built, so a later one-column index on this
        // foreign key column is skipped.
        var key = BuildColumnKey(TableName, fk.ForeignKeyColumnName);
        usedIndexes.Add(key);
        var thisColumn = Columns.SingleOrDefault(c => c.ColumnName == fk.ForeignKeyColumnName);
        // The referenced table is matched on its bracketed schema and name, then its column is
        // matched by exact name.
        var relationshipColumn = tables.SingleOrDefault(t => t.TableNameWithSchema == fk.PrimaryKeyTableNameWithSchema).Columns
          .SingleOrDefault(c => c.ColumnName == fk.PrimaryKeyColumnName);

        var builder = string.Empty;

        // builder is empty, so the output reads, for example, "ForeignKey( Tables.Customers,
        // Tables.Customers_PrimaryKey, t => t.CustomerId, cascadeDelete: true )".
        var tmpStatement = string.Format("ForeignKey( {0}Tables.{1}, {0}Tables.{1}_PrimaryKey, t => t.{2}", builder,
                                      relationshipColumn.Table.TableName, thisColumn.FixedColumnName);
        if (fk.CascadeDelete)
        {
          tmpStatement += ", cascadeDelete: true";
        }
        if (fk.CascadeUpdate)
        {
          tmpStatement += ", cascadeUpdate: true";
        }
        tmpStatement += " )";

        statements.Add(tmpStatement);
      }

      // An index is skipped when its key was already used by the primary key, a foreign key column
      // or an earlier index with the same columns. Any descending column switches the whole index
      // to IndexWithSort.
      foreach (var index in Indexes.Where(i => !i.IsPrimaryKey))
      {
        var key = BuildColumnsKey(index.Columns);
        if (!usedIndexes.Contains(key))
        {
          usedIndexes.Add(key);
          string indexMethod = "Index";
          if (index.Columns.Any(c => index.IsColumnAscending(c) == false))
          {
            indexMethod = "IndexWithSort";
          }
          statements.Add(CreateIndexStatement(index, indexMethod));
        }
      }

      // Every statement is preceded by a dot and separated by a newline and a tab. Two statements
      // give "\t.PrimaryKey(t => t.Id)\r\n\t.Index(t => t.Name)", and none give just "\t".
      return string.Format( "\t{0}{1}",
        statements.Count > 0 ? "." : "",
        string.Join("\r\n\t.", statements.ToArray()));
    }

    /// <summary>
    /// Formats one index as a call named by indexType. The index must have at least one column,
    /// because the single-column branches read indexValues[0].
    /// </summary>
    private string CreateIndexStatement(IndexInformation indexInformation, string indexType)
    {
      var indexValues = new List<string>();
      foreach (var column in indexInformation.Columns)
      {
        if (indexType == "IndexWithSort")
        {
          indexValues.Add(string.Format("config.Add( t => t.{0}, ListSortDirection.{1} )",
                                        column.FixedColumnName, indexInformation.IsColumnAscending(column) ? "Ascending" : "Descending"));
        }
        else
        {
          indexValues.Add(string.Format("t.{0}", column.FixedColumnName));
        }
      }

      var unique = string.Empty;
      // Uniqueness is left out for the primary key and stated only for other unique indexes.
      if (indexInformation.IsUnique && !indexInformation.IsPrimaryKey)
      {
        unique = ", unique: true";
      }

      var clustered = string.Empty;
      // Only a clustered non-key index is marked isClustered: true, and only a non-clustered
      // primary key is marked isClustered: false. All other cases add nothing.
      if (indexInformation.IsClustered && !indexInformation.IsPrimaryKey)
      {
        clustered = ", isClustered: true";
      }
      else if (!indexInformation.IsClustered && indexInformation.IsPrimaryKey)
      {
        clustered = ", isClustered: false";
      }

      if (indexType == "IndexWithSort")
      {
        if (indexValues.Count > 1)
        {
          // Sorted columns are joined with ";\n" inside braces, for example "IndexWithSort( config
          // => {config.Add( t => t.A, ListSortDirection.Ascending );\nconfig.Add( t => t.B,
          // ListSortDirection.Descending );}, unique: true)".
          return string.Format("{0}( config => {{{1};}}{2}{3})",
                               indexType, string.Join(";\n", indexValues.ToArray()), unique, clustered);
        }

        return string.Format("{0}( config => {1}{2}{3})",
                             indexType, indexValues[0], unique, clustered);
      }

      if (indexValues.Count > 1)
      {
        // Several columns become an anonymous type, "Index(t => new {t.A, t.B})", while one column
        // gives "Index(t => t.Name)".
        return string.Format("{0}(t => new {{{1}}}{2}{3})",
                             indexType, string.Join(", ", indexValues.ToArray()), unique, clustered);
      }

      return string.Format("{0}(t => {1}{2}{3})",
                           indexType, indexValues[0], unique, clustered);
    }

    public virtual void ProcessTable()
    {
      using (var conn = new LorreviaConnection(_connectionInformation))
      {
        conn.Open();
        using (
          var cmd = new LorreviaCommand(conn.DBType, string.Format("sp_help '{0}'", EscapeSqlLiteral(TableNameWithSchema)),
                                    conn))
        {
          using (var reader = cmd.ExecuteReader())
          {
            // The first sp_help result set is read through and its rows are discarded.
            ProcessSet1(reader);

            // Each later set is identified by the name of its first column: row 0 of the schema
            // table describes that column, and field 0 is its name. The reader only advances after
            // a match, so a missing set leaves the reader in place for the next check.
            reader.NextResult();
            if (reader.GetSchemaTable() != null)
            {
              if (Convert.ToString(reader.GetSchemaTable().Rows[0][0]) == "Column_name")
              {
                ProcessSet2(reader);
                reader.NextResult();
              }
            }

            if (reader.GetSchemaTable() != null)
            {
              if (Convert.ToString(reader.GetSchemaTable().Rows[0][0]) == "Identity")
              {
                ProcessSet3(reader);
                reader.NextResult();
              }
            }

            if (reader.GetSchemaTable() != null)
            {
              if (Convert.ToString(reader.GetSchemaTable().Rows[0][0]) == "RowGuidCol")
              {
                ProcessSet4(reader);
                reader.NextResult();
              }
            }

            if (reader.GetSchemaTable() != null)
            {
              if (Convert.ToString(reader.GetSchemaTable().Rows[0][0]) == "Data_located_on_filegroup")
              {
                ProcessSet5(reader);
                reader.NextResult();
              }
            }

            if (reader.GetSchemaTable() != null)
            {
              if (Convert.ToString(reader.GetSchemaTable().Rows[0][0]) == "index_name")
              {
                ProcessSet6(reader);
                reader.NextResult();
              }
            }

            if (reader.GetSchemaTable() != null)
            {
              if (Convert.ToString(reader.GetSchemaTable().Rows[0][0]) == "constraint_type")
              {
                ProcessSet7(reader);
                reader.NextResult();
              }
            }
          }
        }

        // Runs on the same open connection after the sp_help reader and command have been
        // disposed.
        ProcessForeignKeyReferences(conn);
      }

      // Runs after the connection is closed. It relies on Columns having been filled from sp_help.
      FinalizeColumns();
    }

    /// <summary>
    /// Lists, for each column of every foreign key in another table that points at this table, the
    /// referencing table, schema and column and the referenced column here. Each row is attached to
    /// the referenced column's ForeignKeyReferences.
    /// </summary>
    private void ProcessForeignKeyReferences(LorreviaConnection conn)
    {
      var sql = string.Format(
        @"SELECT f.name AS ForeignKey,
               OBJECT_NAME(f.parent_object_id) AS TableName,
               OBJECT_SCHEMA_NAME(f.parent_object_id) as SchemaName,
               COL_NAME(fc.parent_object_id, fc.parent_column_id) AS ColumnName,
               COL_NAME(fc.referenced_object_id, fc.referenced_column_id) AS ReferenceColumnName
               FROM sys.foreign_keys AS f
               INNER JOIN sys.foreign_key_columns AS fc
               ON f.OBJECT_ID = fc.constraint_object_id
               WHERE OBJECT_SCHEMA_NAME(f.referenced_object_id) = '{0}'
               AND OBJECT_NAME (f.referenced_object_id) ='{1}'",
        EscapeSqlLiteral(Schema), EscapeSqlLiteral(TableName));

      using (var cmd = new LorreviaCommand(conn.DBType, sql, conn))
      {
        using (var reader = cmd.ExecuteReader())
        {
          // Caches the last matched column so consecutive rows for the same referenced column skip
          // the lookup.
          ColumnInformation currentColumn = null;

          while (reader.Read())
          {
            var fkName = reader[0].ToType<string>();
            var writingTable = reader[1].ToType<string>();
            var writingSchema = reader[2].ToType<string>();
            var writingColumn = reader[3].ToType<string>();
            var referenceColumnName = reader[4].ToType<string>();

            if ( currentColumn == null || !currentColumn.ColumnName.EqualsIgnoreCase(referenceColumnName))
            {
              currentColumn = Columns.SingleOrDefault(c => c.ColumnName.EqualsIgnoreCase(referenceColumnName));
            }

            // The referenced column must exist in Columns; if the lookup finds nothing,
            // currentColumn is null and the Add throws.
            currentColumn.ForeignKeyReferences.Add(new ForeignKeyReferenceInformation
              {
                ColumnName = writingColumn, ForeignKeyName = fkName, SchemaName = writingSchema, TableName = writingTable
              });
          }
        }
      }
    }

    #region ProcessSets
    /// <summary>
    /// The do-while keeps calling Read until it returns false, which discards every row of this
    /// set.
    /// </summary>
    private void ProcessSet1(IDataReader reader)
    {
      do
      {
      } while (reader.Read());
    }
    /// <summary>
    /// Adds one column per row, so Columns follows sp_help's row order.
    /// </summary>
    private void ProcessSet2(IDataReader reader)
    {
      while (reader.Read())
      {
        Columns.Add( new ColumnInformation( this, reader) );
      }
    }
    /// <summary>
    /// Marks the column named in the Identity field and copies its seed and increment. A name that
    /// matches no column is ignored.
    /// </summary>
    private void ProcessSet3(IDataReader reader)
    {
      while (reader.Read())
      {
        var identityColumn = Convert.ToString(reader["Identity"]);
        var match = Columns.SingleOrDefault(c => c.ColumnName == identityColumn);
        if (match != null)
        {
          match.IsIdentity = true;
          match.IdentitySeed = Convert.ToInt32(reader["Seed"]);
          match.IdentityIncrement = Convert.ToInt32(reader["Increment"]);
        }
      }
    }
    /// <summary>
    /// Reads through the RowGuidCol set and discards its rows.
    /// </summary>
    private void ProcessSet4(IDataReader reader)
    {
      do
      {
      } while (reader.Read());
    }
    /// <summary>
    /// Reads through the filegroup set and discards its rows.
    /// </summary>
    private void ProcessSet5(IDataReader reader)
    {
      do
      {
      } while (reader.Read());
    }
    /// <summary>
    /// index_keys is a comma list with "(-)" marking descending columns. "Name, CreatedOn(-)" gives
    /// Name ascending and CreatedOn descending.
    /// </summary>
    private void ProcessSet6(IDataReader reader)
    {
      while (reader.Read())
      {
        var indexName = Convert.ToString(reader["index_name"]);
        var indexDescription = Convert.ToString(reader["index_description"]);
        var indexKeys = Convert.ToString(reader["index_keys"]);
        var info = new IndexInformation(indexName);

        var parts = indexKeys.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
        foreach (var part in parts)
        {
          var actualColumnName = part;
          var isDescending = false;
          if (part.EndsWith("(-)"))
          {
            isDescending = true;
            actualColumnName = part.Replace("(-)", string.Empty);
          }

          // Trim removes the space left after the comma split. First throws if no column has that
          // name.
          var match = Columns.First(c => c.ColumnName == actualColumnName.Trim());
          info.Columns.Add(match);

          if (isDescending)
          {
            info.SetColumnSort(match, isDescending);
          }

        }

        info.IsPrimaryKey = indexDescription.Contains("primary key");
        info.IsUnique = indexDescription.Contains("unique");
        // The extra test is needed because "nonclustered" also contains "clustered".
        info.IsClustered = indexDescription.Contains("clustered") && !indexDescription.Contains("nonclustered");

        Indexes.Add(info);
      }
    }
    /// <summary>
    /// Only FOREIGN KEY rows are used. Each one is followed by a row whose constraint_keys holds
    /// the referenced table and column, so the loop reads that row as well.
    /// </summary>
    private void ProcessSet7(IDataReader reader)
    {
      while (reader.Read())
      {
        var type = Convert.ToString(reader["constraint_type"]);
        if (type == "FOREIGN KEY")
        {
          var cascadeDelete = reader["delete_action"].ToType<string>() == "Cascade";
          var cascadeUpdate = reader["update_action"].ToType<string>() == "Cascade";
          var foreignKeyColumnName = reader["constraint_keys"].ToType<string>();
          var name = reader["constraint_name"].ToType<string>();

          // Moves onto the companion REFERENCES row, which the while loop therefore never sees on
          // its own.
          reader.Read();
          var primaryKey = reader["constraint_keys"].ToType<string>();
          // Keeps the text from the first "(" with the brackets removed. "REFERENCES Db.dbo.Orders
          // (Id)" gives "Id".
          var primaryKeyColumnName = primaryKey.Substring(primaryKey.IndexOf("(")).Replace(")", string.Empty).Replace("(", string.Empty).Trim();

          var primaryKeyTableName = string.Empty;
          var primaryKeyTableSchema = string.Empty;
          // With the same input, the split gives three parts. The last part, cut at "(" and
          // trimmed, gives "Orders", and the one before it gives the schema "dbo".
          var parts = primaryKey.Split('.');
          if (parts.Length >= 3)
          {
            primaryKeyTableName = parts[parts.Length - 1];
            primaryKeyTableName = primaryKeyTableName.Substring(0, primaryKeyTableName.IndexOf("(")).Trim();
            primaryKeyTableSchema = parts[parts.Length - 2];
          }

          // When there are fewer than three dot parts, the table name stays empty and the foreign
          // key is not recorded.
          if (!primaryKeyTableName.IsNullOrWhiteSpace())
          {
            ForeignKeys.Add(new ForeignKey
            {
              Name = name,
              ForeignKeyColumnName = foreignKeyColumnName,
              PrimaryKeyColumnName = primaryKeyColumnName,
              PrimaryKeyTableName = primaryKeyTableName,
              PrimaryKeyTableSchema = primaryKeyTableSchema,
              CascadeDelete = cascadeDelete,
              CascadeUpdate = cascadeUpdate
            });
          }
        }
      }
    }
    #endregion ProcessSets

    /// <summary>
    /// Fills in data types from an empty result set, then ordinals and defaults from sp_columns.
    /// Every column returned must already exist in Columns, or the null match throws.
    /// </summary>
    private void FinalizeColumns()
    {
      // TOP 0 returns no rows but still gives each column's CLR type.
      var ds = DataTools.GetDataSet(_connectionInformation, "SELECT TOP 0 * FROM " +
        string.Format("[{0}].[{1}]", EscapeSqlIdentifier(Schema), EscapeSqlIdentifier(TableName)));
      foreach (DataColumn col in ds.Tables[0].Columns)
      {
        var match = Columns.SingleOrDefault(c => c.ColumnName == col.ColumnName);
        match.DataType = col.DataType;
      }

      ds = DataTools.GetDataSet(_connectionInformation, string.Format("sp_columns '{0}'", EscapeSqlLiteral(TableName)));
      foreach (DataRow row in ds.Tables[0].Rows)
      {
        var owner = row["TABLE_OWNER"].ToType<string>();
        // sp_columns matches on table name only, so rows are kept only when the owner is this
        // table's schema.
        if (owner.EqualsIgnoreCase(Schema))
        {
          var colName = row["COLUMN_NAME"].ToType<string>();
          var match = Columns.SingleOrDefault(c => c.ColumnName == colName);

          // sp_columns counts from 1, so ORDINAL_POSITION 1 becomes ordinal 0.
          match.OrdinalPosition = row["ORDINAL_POSITION"].ToType<int>() - 1;
          ColumnsByOrdinal.Add(match.OrdinalPosition, match);

          if (row["COLUMN_DEF"] != DBNull.Value)
          {
            var defaultValue = row["COLUMN_DEF"].ToType<string>();
            if (!string.IsNullOrWhiteSpace(defaultValue))
            {
              defaultValue = FinalizeDefaultValue(match, defaultValue);
              match.ColumnDefault = defaultValue;
            }
          }
        }
      }
    }

    /// <summary>
    /// The first matching pattern wins. "((0))" gives "0", "(N'')" gives "String.Empty",
    /// "(getdate())" gives "getdate()", and other text is returned unchanged before the type checks
    /// below.
    /// </summary>
    private string FinalizeDefaultValue(ColumnInformation match, string defaultValue)
    {
      if (defaultValue.Contains("'0'") || defaultValue.Contains("(0)") ||
          defaultValue.Contains("'0.00'") || defaultValue.Contains("(0.00)"))
      {
        defaultValue = "0";
      }
      else if (defaultValue.Contains("'-1'") || defaultValue.Contains("(-1)"))
      {
        defaultValue = "-1";
      }
      else if (defaultValue.Contains("'1'") || defaultValue.Contains("(1)"))
      {
        defaultValue = "1";
      }
      else if (defaultValue.Contains("''"))
      {
        defaultValue = "String.Empty";
      }
      else if (defaultValue.ToLower().Contains("getdate()"))
      {
        defaultValue = "getdate()";
      }

      // A 0 or 1 default is dropped for DateTime and string columns, leaving an empty default.
      if (match.DataType == typeof(DateTime))
      {
        if (defaultValue == "0" || defaultValue == "1")
        {
          defaultValue = string.Empty;
        }
      }

      if (match.DataType == typeof(string))
      {
        if (defaultValue == "0" || defaultValue == "1")
        {
          defaultValue = string.Empty;
        }
      }

      if (match.DataType == typeof(bool))
      {
        if (defaultValue == "0" || defaultValue == "1")
        {
          // For bool columns, 0 or 1 is converted and written in lower case, as in "true" or
          // "false".
          defaultValue = defaultValue.ToType<bool>().ToString().ToLower();
        }
      }

      return defaultValue;
    }

  }

  /// <summary>
  /// One foreign key read from sp_help in ProcessSet7. The column names are stored as single
  /// strings.
  /// </summary>
  public class ForeignKey
  {
    public bool CascadeUpdate { get; set; }

    public bool CascadeDelete { get; set; }

    public string ForeignKeyColumnName { get; set; }

    public string PrimaryKeyColumnName { get; set; }
    
    public string PrimaryKeyTableName { get; set; }
    
    public string PrimaryKeyTableSchema { get; set; }
    
    /// <summary>
    /// Formatted the same way as DatabaseTableInformation.TableNameWithSchema so
    /// BuildIndexStatements can match the two.
    /// </summary>
    public string PrimaryKeyTableNameWithSchema
    {
      get
      {
        return string.Format("[{0}].[{1}]", PrimaryKeyTableSchema, PrimaryKeyTableName);
      }
    }

    public string Name { get; set; }
  }

  /// <summary>
  /// An index's columns in key order, plus a per-column sort direction.
  /// </summary>
  public class IndexInformation
  {
    public string IndexName { get; private set; }
    public List<ColumnInformation> Columns { get; private set; }
    public bool IsUnique { get; set; }
    public bool IsClustered { get; set; }

    /// <summary>
    /// Holds only the columns given a sort through SetColumnSort. Any column not present counts as
    /// ascending.
    /// </summary>
    private Dictionary<ColumnInformation, bool> _isColumnDescending = new Dictionary<ColumnInformation, bool>();

    public bool IsPrimaryKey { get; set; }
    
    public IndexInformation(string indexName)
    {
      IndexName = indexName;
      Columns = new List<ColumnInformation>();
    }

    /// <summary>
    /// Adds the column's direction or overwrites an existing one.
    /// </summary>
    public void SetColumnSort(ColumnInformation columnInformation, bool isDescending)
    {
      if (!_isColumnDescending.ContainsKey(columnInformation))
      {
        _isColumnDescending.Add(columnInformation, isDescending);
        return;
      }

      _isColumnDescending[columnInformation] = isDescending;
    }

    public bool IsColumnAscending(ColumnInformation columnInformation)
    {
      if (!_isColumnDescending.ContainsKey(columnInformation))
      {
        return true;
      }

      return !_isColumnDescending[columnInformation];
    }
  }

  /// <summary>
  /// One column's metadata, built from an sp_help column row and completed later by FinalizeColumns
  /// and ProcessSet3.
  /// </summary>
  public class ColumnInformation
  {
    public DatabaseTableInformation Table { get; private set; }
    public List<ForeignKeyReferenceInformation> ForeignKeyReferences { get; private set; }

    public int OrdinalPosition { get; set; }
    /// <summary>
    /// Upper-cases the first letter unless the name starts with po_, ro_ or wgt_, in which case it
    /// is lower-cased: customerId gives CustomerId. ColumnName must not be empty.
    /// </summary>
    public string FixedColumnName
    {
      get
      {
        var first = char.ToUpper(ColumnName[0]);
        if (ColumnName.StartsWith("po_") || ColumnName.StartsWith("ro_") || ColumnName.StartsWith("wgt_"))
        {
          first = char.ToLower(ColumnName[0]);
        }

        return first + ColumnName.Substring(1);
      }
    }
    public string ColumnName { get; private set; }
    public Type DataType { get; set; }
    public int MaxLength { get; set; }
    public int NumericPrecision { get; set; }
    public int NumericScale { get; set; }
    public string ColumnDefault { get; set; }
    public bool IsNullable { get; set; }
    public bool IsIdentity { get; set; }
    public int IdentitySeed { get; set; }
    public int IdentityIncrement { get; set; }
    public bool IsDateOnly { get; set; }
    public bool IsComputed { get; set; }

    public ColumnInformation(DatabaseTableInformation table, IDataReader reader)
    {
      Table = table;
      ColumnName = reader["Column_name"].ToType<string>();
      IsDateOnly = false;
      // Nullable is compared case-insensitively with "yes".
      IsNullable = reader["Nullable"].ToType<string>().ToLower() == "yes";
      MaxLength = reader["Length"].ToType<int>();
      // sp_help reports the length in bytes, and nchar and nvarchar use two bytes per character,
      // so Length 100 becomes 50. A non-positive length is left unchanged.
      if ((reader["Type"].ToType<string>().Equals("nchar") || reader["Type"].ToType<string>().Equals("nvarchar")) && MaxLength > 0)
      {
        MaxLength /= 2;
      }
      // text columns get MaxLength -1, and date columns are flagged IsDateOnly.
      if (reader["Type"].ToType<string>().Equals("text"))
      {
        MaxLength = -1;
      }
      else if (reader["Type"].ToType<string>().Equals("date"))
      {
        IsDateOnly = true;
      }

      int prec;
      // Prec and Scale are parsed with TryParse, so values that do not parse leave the properties
      // at 0.
      if (int.TryParse(reader["Prec"].ToType<string>(), out prec))
      {
        NumericPrecision = prec;
      }
      if (int.TryParse(reader["Scale"].ToType<string>(), out prec))
      {
        NumericScale = prec;
      }

      IsComputed = reader["Computed"].ToType<bool>();

      ForeignKeyReferences = new List<ForeignKeyReferenceInformation>();
    }

    public string BuildColumnStatement()
    {
      return BuildColumnStatement(FixedColumnName);
    }

    /// <summary>
    /// Produces one column declaration such as "Name = c.String(nullable: false, maxLength: 50,
    /// defaultValue: String.Empty)" for a required nvarchar(50) column with no default.
    /// </summary>
    public string BuildColumnStatement(string colName)
    {
      var nullable = IsNullable;
      var isIdentity = IsIdentity;
      var dt = DataType;
      var defaultValue = ColumnDefault;
      var maxLen = MaxLength;
      var precision = NumericPrecision;
      var scale = NumericScale;
      var computed = IsComputed;

      var isFK = false;
      var isIndex = false;

      // double is emitted as decimal(18,2).
      if (dt == typeof (double))
      {
        dt = typeof (decimal);
        precision = 18;
        scale = 2;
      }

      // Looks for a unique index made of this column alone.
      var index = Table.Indexes.FirstOrDefault(c => c.Columns.Count == 1 && c.Columns[0].ColumnName.EqualsIgnoreCase(colName) && c.IsUnique);
      if ( index != null)
      {
        isIndex = true;
      }

      var fk = Table.ForeignKeys.FirstOrDefault(c => c.ForeignKeyColumnName.EqualsIgnoreCase(colName));
      if (fk != null)
      {
        isFK = true;
      }

      // A column with no default, no identity and no foreign key gets a type default. Numeric
      // types except long get 0, strings get String.Empty and bools get false.
      if (defaultValue.IsNullOrWhiteSpace() && isIdentity == false && isFK == false)
      {
        if (dt.IsNumericType() && dt != typeof (long))
        {
          defaultValue = "0";
        }
        else if (dt == typeof (string))
        {
          defaultValue = "String.Empty";
        }
        else if (dt == typeof (bool))
        {
          defaultValue = "false";
        }
      }

      // Identity and foreign key columns never carry a default, even one read from the database.
      if (isIdentity || isFK)
      {
        defaultValue = string.Empty;
      }

      // A string with its own unique single-column index also drops its default.
      if (isIndex)
      {
        if (dt == typeof(string))
        {
          defaultValue = string.Empty;
        }
      }

      var values = new List<string>();
      if (!nullable)
      {
        values.Add("nullable: false");
      }

      if (isIdentity)
      {
        values.Add("identity: true");
      }

      if (dt == typeof (string) && maxLen > 0)
      {
        values.Add(string.Format("maxLength: {0}", maxLen));
      }

      if (dt == typeof (decimal))
      {
        values.Add(string.Format("precision: {0}", precision));
        values.Add(string.Format("scale: {0}", scale));
      }

      if (!defaultValue.IsNullOrWhiteSpace())
      {
        // Removes outer bracket pairs while the text is wrapped in doubled brackets, so
        // "((getdate()))" becomes "(getdate())".
        while (defaultValue.StartsWith("((") && defaultValue.EndsWith("))"))
        {
          defaultValue = defaultValue.Substring(1, defaultValue.Length - 2);
        }

        // Any default that mentions newid is replaced by "(newid())".
        if (defaultValue.ToLower().Contains("newid"))
        {
          defaultValue = "(newid())";
        }

        // Text containing a bracket is treated as SQL and quoted; anything else is written as a
        // code literal.
        if (defaultValue.Contains("("))
        {
          values.Add(string.Format("defaultValueSql: \"{0}\"", defaultValue));
        }
        else
        {
          values.Add(string.Format("defaultValue: {0}", defaultValue));
        }
      }

      // Takes the last dotted part of the type name, so "System.Int32" gives Int32, which maps to
      // Int, and "System.Byte[]" maps to Binary.
      var parts = dt.ToString().Split(new[] {'.'}, StringSplitOptions.RemoveEmptyEntries);
      var type = parts[parts.Length - 1];
      type = char.ToUpper(type[0]) + type.Substring(1);
      if (type == "Int32")
      {
        type = "Int";
      }
      else if (type == "Int64")
      {
        type = "Long";
      }
      else if (type == "Int16")
      {
        type = "Short";
      }
      else if (type == "Byte[]")
      {
        type = "Binary";
      }
      // Checks the stored DataType rather than dt, so date-only columns are emitted as Date.
      if (DataType == typeof (DateTime) && IsDateOnly)
      {
        type = "Date";
      }

      return string.Format("{0} = c.{1}({2})", colName, type, string.Join(", ", values.ToArray()));
    }
  }

  /// <summary>
  /// One column in another table whose foreign key points at a column of this table.
  /// ProcessForeignKeyReferences fills it in.
  /// </summary>
  public class ForeignKeyReferenceInformation
  {
    public string ForeignKeyName { get; set; }
    
    public string TableName { get; set; }
    
    public string SchemaName { get; set; }
    
    public string TableNameWithSchema
    {
      get
      {
        return string.Format("[{0}].[{1}]", SchemaName, TableName);
      }
    }
    
    public string ColumnName { get; set; }
  }
}
