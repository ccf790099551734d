using LanbeLia.Settings;
using MelveTor;
using MelveTor.Web;

namespace LanbeLia.Web.Common
{
    /// <summary>
    /// What the web forms share: the unit's id on the web data service.
    /// </summary>
    public static class WebFormsTools
    {
        /// <summary>
        /// The unit id set by hand in the application database settings, else the one the web data
        /// service finds for the licence's state and county and the settings' unit name.
        /// </summary>
        public static ErrorResult<long> GetUnitId()
        {
            long? manualUnitId = ApplicationGlobal.ApplicationDatabaseSettings.GetNordevexManualUnitId();
            if (manualUnitId != null)
            {
                return new ErrorResult<long>(manualUnitId.Value);
            }

            long unitId;
            ErrorCode error = WebDataServiceTools.GetUnitID(ApplicationGlobal.ApplicationDatabaseSettings.GetNordevexWebServiceAddress(),
                ApplicationGlobal.License.State, ApplicationGlobal.License.County, ApplicationGlobal.ApplicationDatabaseSettings.UnitName, out unitId);
            return error.Success ? new ErrorResult<long>(unitId) : new ErrorResult<long>(error);
        }
    }
}
