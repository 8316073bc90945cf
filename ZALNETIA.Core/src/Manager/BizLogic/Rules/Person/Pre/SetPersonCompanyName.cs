/*
 * Copies the company name of the request's department onto a person being created; updates and
 * null input pass through unchanged.
 */
namespace ZALNETIA.Core.Manager.BizLogic.Rules.Person.Pre
{
    using ZALNETIA.Common.Domain.Security;
    using ZALNETIA.Core.Contracts.Manager;
    using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;
    using ZALNETIA.Common.Contracts;
    public class SetPersonCompanyName<TPerson> : IBizPreRule<TPerson> where TPerson : ZALNETIA.Common.Domain.Security.Person
    {
        private readonly IDeptManager _deptManager;
        private readonly ILorbevelRequestContext _requestContext;
        public SetPersonCompanyName(IDeptManager deptManager
                                    ,ILorbevelRequestContext requestContext)
        {
            _deptManager = deptManager;
            _requestContext = requestContext;
        }
        public TPerson Process(TPerson newEntity, TPerson oldEntity)
        {
            if (newEntity == null || oldEntity != null) return newEntity;

            var deptId = _requestContext.DeptId;
            // The department is fetched by the request's DeptId and its CompanyName is read
            // directly, so that department must exist.
            var dept = _deptManager.Get(deptId);

            newEntity.CompanyName = dept.CompanyName;

            return newEntity;
        }
    }
}
