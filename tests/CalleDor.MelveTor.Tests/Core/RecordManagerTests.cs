using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using MelveTor;
using MelveTor.Data.Auditing;
using MelveTor.RecordManagement;
using Xunit;

namespace CalleDor.MelveTor.Tests.Core
{
    /// <summary>
    /// The record-editing engine's edit-mode rules, which need no server: a change to a viewed
    /// record turns it into an edit unless the view wants its edit button clicked first, and a
    /// cancel puts the original values back.
    /// </summary>
    public class RecordManagerTests
    {
        [Fact]
        public void ChangingAViewedRecordEditsItUnlessTheEditButtonIsRequiredAndCancelRestoresIt()
        {
            var view = new RecordViewProxy();
            var manager = new TestRecordManager(view.View);
            Assert.True(manager.Add(false));
            Assert.Equal(RecordEditMode.Add, manager.RecordEditMode);
            DataRow row = view.Table.Rows[0];
            row["name"] = "first";
            // This makes "first" the value a cancel restores. Switching to View afterwards gives a
            // viewed, unchanged record.
            manager.ResetOriginalData(false);
            manager.RecordEditMode = RecordEditMode.View;

            view.Answers["get_ViewRequiresEditButtonToEdit"] = true;
            // With the edit button required, the change is undone at once and the view is asked to
            // show its error. The mode stays View.
            row["name"] = "refused";
            Assert.Equal("first", row["name"]);
            Assert.Equal(RecordEditMode.View, manager.RecordEditMode);
            Assert.Contains("ShowMustClickEditButtonError", view.Calls);

            view.Answers["get_ViewRequiresEditButtonToEdit"] = false;
            // Without that requirement, the change alone moves the manager into Edit.
            row["name"] = "second";
            Assert.Equal(RecordEditMode.Edit, manager.RecordEditMode);
            Assert.True(manager.HasChanges);

            // Cancel puts back the values saved by ResetOriginalData and returns to View.
            // GetConfirmation always agrees here, so no prompt stops it.
            Assert.True(manager.Cancel(false, string.Empty));
            Assert.Equal("first", row["name"]);
            Assert.Equal(RecordEditMode.View, manager.RecordEditMode);
            Assert.False(manager.HasChanges);
        }

        /// <summary>
        /// The overrides that would show UI return at once: confirmations agree, and every picker
        /// reports nothing chosen.
        /// </summary>
        private class TestRecordManager : RecordManagerBase
        {
            public TestRecordManager(IRecordView view) : base(view, null) { }
            protected override bool GetConfirmation(string message, string title, bool useCheckBox) { return true; }
            protected override bool ShowRecordList(out object selectedKey, out object sortColumnValue) { selectedKey = sortColumnValue = null; return false; }
            protected override bool ShowSearchWindow(bool bLookup, out object selectedKey, out object sortColumnValue) { selectedKey = sortColumnValue = null; return false; }
            protected override bool ShowIndexSelectWindow(out string selectedIndex) { selectedIndex = null; return false; }
            protected override AuditControlFieldDisplayCacheHelperBase CreateAuditControlFieldDisplayCacheHelper() { return null; }
            protected override void ShowAuditPreviewForm(AuditRecord auditRecord) { }
            public override void ShowAuditSummary() { }
            protected override bool GetValue(out object value) { value = null; return false; }
        }

        /// <summary>
        /// An IRecordView whose hooks agree, whose data set holds one table, and which records the
        /// members called.
        /// </summary>
        private class RecordViewProxy : RealProxy
        {
            public readonly DataTable Table = new DataTable("Items");
            public readonly DataSet DataSet = new DataSet();
            public readonly Dictionary<string, object> Answers = new Dictionary<string, object>();
            public readonly List<string> Calls = new List<string>();

            public RecordViewProxy() : base(typeof(IRecordView))
            {
                Table.Columns.Add("id", typeof(int));
                Table.Columns.Add("name", typeof(string));
                DataSet.Tables.Add(Table);
                Answers["get_DataSet"] = DataSet;
                Answers["get_RecordTable"] = Table;
                Answers["get_RecordTableName"] = Table.TableName;
                Answers["GetRecordTypeString"] = "item";
                // These are answered false because an unlisted bool member answers true.
                foreach (string name in new[] { "get_IsDataSetNull", "get_ViewRequiresEditButtonToEdit", "get_UserClickedEditButton",
                    "get_SupressEditButtonMessage", "SkipColumnChangingEvent", "ShouldFocusFirstControlAfterRecordAdded" })
                {
                    Answers[name] = false;
                }
            }

            public IRecordView View
            {
                get { return (IRecordView)GetTransparentProxy(); }
            }

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                // Every member name is logged, so a test can check that a hook such as
                // ShowMustClickEditButtonError was called.
                Calls.Add(call.MethodName);
                Type returnType = ((System.Reflection.MethodInfo)call.MethodBase).ReturnType;
                object result;
                if (!Answers.TryGetValue(call.MethodName, out result))
                {
                    // An unlisted member answers true if it returns bool and the default if it
                    // returns another value type. Void and reference types answer null.
                    result = returnType == typeof(bool) ? (object)true : returnType.IsValueType && returnType != typeof(void) ? Activator.CreateInstance(returnType) : null;
                }
                return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
            }
        }
    }
}
