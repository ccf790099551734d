/*
 * A grid row control: derived rows place their editors in panelMain, bind them through
 * bindingSource, and a right-docked delete button sits beside them. The Enabled and
 * AllowRowDeletion setters both funnel into UpdateControlEnabling, which SuspendControlEnabling
 * can hold off. Clicking delete climbs the parents to a RecordControl, switches it to delete mode,
 * then raises DeleteClick.
 */
using System;
using System.Windows.Forms;
using MelveTor;

namespace LanbeLia.Controls.Base
{
    public class CustomGridRow : BRALANORUserControl
    {
        private System.ComponentModel.IContainer components = null;
        private LanbeLia.Controls.Common.BPanel panel1;
        private LanbeLia.Controls.Common.BButton buttonDelete;
        protected System.Windows.Forms.BindingSource bindingSource;
        protected LanbeLia.Controls.Common.BPanel panelMain;

        bool _Enabled = true;
        /// <summary>
        /// Kept in its own field. Setting it pushes the value to each direct child (panel1 and
        /// panelMain) rather than to the row itself.
        /// </summary>
        public bool Enabled
        {
            get
            {
                return _Enabled;
            }

            set
            {
                if (_Enabled == value)
                {
                    return;
                }

                _Enabled = value;
                UpdateControlEnabling();
            }
        }

        bool _AllowRowDeletion = true;
        public bool AllowRowDeletion
        {
            get
            {
                return _AllowRowDeletion;
            }

            set
            {
                if (_AllowRowDeletion == value)
                {
                    return;
                }

                _AllowRowDeletion = value;
                UpdateControlEnabling();
            }
        }

        bool suspendEnabling = false;

        public event EventHandler DeleteClick;

        protected virtual void OnDeleteClick(EventArgs e)
        {
            // The match is on the exact type RecordControl, so a subclass of it is walked past. If
            // none is found, the loop stops at the topmost parent and only DeleteClick is raised.
            Control parentControl = this;
            Type type = parentControl.GetType();

            while (type != typeof(RecordControl) && parentControl.Parent != null)
            {
                parentControl = parentControl.Parent;
                type = parentControl.GetType();
            }

            if (type == typeof(RecordControl) && parentControl != null)
            {
                ((RecordControl)parentControl).RecordEditMode = RecordEditMode.Delete;
            }

            if (DeleteClick != null)
            {
                DeleteClick(this, e);
            }
        }

        CustomGrid _ParentGrid = null;
        public CustomGrid ParentGrid
        {
            get
            {
                return _ParentGrid;
            }
            internal set
            {
                if (_ParentGrid == value)
                {
                    return;
                }
                _ParentGrid = value;
            }
        }

        string _LastControl = string.Empty;
        public string LastControl
        {
            get
            {
                return _LastControl;
            }
            set
            {
                if (_LastControl == value)
                {
                    return;
                }

                _LastControl = value;
            }
        }


        public CustomGridRow()
        {
            InitializeComponent();

            // Keeps Tab moving between the row's editors without landing on the delete button.
            buttonDelete.TabStop = false;
        }

        public System.Windows.Forms.BindingSource BindingSource
        {
            get
            {
                return bindingSource;
            }
        }

        /// <summary>
        /// Passing true only sets the flag. Passing false applies the current Enabled and
        /// AllowRowDeletion state at once.
        /// </summary>
        public void SuspendControlEnabling(bool suspend)
        {
            suspendEnabling = suspend;

            UpdateControlEnabling();
        }

        public virtual void RefreshControls()
        {
            // Only direct children of panelMain are refreshed.
            foreach (Control control in panelMain.Controls)
            {
                control.Refresh();
            }
        }

        private void UpdateControlEnabling()
        {
            if (suspendEnabling)
            {
                return;
            }

            // Button visibility is only changed while the row is visible and enabled. Example:
            // visible, enabled, AllowRowDeletion false and button shown, so the button is hidden.
            // If Enabled then turns false, the button keeps its state and panel1 is disabled
            // instead.
            if (Visible && Enabled && AllowRowDeletion != buttonDelete.Visible)
            {
                buttonDelete.Visible = Enabled && AllowRowDeletion;
            }

            foreach (Control control in Controls)
            {
                control.Enabled = Enabled;
            }
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            this.OnDeleteClick(EventArgs.Empty);
        }

        protected override void OnBackColorChanged(EventArgs e)
        {
            base.OnBackColorChanged(e);

            // Whenever the row's color changes while it has a parent, it is replaced by the
            // parent's color. Without a parent, the assigned color stays.
            if (this.Parent != null)
            {
                this.@BackColor = Parent.BackColor;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel1 = new LanbeLia.Controls.Common.BPanel();
            this.buttonDelete = new LanbeLia.Controls.Common.BButton();
            this.bindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.panelMain = new LanbeLia.Controls.Common.BPanel();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.buttonDelete);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel1.Location = new System.Drawing.Point(816, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(25, 28);
            this.panel1.TabIndex = 6;
            // 
            // buttonDelete
            // 
            this.buttonDelete.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.buttonDelete.Image = Resource.SmallSquareClose_14x14;
            this.buttonDelete.Location = new System.Drawing.Point(3, 3);
            this.buttonDelete.Margin = new System.Windows.Forms.Padding(1);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Padding = new System.Windows.Forms.Padding(3);
            this.buttonDelete.Size = new System.Drawing.Size(20, 20);
            this.buttonDelete.TabIndex = 4;
            this.buttonDelete.Tag = "<DataEntryName>Delete Button</DataEntryName>";
            this.buttonDelete.UseVisualStyleBackColor = true;
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // panelMain
            // 
            this.panelMain.BackColor = System.Drawing.Color.Transparent;
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMain.Location = new System.Drawing.Point(0, 0);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(841, 28);
            this.panelMain.TabIndex = 5;
            // 
            // CustomGridRow
            // 
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panelMain);
            this.Name = "CustomGridRow";
            this.Size = new System.Drawing.Size(841, 28);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
