using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using LanbeLia.Controls;
using LanbeLia.Controls.Common;
using LanbeLia.Data.SqlClient;
using MelveTor;
using MelveTor.Data;
using MelveTor.DataSets;
using MelveTor.Data.SqlClient;
using MelveTor.Interfaces;
using MelveTor.RecordManagement;
using MelveTor.Tools;
using MelveTor.Validation;
using LanbeLia.Settings;

namespace LanbeLia.Dialog.Common
{
	partial class RecordAuditForm : LanbeLia.Dialog.Base.RecordForm, IDetailsLoader
	{
		#region Public Properties
		private object _LinkedRecordId;
		public object LinkedRecordId
		{
			get { return _LinkedRecordId; }
			set
			{
				if (_LinkedRecordId == value)
					return;

				_LinkedRecordId = value;
			}
		}

		private string _LinkedTableName;
		public string LinkedTableName
		{
			get { return _LinkedTableName; }
			set
			{
				if (_LinkedTableName == value)
					return;

				_LinkedTableName = value;
			}
		}

		private AuditTrailType _AuditTrailType = AuditTrailType.All;

		public AuditTrailType AuditTrailType
		{
			get { return _AuditTrailType; }
			private set
			{
				if (_AuditTrailType == value)
					return;

				_AuditTrailType = value;
			}
		}

		#region IDetailsLoader Implementation

		public string GridTable
		{
			get { return "AuditDetails"; }
		}

		#endregion IDetailsLoader Implementation

		#endregion Public Properties

		#region Public Properties

		public BDataGridViewReadOnly Grid
		{
			get
			{
				return gridAuditDetails;
			}
		}
		#endregion

		#region Windows Form Designer generated code

