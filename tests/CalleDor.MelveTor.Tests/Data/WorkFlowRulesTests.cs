using System.Data;
using System.Linq;
using MelveTor;
using MelveTor.Data;
using MelveTor.Data.SqlClient;
using MelveTor.Licensing;
using MelveTor.Security.User;
using MelveTor.WorkFlow;
using Xunit;

namespace CalleDor.MelveTor.Tests.Data
{
    /// <summary>The approval path rules of the workflow engine, over a flow held in memory.</summary>
    public class WorkFlowRulesTests
    {
        /// <summary>
        /// An empty requirement: the tests set only CurrentWorkFlowLevelID.
        /// </summary>
        private class Requirement : WorkFlowRequirement { }

        /// <summary>A link is followed unless its "blocked" property is set, as an application's rule would decide.</summary>
        private class Tools : WorkFlowTools
        {
            private readonly WorkFlowDataSet.FlowGroupsRow _group;
            /// <summary>
            /// No connection is passed, so the flow comes only from the in-memory data set. The
            /// record, email and ID hooks below return fixed values.
            /// </summary>
            public Tools(WorkFlowDataSet dataSet, WorkFlowDataSet.FlowGroupsRow group) : base(null, dataSet) { _group = group; RequirementValues = new Requirement(); }
            public override ApplicationType ApplicationType => ApplicationType.PurchaseOrder;
            public override WorkFlowDataSet.FlowGroupsRow GetGroupForCurrentRequirements() => _group;
            /// <summary>
            /// A link without the property reads as 0 and is followed.
            /// </summary>
            public override bool RecordMeetsLinkRequirements(WorkFlowDataSet.FlowLinksRow linkRow, bool skipSiblingCheck) => linkRow.GetProperty<short>("blocked") == 0;
            public override WorkFlowEmailToolsBase GetWorkFlowEmailTools(DatabaseConnectionInformation adminDBInfo, ProgramLicense license) => null;
            public override WorkFlowRequirement GetRequirementsForRow(DataRow recordRow) => RequirementValues;
            public override string GetRecordTypeDescription(DataRow recordRow) => "Requisition";
            public override string GetRecordIdentifyingName(DataRow recordRow) => string.Empty;
            public override DataSet GetNewRecordDataSetType() => new DataSet();
            public override string GetRecordTableName() => "Requisitions";
            public override int GetRecordType(DataRow recordRow) => 0;
            public override bool UsesApprovalLevels() => true;
            public override ErrorCode LoadRecord(LorreviaConnection connection, IDbTransaction transaction, long recordID, int recordType, bool loadWithAllDetails, out DataRow row) { row = null; return new ErrorCode(true); }
            public override ErrorCode GetRecordsNeedingMoveToNextLevel(DatabaseConnectionInformation adminDBInfo, User user, out DataSet dataSet, bool getRecordsForAllUsers, bool onlyLoadingForRecordCount) { dataSet = null; return new ErrorCode(true); }
            public override ErrorCode UpdateFlowRecordID(DataRow recordRow, long flowRecordID) => new ErrorCode(true);
            public override ErrorCode GetFlowRecordID(DataRow recordRow, out long flowRecordID) { flowRecordID = -1; return new ErrorCode(true); }
            public override DataColumn GetWorkFlowRecordParentColumn(DataRow recordRow) => null;
        }

        private readonly WorkFlowDataSet _dataSet = new WorkFlowDataSet();
        private readonly WorkFlowDataSet.FlowGroupsRow _group;
        private readonly Tools _tools;

        /// <summary>
        /// xUnit builds a new instance per test, so each test starts from an empty flow with one
        /// group.
        /// </summary>
        public WorkFlowRulesTests()
        {
            _group = _dataSet.FlowGroups.NewFlowGroupsRow();
            _group.groupName = "Default";
            // The group is added before any level, so levels and links can carry its id.
            _dataSet.FlowGroups.AddFlowGroupsRow(_group);
            _tools = new Tools(_dataSet, _group);
        }

