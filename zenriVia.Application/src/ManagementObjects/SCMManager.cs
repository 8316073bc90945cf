   /*
    * Wraps the COM components created from the ProgIDs "lormeTro.SCMChangeLists" and
    * "lormeTro.SCMChangeListFiles" with static methods that add, load by id, load by criteria with
    * paging, and delete change lists and their files, plus a field-level update for files. Every
    * method first turns the caller's AuthenticationData into a dynamic session through
    * PersonManager.GetSession. It then writes the entity name into Session["EntityCode"] before
    * any COM call sees that session. Where clauses are built by string formatting and always
    * include a project id. Results come back as recordsets read row by row with EOF and MoveNext.
    */
   using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Linq;
	using System.Web;
	using Microsoft.VisualBasic;
	using Microsoft.VisualBasic.CompilerServices;
	using zenriVia;
	using zenriVia.Application.DataObjects;
	using zenriVia.Application.Exceptions;
	using zenriVia.Application.My.Resources;
	using AuthenticationData = zenriVia.Application.DataObjects.AuthenticationData;
    namespace zenriVia.Application.ManagementObjects {
        /// <summary>
        /// Holds no state: the constructor is empty and all work is done in static members, so
        /// nothing depends on an instance.
        /// </summary>
        public class SCMManager {
            public SCMManager() {
            }
			/// <summary>
			/// Creates a change list in the caller's project and returns whatever the COM Add call
			/// returns, converted with Conversions.ToInteger; that conversion throws if the
			/// returned value cannot be read as an integer.
			/// </summary>
			public static int SCMChangeList_Add(zenriVia.Application.DataObjects.AuthenticationData AuthenticationData, string Description) {
                dynamic Session = PersonManager.GetSession(AuthenticationData);
                // The entity code goes into the session before the session is handed to Add, so
                // the component receives it already set.
                Session["EntityCode"] = "SCMChangeLists";
                dynamic SCMChangeLists = Interaction.CreateObject("lormeTro.SCMChangeLists");
                object result = SCMChangeLists.Add(
					Session: Session,
					Description: Description,
					ProjId: AuthenticationData.ProjId);
				return Conversions.ToInteger(result);
            }
			/// <summary>
			/// Returns every row whose id and project match, as an array; when no row matches it
			/// throws LoadException built from NotFoundMessage with "Change List", rather than
			/// returning an empty array.
			/// </summary>
			public static zenriVia.Application.DataObjects.SCMChangeList[] SCMChangeList_Load(zenriVia.Application.DataObjects.AuthenticationData AuthenticationData, int ChangeListId) {
                List<SCMChangeList> objList = new List<SCMChangeList>();
                dynamic Session = PersonManager.GetSession(AuthenticationData);
                Session["EntityCode"] = "SCMChangeLists";
                dynamic SCMChangeLists = Interaction.CreateObject("lormeTro.SCMChangeLists");
                // The project filter comes from AuthenticationData.ProjId; for example, id 42 in
                // project 7 gives "ChangeListId=42 AND Projid=7".
                string Where = string.Format("ChangeListId={0} AND Projid={1}", ChangeListId, AuthenticationData.ProjId);
                dynamic rs = SCMChangeLists.Load(
					Session: Session,
					Where: Where);
                SCMChangeList SCMChangeList;
                // The outer EOF test exists only to choose between reading rows and throwing; the
                // inner loop then reads until EOF, so if several rows matched, all of them would
                // be returned.
                if (rs.EOF != true) {
                    while (rs.EOF != true) {
                        SCMChangeList = new SCMChangeList();
                        // A DBNull column is skipped and its property keeps the value a new
                        // SCMChangeList starts with. A value that is present but fails conversion
                        // gets a fallback instead: 0 for ids, string.Empty for text and 1/1/1900
                        // for dates.
                        if (!Information.IsDBNull(rs["ChangeListId"])) {
                            try {
                                SCMChangeList.ChangeListId = Conversions.ToInteger(rs["ChangeListId"].Value);
                            } catch (Exception e) {
                                // SetProjectError and ClearProjectError record and then reset the
                                // Visual Basic Err state, so a bad column ends inside this catch
                                // and the row is still added to the list.
                                ProjectData.SetProjectError(e);
                                Exception ex = e;
                                SCMChangeList.ChangeListId = 0;
                                ProjectData.ClearProjectError();

                            }
                        }
                        if (!Information.IsDBNull(rs["Description"])) {
                            try {
                                SCMChangeList.Description = Conversions.ToString(rs["Description"].Value);
                            } catch (Exception e) {
                                ProjectData.SetProjectError(e);
                                Exception ex = e;
                                SCMChangeList.Description = string.Empty;
                                ProjectData.ClearProjectError();

                            }
                        }
                        if (!Information.IsDBNull(rs["ProjId"])) {
                            try {
                                SCMChangeList.ProjId = Conversions.ToInteger(rs["ProjId"].Value);
                            } catch (Exception e) {
                                ProjectData.SetProjectError(e);
                                Exception ex = e;
                                SCMChangeList.ProjId = 0;
                                ProjectData.ClearProjectError();

                            }
                        }
                        if (!Information.IsDBNull(rs["UpdateUserId"])) {
                            try {
                                SCMChangeList.UpdateUserId = Conversions.ToInteger(rs["UpdateUserId"].Value);
                            } catch (Exception e) {
                                ProjectData.SetProjectError(e);
                                Exception ex = e;
                                SCMChangeList.UpdateUserId = 0;
                                ProjectData.ClearProjectError();

                            }
                        }
                        if (!Information.IsDBNull(rs["DateCreated"])) {
                            try {
                                SCMChangeList.DateCreated = Conversions.ToDate(rs["DateCreated"].Value);
                            } catch (Exception e) {
                                ProjectData.SetProjectError(e);
                                Exception ex = e;
                                // "1/1/1900" reads the same whether the current culture puts the
                                // day or the month first, so Convert.ToDateTime yields 1 January
                                // 1900 in either case.
                                SCMChangeList.DateCreated = Convert.ToDateTime("1/1/1900");
                                ProjectData.ClearProjectError();

                            }
                        }
                        if (!Information.IsDBNull(rs["DateUpdated"])) {
                            try {
                                SCMChangeList.DateUpdated = Conversions.ToDate(rs["DateUpdated"].Value);
                            } catch (Exception e) {
                                ProjectData.SetProjectError(e);
                                Exception ex = e;
                                SCMChangeList.DateUpdated = Convert.ToDateTime("1/1/1900");
                                ProjectData.ClearProjectError();

                            }
                        }
                        // Only MoveNext advances the recordset toward EOF. Without it the while
                        // loop would never end.
                        objList.Add(SCMChangeList);
                        rs.MoveNext();
                    }
                    return objList.ToArray();
                } else {
                    throw new LoadException(string.Format(MessageStrings.NotFoundMessage, "Change List"));
                }
            }
			/// <summary>
			/// Returns one page of change lists in the session's project. It returns an empty
			/// array, never an exception, when nothing matches or the page is past the end.
			/// </summary>
			public static zenriVia.Application.DataObjects.SCMChangeList[] SCMChangeList_LoadByCriteria(zenriVia.Application.DataObjects.AuthenticationData AuthenticationData, string Condition, string Sorting, int PageSize, int PageNumber) {
                dynamic Session = PersonManager.GetSession(AuthenticationData);
                Session["EntityCode"] = "SCMChangeLists";
                // The caller's condition goes through Utilities.TryToParseCondition together with
                // the sorting, paging values and a new Bug instance. The result is what is placed
                // in the where clause.
                string ModifiedCondition = Utilities.TryToParseCondition(Condition,Sorting, PageSize, PageNumber, new Bug());

                dynamic SCMChangeLists = Interaction.CreateObject("lormeTro.SCMChangeLists");
                // The parentheses keep an OR inside the condition from escaping the project
                // filter. For example, "Description='x' OR ChangeListId=3" in project 7 becomes
                // "(Description='x' OR ChangeListId=3) AND ProjId=7". Here the project id is read
                // from the session, not from AuthenticationData.
                string Where = string.Format("({0}) AND ProjId={1}", ModifiedCondition, Session["ProjId"]);
                List<SCMChangeList> objList = new List<SCMChangeList>();
                dynamic rs = SCMChangeLists.Load(
					Session: Session,
					Where: Where,
					OrderBy: Sorting);
                SCMChangeList SCMChangeList;
                // With zero records, PageSize and AbsolutePage are never set and the empty list is
                // returned at once.
                if ((rs.RecordCount != 0)) {
                    rs.PageSize = PageSize;
                    // A PageNumber greater than the count from Utilities.GetPageCount skips
                    // reading entirely. For example, if that count is 3, asking for page 4 returns
                    // an empty array.
                    if ((PageNumber <= Utilities.GetPageCount(rs))) {
                        // Setting PageSize before AbsolutePage matters, because the page number is
                        // interpreted in units of the page size just set.
                        rs.AbsolutePage = PageNumber;
                        int RecXPage = 1;
                        // Reading stops at EOF or after PageSize rows, whichever comes first. The
                        // single & evaluates both sides on every pass. For example, 25 rows with a
                        // page size of 10 on page 3 reads 5 rows and then reaches EOF.
                        while (rs.EOF != true & (RecXPage <= PageSize)) {
                            SCMChangeList = new SCMChangeList();
                            // FillObjectFromRS takes its target by ref as object, so the new
                            // instance goes through an object variable and is cast back after the
                            // call.
                            object returnObj = SCMChangeList;
                            Utilities.FillObjectFromRS(ref returnObj, ref rs);
                            SCMChangeList = (SCMChangeList)returnObj;
                            objList.Add(SCMChangeList);
                            RecXPage += 1;
                            rs.MoveNext();
                        }
                    }
                }
                return objList.ToArray();
            }
			/// <summary>
			/// An id of 0 returns without loading or deleting anything, although the session has
			/// already been fetched and stamped. Any other id must match a row in the session's
			/// project, or LoadException is thrown.
			/// </summary>
			public static void SCMChangeList_Delete(zenriVia.Application.DataObjects.AuthenticationData AuthenticationData, int ChangeListId) {
                dynamic Session = PersonManager.GetSession(AuthenticationData);
                Session["EntityCode"] = "SCMChangeLists";
                if (ChangeListId != 0) {
                    dynamic SCMChangeLists = Interaction.CreateObject("lormeTro.SCMChangeLists");
                    string Where = string.Format("ChangeListId={0} AND ProjId={1}", ChangeListId, Session["ProjId"]);
                    dynamic rs = SCMChangeLists.Load(
						Session: Session,
						Where: Where);
                    // The existence check is scoped to the project, but Delete itself receives
                    // only the session and the id.
                    if (rs.EOF != true) {
                        SCMChangeLists.Delete(
							Session: Session,
							ChangeListId: ChangeListId);
                    } else {
                        throw new LoadException(string.Format(MessageStrings.NotFoundMessage, "Change List"));
                    }
                }
            }
			/// <summary>
			/// Adds a file entry under the given change list in the caller's project and returns
			/// the Add result as an int. The ChangeListID is forwarded as given, with no check here
			/// that such a change list exists.
			/// </summary>
			public static int SCMChangeListFile_Add(zenriVia.Application.DataObjects.AuthenticationData AuthenticationData, string Comment, string Revision, string Author, string FilePath, int ChangeListID) {
                dynamic Session = PersonManager.GetSession(AuthenticationData);
                Session["EntityCode"] = "SCMChangeListFiles";
                dynamic SCMChangeListFiles = Interaction.CreateObject("lormeTro.SCMChangeListFiles");
                object result = SCMChangeListFiles.Add(
					Session: Session,
					Comment: Comment,
					Revision: Revision,
					Author: Author,
					FilePath: FilePath,
					ChangeListID: ChangeListID,
					ProjId: AuthenticationData.ProjId);
				return Conversions.ToInteger(result);
            }
			/// <summary>
			/// Works like SCMChangeList_Load but for file entries: it matches on ChangeListFileId
			/// and AuthenticationData.ProjId, returns every matching row, and throws LoadException
			/// with "Change List File" when none match.
			/// </summary>
			public static zenriVia.Application.DataObjects.SCMChangeListFile[] SCMChangeListFile_Load(zenriVia.Application.DataObjects.AuthenticationData AuthenticationData, int ChangeListFileId) {
                List<SCMChangeListFile> objList = new List<SCMChangeListFile>();
                dynamic Session = PersonManager.GetSession(AuthenticationData);
                Session["EntityCode"] = "SCMChangeListFiles";
                dynamic SCMChangeListFiles = Interaction.CreateObject("lormeTro.SCMChangeListFiles");
                string Where = string.Format("ChangeListFileId={0} AND Projid={1}", ChangeListFileId, AuthenticationData.ProjId);
                dynamic rs = SCMChangeListFiles.Load(
					Session: Session,
					Where: Where);
                SCMChangeListFile SCMChangeListFile;
                if (rs.EOF != true) {
                    while (rs.EOF != true) {
                        SCMChangeListFile = new SCMChangeListFile();
                        // Each column follows the same rule as in the change-list load: DBNull
                        // leaves the default, and a failed conversion falls back to 0,
                        // string.Empty or 1/1/1900.
                        if (!Information.IsDBNull(rs["ChangeListFileId"])) {
                            try {
                                SCMChangeListFile.ChangeListFileId = Conversions.ToInteger(rs["ChangeListFileId"].Value);
                            } catch (Exception e) {
                                ProjectData.SetProjectError(e);
                                Exception ex = e;
                                SCMChangeListFile.ChangeListFileId = 0;
                                ProjectData.ClearProjectError();

                            }
                        }
                        if (!Information.IsDBNull(rs["ChangeListId"])) {
                            try {
                                SCMChangeListFile.ChangeListId = Conversions.ToInteger(rs["ChangeListId"].Value);
                            } catch (Exception e) {
                                ProjectData.SetProjectError(e);
                                Exception ex = e;
                                SCMChangeListFile.ChangeListId = 0;
                                ProjectData.ClearProjectError();

                            }
                        }
                        if (!Information.IsDBNull(rs["Comment"])) {
                            try {
                                SCMChangeListFile.Comment = Conversions.ToString(rs["Comment"].Value);
                            } catch (Exception e) {
                                ProjectData.SetProjectError(e);
                                Exception ex = e;
                                SCMChangeListFile.Comment = string.Empty;
                                ProjectData.ClearProjectError();

                            }
                        }
                        // Revision is read as text, so a numeric column value becomes its string
                        // form here.
                        if (!Information.IsDBNull(rs["Revision"])) {
                            try {
                                SCMChangeListFile.Revision = Conversions.ToString(rs["Revision"].Value);
                            } catch (Exception e) {
                                ProjectData.SetProjectError(e);
                                Exception ex = e;
                                SCMChangeListFile.Revision = string.Empty;
                                ProjectData.ClearProjectError();

                            }
                        }
                        if (!Information.IsDBNull(rs["Author"])) {
                            try {
                                SCMChangeListFile.Author = Conversions.ToString(rs["Author"].Value);
                            } catch (Exception e) {
                                ProjectData.SetProjectError(e);
                                Exception ex = e;
                                SCMChangeListFile.Author = string.Empty;
                                ProjectData.ClearProjectError();

                            }
                        }
                        if (!Information.IsDBNull(rs["FilePath"])) {
                            try {
                                SCMChangeListFile.FilePath = Conversions.ToString(rs["FilePath"].Value);
                            } catch (Exception e) {
                                ProjectData.SetProjectError(e);
                                Exception ex = e;
                                SCMChangeListFile.FilePath = string.Empty;
                                ProjectData.ClearProjectError();

                            }
                        }
                        if (!Information.IsDBNull(rs["UpdateUserId"])) {
                            try {
                                SCMChangeListFile.UpdateUserId = Conversions.ToInteger(rs["UpdateUserId"].Value);
                            } catch (Exception e) {
                                ProjectData.SetProjectError(e);
                                Exception ex = e;
                                SCMChangeListFile.UpdateUserId = 0;
                                ProjectData.ClearProjectError();

                            }
                        }
                        if (!Information.IsDBNull(rs["DateCreated"])) {
                            try {
                                SCMChangeListFile.DateCreated = Conversions.ToDate(rs["DateCreated"].Value);
                            } catch (Exception e) {
                                ProjectData.SetProjectError(e);
                                Exception ex = e;
                                SCMChangeListFile.DateCreated = Convert.ToDateTime("1/1/1900");
                                ProjectData.ClearProjectError();

                            }
                        }
                        if (!Information.IsDBNull(rs["DateUpdated"])) {
                            try {
                                SCMChangeListFile.DateUpdated = Conversions.ToDate(rs["DateUpdated"].Value);
                            } catch (Exception e) {
                                ProjectData.SetProjectError(e);
                                Exception ex = e;
                                SCMChangeListFile.DateUpdated = Convert.ToDateTime("1/1/1900");
                                ProjectData.ClearProjectError();

                            }
                        }
                        // The entry is added before MoveNext so that the last row is included when
                        // MoveNext reaches EOF.
                        objList.Add(SCMChangeListFile);
                        rs.MoveNext();
                    }
                    return objList.ToArray();
                } else {
                    throw new LoadException(string.Format(MessageStrings.NotFoundMessage, "Change List File"));
                }
            }
			/// <summary>
			/// Works like SCMChangeList_LoadByCriteria for file entries: the parsed condition is
			/// wrapped in parentheses and restricted to Session["ProjId"], and the results are
			/// paged.
			/// </summary>
			public static zenriVia.Application.DataObjects.SCMChangeListFile[] SCMChangeListFile_LoadByCriteria(zenriVia.Application.DataObjects.AuthenticationData AuthenticationData, string Condition, string Sorting, int PageSize, int PageNumber) {
                dynamic Session = PersonManager.GetSession(AuthenticationData);
                Session["EntityCode"] = "SCMChangeListFiles";
                string ModifiedCondition = Utilities.TryToParseCondition(Condition,Sorting, PageSize, PageNumber, new Bug());

                dynamic SCMChangeListFiles = Interaction.CreateObject("lormeTro.SCMChangeListFiles");
                string Where = string.Format("({0}) AND ProjId={1}", ModifiedCondition, Session["ProjId"]);
                List<SCMChangeListFile> objList = new List<SCMChangeListFile>();
                dynamic rs = SCMChangeListFiles.Load(
					Session: Session,
					Where: Where,
					OrderBy: Sorting);
                SCMChangeListFile SCMChangeListFile;
                // No records, or a page past the count reported by GetPageCount, gives an empty
                // array, not an exception.
                if ((rs.RecordCount != 0)) {
                    rs.PageSize = PageSize;
                    if ((PageNumber <= Utilities.GetPageCount(rs))) {
                        rs.AbsolutePage = PageNumber;
                        int RecXPage = 1;
                        // The RecXPage counter caps the rows read at PageSize, even though the
                        // recordset holds every matching row.
                        while (rs.EOF != true & (RecXPage <= PageSize)) {
                            SCMChangeListFile = new SCMChangeListFile();
                            object returnObj = SCMChangeListFile;
                            // The ref object parameter is why the new instance is passed through
                            // returnObj and cast back.
                            Utilities.FillObjectFromRS(ref returnObj, ref rs);
                            SCMChangeListFile = (SCMChangeListFile)returnObj;
                            objList.Add(SCMChangeListFile);
                            RecXPage += 1;
                            rs.MoveNext();
                        }
                    }
                }
                return objList.ToArray();
            }
			/// <summary>
			/// Deletes one file entry after confirming it exists in the session's project. An id of
			/// 0 does nothing, and an unknown id throws LoadException with "Change List File".
			/// </summary>
			public static void SCMChangeListFile_Delete(zenriVia.Application.DataObjects.AuthenticationData AuthenticationData, int ChangeListFileId) {
                dynamic Session = PersonManager.GetSession(AuthenticationData);
                Session["EntityCode"] = "SCMChangeListFiles";
                if (ChangeListFileId != 0) {
                    dynamic SCMChangeListFiles = Interaction.CreateObject("lormeTro.SCMChangeListFiles");
                    string Where = string.Format("ChangeListFileId={0} AND ProjId={1}", ChangeListFileId, Session["ProjId"]);
                    dynamic rs = SCMChangeListFiles.Load(
						Session: Session,
						Where: Where);
                    // Delete is reached only when the scoped load found at least one row.
                    if (rs.EOF != true) {
                        SCMChangeListFiles.Delete(
							Session: Session,
							ChangeListFileId: ChangeListFileId);
                    } else {
                        throw new LoadException(string.Format(MessageStrings.NotFoundMessage, "Change List File"));
                    }
                }
            }
	 		/// <summary>
	 		/// Passes the field names, entity name "SCMChangeListFiles", key column
	 		/// "ChangeListFileId" and the object's own key to Utilities.UpdateEntityFields. Unlike
	 		/// the other methods, it takes an AppCode instead of AuthenticationData and does no
	 		/// session lookup or project filtering here.
	 		/// </summary>
	 		public static void UpdateFields(string AppCode, zenriVia.Application.DataObjects.SCMChangeListFileForUpdate SCMChangeListFile, List<string> FieldsNames) {
        	    Utilities.UpdateEntityFields(AppCode, SCMChangeListFile, FieldsNames, "SCMChangeListFiles", "ChangeListFileId", SCMChangeListFile.ChangeListFileId);
        	}
		}
    }
