/*
 * Lists the attachment rows of one fiscal year and type from a shared data set, and lets the user
 * edit each row's description or upload a file for it. The constructor filters the
 * "FiscalYearAttachments" table into a view that the grid shows. Clicking Description opens a note
 * dialog, and clicking Upload opens a details dialog. An upload checks the file, streams it to the
 * attachment service under a new GUID-based name, and writes that name back into the row. Rows
 * whose path looks like such a GUID name get a read-only path cell, once after the first binding
 * and again after each successful upload.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using LanbeLia.Controls.Common;
using LanbeLia.Dialog.Base;
using LanbeLia.Dialog.Common;
using LanbeLia.UserInterface;
using MelveTor;
using MelveTor.Web;

namespace LanbeLia.Web.FinancialData
{
    public class WebFinancialDataAttachmentsForm : BRALANORForm
    {
        #region Fields (6)

        /// <summary>
        /// The caller's data set; the dialogs write their results straight into its rows.
        /// </summary>
        private DataSet DataSet;
        /// <summary>
        /// Matched against the end of the full file name, ignoring case, by EndsWithAny.
        /// </summary>
        private readonly string[] validAttachmentExtensions = new[] { ".xls", ".xlsx", ".pdf", ".doc", ".docx" };
        private int UnitId;
        private int Year;
        private string TableName;
        private String serviceUrl;

        #endregion Fields

        #region Constructors (1)
        private IContainer components;
        private LanbeLia.Controls.Common.BDataGridViewEdit gridLinked;
        private LanbeLia.Controls.BevelLine bevelLine1;
        private LanbeLia.Controls.OkCancel okCancel;
        private LanbeLia.Controls.Common.DataGridViewBTextBoxColumn attachmentPath;
        private LanbeLia.Controls.Common.DataGridViewBButtonColumn btnUpload;
        private LanbeLia.Controls.Common.DataGridViewBTextBoxColumn shortName;
        private LanbeLia.Controls.Common.DataGridViewBButtonColumn columnLongName;

        public WebFinancialDataAttachmentsForm(DataSet dataSet, int unitId, int year, string tableName, string webServiceUrl)
        {
            InitializeComponent();

            DataSet = dataSet;
            Year = year;
            UnitId = unitId;
            TableName = tableName;
            serviceUrl = webServiceUrl;
            // In design mode the form stops here, before the table lookups and event wiring below.
            if (ControlTools.DesignMode()) return;

            columnLongName.UseColumnTextForButtonValue = true;
            // The defaults give rows added through the grid the same year and type the view
            // filters on, so they stay visible after they are added.
            dataSet.Tables["FiscalYearAttachments"].Columns["fiscalYear"].DefaultValue = year;
            dataSet.Tables["FiscalYearAttachments"].Columns["type"].DefaultValue = tableName;
            
            // With year 2020 and table name "Budget", the row filter reads fiscalYear=2020 AND
            // type='Budget'.
            DataView view = new DataView(dataSet.Tables["FiscalYearAttachments"], "fiscalYear=" + year + " AND type='" + tableName + "'", string.Empty, DataViewRowState.CurrentRows);
            gridLinked.UpdateDataBindings(view);
            gridLinked.DataBindingComplete += gridLinked_DataBindingComplete;
            gridLinked.DataError += gridLinked_DataError;

            columnLongName.MouseClick += columnLongName_MouseClick;
            btnUpload.MouseClick += btnUpload_MouseClick;
        }

        #endregion Constructors

        void gridLinked_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Because this handler exists, the grid does not show its own error dialog, and the
            // bad value is otherwise ignored.
            e.Cancel = false;
        }

        /// <summary>
        /// Only sets cells to read-only and never clears the flag, so a row stays locked once it
        /// has matched.
        /// </summary>
        private void DisableUploadedRows()
        {
            for (int i = 0; i < gridLinked.Rows.Count; i++)
            {
                if (IsUploadAttachment(gridLinked.Rows[i].Cells["attachmentPath"].Value.ToType<string>()))
                {
                    gridLinked.Rows[i].Cells["attachmentPath"].ReadOnly = true;
                }
            }
        }

        private bool HasValidAttachmentType(string fileName)
        {
            return EndsWithAny(fileName, validAttachmentExtensions);
        }

        private bool EndsWithAny(string input, params string[] stringsToCheck)
        {
            foreach (string ending in stringsToCheck)
            {
                if (input.EndsWith(ending, StringComparison.InvariantCultureIgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Determines if an attachment is an uploaded document.
        /// </summary>
        /// <param name="attachmentPath">The attachment path to check</param>
        /// <returns><c>true</c> if a new file, otherwise <c>false</c></returns>
        public static bool IsUploadAttachment(string attachmentPath)
        {
            // "3f2504e0-4f89-11d3-9a0c-0305e82c3301.pdf" gives the text before the first dot,
            // which matches and returns true. "report.v2.pdf" gives "report" and returns false.
            // Surrounding braces are optional.
            if (attachmentPath.IsNullOrEmpty() || !attachmentPath.Contains('.')) return false;
            var fileNameNoExtension = attachmentPath.Substring(0, attachmentPath.IndexOf('.'));

            var guidRegex = new Regex(@"^(\{{0,1}([0-9a-fA-F]){8}-([0-9a-fA-F]){4}-([0-9a-fA-F]){4}-([0-9a-fA-F]){4}-([0-9a-fA-F]){12}\}{0,1})$");
            return guidRegex.IsMatch(fileNameNoExtension);
        }

        private void gridLinked_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            DisableUploadedRows();
            // Unsubscribing means only the first binding pass runs this; after that, the upload
            // handler calls DisableUploadedRows itself.
            gridLinked.DataBindingComplete -= gridLinked_DataBindingComplete;
        }

        private void columnLongName_MouseClick(DataGridViewCellMouseEventArgs e)
        {
            var dataRow = gridLinked.DataRowFromGridIndex(e.RowIndex);
            if (dataRow == null) return;

            // The dialog result is not checked, so Notes is written back however the dialog is
            // closed.
            using (NoteFormBasic noteForm = new NoteFormBasic(dataRow["longName"].ToType<string>()))
            {
                noteForm.ShowDialog();
                dataRow["longName"] = noteForm.Notes;
            }
        }

        private void btnUpload_MouseClick(DataGridViewCellMouseEventArgs e)
        {
            var dataRow = gridLinked.DataRowFromGridIndex(e.RowIndex);
            if (dataRow == null) return;

            using (var details = new WebFinancialUploadDetails(dataRow))
            {
                // The checks run in this order: existence, size, extension. Each failure shows a
                // message and returns, which also skips the final DisableUploadedRows.
                if (details.ShowDialog() != DialogResult.OK) return;
                var finfo = new FileInfo(details.FileName);
                if (!finfo.Exists)
                {
                    BMessageBox.ShowError("Could not find file - please check the file path and try again.");
                    return;
                }
                // The limit is 10,485,760 bytes, and a file of exactly that size passes.
                if (finfo.Length > 10 * 1024 * 1024)
                {
                    BMessageBox.ShowError("File too large - only files up to 10 MB are allowed.");
                    return;
                }
                if (!HasValidAttachmentType(details.FileName))
                {
                    BMessageBox.ShowError("Unable to upload this file type - valid file extensions are: " + string.Join(", ", validAttachmentExtensions));
                    return;
                }
                using (var file = new FileStream(details.FileName, FileMode.Open, FileAccess.Read))
                {
                    var attachmentServiceUploader = WebDataServiceTools.GetAttachmentServiceClient(serviceUrl);
                    // A GUID prefix before the extension is the pattern IsUploadAttachment
                    // recognises. The extension comes from the dialog, not from the file name
                    // checked above.
                    var fileName = Guid.NewGuid().ToString() + details.Extension;

                    attachmentServiceUploader.UploadFile(new MelveTor.NordevexAttachmentService.FileUploadMessage() { DataStream = file, FileName = fileName });
                    
                    // The row is updated only after UploadFile returns, so an exception during the
                    // upload leaves the row unchanged.
                    dataRow["shortName"] = details.ShortName;
                    dataRow["longName"] = details.LongName;
                    dataRow["attachmentPath"] = fileName;
               }
            }
            // Reached only after a successful upload, and it locks the path cell that was just
            // filled in.
            DisableUploadedRows();
        }

        #region Methods
       protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The column Names set here, such as "attachmentPath", are the keys that
        /// DisableUploadedRows uses to look up cells.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.gridLinked = new LanbeLia.Controls.Common.BDataGridViewEdit();
            this.bevelLine1 = new LanbeLia.Controls.BevelLine();
            this.okCancel = new LanbeLia.Controls.OkCancel();
            this.attachmentPath = new LanbeLia.Controls.Common.DataGridViewBTextBoxColumn();
            this.btnUpload = new LanbeLia.Controls.Common.DataGridViewBButtonColumn();
            this.shortName = new LanbeLia.Controls.Common.DataGridViewBTextBoxColumn();
            this.columnLongName = new LanbeLia.Controls.Common.DataGridViewBButtonColumn();
            ((System.ComponentModel.ISupportInitialize)(this.gridLinked)).BeginInit();
            this.SuspendLayout();
            // 
            // llHelpVideo
            // 
            this.llHelpVideo.LinkColor = System.Drawing.Color.Green;
            this.llHelpVideo.Location = new System.Drawing.Point(12, 241);
            // 
            // gridLinked
            // 
            this.gridLinked.AllowUserToResizeRows = false;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(245)))), ((int)(((byte)(251)))));
            this.gridLinked.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle3;
            this.gridLinked.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridLinked.AutoGenerateColumns = false;
            this.gridLinked.BackgroundColor = System.Drawing.Color.Silver;
            this.gridLinked.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(207)))), ((int)(((byte)(221)))), ((int)(((byte)(240)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridLinked.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.gridLinked.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridLinked.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.attachmentPath,
            this.btnUpload,
            this.shortName,
            this.columnLongName});
            this.gridLinked.EnableHeadersVisualStyles = false;
            this.gridLinked.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gridLinked.GridColor = System.Drawing.Color.Silver;
            this.gridLinked.Location = new System.Drawing.Point(12, 12);
            this.gridLinked.MultiSelect = false;
            this.gridLinked.Name = "gridLinked";
            this.gridLinked.RowHeadersVisible = false;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            this.gridLinked.RowsDefaultCellStyle = dataGridViewCellStyle2;
            this.gridLinked.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.gridLinked.Size = new System.Drawing.Size(760, 243);
            this.gridLinked.TabIndex = 5;
            // 
            // bevelLine1
            // 
            this.bevelLine1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bevelLine1.Angle = 90;
            this.bevelLine1.Location = new System.Drawing.Point(12, 274);
            this.bevelLine1.Name = "bevelLine1";
            this.bevelLine1.Size = new System.Drawing.Size(760, 2);
            this.bevelLine1.TabIndex = 4;
            this.bevelLine1.TabStop = false;
            // 
            // okCancel
            // 
            this.okCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okCancel.ButtonColor = System.Drawing.Color.WhiteSmoke;
            this.okCancel.CancelButtonText = "&Cancel";
            this.okCancel.CanceledEnabled = false;
            this.okCancel.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.okCancel.HorizontalAlignment = LanbeLia.Controls.ButtonAlignment.Right;
            this.okCancel.Location = new System.Drawing.Point(596, 282);
            this.okCancel.MaximumSize = new System.Drawing.Size(0, 23);
            this.okCancel.MinimumSize = new System.Drawing.Size(176, 25);
            this.okCancel.Name = "okCancel";
            this.okCancel.OkButtonText = "&Close";
            this.okCancel.OkEnabled = true;
            this.okCancel.ShowCancel = false;
            this.okCancel.ShowOk = true;
            this.okCancel.Size = new System.Drawing.Size(176, 25);
            this.okCancel.TabIndex = 3;
            // 
            // attachmentPath
            // 
            this.attachmentPath.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle4.NullValue = "String.Empty";
            this.attachmentPath.DefaultCellStyle = dataGridViewCellStyle4;
            this.attachmentPath.HeaderText = "Attachment URL";
            this.attachmentPath.Name = "attachmentPath";
            // 
            // btnUpload
            // 
            this.btnUpload.ButtonText = "Upload";
            this.btnUpload.HeaderText = "";
            this.btnUpload.Name = "btnUpload";
            this.btnUpload.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.btnUpload.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.btnUpload.Text = "Upload";
            this.btnUpload.UseColumnTextForButtonValue = true;
            // 
            // shortName
            // 
            this.shortName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.shortName.HeaderText = "Display Label";
            this.shortName.Name = "shortName";
            // 
            // columnLongName
            // 
            this.columnLongName.AllowReadOnlyClick = true;
            this.columnLongName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.columnLongName.ButtonText = "Description";
            this.columnLongName.HeaderText = "Description";
            this.columnLongName.Name = "columnLongName";
            this.columnLongName.Text = "Description";
            this.columnLongName.Width = 80;
            // 
            // WebFinancialDataAttachmentsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 319);
            this.Controls.Add(this.gridLinked);
            this.Controls.Add(this.bevelLine1);
            this.Controls.Add(this.okCancel);
            this.Name = "WebFinancialDataAttachmentsForm";
            this.Text = "Attachments";
            this.Controls.SetChildIndex(this.okCancel, 0);
            this.Controls.SetChildIndex(this.bevelLine1, 0);
            this.Controls.SetChildIndex(this.gridLinked, 0);
            this.Controls.SetChildIndex(this.llHelpVideo, 0);
            ((System.ComponentModel.ISupportInitialize)(this.gridLinked)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion Methods
    }
}
