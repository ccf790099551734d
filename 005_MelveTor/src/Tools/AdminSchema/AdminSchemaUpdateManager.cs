/*
 * Defines the update steps for the administration database schema and a base class that turns each
 * step into executed SQL. The manager returns every step as a list of update objects, and each
 * step's Run asks OnRun for SQL statements. Run then executes those statements one after another
 * on the schema helper's connection and transaction. Any exception is reported as a failed
 * ErrorCode naming the target version.
 */
using MelveTor.Data;
using MelveTor.DataBase;
using MelveTor.Tools.AdminSchema.Updates;
using MelveTor.Tools.SchemaTools;
using System;
using System.Collections.Generic;

namespace MelveTor.Tools.AdminSchema
{
  public class AdminSchemaUpdateManager : SchemaUpdateManager
  {
    #region c'tor
    public AdminSchemaUpdateManager(DatabaseConnectionInformation connectionInformation)
      : base(connectionInformation)
    {
    }
    #endregion c'tor

    #region Overrides
    /// <summary>
    /// Steps are added in ascending version order: 27 fixed classes first, then one generated
    /// object for each minor number in the shared range.
    /// </summary>
    public override List<SchemaUpdateObject> GetSchemaUpdateObjects()
    { // Define all updates here...
      List<SchemaUpdateObject> retVal = new List<SchemaUpdateObject>();

      retVal.Add(new AdminSchemaUpdate_00_01());
      retVal.Add(new AdminSchemaUpdate_00_02());
      retVal.Add(new AdminSchemaUpdate_00_03());
      retVal.Add(new AdminSchemaUpdate_00_04());
      retVal.Add(new AdminSchemaUpdate_00_05());
      retVal.Add(new AdminSchemaUpdate_00_06());
      retVal.Add(new AdminSchemaUpdate_00_07());
      retVal.Add(new AdminSchemaUpdate_00_08());
      retVal.Add(new AdminSchemaUpdate_00_09());
      retVal.Add(new AdminSchemaUpdate_00_10());
      retVal.Add(new AdminSchemaUpdate_00_11());
      retVal.Add(new AdminSchemaUpdate_00_12());
      retVal.Add(new AdminSchemaUpdate_00_13());
      retVal.Add(new AdminSchemaUpdate_00_14());
      retVal.Add(new AdminSchemaUpdate_00_15());
      retVal.Add(new AdminSchemaUpdate_00_16());
      retVal.Add(new AdminSchemaUpdate_00_17());
      retVal.Add(new AdminSchemaUpdate_00_18());
      retVal.Add(new AdminSchemaUpdate_00_19());
      retVal.Add(new AdminSchemaUpdate_00_20());
      retVal.Add(new AdminSchemaUpdate_00_21());
      retVal.Add(new AdminSchemaUpdate_00_22());
      retVal.Add(new AdminSchemaUpdate_00_23());
      retVal.Add(new AdminSchemaUpdate_00_24());
      retVal.Add(new AdminSchemaUpdate_00_25());
      retVal.Add(new AdminSchemaUpdate_00_26());
      retVal.Add(new AdminSchemaUpdate_00_27());
      // Both bounds are inclusive: if FirstMinorValue were 28 and LastMinorValue 30, three objects
      // (28, 29, 30) would be added; if the last value is below the first, none are.
      for (int minor = AdminSchemaUpdate_00_xx.FirstMinorValue; minor <= AdminSchemaUpdate_00_xx.LastMinorValue; minor++)
      {
        retVal.Add(new AdminSchemaUpdate_00_xx(minor));
      }

      return retVal;
    }
    #endregion Overrides
  }

  /// <summary>
  /// Subclasses override OnRun to append SQL text, and Run executes that text, so a subclass never
  /// touches the database directly.
  /// </summary>
  public class AdminSchemaUpdateObjectBase : SchemaUpdateObject
  {
    #region c'tor
    public AdminSchemaUpdateObjectBase(int major, int minor)
      : base(major, minor)
    {
    }
    #endregion c'tor

    public override ErrorCode Run(SchemaHelper schemaHelper)
    {
      ErrorCode retVal = new ErrorCode();

      try
      {
        var commands = new List<string>();

        OnRun(schemaHelper, commands);

        // One command object is reused for every statement and bound to the helper's transaction,
        // so all statements of this step share that transaction and the timeout set below.
        using (var databaseCommand = new MelveTor.Data.SqlClient.LorreviaCommand(schemaHelper.Connection.DBType, string.Empty, schemaHelper.Connection, schemaHelper.Transaction))
        {
          databaseCommand.CommandTimeout = 99999;

          // Statements run in list order; the first one that throws skips the rest and lands in
          // the catch.
          foreach (string command in commands)
          {
            databaseCommand.CommandText = command;
            databaseCommand.ExecuteNonQuery();
          }
        }
      }
      catch (Exception ex)
      {
        return new ErrorCode(false, "Unexpected error attempting to update Administration Database to version " + MajorVersion.ToString() + "." + MinorVersion.ToString() + ".\r\n\r\nDetails:  " + ExceptionTools.GetExceptionDetailsString(ex, (MelveTor.Licensing.ProgramLicense)null));
      }

      return retVal;
    }

    /// <summary>
    /// The default adds no statements, so Run executes nothing and returns the ErrorCode created at
    /// its start.
    /// </summary>
    protected virtual ErrorCode OnRun(SchemaHelper schemaHelper, List<string> commands)
    {
      return new ErrorCode(true);
    }
  }
}
