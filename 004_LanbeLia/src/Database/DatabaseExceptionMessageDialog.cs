/*
 * Shows error text in a read-only rich text box, in a dialog whose only visible button is OK.
 * Callers set ErrorMessage before showing the dialog.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using LanbeLia.Controls;

namespace LanbeLia.Database
{
    public class DatabaseExceptionMessageDialog : LanbeLia.Dialog.Base.BRALANORForm
    {
        private IContainer components;
        private RichTextBox richTextBox1;
        private OkCancel okCancel1;

        public string ErrorMessage
        {
            get { return richTextBox1.Text; }
            set
            {
                // An equal value leaves the box untouched, so setting the same text again does
                // nothing.
                if (richTextBox1.Text == value) return;

                richTextBox1.Text = value;
            }
        }

        public DatabaseExceptionMessageDialog()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.richTextBox1 = new RichTextBox();
            this.okCancel1 = new OkCancel();
            this.SuspendLayout();
            // 
            // richTextBox1
            // 
            this.richTextBox1.BackColor = Color.WhiteSmoke;
            this.richTextBox1.Location = new Point(8, 12);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.ReadOnly = true;
            this.richTextBox1.Size = new Size(417, 229);
            this.richTextBox1.TabIndex = 28;
            this.richTextBox1.Text = "";
            // 
            // okCancel1
            // 
            this.okCancel1.ButtonColor = SystemColors.Control;
            this.okCancel1.CanceledEnabled = false;
            this.okCancel1.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.okCancel1.HorizontalAlignment = ButtonAlignment.Right;
            this.okCancel1.Location = new Point(249, 257);
            this.okCancel1.MaximumSize = new Size(0, 30);
            this.okCancel1.MinimumSize = new Size(176, 30);
            this.okCancel1.Name = "okCancel1";
            this.okCancel1.OkEnabled = true;
            this.okCancel1.ShowCancel = false;
            this.okCancel1.ShowOk = true;
            this.okCancel1.Size = new Size(176, 30);
            this.okCancel1.TabIndex = 29;
            // 
            // DatabaseExceptionMessageDialog
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(437, 299);
            this.Controls.Add(this.okCancel1);
            this.Controls.Add(this.richTextBox1);
            this.Name = "DatabaseExceptionMessageDialog";
            this.Text = "Error Details";
            this.ResumeLayout(false);
        }
    }

}
