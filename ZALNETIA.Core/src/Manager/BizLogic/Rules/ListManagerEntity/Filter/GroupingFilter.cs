namespace ZALNETIA.Core.Manager.BizLogic.Rules.ListManagerEntity.Filter
{
    using System;
    using System.Linq.Expressions;
    using ZALNETIA.Common.Contracts;
    using Contracts.Manager.BizLogic.Rules;
    using ZALNETIA.Common.Domain;

    /// <summary>
    /// List definitions belong to a group: GroupType "DeptId" with the department id in GroupId,
    /// or "ProjId" with a project id. Only the definitions of the request's department and project
    /// are visible.
    /// </summary>
    public class GroupingFilter : IBizFilterRule<ListManagerEntity>
    {
        private readonly ILorbevelRequestContext _requestContext;

        public GroupingFilter(ILorbevelRequestContext requestContext)
        {
            _requestContext = requestContext;
        }

        public Expression<Func<ListManagerEntity, bool>> Filter()
        {
            var deptId = _requestContext.DeptId;
            var projId = _requestContext.ProjId;
            return entity => (entity.GroupType == "DeptId" && entity.GroupId == deptId)
                || (entity.GroupType == "ProjId" && entity.GroupId == projId);
        }
    }
}
