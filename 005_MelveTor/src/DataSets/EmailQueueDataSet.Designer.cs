// Typed DataSet EmailQueueDataSet: the tables, columns and relations the code reads (its .xsd was not part of the first commit).
using System;
using System.Data;
using MelveTor.DataSets;

namespace MelveTor.Tools.Email
{
    [Serializable]
    public partial class EmailQueueDataSet : DataSet
    {
        public EmailQueueDataSet()
        {
            DataSetName = "EmailQueueDataSet";
            Tables.Add(new EmailQueueDataTable());
        }

        public EmailQueueDataTable EmailQueue => (EmailQueueDataTable)Tables["EmailQueue"];

        public partial class EmailQueueDataTable : TypedDataTable<EmailQueueRow>
        {
            public EmailQueueDataTable() : base("EmailQueue", builder => new EmailQueueRow(builder))
            {
                DataColumn c_id = Columns.Add("id", typeof(long));
                c_id.AutoIncrement = true; c_id.AutoIncrementSeed = -1; c_id.AutoIncrementStep = -1;
                DataColumn c_subject = Columns.Add("subject", typeof(string));
                c_subject.DefaultValue = "";
                DataColumn c_body = Columns.Add("body", typeof(string));
                c_body.DefaultValue = "";
                DataColumn c_toAddress = Columns.Add("toAddress", typeof(string));
                c_toAddress.DefaultValue = "";
                DataColumn c_currentUser = Columns.Add("currentUser", typeof(string));
                c_currentUser.DefaultValue = "";
                DataColumn c_dateCreated = Columns.Add("dateCreated", typeof(System.DateTime));
                DataColumn c_toUserName = Columns.Add("toUserName", typeof(string));
                c_toUserName.DefaultValue = "";
                DataColumn c_filesToAttach = Columns.Add("filesToAttach", typeof(string));
                c_filesToAttach.DefaultValue = "";
                DataColumn c_attachment = Columns.Add("attachment", typeof(byte[]));
                DataColumn c_attachmentFileName = Columns.Add("attachmentFileName", typeof(string));
                c_attachmentFileName.DefaultValue = "";
                DataColumn c_attachment2 = Columns.Add("attachment2", typeof(byte[]));
                DataColumn c_attachmentFileName2 = Columns.Add("attachmentFileName2", typeof(string));
                c_attachmentFileName2.DefaultValue = "";
                DataColumn c_attachment3 = Columns.Add("attachment3", typeof(byte[]));
                DataColumn c_attachmentFileName3 = Columns.Add("attachmentFileName3", typeof(string));
                c_attachmentFileName3.DefaultValue = "";
                DataColumn c_errorMessage = Columns.Add("errorMessage", typeof(string));
                c_errorMessage.DefaultValue = "";
                DataColumn c_currentUserEmail = Columns.Add("currentUserEmail", typeof(string));
                c_currentUserEmail.DefaultValue = "";
                DataColumn c_overriddenSenderName = Columns.Add("overriddenSenderName", typeof(string));
                c_overriddenSenderName.DefaultValue = "";
                DataColumn c_failureCount = Columns.Add("failureCount", typeof(int));
                c_failureCount.DefaultValue = 0;
                PrimaryKey = new[] { c_id };
            }

            public DataColumn idColumn => Columns["id"];
            public DataColumn subjectColumn => Columns["subject"];
            public DataColumn bodyColumn => Columns["body"];
            public DataColumn toAddressColumn => Columns["toAddress"];
            public DataColumn currentUserColumn => Columns["currentUser"];
            public DataColumn dateCreatedColumn => Columns["dateCreated"];
            public DataColumn toUserNameColumn => Columns["toUserName"];
            public DataColumn filesToAttachColumn => Columns["filesToAttach"];
            public DataColumn attachmentColumn => Columns["attachment"];
            public DataColumn attachmentFileNameColumn => Columns["attachmentFileName"];
            public DataColumn attachment2Column => Columns["attachment2"];
            public DataColumn attachmentFileName2Column => Columns["attachmentFileName2"];
            public DataColumn attachment3Column => Columns["attachment3"];
            public DataColumn attachmentFileName3Column => Columns["attachmentFileName3"];
            public DataColumn errorMessageColumn => Columns["errorMessage"];
            public DataColumn currentUserEmailColumn => Columns["currentUserEmail"];
            public DataColumn overriddenSenderNameColumn => Columns["overriddenSenderName"];
            public DataColumn failureCountColumn => Columns["failureCount"];
            public EmailQueueRow NewEmailQueueRow() => (EmailQueueRow)NewRow();
            public void AddEmailQueueRow(EmailQueueRow row) => Rows.Add(row);
            public EmailQueueRow FindByid(long id) => (EmailQueueRow)Rows.Find(new object[] { id });
        }

