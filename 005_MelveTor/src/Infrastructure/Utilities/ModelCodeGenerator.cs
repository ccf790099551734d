using MelveTor.Data.SqlClient;

namespace MelveTor.Infrastructure.Utilities {
    using Tools;
    using System;
    using System.Data;
    using Data;
    using System.IO;
    using Validation;

    using System.Text;
    using System.Collections.Generic;
    using System.Linq;
    using System.Data.SqlClient;

    /// <summary>
    /// Generates the code for each table in the database commissioned for this application.
    /// Each table will get a model that can be used to interact with that particular table.
    /// 
    /// This code should only ever be run from debug mode.
    /// This code will recreate the associated model of each table with the latest information.
    /// </summary>
    public class ModelCodeGenerator {
        private readonly DatabaseConnectionInformation _connectionInformation;
        private readonly string _modelNamespace;
        private readonly string _modelFileName;
        private readonly bool _outputToFlatPath;
        private readonly string _solutionDirectory;
        private readonly string _modelPath;
        private readonly string _projectDirectory;
        private readonly string _modelBaseClassName = "BusinessObjectBase";
        private readonly string _alternateModelBaseClassTypeLocation;
        private Func<string, ErrorCode> _checkoutFile;
        private Func<string, ErrorCode> _addFileToTfs;

        
        public static readonly string[] ColumnKeywords = {
                                                                "void", "class"
                                                         };

        /// <summary>
        /// Build a model generator for a specific database and define where you would like the models to be placed
        /// </summary>
        /// <param name="modelPath">Path to where the model (.cs) files are going to be produced in relation to the solutionDirectory</param>
        /// <param name="modelFileName">The name of the file that will be generated</param>
        /// <param name="connectionInformation">The information about the database you are provinding the generator ( ex, Requisitions or VendorDb )</param>
        /// <param name="alternateModelBaseClassName">Extends the class being produced with it's own base class</param>
        public ModelCodeGenerator(string solutionDirectory, string projectDirectory, string modelPath, string modelNamespace, string modelFileName, Func<string, ErrorCode> checkoutFile,Func<string, ErrorCode> addFileToTfs, DatabaseConnectionInformation connectionInformation, string alternateModelBaseClassName = null,string alternateModelBaseClassTypeLocation = null ) {
            Guard.IsNotNullOrWhiteSpace( solutionDirectory, "solutionDirectory" );
            Guard.IsNotNullOrWhiteSpace( projectDirectory, "projectDirectory" );
            Guard.IsNotNullOrWhiteSpace( modelNamespace, "modelNamespace" );
            Guard.IsNotNullOrWhiteSpace( modelFileName, "modelFileName" );
            Guard.IsNotNull( connectionInformation, "connectionInformation" );
            Guard.IsNotNullOrWhiteSpace(modelPath, "modelPath");

            _solutionDirectory = solutionDirectory;
            _projectDirectory = projectDirectory;
            _modelNamespace = modelNamespace;
            _modelFileName = modelFileName;
            _modelPath = modelPath;
            _checkoutFile = checkoutFile;
            _addFileToTfs = addFileToTfs;
            _connectionInformation = connectionInformation;
            _outputToFlatPath = checkoutFile == null;
            
            if(!alternateModelBaseClassName.IsNullOrWhiteSpace()) {
                _modelBaseClassName = alternateModelBaseClassName;
            }

            _alternateModelBaseClassTypeLocation = alternateModelBaseClassTypeLocation;
        }
        /// <summary>
        /// Run() should only be executed from debug mode
        /// </summary>
        public void Run() {

            //pull down the tables into a list of objects that can be used to produce the models.
            var tables =  DatabaseTableInformationBuilder.Build(_connectionInformation);

            //for each table that is out there, see if there is an equivalent class in the Models folder
            foreach (var table in tables) {

                var sb = new StringBuilder();
                AppendFileHeaderInformation(sb);
                AppendTableInformation(sb, table);
                AppendFileFooterInformation(sb);

                string applicationModelPath = GetApplicationModelPath(table.TableName);

                if (!File.Exists(applicationModelPath)) {
                    AddModelToProject(applicationModelPath);
                    AddFileToTfs(applicationModelPath);
                } else if (_checkoutFile != null) {
                    CheckoutFile(applicationModelPath);
                }
                File.WriteAllText(applicationModelPath, sb.ToString());

            }

        }

