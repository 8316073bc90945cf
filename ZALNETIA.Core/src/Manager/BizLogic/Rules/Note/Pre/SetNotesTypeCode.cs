/*
 * Sets NotesTypeCode to "Notes" on every non-null note passed to this pre-save rule, on both
 * create and update. Before that, the note and the request context are passed to
 * BizRulesHelper.CheckEntityCodeEquality.
 */
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.Note.Pre
{
    public class SetNotesTypeCode : IBizPreRule<ZALNETIA.Common.Domain.Note>
    {
        private readonly ILorbevelRequestContext _context;

        public SetNotesTypeCode(ILorbevelRequestContext context)
        {
            _context = context;
        }

        public ZALNETIA.Common.Domain.Note Process(ZALNETIA.Common.Domain.Note newEntity, ZALNETIA.Common.Domain.Note oldEntity)
        {
            if (newEntity != null)
            {
                BizRulesHelper.CheckEntityCodeEquality(_context, newEntity);
                newEntity.NotesTypeCode = "Notes";
            }

            return newEntity;
        }
    }
}
