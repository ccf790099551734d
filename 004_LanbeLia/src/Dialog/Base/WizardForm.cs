/*
 * Provides a fixed-size dialog filled by a single wizard control. It only allows the form to close
 * when the result is Cancel or the wizard reports OkToClose.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LanbeLia.Dialog.Base
{
    public class WizardForm : BRALANORForm
    {
        private IContainer components;
        protected LanbeLia.Controls.Wizard.Wizard wizard;

        public WizardForm()
            : this(false)//default for disable font scaling
        {
        }

        public WizardForm(bool disableFontScaling)
            : base(disableFontScaling)
        {
            InitializeComponent();
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // A Cancel result always lets the form close. Any other result is blocked while
            // OkToClose is false, and in that case the base OnClosing is skipped entirely.
            if (DialogResult != DialogResult.Cancel && !wizard.OkToClose)
            {
                e.Cancel = true;
                return;
            }
            base.OnClosing(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Docks the wizard to fill the whole client area of the dialog.
        /// </summary>
        private void InitializeComponent()
        {
            this.wizard = new LanbeLia.Controls.Wizard.Wizard();
            this.SuspendLayout();
            // 
            // wizard
            // 
            this.wizard.Dock = DockStyle.Fill;
            this.wizard.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.wizard.Location = new Point(0, 0);
            this.wizard.Name = "wizard1";
            this.wizard.Size = new Size(435, 393);
            this.wizard.TabIndex = 0;
            // 
            // WizardForm
            // 
            this.ClientSize = new Size(435, 393);
            this.Controls.Add(this.wizard);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "WizardForm";
            this.Text = "Wizard Form";
            this.ResumeLayout(false);
        }
    }
}
