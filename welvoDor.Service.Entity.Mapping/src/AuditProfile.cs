/*
 * Defines two-way AutoMapper rules between the data-object audit record and the domain audit, so
 * members with matching names copy automatically and only the differences are configured here.
 */
using AutoMapper;
using System;

namespace welvoDor.Service.Entity.Mapping
{
    public class AuditProfile : Profile
    {
        public AuditProfile()
        {
            // When reading a stored record into the domain object, the project number moves from
            // ProjId to ProjectId, while IsRTE and Id are skipped by the mapping and keep whatever
            // the destination already holds.
            base.CreateMap<welvoDor.Service.Entity.DataObjects.Audit, ZALNETIA.Common.Domain.Audit>().ForMember<int>((System.Linq.Expressions.Expression<Func<ZALNETIA.Common.Domain.Audit, int>>)(x => x.ProjectId), (Action<IMemberConfigurationExpression<welvoDor.Service.Entity.DataObjects.Audit, ZALNETIA.Common.Domain.Audit, int>>)(o => o.MapFrom<int>((System.Linq.Expressions.Expression<Func<welvoDor.Service.Entity.DataObjects.Audit, int>>)(s => s.ProjId)))).ForMember<bool>((System.Linq.Expressions.Expression<Func<ZALNETIA.Common.Domain.Audit, bool>>)(x => x.IsRTE), (Action<IMemberConfigurationExpression<welvoDor.Service.Entity.DataObjects.Audit, ZALNETIA.Common.Domain.Audit, bool>>)(o => o.Ignore())).ForMember<Guid>((System.Linq.Expressions.Expression<Func<ZALNETIA.Common.Domain.Audit, Guid>>)(x => x.Id), (Action<IMemberConfigurationExpression<welvoDor.Service.Entity.DataObjects.Audit, ZALNETIA.Common.Domain.Audit, Guid>>)(o => o.Ignore()));
            // The reverse direction copies ProjectId back into ProjId and renames one entity code:
            // "Bugs" becomes "Defects", and any other code, such as "Tasks", is copied unchanged.
            base.CreateMap<ZALNETIA.Common.Domain.Audit, welvoDor.Service.Entity.DataObjects.Audit>().ForMember<int>((System.Linq.Expressions.Expression<Func<welvoDor.Service.Entity.DataObjects.Audit, int>>)(x => x.ProjId), (Action<IMemberConfigurationExpression<ZALNETIA.Common.Domain.Audit, welvoDor.Service.Entity.DataObjects.Audit, int>>)(o => o.MapFrom<int>((System.Linq.Expressions.Expression<Func<ZALNETIA.Common.Domain.Audit, int>>)(s => s.ProjectId)))).ForMember<string>((System.Linq.Expressions.Expression<Func<welvoDor.Service.Entity.DataObjects.Audit, string>>)(d => d.EntityCode), (Action<IMemberConfigurationExpression<ZALNETIA.Common.Domain.Audit, welvoDor.Service.Entity.DataObjects.Audit, string>>)(o => o.MapFrom<string>((ZALNETIA.Common.Domain.Audit domain, welvoDor.Service.Entity.DataObjects.Audit audit) => domain.EntityCode == "Bugs" ? "Defects" : domain.EntityCode)));
        }
    }
}
