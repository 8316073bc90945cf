/*
 * Marks a newly created person active; updates and null input are returned untouched, so later
 * edits keep control of IsActive.
 */
using ZALNETIA.Common.Domain.Security;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.Person.Pre
{
    public class SetPersonIsActive<TPerson> : IBizPreRule<TPerson> where TPerson : ZALNETIA.Common.Domain.Security.Person
    {
        public TPerson Process(TPerson newEntity, TPerson oldEntity)
        {
            if (newEntity == null || oldEntity != null) return newEntity;

            newEntity.IsActive = true; 

            return newEntity;
        }
    }
}
