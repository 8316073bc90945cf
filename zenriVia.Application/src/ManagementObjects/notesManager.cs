/*
 * Adds, reads, updates and deletes notes attached to a main entity record through the
 * lormeTro.Notes COM object. Each method gets a session from PersonManager.GetSession and
 * validates the entity code with Utilities.CheckEntityCode. It writes EntityCode and
 * NotesEntityCode into the session before calling the component. Lookups build a WHERE string from
 * the entity code and ids, and matching rows are copied into Notes objects with
 * Utilities.FillObjectFromRS. GetNote, UpdateNote and DeleteNote first load by both entity code
 * and note id. They throw when nothing matches, so a note is only touched under the entity it
 * belongs to.
 */
using System;
using System.Collections.Generic;
using zenriVia.Application.DataObjects;
using zenriVia.Application.Exceptions;
using Microsoft.VisualBasic;
using zenriVia.Application.My.Resources;

namespace zenriVia.Application.ManagementObjects
{
    public class NotesManager
    {
        /// <summary>
        /// Add a new note
        /// </summary>
        /// <param name="AuthenticationData">Authentication Data</param>
        /// <param name="note">note</param>
        /// <returns>The id of the added record</returns>
        /// <remarks>To be used for standard notes</remarks>
        public static int Add(AuthenticationData AuthenticationData, Notes note)
        {
            dynamic UserSession;
            UserSession = PersonManager.GetSession(AuthenticationData);
            // "defects" in any letter case is mapped to "Bugs" before validation, and other codes
            // pass unchanged. Only Add does this mapping.
            string entityCode = (note.EntityCode.ToLower() == "defects" ? "Bugs" : note.EntityCode);
            Utilities.CheckEntityCode(entityCode);
            UserSession["EntityCode"] = entityCode;
            UserSession["NotesEntityCode"] = entityCode;
            dynamic Notes;
            Notes = Interaction.CreateObject("lormeTro.Notes");
            // Zero keeps the session's own UserId. Any other value overrides UserId in the session
            // object before the component's Add runs.
            if (note.UpdateUserId != 0)
            {
                // we need to be able to add notes with UserId
                UserSession["UserId"] = note.UpdateUserId;
            }
            // The component's return value is converted to int and returned as the new note's id.
            // The literal "Notes" is passed alongside the mapped entity code.
            return Convert.ToInt32(Notes.Add(UserSession, note.FKId, entityCode, "Notes", note.Description, note.OriginalId));
        }

        /// <summary>
        /// Returns the notes list for a main entity
        /// </summary>
        /// <param name="AuthenticationData">Authorization data</param>
        /// <param name="EntityCode">Main entity code</param>
        /// <returns>Notes list</returns>
        public static Notes[] GetNotesList(AuthenticationData AuthenticationData, string EntityCode, int FKId)
        {
            // Validation runs before the session is fetched, so an invalid code fails without any
            // component work.
            Utilities.CheckEntityCode(EntityCode);

            Notes[] functionReturnValue = default(Notes[]);
            dynamic UserSession;

            UserSession = PersonManager.GetSession(AuthenticationData);
            UserSession["EntityCode"] = EntityCode;
            UserSession["NotesEntityCode"] = EntityCode;

            dynamic notesObj;

            notesObj = Interaction.CreateObject("lormeTro.Notes");

            dynamic rsStates;
            // For example, EntityCode "Bugs" and FKId 12 give "EntityCode='Bugs' AND FKId=12". The
            // values are inserted into the condition as they are.
            string whereCondition = string.Format("EntityCode='{0}' AND FKId={1}", EntityCode, FKId);
            List<Notes> notesList = new List<Notes>();

            rsStates = notesObj.Load(UserSession, Where: whereCondition);
            // With no rows the loop is skipped, and the method returns an empty array, never null.
            if (rsStates.RecordCount != 0)
            {
                while (!Convert.ToBoolean(rsStates.EOF))
                {
                    Notes note = new Notes();
                    // FillObjectFromRS takes its target by ref as object, so the note is passed
                    // through an object variable and cast back afterwards.
                    object _noteHelperVar = note;
                    Utilities.FillObjectFromRS(ref _noteHelperVar, ref rsStates);
                    note = (Notes)_noteHelperVar;
                    notesList.Add(note);
                    rsStates.MoveNext();
                }
            }

            functionReturnValue = notesList.ToArray();
            return functionReturnValue;
        }

        /// <summary>
        /// Gets a note based on its key from database
        /// </summary>
        /// <param name="AuthenticationData">Authorization data</param>
        /// <param name="EntityCode">Main entity code</param>
        /// <param name="NoteId">Note Id</param>
        /// <returns>Return the note</returns>
        /// <remarks></remarks>
        public static Notes GetNote(AuthenticationData AuthenticationData, string EntityCode, int NoteId)
        {
            Utilities.CheckEntityCode(EntityCode);

            Notes functionReturnValue = default(Notes);
            dynamic UserSession;

            UserSession = PersonManager.GetSession(AuthenticationData);
            UserSession["EntityCode"] = EntityCode;
            UserSession["NotesEntityCode"] = EntityCode;

            dynamic notesObj;

            notesObj = Interaction.CreateObject("lormeTro.Notes");

            // This part will allow the possibility of using EntityCode field in WHERE execution
            dynamic rsStates;
            string whereCondition;
            Notes note;
            whereCondition = string.Format("EntityCode='{0}' AND NotesId={1}", EntityCode, NoteId);
            rsStates = notesObj.Load(UserSession, Where: whereCondition);
            // Only the current row is copied. When no row matches, a LoadException is thrown using
            // NotFoundMessage formatted with "Note".
            if (!Convert.ToBoolean(rsStates.EOF))
            {
                note = new Notes();
                object _noteHelperVar = note;
                Utilities.FillObjectFromRS(ref _noteHelperVar, ref rsStates);
                note = (Notes)_noteHelperVar;
            }
            else
            {
                throw new LoadException(string.Format(MessageStrings.NotFoundMessage, "Note"));
            }

            functionReturnValue = note;
            return functionReturnValue;
        }

