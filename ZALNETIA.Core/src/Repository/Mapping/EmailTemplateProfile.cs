/*
 * Maps email templates both ways between the view and table models and the domain object. In every
 * direction, IsPublic switches between a "Y"/"N" string and a bool, and FormName on the database
 * side becomes EntityCode on the domain side.
 */
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Repository.Entity.DbModels;
using AutoMapper;

namespace ZALNETIA.Core.Repository.Mapping
{
    public class EmailTemplateProfile : Profile
    {
        public EmailTemplateProfile()
        {
            CreateMap<ViewEmailTemplate, EmailTemplate>()
                .ForMember(d => d.IsPublic, o => o.MapFrom(s => s.IsPublic == "Y"))
                .ForMember(d => d.EntityCode, o => o.MapFrom(s => s.FormName));

            CreateMap<EmailTemplate, ViewEmailTemplate>()
                .ForMember(d => d.IsPublic, o => o.MapFrom(s => s.IsPublic ? "Y" : "N"))
                .ForMember(d => d.FormName, o => o.MapFrom(s => s.EntityCode));

            CreateMap<TableEmailTemplate, EmailTemplate>()
                .ForMember(d => d.IsPublic, o => o.MapFrom(s => s.IsPublic == "Y"))
                .ForMember(d => d.EntityCode, o => o.MapFrom(s => s.FormName))
                .ForMember(d => d.UserName, o => o.Ignore());

            CreateMap<EmailTemplate, TableEmailTemplate>()
                .ForMember(d => d.IsPublic, o => o.MapFrom(s => s.IsPublic ? "Y" : "N"))
                .ForMember(d => d.FormName, o => o.MapFrom(s => s.EntityCode));
        }
    }
}
