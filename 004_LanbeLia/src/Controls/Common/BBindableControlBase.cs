/*
 * Base user control for editors that bind themselves to data through a table name and a field
 * name. Once either name is set and the control has a parent, it subscribes once to the
 * SetupBindings event of the owning bindable view or bindable child form. When that event fires,
 * the handler detaches itself and takes the view's bindable object, or an object supplied through
 * BindingObjectRequested. It then links EditControl either to a DataSet table column or to an
 * object through DataField. For DataSet binding it can also store an audit name on the column,
 * built from the form caption, the group panel header or Tag. Descendants supply EditControl and
 * AssociatedLabel, and Dispose removes a subscription whose event never fired.
 */
using System;
using System.Windows.Forms;
using System.Data;
using LanbeLia.Controls.Base;
using LanbeLia.Dialog.Base;
using LanbeLia.Interfaces;
using LanbeLia.Tools;
using LanbeLia.UserInterface;
using System.ComponentModel;
using MelveTor.Interfaces;
using System.Drawing.Design;
using LanbeLia.Controls.Internal;

namespace LanbeLia.Controls.Common
{
    /// <summary>
    /// Do NOT use this control, inherit from it and apply the attribute
    /// ToolboxItemFilterAttribute("LanbeLia.Controls.Common.BBindableControlBase")
    /// </summary>
    public class BBindableControlBase : BRALANORUserControl, IBindableControl
    {
        #region Declarations

        private bool _UseAutomaticBinding = true;
        private string _DataField = null;
        private string _DataTable = null;

        private bool _PrefixGroupPanelHeaderForCustomAudit = false;
        private bool _PrefixDialogTextForCustomAudit = false;
        private bool _PrefixTagPropertyForCustomAudit = false;

        /// <summary>
        /// Holds whichever owner was subscribed to, a BindableChildForm or an IBindableView, so
        /// Dispose and the handler detach from that same object.
        /// </summary>
        private object parentItem = null;
        /// <summary>
        /// Set once HandleBindableViewBased attaches a handler and never cleared in this class, so
        /// later changes to DataField or DataTable do not subscribe again.
        /// </summary>
        private bool subscribed = false;

        private System.ComponentModel.IContainer components;

        #endregion

        #region Construction

        public BBindableControlBase()
        {
            InitializeComponent();
        }

        #endregion

        #region Properties

        #region Parameters

        [Category("_Custom Settings")]
        public int EditControlWidth
        {
            get
            {
                // Reads and writes the width of the descendant's edit control, skipping unchanged
                // values.
                return EditControl.Width;
            }
            set
            {
                if (EditControl.Width == value)
                    return;

                EditControl.Width = value;
            }
        }

        [Category("_Custom Settings")]
        public string LabelText
        {
            get
            {
                // With no associated label the getter gives an empty string and the setter does
                // nothing.
                if (AssociatedLabel == null)
                    return string.Empty;

                return AssociatedLabel.Text;
            }
            set
            {
                if (AssociatedLabel == null)
                    return;

                if (AssociatedLabel.Text == value)
                    return;

                AssociatedLabel.Text = value;
            }
        }

        /// <summary>
        /// Should be overridden by the descendants of this user control.  Should return a reference to the
        /// main control on the use control that the user edits data with.
        /// </summary>
        [Category("_Custom Settings")]
        public virtual Control EditControl
        {
            get
            {
                ControlTools.DesignMode();
                // Each call returns a new, unparented Control, so descendants that bind need to
                // override this with their real editor.
                return new Control();
            }
        }

        [Category("_Custom Settings")]
        public virtual  BLabel AssociatedLabel
        {
            get
            {
                ControlTools.DesignMode();
                return new BLabel();
            }
        }

        #endregion

        #region IBindableControl Interface Parameters

        [Description("Database Field name to bind to - OR - PersistentObject property to bind to."), Category("_Custom Settings")]
        public string DataField
        {
            get
            {
                return _DataField;
            }
            set
            {
                // Every new name triggers a subscription attempt, which does nothing while the
                // control has no parent, is in design mode, or is already subscribed.
                if (_DataField == value)
                    return;

                _DataField = value;
                SubscribeToBindings();
            }
        }

        [Description(@"Database Table name to bind to.  NOTE:  This is not used when using this control with a Persistent Object in an IPersistentView or PersistentChildForm."), Category("_Custom Settings")]
        public string DataTable
        {
            get
            {
                return _DataTable;
            }
            set
            {
                if (_DataTable == value)
                    return;

                _DataTable = value;
                SubscribeToBindings();
            }
        }

        [Category("_Custom Settings"), DefaultValue(true)]
        public bool UseAutomaticBinding
        {
            get
            {
                return _UseAutomaticBinding;
            }
            set 
            {
                if (_UseAutomaticBinding == value)
                    return;

                _UseAutomaticBinding = value;
            }
        }

