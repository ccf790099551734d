/*
 * Reads an exported report file, lists the reports it contains, and imports the ones the user
 * moves to the right table. OnShown builds a table of category, name and overwrite flag, then
 * fills it through ReadExportedFile. That method calls ReportManager.ImportReports with true and
 * an empty selection, and the found reports come back in sco. Moving a row right checks for a
 * same-named report and may set its overwrite flag; moving left clears the flag, and cell
 * formatting shows the flag as a suffix. Import calls ImportReports again with false and the
 * chosen rows, and exposes the result through public properties for callers to read after the form
 * closes.
 */
using MelveTor;
using MelveTor.Data.SqlClient;
using MelveTor.Tools;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using LanbeLia.Settings;
using LanbeLia.Tools;
using LanbeLia.UserInterface;
using MelveTor.Reporting;

namespace LanbeLia.Reporting.Forms
{
    public class ImportMultipleReportsForm : LanbeLia.Dialog.Base.BRALANORForm
    {
        /// <summary>
        /// Column order matters: ReadExportedFile adds rows as object arrays in categoryName,
        /// reportName, overwrite order.
        /// </summary>
        private DataTable eTable;

        /// <summary>
        /// Stays false if the form is cancelled, the import fails, or the import returns an empty
        /// list.
        /// </summary>
        private bool _ImportedReports = false;

        public bool ImportedReports 
        {
            get { return _ImportedReports; }
        }

        /// <summary>
        /// Null unless the last successful import returned at least one entry.
        /// </summary>
        private Other.ReportExportObject _FirstImportedReport;

        public Other.ReportExportObject FirstImportedReport 
        {
            get { return _FirstImportedReport; }
        }

        /// <summary>
        /// Starts empty, so a caller reading it after Cancel gets an empty list rather than null. A
        /// successful import replaces it with the returned list.
        /// </summary>
        private List<Other.ReportExportObject> _ListImportedReports = new List<Other.ReportExportObject>();

        public List<Other.ReportExportObject> ListImportedReports
        {
            get { return _ListImportedReports; }
        }

        LorreviaProvider provider;
        /// <summary>
        /// The same path is read twice: once to list its contents and once to import the chosen
        /// reports.
        /// </summary>
        string exportFileName = string.Empty;

        public ImportMultipleReportsForm(string exportFileName)
        {
            InitializeComponent();

            this.rtZipFile.Text = exportFileName;
            this.exportFileName = exportFileName;
            this.provider = LorreviaProviderFactory.GetProvider(DatabaseType.Microsoft_SQL);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            this.eTable = new DataTable();
            this.eTable.Columns.Add("categoryName", typeof(string));
            this.eTable.Columns.Add("reportName", typeof(string));
            this.eTable.Columns.Add("overwrite", typeof(bool));

            // If reading fails, the method returns before the picker gets columns or data. The
            // table then has no rows, so Import only shows the empty-selection balloon.
            ErrorCode err = ReadExportedFile(this.exportFileName);

            if (!err.Success)
            {
                LanbeLia.Tools.MiscTools.DisplayError(err, true, false);
                return;
            }
            
            this.bTablePicker1.AddColumn("reportName", "Report Name", GridColumnTypes.TextBox, "reportName", 0, true);
            this.bTablePicker1.gridRightTable.CellFormatting += new DataGridViewCellFormattingEventHandler(gridRightTable_CellFormatting);
            this.bTablePicker1.SetDataTable(this.eTable);
            this.bTablePicker1.AllowMoveRight += new LanbeLia.Controls.Common.OnAllowMoveToRightTable(bTablePicker1_AllowMoveRight);
            this.bTablePicker1.AllowMoveLeft += new LanbeLia.Controls.Common.OnAllowMoveToLeftTable(bTablePicker1_AllowMoveLeft);
        }

        /// <summary>
        /// Only the first column is changed, and only its displayed value. For example, "Budget"
        /// with overwrite true shows as "Budget  (will overwrite)", while the row keeps "Budget"
        /// for the import.
        /// </summary>
        private void gridRightTable_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex != 0)
                return;

            DataRow row = ((this.bTablePicker1.gridRightTable.Rows[e.RowIndex].DataBoundItem) as DataRowView).Row;
            bool overwrite = DataTools.ToType<bool>(row["overwrite"]);

