/*
 * Registers AutoMapper mappings between Audit and ResponseAuditSingle in both directions, carrying
 * the user name across as UserName on one side and UpdateUser on the other.
 */
using AutoMapper;
using ZALNETIA.Common.Domain;
using AlmeVia.Service.Entity.Audits;

namespace AlmeVia.Service.Entity.Mapping
{
    public class AuditProfile : Profile
    {
        public AuditProfile()
        {
            // Members other than UpdateUser map by AutoMapper's same-name convention.
            CreateMap<Audit, ResponseAuditSingle>()
                .ForMember(d => d.UpdateUser, o => {
                    o.MapFrom(s => s.UserName);
                });
            // Listed Audit members are ignored, so mapping onto an existing Audit keeps their
            // current values, and a newly created Audit leaves them at defaults.
            CreateMap<ResponseAuditSingle, Audit>()
                 .ForMember(d => d.UserName, o => {
                     o.MapFrom(s => s.UpdateUser);
                 })
                .ForMember(d => d.FKId, o => {
                    o.Ignore();
                })
                .ForMember(d => d.EntityCode, o => {
                    o.Ignore();
                })
                .ForMember(d => d.ProjectId, o => {
                    o.Ignore();
                })
                .ForMember(d => d.UpdateUserId, o => {
                    o.Ignore();
                })
                .ForMember(d => d.Description, o => {
                    o.Ignore();
                })
                .ForMember(d => d.IsRTE, o => {
                    o.Ignore();
                })
                .ForMember(d => d.Id, o => {
                    o.Ignore();
                });
        }
    }
}
