using DevExpress.XtraReports.UI;
using ReportEngine.Entity.LinkedItems;
using ReportEngine.Reports.LinkedItems;

namespace ReportEngine.Reports
{
    public class AdHocReleaseReport : AdHocReport
    {
        private System.ComponentModel.IContainer components = null;

        private SubBand LinkedTestsOfRequirementsBand;
        private XRSubreport linkedTestsOfRequirementsReport;
        private SubBand LinkedTestSetsOfRequirementsBand;
        private XRSubreport linkedTestSetsOfRequirementsReport;
        private SubBand LinkedTestsOfDefectsBand;
        private XRSubreport linkedTestsOfDefectsReport;
        private SubBand LinkedTestSetsOfDefectsBand;
        private XRSubreport linkedTestSetsOfDefectsReport;

        public AdHocReleaseReport()
        {
            InitializeComponent();
        }

        private void linkedTestsOfRequirementsReport_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            BindLinkedItemSubreport<TestOfRequirementLinkedItem>(sender);
        }

        private void linkedTestSetsOfRequirementsReport_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            BindLinkedItemSubreport<TestSetOfRequirementLinkedItem>(sender);
        }

        private void linkedTestsOfDefectsReport_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            BindLinkedItemSubreport<TestOfDefectLinkedItem>(sender);
        }

        private void linkedTestSetsOfDefectsReport_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            BindLinkedItemSubreport<TestSetOfDefectLinkedItem>(sender);
        }

        #region Component Designer generated code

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
            this.LinkedTestsOfRequirementsBand = new DevExpress.XtraReports.UI.SubBand();
            this.linkedTestsOfRequirementsReport = new DevExpress.XtraReports.UI.XRSubreport();
            this.LinkedTestSetsOfRequirementsBand = new DevExpress.XtraReports.UI.SubBand();
            this.linkedTestSetsOfRequirementsReport = new DevExpress.XtraReports.UI.XRSubreport();
            this.LinkedTestsOfDefectsBand = new DevExpress.XtraReports.UI.SubBand();
            this.linkedTestsOfDefectsReport = new DevExpress.XtraReports.UI.XRSubreport();
            this.LinkedTestSetsOfDefectsBand = new DevExpress.XtraReports.UI.SubBand();
            this.linkedTestSetsOfDefectsReport = new DevExpress.XtraReports.UI.XRSubreport();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // Detail
            // 
            this.Detail.StylePriority.UseBackColor = false;
            this.Detail.StylePriority.UsePadding = false;
            this.Detail.SubBands.AddRange(new DevExpress.XtraReports.UI.SubBand[] {
            this.LinkedTestsOfRequirementsBand,
            this.LinkedTestSetsOfRequirementsBand,
            this.LinkedTestsOfDefectsBand,
            this.LinkedTestSetsOfDefectsBand});
            this.Detail.SubBands.SetChildIndex(this.LinkedTestSetsOfDefectsBand, 0);
            this.Detail.SubBands.SetChildIndex(this.LinkedTestsOfDefectsBand, 0);
            this.Detail.SubBands.SetChildIndex(this.LinkedTestSetsOfRequirementsBand, 0);
            this.Detail.SubBands.SetChildIndex(this.LinkedTestsOfRequirementsBand, 0);
            // 
            // LinkedTestsOfRequirementsBand
            // 
            this.LinkedTestsOfRequirementsBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.linkedTestsOfRequirementsReport});
            this.LinkedTestsOfRequirementsBand.HeightF = 90F;
            this.LinkedTestsOfRequirementsBand.Name = "LinkedTestsOfRequirementsBand";
            // 
            // linkedTestsOfRequirementsReport
            // 
            this.linkedTestsOfRequirementsReport.CanShrink = true;
            this.linkedTestsOfRequirementsReport.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.linkedTestsOfRequirementsReport.Name = "linkedTestsOfRequirementsReport";
            this.linkedTestsOfRequirementsReport.ReportSource = new ReportEngine.Reports.LinkedItems.AdHocLinkedTestsOfRequirements();
            this.linkedTestsOfRequirementsReport.SizeF = new System.Drawing.SizeF(950F, 90F);
            this.linkedTestsOfRequirementsReport.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.linkedTestsOfRequirementsReport_BeforePrint);
            // 
            // LinkedTestSetsOfRequirementsBand
            // 
            this.LinkedTestSetsOfRequirementsBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.linkedTestSetsOfRequirementsReport});
            this.LinkedTestSetsOfRequirementsBand.HeightF = 90F;
            this.LinkedTestSetsOfRequirementsBand.Name = "LinkedTestSetsOfRequirementsBand";
            // 
            // linkedTestSetsOfRequirementsReport
            // 
            this.linkedTestSetsOfRequirementsReport.CanShrink = true;
            this.linkedTestSetsOfRequirementsReport.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.linkedTestSetsOfRequirementsReport.Name = "linkedTestSetsOfRequirementsReport";
            this.linkedTestSetsOfRequirementsReport.ReportSource = new ReportEngine.Reports.LinkedItems.AdHocLinkedTestSetsOfRequirements();
            this.linkedTestSetsOfRequirementsReport.SizeF = new System.Drawing.SizeF(950F, 90F);
            this.linkedTestSetsOfRequirementsReport.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.linkedTestSetsOfRequirementsReport_BeforePrint);
            // 
            // LinkedTestsOfDefectsBand
            // 
            this.LinkedTestsOfDefectsBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.linkedTestsOfDefectsReport});
            this.LinkedTestsOfDefectsBand.HeightF = 90F;
            this.LinkedTestsOfDefectsBand.Name = "LinkedTestsOfDefectsBand";
            // 
            // linkedTestsOfDefectsReport
            // 
            this.linkedTestsOfDefectsReport.CanShrink = true;
            this.linkedTestsOfDefectsReport.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.linkedTestsOfDefectsReport.Name = "linkedTestsOfDefectsReport";
            this.linkedTestsOfDefectsReport.ReportSource = new ReportEngine.Reports.LinkedItems.AdHocLinkedTestsOfDefects();
            this.linkedTestsOfDefectsReport.SizeF = new System.Drawing.SizeF(950F, 90F);
            this.linkedTestsOfDefectsReport.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.linkedTestsOfDefectsReport_BeforePrint);
            // 
            // LinkedTestSetsOfDefectsBand
            // 
            this.LinkedTestSetsOfDefectsBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.linkedTestSetsOfDefectsReport});
            this.LinkedTestSetsOfDefectsBand.HeightF = 90F;
            this.LinkedTestSetsOfDefectsBand.Name = "LinkedTestSetsOfDefectsBand";
            // 
            // linkedTestSetsOfDefectsReport
            // 
            this.linkedTestSetsOfDefectsReport.CanShrink = true;
            this.linkedTestSetsOfDefectsReport.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.linkedTestSetsOfDefectsReport.Name = "linkedTestSetsOfDefectsReport";
            this.linkedTestSetsOfDefectsReport.ReportSource = new ReportEngine.Reports.LinkedItems.AdHocLinkedTestSetsOfDefects();
            this.linkedTestSetsOfDefectsReport.SizeF = new System.Drawing.SizeF(950F, 90F);
            this.linkedTestSetsOfDefectsReport.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.linkedTestSetsOfDefectsReport_BeforePrint);
            // 
            // AdHocReleaseReport
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail});
            this.ExportOptions.Rtf.ExportMode = DevExpress.XtraPrinting.RtfExportMode.SingleFile;
            this.Version = "18.2";
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }

        #endregion
    }
}
