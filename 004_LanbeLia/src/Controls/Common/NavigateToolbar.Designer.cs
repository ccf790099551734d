using System;
using System.Windows.Forms;

namespace LanbeLia.Controls.Common
{
    partial class NavigateToolbar
    {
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
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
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
            this.toolStripNavigate = new LanbeLia.Controls.Common.BToolStrip();
            this.tsbPrevious = new System.Windows.Forms.ToolStripButton();
            this.tsbNext = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbSearch = new System.Windows.Forms.ToolStripButton();
            this.tsbIndex = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbAdd = new System.Windows.Forms.ToolStripButton();
            this.tsbDelete = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbPrint = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparatorTools = new System.Windows.Forms.ToolStripSeparator();
            this.tsbTools = new LanbeLia.Controls.Common.BToolStripDropDownButton();
            this.lbTotalRecords = new System.Windows.Forms.ToolStripLabel();
            this.labelOf = new System.Windows.Forms.ToolStripLabel();
            this.tbCurRecord = new LanbeLia.Controls.Common.BToolStripTextBox();
            this.toolStripLabelRecord = new System.Windows.Forms.ToolStripLabel();
            this.toolStripNavigate.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripNavigate
            // 
            this.toolStripNavigate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.toolStripNavigate.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbPrevious,
            this.tsbNext,
            this.toolStripSeparator1,
            this.tsbSearch,
            this.tsbIndex,
            this.toolStripSeparator2,
            this.tsbAdd,
            this.tsbDelete,
            this.toolStripSeparator3,
            this.tsbPrint,
            this.toolStripSeparatorTools,
            this.tsbTools,
            this.lbTotalRecords,
            this.labelOf,
            this.tbCurRecord,
            this.toolStripLabelRecord});
            this.toolStripNavigate.Location = new System.Drawing.Point(0, 0);
            this.toolStripNavigate.Name = "toolStripNavigate";
            this.toolStripNavigate.Size = new System.Drawing.Size(458, 25);
            this.toolStripNavigate.TabIndex = 16;
            this.toolStripNavigate.Text = "toolStrip1";
            // 
            // tsbPrevious
            // 
            this.tsbPrevious.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbPrevious.Image = LanbeLia.Resource.Previous;
            this.tsbPrevious.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbPrevious.Name = "tsbPrevious";
            this.tsbPrevious.Size = new System.Drawing.Size(23, 22);
            this.tsbPrevious.Text = "toolStripButton1";
            this.tsbPrevious.ToolTipText = "Previous";
            this.tsbPrevious.Click += new System.EventHandler(this.tsbPrevious_Click);
            // 
            // tsbNext
            // 
            this.tsbNext.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbNext.Image = LanbeLia.Resource.Next;
            this.tsbNext.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbNext.Name = "tsbNext";
            this.tsbNext.Size = new System.Drawing.Size(23, 22);
            this.tsbNext.Text = "toolStripButton1";
            this.tsbNext.ToolTipText = "Next";
            this.tsbNext.Click += new System.EventHandler(this.tsbNext_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbSearch
            // 
            this.tsbSearch.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbSearch.Image = LanbeLia.Resource.search_16x16_transparent;
            this.tsbSearch.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSearch.Name = "tsbSearch";
            this.tsbSearch.Size = new System.Drawing.Size(23, 22);
            this.tsbSearch.Text = "toolStripButton1";
            this.tsbSearch.ToolTipText = "Search";
            this.tsbSearch.Click += new System.EventHandler(this.tsbSearch_Click);
            // 
            // tsbIndex
            // 
            this.tsbIndex.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbIndex.Image = LanbeLia.Resource.Index;
            this.tsbIndex.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbIndex.Name = "tsbIndex";
            this.tsbIndex.Size = new System.Drawing.Size(23, 22);
            this.tsbIndex.ToolTipText = "Index";
            this.tsbIndex.Click += new System.EventHandler(this.tsbIndex_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbAdd
            // 
            this.tsbAdd.Image = LanbeLia.Resource.Add1;
            this.tsbAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbAdd.Name = "tsbAdd";
            this.tsbAdd.Size = new System.Drawing.Size(46, 22);
            this.tsbAdd.Text = "&Add";
            this.tsbAdd.Click += new System.EventHandler(this.tsbAdd_Click);
            // 
            // tsbDelete
            // 
            this.tsbDelete.Image = LanbeLia.Resource.Delete1;
            this.tsbDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbDelete.Name = "tsbDelete";
            this.tsbDelete.Size = new System.Drawing.Size(58, 22);
            this.tsbDelete.Text = "&Delete";
            this.tsbDelete.Click += new System.EventHandler(this.tsbDelete_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            this.toolStripSeparator3.Visible = false;
            // 
            // tsbPrint
            // 
            this.tsbPrint.Image = LanbeLia.Resource.print_16x16;
            this.tsbPrint.Name = "tsbPrint";
            this.tsbPrint.Size = new System.Drawing.Size(23, 22);
            this.tsbPrint.ToolTipText = "Print";
            this.tsbPrint.Visible = false;
            this.tsbPrint.Click += new System.EventHandler(this.tsbPrint_Click);
            // 
            // toolStripSeparatorTools
            // 
            this.toolStripSeparatorTools.Name = "toolStripSeparatorTools";
            this.toolStripSeparatorTools.Size = new System.Drawing.Size(6, 25);
            this.toolStripSeparatorTools.Visible = false;
            // 
            // tsbTools
            // 
            this.tsbTools.Image = LanbeLia.Resource.Tools;
            this.tsbTools.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbTools.Name = "tsbTools";
            this.tsbTools.Size = new System.Drawing.Size(61, 22);
            this.tsbTools.Text = "&Tools";
            this.tsbTools.Visible = false;
            // 
            // lbTotalRecords
            // 
            this.lbTotalRecords.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.lbTotalRecords.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lbTotalRecords.Name = "lbTotalRecords";
            this.lbTotalRecords.Size = new System.Drawing.Size(14, 22);
            this.lbTotalRecords.Text = "0";
            // 
            // labelOf
            // 
            this.labelOf.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.labelOf.Name = "labelOf";
            this.labelOf.Size = new System.Drawing.Size(20, 22);
            this.labelOf.Text = "of ";
            // 
            // tbCurRecord
            // 
            this.tbCurRecord.AcceptsReturn = true;
            this.tbCurRecord.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tbCurRecord.BackColor = System.Drawing.SystemColors.Window;
            this.tbCurRecord.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbCurRecord.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbCurRecord.ForeColor = System.Drawing.Color.Maroon;
            this.tbCurRecord.Margin = new System.Windows.Forms.Padding(0);
            this.tbCurRecord.MaxLength = 6;
            this.tbCurRecord.Name = "tbCurRecord";
            this.tbCurRecord.Size = new System.Drawing.Size(40, 25);
            this.tbCurRecord.Text = "0";
            this.tbCurRecord.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tbCurRecord.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbCurRecord_KeyDown);
            this.tbCurRecord.Leave += new System.EventHandler(this.tbCurRecord_Leave);
            this.tbCurRecord.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbCurRecord_KeyPress);
            // 
            // toolStripLabelRecord
            // 
            this.toolStripLabelRecord.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripLabelRecord.Name = "toolStripLabelRecord";
            this.toolStripLabelRecord.Size = new System.Drawing.Size(45, 22);
            this.toolStripLabelRecord.Text = "Record:";
            // 
            // NavigateToolbar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.toolStripNavigate);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "NavigateToolbar";
            this.Size = new System.Drawing.Size(458, 25);
            this.toolStripNavigate.ResumeLayout(false);
            this.toolStripNavigate.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        public System.Drawing.Rectangle DeleteLocation
        {
            get
            {
                return Tools.MiscTools.GetToolstripItemLocation( this.tsbDelete );
            }
        }

        public string DeleteButtonText 
        {
            get
            {
                return this.tsbDelete.Text;
            }
            set
            {
                this.tsbDelete.Text = value;
            }
        }

        public System.Drawing.Rectangle AddLocation
        {
            get
            {
                return Tools.MiscTools.GetToolstripItemLocation( this.tsbAdd );
            }
        }

        public BToolStripDropDownButton ToolsDropDown
        {
            get
            {
                return this.tsbTools;
            }
            set
            {
                this.tsbTools = value;
            }
        }

        public bool ShowTools
        {
            get
            {
                return this.tsbTools.Visible;
            }
            set
            {
                this.tsbTools.Visible = value;
                this.toolStripSeparatorTools.Visible = value;
            }
        }

        public bool ShowSearchButtons
        {
            get
            {
                return this.tsbSearch.Visible;
            }
            set
            {
                this.tsbSearch.Visible = value;
                this.tsbIndex.Visible = value;
                this.toolStripSeparator2.Visible = value;
            }
        }

        public bool UseRecordNavigator
        {
            get
            {
                return this.tbCurRecord.Visible;
            }
            set
            {
                this.lbTotalRecords.Visible = value;
                this.tbCurRecord.Visible = value;
                this.labelOf.Visible = value;
                this.toolStripLabelRecord.Visible = value;
            }
        }

        public bool ShowNavigateButtons
        {
            get
            {
                return this.tsbNext.Visible;
            }
            set
            {
                this.tsbNext.Visible = value;
                this.tsbPrevious.Visible = value;
                this.toolStripSeparator1.Visible = value;
            }
        }

        public bool ShowPrintButton
        {
            get
            {
                return this.tsbPrint.Visible;
            }
            set
            {
                this.tsbPrint.Visible = value;
                this.toolStripSeparator3.Visible = value;
            }
        }

        public int RecordIndex
        {
            get
            {
                return _RecordIndex;
            }
            private set
            {
                if ( _RecordIndex != value )
                {
                    _RecordIndex = value;
                }
            }
        }


        public int RecordCount
        {
            get
            {
                return _RecordCount;
            }
            private set
            {
                if ( _RecordCount != value )
                {
                    _RecordCount = value;
                    lbTotalRecords.Text = value.ToString();
                }
            }
        }

        private int _RecordIndex;
        private int _RecordCount;
       
        public event EventHandler ToolBarPageUpClicked;
        public event EventHandler ToolBarPageDownClicked;
        public event EventHandler ToolBarAddClicked;
        public event EventHandler ToolBarDeleteClicked;
        public event EventHandler ToolBarSearchClicked;
        public event EventHandler ToolBarPrintClicked;
        public event EventHandler ToolBarIndexClicked;
        public event SelectedRecordIndexChangedEvent SelectedRecordIndexChanged;

        /// <summary>
        /// Clicked Previous Toolbar Button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void tsbPrevious_Click( object sender, EventArgs e )
        {
            if ( ToolBarPageUpClicked != null )
            {
                ToolBarPageUpClicked( sender, e );
            }
        }

        /// <summary>
        /// Clicked Next Toolbar Button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void tsbNext_Click( object sender, EventArgs e )
        {
            if ( ToolBarPageDownClicked != null )
            {
                ToolBarPageDownClicked( sender, e );
            }
        }

        /// <summary>
        /// Clicked Search Toolbar Button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void tsbSearch_Click( object sender, EventArgs e )
        {
            if ( ToolBarSearchClicked != null )
            {
                ToolBarSearchClicked( sender, e );
            }
        }

        /// <summary>
        /// Clicked Add Toolbar Button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void tsbAdd_Click( object sender, EventArgs e )
        {
            if ( ToolBarAddClicked != null )
            {
                ToolBarAddClicked( sender, e );
            }

        }

        /// <summary>
        /// Clicked Delete Toolbar Button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void tsbDelete_Click( object sender, EventArgs e )
        {
            if ( ToolBarDeleteClicked != null )
            {
                ToolBarDeleteClicked( sender, e );
            }
        }

        /// <summary>
        /// Clicked Print Toolbar Button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void tsbPrint_Click( object sender, EventArgs e )
        {
            if ( ToolBarPrintClicked != null )
            {
                ToolBarPrintClicked( sender, e );
            }
        }

        /// <summary>
        /// Clicked Index Toolbar Button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbIndex_Click( object sender, EventArgs e )
        {
            if ( this.ToolBarIndexClicked != null )
            {
                this.ToolBarIndexClicked( sender, e );
            }
        }

        /// <summary>
        /// Lost focus on the Record Textbox.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbCurRecord_Leave( object sender, EventArgs e )
        {
            UpdateSelectedRecordIndex();
        }

        /// <summary>
        /// User Pressed a key while in the record textbox, look for return key.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbCurRecord_KeyDown( object sender, KeyEventArgs e )
        {
            switch ( e.KeyCode )
            {
                case Keys.Return:
                    UpdateSelectedRecordIndex();
                    break;

            }
        }

        /// <summary>
        /// Make sure we only let the user type digits
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbCurRecord_KeyPress( object sender, KeyPressEventArgs e )
        {
            if ( !char.IsDigit( e.KeyChar ) && e.KeyChar != 8 )
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Update the toolbar index and total record count.
        /// </summary>
        /// <param name="currentIndex"></param>
        /// <param name="totalRecords"></param>
        public void UpdateRecordIndexCount( int currentIndex, int totalRecords )
        {
            _RecordCount = totalRecords;
            _RecordIndex = currentIndex;

            tbCurRecord.Text = currentIndex.ToString();
            lbTotalRecords.Text = totalRecords.ToString();

            toolStripNavigate.Refresh();
        }

        /// <summary>
        /// Programmatically add a ToolStripItem to the toolbar at the given location.
        /// </summary>
        /// <param name="tsbItem"></param>
        public void AddToolbarItem( ToolStripItem tsbItem, int location )
        {
            if ( location < 0 )
            {
                location = 0;
            }
            if ( location >= toolStripNavigate.Items.Count )
            {
                location = toolStripNavigate.Items.Count;
            }

            this.toolStripNavigate.Items.Insert( location, tsbItem );

            this.toolStripNavigate.PerformLayout();
        }

        private void UpdateSelectedRecordIndex()
        {
            int newindex = 0;
            bool convert = Int32.TryParse( tbCurRecord.Text, out newindex );
            if ( convert == false )
            {
                string errorMessage = "You may only enter numbers.";

                // Display a Balloon Tip.
                LanbeLia.UserInterface.BalloonTip balloon = LanbeLia.UserInterface.BalloonTip.GetBallonTip();
                balloon.Format( this.toolStripNavigate, LanbeLia.UserInterface.BalloonTipType.MessageBalloon, "Error",
                                errorMessage, LanbeLia.UserInterface.BalloonAlignment.BottomRight,
                                LanbeLia.UserInterface.BalloonTipIcon.Error );
                balloon.Show();
                tbCurRecord.Text = _RecordIndex.ToString();
                return;
            }
            if ( newindex < 1 || newindex > RecordCount )
            {
                string errorMessage = "Value must be between 1 and " + RecordCount.ToString() + ".";

                // Display a Balloon Tip.
                LanbeLia.UserInterface.BalloonTip balloon = LanbeLia.UserInterface.BalloonTip.GetBallonTip();
                balloon.Format( this.toolStripNavigate, LanbeLia.UserInterface.BalloonTipType.MessageBalloon, "Error",
                                errorMessage, LanbeLia.UserInterface.BalloonAlignment.BottomRight,
                                LanbeLia.UserInterface.BalloonTipIcon.Error );
                balloon.Show();
                tbCurRecord.Text = _RecordIndex.ToString();
                return;
            }

            if ( newindex == _RecordIndex )
            {
                return;
            }


            if ( SelectedRecordIndexChanged != null )
            {
                SelectedRecordIndexChanged( newindex, _RecordCount );
            }


        }


        public BToolStrip toolStripNavigate;
        private System.Windows.Forms.ToolStripButton tsbPrevious;
        private System.Windows.Forms.ToolStripButton tsbNext;
        private System.Windows.Forms.ToolStripButton tsbSearch;
        private System.Windows.Forms.ToolStripButton tsbAdd;
        private System.Windows.Forms.ToolStripButton tsbDelete;
        private System.Windows.Forms.ToolStripButton tsbPrint;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripLabel toolStripLabelRecord;
        public BToolStripTextBox tbCurRecord;
        private System.Windows.Forms.ToolStripLabel labelOf;
        private System.Windows.Forms.ToolStripLabel lbTotalRecords;
        private System.Windows.Forms.ToolStripButton tsbIndex;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparatorTools;
        private BToolStripDropDownButton tsbTools;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;

    }
}
