// Typed DataSet ReportProfileDataSet: the ReportProfile rows and the ReportProfileDetails rows of each profile (its .xsd
// was not part of the first commit; the columns follow the admin database's ReportProfileDetails
// table as ReportProfileAddReportForm writes it).
using System;
using System.Data;
using MelveTor.DataSets;

namespace LanbeLia.Reporting.Other
{
    [Serializable]
    public partial class ReportProfileDataSet : DataSet
    {
        public ReportProfileDataSet()
        {
            DataSetName = "ReportProfileDataSet";
            Tables.Add(new ReportProfileDataTable());
            Tables.Add(new ReportProfileDetailsDataTable());
            // Both tables must be added before this line, because the relation looks up their
            // columns. With constraints on, a detail whose ReportProfileID matches no profile id
            // is refused when it is added.
            Relations.Add("ReportProfile_ReportProfileDetails", ReportProfile.Columns["id"], ReportProfileDetails.Columns["ReportProfileID"]);
        }

        public ReportProfileDataTable ReportProfile => (ReportProfileDataTable)Tables["ReportProfile"];

        public ReportProfileDetailsDataTable ReportProfileDetails => (ReportProfileDetailsDataTable)Tables["ReportProfileDetails"];

        public partial class ReportProfileDataTable : TypedDataTable<ReportProfileRow>
        {
            public ReportProfileDataTable() : base("ReportProfile", builder => new ReportProfileRow(builder))
            {
                // Columns.Add returns the new column, so id becomes the key. A duplicate or null
                // id is refused.
                PrimaryKey = new[] { Columns.Add("id", typeof(long)) };
                Columns.Add("profileName", typeof(string));
            }
        }

        public partial class ReportProfileRow : DataRow
        {
            internal ReportProfileRow(DataRowBuilder builder) : base(builder) { }

            public long id { get => (long)this["id"]; set => this["id"] = value; }
            /// <summary>
            /// as string turns DBNull into null. The long and int getters throw on DBNull instead.
            /// </summary>
            public string profileName { get => this["profileName"] as string; set => this["profileName"] = value; }
        }

        public partial class ReportProfileDetailsDataTable : TypedDataTable<ReportProfileDetailsRow>
        {
            public ReportProfileDetailsDataTable() : base("ReportProfileDetails", builder => new ReportProfileDetailsRow(builder))
            {
                DataColumn id = Columns.Add("id", typeof(long));
                Columns.Add("ReportProfileID", typeof(long));
                Columns.Add("reportName", typeof(string));
                Columns.Add("reportCategory", typeof(string));
                Columns.Add("reportPopulation", typeof(int));
                Columns.Add("reportDisplayName", typeof(string));
                Columns.Add("orderIndex", typeof(int));
                // The key is set only after all columns exist. Ids must be unique across all
                // details, not only within one profile.
                PrimaryKey = new[] { id };
            }

            /// <summary>
            /// The cast holds because the base constructor is given a factory that builds
            /// ReportProfileDetailsRow.
            /// </summary>
            public ReportProfileDetailsRow NewReportProfileDetailsRow() => (ReportProfileDetailsRow)NewRow();
            /// <summary>
            /// id must be set before adding, since a key column takes no null. ReportProfileID must
            /// name an existing profile.
            /// </summary>
            public void AddReportProfileDetailsRow(ReportProfileDetailsRow row) => Rows.Add(row);
        }

        public partial class ReportProfileDetailsRow : DataRow
        {
            internal ReportProfileDetailsRow(DataRowBuilder builder) : base(builder) { }

            public long id { get => (long)this["id"]; set => this["id"] = value; }
            public long ReportProfileID { get => (long)this["ReportProfileID"]; set => this["ReportProfileID"] = value; }
            public string reportName { get => this["reportName"] as string; set => this["reportName"] = value; }
            public string reportCategory { get => this["reportCategory"] as string; set => this["reportCategory"] = value; }
            /// <summary>
            /// Unlike the string getters, this throws on DBNull, so the column must be set before
            /// it is read.
            /// </summary>
            public int reportPopulation { get => (int)this["reportPopulation"]; set => this["reportPopulation"] = value; }
            public string reportDisplayName { get => this["reportDisplayName"] as string; set => this["reportDisplayName"] = value; }
            public int orderIndex { get => (int)this["orderIndex"]; set => this["orderIndex"] = value; }
            /// <summary>
            /// This name must match the relation made in the constructor. The result is null when
            /// the detail has no parent profile.
            /// </summary>
            public ReportProfileRow ReportProfileRow => (ReportProfileRow)GetParentRow("ReportProfile_ReportProfileDetails");
        }
    }
}
