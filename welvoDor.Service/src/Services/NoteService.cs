/*
 * Handles adding, reading, listing, updating and deleting notes attached to other records. Every
 * handler first runs through ExecuteRequest, which fills the request context for requests carrying
 * authentication data. Most handlers then set the context's entity info to the note's entity code
 * and FKId before calling the notes manager. Every handler except delete rejects an entity code
 * that resolves to Unknown by throwing. Each handler times itself with a profiler that is finished
 * in a finally block.
 */
using System;
using ServiceStack;
using welvoDor.Host.Security.Interfaces;
using welvoDor.Service.Contracts;
using welvoDor.Service.Entity.DTO.Note;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;
namespace welvoDor.Service.Services
{
    public class NoteService : SecureRequestServiceBase
    {
        /// <summary>
        /// Also given to the base class; kept here so handlers can set the entity info for their
        /// note.
        /// </summary>
        private readonly IContextProvider _contextProvider;
        private readonly INotesManager _notesManager;
        private readonly IPerfLogsManager _perfLogsManager;
        private readonly IDtoMapper _mapper;

        public NoteService(IBasicAuthenticator basicAuthenticator, IContextProvider contextProvider, INotesManager notesManager, IPerfLogsManager perfLogsManager, IDtoMapper mapper)
            : base(basicAuthenticator, contextProvider)
        {
            _contextProvider = contextProvider;
            _notesManager = notesManager;
            _perfLogsManager = perfLogsManager;
            _mapper = mapper;
        }

        public Notes_AddResponse Any(Notes_Add request)
        {
            const string webMethodName = "Notes_Add";

            return ExecuteRequest(request, webMethodName, r =>
            {
                var profiler = new Profiler.Profiler("Service.Notes_Add", r.AuthenticationData, _perfLogsManager);
                profiler.Start();
                try
                {
                    // Only this handler passes the entity code through PrepareEntityCode before
                    // converting it; the others convert the code as sent.
                    var entityCode = EntityCodeUtilities.ToEntityCode(EntityCodeUtilities.PrepareEntityCode(r.Notes.EntityCode));
                    if (entityCode == EntityCode.Unknown) throw new Exception("Invalid entity code");
                    // The context's entity info is set from the request's code and FKId before Add
                    // is called.
                    _contextProvider.SetEntityInfo(entityCode, r.Notes.FKId);

                    // The caller's project id is passed to the mapper as an extra argument
                    // alongside the note data.
                    var note = _mapper.MapFromSoapObject<welvoDor.Service.Entity.DataObjects.Notes, Note>(r.Notes, r.AuthenticationData.ProjId);
                    var retValue = _notesManager.Add(note);
                    return new Notes_AddResponse { Result = retValue.Id };
                }
                finally
                {
                    profiler.Finish();
                }
            });
        }


        public Notes_GetResponse Any(Notes_Get request)
        {
            const string webMethodName = "Notes_Get";

            return ExecuteRequest(request, webMethodName, r =>
            {
                var profiler = new Profiler.Profiler("Service.Notes_Get", r.AuthenticationData, _perfLogsManager);
                profiler.Start();
                try
                {
                    var entityCode = EntityCodeUtilities.ToEntityCode(r.EntityCode);
                    // The request code is checked twice: it must convert to a known entity code,
                    // and it must equal the stored note's code.
                    if (entityCode == EntityCode.Unknown) throw new Exception("Invalid entity code");

                    var note = _notesManager.Get(r.NoteId);
                    // This is an exact, case-sensitive string comparison with the stored note. A
                    // note is returned only when it is asked for under its own entity code, and a
                    // code that converts correctly but is spelt differently is rejected.
                    if (note.EntityCode != r.EntityCode) throw new Exception("Invalid entity code");

                    var retValue = _mapper.MapToSoapObject<Note, welvoDor.Service.Entity.DataObjects.Notes>(note);
                    return new Notes_GetResponse { Result = retValue };
                }
                finally
                {
                    profiler.Finish();
                }
            });
        }


        public Notes_GetListResponse Any(Notes_GetList request)
        {
            const string webMethodName = "Notes_GetList";

            return ExecuteRequest(request, webMethodName, r =>
            {
                var profiler = new Profiler.Profiler("Service.Notes_GetList", r.AuthenticationData, _perfLogsManager);
                profiler.Start();
                try
                {
                    var entityCode = EntityCodeUtilities.ToEntityCode(r.EntityCode);
                    if (entityCode == EntityCode.Unknown) throw new Exception("Invalid entity code");
                    // No filter is passed to GetCollection. The request's entity code and FKId are
                    // placed only in the context, on this line, before that call.
                    _contextProvider.SetEntityInfo(entityCode, r.FKId);

                    // Retrieve notes collection from manager
                    var notes = _notesManager.GetCollection();
                    var mapped = _mapper.MapToSoapObject<Note, welvoDor.Service.Entity.DataObjects.Notes>(notes);
                    return new Notes_GetListResponse { Result = mapped };
                }
                finally
                {
                    profiler.Finish();
                }
            });
        }


        public Notes_UpdateResponse Any(Notes_Update request)
        {
            const string webMethodName = "Notes_Update";

            return ExecuteRequest(request, webMethodName, r =>
            {
                var profiler = new Profiler.Profiler("Service.Notes_Update", r.AuthenticationData, _perfLogsManager);
                profiler.Start();
                try
                {
                    var entityCode = EntityCodeUtilities.ToEntityCode(r.Note.EntityCode);
                    if (entityCode == EntityCode.Unknown) throw new Exception("Invalid entity code");

                    var note = _mapper.MapFromSoapObject<welvoDor.Service.Entity.DataObjects.Notes, Note>(r.Note);
                    // The parent id comes from the mapped note rather than from the request, so
                    // the context matches the note being saved.
                    _contextProvider.SetEntityInfo(entityCode, note.FKId);
                    var retValue = _notesManager.Update(note);
                    // The note returned by Update, not the one that was sent, is mapped back to
                    // the caller.
                    var result = _mapper.MapToSoapObject<Note, welvoDor.Service.Entity.DataObjects.Notes>(retValue);
                    return new Notes_UpdateResponse { Result = result };
                }
                finally
                {
                    profiler.Finish();
                }
            });
        }


        public Notes_DeleteResponse Any(Notes_Delete request)
        {
            const string webMethodName = "Notes_Delete";

            return ExecuteRequest(request, webMethodName, r =>
            {
                var profiler = new Profiler.Profiler("Service.Notes_Delete", r.AuthenticationData, _perfLogsManager);
                profiler.Start();
                try
                {
                    // No entity code is checked on delete; the stored note supplies the code and
                    // parent id for the context.
                    var note = _notesManager.Get(r.NoteId);
                    // When no note is found, the entity info is not set here, and Remove is still
                    // called with the requested id.
                    if (note != null)
                    {
                        _contextProvider.SetEntityInfo(EntityCodeUtilities.ToEntityCode(note.EntityCode), note.FKId);
                    }
                    _notesManager.Remove(r.NoteId);
                    return new Notes_DeleteResponse();
                }
                finally
                {
                    profiler.Finish();
                }
            });
        }
    }
}
