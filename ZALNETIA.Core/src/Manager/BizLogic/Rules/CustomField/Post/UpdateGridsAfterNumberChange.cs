/*
 * Hands the renumbering of a custom field to one repository call. Every input except the user ID
 * is read from the two entities; the user ID comes from the request context.
 */
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.CustomField.Post
{
    /// <summary>
    /// On an update that changes the field number, moves grid settings from the old number to the
    /// new, stamped with the current user.
    /// </summary>
    public class UpdateGridsAfterNumberChange : IBizPostRule<ZALNETIA.Common.Domain.CustomField>
    {
        private readonly ICustomFieldRepository _customFieldRepository;
        private readonly ILorbevelRequestContext _requestContext;

        public UpdateGridsAfterNumberChange(ICustomFieldRepository customFieldRepository, ILorbevelRequestContext requestContext)
        {
            _customFieldRepository = customFieldRepository;
            _requestContext = requestContext;
        }

        public void Process(ZALNETIA.Common.Domain.CustomField newEntity, ZALNETIA.Common.Domain.CustomField oldEntity)
        {
            // Creates and deletes supply only one entity, so they are skipped, since both the old
            // and the new number are needed.
            if (newEntity == null || oldEntity == null)
            {
                return;
            }

            // Saves that keep the same number, such as a caption edit, make no repository call.
            if (newEntity.Number == oldEntity.Number)
            {
                return;
            }

            // Example: renumbering field 3 to 8 calls the move with oldNumber 3 and newNumber 8.
            var newNumber = newEntity.Number;
            var oldNumber = oldEntity.Number;
            var entityCode = newEntity.EntityCode;
            var groupId = newEntity.GroupId;
            var currentUserId = _requestContext.UserId;

            _customFieldRepository.SpMoveCustomFieldGrids(groupId, entityCode, oldNumber, newNumber, currentUserId);
        }
    }
}