        public partial class EmailQueueRow : DataRow
        {
            internal EmailQueueRow(DataRowBuilder builder) : base(builder) { }
            private EmailQueueDataTable TypedTable => (EmailQueueDataTable)Table;
            public long id { get => (long)this[TypedTable.idColumn]; set => this[TypedTable.idColumn] = value; }
            public string subject { get => (string)this[TypedTable.subjectColumn]; set => this[TypedTable.subjectColumn] = value; }
            public string body { get => (string)this[TypedTable.bodyColumn]; set => this[TypedTable.bodyColumn] = value; }
            public string toAddress { get => (string)this[TypedTable.toAddressColumn]; set => this[TypedTable.toAddressColumn] = value; }
            public string currentUser { get => (string)this[TypedTable.currentUserColumn]; set => this[TypedTable.currentUserColumn] = value; }
            public System.DateTime dateCreated { get => (System.DateTime)this[TypedTable.dateCreatedColumn]; set => this[TypedTable.dateCreatedColumn] = value; }
            public bool IsdateCreatedNull() => IsNull(TypedTable.dateCreatedColumn);
            public void SetdateCreatedNull() => this[TypedTable.dateCreatedColumn] = DBNull.Value;
            public string toUserName { get => (string)this[TypedTable.toUserNameColumn]; set => this[TypedTable.toUserNameColumn] = value; }
            public string filesToAttach { get => (string)this[TypedTable.filesToAttachColumn]; set => this[TypedTable.filesToAttachColumn] = value; }
            public byte[] attachment { get => (byte[])this[TypedTable.attachmentColumn]; set => this[TypedTable.attachmentColumn] = value; }
            public string attachmentFileName { get => (string)this[TypedTable.attachmentFileNameColumn]; set => this[TypedTable.attachmentFileNameColumn] = value; }
            public byte[] attachment2 { get => (byte[])this[TypedTable.attachment2Column]; set => this[TypedTable.attachment2Column] = value; }
            public string attachmentFileName2 { get => (string)this[TypedTable.attachmentFileName2Column]; set => this[TypedTable.attachmentFileName2Column] = value; }
            public byte[] attachment3 { get => (byte[])this[TypedTable.attachment3Column]; set => this[TypedTable.attachment3Column] = value; }
            public string attachmentFileName3 { get => (string)this[TypedTable.attachmentFileName3Column]; set => this[TypedTable.attachmentFileName3Column] = value; }
            public string errorMessage { get => (string)this[TypedTable.errorMessageColumn]; set => this[TypedTable.errorMessageColumn] = value; }
            public string currentUserEmail { get => (string)this[TypedTable.currentUserEmailColumn]; set => this[TypedTable.currentUserEmailColumn] = value; }
            public string overriddenSenderName { get => (string)this[TypedTable.overriddenSenderNameColumn]; set => this[TypedTable.overriddenSenderNameColumn] = value; }
            public bool IsoverriddenSenderNameNull() => IsNull(TypedTable.overriddenSenderNameColumn);
            public void SetoverriddenSenderNameNull() => this[TypedTable.overriddenSenderNameColumn] = DBNull.Value;
            public int failureCount { get => (int)this[TypedTable.failureCountColumn]; set => this[TypedTable.failureCountColumn] = value; }
        }
    }
}
