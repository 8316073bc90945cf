/*
 * Manages file attachments through late-bound components created by ProgID ("lormeTro.Attachments"
 * and "lormeTro.Persons"). Each public method first gets a session object from
 * PersonManager.GetSession and sets string-keyed values on it, such as EntityCode,
 * AttachmentEntityCode, FKId and the "-Read" flags, before passing it to the component. Add either
 * records a link directly or writes the uploaded bytes into the FEDir folder named in the
 * registry, zips them with ZipManager and records the zip, replacing or versioning a row that has
 * the same file name under the same FKId. GetAttachmentsList maps loaded rows onto Attachment
 * objects, GetAttachment checks the read flag and unzips the stored file, and Delete and
 * UpdateFields hand their work to the component and to Utilities.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using zenriVia.Application.DataObjects;
using zenriVia.Application.My.Resources;

namespace zenriVia.Application.ManagementObjects
{
    /// <summary>
    /// Holds only static methods and keeps no state; every call builds its own session and
    /// component object.
    /// </summary>
    public class AttachmentManager
    {
        /// <summary>
        /// Method to add an Attachment to vbProductivity entity
        /// </summary>
        /// <param name="AuthenticationData"></param>
        /// <param name="objAttach"></param>
        /// <param name="objFile"></param>
        /// <param name="blnSaveOriginal"></param>
        /// <returns>Entity Id (int)</returns>
        public static int Add(AuthenticationData AuthenticationData, Attachment objAttach, byte[] objFile, bool blnSaveOriginal)
        {
            // Set at the end of both the link branch and the upload branch, so it always holds the
            // id returned by the last component Add.
            int intReturn;
            object session = PersonManager.GetSession(AuthenticationData); // Set up a session
            // The session is indexed by string keys; these values are set before the component is
            // created and called, so the component sees them.
            NewLateBinding.LateIndexSet(session, new object[] { "EntityCode", "Attachments" }, null); // Set the default entity = Attachments
            NewLateBinding.LateIndexSet(session, new object[] { "FKId", objAttach.FKId }, null); // Set the default entity Id

            // A zero UpdateUserId leaves the session's own user in place; any other value replaces
            // it.
            if (objAttach.UpdateUserId != 0)
                NewLateBinding.LateIndexSet(session, new object[] { "UserId", objAttach.UpdateUserId }, null);
            // The compare is case-sensitive. "TestSteps" attachments are filed under
            // AttachmentEntityCode "Tests", and every other entity code is passed through
            // unchanged.
            if (string.Compare(objAttach.EntityCode, "TestSteps", false) == 0)
                NewLateBinding.LateIndexSet(session, new object[] { "AttachmentEntityCode", "Tests" }, null);
            else
                NewLateBinding.LateIndexSet(session, new object[] { "AttachmentEntityCode", objAttach.EntityCode }, null);
            // The empty second argument means no server name is given to CreateObject.
            var obj = Interaction.CreateObject("lormeTro.Attachments", "");
            int intAttachmentId = 0;
            string strFilePath, strFileNameOnly, strZipFile, strZipFileName;
            bool blnExisting;
            string strZipFileOriginal, strReplaceExtension, strTemp, strRevision, strTitle, strAttachmentId, strComments, strAttTitle, strNewFile, strNewZipFile, strNewZipFileName;
            object obRS, obPerson, result;
            string strReason;
            object[] args;
            bool[] copyBack;

            if (System.Uri.TryCreate(objAttach.FileName.Replace("\\", "\\\\"), UriKind.Absolute, out Uri uri) &&
                ((string.Compare(uri.Scheme, Uri.UriSchemeHttp, false) == 0 ||
                 string.Compare(uri.Scheme, Uri.UriSchemeHttps, false) == 0 ||
                 string.Compare(uri.Scheme, Uri.UriSchemeFile, false) == 0)))
            {
                if (string.Compare(uri.Scheme, Uri.UriSchemeFile, false) == 0)
                {
                    objAttach.FileName = "file:///" + objAttach.FileName;
                }
                // The order of args must match the names passed to LateGet. The link text fills
                // both FileName and FilenameZipped because no zip file is made here.
                args = new object[]
                {
                    session,
                    objAttach.FKId,
                    objAttach.EntityCode,
                    "File",
                    objAttach.FileName,
                    objAttach.FileName,
                    objAttach.Title ?? "",
                    objAttach.Comments ?? "",
                    "",
                    objAttach.OriginalId
                };
                // Each flag matches the args entry at the same index. Entries marked true may be
                // written back by the binder; the constant "File" and the title, comments and
                // format values are not read back.
                copyBack = new bool[] { true, true, true, false, true, true, false, false, false, true };
                // Calls Add with named arguments; the returned value, converted to int, is the new
                // attachment id.
                result = NewLateBinding.LateGet(obj, null, "Add", args, new[]
                {
                    "Session",
                    "FKId",
                    "EntityCode",
                    "AttachmentTypeCode",
                    "FileName",
                    "FilenameZipped",
                    "Title",
                    "Comments",
                    "FileFormatCode",
                    "OriginalId"
                }, null, copyBack);
                // Values are read back only where copyBack is still true after the call. The
                // session is replaced first, so later calls use the one the component returned.
                if (copyBack[0]) session = args[0];
                if (copyBack[1]) objAttach.FKId = Conversions.ToInteger(args[1]);
                if (copyBack[2]) objAttach.EntityCode = Conversions.ToString(args[2]);
                if (copyBack[4]) objAttach.FileName = Conversions.ToString(args[4]);
                // This runs after the FileName copy above, so if both come back, the
                // FilenameZipped value is the one left in objAttach.FileName.
                if (copyBack[5]) objAttach.FileName = Conversions.ToString(args[5]);
                if (copyBack[9]) objAttach.OriginalId = (int?)Conversions.ChangeType(args[9], typeof(int?));
                intAttachmentId = Conversions.ToInteger(result);
                intReturn = intAttachmentId;
            }
            else
            {
                strFilePath = RegistryManager.getInformationFromRegistry(Conversions.ToString(NewLateBinding.LateIndexGet(session, new object[] { "AppCode" }, null)), "FEDir", null) + @"\" + GetFileName(objAttach.FileName);
                File.WriteAllBytes(strFilePath, objFile);
                if (string.Compare(strFilePath, "", false) != 0)
                {
                    strFileNameOnly = GetFileName(strFilePath);

                    // Drops exactly four characters, whatever the extension's length, and appends
                    // ".zip". For example, "<FEDir>\Report 1.pdf" becomes "<FEDir>\Report 1.zip".
                    strZipFile = Strings.Left(Strings.Trim(strFilePath), Strings.Len(strFilePath) - 4) + ".zip";
                    strZipFileName = GetFileName(strZipFile);
                    // Removes spaces from the zip name only: "Report 1.zip" becomes "Report1.zip".
                    // The path in strZipFile keeps its spaces until it is renamed below.
                    strZipFileName = EliminateSpaces(strZipFileName);
                    strTitle = objAttach.Title;

                    // Looks for a row with the same FKId and file name. "!" is escaped first so
                    // the escapes added after it are not doubled. Next "_", "%" and "[" get a "!"
                    // prefix, and quotes are doubled, so "a_b's.pdf" becomes "a!_b''s.pdf".
                    args = new object[]
                    {
                        session,
                        @"AttachmentId, FileName, FileNameZipped, Title, Comments",
                        string.Format("FKId={0} And FileName LIKE '{1}' ESCAPE '!'", Conversions.ToString(objAttach.FKId),
                            Strings.Replace(Strings.Replace(Strings.Replace(Strings.Replace(Strings.Replace(strFileNameOnly, "!", "!!"), "_", "!_"), "%", "!%"), "[", "!["), "'", "''", 1, -1, CompareMethod.Binary)),
                        @"FileName DESC"
                    };
                    // Only the session, at index 0, is read back from this Load.
                    copyBack = new bool[] { true, false, false, false };
                    result = NewLateBinding.LateGet(obj, null, "Load", args, new[] { "Session", "Fields", "Where", "OrderBy" }, null, copyBack);
                    if (copyBack[0]) session = args[0];
                    obRS = result;
                    // An empty recordset, where BOF or EOF is true, means no row has this file
                    // name, so the upload is treated as new.
                    if (Conversions.ToBoolean(Operators.OrObject(
                        NewLateBinding.LateGet(obRS, null, "BOF", new object[0], null, null, null),
                        NewLateBinding.LateGet(obRS, null, "EOF", new object[0], null, null, null))))
                    {
                        blnExisting = false;
                        // Replaces the file-name part of the zip path with "Attach" + FKId + "-" +
                        // a yyMMddHHmmss timestamp + "1-" + the spaceless name. For FKId 42 this
                        // gives "Attach42-<timestamp>1-Report1.zip".
                        strZipFile = Strings.Replace(strZipFile, GetFileName(strZipFile), "Attach" + Conversions.ToString(objAttach.FKId) + "-" + Strings.Format(DateAndTime.Now, "yyMMddHHmmss") + "1-" + strZipFileName, 1, -1,
                            CompareMethod.Binary);
                        strZipFileName = GetFileName(strZipFile);
                        strComments = "";
                        strAttTitle = "";
                        // "0" marks that no existing row was found; it is read only in the
                        // existing-row branch.
                        strAttachmentId = Conversions.ToString(0);
                    }
                    else
                    {
                        blnExisting = true;
                        // Reads the first row of the result. The zip path of that row is rebuilt
                        // in the same folder as the uploaded file, and its stored comments and
                        // title are kept for the update below.
                        strAttachmentId = Conversions.ToString(NewLateBinding.LateGet(NewLateBinding.LateIndexGet(obRS, new object[] { "AttachmentId" }, null), null, "Value", new object[0], null, null, null));
                        strZipFile = Conversions.ToString(NewLateBinding.LateGet(NewLateBinding.LateIndexGet(obRS, new object[] { "FileNameZipped" }, null), null, "Value", new object[0], null, null, null));
                        strZipFile = GetFilePath(strFilePath) + "\\" + strZipFile;
                        strZipFileName = GetFileName(strZipFile);
                        // Concatenating with "" turns a database null into an empty string before
                        // conversion.
                        strComments = Conversions.ToString(Operators.ConcatenateObject("", NewLateBinding.LateGet(NewLateBinding.LateIndexGet(obRS, new object[] { "Comments" }, null), null, "Value", new object[0], null, null, null)));
                        strAttTitle = Conversions.ToString(Operators.ConcatenateObject("", NewLateBinding.LateGet(NewLateBinding.LateIndexGet(obRS, new object[] { "Title" }, null), null, "Value", new object[0], null, null, null)));
                    }

                    if (blnExisting)
                    {
                        // When blnSaveOriginal is set, the stored file is kept as a numbered
                        // revision; otherwise the old row is deleted and a new one is added.
                        if (blnSaveOriginal)
                        {
                            // strReplaceExtension includes the dot, for example ".pdf", and its
                            // length is used to cut the extension off names below.
                            strReplaceExtension = "." + GetFileExtension(strFilePath);
                            // Builds a LIKE pattern for earlier revisions: the base name escaped
                            // for "!", "%" and "[", then "_v[0-9][0-9][0-9]" and the extension.
                            // The next line escapes every "_", including the one in "_v", so
                            // "Report.pdf" becomes "Report!_v[0-9][0-9][0-9].pdf".
                            strTemp = Strings.Replace(Strings.Replace(Strings.Replace(Strings.Left(strFileNameOnly, strFileNameOnly.Length - strReplaceExtension.Length), "!", "!!"), "%", "!%"), "[", "![") + "_v[0-9][0-9][0-9]" + strReplaceExtension;
                            strTemp = Strings.Replace(strTemp, "_", "!_", 1, -1, CompareMethod.Binary);
                            // Sorting by FileName DESC puts the highest three-digit revision
                            // first.
                            args = new object[]
                            {
                                session,
                                "FileName",
                                string.Format("FKId={0} And FileName LIKE '{1}' ESCAPE '!'", Conversions.ToString(objAttach.FKId),
                                    Strings.Replace(strTemp, "'", "''")),
                                @"FileName DESC"
                            };
                            copyBack = new bool[] { true, false, false, false };
                            result = NewLateBinding.LateGet(obj, null, "Load", args, new[] { "Session", "Fields", "Where", "OrderBy" }, null, copyBack);
                            if (copyBack[0]) session = args[0];
                            obRS = result;
                            if (Conversions.ToBoolean(NewLateBinding.LateGet(obRS, null, "EOF", new object[0], null, null, null)))
                            {
                                // If no revision exists, numbering starts at 001.
                                strRevision = "_v001";
                            }
                            else
                            {
                                strTemp = Conversions.ToString(NewLateBinding.LateGet(NewLateBinding.LateIndexGet(obRS, new object[] { "FileName" }, null), null, "Value", new object[0], null, null, null));
                                // Mid is 1-based and takes the three digits before the extension.
                                // For "Report_v007.pdf" (length 15, ".pdf" length 4), it starts at
                                // 15-4-2=9 and reads "007", which gives "_v008". Because of the
                                // modulo, 999 wraps to "_v000".
                                strRevision = Strings.Format((Conversions.ToInteger(Strings.Mid(strTemp, strTemp.Length - strReplaceExtension.Length - 2, 3)) + 1) % 1000,
                                    "_v000");
                            }

                            // The upload is moved aside to "<path> .temp" so that the file
                            // extracted from the stored zip can take its name. The Move after
                            // ExtractFile expects the extracted file at strFilePath.
                            if (System.IO.File.Exists(strFilePath + " .temp"))
                                System.IO.File.Delete(strFilePath + " .temp");
                            System.IO.File.Move(strFilePath, strFilePath + " .temp");
                            ZipManager.ExtractFile(strFileNameOnly, strZipFile);
                            // The old file is renamed to the revision name, for example
                            // "Report_v008.pdf", and the upload is then moved back to its own
                            // path.
                            strNewFile = Strings.Left(strFilePath, strFilePath.Length - strReplaceExtension.Length) + strRevision + strReplaceExtension;
                            if (System.IO.File.Exists(strNewFile))
                                System.IO.File.Delete(strNewFile);
                            System.IO.File.Move(strFilePath, strNewFile);
                            System.IO.File.Move(strFilePath + " .temp", strFilePath);
                            // The revision's file name becomes the FileName of the existing row
                            // and the OldValue of the audit.
                            strZipFileOriginal = GetFileName(strNewFile);
                            // The revision gets its own zip name, made the same way: the last four
                            // characters are dropped, spaces are removed and the
                            // "Attach<FKId>-<timestamp>1-" prefix is added.
                            strNewZipFile = Strings.Left(Strings.Trim(strNewFile), Strings.Len(strNewFile) - 4) + ".zip";
                            strNewZipFileName = GetFileName(strNewZipFile);
                            strNewZipFileName = EliminateSpaces(strNewZipFileName);
                            strNewZipFile = Strings.Replace(strNewZipFile, GetFileName(strNewZipFile),
                                "Attach" + Conversions.ToString(objAttach.FKId) + "-" + Strings.Format(DateAndTime.Now, "yyMMddHHmmss") + "1-" + strNewZipFileName, 1, -1,
                                CompareMethod.Binary);
                            strNewZipFileName = GetFileName(strNewZipFile);
                            // Only the zipped revision is kept; the extracted copy is deleted
                            // right after zipping.
                            ZipManager.ZipFile(strNewFile, strNewZipFile);
                            System.IO.File.Delete(strNewFile);
                            obPerson = Interaction.CreateObject("lormeTro.Persons", "");
                            // The reason text reads "Revision 008 replaced on <dd-MMM-yyyy> by "
                            // followed by the user name that GetUserName returns below.
                            strReason = "Revision " + Strings.Right(strRevision, 3) + " replaced on " + Strings.Format(DateAndTime.Now, "dd-MMM-yyyy") + " by ";
                            args = new object[]
                            {
                                session,
                                NewLateBinding.LateIndexGet(session, new object[] { "UserId" }, null),
                                false
                            };
                            copyBack = new bool[] { true, true, false };
                            result = NewLateBinding.LateGet(obPerson, null, "GetUserName", args, new[]
                            {
                                "Session",
                                "UserId",
                                "IsReversed"
                            }, null, copyBack);
                            // The UserId copied back by GetUserName is stored in the session
                            // before the session itself is replaced from args[0].
                            if (copyBack[1]) NewLateBinding.LateIndexSetComplex(session, new object[] { "UserId", args[1] }, null, true, false);
                            if (copyBack[0]) session = args[0];
                            strReason = Conversions.ToString(Operators.ConcatenateObject((object) strReason, result));
                            // The reason is added on a new line (CRLF) after any existing
                            // comments, or it becomes the whole comment if there were none.
                            if (Operators.CompareString(strComments, "", false) != 0)
                            {
                                strComments = strComments + "\r\n" + strReason;
                            }
                            else
                            {
                                strComments = strReason;
                            }

                            // Only the id is passed by name; the session follows positionally,
                            // which is why it is read back from index 1.
                            args = new object[]
                            {
                                Conversions.ToLong(strAttachmentId),
                                session
                            };
                            copyBack = new bool[] { false, true };
                            result = NewLateBinding.LateGet(obj, null, "GetForUpdate", args, new[]
                            {
                                "AttachmentId"
                            }, null, copyBack);
                            if (copyBack[1]) session = args[1];
                            obRS = result;
                            // The existing row is changed to describe the revision: its FileName
                            // and FilenameZipped now point to the revision and its zip, and its
                            // title and extended comments are kept.
                            NewLateBinding.LateIndexSet(obRS, new object[] { "FileName", strZipFileOriginal }, null);
                            NewLateBinding.LateIndexSet(obRS, new object[] { "FilenameZipped", strNewZipFileName }, null);
                            NewLateBinding.LateIndexSet(obRS, new object[] { "Title", strAttTitle }, null);
                            NewLateBinding.LateIndexSet(obRS, new object[] { "Comments", strComments }, null);
                            args = new object[]
                            {
                                obRS,
                                session
                            };
                            copyBack = new bool[] { true, true };
                            // The updated recordset is passed by name as "rs" with the session
                            // after it; both may be read back.
                            NewLateBinding.LateCall(obj, null, "UpdateWithoutAudits", args, new[]
                            {
                                "rs"
                            }, null, copyBack, true);
                            if (copyBack[1]) session = args[1];
                            if (copyBack[0]) obRS = args[0];

                            // The old zip path is reused for the new upload, so the old zip is
                            // deleted first and then the upload is zipped into it.
                            if (System.IO.File.Exists(strZipFile))
                                System.IO.File.Delete(strZipFile);
                            ZipManager.ZipFile(strFilePath, strZipFile);
                            // WriteAudit is false here because the audit for the replacement is
                            // written through AuditManager after the Add.
                            args = new object[]
                            {
                                session,
                                objAttach.FKId,
                                objAttach.EntityCode,
                                "File",
                                strFileNameOnly,
                                strZipFileName,
                                strTitle,
                                objAttach.Comments ?? "",
                                "",
                                false,
                                objAttach.OriginalId
                            };
                            copyBack = new bool[] { true, true, true, false, true, true, true, false, false, false, true };
                            result = NewLateBinding.LateGet(obj, null, "Add", args, new[]
                            {
                                "Session",
                                "FKId",
                                "EntityCode",
                                "AttachmentTypeCode",
                                "FileName",
                                "FilenameZipped",
                                "Title",
                                "Comments",
                                "FileFormatCode",
                                "WriteAudit",
                                "OriginalId"
                            }, null, copyBack);
                            if (copyBack[0]) session = args[0];
                            if (copyBack[1]) objAttach.FKId = Conversions.ToInteger(args[1]);
                            if (copyBack[2]) objAttach.EntityCode = Conversions.ToString(args[2]);
                            if (copyBack[4]) strFileNameOnly = Conversions.ToString(args[4]);
                            if (copyBack[5]) strZipFileName = Conversions.ToString(args[5]);
                            if (copyBack[6]) strTitle = Conversions.ToString(args[6]);
                            if (copyBack[10]) objAttach.OriginalId = (int?)Conversions.ChangeType(args[10], typeof(int?));
                            intAttachmentId = Conversions.ToInteger(result);
                            // Records the replacement with the revision's file name as OldValue
                            // and the upload's name as NewValue.
                            var audit = new Audit();
                            audit.EntityCode = objAttach.EntityCode;
                            audit.FKId = objAttach.FKId;
                            audit.NewValue = strFileNameOnly;
                            audit.OldValue = strZipFileOriginal;
                            audit.Title = "Replaced File Attachment";
                            AuditManager.Add(AuthenticationData, audit);
                        }
                        else
                        {
                            // Deletes the existing row by its id, with WriteAudit false. The
                            // upload is then zipped into the old zip path and added as a new row.
                            args = new object[]
                            {
                                session,
                                Conversions.ToLong(strAttachmentId),
                                false
                            };
                            copyBack = new bool[] { true, false, false };
                            NewLateBinding.LateCall(obj, null, "Delete", args, new[]
                            {
                                "Session",
                                "AttachmentId",
                                "WriteAudit"
                            }, null, copyBack, true);
                            if (copyBack[0]) session = args[0];
                            ZipManager.ZipFile(strFilePath, strZipFile);
                            args = new object[]
                            {
                                session,
                                objAttach.FKId,
                                objAttach.EntityCode,
                                "File",
                                strFileNameOnly,
                                strZipFileName,
                                strTitle,
                                objAttach.Comments ?? "",
                                "",
                                false,
                                objAttach.OriginalId
                            };
                            copyBack = new bool[] { true, true, true, false, true, true, true, false, false, false, true };
                            result = NewLateBinding.LateGet(obj, null, "Add", args, new[]
                            {
                                "Session",
                                "FKId",
                                "EntityCode",
                                "AttachmentTypeCode",
                                "FileName",
                                "FilenameZipped",
                                "Title",
                                "Comments",
                                "FileFormatCode",
                                "WriteAudit",
                                "OriginalId"
                            }, null, copyBack);
                            if (copyBack[0]) session = args[0];
                            if (copyBack[1]) objAttach.FKId = Conversions.ToInteger(args[1]);
                            if (copyBack[2]) objAttach.EntityCode = Conversions.ToString(args[2]);
                            if (copyBack[4]) strFileNameOnly = Conversions.ToString(args[4]);
                            if (copyBack[5]) strZipFileName = Conversions.ToString(args[5]);
                            if (copyBack[6]) strTitle = Conversions.ToString(args[6]);
                            if (copyBack[10]) objAttach.OriginalId = (int?)Conversions.ChangeType(args[10], typeof(int?));
                            intAttachmentId = Conversions.ToInteger(result);
                            var audit = new Audit();
                            audit.EntityCode = objAttach.EntityCode;
                            audit.FKId = objAttach.FKId;
                            audit.NewValue = strFileNameOnly;
                            // OldValue and NewValue are both the upload's name, because the
                            // replaced row had that same file name.
                            audit.OldValue = strFileNameOnly;
                            audit.Title = "Replaced File Attachment";
                            AuditManager.Add(AuthenticationData, audit);
                        }
                    }
                    else
                    {
                        // In the new-file branch, the Add call does not pass a WriteAudit argument
                        // and no audit is written here.
                        ZipManager.ZipFile(strFilePath, strZipFile);
                        args = new object[]
                        {
                            session,
                            objAttach.FKId,
                            objAttach.EntityCode,
                            "File",
                            strFileNameOnly,
                            strZipFileName,
                            strTitle,
                            objAttach.Comments ?? "",
                            "",
                            objAttach.OriginalId
                        };
                        copyBack = new bool[] { true, true, true, false, true, true, true, false, false, true };
                        result = NewLateBinding.LateGet(obj, null, "Add", args, new[]
                        {
                            "Session",
                            "FKId",
                            "EntityCode",
                            "AttachmentTypeCode",
                            "FileName",
                            "FilenameZipped",
                            "Title",
                            "Comments",
                            "FileFormatCode",
                            "OriginalId"
                        }, null, copyBack);
                        if (copyBack[0]) session = args[0];
                        if (copyBack[1]) objAttach.FKId = Conversions.ToInteger(args[1]);
                        if (copyBack[2]) objAttach.EntityCode = Conversions.ToString(args[2]);
                        if (copyBack[4]) strFileNameOnly = Conversions.ToString(args[4]);
                        if (copyBack[5]) strZipFileName = Conversions.ToString(args[5]);
                        if (copyBack[6]) strTitle = Conversions.ToString(args[6]);
                        if (copyBack[9]) objAttach.OriginalId = (int?)Conversions.ChangeType(args[9], typeof(int?));
                        intAttachmentId = Conversions.ToInteger(result);
                    }
                }

                // Only the unzipped upload is removed from FEDir; the zip files remain. Any
                // exception thrown earlier skips this line.
                File.Delete(strFilePath);
                intReturn = intAttachmentId;
            }
            return intReturn;
        }

        /// <summary>
        /// Treats "/" and "\" alike and returns the last segment, so "a/b\c.txt" gives "c.txt". A
        /// name with no separator is returned unchanged.
        /// </summary>
        private static string GetFileName(string strFileNameandPath)
        {
            string[] p = Strings.Split(strFileNameandPath?.Replace('/', '\\'), "\\", -1, CompareMethod.Binary);
            string strFileNameOnly = p[p.Length - 1];
            return strFileNameOnly;
        }

        /// <summary>
        /// Splits only on "\" and returns everything before the last separator, so "D:\fe\a.zip"
        /// gives "D:\fe". A path with no backslash gives a negative length, which Strings.Left
        /// rejects with an exception.
        /// </summary>
        private static string GetFilePath(string strFileNameandPath)
        {
            string[] p = Strings.Split(strFileNameandPath, "\\", -1, CompareMethod.Binary);
            string strFilePath;
            string strFileNameOnly = p[p.Length - 1];
            strFilePath = Strings.Left(strFileNameandPath, strFileNameandPath.Length - strFileNameOnly.Length - 1);
            return strFilePath;
        }

        /// <summary>
        /// Returns the text after the last dot, without the dot: "a.tar.gz" gives "gz". A name with
        /// no dot is returned whole.
        /// </summary>
        private static string GetFileExtension(string strFileName)
        {
            string[] p = Strings.Split(strFileName, ".", -1, CompareMethod.Binary);
            string strFileExtension = p[p.Length - 1];
            return strFileExtension;
        }

        /// <summary>
        /// Walks the string one character at a time using 1-based Mid and keeps every character
        /// except the plain space. Tabs stay, and an empty input returns "".
        /// </summary>
        private static string EliminateSpaces(string strBefore)
        {
            string strAfter;
            string strReturn = "";
            int k = 1, j = strBefore.Length;
            while (j > 0)
            {
                if (string.Compare(Strings.Mid(strBefore, k, 1), " ", false) != 0)
                {
                    strReturn = strReturn + Strings.Mid(strBefore, k, 1);
                }

                k += 1;
                j -= 1;
            }

            strAfter = strReturn;
            return strAfter;
        }

        /// <summary>
        /// Returns every row for the entity code and FKId as an Attachment array. The result is
        /// empty, never null, when no row matches. The Where clause uses the given code, so
        /// "TestSteps" is queried as is even though AttachmentEntityCode is set to "Tests".
        /// </summary>
        public static Attachment[] GetAttachmentsList(AuthenticationData AuthenticationData, string EntityCode,
            int FKId)
        {
            Attachment[] attachments = null;
            object session = PersonManager.GetSession(AuthenticationData);
            NewLateBinding.LateIndexSet(session, new object[] { "EntityCode", "Attachments" }, null);
            if (string.Compare(EntityCode, "TestSteps", false) == 0)
                NewLateBinding.LateIndexSet(session, new object[] { "AttachmentEntityCode", "Tests" }, null);
            else
                NewLateBinding.LateIndexSet(session, new object[] { "AttachmentEntityCode", EntityCode }, null);
            var obj = Interaction.CreateObject("lormeTro.Attachments", "");
            // Quotes in the entity code are doubled; FKId is an int and is inserted as a number.
            string strWhere = string.Format("EntityCode='{0}' AND FKId={1}", Strings.Replace(EntityCode, "'", "''", 1, -1, CompareMethod.Binary), FKId);
            var list = new List<Attachment>();
            object record = NewLateBinding.LateGet(obj, null, "Load", new object[]
            {
                session,
                strWhere
            }, new[]
            {
                "Session",
                "Where"
            }, null, new bool[] { true, true });
            // The EOF loop runs only when RecordCount is not 0.
            if (Operators.ConditionalCompareObjectNotEqual(NewLateBinding.LateGet(record, null, "RecordCount", new object[0], null, null, null), 0, false))
            {
                while (Conversions.ToBoolean(Operators.NotObject(NewLateBinding.LateGet(record, null, "EOF", new object[0], null, null, null))))
                {
                    var attach = new Attachment();
                    object objAttachment = attach;
                    // FillObjectFromRS takes both values by ref, so the attachment goes in as
                    // object and is cast back afterwards.
                    Utilities.FillObjectFromRS(ref objAttachment, ref record);
                    attach = (Attachment)objAttachment;
                    list.Add(attach);
                    // MoveNext advances the recordset; the loop ends when it reaches EOF.
                    NewLateBinding.LateCall(record, null, "MoveNext", new object[0], null, null, null, true);
                }
            }

            attachments = list.ToArray();
            return attachments;
        }

        /// <summary>
        /// Returns the unzipped bytes of one attachment, or throws LoadException when the id has no
        /// row or the read flag for its entity is not "Y".
        /// </summary>
        public static byte[] GetAttachment(AuthenticationData AuthenticationData, int AttachmentId)
        {
            object session = PersonManager.GetSession(AuthenticationData);
            NewLateBinding.LateIndexSet(session, new object[] { "EntityCode", "Bugs" }, null);
            // The Load runs with EntityCode "Bugs" and "Bugs-Read" forced to "Y". The earlier
            // value is kept in strTemp and restored once a row is found.
            string strTemp = Conversions.ToString(NewLateBinding.LateIndexGet(session, new object[] { "Bugs-Read" }, null));
            NewLateBinding.LateIndexSet(session, new object[] { "Bugs-Read", "Y" }, null);
            var obj = Interaction.CreateObject("lormeTro.Attachments", "");
            string strWhere = string.Format("AttachmentId={0}", AttachmentId);
            object[] args = new object[]
            {
                session,
                strWhere
            };
            bool[] copyBack = new bool[] { true, true };
            object record = NewLateBinding.LateGet(obj, null, "Load", args, new[]
            {
                "Session",
                "Where"
            }, null, copyBack);
            if (copyBack[0]) session = args[0];

            byte[] attach = null;
            if (!Conversions.ToBoolean(NewLateBinding.LateGet(record, null, "EOF", new object[0], null, null, null)))
            {
                NewLateBinding.LateIndexSet(session, new object[] { "Bugs-Read", strTemp }, null);
                object entityCode = NewLateBinding.LateGet(NewLateBinding.LateIndexGet(record, new object[] { "EntityCode" }, null), null, "Value", new object[0], null, null, null);
                // For a "TestSteps" attachment, the session entity becomes "TestSteps" and its
                // read flag is copied from "Tests-Read".
                if (Operators.ConditionalCompareObjectEqual(entityCode, "TestSteps", false))
                {
                    NewLateBinding.LateIndexSet(session, new object[] { "EntityCode", "TestSteps" }, null);
                    NewLateBinding.LateIndexSet(session, new object[] { "TestSteps-Read", NewLateBinding.LateIndexGet(session, new object[] { "Tests-Read" }, null) }, null);
                }
                else
                {
                    NewLateBinding.LateIndexSet(session, new object[] { "EntityCode", entityCode }, null);
                }

                // Read rights come from the session value named after the row's entity code plus
                // "-Read", such as "Bugs-Read"; only "Y" allows the file to be read.
                if (Operators.ConditionalCompareObjectEqual(NewLateBinding.LateIndexGet(session, new object[] { Operators.ConcatenateObject(entityCode, "-Read") }, null), "Y", false))
                {
                    string strFileNameOnly;
                    string strFEDir = RegistryManager.getInformationFromRegistry(Conversions.ToString(NewLateBinding.LateIndexGet(session, new object[] { "AppCode" }, null)), "FEDir", null) + @"\";
                    // Both stored names are HTML-decoded before use, so "&amp;" in a stored name
                    // becomes "&".
                    string strZipFile = System.Web.HttpUtility.HtmlDecode(Conversions.ToString(NewLateBinding.LateGet(NewLateBinding.LateIndexGet(record, new object[] { "FileNameZipped" }, null), null, "Value", new object[0], null, null, null)));
                    strFileNameOnly = System.Web.HttpUtility.HtmlDecode(Conversions.ToString(NewLateBinding.LateGet(NewLateBinding.LateIndexGet(record, new object[] { "FileName" }, null), null, "Value", new object[0], null, null, null)));
                    // The zip path is FEDir plus the stored zip name, and the entry read from it
                    // is the stored FileName.
                    attach = ZipManager.UnzipFile(strFEDir + strZipFile, strFileNameOnly);
                }
                else
                {
                    throw new Exceptions.LoadException($"You have no rights for attachment with id={AttachmentId}");
                }
            }
            else
            {
                // The message is the NotFoundMessage resource, formatted with the word
                // "attachment".
                throw new Exceptions.LoadException(string.Format(MessageStrings.NotFoundMessage, "attachment"));
            }

            return attach;
        }

        public static void Delete(AuthenticationData AuthenticationData, int AttachmentId)
        {
            object session = PersonManager.GetSession(AuthenticationData);
            // Before Delete is called, the session is given the FEDir value read from the registry
            // for its AppCode.
            NewLateBinding.LateIndexSet(session, new object[] { "FEDir", RegistryManager.getInformationFromRegistry(Conversions.ToString(NewLateBinding.LateIndexGet(session, new object[] { "AppCode" }, null)), "FEDir", null) }, null);
            var obj = Interaction.CreateObject("lormeTro.Attachments", "");
            NewLateBinding.LateCall(obj, null, "Delete", new object[] { session, AttachmentId }, new[] { "Session", "AttachmentId" }, null,
                new bool[] { true, true }, true);
        }

        /// <summary>
        /// Updates only the listed fields through Utilities.UpdateEntityFields, using the
        /// "Attachments" entity, the key column "AttachmentId" and the given AppCode, without
        /// creating a session here.
        /// </summary>
        public static void UpdateFields(string AppCode, AttachmentForUpdate Attachment, List<string> FieldsNames)
        {
            Utilities.UpdateEntityFields(AppCode, Attachment, FieldsNames, "Attachments", "AttachmentId", Attachment.AttachmentId);
        }
    }
}
