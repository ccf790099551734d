namespace LanbeLia.WorkFlow
{
    using LanbeLia.Dialog.Base;
    using LanbeLia.UserInterface;
    using MelveTor.WorkFlow;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Linq;
    using System.Windows.Forms;

    public class WorkFlowPropertyBinder
    {
        private Dictionary<BindingSource, List<Control>> dictBoundControls = new Dictionary<BindingSource, List<Control>>();

        public void BindToRowProperty(Control c, string property, BindingSource bindingSource)
        {
            BindToRowProperty(c, property, bindingSource, null, null);
        }

        public void BindToRowProperty(Control c, string property, BindingSource bindingSource, ConvertEventHandler formatHandler, ConvertEventHandler parseHandler)
        {
            Control parent = c;
            BRALANORForm form = null;
            while (parent != null)
            {
                if (parent is BRALANORForm)
                {
                    form = parent as BRALANORForm;
                    break;
                }

                parent = parent.Parent;
            }

            if (form == null)
            {
                return;
            }

            if (!dictBoundControls.ContainsKey(bindingSource))
            {
                dictBoundControls[bindingSource] = new List<Control>();
            }

            if (!dictBoundControls[bindingSource].Contains(c))
            {
                dictBoundControls[bindingSource].Add(c);
            }

            c.Tag = new object[] { property, formatHandler, parseHandler };

            form.CommitControlData -= CommitControlData_BindingCheck;
            form.CommitControlData += CommitControlData_BindingCheck;

            bindingSource.CurrentChanged -= bindingSourceProperty_CurrentChanged;
            bindingSource.CurrentChanged += bindingSourceProperty_CurrentChanged;

            object value = GetValueFromBindingSourceCurrent(bindingSource, property);

            if (value != null)
            {
                if (formatHandler != null)
                {
                    ConvertEventArgs fArgs = new ConvertEventArgs(value, value.GetType());
                    formatHandler(this, fArgs);
                    value = fArgs.Value;
                }

                if (c is LanbeLia.Controls.Common.BRadioButton)
                {
                    (c as LanbeLia.Controls.Common.BRadioButton).SelectedValue = value;
                }
                else
                {
                    ControlManager.SetValue(c, value);
                }
            }
        }

        private void CommitControlData_BindingCheck(object previousValue, Control control, CancelEventArgs e)
        {
            if (MelveTor.Tools.DataTools.AreEqual(previousValue, ControlManager.GetValue(control)))
            {
                return;
            }

            List<Control> radioButtons = new List<Control>();
            radioButtons.Add(control);
            if (control is LanbeLia.Controls.Common.BRadioButton
                && control.Parent != null)
            {
                foreach (Control sibling in control.Parent.Controls)
                {
                    if (sibling != control
                        && sibling is LanbeLia.Controls.Common.BRadioButton)
                    {
                        radioButtons.Add(sibling);
                    }
                }
            }

            foreach (Control rButton in radioButtons)
            {
                foreach (var bindingSourceToList in dictBoundControls)
                {
                    BindingSource bindingSource = bindingSourceToList.Key;

                    foreach (Control boundControl in bindingSourceToList.Value)
                    {
                        if (boundControl == rButton)
                        {
                            if (boundControl.Tag == null || !(boundControl.Tag is object[]))
                            {
                                return;
                            }

                            object o = ControlManager.GetValue(boundControl);
                            object[] objs = boundControl.Tag as object[];

                            string property = objs[0].ToType<string>();
                            if (objs[2] != null && objs[2] is ConvertEventHandler)
                            {
                                ConvertEventHandler parseHandler = objs[2] as ConvertEventHandler;
                                ConvertEventArgs pArgs = new ConvertEventArgs(o, o != null ? o.GetType() : typeof(object));
                                parseHandler(this, pArgs);
                                o = pArgs.Value;
                            }

                            SetValueOnBindingSourceCurrent(bindingSource, property, o);
                            return;
                        }
                    }
                }
            }
        }

        private void bindingSourceProperty_CurrentChanged(object sender, EventArgs e)
        {
            BindingSource bindingSource = sender as BindingSource;

            if (bindingSource == null)
            {
                return;
            }

            if (!dictBoundControls.ContainsKey(bindingSource))
            {
                return;
            }

            List<Control> ctrls = dictBoundControls[bindingSource];

            foreach (Control c in ctrls)
            {
                if (c.Tag != null && c.Tag is object[])
                {
                    object[] objs = c.Tag as object[];

                    string property = objs[0].ToType<string>();

                    object value = GetValueFromBindingSourceCurrent(bindingSource, property);
                    if (value != null && objs[1] != null && objs[1] is ConvertEventHandler)
                    {
                        ConvertEventHandler formatHandler = objs[1] as ConvertEventHandler;
                        ConvertEventArgs fArgs = new ConvertEventArgs(value, value.GetType());
                        formatHandler(this, fArgs);
                        value = fArgs.Value;
                    }

                    if (c is LanbeLia.Controls.Common.BRadioButton)
                    {
                        (c as LanbeLia.Controls.Common.BRadioButton).SelectedValue = value;
                    }
                    else
                    {
                        ControlManager.SetValue(c, value);
                    }
                }
            }
        }

        private object GetValueFromBindingSourceCurrent(BindingSource bindingSource, string property)
        {
            DataRowView drView = bindingSource.Current as DataRowView;
            if (drView == null
                || drView.Row == null)
            {
                return null;
            }

            if (drView.Row is WorkFlowDataSet.FlowGroupsRow)
            {
                return (drView.Row as WorkFlowDataSet.FlowGroupsRow).GetProperty<object>(property);
            }
            else if (drView.Row is WorkFlowDataSet.FlowLinksRow)
            {
                return (drView.Row as WorkFlowDataSet.FlowLinksRow).GetProperty<object>(property);
            }
            else if (drView.Row is WorkFlowDataSet.FlowLevelsRow)
            {
                return (drView.Row as WorkFlowDataSet.FlowLevelsRow).GetProperty<object>(property);
            }

            return null;
        }

        private void SetValueOnBindingSourceCurrent(BindingSource bindingSource, string property, object value)
        {
            DataRowView drView = bindingSource.Current as DataRowView;
            if (drView == null
                || drView.Row == null)
            {
                return;
            }

            if (value is bool)
            {
                if (!(bool)value)
                {
                    value = 0;
                }
                else
                {
                    value = 1;
                }
            }

            if (drView.Row is WorkFlowDataSet.FlowGroupsRow)
            {
                (drView.Row as WorkFlowDataSet.FlowGroupsRow).SetProperty(property, value);
            }
            else if (drView.Row is WorkFlowDataSet.FlowLinksRow)
            {
                (drView.Row as WorkFlowDataSet.FlowLinksRow).SetProperty(property, value);
            }
            else if (drView.Row is WorkFlowDataSet.FlowLevelsRow)
            {
                (drView.Row as WorkFlowDataSet.FlowLevelsRow).SetProperty(property, value);
            }
        }
    }
}
