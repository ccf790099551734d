using System.Collections.Generic;
using MelveTor.Data;
using MelveTor.Settings;
using MelveTor.Security.User;

namespace MelveTor.TableViewInformation
{
    /// <summary>
    /// The table views every program has: the startup calls each public parameterless method by
    /// reflection, and each adds the view of one table of the table dictionary (the audit trail,
    /// comments, shared program folder, users, groups and zip codes that the framework's dialogs look up by name).
    /// A table the dictionary does not hold gets no view.
    /// </summary>
    public class CreateTableViewInformation : CreateTableViewInformationBase
    {
        public CreateTableViewInformation(TableViewInformationManager tableViewInformationManager, Dictionary<string, TableInformation> tableInformationDictionary, ApplicationDatabaseSettings applicationDatabaseSettings, User user)
            : base(tableViewInformationManager, tableInformationDictionary, applicationDatabaseSettings, user)
        {
        }

        public void AuditRecords()
        {
            AddView("Audit");
        }

        public void SharedProgramFolder()
        {
            AddView("SharedProgramFolder");
        }

        public void GeneralComments()
        {
            AddView("GeneralComments");
        }

        public void Users()
        {
            AddView("Users");
        }

        public void Groups()
        {
            AddView("Groups");
        }

        public void ZipCodes()
        {
            AddView("ZipCodes");
        }

        private void AddView(string tableName)
        {
            TableInformation tableInformation;
            if (TableInformationDictionary != null && TableInformationDictionary.TryGetValue(tableName, out tableInformation))
            {
                TableViewInformationManager.Add(tableInformation);
            }
        }
    }
}
