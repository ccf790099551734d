/*
 * A dialog that lets the user pick one grant to associate with a GL number, or choose to associate
 * none. The constructor stores the GL number, defaults to the no-grant option, restores a saved
 * window size and wires the grid and OK events. OnLoad fills the grid with grants linked to that
 * GL number, then reads two fund flags. When the fund demands an association, OnLoad forces the
 * grant option and hides Cancel. OK, Enter and double-click all go through SetSelectionAndClose,
 * and callers then read SelectedDataRow.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using MelveTor.Data.SqlClient;
using MelveTor.Tools;
using MelveTor.ProgramLinking;
using System.Data;
using MelveTor;
using MelveTor.Data;
using LanbeLia.UserInterface;
using LanbeLia.Settings;

namespace LanbeLia.Dialog.Internal.GeneralLedger
{
    public class AssociateGLNumberWithGrantForm : LanbeLia.Dialog.Base.BRALANORForm
    {
        protected LanbeLia.Controls.BevelLine bevelLine1;
        protected LanbeLia.Controls.OkCancel okCancel1;
        private LanbeLia.Controls.Common.BLabel lbGrantCode;
        private LanbeLia.Controls.Common.BTextBox tbSearchValue;
        private LanbeLia.Controls.GroupPanel groupPanel1;
        private LanbeLia.Controls.Common.BLabel bLabel2;
        private LanbeLia.Controls.Common.BReadOnlyField rtSelectedValue;
        private System.ComponentModel.IContainer components;
        private LanbeLia.Controls.Common.BWinGroupBox gpAssociatedGrant;
        private LanbeLia.Controls.Common.BRadioButton rbGrant;
        private LanbeLia.Controls.Common.BWinGroupBox gpNoGrant;
        private LanbeLia.Controls.Common.BLabel lbNoGrant;
        private LanbeLia.Controls.Common.BRadioButton rbNoGrant;
        /// <summary>
        /// Backing row for SelectedDataRow, written by SetSelectionAndClose or, when the no-grant
        /// option is disabled, by OnClosed.
        /// </summary>
        private System.Data.DataRow _SelectedDataRow;
        private LanbeLia.Controls.Common.BDataGridViewReadOnly grid;
        private LanbeLia.Controls.Common.DataGridViewBTextBoxColumn columnGrantCode;
        private LanbeLia.Controls.Common.DataGridViewBTextBoxColumn columnDescription;
        public string GLNumber = string.Empty;

        private LanbeLia.Controls.Common.BReadOnlyField rtAssociationDisabledReason;
        /// <summary>
        /// The getter returns null whenever the no-grant option is checked, even if a row was
        /// stored, so callers can treat null as "no grant".
        /// </summary>
        public System.Data.DataRow SelectedDataRow
        {
            get
            {
                if (rbNoGrant.Checked)
                {
                    return null;
                }
                return _SelectedDataRow;
            }
            set
            {
                if (this._SelectedDataRow == value)
                {
                    return;
                }
                this._SelectedDataRow = value;
            }
        }
        public AssociateGLNumberWithGrantForm(string glNumber)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Returning here keeps the designer from reaching global settings and event wiring
            // that only exist at run time.
            if (ControlTools.DesignMode())
            {
                return;
            }

            this.rtSelectedValue.Text = "<No Selection>";


            this.GLNumber = glNumber;

            this.lbNoGrant.Text = "The GL Number '" + this.GLNumber + "' Should Not Be Associated With a Grant";
            // Binds the grid group's Enabled to the grant radio button, so the grid is usable only
            // while that option is checked, including when OnLoad checks it.
            this.gpAssociatedGrant.DataBindings.Add(new Binding("Enabled", rbGrant, "Checked"));


            // The dialog starts on the no-grant option, and OnLoad may override this.
            rbGrant.Checked = false;
            rbNoGrant.Checked = true;


            // The saved size is stored as "width,height", so "700,450" gives a 700 by 450 window.
            // A value that doesn't split into exactly two parts is ignored, and WinForms still
            // holds the result to MinimumSize.
            if (ApplicationGlobal.UserDatabaseSettings.SearchResultWindowLastSize.ContainsKey("GL_Grants"))
            {
                string oldSettings = ApplicationGlobal.UserDatabaseSettings.SearchResultWindowLastSize["GL_Grants"].ToString();
                string[] measurements = oldSettings.Split(new char[] { ',' });
                if (measurements.Length == 2)
                {
                    int width = this.Width;
                    int height = this.Height;

                    int.TryParse(measurements[0], out width);
                    int.TryParse(measurements[1], out height);

                    this.Width = width;
                    this.Height = height;
                }
            }
            // Only the OK button is hooked here, and its click routes into the same selection path
            // as Enter and double-click.
            okCancel1.OKButton.Click += new EventHandler(okCancel1_Click);
            this.grid.CurrentCellChanged += new EventHandler(grid_CurrentCellChanged);
            this.grid.CellDoubleClick += new DataGridViewCellEventHandler(grid_CellDoubleClick);
            this.grid.KeyDown += new KeyEventHandler(grid_KeyDown);

        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (ControlTools.DesignMode())
            {
                return;
            }
            DatabaseConnectionInformation info = MelveTor.ProgramLinking.ExternalApplicationObjects.GetGLConnectionInfo(ApplicationGlobal.ApplicationDatabaseSettings);
            LorreviaProvider lorrevia = LorreviaProviderFactory.GetProvider(info.DBType);
            // Selects grants linked to this GL number through GrantGLNumbers. The provider's
            // DelimitEqual builds each comparison in the syntax of the GL database's type.
            string sql = "SELECT * FROM GL_Grants WHERE id in (select grantID FROM GrantGLNumbers WHERE " + 
                lorrevia.DelimitEqual("glNumber",this.GLNumber) + ")";

            // Keeps only grants whose status is 0.
            sql += " AND " + lorrevia.DelimitEqual("GL_Grants", "status", 0);

            // The per-user grant restriction is appended only when it is non-empty, so an
            // unrestricted user sees every linked grant.
            string userGrantRestrictClause = LanbeLia.Controls.Common.BGLNumber.GetRestrictedGrantUserWhereClause();
            if (!String.IsNullOrEmpty(userGrantRestrictClause))
            {
                sql += " AND " + userGrantRestrictClause;
            }
     
            DataTable table = MelveTor.Tools.DataTools.GetDataTable(info, sql);
            this.grid.UpdateDataBindings(table);

            // The fund part of the GL number selects which GL_Funds row supplies the two
            // requirement flags.
            string fund = ApplicationGlobal.ApplicationDatabaseSettings.GLFormat.ParseFund(this.GLNumber);

            short requireGrant = 0;
            short requireGrantForNoGrants = 0;
            
            // Both flags start at 0 and any exception is swallowed, so a failed lookup leaves a
            // flag at 0. For example, if the first read returns 1 and the second throws,
            // requireGrant is 1 and requireGrantForNoGrants is 0.
            try
            {
                requireGrant = DataTools.GetDataField(info, "GL_Funds", "requireGrantAssociation", lorrevia.DelimitEqual("fund", fund)).ToType<short>();
                requireGrantForNoGrants = DataTools.GetDataField(info, "GL_Funds", "requireGrantAssociationEvenIfNoGrants", lorrevia.DelimitEqual("fund", fund)).ToType<short>();
            }
            catch (Exception)
            {
                //kind of null field or something of the sorts...
            }

            // Example: requireGrant 1 with three grant rows forces the grant option. requireGrant
            // 1 with zero rows forces it only if requireGrantForNoGrants is also 1; otherwise the
            // user may still choose no grant.
            if (requireGrant == 1 && (table.Rows.Count > 0 || requireGrantForNoGrants == 1))
            {
                this.rbNoGrant.Checked = false;
                this.rbGrant.Checked = true;
                this.rtAssociationDisabledReason.Text = "Fund '" + fund + "' Requires Grant Associations";
                this.rtAssociationDisabledReason.Visible = true;
                this.rbNoGrant.Enabled = false;
                // With no-grant disabled and Cancel hidden, the user cannot leave without a grant
                // except by closing the window, which OnClosed handles.
                this.okCancel1.ShowCancel = false;
            }
          
        }
        protected override void OnClosed(EventArgs e)
        {
            // This case covers a forced association closed without a choice, such as from the
            // title bar. The current grid row is then taken and the result set to OK; with no
            // current cell the result is left unchanged.
            if (this.SelectedDataRow == null && this.rbNoGrant.Enabled == false)
            {
                if (this.grid.CurrentCell != null)
                {
                    this.DialogResult = DialogResult.OK;
                    this.SelectedDataRow = this.grid.DataRowFromGridIndex(this.grid.CurrentCell.RowIndex);
                }
            }
            base.OnClosed(e);
        }
        /// <summary>
        /// With no current row and the grant option checked, this returns without closing.
        /// </summary>
        private void SetSelectionAndClose()
        {
            // The row comes from the grid's current cell; with no current cell the row stays null.
            DataRow dataRow = null;
            if (this.grid.CurrentCell != null)
            {
                dataRow = grid.DataRowFromGridIndex(grid.CurrentCell.RowIndex);
            }
            // When no row is found the dialog stays open only in grant mode; in no-grant mode it
            // closes with OK and the getter reports null.
            if (dataRow == null && !this.rbNoGrant.Checked)
            {
                return;
            }
            this.DialogResult = DialogResult.OK;
            this.SelectedDataRow = dataRow;
            this.Close();
        }
        private void grid_KeyDown(object sender, KeyEventArgs e)
        {
            // Keys.Enter and Keys.Return are the same value, so either test matches the one key.
            if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Return)
            {
                SetSelectionAndClose();
            }
        }

        private void grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A double-click on the column header arrives with RowIndex -1 and is ignored.
            if (e.RowIndex < 0)
            {
                return;
            }

            SetSelectionAndClose();
        }

        private void grid_CurrentCellChanged(object sender, EventArgs e)
        {
            DataRow row = null;
            if(this.grid.CurrentCell != null)
            {
                row = this.grid.DataRowFromGridIndex(this.grid.CurrentCell.RowIndex);
            }
            // A null row resets the label to the same placeholder the constructor sets.
            if (row == null)
            {
                this.rtSelectedValue.Text = "<No Selection>";
                return;
            }

            // The label shows the grantcode column of the row under the current cell.
            this.rtSelectedValue.Text = row["grantcode"].ToType<string>();


        }
        private void okCancel1_Click(object sender, EventArgs e)
        {
            this.SetSelectionAndClose();
        }

        private void AssociateGLNumberWithGrantForm_CommitControlData(object previousValue, Control control, CancelEventArgs e)
        {
            Object currentValue = ControlManager.GetValue(control);
            DataTools.AreEqual(currentValue, previousValue);
        }
        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.bevelLine1 = new LanbeLia.Controls.BevelLine();
            this.okCancel1 = new LanbeLia.Controls.OkCancel();
            this.lbGrantCode = new LanbeLia.Controls.Common.BLabel();
            this.tbSearchValue = new LanbeLia.Controls.Common.BTextBox();
            this.groupPanel1 = new LanbeLia.Controls.GroupPanel();
            this.bLabel2 = new LanbeLia.Controls.Common.BLabel();
            this.rtSelectedValue = new LanbeLia.Controls.Common.BReadOnlyField();
            this.gpAssociatedGrant = new LanbeLia.Controls.Common.BWinGroupBox();
            this.grid = new LanbeLia.Controls.Common.BDataGridViewReadOnly();
            this.columnGrantCode = new LanbeLia.Controls.Common.DataGridViewBTextBoxColumn();
            this.columnDescription = new LanbeLia.Controls.Common.DataGridViewBTextBoxColumn();
            this.rbGrant = new LanbeLia.Controls.Common.BRadioButton();
            this.gpNoGrant = new LanbeLia.Controls.Common.BWinGroupBox();
            this.lbNoGrant = new LanbeLia.Controls.Common.BLabel();
            this.rbNoGrant = new LanbeLia.Controls.Common.BRadioButton();
            this.rtAssociationDisabledReason = new LanbeLia.Controls.Common.BReadOnlyField();
            this.groupPanel1.SuspendLayout();
            this.gpAssociatedGrant.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            this.gpNoGrant.SuspendLayout();
            this.SuspendLayout();
            // 
            // llHelpVideo
            // 
            this.llHelpVideo.LinkColor = System.Drawing.Color.Green;
            this.llHelpVideo.Location = new System.Drawing.Point(-82, 240);
            // 
            // bevelLine1
            // 
            this.bevelLine1.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.bevelLine1.Angle = 90;
            this.bevelLine1.Location = new System.Drawing.Point(12, 354);
            this.bevelLine1.Name = "bevelLine1";
            this.bevelLine1.Size = new System.Drawing.Size(570, 2);
            this.bevelLine1.TabIndex = 7;
            this.bevelLine1.TabStop = false;
            // 
            // okCancel1
            // 
            this.okCancel1.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.okCancel1.ButtonColor = System.Drawing.Color.WhiteSmoke;
            this.okCancel1.CancelButtonText = "&Cancel";
            this.okCancel1.CanceledEnabled = true;
            this.okCancel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.okCancel1.HorizontalAlignment = LanbeLia.Controls.ButtonAlignment.Right;
            this.okCancel1.Location = new System.Drawing.Point(406, 362);
            this.okCancel1.MaximumSize = new System.Drawing.Size(0, 30);
            this.okCancel1.MinimumSize = new System.Drawing.Size(176, 30);
            this.okCancel1.Name = "okCancel1";
            this.okCancel1.OkButtonText = "&OK";
            this.okCancel1.OkEnabled = true;
            this.okCancel1.ShowCancel = true;
            this.okCancel1.ShowOk = true;
            this.okCancel1.Size = new System.Drawing.Size(176, 30);
            this.okCancel1.TabIndex = 2;
            // 
            // lbGrantCode
            // 
            this.lbGrantCode.AutoSize = true;
            this.lbGrantCode.BackColor = System.Drawing.Color.LightGray;
            this.lbGrantCode.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbGrantCode.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbGrantCode.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbGrantCode.Location = new System.Drawing.Point(6, 26);
            this.lbGrantCode.Name = "lbGrantCode";
            this.lbGrantCode.Size = new System.Drawing.Size(227, 13);
            this.lbGrantCode.TabIndex = 0;
            this.lbGrantCode.Text = "Search Grant Code and Description For Value:";
            // 
            // tbSearchValue
            // 
            this.tbSearchValue.BackColor = System.Drawing.SystemColors.Window;
            this.tbSearchValue.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbSearchValue.ForeColor = System.Drawing.Color.Maroon;
            this.tbSearchValue.Location = new System.Drawing.Point(239, 23);
            this.tbSearchValue.Name = "tbSearchValue";
            this.tbSearchValue.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbSearchValue.Size = new System.Drawing.Size(224, 21);
            this.tbSearchValue.TabIndex = 1;
            // 
            // groupPanel1
            // 
            this.groupPanel1.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.groupPanel1.Controls.Add(this.lbGrantCode);
            this.groupPanel1.Controls.Add(this.tbSearchValue);
            this.groupPanel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupPanel1.HeaderFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupPanel1.HeaderText = "Search";
            this.groupPanel1.Location = new System.Drawing.Point(568, 28);
            this.groupPanel1.Name = "groupPanel1";
            this.groupPanel1.Size = new System.Drawing.Size(576, 56);
            this.groupPanel1.TabIndex = 0;
            this.groupPanel1.Visible = false;
            // 
            // bLabel2
            // 
            this.bLabel2.AutoSize = true;
            this.bLabel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel2.Font = new System.Drawing.Font("Tahoma", 8.25F, ((System.Drawing.FontStyle)(((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline)))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel2.Location = new System.Drawing.Point(15, 18);
            this.bLabel2.Name = "bLabel2";
            this.bLabel2.Size = new System.Drawing.Size(93, 13);
            this.bLabel2.TabIndex = 12;
            this.bLabel2.Text = "Selected Value:";
            // 
            // rtSelectedValue
            // 
            this.rtSelectedValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.rtSelectedValue.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtSelectedValue.ForeColor = System.Drawing.Color.Red;
            this.rtSelectedValue.Location = new System.Drawing.Point(106, 18);
            this.rtSelectedValue.Name = "rtSelectedValue";
            this.rtSelectedValue.OverrideCustomColorWithDefault = true;
            this.rtSelectedValue.Size = new System.Drawing.Size(127, 13);
            this.rtSelectedValue.TabIndex = 13;
            this.rtSelectedValue.Text = "<No Selection>";
            this.rtSelectedValue.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.rtSelectedValue.Underline = true;
            this.rtSelectedValue.UseMnemonic = false;
            // 
            // gpAssociatedGrant
            // 
            this.gpAssociatedGrant.Anchor = (System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.gpAssociatedGrant.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.gpAssociatedGrant.Controls.Add(this.grid);
            this.gpAssociatedGrant.Controls.Add(this.rtSelectedValue);
            this.gpAssociatedGrant.Controls.Add(this.bLabel2);
            this.gpAssociatedGrant.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gpAssociatedGrant.Location = new System.Drawing.Point(12, 64);
            this.gpAssociatedGrant.Name = "gpAssociatedGrant";
            this.gpAssociatedGrant.Size = new System.Drawing.Size(570, 284);
            this.gpAssociatedGrant.TabIndex = 14;
            this.gpAssociatedGrant.TabStop = false;
            // 
            // grid
            // 
            this.grid.AllowUserToAddRows = false;
            this.grid.AllowUserToDeleteRows = false;
            this.grid.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(245)))), ((int)(((byte)(251)))));
            this.grid.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.grid.Anchor = (System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.grid.BackgroundColor = System.Drawing.Color.Silver;
            this.grid.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.grid.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(207)))), ((int)(((byte)(221)))), ((int)(((byte)(240)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.grid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.columnGrantCode,
            this.columnDescription});
            this.grid.EnableHeadersVisualStyles = false;
            this.grid.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grid.GridColor = System.Drawing.Color.Silver;
            this.grid.Location = new System.Drawing.Point(6, 34);
            this.grid.MultiSelect = false;
            this.grid.Name = "grid";
            this.grid.ReadOnly = true;
            this.grid.RowHeadersVisible = false;
            this.grid.RowLineCount = 1;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            this.grid.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.grid.RowTemplate.Height = 18;
            this.grid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grid.Size = new System.Drawing.Size(558, 244);
            this.grid.TabIndex = 14;
            this.grid.UseFullCustomPainting = false;
            // 
            // columnGrantCode
            // 
            this.columnGrantCode.DataPropertyName = "grantCode";
            this.columnGrantCode.HeaderText = "Grant Code";
            this.columnGrantCode.Name = "columnGrantCode";
            this.columnGrantCode.ReadOnly = true;
            this.columnGrantCode.Width = 150;
            // 
            // columnDescription
            // 
            this.columnDescription.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.columnDescription.DataPropertyName = "description";
            this.columnDescription.HeaderText = "Description";
            this.columnDescription.Name = "columnDescription";
            this.columnDescription.ReadOnly = true;
            // 
            // rbGrant
            // 
            this.rbGrant.AutoSize = true;
            this.rbGrant.BackColor = System.Drawing.Color.Transparent;
            this.rbGrant.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbGrant.ForeColor = System.Drawing.Color.MediumBlue;
            this.rbGrant.Location = new System.Drawing.Point(27, 59);
            this.rbGrant.Name = "rbGrant";
            this.rbGrant.ReadOnly = false;
            this.rbGrant.SelectedValue = null;
            this.rbGrant.Size = new System.Drawing.Size(161, 17);
            this.rbGrant.TabIndex = 15;
            this.rbGrant.TabStop = true;
            this.rbGrant.Text = "Associate GL # With a Grant";
            this.rbGrant.UseVisualStyleBackColor = false;
            this.rbGrant.Value = "Associate GL # With a Grant";
            // 
            // gpNoGrant
            // 
            this.gpNoGrant.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.gpNoGrant.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.gpNoGrant.Controls.Add(this.lbNoGrant);
            this.gpNoGrant.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gpNoGrant.Location = new System.Drawing.Point(12, 12);
            this.gpNoGrant.Name = "gpNoGrant";
            this.gpNoGrant.Size = new System.Drawing.Size(570, 37);
            this.gpNoGrant.TabIndex = 16;
            this.gpNoGrant.TabStop = false;
            // 
            // lbNoGrant
            // 
            this.lbNoGrant.AutoSize = true;
            this.lbNoGrant.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.lbNoGrant.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbNoGrant.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbNoGrant.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbNoGrant.Location = new System.Drawing.Point(15, 16);
            this.lbNoGrant.Name = "lbNoGrant";
            this.lbNoGrant.Size = new System.Drawing.Size(276, 13);
            this.lbNoGrant.TabIndex = 1;
            this.lbNoGrant.Text = "The GL Number \'\' Should Not Be Associated With a Grant";
            // 
            // rbNoGrant
            // 
            this.rbNoGrant.AutoSize = true;
            this.rbNoGrant.BackColor = System.Drawing.Color.Transparent;
            this.rbNoGrant.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbNoGrant.ForeColor = System.Drawing.Color.MediumBlue;
            this.rbNoGrant.Location = new System.Drawing.Point(27, 7);
            this.rbNoGrant.Name = "rbNoGrant";
            this.rbNoGrant.ReadOnly = false;
            this.rbNoGrant.SelectedValue = null;
            this.rbNoGrant.Size = new System.Drawing.Size(197, 17);
            this.rbNoGrant.TabIndex = 17;
            this.rbNoGrant.TabStop = true;
            this.rbNoGrant.Text = "Do Not Associate GL # With a Grant";
            this.rbNoGrant.UseVisualStyleBackColor = false;
            this.rbNoGrant.Value = "Associate GL # With Grant";
            // 
            // rtAssociationDisabledReason
            // 
            this.rtAssociationDisabledReason.AutoSize = true;
            this.rtAssociationDisabledReason.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.rtAssociationDisabledReason.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtAssociationDisabledReason.ForeColor = System.Drawing.Color.Red;
            this.rtAssociationDisabledReason.Location = new System.Drawing.Point(243, 7);
            this.rtAssociationDisabledReason.Name = "rtAssociationDisabledReason";
            this.rtAssociationDisabledReason.OverrideCustomColorWithDefault = true;
            this.rtAssociationDisabledReason.Size = new System.Drawing.Size(226, 13);
            this.rtAssociationDisabledReason.TabIndex = 14;
            this.rtAssociationDisabledReason.Text = "Fund \'000\' Requires Grant Associations";
            this.rtAssociationDisabledReason.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.rtAssociationDisabledReason.UseMnemonic = false;
            this.rtAssociationDisabledReason.Visible = false;
            // 
            // AssociateGLNumberWithGrantForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(594, 397);
            this.Controls.Add(this.rtAssociationDisabledReason);
            this.Controls.Add(this.rbNoGrant);
            this.Controls.Add(this.gpNoGrant);
            this.Controls.Add(this.rbGrant);
            this.Controls.Add(this.gpAssociatedGrant);
            this.Controls.Add(this.groupPanel1);
            this.Controls.Add(this.bevelLine1);
            this.Controls.Add(this.okCancel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.MinimumSize = new System.Drawing.Size(594, 372);
            this.Name = "AssociateGLNumberWithGrantForm";
            this.Text = "Grant Lookup";
            this.Controls.SetChildIndex(this.okCancel1, 0);
            this.Controls.SetChildIndex(this.bevelLine1, 0);
            this.Controls.SetChildIndex(this.groupPanel1, 0);
            this.Controls.SetChildIndex(this.gpAssociatedGrant, 0);
            this.Controls.SetChildIndex(this.rbGrant, 0);
            this.Controls.SetChildIndex(this.gpNoGrant, 0);
            this.Controls.SetChildIndex(this.rbNoGrant, 0);
            this.Controls.SetChildIndex(this.llHelpVideo, 0);
            this.Controls.SetChildIndex(this.rtAssociationDisabledReason, 0);
            this.groupPanel1.ResumeLayout(false);
            this.groupPanel1.PerformLayout();
            this.gpAssociatedGrant.ResumeLayout(false);
            this.gpAssociatedGrant.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            this.gpNoGrant.ResumeLayout(false);
            this.gpNoGrant.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }

}
