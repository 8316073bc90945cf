using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using zenriVia.Application.DataObjects;
using zenriVia.Application.Exceptions;
using zenriVia.Application.My.Resources;
using System.Collections.Generic;

namespace zenriVia.Application.ManagementObjects
{
    /// <summary>
    /// A class to manage test hosts
    /// </summary>
    public class TestHostManager
    {
        /// <summary>
        /// Load a specific test host
        /// </summary>
        /// <param name="AuthenticationData">Data needed to authenticate with the web service</param>
        /// <param name="TestHostId">Id of the test host to load</param>
        /// <returns>A TestHost object</returns>
        public static TestHost Load(AuthenticationData AuthenticationData, int TestHostId)
        {
            dynamic Session = PersonManager.GetSession(AuthenticationData);
            Session["EntityCode"] = "Bugs";
            var ret = new TestHost();
            if (TestHostId != 0)
            {
                dynamic rs;
                dynamic cmd = Interaction.CreateObject("lormeTro.TestSets", "");
                string strWhere = string.Format("TestHostId={0} AND ProjId={1}", TestHostId, Session["ProjId"]);
                rs = cmd.Load_TestHosts(Session, Where: strWhere);
                if (!rs.EOF)
                {
                    object item_unassigned = ret;
                    Utilities.FillObjectFromRS(ref item_unassigned, ref rs);
                    ret = (TestHost)item_unassigned;
                }
                else
                {
                    throw new LoadException(string.Format(MessageStrings.NotFoundMessage, "test host"));
                }
            }
            return ret;
        }
        /// <summary>
        /// Load all TestHost that meet some criteria
        /// </summary>
        /// <param name="AuthenticationData">Data needed to authenticate with the web service</param>
        /// <param name="strXML">Criteria that needs to be met</param>
        /// <param name="Sorting">Sorting to apply on each produced field</param>
        /// <param name="PageSize">Amount of items to retieve in each page</param>
        /// <param name="PageNumber">Page to be retrieved</param>
        /// <param name="IgnorePageSize">When True the PageSize parameter is ignored and all items that meet criteria are retrieved</param>
        /// <returns>An array of test hosts</returns>
        public static TestHost[] LoadByCriteria(AuthenticationData AuthenticationData, string strXML, string Sorting, int PageSize, int PageNumber, bool IgnorePageSize = false)
        {
            TestHost[] ret;
            dynamic Session = PersonManager.GetSession(AuthenticationData);
            Session["EntityCode"] = "Bugs";
            dynamic rs = null;
            dynamic cmd = null;
            string strWhere = null;
            string w = Utilities.TryToParseCondition(strXML, Sorting, 1, 1, new TestHost());
            cmd = Interaction.CreateObject("lormeTro.TestSets", "");
            strWhere = string.Format("({0}) AND ProjId={1}", w, Session["ProjId"]);
            TestHost tmp_TestHost = null;
            var lst = new List<TestHost>();
            rs = (object)cmd.Load_TestHosts(Session, Where: strWhere, OrderBy: Sorting);
            if (rs.RecordCount != 0)
            {
                if (IgnorePageSize)
                {
                    while (!rs.EOF)
                    {
                        tmp_TestHost = new TestHost();
                        object var_tmp_TestHost = tmp_TestHost;
                        Utilities.FillObjectFromRS(ref var_tmp_TestHost, ref rs);
                        tmp_TestHost = (TestHost)var_tmp_TestHost;
                        lst.Add(tmp_TestHost);
                        rs.MoveNext();
                    }
                }
                else
                {
                    rs.PageSize = PageSize;
                    if (PageNumber <= Utilities.GetPageCount(rs))
                    {
                        rs.AbsolutePage = PageNumber;
                        int i = 1;
                        while (!rs.EOF && i <= PageSize)
                        {
                            tmp_TestHost = new TestHost();
                            object var_tmp_TestHost = tmp_TestHost;
                            Utilities.FillObjectFromRS(ref var_tmp_TestHost, ref rs);
                            tmp_TestHost = (TestHost)var_tmp_TestHost;
                            lst.Add(tmp_TestHost);
                            i = checked(i + 1);
                            rs.MoveNext();
                        }
                    }
                }
            }
            ret = lst.ToArray();
            return ret;
        }
        /// <summary>
        /// Create a new test host
        /// </summary>
        /// <param name="AuthenticationData">Data needed to authenticate with the web service</param>
        /// <param name="TestHost">Test host data to be added</param>
        /// <returns>The id of the new test host added</returns>
        public static int Add(AuthenticationData AuthenticationData, TestHost TestHost)
        {
            dynamic Session = PersonManager.GetSession(AuthenticationData);
            dynamic cmd = Interaction.CreateObject("lormeTro.TestSets", "");
            return Conversions.ToInteger(cmd.Add_TestHosts(Session, TestHost.Title, TestHost.Description, TestHost.IpAddress, TestHost.UserName, TestHost.Password, TestHost.Domain, TestHost.Path));
        }
        /// <summary>
        /// Delete a test host
        /// </summary>
        /// <param name="AuthenticationData">Data needed to authenticate with the web service</param>
        /// <param name="TestHostId">Id of the test host to be deleted</param>
        public static void Delete(AuthenticationData AuthenticationData, int TestHostId)
        {
            object Session = PersonManager.GetSession(AuthenticationData);
            if (TestHostId != 0)
            {
                dynamic cmd = Interaction.CreateObject("lormeTro.TestSets", "");
                dynamic rs;
                string strWhere = string.Format("TestHostId={0} AND ProjId={1}", TestHostId, NewLateBinding.LateIndexGet(Session, new object[] { "ProjId" }, null));
                rs = cmd.Load_TestHosts(Session, Where: strWhere);
                if (!rs.EOF)
                {
                    cmd.Delete_TestHosts(Session, TestHostId);
                }
                else
                {
                    throw new zenriViaException(MessageStrings.InvalidTestHostId);
                }
            }
        }
        /// <summary>
        /// Update test host data
        /// </summary>
        /// <param name="AuthenticationData">Data needed to authenticate with the web service</param>
        /// <param name="TestHost">Test host data to be updated</param>
        public static void Update(AuthenticationData AuthenticationData, TestHost TestHost)
        {
            object Session = PersonManager.GetSession(AuthenticationData);
            int TestHostId = TestHost.TestHostId;
            if (TestHostId != 0)
            {
                dynamic cmd = Interaction.CreateObject("lormeTro.TestSets", "");
                dynamic rs = cmd.GetForUpdate_TestHosts(Session, TestHostId);
                if (!rs.EOF)
                {

                    if (Operators.ConditionalCompareObjectNotEqual(NewLateBinding.LateGet(NewLateBinding.LateIndexGet(rs, new object[] { "ProjId" }, null), null, "Value", new object[0], null, null, null), NewLateBinding.LateIndexGet(Session, new object[] { "ProjId" }, null), false))
                    {
                        throw new zenriViaException(MessageStrings.InvalidTestHostId);
                    }
                    NewLateBinding.LateSetComplex(NewLateBinding.LateIndexGet(rs, new object[] { "ProjId" }, null), null, "value", new object[] { NewLateBinding.LateIndexGet(Session, new object[] { "ProjId" }, null) }, null, null, false, true);


                    NewLateBinding.LateSetComplex(NewLateBinding.LateIndexGet(rs, new object[] { "Title" }, null), null, "value", new object[] { TestHost.Title }, null, null, false, true);


                    NewLateBinding.LateSetComplex(NewLateBinding.LateIndexGet(rs, new object[] { "Description" }, null), null, "value", new object[] { TestHost.Description }, null, null, false, true);


                    NewLateBinding.LateSetComplex(NewLateBinding.LateIndexGet(rs, new object[] { "IpAddress" }, null), null, "value", new object[] { TestHost.IpAddress }, null, null, false, true);


                    NewLateBinding.LateSetComplex(NewLateBinding.LateIndexGet(rs, new object[] { "UserName" }, null), null, "value", new object[] { TestHost.UserName }, null, null, false, true);


                    NewLateBinding.LateSetComplex(NewLateBinding.LateIndexGet(rs, new object[] { "Password" }, null), null, "value", new object[] { TestHost.Password }, null, null, false, true);


                    NewLateBinding.LateSetComplex(NewLateBinding.LateIndexGet(rs, new object[] { "Domain" }, null), null, "value", new object[] { TestHost.Domain }, null, null, false, true);


                    NewLateBinding.LateSetComplex(NewLateBinding.LateIndexGet(rs, new object[] { "Path" }, null), null, "value", new object[] { TestHost.Path }, null, null, false, true);

                    Utilities.ValidateRecordset(Session, ref rs);
                    cmd.Update_TestHosts(Session, rs);
                }
                else
                {
                    throw new zenriViaException(MessageStrings.InvalidTestHostId);
                }
            }
        }
    }
}
