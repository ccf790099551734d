/*
 * Lets the user edit the items of an HTML list in a one-column grid and rebuilds the list markup
 * from the edited rows. The constructor stores the list kind and the starting markup and builds
 * the designer controls. It then parses the markup into a lazily created DataTable that is bound
 * to the grid. GetHtml later reads the rows back in table order and wraps them with HtmlTag.OL or
 * UL.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using LanbeLia.Controls;
using LanbeLia.Controls.Common;
using LanbeLia.Dialog.Base;
using MelveTor.Tools;

namespace LanbeLia.Forms.Common
{
  /// <summary>
  /// Edits the items of an html list (ordered or unordered) in a grid.
  /// </summary>
  public class BHtmlListForm : BRALANORForm
  {
    private readonly bool _orderedList;
    private readonly string _selection;
    private DataTable _dataTable;

    private System.ComponentModel.IContainer components;
    private BDataGridViewEdit gridHtmlList;
    private BevelLine bevelLine1;
    private OkCancel okCancel1;
    private DataGridViewBTextBoxColumn ItemText;

    /// <summary>
    /// Gets the data table.
    /// </summary>
    /// <value>The data table.</value>
    private DataTable DataTable
    {
      // Created on first access, so ParseRows, the grid binding and GetHtml all share one table.
      get
      {
        if (_dataTable == null)
        {
          _dataTable = CreateDataTable();
        }

        return _dataTable;
      }
    }

    /// <summary>
    /// Initializes a new instance of the form.
    /// </summary>
    /// <param name="orderedList">if set to <c>true</c> [ordered list].</param>
    /// <param name="selection">The selection.</param>
    public BHtmlListForm(bool orderedList, string selection)
    {
      // Both fields are set before Initialize, which reads _selection. InitializeComponent runs
      // first because the grid binding needs gridHtmlList.
      _orderedList = orderedList;
      _selection = selection;
      InitializeComponent();
      Initialize();
    }

    /// <summary>
    /// Creates the data table.
    /// </summary>
    /// <returns></returns>
    private DataTable CreateDataTable()
    {
      var result = new DataTable();
      result.Columns.Add("ItemText", typeof(string));

      // New rows, including those added in the grid, start with an empty string instead of DBNull.
      result.Columns["ItemText"].DefaultValue = string.Empty;

      return result;
    }

    /// <summary>
    /// main starting point
    /// </summary>
    private void Initialize()
    {
      InitializeControls();
    }

    /// <summary>
    /// seed the controls, start the bindings, etc.
    /// </summary>
    private void InitializeControls()
    {
      // Null or empty markup leaves the table with no rows.
      if (!string.IsNullOrEmpty(_selection))
      {
        ParseRows(_selection);
      }

      gridHtmlList.UpdateDataBindings(DataTable);
    }

    /// <summary>
    /// Parses the rows.
    /// </summary>
    /// <param name="selection">The html selection.</param>
    private void ParseRows(string selection)
    {
      // Only these exact lowercase tags are removed, and each closing </li> becomes a comma. For
      // example "<ul><li>a</li><li>b</li></ul>" becomes "a,b,", which splits into "a", "b" and a
      // trailing empty item, giving three rows.
      selection = selection.Replace("<ul>", "").Replace("</ul>", "").Replace("<ol>", "").Replace("</ol>", "");
      selection = selection.Replace("<li>", "").Replace("</li>", ",");
      var values = selection.Split(',');

      foreach (var value in values)
      {
        var row = DataTable.NewRow();
        row["ItemText"] = value;
        DataTable.Rows.Add(row);
      }
    }
    /// <summary>
    /// Gets the final HTML.
    /// </summary>
    /// <returns></returns>
    public string GetHtml()
    {
      var items = from DataRow x in DataTable.Rows
                  select x["ItemText"].ToString();

      // The list kind given to the constructor decides the wrapper; the rows are read the same way
      // for both.
      if(_orderedList)
      {
        return BHtmlEditorControl.HtmlTag.OL(items.ToArray());
      }

      return BHtmlEditorControl.HtmlTag.UL(items.ToArray());
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    private void InitializeComponent()
    {
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
      this.gridHtmlList = new LanbeLia.Controls.Common.BDataGridViewEdit();
      this.ItemText = new LanbeLia.Controls.Common.DataGridViewBTextBoxColumn();
      this.bevelLine1 = new LanbeLia.Controls.BevelLine();
      this.okCancel1 = new LanbeLia.Controls.OkCancel();
      ((System.ComponentModel.ISupportInitialize)(this.gridHtmlList)).BeginInit();
      this.SuspendLayout();
      // 
      // llHelpVideo
      // 
      this.llHelpVideo.LinkColor = System.Drawing.Color.Green;
      this.llHelpVideo.Location = new System.Drawing.Point(12, 248);
      // 
      // gridHtmlList
      // 
      this.gridHtmlList.AllowUserToResizeRows = false;
      dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(245)))), ((int)(((byte)(251)))));
      this.gridHtmlList.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
      this.gridHtmlList.AutoGenerateColumns = false;
      this.gridHtmlList.BackgroundColor = System.Drawing.Color.Silver;
      this.gridHtmlList.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(207)))), ((int)(((byte)(221)))), ((int)(((byte)(240)))));
      dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
      dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
      this.gridHtmlList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
      this.gridHtmlList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ItemText});
      this.gridHtmlList.EnableHeadersVisualStyles = false;
      this.gridHtmlList.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.gridHtmlList.GridColor = System.Drawing.Color.Silver;
      this.gridHtmlList.Location = new System.Drawing.Point(12, 12);
      this.gridHtmlList.MultiSelect = false;
      this.gridHtmlList.Name = "gridHtmlList";
      this.gridHtmlList.RowHeadersVisible = false;
      dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
      this.gridHtmlList.RowsDefaultCellStyle = dataGridViewCellStyle3;
      this.gridHtmlList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
      this.gridHtmlList.Size = new System.Drawing.Size(534, 205);
      this.gridHtmlList.TabIndex = 6;
      // 
      // ItemText
      // 
      this.ItemText.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
      this.ItemText.HeaderText = "Text";
      this.ItemText.Name = "ItemText";
      // 
      // bevelLine1
      // 
      this.bevelLine1.Angle = 90;
      this.bevelLine1.Location = new System.Drawing.Point(13, 224);
      this.bevelLine1.Name = "bevelLine1";
      this.bevelLine1.Size = new System.Drawing.Size(533, 2);
      this.bevelLine1.TabIndex = 7;
      this.bevelLine1.TabStop = false;
      // 
      // okCancel1
      // 
      this.okCancel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.okCancel1.ButtonColor = System.Drawing.Color.WhiteSmoke;
      this.okCancel1.CancelButtonText = "&Cancel";
      this.okCancel1.CanceledEnabled = true;
      this.okCancel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.okCancel1.HorizontalAlignment = LanbeLia.Controls.ButtonAlignment.Right;
      this.okCancel1.Location = new System.Drawing.Point(370, 232);
      this.okCancel1.MaximumSize = new System.Drawing.Size(0, 23);
      this.okCancel1.MinimumSize = new System.Drawing.Size(176, 25);
      this.okCancel1.Name = "okCancel1";
      this.okCancel1.OkButtonText = "&OK";
      this.okCancel1.OkEnabled = true;
      this.okCancel1.ShowCancel = true;
      this.okCancel1.ShowOk = true;
      this.okCancel1.Size = new System.Drawing.Size(176, 25);
      this.okCancel1.TabIndex = 8;
      // 
      // BHtmlListForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(558, 270);
      this.Controls.Add(this.okCancel1);
      this.Controls.Add(this.bevelLine1);
      this.Controls.Add(this.gridHtmlList);
      this.Name = "BHtmlListForm";
      this.Text = "Html List Form";
      this.Controls.SetChildIndex(this.llHelpVideo, 0);
      this.Controls.SetChildIndex(this.gridHtmlList, 0);
      this.Controls.SetChildIndex(this.bevelLine1, 0);
      this.Controls.SetChildIndex(this.okCancel1, 0);
      ((System.ComponentModel.ISupportInitialize)(this.gridHtmlList)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion

  }
}