        [Category("_Custom Auditing Settings"), Description(@"This property is semi-custom for Assessing, if you want to use it, just ask me (Alex) and i can explain how to use it."), DefaultValue(false)]
        public bool PrefixGroupPanelHeaderForCustomAudit
        {
            get
            {
                return _PrefixGroupPanelHeaderForCustomAudit;
            }
            set
            {
                if (_PrefixGroupPanelHeaderForCustomAudit == value)
                    return;

                _PrefixGroupPanelHeaderForCustomAudit = value;
            }
        }

        [Category("_Custom Auditing Settings"), Description(@"This property is semi-custom for Assessing, if you want to use it, just ask me (Alex) and i can explain how to use it."), DefaultValue(false)]
        public bool PrefixDialogTextForCustomAudit
        {
            get
            {
                return _PrefixDialogTextForCustomAudit;
            }
            set
            {
                if (_PrefixDialogTextForCustomAudit == value)
                    return;

                _PrefixDialogTextForCustomAudit = value;
            }
        }

        [Category("_Custom Auditing Settings"), Description(@"This property is semi-custom for Assessing, if you want to use it, just ask me (Alex) and i can explain how to use it."), DefaultValue(false)]
        public bool PrefixTagPropertyForCustomAudit
        {
            get
            {
                return _PrefixTagPropertyForCustomAudit;
            }
            set
            {
                if (_PrefixTagPropertyForCustomAudit == value)
                    return;

                _PrefixTagPropertyForCustomAudit = value;
            }
        }

        #endregion

        #endregion

        #region Events

        public event BindingObjectRequestedEvent BindingObjectRequested;

        #endregion

        #region Overridden Methods

