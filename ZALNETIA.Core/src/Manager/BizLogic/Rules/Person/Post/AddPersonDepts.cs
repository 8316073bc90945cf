/*
 * Post-save rule for people that, on a create (a new person with no prior version), links the new
 * person to the department of the current request. Updates and deletes are ignored, and nothing is
 * linked when the request has no positive department id.
 */
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Security;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.Person.Post
{
    public class AddPersonDepts<TPerson> : IBizPostRule<TPerson> where TPerson : ZALNETIA.Common.Domain.Security.Person
    {
        private readonly IPersonDeptRepository _personDeptRepository;
        private readonly ILorbevelRequestContext _lorbevelRequestContext;

        public AddPersonDepts(IPersonDeptRepository personDeptRepository, ILorbevelRequestContext lorbevelRequestContext)
        {
            _personDeptRepository = personDeptRepository;
            _lorbevelRequestContext = lorbevelRequestContext;
        }

        public void Process(TPerson newEntity, TPerson oldEntity)
        {
            if (newEntity == null)
            {
                return;
            }

            if (oldEntity != null)
            {
                return;
            }

            // A department id of zero or less means the request has no department, so no link is
            // added.
            if (_lorbevelRequestContext.DeptId > 0)
            {
                _personDeptRepository.Add(_lorbevelRequestContext.DeptId, newEntity.Id);
            }
        }
    }
}
