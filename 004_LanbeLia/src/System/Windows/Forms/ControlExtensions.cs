/*
 * Extension helpers for WinForms controls. They show balloon tips through BalloonTip, set up data
 * bindings from lambda expressions instead of property-name strings, and select combo box items.
 * Binding helpers turn an expression into a member string with MemberWithoutInstance, then build a
 * Binding or pass the string to ControlTools. BindToProperty chains CreateDataBinding and
 * AddBinding so that the new binding replaces any earlier one on the same control property.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq.Expressions;
using LanbeLia.UserInterface;

namespace System.Windows.Forms
{
    public static class ControlExtensions
    {
        #region BalloonTips

        /// <summary>
        /// Short form that uses bottom-right alignment and the Info icon.
        /// </summary>
        public static void ShowBalloonTip(this Control control, string tipMessage, string tipTitle)
        {
            ShowBalloonTip(control, tipMessage, tipTitle, LanbeLia.UserInterface.BalloonAlignment.BottomRight, LanbeLia.UserInterface.BalloonTipIcon.Info);
        }

        public static void ShowBalloonTip(this Control control, string tipMessage, string tipTitle, LanbeLia.UserInterface.BalloonAlignment alignment, LanbeLia.UserInterface.BalloonTipIcon icon)
        {
            // Each call gets a tip from GetBallonTip, formats it for the target, then shows it.
            // Format must run before Show so the tip is placed against the given control.
            BalloonTip tip = BalloonTip.GetBallonTip();
            tip.Format(control, LanbeLia.UserInterface.BalloonTipType.MessageBalloon, tipTitle, tipMessage, alignment, icon);
            tip.Show();
        }
        
        /// <summary>
        /// Like ShowBalloonTip, but always uses the Error icon and defaults the title to "Error".
        /// </summary>
        public static void ShowError(this Control control, string errorMessage, string errorTitle = "Error", LanbeLia.UserInterface.BalloonAlignment balloonAlignment = LanbeLia.UserInterface.BalloonAlignment.BottomRight)
        {
            BalloonTip tip = BalloonTip.GetBallonTip();
            tip.Format(control, LanbeLia.UserInterface.BalloonTipType.MessageBalloon, errorTitle, errorMessage, balloonAlignment, LanbeLia.UserInterface.BalloonTipIcon.Error);
            tip.Show();
        }

        /// <summary>
        /// Overload for menu and toolbar items, which are not Controls. The icon passed here is
        /// BalloonTipIcon.Error whatever the title.
        /// </summary>
        public static void ShowBalloonTip(this ToolStripItem toolStripMenuItem, string tipMessage, string tipTitle = "Information", LanbeLia.UserInterface.BalloonAlignment balloonAlignment = LanbeLia.UserInterface.BalloonAlignment.BottomRight)
        {
            BalloonTip tip = BalloonTip.GetBallonTip();
            tip.Format(toolStripMenuItem, LanbeLia.UserInterface.BalloonTipType.MessageBalloon, tipTitle, tipMessage, balloonAlignment, LanbeLia.UserInterface.BalloonTipIcon.Error);
            tip.Show();
        }

        public static void ShowError(this ToolStripItem toolStripMenuItem, string errorMessage, string errorTitle = "Error", LanbeLia.UserInterface.BalloonAlignment balloonAlignment = LanbeLia.UserInterface.BalloonAlignment.BottomRight)
        {
            BalloonTip tip = BalloonTip.GetBallonTip();
            tip.Format(toolStripMenuItem, LanbeLia.UserInterface.BalloonTipType.MessageBalloon, errorTitle, errorMessage, balloonAlignment, LanbeLia.UserInterface.BalloonTipIcon.Error);
            tip.Show();
        }
        #endregion

        public static void ClearItemsAndAddIndexBasedRange(this LanbeLia.Controls.Common.BComboBox bComboBox, string[] values)
        {
            // IndexBased is set before the items are cleared and refilled, so AddRange runs in
            // index-based mode.
            bComboBox.IndexBased = true;
            bComboBox.Items.Clear();
            bComboBox.AddRange(values);
        }

        /// <summary>
        /// If controlProperty is omitted, the control property comes from
        /// ControlManager.GetValueProperty. Values flow back to dataSource when updateMode says so,
        /// by default as soon as the control property changes.
        /// </summary>
        public static void BindToProperty<TControl, TEntity, TProperty>(this TControl control, TEntity dataSource, Expression<Func<TEntity, TProperty>> property, 
            Expression<Func<TControl,object>> controlProperty = null, DataSourceUpdateMode updateMode = DataSourceUpdateMode.OnPropertyChanged)
            where TControl : Control
        {
            Binding binding = CreateDataBinding<TControl, TEntity, TProperty>(control, dataSource, property, controlProperty);
            binding.DataSourceUpdateMode = updateMode;
            AddBinding(control.DataBindings, binding);
        }

        /// <summary>
        /// WinForms rejects a second binding to the same control property. Any existing binding
        /// whose PropertyName matches under EqualsIgnoreCase is removed first, so rebinding
        /// replaces instead of failing. The loop stops after the first removal because RemoveAt
        /// shifts the later indexes.
        /// </summary>
        public static void AddBinding(this ControlBindingsCollection controlBindingsCollection, Binding dataBinding)
        {
            for (int i = 0; i < controlBindingsCollection.Count; i++)
            {
                if (controlBindingsCollection[i].PropertyName.EqualsIgnoreCase(dataBinding.PropertyName))
                {
                    controlBindingsCollection.RemoveAt(i);
                    break;
                }
            }
            controlBindingsCollection.Add(dataBinding);
        }

        public static Binding CreateDataBinding<TControl, TEntity, TProperty>(this TControl control, TEntity dataSource, Expression<Func<TEntity, TProperty>> property, Expression<Func<TControl, object>> controlProperty = null) where TControl : Control
        {
            // An explicit controlProperty expression wins. Otherwise the control's default value
            // property is looked up by the control's type.
            string valueProperty = controlProperty != null ? controlProperty.MemberWithoutInstance() : ControlManager.GetValueProperty(control);
            return CreateDataBinding<TEntity, TProperty>(dataSource, valueProperty, property);
        }

        public static Binding CreateDataBinding<TEntity, TProperty>(this TEntity dataSource, string valueProperty, Expression<Func<TEntity,TProperty>> property)
        {
            // The Binding's data member is the string that MemberWithoutInstance takes from the
            // property expression, and valueProperty is the control side.
            string dataSourceProperty = property.MemberWithoutInstance();
            return new Binding(valueProperty, dataSource, dataSourceProperty);
        }

        public static void AddDBLink<TControl, TEntity, TProperty>(this TControl control, TEntity entity,
            Expression<Func<TEntity, TProperty>> field, ConvertEventHandler formatHandler = null, ConvertEventHandler parseHandler = null) where TControl : Control
        {
            // ControlTools does the linking; this overload only turns the field expression into a
            // member string. The format and parse handlers may stay null.
            ControlTools.AddDBLink(control, field.MemberWithoutInstance(), entity, formatHandler, parseHandler);
        }

        public static T SelectedItem<T>(this ComboBox comboBox) where T : class
        {
            // Returns null both when nothing is selected and when the selected item is not a T.
            return comboBox.SelectedItem as T;
        }
        
        /// <summary>
        /// Selects the first item for which comparison returns true. If none matches, the current
        /// selection is kept. Each item is cast to T before it is tested, so an item of another
        /// type throws InvalidCastException.
        /// </summary>
        public static void SetSelectedItem<T>(this ComboBox comboBox, Func<T,bool> comparison)
        {
            for (int i = 0; i < comboBox.Items.Count; i++)
            {
                if (comparison((T)comboBox.Items[i]))
                {
                    comboBox.SelectedIndex = i;
                    return;
                }
            }
        }

        public static void AddObjectLink<TControl, TEntity, TProperty>(this TControl control, TEntity entity,
            Expression<Func<TEntity, TProperty>> field, ConvertEventHandler formatHandler = null, ConvertEventHandler parseHandler = null) where TControl : Control
        {
            // Same pattern as AddDBLink, but passed on to ControlTools.AddObjectLink.
            ControlTools.AddObjectLink(control, field.MemberWithoutInstance(), entity, formatHandler, parseHandler);
        }
    }
}
