/*
 * Reads, lists, creates, deletes and updates folders through a late-bound "lormeTro.Folders"
 * object, created fresh in each method. Every method first gets a session from
 * PersonManager.GetSession, and the session's ProjId limits each query to the current project.
 * Load and LoadByCriteria copy recordset rows into Folder objects with Utilities.FillObjectFromRS.
 * Delete and Update look the record up before changing it and throw when it is missing or belongs
 * to another project.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using zenriVia.Application.ManagementObjects;
using zenriVia.Application.DataObjects;
using Microsoft.VisualBasic;
using zenriVia.Application.Exceptions;

using zenriVia.Application.My.Resources;

namespace zenriVia.Application.ManagementObjects
{
    public class FolderManager
    {
        //Empty Constructor
        public FolderManager() { }
        /// <summary>
        /// Returns a blank Folder without any query when FolderId is 0. Otherwise it loads the row
        /// by id within the session's project and throws LoadException when no row matches, which
        /// includes a folder that exists only in another project.
        /// </summary>
        public static Folder Load(AuthenticationData AuthenticationData, int FolderId)
        {
            dynamic objSession = PersonManager.GetSession(AuthenticationData);
            Folder objFolder = new Folder();

            if (FolderId != 0)
            {
                // Load Record

                // Get Folder DataSet
                dynamic objFolders;
                dynamic objDataSet;
                string strWhere;

                objFolders = Interaction.CreateObject("lormeTro.Folders", "");
                // FolderId 7 with session ProjId 3 gives "FolderId=7 AND ProjId=3".
                strWhere = string.Format("FolderId={0} AND ProjId={1}",
                                        FolderId,
                                        objSession["ProjId"]);
                objDataSet = objFolders.Load(Session: objSession,
                                            EntityCode: "*",
                                            Where: ref strWhere);

                if (!objDataSet.EOF)
                {
                    // Fill Folder Object with the Information returned from database
                    object objFolderValue = objFolder;
                    // FillObjectFromRS takes its target by ref as object, so the Folder is held in
                    // an object variable and cast back after filling.
                    Utilities.FillObjectFromRS(ref objFolderValue, ref objDataSet);
                    objFolder = (Folder)objFolderValue;
                }
                else
                {
                    throw (new LoadException(string.Format(MessageStrings.NotFoundMessage, "folder")));
                }
            }

            return (objFolder);
        }
        /// <summary>
        /// Builds the filter and sort from strXML and Sorting, then returns one page of Folders
        /// together with the total number of matching rows.
        /// </summary>
        public static CollectionOfEntities<Folder> LoadByCriteria(AuthenticationData AuthenticationData,
                                                                  string strXML,
                                                                  string Sorting,
                                                                  int PageSize,
                                                                  int PageNumber)
        {
            dynamic objSession = PersonManager.GetSession(AuthenticationData);
            dynamic objDataSet;
            List<Folder> arrFolders = new List<Folder>();
            Folder objFolder;

            // Process the xml condition building where clause and sorting clause
            string strWhere = Utilities.TryToParseCondition(strXML, Sorting, PageSize, PageNumber, new Folder());

            // Get Folder DataSet
            dynamic objFoldersRec;
            string whereClause;

            // The parsed condition is wrapped in parentheses so an OR inside it cannot bypass the
            // project filter, e.g. "A OR B" becomes "(A OR B) AND ProjId=3".
            whereClause = string.Format("({0}) AND ProjId={1}", strWhere, objSession["ProjId"]);
            objFoldersRec = Interaction.CreateObject("lormeTro.Folders", "");
            objDataSet = objFoldersRec.Load(Session: objSession,
                                          EntityCode: "*",
                                          Where: ref whereClause,
                                          OrderBy: ref Sorting);

            // With no matching rows the page setup is skipped and an empty collection with count 0
            // is returned.
            if (objDataSet.RecordCount != 0)
            {
                // Set page size for obtaining only records for the number of page selected by the user
                objDataSet.PageSize = PageSize;

                // A PageNumber past the last page leaves the list empty, but the total count is
                // still returned at the end.
                if (PageNumber <= Utilities.GetPageCount(objDataSet))
                {
                    // AbsolutePage positions the cursor at the first row of the requested page.
                    // With 25 rows and PageSize 10, page 3 starts at row 21, and the loop stops at
                    // EOF after 5 rows.
                    objDataSet.AbsolutePage = PageNumber;
                    int i = 1;
                    // The counter stops after PageSize rows, because the recordset would otherwise
                    // keep going into the following pages.
                    while ((!objDataSet.EOF) && (i <= PageSize))
                    {
                        // Convert the row into a Folder Object
                        objFolder = new Folder();
                        object objFolderValue = objFolder;
                        Utilities.FillObjectFromRS(ref objFolderValue, ref objDataSet);
                        objFolder = (Folder)objFolderValue;
                        //Add Object To Collection
                        arrFolders.Add(objFolder);
                        i++;
                        //Move next
                        objDataSet.MoveNext();
                    }
                }
            }
            // RecordCount counts every row matching the filter, not only the rows in this page, so
            // callers can work out the number of pages.
            return new CollectionOfEntities<Folder>((int)objDataSet.RecordCount, arrFolders.ToArray());

        }


        /// <summary>
        /// Add Folder
        /// Creates a New Folder
        /// </summary>
        /// <param name="AuthenticationData">AuthenticationData</param>
        /// <param name="Folder">Folder to create</param>
        /// <returns>FolderId Created</returns>
        public static int Add(AuthenticationData AuthenticationData,
                              Folder Folder)
        {

            // Unlike the other methods, the session is passed along without being read, so no
            // project check or ProjId filter is applied here.
            object objSession = PersonManager.GetSession(AuthenticationData);

            dynamic objFolders;

            // The -1 start value is always replaced by the id that the Folders Add call returns.
            int iFolderId = -1;

            objFolders = Microsoft.VisualBasic.Interaction.CreateObject("lormeTro.Folders", "");

            iFolderId = objFolders.Add(Session: objSession,
                                       FolderName: Folder.FolderName,
                                       Description: Folder.Description,
                                       EntityCode: Folder.EntityCode,
                                       IsPublic: Folder.IsPublic,
                                       ParentName: Folder.ParentName,
                                       IsActive: Folder.IsActive,
                                       IsVersion: Folder.IsVersion);

            return iFolderId;
        }

        /// <summary>
        /// Delete Folder
        ///  Delete a Folder Registe
        /// </summary>
        /// <param name="AuthenticationData">Security Credentials</param>
        /// <param name="FolderId">FolderId (primary Key)</param>
        public static void Delete(AuthenticationData AuthenticationData,
                                int FolderId)
        {
            dynamic objSession = PersonManager.GetSession(AuthenticationData);

            // A FolderId of 0 makes this method return without deleting anything or throwing.
            if (FolderId != 0)
            {
                // Load Record

                // Get Folder DataSet
                dynamic objFolders;
                dynamic objDataSet;
                string strWhere;

                objFolders = Interaction.CreateObject("lormeTro.Folders", "");
                strWhere = string.Format("FolderId={0} AND ProjId={1}",
                                        FolderId,
                                        objSession["ProjId"]);
                // The record is loaded with the ProjId filter before deleting, so a folder outside
                // the session's project is never deleted and gives InvalidFolderId instead.
                objDataSet = objFolders.Load(Session: objSession,
                                            EntityCode: "*",
                                            Where: ref strWhere);

                if (!objDataSet.EOF)
                {
                    objFolders.Delete(Session: objSession,
                                      FolderId: FolderId);
                }
                else
                {
                    throw (new zenriViaException(MessageStrings.InvalidFolderId));
                }
            }
        }

        /// <summary>
        /// Updates a Folder
        /// </summary>
        /// <param name="AuthenticationData">Security Crendentials</param>
        /// <param name="Folder">Folder</param>
        public static void Update(AuthenticationData AuthenticationData, Folder Folder)
        {
            // The "Folders-Update" flag set below stays on the session after this call returns,
            // and it is set even when FolderId is 0.
            dynamic objSession = PersonManager.GetSession(AuthenticationData);
            dynamic objRecFolder;
            dynamic objFolders;
            int iFolderId = Folder.FolderId;
            // Set Verification

            objSession["Folders-Update"] = "Y";

            // A Folder whose FolderId is 0 is ignored without an error.
            if (iFolderId != 0)
            {
                // Get the Folder Record To Update
                objFolders = Interaction.CreateObject("lormeTro.Folders", "");
                // GetForUpdate looks the record up by id only, so the project match has to be
                // checked after the record is fetched.
                objRecFolder = objFolders.GetForUpdate(Session: objSession,
                                                       FolderId: iFolderId);

                if (!objRecFolder.EOF)
                {
                    // Verify project is the same
                    if (objRecFolder.Fields["ProjId"].Value != objSession["ProjId"])
                    {
                        throw (new zenriViaException(MessageStrings.InvalidFolderId));
                    }

                    // Set new Values To Update
                    objRecFolder.Fields["FolderName"].value = Folder.FolderName;
                    objRecFolder.Fields["Description"].value = Folder.Description;
                    objRecFolder.Fields["EntityCode"].value = Folder.EntityCode;
                    objRecFolder.Fields["IsPublic"].value = Folder.IsPublic;
                    objRecFolder.Fields["ParentName"].value = Folder.ParentName;
                    // ParentId is set to database null on every update while ParentName is copied
                    // from the Folder, so only ParentName is supplied for the parent here.
                    objRecFolder.Fields["ParentId"].value = System.DBNull.Value;
                    objRecFolder.Fields["IsActive"].value = Folder.IsActive;
                    objRecFolder.Fields["IsVersion"].value = Folder.IsVersion;

                    // See if there are some errors
                    Utilities.ValidateRecordset(objSession, ref objRecFolder);

                    objFolders.Update(Session: objSession,
                                      rs: objRecFolder);
                }
                else
                {
                    throw (new zenriViaException(MessageStrings.InvalidFolderId));
                }
            }
        }
    }
}
