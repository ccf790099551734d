/*
 * Extends the base message box with a details area that holds a second, longer text. The
 * constructor picks one of two layouts. With a non-empty detail text, the link row is collapsed
 * and the text is shown inline in a read-only rich text box with Print and Copy buttons. With an
 * empty one, the inline panel is collapsed and only the link is left. ResizeDialog tells the
 * layouts apart by whether row 0 of tableDetails still has height 13, and Print feeds the joined
 * message and details page by page through printText.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using LanbeLia.Controls.Common;
using LanbeLia.UserInterface;

namespace LanbeLia.Dialog.Internal
{
  public class BMessageBoxFormWithDetails : BMessageBoxForm
  {
    #region Public Properties
    public BButton CopyToClipboardButton
    {
      get { return this.btnCopyToClipboard; }
    }
    public BButton PrintButton
    {
      get { return this.btnPrint; }
    }

    /// <summary>
    /// Chains with an empty detail text, so forms built this way take the link-only layout.
    /// </summary>
    protected BMessageBoxFormWithDetails()
      : this(string.Empty)
    {
    }
    #endregion Public Properties

    #region Private Members
    private IContainer components;
    private BLinkLabel linkLabel1;
    private BTableLayoutPanel tableDetails;
    private RichTextBox tbDetailsMessage;
    private BPanel panelDetailMessage;
    private BButton btnCopyToClipboard;
    private BButton btnPrint;
    private BTableLayoutPanel bTableLayoutPanelDetailMessage;
    protected internal BPanel panelDetails;
    private string detailMessage = "";

        #endregion

        #region Constructor and Disposer
        public BMessageBoxFormWithDetails(string detailMessage)
        {
          this.InitializeComponent();
          this.detailMessage = detailMessage;
      tbDetailsMessage.Text = detailMessage;

          // Setting row 0 to height 0 is also the flag ResizeDialog reads later: any row 0 height
          // other than 13 means the inline details layout.
          if (!string.IsNullOrEmpty(detailMessage))
          {
            tableDetails.RowStyles[0].Height = 0;
            linkLabel1.Enabled = false;
          }
          else
          {
            // With DockStyle.None the zero height is not overridden by docking; the table row
            // holding the panel is collapsed as well.
            panelDetailMessage.Dock = DockStyle.None;
            panelDetailMessage.Controls.Clear();
            panelDetailMessage.Height = 0;
            tableDetails.RowStyles[1].Height = 0;
          }

          // Puts the details panel 5 pixels below the message label; ResizeDialog moves it again
          // using the measured text height.
          panelDetails.Location = new Point(panelDetails.Location.X, label1.Bounds.Bottom + 5);

          // Removing before adding means this constructor does not stack a second handler on one
          // already attached to the same button.
          btnCopyToClipboard.Click -= new EventHandler(btnCopyToClipboard_Click);
          btnCopyToClipboard.Click += new EventHandler(btnCopyToClipboard_Click);

          btnPrint.Click -= new EventHandler(btnPrint_Click);
          btnPrint.Click += new EventHandler(btnPrint_Click);
        }

        protected override void Dispose(bool disposing)
        {
          if (disposing && (this.components != null))
          {
            this.components.Dispose();
          }

          base.Dispose(disposing);
        }
        #endregion

        private void InitializeComponent()
        {
          System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BMessageBoxFormWithDetails));
          this.linkLabel1 = new LanbeLia.Controls.Common.BLinkLabel();
          this.panelDetails = new LanbeLia.Controls.Common.BPanel();
          this.tableDetails = new LanbeLia.Controls.Common.BTableLayoutPanel();
          this.panelDetailMessage = new LanbeLia.Controls.Common.BPanel();
          this.bTableLayoutPanelDetailMessage = new LanbeLia.Controls.Common.BTableLayoutPanel();
          this.tbDetailsMessage = new System.Windows.Forms.RichTextBox();
          this.btnCopyToClipboard = new LanbeLia.Controls.Common.BButton();
          this.btnPrint = new LanbeLia.Controls.Common.BButton();
          this.panelDetails.SuspendLayout();
          this.tableDetails.SuspendLayout();
          this.panelDetailMessage.SuspendLayout();
          this.bTableLayoutPanelDetailMessage.SuspendLayout();
          this.SuspendLayout();
          // 
          // label1
          // 
          resources.ApplyResources(this.label1, "label1");
          // 
          // linkLabel1
          // 
          this.linkLabel1.ActiveLinkColor = System.Drawing.Color.DodgerBlue;
          resources.ApplyResources(this.linkLabel1, "linkLabel1");
          this.linkLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
          this.linkLabel1.ForeColor = System.Drawing.Color.Blue;
          this.linkLabel1.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
          this.linkLabel1.LinkColor = System.Drawing.Color.Green;
          this.linkLabel1.Name = "linkLabel1";
          this.linkLabel1.TabStop = true;
          this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
          // 
          // panelDetails
          // 
          resources.ApplyResources(this.panelDetails, "panelDetails");
          this.panelDetails.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
          this.panelDetails.Controls.Add(this.tableDetails);
          this.panelDetails.Name = "panelDetails";
          // 
          // tableDetails
          // 
          this.tableDetails.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
          resources.ApplyResources(this.tableDetails, "tableDetails");
          this.tableDetails.Controls.Add(this.panelDetailMessage, 0, 1);
          this.tableDetails.Controls.Add(this.linkLabel1, 0, 0);
          this.tableDetails.Name = "tableDetails";
          // 
          // panelDetailMessage
          // 
          this.panelDetailMessage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
          this.panelDetailMessage.Controls.Add(this.bTableLayoutPanelDetailMessage);
          resources.ApplyResources(this.panelDetailMessage, "panelDetailMessage");
          this.panelDetailMessage.Name = "panelDetailMessage";
          // 
          // bTableLayoutPanelDetailMessage
          // 
          this.bTableLayoutPanelDetailMessage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
          resources.ApplyResources(this.bTableLayoutPanelDetailMessage, "bTableLayoutPanelDetailMessage");
          this.bTableLayoutPanelDetailMessage.Controls.Add(this.tbDetailsMessage, 0, 0);
          this.bTableLayoutPanelDetailMessage.Controls.Add(this.btnCopyToClipboard, 1, 1);
          this.bTableLayoutPanelDetailMessage.Controls.Add(this.btnPrint, 0, 1);
          this.bTableLayoutPanelDetailMessage.Name = "bTableLayoutPanelDetailMessage";
          // 
          // tbDetailsMessage
          // 
          resources.ApplyResources(this.tbDetailsMessage, "tbDetailsMessage");
          this.tbDetailsMessage.BackColor = System.Drawing.Color.WhiteSmoke;
          this.bTableLayoutPanelDetailMessage.SetColumnSpan(this.tbDetailsMessage, 2);
          this.tbDetailsMessage.Name = "tbDetailsMessage";
          this.tbDetailsMessage.ReadOnly = true;
          // 
          // btnCopyToClipboard
          // 
          resources.ApplyResources(this.btnCopyToClipboard, "btnCopyToClipboard");
          this.btnCopyToClipboard.BackColor = System.Drawing.Color.WhiteSmoke;
          this.btnCopyToClipboard.BackColorOverride = System.Drawing.Color.WhiteSmoke;
          this.btnCopyToClipboard.ForeColor = System.Drawing.Color.Black;
          this.btnCopyToClipboard.ForeColorOverride = System.Drawing.SystemColors.ControlText;
          this.btnCopyToClipboard.Name = "btnCopyToClipboard";
          this.btnCopyToClipboard.ReadOnly = false;
          this.btnCopyToClipboard.UseVisualStyleBackColor = false;
          // 
          // btnPrint
          // 
          resources.ApplyResources(this.btnPrint, "btnPrint");
          this.btnPrint.BackColor = System.Drawing.Color.WhiteSmoke;
          this.btnPrint.BackColorOverride = System.Drawing.Color.WhiteSmoke;
          this.btnPrint.ForeColor = System.Drawing.Color.Black;
          this.btnPrint.ForeColorOverride = System.Drawing.SystemColors.ControlText;
          this.btnPrint.Name = "btnPrint";
          this.btnPrint.ReadOnly = false;
          this.btnPrint.UseVisualStyleBackColor = false;
          // 
          // BMessageBoxFormWithDetails
          // 
          resources.ApplyResources(this, "$this");
          this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
          this.Controls.Add(this.panelDetails);
          this.Name = "BMessageBoxFormWithDetails";
          this.Controls.SetChildIndex(this.label1, 0);
          this.Controls.SetChildIndex(this.panelDetails, 0);
          this.panelDetails.ResumeLayout(false);
          this.tableDetails.ResumeLayout(false);
          this.tableDetails.PerformLayout();
          this.panelDetailMessage.ResumeLayout(false);
          this.bTableLayoutPanelDetailMessage.ResumeLayout(false);
          this.bTableLayoutPanelDetailMessage.PerformLayout();
          this.ResumeLayout(false);

        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
          // The details dialog is modal, shows the stored detail text and is disposed by the using
          // block once it closes.
          using (BMessageBoxFormDetails dlg = new BMessageBoxFormDetails(detailMessage))
          {
            dlg.Text = this.Text + " - Details";
            dlg.ShowDialog();
          }
        }

        protected override void ResizeDialog()
        {
          // Label width is capped at 500, and in the inline details layout it is fixed at 500
          // however short the text is.
          int textWidth = Math.Min(label1.PreferredWidth, 500);
          int textHeight = label1.PreferredHeight;

          if (tableDetails.RowStyles[0].Height != 13)
          {
            textWidth = 500;
          }

          Graphics graphics = this.CreateGraphics();
          SizeF strSize = graphics.MeasureString(label1.Text, label1.Font, textWidth);
          
          graphics.Dispose();
          // Adding 0.5 before rounding pushes fractional heights up, so 27.3 becomes 28 and a
          // whole 27.0 also becomes 28; the label's preferred height is the floor.
          textHeight = Math.Max(label1.PreferredHeight, (int)Math.Round(strSize.Height + 0.5, MidpointRounding.AwayFromZero));
          
          int widthLabel = this.LabelLocation.X + textWidth;
          int heightLabel = this.LabelLocation.Y + textHeight;

          int widthPicture = this.PanelIconLocation.X + this.PanelIconWidth;
          int heightPicture = this.PanelIconLocation.Y + this.PanelIconHeight;

          int linkLabelWidth = 0;
          int linkLabelHeight = 0;

          if (linkLabel1 != null && tableDetails.RowStyles[0].Height == 13)
          {
            linkLabelWidth = linkLabel1.Location.X + linkLabel1.Width;
            linkLabelHeight = linkLabel1.Location.Y + linkLabel1.Height;
          }

          this.panelDetails.Location = new Point(this.panelDetails.Location.X, this.label1.Location.Y + textHeight + 10);

          int widthCustom = 0;
          int heightCustom = 0;
          if (PanelControl != null)
          {
            widthCustom = PanelControl.Width;
            heightCustom = PanelControl.Height;
          }

          //Add on the Title and border size
          int bounds = (Width - ClientSize.Width) / 2;
          // If Width is 316 and the client width is 300, the border is 8 per side; if Height is
          // 339 and the client height is 300, the title bar is 339 - 300 - 16 = 23, which is added
          // so Height covers the non-client area.
          int titleSize = (Height - ClientSize.Height - 2 * bounds);

          // In the link-only layout the details panel shrinks to the 13-pixel link row, and the
          // height adds that row plus 20 pixels of spacing, with 150 as the minimum.
          if (linkLabel1 != null && tableDetails.RowStyles[0].Height == 13)
          {
            this.panelDetails.Height = 13;
            this.Width = Math.Max(widthCustom, Math.Max(linkLabelWidth, Math.Max(widthLabel, widthPicture))) + 25;
            this.Height = Math.Max(150, Math.Max(linkLabelHeight, Math.Max(heightLabel, heightPicture)) + this.PanelHeight + (this.panelDetails.Height + 20) + titleSize);
          }
          else
          {
            // The inline layout reserves a fixed 210 pixels, which covers the 200-pixel details
            // panel plus spacing.
            this.Width = Math.Max(widthCustom, Math.Max(linkLabelWidth, Math.Max(widthLabel, widthPicture))) + 25;
            this.Height = Math.Max(150, Math.Max(heightLabel, heightPicture) + this.PanelHeight + 210 + titleSize);
            this.panelDetails.Height = 200;
          }

          // Trims the details panel so its bottom stops at the top of the custom panel's
          // container; for example, a bottom at 320 with the container at 300 cuts 20 pixels.
          if (PanelControl != null && PanelControl.Parent != null)
          {
            if ((panelDetails.Location.Y + panelDetails.Height) > PanelControl.Parent.Location.Y)
            {
              panelDetails.Height -= ((panelDetails.Location.Y + panelDetails.Height) - PanelControl.Parent.Location.Y);
            }
          }

          this.label1.Width = textWidth;
          this.label1.Height = textHeight;
        }

        private void btnCopyToClipboard_Click(object sender, EventArgs e)
        {
          string copy = string.Empty;
          // When Message is empty, the form title stands in as the message line.
          if (!string.IsNullOrEmpty(Message))
          {
            copy = "Message: " + this.Message;
          }
          else
          {
            copy = "Message: " + this.Text;
          }

          copy += "\n\n";
          copy += "Details:\n";
          copy += this.tbDetailsMessage.Text;

          try
          {
            // Passing true keeps the text on the clipboard after the application exits; a
            // clipboard that cannot be opened raises ExternalException, which is reported in an
            // error box.
            Clipboard.SetDataObject(copy, true);
          }
          catch (ExternalException ex)
          {
            BMessageBox.ShowError("Failed copying text to clipboard:\n" + ex);
          }
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
          try
          {
            using (PrintDocument printDocument = new PrintDocument())
            {
              printDocument.PrintPage += new PrintPageEventHandler(this.printDocument_PrintPage);

              using (PrintDialog printDialog = new PrintDialog())
              {
                printDialog.Document = printDocument;
                // printText must be filled before Print runs because the PrintPage handler reads
                // and consumes it; cancelling the print dialog prints nothing.
                if (!string.IsNullOrEmpty(Message))
                {
                  printText = "Message: " + this.Message;
                }
                else
                {
                  printText = "Message: " + this.Text;
                }

                printText += "\n\n";
                printText += "Details:\n";
                printText += tbDetailsMessage.Text;

                if (printDialog.ShowDialog() == DialogResult.OK)
                {
                  printDocument.Print();
                }
              }
            }
          }
          catch (Exception ex)
          {
            BMessageBoxWithDetails.ShowError("An error occurred while attempting to print.", ex);
          }
        }

    /// <summary>
    /// Holds the text still to print; each page removes what it drew, so once the last page is
    /// printed it is empty.
    /// </summary>
    private string printText = string.Empty;
    protected void printDocument_PrintPage(object sender, PrintPageEventArgs ev)
      {
      int charactersOnPage = 0;
      float leftMargin = ev.MarginBounds.Left;
      float topMargin = ev.MarginBounds.Top;

        Font font = tbDetailsMessage.Font;
        SolidBrush solidBrush = new SolidBrush(Color.Black);

        // charactersOnPage counts the characters that fit inside the margin rectangle, and that
        // count is what gets cut off after drawing.
        ev.Graphics.MeasureString(printText, font, ev.MarginBounds.Size, StringFormat.GenericTypographic, out charactersOnPage, out int linesPerPage);
      StringFormat stringDetailMessageFormat = StringFormat.GenericTypographic.Clone() as StringFormat;
      float[] tabStops = new float[] { 50.0F, 50.0F, 50.0F, 50.0F };
          stringDetailMessageFormat.SetTabStops(0, tabStops);

      ev.Graphics.DrawString(printText, font, Brushes.Black, ev.MarginBounds, stringDetailMessageFormat);

      // If 1200 characters remain and 900 fit, the next page starts at character 900 with 300
      // left; HasMorePages stays true until nothing is left.
      printText = printText.Substring(charactersOnPage);

      // If PrintPageEventArgs has more pages to print
      ev.HasMorePages = printText.Length > 0;

          solidBrush.Dispose();
    }
  }
}