        protected override void Dispose(bool disposing)
        {
            // Removes a subscription still in place; anything that is not an IBindableView is
            // treated as a BindableChildForm and detached from SetupBinding.
            if (!IsDisposed && parentItem != null)
            {
                if (parentItem is IBindableView)
                    (parentItem as IBindableView).SetupBindings -= new EventHandler(bindableView_SetupBindings);
                else
                    (parentItem as BindableChildForm).SetupBinding -= new EventHandler(bindableView_SetupBindings);
            }

            // The edit control's context menu is disposed on every call, before the component
            // container and the base.
            if (EditControl != null && EditControl.ContextMenu != null)
                EditControl.ContextMenu.Dispose();

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region IBindableControl Interface Members

        /// <summary>
        /// Subscribes at most once, only outside design mode, only when a table or field name is
        /// set and only once the control has a parent; otherwise it returns without effect. When a
        /// parent exists it also adds the report-favorites context menu to the edit control,
        /// passing true when the edit control is a text box.
        /// </summary>
        public void SubscribeToBindings()
        {
            if (subscribed)
                return;

            if (ControlTools.DesignMode())
                return;

            if (!String.IsNullOrEmpty(DataTable) || !String.IsNullOrEmpty(DataField))
            {
                if (this.Parent != null)
                {
                    HandleBindableViewBased();

                    bool disableForTextBoxes = false;
                    if (this.EditControl is TextBoxBase)
                        disableForTextBoxes = true;
                    DatabaseFormLinker.AddReportFavoritesContextMenuToControl(EditControl, disableForTextBoxes);
                }
            }
        }

        #endregion
                
        #endregion

        #region BindableView events

        /// <summary>
        /// Subscribes to the SetupBindings event of the bindable child form or bindable view that owns this control.
        /// </summary>
        private void HandleBindableViewBased()
        {
            // Both owner properties are read once; a null BindableView ends the method without
            // subscribing, even when a child form is present.
            IBindableView bindableView = BindableView;
            BindableChildForm bindableChildForm = BindableChildForm;

            if (bindableView == null)
                return;

            //Bindable ChildForms need to be casted as ChildForms and not IBindableViews, to ensure their bindings are enabled
            if (bindableChildForm != null)
            {
                // Removing before adding leaves exactly one copy of the handler on the event if
                // this method runs again, since delegates for the same target and method compare
                // equal.
                bindableChildForm.SetupBinding -= new EventHandler(bindableView_SetupBindings);
                bindableChildForm.SetupBinding += new EventHandler(bindableView_SetupBindings);
                parentItem = bindableChildForm;
            }
            else
            {
                bindableView.SetupBindings -= new EventHandler(bindableView_SetupBindings);
                bindableView.SetupBindings += new EventHandler(bindableView_SetupBindings);
                parentItem = bindableView;
            }

            subscribed = true;
        }

        private object OnBindingObjectRequested()
        {
            // With several handlers the multicast call returns the last handler's result; with
            // none the method returns null.
            if (BindingObjectRequested != null)
            {
                return BindingObjectRequested(this);
            }
            return null;
        }

        private string GetGroupPanelDisplayName()
        {
            // Walks up from the edit control's parent and returns the header of the nearest
            // GroupPanel, or an empty string when no ancestor is one.
            for (Control ctrl = EditControl.Parent; ctrl != null; ctrl = ctrl.Parent)
            {
                if (ctrl is GroupPanel)
                {
                    return (ctrl as GroupPanel).HeaderText;
                }
            }
            return string.Empty;
        }

        private string GetFormText()
        {
            // Caption of the form containing the edit control, or empty when it is not on a form
            // yet.
            if (EditControl.FindForm() != null)
                return EditControl.FindForm().Text;
            return string.Empty;
        }

        private void bindableView_SetupBindings(object sender, System.EventArgs e)
        {
            // Runs once per subscription: a null BindableView leaves the handler attached, but
            // otherwise it detaches before binding, so a second SetupBindings on the same owner
            // does not bind again.
            IBindableView bindableView1 = this.BindableView;
            if (bindableView1 == null)
                return;

            // Detaches from the same object it subscribed to; a child form was subscribed through
            // SetupBinding rather than SetupBindings.
            if (parentItem is BindableChildForm)
                (parentItem as BindableChildForm).SetupBinding -= new EventHandler(bindableView_SetupBindings);
            else
                bindableView1.SetupBindings -= new EventHandler(bindableView_SetupBindings);
            object data = bindableView1.BindableObject;


            // A non-null object from BindingObjectRequested replaces the view's own bindable
            // object.
            object requestedObject = OnBindingObjectRequested();
            if (requestedObject != null)
                data = requestedObject;

            if (data is DataSet)
            {
                DataSet tdataSet = (DataSet)data;

                // A DataSet without the named table leaves the control unbound and adds no audit
                // name.
                if (!tdataSet.Tables.Contains(this.DataTable))
                    return;

                string formText = GetFormText();
                string panelDisplayName = GetGroupPanelDisplayName();
                // For example, with both prefix flags on, form text Vendor and panel header
                // Address give Vendor - Address; with only the panel flag it is just Address. The
                // Tag flag then replaces whatever was built.
                string auditName = string.Empty;
                if(PrefixDialogTextForCustomAudit)
                {
                    auditName += formText;
                }
                
                if(PrefixGroupPanelHeaderForCustomAudit)
                {
                    if(!string.IsNullOrEmpty(auditName))
                        auditName += " - ";
                    auditName += panelDisplayName;
                }

                if(PrefixTagPropertyForCustomAudit)
                {
                    auditName = this.Tag.ToString();
                }

                // An existing AuditName on the column is kept, so the first control bound to that
                // column decides it; nothing is added when no prefix flag produced text.
                if (!string.IsNullOrEmpty(auditName) && !(tdataSet.Tables[this.DataTable].Columns[this.DataField].ExtendedProperties.Contains("AuditName")))
                {
                    string nameToAddToDataColumnExtendedProperties = string.Empty;
                    // The label or check-box caption, without colons, is appended after a hyphen;
                    // for other edit controls the name stays empty, and an empty AuditName is
                    // still added.
                    if (this.EditControl is IControlUsesAssociatedLabel)
                        nameToAddToDataColumnExtendedProperties = auditName + "-" + this.AssociatedLabel.Text.Replace(":", "");
                    else if (this.EditControl is BCheckBox)
                        nameToAddToDataColumnExtendedProperties = auditName + "-" + (this.EditControl as BCheckBox).Text.Replace(":", "");

                    // Mnemonic ampersands are stripped while a doubled && is kept as one literal
                    // &: Save && Close becomes Save & Close, and &Name becomes Name.
                    if (!string.IsNullOrEmpty(nameToAddToDataColumnExtendedProperties) && nameToAddToDataColumnExtendedProperties.Contains("&"))
                    {
                        nameToAddToDataColumnExtendedProperties = nameToAddToDataColumnExtendedProperties.Replace(@"&&", @"<$$>");
                        nameToAddToDataColumnExtendedProperties = nameToAddToDataColumnExtendedProperties.Replace(@"&", string.Empty);
                        nameToAddToDataColumnExtendedProperties = nameToAddToDataColumnExtendedProperties.Replace(@"<$$>", @"&");
                    }

                    tdataSet.Tables[this.DataTable].Columns[this.DataField].ExtendedProperties.Add("AuditName", nameToAddToDataColumnExtendedProperties);
                }

                // The column link is made whether or not an audit name was added.
                ControlTools.AddDBLink(this.EditControl, this.DataField, tdataSet.Tables[this.DataTable]);
            }
            else
                ControlTools.AddObjectLink(this.EditControl, this.DataField, data);
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Creates the component container that Dispose releases.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion
    }
}
