/*
 * Wraps a late-bound COM component that stores automation hosts and exposes create, delete,
 * update, single loads by id or host name, and paged list loads. Every method first gets a dynamic
 * session for the caller from PersonManager.GetSession and tags it with the entity code. It then
 * creates its own component instance, so calls share no state. Department scoping comes from
 * Session["DeptId"]. Delete and list queries add it to the where clause, Update compares it with
 * the stored row, and the single loads filter the returned recordset by it. Failures surface as
 * zenriViaException or LoadException carrying resource message strings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZALNETIA.Core.Contracts;
using zenriVia.Application.My.Resources;
using zenriVia.Application.DataObjects;
using Microsoft.VisualBasic;

namespace zenriVia.Application.ManagementObjects
{
    /// <summary>
    /// Holds no instance state; every member is static, so the public constructor only allows
    /// instantiation.
    /// </summary>
    public class AutomationHostManager
    {
        public AutomationHostManager()
        {

        }

        //*******************************************************************************************
        //Create a new automationhost
        //*******************************************************************************************
        public static int Add(ref AuthenticationData AuthenticationData,
        ref AutomationHost AutomationHost)
        {
            // The entity codes are written into the session before the component is created, and
            // the session is passed to every component call.
            dynamic Session = PersonManager.GetSession(AuthenticationData);
            Session["EntityCode"] = "AutomationHosts";
            Session["NotesEntityCode"] = "AutomationHosts";

            // The object is created late-bound by ProgID, so Add, Load, Update and the other
            // members are resolved only at run time. A wrong member name fails there, not at
            // compile time.
            dynamic objAutomationHosts = Interaction.CreateObject("lormeTro.AutomationHosts", "");
            var HostName = AutomationHost.HostName;
            var Description = AutomationHost.Description;

            // The component's return value is converted to int and handed back. HostName and
            // Description on the caller's object are then reassigned from the locals read before
            // the call.
            object ReturnValue = objAutomationHosts.Add(Session, HostName, Description);
            AutomationHost.HostName = System.Convert.ToString(HostName);
            AutomationHost.Description = System.Convert.ToString(Description);
            return System.Convert.ToInt32(ReturnValue);
        }


        //*******************************************************************************************
        //Delete automationhost by id
        //*******************************************************************************************
        public static void Delete(AuthenticationData AuthenticationData, int AutomationHostId)
        {
            dynamic Session = PersonManager.GetSession(AuthenticationData);
            Session["EntityCode"] = "AutomationHosts";
            AutomationHost AutomationHost = new AutomationHost();

            // An id of 0 makes the method return without touching the component or raising an
            // error.
            if (AutomationHostId != 0)
            {
                dynamic objAutomationHosts = Interaction.CreateObject("lormeTro.AutomationHosts", "");

                // Scoping the lookup to the session's department means a row in another department
                // gives an empty recordset and the same invalid-id error as a missing row.
                // Example: id 42 with DeptId 7 gives "AutomationHostId=42 AND DeptId=7".
                string sWhere = string.Format("AutomationHostId={0} AND DeptId={1}",
                                AutomationHostId, Session["DeptId"]);
                dynamic rs = objAutomationHosts.Load(Session, sWhere);
                sWhere = System.Convert.ToString(sWhere);

                // The delete is issued only after the existence check has found the row.
                if (rs.EOF == false)
                {
                    objAutomationHosts.Delete(Session, AutomationHostId);
                    AutomationHostId = System.Convert.ToInt32(AutomationHostId);
                }
                else
                {
                    throw new Exceptions.zenriViaException(MessageStrings.InvalidAutomationHostId);
                }
            }
        }


        //*******************************************************************************************
        //Update automationhost by using id and new values
        //*******************************************************************************************
        public static void Update(AuthenticationData AuthenticationData,
            AutomationHost AutomationHost)
        {
            dynamic Session = PersonManager.GetSession(AuthenticationData);
            Session["EntityCode"] = "AutomationHosts";
            Session["NotesEntityCode"] = "AutomationHosts";

            // An id of 0 is treated as nothing to update, and the method returns silently.
            int AutomationHostId = AutomationHost.AutomationHostId;
            if (AutomationHostId != 0)
            {
                dynamic objAutomationHosts = Interaction.CreateObject("lormeTro.AutomationHosts", "");

                // An empty recordset, or a stored DeptId that differs from the session's, throws
                // the same invalid-id error. Callers therefore cannot tell a missing row from one
                // in another department.
                dynamic rs = objAutomationHosts.GetForUpdate(Session, AutomationHostId);
                AutomationHostId = System.Convert.ToInt32(AutomationHostId);

                if (rs.EOF == false)
                {
                    if (rs["DeptId"].Value != Session["DeptId"])
                    {
                        throw new Exceptions.zenriViaException(MessageStrings.InvalidAutomationHostId);
                    }

                    // Only HostName and Description are copied; other columns keep their stored
                    // values.
                    rs["HostName"].Value = AutomationHost.HostName;
                    rs["Description"].Value = AutomationHost.Description;

                    // Validation runs on the edited recordset, and the update is sent only after
                    // ValidateRecordset returns.
                    Utilities.ValidateRecordset(Session, ref rs);
                    objAutomationHosts.Update(Session, rs);
                }
                else
                {
                    throw new Exceptions.zenriViaException(MessageStrings.InvalidAutomationHostId);
                }
            }
        }



        //*******************************************************************************************
        //Load automationhost by using automationid
        //*******************************************************************************************
        public static AutomationHost Load(AuthenticationData AuthenticationData, int AutomationHostId)
        {
            dynamic Session = PersonManager.GetSession(AuthenticationData);
            Session["EntityCode"] = "AutomationHosts";

            AutomationHost AutomationHost = new AutomationHost();

            // An id of 0 returns a blank AutomationHost instead of throwing.
            if (AutomationHostId != 0)
            {
                dynamic objAutomationHosts = Interaction.CreateObject("lormeTro.AutomationHosts", "");

                string sWhere = string.Format("AutomationHostId={0}", AutomationHostId);

                dynamic rs = objAutomationHosts.Load(Session, sWhere);
                sWhere = System.Convert.ToString(sWhere);

                if (rs.EOF == false)
                {
                    // The department is read before filtering so the error message can name the
                    // row's department. The filter then hides the row unless it matches the
                    // session's DeptId, which turns a mismatch into EOF.
                    int DeptId = System.Convert.ToInt32(rs["DeptId"].Value);
                    rs.Filter = string.Format("DeptId={0}", Session["DeptId"]);
                    if (rs.EOF == false)
                    {
                        // FillObjectFromRS takes its target by ref as object, so the host is
                        // passed through an object local and cast back after filling.
                        object Target = AutomationHost;
                        Utilities.FillObjectFromRS(ref Target, ref rs);
                        AutomationHost = (AutomationHost)Target;

                    }
                    else
                    {
                        throw new Exceptions.LoadException(string.Format(MessageStrings.UserHaveNotRightsToDeptMessage, "Automation Host", DeptId)
                            );
                    }

                }
                else
                {
                    // Here a missing id and a row outside the department raise different messages,
                    // unlike in Update and Delete.
                    throw new Exceptions.LoadException(string.Format(MessageStrings.NotFoundMessage, "automation host")
                        );
                }
            }
            return AutomationHost;
        }


        //*******************************************************************************************
        //Load a list of automationhosts with pagination and condition
        //*******************************************************************************************
        public static AutomationHost[] LoadByCriteria(AuthenticationData AuthenticationData, string strXML, string Sorting, int PageSize, int PageNumber)
        {
            AutomationHost[] returnValue;
            dynamic Session = PersonManager.GetSession(AuthenticationData);
            Session["EntityCode"] = "AutomationHosts";

            dynamic rs;
            List<AutomationHost> outRS = new List<AutomationHost>();
            AutomationHost AutomationHost;

            // TryToParseCondition turns the XML criteria into a where fragment, using the sorting,
            // paging and a blank AutomationHost. The fragment is wrapped in parentheses so the
            // appended DeptId test applies to the whole condition. Example: "A OR B" becomes "(A
            // OR B) AND DeptId=7", not "A OR B AND DeptId=7".
            string strWhere = Utilities.TryToParseCondition(strXML, Sorting, PageSize, PageNumber, new AutomationHost());

            dynamic objAutomationHosts = Interaction.CreateObject("lormeTro.AutomationHosts", "");
            string WhereClause = string.Format("({0}) AND DeptId={1}", strWhere, Session["DeptId"]);
            rs = objAutomationHosts.Load(Session, WhereClause, Sorting);
            strWhere = System.Convert.ToString(strWhere);
            Sorting = System.Convert.ToString(Sorting);

            // An empty result skips paging and returns an empty array, never null.
            if (rs.RecordCount != 0)
            {
                rs.PageSize = PageSize;
                // A page number beyond what GetPageCount reports also returns an empty array.
                // Example: if it reports 3, PageNumber 4 yields nothing.
                if (PageNumber <= Utilities.GetPageCount(rs))
                {
                    rs.AbsolutePage = PageNumber;
                    int i = 1;
                    // The counter caps the page at PageSize rows, while EOF stops a short final
                    // page. The non-short-circuit & evaluates both sides on each pass.
                    while (rs.EOF == false & i <= PageSize)
                    {
                        // A fresh object for each row keeps the list entries from sharing one
                        // instance.
                        AutomationHost = new AutomationHost();
                        object Target = AutomationHost;
                        Utilities.FillObjectFromRS(ref Target, ref rs);
                        AutomationHost = (AutomationHost)Target;
                        outRS.Add(AutomationHost);
                        i = System.Convert.ToInt32(i + 1);
                        rs.MoveNext();
                    }
                }
            }
            returnValue = outRS.ToArray();
            return returnValue;
        }


        //*******************************************************************************************
        //Load a automationhost by using name
        //*******************************************************************************************
        public static AutomationHost LoadByName(AuthenticationData AuthenticationData,
        string AutomationHostName)
        {
            dynamic Session = PersonManager.GetSession(AuthenticationData);
            Session["EntityCode"] = "AutomationHosts";

            dynamic rs;
            var AutomationHost = new AutomationHost();
            dynamic objAutomationHosts = Interaction.CreateObject("lormeTro.AutomationHosts", "");
            // The name is quoted with embedded single quotes doubled, and null becomes an empty
            // string. Example: it's becomes HostName='it''s'.
            string WhereClause = string.Format("HostName={0}", "'" + (AutomationHostName ?? string.Empty).Replace("'", "''") + "'");

            rs = objAutomationHosts.Load(Session, WhereClause);

            // There is no zero or empty guard here. A name with no matching row throws the
            // not-found LoadException rather than returning a blank host.
            if (rs.EOF == false)
            {
                int DeptId = System.Convert.ToInt32(rs["DeptId"].Value);
                // If several hosts share the name, DeptId is read from the first row, and the
                // filter keeps only rows in the session's department. FillObjectFromRS then fills
                // from the recordset's current row after filtering.
                rs.Filter = string.Format("DeptId={0}", Session["DeptId"]);

                if (rs.EOF == false)
                {
                    object Target = AutomationHost;
                    Utilities.FillObjectFromRS(ref Target, ref rs);
                    AutomationHost = (AutomationHost)Target;
                }
                else
                {
                    throw new Exceptions.LoadException(string.Format(MessageStrings.UserHaveNotRightsToDeptMessage, "Automation Host", DeptId)
                        );
                }
            }
            else
            {
                throw new Exceptions.LoadException(string.Format(MessageStrings.NotFoundMessage, "automation host"));
            }
            return AutomationHost;
        }


    }

}