        #region GenerateCode

        private void AppendFileHeaderInformation(StringBuilder sb) {
            sb.AppendLine( "//------------------------------------------------------------------------------" );
            sb.AppendLine( "// <auto-generated>" );
            sb.AppendLine( "//    This code was generated from a template." );
            sb.AppendLine( "//" );
            sb.AppendLine( "//    Manual changes to this file may cause unexpected behavior in your application." );
            sb.AppendLine( "//    Manual changes to this file will be overwritten if the code is regenerated." );
            sb.AppendLine( "// </auto-generated>" );
            sb.AppendLine( "//------------------------------------------------------------------------------" );

            sb.AppendLine( "using System;" );
            sb.AppendLine( "using System.Data;" );
            sb.AppendLine( "using System.ComponentModel;" );
            sb.AppendLine( "using MelveTor.Infrastructure;" );
            sb.AppendLine( "using MelveTor.Infrastructure.PropertySynchronization;" );
            if( !_alternateModelBaseClassTypeLocation.IsNullOrWhiteSpace() )
                sb.AppendLine( "using {0};", _alternateModelBaseClassTypeLocation );

            sb.AppendLine( "" );
            sb.AppendLine( "namespace " + _modelNamespace );
            sb.AppendLine( "{" );
        }
        
        private void AppendTableInformation(StringBuilder sb, DatabaseTableInformation table) {
            
            sb.Append( string.Format( "   public partial class {0} : {1}<{0}>", table.TableName, _modelBaseClassName ) );
            sb.AppendLine();
            sb.AppendLine( "   {" );
            sb.AppendLine( "      #region Properties" );
            sb.AppendLine( "" );

            bool firstColumnFound = false;
            foreach (var column in table.Columns.Where(c => !c.ColumnName.EqualsIgnoreCase("id"))) {

                if (firstColumnFound) {
                    sb.AppendLine();
                }
                firstColumnFound = true;
                
                AppendColumnAsProperty( sb, column );
            }
            sb.AppendLine( "" );
            sb.AppendLine( "      #endregion" );

            // constructor
            sb.AppendLine( "" );
            sb.AppendLine( "      #region Constructor" );
            sb.AppendLine( "" );
            sb.AppendLine( "      public {0}( DataRow dataRow, bool attachDataRow = true ) : base( dataRow, attachDataRow )", table.TableName );
            sb.AppendLine( "      {" );
            sb.AppendLine( "      }" );
            sb.AppendLine( "" );
            sb.AppendLine( "      public {0}() : base()", table.TableName );
            sb.AppendLine( "      {" );
            sb.AppendLine( "      }" );
            sb.AppendLine( "" );
            sb.AppendLine( "      #endregion" );

            // equality implementation
            sb.AppendLine( "" );
            sb.AppendLine( "      #region Equality Operators" );
            sb.AppendLine( "" );
            sb.AppendLine( "      public static bool operator ==( {0} myObject1, {0} myObject2 )", table.TableName );
            sb.AppendLine( "      {" );
            sb.AppendLine( "         if( (object)myObject1 == null || ((object)myObject2) == null )" );
            sb.AppendLine( "            return Object.Equals( myObject1, myObject2 );" );
            sb.AppendLine( "" );
            sb.AppendLine( "         return myObject1.Equals( myObject2 );" );
            sb.AppendLine( "      }" );
            sb.AppendLine( "" );
            sb.AppendLine( "      public static bool operator !=( {0} myObject1, {0} myObject2 )", table.TableName );
            sb.AppendLine( "      {" );
            sb.AppendLine( "         if( myObject1 == null || myObject2 == null )" );
            sb.AppendLine( "            return !Object.Equals( myObject1, myObject2 );" );
            sb.AppendLine( "" );
            sb.AppendLine( "         return !(myObject1.Equals( myObject2 ));" );
            sb.AppendLine( "      }" );
            sb.AppendLine( "" );
            sb.AppendLine( "      public override bool Equals( object obj )" );
            sb.AppendLine( "      {" );
            sb.AppendLine( "         if ( obj == null || !( obj is {0} ) )", table.TableName );
            sb.AppendLine( "            return false;" );
            sb.AppendLine( "" );
            sb.AppendLine( "         return base.Equals( ({0})obj );", table.TableName );
            sb.AppendLine( "      }" );
            sb.AppendLine( "" );
            sb.AppendLine( "      public override int GetHashCode()" );
            sb.AppendLine( "      {" );
            sb.AppendLine( "         return this.Id.GetHashCode();" );
            sb.AppendLine( "      }" );
            sb.AppendLine( "" );
            sb.AppendLine( "      #endregion" );
            

            sb.AppendLine( "   }" );
        }

