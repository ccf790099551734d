/*
 * Pairs a BLabel with a drop-down-list BComboBox in a two-column table layout. The label takes the
 * remaining width and the combo sits in the auto-sized column. The designer links the two both
 * ways through AssociatedControl and AssociatedLabel. IndexBased passes through to the combo, and
 * ComboBox exposes the inner control for settings this wrapper does not forward. EditControl and
 * AssociatedLabel hand both controls to BBindableControlBase.
 */
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace LanbeLia.Controls.Common
{
    public class BComboBoxWithLabel : BBindableControlBase
    {
        #region -- [ Designer generated code ] --

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing )
		{
			// Frees the designer container before the base control is disposed.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.bTableLayoutPanel1 = new LanbeLia.Controls.Common.BTableLayoutPanel();
            this.bLabel1 = new LanbeLia.Controls.Common.BLabel();
            this.bComboBox1 = new LanbeLia.Controls.Common.BComboBox();
            this.bTableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // bTableLayoutPanel1
            // 
            this.bTableLayoutPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bTableLayoutPanel1.ColumnCount = 2;
            this.bTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.bTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.bTableLayoutPanel1.Controls.Add(this.bLabel1, 0, 0);
            this.bTableLayoutPanel1.Controls.Add(this.bComboBox1, 1, 0);
            this.bTableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bTableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.bTableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.bTableLayoutPanel1.Name = "bTableLayoutPanel1";
            this.bTableLayoutPanel1.RowCount = 1;
            this.bTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.bTableLayoutPanel1.Size = new System.Drawing.Size(195, 22);
            this.bTableLayoutPanel1.TabIndex = 1;
            // 
            // bLabel1
            // 
            this.bLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.bLabel1.AssociatedControl = this.bComboBox1;
            this.bLabel1.AutoSize = true;
            this.bLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel1.Location = new System.Drawing.Point(3, 4);
            this.bLabel1.Margin = new System.Windows.Forms.Padding(3, 0, 6, 0);
            this.bLabel1.Name = "bLabel1";
            this.bLabel1.Size = new System.Drawing.Size(88, 13);
            this.bLabel1.TabIndex = 0;
            this.bLabel1.Text = "Value 1:";
            this.bLabel1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // bComboBox1
            // 
            this.bComboBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.bComboBox1.AssociatedLabel = this.bLabel1;
            this.bComboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.bComboBox1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bComboBox1.ForeColor = System.Drawing.Color.Green;
            this.bComboBox1.FormattingEnabled = true;
            this.bComboBox1.Location = new System.Drawing.Point(97, 0);
            this.bComboBox1.Margin = new System.Windows.Forms.Padding(0);
            this.bComboBox1.Name = "bComboBox1";
            this.bComboBox1.Size = new System.Drawing.Size(98, 21);
            this.bComboBox1.TabIndex = 1;
            // 
            // BComboBoxWithLabel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.bTableLayoutPanel1);
            this.Name = "BComboBoxWithLabel";
            this.Size = new System.Drawing.Size(195, 22);
            this.bTableLayoutPanel1.ResumeLayout(false);
            this.bTableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion

        private BTableLayoutPanel bTableLayoutPanel1;
        private BLabel bLabel1;
        /// <summary>
        /// The DropDownList style set in InitializeComponent means the user can only pick an
        /// existing item and cannot type free text.
        /// </summary>
        private BComboBox bComboBox1;

        #endregion

        #region -- [ Properties ] --

        /// <summary>
        /// Forwards to the inner combo; the assignment is skipped when the value is unchanged.
        /// </summary>
        [CategoryAttribute("_Custom Settings")]
        public bool IndexBased
        {
            get { return bComboBox1.IndexBased; }
            set
            {
                if (bComboBox1.IndexBased == value)
                    return;

                bComboBox1.IndexBased = value;
            }
        }

        /// <summary>
        /// Gives callers direct access to the inner combo for anything the wrapper does not pass
        /// through.
        /// </summary>
        public BComboBox ComboBox
        {
            get { return bComboBox1; }
        }


        #endregion

        #region -- [ Constructors ] --

        public BComboBoxWithLabel()
        {
            InitializeComponent();
        }


        #endregion

        #region -- BBindableControlBase Properties --

        public override Control EditControl
        {
            get { return bComboBox1; }
        }
    
        public override BLabel AssociatedLabel
        {
            get { return bLabel1; }
        }

        #endregion

    }
}
