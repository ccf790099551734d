using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using LanbeLia.Controls.Base;
using LanbeLia.UserInterface;
using Telsavel.Objects.DataSets;

namespace Telsavel.Administration.Controls
{
    /// <summary>
    /// Base user control for settings pages with common functionality.
    /// </summary>
    public class ControlBase : BRALANORUserControl
    {
        #region fields ...

        private DotNetApplicationSettingsManager _SettingsManager;

        private BindingSource _BindingSource;

        private IContainer components;

        #endregion

        #region properties ...

        /// <summary>
        /// Gets the reference to the settings manager.
        /// </summary>
        public DotNetApplicationSettingsManager SettingsManager =>
            _SettingsManager;

        /// <summary>
        /// Gets the data set associated with this page.
        /// </summary>
        public DotNetApplicationSettings DataSet =>
            SettingsManager.DataSet;

        /// <summary>
        /// Gets the binding source for this control.
        /// </summary>
        public BindingSource BindingSource =>
            _BindingSource;

        #endregion

        #region object lifecycle ...

        /// <summary>
        /// Constructs an instance of the <see cref="ControlBase"/> class.
        /// </summary>
        public ControlBase()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">True if releasing managed resources.</param>
        protected override void Dispose(
            bool disposing)
        {
            if (disposing &&
                components != null)
            {
                components.Dispose();
            }

            // The binding source is created outside the components container, so it has to be
            // disposed separately.
            if (disposing &&
                _BindingSource != null)
            {
                _BindingSource.Dispose();
                // Clearing the field makes a repeated Dispose skip it, and BindingSource returns
                // null from then on.
                _BindingSource = null;
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Method invoked to finalize initialization.
        /// </summary>
        /// <param name="settingsManager">Settings manager that the data comes from.</param>
        /// <param name="bindingTable">Name of the table used for bindings.</param>
        public void Initialize(
            DotNetApplicationSettingsManager settingsManager,
            string bindingTable)
        {
            // This must come first because the DataSet property reads through SettingsManager.
            // Until Initialize runs, DataSet throws and BindingSource is null.
            _SettingsManager = settingsManager;

            _BindingSource =
                new BindingSource(DataSet, bindingTable);

            OnSetupBindings();
            // Set the position only after the derived page has added its bindings, so its controls
            // show the first row. OnBindingsSet then runs with the bindings already in place.
            BindingSource.Position = 0;
            OnBindingsSet();
        }

        /// <summary>
        /// Method invoked after the binding source is created, before its position is set.
        /// </summary>
        protected virtual void OnSetupBindings()
        {
        }

        /// <summary>
        /// Method invoked after bindings have been done.
        /// </summary>
        protected virtual void OnBindingsSet()
        {
        }

        #endregion

        #region utilities ...

        /// <summary>
        /// Helper method to add a DB binding dynamically.
        /// </summary>
        /// <param name="control">Control to add the binding to.</param>
        /// <param name="column">Data column to use for data.</param>
        protected void AddDbLink(
            Control control,
            DataColumn column)
        {
            // This works only once Initialize has created the binding source, for example from
            // OnSetupBindings. The column must not be null.
            ControlTools.AddDBLink(control, column.ColumnName, BindingSource);
        }

        #endregion

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            //
            // ControlBase
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
