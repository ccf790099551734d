/*
 * Lists DataSet serialization choices and content kinds; the option enum has aliases that share
 * one underlying value.
 */
namespace MelveTor.Tools
{
    public enum DataSetSerializationOption
    {
        NoSchema,
        IncludeSchema,
        NoSchemaWithChanges,
        IncludeSchemaWithChanges,
        XMLSerializationWithSchema,
        IncludeColumnExpressions,
        IncludeRelations,
        // Names the real-time service parts use for the binary form with schema.
        SchemaAndData = IncludeSchema,
        /// <summary>
        /// All three aliases equal IncludeSchema (value 1), so a switch cannot have a case for
        /// both, comparisons cannot tell them apart, and ToString may return any of the names.
        /// </summary>
        WriteEachTableSeparately = IncludeSchema,
        Binary = IncludeSchema,
    }

    public enum DataSetSerializeContentType
    {
        NoSchema,
        WithSchema,
        DiffGramNoSchema,
        DiffGramWithSchema,
        XMLSerializationWithSchema,
    }
}
