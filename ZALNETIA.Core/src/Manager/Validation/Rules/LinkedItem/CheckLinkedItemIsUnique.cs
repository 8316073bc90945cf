/*
 * Rejects a link whose entity code, id, linked entity code and linked id all match another stored
 * row, by querying the injected repository. An update that keeps all four ends skips the query.
 */
using System;
using System.Linq;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager.Validation.Rules.LinkedItem
{
    /// <summary>
    /// The same two items may be linked only once: an add, or an update that changes either end,
    /// fails when another row already links them in the same direction.
    /// </summary>
    public class CheckLinkedItemIsUnique : ValidationsBase<Common.Domain.LinkedItem>
    {
        private readonly ILinkedItemRepository _linkedItemRepository;

        public CheckLinkedItemIsUnique(ILinkedItemRepository linkedItemRepository)
        {
            _linkedItemRepository = linkedItemRepository;
        }

        public override void Check(Common.Domain.LinkedItem newEntity, Common.Domain.LinkedItem oldEntity)
        {
            if (newEntity == null)
            {
                return;
            }

            // Codes are compared with ==, which is case-sensitive, so an update that only changes
            // the case of a code still runs the query.
            if (oldEntity != null
                && oldEntity.EntityCode == newEntity.EntityCode && oldEntity.FKId == newEntity.FKId
                && oldEntity.LinkedEntityCode == newEntity.LinkedEntityCode && oldEntity.LinkedFkId == newEntity.LinkedFkId)
            {
                return;
            }

            // Copying to locals lets the query expression capture plain values rather than member
            // reads on the entity.
            var id = newEntity.Id;
            var entityCode = newEntity.EntityCode;
            var fkId = newEntity.FKId;
            var linkedEntityCode = newEntity.LinkedEntityCode;
            var linkedFkId = newEntity.LinkedFkId;
            // The Id exclusion keeps an updated row from matching itself. A link stored in the
            // reverse direction (B to A) does not match.
            if (_linkedItemRepository.GetCollection(x => x.EntityCode == entityCode && x.FKId == fkId
                    && x.LinkedEntityCode == linkedEntityCode && x.LinkedFkId == linkedFkId && x.Id != id).Any())
            {
                throw new Exception("These items are already linked.");
            }
        }
    }
}
