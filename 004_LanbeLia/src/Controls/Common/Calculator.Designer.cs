namespace LanbeLia.Controls.Common
{
    partial class Calculator
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnDecimal = new BButton();
            this.btnRightParentheses = new BButton();
            this.btnLeftParentheses = new BButton();
            this.gpFields = new BPanel();
            this.flpButtons = new System.Windows.Forms.FlowLayoutPanel();
            this.gpDigits = new BPanel();
            this.btnNine = new BButton();
            this.btnZero = new BButton();
            this.btnOne = new BButton();
            this.btnTwo = new BButton();
            this.btnThree = new BButton();
            this.btnFour = new BButton();
            this.btnFive = new BButton();
            this.btnSix = new BButton();
            this.btnSeven = new BButton();
            this.btnEight = new BButton();
            this.gpSigns = new BPanel();
            this.btnPlus = new BButton();
            this.btnMinus = new BButton();
            this.btnDividedBy = new BButton();
            this.btnTimes = new BButton();
            this.btnUndo = new BButton();
            this.tbFormula = new BTextBox();
            this.gpFields.SuspendLayout();
            this.gpDigits.SuspendLayout();
            this.gpSigns.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnDecimal
            // 
            this.btnDecimal.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnDecimal.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnDecimal.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.btnDecimal.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.btnDecimal.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDecimal.ForeColor = System.Drawing.Color.Black;
            this.btnDecimal.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnDecimal.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDecimal.Location = new System.Drawing.Point(177, 102);
            this.btnDecimal.Name = "btnDecimal";
            this.btnDecimal.ReadOnly = false;
            this.btnDecimal.Size = new System.Drawing.Size(25, 25);
            this.btnDecimal.TabIndex = 9;
            this.btnDecimal.Text = ".";
            this.btnDecimal.UseVisualStyleBackColor = false;
            this.btnDecimal.Click += new System.EventHandler(this.btnDecimal_Click);
            this.btnDecimal.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Calculator_KeyUp);
            this.btnDecimal.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Calculator_KeyDown);
            // 
            // btnRightParentheses
            // 
            this.btnRightParentheses.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnRightParentheses.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnRightParentheses.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.btnRightParentheses.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.btnRightParentheses.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRightParentheses.ForeColor = System.Drawing.Color.Black;
            this.btnRightParentheses.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnRightParentheses.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRightParentheses.Location = new System.Drawing.Point(235, 102);
            this.btnRightParentheses.Name = "btnRightParentheses";
            this.btnRightParentheses.ReadOnly = false;
            this.btnRightParentheses.Size = new System.Drawing.Size(25, 25);
            this.btnRightParentheses.TabIndex = 11;
            this.btnRightParentheses.Text = ")";
            this.btnRightParentheses.UseVisualStyleBackColor = false;
            this.btnRightParentheses.Click += new System.EventHandler(this.btnRightParentheses_Click);
            this.btnRightParentheses.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Calculator_KeyUp);
            this.btnRightParentheses.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Calculator_KeyDown);
            // 
            // btnLeftParentheses
            // 
            this.btnLeftParentheses.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnLeftParentheses.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnLeftParentheses.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.btnLeftParentheses.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.btnLeftParentheses.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnLeftParentheses.ForeColor = System.Drawing.Color.Black;
            this.btnLeftParentheses.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnLeftParentheses.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnLeftParentheses.Location = new System.Drawing.Point(206, 102);
            this.btnLeftParentheses.Name = "btnLeftParentheses";
            this.btnLeftParentheses.ReadOnly = false;
            this.btnLeftParentheses.Size = new System.Drawing.Size(25, 25);
            this.btnLeftParentheses.TabIndex = 10;
            this.btnLeftParentheses.Text = "(";
            this.btnLeftParentheses.UseVisualStyleBackColor = false;
            this.btnLeftParentheses.Click += new System.EventHandler(this.btnLeftParentheses_Click);
            this.btnLeftParentheses.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Calculator_KeyUp);
            this.btnLeftParentheses.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Calculator_KeyDown);
            // 
            // gpFields
            // 
            this.gpFields.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gpFields.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.gpFields.Controls.Add(this.flpButtons);
            this.gpFields.Location = new System.Drawing.Point(29, 167);
            this.gpFields.Name = "gpFields";
            this.gpFields.Size = new System.Drawing.Size(291, 78);
            this.gpFields.TabIndex = 14;
            // 
            // flpButtons
            // 
            this.flpButtons.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.flpButtons.Location = new System.Drawing.Point(0, 0);
            this.flpButtons.Margin = new System.Windows.Forms.Padding(0);
            this.flpButtons.Name = "flpButtons";
            this.flpButtons.Padding = new System.Windows.Forms.Padding(3);
            this.flpButtons.Size = new System.Drawing.Size(291, 78);
            this.flpButtons.TabIndex = 0;
            // 
            // gpDigits
            // 
            this.gpDigits.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.gpDigits.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.gpDigits.Controls.Add(this.btnNine);
            this.gpDigits.Controls.Add(this.btnZero);
            this.gpDigits.Controls.Add(this.btnOne);
            this.gpDigits.Controls.Add(this.btnTwo);
            this.gpDigits.Controls.Add(this.btnThree);
            this.gpDigits.Controls.Add(this.btnFour);
            this.gpDigits.Controls.Add(this.btnFive);
            this.gpDigits.Controls.Add(this.btnSix);
            this.gpDigits.Controls.Add(this.btnSeven);
            this.gpDigits.Controls.Add(this.btnEight);
            this.gpDigits.Location = new System.Drawing.Point(29, 131);
            this.gpDigits.Name = "gpDigits";
            this.gpDigits.Size = new System.Drawing.Size(291, 30);
            this.gpDigits.TabIndex = 13;
            // 
            // btnNine
            // 
            this.btnNine.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnNine.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.btnNine.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.btnNine.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNine.ForeColor = System.Drawing.Color.Black;
            this.btnNine.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnNine.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnNine.Location = new System.Drawing.Point(264, 3);
            this.btnNine.Name = "btnNine";
            this.btnNine.ReadOnly = false;
            this.btnNine.Size = new System.Drawing.Size(25, 25);
            this.btnNine.TabIndex = 15;
            this.btnNine.Text = "9";
            this.btnNine.UseVisualStyleBackColor = false;
            this.btnNine.Click += new System.EventHandler(this.btnDigitClicked);
            this.btnNine.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Calculator_KeyUp);
            this.btnNine.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Calculator_KeyDown);
            // 
            // btnZero
            // 
            this.btnZero.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnZero.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.btnZero.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.btnZero.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnZero.ForeColor = System.Drawing.Color.Black;
            this.btnZero.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnZero.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnZero.Location = new System.Drawing.Point(3, 3);
            this.btnZero.Name = "btnZero";
            this.btnZero.ReadOnly = false;
            this.btnZero.Size = new System.Drawing.Size(25, 25);
            this.btnZero.TabIndex = 6;
            this.btnZero.Text = "0";
            this.btnZero.UseVisualStyleBackColor = false;
            this.btnZero.Click += new System.EventHandler(this.btnDigitClicked);
            this.btnZero.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Calculator_KeyUp);
            this.btnZero.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Calculator_KeyDown);
            // 
            // btnOne
            // 
            this.btnOne.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnOne.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.btnOne.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.btnOne.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOne.ForeColor = System.Drawing.Color.Black;
            this.btnOne.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnOne.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnOne.Location = new System.Drawing.Point(32, 3);
            this.btnOne.Name = "btnOne";
            this.btnOne.ReadOnly = false;
            this.btnOne.Size = new System.Drawing.Size(25, 25);
            this.btnOne.TabIndex = 7;
            this.btnOne.Text = "1";
            this.btnOne.UseVisualStyleBackColor = false;
            this.btnOne.Click += new System.EventHandler(this.btnDigitClicked);
            this.btnOne.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Calculator_KeyUp);
            this.btnOne.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Calculator_KeyDown);
            // 
            // btnTwo
            // 
            this.btnTwo.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnTwo.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.btnTwo.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.btnTwo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnTwo.ForeColor = System.Drawing.Color.Black;
            this.btnTwo.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnTwo.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnTwo.Location = new System.Drawing.Point(61, 3);
            this.btnTwo.Name = "btnTwo";
            this.btnTwo.ReadOnly = false;
            this.btnTwo.Size = new System.Drawing.Size(25, 25);
            this.btnTwo.TabIndex = 8;
            this.btnTwo.Text = "2";
            this.btnTwo.UseVisualStyleBackColor = false;
            this.btnTwo.Click += new System.EventHandler(this.btnDigitClicked);
            this.btnTwo.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Calculator_KeyUp);
            this.btnTwo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Calculator_KeyDown);
            // 
            // btnThree
            // 
            this.btnThree.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnThree.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.btnThree.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.btnThree.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnThree.ForeColor = System.Drawing.Color.Black;
            this.btnThree.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnThree.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnThree.Location = new System.Drawing.Point(90, 3);
            this.btnThree.Name = "btnThree";
            this.btnThree.ReadOnly = false;
            this.btnThree.Size = new System.Drawing.Size(25, 25);
            this.btnThree.TabIndex = 9;
            this.btnThree.Text = "3";
            this.btnThree.UseVisualStyleBackColor = false;
            this.btnThree.Click += new System.EventHandler(this.btnDigitClicked);
            this.btnThree.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Calculator_KeyUp);
            this.btnThree.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Calculator_KeyDown);
            // 
            // btnFour
            // 
            this.btnFour.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnFour.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.btnFour.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.btnFour.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnFour.ForeColor = System.Drawing.Color.Black;
            this.btnFour.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnFour.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnFour.Location = new System.Drawing.Point(119, 3);
            this.btnFour.Name = "btnFour";
            this.btnFour.ReadOnly = false;
            this.btnFour.Size = new System.Drawing.Size(25, 25);
            this.btnFour.TabIndex = 10;
            this.btnFour.Text = "4";
            this.btnFour.UseVisualStyleBackColor = false;
            this.btnFour.Click += new System.EventHandler(this.btnDigitClicked);
            this.btnFour.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Calculator_KeyUp);
            this.btnFour.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Calculator_KeyDown);
            // 
            // btnFive
            // 
            this.btnFive.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnFive.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.btnFive.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.btnFive.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnFive.ForeColor = System.Drawing.Color.Black;
            this.btnFive.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnFive.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnFive.Location = new System.Drawing.Point(148, 3);
            this.btnFive.Name = "btnFive";
            this.btnFive.ReadOnly = false;
            this.btnFive.Size = new System.Drawing.Size(25, 25);
            this.btnFive.TabIndex = 11;
            this.btnFive.Text = "5";
            this.btnFive.UseVisualStyleBackColor = false;
            this.btnFive.Click += new System.EventHandler(this.btnDigitClicked);
            this.btnFive.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Calculator_KeyUp);
            this.btnFive.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Calculator_KeyDown);
            // 
            // btnSix
            // 
            this.btnSix.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnSix.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.btnSix.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.btnSix.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSix.ForeColor = System.Drawing.Color.Black;
            this.btnSix.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnSix.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSix.Location = new System.Drawing.Point(177, 3);
            this.btnSix.Name = "btnSix";
            this.btnSix.ReadOnly = false;
            this.btnSix.Size = new System.Drawing.Size(25, 25);
            this.btnSix.TabIndex = 12;
            this.btnSix.Text = "6";
            this.btnSix.UseVisualStyleBackColor = false;
            this.btnSix.Click += new System.EventHandler(this.btnDigitClicked);
            this.btnSix.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Calculator_KeyUp);
            this.btnSix.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Calculator_KeyDown);
            // 
            // btnSeven
            // 
            this.btnSeven.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnSeven.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.btnSeven.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.btnSeven.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSeven.ForeColor = System.Drawing.Color.Black;
            this.btnSeven.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnSeven.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSeven.Location = new System.Drawing.Point(206, 3);
            this.btnSeven.Name = "btnSeven";
            this.btnSeven.ReadOnly = false;
            this.btnSeven.Size = new System.Drawing.Size(25, 25);
            this.btnSeven.TabIndex = 13;
            this.btnSeven.Text = "7";
            this.btnSeven.UseVisualStyleBackColor = false;
            this.btnSeven.Click += new System.EventHandler(this.btnDigitClicked);
            this.btnSeven.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Calculator_KeyUp);
            this.btnSeven.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Calculator_KeyDown);
            // 
            // btnEight
            // 
            this.btnEight.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnEight.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.btnEight.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.btnEight.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnEight.ForeColor = System.Drawing.Color.Black;
            this.btnEight.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnEight.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnEight.Location = new System.Drawing.Point(235, 3);
            this.btnEight.Name = "btnEight";
            this.btnEight.ReadOnly = false;
            this.btnEight.Size = new System.Drawing.Size(25, 25);
            this.btnEight.TabIndex = 14;
            this.btnEight.Text = "8";
            this.btnEight.UseVisualStyleBackColor = false;
            this.btnEight.Click += new System.EventHandler(this.btnDigitClicked);
            this.btnEight.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Calculator_KeyUp);
            this.btnEight.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Calculator_KeyDown);
            // 
            // gpSigns
            // 
            this.gpSigns.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.gpSigns.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.gpSigns.Controls.Add(this.btnPlus);
            this.gpSigns.Controls.Add(this.btnMinus);
            this.gpSigns.Controls.Add(this.btnDividedBy);
            this.gpSigns.Controls.Add(this.btnTimes);
            this.gpSigns.Location = new System.Drawing.Point(29, 99);
            this.gpSigns.Name = "gpSigns";
            this.gpSigns.Size = new System.Drawing.Size(122, 31);
            this.gpSigns.TabIndex = 8;
            // 
            // btnPlus
            // 
            this.btnPlus.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnPlus.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.btnPlus.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.btnPlus.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPlus.ForeColor = System.Drawing.Color.Black;
            this.btnPlus.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnPlus.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnPlus.Location = new System.Drawing.Point(3, 3);
            this.btnPlus.Name = "btnPlus";
            this.btnPlus.ReadOnly = false;
            this.btnPlus.Size = new System.Drawing.Size(25, 25);
            this.btnPlus.TabIndex = 0;
            this.btnPlus.Text = "+";
            this.btnPlus.UseVisualStyleBackColor = false;
            this.btnPlus.Click += new System.EventHandler(this.btnSignClicked);
            this.btnPlus.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Calculator_KeyUp);
            this.btnPlus.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Calculator_KeyDown);
            // 
            // btnMinus
            // 
            this.btnMinus.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnMinus.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.btnMinus.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.btnMinus.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnMinus.ForeColor = System.Drawing.Color.Black;
            this.btnMinus.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnMinus.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnMinus.Location = new System.Drawing.Point(32, 3);
            this.btnMinus.Name = "btnMinus";
            this.btnMinus.ReadOnly = false;
            this.btnMinus.Size = new System.Drawing.Size(25, 25);
            this.btnMinus.TabIndex = 1;
            this.btnMinus.Text = "-";
            this.btnMinus.UseVisualStyleBackColor = false;
            this.btnMinus.Click += new System.EventHandler(this.btnSignClicked);
            this.btnMinus.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Calculator_KeyUp);
            this.btnMinus.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Calculator_KeyDown);
            // 
            // btnDividedBy
            // 
            this.btnDividedBy.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnDividedBy.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.btnDividedBy.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.btnDividedBy.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDividedBy.ForeColor = System.Drawing.Color.Black;
            this.btnDividedBy.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnDividedBy.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDividedBy.Location = new System.Drawing.Point(90, 3);
            this.btnDividedBy.Name = "btnDividedBy";
            this.btnDividedBy.ReadOnly = false;
            this.btnDividedBy.Size = new System.Drawing.Size(25, 25);
            this.btnDividedBy.TabIndex = 3;
            this.btnDividedBy.Text = "/";
            this.btnDividedBy.UseVisualStyleBackColor = false;
            this.btnDividedBy.Click += new System.EventHandler(this.btnSignClicked);
            this.btnDividedBy.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Calculator_KeyUp);
            this.btnDividedBy.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Calculator_KeyDown);
            // 
            // btnTimes
            // 
            this.btnTimes.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnTimes.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.btnTimes.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.btnTimes.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnTimes.ForeColor = System.Drawing.Color.Black;
            this.btnTimes.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnTimes.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnTimes.Location = new System.Drawing.Point(61, 3);
            this.btnTimes.Name = "btnTimes";
            this.btnTimes.ReadOnly = false;
            this.btnTimes.Size = new System.Drawing.Size(25, 25);
            this.btnTimes.TabIndex = 2;
            this.btnTimes.Text = "*";
            this.btnTimes.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnTimes.UseVisualStyleBackColor = false;
            this.btnTimes.Click += new System.EventHandler(this.btnSignClicked);
            this.btnTimes.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Calculator_KeyUp);
            this.btnTimes.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Calculator_KeyDown);
            // 
            // btnUndo
            // 
            this.btnUndo.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnUndo.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnUndo.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.btnUndo.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.btnUndo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnUndo.ForeColor = System.Drawing.Color.Black;
            this.btnUndo.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnUndo.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnUndo.Location = new System.Drawing.Point(266, 102);
            this.btnUndo.Name = "btnUndo";
            this.btnUndo.ReadOnly = false;
            this.btnUndo.Size = new System.Drawing.Size(50, 25);
            this.btnUndo.TabIndex = 12;
            this.btnUndo.Text = "Undo";
            this.btnUndo.UseVisualStyleBackColor = false;
            this.btnUndo.Click += new System.EventHandler(this.btnUndoClicked);
            this.btnUndo.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Calculator_KeyUp);
            this.btnUndo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Calculator_KeyDown);
            // 
            // tbFormula
            // 
            this.tbFormula.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.tbFormula.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(188)))), ((int)(((byte)(187)))), ((int)(((byte)(187)))));
            this.tbFormula.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.tbFormula.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbFormula.ForeColor = System.Drawing.Color.White;
            this.tbFormula.Location = new System.Drawing.Point(14, 12);
            this.tbFormula.Multiline = true;
            this.tbFormula.Name = "tbFormula";
            this.tbFormula.ReadOnly = true;
            this.tbFormula.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbFormula.Size = new System.Drawing.Size(320, 72);
            this.tbFormula.TabIndex = 15;
            this.tbFormula.TabStop = false;
            this.tbFormula.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Calculator_KeyDown);
            // 
            // Calculator
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnDecimal);
            this.Controls.Add(this.btnRightParentheses);
            this.Controls.Add(this.btnLeftParentheses);
            this.Controls.Add(this.gpFields);
            this.Controls.Add(this.gpDigits);
            this.Controls.Add(this.gpSigns);
            this.Controls.Add(this.btnUndo);
            this.Controls.Add(this.tbFormula);
            this.Name = "Calculator";
            this.Size = new System.Drawing.Size(348, 257);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Calculator_KeyUp);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Calculator_KeyDown);
            this.gpFields.ResumeLayout(false);
            this.gpDigits.ResumeLayout(false);
            this.gpSigns.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private BButton btnDecimal;
        private BButton btnRightParentheses;
        private BButton btnLeftParentheses;
        private BPanel gpFields;
        private BPanel gpDigits;
        private BButton btnNine;
        private BButton btnZero;
        private BButton btnOne;
        private BButton btnTwo;
        private BButton btnThree;
        private BButton btnFour;
        private BButton btnFive;
        private BButton btnSix;
        private BButton btnSeven;
        private BButton btnEight;
        private BPanel gpSigns;
        private BButton btnPlus;
        private BButton btnMinus;
        private BButton btnDividedBy;
        private BButton btnTimes;
        private BButton btnUndo;
        private BTextBox tbFormula;
        private System.Windows.Forms.FlowLayoutPanel flpButtons;
    }
}
