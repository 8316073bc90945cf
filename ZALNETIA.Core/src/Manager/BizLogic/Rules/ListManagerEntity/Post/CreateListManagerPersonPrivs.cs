/*
 * On create only, adds one privilege row that gives the current request's user add, update, delete
 * and read rights on the new list's entity code, within the request's project.
 */
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Security;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.ListManagerEntity.Post
{
    /// <summary>
    /// Post rule that grants the creating user full rights on the new list within the current
    /// project.
    /// </summary>
    public class CreateListManagerPersonPrivs : IBizPostRule<ZALNETIA.Common.Domain.ListManagerEntity>
    {
        private readonly IPersonPrivsRepository _personPrivsRepository;
        /// <summary>
        /// Supplies the user and project ids the row is keyed on, and the same user again as
        /// UpdateUserId.
        /// </summary>
        private readonly ILorbevelRequestContext _requestContext;

        public CreateListManagerPersonPrivs(IPersonPrivsRepository personPrivsRepository, ILorbevelRequestContext requestContext)
        {
            _personPrivsRepository = personPrivsRepository;
            _requestContext = requestContext;
        }

        public void Process(ZALNETIA.Common.Domain.ListManagerEntity newEntity, ZALNETIA.Common.Domain.ListManagerEntity oldEntity)
        {
            // Edits (old entity present) and deletes (new entity null) return without adding
            // anything.
            if (newEntity == null || oldEntity != null)
            {
                return;
            }
            // EntityCode takes the same "Lists-{ListTypeCode}" form that the QuickForm and alert
            // rules build for the list, and the rights are "Y" strings rather than booleans.
            var pp = new PersonPrivs
                {
                    UserId = _requestContext.UserId, 
                    ProjectId = _requestContext.ProjId, 
                    EntityCode = $"Lists-{newEntity.ListTypeCode}", 
                    CanAdd = "Y", 
                    CanUpdate = "Y", 
                    CanDelete = "Y", 
                    CanRead = "Y", 
                    UpdateUserId = _requestContext.UserId
                };
            _personPrivsRepository.Add(pp);
        }
    }
}
