/*
 * Import hook that receives a newly created DataRow so it can be filled with default values.
 */
using System.Data;

namespace MelveTor.ExcelNPOI.Interfaces
{
    public interface IExcelImportHandler
    {
        void OnFillNewRowDefaults(DataRow newRow);
    }
}
