/*
 * Converts person security group records between the table entity, the view entity and the domain
 * model, with members matched by name unless listed here. Each map renames the project id between
 * ProjId and ProjectId, and only the view map fills the display and status fields.
 */
using ZALNETIA.Common.Domain.Security;
using ZALNETIA.Core.Repository.Entity.DbModels;
using AutoMapper;

namespace ZALNETIA.Core.Repository.Mapping
{
    public class PersonSecurityGroupProfile : Profile
    {
        public PersonSecurityGroupProfile()
        {
            // Reading a table row fills little beyond ids: the ignored members keep the domain
            // object's defaults, and AutoMapper's configuration check does not report them as
            // unmapped.
            CreateMap<TablePersonSecurityGroup, PersonSecurityGroup>()
               .ForMember(d => d.ProjectId, o => o.MapFrom(s => s.ProjId))
               .ForMember(d => d.AppCode, o => o.Ignore())
               .ForMember(d => d.DeptId, o => o.Ignore())
               .ForMember(d => d.ProjName, o => o.Ignore())
               .ForMember(d => d.SecurityUserName, o => o.Ignore())
               .ForMember(d => d.GroupName, o => o.Ignore())
               .ForMember(d => d.UserName, o => o.Ignore())
               .ForMember(d => d.Email, o => o.Ignore())
               .ForMember(d => d.WorkPhone, o => o.Ignore())
               .ForMember(d => d.IsActive, o => o.Ignore());


            CreateMap<PersonSecurityGroup, TablePersonSecurityGroup>()
               .ForMember(d => d.ProjId, o => o.MapFrom(s => s.ProjectId));

            // IsActive is a string on the view, and only an exact "Y" gives true, so "N", "y" or
            // null all give false.
            CreateMap<ViewPersonSecurityGroup, PersonSecurityGroup>()
               .ForMember(d => d.ProjectId, o => o.MapFrom(s => s.ProjId))
               .ForMember(d => d.Id, o => o.MapFrom(s => s.Id))
               .ForMember(d => d.IsActive, o => o.MapFrom(s => s.IsActive == "Y"));

        }
    }
}
