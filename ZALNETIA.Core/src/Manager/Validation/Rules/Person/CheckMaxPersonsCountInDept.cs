using System;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager.Validation.Rules.Person
{
    /// <summary>
    /// Edition limit on the number of active users of a department ("Edition-MaxUsersCount"
    /// department preference), the user counterpart of CheckEditionMaxProjects.
    /// </summary>
    public class CheckMaxPersonsCountInDept<TPerson> : ValidationsBase<TPerson> where TPerson : ZALNETIA.Common.Domain.Security.Person
    {
        private readonly IPreferenceManager _preferenceManager;
        private readonly ILorbevelRequestContext _requestContext;
        private readonly IPersonDeptRepository _personDeptRepository;

        public CheckMaxPersonsCountInDept(IPreferenceManager preferenceManager, ILorbevelRequestContext requestContext, IPersonDeptRepository personDeptRepository)
        {
            _preferenceManager = preferenceManager;
            _requestContext = requestContext;
            _personDeptRepository = personDeptRepository;
        }

        /// <summary>
        /// Applies when a user is added (SetPersonIsActive makes every new user active after this
        /// check runs), or when an inactive user is made active again.
        /// </summary>
        public override void Check(TPerson newEntity, TPerson oldEntity)
        {
            if (newEntity == null || (oldEntity != null && !newEntity.IsActive))
            {
                return;
            }

            if (oldEntity != null && oldEntity.IsActive)
            {
                return;
            }

            var currentDeptId = _requestContext.DeptId;

            var editionMaxUsers = _preferenceManager.GetEditionMaxUsersCount(currentDeptId);
            // A zero or negative edition limit means no limit is enforced.
            if (editionMaxUsers <= 0)
            {
                return;
            }

            var count = _personDeptRepository.Count(currentDeptId, x => x.IsActive);
            // The existing count excludes the user being added or activated. With a limit of 5
            // and 5 active users, the sixth is rejected.
            if (count >= editionMaxUsers)
            {
                throw new Exception("You have reached the maximum number of users allowed for this edition.");
            }
        }
    }
}