        /// <summary>
        /// Adds a level of the group with the given category and node type.
        /// </summary>
        private WorkFlowDataSet.FlowLevelsRow Level(string name, WorkFlowTools.NodeCategory category, int nodeType)
        {
            var level = _dataSet.FlowLevels.NewFlowLevelsRow();
            level.flowGroupID = _group.id;
            level.name = name;
            level.nodeCategory = (int)category;
            level.nodeType = nodeType;
            _dataSet.FlowLevels.AddFlowLevelsRow(level);
            return level;
        }

        /// <summary>
        /// Adds a directed link from parent to child within the group.
        /// </summary>
        private WorkFlowDataSet.FlowLinksRow Link(WorkFlowDataSet.FlowLevelsRow parent, WorkFlowDataSet.FlowLevelsRow child)
        {
            var link = _dataSet.FlowLinks.NewFlowLinksRow();
            link.flowGroupID = _group.id;
            link.parentFlowID = parent.id;
            link.childFlowID = child.id;
            _dataSet.FlowLinks.AddFlowLinksRow(link);
            return link;
        }

        [Fact]
        public void NextLevelsFollowOnlyLinksTheRecordMeetsAndStopAtTheEnd()
        {
            var start = Level("Start", WorkFlowTools.NodeCategory.Start, 0);
            var clerk = Level("Clerk", WorkFlowTools.NodeCategory.Step, 0);
            var board = Level("Board", WorkFlowTools.NodeCategory.Step, 1);
            var end = Level("Completed", WorkFlowTools.NodeCategory.End, 0);
            Link(start, clerk);
            Link(clerk, end);
            // This link fails RecordMeetsLinkRequirements, so the plain next levels skip Board.
            Link(clerk, board).SetProperty("blocked", 1);
            Link(board, end);

            _tools.RequirementValues.CurrentWorkFlowLevelID = clerk.id;
            Assert.True(_tools.GetNextLevels(out var next).Success);
            Assert.Equal(new[] { end.id }, next.Select(l => l.id));
            // With true the unmet link is followed too. Levels come in link order: End, then
            // Board.
            Assert.True(_tools.GetNextLevels(out next, true).Success);
            Assert.Equal(new[] { end.id, board.id }, next.Select(l => l.id));

            _tools.RequirementValues.CurrentWorkFlowLevelID = start.id;
            // Every level reachable from Start is listed once, in the order first reached. Board's
            // link to End adds nothing new.
            Assert.True(_tools.GetAllNextLevels(out var all, true).Success);
            Assert.Equal(new[] { clerk.id, end.id, board.id }, all.Keys);

            _tools.RequirementValues.CurrentWorkFlowLevelID = end.id;
            // End has no next level, so the call fails rather than returning an empty list.
            Assert.False(_tools.GetNextLevels(out next).Success);
        }

        [Fact]
        public void StartLevelOfAnotherNodeTypeIsItsFirstDescendantOfThatType()
        {
            var start = Level("Start", WorkFlowTools.NodeCategory.Start, 0);
            var clerk = Level("Clerk", WorkFlowTools.NodeCategory.Step, 0);
            var board = Level("Board", WorkFlowTools.NodeCategory.Step, 2);
            var end = Level("Completed", WorkFlowTools.NodeCategory.End, 0);
            Link(start, clerk);
            Link(clerk, board);
            Link(board, end);

            // For the start's own node type, the Start level itself is the answer.
            Assert.Equal(start.id, _tools.GetFlowLevelIDForNodeCategory((int)WorkFlowTools.NodeCategory.Start, 0));
            // For another node type it is the first descendant of that type, here Board at type 2.
            Assert.Equal(board.id, _tools.GetFlowLevelIDForNodeCategory((int)WorkFlowTools.NodeCategory.Start, 2));
            // No level of type 5 exists, which gives -1.
            Assert.Equal(-1, _tools.GetFlowLevelIDForNodeCategory((int)WorkFlowTools.NodeCategory.Start, 5));
            // The End category without a node type gives the End level.
            Assert.Equal(end.id, _tools.GetFlowLevelIDForNodeCategory((int)WorkFlowTools.NodeCategory.End));
        }
    }
}
