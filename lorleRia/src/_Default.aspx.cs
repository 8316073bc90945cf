/*
 * Serves a Crystal report named by query-string values. On page load it checks a security hash,
 * reads the report's path and parameter rows through DBManager, unpacks the .rpt from its .zip
 * when it is absent, and points every report table at the database for the given appCode. It then
 * fills the report's parameters and binds the report to the viewer. On page unload the same
 * ReportDocument field is closed and disposed. Any failure is logged when possible and replaced
 * with a fixed error message.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Text;
using System.IO;
using System.Data.SqlClient;
using System.Data;
using Ionic.Zip;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
namespace lorleRia{
    public partial class _Default : System.Web.UI.Page{
        /// <summary>
        /// The values are compared with a parameter's ValueType plus one, so a ValueType of 6
        /// selects the number case 7.
        /// </summary>
        private enum crFieldValueTypeEnum
        {
            crFieldValueTypeNumberField = 7,
            crFieldValueTypeCurrencyField = 8,
            crFieldValueTypeBooleanField = 9,
            crFieldValueTypeDateField = 10,
            crFieldValueTypeTimeField = 11,
            crFieldValueTypeStringField = 12,
            crFieldValueTypeDateTimeField = 16
        }
        /// <summary>
        /// Page_Init is attached to Load rather than Init, and Page_Unload releases the report that
        /// Page_Init loads.
        /// </summary>
        public _Default(){
            this.Load += new System.EventHandler(Page_Init);
            this.Unload += new System.EventHandler(Page_Unload);
        }
        protected void Page_Init(object sender, System.EventArgs e)
        {
            string strRptPath;
            string strRptZipPath;
            CrystalDecisions.Shared.TableLogOnInfo myTableLogOnInfo;
            long lngRptId;
            DBManager db = null;
            string AppCode = null;
            string Avalue;
            string Param;
            int intParmType = 0;
            bool flag;
            try {
                AppCode = Request.QueryString["appCode"] ?? "";
                db = new DBManager(AppCode);
                // The RptId text is rounded to a whole number, so "12.6" gives 13; text that is
                // not a number throws and reaches the general handler.
                lngRptId = checked((long)Math.Round(Conversions.ToDouble(Request.QueryString["RptId"])));
                // Only a hash that passes CheckSecurity loads the report; otherwise the error
                // markup replaces the form.
                if (db.CheckSecurity(Request.QueryString["Hash"], lngRptId))
                {
                    db.GetData(lngRptId);
                    // The third column of the first CrView row holds the report path without an
                    // extension, and both file names are built from it.
                    strRptPath = Convert.ToString(db.DS.Tables["CrView"].Rows[0].ItemArray[2]) + ".rpt";
                    strRptZipPath = Convert.ToString(db.DS.Tables["CrView"].Rows[0].ItemArray[2]) + ".zip";
                    Path.GetFullPath(strRptPath);
                    // The zip is unpacked only when the .rpt is missing, into the zip's own
                    // folder, so the .rpt must be inside it at the same relative place.
                    if (!File.Exists(strRptPath))
                    {
                        ZipManager.ExtractArchive(strRptZipPath, Path.GetDirectoryName(strRptZipPath));
                    }
                    CrystalReportSource1 = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
                    CrystalReportSource1.Load(strRptPath);
                    CrystalReportViewer1.ReportSource = CrystalReportSource1;
                    // Each table gets appCode as its server and DBManager's user, password and
                    // catalog before any parameter is set.
                    foreach (CrystalDecisions.CrystalReports.Engine.Table actTable in CrystalReportSource1.Database.Tables)
                    {
                        myTableLogOnInfo = actTable.LogOnInfo;
                        myTableLogOnInfo.ConnectionInfo.ServerName = AppCode;
                        myTableLogOnInfo.ConnectionInfo.UserID = db.User;
                        myTableLogOnInfo.ConnectionInfo.Password = db.PWD;
                        myTableLogOnInfo.ConnectionInfo.DatabaseName = db.InitCatalog;
                        actTable.ApplyLogOnInfo(myTableLogOnInfo);
                    }
                    CrystalDecisions.CrystalReports.Engine.ReportDocument argvwrpt = CrystalReportSource1;
                    // Each CrViewItems row supplies a parameter name in column two and its text
                    // value in column three.
                    int loopTo = db.DS.Tables["CrViewItems"].Rows.Count - 1;
                    for (int i = 0; i <= loopTo; i++)
                    {
                        flag = false;
                        Avalue = Convert.ToString(db.DS.Tables["CrViewItems"].Rows[i].ItemArray[2]);
                        Param = Convert.ToString(db.DS.Tables["CrViewItems"].Rows[i].ItemArray[1]);
                        // Names beginning with "pm-" in any letter case are skipped. Names shorter
                        // than three characters are still set.
                        if (Param.Length < 3 || Param.Substring(0, 3).ToLower() != "pm-")
                        {
                            try {
                                // A name the report does not define throws here, and the flag then
                                // skips that row instead of ending the whole page.
                                intParmType = System.Convert.ToInt32(((CrystalDecisions.CrystalReports.Engine.FieldDefinition)argvwrpt.DataDefinition.ParameterFields[Param]).ValueType) + 1;
                            }
                            catch (Exception) {
                                flag = true;
                            }

                            if (!flag)
                            {
                                // Numbers and currency are parsed as doubles, and booleans through
                                // VB conversion. Dates and times are parsed in en-US form, so the
                                // month comes before the day. Strings and unknown types are passed
                                // as raw text.
                                switch (intParmType)
                                {
                                    case (int)crFieldValueTypeEnum.crFieldValueTypeNumberField:
                                    case (int)crFieldValueTypeEnum.crFieldValueTypeCurrencyField:
                                        argvwrpt.SetParameterValue(Param, Conversions.ToDouble(Avalue));
                                        break;
                                    case (int)crFieldValueTypeEnum.crFieldValueTypeStringField:
                                        argvwrpt.SetParameterValue(Param, Avalue);
                                        break;
                                    case (int)crFieldValueTypeEnum.crFieldValueTypeDateField:
                                    case (int)crFieldValueTypeEnum.crFieldValueTypeTimeField:
                                    case (int)crFieldValueTypeEnum.crFieldValueTypeDateTimeField:
                                        argvwrpt.SetParameterValue(Param, DateTime.Parse(Avalue, System.Globalization.CultureInfo.CreateSpecificCulture("en-US")));
                                        break;
                                    case (int)crFieldValueTypeEnum.crFieldValueTypeBooleanField:
                                        argvwrpt.SetParameterValue(Param, Conversions.ToBoolean(Avalue));
                                        break;
                                    default:
                                        argvwrpt.SetParameterValue(Param, Avalue);
                                        break;
                                }
                            }
                        }
                    }
                    argvwrpt = null;
                    // The title is the last backslash-separated part of the path, so a path ending
                    // in "\Rpts\Sales" gives "Sales".
                    Title = Strings.Split(Convert.ToString(db.DS.Tables["CrView"].Rows[0].ItemArray[2]), @"\", -1, Microsoft.VisualBasic.CompareMethod.Binary)[Strings.Split(Convert.ToString(db.DS.Tables["CrView"].Rows[0].ItemArray[2]), @"\", -1, Microsoft.VisualBasic.CompareMethod.Binary).Length - 1];
                }
                else
                {
                    form1.InnerHtml = CreateErrorPage();
                }
                return;
            }
            catch (System.Runtime.InteropServices.COMException exCom) {
                var argex = exCom;
                // A failure while logging is swallowed so the error markup is still shown.
                try {
                    if (db != null)
                        db.WriteError(AppCode, 0L, argex, argex.ErrorCode, Request.QueryString.ToString());
                }
                catch (Exception) {
                }

                form1.InnerHtml = CreateErrorPage();
            }
            catch (Exception ex) {
                var argex2 = ex;
                try {
                    if (db != null)
                        db.WriteError(AppCode, 0L, argex2, 0, Request.QueryString.ToString());
                }
                catch (Exception) {
                }

                form1.InnerHtml = CreateErrorPage();
            }
            finally {
                db = null;
                GC.Collect();
            }
        }
        /// <summary>
        /// Close runs only on the normal path, but Dispose runs in finally, so the report is
        /// released even if Close throws.
        /// </summary>
        protected void Page_Unload(object sender, System.EventArgs e)
        {
            try {
                if (CrystalReportSource1 is not null) {
                    CrystalReportSource1.Close();
                }
                return;
            }
            catch (Exception) {
                form1.InnerHtml = CreateErrorPage();
            }
            finally {
                if (CrystalReportSource1 is not null)
                    CrystalReportSource1.Dispose();
                GC.Collect();
            }
        }

        /// <summary>
        /// The markup is fixed text with no exception details, so users see the same message for
        /// every failure.
        /// </summary>
        private string CreateErrorPage()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append(@"<table style=""width:100%"" cellspacing=""0"" cellpadding=""0"">");
            builder.Append(@"<tr>");
            builder.Append(@"<td class=""qeHdr"" style=""font-weight: bold; font-size:16px; color:white"">Error Encountered</td>");
            builder.Append(@"</tr>");
            builder.Append(@"<tr>");
            builder.Append(@"<td class=""qeBody"">The following error was encountered<br/><br/><span class=""errorText"">There was an error loading the report. If you continue receiving this error message, please contact support.</span><br><br></td>");
            builder.Append(@"</tr>");
            builder.Append(@"</table>");

            return builder.ToString();
        }
    }
}
