/*
 * Service categories with display labels. None is -1, so InternetServices, labelled Public Records
 * Search, is 0 and is what default(OnlineServiceCategory) yields.
 */
using System.ComponentModel;

namespace MelveTor.Web
{
    public enum OnlineServiceCategory
    {
        [Description("None")]
        None = -1,
        [Description("Public Records Search")]
        InternetServices = 0,
        [Description("Building Department")]
        BuildingDepartment,
        [Description("ISandBD")]
        ISandBD,
        [Description("Employee Self Service")]
        EmployeeSelfService,
        [Description("Financial Services")]
        FinancialServices,
        [Description("Business Licensing")]
        BusinessLicensing,
        [Description("Citizen's Requests")]
        CitizensRequests
    }
}
