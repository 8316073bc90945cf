/*
 * AutoMapper profile that converts escalation rules both ways between the EscalationRule domain
 * type and two database shapes, a view row and a table row. The database side stores the active
 * flag as a constant string and leaves dates and user ids nullable, while the domain side uses a
 * bool with DateTime.MinValue and 0 standing for "absent". ProjId/ProjectId and Status/StatusCode
 * differ only in name and are copied directly.
 */
using System;
using AutoMapper;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Repository.Entity.DbModels;

namespace ZALNETIA.Core.Repository.Mapping
{
    public class EscalationRuleProfile : Profile
    {
        /// <summary>
        /// The maps take effect once this profile is added to a mapper configuration; all four are
        /// registered here.
        /// </summary>
        public EscalationRuleProfile()
        {
            // Any IsActive value other than FLAG_Y, including null, becomes false. A missing
            // DateCreated becomes DateTime.MinValue and a missing user id becomes 0.
            this.CreateMap<ViewEscalationRule, EscalationRule>()
                .ForMember(d => d.ProjectId, o => o.MapFrom(s => s.ProjId))
                .ForMember(d => d.IsActive, o => o.MapFrom(s => (s.IsActive == ZALNETIA.Common.QAConstant.FLAG_Y)))
                 .ForMember(d => d.StatusCode, o => o.MapFrom(s => s.Status))
                .ForMember(d => d.DateCreated, o => o.MapFrom(s => (s.DateCreated.HasValue ==true) ? s.DateCreated.Value : DateTime.MinValue))
                .ForMember(d => d.DateUpdated, o => o.MapFrom(s => (s.DateUpdated.HasValue == true) ? s.DateUpdated.Value : DateTime.MinValue))
                .ForMember(d => d.UpdateUserId, o => o.MapFrom(s => (s.UpdateUserId.HasValue == true) ? s.UpdateUserId.Value : 0))
                .ForMember(d => d.CreateUserId, o => o.MapFrom(s => (s.CreateUserId.HasValue == true) ? s.CreateUserId.Value : 0));

            // Reverses the sentinels: MinValue dates and zero user ids are written as null, so
            // null survives a round trip. A real user id of 0 would also come back as null, and
            // false is always written as FLAG_N.
            this.CreateMap<EscalationRule, ViewEscalationRule>()
                .ForMember(d => d.ProjId, o => o.MapFrom(s => s.ProjectId))
                .ForMember(d => d.IsActive, o => o.MapFrom(s => s.IsActive== true? ZALNETIA.Common.QAConstant.FLAG_Y:ZALNETIA.Common.QAConstant.FLAG_N))
                .ForMember(d => d.Status, o => o.MapFrom(s => s.StatusCode))
                .ForMember(d => d.DateCreated, o => o.MapFrom(s => (s.DateCreated == System.DateTime.MinValue) ?  null: (DateTime?) s.DateCreated))
                .ForMember(d => d.DateUpdated, o => o.MapFrom(s => (s.DateUpdated == System.DateTime.MinValue) ? null : (DateTime?)s.DateUpdated))
                .ForMember(d => d.UpdateUserId, o => o.MapFrom(s => (s.UpdateUserId == 0) ? null : (int?)s.UpdateUserId))
                .ForMember(d => d.CreateUserId, o => o.MapFrom(s => (s.CreateUserId == 0) ? null : (int?)s.CreateUserId));


            // Same conversions as the view map. UserName, OwnerName and TemplateName are ignored
            // here, so they keep whatever the destination object already holds.
            this.CreateMap<TableEscalationRule, EscalationRule>()
               .ForMember(d => d.ProjectId, o => o.MapFrom(s => s.ProjId))
               .ForMember(d => d.IsActive, o => o.MapFrom(s => (s.IsActive == ZALNETIA.Common.QAConstant.FLAG_Y)))
                .ForMember(d => d.StatusCode, o => o.MapFrom(s => s.Status))
               .ForMember(d => d.DateCreated, o => o.MapFrom(s => (s.DateCreated.HasValue == true) ? s.DateCreated.Value : DateTime.MinValue))
               .ForMember(d => d.DateUpdated, o => o.MapFrom(s => (s.DateUpdated.HasValue == true) ? s.DateUpdated.Value : DateTime.MinValue))
               .ForMember(d => d.UpdateUserId, o => o.MapFrom(s => (s.UpdateUserId.HasValue == true) ? s.UpdateUserId.Value : 0))
               .ForMember(d => d.CreateUserId, o => o.MapFrom(s => (s.CreateUserId.HasValue == true) ? s.CreateUserId.Value : 0))
               .ForMember(d => d.UserName, o => o.Ignore())
               .ForMember(d => d.OwnerName, o => o.Ignore())
               .ForMember(d => d.TemplateName, o => o.Ignore());


            // Mirror of the view write-back: null replaces MinValue dates and zero user ids, and
            // IsActive becomes FLAG_Y or FLAG_N.
            this.CreateMap<EscalationRule, TableEscalationRule>()
                .ForMember(d => d.ProjId, o => o.MapFrom(s => s.ProjectId))
                .ForMember(d => d.IsActive, o => o.MapFrom(s => s.IsActive == true ? ZALNETIA.Common.QAConstant.FLAG_Y : ZALNETIA.Common.QAConstant.FLAG_N))
                .ForMember(d => d.Status, o => o.MapFrom(s => s.StatusCode))
                .ForMember(d => d.DateCreated, o => o.MapFrom(s => (s.DateCreated == System.DateTime.MinValue) ? null : (DateTime?)s.DateCreated))
                .ForMember(d => d.DateUpdated, o => o.MapFrom(s => (s.DateUpdated == System.DateTime.MinValue) ? null : (DateTime?)s.DateUpdated))
                .ForMember(d => d.UpdateUserId, o => o.MapFrom(s => (s.UpdateUserId == 0) ? null : (int?)s.UpdateUserId))
                .ForMember(d => d.CreateUserId, o => o.MapFrom(s => (s.CreateUserId == 0) ? null : (int?)s.CreateUserId));

        }
    }
}