            if (overwrite)
            {
                e.Value = e.Value?.ToString() + "  (will overwrite)";
            }
        }

        /// <summary>
        /// Clearing the flag means a row moved back and then right again is asked about overwriting
        /// again, instead of keeping the earlier answer.
        /// </summary>
        private bool bTablePicker1_AllowMoveLeft(DataRow dataRow, bool movingAll)
        {
            if (dataRow != null)
                dataRow["overwrite"] = false;

            return true;
        }

        /// <summary>
        /// Null blocks the move. Otherwise the move is always allowed; the answer only sets the
        /// flag. Names match case-insensitively, so "budget" matches an existing "Budget", and the
        /// user is asked once for each match.
        /// </summary>
        bool bTablePicker1_AllowMoveRight(DataRow dataRow, bool movingAll)
        {
            if (dataRow == null)
                return false;

            string category = DataTools.ToType<string>(dataRow["categoryName"]);
            string name = DataTools.ToType<string>(dataRow["reportName"]);

            MelveTor.Reporting.ReportCategory c = ApplicationGlobal.ReportManager.Categories[category];

            foreach (MelveTor.Reporting.ReportObject ro in c.Reports)
            {
                if (ro.Name.Equals(name, StringComparison.InvariantCultureIgnoreCase))
                {
                    DialogResult dr = BMessageBox.ShowYesNoQuestion("The Report '" + name + "' already exists in the system." + "  Would you like to overwrite the existing Report?\r\n\r\nNOTE:  If you select No, the system will create a new Report with a number appended as to not overwrite the existing Report.");

                    if (dr == DialogResult.Yes)
                    {
                        dataRow["overwrite"] = true;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// The first report's category fills the label. A change of category between consecutive
        /// rows marks the file as multi-category. For example, categories A, A, B set multiple on
        /// the third row. With no reports, the label keeps "&lt;None&gt;".
        /// </summary>
        ErrorCode ReadExportedFile(string exportFileName)
        {
            List<Other.ReportExportObject> eo = new List<Other.ReportExportObject>();
            List<Other.ReportExportObject> sco = new List<Other.ReportExportObject>();

            ErrorCode err = ApplicationGlobal.ReportManager.ImportReports(exportFileName, true, eo, ref sco);

            if (!err.Success)
                return err;

            bool first = true;
            bool multiple = false;
            string category = string.Empty;

            foreach (LanbeLia.Reporting.Other.ReportExportObject exportedReport in sco)
            {
                if (first)
                {
                    this.rtCategory.Text = exportedReport.Category;

                    first = false;
                }

                if (!category.IsNullOrEmpty() && category != exportedReport.Category)
                {
                    multiple = true;
                }

                this.eTable.Rows.Add(new object[] { exportedReport.Category, exportedReport.Name, false });                
                category = exportedReport.Category;
            }

            if (multiple)
            {
                this.rtCategory.Text = "Multile (Group Report Backup)";
                // The category column appears only for multi-category files, so same-named reports
                // from different categories can be told apart.
                this.bTablePicker1.AddColumn("categoryName", "Category", GridColumnTypes.TextBox, "categoryName", 0, true);
            }

            return err;
        }

        /// <summary>
        /// Builds the selection from the right-table flag, carrying each row's overwrite choice
        /// into its ReportExportObject.
        /// </summary>
        void ImportReports()
        {
            List<Other.ReportExportObject> eo = new List<Other.ReportExportObject>();

            foreach (DataRow row in this.eTable.Rows)
            {
                if (DataTools.ToType<bool>(row[LanbeLia.Controls.Common.BTablePicker.IsInRightTableString]))
                {
                    eo.Add(new LanbeLia.Reporting.Other.ReportExportObject(
                        DataTools.ToType<string>(row["categoryName"]),
                        DataTools.ToType<string>(row["reportName"]),
                        DataTools.ToType<bool>(row["overwrite"])));
                }
            }

            if (eo.Count <= 0)
            {
                string balloonToolTipMessageText = "You have not selected any reports to import.";
                string balloonToolTipTitle = "Error";

                LanbeLia.UserInterface.BalloonTip bt = LanbeLia.UserInterface.BalloonTip.GetBallonTip();
                bt.Format(this.btnImport, LanbeLia.UserInterface.BalloonTipType.MessageBalloon, balloonToolTipTitle,
                    balloonToolTipMessageText, LanbeLia.UserInterface.BalloonAlignment.TopRight, LanbeLia.UserInterface.BalloonTipIcon.Error);
                bt.Show();

                return;
            }

            List<Other.ReportExportObject> sco = new List<Other.ReportExportObject>();

            // The second call passes false and the chosen rows; sco is refilled with what the
            // report manager reports back.
            ErrorCode err = ApplicationGlobal.ReportManager.ImportReports(exportFileName, false, eo, ref sco);

            if (!err.Success)
            {
                LanbeLia.Tools.MiscTools.DisplayError(err, true, false);
                return;
            }

            // Set before the count check, so a successful import that returns nothing still leaves
            // an empty list rather than the previous one.
            this._ListImportedReports = sco;

            if (sco.Count > 0)
            {
                this._ImportedReports = true;
                this._FirstImportedReport = sco[0];
            }

            BMessageBox.ShowInformation("Successfully imported your selected Report(s).");
            // The form closes only after a successful import; on failure it stays open.
            this.Close();
        }

        #region Events
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnImport_Click(object sender, EventArgs e)
        {
            ImportReports();
        }
        #endregion

        #region InitializeComponent
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
        
        IContainer components = null;

        /// <summary>
        /// Lays out the two read-only info fields, their labels, the picker, a separator and the
        /// Import and Cancel buttons.
        /// </summary>
        void InitializeComponent()
        {
            this.bTablePicker1 = new LanbeLia.Controls.Common.BTablePicker();
            this.bevelLine1 = new LanbeLia.Controls.BevelLine();
            this.btnCancel = new LanbeLia.Controls.Common.BButton();
            this.btnImport = new LanbeLia.Controls.Common.BButton();
            this.bLabel1 = new LanbeLia.Controls.Common.BLabel();
            this.bLabel2 = new LanbeLia.Controls.Common.BLabel();
            this.rtZipFile = new LanbeLia.Controls.Common.BReadOnlyField();
            this.rtCategory = new LanbeLia.Controls.Common.BReadOnlyField();
            this.SuspendLayout();
            // 
            // bTablePicker1
            // 
            this.bTablePicker1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.bTablePicker1.LeftTableLabel = "Reports Found in Exported File";
            this.bTablePicker1.Location = new System.Drawing.Point(12, 62);
            this.bTablePicker1.Name = "bTablePicker1";
            this.bTablePicker1.RightTableLabel = "Reports to Import";
            this.bTablePicker1.Size = new System.Drawing.Size(632, 285);
            this.bTablePicker1.TabIndex = 0;
            // 
            // bevelLine1
            // 
            this.bevelLine1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.bevelLine1.Angle = 90;
            this.bevelLine1.Location = new System.Drawing.Point(12, 353);
            this.bevelLine1.Name = "bevelLine1";
            this.bevelLine1.Size = new System.Drawing.Size(632, 2);
            this.bevelLine1.TabIndex = 1;
            this.bevelLine1.TabStop = false;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnCancel.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.btnCancel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ForeColor = System.Drawing.Color.Black;
            this.btnCancel.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCancel.Location = new System.Drawing.Point(569, 367);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.ReadOnly = false;
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnImport
            // 
            this.btnImport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnImport.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnImport.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.btnImport.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnImport.ForeColor = System.Drawing.Color.Black;
            this.btnImport.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnImport.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnImport.Location = new System.Drawing.Point(488, 367);
            this.btnImport.Name = "btnImport";
            this.btnImport.ReadOnly = false;
            this.btnImport.Size = new System.Drawing.Size(75, 23);
            this.btnImport.TabIndex = 3;
            this.btnImport.Text = "&Import";
            this.btnImport.UseVisualStyleBackColor = false;
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // bLabel1
            // 
            this.bLabel1.AutoSize = true;
            this.bLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel1.Location = new System.Drawing.Point(11, 27);
            this.bLabel1.Name = "bLabel1";
            this.bLabel1.Size = new System.Drawing.Size(88, 13);
            this.bLabel1.TabIndex = 4;
            this.bLabel1.Text = "Selected Zip File:";
            // 
            // bLabel2
            // 
            this.bLabel2.AutoSize = true;
            this.bLabel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel2.Location = new System.Drawing.Point(11, 10);
            this.bLabel2.Name = "bLabel2";
            this.bLabel2.Size = new System.Drawing.Size(104, 13);
            this.bLabel2.TabIndex = 5;
            this.bLabel2.Text = "Report Category:";
            // 
            // rtZipFile
            // 
            this.rtZipFile.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.rtZipFile.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtZipFile.ForeColor = System.Drawing.Color.Navy;
            this.rtZipFile.Location = new System.Drawing.Point(121, 27);
            this.rtZipFile.Name = "rtZipFile";
            this.rtZipFile.Size = new System.Drawing.Size(523, 32);
            this.rtZipFile.TabIndex = 6;
            this.rtZipFile.Text = "<None>";
            this.rtZipFile.UseMnemonic = false;
            // 
            // rtCategory
            // 
            this.rtCategory.AutoSize = true;
            this.rtCategory.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.rtCategory.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtCategory.ForeColor = System.Drawing.Color.Navy;
            this.rtCategory.Location = new System.Drawing.Point(121, 10);
            this.rtCategory.Name = "rtCategory";
            this.rtCategory.Size = new System.Drawing.Size(48, 13);
            this.rtCategory.TabIndex = 7;
            this.rtCategory.Text = "<None>";
            this.rtCategory.UseMnemonic = false;
            // 
            // ImportMultipleReportsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(656, 402);
            this.Controls.Add(this.rtCategory);
            this.Controls.Add(this.rtZipFile);
            this.Controls.Add(this.bLabel2);
            this.Controls.Add(this.bLabel1);
            this.Controls.Add(this.btnImport);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.bevelLine1);
            this.Controls.Add(this.bTablePicker1);
            this.Name = "ImportMultipleReportsForm";
            this.Text = "Report Import";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        
        LanbeLia.Controls.Common.BTablePicker bTablePicker1;
        LanbeLia.Controls.BevelLine bevelLine1;
        LanbeLia.Controls.Common.BButton btnCancel;
        LanbeLia.Controls.Common.BButton btnImport;
        LanbeLia.Controls.Common.BLabel bLabel1;
        LanbeLia.Controls.Common.BLabel bLabel2;
        private LanbeLia.Controls.Common.BReadOnlyField rtZipFile;
        private LanbeLia.Controls.Common.BReadOnlyField rtCategory;
        #endregion

    }
}
