/*
 * Handles note requests for ten request families (defect, release, requirement, test, test set,
 * test configuration, test schedule, test host, project task and list). Each verb has one overload
 * per family, and each runs its work in a lambda handed to the base class's ExecuteRequest. Reads
 * go to GetAllNotes or GetNote. Posts map the request to a domain Note and call AddNote. Patches
 * and deletes first load the stored note by NoteId and throw when it is absent. Every path that
 * returns a note runs the mapped response through the Unicode helper's Decode, and only list posts
 * read the request context.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using ZALNETIA.Core.Contracts.Business;
using ralbeRio.Service.Contracts;
using ZALNETIA.Common.Extensions;
using ralbeRio.Service.Entity.UI.Note.Defect;
using ralbeRio.Service.Entity.UI.Note.Release;
using ralbeRio.Service.Entity.UI.Note.Requirement;
using ralbeRio.Service.Entity.UI.Note.Test;
using ralbeRio.Service.Entity.UI.Note.TestSet;
using ralbeRio.Service.Entity.UI.Note.TestConfiguration;
using ralbeRio.Service.Entity.UI.Note.TestSchedule;
using ralbeRio.Service.Entity.UI.Note.TestHost;
using ralbeRio.Service.Entity.UI.Note.ProjectTask;
using ralbeRio.Service.Entity.UI.Note.List;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Manager;

namespace ralbeRio.Service.UI
{
    /// <summary>
    /// Within each verb the overloads differ only in the request type they accept and in the
    /// generic argument given to the mapper. The one exception is the list post, which also stamps
    /// an entity code.
    /// </summary>
    public class NoteService : SecureRequestServiceBase
    {

        /// <summary>
        /// Used in both directions: MapFromRequest turns request DTOs into domain Note objects, and
        /// MapToResponse turns domain notes into NoteResponse objects.
        /// </summary>
        private readonly IDtoMapper _mapper;
        /// <summary>
        /// The only data store this class touches. Get, GetCollection, Add, Update and Remove are
        /// the calls made on it.
        /// </summary>
        private readonly INotesManager _notesManager;
        /// <summary>
        /// Decode is called on every NoteResponse after mapping and before it is returned, so it
        /// works on the outgoing response object and not on the stored note.
        /// </summary>
        private readonly IUnicodeHelper _unicodeHelper;
        /// <summary>
        /// Read only by GetAllNotes, to build the DateCreated ordering.
        /// </summary>
        private readonly ZALNETIA.Common.Contracts.ISortingParamsFactory _sortingParamsFactory;
        /// <summary>
        /// The same instance is also handed to the base constructor. In this class it is read only
        /// for ListTypeCode when a list note is posted.
        /// </summary>
        private readonly ZALNETIA.Common.Contracts.ILorbevelRequestContext _requestContext;
        private readonly IListManagerEntityManager _listManagerEntityManager;

        /// <summary>
        /// The security provider, notification send context, service cache and caching context go
        /// straight to the base constructor and are not kept here. requestContext is both passed on
        /// and stored.
        /// </summary>
        public NoteService(ISecurityByRequestProvider securityByRequestProvider,
            IDtoMapper mapper,
            INotesManager notesManager,
            IListManagerEntityManager listManagerEntityManager,
            ZALNETIA.Common.Contracts.ILorbevelRequestContext requestContext,
            ZALNETIA.Core.Contracts.Business.INotificationSendContext notificationSendContext,
            IUnicodeHelper unicodeHelper,
            ZALNETIA.Common.Contracts.ISortingParamsFactory sortingParamsFactory,
            IQacServiceCache qacServiceCache,
            ICachingContext cachingContext)
            : base(securityByRequestProvider, requestContext, notificationSendContext, qacServiceCache, cachingContext)
        {
            _mapper = mapper;
            _notesManager = notesManager;
            _listManagerEntityManager = listManagerEntityManager;
            _unicodeHelper = unicodeHelper;
            _sortingParamsFactory = sortingParamsFactory;
            _requestContext = requestContext;
        }

        #region GET

        public Entity.UI.Note.ResponseNoteCollection Get(DefectNoteGetRequest request)
        {
            // The lambda does not read r, and GetAllNotes takes no arguments. So every collection
            // overload in this region builds its result the same way: one collection of notes
            // ordered by DateCreated.
            return ExecuteRequest(request, r => GetAllNotes());
        }

        public Entity.UI.Note.ResponseNoteCollection Get(ReleaseNoteGetRequest request)
        {
            // Same body as the defect overload; only the request type differs.
            return ExecuteRequest(request, r => GetAllNotes());
        }

        public Entity.UI.Note.ResponseNoteCollection Get(RequirementNoteGetRequest request)
        {
            return ExecuteRequest(request, r => GetAllNotes());
        }

        public Entity.UI.Note.ResponseNoteCollection Get(TestNoteGetRequest request)
        {
            return ExecuteRequest(request, r => GetAllNotes());
        }

        public Entity.UI.Note.ResponseNoteCollection Get(TestSetNoteGetRequest request)
        {

            // The request type picks this overload, but the collection is built exactly as for the
            // other entity types.
            return ExecuteRequest(request, r => GetAllNotes());
        }

        public Entity.UI.Note.ResponseNoteCollection Get(TestConfigurationNoteGetRequest request)
        {
            return ExecuteRequest(request, r => GetAllNotes());
        }

        public Entity.UI.Note.ResponseNoteCollection Get(TestScheduleNoteGetRequest request)
        {
            return ExecuteRequest(request, r => GetAllNotes());
        }

        public Entity.UI.Note.ResponseNoteCollection Get(TestHostNoteGetRequest request)
        {
            return ExecuteRequest(request, r => GetAllNotes());
        }

        public Entity.UI.Note.ResponseNoteCollection Get(ProjectTaskNoteGetRequest request)
        {
            return ExecuteRequest(request, r => GetAllNotes());
        }

        public Entity.UI.Note.ResponseNoteCollection Get(ListNoteGetRequest request)
        {
            // Unlike the list post, the list collection read does not consult ListTypeCode.
            return ExecuteRequest(request, r => GetAllNotes());
        }

        public Entity.UI.Note.NoteResponse Get(DefectNoteGetByIdRequest request)
        {
            // Lookup, mapping and decoding all happen in GetNote. This overload only takes NoteId
            // off the request and passes it along.
            return ExecuteRequest(request, r => GetNote(r.NoteId));
        }

        public Entity.UI.Note.NoteResponse Get(ReleaseNoteGetByIdRequest request)
        {
            return ExecuteRequest(request, r => GetNote(r.NoteId));
        }

        public Entity.UI.Note.NoteResponse Get(RequirementNoteGetByIdRequest request)
        {
            return ExecuteRequest(request, r => GetNote(r.NoteId));
        }

        public Entity.UI.Note.NoteResponse Get(TestNoteGetByIdRequest request)
        {
            return ExecuteRequest(request, r => GetNote(r.NoteId));
        }

        public Entity.UI.Note.NoteResponse Get(TestSetNoteGetByIdRequest request)
        {

            // Identical to the other by-ID overloads apart from the request type.
            return ExecuteRequest(request, r => GetNote(r.NoteId));
        }

        public Entity.UI.Note.NoteResponse Get(TestConfigurationNoteGetByIdRequest request)
        {
            return ExecuteRequest(request, r => GetNote(r.NoteId));
        }

        public Entity.UI.Note.NoteResponse Get(TestScheduleNoteGetByIdRequest request)
        {
            return ExecuteRequest(request, r => GetNote(r.NoteId));
        }

        public Entity.UI.Note.NoteResponse Get(TestHostNoteGetByIdRequest request)
        {
            return ExecuteRequest(request, r => GetNote(r.NoteId));
        }

        public Entity.UI.Note.NoteResponse Get(ProjectTaskNoteGetByIdRequest request)
        {
            return ExecuteRequest(request, r => GetNote(r.NoteId));
        }

        public Entity.UI.Note.NoteResponse Get(ListNoteGetByIdRequest request)
        {
            // The list by-ID read, like the list collection read, ignores the request context and
            // uses NoteId alone.
            return ExecuteRequest(request, r => GetNote(r.NoteId));
        }
        #endregion


        #region POST

        public Entity.UI.Note.NoteResponse Post(DefectNotePostRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                // The one-argument MapFromRequest builds a fresh domain Note from the request.
                // AddNote then resets OriginalId before the manager saves it.
                var noteForAdded = _mapper.MapFromRequest<ZALNETIA.Common.Domain.Note, DefectNotePostRequest>(r);
                // The response comes from the note the manager returns, not from the mapped input.
                return AddNote(noteForAdded);
            });
        }

        public Entity.UI.Note.NoteResponse Post(ReleaseNotePostRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                var noteForAdded = _mapper.MapFromRequest<ZALNETIA.Common.Domain.Note, ReleaseNotePostRequest>(r);
                return AddNote(noteForAdded);
            });
        }

        public Entity.UI.Note.NoteResponse Post(RequirementNotePostRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                var noteForAdded = _mapper.MapFromRequest<ZALNETIA.Common.Domain.Note, RequirementNotePostRequest>(r);
                return AddNote(noteForAdded);
            });
        }

        public Entity.UI.Note.NoteResponse Post(TestNotePostRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                // Same flow as the defect post: map the request, then add and return the decoded
                // response.
                var noteForAdded = _mapper.MapFromRequest<ZALNETIA.Common.Domain.Note, TestNotePostRequest>(r);
                return AddNote(noteForAdded);
            });
        }

        public Entity.UI.Note.NoteResponse Post(TestSetNotePostRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                var noteForAdded = _mapper.MapFromRequest<ZALNETIA.Common.Domain.Note, TestSetNotePostRequest>(r);
                return AddNote(noteForAdded);
            });
        }

        public Entity.UI.Note.NoteResponse Post(TestConfigurationNotePostRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                var noteForAdded = _mapper.MapFromRequest<ZALNETIA.Common.Domain.Note, TestConfigurationNotePostRequest>(r);
                return AddNote(noteForAdded);
            });
        }

        public Entity.UI.Note.NoteResponse Post(TestScheduleNotePostRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                var noteForAdded = _mapper.MapFromRequest<ZALNETIA.Common.Domain.Note, TestScheduleNotePostRequest>(r);
                return AddNote(noteForAdded);
            });
        }

        public Entity.UI.Note.NoteResponse Post(TestHostNotePostRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                // No entity code is set here, so the note carries whatever the mapper produced
                // from the request.
                var noteForAdded = _mapper.MapFromRequest<ZALNETIA.Common.Domain.Note, TestHostNotePostRequest>(r);
                return AddNote(noteForAdded);
            });
        }

        public Entity.UI.Note.NoteResponse Post(ProjectTaskNotePostRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                var noteForAdded = _mapper.MapFromRequest<ZALNETIA.Common.Domain.Note, ProjectTaskNotePostRequest>(r);
                return AddNote(noteForAdded);
            });
        }

        public Entity.UI.Note.NoteResponse Post(ListNotePostRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                var noteForAdded = _mapper.MapFromRequest<ZALNETIA.Common.Domain.Note, ListNotePostRequest>(r);
                // List notes get an entity code built from the current request context rather than
                // from the request body. For example, a ListTypeCode of Risk gives Lists-Risk. The
                // assignment follows the mapping, so it overrides any EntityCode the mapper set.
                noteForAdded.EntityCode = "Lists-" + _requestContext.ListTypeCode;

                // The stamped code is in place before AddNote hands the note to the manager.
                return AddNote(noteForAdded);
            });
        }
        #endregion


        #region PATCH

        public Entity.UI.Note.NoteResponse Patch(DefectNotePatchRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                // Loading first means the mapper overlays the request onto the stored note. A
                // missing ID also ends the request before anything is mapped or saved.
                var noteForUpdate = FindNoteInDatabase(r.NoteId);
                if (noteForUpdate == null)
                {
                    // A plain Exception with a formatted message. For NoteId 42 it reads "The
                    // entity", then the name from EntityExtension.GetEntityName for Note, then
                    // "with the ID 42 was not found."
                    throw new Exception(string.Format("The entity {0} with the ID {1} was not found.", EntityExtension.GetEntityName<ZALNETIA.Common.Domain.Note>(), r.NoteId));
                }
                // The two-argument overload gets the loaded note as its destination. Its return
                // value replaces noteForUpdate, and that object is what UpdateNote saves.
                noteForUpdate = _mapper.MapFromRequest<ZALNETIA.Common.Domain.Note, DefectNotePatchRequest>(r, noteForUpdate);
                // UpdateNote returns the decoded response built from the manager's result.
                return UpdateNote(noteForUpdate);
            });
        }

        public Entity.UI.Note.NoteResponse Patch(ReleaseNotePatchRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                // Same load, not-found check, overlay and update sequence as the defect patch.
                var noteForUpdate = FindNoteInDatabase(r.NoteId);
                if (noteForUpdate == null)
                {
                    throw new Exception(string.Format("The entity {0} with the ID {1} was not found.", EntityExtension.GetEntityName<ZALNETIA.Common.Domain.Note>(), r.NoteId));
                }
                noteForUpdate = _mapper.MapFromRequest<ZALNETIA.Common.Domain.Note, ReleaseNotePatchRequest>(r, noteForUpdate);
                return UpdateNote(noteForUpdate);
            });
        }

        public Entity.UI.Note.NoteResponse Patch(RequirementNotePatchRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                var noteForUpdate = FindNoteInDatabase(r.NoteId);
                if (noteForUpdate == null)
                {
                    throw new Exception(string.Format("The entity {0} with the ID {1} was not found.", EntityExtension.GetEntityName<ZALNETIA.Common.Domain.Note>(), r.NoteId));
                }
                noteForUpdate = _mapper.MapFromRequest<ZALNETIA.Common.Domain.Note, RequirementNotePatchRequest>(r, noteForUpdate);
                return UpdateNote(noteForUpdate);
            });
        }

        public Entity.UI.Note.NoteResponse Patch(TestNotePatchRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                var noteForUpdate = FindNoteInDatabase(r.NoteId);
                if (noteForUpdate == null)
                {
                    // The not-found message is built the same way in every patch and delete
                    // overload, so all of them report a missing note identically.
                    throw new Exception(string.Format("The entity {0} with the ID {1} was not found.", EntityExtension.GetEntityName<ZALNETIA.Common.Domain.Note>(), r.NoteId));
                }
                noteForUpdate = _mapper.MapFromRequest<ZALNETIA.Common.Domain.Note, TestNotePatchRequest>(r, noteForUpdate);
                return UpdateNote(noteForUpdate);
            });
        }

        public Entity.UI.Note.NoteResponse Patch(TestSetNotePatchRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                var noteForUpdate = FindNoteInDatabase(r.NoteId);
                if (noteForUpdate == null)
                {
                    throw new Exception(string.Format("The entity {0} with the ID {1} was not found.", EntityExtension.GetEntityName<ZALNETIA.Common.Domain.Note>(), r.NoteId));
                }
                noteForUpdate = _mapper.MapFromRequest<ZALNETIA.Common.Domain.Note, TestSetNotePatchRequest>(r, noteForUpdate);
                return UpdateNote(noteForUpdate);
            });
        }

        public Entity.UI.Note.NoteResponse Patch(TestConfigurationNotePatchRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                var noteForUpdate = FindNoteInDatabase(r.NoteId);
                if (noteForUpdate == null)
                {
                    throw new Exception(string.Format("The entity {0} with the ID {1} was not found.", EntityExtension.GetEntityName<ZALNETIA.Common.Domain.Note>(), r.NoteId));
                }
                // The overlay uses the loaded note as its destination, as in the other patches.
                noteForUpdate = _mapper.MapFromRequest<ZALNETIA.Common.Domain.Note, TestConfigurationNotePatchRequest>(r, noteForUpdate);
                return UpdateNote(noteForUpdate);
            });
        }

        public Entity.UI.Note.NoteResponse Patch(TestScheduleNotePatchRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                var noteForUpdate = FindNoteInDatabase(r.NoteId);
                if (noteForUpdate == null)
                {
                    throw new Exception(string.Format("The entity {0} with the ID {1} was not found.", EntityExtension.GetEntityName<ZALNETIA.Common.Domain.Note>(), r.NoteId));
                }
                noteForUpdate = _mapper.MapFromRequest<ZALNETIA.Common.Domain.Note, TestScheduleNotePatchRequest>(r, noteForUpdate);
                return UpdateNote(noteForUpdate);
            });
        }

        public Entity.UI.Note.NoteResponse Patch(TestHostNotePatchRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                var noteForUpdate = FindNoteInDatabase(r.NoteId);
                if (noteForUpdate == null)
                {
                    throw new Exception(string.Format("The entity {0} with the ID {1} was not found.", EntityExtension.GetEntityName<ZALNETIA.Common.Domain.Note>(), r.NoteId));
                }
                noteForUpdate = _mapper.MapFromRequest<ZALNETIA.Common.Domain.Note, TestHostNotePatchRequest>(r, noteForUpdate);
                return UpdateNote(noteForUpdate);
            });
        }

        public Entity.UI.Note.NoteResponse Patch(ProjectTaskNotePatchRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                var noteForUpdate = FindNoteInDatabase(r.NoteId);
                if (noteForUpdate == null)
                {
                    throw new Exception(string.Format("The entity {0} with the ID {1} was not found.", EntityExtension.GetEntityName<ZALNETIA.Common.Domain.Note>(), r.NoteId));
                }
                // Order matters here too: the lookup must come before the overlay, or the mapper
                // would get a null destination.
                noteForUpdate = _mapper.MapFromRequest<ZALNETIA.Common.Domain.Note, ProjectTaskNotePatchRequest>(r, noteForUpdate);
                return UpdateNote(noteForUpdate);
            });
        }

        public Entity.UI.Note.NoteResponse Patch(ListNotePatchRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                var noteForUpdate = FindNoteInDatabase(r.NoteId);
                if (noteForUpdate == null)
                {
                    throw new Exception(string.Format("The entity {0} with the ID {1} was not found.", EntityExtension.GetEntityName<ZALNETIA.Common.Domain.Note>(), r.NoteId));
                }
                // List patches get no extra entity-code stamp, unlike list posts. The code stays
                // whatever the stored note and the mapping leave.
                noteForUpdate = _mapper.MapFromRequest<ZALNETIA.Common.Domain.Note, ListNotePatchRequest>(r, noteForUpdate);
                return UpdateNote(noteForUpdate);
            });
        }
        #endregion


        #region DELETE

        public void Delete(DefectNoteDeleteRequest request)
        {
            ExecuteRequest(request, r =>
            {
                // The note is loaded only to prove it exists. A missing ID throws the same
                // not-found exception as Patch, and Remove is never reached.
                var noteInDb = FindNoteInDatabase(r.NoteId);
                if (noteInDb == null)
                {
                    throw new Exception(string.Format("The entity {0} with the ID {1} was not found.", EntityExtension.GetEntityName<ZALNETIA.Common.Domain.Note>(), r.NoteId));
                }
                // Removal uses the Id of the loaded note, the record Get returned for r.NoteId.
                // Nothing is returned, so a caller sees success only as the absence of an
                // exception.
                _notesManager.Remove(noteInDb.Id);
            });
        }

        public void Delete(ReleaseNoteDeleteRequest request)
        {
            ExecuteRequest(request, r =>
            {
                var noteInDb = FindNoteInDatabase(r.NoteId);
                if (noteInDb == null)
                {
                    throw new Exception(string.Format("The entity {0} with the ID {1} was not found.", EntityExtension.GetEntityName<ZALNETIA.Common.Domain.Note>(), r.NoteId));
                }
                // Same check-then-remove sequence as the defect delete.
                _notesManager.Remove(noteInDb.Id);
            });
        }

        public void Delete(RequirementNoteDeleteRequest request)
        {
            ExecuteRequest(request, r =>
            {
                var noteInDb = FindNoteInDatabase(r.NoteId);
                if (noteInDb == null)
                {
                    throw new Exception(string.Format("The entity {0} with the ID {1} was not found.", EntityExtension.GetEntityName<ZALNETIA.Common.Domain.Note>(), r.NoteId));
                }
                _notesManager.Remove(noteInDb.Id);
            });
        }

        public void Delete(TestNoteDeleteRequest request)
        {
            ExecuteRequest(request, r =>
            {
                var noteInDb = FindNoteInDatabase(r.NoteId);
                if (noteInDb == null)
                {
                    throw new Exception(string.Format("The entity {0} with the ID {1} was not found.", EntityExtension.GetEntityName<ZALNETIA.Common.Domain.Note>(), r.NoteId));
                }
                _notesManager.Remove(noteInDb.Id);
            });
        }

        public void Delete(TestSetNoteDeleteRequest request)
        {
            ExecuteRequest(request, r =>
            {
                var noteInDb = FindNoteInDatabase(r.NoteId);
                if (noteInDb == null)
                {
                    throw new Exception(string.Format("The entity {0} with the ID {1} was not found.", EntityExtension.GetEntityName<ZALNETIA.Common.Domain.Note>(), r.NoteId));
                }
                _notesManager.Remove(noteInDb.Id);
            });
        }

        public void Delete(TestConfigurationNoteDeleteRequest request)
        {
            ExecuteRequest(request, r =>
            {
                var noteInDb = FindNoteInDatabase(r.NoteId);
                if (noteInDb == null)
                {
                    throw new Exception(string.Format("The entity {0} with the ID {1} was not found.", EntityExtension.GetEntityName<ZALNETIA.Common.Domain.Note>(), r.NoteId));
                }
                // The existence check and the removal are two separate manager calls made in
                // sequence.
                _notesManager.Remove(noteInDb.Id);
            });
        }

        public void Delete(TestScheduleNoteDeleteRequest request)
        {
            ExecuteRequest(request, r =>
            {
                var noteInDb = FindNoteInDatabase(r.NoteId);
                if (noteInDb == null)
                {
                    throw new Exception(string.Format("The entity {0} with the ID {1} was not found.", EntityExtension.GetEntityName<ZALNETIA.Common.Domain.Note>(), r.NoteId));
                }
                _notesManager.Remove(noteInDb.Id);
            });
        }

        public void Delete(TestHostNoteDeleteRequest request)
        {
            ExecuteRequest(request, r =>
            {
                var noteInDb = FindNoteInDatabase(r.NoteId);
                if (noteInDb == null)
                {
                    throw new Exception(string.Format("The entity {0} with the ID {1} was not found.", EntityExtension.GetEntityName<ZALNETIA.Common.Domain.Note>(), r.NoteId));
                }
                _notesManager.Remove(noteInDb.Id);
            });
        }

        public void Delete(ProjectTaskNoteDeleteRequest request)
        {
            ExecuteRequest(request, r =>
            {
                var noteInDb = FindNoteInDatabase(r.NoteId);
                if (noteInDb == null)
                {
                    throw new Exception(string.Format("The entity {0} with the ID {1} was not found.", EntityExtension.GetEntityName<ZALNETIA.Common.Domain.Note>(), r.NoteId));
                }
                _notesManager.Remove(noteInDb.Id);
            });
        }

        public void Delete(ListNoteDeleteRequest request)
        {
            ExecuteRequest(request, r =>
            {
                var noteInDb = FindNoteInDatabase(r.NoteId);
                if (noteInDb == null)
                {
                    throw new Exception(string.Format("The entity {0} with the ID {1} was not found.", EntityExtension.GetEntityName<ZALNETIA.Common.Domain.Note>(), r.NoteId));
                }
                // Closes the list delete, which follows the same check-then-remove sequence as
                // every other delete overload.
                _notesManager.Remove(noteInDb.Id);
            });

        }
        #endregion


        /// <summary>
        /// Thin wrapper over the manager's Get. Patch and Delete treat a null result as not found.
        /// </summary>
        private ZALNETIA.Common.Domain.Note FindNoteInDatabase(int noteId)
        {
            return _notesManager.Get(noteId);
        }

        private Entity.UI.Note.ResponseNoteCollection GetAllNotes()
        {
            // Ordering is by DateCreated, with false passed as the factory's second argument.
            var sortingParams = _sortingParamsFactory.CreateSortingParams<ZALNETIA.Common.Domain.Note>(n => n.DateCreated, false);

            // null is passed as the manager's first argument. ToList runs the query once so its
            // Count can be handed to the mapper and the same list mapped without enumerating
            // again.
            var queryResult = _notesManager.GetCollection(null, sortingParams).ToList();

            // The count of the materialized list is the third argument and null the second. The
            // returned object carries Metadata and Results, both of which are copied below.
            var result = _mapper.MapToResponse<Entity.UI.Note.NoteResponse, ZALNETIA.Common.Domain.Note>(queryResult, null, queryResult.Count);

            foreach (var n in result.Results)
            {
                // Decode's return value is not used, so it changes each response in place. With an
                // empty list the loop does nothing and an empty collection goes back.
                _unicodeHelper.Decode(n);
            }

            // Results is copied with ToList, so the returned collection holds a concrete List
            // whatever sequence type the mapper produced. The mapper's Metadata is passed through
            // unchanged.
            var responseResult = new Entity.UI.Note.ResponseNoteCollection
            {
                Metadata = result.Metadata,
                Results = result.Results.ToList()
            };

            return responseResult;
        }

        private Entity.UI.Note.NoteResponse GetNote(int noteId)
        {
            // The ID goes straight to the manager; this helper does not check for a missing note
            // itself.
            var note = _notesManager.Get(noteId);
            var responseNote = _mapper.MapToResponse<Entity.UI.Note.NoteResponse, ZALNETIA.Common.Domain.Note>(note);
            // Decoding runs on the mapped response, matching the order used by the add, update and
            // collection paths.
            _unicodeHelper.Decode(responseNote);
            return responseNote;
        }

        private Entity.UI.Note.NoteResponse AddNote(ZALNETIA.Common.Domain.Note noteForAdded)
        {
            // OriginalId is forced to 0 on every add. This overwrites any value the request
            // mapping produced before the manager sees the note.
            noteForAdded.OriginalId = 0;
            // The manager's returned note is what gets mapped, so the response reflects the
            // manager's result rather than the submitted object.
            var responseNote = _notesManager.Add(noteForAdded);
            var noteAdded = _mapper.MapToResponse<Entity.UI.Note.NoteResponse, ZALNETIA.Common.Domain.Note>(responseNote);
            _unicodeHelper.Decode(noteAdded);
            return noteAdded;
        }

        private Entity.UI.Note.NoteResponse UpdateNote(ZALNETIA.Common.Domain.Note noteForUpdate)
        {
            // As in AddNote, the manager's return value is what gets mapped and decoded, not the
            // object passed in.
            var responseNote = _notesManager.Update(noteForUpdate);
            var noteUpdated = _mapper.MapToResponse<Entity.UI.Note.NoteResponse, ZALNETIA.Common.Domain.Note>(responseNote);
            _unicodeHelper.Decode(noteUpdated);
            return noteUpdated;
        }
    }
}
