using System.Windows.Forms;
using LanbeLia.Controls.Common;
using LanbeLia.Dialog.Base;
using LanbeLia.WorkFlow;
using MelveTor.WorkFlow;
using Xunit;

namespace CalleDor.LanbeLia.Tests
{
    /// <summary>The workflow designer's binding of a control to a property of the current group, level or link.</summary>
    public class WorkFlowPropertyBinderTests
    {
        [Fact]
        public void MovingToARowWithoutThePropertyClearsTheControl()
        {
            var dataSet = new WorkFlowDataSet();
            foreach (string name in new[] { "Clerks", "Board" })
            {
                WorkFlowDataSet.FlowGroupsRow group = dataSet.FlowGroups.NewFlowGroupsRow();
                group.groupName = name;
                dataSet.FlowGroups.AddFlowGroupsRow(group);
            }
            dataSet.FlowGroups[0].SetProperty("notes", "first group only");
            using (var form = new BRALANORForm())
            using (var bindingSource = new BindingSource { DataSource = dataSet.FlowGroups })
            {
                var textBox = new BTextBox();
                form.Controls.Add(textBox);
                new WorkFlowPropertyBinder().BindToRowProperty(textBox, "notes", bindingSource);
                Assert.Equal("first group only", textBox.Text);

                bindingSource.MoveNext();
                Assert.Equal(string.Empty, textBox.Text);
            }
        }
    }
}
