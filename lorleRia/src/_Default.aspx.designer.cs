namespace lorleRia {
    
    
    public partial class _Default {
        [global::System.Runtime.CompilerServices.AccessedThroughPropertyAttribute("form1")]
        private System.Web.UI.HtmlControls.HtmlForm _form1;

        [global::System.Runtime.CompilerServices.AccessedThroughPropertyAttribute("CrystalReportViewer1")]
        private CrystalDecisions.Web.CrystalReportViewer _CrystalReportViewer1;

        private CrystalDecisions.CrystalReports.Engine.ReportDocument CrystalReportSource1;

        /// <summary>
        /// Form1 control.
        /// </summary>
        protected virtual System.Web.UI.HtmlControls.HtmlForm form1 {
            get {
                return this._form1;
            }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._form1 = value;
            }
        }
        
        /// <summary>
        /// CrystalReportViewer1 control.
        /// </summary>
        protected virtual CrystalDecisions.Web.CrystalReportViewer CrystalReportViewer1 {
            get {
                return this._CrystalReportViewer1;
            }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._CrystalReportViewer1 = value;
            }
        }
    }
}
