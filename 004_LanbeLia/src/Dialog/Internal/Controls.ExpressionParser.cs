/*
 * Borderless popup where the user types an arithmetic expression for a BNumberBox. When the text
 * box commits, the expression is evaluated with ExpEvaluator; on success the value goes into
 * ResultValue and the popup closes with DialogResult.OK. The constructor hooks the commit event,
 * and OnLoad places the popup against the number box's bottom-right corner and focuses the text
 * box. A failed evaluation shows a balloon tip and leaves the popup open.
 */
using System;
using LanbeLia.Controls.Common;
using System.Windows.Forms;
using LanbeLia.Dialog.Base;
using MelveTor.Properties;
using LanbeLia.UserInterface;
using System.Drawing;
using LanbeLia.Tools.ExpressionParser;

namespace LanbeLia.Dialog.Internal
{
    public class ExpressionParserForm : BRALANORForm
    {
        private BNumberBox _ParentControl;
        /// <summary>
        /// Null until an expression evaluates, and set back to null after a failed one.
        /// </summary>
        private double? _ResultValue = null;

        private System.ComponentModel.IContainer components;
        private BTextBox txtExpression;
        private BPanel panel1;
        private BLabel label1;

        public double? ResultValue
        {
            get { return _ResultValue; }
        }

        public ExpressionParserForm(BNumberBox parent)
        {
            InitializeComponent();
            _ParentControl = parent;
            CommitControlData += new CommitControlDataEvent(ExpressionParserForm_CommitControlData);
        }

        void ExpressionParserForm_CommitControlData(object previousValue, Control control, System.ComponentModel.CancelEventArgs e)
        {
            if (control == txtExpression)
            {
                try
                {
                    // Blank or whitespace-only input is ignored, so the popup stays open and the
                    // result keeps its last value.
                    if (txtExpression.Text.Trim().Length > 0)
                    {
                        IParser parser = new ExpParser();
                        ExpEvaluator eval = new ExpEvaluator(parser);

                        eval.SetExpression(txtExpression.Text);

                        double result = eval.Evaluate();
                        _ResultValue = result;
                        this.DialogResult = DialogResult.OK;
                        Close();
                    }
                }
                catch(Exception ex)
                {
                    // Any exception from parsing or evaluating is shown to the user with its own
                    // message.
                    string message = ex.Message;
                    string title = "Invalid Expression!";

                    BalloonTip tip = BalloonTip.GetBallonTip();
                    tip.Format(this.txtExpression, BalloonTipType.MessageBalloon, title, message, BalloonAlignment.BottomRight, BalloonTipIcon.Error);
                    tip.Show();
                    _ResultValue = null;
                }
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (_ParentControl != null)
            {
                // The box's bottom-right corner, converted to screen coordinates through its
                // parent, becomes the popup's top-right, one pixel higher; a box ending at screen
                // (500, 300) puts the 253-wide popup at (247, 299).
                Point controlPoint = new Point(_ParentControl.Bounds.Right, _ParentControl.Bounds.Bottom);
                controlPoint = _ParentControl.Parent.PointToScreen(controlPoint);
                Point formLocation = new Point(0, 0);
                formLocation = new Point(controlPoint.X - Width, controlPoint.Y - 1);
                Location = formLocation;
            }

            txtExpression.Focus();
            txtExpression.EnterEditMode();
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // Letters that reach the form's key-press handler are marked handled and go no
            // further.
            if (Char.IsLetter(e.KeyChar))
            {
                e.Handled = true;
            }
            else
                base.OnKeyPress(e);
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
            this.txtExpression = new LanbeLia.Controls.Common.BTextBox();
            this.panel1 = new LanbeLia.Controls.Common.BPanel();
            this.label1 = new LanbeLia.Controls.Common.BLabel();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtExpression
            // 
            this.txtExpression.AssociatedLabel = null;
            this.txtExpression.BackColor = System.Drawing.SystemColors.Window;
            this.txtExpression.ForeColor = System.Drawing.Color.Maroon;
            this.txtExpression.Location = new System.Drawing.Point(4, 22);
            this.txtExpression.Name = "txtExpression";
            this.txtExpression.Size = new System.Drawing.Size(242, 21);
            this.txtExpression.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(39)))), ((int)(((byte)(93)))), ((int)(((byte)(167)))));
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.txtExpression);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(253, 51);
            this.panel1.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(3, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(106, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Enter Expression:";
            // 
            // ExpressionParserForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(253, 51);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "ExpressionParserForm";
            this.Text = "Enter expression";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
