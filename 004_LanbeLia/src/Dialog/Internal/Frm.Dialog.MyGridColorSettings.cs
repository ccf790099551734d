/*
 * A settings dialog that lets the user pick the colors used by data grids, showing the effect on a
 * small read-only preview grid and on colored swatch labels. Every color button follows the same
 * path: it reads the current value from BControlColors, passes it to SelectColor to show a
 * ColorDialog, and hands the result to SetColor. SetColor stores the color in the current user's
 * field colors under a ColorHashKeys entry and then refreshes the preview grid. The mark, block
 * and active row handlers also call SetManualColors afterwards, which repaints the swatch labels
 * from BControlColors. The constructor must build the controls before it fills the labels or adds
 * preview rows.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using LanbeLia.Dialog.Base;
using LanbeLia.Interfaces;
using LanbeLia.Settings;
using LanbeLia.UserInterface;

using MelveTor.Security.User;

namespace LanbeLia.Dialog.Internal
{
    /// <summary>
    /// A form built on BRALANORForm that edits grid colors; it holds no color state of its own and
    /// reads and writes through BControlColors and the current user.
    /// </summary>
    public class MyGridColorSettingsForm : BRALANORForm
    {
        #region v1.0 VS Form - Vars

        private System.ComponentModel.IContainer components;
        private LanbeLia.Controls.BevelLine bevelLine1;
        private LanbeLia.Controls.Common.BButton btnClose;
        /// <summary>
        /// The preview grid; after each change SetColor casts it to IThemedControl and calls
        /// RefreshColors so it redraws with the stored colors.
        /// </summary>
        private LanbeLia.Controls.Common.BDataGridViewReadOnly gridColors;
        private LanbeLia.Controls.Common.DataGridViewBTextBoxColumn testColumn1;
        private LanbeLia.Controls.Common.DataGridViewBTextBoxColumn testColumn2;
        private LanbeLia.Controls.Common.BButton btnHeader_BackColor;
        private LanbeLia.Controls.Common.BButton btnHeader_ForeColor;
        private LanbeLia.Controls.Common.BButton btnGrid_Background;
        private LanbeLia.Controls.Common.BButton btnAlternatingRow_BackColor;
        private LanbeLia.Controls.Common.BButton btnRow_BackColor;
        private LanbeLia.Controls.Common.BButton btnSelectedNotFocused_BackColor;
        private LanbeLia.Controls.Common.BButton btnGridLineColor;
        private LanbeLia.Controls.Common.BButton btnSelectedNotFocused_ForeColor;
        private LanbeLia.Controls.Common.BButton btnMarkRow_BackColor;
        private LanbeLia.Controls.Common.BButton btnBlockRow_BackColor;
        /// <summary>
        /// Swatch label: only its BackColor carries meaning, and SetManualColors sets it. The
        /// designer starts every swatch as the same grey.
        /// </summary>
        private LanbeLia.Controls.Common.BLabel lbMarkedColor;
        private LanbeLia.Controls.Common.BLabel lbBlockColor;
        private LanbeLia.Controls.Common.BButton btnMarkBlockRow_BackColor;
        private LanbeLia.Controls.Common.BButton btnMarkBlockRow_ForeColor;
        private LanbeLia.Controls.Common.BLabel lbBlockForeColor;
        private LanbeLia.Controls.Common.BButton btnBlockRow_ForeColor;
        private LanbeLia.Controls.Common.BLabel lbMarkBlockBackcolor;
        private LanbeLia.Controls.Common.BLabel lbMarkBlockForeColor;
        private LanbeLia.Controls.Common.BWinGroupBox bWinGroupBox1;

        
        #endregion


        private LanbeLia.Controls.Common.BWinGroupBox bWinGroupBox2;
        private LanbeLia.Controls.Common.BButton btnActiveRow_BackColor;
        private LanbeLia.Controls.Common.BLabel lbActiveRowBackColor;


        #region Constructor
        
        public MyGridColorSettingsForm()
        {
            // Must run first, because SetManualColors and Rows.Add use controls that are only
            // created here; calling them earlier would hit null fields.
            InitializeComponent();

			// Fills the swatches with the current settings before the form is shown, so they do
			// not keep the designer grey.
			SetManualColors();

            // Nine identical rows let the row and alternating row colors show side by side. The
            // alternating style falls on odd indexes, so rows 1, 3, 5 and 7 of the nine use it.
            gridColors.Rows.Add("Field 1", "Field 2");
            gridColors.Rows.Add("Field 1", "Field 2");
            gridColors.Rows.Add("Field 1", "Field 2");
            gridColors.Rows.Add("Field 1", "Field 2");
            gridColors.Rows.Add("Field 1", "Field 2");
            gridColors.Rows.Add("Field 1", "Field 2");
            gridColors.Rows.Add("Field 1", "Field 2");
            gridColors.Rows.Add("Field 1", "Field 2");
            gridColors.Rows.Add("Field 1", "Field 2");
        }
        
        #endregion


        /// <summary>
        /// Start a Windows Color Dialog to allow user to select a certain color
        /// </summary>
        /// <param name="color"></param>
        /// <returns></returns>
        private Color SelectColor(Color color)
        {
            // The using block disposes the dialog whether the user confirms or cancels.
            using (ColorDialog dialog = new ColorDialog())
            {
                dialog.Color = color;
                // On OK the picked color is returned. Otherwise the input comes back unchanged, so
                // the caller still calls SetColor, but with the value it already read.
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    return dialog.Color;
                }
                else
                {
                    return color;
                }
            }
        }


        /// <summary>
        /// Shows the current mark, block and active row colors on the preview labels.
        /// </summary>
		protected void SetManualColors()
		{
			// Fore colors such as block and mark/block text are also shown as the label's
			// BackColor, so every swatch displays its color as a filled box.
			lbBlockColor.BackColor = BControlColors.BlockBackColor;
			lbBlockForeColor.BackColor = BControlColors.BlockForeColor;
			lbMarkedColor.BackColor = BControlColors.MarkBackColor;
			lbMarkBlockBackcolor.BackColor = BControlColors.MarkedBlockBackColor;
			lbMarkBlockForeColor.BackColor = BControlColors.MarkedBlockForeColor;

            // The active row swatch sits in the second group box but is refreshed here together
            // with the others.
            lbActiveRowBackColor.BackColor = BControlColors.SelectedRowNonSelectedCellsGridBackColor;

		}

        /// <summary>
        /// Sets user field color for specified hash key
        /// </summary>
        /// <param name="key"></param>
        /// <param name="color"></param>
        protected virtual void SetColor(ColorHashKeys key, Color color)
        {
            // Writes only the color for this key to the current user. The grid refresh covers the
            // preview grid but not the swatch labels; callers that own a swatch call
            // SetManualColors themselves.
            ApplicationGlobal.User.SetUserFieldColor(key, color);
            ((IThemedControl)gridColors).RefreshColors();
        }

        #region Button Clicks (Make Changes)

        /// <summary>
        /// Handlers for the upper buttons change colors that only the preview grid shows, so they
        /// do not call SetManualColors.
        /// </summary>
        private void btnGrid_Background_Click(object sender, EventArgs e)
        {
            // get color
            Color color = BControlColors.GridBackgroundColor;
            Color newColor = SelectColor(color);

            // set new value
            SetColor(ColorHashKeys.Grid_BackColor, newColor);
        }


        private void btnSelectedNotFocused_BackColor_Click(object sender, EventArgs e)
        {
            // get color
            Color color = BControlColors.UnFocusedSelectedGridRowColor;
            Color newColor = SelectColor(color);

            // set new value
            SetColor(ColorHashKeys.Grid_Row_SelectedButNotFocused, newColor);
        }

        private void btnAlternatingRow_BackColor_Click(object sender, EventArgs e)
        {
            // get color
            Color color = BControlColors.GridAlternatingRowColor;
            Color newColor = SelectColor(color);

            // set new value
            SetColor(ColorHashKeys.Grid_Row_AlternatingBackColor, newColor);
        }

        private void btnRow_BackColor_Click(object sender, EventArgs e)
        {
            // get color
            Color color = BControlColors.GridRowColor;
            Color newColor = SelectColor(color);

            // set new value
            SetColor(ColorHashKeys.Grid_Row_BackColor, newColor);
        }


        private void btnHeader_ForeColor_Click(object sender, EventArgs e)
        {
            // get color
            Color color = BControlColors.GridHeaderForeColor;
            Color newColor = SelectColor(color);

            // set new value
            SetColor(ColorHashKeys.Grid_Header_ForeColor, newColor);
        }

        private void btnHeader_BackColor_Click(object sender, EventArgs e)
        {
            // get color
            Color color = BControlColors.GridHeaderBackColor;
            Color newColor = SelectColor(color);

            // set new value
            SetColor(ColorHashKeys.Grid_Header_BackColor, newColor);
        }


        private void btnGridLineColor_Click(object sender, EventArgs e)
        {
            // get color
            Color color = BControlColors.GridColor;
            Color newColor = SelectColor(color);

            // set new value
            SetColor(ColorHashKeys.Grid_LineColor, newColor);
        }

        private void btnSelectedNotFocused_ForeColor_Click(object sender, EventArgs e)
        {
            // get color
            Color color = BControlColors.UnFocusedSelectedGridRowForeColor;
            Color newColor = SelectColor(color);

            // set new value
            SetColor(ColorHashKeys.Grid_Row_SelectedButNotFocusedForeColor, newColor);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Closing does not undo anything, because each color was already stored when it was
            // picked.
            this.Close();
        }

		private void btnMarkRow_BackColor_Click(object sender, EventArgs e)
		{
			// get color
			Color color = BControlColors.MarkBackColor;
			Color newColor = SelectColor(color);

			// set new value
			SetColor(ColorHashKeys.Grid_Row_MarkColor, newColor);
			// Must come after SetColor so that the swatches are read back once the new value has
			// been written.
			SetManualColors();
		}

		private void btnBlockRow_BackColor_Click(object sender, EventArgs e)
		{
			// get color
			Color color = BControlColors.BlockBackColor;
			Color newColor = SelectColor(color);

			// set new value
			SetColor(ColorHashKeys.Grid_Row_BlockColor, newColor);
			SetManualColors();
		}

		private void btnMarkBlockRow_BackColor_Click(object sender, EventArgs e)
		{
			// get color
			Color color = BControlColors.MarkedBlockBackColor;
			Color newColor = SelectColor(color);

			// set new value
			SetColor(ColorHashKeys.Grid_Row_MarkedBlockColor, newColor);
			SetManualColors();
		}

		private void btnBlockRow_ForeColor_Click(object sender, EventArgs e)
		{
			// get color
			Color color = BControlColors.BlockForeColor;
			Color newColor = SelectColor(color);

			// set new value
			SetColor(ColorHashKeys.Grid_Row_BlockForeColor, newColor);
			SetManualColors();
		}

		private void btnMarkBlockRow_ForeColor_Click(object sender, EventArgs e)
		{
			// get color
			Color color = BControlColors.MarkedBlockForeColor;
			Color newColor = SelectColor(color);

			// set new value
			SetColor(ColorHashKeys.Grid_Row_MarkedBlockForeColor, newColor);
			SetManualColors();
		}
        #endregion

        /// <summary>
        /// Same read, pick and store pattern for the active row color; SetManualColors then updates
        /// lbActiveRowBackColor.
        /// </summary>
        private void btnActiveRow_BackColor_Click(object sender, EventArgs e)
        {
            // get color
            Color color = BControlColors.SelectedRowNonSelectedCellsGridBackColor;
            Color newColor = SelectColor(color);

            // set new value
            SetColor(ColorHashKeys.Grid_ActiveRowNonSelectedCellBackColor, newColor);
            SetManualColors();
        }

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            // Only disposes components when called from Dispose and not from a finalizer, then
            // always passes on to the base form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion


        #region Windows Form Designer generated code

        /// <summary>
        /// Designer layout. The grid, the ten top-level buttons and the close button are placed
        /// directly on the form. The mark and block controls sit in the first group box, and the
        /// active row button and its swatch sit in the second. BeginInit and EndInit bracket the
        /// grid setup, and the layout is suspended until every control has been added.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.bevelLine1 = new LanbeLia.Controls.BevelLine();
            this.btnClose = new LanbeLia.Controls.Common.BButton();
            this.gridColors = new LanbeLia.Controls.Common.BDataGridViewReadOnly();
            this.testColumn1 = new LanbeLia.Controls.Common.DataGridViewBTextBoxColumn();
            this.testColumn2 = new LanbeLia.Controls.Common.DataGridViewBTextBoxColumn();
            this.btnHeader_BackColor = new LanbeLia.Controls.Common.BButton();
            this.btnHeader_ForeColor = new LanbeLia.Controls.Common.BButton();
            this.btnGrid_Background = new LanbeLia.Controls.Common.BButton();
            this.btnAlternatingRow_BackColor = new LanbeLia.Controls.Common.BButton();
            this.btnRow_BackColor = new LanbeLia.Controls.Common.BButton();
            this.btnSelectedNotFocused_BackColor = new LanbeLia.Controls.Common.BButton();
            this.btnGridLineColor = new LanbeLia.Controls.Common.BButton();
            this.btnSelectedNotFocused_ForeColor = new LanbeLia.Controls.Common.BButton();
            this.btnMarkRow_BackColor = new LanbeLia.Controls.Common.BButton();
            this.btnBlockRow_BackColor = new LanbeLia.Controls.Common.BButton();
            this.lbMarkedColor = new LanbeLia.Controls.Common.BLabel();
            this.lbBlockColor = new LanbeLia.Controls.Common.BLabel();
            this.btnMarkBlockRow_BackColor = new LanbeLia.Controls.Common.BButton();
            this.btnMarkBlockRow_ForeColor = new LanbeLia.Controls.Common.BButton();
            this.lbBlockForeColor = new LanbeLia.Controls.Common.BLabel();
            this.btnBlockRow_ForeColor = new LanbeLia.Controls.Common.BButton();
            this.lbMarkBlockBackcolor = new LanbeLia.Controls.Common.BLabel();
            this.lbMarkBlockForeColor = new LanbeLia.Controls.Common.BLabel();
            this.bWinGroupBox1 = new LanbeLia.Controls.Common.BWinGroupBox();
            this.bWinGroupBox2 = new LanbeLia.Controls.Common.BWinGroupBox();
            this.btnActiveRow_BackColor = new LanbeLia.Controls.Common.BButton();
            this.lbActiveRowBackColor = new LanbeLia.Controls.Common.BLabel();
            ((System.ComponentModel.ISupportInitialize)(this.gridColors)).BeginInit();
            this.bWinGroupBox1.SuspendLayout();
            this.bWinGroupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // bevelLine1
            // 
            this.bevelLine1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bevelLine1.Angle = 90;
            this.bevelLine1.Location = new System.Drawing.Point(12, 435);
            this.bevelLine1.Name = "bevelLine1";
            this.bevelLine1.Size = new System.Drawing.Size(483, 2);
            this.bevelLine1.TabIndex = 24;
            this.bevelLine1.TabStop = false;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnClose.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.btnClose.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClose.ForeColor = System.Drawing.Color.Black;
            this.btnClose.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnClose.Location = new System.Drawing.Point(420, 443);
            this.btnClose.Name = "btnClose";
            this.btnClose.ReadOnly = false;
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 12;
            this.btnClose.Text = "&Close";
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // gridColors
            // 
            this.gridColors.AllowCustomStyle = false;
            this.gridColors.AllowUserToAddRows = false;
            this.gridColors.AllowUserToDeleteRows = false;
            this.gridColors.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(245)))), ((int)(((byte)(251)))));
            this.gridColors.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.gridColors.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.gridColors.BackgroundColor = System.Drawing.Color.Silver;
            this.gridColors.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.gridColors.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(207)))), ((int)(((byte)(221)))), ((int)(((byte)(240)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridColors.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.gridColors.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridColors.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.testColumn1,
            this.testColumn2});
            this.gridColors.DeletionDefaultText = "Are you sure you wish to delete this row?";
            this.gridColors.DeletionPrompt = true;
            this.gridColors.EnableHeadersVisualStyles = false;
            this.gridColors.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gridColors.GridColor = System.Drawing.Color.Silver;
            this.gridColors.Location = new System.Drawing.Point(13, 13);
            this.gridColors.MultiSelect = false;
            this.gridColors.Name = "gridColors";
            this.gridColors.ReadOnly = true;
            this.gridColors.RowHeadersVisible = false;
            this.gridColors.RowLineCount = 1;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            this.gridColors.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.gridColors.RowTemplate.Height = 18;
            this.gridColors.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridColors.Size = new System.Drawing.Size(231, 226);
            this.gridColors.TabIndex = 26;
            this.gridColors.UseDataBindings = false;
            // 
            // testColumn1
            // 
            this.testColumn1.HeaderText = "Column 1";
            this.testColumn1.Name = "testColumn1";
            this.testColumn1.ReadOnly = true;
            // 
            // testColumn2
            // 
            this.testColumn2.HeaderText = "Column 2";
            this.testColumn2.Name = "testColumn2";
            this.testColumn2.ReadOnly = true;
            // 
            // btnHeader_BackColor
            // 
            this.btnHeader_BackColor.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnHeader_BackColor.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.btnHeader_BackColor.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnHeader_BackColor.ForeColor = System.Drawing.Color.Black;
            this.btnHeader_BackColor.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnHeader_BackColor.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnHeader_BackColor.Location = new System.Drawing.Point(251, 13);
            this.btnHeader_BackColor.Name = "btnHeader_BackColor";
            this.btnHeader_BackColor.ReadOnly = false;
            this.btnHeader_BackColor.Size = new System.Drawing.Size(231, 23);
            this.btnHeader_BackColor.TabIndex = 27;
            this.btnHeader_BackColor.Text = "Column Header Backcolor";
            this.btnHeader_BackColor.UseVisualStyleBackColor = false;
            this.btnHeader_BackColor.Click += new System.EventHandler(this.btnHeader_BackColor_Click);
            // 
            // btnHeader_ForeColor
            // 
            this.btnHeader_ForeColor.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnHeader_ForeColor.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.btnHeader_ForeColor.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnHeader_ForeColor.ForeColor = System.Drawing.Color.Black;
            this.btnHeader_ForeColor.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnHeader_ForeColor.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnHeader_ForeColor.Location = new System.Drawing.Point(251, 42);
            this.btnHeader_ForeColor.Name = "btnHeader_ForeColor";
            this.btnHeader_ForeColor.ReadOnly = false;
            this.btnHeader_ForeColor.Size = new System.Drawing.Size(231, 23);
            this.btnHeader_ForeColor.TabIndex = 28;
            this.btnHeader_ForeColor.Text = "Column Header Text";
            this.btnHeader_ForeColor.UseVisualStyleBackColor = false;
            this.btnHeader_ForeColor.Click += new System.EventHandler(this.btnHeader_ForeColor_Click);
            // 
            // btnGrid_Background
            // 
            this.btnGrid_Background.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnGrid_Background.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.btnGrid_Background.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnGrid_Background.ForeColor = System.Drawing.Color.Black;
            this.btnGrid_Background.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnGrid_Background.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnGrid_Background.Location = new System.Drawing.Point(250, 216);
            this.btnGrid_Background.Name = "btnGrid_Background";
            this.btnGrid_Background.ReadOnly = false;
            this.btnGrid_Background.Size = new System.Drawing.Size(231, 23);
            this.btnGrid_Background.TabIndex = 29;
            this.btnGrid_Background.Text = "Grid Backcolor";
            this.btnGrid_Background.UseVisualStyleBackColor = false;
            this.btnGrid_Background.Click += new System.EventHandler(this.btnGrid_Background_Click);
            // 
            // btnAlternatingRow_BackColor
            // 
            this.btnAlternatingRow_BackColor.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnAlternatingRow_BackColor.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.btnAlternatingRow_BackColor.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAlternatingRow_BackColor.ForeColor = System.Drawing.Color.Black;
            this.btnAlternatingRow_BackColor.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnAlternatingRow_BackColor.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAlternatingRow_BackColor.Location = new System.Drawing.Point(251, 100);
            this.btnAlternatingRow_BackColor.Name = "btnAlternatingRow_BackColor";
            this.btnAlternatingRow_BackColor.ReadOnly = false;
            this.btnAlternatingRow_BackColor.Size = new System.Drawing.Size(231, 23);
            this.btnAlternatingRow_BackColor.TabIndex = 31;
            this.btnAlternatingRow_BackColor.Text = "Alternating Row Backcolor";
            this.btnAlternatingRow_BackColor.UseVisualStyleBackColor = false;
            this.btnAlternatingRow_BackColor.Click += new System.EventHandler(this.btnAlternatingRow_BackColor_Click);
            // 
            // btnRow_BackColor
            // 
            this.btnRow_BackColor.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnRow_BackColor.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.btnRow_BackColor.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRow_BackColor.ForeColor = System.Drawing.Color.Black;
            this.btnRow_BackColor.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnRow_BackColor.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRow_BackColor.Location = new System.Drawing.Point(251, 71);
            this.btnRow_BackColor.Name = "btnRow_BackColor";
            this.btnRow_BackColor.ReadOnly = false;
            this.btnRow_BackColor.Size = new System.Drawing.Size(231, 23);
            this.btnRow_BackColor.TabIndex = 30;
            this.btnRow_BackColor.Text = "Row Backcolor";
            this.btnRow_BackColor.UseVisualStyleBackColor = false;
            this.btnRow_BackColor.Click += new System.EventHandler(this.btnRow_BackColor_Click);
            // 
            // btnSelectedNotFocused_BackColor
            // 
            this.btnSelectedNotFocused_BackColor.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnSelectedNotFocused_BackColor.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.btnSelectedNotFocused_BackColor.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSelectedNotFocused_BackColor.ForeColor = System.Drawing.Color.Black;
            this.btnSelectedNotFocused_BackColor.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnSelectedNotFocused_BackColor.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSelectedNotFocused_BackColor.Location = new System.Drawing.Point(251, 129);
            this.btnSelectedNotFocused_BackColor.Name = "btnSelectedNotFocused_BackColor";
            this.btnSelectedNotFocused_BackColor.ReadOnly = false;
            this.btnSelectedNotFocused_BackColor.Size = new System.Drawing.Size(231, 23);
            this.btnSelectedNotFocused_BackColor.TabIndex = 32;
            this.btnSelectedNotFocused_BackColor.Text = "Selected But Not Focused Row Backcolor";
            this.btnSelectedNotFocused_BackColor.UseVisualStyleBackColor = false;
            this.btnSelectedNotFocused_BackColor.Click += new System.EventHandler(this.btnSelectedNotFocused_BackColor_Click);
            // 
            // btnGridLineColor
            // 
            this.btnGridLineColor.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnGridLineColor.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.btnGridLineColor.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnGridLineColor.ForeColor = System.Drawing.Color.Black;
            this.btnGridLineColor.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnGridLineColor.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnGridLineColor.Location = new System.Drawing.Point(251, 187);
            this.btnGridLineColor.Name = "btnGridLineColor";
            this.btnGridLineColor.ReadOnly = false;
            this.btnGridLineColor.Size = new System.Drawing.Size(231, 23);
            this.btnGridLineColor.TabIndex = 33;
            this.btnGridLineColor.Text = "Grid Line Color";
            this.btnGridLineColor.UseVisualStyleBackColor = false;
            this.btnGridLineColor.Click += new System.EventHandler(this.btnGridLineColor_Click);
            // 
            // btnSelectedNotFocused_ForeColor
            // 
            this.btnSelectedNotFocused_ForeColor.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnSelectedNotFocused_ForeColor.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.btnSelectedNotFocused_ForeColor.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSelectedNotFocused_ForeColor.ForeColor = System.Drawing.Color.Black;
            this.btnSelectedNotFocused_ForeColor.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnSelectedNotFocused_ForeColor.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSelectedNotFocused_ForeColor.Location = new System.Drawing.Point(250, 158);
            this.btnSelectedNotFocused_ForeColor.Name = "btnSelectedNotFocused_ForeColor";
            this.btnSelectedNotFocused_ForeColor.ReadOnly = false;
            this.btnSelectedNotFocused_ForeColor.Size = new System.Drawing.Size(231, 23);
            this.btnSelectedNotFocused_ForeColor.TabIndex = 34;
            this.btnSelectedNotFocused_ForeColor.Text = "Selected But Not Focused Row Text";
            this.btnSelectedNotFocused_ForeColor.UseVisualStyleBackColor = false;
            this.btnSelectedNotFocused_ForeColor.Click += new System.EventHandler(this.btnSelectedNotFocused_ForeColor_Click);
            // 
            // btnMarkRow_BackColor
            // 
            this.btnMarkRow_BackColor.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnMarkRow_BackColor.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.btnMarkRow_BackColor.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnMarkRow_BackColor.ForeColor = System.Drawing.Color.Black;
            this.btnMarkRow_BackColor.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnMarkRow_BackColor.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnMarkRow_BackColor.Location = new System.Drawing.Point(6, 20);
            this.btnMarkRow_BackColor.Name = "btnMarkRow_BackColor";
            this.btnMarkRow_BackColor.ReadOnly = false;
            this.btnMarkRow_BackColor.Size = new System.Drawing.Size(144, 23);
            this.btnMarkRow_BackColor.TabIndex = 35;
            this.btnMarkRow_BackColor.Text = "Mark Row Backcolor";
            this.btnMarkRow_BackColor.UseVisualStyleBackColor = false;
            this.btnMarkRow_BackColor.Click += new System.EventHandler(this.btnMarkRow_BackColor_Click);
            // 
            // btnBlockRow_BackColor
            // 
            this.btnBlockRow_BackColor.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnBlockRow_BackColor.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.btnBlockRow_BackColor.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBlockRow_BackColor.ForeColor = System.Drawing.Color.Black;
            this.btnBlockRow_BackColor.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnBlockRow_BackColor.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnBlockRow_BackColor.Location = new System.Drawing.Point(6, 49);
            this.btnBlockRow_BackColor.Name = "btnBlockRow_BackColor";
            this.btnBlockRow_BackColor.ReadOnly = false;
            this.btnBlockRow_BackColor.Size = new System.Drawing.Size(144, 23);
            this.btnBlockRow_BackColor.TabIndex = 36;
            this.btnBlockRow_BackColor.Text = "Block Row Backcolor";
            this.btnBlockRow_BackColor.UseVisualStyleBackColor = false;
            this.btnBlockRow_BackColor.Click += new System.EventHandler(this.btnBlockRow_BackColor_Click);
            // 
            // lbMarkedColor
            // 
            this.lbMarkedColor.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.lbMarkedColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbMarkedColor.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbMarkedColor.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbMarkedColor.ForeColor = System.Drawing.Color.Black;
            this.lbMarkedColor.Location = new System.Drawing.Point(156, 20);
            this.lbMarkedColor.Name = "lbMarkedColor";
            this.lbMarkedColor.OverrideCustomBackColorWithDefault = true;
            this.lbMarkedColor.OverrideCustomColorWithDefault = true;
            this.lbMarkedColor.Size = new System.Drawing.Size(80, 23);
            this.lbMarkedColor.TabIndex = 37;
            // 
            // lbBlockColor
            // 
            this.lbBlockColor.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.lbBlockColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbBlockColor.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbBlockColor.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbBlockColor.ForeColor = System.Drawing.Color.Black;
            this.lbBlockColor.Location = new System.Drawing.Point(156, 49);
            this.lbBlockColor.Name = "lbBlockColor";
            this.lbBlockColor.OverrideCustomBackColorWithDefault = true;
            this.lbBlockColor.OverrideCustomColorWithDefault = true;
            this.lbBlockColor.Size = new System.Drawing.Size(80, 23);
            this.lbBlockColor.TabIndex = 38;
            // 
            // btnMarkBlockRow_BackColor
            // 
            this.btnMarkBlockRow_BackColor.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnMarkBlockRow_BackColor.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.btnMarkBlockRow_BackColor.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnMarkBlockRow_BackColor.ForeColor = System.Drawing.Color.Black;
            this.btnMarkBlockRow_BackColor.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnMarkBlockRow_BackColor.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnMarkBlockRow_BackColor.Location = new System.Drawing.Point(6, 78);
            this.btnMarkBlockRow_BackColor.Name = "btnMarkBlockRow_BackColor";
            this.btnMarkBlockRow_BackColor.ReadOnly = false;
            this.btnMarkBlockRow_BackColor.Size = new System.Drawing.Size(144, 23);
            this.btnMarkBlockRow_BackColor.TabIndex = 39;
            this.btnMarkBlockRow_BackColor.Text = "Mark/Block Row Backcolor";
            this.btnMarkBlockRow_BackColor.UseVisualStyleBackColor = false;
            this.btnMarkBlockRow_BackColor.Click += new System.EventHandler(this.btnMarkBlockRow_BackColor_Click);
            // 
            // btnMarkBlockRow_ForeColor
            // 
            this.btnMarkBlockRow_ForeColor.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnMarkBlockRow_ForeColor.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.btnMarkBlockRow_ForeColor.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnMarkBlockRow_ForeColor.ForeColor = System.Drawing.Color.Black;
            this.btnMarkBlockRow_ForeColor.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnMarkBlockRow_ForeColor.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnMarkBlockRow_ForeColor.Location = new System.Drawing.Point(242, 78);
            this.btnMarkBlockRow_ForeColor.Name = "btnMarkBlockRow_ForeColor";
            this.btnMarkBlockRow_ForeColor.ReadOnly = false;
            this.btnMarkBlockRow_ForeColor.Size = new System.Drawing.Size(144, 23);
            this.btnMarkBlockRow_ForeColor.TabIndex = 40;
            this.btnMarkBlockRow_ForeColor.Text = "Mark/Block Row Text";
            this.btnMarkBlockRow_ForeColor.UseVisualStyleBackColor = false;
            this.btnMarkBlockRow_ForeColor.Click += new System.EventHandler(this.btnMarkBlockRow_ForeColor_Click);
            // 
            // lbBlockForeColor
            // 
            this.lbBlockForeColor.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.lbBlockForeColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbBlockForeColor.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbBlockForeColor.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbBlockForeColor.ForeColor = System.Drawing.Color.Black;
            this.lbBlockForeColor.Location = new System.Drawing.Point(392, 49);
            this.lbBlockForeColor.Name = "lbBlockForeColor";
            this.lbBlockForeColor.OverrideCustomBackColorWithDefault = true;
            this.lbBlockForeColor.OverrideCustomColorWithDefault = true;
            this.lbBlockForeColor.Size = new System.Drawing.Size(80, 23);
            this.lbBlockForeColor.TabIndex = 42;
            // 
            // btnBlockRow_ForeColor
            // 
            this.btnBlockRow_ForeColor.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnBlockRow_ForeColor.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.btnBlockRow_ForeColor.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBlockRow_ForeColor.ForeColor = System.Drawing.Color.Black;
            this.btnBlockRow_ForeColor.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnBlockRow_ForeColor.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnBlockRow_ForeColor.Location = new System.Drawing.Point(242, 49);
            this.btnBlockRow_ForeColor.Name = "btnBlockRow_ForeColor";
            this.btnBlockRow_ForeColor.ReadOnly = false;
            this.btnBlockRow_ForeColor.Size = new System.Drawing.Size(144, 23);
            this.btnBlockRow_ForeColor.TabIndex = 41;
            this.btnBlockRow_ForeColor.Text = "Block Row Text";
            this.btnBlockRow_ForeColor.UseVisualStyleBackColor = false;
            this.btnBlockRow_ForeColor.Click += new System.EventHandler(this.btnBlockRow_ForeColor_Click);
            // 
            // lbMarkBlockBackcolor
            // 
            this.lbMarkBlockBackcolor.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.lbMarkBlockBackcolor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbMarkBlockBackcolor.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbMarkBlockBackcolor.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbMarkBlockBackcolor.ForeColor = System.Drawing.Color.Black;
            this.lbMarkBlockBackcolor.Location = new System.Drawing.Point(156, 78);
            this.lbMarkBlockBackcolor.Name = "lbMarkBlockBackcolor";
            this.lbMarkBlockBackcolor.OverrideCustomBackColorWithDefault = true;
            this.lbMarkBlockBackcolor.OverrideCustomColorWithDefault = true;
            this.lbMarkBlockBackcolor.Size = new System.Drawing.Size(80, 23);
            this.lbMarkBlockBackcolor.TabIndex = 43;
            // 
            // lbMarkBlockForeColor
            // 
            this.lbMarkBlockForeColor.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.lbMarkBlockForeColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbMarkBlockForeColor.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbMarkBlockForeColor.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbMarkBlockForeColor.ForeColor = System.Drawing.Color.Black;
            this.lbMarkBlockForeColor.Location = new System.Drawing.Point(392, 78);
            this.lbMarkBlockForeColor.Name = "lbMarkBlockForeColor";
            this.lbMarkBlockForeColor.OverrideCustomBackColorWithDefault = true;
            this.lbMarkBlockForeColor.OverrideCustomColorWithDefault = true;
            this.lbMarkBlockForeColor.Size = new System.Drawing.Size(80, 23);
            this.lbMarkBlockForeColor.TabIndex = 44;
            // 
            // bWinGroupBox1
            // 
            this.bWinGroupBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bWinGroupBox1.Controls.Add(this.btnMarkRow_BackColor);
            this.bWinGroupBox1.Controls.Add(this.lbMarkBlockForeColor);
            this.bWinGroupBox1.Controls.Add(this.btnBlockRow_BackColor);
            this.bWinGroupBox1.Controls.Add(this.lbMarkBlockBackcolor);
            this.bWinGroupBox1.Controls.Add(this.lbMarkedColor);
            this.bWinGroupBox1.Controls.Add(this.lbBlockForeColor);
            this.bWinGroupBox1.Controls.Add(this.lbBlockColor);
            this.bWinGroupBox1.Controls.Add(this.btnBlockRow_ForeColor);
            this.bWinGroupBox1.Controls.Add(this.btnMarkBlockRow_BackColor);
            this.bWinGroupBox1.Controls.Add(this.btnMarkBlockRow_ForeColor);
            this.bWinGroupBox1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bWinGroupBox1.Location = new System.Drawing.Point(12, 245);
            this.bWinGroupBox1.Name = "bWinGroupBox1";
            this.bWinGroupBox1.Size = new System.Drawing.Size(485, 116);
            this.bWinGroupBox1.TabIndex = 45;
            this.bWinGroupBox1.TabStop = false;
            this.bWinGroupBox1.Text = "Table View Settings";
            // 
            // bWinGroupBox2
            // 
            this.bWinGroupBox2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bWinGroupBox2.Controls.Add(this.btnActiveRow_BackColor);
            this.bWinGroupBox2.Controls.Add(this.lbActiveRowBackColor);
            this.bWinGroupBox2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bWinGroupBox2.Location = new System.Drawing.Point(12, 367);
            this.bWinGroupBox2.Name = "bWinGroupBox2";
            this.bWinGroupBox2.Size = new System.Drawing.Size(485, 62);
            this.bWinGroupBox2.TabIndex = 46;
            this.bWinGroupBox2.TabStop = false;
            this.bWinGroupBox2.Text = "Editing Grid Settings";
            // 
            // btnActiveRow_BackColor
            // 
            this.btnActiveRow_BackColor.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnActiveRow_BackColor.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.btnActiveRow_BackColor.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnActiveRow_BackColor.ForeColor = System.Drawing.Color.Black;
            this.btnActiveRow_BackColor.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnActiveRow_BackColor.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnActiveRow_BackColor.Location = new System.Drawing.Point(6, 20);
            this.btnActiveRow_BackColor.Name = "btnActiveRow_BackColor";
            this.btnActiveRow_BackColor.ReadOnly = false;
            this.btnActiveRow_BackColor.Size = new System.Drawing.Size(248, 23);
            this.btnActiveRow_BackColor.TabIndex = 35;
            this.btnActiveRow_BackColor.Text = "Active Row Backcolor (for non-selected fields)";
            this.btnActiveRow_BackColor.UseVisualStyleBackColor = false;
            this.btnActiveRow_BackColor.Click += new System.EventHandler(this.btnActiveRow_BackColor_Click);
            // 
            // lbActiveRowBackColor
            // 
            this.lbActiveRowBackColor.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.lbActiveRowBackColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbActiveRowBackColor.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbActiveRowBackColor.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbActiveRowBackColor.ForeColor = System.Drawing.Color.Black;
            this.lbActiveRowBackColor.Location = new System.Drawing.Point(260, 20);
            this.lbActiveRowBackColor.Name = "lbActiveRowBackColor";
            this.lbActiveRowBackColor.OverrideCustomBackColorWithDefault = true;
            this.lbActiveRowBackColor.OverrideCustomColorWithDefault = true;
            this.lbActiveRowBackColor.Size = new System.Drawing.Size(80, 23);
            this.lbActiveRowBackColor.TabIndex = 37;
            // 
            // MyGridColorSettingsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(507, 478);
            this.Controls.Add(this.bWinGroupBox2);
            this.Controls.Add(this.bWinGroupBox1);
            this.Controls.Add(this.btnSelectedNotFocused_ForeColor);
            this.Controls.Add(this.btnGridLineColor);
            this.Controls.Add(this.btnSelectedNotFocused_BackColor);
            this.Controls.Add(this.btnAlternatingRow_BackColor);
            this.Controls.Add(this.btnRow_BackColor);
            this.Controls.Add(this.btnGrid_Background);
            this.Controls.Add(this.btnHeader_ForeColor);
            this.Controls.Add(this.btnHeader_BackColor);
            this.Controls.Add(this.gridColors);
            this.Controls.Add(this.bevelLine1);
            this.Controls.Add(this.btnClose);
            this.Name = "MyGridColorSettingsForm";
            this.Text = "Grid Color Settings";
            ((System.ComponentModel.ISupportInitialize)(this.gridColors)).EndInit();
            this.bWinGroupBox1.ResumeLayout(false);
            this.bWinGroupBox2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

    }
}
