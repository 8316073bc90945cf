/*
 * Maps domain Audit records to AuditResponse, resolving the update user through ServiceUsers.
 */
using AutoMapper;
using ZALNETIA.Common.Constants;
using Audit = ZALNETIA.Common.Domain.Audit;
using AuditResponse = ralbeRio.Service.Entity.UI.Audit.AuditResponse;

namespace ralbeRio.Service.Entity.Mapping
{
    public class AuditProfile : Profile
    {
        public AuditProfile()
        {
            // Both the update user id and the stored user name are passed in to produce
            // UpdateUser.
            CreateMap<Audit, AuditResponse>()
                .ForMember(d => d.UpdateUser, o => { o.MapFrom(s => ServiceUsers.GetUserName(s.UpdateUserId, s.UserName)); });
        }
    }
}
