/*
 * Turns a source-control commit into tracking records. SVNPostCommit scans the commit comment for
 * item tokens such as D:42, T:7 or R:3. It builds one change list that holds the comment and one
 * file entry per '|'-separated path, then hands it to the defect, test case or functional spec
 * updater named by the token. Each updater looks up the item's project and department, fills an
 * AuthenticationData, and inserts the change list and its traceability link through Add. It then
 * re-saves the item, adds the comment as a note and applies any status token for that item.
 * Change-list and file rows are written through late-bound lormeTro COM objects, each call
 * carrying a session from PersonManager.GetSession.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Configuration;
using System.IO;
using System.Text.RegularExpressions;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace zenriVia.Application.ManagementObjects
{
    /// <summary>
    /// Holds instance properties for a change list's user, password, comment, author and file path,
    /// while every working method is static and takes its values as parameters.
    /// </summary>
    public class SCMChangeListManager
    {
        #region Constructors
        public SCMChangeListManager()
        {

        }

        #endregion

        #region Properties
        private int _UserId;
        public int UserId
        {
            get { return _UserId; }
            set { _UserId = value; }
        }

        private string _Password;
        public string Password
        {
            get { return _Password; }
            set { _Password = value; }
        }
        
        private string _CommentText;
        public string CommentText
        {
            get { return _CommentText; }
            set { _CommentText = value; }
        }

        private string _Author;
        public string Author
        {
            get { return _Author; }
            set { _Author = value; }
        }
               
        private string _Revision;     
        private string _FilePath;
        public string FilePath
        {
            get { return _FilePath; }
            set { _FilePath = value; }
        }

        #endregion

        #region Class Public Methods

        /// <summary>
        /// Returns 1 when the run finishes without an exception, and 2000 when any exception
        /// escapes, which also stops the remaining tokens. A return of 1 does not mean anything was
        /// written: no token matching, a failed lookup and a failed insert are only logged. userId
        /// must be numeric. TryParse only feeds the log, while each updater call converts userId
        /// with Conversions.ToInteger, which throws on text such as "abc" and so yields 2000.
        /// </summary>
        public static int SVNPostCommit(string userId, string passCode, string appCode, string commentText, string author, string revision, string filePath)
        {
            int rc;
            int itemId = 0;
            int intUserId;

            // One SCMChangeList object is reused for every token. Its Description and file array
            // are reset on each pass and each updater overwrites its ProjId, so each item gets its
            // own insert with the same comment and files.
            DataObjects.SCMChangeList SCMChangeList = new DataObjects.SCMChangeList();
            List<DataObjects.SCMChangeListFile> SCMChangeListFiles;
            DataObjects.SCMChangeListFile SCMChangeListFile = new DataObjects.SCMChangeListFile();

            try
            {
                //Get UserId
                LogMessage("-------------------------------");
                // A failed parse leaves intUserId at 0, which only shows in the log.
                Int32.TryParse(userId, out intUserId);
                LogMessage("UserId: " + intUserId);

                //Pattern Match Defect or Test Case
                Regex RegexObj;
                Match MatchResult;

                // A token is a run of characters other than '|', whitespace or ':', then ':',
                // digits and one whitespace character. For "Fix D:42 T:7 done" the matches are
                // D/42 and T/7. A token at the very end, as in "closes D:42", has no trailing
                // whitespace and is not found. A null commentText makes Match throw, giving 2000.
                RegexObj = new Regex(@"(?<item>[^|\s:]+):(?<id>[\d]+)\s", RegexOptions.IgnoreCase);
                MatchResult = RegexObj.Match(commentText);

                if (MatchResult.Success)
                {
                    while (MatchResult.Success)
                    {
                        LogMessage("BEGIN PATTERN MATCH");
                        LogMessage("Item Pattern-Item: " + MatchResult.Groups["item"].Value);
                        LogMessage("Item Pattern-Id: " + MatchResult.Groups["id"].Value);

                        //SCM Comment
                        SCMChangeList.Description = commentText;

                        //SCM Files (if more than one)
                        var scmFiles = filePath.Split('|');
                        // "a.cs|b.cs" gives two file entries, while an empty filePath still gives
                        // one entry with an empty path and a null one throws. The list is rebuilt
                        // identically on every pass.
                        SCMChangeListFiles = new List<DataObjects.SCMChangeListFile>();
                        foreach (var fileName in scmFiles)
                        {
                            LogMessage("File Path: " + fileName);
                            SCMChangeListFile = new DataObjects.SCMChangeListFile();
                            SCMChangeListFile.Comment = commentText;
                            SCMChangeListFile.Revision = revision;
                            SCMChangeListFile.Author = author;
                            SCMChangeListFile.FilePath = fileName;

                            SCMChangeListFiles.Add(SCMChangeListFile);                            
                        }
                        SCMChangeList.SCMChangeListFiles = SCMChangeListFiles.ToArray();

                        //Defect/Test Case ID
                        if (MatchResult.Groups["item"].Value == "D")//Defect
                        {
                            LogMessage("Item Pattern-Defect");
                            // An id too large for Int32, such as 99999999999, fails to parse and
                            // leaves itemId at 0, so the check below skips the item.
                            Int32.TryParse(MatchResult.Groups["id"].Value, out itemId);
                            LogMessage("DefectId: " + itemId);

                            if (itemId > 0)
                            {
                                // The updater returns nothing, so a missing project or a failed
                                // insert is only logged and does not change rc.
                                SVNUpdateDefect(itemId, Conversions.ToInteger(userId), passCode, appCode, SCMChangeList);
                            }
                        }
                        else if (MatchResult.Groups["item"].Value == "T")//Test Case
                        {
                            LogMessage("Item Pattern-Test Case");
                            Int32.TryParse(MatchResult.Groups["id"].Value, out itemId);
                            LogMessage("TestCaseId: " + itemId);

                            if (itemId > 0)
                            {
                                SVNUpdateTestCase(itemId, Conversions.ToInteger(userId), passCode, appCode, SCMChangeList);
                            }
                        }
                        else if (MatchResult.Groups["item"].Value == "R")//Functional Spec
                        {
                            LogMessage("Item Pattern-Functional Spec");
                            Int32.TryParse(MatchResult.Groups["id"].Value, out itemId);
                            LogMessage("FunctSpecId: " + itemId);

                            if (itemId > 0)
                            {
                                SVNUpdateFunctonalSpec(itemId, Conversions.ToInteger(userId), passCode, appCode, SCMChangeList);
                            }
                        }
                        else
                        {
                            // Reached for any item other than exactly D, T or R. The comparison is
                            // case-sensitive although the regex ignores case, so "d:42 " lands
                            // here, as does a longer word such as "Bug:5 ".
                            LogMessage("Error 1001: Unrecognized item pattern");
                        }

                        LogMessage("END PATTERN - ID: " + itemId);

                        // NextMatch resumes after the current token, so tokens are handled in
                        // comment order; the same id written twice is processed twice and gets two
                        // change lists.
                        MatchResult = MatchResult.NextMatch();
                    }//---while MatchResult.Success
                }//---if MatchResult.Success
                else
                {
                    LogMessage("Error 1000: Failed to find matching item token pattern");
                }                

                // Logged even when no token matched or an updater stopped early.
                LogMessage("SCM Update Success!");

                rc = 1;
            }
            catch (Exception ex)
            {
                LogMessage("Error 2000: General error code || Error Message: " + ex.Message);
                rc = 2000;
            }

            return rc;
        }

        #endregion
        #region Class Private Methods
        /// <summary>
        /// Links the change list to defect bugId. The bug's looked-up project and department must
        /// both be nonzero and appCode nonempty, or nothing is written. Add must return a positive
        /// id before the bug is reloaded, re-saved and given the comment as a note. If the comment
        /// carries a status token for this id, the bug is then saved again with the new status.
        /// Exceptions from GetFieldValue, Load or Update are not caught here and reach
        /// SVNPostCommit.
        /// </summary>
        private static void SVNUpdateDefect(int bugId, int userId, string passCode, string appCode, DataObjects.SCMChangeList changeList)
        {
            string statusCode = "";
            int projId = 0;
            int deptId = 0;

            DataObjects.AuthenticationData AuthenticationData = new DataObjects.AuthenticationData();            
            DataObjects.Bug Bug;

            BugManager bugManager = new BugManager();

            //Get AppCode, ProjId, DeptId
            Int32.TryParse(bugManager.GetFieldValue(bugId, appCode, "Projects.ProjId"), out projId);            
            // A value that does not parse as a number becomes 0 and so fails the check below.
            Int32.TryParse(bugManager.GetFieldValue(bugId, appCode, "Projects.DeptId"), out deptId);

            // The non-short-circuit | evaluates all three tests; any one true ends the method with
            // only a log line.
            if ((projId == 0) | (deptId == 0) | String.IsNullOrEmpty(appCode))
            {
                LogMessage("Failed: Defect Id Not Found");
                return;
            }

            //Set Dept Project
            LogMessage("AppCode:" + appCode + ", DeptId:" + deptId + ", ProjId:" + projId);
            // These values form the session data for every later call in this method. ProjId is
            // also copied onto the change list because Add sends changeList.ProjId with each row
            // it inserts, while the traceability link takes its ProjId from AuthenticationData.
            AuthenticationData.AppCode = appCode;
            AuthenticationData.DeptId = deptId;
            AuthenticationData.PassCode = passCode;
            AuthenticationData.ProjId = projId;
            AuthenticationData.UserId = userId;

            //SCM ProjId
            changeList.ProjId = projId;

            //Insert ChageList
            if (Add(AuthenticationData, changeList, "Bugs", bugId) > 0)
            {
                //Updtate Defect
                Bug = bugManager.Load(AuthenticationData, bugId);
                // The bug is saved unchanged right after the insert; the same object is saved a
                // second time below if a status token is found.
                bugManager.Update(AuthenticationData, Bug, false);
                LogMessage("Update Defect Success");

                //Insert Note
                AddNote(AuthenticationData, "Bugs", bugId, changeList.Description);                

                //Pattern Match [status:code]
                Regex RegexObj;
                Match MatchResult;

                // Builds a pattern tied to this bug's id: "D:", the id, one space, a run of the
                // characters [ s t a u ], then ':', a word and ']'. For bugId 42, "D:42
                // [status]:Closed]" gives code "Closed", and case is ignored. The id is written
                // without leading zeros, so "D:042 [status]:Closed]" does not match here although
                // the token regex read it as 42. Only the first match is used.
                RegexObj = new Regex(@"(?<status>D:" + bugId.ToString() + @" [\[status\]]+):(?<code>[\w]+)\]", RegexOptions.IgnoreCase);
                MatchResult = RegexObj.Match(changeList.Description);

                if (MatchResult.Success)
                {
                    LogMessage("Status Pattern-Status: " + MatchResult.Groups["status"].Value);
                    LogMessage("Status Pattern-Code: " + MatchResult.Groups["code"].Value);

                    // The code text is stored as written in the comment; this method checks it
                    // against no list of statuses.
                    statusCode = MatchResult.Groups["code"].Value;

                    //Set Status Code and Update
                    Bug.StatusCode = statusCode;
                    bugManager.Update(AuthenticationData, Bug, false);
                    LogMessage("Update Defect Status Success");

                }//---if MatchResult.Success
                else
                {
                    LogMessage("Defect Status Update Skipped");
                }
                
            }
            else
            {
                LogMessage("Error 1002: ChangeList insert error");
            }
           
        }

        /// <summary>
        /// Same flow as SVNUpdateDefect for test case testCaseId, using static TestCaseManager
        /// calls, the "TestCases" entity code and the T: status token.
        /// </summary>
        private static void SVNUpdateTestCase(int testCaseId, int userId, string passCode, string appCode, DataObjects.SCMChangeList changeList)
        {
            string statusCode;
            int projId;
            int deptId;

            DataObjects.AuthenticationData AuthenticationData = new DataObjects.AuthenticationData();            
            // This empty instance is never saved, because Load replaces it before any Update.
            DataObjects.TestCase TestCase = new DataObjects.TestCase();
            
            //Get AppCode, ProjId, DeptId
            Int32.TryParse(TestCaseManager.GetFieldValue(testCaseId, appCode, "Projects.ProjId"), out projId);
            Int32.TryParse(TestCaseManager.GetFieldValue(testCaseId, appCode, "Projects.DeptId"), out deptId);

            if ((projId == 0) | (deptId == 0) | String.IsNullOrEmpty(appCode))
            {
                LogMessage("Failed: Test Case Id Not Found");
                return;
            }

            //Set Dept Project
            LogMessage("AppCode:" + appCode + ", DeptId:" + deptId + ", ProjId:" + projId);
            AuthenticationData.AppCode = appCode;
            AuthenticationData.DeptId = deptId;
            AuthenticationData.PassCode = passCode;
            AuthenticationData.ProjId = projId;
            AuthenticationData.UserId = userId;

            //SCM ProjId
            changeList.ProjId = projId;

            //Insert ChangeList
            if (Add(AuthenticationData, changeList, "TestCases", testCaseId) > 0)
            {
                //Update Test Case
                TestCase = TestCaseManager.Load(AuthenticationData, testCaseId);
                TestCaseManager.Update(AuthenticationData, TestCase, false, false);
                LogMessage("Update Test Case Success");

                //Insert Note
                AddNote(AuthenticationData, "TestCases", testCaseId, changeList.Description);

                //Pattern Match [status:code]
                Regex RegexObj;
                Match MatchResult;

                // For testCaseId 7, "T:7 [status]:Passed]" sets StatusCode to "Passed".
                RegexObj = new Regex(@"(?<status>T:" + testCaseId.ToString() + @" [\[status\]]+):(?<code>[\w]+)\]", RegexOptions.IgnoreCase);
                MatchResult = RegexObj.Match(changeList.Description);
                if (MatchResult.Success)
                {
                    LogMessage("Status Pattern-Status: " + MatchResult.Groups["status"].Value);
                    LogMessage("Status Pattern-Code: " + MatchResult.Groups["code"].Value);

                    statusCode = MatchResult.Groups["code"].Value;

                    //Set Status Code and Update
                    TestCase.StatusCode = statusCode;
                    TestCaseManager.Update(AuthenticationData, TestCase, false, false);
                    LogMessage("Update Test Case Status Success");

                }//---if MatchResult.Success
                else
                {
                    LogMessage("Test Case Status Update Skipped");
                }

            }
            else
            {
                LogMessage("Error 1002: ChangeList insert error");
            }

        }

        /// <summary>
        /// Same flow as SVNUpdateDefect for functional spec functSpecId, with the "FunctionalSpecs"
        /// entity code and the R: status token; items tagged R in the comment reach this method.
        /// </summary>
        private static void SVNUpdateFunctonalSpec(int functSpecId, int userId, string passCode, string appCode, DataObjects.SCMChangeList changeList)
        {
            string statusCode;
            int projId;
            int deptId;

            DataObjects.AuthenticationData AuthenticationData = new DataObjects.AuthenticationData();            
            DataObjects.FunctionalSpec FunctionalSpec;

            FunctionalSpecManager functionalSpecManager = new FunctionalSpecManager();

            //Get AppCode, ProjId, DeptId
            Int32.TryParse(functionalSpecManager.GetFieldValue(functSpecId, appCode, "Projects.ProjId"), out projId);
            Int32.TryParse(functionalSpecManager.GetFieldValue(functSpecId, appCode, "Projects.DeptId"), out deptId);

            if ((projId == 0) | (deptId == 0) | String.IsNullOrEmpty(appCode))
            {
                LogMessage("Failed: Functional Spec Id Not Found");
                return;
            }

            //Set Dept Project
            LogMessage("AppCode:" + appCode + ", DeptId:" + deptId + ", ProjId:" + projId);
            AuthenticationData.AppCode = appCode;
            AuthenticationData.DeptId = deptId;
            AuthenticationData.PassCode = passCode;
            AuthenticationData.ProjId = projId;
            AuthenticationData.UserId = userId;

            //SCM ProjId
            changeList.ProjId = projId;

            //Insert ChageList
            if (Add(AuthenticationData, changeList, "FunctionalSpecs", functSpecId) > 0)
            {
                //Updtate Functional Spec
                FunctionalSpec = functionalSpecManager.Load(AuthenticationData, functSpecId);
                functionalSpecManager.Update(AuthenticationData, FunctionalSpec, false);
                LogMessage("Update Functional Spec Success");

                //Insert Note
                AddNote(AuthenticationData, "FunctionalSpecs", functSpecId, changeList.Description);

                //Pattern Match [status:code]
                Regex RegexObj;
                Match MatchResult;

                // For functSpecId 3, "R:3 [STATUS]:Approved]" also matches, because the pattern
                // ignores case.
                RegexObj = new Regex(@"(?<status>R:" + functSpecId.ToString() + @" [\[status\]]+):(?<code>[\w]+)\]", RegexOptions.IgnoreCase);
                MatchResult = RegexObj.Match(changeList.Description);

                if (MatchResult.Success)
                {
                    LogMessage("Status Pattern-Status: " + MatchResult.Groups["status"].Value);
                    LogMessage("Status Pattern-Code: " + MatchResult.Groups["code"].Value);

                    statusCode = MatchResult.Groups["code"].Value;

                    //Set Status Code and Update
                    FunctionalSpec.StatusCode = statusCode;
                    functionalSpecManager.Update(AuthenticationData, FunctionalSpec, false);
                    LogMessage("Update Functional Spec Status Success");

                }//---if MatchResult.Success
                else
                {
                    LogMessage("Functional Spec Status Update Skipped");
                }

            }
            else
            {
                LogMessage("Error 1002: ChangeList insert error");
            }

        }

        /// <summary>
        /// Attaches noteText to row fkId of entity entityCode and returns NotesManager.Add's
        /// result, or 0 when anything throws. Errors are logged, never rethrown, so the calling
        /// updater goes on even if the note is lost.
        /// </summary>
        public static int AddNote(DataObjects.AuthenticationData AuthenticationData, string entityCode, int fkId, string noteText)
        {
            int rc = 0;
            DataObjects.Notes note = new DataObjects.Notes();
            
            try
            {
                // The session is requested before the insert, but its return value is not kept
                // here.
                PersonManager.GetSession(AuthenticationData);

                LogMessage("Add Note: " + noteText);
                note.EntityCode = entityCode;
                note.FKId = fkId;
                note.Description = noteText;

                rc = NotesManager.Add(AuthenticationData, note);
            }
            catch(Exception ex)
            {
                LogMessage("Add Note Error: " + ex.Message);
            }

            return rc;
        }

        /// <summary>
        /// Creates the change-list row and one row per file through the late-bound lormeTro COM
        /// objects, then links the change list to the entity. Returns the change-list id, or 0 if
        /// the first insert fails or throws. A nonzero id can still come back when a later file
        /// insert or the link throws, because errors are logged, not rethrown.
        /// </summary>
        public static int Add(DataObjects.AuthenticationData AuthenticationData, DataObjects.SCMChangeList SCMChangeList, string entityCode, int fkId)
        {
            int id = 0;
            DataObjects.TraceabilityLink traceLink = new DataObjects.TraceabilityLink();

            try
            {
                // The session travels as the first argument of every late-bound call below and is
                // replaced by whatever value the call writes back.
                object session = PersonManager.GetSession(AuthenticationData);

                object changeListObject = Interaction.CreateObject("lormeTro.SCMChangeLists", "");
                object[] arguments = new object[] { session, SCMChangeList.Description, SCMChangeList.ProjId };
                // The late-bound call can set these flags to report that an argument was passed by
                // reference. The checks below then copy the possibly changed values back into
                // session and the change list.
                bool[] copyBack = new bool[] { true, true, true };
                object result = NewLateBinding.LateGet(changeListObject, null, "Add", arguments, new string[] { "Session", "Description", "ProjId" }, null, copyBack);
                if (copyBack[0])
                {
                    session = arguments[0];
                }
                if (copyBack[1])
                {
                    SCMChangeList.Description = (string)Conversions.ChangeType(arguments[1], typeof(string));
                }
                if (copyBack[2])
                {
                    SCMChangeList.ProjId = (int)Conversions.ChangeType(arguments[2], typeof(int));
                }
                // The COM Add result is the new change-list id. If ToInteger throws on it, id
                // stays 0 and the catch makes that the return value.
                id = Conversions.ToInteger(result);

                LogMessage("Insert SCMChangeList: " + Conversions.ToString(id));
                if (id > 0)
                {
                    // SCMChangeListFiles must be set by the caller; SVNPostCommit always supplies
                    // at least one entry.
                    foreach (DataObjects.SCMChangeListFile SCMChangeListFile in SCMChangeList.SCMChangeListFiles)
                    {
                        object changeListFileObject = Interaction.CreateObject("lormeTro.SCMChangeListFiles", "");
                        // Each file row carries the change-list id and project, which ties it to
                        // the row inserted above.
                        arguments = new object[] { session, SCMChangeListFile.Comment, SCMChangeListFile.Revision, SCMChangeListFile.Author, SCMChangeListFile.FilePath, id, SCMChangeList.ProjId };
                        copyBack = new bool[] { true, true, true, true, true, true, true };
                        result = NewLateBinding.LateGet(changeListFileObject, null, "Add", arguments, new string[] { "Session", "Comment", "Revision", "Author", "FilePath", "ChangeListId", "ProjId" }, null, copyBack);
                        if (copyBack[0])
                        {
                            session = arguments[0];
                        }
                        if (copyBack[1])
                        {
                            SCMChangeListFile.Comment = (string)Conversions.ChangeType(arguments[1], typeof(string));
                        }
                        if (copyBack[2])
                        {
                            SCMChangeListFile.Revision = (string)Conversions.ChangeType(arguments[2], typeof(string));
                        }
                        if (copyBack[3])
                        {
                            SCMChangeListFile.Author = (string)Conversions.ChangeType(arguments[3], typeof(string));
                        }
                        if (copyBack[4])
                        {
                            SCMChangeListFile.FilePath = (string)Conversions.ChangeType(arguments[4], typeof(string));
                        }
                        if (copyBack[5])
                        {
                            // The ChangeListId argument is written back into id, so a changed
                            // value is used for the remaining files, the traceability link and the
                            // return value.
                            id = (int)Conversions.ChangeType(arguments[5], typeof(int));
                        }
                        if (copyBack[6])
                        {
                            SCMChangeList.ProjId = (int)Conversions.ChangeType(arguments[6], typeof(int));
                        }
                        // fileId is only logged; a zero file id stops neither the loop nor the
                        // link.
                        int fileId = Conversions.ToInteger(result);

                        LogMessage("Insert SCMChangeListFile: " + Conversions.ToString(fileId));
                    }
                    // The link records the item (entityCode, fkId) as its source and the change
                    // list as its target, so the commit shows against the defect, test case or
                    // spec.
                    traceLink.EntityCode = entityCode;
                    traceLink.FKId = fkId;
                    traceLink.LinkedEntityCode = "SCMChangeLists";
                    traceLink.LinkedFKId = id;
                    traceLink.ProjId = AuthenticationData.ProjId;

                    TraceabilityLinkManager.Add(AuthenticationData, traceLink);

                    LogMessage("Insert Traceability Success");
                }
                else
                {
                    LogMessage("Insert ChangeList Failed");
                }
            }
            catch (Exception ex)
            {
                LogMessage("Insert ChangeList Error: " + ex.Message);
            }
            return id;
        }

        /// <summary>
        /// Deletes through the lormeTro.SCMChangeList object. A ChangeListId of 0 does nothing
        /// beyond getting the session. Exceptions are not caught here.
        /// </summary>
        public static void Delete(DataObjects.AuthenticationData AuthenticationData, DataObjects.SCMChangeList SCMChangeList)
        {
            object session = PersonManager.GetSession(AuthenticationData);

            if (SCMChangeList.ChangeListId != 0)
            {
                object changeListObject = Interaction.CreateObject("lormeTro.SCMChangeList", "");
                object[] arguments = new object[] { session, SCMChangeList.ChangeListId };
                bool[] copyBack = new bool[] { true, true };
                // LateCall discards any return value; only the written-back arguments are applied.
                NewLateBinding.LateCall(changeListObject, null, "Delete", arguments, new string[] { "Session", "ChangeListId" }, null, copyBack, true);
                if (copyBack[0])
                {
                    session = arguments[0];
                }
                if (copyBack[1])
                {
                    SCMChangeList.ChangeListId = (int)Conversions.ChangeType(arguments[1], typeof(int));
                }
            }
        }
        /// <summary>
        /// Logging is on only when the app setting log.IsDebug is exactly "Y", and both log.IsDebug
        /// and log.FilePath must be present because ToString is called on what the indexer returns.
        /// Each call opens the file for appending, writes one line of time, date, "--&gt;" and the
        /// message, and closes it, so no handle is held between calls.
        /// </summary>
        private static void LogMessage(string logMessage)
        {
            if (ConfigurationManager.AppSettings["log.IsDebug"].ToString() == "Y")
            {
                using (StreamWriter writer = File.AppendText(ConfigurationManager.AppSettings["log.FilePath"].ToString()))
                {
                    writer.WriteLine("{0} {1} -->{2}", DateTime.Now.ToLongTimeString(), DateTime.Now.ToLongDateString(), logMessage);
                    writer.Flush();
                    writer.Close();
                }
            }
        }

        /// <summary>
        /// Delegates to Utilities.UpdateEntityFields for the SCMChangeLists table keyed by
        /// ChangeListId, passing the names of the fields to write and the row's ChangeListId.
        /// </summary>
        public static void UpdateFields(String AppCode, DataObjects.SCMChangeListForUpdate SCMChangeList, List<string> FieldsNames)
        {
            Utilities.UpdateEntityFields(AppCode, SCMChangeList, FieldsNames, "SCMChangeLists", "ChangeListId", SCMChangeList.ChangeListId);
        }
        #endregion

    }
}
