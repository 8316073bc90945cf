/*
 * Authenticates web service callers and builds the session dictionaries that the late-bound COM
 * data objects in this layer receive. Each session is a new case-insensitive Scripting.Dictionary
 * holding AppCode, DeptId, ProjId and UserId, plus privilege keys such as "Persons-Read" set to
 * "Y" around the calls that need them. ValidateUser chains person, department, extension, project
 * and password checks, each gated on the previous one, and may rewrite the caller's ProjId and
 * ProjIds. CheckPassword and GetLoginInfo choose between Active Directory and stored-password
 * checks, both using DecryptPassword. GetSession builds the fuller session that AuditManager and
 * GridManager use.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using ZALNETIA.Core.Business;
using ZALNETIA.Core.Business.legacy;
using ZALNETIA.Core.Contracts.Business.legacy;

using zenriVia.Application.DataObjects;
using zenriVia.Application.My.Resources;
using zenriVia.Application.Exceptions;

namespace zenriVia.Application.ManagementObjects
{
    public class PersonManager
    {

        #region Methods

        /// <summary>
        /// Validates a user by various rules, including WebService privileges.
        /// This will populate the Session Dictionary upon successful validation.
        /// </summary>
        /// <param name="AuthenticationData">AuthenticationData Info</param>
        /// <param name="WebMethodName">Method that was requested</param>
        /// <returns>True if validated; otherwise False.</returns>
        /// <exception cref="Exceptions.AuthenticationException"></exception>
        public static bool ValidateUser(AuthenticationData AuthenticationData, string WebMethodName)
        {
            // The session built here is private to this call and is never returned; Text compare
            // mode makes lookups such as "projid" and "ProjId" hit the same key.
            dynamic dctSession = Microsoft.VisualBasic.Interaction.CreateObject("Scripting.Dictionary");
            dctSession.CompareMode = Scripting.CompareMethod.TextCompare;

            dynamic rstInfo;
            ArrayList entProjIds;

            bool blnValidated = false;
            // The first gate needs a non-empty AppCode and non-zero DeptId and UserId; a null
            // AppCode throws here. Any gate that fails leaves blnValidated false, which skips
            // every later check and makes the method return false.
            if (AuthenticationData.AppCode.Length > 0 && AuthenticationData.DeptId != 0 && AuthenticationData.UserId != 0)
            {
                blnValidated = true;
            }

            // Now lets build the context and stuff it into the Dictionary
            if (blnValidated)
            {
                // ProjId is stored even when it is 0; later steps decide what 0 means.
                dctSession["AppCode"] = AuthenticationData.AppCode;
                dctSession["DeptId"] = AuthenticationData.DeptId;
                dctSession["ProjId"] = AuthenticationData.ProjId;
                dctSession["UserId"] = AuthenticationData.UserId;
            }

            // Check Privileges for Persons and Depts
            if (blnValidated)
            {
                blnValidated = false;
                // The privilege key is set only around the Load that needs it and is removed right
                // after, so later steps run without it.
                dctSession["Persons-Read"] = "Y";
                dynamic dalPrivs = Microsoft.VisualBasic.Interaction.CreateObject("lormeTro.PersonDepts");
                // Passes only if the user belongs to DeptId and has an active Persons row.
                string strWhere = string.Format("UserId={0} AND DeptId={1} AND EXISTS (SELECT UserId FROM Persons WHERE IsActive='Y' AND UserId = PersonDepts.UserId)", AuthenticationData.UserId, AuthenticationData.DeptId);
                rstInfo = dalPrivs.Load(dctSession, "UserId", Where: strWhere);
                dctSession.Remove("Persons-Read");
                // Only the presence of a row matters; EOF false means at least one came back.
                if ((rstInfo.EOF == false))
                {
                    blnValidated = true;
                }
            }

            // Did I pass Persons-Read?  Then check Depts if we need to...
            if (blnValidated)
            {
                blnValidated = false;
                dctSession["Depts-Read"] = "Y";
                dynamic dalPrivs = Microsoft.VisualBasic.Interaction.CreateObject("lormeTro.DeptApps");
                // The department must have a DeptApps row for AppCode; quotes are doubled so
                // AppCode stays one SQL string literal.
                string strWhere = string.Format("AppCode='{0}' AND DeptId={1}", AuthenticationData.AppCode.Replace("'", "''"), AuthenticationData.DeptId);
                rstInfo = dalPrivs.Load(dctSession, "DeptId", Where: strWhere);
                dctSession.Remove("Depts-Read");
                if ((rstInfo.EOF == false))
                {
                    blnValidated = true;
                }
            }

            // Did I pass Depts-Read and Persons-Read?  Then check WebServices if we need to...
            if (blnValidated)
            {
                // ValidateExtension reports failure by throwing, not by a return value, so
                // blnValidated stays true when it returns.
                ValidateExtension(dctSession, WebMethodName);
            }

            // Did I pass Depts-Read and Persons-Read?  Then check Projects if we need to...
            if (blnValidated && AuthenticationData.ProjId != 0)
            {
                blnValidated = false;
                dctSession["Projects-Read"] = "Y";
                dynamic dalPrivs = Microsoft.VisualBasic.Interaction.CreateObject("lormeTro.Projects");
                string strWhere = string.Format("ProjId={0} AND DeptId={1}", AuthenticationData.ProjId, AuthenticationData.DeptId);
                rstInfo = dalPrivs.Load(dctSession, "ProjId", Where: strWhere);
                dctSession.Remove("Projects-Read");
                if ((rstInfo.EOF == false))
                {
                    blnValidated = true;
                }
            }

            // Did I pass everything?  Then check ProjIds if we need to...
            if (blnValidated && AuthenticationData.ProjId != 0 && AuthenticationData.ProjIds != null && AuthenticationData.ProjIds.Length > 0)
            {
                blnValidated = false;
                if ((WebMethodName.EndsWith("_Load") || WebMethodName.EndsWith("_LoadByCriteria")))
                {
                    dynamic dalPrivs = Microsoft.VisualBasic.Interaction.CreateObject("lormeTro.PersonPrivs");
                    // The entity code is the method name up to the first underscore, so
                    // "Bugs_LoadByCriteria" gives "Bugs".
                    string strEntityCode = WebMethodName.Split('_')[0];
                    string projectIds = AuthenticationData.ProjIds.Aggregate("", (current, i) => current + "," + i.ToString());
                    // Aggregate leaves a leading comma, which Substring(1) drops: ProjIds {3,5,9}
                    // gives ",3,5,9" and then "3,5,9". The Length > 0 guard above keeps Substring
                    // from running on an empty string, where it would throw.
                    projectIds = projectIds.Substring(1);
                    rstInfo = dalPrivs.Load(dctSession, Fields: "Count(ProjId)", Where: "EntityCode = '" + strEntityCode.Replace("'", "''") + "' AND CanRead = 'Y' AND UserId = " + AuthenticationData.UserId + " AND ProjId in (" + projectIds + ")");
                    // The user must hold a CanRead row for each listed project. With three ProjIds
                    // the count must be 3; any other count ends in an AuthenticationException
                    // rather than a false return.
                    if (rstInfo[0].Value == (AuthenticationData.ProjIds.Length))
                    {
                        blnValidated = true;
                    }
                    else
                    {
                        throw new Exceptions.AuthenticationException(My.Resources.MessageStrings.AuthFailed);
                    }
                }
                else
                {
                    blnValidated = true;
                }
            }

            // Do Password Authentication if enabled...
            if (blnValidated && !CheckPassword(dctSession, AuthenticationData))
            {
                throw new Exceptions.AuthenticationException(My.Resources.MessageStrings.AuthFailed);
            }

            // Did I pass Everything?  Is this a _Load/_LoadByCriteria call without ProjId?  Then auth 'em all
            if (blnValidated && AuthenticationData.ProjId == 0)
            {
                if (((Strings.Right(WebMethodName, 5) == "_Load")) | ((Strings.Right(WebMethodName, 15) == "_LoadByCriteria")))
                {
                    dynamic dalPrivs = Microsoft.VisualBasic.Interaction.CreateObject("lormeTro.PersonPrivs");
                    string strEntityCode = WebMethodName.Split('_')[0];
                    rstInfo = dalPrivs.Load(dctSession, Fields: "Distinct ProjId", Where: "EntityCode = '" + strEntityCode.Replace("'", "''") + "' AND CanRead = 'Y' AND UserId = " + AuthenticationData.UserId);
                    // rstInfo lists the project ids the user can read for the entity. rstProjects
                    // lists the projects returned by LoadByAccessTo, and its order sets the order
                    // of ProjIds.
                    dynamic rstProjects = ((dynamic)Microsoft.VisualBasic.Interaction.CreateObject("lormeTro.Projects")).LoadByAccessTo(dctSession, Fields: "Distinct ProjId, ProjName, IsActive");

                    entProjIds = new ArrayList();
                    while (rstInfo.EOF == false)
                    {
                        entProjIds.Add(rstInfo["ProjId"].value);
                        rstInfo.MoveNext();
                    }

                    int i = -1;
                    // The array is sized to rstInfo's record count; i tracks the last filled slot
                    // and starts at -1 for none.
                    AuthenticationData.ProjIds = new int[(int)(rstInfo.RecordCount - 1) + 1];

                    while (rstProjects.EOF == false)
                    {
                        // A project is kept only if it is active and also appears in the readable
                        // list. ArrayList.Contains compares with Equals, so the two recordsets
                        // must yield ids of the same type to match.
                        if (rstProjects["IsActive"].Value == "Y" && entProjIds.Contains(rstProjects["ProjId"].value))
                        {
                            i += 1;
                            AuthenticationData.ProjIds[i] = Conversions.ToInteger(rstProjects["ProjId"].value);
                        }
                        rstProjects.MoveNext();
                    }

                    // CopyArray keeps the first i + 1 entries. For readable ids {2,4,7}, of which
                    // 2 and 7 are active and accessible, two slots are filled, ProjIds becomes
                    // {2,7} and ProjId below becomes 2.
                    AuthenticationData.ProjIds = (int[])Microsoft.VisualBasic.CompilerServices.Utils.CopyArray(AuthenticationData.ProjIds, new int[i + 1]);

                    // No match leaves i at -1 and ProjIds empty, and the call fails with an
                    // AuthenticationException.
                    if (i != -1)
                    {
                        AuthenticationData.ProjId = AuthenticationData.ProjIds[0];
                        blnValidated = true;
                    }
                    else
                    {
                        throw (new Exceptions.AuthenticationException(My.Resources.MessageStrings.AuthFailed));
                    }
                }
                else
                {
                    // With ProjId 0, any other method name fails here.
                    throw (new Exceptions.AuthenticationException(My.Resources.MessageStrings.AuthFailed));
                }
            }

            // False is returned only when the first field check or the Persons, DeptApps or
            // Projects lookup fails; the other failures throw.
            return blnValidated;

        }

        /// <summary>
        /// Checks if the received passcode from AuthenticationData is the same one as in the database.
        /// </summary>
        /// <param name="dctSession">Valid session</param>
        /// <param name="AuthenticationData">AuthenticationData object</param>
        private static bool CheckPassword(dynamic dctSession, AuthenticationData AuthenticationData)
        {
            // Password Checks Read out of security
            dynamic dalPreferences = Microsoft.VisualBasic.Interaction.CreateObject("lormeTro.Preferences");
            // The caller's Persons row is loaded with the session passed in. Email is copied into
            // that session, so the caller's dictionary gains an Email key.
            dynamic dalPersons = Microsoft.VisualBasic.Interaction.CreateObject("lormeTro.Persons");

            string strWhere = string.Format("UserId={0}", AuthenticationData.UserId);
            dynamic rstPersons = dalPersons.Load(dctSession, "*", Where: strWhere);
            dctSession["Email"] = rstPersons["Email"].Value;


            string passcode = AuthenticationData.PassCode;
            // Depass the passcode, ReBuild Logic:
            if (Gost.IsEncryptedString(passcode))
            {
                // A passcode recognised as Gost-encrypted is decrypted with the CrtyptKey app
                // setting before any comparison; any other passcode is used as sent.
                var crypt = new Gost();
                passcode = crypt.DecryptString(passcode, ConfigurationManager.AppSettings["CrtyptKey"], false);
            }


            // The Active Directory path needs four things: a Persons row, an IsADAccount column in
            // the recordset, its value "Y", and the department preference
            // ActiveDirectory-UseADAuthentication set to "Y".
            if (rstPersons.EOF == false && Utilities.RecordSetContainsField(rstPersons, "IsADAccount") && Conversions.ToString(Operators.ConcatenateObject(null, rstPersons["IsADAccount"].Value)) == "Y" && dalPreferences.GetDeptPref(dctSession, "ActiveDirectory-UseADAuthentication") == "Y")
            {
                IActiveDirectoryAuthProvider objActiveDirectory = new ZALNETIA.Core.Business.legacy.ActiveDirectoryAuthProvider(new ZALNETIA.Common.LogManagerStub());
                // The lookup account's password is kept in a department preference and passes
                // through DecryptPassword, like user passwords.
                string STR_PASSWORD = DecryptPassword(AuthenticationData.AppCode, Conversions.ToString(dalPreferences.GetDeptPref(dctSession, "ActiveDirectory-LookupUserPassword")));
                string LDAP_URL = Conversions.ToString(dalPreferences.GetDeptPref(dctSession, "ActiveDirectory-LDAPConnectionURL"));
                string USERBASE = Conversions.ToString(dalPreferences.GetDeptPref(dctSession, "ActiveDirectory-UserBase"));
                string PRINCIPAL = Conversions.ToString(dalPreferences.GetDeptPref(dctSession, "ActiveDirectory-LookupUserName"));
                string PRINCIPALPASSWORD = STR_PASSWORD;
                string QUERYATTRIB = Conversions.ToString(dalPreferences.GetDeptPref(dctSession, "ActiveDirectory-QueryAttribute"));
                // The user's email is the directory object and the passcode is the search value.
                // The ADSearchValue column of the Persons row serves as the user id.
                string ADObject = Conversions.ToString(Operators.ConcatenateObject(null, rstPersons["Email"].Value));
                string SEARCHVALUE = passcode;
                string USERID = Conversions.ToString(Operators.ConcatenateObject(null, rstPersons["ADSearchValue"].Value));
                string objError = "";

                // A result of 0 means success. Any other value ends in an AuthenticationException
                // carrying the provider's last error text, so this path never returns false.
                if (objActiveDirectory.CheckAuthenticationData(LDAP_URL, USERBASE, PRINCIPAL, PRINCIPALPASSWORD, QUERYATTRIB, ADObject, SEARCHVALUE, USERID, out objError) == 0)
                {
                    return true;
                }
                else
                {
                    string sError = string.Empty;
                    objError = "";
                    objActiveDirectory.GetLastError(out objError, out sError);
                    throw (new Exceptions.AuthenticationException(sError));
                }
            }

            // Obtains the WebService Passcode
            string strWSPassCode = dalPreferences.GetDeptPref(dctSession, "WebService Passcode").ToString();

            // Validate the WebService Pass Code against the Stored Password
            string strpassword;
            // With no Persons row the stored password is taken as empty.
            if ((rstPersons.EOF == false))
            {
                string strEncryptedPassword = Conversions.ToString(rstPersons["Password"].Value);
                strpassword = DecryptPassword(AuthenticationData.AppCode, strEncryptedPassword);
            }
            else
            {
                strpassword = "";
            }

            // Passes when the passcode equals the department's non-empty WebService Passcode or
            // the decrypted stored password. Both comparisons are case-sensitive, and with & and |
            // every operand is evaluated.
            if (((Operators.CompareString(strWSPassCode, passcode, false) == 0) & strWSPassCode.Length > 0) | Operators.CompareString(passcode, strpassword, false) == 0)
            {
                return true;
            }
            else
            {
                return false;
            }

        }
        /// <summary>
        /// Acts only when the WebService extension is restricted; otherwise any method passes. Then
        /// the method must appear in one of three resource lists, and the matching extension must
        /// be unrestricted, or an AuthenticationException is thrown. Names are matched ignoring
        /// case with brackets added, so "Bugs_Load" looks for "[bugs_load]" and is not matched by
        /// the entry "[Bugs_LoadByCriteria]". For the first list, either of the two automated
        /// testing bridges being unrestricted is enough.
        /// </summary>
        public static void ValidateExtension(dynamic Session, string WebMethodName)
        {
            dynamic dalPreferences = Microsoft.VisualBasic.Interaction.CreateObject("lormeTro.Preferences");

            // if they restricted the web service!
            if (dalPreferences.IsExtensionRestricted(Session, "WebService") == true)
            {
                // Invoked from the automated testing bridges...
                if (((dalPreferences.IsExtensionRestricted(Session, "AutomatedTestingBridgeQTP") == false || dalPreferences.IsExtensionRestricted(Session, "AutomatedTestingBridgeTC") == false) && My.Resources.AllowedMethods.AutomationBridge.ToLower().Contains(("[" + WebMethodName + "]").ToLower())))
                {
                }
                // Invoked from the MS Project plugin
                else if ((dalPreferences.IsExtensionRestricted(Session, "MSProjectPlugin") == false && My.Resources.AllowedMethods.MSProjectPlugin.ToLower().Contains(("[" + WebMethodName + "]").ToLower())))
                {
                }
                // Invoked from psSync
                else if ((dalPreferences.IsExtensionRestricted(Session, "lorbevelSync.NET") == false && My.Resources.AllowedMethods.psSync.ToLower().Contains(("[" + WebMethodName + "]").ToLower())))
                {
                }
                // Not allowed to invoke a method that is restricted...
                else
                {
                    // Reached when no list allows the method; the empty branches above mean
                    // "allowed" and simply fall through.
                    throw (new Exceptions.AuthenticationException(My.Resources.MessageStrings.WebServiceNotEnabled));
                }
            }
        }

        /// <summary>
        /// Checks if the received credentials - AuthenticationData are valid for the concreted user
        /// </summary>
        public static bool AuthenticateUser(AuthenticationData AuthenticationData)
        {
            // A null or empty PassCode fails before any COM object is created.
            if (string.IsNullOrEmpty(AuthenticationData.PassCode))
            {
                return false;
            }

            // GetSession builds the full session, so this also runs UpdatePersonPrivsCurrProject.
            dynamic Session = GetSession(AuthenticationData);
            dynamic dalPersons = Microsoft.VisualBasic.Interaction.CreateObject("lormeTro.Persons");

            string encryptedPassword = dalPersons.GetUserPassword(Session, AuthenticationData.UserId);
            string password = DecryptPassword(AuthenticationData.AppCode, encryptedPassword);

            // The passcode is compared as sent, without the Gost decryption that CheckPassword
            // applies, using ordinal equality.
            return AuthenticationData.PassCode == password;
        }

        internal static string DecryptPassword(string appCode, string password)
        {
            // When the registry holds a MasterPassword for appCode under Server Information, the
            // value is AES-decrypted with it; otherwise the input is returned unchanged.
            string masterPasswordScheme = RegistryManager.getInformationFromRegistry(appCode, "MasterPassword", "Server Information");

            if (!string.IsNullOrEmpty(masterPasswordScheme))
            {
                return new LorbevelCryptoObject().Decrypt("AES", password, masterPasswordScheme);
            }

            return password;
        }

        public static dynamic GetSessionForAutomationScheduler(AuthenticationData AuthenticationData)
        {
            // Holds only the four context keys plus AutomationSchedules-Read, with none of the COM
            // lookups or audit mappings that GetSession adds.
            dynamic dctSession = Microsoft.VisualBasic.Interaction.CreateObject("Scripting.Dictionary");
            dctSession.CompareMode = Scripting.CompareMethod.TextCompare;

            dctSession["AppCode"] = AuthenticationData.AppCode;
            dctSession["DeptId"] = AuthenticationData.DeptId;
            dctSession["ProjId"] = AuthenticationData.ProjId;
            dctSession["UserId"] = AuthenticationData.UserId;
            dctSession["AutomationSchedules-Read"] = "Y";

            return dctSession;
        }

        public static dynamic GetSession(AuthenticationData AuthenticationData)
        {
            // Build the Session Dictionary...
            dynamic dctSession = Microsoft.VisualBasic.Interaction.CreateObject("Scripting.Dictionary");
            // Each call creates a new dictionary, so callers such as AuditManager can add keys
            // like EntityCode without affecting other calls.
            dctSession.CompareMode = Scripting.CompareMethod.TextCompare;

            // First, put the context into the Dictionary
            dctSession["AppCode"] = AuthenticationData.AppCode;
            dctSession["DeptId"] = AuthenticationData.DeptId;
            dctSession["ProjId"] = AuthenticationData.ProjId;
            dctSession["UserId"] = AuthenticationData.UserId;
            // Unlike in ValidateUser, Persons-Read stays set for the life of this session.
            dctSession["Persons-Read"] = "Y";

            dynamic dalPersons = Microsoft.VisualBasic.Interaction.CreateObject("lormeTro.Persons");
            dctSession["Email"] = dalPersons.GetEmailFromUserId(UserId: AuthenticationData.UserId, AppCode: AuthenticationData.AppCode);
            // IsSecurityAdmin is always stored, as either "Y" or "N".
            if ((Conversions.ToBoolean(dalPersons.IsSecurityAdmin(UserId: AuthenticationData.UserId, AppCode: AuthenticationData.AppCode))))
            {
                dctSession["IsSecurityAdmin"] = "Y";
            }
            else
            {
                dctSession["IsSecurityAdmin"] = "N";
            }

            // Second, we need to resync the 'current project' privs if the client ever "forgets" to re-logion...
            dynamic dalPrivs = Microsoft.VisualBasic.Interaction.CreateObject("lormeTro.PersonPrivs");
            // This runs after the context keys are in place and receives them through the session.
            dalPrivs.UpdatePersonPrivsCurrProject(dctSession);

            dctSession["ProductName"] = AuthenticationData.AppCode;

            // Now load client's security settings into the dictionary (for intelligent auditing)...

            dctSession["Audit-TestCases"] = "TestCases/Key=TestCaseId";
            // Each Audit- key maps an entity code to a "Table/Key=Column" string. Some aliases
            // share a mapping: Defects shares Bugs's, and ProjectTasks shares Tasks's.
            dctSession["Audit-Bugs"] = "Bugs/Key=BugId";
            dctSession["Audit-Notes"] = "Notes/Key=FKId";
            dctSession["Audit-Defects"] = "Bugs/Key=BugId";
            dctSession["Audit-Attachments"] = "Attachments/Key=AttachmentId";
            dctSession["Audit-Contacts"] = "Contacts/Key=ContactId";
            dctSession["Audit-FileExchanges"] = "Validations/Key=FileId";
            dctSession["Audit-Folders"] = "Folders/Key=FolderId";
            dctSession["Audit-FunctionalSpecs"] = "FunctionalSpecs/Key=FunctSpecId";
            dctSession["Audit-Persons"] = "Persons/Key=UserId";
            dctSession["Audit-ProjectPlans"] = "ProjectPlans/Key=ProjPlanId";
            dctSession["Audit-ProjectPlanTasks"] = "ProjectPlanTasks/Key=TaskId";
            dctSession["Audit-Projects"] = "Projects/Key=ProjId";
            dctSession["Audit-ProjectTasks"] = "Tasks/Key=TaskId";
            dctSession["Audit-Tasks"] = "Tasks/Key=TaskId";
            dctSession["Audit-WorkHours"] = "WorkHours/Key=WorkHoursId";
            dctSession["Audit-TestSets"] = "TestSets/Key=TestSetId";
            dctSession["Audit-Tests"] = "Tests/Key=TestId";
            dctSession["Audit-TestSteps"] = "TestSteps/Key=TestStepId";
            dctSession["Audit-Releases"] = "Releases/Key=Id";
            dctSession["Audit-TestConfigurations"] = "TestConfigurations/Key=ConfigId";
            dctSession["Audit-TestSetItems"] = "TestSetItems/Key=TestSetItemId";

            return dctSession;
        }

        /// <summary>
        /// Returns a LoginInfo whose UserId, ProjId and DeptId stay 0 when a lookup fails or the
        /// password is wrong, rather than throwing. AppCode must not be null, since it is trimmed
        /// first.
        /// </summary>
        public static LoginInfo GetLoginInfo(string AppCode, string Email, string Password, string EntityCode = "")
        {

            // Get dctSession for calls...
            dynamic dalPreferences = Microsoft.VisualBasic.Interaction.CreateObject("lormeTro.Preferences");
            dynamic dctSession = Microsoft.VisualBasic.Interaction.CreateObject("Scripting.Dictionary");
            dctSession.CompareMode = Scripting.CompareMethod.TextCompare;


            // Process the AppCode, if we receive an empty one...
            if (string.IsNullOrEmpty(AppCode.Trim()))
            {
                dynamic dalPersons = Microsoft.VisualBasic.Interaction.CreateObject("lormeTro.Persons");

                // resolve the userid...
                dynamic dalQuickForms = Microsoft.VisualBasic.Interaction.CreateObject("lormeTro.QuickForms");

                // A blank AppCode is resolved from the user's email through the first department
                // returned from PersonDepts.
                long UserId = (Convert.ToInt64(dalPersons.GetUserIdFromEmail(Email: Email)));
                // now load the appcode for that user...
                dynamic rstDeptApps = dalQuickForms.RunDropDownSQL(dctSession, string.Format("SELECT AppCode FROM DeptApps WHERE DeptId = (SELECT TOP 1 DeptId FROM PersonDepts WHERE UserId = {0})", UserId));

                // The AppCode is taken only when exactly one DeptApps row comes back; otherwise it
                // stays blank for the rest of the login.
                if (((int)rstDeptApps.RecordCount) == 1)
                {
                    AppCode = Conversions.ToString(rstDeptApps["AppCode"].Value);
                }
            }

            // Validate the user and populate Session information...
            dynamic rstInfo = null;
            dctSession["AppCode"] = AppCode;


            dynamic dalLogin = Microsoft.VisualBasic.Interaction.CreateObject("lormeTro.Login");
            rstInfo = dalLogin.GetLoginInfo(dctSession, AppCode, "", "", Email);

            LoginInfo result = new LoginInfo();

            result.UserId = 0;
            result.ProjId = 0;
            result.DeptId = 0;
            result.AppCode = AppCode;

            // Exactly one matching login row with IsActive "Y" is required.
            if (((int)rstInfo.RecordCount) == 1 && Conversions.ToString(rstInfo["IsActive"].Value) + "" == "Y")
            {
                dctSession["DeptId"] = rstInfo["DeptId"].Value;

                bool blnAuthenticated;
                // This is the same Active Directory test as in CheckPassword, except that a
                // failure here only leaves blnAuthenticated false and the result empty.
                if ((Utilities.RecordSetContainsField(rstInfo, "IsADAccount") && Conversions.ToString(Operators.ConcatenateObject(null, rstInfo["IsADAccount"].Value)) == "Y") &&
                    dalPreferences.GetDeptPref(dctSession, "ActiveDirectory-UseADAuthentication") == "Y")
                {
                    IActiveDirectoryAuthProvider objActiveDirectory = new ZALNETIA.Core.Business.legacy.ActiveDirectoryAuthProvider(new ZALNETIA.Common.LogManagerStub());
                    string STR_PASSWORD = DecryptPassword(AppCode, Conversions.ToString(dalPreferences.GetDeptPref(dctSession, "ActiveDirectory-LookupUserPassword")));
                    string LDAP_URL = Conversions.ToString(dalPreferences.GetDeptPref(dctSession, "ActiveDirectory-LDAPConnectionURL"));
                    string USERBASE = Conversions.ToString(dalPreferences.GetDeptPref(dctSession, "ActiveDirectory-UserBase"));
                    string PRINCIPAL = Conversions.ToString(dalPreferences.GetDeptPref(dctSession, "ActiveDirectory-LookupUserName"));
                    string PRINCIPALPASSWORD = STR_PASSWORD;
                    string CS_QUERYATTRIB = Conversions.ToString(dalPreferences.GetDeptPref(dctSession, "ActiveDirectory-QueryAttribute"));
                    string CS_ADObject = Conversions.ToString(Operators.ConcatenateObject(null, rstInfo["Email"].Value));
                    // The raw Password is the search value; unlike in CheckPassword it is not
                    // Gost-decrypted first.
                    string CS_SEARCHVALUE = Password;
                    string CS_USERID = Conversions.ToString(Operators.ConcatenateObject(null, rstInfo["ADSearchValue"].Value));
                    string objError = "";
                    blnAuthenticated = objActiveDirectory.CheckAuthenticationData(LDAP_URL, USERBASE, PRINCIPAL, PRINCIPALPASSWORD, CS_QUERYATTRIB, CS_ADObject, CS_SEARCHVALUE, CS_USERID, out objError) == 0;
                }
                else
                {
                    string strEncryptedPassword = Conversions.ToString(rstInfo["Password"].Value);
                    string strpassword = DecryptPassword(AppCode, strEncryptedPassword);
                    // A case-sensitive ordinal comparison against the decrypted stored password.
                    blnAuthenticated = Operators.CompareString(strpassword, Password, false) == 0;
                }

                if (blnAuthenticated)
                {
                    result.UserId = Conversions.ToInteger(rstInfo["UserId"].Value);
                    result.ProjId = Conversions.ToInteger(rstInfo["ProjId"].Value);
                    result.DeptId = Conversions.ToInteger(rstInfo["DeptId"].Value);

                    // The project and department queries below receive this session, so it must
                    // carry the authenticated UserId and DeptId first.
                    dctSession["UserId"] = result.UserId;
                    dctSession["DeptId"] = result.DeptId;

                    // Now load ALL projects assigned to all of her depts...
                    dynamic dalProjects = Microsoft.VisualBasic.Interaction.CreateObject("lormeTro.Projects");
                    // A non-empty EntityCode narrows the list to projects the user holds
                    // privileges on for that entity.
                    if ((Strings.Len(EntityCode) != 0))
                        rstInfo = dalProjects.GetProjectNamesByPrivsOnEntity(dctSession, EntityCode);
                    else
                        rstInfo = dalProjects.GetProjectNamesByPrivs(dctSession);

                    List<Project> projects = new List<Project>();

                    string sDepts = string.Empty;
                    // The first pass only gathers DeptIds into a comma list, repeats included,
                    // such as "4,4,9"; repeats do no harm inside the IN list.
                    while ((rstInfo.EOF == false))
                    {
                        if ((sDepts.Length == 0))
                        {
                            sDepts = Conversions.ToString(rstInfo["DeptId"].Value);
                        }
                        else
                        {
                            sDepts = Conversions.ToString(Operators.ConcatenateObject(sDepts + ",", rstInfo["DeptId"].Value));
                        }

                        rstInfo.MoveNext();
                    }

                    dynamic dalDepts = Microsoft.VisualBasic.Interaction.CreateObject("lormeTro.Depts");
                    // With no project rows sDepts is empty and result.Projects is left unset.
                    if (sDepts.Length > 0)
                    {
                        dynamic rstOrgs = dalDepts.Load(dctSession, "DeptId, DeptName", Where: "DeptId In (" + sDepts + ")");

                        // Labels are the bare project name when one department row comes back, and
                        // "DeptName-ProjName" when there are more, so DeptName "QA" with ProjName
                        // "Alpha" gives "QA-Alpha".
                        string strMask = "{1}";
                        if ((Conversions.ToBoolean(((rstOrgs.EOF == false) && (Operators.ConditionalCompareObjectGreater(rstOrgs.RecordCount, 1, false))))))
                        {
                            strMask = "{0}-{1}";
                        }

                        // MoveFirst rewinds the project recordset that the first pass used up;
                        // without it the second loop would see EOF at once.
                        rstInfo.MoveFirst();
                        while ((rstInfo.EOF == false))
                        {
                            // Filter narrows the department recordset to this row's DeptId; a
                            // project whose department is not found is left out.
                            rstOrgs.Filter = Operators.ConcatenateObject("DeptId = ", rstInfo["DeptId"].Value);
                            if ((Conversions.ToBoolean(Operators.NotObject(rstOrgs.Eof))))
                            {
                                projects.Add(new Project(Conversions.ToInteger(rstInfo["ProjId"].Value), string.Format(strMask, Operators.ConcatenateObject(string.Empty, rstOrgs["DeptName"].Value), Operators.ConcatenateObject(string.Empty, rstInfo["ProjName"].Value)), Conversions.ToInteger(rstInfo["DeptId"].Value), Conversions.ToString(rstOrgs["DeptName"].Value)));
                            }

                            rstInfo.MoveNext();
                        }

                        result.Projects = projects.ToArray();
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Passes the app code and department straight to the Persons COM object; this method adds
        /// no logic of its own.
        /// </summary>
        public static void CheckTrialAndLicense(string AppCode, int DeptId)
        {
            dynamic dalPersons = Microsoft.VisualBasic.Interaction.CreateObject("lormeTro.Persons");
            dalPersons.CheckTrialAndLicense(AppCode, DeptId);
        }

        #endregion

    }
}
