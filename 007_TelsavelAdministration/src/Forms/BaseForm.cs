/*
 * Base dialog for editing a single DataRow. The row constructor wraps the row's table in a
 * BindingSource and moves that source onto the row. On load, the form calls the OnSetupBindings
 * hook, where subclasses can bind controls to columns through AddDbLink. Dispose releases the
 * binding source along with the designer components.
 */
using System;
using System.Data;
using System.Windows.Forms;

using LanbeLia;
using LanbeLia.Dialog.Base;
using LanbeLia.UserInterface;

using MelveTor.Settings;

using Telsavel.Objects.DataSets;

namespace Telsavel.Administration.Forms
{
    public partial class BaseForm : BRALANORForm
    {
        #region Private Members

        /// <summary>
        /// Created only by the row constructor, so it stays null on the parameterless path, and so
        /// does BindingSource.
        /// </summary>
        private BindingSource _BindingSource;

        #endregion

        #region Public Properties

        public BindingSource BindingSource { get { return _BindingSource; } }

        public DataRow Row { get; private set; }

        /// <summary>
        /// The 'as' cast yields null when the row's dataset is not a DotNetApplicationSettings; Row
        /// is null after the parameterless constructor.
        /// </summary>
        public DotNetApplicationSettings DataSet { get { return this.Row.Table.DataSet as DotNetApplicationSettings; } }

        #endregion

        #region Constructor

        public BaseForm() { InitializeComponent(); }
        
        public BaseForm(DataRow bindingRow)
            : this()
        {
            this.Row = bindingRow;

            // The source is bound by dataset and table name, so it lists every row of that table;
            // Position then selects this row.
            this._BindingSource = new BindingSource(bindingRow.Table.DataSet, bindingRow.Table.TableName);
            // IndexOfRow returns -1 when the row is not in the BindingSource's list.
            this._BindingSource.Position = IndexOfRow(this._BindingSource, bindingRow);
        }

        #endregion

        #region Events

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Runs after base.OnLoad, so subclass bindings are added once the form and
            // BindingSource already exist.
            this.OnSetupBindings();
        }

        #endregion

        #region Declarations

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();

                if (_BindingSource != null)
                {
                    _BindingSource.Dispose();
                    // Nulling the field keeps a second Dispose call from disposing the source
                    // again.
                    _BindingSource = null;
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Helper Methods

        protected virtual void OnSetupBindings() { }

        /// <summary>
        /// Linear scan comparing each DataRowView's underlying row by reference; for example, a row
        /// at list position 3 returns 3.
        /// </summary>
        internal static int IndexOfRow(BindingSource source, DataRow row)
        {
            for (int i = 0; i < source.Count; i++)
            {
                DataRowView view = source[i] as DataRowView;
                if (view != null && view.Row == row)
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// Relies on BindingSource, so it needs a form built with the row constructor.
        /// </summary>
        protected void AddDbLink(Control c, DataColumn column) { ControlTools.AddDBLink(c, column.ColumnName, this.BindingSource); }

        #endregion
    }
}
