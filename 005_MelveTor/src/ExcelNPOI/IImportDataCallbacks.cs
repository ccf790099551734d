/*
 * Delegate that receives an index column configuration object, letting the callee adjust it.
 */
namespace MelveTor.ExcelNPOI
{
    public delegate void ModifyIndexColumnConfigurationDelegate(IndexColumnConfiguration indexColumnConfig);
}