		private System.ComponentModel.IContainer components;

		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            this.gridAuditDetails = new LanbeLia.Controls.Common.BDataGridViewReadOnly();
            this.referenceTable = new LanbeLia.Controls.Common.DataGridViewBTextBoxColumn();
            this.auditType = new LanbeLia.Controls.Common.DataGridViewBTextBoxColumn();
            this.displayColumnName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OldValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NewValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.referenceId = new LanbeLia.Controls.Common.DataGridViewBTextBoxColumn();
            this.rtAuditDateTime = new LanbeLia.Controls.Common.BReadOnlyField();
            this.label1 = new LanbeLia.Controls.Common.BLabel();
            this.lbReferenceFieldLabel2 = new LanbeLia.Controls.Common.BLabel();
            this.rtReferenceField2 = new LanbeLia.Controls.Common.BReadOnlyField();
            this.lbReferenceFieldLabel1 = new LanbeLia.Controls.Common.BLabel();
            this.rtReferenceField1 = new LanbeLia.Controls.Common.BReadOnlyField();
            this.lbReferenceFieldLabel3 = new LanbeLia.Controls.Common.BLabel();
            this.rtReferenceField3 = new LanbeLia.Controls.Common.BReadOnlyField();
            this.lbReferenceFieldLabel4 = new LanbeLia.Controls.Common.BLabel();
            this.rtReferenceField4 = new LanbeLia.Controls.Common.BReadOnlyField();
            this.label6 = new LanbeLia.Controls.Common.BLabel();
            this.rtUserName = new LanbeLia.Controls.Common.BReadOnlyField();
            this.label7 = new LanbeLia.Controls.Common.BLabel();
            this.rtSummary = new LanbeLia.Controls.Common.BReadOnlyField();
            this.groupPanel1 = new LanbeLia.Controls.GroupPanel();
            this.groupPanel2 = new LanbeLia.Controls.GroupPanel();
            this.rtTotals = new LanbeLia.Controls.Common.TotalsControl();
            ((System.ComponentModel.ISupportInitialize)(this.gridAuditDetails)).BeginInit();
            this.groupPanel1.SuspendLayout();
            this.groupPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // gridAuditDetails
            // 
            this.gridAuditDetails.AllowCustomStyle = false;
            this.gridAuditDetails.AllowUserToAddRows = false;
            this.gridAuditDetails.AllowUserToDeleteRows = false;
            this.gridAuditDetails.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(245)))), ((int)(((byte)(251)))));
            this.gridAuditDetails.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.gridAuditDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridAuditDetails.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.gridAuditDetails.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.gridAuditDetails.BackgroundColor = System.Drawing.Color.Silver;
            this.gridAuditDetails.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.gridAuditDetails.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(207)))), ((int)(((byte)(221)))), ((int)(((byte)(240)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridAuditDetails.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.gridAuditDetails.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridAuditDetails.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.referenceTable,
            this.auditType,
            this.displayColumnName,
            this.OldValue,
            this.NewValue,
            this.referenceId});
            this.gridAuditDetails.DeletionDefaultText = "Are you sure you wish to delete this row?";
            this.gridAuditDetails.DeletionPrompt = true;
            this.gridAuditDetails.EnableHeadersVisualStyles = false;
            this.gridAuditDetails.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gridAuditDetails.GridColor = System.Drawing.Color.Silver;
            this.gridAuditDetails.Location = new System.Drawing.Point(6, 28);
            this.gridAuditDetails.MultiSelect = false;
            this.gridAuditDetails.Name = "gridAuditDetails";
            this.gridAuditDetails.ReadOnly = true;
            this.gridAuditDetails.RowHeadersVisible = false;
            this.gridAuditDetails.RowLineCount = 1;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            this.gridAuditDetails.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.gridAuditDetails.RowTemplate.Height = 18;
            this.gridAuditDetails.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridAuditDetails.Size = new System.Drawing.Size(646, 154);
            this.gridAuditDetails.TabIndex = 9;
            this.gridAuditDetails.UseDataBindings = false;
            // 
            // referenceTable
            // 
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.White;
            this.referenceTable.DefaultCellStyle = dataGridViewCellStyle4;
            this.referenceTable.FillWeight = 80F;
            this.referenceTable.HeaderText = "Type/Reference #";
            this.referenceTable.Name = "referenceTable";
            this.referenceTable.ReadOnly = true;
            // 
            // auditType
            // 
            this.auditType.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.auditType.HeaderText = "Action";
            this.auditType.Name = "auditType";
            this.auditType.ReadOnly = true;
            this.auditType.Width = 70;
            // 
            // displayColumnName
            // 
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.Color.Maroon;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.displayColumnName.DefaultCellStyle = dataGridViewCellStyle5;
            this.displayColumnName.HeaderText = "Field";
            this.displayColumnName.Name = "displayColumnName";
            this.displayColumnName.ReadOnly = true;
            this.displayColumnName.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // OldValue
            // 
            dataGridViewCellStyle6.ForeColor = System.Drawing.Color.Maroon;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.OldValue.DefaultCellStyle = dataGridViewCellStyle6;
            this.OldValue.FillWeight = 70F;
            this.OldValue.HeaderText = "Old Value";
            this.OldValue.Name = "OldValue";
            this.OldValue.ReadOnly = true;
            this.OldValue.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // NewValue
            // 
            dataGridViewCellStyle7.ForeColor = System.Drawing.Color.Maroon;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.NewValue.DefaultCellStyle = dataGridViewCellStyle7;
            this.NewValue.FillWeight = 70F;
            this.NewValue.HeaderText = "New Value";
            this.NewValue.Name = "NewValue";
            this.NewValue.ReadOnly = true;
            this.NewValue.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // referenceId
            // 
            this.referenceId.HeaderText = "reference id";
            this.referenceId.Name = "referenceId";
            this.referenceId.ReadOnly = true;
            this.referenceId.Visible = false;
            // 
            // rtAuditDateTime
            // 
            this.rtAuditDateTime.BackColor = System.Drawing.Color.LightGray;
            this.rtAuditDateTime.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtAuditDateTime.ForeColor = System.Drawing.Color.Navy;
            this.rtAuditDateTime.Location = new System.Drawing.Point(72, 25);
            this.rtAuditDateTime.Name = "rtAuditDateTime";
            this.rtAuditDateTime.Size = new System.Drawing.Size(140, 13);
            this.rtAuditDateTime.TabIndex = 10;
            this.rtAuditDateTime.UseMnemonic = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.LightGray;
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label1.Location = new System.Drawing.Point(10, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(60, 13);
            this.label1.TabIndex = 11;
            this.label1.Text = "Date/Time:";
            // 
            // lbReferenceFieldLabel2
            // 
            this.lbReferenceFieldLabel2.BackColor = System.Drawing.Color.LightGray;
            this.lbReferenceFieldLabel2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbReferenceFieldLabel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbReferenceFieldLabel2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbReferenceFieldLabel2.Location = new System.Drawing.Point(218, 43);
            this.lbReferenceFieldLabel2.Name = "lbReferenceFieldLabel2";
            this.lbReferenceFieldLabel2.Size = new System.Drawing.Size(111, 13);
            this.lbReferenceFieldLabel2.TabIndex = 13;
            this.lbReferenceFieldLabel2.Text = "Field 1";
            this.lbReferenceFieldLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // rtReferenceField2
            // 
            this.rtReferenceField2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rtReferenceField2.BackColor = System.Drawing.Color.LightGray;
            this.rtReferenceField2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtReferenceField2.ForeColor = System.Drawing.Color.Navy;
            this.rtReferenceField2.Location = new System.Drawing.Point(335, 43);
            this.rtReferenceField2.Name = "rtReferenceField2";
            this.rtReferenceField2.Size = new System.Drawing.Size(311, 13);
            this.rtReferenceField2.TabIndex = 12;
            this.rtReferenceField2.UseMnemonic = false;
            // 
            // lbReferenceFieldLabel1
            // 
            this.lbReferenceFieldLabel1.BackColor = System.Drawing.Color.LightGray;
            this.lbReferenceFieldLabel1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbReferenceFieldLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbReferenceFieldLabel1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbReferenceFieldLabel1.Location = new System.Drawing.Point(218, 25);
            this.lbReferenceFieldLabel1.Name = "lbReferenceFieldLabel1";
            this.lbReferenceFieldLabel1.Size = new System.Drawing.Size(111, 13);
            this.lbReferenceFieldLabel1.TabIndex = 15;
            this.lbReferenceFieldLabel1.Text = "Field 1";
            this.lbReferenceFieldLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // rtReferenceField1
            // 
            this.rtReferenceField1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rtReferenceField1.BackColor = System.Drawing.Color.LightGray;
            this.rtReferenceField1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtReferenceField1.ForeColor = System.Drawing.Color.Navy;
            this.rtReferenceField1.Location = new System.Drawing.Point(335, 25);
            this.rtReferenceField1.Name = "rtReferenceField1";
            this.rtReferenceField1.Size = new System.Drawing.Size(311, 13);
            this.rtReferenceField1.TabIndex = 14;
            this.rtReferenceField1.UseMnemonic = false;
            // 
            // lbReferenceFieldLabel3
            // 
            this.lbReferenceFieldLabel3.BackColor = System.Drawing.Color.LightGray;
            this.lbReferenceFieldLabel3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbReferenceFieldLabel3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbReferenceFieldLabel3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbReferenceFieldLabel3.Location = new System.Drawing.Point(218, 61);
            this.lbReferenceFieldLabel3.Name = "lbReferenceFieldLabel3";
            this.lbReferenceFieldLabel3.Size = new System.Drawing.Size(111, 13);
            this.lbReferenceFieldLabel3.TabIndex = 19;
            this.lbReferenceFieldLabel3.Text = "Field 1";
            this.lbReferenceFieldLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // rtReferenceField3
            // 
            this.rtReferenceField3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rtReferenceField3.BackColor = System.Drawing.Color.LightGray;
            this.rtReferenceField3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtReferenceField3.ForeColor = System.Drawing.Color.Navy;
            this.rtReferenceField3.Location = new System.Drawing.Point(335, 61);
            this.rtReferenceField3.Name = "rtReferenceField3";
            this.rtReferenceField3.Size = new System.Drawing.Size(311, 13);
            this.rtReferenceField3.TabIndex = 18;
            this.rtReferenceField3.UseMnemonic = false;
            // 
            // lbReferenceFieldLabel4
            // 
            this.lbReferenceFieldLabel4.BackColor = System.Drawing.Color.LightGray;
            this.lbReferenceFieldLabel4.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbReferenceFieldLabel4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbReferenceFieldLabel4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbReferenceFieldLabel4.Location = new System.Drawing.Point(218, 79);
            this.lbReferenceFieldLabel4.Name = "lbReferenceFieldLabel4";
            this.lbReferenceFieldLabel4.Size = new System.Drawing.Size(111, 13);
            this.lbReferenceFieldLabel4.TabIndex = 17;
            this.lbReferenceFieldLabel4.Text = "Field 1";
            this.lbReferenceFieldLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // rtReferenceField4
            // 
            this.rtReferenceField4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rtReferenceField4.BackColor = System.Drawing.Color.LightGray;
            this.rtReferenceField4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtReferenceField4.ForeColor = System.Drawing.Color.Navy;
            this.rtReferenceField4.Location = new System.Drawing.Point(335, 79);
            this.rtReferenceField4.Name = "rtReferenceField4";
            this.rtReferenceField4.Size = new System.Drawing.Size(311, 13);
            this.rtReferenceField4.TabIndex = 16;
            this.rtReferenceField4.UseMnemonic = false;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = System.Drawing.Color.LightGray;
            this.label6.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label6.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label6.Location = new System.Drawing.Point(7, 43);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(63, 13);
            this.label6.TabIndex = 21;
            this.label6.Text = "User Name:";
            // 
            // rtUserName
            // 
            this.rtUserName.BackColor = System.Drawing.Color.LightGray;
            this.rtUserName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtUserName.ForeColor = System.Drawing.Color.Navy;
            this.rtUserName.Location = new System.Drawing.Point(72, 43);
            this.rtUserName.Name = "rtUserName";
            this.rtUserName.Size = new System.Drawing.Size(140, 13);
            this.rtUserName.TabIndex = 20;
            this.rtUserName.UseMnemonic = false;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.BackColor = System.Drawing.Color.LightGray;
            this.label7.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label7.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label7.Location = new System.Drawing.Point(15, 61);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(55, 13);
            this.label7.TabIndex = 22;
            this.label7.Text = "Summary:";
            // 
            // rtSummary
            // 
            this.rtSummary.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rtSummary.BackColor = System.Drawing.Color.LightGray;
            this.rtSummary.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtSummary.ForeColor = System.Drawing.Color.Navy;
            this.rtSummary.Location = new System.Drawing.Point(72, 61);
            this.rtSummary.Name = "rtSummary";
            this.rtSummary.Size = new System.Drawing.Size(124, 31);
            this.rtSummary.TabIndex = 23;
            this.rtSummary.UseMnemonic = false;
            // 
            // groupPanel1
            // 
            this.groupPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupPanel1.Controls.Add(this.gridAuditDetails);
            this.groupPanel1.Controls.Add(this.rtTotals);
            this.groupPanel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupPanel1.HeaderFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupPanel1.HeaderText = "Details";
            this.groupPanel1.Location = new System.Drawing.Point(12, 134);
            this.groupPanel1.Name = "groupPanel1";
            this.groupPanel1.Size = new System.Drawing.Size(658, 209);
            this.groupPanel1.TabIndex = 26;
            // 
            // groupPanel2
            // 
            this.groupPanel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupPanel2.Controls.Add(this.label1);
            this.groupPanel2.Controls.Add(this.rtAuditDateTime);
            this.groupPanel2.Controls.Add(this.rtReferenceField2);
            this.groupPanel2.Controls.Add(this.lbReferenceFieldLabel2);
            this.groupPanel2.Controls.Add(this.rtSummary);
            this.groupPanel2.Controls.Add(this.rtReferenceField1);
            this.groupPanel2.Controls.Add(this.label7);
            this.groupPanel2.Controls.Add(this.lbReferenceFieldLabel1);
            this.groupPanel2.Controls.Add(this.label6);
            this.groupPanel2.Controls.Add(this.rtReferenceField4);
            this.groupPanel2.Controls.Add(this.rtUserName);
            this.groupPanel2.Controls.Add(this.lbReferenceFieldLabel4);
            this.groupPanel2.Controls.Add(this.lbReferenceFieldLabel3);
            this.groupPanel2.Controls.Add(this.rtReferenceField3);
            this.groupPanel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupPanel2.HeaderFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupPanel2.HeaderText = "General Information";
            this.groupPanel2.Location = new System.Drawing.Point(12, 30);
            this.groupPanel2.Name = "groupPanel2";
            this.groupPanel2.Size = new System.Drawing.Size(658, 98);
            this.groupPanel2.TabIndex = 27;
            // 
            // rtTotals
            // 
            this.rtTotals.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.rtTotals.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtTotals.Location = new System.Drawing.Point(468, 185);
            this.rtTotals.Name = "rtTotals";
            this.rtTotals.Size = new System.Drawing.Size(185, 19);
            this.rtTotals.TabIndex = 17;
            this.rtTotals.TotalAlignment = LanbeLia.Controls.Common.TotalsControl.TotalAlignmentType.Right;
            this.rtTotals.TotalField.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.rtTotals.TotalField.BackColor = System.Drawing.Color.LightGray;
            this.rtTotals.TotalField.DecimalPlaces = 0;
            this.rtTotals.TotalField.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtTotals.TotalField.ForeColor = System.Drawing.Color.Blue;
            this.rtTotals.TotalField.Location = new System.Drawing.Point(132, 3);
            this.rtTotals.TotalField.Name = "rtTotal";
            this.rtTotals.TotalField.Size = new System.Drawing.Size(50, 13);
            this.rtTotals.TotalField.TabIndex = 0;
            this.rtTotals.TotalField.Text = "0";
            this.rtTotals.TotalField.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.rtTotals.TotalField.UseComma = true;
            this.rtTotals.TotalField.UseDollarSign = false;
            this.rtTotals.TotalField.UseMnemonic = false;
            this.rtTotals.TotalField.UseSetDecimalCount = false;
            this.rtTotals.TotalField.Value = 0;
            this.rtTotals.TotalFieldWidth = 50;
            this.rtTotals.TotalLabelText = "Total Details:";
            // 
            // RecordAuditForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(682, 396);
            this.Controls.Add(this.groupPanel2);
            this.Controls.Add(this.groupPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.Name = "RecordAuditForm";
            this.ShowAudit = false;
            this.ShowExtraNavigationButtons = false;
            this.ShowRecordManagementButtons = false;
            this.Text = "Audit Record Details";
            this.UseNavigationPosition = false;
            this.Controls.SetChildIndex(this.groupPanel1, 0);
            this.Controls.SetChildIndex(this.groupPanel2, 0);
            ((System.ComponentModel.ISupportInitialize)(this.gridAuditDetails)).EndInit();
            this.groupPanel1.ResumeLayout(false);
            this.groupPanel2.ResumeLayout(false);
            this.groupPanel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

		#endregion Windows Form Designer generated code

		private LanbeLia.Controls.Common.BDataGridViewReadOnly gridAuditDetails;
		private LanbeLia.Controls.Common.BLabel label1;
		private LanbeLia.Controls.Common.BLabel lbReferenceFieldLabel2;
		private LanbeLia.Controls.Common.BReadOnlyField rtReferenceField2;
		private LanbeLia.Controls.Common.BLabel lbReferenceFieldLabel1;
		private LanbeLia.Controls.Common.BReadOnlyField rtReferenceField1;
		private LanbeLia.Controls.Common.BLabel lbReferenceFieldLabel3;
		private LanbeLia.Controls.Common.BReadOnlyField rtReferenceField3;
		private LanbeLia.Controls.Common.BLabel lbReferenceFieldLabel4;
		private LanbeLia.Controls.Common.BReadOnlyField rtReferenceField4;
		private LanbeLia.Controls.Common.BLabel label7;
		private LanbeLia.Controls.GroupPanel groupPanel1;
		private LanbeLia.Controls.GroupPanel groupPanel2;
		protected LanbeLia.Controls.Common.BReadOnlyField rtAuditDateTime;
		protected LanbeLia.Controls.Common.BLabel label6;
		protected LanbeLia.Controls.Common.BReadOnlyField rtUserName;
		protected LanbeLia.Controls.Common.BReadOnlyField rtSummary;
		private LanbeLia.Controls.Common.DataGridViewBTextBoxColumn referenceTable;
		private LanbeLia.Controls.Common.DataGridViewBTextBoxColumn auditType;
		private System.Windows.Forms.DataGridViewTextBoxColumn displayColumnName;
		private System.Windows.Forms.DataGridViewTextBoxColumn OldValue;
		private System.Windows.Forms.DataGridViewTextBoxColumn NewValue;
		private LanbeLia.Controls.Common.DataGridViewBTextBoxColumn referenceId;
		private LanbeLia.Controls.Common.TotalsControl rtTotals;
	}
}
