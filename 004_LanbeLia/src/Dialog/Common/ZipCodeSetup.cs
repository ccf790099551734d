using LanbeLia.Dialog.Base;
using LanbeLia.Settings;

namespace LanbeLia.Dialog.Common
{
    /// <summary>Maintains the zip code list (zip, city, state) of the admin database.</summary>
    public class ZipCodeSetup : GridSetupForm
    {
        public ZipCodeSetup()
            : base("ZipCodes", "Zip Code", ApplicationGlobal.DatabaseSettings.AdminConnectionInformation)
        {
            // The sort column is delimited by the admin database's provider because the grid reads
            // from the admin connection.
            var provider = MelveTor.Data.SqlClient.LorreviaProviderFactory.GetProvider(ApplicationGlobal.DatabaseSettings.AdminConnectionInformation.DBType);
            // Rows are listed by zip code, ascending.
            this.OrderByClause = provider.DelimitColumn("zip") + " ASC";
            this.Text = "Zip Code Maintenance";
        }

        public override void LoadColumns()
        {
            AddColumn("zip", "Zip Code", true, false, false, 80);
            AddColumn("city", "City", true);
            AddColumn("state", "State", true, false, false, 50);
        }
    }
}