        private void AppendFileFooterInformation(StringBuilder sb) {
            sb.AppendLine("}");
        }

        private void AppendColumnAsProperty(StringBuilder sb, ColumnInformation column) {

            var propertyDefaults = AppendEntityClassAttributesAndGetDefaults(sb, column.Table,column);

            var massageColumnNameForPropertyName = MassageColumnNameForPropertyName(column.Table.TableName, column.ColumnName);
            var isIdColumn = massageColumnNameForPropertyName.Equals("Id");
            
            sb.AppendLine("      private {0} _{1} = {2};", propertyDefaults.DataType, column.ColumnName, propertyDefaults.DefaultValue);
            sb.AppendLine("      public {0}{1} {2}", isIdColumn ? "new " : "", propertyDefaults.DataType, massageColumnNameForPropertyName);
            sb.AppendLine("      {");
            sb.AppendLine("         get");
            sb.AppendLine("         {");
            
            sb.AppendLine("            return OnGetPropertyValue<{0}>( \"{1}\", _{1} );", propertyDefaults.DataType, column.ColumnName);

            sb.AppendLine("         }");
            sb.AppendLine("         set");
            sb.AppendLine("         {");

            sb.AppendLine("            OnBeforePropertyChanged( \"{0}\" );", column.ColumnName);
            sb.AppendLine("            OnPropertyValueSet( \"{0}\", value );", column.ColumnName);
            sb.AppendLine("            if( _{0} == value )", column.ColumnName);
            sb.AppendLine("               return;");
            sb.AppendLine("");
            var foo = String.Format("            OnPropertyChanged<{0}>( \"{1}\", _{1}, value );", propertyDefaults.DataType, column.ColumnName);
            sb.AppendLine(foo);
            sb.AppendLine("            _{0} = value;", column.ColumnName);

            sb.AppendLine("            OnPropertyChanged( new PropertyChangedEventArgs( \"{0}\" ) );", massageColumnNameForPropertyName);

            sb.AppendLine("            OnAfterPropertyChanged( \"{0}\" );", column.ColumnName);

            sb.AppendLine("         }");
            sb.AppendLine("      }");
        }