        /// <summary>
        /// Updates a note
        /// </summary>
        /// <param name="AuthenticationData">Authorization data</param>
        /// <param name="note">Note</param>
        /// <returns>Returns the updated note</returns>
        public static Notes UpdateNote(AuthenticationData AuthenticationData, Notes Note)
        {
            Utilities.CheckEntityCode(Note.EntityCode);

            Notes functionReturnValue = default(Notes);
            dynamic UserSession;

            UserSession = PersonManager.GetSession(AuthenticationData);
            // Unlike the other methods, EntityCode is set to "Notes" here, while NotesEntityCode
            // carries the note's main entity.
            UserSession["EntityCode"] = "Notes";
            UserSession["NotesEntityCode"] = Note.EntityCode;

            dynamic rsNotes;
            dynamic notesObj;

            notesObj = Interaction.CreateObject("lormeTro.Notes");

            string whereCondition;
            // For example, NotesId 5 and "Bugs" give "NotesId=5 AND EntityCode='Bugs'". This load
            // only confirms the note exists under that entity.
            whereCondition = string.Format("NotesId={0} AND EntityCode='{1}'", Note.NotesId, Note.EntityCode);
            rsNotes = notesObj.Load(UserSession, Where: whereCondition);
            if (!Convert.ToBoolean(rsNotes.EOF))
            {
                // The editable recordset is fetched by NotesId alone. The earlier load is what
                // ties it to the entity code.
                rsNotes = notesObj.GetForUpdate(UserSession, NotesId: Note.NotesId);
                if (!Convert.ToBoolean(rsNotes.EOF))
                {
                    // The note's values are copied into the editable recordset before Update
                    // writes it.
                    Utilities.FillRSFromObject(rsNotes, Note);
                    // A nonzero UpdateUserId replaces the session's UserId before Update runs, and
                    // zero leaves the session user in place.
                    if (Note.UpdateUserId != 0)
                    {
                        // we need to be able to update notes using UserId
                        UserSession["UserId"] = Note.UpdateUserId;
                    }

                    notesObj.Update(UserSession, rsNotes);

                    // The note is reloaded with the same condition, so the caller gets the stored
                    // state rather than the object it passed in.
                    rsNotes = notesObj.Load(UserSession, Where: whereCondition);
                    Notes note = new Notes();
                    object _noteHelperVar = note;
                    Utilities.FillObjectFromRS(ref _noteHelperVar, ref rsNotes);
                    note = (Notes)_noteHelperVar;
                    functionReturnValue = note;
                }
                else
                {
                    throw new UpdateException("Can't get recordset for update");
                }
            }
            else
            {
                throw new UpdateException("Invalid NotesId or EntityCode");
            }

            return functionReturnValue;
        }

        /// <summary>
        /// Update only a subset of fields of a note.
        /// </summary>
        /// <param name="Notes">The note containing the fields to be updated</param>
        /// <param name="FieldsNames">Fields names to be updated</param>
        /// <remarks></remarks>
        public static void UpdateFields(string AppCode, NotesForUpdate Notes, List<string> FieldsNames)
        {
            // The update is delegated to Utilities.UpdateEntityFields with "Notes" and the key
            // field "NotesId". No session is fetched and no entity code is checked here.
            Utilities.UpdateEntityFields(AppCode, Notes, FieldsNames, "Notes", "NotesId", Notes.NotesId);
        }

        /// <summary>
        /// Delete a note given its NoteId
        /// </summary>
        /// <param name="AuthenticationData">Authorization data</param>
        /// <param name="NoteId">Note Id to delete</param>
        /// <remarks></remarks>
        public static void DeleteNote(AuthenticationData AuthenticationData, string EntityCode, int NoteId)
        {
            Utilities.CheckEntityCode(EntityCode);

            dynamic UserSession;

            UserSession = PersonManager.GetSession(AuthenticationData);
            UserSession["EntityCode"] = EntityCode;
            UserSession["NotesEntityCode"] = EntityCode;

            dynamic Notes;

            Notes = Interaction.CreateObject("lormeTro.Notes");

            // This part will allow the possibility of using EntityCode field in WHERE execution
            dynamic rsStates;
            string whereCondition;
            whereCondition = string.Format("EntityCode='{0}' AND NotesId={1}", EntityCode, NoteId);
            // This load confirms the note belongs to EntityCode, because the Delete call below
            // identifies the note by NotesId only.
            rsStates = Notes.Load(UserSession, Where: whereCondition);
            if (!Convert.ToBoolean(rsStates.EOF))
            {
                Notes.Delete(UserSession, NotesId: NoteId);
            }
            else
            {
                throw new LoadException(string.Format(MessageStrings.NotFoundMessage, "Note"));
            }
        }
    }
}
