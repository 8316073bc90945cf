/*
 * Wraps the base note CRUD so that each note leaving this repository has its edit and delete flags
 * set from the current request context. This covers `Get`, `Add`, `Update`, and both collection
 * reads, each of which calls the base first and then applies the flags. `AddNote` instead goes
 * straight to a stored procedure and returns nothing, so it applies no flags.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Exceptions;
using ZALNETIA.Common.Extensions;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Repository.Entity.DbModels;
using ZALNETIA.Core.Repository.StoredProcedures;
using ServiceStack.OrmLite;
using ZALNETIA.Core.Contracts.Caching;

namespace ZALNETIA.Core.Repository.Repositories
{
    public class NotesRepository : DataRepositoryBaseWithIntIdWithMapping<Note, ViewNote, TableNote>, INotesRepository
    {
        private readonly IConnectionProvider _connectionProvider;
        /// <summary>
        /// Supplies the current user id and the security-admin status used to grant edit and delete
        /// rights.
        /// </summary>
        private readonly ILorbevelRequestContext _lorbevelRequestContext;

        public NotesRepository(IConnectionProvider connectionProvider, IDomainMapper mapper,
            ILorbevelRequestContext lorbevelRequestContext, IQacRepositoryCache qacRepositoryCache) : base(connectionProvider, mapper, qacRepositoryCache)
        {
            _connectionProvider = connectionProvider;
            _lorbevelRequestContext = lorbevelRequestContext;
        }

        /// <summary>
        /// With the default `originalId` of 0, zero is passed to the procedure. Nothing is read
        /// back from the procedure.
        /// </summary>
        public void AddNote(int fkId, string entityCode, string notesTypeCode, string description, int updateUserId, int originalId = 0)
        {
            using (var connection = _connectionProvider.GetWriteConnection())
            {
                StoredProcedures.StoredProcedures.SpAddNotes(connection, fkId, entityCode, notesTypeCode, description,
                        updateUserId, originalId)
                    .DbCommand.ExecuteNonQuery();
            }
        }

        public override Note Get(int entityId)
        {
            var note = base.Get(entityId);

            SetAccessToEditAndDeleteOfNote(note);

            return note;
        }

        public override Note Add(Note entity)
        {
            var note = base.Add(entity);

            SetAccessToEditAndDeleteOfNote(note);

            return note;
        }

        public override Note Update(Note entity)
        {
            var note = base.Update(entity);

            SetAccessToEditAndDeleteOfNote(note);

            return note;
        }

        public override IEnumerable<Note> GetCollection(Expression<System.Func<Note, bool>> query = null,
            IPagingParams paging = null, IEnumerable<ISortingParams<Note>> sorting = null,
            IEnumerable<IFieldParam<Note>> selectFields = null)
        {
            // Flags are applied after the base query, so filtering, paging and sorting are
            // unaffected by them.
            var notes = base.GetCollection(query, paging, sorting, selectFields);

            if (notes.Any())
            {
                foreach (var note in notes)
                {
                    SetAccessToEditAndDeleteOfNote(note);
                }
            }

            return notes;
        }

        public override IEnumerable<Note> GetCollectionWithWhereString(string customWhere)
        {
            // The custom where string is handed to the base unchanged; only the returned notes are
            // post-processed.
            var notes = base.GetCollectionWithWhereString(customWhere);

            if (notes.Any())
            {
                foreach (var note in notes)
                {
                    SetAccessToEditAndDeleteOfNote(note);
                }
            }

            return notes;
        }

        /// <summary>
        /// This only ever sets both flags to true and never sets them to false, so a note that does
        /// not qualify keeps whatever values mapping gave it. Take current user 5, who is not an
        /// admin: a note with `UpdateUserId` 5 gets both flags true, while one with `UpdateUserId`
        /// 7 is left as mapped.
        /// </summary>
        private void SetAccessToEditAndDeleteOfNote(Note note)
        {
            // Guards against a null note coming back from the base.
            if (note == null)
                return;

            if (_lorbevelRequestContext.IsSecurityAdmin || note.UpdateUserId == _lorbevelRequestContext.UserId)
            {
                note.AllowDelete = true;
                note.AllowEdit = true;
            }
        }
    }
}