        private string MassageColumnNameForPropertyName(string tableName, string columnName) {
            return BusinessObjectBase.GetPropertyNameForColumnName(tableName, columnName);
        }

        
        private EntityPropertyValues AppendEntityClassAttributesAndGetDefaults(StringBuilder sb, DatabaseTableInformation table, ColumnInformation column) {

            var result = new EntityPropertyValues();


            var isFkQuery = table.ForeignKeys.Where(t => t.ForeignKeyColumnName == column.ColumnName);
            result.IsForeignKey = isFkQuery.Count() > 0;
            if (result.IsForeignKey) {
                result.ForeignKeyPrimaryKeyTableName =  isFkQuery.First().PrimaryKeyTableName;
                result.ForeignKeyPrimaryColumnName = isFkQuery.First().PrimaryKeyColumnName;
                result.ForeignKeyPrimarySchema = isFkQuery.First().PrimaryKeyTableSchema;
            }

            result.DataType = column.DataType.ToString();

            if (column.IsNullable || result.IsForeignKey) {
                if (column.DataType != typeof(string) && column.DataType != typeof(byte[])) {
                    result.DataType = "System.Nullable<" + result.DataType + ">";
                }
            }

            if (result.DataType == "byte") {
                result.DataType = "bool";
            }

            result.DefaultJsValue = "null";

            // define all of the defaults
            #region encapsulate defaults
            result.DefaultValue = column.ColumnDefault;
            if( !String.IsNullOrWhiteSpace(column.ColumnDefault)) {
                    if (column.ColumnDefault == "0" || column.ColumnDefault == "'0'" || column.ColumnDefault.Contains("(0)")) {
                    result.DefaultJsValue = "0";
                }
            }
            if (result.DefaultValue == "getdate()") {
                result.DefaultValue = "DateTime.Now";
                result.DefaultJsValue = "getDateTimeNow()";
            }
            else if (String.IsNullOrWhiteSpace(result.DefaultValue)) {
                GetDefaultValuesIfNoneSupplied(column, result);               
            }

            // sort of hack, the sql default render logic automatically makes this new guid()
            if (column.DataType == typeof(Guid)) {
                result.DefaultValue = "Guid.Empty";
            }

            // removes any parens or quotes present
            if (result.DefaultValue.Contains("(")) {
                result.DefaultValue = result.DefaultValue.Replace("(", "").Replace(")", "").Replace("'", "");
                if (column.DataType == typeof(string)) {
                    result.DefaultValue = result.DefaultJsValue = "\"" + result.DefaultValue + "\"";
                }
            }

            if (!String.IsNullOrWhiteSpace(result.DefaultValue) && column.DataType == typeof(decimal)) {
                result.DefaultValue = "(decimal)" + result.DefaultValue;
            }

            if (!String.IsNullOrWhiteSpace(result.DefaultValue) && column.DataType == typeof(DateTime) && !column.IsNullable) {
                result.DefaultValue = "DateTime.Now";
                result.DefaultJsValue =  "getDateTimeNow()";
            }

            if( column.DataType == typeof( bool ) && !column.IsNullable) {
                result.DefaultJsValue = "false";
                if( !String.IsNullOrWhiteSpace(result.DefaultValue) && result.DefaultValue.ToLower().Contains( "true" ) )
                    result.DefaultJsValue = "true";
            }

            if ((column.IsNullable && String.IsNullOrWhiteSpace(column.ColumnDefault)) || result.IsForeignKey) {
                result.DefaultValue = "null";
                result.DefaultJsValue = "null";
            }

            if (!result.DefaultValue.IsNullOrEmpty() && !result.DefaultValue.EqualsIgnoreCase("null") && (result.DefaultJsValue.IsNullOrEmpty() || result.DefaultJsValue.EqualsIgnoreCase("null"))) {
                if (column.DataType.IsNumericType()) {
                    result.DefaultJsValue = result.DefaultValue.Replace("(decimal)", string.Empty);
                }
            }
            #endregion
            result.IsUnique = null;

            // build is unique attribute
            var isUnique = table.Indexes.Count(i => i.Columns.Count == 1 && i.Columns[0].ColumnName == column.ColumnName && i.IsUnique) > 0;

            if (isUnique && !column.IsIdentity) {
                result.IsUnique = true;
            }

            result.IsRequired = null;

            // Add required attribute if it isn't nullable, and doesn't have a default, and isn't a boolean or the primary key
            if (!column.IsNullable && table.GetPrimaryKeyColumnName() != column.ColumnName) {
                if (isUnique || column.DataType != typeof(string)) {
                    if (result.DefaultValue.HasValue() == false || result.DefaultValue.EqualsIgnoreCase( "null" )) {
                        result.IsRequired = true;
                    }
                }
                else if (!result.DefaultValue.EqualsIgnoreCase("String.Empty")) {
                    result.IsRequired = true;
                }
            }

            result.MaxLength = null;
            // put length information on the strings so that we dont encounter errors when we are trying to insert data into a datasource
            if (column.MaxLength > 0 && column.DataType == typeof(string)) {
                result.MaxLength = column.MaxLength;
            }

            return result;
        }

