/*
 * Lists the automation settings of the department in the caller's session by copying each row of
 * the lormeTro.AutomationSettings recordset into an AutomationSetting object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.VisualBasic;

namespace zenriVia.Application.ManagementObjects
{
    public class AutomationSettingManager
    {
        static public DataObjects.AutomationSetting[] Load(DataObjects.AuthenticationData AuthenticationData)
        {
            List<DataObjects.AutomationSetting> ltstAutomationSetting = new List<DataObjects.AutomationSetting>();

            dynamic ses = PersonManager.GetSession(AuthenticationData);
            ses["EntityCode"] = "AutomationSettings";
            
            DataObjects.AutomationSetting objAutomationSetting;
            dynamic objAutomationSettingRS;

            dynamic objPsBusinss = Interaction.CreateObject("lormeTro.AutomationSettings");
            // Only the session's DeptId limits the rows; no project filter is applied.
            String Where = String.Format("DeptId={0}", ses["DeptId"]);
            objAutomationSettingRS = objPsBusinss.Load(Session: ses, Where: Where);
            // The loop walks the recordset to EOF without a RecordCount check, so a department
            // with no settings gets an empty array, not null.
            while (objAutomationSettingRS.EOF != true)
            {
                objAutomationSetting = new DataObjects.AutomationSetting();
                Object objTarget = objAutomationSetting;
                Utilities.FillObjectFromRS(ref objTarget, ref objAutomationSettingRS);
                objAutomationSetting = (DataObjects.AutomationSetting)objTarget;
                ltstAutomationSetting.Add(objAutomationSetting);
                objAutomationSettingRS.MoveNext();
            }

            return ltstAutomationSetting.ToArray();
        }
    }
}
