/*
 * Shows an error message with two choices, view the report or open the errors in a text editor,
 * and an OK button. The caller sets TitleText and ErrorText, shows the dialog, then reads Action.
 * Setting ErrorText resizes the dialog, so the text, the question, the two radio buttons and the
 * button row stack below each other.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using LanbeLia.Controls;
using LanbeLia.Controls.Common;

namespace LanbeLia.Dialog.Common
{
    public class DisplayErrorReportPrompt : LanbeLia.Dialog.Base.BRALANORForm
    {
        #region Enums

        /// <summary>
        /// Action never returns None; only ViewReport or ViewInTextEditor come back.
        /// </summary>
        public enum DisplayErrorAction
        {
            None = 0,
            ViewReport = 1,
            ViewInTextEditor = 2,
        }

        #endregion

        #region Class Variables

        private System.ComponentModel.IContainer components = null;
        private BLabel lbErrorText;
        private BLabel lbWhatToDo;
        private BRadioButton rbViewReport;
        private BRadioButton rbViewInTextEditor;
        private BevelLine bevelLine1;
        private OkCancel okCancel1;

        #endregion

        #region Constructors

        public DisplayErrorReportPrompt()
        {
            this.InitializeComponent();
            // ViewReport starts selected, so Action defaults to it.
            this.rbViewReport.Checked = true;
        }

        #endregion

        #region Properties

        public string TitleText
        {
            get { return this.Text; }
            set
            {
                if (this.Text == value)
                    return;
                this.Text = value;
            }
        }
        public string ErrorText
        {
            get { return this.lbErrorText.Text; }
            set
            {
                if (this.lbErrorText.Text == value)
                    return;
                this.lbErrorText.Text = value;
                // Resizing happens only when the text actually changes, because equal text returns
                // first.
                this.ResizeDialog();
            }
        }
        public DisplayErrorAction Action
        {
            get
            {
                if (rbViewInTextEditor.Checked)
                    return DisplayErrorAction.ViewInTextEditor;
                // Any state other than the editor choice being checked reads as ViewReport.
                return DisplayErrorAction.ViewReport;
            }
            set
            {
                // Setting None or ViewReport selects the report button.
                if (value == DisplayErrorAction.ViewInTextEditor)
                    this.rbViewInTextEditor.Checked = true;
                else
                    this.rbViewReport.Checked = true;
            }
        }

        #endregion

        #region Methods

        protected virtual void ResizeDialog()
        {
            // The text wraps at no more than 500 pixels, and its height is measured at that width.
            int textWidth = Math.Min(lbErrorText.PreferredWidth, 500);
            int textHeight = lbErrorText.PreferredHeight;
            // Create a graphics object to measure the text's width and height.
            Graphics graph = this.CreateGraphics();
            SizeF textSize = graph.MeasureString(this.lbErrorText.Text, this.lbErrorText.Font, textWidth);
            graph.Dispose();
            // Adding 0.5 and rounding away from zero rounds up: 27.3 gives 28, and an exact 27.0
            // also gives 28. The label's preferred height is kept if it is larger.
            textHeight = Math.Max(lbErrorText.PreferredHeight, (int)Math.Round(textSize.Height + 0.5, 0, MidpointRounding.AwayFromZero));

            int txtWidth = lbErrorText.Location.X + textWidth;
            int txtHeight = lbErrorText.Location.Y + textHeight;

            // The border is half the gap between the outer and client widths, and the title bar is
            // what is left of the height gap after both borders. Example: Width 382 with client
            // 366 gives 8; Height 185 with client 147 gives 185 - 147 - 16 = 22.
            int formBorderSize = (this.Width - this.ClientSize.Width) / 2;
            int titleBarHeight = this.Height - this.ClientSize.Height - (2 * formBorderSize);

            lbErrorText.Width = textWidth;
            lbErrorText.Height = textHeight;

            // Each item below sits 6 pixels under the one above, so a taller error text pushes all
            // of them down.
            this.lbWhatToDo.Location = new Point(this.lbWhatToDo.Location.X, this.lbErrorText.Location.Y + textHeight + 6);

            this.rbViewReport.Location = new Point(this.rbViewReport.Location.X, this.lbWhatToDo.Location.Y + this.lbWhatToDo.Height + 6);

            this.rbViewInTextEditor.Location = new Point(this.rbViewInTextEditor.Location.X, this.rbViewReport.Location.Y + this.rbViewReport.Height + 6);

            // The width is at least 350, or else the wider of the editor radio button plus 75 and
            // the text's right edge, plus 14. Example: 500-wide text at X 12 gives 512 + 14 = 526.
            this.Width = Math.Max(350, Math.Max(rbViewInTextEditor.Width + 75, txtWidth) + 14);
            // The height covers everything down to the editor radio button, plus the OK row, a
            // 20-pixel gap and the frame, and is never less than 205.
            this.Height = Math.Max(205, rbViewInTextEditor.Location.Y + rbViewInTextEditor.Height + 6 + okCancel1.Height + 20 + titleBarHeight + formBorderSize);
            
            rbViewReport.TabStop = true;
            rbViewInTextEditor.TabStop = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lbErrorText = new BLabel();
            this.lbWhatToDo = new BLabel();
            this.rbViewReport = new BRadioButton();
            this.rbViewInTextEditor = new BRadioButton();
            this.bevelLine1 = new BevelLine();
            this.okCancel1 = new OkCancel();
            this.SuspendLayout();
            // 
            // lbErrorText
            // 
            this.lbErrorText.AssociatedControl = null;
            this.lbErrorText.BackColor = Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.lbErrorText.FlatStyle = FlatStyle.System;
            this.lbErrorText.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lbErrorText.ForeColor = SystemColors.ControlText;
            this.lbErrorText.Location = new Point(12, 15);
            this.lbErrorText.MaximumSize = new Size(5000000, 350);
            this.lbErrorText.Name = "lbErrorText";
            this.lbErrorText.ReadOnly = false;
            this.lbErrorText.RequiredField = false;
            this.lbErrorText.Size = new Size(205, 13);
            this.lbErrorText.TabIndex = 0;
            this.lbErrorText.Text = "One or more errors have occurred.";
            // 
            // lbWhatToDo
            // 
            this.lbWhatToDo.AssociatedControl = null;
            this.lbWhatToDo.AutoSize = true;
            this.lbWhatToDo.BackColor = Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.lbWhatToDo.FlatStyle = FlatStyle.System;
            this.lbWhatToDo.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lbWhatToDo.ForeColor = SystemColors.ControlText;
            this.lbWhatToDo.Location = new Point(14, 34);
            this.lbWhatToDo.Name = "lbWhatToDo";
            this.lbWhatToDo.ReadOnly = false;
            this.lbWhatToDo.RequiredField = false;
            this.lbWhatToDo.Size = new Size(136, 13);
            this.lbWhatToDo.TabIndex = 1;
            this.lbWhatToDo.Text = "What would you like to do?";
            // 
            // rbViewReport
            // 
            this.rbViewReport.AutoSize = true;
            this.rbViewReport.BackColor = Color.Transparent;
            this.rbViewReport.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.rbViewReport.ForeColor = Color.DodgerBlue;
            this.rbViewReport.Location = new Point(14, 53);
            this.rbViewReport.Name = "rbViewReport";
            this.rbViewReport.SelectedValue = null;
            this.rbViewReport.Size = new Size(108, 17);
            this.rbViewReport.TabIndex = 2;
            this.rbViewReport.TabStop = true;
            this.rbViewReport.Text = "View Error Report";
            this.rbViewReport.UseVisualStyleBackColor = false;
            this.rbViewReport.Value = "View Error Report";
            // 
            // rbViewInTextEditor
            // 
            this.rbViewInTextEditor.AutoSize = true;
            this.rbViewInTextEditor.BackColor = Color.Transparent;
            this.rbViewInTextEditor.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.rbViewInTextEditor.ForeColor = Color.DodgerBlue;
            this.rbViewInTextEditor.Location = new Point(14, 76);
            this.rbViewInTextEditor.Name = "rbViewInTextEditor";
            this.rbViewInTextEditor.SelectedValue = null;
            this.rbViewInTextEditor.Size = new Size(137, 17);
            this.rbViewInTextEditor.TabIndex = 3;
            this.rbViewInTextEditor.TabStop = true;
            this.rbViewInTextEditor.Text = "View errors in text editor";
            this.rbViewInTextEditor.UseVisualStyleBackColor = false;
            this.rbViewInTextEditor.Value = "bRadioButton1";
            // 
            // bevelLine1
            // 
            this.bevelLine1.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right)));
            this.bevelLine1.Angle = 90;
            this.bevelLine1.Location = new Point(12, 102);
            this.bevelLine1.Name = "bevelLine1";
            this.bevelLine1.Size = new Size(342, 2);
            this.bevelLine1.TabIndex = 5;
            this.bevelLine1.TabStop = false;
            // 
            // okCancel1
            // 
            this.okCancel1.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.okCancel1.ButtonColor = Color.WhiteSmoke;
            this.okCancel1.CancelButtonText = "&Cancel";
            this.okCancel1.CanceledEnabled = false;
            this.okCancel1.EditMode = false;
            this.okCancel1.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.okCancel1.HorizontalAlignment = ButtonAlignment.Right;
            this.okCancel1.Location = new Point(178, 110);
            this.okCancel1.MaximumSize = new Size(0, 23);
            this.okCancel1.MinimumSize = new Size(176, 25);
            this.okCancel1.Name = "okCancel1";
            this.okCancel1.OkButtonText = "&OK";
            this.okCancel1.OkEnabled = true;
            this.okCancel1.ShowCancel = false;
            this.okCancel1.ShowOk = true;
            this.okCancel1.Size = new Size(176, 25);
            this.okCancel1.TabIndex = 6;
            // 
            // DisplayErrorReportPrompt
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(366, 147);
            this.Controls.Add(this.okCancel1);
            this.Controls.Add(this.bevelLine1);
            this.Controls.Add(this.rbViewReport);
            this.Controls.Add(this.lbErrorText);
            this.Controls.Add(this.lbWhatToDo);
            this.Controls.Add(this.rbViewInTextEditor);
            this.Name = "DisplayErrorReportPrompt";
            this.Text = "An Error Has occurred";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