        private static void GetDefaultValuesIfNoneSupplied(ColumnInformation column, EntityPropertyValues result) {
            if (column.DataType == typeof(string)) {
                result.DefaultValue = "null";
                result.DefaultJsValue = "null";
                return;
            }
            
            if (column.DataType == typeof(DateTime)) {
                result.DefaultValue = "DateTime.Now";
                result.DefaultJsValue = "getDateTimeNow()";
                return;
            }

            if (column.DataType == typeof(bool)) {
                result.DefaultJsValue = result.DefaultValue = "false";
                return;
            }

            if (column.DataType == typeof(byte[])) {
                result.DefaultValue = "new byte[0]";
                return;
            }

            result.DefaultJsValue = result.DefaultValue = "0";
        }

        #endregion

        private IEnumerable<DataTable> LoadSchemaDataTables(TableInformation[] tables) {

            var results = new List<DataTable>();

            using(var connection = new LorreviaConnection( _connectionInformation ) ) {
                connection.Open();

                foreach(var table in tables) {
                    var schemaTable = DataSetTools.GetTableSchema(table.TableName, table, connection);
                    schemaTable.TableName = table.TableName;
                    results.Add(schemaTable);
                }
            }

            return results;
        }

        private string GetApplicationModelPath( string fileName = null ) {
            var fileNameToUse = _modelFileName;
            if (!fileName.IsNullOrWhiteSpace()) {
                fileNameToUse = fileName;
            }

            if( _outputToFlatPath )
                return Path.Combine( _solutionDirectory, fileNameToUse + ".cs" );

            return Path.Combine(_solutionDirectory, string.Format("{0}\\{1}.cs", _modelPath, fileNameToUse));
        }

        private void CheckoutFile(string path) {
            if (_checkoutFile == null)
                return;

            var errorCode = _checkoutFile(path);
            if( !errorCode.Success )
                throw new ApplicationException( string.Format( "Failed checking out file '{0}':\n{1}", path, errorCode.GetCombinedErrorString() ) );
        }

        private void AddFileToTfs(string path) {
            if (_addFileToTfs != null) {
                var errorCode = _addFileToTfs(path);
                if (!errorCode.Success)
                    throw new ApplicationException(string.Format("Failed adding file '{0}' to TFS:\n{1}", path, errorCode.GetCombinedErrorString()));
            }
        }

        private void AddModelToProject( string path ) {
            var projectPath = string.Format( "{0}\\{1}.csproj", _solutionDirectory, _projectDirectory );
            CheckoutFile( projectPath );

            var originalProjectLines = File.ReadAllLines( projectPath );
            var includePath = path.Substring( _solutionDirectory.Length ).TrimStart( '\\', '/' );
            using( var sw = new StreamWriter( projectPath ) ) {
                var written = false;
                foreach( var originalLine in originalProjectLines ) {
                    if( !written && originalLine.TrimStart().StartsWith( "<Compile Include=\"" ) ) {
                        sw.WriteLine( "    <Compile Include=\"{0}\" />", includePath );
                        written = true;
                    }

                    sw.WriteLine( originalLine );
                }
            }
        }
    }

    public class EntityPropertyValues {
        public bool IsForeignKey { get; set; }
        public string ForeignKeyPrimaryKeyTableName { get; set; }
        public string ForeignKeyPrimaryColumnName { get; set; }
        public string ForeignKeyPrimarySchema { get; set; }
        public string DataType { get; set; }
        public String DefaultJsValue { get; set; }
        public bool? IsRequired { get; set; }
        public int? MaxLength { get; set; }
        public String DefaultValue { get; set; }
        public bool? IsUnique { get; set; }
    }

}
