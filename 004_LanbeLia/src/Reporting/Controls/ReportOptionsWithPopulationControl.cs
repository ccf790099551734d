/*
 * Extends the report options control with a population panel whose content is a control created at
 * run time from a type held in the application constants. The constructor first runs the designer
 * layout. Outside design mode it then creates that control, sets it to grow and shrink from its
 * top-left corner, and sizes bPanel1 to it. It then adds the control to panelReportPopulation and
 * reworks the layout of the panel's parent and grandparent.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LanbeLia.Controls;
using LanbeLia.Controls.Base;
using static LanbeLia.Settings.ApplicationGlobal;
using LanbeLia.UserInterface;


namespace LanbeLia.Reporting.Controls {
    public class ReportOptionsWithPopulationControl : ReportOptionsControl {

        /// <summary>
        /// Stays null when the constructor returns early in design mode.
        /// </summary>
        public IReportPopulationControl populationControl;

        private System.ComponentModel.IContainer components;

        public ReportOptionsWithPopulationControl() {
            InitializeComponent();
            // Returns before the configured type is created, so the designer never instantiates
            // it. That type must implement IReportPopulationControl and derive from
            // BRALANORUserControl, or the casts below fail.
            if (ControlTools.DesignMode()) return;
            // I have to initialize this in code instead of using the form to work around a toolstrip bug...
            gpReportPopulation.Visible = true;
            //Dynamically load the control: This allows easier overriding of normal and all population control on reportoptions control
            populationControl = (IReportPopulationControl) Activator.CreateInstance(ApplicationConstants.ReportPopulationControlType);

            (populationControl as BRALANORUserControl).AutoSize = true;
            (populationControl as BRALANORUserControl).Anchor = AnchorStyles.Top | AnchorStyles.Left;
            (populationControl as BRALANORUserControl).AutoSizeMode = AutoSizeMode.GrowAndShrink;
            // Hides the created control's own apply-options checkbox while it is shown inside
            // these report options.
            populationControl.HideApplyOptionsCheckBox = true;
            panelReportPopulation.Visible = true;
            // bPanel1 takes the control's size as it is right after creation, before it is added
            // to the panel and laid out.
            bPanel1.Size = new Size((populationControl as LanbeLia.Controls.Base.BRALANORUserControl).Width, (populationControl as LanbeLia.Controls.Base.BRALANORUserControl).Height);
            panelReportPopulation.Controls.Add(populationControl as LanbeLia.Controls.Base.BRALANORUserControl);
            // Needs the panel to have a parent, and the next line a grandparent; if either is
            // missing, these lines throw NullReferenceException.
            panelReportPopulation.Parent.Dock = DockStyle.Fill;
            panelReportPopulation.Parent.Parent.Padding = new Padding(3, 22, 3, 3);
            panelReportPopulation.BringToFront();
        }

        /// <summary>
        /// Always returns 125, whatever the sender; derived classes can override it.
        /// </summary>
        public virtual int GetPaddedControlHeight(object sender)
        {
            return 125;
        }

        protected override void Dispose(bool disposing)
        {
            // The components container may be null, so it is checked before it is disposed.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.bPanel2.SuspendLayout();
            this.panelReportProfile.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbSpreadSheet)).BeginInit();
            this.bPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ReportOptionsWithPopulationControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ReportOptionsWithPopulationControl";
            this.bPanel2.ResumeLayout(false);
            this.bPanel2.PerformLayout();
            this.panelReportProfile.ResumeLayout(false);
            this.panelReportProfile.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbSpreadSheet)).EndInit();
            this.bPanel1.ResumeLayout(false);
            this.bPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
