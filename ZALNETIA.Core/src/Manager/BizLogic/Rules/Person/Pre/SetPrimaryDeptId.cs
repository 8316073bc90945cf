namespace ZALNETIA.Core.Manager.BizLogic.Rules.Person.Pre
{
   using ZALNETIA.Common.Domain.Security;
   using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;
    using ZALNETIA.Common.Contracts;
    /// <summary>
    /// Pre-save rule that sets the primary department of a new person to the request's department.
    /// Updates keep the existing value.
    /// </summary>
    public class SetPrimaryDeptId<TPerson> : IBizPreRule<TPerson> where TPerson : ZALNETIA.Common.Domain.Security.Person
    {
        private readonly ILorbevelRequestContext _requestContext;
        public SetPrimaryDeptId(ILorbevelRequestContext requestContext)
        {
            _requestContext = requestContext;
        }
        public TPerson Process(TPerson newEntity, TPerson oldEntity)
        {
            if (newEntity == null) return null;
            
            if (oldEntity == null)
            { 
                //the user does not have primary dept

                //Note: While adding the user will be added to a Customer-Dept OR Investor-Dept based on the Portal Type.
                //And the primary dept of the user will be matched to the added dept
                //so setting the primary dept is not needed but for consistency we are keeping it
                newEntity.PrimaryDeptId = _requestContext.DeptId;
            }

            return newEntity;
        }        
    }
}
