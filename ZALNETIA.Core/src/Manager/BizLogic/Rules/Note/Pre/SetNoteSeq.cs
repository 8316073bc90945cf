/*
 * Gives a newly created note the next sequence number among the notes of the same parent record.
 * The parent comes from the request context: its entity code, extended with the list type for
 * requirement clause lists, and its foreign key select the notes whose highest Seq is read from
 * the notes repository and raised by one. Updates pass through untouched.
 */
using System;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.Note.Pre
{
    public class SetNoteSeq : IBizPreRule<ZALNETIA.Common.Domain.Note>
    {
        private readonly ILorbevelRequestContext _context;
        private readonly INotesRepository _notesRepository;

        public SetNoteSeq(ILorbevelRequestContext context, INotesRepository notesRepository)
        {
            _context = context;
            _notesRepository = notesRepository;
        }

        public ZALNETIA.Common.Domain.Note Process(ZALNETIA.Common.Domain.Note newEntity, ZALNETIA.Common.Domain.Note oldEntity)
        {
            if (newEntity == null)
            {
                return null;
            }

            // Call on post only
            if (oldEntity != null)
            {
                return newEntity;
            }

            BizRulesHelper.CheckEntityCodeEquality(_context, newEntity);

            // A missing foreign key stops the save with an exception, because the numbering is
            // scoped to one parent id.
            if (!_context.FKId.HasValue)
            {
                throw new Exception("The parent entity ID should be known.");
            }
            var fkId = _context.FKId.Value;

            //In case of RequirementClauses we need to add ListType to EntityCode field in Notes table
            string entityCodeStr;
            // Requirement clause lists are numbered per list type. A ListTypeCode of "A" yields
            // the list's entity code followed by "-A", so each type keeps its own sequence, and a
            // blank ListTypeCode is rejected.
            if (_context.EntityCode == EntityCode.RequirementClausesList)
            {
                if (string.IsNullOrWhiteSpace(_context.ListTypeCode))
                {
                    throw new ArgumentException("ListTypeCode is missing in the request context.", "ListTypeCode");
                }
                entityCodeStr = EntityCode.RequirementClausesList + "-" + _context.ListTypeCode;
            }
            else
            {
                entityCodeStr = _context.EntityCode.ToString();
            }

            // Set max sequence + 1
            var maxSeq = _notesRepository.Max(
                a => a.Seq,
                a => a.EntityCode == entityCodeStr &&
                     a.FKId == fkId
            );
            newEntity.Seq = maxSeq + 1;

            return newEntity;
        }
    }
}
