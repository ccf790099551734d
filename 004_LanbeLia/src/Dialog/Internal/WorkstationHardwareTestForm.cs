/*
 * Shows a dialog that grades a workstation's processor, memory, operating system and domain
 * membership against fixed thresholds, and shows each grade as PASS, WARNING or FAIL. The
 * constructor does all the work once. After InitializeComponent creates the controls, it stores
 * the specs and sets every result label to PASS. It then overwrites only the labels and bar colors
 * whose check misses a threshold. Nothing is recomputed afterwards, so the display reflects the
 * specs as they were at construction. The link handlers open a web page, show a help dialog
 * explaining the three grades, or run an advanced scan utility.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LanbeLia.Controls;
using LanbeLia.Controls.Common;
using LanbeLia.Dialog.Base;
using LanbeLia.Dialog.Common;
using LanbeLia.UserInterface;
using MelveTor.Tools;
using ColorProgressBar;
using WorkstationHardwareSpecs = MelveTor.Tools.EnviromentTools.WorkstationHardwareSpecs;
using HardwareSpecColorEnum = MelveTor.Tools.EnviromentTools.HardwareSpecColorEnum;

namespace LanbeLia.Dialog.Internal
{
   /// <summary>
   ///    Summary description for WorkstationHardwareTestForm.
   /// </summary>
   public class WorkstationHardwareTestForm : BRALANORForm
   {
      /// <summary>
      /// Specs captured by the constructor; only the constructor reads them, while it fills in the
      /// controls.
      /// </summary>
      private WorkstationHardwareSpecs specs;

      /// <summary>
      /// Required designer variable.
      /// </summary>
      private IContainer components;

      private BButton btnClose;
      private BevelLine bevelLine1;
      /// <summary>
      /// Shown or hidden by the constructor's showOsSpecs flag; it holds the OS name, service pack
      /// and domain rows with their result labels.
      /// </summary>
      private GroupPanel panelOsSpecs;
      private BLabel lblServicePackResult;
      private BLabel lblDomainResult;
      private BLabel lblOsResult;
      private BReadOnlyField rtDomain;
      private BReadOnlyField rtServicePack;
      private BReadOnlyField rtOsName;
      private BLabel bLabel3;
      private BLabel bLabel2;
      private BLabel bLabel1;
      private GroupPanel groupPanel2;
      private BLabel lblProcReason;
      private BLabel lblProcResult;
      /// <summary>
      /// Both bars run 0 to 100 and show a percentage of a reference total computed in the
      /// constructor.
      /// </summary>
      private ColorProgressBar.ColorProgressBar cpbProcessorSpeed;
      private GroupPanel groupPanel1;
      private BLabel lblMemReason;
      private BLabel lblMemResult;
      private ColorProgressBar.ColorProgressBar cpbSystemMemory;
      private BTableLayoutPanel bTableLayoutPanel1;
      private BReadOnlyField bReadOnlyField1;
      private BPanel bPanel1;
      private BLinkLabel linkDetails;
      private BLinkLabel llAdvanced;
      private BLinkLabel linkVisitBralanorProc;
      private BLinkLabel linkVisitBralanorMem;

      /// <summary>
      /// Builds the controls, then grades each category. When showOsSpecs is false, the OS and
      /// domain panel is hidden but its labels are still filled in.
      /// </summary>
      public WorkstationHardwareTestForm(WorkstationHardwareSpecs inputSpecs, bool showOsSpecs)
      {
         // Must run first: every control field is null until InitializeComponent creates it, and
         // the code below writes to all of them.
         InitializeComponent();

         specs = inputSpecs;

         this.panelOsSpecs.Visible = showOsSpecs;
         if (showOsSpecs == false)
         {
            // Shrinks the form by the hidden panel's height so the remaining groups and the Close
            // button do not leave a gap where the panel was.
            this.Height -= this.panelOsSpecs.Height;
         }

         // Handlers are wired here, not in the designer code; both website links share one
         // handler.
         this.btnClose.Click += new EventHandler(btnClose_Click);
         this.linkDetails.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkDetails_LinkClicked);
         this.linkVisitBralanorProc.Click += (visitBralanorHardwareSupportPage);
         this.linkVisitBralanorMem.Click += (visitBralanorHardwareSupportPage);


         // Every result starts as PASS in color and text. The checks below only overwrite the ones
         // that fall short, so a category that no branch touches keeps showing PASS.
         this.lblDomainResult.DefaultColorWhenEnabled = EnviromentTools.GetColorForHardwareResult(HardwareSpecColorEnum.PASS);
         this.lblMemResult.DefaultColorWhenEnabled = EnviromentTools.GetColorForHardwareResult(HardwareSpecColorEnum.PASS);
         this.lblOsResult.DefaultColorWhenEnabled = EnviromentTools.GetColorForHardwareResult(HardwareSpecColorEnum.PASS);
         this.lblProcResult.DefaultColorWhenEnabled = EnviromentTools.GetColorForHardwareResult(HardwareSpecColorEnum.PASS);
         this.lblServicePackResult.DefaultColorWhenEnabled = EnviromentTools.GetColorForHardwareResult(HardwareSpecColorEnum.PASS);

         this.lblDomainResult.Text =  StringTools.GetEnumDescription(HardwareSpecColorEnum.PASS);
         this.lblMemResult.Text =  StringTools.GetEnumDescription(HardwareSpecColorEnum.PASS);
         this.lblOsResult.Text = StringTools.GetEnumDescription(HardwareSpecColorEnum.PASS);
         this.lblProcResult.Text = StringTools.GetEnumDescription(HardwareSpecColorEnum.PASS);
         this.lblServicePackResult.Text = StringTools.GetEnumDescription(HardwareSpecColorEnum.PASS);

         //set up the processor result bar
         this.cpbProcessorSpeed.Maximum = 100;
         this.cpbProcessorSpeed.Minimum = 0;
         this.cpbProcessorSpeed.BarColor = EnviromentTools.GetColorForHardwareResult(HardwareSpecColorEnum.PASSBARCOLOR);
         
         //set processor information
         this.lblProcReason.Text = string.Format("Detected: {0:n1} GHz ({1} core{2})",
            (specs.SingleClockMHz/1000d).ToType<double>(),
            specs.TotalCores,
            specs.TotalCores == 1 ? string.Empty : "s");   

         // The bar uses TotalClockMHz, not the single-core clock, with 12700 MHz as full. For
         // example, 9600 gives 75.59, the int cast truncates it to 75, and any total of 12700 or
         // more is capped at 100 by Math.Min.
         var procRatio = 100.0d*((specs.TotalClockMHz*1.0d)/12700.0d);
         this.cpbProcessorSpeed.Value = Math.Min(100, (int) procRatio);

         //processor warning status
         if (specs.TotalClockMHz < 12700)
         {
            if (specs.TotalClockMHz < 5500)
            {
               // trigger the FAIL statuses
               this.cpbProcessorSpeed.BarColor = EnviromentTools.GetColorForHardwareResult(HardwareSpecColorEnum.FAIL);
               this.lblProcResult.DefaultColorWhenEnabled = EnviromentTools.GetColorForHardwareResult(HardwareSpecColorEnum.FAIL);
               this.lblProcResult.Text = StringTools.GetEnumDescription(HardwareSpecColorEnum.FAIL);
            }
            else
            {
               // trigger the WARN statuses
               this.cpbProcessorSpeed.BarColor = EnviromentTools.GetColorForHardwareResult(HardwareSpecColorEnum.WARNINGBARCOLOR);
               this.lblProcResult.DefaultColorWhenEnabled = EnviromentTools.GetColorForHardwareResult(HardwareSpecColorEnum.WARNING);
               this.lblProcResult.Text = StringTools.GetEnumDescription(HardwareSpecColorEnum.WARNING);
            }
         }

         //domain status
         if (specs.PartOfDomain)
         {
            // Inside a domain, the domain name is shown and PASS is kept. Outside one, the domain
            // result becomes WARNING and a fixed message replaces the name.
            rtDomain.Text = specs.DomainName;   
         }
         else
         {
            lblDomainResult.Text = StringTools.GetEnumDescription(HardwareSpecColorEnum.WARNING);
            lblDomainResult.DefaultColorWhenEnabled = EnviromentTools.GetColorForHardwareResult(HardwareSpecColorEnum.WARNING);
            rtDomain.Text = "Not part of a domain";
         }

         //set up the system memory result bar
         this.cpbSystemMemory.Maximum = 100;
         this.cpbSystemMemory.Minimum = 0;
         this.cpbSystemMemory.BarColor = EnviromentTools.GetColorForHardwareResult(HardwareSpecColorEnum.PASSBARCOLOR);

         // Check to see is memory is less than one gb, if so format it with mb instead.
         string format = "{0:n1} GB";
         // Below 1000 MB the size is shown in whole MB; otherwise it is shown in GB as MB divided
         // by 1000, not 1024. For example, 512 gives "Detected: 512 MB" and 4096 gives "Detected:
         // 4.1 GB".
         if (specs.TotalSystemMemMB < 1000)
         {
             format = "{0:n0} MB";
         }
         //set system memory information
         lblMemReason.Text = string.Format("Detected: " + format,
             specs.TotalSystemMemMB >= 1000 ? (specs.TotalSystemMemMB/1000.0d).ToType<double>() : specs.TotalSystemMemMB.ToType<double>());   

         //memory ratio
         var memRatio = 100.0d*((specs.TotalSystemMemMB*1.0d)/(8000.0d));
         cpbSystemMemory.Value = Math.Min(100, memRatio.ToType<int>());

         //memory warning status
         if (specs.TotalSystemMemMB + 100 < 8000)
         {
            if (specs.TotalSystemMemMB + 100 < 4000)
            {
               // trigger the FAIL statuses
               cpbSystemMemory.BarColor = EnviromentTools.GetColorForHardwareResult(HardwareSpecColorEnum.FAIL);
               lblMemResult.Text = StringTools.GetEnumDescription(HardwareSpecColorEnum.FAIL);
               lblMemResult.DefaultColorWhenEnabled = EnviromentTools.GetColorForHardwareResult(HardwareSpecColorEnum.FAIL);
            }
            else
            {
               // trigger the WARN statuses
               cpbSystemMemory.BarColor = EnviromentTools.GetColorForHardwareResult(HardwareSpecColorEnum.WARNINGBARCOLOR);
               lblMemResult.Text =  StringTools.GetEnumDescription(HardwareSpecColorEnum.WARNING);
               lblMemResult.DefaultColorWhenEnabled = EnviromentTools.GetColorForHardwareResult(HardwareSpecColorEnum.WARNING);
            }
         }

         rtOsName.Text = specs.OsName;
         // ServicePack is a number, as the comparison below shows; ToType turns it into the text
         // displayed.
         rtServicePack.Text = specs.ServicePack.ToType<string>();

         // show results for overall os valididty
         if (specs.OsVersion.Major > 5)
         {
            //moving on!
         }
         // 5.1.x
         else if (specs.OsVersion.Major == 5 && specs.OsVersion.Minor >= 1)
         {
            if (specs.ServicePack < 3)
            {
               this.lblServicePackResult.Text = StringTools.GetEnumDescription(HardwareSpecColorEnum.WARNING);
               this.lblServicePackResult.DefaultColorWhenEnabled = EnviromentTools.GetColorForHardwareResult(HardwareSpecColorEnum.WARNING);
            }
         }
         // older than 5.1
         else
         {
            this.lblOsResult.Text = StringTools.GetEnumDescription(HardwareSpecColorEnum.FAIL);
            this.lblOsResult.DefaultColorWhenEnabled = EnviromentTools.GetColorForHardwareResult(HardwareSpecColorEnum.FAIL);

         }

         // Wired at the end of the constructor; this causes no timing issue, because the user
         // cannot click until the form is shown.
         llAdvanced.LinkClicked += new LinkLabelLinkClickedEventHandler(llAdvanced_LinkClicked);
      }

      /// <summary>
      /// Opens the hardware requirements page through the shell's default handler. Any exception
      /// from Process.Start is caught and reported in a message box, so the dialog stays open.
      /// </summary>
      private void visitBralanorHardwareSupportPage(object sender, EventArgs e)
      {
         try
         {
            System.Diagnostics.Process.Start("http://www.calledor.example/Technology/Hardware-Requirements");
         }
         catch
         {
            BMessageBox.Show("Error opening default web browser", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
         }
      }

      /// <summary>
      /// Defaults to hiding the OS and domain panel, so callers that only pass specs see processor
      /// and memory only.
      /// </summary>
      public WorkstationHardwareTestForm(WorkstationHardwareSpecs inputSpecs)
         : this(inputSpecs, false)
      {
      }

      /// <summary>
      ///    Initializes a new instance of the <see cref="WorkstationHardwareTestForm" /> class.
      /// </summary>
      public WorkstationHardwareTestForm()
         : this(EnviromentTools.GetWorkstationSpecs())
      {
      }

      /// <summary>
      /// Creates a new utility object on each click and runs it from the click handler; the grades
      /// already shown on this form are not refreshed afterwards.
      /// </summary>
      private void llAdvanced_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
      {
         var runUtility = new TechSupportUtilities.RunAdvancedHardwareScanUtility();
         runUtility.Run();
      }

      /// <summary>
      /// Shows a legend of the three grades as HTML text in a modal HelpForm of fixed size; the
      /// using block disposes the HelpForm once ShowDialog returns.
      /// </summary>
      private void linkDetails_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
      {
         using (HelpForm helpForm = new HelpForm("\r\n" +
                 "         <font color=\"blue\" style=\"font-weight: bold\">PASS:</font><br />\r\n" +
                 "         <font color=\"black\">Indicates that the recommended specifications for this hardware requirement have been met or exceeded.  No upgrade to this hardware category is currently necessary for JALTARO .Net Applications.</font><br /><br />\r\n" +
                 "         <font color=\"Orange\" style=\"font-weight: bold\">WARNING:</font><br />\r\n" +
                 "         <font color=\"black\">Indicates that the minimum hardware requirement has been met, but this category is still below the recommended specifications, therefore you may experience some slight performance decreases.  While it is not necessary to upgrade this hardware, it may be desireable to do so.</font><br /><br />\r\n" +
                 "         <font color=\"orangered\" style=\"font-weight: bold\">FAIL:</font><br />\r\n" +
                 "         <font color=\"black\">Indicates that the minimum hardware requirements have not been met.  Hardware that does not meet the requirements should be upgraded to prevent performance decreases up to and including an inability to effectively run JALTARO .Net Applications</font><br /><br />", "Hardware Requirement Details"))
         {
            helpForm.Size = new Size(375, 500);
            helpForm.ShowDialog();
         }
      }

      private void btnClose_Click(object sender, EventArgs e)
      {
         this.Close();
      }
      #region Dispose

      ///<summary>
      ///   Clean up any resources being used.
      ///</summary>
      protected override void Dispose(bool disposing)
      {
         // Releases the designer container only on an explicit dispose, and only if it was
         // created; the base class then disposes the form and its child controls.
         if (disposing && (components != null))
         {
            components.Dispose();
         }

         base.Dispose(disposing);
      }

      #endregion

      #region Designer generated code

      #region Designer

      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
          System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WorkstationHardwareTestForm));
          this.btnClose = new LanbeLia.Controls.Common.BButton();
          this.bevelLine1 = new LanbeLia.Controls.BevelLine();
          this.panelOsSpecs = new LanbeLia.Controls.GroupPanel();
          this.lblServicePackResult = new LanbeLia.Controls.Common.BLabel();
          this.lblDomainResult = new LanbeLia.Controls.Common.BLabel();
          this.lblOsResult = new LanbeLia.Controls.Common.BLabel();
          this.rtDomain = new LanbeLia.Controls.Common.BReadOnlyField();
          this.rtServicePack = new LanbeLia.Controls.Common.BReadOnlyField();
          this.rtOsName = new LanbeLia.Controls.Common.BReadOnlyField();
          this.bLabel3 = new LanbeLia.Controls.Common.BLabel();
          this.bLabel2 = new LanbeLia.Controls.Common.BLabel();
          this.bLabel1 = new LanbeLia.Controls.Common.BLabel();
          this.groupPanel2 = new LanbeLia.Controls.GroupPanel();
          this.linkVisitBralanorProc = new LanbeLia.Controls.Common.BLinkLabel();
          this.lblProcReason = new LanbeLia.Controls.Common.BLabel();
          this.lblProcResult = new LanbeLia.Controls.Common.BLabel();
          this.cpbProcessorSpeed = new ColorProgressBar.ColorProgressBar();
          this.groupPanel1 = new LanbeLia.Controls.GroupPanel();
          this.linkVisitBralanorMem = new LanbeLia.Controls.Common.BLinkLabel();
          this.lblMemReason = new LanbeLia.Controls.Common.BLabel();
          this.lblMemResult = new LanbeLia.Controls.Common.BLabel();
          this.cpbSystemMemory = new ColorProgressBar.ColorProgressBar();
          this.bTableLayoutPanel1 = new LanbeLia.Controls.Common.BTableLayoutPanel();
          this.bPanel1 = new LanbeLia.Controls.Common.BPanel();
          this.llAdvanced = new LanbeLia.Controls.Common.BLinkLabel();
          this.linkDetails = new LanbeLia.Controls.Common.BLinkLabel();
          this.bReadOnlyField1 = new LanbeLia.Controls.Common.BReadOnlyField();
          this.panelOsSpecs.SuspendLayout();
          this.groupPanel2.SuspendLayout();
          this.groupPanel1.SuspendLayout();
          this.bTableLayoutPanel1.SuspendLayout();
          this.bPanel1.SuspendLayout();
          this.SuspendLayout();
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
          this.btnClose.Location = new System.Drawing.Point(317, 483);
          this.btnClose.Name = "btnClose";
          this.btnClose.ReadOnly = false;
          this.btnClose.Size = new System.Drawing.Size(75, 23);
          this.btnClose.TabIndex = 2;
          this.btnClose.Text = "&Close";
          this.btnClose.UseVisualStyleBackColor = false;
          // 
          // bevelLine1
          // 
          this.bevelLine1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
          this.bevelLine1.Angle = 90;
          this.bevelLine1.Location = new System.Drawing.Point(12, 475);
          this.bevelLine1.Name = "bevelLine1";
          this.bevelLine1.Size = new System.Drawing.Size(380, 2);
          this.bevelLine1.TabIndex = 3;
          this.bevelLine1.TabStop = false;
          // 
          // panelOsSpecs
          // 
          this.panelOsSpecs.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
          this.panelOsSpecs.Controls.Add(this.lblServicePackResult);
          this.panelOsSpecs.Controls.Add(this.lblDomainResult);
          this.panelOsSpecs.Controls.Add(this.lblOsResult);
          this.panelOsSpecs.Controls.Add(this.rtDomain);
          this.panelOsSpecs.Controls.Add(this.rtServicePack);
          this.panelOsSpecs.Controls.Add(this.rtOsName);
          this.panelOsSpecs.Controls.Add(this.bLabel3);
          this.panelOsSpecs.Controls.Add(this.bLabel2);
          this.panelOsSpecs.Controls.Add(this.bLabel1);
          this.panelOsSpecs.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.panelOsSpecs.HeaderFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.panelOsSpecs.HeaderText = "Operating System & Domain";
          this.panelOsSpecs.Location = new System.Drawing.Point(3, 359);
          this.panelOsSpecs.Name = "panelOsSpecs";
          this.panelOsSpecs.Size = new System.Drawing.Size(374, 100);
          this.panelOsSpecs.TabIndex = 16;
          // 
          // lblServicePackResult
          // 
          this.lblServicePackResult.AutoSize = true;
          this.lblServicePackResult.BackColor = System.Drawing.Color.LightGray;
          this.lblServicePackResult.DefaultColorWhenEnabled = System.Drawing.Color.Blue;
          this.lblServicePackResult.FlatStyle = System.Windows.Forms.FlatStyle.System;
          this.lblServicePackResult.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.lblServicePackResult.ForeColor = System.Drawing.Color.Blue;
          this.lblServicePackResult.Location = new System.Drawing.Point(267, 49);
          this.lblServicePackResult.Name = "lblServicePackResult";
          this.lblServicePackResult.OverrideCustomColorWithDefault = true;
          this.lblServicePackResult.Size = new System.Drawing.Size(52, 19);
          this.lblServicePackResult.TabIndex = 12;
          this.lblServicePackResult.Text = "PASS";
          // 
          // lblDomainResult
          // 
          this.lblDomainResult.AutoSize = true;
          this.lblDomainResult.BackColor = System.Drawing.Color.LightGray;
          this.lblDomainResult.DefaultColorWhenEnabled = System.Drawing.Color.Blue;
          this.lblDomainResult.FlatStyle = System.Windows.Forms.FlatStyle.System;
          this.lblDomainResult.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.lblDomainResult.ForeColor = System.Drawing.Color.Blue;
          this.lblDomainResult.Location = new System.Drawing.Point(267, 74);
          this.lblDomainResult.Name = "lblDomainResult";
          this.lblDomainResult.OverrideCustomColorWithDefault = true;
          this.lblDomainResult.Size = new System.Drawing.Size(52, 19);
          this.lblDomainResult.TabIndex = 11;
          this.lblDomainResult.Text = "PASS";
          // 
          // lblOsResult
          // 
          this.lblOsResult.AutoSize = true;
          this.lblOsResult.BackColor = System.Drawing.Color.LightGray;
          this.lblOsResult.DefaultColorWhenEnabled = System.Drawing.Color.Blue;
          this.lblOsResult.FlatStyle = System.Windows.Forms.FlatStyle.System;
          this.lblOsResult.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.lblOsResult.ForeColor = System.Drawing.Color.Blue;
          this.lblOsResult.Location = new System.Drawing.Point(267, 24);
          this.lblOsResult.Name = "lblOsResult";
          this.lblOsResult.OverrideCustomColorWithDefault = true;
          this.lblOsResult.Size = new System.Drawing.Size(52, 19);
          this.lblOsResult.TabIndex = 10;
          this.lblOsResult.Text = "PASS";
          // 
          // rtDomain
          // 
          this.rtDomain.AutoSize = true;
          this.rtDomain.BackColor = System.Drawing.Color.LightGray;
          this.rtDomain.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.rtDomain.ForeColor = System.Drawing.Color.Navy;
          this.rtDomain.Location = new System.Drawing.Point(76, 77);
          this.rtDomain.Name = "rtDomain";
          this.rtDomain.Size = new System.Drawing.Size(41, 13);
          this.rtDomain.TabIndex = 5;
          this.rtDomain.Text = "domain";
          this.rtDomain.UseMnemonic = false;
          // 
          // rtServicePack
          // 
          this.rtServicePack.AutoSize = true;
          this.rtServicePack.BackColor = System.Drawing.Color.LightGray;
          this.rtServicePack.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.rtServicePack.ForeColor = System.Drawing.Color.Navy;
          this.rtServicePack.Location = new System.Drawing.Point(76, 52);
          this.rtServicePack.Name = "rtServicePack";
          this.rtServicePack.Size = new System.Drawing.Size(18, 13);
          this.rtServicePack.TabIndex = 4;
          this.rtServicePack.Text = "sp";
          this.rtServicePack.UseMnemonic = false;
          // 
          // rtOsName
          // 
          this.rtOsName.BackColor = System.Drawing.Color.LightGray;
          this.rtOsName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.rtOsName.ForeColor = System.Drawing.Color.Navy;
          this.rtOsName.Location = new System.Drawing.Point(76, 27);
          this.rtOsName.Name = "rtOsName";
          this.rtOsName.Size = new System.Drawing.Size(185, 25);
          this.rtOsName.TabIndex = 3;
          this.rtOsName.Text = "osname";
          this.rtOsName.UseMnemonic = false;
          // 
          // bLabel3
          // 
          this.bLabel3.AutoSize = true;
          this.bLabel3.BackColor = System.Drawing.Color.LightGray;
          this.bLabel3.FlatStyle = System.Windows.Forms.FlatStyle.System;
          this.bLabel3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.bLabel3.ForeColor = System.Drawing.SystemColors.ControlText;
          this.bLabel3.Location = new System.Drawing.Point(6, 77);
          this.bLabel3.Name = "bLabel3";
          this.bLabel3.Size = new System.Drawing.Size(46, 13);
          this.bLabel3.TabIndex = 2;
          this.bLabel3.Text = "Domain:";
          // 
          // bLabel2
          // 
          this.bLabel2.AutoSize = true;
          this.bLabel2.BackColor = System.Drawing.Color.LightGray;
          this.bLabel2.FlatStyle = System.Windows.Forms.FlatStyle.System;
          this.bLabel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.bLabel2.ForeColor = System.Drawing.SystemColors.ControlText;
          this.bLabel2.Location = new System.Drawing.Point(6, 52);
          this.bLabel2.Name = "bLabel2";
          this.bLabel2.Size = new System.Drawing.Size(71, 13);
          this.bLabel2.TabIndex = 1;
          this.bLabel2.Text = "Service Pack:";
          // 
          // bLabel1
          // 
          this.bLabel1.AutoSize = true;
          this.bLabel1.BackColor = System.Drawing.Color.LightGray;
          this.bLabel1.FlatStyle = System.Windows.Forms.FlatStyle.System;
          this.bLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.bLabel1.ForeColor = System.Drawing.SystemColors.ControlText;
          this.bLabel1.Location = new System.Drawing.Point(6, 27);
          this.bLabel1.Name = "bLabel1";
          this.bLabel1.Size = new System.Drawing.Size(55, 13);
          this.bLabel1.TabIndex = 0;
          this.bLabel1.Text = "OS Name:";
          // 
          // groupPanel2
          // 
          this.groupPanel2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
          this.groupPanel2.Controls.Add(this.linkVisitBralanorProc);
          this.groupPanel2.Controls.Add(this.lblProcReason);
          this.groupPanel2.Controls.Add(this.lblProcResult);
          this.groupPanel2.Controls.Add(this.cpbProcessorSpeed);
          this.groupPanel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.groupPanel2.HeaderFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.groupPanel2.HeaderText = "Processor Speed";
          this.groupPanel2.Location = new System.Drawing.Point(3, 103);
          this.groupPanel2.Name = "groupPanel2";
          this.groupPanel2.Size = new System.Drawing.Size(374, 122);
          this.groupPanel2.TabIndex = 15;
          // 
          // linkVisitBralanorProc
          // 
          this.linkVisitBralanorProc.ActiveLinkColor = System.Drawing.Color.DodgerBlue;
          this.linkVisitBralanorProc.BackColor = System.Drawing.Color.LightGray;
          this.linkVisitBralanorProc.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.linkVisitBralanorProc.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
          this.linkVisitBralanorProc.LinkColor = System.Drawing.Color.Green;
          this.linkVisitBralanorProc.Location = new System.Drawing.Point(5, 80);
          this.linkVisitBralanorProc.Name = "linkVisitBralanorProc";
          this.linkVisitBralanorProc.Size = new System.Drawing.Size(325, 35);
          this.linkVisitBralanorProc.TabIndex = 12;
          this.linkVisitBralanorProc.TabStop = true;
          this.linkVisitBralanorProc.Text = "To view the latest hardware recommendations, please click here to visit our websi" +
    "te...";
          // 
          // lblProcReason
          // 
          this.lblProcReason.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
          this.lblProcReason.BackColor = System.Drawing.Color.LightGray;
          this.lblProcReason.FlatStyle = System.Windows.Forms.FlatStyle.System;
          this.lblProcReason.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.lblProcReason.ForeColor = System.Drawing.SystemColors.ControlText;
          this.lblProcReason.Location = new System.Drawing.Point(6, 59);
          this.lblProcReason.Name = "lblProcReason";
          this.lblProcReason.Size = new System.Drawing.Size(362, 13);
          this.lblProcReason.TabIndex = 11;
          this.lblProcReason.Text = "proc reason";
          // 
          // lblProcResult
          // 
          this.lblProcResult.AutoSize = true;
          this.lblProcResult.BackColor = System.Drawing.Color.LightGray;
          this.lblProcResult.DefaultColorWhenEnabled = System.Drawing.Color.Blue;
          this.lblProcResult.FlatStyle = System.Windows.Forms.FlatStyle.System;
          this.lblProcResult.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.lblProcResult.ForeColor = System.Drawing.Color.Blue;
          this.lblProcResult.Location = new System.Drawing.Point(267, 29);
          this.lblProcResult.Name = "lblProcResult";
          this.lblProcResult.OverrideCustomColorWithDefault = true;
          this.lblProcResult.Size = new System.Drawing.Size(52, 19);
          this.lblProcResult.TabIndex = 8;
          this.lblProcResult.Text = "PASS";
          // 
          // cpbProcessorSpeed
          // 
          this.cpbProcessorSpeed.BarColor = System.Drawing.Color.LawnGreen;
          this.cpbProcessorSpeed.BorderColor = System.Drawing.Color.Black;
          this.cpbProcessorSpeed.FillStyle = ColorProgressBar.ColorProgressBar.FillStyles.Solid;
          this.cpbProcessorSpeed.ForeColor = System.Drawing.SystemColors.ControlText;
          this.cpbProcessorSpeed.Location = new System.Drawing.Point(6, 24);
          this.cpbProcessorSpeed.Maximum = 100;
          this.cpbProcessorSpeed.Minimum = 0;
          this.cpbProcessorSpeed.Name = "cpbProcessorSpeed";
          this.cpbProcessorSpeed.Size = new System.Drawing.Size(238, 29);
          this.cpbProcessorSpeed.Step = 1;
          this.cpbProcessorSpeed.TabIndex = 7;
          this.cpbProcessorSpeed.TabStop = false;
          this.cpbProcessorSpeed.Value = 50;
          // 
          // groupPanel1
          // 
          this.groupPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
          this.groupPanel1.Controls.Add(this.linkVisitBralanorMem);
          this.groupPanel1.Controls.Add(this.lblMemReason);
          this.groupPanel1.Controls.Add(this.lblMemResult);
          this.groupPanel1.Controls.Add(this.cpbSystemMemory);
          this.groupPanel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.groupPanel1.HeaderFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.groupPanel1.HeaderText = "System Memory";
          this.groupPanel1.Location = new System.Drawing.Point(3, 231);
          this.groupPanel1.Name = "groupPanel1";
          this.groupPanel1.Size = new System.Drawing.Size(374, 122);
          this.groupPanel1.TabIndex = 14;
          // 
          // linkVisitBralanorMem
          // 
          this.linkVisitBralanorMem.ActiveLinkColor = System.Drawing.Color.DodgerBlue;
          this.linkVisitBralanorMem.BackColor = System.Drawing.Color.LightGray;
          this.linkVisitBralanorMem.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.linkVisitBralanorMem.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
          this.linkVisitBralanorMem.LinkColor = System.Drawing.Color.Green;
          this.linkVisitBralanorMem.Location = new System.Drawing.Point(5, 80);
          this.linkVisitBralanorMem.Name = "linkVisitBralanorMem";
          this.linkVisitBralanorMem.Size = new System.Drawing.Size(325, 35);
          this.linkVisitBralanorMem.TabIndex = 13;
          this.linkVisitBralanorMem.TabStop = true;
          this.linkVisitBralanorMem.Text = "To view the latest hardware recommendations, please click here to visit our websi" +
    "te...";
          // 
          // lblMemReason
          // 
          this.lblMemReason.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
          this.lblMemReason.BackColor = System.Drawing.Color.LightGray;
          this.lblMemReason.FlatStyle = System.Windows.Forms.FlatStyle.System;
          this.lblMemReason.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.lblMemReason.ForeColor = System.Drawing.SystemColors.ControlText;
          this.lblMemReason.Location = new System.Drawing.Point(6, 61);
          this.lblMemReason.Name = "lblMemReason";
          this.lblMemReason.Size = new System.Drawing.Size(362, 13);
          this.lblMemReason.TabIndex = 10;
          this.lblMemReason.Text = "mem reason";
          // 
          // lblMemResult
          // 
          this.lblMemResult.AutoSize = true;
          this.lblMemResult.BackColor = System.Drawing.Color.LightGray;
          this.lblMemResult.DefaultColorWhenEnabled = System.Drawing.Color.Blue;
          this.lblMemResult.FlatStyle = System.Windows.Forms.FlatStyle.System;
          this.lblMemResult.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.lblMemResult.ForeColor = System.Drawing.Color.Blue;
          this.lblMemResult.Location = new System.Drawing.Point(267, 29);
          this.lblMemResult.Name = "lblMemResult";
          this.lblMemResult.OverrideCustomColorWithDefault = true;
          this.lblMemResult.Size = new System.Drawing.Size(52, 19);
          this.lblMemResult.TabIndex = 9;
          this.lblMemResult.Text = "PASS";
          // 
          // cpbSystemMemory
          // 
          this.cpbSystemMemory.BarColor = System.Drawing.Color.LawnGreen;
          this.cpbSystemMemory.BorderColor = System.Drawing.Color.Black;
          this.cpbSystemMemory.FillStyle = ColorProgressBar.ColorProgressBar.FillStyles.Solid;
          this.cpbSystemMemory.Location = new System.Drawing.Point(6, 24);
          this.cpbSystemMemory.Maximum = 100;
          this.cpbSystemMemory.Minimum = 0;
          this.cpbSystemMemory.Name = "cpbSystemMemory";
          this.cpbSystemMemory.Size = new System.Drawing.Size(238, 29);
          this.cpbSystemMemory.Step = 1;
          this.cpbSystemMemory.TabIndex = 6;
          this.cpbSystemMemory.TabStop = false;
          this.cpbSystemMemory.Value = 50;
          // 
          // bTableLayoutPanel1
          // 
          this.bTableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
          this.bTableLayoutPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
          this.bTableLayoutPanel1.ColumnCount = 1;
          this.bTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
          this.bTableLayoutPanel1.Controls.Add(this.panelOsSpecs, 0, 3);
          this.bTableLayoutPanel1.Controls.Add(this.groupPanel1, 0, 2);
          this.bTableLayoutPanel1.Controls.Add(this.groupPanel2, 0, 1);
          this.bTableLayoutPanel1.Controls.Add(this.bPanel1, 0, 0);
          this.bTableLayoutPanel1.Location = new System.Drawing.Point(12, 7);
          this.bTableLayoutPanel1.Name = "bTableLayoutPanel1";
          this.bTableLayoutPanel1.RowCount = 4;
          this.bTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
          this.bTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
          this.bTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
          this.bTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
          this.bTableLayoutPanel1.Size = new System.Drawing.Size(380, 462);
          this.bTableLayoutPanel1.TabIndex = 17;
          // 
          // bPanel1
          // 
          this.bPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
          this.bPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
          this.bPanel1.Controls.Add(this.llAdvanced);
          this.bPanel1.Controls.Add(this.linkDetails);
          this.bPanel1.Controls.Add(this.bReadOnlyField1);
          this.bPanel1.Location = new System.Drawing.Point(0, 0);
          this.bPanel1.Margin = new System.Windows.Forms.Padding(0);
          this.bPanel1.Name = "bPanel1";
          this.bPanel1.Size = new System.Drawing.Size(380, 100);
          this.bPanel1.TabIndex = 17;
          // 
          // llAdvanced
          // 
          this.llAdvanced.ActiveLinkColor = System.Drawing.Color.DodgerBlue;
          this.llAdvanced.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
          this.llAdvanced.AutoSize = true;
          this.llAdvanced.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
          this.llAdvanced.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.llAdvanced.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
          this.llAdvanced.LinkColor = System.Drawing.Color.Green;
          this.llAdvanced.Location = new System.Drawing.Point(293, 80);
          this.llAdvanced.Name = "llAdvanced";
          this.llAdvanced.Size = new System.Drawing.Size(67, 13);
          this.llAdvanced.TabIndex = 19;
          this.llAdvanced.TabStop = true;
          this.llAdvanced.Text = "Advanced...";
          // 
          // linkDetails
          // 
          this.linkDetails.ActiveLinkColor = System.Drawing.Color.DodgerBlue;
          this.linkDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
          this.linkDetails.AutoSize = true;
          this.linkDetails.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
          this.linkDetails.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.linkDetails.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
          this.linkDetails.LinkColor = System.Drawing.Color.Green;
          this.linkDetails.Location = new System.Drawing.Point(9, 80);
          this.linkDetails.Name = "linkDetails";
          this.linkDetails.Size = new System.Drawing.Size(78, 13);
          this.linkDetails.TabIndex = 18;
          this.linkDetails.TabStop = true;
          this.linkDetails.Text = "More Details...";
          // 
          // bReadOnlyField1
          // 
          this.bReadOnlyField1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
          this.bReadOnlyField1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
          this.bReadOnlyField1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.bReadOnlyField1.ForeColor = System.Drawing.Color.Navy;
          this.bReadOnlyField1.Location = new System.Drawing.Point(6, 3);
          this.bReadOnlyField1.Margin = new System.Windows.Forms.Padding(10, 3, 10, 10);
          this.bReadOnlyField1.Name = "bReadOnlyField1";
          this.bReadOnlyField1.Size = new System.Drawing.Size(368, 75);
          this.bReadOnlyField1.TabIndex = 17;
          this.bReadOnlyField1.Text = resources.GetString("bReadOnlyField1.Text");
          this.bReadOnlyField1.UseMnemonic = false;
          // 
          // WorkstationHardwareTestForm
          // 
          this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
          this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
          this.ClientSize = new System.Drawing.Size(404, 518);
          this.Controls.Add(this.bTableLayoutPanel1);
          this.Controls.Add(this.bevelLine1);
          this.Controls.Add(this.btnClose);
          this.Name = "WorkstationHardwareTestForm";
          this.Text = "Hardware Compatibility";
          this.panelOsSpecs.ResumeLayout(false);
          this.panelOsSpecs.PerformLayout();
          this.groupPanel2.ResumeLayout(false);
          this.groupPanel2.PerformLayout();
          this.groupPanel1.ResumeLayout(false);
          this.groupPanel1.PerformLayout();
          this.bTableLayoutPanel1.ResumeLayout(false);
          this.bPanel1.ResumeLayout(false);
          this.bPanel1.PerformLayout();
          this.ResumeLayout(false);

      }

      #endregion

      #endregion
   }
}
